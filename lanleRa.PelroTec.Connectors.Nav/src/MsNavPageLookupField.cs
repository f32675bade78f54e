/*
 * Holds one lookup field of a page query. It stores the field's name and number, whether its value
 * comes from a source column or a local constant, the columns it links to, and whether it acts as
 * a parameter. The data-contract members carry the saved setup. RowValue and RunValue have no
 * DataMember, so data-contract serialization leaves them out.
 */
using lanleRa.PelroTec.Engine;

using System;

using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Connectors.Nav
{
    [DataContract]
    [Serializable]
    public class MsNavPageLookupField : EntityBase
    {
        private Guid _id;
        private string _lookupFieldName;
        private int _fieldNo;
        private string _dataSourceColumn;
        private MsNavPageBaseColumn _navPageLookupColumn;
        private FieldTypes _fieldType;
        private ColumnBase _columnBase;
        private object _rowValue;
        private string _dataSourceColumnType;
        private bool _isParameter;

        [DataMember]
        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [DataMember]
        public string LookupFieldName {
            get { return _lookupFieldName; }
            set { _lookupFieldName = value; }
        }

        [DataMember]
        public int FieldNo {
            get { return _fieldNo; }
            set { _fieldNo = value; }
        }

        [DataMember]
        public FieldTypes FieldType
        {
            get { return _fieldType; }
            set { _fieldType = value; }
        }

        [DataMember]
        public string DataSourceColumn
        {
            get { return _dataSourceColumn; }
            set { _dataSourceColumn = value; }
        }

        [DataMember]
        public string DataSourceColumnType
        {
            get { return _dataSourceColumnType; }
            set { _dataSourceColumnType = value; }
        }

        public virtual object RowValue
        {
            get { return _rowValue; }
            set { _rowValue = value; }
        }

        [DataMember]
        public virtual ColumnBase ColumnBase
        {
            get { return _columnBase; }
            set { _columnBase = value; }
        }

        [DataMember]
        public bool IsParameter
        {
            get { return _isParameter; }
            set { _isParameter = value; }
        }

        public string RunValue { get; set; }

        [DataMember]
        public MsNavPageBaseColumn MsNavPageBaseColumn
        {
            get { return _navPageLookupColumn; }
            set { _navPageLookupColumn = value; }
        }

        /// <summary>
        /// Tells whether the field draws on a source column or on a local constant.
        /// HandleDerivedSetup never sets FieldType, so a new field gets SourceColumn, the first
        /// member and the enum's zero value.
        /// </summary>
        public enum FieldTypes
        {
            SourceColumn,
            LocalConstant
        }

        /// <summary>
        /// Sets the name and source column to empty strings, the number to -1 rather than 0, and
        /// clears IsParameter. Id, FieldType and the linked columns are left as they are.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _lookupFieldName = string.Empty;
            _fieldNo = -1;
            _dataSourceColumn = string.Empty;
            _isParameter = false;
        }

        /// <summary>
        /// Always passes, so a lookup field never blocks the required-field check, even when its
        /// name is empty.
        /// </summary>
        public override bool CheckRequired()
        {
            return true;
        }
    }
}
