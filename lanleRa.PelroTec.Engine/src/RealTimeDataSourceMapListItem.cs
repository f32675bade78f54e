/*
 * Carries one map together with create, update and delete flags and an integer for each, as plain
 * get/set state with no checks on any value.
 */
namespace lanleRa.PelroTec.Engine
{
    public class RealTimeDataSourceMapListItem
    {
        private Map _map;
        public Map Map
        {
            get { return _map; }
            set { _map = value; }
        }

        /// <summary>
        /// Returns an empty string instead of throwing when no map is set.
        /// </summary>
        public string MapId
        {
            get
            {
                if (_map != null)
                    return _map.Id;
                else return string.Empty;
            }
        }

        private bool _create;
        public bool Create
        {
            get { return _create; }
            set { _create = value; }
        }

        private bool _update;
        public bool Update
        {
            get { return _update; }
            set { _update = value; }
        }

        private bool _delete;
        public bool Delete
        {
            get { return _delete; }
            set { _delete = value; }
        }

        /// <summary>
        /// Stored as given; nothing here ties a sequence value to its flag or limits its range.
        /// </summary>
        private int _createSeq;
        public int CreateSeq
        {
            get { return _createSeq; }
            set { _createSeq = value; }
        }

        private int _updateSeq;
        public int UpdateSeq
        {
            get { return _updateSeq; }
            set { _updateSeq = value; }
        }

        private int _deleteSeq;
        public int DeleteSeq
        {
            get { return _deleteSeq; }
            set { _deleteSeq = value; }
        }
    }
}
