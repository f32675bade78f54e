/*
 * Describes one column of a change-tracking data source as a persisted, data-contract entity: its
 * name, type, parameter text, key, required and mapped flags, its order, and the
 * MssqlChangeDataSource that owns it.
 */
#region

using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;

#endregion

namespace lanleRa.PelroTec.Connectors.Generic
{
    /// <summary>
    /// Every property carries DataMember, so serializing a field also serializes its owning
    /// MssqlChangeDataSource.
    /// </summary>
    [DataContract]
    public class MssqlChangeTableField : EntityBase
    {
        private string _fieldName;
        private string _fieldParam;
        private string _fieldType;
        private bool   _isKey;
        private bool   _isMapped;
        private bool   _isRequired;
        private int    _sequence;
        private System.Guid _id;
        private MssqlChangeDataSource _changeDatasource;

        /// <summary>
        /// Properties are virtual so NHibernate can build lazy-loading proxies over this entity.
        /// </summary>
        [DataMember]
        public virtual System.Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [DataMember]
        public virtual string FieldName
        {
            get { return _fieldName; }
            set { _fieldName = value; }
        }

        [DataMember]
        public virtual string FieldType
        {
            get { return _fieldType; }
            set { _fieldType = value; }
        }

        [DataMember]
        public virtual string FieldParam
        {
            get { return _fieldParam; }
            set { _fieldParam = value; }
        }

        [DataMember]
        public virtual bool IsKey
        {
            get { return _isKey; }
            set { _isKey = value; }
        }

        [DataMember]
        public virtual bool IsRequired
        {
            get { return _isRequired; }
            set { _isRequired = value; }
        }

        [DataMember]
        public virtual bool IsMapped
        {
            get { return _isMapped; }
            set { _isMapped = value; }
        }

        [DataMember]
        public virtual int Sequence
        {
            get { return _sequence; }
            set { _sequence = value; }
        }

        [DataMember]
        public virtual MssqlChangeDataSource MssqlChangeDataSource
        {
            get { return _changeDatasource; }
            set { _changeDatasource = value; }
        }

        #region EntityBase Members

        /// <summary>
        /// Resets the column data to empty strings, false flags and sequence 0; Id and the owning
        /// data source keep their values.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            FieldName = string.Empty;
            FieldType = string.Empty;
            FieldParam = string.Empty;
            IsKey = false;
            IsRequired = false;
            IsMapped = false;
            Sequence = 0;
        }

        /// <summary>
        /// Always returns true, so no field ever counts as missing.
        /// </summary>
        public override bool CheckRequired()
        {
            return true;
        }

        #endregion
    }
}
