/*
 * A WCF collection of SmartViewMapListItem entries, which starts empty or is built as a copy of an
 * existing sequence.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Wcf.Contracts
{
    [CollectionDataContract]
    public class SmartViewMapList : List<SmartViewMapListItem>
    {
        public SmartViewMapList()
        {

        }

        public SmartViewMapList(IEnumerable<SmartViewMapListItem> source)
            : base(source)
        {

        }
    }
}
