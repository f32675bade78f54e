/*
 * Stores a workflow process item's MapId as a subclass column under its parent item mapping.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    public class WorkflowProcessItemMapMap : SubclassMap<WorkflowProcessItemMap>
    {
        public WorkflowProcessItemMapMap()
        {
            Map(m => m.MapId);
        }
    }
}
