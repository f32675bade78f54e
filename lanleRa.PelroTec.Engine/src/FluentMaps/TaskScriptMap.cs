/*
 * Adds the script task's Code column, which schema generation creates with the ntext SQL type.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    class TaskScriptMap : SubclassMap<TaskScript>
    {
        public TaskScriptMap()
        {
            Map(m => m.Code).CustomType("StringClob").CustomSqlType("ntext");
        }
    }
}
