/*
 * A WCF collection of MapListItem entries, which starts empty or is copied from a given sequence.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Wcf.Contracts
{
    [CollectionDataContract]
    public class MapList : List<MapListItem>
    {
        public MapList() { }

        public MapList(IEnumerable<MapListItem> source) : base(source)
        {

        }
    }
}
