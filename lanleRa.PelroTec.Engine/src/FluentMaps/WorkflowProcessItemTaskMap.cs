/*
 * Adds TaskId and Description columns for the task kind of workflow process item, mapped as a
 * subclass of its parent item.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    public class WorkflowProcessItemTaskMap : SubclassMap<WorkflowProcessItemTask>
    {
        public WorkflowProcessItemTaskMap()
        {
            Map(m => m.TaskId);
            Map(m => m.Description);
        }
    }
}
