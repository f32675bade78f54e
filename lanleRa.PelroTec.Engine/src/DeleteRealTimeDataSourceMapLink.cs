/*
 * Removes a link from a list and closes the gap it leaves, so the remaining sequence numbers stay
 * contiguous.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Engine
{
    [DataContract]
    public class DeleteRealTimeDataSourceMapLink : RealTimeDataSourceMapLinkBase
    {
        public DeleteRealTimeDataSourceMapLink()
        {
        }

        public DeleteRealTimeDataSourceMapLink(RealTimeDataSourceBase realTimeDataSource, Map map)
            : base(realTimeDataSource, map)
        {
        }

        public static void DeleteAndReOrder(IList<DeleteRealTimeDataSourceMapLink> list,
            DeleteRealTimeDataSourceMapLink link)
        {
            list.Remove(link);

            var sequence = 0;
            sequence = link.Sequence;
            foreach (var m in list)
            {
                // Only links after the removed one shift down. For example, sequences 1,2,3,4 with
                // 2 removed become 1,2,3.
                if (sequence < m.Sequence)
                {
                    m.Sequence -= 1;
                }
            }
        }
    }
}
