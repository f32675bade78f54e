/*
 * Entity for one user access record on a map, storing an id, the AdUser value, the kind of
 * security check and a timestamp. Its required check always passes.
 */
using System;

namespace lanleRa.PelroTec.Engine
{
    public class MapActivity : EntityBase
    {
        
        private string _id;

        private string _adUser;

        private Map.SecurityCheck _check;

        private DateTime _dateTime;

        public virtual string Id
        {
            get {
                return _id;
            }
            set {
                _id = value;
            }
        }
        
        public virtual string AdUser {
            get {
                return _adUser;
            }
            set {
                _adUser = value;
            }
        }
        
        public virtual Map.SecurityCheck CheckType {
            get {
                return _check;
            }
            set {
                _check = value;
            }
        }
       
        public virtual DateTime DateTime {
            get {
                return _dateTime;
            }
            set {
                _dateTime = value;
            }
        }
        
        public MapActivity() {

        }

        public override bool CheckRequired()
        {
            return true;
        }

        /// <summary>
        /// Defaults are empty strings, the MapAccess check and DateTime.MinValue until a real time
        /// is set.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _id = string.Empty;
            _adUser = string.Empty;
            _check = Map.SecurityCheck.MapAccess;
            _dateTime = DateTime.MinValue;
        }
    }
}
