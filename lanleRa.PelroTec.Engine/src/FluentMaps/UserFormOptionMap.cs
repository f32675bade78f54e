/*
 * Groups one user's form option details under a form namespace key and loads all the details
 * eagerly with the option.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    /// <summary>
    ///     The Fluent mapping class for the UserFormOption Entity
    /// </summary>
    public class UserFormOptionMap : ClassMap<UserFormOption>
    {
        /// <summary>
        ///     UserFormOptionMap constructor
        /// </summary>
        public UserFormOptionMap()
        {
            // FormNameSpace is an assigned key and must be set before the option is saved.
            Id(x => x.FormNameSpace).GeneratedBy.Assigned();
            HasMany(x => x.FormOptionDetails).Not.LazyLoad();
            // With Cascade.None, saving or deleting an option never saves or deletes the user.
            References(x => x.User).Cascade.None();
        }
    }
}
