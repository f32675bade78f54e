/*
 * Stores the maintenance settings for one change data source type: whether to remove processed or
 * unprocessed records, each with a day count, whether to remove tables, and the run time and last
 * run. HandleDerivedSetup sets every flag to false and both counts to zero. Both DateTime fields
 * get a fixed early date, so a new record never holds DateTime.MinValue. CheckRequired rejects a
 * record only when the type name is null or empty; the day counts are not range-checked.
 */
using System;

namespace lanleRa.PelroTec.Engine
{
    public class ChangeDataSourceMaintenance : EntityBase
    {
        private string _changeDataSourceType;
        private bool _removeProcessed, _removeUnProcessed, _removeTables;
        private int _removeProcessedDays, _removeUnProcessedDays;
        private DateTime _runTime, _lastRunDate;

        #region Public Properties

        public virtual string ChangeDataSourceType { get { return _changeDataSourceType; } set { _changeDataSourceType = value; } }
        public virtual bool RemoveProcessed { get { return _removeProcessed; } set { _removeProcessed = value; } }
        public virtual bool RemoveTables { get { return _removeTables; } set { _removeTables = value; } }
        public virtual int RemoveProcessedDays { get { return _removeProcessedDays; } set { _removeProcessedDays = value; } }
        public virtual bool RemoveUnProcessed { get { return _removeUnProcessed; } set { _removeUnProcessed = value; } }
        public virtual int RemoveUnProcessedDays { get { return _removeUnProcessedDays; } set { _removeUnProcessedDays = value; } }
        public virtual DateTime RunTime { get { return _runTime; } set { _runTime = value; } }
        public virtual DateTime LastRunDate { get { return _lastRunDate; } set { _lastRunDate = value; } }

        #endregion Public Properties

        #region Public Methods

        public override void HandleDerivedSetup()
        {
            _changeDataSourceType = string.Empty;
            _removeProcessed = false;
            _removeTables = false;
            _removeProcessedDays = 0;
            _removeUnProcessed = false;
            _removeUnProcessedDays = 0;
            _lastRunDate = new DateTime(1900, 01, 01);
            // Same fixed early date as LastRunDate, with the time set to 01:00:00.
            _runTime = new DateTime(1900, 01, 01, 01, 00, 00);
        }
        
        public override bool CheckRequired()
        {
            return !String.IsNullOrEmpty(_changeDataSourceType);
        }

        #endregion Public Methods
    }
}
