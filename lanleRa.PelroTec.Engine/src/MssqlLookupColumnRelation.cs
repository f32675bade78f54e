/*
 * Holds one matching rule of a lookup column: which map column supplies the value, which column of
 * the lookup result it is compared with, and whether the comparison is equal or not equal.
 * ProcessLookup turns each rule into one RowFilter condition.
 */
using System;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Engine
{
    [Serializable]
    [DataContract]
    public class MssqlLookupColumnRelation
    {
        #region Private Members

        private Guid _id;
        private String _sourceColumn;
        private String _targetColumn;
        /// <summary>
        /// EqualTo becomes = in the filter, and any other value becomes &lt;&gt;.
        /// </summary>
        private MssqlLookupOperator _operator;
        private MssqlLookupColumn _lookupColumn;
        
        #endregion

        #region Public Properties

        [DataMember]
        public virtual Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [DataMember]
        public virtual String SourceColumn
        {
            get { return _sourceColumn; }
            set { _sourceColumn = value; }
        }

        [DataMember]
        public virtual String TargetColumn
        {
            get { return _targetColumn; }
            set { _targetColumn = value; }
        }

        [DataMember]
        public virtual MssqlLookupOperator Operator
        {
            get { return _operator; }
            set { _operator = value; }
        }

        [DataMember]
        public virtual MssqlLookupColumn MssqlLookupColumn
        {
            get { return _lookupColumn; }
            set { _lookupColumn = value; }
        }

        #endregion

        #region Constructor

        public MssqlLookupColumnRelation() { }

        /// <summary>
        /// Creates a rule tied to its owning column, with empty column names and EqualTo as the
        /// starting operator.
        /// </summary>
        public MssqlLookupColumnRelation(MssqlLookupColumn column)
        {
            _sourceColumn = string.Empty;
            _targetColumn = string.Empty;
            _operator = MssqlLookupOperator.EqualTo;
            _lookupColumn = column;
        }

        #endregion
    }
}
