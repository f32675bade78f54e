/*
 * Declares a right type that forwards the resource name and access flag unchanged to
 * RoleRightBase.
 */
namespace lanleRa.PelroTec.Engine
{
	public class FormRoleRight : RoleRightBase
	{
		public FormRoleRight(string resourceName, bool accessGranted) : base(resourceName, accessGranted)
		{
		}

	}
}
