/*
 * Describes one input to a lookup column: which column supplies the value, which entity attribute
 * it is compared with, and the comparison operator, plus the value filled in during a run. Both
 * constructors set the names to empty and the operator to "=".
 */
using System;
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Xero
{
    /// <summary>
    ///     Xero Field, the value of a look up is set by mulyiple fields
    ///     this class define the source, field name
    /// </summary>
    [Serializable]
    [DataContract]
    public class XeroEntityLookupField
    {
        private Guid _id;
        private string _entityAttribute;
        private string _columnName;
        private string _operator;
        private System.Object _rowValue;
        private ColumnBase _columnBase;
        private XeroEntityLookupColumn _xeroLookup;

        [DataMember]
        public virtual Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Set only by the constructor that takes a lookup column; the parameterless constructor
        /// and the lookup column's copy constructor leave it null.
        /// </summary>
        [DataMember]
        public virtual XeroEntityLookupColumn XeroEntityLookupColumn
        {
            get { return _xeroLookup; }
            set { _xeroLookup = value; }
        }

        /// <summary>
        ///		ColumnName
        /// </summary>		
        [DataMember]
        public virtual String ColumnName
        {
            get { return _columnName; }
            set { _columnName = value; }
        }

        [DataMember]
        public virtual String Operator
        {
            get { return _operator; }
            set { _operator = value; }
        }

        /// <summary>
        /// Has no DataMember, so it is not persisted; GetColumnValue sets it for each row, and
        /// FillFieldSource orders fields by it.
        /// </summary>
        public virtual Object RowValue
        {
            get { return _rowValue; }
            set { _rowValue = value; }
        }

        /// <summary>
        /// Persisted, but GetColumnValue and ValidateColumnOrder replace it by finding the column
        /// named in ColumnName.
        /// </summary>
        [DataMember]
        public virtual ColumnBase ColumnBase
        {
            get { return _columnBase; }
            set { _columnBase = value; }
        }

        [DataMember]
        public virtual string EntityAttribute
        {
            get { return _entityAttribute; }
            set { _entityAttribute = value; }
        }

        public XeroEntityLookupField(XeroEntityLookupColumn xeroLookup)
        {
            _entityAttribute = string.Empty;
            _columnName = string.Empty;
            _operator = "=";
            _xeroLookup = xeroLookup;
        }


        public XeroEntityLookupField()
        {
            _entityAttribute = string.Empty;
            _columnName = string.Empty;
            _operator = "=";
        }
    }
}
