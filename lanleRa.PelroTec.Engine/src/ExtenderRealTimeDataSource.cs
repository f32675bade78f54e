/*
 * Turns Extender records into a real-time data source keyed by an extender type and ID. The source
 * keeps a query in SC20100 and, in SC20104, lists of maps linked to the create, update and delete
 * events. When a trigger event arrives, HandleTriggerEvent fills the query's two placeholders from
 * the event and runs it. It then passes the resulting table to every map linked for that event and
 * company. Load, SaveRecord, EntityExists and HandleDelete all address the SC20100 row by the same
 * type and ID pair, so both must be set before any of them is called. The table physical name
 * decides which key and form columns the default query joins and filters on.
 */
using System;
using System.Collections.Generic;
using lanleRa.PelroTec.Crm;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Web.Services.Protocols;
using System.Web.Services;
using System.Data;
using System.Xml.Serialization;
using lanleRa.PelroTec.QueryBuilder;

namespace lanleRa.PelroTec.Engine
{
    [Entity("Extender Real-Time Data Source", true)]
    public class ExtenderRealTimeDataSource : RealTimeDataSource
    {
        #region Data Memebers

        /// <summary>
        /// A new helper is created by ViewID on each call, using _dataHelper.
        /// </summary>
        ExtenderHelper _extenderHelper;
        DataHelper _dataHelper;
        /// <summary>
        /// A value of -1, set by HandleDerivedSetup, marks that no type is chosen; CheckRequired
        /// rejects it.
        /// </summary>
        private int _extenderType;
        private string _extenderID;
        private string _extenderTypeName;
        /// <summary>
        /// These are the key and form column names of the physical table. They are set by
        /// TablePhysicalName or Load and used only to build the default query.
        /// </summary>
        private string _extenderIDFieldName;
        private string _extenderFormIDFieldName;
        private string _tablePhysicalName;
        private string _tempTableName;

        public int ExtenderType
        {
            get { return _extenderType; }
            set
            {
                _extenderType = value;
                // Keeps the display name in step with the numeric type. Load and the map
                // constructor assign _extenderType directly, which skips this.
                _extenderTypeName = ExtenderHelper.GetExtenderTypeName(_extenderType);
            }
        }

        public string ExtenderID
        {
            get { return _extenderID; }
            set { _extenderID = value; }
        }

        public string ExtenderTypeName
        {
            get { return _extenderTypeName; }
            set { _extenderTypeName = value; }
        }

        public string TablePhysicalName
        {
            get { return _tablePhysicalName; }
            set
            {
                _tablePhysicalName = value;

                // EXT00200 and EXT00700 use the UD form field ID and form ID columns; EXT00100 and
                // EXT00185 use the PT key and window ID columns. Any other name leaves the
                // previous column names in place. Load repeats this mapping, so both places must
                // change together.
                if (_tablePhysicalName == "EXT00200" || _tablePhysicalName == "EXT00700")
                {
                    _extenderIDFieldName = "UD_Form_Field_ID";
                    _extenderFormIDFieldName = "Extender_Form_ID";
                }
                if (_tablePhysicalName == "EXT00100" || _tablePhysicalName == "EXT00185")
                {
                    _extenderIDFieldName = "PT_UD_Key";
                    _extenderFormIDFieldName = "PT_Window_ID";
                }
            }
        }
        #endregion


        /// <summary>
        /// These values replace [EXTENDERFIELDVALUE] and [EXTENDERFORMVALUE] in GetData. They stay
        /// empty until a trigger event sets them.
        /// </summary>
        string _extenderFieldValue = string.Empty;
        string _extenderFormIDValue = string.Empty;
        public ExtenderRealTimeDataSource(DataHelper dataHelper, int languageID)
            : base(dataHelper, languageID)
        {
            _dataHelper = dataHelper;
        }

        public ExtenderRealTimeDataSource(string extenderID, int extenderType, DataHelper dataHelper, int languageID)
            : base(dataHelper, languageID)
        {
           
            _extenderID = extenderID;
            _extenderType = extenderType;
            _extenderTypeName = ExtenderHelper.GetExtenderTypeName(extenderType);
			_dataHelper = dataHelper;
            // Runs only after ID, type, type name and data helper are assigned, so the base
            // routine sees this record's key.
            DisplayExistingRecord();
        }

        /// <summary>
        /// This parameterless form is what XmlSerializer in Serialise needs. HandleDerivedSetup
        /// puts it in the empty state: empty ID, type -1 and no table.
        /// </summary>
        public ExtenderRealTimeDataSource()
        {
            HandleDerivedSetup();
        }

        public ExtenderRealTimeDataSource(Map map, DataHelper connection, int languageID) : base(connection, languageID)
        {
            // The association is looked up by the map's ID and company. Only when a saved
            // association exists does this source take its extender type and ID and display
            // itself; otherwise the key fields keep their defaults.
            ExtenderRealTimeDataSourceAssociation association = new ExtenderRealTimeDataSourceAssociation(map.MapID, map.InterCompanyID, connection, languageID);
			_dataHelper = connection;

            if (association.DisplayingExistingRecord)
            {
                _extenderType = association.ExtenderType;
                _extenderID = association.ExtenderID;

                DisplayExistingRecord();
            }
        }

        /// <summary>
        /// Finds the first SC20100 row for a physical table name and copies its type and ID. With
        /// no match, both fields stay as they were.
        /// </summary>
        private void GetKeyFromPhysicalName(string physicalName)
        {
           
            DataSet dsDataSource = new DataSet();

            Connection.Execute = "SELECT Extender_Type,Extender_ID FROM SC20100 " +
                                    "WHERE TBLPHYSNM = '" + physicalName.Trim().Replace("'", "''") + "'";

            dsDataSource = Connection.FillDataSet();

            if (dsDataSource.Tables[0].Rows.Count > 0)
            {
                _extenderType = Convert.ToInt32(dsDataSource.Tables[0].Rows[0]["Extender_Type"]);
                _extenderID = dsDataSource.Tables[0].Rows[0]["Extender_ID"].ToString().Trim();
            }
        }

        public override string Serialise()
        {
            // XmlSerializer relies on the public parameterless constructor. The result is this
            // object's public read/write members as XML text.
            System.Xml.Serialization.XmlSerializer x = new System.Xml.Serialization.XmlSerializer(typeof(ExtenderRealTimeDataSource));
            StringWriter strWriter = new StringWriter();
            x.Serialize(strWriter, this);
            return strWriter.ToString();
        }

        #region Overrides of RealTimeDataSourceHelper
        public void HandleTriggerEvent(ExtenderTriggerEvent extEvent)
        {
            // The event values are stored before BuildData runs because GetData reads them to fill
            // the query placeholders.
            _tempTableName = "tempdb.dbo." + extEvent.TempTableName;
            _extenderFieldValue = extEvent.UDFormFieldID;
            _extenderFormIDValue = extEvent.ExtFormID;

            DataTable dataTable = null;

            try
            {
                BuildData(out dataTable);
            }
            catch (Exception e)
            {
                // A failed query is logged, not thrown. dataTable then stays null and the check
                // below returns without running any map.
                EventLogHelper.Entry("GP Trigger event failed to retrieve data on table " + _tablePhysicalName.Trim() + " : " + e.Message, System.Diagnostics.EventLogEntryType.Error);
            }

			// An empty result also stops here, so maps only run with at least one row.
			if (dataTable == null || dataTable.Rows.Count == 0)
				return;

            RunMaps(dataTable, extEvent);
        }

        private void RunMaps(DataTable table, ExtenderTriggerEvent gpEvent)
        {
            // Only the link list matching the event's operation runs. An operation code that
            // converts to None runs nothing.
            if (ConvertFromGpOperation(gpEvent.Operation) == RealTimeDataSource.EntityEvents.ForCreate)
            {
                foreach (ExtenderRealTimeDataSourceMapLink link in LinkedMapsForCreate)
                {
                    // Links for other companies are skipped. Both IDs are trimmed because
                    // HandleBuildMapLinkList reads INTERID untrimmed.
                    if (gpEvent.CompanyId.Trim() != link.Company.Trim())
                        continue;

                    Map m = new Map(link.Map, true, false, Connection.DexConnection, LanguageID, gpEvent.UserName, gpEvent.CompanyId);
                    // Config.Instance is shared state. The organisation name is overwritten from
                    // each map just before that map runs.
                    Config.Instance.OrganizationName = m.Orginisation;
                    m.Run(table);
                   
                }
            }
            else if (ConvertFromGpOperation(gpEvent.Operation) == RealTimeDataSource.EntityEvents.ForUpdate)
            {
                foreach (ExtenderRealTimeDataSourceMapLink link in LinkedMapsForUpdate)
                {
                    if (gpEvent.CompanyId.Trim() != link.Company.Trim())
                        continue;

                    Map m = new Map(link.Map, true, false, Connection.DexConnection, LanguageID, gpEvent.UserName, gpEvent.CompanyId);
                    Config.Instance.OrganizationName = m.Orginisation;
                    m.Run(table);
                }
            }
            else if (ConvertFromGpOperation(gpEvent.Operation) == EntityEvents.ForDelete)
            {
                foreach (ExtenderRealTimeDataSourceMapLink link in LinkedMapsForDelete)
                {
                    if (gpEvent.CompanyId.Trim() != link.Company.Trim())
                        continue;

                    Map m = new Map(link.Map, true, false, Connection.DexConnection, LanguageID, gpEvent.UserName, gpEvent.CompanyId);
                    Config.Instance.OrganizationName = m.Orginisation;
                    m.Run(table);
                }
            }
        }

        /// <summary>
        /// Maps the trigger's operation code: 4 gives ForCreate, 8 gives ForUpdate and 16 gives
        /// ForDelete. Any other value, such as 12, falls through every test and gives None.
        /// </summary>
        private RealTimeDataSource.EntityEvents ConvertFromGpOperation(int gpOperation)
        {
            if (gpOperation == 4)
            {
                return EntityEvents.ForCreate;
            }
            else if (gpOperation == 8)
            {
                return EntityEvents.ForUpdate;
            }
            else if (gpOperation == 16)
            {
                return EntityEvents.ForDelete;
            }
            else
            {
                return EntityEvents.None;
            }
        }

        public override bool HandleRegister(bool silent)
        {

            // Save is inherited. Message 144 or 145 is shown only when silent is false, and the
            // result is true only after a successful save.
            if (Save())
            {
                if (!silent)
                    MessageHelper.Show(LanguageID, 144, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                return true;
            }
            else
            {
                if (!silent)
                    MessageHelper.Show(LanguageID, 145, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return false;
        }

        public override bool HandleUnRegisterAll()
        {
            // This source has no registration to undo, so it always reports success.
            return true;
        }

        public override void HandleDeleteAllLinks()
        {
            // Removes every SC20104 link row for this type and ID, across all events and
            // companies. SaveRecord depends on this before it writes the current links back.
            Connection.Execute = "DELETE FROM SC20104 WHERE Extender_Type = " + _extenderType.ToString().Replace("'", "''") + " AND Extender_ID = '" +
                                  _extenderID.ToString().Replace("'", "''") + "'";

            Connection.ExecuteNonQuery();
        }

        public override void HandleDerivedSetup()
        {
            // Resets to the empty state that CheckRequired rejects, then runs the base setup.
            _extenderID = string.Empty;
            _extenderType = -1;
            _tablePhysicalName = string.Empty;
            base.HandleDerivedSetup();
        }

        public override System.Collections.Generic.List<RealTimeDataSourceMapLink> HandleBuildMapLinkList(RealTimeDataSource.EntityEvents entityEvent)
        {
            DataSet ds = new DataSet();

            List<RealTimeDataSourceMapLink> map_list = new List<RealTimeDataSourceMapLink>();

            // The join to DYNAMICS.dbo.SY01500 supplies each link's company name. Rows are
            // filtered to this source and to the event's integer value.
            Connection.Execute = "SELECT	Extender_Type,\r\n" +
				                        "	        Extender_ID,\r\n" +
				                        "           MAPID,\r\n" +
				                        "           SC20104.INTERID,\r\n" +
                                        "			FORCRSEQ,\r\n" +
				                        "			FORDELSEQ,\r\n" +
				                        "			FORUPSEQ,\r\n" +
				                        "			Event_Type,\r\n" +
                                        "			CMPNYNAM" +
                                        "   FROM    SC20104" +
                                        "			INNER JOIN DYNAMICS.dbo.SY01500 " +
                                        "			ON SC20104.INTERID = DYNAMICS.dbo.SY01500.INTERID" +
                                        "   WHERE	Extender_Type = " + _extenderType.ToString().Replace("'", "''") +
                                 " and Extender_ID = '" + _extenderID.ToString().Replace("'", "''") +"' AND " +
                                        "			Event_Type = " + Convert.ToInt32(entityEvent).ToString().Replace("'", "''");

            ds = Connection.FillDataSet();

            foreach (DataRow dataRow in ds.Tables[0].Rows)
            {
                ExtenderRealTimeDataSourceMapLink mapLink = new ExtenderRealTimeDataSourceMapLink();
                mapLink.Company = dataRow["INTERID"].ToString();
                mapLink.Map = dataRow["MAPID"].ToString().Trim();
                mapLink.ForCreateSeq = Convert.ToInt32(dataRow["FORCRSEQ"]);
                mapLink.ForUpdateSeq = Convert.ToInt32(dataRow["FORUPSEQ"]);
                mapLink.ForDeleteSeq = Convert.ToInt32(dataRow["FORDELSEQ"]);
                mapLink.CompanyName = dataRow["CMPNYNAM"].ToString().Trim();
                // All three sequence numbers are read from every row, whatever its event. The
                // stored integer is cast back to the event enum.
                mapLink.EventType = (RealTimeDataSource.EntityEvents)Convert.ToInt32(dataRow["Event_Type"]);
                map_list.Add(mapLink);
            }
            return map_list;
        }

        public override RealTimeDataSourceMapLink NewLink(String companyID, String companyName, String mapID, RealTimeDataSource.EntityEvents eventType)
        {
            return new MsGpRealTimeDataSourceMapLink(companyID, companyName, mapID, eventType);
        }

        public override bool CreateAssociation(string mapID, string companyID)
        {
            // Writes an association tying the map and company to this source's current type and
            // ID. The method always returns true once SaveRecord returns.
            ExtenderRealTimeDataSourceAssociation association = new ExtenderRealTimeDataSourceAssociation(mapID, companyID, _extenderType, _extenderID, Connection, LanguageID);
            association.SaveRecord();
            return true;
        }

        public override bool BuildData(out DataTable table)
        {
            table = null;

            // Runs QueryString with its placeholders filled from the last trigger event.
            // Exceptions from the query propagate to the caller.
            table = GetData(QueryString);

            return true;
        }

        /// <summary>
        /// added a query string so that it can be over-ridden
        /// </summary>
        public override bool BuildSchema(out DataTable table, string queryString)
        {
            table = null;

            if (queryString == null || queryString == string.Empty)
            {
                // The match ignores case and changes every whole-word "select", so the call
                // returns columns but no rows.
                Connection.Execute = System.Text.RegularExpressions.Regex.Replace(QueryString, @"\bselect\b", "select top 0", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                // Only the first result table is used. Column names are passed through the same
                // ReplaceInvalidColumnName step as real data in GetData.
                table = Connection.FillDataSet().Tables[0];
                RoutineHelper.ReplaceInvalidColumnName(table);
            }
            else
            {
                // The same rewrite is applied to the caller's query, so "select * from A" becomes
                // "select top 0 * from A".
                Connection.Execute = System.Text.RegularExpressions.Regex.Replace(queryString, @"\bselect\b", "select top 0", System.Text.RegularExpressions.RegexOptions.IgnoreCase);

                table = Connection.FillDataSet().Tables[0];
                RoutineHelper.ReplaceInvalidColumnName(table);
            }

            return true;
        }

        private DataTable GetData(String queryString)
        {
            // The query is edited in place on Connection.Execute. Both placeholders are replaced
            // with trimmed values whose single quotes are doubled, matching the quoted '[...]'
            // slots in the default query.
            Connection.Execute = queryString;
            Connection.Execute = Connection.Execute.Replace("[EXTENDERFIELDVALUE]", _extenderFieldValue.Trim().Replace("'", "''"));
            Connection.Execute = Connection.Execute.Replace("[EXTENDERFORMVALUE]", _extenderFormIDValue.Trim().Replace("'", "''"));
            
            DataTable dataTable = Connection.FillDataSet().Tables[0];
            RoutineHelper.ReplaceInvalidColumnName(dataTable);
            return dataTable;
        }

        /// <summary>
        /// This source adds no extra query logic.
        /// </summary>
        public override void QueryStringCustomLogic()
        {
        }

        public override void SetQueryBuilder(lanleRa.PelroTec.QueryBuilder.QueryBuilder queryBuilder)
        {
            // Query-builder metadata comes over ODBC from the Dex connection, and all identifiers
            // are quoted. RefreshMetadata runs last, after the provider and quoting are set.
            ODBCMetadataProvider odbcMetaDataProvider = new lanleRa.PelroTec.QueryBuilder.ODBCMetadataProvider();
            odbcMetaDataProvider.Connection = Connection.DexConnection;

            queryBuilder.MetadataProvider = odbcMetaDataProvider;
            queryBuilder.QuoteAllIdentifiers = true;
            queryBuilder.RefreshMetadata();
        }

        public override bool CheckRequired()
        {
            // The source is incomplete when any of ID, type or query still holds its empty value,
            // such as type -1 after HandleDerivedSetup.
            if (_extenderID == string.Empty || _extenderType == -1 || QueryString == string.Empty)
                return false;

            return true;
        }

        public override void HandleDelete()
        {
            // Removes only the SC20100 definition row for this type and ID; link rows in SC20104
            // are not touched here.
            Connection.Execute = "DELETE FROM SC20100 WHERE Extender_Type = " + _extenderType.ToString().Replace("'", "''") + " and Extender_ID = '" +
                _extenderID.ToString().Replace("'", "''") + "'";

            Connection.ExecuteNonQuery();
        }

        public override void Load()
        {
            DataSet dsDataSource = new DataSet();

            // Reads back the row that SaveRecord stored. If no row exists, the fields keep their
            // current values.
            Connection.Execute = " SELECT\tExtender_Type,\r\n" +
				                        "	        Extender_ID,\r\n" +
				                        "           TBLPHYSNM,\r\n" +
				                        "			QueryString" +
                                        " FROM SC20100 WHERE Extender_Type = " + _extenderType.ToString().Replace("'", "''") + " and Extender_ID = '" +
                                            _extenderID.ToString().Replace("'", "''") + "'";

            dsDataSource = Connection.FillDataSet();

            if (dsDataSource.Tables[0].Rows.Count > 0)
            {
                DataRow dataRow = dsDataSource.Tables[0].Rows[0];

                _extenderType = Convert.ToInt32(dataRow["Extender_Type"]);
                _extenderID = dataRow["Extender_ID"].ToString().Trim();
                EntityDescription = dataRow["Extender_ID"].ToString().Trim().Replace("»", "'");
                // The » character is turned back into a single quote, reversing the substitution
                // SaveRecord makes. EntityDescription is taken from Extender_ID.
                QueryString = dataRow["QueryString"].ToString().Trim().Replace("»", "'");
                // The physical name is assigned to the field rather than the property, which is
                // why the column mapping below repeats the setter's logic.
                _tablePhysicalName = dataRow["TBLPHYSNM"].ToString().Trim();

                if (_tablePhysicalName == "EXT00200" || _tablePhysicalName == "EXT00700")
                {
                    _extenderIDFieldName = "UD_Form_Field_ID";
                    _extenderFormIDFieldName = "Extender_Form_ID";
                }
                if (_tablePhysicalName == "EXT00100" || _tablePhysicalName == "EXT00185")
                {
                    _extenderIDFieldName = "PT_UD_Key";
                    _extenderFormIDFieldName = "PT_Window_ID";
                }
            }

            // The base load runs after the fields above are set, and also when no row was found.
            base.Load();
        }

        public override void EntityExists()
        {
            DataSet dsDataSourceExists = new DataSet();

            // The flag is cleared first so that a missing row leaves it false.
            DisplayingExistingRecord = false;
            Connection.Execute = "SELECT DEX_ROW_ID FROM SC20100 WHERE Extender_Type = " + _extenderType.ToString().Replace("'", "''") +
                 " and Extender_ID = '" + _extenderID.ToString().Trim().Replace("'", "''") + "'";

            dsDataSourceExists = Connection.FillDataSet();
            if (dsDataSourceExists.Tables[0].Rows.Count > 0)
            {
                DisplayingExistingRecord = true;
            }
        }

        public override void SaveRecord()
        {
            // Single quotes in QueryString are stored as » rather than doubled; Load reverses
            // this.
            Connection.Execute = "EXECUTE [E1_SC_UpdateSaveExtenderEntityDatasource]" +
                " @Extender_Type = " + _extenderType.ToString().Replace("'", "''") +
                ",@Extender_ID= '" + _extenderID.ToString().Replace("'", "''") +
                "',@TBLPHYSNM"    +    "\t= '" + _tablePhysicalName.Trim().Replace("'", "''") +
                 "',@QueryString = '" + QueryString.Replace("'", "»") + "'";

            Connection.ExecuteNonQuery();

            // Links are replaced as a whole: all existing link rows are deleted before the create,
            // update and delete lists are written. A link that is no longer in the lists therefore
            // does not stay in SC20104.
            DeleteAllLinks();
            SaveMapLinksForCreate();
            SaveMapLinksForUpdate();
            SaveMapLinksForDelete();
        }

        public override string HandleDefaultQueryString()
        {
			// With no physical table there is no default query.
			if (string.IsNullOrEmpty(_tablePhysicalName))
				return string.Empty;

            string viewName = ViewName();
            string viewID = ViewID();
            // For table EXT00200, view V and view ID column K, this builds a join of EXT00200 to V
            // on UD_Form_Field_ID = K. The join is filtered on UD_Form_Field_ID =
            // '[EXTENDERFIELDVALUE]' and Extender_Form_ID = '[EXTENDERFORMVALUE]'; GetData fills
            // both placeholders later.
            return "Select [" + viewName + "].* From [" + _tablePhysicalName + "] Inner Join   [" + viewName + "]  On [" + _tablePhysicalName + "].[" + _extenderIDFieldName + "] = [" + viewName + "].[" + viewID +  "] where [" + _tablePhysicalName + "].[" + _extenderIDFieldName + "] = '[EXTENDERFIELDVALUE]' and  [" + _tablePhysicalName + "].[" + _extenderFormIDFieldName + "] = '[EXTENDERFORMVALUE]'";
        }

        private string ViewID()
        {
            // The view's ID column is looked up from the stored type and ID through a new helper.
            _extenderHelper = new ExtenderHelper(_dataHelper);
            return _extenderHelper.GetExtenderViewID(_extenderType, _extenderID);
        }

        private string ViewName()
        {
            // The type is narrowed to short for the formatter.
            return ExtenderHelper.FormatViewName((short)_extenderType, _extenderID);
        }

        /// <summary>
        /// Uses a case-insensitive substring check: the query must mention the view name somewhere.
        /// Otherwise message 167, naming the view, is shown and validation fails.
        /// </summary>
        public override bool ValidateQueryString()
        {
            //IF THE QUERY DOES NOT CONTAN TEH VIEW NAME
            if (QueryString.ToLower().Contains(ViewName().ToLower()) == false)
            {
                MessageHelper.Show(LanguageID, 167, MessageBoxButtons.OK, MessageBoxIcon.Error, ViewName());

                return false;
            }

            return true;
        }

        public override bool BuildDataPreview(out DataTable table, int previewCount)
        {
            // previewCount is not used; the preview is the full BuildData result.
            BuildData(out table);
            return true;
        }

        public override System.Collections.Generic.List<RealTimeDataSource> GetList(DataHelper dataHelper, int languageId)
        {
            ExtenderRealTimeDataSource msRealTime;
            List<RealTimeDataSource> list = new List<RealTimeDataSource>();

            DataSet dsTriggerTriggers = new DataSet();

            dataHelper.Execute = "SELECT Extender_Type, Extender_ID FROM SC20100";

            dsTriggerTriggers = dataHelper.FillDataSet();

            // A null or table-less result gives an empty list.
            if (dsTriggerTriggers != null && dsTriggerTriggers.Tables.Count != 0)
            {
                foreach (DataRow dataRow in dsTriggerTriggers.Tables[0].Rows)
                {
                    // Every SC20100 row becomes a source. Each constructor call also runs
                    // DisplayExistingRecord for its row.
                    msRealTime = new ExtenderRealTimeDataSource(dataRow["Extender_ID"].ToString(), Convert.ToInt32(dataRow["Extender_Type"].ToString()), dataHelper, languageId);
                    list.Add(msRealTime);
                }
            }

            return list;
        }

        public override System.Collections.Generic.List<RealTimeDataSourceAssociationBase> GetAssociatedMaps()
        {
            DataSet ds = new DataSet();

            // The type is compared as a quoted string, and rows come back ordered by MAPID. Each
            // row becomes an association for that map and company.
            Connection.Execute = "Select SC8015.MAPID, SC8015.INTERID from SC8015 " +
                "where SC8015.Extender_Type = '" + _extenderType.ToString() + "'" +
                "and SC8015.Extender_ID = '" + _extenderID.ToString().Replace("'", "''") + "'" +
                "order by SC8015.MAPID";

            ds = Connection.FillDataSet();

            List<RealTimeDataSourceAssociationBase> associationList = new List<RealTimeDataSourceAssociationBase>();
            if (ds != null)
            {
                foreach (DataRow dataRow in ds.Tables[0].Rows)
                {
                    associationList.Add(new ExtenderRealTimeDataSourceAssociation(dataRow["MAPID"].ToString(), dataRow["INTERID"].ToString(), Connection, LanguageID));
                }

            }
            return associationList;
        }

        public override void SetRealTimeMapLinks(List<RealTimeDataSourceMapListItem> mapListItem)
        {
            // The three lists are cleared and rebuilt. One item can add a link to each list, and
            // each link carries only its own event's sequence.
            LinkedMapsForCreate.Clear();
            LinkedMapsForUpdate.Clear();
            LinkedMapsForDelete.Clear();

            foreach (RealTimeDataSourceMapListItem item in mapListItem)
            {
                if (item.Create)
                {
                    ExtenderRealTimeDataSourceMapLink mapLink = new ExtenderRealTimeDataSourceMapLink(item.Company, item.CompanyName, item.Map, RealTimeDataSource.EntityEvents.ForCreate);
                    mapLink.ForCreateSeq = item.CreateSeq;
                    LinkedMapsForCreate.Add(mapLink);
                }

                if (item.Update)
                {
                    ExtenderRealTimeDataSourceMapLink mapLink = new ExtenderRealTimeDataSourceMapLink(item.Company, item.CompanyName, item.Map, RealTimeDataSource.EntityEvents.ForUpdate);
                    mapLink.ForUpdateSeq = item.UpdateSeq;
                    LinkedMapsForUpdate.Add(mapLink);
                }

                if (item.Delete)
                {
                    ExtenderRealTimeDataSourceMapLink mapLink = new ExtenderRealTimeDataSourceMapLink(item.Company, item.CompanyName, item.Map, RealTimeDataSource.EntityEvents.ForDelete);
                    mapLink.ForDeleteSeq = item.DeleteSeq;
                    LinkedMapsForDelete.Add(mapLink);
                }
            }

            // Each list is then sorted by its event's sequence, which sets the order in which
            // RunMaps walks it.
            RealTimeDataSourceMapLink.SortByEventSeq(RealTimeDataSource.EntityEvents.ForCreate, LinkedMapsForCreate);
            RealTimeDataSourceMapLink.SortByEventSeq(RealTimeDataSource.EntityEvents.ForUpdate, LinkedMapsForUpdate);
            RealTimeDataSourceMapLink.SortByEventSeq(RealTimeDataSource.EntityEvents.ForDelete, LinkedMapsForDelete);
        }

        public override bool IsMapOnRealTimeSource(Map map)
        {
            DataSet dsDataSource = new DataSet();
         
            // Returns true when the map and company appear on any SC20104 link, whatever its
            // extender type or ID. The query runs through _dataHelper rather than Connection.
            _dataHelper.Execute = " select MAPID from SC20104 where MAPID = '" + map.MapID.Trim().Replace("'", "''") + "'" +
                                  " and INTERID = '" + map.InterCompanyID.Trim().Replace("'", "''") + "'";



            dsDataSource = _dataHelper.FillDataSet();

            if (dsDataSource.Tables.Count == 0 || dsDataSource.Tables[0].Rows.Count == 0)
            {
                return false;
            }

            return true;
        }

        #endregion


    }
}
