/*
 * Serializable generic key and value pair, declared as a struct so assignments copy it by value.
 */
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Engine
{
    [DataContract]
    public struct Variable<T, TV>
    {
        [DataMember]
        public T Key { get; set; }

        [DataMember]
        public TV Value { get; set; }
    }
}
