/*
 * Defines a bulk data source that reads rows from one configured web service method. The source
 * stores only provider, group and method names; the RestProvider, RestProviderGroup and RestMethod
 * properties resolve these to objects on each read, and RestMethod depends on the other two. Data,
 * preview and schema builds all hand the resolved method to RestHelper, which creates the column
 * table and runs the call. The named conditions are kept alongside and are also searched when
 * reporting which global variables the source uses.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using System.Xml.Serialization;
using lanleRa.PelroTec.Connectors.REST.Helpers;
using lanleRa.PelroTec.Connectors.REST.Online;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Import;
using lanleRa.PelroTec.Engine.QueryBuilder;

namespace lanleRa.PelroTec.Connectors.REST
{
    [DataSource("REST Service Bulk Data Source", true, true, false, "rest_source.png")]
    public class RestDataSource : BulkDataSourceBase
    {
        /// <summary>
        /// Cached provider lookup; cleared whenever ProviderName is assigned so the next read
        /// queries again.
        /// </summary>
        private RestProvider _provider;
        private string _providerName;
        private string _groupName;
        private string _methodName;
        private System.Net.Http.HttpClient _client;
        private System.Net.Http.HttpClientHandler _handler;
        private IList<RestDataSourceCondition> _conditions;

        [DataMember]
        public IList<RestDataSourceCondition> Conditions
        {
            // Creates the list on first read, so callers never see null from this property.
            get { return _conditions ?? (_conditions = new List<RestDataSourceCondition>()); }
            set { _conditions = value; }
        }

        public RestDataSource()
        {
        }

        public RestDataSource(Map map) : this()
        {
            Map = map;
        }

        /// <summary>
        /// Resets the names and conditions before the base setup runs, so a reused instance starts
        /// with no method selected.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _providerName = string.Empty;
            _methodName = string.Empty;
            _groupName = string.Empty;
            _conditions = new List<RestDataSourceCondition>();

            base.HandleDerivedSetup();
        }

        public override bool CheckRequired()
        {
            return true;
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

        public override bool BuildData(out DataTable table)
        {
            // The table built here is passed into the call below, which uses it when producing its
            // result.
            table = RestHelper.CreateDataSourceTable(RestMethod);

            string errorMessage;
            DataTable result;
            var methodResult = RestHelper.GetJsonMethodResultMain(RestMethod, table, out errorMessage, out result, this);
            // The returned table is replaced with a copy of the call's result, so the caller gets
            // the fetched rows rather than the initial column table.
            table = result.Copy();
            return methodResult;
        }

        public override bool BuildDataPreview(out DataTable table)
        {
            table = RestHelper.CreateDataSourceTable(RestMethod);

            string errorMessage;
            DataTable result;
            // With at least one condition the preview returns a copy of the fetched result;
            // otherwise the call still runs but table keeps the column table created above.
            if (Conditions.Count > 0)
            {
                var methodResult = RestHelper.GetJsonMethodResultMain(RestMethod, table, out errorMessage, out result, this);
                table = result.Copy();
                return methodResult;
            }
            else
            {
                return RestHelper.GetJsonMethodResultMain(RestMethod, table, out errorMessage, out result, this);
            }
        }

        public override void HandleRunComplete(DataTable data, DataTable errorTable)
        {
            
        }

        public override bool BuildSchema(out DataTable table, string queryString)
        {
            // The schema is taken from the method's definition alone; no call is made and
            // queryString is not used.
            table = RestHelper.CreateDataSourceTable(RestMethod);
            return true;
        }

        public override void SetQueryBuilder(QueryBuilder queryBuilder)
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

        public override void ValidateImportDataSource(bool isImport)
        {
            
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
            return "REST data source";
        }

        public override string GetDataSourceJson()
        {
            // Serializes a RestDataSourceModel built from this source rather than the source
            // object itself.
            var json = new JavaScriptSerializer();
            var restDataSource = new RestDataSourceModel(this);
            return json.Serialize(restDataSource);
        }

        public override string GetDataSourceDetailUrl()
        {
            return "../../Rest/RestDataSource";
        }

        public override void UpdateDataSourceJson(string source)
        {
            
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


        /// <summary>
        /// Each global variable is added at most once: a match in the body or URL adds it directly,
        /// and otherwise the condition loop stops at the first condition whose value uses it. For
        /// example, a variable found in the URL and in two conditions yields one entry, as does a
        /// variable found only in the second of three conditions.
        /// </summary>
        public override IList<MapVariable> GetUsedDataSourceGlobalVariables()
        {
            IList<MapVariable> usedGlobalVariables = new List<MapVariable>();
            var methodBody = RestMethod.MethodBody;
            var methodUrl = RestMethod.MethodUrl;
            foreach (var variable in SessionFactory.GetSetup().GlobalVariables.GetGlobalVariables())
            {
                if (ScSystemHelper.IsValueInScript(variable.Name, methodBody) ||
                    ScSystemHelper.IsValueInScript(variable.Name, methodUrl))
                {
                    // Each entry takes the variable's current value, not one from this map.
                    usedGlobalVariables.Add(new MapVariable(variable, Map){ Value = variable.Value});
                }
                else
                {
                    foreach (var condition in Conditions)
                    {
                        if (ScSystemHelper.IsValueInScript(variable.Name, condition.ParameterValue))
                        {
                            usedGlobalVariables.Add(new MapVariable(variable, Map) { Value = variable.Value });
                            break;
                        }
                    }
                }
            }

            return usedGlobalVariables;
        }

        /// <summary>
        /// Stores only the provider's name, not the object; an unparsable id or a failed lookup
        /// makes Guid.Parse or Get throw, which returns false and leaves the previous name in
        /// place.
        /// </summary>
        public bool SetRestProvider(string providerId)
        {
            try
            {
                ProviderName = Get<RestProvider>(Guid.Parse(providerId)).ProviderName;
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }


        [XmlIgnore]
        public virtual RestProvider RestProvider
        {
            get
            {
                // The query runs only while nothing is cached and a name is set; a query that
                // finds nothing leaves the cache null, so later reads query again.
                if (_provider == null)
                {
                    if (!string.IsNullOrEmpty(_providerName))
                        _provider = GetFirstByQuery<RestProvider>(string.Format("from RestProvider where ProviderName = '{0}'",
                            _providerName.Replace("'", "''")));
                }
                return _provider;
            }
        }


        /// <summary>
        /// Same pattern as SetRestProvider: keeps the group's name and returns false on any
        /// exception.
        /// </summary>
        public bool SetRestProviderGroup(string groupId)
        {
            try
            {
                _groupName = Get<RestProviderGroup>(Guid.Parse(groupId)).GroupName;
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        [XmlIgnore]
        public virtual RestProviderGroup RestProviderGroup
        {
            get
            {
                // Resolved on every read, not cached; requires both a group name and a resolvable
                // provider, and matches the group by exact name within that provider.
                if ((string.IsNullOrEmpty(_groupName)))
                    return null;

                if (RestProvider == null)
                    return null;

                return RestProvider.ProviderGroups.FirstOrDefault(t => t.GroupName == _groupName);
            }
        }

        public bool SetRestMethod(string methodId)
        {
            try
            {
                // Keeps the method's name; the object itself is found later through RestMethod.
                _methodName = Get<RestMethod>(Guid.Parse(methodId)).MethodName;
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        [XmlIgnore]
        public virtual RestMethod RestMethod
        {
            get
            {
                // Returns null unless method name, provider and group all resolve. Among the
                // provider's methods with this name, the first one linked to the resolved group by
                // Id is returned, so two groups can each have a method of the same name.
                if (string.IsNullOrEmpty(_methodName))
                    return null;

                if (RestProvider == null)
                    return null;

                if (RestProviderGroup == null)
                    return null;

                return RestProvider.ProviderMethods.Where(method => method.MethodName == _methodName).FirstOrDefault(method => method.RestGroupMethodAssociations.Any(t => t.RestProviderGroup.Id == RestProviderGroup.Id));
            }
        }

        [DataMember]
        public virtual string ProviderName
        {
            get { return _providerName; }
            set 
            {
                // Clearing the cached provider makes RestProvider look up the new name on its next
                // read.
                _providerName = value;
                _provider = null;
            }
        }

        [DataMember]
        public virtual string GroupName
        {
            get { return _groupName; }
            set { _groupName = value; }
        }

        [DataMember]
        public virtual string MethodName
        {
            get { return _methodName; }
            set { _methodName = value; }
        }


        public virtual void FillConditionsSource(BindingSource bindingSource)
        {
            // Clears the binding source first, then adds the conditions sorted by ParameterName;
            // it reads the backing field directly, not the lazily created Conditions list.
            bindingSource.Clear();

            foreach (var condition in _conditions.OrderBy(o => o.ParameterName))
                bindingSource.Add(condition);
        }

        private void CreateDataTable(out DataTable table)
        {
            table = new DataTable("RestData");

            // Starts from the top-level fields, those with ParentFieldNo 0, and lets
            // AddDataColumns walk their children.
            foreach (var field in RestMethod.RestReturnType.ReturnTypeFields.Where(t => t.ParentFieldNo == 0))
            {
                AddDataColumns(table, field, string.Empty);
            }
        }

        private void AddDataColumns(DataTable table, RestReturnTypeField field, string parent)
        {
            // A column is added only for fields included in the source without an overwrite name;
            // existing names are skipped, so duplicates are not added.
            if (field.IncludeInSource && string.IsNullOrEmpty(field.OverwriteName))
            {
                if (parent != string.Empty)
                {
                    if (!table.Columns.Contains(string.Format("{0}.{1}", parent, field.FieldName)))
                        table.Columns.Add(string.Format("{0}.{1}", parent, field.FieldName));
                }
                else
                {
                    if (!table.Columns.Contains(field.FieldName))
                        table.Columns.Add(field.FieldName);
                }
            }

            // The path is extended even when this field adds no column, so descendants keep full
            // dotted names: a child "city" under "address" becomes "address.city", and its child
            // "zip" becomes "address.city.zip".
            if (parent == string.Empty)
                parent = field.FieldName;
            else
                parent += "." + field.FieldName;

            foreach (RestReturnTypeField returnTypeField in RestMethod.RestReturnType.ReturnTypeFields.Where(t => t.ParentFieldNo == field.FieldNo))
            {
                AddDataColumns(table, returnTypeField, parent);
            }
        }
    }
}
