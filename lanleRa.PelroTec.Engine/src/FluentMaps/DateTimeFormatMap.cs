/*
 * Maps DateTimeFormat keyed by Name, storing the format string, system flag and date culture.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    internal class DateTimeFormatMap : ClassMap<DateTimeFormat>
    {
        public DateTimeFormatMap()
        {
            Id(m => m.Name);
            Map(m => m.FormatString);
            Map(m => m.IsSystem);
            Map(m => m.DateCulture);
        }
    }
}
