/*
 * Maps the SQL validation task's own columns on top of its mapped base class, because SubclassMap
 * adds these properties to the parent's persistence instead of defining a new root entity. The
 * table name and base query pass through the EncryptedString user type, and the validation fields
 * load together with the task.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    /// <summary>
    ///     The FluentNHibernate mapping class for the TaskSqlValidation Entity
    /// </summary>
    internal class TaskSqlValidationMap : SubclassMap<TaskSqlValidation>
    {
        /// <summary>
        ///     TaskSqlValidationMap constructor
        /// </summary>
        public TaskSqlValidationMap()
        {
            Map(m => m.IsValid);
            Map(m => m.SqlTable).CustomType(typeof(EncryptedString));
            Map(m => m.BaseQuery).CustomSqlType("ntext").CustomType(typeof(EncryptedString));
            Map(m => m.AllowRuntimeTenant);
            Map(m => m.RequireDataExists);
            Map(m => m.SaveValidationErrors);

            HasMany(m => m.ValidationFields).Not.LazyLoad();     
        }
    }
}
