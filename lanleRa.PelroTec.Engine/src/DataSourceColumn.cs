/*
 * Represents a field read directly from the source data, with its data type kept as text. Its
 * value is the row cell named by the column of the parameter's column setting, and that value is
 * recorded once per name in the shared processingValues list. It is the only column kind here that
 * allows grouping. DateColumn reads the row directly when its source is of this kind.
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
  [Column("Source Column", true, 0, "fa fa-table", "")]
  public class DataSourceColumn : ColumnBase
  {
    #region private variables
    private string _type;
    #endregion

    #region public properties


    [DataMember]
    public virtual string Type
    {
      get { return _type; }
      set { _type = value; }
    }


    /// <summary>
    /// Indicates if the column can be referenced for "GROUP BY" purposes
    /// </summary>
    public override bool AllowGroupBy
    {
      get
      {
        // Always true, so source fields are the only column kind in this code that can be a GROUP
        // BY key.
        return true;
      }
    }

    public override int ImageIndex
    {
      get
      {
        return 0;
      }
    }

    public override string GetColumnUrl()
    {
      return string.Empty;
    }

    public override string GetColumnImageClass()
    {
      return "fa fa-table";
    }

    #endregion

    #region constructors
    /// <summary>
    /// Constructor with Map variable
    /// </summary>
    /// <param name="map"></param>
    public DataSourceColumn(Map map, string name, string type) : base(map)
    {
      _type = type;
      Name = name;
    }

    /// <summary>
    /// Default constructor
    /// </summary>
    public DataSourceColumn() : base()
    {
      
    }

    #endregion

    #region overrides
    public override void HandleDerivedSetup()
    {
      // Only the type is cleared here, and the base setup is not called.
      _type = string.Empty;
    }

    /// <summary>
    /// Performs a deep copy of the column
    /// </summary>
    /// <returns>Copy of the column</returns>
    public override ColumnBase CopyColumn()
    {
      return new DataSourceColumn()
      {
        Name = this.Name,
        Type = this.Type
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
      try
      {
        if (processingValues.All(t => t.Key != Name))
        {
          // The cell is looked up by parameter.ColumnSetting.Column.Name, not by this column's own
          // Name, while the value is stored under this column's Name.
          processingValues.Add(new KeyValuePair<string, object>(Name, parameterRow[parameter.ColumnSetting.Column.Name]));
        }

        return parameterRow[parameter.ColumnSetting.Column.Name];
      }
      catch (Exception ex)
      {
        // Any failure is rethrown as a plain exception naming the parameter.
        // The original exception is attached as the inner exception.
        throw new Exception(string.Format("Failed to set Column {0}", parameter.Name), ex);
      }
    }

    public override void ValidateImportColumn() { }

    public override string ValidateColumnOrder()
    {
      return string.Empty;
    }
    #endregion

    public virtual DataSourceColumn Clone()
    {
      // Returns this same instance, not a new object. CopyColumn makes a separate column.
      return this;
    }
  }
}
