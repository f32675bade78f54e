/*
 * Imports an XML file as a single table. Path is the only serialized setting; BuildData and
 * BuildSchema read that file through a DataSet and return its first table, and BuildDataPreview
 * reuses BuildData. Most tenant, mapping and query builder operations do nothing or throw
 * NotSupportedException, and the source reports itself as local and not modifiable.
 * GetDataSourceJson serializes an XmlDataSourceModel built from the instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.Serialization;
using System.Web.Script.Serialization;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Import;
using lanleRa.PelroTec.Engine.QueryBuilder;

namespace lanleRa.PelroTec.Connectors.Generic
{
    [DataContract]
    [DataSource("XML File", true, false, false, "xml_source.png")]
    public class XmlDataSource : BulkDataSourceBase
    {
        #region Properties

        private string _path;

        /// <summary>
        /// DataMember keeps the path when the source is serialized as a data contract; it is the
        /// only member in this class that is marked.
        /// </summary>
        [DataMember]
        public virtual string Path
        {
            get { return _path; }
            set { _path = value; }
        }

        public override bool AllowModify
        {
            get { return false; }
        }

        public override bool AllowConnectionClose { get { return false; } }

        public override bool AllowLocal
        {
            get { return true; }
        }
        #endregion

        #region Constructors

        public XmlDataSource()
        { }

        /// <summary>
        /// Constructor for loading the Data Source
        /// </summary>
        /// <param name="map">Map</param>
        public XmlDataSource(Map map)
        {
            // Only the map is set; Path stays null until assigned, so CheckRequired reports false.
            this.Map = map;
        }

        #endregion

        #region Methods

        #region Data Source Methods
        /// <summary>
        /// Reads the xml file into a table
        /// </summary>
        /// <param name="table">Total records</param>
        /// <returns>True as success or false as failure</returns>
        public override bool BuildData(out DataTable table)
        {
            // ReadXml infers tables from the nested element structure, and only Tables[0] is
            // returned, so a file that yields several related tables loses the rest; a file that
            // yields no table makes the indexer throw. The method never returns false, so failures
            // surface as exceptions.
            var tempDs = new DataSet();
            tempDs.ReadXml(_path);
            table = tempDs.Tables[0];
            return true;
        }

        public override bool BuildSchema(out DataTable table, string queryString)
        {
            var tempDs = new DataSet();
            // Reads a schema from the same file, so the returned table carries columns and no
            // rows.
            tempDs.ReadXmlSchema(_path);
            table = tempDs.Tables[0];
            return true;
        }

        /// <summary>
        /// Validates the Data Source when importing
        /// </summary>
        /// <param name="isImport">What function is going to call this function</param>
        public override void ValidateImportDataSource(bool isImport)
        {
        }

        /// <summary>
        /// Validates the Data Source when exporting
        /// </summary>
        public override void ValidateExportDataSource()
        {
        }

        /// <summary>
        /// Performs validation on the data source and returns a list of Tenants that need to be fixed
        /// </summary>
        /// <returns>List of Tenants that require updating</returns>
        public override List<InvalidTenant> ValidateDataSource()
        {
            // Always reports nothing to fix.
            return new List<InvalidTenant>();
        }

        /// <summary>
        /// Returns the list of tenants from this Data Source
        /// </summary>
        /// <returns>List of Tenants</returns>
        public override System.Collections.Generic.IList<TenantBase> GetDataSourceTenants()
        {
            // Tenant lookup is not supported; callers get NotSupportedException, as they do from
            // UpdateDataSourceTenants and SetQueryBuilder.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Builds a description string of the datasource
        /// </summary>
        /// <returns>A string describing the data source</returns>
        public override string GetDataSourceDetails()
        {
            return "Xml file path: " + this.Path;
        }

        /// <summary>
        /// Updates the Tenants in the data source
        /// </summary>
        /// <param name="tenants">List of Tenants that require updating</param>
        public override void UpdateDataSourceTenants(IList<InvalidTenant> tenants)
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Updates the Data Source with the new field mappings
        /// </summary>
        /// <param name="mapping">List of new ImportMapping</param>
        public override void UpdateDataSource(List<ImportMapping> mapping)
        {
            return;
        }

        /// <summary>
        /// Update the Data Source with the new field mappings
        /// </summary>
        /// <param name="invalidImportObject">ImportObject containing field information from an InvalidImportRecord</param>
        public override void UpdateDataSource(InvalidImportObject invalidImportObject)
        {
        }

        /// <summary>
        /// Sets up a Derrived Data Source, called by the Import/Export Wizard pages
        /// </summary>
        public override void HandleDerivedSetup()
        {
            // Path is cleared before the base setup runs, so a derived source starts with no file
            // and fails CheckRequired until one is chosen.
            this._path = string.Empty;
            base.HandleDerivedSetup();
        }

        /// <summary>
        /// Assigns the query builder
        /// </summary>
        /// <param name="queryBuilder"></param>
        public override void SetQueryBuilder(QueryBuilder queryBuilder)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Validates the queryString property
        /// </summary>
        /// <returns>True if valid queryString, false otherwise</returns>
        public override bool ValidateQueryString()
        {
            return true;
        }

        public override string HandleDefaultQueryString()
        {
            // Always empty; reading the file uses no query.
            return string.Empty;
        }

        /// <summary>
        /// Gets total records from data view
        /// </summary>
        /// <param name="table">Data Table reference</param>
        /// <returns>True or false</returns>
        public override bool BuildDataPreview(out DataTable table)
        {
            // The preview reads the whole file with no row limit, and it returns true whatever
            // BuildData returns.
            this.BuildData(out table);

            return true;
        }
        #endregion

        #region Date Source Pdd Setup

        public override bool CheckRequired()
        {
            // True only when a path is set; null and empty both fail.
            return !(_path == null || _path == string.Empty);
        }

        /// <summary>
        /// XML Source is not allowed to be modified after its created.
        /// </summary>
        /// <returns>False.</returns>
        public override bool RequiredForModify()
        {
            // Paired with AllowModify returning false, so the source never asks for modify-time
            // fields.
            return false;
        }

        #endregion

        public override void HandleRunComplete(DataTable data, DataTable errorTable)
        {
        }

        /// <summary>
        /// Serializes the data source to a json string
        /// </summary>
        /// <returns>json string</returns>
        public override string GetDataSourceJson()
        {
            var javaScriptSerializer = new JavaScriptSerializer();
            // Serializes a model built from this instance rather than the instance itself, so only
            // what XmlDataSourceModel copies appears in the JSON.
            return javaScriptSerializer.Serialize(new XmlDataSourceModel(this));
        }

        /// <summary>
        /// Function to get Data Source Url from the server
        /// </summary>
        /// <returns>Data Source detail url</returns>
        public override string GetDataSourceDetailUrl()
        {
            // A fixed relative URL, the same for every instance.
            return "../../Generic/XmlDataSource";
        }

        public override void UpdateDataSourceJson(string source)
        {
        }

        #endregion
    }
}
