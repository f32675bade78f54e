/*
 * Reads records from one NAV web service for one company. It splits the configured fields into
 * call parameters and filters, then calls GetData or GetDataSchema by name on a proxy that is
 * built at run time. The proxy is created on first use from the connector's URL and credentials
 * and the current service, and stays cached until ClearSettings or Dispose drops it. Import checks
 * confirm that the service exists and the company is known, and UpdateDataSource renames the
 * company when an import maps it to another. HandleDerivedSetup must run before CheckRequired or
 * the build methods, because they read _filterFields.
 */
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Import;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Runtime.Serialization;


namespace lanleRa.PelroTec.Connectors.Nav
{
    [DataContract]
    [DataSource("Dynamics NAV/D365 BC", true, false, false, "nav_bulk_datasource.png")]
    public class MsNavBulkDataSource : BulkDataSourceBase
    {
        #region Variables

        private string _serviceName;
        private string _displayUrl;
        /// <summary>
        /// Holds both filters and required parameters; each field's RequiredParameter decides which
        /// list it joins at call time.
        /// </summary>
        private IList<MsNavBulkDataSourceField> _filterFields;
        private string _company;
        /// <summary>
        /// Built lazily by ProxyHelper and kept until ClearSettings or Dispose, so it keeps the
        /// service name and URL it was built with.
        /// </summary>
        private DynamicProxyHelper _proxyHelper;
        private SystemServiceHelper _systemHelper;
        private MsNavHelper.NavServiceTypes _serviceType;
        private MsNavConnector _connector;
        #endregion

        #region Properties

        [DataMember]
        public string Company
        {
            get { return _company; }
            set { _company = value; }
        }

        [DataMember]
        public string ServiceName
        {
            get { return _serviceName; }
            set { _serviceName = value; }
        }

        [DataMember]
        public MsNavHelper.NavServiceTypes ServiceType
        {
            get { return _serviceType; }
            set
            {
                _serviceType = value;
            }
        }

        public string DisplayUrl
        {
            get
            {

                // Rebuilt on every read from the service URL, a slash if one is missing, the
                // service type name and the service name. For example, a URL ending in WS with
                // Page service Customer gives WS/Page/Customer. The result is empty when the
                // connector, URL or service name is missing.
                if ((MsNavConnector != null) && !string.IsNullOrEmpty(MsNavConnector.ServiceUrl) && !string.IsNullOrEmpty(_serviceName))
                {
                    _displayUrl = MsNavConnector.ServiceUrl;

                    if (!_displayUrl.EndsWith("/"))
                    {
                        _displayUrl += "/";
                    }

                    _displayUrl += _serviceType + "/" + _serviceName;
                }
                else
                {
                    _displayUrl = string.Empty;
                }

                return _displayUrl;

            }
        }

        [DataMember]
        public IList<MsNavBulkDataSourceField> FilterFields
        {
            get { return _filterFields; }
            set { _filterFields = value; }
        }

        public DynamicProxyHelper ProxyHelper
        {
            get
            {
                // Looks the connector up among the session's registered connectors instead of
                // using MsNavConnector. It builds the proxy with DisplayUrl as it stands at that
                // moment, so a later change of service takes effect only after ClearSettings.
                if (_proxyHelper == null)
                {
                    MsNavConnector connector = SessionFactory.GetConnectors().FindConnector(typeof(MsNavConnector).FullName) as MsNavConnector;
                    _proxyHelper = new DynamicProxyHelper((int)connector.AuthenticationType, _serviceName, DisplayUrl, connector.UseCredentials, connector.UseNtlm, connector.Domain, connector.UserName, connector.Password, 1);
                }
                return _proxyHelper;
            }
        }

        private SystemServiceHelper SystemServiceHelper
        {
            get { return _systemHelper ?? (_systemHelper = new SystemServiceHelper()); }
        }

        public MsNavConnector MsNavConnector
        {
            get
            {
                // The cast gives null when Connector is not an MsNavConnector, and a null is not
                // kept, so the cast is tried again on the next read.
                if (_connector == null)
                {
                    _connector = Connector as MsNavConnector;
                }

                return _connector;
            }
        }

        #endregion

        #region CTORS

        public MsNavBulkDataSource()
        {

        }

        public MsNavBulkDataSource(Map map)
        {
            Map = map;
        }

        #endregion

        public override bool CheckRequired()
        {
            // Fails at this point when the service name (and so the display URL) or the company is
            // empty; only when both are set does the check move on to the parameters.
            if((string.IsNullOrEmpty(_serviceName) && string.IsNullOrEmpty(DisplayUrl)) || string.IsNullOrEmpty(_company))
            {
                return false;
            }

            // A required parameter with no value fails the check, while optional filters may be
            // empty. For example, A (required, value 10) with B (optional, empty) passes, but A
            // with an empty value fails.
            return !_filterFields.Any(x => x.RequiredParameter && string.IsNullOrEmpty(x.FieldValue));
        }

        public override void HandleDerivedSetup()
        {
            _company = string.Empty;
            _serviceName = string.Empty;
            // A new source defaults to the Page service type and starts with an empty field list.
            _serviceType = MsNavHelper.NavServiceTypes.Page;
            _filterFields = new List<MsNavBulkDataSourceField>();

            base.HandleDerivedSetup();
        }

        public override bool BuildData(out DataTable table)
        {
            table = new DataTable();

            try
            {
                IList<KeyValuePair<string, string>> parameters = new List<KeyValuePair<string, string>>();
                IList<KeyValuePair<string, string>> filters = new List<KeyValuePair<string, string>>();

                // Required parameters and optional filters are sent as separate name-value lists,
                // each kept in field order.
                foreach (MsNavBulkDataSourceField field in _filterFields)
                {
                    if (field.RequiredParameter)
                    {
                        parameters.Add(new KeyValuePair<string, string>(field.FieldName, field.FieldValue));
                    }
                    else
                    {
                        filters.Add(new KeyValuePair<string, string>(field.FieldName, field.FieldValue));
                    }
                }

                // Calls the method by name with its arguments in the order filters, company,
                // parameters. A result that is not a DataTable leaves table null, and the method
                // still returns true.
                table = ProxyHelper.DynAssembly.Invoke("GetData", new object[] { filters, _company, parameters }) as DataTable;
            

            }
            catch (Exception ex)
            {
                string exMessage = string.Empty;

                // Builds one message from the whole exception chain and skips the reflection
                // wrapper's generic text, so the service's own errors show. A wrapper holding a
                // fault that says Company not found gives just that line.
                if (!ex.Message.Contains("Exception has been thrown by the target of an invocation"))
                {
                    exMessage += ex.Message + Environment.NewLine;
                }

                for (Exception innerException = ex.InnerException; innerException != null; innerException = innerException.InnerException)
                {
                    if (!innerException.Message.Contains("Exception has been thrown by the target of an invocation"))
                    {
                        exMessage += innerException.Message + Environment.NewLine;
                    }
                }

                // Only the gathered text goes forward; the new exception has no inner exception.
                throw new Exception(exMessage);
            }

            return true;
        }

        public override bool BuildDataPreview(out DataTable table)
        {
            // The preview fetches the full data exactly as BuildData does. Its result flag is
            // ignored, so this method either returns true or throws.
            BuildData(out table);

            return true;
        }

        public override bool BuildSchema(out DataTable table, string queryString)
        {
            table = new DataTable();

            try
            {
                IList<KeyValuePair<string, string>> parameters = new List<KeyValuePair<string, string>>();
                IList<KeyValuePair<string, string>> filters = new List<KeyValuePair<string, string>>();

                foreach (MsNavBulkDataSourceField field in _filterFields)
                {
                    if (field.RequiredParameter)
                    {
                        parameters.Add(new KeyValuePair<string, string>(field.FieldName, field.FieldValue));
                    }
                    else
                    {
                        filters.Add(new KeyValuePair<string, string>(field.FieldName, field.FieldValue));
                    }
                }

                // Uses the same split and error handling as BuildData, but asks the proxy for
                // GetDataSchema.
                table = ProxyHelper.DynAssembly.Invoke("GetDataSchema", new object[] { filters, _company, parameters }) as DataTable;


            }
            catch (Exception ex)
            {
                string exMessage = string.Empty;

                if (!ex.Message.Contains("Exception has been thrown by the target of an invocation"))
                {
                    exMessage += ex.Message + Environment.NewLine;
                }

                for (Exception innerException = ex.InnerException; innerException != null; innerException = innerException.InnerException)
                {
                    if (!innerException.Message.Contains("Exception has been thrown by the target of an invocation"))
                    {
                        exMessage += innerException.Message + Environment.NewLine;
                    }
                }

                throw new Exception(exMessage);
            }

            return true;
        }

        public override void HandleRunComplete(DataTable data, DataTable errorTable)
        {

        }

        public override void SetQueryBuilder(lanleRa.PelroTec.Engine.QueryBuilder.QueryBuilder queryBuilder)
        {
            //nothing
        }

        public override bool ValidateQueryString()
        {
            return true;
        }

        public override string HandleDefaultQueryString()
        {
            return string.Empty;
        }

        public override bool RequiredForModify()
        {
            return false;
        }

        public override void ValidateImportDataSource(bool isImport)
        {
            // The service list is read outside the try, so a failure there passes up with its own
            // message.
            DataTable services = SystemServiceHelper.GetServices();

            try
            {
                // Quotes are doubled to suit the DataTable filter syntax. Select matches without
                // regard to case by default, so the exact compare catches a case mismatch: a saved
                // name customer that matches a row Customer still throws. No match makes [0]
                // throw, and both paths end in the same not-found message.
                if (services.Select(string.Format("Name = '{0}'", ServiceName.Replace("'", "''")))[0]["Name"].ToString() != ServiceName)
                {
                    throw new Exception();
                }
            }
            catch (Exception)
            {
                throw new Exception(string.Format("The service {0} does not exist in the NAV system.", ServiceName));
            }
        }

        public override void ValidateExportDataSource()
        {
        }

        public override List<InvalidTenant> ValidateDataSource()
        {
            // Looks for an exact, case-sensitive match among the company names. A missing company
            // is returned as one invalid tenant whose name and technical name are both the
            // company; a match gives an empty list.
            IList<string> companies = SystemServiceHelper.GetCompanies();
            List<InvalidTenant> invalidTenantList = new List<InvalidTenant>();

            if (!companies.Contains(Company))
            {
                invalidTenantList.Add(new InvalidTenant
                {
                    Name = Company,
                    TechnicalName = Company,
                    Server = "Nav",
                    TenantType = typeof(MsNavTenant).ToString()
                });
            }

            return invalidTenantList;

        }

        public override IList<TenantBase> GetDataSourceTenants()
        {
            return new List<TenantBase>();
        }

        public override string GetDataSourceDetails()
        {
            throw new NotImplementedException();
        }

        public override string GetDataSourceJson()
        {
            throw new NotImplementedException();
        }

        public override string GetDataSourceDetailUrl()
        {
            throw new NotImplementedException();
        }

        public override void UpdateDataSourceJson(string source)
        {
            throw new NotImplementedException();
        }

        public override void UpdateDataSourceTenants(IList<InvalidTenant> tenants)
        {
        }

        public override void UpdateDataSource(List<ImportMapping> mapping)
        {
        }

        public override void UpdateDataSource(InvalidImportObject invalidImportObject)
        {
            // Every entry is checked against the current Company, so chained entries apply in
            // order. For example, with A to B followed by B to C, company A ends as C.
            foreach (InvalidTenant invalidTenant in invalidImportObject.InvalidTenants)
            {
                if (Company == invalidTenant.TechnicalName)
                {
                    Company = invalidTenant.NewTechnicalName;
                }
            }
        }

        public override bool AllowModify
        {
            get
            {
                return false;
            }
        }

        public override bool AllowConnectionClose
        {
            get
            {
                return false;
            }
        }

        public override bool AllowLocal
        {
            get
            {
                return true;
            }
        }

        public void ClearSettings()
        {
            // The next ProxyHelper read builds a new proxy from the current service name and URL.
            if (_proxyHelper != null)
            {
                _proxyHelper.Dispose();
            }
            _proxyHelper = null;
        }

        public override void Dispose()
        {
            // Disposes and clears the proxy before the base cleanup, so a later ProxyHelper read
            // would build a new one.
            if (_proxyHelper != null)
            {
                _proxyHelper.Dispose();
                _proxyHelper = null;
            }

            base.Dispose();
        }
    }
}
