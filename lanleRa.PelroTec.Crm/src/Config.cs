namespace lanleRa.PelroTec.Crm
{
    /// <summary>
    /// Connection settings for the CRM 4 services, shared by every helper call (one instance per
    /// process). Callers set the server, organization, authentication type and user before a call.
    /// The authentication types are numbered as the CRM 4 token's AuthenticationType (AD 0,
    /// Passport 1, SPLA 2), and their names are the discovery service's URL folders.
    /// </summary>
    public class Config
    {
        public enum AuthenticationTypes
        {
            AD,
            Passport,
            SPLA
        }

        private static Config _instance;

        public static Config Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new Config();
                }
                return _instance;
            }
        }

        public string ServerName { get; set; }
        public string OrganizationName { get; set; }
        public AuthenticationTypes AuthenticationType { get; set; }
        public string Domain { get; set; }
        public string UserName { get; set; }
        public string UserPasswd { get; set; }
    }
}
