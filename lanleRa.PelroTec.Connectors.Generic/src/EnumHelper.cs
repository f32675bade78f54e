/*
 * Reads an enum member's Description attribute, falling back to its name, and lists every member
 * of an enum type.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;

#endregion

namespace lanleRa.PelroTec.Connectors.Generic
{
    public static class EnumHelper
    {
        public static string GetEnumDescription(Enum value)
        {
            // GetField finds only single named members, so a value that matches no member name
            // gives null here and the call throws.
            var attributes =
                (DescriptionAttribute[]) value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof (DescriptionAttribute), false);
            return attributes != null && attributes.Length > 0 ? attributes[0].Description : value.ToString();
        }

        public static IEnumerable<T> EnumToList<T>()
        {
            var type = typeof (T);

            if (type.BaseType != typeof (Enum))
                throw new ArgumentException("Type must be of type System.Enum");

            var enumValues = Enum.GetValues(type);
            var enumList = new List<T>(enumValues.Length);
            // Each value is cast to int, so the enum's underlying type must be int.
            foreach (int val in enumValues)
                enumList.Add((T) Enum.Parse(type, val.ToString()));

            return enumList;
        }
    }
}
