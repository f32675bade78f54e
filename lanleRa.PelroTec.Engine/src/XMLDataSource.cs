/*
 * Supplies a data source that reads an XML file into a DataSet, with the rows coming from ReadXml
 * and the columns from ReadXmlSchema, and only the first table is used. The file path is saved in
 * table SC8007 under the parent map's MapId. SaveRecord stores apostrophes in the path as » and
 * Load turns them back. The database methods build their SQL from Parent.MapID, so Parent must be
 * set first, and query strings and query builders are not used.
 */
using System;
using System.Data;
using System.Xml.Serialization;
using System.IO;
using lanleRa.PelroTec.QueryBuilder;

namespace lanleRa.PelroTec.Engine
{
    [Entity("XML File", true)]
    public class XmlDataSource : BulkDataSource
    {
        /// <summary>
        /// XML file path; emptied by HandleDerivedSetup and filled by Load.
        /// </summary>
        private string _path;

        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }

        public XmlDataSource()
        {
        }

        public XmlDataSource(DataHelper dataHelper, int languageId) 
            : base(dataHelper, languageId)
        {
        }

        public XmlDataSource(Map map, DataHelper dataHelper, int languageID) 
            : base(dataHelper, languageID)
        {
            // Parent is set before DisplayExistingRecord because the SC8007 queries key on
            // Parent.MapID.
            Parent = map;
            DisplayExistingRecord();
        }

        public override void EntityExists()
        {
            DataSet l_DataSet = new DataSet();

            // Reset first so a map with no SC8007 row reports false.
            DisplayingExistingRecord = false;

            Connection.Execute = "SELECT DEX_ROW_ID FROM SC8007 WHERE MapId = '" + Parent.MapID.Trim().Replace("'", "''") + "'";
            l_DataSet = Connection.FillDataSet();

            if (l_DataSet.Tables[0].Rows.Count > 0)
            {
                DisplayingExistingRecord = true;
            }
        }

        public override bool BuildData(out DataTable table)
        {
            var ds = new DataSet();

            // ReadXml can create several tables from nested elements, but only the first is
            // returned; if none is created, Tables[0] throws.
            ds.ReadXml(_path);
            table =  ds.Tables[0];
            return true;
        }

        public override bool BuildSchema(out DataTable table, string queryString)
        {
            var ds = new DataSet();

            // Only the schema is read, so the table has columns but no rows; queryString is not
            // used.
            ds.ReadXmlSchema(_path);
            table = ds.Tables[0];
            return true;
        }

        public override void HandleDerivedSetup()
        {
            // Clears the path before base setup, so a new source fails CheckRequired until a file
            // is chosen.
            _path = string.Empty;
            base.HandleDerivedSetup();
        }

        public override string Serialise()
        {
            // XmlSerializer writes the public Path property, not the private field.
            var deserializer = new XmlSerializer(typeof(XmlDataSource));
            var sw = new StringWriter();

            deserializer.Serialize(sw, this);
            return sw.ToString();
        }

        public override void HandleDelete()
        {
            // MapID is trimmed and its apostrophes doubled to fit the quoted literal.
            Connection.Execute = "DELETE FROM SC8007 WHERE MapId = '" + Parent.MapID.Trim().Replace("'", "''") + "'";
            Connection.ExecuteNonQuery();
        }

        public override void Load()
        {
            DataSet l_DataSet = new DataSet();

            Connection.Execute = @" SELECT  MapId
			                                , Path FROM SC8007 WHERE MapId = '" + Parent.MapID.Trim().Replace("'", "''") + "'";
            l_DataSet = Connection.FillDataSet();

            if (l_DataSet.Tables[0].Rows.Count > 0)
            {
                DataRow row = l_DataSet.Tables[0].Rows[0];

                // Only the first row is read; » becomes an apostrophe again, and with no row _path
                // is left unchanged.
                _path = row["Path"].ToString().Trim().Replace("»", "'");
            }
        }

        public override void SaveRecord()
        {
            // The path is stored untrimmed, with each apostrophe replaced by » to match Load.
            Connection.Execute = @"EXECUTE [dbo].[E1_SC_UpdateSaveXMLDataSource] 
                                            @MapId = '" + Parent.MapID.Trim().Replace("'", "''") + "',@Path = '" + _path.Replace("'", "»") + @"'";
            Connection.ExecuteNonQuery();
        }

        public override void SetQueryBuilder(QueryBuilder.QueryBuilder queryBuilder)
        {
            // This source has no query builder.
            throw new NotSupportedException();
        }

        public override void QueryStringCustomLogic()
        {
        }

        public override bool ValidateQueryString()
        {
            return true;
        }

        public override string HandleDefaultQueryString()
        {
            return string.Empty;
        }

        public override bool BuildDataPreview(out DataTable table, int previewCount)
        {
            // previewCount is ignored; the whole first table is returned.
            BuildData(out table);
            return true;
        }

        public override bool CheckRequired()
        {
            // Null or empty fails; whitespace passes.
            if (_path == null || _path == string.Empty)
            {
                return false;
            }

            return true;
        }
    }
}
