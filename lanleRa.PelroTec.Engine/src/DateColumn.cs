/*
 * Turns a value from another column into a date string. The source value comes from the row when
 * the source is a source field. Otherwise it comes from values already recorded in the shared
 * processingValues list, or from evaluating the source column on demand when that column sits
 * earlier in the sequence and no parameter of the line maps it. GetDateOutput parses the text
 * using either the setup culture or the expected format and its separator variants, then formats
 * it with the target format. The result is recorded under this column's name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine.Entities;
using lanleRa.PelroTec.RemoteLoader;

namespace lanleRa.PelroTec.Engine
{
  [Serializable]
  [DataContract]
  [Column("Date Calculation", true, 5, "fa fa-calendar", "../../Engine/DateColumn")]
  public class DateColumn : ColumnBase
  {
    #region private variables
    private string _expectedFormat;
    private string _culture;
    private string _sourceColumn;
    private string _targetFormat;
    private Boolean _today;
    #endregion

    #region constructors
    /// <summary>
    /// Constructor with Map variable
    /// </summary>
    /// <param name="map"></param>
    public DateColumn(Map map) : base(map)
    {
      // With a map, every text setting starts empty, so an empty expected format selects culture
      // parsing. The parameterless constructor leaves these settings null.
      _today = false;
      _expectedFormat = string.Empty;
      _culture = string.Empty;
      _sourceColumn = string.Empty;
      _targetFormat = string.Empty;
    }

    /// <summary>
    /// Default constructor
    /// </summary>
    public DateColumn() : base()
    {
    }
    #endregion

    #region public properties  

    [DataMember]
    public virtual string Culture
    {
      get { return _culture; }
      set { _culture = value; }
    }

    [DataMember]
    public virtual string ExpectedFormat
    {
      get { return _expectedFormat; }
      set { _expectedFormat = value; }
    }

    [DataMember]
    public virtual string SourceColumn
    {
      // Both the getter and the setter trim, so the name used to look up cells and other columns
      // never carries surrounding spaces.
      get { return _sourceColumn.Trim(); }
      set { _sourceColumn = value.Trim(); }
    }

    [DataMember]
    public virtual string TargetFormat
    {
      get { return _targetFormat; }
      set { _targetFormat = value; }
    }

    [DataMember]
    public virtual Boolean Today
    {
      get { return _today; }
      set { _today = value; }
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
      return new DateColumn()
      {
        ExpectedFormat = this.ExpectedFormat,
        Culture = this.Culture,
        SourceColumn = this.SourceColumn,
        TargetFormat = this.TargetFormat,
        Today = Today,
        Name = this.Name
      };
    }

    /// <summary>
    /// Performs a calculation for the DateColumn based
    /// on the mapping source column specified
    /// </summary>
    /// <param name="parameter">Mapping Line parameter</param>
    /// <param name="parameterRow">Data Row containing the column value</param>
    /// <param name="executer">Executer to run the calculation</param>
    /// <returns>Date string representing the mapping in the map builder</returns>
    public override object GetColumnValue(MapLineParameter parameter, DataRow parameterRow, IRemoteInterface executer, IList<KeyValuePair<string, object>> processingValues, string tenantName)
    {
      try
      {
        bool success = false;
        object sourceValue = null;
        // The lookup order matters. A source field is read straight from the row even if a value
        // was recorded for it, then recorded values are tried, and only after that is the source
        // column computed.
        ColumnBase sourceColumn = this.Map.FindColumnByName(this.SourceColumn);
        if (sourceColumn != null && sourceColumn is DataSourceColumn)
          sourceValue = parameterRow[this.SourceColumn];
        else if (processingValues.Any(t => t.Key == this.SourceColumn))
        {
          sourceValue = processingValues.First(t => t.Key == this.SourceColumn).Value;
        }
        /* get the dependent value from another mapping calculation */
        else if (!parameter.MapLine.Parameters.Any(t => t.ColumnSetting != null && t.ColumnSetting.ColumnName == this.SourceColumn))
        {
          // This branch is reached only when no parameter of this map line uses the source column.
          // First throws when the map has no column of that name, and the catch below wraps that
          // error.
          sourceColumn = this.Map.Columns.First(t => t.Name == this.SourceColumn);
          // A later column is not evaluated. sourceValue then stays null, which converts to an
          // empty string and fails to parse.
          if (sourceColumn.Sequence <= this.Sequence)
          {
            // The return value is ignored and the value is read back from processingValues. Only
            // source kinds that record themselves there yield a value; a list option, for example,
            // does not.
            sourceColumn.GetColumnValue(parameter, parameterRow, executer, processingValues, tenantName);

            if (processingValues.Any(t => t.Key == this.SourceColumn))
            {
              sourceValue = processingValues.First(t => t.Key == this.SourceColumn).Value;
            }
          }
        }

        // On failure, dateString holds the parse error message, which is thrown and then wrapped
        // below with the source cell text.
        String dateString = GetDateOutput(sourceValue, out success, Culture);

        if (success)
        {
          if (processingValues.All(t => t.Key != Name))
          {
            processingValues.Add(new KeyValuePair<string, object>(Name, dateString));
          }
          return dateString;
        }
        else
          throw new Exception(dateString);
      }
      catch (Exception ex)
      {
        throw new Exception(string.Format("{0} could not be converted to a date : {1}", parameterRow.Table.Columns.Contains(this.SourceColumn) ? parameterRow[this.SourceColumn].ToString() : this.SourceColumn, ex.Message));
      }
    }

    public string GetDateOutput(object sourceValue, out bool success, string culture)
    {
      DateTime date;
      string result;

      try
      {
        var sourceString = Convert.ToString(sourceValue);
        var expectedFormat = _expectedFormat.Trim();

        // The switch tests the trimmed format, so a format made only of spaces also takes the
        // culture path.
        switch (expectedFormat)
        {
          case "":
            IFormatProvider cultureInfo = new CultureInfo(Setup.Instance.Culture);
            date = DateTime.Parse(sourceString, cultureInfo, DateTimeStyles.None);    
            break;
          default:
            /* We need all possible separators replaced as this configuration property is used to
            **  enforce a strict rule as part of the .net DateTime.Parse...*/
            var tmpStrings = new List<string> { _expectedFormat };
            // For example, "dd/MM/yyyy" adds "dd-MM-yyyy", "dd MM yyyy" and "dd.MM.yyyy", so the
            // source may use any of those separators. Each variant swaps only one kind of
            // separator.
            if (_expectedFormat.Contains("/"))
            {
              tmpStrings.Add(_expectedFormat.Replace("/", "-"));
              tmpStrings.Add(_expectedFormat.Replace("/", " "));
              tmpStrings.Add(_expectedFormat.Replace("/", "."));
            }
            if (_expectedFormat.Contains("."))
            {
              tmpStrings.Add(_expectedFormat.Replace(".", "-"));
              tmpStrings.Add(_expectedFormat.Replace(".", " "));
              tmpStrings.Add(_expectedFormat.Replace(".", "/"));
            }
            if (_expectedFormat.Contains("-")) {
              tmpStrings.Add(_expectedFormat.Replace("-", "."));
              tmpStrings.Add(_expectedFormat.Replace("-", " "));
              tmpStrings.Add(_expectedFormat.Replace("-", "/"));
            }
            // ParseExact tries each format with the invariant culture and fails if none of them
            // matches the whole text. When the text carries a time zone offset, the parsed time is
            // converted to UTC.
            date = DateTime.ParseExact(sourceString, tmpStrings.ToArray(), CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal);
            break;
        }

        success = true;
        // An empty target format yields the general date and time pattern of the current culture.
        result = date.ToString(this._targetFormat);
      }
      catch (Exception ex)
      {
        // Exceptions are not rethrown here. A false success flag and the message as the result
        // tell the caller what went wrong.
        success = false;
        result = ex.Message;
      }
      return result;
    }


    public override string ValidateColumnOrder()
    {
      var sourceColumn = this.Map.FindColumnByName(this._sourceColumn);

      // Reports the source column when it comes later in the sequence than this one, because it
      // would not yet be set when this column runs.
      if (sourceColumn != null && sourceColumn.Sequence > this.Sequence)
      {
        return string.Format("Value of field '{0}' is invalid as it is not set until after this rolling column", sourceColumn.Name);
      }
      return string.Empty;
    }

    public override int ImageIndex
    {
      get
      {
        return 5;
      }
    }

    public override string GetColumnUrl()
    {
      return "../../Engine/DateColumn/" + Id;
    }
    public override string GetColumnImageClass()
    {
      return "fa fa-calendar";
    }

    public override void ValidateImportColumn()
    {
    }
    #endregion
  }
}
