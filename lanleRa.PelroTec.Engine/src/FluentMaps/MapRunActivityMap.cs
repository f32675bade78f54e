/*
 * Maps MapRunActivity, one row per run. It stores map id, run number, record and error counts,
 * success and error-saving flags, trace records, user, start, end and elapsed time, and run and
 * source types. The map id is a plain column, not a foreign-key reference.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
	public class MapRunActivityMap : ClassMap<MapRunActivity>
	{
		public MapRunActivityMap()
		{
		    Id(m => m.Id);
		    Map(m => m.MapId);
            Map(m => m.RunNumber);
            Map(m => m.RecordCount);
            Map(m => m.Successful);
            Map(m => m.ErrorCount);
            Map(m => m.ErrorsSaved);
            Map(m => m.TraceRecords);
            Map(m => m.UserId);
            Map(m => m.StartTime);
            Map(m => m.EndTime);
            Map(m => m.ElapsedTime);
            Map(m => m.MapRunType);
            Map(m => m.MapSourceType);
		}
	}
}
