/*
 * Runs another saved map as a task of the current one. RunTask loads the target map by RunMapID
 * with a run-and-map access check, can copy user-level global variable values from the parent
 * through a remote interface, and then runs the map on either the parent's data table or its own
 * source. The result is the destination's Success flag and LastError. The loaded map is disposed
 * on every path, and exceptions are logged to the event log and returned as false.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Runtime.Serialization;
using lanleRa.PelroTec.RemoteLoader;

namespace lanleRa.PelroTec.Engine
{
    [Serializable]
    [DataContract]
    [TaskAttribute("Run Map Task", true)]
    public class TaskRunMap : TaskBase
    {
        #region Properties

        private string _runMapID;
        private bool _useDataSourceFromParent;
        private bool _useGlobalsFromParent;
        private bool _showInNewTab;

        [DataMember]
        public virtual string RunMapID
        {
            get { return _runMapID; }
            set { _runMapID = value; }
        }

        [DataMember]
        public virtual bool UseDataSourceFromParent
        {
            get { return _useDataSourceFromParent; }
            set { _useDataSourceFromParent = value; }
        }

        [DataMember]
        public virtual bool UseGlobalsFromParent
        {
            get { return _useGlobalsFromParent; }
            set { _useGlobalsFromParent = value; }
        }

        [DataMember]
        public virtual bool ShowInNewProcessTab
        {
            get { return _showInNewTab; }
            set { _showInNewTab = value; }
        }

        #endregion

        #region Construction

        public TaskRunMap(Map map, TaskTypes taskType)
            : base(map, taskType)
        {
            TaskType = taskType;
        }

        public TaskRunMap() 
        {}

        #endregion

        #region Methods

        /// <summary>
        /// Id, Enable and Map are not copied; the copy keeps its defaults for them.
        /// </summary>
        public override TaskBase CopyTask()
        {
            TaskRunMap copy = new TaskRunMap
            {
                TaskType = TaskType,
                TaskName = TaskName,
                Sequence = Sequence,
                OnFailure = OnFailure,
                OnSuccess = OnSuccess,
                Success = Success,
                UsesSourceFields = UsesSourceFields,
                RunMapID = RunMapID,
                UseDataSourceFromParent = UseDataSourceFromParent,
                UseGlobalsFromParent = UseGlobalsFromParent,
                ShowInNewProcessTab = ShowInNewProcessTab
            };
            return copy;
        }

        /// <summary>
        /// A target map ID is required in addition to the base task-name check.
        /// </summary>
        public override bool CheckRequired()
        {
            if (string.IsNullOrEmpty(_runMapID))
            {
                return false;
            }
            return base.CheckRequired();
        }

        public override void HandleDerivedSetup()
        {
            _runMapID = string.Empty;
            _useDataSourceFromParent = false;
            _useGlobalsFromParent = false;
            _showInNewTab = false;
            base.HandleDerivedSetup();
        }

        /// <summary>
        /// Run Task
        /// </summary>
        public virtual bool RunTask(out string error, DataTable table, IRemoteInterface instance, string className)
        {
            error = string.Empty;
            DestinationBase destinationBase;
            bool success = false;
            Map runMap = null;
            try
            {
                // Loads the target map; any failure here, including a failed access check that
                // throws, lands in the catch below.
                runMap = Map.Get(_runMapID, Map.SecurityCheck.RunAndMapAccess, false, Map.MapRunType.Other);
                // Only variables marked IsUser are filled; each value is fetched by calling
                // GetVariable on the remote instance with the class name and the variable name,
                // then converted to a string.
                if (_useGlobalsFromParent)
                {
                    foreach (var gv in runMap.GlobalVariables)
                    {
                        if(gv.IsUser)
                        {
                            gv.Value = Convert.ToString(instance.Invoke("GetVariable", new object[] { className, gv.Name }));
                        }
                    }
                }
                // Either hands the parent's current table to the child map or lets it read its own
                // configured source.
                if (_useDataSourceFromParent)
                {
                    destinationBase = runMap.Run(table);
                }
                else
                {
                    destinationBase = runMap.Run();   
                }

                // The child map's own error text and success flag become this task's result.
                error = destinationBase.LastError;
                success = destinationBase.Success;
            }
            catch (Exception ex)
            {
                // The message is prefixed with the parent map's Id, which reads the Map property,
                // and is written to the event log as an error.
                error = Map.Id + ": " + ex.Message;
                EventLogHelper.Entry(error, EventLogEntryType.Error); 
                return false;
            }
            finally
            {
                // runMap stays null if Map.Get threw, so only a map that was loaded is disposed.
                if (runMap != null)
                {
                    runMap.Dispose();
                }
            }

            return success;
        }

        public override bool CheckGlobalVariables()
        {
            // Counts as using global variables exactly when it takes them from the parent.
            return this.UseGlobalsFromParent;
        }

        #endregion
    }
}
