/*
 * Adds the file operation columns (Operation, both paths, Overwrite and AppendDateTime) for the
 * I/O kind of task subclass.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    class TaskIOMap : SubclassMap<TaskIo>
    {
        public TaskIOMap()
        {
            Map(m => m.Operation);
            Map(m => m.FromPath);
            Map(m => m.ToPath);
            Map(m => m.Overwrite);
            Map(m => m.AppendDateTime);
        }
    }
}
