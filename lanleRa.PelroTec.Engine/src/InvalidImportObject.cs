/*
 * Written for the build: an imported object (map, data source, real-time data source ...) whose
 * tenants or types do not exist on this system, with the tenants to be renamed. The import wizard
 * fills it and the data sources and destinations take it in UpdateDataSource/UpdateDestination.
 */
using System.Collections.Generic;
using lanleRa.PelroTec.Engine.Import;

namespace lanleRa.PelroTec.Engine
{
    public class InvalidImportObject
    {
        public enum ObjectTypes
        {
            Map,
            DataSource,
            Destination,
            RealTime,
            RealTimeDataSource,
            MapType,
            RealTimeDsType,
            TransTableType,
            TenantMapping
        }

        public object ImportObject { get; set; }
        public IList<InvalidTenant> InvalidTenants { get; set; }
        public ObjectTypes ObjectType { get; set; }
    }
}
