/*
 * Maps a variable's per-map value, its script fields and its override flag. Each row links to one
 * map and to one variable record, and saving a map variable never cascades into that variable.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    public class MapVariableMap : ClassMap<MapVariable>
    {
        public MapVariableMap()
        {
            Id(m => m.Id);
            Map(m => m.Value);
            Map(m => m.OnMapScript);
            Map(m => m.OnPreTaskScript);
            Map(m => m.OnPostTaskScript);
            Map(m => m.OnDocumentScript);
            Map(m => m.IsValueOverriden);
            References(m => m.Map);
            References(m => m.Variable)
                    .Cascade.None();
        }
    }
}
