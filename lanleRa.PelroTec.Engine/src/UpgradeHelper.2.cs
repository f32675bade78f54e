/*
 * Runs one-pass migrations over stored data sources and maps. Two methods rebuild stored CRM and
 * GP entity data sources as real-time data sources through the Upgrade_ classes, skipping entries
 * whose query text is already present. StartUpgrade_Maps points maps with two MAPTYPE values at
 * the real-time source classes and creates their associations. StartUpgrade_MapDataSource wraps
 * each listed map's connection string and SQL text in a data source object that matches its map
 * type. Each method returns true whenever it returns; only the two entity-source methods catch
 * errors, one entry at a time, and report them in a message box.
 */
using System;
using System.Data;
using System.Windows.Forms;


namespace lanleRa.PelroTec.Engine
{
    public class UpgradeHelper
    {
        #region CRM Entity Data Source

        /// <summary>
        /// Startupgrade_s the crm entity data sources.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="languageId">The language id.</param>
        /// <returns></returns>
        public static bool StartUpgrade_CrmEntityDataSources(DataHelper connection, int languageId)
        {
            connection.Execute = "SELECT CRMORGNAME as Organisation,CRMENTCNM as Entity,FetchXml,QueryString FROM DYNAMICS.dbo.SC40700";

            DataSet dataSet = connection.FillDataSet();

            if (dataSet == null || dataSet.Tables.Count == 0 || dataSet.Tables[0].Rows.Count == 0)
            {
                return true;
            }

            CrmEntityDataSource crmEntityDataSource;
            Upgrade_CrmEntityDataSource upgradeCrmEntityDataSource;

            // The loop variable is a DataRow named Map, not a Map object.
            foreach (DataRow Map in dataSet.Tables[0].Rows)
            {
                crmEntityDataSource = new CrmEntityDataSource(connection, languageId);
                crmEntityDataSource.OrganisationName = Map["Organisation"].ToString();
                crmEntityDataSource.EntityName = Map["Entity"].ToString();
                crmEntityDataSource.DisplayExistingRecord();

                if (crmEntityDataSource.DisplayingExistingRecord)
                {
                    // An entry is skipped only when FetchXml and QueryString are both non-empty.
                    // For example, an entry with FetchXml but no QueryString is still upgraded.
                    if ((Map["FetchXml"].ToString() != string.Empty) && (Map["QueryString"].ToString() != string.Empty))
                    {
                        //nothing to do
                    }
                    else
                    {
                        // A failure shows the organisation and entity display name, and the loop
                        // goes on to the next entry.
                        try
                        {
                            upgradeCrmEntityDataSource = new Upgrade_CrmEntityDataSource(crmEntityDataSource);
                            upgradeCrmEntityDataSource.Upgrade();
                        }
                        catch (Exception)
                        {
                            MessageBox.Show("Failed to upgrade CRM Real time Data source :" + crmEntityDataSource.OrganisationName + "," + crmEntityDataSource.EntityDisplayName);
                        }
                    }
                }
            }

            return true;
        }
        #endregion

        #region GP Entity Data Source

        /// <summary>
        /// Startupgrade_s the gp entity data source.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="languageId">The language id.</param>
        /// <returns></returns>
        public static bool StartUpgrade_GpEntityDataSource(DataHelper connection, int languageId)
        {
            connection.Execute = "SELECT PRODID,SERIES,TABLTECH,TBLPHYSNM,QueryString FROM DYNAMICS.dbo.SC30100";

            DataSet dataSet = connection.FillDataSet();

            if (dataSet == null || dataSet.Tables.Count == 0 || dataSet.Tables[0].Rows.Count == 0)
            {
                return true;
            }

            GpEntityDataSource gpEntityDataSource;
            Upgrade_GpEntityDataSource upgradeGpEntityDataSource;

            foreach (DataRow Map in dataSet.Tables[0].Rows)
            {
                gpEntityDataSource = new GpEntityDataSource(Map["TBLPHYSNM"].ToString(), connection, languageId);

                // DisplayingExistingRecord is read right after construction, so the constructor
                // alone decides whether this entry is upgraded.
                if (gpEntityDataSource.DisplayingExistingRecord)
                {
                    if (Map["QueryString"].ToString() != string.Empty)
                    {
                        //nothing to do
                    }
                    else
                    {
                        try
                        {
                            upgradeGpEntityDataSource = new Upgrade_GpEntityDataSource(gpEntityDataSource);
                            upgradeGpEntityDataSource.Upgrade();
                        }
                        catch (Exception)
                        {
                            MessageBox.Show("Failed to upgrade GP Real time Data source :" + gpEntityDataSource.ProductName + "," + gpEntityDataSource.EntityTechnicalName);
                        }
                    }
                }
            }

            return true;
        }
        #endregion

        #region MAPS

        /// <summary>
        /// Startupgrade_s the maps.
        /// </summary>
        /// <param name="companyId">The company id.</param>
        /// <param name="connection">The connection.</param>
        /// <param name="languageId">The language id.</param>
        /// <returns></returns>
        public static bool StartUpgrade_Maps(string companyId, DataHelper connection, int languageId)
        {
            connection.Execute = "SELECT CRMORGNAME as Organisation,CRMENTCNM as Entity FROM DYNAMICS.dbo.SC40700";

            DataSet dataSet = connection.FillDataSet();

            if (dataSet == null || dataSet.Tables.Count == 0 || dataSet.Tables[0].Rows.Count == 0)
            {
                // An empty CRM result returns here, before the GP pass below runs.
                return true;
            }

            MsCrmRealTimeDataSource crmDataSource;
            foreach (DataRow row in dataSet.Tables[0].Rows)
            {
                crmDataSource = new MsCrmRealTimeDataSource(row["Organisation"].ToString(), row["Entity"].ToString(), connection, languageId);
                if (crmDataSource.DisplayingExistingRecord)
                {
                    DataSet dataSetMaps = null;
                    // CRM maps must have MAPTYPE 5, a Connection_String that matches the
                    // organisation and a SQLTXT that matches the entity technical name. The LIKE
                    // patterns are the trimmed names with quotes doubled and no wildcards added,
                    // so they match whole values unless a name itself contains % or _.
                    crmDataSource.Connection.Execute = "SELECT MAPID as MapId FROM " + companyId.Trim() + ".dbo.SC40100 WHERE MAPTYPE = 5 AND Connection_String like '" + crmDataSource.OrganisationName.Trim().Replace("'", "''") + "' AND SQLTXT like '" + crmDataSource.EntityTechnicalName.Trim().Replace("'", "''") + "'";
                    dataSetMaps = crmDataSource.Connection.FillDataSet();

                    if (dataSetMaps != null && dataSetMaps.Tables.Count != 0 && dataSetMaps.Tables[0].Rows.Count != 0)
                    {

                        foreach (DataRow rowMap in dataSetMaps.Tables[0].Rows)
                        {
                            string mapID = rowMap["MapId"].ToString().Trim();
                            // For each map the UPDATE runs before CreateAssociation, so if the
                            // association fails the map's DataSourceType has already changed.
                            crmDataSource.Connection.Execute = "UPDATE " + companyId.Trim() + ".dbo.SC40100 SET DataSourceType = 'lanleRa.PelroTec.Engine.MsCrmRealTimeDataSource' WHERE MAPID = '" + mapID.Replace("'", "''") + "'";
                            crmDataSource.Connection.ExecuteNonQuery();

                            crmDataSource.CreateAssociation(mapID, companyId.Trim());
                        }
                    }
                }
            }

            connection.Execute = "SELECT TBLPHYSNM FROM DYNAMICS.dbo.SC30100";

            dataSet = connection.FillDataSet();

            if (dataSet == null || dataSet.Tables.Count == 0 || dataSet.Tables[0].Rows.Count == 0)
            {
                // An empty GP result still returns true, after the CRM pass has already run.
                return true;
            }

            MsGpRealTimeDataSource gpDataSource;
            foreach (DataRow row in dataSet.Tables[0].Rows)
            {
                gpDataSource = new MsGpRealTimeDataSource(row["TBLPHYSNM"].ToString(), connection, languageId);
                if (gpDataSource.DisplayingExistingRecord)
                {
                    DataSet dataSetMaps = null;
                    // GP maps are matched on MAPTYPE 8 and on SQLTXT against the table physical
                    // name only, with no organisation check.
                    gpDataSource.Connection.Execute = "SELECT MAPID as MapId FROM " + companyId.Trim() + ".dbo.SC40100 WHERE MAPTYPE = 8 AND SQLTXT like '" + gpDataSource.TablePhysicalName.Trim().Replace("'", "''") + "'";
                    dataSetMaps = gpDataSource.Connection.FillDataSet();

                    if (dataSetMaps != null && dataSetMaps.Tables.Count != 0 && dataSetMaps.Tables[0].Rows.Count != 0)
                    {

                        foreach (DataRow rowMap in dataSetMaps.Tables[0].Rows)
                        {
                            string mapID = rowMap["MapId"].ToString().Trim();
                            gpDataSource.Connection.Execute = "UPDATE " + companyId.Trim() + ".dbo.SC40100 SET DataSourceType = 'lanleRa.PelroTec.Engine.MsGpRealTimeDataSource' WHERE MAPID = '" + mapID.Replace("'", "''") + "'";
                            gpDataSource.Connection.ExecuteNonQuery();
                            gpDataSource.CreateAssociation(mapID, companyId.Trim());
                        }
                    }
                }
            }

            return true;
        }
        #endregion

        #region Upgrade Map Data Source

        /// <summary>
        /// Startupgrade_s the map data source.
        /// </summary>
        /// <param name="companyId">The company id.</param>
        /// <param name="connection">The connection.</param>
        /// <param name="languageId">The language id.</param>
        /// <param name="userId">The user id.</param>
        /// <returns></returns>
        public static bool StartUpgrade_MapDataSource(string companyId, DataHelper connection, int languageId, string userId)
        {
            // Picks maps by their DataSourceType column. StartUpgrade_Maps writes a class name
            // into that same column for the maps it handles.
            connection.Execute = "SELECT MAPID as Map from SC40100 where DataSourceType = ''";

            DataSet dataSet = connection.FillDataSet();

            if (dataSet == null || dataSet.Tables.Count == 0 || dataSet.Tables[0].Rows.Count == 0)
            {
                return true;
            }

            Map map;
            SmartListDataSource smartListDataSource;
            ODBCDataSource odbcDataSource;
            OLEDBDataSource oleDbDataSource;
            Excel2003DataSource excel2003DataSource;
            Excel2007DataSource excel2007DataSource;
            TextFileDataSource textFileDataSource;
            XmlDataSource xmlDataSource;
            MsGPQueryDataSource msGpQueryDataSource;
            MsCrmQueryDataSource msCrmQueryDataSource;
            InfoPathDataSource infoPathDataSource;

            foreach (DataRow row in dataSet.Tables[0].Rows)
            {
                // The two false arguments sit in the read-only and silent positions that
                // TaskRunMap.RunTask also uses when it builds a Map.
                map = new Map(row["Map"].ToString(), false, false,
                              connection.DexConnection, languageId, userId, companyId);


                // Each check tests a different MapType value. A map whose type matches no branch
                // is neither saved nor passed to UnlockRecord.
                if (map.MapType == Map.MapTypes.SmartList || map.MapType == Map.MapTypes.SmartListBuilder)
                {
                    // SmartList maps take their name from SourceDescription and set no query
                    // string.
                    smartListDataSource = new SmartListDataSource(map, map.Connection, map.LanguageID);
                    smartListDataSource.SmartListName = map.SourceDescription;

                    map.DataSource = smartListDataSource;
                    // Each branch sets Changed to true before Save and calls UnlockRecord after
                    // it.
                    map.Changed = true;
                    map.Save();
                    map.UnlockRecord();
                }

                if (map.MapType == Map.MapTypes.ODBC)
                {
                    odbcDataSource = new ODBCDataSource(map, map.Connection, map.LanguageID);
                    odbcDataSource.ConnectionString = map.ConnectionString;
                    odbcDataSource.QueryString = map.SqlText;

                    map.DataSource = odbcDataSource;
                    map.Changed = true;
                    map.Save();
                    map.UnlockRecord();
                }

                if (map.MapType == Map.MapTypes.OLEDB)
                {
                    oleDbDataSource = new OLEDBDataSource(map, map.Connection, map.LanguageID);
                    oleDbDataSource.ConnectionString = map.ConnectionString;
                    oleDbDataSource.QueryString = map.SqlText;

                    map.DataSource = oleDbDataSource;
                    map.Changed = true;
                    map.Save();
                    map.UnlockRecord();
                }

                // Excel sources use the map's ConnectionString as the workbook. Text, XmlFile and
                // InfoPath use it as a path, GpQuery as DataSource and CrmQuery as
                // OrganisationName, and every one of them takes SqlText as its query.
                if (map.MapType == Map.MapTypes.Excel2003)
                {
                    excel2003DataSource = new Excel2003DataSource(map, map.Connection, map.LanguageID);
                    excel2003DataSource.Workbook = map.ConnectionString;
                    excel2003DataSource.QueryString = map.SqlText;

                    map.DataSource = excel2003DataSource;
                    map.Changed = true;
                    map.Save();
                    map.UnlockRecord();
                }

                if (map.MapType == Map.MapTypes.Excel2007)
                {
                    excel2007DataSource = new Excel2007DataSource(map, map.Connection, map.LanguageID);
                    excel2007DataSource.Workbook = map.ConnectionString;
                    excel2007DataSource.QueryString = map.SqlText;

                    map.DataSource = excel2007DataSource;
                    map.Changed = true;
                    map.Save();
                    map.UnlockRecord();
                }

                if (map.MapType == Map.MapTypes.Text)
                {
                    textFileDataSource = new TextFileDataSource(map, map.Connection, map.LanguageID);
                    textFileDataSource.Path = map.ConnectionString;
                    textFileDataSource.QueryString = map.SqlText;
                    
                    map.DataSource = textFileDataSource;
                    map.Changed = true;
                    map.Save();
                    map.UnlockRecord();
                }

                if (map.MapType == Map.MapTypes.XmlFile)
                {
                    xmlDataSource = new XmlDataSource(map, map.Connection, map.LanguageID);
                    xmlDataSource.Path = map.ConnectionString;
                    xmlDataSource.QueryString = map.SqlText;

                    map.DataSource = xmlDataSource;
                    map.Changed = true;
                    map.Save();
                    map.UnlockRecord();
                }

                if (map.MapType == Map.MapTypes.GpQuery)
                {
                    msGpQueryDataSource = new MsGPQueryDataSource(map, map.Connection, map.LanguageID);
                    msGpQueryDataSource.DataSource = map.ConnectionString;
                    msGpQueryDataSource.QueryString = map.SqlText;

                    map.DataSource = msGpQueryDataSource;
                    map.Changed = true;
                    map.Save();
                    map.UnlockRecord();
                }

                if (map.MapType == Map.MapTypes.CrmQuery)
                {

                    msCrmQueryDataSource = new MsCrmQueryDataSource(map, map.Connection, map.LanguageID);
                    msCrmQueryDataSource.OrganisationName = map.ConnectionString;
                    msCrmQueryDataSource.QueryString = map.SqlText;

                    map.DataSource = msCrmQueryDataSource;
                    map.Changed = true;
                    map.Save();
                    map.UnlockRecord();
                }

                if (map.MapType == Map.MapTypes.InfoPath)
                {
                    infoPathDataSource = new InfoPathDataSource(map,
                                                                map.Connection, map.LanguageID);
                    infoPathDataSource.Path = map.ConnectionString;
                    infoPathDataSource.QueryString = map.SqlText;

                    map.DataSource = infoPathDataSource;
                    map.Changed = true;
                    map.Save();
                    map.UnlockRecord();
                }
            }

            return true;
        }
        #endregion
    }
}
