/*
 * Holds one success rule of a parent RestSuccessDefinition: a switch for whether to compare the
 * response status code, the code that counts as success, and outcome fields (WasSuccessful,
 * ErrorMessage) plus a custom success Message. Every property is virtual and marked DataMember, so
 * the whole item, outcome fields included, travels with serialization. Neither constructor assigns
 * the rule defaults. HandleDerivedSetup sets them, so until it runs, StatusCode holds the enum's
 * zero value rather than OK.
 */
using System;
using System.Net;
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;
using DevExpress.Utils;

namespace lanleRa.PelroTec.Connectors.REST
{
    [DataContract]
    public class RestSuccessDefinitionItem : EntityBase
    {
        #region Data Members

        /// <summary>
        /// Member Data for Id
        /// </summary>
        private Guid _id;

        /// <summary>
        /// Member Data for RestSuccessDefinition
        /// </summary>
        private RestSuccessDefinition _definition;

        /// <summary>
        /// Member data for CheckStatus
        /// </summary>
        private bool _checkStatus;

        /// <summary>
        /// StatusCode to check for
        /// </summary>
        private HttpStatusCode _statusCode;

        /// <summary>
        /// Was a success result found..
        /// </summary>
        private bool _wasSuccessful;

        /// <summary>
        /// Indicates why a unsuccesfull response contained the wrong code.
        /// </summary>
        private string _errorMessage;

        /// <summary>
        /// Message to return upon full success
        /// </summary>
        private string _message;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the Id
        /// </summary>
        [DataMember]
        public virtual Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Gets or sets the RestSuccessDefinition
        /// </summary>
        [DataMember]
        public virtual RestSuccessDefinition RestSuccessDefinition
        {
            // Back-reference to the owning definition. It is set by the second constructor or by
            // this setter, and it stays null after the parameterless constructor until assigned.
            get { return _definition; }
            set { _definition = value; }
        }

        /// <summary>
        /// Gets or sets the CheckStatus
        /// </summary>
        [DataMember]
        public virtual bool CheckStatus
        {
            get { return _checkStatus; }
            set { _checkStatus = value; }
        }

        /// <summary>
        /// Gets or sets the Success Status
        /// </summary>
        [DataMember]
        public virtual HttpStatusCode StatusCode
        {
            get { return _statusCode; }
            set { _statusCode = value; }
        }

        /// <summary>
        /// Gets or sets if Success was found
        /// </summary>
        [DataMember]
        public virtual bool WasSuccessful
        {
            // This is a result value stored next to the rule settings. HandleDerivedSetup resets
            // it to false, and nothing in this class sets it true.
            get { return _wasSuccessful; }
            set { _wasSuccessful = value; }
        }

        /// <summary>
        /// Gets or sets the ErrorMessage
        /// </summary>
        [DataMember]
        public virtual string ErrorMessage
        {
            get { return _errorMessage; }
            set { _errorMessage = value; }
        }

        /// <summary>
        /// Gets or sets the custom message to return when successful.
        /// </summary>
        [DataMember]
        public virtual string Message
        {
            get { return _message; }
            set { _message = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="RestSuccessDefinitionItem"/> class.
        /// </summary>
        public RestSuccessDefinitionItem()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RestSuccessDefinitionItem"/> class.
        /// </summary>
        public RestSuccessDefinitionItem(RestSuccessDefinition definition)
        {
            // Only the parent link is stored here. CheckStatus, StatusCode and the message fields
            // keep their language defaults (false, zero, null) until HandleDerivedSetup runs.
            _definition = definition;
        }

        #endregion

        #region Base Overrides

        /// <summary>
        /// Handles the derived setup.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            // 200 OK becomes the default success code. Because CheckStatus is set to false on the
            // next line, the comparison starts disabled.
            _statusCode = HttpStatusCode.OK;
            _checkStatus = false;
            _wasSuccessful = false;
            // ErrorMessage starts as an empty string, not null. Message is not touched here and
            // stays null unless it is set.
            _errorMessage = string.Empty;
        }

        public override bool CheckRequired()
        {
            // Always reports the item as complete, because no property is validated here.
            return true;
        }

        #endregion
    }
}
