/*
 * Exposes the values a web-service destination returns as a read-only data source for other maps.
 * The WsService property finds the service by WebDestinationName on first use and caches it. Table
 * then builds a DataTable once, with columns taken from the service's return lines. BuildData,
 * BuildDataPreview and BuildSchema all hand back that same cached table. HandleFinalization keeps
 * the service's ChildMaps list in step: it adds a link for this map on save and removes it on any
 * other event.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using lanleRa.PelroTec.Engine;
using Import = lanleRa.PelroTec.Engine.Import;
using QueryBuilder = lanleRa.PelroTec.Engine.QueryBuilder;

namespace lanleRa.PelroTec.Connectors.WebService
{
    /// <summary>
    /// Web Destination DataType Class for defining the DataSourceBase.
    /// </summary> 
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    [DataSourceAttribute("Web Service Destination Results", true, false, false, "webdest_source.png")]

    public class WebDestinationDataSource : BulkDataSourceBase
    {

        #region Variable Declarations

        /// <summary>
        /// Name of the destination service; it is the lookup key for WsService and is required by
        /// CheckRequired.
        /// </summary>
        private string _webDestinationName;
        /// <summary>
        /// Cached result of BuildDataTable; it stays null until Table is first read.
        /// </summary>
        private DataTable _table; 
        /// <summary>
        /// Cached service. It stays null while no service matches the name, so each read of
        /// WsService queries again until one is found.
        /// </summary>
        private WsService _wsService;
        private bool _onSuccess;
        private bool _onFail;
        private bool _reportFailure;

        #endregion

        #region Objects/Enums

        [System.Runtime.Serialization.DataMember]
        public string WebDestinationName { get { return _webDestinationName; } set { _webDestinationName = value; } }
        [System.Runtime.Serialization.DataMember]
        public bool OnSuccess { get { return _onSuccess; } set { _onSuccess = value; } }
        [System.Runtime.Serialization.DataMember]
        public bool OnFail { get { return _onFail; } set { _onFail = value; } }
        [System.Runtime.Serialization.DataMember]
        public bool ReportFailure { get { return _reportFailure; } set { _reportFailure = value; } }

        /// <summary>
        /// The table is built on first access. BuildDataTable always assigns a new table before it
        /// can return or throw, so later reads never rebuild it. This holds even after the
        /// exception for a service without return lines, when an empty table is left cached.
        /// </summary>
        public DataTable Table { get { if (_table == null) BuildDataTable(); return _table; } set { _table = value; } }

        public WsService WsService
        {
            get
            {
                // Single quotes in the name are doubled so the name stays one quoted literal in
                // the query; for example, a'b becomes a''b. The first matching service is taken.
                if (_wsService == null)
                    if (!string.IsNullOrEmpty(WebDestinationName))
                            _wsService = WsService.GetFirstByQuery<WsService>(string.Format("from WsService where WebServiceName = '{0}'", WebDestinationName.Replace("'", "''")));
                return _wsService;
            }
                
            set { _wsService = value; }
        }

        #endregion

        #region Constructors

        public WebDestinationDataSource()
        { }

        public WebDestinationDataSource(Map map)
        {
            Map = map;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// At least one of OnFail or OnSuccess must be set and the name must be non-empty; for
        /// example, both flags false fails even with a name.
        /// </summary>
        public override bool CheckRequired()
        {
            if (!_onFail && !_onSuccess)
                return false;
            return !string.IsNullOrEmpty(_webDestinationName);
        }


        /// <summary>
        /// Default inheritance when launching a derived class.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _webDestinationName = string.Empty;
            base.HandleDerivedSetup();
        }

        /// <summary>
        /// Allow Modify of values in this Datasource.
        /// </summary>
        public override bool AllowModify { get { return false; } }

        /// <summary>
        /// Allow Connection Close for this Datasource.
        /// </summary>
        public override bool AllowConnectionClose { get { return false; } }

        public override bool AllowLocal { get { return true; } }

        /// <summary>
        /// Build the data for this Datasource.
        /// </summary>
        /// <param name="table">DataTable to fill.</param>
        /// <returns>True or False for complete.</returns>
        public override bool BuildData(out DataTable table)
        {
            // Reading Table may run BuildDataTable, which throws when the service has no return
            // lines. When no service is found the table is empty rather than null, so this returns
            // false only if Table was set to null.
            table = Table;
            if (table == null)
                return false;
            return true;
        }

        /// <summary>
        /// Build the data for this Datasource.
        /// </summary>
        /// <param name="table">DataTable to fill.</param>
        /// <returns>True or False for complete.</returns>
        public override bool BuildDataPreview(out DataTable table)
        {
            return BuildData(out table);
        }


        public override void HandleRunComplete(DataTable data, DataTable errorTable)
        {
        }

        /// <summary>
        /// Build the Schema for this Datasource.
        /// </summary>
        /// <param name="table">DataTable to fill.</param>
        /// <param name="queryString">Additional Paramater passed for the query string</param>
        /// <returns>True or False for complete.</returns>
        public override bool BuildSchema(out DataTable table, string queryString)
        {
            // The query string is ignored; the schema is the same cached table as the data.
            return BuildData(out table);
        }

        public override void SetQueryBuilder(QueryBuilder.QueryBuilder queryBuilder)
        {
        }

        /// <summary>
        /// Check if the query string is valid.
        /// </summary>
        /// <returns>True or False if the Query String is valid.</returns>
        public override bool ValidateQueryString()
        {
            return false; ;
        }

        /// <summary>
        /// Define the default Query string
        /// </summary>
        /// <returns>Default Query string.</returns>
        public override string HandleDefaultQueryString()
        {
            return null;
        }

        /// <summary>
        /// Check if the data source is required for modifying the map.
        /// </summary>
        public override bool RequiredForModify()
        {
            return false;
        }

        /// <summary>
        /// Validation in import of the Data source.
        /// </summary>
        public override void ValidateImportDataSource(bool isImport)
        {
        }

        public override void ValidateExportDataSource()
        {
        }

        public override List<Import.InvalidTenant> ValidateDataSource()
        {
            return new List<Import.InvalidTenant>();
        }

        public override IList<TenantBase> GetDataSourceTenants()
        {
            return null;
        }

        public override string GetDataSourceDetails()
        {
            return null;
        }

        public override void UpdateDataSourceTenants(IList<Import.InvalidTenant> tenants)
        {
        }

        public override void UpdateDataSource(List<Import.ImportMapping> mapping)
        {
        }

        public override void UpdateDataSource(InvalidImportObject invalidImportObject)
        {
        }

        public override void HandleFinalization(FinalizationEvent finalizationEvent)
        {

            // Save adds a link for this map at the end of the service's ChildMaps unless one exists.
            // Any other event removes this map's link and closes the gap in sequence numbers. Both
            // paths save the service when they change its links; nothing happens without a service.
            if (WsService == null)
                return;
            if (finalizationEvent == FinalizationEvent.Save)
            {
                if (WsService.ChildMaps.Any(x => x.MapId == Map.Id))
                    return;
                WebDestinationDataSourceMapLink link = new WebDestinationDataSourceMapLink()
                {
                    MapId = Map.Id,
                    WsService = this.WsService
                };
                // The new link's sequence equals the current count, so with links 0, 1 and 2 it
                // gets 3.
                link.Sequence = WsService.ChildMaps.Count == 0 ? 0 : WsService.ChildMaps.Count;                
                WsService.ChildMaps.Add(link);
                WsService.Save();
            }
            else
            {
                // Only the first link with this map's id is removed, and nothing is saved when
                // none exists.
                if (WsService.ChildMaps.Any(x => x.MapId == Map.Id))
                {
                    WebDestinationDataSourceMapLink link = WsService.ChildMaps.First(x => x.MapId == Map.Id);
                    WsService.ChildMaps.Remove(link);
                    // Links after the removed one move down by one; for example, removing 1 from
                    // 0, 1, 2, 3 leaves 0, 1, 2.
                    foreach (WebDestinationDataSourceMapLink x in WsService.ChildMaps.Where<WebDestinationDataSourceMapLink>(x => x.Sequence > link.Sequence))
                        x.Sequence--;
                    WsService.Save();
                }
            }
        }

        public override string GetDataSourceJson()
        {
            return string.Empty;
        }

        public override string GetDataSourceDetailUrl()
        {
            return string.Empty;
        }

        public override void UpdateDataSourceJson(string source)
        {
        }

        #endregion

        #region Helper Methods

        private void BuildDataTable()
        {
            _table = new DataTable();
            // With no matching service the table stays empty, with no columns.
            if (WsService == null)
                return;
            // The getter has just loaded _wsService, so the field is used directly.
            if (_wsService.ReturnLines.Count == 0)
                throw new Exception("Please setup the return value of this destination before adding it to a data source.");
            // Columns follow NodeId order, and only lines with AddColumn set become columns.
            foreach (ReturnLine x in _wsService.ReturnLines.OrderBy(x => x.NodeId))
            {
                if (x.AddColumn)
                {
                    string newName = string.Empty;
                    // The header name loses any "[]", turns ";" into "_", and is joined to the
                    // property name with "_". For example, header Orders[];Item and property Id
                    // give Orders_Item_Id, and an empty header gives just Id.
                    if (!string.IsNullOrEmpty(x.HeaderName))
                        newName = x.HeaderName.Replace("[]", string.Empty).Replace(";", "_");
                    if (!string.IsNullOrEmpty(newName))
                        newName = newName + "_";
                    newName = newName + x.PropertyName;

                    // Each column gets the default string type; two return lines that produce the
                    // same name make DataTable throw a DuplicateNameException.
                    _table.Columns.Add(newName);  
                }
            }
        }

        #endregion

    }
}
