/*
 * Logs one map-level task within a run, holding its details and a link back to the LogMaster. The
 * constructor copies the task's sequence, name, id, class name and task type. Each AddDetail call
 * appends a detail numbered from the current count, and success is derived from those details.
 */
using System.Collections.Generic;

namespace lanleRa.PelroTec.Engine
{
    [System.Runtime.Serialization.DataContractAttribute()]
    public class LogMapTask : LogTaskBase
    {

        private System.Collections.Generic.IList<LogMapTaskDetail> _logMapTaskDetails;
        private LogMaster _logMaster;
        /// <summary>
        /// A task with no details counts as failed; otherwise a single failed detail makes the
        /// whole task fail.
        /// </summary>
        [LogColumn("Successful", false, false)]
        public virtual bool WasSuccessful
        {
            get {
                if (_logMapTaskDetails.Count == 0)
                {
                    return false;
                }

                foreach (LogMapTaskDetail logMapTaskDetail in _logMapTaskDetails)
                {
                    if (!logMapTaskDetail.WasSuccessful)
                    {
                        return false;
                    }
                }
                return true;
            }
            
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        [LogColumn("Map Task Details", false, false)]
        public virtual System.Collections.Generic.IList<LogMapTaskDetail> LogMapTaskDetails
        {
            get
            {
                return _logMapTaskDetails;
            }
            set
            {
                _logMapTaskDetails = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        [LogColumn("Log Master", false, false)]
        public virtual LogMaster LogMaster
        {
            get
            {
                return _logMaster;
            }
            set
            {
                _logMaster = value;
            }
        }
        public LogMapTask()
        {
        }

        /// <summary>
        /// TaskType stores the runtime class name of the task object, while LogTaskType keeps the
        /// task's own TaskType value.
        /// </summary>
        public LogMapTask(TaskBase task, LogMaster master)
        {
            Sequence = task.Sequence;
            _logMaster = master;
            TaskName = task.TaskName;
            TaskId = task.Id;
            TaskType = task.GetType().ToString();
            LogTaskType = task.TaskType;
            _logMapTaskDetails = new List<LogMapTaskDetail>();
        }



        /// <summary>
        /// Clears name and sequence, replaces the detail list with an empty one and detaches the
        /// task from its master.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            TaskName = string.Empty;
            Sequence = 0;
            _logMapTaskDetails = new List<LogMapTaskDetail>();
            _logMaster = null;
        }

        public override bool CheckRequired()
        {
            return true;
        }

        /// <summary>
        /// Sequence is the current detail count plus one, so details are numbered 1, 2, 3 in the
        /// order they are added.
        /// </summary>
        public override void AddDetail(TaskBase task, bool success, LogTaskDetailState state, string message, string error)
        {
            LogMapTaskDetails.Add(new LogMapTaskDetail(task, success, state, this, message, error, LogMapTaskDetails.Count + 1));
        }
    }
}
