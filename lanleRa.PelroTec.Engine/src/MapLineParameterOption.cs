/*
 * Holds one selectable option of a map line parameter: the text shown to the user, the value
 * returned when it is chosen, and whether it is the default choice. The parameter passed to the
 * constructor is kept with the option.
 */
using System;

namespace lanleRa.PelroTec.Engine
{
  [Serializable]
  public class MapLineParameterOption
  {

    #region private variables

    Entities.MapLineParameter _mapLineParameter;
    string _displayName;
    string _returnValue;
    bool _isDefault;
    #endregion

    #region public properties

    public virtual string DisplayValue
    {
        get { return _displayName; }
        set { _displayName = value; }
    }

    public virtual string ReturnValue { 
        get { return _returnValue; } 
        set { _returnValue = value; } 
    } 

    public string ReturnValueColumnName
    {
        get
        {
          // Spaces are stripped so the display text can serve as a column name, so "Unit Price"
          // becomes "UnitPrice".
          return _displayName.Replace(" ", string.Empty);
        }
    }

    public bool IsDefault
    {
        get
        {
            return _isDefault;
        }
        set
        {
          _isDefault = value;
        }
    }

    #endregion


    public MapLineParameterOption(Entities.MapLineParameter mapLineParameter)
    {
      _mapLineParameter = mapLineParameter;
    }

    public MapLineParameterOption()
    {
    }
  }
}
