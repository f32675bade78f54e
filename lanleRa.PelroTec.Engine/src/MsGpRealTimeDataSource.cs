/*
 * Treats a GP table as a real-time data source. The source is keyed by product ID, series and
 * technical name in DYNAMICS.dbo.SC30100, and it holds per-company lists of maps to run on create,
 * update and delete. When a trigger fires, HandleTriggerEvent points the query at the event's
 * tempdb table and builds the data. RunMaps then runs each linked map for that operation whose
 * company matches the event's company. SaveRecord writes the source row and then rewrites every
 * map link for the key in SC30104 from the three in-memory lists. HandleBuildMapLinkList reads
 * those links back for one event type at a time.
 */
using System;
using System.IO;
using System.Xml.Serialization;

using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using lanleRa.PelroTec.Crm;


namespace lanleRa.PelroTec.Engine
{
    [Entity("Microsoft GP Real-Time Data Source", true)]
    public class MsGpRealTimeDataSource : RealTimeDataSource, IMsGpDataSource
    {
        /// <summary>
        /// Together with _series and EntityTechnicalName, this forms the key used by Load,
        /// EntityExists, SaveRecord, HandleDelete and the link queries. A value of -1 means unset.
        /// </summary>
        private int _productId;
        private int _series;
        private string _seriesName;
        private string _productName;
        /// <summary>
        /// BuildData swaps this name for the temp table name inside QueryString, and
        /// ValidateQueryString requires the query to read from it.
        /// </summary>
        private string _tablePhysicalName;
        /// <summary>
        /// Set only by HandleTriggerEvent. While it is null or empty, BuildData runs QueryString
        /// unchanged.
        /// </summary>
        private string _tempTableName;
        /// <summary>
        /// Re-created on every SetQueryBuilder call.
        /// </summary>
        private GPQueryHelper _gpResourceHelper;

        public int ProductID { get { return _productId; } set { _productId = value; } }

        public int Series { get { return _series; } set { _series = value; } }

        public string SeriesName { get { return _seriesName; } set { _seriesName = value; } }

        public string ProductName { get { return _productName; } set { _productName = value; } }

        public string TablePhysicalName { get { return _tablePhysicalName; } set { _tablePhysicalName = value; } }

        #region Constuctors

        public MsGpRealTimeDataSource(DataHelper dataHelper, int languageID)
            : base(dataHelper, languageID)
        {

        }

        /// <summary>
        /// Takes the key from the SC30100 row whose physical name matches, then calls
        /// DisplayExistingRecord. GetList uses this constructor to build one source per catalogued
        /// table.
        /// </summary>
        public MsGpRealTimeDataSource(string tableName, DataHelper dataHelper, int languageID)
            : base(dataHelper, languageID)
        {
            GetKeyFromPhysicalName(tableName);
            DisplayExistingRecord();
        }

        /// <summary>
        /// The parameterless constructor, which XmlSerializer needs, resets every field to its
        /// unset value through HandleDerivedSetup.
        /// </summary>
        public MsGpRealTimeDataSource()
        {
            HandleDerivedSetup();
        }

        /// <summary>
        /// The key is copied from the map's association only when that association record exists.
        /// Otherwise no key is assigned and DisplayExistingRecord is not called.
        /// </summary>
        public MsGpRealTimeDataSource(Map map, DataHelper connection, int languageID)
            : base(connection, languageID)
        {
            var association = new MsGpRealTimeDataSourceAssociation(map.MapID, map.InterCompanyID, connection, languageID);

            if (association.DisplayingExistingRecord)
            {
                _productId = association.ProductID;
                _series = association.Series;
                EntityTechnicalName = association.EntityTechnicalName;
                DisplayExistingRecord();
            }
        }

        /// <summary>
        /// Only the first matching row is used. With no match, the product, series and technical
        /// name stay as they were.
        /// </summary>
        private void GetKeyFromPhysicalName(string physicalName)
        {
            var ds = new DataSet();

            Connection.Execute = "SELECT TABLTECH,SERIES,PRODID FROM DYNAMICS.dbo.SC30100" +
                                 " WHERE TBLPHYSNM = '" +
                                 physicalName.Trim().Replace("'", "''") + "'";

            ds = Connection.FillDataSet();

            if (ds.Tables[0].Rows.Count > 0)
            {
                _productId = Convert.ToInt32(ds.Tables[0].Rows[0]["PRODID"]);
                _series = Convert.ToInt32(ds.Tables[0].Rows[0]["SERIES"]);
                EntityTechnicalName = ds.Tables[0].Rows[0]["TABLTECH"].ToString().Trim();
            }
        }
        #endregion

        public override string Serialise()
        {
            // Serialises the whole instance, so its public read/write properties, such as
            // ProductID, Series and TablePhysicalName, end up in the XML.
            var serialiser = new XmlSerializer(typeof(MsGpRealTimeDataSource));

            var writer = new StringWriter();

            serialiser.Serialize(writer, this);

            return writer.ToString();
        }

        #region Processing
        /// <summary>
        /// Builds data for one GP trigger event and runs the maps linked to that event's operation.
        /// A failed build is written to the event log as an error and then treated as an empty
        /// result, so no map runs.
        /// </summary>
        public void HandleTriggerEvent(GpTriggerEvent gpEvent)
        {
            // Build data

            _tempTableName = "tempdb.dbo." + gpEvent.TempTableName;

            DataTable table = null;

            try
            {
                BuildData(out table);
            }
            catch (Exception ex)
            {
                EventLogHelper.Entry("GP Trigger event failed to retrieve data on table " + _tablePhysicalName.Trim() + " : " + ex.Message,
                    System.Diagnostics.EventLogEntryType.Error);
            }

            // Stops when nothing was read, including after a caught exception, when table is still
            // null.
            if (table == null || table.Rows.Count == 0) return;

            // Select linked maps

            RunMaps(table, gpEvent);
        }

        private void RunMaps(DataTable table, GpTriggerEvent gpEvent)
        {
            // An operation code that ConvertFromGpOperation does not recognise yields None, which
            // matches no case, so no map runs.
            switch (ConvertFromGpOperation(gpEvent.Operation))
            {
                // Create
                case EntityEvents.ForCreate:

                    // Links run in list order, and SetRealTimeMapLinks sorts that order by create
                    // sequence. Only links whose trimmed company equals the event's trimmed
                    // company are run.
                    foreach (MsGpRealTimeDataSourceMapLink mapLink in LinkedMapsForCreate)
                    {
                        if (gpEvent.CompanyId.Trim() == mapLink.Company.Trim())
                        {
                            // Each map is loaded with the event's user and company. The global
                            // config organisation is set from that map just before Run, so after
                            // the loop Config holds the last run map's organisation.
                            var mapForCreate = new Map(mapLink.Map, true, false, Connection.DexConnection, LanguageID, gpEvent.UserName, gpEvent.CompanyId);

                            Config.Instance.OrganizationName = mapForCreate.Orginisation;

                            mapForCreate.Run(table);
                        }
                    }
                    break;

                // Update
                case EntityEvents.ForUpdate:

                    // Same steps as the create case, applied to the update links.
                    foreach (MsGpRealTimeDataSourceMapLink mapLink in LinkedMapsForUpdate)
                    {
                        if (gpEvent.CompanyId.Trim() == mapLink.Company.Trim())
                        {
                            var mapForCreate = new Map(mapLink.Map, true, false, Connection.DexConnection, LanguageID, gpEvent.UserName, gpEvent.CompanyId);

                            Config.Instance.OrganizationName = mapForCreate.Orginisation;

                            mapForCreate.Run(table);
                        }
                    }
                    break;

                // Delete
                case EntityEvents.ForDelete:

                    // Same steps as the create case, applied to the delete links.
                    foreach (MsGpRealTimeDataSourceMapLink mapLink in LinkedMapsForDelete)
                    {
                        if (gpEvent.CompanyId.Trim() == mapLink.Company.Trim())
                        {
                            var mapForCreate = new Map(mapLink.Map, true, false, Connection.DexConnection, LanguageID, gpEvent.UserName, gpEvent.CompanyId);

                            Config.Instance.OrganizationName = mapForCreate.Orginisation;

                            mapForCreate.Run(table);
                        }
                    }
                    break;
            }
        }

        EntityEvents ConvertFromGpOperation(int gpOperation)
        {
            // 0x04 maps to create, 0x08 to update and 0x10 to delete. Any other value, such as a
            // combined 0x0C, returns None.
            switch (gpOperation)
            {
                case 0x04: return EntityEvents.ForCreate;
                case 0x08: return EntityEvents.ForUpdate;
                case 0x10: return EntityEvents.ForDelete;
            }

            return EntityEvents.None;
        }

        #endregion

        #region Register / Unregister

        public override bool HandleMapOnEventDeepSearch(Map map, EntityEvents entityEvent)
        {
            // Looks for an SC30104 link between this source's key and the given map, company and
            // event type. The method returns true only when at least one row comes back.
            Connection.Execute = "SELECT PRODID FROM DYNAMICS.dbo.SC30104 WHERE " +
                "PRODID = " + _productId.ToString() + " AND " +
                "SERIES = " + _series.ToString() + " AND " +
                "TABLTECH = '" + EntityTechnicalName.Replace("'", "''") + "' AND " +
                "MAPID = '" + map.MapID.Replace("'", "''") + "' AND " +
                "INTERID = '" + map.InterCompanyID.Replace("'", "''") + "' AND " +
                "Event_Type = " + Convert.ToInt32(entityEvent).ToString().Replace("'", "''");

            DataSet ds = Connection.FillDataSet();

            if (ds.Tables.Count != 0)
            {
                if (ds.Tables[0].Rows.Count != 0)
                {
                    return true;
                }
                else return false;
            }
            else return false;
        }

        public override bool HandleRegister(bool silent)
        {

            // Registering means saving. Unless silent, message 144 is shown on success and message
            // 145 on failure.
            if (Save())
            {
                if (!silent)
                {
                    MessageHelper.Show(LanguageID, 144, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                return true;
            }
            else
            {
                if (!silent)
                {
                    MessageHelper.Show(LanguageID, 145, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false;
            }
        }

        public override bool HandleUnRegisterAll()
        {
            // There is nothing to unregister here, so this always succeeds.
            return true;
        }
        #endregion

        public override void HandleDeleteAllLinks()
        {
            // Removes every SC30104 link for this source's key, whatever its map, company or event
            // type.
            Connection.Execute = "DELETE FROM DYNAMICS.dbo.SC30104 WHERE PRODID = " + _productId.ToString().Replace("'", "''")
                + " AND SERIES = " + _series.ToString().Replace("'", "''")
                + " AND TABLTECH = '" + EntityTechnicalName.Trim().Replace("'", "''") + "'";

            Connection.ExecuteNonQuery();
        }

        public override void HandleDerivedSetup()
        {
            // -1 marks product and series as unset, a state that CheckRequired rejects.
            _productId = -1;
            _series = -1;
            _seriesName = string.Empty;
            _productName = string.Empty;
            _tablePhysicalName = string.Empty;

            base.HandleDerivedSetup();
        }

        #region Maps Linking
        public override List<RealTimeDataSourceMapLink> HandleBuildMapLinkList(EntityEvents entityEvent)
        {
            DataSet ds = new DataSet();

            var mapLinkList = new List<RealTimeDataSourceMapLink>();

            // The inner join with SY01500 supplies the company name. Links whose INTERID has no
            // SY01500 row are therefore left out of the list.
            Connection.Execute = @"SELECT	PRODID,
				                    SERIES,
				                    TABLTECH,
		                            MAPID,
		                            DYNAMICS.dbo.SC30104.INTERID,
                                    FORCRSEQ,
		                            FORDELSEQ,
		                            FORUPSEQ,
		                            Event_Type,
                                    CMPNYNAM
                            FROM DYNAMICS.dbo.SC30104
                            INNER JOIN DYNAMICS.dbo.SY01500
                            ON DYNAMICS.dbo.SC30104.INTERID = DYNAMICS.dbo.SY01500.INTERID
                            WHERE	PRODID = " + _productId.ToString().Replace("'", "''") + " and SERIES = " + _series.ToString() + @" and TABLTECH = '" + EntityTechnicalName.Trim().Replace("'", "''") + @"' AND
                                    Event_Type = " + Convert.ToInt32(entityEvent).ToString().Replace("'", "''");

            ds = Connection.FillDataSet();

            foreach (DataRow row in ds.Tables[0].Rows)
            {
                var mapLink = new MsGpRealTimeDataSourceMapLink();

                // Company keeps its stored value untrimmed, and RunMaps trims both sides before
                // comparing.
                mapLink.Company = row["INTERID"].ToString();
                mapLink.Map = row["MAPID"].ToString().Trim();
                mapLink.ForCreateSeq = Convert.ToInt32(row["FORCRSEQ"]);
                mapLink.ForUpdateSeq = Convert.ToInt32(row["FORUPSEQ"]);
                mapLink.ForDeleteSeq = Convert.ToInt32(row["FORDELSEQ"]);
                mapLink.CompanyName = row["CMPNYNAM"].ToString().Trim();
                // The stored Event_Type integer is cast directly to EntityEvents.
                mapLink.EventType = (EntityEvents)Convert.ToInt32(row["Event_Type"]);

                mapLinkList.Add(mapLink);
            }

            return mapLinkList;
        }

        public override RealTimeDataSourceMapLink NewLink(string companyID, string companyName, string mapID, EntityEvents eventType)
        {
            return new MsGpRealTimeDataSourceMapLink(companyID, companyName, mapID, eventType);
        }
        #endregion

        public override bool CreateAssociation(string mapID, string companyID)
        {
            // Saves a map association that carries this source's product, series and technical
            // name, and always reports success.
            var association = new MsGpRealTimeDataSourceAssociation(mapID, companyID, _productId, _series, EntityTechnicalName, Connection, LanguageID);

            association.SaveRecord();

            return true;
        }

        public override bool BuildData(out DataTable table)
        {
            // Without a temp table the stored query runs unchanged.
            if (_tempTableName == null || _tempTableName == string.Empty)
            {
                Connection.Execute = QueryString;
            }
            else
            {
                // Every occurrence of the physical name is replaced. For example, with physical
                // name T and temp name tempdb.dbo.X, "SELECT * FROM T" runs as "SELECT * FROM
                // tempdb.dbo.X".
                Connection.Execute = QueryString.Replace(_tablePhysicalName, _tempTableName);
            }

            table = Connection.FillDataSet().Tables[0];

            // Column names are adjusted the same way BuildSchema adjusts them, so data and schema
            // columns line up.
            RoutineHelper.ReplaceInvalidColumnName(table);

            return true;
        }

        public override bool BuildSchema(out DataTable table, string queryString)
        {
            table = null;

            // Uses QueryString when the argument is null or empty, and the argument otherwise.
            // Each "select" becomes "select top 0", so only columns come back; for example,
            // "select a from T" runs as "select top 0 a from T".
            if (queryString == null || queryString == string.Empty)
            {
                Connection.Execute = QueryString.Replace("select", "select top 0");

                table = Connection.FillDataSet().Tables[0];

                RoutineHelper.ReplaceInvalidColumnName(table);

                return true;
            }
            else
            {
                Connection.Execute = queryString.Replace("select", "select top 0");

                table = Connection.FillDataSet().Tables[0];

                RoutineHelper.ReplaceInvalidColumnName(table);

                return true;
            }
        }

        public override void QueryStringCustomLogic() { }

        public override void SetQueryBuilder(QueryBuilder.QueryBuilder queryBuilder)
        {
            // The query builder is configured from the GP connection, with a new helper on each
            // call.
            _gpResourceHelper = new GPQueryHelper(Connection);

            _gpResourceHelper.SetupQueryBuilder(queryBuilder);
        }

        #region UI / Rules

        public override bool CheckRequired()
        {
            // The checks run in order: product and series must be set, then the base rules must
            // pass, then the query string must be non-empty.
            if (_productId == -1 || _series == -1)
            {
                return false;
            }

            if (!base.CheckRequired()) return false;

            if (QueryString == string.Empty)
            {
                return false;
            }

            return true;
        }
        #endregion

        #region Data Access
        public override void HandleDelete()
        {
            // Deletion goes through a stored procedure that receives the product, series and
            // technical name.
            Connection.Execute = "EXEC E1_SC_DeleteGPDatasource " + _productId.ToString().Replace("'", "''") +
                "," + _series.ToString().Replace("'", "''") +
                ",'" + EntityTechnicalName.Trim().Replace("'", "''") + "'";

            Connection.ExecuteNonQuery();
        }

        public override void Load()
        {
            DataSet ds = new DataSet();

            // Reads the SC30100 row for the current key and replaces every key and descriptive
            // field from it.
            Connection.Execute = @" SELECT PRODID,
		                            SERIES,
		                            TABLTECH,
		                            Series_Name,
		                            PRODNAME,
		                            TBLPHYSNM,
		                            TABLDESC,
		                            QueryString
                                    FROM DYNAMICS.dbo.SC30100 WHERE PRODID = " + _productId.ToString().Replace("'", "''") +
                                    " and SERIES = " + _series.ToString().Replace("'", "''") +
                                    " and TABLTECH = '" + EntityTechnicalName.ToString().Replace("'", "''") + "'";

            ds = Connection.FillDataSet();

            // When no row exists the fields stay unchanged, and base.Load still runs afterwards.
            if (ds.Tables[0].Rows.Count > 0)
            {
                DataRow row = ds.Tables[0].Rows[0];

                _productId = Convert.ToInt32(row["PRODID"]);
                _series = Convert.ToInt32(row["SERIES"]);
                EntityTechnicalName = row["TABLTECH"].ToString().Trim();
                _seriesName = row["Series_Name"].ToString().Trim();
                _productName = row["PRODNAME"].ToString().Trim();
                _tablePhysicalName = row["TBLPHYSNM"].ToString().Trim();
                EntityDescription = row["TABLDESC"].ToString().Trim();
                // Each » is turned back into a single quote, which undoes the substitution in
                // SaveRecord.
                QueryString = row["QueryString"].ToString().Trim().Replace("»", "'"); ;
            }

            base.Load();
        }

        public override void EntityExists()
        {
            DataSet ds = new DataSet();

            // The flag is cleared first so that a key with no SC30100 row ends up with false.
            DisplayingExistingRecord = false;

            Connection.Execute = "SELECT DEX_ROW_ID FROM DYNAMICS.dbo.SC30100 WHERE PRODID = " +
                                 _productId.ToString().Replace("'", "''") + " and SERIES = " +
                                 _series.ToString().Replace("'", "''") + " and TABLTECH = '" +
                                 EntityTechnicalName.ToString().Replace("'", "''") + "'";

            ds = Connection.FillDataSet();

            if (ds.Tables[0].Rows.Count > 0)
            {
                DisplayingExistingRecord = true;
            }
        }

        public override void SaveRecord()
        {
            // Every text parameter has its quotes doubled except QueryString, whose quotes become
            // » and are restored by Load.
            Connection.Execute = @"EXECUTE [E1_SC_UpdateSaveGPEntityDatasource] @PRODID = " + _productId.ToString().Replace("'", "''") +
                                  ",@SERIES= " + _series.ToString().Replace("'", "''") +
                                  ",@TABLTECH	= '" + EntityTechnicalName.Trim().Replace("'", "''") +
                                  "',@Series_Name	= '" + _seriesName.Trim().Replace("'", "''") +
                                  "',@PRODNAME	= '" + _productName.Trim().Replace("'", "''") +
                                  "',@TBLPHYSNM	= '" + _tablePhysicalName.Trim().Replace("'", "''") +
                                  "',@TABLDESC	= '" + EntityDescription.Trim().Replace("'", "''") +
                                  "',@QueryString = '" + QueryString.Replace("'", "»") + "'";

            Connection.ExecuteNonQuery();

            // After the row is saved, all links for the key are deleted and then the create,
            // update and delete lists are written back. Links removed from the lists are therefore
            // removed from the database too.
            DeleteAllLinks();
            SaveMapLinksForCreate();
            SaveMapLinksForUpdate();
            SaveMapLinksForDelete();
        }

        #endregion

        public override string HandleDefaultQueryString()
        {
            // When either name is missing there is no default query, and an empty string is
            // returned.
            if (EntityTechnicalName == string.Empty || string.IsNullOrEmpty(_tablePhysicalName)) return string.Empty;
            return "SELECT * FROM " + _tablePhysicalName;
        }

        public override bool ValidateQueryString()
        {
            if (!base.ValidateQueryString()) return false;

            // The lower-cased query must contain "from " directly followed by the lower-cased
            // physical name, or else message 167 is shown with that name. For example, name ABC
            // accepts "select * FROM abc" but rejects "select * from  abc" with two spaces.
            if (!QueryString.ToLower().Contains("from " + _tablePhysicalName.ToLower()))
            {
                MessageHelper.Show(LanguageID, 167, MessageBoxButtons.OK, MessageBoxIcon.Error, _tablePhysicalName);
                return false;
            }

            return true; ;
        }

        public override bool BuildDataPreview(out DataTable table, int previewCount)
        {
            // Previews are not available for this source, and callers get NotSupportedException.
            throw new NotSupportedException();
        }

        public override List<RealTimeDataSource> GetList(DataHelper dataHelper, int languageId)
        {
            var results = new List<RealTimeDataSource>();

            var dataSet = new DataSet();

            // Every SC30100 row yields one source, and each constructor runs its own key lookup
            // and existence check against the database.
            dataHelper.Execute = "SELECT TBLPHYSNM FROM DYNAMICS.dbo.SC30100";

            dataSet = dataHelper.FillDataSet();

            if (dataSet != null && dataSet.Tables.Count != 0)
            {
                foreach (DataRow row in dataSet.Tables[0].Rows)
                {
                    var method = new MsGpRealTimeDataSource(row["TBLPHYSNM"].ToString(), dataHelper, languageId);
                    results.Add(method);
                }
            }

            return results;
        }

        public override List<RealTimeDataSourceAssociationBase> GetAssociatedMaps()
        {
            var dataSet = new DataSet();

            // Lists the map and company pairs from SC8002 for this source's key, ordered by map
            // ID.
            Connection.Execute = @"Select DYNAMICS.dbo.SC8002.MAPID, DYNAMICS.dbo.SC8002.INTERID from DYNAMICS.dbo.SC8002 where " +
                "DYNAMICS.dbo.SC8002.PRODID = '" + _productId.ToString() + "'" +
                "and DYNAMICS.dbo.SC8002.Series_Number = '" + _series.ToString() + "'" +
                "and DYNAMICS.dbo.SC8002.TABLTECH = '" + EntityTechnicalName.Replace("'", "''") + "'" +
                "order by DYNAMICS.dbo.SC8002.MAPID";

            dataSet = Connection.FillDataSet();

            var rowList = new List<RealTimeDataSourceAssociationBase>();

            if (dataSet != null)
            {
                foreach (DataRow row in dataSet.Tables[0].Rows)
                {
                    rowList.Add(new MsGpRealTimeDataSourceAssociation(row["MAPID"].ToString(), row["INTERID"].ToString(), Connection, LanguageID));
                }
            }

            return rowList;
        }

        public override void SetRealTimeMapLinks(List<RealTimeDataSourceMapListItem> mapListItem)
        {
            // All three lists are emptied first, so the result reflects only the items passed in.
            LinkedMapsForCreate.Clear();
            LinkedMapsForUpdate.Clear();
            LinkedMapsForDelete.Clear();

            // A single item can add a link to several lists, and each link carries only the
            // sequence for its own event.
            foreach (RealTimeDataSourceMapListItem item in mapListItem)
            {
                if (item.Create)
                {
                    var map1 = new MsGpRealTimeDataSourceMapLink(item.Company, item.CompanyName, item.Map, EntityEvents.ForCreate);
                    map1.ForCreateSeq = item.CreateSeq;
                    LinkedMapsForCreate.Add(map1);
                }

                if (item.Update)
                {
                    var map2 = new MsGpRealTimeDataSourceMapLink(item.Company, item.CompanyName, item.Map, EntityEvents.ForUpdate);
                    map2.ForUpdateSeq = item.UpdateSeq;
                    LinkedMapsForUpdate.Add(map2);
                }

                if (item.Delete)
                {
                    var map3 = new MsGpRealTimeDataSourceMapLink(item.Company, item.CompanyName, item.Map, EntityEvents.ForDelete);
                    map3.ForDeleteSeq = item.DeleteSeq;
                    LinkedMapsForDelete.Add(map3);
                }
            }

            // Each list is sorted by its own event's sequence, which sets the order RunMaps
            // follows.
            RealTimeDataSourceMapLink.SortByEventSeq(EntityEvents.ForCreate, LinkedMapsForCreate);
            RealTimeDataSourceMapLink.SortByEventSeq(EntityEvents.ForUpdate, LinkedMapsForUpdate);
            RealTimeDataSourceMapLink.SortByEventSeq(EntityEvents.ForDelete, LinkedMapsForDelete);
        }

        public override bool IsMapOnRealTimeSource(Map map)
        {
            var dataSet = new DataSet();

            // Matches the map and company against any SC30104 link, for any source and any event
            // type.
            Connection.Execute = " select MAPID from DYNAMICS.dbo.SC30104 where MAPID = '" + map.MapID.Trim().Replace("'", "''") + "' and INTERID = '" + map.InterCompanyID.Trim().Replace("'", "''") + "'";

            dataSet = Connection.FillDataSet();

            if (dataSet.Tables.Count == 0 || dataSet.Tables[0].Rows.Count == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
    }
}
