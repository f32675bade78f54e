/*
 * Carries one page of tabular data over WCF: the columns as string pairs, the rows as object
 * arrays, the page number and size, the count of records returned, an end-of-data flag and a
 * session id.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Wcf.Contracts
{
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
}
