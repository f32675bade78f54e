/*
 * Adds a ReturnValue column for global constant columns within the column hierarchy.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    class GlobalConstantColumnMap : SubclassMap<GlobalConstantColumn>
    {
        public GlobalConstantColumnMap()
        {
            Map(m => m.ReturnValue);
        }
    }
}
