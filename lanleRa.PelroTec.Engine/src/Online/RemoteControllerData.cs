/*
 * Converts engine entities and raw query rows into flat models for the web pages and JSON calls.
 * Each model's constructor copies what it needs from one source object: Guid ids become strings,
 * enums become ints, and child collections are rebuilt as lists of child models in the order the
 * source enumerates them. Models built from object[] rows read their values by fixed index
 * positions. Date text is either a fixed pattern or chosen from the session setup's DateFormat,
 * giving month-first or day-first output. Trace logs are built in two steps: the map/run
 * constructor runs first, then ApplyModel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Web;
using System.Web.Hosting;
using System.Windows.Forms;

namespace lanleRa.PelroTec.Engine.Online
{
    #region MAPS
    /// <summary>
    /// Client-side form of a SQL lookup column: connection, table, return column, query text and a
    /// default value, plus one criteria model per relation.
    /// </summary>
    [DataContract(Namespace = "")]
    public class MssqlLookupColumnModel : ColumnBaseModel
    {
        #region PROPERTIES
        public string Connection { get; set; }
        public string Table { get; set; }
        public string ReturnColumn { get; set; }
        public string QueryText { get; set; }
        public int ColumnOption { get; set; }
        public string DefaultValue { get; set; }
        public IList<MssqlLookupColumnCriteriaModel> Criteria { get; set; }
        #endregion

        #region CONSTRUCTORS
        /// <summary>
        /// Fills the shared column fields through the base constructor, then copies the lookup
        /// settings; the lookup option enum is sent as its int value so JSON carries a number, not
        /// a name.
        /// </summary>
        public MssqlLookupColumnModel(MssqlLookupColumn col) : base(col)
        {
            Connection = col.DefaultConnection;
            Table = col.MssqlTable;
            ReturnColumn = col.ReturnColumn;
            QueryText = col.QueryText;
            ColumnOption = (int)col.MsSqlLookupColumnOption;
            DefaultValue = col.DefaultValue;

            // Always a fresh list, so Criteria is never null even when the column has no
            // relations; criteria keep the order in which the source enumerates them.
            Criteria = new List<MssqlLookupColumnCriteriaModel>();
            foreach (var cri in col.MssqlLookupColumnRelations)
            {
                Criteria.Add(new MssqlLookupColumnCriteriaModel(cri));
            }
        }

        /// <summary>
        /// Blank model for a column that has not been saved yet: every string is set to empty
        /// rather than left null, and Criteria is an empty list, so the client receives no null
        /// fields.
        /// </summary>
        public MssqlLookupColumnModel()
        {
            Id = Guid.Empty.ToString();
            Name = string.Empty;
            MapId = string.Empty;
            Sequence = 999;
            ErrorInfo = string.Empty;
            Connection = string.Empty;
            Table = string.Empty;
            ReturnColumn = string.Empty;
            QueryText = string.Empty;
            ColumnOption = 0;
            DefaultValue = string.Empty;
            Criteria = new List<MssqlLookupColumnCriteriaModel>();
        }
        #endregion
    }

    /// <summary>
    /// One join condition of a lookup, linking a source column to a target column through an
    /// operator.
    /// </summary>
    [DataContract(Namespace = "")]
    public class MssqlLookupColumnCriteriaModel
    {
        #region CONSTRUCTORS
        public MssqlLookupColumnCriteriaModel(MssqlLookupColumnRelation relation)
        {
            Id = relation.Id.ToString();
            SourceColumn = relation.SourceColumn;
            // The operator enum is cast to int, so the client sees its numeric value and must use
            // the same numbering when sending it back.
            Operator = (int)relation.Operator;
            TargetColumn = relation.TargetColumn;
        }
        #endregion

        #region PROPERTIES
        public string Id { get; set; }
        public string SourceColumn { get; set; }
        public int Operator { get; set; }
        public string TargetColumn { get; set; }
        #endregion
    }

    /// <summary>
    /// Client-side form of a translation column: the source column whose value is looked up, the
    /// translation table, a table option and a fallback default value.
    /// </summary>
    [DataContract(Namespace = "")]
    public class TranslationColumnModel : ColumnBaseModel
    {
        #region PROPERTIES
        public string SourceColumn { get; set; }
        public string TranslationTable { get; set; }
        public int TableOption { get; set; }
        public string DefaultValue { get; set; }
        #endregion

        #region CONSTRUCTORS
        /// <summary>
        /// Shared column fields come from the base constructor; TableOption is the int value of the
        /// entity's option enum.
        /// </summary>
        public TranslationColumnModel(TranslationColumn col) : base(col)
        {
            SourceColumn = col.SourceColumn;
            TranslationTable = col.TranslationTableName;
            TableOption = (int)col.TableOption;
            DefaultValue = col.DefaultValue;
        }

        /// <summary>
        /// Blank model for a new translation column, with empty strings instead of nulls and a
        /// Sequence of 999.
        /// </summary>
        public TranslationColumnModel()
        {
            Id = Guid.Empty.ToString();
            Name = string.Empty;
            MapId = string.Empty;
            Sequence = 999;
            SourceColumn = string.Empty;
            TranslationTable = string.Empty;
            TableOption = 0;
            DefaultValue = string.Empty;
            ErrorInfo = string.Empty;
        }
        #endregion
    }
    #endregion

    #region CONNECTORS
    /// <summary>
    /// Read-only summary of one connector instance; the Guid id is sent as a string.
    /// </summary>
    public class ConnectorInstanceModel
    {
        #region PROPERTIES
        public string Id { get; set; }
        public string InstanceName { get; set; }
        public string Description { get; set; }
        public bool IsDefault { get; set; }
        public bool IsLocal { get; set; }
        #endregion

        #region CONSTRUCTORS
        public ConnectorInstanceModel(ConnectorInstance instance)
        {
            Id = instance.Id.ToString();
            InstanceName = instance.InstanceName;
            Description = instance.Description;
            IsDefault = instance.IsDefault;
            IsLocal = instance.IsLocal;
        }
        #endregion
    }
    #endregion

    #region SOURCES
    /// <summary>
    /// Common part of every data-source model, built from any DataSourceBase and extended below for
    /// bulk, change, real-time and multi sources.
    /// </summary>
    [DataContract(Namespace = "")]
    public class DataSourceBaseModel
    {
        #region PROPERTIES
        /// <summary>
        /// The constructor never sets this, so it stays null until a caller assigns it.
        /// </summary>
        public object CurrentInstance { get; set; }
        public string SourceType { get; set; }
        public string SourceName { get; set; }
        public string Id { get; set; }
        public string QueryText { get; set; }
        public int PreviewCount { get; set; }
        #endregion

        #region CONSTRUCTORS
        public DataSourceBaseModel(DataSourceBase source)
        {
            // The full runtime type name of the concrete source, such as a derived class, not of
            // DataSourceBase, so two source kinds always produce different values here.
            SourceType = source.GetType().FullName;
            SourceName = source.GetEntityFriendlyName();
            Id = source.Id.ToString();
            QueryText = source.QueryText;
            PreviewCount = source.PreviewCount;
        }
        #endregion
    }

    /// <summary>
    /// Source model that also carries the id of the map that owns the source.
    /// </summary>
    [DataContract(Namespace = "")]
    public class BulkDataSourceBaseModel : DataSourceBaseModel
    {
        public string MapId { get; set; }
        public BulkDataSourceBaseModel(BulkDataSourceBase source) : base(source)
        {
            // Reads through source.Map, so the source must already be attached to a map or this
            // throws a NullReferenceException.
            MapId = source.Map.Id;
        }
    }

    /// <summary>
    /// Source model for change-tracking sources: which operations (create, update, delete) are
    /// watched, whether it is enabled, the entity it watches, and its owning map.
    /// </summary>
    [DataContract(Namespace = "")]
    public class ChangeDataSourceBaseModel : DataSourceBaseModel
    {
        #region PROPERTIES
        public bool ForCreate { get; set; }
        public bool ForDelete { get; set; }
        public bool ForUpdate { get; set; }
        public bool Enabled { get; set; }
        public string EntityTechnicalName { get; set; }
        public string EntityDescription { get; set; }
        public string MapId { get; set; }
        #endregion

        #region CONSTRUCTORS
        public ChangeDataSourceBaseModel(ChangeDataSourceBase source) : base(source)
        {
            ForCreate = source.ForCreate;
            ForDelete = source.ForDelete;
            ForUpdate = source.ForUpdate;
            Enabled = source.Enabled;
            EntityTechnicalName = source.EntityTechnicalName;
            EntityDescription = source.EntityDescription;
            // As with bulk sources, Map must be non-null here.
            MapId = source.Map.Id;
        }
        #endregion
    }

    /// <summary>
    /// Source model for real-time sources, with the maps linked to each operation given as
    /// text/value list items for drop-downs.
    /// </summary>
    [DataContract(Namespace = "")]
    public class RealTimeDataSourceBaseModel : DataSourceBaseModel
    {
        #region PROPERTIES
        public string EntityTechnicalName { get; set; }
        public string EntityDescription { get; set; }
        public bool Registered { get; set; }

        public GenericList LinkedMapsForCreate { get; set; }
        public GenericList LinkedMapsForUpdate { get; set; }
        public GenericList LinkedMapsForDelete { get; set; }
        #endregion

        #region CONSTRUCTORS
        public RealTimeDataSourceBaseModel(RealTimeDataSourceBase source) : base(source)
        {
            EntityTechnicalName = source.EntityTechnicalName;
            EntityDescription = source.EntityDescription;
            Registered = source.Registered;

            // Each of the three lists pairs a map's description (shown text) with its map id
            // (value); every link must have a loaded Map, or reading MapDescription throws.
            LinkedMapsForCreate = new GenericList();
            foreach (var map in source.LinkedMapsForCreate)
            {
                LinkedMapsForCreate.Items.Add(new GenericListItem
                    (map.Map.MapDescription, map.MapId));
            }

            LinkedMapsForUpdate = new GenericList();
            foreach (var map in source.LinkedMapsForUpdate)
            {
                LinkedMapsForUpdate.Items.Add(new GenericListItem
                    (map.Map.MapDescription, map.MapId));
            }

            LinkedMapsForDelete = new GenericList();
            foreach (var map in source.LinkedMapsForDelete)
            {
                LinkedMapsForDelete.Items.Add(new GenericListItem
                    (map.Map.MapDescription, map.MapId));
            }
        }
        #endregion
    }

    /// <summary>
    /// Source model that combines several linked sources, listed as item models in the order the
    /// source holds them.
    /// </summary>
    [DataContract(Namespace = "")]
    public class MultiDataSourceModel : DataSourceBaseModel
    {
        #region PROPERTIES
        public IList<MultiDataSourceItemModel> LinkedSources { get; set; }
        #endregion

        #region CONSTRUCTORS
        public MultiDataSourceModel(MultiDataSource source) : base(source)
        {
            LinkedSources = new List<MultiDataSourceItemModel>();
            foreach (var item in source.MultiDataSourceItems)
            {
                LinkedSources.Add(new MultiDataSourceItemModel(item));
            }
        }
        #endregion
    }

    /// <summary>
    /// One entry of a multi-source: its own id, name, type and a link to the linked source's detail
    /// page.
    /// </summary>
    public class MultiDataSourceItemModel
    {
        #region VARIABLES
        public string Id;
        public string Name;
        public string DataSourceType;
        public string LinkedSourceUrl;
        #endregion

        #region CONSTRUCTORS
        public MultiDataSourceItemModel(MultiDataSourceItem item)
        {
            Id = item.Id.ToString();
            Name = item.Name;
            DataSourceType = item.DataSourceType;
            // LinkedDataSource must be set, since its detail URL is read here.
            LinkedSourceUrl = item.LinkedDataSource.GetDataSourceDetailUrl();
        }
        #endregion
    }
    #endregion

    #region DESTINATIONS
    /// <summary>
    /// Common part of every destination model.
    /// </summary>
    [DataContract(Namespace = "")]
    public class DestinationBaseModel
    {
        #region PROPERTIES
        public object CurrentInstance { get; set; }
        public string DestinationType { get; set; }
        public string Id { get; set; }
        /// <summary>
        /// Like CurrentInstance, this is not set by the constructor and stays null until assigned.
        /// </summary>
        public SendEventArgs Args { get; set; }
        #endregion

        #region CONSTRUCTORS
        public DestinationBaseModel(DestinationBase dest)
        {
            // Unlike SourceType on sources, this holds the friendly display name, not the runtime
            // type name.
            DestinationType = dest.GetEntityFriendlyName();
            Id = dest.Id.ToString();
        }
        #endregion
    }
    #endregion

    #region GRIDS
    /// <summary>
    /// Paging, sorting and filtering request posted by a client grid; the lowercase member names
    /// are the JSON keys the serializer reads and writes.
    /// </summary>
    [DataContract]
    public class lanleRaGridOptions
    {
        [DataMember] public int pageIndex { get; set; }
        [DataMember] public int pageSize { get; set; }
        [DataMember] public int totalRecords { get; set; }
        /// <summary>
        /// Several sort entries can be given; each names a field and a direction.
        /// </summary>
        [DataMember] public IEnumerable<lanleRaGridSort> orderBy { get; set; }
        [DataMember] public IEnumerable<lanleRaGridFilter> filterBy { get; set; }
    }

    [DataContract]
    public class lanleRaGridSort
    {
        [DataMember] public string field { get; set; }
        [DataMember] public string direction { get; set; }
    }

    [DataContract(Namespace = "")]
    public class lanleRaGridFilter
    {
        [DataMember] public string field { get; set; }
        [DataMember] public string expression { get; set; }
    }
    #endregion

    #region UI LISTS
    /// <summary>
    /// Text/value list for drop-downs, with room for an error message to return alongside or
    /// instead of items.
    /// </summary>
    [DataContract(Namespace = "")]
    public class GenericList
    {
        #region PROPERTIE
        public IList<GenericListItem> Items { get; set; }
        public string ErrorMessage { get; set; }
        #endregion

        #region CONSTRUCTORS
        /// <summary>
        /// Items and ErrorMessage start non-null, so callers can add items straight away and read
        /// the message without a null check.
        /// </summary>
        public GenericList()
        {
            Items = new List<GenericListItem>();
            ErrorMessage = string.Empty;
        }
        #endregion
    }

    /// <summary>
    /// Like the plain list, but each item also carries a CSS class for an image or icon.
    /// </summary>
    [DataContract(Namespace = "")]
    public class GenericImageList
    {
        public IList<GenericImageListItem> Items { get; set; }

        public GenericImageList()
        {
            Items = new List<GenericImageListItem>();
        }
    }

    /// <summary>
    /// ItemClass holds a CSS class shown next to the text.
    /// </summary>
    [DataContract(Namespace = "")]
    public class GenericImageListItem
    {
        public string ItemText { get; set; }
        public string ItemValue { get; set; }
        public string ItemClass { get; set; }

        public GenericImageListItem(string text, string value, string cls)
        {
            ItemText = text;
            ItemValue = value;
            ItemClass = cls;
        }
    }

    /// <summary>
    /// One text/value pair: ItemText is what is shown, ItemValue is what is submitted.
    /// </summary>
    [DataContract(Namespace = "")]
    public class GenericListItem
    {
        public string ItemText { get; set; }
        public string ItemValue { get; set; }

        public GenericListItem(string name, string value)
        {
            ItemText = name;
            ItemValue = value;
        }
    }

    /// <summary>
    /// Wraps the list of date formats offered for a date column; the list is not created here, so
    /// it is null until assigned.
    /// </summary>
    [DataContract(Namespace = "")]
    public class DateColumnFormats
    {
        public IList<DateTimeFormat> AvailableFormats { get; set; }
    }

    #endregion

    #region DASHBOARD
    /// <summary>
    /// Dashboard message with a start and end date; the string properties give those dates as short
    /// display text.
    /// </summary>
    [DataContract(Namespace = "")]
    public class SystemMessageModel
    {
        #region VARIABLES
        public string id;
        public string title;
        public string message;
        public DateTime start;
        public DateTime end;
        public string type;
        #endregion

        #region PROPERTIES
        /// <summary>
        /// Always the fixed "MMM dd yyyy" pattern under the current thread culture, whatever the
        /// setup's DateFormat is, so the month comes first here even for day-first setups.
        /// </summary>
        public string startDateString { get { return start.ToString("MMM dd yyyy"); } }
        public string endDateString { get { return end.ToString("MMM dd yyyy"); } }
        #endregion
    }

    /// <summary>
    /// Dashboard message for a user, which can be hidden; the date is also sent as fixed-pattern
    /// text.
    /// </summary>
    [DataContract(Namespace = "")]
    public class UserMessageModel
    {
        #region VARIABLES
        public string id;
        public string title;
        public string message;
        public string type;
        public DateTime date;
        public bool hidden;
        #endregion

        #region PROPERTIES
        public string dateString { get { return date.ToString("MMM dd yyyy"); } }
        #endregion
    }

    /// <summary>
    /// Pairs the system and user message lists in a single response.
    /// </summary>
    [DataContract(Namespace = "")]
    public class MessageLists
    {
        #region VARIABLES
        public IList<SystemMessageModel> SystemMessages;
        public IList<UserMessageModel> UserMessages;
        #endregion

        #region CONSTRUCTORS
        /// <summary>
        /// Stores the given list references as they are; a null argument stays null.
        /// </summary>
        public MessageLists(IList<SystemMessageModel> system, IList<UserMessageModel> users)
        {
            SystemMessages = system;
            UserMessages = users;
        }

        /// <summary>
        /// Empty but non-null lists, for when there are no messages to return.
        /// </summary>
        public MessageLists()
        {
            SystemMessages = new List<SystemMessageModel>();
            UserMessages = new List<UserMessageModel>();
        }
        #endregion
    }
    #endregion

    #region MAP MANAGEMENT
    /// <summary>
    /// Full description of a map for the editor: its source and destination, each with type, id,
    /// detail URL, display name and a JSON text, plus its key fields and lines.
    /// </summary>
    [DataContract(Namespace = "")]
    public class MapModel
    {
        #region PROPERTIES
        public string Id { get; set; }
        public string MapDescription { get; set; }
        public List<string> KeyFields { get; set; }
        public string DataSourceType { get; set; }
        public string DataSourceId { get; set; }
        public string DataSourceDetailUrl { get; set; }
        public string DataSourceDisplayName { get; set; }
        public string DataSourceJson { get; set; }
        public string DestinationType { get; set; }
        public string DestinationId { get; set; }
        public string DestinationDetailUrl { get; set; }
        public string DestinationDisplayName { get; set; }
        public string DestinationJson { get; set; }

        public List<MapLineModel> Lines { get; set; }
        #endregion
    }

    /// <summary>
    /// One line of a map: its flags for delete, update-if-exists and blank updates, its position,
    /// and the source, target and available columns the editor shows for it.
    /// </summary>
    [DataContract(Namespace = "")]
    public class MapLineModel
    {
        #region PROPERTIES
        public string Id { get; set; }
        public string MapId { get; set; }
        public string MapDescription { get; set; }
        public string Name { get; set; }
        public string TechnicalName { get; set; }
        public string TechnicalValue { get; set; }
        public bool ForDelete { get; set; }
        public bool UpdateIfExists { get; set; }
        public bool UpdateBlanks { get; set; }
        public int Sequence { get; set; }
        public long LineNumber { get; set; }
        public bool Mapped { get; set; }
        public bool Grouped { get; set; }
        public string Restrictions { get; set; }
        public bool Allowed { get; set; }

        public IList<MapDataColumnModel> SourceColumns { get; set; }
        public IList<MapDestinationColumnModel> TargetColumns { get; set; }
        public IList<MapAvailableColumnModel> AvailableColumns { get; set; }
        #endregion
    }

    /// <summary>
    /// A source column on a map line, including whether it is grouped and which aggregate function
    /// applies.
    /// </summary>
    [DataContract(Namespace = "")]
    public class MapDataColumnModel
    {
        #region PROPERTIES
        public string Id { get; set; }
        public string Name { get; set; }
        public bool IsGrouped { get; set; }
        public string AggFunction { get; set; }
        public string ColumnType { get; set; }
        public string ImageClass { get; set; }
        #endregion
    }

    /// <summary>
    /// A target column on a map line, with its data type, position, whether it is required, and any
    /// fixed list of allowed values.
    /// </summary>
    [DataContract(Namespace = "")]
    public class MapDestinationColumnModel
    {
        #region PROPERTIES
        public string Id { get; set; }
        public string Name { get; set; }
        public string TechnicalName { get; set; }
        public string TechnicalValue { get; set; }
        public string DataType { get; set; }
        public string ColumnType { get; set; }
        public string ColumnName { get; set; }
        public long Sequence { get; set; }
        public bool Required { get; set; }
        public IList<MapDestinationColumnOptionModel> ListItems { get; set; }
        #endregion
    }

    /// <summary>
    /// One allowed value of a target column: the text shown, the value returned, the value mapped
    /// to it, and whether it is the default.
    /// </summary>
    [DataContract(Namespace = "")]
    public class MapDestinationColumnOptionModel
    {
        #region PROPERTIES
        public string DisplayName { get; set; }
        public string ReturnValue { get; set; }
        public string MappedValue { get; set; }
        public bool IsDefault { get; set; }
        #endregion
    }

    /// <summary>
    /// A column kind that can be added to a line, with its icon and the URL used to create a new
    /// one.
    /// </summary>
    [DataContract(Namespace = "")]
    public class MapAvailableColumnModel
    {
        #region PROPERTIES
        public string ColumnType { get; set; }
        public string ColumnName { get; set; }
        public string IconString { get; set; }
        public string NewUrl { get; set; }
        #endregion
    }
    #endregion

    #region PROCESSING ERRORS
    /// <summary>
    /// Typed row of the run-error list; the item model below carries the same data as display
    /// strings.
    /// </summary>
    public class ErrorProcessingListModel
    {
        #region PROPERTIES
        public Guid Id { get; set; }
        public string MapId { get; set; }
        public string MapDescription { get; set; }
        public long RunNumber { get; set; }
        public string ConnectionName { get; set; }
        public DateTime RunDate { get; set; }
        public string UserName { get; set; }
        public int ErrorCount { get; set; }
        public string RunType { get; set; }
        #endregion
    }

    /// <summary>
    /// Display row of one run with errors, built from a query row; every value is already formatted
    /// as text.
    /// </summary>
    public class ProcessErrorsItemModel
    {
        #region PROPERTIES
        public string Id { get; set; }
        public string MapId { get; set; }
        public string MapDescription { get; set; }
        public string RunNumber { get; set; }
        public string ConnectionName { get; set; }
        public string RunDate { get; set; }
        public string UserName { get; set; }        
        /// <summary>
        /// Always returns an empty string.
        /// </summary>
        public string UserUrl { get { return string.Empty; } }
        public string ErrorCount { get; set; }
        public string RunType { get; set; }
        /// <summary>
        /// Picks an icon class by run type. Example: a row whose raw type is "Manual" is stored by
        /// the constructor as "Web UI Manual", which gives "fa fa-user"; "WcfRestService" gives "fa
        /// fa-cloud"; any type not listed gives "fa fa-spinner".
        /// </summary>
        public string TypeIcon
        {
            get
            {
                switch (RunType)
                {
                    case "Setup":
                    case "Win UI Manual":
                    case "Web UI Manual":
                        return "fa fa-user";

                    case "WindowsService":
                    case "WindowsSchedule":
                        return "fa fa-calendar";

                    case "WebService":
                    case "WcfRestService":
                        return "fa fa-cloud";

                    default:
                        return "fa fa-spinner";
                }
            }
        }
        #endregion

        #region CONSTRUCTORS
        public ProcessErrorsItemModel()
        {

        }

        /// <summary>
        /// Expects at least eight values in this order: id, map id, map description, run number,
        /// run date, user name, error count, run type. A null value at any position other than the
        /// date throws on ToString.
        /// </summary>
        public ProcessErrorsItemModel(object[] obj)
        {
            Id = obj[0].ToString();
            MapId = obj[1].ToString();
            MapDescription = obj[2].ToString();
            RunNumber = obj[3].ToString();
            // The query row has no connection value, so this is always blank in this constructor.
            ConnectionName = "";

            // Convert.ToDateTime turns a null value into DateTime.MinValue, and parses a string
            // value using the current culture.
            DateTime runDate = Convert.ToDateTime(obj[4]);
            // The "en-US" setup gives month-first text, any other setting gives day-first; both
            // use a three-letter month and a 24-hour clock with seconds.
            RunDate = runDate.ToString(SessionFactory.GetSetup().DateFormat == "en-US" ? "MMM dd yyyy HH:mm:ss" : "dd MMM yyyy HH:mm:ss");

            UserName = obj[5].ToString();
            ErrorCount = obj[6].ToString();
            // The raw type is renamed before it is stored, so TypeIcon sees the display name.
            RunType = GetRunTypeString(obj[7].ToString());
        }
        #endregion

        #region METHODS
        /// <summary>
        /// Renames the two manual run types to their display names and passes every other value
        /// through unchanged, so "Setup" becomes "Win UI Manual", "Manual" becomes "Web UI Manual",
        /// and "WebService" stays "WebService".
        /// </summary>
        public string GetRunTypeString(string runType)
        {
            switch (runType)
            {
                case "Setup":
                    return "Win UI Manual";

                case "Manual":
                    return "Web UI Manual";

                default:
                    return runType;
            }
        }
        #endregion
    }

    /// <summary>
    /// Header of one run's errors, with the map, run number, date, user and type, followed by its
    /// error rows.
    /// </summary>
    public class ProcessErrorModel
    {
        #region PROPERTIES
        public string MapId { get; set; }
        public string MapDescription { get; set; }
        public long RunNumber { get; set; }
        public string RunDate { get; set; }
        public string RunUser { get; set; }
        public string RunType { get; set; }
        public List<ProcessErrorTenantModel> Errors { get; set; }
        #endregion
    }

    /// <summary>
    /// One error entry, keyed by Guid, with server and technical tenant names.
    /// </summary>
    public class ProcessErrorTenantModel
    {
        #region PROPERTIES
        public Guid Id { get; set; }
        public string TenantServer { get; set; }
        public string TenantTechnical { get; set; }
        #endregion
    }

    /// <summary>
    /// One map in the error filter list, with its run count as text.
    /// </summary>
    public class ProcessErrorMapModel
    {
        #region VARIABLES
        public string MapId;
        public string MapDescription;
        public string RunCount;
        #endregion
    }

    /// <summary>
    /// One run of a map in the error filter list, with a description to show.
    /// </summary>
    public class ProcessErrorRunModel
    {
        #region PROPERTIES
        public string MapId { get; set; }
        public string RunNumber { get; set; }
        public string RunDescription { get; set; }
        #endregion
    }

    /// <summary>
    /// Grid request for the error detail grid; it adds the id of the error whose rows are wanted.
    /// </summary>
    public class ProcessErrorGridOptions : lanleRaGridOptions
    {
        #region PROPERTIES
        public string errorId { get; set; }
        #endregion
    }

    /// <summary>
    /// Grid response: the total row count for paging, error text, and rows given as dictionaries
    /// keyed by string.
    /// </summary>
    public class ProcessErrorGridDataModel
    {
        public int Total { get; set; }
        public string Errors { get; set; }
        public List<Dictionary<string, object>> Data { get; set; }
    }
    #endregion

    #region LOGIN
    /// <summary>
    /// Details of the signed-in user: ids, names, email, admin flag, directory user name, expiry
    /// date and roles.
    /// </summary>
    [DataContract(Namespace = "")]
    public class PelroTecPrincipalModel
    {
        #region PROPERTIES
        public Guid UserId { get; set; }
        public Guid ClientId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public bool IsAdmin { get; set; }
        public string AdUser { get; set; }
        public DateTime ExpiryDate { get; set; }
        public string[] Roles { get; set; }
        #endregion
    }
    #endregion

    #region LOCAL SERVER
    /// <summary>
    /// Editor model for a local server and its connectors; member names are lowercase for the
    /// client.
    /// </summary>
    [DataContract(Namespace = "")]
    public class LocalServerModel
    {
        #region PROPERTIES
        #region SERVER
        public string id { get; set; }
        public string serverName { get; set; }
        public string serverUrl { get; set; }
        public string username { get; set; }
        /// <summary>
        /// DataType.Password marks this for rendering as a password field.
        /// </summary>
        [DataType(DataType.Password)]
        public string password { get; set; }
        public string domain { get; set; }
        public bool enabled { get; set; }
        public bool active { get; set; }
        public string errors { get; set; }
        #endregion
        #region CONNECTORS
        public LocalServerConnectorModel[] connectors { get; set; }        
        #endregion
        #endregion

        #region CONSTRUCTORS
        /// <summary>
        /// The password is not copied from the server, so a model built here leaves it null; it
        /// only holds a value when a client posts one.
        /// </summary>
        public LocalServerModel(LocalServer server)
        {
            id = server.Id.ToString();
            serverName = server.ServerName;
            serverUrl = server.ServerUrl;
            username = server.Username;
            domain = server.Domain;
            enabled = server.IsEnabled;
            active = server.IsActive;
            // One connector model per server connector, collected into an array.
            connectors = server.LocalServerConnectors.Select(con => new LocalServerConnectorModel(con)).ToArray();
            errors = string.Empty;
        }

        /// <summary>
        /// Needed when binding a model from a client post.
        /// </summary>
        public LocalServerModel() { }
        #endregion
    }
    
    /// <summary>
    /// One connector on a local server: type, name, image URL and whether it is enabled.
    /// </summary>
    [DataContract(Namespace = "")]
    public class LocalServerConnectorModel
    {
        #region PROPERTIES
        public string id { get; set; }
        public string connectorType { get; set; }
        public string connectorName { get; set; }
        public string imageUrl { get; set; }
        public bool enabled { get; set; }
        #endregion

        #region CONSTRUCTORS
        /// <summary>
        /// Copies the connector fields; the Guid id becomes a string.
        /// </summary>
        public LocalServerConnectorModel(LocalServerConnector connector)
        {
            id = connector.Id.ToString();
            connectorType = connector.ConnectorType;
            connectorName = connector.ConnectorName;
            imageUrl = connector.ImageUrl;
            enabled = connector.IsEnabled;
        }

        public LocalServerConnectorModel() { }
        #endregion
    }
    #endregion

    #region TRACELOG
    /// <summary>
    /// One run's trace log for a map: header counts and dates, its lines, and the list of runs to
    /// choose from. Use the map/run constructor first, then ApplyModel, because only that
    /// constructor creates the lists.
    /// </summary>
    [DataContract(Namespace = "")]
    public class TraceLogModel
    {
        // header
        #region HEADER VARS
        public string id;
        public string mapId;
        public string runNumber;
        public long recordCount;
        public long successCount;
        public long errorCount;
        public string startDate;
        public string endDate;
        public string status;
        public string user;
        public string processingError;
        #endregion

        // lines
        public IList<TraceLineModel> lines;

        // run list
        public IList<TraceRunsModel> runs;

        #region CONSTRUCTORS
        /// <summary>
        /// Constructor for handling error
        /// </summary>
        /// <param name="error"></param>
        public TraceLogModel(string error)
        {
            // Only the error is set; lines and runs stay null, so ApplyModel must not be called on
            // this instance.
            processingError = error;
        }

        /// <summary>
        /// Constructor for initialising tracelog
        /// </summary>
        /// <param name="map">MapId</param>
        /// <param name="run">Run Number</param>
        public TraceLogModel(string map, string run)
        {
            // Creates empty line and run lists that ApplyModel and callers append to.
            mapId = map;
            runNumber = run;
            lines = new List<TraceLineModel>();
            runs = new List<TraceRunsModel>();
        }

        /// <summary>
        /// Constructor for serialization
        /// </summary>
        public TraceLogModel()
        {

        }
        #endregion

        #region METHODS
        /// <summary>
        /// Copies the header totals, dates, status and user, and appends one line model per trace
        /// line. It requires lines to be non-null and leaves mapId, runNumber and runs untouched;
        /// calling it twice adds the lines twice.
        /// </summary>
        public void ApplyModel(TraceHeader header)
        {
            id = header.Id.ToString();
            recordCount = header.RecordCount;
            successCount = header.SuccessCount;
            errorCount = header.ErrorCount;
            // Fixed month-first pattern with a comma before a 24-hour time, whatever the setup's
            // DateFormat is.
            startDate = header.StartDate.ToString("MMM dd yyyy, HH:mm:ss");
            endDate = header.EndDate.ToString("MMM dd yyyy, HH:mm:ss");
            // The header's bool becomes one of two fixed texts.
            status = header.Success ? "Successful" : "Run Failed";
            user = header.Username;
            // Clears any earlier error, so a filled model always has an empty processingError.
            processingError = string.Empty;

            foreach (var line in header.TraceLines)
            {
                lines.Add(new TraceLineModel(line));
            }
        }
        #endregion
    }

    /// <summary>
    /// One entry of the run picker.
    /// </summary>
    [DataContract(Namespace = "")]
    public class TraceRunsModel
    {
        public string runNumber;
        public string runDesc;

        public TraceRunsModel() { }

        /// <summary>
        /// Expects the run number at index 0 and the run date at index 1. Example: run 12 gives
        /// runNumber "12" and runDesc "12 (" followed by the date and ")".
        /// </summary>
        public TraceRunsModel(object[] obj)
        {
            runNumber = obj[0].ToString();
            runDesc = string.Format("{0} ({1})", obj[0], Convert.ToDateTime(obj[1]).ToString("MMM dd yyyy, HH:mm:ss"));
        }
    }

    /// <summary>
    /// One trace line: its key, message, message id and a success flag.
    /// </summary>
    [DataContract(Namespace = "")]
    public class TraceLineModel
    {
        #region VARIABLES
        public string id;
        public string key;
        public string message;
        public string messageid;
        public bool status;
        #endregion

        #region CONSTRUCTORS
        public TraceLineModel(TraceLine line)
        {
            id = line.Id.ToString();
            // The key comes from the line's KeyLong value.
            key = line.KeyLong;
            message = line.Message;
            messageid = line.MessageId;
            status = line.Success;
        }

        public TraceLineModel() { }
        #endregion
    }
    #endregion

    #region LOGGING VIEW MODELS
    /// <summary>
    /// One event-log entry for display, with its date already formatted as text.
    /// </summary>
    [DataContract(Namespace = "")]
    public class EventViewModel
    {
        #region PROPERTIES
        public string id;
        public string message;
        public string date;
        public string eventType;
        public string user;
        public string machine;
        #endregion

        #region CONSTRUCTORS
        public EventViewModel()
        {

        }

        /// <summary>
        /// Copies the entry; only the date is converted.
        /// </summary>
        public EventViewModel(LogEventLog data)
        {
            id = data.Id.ToString();
            message = data.Message;
            // Uses numeric months in this pattern: month first for "en-US", day first otherwise.
            date = data.EventDateTime.ToString(SessionFactory.GetSetup().DateFormat == "en-US" ? "MM dd yyyy, HH:mm:ss" : "dd MM yyyy, HH:mm:ss");
            eventType = data.EventType;
            user = data.UserName;
            machine = data.MachineName;
        }
        #endregion
    }
    #endregion

    #region TRANSLATION TABLES
    /// <summary>
    /// A translation table with its lines of from/to values.
    /// </summary>
    [DataContract(Namespace = "")]
    public class TranslationTableModel
    {
        #region PROPERTIES
        public string id;
        public string description;
        public List<TranslationTableLineModel> lines;
        #endregion

        #region CONSTRUCTORS
        /// <summary>
        /// Builds one line model per table line, in the order the table holds them.
        /// </summary>
        public TranslationTableModel(TranslationTable table)
        {
            id = table.Id.ToString();
            description = table.DisplayName;
            lines = new List<TranslationTableLineModel>();
            foreach (var line in table.Lines)
            {
                lines.Add(new TranslationTableLineModel(line));
            }
        }

        /// <summary>
        /// For a table with no lines yet: id and description only, with an empty, non-null line
        /// list.
        /// </summary>
        public TranslationTableModel(string tableid, string desc)
        {
            id = tableid;
            description = desc;
            lines = new List<TranslationTableLineModel>();
        }
        #endregion
    }

    /// <summary>
    /// One translation pair: the value found and the value it is replaced with.
    /// </summary>
    [DataContract(Namespace = "")]
    public class TranslationTableLineModel
    {
        public string id;
        public string fromValue;
        public string toValue;

        public TranslationTableLineModel(TranslationTableLine line)
        {
            id = line.Id.ToString();
            fromValue = line.FromValue;
            toValue = line.ToValue;
        }
    }
    #endregion

    #region LOGIN HISTORY
    /// <summary>
    /// One login record for display; UserUrl finds the user's avatar image.
    /// </summary>
    public class LoginHistoryModel {
        #region PROPERTIES
        public string Email { get; set; }
        public string Username { get; set; }
        public string LoginDate { get; set; }
        public string UserId { get; set; }
        public string LoginType { get; set; }
        #endregion

        #region COMPUTED PROPERTIES
        /// <summary>
        /// Searches the avatars folder for a file named after UserId with any extension. It returns
        /// the first match, the default image when there is none, and empty text when UserId is
        /// null or empty.
        /// </summary>
        public string UserUrl
        {
            get
            {
                if (String.IsNullOrEmpty(UserId))
                    return String.Empty;
                // MapPath turns the virtual folder into a disk path, so this needs the ASP.NET
                // hosting environment.
                var info = new DirectoryInfo(HostingEnvironment.MapPath("~/images/avatars"));
                // With a file for the same id under more than one extension, the first one
                // GetFiles returns is used.
                var files = info.GetFiles(String.Format("{0}.*", UserId));
                if (files.Length == 0)
                    return "/images/avatars/default.png";
                else
                    return String.Format("/images/avatars/{0}", files[0].Name);
            }
        }
        #endregion

        #region CONSTRUCTOR
        /// <summary>
        /// Reads through history.User, so the user must be loaded.
        /// </summary>
        public LoginHistoryModel(LoginHistory history) {
            Email = history.User.Email;
            Username = history.User.AdUserName;
            LoginDate = history.LoginDateTime.ToString(SessionFactory.GetSetup().DateFormat == "en-US" ? "MMM dd yyyy HH:mm:ss" : "dd MMM yyyy HH:mm:ss");
            UserId = history.User.Id.ToString();
            LoginType = history.UiType.ToString();

            // Users without an email show their directory user name in the Email column instead.
            if (String.IsNullOrEmpty(Email))
                Email = Username;
        }

        /// <summary>
        /// Expects at least five values in this order: login date, user name, email, user id, login
        /// type. Only the user id may be null; any other null throws on ToString.
        /// </summary>
        public LoginHistoryModel(object[] history)
        {
            Email = history[2].ToString();
            Username = history[1].ToString();

            LoginDate = Convert.ToDateTime(history[0]).ToString(SessionFactory.GetSetup().DateFormat == "en-US" ? "MMM dd yyyy HH:mm:ss" : "dd MMM yyyy HH:mm:ss");
            // A null user id becomes the Guid.Empty string, so UserId is never empty after this
            // constructor.
            UserId = history[3] == null ? Guid.Empty.ToString() : history[3].ToString();
            LoginType = history[4].ToString();

            if (String.IsNullOrEmpty(Email))
                Email = Username;
        }
        #endregion
    }
    #endregion

    #region PELROTEC WEB PRINCIPAL
    /// <summary>
    /// Static accessors for the current session's user. Each call reads SessionFactory.GetSetup()
    /// again and caches nothing, so values follow whatever setup the session holds at that moment.
    /// </summary>
    public static class PelroTecWebPrincipal
    {
        #region USER
        public static string GetFirstName
        {
            // Throws if the setup has no user loaded, as do the other user accessors.
            get { return SessionFactory.GetSetup().User.FirstName; }
        }

        public static bool GetAdmin
        {
            get { return SessionFactory.GetSetup().User.IsAdmin; }
        }

        public static string GetAvatar
        {
            get
            {
                // The same avatar lookup as LoginHistoryModel.UserUrl, keyed by the setup's
                // UserId.
                if (String.IsNullOrEmpty(SessionFactory.GetSetup().UserId.ToString()))
                    return string.Empty;
                var info = new DirectoryInfo(HostingEnvironment.MapPath("~/images/avatars"));
                var files = info.GetFiles(String.Format("{0}.*", SessionFactory.GetSetup().UserId.ToString()));
                if (files.Length == 0)
                    return "/images/avatars/default.png";
                else
                    return String.Format("/images/avatars/{0}", files[0].Name);
            }
        }

        public static string GetLastName
        {
            get { return SessionFactory.GetSetup().User.LastName; }
        }

        public static string GetFullName
        {
            // Joins first and last name with one space; a null part is treated as empty text, and
            // an empty last name leaves a trailing space.
            get { return SessionFactory.GetSetup().User.FirstName + " " + SessionFactory.GetSetup().User.LastName; }
        }

        public static string GetEmail
        {
            get { return SessionFactory.GetSetup().User.Email; }
        }
        #endregion
    }
    #endregion
}
