using System;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// This class represents a registration record.
    /// </summary>
    [DataContract]
    public class lanleRaRegistration
    {
        /// <summary>
        /// The site name
        /// </summary>
        private string _siteName;

        /// <summary>
        /// The expiry date
        /// </summary>
        private DateTime? _expiryDate;

        /// <summary>
        /// The users
        /// </summary>
        private int _users;

        /// <summary>
        /// The option code
        /// </summary>
        private int _optionCode;

        /// <summary>
        /// Gets or sets the name of the site.
        /// </summary>
        /// <value>The name of the site.</value>
        [DataMember]
        public string SiteName
        {
            get { return _siteName; }
            set { _siteName = value; }
        }

        /// <summary>
        /// Gets or sets the expiry date.
        /// </summary>
        /// <value>The expiry date.</value>
        [DataMember]
        public DateTime? ExpiryDate
        {
            get { return _expiryDate; }
            set { _expiryDate = value; }
        }

        /// <summary>
        /// Gets or sets the users.
        /// </summary>
        /// <value>The users.</value>
        [DataMember]
        public int Users
        {
            get { return _users; }
            set { _users = value; }
        }

        /// <summary>
        /// Gets or sets the option code.
        /// </summary>
        /// <value>The option code.</value>
        [DataMember]
        public int OptionCode
        {
            get { return _optionCode; }
            set { _optionCode = value; }
        }
    }
}
