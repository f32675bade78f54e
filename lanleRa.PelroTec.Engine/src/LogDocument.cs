/*
 * Collects the log for one processed document or line: its own detail entries, one task log per
 * task that touched it, the failing fields, the owning master log, the tenant and the map line.
 * Task details enter through AddTaskDetail, which calls FindTask to reuse the task log whose
 * sequence, name, type and tenant match, or to create and append a new one, and then hands the
 * detail to that task's AddDetail. WasSuccessful rolls up the document details and every task's
 * own result and is computed, not stored. Both lists must exist before use, since the
 * parameterless constructor leaves them null until HandleDerivedSetup or the setters supply them.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// Log tasks are part of an entire library of logs.
    /// </summary>
    [DataContract]
    public class LogDocument : EntityBase
    {
        private Guid _id;
        /// <summary>
        /// Starts as an empty string in both the full constructor and the reset.
        /// </summary>
        private string _errorFields;
        private long _lineNumber;
        /// <summary>
        /// Document-level entries that are not tied to one task; any one of them can mark the whole
        /// document as failed.
        /// </summary>
        private IList<LogDocumentDetail> _logDocumentDetails;
        /// <summary>
        /// One entry per distinct task key, added by FindTask, each holding its own numbered
        /// details.
        /// </summary>
        private IList<LogDocumentTask> _logDocumentTasks;
        private LogMaster _logMaster;
        private string _tenantName;
        private string _mapLine;

        /// <summary>
        /// Unique identifier for this document
        /// </summary>
        [DataMember]
        [LogColumn("Document Id", false, false)]
        public virtual Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Contains the fields that this document failed on. Allows a user to find what
        /// failed in the log
        /// </summary>
        [DataMember]
        [LogColumn("Error Fields", false, false)]
        public virtual string ErrorFields
        {
            get { return _errorFields; }
            set { _errorFields = value; }
        }

        /// <summary>
        /// The current line number processing (before any skips)
        /// </summary>
        [DataMember]
        [LogColumn("Document No", true, false)]
        public virtual long LineNumber
        {
            get { return _lineNumber; }
            set { _lineNumber = value; }
        }

        /// <summary>
        /// Shows if this document was successful or not in regards to the details attached
        /// to it.
        /// </summary>
        [LogColumn("Successful", false, false)]
        public virtual bool WasSuccessful
        {
            get
            {
                // A document with nothing logged at all counts as failed, while one with only
                // successful details and no tasks still passes.
                if (_logDocumentDetails.Count == 0 && _logDocumentTasks.Count == 0)
                    return false;

                // Details are checked before tasks, and either list alone can make the result
                // false.
                foreach (LogDocumentDetail detail in LogDocumentDetails)
                    if (detail.WasSuccessful == false)
                        return false;

                // A task with no details reports false, so an empty task log also fails the
                // document.
                foreach (LogDocumentTask task in LogDocumentTasks)
                    if (task.WasSuccessful == false)
                        return false;

                return true;
            }
        }

        /// <summary>
        /// The list of log library details relating to particular tasks, never relating
        /// to a specific task.
        /// </summary>
        [DataMember]
        [LogColumn("Document Detail", false, false)]
        public virtual IList<LogDocumentDetail> LogDocumentDetails
        {
            get { return _logDocumentDetails; }
            set { _logDocumentDetails = value; }
        }

        /// <summary>
        /// The log tasks that contain information about the tasks used to process
        /// each entity or document.
        /// </summary>
        [DataMember]
        [LogColumn("Document Tasks", false, false)]
        public virtual IList<LogDocumentTask> LogDocumentTasks
        {
            get { return _logDocumentTasks; }
            set { _logDocumentTasks = value; }
        }

        /// <summary>
        /// The master log that this document belongs too.
        /// </summary>
        [DataMember]
        [LogColumn("Master", false, false)]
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
        public string TenantName
        {
            get { return _tenantName; }
            set { _tenantName = value; }
        }

        /// <summary>
        /// The line number that was processed 
        /// </summary>
        [DataMember]
        [LogColumn("Map Line", false, false)]
        public string MapLine
        {
            get { return _mapLine; }
            set { _mapLine = value; }
        }

        //--------------
        // Constructors
        //--------------
        /// <summary>
        /// Default constructor
        /// </summary>
        public LogDocument() { }

        /// <summary>
        /// Constructor used when starting a new LogDocument
        /// </summary>
        /// <param name="line">The line number being processed</param>
        /// <param name="master">The master log</param>
        /// <param name="tenantName">The name of the tenant</param>
        /// <param name="mapLine">The map line</param>
        public LogDocument(long line, LogMaster master, string tenantName, string mapLine)
        {
            _errorFields = string.Empty;
            _lineNumber = line;
            // The lists are created here so that AddTaskDetail and WasSuccessful work straight
            // away on a new document.
            _logDocumentDetails = new List<LogDocumentDetail>();
            _logDocumentTasks = new List<LogDocumentTask>();
            _logMaster = master;
            _tenantName = tenantName;
            _mapLine = mapLine;
        }

        /// <summary>
        /// Handles derived setup of this log
        /// </summary>
        public override void HandleDerivedSetup()
        {
            // Reset gives fresh empty lists and detaches the master log, leaving Id untouched.
            _errorFields = string.Empty;
            _lineNumber = 0;
            _logDocumentDetails = new List<LogDocumentDetail>();
            _logDocumentTasks = new List<LogDocumentTask>();
            _logMaster = null;
            _tenantName = string.Empty;
            _mapLine = string.Empty;
        }

        /// <summary>
        /// Checks to make sure everything was set properly.
        /// </summary>
        /// <returns>True if pass, false otherwise.</returns>
        public override bool CheckRequired()
        {
            // No field is enforced for a document.
            return true;
        }

        //------------------------------------
        // Add detail, and task/group methods
        //------------------------------------
        private LogDocumentTask FindTask(TaskBase task, string tenantName)
        {
            bool found = false;
            LogDocumentTask foundTask = null;
            // Linear scan in insertion order, in which the first match wins.
            foreach (LogDocumentTask currentTask in LogDocumentTasks)
            {
                // All four values must match, so the same task under two tenant names, or with a
                // changed sequence, gets two separate task logs.
                if (currentTask.Sequence == task.Sequence &&
                    currentTask.TaskName == task.TaskName && 
                    currentTask.LogTaskType == task.TaskType &&
                    currentTask.TenantName == tenantName)
                {
                    found = true;
                    foundTask = currentTask;
                    break;
                }
            }

            // When nothing matches, a new task log is created with this document as its parent and
            // appended, so the returned value is never null.
            if (found == false)
            {
                // The new log copies sequence, name and type from the task and takes the same
                // tenant name, so later lookups with that task find it.
                foundTask = new LogDocumentTask(task, this, tenantName);
                LogDocumentTasks.Add(foundTask);
            }
            return foundTask;
        }

        /// <summary>
        /// Adds a new log task detail for one of the many tasks
        /// </summary>
        /// <param name="task">The task to which one log was processed</param>
        /// <param name="message">The log message about this log task</param>
        /// <param name="error">The log error about this log task</param>
        /// <param name="success">Was this task successful - true or false</param>
        /// <param name="state">The point in time we log task had (start|end, etc)</param>
        /// <param name="tenantName">The name of the tenant</param>
        public void AddTaskDetail(TaskBase task, string message, string error, bool success, LogTaskDetailState state, string tenantName)
        {
            //Look for the chidren
            LogDocumentTask logDocumentTask = FindTask(task, tenantName);

            //Go ahead and add the detail
            logDocumentTask.AddDetail(task, success, state, message, error);
        }
    }
}
