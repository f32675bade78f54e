/*
 * Maps LoginHistory rows: identifier, user id, login time, username and UI type, all as plain
 * columns.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    public class LoginHistoryMap : ClassMap<LoginHistory>
    {
        public LoginHistoryMap()
        {
            Id(x => x.Id);
            Map(x => x.UserId);
            Map(x => x.LoginDateTime);
            Map(x => x.Username);
            Map(x => x.UiType);
        }
    }
}
