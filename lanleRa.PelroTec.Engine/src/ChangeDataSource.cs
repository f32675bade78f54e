#region Using Directives

using System;
using System.Xml.Serialization;

#endregion

namespace lanleRa.PelroTec.Engine {
    /// <summary>
    /// Abstract base class for all change datasources
    /// </summary>
    public abstract class ChangeDataSource : DataSource {
        // Local fields
        private Map _parent;
        private bool _forCreate, _forDelete, _forUpdate, _enabled;
        private string _entityTechnicalName, _entityDescription;
        
        // ADO.NET methods
        public abstract string KeyUpdateField();
        public abstract void UpdateSource(bool isSuccessful, string value);
        
        // Database methods
        public abstract string TrackTableName();
        public abstract bool TrackTableExists();
        public abstract bool TriggerExists(string triggerName);
        
        // Accessor methods
        [XmlIgnore]
        public Map Parent { get { return _parent; } set { _parent = value; } }
        public bool ForUpdate { get { return _forUpdate; } set { _forUpdate = value; } }
        public bool ForDelete { get { return _forDelete; } set { _forDelete = value; } }
        public bool ForCreate { get { return _forCreate; } set { _forCreate = value; } }
        public bool Enabled { get { return _enabled; } set { _enabled = value; } }
        public string EntityDescription { get { return _entityDescription; } set { _entityDescription = value; } }
        public string EntityTechnicalName {
            get { return _entityTechnicalName; }
            set {
                _entityTechnicalName = value;
                // Fill in a default query only for a new record whose query is still empty, so an
                // existing or user-entered query is never overwritten; a null query string is also
                // left as it is.
                if (!DisplayingExistingRecord && (QueryString == string.Empty)) {
                    QueryString = HandleDefaultQueryString();
                }
            }
        }
        
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dataHelper">Data helper</param>
        /// <param name="languageId">Language id</param>
        public ChangeDataSource(DataHelper dataHelper, int languageId) : base(dataHelper, languageId) { }

        /// <summary>
        /// Parameterless constructor for serialisation
        /// </summary>
        public ChangeDataSource() { }
        
        /// <summary>
        /// Handles any setup required for derived classes
        /// </summary>
        public override void HandleDerivedSetup() {
            _entityDescription = string.Empty;
            // Assigned through the field rather than the property, so clearing the name does not
            // trigger the default query string logic.
            _entityTechnicalName = string.Empty;
            _forCreate = false;
            _forDelete = false;
            _forUpdate = false;
            _enabled = false;
            
            base.HandleDerivedSetup();
        }
        
        /// <summary>
        /// Checks to see whether a key update field is found in the parent map, and adds one if not
        /// </summary>
        /// <returns>true if a key update field was added to the parent map, otherwise false</returns>
        public bool CheckAddKeyUpdateField() {
            // Check that the parent map has a key update field
            foreach (KeyField field in _parent.KeyFields) {
                // Only the stored column name is trimmed, and the comparison is case-sensitive, so
                // "Key " matches "Key" but "key" does not.
                if (field.ColumnName.Trim() == KeyUpdateField()) {
                    return false;
                }
            }
            
            // If no key update field is present in the parent map, create one
            _parent.AddKeyField(KeyUpdateField());
            // Returning true tells the caller the parent map now has one more key field.
            return true;
        }
    }
}
