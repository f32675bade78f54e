/*
 * Adds a ReturnValue column for local constant columns within the column hierarchy.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    class LocalConstantColumnMap : SubclassMap<LocalConstantColumn>
    {
        public LocalConstantColumnMap()
        {
            Map(m => m.ReturnValue);
        }
    }
}
