/*
 * Exposes an InfoPath schema file path as a read-only bulk source. BuildSchema, BuildData and
 * BuildDataPreview all pass the stored path to RoutineHelper.FillTableFromXSD, so schema, preview
 * and import get the same table. The path is the only state. HandleDerivedSetup clears it, and
 * CheckRequired then fails until Path is set again. The validation and update hooks do nothing,
 * and GetDataSourceJson serializes a model built from this instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Runtime.Serialization;
using System.Web.Script.Serialization;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Import;
using lanleRa.PelroTec.Engine.QueryBuilder;

namespace lanleRa.PelroTec.Connectors.Generic
{
    /// <summary>
    /// Provides a Source integration with InfoPath.
    /// </summary>
    [DataContract]
    [DataSource("InfoPath XSD", true, false, false, "infopath_source.png")]
    public class InfoPathDataSource : BulkDataSourceBase
    { 
        //Members
        private string _path;

        //Properties
        [DataMember]
        public virtual string Path
        {
            get { return _path; }
            set { _path = value; }
        }

        /// <summary>
        /// These flags mark the source as read-only: it cannot be modified, its connection is never
        /// closed, and it may be used locally.
        /// </summary>
        public override bool AllowModify
        {
            get { return false; }
        }

        public override bool AllowConnectionClose
        {
            get { return false; }
        }

        public override bool AllowLocal
        {
            get { return true; }
        }

        public InfoPathDataSource()
        { }

        public InfoPathDataSource(Map map)
        {
            this.Map = map;
        }

        /// <summary>
        /// Always returns true. The table comes only from the schema file at _path.
        /// </summary>
        public override bool BuildData(out DataTable table)
        {
            table = RoutineHelper.FillTableFromXSD(_path);

            return true;
        }

        /// <summary>
        /// queryString is ignored, so the schema table matches the data table exactly.
        /// </summary>
        public override bool BuildSchema(out DataTable table, string queryString)
        {
            table = RoutineHelper.FillTableFromXSD(_path);

            return true;
        }

        public override void ValidateImportDataSource(bool isImport)
        { }

        public override void ValidateExportDataSource()
        { }

        /// <summary>
        /// Always returns an empty list, so this source never reports invalid tenants.
        /// </summary>
        public override List<InvalidTenant> ValidateDataSource()
        {
            return new List<InvalidTenant>();
        }

        public override string GetDataSourceDetails()
        {
            return "Infopath file path: " + this.Path;
        }

        public override void UpdateDataSource(List<ImportMapping> mapping)
        { }

        public override void UpdateDataSource(InvalidImportObject invalidImportObject)
        { }

        public override void HandleDerivedSetup()
        {
            // Clearing the path before base setup makes a freshly set-up source fail
            // CheckRequired.
            _path = string.Empty;

            base.HandleDerivedSetup();
        }

        public override bool CheckRequired()
        {
            // Both null and empty count as missing, while a whitespace-only path such as " "
            // passes.
            if (_path == String.Empty || _path == null)
                return false;

            return true;
        }

        public override bool RequiredForModify()
        {
            return false;
        }


        public override bool ValidateQueryString()
        {
            return true;
        }

        public override string HandleDefaultQueryString()
        {
            return String.Empty;
        }

        #region MTM Methods
        public override string GetDataSourceJson()
        {
            var serializer = new JavaScriptSerializer();
            // Serializes an InfoPathDataSourceModel snapshot rather than this instance.
            return serializer.Serialize(new InfoPathDataSourceModel(this));
        }

        public override string GetDataSourceDetailUrl()
        {
            return "../../Generic/InfoPathDataSource";
        }

        public override void UpdateDataSourceJson(string source)
        { }

        public override System.Boolean BuildDataPreview(out DataTable table)
        {
            // The boolean from BuildData is discarded, so the preview always reports success.
            this.BuildData(out table);
            return true;
        }

        public override void HandleRunComplete(DataTable data, DataTable errorTable)
        { }

        #endregion MTM Methods

        public override IList<TenantBase> GetDataSourceTenants()
        {
            throw new NotImplementedException();
        }

        public override void SetQueryBuilder(QueryBuilder queryBuilder)
        {
            throw new NotImplementedException();
        }

        public override void UpdateDataSourceTenants(IList<InvalidTenant> tenants)
        {
            throw new NotImplementedException();
        }
    }
}
