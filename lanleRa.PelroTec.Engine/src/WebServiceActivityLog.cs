/*
 * Persists one web service activity entry: who called which request for which map, when, and
 * whether it succeeded. Fields start from the HandleDerivedSetup defaults. Callers such as MapRun
 * set Successful and ErrorMessage and then call Save, which compares Action with Successful and
 * writes through EntityBase only when the entry qualifies.
 */
using System;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// This is the Web Service Activity Log.
    /// </summary>
    public class WebServiceActivityLog : EntityBase
    {
        #region private Member Variables

        private Guid _id;
        private DateTime _date;
        private string _requestName;
        private string _userName;
        private bool _successful;
        private string _errorMessage;
        private string _mapId;
        private WebServiceLoggingAction _action;

        #endregion private Member Variables

        #region public Member Variables
      
        /// <summary>
        /// Members are virtual, as NHibernate requires for proxying mapped entities.
        /// </summary>
        public virtual Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public virtual DateTime ActivityDate
        {
            get { return _date; }
            set { _date = value; }
        }

        public virtual string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        public virtual string RequestName
        {
            get { return _requestName; }
            set { _requestName = value; }
        }

        public virtual bool Successful
        {
            get { return _successful; }
            set { _successful = value; }
        }

        public virtual string ErrorMessage
        {
            get { return _errorMessage; }
            set { _errorMessage = value; }
        }

        public virtual string MapId
        {
            get { return _mapId; }
            set { _mapId = value; }
        }

        public virtual WebServiceLoggingAction Action
        {
            get { return _action; }
            set { _action = value; }
        }

   

        #endregion public Member Variables

        #region Constructor
        public WebServiceActivityLog() { }
        #endregion

        #region EntityBase Methods
        public override void HandleDerivedSetup()
        {
            // ActivityDate defaults to the local time at setup. Action defaults to savefailures,
            // so only failed entries are written unless the caller changes it.
            _date = DateTime.Now;
            _requestName = string.Empty;
            _userName = string.Empty;
            _successful = false;
            _errorMessage = string.Empty;
            _mapId = string.Empty;
            _action = WebServiceLoggingAction.savefailures;
        }

        public override bool CheckRequired()
        {
            // No field is mandatory, so every entry passes this check.
            return true;
        }

        /// <summary>
        /// Handles the saving of the Activity and determins if the Activity should even be saved.
        /// </summary>
        /// <returns></returns>
        public override bool Save()
        {
            // When Action holds its default value, every entry is saved whatever the outcome.
            if (_action == default(WebServiceLoggingAction))
            {
                return base.Save();
            }

            if (_action == WebServiceLoggingAction.savefailures && !this._successful)
            {//was not successful, save it
                return base.Save();
            }

            // Savesuccesses writes only successful entries. Any other combination, for example
            // savefailures with Successful true, skips the write and still returns true, so the
            // caller cannot tell a skipped entry from a saved one.
            if (_action == WebServiceLoggingAction.savesuccesses && this._successful)
            {//was successful, save it
                return base.Save();
            }

            //if made it this far, then no need to save
            return true;
        }
        #endregion


    }
}
