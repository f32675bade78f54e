/*
 * Reads product, series, table and field metadata from the DYNAMICS system tables through a
 * DataHelper and returns it as sorted DataTables. These lookups feed three ComboBox binders and a
 * query builder. SetupQueryBuilder loads the tables of every product and series into the builder's
 * metadata container while offline, then switches it online with an event provider that fetches a
 * table's fields on demand. QueryBuilderGetFields reads back the product id and technical name
 * that FillMetaDataContainer stored on each table, so both must use the same properties.
 */
using System;
using System.Data;
using System.Windows.Forms;
using lanleRa.PelroTec.QueryBuilder;

namespace lanleRa.PelroTec.Engine
{
    public class GPQueryHelper
    {
        public enum SearchTypes
        {
            GetAllTables = 1,
            GetTableWithNoRecord = 2
        }

        /// <summary>
        /// Each query sets Execute on this shared helper and then fills a DataSet, so the two steps
        /// belong together on one instance.
        /// </summary>
        private DataHelper _helper;

        public GPQueryHelper(DataHelper helper)
        {
            _helper = helper;
        }

        /// <summary>
        /// Returns the columns ProductId and ProductName, sorted by name through
        /// RoutineHelper.SortDataTable.
        /// </summary>
        public DataTable GetProducts()
        {
            DataSet ds = new DataSet();
            _helper.Execute = "select PRODID as ProductId,PRODNAME as ProductName from DYNAMICS.dbo.SC9000";
            ds = _helper.FillDataSet();
            DataTable dt = ds.Tables[0];
            RoutineHelper.SortDataTable(dt, "ProductName");
            return dt;
        }

        /// <summary>
        /// DISTINCT keeps one row per series number and name for the product.
        /// </summary>
        public DataTable GetProductSeries(short productId)
        {
            DataSet ds = new DataSet();
            _helper.Execute = string.Format(
                   "select DISTINCT Series_Number as SeriesNumber,Series_Name as SeriesName from DYNAMICS.dbo.SC9002 where Resource_Type = 43 AND PRODID = {0}",
                   productId.ToString().Replace("'", "''"));
            ds = _helper.FillDataSet();
            RoutineHelper.SortDataTable(ds.Tables[0], "SeriesName");
            return ds.Tables[0];
        }

        public DataTable GetTables(short productId, short series, SearchTypes type)
        {
            DataSet ds = new DataSet();
            _helper.Execute = string.Format(
                "select TABLTECH as TableTechnicalName,TABLDESC as Description,TBLPHYSNM as PhysicalName  " +
                "from DYNAMICS.dbo.SC9001 where PRODID = {0} AND Series_Number = {1}",
                productId.ToString().Replace("'", "''"),series.ToString().Replace("'" , "''"));

            // With GetTableWithNoRecord the extra clause drops any table whose technical name
            // appears in SC30100; GetAllTables returns every table of the product and series. Rows
            // are sorted by Description.
            if (type == SearchTypes.GetTableWithNoRecord)
            {
                _helper.Execute = _helper.Execute + " and TABLTECH not in (Select TABLTECH from DYNAMICS.dbo.SC30100)";
            }

            ds = _helper.FillDataSet();
            RoutineHelper.SortDataTable(ds.Tables[0], "Description");
            return ds.Tables[0];
        }

        /// <summary>
        /// The technical name is trimmed and its quotes are doubled because it sits inside a string
        /// literal; the numeric product id is inserted as is.
        /// </summary>
        public DataTable GetTableFields(short productId, string tableTechnicalName)
        {
            DataSet ds = new DataSet();
            _helper.Execute = string.Format(
                "select GPENTFLDNM as FieldName,GPENTFLDDC as FieldDescription  " + 
                "from DYNAMICS.dbo.SC9004 WHERE PRODID = {0} AND TABLTECH = '{1}'",
                productId ,tableTechnicalName.Trim().Replace("'", "''"));
            ds = _helper.FillDataSet();
            RoutineHelper.SortDataTable(ds.Tables[0], "FieldDescription");
            return ds.Tables[0];
        }

        private static DataTable GetProductSeriesListSchema()
        {
            DataTable schema = new DataTable("ProductSeriesList");
            schema.Columns.Add("SeriesNumber", typeof(Int16));
            schema.Columns.Add("SeriesName", typeof(string));
            return schema;
        }

        private static DataTable GetTableListSchema()
        {
            DataTable schema = new DataTable("TableList");
            schema.Columns.Add("Description", typeof(string));
            schema.Columns.Add("TableTechnicalName", typeof(string));
            return schema;
        }

        private static DataTable GetTableFieldListSchema()
        {
            DataTable schema = new DataTable("TableFieldList");
            schema.Columns.Add("FieldDescription", typeof(string));
            schema.Columns.Add("FieldName", typeof(string));
            return schema;
        }

        public string GetPhysicalName(string resource,Int16 productId)
        {
            return string.Empty;
        }

        public string GetTableOSName(string tableTechName, Int16 productId)
        {
            return string.Empty;
        }

        /// <summary>
        /// Takes the first matching row; if no company has this INTERID, Rows[0] throws
        /// IndexOutOfRangeException.
        /// </summary>
        public string GetCompanyName(string interCompanyId)
        {
            DataSet ds = new DataSet();
            _helper.Execute = "Select CMPNYNAM from DYNAMICS.dbo.SY01500 where INTERID = '" + interCompanyId.Trim().Replace("'", "''") + "'";
            ds = _helper.FillDataSet();

            DataRow dr = ds.Tables[0].Rows[0];

            return dr["CMPNYNAM"].ToString().Trim();

        }

        /// <summary>
        /// Clears DataSource before rebinding, and SelectedIndex -1 leaves nothing selected after
        /// the rebind; the other two binders follow the same steps.
        /// </summary>
        public void AddProductsToComboBox(ComboBox cmb)
        {
            cmb.DataSource = null;
            cmb.DataSource = this.GetProducts();
            cmb.ValueMember = "ProductId";
            cmb.DisplayMember = "ProductName";
            cmb.SelectedIndex = -1;
        }

        public void AddProductSeriesToComboBox(Int16 productId, ComboBox cmb)
        {
            cmb.DataSource = null;
            cmb.DataSource = this.GetProductSeries(productId);
            cmb.ValueMember = "SeriesNumber";
            cmb.DisplayMember = "SeriesName";
            cmb.SelectedIndex = -1;
        }

        public void AddTablesToComboBox(Int16 productId, Int16 series, ComboBox cmb)
        {
            cmb.DataSource = null;
            cmb.DataSource = this.GetTables(productId, series, SearchTypes.GetAllTables);
            cmb.ValueMember = "TableTechnicalName";
            cmb.DisplayMember = "Description";
            cmb.SelectedIndex = -1;
        }

        /// <summary>
        /// Handles the provider's GetFields event. LongDescription holds the product id and
        /// ShortDescription the table's technical name, both set in FillMetaDataContainer, and each
        /// field is added by its name with its description as AltName. A LongDescription that is
        /// not a number makes Convert.ToInt16 throw.
        /// </summary>
        public void QueryBuilderGetFields(BaseMetadataProvider metadataProvider, MetadataObject metadataObject)
        {
            DataTable dt = this.GetTableFields(Convert.ToInt16(metadataObject.LongDescription), metadataObject.ShortDescription);

            foreach (DataRow dr in dt.Rows)
            {
                MetadataField f = metadataObject.Fields.AddField(dr["FieldName"].ToString().Trim());
                f.AltName = dr["FieldDescription"].ToString().Trim();
            }
        }

        public void SetupQueryBuilder(lanleRa.PelroTec.QueryBuilder.QueryBuilder queryBuilder)
        {
            queryBuilder.UseAltNames = true;
            queryBuilder.OfflineMode = true;
            queryBuilder.QuoteAllIdentifiers = false;
            queryBuilder.MetadataProvider = null;
      
            
            // BeginUpdate and EndUpdate bracket the reload, and the finally block runs EndUpdate
            // even if a query fails.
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

            // Once the container is filled, offline mode is turned off and fields come lazily
            // through the event provider.
            queryBuilder.OfflineMode = false;
            EventMetadataProvider provider = new EventMetadataProvider();
            provider.GetFields += new GetFieldNamesEventHandler(QueryBuilderGetFields);
            queryBuilder.MetadataProvider = provider;
        }

        /// <summary>
        /// Walks products, then each product's series, then each series' tables, running one table
        /// query per series.
        /// </summary>
        public void FillMetaDataContainer(MetadataContainer metaDataContainer)
        {
            DataTable products = this.GetProducts();
            RoutineHelper.SortDataTable(products, "ProductId");
            foreach (DataRow dr in products.Rows)
            {
                DataTable seriesList = this.GetProductSeries(Convert.ToInt16(dr["ProductId"]));
                RoutineHelper.SortDataTable(seriesList, "SeriesNumber");
                foreach (DataRow dr2 in seriesList.Rows)
                {
                    DataTable tables = this.GetTables(Convert.ToInt16(dr["ProductId"]),
                        Convert.ToInt16(dr2["SeriesNumber"]), SearchTypes.GetAllTables);
                    RoutineHelper.SortDataTable(tables, "TableTechnicalName");

                    foreach (DataRow dr3 in tables.Rows)
                    {
                        string schemaName = string.Empty;
                        schemaName = dr3["PhysicalName"].ToString().Trim();
                   
                        // Tables are matched by description, so a later table with the same
                        // description in another product or series is skipped.
                        MetadataTable t = metaDataContainer.FindTableByAltName(dr3["Description"].ToString().Trim());
                          
                            if (t == null)
                            {
                                String schema = null;
                                // Only series named System, in any letter case, give their tables
                                // the DYNAMICS.dbo schema; all others pass a null schema.
                                if (dr2["SeriesName"].ToString().Trim().ToLower() == "system")
                                {
                                    schema = "DYNAMICS.dbo";
                                }

                                MetadataTable t2 = metaDataContainer.AddTable(string.Empty, schemaName,false,schema);
                                t2.AltName = dr3["Description"].ToString().Trim();
                                // The product id and technical name are stored here so
                                // QueryBuilderGetFields can read them back.
                                t2.LongDescription = Convert.ToInt16(dr["ProductId"]).ToString();
                                t2.ShortDescription = dr3["TableTechnicalName"].ToString().Trim();
                            }
                        }
                }
            }
        }
    }
}
