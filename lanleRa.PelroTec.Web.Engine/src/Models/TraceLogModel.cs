/*
 * Builds the trace log view for a map run. TraceLogModel is created either with an error message
 * or with a map and run number. ApplyModel then copies a TraceHeader and wraps each trace line in
 * a TraceLineModel. TraceRunsModel rows give each run a readable label.
 */
using System;
using System.Collections.Generic;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Web.Engine.Models
{
    public class TraceLogModel
    {  
        public string id;
        public string mapId;
        public string runNumber;
        public long recordCount;
        public long successCount;
        public long errorCount;
        public string startDate;
        public string endDate;
        public string status;
        public string user;
        public string processingError;

        public IList<TraceLineModel> lines;
        public IList<TraceRunsModel> runs;

        /// <summary>
        /// Sets only processingError; lines and runs stay null, so ApplyModel cannot follow this
        /// constructor.
        /// </summary>
        public TraceLogModel(string error)
        {
            processingError = error;
        }

        /// <summary>
        /// Creates the empty lines and runs lists that ApplyModel needs.
        /// </summary>
        public TraceLogModel(string map, string run)
        {
            mapId = map;
            runNumber = run;
            lines = new List<TraceLineModel>();
            runs = new List<TraceRunsModel>();
        }

        public TraceLogModel() { }

        /// <summary>
        /// Appends to lines without clearing them and leaves runs untouched. processingError is
        /// reset to empty, and status becomes "Successful" or "Run Failed" from header.Success.
        /// </summary>
        public void ApplyModel(TraceHeader header)
        {
            id = header.Id.ToString();
            recordCount = header.RecordCount;
            successCount = header.SuccessCount;
            errorCount = header.ErrorCount;
            startDate = header.StartDate.ToString("MMM dd yyyy, HH:mm:ss");
            endDate = header.EndDate.ToString("MMM dd yyyy, HH:mm:ss");
            status = header.Success ? "Successful" : "Run Failed";
            user = header.Username;
            processingError = string.Empty;
            foreach (var l in header.TraceLines)
            {
                lines.Add(new TraceLineModel(l));
            }
        }
    }

    public class TraceRunsModel
    {
        public string runNumber;
        public string runDesc;

        public TraceRunsModel() { }

        /// <summary>
        /// Row layout is 0 run number and 1 run date. Run 12 gives a runDesc of 12 followed by the
        /// formatted date in parentheses.
        /// </summary>
        public TraceRunsModel(object[] obj)
        {
            runNumber = obj[0].ToString();
            runDesc = string.Format("{0} ({1})", obj[0], Convert.ToDateTime(obj[1])
                .ToString("MMM dd yyyy, HH:mm:ss"));
        }
    }

    public class TraceLineModel
    {
        public string id;
        public string key;
        public string message;
        public string messageid;
        public bool status;

        public TraceLineModel(TraceLine line)
        {
            id = line.Id.ToString();
            key = line.KeyLong;
            message = line.Message;
            messageid = line.MessageId;
            status = line.Success;
        }

        public TraceLineModel()
        {
        }
    }
}
