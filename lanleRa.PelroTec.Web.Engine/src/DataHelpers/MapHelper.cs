/*
 * Builds the view models behind the integration console, either by sending hand-built SQL text
 * through EntityBase.ReturnSQLResults or by loading Map objects through Map.Get. Every query that
 * lists maps or runs branches on the current principal. Administrators see every row, while other
 * users see only maps where they hold a MapPermission row with Access = 1 or where the map has
 * AllowAnyRun set, and user-supplied text is quoted through EscapeSql before it is put into the
 * SQL. Connector type names stored on a map are turned into display names, icon paths and source
 * kinds by asking the loaded connectors, with fixed fallbacks when a lookup fails. GetMapModel
 * calls GetNext repeatedly to lay out the ordered setup steps, and GetSourceData builds a data
 * source's whole table and then cuts out one page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using Kendo.Mvc.UI;
using Newtonsoft.Json;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Web.Engine.Models;

namespace lanleRa.PelroTec.Web.Engine.DataHelpers
{
    /// <summary>
    /// Holds no state of its own. The list and history methods cast HttpContext.Current.User to
    /// PelroTecPrincipal, so they must run inside a request whose user is that principal type,
    /// or the cast throws.
    /// </summary>
    public static class MapHelper
    {
        /// <summary>
        /// Returns one MapItem per visible map, numbered by sequence in the order the database
        /// returns the rows. Both branches select the same columns in the same order, so the
        /// positional reads below fit either query.
        /// </summary>
        public static MapList GetMapsList()
        {
            MapList mapList = new MapList();

            IList list;
            // Administrators get every map, with no permission join or filter.
            if (((PelroTec.Engine.Security.PelroTecPrincipal)HttpContext.Current.User).IsAdmin)
            {
                StringBuilder sb = new StringBuilder();
                // The left join on ScheduleMaster only matches active schedules, so IsScheduled is
                // 1 when an active schedule shares the map's id and 0 otherwise. A map without a
                // group reports the group name 'None'.
                sb.Append("Select MapId, MapDescription, DataSourceType, DestinationType, LastRunDate, RunNumber, Owner, ISNULL(IntegrationGroupName,'None'), ISNULL(s.Active,0) as IsScheduled ");
                sb.Append("from Map m left join ScheduleMaster s on m.MapId = s.ScheduleMasterId and s.Active = 1 ");
                sb.Append("left join IntegrationGroup g on g.IntegrationGroupId = m.IntegrationGroupId");
                list = EntityBase.ReturnSQLResults(sb.ToString());
            }
            else
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("Select MapId, MapDescription, DataSourceType, DestinationType, LastRunDate, RunNumber, Owner, ISNULL(IntegrationGroupName,'None'), ISNULL(s.Active,0) as IsScheduled from Map m ");
                // The left join keeps every map, and mp.Access is non-null only where this user
                // has an access row. The where clause then keeps those maps plus the ones flagged
                // AllowAnyRun.
                sb.AppendFormat("left join MapPermission mp on mp.Map = m.MapId and Access = 1 and mp.UserId = '{0}'", EscapeSql(((PelroTec.Engine.Security.PelroTecPrincipal)HttpContext.Current.User).UserId));
                sb.Append("left join ScheduleMaster s on m.MapId = s.ScheduleMasterId and s.Active = 1 ");
                sb.Append("left join IntegrationGroup g on g.IntegrationGroupId = m.IntegrationGroupId ");
                sb.Append("where isnull(mp.Access,0) = 1 or m.AllowAnyRun = 1");
                list = EntityBase.ReturnSQLResults(sb.ToString());
            }
            int seq = 0;
            // Columns are read by position: 0 id, 1 description, 2 and 3 the stored source and
            // destination type names, 4 last run date, 5 run number, 6 owner and 8 the scheduled
            // flag. The source type name feeds three lookups (display name, icon, source kind) and
            // the destination type name feeds two, and each lookup searches the connectors again.
            foreach (MapItem m in list.Cast<object[]>().Select(o => new MapItem(o[0].ToString(), o[1].ToString(), GetDataSourceType(o[2].ToString()), GetDestinationType(o[3].ToString()), Convert.ToInt64(o[5]), Convert.ToBoolean(o[8]), true, Convert.ToDateTime(o[4]), o[6] == null ? "" : o[6].ToString(), GetDataSourceIcon(o[2].ToString()), GetDestinationIcon(o[3].ToString()), GetSourceType(o[2].ToString()))))
            {
                // A last run date of 1 January 1900 means the map has never run, so it is cleared
                // to null for the grid.
                if (m.lastRunDate == new DateTime(1900,1,1))
                    m.lastRunDate = null;
                // The sequence starts at 0 and goes up by one per row, so the third map returned
                // gets sequence 2.
                m.sequence = seq;
                seq++;
                mapList.Add(m);
            }
            return mapList;
        }

        /// <summary>
        /// Same visibility rules as GetMapsList. It also selects the group name, the created and
        /// modified audit columns and LogEnabled, at positions 7, 9 to 12 and 13.
        /// </summary>
        public static MapList GetMapsListDetail()
        {
            MapList mapList = new MapList();

            IList list;
            if (((PelroTec.Engine.Security.PelroTecPrincipal)HttpContext.Current.User).IsAdmin)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("Select MapId, MapDescription, DataSourceType, DestinationType, LastRunDate, RunNumber, Owner, ISNULL(IntegrationGroupName,'None'), ISNULL(s.Active,0) as IsScheduled, CreatedDate, CreatedUser, ModifiedDate, ModifiedUser, LogEnabled ");
                sb.Append("from Map m left join ScheduleMaster s on m.MapId = s.ScheduleMasterId and s.Active = 1 ");
                sb.Append("left join IntegrationGroup g on g.IntegrationGroupId = m.IntegrationGroupId");
                list = EntityBase.ReturnSQLResults(sb.ToString());
            }
            else
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("Select MapId, MapDescription, DataSourceType, DestinationType, LastRunDate, RunNumber, Owner, ISNULL(IntegrationGroupName,'None'), ISNULL(s.Active,0) as IsScheduled, CreatedDate, CreatedUser, ModifiedDate, ModifiedUser, LogEnabled from Map m ");
                sb.AppendFormat("left join MapPermission mp on mp.Map = m.MapId and Access = 1 and mp.UserId = '{0}' ", EscapeSql(((PelroTec.Engine.Security.PelroTecPrincipal)HttpContext.Current.User).UserId));
                sb.Append("left join ScheduleMaster s on m.MapId = s.ScheduleMasterId and s.Active = 1 ");
                sb.Append("left join IntegrationGroup g on g.IntegrationGroupId = m.IntegrationGroupId ");
                sb.Append("where isnull(mp.Access,0) = 1 or m.AllowAnyRun = 1");
                list = EntityBase.ReturnSQLResults(sb.ToString());
            }
            int seq = 0;
            // This constructor overload also takes the group name, the created and modified dates
            // and users, and the LogEnabled flag, read by the positions listed in the select.
            foreach (MapItem m in list.Cast<object[]>().Select(o => new MapItem(o[0].ToString(), o[1].ToString(), GetDataSourceType(o[2].ToString()), GetDestinationType(o[3].ToString()), Convert.ToInt64(o[5]), Convert.ToBoolean(o[8]), true, Convert.ToDateTime(o[4]), o[6] == null ? "" : o[6].ToString(), GetDataSourceIcon(o[2].ToString()), GetDestinationIcon(o[3].ToString()), GetSourceType(o[2].ToString()), 0, o[7].ToString(), Convert.ToDateTime(o[9]), o[10].ToString(), Convert.ToDateTime(o[11]), o[12].ToString(), Convert.ToBoolean(o[13]))))
            {
                if (m.lastRunDate == new DateTime(1900, 1, 1))
                    m.lastRunDate = null;
                // The 1900-01-01 value is turned into null for the audit dates as well, in the
                // same way as for the last run date.
                if (m.createdDate == new DateTime(1900, 1, 1))
                    m.createdDate = null;
                if (m.modifiedDate == new DateTime(1900, 1, 1))
                    m.modifiedDate = null;
                m.sequence = seq;
                seq++;
                mapList.Add(m);
            }
            return mapList;
        }

        /// <summary>
        /// Returns the description of the map with the given id. The id is quoted through EscapeSql
        /// before it is put into the query.
        /// </summary>
        public static string GetMapDescription(string mapId)
        {
            IList ret = EntityBase.ReturnSQLResults(string.Format("select MapDescription from Map where MapId = '{0}'", EscapeSql(mapId)));
            try
            {
                return ret[0].ToString();
            }
            catch (Exception ex)
            {
                // With no matching map the index read throws, and the exception message is
                // returned in place of a description, so callers cannot tell the two apart by
                // type.
                return ex.Message;
            }
        }

        /// <summary>
        /// Maps a stored data source type name, a full .NET type name, to the display name of the
        /// connector data source whose type has exactly that FullName. Any failure in the lookup is
        /// swallowed, including a null connector making the loop throw, and the fixed fallbacks
        /// below are used instead.
        /// </summary>
        public static string GetDataSourceType(string type)
        {
            try
            {
                // FindConnector is given the full type name and is expected to return the
                // connector that owns it. The loop then picks the matching data source within that
                // connector.
                Connector c = SessionFactory.GetConnectors().FindConnector(type);
                foreach (ConnectorDataSource ds in c.DataSources)
                {
                    if (ds.Type.FullName == type)
                    {
                        return ds.Name;
                    }
                }
            }
            catch
            {
                // do nothing, just do not return name
            }
            // Multi-source maps have no single connector entry, so they are recognised by the type
            // name suffix. Any other unresolved type shows as "missing".
            if (type.EndsWith("MultiDataSource"))
                return "Multi Data Source";
            return "missing";
        }

        /// <summary>
        /// Works like GetDataSourceType but searches the connector's destinations. There is no
        /// multi-destination special case, so every unresolved type gives "missing".
        /// </summary>
        public static string GetDestinationType(string type)
        {
            try
            {
                Connector c = SessionFactory.GetConnectors().FindConnector(type);
                foreach (ConnectorDestination d in c.Destinations)
                {
                    if (d.Type.FullName == type)
                    {
                        return d.Name;
                    }
                }
            }
            catch
            {

                // do nothing, just do not return name
            }
            return "missing";
        }

        /// <summary>
        /// Loads the option flags of one map together with the full list of integration groups for
        /// a picker. If the map row cannot be read, every option falls back to false or empty.
        /// </summary>
        public static MapOptionsModel GetMapOptions(string id)
        {
            MapOptionsModel model = new MapOptionsModel();
            model.IntegrationGroups = new List<KeyValuePair<string, string>>();
            foreach (IntegrationGroup ig in EntityBase.GetList<IntegrationGroup>())
            {
                model.IntegrationGroups.Add(new KeyValuePair<string, string>(ig.Id.ToString(), ig.IntegrationGroupName));
            }
            // "None" is placed first and carries Guid.Empty as its key. This matches the
            // Guid.Empty group id that is assigned when the options cannot be read.
            model.IntegrationGroups.Insert(0,new KeyValuePair<string, string>(Guid.Empty.ToString(), "None"));
            var sb = new StringBuilder();
            // The select column order fixes the positions read below: 0 LogErrors, 1 LogSource, 2
            // LogSuccess, 3 LogXml, 4 ReturnSuccessIfNoData, 5 ReturnFailIfNoData, 6 Owner, 7
            // RunMapAsUser, 8 IntegrationGroupId, 9 LogDebugSchedule, 10 LogDebugWebService.
            sb.Append("select LogErrors, LogSource, LogSuccess, LogXml, ReturnSuccessIfNoData, ReturnFailIfNoData, Owner, RunMapAsUser, IntegrationGroupId, LogDebugSchedule, LogDebugWebService ");
            sb.AppendFormat("from Map where MapId = '{0}'", EscapeSql(id));
            var list = EntityBase.ReturnSQLResults(sb.ToString());
            try
            {
                // Each model property takes the value at the position of its source column, so
                // AllowAnyone comes from RunMapAsUser and NoDataFail from ReturnFailIfNoData.
                model.AllowAnyone = Convert.ToBoolean(list[7]);
                model.Owner = list[6].ToString();
                model.IntegrationGroup = list[8].ToString();
                model.NoDataFail = Convert.ToBoolean(list[5]);
                model.NoDataSuccess = Convert.ToBoolean(list[4]);
                model.LogErrors = Convert.ToBoolean(list[0]);
                model.LogErrorSource = Convert.ToBoolean(list[1]);
                model.LogSuccess = Convert.ToBoolean(list[2]);
                model.LogXml = Convert.ToBoolean(list[3]);
                model.LogScheduled = Convert.ToBoolean(list[9]);
                model.LogWebService = Convert.ToBoolean(list[10]);
            }
            catch
            {
                // Any exception while reading or converting a value lands here. The whole model is
                // reset, including properties that were already assigned before the failure.
                model.AllowAnyone = false;
                model.Owner = String.Empty;
                model.IntegrationGroup = Guid.Empty.ToString();
                model.NoDataFail = false;
                model.NoDataSuccess = false;
                model.LogErrors = false;
                model.LogErrorSource = false;
                model.LogSuccess = false;
                model.LogXml = false;
                model.LogScheduled = false;
                model.LogWebService = false;
            }
            return model;
        }

        /// <summary>
        /// Loads the map for the current user and lists the source columns set on one of its lines,
        /// sorted by column name.
        /// </summary>
        public static IList<MapDataColumnModel> GetDataColumnsByMapLine(string id, string lineTechnical)
        {
            // First throws InvalidOperationException when no line has this technical name, so
            // callers must pass a name that exists on the map.
            MapLine line = Map.Get(id, Map.SecurityCheck.OnlySpecifiedUser, false, Map.MapRunType.Manual).Lines.First(t => t.TechnicalName == lineTechnical);
            string errors = string.Empty;
            // The call builds the line's ColumnSettings before they are read. Any text it writes
            // into errors is ignored here.
            line.GetColumnSettings(true, ref errors);
            return line.ColumnSettings.Select(col => new MapDataColumnModel
            { 
                Id = col.Column.Id.ToString(), 
                Name = col.Column.Name, 
                IsGrouped = col.Grouped,
                AggFunction = col.AggregateFunction.ToString(),
                ColumnType = col.ColumnTypeName
            }).ToList().OrderBy(t => t.Name).ToList();
        }

        /// <summary>
        /// Lists the destination parameters of one map line in their processing order, along with
        /// the source column each is mapped to.
        /// </summary>
        public static IList<MapDestinationColumnModel> GetDestinationColumnsByMapLine(string id, string lineTechnical)
        {
            MapLine line = Map.Get(id, Map.SecurityCheck.OnlySpecifiedUser, false, Map.MapRunType.Manual).Lines.First(t => t.TechnicalName == lineTechnical);
            string errors = string.Empty;
            // The parameters must be loaded first, because line.Parameters is read straight
            // afterwards.
            line.GetParameters(ref errors);
            return line.Parameters.Select(param => new MapDestinationColumnModel 
            { 
                Id = param.Id.ToString(),
                Name = param.Name,
                TechnicalName = param.TechnicalValue,
                DataType = param.TypeString,
                ColumnType = param.ColumnSettingColumnType.ToString(),
                ColumnName = param.ColumnSettingColumnName,
                Sequence = param.ProcessingOrder,
                Required = param.IsRequired
            }).ToList().OrderBy(t => t.Sequence).ToList();
        }

        /// <summary>
        /// Builds the editor model for one map line. If no line has the given technical name, the
        /// model still comes back, with Guid.Empty as its id and empty column arrays, so the page
        /// can render an unmapped line.
        /// </summary>
        public static MapLineModel GetMapLineByMapByTechnical(string mapId, string technicalName, string technicalValue)
        {
            Map map = Map.Get(mapId, Map.SecurityCheck.OnlySpecifiedUser, false, Map.MapRunType.Manual);
            var m = new MapLineModel();
            m.Id = Guid.Empty.ToString();
            m.MapId = mapId;
            m.MapDescription = map.MapDescription;
            m.AvailableColumns = new MapAvailableColumnModel[0];
            m.TargetColumns = new MapDestinationColumnModel[0];
            m.SourceColumns = new MapDataColumnModel[0];
            // Only the technical name picks the line. The technicalValue argument takes no part in
            // the match.
            if (map.Lines.Any(t => t.TechnicalName == technicalName))
            {
                MapLine line = map.Lines.First(t => t.TechnicalName == technicalName);
                m.TechnicalName = line.TechnicalName;
                m.TechnicalValue = line.TechnicalValue;
                m.Id = line.Id.ToString();
                m.Name = line.Description;
                m.UpdateIfExists = line.UpdateIfExists;
                m.UpdateBlanks = line.UpdateBlanks;
                m.ForDelete = line.ForDelete;
                string errors = string.Empty;
                line.GetColumnSettings(true, ref errors);
                line.GetParameters(ref errors);
                m.SourceColumns = line.ColumnSettings.Select(col => new MapDataColumnModel
                {
                    Id = col.Column.Id.ToString(), 
                    Name = col.ColumnName, 
                    IsGrouped = col.Grouped,
                    AggFunction = col.AggregateFunction.ToString(),
                    ColumnType = col.ColumnTypeName
                }).ToArray();
                
                // Each target parameter carries its option list from the destination. The display
                // text joins both values, so display "Open" with return value "1" shows as "Open
                // (1)".
                m.TargetColumns = line.Parameters.Select(parameter => new MapDestinationColumnModel
                {
                    Id = parameter.Id.ToString(),
                    Name = parameter.Name,
                    TechnicalName = parameter.TechnicalName,
                    TechnicalValue = parameter.TechnicalValue,
                    DataType = parameter.TypeString,
                    ColumnType = parameter.ColumnSettingColumnType.ToString() ?? string.Empty,
                    ColumnName = parameter.ColumnSettingColumnName ?? string.Empty,
                    Sequence = parameter.Number,
                    Required = parameter.IsRequired,
                    ListItems = line.Map.Destination.HandleGetParameterOptions(parameter).Select(option => new MapDestinationColumnOptionModel
                    {
                        DisplayName = option.DisplayValue + " (" + option.ReturnValue + ")",
                        IsDefault = option.IsDefault,
                        ReturnValue = option.ReturnValue,
                        MappedValue = option.ReturnValueColumnName
                    }).ToArray(),
                }).ToArray();

                // The columns offered for mapping come from the connector of the map's
                // destination, not from the map's own source columns.
                m.AvailableColumns = SessionFactory.GetConnectors().ConnectorColumns(map.Destination.Connector).Select(col => new MapAvailableColumnModel
                {
                    ColumnName = col.DisplayName,
                    ColumnType = col.ColumnType.ToString(),
                }).ToArray();
            }
            return m;
        }

        /// <summary>
        /// Applies the editor's flags and column choices to the matching map line and saves the
        /// whole map. It always returns an empty string, and failures surface as exceptions.
        /// </summary>
        public static string SaveMapLineModel(MapLineModel model)
        {
            Map map = Map.Get(model.MapId, Map.SecurityCheck.OnlySpecifiedUser, false, Map.MapRunType.Manual);
            // Unlike the loader, the line is matched on both technical name and technical value.
            // First throws if no line has that pair.
            MapLine line = map.Lines.First(t => t.TechnicalName == model.TechnicalName && t.TechnicalValue == model.TechnicalValue);
            //rebuild all settings for the column
            string errors = string.Empty;
            line.GetColumnSettings(true, ref errors); //these two calls insurs base record exists in child table
            line.GetParameters(ref errors);

            line.UpdateIfExists = model.UpdateIfExists;
            line.UpdateBlanks = model.UpdateBlanks;
            line.ForDelete = model.ForDelete;

            // Only target columns whose technical name matches an existing parameter are applied,
            // and the others are skipped. An existing mapping is never removed here, only created
            // or replaced.
            foreach(MapDestinationColumnModel col in model.TargetColumns)
            {
                //match on technical name to an existing parameter
                if(line.Parameters.Any(t => t.TechnicalName == col.TechnicalName))
                {
                    PelroTec.Engine.Entities.MapLineParameter param = line.Parameters.First(t => t.TechnicalName == col.TechnicalName);
                    // A parameter with no column setting gets one only when the chosen ColumnName
                    // names a source column on the map. Otherwise it stays unmapped.
                    if(param.ColumnSetting == null) //it was new
                    {
                        //only save if there is a source column
                        if(line.Map.Columns.Any(t => t.Name == col.ColumnName))
                        {
                            //get the source column
                            var column = line.Map.Columns.First(t => t.Name == col.ColumnName);
                            var cs = new ColumnSetting(line, column);
                            param.ColumnSetting = cs;
                        }
                    }
                    else if ((param.ColumnSettingColumnName != col.ColumnName) && line.Map.Columns.Any(t => t.Name == col.ColumnName))
                    {
                        // Reached when the parameter already has a setting and its column name
                        // differs from the model's ColumnName. A fresh ColumnSetting for the
                        // named source column then replaces the old one.
                        var column = line.Map.Columns.First(t => t.Name == col.ColumnName);
                        var cs = new ColumnSetting(line, column);
                        param.ColumnSetting = cs;
                    }
                }
            }
            // Every change above stays in memory until this save persists the whole map.
            map.Save();
            return string.Empty;
        }

        /// <summary>
        /// Projects every stored DateColumn into a model, with no filtering by map or user.
        /// </summary>
        public static IList<DateColumnModel> GetDateColumnList()
        {
            return EntityBase.GetList<DateColumn>().Select(column => new DateColumnModel
            {
                Id = column.Id.ToString(),
                Culture = column.Culture,
                ExpectedFormat = column.ExpectedFormat,
                SourceColumn = column.SourceColumn,
                TargetFormat = column.TargetFormat
            }).ToList();
        }

        /// <summary>
        /// Builds the map page model for the current user. If Map.Get returns null, an empty
        /// MapModel is returned instead.
        /// </summary>
        public static MapModel GetMapModel(string id)
        {
            Map map = Map.Get(id, Map.SecurityCheck.OnlySpecifiedUser, false, Map.MapRunType.Manual);
            if (map != null)
            {
                // The type fields keep only the text after the last dot, lower-cased, so
                // "A.B.OdbcDataSource" becomes "odbcdatasource". A name without a dot gives
                // LastIndexOf -1, so the whole name is kept.
                var x = new MapModel
                {
                    MapId = map.Id,
                    MapDescription = map.MapDescription,
                    MapDetail = "",
                    DataSourceType = map.DataSourceType.Substring(map.DataSourceType.LastIndexOf(".", StringComparison.Ordinal) + 1).ToLower(),
                    DataSource = GetDataSource(map),
                    DestinationType = map.DestinationType.Substring(map.DestinationType.LastIndexOf(".", StringComparison.Ordinal) + 1).ToLower(),
                    Destination = GetDestination(map),
                    Tasks = map.Tasks.Select(t => new TaskModel
                    {
                        Id = t.Id,
                        TaskName = t.TaskName,
                        TaskType = t.TaskType
                    }).ToArray()
                };
                // The first two steps are blanked, then all eight are filled in order, each from
                // the one before it.
                x.Puzzle1 = string.Empty;
                x.Puzzle2 = string.Empty;
                // For a map with a data source, at least one line and a destination but no tasks,
                // the chain gives datasource, mapping, destination, then "final" for steps four to
                // eight. GetNext maps "final" to "final", so every step after the end repeats it.
                x.Puzzle1 = GetNext(string.Empty, map);
                x.Puzzle2 = GetNext(x.Puzzle1, map);
                x.Puzzle3 = GetNext(x.Puzzle2, map);
                x.Puzzle4 = GetNext(x.Puzzle3, map);
                x.Puzzle5 = GetNext(x.Puzzle4, map);
                x.Puzzle6 = GetNext(x.Puzzle5, map);
                x.Puzzle7 = GetNext(x.Puzzle6, map);
                x.Puzzle8 = GetNext(x.Puzzle7, map);
                return x;
            }
            // An empty model carries no steps, so the page must cope with null step values.
            return new MapModel();
        }

        /// <summary>
        /// Returns up to cnt recent runs for one source type, newest end time first. Each row is
        /// handed whole to RecentMapRunItemModel, which reads it by position.
        /// </summary>
        public static IList<RecentMapRunItemModel> GetRecentMapRuns(int cnt, string type)
        {
            var sb = new StringBuilder();
            if (((PelroTec.Engine.Security.PelroTecPrincipal)HttpContext.Current.User).IsAdmin)
            {
                // cnt is an int, so the formatting only ever puts digits into the TOP clause. The
                // admin query takes EndTime as the fourth column and leaves the user name null
                // when no user matches.
                sb.AppendFormat("select top {0} MapId, Successful, MapRunType, EndTime, RunNumber, ErrorsSaved, TraceRecords, m.UserId, u.AdUser from MapRunActivity m ",cnt);
                sb.AppendFormat("left join [User] u on u.UserId = m.UserId ");
                sb.AppendFormat("where MapSourceType = '{0}' order by EndTime desc", EscapeSql(type));
            }
            else
            {
                // The non-admin query also takes EndTime as the fourth column and orders by it.
                // A missing user shows as 'unknown'.
                sb.AppendFormat("select top {0} ma.MapId, ma.Successful, ma.MapRunType, ma.EndTime, ma.RunNumber, ma.ErrorsSaved, ma.TraceRecords, ma.UserId, isnull(u.AdUser,'unknown') ", cnt);
                sb.AppendFormat("from MapRunActivity ma ");
                sb.AppendFormat("inner join Map m on m.MapId = ma.MapId ");
                sb.AppendFormat("left join MapPermission mp on mp.Map = ma.MapId and Access = 1 and mp.UserId  = '{0}' ", EscapeSql(((PelroTec.Engine.Security.PelroTecPrincipal)HttpContext.Current.User).UserId));
                sb.AppendFormat("left join [User] u on u.UserId = ma.UserId ");
                sb.AppendFormat("where ma.MapSourceType = '{0}'", EscapeSql(type));
                sb.AppendFormat("and (m.AllowAnyRun = 1 or isnull(mp.Access,0) = 1) ");
                sb.AppendFormat("order by EndTime desc ");
            }
            // Each result row is an object array, which the cast relies on.
            return EntityBase.ReturnSQLResults(sb.ToString()).Cast<object[]>().Select(obj => new RecentMapRunItemModel(obj)).ToList();
        }

        /// <summary>
        /// Fills dashboard widgets from the MapRunActivity rows whose StartTime falls on today. The
        /// day and week flags choose whether the query runs, and mr, smr, rsp, pr, re and rp choose
        /// which widgets are set.
        /// </summary>
        public static IList<StatisticsWidgetModel> GetStatistics(bool day, bool week, bool month, bool year, bool mr, bool smr, bool rsp, bool pr, bool re, bool rp, bool rtr, bool cr, bool br, bool mrc, bool smrc)
        {
            // The widgets are found again below by exact description text, so renaming one here
            // means changing every lookup string to match.
            var dataList = new List<StatisticsWidgetModel>() {
                new StatisticsWidgetModel("Map Runs"),
                new StatisticsWidgetModel("Successful Map Runs"),
                new StatisticsWidgetModel("Run Success Percentage"),
                new StatisticsWidgetModel("Processed Records"),
                new StatisticsWidgetModel("Successful Records"),
                new StatisticsWidgetModel("Record Success Percentage"),
                new StatisticsWidgetModel("Realtime Map Runs"),
                new StatisticsWidgetModel("Change Map Runs"),
                new StatisticsWidgetModel("Bulk Map Runs"),
                new StatisticsWidgetModel("Manual Map Runs"),
                new StatisticsWidgetModel("Scheduled Map Runs")
                };

            StringBuilder sb = new StringBuilder();
            // The query runs only if at least one of the figures it feeds has been asked for.
            if (day && (mr || rsp || pr || re || smr || rp) )
            {
                sb.Append("select count(distinct MapId), isnull(sum(Successful),0), isnull(sum(RecordCount),0), isnull(sum(ErrorCount),0) from MapRunActivity ");
                // DateDiff from day 0 and back gives today's midnight. One day later minus one
                // second gives 23:59:59, so the range covers today only.
                sb.Append(" where StartTime between DateAdd(dd, DateDiff(dd,0,getdate()),0) and DateAdd(ss, -1, (DateAdd(dd,datediff(dd,0,getdate()),1)))");
                var list = EntityBase.ReturnSQLResults(sb.ToString());
                foreach (object[] o in list)
                {
                    if (mr) dataList.First(t => t.description == "Map Runs").today = Convert.ToInt32(o[0]);
                    if (smr) dataList.First(t => t.description == "Successful Map Runs").today = Convert.ToInt32(o[1]);
                    // Integer arithmetic on counts from the same row: 7 successful runs over a
                    // count of 9 gives 700 / 9 = 77.
                    if (rsp) dataList.First(t => t.description == "Run Success Percentage").today = Convert.ToInt32(o[0]) == 0 ? 0 : (Convert.ToInt32(o[1]) * 100) / Convert.ToInt32(o[0]);
                    if (pr) dataList.First(t => t.description == "Processed Records").today = Convert.ToInt32(o[2]);
                    if (re) dataList.First(t => t.description == "Successful Records").today = Convert.ToInt32(o[2]) - Convert.ToInt32(o[3]);
                    // Successful records are processed records minus errors. With 200 records and
                    // 15 errors that is 185, and 185 * 100 / 200 = 92.
                    if (rp) dataList.First(t => t.description == "Record Success Percentage").today = Convert.ToInt32(o[2]) == 0 ? 0 : ((Convert.ToInt32(o[2]) - Convert.ToInt32(o[3])) * 100) / Convert.ToInt32(o[2]);
                }
                if (rtr) sb.Clear();
            }
            // Runs the same query over the same window and writes the same today values as the day
            // block. When both flags are set, the second result overwrites the first.
            if (week && (mr || rsp || pr || re || smr || rp) )
            {
                sb.Clear();
                sb.Append("select count(distinct MapId), isnull(sum(Successful),0), isnull(sum(RecordCount),0), isnull(sum(ErrorCount),0) from MapRunActivity ");
                sb.Append(" where StartTime between DateAdd(dd, DateDiff(dd,0,getdate()),0) and DateAdd(ss, -1, (DateAdd(dd,datediff(dd,0,getdate()),1)))");
                var list = EntityBase.ReturnSQLResults(sb.ToString());
                foreach (object[] o in list)
                {
                    if(mr) dataList.First(t => t.description == "Map Runs").today = Convert.ToInt32(o[0]);
                    if(smr) dataList.First(t => t.description == "Successful Map Runs").today = Convert.ToInt32(o[1]);
                    if(rsp) dataList.First(t => t.description == "Run Success Percentage").today = Convert.ToInt32(o[0]) == 0 ? 0 : (Convert.ToInt32(o[1]) * 100) / Convert.ToInt32(o[0]);
                    if (pr) dataList.First(t => t.description == "Processed Records").today = Convert.ToInt32(o[2]);
                    if (re) dataList.First(t => t.description == "Successful Records").today = Convert.ToInt32(o[2]) - Convert.ToInt32(o[3]);
                    if (rp) dataList.First(t => t.description == "Record Success Percentage").today = Convert.ToInt32(o[2]) == 0 ? 0 : ((Convert.ToInt32(o[2]) - Convert.ToInt32(o[3])) * 100) / Convert.ToInt32(o[2]);
        
                }
                if (rtr) sb.Clear();
            }
            return dataList;
        }

        /// <summary>
        /// Returns every run in MapRunActivity with its map description, newest start first, in the
        /// row layout that RecentMapRunItemModel reads.
        /// </summary>
        public static IList<RecentMapRunItemModel> GetRunHistory()
        {
            var sb = new StringBuilder();
            if (((PelroTec.Engine.Security.PelroTecPrincipal)HttpContext.Current.User).IsAdmin)
            {
                // The ProcessErrors join is matched on both map and run number, and a run with no
                // error row reports 0.
                sb.Append("select a.MapId, a.Successful, a.MapRunType, a.EndTime, a.RunNumber, isnull(pe.ErrorCount,0), a.TraceRecords, a.UserId, u.AdUser, m.MapDescription, a.MapSourceType, a.RecordCount, a.ErrorCount from MapRunActivity a ");
                sb.Append("inner join Map m on m.MapId = a.MapId left join [User] u on u.UserId = a.UserId ");
                sb.Append("left join ProcessErrors pe on pe.MapId = a.MapId and a.RunNumber = pe.RunNumber ");
                sb.Append("order by StartTime desc");
            }
            else
            {
                sb.Append("select a.MapId, a.Successful, a.MapRunType, a.EndTime, a.RunNumber, isnull(pe.ErrorCount,0), a.TraceRecords, a.UserId, u.AdUser, m.MapDescription, a.MapSourceType, a.RecordCount, a.ErrorCount from MapRunActivity a ");
                sb.Append("inner join Map m on m.MapId = a.MapId ");
                sb.Append("left join ProcessErrors pe on pe.MapId = a.MapId and a.RunNumber = pe.RunNumber ");
                sb.AppendFormat("left join MapPermission mp on mp.Map = m.MapId and Access = 1 and mp.UserId = '{0}' ", EscapeSql(((PelroTec.Engine.Security.PelroTecPrincipal)HttpContext.Current.User).UserId));
                // The user join is an inner join for non-admins, so their history leaves out runs
                // whose user id matches no User row. The admin query keeps those runs through a
                // left join.
                sb.Append("inner join [User] u on u.UserId = a.UserId ");
                sb.Append("where m.AllowAnyRun = 1 or isnull(mp.Access, 0) = 1 ");
                sb.Append("order by StartTime desc ");
            }
            return EntityBase.ReturnSQLResults(sb.ToString()).Cast<object[]>().Select(obj => new RecentMapRunItemModel(obj)).ToList();
        }
        
        /// <summary>
        /// Turns the map's stored data source JSON into a typed model for the page. Only the
        /// generic ODBC data source has a model, and every other type gives null.
        /// </summary>
        private static object GetDataSource(Map map)
        {
            //1. get the correct connector obj
            //2. use the to the proper methods to convert dataSource to object to match friendly type
            string type = map.DataSourceType.ToLower();
            // The stored type name is lower-cased before matching, so the lower-case case label
            // matches it whatever the stored casing.
            switch (type)
            {
                case "lanlera.pelrotec.connectors.generic.odbcdatasource":
                    return JsonConvert.DeserializeObject(map.DataSource.GetDataSourceJson(), typeof(Models.OdbcDataSourceModel));
            }
            return null;
        }

        /// <summary>
        /// Same approach for destinations. Only the Dynamics GP destination is deserialized, and
        /// any other type gives null.
        /// </summary>
        private static object GetDestination(Map map)
        {
            string type = map.DestinationType.ToLower();
            switch (type)
            {
                case "lanlera.pelrotec.connectors.microsoft.dynamics.gp.msgpdestination":
                    return JsonConvert.DeserializeObject(map.Destination.GetDestinationJson(), typeof(Models.MsGpDestinationModel)) as MsGpDestinationModel;
            }
            return null;
        }

        /// <summary>
        /// Lists the destination's default lines and marks which are already mapped. A mapped line
        /// reports the id of the map's own line, matched on technical name, technical value and
        /// description, and an unmapped line keeps the default line's id. Any exception leaves the
        /// list as built so far.
        /// </summary>
        private static AvailableLinesModel[] GetMapLines(Map map)
        {
            List<AvailableLinesModel> ret = new List<AvailableLinesModel>();
            try
            {
                ret.AddRange(map.Destination.HandleGetDefaultDestinationLines().Select(line => new AvailableLinesModel
                {
                    Id = map.Lines.Any(t => t.TechnicalName == line.TechnicalName && t.TechnicalValue == line.TechnicalValue && t.Description == line.Description) ? map.Lines.First(t => t.TechnicalName == line.TechnicalName && t.TechnicalValue == line.TechnicalValue && t.Description == line.Description).Id.ToString() : line.Id.ToString(),//this line only pulls default mapLines
                    Name = line.Description,
                    TechnicalName = line.TechnicalName,
                    TechnicalValue = line.TechnicalValue,
                    Mapped = map.Lines.Any(t => t.TechnicalName == line.TechnicalName && t.TechnicalValue == line.TechnicalValue && t.Description == line.Description)
                }));
            }
            catch
            {
            }
            return ret.ToArray();
        }

        /// <summary>
        /// Returns the setup step that follows current, in the fixed order mappre, datasource,
        /// datachecks, mapping, docpre, destination, docpost, mappost, final. A step is skipped
        /// unless the map has what it stands for. Each case starts testing at the step after
        /// current and repeats the rest of the chain, so a change to the order or to a step's test
        /// must be made in every case below.
        /// </summary>
        private static string GetNext(string current, Map map)
        {
            switch(current)
            {
                // An empty string starts the chain at mappre, which applies when an
                // ImportStagingPreProcessing task exists. After it come datasource (a data source
                // is set), datachecks (a DataSourcePreProcessing task), mapping (at least one
                // line), docpre (a DataChecksPreProcessing task), destination (a destination is
                // set), docpost (a DocumentPreProcessing or ImportDocumentPostProcessing task) and
                // mappost (an ImportMapPostProcessing or MapPostProcessing task).
                case "":
                    if(!map.Tasks.Any(t => t.TaskType == TaskBase.TaskTypes.MapPre))
                    {
                        if(map.DataSource == null)
                        {
                            if(!map.Tasks.Any(t => t.TaskType == TaskBase.TaskTypes.MapDataCheck))
                            {
                                if(map.Lines.Count <= 0)
                                {
                                    if (!map.Tasks.Any(t => t.TaskType == TaskBase.TaskTypes.DocumentPre))
                                    {
                                        if (map.Destination == null)
                                        {
                                            if (!map.Tasks.Any(t => t.TaskType == TaskBase.TaskTypes.DocumentPostSuccess || t.TaskType == TaskBase.TaskTypes.DocumentPostFailure))
                                            {
                                                if (!map.Tasks.Any(t => t.TaskType == TaskBase.TaskTypes.MapPostSuccess || t.TaskType == TaskBase.TaskTypes.MapPostFailure))
                                                {
                                                    return "final";
                                                }
                                                return "mappost";
                                            }
                                            return "docpost";
                                        }
                                        return "destination";
                                    }
                                    return "docpre";
                                }
                                return "mapping";
                            }
                            return "datachecks";
                        }
                        return "datasource";
                    }
                    return "mappre";
                // Each later case drops the tests for the steps up to and including itself. After
                // "mappre" the next candidate is datasource.
                case "mappre":
                    if (map.DataSource == null)
                    {
                        if (!map.Tasks.Any(t => t.TaskType == TaskBase.TaskTypes.MapDataCheck))
                        {
                            if (map.Lines.Count <= 0)
                            {
                                if (!map.Tasks.Any(t => t.TaskType == TaskBase.TaskTypes.DocumentPre))
                                {
                                    if (map.Destination == null)
                                    {
                                        if (!map.Tasks.Any(t => t.TaskType == TaskBase.TaskTypes.DocumentPostSuccess || t.TaskType == TaskBase.TaskTypes.DocumentPostFailure))
                                        {
                                            if (!map.Tasks.Any(t => t.TaskType == TaskBase.TaskTypes.MapPostSuccess || t.TaskType == TaskBase.TaskTypes.MapPostFailure))
                                            {
                                                return "final";
                                            }
                                            return "mappost";
                                        }
                                        return "docpost";
                                    }
                                    return "destination";
                                }
                                return "docpre";
                            }
                            return "mapping";
                        }
                        return "datachecks";
                    }
                    return "datasource";
                case "datasource":
                    if (!map.Tasks.Any(t => t.TaskType == TaskBase.TaskTypes.MapDataCheck))
                    {
                        if (map.Lines.Count <= 0)
                        {
                            if (!map.Tasks.Any(t => t.TaskType == TaskBase.TaskTypes.DocumentPre))
                            {
                                if (map.Destination == null)
                                {
                                    if (!map.Tasks.Any(t => t.TaskType == TaskBase.TaskTypes.DocumentPostSuccess || t.TaskType == TaskBase.TaskTypes.DocumentPostFailure))
                                    {
                                        if (!map.Tasks.Any(t => t.TaskType == TaskBase.TaskTypes.MapPostSuccess || t.TaskType == TaskBase.TaskTypes.MapPostFailure))
                                        {
                                            return "final";
                                        }
                                        return "mappost";
                                    }
                                    return "docpost";
                                }
                                return "destination";
                            }
                            return "docpre";
                        }
                        return "mapping";
                    }
                    return "datachecks";
                case "datachecks":
                    if (map.Lines.Count <= 0)
                    {
                        if (!map.Tasks.Any(t => t.TaskType == TaskBase.TaskTypes.DocumentPre))
                        {
                            if (map.Destination == null)
                            {
                                if (!map.Tasks.Any(t => t.TaskType == TaskBase.TaskTypes.DocumentPostSuccess || t.TaskType == TaskBase.TaskTypes.DocumentPostFailure))
                                {
                                    if (!map.Tasks.Any(t => t.TaskType == TaskBase.TaskTypes.MapPostSuccess || t.TaskType == TaskBase.TaskTypes.MapPostFailure))
                                    {
                                        return "final";
                                    }
                                    return "mappost";
                                }
                                return "docpost";
                            }
                            return "destination";
                        }
                        return "docpre";
                    }
                    return "mapping";
                case "mapping":
                    if (!map.Tasks.Any(t => t.TaskType == TaskBase.TaskTypes.DocumentPre))
                    {
                        if (map.Destination == null)
                        {
                            if (!map.Tasks.Any(t => t.TaskType == TaskBase.TaskTypes.DocumentPostSuccess || t.TaskType == TaskBase.TaskTypes.DocumentPostFailure))
                            {
                                if (!map.Tasks.Any(t => t.TaskType == TaskBase.TaskTypes.MapPostSuccess || t.TaskType == TaskBase.TaskTypes.MapPostFailure))
                                {
                                    return "final";
                                }
                                return "mappost";
                            }
                            return "docpost";
                        }
                        return "destination";
                    }
                    return "docpre";
                case "docpre":
                    if (map.Destination == null)
                    {
                        if (!map.Tasks.Any(t => t.TaskType == TaskBase.TaskTypes.DocumentPostSuccess || t.TaskType == TaskBase.TaskTypes.DocumentPostFailure))
                        {
                            if (!map.Tasks.Any(t => t.TaskType == TaskBase.TaskTypes.MapPostSuccess || t.TaskType == TaskBase.TaskTypes.MapPostFailure))
                            {
                                return "final";
                            }
                            return "mappost";
                        }
                        return "docpost";
                    }
                    return "destination";
                case "destination":
                    if (!map.Tasks.Any(t => t.TaskType == TaskBase.TaskTypes.DocumentPostSuccess || t.TaskType == TaskBase.TaskTypes.DocumentPostFailure))
                    {
                        if (!map.Tasks.Any(t => t.TaskType == TaskBase.TaskTypes.MapPostSuccess || t.TaskType == TaskBase.TaskTypes.MapPostFailure))
                        {
                            return "final";
                        }
                        return "mappost";
                    }
                    return "docpost";
                case "docpost":
                    if (!map.Tasks.Any(t => t.TaskType == TaskBase.TaskTypes.MapPostSuccess || t.TaskType == TaskBase.TaskTypes.MapPostFailure))
                    {
                        return "final";
                    }
                    return "mappost";
                // mappost is the last optional step, so "final" always follows it.
                case "mappost":
                    return "final";
                // "final" and any unknown name fall here, which is why GetMapModel's later steps
                // all repeat "final".
                default:
                    return "final";
            }
            
        }

        /// <summary>
        /// Returns a relative path to the icon of the connector data source whose type has exactly
        /// this full name. Any failure falls back to the multi-source icon or the unknown-source
        /// icon.
        /// </summary>
        private static string GetDataSourceIcon(string source)
        {
            try
            {
                Connector c = SessionFactory.GetConnectors().FindConnector(source);
                foreach (ConnectorDataSource ds in c.DataSources)
                {
                    if (ds.Type.FullName == source)
                    {
                        return "../../images/connector/" + ds.WebUiIcon;
                    }
                }
            }
            catch
            {
            }
            // The suffix test is case-sensitive and runs only after the connector lookup has found
            // nothing.
            if (source.EndsWith("MultiDataSource"))
                return "../../images/connector/multi_source.gif";
            return "../../images/connector/unknown_source.gif";
        }

        /// <summary>
        /// Same lookup for destinations. An unmatched type and a failed lookup both give the
        /// unknown-destination icon.
        /// </summary>
        private static string GetDestinationIcon(string target)
        {
            string path = "../../images/connector/";
            try
            {
                Connector c = SessionFactory.GetConnectors().FindConnector(target);
                foreach (ConnectorDestination d in c.Destinations)
                {
                    if (d.Type.FullName == target)
                    {
                        return path + d.WebUiIcon;
                    }
                }
                return path + "unknown_destination.gif";
            }
            catch
            {
                return path + "unknown_destination.gif";
            }
        }

        /// <summary>
        /// Classifies a stored data source type as "REAL TIME", "CHANGE" or "BULK" from the base
        /// class of the matching connector data source. "UNKNOWN" is returned when no connector
        /// matches and the name lacks the multi-source suffix.
        /// </summary>
        private static string GetSourceType(string source)
        {
            try
            {
                Connector c = SessionFactory.GetConnectors().FindConnector(source);
                foreach (ConnectorDataSource ds in c.DataSources)
                {
                    if (ds.Type.FullName == source)
                    {
                        //source types
                        if (ds.Type.BaseType == typeof(PelroTec.Engine.RealTimeDataSourceAssociationBase))
                            return "REAL TIME";
                        // BaseType is compared for equality, so only direct subclasses are
                        // recognised. A type that derives from one of these bases through another
                        // class is reported as "BULK".
                        if (ds.Type.BaseType == typeof(PelroTec.Engine.ChangeDataSourceBase))
                            return "CHANGE";
                        return "BULK";
                    }
                }
            }
            catch
            {
            }
            // Multi-source maps are always classed as bulk.
            if (source.EndsWith("MultiDataSource"))
                return "BULK";
            return "UNKNOWN";
        }

        /// <summary>
        /// Returns one page of the map's source data for a Kendo grid, with every value converted
        /// to trimmed text. Total counts all rows in the table's default view.
        /// </summary>
        public static MapDataModel GetSourceData(DataSourceRequest request, string mapId)
        {
            Map map = Map.Get(mapId, Map.SecurityCheck.OnlySpecifiedUser, false, Map.MapRunType.Manual);
            DataTable dt;
            // BuildData fills the whole table on every request, and the page is then cut from it
            // in memory.
            map.DataSource.BuildData(out dt);

            MapDataModel ret = new MapDataModel { Total = dt.DefaultView.Count, Errors = string.Empty };
            ret.Data = new List<Dictionary<string, object>>();
            // Kendo pages start at 1, so with Page 3 and PageSize 20 the start is 60 - 20 = 40 and
            // rows 40 to 59 are read.
            int start = (request.Page * request.PageSize) - request.PageSize;
            
            for (int i = start; i < start + request.PageSize; i++)
            {
                var dic = new Dictionary<string, object>();
                foreach (DataColumn column in dt.Columns)
                {
                    // Past the last row no values are added, but the empty dictionary is still
                    // appended. A short last page therefore still holds PageSize entries.
                    if (dt.Rows.Count > i)
                        dic.Add(column.ColumnName, dt.Rows[i][column].ToString().Trim());
                }
                ret.Data.Add(dic);
            }
            return ret;
        }

        /// <summary>
        /// Doubles each single quote so the value fits inside a quoted SQL string literal, turning
        /// O'Brien into O''Brien. A null value becomes an empty string through Convert.ToString.
        /// </summary>
        private static string EscapeSql(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }
    }
}
