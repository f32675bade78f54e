/*
 * Sets the column name, eager loading and save cascading for every many-to-one reference.
 */
using FluentNHibernate.Conventions;
using FluentNHibernate.Conventions.Instances;

namespace lanleRa.PelroTec.Engine
{
	/// <summary>
	/// A Reference Convention class that describes various default behaviors for the database based on the many to one properties with no relationship tables
	/// </summary>
    public class ReferenceConvention : IReferenceConvention
    {

        #region IReferenceConvention Members

        /// <summary>
        /// Applies the reference convention to a property mapping on a class
        /// </summary>
        /// <param name="target">The many to one instance to operate on</param>
        public void Apply(IManyToOneInstance target)
        {
            // For example, WebServiceIpFilter.WebServiceRequestSecurity gives
            // WebServiceRequestSecurityId, matching the key the one-to-many convention picks for
            // IPFilters.
            target.Column(target.Property.Name + "Id");
            target.Not.LazyLoad();
            // Saving the child also saves or updates the referenced entity, but deletes do not
            // cascade.
            target.Cascade.SaveUpdate();
        }

        #endregion
    }
}
