/*
 * Holds one identifier with its selected value and default value as text, linked to its parent
 * UserWebFormOption, as an EntityBase entity whose public members are data-contract serialized.
 * The full constructor turns both values into text, so callers may pass any object.
 * HandleDerivedSetup resets the three strings to empty rather than null. CheckRequired accepts
 * every instance.
 */
using FluentNHibernate.Mapping;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Engine
{
    public class UserWebFormOptionDetail : EntityBase
    {
        private string _identifier;
        private string _value;
        private string _default;
        private UserWebFormOption _formOption;

        [DataMember]
        public virtual string Identifier
        {
            get { return _identifier; }
            set 
            {
                _identifier = value;
            }
        }

        [DataMember]
        public virtual string SelectedValue
        {
            get { return _value; }
            set 
            {
                _value = value;
            }
        }

        [DataMember]
        public virtual string DefaultValue
        {
            get { return _default; }
            set 
            {
                _default = value;
            }
        }

        [DataMember]
        public virtual UserWebFormOption UserWebFormOption
        {
            get { return _formOption; }
            set 
            { 
                _formOption = value; 
            }
        }

        public UserWebFormOptionDetail()
            : base()
        {
        }

        public UserWebFormOptionDetail(UserWebFormOption option)
            : base()
        {
            _formOption = option;
        }

        public UserWebFormOptionDetail(UserWebFormOption option, string ident, object val, object defaultValue)
            : base()
        {
            _formOption = option;
            _identifier = ident;
            // Both values are stored as their ToString text; a null val or defaultValue is kept as null.
            _value = val != null ? val.ToString() : null;
            _default = defaultValue != null ? defaultValue.ToString() : null;
        }

        #region Polymorphic User Functions

        public override void HandleDerivedSetup()
        {
            _identifier = string.Empty;
            _value = string.Empty;
            _default = string.Empty;
        }

        /// <summary>
        /// Always true, so no field of this class is treated as mandatory.
        /// </summary>
        public override bool CheckRequired()
        {
            return true;
        }

        #endregion

    }
}
