/*
 * Stores a persisted template with an integer id, a display name, a sample select statement and a
 * driver-style connection string, all seeded by GenericInstall.
 */
#region

using lanleRa.PelroTec.Engine;

#endregion

namespace lanleRa.PelroTec.Connectors.Generic
{
    public class ConnectionStringTemplate : EntityBase
    {
        #region Private fields

        private string _connectionString;
        private int    _id;
        private string _name;
        private string _selection;

        #endregion

        #region Properties

        /// <summary>
        /// Callers set Id explicitly; GenericInstall uses fixed ids 1 to 35 to find and overwrite
        /// its seeded rows.
        /// </summary>
        public virtual int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Selection
        {
            get { return _selection; }
            set { _selection = value; }
        }

        public string ConnectionString
        {
            get { return _connectionString; }
            set { _connectionString = value; }
        }

        #endregion

        public ConnectionStringTemplate()
        {
        }

        /// <summary>
        /// Always returns true; no field counts as missing.
        /// </summary>
        public override bool CheckRequired()
        {
            return true;
        }

        /// <summary>
        /// Resets to id 0 and empty strings, so the text fields start empty rather than null.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _id = 0;
            _name = string.Empty;
            _selection = string.Empty;
            _connectionString = string.Empty;
        }
    }
}
