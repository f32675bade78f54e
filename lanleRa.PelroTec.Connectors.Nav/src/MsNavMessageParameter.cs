/*
 * Defines the parts of a NAV message: a field with its NAV name, type, source column and value; a
 * key name with its type; and a lookup with its service, return field and lookup fields. Members
 * without DataMember, such as IsParameter, Url, UnMapped and Sequence, stay in memory but are not
 * written by DataContractSerializer.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Connectors.Nav
{
    [Serializable]
    [DataContract(Namespace = "")]
    public class NavField
    {
        [DataMember]
        public string NavFieldName;
        [DataMember]
        public string NavFieldType;
        [DataMember]
        public string DataSourceColumnName;
        [DataMember]
        public string DataSourceColumnType;
        [DataMember]
        public string FieldValue;
        public bool IsParameter;
    }

    [Serializable]
    [DataContract(Namespace = "")]
    public class NavKeyNames
    {
        [DataMember]
        public string KeyName;
        [DataMember]
        public string KeyType;
    }

    [Serializable]
    [DataContract(Namespace = "")]
    public class NavLookup
    {
        [DataMember]
        public string Name;
        [DataMember]
        public string ServiceName;
        public string Url;
        public bool UnMapped;
        [DataMember]
        public string ReturnField;
        [DataMember]
        public string LookupValue;
        [DataMember]
        public IList<NavLookupField> LookupFields;
    }

    [Serializable]
    [DataContract(Namespace = "")]
    public class NavLookupField
    {
        [DataMember]
        public string FieldName;
        /// <summary>
        /// RowValue is typed object, so how it is written depends on the runtime type of the value
        /// it holds.
        /// </summary>
        [DataMember]
        public object RowValue;
        public bool IsParameter;
        public int Sequence;
    }
}
