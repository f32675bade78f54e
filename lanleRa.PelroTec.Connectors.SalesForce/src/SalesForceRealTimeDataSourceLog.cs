/*
 * Records one real-time change event: the affected entity, the record ids as one string, the
 * action and when it was logged, plus one status entry per map run for that event. The setup hook
 * gives every field an empty or current value and an empty map list. Overall success is computed
 * from the map entries rather than stored, and each run's outcome is recorded by finding its entry
 * by MapId, or on a new entry when the map has none yet.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using lanleRa.PelroTec.Engine;

#endregion

namespace lanleRa.PelroTec.Connectors.SalesForce
{
    public class SalesForceRealTimeDataSourceLog : EntityBase
    {
        #region Fields

        private Guid _id;
        private string _ids;
        private string _action;
        private DateTime _date;
        private string _error;
        private string _entity;
        private IList<SalesForceRealTimeDataSourceLogMapStatus> _maps;

        #endregion
        #region Properties

        /// <summary>
        /// Members are virtual so that NHibernate can proxy the entity.
        /// </summary>
        public virtual Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public virtual string Entity
        {
            get { return _entity; }
            set { _entity = value; }
        }

        public virtual string Ids
        {
            get { return _ids; }
            set { _ids = value; }
        }

        public virtual string Action
        {
            get { return _action; }
            set { _action = value; }
        }

        public virtual DateTime LogDate
        {
            get { return _date; }
            set { _date = value; }
        }

        /// <summary>
        /// True when there are no map entries, and false as soon as one entry has not succeeded. It
        /// reads _maps directly, so that list must be set first, either by setup or through Maps.
        /// </summary>
        public virtual bool Successful
        {
            get
            {
                var returner = true;
                foreach (var map in _maps)
                {
                    if (!map.WasSuccessful)
                    {
                        returner = false;
                        break;
                    }
                }

                return returner;
            }
        }

        public virtual string DataSourceError
        {
            get { return _error; }
            set { _error = value; }
        }

        public virtual IList<SalesForceRealTimeDataSourceLogMapStatus> Maps
        {
            get { return _maps; }
            set { _maps = value; }
        }

        #endregion
        #region Construct/Destruct

        // default construct
        public SalesForceRealTimeDataSourceLog()
        {
        }

        // new datasource with name
        public SalesForceRealTimeDataSourceLog(string ids, string action)
        {
            _ids = ids;
            _action = action;
        }

        /// <summary>
        /// Dates the log with local time at setup.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _entity = string.Empty;
            _ids = string.Empty;
            _action = string.Empty;
            _date = DateTime.Now;
            _error = string.Empty;

            _maps = new List<SalesForceRealTimeDataSourceLogMapStatus>();
        }

        #endregion
        #region Methods

        public override bool CheckRequired()
        {
            // No field is required, so every log passes the check.
            return true;
        }

        /// <summary>
        /// Updates only the first entry whose MapId matches exactly, case included; a map with no
        /// entry gets a new one in the list.
        /// </summary>
        public void UpdateMapStatus(string map, string error, bool status)
        {
            var mapStatus = GetMapStatus(map);
            if (mapStatus == null)
            {
                mapStatus = new SalesForceRealTimeDataSourceLogMapStatus(this, map);
                _maps.Add(mapStatus);
            }
            mapStatus.RunError = error;
            mapStatus.WasSuccessful = status;
        }

        private SalesForceRealTimeDataSourceLogMapStatus GetMapStatus(string map)
        {
            foreach (var smap in _maps)
            {
                if (smap.MapId == map)
                {
                    return smap;
                }
            }

            return null;
        }
        #endregion
    }
}
