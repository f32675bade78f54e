/*
 * Maps UserMessage: title, message, date, type, hide flag and user id. Unlike SystemMessage, the
 * body uses the default string column type.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    public class UserMessageMap : ClassMap<UserMessage>
    {
        public UserMessageMap()
        {
            Id(m => m.Id);
            Map(m => m.MessageTitle);
            Map(m => m.Message);
            Map(m => m.MessageDate);
            Map(m => m.MessageType);
            Map(m => m.HideMessage);
            Map(m => m.UserId);
        }
    }
}
