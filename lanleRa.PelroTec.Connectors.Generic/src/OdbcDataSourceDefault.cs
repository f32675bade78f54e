/*
 * Holds one default ODBC data source entry with a name, connection string and description
 * persisted as data-contract members. A display property derives a masked copy of the connection
 * string, while setup, validation and save keep all three fields as strings, never null after
 * setup.
 */
using System;
using System.Runtime.Serialization;

using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Encryption;

namespace lanleRa.PelroTec.Connectors.Generic
{
    [DataContractAttribute]
    public class OdbcDataSourceDefault : EntityBase
    {
        private const string SQL_SYNTAX = "DRIVER=SQL";
        private const string ORACLE_SYNTAX1 = "DRIVER=Microsoft ODBC for Oracle";
        private const string ORACLE_SYNTAX2 = "DRIVER=Microsoft ODBC Driver for Oracle";
        private const string MY_SQL_SYTAX = "DRIVER=mySQL";

        #region - Persisted Properties -

        private string _name;
       
        [DataMemberAttribute()]
        public virtual string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        private string _connectionString;

        [DataMemberAttribute()]
        [Encryption()]
        public virtual string ConnectionString
        {
            get
            {
                return _connectionString;
            }
            set
            {
                 _connectionString = value;
             }
         }

        /// <summary>
        /// Masks PASSWORD, then PWD, then UID, on a local copy, so the stored value never changes. Example:
        /// for "DSN=a;UID=bob;PWD=pw;", PWD is found at 14, the first 18 characters through "PWD="
        /// are kept and "pw" becomes "xxx"; UID at 6 then gives "DSN=a;UID=xxx;PWD=xxx;".
        /// </summary>
        public string ConnectionStringDisplay
        {
            get
            {
                if (string.IsNullOrEmpty(ConnectionString))
                {
                    return string.Empty;
                }

                String connection = ConnectionString;

                BlockConnectionComponent("PASSWORD");
                BlockConnectionComponent("PWD");
                BlockConnectionComponent("UID");

                return connection;

                void BlockConnectionComponent(String component)
                {
                    // Matching ignores case, and only the first occurrence of the component is
                    // masked.
                    int pwdIndex = connection.IndexOf(component, StringComparison.OrdinalIgnoreCase);
                    if (pwdIndex != -1)
                    {
                        // The key and one separator such as "=" are kept.
                        int keyEnd = Math.Min(pwdIndex + component.Length + 1, connection.Length);
                        string firstHalf = connection.Substring(0, keyEnd);
                        string password = connection.Substring(keyEnd, connection.Length - keyEnd);
                        int fromIndexOf = password.IndexOf(";");
                        // With no following semicolon the value runs to the end, so everything
                        // after the key is replaced.
                        if (fromIndexOf == -1)
                        {
                            connection = firstHalf + "xxx";
                            return;
                        }
                        connection = firstHalf + "xxx" + password.Substring(fromIndexOf, password.Length - fromIndexOf);
                    }
                }
            }
        }

        private string _description;

        [DataMemberAttribute()]
        public virtual string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
            }
        }
        #endregion


        #region - Constructors -

        public OdbcDataSourceDefault() { }

        #endregion

        #region - Overrides Methods -

        public override void HandleDerivedSetup()
        {
            _name = string.Empty;
            _connectionString = string.Empty;
            _description = string.Empty;
        }

        public override bool CheckRequired()
        {
            // Only the connection string is required; an empty name or description still passes.
            return !(string.IsNullOrEmpty(_connectionString));
        }
                
        public override bool Save()
        {
            // Turning a null description into an empty string keeps the saved value non-null,
            // matching what setup assigns.
            if(string.IsNullOrEmpty(_description))
            {
                _description =string.Empty;
            }
            return base.Save();
        }

        #endregion

    }
}
