/*
 * Keeps a list of route points in which each held slot owns one reference on its point: the public
 * add and insert calls take a reference, while delete and clear give it back. The protected
 * Internal calls change the list without touching counts. AddFrom and CopyFrom share points by
 * taking extra references, and MoveFrom hands the existing references over and empties the source.
 * The two cache classes store nothing: they create fresh lists or points, and clearing a returned
 * list releases what it held.
 */
using System;
using System.Collections;
//==============================================================================
namespace lanleRa.PelroTec.Engine.QueryBuilder {
	//==============================================================================
	public class WayPointList : ArrayList {
		//------------------------------------------------------------------------------
		private WayPoint GetItem(int i) {
			return (WayPoint)this[i];
		}
		//------------------------------------------------------------------------------
		private void SetItem(int i, WayPoint value) {
			this[i] = value as WayPoint;
		}
		//------------------------------------------------------------------------------
		// These 4 protected methods are analogous to their public non-Internal counterparts
		// They do not AddRef, Release, or check for nulls
		//------------------------------------------------------------------------------
		protected int AddInternal(WayPoint wayPoint) {
			return (base.Add(wayPoint));
		}
		//------------------------------------------------------------------------------
		protected void InsertInternal(int index, WayPoint wayPoint) {
			base.Insert(index, wayPoint);
		}
		//------------------------------------------------------------------------------
		protected void DeleteInternal(int index) {
			base.RemoveAt(index);
		}
		//------------------------------------------------------------------------------
		protected void ClearInternal() {
			base.Clear();
		}
		//------------------------------------------------------------------------------
		public int Add(WayPoint wayPoint) {
			// The reference is taken before the point enters the list, so every stored slot
			// accounts for exactly one count.
			wayPoint._AddRef();
			return (base.Add(wayPoint));
		}
		//------------------------------------------------------------------------------
		public void Insert(int index, WayPoint wayPoint) {
			wayPoint._AddRef();
			base.Insert(index, wayPoint);
		}
		//------------------------------------------------------------------------------
		public void Delete(int index) {
			// The point is read before removal because RemoveAt shifts later entries into this
			// index, and it is released only once it is out of the list.
			WayPoint wayPoint = ((WayPoint)this[index]) as WayPoint;
			base.RemoveAt(index);
			wayPoint._Release();
		}
		//------------------------------------------------------------------------------
		override public void Clear() {
			// Walks from the end and releases each non-null slot once, so a list with three points
			// gives back three references before the storage is emptied.
			for (int i = this.Count - 1; i >= 0; i--) {
				WayPoint wayPoint = ((WayPoint)this[i]) as WayPoint;
				// The slot is emptied before the release so the list no longer refers to a point
				// whose reference it has just given back.
				this[i] = null;
				if (wayPoint != null) {
					wayPoint._Release();
				}
			}
			base.Clear();
		}
		//------------------------------------------------------------------------------
		public void AddFrom(WayPointList src) {
			// Capacity grows once up front: with 3 points here and 4 in src, it becomes at least
			// 7.
			if (Capacity < src.Count + Count)
				Capacity = src.Count + Count;
			for (int i = 0; i < src.Count; i++) {
				WayPoint wayPoint = src[i] as WayPoint;
				// Null entries in src are skipped, and each copied point gains a reference, so
				// both lists own one.
				if (wayPoint != null) Add(wayPoint);
			}
		}
		//------------------------------------------------------------------------------
		public void CopyFrom(WayPointList src) {
			// Clear releases every point held here before the copies take new references.
			Clear();
			if (Capacity < src.Count)
				Capacity = src.Count;
			for (int i = 0; i < src.Count; i++) {
				this.Add(src[i] as WayPoint);
			}
		}
		//------------------------------------------------------------------------------
		public void MoveFrom(WayPointList src) {
			Clear();
			// After Clear the count is zero, so this pads with empty slots up to src.Count,
			// letting the indexer below write each position.
			if (this.Count < src.Count) {
				for (int i = Count; i < src.Count; i++) {
					base.Add(null);
				}
			}
			for (int i = 0; i < src.Count; i++) {
				// Entries are copied without AddRef, so the reference each point had from src now
				// belongs to this list.
				this[i] = src[i];
			}
			// ClearInternal empties src without Release, completing the handover so each point's
			// count is unchanged.
			src.ClearInternal();
		}
	}
	//==============================================================================
	public class WayPointListsCache : ArrayList {
		//------------------------------------------------------------------------------
		public WayPointListsCache() {
		}
		//------------------------------------------------------------------------------
		public WayPointList Get() {
			return new WayPointList();
		}
		//------------------------------------------------------------------------------
		public void Put(WayPointList item) {
			// Clearing releases every point the returned list held, but the list itself is not
			// kept for reuse.
			item.Clear();
		}
	}
	//==============================================================================
	public class WayPointsCache : ArrayList {
		//------------------------------------------------------------------------------
		public WayPointsCache() {
		}
		//------------------------------------------------------------------------------
		public WayPoint Get(WayPoint parent, int data) {
			return new WayPoint(parent, data);
		}
		//------------------------------------------------------------------------------
		public void Put(WayPoint item) {
		}
	}
	//==============================================================================
}
