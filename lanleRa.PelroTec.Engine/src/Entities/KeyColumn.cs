/*
 * Names one key column of a map, identified by a Guid and serialized through its DataMember
 * properties. Unlike the neighbouring entities, it does not derive from EntityBase.
 */
using System;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Engine.Entities
{
    [DataContract]
    public class KeyColumn
    {
        #region attributes

        private Map _map;
        private string _columnName;
        private Guid _id;

        #endregion attributes

        #region constructors

        public KeyColumn()
            : base()
        {
        }

        #endregion constructors

        #region properties

        [DataMember]
        public virtual Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [DataMember]
        public virtual Map Map
        {
            get { return _map; }
            set { _map = value; }
        }

        [DataMember]
        public virtual string ColumnName
        {
            get { return _columnName; }
            // The setter trims, so ' OrderId ' is stored as 'OrderId', and assigning null throws a
            // NullReferenceException.
            set { _columnName = value.Trim(); }
        }

        #endregion properties
    }
}
