/*
 * Records one map-level log entry, holding a message, an error, a success flag, an ordering
 * sequence, a detail type, the owning master log and the tenant. The full constructor fills every
 * field except Id, and HandleDerivedSetup clears only the text, the success flag and the sequence.
 * CheckRequired accepts any state, so no field is enforced here.
 */
using System;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// Contains log information related to a specific run on a task.
    /// </summary>
    [DataContract]
    public class LogMapDetail : EntityBase
    {
        /// <summary>
        /// Set by neither constructor, so it stays Guid.Empty until assigned from outside this
        /// class.
        /// </summary>
        private Guid _id;
        private string _message;
        private string _error;
        private bool _wasSuccessful;
        /// <summary>
        /// Stored as a long and chosen by the caller, since nothing here numbers the entries.
        /// </summary>
        private long _sequence;
        private LogMapDetailType _detailType;
        /// <summary>
        /// Links the entry to its master log; this class never reads it and only carries the link.
        /// </summary>
        private LogMaster _logMaster;
        private string _tenantName;

        /// <summary>
        /// The unique Id of this log.
        /// </summary>
        [DataMember]
        [LogColumn("Log Map Detail Id", false, false)]
        public virtual Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// The message for this log task.
        /// </summary>
        [DataMember]
        [LogColumn("Message", true, false)]
        public virtual string LogMessage
        {
            // Message, Errors and Tenant are the only columns of this class marked for grid
            // display, and none is marked as a group-by column.
            get { return _message; }
            set { _message = value; }
        }

        /// <summary>
        /// Error for this log task.
        /// </summary>
        [DataMember]
        [LogColumn("Errors", true, false)]
        public virtual string ErrorMessage
        {
            get { return _error; }
            set { _error = value; }
        }

        /// <summary>
        /// Determines if something passed to the log as successful or not.
        /// </summary>
        [DataMember]
        [LogColumn("Was Successful", false, false)]
        public virtual bool WasSuccessful
        {
            // False both by field default and after setup, so an entry counts as failed until set
            // to true.
            get { return _wasSuccessful; }
            set { _wasSuccessful = value; }
        }

        /// <summary>
        /// Sequence of the log tasks.
        /// </summary>
        [DataMember]
        [LogColumn("Sequence", false, false)]
        public virtual long Sequence
        {
            get { return _sequence; }
            set { _sequence = value; }
        }

        /// <summary>
        /// Determines what type of detail this is.
        /// </summary>
        [DataMember]
        [LogColumn("Log Map Detail Type", false, false)]
        public virtual LogMapDetailType DetailType
        {
            get { return _detailType; }
            // The detail type is carried as given, and nothing in this class branches on it.
            set { _detailType = value; }
        }

        /// <summary>
        /// The log library that this entry belongs too.
        /// </summary>
        [DataMember]
        [LogColumn("Log Master", false, false)]
        public virtual LogMaster LogMaster
        {
            get { return _logMaster; }
            set { _logMaster = value; }
        }

        /// <summary>
        /// The tenant to which this log task belongs
        /// </summary>
        [DataMember]
        [LogColumn("Tenant", true, false)]
        public virtual string TenantName
        {
            get { return _tenantName; }
            set { _tenantName = value; }
        }

        /// <summary>
        /// Empty constructor
        /// </summary>
        public LogMapDetail() { }

        /// <summary>
        /// Full constructor
        /// </summary>
        /// <param name="message">Message to display</param>
        /// <param name="error">Error to display</param>
        /// <param name="success">Success flag, be it success or failure</param>
        /// <param name="type">Map detail type</param>
        /// <param name="sequence">Sequence of the map details.</param>
        /// <param name="master">The master log library.</param>
        /// <param name="tenant">Name of the tenant</param>
        public LogMapDetail(string message, string error, bool success, 
                               LogMapDetailType type, long sequence, LogMaster master,
                               string tenant)
        {
            // Values are stored as passed with no null checks, so null message or error strings
            // remain null.
            _message = message;
            _error = error;
            _wasSuccessful = success;
            _detailType = type;
            _sequence = sequence;
            _logMaster = master;
            _tenantName = tenant;
        }

        /// <summary>
        /// Handles any derived setup, resetting the message, error, success flag and sequence.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            // Detail type, master log and tenant are left as they were, so a reset entry keeps its
            // owner and classification while its sequence returns to 0.
            _message = string.Empty;
            _error = string.Empty;
            _wasSuccessful = false;
            _sequence = 0;
        }

        /// <summary>
        /// Checks the required items for log to pass.
        /// </summary>
        /// <returns>True if success, false otherwise.</returns>
        public override bool CheckRequired()
        {
            // Always valid, including with an empty message and error after setup.
            return true;
        }
    }
}
