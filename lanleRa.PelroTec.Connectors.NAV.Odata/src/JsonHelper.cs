/*
 * Parses a JSON response with one shared JavaScriptSerializer, takes the array stored under a
 * given top-level key, and turns its objects into DataTable rows or into a Newtonsoft JObject
 * tagged with an entity type. Every reader goes through the lazily built Serializer, so all calls
 * share one instance with the same converter and length limit. GetObjectFromJson hands each
 * property to SetValueByColumnType, which converts the raw value by the field's declared Edm type.
 * ReturnFilterByColumnType makes a similar type switch but produces text for a query filter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;
using Newtonsoft.Json.Linq;

namespace lanleRa.PelroTec.Connectors.NAV.Odata
{
    public class JsonHelper
    {
        /// <summary>
        /// Built on the first read of Serializer and then reused by every caller.
        /// </summary>
        static JavaScriptSerializer _serializer;
        static JavaScriptSerializer Serializer
        {
            get
            {
                // Lazy creation applies the converter registration and length limit once, before
                // the first Deserialize; there is no locking around it.
                if (_serializer == null)
                {
                    var serializer = new JavaScriptSerializer();
                    serializer.RegisterConverters(new[] { new DynamicJsonConverter() });
                    // Raises the accepted input length to Int32.MaxValue so large responses are
                    // not rejected by the serializer's default limit.
                    serializer.MaxJsonLength = Int32.MaxValue;
                    _serializer = serializer;
                }
                return _serializer;
            }
        }

        /// <summary>
        /// Builds a new table whose columns, added by name only and so string-typed, come from the
        /// first array element's property names.
        /// </summary>
        public static DataTable GetTableFromJson(string jsonString, string key)
        {
            DataTable table = new DataTable();
            try
            {
                // The root must deserialize to DynamicJsonObject, and only the entry whose key
                // equals key is read. If no entry matches, the table comes back with no columns.
                foreach (var de in ((DynamicJsonConverter.DynamicJsonObject)Serializer.Deserialize(jsonString, typeof(object))).ObjectDictionary.Where(x => x.Key == key))
                {
                    if (((ArrayList)de.Value).Count == 0)
                    {
                        return table;
                    }

                    // Columns come only from the first element. For example, a first element
                    // {"No":…,"Name":…} gives two columns, and a later element with a third
                    // property makes the row indexer throw, which the catch rewraps.
                    foreach (KeyValuePair<string, object> d in ((ArrayList)de.Value)[0] as IDictionary<string, object>)
                    {
                        table.Columns.Add(d.Key);
                    }
                    
                    foreach (var row in ((ArrayList) de.Value))
                    {
                        DataRow dataRow = table.NewRow();
                        foreach (KeyValuePair<string, object> d in row as IDictionary<string, object>)
                        {
                            // A property absent from an element leaves that cell DBNull.
                            dataRow[d.Key] = d.Value;
                        }
                        table.Rows.Add(dataRow);
                    }
                
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a bad cast of the root or key value, surfaces as a plain
                // Exception carrying only the inner message.
                throw new Exception("Unable to convert JSON string to data table : " + ex.Message);
            }

            return table;
        }

        /// <summary>
        /// Appends rows to a table whose columns the caller already defined. Properties with no
        /// matching column are skipped rather than throwing, so the JSON may carry extra fields.
        /// </summary>
        public static void AddRecordToTableFromJson(DataTable table, string jsonString, string key)
        {
            try
            {
                foreach (var de in ((DynamicJsonConverter.DynamicJsonObject)Serializer.Deserialize(jsonString, typeof(object))).ObjectDictionary.Where(x => x.Key == key))
                {
                    if (((ArrayList)de.Value).Count == 0)
                    {
                        return;
                    }

                    foreach (var row in ((ArrayList)de.Value))
                    {
                        DataRow dataRow = table.NewRow();
                        foreach (KeyValuePair<string, object> d in row as IDictionary<string, object>)
                        {
                            if (table.Columns[d.Key] != null)
                            {
                                dataRow[d.Key] = d.Value;
                            }
                        }
                        // A row is added for every element, even one whose properties matched no
                        // column, leaving all its cells DBNull.
                        table.Rows.Add(dataRow);
                    }

                }
            }
            catch (Exception ex)
            {
                throw new Exception("Unable to convert JSON string to data table : " + ex.Message);
            }

        }


        /// <summary>
        /// Builds a JObject from only the first element of the keyed array. It returns null when
        /// that array is empty, but an empty JObject when no key matches.
        /// </summary>
        public static dynamic GetObjectFromJson(string jsonString, string key, EdmxEntity edmxEntity)
        {
            dynamic myobj = new Newtonsoft.Json.Linq.JObject();

            foreach (var de in ((DynamicJsonConverter.DynamicJsonObject)Serializer.Deserialize(jsonString, typeof(object))).ObjectDictionary.Where(x => x.Key == key))
            {
                if (((ArrayList)de.Value).Count == 0)
                {
                    return null;
                }

                // The annotation is "#" followed by the entity type; an EntityType of
                // "NAV.Customer" gives "#NAV.Customer".
                myobj.Add("@odata.type", string.Format("#{0}", edmxEntity.EntityType));

                foreach (KeyValuePair<string, object> d in ((ArrayList)de.Value)[0] as IDictionary<string, object>)
                {
                    var propertyName = d.Key;
                    var retrievedFromNavValue = d.Value;

                    // The property is added with null first, then fetched as a JProperty, so
                    // SetValueByColumnType can assign through its Value.
                    myobj.Add(propertyName, null);
                    var property = myobj.Property(propertyName);
                    if (property != null)
                    {
                        // Field names are matched by exact, case-sensitive comparison. Properties
                        // not listed in Fields fall back to their ToString text.
                        if (edmxEntity.Fields.Any(x => x.Name == propertyName))
                        {
                            JsonHelper.SetValueByColumnType(property, retrievedFromNavValue, edmxEntity.Fields.First(x => x.Name == propertyName).FieldType);
                        }
                        else
                        {
                            property.Value = Convert.ToString(retrievedFromNavValue);
                        }
                    }

                }

            }

            return myobj;

        }

        /// <summary>
        /// column is a JSON path handed to SelectToken, for example "value[0].No"; the token is
        /// returned as its string form.
        /// </summary>
        public static string GetValueFromJson(string jsonvalue, string column)
        {
            return JObject.Parse(jsonvalue).SelectToken(column).ToString();
        }

        public static void SetValueByColumnType(dynamic property, dynamic retValue, string type)
        {
            // A null or whitespace-only value becomes an empty string whatever the declared type.
            if (retValue == null || string.IsNullOrEmpty(retValue.ToString().Trim()))
            {
                property.Value = string.Empty;
            }
            else
            {
                switch (type)
                {
                    case "Edm.String":
                        property.Value = retValue.ToString();
                        break;
                    case "Edm.Int32":
                        property.Value = Convert.ToInt32(retValue);
                        break;
                    case "Edm.Date":
                        // Both Edm.Date and Edm.DateTimeOffset keep only the date part as
                        // "yyyy-MM-dd". Any time or offset is dropped, and string input is parsed
                        // with the current culture.
                        property.Value = Convert.ToDateTime(retValue).ToString("yyyy-MM-dd");
                        break;
                    case "Edm.DateTimeOffset":
                        property.Value = Convert.ToDateTime(retValue).ToString("yyyy-MM-dd");
                        break;
                    case "Edm.Decimal":
                        property.Value = Convert.ToDecimal(retValue);
                        break;
                    case "Edm.Guid":
                        // Text that is not a GUID makes the Guid constructor throw
                        // FormatException.
                        property.Value = new Guid(retValue.ToString());
                        break;
                    default:
                        property.Value = retValue.ToString();
                        break;
                }
            }

        }

        /// <summary>
        /// Returns an empty string for blank input. String-like types are single-quoted after
        /// doubling any embedded quote and URL-encoding, so "A B" becomes "'A+B'". Int32, Decimal
        /// and Guid values are appended bare, so "042" as Edm.Int32 gives "42".
        /// </summary>
        public static string ReturnFilterByColumnType(object retValue, string type)
        {
            string returnValue = string.Empty;

            if (!string.IsNullOrEmpty(retValue.ToString().Trim()))
            {
                switch (type)
                {
                    case "Edm.String":
                        returnValue += string.Format("'{0}'", HttpUtility.UrlEncode(retValue.ToString().Replace("'", "''")));
                        break;
                    case "Edm.Int32":
                        returnValue += Convert.ToInt32(retValue);
                        break;
                    case "Edm.Date":
                        // The DateTime is appended as a "yyyy-MM-dd" date literal.
                        returnValue += Convert.ToDateTime(retValue).ToString("yyyy-MM-dd");
                        break;
                    case "Edm.Decimal":
                        returnValue += Convert.ToDecimal(retValue);
                        break;
                    case "Edm.Guid":
                        returnValue += new Guid(retValue.ToString());
                        break;
                    // Types not listed, Edm.DateTimeOffset among them, are treated like strings.
                    default:
                        returnValue += string.Format("'{0}'", HttpUtility.UrlEncode(retValue.ToString().Replace("'", "''")));
                        break;
                }
            }


            return returnValue;
        }


    }
}
