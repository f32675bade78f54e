/*
 * Maps UserWebFormOption: a form name, a foreign key to its User and a one-to-many collection of
 * option details.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    public class UserWebFormOptionMap : ClassMap<UserWebFormOption>
    {
        public UserWebFormOptionMap()
        {
            Id(m => m.Id);
            Map(m => m.FormName);
            References(m => m.User);
            HasMany(m => m.FormOptionDetails);
        }
    }
}
