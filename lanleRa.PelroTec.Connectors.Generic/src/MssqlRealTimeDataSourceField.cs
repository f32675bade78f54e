/*
 * Holds one field name of an MSSQL real-time source and the source it belongs to; only FieldName
 * is a data member, so Id and the parent link are left out of data-contract serialization.
 */
using System;
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Generic
{
    [DataContract]
    public class MssqlRealTimeDataSourceField : EntityBase
    {
        private Guid _id;
        private string _fieldName;

        private MssqlRealTimeDataSource _source;

        public virtual Guid Id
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

        public virtual MssqlRealTimeDataSource MssqlRealTimeDataSource 
        {
            get { return _source; }
            set { _source = value; }
        }

        public MssqlRealTimeDataSourceField()
        {

        }

        public MssqlRealTimeDataSourceField(MssqlRealTimeDataSource source)
        {
            _source = source;
        }

        public override bool CheckRequired()
        {
            // A field is valid only with a parent source and a non-empty name, so one made by the
            // parameterless constructor fails until its source is set.
            return _source != null && !string.IsNullOrEmpty(_fieldName);
        }

        public override void HandleDerivedSetup()
        {
            _fieldName = string.Empty;
        }

    }
}
