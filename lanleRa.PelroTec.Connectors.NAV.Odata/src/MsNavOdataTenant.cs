/*
 * Defines this connector's tenant, which always allows a run and can be cloned onto another map.
 */
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.NAV.Odata
{
    public class MsNavOdataTenant : TenantBase
    {
        public MsNavOdataTenant(Map map) : base(map)
        {
        }

        public MsNavOdataTenant()
        {
        }

        public override bool AllowRun()
        {
            return true;
        }

        /// <summary>
        /// Builds a new tenant bound to the given map and copies only Name, TechnicalName,
        /// ServerName, IsUserAdded and Selected from this one.
        /// </summary>
        public override TenantBase CopyTenant(Map map)
        {
            return new MsNavOdataTenant(map)
            {
                Name = Name,
                TechnicalName = TechnicalName,
                ServerName = ServerName,
                IsUserAdded = IsUserAdded,
                Selected = Selected
            };
        }
    }
}
