/*
 * Maps the root of the task hierarchy. Each task row holds its type, name, Sequence, outcome
 * settings and flags, and a foreign key to its map, and the task-kind subclass mappings add their
 * own columns.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    class TaskBaseMap : ClassMap<TaskBase>
    {
        public TaskBaseMap()
        {
            Id(m => m.Id);
            Map(m => m.TaskType);
            Map(m => m.TaskName);
            Map(m => m.Sequence);
            Map(m => m.OnFailure);
            Map(m => m.OnSuccess);
            Map(m => m.Success);
            Map(m => m.UsesSourceFields);
            Map(m => m.UsesGlobalVariables);
            Map(m => m.Enable);
            References(m => m.Map);
        }
    }
}
