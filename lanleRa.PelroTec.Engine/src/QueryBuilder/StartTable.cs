/*
 * A Hashtable whose indexer gives DefaultState instead of null for missing keys.
 */
using System.Collections;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	/// <summary>
	/// Hashtable that returns DefaultState for keys that are not present.
	/// </summary>
	internal class StartTable: Hashtable
	{
		private int _defaultState = 0;

		public int DefaultState
		{
			get { return this._defaultState; }
			set { this._defaultState = value ; }
		}


		public StartTable() : base()
		{
		}


		public override object this[object key]
		{
			get { 
				object result = base[key]; // always returns null if not found
				// A key stored with a null value also yields DefaultState, boxed as an int. With
				// DefaultState 0, reading a missing key "x" gives 0.
				if (result == null)
					return this.DefaultState;
				else 
					return result; 
			} 

			// hashtable overwrites values if they are already set
			set { base [key] = value; }
		}

	}
}
