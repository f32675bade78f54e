/*
 * Acts as the root of a provider's configuration and owns lists of groups, parameters, query
 * parameters, methods, return types, send types and success definitions. HandleDerivedSetup clears
 * the name and gives each list a new empty instance; the lookup methods need those lists to exist
 * because they enumerate them directly. Every GetXByName method follows the same get-or-create
 * pattern: search the matching list by name, append a new child linked back to this provider when
 * nothing matches, then return the first match. CheckRequired only demands a non-empty provider
 * name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.REST
{
    /// <summary>
    /// Main entity for the Provider. 
    /// </summary>
	public class RestProvider : EntityBase
	{
		#region - Variables - 

		private Guid _id;
		private string _providerName;
		private IList<RestProviderGroup> _providerGroups;
        private IList<RestParameter> _providerParameters;
        private IList<RestQueryParameter> _providerQueryParameters;
        private IList<RestMethod> _providerMethods;
        private IList<RestReturnType> _providerTypes;
        private IList<RestSendType> _providerSendTypes;
        private IList<RestSuccessDefinition> _providerSuccessDefinitions;

		#region - Properties - 

		[DataMember]
		public virtual Guid Id
		{
			get { return _id; }
			set { _id = value; }
		}


		[DataMember]
		public virtual string ProviderName
		{
			get { return _providerName; }
			set { _providerName = value; }
		}

        /// <summary>
        /// List of the assoicated groups with this provider. 
        /// </summary>
        public virtual IList<RestProviderGroup> ProviderGroups
		{
			get { return _providerGroups; }
			set { _providerGroups = value; }
		}

        public virtual IList<RestParameter> ProviderParameters
		{
			get { return _providerParameters; }
			set { _providerParameters = value; }
		}

		public virtual IList<RestQueryParameter> ProviderQueryParameters
		{
			get { return _providerQueryParameters; }
			set { _providerQueryParameters = value; }
		}

		public virtual IList<RestMethod> ProviderMethods
		{
			get { return _providerMethods; }
			set { _providerMethods = value; }
		}

		public virtual IList<RestReturnType> ProviderReturnTypes
		{
			get { return _providerTypes; }
			set { _providerTypes = value; }
		}

		public virtual IList<RestSendType> ProviderSendTypes
		{
			get { return _providerSendTypes; }
			set { _providerSendTypes = value; }
		}

		public virtual IList<RestSuccessDefinition> ProviderSuccessDefinitions
		{
			get { return _providerSuccessDefinitions; }
			set { _providerSuccessDefinitions = value; }
		}
		#endregion

		#endregion

		#region - Constructors -

		public RestProvider()
			: base()
		{ }

		#endregion

		#region - Methods - 

		public override void HandleDerivedSetup()
		{
			_providerName = String.Empty;
            _providerGroups = new List<RestProviderGroup>();
            _providerParameters = new List<RestParameter>();
            _providerQueryParameters = new List<RestQueryParameter>();
			_providerMethods = new List<RestMethod>();
			_providerTypes = new List<RestReturnType>();
			_providerSendTypes = new List<RestSendType>();
			_providerSuccessDefinitions = new List<RestSuccessDefinition>();
		}

		public override bool CheckRequired()
		{
			return !String.IsNullOrEmpty(_providerName);
		}
        #endregion

   
		/// <summary>
		/// Returns a RestParameter based on the requested name, and creats one if it does not already exist.  
		/// </summary>
		public RestParameter GetParameterByName(string parameterName)
		{
            // Names are compared with the string equality operator, which is ordinal and case
            // sensitive, so "ApiKey" and "apikey" yield two separate parameters. A null name
            // matches a parameter whose name is null.
            if (!ProviderParameters.Any(t => t.ParameterName == parameterName))
			{
				// The new parameter gets this provider through its constructor. It is added to the
				// list at once, so a second call with the same name returns this same object.
				RestParameter param = new RestParameter(this)
				{
					ParameterName = parameterName
				};

				this.ProviderParameters.Add(param);
			}

            // Searches again rather than returning param directly, so both branches share one
            // return. When duplicates exist, the earliest one in list order wins.
            return this.ProviderParameters.First(t => t.ParameterName == parameterName);
		}

		/// <summary>
		/// Returns a Rest Query Parameter based on the required name, and creates one if it does not already exist.
		/// </summary>
		public RestQueryParameter GetQueryParameterByName(RestQueryParameter.QueryName QueryName)
		{
            // The enum member's name is the key, so QueryName.Offset is stored and looked up as
            // "Offset". An integer cast outside the enum gives its number as text, for example
            // "11".
            if (!ProviderQueryParameters.Any(t => t.ParameterName == QueryName.ToString()))
			{
				RestQueryParameter param = new RestQueryParameter(this)
				{
					ParameterName = QueryName.ToString()
				};

				this.ProviderQueryParameters.Add(param);
			}

            return this.ProviderQueryParameters.First(t => t.ParameterName == QueryName.ToString());
		}

		/// <summary>
		/// Returns a Method based on the required name, and creates one if it does not already exist.
		/// </summary>
		public RestMethod GetMethodByName(string methodName)
		{
            // Matches on MethodName; the new RestMethod receives this provider through its
            // constructor.
            if (!ProviderMethods.Any(t => t.MethodName == methodName))
			{
				RestMethod method = new RestMethod(this)
				{
					MethodName = methodName
				};

			    this.ProviderMethods.Add(method);
			}

            return this.ProviderMethods.First(t => t.MethodName == methodName);
		}

		/// <summary>
		/// Returns a Type mapping based on the required name and creates one if it does not already exis.  
		/// </summary>
		public RestReturnType GetReturnTypeByName(string returnName)
		{
            // Return types are keyed by ReturnTypeName, not by the ReturnType format, so two names
            // can share one format.
            if (!ProviderReturnTypes.Any(t => t.ReturnTypeName == returnName))
			{
				RestReturnType returnType = new RestReturnType(this)
				{
					ReturnTypeName = returnName
				};

                this.ProviderReturnTypes.Add(returnType);
			}

            return this.ProviderReturnTypes.First(t => t.ReturnTypeName == returnName);
		}

		/// <summary>
		/// Returns a Group based on the required name, and creates one if it does not already exist.
		/// </summary>
		public RestProviderGroup GetGroupByName(string groupName)
		{
            // Only group names are matched. The new group starts with this provider set, which its
            // own CheckRequired needs.
            if (!ProviderGroups.Any(t => t.GroupName == groupName))
			{
				RestProviderGroup group = new RestProviderGroup(this)
				{
					GroupName = groupName
				};

				this.ProviderGroups.Add(group);
			}

            return this.ProviderGroups.First(t => t.GroupName == groupName);

		}

		/// <summary>
		/// Returns a Success Definition based on the required name, and creates one if it does not already exist.
		/// </summary>
		public RestSuccessDefinition GetDefinitionByName(string definitionName)
		{
            // The created definition has only its name and provider, so its CheckRequired still
            // fails until DefaultErrorMessage is set.
            if (!ProviderSuccessDefinitions.Any(t => t.DefinitionName == definitionName))
			{
				RestSuccessDefinition def = new RestSuccessDefinition(this)
				{
					DefinitionName = definitionName
				};

                this.ProviderSuccessDefinitions.Add(def);
			}

            return this.ProviderSuccessDefinitions.First(t => t.DefinitionName == definitionName);
		}
	}
}
