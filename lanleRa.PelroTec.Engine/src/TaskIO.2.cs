/*
 * Stores, loads, deletes and runs a file copy, move or delete task belonging to a map, with each
 * task kept as one row of table SC40101 keyed by map ID, task type and name. Save writes the row
 * through a stored procedure only when the task has changed or the map is importing, Create and
 * DisplayExistingRecord read that row back into an already named instance, and the static loader
 * builds one instance per row for a map and task type. RunTask then applies the chosen file
 * operation to FilePath and ToPath.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Data;
using System.IO;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// Task object of input/output variety
    /// </summary>
    /// 
    [Serializable()]
    public class TaskIO : Task
    {
        //Log Messages
        private EventLogHelper _eventLogger = new EventLogHelper();

        /// <summary>
        /// Different types of IO tasks available to system
        /// </summary>
        public enum IOTaskTypes
        {
            /// <summary>
            /// Operation is saved and read back as the member's integer value (Delete 0, Copy 1,
            /// Move 2), so reordering these members changes the meaning of stored rows.
            /// </summary>
            Delete,
            Copy,
            Move
        }

        #region Fields
        IOTaskTypes _operation;
        string _filePath;
        string _toPath;
        bool _overwrite;
        #endregion

        #region Properties

        public IOTaskTypes Operation
        {
            get { return _operation; }
            set { _operation = value; }
        }
        public string FilePath
        {
            get { return _filePath; }
            set { _filePath = value; }
        }
        /// <summary>
        /// Used with copy to force overwrite of destination file, if exists.  
        /// </summary>
        public bool Overwrite
        {
            get { return _overwrite; }
            set { _overwrite = value; }
        }
        public string ToPath
        {
            get { return _toPath; }
            set { _toPath = value; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// New tasks start as a Copy with empty paths and Overwrite false until the caller or a
        /// loader fills them in.
        /// </summary>
        public TaskIO(Map map, Task.TaskTypes taskType)
            : base(map, taskType)
        {
            MapID = map.MapID;
            TaskType = taskType;
            _operation = IOTaskTypes.Copy;
            _filePath = string.Empty;
            _toPath = string.Empty;
        }

        public TaskIO() { }
        #endregion

        public bool Save()
        {
            try
            {
                // When neither flag is set nothing is written and the method still returns true,
                // so a true result does not mean a row was saved.
                if (Changed || Map.Importing)
                {
                    // Every text value has its single quotes doubled because it is placed inside a
                    // quoted SQL literal, and the enums and Overwrite are sent as their integer
                    // values.
                    Map.Connection.Execute =
                        "EXECUTE [E1_SC_UpdateSaveMapTaskIO]    " +
                        "@MAPID       = '" + Map.MapID.Replace("'", "''") + "'" +
                        "   ,@TASKTYPE\t= " + Convert.ToInt32(TaskType).ToString() +
                        "   ,@ONFAIL\t= " + Convert.ToInt32(OnFailure).ToString() +
                        "   ,@ONSUCCE\t= " + Convert.ToInt32(OnSuccess).ToString() +
                        "   ,@NAME\t= '" + Name.Replace("'", "''") + "'" +
                        "   ,@SEQUENCE1\t= " + Convert.ToInt32(Sequence).ToString() +
                        "   ,@OPERA\t= " + Convert.ToInt32(_operation).ToString() +
                        "   ,@FilePath\t= '" + _filePath.Replace("'", "''") + "'" +
                        "   ,@TOFILEPTH\t= '" + _toPath.Replace("'", "''") + "'" +
                        "   ,@OVERWRITE\t= '" + Convert.ToInt32(_overwrite).ToString().Replace("'", "''") + "'";
                    Map.Connection.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
                // The user sees and the event log records the same localized message, and the
                // exception text is dropped.
                string errorMessage = Map.MessageHelper.GetMessage(Map.LanguageID, 89);
                System.Windows.Forms.MessageBox.Show(errorMessage, "Microsoft Dynamics GP", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                _eventLogger.Entry(errorMessage, EventLogEntryType.Error);
                return false;
            }
            return true;
        }

        public bool DisplayExistingRecord()
        {
            try
            {
                // MapID, TaskType and Name must already be set, because Create looks the row up by
                // exactly those three values.
                Create();
            }
            catch (Exception ex)
            {
                string errorMessage = Map.MessageHelper.GetMessage(Map.LanguageID, 39);
                System.Windows.Forms.MessageBox.Show(errorMessage, "Microsoft Dynamics GP", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                // Unlike Save, the log gets the exception text while the user sees the localized
                // message.
                _eventLogger.Entry(ex.Message, EventLogEntryType.Error);
                return false;
            }
            return true;
        }


        private void Create()
        {
            DataSet dtsTaskIO = new DataSet();

            Map.Connection.Execute = "SELECT * FROM SC40101 WHERE MAPID = '" +
                MapID.Replace("'", "''") + "'  AND TASKTYPE = " +
                Convert.ToInt32(TaskType).ToString().Replace("'", "''") + " AND NAME = '" +
                Name.Replace("'", "''") + "'";

            dtsTaskIO = Map.Connection.FillDataSet();

            // If no row matches, the instance keeps its current values without any error; if
            // several match, only the first is used.
            if (dtsTaskIO.Tables[0].Rows.Count > 0)
            {
                DataRow drTaskIO = dtsTaskIO.Tables[0].Rows[0];

                OnFailure = Convert.ToInt32(drTaskIO["ONFAIL"]);
                OnSuccess = Convert.ToInt32(drTaskIO["ONSUCCE"]);
                Sequence = Convert.ToInt32(drTaskIO["SEQUENCE1"]);
                _operation = (IOTaskTypes)Convert.ToInt32(drTaskIO["OPERA"]);
                _filePath = drTaskIO["FilePath"].ToString().Trim();
                _toPath = drTaskIO["TOFILEPTH"].ToString().Trim();
                _overwrite = Convert.ToBoolean(drTaskIO["OVERWRITE"]);
            }
        }

        public static void GetMapTasksIOByMapIDAndTaskType(Map map, Task.TaskTypes type, List<Task> list)
        {
            DataSet dtsTasks = new DataSet();

            // Every stored task of this type for the map is returned, whatever its name.
            map.Connection.Execute = "SELECT * FROM SC40101 WHERE MAPID = '" +
                map.MapID.Replace("'", "''") + "' and TASKTYPE = " +
                Convert.ToInt32(type).ToString().Replace("'", "''");

            dtsTasks = map.Connection.FillDataSet();

            // Rows are appended to the caller's list, which is not cleared first, so calling twice
            // with the same list duplicates the tasks.
            foreach (DataRow drRow in dtsTasks.Tables[0].Rows)
            {
                TaskIO t = new TaskIO(map, type);
                t.MapID = map.MapID;
                t.TaskType = type;
                t.Name = drRow["NAME"].ToString().Trim();
                t.OnFailure = Convert.ToInt32(drRow["ONFAIL"]);
                t.OnSuccess = Convert.ToInt32(drRow["ONSUCCE"]);
                t.Sequence = Convert.ToInt32(drRow["SEQUENCE1"]);
                t.Operation = (IOTaskTypes)Convert.ToInt32(drRow["OPERA"]);
                t.FilePath = drRow["FilePath"].ToString().Trim();
                t.ToPath = drRow["TOFILEPTH"].ToString().Trim();
                t.Overwrite = Convert.ToBoolean(drRow["OVERWRITE"]);
                // Marks each loaded task as coming from the database rather than newly created.
                t.DisplayingExisting = true; 
                list.Add(t);
            }
        }

        public bool Delete()
        {
            try
            {
                // Removes the row matching the same three key values that Create reads.
                Map.Connection.Execute = "DELETE FROM  SC40101 WHERE MAPID = '" +
                    MapID.Replace("'", "''") + "' AND TASKTYPE = " +
                    Convert.ToInt32(TaskType).ToString().Replace("'", "''") + " AND NAME = '" +
                    Name.Replace("'", "''") + "'";
                
                Map.Connection.ExecuteNonQuery();
            }
            catch (Exception)
            {
                Map.MessageHelper.Show(Map.LanguageID, 92, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        public bool RunTask(out string error)
        {
            error = string.Empty;
            try
            {
                // An empty FilePath makes the FileInfo constructor throw, and the catch below
                // turns that into a false result with its message.
                FileInfo fl = new FileInfo(_filePath);
                switch (_operation)
                {
                    case IOTaskTypes.Copy:
                        // With Overwrite false an existing destination makes CopyTo throw, which
                        // is reported through error.
                        fl.CopyTo(_toPath, _overwrite);
                        break;
                    case IOTaskTypes.Delete:
                        fl.Delete();
                        break;
                    case IOTaskTypes.Move:
                        // MoveTo has no overwrite option, so Overwrite is ignored here and an
                        // existing destination file causes a failure.
                        fl.MoveTo(_toPath);
                        break;
                    default:
                        // An integer from the database that matches no member ends up here, so
                        // nothing happens and the method returns true.
                        break;
                }
            }
            catch (Exception ex)
            {
                error = ex.Message;
                return false;
            }
            return true;
        }

    }//task io

}
