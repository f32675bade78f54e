/*
 * Links a map line to one of the map's columns and holds the grouping options for that link:
 * whether the column is a GROUP BY key and which aggregate applies. The name and type display
 * values are read through from the linked column and fall back to empty text when no column is
 * set. Setup turns grouping off with First as the aggregate. The setting is only complete once a
 * column is assigned.
 */
using System;
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine.Entities;
using lanleRa.PelroTec.RemoteLoader;


namespace lanleRa.PelroTec.Engine
{
  /// <summary>
  /// Contains information about a column used in the Mapping
  /// </summary>
  [DataContract]
  public class ColumnSetting : EntityBase
  {
    #region public enumerator

    /// <summary>
    /// Functions allowed for columns in GroupBy statements
    /// </summary>
    public enum ColumnFunction
    {
      /// <summary>
      /// Values start at 1, so the zero default of an unset field matches none of these names until
      /// setup assigns First.
      /// </summary>
      Sum = 1,
      Min = 2,
      Max = 3,
      First = 4,
      Last = 5
    }
    #endregion

    #region private variables
    private Guid _id;
    private MapLine _mapLine;
    private ColumnBase _column;
    private bool _grouped;
    private ColumnFunction _aggregateFunction;
    #endregion

    #region public properties

    /// <summary>
    /// Id for the Mapping Line Parameter
    /// </summary>
    [DataMember]
    public virtual Guid Id
    {
      get
      {
        return _id;
      }
      set
      {
        _id = value;
      }
    }

    /// <summary>
    /// MapLine entity associated with this parameter
    /// </summary>
    [DataMember]
    public virtual MapLine MapLine
    {
      get
      {
        return _mapLine;
      }
      set
      {
        _mapLine = value;
      }
    }

    /// <summary>
    /// Column entity associated with the mapping parameter
    /// </summary>
    [DataMember]
    public virtual ColumnBase Column
    {
      get
      {
        return _column;
      }
      set
      {
        _column = value;
      }
    }

    /// <summary>
    /// Indicates of the column is used in the GROUP BY
    /// </summary>
    [DataMember]
    public virtual bool Grouped
    {
      get
      {
        return _grouped;
      }
      set
      {
        _grouped = value;
      }
    }

    /// <summary>
    /// Aggregation method used in the GROUP BY - set to FIRST by default
    /// </summary>
    [DataMember]
    public virtual ColumnFunction AggregateFunction
    {
      get
      {
        return _aggregateFunction;
      }
      set
      {
        _aggregateFunction = value;
      }
    }

    /// <summary>
    /// Name of the column entity
    /// </summary>
    public virtual string ColumnName
    {
      get
      {
        // An unset column gives an empty string rather than null, so callers such as DateColumn
        // can compare names without a null check.
        if (_column != null)
          return _column.Name;
        return string.Empty;
      }
    }

    /// <summary>
    /// TypeName of the column entity
    /// </summary>
    public virtual string ColumnTypeName
    {
      get
      {
        if (_column != null)
          return _column.TypeDisplayName;
        return string.Empty;
      }
    }
    #endregion

    #region constructors

    /// <summary>
    /// Default Constructor
    /// </summary>
    public ColumnSetting() : base()
    {
    }


    /// <summary>
    /// Constructor with variables
    /// </summary>
    /// <param name="mapLine">MapLine the parameter is associated with</param>
    /// <param name="column">Column the mapping is associated with</param>
    public ColumnSetting(MapLine mapLine, ColumnBase column) : base()
    {
      _column = column;
      _mapLine = mapLine;
    }

    #endregion

    #region overrides
    public override void HandleDerivedSetup()
    {
      _grouped = false;
      // New settings are ungrouped and use First as their aggregate.
      _aggregateFunction = ColumnFunction.First;
    }

    public override bool CheckRequired()
    {
      // Only the column is required. A setting without a map line still passes.
      if (this._column == null)
        return false;

      return true;
    }
    #endregion
  }
}
