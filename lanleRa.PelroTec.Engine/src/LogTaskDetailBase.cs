/*
 * Base entity for one task log detail, holding the process name, timestamp, success flag, message,
 * error and sequence. Its reset clears the text and stamps the current time, and its check
 * requires a message. The subclass LogDocumentTaskDetail fills these fields through the public
 * setters in its constructor.
 */
using System;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// The base class detailing a log task and its detail.
    /// </summary>
    [DataContract]
    public class LogTaskDetailBase : EntityBase
    {
        /// <summary>
        /// Id is left untouched by the reset, as is the sequence.
        /// </summary>
        private Guid _id;
        private string _processName;
        private DateTime _loggedAt;
        private bool _wasSuccessful;
        private string _message;
        private string _errorMessage;
        private long _sequence;

        /// <summary>
        ///Uniuqe Id of this log task.
        /// </summary>
        [DataMember]
        [LogColumn("Task Detail Id", false, false)]
        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Name of the current task process.
        /// </summary>
        [DataMember]
        [LogColumn("Task Process", false, false)]
        public string ProcessName
        {
            get { return _processName; }
            set { _processName = value; }
        }

        /// <summary>
        /// When this log task was generated.
        /// </summary>
        [DataMember]
        [LogColumn("Processed At", false, false)]
        public DateTime LoggedAt
        {
            // Holds local time, since both the reset and the subclass constructor use
            // DateTime.Now.
            get { return _loggedAt; }
            set { _loggedAt = value; }
        }

        /// <summary>
        /// Determines if the task was successful - true, false otherwise.
        /// </summary>
        [DataMember]
        [LogColumn("Successful", false, false)]
        public bool WasSuccessful
        {
            get { return _wasSuccessful; }
            set { _wasSuccessful = value; }
        }

        /// <summary>
        /// Sets the message for this task.
        /// </summary>
        [DataMember]
        [LogColumn("Message", true, false)]
        public string LogMessage
        {
            get { return _message; }
            set { _message = value; }
        }

        /// <summary>
        /// Gets the error message for this task.
        /// </summary>
        [DataMember]
        [LogColumn("Error", true, false)]
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set { _errorMessage = value; }
        }

        /// <summary>
        /// Sequence of this detail.
        /// </summary>
        [DataMember]
        [LogColumn("Sequence", false, false)]
        public long Sequence
        {
            // Stored as a long; LogDocumentTask.AddDetail passes an int count plus one, which
            // widens implicitly.
            get { return _sequence; }
            set { _sequence = value; }
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public LogTaskDetailBase()
        { }

        /// <summary>
        /// Handles derived non-base setup
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _processName = string.Empty;
            // Resetting restamps the time, so the logged time reflects the last setup rather than
            // creation.
            _loggedAt = DateTime.Now;
            // A reset detail counts as unsuccessful until it is set otherwise.
            _wasSuccessful = false;
            _message = string.Empty;
            _errorMessage = string.Empty;
        }

        /// <summary>
        /// Checks the required items for this class.
        /// </summary>
        /// <returns>True all is good, false otherwise.</returns>
        public override bool CheckRequired()
        {
            // Both null and empty messages fail; for example, right after setup the message is
            // empty, so the check fails until a message is set.
            if (string.IsNullOrEmpty(_message))
                return false;

            return true;
        }
    }
}
