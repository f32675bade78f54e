using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Text;
using lanleRa.PelroTec.Engine.lanleRaRegistrationService;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// This class represents a CRM account.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true, Namespace = "")]
    public class CrmAccountInformation
    {
        /// <summary>
        /// Gets or sets the error number:<br />
        /// 0 - No error occured, 1 - Unable to connect to the registration server,<br />
        /// 2 - Unable to retrieve the account, 3 - No registered licences found, 10 - An unknown error has occured
        /// </summary>
        /// <value>The error number.</value>
        [DataMember]
        public int ErrorNumber { get; set; }

        /// <summary>
        /// Gets or sets the error message.
        /// </summary>
        /// <value>The error message.</value>
        [DataMember]
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this account is lanlera.
        /// </summary>
        /// <value><c>true</c> if this account is lanlera; otherwise, <c>false</c>.</value>
        [DataMember]
        public bool IsLanlera { get; set; }

        /// <summary>
        /// Gets or sets the name of the account.
        /// </summary>
        /// <value>The name of the account.</value>
        [DataMember]
        public string AccountName { get; set; }

        /// <summary>
        /// Gets or sets the account identifier.
        /// </summary>
        /// <value>The account identifier.</value>
        [DataMember]
        public Guid AccountId { get; set; }

        /// <summary>
        /// Gets or sets the module.
        /// </summary>
        /// <value>The module.</value>
        [DataMember]
        public string Module { get; set; }

        /// <summary>
        /// Gets or sets the registration date.
        /// </summary>
        /// <value>The registration date.</value>
        [DataMember]
        public DateTime RegistrationDate { get; set; }

        /// <summary>
        /// Gets or sets the expiry date.
        /// </summary>
        /// <value>The expiry date.</value>
        [DataMember]
        public DateTime ExpiryDate { get; set; }

        /// <summary>
        /// Gets or sets the days grace.
        /// </summary>
        /// <value>The days grace.</value>
        [DataMember]
        public int DaysGrace { get; set; }

        /// <summary>
        /// Gets or sets the amount of bulk records.
        /// </summary>
        /// <value>The amount of bulk records.</value>
        [DataMember]
        public int BulkRecordCount { get; set; }

        /// <summary>
        /// Gets or sets the connector names.
        /// </summary>
        /// <value>The connector names.</value>
        [DataMember]
        public IList<string> ConnectorNames { get; set; }

        /// <summary>
        /// Gets or sets the allowed server count.
        /// </summary>
        /// <value>The allowed server count.</value>
        [DataMember]
        public int AllowedServerCount { get; set; }

        /// <summary>
        /// Gets or sets the instances.
        /// </summary>
        /// <value>The instances.</value>
        [DataMember]
        public IList<string> Instances { get; set; }

        /// <summary>
        /// Gets the account.
        /// </summary>
        /// <param name="accountId">The account identifier.</param>
        /// <param name="accountName">The account name.</param>
        /// <param name="instance">The instance.</param>
        /// <returns>CrmAccountInformation.</returns>
        public CrmAccountInformation GetAccount(Guid accountId, string accountName, string instance)
        {
            var smartParam = string.Empty;
            try
            {
                var binding = new BasicHttpBinding()
                {
                    Name="PelroTecSoap",
                    CloseTimeout = new TimeSpan(0, 10, 0),
                    OpenTimeout = new TimeSpan(0, 10, 0),
                    ReceiveTimeout = new TimeSpan(0, 10, 0),
                    SendTimeout = new TimeSpan(0, 10, 0),
                    AllowCookies = false,
                    BypassProxyOnLocal = false,
                    HostNameComparisonMode = HostNameComparisonMode.StrongWildcard,
                    MaxBufferSize = 65536,
                    MaxBufferPoolSize = 524288,
                    MaxReceivedMessageSize = 65536,
                    MessageEncoding = WSMessageEncoding.Text,
                    TextEncoding = Encoding.UTF8,
                    TransferMode = TransferMode.Buffered,
                    UseDefaultWebProxy = true,
                    Security =
                    {
                        Mode = BasicHttpSecurityMode.None,
                        Transport =
                        {
                            ClientCredentialType = HttpClientCredentialType.None,
                            ProxyCredentialType = HttpProxyCredentialType.None,
                        },
                        Message =
                        {
                            ClientCredentialType = BasicHttpMessageCredentialType.UserName,
                        }
                    },
                    ReaderQuotas =
                    {
                       MaxDepth = 32,
                       MaxStringContentLength = 8192,
                       MaxArrayLength = 16384,
                       MaxBytesPerRead = 4096,
                       MaxNameTableCharCount = 16384
                    }
                };

                var client = new LanleraServiceClient(binding, new EndpointAddress(Setup.RegistrationServiceUrl));
                client.ClientCredentials.Windows.ClientCredential.Domain = "<DOMAIN>";
                client.ClientCredentials.Windows.ClientCredential.UserName = "<USERNAME>";
                client.ClientCredentials.Windows.ClientCredential.Password = "<PASSWORD>";

                if (!string.IsNullOrEmpty(accountName))
                {
                    smartParam = client.GetAccountInformationByName(accountName, Setup.CurrentSqlInstance, "PelroTec");
                }
                else
                {
                    smartParam = client.GetAccountInformation(accountId.ToString(), Setup.CurrentSqlInstance, "PelroTec");
                }
            }
            catch
            {
                ErrorNumber = 1;
                return this;
            }

            try
            {
                var account = Deserialise(smartParam);
                if (account.AccountId != new Guid())
                {
                    AccountId = account.AccountId;
                }

                ErrorNumber = account.ErrorNumber;
                ErrorMessage = account.ErrorMessage;
                Module = account.Module;
                AccountName = account.AccountName;
                RegistrationDate = account.RegistrationDate;
                ExpiryDate = account.ExpiryDate;
                BulkRecordCount = account.BulkRecordCount;
                AllowedServerCount = account.AllowedServerCount;
                Instances = account.Instances;
                ConnectorNames = account.ConnectorNames;
                IsLanlera = account.IsLanlera;
                DaysGrace = account.DaysGrace;
            }
            catch (Exception e)
            {
                ErrorNumber = 10;
                ErrorMessage = e.Message;
            }

            return this;
        }

        /// <summary>
        /// Serialises this instance.
        /// </summary>
        /// <returns>System.String.</returns>
        public string Serialise()
        {
            IList<Type> types = new List<Type>();
            types.Add(GetType());
            var dcs = new DataContractSerializer(GetType(), types);

            string output;
            using (var ms = new MemoryStream())
            {
                dcs.WriteObject(ms, this);
                ms.Seek(0, SeekOrigin.Begin);
                using (var reader = new StreamReader(ms))
                {
                    output = reader.ReadToEnd();
                }
            }
            return output;
        }

        /// <summary>
        /// Deserialises the specified XML.
        /// </summary>
        /// <param name="xml">The XML.</param>
        /// <returns>CrmAccountInformation.</returns>
        public static CrmAccountInformation Deserialise(string xml)
        {
            var types = new List<Type>
            {
                typeof(CrmAccountInformation)
            };

            var deSerializer = new DataContractSerializer(typeof(CrmAccountInformation), types);

            using (MemoryStream stream = new MemoryStream(Encoding.ASCII.GetBytes(xml)))
            {
                return (CrmAccountInformation)deSerializer.ReadObject(stream);
            }
        }
    }
}
