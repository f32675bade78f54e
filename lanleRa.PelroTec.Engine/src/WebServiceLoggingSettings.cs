/*
 * Holds one process's logging and cleanup settings for web service calls, identified by
 * ProcessName. The activity log and the request log each get matching settings: log successes, log
 * failures, log security-restricted calls, clear entries, clear only successful entries, and a day
 * count. HandleDerivedSetup starts every flag as false and both day counts at 0, and CheckRequired
 * rejects a record whose ProcessName is empty. The class only stores these values;
 * WebServiceActivityLog.Save filters on its own Action field and does not read them.
 */
namespace lanleRa.PelroTec.Engine
{
    public class WebServiceLoggingSettings : EntityBase 
    {
        #region private Member Variables

        /// <summary>
        /// Identifies the settings row and is the only field CheckRequired tests.
        /// </summary>
        private string _processName;
        private bool _logSuccessActivity;
        private bool _logFailureActivity;
        private bool _logSecurityRestrictedActivity;
        private bool _logSuccessRequest;
        private bool _logFailureRequest;
        private bool _logSecurityRestrictedRequest;
        /// <summary>
        /// Only stored here; nothing in this class acts on it.
        /// </summary>
        private bool _allowReRun;
        /// <summary>
        /// Cleanup settings for the activity log: an on/off switch, a success-only restriction and
        /// a day count. _clearActvity backs ClearActivityLogs.
        /// </summary>
        private bool _clearActvity;
        private bool _clearSuccessActivity;
        private int _clearActivityDays;
        /// <summary>
        /// The same three cleanup settings for the request log, independent of the activity ones.
        /// </summary>
        private bool _clearRequest;
        private bool _clearSuccessRequest;
        private int _clearRequestDays;
        #endregion private Member Variables

        #region public Member Variables

        public virtual string ProcessName
        {
            get { return _processName; }
            set { _processName = value; }
        }

        public virtual bool LogSuccessfulActivity
        {
            get { return _logSuccessActivity; }
            set { _logSuccessActivity = value; }
        }

        public virtual bool LogFailureActivity
        {
            get { return _logFailureActivity; }
            set { _logFailureActivity = value; }
        }
        
        /// <summary>
        /// When false, the LogFailureActivity and LogSuccessfulActitvity values will take precedent over LogSecurityRestrictedActivity.
        /// When true, the LogFailureActivity and LogSuccessfulActitvity values will be ignored, and all security failures will be logged.
        /// </summary>
        public virtual bool LogSecurityRestrictedActivity
        {
            get { return _logSecurityRestrictedActivity; }
            set { _logSecurityRestrictedActivity = value; }
        }
        
        /// <summary>
        /// Request-log counterparts of the activity flags above. The two groups are independent, so
        /// a process can, for example, log failed requests while logging no activity at all.
        /// </summary>
        public virtual bool LogSuccessfulRequest
        {
            get { return _logSuccessRequest; }
            set { _logSuccessRequest = value; }
        }

        public virtual bool LogFailureRequest
        {
            get { return _logFailureRequest; }
            set { _logFailureRequest = value; }
        }

        /// <summary>
        /// When false, the LogFailureRequest and LogSuccessfulActitvity values will take precedent over LogSecurityRestrictedRequest.
        /// When true, the LogFailureRequest and LogSuccessfulActitvity values will be ignored, and all security failures will be logged.
        /// </summary>
        public virtual bool LogSecurityRestrictedRequest
        {
            get { return _logSecurityRestrictedRequest; }
            set { _logSecurityRestrictedRequest = value; }
        }

        public virtual bool AllowReRun
        {
            get { return _allowReRun; }
            set { _allowReRun = value; }
        }

        public virtual bool ClearActivityLogs
        {
            get { return _clearActvity; }
            set { _clearActvity = value; }
        }

        public virtual bool ClearSuccessActivityOnly
        {
            get { return _clearSuccessActivity; }
            set { _clearSuccessActivity = value; }
        }

        public virtual int ClearActivityDays
        {
            get { return _clearActivityDays; }
            set { _clearActivityDays = value; }
        }

        public virtual bool ClearRequestLogs
        {
            get { return _clearRequest; }
            set { _clearRequest = value; }
        }

        public virtual bool ClearSuccessRequestOnly
        {
            get { return _clearSuccessRequest; }
            set { _clearSuccessRequest = value; }
        }

        public virtual int ClearRequestDays
        {
            get { return _clearRequestDays; }
            set { _clearRequestDays = value; }
        }


        #endregion public Member Variables

        /// <summary>
        /// These defaults turn everything off: nothing is logged, nothing is cleared, AllowReRun is
        /// false and both day counts are 0.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _processName = string.Empty;
            _logSuccessActivity = false;
            _logFailureActivity = false;
            _logSuccessRequest = false;
            _logFailureRequest = false;
            _allowReRun = false;
            _logSecurityRestrictedActivity = false;
            _logSecurityRestrictedRequest = false;
            _clearActvity = false;
            _clearActivityDays = 0;
            _clearSuccessActivity = false;
            _clearRequest = false;
            _clearRequestDays = 0;
            _clearSuccessRequest = false;

        }

        public override bool CheckRequired()
        {
            // A null ProcessName passes this comparison, but setup's default of string.Empty fails
            // it, so a name must be assigned before the record passes.
            return _processName != string.Empty;
        }

        public WebServiceLoggingSettings() { }

    }
}
