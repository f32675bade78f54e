/*
 * SQL Server tenant model for the online layer; it adds no members to TenantBaseModel and uses an
 * empty contract namespace.
 */
using lanleRa.PelroTec.Engine.Online.Models;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Connectors.Generic.Online
{
    [DataContract(Namespace = "")]
    public class MssqlTenantModel : TenantBaseModel
    {
        
        public MssqlTenantModel()
        {
            
        }
    }
}
