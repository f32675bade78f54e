/*
 * Stores one user's saved options for one web form: the form name, the owning user and a list of
 * detail rows.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Engine
{
    public class UserWebFormOption : EntityBase
    {
        private Guid _id;
        private string _formName;
        private User _user;
        private IList<UserWebFormOptionDetail> _formDetails;

        [DataMember]
        public virtual Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [DataMember]
        public virtual string FormName
        {
            get { return _formName; }
            set { _formName = value; }
        }

        [DataMember]
        public virtual User User
        {
            get { return _user; }
            set { _user = value; }
        }

        [DataMember]
        public virtual IList<UserWebFormOptionDetail> FormOptionDetails
        {
            get { return _formDetails; }
            set { _formDetails = value; }
        }

        public UserWebFormOption()
        {

        }

        /// <summary>
        /// Sets only the name and the user. The details list is not created here;
        /// HandleDerivedSetup is what gives it an empty list.
        /// </summary>
        public UserWebFormOption(string formName, User user)
        {
            _formName = formName;
            _user = user;
        }

        public override void HandleDerivedSetup()
        {
            _formName = string.Empty;
            _formDetails = new List<UserWebFormOptionDetail>();
        }

        /// <summary>
        /// Only the exact empty string fails, so a null form name passes this check.
        /// </summary>
        public override bool CheckRequired()
        {
            return _formName != string.Empty;
        }
    }
}
