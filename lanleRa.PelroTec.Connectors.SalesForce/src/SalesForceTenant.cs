/*
 * Written for the build (its mapping SalesForceTenantMap and its callers were in the first
 * commit): the tenant a Salesforce destination reports in its send results.
 */
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.SalesForce
{
    public class SalesForceTenant : TenantBase
    {
        public SalesForceTenant(Map map) : base(map)
        {
        }

        public SalesForceTenant()
        {
        }

        public override bool AllowRun()
        {
            return true;
        }

        public override TenantBase CopyTenant(Map map)
        {
            return new SalesForceTenant(map)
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
