/*
 * Describes one map column for WCF transfer: its name and whether a value is required. The
 * constructor sets both.
 */
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Wcf.Contracts
{
    [DataContract]
    public class ColumnListItem
    {
        [DataMember]
        public string ColumnName { get; set; }
        [DataMember]
        public bool IsRequired { get; set; }

        public ColumnListItem(string name, bool @required)
        {
            ColumnName = name;
            IsRequired = required;
        }
    }
}
