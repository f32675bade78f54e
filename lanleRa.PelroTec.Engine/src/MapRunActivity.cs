/*
 * Records the outcome of one map run: counts, success, timing, the user, how the map's data
 * arrives and how the run was started. The Map constructor derives the source type from the map's
 * data source, then the run type from the source type and the UI host. HandleDerivedSetup uses the
 * same bulk and manual fallbacks. CheckRequired demands a map id and a user name.
 */
using System;
using UiType = lanleRa.PelroTec.Common.CommonUiProperties.UiType;

namespace lanleRa.PelroTec.Engine
{
    // This class handles all information related to a completed map activity.
    public class MapRunActivity : EntityBase
    {

        #region Members

        private Guid _id;
        private string _mapId;
        private long _runNumber;
        private int _records;
        private bool _successful;
        private int _errors;
        private bool _processErrors;
        private bool _traced;
        private Guid _userId;
        private string _userName;
        private DateTime _started;
        private DateTime _ended;
        private string _elapsedTime;
        private MapType _mapType;
        private MapRunType _runType;

        #endregion

        #region Properties

        public virtual Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public virtual string MapId
        {
            get { return _mapId; }
            set { _mapId = value; }
        }

        public virtual long RunNumber
        {
            get { return _runNumber; }
            set { _runNumber = value; }
        }

        public virtual int RecordCount
        {
            get { return _records; }
            set { _records = value; }
        }

        public virtual bool Successful
        {
            get { return _successful; }
            set { _successful = value; }
        }

        public virtual int ErrorCount
        {
            get { return _errors; }
            set { _errors = value; }
        }

        public virtual bool ErrorsSaved
        {
            get { return _processErrors; }
            set { _processErrors = value; }
        }

        public virtual bool TraceRecords
        {
            get { return _traced; }
            set { _traced = value; }
        }

        public virtual Guid UserId
        {
            get { return _userId; }
            set { _userId = value; }
        }

        public virtual DateTime StartTime
        {
            get { return _started; }
            set { _started = value; }
        }

        public virtual DateTime EndTime
        {
            get { return _ended; }
            set { _ended = value; }
        }

        public virtual string ElapsedTime
        {
            get { return _elapsedTime; }
            set { _elapsedTime = value; }
        }

        public virtual MapType MapSourceType
        {
            get { return _mapType; }
            set { _mapType = value; }
        }

        public virtual MapRunType MapRunType
        {
            get { return _runType; }
            set { _runType = value; }
        }

        #endregion

        #region Constructors

        public MapRunActivity()
        {
        }

        public MapRunActivity(Map map)
        {
            // A null map throws a NullReferenceException here.
            _mapId = map.Id;

            // The checks run in order and stop at the first match, so a data source that is both a
            // real-time association and a change source is treated as real-time. Anything that
            // matches neither, including a null DataSource, falls to bulk.
            if (map.DataSource is RealTimeDataSourceAssociationBase)
                _mapType = MapType.realtime;
            else if (map.DataSource is ChangeDataSourceBase)
                _mapType = MapType.change;
            else
                _mapType = MapType.bulk;

            // The run type depends on the map type first and the host second. A change-source map
            // under the Windows service becomes change and schedule, while the same map under any
            // other UI is manual. A real-time map is realtime on every host.
            if (_mapType == MapType.realtime)
            {
                _runType = MapRunType.realtime;
            }
            else if (Setup.CommonUi == UiType.WindowsService)
            {
                _runType = MapRunType.schedule;
            }
            else
            {
                _runType = MapRunType.manual;
            }
        }

        #endregion

        #region EntityBase Methods

        public override void HandleDerivedSetup()
        {
            _mapId = string.Empty;
            // Counts and flags reset to zero or false and strings to empty. _id, _userId and the
            // start and end times are not touched here.
            _runNumber = 0;
            _records = 0;
            _successful = false;
            _errors = 0;
            _processErrors = false;
            _traced = false;
            _userName = string.Empty;
            _elapsedTime = string.Empty;
            _runType = MapRunType.manual;
            _mapType = MapType.bulk;
        }

        public override bool CheckRequired()
        {
            // Both the map id and the user name must be non-empty; null counts as empty.
            return !string.IsNullOrEmpty(_mapId) &&
                   !string.IsNullOrEmpty(_userName);
        }

        #endregion
    }
}
