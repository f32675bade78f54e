/*
 * Maps the base of workflow process steps, storing each step's sequence and its success and
 * failure values with a many-to-one link to its workflow process.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    /// <summary>
    ///     The Fluent mapping class for the WorkflowProcessItemBase Entity
    /// </summary>
    public class WorkflowProcessItemBaseMap : ClassMap<WorkflowProcessItemBase>
    {
        /// <summary>
        ///     WorkflowProcessItemBaseMap constructor
        /// </summary>
        public WorkflowProcessItemBaseMap()
        {
            Id(m => m.Id);
            // Sequence is stored as an ordinary column, and nothing in this mapping orders it or
            // makes it unique.
            Map(m => m.Sequence);
            Map(m => m.OnFailure);
            Map(m => m.OnSuccess);

            References(m => m.WorkflowProcess);
        }
    }
}
