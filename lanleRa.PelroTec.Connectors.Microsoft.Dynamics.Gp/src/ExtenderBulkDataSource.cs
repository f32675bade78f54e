/*
 * Reads records behind a custom extender window or form from one company database by running SQL
 * against a view whose name comes from the extender type and ID. Every query goes through GetData,
 * which substitutes runtime variables, runs the text against the company in InterCompanyId and
 * cleans the column names. BuildData, BuildSchema and BuildDataPreview all reach it. Schema comes
 * from the same query turned into select top 0. The tenant and import methods rewrite
 * InterCompanyId when setups move between companies. HandleDerivedSetup sets sentinel values that
 * CheckRequired rejects until an extender is chosen.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Import;
using lanleRa.PelroTec.Engine.QueryBuilder;


namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    [DataSource("Extender Bulk Data Source", true, true, false, "extender_source.png")]
    public class ExtenderBulkDataSource : BulkDataSourceBase
    {
        #region Properties

        /// <summary>
        /// All read queries issued against the Extender data source will be
        /// issued to the company designated by this property. This is primarily
        /// used in mapping setups to repeat the mapping setup based on the companies
        /// you have installed.
        /// </summary>
        private string _interCompanyId;
        /// <summary>
        /// The company named here is passed to every query and swapped into the query builder's
        /// connection string; the tenant and import methods below overwrite it.
        /// </summary>
        public string InterCompanyId
        {
            get { return _interCompanyId; }
            set { _interCompanyId = value; }
        }

        private string _currentDynamicsDB;
        /// <summary>
        /// Filled from the connector's DynamicsDbName whenever it is empty on import validation,
        /// and always on derived setup.
        /// </summary>
        public virtual string CurrentDynamicsDB
        {
            get { return _currentDynamicsDB; }
            set { _currentDynamicsDB = value; }
        }

        private int _extenderType;
        /// <summary>
        /// Holds -1 after HandleDerivedSetup, meaning no extender chosen; it is cast to short when
        /// the view name is built.
        /// </summary>
        public virtual int ExtenderType
        {
            get { return _extenderType; }
            set { _extenderType = value; }
        }

        private string _extenderId;
        public virtual string ExtenderId
        {
            get { return _extenderId; }
            set { _extenderId = value; }
        }
    
        public override bool AllowModify
        {
            get { return true; }
        }

        public override bool AllowConnectionClose
        {
            get { return false; } // Keep SQL connection open perpetually
        }

        /// <summary>
        /// Indicates whether the BulkDataSource extension can be called from the eCube
        /// or a remote loader
        /// </summary>
        public override bool AllowLocal
        {
            get { return true; }
        }

        #endregion

        #region Constructor
        public ExtenderBulkDataSource()
        {
        }

        /// <summary>
        /// Map is read by CheckRequired, SetQueryBuilder and QueryStringCustomLogic; the
        /// parameterless constructor does not set it.
        /// </summary>
        public ExtenderBulkDataSource(Map map)
        {
            Map = map;
        } 
        #endregion

        #region Methods
        #region BaseDataSource
        public override void ValidateImportDataSource(bool isImport)
        {
            // Only an empty value is replaced, so a database name carried in an imported setup is
            // kept.
            if (string.IsNullOrEmpty(_currentDynamicsDB))
                _currentDynamicsDB = MsGpConnector.Instance.DynamicsDbName;
        }

        public override void ValidateExportDataSource()
        {
            
        }

        public override List<InvalidTenant> ValidateDataSource()
        {
            List<InvalidTenant> invalidTenants = new List<InvalidTenant>();
            try
            {
                // The system database counts as valid with no lookup; the match needs
                // DynamicsDbName to be stored in upper case, since only the left side is
                // upper-cased.
                if(InterCompanyId.ToUpper() == MsGpConnector.Instance.DynamicsDbName)
                    return invalidTenants;

                // Used as a probe: any exception, including ToUpper on a null InterCompanyId
                // above, lands in the catch and reports the company as an invalid tenant on the
                // connector's server.
                GPQueryHelper.GetCompanyName(InterCompanyId);

                return invalidTenants;
            }
            catch
            {
                invalidTenants.Add(new InvalidTenant
                {
                    Name = InterCompanyId,
                    TechnicalName = InterCompanyId,
                    TenantType = typeof(MsGpTenant).ToString(),
                    Server = MsGpConnector.Instance.Server
                }
                );
            }
            return invalidTenants;
        }

        public override IList<TenantBase> GetDataSourceTenants()
        {
            // A source reads from exactly one company, so it reports a single tenant.
            return new List<TenantBase>
                  {
                      new MsGpTenant
                      {
                          Name = InterCompanyId,
                          TechnicalName = InterCompanyId,
                          ServerName = MsGpConnector.Instance.Server
                      }
                  };
        }

        public override string GetDataSourceDetails()
        {
            string extenderType = string.Empty;
            // Example: 26 gives "Detail Form"; any unlisted value, including the -1 sentinel,
            // reads as "Linked Form".
            switch (ExtenderType)
            {
                case 1:
                    extenderType = "Window";
                    break;
                case 2:
                    extenderType = "Form";
                    break;
                case 26:
                    extenderType = "Detail Form";
                    break;
                case 36:
                    extenderType = "Detail Window";
                    break;
                default:
                    extenderType = "Linked Form";
                    break;
            }


            return "Company: " +
                   GPQueryHelper.GetCompanyName(_interCompanyId) + Environment.NewLine +
                   "Extender type: " + extenderType + Environment.NewLine +
                   "Extender ID: " + ExtenderId;
        }

        public override void UpdateDataSourceTenants(IList<InvalidTenant> tenants)
        {
            // Each entry overwrites the company without checking it against the current value, so
            // the last tenant in the list wins.
            foreach (InvalidTenant invalidTenant in tenants)
            {
                InterCompanyId = invalidTenant.NewTechnicalName;
            }
        }

        public override void UpdateDataSource(List<ImportMapping> mapping)
        {
            foreach (var tenant in mapping)
            {
                // The first matching mapping applies and the loop stops, so mappings do not chain:
                // with COMP1→COMP2 then COMP2→COMP3 in that order, COMP1 ends as COMP2.
                if (tenant.SourceTenant == InterCompanyId)
                {
                    InterCompanyId = tenant.TargetTenant;
                    break;
                }
            }
        }

        public override void UpdateDataSource(InvalidImportObject invalidImportObject)
        {
            foreach (InvalidTenant tenant in invalidImportObject.InvalidTenants)
            {
                // As with the mapping overload, the loop stops at the first match, so renames do
                // not chain.
                if (InterCompanyId == tenant.TechnicalName)
                {
                    InterCompanyId = tenant.NewTechnicalName;
                    break;
                }
            }
        }

        public override void HandleDerivedSetup()
        {
            // Empty strings and -1 are the "not set" values that CheckRequired and
            // RequiredForModify test for.
            _interCompanyId = string.Empty;
            _extenderId = string.Empty;
            _extenderType = -1;
            // Set the dynamic default to GP integration
            _currentDynamicsDB = MsGpConnector.Instance.DynamicsDbName;
            base.HandleDerivedSetup();
        }

        public override bool BuildData(out DataTable table)
        {
            table = null;
            // Always reports true; failures from the query surface as exceptions from GetData.
            table = GetData(QueryText);
            return true;
        }

        public override bool BuildSchema(out DataTable table, string queryString)
        {
            table = null;

            // With no query passed in, the schema comes from the map's own QueryText.
            if (queryString == null || queryString == string.Empty)
            {
                // "select " becomes "select top 0 ", ignoring case, so the query returns its
                // column layout with no rows; "select * from [v] [x]" becomes "select top 0 * from
                // [v] [x]".
                table = GetData(GPQueryHelper.ReplaceSelect(QueryText, "select ", "select top 0 ", StringComparison.InvariantCultureIgnoreCase));
                return true;
            }
            table = GetData(GPQueryHelper.ReplaceSelect(queryString, "select ", "select top 0 ", StringComparison.InvariantCultureIgnoreCase));
            return true;
        }

        public override void SetQueryBuilder(QueryBuilder queryBuilder)
        {
            // A plain, case-sensitive text swap: "...initial catalog=DYNAMICS;..." becomes
            // "...initial catalog=COMP1;..." for company COMP1, and an unmatched string is left
            // pointing at the original catalog.
            string dynamicsConnString =
                MsGpConnector.Instance.Connection.ConnectionString.Replace(
                    string.Format("initial catalog={0}", MsGpConnector.Instance.DynamicsDbName), string.Format("initial catalog={0}", _interCompanyId));

            // A new SqlConnection is built on each call, separate from the connector's shared
            // connection.
            var metadataProvider = new MSSQLMetadataProvider
            {
                Connection = new SqlConnection(dynamicsConnString)
            };

            queryBuilder.SyntaxProvider = new MSSQLSyntaxProvider();
            queryBuilder.MetadataProvider = metadataProvider;
            queryBuilder.QuoteAllIdentifiers = true;
            // Requires Map to be set, or this line throws.
            queryBuilder.MapDetails = String.Format("Map: {0} - {1}", Map.Id, Map.MapDescription);
            queryBuilder.RefreshMetadata();
        }

        public override bool CheckRequired()
        {
            if (Map == null)
                return false;

            // Both the extender ID and type must be chosen; either sentinel blocks the map.
            if (_extenderId == string.Empty || _extenderType == -1)
                return false;

            return true;
        }

        public override bool RequiredForModify()
        {
            // Applies the same rules as CheckRequired.
            if (Map == null)
                return false;

            if (_extenderId == string.Empty || _extenderType == -1)
                return false;

            return true;
        }

        public override string HandleDefaultQueryString()
        {
            // Example: view V and extender ID EMP give "select * from [V] [EMP]", with the ID
            // serving as the table alias.
            return "select * from [" + ViewName() + "] [" + _extenderId + "]";
        }

        public override bool ValidateQueryString()
        {
            // A case-insensitive substring test: the view name only has to appear somewhere in the
            // query text.
            if (!QueryText.ToLower().Contains(ViewName().ToLower()))
            {
                MessageHelper.Show(167, MessageBoxButtons.OK, MessageBoxIcon.Error, ViewName());
                return false;
            }
            return true;
        }

        #endregion

        /// <summary>
        /// Build preview of your processed query
        /// <remarks>
        /// Overload method for branching of processing query string.
        /// </remarks>
        /// </summary>
        /// <param name="table">Resulting data table after query execution</param>
        /// <returns>True if executed successfully</returns>
        public override bool BuildDataPreview(out DataTable table)
        {
            // The preview runs the full query with no row limit, and BuildData's result is not
            // checked.
            BuildData(out table);
            return true;
        }

        public override string QueryStringCustomLogic(string query)
        {
            // Replacements run longest name first on the text as already changed, so a value holding
            // another variable's name is replaced again; e.g. "where id = 'V1'" with V1 = 5
            // becomes "where id = '5'".
            return Map.RuntimeVariables.Aggregate(query, (current, globalVariable) => current.Replace(globalVariable.Name, globalVariable.Value));
        }

        public override void HandleRunComplete(DataTable data, DataTable errorTable)
        {
        }

        public override string GetDataSourceJson()
        {
            JavaScriptSerializer s = new JavaScriptSerializer ();

            // The serializer works on a model built from this instance, not on the data source
            // itself.
            return s.Serialize(new ExtenderBulkDataSourceModel(this));
        }

        public override string GetDataSourceDetailUrl()
        {
            return "../../MsGp/ExtenderBulkDataSource";
        }

        public override void UpdateDataSourceJson(string source)
        {

        }

        public override IList<MapVariable> GetUsedDataSourceGlobalVariables()
        {
            IList<MapVariable> usedMapVariables = new List<MapVariable>();

            // Every global variable in the setup is tested against the query text, and those found
            // are returned with their current value.
            foreach (GlobalVariable globalVariable in SessionFactory.GetSetup().GlobalVariables.GetGlobalVariables())
            {
                if (ScSystemHelper.IsValueInScript(globalVariable.Name, QueryText))
                {
                    usedMapVariables.Add(new MapVariable(globalVariable, Map)
                    {
                        Value = globalVariable.Value
                    });
                }
            }

            return usedMapVariables;
        }

        /// <summary>
        /// Internal method for pulling data
        /// </summary>
        /// <returns>DataTable containing query results</returns>
        private DataTable GetData(string queryString)
        {
            // Variables are substituted before execution, so schema, preview and run all see the
            // same values.
            var returnTable = GPQueryHelper.ExecuteSqlDataTable(QueryStringCustomLogic(queryString), _interCompanyId);
            // Fix for duplicate columns and for column names that do not adhere to standard C# naming conventions. Invalid characters are replaced with _ and column names starting with a digit get _ prepended.
            RoutineHelper.ReplaceInvalidColumnName(returnTable);
            return returnTable;
        }

        private string ViewName()
        {
            // With the -1 and empty sentinels from HandleDerivedSetup, this passes -1 and an empty
            // ID to the formatter.
            return ExtenderHelper.FormatViewName((short)_extenderType, _extenderId);
        }
        #endregion
    }
}
