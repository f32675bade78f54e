/*
 * Reads the accounting system's metadata and company list from its system database through the
 * connector's one shared connection. Results are kept in the connector's shared Hashtable cache
 * under nested string keys such as Product, id, Series. Catalog lookups feed combo boxes and the
 * query builder: SetupQueryBuilder registers every table up front, and each table's fields are
 * loaded only when the provider raises GetFields. SQL aimed at a company database is sent with a
 * USE prefix, and the shared connection is then switched back to the connector's current company.
 * Trigger registrations, list links and engine web-service settings are written as rows into SC
 * tables of the system database.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp;
using lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.Entities;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.QueryBuilder;
using Microsoft.ApplicationBlocks.Data;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    /// <summary>
    /// All members are static and share state only through MsGpConnector.Instance. Every call
    /// therefore depends on that connector's connection, database names, current company and cache
    /// having been set first.
    /// </summary>
    public static class GPQueryHelper
    {
        /// <summary>
        /// Chooses how GetTables filters. GetAllTables returns every catalogued table of a series.
        /// GetTableWithNoRecord drops tables that already have a saved real-time data source.
        /// </summary>
        public enum SearchTypes
        {
            GetAllTables = 1,
            GetTableWithNoRecord = 2,
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a single-quoted SQL literal; for
        /// example, it's becomes it''s. A null input returns null.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Wraps a database or table name in square brackets and doubles any closing bracket inside
        /// it, so AB]C becomes [AB]]C]. Every USE target and the ALTER TABLE name go through this.
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return "[" + name?.Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Walks the nested Hashtables one key at a time and reports whether the last key holds a
        /// non-null value. All of these failures are caught and read as not cached: a missing level
        /// gives null and the next lookup throws; a level that is not a Hashtable fails the cast;
        /// an empty key list indexes past its end. Example: for Product, 5, Name the walk reads
        /// Cache[Product], then [5], then tests [Name].
        /// </summary>
        private static bool CachedItemExists(List<string> keys)
        {
            try
            {
                var c = MsGpConnector.Instance.Cache;
                var i = 0;
                // The loop stops before the last key, which leaves i pointing at it for the final
                // lookup.
                for (; i < keys.Count - 1; i++)
                {
                    c = (Hashtable)c[keys[i]];
                }

                return c[keys[i]] != null;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Uses the same walk as CachedItemExists but returns the stored object itself. When any
        /// level is missing or of the wrong type it returns null, and callers that cast the result
        /// then get a null DataTable, list or string.
        /// </summary>
        private static object GetCachedItem(List<string> keys)
        {
            try
            {
                var c = MsGpConnector.Instance.Cache;
                var i = 0;
                for (; i < keys.Count - 1; i++)
                {
                    c = (Hashtable)c[keys[i]];
                }

                return c[keys[i]];
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Stores a value at a nested key path. When a non-null value already sits there, it is
        /// overwritten in place. Otherwise each missing intermediate level is created as a new
        /// Hashtable and the value is added at the last key. Any failure is swallowed and the value
        /// is not stored, for example a level holding a non-Hashtable object, or Add meeting a key
        /// that is present with a null value.
        /// </summary>
        private static void CacheItem(List<string> keys, object value)
        {
            try
            {
                var cache = MsGpConnector.Instance.Cache;
                var i = 0;
                if (CachedItemExists(keys))
                {
                    for (; i < keys.Count - 1; i++)
                    {
                        cache = (Hashtable)cache[keys[i]];
                    }

                    cache[keys[i]] = value;
                }
                else
                {
                    for (; i < keys.Count - 1; i++)
                    {
                        // Only missing levels are created; an existing level is reused, so sibling
                        // keys already stored under it are kept.
                        if (cache[keys[i]] == null)
                        {
                            var tempCache = new Hashtable();
                            cache.Add(keys[i], tempCache);
                        }

                        cache = (Hashtable)cache[keys[i]];
                    }

                    cache.Add(keys[i], value);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Empties the whole connector cache, dropping groups, products, series, the company list
        /// and the test company id together.
        /// </summary>
        private static void ClearCache()
        {
            MsGpConnector.Instance.Cache.Clear();
        }

        /// <summary>
        /// Gets a list of all of the group entities from the xml file or cache.
        /// </summary>
        /// <returns></returns>
        public static IList<Group> GetGroups()
        {
            // The sorted group list is built once and kept under Groups. Later calls return that
            // same list instance until the cache is cleared, so a change a caller makes to it is
            // seen by every other caller.
            var cacheKey = new List<string> { "Groups" };
            if (CachedItemExists(cacheKey) == false)
            {
                IList<Group> list = EntityBase.GetList<Group>().OrderBy(t => t.Id).ToList();
                CacheItem(cacheKey, list);
            }

            // If CacheItem could not store the list, this read returns null.
            return (IList<Group>)GetCachedItem(cacheKey);
        }

        /// <summary>
        /// Gets a group entity from the "Groups.xml"
        /// </summary>
        /// <param name="groupId">An "Id" attribute of a group in the xml file.</param>
        /// <returns>A matching group object.</returns>
        public static Group GetGroup(string groupId)
        {
            try
            {
                // First throws when no group has this Id; the catch turns that, and a failed group
                // load, into null.
                return GetGroups().First(t => t.Id == groupId);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Same lookup as GetGroup, but matched on GroupNumber; no match returns null.
        /// </summary>
        public static Group GetGroupByNumber(int groupNumber)
        {
            try
            {
                return GetGroups().First(t => t.GroupNumber == groupNumber);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Gets all of the groups as a table.
        /// </summary>
        /// <returns>A datatable that contains the columns "GroupId".</returns>
        public static DataTable GetGroupDataTable()
        {
            // The single column is named Group and holds each group's Id, in the Id order that
            // GetGroups keeps.
            var tbl = new DataTable("Groups");

            var col = new DataColumn("Group");

            tbl.Columns.Add(col);

            foreach (var item in GetGroups())
            {
                var row = tbl.NewRow();
                row["Group"] = item.Id;
                tbl.Rows.Add(row);
            }

            return tbl;
        }

        /// <summary>
        /// Gets all of the node types for a given group from the xml file or from cache.
        /// </summary>
        /// <param name="groupId">An "Id" attribute of a group in the xml file.</param>
        /// <returns>A list of node types, or null if the group is not found.</returns>
        public static IList<NodeType> GetGroupNodeTypes(string groupId)
        {
            try
            {
                // No matching group makes First throw, and the catch returns null rather than an
                // empty list.
                return GetGroups().First(t => t.Id == groupId).NodeTypes;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Flattens the node types of all groups into one list and skips any type already added, by
        /// NodeType's own equality. A type shared by two groups appears once, at the position of
        /// its first group.
        /// </summary>
        public static IList<NodeType> GetNodeTypes()
        {
            IList<NodeType> nodeTypes = new List<NodeType>();
            foreach (var group in GetGroups())
            {
                foreach (var item in group.NodeTypes)
                {
                    if (nodeTypes.Contains(item) == false)
                        nodeTypes.Add(item);
                }
            }

            return nodeTypes;
        }

        /// <summary>
        /// Gets all of the node types for a given group and returns this as a DataTable or from cache.
        /// </summary>
        /// <param name="groupId">An "Id" attribute of a group in the xml file.</param>
        /// <returns>A Data table that contains the columns "NodeTypeId", "DisplayName".</returns>
        public static DataTable GetGroupNodeTypesDataTable(string groupId)
        {
            var tbl = new DataTable("NodeTypes");

            var col = new DataColumn("NodeTypeId");
            tbl.Columns.Add(col);

            col = new DataColumn("DisplayName");
            tbl.Columns.Add(col);

            // Unlike GetGroupNodeTypes there is no catch here, so an unknown groupId makes First
            // throw InvalidOperationException to the caller.
            foreach (var item in GetGroups().First(t => t.Id == groupId).NodeTypes.ToList())
            {
                var row = tbl.NewRow();
                row["NodeTypeId"] = item.Id;
                row["DisplayName"] = item.DisplayName;
                tbl.Rows.Add(row);
            }

            return tbl;
        }

        /// <summary>
        /// Gets a node type.
        /// </summary>
        /// <param name="groupId">An "Id" attribute of a group in the xml file.</param>
        /// <param name="nodeType">The "Id" attribute of a node type in the "NodeTypes.xml" file.</param>
        /// <returns>A node type object.</returns>
        public static NodeType GetNodeType(string groupId, string nodeType)
        {
            try
            {
                // Either First can throw: for an unknown group, or for an unknown node type Id
                // within the group. Both cases come back as null.
                return GetGroups().First(t => t.Id == groupId).NodeTypes.First(t => t.Id == nodeType);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Looks inside one group and matches on DisplayName instead of Id; no match returns null.
        /// </summary>
        public static NodeType GetNodeTypeByDisplayName(string groupId, string nodeName)
        {
            try
            {
                return GetGroups().First(t => t.Id == groupId).NodeTypes.First(t => t.DisplayName == nodeName);
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Matches nodeName against each node type's Id, scanning groups in Id order and returning
        /// the first hit. The Any check keeps First from throwing, and a miss in every group
        /// returns null.
        /// </summary>
        public static NodeType GetNodeTypeByName(string nodeName)
        {
            try
            {
                foreach (Group _group in GetGroups())
                {
                    if (_group.NodeTypes.Any(t => t.Id == nodeName))
                    {
                        return _group.NodeTypes.First(t => t.Id == nodeName);
                    }
                }
                return null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Gets all of the nodes of all node types.
        /// </summary>
        /// <returns>A list of node objects.</returns>
        public static IList<Node> GetNodes()
        {
            // Collects the Node of every association of every distinct node type, adding each node
            // once by its own equality. The order follows group, then node type, then association.
            IList<Node> nodes = new List<Node>();
            foreach (var nodeType in GetNodeTypes())
            {
                foreach (var item in nodeType.NodeTypeAssociations)
                {
                    if (nodes.Contains(item.Node) == false)
                        nodes.Add(item.Node);
                }
            }

            return nodes;
        }

        /// <summary>
        /// Unlike GetNodes, fields are not de-duplicated: every field of every distinct node is
        /// added, so the list length is the sum of the nodes' field counts.
        /// </summary>
        public static IList<Field> GetFields()
        {
            IList<Field> fields = new List<Field>();
            foreach (var item in GetNodes())
            {
                foreach (var field in item.Fields)
                {
                    fields.Add(field);
                }

            }

            return fields;
        }
        /// <summary>
        /// Flattens the FieldListItem collections of all fields from GetFields, also without
        /// removing duplicates.
        /// </summary>
        public static IList<FieldListItem> GetFieldListItems()
        {
            IList<FieldListItem> fields = new List<FieldListItem>();
            foreach (var item in GetFields())
            {
                foreach (var field in item.FieldListItem)
                {
                    fields.Add(field);
                }

            }
            return fields;
        }

        /// <summary>
        /// Clears the entire shared cache, not only the Groups entry, so the next product, series
        /// or company lookup also goes back to the database.
        /// </summary>
        public static void ClearGroup()
        {
            ClearCache();
        }

        /// <summary>
        /// Builds the tenant list for a node type. With the Dynamics option it returns one selected
        /// tenant for the system database itself. Otherwise it returns one tenant per company row,
        /// sorted by company name, with INTERID as TechnicalName. The connector's current company
        /// is preselected only when selectedCount is 0; when selectedCount is greater than 0, no
        /// tenant is marked selected here. Query errors reach the caller.
        /// </summary>
        public static IList<TenantBase> GetTenants(NodeType.DatabaseOptions option, int selectedCount)
        {
            IList<TenantBase> tenantList = new List<TenantBase>();

            if (option == NodeType.DatabaseOptions.Dynamics)
            {
                tenantList.Add(new MsGpTenant { TechnicalName = MsGpConnector.Instance.DynamicsDbName, Name = MsGpConnector.Instance.DynamicsDbName, ServerName = MsGpConnector.Instance.Server, Selected = true });
            }
            else
            {
                try
                {
                    var ds = GetCompanies();

                    // A null or table-less DataSet gives an empty list rather than an error.
                    if (ds != null && ds.Tables.Count > 0)
                    {
                        RoutineHelper.SortDataTable(ds.Tables[0], "CMPNYNAM");
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            var t = new MsGpTenant();

                            t.TechnicalName = dr["INTERID"].ToString().Trim();
                            t.Name = dr["CMPNYNAM"].ToString().Trim();
                            t.ServerName = MsGpConnector.Instance.Server;

                            if ((t.TechnicalName == MsGpConnector.Instance.InterCompanyId) && (selectedCount == 0))
                            {
                                t.Selected = true;
                            }

                            tenantList.Add(t);
                        }
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }

            return tenantList;
        }

        /// <summary>
        /// Gets the company list from GP, using the saved registration for a company where one exists.
        /// </summary>
        /// <returns>A company list from GP.</returns>
        public static IList<MsGpRealTimeRegisterCompany> GetRegisterCompanies(MsGpRealTimeDataSource msGpRealTimeDataSource)
        {
            // For each company row, the saved MsGpRealTimeRegisterCompany for this data source and
            // company is reused when one exists, keeping its stored name and Selected flag.
            // Otherwise a new unsaved record is made from the row, preselected only if it is the
            // connector's current company.
            var ds = GetCompanies();

            IList<MsGpRealTimeRegisterCompany> companies = new List<MsGpRealTimeRegisterCompany>();

            // No company result returns an empty list, so callers can bind it without a null
            // check.
            if (ds == null || ds.Tables.Count == 0)
            {
                return companies;
            }

            RoutineHelper.SortDataTable(ds.Tables[0], "CMPNYNAM");

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                // The data source Id and the trimmed INTERID are placed inside quotes in the
                // entity query text, giving one lookup per company row.
                var company =
                    (MsGpRealTimeRegisterCompany)
                    EntityBase.GetFirstByQuery<MsGpRealTimeRegisterCompany>(
                        "from MsGpRealTimeRegisterCompany where MsGpRealTimeDataSourceId = '" + msGpRealTimeDataSource.Id + "' and CompanyId = '" + dr["INTERID"].ToString().Trim() +
                        "'");

                if (company == null)
                {
                    company = new MsGpRealTimeRegisterCompany();

                    company.CompanyId = dr["INTERID"].ToString().Trim();
                    company.CompanyName = dr["CMPNYNAM"].ToString().Trim();

                    if (MsGpConnector.Instance.InterCompanyId != null && company.CompanyId == MsGpConnector.Instance.InterCompanyId)
                    {
                        company.Selected = true;
                    }
                }

                companies.Add(company);
            }

            return companies;
        }

        /// <summary>
        /// Gets the company list from GP, using the saved run setting for a company where one exists.
        /// </summary>
        /// <returns>A company list from GP.</returns>
        public static IList<MsGpRealTimeRunCompany> GetRunCompanies(MsGpRealTimeDataSourceAssociation msGpRealTimeDataSourceAssociation)
        {
            // Works like GetRegisterCompanies but per data source association: saved run settings
            // are reused, and new records are linked to the given association before they are
            // returned.
            var ds = GetCompanies();

            IList<MsGpRealTimeRunCompany> companies = new List<MsGpRealTimeRunCompany>();

            if (ds == null || ds.Tables.Count == 0)
            {
                return companies;
            }

            RoutineHelper.SortDataTable(ds.Tables[0], "CMPNYNAM");

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                var company =
                    (MsGpRealTimeRunCompany)
                    EntityBase.GetFirstByQuery<MsGpRealTimeRunCompany>(
                        "from MsGpRealTimeRunCompany where MsGpRealTimeDataSourceAssociationId = '" + msGpRealTimeDataSourceAssociation.Id + "' and CompanyId = '" + dr["INTERID"].ToString().Trim() +
                        "'");

                if (company == null)
                {
                    company = new MsGpRealTimeRunCompany();

                    company.CompanyId = dr["INTERID"].ToString().Trim();
                    company.CompanyName = dr["CMPNYNAM"].ToString().Trim();
                    company.MsGpRealTimeDataSourceAssociation = msGpRealTimeDataSourceAssociation;

                    if (MsGpConnector.Instance.InterCompanyId != null && company.CompanyId == MsGpConnector.Instance.InterCompanyId)
                    {
                        company.Selected = true;
                    }
                }

                companies.Add(company);
            }

            return companies;
        }

        /// <summary>
        /// Returns the highest versionMajor recorded in DU000020 for PRODID 0 in the system
        /// database. The method returns 0 both when the query fails and when no row matches.
        /// </summary>
        public static int GetGpMajorVersion()
        {
            // Starting with an empty table lets the row count check below run even when the query
            // throws.
            var dt = new DataTable();

            try
            {
                // ExecuteSqlDataTable runs this in the system database and then switches the
                // shared connection back to the current company.
                dt = ExecuteSqlDataTable("Select versionMajor from DU000020 where PRODID = 0 order by versionMajor desc", MsGpConnector.Instance.DynamicsDbName);
            }
            catch
            {
                // ignored
            }

            if (dt.Rows.Count > 0)
            {
                return Convert.ToInt32(dt.Rows[0]["versionMajor"].ToString());
            }
            return 0;
        }

        /// <summary>
        /// Gets all of the companies in GP.
        /// </summary>
        /// <returns>Returns a dataset contain all companies in GP.</returns>
        public static DataSet GetCompanies()
        {
            var ds = new DataSet();
            // The system database name goes inside brackets in the SQL text. Names and ids are
            // right-trimmed in SQL, and @@SERVERNAME is added as INSTANCE on every row. This list
            // is read fresh on every call, unlike the parameterless GetAllCompanies.
            MsGpConnector.Instance.Connection.Execute = $"select rtrim(CMPNYNAM) as CMPNYNAM, rtrim(INTERID) as INTERID ,@@SERVERNAME as INSTANCE from [{MsGpConnector.Instance.DynamicsDbName}].[dbo].[SY01500] ";

            ds = MsGpConnector.Instance.Connection.FillDataSet();

            return ds;
        }

        /// <summary>
        /// Sends the same company query as GetCompanies and also reads fresh each time.
        /// </summary>
        public static DataSet GetMaintenanceCompanies()
        {
            var ds = new DataSet();
            MsGpConnector.Instance.Connection.Execute = $"select rtrim(CMPNYNAM) as CMPNYNAM, rtrim(INTERID) as INTERID ,@@SERVERNAME as INSTANCE from [{MsGpConnector.Instance.DynamicsDbName}].[dbo].[SY01500] ";

            ds = MsGpConnector.Instance.Connection.FillDataSet();

            return ds;
        }

        public static string GetServername()
        {
            var ds = new DataSet();

            MsGpConnector.Instance.Connection.Execute = "select @@SERVERNAME as INSTANCE";

            ds = MsGpConnector.Instance.Connection.FillDataSet();

            try
            {
                return ds.Tables[0].Rows[0]["INSTANCE"].ToString();
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Runs the company query on its own connection string through SqlHelper instead of the
        /// shared connection. SY01500 is not database-qualified, so it is read from the database
        /// that connection string opens. Nothing is cached.
        /// </summary>
        public static DataSet GetAllCompanies(string connection)
        {
            var ds = SqlHelper.ExecuteDataset(connection, CommandType.Text, "select rtrim(CMPNYNAM) as CMPNYNAM, rtrim(INTERID) as INTERID ,@@SERVERNAME as INSTANCE from [SY01500]");

            return ds;
        }

        /// <summary>
        /// Same query as GetCompanies, but the DataSet is cached under CompanyList, so companies
        /// added later are not seen until the cache is cleared.
        /// </summary>
        public static DataSet GetAllCompanies()
        {
            // Check cache
            var cacheKey = new List<string> { "CompanyList" };
            if (CachedItemExists(cacheKey) == false)
            {

                var ds = new DataSet();
                MsGpConnector.Instance.Connection.Execute = $"select rtrim(CMPNYNAM) as CMPNYNAM, rtrim(INTERID) as INTERID ,@@SERVERNAME as INSTANCE from [{MsGpConnector.Instance.DynamicsDbName}].[dbo].[SY01500] ";

                ds = MsGpConnector.Instance.Connection.FillDataSet();

                CacheItem(cacheKey, ds);
            }

            return (DataSet)GetCachedItem(cacheKey);
        }
        /// <summary>
        /// Returns the INTERID of the company whose CMPANYID is -1, trimmed in SQL. Only a found id
        /// is cached under TestCompany. When no row matches, an empty string is returned and
        /// nothing is stored, so the next call queries again.
        /// </summary>
        public static string GetTestCompanyInterId()
        {
            var cacheKey = new List<string> { "TestCompany" };
            if (CachedItemExists(cacheKey) == false)
            {
                DataSet ds = new DataSet();
                MsGpConnector.Instance.Connection.Execute = $"select rtrim(CMPNYNAM) as CMPNYNAM, rtrim(INTERID) as INTERID ,@@SERVERNAME as INSTANCE from [{MsGpConnector.Instance.DynamicsDbName}].[dbo].[SY01500] where CMPANYID = '-1'";

                ds = MsGpConnector.Instance.Connection.FillDataSet();

                if (ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
                    CacheItem(cacheKey, ds.Tables[0].Rows[0]["INTERID"].ToString());
                else
                    return string.Empty;
            }

            return (string)GetCachedItem(cacheKey);
        }

        /// <summary>
        /// Gets a list of the "products" (Modules) in Dynamics GP from the database or from cache.
        /// </summary>
        /// <returns>Returns a table with a Product Id and Product Name in it.</returns>
        public static DataTable GetProducts()
        {
            //Check cache
            var cacheKey = new List<string> { "Products" };
            // On a cache miss, the product list from SC9000, minus the two excluded product names,
            // is read and sorted by name. Each product name is also cached under Product, id,
            // Name. GetProductName reads that same key, so after this call it needs no query for a
            // listed product.
            if (CachedItemExists(cacheKey) == false)
            {
                var ds = new DataSet();
                MsGpConnector.Instance.Connection.Execute = $"select convert(nvarchar,PRODID) as ProductId,PRODNAME as ProductName from [{MsGpConnector.Instance.DynamicsDbName}].[dbo].[SC9000] where PRODNAME not in ('PelroTec','SmartPost')";

                var dt = MsGpConnector.Instance.Connection.FillDataSet().Tables[0];
                RoutineHelper.SortDataTable(dt, "ProductName");

                foreach (DataRow item in dt.Rows)
                {
                    var cacheKeyProducts = new List<string> { "Product", item["ProductId"].ToString(), "Name" };
                    if (CachedItemExists(cacheKeyProducts) == false)
                    {
                        CacheItem(cacheKeyProducts, item["ProductName"].ToString());
                    }
                }

                // An empty result returns null without caching the table, so every later call
                // queries again until products exist. FillMetaDataContainer treats this null as an
                // error, and AddProductsToComboBox leaves the combo box with no data source.
                if (dt.Rows.Count == 0) return null;

                CacheItem(cacheKey, dt);
            }

            return (DataTable)GetCachedItem(cacheKey);
        }

        /// <summary>
        /// Gets the "series" for a given product (Module) ID from the database or from cache.
        /// </summary>
        /// <param name="productId">The product (module) number.</param>
        /// <returns>A table with both a series number and a name for that series number.</returns>
        public static DataTable GetProductSeries(short productId)
        {
            // Check cache
            var cacheKey = new List<string> { "Product", productId.ToString(), "SeriesTable" };
            // On a miss, the distinct series of the product with Resource_Type 43 are read from
            // SC9002 and sorted by name. Each name is cached under Product, id, Series, number,
            // Name, and then the table itself is cached apart from them at Product, id, SeriesTable.
            if (CachedItemExists(cacheKey) == false)
            {

                var ds = new DataSet();
                MsGpConnector.Instance.Connection.Execute = $"select DISTINCT convert(nvarchar,Series_Number) as SeriesNumber,Series_Name as SeriesName from [{MsGpConnector.Instance.DynamicsDbName}].[dbo].[SC9002] where Resource_Type = 43 AND PRODID = {productId.ToString().Replace("'", "''")}";

                ds = MsGpConnector.Instance.Connection.FillDataSet();
                RoutineHelper.SortDataTable(ds.Tables[0], "SeriesName");
                foreach (DataRow item in ds.Tables[0].Rows)
                {

                    var cacheKeySeries = new List<string> { "Product", productId.ToString(), "Series", item["SeriesNumber"].ToString(), "Name" };
                    if (CachedItemExists(cacheKeySeries) == false)
                        CacheItem(cacheKeySeries, item["SeriesName"].ToString());

                }

                CacheItem(cacheKey, ds.Tables[0]);
            }

            return (DataTable)GetCachedItem(cacheKey);
        }

        /// <summary>
        /// Gets the name of a series in a product.
        /// </summary>
        /// <param name="productId">The product in which the series belongs too.</param>
        /// <param name="seriesId">The ID number of the series.</param>
        /// <returns>The series name for the given parameters.</returns>
        public static string GetSeriesName(short productId, short seriesId)
        {
            // Check cache
            var cacheKey = new List<string> { "Product", productId.ToString(), "Series", seriesId.ToString(), "Name" };
            // A missing series returns no row, so Rows[0] throws and the catch returns an empty
            // string without caching. A found name is cached under the same key path that
            // GetProductSeries fills for each series.
            if (CachedItemExists(cacheKey) == false)
            {

                var ds = new DataSet();
                MsGpConnector.Instance.Connection.Execute = $"select Series_Name from [{MsGpConnector.Instance.DynamicsDbName}].[dbo].[SC9002] where Resource_Type = 43 and PRODID = {productId.ToString().Replace("'", "''")} and Series_Number = {seriesId}";

                ds = MsGpConnector.Instance.Connection.FillDataSet();

                try
                {
                    CacheItem(cacheKey, ds.Tables[0].Rows[0]["Series_Name"].ToString());
                }
                catch (Exception)
                {
                    return string.Empty;
                }
            }

            return (string)GetCachedItem(cacheKey);
        }

        /// <summary>
        /// Gets the name of a product with respect to the product Id.
        /// </summary>
        /// <param name="productId"></param>
        /// <returns></returns>
        public static string GetProductName(short productId)
        {
            // Check cache
            var cacheKey = new List<string> { "Product", productId.ToString(), "Name" };
            // Reads PRODNAME from SC9000 only on a cache miss, and GetProducts prefills this key
            // for every listed product. An unknown id returns an empty string and is not cached.
            if (CachedItemExists(cacheKey) == false)
            {

                var ds = new DataSet();
                MsGpConnector.Instance.Connection.Execute = $"select PRODNAME from [{MsGpConnector.Instance.DynamicsDbName}].[dbo].[SC9000] where PRODID = {productId.ToString().Replace("'", "''")}";

                ds = MsGpConnector.Instance.Connection.FillDataSet();

                try
                {
                    CacheItem(cacheKey, ds.Tables[0].Rows[0]["PRODNAME"].ToString());
                }
                catch (Exception)
                {
                    return string.Empty;
                }
            }

            return (string)GetCachedItem(cacheKey);
        }

        /// <summary>
        /// Gets a list of the tables in a given product and wihtin a given series in this product.
        /// </summary>
        /// <param name="productId">The product ID number.</param>
        /// <param name="series">The series number.</param>
        /// <returns>Returns a table with the table nice name, technical name and physical name.</returns>
        public static DataTable GetTables(short productId, short series, SearchTypes type)
        {
            var ds = new DataSet();

            // DYNAMICS must be there i.e. the same production version on every Test Company for ExecuteSqlQuery() to work;
            MsGpConnector.Instance.Connection.Execute = $"select rtrim(TABLTECH) as TableTechnicalName,rtrim(TABLDESC) as Description,rtrim(TBLPHYSNM) as PhysicalName  from [{MsGpConnector.Instance.DynamicsDbName}].dbo.SC9001 where PRODID = {productId.ToString().Replace("'", "''")} AND Series_Number = {series.ToString().Replace("'", "''")}";

            ds = MsGpConnector.Instance.Connection.FillDataSet();

            // Nothing here is cached: every call queries SC9001. The physical names are rewritten
            // before filtering, so SyncGPTables compares data sources against names that already
            // carry the configured system database name.
            UpdateDynamicsDatabaseName(ds.Tables[0]);

            // Only the GetTableWithNoRecord search removes tables that already have a real-time
            // data source; GetAllTables keeps them.
            if (type == SearchTypes.GetTableWithNoRecord)
            {
                SyncGPTables(productId, series, ds);
            }

            // Sorting is the last step, after any rows have been removed.
            RoutineHelper.SortDataTable(ds.Tables[0], "Description");

            return ds.Tables[0];
        }

        /// <summary>
        /// Gets a nice table name with respect to the pyhysicl name.
        /// </summary>
        /// <param name="productId"></param>
        /// <param name="tablePhysicalName"></param>
        /// <returns></returns>
        public static string GetNiceTableName(short productId, string tablePhysicalName)
        {
            var ds = new DataSet();

            // DYNAMICS must be there i.e. the same production version on every Test Company for ExecuteSqlQuery() to work;
            MsGpConnector.Instance.Connection.Execute = $"select TABLDESC from [{MsGpConnector.Instance.DynamicsDbName}].[dbo].[SC9001] where TBLPHYSNM = '{tablePhysicalName.Replace("'", "''")}' and PRODID = {productId.ToString().Replace("'", "''")}";

            ds = MsGpConnector.Instance.Connection.FillDataSet();

            // Returns the TABLDESC of the first matching row, or an empty string when the physical
            // name and product match nothing.
            try
            {
                return ds.Tables[0].Rows[0]["TABLDESC"].ToString();
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Removes from the first table every row whose product, series and physical name match a
        /// saved MsGpRealTimeDataSource, using List.Contains with that type's equality. Column
        /// index 2 is PhysicalName because of the column order in the GetTables select.
        /// </summary>
        private static void SyncGPTables(short productId, short series, DataSet ds)
        {
            IList<MsGpRealTimeDataSource> dsources = EntityBase.GetList<MsGpRealTimeDataSource>();
            for (var i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                var r = ds.Tables[0].Rows[i];
                if (dsources.Contains(new MsGpRealTimeDataSource(productId, series, r[2].ToString().Trim())))
                {
                    ds.Tables[0].Rows.Remove(r);
                    // Removing a row shifts the later rows down by one, so i steps back to test
                    // the row that moved into this slot. Example: with rows A, B, C and B removed
                    // at i = 1, i goes back to 0, the loop adds 1, and C is checked next at index
                    // 1.
                    i--;
                }
            }
        }

        /// <summary>
        /// Get a table's fields with a respect to the product ID and the technical name of the table.
        /// </summary>
        /// <param name="productId"></param>
        /// <param name="tableTechnicalName"></param>
        /// <returns></returns>
        public static DataTable GetTableFields(short productId, string tableTechnicalName)
        {
            var ds = new DataSet();

            // DYNAMICS must be there i.e. the same production version on every Test Company for ExecuteSqlQuery() to work;
            MsGpConnector.Instance.Connection.Execute = $"select GPENTFLDNM as FieldName,GPENTFLDDC as FieldDescription  from [{MsGpConnector.Instance.DynamicsDbName}].[dbo].[SC9004] WHERE PRODID = {productId.ToString()} AND TABLTECH = '{tableTechnicalName.Trim().Replace("'", "''")}'";

            // Fields come from SC9004 for the product and the trimmed technical name. The result
            // is sorted by description and not cached, so the query builder runs this query each
            // time it asks for a table's fields.
            ds = MsGpConnector.Instance.Connection.FillDataSet();
            RoutineHelper.SortDataTable(ds.Tables[0], "FieldDescription");

            return ds.Tables[0];
        }

        private static DataTable GetProductSeriesListSchema()
        {
            return new DataTable("ProductSeriesList")
            {
                Columns =
                {
                    {"SeriesNumber", typeof (short)},
                    {"SeriesName", typeof (string)}
                }
            };
        }

        private static DataTable GetTableListSchema()
        {
            return new DataTable("TableList")
            {
                Columns =
                {
                    {"Description", typeof (string)},
                    {"TableTechnicalName", typeof (string)}
                }
            };
        }

        private static DataTable GetTableFieldListSchema()
        {
            return new DataTable("TableFieldList")
            {
                Columns =
                {
                    {"FieldDescription", typeof (string)},
                    {"FieldName", typeof (string)}
                }
            };
        }

        public static string GetPhysicalName(string resource, short productId)
        {
            var tableName = string.Empty;

            return tableName;
        }

        public static string GetTableOSName(string tableTechName, short productId)
        {
            var tableName = string.Empty;

            return tableName;
        }

        /// <summary>
        /// Looks up the company name for a trimmed INTERID. No try surrounds the row access, so an
        /// unknown id makes Rows[0] throw, and a null id makes Trim throw.
        /// </summary>
        public static string GetCompanyName(string interCompanyId)
        {
            DataSet ds = new DataSet();
            MsGpConnector.Instance.Connection.Execute = $"Select CMPNYNAM from [{MsGpConnector.Instance.DynamicsDbName}].[dbo].[SY01500] where INTERID = '{interCompanyId.Trim().Replace("'", "''")}'";
            ds = MsGpConnector.Instance.Connection.FillDataSet();
            return ds.Tables[0].Rows[0]["CMPNYNAM"].ToString().Trim();
        }

        /// <summary>
        /// Populates a combo box with all the products in it.
        /// </summary>
        /// <param name="cmb">The combobox that will have the field values in it.</param>
        public static void AddProductsToComboBox(ComboBox cmb)
        {
            // Clearing DataSource first drops the old binding before the new table is assigned.
            // ValueMember and DisplayMember are set after binding, and SelectedIndex -1 leaves
            // nothing chosen.
            cmb.DataSource = null;
            cmb.DataSource = GetProducts();
            cmb.ValueMember = "ProductId";
            cmb.DisplayMember = "ProductName";
            cmb.SelectedIndex = -1;
        }

        /// <summary>
        /// Populates a combo box with all the product series within a given product in it.
        /// </summary>
        /// <param name="productId">The product Id.</param>
        /// <param name="cmb">The combobox that will have the field values in it.</param>
        public static void AddProductSeriesToComboBox(short productId, ComboBox cmb)
        {
            cmb.DataSource = null;
            // Series numbers are the values and series names the text. The table comes from the
            // series cache, so choosing the same product again does not query.
            cmb.DataSource = GetProductSeries(productId);
            cmb.ValueMember = "SeriesNumber";
            cmb.DisplayMember = "SeriesName";
            cmb.SelectedIndex = -1;
        }

        /// <summary>
        /// Populates a combo box with all the tables within the product series in it.
        /// </summary>
        /// <param name="productId">The product Id.</param>
        /// <param name="series">The product series Id.</param>
        /// <param name="cmb">The combobox that will have the field values in it.</param>
        public static void AddTablesToComboBox(short productId, short series, ComboBox cmb)
        {
            cmb.DataSource = null;
            // Uses GetAllTables, so tables that already have a real-time data source are still
            // listed; this list is queried fresh each time.
            cmb.DataSource = GetTables(productId, series, SearchTypes.GetAllTables);
            cmb.ValueMember = "TableTechnicalName";
            cmb.DisplayMember = "Description";
            cmb.SelectedIndex = -1;
        }

        /// <summary>
        /// Uses the given meta data object to fill in the fields of that object for the query builder.
        /// </summary>
        public static void QueryBuilderGetFields(BaseMetadataProvider metadataProvider, MetadataObject metadataObject)
        {
            // Reads back what FillMetaDataContainer stored on the table: the product id text from
            // LongDescription, converted to a short, and the technical table name from
            // ShortDescription. Each field is added by its trimmed technical name, with its
            // trimmed description as the alternate name, which the builder uses because
            // UseAltNames is on.
            foreach (DataRow row in GetTableFields(Convert.ToInt16(metadataObject.LongDescription), metadataObject.ShortDescription).Rows)
            {
                MetadataField nf = metadataObject.Fields.AddField(row["FieldName"].ToString().Trim());
                nf.AltName = row["FieldDescription"].ToString().Trim();
            }
        }
        /// <summary>
        /// Replaces every occurrence of oldValue with newValue under the given comparison, so
        /// OrdinalIgnoreCase matches any letter case. After each replacement the search resumes
        /// just past the inserted text, so a newValue that contains oldValue is not replaced again.
        /// Example: replacing select with select top 5 in select a gives select top 5 a, and the
        /// search resumes at index 12, where nothing further matches.
        /// </summary>
        public static string ReplaceSelect(string stringValue, string oldValue, string newValue, StringComparison comparisonType)
        {
            var startIndex = 0;
            while (true)
            {
                startIndex = stringValue.IndexOf(oldValue, startIndex, comparisonType);

                if (startIndex == -1)
                    break;

                stringValue = stringValue.Substring(0, startIndex) + newValue + stringValue.Substring(startIndex + oldValue.Length);

                startIndex += newValue.Length;
            }
            return stringValue;
        }

        /// <summary>
        /// Uses the given query builder to fill in the meta data object as well as set particular properties on the query builder object.
        /// </summary>
        public static void SetupQueryBuilder(QueryBuilder queryBuilder)
        {
            // The builder is put in offline mode with no metadata provider while its container is
            // cleared and refilled from the catalog tables.
            queryBuilder.SyntaxProvider = new MSSQLSyntaxProvider();
            queryBuilder.UseAltNames = true;
            queryBuilder.OfflineMode = true;
            queryBuilder.QuoteAllIdentifiers = false;
            queryBuilder.MetadataProvider = null;

            // Caution: the BeginUpdate - EndUpdate commands are very important!!
            queryBuilder.MetadataContainer.BeginUpdate();
            // The try/finally makes EndUpdate run even when FillMetaDataContainer throws because
            // no products were found, so the container is not left inside an update.
            try
            {
                queryBuilder.MetadataContainer.Clear();
                FillMetaDataContainer(queryBuilder.MetadataContainer);
            }
            finally
            {
                queryBuilder.MetadataContainer.EndUpdate();
            }

            // Offline mode is turned off only after the tables are in place. The event provider is
            // attached then, and its GetFields handler loads a table's columns when the provider
            // raises GetFields for that table.
            queryBuilder.OfflineMode = false;

            var metadataProvider = new EventMetadataProvider();
            metadataProvider.GetFields += QueryBuilderGetFields;
            queryBuilder.MetadataProvider = metadataProvider;
        }

        /// <summary>
        /// Rewrites, in place, every PhysicalName that contains the literal, case-sensitive text
        /// DYNAMICS.dbo. so that it uses the configured system database name. For example, with a
        /// configured name of SYSDB, DYNAMICS.dbo.SY01500 becomes SYSDB.dbo.SY01500. The table must
        /// have a PhysicalName column.
        /// </summary>
        public static void UpdateDynamicsDatabaseName(DataTable table)
        {
            foreach (DataRow dr in table.Rows)
            {
                if (dr["PhysicalName"].ToString().Contains("DYNAMICS.dbo."))
                {
                    dr["PhysicalName"] = dr["PhysicalName"].ToString().Replace("DYNAMICS.dbo.", $"{MsGpConnector.Instance.DynamicsDbName}.dbo.");
                }
            }
        }

        /// <summary>
        /// Fills in a meta data container with the tables of all products and series.
        /// </summary>
        /// <param name="metaDataContainer"></param>
        public static void FillMetaDataContainer(MetadataContainer metaDataContainer)
        {
            var dtProducts = GetProducts();

            // A null product list means GetProducts found no rows in SC9000, and this exception
            // stops the query builder setup with a message for the user.
            if (dtProducts == null)
            {
                throw new Exception("Please run the system resource cache inside Great Plains before you setup a data source.");
            }

            // Products are walked in the order SortDataTable gives for ProductId, and series in
            // the order it gives for SeriesNumber. When two tables share a description, the first
            // one reached is the one registered.
            RoutineHelper.SortDataTable(dtProducts, "ProductId");
            foreach (DataRow dr in dtProducts.Rows)
            {
                var dtProductSeries = GetProductSeries(Convert.ToInt16(dr["ProductId"]));
                RoutineHelper.SortDataTable(dtProductSeries, "SeriesNumber");
                foreach (DataRow drProductSeries in dtProductSeries.Rows)
                {
                    var dtTables = GetTables(Convert.ToInt16(dr["ProductId"]), Convert.ToInt16(drProductSeries["SeriesNumber"]), SearchTypes.GetAllTables);
                    RoutineHelper.SortDataTable(dtTables, "TableTechnicalName");

                    UpdateDynamicsDatabaseName(dtTables);

                    foreach (DataRow template in dtTables.Rows)
                    {
                        var fieldName = string.Empty;
                        fieldName = template["PhysicalName"].ToString().Trim();
                        // Despite its name, fieldName holds the table name. The system database
                        // prefix is stripped so that system tables are added by bare name and
                        // qualified through the schema argument below.
                        fieldName = fieldName.Replace(MsGpConnector.Instance.DynamicsDbName + ".dbo.", string.Empty);

                        // Tables are keyed by description: a later table whose description is
                        // already in the container is skipped.
                        if (metaDataContainer.FindTableByAltName(template["Description"].ToString().Trim()) == null)
                        {
                            string PhysicalSchemaName = null;
                            // Only a series named system, in any case and after trimming, gets the
                            // system database as its physical schema; the other tables get a null
                            // schema.
                            if (drProductSeries["SeriesName"].ToString().Trim().ToLower() == "system")
                            {
                                PhysicalSchemaName = MsGpConnector.Instance.DynamicsDbName + ".dbo";
                            }

                            MetadataTable md = metaDataContainer.AddTable(string.Empty, fieldName, false, PhysicalSchemaName);

                            md.AltName = template["Description"].ToString().Trim();
                            // The product id and technical name are kept in LongDescription and
                            // ShortDescription because QueryBuilderGetFields reads them back to
                            // query the table's fields.
                            md.LongDescription = Convert.ToInt16(dr["ProductId"]).ToString();
                            md.ShortDescription = template["TableTechnicalName"].ToString().Trim();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Executes a given ad hoc sql statement in the database.
        /// </summary>
        /// <param name="sqlString">The sql statement that will execute.</param>
        public static void ExecuteSql(string sqlString, string companyId)
        {
            // The USE and the statement go as one batch, so the statement runs in the chosen
            // company database. A second USE then returns the shared connection to the connector's
            // current company. If the first batch throws, that switch back is not attempted.
            MsGpConnector.Instance.Connection.Execute = $"USE {QuoteIdentifier(companyId) + Environment.NewLine + sqlString}";
            MsGpConnector.Instance.Connection.ExecuteNonQuery();
            MsGpConnector.Instance.Connection.Execute = $"USE {QuoteIdentifier(MsGpConnector.Instance.InterCompanyId)}";
            MsGpConnector.Instance.Connection.ExecuteNonQuery();
        }

        /// <summary>
        /// Executes a given ad hoc sql statement in the database.
        /// </summary>
        /// <param name="connection">The connection string.</param>
        /// <param name="sql">The sql statement that will execute.</param>
        /// <param name="company">The database to use.</param>
        public static void ExecuteMssql(string connection, string sql, string company)
        {
            // Uses its own SqlConnection from the given connection string rather than the shared
            // connection. Both the connection and the command are disposed by the using blocks
            // even if ExecuteNonQuery throws. The database is chosen with a bracketed USE at the
            // start of the text.
            using (SqlConnection conn = new SqlConnection(connection))
            {
                using (SqlCommand cmd = new SqlCommand($"USE {QuoteIdentifier(company)} {Environment.NewLine}{sql}", conn))
                {
                    conn.Open();
                    cmd.ExecuteNonQuery();
                    conn.Close();
                }
            }
        }

        /// <summary>
        /// Follows the same USE-then-switch-back steps as ExecuteSql but returns the first result
        /// table. That table is taken before the switch back runs.
        /// </summary>
        public static DataTable ExecuteSqlDataTable(string sqlString, string companyId)
        {
            MsGpConnector.Instance.Connection.Execute = $"USE {QuoteIdentifier(companyId) + Environment.NewLine + sqlString}";
            var dt = MsGpConnector.Instance.Connection.FillDataSet().Tables[0];
            MsGpConnector.Instance.Connection.Execute = $"USE {QuoteIdentifier(MsGpConnector.Instance.InterCompanyId)}";
            MsGpConnector.Instance.Connection.ExecuteNonQuery();
            return dt;
        }

        /// <summary>
        /// Returns every result set of the batch instead of only the first.
        /// </summary>
        public static DataSet ExecuteSqlDataSet(string sqlString, string companyId)
        {
            MsGpConnector.Instance.Connection.Execute = $"USE {QuoteIdentifier(companyId) + Environment.NewLine + sqlString}";
            var ds = MsGpConnector.Instance.Connection.FillDataSet();
            MsGpConnector.Instance.Connection.Execute = $"USE {QuoteIdentifier(MsGpConnector.Instance.InterCompanyId)}";
            MsGpConnector.Instance.Connection.ExecuteNonQuery();
            return ds;
        }

        /// <summary>
        /// Runs a script in a company database by one of two routes, chosen by the connection type.
        /// For Dexterity connections, ChangeDB switches the shared connection, the script is sent
        /// alone as its own batch, and ChangeDB then switches back to the current company. Sending
        /// it alone keeps a USE out of its batch, which matters for a script starting with CREATE
        /// TRIGGER, since SQL Server requires that statement to begin its batch.
        /// </summary>
        public static void ExecuteCreateTriggers(string sqlString, string companyId)
        {
            if (MsGpConnector.Instance.Connection.ConnectionType == DataHelper.ConnectionTypes.Dexterity)
            {
                ChangeDB(companyId);
                MsGpConnector.Instance.Connection.Execute = sqlString;
                MsGpConnector.Instance.Connection.ExecuteNonQuery();
                ChangeDB(MsGpConnector.Instance.InterCompanyId);
            }
            else
            {
                // Otherwise a separate DataHelper is opened on a copy of the connection string
                // with its catalog swapped. The swap matches only the exact lowercase text initial
                // catalog= followed by the system database name. A connection string written any
                // other way is used unchanged, and the script runs in its own catalog.
                var tempConnection = MsGpConnector.Instance.Connection.ConnectionString.Replace(string.Format("initial catalog={0}", MsGpConnector.Instance.DynamicsDbName), string.Format("initial catalog={0}", companyId));
                using (var connection = new DataHelper(tempConnection))
                {
                    connection.Execute = sqlString;
                    connection.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Checks in the company database whether the named table has a non-identity MapId column
        /// whose max_length is 255 bytes; if not, MapId is altered to varchar(255). Because
        /// max_length counts bytes, an nvarchar(255) MapId reports 510 and is altered too. A table
        /// without a MapId column also returns no row, and the ALTER then fails with a SQL error.
        /// </summary>
        public static void TrackTableFormatCorrect(string trackTableName, string companyId)
        {
            var dt = ExecuteSqlDataTable($@"select distinct c.name as 'ColumnName', 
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
            where o.name = '{EscapeSqlValue(trackTableName)}' and c.is_identity = 0 and c.name = 'MapId' and c.max_length = 255", companyId);

            if (dt.Rows.Count == 0)
            {
                ExecuteSql($@"Alter Table {QuoteIdentifier(trackTableName)}
                        alter column MapId varchar(255)", companyId);
            }
        }

        /// <summary>
        /// Switches the shared connection's database with a bracketed USE. ExecuteCreateTriggers
        /// uses this to run a script in a company and then to switch back.
        /// </summary>
        public static void ChangeDB(string db)
        {
            MsGpConnector.Instance.Connection.Execute = $"USE {QuoteIdentifier(db)}";
            MsGpConnector.Instance.Connection.ExecuteNonQuery();
        }

        /// <summary>
        /// Reads the current user's required-field font settings from SY01400 in the system
        /// database and returns a two-element array: a Color at index 0 and a FontStyle at index 1.
        /// When the user has no row, both elements stay null. Colour code 1 gives black and 2 gives
        /// red, while any other code leaves the empty default Color. Style codes 1 to 4 give
        /// regular, bold, italic, and bold plus italic; any other code gives regular.
        /// </summary>
        public static object[] GetFont()
        {
            object[] font = new object[2];

            var dt = new DataTable();

            dt = ExecuteSqlDataTable("Select rtrim(Required_Fields_Font_Col) as Required_Fields_Font_Col, rtrim(Required_Fields_Font_Sty) as Required_Fields_Font_Sty from SY01400 where USERID = '" + EscapeSqlValue(MsGpConnector.Instance.UserId) + "'", MsGpConnector.Instance.DynamicsDbName);

            if (dt.Rows.Count > 0)
            {
                // Convert.ToInt32 throws if either column holds NULL, since DBNull does not
                // convert to an integer.
                var color = Convert.ToInt32(dt.Rows[0]["Required_Fields_Font_Col"]);
                var fontStyle = Convert.ToInt32(dt.Rows[0]["Required_Fields_Font_Sty"]);

                var fontColor = new System.Drawing.Color();

                if (color == 1)
                    fontColor = System.Drawing.Color.Black;
                if (color == 2)
                    fontColor = System.Drawing.Color.Red;

                var style = System.Drawing.FontStyle.Regular;

                if (fontStyle == 1)
                    style = System.Drawing.FontStyle.Regular;
                if (fontStyle == 2)
                    style = System.Drawing.FontStyle.Bold;
                if (fontStyle == 3)
                    style = System.Drawing.FontStyle.Italic;
                if (fontStyle == 4)
                    style = System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic;

                font[0] = fontColor;
                font[1] = style;
            }

            return font;

        }

        /// <summary>
        /// Creates a real-time record in the Great Plains database.
        /// </summary>
        /// <param name="productId"></param>
        /// <param name="realTimeId"></param>
        /// <param name="tableTechnicalName"></param>
        /// <param name="tablePhysicalName"></param>
        public static void CreateDexRealTimeRecord(int productId, string realTimeId, string tableTechnicalName, string tablePhysicalName, string intercompanyId, int triggerType, int eventType, string selection, string objectName)
        {

            // Inserts one SC9400 row in the system database by column position. The order is:
            // product id, realTimeId, objectName, table technical name, physical name, company id,
            // trigger type, event type, engine web service URL, selection. With no column list
            // given, this order must match the column order of SC9400, and objectName goes second
            // even though it is the last parameter. Text values have their quotes doubled.
            ExecuteSql(string.Format(" insert into SC9400 Select {0}, '{1}', '{2}', '{3}', '{4}', '{5}', '{6}', '{7}', '{8}', '{9}'", productId, EscapeSqlValue(realTimeId), EscapeSqlValue(objectName), EscapeSqlValue(tableTechnicalName), EscapeSqlValue(tablePhysicalName), EscapeSqlValue(intercompanyId), triggerType, eventType, EscapeSqlValue(Setup.Instance.WebserviceURL), selection.Replace("'", "''")), MsGpConnector.Instance.DynamicsDbName);
        }

        /// <summary>
        /// Removes a record for every company in Great Plains.
        /// </summary>
        /// <param name="realTimeId"></param>
        public static void RemoveDexRealTimeRecord(string realTimeId)
        {
            // Deletes every SC9400 row with this RealTimeId, whatever company it was registered
            // for.
            ExecuteSql($"Delete from SC9400 where RealTimeId = '{EscapeSqlValue(realTimeId)}'", MsGpConnector.Instance.DynamicsDbName);
        }

        /// <summary>
        /// Remove a record for only a certain company in Great Plains.
        /// </summary>
        /// <param name="realTimeId"></param>
        /// <param name="intercompanyId"></param>
        public static void RemoveDexRealTimeRecordForCompany(string realTimeId, string intercompanyId)
        {
            // Narrows the delete to one company by also matching INTERID.
            ExecuteSql($"Delete from SC9400 where RealTimeId = '{EscapeSqlValue(realTimeId)}' and INTERID = '{EscapeSqlValue(intercompanyId)}'", MsGpConnector.Instance.DynamicsDbName);
        }

        /// <summary>
        /// Opens a separate DataHelper on the old connector's connection string, switches it to
        /// that connector's system database, and deletes every SC9400 row there. This removes all
        /// real-time registrations for every id and company. The helper is disposed when the using
        /// block ends.
        /// </summary>
        public static void DeregisterAll(MsGpConnector oldConnector)
        {
            using (var connection = new DataHelper(oldConnector.ConnectionString))
            {
                connection.Execute = "Use " + QuoteIdentifier(oldConnector.DynamicsDbName);
                connection.ExecuteNonQuery();
                connection.Execute = "delete from SC9400";
                connection.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Builds an empty DataTable whose columns are the comma-separated names stored in TXTFIELD
        /// for the given list number, name and item name. Empty segments are skipped, so A,B,,C
        /// gives columns A, B and C. A repeated name makes Columns.Add throw
        /// DuplicateNameException. When no row matches, the table has no columns.
        /// </summary>
        public static DataTable GetSmartListData(int smartListNumber, string smartListName, string smartListFavoriteName)
        {
            var dt = ExecuteSqlDataTable($"Select TXTFIELD from SC9200 where SmartList_Number = '{smartListNumber}' and SmartList_Name = '{EscapeSqlValue(smartListName)}' and SmartList_Item_Name = '{EscapeSqlValue(smartListFavoriteName)}'", MsGpConnector.Instance.DynamicsDbName);
            var columnsTable = new DataTable();

            if (dt.Rows.Count > 0)
            {
                var columnNames = dt.Rows[0]["TXTFIELD"].ToString().Split(',');

                foreach (var item in columnNames)
                {
                    if (!string.IsNullOrEmpty(item))
                    {
                        var col = new DataColumn(item);
                        columnsTable.Columns.Add(col);
                    }
                }
            }

            return columnsTable;
        }

        /// <summary>
        /// Any error returns an empty DataTable with no columns instead of throwing.
        /// </summary>
        public static DataTable GetSmartLists()
        {
            var strSQL = $"select rtrim(SmartList_Number) as SmartList_Number, rtrim(SmartList_Name) as SmartList_Name, rtrim(SmartList_Item_Name) as SmartList_Item_Name from  SC9200";
            try
            {
                return ExecuteSqlDataTable(strSQL, MsGpConnector.Instance.DynamicsDbName);
            }
            catch
            {
                return new DataTable();
            }
        }

        public static void CreateSmartListMapLink(string mapId, int smartlistNumber, string smartListName, string smartListFavoriteName)
        {
            // Inserts a link row into SC9300 by column position: map id, list number, list name,
            // item name and the engine web service URL.
            ExecuteSql($"Insert into SC9300 select '{EscapeSqlValue(mapId)}', '{smartlistNumber}', '{EscapeSqlValue(smartListName)}', '{EscapeSqlValue(smartListFavoriteName)}', '{EscapeSqlValue(Setup.Instance.WebserviceURL)}'", MsGpConnector.Instance.DynamicsDbName);
        }

        public static void DeleteSmartListMapLink(string mapId)
        {
            // Removes every SC9300 link for the map id.
            ExecuteSql($"Delete from SC9300 where MAPID = '{EscapeSqlValue(mapId)}'", MsGpConnector.Instance.DynamicsDbName);
        }

        /// <summary>
        /// Writes the engine web-service settings into the single SC9101 row with SETUPKEY 1,
        /// inserting the row if it is absent and updating it otherwise. SC_CONFIG is set to an
        /// empty value in both cases. Any error is ignored.
        /// </summary>
        public static void UpdateEngineSetupValues()
        {
            // All four values switch together on whether the connector has a WebServiceUrl. If it
            // does, the domain, user and password also come from the connector, even when they are
            // empty. If not, all four come from the Setup defaults.
            var sc_domain = !string.IsNullOrEmpty(MsGpConnector.Instance.WebServiceUrl) ? (MsGpConnector.Instance.WebServiceDomain) : Setup.Instance.DefaultWebServiceDomain;
            var url = !string.IsNullOrEmpty(MsGpConnector.Instance.WebServiceUrl) ? (MsGpConnector.Instance.WebServiceUrl) : Setup.Instance.WebserviceURL;

            var username = !string.IsNullOrEmpty(MsGpConnector.Instance.WebServiceUrl) ? (MsGpConnector.Instance.WebServiceUsername) : Setup.Instance.DefaultWebServiceUser;
            var password = !string.IsNullOrEmpty(MsGpConnector.Instance.WebServiceUrl) ? (MsGpConnector.Instance.WebServicePassword) : Setup.Instance.DefaultWebServicePassword;


            var sb = new System.Text.StringBuilder();
            sb.AppendFormat("if not exists(select top 1 * from SC9101 where SETUPKEY = {0}) begin ", 1);
            sb.AppendFormat("insert SC9101(SETUPKEY, SC_DOMAIN, SC_USERNAME, SC_PASSWORD, URL, SC_CONFIG) values ('{0}','{1}','{2}','{3}','{4}','{5}') ", 1, EscapeSqlValue(sc_domain), EscapeSqlValue(username), EscapeSqlValue(password), EscapeSqlValue(url), string.Empty);
            sb.AppendFormat("end else begin ");
            sb.AppendFormat("update SC9101 set SC_DOMAIN = '{0}', SC_USERNAME = '{1}', SC_PASSWORD = '{2}', URL = '{3}', SC_CONFIG ='{4}' ", EscapeSqlValue(sc_domain), EscapeSqlValue(username), EscapeSqlValue(password), EscapeSqlValue(url), string.Empty);
            sb.AppendFormat("where SETUPKEY = {0} end", 1);

            try
            {
                ExecuteSql(sb.ToString(), MsGpConnector.Instance.DynamicsDbName);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Does exactly what UpdateEngineSetupValues does, by calling it.
        /// </summary>
        public static void CreateUpdateEngineSetupValues()
        {
            UpdateEngineSetupValues();
        }

        /// <summary>
        /// Builds an empty, typed DataTable describing the enabled fields of one SV90100 list, or
        /// returns null when the list has no enabled fields. Each column is named after the field's
        /// display name with spaces removed and typed through GetSmartViewDataType. Rows are read
        /// by position: the display name is at index 1 and the field type at index 2.
        /// </summary>
        public static DataTable GetSmartViewDataById(string smartListId)
        {
            var sb = new System.Text.StringBuilder();
            sb.AppendFormat("select Field_Number, Field_Display_Name, FIELDTYPE from SV90100 where Field_Enabled = 1 and SmartList_ID = '{0}'", EscapeSqlValue(smartListId));

            var dt = ExecuteSqlDataTable(sb.ToString(), MsGpConnector.Instance.DynamicsDbName);

            if (dt.Rows.Count <= 0)
            {
                return null;
            }

            var dtSmartViewData = new DataTable("SmartViewData");

            foreach (DataRow dr in dt.Rows)
            {
                var columnName = $"{dr[1].ToString().Replace(" ", "")}";

                // A name that is already taken gets the smallest free numeric suffix, counting up
                // from 1. Two fields called Doc Number become DocNumber and DocNumber1, and a
                // third becomes DocNumber2.
                if (dtSmartViewData.Columns.Contains(columnName))
                {
                    var i = 1;
                    var newColumnName = columnName + i.ToString();

                    while (dtSmartViewData.Columns.Contains(newColumnName))
                    {
                        i++;
                        newColumnName = columnName + i.ToString();
                    }

                    columnName = newColumnName;
                }

                // Type.GetType resolves these System type names without an assembly name because
                // the types live in the core library.
                dtSmartViewData.Columns.Add(new DataColumn(columnName, Type.GetType(GetSmartViewDataType(Convert.ToInt32(dr[2])))));
            }
            return dtSmartViewData;
        }

        /// <summary>
        /// Maps a numeric field type code to a .NET type name: 1 to Int32, 2 to Int64, 3 and 12 to
        /// DateTime, 4, 14, 15 and 17 to Decimal, and 6 to Boolean. Anything else maps to String,
        /// so unknown codes still give a usable column.
        /// </summary>
        public static string GetSmartViewDataType(int type)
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
        /// Returns the list name, at column index 1, of the first SV90000 row with this id, or an
        /// empty string when no row exists.
        /// </summary>
        public static string GetSmartViewListName(string smartListId)
        {
            var sb = new System.Text.StringBuilder();
            sb.AppendFormat("select SmartList_ID, SmartList_Name from SV90000 where SmartList_ID = '{0}'", EscapeSqlValue(smartListId));

            var dt = ExecuteSqlDataTable(sb.ToString(), MsGpConnector.Instance.DynamicsDbName);

            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0][1].ToString();
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns every SV90000 list with trimmed id and name, sorted by name in SQL. Unlike
        /// GetSmartLists, errors reach the caller.
        /// </summary>
        public static DataTable GetSmartViews()
        {
            var sb = new System.Text.StringBuilder();
            sb.AppendFormat("select rtrim(SmartList_ID) as SmartList_ID, rtrim(SmartList_Name) as SmartList_Name from SV90000 order by SmartList_Name");

            return ExecuteSqlDataTable(sb.ToString(), MsGpConnector.Instance.DynamicsDbName);
        }
    }
}
