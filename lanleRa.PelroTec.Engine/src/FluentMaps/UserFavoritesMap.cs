/*
 * Maps UserFavorites: assembly string, form display and technical names and full name. Its User
 * reference uses Cascade.None, so saves and deletes never reach the user.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    public class UserFavoritesMap : ClassMap<UserFavorites>
    {
        public UserFavoritesMap()
        {
            Id(x => x.Id);
            Map(x => x.AssemblyString);
            Map(x => x.FormDisplayName);
            Map(x => x.FormTechnicalName);
            Map(x => x.FullName);
            References(x => x.User).Cascade.None();
        }
    }
}
