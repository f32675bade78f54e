/*
 * Calls a configured web service method through a RemoteLoaderHelper and turns the XML it returns
 * into the import's data table. DataSourceName finds the stored WebServiceDataSourceSetup, and
 * that setup's DllFile creates the helper. The Table property is built on first read, so
 * BuildData, BuildDataPreview and BuildSchema share one service call and its cached result. Each
 * call sends a fresh copy of Parameters with the map's runtime variable values filled in. Dispose
 * releases the helper, and a failed call releases it before the error is rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using lanleRa.PelroTec.Connectors.WebService;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Import;
using System.IO;

namespace lanleRa.PelroTec.Connectors.WebService
{
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    [DataSource("Web Service Query", true, false, false, "webquery_source.png")]
    public class WebServiceQueryDataSource : BulkDataSourceBase
    {
        /// <summary>
        /// Cached setup, loaded by name the first time DataSourceSetup is read.
        /// </summary>
        private WebServiceDataSourceSetup _dataSourceSetup;
        /// <summary>
        /// Filled by BuildDataTable and reused by every caller of Table; stays null when no setup
        /// is found or the service returns no string.
        /// </summary>
        private DataTable _table;
        private IList<DataSourceParameter> _parameters;
        /// <summary>
        /// Bound to the setup's DllFile at first use and released by Dispose.
        /// </summary>
        private RemoteLoaderHelper _helper;
        /// <summary>
        /// Only DataSet lets the service return more than a single value; any other choice makes
        /// BuildDataTable send forceSingleReturnValue as true.
        /// </summary>
        public enum ReturnStringAs
        {
           None,
           DataSet
        }

        public WebServiceQueryDataSource()
        {
        }

        public WebServiceQueryDataSource(Map map)
        {
            Map = map;
        }

        [System.Runtime.Serialization.DataMember]
        public string DataSourceName { get; set; }

        [System.Runtime.Serialization.DataMember]
        public IList<DataSourceParameter> Parameters
        {
            get
            {
                return _parameters;
            }
            set
            {
                _parameters = value;
            }
        }

        [System.Runtime.Serialization.DataMember]
        public ReturnStringAs ReturnString { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool UseCredentials { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string DomainName { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string UserName { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string Password { get; set; }

        public WebServiceDataSourceSetup DataSourceSetup
        {
            get
            {
                // A failed lookup is not cached, so each read repeats the query while the name is
                // set but no record exists.
                if (_dataSourceSetup == null && !string.IsNullOrEmpty(DataSourceName))
                {
                    _dataSourceSetup = EntityBase.Get<WebServiceDataSourceSetup>(DataSourceName);
                }
                return _dataSourceSetup;
            }
            set { _dataSourceSetup = value; }
        }

        public DataTable Table
        {
            get
            {
                // Only the first read calls the service; setting Table to null makes the next read
                // call it again.
                if (_table == null)
                {
                    BuildDataTable();
                }
                return _table;
            }
            set { _table = value; }
        }

        public RemoteLoaderHelper Helper
        {
            get 
            { 
                if (_helper == null)
                {
                    // DataSourceSetup must be non-null here. The helper keeps the DllFile it was
                    // created with until it is disposed.
                    _helper = new RemoteLoaderHelper(DataSourceSetup.DllFile);    
                }

                return _helper;
            }
            set { _helper = value; }
        }

        public override bool CheckRequired()
        {
            return true;
        }

        public override void HandleDerivedSetup()
        {
            // Resets the setup name, return mode and credential strings before base setup runs;
            // UseCredentials and Parameters keep their values.
            DataSourceName = string.Empty;
            ReturnString = ReturnStringAs.None;
            DomainName = string.Empty;
            UserName = string.Empty;
            Password = string.Empty;
            base.HandleDerivedSetup();
        }

        public override bool AllowModify
        {
            get { return false; }
        }

        public override bool AllowConnectionClose
        {
            get { return false; }
        }

        public override bool AllowLocal
        {
            get { return true; }
        }

        public override bool BuildData(out DataTable table)
        {
            // Hands back the same cached table that preview and schema use; reading Table may
            // trigger the service call.
            table = Table;
            return false;
        }

        public override bool BuildDataPreview(out DataTable table)
        {
            table = Table;
            // Preview fails only when no table could be built, such as when the setup is not found
            // or the service returned null.
            if (table == null)
            {
                return false;
            }            
            return true;
        }

        public override void HandleRunComplete(DataTable data, DataTable errorTable)
        {
            
        }

        public override bool BuildSchema(out DataTable table, string queryString)
        {
            // The query string is ignored; the schema is whatever columns the cached table holds.
            table = Table;
            return true;
        }

        public override void SetQueryBuilder(Engine.QueryBuilder.QueryBuilder queryBuilder)
        {
        }
        public override bool ValidateQueryString()
        {
            return false;
        }
        public override string HandleDefaultQueryString()
        {
            return null;
        }
        public override bool RequiredForModify()
        {
            return false;
        }

        public override void ValidateImportDataSource(bool isImport)
        {
            // An import cannot run without the stored setup named by DataSourceName, and the
            // message quotes that name.
            if (DataSourceSetup == null)
            {
                throw new Exception(string.Format("The Web Service Data Source Setup '{0}' could not be found.", DataSourceName));
            }
        }

        public override void ValidateExportDataSource()
        {
            
        }

        public override List<InvalidTenant> ValidateDataSource()
        {
            return new List<InvalidTenant>();
        }

        public override IList<TenantBase> GetDataSourceTenants()
        {
            return new List<TenantBase>();
        }

        public override string GetDataSourceDetails()
        {
            return null;
        }

        public override void UpdateDataSourceTenants(IList<InvalidTenant> tenants)
        {
            
        }

        public override void UpdateDataSource(List<ImportMapping> mapping)
        {
            
        }

        public override void UpdateDataSource(InvalidImportObject invalidImportObject)
        {
            
        }

        public override string GetDataSourceJson()
        {
            return string.Empty;
        }

        public override string GetDataSourceDetailUrl()
        {
            return string.Empty;
        }

        public override void UpdateDataSourceJson(string source)
        {
            
        }

        public override IList<MapVariable> GetUsedDataSourceGlobalVariables()
        {
            var vars = new List<MapVariable>();
            // Every global variable is compared with every parameter's value. A variable used by
            // two parameters is added twice, each carrying its current value for this map.
            var session = SessionFactory.GetSetup();
            var globalVars = session.GlobalVariables.GetGlobalVariables();
            foreach (var item in globalVars)
            {
                foreach (var param in Parameters)
                {
                    if (param.ParameterValue == item.Name)
                    {
                        vars.Add(new MapVariable(item, Map) { Value = item.Value });
                    }
                }
            }
            return vars;
        }

        public void BuildDataTable()
        {
            if(DataSourceSetup == null)
            {
                return;
            }
            string responseXml = null;
            // Example: ReturnString None gives true, and DataSet gives false.
            var forceSingleReturnValue = (ReturnString != ReturnStringAs.DataSet);
            try
            {
                // The argument order must match the method loaded by name through the helper:
                // setup, copied parameters, single-value flag, then the four credential values.
                responseXml = Helper.CallMethod("BuildDataTableFromClass", new object[] { DataSourceSetup, CopyParameters(), forceSingleReturnValue, UseCredentials, DomainName, UserName, Password }) as string;
            }
            catch (Exception ex)
            {
                // The helper call wraps the real error. A DynamicAssemblyException inside it is
                // flattened into one message that joins its own message and each deeper inner
                // message, with a blank line between them.
                if (ex.InnerException != null && ex.InnerException is DynamicAssemblyException)
                {
                    var err = ex.InnerException.Message;
                    var nextex = ex.InnerException.InnerException;
                    while(nextex != null)
                    {
                        err = err + Environment.NewLine + Environment.NewLine + nextex.Message;
                        nextex = nextex.InnerException;
                    }
                    // The helper is disposed before the rethrow, so the next read of Helper builds
                    // a new one.
                    Dispose();
                    throw new Exception(err);
                }
                if(ex.InnerException != null)
                {
                    Dispose();
                    throw ex.InnerException;
                } 
                // When there is no inner exception, the original exception is rethrown and the
                // helper is kept.
                throw;
            }
            
            if (responseXml != null)
            {
                // The reply is read as DataSet XML and only its first table is used. _table must
                // be set before AddMissingColumnsToTable runs.
                var reader = new StringReader(responseXml);
                try
                {
                    var set = new DataSet();
                    set.ReadXml(reader);
                    _table = set.Tables[0];
                    AddMissingColumnsToTable();
                    // Runs on the whole set after the extra columns exist, so the added columns
                    // are passed to it as well.
                    RoutineHelper.ReplaceInvalidColumnName(set);
                }
                catch (Exception ex)
                {
                    // Parse failures, and an empty set where Tables[0] throws, surface with the
                    // original message only.
                    throw new Exception("Failed to create data table: " + ex.Message);
                }
            }
        }

        private void AddMissingColumnsToTable()
        {
            // A resolvable return type that is primitive, a value type, string or an array gets no
            // extra columns; a type name that cannot be resolved still goes on to add them.
            var returnType = Type.GetType(DataSourceSetup.MethodReturnType);
            if (returnType != null)
            {
                if (returnType.IsPrimitive || returnType.IsValueType || returnType == typeof(string) || returnType.IsArray)
                {
                    return;
                }
            }

            // Lines are visited in NodeId order, so new columns are appended in that order.
            foreach (var line in DataSourceSetup.Lines.OrderBy(x => x.NodeId))
            {
                if (line.AddColumn)
                {
                    // Example: HeaderName "Ns.Order[];Ns.Order.Lines[]" with PropertyName "Qty"
                    // gives "Order", then "Lines", and the column "Order_Lines_Qty". Empty pieces
                    // from stray semicolons are skipped.
                    var headers = line.HeaderName.Split(';');
                    var eventualHeaderName = string.Empty;
                    foreach (var header in headers)
                    {
                        if (!string.IsNullOrEmpty(header))
                        {
                            var cleanHeader = header.Replace("[]", string.Empty);
                            var lastDotIndex = cleanHeader.LastIndexOf('.');
                            if (lastDotIndex != -1)
                            {
                                cleanHeader = cleanHeader.Substring(lastDotIndex + 1);
                            }
                            eventualHeaderName = eventualHeaderName + cleanHeader + "_";
                        }   
                    }
                    eventualHeaderName = eventualHeaderName + line.PropertyName;
                    // Columns the service already returned are kept; only absent names are added,
                    // each as a string column.
                    if (_table.Columns[eventualHeaderName] == null)
                    {
                        _table.Columns.Add(eventualHeaderName);
                    }                    
                }
            }
        }

        /// <summary>
        /// Builds new parameter objects and leaves the stored Parameters unchanged. Map must be
        /// set. When a parameter's value equals a runtime variable name, the first such variable's
        /// value is sent; otherwise the literal value is sent. Example: ParameterValue "CustNo"
        /// with runtime CustNo = "1001" sends "1001".
        /// </summary>
        public IList<DataSourceParameter> CopyParameters()
        {
            IList<DataSourceParameter> parameters = new List<DataSourceParameter>();
            foreach (var parameter in Parameters)
            {
                GlobalVariable run = null;
                if (Map.RuntimeVariables.Any(x => x.Name == parameter.ParameterValue))
                {
                    run = Map.RuntimeVariables.First(x => x.Name == parameter.ParameterValue);
                }
                
                var variableValue = parameter.ParameterValue;
                if(run != null)
                {
                    variableValue = run.Value;
                }
                parameters.Add(new DataSourceParameter {
                    IsEnum = parameter.IsEnum, 
                    IsArray = parameter.IsArray, 
                    ParameterLines = parameter.CopyLines(), 
                    ParameterName = parameter.ParameterName, 
                    ParameterType = parameter.ParameterType, 
                    ParameterValue = variableValue,
                    UnderlyingType = parameter.UnderlyingType,
                    SequenceNumber = parameter.SequenceNumber
                });
            }
            return parameters;
        }

        /// <summary>
        /// Clearing the field lets a later read of Helper create a fresh helper.
        /// </summary>
        public override void Dispose()
        {
            if (_helper != null)
            {
                _helper.Dispose();
                _helper = null;
            }
            base.Dispose();
        }

        
    }
}
