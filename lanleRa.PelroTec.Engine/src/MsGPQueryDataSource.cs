/*
 * Reads rows over ODBC with a stored connection string and query, and keeps those two values per
 * map in table SC8010. SetQueryBuilder fills the query builder's metadata container through a
 * GPQueryHelper in offline mode. It then installs an event-driven metadata provider that loads
 * each table's fields on demand through the same helper, so it must run before any field lookup.
 * Load, SaveRecord, HandleDelete and EntityExists all key on the parent map's trimmed MapID, so
 * Parent must be set first.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

using lanleRa.PelroTec.QueryBuilder;

namespace lanleRa.PelroTec.Engine
{
    [EntityAttribute("Microsoft Dynamics GP Query", true)]
    public class MsGPQueryDataSource : BulkDataSource
    {
        /// <summary>
        /// Connection string for the ODBC fills; set by Load or the DataSource property and reset
        /// to empty by HandleDerivedSetup.
        /// </summary>
        private string _dataSource;
        /// <summary>
        /// Created in SetQueryBuilder; the field-lookup handler dereferences it, so that handler
        /// depends on SetQueryBuilder having run.
        /// </summary>
        private GPQueryHelper _gpResourceHelper = null;
        private EventMetadataProvider _eventMetadataProvider = null;
       

        #region Properties...
        public string DataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; }
        }
        #endregion
    
		#region Constructors...
		public MsGPQueryDataSource()
		{
			
		}		

		public MsGPQueryDataSource(DataHelper dataHelper, int languageId) : base(dataHelper, languageId)
        {

		}

        public MsGPQueryDataSource(Map map, DataHelper dataHelper, int languageID) : base(dataHelper, languageID)
        {
            
            // Parent is assigned before DisplayExistingRecord is called; the record methods build
            // their SQL from Parent.MapID.
            this.Parent = map;
            DisplayExistingRecord();
        }			
		#endregion

		#region Load & Save...
        public override string Serialise()
        {
            // XmlSerializer writes public read/write members such as DataSource; private fields
            // like the helpers are not included.
            XmlSerializer mySerializer = new XmlSerializer(typeof(MsGPQueryDataSource));
            StringWriter writer = new StringWriter();

            mySerializer.Serialize(writer, this);

            return writer.ToString();
        }
        #endregion

        #region Events...
        public override void HandleDerivedSetup()
        {
            _dataSource = string.Empty;            
            base.HandleDerivedSetup();
        }          
        #endregion    

        #region Entity relevant functions...
        public override bool BuildData(out DataTable table)
        {
            table = null;

            // Runs QueryString against _dataSource and reports true whenever the fill returns.
            table = RoutineHelper.FillTableFromODBC(_dataSource, this.QueryString);
            
            return true;
        }

        public override bool BuildSchema(out DataTable table, string queryString)
        {
            table = null;

            // Schema-only fetch from this.QueryString: "select a from t" becomes "select top 0 a
            // from t", giving columns with no rows. Replace is case-sensitive and changes every
            // lowercase "select", including those in subqueries.
            table = RoutineHelper.FillTableFromODBC(_dataSource, this.QueryString.Replace("select", "select top 0"));

            return true;
        }		        

        public override void QueryStringCustomLogic()
        {
        }

        public override bool ValidateQueryString()
        {
            return true;
        }
        #endregion

        #region Load/Save Record Logic
        public override string HandleDefaultQueryString() 
        {
            return string.Empty;
        }

        public override void SetQueryBuilder(lanleRa.PelroTec.QueryBuilder.QueryBuilder queryBuilder)
        {
            // The container is filled with offline mode on and no provider set; online mode and
            // the event provider are switched on only after FillQueryContainer returns.
            queryBuilder.UseAltNames = true;
            queryBuilder.OfflineMode = true;
            queryBuilder.QuoteAllIdentifiers = false;
            queryBuilder.MetadataProvider = null;
            // Built from the current Connection on every call, replacing any earlier helper.
            _gpResourceHelper = new GPQueryHelper(this.Connection);

            FillQueryContainer(queryBuilder);

            queryBuilder.OfflineMode = false;

            _eventMetadataProvider = new EventMetadataProvider();
            // Field lists for each table then come from GPQueryHelper.GetTableFields through this
            // event.
            _eventMetadataProvider.GetFields += new GetFieldNamesEventHandler(this._eventMetadataProvider_GetFieldsForGP);
            queryBuilder.MetadataProvider = _eventMetadataProvider;
            queryBuilder.SyntaxProvider = new UniversalSyntaxProvider();
        }

        public override void Load()
        {
            DataSet ds = new DataSet();

            // MapID is trimmed and its quotes doubled for the SQL literal, e.g. O'Neil becomes
            // 'O''Neil'. Only the first returned row is read.
            Connection.Execute = " SELECT  MapId" +
                                        "\r\n\t\t\t                                , Connection_String" +
                                        "\r\n\t\t\t                                , QueryString FROM SC8010 WHERE MapId = '" + Parent.MapID.Trim().Replace("'", "''") + "'";
            ds = Connection.FillDataSet();

            if (ds.Tables[0].Rows.Count > 0)
            {
                DataRow dr = ds.Tables[0].Rows[0];

                // Reverses SaveRecord's quote-to-» swap; a stored value that really contained »
                // comes back as a single quote.
                _dataSource = dr["Connection_String"].ToString().Trim().Replace("»", "'");
                this.QueryString = dr["QueryString"].ToString().Trim().Replace("»", "'");
            }
        }

        public override void SaveRecord()
        {
            // Connection string and query have their quotes turned into » before being wrapped in
            // literals, while MapID has its quotes doubled.
            Connection.Execute = "EXECUTE [dbo].[E1_SC_UpdateSaveMsGpQueryDataSource] " +
                                            "\r\n                                            @MapId = '" + Parent.MapID.Trim().Replace("'", "''") + "'" +
                                            ",@Connection_String = '" + _dataSource.Trim().Replace("'", "»") + "'" +
                                            ",@QueryString = '" + QueryString.Trim().Replace("'", "»") + "'";

            Connection.ExecuteNonQuery();
        }       

        public override void HandleDelete()
        {
            Connection.Execute = "DELETE FROM SC8010 WHERE MapId = '" + Parent.MapID.Trim().Replace("'", "''") + "'";

            Connection.ExecuteNonQuery();
        }

        public override void EntityExists()
        {
            DataSet ds = new DataSet();

            // Cleared first so a map with no SC8010 row reads as a new record.
            DisplayingExistingRecord = false;

            Connection.Execute = "SELECT DEX_ROW_ID FROM SC8010 WHERE MapId = '" + Parent.MapID.Trim().Replace("'", "''") + "'";

            ds = Connection.FillDataSet();

            if (ds.Tables[0].Rows.Count > 0)
            {
                DisplayingExistingRecord = true;
            }
        }
        #endregion

        #region Methods...
        private void FillQueryContainer(lanleRa.PelroTec.QueryBuilder.QueryBuilder queryBuilder)
        {
            // BeginUpdate and EndUpdate bracket the clear and refill; the finally block ensures
            // EndUpdate runs even if the helper throws.
            queryBuilder.MetadataContainer.BeginUpdate();
            try
            {
                queryBuilder.MetadataContainer.Clear();
                _gpResourceHelper.FillMetaDataContainer(queryBuilder.MetadataContainer);
            }
            finally
            {
                queryBuilder.MetadataContainer.EndUpdate();
            }
        }
        
        private void _eventMetadataProvider_GetFieldsForGP(BaseMetadataProvider metadataProvider, MetadataObject metadataObject)
        {
            // LongDescription is converted to Int16, which throws if it is not numeric. Each
            // returned row adds a field named from FieldName and shown by FieldDescription, which
            // UseAltNames displays.
            DataTable table = _gpResourceHelper.GetTableFields(Convert.ToInt16(metadataObject.LongDescription), metadataObject.ShortDescription);

            foreach (DataRow dr in table.Rows)
            {
                MetadataField f = metadataObject.Fields.AddField(dr["FieldName"].ToString().Trim());
                f.AltName = dr["FieldDescription"].ToString().Trim();
            }
        }
        
        #endregion

        #region CLIENT PREVIEW               
        public override bool BuildDataPreview(out DataTable table, int previewCount)
        {
            // Runs the full BuildData; previewCount plays no part in the result.
            BuildData(out table);

            return true;
        }

        public override bool CheckRequired()
        {
            // Comparing null to string.Empty is simply false, so the null check still runs. The
            // method returns false when the connection string is empty or null, or when the query
            // is empty.
            if (_dataSource == string.Empty || _dataSource == null || QueryString == string.Empty) return false;
            return true;
        }
        #endregion
    }
}
