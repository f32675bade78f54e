/*
 * Holds a snapshot of a map's setup: identity, a data source and destination typed as object so
 * any provider model fits, its tasks, its lines and its SQL validation tasks. The nested models
 * are plain field holders with no logic.
 */
namespace lanleRa.PelroTec.Web.Engine.Models
{
    public class SetupModel
    {
        public string mapId;
        public string mapDescription;
        public string mapDetail;

        public string dataSourceType;
        public object dataSource;
        public string destinationType;
        public object destination;

        public TaskSetupModel[] tasks;
        public LineSetupModel[] lines;

        public TaskMssqlValidationModel[] mssqlValidationTasks;
    }

    public class TaskSetupModel
    {
        public string id;
        public string name;
        public string taskAction;
        public string taskType;
    }

    public class LineSetupModel
    {
        public string id;
        public string name;
        public string technicalName;
        public string technicalValue;
        public bool mapped;
        public int sequence;
        public long lineNo;
    }

    /// <summary>
    /// Describes one SQL validation task. onFailure and onSuccess are integer codes, and source and
    /// target are string arrays. Each criteria entry pairs a source field with a target field under
    /// an operator, grouping and sequence.
    /// </summary>
    public class TaskMssqlValidationModel
    {
        public string id;
        public string name;
        public string description;
        public int onFailure;
        public int onSuccess;
        public bool enable;

        public string sqlTable;
        public string queryText;
        public bool requiredDataExists;

        public TaskMssqlValidationFieldModel[] criteria;
        public string[] source;
        public string[] target;
    }

    public class TaskMssqlValidationFieldModel
    {
        public string id;
        public string sourceField;
        public string targetField;
        public string operatorString;
        public string grouping;
        public int sequence;
    }
}
