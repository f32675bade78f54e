/*
 * Holds one filter condition for a query source and a reference back to its owning source. Both
 * constructors set the same defaults, but only the one-argument constructor attaches the owner.
 */
using System;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Connectors.Xero
{
    /// <summary>
    /// DataContractSerializer writes only the [DataMember] properties, while [Serializable] lets
    /// field-based serializers write every field.
    /// </summary>
    [Serializable]
    [DataContract]
    public class XeroDataSourceCondition
    {
        Guid _id;
        string _entityProperty;
        string _operator;
        string _rowValue;
        bool _isItemId;

        /// <summary>
        /// The members are virtual because NHibernate proxies, as mapped through FluentNHibernate,
        /// override public members.
        /// </summary>
        [DataMember]
        public virtual Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [DataMember]
        public virtual string EntityProperty
        {
            get { return _entityProperty; }
            set { _entityProperty = value; }
        }

        [DataMember]
        public virtual string Operator
        {
            get { return _operator; }
            set { _operator = value; }
        }

        [DataMember]
        public virtual string RowValue
        {
            get { return _rowValue; }
            set { _rowValue = value; }
        }

        [DataMember]
        public virtual bool IsItemId
        {
            get { return _isItemId; }
            set { _isItemId = value; }
        }

        public XeroDataSourceCondition(XeroQueryDataSource dataSource)
        {
            // RowValue is never set by either constructor, so it stays null while EntityProperty
            // starts as an empty string.
            _entityProperty = string.Empty;
            _operator = "=";
            _xeroQueryDataSource = dataSource;
            _isItemId = false;
        }

        /// <summary>
        /// NHibernate needs a parameterless constructor; here the owner stays null until
        /// XeroQueryDataSource is set.
        /// </summary>
        public XeroDataSourceCondition()
        {
            _entityProperty = string.Empty;
            _operator = "=";
            _isItemId = false;
        }

        XeroQueryDataSource _xeroQueryDataSource;

        [DataMember]
        public virtual XeroQueryDataSource XeroQueryDataSource
        {
            get { return _xeroQueryDataSource; }
            set { _xeroQueryDataSource = value; }
        }
    }

}
