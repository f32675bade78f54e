/*
 * Runs a user-written query against an ODBC connection, taking the connection string from a shared
 * default chosen by id or else from the stored value. Before any query runs,
 * QueryStringCustomLogic swaps map runtime variable names for their values, and the data, preview
 * and schema builds all pass the result to RoutineHelper. The schema build rewrites the query to
 * fetch one row and falls back to the untouched query if that fails. SetQueryBuilder connects the
 * visual builder to a metadata provider and a syntax provider picked from the driver text, and
 * aliases text-file tables as they are added. GetDataSourceDetails reports the connection with
 * credential values masked.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Drawing;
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
    [Engine.DataSource("ODBC Connection", true, false, false, "odbc_source.png")]
    public class OdbcDataSource : BulkDataSourceBase
    {

        #region fields

        /// <summary>
        /// These are matched against the upper-cased connection string in SetQueryBuilder to pick a
        /// syntax provider.
        /// </summary>
        private const string SQL_SYNTAX = "DRIVER=SQL";
        private const string ORACLE_SYNTAX1 = "DRIVER=Microsoft ODBC for Oracle";
        private const string ORACLE_SYNTAX2 = "DRIVER=Microsoft ODBC Driver for Oracle";
        private const string MY_SQL_SYTAX = "DRIVER=mySQL";

        private string _connectionString;
        /// <summary>
        /// Counts every object the query builder adds while this instance lives, and numbers the
        /// aliases given to text-file tables.
        /// </summary>
        private int _fileCount;
        private string _odbcDefault;

        #endregion

        #region properties

        [DataMember]
        [Encryption]
        public virtual string ConnectionString
        {
            get
            {
                // Once a default id is set, the default's connection string is returned and the
                // stored one is ignored, although the setter still writes the stored value.
                return OdbcDataSourceDefault == null ? _connectionString : OdbcDataSourceDefault.ConnectionString;
            }
            set { _connectionString = value; }
        }
        
        [DataMember]
        public virtual string OdbcDefaultId
        {
            get { return _odbcDefault; }
            set { _odbcDefault = value; }
        }

        public virtual OdbcDataSourceDefault OdbcDataSourceDefault
        {
            // The default is looked up again on every read, so each use of ConnectionString
            // triggers a lookup.
            get { return string.IsNullOrEmpty(_odbcDefault) ? null : OdbcDataSourceDefault.Get<OdbcDataSourceDefault>(_odbcDefault); }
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

        public OdbcDataSource()
        {
        }

        public OdbcDataSource(Map map)
        {
            Map = map;
        }

        public override void ValidateImportDataSource(bool isImport)
        {
        }

        public override void ValidateExportDataSource()
        {
        }

        public override List<InvalidTenant> ValidateDataSource()
        {
            // A missing default id is normalised to empty; both mean no default, because
            // OdbcDataSourceDefault checks IsNullOrEmpty.
            if (_odbcDefault == null)
            {
                _odbcDefault = string.Empty;
            }
            return new List<InvalidTenant>(); // no validation yet
        }

        public override string GetDataSourceDetails()
        {
            string cs = ConnectionString;
            // Each key's value is replaced by xxx up to the next semicolon, using the key's first
            // occurrence in any case and keeping the key and the character after it; UID=sa;PWD=abc;
            // becomes UID=sa;PWD=xxx; and then UID=xxx;PWD=xxx;.
            foreach (string s in new[] { "PASSWORD", "PWD", "UID" })
            {
                int i = cs.IndexOf(s, StringComparison.OrdinalIgnoreCase);
                if(i != -1)
                {
                    int keyEnd = Math.Min(i + s.Length + 1, cs.Length);
                    string start = cs.Substring(0, keyEnd);
                    string end = cs.Substring(keyEnd, cs.Length - keyEnd);
                    int semi = end.IndexOf(";");
                    // With no semicolon after the value, everything to the end of the string is
                    // replaced.
                    cs = start + "xxx" + (semi == -1 ? string.Empty : end.Substring(semi, end.Length - semi));
                }
            }
            // Queries of 100 characters or more are cut to their first 99 characters followed by
            // an ellipsis.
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
            _odbcDefault = string.Empty;
            base.HandleDerivedSetup();
            // Set after the base setup so a preview is ten rows whatever the base assigned.
            PreviewCount = 10;
        }

        public override bool BuildData(out DataTable table)
        {
            table = null;
            // The full run passes no row limit, unlike BuildDataPreview, which passes
            // PreviewCount.
            string qs = QueryStringCustomLogic(QueryText);
            table = RoutineHelper.FillTableFromODBC(ConnectionString, qs);
            return true;
        }
        
        public override bool BuildDataPreview(out DataTable table)
        {
            table = null;

            string qs = QueryStringCustomLogic(QueryText);

            table = RoutineHelper.FillTableFromODBC(ConnectionString, qs, PreviewCount);
            return true;
        }

        public override bool BuildSchema(out DataTable table, string queryString)
        {
            table = null;

            // The queryString argument is not used; the schema always comes from QueryText.
            string qs = QueryText;
            // Finds the first select in any case and, if the text top appears nowhere in the
            // query, replaces that word with select top 1, so SELECT a FROM t becomes select top 1
            // a FROM t; a query containing top anywhere is left unchanged.
            int i = QueryText.ToLower().IndexOf("select");
            if (i != -1)
            {
                if (!QueryText.ToLower().Contains("top"))
                {
                    qs = QueryText.Substring(0, i) + @"select top 1" + QueryText.Substring(i + 6);
                }
            }
            try
            {
                string s = QueryStringCustomLogic(qs);
                table = RoutineHelper.FillTableFromODBC(ConnectionString, s);
            }
            catch
            {
                // try original
                string s = QueryStringCustomLogic(QueryText);
                // When the one-row query throws, the original query is run instead, so the schema
                // comes from the full result; an error here reaches the caller.
                table = RoutineHelper.FillTableFromODBC(ConnectionString, s);
            }
            return true;
        }

        public override string QueryStringCustomLogic(string query)
        {
            //process map jump and map global variables
            string custom = query;

            // Names are replaced as plain text, longest name first, each
            // pass working on the previous result; Map must be set before any build runs.
            foreach (var variable in Map.RuntimeVariables)
            {
                custom = custom.Replace(variable.Name, variable.Value);
            }
            return custom;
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
            ODBCMetadataProvider metadataProvider = new ODBCMetadataProvider { Connection = new OdbcConnection(ConnectionString) };

            BaseSyntaxProvider syntaxProvider = null;
            // The checks run in order and the first match wins; a connection string that matches
            // none gets the universal provider.
            if (ConnectionString.ToUpper().Contains(SQL_SYNTAX))
            {
                syntaxProvider = new MSSQLSyntaxProvider();
            }
            else if (ConnectionString.ToUpper().Contains(ORACLE_SYNTAX1) || ConnectionString.ToUpper().Contains(ORACLE_SYNTAX2))
            {
                syntaxProvider = new OracleSyntaxProvider();
            }
            else if (ConnectionString.ToUpper().Contains(MY_SQL_SYTAX))
            {
                syntaxProvider = new MySQLSyntaxProvider();
            }
            else
            {
                syntaxProvider = new UniversalSyntaxProvider();
            }

            queryBuilder.MetadataProvider = metadataProvider;
            queryBuilder.SyntaxProvider = syntaxProvider;
            queryBuilder.QuoteAllIdentifiers = true;
            queryBuilder.DiagramObjectAdding += new DiagramObjectAddingEventHandler(queryBuilder_DiagramObjectAdding);
            // Metadata is refreshed only after both providers and the alias handler are in place.
            queryBuilder.RefreshMetadata();
            // add map info
            try
            {
                // A failure while building the map caption is swallowed, so the builder still
                // opens.
                queryBuilder.MapDetails = string.Format("Map: {0} - {1}", Map.Id, Map.MapDescription);
            }
            catch
            {
            } // not critical, would prefer to show than not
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
            // Modifying needs only a connection string, not a query.
            if (ConnectionString == null || ConnectionString == string.Empty)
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
            return ser.Serialize(new OdbcDataSourceModel(this));
        }

        public override string GetDataSourceDetailUrl()
        {
            return "../../Generic/OdbcDataSource";
        }

        public override void UpdateDataSourceJson(string source)
        {
        }

        public override IList<MapVariable> GetUsedDataSourceGlobalVariables()
        {
            IList<MapVariable> vars = new List<MapVariable>();
            // Checks every global variable in the session setup and returns those named in
            // QueryText as map variables carrying their current value.
            foreach(GlobalVariable globalVariable in SessionFactory.GetSetup().GlobalVariables.GetGlobalVariables())
            {
                if(ScSystemHelper.IsValueInScript(globalVariable.Name, QueryText))
                {
                    vars.Add(new MapVariable(globalVariable, Map) {Value = globalVariable.Value});
                }
            }
            return vars;
        }


        /// <summary>
        /// Runs for every object added to the diagram, and the counter rises for each one, not only
        /// for text files, so a .csv added after one table is aliased File2.
        /// </summary>
        private void queryBuilder_DiagramObjectAdding(SQLFromSource fromobject, Point pos, ref bool abort)
        {
            //my sql treats a text file like a table (named after the file!)
            //if you don't detect an ascociate of a table source it will thow a "<table> is not valid"
            //this will mess up table objects coming in as File1 *
            _fileCount++;

            try
            {
                // The qualified name is tested against four text-file extensions without regard to
                // case.
                if (fromobject.MetadataObject.FullName.QualifiedNameWithoutQuotes.ToLower().EndsWith(".txt") ||
                    fromobject.MetadataObject.FullName.QualifiedNameWithoutQuotes.ToLower().EndsWith(".csv") ||
                    fromobject.MetadataObject.FullName.QualifiedNameWithoutQuotes.ToLower().EndsWith(".asc") ||
                    fromobject.MetadataObject.FullName.QualifiedNameWithoutQuotes.ToLower().EndsWith(".tab"))
                {
                    fromobject.Alias = new SQLAliasObjectAlias(fromobject.SQLContext);
                    fromobject.Alias.Alias = new AstTokenIdentifier(fromobject.SQLContext, "File" + _fileCount, false);
                }
            }
            catch {} // not critical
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
