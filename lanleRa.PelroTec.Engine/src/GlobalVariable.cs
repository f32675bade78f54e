/*
 * Persists a named variable with a plain value, an encrypted value, and flags for system, user and
 * secure use. Value and EncryptedValue never hand out or store null, because both turn null into
 * an empty string. FindByName returns the first row matching a name, with single quotes doubled,
 * and returns null both when nothing matches and when the query fails.
 */
using System;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Engine {
    /// <summary>
    /// This entity is used to map global_variable classes to the database.
    /// </summary>
    [DataContract, Serializable]
    public class GlobalVariable : EntityBase {
        #region Private Fields
        private Guid _id;
        private string _name;
        private Boolean _isSystem;
        private Boolean _isUser;
        private string _value;
        private string _encryptedValue;
        private bool _isSecure;
        #endregion

        #region Public Properties
        [DataMember]
        public virtual Guid Id {
            get { return _id; }
            set { _id = value; }
        }
        [DataMember]
        public virtual string Name {
            get { return _name; }
            set { _name = value; }
        }
        [DataMember]
        public virtual Boolean IsSystem {
            get { return _isSystem; }
            set { _isSystem = value; }
        }
        [DataMember]
        public virtual Boolean IsUser {
            get { return _isUser; }
            set { _isUser = value; }
        }
        [DataMember]
        public virtual bool IsSecure
        {
            get { return _isSecure; }
            set {_isSecure = value; }
        }
        [DataMember]
        public virtual string Value {
            get { return _value ?? string.Empty; }
            // A null assignment is stored as an empty string, so callers can test with a plain
            // emptiness check.
            set { _value = value ?? string.Empty; }
        }
        [lanleRa.PelroTec.Engine.Encryption.Encryption]
        [DataMember]
        public virtual string EncryptedValue {
            get { return _encryptedValue ?? string.Empty; }
            set { _encryptedValue = value ?? string.Empty; }
        }
        #endregion

        #region Constructors
        public GlobalVariable() { }
        #endregion

        #region Base Settings
        /// <summary>
        /// A reset produces a user variable, not a system one, named "GBL_"; IsSecure and
        /// EncryptedValue are left as they were.
        /// </summary>
        public override void HandleDerivedSetup() {
            _name = "GBL_";
            _isSystem = false;
            _isUser = true;
            _value = String.Empty;
        }

        /// <summary>
        /// Rejects only an exact empty name; a null _name passes, because null is not equal to
        /// String.Empty.
        /// </summary>
        public override bool CheckRequired() {
            return _name != String.Empty;
        }
        #endregion

        #region Class Methods
        /// <summary>
        /// When several rows share a name, the first one the query yields is returned; "O'Brien" is
        /// searched as "O''Brien".
        /// </summary>
        public static GlobalVariable FindByName(string name) {
            try {
                return GetFirstByQuery<GlobalVariable>(
                    String.Format("from GlobalVariable where Name = '{0}'", (name ?? string.Empty).Replace("'", "''")));
            }
            catch {
                return null;
            }
        }


        #endregion
    }
}
