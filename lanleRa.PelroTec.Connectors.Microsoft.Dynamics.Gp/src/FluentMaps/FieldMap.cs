/*
 * Maps Field with a composite key of its owning Node and TechnicalName, so one technical name may
 * repeat under different nodes; NHibernate compares such keys through the entity's Equals and
 * GetHashCode.
 */
using FluentNHibernate.Mapping;
using lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.FluentMaps
{
    public class FieldMap : ClassMap<Field>
    {
        public FieldMap()
        {
            CompositeId()
                .KeyReference(x => x.Node)
                .KeyProperty(x => x.TechnicalName);
            // Cascade.None means saving a Field never saves or updates its Node.
            References(x => x.Node).Cascade.None();
            Map(x => x.ParameterNumber);
            Map(x => x.DisplayName);
            Map(x => x.FieldType);
            Map(x => x.Required);
            // Uses the same two column names as FieldListItemMap so both sides share one foreign
            // key; items load eagerly with the field.
            HasMany(x=>x.FieldListItem).KeyColumns.Add("NodeId", "FieldTechnicalName").Not.LazyLoad();
        }
    }
}
