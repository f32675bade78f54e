/*
 * Tenant model for the online layer that adds nothing to TenantBaseModel and uses an empty data
 * contract namespace.
 */
using lanleRa.PelroTec.Engine.Online.Models;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Connectors.Generic.Online
{
    [DataContract(Namespace = "")]
    public class GenericTenantModel : TenantBaseModel
    {
        
        public GenericTenantModel()
        {
            
        }
    }
}
