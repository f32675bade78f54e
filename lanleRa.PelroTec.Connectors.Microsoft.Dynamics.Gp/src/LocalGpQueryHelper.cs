/*
 * Reads the catalog tables of the database named by CurrentInstance.DynamicsDbName over ADO.NET to
 * list companies, products, series, tables and fields, and turns them into tenants and
 * query-builder metadata. Product, series, company-list and test-company lookups are memoized in
 * the nested Hashtable at MsGpConnector.Instance.Cache, addressed by a path of string keys, so
 * every instance of this class shares those entries. SetupQueryBuilder drives the main path:
 * FillMetaDataContainer walks products, then each product's series, then each series' tables, and
 * an event provider then supplies a table's fields through QueryBuilderGetFields. CurrentInstance
 * must be set before almost any call, and WebServiceInstance before the calls that write engine
 * setup values or saved-list links. The remaining methods run single SQL statements or batches,
 * each on a connection opened and disposed within the call.
 */
using System;
using Engine = lanleRa.PelroTec.Engine;
using System.Linq;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using lanleRa.PelroTec.Engine.QueryBuilder;


namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    public class LocalGpQueryHelper
    {
        /// <summary>
        /// Walks every key but the last as a nested Hashtable level and reports whether the last
        /// key maps to a non-null value. For example, keys {"Product","3","Name"} reads
        /// Cache["Product"]["3"]["Name"]. Any exception gives false: a missing level (indexing
        /// null), a level holding something that is not a Hashtable (failed cast), or an empty key
        /// list (keys[0] out of range).
        /// </summary>
        private static bool CachedItemExists(List<string> keys)
        {
            try
            {
                Hashtable cache = MsGpConnector.Instance.Cache;
                int depth = 0;
                for (; depth < keys.Count - 1; depth++)
                {
                    cache = (Hashtable)cache[keys[depth]];
                }
                return cache[keys[depth]] != null;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Same walk as CachedItemExists, but returns the stored object itself. Callers get null
        /// both when the path is absent and when the walk throws, and they receive the cached
        /// reference, so changing a returned DataSet or DataTable changes the cached copy.
        /// </summary>
        private static object GetCachedItem(List<string> keys)
        {
            try
            {
                Hashtable cache = MsGpConnector.Instance.Cache;
                int depth = 0;
                for (; depth < keys.Count - 1; depth++)
                {
                    cache = (Hashtable)cache[keys[depth]];
                }
                return cache[keys[depth]];
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// When the full path already holds a non-null value, the leaf is overwritten in place.
        /// Otherwise the missing intermediate Hashtables are created and the leaf is added with
        /// Hashtable.Add. Add throws if the leaf key exists with a null value, and an intermediate
        /// that is not a Hashtable makes the cast throw. The empty catch ends the call in either
        /// case, with nothing written at the leaf.
        /// </summary>
        private static void CacheItem(List<string> keys, object value)
        {
            try
            {
                Hashtable cache = MsGpConnector.Instance.Cache;
                int depth = 0;
                if (CachedItemExists(keys))
                {
                    for (; depth < keys.Count - 1; depth++)
                    {
                        cache = (Hashtable)cache[keys[depth]];
                    }
                    cache[keys[depth]] = value;
                }
                else
                {
                    for (; depth < keys.Count - 1; depth++)
                    {
                        // Creates a level only when the key is absent or null. An existing
                        // non-Hashtable value here makes the cast below throw.
                        if (cache[keys[depth]] == null)
                        {
                            cache.Add(keys[depth], new Hashtable());
                        }
                        cache = (Hashtable)cache[keys[depth]];
                    }
                    cache.Add(keys[depth], value);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Empties the whole shared cache, dropping entries stored by every caller, not just this
        /// helper's.
        /// </summary>
        private static void ClearCache()
        {
            MsGpConnector.Instance.Cache.Clear();
        }

        /// <summary>
        /// Supplies the connection strings, server name, DynamicsDbName and DefaultCompany used by
        /// nearly every instance method. While it is null, those methods throw
        /// NullReferenceException.
        /// </summary>
        public MsGpInstance CurrentInstance { get; set; }

        /// <summary>
        /// Source of the domain, user name, password and service URL that UpdateEngineSetupValues
        /// and CreateSmartListMapLink write. Both throw before touching the database when it is
        /// null.
        /// </summary>
        public Engine.Online.WebServiceModel WebServiceInstance { get; set; }

        public enum SearchTypes
        {
            GetAllTables = 1,
            GetTableWithNoRecord = 2
        };

        /// <summary>
        /// With the Dynamics option, returns a single preselected tenant that stands for the
        /// DynamicsDbName database itself. Otherwise returns one tenant per company row, sorted by
        /// company name. A tenant is preselected only when its INTERID equals
        /// CurrentInstance.DefaultCompany and selectedCount is 0. For example, with selectedCount 2
        /// every tenant comes back unselected.
        /// </summary>
        public IList<Engine.TenantBase> GetTenants(NodeType.DatabaseOptions option, int selectedCount)
        {
            IList<Engine.TenantBase> r = new List<Engine.TenantBase>();
            if (option == NodeType.DatabaseOptions.Dynamics)
            {
                MsGpTenant mainTenant = new MsGpTenant();
                mainTenant.TechnicalName = CurrentInstance.DynamicsDbName;
                mainTenant.Name = CurrentInstance.DynamicsDbName;
                mainTenant.ServerName = CurrentInstance.ServerName;
                mainTenant.Selected = true;
                r.Add(mainTenant);
            }
            else
            {
                try
                {
                    // Runs a fresh query on CurrentInstance.ConnectionString on every call; the
                    // cached "CompanyList" entry is not consulted.
                    DataSet companies = GetCompanies();
                    if ((companies != null && companies.Tables.Count > 0))
                    {
                        // Sort on the NAME value like we did in GP 9
                        Engine.RoutineHelper.SortDataTable((companies.Tables[0]), "CMPNYNAM");
                        foreach (DataRow dr in companies.Tables[0].Rows)
                        {
                            MsGpTenant tenant = new MsGpTenant();
                            // Trimmed before the comparison below, which uses ordinal,
                            // case-sensitive ==, so DefaultCompany must match the stored INTERID
                            // exactly apart from surrounding spaces.
                            tenant.TechnicalName = dr["INTERID"].ToString().Trim();
                            tenant.Name = dr["CMPNYNAM"].ToString().Trim();
                            tenant.ServerName = CurrentInstance.ServerName;
                            // If this is the default company and no selected companies have been made yet, 
                            // select this company by default
                            if (tenant.TechnicalName == CurrentInstance.DefaultCompany
                                && selectedCount == 0)
                            {
                                tenant.Selected = true;
                            }
                            r.Add(tenant);
                        }
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }
            return r;
        }

        /// <summary>
        /// Returns the major version number from the versionMajor field on the DU000020 table
        /// </summary>
        public int GetGpMajorVersion()
        {
            // Because the ORDER BY is descending, the first row holds the highest versionMajor
            // among rows with PRODID 0. DU000020 is not database-qualified, so it resolves in
            // whatever database CurrentInstance.ConnectionString opens. No rows gives 0; a null or
            // non-numeric value makes Convert.ToInt32 throw.
            DataTable result;
            string resultValue;
            result = ExecuteDataTable(CurrentInstance.ConnectionString, "Select versionMajor from DU000020 where PRODID = 0 order by versionMajor desc");
            if (result.Rows.Count > 0)
            {
                resultValue = result.Rows[0]["versionMajor"].ToString();
                return Convert.ToInt32(resultValue);
            }
            return 0;
        }

        /// <summary>
        /// Returns a list of companies with a DataSet
        /// </summary>
        public DataSet GetCompanies()
        {
            // The database name is wrapped in brackets, rtrim strips padding from the name and id,
            // and @@SERVERNAME is repeated on every row as INSTANCE. The result is not cached.
            string SQL = "select rtrim(CMPNYNAM) as CMPNYNAM, rtrim(INTERID) as INTERID ,@@SERVERNAME as INSTANCE from [" + CurrentInstance.DynamicsDbName + "].[dbo].[SY01500] ";
            return (ExecuteDataSet(CurrentInstance.ConnectionString, SQL));
        }

        /// <summary>
        /// Returns exactly what GetCompanies returns.
        /// </summary>
        public DataSet GetMaintenanceCompanies()
        {
            return GetCompanies();
        }

        public string GetServername()
        {
            return CurrentInstance.ServerName;
        }

        /// <summary>
        /// Runs the same company query on the caller's connection string, but the database name in
        /// the FROM clause still comes from CurrentInstance.
        /// </summary>
        public DataSet GetAllCompanies(string connection)
        {
            string SQL = "select rtrim(CMPNYNAM) as CMPNYNAM, rtrim(INTERID) as INTERID ,@@SERVERNAME as INSTANCE from [" + CurrentInstance.DynamicsDbName + "].[dbo].[SY01500] ";
            return (ExecuteDataSet(connection, SQL));
        }

        /// <summary>
        /// Returns all companies.
        /// </summary>
        public DataSet GetAllCompanies()
        {
            // Cached under the single key "CompanyList". On a miss the query runs through
            // MsGpConnector.Instance.Connection and its DynamicsDbName, not CurrentInstance. After
            // the first call, every caller gets the same cached DataSet whichever instance is
            // current.
            List<string> key = new List<string> { "CompanyList" };
            if (!CachedItemExists(key))
            {
                DataSet result = new DataSet();
                MsGpConnector.Instance.Connection.Execute = "select rtrim(CMPNYNAM) as CMPNYNAM, rtrim(INTERID) as INTERID ,@@SERVERNAME as INSTANCE from [" + MsGpConnector.Instance.DynamicsDbName + "].[dbo].[SY01500] ";
                result = MsGpConnector.Instance.Connection.FillDataSet();
                CacheItem(key, result);
            }
            return (DataSet)GetCachedItem(key);
        }

        /// <summary>
        /// Caches the INTERID of the first company row under "TestCompany". The query has no ORDER
        /// BY, so which company comes first is whatever order SQL Server returns. When there are no
        /// rows, an empty string is returned and nothing is cached, so the next call queries again.
        /// </summary>
        public string GetTestCompanyInterId()
        {
            List<string> key = new List<string> { "TestCompany" };
            if (!CachedItemExists(key))
            {
                string SQL = "select rtrim(CMPNYNAM) as CMPNYNAM, rtrim(INTERID) as INTERID ,@@SERVERNAME as INSTANCE from [" + CurrentInstance.DynamicsDbName + "].[dbo].[SY01500] ";
                DataSet result = ExecuteDataSet(CurrentInstance.ConnectionString, SQL);
                if (result.Tables[0] != null && result.Tables[0].Rows.Count > 0)
                {
                    CacheItem(key, result.Tables[0].Rows[0]["INTERID"].ToString());
                }
                else
                {
                    return String.Empty;
                }
            }

            return (string)GetCachedItem(key);

        }

        /// <summary>
        /// Return a list of products installed on the Great Plains database.
        /// </summary>
        public DataTable GetProducts()
        {
            // Cached under "Products". The WHERE clause excludes two product names. Each product's
            // name is also cached under Product/<id>/Name, which is the key GetProductName reads.
            List<string> key = new List<string> { "Products" };
            if (!CachedItemExists(key))
            {
                // PRODID is converted to nvarchar, so ProductId is a string column. Callers
                // convert it back with Convert.ToInt16.
                DataTable result = ExecuteDataSet(CurrentInstance.ConnectionString, "select convert(nvarchar,PRODID) as ProductId,PRODNAME as ProductName from [" + CurrentInstance.DynamicsDbName + "].[dbo].[SC9000] where PRODNAME not in ('PelroTec','SmartPost')").Tables[0];
                // Sort on the NAME value like we did in GP 9
                Engine.RoutineHelper.SortDataTable((result), "ProductName");

                foreach (DataRow dr in result.Rows)
                {
                    List<string> productKey = new List<string> { "Product", dr["ProductId"].ToString(), "Name" };
                    if (!CachedItemExists(productKey))
                    {
                        CacheItem(productKey, dr["ProductName"].ToString());
                    }
                }

                // An empty result returns null without caching the table, so a later call queries
                // again. FillMetaDataContainer treats this null as a fatal condition.
                if (result.Rows.Count == 0)
                {
                    return null;
                }
                else
                {
                    CacheItem(key, result);
                }
            }
            return (DataTable)GetCachedItem(key);
        }

        /// <summary>
        /// Cached under Product/&lt;id&gt;/SeriesTable, apart from the names GetSeriesName caches under
        /// Product/&lt;id&gt;/Series. The query returns the distinct series numbers
        /// and names for the product among SC9002 rows with Resource_Type 43. Unlike GetProducts,
        /// an empty table is cached too, so a product with no series is not queried again.
        /// </summary>
        public DataTable GetProductSeries(short productId)
        {
            List<string> key = new List<string> { "Product", productId.ToString(), "SeriesTable" };
            if (!CachedItemExists(key))
            {
                DataSet result = ExecuteDataSet(CurrentInstance.ConnectionString, "select DISTINCT convert(nvarchar,Series_Number) as SeriesNumber,Series_Name as SeriesName from [" + CurrentInstance.DynamicsDbName + "].[dbo].[SC9002] where Resource_Type = 43 AND PRODID = " + productId.ToString().Replace("'", "''"));

                // Sort on the NAME value like we did in GP 9
                Engine.RoutineHelper.SortDataTable((result.Tables[0]), "SeriesName");

                foreach (DataRow dr in result.Tables[0].Rows)
                {
                    List<string> seriesKey = new List<string> { "Product", productId.ToString(), "Series", dr["SeriesNumber"].ToString(), "Name" };
                    if (!CachedItemExists(seriesKey))
                    {
                        CacheItem(seriesKey, dr["SeriesName"].ToString());
                    }
                }

                CacheItem(key, result.Tables[0]);
            }
            return (DataTable)GetCachedItem(key);
        }

        /// <summary>
        /// On a cache miss, the exception raised when no row matches (Rows[0]) turns into an empty
        /// string, and nothing is cached for that pair.
        /// </summary>
        public String GetSeriesName(short productId, short seriesId)
        {
            List<string> key = new List<string> { "Product", productId.ToString(), "Series", seriesId.ToString(), "Name" };
            if (!CachedItemExists(key))
            {
                DataSet result = ExecuteDataSet(CurrentInstance.ConnectionString, "select Series_Name from [" + CurrentInstance.DynamicsDbName + "].[dbo].[SC9002] where Resource_Type = 43 and PRODID = " + productId.ToString().Replace("'", "''") + " and Series_Number = " + seriesId);
                try
                {
                    CacheItem(key, result.Tables[0].Rows[0]["Series_Name"].ToString());

                }
                catch (Exception)
                {
                    return string.Empty;
                }
            }
            return (string)GetCachedItem(key);
        }

        /// <summary>
        /// A product id with no SC9000 row yields an empty string and is not cached, so every
        /// lookup of it queries again.
        /// </summary>
        public String GetProductName(short productId)
        {
            List<string> key = new List<string> { "Product", productId.ToString(), "Name" };
            if (!CachedItemExists(key))
            {
                DataSet result = ExecuteDataSet(CurrentInstance.ConnectionString, "select PRODNAME from [" + CurrentInstance.DynamicsDbName + "].[dbo].[SC9000] where PRODID = " + productId.ToString().Replace("'", "''"));
                try
                {
                    CacheItem(key, result.Tables[0].Rows[0]["PRODNAME"].ToString());

                }
                catch (Exception)
                {
                    return string.Empty;
                }
            }
            return (string)GetCachedItem(key);
        }

        /// <summary>
        /// Return a list of tables installed on a specific product and series.
        /// This relies on the cached information obtained during the system cache job.
        /// </summary>
        public DataTable GetTables(short productId, short series, SearchTypes type)
        {
            // Not cached: every call queries SC9001. The rows depend only on productId and series.
            // Physical names are rewritten by UpdateDynamicsDatabaseName before the rows are
            // sorted by Description.
            DataSet output = ExecuteDataSet(CurrentInstance.ConnectionString, "select rtrim(TABLTECH) as TableTechnicalName,rtrim(TABLDESC) as Description,rtrim(TBLPHYSNM) as PhysicalName  from [" + CurrentInstance.DynamicsDbName + "].dbo.SC9001 where PRODID = " + productId.ToString().Replace("'", "''") + " AND Series_Number = " + series.ToString().Replace("'", "''"));
            UpdateDynamicsDatabaseName(output.Tables[0]);

            // Sort on the NAME value like we did in GP 9
            Engine.RoutineHelper.SortDataTable((output.Tables[0]), "Description");

            return output.Tables[0];
        }

        public string GetNiceTableName(short productId, string tablePhysicalName)
        {
            // Returns the first matching TABLDESC untrimmed, or an empty string when no row
            // matches.
            DataSet result = ExecuteDataSet(CurrentInstance.ConnectionString, "select TABLDESC from [" + CurrentInstance.DynamicsDbName + "].[dbo].[SC9001] where TBLPHYSNM = '" + tablePhysicalName.Replace("'","''") + "' and PRODID = " + productId.ToString().Replace("'", "''"));
            try
            {
                return result.Tables[0].Rows[0]["TABLDESC"].ToString();
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Return a list of fields installed on a specific table.
        /// This relies on the cached information obtained during the system cache job.
        /// </summary>
        public DataTable GetTableFields(Int16 productId, string tableTechnicalName)
        {
            // The technical name is trimmed and quote-escaped before it is matched against
            // TABLTECH. Rows are sorted by FieldDescription, which QueryBuilderGetFields shows as
            // each field's alternate name.
            DataSet output = ExecuteDataSet(CurrentInstance.ConnectionString, "select GPENTFLDNM as FieldName,GPENTFLDDC as FieldDescription  from [" + CurrentInstance.DynamicsDbName + "].[dbo].[SC9004] WHERE PRODID = " + productId + " AND TABLTECH = '" + EscapeSql(tableTechnicalName.Trim()) + "'");

            // Sort on the NAME value like we did in GP 9
            Engine.RoutineHelper.SortDataTable((output.Tables[0]), "FieldDescription");

            return output.Tables[0];
        }

        /// <summary>
        /// Return the friendly company name
        /// </summary>
        public string GetCompanyName(string interCompanyId)
        {
            // Expects exactly one matching company. With none, Rows[0] throws instead of returning
            // an empty name.
            return ExecuteDataSet(CurrentInstance.ConnectionString, "Select CMPNYNAM from [" + CurrentInstance.DynamicsDbName + "].[dbo].[SY01500] where INTERID = '" + EscapeSql(interCompanyId) + "'").Tables[0].Rows[0]["CMPNYNAM"].ToString().Trim();
        }

        /// <summary>
        /// Populate the fields inside a query builder table.
        /// </summary>
        /// <param name="metadataProvider"></param>
        /// <param name="metadataObject"></param>
        public void QueryBuilderGetFields(Engine.QueryBuilder.BaseMetadataProvider metadataProvider, Engine.QueryBuilder.MetadataObject metadataObject)
        {
            // Relies on FillMetaDataContainer having stored the product id in LongDescription and
            // the table technical name in ShortDescription. A non-numeric LongDescription makes
            // Convert.ToInt16 throw.
            foreach (DataRow dr in GetTableFields(System.Convert.ToInt16(metadataObject.LongDescription), metadataObject.ShortDescription).Rows)
            {
                Engine.QueryBuilder.MetadataField metField = metadataObject.Fields.AddField(dr["FieldName"].ToString().Trim());
                metField.AltName = dr["FieldDescription"].ToString().Trim();
            }
        }

        /// <summary>
        /// Replaces every occurrence of oldValue using the given comparison. After each replacement
        /// the search resumes past the inserted text, so a newValue that contains oldValue is not
        /// replaced again. Trace: "aXbx" with "x"→"yx" under OrdinalIgnoreCase gives "ayxbx", then
        /// "ayxbyx", then ends. oldValue must be non-empty: an empty string is found at every
        /// position and the loop never ends.
        /// </summary>
        public string ReplaceSelect(string stringValue, string oldValue, string newValue, StringComparison comparisonType)
        {
            int startIndex = 0;

            while (true)
            {

                startIndex = stringValue.IndexOf(oldValue, startIndex, comparisonType);
                if (startIndex == -1) break;

                stringValue = stringValue.Substring(0, startIndex)
                 +
                 newValue +
                 stringValue.Substring(startIndex + oldValue.Length);

                startIndex += newValue.Length;
            }

            return stringValue;
        }

        /// <summary>
        /// The container is cleared and filled while OfflineMode is on and MetadataProvider is
        /// null, inside BeginUpdate/EndUpdate. EndUpdate runs in finally, so it is paired even when
        /// FillMetaDataContainer throws. The event provider is attached only after the fill, so
        /// QueryBuilderGetFields is not wired in while tables are being added.
        /// </summary>
        public void SetupQueryBuilder(Engine.QueryBuilder.QueryBuilder queryBuilder)
        {
            queryBuilder.SyntaxProvider = new MSSQLSyntaxProvider();
            queryBuilder.UseAltNames = true;
            queryBuilder.OfflineMode = true;
            queryBuilder.QuoteAllIdentifiers = false;
            queryBuilder.MetadataProvider = null;
            queryBuilder.MetadataContainer.BeginUpdate();
            try
            {
                queryBuilder.MetadataContainer.Clear();
                FillMetaDataContainer(queryBuilder.MetadataContainer);
            }
            finally
            {
                queryBuilder.MetadataContainer.EndUpdate();
            }
            queryBuilder.OfflineMode = false;

            Engine.QueryBuilder.EventMetadataProvider eventMetadataProvider = new Engine.QueryBuilder.EventMetadataProvider();
            eventMetadataProvider.GetFields += new Engine.QueryBuilder.GetFieldNamesEventHandler(QueryBuilderGetFields);
            queryBuilder.MetadataProvider = eventMetadataProvider;

        }

        /// <summary>
        /// Rows are changed in place. Only the exact, case-sensitive text "DYNAMICS.dbo." is
        /// replaced. For example, "DYNAMICS.dbo.SY01500" with DynamicsDbName "DYN2" becomes
        /// "DYN2.dbo.SY01500".
        /// </summary>
        public void UpdateDynamicsDatabaseName(DataTable table)
        {
            foreach (DataRow dr in table.Rows)
            {
                if (dr["PhysicalName"].ToString().Contains("DYNAMICS.dbo."))
                {
                    dr["PhysicalName"] = dr["PhysicalName"].ToString().Replace("DYNAMICS.dbo.", CurrentInstance.DynamicsDbName + ".dbo.");
                }
            }
        }

        /// <summary>
        /// Adds one metadata table per distinct Description across all products and series. The
        /// first table found with a given description wins, and later tables with the same
        /// description are skipped. Products are visited in ProductId order, series in SeriesNumber
        /// order and tables in TableTechnicalName order. A null product list throws, so a catalog
        /// with no products stops setup.
        /// </summary>
        public void FillMetaDataContainer(Engine.QueryBuilder.MetadataContainer metaDataContainer)
        {
            DataTable dtProducts = GetProducts();
            if (dtProducts == null)
            {
                throw new Exception("Please run the system resource cache inside Great Plains before you setup a data source.");
            }

            // Sort the data
            Engine.RoutineHelper.SortDataTable((dtProducts), "ProductId");

            foreach (DataRow d in dtProducts.Rows)
            {
                DataTable dtSeries = GetProductSeries(System.Convert.ToInt16(d["ProductId"]));
                Engine.RoutineHelper.SortDataTable((dtSeries), "SeriesNumber");
                foreach (DataRow sr in dtSeries.Rows)
                {
                    DataTable dtTables = GetTables(System.Convert.ToInt16(d["ProductId"]), System.Convert.ToInt16(sr["SeriesNumber"]), SearchTypes.GetAllTables);
                    Engine.RoutineHelper.SortDataTable((dtTables), "TableTechnicalName");

                    UpdateDynamicsDatabaseName(dtTables);

                    foreach (DataRow dr in dtTables.Rows)
                    {
                        string physicalName = string.Empty;
                        physicalName = dr["PhysicalName"].ToString().Trim();
                        // For system tables we must remove the dynamics database name.
                        physicalName = physicalName.Replace(MsGpConnector.Instance.DynamicsDbName + ".dbo.", string.Empty);
                        if (metaDataContainer.FindTableByAltName(dr["Description"].ToString().Trim()) == null)
                        {
                            // Find the correct database.
                            string databaseName = null;
                            // For system tables we add the dynamics database name
                            if (sr["SeriesName"].ToString().Trim().ToLower() == "system")
                            {
                                databaseName = MsGpConnector.Instance.DynamicsDbName + ".dbo";
                            }

                            MetadataTable tbl = metaDataContainer.AddTable("", physicalName, false, databaseName);
                            tbl.AltName = dr["Description"].ToString().Trim();

                            Int16 productId = System.Convert.ToInt16(d["ProductId"]);

                            // These two properties carry the product id and table technical name
                            // that QueryBuilderGetFields reads back to load the table's fields.
                            tbl.LongDescription = productId.ToString();
                            tbl.ShortDescription = dr["TableTechnicalName"].ToString().Trim();
                        }
                    }
                }
            }
        }

        #region SQL

        /// <summary>
        /// Doubles single quotes so the value can sit inside a SQL string literal; for example it's
        /// becomes it''s. Null passes through as null, which string.Format and concatenation render
        /// as empty text.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Brackets a name and doubles any closing bracket, so a]b becomes [a]]b]. A null name
        /// throws.
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return "[" + name.Replace("]", "]]") + "]";
        }

        /// <summary>
        /// The using blocks dispose the command and connection even when the statement throws, and
        /// the SqlException propagates to the caller.
        /// </summary>
        public void Execute(string connection, string sql)
        {
            using (SqlConnection scon = new SqlConnection(connection))
            {
                using (SqlCommand scom = new SqlCommand(sql, scon))
                {
                    scon.Open();
                    scom.ExecuteNonQuery();
                    scon.Close();
                }
            }
        }

        /// <summary>
        /// Returns only the first result set. A statement that returns no result set leaves the
        /// DataSet with no tables, so Tables[0] throws IndexOutOfRangeException.
        /// </summary>
        public DataTable ExecuteDataTable(string connection, string sql)
        {
            DataTable tbl = null;
            using (SqlConnection scon = new SqlConnection(connection))
            {
                using (SqlCommand scom = new SqlCommand(sql, scon))
                {
                    using (SqlDataAdapter sda = new SqlDataAdapter(scom))
                    {
                        using (DataSet ds = new DataSet())
                        {
                            scon.Open();
                            sda.Fill(ds);
                            tbl = ds.Tables[0];
                        }
                    }
                }
            }
            return tbl;
        }

        /// <summary>
        /// The DataSet gets one table per result set, named by the adapter's defaults. Callers
        /// index Tables[0] directly.
        /// </summary>
        public DataSet ExecuteDataSet(string connection, string sql)
        {
            DataSet ds = new DataSet();
            using (SqlConnection scon = new SqlConnection(connection))
            {
                using (SqlCommand scom = new SqlCommand(sql, scon))
                {
                    using (SqlDataAdapter sda = new SqlDataAdapter(scom))
                    {
                        scon.Open();
                        sda.Fill(ds);
                    }
                }
            }
            return ds;
        }

        /// <summary>
        /// Runs the batch as given, on DynamicsConnectionString when companyId equals
        /// DynamicsDbName exactly (case-sensitive), and on the company ConnectionString otherwise.
        /// </summary>
        public void ExecuteCreateTriggers(string sqlString, string companyId)
        {
            string connectionString = (companyId == CurrentInstance.DynamicsDbName ? CurrentInstance.DynamicsConnectionString : CurrentInstance.ConnectionString);
            Execute(connectionString, sqlString);
        }

        /// <summary>
        /// Looks for a non-identity MapId column on the named table whose max_length is exactly 255
        /// bytes. If none is found, the column is altered to varchar(255). For example, a
        /// varchar(255) column reports 255 and is left alone, while nvarchar(255) reports 510 and
        /// varchar(max) reports -1, so both are converted. The name is matched against
        /// sys.objects.name and bracketed as one identifier, so it must be a bare table name. If
        /// the table has no MapId column, the ALTER fails and throws.
        /// </summary>
        public void TrackTableFormatCorrect(string trackTableName, string companyId)
        {
            string sqlString = @"select distinct c.name as 'ColumnName', 
            c.max_length as 'ColumnLength', t.name as 'ColumnType'
            from sys.columns c 
            inner join sys.objects o on o.object_id = c.object_id 
            inner join sys.systypes t on t.xtype = c.system_type_id and t.xusertype = c.user_type_id 
            left join 
            ( 
            select distinct o.column_id, o.name, o.object_id 
            from sys.key_constraints c 
            inner join sys.index_columns i on i.index_id = c.unique_index_id and i.object_id = c.parent_object_id 
            inner join sys.columns o on o.column_id = i.column_id and o.object_id = c.parent_object_id and o.is_identity = 0 
            ) keys on keys.column_id = c.column_id and keys.object_id = o.object_id 
            where o.name = '{0}' and c.is_identity = 0 and c.name = 'MapId' and c.max_length = 255";


            if (ExecuteDataTable(CurrentInstance.ConnectionString, String.Format(sqlString, EscapeSql(trackTableName))).Rows.Count == 0)
            {
                sqlString = @"Alter Table {0}
                        alter column MapId varchar(255)";

                Execute(CurrentInstance.ConnectionString, String.Format(sqlString, QuoteIdentifier(trackTableName)));
            }
        }

        #endregion

        /// <summary>
        /// The delete is not database-qualified, so it relies on the preceding USE having switched
        /// the helper to oldConnector.DynamicsDbName. It removes every row of SC9400.
        /// </summary>
        public static void DeregisterAll(MsGpConnector oldConnector)
        {
            using (DataHelper helper = new DataHelper(oldConnector.ConnectionString))
            {
                helper.Execute = "Use " + oldConnector.DynamicsDbName;
                helper.ExecuteNonQuery();
                helper.Execute = "delete from SC9400";
                helper.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns a table with columns but no rows, one column per comma-separated entry of
        /// TXTFIELD in the first matching row. Empty entries are skipped and no trimming is done,
        /// so "Id,Name,,Total" gives Id, Name and Total, while "A, B" gives "A" and " B". No match
        /// gives a table with no columns, and a repeated name makes Columns.Add throw.
        /// </summary>
        public DataTable GetSmartListData(int smartListNumber, string smartListName, string smartListFavoriteName)
        {
            string smartListQuery = string.Format("Select TXTFIELD from SC9200 where SmartList_Number = '{0}' and SmartList_Name = '{1}' and SmartList_Item_Name = '{2}'", smartListNumber, EscapeSql(smartListName), EscapeSql(smartListFavoriteName));
            DataTable results = ExecuteDataTable(CurrentInstance.DynamicsConnectionString, smartListQuery);
            DataTable tableData = new DataTable();
            if (results.Rows.Count > 0)
            {
                foreach (string textField in results.Rows[0]["TXTFIELD"].ToString().Split(','))
                {
                    if (!string.IsNullOrEmpty(textField))
                    {
                        DataColumn col = new DataColumn(textField);
                        tableData.Columns.Add(col);
                    }
                }
            }
            return tableData;
        }

        /// <summary>
        /// Any failure, including an unreachable database or a missing table, returns an empty
        /// table with no columns instead of throwing.
        /// </summary>
        public DataTable GetSmartLists()
        {
            string sqlQuery = string.Format("select rtrim(SmartList_Number) as SmartList_Number, rtrim(SmartList_Name) as SmartList_Name, rtrim(SmartList_Item_Name) as SmartList_Item_Name from  SC9200");
            try
            {
                return ExecuteDataTable(CurrentInstance.DynamicsConnectionString, sqlQuery);
            }
            catch
            {
                return new DataTable();
            }
        } 

        public void CreateSmartListMapLink(string mapId, int smartlistNumber, string smartListName, string smartListFavoriteName)
        {
            if (WebServiceInstance == null)
            {
                throw new Exception("Invalid web service instance");
            }
            // The insert lists no columns, so the five values must follow SC9300's column order:
            // map id, number, list name, favorite name, service URL.
            string linkCreateQuery = string.Format("Insert into SC9300 select '{0}', '{1}', '{2}', '{3}', '{4}'", EscapeSql(mapId), smartlistNumber, EscapeSql(smartListName), EscapeSql(smartListFavoriteName), EscapeSql(WebServiceInstance.ServiceUrl));
            Execute(CurrentInstance.DynamicsConnectionString, linkCreateQuery);
        }

        public void DeleteSmartListMapLink(string mapId)
        {
            // Removes every link for the map id; a map with no links affects no rows.
            string linkDeleteQuery = string.Format("Delete from SC9300 where MAPID = '{0}'", EscapeSql(mapId));
            Execute(CurrentInstance.DynamicsConnectionString, linkDeleteQuery);
        }

        public void UpdateEngineSetupValues()
        {
            if (WebServiceInstance == null)
            {
                throw new Exception("Invalid web service instance");
            }
            System.Text.StringBuilder sqlQuery = new System.Text.StringBuilder();
            // The batch is an upsert of the single row with SETUPKEY 1. SC_CONFIG is set to an
            // empty string in both branches, so any existing value is overwritten on every call.
            sqlQuery.AppendFormat("if not exists(select top 1 * from SC9101 where SETUPKEY = {0}) begin ", 1);
            sqlQuery.AppendFormat("insert SC9101(SETUPKEY, SC_DOMAIN, SC_USERNAME, SC_PASSWORD, URL, SC_CONFIG) values ('{0}','{1}','{2}','{3}','{4}','{5}') ", 1, EscapeSql(WebServiceInstance.Domain), EscapeSql(WebServiceInstance.Username), EscapeSql(WebServiceInstance.Password), EscapeSql(WebServiceInstance.ServiceUrl), string.Empty);
            sqlQuery.AppendFormat("end else begin ");
            sqlQuery.AppendFormat("update SC9101 set SC_DOMAIN = '{0}', SC_USERNAME = '{1}', SC_PASSWORD = '{2}', URL = '{3}', SC_CONFIG ='{4}' ", EscapeSql(WebServiceInstance.Domain), EscapeSql(WebServiceInstance.Username), EscapeSql(WebServiceInstance.Password), EscapeSql(WebServiceInstance.ServiceUrl), string.Empty);
            sqlQuery.AppendFormat("where SETUPKEY = {0} end", 1);
            Execute(CurrentInstance.DynamicsConnectionString, sqlQuery.ToString());
        }

        /// <summary>
        /// Same effect as UpdateEngineSetupValues, since the batch already inserts or updates.
        /// </summary>
        public void CreateUpdateEngineSetupValues()
        {
            UpdateEngineSetupValues();
        }

        /// <summary>
        /// Builds a table with columns but no rows from the enabled fields of one list, and returns
        /// null when the list has no enabled fields. Column names are display names with spaces
        /// removed. A clash gets the lowest free numeric suffix from 1, checked again after
        /// suffixing: "Doc Date", "Doc Date", "DocDate1" become DocDate, DocDate1 and DocDate11.
        /// </summary>
        public DataTable GetSmartViewDataById(string smartListId)
        {
            System.Text.StringBuilder sqlQuery = new System.Text.StringBuilder();
            sqlQuery.AppendFormat("select Field_Number, Field_Display_Name, FIELDTYPE from SV90100 where Field_Enabled = 1 and SmartList_ID = '{0}'", EscapeSql(smartListId));
            DataTable fieldInfo = ExecuteDataTable(CurrentInstance.DynamicsConnectionString, sqlQuery.ToString());
            if (fieldInfo.Rows.Count == 0)
            {
                return null;
            }

            DataTable tableColumns = new DataTable("SmartViewData");
            foreach (DataRow item in fieldInfo.Rows)
            {
                string columnName = string.Format("{0}", item[1].ToString().Replace(" ", ""));
                if(tableColumns.Columns.Contains(columnName))
                {
                    int c = 1;
                    string tempColumnName = columnName + c.ToString();
                    while (tableColumns.Columns.Contains(tempColumnName))
                    {
                        c++;
                        tempColumnName = columnName  + c.ToString();
                    }

                    columnName = tempColumnName;                  
                }

                tableColumns.Columns.Add(
                    new DataColumn(
                    columnName,
                    Type.GetType(
                        GetSmartViewDataType(Convert.ToInt32(item[2]))
                        )
                    )
                );                
            }
            return tableColumns;
        }

        /// <summary>
        /// Maps FIELDTYPE codes to type names: 1 and 2 to the two integer sizes, 3 and 12 to
        /// DateTime, 4, 14, 15 and 17 to Decimal, and 6 to Boolean. Any other code, such as 5,
        /// falls back to String.
        /// </summary>
        public string GetSmartViewDataType(int type)
        {
            switch (type)
            {
                case 1:
                    return "System.Int32";
                case 2:
                    return "System.Int64";
                case 3:
                case 12:
                    return "System.DateTime";
                case 4:
                case 14:
                case 15:
                case 17:
                    return "System.Decimal";
                case 6:
                    return "System.Boolean";
                default:
                    return "System.String";
            }
        }

        /// <summary>
        /// Returns the SmartList_Name (second column) of the first matching row, untrimmed, or an
        /// empty string when the id is unknown.
        /// </summary>
        public string GetSmartViewListName(string smartListId)
        {
            System.Text.StringBuilder sqlQuery = new System.Text.StringBuilder();
            sqlQuery.AppendFormat("select SmartList_ID, SmartList_Name from SV90000 where SmartList_ID = '{0}'", EscapeSql(smartListId));
            DataTable smartViews = ExecuteDataTable(CurrentInstance.DynamicsConnectionString, sqlQuery.ToString());
            if (smartViews.Rows.Count > 0)
            {
                return smartViews.Rows[0][1].ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns trimmed ids and names ordered by name. Unlike GetSmartLists, query failures
        /// propagate to the caller.
        /// </summary>
        public DataTable GetSmartViews()
        {
            System.Text.StringBuilder sqlQuery = new System.Text.StringBuilder();
            sqlQuery.AppendFormat("select rtrim(SmartList_ID) as SmartList_ID, rtrim(SmartList_Name) as SmartList_Name from SV90000 order by SmartList_Name");
            return ExecuteDataTable(CurrentInstance.DynamicsConnectionString, sqlQuery.ToString());
        }
    }
}
