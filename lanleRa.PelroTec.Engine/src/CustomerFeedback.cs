/*
 * Counts how often each source and destination type appears among maps that have run, and posts
 * the counts to the registration service as DataTable XML. CheckAndSendFeedback builds an
 * in-memory table keyed by type and uses DataTable.Select lookups to add or increment rows. It
 * then passes the table to CallFeebackService, which sends it to Setup.RegistrationServiceUrl.
 * Nothing is sent when the installation is unregistered or no map has run.
 */
using System;
using System.Data;
using System.IO;
using System.ServiceModel;
using lanleRa.PelroTec.Engine.lanleRaRegistrationService;

namespace lanleRa.PelroTec.Engine
{
    public static class CustomerFeedback
    {
        public static void CheckAndSendFeedback()
        {
            //only send feedback if they are registered. 
            if (RegistrationObject.Instance == null) return;

            var dt = new DataTable("CustomerFeedback");
            dt.Columns.Add("AccountId");
            dt.Columns.Add("Instance");
            dt.Columns.Add("DataType");
            // Columns added by name only are string columns, so Count holds text such as "1", and
            // UpdateRow converts it before incrementing.
            dt.Columns.Add("Count");
            //get all source and destination types first, along with the number of occurences
            var query = "Select DataSourceType, DestinationType from Map where RunNumber > 0";
            // Each result row holds a source type and a destination type, and both are counted in
            // the same table. For example, maps SQL to File and SQL to SQL give SQL = 3 and File =
            // 1.
            foreach (object[] results in EntityBase.ReturnSQLResults(query)) {
                foreach (string type in results)
                {
                    if (DataTypeExists(dt, type))
                    {
                        UpdateRow(dt, type);
                    }
                    else
                    {
                        AddRow(dt, RegistrationObject.Instance.AccountId.ToString(), Setup.CurrentSqlInstance, type);
                    }
                }
            }

            //check if there are new rows to save and send
            if (dt.Rows.Count > 0)
            {
                
                CallFeebackService(dt);
            }

            
        }

        private static bool DataTypeExists(DataTable dt, string dataType)
        {
            var rows = dt.Select(string.Format("DataType = '{0}'", EscapeFilterValue(dataType)));
            if (rows.Length > 0) return true;

            return false;
        }

        private static string EscapeFilterValue(string value)
        {
            // Doubles single quotes so that Bob's becomes 'Bob''s' inside the Select filter
            // expression. Null is treated as an empty string.
            return (value ?? string.Empty).Replace("'", "''");
        }

        private static void AddRow(DataTable dt, string accountId, string instance, string dataType)
        {
            dt.Rows.Add(new object[]{accountId, instance, dataType, 1});
        }

        private static void UpdateRow(DataTable dt, string dataType)
        { 
            var rows = dt.Select(string.Format("DataType = '{0}'", EscapeFilterValue(dataType)));
            // Only reached after DataTypeExists returned true, so at least one row is present.
            DataRow row = rows[0];
            row["Count"] = Convert.ToInt16(row["Count"]) + 1;
        }

        private static void CallFeebackService(DataTable dt)
        {
            LanleraServiceClient lanleRaWebClient = null;
            try
            {
                var binding = new BasicHttpBinding
                {
                    Name = "PelroTecSoap",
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
                    TextEncoding = System.Text.Encoding.UTF8,
                    TransferMode = TransferMode.Buffered,
                    UseDefaultWebProxy = true,
                    Security =
                    {
                        Mode = BasicHttpSecurityMode.None,
                        Transport = { ClientCredentialType = HttpClientCredentialType.None, ProxyCredentialType = HttpProxyCredentialType.None },
                        Message = { ClientCredentialType = BasicHttpMessageCredentialType.UserName }
                    },
                    ReaderQuotas = { MaxDepth = 32, MaxStringContentLength = 8192, MaxArrayLength = 16384, MaxBytesPerRead = 4096, MaxNameTableCharCount = 16384 }
                };

                // Set by AppConfigHelper.SetSetupStaticValues. If it is missing or not a valid
                // URI, the exception is swallowed by the catch below and nothing is sent.
                var endpoint = new EndpointAddress(Setup.RegistrationServiceUrl);
                lanleRaWebClient = new LanleraServiceClient(binding, endpoint);

                lanleRaWebClient.ClientCredentials.Windows.ClientCredential.Domain = "<DOMAIN>";
                lanleRaWebClient.ClientCredentials.Windows.ClientCredential.UserName = "<USER_NAME>";
                lanleRaWebClient.ClientCredentials.Windows.ClientCredential.Password = "<PASSWORD>";

                //convert the datatable to a stream
                var ms = new MemoryStream();
                // WriteSchema includes the column definitions, so the receiver can rebuild the
                // table with the same columns.
                dt.WriteXml(ms, XmlWriteMode.WriteSchema);
                // Rewinds after writing; without this, ReadToEnd would start at the end and return
                // an empty string.
                ms.Position = 0;
                var stringFeedback = new StreamReader(ms).ReadToEnd();
                
                //pass the data to the service
                lanleRaWebClient.CustomerFeedback(stringFeedback);
                lanleRaWebClient.Close();
            }
            catch {}
            finally
            {
                if (lanleRaWebClient != null) lanleRaWebClient.Abort();
            }
        }
    }
}
