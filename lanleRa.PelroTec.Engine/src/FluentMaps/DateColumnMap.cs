/*
 * Stores how a date column reads its source value and writes it out, on top of its base column
 * record.
 */
using FluentNHibernate.Mapping;


namespace lanleRa.PelroTec.Engine.FluentMaps
{
    class DateColumnMap : SubclassMap<DateColumn>
    {
        public DateColumnMap()
        {
            this.Map(m => m.ExpectedFormat);
            this.Map(m => m.Culture);
            this.Map(m => m.Today);
            this.Map(m => m.SourceColumn);
            this.Map(m => m.TargetFormat);
        }
    }
}
