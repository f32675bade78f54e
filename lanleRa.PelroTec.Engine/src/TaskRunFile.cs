/*
 * Launches a file through Process and judges success by its exit code. RunTask(out string) starts
 * the file, waits for it to finish and compares the exit code with the ExitCode text. The overload
 * that takes data rows first puts column values from the first row into the path, calls the basic
 * RunTask, then puts the configured path back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Engine
{
    [Serializable]
    [DataContract]
    [TaskAttribute("Run File Task", true)]
    public class TaskRunFile : TaskBase
    {
        #region Properties

        private string _filePath;
        private string _exitCode;

        [DataMember]
        public virtual string FilePath
        {
            get { return _filePath; }
            set { _filePath = value; }
        }

        [DataMember]
        public virtual string ExitCode
        {
            get { return _exitCode; }
            set { _exitCode = value; }
        }

        #endregion

        #region Construction

        public TaskRunFile(Map map, TaskTypes taskType)
            : base(map, taskType)
        {
            TaskType = taskType;
        }

        public TaskRunFile() 
        {}

        #endregion

        #region Methods

        /// <summary>
        /// Id, Enable and Map are not copied; the copy keeps its defaults for them.
        /// </summary>
        public override TaskBase CopyTask() 
        {

            TaskRunFile copy = new TaskRunFile
            {
                TaskType = TaskType,
                TaskName = TaskName,
                Sequence = Sequence,
                OnFailure = OnFailure,
                OnSuccess = OnSuccess,
                Success = Success,
                UsesSourceFields = UsesSourceFields,
                FilePath = FilePath,
                ExitCode = ExitCode
            };
            return copy;
        }


        /// <summary>
        /// The file path is required in addition to the base task-name check.
        /// </summary>
        public override bool CheckRequired()
        {
            if (string.IsNullOrEmpty(_filePath))
            {
                return false;
            }

            return base.CheckRequired();
        }

        /// <summary>
        /// A new task expects exit code "0".
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _filePath = string.Empty;
            _exitCode = "0";
            base.HandleDerivedSetup();
        }

        /// <summary>
        /// Run File
        /// </summary>
        public virtual bool RunTask(out string error)
        {
            error = string.Empty;
            try
            {
                using (Process process = new Process())
                {
                process.StartInfo.FileName = _filePath;
                process.Start();
                // Blocks the calling thread until the launched process ends.
                process.WaitForExit();

                // An empty ExitCode skips the comparison, so any finished process counts as
                // success.
                if (_exitCode != string.Empty)
                {
                    // The comparison is between strings: with ExitCode "0", an exit code of 1
                    // gives "1" and fails; ExitCode " 0" with a space would never match.
                    if (process.ExitCode.ToString().Trim() != _exitCode)
                    {
                        // A mismatch returns false but leaves error empty.
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                }
            }
            catch (Exception ex)
            {
                error = ex.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Each "_" plus an upper-cased column name in the path is replaced with that column's
        /// value from the first row only. Example: column id with value 42 turns C:\run_ID.bat into
        /// C:\run42.bat.
        /// </summary>
        public virtual bool RunTask(out string error, IEnumerable<DataRow> currentRows, List<TaskSqlValidationTable> validationErrors = null, IList<KeyValuePair<TenantBase, DataTable>> processErrors = null)
        {
            string originalFilePath = _filePath;
            if (currentRows != null && currentRows.Count() > 0)
            {
                DataRow row = currentRows.First();
                foreach (DataColumn column in row.Table.Columns)
                {
                    _filePath = _filePath.Replace("_" + column.ColumnName.ToUpper(), row[column.ColumnName].ToString());
                }
            }

            bool result = RunTask(out error);
            // Restores the configured path so that the next call starts from the unreplaced text;
            // the inner RunTask catches its own exceptions, so this line is reached.
            _filePath = originalFilePath;
            return result;
        }

        public override bool CheckGlobalVariables()
        {
            // True when any global variable's name appears as a substring of FilePath.
            return SessionFactory.GetSetup().GlobalVariables.GetGlobalVariables().Any(variable => this.FilePath.Contains(variable.Name));
        }

        #endregion
    }
}
