using System;
using System.Collections.Generic;
using System.Data;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// Represents a calculation object for a map line.
    /// </summary>
    /// 
    [Serializable()]
    public class MapLineCalculation : IMapLineField
    {
        //Supported SQL return data types
        public const int RETURN_TYPE_BOOLEAN = 0;
        public const int RETURN_TYPE_INTEGER = 1;
        public const int RETURN_TYPE_DECIMAL = 2;
        public const int RETURN_TYPE_DATETIME = 3;
        public const int RETURN_TYPE_LONG = 4;
        public const int RETURN_TYPE_STRING = 5;

        /// <summary>
        /// Different return types of calculation object
        /// </summary>
        public enum ReturnTypes
        {
            Boolean,
            Integer,
            Decimal,
            Date,
            Long,
            String
        }

        #region Fields
        string _mapID;
        long _nodeNumber;
        string _name;
        string _returnType;
        string _code;
        bool _changed;
        MessageHelper _messageHelper;
        bool _displayingExisting;
        #endregion

        #region Properties
        /// <summary>
        /// Actual map id this calc applies to.
        /// </summary>
        public string MapID
        {
            get { return _mapID; }
            set { _mapID = value.Trim().ToUpper(); }
        }
        /// <summary>
        /// Node number that specific calc corresponds to
        /// </summary>
        public long NodeNumber
        {
            get { return _nodeNumber; }
            set { _nodeNumber = value; }

        }
        /// <summary>
        /// Actual name / column of calc
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value.Trim(); }
        }
        /// <summary>
        /// Return type of calc object
        /// </summary>
        public string ReturnType
        {
            get { return _returnType; }
            set { _returnType = value; }
        }
        /// <summary>
        /// Actual code body to be run when calc is run
        /// </summary>
        public string Code
        {
            get { return _code; }
            set { _code = value.Trim(); }

        }
        /// <summary> Any changes made to calc since display or save? </summary>
        public bool Changed
        {
            get { return _changed; }
            set { _changed = value; }
        }
        /// <summary>Is this calc being display from existing source or 'new'?</summary>
        public bool DisplayingExisting
        {
            get { return _displayingExisting; }
            set { _displayingExisting = value; }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Pass in map to get access to goodies
        /// </summary>
        /// <param name="map"></param>
        public MapLineCalculation(Map map)
        {
            _mapID = string.Empty;
            _nodeNumber = 0;
            _name = string.Empty;
            _returnType = Enum.GetName(typeof(ReturnTypes),ReturnTypes.String);
            _code = string.Empty;
            _displayingExisting = false;
            _changed = false;
            _messageHelper = new MessageHelper(map.Connection);
        }

        public MapLineCalculation() { }
        #endregion

        /// <summary>
        /// Returns the current calc instance
        /// </summary>
        /// <returns></returns>
        public MapLineCalculation Clone()
        {
            return this;
        }

        /// <summary>
        /// Gets all the calcs for the specified map line
        /// </summary>
        /// <param name="mapLine"></param>
        public static void GetLineCalculationsByNodeNumberAndMapID(MapLine mapLine)
        {
            mapLine.Calculations = null;
            mapLine.Calculations = new List<MapLineCalculation>();

            DataSet dtsLinesCalc = new DataSet();

            mapLine.Parent.Connection.Execute = "exec  E1_SC_GetMapLineCalculations '" +
                mapLine.MapID.Replace("'", "''") + "'," +
                mapLine.NodeNumber.ToString().Replace("'", "''");
            
            dtsLinesCalc =mapLine.Parent.Connection.FillDataSet();

            foreach (DataRow drRow in dtsLinesCalc.Tables[0].Rows)
            {
                MapLineCalculation calc = new MapLineCalculation(mapLine.Parent);
                calc.MapID = mapLine.MapID;
                calc.NodeNumber = mapLine.NodeNumber;
                calc.Name = drRow["Name"].ToString().Trim();
                calc.ReturnType = drRow["ReturnType"].ToString().Trim();
                calc.Code = drRow["Code"].ToString().Replace("»","'");
                calc.DisplayingExisting = true; 
                mapLine.Calculations.Add(calc);
            }
        }

        /// <summary>
        /// Save the current calc to database, specifying parent map line for detailed key info
        /// </summary>
        /// <param name="mapLine"></param>
        public bool Save(MapLine mapLine)
        {
            try
            {
                mapLine.Parent.Connection.Execute =
                    "EXECUTE [E1_SC_UpdateSaveMapLineCalculation]   " +
                    "@MAPID       = '" + mapLine.Parent.MapID.Replace("'", "''") + "'" +
                    "  ,@Node_Number =" + _nodeNumber.ToString().Replace("'", "''") +
                    "  ,@COLUMNAM\t='" + _name.Replace("'", "''") + "'" +
                    "  ,@RTDATYP\t='" + _returnType.Replace("'", "''") + "'" +
                    "  ,@SCRIPT\t='" + _code.Replace("'", "»") + "'";
                mapLine.Parent.Connection.ExecuteNonQuery(); 
            }
            catch (Exception)
            {
                _messageHelper.Show(mapLine.Parent.LanguageID, 79, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }
            return true;

        }

        public bool Delete(MapLine mapLine)
        {
            try
            {
                mapLine.Parent.Connection.Execute = "EXEC E1_SC_DeleteMapLineCalculation '" + 
                    mapLine.MapID.Replace("'","''") + "'," +
                    mapLine.NodeNumber.ToString().Replace("'", "''") + ",'" +
                    _name.Replace("'", "''") + "'";
                mapLine.Parent.Connection.ExecuteNonQuery();
            }
            catch (Exception)
            {
                _messageHelper.Show(mapLine.Parent.LanguageID, 80, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }
            return true;
        }
    }
}
