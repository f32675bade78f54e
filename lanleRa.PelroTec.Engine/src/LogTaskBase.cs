/*
 * Abstract base for a task log, holding the log id, the task's enum type, its id, its runtime
 * class name, its sequence and its name. Subclasses supply AddDetail, which turns a task, a
 * success flag, a state, a message and an error into a detail entry. LogDocumentTask is the
 * subclass implemented in this set of files.
 */
using System;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// Abstract class containing log information about a task.
    /// </summary>
    [DataContract]
    abstract public class LogTaskBase : EntityBase
    {
        private Guid _id;
        /// <summary>
        /// The enum task type, the only column here marked both for display and for grouping.
        /// </summary>
        private TaskBase.TaskTypes _logTaskType;
        private Guid _taskId;
        /// <summary>
        /// Holds a class name as text, distinct from the enum in _logTaskType.
        /// </summary>
        private string _taskType;
        private long _sequence;
        private string _taskName;

        /// <summary>
        ///Unique Id of this log task.
        /// </summary>
        [DataMember]
        [LogColumn("LogTaskId", false, false)]
        public virtual Guid Id
        {
            // Id is not assigned anywhere in this class and keeps its value through the reset.
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Type this log task object is recording.
        /// </summary>
        [DataMember]
        [LogColumn("Task Type", true, true)]
        public virtual TaskBase.TaskTypes LogTaskType
        {
            get { return _logTaskType; }
            set { _logTaskType = value; }
        }

        /// <summary>
        /// Sequence of the task.
        /// </summary>
        [DataMember]
        [LogColumn("Sequence", false, false)]
        public virtual long Sequence
        {
            // Filled from the task's own sequence by LogDocumentTask, and part of the key
            // LogDocument matches tasks on.
            get { return _sequence; }
            set { _sequence = value; }
        }

        /// <summary>
        /// Name of the task being executed.
        /// </summary>
        [DataMember]
        [LogColumn("Task Name", true, false)]
        public virtual string TaskName
        {
            get { return _taskName; }
            set { _taskName = value; }
        }

        /// <summary>
        /// ID of task being executed for this log.
        /// </summary>
        [DataMember]
        [LogColumn("Task Id", false, false)]
        public virtual Guid TaskId
        {
            get { return _taskId; }
            set { _taskId = value; }
        }

        /// <summary>
        /// String description of the task.
        /// </summary>
        [DataMember]
        [LogColumn("Task Class Type", false, false)]
        public virtual string TaskType
        {
            get { return _taskType; }
            set { _taskType = value; }
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public LogTaskBase()
        { }

        /// <summary>
        /// Handles derived non-base setup
        /// </summary>
        public override void HandleDerivedSetup()
        {
            // Reset clears the name, task id, class name and sequence but leaves Id and the enum
            // task type.
            _taskName = string.Empty;
            _taskId = Guid.Empty;
            _taskType = string.Empty;
            _sequence = 0;
            _taskName = string.Empty;
        }

        /// <summary>
        /// Checks the required items for this class.
        /// </summary>
        /// <returns>True all is good, false otherwise.</returns>
        public override bool CheckRequired()
        {
            // No field is required at this level.
            return true;
        }

        /// <summary>
        /// Handles adding a log task detail, which are all created differently based
        /// on the LogTaskBase derived type that is effected. (attempting a run, able to import flat file, etc.)
        /// </summary>
        /// <param name="task">Attached task.</param>
        /// <param name="success">Was it a success, true/false.</param>
        /// <param name="state">State of the log.</param>
        /// <param name="message">Attached log message.</param>
        /// <param name="error">Error attached.</param>
        abstract public void AddDetail(TaskBase task, bool success, LogTaskDetailState state, string message, string error);
    }
}
