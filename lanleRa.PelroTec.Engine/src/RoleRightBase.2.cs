/*
 * Pairs a resource name with a flag for whether access to it is granted; the constructor sets
 * both, and both stay writable afterwards.
 */
namespace lanleRa.PelroTec.Engine
{
    public abstract class RoleRightBase
    {
        /// <summary>
        /// Stores both values without checks, so a null or empty name is accepted.
        /// </summary>
        public RoleRightBase(string resourceName, bool accessGranted)
        {
            _resourceName = resourceName;
            _accessGranted = accessGranted;
        }

        private bool _accessGranted;

        public bool AccessGranted
        {
            get { return _accessGranted; }
            set { _accessGranted = value; }
        }

        private string _resourceName;

        public string ResourceName
        {
            get { return _resourceName; }
            set { _resourceName = value; }
        }
        
    }
}
