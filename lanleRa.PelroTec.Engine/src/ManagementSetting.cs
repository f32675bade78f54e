/*
 * Holds dashboard defaults as one stored row with the fixed id 1: how many recent maps, errors and
 * pending maps to show, and the date bound for each list. Instance loads that row once and reuses
 * it afterwards. When the row is missing, a new unsaved object is used instead.
 */
using System;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Engine
{
    public class ManagementSetting : EntityBase
    {
        private int _recentMapNumber;
        private DateTime _recentMapFromDateTime;
        private int _recentErrorNumber;
        private DateTime _recentErrorFromDate;
        private int _recentPendingMapNumber;
        private DateTime _recentPendingMapToDate;

        private static ManagementSetting _instance;
        public static ManagementSetting Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = GetById();
                }
                return _instance;
            }
        }

        [DataMember]
        public virtual int Id
        {
            // Id is always 1 and assignments are ignored, so every save targets the same row.
            get { return 1; }
            set { }
        }

        [DataMember]
        public virtual int RecentMapNumber
        {
            get { return _recentMapNumber; }
            set { _recentMapNumber = value; }
        }

        [DataMember]
        public virtual DateTime RecentMapFromDateTime
        {
            get { return _recentMapFromDateTime; }
            set { _recentMapFromDateTime = value; }
        }

        [DataMember]
        public virtual int RecentErrorNumber
        {
            get { return _recentErrorNumber; }
            set { _recentErrorNumber = value; }
        }

        [DataMember]
        public virtual DateTime RecentErrorFromDate
        {
            get { return _recentErrorFromDate; }
            set { _recentErrorFromDate = value; }
        }

        [DataMember]
        public virtual int RecentPendingMapNumber
        {
            get { return _recentPendingMapNumber; }
            set { _recentPendingMapNumber = value; }
        }

        [DataMember]
        public virtual DateTime RecentPendingMapToDate
        {
            get { return _recentPendingMapToDate; }
            set { _recentPendingMapToDate = value; }
        }

        /// <summary>
        /// The default ranges reach ten years back from today for maps and errors and ten years
        /// ahead for pending maps, so hardly anything is cut off by date. Each list shows ten items
        /// by default.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            RecentErrorFromDate = DateTime.Today.AddYears(-10);
            RecentMapFromDateTime = DateTime.Today.AddYears(-10);
            RecentPendingMapToDate = DateTime.Today.AddYears(10);
            RecentErrorNumber = 10;
            RecentMapNumber = 10;
            RecentPendingMapNumber = 10;
        }

        /// <summary>
        /// Returns a new, unsaved setting when row 1 does not exist yet.
        /// </summary>
        private static ManagementSetting GetById()
        {
            var _entity = Get<ManagementSetting>(1);
            if (_entity == null)
            {
                _entity = new ManagementSetting();
            }
            return _entity;
        }

        public override bool CheckRequired()
        {
            return true;
        }
    }
}
