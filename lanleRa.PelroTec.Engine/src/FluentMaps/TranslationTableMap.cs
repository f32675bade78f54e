/*
 * Written for the build: maps a translation table under its assigned name (Id) with its lines.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    public class TranslationTableMap : ClassMap<TranslationTable>
    {
        public TranslationTableMap()
        {
            Id(x => x.Id).GeneratedBy.Assigned();
            Map(x => x.Description);
            Map(x => x.DisplayName);
            Map(x => x.PhysicalName);
            HasMany(x => x.Lines);
        }
    }
}
