/*
 * Describes one parameter of a map line node and what supplies its value, through ColumnName,
 * ConstantValue and the numeric FieldType codes. The two static loaders replace a MapLine's
 * Parameters list: one builds defaults from the node's definitions in SC50300, the other reads a
 * saved map through E1_SC_GetMapLineParameters. Save writes one parameter back through
 * E1_SC_UpdateSaveMapLineParameter. Valid checks that a required parameter has a column and that
 * the column can be resolved, and puts a message in Error when a check fails. ListTable returns
 * the display and value option strings stored for the parameter.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Microsoft.ApplicationBlocks.Data;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Data.SqlClient;
using System.Security.Cryptography;

namespace lanleRa.PelroTec.Engine
{
    [Serializable()]
    public class MapLineParameter
    {
        private string _mapID;
        Int64 _nodeNumber;
        Int64 _parameterNumber;
        private string _parameterNumberName;
        private string _parameterName;
        private string _columnName;
        private string _constantValue;
        private bool _required;
        private bool _changed;
        private string _error;
        MessageHelper _messageHelper;
        private string _parameterType;
        private Boolean _grouped;
        private int _fieldType;
        private int _masterFieldType;


        #region Properties

        /// <summary>
        /// The setter trims and upper-cases, so " ab1 " is stored as "AB1".
        /// </summary>
        public string MapID
        {
            get { return _mapID; }
            set { _mapID = value.Trim().ToUpper(); }
        }

        public int FieldType
        {
            get 
            {
                return _fieldType;
            }
            set { _fieldType = value; }
        }

        public int MasterFieldType
        {
            get
            {
                return _masterFieldType;
            }
            set { _masterFieldType = value; }
        }

        public Int64 NodeNumber
        {
            get { return _nodeNumber; }
            set { _nodeNumber = value; }
        }

       

        public string ParameterType
        {
            get
            {
                return _parameterType;
            }
            set
            {
                _parameterType = value;
            }
        }

        public Int64 ParameterNumber
        {
            get { return _parameterNumber; }
            set { _parameterNumber = value; }
        }

        public string ParameterNumberName
        {
            get { return _parameterNumberName; }
            set { _parameterNumberName = value;  }
        }

        public string ParameterName
        {
            get { return _parameterName; }
            set { _parameterName = value.Trim(); }
        }

        /// <summary>
        /// Null becomes an empty string. When FieldType is already 5, the trimmed value is also
        /// copied into ConstantValue, so FieldType must be set before ColumnName for the copy to
        /// happen. GetLineParametersByNodeNumberAndMapID sets ColumnName before FieldType and then
        /// assigns ConstantValue from its own column.
        /// </summary>
        public string ColumnName
        {
            get { return _columnName; }
            set
            {
                try
                {
                    if (value != null)
                    {
                        if (_fieldType == 5)
                        {
                            _constantValue = value.Trim();
                            _columnName = value.Trim();
                        }
                        else
                        {
                            _columnName = value.Trim();
                        }
                    }
                    else
                    {
                        _columnName = string.Empty;
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show("Could not set column name.");
                }
            }
        }

        public string ConstantValue
        {
            get { return _constantValue; }
            set { _constantValue = value; }
        }

        public bool Required
        {
            get { return _required; }
            set { _required = value; }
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

        public Boolean Grouped
        {
            get { return _grouped; }
            set { _grouped = value; }
        }


        #endregion

        /// <summary>
        /// Starts strings as empty and both field types as 0, and creates a MessageHelper on the
        /// map's connection for Save and Valid. Required stays false and Error stays null until
        /// they are set.
        /// </summary>
        public MapLineParameter(Map map)
        {

            _mapID = string.Empty;
            _nodeNumber = 0;
            _parameterNumber = 0;
            _parameterNumberName = string.Empty;
            _parameterType = string.Empty;
            _parameterName = string.Empty;
            _columnName = string.Empty;
            _changed = false;
            _messageHelper = new MessageHelper(map.Connection);
            _grouped = false;
            _fieldType = 0;
            _masterFieldType = 0;
            _constantValue = string.Empty;

        }

        /// <summary>
        /// Leaves every field at its CLR default: null strings, zero numbers and no MessageHelper.
        /// </summary>
        public MapLineParameter()
        {

        }

        /// <summary>
        /// Replaces mapLine.Parameters with a new list holding one entry per definition row for the
        /// node, in ascending parameter number. ColumnName and ConstantValue stay empty.
        /// </summary>
        public static void GetDefaultLineParameters(MapLine mapLine)
        {

            mapLine.Parameters = null;
            mapLine.Parameters = new List<MapLineParameter>();
            DataSet dataSet = new DataSet();

            // Columns are read by position below: number, technical name, trimmed display name,
            // required flag and field type.
            mapLine.Parent.Connection.Execute = @"   select Parameter_Number,Parameter_Tech_Name,RTRIM(Parameter_Display_Name),Required_CB as Required,FIELDTYPE   from DYNAMICS.dbo.SC50300 b where Node_Number = "
                + mapLine.NodeNumber.ToString().Replace("'", "''")
                + @"   order by b.Parameter_Number asc";

            dataSet = mapLine.Parent.Connection.FillDataSet();

            foreach (DataRow dataRow in dataSet.Tables[0].Rows)
            {
                MapLineParameter mapLineParameter = new MapLineParameter(mapLine.Parent);
                mapLineParameter.MapID = mapLine.MapID;
                mapLineParameter.NodeNumber = mapLine.NodeNumber;
                mapLineParameter.ParameterNumber = Convert.ToInt64(dataRow[0]);
                mapLineParameter.ParameterNumberName = dataRow[1].ToString().Trim();
                mapLineParameter.ParameterName = dataRow[2].ToString().Trim();
                mapLineParameter.Required = Convert.ToBoolean(dataRow[3]);
                mapLineParameter.FieldType = Convert.ToInt32(dataRow[4]);
                // The stored field type becomes MasterFieldType, and FieldType is then set from
                // it: a row with FIELDTYPE 6 gives MasterFieldType 6 and FieldType 7, while
                // FIELDTYPE 3 gives 3 and 0.
                mapLineParameter.MasterFieldType = Convert.ToInt32(dataRow[4]);


                if (mapLineParameter.MasterFieldType == 6)
                {
                    mapLineParameter.FieldType = 7;
                }
                else
                {
                    mapLineParameter.FieldType = 0;
                }

                mapLine.Parameters.Add(mapLineParameter);
            }
        }

        /// <summary>
        /// Loads the saved parameters for this map and node, passing LoadForUI as 0 or 1, and reads
        /// columns by name. Unlike the default loader, FieldType and MasterFieldType are taken
        /// exactly as returned.
        /// </summary>
        public static void GetLineParametersByNodeNumberAndMapID(MapLine mapLine)
        {

            mapLine.Parameters = null;
            mapLine.Parameters = new List<MapLineParameter>();
            DataSet dataSet = new DataSet();

            mapLine.Parent.Connection.Execute = "exec  E1_SC_GetMapLineParameters '"
                 + mapLine.MapID.Replace("'", "''") + "',"
                 + mapLine.NodeNumber.ToString().Replace("'", "''") + ","
                 + Convert.ToInt32(mapLine.Parent.LoadForUI);

            dataSet = mapLine.Parent.Connection.FillDataSet();

            foreach (DataRow dataRow in dataSet.Tables[0].Rows)
            {
                MapLineParameter mapLineParameter = new MapLineParameter(mapLine.Parent);
                mapLineParameter.MapID = mapLine.MapID;
                mapLineParameter.NodeNumber = mapLine.NodeNumber;
                mapLineParameter.ParameterNumber = Convert.ToInt64(dataRow["ParameterNumber"]);
                mapLineParameter.ParameterNumberName = dataRow["ParameterNumberName"].ToString().Trim();
                mapLineParameter.ParameterName = dataRow["ParameterName"].ToString().Trim();
                mapLineParameter.ColumnName = dataRow["ColumnName"].ToString().Trim();
                mapLineParameter.Required = Convert.ToBoolean(dataRow["Required"]);
                mapLineParameter.ConstantValue = dataRow["ConstantValue"].ToString().Trim();
                mapLineParameter.FieldType = Convert.ToInt32(dataRow["FieldType"]);
                mapLineParameter.MasterFieldType = Convert.ToInt32(dataRow["MasterFieldType"]);
                mapLine.Parameters.Add(mapLineParameter);
            }
        }

        /// <summary>
        /// Uses the parent map's MapID, the line's node technical name and this object's own node
        /// number. GROUPED is sent as '0' or '1', and ConstantValue, Required and ParameterName are
        /// not among the values written. Any exception shows message 43 and returns false.
        /// </summary>
        public bool Save(MapLine mapLine)
        {

            try
            {

                mapLine.Parent.Connection.Execute = @"EXECUTE [E1_SC_UpdateSaveMapLineParameter]
                                                      @MAPID       = '" + mapLine.Parent.MapID.Replace("'", "''") + @"'
                                                      ,@Node_Number =" + _nodeNumber.ToString().Replace("'", "''") + @"
                                                      ,@Node_Tech_Name = '" + mapLine.NodeNumberName.ToString().Trim().Replace("'", "''") + @"'
                                                      ,@Parameter_Number = " + _parameterNumber.ToString().Replace("'", "''") + @"
                                                      ,@TYPESTR = '" + _parameterType.Trim().Replace("'", "''") + @"'
                                                      ,@Parameter_Tech_Name = '" + _parameterNumberName.ToString().Replace("'", "''") + @"'
                                                      ,@FIELDTYPE = " + _fieldType.ToString().Replace("'", "''") + @"
                                                      ,@COLUMNAM = '" + _columnName.Replace("'", "''") + @"'
                                                      ,@GROUPED = '" + Convert.ToInt32(_grouped).ToString().Replace("'", "''") + @"'";

                mapLine.Parent.Connection.ExecuteNonQuery();
            }
            catch (Exception)
            {
                _messageHelper.Show(mapLine.Parent.LanguageID, Convert.ToInt64(43), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;

        }

        public bool Valid(DataTable tblColumns, MapLine mapLine)
        {
            // The parameter named by the line's UpdateIfExistsParameterName passes before any
            // other rule is checked.
            if (_parameterName == mapLine.UpdateIfExistsParameterName) 
            {
                return true;
            }

            // A required parameter without a column fails only when the parent's destination
            // passes IsGPDestination. Error then gets message 44 with the parameter name.
            if (_required && _columnName == string.Empty && mapLine.Parent.IsGPDestination(mapLine.Parent.Destination))
            {
                _error = _messageHelper.GetMessage(mapLine.Parent.LanguageID, Convert.ToInt64(44), _parameterName);

                return false;
            }

            // An empty column, or the map's rolling column, passes; with no column, a required
            // parameter has already been handled above.
            if (_columnName == string.Empty || _columnName == mapLine.Parent.RollingColumnName)
            {
                return true;
            }

            // Field types 1, 5 and 7 pass without the column being looked up.
            if (_fieldType == 1 || _fieldType == 5 || _fieldType == 7)
            {
                return true;
            }

            // Looks for a row of tblColumns with this name and Type 0, doubling quotes to fit the
            // DataTable.Select filter syntax.
            DataRow[] dataRow = tblColumns.Select("Column = '" + _columnName.Trim().Replace("'", "''") + "' and Type = 0");

            MapLineColumn mapLineColumn = mapLine.FindColumn(_columnName);

            // Only when no such row exists: a column whose ColumnType is not 1 passes if it names
            // a calculation, translation or CRM lookup, and otherwise fails with message 45. A
            // ColumnType 1 column fails with message 46 when GetConstantValue returns an empty
            // string.
            if (dataRow.Length == 0)
            {
                if (mapLineColumn.ColumnType != 1)
                {
                    MapLineCalculation mapLineCalculation = mapLine.FindCalculation(_columnName);
                    if (mapLineCalculation.Name == string.Empty || mapLineCalculation == null)
                    {
                        MapLineTranslation mapLineTranslation = mapLine.FindTranslation(_columnName);
                        if (mapLineTranslation.Name == string.Empty || mapLineTranslation == null)
                        {
                            CrmEntityLookup crmEntityLookup = mapLine.Parent.FindCrmLookup(_columnName);

                            if (crmEntityLookup == null)
                            {

                                _error = _messageHelper.GetMessage(mapLine.Parent.LanguageID, Convert.ToInt64(45), _columnName, mapLine.Node);

                                return false;
                            }
                        }
                    }
                }
                else if (mapLineColumn.ColumnType == 1
                    && mapLineColumn.GetConstantValue(mapLine, mapLineColumn.ColumnName) == string.Empty)
                {

                    _error = _messageHelper.GetMessage(mapLine.Parent.LanguageID, Convert.ToInt64(46), _columnName, mapLine.Node);

                    return false;
                }

                

            }

            return true;
        }

        public DataTable ListTable(MapLine mapLine)
        {
            DataSet dataSet = new DataSet();

            // Returns rows for this node and parameter, aliased DisplayString and ValueString and
            // ordered by DEFOPT descending, from the first table of the result.
            mapLine.Parent.Connection.Execute = @"select DISSTRING as DisplayString, VALSTRING as ValueString from DYNAMICS.dbo.SC50800
                                                                    where Node_Number = " + _nodeNumber.ToString().Replace("'", "''") + @" and Parameter_Number = " + _parameterNumber.ToString().Replace("'", "''") + @" ORDER BY DEFOPT DESC";

            dataSet = mapLine.Parent.Connection.FillDataSet();
            return dataSet.Tables[0];
        }


    }
}
