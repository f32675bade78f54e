/*
 * Holds one queued request: its service, a JSON body, its order in the queue, whether to update an
 * existing record or delete it, and lookups that each name a service, a return field and
 * field/value pairs. Only members marked DataMember go into the XML that Serialize produces.
 * ServiceName, Existing, Url, Header, HeaderKeys and GroupedFields live only in memory. Because
 * the namespace is empty, the XML elements carry no namespace.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Connectors.NAV.Odata
{
    [Serializable, DataContract(Namespace = "")]
    public class MsNavOdataWebRequest
    {
        public string ServiceName { get; set; }
        [DataMember]
        public string TechnicalName { get; set; }
        [DataMember]
        public string JsonValue { get; set; }
        [DataMember]
        public int Sequence { get; set; }
        [DataMember]
        public bool UpdateIfExists { get; set; }

        [DataMember]
        public bool ForDelete { get; set; }

        public bool Existing { get; set; }

        public string Url { get; set; }
        public string Header { get; set; }
        public IList<string> HeaderKeys { get; set; }

        public IList<KeyValuePair<string, object>> GroupedFields;
        [DataMember]
        public IList<MsNavOdataLookup> Lookups { get; set; }

        /// <summary>
        /// Never throws. Any exception raised while writing is caught, and an empty string is
        /// returned instead.
        /// </summary>
        public string Serialize()
        {
            List<Type> knownTypes = new List<Type>();
            knownTypes.AddRange(new List<Type>()
                {
                    typeof(MsNavOdataWebRequest),
                    typeof(MsNavOdataLookup),
                    typeof(MsNavOdataLookupField)
                });
            try
            {
                DataContractSerializer serializer = new DataContractSerializer(GetType(), knownTypes);
                using (MemoryStream stream = new MemoryStream())
                {
                    serializer.WriteObject(stream, this);
                    // WriteObject leaves the stream positioned at its end, so it is rewound before
                    // being read back as text.
                    stream.Seek(0, SeekOrigin.Begin);
                    using (StreamReader reader = new StreamReader(stream))
                    {
                        return reader.ReadToEnd();
                    }
                }
            }
            catch (Exception)
            {
            }
            return string.Empty;
        }
    }
    [Serializable, DataContract(Namespace = "")]
    public class MsNavOdataLookup
    {
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string ServiceName { get; set; }
        [DataMember]
        public string ReturnField { get; set; }
        [DataMember]
        public IList<MsNavOdataLookupField> LookupFields { get; set; }
    }
    [Serializable, DataContract(Namespace = "")]
    public class MsNavOdataLookupField
    {
        [DataMember]
        public string FieldName { get; set; }
        /// <summary>
        /// Typed as object, so the serializer records the runtime type. A value that is neither
        /// primitive nor in the known-type list makes WriteObject throw, which Serialize turns into
        /// an empty string.
        /// </summary>
        [DataMember]
        public object RowValue { get; set; }
    }
}
