/*
 * Data contracts for one page of tabular results sent over WCF: a session id, columns as string
 * pairs, rows as object arrays, page size and number, the count returned, and whether the data has
 * ended. The error variant adds a tenant, a task name and an ErrorDataType.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

    namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// Only members marked DataMember are serialized by the data contract serializer.
    /// </summary>
    [DataContract]
    public class DataReaderController
    {
        [DataMember]
        public string SessionId { get; set; }
        [DataMember]
        public IList<KeyValuePair<string, string>> Columns { get; set; }
        [DataMember]
        public IList<object[]> Rows { get; set; }
        [DataMember]
        public bool IsDataEnded { get; set; }
        [DataMember]
        public int PageSize { get; set; }
        [DataMember]
        public int PageNumber { get; set; }
        [DataMember]
        public int RecordsReturnedSize { get; set; }
    }

    [DataContract]
    public class ErrorDataReaderController : DataReaderController
    {
        [DataMember]
        public string Tenant { get; set; }
        [DataMember]
        public string TaskName { get; set; }
        [DataMember]
        public ErrorDataType ErrorDataType { get; set; }        
    }
}
