/*
 * Defines two kinds of map task that store themselves through the owning map's connection, plus a
 * plain field holder. TaskSendMail and TaskRunMap follow the same cycle. The static loader reads
 * every row for a map and task type into new tasks marked DisplayingExisting, and
 * DisplayExistingRecord reloads one task by map id, type and name. Save writes through a stored
 * procedure only when the task changed or the map is importing, and Delete removes the row by the
 * same three keys. RunTask sends one mail over SMTP or runs another map, and reports failure
 * through a false result and an out error string instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Net.Mail;
using System.Windows.Forms;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// Holds a send-mail task's addresses, subject and body in table SC40103, keyed by map id, task
    /// type and name along with the Task base fields.
    /// </summary>
    [Serializable()]
    public class TaskSendMail : Task
    {
        #region Variables and members
        #region Variables

        private string _toAddress;

        /// <summary>
        /// RunTask skips CC and BCC when they are null or empty. A non-empty value goes to
        /// MailAddressCollection.Add, which also accepts several addresses separated by commas.
        /// </summary>
        private string _ccAddress;

        private string _bccAddress;

        private string _fromAddress;

        /// <summary>
        /// Mail body, stored in the TXTFIELD column and sent as the MailMessage body, which is
        /// plain text by default.
        /// </summary>
        private string _message;

        private string _subject;

        #endregion

        #region Members

        /// <summary>
        /// Gets/Sets To Address
        /// </summary>
        public string ToAddress
        {
            get { return _toAddress; }
            set { _toAddress = value; }
        }

        /// <summary>
        /// Gets/Sets CC Address
        /// </summary>
        public string CCAddress
        {
            get { return _ccAddress; }
            set { _ccAddress = value; }
        }

        /// <summary>
        /// Gets/Sets BCC Address
        /// </summary>
        public string BCCAddress
        {
            get { return _bccAddress; }
            set { _bccAddress = value; }
        }

        /// <summary>
        /// Gets/Sets From Address
        /// </summary>
        public string FROMAddress
        {
            get { return _fromAddress; }
            set { _fromAddress = value; }
        }

        /// <summary>
        /// Gets/Sets Message
        /// </summary>
        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }
        
        /// <summary>
        /// Gets/Sets Subject
        /// </summary>
        public string Subject
        {
            get { return _subject; }
            set { _subject = value; }
        }
        #endregion

        #endregion

        /// <summary>
        /// Writes error entries to the event log when Save or DisplayExistingRecord fails; Delete
        /// reports only through MessageHelper.
        /// </summary>
        EventLogHelper _eventLogger = new EventLogHelper();

        #region Constructors
        /// <summary>
        /// Send Mail Task
        /// </summary>
        /// <param name="map">Map</param>
        /// <param name="taskType">Task Type</param>
        public TaskSendMail(Map map, TaskTypes taskType)
            : base(map, taskType)
        {
            MapID = map.MapID;
            TaskType = taskType;
            _toAddress = string.Empty;
            _bccAddress = string.Empty;
            _ccAddress = string.Empty;
            _fromAddress = string.Empty;
            _message = string.Empty;
            _subject = string.Empty;
        }
        /// <summary>
        /// Initializes the TaskSendMail class
        /// </summary>
        public TaskSendMail()
        {

        }
        #endregion

        #region Functions
        /// <summary>
        /// Saves Mail Tasks.
        /// </summary>
        /// <returns></returns>
        public bool Save()
        {
            try
            {
                if (Changed || Map.Importing)
                {
                    Map.Connection.Execute = "EXECUTE [E1_SC_UpdateSaveMapTaskSendMail]" +
                    "    @MAPID       = '" + MapID.Replace("'", "''") + "'" +
                    "   ,@TASKTYPE\t= " + Convert.ToInt32(TaskType).ToString() +
                    "   ,@ONFAIL\t= " + Convert.ToInt32(OnFailure).ToString() +
                    "   ,@ONSUCCE\t= " + Convert.ToInt32(OnSuccess).ToString() +
                    "   ,@NAME\t= '" + Name.Replace("'", "''") + "'" +
                    "   ,@SEQUENCE1\t= " + Convert.ToInt32(Sequence).ToString() +
                    "   ,@TOADDRESS\t= '" + _toAddress.Replace("'", "''") + "'" +
                    "   ,@CC\t\t\t= '" + _ccAddress.Replace("'", "''") + "'" +
                    "   ,@BCC\t\t    = '" + _bccAddress.Replace("'", "''") + "'" +
                    "   ,@FROMADDRESS\t= '" + _fromAddress.Replace("'", "''") + "'" +
                    "   ,@SUBJECT\t= '" + _subject.Replace("'", "''") + "'" +
                    "   ,@TXTFIELD\t    = '" + _message.Replace("'", "''") + "'";

                    Map.Connection.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
                string message = Map.MessageHelper.GetMessage(Map.LanguageID, 89);
                MessageBox.Show(message, "Microsoft Dynamics GP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                _eventLogger.Entry(message, EventLogEntryType.Error);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Display Existing Record
        /// </summary>
        public void DisplayExistingRecord()
        {
            try
            {
                // Name, MapID and TaskType must already be set, because Create uses them as the
                // lookup keys.
                Create();
            }
            catch (Exception e)
            {
                // The event log gets the exception text here, while the message box shows
                // localized message 39.
                string message = Map.MessageHelper.GetMessage(Map.LanguageID, 39);
                MessageBox.Show(message, "Microsoft Dynamics GP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                _eventLogger.Entry(e.Message, EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Uses only the first matching row. When no row matches, every field keeps its current
        /// value. Name is not reread because it is one of the keys.
        /// </summary>
        private void Create()
        {
            DataSet ds = new DataSet();

            Map.Connection.Execute = "SELECT * FROM SC40103 WHERE MAPID = '" + MapID.Replace("'", "''") + "' " +
                                      " AND TASKTYPE = " + Convert.ToInt32(TaskType).ToString().Replace("'", "''") +
                                      " AND NAME = '" + Name.Replace("'", "''") + "'";
            ds = Map.Connection.FillDataSet();

            if (ds.Tables[0].Rows.Count > 0)
            {
                DataRow row = ds.Tables[0].Rows[0];

                OnFailure = Convert.ToInt32(row["ONFAIL"]);
                OnSuccess = Convert.ToInt32(row["ONSUCCE"]);
                Sequence = Convert.ToInt32(row["SEQUENCE1"]);
                _toAddress = row["TOADDRESS"].ToString().Trim();
                _ccAddress = row["CC"].ToString().Trim();
                _bccAddress = row["BCC"].ToString().Trim();
                _fromAddress = row["FROMADDRESS"].ToString().Trim();
                _message = row["TXTFIELD"].ToString().Trim();
                _subject = row["SUBJECT"].ToString().Trim();
            }
        }

        /// <summary>
        /// Gets Map Tasks Send Mail By Map ID and Task Type
        /// </summary>
        /// <param name="map"></param>
        /// <param name="type"></param>
        /// <param name="list"></param>
        public static void GetMapTasksSendMailByMapIDAndTaskType(Map map, TaskTypes type, List<Task> list)
        {
            DataSet ds = new DataSet();

            map.Connection.Execute = "SELECT * FROM SC40103 WHERE MAPID = '" + map.MapID.Replace("'", "''") + "' " +
                                      "and TASKTYPE = " + Convert.ToInt32(type).ToString().Replace("'", "''");
            ds = map.Connection.FillDataSet();

            foreach (DataRow row in ds.Tables[0].Rows)
            {
                TaskSendMail taskSendMail = new TaskSendMail(map, type);
                taskSendMail.MapID = map.MapID;
                taskSendMail.TaskType = type;
                taskSendMail.Name = row["NAME"].ToString().Trim();
                taskSendMail.OnFailure = Convert.ToInt32(row["ONFAIL"]);
                taskSendMail.OnSuccess = Convert.ToInt32(row["ONSUCCE"]);
                taskSendMail.Sequence = Convert.ToInt32(row["SEQUENCE1"]);
                taskSendMail.ToAddress = row["TOADDRESS"].ToString().Trim();
                taskSendMail.CCAddress = row["CC"].ToString().Trim();
                taskSendMail.BCCAddress = row["BCC"].ToString().Trim();
                taskSendMail.FROMAddress = row["FROMADDRESS"].ToString().Trim();
                taskSendMail.Message = row["TXTFIELD"].ToString().Trim();
                taskSendMail.Subject = row["SUBJECT"].ToString().Trim();

                // Set on every task built from a stored row.
                taskSendMail.DisplayingExisting = true;

                list.Add(taskSendMail);
            }
        }
        /// <summary>
        /// Delete Task
        /// </summary>
        /// <returns></returns>
        public bool Delete()
        {
            try
            {
                Map.Connection.Execute = "DELETE FROM SC40103 WHERE MAPID = '" + MapID.Replace("'", "''") + "' " +
                                          "AND TASKTYPE = " + Convert.ToInt32(TaskType).ToString().Replace("'", "''") + " " +
                                          "AND NAME = '" + Name.Replace("'", "''") + "'";
                Map.Connection.ExecuteNonQuery();
            }
            catch (Exception)
            {
                Map.MessageHelper.Show(Map.LanguageID, 92, MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Run Task
        /// </summary>
        /// <param name="error">Outputs error message.</param>
        /// <param name="smtpServer">SMTP Server address.</param>
        /// <returns></returns>
        public bool RunTask(out string error,string smtpServer)
        {
            error = string.Empty;

            try
            {
                // One To address is used, plus any stored CC and BCC addresses. An empty or badly
                // formed address throws here, and the error is returned in the out parameter.
                using (MailMessage message = new MailMessage(_fromAddress, _toAddress, _subject, _message))
                {
                    if (!string.IsNullOrEmpty(_ccAddress))
                        message.CC.Add(_ccAddress);
                    if (!string.IsNullOrEmpty(_bccAddress))
                        message.Bcc.Add(_bccAddress);
                    using (SmtpClient client = new SmtpClient(smtpServer))
                    {
                        // The using block disposes the client after this single send, which closes
                        // its connection.
                        client.Send(message);
                    }
                }
            }
            catch (Exception x)
            {
                error = x.Message;
                return false;
            }

            return true;
        }
        #endregion
    }

    /// <summary>
    /// Task that runs another map, identified by RunMapID and stored in table SC40107, and can hand
    /// that map the parent's current data table.
    /// </summary>
    [Serializable()]
    public class TaskRunMap : Task
    {
        #region Variables and members
        #region Variables

        private string _runMapID;

        /// <summary>
        /// When true, RunTask passes the caller's DataTable to the child map's Run; when false, it
        /// calls the parameterless Run.
        /// </summary>
        private bool _useDataSourceFromParent;

        #endregion

        #region Members

        /// <summary>
        /// Gets/Sets Run Map ID
        /// </summary>
        public string RunMapID
        {
            get { return _runMapID; }
            set { _runMapID = value; }
        }
        
        /// <summary>
        /// Gets/Sets Use Data Source From Parent
        /// </summary>
        public bool UseDataSourceFromParent
        {
            get { return _useDataSourceFromParent; }
            set { _useDataSourceFromParent = value; }
        }
        #endregion

        #endregion

        EventLogHelper _eventLogger = new EventLogHelper();

        #region Constructors
        /// <summary>
        /// Run Map Task
        /// </summary>
        /// <param name="map">Map</param>
        /// <param name="taskType">Task Type</param>
        public TaskRunMap(Map map, TaskTypes taskType)
            : base(map, taskType)
        {
            MapID = map.MapID;
            TaskType = taskType;
            _runMapID = string.Empty;
            _useDataSourceFromParent = false;
        }
        /// <summary>
        /// Initializes the TaskRunMap class
        /// </summary>
        public TaskRunMap()
        {

        }
        #endregion

        #region Functions
        /// <summary>
        /// Saves Run Map Task
        /// </summary>
        /// <returns></returns>
        public bool Save()
        {
            try
            {
                if (Changed || Map.Importing)
                {
                    Map.Connection.Execute = "EXECUTE [E1_SC_UpdateSaveMapTaskRunMap]" +
                        "    @MAPID       = '" + Map.MapID.Replace("'", "''") + "'" +
                        "   ,@TASKTYPE\t= " + Convert.ToInt32(TaskType).ToString() +
                        "   ,@ONFAIL\t= " + Convert.ToInt32(OnFailure).ToString() +
                        "   ,@ONSUCCE\t= " + Convert.ToInt32(OnSuccess).ToString() +
                        "   ,@NAME\t= '" + Name.Replace("'", "''") + "'" +
                        "   ,@SEQUENCE1\t= " + Convert.ToInt32(Sequence).ToString().Replace("'", "''") + 
                        "   ,@RUNMPID\t= '" + _runMapID.Replace("'", "''") + "'" +
                        "   ,@USEPRDT = '" + Convert.ToInt32(_useDataSourceFromParent).ToString() + "'";

                    Map.Connection.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
                string message = Map.MessageHelper.GetMessage(Map.LanguageID, 89);
                MessageBox.Show(message, "Microsoft Dynamics GP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                _eventLogger.Entry(message, EventLogEntryType.Error);

                return false;
            }

            return true;
        }
        /// <summary>
        /// Display Exiting Record
        /// </summary>
        public void DisplayExistingRecord()
        {
            try
            {
                Create();
            }
            catch (Exception e)
            {
                string message = Map.MessageHelper.GetMessage(Map.LanguageID, 39);
                MessageBox.Show(message, "Microsoft Dynamics GP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                _eventLogger.Entry(e.Message, EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Reads the first row in SC40107 that matches map id, task type and name. If USEPRDT holds
        /// a number, Convert.ToBoolean gives false for 0 and true for any other value.
        /// </summary>
        private void Create()
        {
            DataSet ds = new DataSet();

            Map.Connection.Execute = "SELECT * FROM SC40107 WHERE MAPID = '" + MapID.Replace("'", "''") + "' " +
                                      " AND TASKTYPE = " + Convert.ToInt32(TaskType).ToString().Replace("'", "''") +
                                      " AND NAME = '" + Name.Replace("'", "''") + "'";
            ds = Map.Connection.FillDataSet();

            if (ds.Tables[0].Rows.Count > 0)
            {
                DataRow row = ds.Tables[0].Rows[0];
                OnFailure = Convert.ToInt32(row["ONFAIL"]);
                OnSuccess = Convert.ToInt32(row["ONSUCCE"]);
                Sequence = Convert.ToInt32(row["SEQUENCE1"]);
                _runMapID = row["RUNMPID"].ToString().Trim();
                _useDataSourceFromParent = Convert.ToBoolean(row["USEPRDT"]);
            }
        }

        /// <summary>
        /// Gets Map Tasks Run Map By Map ID and Task Type
        /// </summary>
        /// <param name="map"></param>
        /// <param name="type"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public static List<Task> GetMapTasksRunMapByMapIDAndTaskType(Map map, TaskTypes type, List<Task> list)
        {
            DataSet ds = new DataSet();

            map.Connection.Execute = "SELECT * FROM SC40107 WHERE MAPID = '" + map.MapID.Replace("'", "''") + "' " +
                                      "and TASKTYPE = " + Convert.ToInt32(type).ToString().Replace("'", "''");
            ds = map.Connection.FillDataSet();

            foreach (DataRow row in ds.Tables[0].Rows)
            {
                TaskRunMap taskRunMap = new TaskRunMap(map, type);
                taskRunMap.MapID = map.MapID;
                taskRunMap.TaskType = type;
                taskRunMap.Name = row["NAME"].ToString().Trim();
                taskRunMap.OnFailure = Convert.ToInt32(row["ONFAIL"]);
                taskRunMap.OnSuccess = Convert.ToInt32(row["ONSUCCE"]);
                taskRunMap.Sequence = Convert.ToInt32(row["SEQUENCE1"]);
                taskRunMap.RunMapID = row["RUNMPID"].ToString().Trim();
                taskRunMap.UseDataSourceFromParent = Convert.ToBoolean(row["USEPRDT"]);

                taskRunMap.DisplayingExisting = true;
                list.Add(taskRunMap);
            }
            return list;
        }
        /// <summary>
        /// Deletes Task.
        /// </summary>
        /// <returns></returns>
        public bool Delete()
        {
            try
            {
                Map.Connection.Execute = "DELETE FROM SC40107 WHERE MAPID = '" + MapID.Replace("'", "''") + "' " +
                                          "AND TASKTYPE = " + Convert.ToInt32(TaskType).ToString().Replace("'", "''") + " " +
                                          "AND NAME = '" + Name.Replace("'", "''") + "'";
                Map.Connection.ExecuteNonQuery();
            }
            catch (Exception)
            {
                Map.MessageHelper.Show(Map.LanguageID, 92, MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Run Task
        /// </summary>
        /// <param name="error">Outputs Error Message</param>
        /// <param name="table">Data Table</param>
        /// <returns>boolean value</returns>
        public bool RunTask(out string error, DataTable table)
        {
            error = string.Empty;
            Map childMap = null;
            Run run;

            try
            {
                // Dexterity connections pass the parent's Dex connection, language and user name;
                // SQL Server connections pass the connection string and AdUserName. Any other
                // connection type leaves childMap null, so the Run call below throws and the catch
                // returns false with that exception's message.
                if (Map.Connection.ConnectionType == DataHelper.ConnectionTypes.Dexterity)
                {

                    childMap = new Map(_runMapID, Map.ReadOnly, Map.IsSilent,Map.Connection.DexConnection,
                                             Map.LanguageID, Map.User.UserName, Map.InterCompanyID);


                }
                else if (Map.Connection.ConnectionType == DataHelper.ConnectionTypes.SqlServer)
                {
                    childMap = new Map(_runMapID, Map.ReadOnly, Map.IsSilent,Map.Connection.ConnectionString,
                                             Map.InterCompanyID, Map.User.AdUserName);

                }

                // table is read only on this branch, so it may be null when the flag is false.
                if (_useDataSourceFromParent)
                {
                    run = childMap.Run(table);
                }
                else
                {
                    run = childMap.Run();
                }
                error = run.LastError;

            }
            catch (Exception e)
            {
                error = e.Message;
                return false;
            }

            return run.Success;
        }
        #endregion
    }

    /// <summary>
    /// Plain holder for one field's product id, series, table technical name, field name, type and
    /// prompt, plus a Selected flag. No property checks its value.
    /// </summary>
    public class GpField
    {
        private int _productId;
        private int _series;
        private string _tableTechnicalName;
        private string _fieldName;
        private int _fieldType;
        private string _fieldPrompt;
        private bool _selected;

        public int ProductID
        {
            get { return _productId; }
            set { _productId = value; }
        }

        public int Series
        {
            get { return _series; }
            set { _series = value; }
        }

        public string TableTechnicalName
        {
            get { return _tableTechnicalName; }
            set { _tableTechnicalName = value; }
        }

        public string FieldName
        {
            get { return _fieldName; }
            set { _fieldName = value; }
        }

        public int FieldType
        {
            get { return _fieldType; }
            set { _fieldType = value; }
        }
        public string FieldPrompt
        {
            get { return _fieldPrompt; }
            set { _fieldPrompt = value; }
        }

        public bool Selected
        {
            get { return _selected; }
            set { _selected = value; }
        }

        public GpField()
        {
        }

        /// <summary>
        /// Saves the field; performs no action.
        /// </summary>
        /// <param name="DataSource">CRM Entity Data Source</param>
        public bool Save(CrmEntityDataSource DataSource)
        {
            return true;
        }


        /// <summary>
        /// Gets the fields; performs no action.
        /// </summary>
        /// <param name="DataSource">CRM Entity Data Source</param>
        public static void GetFields(CrmEntityDataSource DataSource)
        {
        }

        /// <summary>
        /// Deletes the field; performs no action.
        /// </summary>
        /// <param name="DataSource">CRM Entity Data Source</param>
        /// <returns></returns>
        public bool Delete(CrmEntityDataSource DataSource)
        {
            return true;
        }
    }
}
