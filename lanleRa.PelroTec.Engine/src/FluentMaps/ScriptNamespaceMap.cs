/*
 * Maps ScriptNamespace keyed by its namespace string, with the assembly path and system flag as
 * columns.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    internal class ScriptNamespaceMap : ClassMap<ScriptNamespace>
    {
        public ScriptNamespaceMap()
        {
            Id(m => m.NamespaceString);
            Map(m => m.AssemblyPath);
            Map(m => m.IsSystem);
        }
    }
}
