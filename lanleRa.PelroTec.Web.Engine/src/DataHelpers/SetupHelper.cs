/*
 * Builds the view models behind a map setup screen and applies edited source or destination
 * settings back onto an engine map. Each public method loads the map again by id for the specified
 * user in manual run mode, so the methods share no state and can be called in any order. Source
 * and destination types are cut to the text after the last dot and lowercased. Edited settings are
 * applied only while the model's type still matches the map's type, and they move between model
 * and engine as JSON through Newtonsoft.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Newtonsoft.Json;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Web.Engine.Models;

namespace lanleRa.PelroTec.Web.Engine.DataHelpers
{
    public static class SetupHelper
    {
        /// <summary>
        /// Any exception, including the one raised by reading a map that could not be loaded, is
        /// caught, and the method returns null instead.
        /// </summary>
        public static SetupModel GetMapById(string mapId)
        {
            try
            {
                var map = PelroTec.Engine.Map.Get(mapId, PelroTec.Engine.Map.SecurityCheck.OnlySpecifiedUser, false, PelroTec.Engine.Map.MapRunType.Manual);
                // The type strings are trimmed to their last segment, so "A.B.OdbcDataSource"
                // becomes "odbcdatasource"; a string with no dot gives LastIndexOf -1, so +1 keeps
                // the whole string.
                var model = new SetupModel
                {
                    mapId = map.Id,
                    mapDescription = map.MapDescription,
                    mapDetail = "Do you think we should have this?",
                    dataSourceType = map.DataSourceType.Substring(map.DataSourceType.LastIndexOf(".", StringComparison.Ordinal) + 1).ToLower(),
                    dataSource = GetDataSource(map),
                    destinationType = map.DestinationType.Substring(map.DestinationType.LastIndexOf(".", StringComparison.Ordinal) + 1).ToLower(),
                    destination = GetDestination(map),
                    lines = GetMapLines(map),
                    tasks = map.Tasks.Select(task => new TaskSetupModel
                    {
                        id = task.Id.ToString(),
                        name = task.TaskName,
                        taskAction = GetTaskAction(task),
                        taskType = task.TaskType.ToString().ToLower()
                    }).ToArray()
                };
                return model;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns one dictionary per preview row, keyed by column name, with every cell turned
        /// into a trimmed string; a DBNull cell becomes an empty string.
        /// </summary>
        public static List<Dictionary<string, object>> GetMapDataPreview(SetupModel model)
        {
            var map = PelroTec.Engine.Map.Get(model.mapId, PelroTec.Engine.Map.SecurityCheck.OnlySpecifiedUser, false, PelroTec.Engine.Map.MapRunType.Manual);
            if (map == null)
                return null;
            var list = new List<Dictionary<string, object>>();
            // The edited source settings change only this in-memory map; if the model's type
            // differs from the map's, the preview uses the stored settings.
            if (model.dataSourceType == map.DataSourceType.Substring(map.DataSourceType.LastIndexOf(".") + 1).ToLower())
                map.DataSource.UpdateDataSourceJson(JsonConvert.SerializeObject(model.dataSource));
            map.DataSource.BuildDataPreview(out DataTable preview);

            foreach (DataRow row in preview.Rows)
            {
                var dictRow = new Dictionary<string, object>();
                foreach (DataColumn col in preview.Columns)
                {
                    // DataTable column names are unique, so adding each column once per row never
                    // hits a duplicate key.
                    dictRow.Add(col.ColumnName, row[col].ToString().Trim());
                }
                list.Add(dictRow);
            }
            return list;
        }

        /// <summary>
        /// There are three outcomes: null when the map is not found, a fixed success message, or
        /// the text of whatever exception validation throws. The table it produces is discarded.
        /// </summary>
        public static string ValidateDataSource(SetupModel model)
        {
            var map = PelroTec.Engine.Map.Get(model.mapId, PelroTec.Engine.Map.SecurityCheck.OnlySpecifiedUser, false, PelroTec.Engine.Map.MapRunType.Manual);
            if (map == null)
                return null;
            if (model.dataSourceType == map.DataSourceType.Substring(map.DataSourceType.LastIndexOf(".") + 1).ToLower())
                map.DataSource.UpdateDataSourceJson(JsonConvert.SerializeObject(model.dataSource));
            try
            {
                map.ValidateDataSource(out DataTable dataTable);
                return "Validation successful";
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        /// <summary>
        /// Only a non-empty id is parsed, and an id that is not a GUID makes Guid.Parse throw. An
        /// empty id or a task that is not found returns a model with default fields.
        /// </summary>
        public static TaskMssqlValidationModel GetTaskDataCheck(string id, string name)
        {
            var list = new TaskMssqlValidationModel();
            if (id != string.Empty)
            {
                var task = EntityBase.Get<TaskSqlValidation>(Guid.Parse(id));
                if (task != null)
                {
                    list.id = task.Id.ToString();
                    list.name = task.TaskName;
                    list.description = "task description here";
                    list.enable = task.Enable;
                    list.onFailure = task.OnFailure;
                    list.onSuccess = task.OnSuccess;
                    list.sqlTable = task.SqlTable;
                    list.queryText = task.BaseQuery;
                    list.requiredDataExists = task.RequireDataExists;
                    // Only columns whose runtime type is exactly DataSourceColumn are offered, not
                    // subclasses, ordered by name.
                    list.source = task.Map.Columns.Where(t => t.GetType() == typeof(DataSourceColumn)).OrderBy(t => t.Name).Select(col => col.Name).ToArray();
                    list.target = task.GetTargetColumns().ToArray();
                    // Enum values such as grouping and operator are sent as their ToString names.
                    list.criteria = task.ValidationFields.Select(field => new TaskMssqlValidationFieldModel
                    {
                        grouping = field.Grouping.ToString(),
                        id = field.Id.ToString(),
                        operatorString = field.Operator.ToString(),
                        sequence = field.Sequence,
                        sourceField = field.SourceField,
                        targetField = field.TargetField
                    }).ToArray();
                }
            }
            return list;
        }

        /// <summary>
        /// When the model's destination type still matches the map's, the edited destination
        /// settings are applied to a freshly loaded map; a missing map returns null.
        /// </summary>
        public static List<LineSetupModel> RefreshMapLines(SetupModel model)
        {
            var map = PelroTec.Engine.Map.Get(model.mapId, PelroTec.Engine.Map.SecurityCheck.OnlySpecifiedUser, false, PelroTec.Engine.Map.MapRunType.Manual);
            if (map == null)
                return null;

            if (model.destinationType == map.DestinationType.Substring(map.DestinationType.LastIndexOf(".") + 1).ToLower())
                map.Destination.UpdateDestinationJson(JsonConvert.SerializeObject(model.destination));

            return null;
        }

        #region private helper methods
        /// <summary>
        /// Matches on the full lowercased type name; only the ODBC source is recognised, and any
        /// other type yields null.
        /// </summary>
        private static object GetDataSource(PelroTec.Engine.Map map)
        {
            string dataSourceType = map.DataSourceType.ToLower();
            switch (dataSourceType)
            {
                case "lanlera.pelrotec.connectors.generic.odbcdatasource":
                    return JsonConvert.DeserializeObject(map.DataSource.GetDataSourceJson(), typeof(OdbcDataSourceModel));
                default:
                    return null;
            }
        }

        /// <summary>
        /// The three GP destination variants share one settings model.
        /// </summary>
        private static object GetDestination(PelroTec.Engine.Map map)
        {
            string destinationType = map.DestinationType.ToLower();
            switch (destinationType)
            {
                case "lanlera.pelrotec.connectors.microsoft.dynamics.gp.msgpdestination":
                case "lanlera.pelrotec.connectors.microsoft.dynamics.gp.msgpfiledestination":
                case "lanlera.pelrotec.connectors.microsoft.dynamics.gp.msgpmessagequeuedestination":
                    return JsonConvert.DeserializeObject(map.Destination.GetDestinationJson(), typeof(MsGpDestinationModel)) as MsGpDestinationModel;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Starts from the destination's default lines. A line is marked mapped when the map
        /// already holds a line with the same technical name, technical value and description. In
        /// that case the stored line's id is used, so edits target the existing record rather than
        /// the default. Any exception is swallowed, and the lines added before it are returned.
        /// </summary>
        private static LineSetupModel[] GetMapLines(PelroTec.Engine.Map map)
        {
            var lines = new List<LineSetupModel>();
            try
            {
                lines.AddRange(map.Destination.HandleGetDefaultDestinationLines().Select(line => new LineSetupModel
                {
                    id = map.Lines.Any(t => t.TechnicalName == line.TechnicalName && t.TechnicalValue == line.TechnicalValue && t.Description == line.Description)
                            ? map.Lines.First(t => t.TechnicalName == line.TechnicalName && t.TechnicalValue == line.TechnicalValue && t.Description == line.Description).Id.ToString()
                            : line.Id.ToString(),
                    name = line.Description,
                    technicalName = line.TechnicalName,
                    technicalValue = line.TechnicalValue,
                    mapped = map.Lines.Any(t => t.TechnicalName == line.TechnicalName && t.TechnicalValue == line.TechnicalValue && t.Description == line.Description),
                    sequence = line.Sequence,
                    lineNo = line.LineNumber
                }));
            }
            catch { }
            return lines.ToArray();
        }


        /// <summary>
        /// The label comes from the task's ToString text after the last dot; for example a value
        /// ending in ".TaskSendMail" gives "tasksendmail" and then "Send Email". TaskIo tasks use
        /// their Operation value followed by " File", and unknown types give an empty string.
        /// </summary>
        private static string GetTaskAction(TaskBase taskBase)
        {
            switch (taskBase.ToString().Substring(taskBase.ToString().LastIndexOf(".", StringComparison.Ordinal) + 1).ToLower())
            {
                case "taskrunfile":
                    return "Run File";
                case "taskrunmap":
                    return "Run Map";
                case "taskscript":
                    return "Script";
                case "tasksendmail":
                    return "Send Email";
                case "tasksqlcommand":
                    return "MSSQL Command";
                case "tasksqlvalidation":
                    return "MSSQL Validation";
                case "taskio":
                    return ((TaskIo)taskBase).Operation + " File";
                default:
                    return "";
            }
        }
        #endregion
    }
}
