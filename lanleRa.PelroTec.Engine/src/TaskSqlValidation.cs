/*
 * Checks source rows against a reference table built from BaseQuery, for either document pre-run
 * or map data-check tasks. RunDocumentTask and RunMapTask each run only for their own TaskType.
 * They fetch or build the reference table through GetValidationDataTableRecord, then call a
 * processing method. That method turns each source row into a DataView RowFilter expression from
 * the ValidationFields and counts the matching reference rows. RequireDataExists decides whether
 * zero matches or any match means failure. Failing rows, with their messages, go into the caller's
 * errors list. The log and the errors list are kept in fields for the length of a run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using System.Linq;
using System.Data.SqlClient;
using lanleRa.PelroTec.Engine.Encryption;
using System.Data.OleDb;
using System.Text;
using System.ServiceModel.Configuration;
using DevExpress.Utils;

namespace lanleRa.PelroTec.Engine
{
    [Serializable]
    [DataContract]
    [Task("Sql Validation Task", true)]
	public class TaskSqlValidation : TaskSqlBase
	{
        #region Constants
        /// <summary>
        /// This column is added to every error table, and each of its cells holds the failure
        /// message for that row.
        /// </summary>
        private const string ERROR_COLUMN = "EONERUNERRORS"; 
        #endregion

        #region Event Delegates
        public delegate void RunInformationEventHandler(object sender, RunInformationEventArgs e);
        public virtual event RunInformationEventHandler RunInformation;
        #endregion

        #region Properties

        private bool _isValid;
		[DataMember]
		public virtual bool IsValid
		{
			get { return _isValid; }
			set { _isValid = value; }
		}

		/// <summary>
		/// Each field adds one "TargetField op value" term to the per-row filter. The Grouping of
		/// each field after the first joins it to the terms before it.
		/// </summary>
		private IList<TaskSqlValidationField> _validFields;
		[DataMember]
		public virtual IList<TaskSqlValidationField> ValidationFields
		{
			get { return _validFields; }
			set { _validFields = value; }
		}

        private string _sqlTable;
        [DataMember]
        [Encryption]
        public virtual string SqlTable
        {
            get { return _sqlTable; }
            set { _sqlTable = value; }
        }

        /// <summary>
        /// This query is run against ConnectionString to build the reference table when none is
        /// cached. GetTargetColumns also rewrites it to read the column names.
        /// </summary>
        private string _baseQuery;
        [DataMember]
        [Encryption]
        public virtual string BaseQuery
        {
            get { return _baseQuery; }
            set { _baseQuery = value; }
        }

        private bool _allowRuntimeTenant;
        [DataMember]
        public virtual bool AllowRuntimeTenant
        {
            get { return _allowRuntimeTenant; }
            set { _allowRuntimeTenant = value; }
        }

        /// <summary>
        /// When true, a row fails if no reference row matches its filter. When false, a row fails
        /// if any reference row matches.
        /// </summary>
        private bool _requireDataExists;
        [DataMember]
        public virtual bool RequireDataExists
        {
            get { return _requireDataExists; }
            set { _requireDataExists = value; }
        }

        /// <summary>
        /// The worker is kept only so that ProcessMapPreValidation can report progress. It is not
        /// serialized.
        /// </summary>
        [NonSerialized]
        private BackgroundWorker _worker;

        /// <summary>
        /// This is the caller's list, taken on each run. Error tables are added to it, or appended
        /// to it, directly.
        /// </summary>
        private List<TaskSqlValidationTable> _errors;

        /// <summary>
        /// The log is taken on each run and may be null, so every logging call is guarded.
        /// </summary>
        private LogTaskBase _task;

        private bool _saveValidationErrors;
        [DataMember]
        public virtual bool SaveValidationErrors
        {
            get { return _saveValidationErrors; }
            set { _saveValidationErrors = value; }
        } 
        #endregion

        #region Constructors
        public TaskSqlValidation(Map map, TaskTypes taskType) : base(map, taskType)
        {
            TaskType = taskType;
        }

		public TaskSqlValidation(){}
		#endregion

		#region Methods

		public override void HandleDerivedSetup()
		{
			_isValid = false;
			base.HandleDerivedSetup();
			_validFields = new List<TaskSqlValidationField>();
            _baseQuery = string.Empty;
            _allowRuntimeTenant = false;
            // By default, every source row must have at least one matching reference row.
            _requireDataExists = true;
            _saveValidationErrors = false;
            _sqlTable = string.Empty;           
		}

		/// <summary>
		/// The copy gets new field entities that point back to the copy, so editing one task's
		/// fields does not affect the other.
		/// </summary>
		public override TaskBase CopyTask()
		{
            var copy = new TaskSqlValidation { TaskType = TaskType, TaskName = TaskName, Sequence = Sequence, OnFailure = OnFailure, OnSuccess = OnSuccess, Success = Success, UsesSourceFields = UsesSourceFields, Server = Server, UseWindowsAuthentication = UseWindowsAuthentication, Login = Login, Password = Password, SqlDatabase = SqlDatabase, SqlVersion = SqlVersion, DefaultConnection = DefaultConnection, IsValid = IsValid, SqlTable = SqlTable, BaseQuery = BaseQuery, AllowRuntimeTenant = AllowRuntimeTenant, RequireDataExists = RequireDataExists, SaveValidationErrors = SaveValidationErrors };
            // The copy gets fields of its own, so it shares no entity with this task.
            if (ValidationFields != null)
                copy.ValidationFields = ValidationFields.Select(f => new TaskSqlValidationField(copy, f.Sequence) { SourceField = f.SourceField, TargetField = f.TargetField, TargetType = f.TargetType, Operator = f.Operator, Grouping = f.Grouping }).ToList();
            return copy;
		}

        /// <summary>
        /// ValidationFields must be non-null here. HandleDerivedSetup sets it to an empty list,
        /// which fails this check until a field is added.
        /// </summary>
        public override bool CheckRequired()
        {
            return TaskName != string.Empty && Server != string.Empty && SqlDatabase != string.Empty && ValidationFields.Count > 0;
        }

        /// <summary>
        /// When TaskType is not DocumentPre, this returns true without doing any work, so a task of
        /// another type never blocks a document.
        /// </summary>
        public virtual bool RunDocumentTask(out string error, List<TaskSqlValidationTable> tables, IEnumerable<DataRow> dataRows, List<TaskSqlValidationTable> errors, LogTaskBase log)
        {
            error = string.Empty;
            _errors = errors;
            _task = log;
            
            // The fields are assigned before this check, so even a skipped call replaces the
            // stored errors list and log.
            if (TaskType != TaskTypes.DocumentPre) return true;

            TaskSqlValidationTable table= null;
            try
            {
                table = GetValidationDataTableRecord(tables, out error);
            }
            catch (Exception ex)
            {
                error = ex.Message;
                if (_task != null)
                    _task.AddDetail(this, false, LogTaskDetailState.process, "Error getting validation table.", ex.Message);
                return false;
            }

            // A null table means BaseQuery produced no result set, and error already holds the
            // message.
            if (table == null) return false;
            if (_task != null)
                _task.AddDetail(this, true, LogTaskDetailState.process, "Starting validation processing", "");
            return ProcessDocumentPreValidation(table, dataRows, out error);

        }

        /// <summary>
        /// This is the map counterpart of RunDocumentTask. It runs only for MapDataCheck tasks and
        /// passes the worker along for progress reports.
        /// </summary>
        public virtual bool RunMapTask(out string error, List<TaskSqlValidationTable> tables, DataTable dataTable, BackgroundWorker worker, List<TaskSqlValidationTable> errors, LogTaskBase log)
        {
            error = string.Empty;
            _errors = errors;
            _task = log;

            if (TaskType != TaskTypes.MapDataCheck) return true;

            TaskSqlValidationTable table = null;
            try
            {
                table = GetValidationDataTableRecord(tables, out error);
            }
            catch (Exception ex)
            {
                error = ex.Message;
                if (_task != null)
                    _task.AddDetail(this, false, LogTaskDetailState.process, "Error getting validation table.", ex.Message);
                return false;
            }

            if (table == null) return false;
            if (_task != null)
                _task.AddDetail(this, true, LogTaskDetailState.process, "Starting validation processing", "");
            return ProcessMapPreValidation(table, dataTable, out error, worker);

        }

        /// <summary>
        /// Formats a source value as a literal for a DataView RowFilter, choosing the form from the
        /// type name. Both SQL type names and .NET type names are accepted.
        /// </summary>
        private string GetDataRowValue(object o, string type)
        {
            switch (type) 
            {
                // Numeric values are written bare. For example, a decimal 12.5 becomes 12.5.
                case "bigint":
                case "decimal":
                case "float":
                case "int":
                case "money":
                case "numeric":
                case "real":
                case "smallint":
                case "smallmoney":
                case "tinyint":

                case "System.Decimal":
                case "System.Int16":
                case "System.Int32":
                case "System.Byte":
                    return Convert.ToString(o);
                // Going through a byte turns true into "1" and false into "0".
                case "bit":
                    return Convert.ToString(Convert.ToByte(o));
                // Text values are trimmed, their quotes are doubled, and they are wrapped in
                // single quotes. For example, " a'b " becomes 'a''b'.
                case "char":
                case "nchar":
                case "ntext":
                case "nvarchar":
                case "text":
                case "uniqueidentifier":
                case "varchar":
                case "System.String":
                    return "'" + Convert.ToString(o).Trim().Replace("'", "''") + "'";
                // Dates use an invariant format so the filter does not depend on the machine
                // culture. For example, 5 Mar 2021 9:07 becomes '2021-03-05 09:07:05' when the
                // seconds are 5.
                case "date":
                case "datetime":
                case "datetime2":
                case "smalldatetime":
                case "time":
                case "System.DateTime":
                    return "'" + Convert.ToDateTime(o).ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "'";               
            
            }
            // Any type name not listed, including an empty one, falls back to the trimmed value in
            // quotes.
            return "'" + Convert.ToString(o).Trim() + "'";
        }

        /// <summary>
        /// Looks up a reference table in tables by task name and tenant, where the tenant is the
        /// current SqlDatabase. When there is none, it builds one by running BaseQuery. Exceptions
        /// from the query propagate to the Run methods.
        /// </summary>
        private TaskSqlValidationTable GetValidationDataTableRecord(List<TaskSqlValidationTable> tables, out string error)
        {
            error = string.Empty;
             TaskSqlValidationTable table = null;
            foreach (TaskSqlValidationTable t in tables)
            {
                // The key pairs the task name with the database. The same task run against a
                // different database gets its own table.
                if (t.TaskName == TaskName && t.TenantName == SqlDatabase)
                {
                    table = t;
                    if (_task != null)
                        _task.AddDetail(this, true, LogTaskDetailState.process, "Found validation table.", "");
                    break;
                }
            }

            // A table built here is returned to the caller. This method does not add it to tables.
            if (table == null)
            {
                // Get Task Table From Validation Setup
                DataSet ds = new DataSet();
                using (SqlConnection conn = new SqlConnection(ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand(BaseQuery, conn))
                    {
                        conn.Open();
                        using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                        {
                            da.Fill(ds);
                        }
                        conn.Close();
                    }
                }

                // A select that returns zero rows still yields one empty table, so the error
                // branch is taken only when the query produces no result set.
                if (ds.Tables.Count > 0)
                {
                    table = new TaskSqlValidationTable { TaskName = TaskName, TenantName = SqlDatabase, DataTable = ds.Tables[0] };
                    if (_task != null)
                        _task.AddDetail(this, true, LogTaskDetailState.process, "Validation table not found, validation table created by query", "");

                }
                else
                {
                    error = "No data returned from validation query";
                    if (_task != null)
                        _task.AddDetail(this, false, LogTaskDetailState.process, "Could not create validation table.", string.Format("Query did not return a validation table:{0}", BaseQuery));
                }
            }
            return table;
        }

        /// <summary>
        /// Builds one filter for each source row and applies it to the reference table. All failing
        /// filters are collected into a single error message. When any row fails, every row in
        /// dataRows is written to the error table, not only the failing ones.
        /// </summary>
        private bool ProcessDocumentPreValidation(TaskSqlValidationTable dataTable, IEnumerable<DataRow> dataRows, out string error)
        {
            bool valid = true;
            error = string.Empty;
            StringBuilder sb = new StringBuilder();
            StringBuilder failed = new StringBuilder();
            if (_task != null)
                _task.AddDetail(this, true, LogTaskDetailState.process, "Starting validation filter process.", "");
            // An empty dataRows leaves valid true, which is why CopyToDataTable below is never
            // reached with no rows.
            foreach (DataRow row in dataRows)
            {
                // The builder is reset for each row, so the filter and the failure text belong to
                // one row only.
                sb = new StringBuilder();
                DataView dataView;

                try
                {
                    // Fields are used in list order. For example, fields Code=CustomerId
                    // (nvarchar, And) and Active=Flag (bit, Or) with values "C1" and true give
                    // "Code = 'C1' Or Active = 1".
                    foreach (TaskSqlValidationField field in _validFields)
                    {
                        try
                        {
                            // No joining word goes before the first term, so the Grouping of the
                            // first field has no effect.
                            if (sb.Length != 0)
                            {
                                sb.AppendFormat(" {0} ", field.Grouping == ValidationGrouping.And ? "And" : "Or");
                            }
                            // Any operator other than EqualTo is written as "<>".
                            sb.AppendFormat("{0} {1} {2}", field.TargetField, field.Operator == ValidationOperator.EqualTo ? "=" : "<>", GetDataRowValue(row[field.SourceField], field.TargetType));
                        }
                        catch (Exception ex)
                        {
                            // A field that cannot be read or formatted is left out of the filter.
                            // The row is still filtered with the remaining terms, and the run is
                            // marked invalid.
                            valid = false;
                            if (_task != null)
                                _task.AddDetail(this, false, LogTaskDetailState.process, "Error processing validation filter.", ex.Message);
                            error = ex.Message;
                        }
                    }

                    // Setting RowFilter parses the expression, so a syntax or type error surfaces
                    // here and is rethrown below, which ends the whole run.
                    dataView = dataTable.DataTable.AsDataView();
                    dataView.RowFilter = sb.ToString(); ;
                }
                catch (Exception ex)
                {
                    if (_task != null)
                        _task.AddDetail(this, false, LogTaskDetailState.process, "Validation failed due to incorrect criteria applied to validation table", ex.Message);

                    throw new Exception("Error in validation filter: " + ex.Message);
                }

                // In this branch and the next, a failure appends the row's filter text to failed,
                // separated by "; ". That text becomes part of the error message.
                if (dataView.Count == 0 && _requireDataExists)
                {
                    valid = false;
                    failed.Append(failed.Length > 0 ? "; " : "").Append(sb);
                    if (_task != null)
                    {
                        var t = _requireDataExists ? "No data exists for " : "Data exists for ";
                        _task.AddDetail(this, false, LogTaskDetailState.process, "source row failed validation", t + sb.ToString());
                    }
                }
                else if (dataView.Count > 0 && !_requireDataExists)
                {
                    valid = false;
                    failed.Append(failed.Length > 0 ? "; " : "").Append(sb);
                    if (_task != null)
                    {
                        var t = _requireDataExists ? "No data exists for " : "Data exists for ";
                        _task.AddDetail(this, false, LogTaskDetailState.process, "source row failed validation", t + sb.ToString());
                    }
                }
            }

            // Error rows are grouped per task and database. An existing table is extended;
            // otherwise a new one is created.
            if (!valid)
            {
                // One message covers the whole document and is written on every copied row.
                error = string.Format("Document validation task {0} failed for : {1}", TaskName, failed);

                TaskSqlValidationTable errorTable = null;
                foreach (TaskSqlValidationTable table in _errors)
                {
                    if (table.TaskName == TaskName && table.TenantName == SqlDatabase)
                    {
                        errorTable = table;
                        break;
                    }
                }

                if (errorTable == null)
                {
                    errorTable = new TaskSqlValidationTable { TaskName = TaskName, TenantName = SqlDatabase };
                    // CopyToDataTable keeps the source schema, and then the error column is added
                    // to it.
                    var newTable = dataRows.CopyToDataTable();
                    newTable.Columns.Add(ERROR_COLUMN);

                    foreach (DataRow newRow in newTable.Rows)
                        newRow[ERROR_COLUMN] = error;

                    errorTable.DataTable = newTable;
                    _errors.Add(errorTable);
                }
                else
                {
                    // Values are copied by column name, so the existing table must have every
                    // source column. It must also have the error column, which it does when this
                    // method created it.
                    foreach (DataRow row in dataRows)
                    {
                        var newRow = errorTable.DataTable.NewRow();

                        foreach (DataColumn column in row.Table.Columns)
                            newRow[column.ColumnName] = row[column.ColumnName];

                        newRow[ERROR_COLUMN] = error;
                        errorTable.DataTable.Rows.Add(newRow);
                    }
                }
            }

            return valid;

        }

        /// <summary>
        /// Applies the same filter logic to each row of a map's data table. Unlike the document
        /// path, only the rows that fail are copied into the error table. Progress goes to the
        /// worker every 10000 rows. Each run adds a new error table entry rather than merging into
        /// an earlier one.
        /// </summary>
        private bool ProcessMapPreValidation(TaskSqlValidationTable table, DataTable dataTable, out string error, BackgroundWorker worker)
        {
            _worker = worker;
            error = string.Empty;
            RunInformationEventArgs args;
            bool valid = true;
            StringBuilder sb;
            // Clone copies only the schema, so the error table starts empty with the source
            // columns and the error column.
            var errorTable = dataTable.Clone();
            errorTable.Columns.Add(ERROR_COLUMN);

            int counter = 0, progress = 0;
            if (_task != null)
                _task.AddDetail(this, true, LogTaskDetailState.process, "Starting target table filtering", "");

			// Here a field that cannot be formatted is not caught per field. It reaches the outer
			// catch and ends the run with an exception.
			foreach (DataRow row in dataTable.Rows)
			{
				DataView dataView;
				try
				{
					sb = new StringBuilder();

					foreach (TaskSqlValidationField field in _validFields)
					{
						if (sb.Length > 0)
						{
							sb.AppendFormat(" {0} ", field.Grouping == ValidationGrouping.And ? "and" : "or");
						}

						sb.AppendFormat("{0} {1} {2}", field.TargetField, field.Operator == ValidationOperator.EqualTo ? "=" : "<>", GetDataRowValue(row[field.SourceField], field.TargetType));
					}

					// Each row gets a new view over the shared reference table, so one row's
					// filter does not carry over to the next.
					dataView = table.DataTable.AsDataView();
					dataView.RowFilter = sb.ToString();
				}
				catch (Exception ex)
				{
					if (_task != null)
						_task.AddDetail(this, false, LogTaskDetailState.process, "Validation failed due to incorrect criteria applied to validation table", ex.Message);

					args = new RunInformationEventArgs("Map Validation Failed - Check Validation Criteria : " + ex.Message, Map.Id);
                    if (_worker != null) _worker.ReportProgress(0, args);
					
					// Before throwing, the failure is reported both to the log and to the worker.
					throw new Exception("Error in validation filter: " + ex.Message);
				}

				// Both failure branches copy the row column by column into the error row. Copying
				// the error column fails because the source has no such column, and the empty
				// catch skips it before the message is set.
				if (dataView.Count == 0 && _requireDataExists)
				{
					valid = false;

					//Add to Error Table
					DataRow newRow = errorTable.NewRow();

					foreach (DataColumn column in newRow.Table.Columns)
					{
						try
						{
							newRow[column.ColumnName] = row[column.ColumnName];
						}
						catch
						{
							// Added to catch column names that are not in the source or in the table
						}
					
					}
					// Each error row gets its own message that contains that row's filter.
					newRow[ERROR_COLUMN] = string.Format("Map validation task {0} failed for : {1}", TaskName, sb);

					errorTable.Rows.Add(newRow);

					if (_task != null)
					{
						var t = _requireDataExists ? "No data exists for " : "Data exists for ";
						_task.AddDetail(this, false, LogTaskDetailState.process, "source row failed validation", t + sb.ToString());
					}
				}
				else if (dataView.Count > 0 && !_requireDataExists)
				{
					// In this branch the failing row is also reported to the worker right away.
					valid = false;

					DataRow newRow = errorTable.NewRow();

					foreach (DataColumn column in newRow.Table.Columns)
					{
						try
						{
							newRow[column.ColumnName] = row[column.ColumnName];
						}
						catch
						{
							// Added to catch column names that are not in the source or in the table
						}
					}
					newRow[ERROR_COLUMN] = string.Format("Map validation task {0} failed for : {1}", TaskName, sb);

					errorTable.Rows.Add(newRow);

					args = new RunInformationEventArgs(string.Format("Map validation task {0} failed for : {1}", TaskName, sb), Map.Id);
                    if (_worker != null) worker.ReportProgress(0, args);

					if (_task != null)
					{
						var t = _requireDataExists ? "No data exists for " : "Data exists for ";
						_task.AddDetail(this, false, LogTaskDetailState.process, "source row failed validation", t + sb.ToString());
					}
				}

				// counter resets at each report and progress keeps the running total. For example,
				// with 25000 rows, reports come at 10000 and 20000, and nothing is reported for
				// the last 5000.
				counter++;
				progress++;
				if (counter == 10000)
				{
					var args2 = new RunProgressEventArgs(string.Format("Validation task : {0} , validated {1} of {2} records", TaskName, progress, dataTable.Rows.Count), false, DestinationBase.LabelOption.Message, Map.Id);
                    if (_worker != null) _worker.ReportProgress(0, args2);
					counter = 0;
				}
			}

			if (!valid)
            {
                args = new RunInformationEventArgs(string.Format("Completed map pre-run validation task {0} unsuccessfully", TaskName), Map.Id);
                if (_worker != null) worker.ReportProgress(0, args);
            }

            // The error table is added only when at least one row failed.
            if (errorTable.Rows.Count > 0)
            {
                _errors.Add(new TaskSqlValidationTable { TaskName = TaskName, TenantName = SqlDatabase, DataTable = errorTable });
                if (_task != null)
                    _task.AddDetail(this, false, LogTaskDetailState.process, string.Format("Validation process completed with {0} errors.", errorTable.Rows.Count), "");
            }
            else 
            {
                if (_task != null)
                    _task.AddDetail(this, true, LogTaskDetailState.process, "Validation process completed", "");
            }
            return valid;

        }

        #region Column Validation

        /// <summary>
        /// Reads the result column names of BaseQuery by fetching at most one row. It returns null
        /// if the query or the connection fails.
        /// </summary>
        public List<string> GetTargetColumns()
        {
            try
            {
                var sql = BaseQuery;
                // The lower-case check ignores case. For example, "SELECT DISTINCT a, b FROM t"
                // becomes "select top 1 a, b FROM t", dropping distinct. A query that starts any
                // other way runs unchanged.
                if (sql.ToLower().StartsWith("select distinct "))
                    sql = "select top 1 " + sql.Substring(16);
                else if (sql.ToLower().StartsWith("select "))
                    sql = "select top 1 " + sql.Substring(7);

                // Only the first result set is read for column names, so a batch that returns
                // several sets gives the first set's columns.
                DataSet set = MssqlHelper.GetDataSet(ConnectionString, sql);
                return (from DataColumn column in set.Tables[0].Columns select column.ColumnName).ToList();
            }
            catch (Exception) { return null; }
        }

        #endregion
        #endregion
    }
}
