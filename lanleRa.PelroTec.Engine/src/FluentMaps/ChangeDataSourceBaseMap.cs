/*
 * Subclass mapping of ChangeDataSourceBase that adds a Map foreign key, create, update and delete
 * flags, the entity's technical name and description, and an enabled flag.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    internal class ChangeDataSourceBaseMap : SubclassMap<ChangeDataSourceBase>
    {
        public ChangeDataSourceBaseMap()
        {
            References(m => m.Map);
            Map(m => m.ForCreate);
            Map(m => m.ForDelete);
            Map(m => m.ForUpdate);
            Map(m => m.EntityTechnicalName);
            Map(m => m.EntityDescription);
            Map(m => m.Enabled);
        }
    }
}
