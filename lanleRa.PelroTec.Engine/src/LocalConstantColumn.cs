/*
 * Maps a column to one fixed text value that is set on the column itself. When a line is
 * processed, the value is returned unchanged and also recorded under the column's name in the
 * shared processingValues list, where other columns of the line can look it up. It has no edit
 * page URL and can't be used for grouping.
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
  [Column("Local Constant", true, 4, "fa fa-institution","")]
  public class LocalConstantColumn : ColumnBase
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
        // Index 4 matches the image index given in the Column attribute.
        return 4;
      }
    }

    public override string GetColumnUrl()
    {
      return string.Empty;
    }

    public override string GetColumnImageClass()
    {
      return "fa fa-institution";
    }

    #region Constructors
    /// <summary>
    /// Default constructor
    /// </summary>
    public LocalConstantColumn()
    {
    }

    /// <summary>
    /// Constructor with map
    /// </summary>
    /// <param name="map"></param>
    public LocalConstantColumn(Map map) : base(map)
    {
    }
    #endregion

    /// <summary>
    /// Performs a deep copy of the column
    /// </summary>
    /// <returns>Copy of the column</returns>
    public override ColumnBase CopyColumn()
    {
      return new LocalConstantColumn()
      {
        Name = this.Name,
        ReturnValue = this.ReturnValue
      };
    }

    public override object GetColumnValue(MapLineParameter parameter, DataRow parameterRow, IRemoteInterface executer, IList<KeyValuePair<string,object>> processingValues, string tenantName)
    {
      // processingValues is shared by the columns of one line. The first value recorded for a name
      // stays, so a later call for the same name adds nothing but still returns ReturnValue.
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
  }
}
