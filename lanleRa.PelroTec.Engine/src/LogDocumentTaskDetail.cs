/*
 * Records one step of a document task's log, built through its full constructor from the running
 * task, a state and the owning LogDocumentTask. LogDocumentTask.AddDetail supplies the sequence as
 * its detail count plus one.
 */
using System;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// A log represenation of a task detail.
    /// </summary>
    [DataContract]
    public class LogDocumentTaskDetail : LogTaskDetailBase
    {
        private LogDocumentTask _logDocumentTask;

        /// <summary>
        /// The log task attached to this specific log task detail
        /// </summary>
        [DataMember]
        [LogColumn("Document Task", false, false)]
        public LogDocumentTask LogDocumentTask
        {
            get { return _logDocumentTask; }
            set { _logDocumentTask = value; }
        }

        /// <summary>
        /// Empty constructor.
        /// </summary>
        public LogDocumentTaskDetail() { }

        /// <summary>
        /// Full constructor
        /// </summary>
        /// <param name="task">The running task</param>
        /// <param name="success">Determines if the task was a success</param>
        /// <param name="state">LogTaskDetailState</param>
        /// <param name="step">The attached LogTask object</param>
        /// <param name="message">The message or type of task out put info</param>
        /// <param name="error">Attached Error</param>
        ///  <param name="sequence">The sequence value to use to assist in ordering.</param>
        public LogDocumentTaskDetail(TaskBase task, bool success, LogTaskDetailState state, LogTaskBase step, string message, string error, int sequence)
        {
            ProcessName = task.TaskName;
            LoggedAt = DateTime.Now;
            WasSuccessful = success;
            // The 'as' cast leaves the back-reference null if the step passed in is not a
            // LogDocumentTask.
            _logDocumentTask = step as LogDocumentTask;
            ErrorMessage = error;
            Sequence = sequence;

            // Start and complete states swap an empty message for a default text, and setup and
            // process pass it through; any other state leaves LogMessage unset, which
            // CheckRequired then rejects.
            switch (state)
            {
                case LogTaskDetailState.start:
                    // Only the exact empty string is replaced: a null message stays null and fails
                    // CheckRequired.
                    LogMessage = (message == string.Empty) ? "Initiating task" : message;
                    break;

                case LogTaskDetailState.setup:
                case LogTaskDetailState.process:
                    LogMessage = message;
                    break;

                case LogTaskDetailState.complete:
                    LogMessage = (message == string.Empty) ? "Task ended" : message;
                    break;
            }
        }

        /// <summary>
        /// Handles derived non-base setup
        /// </summary>
        public override void HandleDerivedSetup()
        {
            // Only the task back-reference is reset here; this override does not call the base
            // reset of name, time and messages.
            _logDocumentTask = null;
        }

        /// <summary>
        /// Checks the required items for this class.
        /// </summary>
        /// <returns>True all is good, false otherwise.</returns>
        public override bool CheckRequired()
        {
            // A detail is valid only with a non-empty message; for example, a start entry built
            // with an empty message passes because it became Initiating task.
            if (string.IsNullOrEmpty(LogMessage))
                return false;

            return true;
        }
    }
}
