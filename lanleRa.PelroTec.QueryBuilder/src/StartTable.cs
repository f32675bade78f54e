/*
 * A Hashtable whose indexer returns DefaultState instead of null, so every lookup yields a state.
 * Keys that are missing and keys stored with a null value both read as DefaultState.
 */
using System.Collections;

namespace lanleRa.PelroTec.QueryBuilder
{
    class StartTable : Hashtable
    {
        int fDefaultState;
        public int DefaultState
        {
            get { return fDefaultState; }
            set { fDefaultState = value; }
        }

        public override object this[object key]
        {
            get
            {
                object val = base[key];
                if (val == null) return DefaultState;
                return val;
            }
            set
            {
                base[key] = value;
            }
        }
    }



}
