/*
 * Supplies the rows of a saved view, chosen by its list ID, as a source table. The rows and the
 * view's display name are each fetched through GPQueryHelper on first read and cached on this
 * instance. Changing SmartListId clears both caches, so the next read fetches for the new ID.
 * Data, preview and schema all return the same cached table. The group, icon and refresh settings
 * are stored and serialized with the source.
 */
using System.Collections.Generic;
using System.Data;
using System.Runtime.Serialization;
using System.Web.Script.Serialization;
using System.Xml.Serialization;
using lanleRa.PelroTec.Common;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    [DataContract]
    [DataSource("SmartView Bulk Data Source", false, false, false, "smartview_source.png")]
    public class SmartViewDataSource : BulkDataSourceBase
    {
        #region Fields

        private string _smartListId;
        private string _group;
        private int _icon;
        private bool _largeIcon;
        private bool _refresh;

        private DataTable _smartViewData;
        private string _smartListViewName;
        #endregion Fields

        #region Properties
        /// <summary>
        /// Gets or sets the data source definition's GP SmartList ID.
        /// </summary>
        /// <value>The value relating to the SmartList.</value>
        [DataMember]
        public virtual string SmartListId
        {
            // Setting the ID drops the cached name and data, so SmartViewData and
            // SmartViewListName fetch again instead of returning the previous view's values.
            get { return _smartListId; } set { _smartListId = value; _smartListViewName = null; _smartViewData = null;}
        }

        /// <summary>
        /// Gets or sets the data source definition's group.
        /// </summary>
        /// <value>The value relating to the group.</value>
        [DataMember]
        public virtual string GroupName
        {
            get { return _group; }
            set { _group = value; }
        }	

        /// <summary>
        /// Gets or sets the data source definition's icon.
        /// </summary>
        /// <value>The value relating to the icon.</value>
        [DataMember]
        public virtual int DisplayIcon
        {
            get { return _icon; }
            set { _icon = value; }
        }	

        /// <summary>
        /// Gets or sets whether or not the data source definition should use he large icon.
        /// </summary>
        /// <value>The value relating to the large icon.</value>
        [DataMember]
        public virtual bool LargeIcon
        {
            get { return _largeIcon; }
            set { _largeIcon = value; }
        }	

        /// <summary>
        /// Gets or sets whether or not the data source definition should be refreshed after its first run.
        /// </summary>
        /// <value>The value whether or not to refresh the schema after the first run.</value>
        [DataMember]
        public virtual bool RefreshAfterRun
        {
            get { return _refresh; }
            set { _refresh = value; }
        }	


        public DataTable SmartViewData
        {
            get
            {
                // The first read fetches by _smartListId and stores the table, and later reads
                // return the stored table without another query. If a fetch returns null, nothing
                // is stored, so the next read tries again.
                return _smartViewData ?? (_smartViewData= GPQueryHelper.GetSmartViewDataById(_smartListId));
            }
        }

        public string SmartViewListName
        {
            get
            {
                return _smartListViewName ?? (_smartListViewName = GPQueryHelper.GetSmartViewListName(_smartListId));
            }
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

        #endregion

        #region Constructor
        public SmartViewDataSource() : base()
        {
        }

        public SmartViewDataSource(Map map) : base()
        {
            Map = map;
        }
        #endregion Constructor

        #region DataSourceBase
        public override bool CheckRequired()
        {
            // Only the list ID is required; a null or empty ID fails the check.
            if (string.IsNullOrEmpty(_smartListId)) return false;
            return true;
        }

        public override void HandleDerivedSetup()
        {
            _smartListId = string.Empty;
            _group = string.Empty;
            _icon = 0;
            _largeIcon = false;
            // RefreshAfterRun defaults to true for a new source, while the other settings start
            // empty, zero or false.
            _refresh = true;
            base.HandleDerivedSetup();
        }

        public override bool BuildData(out System.Data.DataTable table)
        {
            // Returns the cached table, so repeated builds reuse a single fetch until the ID
            // changes.
            table = SmartViewData;
            return true;
        }

        public override bool BuildDataPreview(out System.Data.DataTable table)
        {
            table = SmartViewData;
            return true;
        }

        public override void HandleRunComplete(System.Data.DataTable data, System.Data.DataTable errorTable)
        {

        }

        public override bool BuildSchema(out System.Data.DataTable table, string queryString)
        {
            table = SmartViewData;
            return true;
        }

        public override void SetQueryBuilder(lanleRa.PelroTec.Engine.QueryBuilder.QueryBuilder queryBuilder)
        {
        }

        public override bool ValidateQueryString()
        {
            return true;
        }

        public override string HandleDefaultQueryString()
        {
            return string.Empty;
        }

        public override bool RequiredForModify()
        {
            // Modify needs a Map and an ID that is not the empty string.
            if ((Map == null) || (_smartListId == string.Empty)) return false;
            return true;
        }

        public override void ValidateImportDataSource(bool isImport)
        {
            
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
            // Example: ID 'V1' whose view is named 'Open Orders' gives 'V1 : Open Orders'. Reading
            // SmartViewListName here may trigger the name lookup.
            return string.Format("{0} : {1}", _smartListId, SmartViewListName);
        }

        public override void UpdateDataSource(List<lanleRa.PelroTec.Engine.Import.ImportMapping> mapping)
        {
        }
        public override void UpdateDataSource(InvalidImportObject invalidImportObject)
        {
        }

        public override string GetDataSourceJson()
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            return serializer.Serialize(new SmartViewDataSourceModel(this));
        }

        public override string GetDataSourceDetailUrl()
        {
            return "../../MsGp/SmartViewDataSource";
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

        public override void UpdateDataSourceTenants(IList<lanleRa.PelroTec.Engine.Import.InvalidTenant> tenants)
        {
        }
    }
}
