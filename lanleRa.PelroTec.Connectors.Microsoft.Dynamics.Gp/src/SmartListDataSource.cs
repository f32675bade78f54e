/*
 * Supplies the rows of a saved list query as a source table. The table is fetched once through
 * GPQueryHelper using the list number, name and favorite, and is held in a static field. It is
 * reused only while those settings match the ones it was fetched for, until HandleDerivedSetup
 * clears it or the setter replaces it. Import and successful runs rewrite the link record between the map and
 * the list by deleting and then recreating it; a failed run only deletes it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Runtime.Serialization;
using System.Web.Script.Serialization;
using System.Xml.Serialization;
using lanleRa.PelroTec.Common;
using lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.Helper;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Import;
using lanleRa.PelroTec.Engine.QueryBuilder;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    /// <summary>
    /// SmartList data source that inherits DataSourceBase.
    /// </summary>
    [DataContract]
    [DataSource("SmartList Data Source", true, false, false, "smartlist_source.png")]
    public class SmartListDataSource : BulkDataSourceBase
    {
        #region SmartList Data Source Fields

        private string _smartListName;
        /// <summary>
        /// Static, so it is shared by all instances, as is _currentSmartListName, which
        /// SmartListName falls back to when this instance has no name of its own.
        /// </summary>
        private static DataTable _smartListData;
        private static string _currentSmartListName;
        private static string _smartListDataKey;
        private string _smartListFavoriteName;
        private int _smartListNumber;

        #endregion SmartList Data Source Fields

        #region SmartList Data Source Properties

        [DataMember]
        public int SmartListNumber
        {
            get { return _smartListNumber; }
            set { _smartListNumber = value; }
        }

        [DataMember]
        public string SmartListName
        {
            get
            {
                // A null or empty name is filled from the shared current name and stored in the
                // field, so later reads and GetDataSourceDetails see it.
                if (string.IsNullOrEmpty(_smartListName))
                    _smartListName = _currentSmartListName;
                return _smartListName;
            }
            set { _smartListName = value; }
        }

        [DataMember]
        public string SmartListFavoriteName
        {
            get { return _smartListFavoriteName; }
            set { _smartListFavoriteName = value; }
        }

        /// <summary>
        /// The SmartList data.
        /// </summary>
        public DataTable SmartListData
        {
            get
            {
                // The fetch uses this instance's number, name and favorite, and runs while the
                // shared table is null or was fetched for different settings.
                string key = GetSmartListDataKey();
                if (_smartListData == null || _smartListDataKey != key)
                {
                    _smartListData = GPQueryHelper.GetSmartListData(_smartListNumber, _smartListName, _smartListFavoriteName);
                    _smartListDataKey = key;
                }

                return _smartListData;
            }
            set
            {
                _smartListData = value;
                _smartListDataKey = GetSmartListDataKey();
            }
        }

        private string GetSmartListDataKey()
        {
            return _smartListNumber + "\0" + _smartListName + "\0" + _smartListFavoriteName;
        }

        public override bool AllowModify
        {
            get { return false; }
        }

        public override bool AllowConnectionClose
        {
            get { return false; }
        }

        public override bool AllowLocal
        {
            get { return true; }
        }

        #endregion SmartList Data Source Properties

        #region SmartList Data Source Constructors

        /// <summary>
        /// Initialises a new instance of the SmartList data source.
        /// </summary>
        public SmartListDataSource() : base()
        { }

        public SmartListDataSource(Map map) : base()
        {
            Map = map;
        }

        #endregion SmartList Data Source Constructors

        #region SmartList Data Source Methods

        /// <summary>
        /// Serialises the SmartList data source.
        /// </summary>
        public override string Serialise()
        {
            // Uses XmlSerializer rather than the DataMember attributes, so the output follows
            // XmlSerializer's rules for public read/write properties.
            var serialiser = new XmlSerializer(typeof(SmartListDataSource));
            var writer = new StringWriter();
            serialiser.Serialize(writer, this);
            return writer.ToString();
        }
        #endregion SmartList Data Source Methods

        #region DataSourceBase

        public override void ValidateImportDataSource(bool isImport)
        {
            // Deleting before creating leaves a single link for the map, carrying the current list
            // number, name and favorite, even when import runs more than once.
            GPQueryHelper.DeleteSmartListMapLink(Map.Id);
            GPQueryHelper.CreateSmartListMapLink(Map.Id, _smartListNumber, _smartListName, _smartListFavoriteName);
        }

        public override void ValidateExportDataSource()
        {

        }

        public override List<lanleRa.PelroTec.Engine.Import.InvalidTenant> ValidateDataSource()
        {
            return new List<lanleRa.PelroTec.Engine.Import.InvalidTenant>();
        }

        public override string GetDataSourceDetails()
        {
            // Example: name 'Customers' and favorite 'Active' give 'SmartList - Customers :
            // Favorite - Active'.
            return string.Format("SmartList - {0} : Favorite - {1}", _smartListName, _smartListFavoriteName);
        }

        public override void UpdateDataSource(List<lanleRa.PelroTec.Engine.Import.ImportMapping> mapping)
        {
        }
        public override void UpdateDataSource(InvalidImportObject invalidImportObject)
        {
        }

        public override void HandleDerivedSetup()
        {
            _smartListName = string.Empty;
            _smartListNumber = 0;
            _smartListFavoriteName = string.Empty;
            // Clearing the static table here also drops the cached rows for every other instance,
            // so the next read of SmartListData fetches again.
            _smartListData = null;

            base.HandleDerivedSetup();
        }
        public override bool BuildData(out System.Data.DataTable table)
        {
            // Data, preview and schema all return the same cached table, so a preview followed by
            // a run queries only once.
            table = SmartListData;
            return true;
        }

        public override bool BuildDataPreview(out System.Data.DataTable table)
        {
            table = SmartListData;
            return true;
        }

        public override bool BuildSchema(out System.Data.DataTable table, string queryString)
        {
            table = SmartListData;
            return true;
        }

        public override bool ValidateQueryString()
        {
            return true;
        }

        public override string HandleDefaultQueryString()
        {
            return string.Empty;
        }

        public override void SetQueryBuilder(lanleRa.PelroTec.Engine.QueryBuilder.QueryBuilder queryBuilder)
        {
        }

        public override bool CheckRequired()
        {
            if (_smartListName == null || _smartListName.Equals(string.Empty)) return false;
            return true;
        }

        public override void HandleRunComplete(System.Data.DataTable data, System.Data.DataTable errorTable)
        {

        }

        public override bool RequiredForModify()
        {
            // Modify needs a Map and a name that is not the empty string.
            if (Map == null || _smartListName == string.Empty) return false;
            return true;
        }

        public override void HandleFinalization(FinalizationEvent finalizationEvent)
        {
            // On success the link is rebuilt with the current settings and the engine setup values
            // are created or updated; on failure only the link is removed. Any exception in either
            // branch is caught and discarded, so base finalization always runs. All other events
            // go straight to the base.
            if (finalizationEvent == FinalizationEvent.Success)
            {
                try
                {
                    GPQueryHelper.DeleteSmartListMapLink(Map.Id);
                    GPQueryHelper.CreateSmartListMapLink(Map.Id, _smartListNumber, _smartListName, _smartListFavoriteName);
                    GPQueryHelper.CreateUpdateEngineSetupValues();
                }
                catch (Exception ex)
                {
                }
            }

            if (finalizationEvent == FinalizationEvent.Failure)
            {
                try
                {
                    GPQueryHelper.DeleteSmartListMapLink(Map.Id);
                }
                catch (Exception ex)
                {
                }
            }

            base.HandleFinalization(finalizationEvent);
        }

        public override string GetDataSourceJson()
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            return serializer.Serialize(new SmartListDataSourceModel(this));
        }

        public override string GetDataSourceDetailUrl()
        {
            return "../../MsGp/SmartListDataSource";
        }

        public override void UpdateDataSourceJson(string source)
        {
            return;
        }
        #endregion DataSourceBase
        public override IList<TenantBase> GetDataSourceTenants()
        {
            return new List<TenantBase>();
        }

        public override void UpdateDataSourceTenants(IList<InvalidTenant> tenants)
        {
        }
    }
}
