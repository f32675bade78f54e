/*
 * Makes every one-to-one relationship cascade all operations and load eagerly.
 */
using FluentNHibernate.Conventions;
using FluentNHibernate.Conventions.Instances;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// A convention class that handles applying convention on a OneToOneInstance to enforce full cascade and eager loading on the relationship.
    /// </summary>
    public class OneToOneConvention : IHasOneConvention
    {
        #region IOneToOneConvention Members

        /// <summary>
        /// Applies the convention to a OneToOneInstance to specify that it has full cascading operations and is not lazy loaded
        /// </summary>
        /// <param name="target">The one to one instance to operate on</param>
        public void Apply(IOneToOneInstance target)
        {
            // All operations, deletes included, pass from this entity to its one-to-one partner.
            target.Cascade.All();
            // The partner loads together with the owning entity rather than through a proxy.
            target.Not.LazyLoad();
        }

        #endregion
    }
}
