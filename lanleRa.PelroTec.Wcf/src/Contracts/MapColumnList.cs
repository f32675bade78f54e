/*
 * Sends a list of ColumnListItem entries over WCF as a collection. The second constructor copies
 * any sequence.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Wcf.Contracts
{
    [CollectionDataContract]
    public class MapColumnList: List<ColumnListItem>
    {
        public MapColumnList() { }

        public MapColumnList(IEnumerable<ColumnListItem> source)
            : base(source)
        {

        }
    }
}
