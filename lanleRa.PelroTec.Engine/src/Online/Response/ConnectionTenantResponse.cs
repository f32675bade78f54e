/*
 * Reply to a connection request: a message plus the tenants found, typed as the abstract
 * TenantBaseModel so that each entry is a concrete subclass.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;
using lanleRa.PelroTec.Engine.Online.Models;

namespace lanleRa.PelroTec.Engine.Online.Response
{
    [DataContract(Namespace = "")]
    public class ConnectionTenantResponse
    {
        #region properties

        [DataMember]
        public string Message { get; set; }
        [DataMember]
        public virtual IList<TenantBaseModel> Tenants { get; set; }

        #endregion properties
    }
}
