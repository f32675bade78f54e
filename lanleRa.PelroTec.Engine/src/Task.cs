/*
 * Models one step that runs before or after a map or a document, and keeps a list of such steps in
 * order. Each step has a zero-based Sequence, and CompareTo orders tasks by it. Each move helper
 * renumbers the tasks it affects and then calls List.Sort to restore the order. GetMapTasksByMapID
 * gathers the steps of one map and type by letting each derived task kind append its rows to one
 * shared list. FillTasksBindingSource copies that list into a WinForms BindingSource.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.ApplicationBlocks.Data;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// XmlInclude lets XmlSerializer write and read these derived kinds when a field or list is
    /// declared as Task.
    /// </summary>
    [XmlInclude(typeof(lanleRa.PelroTec.Engine.TaskRunFile))]
    [XmlInclude(typeof(lanleRa.PelroTec.Engine.TaskScript))]
    [XmlInclude(typeof(lanleRa.PelroTec.Engine.TaskIO))]
    [XmlInclude(typeof(lanleRa.PelroTec.Engine.TaskSendMail))]
    [XmlInclude(typeof(lanleRa.PelroTec.Engine.TaskRunMap))]
    public class Task : IComparable
    {
        /// <summary>
        /// OnFailure and OnSuccess hold one of these two values, and the descriptions give matching
        /// display text.
        /// </summary>
        public const int TASK_ACTION_QUIT_VALUE = 0;
        public const string TASK_ACTION_QUIT_DESC = "Quit";
        public const int TASK_ACTION_NEXTSTEP_VALUE = 1;
        public const string TASK_ACTION_NEXTSTEP_DESC = "Continue";

        #region Enums

        /// <summary>
        /// Passed to the database as its integer value, so MapPre is 0 and DocumentPostFailure is
        /// 5; reordering the members would change what stored rows mean.
        /// </summary>
        public enum TaskTypes
        {
            MapPre,
            MapPostSuccess,
            MapPostFailure,
            DocumentPre,
            DocumentPostSuccess,
            DocumentPostFailure
        }

        #endregion

        #region Variables

        string _mapID;
        TaskTypes _taskType;
        string _name;
        int _sequence;
        int _onFailure;
        int _onSuccess;
        bool _success;
        bool _displayingExisting;
        bool _changed;

        /// <summary>
        /// References to parent map
        /// </summary>
        [NonSerialized]
        [XmlIgnore]
        private Map _map;

        #endregion

        #region Public Properties

        public String MapID
        {
            get { return _mapID; }
            set { _mapID = value; }
        }

        public TaskTypes TaskType
        {
            get { return _taskType; }
            set { _taskType = value; }
        }

        public String Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public Int32 Sequence
        {
            get { return _sequence; }
            set { _sequence = value; }
        }

        public int OnFailure
        {
            get { return _onFailure; }
            set { _onFailure = value; }
        }

        public int OnSuccess
        {
            get { return _onSuccess; }
            set { _onSuccess = value; }
        }

        public Boolean Success
        {
            get { return _success; }
            set { _success = value; }
        }

        /// <summary>
        /// The loaders set this to true for tasks read from the database. MoveDown relies on it to
        /// tell a real neighbour from the empty placeholder that FindTaskBySequence returns.
        /// </summary>
        public Boolean DisplayingExisting
        {
            get { return _displayingExisting; }
            set { _displayingExisting = value; }
        }

        public Boolean Changed
        {
            get { return _changed; }
            set { _changed = value; }
        }

        /// <summary>
        /// The back-reference is left out of XML, so a deserialized task has no Map until one is
        /// assigned.
        /// </summary>
        [XmlIgnore]
        public Map Map
        {
            get { return _map; }
            set { _map = value; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// New tasks default to quitting on failure and continuing on success, with sequence 0 and
        /// an empty name.
        /// </summary>
        public Task(Map map, TaskTypes taskType)
        {
            MapID = map.MapID;
            TaskType = taskType;
            Name = String.Empty;
            Sequence = 0;
            OnFailure = TASK_ACTION_QUIT_VALUE;
            OnSuccess = TASK_ACTION_NEXTSTEP_VALUE;
            Success = false;
            _displayingExisting = false;
            _map = map;
            _changed = false;
        }

        /// <summary>
        /// XmlSerializer creates objects through a parameterless constructor; here the fields stay
        /// at their defaults and Map stays null.
        /// </summary>
        public Task()
        {

        }

        #endregion Constructor

        /// <summary>
        /// The list is not sorted here: its order follows the five loaders, IO first and RunMap
        /// last, so callers must sort it if they need sequence order.
        /// </summary>
        public static void GetMapTasksByMapID(Map map, TaskTypes type, out List<Task> list)
        {
            list = null;

            list = new List<Task>();

            TaskIO.GetMapTasksIOByMapIDAndTaskType(map, type, list);
            TaskSendMail.GetMapTasksSendMailByMapIDAndTaskType(map, type, list);
            TaskRunFile.GetMapTasksRunFileByMapIDAndTaskType(map, type, list);
            TaskScript.GetMapTasksScriptByMapIDAndTaskType(map, type, list);
            TaskRunMap.GetMapTasksRunMapByMapIDAndTaskType(map, type, list);
        }

        /// <summary>
        /// Clears first, so repeated calls replace the contents rather than append to them.
        /// </summary>
        public static void FillTasksBindingSource(BindingSource bindingSource, List<Task> list)
        {
            bindingSource.Clear();

            foreach (Task obj in list)
            {
                bindingSource.Add(obj); 
            }
        }

        #region IComparable Members

        public int CompareTo(object obj)
        {
            // Comparing with a non-Task reports equality rather than throwing.
            if(!(obj is Task))
                return 0;
            Task task = (Task)obj;
            return Sequence.CompareTo(task.Sequence);
        }

        #endregion

        #region Task Sequence

        /// <summary>
        /// Assumes sequences run from 0 to n-1, and shifts every task that was above the moved one
        /// down one place. Example: with 0,1,2,3, moving the task at 2 gives 0→1 and 1→2, the moved
        /// task becomes 0, and 3 stays.
        /// </summary>
        public static void MoveToTop(List<Task> list, Task task)
        {
            list.Remove(task);

            foreach (Task t in list)
            {
                if (task.Sequence > t.Sequence)
                {
                    t.Sequence++;	//increment all other task's sequence number by one
                }
            }

            task.Sequence = 0;	//move task to top		
            list.Add(task);
            list.Sort();
        }

        /// <summary>
        /// Tasks below the moved one shift up, and the moved task takes list.Count after its
        /// removal, which is the last index. Example: with 0,1,2,3, moving 1 gives 2→1 and 3→2, and
        /// the moved task becomes 3.
        /// </summary>
        public static void MoveToBottom(List<Task> list, Task task)
        {
            list.Remove(task);

            foreach (Task t in list)
            {
                if (task.Sequence < t.Sequence)
                {
                    t.Sequence--;	//decrement all other task's sequence number by one
                }
            }

            task.Sequence = list.Count;	//move task to bottom
            list.Add(task);
            list.Sort();
        }

        public static void MoveDown(List<Task> list, Task task)
        {
            Task thisTask = task;
            Task nextTask = FindTaskBySequence(list, thisTask.Sequence + 1);

            // When no task has the next sequence, FindTaskBySequence returns a fresh Task whose
            // DisplayingExisting is false, so the move stops at the bottom. A next task that was
            // not loaded from the database also blocks the move.
            if(!nextTask.DisplayingExisting)
                return;
            thisTask.Sequence = thisTask.Sequence + 1;
            nextTask.Sequence = nextTask.Sequence - 1;

            list.Sort();
        }

        public static void MoveUp(List<Task> list, Task task)
        {
            Task thisTask = task;
            if (thisTask.Sequence == 0) // do nothing
                return;

            // If no task holds the previous number, the result is a new Task outside the list, so
            // only thisTask changes.
            Task prevTask = FindTaskBySequence(list, thisTask.Sequence - 1);

            thisTask.Sequence = thisTask.Sequence - 1;
            prevTask.Sequence = prevTask.Sequence + 1;

            list.Sort();
        }

        public static void DeleteAndReOrder(List<Task> list, Task task)
        {
            list.Remove(task);

            // The removed task keeps its number, and later tasks close the gap. Example: deleting
            // 1 from 0..3 turns 2 and 3 into 1 and 2.
            int currentSequence = task.Sequence;//saving current sequence number
            foreach (Task t in list)
            {
                if (currentSequence < t.Sequence)
                    t.Sequence--;
            }

            list.Sort();
        }

        #endregion 

        /// <summary>
        /// Scans the whole list, and if several tasks share the number the last one wins. If none
        /// matches, it returns a new empty Task that is not in the list instead of null.
        /// </summary>
        static public Task FindTaskBySequence(List<Task> list, int seq)
        {
            Task obj = new Task();
            foreach (Task t in list)
            {
                if (t.Sequence == seq)
                {
                    obj = t;
                }
            }
            return obj;
        }

    }
}
