/*
 * Runs a single SQL statement against SQL Server and returns the first column of the first row as
 * a string, along with any error message. The row-based RunTask overload first fills in
 * placeholders of the form "_" + column name from the first data row. Inside the command text, a
 * placeholder becomes a SqlParameter, or an escaped literal when it sits inside quotes. Inside the
 * database, login, password and server, a placeholder is replaced with plain text. That overload
 * then calls the two-argument RunTask and restores every setting it changed. The _parameters list
 * is the state the two overloads share.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using lanleRa.PelroTec.Engine.Encryption;

namespace lanleRa.PelroTec.Engine
{
    [Serializable]
    [DataContract]
    [Task("Sql Command Task", true)]
	public class TaskSqlCommand : TaskSqlBase
	{
		private string _code;
        private string _returnVariable;
        private bool _useTenantConnection;
        /// <summary>
        /// This list is non-null only while the row-based RunTask is running. The two-argument
        /// overload reads it, and it is not serialized or copied.
        /// </summary>
        [NonSerialized]
        private List<SqlParameter> _parameters;

		[DataMember]
		public virtual string Code
		{
			get { return _code; }
			set { _code = value; }
		}

		[DataMember]
		public virtual string ReturnVariable
		{
			get { return _returnVariable; }
			set { _returnVariable = value; }
		}
        
        [DataMember]
        public virtual bool UseTenantConnection
        {
            get { return _useTenantConnection; }
            set { _useTenantConnection = value; }
        }

		public TaskSqlCommand(Map map, TaskTypes taskType) : base(map, taskType){
			TaskType = taskType;
		}

		public TaskSqlCommand(){}

		/// <summary>
		/// The copy carries the connection and command settings but not _parameters, so it starts
		/// with no pending row values.
		/// </summary>
		public override TaskBase CopyTask()
		{
			return new TaskSqlCommand { TaskType = TaskType, TaskName = TaskName, Sequence = Sequence, OnFailure = OnFailure, OnSuccess = OnSuccess, Success = Success, UsesSourceFields = UsesSourceFields, Code = Code, ReturnVariable = ReturnVariable, UseTenantConnection = UseTenantConnection, Server = Server, UseWindowsAuthentication = UseWindowsAuthentication, Login = Login, Password = Password, SqlDatabase = SqlDatabase, SqlVersion = SqlVersion, DefaultConnection = DefaultConnection };
		}

        /// <summary>
        /// A task counts as complete only when it has a name, a server, a database and command
        /// text.
        /// </summary>
        public override bool CheckRequired()
        {
            return TaskName != string.Empty && Server != string.Empty && SqlDatabase != string.Empty && Code != string.Empty;
        }

        public override void HandleDerivedSetup()
		{
			_code = string.Empty;
			_returnVariable = string.Empty;
            _useTenantConnection = false;
			base.HandleDerivedSetup();
            // This runs after the base setup, so Windows authentication always starts off for this
            // task, whatever the base setup assigned.
            base.UseWindowsAuthentication = false;
		}

        /// <summary>
        /// Uses only the first row of currentRows. When currentRows is null or empty, the command
        /// runs unchanged and with no parameters.
        /// </summary>
        public virtual bool RunTask(out string error, out string variable, IEnumerable<DataRow> currentRows)
        {
            // These originals are restored after the run, so the stored settings stay as templates
            // with their placeholders and can be reused for the next row.
            var originalCode = _code;
            var originalDatabase = base.SqlDatabase;
            var originalLogin = base.Login;
            var originalPassword = base.Password;
            var originalServer = base.Server;
            _parameters = new List<SqlParameter>();
            if (currentRows != null && currentRows.Count() > 0)
            {
                var row = currentRows.First();
                foreach (DataColumn column in row.Table.Columns)
                {
                    // Inside a quoted literal the value goes in with its quotes doubled; elsewhere
                    // the placeholder becomes a parameter, so the value is never read as SQL.
                    var parameterName = "@PelroTecValue" + _parameters.Count;
                    var code = _code;
                    // The evaluator counts the single quotes before each match in the unmodified
                    // text. An odd count means the match is inside a literal. For example, in
                    // "where a = _Id and b = '_Name'", the "_Id" match has 0 quotes before it and
                    // becomes "@PelroTecValue0". The "_Name" match has 1 quote before it and
                    // becomes the row value with its quotes doubled.
                    _code = Regex.Replace(code, Regex.Escape("_" + column.ColumnName), match => code.Substring(0, match.Index).Count(c => c == '\'') % 2 == 1 ? row[column.ColumnName].ToString().Replace("'", "''") : parameterName);
                    // A parameter is added only when its name survived into the text. When it was
                    // not added, the count stays the same and the next column reuses the same
                    // name.
                    if (_code.Contains(parameterName))
                        _parameters.Add(new SqlParameter(parameterName, row[column.ColumnName]));
                    // Outside the command text, substitution is a plain text replace with no
                    // quoting or parameters.
                    base.SqlDatabase = base.SqlDatabase.Replace("_" + column.ColumnName, row[column.ColumnName].ToString());
                    base.Login = base.Login.Replace("_" + column.ColumnName, row[column.ColumnName].ToString());
                    base.Password = base.Password.Replace("_" + column.ColumnName, row[column.ColumnName].ToString());
                    base.Server = base.Server.Replace("_" + column.ColumnName, row[column.ColumnName].ToString());
                }
            }
            // The inner overload catches every exception, so control returns here and the
            // originals are always restored.
            var result = RunTask(out error, out variable);
            _code = originalCode;
            base.SqlDatabase = originalDatabase;
            base.Login = originalLogin;
            base.Password = originalPassword;
            base.Server = originalServer;
            _parameters = null;
            return result;
        }

		public virtual bool RunTask(out string error, out string variable)
		{
			error = string.Empty;
			variable = string.Empty;

			try
			{
				using (var conn = new SqlConnection(ConnectionString))
				{
					using (var cmd = new SqlCommand(Code, conn))
                    {
                        // The timeout comes from the global setup value and is converted to an int
                        // for each run.
                        cmd.CommandTimeout = Convert.ToInt32(Setup.SetupCommandTimeout);
                        if (_parameters != null)
                            cmd.Parameters.AddRange(_parameters.ToArray());
						conn.Open();
						// ExecuteScalar returns null when there are no rows. Convert.ToString
						// turns that into an empty string, so "no result" and an empty value look
						// the same to the caller.
						variable = Convert.ToString(cmd.ExecuteScalar());
						conn.Close();
					}
				}
			}
			catch(Exception ex)
			{
				error = ex.Message;
				return false;
			}

			return true;
		}

        public override bool CheckGlobalVariables()
        {

            // This is a plain substring test on the command text, so any global variable name that
            // appears anywhere in Code makes the result true.
            return SessionFactory.GetSetup().GlobalVariables.GetGlobalVariables().Any(variable => Code.Contains(variable.Name)); 
        }
	}
}
