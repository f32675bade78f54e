/*
 * Treats one accounting-system database table as a real-time data source. It stores that table's
 * tree of joined tables, selected fields and map links in the DYNAMICS database, and turns trigger
 * events into map runs. The key (product, series, technical name) is found from a physical table
 * name or read by Load, which also rebuilds the linked-table tree recursively. SelectStatement
 * walks the tree to build one SELECT with a JOIN per linked table. GetData then swaps the main
 * table name for _tempTableName, which HandleTriggerEvent points at a tempdb table, so the query
 * reads the trigger's rows. RunMaps runs the create, update or delete maps whose company matches
 * the event, and GpLinkedTableField saves, loads and deletes the chosen columns of one linked
 * table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;
using Microsoft.ApplicationBlocks.Data;
using lanleRa.PelroTec.Crm;
using lanleRa.PelroTec.Engine;
using System.Security.AccessControl;
using Microsoft.Win32;
using lanleRa.PelroTec.QueryBuilder;
using System.Data.SqlClient;
using System.Security.Principal;
using System.Collections.Generic;
using System.Linq;


namespace lanleRa.PelroTec.Engine
{
    [Entity("OLD - Microsoft GP Real-Time Data Source", false)]
    public class GpEntityDataSource : RealTimeDataSource, IMsGpDataSource
    {
        /// <summary>
        /// Product, series and EntityTechnicalName together form the key used in every WHERE clause
        /// against the SC301xx tables; HandleDerivedSetup sets both numbers to -1, which
        /// CheckRequired treats as not yet chosen.
        /// </summary>
        private int _productId;
        private int _series;
        private string _seriesName;
        private string _productName;
        /// <summary>
        /// Name of the main table: it is the FROM table of SelectStatement and also the text that
        /// GetData replaces with _tempTableName.
        /// </summary>
        private string _tablePhysicalName;
        /// <summary>
        /// Root of the join tree; each entry may hold its own LinkedTables, and the recursive
        /// methods below walk it depth first.
        /// </summary>
        private List<GpEntityDatasourceLinkedTable> _linkedTables = new List<GpEntityDatasourceLinkedTable>();
        private List<GpField> _fields;
        bool _allow;
        /// <summary>
        /// Set just before GetData runs: a quoted tempdb name for trigger events, or the physical
        /// name itself when the real table is to be read.
        /// </summary>
        string _tempTableName;


        #region Properties

        public int ProductID
        {
            get { return _productId; }
            set { _productId = value; }
        }

        public int Series
        {
            get { return _series; }
            set { _series = value; }
        }

        public string SeriesName
        {
            get { return _seriesName; }
            set { _seriesName = value; }
        }

        public string ProductName
        {
            get { return _productName; }
            set { _productName = value; }
        }

        public string TablePhysicalName
        {
            get { return _tablePhysicalName; }
            set { _tablePhysicalName = value; }
        }

        public List<GpEntityDatasourceLinkedTable> LinkedTables
        {
            get { return _linkedTables; }
            set { _linkedTables = value; }
        }

        public bool Allow
        {
            get { return _allow; }
            set { _allow = value; }
        }

        public List<GpField> Fields
        {
            get { return _fields; }
            set { _fields = value; }
        }
        #endregion

        public GpEntityDataSource(DataHelper dataHelper, int languageID) : base(dataHelper, languageID) { }

        /// <summary>
        /// The key is looked up from the physical name first, so DisplayExistingRecord runs with
        /// product, series and technical name already set; if no row matches, those fields keep
        /// their earlier values.
        /// </summary>
        public GpEntityDataSource(string tableName, DataHelper dataHelper, int languageID) : base(dataHelper, languageID)
        {
            GetKeyFromPhysicalName(tableName);
            DisplayExistingRecord();
        }

        /// <summary>
        /// XmlSerializer, used in Serialise, needs this parameterless constructor to build
        /// instances.
        /// </summary>
        public GpEntityDataSource() { }


        /// <summary>
        /// This method is used to find the keyfields of a table from a physical name.
        /// </summary>
        /// <param name="physicalName">The physical name that is hold by the key fields that must be found.</param>
        private void GetKeyFromPhysicalName(string physicalName)
        {
            DataSet dataSet = new DataSet();

            // The name is trimmed and its single quotes doubled so it stays inside the SQL
            // literal; only the first matching row is read.
            Connection.Execute =
            "SELECT TABLTECH,SERIES,PRODID FROM DYNAMICS.dbo.SC30100 WHERE TBLPHYSNM = '" + physicalName.Trim().Replace("'", "''") + "'";
                      
            dataSet = Connection.FillDataSet();

            // When nothing matches, product, series and technical name are left unchanged.
            if (dataSet.Tables[0].Rows.Count > 0)
            {
                _productId = Convert.ToInt32(dataSet.Tables[0].Rows[0]["PRODID"]);
                _series = Convert.ToInt32(dataSet.Tables[0].Rows[0]["SERIES"]);
                EntityTechnicalName = dataSet.Tables[0].Rows[0]["TABLTECH"].ToString().Trim();  
            }
        }

        /// <summary>
        /// This function is used to recurively find a join table
        /// by its id.
        /// </summary>
        public void FindLinkedTableByID(List<GpEntityDatasourceLinkedTable> linkedTables, int idToFind, ref GpEntityDatasourceLinkedTable foundTable)
        {

            foreach (GpEntityDatasourceLinkedTable linkedTable in linkedTables)
            {
                if (idToFind == linkedTable.Id)
                {
                    foundTable = linkedTable;
                    return;
                }
                else
                {
                    // Depth-first search: a match at this level is assigned and returned at once,
                    // otherwise the children are searched. A hit deep in the tree is noticed here
                    // only because the caller's foundTable now has a non-empty SubTablePhysical,
                    // which ends this loop. The caller must pass a non-null foundTable, since its
                    // SubTablePhysical is read after each recursive call.
                    FindLinkedTableByID(linkedTable.LinkedTables, idToFind, ref foundTable);
                    if (foundTable.SubTablePhysical != string.Empty)
                    {
                        // This means that the link table has been found.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// This function recurively loops through all the linked tables
        /// and at the lowest level returns the next id number.
        /// </summary>
        /// <param name="count">This ref parameter is initially passed to this function
        /// as 0. It is then recursively passed through this function until it reaches the 
        /// lowest level. It returns a number that should be used as the new id number.</param>
        public void NextTableID(List<GpEntityDatasourceLinkedTable> linkedTables, ref int count)
        {
            foreach (GpEntityDatasourceLinkedTable linkedTable in linkedTables)
            {
                // Every table at every level adds one, so count ends as its starting value plus
                // the number of nodes in the tree; two top tables with one child each, starting
                // from 0, give 4.
                count = count + 1;

                NextTableID(linkedTable.LinkedTables, ref count);
            }
        }

        /// <summary>
        /// This function recursively loops through all the linked tables,
        /// saving each linked table and its field at its level.
        /// </summary>
        /// <param name="linkedTables">The parent linked table that should be saved</param>
        /// <returns>True for successfull.</returns>
        public bool SaveLinkedTables(List<GpEntityDatasourceLinkedTable> linkedTables)
        {
            // Tables are saved parent first, in list order, each with its fields, links and then
            // children; the first failed step returns false at once, and writes already made stay
            // in place.
            foreach (GpEntityDatasourceLinkedTable joinTable in linkedTables)
            {
                if (!joinTable.Save(this))
                {
                    return false;
                }
                // Save each field of the 
                // linked table.
                foreach (GpLinkedTableField field in joinTable.Fields)
                {
                    // If the field has been added, but has been unselected
                    // then it has to be deleted.
                    if (!field.Selected)
                    {
                        // Fields loaded by GetFields start out selected, so only fields the user
                        // has cleared reach Delete.
                        if (!field.Delete(this))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (!field.Save(this))
                        {
                            return false;
                        }
                    }
                }
                // Save each link of the 
                // linked table.
                foreach (GpEntityTableLink link in joinTable.Links)
                {

                    // Each link row is deleted and then saved again, so saving replaces the stored
                    // link instead of adding a second copy.
                    if(!link.Delete(this))
                    {
                        return false;
                    }

                    if (!link.Save(this, joinTable))
                    {
                        return false;
                    }
                }
                // The child tables are saved next; if any of them fails, this method returns false.
                if (!SaveLinkedTables(joinTable.LinkedTables))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Removes this key's rows from SC30101, SC30102 and SC30103 with three DELETE statements
        /// sent as one batch; any exception shows a localized error, is written to the event log
        /// and makes the method return false.
        /// </summary>
        private bool DeleteAllLinkedTables()
        {
            try
            {
                Connection.Execute =
       " DELETE "
       + "FROM DYNAMICS.dbo.SC30101 WHERE "
       + "PRODID = " + _productId.ToString().Replace("'", "''") + " AND "
       + "SERIES = " + _series.ToString().Replace("'", "''") + " AND "
       + "TABLTECH = '" + EntityTechnicalName.Trim().Replace("'", "''") + "' "

       + "DELETE "
       + "FROM DYNAMICS.dbo.SC30102 WHERE "
       + "PRODID = " + _productId.ToString().Replace("'", "''") + " AND "
       + "SERIES = " + _series.ToString().Replace("'", "''") + " AND "
       + "TABLTECH = '" + EntityTechnicalName.Trim().Replace("'", "''") + "' "

       + "DELETE "
       + "FROM DYNAMICS.dbo.SC30103 WHERE "
       + "PRODID = " + _productId.ToString().Replace("'", "''") + " AND "
       + "SERIES = " + _series.ToString().Replace("'", "''") + " AND "
       + "TABLTECH = '" + EntityTechnicalName.Trim().Replace("'", "''") + "'";
                Connection.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                MessageHelper.Show(this.LanguageID, 143, MessageBoxButtons.OK, MessageBoxIcon.Error);
                EventLogHelper.Entry(ex.Message, EventLogEntryType.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// For each table, the static loader fills that table first, then the walk descends into
        /// its LinkedTables, so children loaded by that call are visited next.
        /// </summary>
        private void GetLinkedTables(List<GpEntityDatasourceLinkedTable> linkedTables)
        {
            foreach (GpEntityDatasourceLinkedTable joinTable in linkedTables)
            {
                GpEntityDatasourceLinkedTable.GetLinkedTables(this, joinTable);
                GetLinkedTables(joinTable.LinkedTables);
            }
        }


        /// <summary>
        /// Serializes the export class
        /// </summary>
        /// <returns>Returns a serialized version of the export class</returns>
        public override string Serialise()
        {
            // XmlSerializer writes the public read/write properties, so LinkedTables and Fields go
            // into the XML together with the key fields.
            XmlSerializer serializer = new XmlSerializer(typeof(GpEntityDataSource));
            StringWriter writer = new StringWriter();
            serializer.Serialize(writer, this);
            return writer.ToString();
        }

        /// <summary>
        /// This method is used to handle the events generated by gp
        /// and run the relevent maps.
        /// </summary>
        /// <param name="gpEvent">The trigger event generated from gp.</param>
        public void HandleTriggerEvent(GpTriggerEvent gpEvent)
        {
            // QuoteIdentifier wraps the event's temp table name in brackets, so a name such as abc
            // becomes tempdb.dbo.[abc] in the query text.
            _tempTableName = "tempdb.dbo." + new SqlCommandBuilder().QuoteIdentifier(gpEvent.TempTableName);

            // The full query runs, not the schema-only form, so the table holds the trigger's rows
            // with every joined column.
            DataSet dataSet = GetData(false);

            // With no result table there is nothing to map, and no map runs.
            if (dataSet.Tables.Count == 0)
            {
                return;
            }

            RunMaps(dataSet.Tables[0], gpEvent);
        }

        private DataSet GetData(bool schemaOnly)
        {
            // Every occurrence of the main table's name in the statement, including the T.* prefix
            // and the join conditions, is replaced, so the whole query reads from _tempTableName
            // instead.
            Connection.Execute = SelectStatement(schemaOnly).Replace(_tablePhysicalName, _tempTableName);
            DataSet dataSet = Connection.FillDataSet();

            return dataSet;
        }

        public string SelectStatement(bool schemaOnly)
        {
            string selectStatement = string.Empty;
            string joinStatement = string.Empty;
            // Starts with all columns of the main table; every piece appended ends with a comma
            // and newline, which are trimmed afterwards.
            string fieldsToSelect = _tablePhysicalName + ".*,\n";
            
            // Build all the join and select statements
            BuildStatements(_linkedTables, ref joinStatement, ref fieldsToSelect);

            // Drops the trailing ",\n" of the last piece; for example "T.*,\nS.A AS A,\n" becomes
            // "T.*,\nS.A AS A".
            fieldsToSelect = fieldsToSelect.Substring(0, fieldsToSelect.Length - 2);

            // TOP 0 returns the column layout with no rows, for callers that need only the schema.
            if (schemaOnly)
            {
                selectStatement = "SELECT TOP 0 " + fieldsToSelect.Replace("'", "''") + " FROM " + _tablePhysicalName.Replace("'", "''") + "\n" + joinStatement;
            }
            else
            {
                selectStatement = "SELECT " + fieldsToSelect.Replace("'", "''") + " FROM " + _tablePhysicalName.Replace("'", "''") + "\n" + joinStatement;
            }
            return selectStatement;
        }

        /// <summary>
        /// Walks the tree depth first and, for each table before its children, appends one JOIN
        /// clause and one aliased column per field, so a parent table is always joined before the
        /// tables that join to it.
        /// </summary>
        private void BuildStatements(List<GpEntityDatasourceLinkedTable> linkedTables, ref string joinStatement, ref string selectStatement)
        {
            // Build the where statement for all the linked tables
            foreach (GpEntityDatasourceLinkedTable joinTable in linkedTables)
            {
                string joinType = string.Empty;
                string subTable = string.Empty;

                // Any join type other than INNER becomes LEFT OUTER.
                if (joinTable.JoinType == JoinTypes.INNER)
                {
                    joinType = "\n INNER";
                }
                else
                {
                    joinType = "\n LEFT OUTER";
                }

                // A ParentID of 1 joins to the main table; any other value is looked up in the
                // whole tree, and that parent's SubTablePhysical becomes the right-hand table of
                // each ON condition.
                if (joinTable.ParentID != 1)
                {
                    GpEntityDatasourceLinkedTable parentTable = new GpEntityDatasourceLinkedTable();
                    this.FindLinkedTableByID(this._linkedTables, joinTable.ParentID, ref parentTable);
                    subTable = parentTable.SubTablePhysical;
                }
                else
                {
                    subTable = _tablePhysicalName;
                }

                joinStatement += joinType + " JOIN " + joinTable.SubTablePhysical + " ON \n";

                foreach (GpEntityTableLink table in joinTable.Links)
                {
                    // Each link adds "Child.From = Parent.To AND "; links A to B and C to D give
                    // "S.A = T.B AND S.C = T.D AND ".
                    joinStatement += joinTable.SubTablePhysical + "." + table.FromField + " = " + subTable + "." + table.ToField + " AND ";
                }

                foreach (GpLinkedTableField field in joinTable.Fields)
                {
                    // Columns are aliased by bare field name, so a field name used in two linked
                    // tables yields two result columns with the same name.
                    selectStatement += joinTable.SubTablePhysical + "." + field.FieldName + " AS " + field.FieldName + ",\n";
                }
                // Removes the last five characters, the " AND " after the final link condition.
                joinStatement = joinStatement.Substring(0, joinStatement.Length - 5);
                BuildStatements(joinTable.LinkedTables, ref joinStatement, ref selectStatement);
            }
        }

        private void BuildSelectStatement(List<GpEntityDatasourceLinkedTable> linkedTables, ref string statement)
        {
            foreach (GpEntityDatasourceLinkedTable joinTable in linkedTables)
            {
                BuildSelectStatement(joinTable.LinkedTables, ref statement);
            }
        }
        
        /// <summary>
        /// The operation is converted once per branch, and the three branches differ only in which
        /// link list they read. For each link whose trimmed company equals the event's company, a
        /// Map is built with the event's user and company, the organization name is set, and the
        /// map runs on the same table. Operations that convert to None run nothing.
        /// </summary>
        private void RunMaps(DataTable table, GpTriggerEvent gpEvent)
        {
            if (ConvertFromGpOperation(gpEvent.Operation) == EntityEvents.ForCreate)
            {
                foreach (MsGpRealTimeDataSourceMapLink link in this.LinkedMapsForCreate)
                {
                    if (gpEvent.CompanyId.Trim() == link.Company.Trim())
                    {
                        Map map = new Map(link.Map, true, false, Connection.DexConnection, this.LanguageID, gpEvent.UserName, gpEvent.CompanyId);
                        // Config.Instance is shared by the process, so the value is set right
                        // before each Run, and the next map overwrites it.
                        lanleRa.PelroTec.Crm.Config.Instance.OrganizationName = map.Orginisation;
                        map.Run(table);
                    }
                }
            }
            else if (ConvertFromGpOperation(gpEvent.Operation) == EntityEvents.ForUpdate)
            {
                foreach (MsGpRealTimeDataSourceMapLink link in LinkedMapsForUpdate)
                {
                    if (gpEvent.CompanyId.Trim() == link.Company.Trim())
                    {
                        Map map = new Map(link.Map, true, false, Connection.DexConnection, this.LanguageID, gpEvent.UserName, gpEvent.CompanyId);
                        lanleRa.PelroTec.Crm.Config.Instance.OrganizationName = map.Orginisation;
                        map.Run(table);
                    }
                }
            }
            else if (ConvertFromGpOperation(gpEvent.Operation) == EntityEvents.ForDelete)
            {
                foreach (MsGpRealTimeDataSourceMapLink link in LinkedMapsForDelete)
                {
                    if (gpEvent.CompanyId.Trim() == link.Company.Trim())
                    {
                        Map map = new Map(link.Map, true, false, Connection.DexConnection, this.LanguageID, gpEvent.UserName, gpEvent.CompanyId);
                        lanleRa.PelroTec.Crm.Config.Instance.OrganizationName = map.Orginisation;
                        map.Run(table);
                    }
                }
            }
        }

        /// <summary>
        /// Pointing _tempTableName at the physical name makes GetData's Replace change nothing, so
        /// the schema-only query runs against the real table and returns an empty table with its
        /// columns.
        /// </summary>
        public DataTable GetTableStructure()
        {
            _tempTableName = _tablePhysicalName;
            DataSet dataSet = GetData(true);
            return dataSet.Tables[0];
        }

        /// <summary>
        /// Works like GetTableStructure, but the caller chooses; false returns every row of the
        /// real join.
        /// </summary>
        public DataTable ValidateTableStructure(bool schemaOnly)
        {
            _tempTableName = _tablePhysicalName;
            DataSet dataSet = GetData(schemaOnly);
            return dataSet.Tables[0];
        }

        /// <summary>
        /// Maps the trigger operation codes 4, 8 and 16 to create, update and delete; any other
        /// code, such as 0, gives None.
        /// </summary>
        private EntityEvents ConvertFromGpOperation(int gpOperation)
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

        /// <summary>
        /// Registering and unregistering need no work here and always report success.
        /// </summary>
        public override bool HandleRegister(bool silent)
        {
            return true;
        }

        public override bool HandleUnRegisterAll()
        {
            return true;
        }

        /// <summary>
        /// Removes every map link for this key from SC30104, the table HandleBuildMapLinkList reads
        /// the links from.
        /// </summary>
        public override void HandleDeleteAllLinks()
        {
            Connection.Execute =
                "DELETE "
                + "FROM DYNAMICS.dbo.SC30104 WHERE "
                + "PRODID = " + _productId.ToString().Replace("'", "''") + " AND "
                + "SERIES = " + _series.ToString().Replace("'", "''") + " AND "
                + "TABLTECH = '" + EntityTechnicalName.Trim().Replace("'", "''") + "'";
            Connection.ExecuteNonQuery();
        }

        /// <summary>
        /// Resets the key to the -1 values that CheckRequired rejects, clears names and fields,
        /// then runs the base setup.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _productId = -1;
            _series = -1;
            _seriesName = string.Empty;
            _productName = string.Empty;
            _tablePhysicalName = string.Empty;
            _fields = new List<GpField>();
            _allow = false;
            base.HandleDerivedSetup();
        }

        /// <summary>
        /// Reads the map links for this key and one event type, with the enum sent as its integer
        /// value. The join to SY01500 on INTERID supplies the company name, so a link whose company
        /// has no row there is not returned.
        /// </summary>
        public override List<RealTimeDataSourceMapLink> HandleBuildMapLinkList(EntityEvents entityEvent)
        {
            DataSet dataSet = new DataSet();
            List<RealTimeDataSourceMapLink> returnList = new List<RealTimeDataSourceMapLink>();

            Connection.Execute =
            "SELECT"
            + "	PRODID,"
            + "	SERIES,"
            + "	TABLTECH,"
            + "	MAPID,"
            + "	DYNAMICS.dbo.SC30104.INTERID,"
            + "	FORCRSEQ,"
            + "	FORDELSEQ,"
            + "	FORUPSEQ,"
            + "	Event_Type,"
            + "	CMPNYNAM "
            + "FROM DYNAMICS.dbo.SC30104 "
            + "INNER JOIN DYNAMICS.dbo.SY01500 "
            + "ON DYNAMICS.dbo.SC30104.INTERID = DYNAMICS.dbo.SY01500.INTERID "
            + "WHERE "
            + "	PRODID = " + _productId.ToString().Replace("'", "''") + " and "
            + "	SERIES = " + _series.ToString() + " and "
            + "	TABLTECH = '" + EntityTechnicalName.Trim().Replace("'", "''") + "' AND "
            + "	Event_Type = " + Convert.ToInt32(entityEvent).ToString().Replace("'", "''");
            dataSet = Connection.FillDataSet();

            foreach (DataRow dataRow in dataSet.Tables[0].Rows)
            {
                MsGpRealTimeDataSourceMapLink item = new MsGpRealTimeDataSourceMapLink();
                // INTERID is stored untrimmed; RunMaps trims both sides before comparing, so
                // padding does not stop a match.
                item.Company = dataRow["INTERID"].ToString();
                item.Map = dataRow["MAPID"].ToString().Trim();
                item.ForCreateSeq = (Convert.ToInt32(dataRow["FORCRSEQ"]));
                item.ForUpdateSeq = (Convert.ToInt32(dataRow["FORUPSEQ"]));
                item.ForDeleteSeq = (Convert.ToInt32(dataRow["FORDELSEQ"]));
                item.CompanyName = dataRow["CMPNYNAM"].ToString().Trim();
                item.EventType = (EntityEvents)Convert.ToInt32(dataRow["Event_Type"]);

                returnList.Add(item);
            }
            return returnList;
        }

        public override RealTimeDataSourceMapLink NewLink(string companyID, string companyName, string mapID, EntityEvents eventType)
        {
            return new MsGpRealTimeDataSourceMapLink(companyID, companyName, mapID, eventType);
        }

        /// <summary>
        /// These overrides do no work: they report success and, where an out table is needed,
        /// return null.
        /// </summary>
        public override bool CreateAssociation(string MapID, string companyID)
        {
            return true;
        }

        public override bool BuildData(out DataTable table)
        {
            table = null;
            return true;
        }

        public override bool BuildSchema(out DataTable table, string queryString)
        {
            table = null;
            return true;
        }

        public override void QueryStringCustomLogic()
        {

        }

        public override void SetQueryBuilder(QueryBuilder.QueryBuilder queryBuilder)
        {
            //noop
        }

        /// <summary>
        /// Fails when either key number still holds -1 or the base checks fail, and shows a
        /// localized warning in that case; because || stops at the first true test,
        /// base.CheckRequired runs only when both numbers are set.
        /// </summary>
        public override bool CheckRequired()
        {
            if (_productId == -1 || _series == -1 || !base.CheckRequired())
            {
                MessageHelper.Show(this.LanguageID, 26, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Deletion is one stored procedure call taking product, series and the quoted technical
        /// name.
        /// </summary>
        public override void HandleDelete()
        {
            Connection.Execute = "EXEC E1_SC_DeleteGPDatasource "
                + _productId.ToString().Replace("'", "''") + ","
                + _series.ToString().Replace("'", "''") + ",'"
                + EntityTechnicalName.Trim().Replace("'", "''") + "'";
            Connection.ExecuteNonQuery();
        }

        /// <summary>
        /// Fills the header fields from the first matching SC30100 row; if none matches, they keep
        /// their values. The static loader is then called for this source, the recursive walk loads
        /// each table under _linkedTables, and base.Load runs last.
        /// </summary>
        public override void Load()
        {
            DataSet dataSet = new DataSet();

            Connection.Execute =
                " SELECT"
                + " PRODID,"
                + "         SERIES,"
                + "         TABLTECH,"
                + "         Series_Name,"
                + "         PRODNAME,"
                + "         TBLPHYSNM,"
                + "         TABLDESC"
                + " FROM DYNAMICS.dbo.SC30100 WHERE"
                + " PRODID = " + _productId.ToString().Replace("'", "''") + " and"
                + " SERIES = " + _series.ToString().Replace("'", "''") + " and"
                + " TABLTECH = '" + EntityTechnicalName.ToString().Replace("'", "''") + "'";

            dataSet = Connection.FillDataSet();

            if (dataSet.Tables[0].Rows.Count > 0)
            {
                DataRow dataRow = dataSet.Tables[0].Rows[0];

                _productId = Convert.ToInt32(dataRow["PRODID"]);
                _series = Convert.ToInt32(dataRow["SERIES"]);
                EntityTechnicalName = dataRow["TABLTECH"].ToString().Trim();
                _seriesName = dataRow["Series_Name"].ToString().Trim();
                _productName = dataRow["PRODNAME"].ToString().Trim();
                _tablePhysicalName = dataRow["TBLPHYSNM"].ToString().Trim();
                EntityDescription = (dataRow["TABLDESC"].ToString().Trim());
            }

            GpEntityDatasourceLinkedTable.GetLinkedTables(this);
            GetLinkedTables(_linkedTables);
            base.Load();
        }

        public override void EntityExists()
        {
            DataSet dataSet = new DataSet();

            // The flag is cleared first, so it ends true only when a row with this key exists at
            // the time of the call.
            DisplayingExistingRecord = false;
            Connection.Execute = "SELECT DEX_ROW_ID FROM DYNAMICS.dbo.SC30100 WHERE" +
                 " PRODID = " + _productId.ToString().Replace("'", "''") + " and" +
                 " SERIES = " + _series.ToString().Replace("'", "''") + " and" +
                 " TABLTECH = '" + EntityTechnicalName.ToString().Replace("'", "''") + "'";

            dataSet = Connection.FillDataSet();

            if (dataSet.Tables[0].Rows.Count > 0)
            {
                DisplayingExistingRecord = true;
            }
        }

        /// <summary>
        /// Saving always throws, and the message names MsGpRealTimeDataSource as the class to use.
        /// </summary>
        public override void SaveRecord()
        {
            throw new Exception("This class has been decommisioned use MsGpRealTimeDataSource");
        }
    }

    /// <summary>
    /// One chosen column of a linked table, stored in SC30103 under product, series, technical
    /// name, table id and field name.
    /// </summary>
    public class GpLinkedTableField
    {
        private int _productId;
        private int _series;
        private string _tableTechnicalName;
        private string _fieldName;
        private string _fieldDesciption;
        private bool _selected;
        private int _id;

        /// <summary>
        /// Created on the first failure from the data source's connection, and reused for later
        /// errors.
        /// </summary>
        private MessageHelper _messageHelper;

        #region Properties

        public int ProductID
        {
            get { return _productId; }
            set { _productId = value; }
        }

        public int Series
        {
            get { return _series; }
            set { _series = value; }
        }

        public string TableTechnicalName
        {
            get { return _tableTechnicalName; }
            set { _tableTechnicalName = value; }
        }

        public string FieldName
        {
            get { return _fieldName; }
            set { _fieldName = value; }
        }

        public string FieldDescription
        {
            get { return _fieldDesciption; }
            set { _fieldDesciption = value; }
        }

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
        #endregion

        public GpLinkedTableField() { }

        public bool Selected
        {
            get { return _selected; }
            set { _selected = value; }
        }

        /// <summary>
        /// Writes the field through a stored procedure keyed by the data source's product, series
        /// and technical name plus this field's table id. On any exception it shows a localized
        /// error and returns false. FieldName and FieldDescription must not be null, since both are
        /// trimmed.
        /// </summary>
        public bool Save(GpEntityDataSource DataSource)
        {
            try
            {
                DataSource.Connection.Execute =
               " EXECUTE [E1_SC_UpdateSaveGPEntityDatasourceLinkedTableFields] "
              + "              @PRODID = " + DataSource.ProductID.ToString().Replace("'", "''")
              + "              ,@SERIES = " + DataSource.Series.ToString().Replace("'", "''")
              + "              ,@TABLTECH = '" + DataSource.EntityTechnicalName.Trim().Replace("'", "''") + "'"
              + "              ,@TBLID = " + _id.ToString().Replace("'", "''")
              + "              ,@GPENTFLDNM = '" + _fieldName.Trim().Replace("'", "''") + "'"
              + "              ,@GPENTFLDDC = '" + _fieldDesciption.Trim().Replace("'", "''") + "'";
                DataSource.Connection.ExecuteNonQuery();
            }
            catch (Exception)
            {
                if (_messageHelper == null)
                {
                    _messageHelper = new MessageHelper(DataSource.Connection);
                }
                _messageHelper.Show(DataSource.LanguageID, 137, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Replaces the table's field list with the rows stored for its product, series, technical
        /// name and id; an empty result leaves an empty list, not null.
        /// </summary>
        public static void GetFields(GpEntityDatasourceLinkedTable linkedTable, DataHelper connection)
        {
            linkedTable.Fields = null;
            linkedTable.Fields = new List<GpLinkedTableField>();
            DataSet dataSet = new DataSet();

            connection.Execute =
            "SELECT" +
            "     PRODID," +
            "     SERIES," +
            "     TABLTECH," +
            "     TBLID," +
            "     GPENTFLDNM," +
            "     GPENTFLDDC" +
            " FROM DYNAMICS.dbo.SC30103 WHERE" +
            " PRODID = " + linkedTable.ProductID.ToString().Replace("'", "''") + " AND" +
            " SERIES = " + linkedTable.Series.ToString().Replace("'", "''") + " AND" +
            " TABLTECH = '" + linkedTable.TableTechnicalName.Replace("'", "''") + "' AND" +
            " TBLID = " + linkedTable.Id.ToString().Replace("'", "''");

            dataSet = connection.FillDataSet();

            foreach (DataRow dataRow in dataSet.Tables[0].Rows)
            {
                GpLinkedTableField field = new GpLinkedTableField();

                field.ProductID = Convert.ToInt32(dataRow["PRODID"]);
                field.Series = Convert.ToInt32(dataRow["SERIES"]);
                field.TableTechnicalName = dataRow["TABLTECH"].ToString().Trim();
                field.Id = Convert.ToInt32(dataRow["TBLID"]);
                field.FieldName = dataRow["GPENTFLDNM"].ToString().Trim();
                field.FieldDescription = dataRow["GPENTFLDDC"].ToString().Trim();
                // Stored fields count as selected, so SaveLinkedTables keeps them unless the user
                // clears the flag.
                field.Selected = true;

                linkedTable.Fields.Add(field);
            }
        }

        /// <summary>
        /// Deletes by this field's own key values, not the data source's; the field name is matched
        /// untrimmed, while Save trims it.
        /// </summary>
        public bool Delete(GpEntityDataSource DataSource)
        {
            try
            {
                DataSource.Connection.Execute =
                   " DELETE FROM DYNAMICS.dbo.SC30103 WHERE"
                + "      PRODID = " + _productId.ToString().Replace("'", "''")
                + "        AND SERIES = " + _series.ToString().Replace("'", "''")
                + "        AND TABLTECH = '" + _tableTechnicalName.Trim().Replace("'", "''") + "'"
                + "        AND TBLID = " + _id.ToString().Replace("'", "''")
                + "        AND GPENTFLDNM = '" + _fieldName.Replace("'", "''") + "'";
                DataSource.Connection.ExecuteNonQuery();
            }
            catch (Exception)
            {
                if (_messageHelper == null)
                {
                    _messageHelper = new MessageHelper(DataSource.Connection);
                }
                _messageHelper.Show(DataSource.LanguageID, 138, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }
    }
}
