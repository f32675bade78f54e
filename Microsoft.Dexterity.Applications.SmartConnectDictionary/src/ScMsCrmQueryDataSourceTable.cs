/*
 * Wraps the Dexterity table "SC_MsCrmQueryDataSource" as a TableProxy with three string fields.
 * The underlying Table is resolved on the first read of WrappedTable, either from the dictionary
 * or from the form named in formName, and then cached. Field access and cloning both rely on that
 * getter.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
    public class ScMsCrmQueryDataSourceTable : Microsoft.Dexterity.Bridge.TableProxy {
        private string formName;
        private static ScMsCrmQueryDataSourceTable instance;
        private Microsoft.Dexterity.Bridge.Table wrappedTable;
        /// <summary>
        /// The new proxy gets a clone of the resolved table rather than a form name, so its getter
        /// returns that clone straight away.
        /// </summary>
        public ScMsCrmQueryDataSourceTable Clone() {
            ScMsCrmQueryDataSourceTable retval = new ScMsCrmQueryDataSourceTable();
            retval.wrappedTable = WrappedTable.Clone();
            return retval;
        }
        /// <summary>
        /// Same as Clone(), with the table reference forwarded to the wrapped table's Clone.
        /// </summary>
        public ScMsCrmQueryDataSourceTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg) {
            ScMsCrmQueryDataSourceTable retval = new ScMsCrmQueryDataSourceTable();
            retval.wrappedTable = WrappedTable.Clone(arg);
            return retval;
        }
        internal ScMsCrmQueryDataSourceTable(string formName) {
            this.formName = formName;
        }
        private ScMsCrmQueryDataSourceTable() {
        }
        protected override Microsoft.Dexterity.Bridge.Table WrappedTable {
            get {
                // Lookup happens only while the cache is empty. With formName null, the
                // dictionary-level table is used.
                if ((object)wrappedTable == null) {
                    if (formName == null) {
                        wrappedTable = root.Dictionary.Tables["SC_MsCrmQueryDataSource"];
                    } else {
                        wrappedTable = root.Dictionary.Forms[formName].Tables["SC_MsCrmQueryDataSource"];
                    }
                }
                return wrappedTable;
            }
        }
        [System.CLSCompliant(false)]
        public static ScMsCrmQueryDataSourceTable _Instance {
            get {
                if ((object)instance == null) {
                    instance = new ScMsCrmQueryDataSourceTable();
                }
                return instance;
            }
        }
        /// <summary>
        /// All three fields are strings, so each cast is to FieldReadWrite&lt;string&gt;. The field
        /// names are passed without spaces, exactly as in OriginalNameAttribute.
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
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("QueryString")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> QueryString {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(WrappedTable.Fields["QueryString"]));
            }
        }
    }
}
