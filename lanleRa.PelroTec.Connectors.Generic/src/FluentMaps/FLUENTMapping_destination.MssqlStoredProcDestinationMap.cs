/*
 * Maps the stored-procedure destination subclass, adding IseConnectProcedure and DynamicsDB
 * columns to its parent mapping.
 */
using FluentNHibernate;
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.Generic.FluentMaps
{
    public class MssqlStoredProcDestinationMap : SubclassMap<MssqlStoredProcDestination>
    {
        public MssqlStoredProcDestinationMap()
        {
            Map(x => x.IseConnectProcedure);
            Map(m => m.DynamicsDB);
        }
    }
}
