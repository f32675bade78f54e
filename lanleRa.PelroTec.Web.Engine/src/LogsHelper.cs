/*
 * Builds the trace-log view for one run of a map. It checks map access first, then loads the run's
 * trace header and its lines, and then lists every run of the same map. The three lookups run in
 * order and share the escaped map id. Every failure comes back as a model that carries a message
 * rather than as an exception, so callers always get a model to show.
 */
using System;
using System.Linq;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Web.Engine.Models;

namespace lanleRa.PelroTec.Web.Engine
{
    public static class LogsHelper
    {
        public static TraceLogModel GetTraceLog(string mapId, string runNumber)
        {
            if(!SecurityHelper.HasMapAccess(mapId))
                return new TraceLogModel("Invalid map id or user does not have access to this map.");

            TraceLogModel result = new TraceLogModel(mapId, runNumber);
            // Single quotes are doubled so the id can sit inside the quoted literals of the
            // queries below. A null id becomes the empty string.
            string safeMapId = (mapId ?? string.Empty).Replace("'", "''");
            long run;
            // The run number must parse as a long, because it is placed into the query unquoted.
            // For example, "12a" stops here with the error message.
            if (!long.TryParse(runNumber, out run))
            {
                result.processingError = "Invalid run for this map.";
                return result;
            }

            TraceHeader header = EntityBase.GetFirstByQuery<TraceHeader>(string.Format("from TraceHeader where MapId = '{0}' and RunNumber = {1}", safeMapId, run));
            if (header == null)
            {
                result.processingError = "Invalid run for this map.";
                return result;
            }

            result.ApplyModel(header);
            // Lines are queried only when ApplyModel filled none from the header. They come in
            // MessageId order so the log reads in the sequence it was written.
            if(result.lines.Count == 0)
            {
                foreach (TraceLine line in EntityBase.GetByQuery<TraceLine>(string.Format("from TraceLine where TraceHeaderId = '{0}' order by MessageId asc", result.id)))
                    result.lines.Add(new TraceLineModel(line));
            }

            // The run picker lists every distinct run of this map, newest start date first,
            // whatever run was asked for.
            foreach(object[] run2 in TraceHeader.ReturnSQLResults(string.Format("select distinct RunNumber, StartDate from TraceHeader where MapId = '{0}' order by StartDate desc", safeMapId)))
                result.runs.Add(new TraceRunsModel(run2));

            return result;
        }
    }
}
