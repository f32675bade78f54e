/*
 * Carries a tenant's name, server name, technical name and service URL from a MsCrm2011Tenant into
 * a model.
 */
using System.Xml.Serialization;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Online.Models;
using System.Web.Script.Serialization;

namespace lanleRa.PelroTec.Connectors.Crm2011
{
    public class MsCrm2011TenantModel : TenantBaseModel
    {
        public string ServiceUrl { get; set; }

        public MsCrm2011TenantModel(MsCrm2011Tenant tenant)
        {
            this.Name = tenant.Name;
            this.ServerName = tenant.ServerName;
            this.TechnicalName = tenant.TechnicalName;
            this.ServiceUrl = tenant.ServiceUrl;
        }

        /// <summary>
        /// Copies nothing, so ServiceUrl stays null and the inherited values keep whatever the base
        /// sets.
        /// </summary>
        public MsCrm2011TenantModel()
        {
        }
    }
}
