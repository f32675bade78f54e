/*
 * Links a real-time data source to a map in sequence order, and renumbers the remaining links when
 * one is deleted.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Engine
{
    [DataContract]
    public class CreateRealTimeDataSourceMapLink : RealTimeDataSourceMapLinkBase
    {
        #region Constructors
        public CreateRealTimeDataSourceMapLink()
        {
        }
        public CreateRealTimeDataSourceMapLink(RealTimeDataSourceBase realTimeDataSource, Map map)
            : base(realTimeDataSource, map)
        {
        }

        /// <summary>
        /// Removes the link, then moves every link that sat after it one place up. Example:
        /// sequences 1, 2, 3, 4, delete 2, and 3 becomes 2 while 4 becomes 3. Links at or before
        /// the deleted position are untouched. The list is changed in place.
        /// </summary>
        public static void DeleteAndReOrder(IList<CreateRealTimeDataSourceMapLink> list, CreateRealTimeDataSourceMapLink link)
        {
            list.Remove(link);
            int deletedPos = 0;

            // Read after Remove, but Remove does not alter the link's own Sequence, so the old
            // position is still there.
            deletedPos = link.Sequence;

            // Reorder the sequence 
            foreach (var l in list)
            {
                if (deletedPos < l.Sequence)
                    l.Sequence = l.Sequence - 1;
            }

        }
        #endregion Constructors

    }

}
