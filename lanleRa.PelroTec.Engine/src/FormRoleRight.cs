/*
 * A role right for a form resource, passing its name and access flag to RoleRightBase.
 */
using System.Windows.Forms;



namespace lanleRa.PelroTec.Engine
{
    public class FormRoleRight : RoleRightBase
    {

        #region Constructors

        public FormRoleRight(string resourceName, bool accessGranted) : base(resourceName, accessGranted) {}

        #endregion Constructors
       
    }
}
