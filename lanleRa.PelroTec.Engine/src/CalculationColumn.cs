/*
 * Computes a column's value by running compiled script code for the map line through a remote
 * executer, keyed by the technical name of the line and the name of the column. The result is
 * recorded once per name in the shared processingValues list. New columns created with a map
 * default to a String return type and empty code. ValidateColumnOrder reports other calculation
 * columns that the code mentions but that come later in the sequence.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using lanleRa.PelroTec.Engine.Entities;
using lanleRa.PelroTec.RemoteLoader;

namespace lanleRa.PelroTec.Engine
{
  [Serializable]
  [DataContract]
  [Column("Calculation", true, 1, "fa fa-calculator", "../../Engine/CalculationColumn")]
  public class CalculationColumn : ColumnBase
  {
    #region private variables
    private string _returnType;
    private string _code;
    #endregion

    #region public enumerator

    public enum ReturnTypes
    {
      Boolean = 0,
      Integer = 1,
      Decimal = 2,
      Date = 3,
      Long = 4,
      String = 5
    }
    #endregion

    #region public properties  

    /// <summary>
    /// Return type of the calculation
    /// </summary>
    [DataMember]
    public virtual string ReturnType
    {
      get { return _returnType; }
      set { _returnType = value; }
    }

    /// <summary>
    /// Code for the calculation column builder
    /// </summary>
    [DataMember]
    public virtual string Code
    {
      get { return _code; }
      // Code is trimmed whenever it is set, so stored code never starts or ends with whitespace.
      set { _code = value == null ? string.Empty : value.Trim(); }
    }

    #endregion

    public override int ImageIndex
    {
      get
      {
        // The icon depends on the map's script language: 1 for Visual Basic and 2 for any other
        // language.
        if (this.Map.ScriptLanguage == Map.ScriptOptions.VisualBasic)
          return 1;
        else
          return 2;
      }
    }

    public override string GetColumnUrl()
    {
      return "../../Engine/CalculationColumn/" + Id;
    }

    public override string GetColumnImageClass()
    {
      return "fa fa-calculator";
    }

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
    public override ColumnBase CopyColumn()
    {
      // Fields are set directly, which bypasses the Code setter. The values come from the
      // properties, which were already trimmed when they were set.
      return new CalculationColumn()
      {
        _code = this.Code,
        _returnType = this.ReturnType,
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
      try
      {
        // The three arguments are the line's technical name with spaces turned into "__" and
        // hyphens removed, the column name with a leading underscore, and an empty string. For
        // example, "Sales Order-1" and "Total" give "Sales__Order1" and "_Total".
        object[] methodParameters = new object[] { parameter.MapLine.TechnicalName.Replace(" ", "__").Replace("-", ""), string.Format("_{0}", this.Name), string.Empty };
        var returnValue = executer.Invoke("ExecuteClassInstanceMethod", methodParameters);

        if (processingValues.All(t => t.Key != Name))
        {
          processingValues.Add(new KeyValuePair<string, object>(Name, returnValue));
        }
        return returnValue;
      }
      catch (Exception ex)
      {
        // Only the message of the inner exception, or of the exception itself when there is none, is rethrown.
        throw new Exception((ex.InnerException ?? ex).Message);
      }
    }

    /// <summary>
    /// Constructor with Map variable
    /// </summary>
    /// <param name="map"></param>
    public CalculationColumn(Map map) : base(map)
    {
      // Enum.GetName gives "String", so the return type is stored as the name text, not as the
      // number 5.
      _returnType = Enum.GetName(typeof(ReturnTypes), ReturnTypes.String);
      _code = string.Empty;
    }

    /// <summary>
    /// Default constructor
    /// </summary>
    public CalculationColumn() : base()
    {
    }

    public virtual CalculationColumn Clone()
    {
      return (CalculationColumn)this.MemberwiseClone();
    }

    public override void ValidateImportColumn() { }

    public override string ValidateColumnOrder()
    {
      List<string> dependentColumnNames = new List<string>();
      StringBuilder dependentColumns = new StringBuilder();

      /* loop through every Calculation column in the map */
      foreach (ColumnBase c in this.Map.Columns)
      {
        // Every calculation column of the map is scanned, this one included. This column never
        // matches itself because its Sequence is not greater than itself.
        if (c is CalculationColumn)
        {
          // A name counts as referenced when it appears anywhere in Code as plain text, so a name
          // that appears inside a longer word also counts.
          string checkCol = c.Name;

          /* if we are referencing this column, and the sequences are out of whack then the build will fail, so prevent this */
          if (this.Code.Contains(checkCol) && c.Sequence > this.Sequence)
            dependentColumnNames.Add(checkCol);
        }
      }

      if (dependentColumnNames.Count > 0)
      {
        foreach (string dCol in dependentColumnNames)
        {
          // The first name gets no leading comma, so names A and B give "A, B".
          if (dCol == dependentColumnNames[0])
            dependentColumns.AppendFormat(dCol);
          else
            dependentColumns.AppendFormat(", {0}", dCol);
        }

        // One name gives the singular message and several names give the plural one. An empty
        // string means the order is valid.
        if (dependentColumnNames.Count == 1)
          return string.Format("Value of field '{0}' is invalid as it is not set until after this rolling column", dependentColumns);
        else
          return string.Format("Value of fields '{0}' are invalid as they are not set until after this rolling column", dependentColumns);
      }
      return string.Empty;
    }
  }
}
