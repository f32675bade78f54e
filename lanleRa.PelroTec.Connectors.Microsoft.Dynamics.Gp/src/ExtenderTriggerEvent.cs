/*
 * Carries the values of one trigger event as plain get/set properties over private fields. It is
 * marked Serializable so the runtime formatters can serialize its instances. Process has an empty
 * body, so the class only holds data.
 */
using System;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    #region Event Class for each Extender Trigger

    [Serializable]
    public class ExtenderTriggerEvent
    {
        #region Private Member Variables

        /// <summary>
        /// Stored as a raw int with no range check.
        /// </summary>
        private int _operation;
        private string _tableName;
        private string _tempTableName;
        private string _userName;
        private string _companyId;
        //Used for Extender Screen triggers ...
        private string _extFormId;
        private string _udFormFieldId;
        private string _udFormFieldId2;
        private string _extenderType;

        #endregion

        #region Public Properties

        /// <summary>
        /// The first five properties are virtual and so can be overridden in derived types; the
        /// form, field and type properties below are not.
        /// </summary>
        public virtual string TableName
        {
            get { return _tableName; }
            set { _tableName = value; }
        }

        public virtual string TempTableName
        {
            get { return _tempTableName; }
            set { _tempTableName = value; }
        }

        public virtual int Operation
        {
            get { return _operation; }
            set { _operation = value; }
        }

        public virtual string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        public virtual string CompanyId
        {
            get { return _companyId; }
            set { _companyId = value; }
        }

        /// <summary>
        /// These four values apply to screen triggers and may stay null for other events.
        /// </summary>
        public string ExtFormID
        {
            get { return _extFormId; }
            set { _extFormId = value; }
        }

        public string UDFormFieldID
        {
            get { return _udFormFieldId; }
            set { _udFormFieldId = value; }
        }

        public string UDFormFieldID2
        {
            get { return _udFormFieldId2; }
            set { _udFormFieldId2 = value; }
        }

        public string ExtenderType
        {
            get { return _extenderType; }
            set { _extenderType = value; }
        }

        #endregion

        public void Process()
        {
        }
    }

    #endregion
}
