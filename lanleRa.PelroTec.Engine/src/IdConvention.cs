/*
 * Names every identifier column after its entity type.
 */
using FluentNHibernate.Conventions;
using FluentNHibernate.Conventions.Instances;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// A Convention class that handles acting on the primary key for an object.
    /// </summary>
    public class IdConvention: IIdConvention
    {
        #region IIdConvention Members

        /// <summary>
        /// Applies a primary key constraint on the column names in the database for this mapping
        /// </summary>
        /// <param name="target">The identity instance to operate on</param>
        public void Apply(IIdentityInstance target)
        {
            // For example, WebServiceIpFilter gets the key column WebServiceIpFilterId. The
            // property name Id plays no part, so renaming an entity class renames its key column.
            target.Column(target.EntityType.Name + "Id");
        }

        #endregion
    }
}
