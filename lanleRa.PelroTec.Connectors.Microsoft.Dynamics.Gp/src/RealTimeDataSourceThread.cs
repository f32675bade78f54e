/*
 * Holds the inputs for one real-time processing run: the data source, a result table, an integer
 * GP event operation code and the run company. The constructor stores them in private fields.
 */
using System.Data;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    public class RealTimeDataSourceThread
    {
        #region Fields
        private DataTable _table;
        private int _gpEvent;
        private string _company;
        private RealTimeDataSourceBase _realTimeDataSource;

        #endregion
        #region Constructor
        /// <summary>
        /// Object constructor
        /// </summary>
        /// <param name="realTimeDataSource">Real time data source</param>
        /// <param name="table">Results data table</param>
        /// <param name="gpEventOperation">Operation</param>
        /// <param name="company">Run company</param>
        public RealTimeDataSourceThread(RealTimeDataSourceBase realTimeDataSource, DataTable table, int gpEventOperation, string company)
        {
            // Arguments are stored as given with no null checks, and the table reference is shared
            // with the caller rather than copied.
            _table = table;
            _gpEvent = gpEventOperation;
            _company = company;
            _realTimeDataSource = realTimeDataSource;
        }

        #endregion
        #region Public methods
        public void Process()
        {
        }
        #endregion
    }
}
