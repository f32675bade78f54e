/*
 * Records one step of a map task: its time, success flag, messages, sequence and owning task. The
 * constructor fills these and chooses the log message from the detail state.
 */
using System;

namespace lanleRa.PelroTec.Engine
{
    [System.Runtime.Serialization.DataContractAttribute()]
    public class LogMapTaskDetail : LogTaskDetailBase
    {        
        private LogMapTask _logMapTask;

        [System.Runtime.Serialization.DataMemberAttribute()]
        [LogColumn("Log Map Task", false, false)]
        public LogMapTask LogMapTask
        {
            get
            {
                return _logMapTask;
            }
            set
            {
                _logMapTask = value;
            }
        }
        
        public LogMapTaskDetail()
        {
        }

        /// <summary>
        /// The step argument is cast with as, so a step that is not a LogMapTask leaves the
        /// LogMapTask link null.
        /// </summary>
        public LogMapTaskDetail(TaskBase task, bool success, LogTaskDetailState state, LogTaskBase step, string message, string error, int sequence)
        {
            ProcessName = task.TaskName;
            LoggedAt = DateTime.Now;
            WasSuccessful = success;
            _logMapTask = step as LogMapTask;
            ErrorMessage = error;
            Sequence = sequence;

            // Only start and complete have a default text, used when the message is exactly empty;
            // a null message stays null. A state outside these four leaves LogMessage unset.
            switch (state)
            {
                case LogTaskDetailState.start:
                    LogMessage = (message == string.Empty) ? "Initiating task" : message; 
                    break;
                case LogTaskDetailState.setup:
                    LogMessage = message;
                    break;
                case LogTaskDetailState.process:
                    LogMessage = message;
                    break;
                case LogTaskDetailState.complete:
                    LogMessage = (message == string.Empty) ? "Task ended" : message;
                    break;
            }
        }

        public override void HandleDerivedSetup()
        {
            _logMapTask = null;
        }

        /// <summary>
        /// A detail without a log message fails the required check.
        /// </summary>
        public override bool CheckRequired()
        {
            if (string.IsNullOrEmpty(LogMessage))
            {
                return false;
            }
            return true;
        }
    }
}
