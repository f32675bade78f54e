/*
 * Finds which global variables are used anywhere in the system, and which ones a single map uses,
 * by searching stored scripts, task fields and data source definitions for each variable name. The
 * three private properties load those texts from the database once per helper instance and keep
 * them in lists, so the first lookup runs the queries and later lookups only scan memory.
 * GetAllSystemUnusedGlobalVariables runs its checks for each variable from cheapest to costliest.
 * Every match test goes through IsValueInScript, which rejects hits that are only the start of a
 * longer name. AllVariablesOnMap needs the Map passed to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace lanleRa.PelroTec.Engine
{
    public class ScSystemHelper : IDisposable
    {
		/// <summary>
		/// The map searched by AllVariablesOnMap; it stays null with the parameterless constructor,
		/// so that method then throws a NullReferenceException.
		/// </summary>
		Map _map;
		/// <summary>
		/// Caches filled lazily by the properties below; a cache is only refilled while it is
		/// empty, so a query that returns no rows runs again on every access.
		/// </summary>
		readonly IList<string> _allScripts = new List<string>();
		readonly IList<string> _dataSourceScripts = new List<string>();
		readonly IList<string> _allTaskValues = new List<string>();
		/// <summary>
		/// Collects names found to be in use during GetAllSystemUnusedGlobalVariables; entries
		/// build up across calls on the same instance.
		/// </summary>
		private IList<string> _usedVariables = new List<string>();

		// CONSTRUCTOR
        public ScSystemHelper()
        {
            
        }

		public ScSystemHelper(Map map)
		{
			_map = map;
		}
		
		 /// <summary>
		 /// Obtains all script values for SC
		 /// </summary>
		private IList<string> AllCodeScripts
		{
			get
			{
				// Merges task scripts, map line restrictions, script templates, calculation column
				// code and map destination definitions into one flat list, because callers only
				// ask whether a name appears in any of them.
				if (_allScripts.Count == 0)
				{					
					const string getAllTaskScripts = @"Select * from TaskScript";
					// TaskScript rows come back as object arrays, and the second column is taken
					// as the script text.
					foreach (object[] obj in EntityBase.ReturnSQLResults(getAllTaskScripts))
						_allScripts.Add(obj[1].ToString());

					//Maplines
					const string getAllMapLineScripts = @"Select RestrictionString from MapLine";
					// Single-column queries yield plain values, so these loops cast each result
					// straight to string and skip null or empty entries.
					foreach (string action in EntityBase.ReturnSQLResults(getAllMapLineScripts))
						if (!string.IsNullOrEmpty(action))
							_allScripts.Add(action);

					//ScriptTemplate
					const string getAllScriptTemplateScripts = @"Select Code from ScriptTemplate";
					foreach (string action in EntityBase.ReturnSQLResults(getAllScriptTemplateScripts))
						if (!string.IsNullOrEmpty(action))
							_allScripts.Add(action);

					//CalculationColumn
					const string getAllCalcColumnScripts = @"Select Code from CalculationColumn";
					foreach (string action in EntityBase.ReturnSQLResults(getAllCalcColumnScripts))
						if (!string.IsNullOrEmpty(action))
							_allScripts.Add(action);

					//MapDestination
					const string getAllMapDesitinationScripts = @"Select DestinationDefinition from Map";
					foreach (string action in EntityBase.ReturnSQLResults(getAllMapDesitinationScripts))
						if (!string.IsNullOrEmpty(action))
							_allScripts.Add(action);

				}
				return _allScripts;
			}
		}
		 /// <summary>
		 /// Obtains all data source scripts for SC
		 /// </summary>
		private IList<string> AllDataSourceScripts
		{
			get
			{
				if (_dataSourceScripts.Count == 0)
				{
					const string getAllDataSourceScripts = @"Select QueryText from DataSourceBase";
					foreach (string item in EntityBase.ReturnSQLResults(getAllDataSourceScripts))
						if (!string.IsNullOrEmpty(item))
							_dataSourceScripts.Add(item);					
				}

				return _dataSourceScripts;
			}
		}

		private IList<string> AllTaskValues
		{
			get
			{
				// Gathers every task and template field that can hold a variable reference, such
				// as paths, SQL, return variables and mail fields, with one list entry per field.
				if (_allTaskValues.Count == 0)
				{					
					const string getAllTaskIo = @"Select FromPath, ToPath from TaskIo";
					foreach (object[] obj in EntityBase.ReturnSQLResults(getAllTaskIo))
					{
						// Unlike the script lists, these columns are added without an empty check.
						_allTaskValues.Add(obj[0].ToString());
						_allTaskValues.Add(obj[1].ToString());
					}

					//TaskRunFile
					const string getAllTaskRunFile = @"Select FilePath from TaskRunFile";
					foreach (string sql in EntityBase.ReturnSQLResults(getAllTaskRunFile))
					{
						_allTaskValues.Add(sql);
					}

					//TaskSqlCommand
					const string getAllTaskSqlCommand = @"Select Code, ReturnVariable from TaskSqlCommand";
					foreach (object[] obj in EntityBase.ReturnSQLResults(getAllTaskSqlCommand))
					{
						_allTaskValues.Add(obj[0].ToString());
						_allTaskValues.Add(obj[1].ToString());
					}

					//TaskSendMail
					const string getAllTaskSendMail = @"Select ToAddress, CcAddress, BccAddress, FromAddress, Message, Subject from TaskSendMail";
					foreach (object[] obj in EntityBase.ReturnSQLResults(getAllTaskSendMail))
					{
						_allTaskValues.Add(obj[0].ToString());
						_allTaskValues.Add(obj[1].ToString());
						_allTaskValues.Add(obj[2].ToString());
						_allTaskValues.Add(obj[3].ToString());
						_allTaskValues.Add(obj[4].ToString());
						_allTaskValues.Add(obj[5].ToString());
					}

					//MssqlCommandTemplates
					foreach (var command in EntityBase.GetList<MssqlCommandTemplate>())
					{
						// Command templates are loaded as objects through GetList rather than raw
						// SQL; the optional connection fields are added only when set.
						_allTaskValues.Add(command.GlobalVariableName);
						_allTaskValues.Add(command.SqlCommand);
						if (!string.IsNullOrEmpty(command.Server))
							_allTaskValues.Add(command.Server);
						if (!string.IsNullOrEmpty(command.Login))
							_allTaskValues.Add(command.Login);
						if (!string.IsNullOrEmpty(command.Password))
							_allTaskValues.Add(command.Password);
						if (!string.IsNullOrEmpty(command.SqlDatabase))
							_allTaskValues.Add(command.SqlDatabase);
						if (!string.IsNullOrEmpty(command.SqlConnection))
							_allTaskValues.Add(command.SqlConnection);

					}

					//TaskSendMailTemplate
					const string getAllTaskSendMailTemplate = @"Select ToAddress, CcAddress, BccAddress, FromAddress, Message, Subject from TaskSendMailTemplate";
					foreach (object[] obj in EntityBase.ReturnSQLResults(getAllTaskSendMailTemplate))
					{
						_allTaskValues.Add(obj[0].ToString());
						_allTaskValues.Add(obj[1].ToString());
						_allTaskValues.Add(obj[2].ToString());
						_allTaskValues.Add(obj[3].ToString());
						_allTaskValues.Add(obj[4].ToString());
						_allTaskValues.Add(obj[5].ToString());
					}
						
				}

				return _allTaskValues;
			}
		}

		/// <summary>
		/// Returns the non-system variables that no check finds. The in-memory list checks run
		/// first; the data source check, which queries the database for each variable, runs only
		/// for names that passed all the others.
		/// </summary>
		public IList<GlobalVariable> GetAllSystemUnusedGlobalVariables()
		{
			var unusedVariables = new List<GlobalVariable>();
			SessionFactory.GetSetup().GlobalVariables.Dispose();
			var globalVariables = SessionFactory.GetSetup().GlobalVariables.GetGlobalVariables();
			foreach (var variable in globalVariables)
			{
				if (variable.IsSystem)
					continue;
					//Throw out anything in any task scripts
				if (IsVarInSystemTaskScript(variable))
					continue;
					//Throw out anything in tasks
				if (IsVarInSystemTask(variable))
					continue;
				if (IsVarInSystemDataSourceScript(variable))
				   continue;
				if (IsVarInSystemDataSource(variable.Name))
                {
                    _usedVariables.Add(variable.Name);
                    continue;
                }
                

				unusedVariables.Add(variable);
			}
			return unusedVariables;
		}

		private bool IsVarInSystemTaskScript(GlobalVariable variable)
		{
			foreach (var code in AllCodeScripts)
			{
				if (IsValueInScript(variable.Name, code))
				{
                    _usedVariables.Add(variable.Name);
					return true;
				}
			}
			return false;
		}

		private bool IsVarInSystemTask(GlobalVariable variable)
		{
			foreach (var code in AllTaskValues)
			{
				if (IsValueInScript(variable.Name, code))
				{
					return true;
				}
			}
			return false;
		}

		private bool IsVarInSystemDataSourceScript(GlobalVariable variable)
		{
			foreach (var code in AllDataSourceScripts)
			{
				if (IsValueInScript(variable.Name, code))
				{
                    _usedVariables.Add(variable.Name);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Looks for the name in data source parameter values by exact match, then in REST method
		/// URLs, bodies and condition values. The SQL LIKE filters narrow the rows, and
		/// IsValueInScript then confirms a whole-name match in each returned value.
		/// </summary>
		private bool IsVarInSystemDataSource(string globalVariable)
		{
			// Single quotes are doubled because the name is placed inside quoted SQL literals; a
			// null name becomes an empty string.
			var safeVariable = (globalVariable ?? string.Empty).Replace("'", "''");
			// Check the parameters
			const string dataSourceParametersSql = "select * from DataSourceParameterLine where PropertyValue = '{0}'";
			var dataSourceParametersValue = EntityBase.ReturnSQLResults(string.Format(dataSourceParametersSql, safeVariable));
			// Any matching parameter row counts as a use; no boundary check is needed because the
			// comparison is equality.
			if (dataSourceParametersValue.Count > 0)
				return true;
			const string restDataSourceSql = "Select MethodUrl from RestMethod where MethodUrl like '%{0}%'";
			var restValue = EntityBase.ReturnSQLResults(string.Format(restDataSourceSql, safeVariable));
			foreach (string val in restValue)
			{
				if (IsValueInScript(globalVariable, val))
					return true;
			}
			const string restDataSourceSqlBody = "Select MethodBody from RestMethod where MethodBody like '%{0}%'";
			var restValueBody = EntityBase.ReturnSQLResults(string.Format(restDataSourceSqlBody, safeVariable));
			foreach (string val in restValueBody)
			{
				if (IsValueInScript(globalVariable, val))
					return true;
			}
			const string restConditionsSqlBody = "Select ParameterValue from RestDataSourceCondition where ParameterValue like '%{0}%'";
			var restValueConditions = EntityBase.ReturnSQLResults(string.Format(restConditionsSqlBody, safeVariable));
			foreach (string val in restValueConditions)
			{
				if (IsValueInScript(globalVariable, val))
					return true;
			}
			return false;
		}

		/// <summary>
		/// Builds a MapVariable for each global variable the map references, with flags saying
		/// where it was found. The destination definition, line restrictions and calculation
		/// columns set OnMapScript; script tasks set OnPreTaskScript, OnPostTaskScript or
		/// OnDocumentScript by task type. One variable can carry several flags.
		/// </summary>
		public IList<MapVariable> AllVariablesOnMap()
		{
			var returnVariablesOnMap = new List<MapVariable>();

			foreach (var gVariable in SessionFactory.GetSetup().GlobalVariables.GetGlobalVariables())
			{
				var mapVariable = new MapVariable(gVariable, _map);
				mapVariable.Value = gVariable.Value;

				var foundOne = false;
				if (IsValueInScript(gVariable.Name, _map.DestinationDefinition))
				{
					mapVariable.OnMapScript = true;
					foundOne = true;
				}
				if (_map.Lines.Select(mapLine => mapLine.RestrictionString).ToList().Any(s =>
				{var script = s; 
					return IsValueInScript(gVariable.Name, script); }))
				{
					mapVariable.OnMapScript = true;
					foundOne = true;
				}
				// The exact type comparison means only objects whose runtime type is exactly
				// CalculationColumn are searched, not subclasses; the same holds for TaskScript
				// below.
				if (_map.Columns.Any(x => x.GetType() == typeof(CalculationColumn)))
				{
					if (_map.Columns.Where(x => x.GetType() == typeof(CalculationColumn)).Select(column => column as CalculationColumn).Select(col => col.Code).ToList().Any(s =>
					{var script = s; 
						return IsValueInScript(gVariable.Name, script); }))
					{
						mapVariable.OnMapScript = true;
						foundOne = true;
					}
				}
				if (_map.Tasks.Any(x => x.GetType() == typeof(TaskScript)))
				{
					// MapPre and MapDataCheck scripts count as pre-task scripts, MapPostFailure
					// and MapPostSuccess as post-task scripts, and the three Document types as
					// document scripts.
					if (_map.Tasks.Where(x => x.GetType() == typeof(TaskScript)).Select(x => x as TaskScript).Where(x => x.TaskType == TaskBase.TaskTypes.MapPre || x.TaskType == TaskBase.TaskTypes.MapDataCheck).Select(x => x.Code).ToList().Any(x =>
					{var script = x; 
						return IsValueInScript(gVariable.Name, script); }))
					{
						mapVariable.OnPreTaskScript = true;
						foundOne = true;
					}
					if (_map.Tasks.Where(x => x.GetType() == typeof(TaskScript)).Select(x => x as TaskScript).Where(x => x.TaskType == TaskBase.TaskTypes.MapPostFailure || x.TaskType == TaskBase.TaskTypes.MapPostSuccess).Select(x => x.Code).ToList().Any(x =>
					{var script = x; 
						return IsValueInScript(gVariable.Name, script); }))
					{
						mapVariable.OnPostTaskScript = true;
						foundOne = true;
					}
					if (_map.Tasks.Where(x => x.GetType() == typeof(TaskScript)).Select(x => x as TaskScript).Where(x => x.TaskType == TaskBase.TaskTypes.DocumentPre || x.TaskType == TaskBase.TaskTypes.DocumentPostFailure || x.TaskType == TaskBase.TaskTypes.DocumentPostSuccess).Select(x => x.Code).ToList().Any(x =>
					{var script = x; 
						return IsValueInScript(gVariable.Name, script); }))
					{
						mapVariable.OnDocumentScript = true;
						foundOne = true;
					}
				}
				// Non-script tasks are searched only when no script matched; a hit there includes
				// the variable without setting any location flag.
				if (!foundOne)
				{
					foreach (var task in _map.Tasks)
					{
						if (task is TaskIo)
						{
							var io = task as TaskIo;
							if (IsValueInScript(gVariable.Name, io.FromPath))
							{
								foundOne = true;
								// continue moves to the next task once one field of this task
								// matches; later tasks are still examined even though the result
								// is already decided.
								continue;
							}
							if (IsValueInScript(gVariable.Name, io.ToPath))
							{
								foundOne = true;
								continue;
							}
						}
						if (task is TaskRunFile)
						{
							var file = task as TaskRunFile;
							if (IsValueInScript(gVariable.Name, file.FilePath))
							{
								foundOne = true;
								continue;
							}
						}
						if (task is TaskSqlCommand)
						{
							var sql = task as TaskSqlCommand;
							if (IsValueInScript(gVariable.Name, sql.Code))
							{
								foundOne = true;
								continue;
							}
							if (IsValueInScript(gVariable.Name, sql.ReturnVariable))
							{
								foundOne = true;
								continue;
							}
						}
						if (task is TaskSendMail)
						{
							var mail = task as TaskSendMail;
							if (IsValueInScript(gVariable.Name, mail.ToAddress))
							{
								foundOne = true;
								continue;
							}
							if (IsValueInScript(gVariable.Name, mail.CcAddress))
							{
								foundOne = true;
								continue;
							}
							if (IsValueInScript(gVariable.Name, mail.BccAddress))
							{
								foundOne = true;
								continue;
							}
							if (IsValueInScript(gVariable.Name, mail.FromAddress))
							{
								foundOne = true;
								continue;
							}
							if (IsValueInScript(gVariable.Name, mail.Message))
							{
								foundOne = true;
								continue;
							}
							if (IsValueInScript(gVariable.Name, mail.Subject))
							{
								foundOne = true;
							}
						}
					}
				}

				if (foundOne)
				{
					returnVariablesOnMap.Add(mapVariable);
				}
			}
			return returnVariablesOnMap;
		}

	    /// <summary>
	    /// Checks whether a variable is used in a script.
	    /// Specifically handles variables that are the start of others.
	    /// </summary>
	    public static bool IsValueInScript(string value, string script)
	    {
	        //Check if script contains value presently
            if (!string.IsNullOrEmpty(script) && script.Contains(value))
	        {
                //Split scripts at ever line to obtain each one to check seperately                          
                var scriptLines = script.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None);
                // A match counts only when the name is not followed by a letter, digit or
                // underscore. Example: for GBL_FILE in the line x = GBL_FILENAME; the next
                // character is N, a letter, and the line does not end with GBL_FILE, so that line
                // gives no match; in x = GBL_FILE; the next character is a semicolon, so the
                // method returns true.
                foreach (var line in scriptLines)
                {
                    //Check that the checked part is equal or less than the length of the line 
                    //being checked to ensure we are not checking variable at the end of another (eg GBL_FILE and GBL_FILENAME)
	                if (line.Contains(value))
	                {
		                // IndexOf finds each occurrence on the line in turn, and startIndex is the
		                // position just after it.
		                var index = line.IndexOf(value, StringComparison.Ordinal);
		                while (index >= 0)
		                {
		                var startIndex = index+value.Length;
						// A name at the very end of the line is a whole-name match; returning here
						// also keeps the Substring call below in range.
						if (line.Length == startIndex)
							return true;
		                var nextChar = line.Substring(startIndex, 1);
						
		                if (string.IsNullOrEmpty(nextChar))
			                return true;

		                if (nextChar == " ")
			                return true;

		                if (!nextChar.All(char.IsLetterOrDigit) && nextChar != "_")
		                {
			                return true;
		                }
		                index = line.IndexOf(value, index + 1, StringComparison.Ordinal);
		                }

	                }
		            // Trailing whitespace is ignored. This also catches a later occurrence: in
		            // GBL_FILENAME = GBL_FILE the first hit is followed by N, but the line ends
		            // with GBL_FILE, so the method returns true.
		            if (line.Trim().EndsWith(value))
		            {
			            return true;
		            }
                }
	        }
		    // Reached when no line qualifies, including when the script does not contain the text
		    // at all.
		    return false;
	    }

	    /// <summary>
	    /// Deletes the first variable whose name matches exactly; any exception raised by the
	    /// lookup or the delete makes the method return false.
	    /// </summary>
	    public bool DeleteVariable(string name)
	    {
			try
	        {
		        // Quotes in the name are doubled because it is placed inside a quoted literal in
		        // the query.
		        var variable = EntityBase.GetFirstByQuery<GlobalVariable>(String.Format("from GlobalVariable where Name = '{0}'", name.Replace("'", "''")));
		        variable.Delete();				
			}
			catch (Exception)
			{
				return false;
			}
		    return true;
	    }

	    public string DecryptString(string value)
	    {
			//Stop decryption of all other methods in SC
		    var encryptedString = new EncryptedString();
			return string.Empty;
	    }

	    public void Dispose()
	    {
	    }
    }
}
