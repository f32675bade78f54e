/*
 * Defines the shared state and list-ordering helpers for tasks that run around a map. Each task
 * carries a TaskType naming the stage it belongs to, a Sequence position within that stage, and
 * OnSuccess/OnFailure action codes taken from the TaskAction constants. Concrete tasks override
 * CopyTask, CheckRequired, HandleDerivedSetup and CheckGlobalVariables, setting their own fields
 * before calling the base versions. The static helpers change Sequence values in place on a
 * caller's list and number each TaskType separately from 1, so moving or deleting within one stage
 * leaves the other stages alone; ReorderTasks instead renumbers the whole list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace lanleRa.PelroTec.Engine
{
    [Serializable]
    [DataContract]
    public abstract class TaskBase : EntityBase, IComparable
    {
        #region Properties

        /// <summary>
        /// Stage a task belongs to; the Move, Find and Delete helpers keep a separate Sequence
        /// numbering for each value.
        /// </summary>
        public enum TaskTypes
        {
            MapDataCheck,
            MapPre, 
            DocumentPre, 
            DocumentPostSuccess, 
            DocumentPostFailure, 
            MapPostSuccess,
            MapPostFailure
        }

        private bool _enable = true;
        private System.Guid _id;
        private TaskTypes _taskType;
        private string _taskName;
        private int _sequence;
        private int _onFailure;
        private int _onSuccess;
        private bool _success;
        private bool _usesSourceFields;
        private bool _usesGlobalVariables;

        /// <summary>
        /// These attributes keep the owning map out of binary and XML serialization, though the Map
        /// property is still marked DataMember.
        /// </summary>
        [NonSerialized]
        [XmlIgnore] private Map _map;
        
        /// <summary>
        /// The numeric values here (Cancel 0, Quit 1, Continue 2) differ from the TaskAction
        /// constants below (Quit 0, Continue 1, Cancel 2), so one cannot be cast to the other.
        /// </summary>
        public enum TaskResult
        {
            Cancel,
            Quit,
            Continue
        }

        /// <summary>
        /// Integer codes stored in OnSuccess and OnFailure, each paired with its display text.
        /// </summary>
        public const int TaskActionQuitValue = 0;
        public const string TaskActionQuitDesc = "Quit";

        public const int TaskActionNextstepValue = 1;
        public const string TaskActionNextstepDesc = "Continue";

        public const int TaskActionCancelValue = 2;
        public const string TaskActionCancelDesc = "Cancel";

        [DataMember]
        public virtual System.Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [DataMember]
        public virtual TaskTypes TaskType
        {
            get { return _taskType; }
            set { _taskType = value; }
        }

        [DataMember]
        public virtual string TaskName
        {
            get { return _taskName; }
            set { _taskName = value; }
        }

        [DataMember]
        public virtual int Sequence
        {
            get { return _sequence; }
            set { _sequence = value; }
        }

        [DataMember]
        public virtual int OnFailure
        {
            get { return _onFailure; }
            set { _onFailure = value; }
        }

        [DataMember]
        public virtual int OnSuccess
        {
            get { return _onSuccess; }
            set { _onSuccess = value; }
        }

        [DataMember]
        public virtual bool Success
        {
            get { return _success; }
            set { _success = value; }
        }

        [DataMember]
        public virtual bool Enable
        {
            get { return _enable; }
            set { _enable = value; }
        }

        [DataMember]
        public virtual Map Map
        {
            get { return _map; }
            set { _map = value; }
        }

        [DataMember]
        public virtual bool UsesSourceFields
        {
            get { return _usesSourceFields; }
            set { _usesSourceFields = value; }
        }

        /// <summary>
        /// Every read calls the virtual CheckGlobalVariables, so the value follows the subclass's
        /// current paths or code; the setter's backing field is not what the getter returns.
        /// </summary>
        [DataMember]
        public virtual bool UsesGlobalVariables
        {
            get { return CheckGlobalVariables(); }
            set { _usesGlobalVariables = false; }
        }

        /// <summary>
        /// This method will allow you to copy the current task and return a new one
        /// </summary>
        /// <returns></returns>
        public abstract TaskBase CopyTask();

        #endregion

        #region Construction

        public TaskBase(Map map, TaskTypes taskType)
        {
            _taskType = taskType;
            _map = map;
        }

        /// <summary>
        /// Used by the subclasses' CopyTask initializers; fields keep their defaults, with Enable
        /// true.
        /// </summary>
        public TaskBase()
        { }

        #endregion

        #region Methods

        /// <summary>
        /// A task counts as complete only when it has a non-empty name; subclasses check their own
        /// fields first and then return this result.
        /// </summary>
        public override bool CheckRequired()
        {
            if (string.IsNullOrEmpty(_taskName))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sequence 99 stays until ReorderTasks or a Move call renumbers it; failure defaults to
        /// Quit (0) and success to Continue (1).
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _taskName = string.Empty;
            _sequence = 99;
            _onFailure = TaskActionQuitValue;
            _onSuccess = TaskActionNextstepValue;
            _success = false;
            _usesSourceFields = false;
        }

        public static void FillTasksBindingSource(BindingSource bindingSource, List<TaskBase> list)
        {
            // Clearing first makes the binding source hold exactly the list's tasks, in list
            // order.
            bindingSource.Clear();
            foreach (TaskBase task in list)
            {
                bindingSource.Add(task);
            }
        }

        /// <summary>
        /// Orders tasks by Sequence alone, ignoring TaskType; anything that is not a TaskBase, null
        /// included, compares as equal.
        /// </summary>
        public virtual int CompareTo(object obj)
        {
            if (obj is TaskBase)
            {
                TaskBase task = (TaskBase)obj;
                return Sequence.CompareTo(task.Sequence);
            }

            return 0;
        }

        /// <summary>
        /// Renumbers every task in the list 1..n by current Sequence, across all types. Example:
        /// sequences 5, 2, 9 become 2, 1, 3. OrderBy is stable, so tied tasks keep their list
        /// order.
        /// </summary>
        public static void ReorderTasks(IList<TaskBase> list)
        {
            var count = 1;
            // ToList takes a sorted snapshot before any Sequence is changed, so the renumbering
            // can't disturb the order being walked.
            foreach (var task in list.OrderBy(c => c.Sequence).ToList())
            {
                task.Sequence = count;
                count += 1; 
            }
        }

        /// <summary>
        /// Example: same-type tasks at 1, 2 and 4, moving the task at 3. The tasks at 1 and 2 move
        /// to 2 and 3, the task at 4 stays, and the moved task becomes 1 and is appended at the end
        /// of the list.
        /// </summary>
        public static void MoveToTop(IList<TaskBase> list, TaskBase task)
        {
            // Removing first keeps the moved task out of the shift loop.
            list.Remove(task);
            foreach (TaskBase searchtask in list.Where(w => w.TaskType == task.TaskType))
            {
                if (task.Sequence > searchtask.Sequence)
                {
                    searchtask.Sequence++;
                }
            }

            task.Sequence = 1;
            list.Add(task);
        }

        /// <summary>
        /// Tasks of the same type after the moved one each move up one place, closing its gap.
        /// </summary>
        public static void MoveToBottom(IList<TaskBase> list, TaskBase task)
        {
            list.Remove(task);
            foreach (TaskBase searchtask in list.Where(w => w.TaskType == task.TaskType))
            {
                if (task.Sequence < searchtask.Sequence)
                {
                    searchtask.Sequence--;
                }
            }

	        // Example: same-type tasks at 1 to 4, moving the task at 2. The tasks at 3 and 4
	        // become 2 and 3, three remain, so the moved task gets 4.
	        task.Sequence = list.Where(w => w.TaskType == task.TaskType).ToList().Count() + 1;
            list.Add(task);
        }


        /// <summary>
        /// Swaps Sequence with the same-type task one place lower; when no task has Sequence + 1,
        /// nothing changes.
        /// </summary>
        public static void MoveDown(IList<TaskBase> list, TaskBase task)
        {
            var moveDown = task;
            var moveUp = FindTaskBySequence(list, moveDown.Sequence + 1, task.TaskType);
            if (moveUp == null)
            {
                return;
            }
            moveDown.Sequence = moveDown.Sequence + 1;
            moveUp.Sequence = moveUp.Sequence - 1;
        }

        /// <summary>
        /// At position 1 nothing changes; otherwise the task swaps Sequence with the same-type task
        /// one place higher.
        /// </summary>
        public static void MoveUp(IList<TaskBase> list, TaskBase task)
        {
            var moveUp = task;

            if (moveUp.Sequence == 1)
            {
                return;
            }

            var moveDown = FindTaskBySequence(list, moveUp.Sequence - 1, task.TaskType);
            moveUp.Sequence = moveUp.Sequence - 1;
            moveDown.Sequence = moveDown.Sequence + 1;
        }

        /// <summary>
        /// Example: same-type tasks at 1 to 4, deleting the task at 2. The tasks at 3 and 4 become
        /// 2 and 3. Tasks of other types keep their numbers.
        /// </summary>
        public static void DeleteAndReOrder(IList<TaskBase> list, TaskBase task)
        {
            list.Remove(task);
            var seq = task.Sequence;
            foreach (TaskBase copyTask in list.Where(w => w.TaskType == task.TaskType))
            {
                if (seq < copyTask.Sequence)
                {
                    copyTask.Sequence = copyTask.Sequence - 1;
                }
            }
        }

        /// <summary>
        /// Returns the last task of the given type whose Sequence matches, or null when none does.
        /// </summary>
        public static TaskBase FindTaskBySequence(IList<TaskBase> list, int seq, TaskTypes type)
        {
            TaskBase retTask = null;
            foreach (TaskBase task in list.Where(w => w.TaskType == type))
            {
                if (task.Sequence == seq)
                {
                    retTask = task;
                }
            }
            return retTask;
        }

        /// <summary>
        /// Base tasks report no global-variable use; subclasses scan their own text fields.
        /// </summary>
        public virtual bool CheckGlobalVariables()
        {
            return false;
        }

        #endregion
    }
}
