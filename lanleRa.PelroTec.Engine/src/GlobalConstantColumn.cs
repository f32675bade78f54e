/*
 * Maps a column to one fixed text value that is set on the column and returned the same for every
 * row. Evaluating it records the value under the column's name in the shared processingValues list
 * for later columns of the line. Unlike the local constant, setup resets the value to empty, and
 * the column has an edit page URL built from its Id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine.Entities;
using lanleRa.PelroTec.RemoteLoader;

namespace lanleRa.PelroTec.Engine
{
  [Serializable]
  [DataContract]
  [Column("Global Constant",true, 3, "fa fa-institution", "../../Engine/GlobalConstantColumn")]
  public class GlobalConstantColumn : ColumnBase
  {
    #region private variables
    private string _returnValue;
    #endregion

    /// <summary>
    /// Indicates if the column can be referenced for "GROUP BY" purposes
    /// </summary>
    public override bool AllowGroupBy
    {
      get
      {
        return false;
      }
    }

    #region public properties  
    [DataMember]
    public string ReturnValue
    {
      get { return _returnValue; }
      set { _returnValue = value; }
    }
    #endregion

    public override int ImageIndex
    {
      get
      {
        return 3;
      }
    }

    public override string GetColumnUrl()
    {
      // The URL is the base path from the attribute followed by the column Id.
      return "../../Engine/GlobalConstantColumn/" + Id;
    }
    public override string GetColumnImageClass()
    {
      return "fa fa-institution";
    }

    #region Constructors
    /// <summary>
    /// Default constructor
    /// </summary>
    public GlobalConstantColumn()
    {
    }

    /// <summary>
    /// Constructor with map
    /// </summary>
    /// <param name="map"></param>
    public GlobalConstantColumn(Map map) : base(map)
    {
    }
    #endregion

    #region Overrides
    public override void HandleDerivedSetup()
    {
      // The value is reset to empty before the base setup runs, so a new column yields an empty
      // string rather than null.
      _returnValue = string.Empty;
      base.HandleDerivedSetup();
    }

    /// <summary>
    /// Performs a deep copy of the column
    /// </summary>
    /// <returns>Copy of the column</returns>
    public override ColumnBase CopyColumn()
    {
      // Only the value and the name are copied.
      return new GlobalConstantColumn()
      {
        ReturnValue = this.ReturnValue,
        Name = this.Name
      };
    }


    /// <summary>
    /// Performs calculation of original mapping column values
    /// </summary>
    /// <param name="parameter">Mapping Line parameter</param>
    /// <param name="parameterRow">Data Row containing the column value</param>
    /// <param name="executer">Executer to run the calculation</param>
    /// <returns>Original Column Value</returns>
    public override object GetColumnValue(MapLineParameter parameter, DataRow parameterRow, IRemoteInterface executer, IList<KeyValuePair<string, object>> processingValues, string tenantName)
    {
      // The first value recorded for a name wins. A repeated call leaves the list unchanged but
      // still returns ReturnValue.
      if (processingValues.All(t => t.Key != Name))
      {
        processingValues.Add(new KeyValuePair<string, object>(Name, ReturnValue));
      }

      return this.ReturnValue;
    }

    public override void ValidateImportColumn() { }

    public override string ValidateColumnOrder()
    {
      return string.Empty;
    }
    #endregion
  }
}
