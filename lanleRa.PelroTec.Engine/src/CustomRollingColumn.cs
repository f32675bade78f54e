/*
 * Produces a rolling number by asking the database for the value that follows the configured
 * NextNumber, and it never reads the source row. Validation and the required check both reject an
 * empty NextNumber. Both Save and import validation turn a null Description into an empty string
 * before the column is persisted. Copies carry the name and the rolling settings but not the
 * description.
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
  [Column("Custom Rolling Column", true, 13, "fa fa-list-ol", "../../Engine/CustomRollingColumn")]
  public class CustomRollingColumn : RollingColumnBase
  {

    #region constructors

    /// <summary>
    /// Default constructor
    /// </summary>
    public CustomRollingColumn()
    {
    }

    /// <summary>
    /// Constructor with map
    /// </summary>
    /// <param name="map"></param>
    public CustomRollingColumn(Map map) : base(map)
    {
    }

    /// <summary>
    /// Indicates if the ROW data is used (False - no row data is required)
    /// </summary>
    public override bool UsesDocumentData
    {
      get
      {
        // False tells the caller that no row data is needed. HandleIncrement ignores its row,
        // values and tenant arguments.
        return false;
      }
    }

    #endregion

    #region methods

    /// <summary>
    /// Performs the necessary changes to the column based on user selection
    /// </summary>
    public override bool HandleValidate()
    {
      // Only an exactly empty string fails. CheckRequired repeats the same test.
      if (NextNumber == string.Empty)
        return false;
      return true;
    }

    /// <summary>
    /// Returns the next rolling number for the column type specified
    /// </summary>
    /// <param name="parameterRow">Current Data Row</param>
    /// <param name="executer">Executer to run the calculation</param>
    /// <returns>Rolling Number</returns>
    public override string HandleIncrement(DataRow parameterRow, IList<KeyValuePair<string, object>> processingValues, MapLineParameter parameter, IRemoteInterface executer, string tenantName)
    {
      string returnValue = string.Empty;
      // NextNumber is trimmed and each single quote is doubled so it stays inside the SQL string
      // literal: " INV'01 " is sent as 'INV''01'. The database function receives it with 1 as its
      // second argument.
      var tableResults = EntityBase.ReturnSQLResults(string.Format("select dbo.E1_fnIncrementDecrement('{0}',1)", this.NextNumber.Trim().Replace("'", "''")));
      // If the query gives null or no entries, the empty string is returned. Otherwise the text of
      // the first entry is the next number.
      if (tableResults != null && tableResults.Count > 0)
        returnValue = tableResults[0].ToString();
      return returnValue;
    }

    /// <summary>
    /// Performs a check on the properties which are required
    /// </summary>
    /// <returns></returns>
    public override bool CheckRequired()
    {
      if (this.NextNumber == string.Empty)
        return false;
      return true;
    }

    public override int ImageIndex
    {
      get
      {
        return 13;
      }
    }

    public override string GetColumnUrl()
    {
      return "../../Engine/CustomRollingColumn/" + Id;
    }
    public override string GetColumnImageClass()
    {
      return "fa fa-list-ol";
    }

    public override ColumnBase CopyColumn()
    {
      return new CustomRollingColumn()
      {
        Name = this.Name,
        RollingColumnUsed = this.RollingColumnUsed,
        NextNumber = this.NextNumber,
        UpdateGlobalVariable = this.UpdateGlobalVariable,
        IncrementRollingColumn = this.IncrementRollingColumn
      };
    }

    public override string ValidateColumnOrder()
    {
      return string.Empty;
    }

    public override void ValidateImportColumn()
    {
      if (string.IsNullOrEmpty(Description))
      {
        Description = string.Empty;
      }
    }

    public override bool Save()
    {
      // A null Description is stored as empty before the base save runs.
      if (string.IsNullOrEmpty(Description))
      {
        Description = string.Empty;
      }
      return base.Save();
    }
    #endregion
  }
}
