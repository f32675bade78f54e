namespace lanleRa.PelroTec.Engine
{
    using System;
    using System.Data.SqlClient;
    using System.Messaging;
    using System.Windows.Forms;

    #region v9.0.0.0 GpTriggerEvent
    /// <summary>
    /// Notifies PelroTec Engine that a Microsoft Great Plains subscribed event has fired
    /// </summary>
    [Serializable()]
    public class GpTriggerEvent
    {
        /// <summary>
        /// Holds the raw operation code; the mapping of values to insert, update or delete is not
        /// enforced here, so any integer is accepted.
        /// </summary>
        private int _operation;
        private string _tableName;
        private string _tempTableName;
        private string _userName;
        private string _companyId;

        /// <summary>
        /// The table name associated with the trigger event
        /// </summary>
        public string TableName
        {
            get { return _tableName; }
            set { _tableName = value; }
        }

        /// <summary>
        /// The temp table name 
        /// </summary>
        public string TempTableName
        {
            get { return _tempTableName; }
            set { _tempTableName = value; }
        }
        /// <summary>
        /// The operation (insert, update, delete)
        /// </summary>
        public Int32 Operation
        {
            get { return _operation; }
            set { _operation = value; }
        }

        /// <summary>
        /// The user triggering the event
        /// </summary>
        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        /// <summary>
        /// The company db triggering the event
        /// </summary>
        public string CompanyId
        {
            get { return _companyId; }
            set { _companyId = value; }
        }

        /// <summary>
        /// Handle the trigger event
        /// </summary>
        public void Process(DataHelper connection, int language)
        {
            // The data source is built for this event's table, so each event gets its own instance
            // with the caller's connection and language.
            MsGpRealTimeDataSource rt = new MsGpRealTimeDataSource(_tableName, connection, language);
            rt.HandleTriggerEvent(this);
        }

    }
    #endregion 
}
