/*
 * Holds a named rule set that decides from an HTTP status code whether a provider call succeeded,
 * plus a default error message. Items are kept one per status code: SetRestDefinitionItem adds an
 * item only when no item with that code exists, and ClearRestDefinitionItems empties the set so it
 * can be rebuilt. CheckRequired demands both a name and a default error message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using lanleRa.PelroTec.Engine;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Connectors.REST
{
    /// <summary>
    /// Defines the rule of success for a given REST Provider.
    /// 
    /// A collection of RestSuccessItems define the criteria for failure and success. 
    /// </summary>
	[DataContract]
	public class RestSuccessDefinition : EntityBase
    {
        #region - Variables -

        private Guid _id;
        private string _definitionName;
        private RestProvider _provider;
        private string _defaultError;
        private IList<RestSuccessDefinitionItem> _items;

        #region - Properties - 

        [DataMember]
        public virtual Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [DataMember]
        public virtual string DefinitionName
        {
            get { return _definitionName; }
            set { _definitionName = value; }
        }

        [DataMember]
        public virtual RestProvider RestProvider
        {
            get { return _provider; }
            set { _provider = value; }
        }

        /// <summary>
        /// Defines the response status items that are valid.
        /// </summary>
        [DataMember]
        public IList<RestSuccessDefinitionItem> RestSuccessDefinitionItems
        {
            get { return _items; }
            set { _items = value; }
        }

        [DataMember]
        public string DefaultErrorMessage
        {
            get { return _defaultError; }
            set { _defaultError = value; }
        }

        #endregion
        #endregion

        #region - Constructors -

        public RestSuccessDefinition()
            : base()
        { }

        public RestSuccessDefinition(RestProvider provider) : base()
        {
            _provider = provider;
        }

        #endregion

        #region - Methods - 

        public override void HandleDerivedSetup()
        {
            _definitionName = String.Empty;
            _items = new List<RestSuccessDefinitionItem>();
            _defaultError = String.Empty;
        }

        public override bool CheckRequired()
        {
            return (!String.IsNullOrEmpty(_definitionName)
                && !String.IsNullOrEmpty(_defaultError));
        }


        /// <summary>
        /// If the provided status code (with formatting rules) doesn't already exist, 
        /// add this RestSuccess item to the list of success items. 
        /// </summary>
        public void SetRestDefinitionItem(bool checkStatus,
            HttpStatusCode statusCode, bool successful, string error, string message)
        {
            // Duplicate codes are ignored silently, so the first item for a code wins: calling
            // with 404 as a failure and then with 404 as a success keeps the failure. An empty
            // list lets any code through.
            if (RestSuccessDefinitionItems.All(x => x.StatusCode != statusCode))
            {
                // Adds to the backing field, which is the same list the property returns. The item
                // is linked back to this definition through its constructor.
                this._items.Add(new RestSuccessDefinitionItem(this)
                {
                    CheckStatus = checkStatus,
                    ErrorMessage = error, 
                    StatusCode = statusCode,
                    WasSuccessful = successful,
                    Message = message
                });
            }
        }

        public void ClearRestDefinitionItems()
        {
            // Assigns a new list instead of clearing the old one, so a reference taken earlier
            // from RestSuccessDefinitionItems still holds the old items.
            this._items = new List<RestSuccessDefinitionItem>();
        }


        /// <summary>
        /// Changes only the default error message; the name and items stay as they are.
        /// </summary>
        public void UpdateDefinition(string error)
        {
            _defaultError = error;
        }
        #endregion
    }
}
