/*
 * Keeps a list of map links in order for one entity event; each link carries separate create,
 * update and delete sequence numbers. The static methods move a link to the top or bottom, swap it
 * with a neighbour, or remove it. Each one renumbers the other links on the moved link's EventType
 * and then re-sorts the list by that number. Only the number for that event changes, and the other
 * two are left alone. MoveToTop, MoveToBottom and DeleteAndReOrder keep the numbers 0-based and
 * without gaps when they start that way.
 */
using System;
using System.Collections.Generic;

namespace lanleRa.PelroTec.Engine
{
    public class DataSourceMapLink
    {
        #region Fields

        private Map _map;
        private int _forUpdateSeq;
        private int _forCreateSeq;
        private int _forDeleteSeq;
        private EntityEvents _eventType;

        #endregion

        #region Properties

        public virtual Map Map
        {
            get { return _map; }
            set { _map = value; }
        }

        /// <summary>
        /// Returns an empty string rather than null when no map is attached.
        /// </summary>
        public virtual string MapId
        {
            get
            {
                return _map != null ? _map.Id : string.Empty;
            }
        }
   
        /// <summary>
        /// Position of the link in the list ordered for update events; 0 is the top.
        /// </summary>
        public virtual int ForUpdateSeq
        {
            get { return _forUpdateSeq; }
            set { _forUpdateSeq = value; }
        }

        /// <summary>
        /// Position of the link in the list ordered for create events; 0 is the top.
        /// </summary>
        public virtual int ForCreateSeq
        {
            get { return _forCreateSeq; }
            set { _forCreateSeq = value; }
        }

        /// <summary>
        /// Position of the link in the list ordered for delete events; 0 is the top.
        /// </summary>
        public virtual int ForDeleteSeq
        {
            get { return _forDeleteSeq; }
            set { _forDeleteSeq = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// A new link starts at position 0 for every event, and its EventType is left at the
        /// default, FORCREATE, the enum's first value.
        /// </summary>
        public DataSourceMapLink()
        {
            _forCreateSeq = 0;
            _forDeleteSeq = 0;
            _forUpdateSeq = 0;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Chooses which of the three sequence numbers the static methods read and change when this
        /// link is moved or removed.
        /// </summary>
        public EntityEvents EventType
        {
            get { return _eventType; }
            set { _eventType = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Removes the link, shifts every link that sat above it down by one, then puts the link at
        /// 0 and re-sorts. For create numbers 0,1,2,3 and a link at 2, the links at 0 and 1 become
        /// 1 and 2, the link at 3 stays, and the moved link takes 0, giving 0,1,2,3 again.
        /// </summary>
        public static void MoveToTop(List<DataSourceMapLink> list, DataSourceMapLink link)
        {

            // Removing first keeps the link from being compared with itself in the loop; removal
            // matches by reference, since Equals is not overridden here.
            list.Remove(link);

            foreach (DataSourceMapLink item in list)
            {
                // The switch is on the moved link's event, so every item is renumbered on that
                // event's number whatever its own EventType is.
                switch (link.EventType)
                {
                    case EntityEvents.FORCREATE:
                        if (link.ForCreateSeq > item.ForCreateSeq)
                            item.ForCreateSeq = item.ForCreateSeq + 1;
                        break;

                    case EntityEvents.FORUPDATE:
                        if (link.ForUpdateSeq > item.ForUpdateSeq)
                            item.ForUpdateSeq = item.ForUpdateSeq + 1;
                        break;

                    case EntityEvents.FORDELETE:
                        if (link.ForDeleteSeq > item.ForDeleteSeq)
                            item.ForDeleteSeq = item.ForDeleteSeq + 1;
                        break;

                    default:
                        break;
                }
            }
           
            switch (link.EventType)
            {
                case EntityEvents.FORCREATE:
                    // Zero is free because every link that was above has already moved down one.
                    link.ForCreateSeq = 0;
                    list.Add(link);
                    SortByEventSeq(EntityEvents.FORCREATE, list);
                    break;

                case EntityEvents.FORUPDATE:
                    link.ForUpdateSeq = 0;
                    list.Add(link);
                    SortByEventSeq(EntityEvents.FORUPDATE, list);
                    break;

                case EntityEvents.FORDELETE:
                    link.ForDeleteSeq = 0;
                    list.Add(link);
                    SortByEventSeq(EntityEvents.FORDELETE, list);
                    break;

                // A NONE link is removed above and is not added back.
                default:
                    break;
            }
           
        }

        /// <summary>
        /// Removes the link and closes the gap it leaves, since every link numbered after it moves
        /// up one: 0,1,2,3 with 1 deleted becomes 0,1,2. The removed link's own numbers stay as
        /// they were.
        /// </summary>
        public static void DeleteAndReOrder(List<DataSourceMapLink> list, DataSourceMapLink link)
        {
            list.Remove(link);

            // Stays 0 for NONE; the loop then has no matching case and changes nothing.
            var forEventSeq = 0;

            switch (link.EventType)
            {
                case EntityEvents.FORCREATE:
                    forEventSeq = link.ForCreateSeq;
                    break;

                case EntityEvents.FORUPDATE:
                    forEventSeq = link.ForUpdateSeq;
                    break;

                case EntityEvents.FORDELETE:
                    forEventSeq = link.ForDeleteSeq;
                    break;

                default:
                    break;
            }

            foreach (DataSourceMapLink item in list)
            {
                switch (link.EventType)
                {
                    case EntityEvents.FORCREATE:
                        if (forEventSeq < item.ForCreateSeq)
                            item.ForCreateSeq = item.ForCreateSeq - 1;
                        break;

                    case EntityEvents.FORUPDATE:
                        if (forEventSeq < item.ForUpdateSeq)
                            item.ForUpdateSeq = item.ForUpdateSeq - 1;
                        break;

                    case EntityEvents.FORDELETE:
                        if (forEventSeq < item.ForDeleteSeq)
                            item.ForDeleteSeq = item.ForDeleteSeq - 1;
                        break;
                }
            }
            // For NONE, SortByEventSeq leaves the order as it is.
            SortByEventSeq(link.EventType, list);
        }

        private static int CompareByForCreateSeq(DataSourceMapLink link1, DataSourceMapLink link2)
        {
            return link1.ForCreateSeq.CompareTo(link2.ForCreateSeq);
        }

        private static int CompareByForUpdateSeq(DataSourceMapLink link1, DataSourceMapLink link2)
        {
            return link1.ForUpdateSeq.CompareTo(link2.ForUpdateSeq);
        }

        private static int CompareByForDeleteSeq(DataSourceMapLink link1, DataSourceMapLink link2)
        {
            return link1.ForDeleteSeq.CompareTo(link2.ForDeleteSeq);
        }

        /// <summary>
        /// Sorts in place by the chosen event's number. List.Sort is not stable, so links that
        /// share a number may come out in either order; NONE leaves the list untouched.
        /// </summary>
        internal static void SortByEventSeq(EntityEvents entityEvent, List<DataSourceMapLink> list)
        {
            switch (entityEvent)
            {
                case EntityEvents.FORCREATE:
                    Comparison<DataSourceMapLink> createComparison = new Comparison<DataSourceMapLink>(CompareByForCreateSeq);
                    list.Sort(createComparison);
                    break;

                case EntityEvents.FORDELETE:
                    Comparison<DataSourceMapLink> deleteComparison = new Comparison<DataSourceMapLink>(CompareByForDeleteSeq);
                    list.Sort(deleteComparison);
                    break;

                case EntityEvents.FORUPDATE:
                    Comparison<DataSourceMapLink> updateComparison = new Comparison<DataSourceMapLink>(CompareByForUpdateSeq);
                    list.Sort(updateComparison);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Removes the link, moves every link after it up one, then gives it the count of the
        /// remaining list, which is the last slot when the numbers run 0..n-1. For 0,1,2,3 and the
        /// link at 1, the links at 2 and 3 become 1 and 2, and the link takes 3.
        /// </summary>
        public static void MoveToBottom(List<DataSourceMapLink> list, DataSourceMapLink link)
        {
            list.Remove(link);

            foreach (DataSourceMapLink item in list)
            {
                switch (link.EventType)
                {
                    case EntityEvents.FORCREATE:
                        if (link.ForCreateSeq < item.ForCreateSeq)
                            item.ForCreateSeq = item.ForCreateSeq - 1;
                        break;

                    case EntityEvents.FORUPDATE:
                        if (link.ForUpdateSeq < item.ForUpdateSeq)
                            item.ForUpdateSeq = item.ForUpdateSeq - 1;
                        break;

                    case EntityEvents.FORDELETE:
                        if (link.ForDeleteSeq < item.ForDeleteSeq)
                            item.ForDeleteSeq = item.ForDeleteSeq - 1;
                        break;

                    default:
                        break;
                }
            }

            switch (link.EventType)
            {
                case EntityEvents.FORCREATE:
                    // Count is read after the removal and before Add, so it equals the highest
                    // remaining number plus one.
                    link.ForCreateSeq = list.Count;
                    list.Add(link);
                    SortByEventSeq(EntityEvents.FORCREATE, list);
                    break;

                case EntityEvents.FORUPDATE:
                    link.ForUpdateSeq = list.Count;
                    list.Add(link);
                    SortByEventSeq(EntityEvents.FORUPDATE, list);
                    break;

                case EntityEvents.FORDELETE:
                    link.ForDeleteSeq = list.Count;
                    list.Add(link);
                    SortByEventSeq(EntityEvents.FORDELETE, list);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Swaps the link with the one numbered just after it: the link gains one, the neighbour
        /// loses one, then the list is re-sorted. A link at 1 becomes 2, and the link at 2 becomes
        /// 1.
        /// </summary>
        public static void MoveDown(List<DataSourceMapLink> list, DataSourceMapLink link)
        {
            DataSourceMapLink linkToMoveDown = link;
            int forEventSeq = 0;

            switch (link.EventType)
            {
                case EntityEvents.FORCREATE:
                    forEventSeq = linkToMoveDown.ForCreateSeq + 1;
                    break;

                case EntityEvents.FORUPDATE:
                    forEventSeq = linkToMoveDown.ForUpdateSeq + 1;
                    break;

                case EntityEvents.FORDELETE:
                    forEventSeq = linkToMoveDown.ForDeleteSeq + 1;
                    break;

                default:
                    break;
            }

            // The neighbour is matched on the moved link's EventType. When no item holds the
            // number, a new link outside the list comes back, and no number changes.
            DataSourceMapLink linkMovedUp = FindLinkBySequence(list, forEventSeq, link.EventType);
            if (!list.Contains(linkMovedUp))
                return;
            switch (link.EventType)
            {
                case EntityEvents.FORCREATE:
                    linkToMoveDown.ForCreateSeq = linkToMoveDown.ForCreateSeq + 1;
                    linkMovedUp.ForCreateSeq = linkMovedUp.ForCreateSeq - 1;
                    SortByEventSeq(linkToMoveDown.EventType, list);
                    break;

                case EntityEvents.FORUPDATE:
                    linkToMoveDown.ForUpdateSeq = linkToMoveDown.ForUpdateSeq + 1;
                    linkMovedUp.ForUpdateSeq = linkMovedUp.ForUpdateSeq - 1;
                    SortByEventSeq(linkToMoveDown.EventType, list);
                    break;

                case EntityEvents.FORDELETE:
                    linkToMoveDown.ForDeleteSeq = linkToMoveDown.ForDeleteSeq + 1;
                    linkMovedUp.ForDeleteSeq = linkMovedUp.ForDeleteSeq - 1;
                    SortByEventSeq(linkToMoveDown.EventType, list);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Mirror of MoveDown: swaps the link with the one numbered just before it, so a link at 2
        /// becomes 1 and the link at 1 becomes 2.
        /// </summary>
        public static void MoveUp(List<DataSourceMapLink> list, DataSourceMapLink link)
        {
            DataSourceMapLink linkToMoveUp = link;
            var forEventSeq = 0;

            switch (link.EventType)
            {
                case EntityEvents.FORCREATE:
                    forEventSeq = linkToMoveUp.ForCreateSeq - 1;
                    break;

                case EntityEvents.FORUPDATE:
                    forEventSeq = linkToMoveUp.ForUpdateSeq - 1;
                    break;

                case EntityEvents.FORDELETE:
                    forEventSeq = linkToMoveUp.ForDeleteSeq - 1;
                    break;

                default:
                    break;
            }

            DataSourceMapLink linkMovedDown = FindLinkBySequence(list, forEventSeq, link.EventType);
            if (!list.Contains(linkMovedDown))
                return;
            switch (link.EventType)
            {
                case EntityEvents.FORCREATE:
                    linkToMoveUp.ForCreateSeq = linkToMoveUp.ForCreateSeq - 1;
                    linkMovedDown.ForCreateSeq = linkMovedDown.ForCreateSeq + 1;
                    SortByEventSeq(linkToMoveUp.EventType, list);
                    break;

                case EntityEvents.FORUPDATE:
                    linkToMoveUp.ForUpdateSeq = linkToMoveUp.ForUpdateSeq - 1;
                    linkMovedDown.ForUpdateSeq = linkMovedDown.ForUpdateSeq + 1;
                    SortByEventSeq(linkToMoveUp.EventType, list);
                    break;

                case EntityEvents.FORDELETE:
                    linkToMoveUp.ForDeleteSeq = linkToMoveUp.ForDeleteSeq - 1;
                    linkMovedDown.ForDeleteSeq = linkMovedDown.ForDeleteSeq + 1;
                    SortByEventSeq(linkToMoveUp.EventType, list);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Scans the whole list and returns the last link whose number for the given EventType
        /// equals seq; NONE never matches. With no match it returns a new link that is not in the
        /// list, never null, so callers can change its numbers without a null check.
        /// </summary>
        public static DataSourceMapLink FindLinkBySequence(List<DataSourceMapLink> list, int seq, EntityEvents entityEvent)
        {
            DataSourceMapLink link = new DataSourceMapLink();
            foreach (DataSourceMapLink item in list)
            {
                switch (entityEvent)
                {
                    case EntityEvents.FORCREATE:
                        if (item.ForCreateSeq == seq)
                            link = item;
                        break;

                    case EntityEvents.FORUPDATE:
                        if (item.ForUpdateSeq == seq)
                            link = item;
                        break;

                    case EntityEvents.FORDELETE:
                        if (item.ForDeleteSeq == seq)
                            link = item;
                        break;
                }
            }
            return link;
        }


        #endregion

        #region Enum

        public enum EntityEvents
        {
            FORCREATE,
            FORUPDATE,
            FORDELETE,
            NONE
        }

        #endregion

    }
}
