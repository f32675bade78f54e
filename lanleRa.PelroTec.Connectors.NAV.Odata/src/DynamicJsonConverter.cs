/*
 * Written for the build (JsonHelper names it and the repo lacks it): the converter JsonHelper
 * registers on its JavaScriptSerializer. A JSON object read as object comes back as a
 * DynamicJsonObject whose ObjectDictionary holds the parsed members as the serializer gives them
 * (arrays as ArrayList, nested objects as dictionaries).
 */
using System;
using System.Collections.Generic;
using System.Web.Script.Serialization;

namespace lanleRa.PelroTec.Connectors.NAV.Odata
{
    public class DynamicJsonConverter : JavaScriptConverter
    {
        public override object Deserialize(IDictionary<string, object> dictionary, Type type, JavaScriptSerializer serializer)
        {
            if (dictionary == null)
                throw new ArgumentNullException("dictionary");

            return type == typeof(object) ? new DynamicJsonObject(dictionary) : null;
        }

        public override IDictionary<string, object> Serialize(object obj, JavaScriptSerializer serializer)
        {
            throw new NotSupportedException();
        }

        public override IEnumerable<Type> SupportedTypes
        {
            get { return new[] { typeof(object) }; }
        }

        public class DynamicJsonObject
        {
            public DynamicJsonObject(IDictionary<string, object> dictionary)
            {
                ObjectDictionary = dictionary;
            }

            public IDictionary<string, object> ObjectDictionary { get; private set; }
        }
    }
}
