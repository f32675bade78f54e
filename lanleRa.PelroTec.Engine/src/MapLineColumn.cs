/*
 * Holds one column setting of a map line, namely name, type, function and grouped flag. It moves
 * that setting between the database, the line's Columns list and an editing table of type
 * dsTables.tblColumnsDataTable. Columns are loaded by a stored procedure keyed by map ID and node
 * number, merged with the editing table by SyncCollectionAndTable, and written one at a time by
 * Save, which shows message 77 on failure. All database work goes through
 * mapLine.Parent.Connection, so a line's parent map must be set first.
 */
using System;
using System.Data;

using Microsoft.ApplicationBlocks.Data;
using System.Collections.Generic;

namespace lanleRa.PelroTec.Engine
{
	[Serializable]
	public class MapLineColumn
	{
		private string _mapID;
		private long _nodeNumber;
		private string _columnName;
		private int _columnType;
		private int _columnFunction;
		private bool _grouped;
		private bool _changed;
		private string _error;
		private MessageHelper _messageHelper;

		public string MapID
		{
			get { return _mapID; }
			// Stored trimmed and upper-cased; this setter, like ColumnName and Error, throws on
			// null.
			set { _mapID = value.Trim().ToUpper(); }
		}

		public long NodeNumber
		{
			get { return _nodeNumber; }
			set { _nodeNumber = value; }
		}

		public string ColumnName
		{
			get { return _columnName; }
			set { _columnName = value.Trim(); }
		}

		public int ColumnType
		{
			get { return _columnType; }
			set { _columnType = value; }
		}

		public int ColumnFunction
		{
			get { return _columnFunction; }
			set { _columnFunction = value; }
		}

		public bool Grouped
		{
			get { return _grouped; }
			set { _grouped = value; }
		}

		public bool Changed
		{
			get { return _changed; }
			set { _changed = value; }
		}

		public string Error
		{
			get { return _error; }
			set { _error = value.Trim(); }
		}



		/// <summary>
		/// Instances that will call Save need this constructor, since only it creates the
		/// MessageHelper used when saving fails.
		/// </summary>
		public MapLineColumn(Map map)
		{
			MapID = string.Empty;
			NodeNumber = 0;
			ColumnName = string.Empty;
			ColumnType = 0;
			ColumnFunction = 4;  //None
			Grouped = false;
			Changed = false;

			_messageHelper = new MessageHelper(map.Connection);
		}

		public MapLineColumn(){}

		/// <summary>
		/// Retrieves collection of MapLineColumns through its MapLine parent.  
		/// </summary>
		/// <param name="mapLine"></param>
		public static void GetLineColumnsByNodeNumberAndMapID(MapLine mapLine)
		{
			// The old list is discarded, and the new one holds only what the stored procedure
			// returns.
			mapLine.Columns = null;

			//establish collection
			mapLine.Columns = new List<MapLineColumn>();

			//build dataset
			DataSet ds = new DataSet();
			// The procedure takes map ID and node number positionally; the node number is a long,
			// so it goes in unquoted.
			mapLine.Parent.Connection.Execute = "exec  E1_SC_GetMapLineColumns '" + mapLine.MapID.Replace("'", "''") + "'," + mapLine.NodeNumber.ToString().Replace("'", "''");
			ds = mapLine.Parent.Connection.FillDataSet();

			MapLineColumn mapLineColumn;

			foreach (DataRow dr in ds.Tables[0].Rows)
			{
				mapLineColumn = new MapLineColumn(mapLine.Parent);
				mapLineColumn.MapID = mapLine.MapID;
				mapLineColumn.NodeNumber = mapLine.NodeNumber;
				mapLineColumn.ColumnName = dr["ColumnName"].ToString().Trim();
				mapLineColumn.ColumnType = Convert.ToInt32(dr["ColumnType"]);
				mapLineColumn.ColumnFunction = Convert.ToInt32(dr["ColumnFunction"]);
				mapLineColumn.Grouped = Convert.ToBoolean(dr["Grouped"]);

				mapLine.Columns.Add(mapLineColumn);
			}
		}


		public static void SyncCollectionAndTable(MapLine mapLine, dsTables.tblColumnsDataTable tblColumns)
		{
			//cycle through datatable and add any column not in the collection
			MapLineColumn mlc;
			// First pass: any table row whose column is not yet in the list is added to it.
			// FindColumn's result is treated as not found when its ColumnName is empty.
			foreach (DataRow dr in tblColumns.Rows)
			{
				mlc = mapLine.FindColumn(dr[tblColumns.ColumnColumn.ColumnName].ToString());
				if (mlc.ColumnName == string.Empty)
				{
					//column doesn't exist in collection
					mlc = new MapLineColumn(mapLine.Parent);
					mlc.ColumnName = dr[tblColumns.ColumnColumn.ColumnName].ToString();
					mlc.MapID = mapLine.MapID;
					mlc.NodeNumber = mapLine.NodeNumber;
					mlc.ColumnFunction = Convert.ToInt32(dr[tblColumns.FunctionColumn.ColumnName]);
					mlc.ColumnType = Convert.ToInt32(dr[tblColumns.TypeColumn.ColumnName]);
					mlc.Grouped = Convert.ToBoolean(dr[tblColumns.GroupedColumn.ColumnName]);

					mapLine.Columns.Add(mlc);
				}
			}

			//cycle through the collection and make sure the datatable and collection are the same length
			DataRow[] foundRows;
			foreach (MapLineColumn c in mapLine.Columns)
			{
				// Second pass: quotes are doubled so the name stays one literal in the
				// DataTable.Select filter on the Column field.
				foundRows = tblColumns.Select("Column = '" + c.ColumnName.Replace("'", "''") + "'");

				//see if column is in the source collection
				if (foundRows.Length == 0)
				{
					//Source collection return type isn't in the table, so if its a source, add it to the data table
					if (c.ColumnType == 1)
					{
						DataRow drNew = tblColumns.NewRow();
						drNew[tblColumns.ColumnColumn.ColumnName] = c.ColumnName;
						drNew[tblColumns.TypeColumn.ColumnName] = 1;
						drNew[tblColumns.FunctionColumn.ColumnName] = 4;
						drNew[tblColumns.GroupedColumn.ColumnName] = 0;

						tblColumns.Rows.Add(drNew);
					}
				}
				else
				{
					// For columns in both, the list's type, grouped flag and function overwrite
					// the table's values.
					foundRows[0][tblColumns.TypeColumn.ColumnName] = c.ColumnType;
					foundRows[0][tblColumns.GroupedColumn.ColumnName] = c.Grouped;
					foundRows[0][tblColumns.FunctionColumn.ColumnName] = c.ColumnFunction;
				}
			}


			// The list is rebuilt from the table, so both end in the table's row order. Every
			// entry is marked Changed. For example, table {A} and list {A, B of type 1} end as {A,
			// B} in both.
			mapLine.Columns = null;

			mapLine.Columns = new List<MapLineColumn>();

			MapLineColumn newMapLineColumn;

			foreach (DataRow dr in tblColumns.Rows)
			{
				newMapLineColumn = new MapLineColumn(mapLine.Parent);

				newMapLineColumn.ColumnName = dr[tblColumns.ColumnColumn.ColumnName].ToString();
				newMapLineColumn.MapID = mapLine.MapID;
				newMapLineColumn.NodeNumber = mapLine.NodeNumber;
				newMapLineColumn.ColumnType = Convert.ToInt32(dr[tblColumns.TypeColumn.ColumnName]);
				newMapLineColumn.Grouped = Convert.ToBoolean(dr[tblColumns.GroupedColumn.ColumnName]);
				newMapLineColumn.ColumnFunction = Convert.ToInt32(dr[tblColumns.FunctionColumn.ColumnName]);
				newMapLineColumn.Changed = true;

				mapLine.Columns.Add(newMapLineColumn);
			}
		}


		public bool Save(MapLine mapLine)
		{
			try
			{
				// The map ID comes from the parent map, not this column's MapID, and Grouped is
				// sent as 1 or 0.
				mapLine.Parent.Connection.Execute = "EXECUTE [E1_SC_UpdateSaveMapLineColumn]   @MAPID       = '" + mapLine.Parent.MapID.Replace("'", "''") +
				"'  ,@Node_Number =" + _nodeNumber.ToString().Replace("'", "''") +
				"  ,@COLUMNAM = '" + _columnName.Replace("'", "''") +
				"'  ,@COLMTYP = " + _columnType.ToString().Replace("'", "''") +
				"  ,@COLFUNC = " + _columnFunction.ToString().Replace("'", "''") +
				"  ,@GROUPED = " + Convert.ToInt32(_grouped).ToString().Replace("'", "''");

				mapLine.Parent.Connection.ExecuteNonQuery();
			}
			catch (Exception)
			{
				_messageHelper.Show(mapLine.Parent.LanguageID,77, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				return false;
			}

			return true;
		}


		public string GetConstantValue(MapLine mapLine, string constant)
		{
			try
			{
				string s = string.Empty;

				//build dataset
				mapLine.Parent.Connection.Execute = "SELECT CONVALUE FROM SC40600 WHERE CONNAME = '" + constant.Replace("'", "''") + "'";

				// The query selects CONVALUE from SC40600 by constant name, and the first row's
				// value is used.
				System.Data.DataSet ds = mapLine.Parent.Connection.FillDataSet();

				if (ds.Tables.Count != 0)
				{
					// A result table with no rows makes Rows[0] throw, and the catch turns that
					// into an empty string.
					s = ds.Tables[0].Rows[0]["CONVALUE"].ToString();
					return s;
				}
			}
			catch (Exception)
			{
				return string.Empty;
			}
			return string.Empty;
		}

		/// <summary>
		/// Check if this is a valid column setting
		/// </summary>
		public bool Valid(DataTable tblData, MapLine mapLine)
		{
			return true;
		}
	}




}
