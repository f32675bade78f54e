/*
 * Keeps an OLE DB connection string and query for one map in SC8006, keyed by the parent map's
 * MapID. It runs that query through RoutineHelper.FillTableFromOLEDB to fill a data table, a
 * preview or a schema table with columns and no rows. SaveRecord turns single quotes in both
 * strings into '»' before calling the stored procedure, and Load turns them back. Every database
 * method reads Parent.MapID, so Parent has to be set first; the map constructor does that before
 * calling DisplayExistingRecord.
 */
using System;
using System.Data;
using System.Xml.Serialization;
using System.IO;

namespace lanleRa.PelroTec.Engine
{
	[Entity("OLEDB Connection", true)]
	public class OLEDBDataSource : BulkDataSource
	{
	
		#region "Variable Declaration"

		private String _connectionString;

		public String ConnectionString
		{
			get { return _connectionString; }
			set { _connectionString = value; }
		}

		#endregion

		#region "Constructors"

		public OLEDBDataSource() : base()
		{
			//Intentially Empty.
		}

		public OLEDBDataSource(DataHelper dataHelper, Int32 languageId) : base(dataHelper, languageId) 
		{
			//Intentially Empty.
		}

		/// <summary>
		/// Parent is assigned before DisplayExistingRecord because EntityExists, Load and the other
		/// database methods all read Parent.MapID.
		/// </summary>
		public OLEDBDataSource(Map map, DataHelper dataHelper, int languageID) : base (dataHelper, languageID)
		{
			this.Parent = map;
			this.DisplayExistingRecord();
		}

		#endregion

		/// <summary>
		/// Test to see if an entity already exists.
		/// </summary>
		public override void EntityExists()
		{
			DataSet ds = new DataSet();
			this.DisplayingExistingRecord = false;

			// MapID is trimmed here and in every other query, so a key with surrounding spaces
			// still matches the row saved for it.
			this.Connection.Execute =
				"SELECT DEX_ROW_ID FROM SC8006 WHERE MapId = '" + this.Parent.MapID.Trim().Replace("'", "''") + "'";

			ds = this.Connection.FillDataSet();

			if (ds.Tables[0].Rows.Count > 0)
			{
				this.DisplayingExistingRecord = true;
			}
		}

		#region "Display Methods"

		/// <summary>
		/// The XmlSerializer is built for OLEDBDataSource itself, so the XML carries this class's
		/// public read-write properties, ConnectionString among them.
		/// </summary>
		public override String Serialise()
		{
			XmlSerializer s = new XmlSerializer(typeof (OLEDBDataSource));
			StringWriter writer = new StringWriter();
			s.Serialize(writer, this);
			return writer.ToString();
		}

		public override bool BuildData(out System.Data.DataTable table)
		{
			table = null;
			table = RoutineHelper.FillTableFromOLEDB(this._connectionString, this.QueryString);

			return true;
		}

		public override bool BuildSchema(out System.Data.DataTable table, string queryString)
		{
			table = null;
			// String.Replace is case-sensitive and replaces every match, so only lowercase
			// "select" is rewritten, in subqueries too. For example, "select a from t" becomes
			// "select top 0 a from t", which returns the columns with no rows.
			table = RoutineHelper.FillTableFromOLEDB(this._connectionString, this.QueryString.Replace("select", "select top 0"));

			return true;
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

		public override void SetQueryBuilder(QueryBuilder.QueryBuilder queryBuilder)
		{
			QueryBuilder.OLEDBMetadataProvider sdmp = new QueryBuilder.OLEDBMetadataProvider();
			sdmp.Connection = new System.Data.OleDb.OleDbConnection(this._connectionString);

			queryBuilder.MetadataProvider = sdmp;
			QueryBuilder.UniversalSyntaxProvider sdsp = new QueryBuilder.UniversalSyntaxProvider();

			queryBuilder.SyntaxProvider = sdsp;

			queryBuilder.QuoteAllIdentifiers = true;
			// RefreshMetadata comes after the providers and the quoting option are set, so the
			// metadata is read through the new OLE DB connection.
			queryBuilder.RefreshMetadata();
		}

		public override void HandleDerivedSetup()
		{
			this._connectionString = string.Empty;

			base.HandleDerivedSetup();
		}

		#endregion

		#region "Database Methods"

		public override void Load()
		{
			DataSet ds = new DataSet();

			Connection.Execute = " SELECT  MapId\r\n" +
				"\t\t\t                                , PreviewCount\r\n" +
				"\t\t\t                                , Connection_String\r\n" +
				"\t\t\t                                , QueryString FROM SC8006 WHERE MapId = '" + Parent.MapID.Trim().Replace("'", "''") + "'";

			ds = Connection.FillDataSet();

			if (ds.Tables[0].Rows.Count > 0)
			{
				DataRow drRow = ds.Tables[0].Rows[0];

				this.PreviewCount = Convert.ToInt32(drRow["PreviewCount"]);
				// Each '»' becomes a single quote again, undoing the substitution SaveRecord
				// makes. A '»' that was in the original text is turned into a quote as well.
				this._connectionString = drRow["Connection_String"].ToString().Trim().Replace("»", "'");
				this.QueryString = drRow["QueryString"].ToString().Trim().Replace("»", "'");
			}
		}

		public override void SaveRecord()
		{
			// The connection string and the query have their quotes replaced by '»', while MapID
			// has its quotes doubled. PreviewCount goes in as bare digits.
			Connection.Execute = "EXECUTE [dbo].[E1_SC_UpdateSaveOLEDBDataSource] \r\n                                            @MapId = '" + Parent.MapID.Trim().Replace("'", "''") + "',@PreviewCount = " + PreviewCount.ToString() + ",@Connection_String = '" + _connectionString.Trim().Replace("'", "»") + "',@QueryString = '" + QueryString.Trim().Replace("'", "»") + "'";
			Connection.ExecuteNonQuery();
		}


		public override void HandleDelete()
		{
			this.Connection.Execute = "DELETE FROM SC8006 WHERE MapId = '" + this.Parent.MapID.Trim().Replace("'", "''") + "'";
			this.Connection.ExecuteNonQuery();
		}


		public override bool BuildDataPreview(out System.Data.DataTable table, int previewCount)
		{
			table = null;
			// Unlike BuildData, this passes previewCount on to FillTableFromOLEDB along with the
			// stored connection string and query.
			table = RoutineHelper.FillTableFromOLEDB(this._connectionString, this.QueryString, previewCount);

			return true;
		}

		#endregion

		#region "Validation requirements methods"

		public override bool CheckRequired()
		{
			if (this._connectionString == string.Empty || this._connectionString == null
				|| this.QueryString == string.Empty)
			{
				return false;
			}
			return true;
		}

		#endregion
	}
}
