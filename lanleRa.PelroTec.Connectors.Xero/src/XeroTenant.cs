/*
 * Tenant type for this connector that sets no run condition: AllowRun always returns true.
 */
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Xero
{
    public class XeroTenant : TenantBase
    {
        public XeroTenant(Map map) : base(map) { }

        public XeroTenant()
        {
            
        }

        public override bool AllowRun()
        {
            return true;
        }

        public override TenantBase CopyTenant(Map map)
        {
            return new XeroTenant(map)
            {
                IsUserAdded = IsUserAdded,
                Name = Name,
                Selected = Selected,
                ServerName = ServerName,
                TechnicalName = TechnicalName
            };
        }
    }
}
