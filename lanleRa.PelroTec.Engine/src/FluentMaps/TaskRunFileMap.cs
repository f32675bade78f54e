/*
 * Adds FilePath and ExitCode columns for the run-file kind of task subclass.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    class TaskRunFileMap : SubclassMap<TaskRunFile>
    {
        public TaskRunFileMap()
        {
            Map(m => m.FilePath);
            Map(m => m.ExitCode);
        }
    }
}
