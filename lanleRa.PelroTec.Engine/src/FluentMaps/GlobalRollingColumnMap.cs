/*
 * Registers GlobalRollingColumn as a subclass mapping with no columns of its own.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    internal class GlobalRollingColumnMap : SubclassMap<GlobalRollingColumn>
    {
        public GlobalRollingColumnMap()
        {
            
        }
    }
}
