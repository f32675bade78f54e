/*
 * Describes a provider-wide parameter and how it is sent: as a header or as a query string value,
 * optionally hashed with a secret, optionally built from other parameters, or filled with a
 * timestamp. It extends RestParameterBase, whose name, technical name and default value it shares,
 * and the provider link is set through the base property. HandleDerivedSetup clears these send
 * options first and then runs the base reset, so one call restores the whole parameter to
 * defaults.
 */
using System;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Connectors.REST
{
	/// <summary>
	/// A parameter assigned with a given REST Provider. 
	/// </summary>
	public class RestParameter : RestParameterBase
	{
		#region - Variables -

		private RestHashType _hash;
		private string _hashSecret;
		private bool _containsParameters;
		private bool _isHeader;
		private bool _isTimeStamp;

		#region - Properties -

		/// <summary>
		/// If TRUE, this parameter will be sent in the header.  Otherwise, it will be 
		/// sent as a query string param.
		/// </summary>
		[DataMember]
		public virtual bool IsHeader
		{
			get { return _isHeader; }
			set { _isHeader = value; }
		}

		/// <summary>
		/// If a hash needs to be run on this parameter, return the hash that needs to be run. 
		/// </summary>
		[DataMember]
		public virtual RestHashType RequiresHash
		{
			get { return _hash; }
			set { _hash = value; }
		}

		/// <summary>
		/// If a hash needs to be run, concat the fields in the value and use as a criteria
		/// to generat out the hash value seen in the body. 
		/// </summary>
		[DataMember]
		public virtual bool ContainsParameters
		{
			get { return _containsParameters; }
			set { _containsParameters = value; }
		}

		/// <summary>
		/// The secret to use for hashing this parameter. 
		/// </summary>
		[DataMember]
		public virtual string HashSecret
		{
			get { return _hashSecret; }
			set { _hashSecret = value; }
		}

		/// <summary>
		/// Indicates that a timeStamp needs to be placed in this.
		/// </summary>
		[DataMember]
		public virtual bool IsTimestamp
		{
			get { return _isTimeStamp; }
			set { _isTimeStamp = value; }
		}
		#endregion

		#endregion

		#region - Constructors -

		public RestParameter()
			: base()
		{ }

        public RestParameter(RestProvider provider)
			: base()
		{
			base.RestProvider = provider;
		}

        #endregion

        #region - Methods -

        public override void HandleDerivedSetup()
		{
			_isHeader = false;
			_hash = RestHashType.none;
			_containsParameters = false;
			_hashSecret = String.Empty;
			_isTimeStamp = false;

			// Runs after the local reset so the shared fields are cleared as well. Without this
			// call, the names, default value and expiry would be left untouched.
			base.HandleDerivedSetup();
		}

		/// <summary>
		/// Updates the send flags, default value and technical name in one step. The hash type,
		/// hash secret, method link and result select keep their current values.
		/// </summary>
		public void UpdateParameter(bool containsParam, string defaultValue, bool isHeader, bool isTimestamp, string technicalName)
		{
			ContainsParameters = containsParam;
			DefaultValue = defaultValue;
			IsHeader = isHeader;
			IsTimestamp = isTimestamp;
			ParameterTechnicalName = technicalName;
		}
        #endregion

    }
}
