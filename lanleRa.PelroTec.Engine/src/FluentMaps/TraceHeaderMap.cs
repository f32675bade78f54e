/*
 * Maps the summary of one run: map id, run number, record, success and error counts, start and end
 * dates, elapsed time, outcome and user.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    internal class TraceHeaderMap : ClassMap<TraceHeader >
    {
        public TraceHeaderMap()
        {
            Id(x => x.Id);
            Map(x => x.MapId);
            Map(x => x.RunNumber);
            Map(x => x.RecordCount);
            Map(x => x.SuccessCount);
            Map(x => x.ErrorCount);
            Map(x => x.StartDate);
            Map(x => x.EndDate);
            Map(x => x.Success);
            Map(x => x.Username);
            Map(x => x.ElapsedTime);
            // Not.LazyLoad fetches every trace line whenever a header is loaded, so the lines stay
            // usable after the session closes, but large runs cost more to load.
            HasMany(x => x.TraceLines).Not.LazyLoad();

        }
    }
}
