/*
 * Runs an external file as a map or document task and stores its settings in the SC40102 table.
 * Rows are read by map ID and task type, and Name identifies a single row for reload and delete.
 * Save writes through the E1_SC_UpdateSaveMapTaskRunFile procedure. The SQL text is built by
 * string concatenation with single quotes doubled. Database errors are shown in a message box and
 * then turned into a false result or no change, and RunTask judges success by comparing the
 * process exit code with the configured text.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Windows.Forms;
using Microsoft.ApplicationBlocks.Data;
using System.Data;
using System.Diagnostics;

namespace lanleRa.PelroTec.Engine
{
    [Serializable()]
    public class TaskRunFile : Task
    {
        #region Variables

        private string _filePath;
        private string _exitCode;

        #endregion

        #region Public Properties

        public string FilePath
        {
            get { return _filePath; }
            set { _filePath = value; }
        }

        public string ExitCode
        {
            get { return _exitCode; }
            set { _exitCode = value; }
        }

        #endregion

        /// <summary>
        /// One logger per instance, created by the field initializer for both constructors.
        /// </summary>
        EventLogHelper _eventLogger = new EventLogHelper();

        #region Constructor

        /// <summary>
        /// The base constructor already sets MapID, TaskType and the shared defaults. The expected
        /// exit code starts as "0", so by default only an exit code of 0 counts as success.
        /// </summary>
        public TaskRunFile(Map map, TaskTypes taskType)
            : base(map, taskType)
        {
            MapID = map.MapID;
            TaskType = taskType;
            _filePath = String.Empty;
            _exitCode = "0";
        }

        /// <summary>
        /// Used by XmlSerializer; FilePath and ExitCode stay null.
        /// </summary>
        public TaskRunFile()
        {

        }

        #endregion Constructor

        #region Methods

        public bool Save()
        {
            try
            {
                // Unchanged tasks are skipped unless the whole map is being imported, in which
                // case every task is written.
                if (this.Changed || this.Map.Importing)
                {
                    // Single quotes in string values are doubled to keep them inside their SQL
                    // literals.
                    Map.Connection.Execute = "EXECUTE [E1_SC_UpdateSaveMapTaskRunFile]" +
                                  "    @MAPID       = '" + this.Map.MapID.Replace("'", "''") + "'" +
                                  "   ,@TASKTYPE	= " + Convert.ToInt32(TaskType).ToString() + "" +
                                  "   ,@ONFAIL	= " + Convert.ToInt32(OnFailure).ToString() + "" +
                                  "   ,@ONSUCCE	= " + Convert.ToInt32(OnSuccess).ToString() + "" +
                                  "   ,@NAME	= '" + Name.Replace("'", "''") + "'" +
                                  "   ,@SEQUENCE1	= " + Convert.ToInt32(Sequence).ToString().Replace("'", "''") + "" +
                                  "   ,@FilePath	= '" + _filePath.Replace("'", "''") + "'" +
                                  "   ,@Exit_Code = '" + _exitCode.Replace("'", "''") + "'";
                    Map.Connection.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
                // Message 89 is fetched in the map's language, shown and logged before the method
                // reports failure.
                string msg = Map.MessageHelper.GetMessage(Map.LanguageID, 89);
                MessageBox.Show(msg, "Microsoft Dynamics GP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                _eventLogger.Entry(msg, EventLogEntryType.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Errors are shown and logged here rather than thrown, so callers get no signal that the
        /// reload failed.
        /// </summary>
        public void DisplayExistingRecord()
        {
            try
            {
                Create();
            }
            catch (Exception ex)
            {
                string msg = Map.MessageHelper.GetMessage(Map.LanguageID, 39);
                MessageBox.Show(msg, "Microsoft Dynamics GP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                _eventLogger.Entry(ex.Message, EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Looks up the row by map, type and name and uses only the first row. When nothing
        /// matches, the fields keep their current values; Name itself is never read back.
        /// </summary>
        private void Create()
        {
            DataSet data = new DataSet();

            this.Map.Connection.Execute = "SELECT * FROM SC40102 WHERE MAPID = '" + MapID.Replace("'", "''") +
                                          "'  AND TASKTYPE = " + Convert.ToInt32(TaskType).ToString().Replace("'", "''") +
                                          " AND NAME = '" + Name.Replace("'", "''") + "'";
            data = this.Map.Connection.FillDataSet();


            if (data.Tables[0].Rows.Count > 0)
            {
                DataRow row = data.Tables[0].Rows[0];
                OnFailure = Convert.ToInt32(row["ONFAIL"]);
                OnSuccess = Convert.ToInt32(row["ONSUCCE"]);				
                Sequence = Convert.ToInt32(row["SEQUENCE1"]);
                _filePath = row["FilePath"].ToString().Trim();
                _exitCode = row["Exit_Code"].ToString().Trim();
            }
        }

        /// <summary>
        /// Appends to the caller's list and returns that same list. Each task is flagged
        /// DisplayingExisting because it came from the table.
        /// </summary>
        public static List<Task> GetMapTasksRunFileByMapIDAndTaskType(Map map, TaskTypes type, List<Task> list)
        {
            DataSet data = new DataSet();

            map.Connection.Execute = "SELECT * FROM SC40102 WHERE MAPID = '" + map.MapID.Replace("'", "''") +
                                  "' and TASKTYPE = " + Convert.ToInt32(type).ToString().Replace("'", "''");
            data = map.Connection.FillDataSet();

            foreach (DataRow row in data.Tables[0].Rows)
            {
                TaskRunFile obj = new TaskRunFile(map, type);
                obj.MapID = map.MapID;
                obj.TaskType = type;
                obj.Name = (row["NAME"].ToString().Trim());
                obj.OnFailure = Convert.ToInt32(row["ONFAIL"]);
                obj.OnSuccess = Convert.ToInt32(row["ONSUCCE"]);
                obj.Sequence = Convert.ToInt32(row["SEQUENCE1"]);
                obj.FilePath = row["FilePath"].ToString().Trim();
                obj.ExitCode = row["Exit_Code"].ToString().Trim();
                obj.DisplayingExisting = true;
                list.Add(obj);
            }

            return list;
        }

        /// <summary>
        /// Removes every row that matches map, type and name. Other tasks' stored sequences are not
        /// adjusted here; DeleteAndReOrder does that for the in-memory list.
        /// </summary>
        public bool Delete()
        {
            try
            {
                this.Map.Connection.Execute = "DELETE FROM SC40102 WHERE MAPID = '" + MapID.Replace("'", "''") +
                                  "' AND TASKTYPE = " + Convert.ToInt32(TaskType).ToString().Replace("'", "''") + 
                                  " AND NAME = '" + Name.Replace("'", "''") + "'";
                this.Map.Connection.ExecuteNonQuery();
            }
            catch (Exception)
            {
                Map.MessageHelper.Show(Map.LanguageID, 92, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Blocks until the started process exits. An empty ExitCode accepts any exit code;
        /// otherwise the code must match as text, so "0" matches an exit of 0 but " 0" would not.
        /// Start failures, such as a missing file, return false with the exception message in
        /// error.
        /// </summary>
        public bool RunTask(out string error)
        {
            error = String.Empty;
            try
            {
                // The using block releases the process object whether or not a result is returned
                // inside it.
                using (Process p = new Process())
                {
                    p.StartInfo.FileName = _filePath;
                    p.Start();
                    p.WaitForExit();

                    if (_exitCode != string.Empty) //Exit code is specified
                    {
                        if (p.ExitCode.ToString().Trim() != _exitCode) //Process ran with a different exit code
                        {
                            return false;
                        }

                        return true;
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

        #endregion Methods
    }
}
