/*
 * Maps list items that belong to a Field; the reference needs two columns because a Field is keyed
 * by its node plus its technical name.
 */
using FluentNHibernate;
using FluentNHibernate.Mapping;
using lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.FluentMaps
{
    public class FieldListItemMap : ClassMap<FieldListItem>
    {
        public FieldListItemMap()
        {
            Id(x => x.Id);
            // Column order follows FieldMap's key order, Node first and TechnicalName second, and
            // these names match the key columns of Field's FieldListItem collection.
            References(x => x.Field).Columns("NodeId", "FieldTechnicalName");
            Map(x => x.Description);
            Map(x => x.Value);
            Map(x => x.IsDefault);
        }
    }
}
