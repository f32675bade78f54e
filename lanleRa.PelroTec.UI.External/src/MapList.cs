/*
 * Written for the build: one row of the maps grid (FormMaps) and of the recent map runs grid
 * (FormManagement). The queries fill the stored data source and destination type names; the grids
 * show them through the Display properties as the names their connectors give them.
 */
using System;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.UI.External
{
    public class MapList
    {
        public string MapId { get; set; }
        public string MapDescription { get; set; }
        public string DataSourceType { get; set; }
        public string DestinationType { get; set; }
        public DateTime? LastRunDate { get; set; }
        public long RunNumber { get; set; }
        public string Owner { get; set; }
        public string IntegrationGroup { get; set; }
        public bool IsScheduled { get; set; }
        /// <summary>
        /// "Successful" or "Failed" for a map run; empty in the maps grid.
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// The connector's name for the data source type; the stored type name when no registered
        /// connector holds it.
        /// </summary>
        public string DataSourceTypeDisplay
        {
            get
            {
                try
                {
                    foreach (ConnectorDataSource dataSource in SessionFactory.GetConnectors().FindConnector(DataSourceType).DataSources)
                        if (dataSource.Type.FullName == DataSourceType) return dataSource.Name;
                }
                catch
                {
                }
                return DataSourceType;
            }
        }

        /// <summary>
        /// The connector's name for the destination type; the stored type name when no registered
        /// connector holds it.
        /// </summary>
        public string DestinationTypeDisplay
        {
            get
            {
                try
                {
                    foreach (ConnectorDestination destination in SessionFactory.GetConnectors().FindConnector(DestinationType).Destinations)
                        if (destination.Type.FullName == DestinationType) return destination.Name;
                }
                catch
                {
                }
                return DestinationType;
            }
        }
    }
}
