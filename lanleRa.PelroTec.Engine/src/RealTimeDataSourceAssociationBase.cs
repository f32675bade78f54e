/*
 * Binds a map to a real-time data source and passes data, preview, schema, run-complete,
 * query-builder and default-query calls straight to that source, so RealTimeDataSource must be set
 * before any of them run. Modification and connection close are always refused. When the
 * association is deleted, it removes every create, update and delete map link on the source whose
 * map id equals this map's id. Each derived type decides for itself whether it runs for a given
 * company.
 */
using System;
using System.Data;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Engine {
    [DataContract(IsReference = true)]
    public abstract class RealTimeDataSourceAssociationBase : DataSourceBase {
        #region Private Fields

        private Map _map;
        private RealTimeDataSourceBase _realTimeDataSource;

        #endregion

        #region Abstract Methods

        /// <summary>
        /// Each derived type supplies the per-company rule that decides whether this association
        /// takes part in a run.
        /// </summary>
        public abstract bool RunForCompany(string companyId);

        #endregion

        #region Public Properties

        [DataMember]
        public virtual Map Map {
            get {
                return _map;
            }
            set {
                _map = value;
            }
        }
        [DataMember]
        public virtual RealTimeDataSourceBase RealTimeDataSource {
            get {
                return _realTimeDataSource;
            }
            set {
                _realTimeDataSource = value;
            }
        }
        /// <summary>
        /// Reads _map.Id directly, so Map must be set before this is read; HandleFinalization
        /// compares every link against it.
        /// </summary>
        public virtual string MapId {
            get {
                return _map.Id;
            }
        }

        public override Boolean AllowModify {
            get { return false; }
        }

        public override bool AllowConnectionClose {
            get {
                return false;
            }
        }

        #endregion

        #region Constructors
        public RealTimeDataSourceAssociationBase(Map map) {
            _map = map;
        }

        public RealTimeDataSourceAssociationBase() { }
        #endregion

        #region Base Settings

        public override void HandleDerivedSetup() {
            base.HandleDerivedSetup();
        }

        public override Boolean BuildData(out DataTable table) {
            return _realTimeDataSource.BuildData(out table);
        }
        public override Boolean BuildDataPreview(out DataTable table) {
            return _realTimeDataSource.BuildDataPreview(out table);
        }

        /// <summary>
        /// The queryString argument is ignored: the schema is always built from the source's own
        /// QueryText.
        /// </summary>
        public override Boolean BuildSchema(out DataTable table, string queryString) {
            return _realTimeDataSource.BuildSchema(out table, _realTimeDataSource.QueryText);
        }

        public override void HandleRunComplete(DataTable data, DataTable errorTable) {
            _realTimeDataSource.HandleRunComplete(data, errorTable);
        }

        /// <summary>
        /// Returns the query unchanged; any query adjustment belongs to the wrapped source.
        /// </summary>
        public override string QueryStringCustomLogic(string query) {
            return query;
        }

        public override void SetQueryBuilder(QueryBuilder.QueryBuilder queryBuilder) {
            _realTimeDataSource.SetQueryBuilder(queryBuilder);
        }

        public override string HandleDefaultQueryString() {
            return _realTimeDataSource.HandleDefaultQueryString();
        }

        #region Finalization and UDC Logic
        /// <summary>
        /// Only the Delete event does anything. All three link lists are scanned and every link
        /// whose MapId matches this map is deleted, so links to other maps on the same source stay
        /// in place.
        /// </summary>
        public override void HandleFinalization(FinalizationEvent finalizationEvent) {
            switch (finalizationEvent) {
                case FinalizationEvent.Delete:
                    foreach(CreateRealTimeDataSourceMapLink link in _realTimeDataSource.LinkedMapsForCreate) {
                        if (link.MapId == MapId) { link.Delete(); }
                    }
                    foreach (UpdateRealTimeDataSourceMapLink link in _realTimeDataSource.LinkedMapsForUpdate) {
                        if (link.MapId == MapId) { link.Delete(); }
                    }
                    foreach (DeleteRealTimeDataSourceMapLink link in _realTimeDataSource.LinkedMapsForDelete) {
                        if (link.MapId == MapId) { link.Delete(); }
                    }
                    break;
            }
        }
        #endregion

        #region Requirements
        /// <summary>
        /// Only the source is checked; a null Map still passes, even though MapId and
        /// HandleFinalization read it.
        /// </summary>
        public override bool CheckRequired() {
            if (_realTimeDataSource == null) { return false; }
            return true;

        }
        #endregion

        #endregion

        #region Additional Methods
        /// <summary>
        /// Validates the web services url through the connector of the real-time data source.
        /// </summary>
        public Boolean ValidateWebServiceUrl() {
            // Both RealTimeDataSource and its Connector must be non-null here.
            return this.RealTimeDataSource.Connector.ValidateWebServiceUrl();
        }
        #endregion
    }
}
