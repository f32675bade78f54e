/*
 * Stores single per-form option values, each with a current and a default value in ntext columns
 * and a reference to its owning UserFormOption.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    /// <summary>
    ///     The Fluent mapping class for the UserFormOptionDetail Entity
    /// </summary>
    public class UserFormOptionDetailMap : ClassMap<UserFormOptionDetail>
    {
        /// <summary>
        ///     UserFormOptionDetailMap constructor
        /// </summary>
        public UserFormOptionDetailMap()
        {
            // Assigned means NHibernate never generates this key, so callers must set Identifier
            // before saving.
            Id(x => x.Identifier).GeneratedBy.Assigned();
            Map(x => x.DetailValue).CustomType("StringClob").CustomSqlType("ntext");
            Map(x => x.DefaultDetailValue).CustomType("StringClob").CustomSqlType("ntext");
            
            // Cascade.None means saving a detail does not save its option, so the option must
            // already be persisted.
            References(x => x.UserFormOption).Cascade.None();
        }
    }
}
