/*
 * Holds the summary record of one map run for the run log: run number, record, success and error
 * counts, start and end times, elapsed time text, outcome, user, and the per-record TraceLine
 * entries. It extends EntityBase, supplying defaults through HandleDerivedSetup and a
 * required-field check that always passes.
 */
using System;
using System.Collections.Generic;

namespace lanleRa.PelroTec.Engine                            
{
    public class TraceHeader : EntityBase
    {
        private Guid _id;
        private string _mapId;
        private long _runNumber;
        private long _recordCount;
        private long _successCount;
        private DateTime _startDate;
        private DateTime _endDate;
        private string _elapsedTime;
        private string _runSuccessMessage;
        /// <summary>
        /// Per-record entries; each TraceLine points back to its header through its own TraceHeader
        /// property.
        /// </summary>
        private IList<TraceLine> _lines;
        private long _errorCount;
        private bool _success;
        private string _user;


        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public string MapId
        {
            get { return _mapId; }
            set { _mapId = value; }
        }

        public long RunNumber
        {
            get { return _runNumber; }
            set { _runNumber = value; }
        }

        public long RecordCount
        {
            get { return _recordCount; }
            set { _recordCount = value; }
        }

        public long SuccessCount
        {
            get { return _successCount; }
            set { _successCount = value; }
        }

        public long ErrorCount
        {
            get { return _errorCount; }
            set { _errorCount = value; }
        }

        public DateTime StartDate
        {
            get { return _startDate; }
            set { _startDate = value; }
        }

        public DateTime EndDate
        {
            get { return _endDate; }
            set { _endDate = value; }
        }

        /// <summary>
        /// Kept as text and set by the caller; nothing here derives it from StartDate and EndDate.
        /// </summary>
        public string ElapsedTime
        {
            get { return _elapsedTime; }
            set { _elapsedTime = value; }
        }

        public bool Success
        {
            get { return _success; }
            set { _success = value; }
        }

        public string Username
        {
            get { return _user; }
            set { _user = value; }
        }

        public IList<TraceLine> TraceLines
        {
            get { return _lines; }
            set { _lines = value; }
        }

        /// <summary>
        /// Resets the counters to zero, the dates to the default DateTime, the text fields to empty
        /// and TraceLines to a new empty list. Id, MapId and Success keep their values.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _runNumber = 0;
            _recordCount = 0;
            _successCount = 0;
            _errorCount = 0;
            _startDate = new DateTime();
            _endDate = new DateTime();
            _elapsedTime = string.Empty;
            _runSuccessMessage = string.Empty;
            _lines = new List<TraceLine>();
            _user = string.Empty;
        }

        /// <summary>
        /// Accepts every header without checking any field.
        /// </summary>
        public override bool CheckRequired()
        {
            return true;
        }
    }
}
