/*
 * Defines the tenant used by the web-service destination: it always allows a run, and copying it
 * onto another map carries over the user-added flag, name, selection, server name and technical
 * name.
 */
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.WebService
{
    public class WsTenant : TenantBase
    {
        public WsTenant(Map map)
            : base(map)
        {
        }

        public WsTenant() { }


        #region Public methods

        public override bool AllowRun()
        {
            return true;
        }

        public override TenantBase CopyTenant(Map map)
        {
            return new WsTenant(map)
            {
                IsUserAdded = this.IsUserAdded,
                Name = this.Name,
                Selected = this.Selected,
                ServerName = this.ServerName,
                TechnicalName = this.TechnicalName
            };
        }


        #endregion
    }
}
