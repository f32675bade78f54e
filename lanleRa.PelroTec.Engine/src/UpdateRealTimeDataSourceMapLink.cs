/*
 * Removes an update link from its list and closes the gap its removal leaves in the links'
 * Sequence numbers, so the remaining processing order stays contiguous.
 */
namespace lanleRa.PelroTec.Engine
{
    using System.IO.Compression;
    using System.Web; 
    using System.Web.UI;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using System.Xml.Linq; 

    [DataContract]
    public class UpdateRealTimeDataSourceMapLink : RealTimeDataSourceMapLinkBase
    {
        public UpdateRealTimeDataSourceMapLink()
        {
        }

        public UpdateRealTimeDataSourceMapLink(RealTimeDataSourceBase realTimeDataSource, Map map)
            : base(realTimeDataSource, map)
        {
        }

        public static void DeleteAndReOrder(IList<UpdateRealTimeDataSourceMapLink> list, UpdateRealTimeDataSourceMapLink link)
        {
            list.Remove(link);

            int processingOrder = 0;
            processingOrder = link.Sequence;

            foreach (var l in list)
            {
                // With sequences 1,2,3,4 and link 2 removed, 3 and 4 become 2 and 3; links at or
                // below the removed value keep theirs.
                if (processingOrder < l.Sequence)
                {
                    l.Sequence = l.Sequence - 1;
                }
            }
        }
    }
}
