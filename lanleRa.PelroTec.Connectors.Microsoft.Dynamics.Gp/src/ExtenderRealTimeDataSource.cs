/*
 * Ties one company, extender type and extender id to the engine's real-time machinery. Once the
 * source is saved, HandleRegister writes one GPQueryHelper real-time record for each event kind
 * that has linked maps. RunMaps then runs the create, update or delete links, in sequence order,
 * for each event on the matching company. QueryText is normally built by HandleDefaultQueryString,
 * which uses QueryStringValues to join the extender table to its view and to add [REPLACEMENTn]
 * placeholders; GetData fills these in before it runs the query on the company database. The other
 * members handle export/import tenant remapping, identifier checks, finalization and the import
 * tree and grid displays.
 */
namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraTreeList.Nodes;
    using lanleRa.PelroTec.Engine;
    using lanleRa.PelroTec.Engine.Import;
    using lanleRa.PelroTec.Engine.QueryBuilder;
    using DevExpress.Utils;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraTreeList;

    /// <summary>
    /// A persisted entity whose identity is the company id, extender type and extender id: Equals,
    /// GetHashCode, GetForTrigger and ValidateRealTimeDataSourceIdentifiers all match on these
    /// three values. The public properties are virtual and are read back by entity queries of the
    /// form "from ExtenderRealTimeDataSource where …", so property names must stay as they are for
    /// those queries to work.
    /// </summary>
    [DataSource("Extender Real-Time Data Source", true, true, false, "extender_rt_source.png")]
    public class ExtenderRealTimeDataSource : RealTimeDataSourceBase
    {
        #region Private variables

        private ExtenderHelper _extenderHelper;
        private MsGpConnector _gpConnector;
        /// <summary>
        /// Company database id. It is used as the tenant name that RunMaps matches, as the catalog
        /// for SQL metadata and queries, and as the first part of EntityDescription.
        /// </summary>
        private string _companyId;
        /// <summary>
        /// A value of -1 means the type is not set; HandleDerivedSetup applies it and CheckRequired
        /// rejects it.
        /// </summary>
        private int _extenderType;
        private string _extenderId;
        /// <summary>
        /// Normally derived from the type through ExtenderHelper.GetExtenderTypeName, but it can
        /// also be assigned directly, and the identifier check queries by this name.
        /// </summary>
        private string _extenderTypeName;
        /// <summary>
        /// The extender's table; while it is empty, HandleDefaultQueryString returns an empty
        /// query.
        /// </summary>
        private string _tablePhysicalName;
        /// <summary>
        /// Filled lazily by QueryStringValues on first use and kept for the life of the instance,
        /// so later changes to type or company do not reload it.
        /// </summary>
        private string[] _extenderFieldNames;
        /// <summary>
        /// The three values GetData puts in place of the [REPLACEMENT1] to [REPLACEMENT3] tokens in
        /// the query text.
        /// </summary>
        private string _replacementValue1 = string.Empty;
        private string _replacementValue2 = string.Empty;
        private string _replacementValue3 = string.Empty;
        /// <summary>
        /// Defaults to the connector's Dynamics database name in HandleDerivedSetup, and again
        /// during import validation when it is blank.
        /// </summary>
        private string _currentDynamicsDB;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor that accepts the company, extender id and extender type.
        /// </summary>
        /// <param name="interCompanyId">The id of the company created against.</param>
        /// <param name="extenderId">The extenderId chosen.</param>
        /// <param name="extenderType">The extender type chosen.</param>
        public ExtenderRealTimeDataSource(string interCompanyId, string extenderId, int extenderType)
        {
            // Unlike the default constructor, this one does not run HandleDerivedSetup, so
            // _tablePhysicalName and _currentDynamicsDB stay null until they are assigned.
            this._companyId = interCompanyId;            
            this._extenderId = extenderId;
            this._extenderType = extenderType;
            // Looks the connector up by its full type name; the "as" cast leaves the field null if
            // the registered connector is of another type.
            this._gpConnector = SessionFactory.GetConnectors().FindConnector(typeof(MsGpConnector).FullName) as MsGpConnector;
            // Derives the display name now so that ExtenderTypeName and, later, EntityDescription
            // can be used without setting the type again.
            this._extenderTypeName = ExtenderHelper.GetExtenderTypeName(extenderType);
           
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ExtenderRealTimeDataSource()
        {
            // Blank defaults and the -1 type marker are applied before the connector lookup, so
            // CheckRequired fails until the user picks a type and id.
            this.HandleDerivedSetup();
            this._gpConnector = SessionFactory.GetConnectors().FindConnector(typeof(MsGpConnector).FullName) as MsGpConnector;
        }

        /// <summary>
        /// Constructor that accepts a map.
        /// </summary>
        /// <param name="map">The map.</param>
        public ExtenderRealTimeDataSource(Map map)
        {
           
        }
        #endregion

        #region Properties

        /// <summary>
        /// Field DataSource Key - do not use - must apply unique index by three fields
        /// </summary>
        public virtual string InterCompanyId
        {
            get { return _companyId; }
            set { _companyId = value; }
        }

        /// <summary>
        /// Field CurrentDynamicsDB - do not use - it is for landing page only
        /// </summary>
        public virtual string CurrentDynamicsDB
        {
            get { return _currentDynamicsDB; }
            set { _currentDynamicsDB = value; }
        }

        /// <summary>
        /// Gets the company name - do not use - it is for landing page only
        /// </summary>
        
        public virtual string CompanyName
        {
            get 
            {
                try
                {
                    // Runs a lookup each time the property is read; the import grid and tree nodes
                    // read it for every row or node.
                    return GPQueryHelper.GetCompanyName(_companyId);
                }
                catch (Exception)
                {
                    // Any failure returns this fixed text instead of throwing, so grid binding and
                    // tree building carry on; every unreachable company shows this same text.
                    return "Not found or access denied.";  
                }                
            }
        }

        /// <summary>
        /// Field DataSource Key - do not use - must apply unique index by three fields
        /// </summary>
        public virtual int ExtenderType
        {
            get { return _extenderType; }
            set 
            {
                // The name is recomputed after the number is stored, so the two stay in step
                // whenever the type is set through this property.
                _extenderType = value;
                _extenderTypeName = ExtenderHelper.GetExtenderTypeName(_extenderType);
            }
        }

        /// <summary>
        /// Field DataSource Key - do not use - must apply unique index by three fields
        /// </summary>
        public virtual string ExtenderId
        {
            get { return _extenderId; }
            set { _extenderId = value; }
        }

        /// <summary>
        /// Field ExtenderTypeName - do not use - for filtering purposes
        /// </summary>
        public virtual string ExtenderTypeName
        {
            get { return _extenderTypeName; }
            set { _extenderTypeName = value; }
        }

        /// <summary>
        /// Field TablePhysicalName - do not use - for querying purposes
        /// </summary>
        public virtual string TablePhysicalName
        {
            get { return _tablePhysicalName; }
            set { _tablePhysicalName = value; }
        }

        /// <summary>
        /// Gets a value indicating whether a user may make modifications to the real-time data source.
        /// </summary>
        public override bool AllowModify
        {
            get { return false; }
        }

        /// <summary>
        /// Gets a value indicating whether a user may make modifications to the connection database.
        /// </summary>
        public override bool AllowConnectionClose
        {
            get { return false; }
        }

        /// <summary>
        /// Gets a value indicating whether a user may create a local data source.
        /// </summary>
        public override bool AllowLocal
        {
            get { return true; }
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Determines whether this extender real-time data source is equal to another object.
        /// </summary>
        /// <param name="obj">The other object to compare to.</param>
        /// <returns><c>true</c> if the objects are the same; <c>false</c> otherwise.</returns>
        public override bool Equals(object obj)
        {
            // Equality uses only the three key values and is case-sensitive; QueryText, table name
            // and type name are not compared, and a null or different-type argument gives false.
            bool isEqual = false;

            if (obj != null)
            {
                ExtenderRealTimeDataSource tmpObj = obj as ExtenderRealTimeDataSource;

                if (tmpObj != null)
                {
                    isEqual = InterCompanyId == tmpObj.InterCompanyId &&
                        ExtenderType == tmpObj.ExtenderType &&
                        ExtenderId == tmpObj.ExtenderId;
                }
            }

            return isEqual;
        }

        /// <summary>
        /// Gets the hash code for this Extender real-time data source.
        /// </summary>
        /// <returns>An integer hash code.</returns>
        public override int GetHashCode()
        {
            // The type name is included and "|" separates the parts, so objects that are equal
            // hash the same. For example, company C1, type 3 and id E1 hash the string
            // "lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.ExtenderRealTimeDataSource|C1|3|E1".
            return string.Concat(
                typeof(ExtenderRealTimeDataSource).FullName, "|",
                InterCompanyId, "|",
                ExtenderType, "|",
                ExtenderId).GetHashCode();
        }

        /// <summary>
        /// Handles the registration of the real-time data source.
        /// </summary>
        /// <param name="silent">whether or not non user focused messages where shown.</param>
        /// <returns><c>true</c> if the registration is successful; <c>false</c> otherwise.</returns>
        public override bool HandleRegister(bool silent)
        {


            // Records are written only after Save succeeds, so they always refer to a stored Id.
            if (this.Save())
            {
                if (!silent)
                {
                    MessageHelper.Show(TextLibrary.DataSourceRegistered, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                //Remove "old" records for this to set them "new" again using procedure below
                GPQueryHelper.RemoveDexRealTimeRecord(this.Id.ToString());
                //Set the engine setups for real time -- default on creating new realtime ds
                GPQueryHelper.CreateUpdateEngineSetupValues();

                // One record is written per event kind that has links: 4 with the create links, 8
                // with update and 16 with delete, each carrying the Id, table name, type, company,
                // query text and extender id. The old records for this Id are removed first, so
                // re-registering after links change leaves at most one record per event kind, and
                // none for a kind with no links.
                if (LinkedMapsForCreate.Count > 0)
                {
                    GPQueryHelper.CreateDexRealTimeRecord(0, this.Id.ToString(), TablePhysicalName, ExtenderType.ToString(), InterCompanyId, 2, 4, this.QueryText, this.ExtenderId);
                }
                if (LinkedMapsForUpdate.Count > 0)
                {
                    GPQueryHelper.CreateDexRealTimeRecord(0, this.Id.ToString(), TablePhysicalName, ExtenderType.ToString(), InterCompanyId, 2, 8, this.QueryText, this.ExtenderId);
                }
                if (LinkedMapsForDelete.Count > 0)
                {
                    GPQueryHelper.CreateDexRealTimeRecord(0, this.Id.ToString(), TablePhysicalName, ExtenderType.ToString(), InterCompanyId, 2, 16, this.QueryText, this.ExtenderId);
                }
                // Registration counts as successful even when no maps are linked and so no record
                // is written.
                return true;
            }

            // Reached only when Save fails; no real-time records are changed in that case.
            if (!silent)
            {
                MessageHelper.Show(TextLibrary.DataSourceNotRegistered, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return false;
        }

        /// <summary>
        /// Handles unregistration of the data source.
        /// </summary>
        /// <returns>
        /// True if event handling succeeds; otherwise false.
        /// </returns>
        public override bool HandleUnRegisterAll()
        {
            return true;
        }

        /// <summary>
        /// Validates the current data source.
        /// </summary>
        /// <param name="isImport">Specifies if the validation is coming from an import or not.</param>
        /// <remarks>
        /// This method should update the current data source object with valid information.
        /// This coincides with the UpdateDataSourceTenants method which should be called prior
        /// to saving the data source on import.
        /// </remarks>
        public override void ValidateImportDataSource(bool isImport)
        {
            // Imported sources may carry no Dynamics database name, so the connector's current one
            // is filled in; a value already present is kept.
            if (string.IsNullOrEmpty(this._currentDynamicsDB))
            {
                this._currentDynamicsDB = MsGpConnector.Instance.DynamicsDbName;
            }
        }

        /// <summary>
        /// Validates the current data source.
        /// </summary>
        /// <remarks>
        /// This method should update the current data source object with valid information.
        /// This coincides with the UpdateDataSourceTenants method which should be called prior
        /// to saving the data source on export.
        /// </remarks>
        public override void ValidateExportDataSource()
        {
        }

        /// <summary>
        /// Validates the data source by ensuring the companies still exist.
        /// </summary>
        /// <returns>A list of invalid tenants, if any.</returns>
        public override List<InvalidTenant> ValidateDataSource()
        {
            // The company is valid when its upper-cased id equals the connector's Dynamics
            // database name, or when the company-name lookup does not throw. Any exception,
            // including one from a null id, reports the company as a single invalid tenant.
            List<InvalidTenant> invalidTenants = new List<InvalidTenant>();

            try
            {
                if (this.InterCompanyId.ToUpper() == MsGpConnector.Instance.DynamicsDbName)
                {
                    return invalidTenants;
                }
                
                // The name is discarded; the call is made only so that a missing or inaccessible
                // company throws and is caught below.
                GPQueryHelper.GetCompanyName(this.InterCompanyId);

                return invalidTenants;
            }
            catch
            {
                // The id is used for both the display name and the technical name, because only
                // the id is stored.
                invalidTenants.Add(new InvalidTenant
                {
                    Name = this.InterCompanyId,
                    TechnicalName = this.InterCompanyId,
                    TenantType = typeof(MsGpTenant).ToString(),
                    Server = MsGpConnector.Instance.Server
                });

                return invalidTenants;
            }
        }

        /// <summary>
        /// Gets the tenants used by the data source.
        /// </summary>
        /// <returns>A list holding the company of the data source.</returns>
        public override IList<TenantBase> GetDataSourceTenants()
        {
            // A data source always belongs to exactly one company, so the list holds a single
            // tenant built from the id and the connector's server.
            return new List<TenantBase>
            {
                new MsGpTenant
                {
                    Name = this.InterCompanyId,
                    TechnicalName = this.InterCompanyId,
                    ServerName = MsGpConnector.Instance.Server
                }
            };
        }

        /// <summary>
        /// Gets the data source details.
        /// </summary>
        /// <returns>A string containing the details</returns>
        public override string GetDataSourceDetails()
        {
            // Shows the type by its display name rather than its number, together with the
            // extender id.
            return "Extender type: " + ExtenderTypeName + Environment.NewLine +
                  "Extender ID: " + ExtenderId;
        }

        /// <summary>
        /// Updates the data source to reflect changes made to the data destinations (typically as a result of the validate window).
        /// </summary>
        /// <param name="tenants">The changes made in the validate window.</param>
        public override void UpdateDataSourceTenants(IList<InvalidTenant> tenants)
        {
            // Each entry overwrites the company id without checking which tenant it replaces, so
            // with several entries the last NewTechnicalName wins.
            foreach (InvalidTenant invalidTenant in tenants)
            {
                this.InterCompanyId = invalidTenant.NewTechnicalName;
            }
        }

        /// <summary>
        /// Updates the data source based on changes made in the map mappings specified by the user.
        /// </summary>
        /// <param name="mapping">The changes made in the map mappings.</param>
        public override void UpdateDataSource(List<ImportMapping> mapping)
        {
            // Only the first mapping whose source matches the current id applies, so mappings do
            // not chain. For example, with C1→C2 followed by C2→C3, the id ends as C2.
            foreach(ImportMapping im in mapping) {
                if(im.SourceTenant == this.InterCompanyId)
                {
                    this.InterCompanyId = im.TargetTenant;
                    break;
                }
            }
        }

        /// <summary>
        /// Perform any necessary operations when new data source instance is created.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            // These defaults are the "not set" values that CheckRequired and
            // HandleDefaultQueryString test for.
            this._companyId = string.Empty;
            this._extenderId = string.Empty;
            this._extenderType = -1;
            this._tablePhysicalName = string.Empty;
            this._currentDynamicsDB = MsGpConnector.Instance.DynamicsDbName;
            
            // The base setup runs after the fields are reset, so it sees the blank state.
            base.HandleDerivedSetup();
        }

        /// <summary>
        /// Builds the data table for the data source.
        /// </summary>
        /// <returns>The data table.</returns>
        public override bool BuildData(out DataTable table)
        {
            table = null;

            // Runs the full saved query, with placeholders filled in, against this source's
            // company; exceptions from execution reach the caller and are not turned into false.
            table = this.GetData(QueryText);

            return true;
        }

        /// <summary>
        /// Builds the schema table based on the passed in query string.
        /// </summary>
        /// <param name="queryString">A user specified query string to attempt to build the schema table.</param>
        /// <returns>The schema table.</returns>
        public override bool BuildSchema(out DataTable table, string queryString)
        {
            // Obtains columns without rows: it prefixes "use <DefaultInterCompanyId>" and turns
            // "select " into "select top 0 ". For example, "Select V.* From T …" becomes "use C1
            // Select top 0 V.* From T …". An empty argument falls back to QueryText. The database
            // comes from the connector's default company, not from _companyId.
            table = null;
            string declareStatement;
            if (string.IsNullOrEmpty(queryString))
            {
                declareStatement = string.Format("use {0} ", MsGpConnector.Instance.DefaultInterCompanyId);
                declareStatement += GPQueryHelper.ReplaceSelect(QueryText, "select ", "select top 0 ", StringComparison.InvariantCultureIgnoreCase);
               
                // Execute must be set before FillDataSet, because the shared connection keeps the
                // statement between the two calls; only the first result table is used.
                MsGpConnector.Instance.Connection.Execute = declareStatement;
                table = MsGpConnector.Instance.Connection.FillDataSet().Tables[0];
                // Column names are cleaned the same way as in GetData, so schema and data columns
                // match.
                RoutineHelper.ReplaceInvalidColumnName(table);
                return true;
            }

            declareStatement = string.Format("use {0} ", MsGpConnector.Instance.DefaultInterCompanyId);
            declareStatement += GPQueryHelper.ReplaceSelect(queryString, "select ", "select top 0 ", StringComparison.InvariantCultureIgnoreCase);
            
            MsGpConnector.Instance.Connection.Execute = declareStatement;
            table = MsGpConnector.Instance.Connection.FillDataSet().Tables[0];
            RoutineHelper.ReplaceInvalidColumnName(table);

            return true;
        }

        /// <summary>
        /// Sets the query builder used for this data source.
        /// </summary>
        /// <param name="queryBuilder">An instance of a query builder.</param>
        public override void SetQueryBuilder(QueryBuilder queryBuilder)
        {
            queryBuilder.MapDetails = string.Format("Exender Real Time Data Source");

            // A Dexterity connection reads metadata over ODBC from its DexConnection and returns
            // early; the SQL branch below is used only otherwise.
            if (MsGpConnector.Instance.Connection.ConnectionType == DataHelper.ConnectionTypes.Dexterity)
            {
                queryBuilder.MetadataProvider = new ODBCMetadataProvider { Connection = MsGpConnector.Instance.Connection.DexConnection };
                queryBuilder.SyntaxProvider = new MSSQLSyntaxProvider();
                queryBuilder.QuoteAllIdentifiers = true;
                queryBuilder.RefreshMetadata();
                return;
            }

            // Points the metadata connection at the company database by swapping the catalog text.
            // For example, "…;initial catalog=DYN;…" becomes "…;initial catalog=C1;…".
            // String.Replace is ordinal and case-sensitive, so a different spelling of "initial
            // catalog=" is left unchanged.
            string connectionString = MsGpConnector.Instance.Connection.ConnectionString.Replace(string.Format("initial catalog={0}", MsGpConnector.Instance.DynamicsDbName), string.Format("initial catalog={0}", this._companyId));

            
            queryBuilder.SyntaxProvider = new MSSQLSyntaxProvider();
            // A new SqlConnection is created on each call and handed to the metadata provider.
            queryBuilder.MetadataProvider = new MSSQLMetadataProvider { Connection = new System.Data.SqlClient.SqlConnection(connectionString) };
            queryBuilder.QuoteAllIdentifiers = true;
            queryBuilder.RefreshMetadata();
        
        }

        /// <summary>
        /// Checks to see if the minimum required fields have been set for a given data source.
        /// </summary>
        /// <returns>True if the mimimum required fields for a data source have been set.</returns>
        public override bool CheckRequired()
        {
            // Type and id must be set and a query must exist. On success EntityDescription is
            // rebuilt; ExportFileName and the tree leaf nodes use it.
            if (this._extenderId == string.Empty ||
                this._extenderType == -1 ||
                this.QueryText == string.Empty)
            {
                return false;
            }

            // Spaces are removed from the type name only. For example, company C1, type name "Ab
            // Cd" and id E1 give "C1_AbCd_E1".
            EntityDescription = this._companyId + "_" + this._extenderTypeName.Replace(" ", "") + "_" + this._extenderId;
            return true;
        }

        /// <summary>
        /// Returns true if the source is to be modified.
        /// </summary>
        /// <returns>true if the source is to be modified; otherwise false.</returns>
        public override bool RequiredForModify()
        {
            return false;
        }

        #endregion

        /// <summary>
        /// Returns a default query string for an extender data source.
        /// </summary>
        /// <returns>The default query string for an extender data source.</returns>
        public override string HandleDefaultQueryString()
        {
            // Without a table name no join can be built, so no default query is offered.
            if (string.IsNullOrEmpty(this._tablePhysicalName))
            {
                return string.Empty;
            }

            string viewName = this.ViewName();
            string queryStringJoin = this.QueryStringValues(QueryStringType.QueryJoin);
            string queryStringWhere = this.QueryStringValues(QueryStringType.QueryWhere);

            // Produces "Select V.* From T Inner join V on <join> where <where>", where V is the
            // extender view and the where part holds '[REPLACEMENTn]' placeholders that GetData
            // fills in before execution.
            return string.Format("Select {0}.* From {1} Inner join {0} on {2} where {3}", viewName, this._tablePhysicalName, queryStringJoin, queryStringWhere);
        }

        /// <summary>
        /// Determines whether or not the QueryString contains the Extender information as selected by the user.
        /// Message box prompts the user for correction if validation fails.
        /// </summary>
        /// <returns>True if the QueryString contains basic Extender information.</returns>
        public override bool ValidateQueryString()
        {
            // Compares case-insensitively, as a plain substring, against the extender view name;
            // the query must mention the view, and the message shows its name.
            if (!this.QueryText.ToLower().Contains(this.ViewName().ToLower()))
            {
                MessageHelper.Show(TextLibrary.ExtenderRtInvalidQuery, MessageBoxButtons.OK, MessageBoxIcon.Hand, this.ViewName());
                return false;
            }

            return true;
        }


        /// <summary>
        /// Builds the data table for the data source.
        /// </summary>
        /// <returns>TRUE in all cases.</returns>
        public override bool BuildDataPreview(out DataTable table)
        {
            // The preview is the same as a full build; the result of BuildData is ignored and true
            // is always returned.
            BuildData(out table);
            return true;
        }

        /// <summary>
        /// Gets the importable maps from a Real-Time Data Source
        /// </summary>
        public override IList<RealTimeDataSourceAssociationBase> GetAssociatedMaps()
        {
            // Finds associations by this source's Id, so it returns nothing until the source has
            // been saved.
            return GetByQuery<RealTimeDataSourceAssociationBase>("from ExtenderRealTimeDataSourceAssociation where RealTimeDataSourceId = '" + Id + "'");
        }

        /// <summary>
        /// Updates the Real-Time Data Source to reflect changes made to the maps
        /// </summary>
        /// <param name="mappings">The changes made in the mappings.</param>
        public override void UpdateRealTimeDataSourceTenants(List<ImportMapping> mappings)
        {
            // Same chaining rule as UpdateDataSource: each mapping whose source equals the current
            // id moves it to the target, in list order.
            foreach (ImportMapping importMapping in mappings)
            {
                if (this.InterCompanyId == importMapping.SourceTenant)
                {
                    this.InterCompanyId = importMapping.TargetTenant;
                }
            }
        }

        /// <summary>
        /// Replacement method for above UpdateDataSource, UpdateRealTimeDataSourceTenants, UpdateRealTimeDataSourceMaps & ValidateQueryFields
        /// </summary>
        public override void UpdateRealTimeDataSourceTenants(InvalidImportObject invalidImportObject)
        {
            // Matches on the old technical name and moves the id to the new one; with several
            // matches the later ones see the already updated id.
            foreach (InvalidTenant invalidTenant in invalidImportObject.InvalidTenants)
            {
                if (this.InterCompanyId == invalidTenant.TechnicalName)
                {
                    this.InterCompanyId = invalidTenant.NewTechnicalName;
                }
            }
        }

        /// <summary>
        /// Validates the real-time data source identifiers.
        /// </summary>
        public override void ValidateRealTimeDataSourceIdentifiers()
        {
            //ensures uniqueness based on InterCompanyId, Type, and Id (3 of 4 identifying fields for ExtenderRealTimeDataSource)
            IList<ExtenderRealTimeDataSource> extenderRealTimeDataSources = EntityBase.GetByQuery<ExtenderRealTimeDataSource>(
                string.Format("from ExtenderRealTimeDataSource where InterCompanyId = '{0}' and ExtenderTypeName = '{1}' and ExtenderId = '{2}'", EscapeQueryValue(this.InterCompanyId), EscapeQueryValue(this.ExtenderTypeName), EscapeQueryValue(this.ExtenderId)));

            // Finds a stored source with the same company, type name and id (each value escaped)
            // and updates the first match; if there is none, it creates a new default instance.
            // Either way the result is saved, so this instance's values end up persisted without
            // creating a duplicate key.
            ExtenderRealTimeDataSource extenderRealTimeDataSource;
            if (extenderRealTimeDataSources.Count == 0)
            {
                extenderRealTimeDataSource = new ExtenderRealTimeDataSource();
            }
            else
            {
                extenderRealTimeDataSource = extenderRealTimeDataSources[0];
            }

            extenderRealTimeDataSource.InterCompanyId = this.InterCompanyId;
            extenderRealTimeDataSource.ExtenderId = this.ExtenderId;
            // ExtenderType is assigned before ExtenderTypeName because its setter recomputes the
            // name; the explicit assignment on the next line then overrides the derived value.
            extenderRealTimeDataSource.ExtenderType = this.ExtenderType;
            extenderRealTimeDataSource.ExtenderTypeName = this.ExtenderTypeName;
            extenderRealTimeDataSource.TablePhysicalName = this.TablePhysicalName;
            extenderRealTimeDataSource.QueryText = this.QueryText;
            extenderRealTimeDataSource.EntityDescription = this.EntityDescription;
            extenderRealTimeDataSource.EntityTechnicalName = this.EntityTechnicalName;

            // Saves the matched or new copy; the current instance itself is not saved.
            extenderRealTimeDataSource.Save();
        }
        /// <summary>
        /// Gets a list of display columns appearing in the import window
        /// </summary>
        public override List<GridColumn> GetRealTimeListDisplayColumns()
        {
            // Builds six read-only columns for the import window; each FieldName must match a
            // property of the bound row for the cell to show a value.
            List<GridColumn> importDisplayColumns = new List<GridColumn>();
            //define columns to appear in import window
            GridColumn col1 = new GridColumn
            {
                FieldName = "CompanyName",
                Name = "CompanyName",
                Caption = "Company Name",
                VisibleIndex = 0,
                Width = 200
            };
            col1.OptionsColumn.AllowEdit = false;
            importDisplayColumns.Add(col1);

            GridColumn col2 = new GridColumn
            {
                FieldName = "InterCompanyId",
                Name = "InterCompanyId",
                Caption = "Copmpany Id",
                VisibleIndex = 1,
                Width = 200
            };
            col2.OptionsColumn.AllowEdit = false;
            importDisplayColumns.Add(col2);

            GridColumn col3 = new GridColumn
            {
                FieldName = "ExtenderTypeName",
                Name = "ExtenderTypeName",
                Caption = "Extender Type",
                VisibleIndex = 2,
                Width = 200
            };
            col3.OptionsColumn.AllowEdit = false;
            importDisplayColumns.Add(col3);

            GridColumn col4 = new GridColumn
            {
                FieldName = "ExtenderId",
                Name = "ExtenderId",
                Caption = "Extender Id",
                VisibleIndex = 3,
                Width = 200
            };
            col4.OptionsColumn.AllowEdit = false;
            importDisplayColumns.Add(col4);

            GridColumn col5 = new GridColumn
            {
                FieldName = "Links",
                Name = "Links",
                Caption = "Links",
                VisibleIndex = 4,
                Width = 200
            };
            col5.OptionsColumn.AllowEdit = false;
            // The header alignment takes effect only when UseTextOptions is set to true as well,
            // here and for the Registered column.
            col5.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Far;
            col5.AppearanceHeader.Options.UseTextOptions = true;
            importDisplayColumns.Add(col5);

            GridColumn col6 = new GridColumn
            {
                FieldName = "Registered",
                Name = "Registered",
                Caption = "Registered",
                VisibleIndex = 5,
                Width = 200
            };
            col6.OptionsColumn.AllowEdit = false;
            // The check editor shows the Registered value as a check box; AllowEdit false keeps it
            // read-only.
            col6.ColumnEdit = new RepositoryItemCheckEdit();
            col6.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            col6.AppearanceHeader.Options.UseTextOptions = true;
            importDisplayColumns.Add(col6);
            
            return importDisplayColumns;
        }

        /// <summary>
        /// returns false if deletes are not allowed
        /// </summary>
        /// <returns></returns>
        public override bool AllowDeletes()
        {
            return false;
        }

        /// <summary>
        /// returns false always
        /// </summary>
        public override bool AllowShowLog
        {
            get { return false; }
        }

        /// <summary>
        /// Additional tasks are not needed for this data source, so does nothing
        /// </summary>
        public override void HandleRunComplete(DataTable data, DataTable errorTable)
        {
        }

        /// <summary>
        /// Imports a node into the tree
        /// </summary>
        public override TreeNode ImportNode(TreeNode node, RealTimeDataSourceBase dataSource)
        {
            // Places this source in a four-level tree: the "Microsoft GP Extender" product node,
            // then company name, then extender type name, then a leaf with EntityDescription
            // tagged with the data source. It reuses nodes whose text matches and creates the
            // missing levels; the exists flag records that a leaf was placed.
            bool exists = false;
            for (int i = 0; i < node.Nodes.Count; i++)
            {
                if (node.Nodes[i].Text == "Microsoft GP Extender") //existing extender node (Product + data source type)
                {
                    for (int j = 0; j < node.Nodes[i].Nodes.Count; j++)
                    {
                        // Matches on the company name as returned by CompanyName, so companies
                        // whose lookup fails all match the same fixed text.
                        if (node.Nodes[i].Nodes[j].Text == this.CompanyName) //existing company node
                        {
                            for (int k = 0; k < node.Nodes[i].Nodes[j].Nodes.Count; k++)
                            {
                                if (node.Nodes[i].Nodes[j].Nodes[k].Text == this.ExtenderTypeName) //existing extender type (rt data source type)
                                {
                                    TreeNode item = new TreeNode(this.EntityDescription);
                                    item.Tag = dataSource;

                                    node.Nodes[i].Nodes[j].Nodes[k].Nodes.Add(item);
                                    exists = true;
                                    // Stops at the first matching type node, so the leaf is added
                                    // only once even if several type nodes share the text.
                                    break;
                                }
                            }

                            // The company node exists but has no child for this type, so a type
                            // node is created with the leaf under it.
                            if (!exists) //new extender rt data source type
                            {
                                TreeNode tntype = new TreeNode(this.ExtenderTypeName);
                                TreeNode item = new TreeNode(this.EntityDescription);
                                item.Tag = dataSource;

                                tntype.Nodes.Add(item);
                                node.Nodes[i].Nodes[j].Nodes.Add(tntype);
                                exists = true;
                            }
                        }
                    }

                    // Checked after all company nodes under this product node have been scanned,
                    // so a new company is added only when none matched.
                    if (!exists) //new company node
                    {
                        TreeNode newCompanyNode = new TreeNode(this.CompanyName);
                        TreeNode tntype = new TreeNode(this.ExtenderTypeName);
                        TreeNode item = new TreeNode(this.EntityDescription);
                        item.Tag = dataSource;

                        tntype.Nodes.Add(item);
                        newCompanyNode.Nodes.Add(tntype);
                        node.Nodes[i].Nodes.Add(newCompanyNode);
                        exists = true;
                    }
                }
            }

            // Runs whenever exists is still false after the scan, and builds the whole product,
            // company, type and leaf chain at the root.
            if (!exists) //new extender node (Product + data source type)
            {
                TreeNode tnExtenderprod = new TreeNode("Microsoft GP Extender");
                TreeNode newCompanyNode;

                try
                {
                    // Node text falls back to the company id if building the node with CompanyName
                    // throws.
                    newCompanyNode = new TreeNode(this.CompanyName);
                }
                catch
                { //if no database exists this wil throw an error, set node text to id.
                    newCompanyNode = new TreeNode(this.InterCompanyId);
                }

                TreeNode tntype = new TreeNode(this.ExtenderTypeName);
                TreeNode item = new TreeNode(this.EntityDescription);
                item.Tag = dataSource;

                tntype.Nodes.Add(item);
                newCompanyNode.Nodes.Add(tntype);
                tnExtenderprod.Nodes.Add(newCompanyNode);
                node.Nodes.Add(tnExtenderprod);
            }

            return node;
        }

        /// <summary>
        /// Imports a node into the tree list
        /// </summary>
        public override void ImportNode(TreeList treeList, TreeListNode node, RealTimeDataSourceBase dataSource)
        {
            bool exists = false;
            for (int i = 0; i < node.Nodes.Count; i++)
            {
                // Same walk as the TreeNode version, but the node text is read from the
                // "treeListColumn1" value and children are added with AppendNode, whose returned
                // node receives the Tag.
                if (node.Nodes[i].GetValue("treeListColumn1").ToString() == "Microsoft GP Extender") //existing extender node (Product + data source type)
                {
                    for (int j = 0; j < node.Nodes[i].Nodes.Count; j++)
                    {
                        if (node.Nodes[i].Nodes[j].GetValue("treeListColumn1").ToString() == this.CompanyName) //existing company node
                        {
                            for (int k = 0; k < node.Nodes[i].Nodes[j].Nodes.Count; k++)
                            {
                                if (node.Nodes[i].Nodes[j].Nodes[k].GetValue("treeListColumn1").ToString() == this.ExtenderTypeName) //existing extender type (rt data source type)
                                {
                                    treeList.AppendNode(new[] { this.EntityDescription }, node.Nodes[i].Nodes[j].Nodes[k]).Tag = dataSource;
                                    exists = true;
                                    break;
                                }
                            }

                            if (!exists) //new extender rt data source type
                            {
                                TreeListNode tntype = treeList.AppendNode(new[] { this.ExtenderTypeName }, node.Nodes[i].Nodes[j]);
                                treeList.AppendNode(new[] { this.EntityDescription }, tntype).Tag = dataSource;
                                exists = true;
                            }
                        }
                    }

                    if (!exists) //new company node
                    {
                        TreeListNode newCompanyNode = treeList.AppendNode(new[] { this.CompanyName }, node.Nodes[i]);
                        TreeListNode tntype = treeList.AppendNode(new[] { this.ExtenderTypeName }, newCompanyNode);
                        treeList.AppendNode(new[] { this.EntityDescription }, tntype).Tag = dataSource;
                        exists = true;
                    }
                }
            }

            if (!exists) //new extender node (Product + data source type)
            {
                TreeListNode tnExtenderprod = treeList.AppendNode(new[] { "Microsoft GP Extender" }, node);
                TreeListNode newCompanyNode;

                try
                {
                    newCompanyNode = treeList.AppendNode(new[] { this.CompanyName }, tnExtenderprod);
                }
                catch
                { //if no database exists this wil throw an error, set node text to id.
                    newCompanyNode = treeList.AppendNode(new[] { this.InterCompanyId }, tnExtenderprod);
                }

                TreeListNode tntype = treeList.AppendNode(new[] { this.ExtenderTypeName }, newCompanyNode);
                treeList.AppendNode(new[] { this.EntityDescription }, tntype).Tag = dataSource;
            }
        }

        /// <summary>
        /// Gets the export file name when exporting to individual files
        /// </summary>
        public override string ExportFileName()
        {
            // Uses EntityDescription, which CheckRequired sets, so it is empty or stale until
            // CheckRequired has succeeded for the current values.
            return this.EntityDescription;
        }

        /// <summary>
        /// Runs the maps based off the inserted/updated/deleted data in the real-time data source
        /// </summary>
        public override IList<RunMapResponse> RunMaps(DataTable table, int operation, string tenantName, string jsonString, WebServiceActivityLog activity, WebServiceRequestLog request)
        {
            // An event from another company returns an empty list at once, without updating any
            // log; the comparison is exact and case-sensitive.
            IList<RunMapResponse> runMapResponses = new List<RunMapResponse>();

            //if the company doesn't match the data source don't execute any mappings
            if (tenantName != this._companyId)
            {
                return runMapResponses;
            }

            bool success = true;
            StringBuilder errorMessage = new StringBuilder();
            // The operation is converted for each branch test. Each branch runs only the links of
            // its event kind, ordered by Sequence, all on the same table; a failing map does not
            // stop the ones after it.
            if (ConvertFromGpOperation(operation) == EntityEvents.Create)
            {
                //load destination from linked Map and Run the Map
                foreach(CreateRealTimeDataSourceMapLink link in LinkedMapsForCreate.OrderBy(o => o.Sequence)) 
                {
                    // The map's own run returns the destination, which is then read for success,
                    // last error, run number and validation errors.
                    DestinationBase destination = link.Map.Run(table);

                    IList<KeyValuePair<string, string>> validationErrors = new List<KeyValuePair<string, string>>();
                    // Validation entries are reduced to tenant and task pairs for the response.
                    foreach (TaskSqlValidationTable validationError in destination.Map.ValidationErrors)
                    {
                        validationErrors.Add(new KeyValuePair<string, string>(validationError.TenantName, validationError.TaskName));
                    }

                        runMapResponses.Add(new RunMapResponse
                        {
                            MapId = link.Map.Id,
                            MapDescription = link.Map.MapDescription,
                            RunNumber = destination.Map.RunNumber,
                            Status = destination.Success ? RunMapStatus.Success : (destination.Map.ValidationErrors.Count == 0 ? RunMapStatus.Failure : RunMapStatus.Indeterminate),
                            ValidationErrors = validationErrors
                        });

                    if (!destination.Success)
                    {
                        success = false;
                        // The newline is added only before the second and later entries. For
                        // example, maps M1 and M2 failing for C1 give "Tenant (C1) : Map (M1) :
                        // e1", a newline, then "Tenant (C1) : Map (M2) : e2".
                        errorMessage.Append(string.Format("{0}Tenant ({1}) : Map ({2}) : {3}", (errorMessage.Length > 0 ? Environment.NewLine : ""), tenantName, link.Map.Id, destination.LastError));
                    }
                }
            }
            else if (ConvertFromGpOperation(operation) == EntityEvents.Update)
            {
                //load destination from linked Map and Run the Map
                foreach (UpdateRealTimeDataSourceMapLink link in LinkedMapsForUpdate.OrderBy(o => o.Sequence))
                {
                    DestinationBase destination = link.Map.Run(table);

                    IList<KeyValuePair<string, string>> validationErrors = new List<KeyValuePair<string, string>>();
                    foreach (TaskSqlValidationTable validationError in destination.Map.ValidationErrors)
                    {
                        validationErrors.Add(new KeyValuePair<string, string>(validationError.TenantName, validationError.TaskName));
                    }
                    runMapResponses.Add(new RunMapResponse
                    {
                        MapId = link.Map.Id,
                        MapDescription = link.Map.MapDescription,
                        RunNumber = destination.Map.RunNumber,
                        Status = destination.Success ? RunMapStatus.Success : (destination.Map.ValidationErrors.Count == 0 ? RunMapStatus.Failure : RunMapStatus.Indeterminate),
                        ValidationErrors = validationErrors
                    });

                    if (!destination.Success)
                    {
                        success = false;
                        errorMessage.Append(string.Format("{0}Tenant ({1}) : Map ({2}) : {3}", (errorMessage.Length > 0 ? Environment.NewLine : ""), tenantName, link.Map.Id, destination.LastError));
                    }
                }
            }
            else if (ConvertFromGpOperation(operation) == EntityEvents.Delete)
            {
                //load destination from linked Map and Run the Map
                foreach (DeleteRealTimeDataSourceMapLink link in LinkedMapsForDelete.OrderBy(o => o.Sequence))
                {
                    DestinationBase destination = link.Map.Run(table);

                    IList<KeyValuePair<string, string>> validationErrors = new List<KeyValuePair<string, string>>();
                    foreach (TaskSqlValidationTable validationError in destination.Map.ValidationErrors)
                    {
                        validationErrors.Add(new KeyValuePair<string, string>(validationError.TenantName, validationError.TaskName));
                    }
                    runMapResponses.Add(new RunMapResponse
                    {
                        MapId = link.Map.Id,
                        MapDescription = link.Map.MapDescription,
                        RunNumber = destination.Map.RunNumber,
                        Status = destination.Success ? RunMapStatus.Success : (destination.Map.ValidationErrors.Count == 0 ? RunMapStatus.Failure : RunMapStatus.Indeterminate),
                        ValidationErrors = validationErrors
                    });

                    if (!destination.Success)
                    {
                        success = false;
                        errorMessage.Append(string.Format("{0}Tenant ({1}) : Map ({2}) : {3}", (errorMessage.Length > 0 ? Environment.NewLine : ""), tenantName, link.Map.Id, destination.LastError));
                    }
                }
            }
            // Both logs are optional and receive the same overall flag and text; an operation
            // matching no event kind leaves success true and the message empty.
            if (activity != null)
            {
                //update the activity log to reflect the data incoming as JSON was successfully run against the maps
                activity.Successful = success;
                activity.ErrorMessage = errorMessage.ToString();
                activity.Save();
            }
            if (request != null)
            {
                //also update the activity in real time source's table to reflect the data incoming as JSON was successfully run against the maps
                request.Successful = success;
                request.ErrorMessage = errorMessage.ToString();
                request.Save();
            }

            return runMapResponses;
        }

        #region finalization
        /// <summary>
        /// Performs finalization during import/export.
        /// </summary>
        /// <param name="finalizationEvent">The state of the import/export.</param>
        public override void HandleFinalization(FinalizationEvent finalizationEvent)
        {
            // After an import the source is registered silently, which saves it and rewrites its
            // real-time records; a cancelled export removes those records for this Id.
            if (finalizationEvent == FinalizationEvent.ImportComplete)
            {
                this.HandleRegister(true);
            }
            if (finalizationEvent == FinalizationEvent.ExportCancelled)
            {
                GPQueryHelper.RemoveDexRealTimeRecord(this.Id.ToString());
            }
            base.HandleFinalization(finalizationEvent);
        }
        #endregion

        #region landing page

        /// <summary>
        /// Gets the JSON object for this data source.
        /// </summary>
        public override string GetDataSourceJson()
        {
            // The serialized object is the ExtenderRealTimeDataSourceModel built from this
            // instance, not the entity itself.
            System.Web.Script.Serialization.JavaScriptSerializer ser = new System.Web.Script.Serialization.JavaScriptSerializer();
            
            return ser.Serialize(new ExtenderRealTimeDataSourceModel(this));
        }

        /// <summary>
        /// Gets the data source detail url.
        /// </summary>
        public override string GetDataSourceDetailUrl()
        {
            // A relative path to the detail page for this source type.
            return "../../MsGp/ExtenderRealTimeDataSource";
        }

        /// <summary>
        /// Updates the data source from the JSON object.
        /// </summary>
        public override void UpdateDataSourceJson(string source)
        {
          
        }
        #endregion
        /// <summary>
        /// Looks up a source by the three key values, with string values escaped and the type
        /// compared as a quoted number, and returns the first match.
        /// </summary>
        public static ExtenderRealTimeDataSource GetForTrigger(string interCompanyId, string extenderId, int extenderType)
        {
            return PelroTec.Engine.EntityBase.GetFirstByQuery<ExtenderRealTimeDataSource>(@"from ExtenderRealTimeDataSource where 
                                InterCompanyId = '" + EscapeQueryValue(interCompanyId) + "' and ExtenderId = '" + EscapeQueryValue(extenderId) + "' and ExtenderType = '" + extenderType.ToString() + "'");
        }

        /// <summary>
        /// Escapes a value placed inside a quoted query literal.
        /// </summary>
        /// <param name="value">The value to escape.</param>
        /// <returns>The escaped value.</returns>
        private static string EscapeQueryValue(string value)
        {
            // Doubles single quotes, so a'b becomes a''b inside the quoted literal; null is
            // returned unchanged, and string concatenation then treats it as empty text, giving
            // ''.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns a data table from a query string given by the user (this/real or preview)
        /// </summary>
        /// <param name="queryString">The query string given by the user (this/real or preview).</param>
        /// <returns>The resulting data table.</returns>
        private DataTable GetData(string queryString)
        {
            // Swaps each [REPLACEMENTn] token written by QueryStringValues for its stored value;
            // Replace is case-sensitive, so a token typed in another case is left as it is.
            queryString = queryString.Replace("[REPLACEMENT1]", this._replacementValue1);
            queryString = queryString.Replace("[REPLACEMENT2]", this._replacementValue2);
            queryString = queryString.Replace("[REPLACEMENT3]", this._replacementValue3);

            // Runs against the company database named by _companyId, not the default company used
            // by BuildSchema.
            DataTable table = GPQueryHelper.ExecuteSqlDataTable(queryString, this._companyId);
            RoutineHelper.ReplaceInvalidColumnName(table);
            return table;
        }

        /// <summary>
        /// Returns a string containing query string information for an extender data source.
        /// </summary>
        /// <param name="type">A QueryStringType value specifying what type of string to return.</param>
        /// <returns>Either join or where information for an extender data source.</returns>
        private string QueryStringValues(QueryStringType type)
        {
            // Walks the extender's field names together with the form field names for this
            // extender id. The join part skips the first field and pairs field n with form field
            // n−2; the where part uses every kept field with placeholder n. For example, fields
            // [F0,F1,F2] and forms [A] give join "T.F1 = [V].[A]" and where "T.F0 =
            // '[REPLACEMENT1]' and T.F1 = '[REPLACEMENT2]'".
            string returnValue = string.Empty;
            int loopCounter = 1;

            // Form field names are read again on every call, while the field names below are
            // cached.
            string[] extenderFormFieldNames = ExtenderHelper.GetExtenderFormFieldNames(this._extenderType, this._extenderId, this._companyId);
            if (this._extenderFieldNames == null)
            {
                this._extenderFieldNames = ExtenderHelper.GetExtenderFieldNames(this._extenderType, this._companyId);
            }

            foreach (string extenderField in this._extenderFieldNames)
            {
                // From the second field on, the form-field array is indexed to check that a
                // matching entry exists; if indexing throws, that field is left out of both the
                // join and the where part.
                if (loopCounter != 1)
                {
                    try
                    {
                        string formName = extenderFormFieldNames[loopCounter - 2];
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                }

                if ((type == QueryStringType.QueryJoin) && (loopCounter == 1))
                {
                    loopCounter++;
                    continue;
                }

                // The non-empty case is tested before the empty case, so the first term set
                // further down is not appended to itself in the same pass.
                if ((type == QueryStringType.QueryJoin) && (returnValue != string.Empty))
                {
                    returnValue += " and " + this._tablePhysicalName + "." + extenderField + " = [" + this.ViewName() + "].[" + extenderFormFieldNames[loopCounter - 2].Trim() + "]";
                }

                if ((type == QueryStringType.QueryJoin) && (returnValue == string.Empty))
                {
                    returnValue = this._tablePhysicalName + "." + extenderField + " = [" + this.ViewName() + "].[" + extenderFormFieldNames[loopCounter - 2].Trim() + "]";
                }

                if ((type == QueryStringType.QueryWhere) && (returnValue != string.Empty))
                {
                    returnValue += " and " + this._tablePhysicalName + "." + extenderField + " = '[REPLACEMENT" + loopCounter + "]'";
                }

                if ((type == QueryStringType.QueryWhere) && (returnValue == string.Empty))
                {
                    returnValue += this._tablePhysicalName + "." + extenderField + " = '[REPLACEMENT" + loopCounter + "]'";
                }

                loopCounter++;
            }

            return returnValue;
        }

        /// <summary>
        /// Returns the view name based on the extender type and name.
        /// </summary>
        /// <returns>The view name as a string.</returns>
        private string ViewName()
        {
            // The type is narrowed to short before ExtenderHelper.FormatViewName builds the view
            // name from it and the extender id.
            return ExtenderHelper.FormatViewName((short)this._extenderType, this._extenderId);
        }

        /// <summary>
        /// Specifies the type of string used internally when building extender information.
        /// </summary>
        private enum QueryStringType
        {
            /// <summary>
            /// Used when joining information.
            /// </summary>
            QueryJoin = 0,

            /// <summary>
            /// Used when placing criteria information.
            /// </summary>
            QueryWhere = 1
        }
        public override void UpdateDataSource(InvalidImportObject invalidImportObject)
        {
        }
    }
}
