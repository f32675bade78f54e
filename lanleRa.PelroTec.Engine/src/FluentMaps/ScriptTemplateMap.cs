/*
 * Stores named script templates, each a description plus script code in an ntext column, with the
 * name as the primary key.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    /// <summary>
    ///     The FluentNHibernate mapping class for the ScriptTemplate Entity
    /// </summary>
    internal class ScriptTemplateMap : ClassMap<ScriptTemplate>
    {
        /// <summary>
        ///     ScriptTemplateMap constructor
        /// </summary>
        public ScriptTemplateMap()
        {
            Id(m => m.Name);

            Map(m => m.Description);
            // StringClob keeps long scripts from being cut to a normal string length.
            Map(m => m.Code).CustomType("StringClob").CustomSqlType("ntext");
        }
    }
}
