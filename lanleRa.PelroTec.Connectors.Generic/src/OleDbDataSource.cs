/*
 * Runs a user-written query over an OLE DB connection, whose connection string comes from a shared
 * default when a default id is set and from the stored value otherwise. Every build first passes
 * its query through QueryStringCustomLogic, which swaps map runtime variable names for their
 * values, and then hands it to RoutineHelper with a row limit that differs per build.
 * SetQueryBuilder always uses the universal syntax provider. GetDataSourceDetails masks credential
 * values in the same way as the ODBC source.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using System.Web.Script.Serialization;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Import;
using lanleRa.PelroTec.Engine.QueryBuilder;
using lanleRa.PelroTec.Engine.Encryption;

namespace lanleRa.PelroTec.Connectors.Generic
{
    [DataContract]
    [Engine.DataSource("OLEDB Connection", true, false, false, "oledb_source.png")]
    public class OleDbDataSource : BulkDataSourceBase
    {

        #region fields

        private string _connectionString;
        private string _oledbDefault;

        #endregion

        #region properties

        [DataMember]
        [Encryption]
        public virtual string ConnectionString 
        {
            // A set default id makes the default's connection string win over the stored one, and
            // the default is looked up again on each read.
            get { return OledbDataSourceDefault == null ? _connectionString : OledbDataSourceDefault.ConnectionString; }
            set { _connectionString = value; }
        }

        [DataMember]
        public virtual string OledbDefaultId
        {
            get { return _oledbDefault; }
            set { _oledbDefault = value; }
        }

        public virtual OledbDataSourceDefault OledbDataSourceDefault
        {
            get { return string.IsNullOrEmpty(_oledbDefault) ? null : OledbDataSourceDefault.Get<OledbDataSourceDefault>(_oledbDefault); }
        }
      
        public override bool AllowModify
        {
            get { return true; }
        }

        public override bool AllowConnectionClose
        {
            get { return true; }
        }

        public override bool AllowLocal
        {
            get { return true; }
        }

        #endregion 

        #region methods

        public OleDbDataSource()
        {
        }

        public OleDbDataSource(Map map)
        {
            Map = map;
        }

        public override bool BuildData(out DataTable table)
        {
            table = null;

            string qs = QueryStringCustomLogic(QueryText);

            // The full run passes no row limit, while previews pass PreviewCount.
            table = RoutineHelper.FillTableFromOLEDB(ConnectionString, qs);
            return true;
        }

        public override bool BuildSchema(out DataTable table, string queryString)
        {
            table = null;

            // Unlike the data builds, the schema uses the queryString argument instead of
            // QueryText, and passes 0 where the preview passes PreviewCount.
            string q = QueryStringCustomLogic(queryString);

            table = RoutineHelper.FillTableFromOLEDB(ConnectionString, q, 0);
            return true;
        }

        /// <summary>
        /// Applies each runtime variable's name-to-value replacement in list order, each step
        /// working on the previous result; Map must be set.
        /// </summary>
        public override string QueryStringCustomLogic(string query)
        {
            //process map jump and map global variables
            return Map.RuntimeVariables.Aggregate(query, (current, globalVariable) => current.Replace(globalVariable.Name, globalVariable.Value));
        }

        public override bool ValidateQueryString()
        {
            return true; // no validation
        }

        public override string HandleDefaultQueryString()
        {
            return string.Empty;
        }

        public override void SetQueryBuilder(QueryBuilder queryBuilder)
        {
            OLEDBMetadataProvider metadataProvider = new OLEDBMetadataProvider {Connection = new System.Data.OleDb.OleDbConnection(ConnectionString)};
            queryBuilder.MetadataProvider = metadataProvider;
            // Every connection string gets the universal syntax provider, since no driver
            // detection is done here.
            UniversalSyntaxProvider syntaxProvider = new UniversalSyntaxProvider();
            queryBuilder.SyntaxProvider = syntaxProvider;
            queryBuilder.QuoteAllIdentifiers = true;
            queryBuilder.RefreshMetadata();
            // A failure while building the caption is not caught here and reaches the caller.
            queryBuilder.MapDetails = string.Format("Map: {0} - {1}", Map.Id, Map.MapDescription);
        }

        public override void ValidateImportDataSource(bool isImport)
        {
        }

        public override void ValidateExportDataSource()
        {
        }

        public override List<InvalidTenant> ValidateDataSource()
        {
            return new List<InvalidTenant>(); // no validation yet
        }

        public override string GetDataSourceDetails()
        {
            string cs = ConnectionString;
            foreach (string s in new[] { "PWD", "UID", "Password", "User ID" })
            {
                // The value after each key, up to the next semicolon, becomes xxx, using the first
                // match in any case and keeping the key and the character after it; Provider=x;UID=sa;PWD=p
                // becomes Provider=x;UID=sa;PWD=xxx and then Provider=x;UID=xxx;PWD=xxx.
                int i = cs.IndexOf(s, StringComparison.OrdinalIgnoreCase);
                if (i != -1)
                {
                    int keep = i + s.Length + 1;
                    string start = cs.Substring(0, Math.Min(keep, cs.Length));
                    string end = keep < cs.Length ? cs.Substring(keep, cs.Length - keep) : string.Empty;
                    int semi = end.IndexOf(";");
                    cs = start + "xxx" + (semi == -1 ? string.Empty : end.Substring(semi, end.Length - semi));
                }
            }
            // Queries of 100 characters or more show their first 99 characters and an ellipsis.
            return "Connection: " + cs + Environment.NewLine + "Query: " + (QueryText.Length < 100 ? QueryText : QueryText.Substring(0, 99) + "...");
        }

        public override void UpdateDataSource(List<ImportMapping> mapping)
        {
        }

        public override void UpdateDataSource(InvalidImportObject invalidImportObject)
        {
        }

        public override void HandleDerivedSetup()
        {
            _connectionString = string.Empty;
            _oledbDefault = string.Empty;
            base.HandleDerivedSetup();
            // Assigned after the base setup so previews are ten rows.
            PreviewCount = 10;
        }

        public override bool BuildDataPreview(out DataTable table)
        {
            table = null;

            string qs = QueryStringCustomLogic(QueryText);

            table = RoutineHelper.FillTableFromOLEDB(ConnectionString, qs, PreviewCount);
            return true;
        }

        public override bool CheckRequired()
        {
            // must have connection and query
            if (string.IsNullOrEmpty(ConnectionString) || QueryText == string.Empty)
            {
                // Fails on a null or empty connection string; QueryText is compared only with the
                // empty string.
                return false;
            }
            return true;
        }

        public override bool RequiredForModify()
        {
            // Modifying needs only a connection string.
            if (string.IsNullOrEmpty(ConnectionString))
            {
                return false;
            }
            return true;
        }

        public override void HandleRunComplete(DataTable data, DataTable errorTable)
        {
        }


        public override string GetDataSourceJson()
        {
            // build model
            JavaScriptSerializer ser = new JavaScriptSerializer();
            return ser.Serialize(new OledbDataSourceModel(this));
        }

        public override string GetDataSourceDetailUrl()
        {
            return "../../Generic/OledbDataSource";
        }

        public override void UpdateDataSourceJson(string source)
        {
        }

        public override IList<MapVariable> GetUsedDataSourceGlobalVariables()
        {
            IList<MapVariable> vars = new List<MapVariable>();
            // Global variables named in QueryText are returned as map variables holding their
            // current value.
            foreach (GlobalVariable globalVariable in SessionFactory.GetSetup().GlobalVariables.GetGlobalVariables())
            {
                if (ScSystemHelper.IsValueInScript(globalVariable.Name, QueryText))
                {
                    vars.Add(new MapVariable(globalVariable, Map) { Value = globalVariable.Value });
                }
            }
            return vars;
        }
        #endregion

        public override IList<TenantBase> GetDataSourceTenants()
        {
            throw new NotImplementedException();
        }

        public override void UpdateDataSourceTenants(IList<InvalidTenant> tenants)
        {
            throw new NotImplementedException();
        }
    }
}
