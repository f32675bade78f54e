/*
 * Sets the key column, ownership, cascading and eager loading for every one-to-many collection.
 */
using FluentNHibernate.Conventions;
using FluentNHibernate.Conventions.Inspections;
using FluentNHibernate.Conventions.Instances;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// A HasManyConvention convention class that describes various default behaviors for the database based on Lists
    /// </summary>
    public class OneToManyConvention : IHasManyConvention
    {

        #region IOneToManyConvention Members

        /// <summary>
        /// Applies the One to Many convention on this collection
        /// </summary>
        /// <param name="target">The One to Many Collection instance to operate on</param>
        public void Apply(IOneToManyCollectionInstance target)
        {
            // The key is the owning entity's name plus Id; for example, IPFilters on
            // WebServiceRequestSecurity uses WebServiceRequestSecurityId.
            target.Key.Column(target.EntityType.Name + "Id");
            // Inverse makes the child side write the key, so each child must reference its parent
            // before it is saved.
            target.Inverse();
            // Removing a child from the collection deletes its row.
            target.Cascade.AllDeleteOrphan();
            target.Not.LazyLoad();
        }

        #endregion
    }
}
