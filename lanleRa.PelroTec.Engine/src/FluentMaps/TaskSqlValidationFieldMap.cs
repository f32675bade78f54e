/*
 * Persists one field comparison for a SQL validation task: source and target field, type,
 * operator, grouping and order.
 */
using FluentNHibernate.Mapping;

using NHibernate.Type;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    class TaskSqlValidationFieldMap : ClassMap<TaskSqlValidationField>
    {
        public TaskSqlValidationFieldMap()
        {
            this.Id(m => m.Id);
            this.Map(m => m.SourceField);
            this.Map(m => m.TargetField);
            this.Map(m => m.TargetType);
            this.Map(m => m.Operator);
            this.Map(m => m.Grouping);
            this.Map(m => m.Sequence);
            // Foreign key to the owning validation; many fields can share one.
            this.References(m => m.TaskSqlValidation);
        }
    }
}
