/*
 * Exposes the Dexterity table "SC_Map_Security" as a TableProxy with three typed fields. The table
 * is resolved lazily in WrappedTable, either at dictionary level when formName is null or from a
 * named form, and then cached. Clones and field properties all go through that getter.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
    public class ScMapSecurityTable : Microsoft.Dexterity.Bridge.TableProxy {
        private string formName;
        private static ScMapSecurityTable instance;
        private Microsoft.Dexterity.Bridge.Table wrappedTable;
        /// <summary>
        /// Returns a new proxy holding a clone of the wrapped table. Because wrappedTable is
        /// preset, the new proxy never performs a name lookup.
        /// </summary>
        public ScMapSecurityTable Clone() {
            ScMapSecurityTable retval = new ScMapSecurityTable();
            retval.wrappedTable = WrappedTable.Clone();
            return retval;
        }
        /// <summary>
        /// Like Clone(), but the table reference argument is passed on to the wrapped table's
        /// Clone.
        /// </summary>
        public ScMapSecurityTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg) {
            ScMapSecurityTable retval = new ScMapSecurityTable();
            retval.wrappedTable = WrappedTable.Clone(arg);
            return retval;
        }
        internal ScMapSecurityTable(string formName) {
            this.formName = formName;
        }
        private ScMapSecurityTable() {
        }
        protected override Microsoft.Dexterity.Bridge.Table WrappedTable {
            get {
                // The table is fetched only while wrappedTable is still null. After that, the
                // cached reference is returned.
                if ((object)wrappedTable == null) {
                    if (formName == null) {
                        wrappedTable = root.Dictionary.Tables["SC_Map_Security"];
                    } else {
                        wrappedTable = root.Dictionary.Forms[formName].Tables["SC_Map_Security"];
                    }
                }
                return wrappedTable;
            }
        }
        [System.CLSCompliant(false)]
        public static ScMapSecurityTable _Instance {
            get {
                if ((object)instance == null) {
                    instance = new ScMapSecurityTable();
                }
                return instance;
            }
        }
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("User ID")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> UserId {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(WrappedTable.Fields["User ID"]));
            }
        }
        /// <summary>
        /// CompanyId is a short column, unlike the string-typed UserId and SmartConnectMapId. Its
        /// cast needs FieldReadWrite&lt;short&gt;.
        /// </summary>
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Company ID")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<short> CompanyId {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<short>)(WrappedTable.Fields["Company ID"]));
            }
        }
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("SmartConnect Map ID")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> SmartConnectMapId {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(WrappedTable.Fields["SmartConnect Map ID"]));
            }
        }
    }
}
