/*
 * Defines a tenant that always allows runs and that copies its name, server, technical name,
 * selection and user-added flag onto a new instance tied to a given map.
 */
using lanleRa.PelroTec.Engine;
using System.Data.SqlClient;

namespace lanleRa.PelroTec.Connectors.Generic
{
    public class GenericTenant : TenantBase
    {
        public GenericTenant(Map map) : base(map)
        {
        }
        
        public GenericTenant()
        {
        }
        
        public override bool AllowRun()
        {
            return true;
        }
        
        public override TenantBase CopyTenant(Map map)
        {
            // Only these five properties are copied; the map comes from the argument rather than
            // from this instance.
            GenericTenant copyTenant = new GenericTenant(map)
            {
                IsUserAdded = IsUserAdded,
                Name = Name,
                Selected = Selected,
                ServerName = ServerName,
                TechnicalName = TechnicalName
            };
            
            return copyTenant;
        }
    }
}
