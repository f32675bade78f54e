/*
 * Maps UserWebFormOptionDetail, keyed by an Identifier that must be assigned before saving.
 * Selected and default values are ntext large text, with a foreign key back to the owning option.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    public class UserWebFormOptionDetailMap : ClassMap<UserWebFormOptionDetail>
    {
        public UserWebFormOptionDetailMap()
        {
            Id(t => t.Identifier).GeneratedBy.Assigned();
            Map(t => t.SelectedValue).CustomType("StringClob").CustomSqlType("ntext");
            Map(t => t.DefaultValue).CustomType("StringClob").CustomSqlType("ntext");
            References(t => t.UserWebFormOption);
        }
    }
}
