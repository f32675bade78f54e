/*
 * Stores script text as a map task in table SC40104, keyed by map ID, task type and name. Save
 * writes through a stored procedure, Create and the static loader read rows back, and Delete
 * removes them. Single quotes in the script are stored as "»" and turned back into quotes on read;
 * other text values have their quotes doubled. Save and DisplayExistingRecord report failure
 * through a numbered message in a message box and an event log entry, while Delete only shows its
 * message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Diagnostics;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// Adds only the script Code to the base task state.
    /// </summary>
    [Serializable]
    public class TaskScript : Task
    {
        private string _code;



        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        /// <summary>
        /// Used by Save and DisplayExistingRecord to log Error entries.
        /// </summary>
        private EventLogHelper _eventLogger = new EventLogHelper();

        #region Constructors
        /// <summary>
        /// Starts Code as an empty string so Save can call Replace on a new task.
        /// </summary>
        public TaskScript(Map map, TaskTypes taskType)
            :base(map,taskType)
        {            
            MapID = map.MapID;
            TaskType = taskType;
            _code = string.Empty;
        }

        /// <summary>
        /// Leaves _code null and the base fields at their defaults.
        /// </summary>
        public TaskScript()
        {
        }
        #endregion

        #region Save
        /// <summary>
        /// Writes only when the task has changed or the map is importing; otherwise it returns true
        /// without touching the database. Any exception shows message 89, logs that message text
        /// rather than the exception, and returns false.
        /// </summary>
        public bool Save()
        {
            try
            {
                if (this.Changed || Map.Importing)
                {
                    // Numeric values go in as integer text. For quoted values, quotes are doubled
                    // in names, but in the script each quote becomes "»". For example, x = 'a' is
                    // stored as x = »a», which Create and the loader turn back.
                    Map.Connection.Execute = "EXECUTE [E1_SC_UpdateSaveMapTaskScript]" +
                        "   @MAPID       = '" + Map.MapID.Replace("'", "''") + "' " +
                        "   ,@TASKTYPE	= " + Convert.ToInt32(TaskType).ToString() + " " +
                        "   ,@ONFAIL	= " + Convert.ToInt32(OnFailure).ToString() + " " +
                        "   ,@ONSUCCE	= " + Convert.ToInt32(OnSuccess).ToString() + " " +
                        "   ,@NAME	= '" + Name.Replace("'", "''") + "' " +
                        "   ,@SEQUENCE1	= " + Convert.ToInt32(Sequence).ToString() + " " +
                        "   ,@TXTFIELD	    = '" + _code.Replace("'", "»") + "'";
                    
                    Map.Connection.ExecuteNonQuery();
                }
            }           
            catch (Exception)
            {
                string errorMessage = this.Map.MessageHelper.GetMessage(Map.LanguageID, 89);
                MessageBox.Show(errorMessage, "Microsoft Dynamics GP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                _eventLogger.Entry(errorMessage, EventLogEntryType.Error);
                return false;
                
            }

            return true;
        }
        #endregion

        #region Display Existing Record
        /// <summary>
        /// This method loads the current record the Map object
        /// </summary>
        public void DisplayExistingRecord()
        {            
            try
            {
                Create();
            }
            catch (Exception ex)
            {
                
                // The exception is not rethrown; message 39 is shown and the exception text is
                // logged.
                string errorMessage = this.Map.MessageHelper.GetMessage(Map.LanguageID, 39);
                MessageBox.Show(errorMessage, "Microsoft Dynamics GP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                _eventLogger.Entry(ex.Message, EventLogEntryType.Error);
            }
        }
        #endregion

        #region Create
        /// <summary>
        /// Reads the row for this map, type and name and copies the first match into the task. With
        /// no row, the fields keep their current values. TXTFIELD is trimmed before "»" becomes a
        /// quote again, so leading and trailing whitespace in the script is dropped.
        /// </summary>
        private void Create()
        {            
            DataSet ds = new DataSet();

            Map.Connection.Execute = "SELECT * FROM SC40104 " +
                "WHERE " +
                "MAPID = '" + this.MapID.Replace("'", "''") + "' " +
                " AND TASKTYPE = " + Convert.ToInt32(this.TaskType).ToString() +
                " AND NAME = '" + this.Name.Replace("'", "''") + "'";

            ds = Map.Connection.FillDataSet();

            if (ds.Tables[0].Rows.Count > 0)
            {
                DataRow row = ds.Tables[0].Rows[0];
                this.OnFailure = Convert.ToInt32(row["ONFAIL"]);
                this.OnSuccess = Convert.ToInt32(row["ONSUCCE"]);
                this.Sequence = Convert.ToInt32(row["SEQUENCE1"]);
                _code = row["TXTFIELD"].ToString().Trim().Replace("»", "'");
            }
        }
        #endregion

        #region Get Map Tasks Script For Runtime By Map ID and Task Type
        /// <summary>
        /// This method loads the script task record for executing runtime
        /// </summary>
        public static void GetMapTasksScriptByMapIDAndTaskType(Map map, TaskTypes type, List<Task> list)
        {
            // Builds one TaskScript per row for the map and type, marks each DisplayingExisting,
            // and appends it to the caller's list without clearing what is already there.
            DataSet ds = new DataSet();

            map.Connection.Execute = "SELECT * FROM SC40104 WHERE " +
                "MAPID = '" + map.MapID.Replace("'", "''") + "' " +
                "and TASKTYPE = " + Convert.ToInt32(type).ToString().Replace("'", "''");
            ds = map.Connection.FillDataSet();

            foreach (DataRow row in ds.Tables[0].Rows)
            {
                TaskScript taskScript = new TaskScript(map, type);
               
                taskScript.MapID = map.MapID;
               
                taskScript.TaskType = type;
                taskScript.Name = row["NAME"].ToString().Trim();
                taskScript.OnFailure = Convert.ToInt32(row["ONFAIL"]);
                taskScript.OnSuccess = Convert.ToInt32(row["ONSUCCE"]);
                taskScript.Sequence = Convert.ToInt32(row["SEQUENCE1"]);
                taskScript.Code = row["TXTFIELD"].ToString().Trim().Replace("»", "'");
                taskScript.DisplayingExisting = true;
                list.Add(taskScript);
            }
            
        }

        #endregion

        #region Delete
        /// <summary>
        /// Removes every row matching map ID, task type and name. On an exception it shows message
        /// 92 and returns false; nothing is logged here.
        /// </summary>
        public bool Delete()
        {
            try
            {
                Map.Connection.Execute = "DELETE FROM  SC40104 WHERE MAPID = '" + this.MapID.Replace("'", "''") + "' " +
                    "AND TASKTYPE = " + Convert.ToInt32(this.TaskType).ToString().Replace("'", "''") +
                    " AND NAME = '" + this.Name.Replace("'", "''") + "'";
                Map.Connection.ExecuteNonQuery();
            }
            catch (Exception)
            {
                this.Map.MessageHelper.Show(Map.LanguageID, 92, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            
            return true;
        }
        #endregion

        #region Run Task


        public bool RunTask(out string error)
        {
            error = string.Empty;
           
            return true;
        }
        #endregion
    }
}
