/*
 * Receives real-time change notifications for one Salesforce object and runs the linked import
 * maps against them. A SQL-style QueryText is converted to SOQL through SoqlHelper, and the
 * connector's SFHelper (Help) uses that SOQL to fetch schema, preview and full data. When the web
 * service posts change JSON, RunMaps builds a DataTable shaped by the parsed query and runs the
 * create, update or delete links in Sequence order, then records the outcome on the activity and
 * request logs. HandleRegister sets up the Salesforce side in a fixed order: shared tables and the
 * Apex class, then this object's record, then one trigger per operation. Most members need
 * Connector to be a SalesForceConnector.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using lanleRa.PelroTec.Common;
using lanleRa.PelroTec.Connectors.SalesForce.Online;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Import;
using lanleRa.PelroTec.Engine.QueryBuilder;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace lanleRa.PelroTec.Connectors.SalesForce
{
    /// <summary>
    /// Besides what the base class persists, only the three DataMember values below are serialized
    /// here; the helper properties are XmlIgnore and are rebuilt from Connector.
    /// </summary>
    [DataContract]
    [DataSource("SalesForce Real-Time Data Source", true, false, false, "salesforce_rt_source.png")]
    public class SalesForceRealTimeDataSource : RealTimeDataSourceBase
    {
        #region Fields

        /// <summary>
        /// Created on first access from the Connector current at that moment and reused afterwards,
        /// so a later Connector change is not picked up by SoqlHelper.
        /// </summary>
        private SoqlHelper _soqlHelper;

        /// <summary>
        /// Passed unchanged to every CreateRealTimeDataSourceTrigger call in HandleRegister, and
        /// cleared by HandleDerivedSetup.
        /// </summary>
        private string _filterFields;
        /// <summary>
        /// Salesforce object name. While it is empty, RequiredForModify returns true. It is also
        /// the export file name and the match key in ImportNode.
        /// </summary>
        private string _sObject;
        /// <summary>
        /// SOQL produced from QueryText. It is cleared to empty whenever parsing reports an error.
        /// </summary>
        private string _parsedSFQuery;

        [XmlIgnore]
        public SoqlHelper SoqlHelper
        {
            get
            {
                if (_soqlHelper == null)
                {
                    // A direct cast, so this throws InvalidCastException when Connector is not a
                    // SalesForceConnector, whereas Help and _connector fall back to null.
                    _soqlHelper = new SoqlHelper((SalesForceConnector)Connector);
                }
                return _soqlHelper;
            }
        }

        [DataMember]
        public virtual string SObject
        {
            get { return _sObject; }
            set { _sObject = value; }
        }

        [DataMember]
        public virtual string ParsedSFQuery
        {
            get { return _parsedSFQuery; }
            set { _parsedSFQuery = value; }
        }

        [DataMember]
        public virtual string FilterFields
        {
            get { return _filterFields; }
            set { _filterFields = value; }
        }

        /// <summary>
        /// Null unless Connector is a SalesForceConnector; the data, registration and query builder
        /// methods below dereference it directly and so depend on that connector type.
        /// </summary>
        [XmlIgnore]
        public virtual SFHelper Help
        {
            get
            {
                SalesForceConnector c = Connector as SalesForceConnector;
                if (c != null)
                    return c.Help;
                else
                    return null;
            }
        }

        /// <summary>
        /// The same as-cast as Help; HandleRegister reads the security profiles and the web service
        /// overrides through it.
        /// </summary>
        private SalesForceConnector _connector
        {
            get
            {
                return Connector as SalesForceConnector;
            }
        }
        #endregion

        #region Constructors

        public SalesForceRealTimeDataSource(Map map)
        {
        }

        /// <summary>
        /// Both constructors leave every field null until a setter, setup or deserialization
        /// assigns it.
        /// </summary>
        public SalesForceRealTimeDataSource()
        {
        }
        #endregion
        #region Overrides

        /// <summary>
        /// Every assignment reparses the text, so ParsedSFQuery always follows the latest
        /// QueryText. That includes the assignment in ValidateRealTimeDataSourceIdentifiers, which
        /// therefore overwrites a copied ParsedSFQuery.
        /// </summary>
        public override string QueryText
        {
            get => base.QueryText;
            set
            {
                base.QueryText = value;
                string error;
                // Line breaks become spaces before parsing, e.g. "SELECT *\r\nFROM [Account]" is
                // parsed as "SELECT *  FROM [Account]".
                string result = SoqlHelper.ParseSql(QueryText.Replace("\n", " ").Replace("\r", " "), out error);
                if (error != string.Empty)
                {
                    _parsedSFQuery = string.Empty;
                    XtraMessageBox.Show("Error parsing Sql query : " + error, "SalesForce", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                    _parsedSFQuery = result;
            }
        }

        public override bool AllowModify
        {
            get { return true; }
        }

        public override bool AllowConnectionClose
        {
            get
            {
                return true;
            }
        }

        public override bool AllowLocal
        {
            get { return false; }
        }

        /// <summary>
        /// Full fetch, with the preview flag false and count 0. The method returns false when an
        /// error is written to the error out value.
        /// </summary>
        public override bool BuildData(out DataTable table)
        {
            string error;
            table = Help.GetSalesForceData(this.ParsedSFQuery, false, 0, this.SObject, out error);
            return string.IsNullOrEmpty(error);
        }

        /// <summary>
        /// Preview fetch, limited by PreviewCount from the base class.
        /// </summary>
        public override bool BuildDataPreview(out DataTable table)
        {
            string error;
            table = Help.GetSalesForceData(this.ParsedSFQuery, true, this.PreviewCount, this.SObject, out error);
            return string.IsNullOrEmpty(error);
        }

        public override void HandleRunComplete(DataTable data, DataTable errorTable)
        {
        }

        /// <summary>
        /// The schema comes from ParsedSFQuery with the preview flag set and count 0; the
        /// queryString argument is not used.
        /// </summary>
        public override bool BuildSchema(out DataTable table, string queryString)
        {
            string error;
            table = Help.GetSalesForceData(this.ParsedSFQuery, true, 0, this.SObject, out error);
            return string.IsNullOrEmpty(error);
        }

        /// <summary>
        /// Builds a bracketed SQL template for EntityTechnicalName and parses it into
        /// _parsedSFQuery. For example, "Account" gives SELECT [Account].* FROM [Account] WHERE
        /// [Account].Id IN (...). The SQL text is returned, not the SOQL. With no entity chosen it
        /// returns empty and leaves _parsedSFQuery as it was.
        /// </summary>
        public override string HandleDefaultQueryString()
        {
            if (string.IsNullOrEmpty(EntityTechnicalName))
            {
                return string.Empty;
            }

            string value = string.Format("SELECT [{0}].* FROM [{0}] WHERE [{0}].Id IN ('000000000000000000')", EntityTechnicalName);

            string error;
            string result = SoqlHelper.ParseSql(value, out error);
            if (error != string.Empty)
            {
                XtraMessageBox.Show("Error parsing sql to soql : " + error, "SalesForce", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                _parsedSFQuery = string.Empty;
            }
            else
                _parsedSFQuery = result;

            return value;
        }

        /// <summary>
        /// Resets this class's three values before the base setup runs, so a data source that is
        /// set up again starts without an object, filter or SOQL.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _filterFields = string.Empty;
            _sObject = string.Empty;
            _parsedSFQuery = string.Empty;
            base.HandleDerivedSetup();
        }
        /// <summary>
        /// operation selects the link list: 1 for create, 2 for update, 3 for delete. Any other
        /// value runs no maps, yet the logs are still saved as successful with an empty message.
        /// The incoming table argument is replaced by the one built from jsonString. Maps run in
        /// ascending Sequence order on that same table, and a failed map does not stop the ones
        /// after it.
        /// </summary>
        public override IList<RunMapResponse> RunMaps(DataTable table, int operation, string tenantName, string jsonString, WebServiceActivityLog activity, WebServiceRequestLog request)
        {
            IList <RunMapResponse> list = new List<RunMapResponse>();
            GetDataTableFromJson(out table, jsonString);
            // Ends false if any map in the chosen list fails; it starts true, so an empty list
            // counts as success.
            bool success = true;
            // Holds one entry per failed map, e.g. two failures give "Map (id1) : err1", a
            // newline, then "Map (id2) : err2". The separator is only added once the builder
            // already holds text.
            StringBuilder lastErrors = new StringBuilder();
            switch (operation)
            {
                case 1:
                    foreach (CreateRealTimeDataSourceMapLink link in LinkedMapsForCreate.OrderBy(t => t.Sequence))
                    {
                        var result = link.Map.Run(table);
                        // Each validation error is reported as a (TenantName, TaskName) pair.
                        IList<KeyValuePair<string, string>> validationErrors = new List<KeyValuePair<string, string>>();
                        foreach (TaskSqlValidationTable v in result.Map.ValidationErrors)
                            validationErrors.Add(new KeyValuePair<string, string>(v.TenantName, v.TaskName));
                        
                        // Status is Success when the run succeeded. Otherwise it is Error if the
                        // map has no validation errors and ValidationError if it has some.
                        list.Add(new RunMapResponse { MapId = link.Map.Id, MapDescription = link.Map.MapDescription, RunNumber = result.Map.RunNumber, RecordCount = result.Count, ErrorCount = result.ErrorCount, Status = result.Success == true ? RunMapStatus.Success : result.Map.ValidationErrors.Count == 0 ? RunMapStatus.Error : RunMapStatus.ValidationError, ValidationErrors = validationErrors });
                        if (!result.Success)
                        {
                            success = false;
                            lastErrors.Append(string.Format("{0}Map ({1}) : {2}", lastErrors.Length > 0 ? Environment.NewLine : "", link.Map.Id, result.LastError));
                        }
                    }
                    break;
                // The update branch repeats the create branch step for step on
                // LinkedMapsForUpdate.
                case 2:
                    foreach (UpdateRealTimeDataSourceMapLink link in LinkedMapsForUpdate.OrderBy(t => t.Sequence))
                    {
                        var result = link.Map.Run(table);
                        IList<KeyValuePair<string, string>> validationErrors = new List<KeyValuePair<string, string>>();
                        foreach (TaskSqlValidationTable v in result.Map.ValidationErrors)
                            validationErrors.Add(new KeyValuePair<string, string>(v.TenantName, v.TaskName));
                        list.Add(new RunMapResponse { MapId = link.Map.Id, MapDescription = link.Map.MapDescription, RunNumber = result.Map.RunNumber, RecordCount = result.Count, ErrorCount = result.ErrorCount, Status = result.Success == true ? RunMapStatus.Success : result.Map.ValidationErrors.Count == 0 ? RunMapStatus.Error : RunMapStatus.ValidationError, ValidationErrors = validationErrors });
                        if (!result.Success)
                        {
                            success = false;
                            lastErrors.Append(string.Format("{0}Map ({1}) : {2}", lastErrors.Length > 0 ? Environment.NewLine : "", link.Map.Id, result.LastError));
                        }
                    }
                    break;
                // The delete branch repeats the same steps on LinkedMapsForDelete; only the order
                // of the response's initializers differs.
                case 3:
                    foreach (DeleteRealTimeDataSourceMapLink link in LinkedMapsForDelete.OrderBy(t => t.Sequence))
                    {
                        var result = link.Map.Run(table);
                        IList<KeyValuePair<string, string>> validationErrors = new List<KeyValuePair<string, string>>();
                        foreach (TaskSqlValidationTable v in result.Map.ValidationErrors)
                            validationErrors.Add(new KeyValuePair<string, string>(v.TenantName, v.TaskName));
                        list.Add(new RunMapResponse { MapId = link.Map.Id, MapDescription = link.Map.MapDescription, RecordCount = result.Count, ErrorCount = result.ErrorCount, RunNumber = result.Map.RunNumber, Status = result.Success == true ? RunMapStatus.Success : result.Map.ValidationErrors.Count == 0 ? RunMapStatus.Error : RunMapStatus.ValidationError, ValidationErrors = validationErrors });
                        if (!result.Success)
                        {
                            success = false;
                            lastErrors.Append(string.Format("{0}Map ({1}) : {2}", lastErrors.Length > 0 ? Environment.NewLine : "", link.Map.Id, result.LastError));
                        }
                    }
                    break;
            }

            // Both logs receive the same outcome and message, and each is saved only when it was
            // supplied.
            if (activity != null)
            {
                activity.Successful = success;
                activity.ErrorMessage = lastErrors.ToString();
                activity.Save();
            }
            if (request != null)
            {
                request.Successful = success;
                request.ErrorMessage = lastErrors.ToString();
                request.Save();
            }
            return list;
        }

        private List<DataRow> ParseSubValues(List<DataRow> rows, List<Dictionary<string, object>> subValues, string key)
        {
            IList<DataRow> newRowList;
            List<DataRow> newList = new List<DataRow>();
            foreach (Dictionary<string, object> subValue in subValues)
            {
                newRowList = new List<DataRow>();
                foreach (DataRow baseRow in rows)
                {
                    DataRow newRow = baseRow.Table.NewRow();
                    foreach (DataColumn column in baseRow.Table.Columns)
                        newRow[column.ColumnName] = baseRow[column.ColumnName];
                    newRowList.Add(newRow);
                }

                foreach (KeyValuePair<string, object> kvp in subValue)
                {
                    foreach (DataRow row in newRowList)
                    {
                        try
                        {
                            if (kvp.Value.GetType().ToString() != "Newtonsoft.Json.Linq.JObject")
                            {

                                if (row.Table.Columns[key + "__" + kvp.Key] != null && string.IsNullOrEmpty(row[key + "__" + kvp.Key].ToString()))
                                    row[key + "__" + kvp.Key] = kvp.Value;
                                else if (row.Table.Columns[kvp.Key] != null && string.IsNullOrEmpty(row[kvp.Key].ToString()))
                                    row[kvp.Key] = kvp.Value;
                            }
                            else
                            {
                                JObject json = kvp.Value as JObject;
                                try
                                {
                                    List<Dictionary<string, object>> results = JsonConvert.DeserializeObject<List<Dictionary<string, object>>>(json["records"].ToString());
                                    rows = ParseSubValues(rows, results, kvp.Key);
                                }
                                catch
                                {}
                            }
                        }
                        catch
                        {
                        }
                    }
                }

                foreach (DataRow row in newRowList)
                    newList.Add(row);
            }
            return newList;
        }

        /// <summary>
        /// Any exception in these setup steps shows a connection message and returns before
        /// MapDetails is set. Fields for each object are loaded on demand through
        /// QueryBuilderGetFields, which is hooked to the event metadata provider.
        /// </summary>
        public override void SetQueryBuilder(QueryBuilder queryBuilder)
        {
            try
            {
                Help.SetQueryBuilder(queryBuilder);
                Help.SetQueryBuilderObjects(QueryText);
                queryBuilder.AllowSelectTop = true;

                EventMetadataProvider metaData = new EventMetadataProvider();
                metaData.GetFields += QueryBuilderGetFields;
                queryBuilder.MetadataProvider = metaData;
                queryBuilder.LinkOptions.LinkManipulations = LinkManipulations.AllowAll;
            }
            catch
            {
                XtraMessageBox.Show("Could not connect to SalesForce", "SalesForce", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            queryBuilder.MapDetails = string.Format("SalesForce Real Time Data Source");
        }

        /// <summary>
        /// True while no object is chosen.
        /// </summary>
        public override bool RequiredForModify()
        {
            return string.IsNullOrEmpty(_sObject);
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

        public override string GetDataSourceDetails()
        {
            return "Entiy: " + EntityDescription;
        }

        public override void UpdateDataSource(List<ImportMapping> mapping)
        {
        }

        /// <summary>
        /// Serializes a SalesForceRealtimeDataSourceModel built from this instance with
        /// JavaScriptSerializer.
        /// </summary>
        public override string GetDataSourceJson()
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            return serializer.Serialize(new SalesForceRealtimeDataSourceModel(this));
        }

        public override string GetDataSourceDetailUrl()
        {
            return "../../SalesForce/SFRealTimeDataSource";
        }

        public override void UpdateDataSourceJson(string source)
        {
        }

        /// <summary>
        /// The steps run in order and the first failure ends registration, leaving earlier steps in
        /// place. First the record is saved, then the shared master table, settings table and Apex
        /// class are created where missing. Next, this object's registration records are replaced.
        /// Last, each of the insert, update and delete triggers is matched to whether maps are
        /// linked for that operation.
        /// </summary>
        public override bool HandleRegister(bool silent)
        {
            if (!Save())
            {
                XtraMessageBox.Show("Error saving registration record. Changes have not been registered", "SalesForce", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            Cursor prev = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            // Each Exists check returns false with an empty error when the item is missing, which
            // leads to creating it. A non-empty error means the check itself failed, and
            // registration stops.
            string error;
            if (!Help.RealTimeDataSourceMasterTableExists(out error))
            {
                if (error != string.Empty)
                {
                    XtraMessageBox.Show("Failed to register real time data source : " + error, "SalesForce", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                // On a failed creation this returns false without showing a message here.
                if (!Help.CreateRealTimeDataSourceMasterTable(_connector.SecurityProfiles))
                    return false;
            }

            if (!Help.RealTimeDataSourceSettingsTableExists(out error))
            {
                if (error != string.Empty)
                {
                    XtraMessageBox.Show("Failed to register real time data source : " + error, "SalesForce", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                if (!Help.CreateRealTimeDataSourceSettingsTable(_connector.SecurityProfiles))
                    return false;
            }

            if (!Help.RealTimeDataSourceClassExists(out error))
            {
                if (error != string.Empty)
                {
                    XtraMessageBox.Show("Failed to register real time data source : " + error, "SalesForce", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                if (!Help.CreateApexRTDSClass(out error))
                {
                    XtraMessageBox.Show("Failed to register real time data source : " + error, "SalesForce", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }

            // Existing records for this SObject are deleted before a new one is created, so
            // registering again replaces this object's record instead of adding another.
            if (!Help.DeleteRealTimeDataSourceEntityRecords(this.SObject))
            {
                XtraMessageBox.Show("Failed to register real time data source : could not delete existing registration records for " + this.SObject, "SalesForce", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            // Each web service setting falls back to the Setup default when the connector value is
            // null or empty, e.g. an empty RealTimeDataSourceWebServiceUrl uses
            // Setup.Instance.WebserviceURL.
            string webServiceUrl = string.IsNullOrEmpty(_connector.RealTimeDataSourceWebServiceUrl) ? Setup.Instance.WebserviceURL : _connector.RealTimeDataSourceWebServiceUrl;
            string webServiceDomain = string.IsNullOrEmpty(_connector.RealTimeDataSourceDomain) ? Setup.Instance.DefaultWebServiceDomain : _connector.RealTimeDataSourceDomain;
            string webServiceUsername = string.IsNullOrEmpty(_connector.RealTimeDataSourceUsername) ? Setup.Instance.DefaultWebServiceUser : _connector.RealTimeDataSourceUsername;
            string webServicePassword = string.IsNullOrEmpty(_connector.RealTimeDataSourcePassword) ? Setup.Instance.DefaultWebServicePassword : _connector.RealTimeDataSourcePassword;

            // The three flags record which operations currently have linked maps. The record also
            // carries the parsed SOQL and the service endpoint and credentials chosen above.
            if (!Help.CreateRealTimeDataSourceRecord(this.SObject, this.Id.ToString(), (LinkedMapsForCreate.Count > 0), (LinkedMapsForUpdate.Count > 0), (LinkedMapsForDelete.Count > 0), ParsedSFQuery, webServiceUrl, webServiceDomain, webServiceUsername, webServicePassword))
                return false;

            // Insert trigger: a missing trigger is created only when create maps are linked. An
            // existing one is deleted only when none are linked, and is otherwise kept as it
            // stands.
            if (!Help.RealTimeDataSourceTriggerExists(this.SObject, "insert", out error))
            {
                if (error != string.Empty)
                {
                    XtraMessageBox.Show("Failed to register real time data source : " + error, "SalesForce", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                if (LinkedMapsForCreate.Count > 0)
                {
                    if (!Help.CreateRealTimeDataSourceTrigger(this.SObject, "insert", _filterFields, out error))
                    {
                        XtraMessageBox.Show("Failed to register real time data source : " + error, "SalesForce", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                }
            }
            else
            {
                if (LinkedMapsForCreate.Count == 0)
                {
                    if (!Help.DeleteRealTimeDataSourceTrigger(Help.GetTriggerName(this.SObject, "insert")))
                        return false;
                }
            }

            // Update trigger, reconciled the same way against LinkedMapsForUpdate.
            if (!Help.RealTimeDataSourceTriggerExists(this.SObject, "update", out error))
            {
                if (error != string.Empty)
                {
                    XtraMessageBox.Show("Failed to register real time data source : " + error, "SalesForce", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                if (LinkedMapsForUpdate.Count > 0)
                {
                    if (!Help.CreateRealTimeDataSourceTrigger(this.SObject, "update", _filterFields, out error))
                    {
                        XtraMessageBox.Show("Failed to register real time data source : " + error, "SalesForce", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                }
            }
            else
            {
                if (LinkedMapsForUpdate.Count == 0)
                {
                    if (!Help.DeleteRealTimeDataSourceTrigger(Help.GetTriggerName(this.SObject, "update")))
                        return false;
                }
            }

            // Delete trigger, reconciled the same way against LinkedMapsForDelete.
            if (!Help.RealTimeDataSourceTriggerExists(this.SObject, "delete", out error))
            {
                if (error != string.Empty)
                {
                    XtraMessageBox.Show("Failed to register real time data source : " + error, "SalesForce", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                if (LinkedMapsForDelete.Count > 0)
                {
                    if (!Help.CreateRealTimeDataSourceTrigger(this.SObject, "delete", _filterFields, out error))
                    {
                        XtraMessageBox.Show("Failed to register real time data source : " + error, "SalesForce", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                }
            }
            else
            {
                if (LinkedMapsForDelete.Count == 0)
                {
                    if (!Help.DeleteRealTimeDataSourceTrigger(Help.GetTriggerName(this.SObject, "delete")))
                        return false;
                }
            }

            Cursor.Current = prev;
            return true;
        }
        
        /// <summary>
        /// Clears the create, update and delete flags on every map link item, then runs
        /// HandleRegister, whose trigger steps delete each trigger whose operation has no linked
        /// maps. The Apex class is removed only after that succeeds, and a non-empty error from the
        /// removal fails the call.
        /// </summary>
        public override bool HandleUnRegisterAll()
        {
            foreach (RealTimeDataSourceMapListItem item in GetRealTimeMapLinks())
            {
                item.Create = false;
                item.Delete = false;
                item.Update = false;
            }

            if (!HandleRegister(true))
                return false;

            string error;
            Help.DeleteApexRTDSClass(out error);
            if (error != string.Empty)
            {
                XtraMessageBox.Show("Failed to remove the real time data source class : " + error, "SalesForce", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Four read-only columns, bound by FieldName to the list item properties. The Links header
        /// is right-aligned, and Registered is shown as a check box under a centred header.
        /// </summary>
        public override List<GridColumn> GetRealTimeListDisplayColumns()
        {
            List<GridColumn> columns = new List<GridColumn>();
            
            GridColumn column = new GridColumn { FieldName = "EntityDescription", Name = "EntityDescription", Caption = "Entity Name", VisibleIndex = 0, Width = 200 };
            column.OptionsColumn.AllowEdit = false;
            columns.Add(column);

            column = new GridColumn { FieldName = "EntityTechnicalName", Name = "EntityTechnicalName", Caption = "Technical Name", VisibleIndex = 1, Width = 200 };
            column.OptionsColumn.AllowEdit = false;
            columns.Add(column);

            column = new GridColumn { FieldName = "Links", Name = "Links", Caption = "Links", VisibleIndex = 2, Width = 200 };
            column.OptionsColumn.AllowEdit = false;
            column.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            column.AppearanceHeader.Options.UseTextOptions = true;
            columns.Add(column);

            column = new GridColumn { FieldName = "Registered", Name = "Registered", Caption = "Registered", VisibleIndex = 3, Width = 200 };
            column.OptionsColumn.AllowEdit = false;
            column.ColumnEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            column.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            column.AppearanceHeader.Options.UseTextOptions = true;
            columns.Add(column);

            return columns;
        }

        public override bool AllowDeletes()
        {
            return false;
        }

        public override bool AllowShowLog
        {
            get { return true; }
        }

        /// <summary>
        /// Loads the SalesForceRealTimeDataSourceAssociation entities whose RealTimeDataSourceId
        /// equals this Id.
        /// </summary>
        public override IList<RealTimeDataSourceAssociationBase> GetAssociatedMaps()
        {
            return EntityBase.GetByQuery<RealTimeDataSourceAssociationBase>($"from SalesForceRealTimeDataSourceAssociation where RealTimeDataSourceId = '{Id}'");
        }

        public override void UpdateRealTimeDataSourceTenants(List<ImportMapping> mappings)
        {}

        public override void UpdateRealTimeDataSourceTenants(InvalidImportObject invalidImportObject)
        {
        }
        /// <summary>
        /// Takes the first stored data source with the same SObject, EntityDescription and
        /// EntityTechnicalName, which may be this one, or creates a new one. It then copies the
        /// identifying values and the queries across and saves. Because QueryText is assigned last,
        /// its setter reparses and sets ParsedSFQuery again, and can show a parse error box.
        /// </summary>
        public override void ValidateRealTimeDataSourceIdentifiers()
        {
            IList<SalesForceRealTimeDataSource> dataSources = EntityBase.GetList<SalesForceRealTimeDataSource>().Where(o => o.SObject == this.SObject && o.EntityDescription == this.EntityDescription && o.EntityTechnicalName == this.EntityTechnicalName).ToList();
            SalesForceRealTimeDataSource dataSource;
            if (dataSources.Count == 0)
                dataSource = new SalesForceRealTimeDataSource();
            else
                dataSource = dataSources[0];
            dataSource.EntityDescription = this.EntityDescription;
            dataSource.EntityTechnicalName = this.EntityTechnicalName;
            dataSource.SObject = this.SObject;
            dataSource.ParsedSFQuery = this.ParsedSFQuery;
            dataSource.QueryText = this.QueryText;
            dataSource.Save();
        }

        /// <summary>
        /// Looks for a child whose Text equals this SObject; the first match gets dataSource as its
        /// Tag. Otherwise a child labelled with dataSource.EntityDescription is added. The match
        /// key and the label differ, so an added node is found later only when the description
        /// equals the SObject.
        /// </summary>
        public override TreeNode ImportNode(TreeNode node, RealTimeDataSourceBase dataSource)
        {
            bool found = false;
            for (int i = 0; i < node.Nodes.Count; i++)
            {
                if (node.Nodes[i].Text == this.SObject)
                {
                    found = true;
                    node.Nodes[i].Tag = dataSource;
                    break;
                }
            }
            if (!found)
            {
                TreeNode newNode = new TreeNode(dataSource.EntityDescription);
                newNode.Tag = dataSource;
                node.Nodes.Add(newNode);
            }
            return node;
        }

        /// <summary>
        /// Always appends a new checked child, labelled with this instance's EntityDescription but
        /// tagged with dataSource, and checks the parent as well.
        /// </summary>
        public override void ImportNode(DevExpress.XtraTreeList.TreeList treeList, TreeListNode node, RealTimeDataSourceBase dataSource)
        {
            TreeListNode n = treeList.AppendNode(new object[] { EntityDescription }, node);
            n.Tag = dataSource;
            n.Checked = true;
            node.Checked = true;
        }

        /// <summary>
        /// The file is named after the object; this is empty or null when no object is set.
        /// </summary>
        public override string ExportFileName()
        {
            return _sObject;
        }

        /// <summary>
        /// Called by the metadata provider for each object the query builder needs fields for; Help
        /// fills the fields into metaDataObject.
        /// </summary>
        public void QueryBuilderGetFields(BaseMetadataProvider metaDataProvider, MetadataObject metaDataObject)
        {
            Help.FillMetaDataTable(metaDataObject);
        }

        /// <summary>
        /// Columns come from ValidateDataTableWithQuery using the parsed query, not from the JSON,
        /// so properties without a matching column are dropped. A payload starting with "[" gives
        /// one row per array element; any other payload is parsed as a single object and gives one
        /// row.
        /// </summary>
        private void GetDataTableFromJson(out DataTable table, string jsonString)
        {
            table = new DataTable("result");
            Help.ValidateDataTableWithQuery(this.ParsedSFQuery, this.SObject, table);
            if (jsonString.StartsWith("["))
            {
                dynamic dresults = JArray.Parse(jsonString);
                foreach (dynamic jsonObject in dresults)
                {
                    DataRow row = table.NewRow();
                    
                    foreach (DataColumn column in table.Columns)
                    {
                        // A dotted caption names a nested path, e.g. caption "Account.Name" splits
                        // into ["Account", "Name"] and is resolved by the recursive overload. The
                        // value is written to the column by ColumnName, not by caption.
                        if (column.Caption.Contains("."))
                        {
                            List<string> splits = column.Caption.Split(new char[] { '.' }).ToList<string>();
                            row[column.ColumnName] = GetDataTableFromJson(jsonObject.ToString(), splits, 0);
                        }
                        else
                        {
                            // Flat columns need an exact, case-sensitive match between property
                            // name and ColumnName, and store the value's JSON text. Columns that
                            // match no property stay empty in the row.
                            foreach (dynamic item in jsonObject)
                            {
                                JProperty property = (JProperty)item;
                                if (property.Name == column.ColumnName)
                                    row[column.ColumnName] = property.Value.ToString();
                            }
                        }
                    }
                    table.Rows.Add(row);
                }
            }
            else
            {
                DataRow row = table.NewRow();
                dynamic jsonObject = JObject.Parse(jsonString);
                foreach (DataColumn column in table.Columns)
                {
                    if (column.Caption.Contains("."))
                    {
                        List<string> splits = column.Caption.Split(new char[] { '.' }).ToList<string>();
                        // The single-object branch passes the raw payload string to the same path
                        // lookup.
                        row[column.ColumnName] = GetDataTableFromJson(jsonString, splits, 0);
                    }
                    else
                    {
                        foreach (dynamic item in jsonObject)
                        {
                            JProperty property = (JProperty)item;
                            if (property.Name == column.ColumnName)
                                row[column.ColumnName] = property.Value.ToString();
                        }
                    }
                }
                table.Rows.Add(row);
            }
        }

        /// <summary>
        /// Walks one path segment per call, with count indexing splits; commas, carriage returns
        /// and line feeds are stripped from the segment first. Before the last segment, the
        /// matching property's text is reparsed and searched for the next segment. On the last
        /// segment the text itself is returned. A missing segment gives an empty string. For
        /// example, {"Owner":{"Name":"A"}} with ["Owner","Name"] finds Owner at count 0, recurses
        /// on {"Name":"A"} at count 1 and returns "A".
        /// </summary>
        private string GetDataTableFromJson(string jsonString, List<string> splits, int count)
        {
            dynamic jsonObject = JObject.Parse(jsonString);
            string split = splits.ToArray()[count].Replace(",", "").Replace("\r", "").Replace("\n", "");
            foreach (dynamic item in jsonObject)
            {
                JProperty property = (JProperty)item;
                if (property.Name == split && count < splits.Count - 1)
                {
                    string value = property.Value.ToString();
                    count++;
                    return GetDataTableFromJson(value, splits, count);
                }
                else if (property.Name == split)
                {
                    return property.Value.ToString();
                }
            }
            return string.Empty;
        }
        #endregion

        // A Salesforce org has no tenants.
        public override IList<TenantBase> GetDataSourceTenants()
        {
            return new List<TenantBase>();
        }

        public override void UpdateDataSourceTenants(IList<InvalidTenant> tenants)
        {
        }

        public override void UpdateDataSource(InvalidImportObject invalidImportObject)
        {
        }
    }
}
