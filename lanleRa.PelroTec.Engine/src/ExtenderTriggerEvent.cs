using System;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// Plain data carrier for one trigger firing, marked serializable so it can be copied whole.
    /// Process hands the entire object to the data source.
    /// </summary>
    [Serializable]
    public class ExtenderTriggerEvent
    {
        private int _operation;
        private string _tableName;
        private string _tempTableName;
        private string _userName;
        private string _companyId;
        private string _extFormId;
        private string _udFormFieldId;
        private string _extenderType;

        public string TableName
        {
            get
            {
                return this._tableName;
            }
            set
            {
                this._tableName = value;
            }
        }

        public string TempTableName
        {
            get
            {
                return this._tempTableName;
            }
            set
            {
                this._tempTableName = value;
            }
        }

        /// <summary>
        /// The trigger operation, either insert, update, or delete
        /// </summary>
        public int Operation
        {
            get
            {
                return this._operation;
            }
            set
            {
                this._operation = value;
            }
        }

        /// <summary>
        /// Login User Name i.e. sa etc.
        /// </summary>
        public string UserName
        {
            get
            {
                return this._userName;
            }
            set
            {
                this._userName = value;
            }
        }
        /// <summary>
        /// Company Id, GP Company ID for Great Plains, and MAPID for MS CRM
        /// </summary>
        public string CompanyId
        {
            get
            {
                return this._companyId;
            }
            set
            {
                this._companyId = value;
            }
        }

        /// <summary>
        /// ID of the Extender form.
        /// </summary>
        public string ExtFormID
        {
            get
            {
                return this._extFormId;
            }
            set
            {
                this._extFormId = value;
            }
        }

        public string UDFormFieldID
        {
            get
            {
                return this._udFormFieldId;
            }
            set
            {
                this._udFormFieldId = value;
            }
        }

        public string ExtenderType
        {
            get
            {
                return this._extenderType;
            }
            set
            {
                this._extenderType = value;
            }
        }

        /// <summary>
        /// This function will process the SQL Trigger event, by calling the appropriate processing classes.
        /// </summary>
        /// <param name="connection">DataHelper to be used.</param>
        public void Process(DataHelper connection, int language)
        {
            // ExtenderType is stored as text but must hold an integer; Convert.ToInt32 throws
            // FormatException on non-numeric text and gives 0 for null. The form id comes from the
            // backing field, the same value ExtFormID returns.
            ExtenderRealTimeDataSource datasource = new ExtenderRealTimeDataSource(_extFormId, Convert.ToInt32(ExtenderType), 
                connection, language);
            // The data source receives this object and reads the table, operation, user and
            // company values from it.
            datasource.HandleTriggerEvent(this);
        }
    }
}
