/*
 * Records one document-level log entry, with a classifying type, a timestamp, a success flag,
 * message and error text, an ordering sequence, the parent LogDocument and the tenant. The full
 * constructor stamps the current local time, and the parent document reads WasSuccessful from each
 * entry in its LogDocumentDetails to decide its own result. CheckRequired imposes nothing, so
 * entries without a message are accepted, unlike task details.
 */
using System;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// Contains the details about a particular PelroTec log task.
    /// </summary>
    [DataContract]
    public class LogDocumentDetail : EntityBase
    {
        private Guid _id;
        /// <summary>
        /// The detail type is marked both for grid display and as a group-by column.
        /// </summary>
        private LogDocumentDetailType _logDocumentDetailType;
        /// <summary>
        /// Set to DateTime.Now by the constructor and again by the reset, so it holds local time.
        /// </summary>
        private DateTime _loggedAt;
        private bool _wasSuccessful;
        private string _message;
        private string _errorMessage;
        /// <summary>
        /// Supplied by the caller; unlike task details, nothing here numbers these entries
        /// automatically.
        /// </summary>
        private long _sequence;
        /// <summary>
        /// Back-reference to the owning document; membership in that document's detail list is what
        /// makes this entry count toward its success.
        /// </summary>
        private LogDocument _logDocument;
        private string _tenantName;

        /// <summary>
        ///Unique Id of this log task.
        /// </summary>
        [DataMember]
        [LogColumn("Document Detail Id", false, false)]
        public virtual Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// The log task detail type for classifying the task.
        /// </summary>
        [DataMember]
        [LogColumn("Document Detail Type", true, true)]
        public virtual LogDocumentDetailType LogDocumentDetailType
        {
            get { return _logDocumentDetailType; }
            set { _logDocumentDetailType = value; }
        }

        /// <summary>
        /// When the log was executed
        /// </summary>
        [DataMember]
        [LogColumn("Logged At", false, false)]
        public virtual DateTime LoggedAt
        {
            get { return _loggedAt; }
            set { _loggedAt = value; }
        }

        /// <summary>
        /// True if successful, false otherwise.
        /// </summary>
        [DataMember]
        [LogColumn("Successful", false, false)]
        public virtual bool WasSuccessful
        {
            // A single false here makes the parent document's WasSuccessful false.
            get { return _wasSuccessful; }
            set { _wasSuccessful = value; }
        }

        /// <summary>
        /// Gets/sets the message for this task.
        /// </summary>
        [DataMember]
        [LogColumn("Message", true, false)]
        public virtual string LogMessage
        {
            get { return _message; }
            set { _message = value; }
        }

        /// <summary>
        /// Gets/sets the error message for this task.
        /// </summary>
        [DataMember]
        [LogColumn("Error", true, false)]
        public virtual string ErrorMessage
        {
            get { return _errorMessage; }
            set { _errorMessage = value; }
        }

    
        /// <summary>
        /// Determines the order things run if they end up causing an error in the log.
        /// </summary>
        [DataMember]
        [LogColumn("Sequence", false, false)]
        public virtual long Sequence
        {
            get { return _sequence; }
            set { _sequence = value; }
        }

        /// <summary>
        /// The parent log assigned to this log.
        /// </summary>
        [DataMember]
        [LogColumn("Document", false, false)]
        public virtual LogDocument LogDocument
        {
            get { return _logDocument; }
            set { _logDocument = value; }
        }

        /// <summary>
        /// The tenant to which this log task belongs
        /// </summary>
        [DataMember]
        [LogColumn("Tenant", false, false)]
        public virtual string TenantName
        {
            get { return _tenantName; }
            set { _tenantName = value; }
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public LogDocumentDetail()
        { }

        /// <summary>
        /// Full constructor
        /// </summary>
        /// <param name="message">Message for this log.</param>
        /// <param name="error">Error for this log.</param>
        /// <param name="success">Status of this log details success.</param>
        /// <param name="type">The type of detail this is.</param>
        /// <param name="sequence">Sequence value for the detail for use in sorting</param>
        /// <param name="document">The parent log document.</param>
        /// <param name="tenantName">The name of the tenant</param>
        public LogDocumentDetail(string message, string error, bool success,
                                     LogDocumentDetailType type, long sequence,
                                     LogDocument document, string tenantName)
        {
            // Arguments are stored without checks, so null strings stay null.
            _message = message;
            _errorMessage = error;
            _wasSuccessful = success;
            _logDocumentDetailType = type;
            _sequence = sequence;
            _logDocument = document;
            // The timestamp records when the entry was constructed.
            _loggedAt = DateTime.Now;
            _tenantName = tenantName;
        }

        /// <summary>
        /// Handles derived setup of this log
        /// </summary>
        public override void HandleDerivedSetup()
        {
            // Reset restamps the time and clears the success flag and text, but keeps the type,
            // sequence and tenant.
            _loggedAt = DateTime.Now;
            // A reset entry is unsuccessful, so leaving one in a document's list marks that
            // document as failed.
            _wasSuccessful = false;
            _message = string.Empty;
            _errorMessage = string.Empty;
            // The parent link is dropped by the reset, while Id stays as it was.
            _logDocument = null;
        }

        /// <summary>
        /// Checks to see if the needed data is there.
        /// </summary>
        /// <returns>True if there is data, false otherwise.</returns>
        public override bool CheckRequired()
        {
            // Always valid, whatever the message or error holds.
            return true;
        }
    }
}
