/*
 * Event data that names the property an import needs a value for. The handler places the value in
 * the public PropertyNeededValue field, which the second constructor can fill in advance.
 */
using System;
using System.Reflection;

namespace lanleRa.PelroTec.Engine
{
  public class MapImportPropertyNeededEventArgs : EventArgs
  {

    #region private variables

    private PropertyInfo _property;

    #endregion

    public PropertyInfo Property
    {
      get
      {
        return _property;
      }
    }

    public object PropertyNeededValue;

    public MapImportPropertyNeededEventArgs(PropertyInfo property)
    {
      _property = property;
    }

    public MapImportPropertyNeededEventArgs(object propertyNeededValue, PropertyInfo property)
    {
      _property = property;
      PropertyNeededValue = propertyNeededValue;
    }
  }
}
