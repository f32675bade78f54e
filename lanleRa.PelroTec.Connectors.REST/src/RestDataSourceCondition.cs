/*
 * Holds one named parameter value for a REST data source, linked back to the source that owns it.
 * Id, ParameterName and ParameterValue are marked for data contract serialization; the owning
 * source reference is not.
 */
using System;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Connectors.REST
{
    [DataContract]
    [Serializable]
    public class RestDataSourceCondition
    {
        private RestDataSource _restDataSource;
        private Guid _id;
        private string _parameterName;
        private string _parameterValue;
        
        public virtual RestDataSource RestDataSource
        {
            get { return _restDataSource; }
            set { _restDataSource = value; }
        }

        [DataMember]
        public virtual Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [DataMember]
        public virtual string ParameterName
        {
            get { return _parameterName; }
            set { _parameterName = value; }
        }

        [DataMember]
        public virtual string ParameterValue
        {
            get { return _parameterValue; }
            set { _parameterValue = value; }
        }
        
        /// <summary>
        /// Both constructors start name and value as empty strings rather than null; only this one
        /// sets the owning source.
        /// </summary>
        public RestDataSourceCondition(RestDataSource dataSource)
        {
            _parameterName = string.Empty;
            _restDataSource = dataSource;
            _parameterValue = string.Empty;
        }

        public RestDataSourceCondition()
        {
            _parameterName = string.Empty;
            _parameterValue = string.Empty;
        }
    }
}
