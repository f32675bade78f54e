/*
 * A reference-counted point on a parse path. It links to its parent, copies the parent's token
 * number and holds an int of data. A new point starts with count 0 and adds one reference to its
 * parent.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	/// <summary>
    /// Reference-counted point on a parse path, returned to the cache when released.
    /// </summary>
    public class WayPoint
    { 
        // REFERENCE COUNTING MECHANISMS ********************************

        internal int _refCount = 0;

		public int _AddRef()
		{
			_refCount++;
			return _refCount;
		}

		public int _Release()
		{
            _refCount--;
            int result = _refCount;

            // Only a drop to exactly 0 puts the point into Helpers.WayPointCache.
            if (result == 0)
                Helpers.WayPointCache.Put(this);

			return result;
		}


        // PROPERTIES ***************************************************

        WayPoint _parent = null;
        public WayPoint Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        int _tokenNum;
        public int TokenNum
        {
            get { return _tokenNum; }
            set { _tokenNum = value; }
        }

        public int Data
        {
            get { return GetData(); }
            set { SetData(value); }
        }


        // CONSTRUCTOR **************************************************

        public WayPoint(WayPoint parent, int data)
        {
            _parent = parent;
            // A root has token number -1, so its first NextToken gives 0. A child starts from the
            // parent's current number, not one past it.
            if (_parent != null)
            {
                _parent._AddRef();
                _tokenNum = _parent.TokenNum;
            }
            else
                _tokenNum = -1;

            Data = data;
        }

        public int NextToken()
        {
            // Increments first, then returns the new number.
            this._tokenNum++;
            return this._tokenNum;
        }
        
        int _data;
        
        private int GetData()
		{
			return this._data;
		}
		
		private void SetData(int value)
		{
			this._data = value;
		}
    }
}
