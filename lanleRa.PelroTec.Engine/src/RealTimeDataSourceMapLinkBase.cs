/*
 * Links a real-time data source to a map, with a Sequence that orders the maps run for that
 * source. The static Move helpers reorder a list of links by rewriting Sequence values. They work
 * from the sequences in the list being 0 to Count-1. IsMapLinkedOnEvent queries stored links to
 * tell whether a map is attached to any real-time source. New links start at Sequence -1.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// IsReference=true preserves object identity in serialization, so a link reached twice in the
    /// object graph is written once.
    /// </summary>
    [DataContract(IsReference=true)]
    public abstract class RealTimeDataSourceMapLinkBase : EntityBase
    {
        public enum MoveAction { Up, Down, Top, Bottom };

        private Guid _id;
        private Map _map;
        private RealTimeDataSourceBase _realTimeDataSource;
        private int _sequence;

        [DataMember]
        public virtual Guid Id
        {
            set { _id = value; }
            get { return _id; }
        }
        [DataMember]
        public virtual RealTimeDataSourceBase RealTimeDataSourceBase
        {
            set { _realTimeDataSource = value; }
            get { return _realTimeDataSource; }
        }
        [DataMember]
        public virtual Map Map
        {
            set { _map = value; }
            get { return _map; }
        }
        /// <summary>
        /// Not serialized; returns an empty string when no map is set, so callers need not check
        /// for null.
        /// </summary>
        public virtual string MapId
        {
            get { return _map != null ? _map.Id : string.Empty; }
        }
        [DataMember]
        public virtual int Sequence
        {
            set { _sequence = value; }
            get { return _sequence; }
        }

        #region Constructors

        /// <summary>
        /// Sets Sequence to -1, which lies outside the 0 to Count-1 range that the Move helpers
        /// work with.
        /// </summary>
        public RealTimeDataSourceMapLinkBase(RealTimeDataSourceBase realTimeDataSource, Map map)
        {
            _realTimeDataSource = realTimeDataSource;
            _map = map;
            _sequence = -1;
        }
        /// <summary>
        /// Leaves every field at its default, so Sequence is 0 here rather than -1.
        /// </summary>
        public RealTimeDataSourceMapLinkBase()
        {
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Move the link in the list by the enum action
        /// </summary>
        /// <param name="list">list of links</param>
        /// <param name="link">link to move</param>
        /// <param name="action">Enum action to move the link</param>
        public static void Move(List<RealTimeDataSourceMapLinkBase> list, RealTimeDataSourceMapLinkBase link, MoveAction action)
        {
            // A value outside the four actions matches no case and leaves the list unchanged.
            switch (action)
            {
                case MoveAction.Bottom:
                    {
                        MoveToBottom(list,link);
                        return;
                    }
                case MoveAction.Down:
                    {
                        MoveDown(list,link);
                        return;
                    }
                case MoveAction.Top:
                    {
                        MoveToTop(list,link);
                        return;
                    }
                case MoveAction.Up:
                    {
                        MoveUp(list,link);
                        return;
                    }
            }
        }

        /// <summary>
        /// Move the link to the top of the list
        /// </summary>
        /// <param name="list">list of links</param>
        /// <param name="link">link to move</param>
        public static void MoveToTop(List<RealTimeDataSourceMapLinkBase> list, RealTimeDataSourceMapLinkBase link)
        {
            // An already-first link returns at once. Otherwise every link before it moves down one
            // place. For example, moving the link at 2 among 0,1,2 turns the others into 1,2 and
            // the moved link into 0. The link is appended to the end of the list object, so list
            // order is not Sequence order.
            if (link.Sequence == 0)
            {
                return;
            }

            list.Remove(link);
            foreach (RealTimeDataSourceMapLinkBase link1 in list)
            {
                if (link1.Sequence < link.Sequence)
                {
                    link1.Sequence += 1;
                }
            }
            link.Sequence = 0;
            list.Add(link);
        }

        /// <summary>
        /// Move the link to the bottom of the list
        /// </summary>
        /// <param name="list">list of links</param>
        /// <param name="link">link to move</param>
        public static void MoveToBottom(List<RealTimeDataSourceMapLinkBase> list, RealTimeDataSourceMapLinkBase link)
        {
            // An already-last link returns at once. Otherwise the links after it each drop by
            // one, and the moved link takes list.Count after removal, which is the last index. For
            // example, moving the link at 0 among 0,1,2 gives the others 0,1 and the moved link 2.
            if (link.Sequence == (list.Count - 1))
            {
                return;
            }

            list.Remove(link);

            foreach (RealTimeDataSourceMapLinkBase link1 in list)
            {
                if (link1.Sequence > link.Sequence)
                {
                    link1.Sequence -= 1;
                }
            }
            link.Sequence = list.Count;
            list.Add(link);
        }

        /// <summary>
        /// Move the link down in the list
        /// </summary>
        /// <param name="list">list of links</param>
        /// <param name="link">link to move</param>
        public static void MoveDown(List<RealTimeDataSourceMapLinkBase> list, RealTimeDataSourceMapLinkBase link)
        {
            // Swaps Sequence values with the neighbour at Sequence+1 and does not reorder the list
            // itself. For example, moving 1 among 0,1,2 gives it 2 and turns the old 2 into 1. A
            // link with the next sequence must exist, or linkBelow is null.
            if (link.Sequence == (list.Count - 1))
            {
                return;
            }
            RealTimeDataSourceMapLinkBase linkBelow = FindLinkBySequence(list, link.Sequence + 1);

            link.Sequence += 1;
            linkBelow.Sequence -= 1; 
        }

        /// <summary>
        /// Move the link up in the list
        /// </summary>
        /// <param name="list">list of links</param>
        /// <param name="link">link to move</param>
        public static void MoveUp(List<RealTimeDataSourceMapLinkBase> list, RealTimeDataSourceMapLinkBase link)
        {
            // Mirror of MoveDown: swaps with the neighbour at Sequence-1, so moving 2 among 0,1,2
            // gives it 1 and turns the old 1 into 2. A link with the previous sequence must exist,
            // or linkAbove is null.
            if (link.Sequence == 0)
            {
                return;
            }

            RealTimeDataSourceMapLinkBase linkAbove = FindLinkBySequence(list, link.Sequence - 1);

            link.Sequence -= 1;
            linkAbove.Sequence += 1;
        }

        /// <summary>
        /// Linear search that returns the first link with that sequence, or null when none has it.
        /// Duplicate sequences are not detected.
        /// </summary>
        public static RealTimeDataSourceMapLinkBase FindLinkBySequence(IList<RealTimeDataSourceMapLinkBase> list, int seq)
        {
            foreach (RealTimeDataSourceMapLinkBase link in list)
            {
                if (link.Sequence == seq)
                {
                    return link;
                }
            }
            return null;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns true when any stored link references the map. An empty or null result, or any
        /// exception during the query (including one from a null map), returns false, so a failed
        /// query reads as not linked. A null Id becomes an empty string, and single quotes are
        /// doubled to stay inside the query's string literal.
        /// </summary>
        public static bool IsMapLinkedOnEvent(Map map)
        {
            try
            {
                IList<RealTimeDataSourceMapLinkBase> links = GetByQuery<RealTimeDataSourceMapLinkBase>("from RealTimeDataSourceMapLinkBase where MapId = '" + (map.Id ?? string.Empty).Replace("'", "''") + "'");
                if (links == null || links.Count == 0)
                {
                    return false;
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Links have no required fields to check, so this always passes.
        /// </summary>
        public override bool CheckRequired()
        {
            return true;
        }

        /// <summary>
        /// Resets only Sequence to -1, the same value the two-argument constructor sets, and does
        /// not call the base implementation.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _sequence = -1;
        }

        #endregion

    }
}
