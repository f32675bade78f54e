/*
 * Holds one fixed value that a REST method field can offer, with a text describing it and a flag
 * marking it as the default. The option points back to its field through RestMethodField.
 * HandleDerivedSetup resets the value, description and flag to empty or false, and leaves the
 * field link and Id alone. CheckRequired always returns true, so an option with an empty value
 * still counts as complete.
 */
using System;
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.REST
{
	/// <summary>
	/// A fixed value option for a given field on a REST method.  
	/// </summary>
	[DataContract]
	public class RestMethodFieldOption : EntityBase
	{
		#region - Class Variables -

		private RestMethodField _field;
		private Guid _id;
		private string _value;
		private string _description;
		private bool _isDefault;

        #endregion

        #region - Properties -

        /// <summary>
        /// The associated RestMethodField within a given RestMethod.
        /// </summary>
        [DataMember]
        public virtual RestMethodField RestMethodField
        {
            get { return _field; }
            set { _field = value; }
        }

        /// <summary>
        /// The unique ID for this Option.
        /// </summary>
        [DataMember]
		public virtual Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// The fixed value that we would like to offer.  If IsDefault == TRUE, this is the default fixed value on the field.
        /// </summary>
        [DataMember]
		public virtual string OptionValue
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// A description of what the fixed value does.
        /// </summary>
        [DataMember]
		public virtual string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        /// <summary>
        /// If TRUE, this fixed value is the default option when not set.  
        /// </summary>
        [DataMember]
		public virtual bool IsDefault
        {
            get { return _isDefault; }
            set { _isDefault = value; }
        }

        #endregion

        #region - Constructors -

        public RestMethodFieldOption()
        { }

        /// <summary>
        /// Copies the four arguments into their fields without any checks. Id stays at its default
        /// value, and a null field or value is stored as given.
        /// </summary>
        public RestMethodFieldOption(RestMethodField field, string value, string description, bool isdefault)
        {
            _field = field;
            _value = value;
            _description = description;
            _isDefault = isdefault;
        }

        #endregion

        #region - Methods -

        public override void HandleDerivedSetup()
        {
            // Empty strings rather than null, so readers of OptionValue and Description get a
            // non-null string after setup.
            _value = string.Empty;
            _description = string.Empty;
            _isDefault = false;
        }

        public override bool CheckRequired()
        {
            return true;
        }

        #endregion
    }
}
