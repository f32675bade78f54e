/*
 * A tenant that always permits running. Its copy carries only the given map, with id, names and
 * flags left at their defaults.
 */
using System.Data.SqlClient;

namespace lanleRa.PelroTec.Engine
{
    public class ValidationTenant : TenantBase
    {

        public ValidationTenant(Map map)
            : base(map)
        {
        }

        public ValidationTenant()
        {
        }

        public override bool AllowRun()
        {
            return true;
        }

        public override TenantBase CopyTenant(Map map)
        {
            return new ValidationTenant(map);
        }
    }

}
