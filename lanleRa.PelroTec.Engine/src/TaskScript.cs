/*
 * Holds a block of script text as a map task. CheckRequired requires non-empty Code and a task
 * name, and CheckGlobalVariables scans the code for global variable names or connection keys.
 * RunTask itself does no work: it returns true with an empty error.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Engine
{
    [Serializable]
    [DataContract]
    [TaskAttribute("Run Script Task", true)]
    public class TaskScript : TaskBase
    {
        #region Properties

        private string _code;

        [DataMember]
        public virtual string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        #endregion

        #region Construction

        public TaskScript(Map map, TaskTypes taskType)
            : base(map, taskType)
        {
            TaskType = taskType;
        }

        public TaskScript() 
        {}

        #endregion

        #region Methods

        /// <summary>
        /// Id, Enable and Map are not copied; the copy keeps its defaults for them.
        /// </summary>
        public override TaskBase CopyTask()
        {
            TaskScript copy = new TaskScript
            {
                TaskType = TaskType,
                TaskName = TaskName,
                Sequence = Sequence,
                OnFailure = OnFailure,
                OnSuccess = OnSuccess,
                Success = Success,
                UsesSourceFields = UsesSourceFields,
                Code = Code
            };
            return copy;
        }

        /// <summary>
        /// Script text is required in addition to the base task-name check.
        /// </summary>
        public override bool CheckRequired()
        {
            if (string.IsNullOrEmpty(_code))
            {
                return false;
            }
            return base.CheckRequired();
        }

        public override void HandleDerivedSetup()
        {
            _code = string.Empty;
            base.HandleDerivedSetup();
        }

        /// <summary>
        /// Run Task
        /// </summary>
        public virtual bool RunTask(out string error)
        {
            // Returns success with an empty error whatever Code holds.
            error = string.Empty;
            return true;
        }

        public override bool CheckGlobalVariables()
        {
            // Also true when the code mentions any connection key, matched as a plain substring
            // like the variable names.
            return SessionFactory.GetSetup().GlobalVariables.GetGlobalVariables().Any(variable => Code.Contains(variable.Name)) ||
                   SessionFactory.GetSetup().Connections.Any(t => Code.Contains(t.Key)); 
        }
        #endregion
    }
}
