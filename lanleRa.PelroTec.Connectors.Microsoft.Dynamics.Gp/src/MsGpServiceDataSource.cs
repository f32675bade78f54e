/*
 * Pulls records from an accounting web service into a DataTable for mapping. CallService builds
 * the request URL from several parts: the saved connection setup (base URL, tenant), the company
 * name, the action path, the parameter list joined by semicolons and an optional filter, with
 * runtime variable values substituted. It then sends an authenticated GET through RestSharp.
 * CallServiceAndBuildData turns the response into one table, either through the list helper or by
 * flattening the XML. BuildData, BuildDataPreview and BuildSchema each run that whole path again,
 * with nothing cached between calls. On import, ValidateImportDataSource saves the connection
 * setup carried with the data source when none of that name exists yet.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.XPath;
using System.Runtime.Serialization.Json;
using System.Net;
using System.Net.Http;
using System.Data;
using System.Windows.Forms;
using System.Messaging;
using System.Xml.Serialization;
using System.Web.Script.Serialization;
using HtmlAgilityPack;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using lanleRa.PelroTec.Common;
using lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.Helper;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    [DataContract]
    [DataSource("Microsoft Dynamics GP Service", true, false, false, "gpservice_source.gif")]
    public class MsGpServiceDataSource : BulkDataSourceBase
    {
        #region Fields
        /// <summary>
        /// Name of the saved connection setup. The MsGpSbaSetup property uses it to load the setup
        /// lazily, and ValidateImportDataSource looks it up before deciding whether to save one.
        /// </summary>
        private string _sbaSetupName;
        private string _product;
        private string _category1;
        private string _category2;
        private string _category3;
        private string _category4;
        private string _method;
        private string _uriTemplate;
        /// <summary>
        /// Path appended after the company segment of the URL. A value starting with
        /// /ServiceBuilder/GetList switches response parsing to ServiceBuilderHelper instead of the
        /// XML flattening.
        /// </summary>
        private string _actionUrl;
        /// <summary>
        /// Query text appended after '?' only when _filterEnabled is true and this is non-empty.
        /// Runtime variable names inside it are replaced by their values before the request is
        /// sent.
        /// </summary>
        private string _filter;
        private bool _filterEnabled;
        /// <summary>
        /// Positional values for the action URL, joined with ';' in list order inside parentheses.
        /// Each value is either a literal or the name of a runtime variable.
        /// </summary>
        private IList<MsGpServiceDataSourceParameter> _parameters;
        private XmlDocument _xmlDoc = null;
        private XmlNode _payNode = null;
        private HttpClient _client = null;
        private HttpClientHandler _handler = null;
        private MsGpSbaSetup _msGpSbaSetup = null;
        private string _companyName;
        #endregion Fields

        #region Properties
        [DataMember]
        public virtual string SbaSetupName
        {
            get { return _sbaSetupName; }
            set { _sbaSetupName = value; }
        }

        [DataMember]
        public virtual string Product
        {
            get { return _product; }
            set { _product = value; }
        }

        [DataMember]
        public virtual string Category1
        {
            get { return _category1; }
            set { _category1 = value; }
        }

        [DataMember]
        public virtual string Category2
        {
            get { return _category2; }
            set { _category2 = value; }
        }

        [DataMember]
        public virtual string Category3
        {
            get { return _category3; }
            set { _category3 = value; }
        }

        [DataMember]
        public virtual string Category4
        {
            get { return _category4; }
            set { _category4 = value; }
        }

        [DataMember]
        public virtual string Method
        {
            get { return _method; }
            set { _method = value; }
        }

        [DataMember]
        public virtual string UriTemplate
        {
            get { return _uriTemplate; }
            set { _uriTemplate = value; }
        }

        [DataMember]
        public virtual string ActionUrl
        {
            get { return _actionUrl; }
            set { _actionUrl = value; }
        }

        [DataMember]
        public virtual string CompanyName
        {
            get { return _companyName; }
            set { _companyName = value; }
        }

        [DataMember]
        public virtual string Filter
        {
            get { return _filter; }
            set { _filter = value; }
        }

        [DataMember]
        public virtual bool FilterEnabled
        {
            get { return _filterEnabled; }
            set { _filterEnabled = value; }
        }

        [DataMember]
        public IList<MsGpServiceDataSourceParameter> Parameters
        {
            get { return _parameters; }
            set { _parameters = value; }
        }

        [DataMember]
        public MsGpSbaSetup MsGpSbaSetup
        {
            get
            {
                // Loads the setup by name on the first read, and only when none is held and a name
                // is set. The loaded instance is kept and returned on every later read. With no
                // name and no setup this returns null.
                if (this._msGpSbaSetup == null && !string.IsNullOrEmpty(_sbaSetupName))
                {
                    _msGpSbaSetup = MsGpSbaSetup.Get<MsGpSbaSetup>(_sbaSetupName);
                }
                return _msGpSbaSetup;
            }
            set { _msGpSbaSetup = value; }
        }
        #endregion Properties

        #region Constructors
        public MsGpServiceDataSource() : base() { }

        public MsGpServiceDataSource(Map map) : base()
        {
            Map = map;
        }
        #endregion Constructors

        #region DataSource Methods
        /// <summary>
        /// A source is complete only when the method, setup name and company name are all
        /// non-empty; any one of them missing fails the check.
        /// </summary>
        public override bool CheckRequired()
        {
            if (string.IsNullOrEmpty(this._method))
                return false;

            if (string.IsNullOrEmpty(this._sbaSetupName))
                return false;

            if (string.IsNullOrEmpty(this._companyName))
                return false;

            return true;
        }

        public override void HandleDerivedSetup()
        {
            // Resets every setting to empty and creates a fresh empty parameter list, so
            // CallService can iterate _parameters without meeting a null list. The base setup runs
            // afterwards.
            _sbaSetupName = string.Empty;
            _product = string.Empty;
            _category1 = string.Empty;
            _category2 = string.Empty;
            _category3 = string.Empty;
            _category4 = string.Empty;
            _actionUrl = string.Empty;
            _method = string.Empty;
            _uriTemplate = string.Empty;
            _filter = string.Empty;
            _companyName = string.Empty;
            _parameters = new List<MsGpServiceDataSourceParameter>();

            base.HandleDerivedSetup();
        }

        public override bool AllowModify
        {
            get { return false; }
        }

        public override bool AllowConnectionClose
        {
            get { return true; }
        }

        public override bool AllowLocal
        {
            get { return true; }
        }

        /// <summary>
        /// Each build method makes a new service call, so preview and schema come from the same
        /// full response that a run would fetch.
        /// </summary>
        public override bool BuildData(out DataTable table)
        {
            table = CallServiceAndBuildData();
            return true;
        }

        public override bool BuildDataPreview(out DataTable table)
        {
            table = CallServiceAndBuildData();
            return true;
        }

        public override void HandleRunComplete(DataTable data, DataTable errorTable)
        {
            
        }

        public override bool BuildSchema(out DataTable table, string queryString)
        {
            table = CallServiceAndBuildData();
            return true;
        }

        public override void SetQueryBuilder(lanleRa.PelroTec.Engine.QueryBuilder.QueryBuilder queryBuilder)
        {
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
            return true;
        }
        #endregion DataSource Methods

        #region BulkDataSourceBase
        public override void ValidateImportDataSource(bool isImport)
        {
            // An existing setup of the same name is left untouched and the method returns early.
            // Only when no saved setup matches is one created from the values carried inside this
            // data source.
            var msSetup = lanleRa.PelroTec.Engine.EntityBase.Get<MsGpSbaSetup>(_sbaSetupName);

            if (msSetup != null) return;

            // Copies the connection fields one by one into a new entity, so the imported setup is
            // saved as its own record under the same name.
            msSetup = new MsGpSbaSetup
                          {
                              Url = this.MsGpSbaSetup.Url,
                              Tenant = this.MsGpSbaSetup.Tenant,
                              Domain = this.MsGpSbaSetup.Domain,
                              UserName = this.MsGpSbaSetup.UserName,
                              Password = this.MsGpSbaSetup.Password,
                              Name = this.MsGpSbaSetup.Name,
                              DefaultCompany = this.MsGpSbaSetup.DefaultCompany
                          };

            msSetup.Save();
        }

        public override void ValidateExportDataSource()
        {
            
        }

        public override List<lanleRa.PelroTec.Engine.Import.InvalidTenant> ValidateDataSource()
        {
            return new List<lanleRa.PelroTec.Engine.Import.InvalidTenant>();
        }

        public override IList<TenantBase> GetDataSourceTenants()
        {
            return new List<TenantBase>();
        }

        public override string GetDataSourceDetails()
        {
            return "Dynamics GP Service";
        }

        public override void UpdateDataSourceTenants(IList<lanleRa.PelroTec.Engine.Import.InvalidTenant> tenants)
        {
            return;
        }

        public override void UpdateDataSource(List<lanleRa.PelroTec.Engine.Import.ImportMapping> mapping)
        {
            
        }
        public override void UpdateDataSource(InvalidImportObject invalidImportObject)
        {
            
        }

        #endregion BulkDataSourceBase

        #region DataSourceBase

        /// <summary>
        /// Serializes a view model built from this source, rather than the source itself, with
        /// JavaScriptSerializer.
        /// </summary>
        public override string GetDataSourceJson()
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            return serializer.Serialize(new MsGpServiceDataSourceModel(this));
        }

        public override string GetDataSourceDetailUrl()
        {
            return "../../MsGp/GpServiceDataSource";
        }
        
        public override void UpdateDataSourceJson(string source)
        {
        }
        #endregion DataSourceBase

        #region Method Calling

        public override IList<MapVariable> GetUsedDataSourceGlobalVariables()
        {
            IList<MapVariable> vars = new List<MapVariable>();

            // Collects each global variable whose name exactly equals some parameter value. The
            // inner break stops at the first match, so a global used by several parameters is
            // added once. Example: parameter values 'CUSTNUM' and 'X' with globals CUSTNUM and
            // DATE give one MapVariable for CUSTNUM, carrying its current value.
            foreach (GlobalVariable global in SessionFactory.GetSetup().GlobalVariables.GetGlobalVariables())
            {
                foreach (MsGpServiceDataSourceParameter parameter in Parameters)
                {
                    if (parameter.ParameterValue == global.Name)
                    {
                        vars.Add(new MapVariable(global, Map) { Value = global.Value });
                        break;
                    }
                }
            }

            return vars;
        }

        private DataTable CallServiceAndBuildData()
        {
            // The response is parsed below as XML or handed to the list helper, so the error check
            // in CallService must already have passed for execution to reach here.
            string apiResponseString = CallService();

            // List responses go straight to ServiceBuilderHelper as raw text, skipping the Status
            // removal and table flattening below.
            if ( _actionUrl.StartsWith( "/ServiceBuilder/GetList" ) )
            {
                return ServiceBuilderHelper.GetDataTable( apiResponseString );
            }

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml( apiResponseString );

            //Strip out the top-level status part of the output and then run the XML through the
            //normal routine to parse it into a data table:
            XmlElement statusNode = xmlDoc.GetElementsByTagName( "Status" )[0] as XmlElement;
            // Only the first element named Status is removed; GetElementsByTagName matches that
            // name at any depth in the document.
            statusNode.ParentNode.RemoveChild( statusNode );

            // The DataSet is built first only to learn the table names that the query below
            // selects from.
            DataSet ds = XmlQueryHelper.GetXmlDataSetFromXml( xmlDoc.InnerXml, string.Empty, false );

            StringBuilder sb = new StringBuilder(  );
            StringBuilder sbTables = new StringBuilder();

            // Builds a select list and a from list that cover every table. For example, tables
            // Customer and Address give 'select [Customer].*,[Address].* from
            // [Customer],[Address]', so the helper returns all columns of all tables as one table.
            foreach( DataTable dt in ds.Tables )
            {
                if( sb.Length == 0 )
                    sb.AppendFormat( "[{0}].*" , dt.TableName );
                else
                    sb.AppendFormat( ",[{0}].*" , dt.TableName );

                if (sbTables.Length == 0)
                    sbTables.AppendFormat("[{0}]", dt.TableName);
                else
                    sbTables.AppendFormat(",[{0}]", dt.TableName);
            }

            DataTable converted = XmlQueryHelper.GetXmlDataTableFromXml( "select " + sb.ToString() +  " from " + sbTables.ToString(), xmlDoc.InnerXml, false, true );

            return converted;
         }

        private string CallService()
        {
            string parameters = string.Empty;

            // Builds the semicolon-separated parameter segment of URL-escaped values. SequenceNumber is not consulted,
            // so the order is simply that of _parameters.
            foreach (MsGpServiceDataSourceParameter parameter in _parameters)
            {
                if (!string.IsNullOrEmpty(parameters))
                    parameters += ";";

                GlobalVariable gv = null;
                // A parameter value that equals a runtime variable name is replaced by that
                // variable's value, and the first match wins; otherwise the value is used as
                // written. Example: values 'CUSTNUM' and '2' with CUSTNUM = 'A100' give 'A100;2'.
                if (Map.RuntimeVariables.Any(x => x.Name == parameter.ParameterValue))
                    gv = Map.RuntimeVariables.First(x => x.Name == parameter.ParameterValue);

                var param = parameter.ParameterValue;

                if (gv != null) param = gv.Value;

                parameters += Uri.EscapeDataString(param ?? string.Empty);
            }

            // The URL shape is {Url}/Tenants(T1)/Companies(C1){action}(p1;p2).xml. For example,
            // tenant T1, company C1, action /Customers and parameters A100;2 give
            // {Url}/Tenants(T1)/Companies(C1)/Customers(A100;2).xml. The parentheses are left out
            // when there are no parameters.
            var mbUrl = string.Format("{0}/Tenants({1})/Companies({2})", this.MsGpSbaSetup.Url, this.MsGpSbaSetup.Tenant, this._companyName);
            mbUrl += string.Format("{0}", _actionUrl);
            if (!string.IsNullOrEmpty(parameters))
            {
                mbUrl += string.Format("({0})", parameters);
            }
            mbUrl += ".xml";

            if (_filterEnabled && !string.IsNullOrEmpty(_filter))
            {
                string filterValue = _filter;

                // Text replacement for every runtime variable by its URL-escaped value, in list order. A variable
                // name that appears inside a longer word of the filter is replaced as well.
                foreach (GlobalVariable glbl in Map.RuntimeVariables)
                {
                    filterValue = filterValue.Replace(glbl.Name, Uri.EscapeDataString(glbl.Value ?? string.Empty));
                }

                mbUrl += "?" + filterValue;
            }

            var client = new RestSharp.RestClient(mbUrl);
            var request = new RestSharp.RestRequest(RestSharp.Method.GET);

            // Sends the setup's user name, password and domain as network credentials on the
            // request.
            request.Credentials = new NetworkCredential(this.MsGpSbaSetup.UserName, this.MsGpSbaSetup.Password, this.MsGpSbaSetup.Domain);

            var response = client.Execute(request);
            if (response.ResponseStatus != RestSharp.ResponseStatus.Completed)
                throw new Exception(response.ErrorMessage, response.ErrorException);
            var content = response.Content;

            // Success is recognised by the status code 200 in the body, as the XML reply of the
            // .xml resource gives it (<HttpCode>200</HttpCode>) or a JSON one ("HttpCode":200).
            // Otherwise the body is parsed as JSON and its Message.Value becomes the exception
            // text, with literal backslash-r sequences turned into line breaks; a body that is not
            // JSON throws the HTTP status instead.
            if (!response.Content.Contains("\"HttpCode\":200") && !response.Content.Contains("<HttpCode>200</HttpCode>"))
            {
                JObject jsonObject;
                try
                {
                    jsonObject = JObject.Parse(response.Content);
                }
                catch (JsonReaderException)
                {
                    throw new Exception(string.Format("{0} {1}", (int)response.StatusCode, response.StatusDescription));
                }
                throw new Exception(Convert.ToString(jsonObject.SelectToken("Message.Value")).Replace("\\r", Environment.NewLine));
            }

            return response.Content;
        }

        #endregion Method Calling
    }
}
