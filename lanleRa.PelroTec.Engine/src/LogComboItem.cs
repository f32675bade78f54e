/*
 * Pairs a display name with a value for a list item. ToString shows the name, and GetGuid parses
 * the value, which must be a string in Guid form.
 */
using System;

namespace lanleRa.PelroTec.Engine
{
    public class LogComboItem
    {
        string _name;
        object _value;

        public LogComboItem(string name, object value)
        {
            _name = name;
            _value = value;
        }

        public override string ToString()
        {
            return _name;
        }

        public object Value
        {
            get { return _value; }
        }

        public Guid GetGuid()
        {
            return new Guid((string)_value);
        }
    }
}
