/*
 * Written for the build: maps one from/to pair of a translation table; TranslationColumn looks
 * lines up by TranslationTableId and FromValue.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    public class TranslationTableLineMap : ClassMap<TranslationTableLine>
    {
        public TranslationTableLineMap()
        {
            Id(x => x.Id);
            Map(x => x.FromValue);
            Map(x => x.ToValue);
            References(x => x.TranslationTable);
        }
    }
}
