/*
 * Gives typed access to the Dexterity table "SC_Map_LIN_Columns" through the bridge's TableProxy
 * base. A proxy points either at the dictionary-level table (the shared _Instance, or any proxy
 * whose formName is null) or at that table as attached to a named form. The WrappedTable getter
 * resolves the table on first use and caches it. Every field property and both Clone overloads
 * read through that getter, so none of them needs a separate setup call.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
    public class ScMapLinColumnsTable : Microsoft.Dexterity.Bridge.TableProxy {
        private string formName;
        private static ScMapLinColumnsTable instance;
        private Microsoft.Dexterity.Bridge.Table wrappedTable;
        /// <summary>
        /// The copy is built with the private constructor and given the wrapped table's own clone
        /// directly, so it never runs the name lookup in WrappedTable. Reading WrappedTable here
        /// resolves this proxy's table first if that has not happened yet.
        /// </summary>
        public ScMapLinColumnsTable Clone() {
            ScMapLinColumnsTable retval = new ScMapLinColumnsTable();
            retval.wrappedTable = WrappedTable.Clone();
            return retval;
        }
        /// <summary>
        /// Works like the parameterless Clone, except that the given table reference is passed on
        /// to the wrapped table's Clone.
        /// </summary>
        public ScMapLinColumnsTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg) {
            ScMapLinColumnsTable retval = new ScMapLinColumnsTable();
            retval.wrappedTable = WrappedTable.Clone(arg);
            return retval;
        }
        /// <summary>
        /// Internal, so only code in this assembly can bind a proxy to a form. Passing null gives
        /// the same dictionary-level lookup as the private constructor.
        /// </summary>
        internal ScMapLinColumnsTable(string formName) {
            this.formName = formName;
        }
        private ScMapLinColumnsTable() {
        }
        protected override Microsoft.Dexterity.Bridge.Table WrappedTable {
            get {
                // The cast to object makes this a plain reference check, so no == operator defined
                // for Table takes part. Once a table is stored, later calls skip the lookup.
                if ((object)wrappedTable == null) {
                    if (formName == null) {
                        wrappedTable = root.Dictionary.Tables["SC_Map_LIN_Columns"];
                    } else {
                        wrappedTable = root.Dictionary.Forms[formName].Tables["SC_Map_LIN_Columns"];
                    }
                }
                return wrappedTable;
            }
        }
        [System.CLSCompliant(false)]
        public static ScMapLinColumnsTable _Instance {
            get {
                if ((object)instance == null) {
                    instance = new ScMapLinColumnsTable();
                }
                return instance;
            }
        }
        /// <summary>
        /// Each field property looks up Fields by the name in its OriginalNameAttribute and casts
        /// the result to FieldReadWrite of the column's type. If the bridge field has a different
        /// type, the cast throws InvalidCastException.
        /// </summary>
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("SmartConnect Map ID")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> SmartConnectMapId {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(WrappedTable.Fields["SmartConnect Map ID"]));
            }
        }
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Node Number")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<int> NodeNumber {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<int>)(WrappedTable.Fields["Node Number"]));
            }
        }
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Column Name")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> ColumnName {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(WrappedTable.Fields["Column Name"]));
            }
        }
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Column Type")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<short> ColumnType {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<short>)(WrappedTable.Fields["Column Type"]));
            }
        }
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Column Function")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<short> ColumnFunction {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<short>)(WrappedTable.Fields["Column Function"]));
            }
        }
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Grouped")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<bool> Grouped {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<bool>)(WrappedTable.Fields["Grouped"]));
            }
        }
    }
}
