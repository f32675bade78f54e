using System;
using System.Linq;
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine.Encryption;

namespace lanleRa.PelroTec.Engine
{
    [Serializable]
    [DataContract]
    public class FTPMaintenance : EntityBase
    {
        public FTPMaintenance()
        {
        }

        private string _name;
        private string _url;
        private string _userName;
        private string _password;
        private bool _useCredentials;

        #region Required Properties

        /// <summary>
        /// Gets or sets the 'FTP' 'Name' field data.
        /// </summary>
        [DataMember]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the 'FTP' 'Url' field data.
        /// </summary>
        [DataMember]
        public string Url
        {
            get { return _url; }
            set { _url = value; }
        }

        /// <summary>
        /// Gets or sets the 'FTP' 'UserName' field data.
        /// </summary>
        [DataMember]
        [Encryption]
        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        /// <summary>
        /// Gets or sets the 'FTP' 'Password' field data.
        /// </summary>
        [DataMember]
        [Encryption]
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        /// <summary>
        /// Gets or sets the 'FTP' 'UseCredentials' field data.
        /// </summary>
        [DataMember]
        public bool UseCredentials
        {
            get { return _useCredentials; }
            set { _useCredentials = value; }
        }


        #endregion

        #region EntityBase Methods

        /// <summary>
        /// This method is called when an instance of this EntityBase
        /// class is initialized and used to set up the default data
        /// for this instance.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _name = string.Empty;
            // The URL starts as the bare scheme prefix. _useCredentials is not reset here and
            // keeps the bool default of false.
            _url = "ftp://";
            _userName = string.Empty;
            _password = string.Empty;
        }

        /// <summary>
        /// This method is called when a save call is made
        /// to make sure that all required data has been supplied.
        /// </summary>
        public override bool CheckRequired()
        {
            // Only the empty string fails. A null name is not equal to string.Empty, so it passes
            // this check.
            return _name != string.Empty;
        }

        public static FTPMaintenance FindByName(string name)
        {
            try
            {
                // Single quotes are doubled because the name is formatted straight into an HQL
                // string literal, so Site 'A' becomes Site ''A''. A null name formats as nothing
                // and produces Name = ''.
                string safeName = name == null ? null : name.Replace("'", "''");
                return GetFirstByQuery<FTPMaintenance>(string.Format("from FTPMaintenance where Name = '{0}'", safeName));
            }
            catch
            {
                // Failures, including a malformed query, are passed on to the caller so they are
                // not mistaken for no match.
                throw;
            }
        }

        #endregion
    }
}
