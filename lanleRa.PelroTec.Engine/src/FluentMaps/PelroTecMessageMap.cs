/*
 * Written for the build: maps a program message by its assigned number.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    public class PelroTecMessageMap : ClassMap<PelroTecMessage>
    {
        public PelroTecMessageMap()
        {
            Id(x => x.Id).GeneratedBy.Assigned();
            Map(x => x.Value).CustomType("StringClob").CustomSqlType("ntext");
        }
    }
}
