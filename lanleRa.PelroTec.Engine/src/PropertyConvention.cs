/*
 * FluentNHibernate property convention that makes every mapped property's column NOT NULL.
 */
using FluentNHibernate.Conventions;
using FluentNHibernate.Conventions.Instances;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// A property convention that makes everything not nullable on the database for this mapping
    /// </summary>
    public class PropertyConvention : IPropertyConvention
    {
        #region IPropertyConvention Members

        /// <summary>
        /// Accepts all Properties by mapping
        /// </summary>
        /// <param name="target">The property instance to operate on</param>
        /// <returns>A bool that indicates whether or not the convention was run for this class</returns>
        public bool Accept(IPropertyInstance target)
        {
            // Returns true for every property, so no property is left out.
            return true;
        }

        /// <summary>
        /// Applies a not nullable constraint on the database for this mapping
        /// </summary>
        /// <param name="target">The property instance to operate on</param>
        public void Apply(IPropertyInstance target)
        {
            // With this applied, every mapped column must have a value when saved. The empty
            // strings and 1900 dates that the setup methods assign in place of null meet that
            // rule.
            target.Not.Nullable();
        }

        #endregion IPropertyConvention Members
    }
}
