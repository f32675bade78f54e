/*
 * Holds one filter or required parameter of a bulk NAV source: a field name and number, the value
 * to filter on or pass, and the owning data source. MsNavBulkDataSource sends entries with
 * RequiredParameter set as call parameters and all others as filters.
 */
using lanleRa.PelroTec.Engine;

using System;

using System.Runtime.Serialization;


namespace lanleRa.PelroTec.Connectors.Nav
{
    [DataContract]
    public class MsNavBulkDataSourceField : EntityBase
    {
        private string _fieldName;
        private int _fieldNo;
        private string _fieldValue;
        private MsNavBulkDataSource _datasource;
        private Guid _id;
        private bool _requiredParameter;


        [DataMember]
        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [DataMember]
        public string FieldName {
            get { return _fieldName; }
            set { _fieldName = value; }
        }

        [DataMember]
        public int FieldNo {
            get { return _fieldNo; }
            set { _fieldNo = value; }
        }

        [DataMember]
        public string FieldValue {
            get { return _fieldValue; }
            set { _fieldValue = value; }
        }

        [DataMember]
        public bool RequiredParameter {
            get { return _requiredParameter; }
            set { _requiredParameter = value; }
        }

        /// <summary>
        /// RunValue has no DataMember, so data-contract serialization leaves it out.
        /// </summary>
        public string RunValue { get; set; }

        [DataMember]
        public MsNavBulkDataSource MsNavBulkDataSource
        {
            get { return _datasource; }
            set { _datasource = value; }
        }

        /// <summary>
        /// Sets the name and value to empty strings and the number to -1, and makes the field an
        /// optional filter.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _fieldName = string.Empty;
            _fieldNo = -1;
            _fieldValue = string.Empty;
            _requiredParameter = false;
        }

        /// <summary>
        /// Needs both a name and a value. For example, a field named No with an empty value fails.
        /// </summary>
        public override bool CheckRequired()
        {
            return !string.IsNullOrEmpty(_fieldName) && !string.IsNullOrEmpty(_fieldValue);
        }
    }
}
