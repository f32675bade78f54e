/*
 * Adds rolling-column fields: NextNumber, a description, the RollingColumnUsed value and a flag
 * for updating a global variable.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    class RollingColumnBaseMap : SubclassMap<RollingColumnBase>
    {
        public RollingColumnBaseMap()
        {
            Map(m => m.NextNumber);
            Map(m => m.Description);
            Map(m => m.RollingColumnUsed);
            Map(m => m.UpdateGlobalVariable);
        }
    }
}
