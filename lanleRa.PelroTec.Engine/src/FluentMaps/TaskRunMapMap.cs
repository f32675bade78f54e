/*
 * Adds the run-map task columns: the RunMapID value, flags for reusing the parent's data source
 * and globals, and a tab display flag.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    class TaskRunMapMap : SubclassMap<TaskRunMap>
    {
        public TaskRunMapMap()
        {
            Map(m => m.RunMapID);
            Map(m => m.UseDataSourceFromParent);
            Map(m => m.UseGlobalsFromParent);
            Map(m => m.ShowInNewProcessTab);
        }
    }
}
