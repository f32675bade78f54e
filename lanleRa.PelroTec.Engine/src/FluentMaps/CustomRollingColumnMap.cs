/*
 * Registers the subclass with no columns beyond its base.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    class CustomRollingColumnMap : SubclassMap<CustomRollingColumn>
    {
        public CustomRollingColumnMap()
        {
        }
    }
}
