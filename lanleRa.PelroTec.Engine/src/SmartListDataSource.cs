namespace lanleRa.PelroTec.Engine
{
	#region Using Directives

	using System;
	using System.IO;
	using System.Data;
	using System.Web.Services.Description;
	using System.Xml.Serialization;
	using Microsoft.ApplicationBlocks.Data;
	using Crm;

	#endregion
	
	/// <summary>
	/// The class that holds the core information for a SmartList data source.
	/// </summary>
	[EntityAttribute("SmartList Data Source", true)]
	public class SmartListDataSource : BulkDataSource
	{

		#region Properties

		/// <summary>
		/// The name of the SmartList to harvest data from.
		/// </summary>
		private string _smartListName;
		/// <summary>
		/// Reading this when no name is set adopts the shared CurrentSmartListName and stores it in
		/// the field, so later reads keep that name even if the shared one changes.
		/// </summary>
		public string SmartListName
		{
			get
			{
				if (string.IsNullOrEmpty(_smartListName))
				{

					_smartListName = _currentSmartListName;
				}
				return _smartListName;
			}
			set
			{
				_smartListName = value;
			}
		}
		/// <summary>
		/// The data that is harvested from the currently selected SmartList.
		/// This data is harvested when a SmartList is built for the first time.
		/// </summary>
		private static DataTable _currentSmartListData;
		/// <summary>
		/// Static, so every instance shares one table; the getter never returns null and creates an
		/// empty table on first use.
		/// </summary>
		public static DataTable CurrentSmartListData
		{
			get
			{
				if (_currentSmartListData == null)
				{
					_currentSmartListData = new DataTable();
				}
				return _currentSmartListData;
			}
			set
			{
				_currentSmartListData = value;
			}
		}
		private static string _currentSmartListName;
		/// <summary>
		/// The Unique Name of the Smartlist that has been built at least once 
		/// against this data source.
		/// </summary>
		public static string CurrentSmartListName
		{
			get
			{
				return _currentSmartListName;
			}
			set
			{
				_currentSmartListName = value;
			}
		}
		#endregion

		/// <summary>
		/// Parameterless constructor for the SmartListDataSource class.
		/// </summary>
		public SmartListDataSource() { }

		/// <summary>
		/// The constructor for the SmartListDataSource class.
		/// </summary>
		/// <param name="dataHelper"><lanleRa.PelroTec.Engine.DataHelper/>
		/// <param name="languageId"><System.Int32/>
		public SmartListDataSource(DataHelper dataHelper, int languageId)
			: base(dataHelper, languageId) { }

		/// <summary>
		/// Overloaded SmartListDataSource Constructor.
		/// </summary>
		/// <param name="map"><lanleRa.PelroTec.Engine.Map/>
		/// <param name="dataHelper"><lanleRa.PelroTec.Engine.DataHelper/>
		/// <param name="languageID"><System.Int32/>
		public SmartListDataSource(Map map, DataHelper dataHelper, int languageID)
			: base(dataHelper, languageID)
		{

			// Parent is assigned first because every query in this class is keyed on Parent.MapID.
			Parent = map;
			DisplayExistingRecord();
		}

		/// <summary>
		/// Overrides Serialise to serialise the derived SmartListDataSource.
		/// </summary>
		public override string Serialise()
		{

			//	create serialiser instance
			XmlSerializer serialiser = new XmlSerializer(typeof(SmartListDataSource));

			//	create a writer
			StringWriter writer = new StringWriter();

			//	serialise
			serialiser.Serialize(writer, this);

			//	return the string that the writer contains
			return writer.ToString();
		}

		/// <summary>
		/// Overrides HandleDerivedSetup
		/// </summary>
		public override void HandleDerivedSetup()
		{
			// Clearing the field lets the next SmartListName read fall back to
			// CurrentSmartListName.
			_smartListName = string.Empty;
			base.HandleDerivedSetup();
		}

		/// <summary>
		/// Building the data from the chosen SmartList.
		/// </summary>
		public override bool BuildData(out DataTable table)
		{

			//	check the saved SmartList matches the current one
			CheckSmartLists();

			//	assign to out paramater
			table = _currentSmartListData;

			// Always true; a mismatched SmartList is reported by the exception from
			// CheckSmartLists instead.
			return true;
		}
		/// <summary>
		/// Overrides BuildDataPreview
		/// </summary>
		public override bool BuildDataPreview(out DataTable table, int previewCount)
		{

			CheckSmartLists();

			//	assign to out paramater
			table = _currentSmartListData;

			return true;
		}
		/// <summary>
		/// Overrides BuildSchema
		/// </summary>
		public override bool BuildSchema(out DataTable table, string queryString)
		{
			CheckSmartLists();

			//	assign to out paramater
			table = _currentSmartListData;

			return true;
		}

		/// <summary>
		/// QuerystringCustomLogic is not used on the SmartList data source
		/// </summary>
		public override void QueryStringCustomLogic() { }

		/// <summary>
		/// Check that the current saved SmartList 
		/// matches the displayed Smartlist.
		/// </summary>
		private void CheckSmartLists()
		{
			// Compares the field, not the property, so the fallback does not apply here; null and
			// an empty string count as different.
			if (CurrentSmartListName != _smartListName)
			{
				throw new Exception("The SmartList off which the map was built does not match the currently selected SmartList.");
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

		/// <summary>
		/// SmartListDataSource doesnt need the Query Builder so this is intentinally left empty.
		/// </summary>
		public override void SetQueryBuilder(QueryBuilder.QueryBuilder queryBuilder) { }

		public override void Load()
		{
			DataSet loadedDS = new DataSet();
			// Quotes in the map ID are doubled to stay inside the SQL literal.
			this.Connection.Execute = @" SELECT     MapId
			                                ,       PreviewCount
			                                ,       SmartList_Name FROM SC8018 WHERE MapId = '" + Parent.MapID.Trim().Replace("'", "''") + "'";

			loadedDS = this.Connection.FillDataSet();

			// With no saved row, PreviewCount and the SmartList name keep their current values.
			if (loadedDS.Tables[0].Rows.Count > 0)
			{

				DataRow row = loadedDS.Tables[0].Rows[0];
				this.PreviewCount = Convert.ToInt32(row["PreviewCount"]);
				// Undoes SaveRecord, which stores each quote as "»", so "A's list" is saved as
				// "A»s list". A name that really contains "»" therefore loads with a quote in its
				// place.
				this._smartListName = row["SmartList_Name"].ToString().Trim().Replace("»", "'");

			}
		}

		public override void SaveRecord()
		{
			this.Connection.Execute = @"EXECUTE [dbo].[E1_SC_UpdateSaveSmartListDataSource] 
                                            @MapId = '" + Parent.MapID.Trim().Replace("'", "''") + "',@PreviewCount = " + PreviewCount.ToString() + ",@SmartList_Name = '" + this._smartListName.Trim().Replace("'", "»") + "'";
			this.Connection.ExecuteNonQuery();
		}

		public override void HandleDelete()
		{
			this.Connection.Execute = @"DELETE FROM SC8018 WHERE MapId = '" + Parent.MapID.Trim().Replace("'", "''") + "'";
			this.Connection.ExecuteNonQuery();
		}

		public override void EntityExists()
		{
			DataSet existsDS = new DataSet();
			// Reset first so a map with no saved row reads as not existing.
			this.DisplayingExistingRecord = false;
			this.Connection.Execute = @"SELECT DEX_ROW_ID FROM SC8018 WHERE MapId = '" + Parent.MapID.Trim().Replace("'", "''") + "'";

			existsDS = this.Connection.FillDataSet();

			if (existsDS.Tables[0].Rows.Count > 0)
			{
				this.DisplayingExistingRecord = true;
			}
		}
		public override bool CheckRequired()
		{
			if (string.IsNullOrEmpty(_smartListName))
			{
				return false;
			}
			return true;
		}

	}
}
