/*
 * A company tenant for the service destination: CopyTenant carries its identity, user-added flag
 * and selection onto a new tenant bound to the given map, and AllowRun lets every run proceed.
 */
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    public  class MsGpServiceTenant : TenantBase
    {
        public MsGpServiceTenant(Map map) : base(map)
        {
        }

        public MsGpServiceTenant()
        {
        }

        public override bool AllowRun()
        {
            return true;
        }

        public override TenantBase CopyTenant(Map map)
        {
            return new MsGpServiceTenant(map)
            {
                IsUserAdded = IsUserAdded,
                Name = Name,
                ServerName = ServerName,
                TechnicalName = TechnicalName,
                Selected = Selected
            };
            
        }
    }
}
