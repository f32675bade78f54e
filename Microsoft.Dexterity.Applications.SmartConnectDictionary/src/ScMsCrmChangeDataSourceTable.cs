/*
 * Maps the Dexterity table "SC_MsCRMChangeDataSource" onto typed properties through TableProxy.
 * WrappedTable looks the table up once, in the dictionary when formName is null or in the named
 * form otherwise, and caches it. Every field property and clone depends on that getter. Unlike
 * most of the other tables here, the field names contain no spaces.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
    public class ScMsCrmChangeDataSourceTable : Microsoft.Dexterity.Bridge.TableProxy {
        private string formName;
        private static ScMsCrmChangeDataSourceTable instance;
        private Microsoft.Dexterity.Bridge.Table wrappedTable;
        /// <summary>
        /// Builds a copy whose wrappedTable is the clone of this proxy's table. The name lookup in
        /// WrappedTable is never run for the copy.
        /// </summary>
        public ScMsCrmChangeDataSourceTable Clone() {
            ScMsCrmChangeDataSourceTable retval = new ScMsCrmChangeDataSourceTable();
            retval.wrappedTable = WrappedTable.Clone();
            return retval;
        }
        /// <summary>
        /// Variant that hands the given table reference to the wrapped table's Clone.
        /// </summary>
        public ScMsCrmChangeDataSourceTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg) {
            ScMsCrmChangeDataSourceTable retval = new ScMsCrmChangeDataSourceTable();
            retval.wrappedTable = WrappedTable.Clone(arg);
            return retval;
        }
        /// <summary>
        /// Binds the proxy to a form by name. The name is used only when WrappedTable first
        /// resolves the table.
        /// </summary>
        internal ScMsCrmChangeDataSourceTable(string formName) {
            this.formName = formName;
        }
        private ScMsCrmChangeDataSourceTable() {
        }
        protected override Microsoft.Dexterity.Bridge.Table WrappedTable {
            get {
                // The reference check on object means that once a table is stored, later reads
                // return it without another lookup.
                if ((object)wrappedTable == null) {
                    if (formName == null) {
                        wrappedTable = root.Dictionary.Tables["SC_MsCRMChangeDataSource"];
                    } else {
                        wrappedTable = root.Dictionary.Forms[formName].Tables["SC_MsCRMChangeDataSource"];
                    }
                }
                return wrappedTable;
            }
        }
        [System.CLSCompliant(false)]
        public static ScMsCrmChangeDataSourceTable _Instance {
            get {
                if ((object)instance == null) {
                    instance = new ScMsCrmChangeDataSourceTable();
                }
                return instance;
            }
        }
        /// <summary>
        /// Field names are passed exactly as in OriginalNameAttribute, written without spaces, so
        /// the Fields lookup must use that spelling.
        /// </summary>
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("MapId")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> MapId {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(WrappedTable.Fields["MapId"]));
            }
        }
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Organisation")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> Organisation {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(WrappedTable.Fields["Organisation"]));
            }
        }
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("EntityTechnicalName")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> EntityTechnicalName {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(WrappedTable.Fields["EntityTechnicalName"]));
            }
        }
        /// <summary>
        /// Enabled, ForCreate, ForDelete and ForUpdate are all bool columns and cast to
        /// FieldReadWrite&lt;bool&gt;.
        /// </summary>
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Enabled")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<bool> Enabled {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<bool>)(WrappedTable.Fields["Enabled"]));
            }
        }
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("ForCreate")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<bool> ForCreate {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<bool>)(WrappedTable.Fields["ForCreate"]));
            }
        }
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("ForDelete")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<bool> ForDelete {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<bool>)(WrappedTable.Fields["ForDelete"]));
            }
        }
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("ForUpdate")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<bool> ForUpdate {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<bool>)(WrappedTable.Fields["ForUpdate"]));
            }
        }
        /// <summary>
        /// QueryString is a string column. The table named in QueryDataSourceTable has a field with
        /// the same name.
        /// </summary>
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("QueryString")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> QueryString {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(WrappedTable.Fields["QueryString"]));
            }
        }
    }
}
