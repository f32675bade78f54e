/*
 * Holds the fields every REST parameter shares: owning provider, display name, technical name,
 * default value, an optional method link with a result select, an expiry date and a runtime value.
 * RestParameter and RestQueryParameter derive from it and add their own settings.
 * HandleDerivedSetup sets all strings to empty and the expiry one day ahead. CheckRequired passes
 * only when both names are filled in.
 */
using System;
using JetBrains.Annotations;
using lanleRa.PelroTec.Engine;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Connectors.REST
{
	/// <summary>
	/// The base level of parameters that can be enabled at the NIM of the user.  
	/// </summary>
	[DataContract]
	public class RestParameterBase : EntityBase
	{
		#region - Variables -
		private Guid _id;
		private RestProvider _provider;
		private string _paramaterName;
		private string _parameterTechnicalName;
		private string _defaultValue;
        private RestMethod _restMethod;
        private string _restResultSelect;
        private DateTime? _expiryDate;
        private string _runtimeValue;
		#endregion

		#region - Properties -

		[DataMember]
		public virtual Guid Id
		{
			get { return _id; }
			set { _id = value; }
		}

		[DataMember]
		public virtual RestProvider RestProvider
		{
			get { return _provider; }
			set { _provider = value; }
		}

		[DataMember]
		public virtual string ParameterName
		{
			get { return _paramaterName; }
			set { _paramaterName = value; }
		}

		[DataMember]
		public virtual string ParameterTechnicalName
		{
			get { return _parameterTechnicalName; }
			set { _parameterTechnicalName = value; }
		}

		[DataMember]
		public virtual string DefaultValue
		{
			get { return _defaultValue; }
			set { _defaultValue = value; }
		}

		/// <summary>
		/// Allowed to be null; UpdateParameter sets it together with RestResultSelect.
		/// </summary>
		[CanBeNull]
		[DataMember]
		public virtual RestMethod RestMethod
		{
			get { return _restMethod; }
			set { _restMethod = value; }
		}

        [DataMember]
		public virtual string RestResultSelect
		{
			get { return _restResultSelect; }
			set { _restResultSelect = value; }
		}

		/// <summary>
		/// ExpiryDate and RunTimeValue carry no DataMember attribute, so the data contract
		/// serializer leaves them out.
		/// </summary>
		public virtual DateTime? ExpiryDate
		{
			get { return _expiryDate; }
			set { _expiryDate = value; }
		}

		public virtual string RunTimeValue
		{
			get { return _runtimeValue; }
			set { _runtimeValue = value; }
		}
        #endregion

        #region - Constructors - 

        public RestParameterBase() : base()
        { }

		public RestParameterBase(RestProvider provider) : base()
        {
            _provider = provider;
        }

        #endregion

        #region - Methods - 

        public override void HandleDerivedSetup()
        {
            _parameterTechnicalName = String.Empty;
            _paramaterName = String.Empty;
            _defaultValue = String.Empty;
            // Uses local time, so a setup at 10:00 gives an expiry of 10:00 on the next day.
            _expiryDate = DateTime.Now.AddDays(1);
            _runtimeValue = String.Empty;
            _restResultSelect = String.Empty;
        }

        public override bool CheckRequired()
        {
            // Both names must be non-null and non-empty. A parameter with only ParameterName set,
            // as the RestProvider lookups create it, fails this check until a technical name is
            // added.
            return (!String.IsNullOrEmpty(_paramaterName)
                && !String.IsNullOrEmpty(_parameterTechnicalName));
        }

        /// <summary>
        /// Writes only the default value, method link, result select and technical name.
        /// </summary>
        public void UpdateParameter(bool containsParam, string defaultValue, bool isHeader, bool isTimestamp, string technicalName, RestMethod method, string methodSelect)
        {
            DefaultValue = defaultValue;
            RestMethod = method;
            RestResultSelect = methodSelect;
            ParameterTechnicalName = technicalName;
        }

        #endregion
    }
}
