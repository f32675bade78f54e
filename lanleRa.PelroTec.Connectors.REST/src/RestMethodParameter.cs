/*
 * Links one RestMethod to one RestParameterBase, a pairing entity that attaches a parameter to a
 * method. Both ends are set together by the two-argument constructor or one at a time through the
 * properties. HandleDerivedSetup leaves every field unchanged. CheckRequired always returns false,
 * so this entity never passes that check.
 */
using System;
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.REST
{
    public class RestMethodParameter : EntityBase
    {
        private Guid _id;
        private RestMethod _method;
        private RestParameterBase _parameter;
        #region - Properties -

        [DataMember]
        public virtual Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [DataMember]
        public virtual RestMethod RestMethod
        {
            get { return _method; }
            set { _method = value; }
        }

        [DataMember]
        public virtual RestParameterBase RestParameter
        {
            get { return _parameter; }
            set { _parameter = value; }
        }

        #endregion

        #region - Constructors - 

        public RestMethodParameter()
        { }

        /// <summary>
        /// Stores both references as given; Id stays at its default.
        /// </summary>
        public RestMethodParameter(RestMethod method, RestParameterBase parameter)
        {
            _method = method;
            _parameter = parameter;
        }

        #endregion

        #region - Methods - 
        public override void HandleDerivedSetup()
        {

        }

        public override bool CheckRequired()
        {
            return false;
        }

        #endregion

    }
}
