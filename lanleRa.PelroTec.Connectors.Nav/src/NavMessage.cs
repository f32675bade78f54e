/*
 * Holds one message for the NAV service: an entity with its fields, lookups and key names, and
 * child lines nested as further messages in ClassLines. Serialize turns the message and everything
 * nested in it into XML text through DataContractSerializer, and the file output writes that text
 * as one zip entry per top-level message.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Connectors.Nav
{
    [Serializable]
    [DataContract(Namespace = "")]
    public class NavMessage
    {
        [DataMember]
        public string EntityName;
        [DataMember]
        public bool UpdateExisting;
        [DataMember]
        public bool ForDelete;
        [DataMember]
        public bool IsMainLine;
        /// <summary>
        /// HeaderProperty and KeyNames carry no DataMember, so they are left out of the XML.
        /// </summary>
        public string HeaderProperty;
        [DataMember]
        public IList<NavField> Fields;
        [DataMember]
        public IList<NavMessage> ClassLines;
        /// <summary>
        /// NavLookups starts as an empty list so the lookup handlers can add to it directly, while
        /// Fields and ClassLines start null.
        /// </summary>
        [DataMember]
        public IList<NavLookup> NavLookups = new List<NavLookup>();
        public List<NavKeyNames> KeyNames = new List<NavKeyNames>();


        /// <summary>
        /// Writes into a memory stream, rewinds it and reads it back as text; any failure is
        /// passed on to the caller.
        /// </summary>
        public string Serialize()
        {
            var types = new List<Type>();
            types.AddRange(new List<Type> { typeof(NavMessage),
                typeof(NavField),
                typeof(NavKeyNames),
                typeof(NavLookup),
                typeof(NavLookupField) });

            try
            {
                DataContractSerializer serializer =
                    new DataContractSerializer(GetType(), types);
                using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
                {
                    serializer.WriteObject(stream, this);
                    stream.Seek(0, System.IO.SeekOrigin.Begin);
                    using (System.IO.StreamReader sr = new System.IO.StreamReader(stream))
                    {
                        return sr.ReadToEnd();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return string.Empty;
        }
    }
}
