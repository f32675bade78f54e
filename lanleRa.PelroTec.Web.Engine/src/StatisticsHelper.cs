/*
 * Builds the two dashboard gauges from one aggregate query over MapRunActivity, optionally limited
 * to the current day, week, month or year. The query yields one row. That row becomes a
 * map-success gauge and a record-success gauge, in that order.
 */
using System.Collections.Generic;
using System.Text;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Web.Engine.Models;
using System;

namespace lanleRa.PelroTec.Web.Engine
{
    public static class StatisticsHelper
    {
        public static IList<GaugeWidgetModel> GetGauges(string type)
        {
            List<GaugeWidgetModel> results = new List<GaugeWidgetModel>();
            StringBuilder statistics = new StringBuilder();
            statistics.Append(
                    "select count(MapId) as 'Maps', isnull(sum(convert(int,Successful)),0) as 'Success', isnull(sum(RecordCount),0) as 'Records', isnull(sum(ErrorCount),0) as 'RecordSuccess' " +
                    "from MapRunActivity "
                );
            // Any other type value, including null, adds no where clause, so the totals cover
            // every run ever recorded.
            switch(type)
            {
                case "today":
                        // Runs from midnight today through one second before midnight tomorrow.
                        statistics.Append(" where StartTime between DateAdd(dd, DateDiff(dd,0,getdate()),0) and DateAdd(ss, -1, (DateAdd(dd,datediff(dd,0,getdate()),1)))");
                    break;
                case "week":
                    // The week, month and year cases each run from the start of the current period
                    // up to the start of the next one.
                    statistics.Append(" where StartTime between DATEADD(wk, DATEDIFF(wk,0,getdate()), 0) and DATEADD(wk, DATEDIFF(wk,0,DATEADD(wk,1,getdate())), 0)");
                    break;
                case "month":
                    statistics.Append(" where StartTime between DATEADD(mm, DATEDIFF(mm,0,getdate()), 0) and DATEADD(mm, DATEDIFF(mm,0,DATEADD(mm,1,getdate())), 0)");
                    break;
                case "year":
                    statistics.Append(" where StartTime between DATEADD(yy, DATEDIFF(yy,0,getdate()), 0) and DATEADD(yy, DATEDIFF(yy,0,DATEADD(yy,1,getdate())), 0)");
                    break;
            }
            
            // Column 3 is aliased RecordSuccess but sums ErrorCount, so the second gauge subtracts
            // it from the record total. Example: 10 runs, 8 successful, 500 records and 20 errors
            // give gauges (10, 8) and (500, 480).
            foreach (object[] record in TraceHeader.ReturnSQLResults(statistics.ToString()))
            {
                results.Add(new GaugeWidgetModel("Map Success", Convert.ToInt32(record[0]), Convert.ToInt32(record[1])));
                results.Add(new GaugeWidgetModel("Record Success", Convert.ToInt32(record[2]), Convert.ToInt32(record[2]) - Convert.ToInt32(record[3])));
            }

            return results;
        }
    }
}
