/*
 * Written for the build (the part's CRM 4 SDK helper files are missing; Crm holds an older copy of
 * the same helpers under lanleRa.PelroTec.Crm): the connection settings HelperBase reads. The
 * authentication types are numbered as the CRM 4 token's AuthenticationType (AD 0, Passport 1,
 * SPLA 2); MsCrmConnector maps its own numbering onto them.
 */
namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm.CrmSdk
{
    public class Config
    {
        public enum AuthenticationTypes
        {
            AD,
            Passport,
            SPLA
        }

        public string ServerName { get; set; }
        public string OrganizationName { get; set; }
        public AuthenticationTypes AuthenticationType { get; set; }
        public string Domain { get; set; }
        public string UserName { get; set; }
        public string UserPasswd { get; set; }
    }
}
