/*
 * FluentNHibernate conventions that switch lazy loading off for plain subclasses, for joined
 * subclasses and as the mapping-wide default. Joined subclasses also get a key column named after
 * their own type.
 */
using System; 
using FluentNHibernate.Conventions;
using FluentNHibernate.Conventions.Instances;
using FluentNHibernate.Mapping;
using FluentNHibernate.Conventions.Inspections;


namespace lanleRa.PelroTec.Engine
{
    public class SubClassConvention : ISubclassConvention
    {
        public void Apply(ISubclassInstance target)
        {
            target.Not.LazyLoad();
        }
    }
    public class JoinedSubClassConvention : IJoinedSubclassConvention
    {
        public void Apply(IJoinedSubclassInstance target)
        {
            // The key column is the subclass type name plus "Id"; for example a subclass type
            // Customer is joined on a column CustomerId.
            target.Key.Column(target.Type.Name + "Id");
            target.Not.LazyLoad();
        }
    }
    public class HibernateMappingConvention : IHibernateMappingConvention
    {
        public void Apply(IHibernateMappingInstance target)
        {
            target.Not.DefaultLazy();    
        }
    }
}
