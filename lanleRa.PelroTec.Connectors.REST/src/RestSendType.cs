/*
 * Describes a named send format for a provider together with the list of fields that make it up.
 * HandleDerivedSetup creates an empty field list and clears the name. CheckRequired always returns
 * true, so even an unnamed send type passes. Unlike the other entities here, its properties are
 * not virtual.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using lanleRa.PelroTec.Engine;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Connectors.REST
{
    /// <summary>
    /// Defines the basic structure for a send type (parms, XML, JSON).  
    /// 
    /// Send types are built from a rest mapping. 
    /// </summary>
	[DataContract]
    public class RestSendType : EntityBase
    {
        #region - Variables - 

        private Guid _id;
        private RestProvider _provider;
        private string _name;
        private IList<RestSendField> _fields;

        #region - Properties - 

        [DataMember]
        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [DataMember]
        public RestProvider RestProvider
        {
            get { return _provider; }
            set { _provider = value; }
        }

        /// <summary>
        /// The fields that compose the send type.  When derived from a source item,
        /// RestMappingItems are translated into this object.  
        /// </summary>
        [DataMember]
        public IList<RestSendField> Fields
        {
            get { return _fields; }
            set { _fields = value; }
        }

        /// <summary>
        /// The name of the SendType.  
        /// </summary>
        [DataMember]
        public string SendTypeName
        {
            get { return _name; }
            set { _name = value; }
        }

        #endregion

        #endregion

        #region - Constructors -

        public RestSendType()
            : base()
        { }

        /// <summary>
        /// The constructor sets only the provider; Fields and SendTypeName come from
        /// HandleDerivedSetup or the setters.
        /// </summary>
        public RestSendType(RestProvider provider) : base()
        {
            _provider = provider;
        }

        #endregion

        #region - Methods -
        public override void HandleDerivedSetup()
        {
            // A fresh list per call, so running setup again drops any fields already collected.
            _fields = new List<RestSendField>();
            _name = String.Empty;
        }

        public override bool CheckRequired()
        {
            return true;
        }
        #endregion
    }
}
