/*
 * Supplies a data source whose rows and columns both come from an XSD file at a stored path, with
 * that path saved in table SC8009 under the parent map's MapId. Load, SaveRecord, HandleDelete and
 * EntityExists all build SQL from Parent.MapID, so Parent must be set before any of them runs.
 * SaveRecord stores each apostrophe in the path as », and Load turns it back, so a path
 * round-trips unchanged. Any query string is ignored, and no query builder is offered.
 */
using System;
using System.Data;
using System.Xml.Serialization;
using System.IO;
using lanleRa.PelroTec.QueryBuilder;


namespace lanleRa.PelroTec.Engine
{
    [Entity("Info Path XSD", true)]
    public class InfoPathDataSource : BulkDataSource
    {
        /// <summary>
        /// XSD file path; HandleDerivedSetup resets it to empty, Load fills it from SC8009, and
        /// Path exposes it to the serializer.
        /// </summary>
        private string _path;

        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }

        public InfoPathDataSource()
        {
        }

        public InfoPathDataSource(DataHelper dataHelper, int languageId) 
            : base(dataHelper, languageId)
        {
        }

        /// <summary>
        /// Parent is assigned before DisplayExistingRecord because every database method here reads
        /// Parent.MapID.
        /// </summary>
        public InfoPathDataSource(Map map, DataHelper dataHelper, int languageID)
            : base(dataHelper, languageID)
        {
            Parent = map;
            DisplayExistingRecord();
        }

        /// <summary>
        /// Reads the same XSD as BuildSchema, so data and schema come back as the same table.
        /// </summary>
        public override bool BuildData(out DataTable table)
        {
            table = RoutineHelper.FillTableFromXSD(_path);
            return true;
        }

        /// <summary>
        /// queryString is not used; the table depends only on _path.
        /// </summary>
        public override bool BuildSchema(out DataTable table, string queryString)
        {
            table = RoutineHelper.FillTableFromXSD(_path);
            return true;
        }

        public override void HandleDerivedSetup()
        {
            // Clears the path before the base setup runs, so a new source starts with no file and
            // fails CheckRequired.
            _path = string.Empty;
            base.HandleDerivedSetup();
        }

        public override string Serialise()
        {
            // XmlSerializer writes public read/write members, so the output carries Path rather
            // than the private field.
            var deserializer = new XmlSerializer(typeof(InfoPathDataSource));
            var sw = new StringWriter();

            deserializer.Serialize(sw, this);
            return sw.ToString();
        }

        public override void HandleDelete()
        {
            // MapID is trimmed and its apostrophes doubled so it fits inside the quoted SQL
            // literal.
            Connection.Execute = "DELETE FROM SC8009 WHERE MapId = '" + Parent.MapID.Trim().Replace("'", "''") + "'";
            Connection.ExecuteNonQuery();
        }

        public override void Load()
        {
            DataSet ds = new DataSet();

            Connection.Execute = @" SELECT  MapId
			                                , Path FROM SC8009 WHERE MapId = '" + Parent.MapID.Trim().Replace("'", "''") + "'";
            ds = Connection.FillDataSet();

            if (ds.Tables[0].Rows.Count > 0)
            {
                DataRow row = ds.Tables[0].Rows[0];
                // Only the first matching row is read, and » is turned back into an apostrophe to
                // undo SaveRecord; with no row, _path keeps its current value.
                _path = row["Path"].ToString().Trim().Replace("»","'");
            }

        }

        public override void EntityExists()
        {
            DataSet l_DataSet = new DataSet();

            // Reset first so that a map with no SC8009 row reports false.
            DisplayingExistingRecord = false;

            Connection.Execute = "SELECT DEX_ROW_ID FROM SC8009 WHERE MapId = '" + Parent.MapID.Trim().Replace("'", "''") + "'";
            l_DataSet = Connection.FillDataSet();

            if (l_DataSet.Tables[0].Rows.Count > 0)
            {
                DisplayingExistingRecord = true;
            }
        }

        public override bool CheckRequired()
        {
            // Null or empty counts as missing; a path of only spaces passes.
            if (_path == string.Empty || _path == null)
            {
                return false;
            }

            return true;
        }

        public override void SaveRecord()
        {
            // Unlike MapId, the path is not trimmed, and its apostrophes are stored as » rather
            // than doubled.
            Connection.Execute = @"EXECUTE [dbo].[E1_SC_UpdateSaveInfoPathDataSource] 
                                            @MapId = '" + Parent.MapID.Trim().Replace("'", "''") + "',@Path = '" + _path.Replace("'", "»") + @"'";
            Connection.ExecuteNonQuery();
        }

        public override void SetQueryBuilder(QueryBuilder.QueryBuilder queryBuilder)
        {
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
            // previewCount is ignored; the preview is the whole XSD table.
            BuildData(out table);
            return true;
        }
    }
}
