/*
 * Builds the map list shown to a user by running raw SQL through EntityBase.ReturnSQLResults and
 * turning each row into a MapListItem. Administrators see every map. Other users see only maps
 * granted to them by MapPermission rows with Access = 1 that are joined to their AdUser. Both
 * queries return the same nine columns in the same order, and the conversion loop reads them by
 * position. MapListItem later resolves display names for its source and destination types through
 * the loaded connectors.
 */
using lanleRa.PelroTec.Engine.Entities;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace lanleRa.PelroTec.Engine.Online
{
    public static class OnlineMapHelper
    {
        public static IList<MapListItem> GetMapList(User user)
        {
            var mapList = new List<MapListItem>();
            IList list;
            // The admin query joins only schedule and integration-group data. The left joins keep
            // maps with no active schedule or no group, and ISNULL turns those into IsScheduled 0
            // and the group name 'None'.
            if (user.IsAdmin)
            {
                var sb = new StringBuilder();
                sb.Append("Select MapId, MapDescription, DataSourceType, DestinationType, LastRunDate, RunNumber, Owner, ISNULL(IntegrationGroupName,'None'), ISNULL(s.Active,0) as IsScheduled ");
                sb.Append("from Map m left join ScheduleMaster s on m.MapId = s.ScheduleMasterId and s.Active = 1 ");
                sb.Append("left join IntegrationGroup g on g.IntegrationGroupId = m.IntegrationGroupId");
                list = EntityBase.ReturnSQLResults(sb.ToString());
            }
            else
            {
                var sb = new StringBuilder();
                sb.Append("Select MapId, MapDescription, DataSourceType, DestinationType, LastRunDate, RunNumber, Owner, ISNULL(IntegrationGroupName,'None'), ISNULL(s.Active,0) as IsScheduled from Map m ");
                sb.Append("inner join MapPermission mp on mp.Map = m.MapId and Access = 1 ");
                // Single quotes in the account name are doubled before it goes into the SQL
                // literal, so ab'c becomes ab''c.
                sb.AppendFormat("inner join [User] u on u.UserId = mp.UserId and u.AdUser  = '{0}' ", user.AdUser.Replace("'","''"));
                sb.Append("left join ScheduleMaster s on m.MapId = s.ScheduleMasterId and s.Active = 1 ");
                sb.Append("left join IntegrationGroup g on g.IntegrationGroupId = m.IntegrationGroupId");
                list = EntityBase.ReturnSQLResults(sb.ToString());
            }

            // Columns are read by index, so each row must follow the SELECT order: id,
            // description, source type, destination type, last run, run number, owner, group,
            // scheduled flag.
            foreach(object[] ob in list)
            {
                var m = new MapListItem()
                {
                    MapId = ob[0].ToString(),
                    MapDescription = ob[1].ToString(),
                    DataSourceType = ob[2].ToString(),
                    DestinationType = ob[3].ToString(),
                    LastRunDate = Convert.ToDateTime(ob[4]),
                    RunNumber = ob[5].ToString(),
                    Owner = ob[6] == null ? "" : ob[6].ToString(),
                    IntegrationGroup = ob[7].ToString(),
                    IsScheduled = Convert.ToBoolean(ob[8])
                };
                // The fixed early sentinel date becomes null so that no run date is shown.
                if(m.LastRunDate == new DateTime(1900,1,1))
                    m.LastRunDate = null;
                mapList.Add(m);
            }
            return mapList;
        }
    }

    public class MapListItem
    {
        public string MapId { get; set; }
        public string MapDescription { get; set; }
        public string DataSourceType { get; set; }
        public string DestinationType { get; set; }
        public string RunNumber { get; set; }
        public bool IsScheduled { get; set;}
        /// <summary>
        /// Finds the connector for the stored type name and returns the friendly name of the data
        /// source whose type's full name matches exactly. Any exception during the lookup is
        /// ignored, and the fallbacks below apply.
        /// </summary>
        public string DataSourceTypeDisplay
        {
            get
            {
                try
                {
                    foreach (var ds in SessionFactory.GetConnectors().FindConnector(DataSourceType).DataSources)
                    {
                        if (ds.Type.FullName == this.DataSourceType)
                            return ds.Name;
                    }
                }
                catch { }

                // An unmatched type name ending in MultiDataSource, such as X.MultiDataSource,
                // reads as 'Multi Data Source'. Every other unmatched name reads as 'missing'.
                if (DataSourceType.EndsWith("MultiDataSource"))
                    return "Multi Data Source";

                return "missing";
            }
        }
        /// <summary>
        /// Same lookup as DataSourceTypeDisplay, but over the connector's destinations and with no
        /// multi-source fallback.
        /// </summary>
        public string DestinationTypeDisplay
        {
            get
            {
                try
                {
                    foreach (var ds in SessionFactory.GetConnectors().FindConnector(DestinationType).Destinations)
                    {
                        if (ds.Type.FullName == this.DestinationType)
                            return ds.Name;
                    }
                }
                catch { }

                return "missing";
            }
        }
        /// <summary>
        /// Nullable so that a sentinel run date can be shown as no date.
        /// </summary>
        public DateTime? LastRunDate { get; set; }
        public string Owner { get; set; }
        public string IntegrationGroup { get; set; }
    }
}
