/*
 * WayPoint nodes form parent chains with manual reference counts; a new point takes a reference on
 * its parent and starts from the parent's token number. WayPointList takes a reference on each
 * point it adds or inserts and releases it on Delete and Clear. A point whose count reaches zero
 * goes to Helpers.WayPointCache.Put. The cache classes build new objects on Get, and the list
 * cache's Put clears the given list.
 */
using System;
using System.Collections;

namespace lanleRa.PelroTec.QueryBuilder
{
    public class WayPoint
    {
        int fRefCount;
        WayPoint fParent;
        int fTokenNum;
        int fData;

        public WayPoint Parent
        {
            get { return fParent; }
            set { fParent = value; }
        }

        public int TokenNum
        {
            set { fTokenNum = value; }
            get { return fTokenNum; }
        }

        public int Data
        {
            set { SetData(value); }
            get { return GetData(); }
        }

        public WayPoint(WayPoint parent, int data)
        {
            fParent = parent;
            if (fParent != null)
            {
                fParent._AddRef();
                // Inheriting the parent's token number lets NextToken continue from where the
                // parent stood. A root starts at -1, so its first NextToken returns 0.
                fTokenNum = fParent.TokenNum;
            }
            else
                fTokenNum = -1;
            Data = data;
        }

        int GetData()
        {
            return fData;
        }

        void SetData(int value)
        {
            fData = value;
        }

        public int NextToken()
        {
            fTokenNum++;
            return fTokenNum;
        }

        int GetDepth()
        {
            if (Parent != null)
                return Parent.GetDepth() + 1;
            else
                return 1;
        }

        public int _AddRef()
        {
            fRefCount++;
            return fRefCount;
        }

        /// <summary>
        /// Returns the new count; only the step to exactly zero hands the point to the cache.
        /// </summary>
        public int _Release()
        {
            fRefCount--;
            int rslt = fRefCount;
            if (rslt == 0)
                Helpers.WayPointCache.Put(this);
            return rslt;
        }


    }

    public class WayPointList : ArrayList
    {
        public WayPointList()
            : base()
        {
        }

        WayPoint GetItem(int i)
        {
            return (WayPoint)this[i];
        }

        void SetItem(int i, WayPoint value)
        {
            this[i] = value;
        }

        /// <summary>
        /// The Internal methods change the list without touching reference counts.
        /// </summary>
        protected int AddInternal(WayPoint wayPoint)
        {
            return base.Add(wayPoint);
        }

        protected void InsertInternal(int index, WayPoint wayPoint)
        {
            base.Insert(index, wayPoint);
        }

        protected void DeleteInternal(int index)
        {
            base.RemoveAt(index);
        }

        protected void ClearInternal()
        {
            base.Clear();
        }


        /// <summary>
        /// Hides ArrayList.Add, so the reference is taken only when this method is called through a
        /// WayPointList reference.
        /// </summary>
        public new int Add(WayPoint wayPoint)
        {
            wayPoint._AddRef();
            return base.Add(wayPoint);
        }

        public void Insert(int index, WayPoint wayPoint)
        {
            wayPoint._AddRef();
            base.Insert(index, wayPoint);
        }

        public void Delete(int index)
        {
            WayPoint item = (WayPoint)this[index];
            base.RemoveAt(index);
            item._Release();
        }

        public override void Clear()
        {
            WayPoint wp;
            // Each slot is nulled before its point is released, and null slots are skipped.
            for (int i = Count - 1; i >= 0; i--)
            {
                wp = (WayPoint)this[i];
                this[i] = null;
                if (wp != null) wp._Release();
            }
            base.Clear();
        }

        /// <summary>
        /// Grows capacity once for the combined count, skips null entries and takes a new reference
        /// on each copied point.
        /// </summary>
        public void AddFrom(WayPointList src)
        {
            if (this.Capacity < src.Count + Count)
                Capacity = src.Count + Count;
            for (int i = 0; i < src.Count; i++)
            {
                WayPoint wp = (WayPoint)src[i];
                if (wp != null) Add(wp);
            }
        }

        public void CopyFrom(WayPointList src)
        {
            Clear();
            if (this.Capacity < src.Count)
                Capacity = src.Count;
            for (int i = 0; i < src.Count; i++)
            {
                Add((WayPoint)src[i]);
            }
        }

        /// <summary>
        /// Hands the references over without recounting. After Clear, the list is padded with
        /// src.Count nulls and filled with the source's points. The source is then emptied through
        /// ClearInternal, which releases nothing, so each count stays unchanged.
        /// </summary>
        public void MoveFrom(WayPointList src)
        {
            Clear();
            if (Count < src.Count)
            {
                for (int i = Count; i < src.Count; i++)
                    base.Add(null);
            }

            for (int i = 0; i < src.Count; i++)
                this[i] = src[i];

            src.ClearInternal();
        }

    }

    public class WayPointsCache : ArrayList
    {
        public WayPointsCache()
            : base()
        {
        }

        public WayPoint Get(WayPoint parent, int data)
        {
            return new WayPoint(parent, data);
        }

        public void Put(WayPoint item)
        {
        }
    }

    public class WayPointListsCache : ArrayList
    {
        public WayPointListsCache()
            : base()
        {
        }

        public WayPointList Get()
        {
            return new WayPointList();
        }

        /// <summary>
        /// Clearing releases every point the list held; the list itself is not kept.
        /// </summary>
        public void Put(WayPointList item)
        {
            item.Clear();
        }
    }
}
