/*
 * Joins the output of several other data sources with one SQL query. BuildData runs every item's
 * linked source and loads each result into a temp table through DataSetQueryHelper under the
 * item's name. It then runs QueryText after runtime-variable substitution and returns the single
 * result table. SetQueryBuilder registers the items as tables in the query designer, and
 * QueryBuilderGetFields fills in their columns from the linked sources' schemas. Most other
 * overrides either forward to each item's linked source or return fixed values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using System.Web.Script.Serialization;
using lanleRa.PelroTec.Engine.Import;
using lanleRa.PelroTec.Engine.Online;
using lanleRa.PelroTec.Engine.QueryBuilder;

namespace lanleRa.PelroTec.Engine
{
    [DataContract, DataSource("Multi Data Source", true, false, false, "multi_source.png")]
    public class MultiDataSource : BulkDataSourceBase
    {
        private IList<MultiDataSourceItem> _items;
        /// <summary>
        /// The item being loaded during BuildData, kept so an exception can name the failing
        /// source. It is null while the joined query runs.
        /// </summary>
        private MultiDataSourceItem _currentItemForFail;
     
        /// <summary>
        ///     List of data sources within the data source
        /// </summary>
        [DataMember]
        public IList<MultiDataSourceItem> MultiDataSourceItems
        {
            get { return _items; }
            set { _items = value; }
        }

        public MultiDataSource()
        {
           
        }

        public MultiDataSource(Map map)
        {
            Map = map;
        }

        public override bool CheckRequired()
        {
            // An empty query throws with a user message instead of returning false. With a query
            // present, the source is complete only when at least one item exists.
            if (QueryText == string.Empty)
                throw new Exception(
                    "Please select 'Modify' and enter a query before adding a key field.");

            if (_items.Count > 0 && QueryText != string.Empty)
                return true;

            return false;
        }

        /// <summary>
        /// This overrode is in place for when the class is serialized/deserialized, the constructor does not get called,
        /// so this is one way to get around it.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            // Replaces any existing list with an empty one, so it must run before items are added.
            _items = new List<MultiDataSourceItem>();
            base.HandleDerivedSetup();
        }

        #region Overridden Properties

        public override bool AllowModify
        {
            get { return true; }
        }

        public override bool AllowConnectionClose
        {
            get { return false; }
        }

        public override bool AllowLocal
        {
            get { return false; }
        }

        #endregion

        #region Overridden Public Methods

        public override bool BuildData(out DataTable table)
        {
            // The helper's Dispose at the end of this block rolls back and drops every temp table.
            // The returned table is already filled into memory, so it stays usable.
            using (DataSetQueryHelper helper = new DataSetQueryHelper())
            {
                try
                {
                    foreach (MultiDataSourceItem item in this.MultiDataSourceItems)
                    {
                        _currentItemForFail = item;
                        //grab the data of any data sources to be linked
                        DataTable tmp;
                        item.LinkedDataSource.BuildData(out tmp);

                        //assign it the name of the object
                        tmp.TableName = RoutineHelper.ReplaceInvalidColumnName(item.Name);

                        //create the table in sql spoc and populate the data
                        helper.AddTableToSql(tmp);
                        helper.AddDataToSql(tmp);
                    }
                    // Cleared so that a failure in the joined query itself is reported without a
                    // source name.
                    _currentItemForFail = null;

                    string query = QueryStringCustomLogic(this.QueryText);

                    table = helper.GetDataFromQuery(query);

                    RoutineHelper.ReplaceInvalidColumnName(table);
                }
                catch (Exception ex)
                {
                    if (_currentItemForFail != null)
                    {
                        // For example, an item named Orders that fails gives "Failed to get data
                        // from multiple sources: Data Source Orders - " followed by the inner
                        // message.
                        throw new Exception(string.Format("Failed to get data from multiple sources: Data Source {0} - {1} ", _currentItemForFail.Name, ex.Message));
                    }
                    else
                    {
                        throw new Exception("Failed to get data from multiple sources: " + ex.Message);
                    }
                }
            }
            return true;
        }

        public override bool BuildDataPreview(out DataTable table)
        {
            // Preview and schema both run the complete BuildData over every linked source;
            // BuildSchema does not read its queryString argument.
            BuildData(out table);
            return true;
        }

        public override void HandleRunComplete(DataTable data, DataTable errorTable)
        {
            return;
        }

        public override bool BuildSchema(out DataTable table, string queryString)
        {
            BuildData(out table);
            return true;
        }

        public override string QueryStringCustomLogic(string query)
        {
            // Replaces each runtime variable name with its value, one after another. For example,
            // a variable @Region with value West turns WHERE Region = '@Region' into WHERE Region
            // = 'West'. Longer names are replaced first, so a name contained inside another name
            // does not alter the longer one.
            return Map.RuntimeVariables.Aggregate(query, (current, globalVariable) => current.Replace(globalVariable.Name, globalVariable.Value));
        }

        public override void SetQueryBuilder(QueryBuilder.QueryBuilder queryBuilder)
        {
            queryBuilder.SyntaxProvider = new MSSQLSyntaxProvider();
            queryBuilder.UseAltNames = true;
            queryBuilder.OfflineMode = true;
            queryBuilder.QuoteAllIdentifiers = false;
            queryBuilder.MetadataProvider = null;

            queryBuilder.MetadataContainer.BeginUpdate();
            try
            {
                foreach (MultiDataSourceItem item in MultiDataSourceItems)
                {
                    // Each item is registered under its bracketed name with spaces removed, so
                    // Sales Orders becomes [SalesOrders], while the alt name keeps the original
                    // for display. QueryBuilderGetFields matches on the same space-stripped form.
                    queryBuilder.MetadataContainer.AddTable("", string.Format("[{0}]", item.Name.Replace(" ", "")), false, null).AltName = item.Name; ;
                }
            }
            finally
            {
                queryBuilder.MetadataContainer.EndUpdate();
            }

            queryBuilder.OfflineMode = false;
            queryBuilder.MetadataProvider = new EventMetadataProvider();
            queryBuilder.UnionNavBarVisible = false;
            queryBuilder.CriteriaListOptions.AggregateColumnWidth = 0;
            queryBuilder.CriteriaListOptions.GroupingColumnWidth = 0;
            queryBuilder.CriteriaListOptions.GroupingTypeColumnWidth = 0;
            queryBuilder.CriteriaListOptions.SortOrderColumnWidth = 0;
            queryBuilder.CriteriaListOptions.SortTypeColumnWidth = 0;
            queryBuilder.AllowSelectTop = false;

            // This provider is the last one assigned, and its GetFields event supplies the columns
            // for the tables added above.
            var provider = new EventMetadataProvider();
            provider.GetFields += QueryBuilderGetFields;

            queryBuilder.MapDetails = string.Format("Map: {0} - {1}", this.Map.Id, this.Map.MapDescription);
            queryBuilder.MetadataProvider = provider;
        }

        private void QueryBuilderGetFields(BaseMetadataProvider metadataprovider, MetadataObject metadataobject)
        {
            // Matches the qualified name with or without surrounding brackets. First throws if no
            // item matches.
            var item =
                MultiDataSourceItems.Where(t => t.Name.Replace(" ", "") == metadataobject.FullName.QualifiedName || t.Name.Replace(" ", "") == metadataobject.FullName.QualifiedName.Replace("[", "").Replace("]", "")).First();

            DataTable tblStructure;

            // Columns come from the linked source's own schema call with its own query, not from
            // running the combined query.
            item.LinkedDataSource.BuildSchema(out tblStructure, item.LinkedDataSource.QueryText);

            foreach (System.Data.DataColumn col in tblStructure.Columns)
            {
                ((MetadataTable)metadataobject).Fields.AddField(RoutineHelper.ReplaceInvalidColumnName(col.ColumnName)).AltName = col.ColumnName;
            }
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
            return _items.Count > 0;
        }

        public override void   ValidateImportDataSource(bool isImport)
        {
            return;
        }

        public override void ValidateExportDataSource()
        {
            return;
        }

        public override List<InvalidTenant> ValidateDataSource()
        {
            return new List<InvalidTenant>();
        }

        public override IList<TenantBase> GetDataSourceTenants()
        {
            IList<TenantBase> results = new List<TenantBase>();
            foreach (MultiDataSourceItem item in MultiDataSourceItems)
            {
                foreach (var sourceTenant in item.LinkedDataSource.GetDataSourceTenants())
                {
                    // Tenants are merged across items without duplicates, compared with Equals, in
                    // the order they are first seen.
                    if (!results.Any(t => t.Equals(sourceTenant)))
                        results.Add(sourceTenant);
                }
            }

            return results;
        }

        public override string GetDataSourceDetails()
        {
            return string.Empty;
        }

        public override string GetDataSourceJson()
        {
            JavaScriptSerializer jss = new JavaScriptSerializer();
            return jss.Serialize(new MultiDataSourceModel(this));
        }

        public override string GetDataSourceDetailUrl()
        {
            return "../../Engine/MultiDataSource";
        }

        public override void UpdateDataSourceJson(string source)
        {
        }

        public override void UpdateDataSourceTenants(IList<InvalidTenant> tenants)
        {
            foreach (var item in MultiDataSourceItems)
            {
                item.LinkedDataSource.UpdateDataSourceTenants(tenants);
            }
        }

        public override void UpdateDataSource(List<ImportMapping> mapping)
        {
        }

        public override void UpdateDataSource(InvalidImportObject invalidImportObject)
        {
        }

        public override void Dispose()
        {
            // Disposes each linked source before the base class. _items must already be set by
            // HandleDerivedSetup or the property.
            foreach (var item in _items)
            {
                item.LinkedDataSource.Dispose();
            }
            base.Dispose();
        }

        public override IList<MapVariable> GetUsedDataSourceGlobalVariables()
        {
            IList<MapVariable> mapVariablesUsed = new List<MapVariable>();
            foreach (var item in MultiDataSourceItems)
            {
                foreach (var variable in item.LinkedDataSource.GetUsedDataSourceGlobalVariables())
                {
                    // There is no duplicate check, so a variable used by two items appears twice
                    // in the result.
                    mapVariablesUsed.Add(variable);
                }
                
            }

            return mapVariablesUsed;
        }

        #endregion
    }
}
