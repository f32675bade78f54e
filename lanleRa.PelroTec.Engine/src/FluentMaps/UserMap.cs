/*
 * Written for the build: maps a user with the login, directory and state columns and the
 * collections the other maps point back at through their User reference.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    public class UserMap : ClassMap<User>
    {
        public UserMap()
        {
            Id(x => x.Id);
            Map(x => x.AdUser);
            Map(x => x.AdUserName);
            Map(x => x.LoginName);
            Map(x => x.LoginPassword);
            Map(x => x.Email);
            Map(x => x.FirstName);
            Map(x => x.LastName);
            Map(x => x.ChangePassAtLogon);
            Map(x => x.LoginLocked);
            Map(x => x.LoginLockedDateTime);
            Map(x => x.IsActive);
            Map(x => x.IsAdmin);
            HasMany(x => x.UserMapPermissions);
            HasMany(x => x.SystemPermission);
            HasMany(x => x.ConnectorPermissions);
            HasMany(x => x.UserFavorites);
            HasMany(x => x.UserFormOptions);
            HasMany(x => x.UserWebFormOptions);
        }
    }
}
