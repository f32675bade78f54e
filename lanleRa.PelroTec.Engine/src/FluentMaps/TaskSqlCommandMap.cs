/*
 * Stores a SQL command task's code as ntext, its return variable and its tenant connection flag.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    class TaskSqlCommandMap : SubclassMap<TaskSqlCommand>
    {
        public TaskSqlCommandMap()
        {
            this.Map(m => m.Code).CustomType("StringClob").CustomSqlType("ntext");
            this.Map(m => m.ReturnVariable);
            this.Map(m => m.UseTenantConnection);
        }
    }
}
