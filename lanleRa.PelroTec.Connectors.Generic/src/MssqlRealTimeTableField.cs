/*
 * Names one column of a real-time data source and links it to the MssqlRealTimeDataSource that
 * owns it.
 */
#region

using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;

#endregion

namespace lanleRa.PelroTec.Connectors.Generic
{
    [DataContract]
    public class MssqlRealTimeTableField : EntityBase
    {
        private string _fieldName;
        private System.Guid _id;
        private MssqlRealTimeDataSource _source;

        /// <summary>
        /// Id and the owning data source have no DataMember, so only FieldName is serialized under
        /// the data contract.
        /// </summary>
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

        public virtual MssqlRealTimeDataSource MssqlRealTimeDataSource
        {
            get { return _source; }
            set { _source = value; }
        }

        #region EntityBase Members

        public override void HandleDerivedSetup()
        {
        }

        /// <summary>
        /// Always returns true; no field counts as missing.
        /// </summary>
        public override bool CheckRequired()
        {
            return true;
        }

        #endregion
    }
}
