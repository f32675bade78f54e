/*
 * Adds translation settings for a column: the source column, the translation table name, a table
 * option and a default value.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    class TranslationColumnMap : SubclassMap<TranslationColumn>
    {
        public TranslationColumnMap()
        {
            Map(m => m.SourceColumn);
            Map(m => m.TranslationTableName);
            Map(m => m.TableOption);
            Map(m => m.DefaultValue);
        }
    }
}
