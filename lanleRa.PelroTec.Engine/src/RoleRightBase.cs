/*
 * Base for role rights that pair a resource name with a granted flag, both set by the constructor
 * and changeable afterwards through their properties; the class is abstract, so only subclasses
 * are created.
 */
using System.Windows.Forms;

using DevExpress.XtraEditors;

namespace lanleRa.PelroTec.Engine
{
    public abstract class RoleRightBase
    {
        private bool _accessGranted;
        private string _resourceName;


        public bool AccessGranted
        {
            get { return _accessGranted; }
            set { _accessGranted = value; }
        }

        public string ResourceName
        {
            get { return _resourceName; }
            set { _resourceName = value; }
        }

        public RoleRightBase(string resourceName, bool accessGranted)
        {
            _resourceName = resourceName;
            _accessGranted = accessGranted;
        }
    }
}
