/*
 * Maps a column to a fixed value picked from a list of options, and that value does not depend on
 * the source row. Setup clears the selection, and copies keep only the name and the selection. The
 * column can't be used for grouping and needs no ordering check or edit page.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine.Entities;
using lanleRa.PelroTec.RemoteLoader;

namespace lanleRa.PelroTec.Engine
{
  [Serializable]
  [DataContract]
  [Column("List Option", true, 0, "fa fa-list-ol", "")]
  public class ListColumn : ColumnBase
  {
    #region Private values

    private string _selectedValue;

    #endregion

    #region Public properties

    [DataMember]
    public virtual string SelectedValue
    {
      get
      {
        return _selectedValue;
      }
      set
      {
        _selectedValue = value;
      }
    }

    /// <summary>
    /// Indicates if the column can be referenced for "GROUP BY" purposes
    /// </summary>
    public override bool AllowGroupBy
    {
      get
      {
        // Always false, so a list option is never offered as a grouping key.
        return false;
      }
    }

    #endregion

    #region Constructors
    /// <summary>
    /// Constructor with Map variable
    /// </summary>
    /// <param name="map"></param>
    public ListColumn(Map map):base(map)
    {
    }

    /// <summary>
    /// Constructor
    /// </summary>
    public ListColumn() : base()
    {
    }
    #endregion

    #region Overrides

    public override void HandleDerivedSetup()
    {
      // The selection is reset to empty rather than left null before the base setup runs, so a new
      // column returns an empty string until an option is chosen.
      _selectedValue = string.Empty;

      base.HandleDerivedSetup();
    }

    /// <summary>
    /// Performs a deep copy of the column
    /// </summary>
    /// <returns>Copy of the column</returns>
    public override ColumnBase CopyColumn()
    {
      // Only Name and SelectedValue are copied. Every other member keeps what the parameterless
      // constructor gives it.
      return new ListColumn()
      {
        Name = this.Name,
        SelectedValue = this.SelectedValue
      };
    }

    /// <summary>
    /// Gets the value for the column based
    /// on the static options specified
    /// </summary>
    /// <param name="parameter">Mapping Line parameter</param>
    /// <param name="parameterRow">Data Row containing the column value</param>
    /// <param name="executer">Executer to run the calculation</param>
    /// <returns>Static value for the column mapping</returns>
    public override object GetColumnValue(MapLineParameter parameter, DataRow parameterRow, IRemoteInterface executer, IList<KeyValuePair<string, object>> processingValues, string tenantName)
    {
      // The row, executer and tenant are ignored. Unlike the constant columns, the value is not
      // added to processingValues.
      return SelectedValue;
    }

    public override void ValidateImportColumn() { }

    public override string ValidateColumnOrder()
    {
      return string.Empty;
    }
    public override string GetColumnUrl()
    {
      return string.Empty;
    }

    public override string GetColumnImageClass()
    {
      return "fa fa-list-ol";
    }

    #endregion
  }
}
