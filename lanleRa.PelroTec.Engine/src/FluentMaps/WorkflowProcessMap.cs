/*
 * Maps a workflow process with its description, stored as ntext, and its OnFailure and OnSuccess
 * values. Its process items load eagerly with the process, so reading them later needs no open
 * session.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    public class WorkflowProcessMap : ClassMap<WorkflowProcess>
    {
        public WorkflowProcessMap()
        {
            Id(m => m.Id);
            Map(m => m.Description).CustomType("StringClob").CustomSqlType("ntext");
            Map(m => m.OnFailure);
            Map(m => m.OnSuccess);
            HasMany(m => m.ProcessItems).Not.LazyLoad();
        }
    }
}
