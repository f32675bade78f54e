/*
 * Represents one company as a tenant of the NAV destination. Every run is allowed for it.
 * CopyTenant copies the name, technical name, server name and the user-added and selected flags
 * onto a new tenant tied to the given map.
 */
using lanleRa.PelroTec.Engine;
using System.Xml.Serialization;

namespace lanleRa.PelroTec.Connectors.Nav
{
    public class MsNavTenant : TenantBase
    {
        #region Consturctor

        public MsNavTenant(Map map)
            : base(map)
        {
        }
        public MsNavTenant()
        {
        }

        #endregion Consturctor

        public override bool AllowRun()
        {
            return true;
        }

        public override TenantBase CopyTenant(Map map)
        {
            return new MsNavTenant(map)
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
