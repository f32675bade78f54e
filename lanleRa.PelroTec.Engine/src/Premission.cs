/*
 * Holds one named permission flag of a SecurityPermission type; User builds one per type and reads
 * them back through its indexer.
 */
namespace lanleRa.PelroTec.Engine
{
    public class Premission
    {
        #region Privates
        private bool _enabled;
        private string _name;
        private SecurityPermission _premissionType;
        #endregion

        #region Getters/Setters
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }
        public SecurityPermission PremissionType
        {
            get { return _premissionType; }
            set { _premissionType = value; }
        }
        #endregion

        /// <summary>
        /// Starts disabled with an empty name; PremissionType stays 0, which matches no
        /// SecurityPermission member until it is set.
        /// </summary>
        public Premission()
        {
            _name = string.Empty;
            _enabled = false;
        }

        /// <summary>
        /// An enum of all the available permissions
        /// </summary>
        public enum SecurityPermission
        {
            /// <summary>
            /// The numbers 1 to 5 are the Permission_Type values that User.LoadPermissions queries.
            /// </summary>
            InterCompany = 1,
            SendToDynamicsGP = 2,
            RunMaps = 3,
            SendToDynamicsCRM = 4,
            CreateMap = 5
        }
    }
}
