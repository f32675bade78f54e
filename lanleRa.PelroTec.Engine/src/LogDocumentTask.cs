/*
 * Logs one task within a processed document and owns the ordered list of its step details.
 * LogDocument finds or creates an instance per task and calls AddDetail, which builds a
 * LogDocumentTaskDetail pointing back to this task and numbered by its position. WasSuccessful is
 * computed from those details and is not a data member, so it is derived again wherever the list
 * is present.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// A log task file is a log representation of a task.
    /// </summary>
    [DataContract]
    public class LogDocumentTask : LogTaskBase
    {
        /// <summary>
        /// Null after the parameterless constructor until HandleDerivedSetup or the setter supplies
        /// a list; WasSuccessful and AddDetail both need it to be non-null.
        /// </summary>
        private IList<LogDocumentTaskDetail> _logDocumentTaskDetails;
        private LogDocument _logDocument;
        private string _tenantName;

        /// <summary>
        /// Shows if this document was successful or not in regards to the details attached
        /// to it.
        /// </summary>
        [LogColumn("Successful", false, false)]
        public virtual bool WasSuccessful
        {
            get
            {
                // A task with no details is reported as failed, not as successful.
                if (_logDocumentTaskDetails.Count == 0)
                    return false;

                // One failing detail is enough: for details true, false, true, the result is
                // false.
                foreach (LogDocumentTaskDetail detail in _logDocumentTaskDetails)
                    if (detail.WasSuccessful == false)
                        return false;

                return true;
            }
        }

        /// <summary>
        /// List of all details for this task.
        /// </summary>
        [DataMember]
        [LogColumn("Document Task Details", false, false)]
        public virtual IList<LogDocumentTaskDetail> LogDocumentTaskDetails
        {
            get { return _logDocumentTaskDetails; }
            set { _logDocumentTaskDetails = value; }
        }

        /// <summary>
        /// The log document that this task belongs too.
        /// </summary>
        [DataMember]
        [LogColumn("Log Document", false, false)]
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
        /// Empty constructor
        /// </summary>
        public LogDocumentTask() { }

        /// <summary>
        /// Full constructor
        /// </summary>
        /// <param name="task">Task that this log is attached to.</param>
        /// <param name="document">The log document this task belongs to.</param>
        /// <param name="tenantName">The name of the tenant</param>
        public LogDocumentTask(TaskBase task, LogDocument document, string tenantName)
        {
            // Sequence, name and task type copied here, with the tenant name, are the fields
            // LogDocument uses to find this task again.
            Sequence = task.Sequence;
            _logDocument = document;
            TaskName = task.TaskName;
            TaskId = task.Id;
            // Records the runtime class name of the task as text, separate from the enum kept in
            // LogTaskType.
            TaskType = task.GetType().ToString();
            LogTaskType = task.TaskType;
            _logDocumentTaskDetails = new List<LogDocumentTaskDetail>();
            _tenantName = tenantName;
        }

        /// <summary>
        /// Handles derived setup of this log
        /// </summary>
        public override void HandleDerivedSetup()
        {
            TaskName = string.Empty;
            Sequence = 0;
            // Reset replaces the detail list with a new empty one rather than clearing the old
            // list.
            _logDocumentTaskDetails = new List<LogDocumentTaskDetail>();
            _logDocument = null;
            _tenantName = string.Empty;
        }

        /// <summary>
        /// Checks to make sure everything was set properly.
        /// </summary>
        /// <returns>True if pass, false otherwise.</returns>
        public override bool CheckRequired()
        {
            return true;
        }

        /// <summary>
        /// Attaches a new log task detail to this log task.
        /// </summary>
        /// <param name="task">The current task.</param>
        /// <param name="success">If the detail was a success or not.</param>
        /// <param name="state">State of the current task process.</param>
        /// <param name="message">Message of the task detail.</param>
        /// <param name="error">Error of the task detail.</param>
        public override void AddDetail(TaskBase task, bool success, LogTaskDetailState state, string message, string error)
        {
            // The sequence is the count before adding plus one, so details are numbered 1, 2, 3 in
            // order of addition; passing this sets the detail's back-reference.
            LogDocumentTaskDetails.Add(new LogDocumentTaskDetail(task, success, state, this, message, error, (LogDocumentTaskDetails.Count + 1)));
        }
    }
}
