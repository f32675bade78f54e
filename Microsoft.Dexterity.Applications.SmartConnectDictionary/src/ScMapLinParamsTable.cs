/*
 * Wraps the Dexterity table "SC_Map_LIN_Params" as a typed TableProxy. The wrapped Table comes
 * either from the dictionary, when formName is null, or from the form named by formName. It is
 * looked up once, when WrappedTable is first read, and kept for later calls. Each of the nine
 * field properties returns the bridge field object for one column, cast to that column's value
 * type, by going through that getter.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
    public class ScMapLinParamsTable : Microsoft.Dexterity.Bridge.TableProxy {
        private string formName;
        private static ScMapLinParamsTable instance;
        private Microsoft.Dexterity.Bridge.Table wrappedTable;
        /// <summary>
        /// Creates a proxy with no form name and gives it a clone of the resolved wrapped table.
        /// Because wrappedTable is already set, the copy's WrappedTable getter returns that clone
        /// and never reads formName.
        /// </summary>
        public ScMapLinParamsTable Clone() {
            ScMapLinParamsTable retval = new ScMapLinParamsTable();
            retval.wrappedTable = WrappedTable.Clone();
            return retval;
        }
        /// <summary>
        /// Same as the parameterless Clone, but the clone of the wrapped table is made from the
        /// supplied table reference.
        /// </summary>
        public ScMapLinParamsTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg) {
            ScMapLinParamsTable retval = new ScMapLinParamsTable();
            retval.wrappedTable = WrappedTable.Clone(arg);
            return retval;
        }
        /// <summary>
        /// A form-bound proxy. A null formName falls back to the dictionary-level table in
        /// WrappedTable.
        /// </summary>
        internal ScMapLinParamsTable(string formName) {
            this.formName = formName;
        }
        /// <summary>
        /// Leaves formName null. It is used by _Instance and by both Clone overloads, and the Clone
        /// overloads set wrappedTable straight away.
        /// </summary>
        private ScMapLinParamsTable() {
        }
        protected override Microsoft.Dexterity.Bridge.Table WrappedTable {
            get {
                // The object cast keeps the test a reference comparison. The lookup below runs
                // only while nothing has been cached yet.
                if ((object)wrappedTable == null) {
                    if (formName == null) {
                        // A null formName selects the table defined at dictionary level.
                        wrappedTable = root.Dictionary.Tables["SC_Map_LIN_Params"];
                    } else {
                        // Otherwise the table is taken from the named form's own table collection.
                        wrappedTable = root.Dictionary.Forms[formName].Tables["SC_Map_LIN_Params"];
                    }
                }
                return wrappedTable;
            }
        }
        [System.CLSCompliant(false)]
        public static ScMapLinParamsTable _Instance {
            get {
                if ((object)instance == null) {
                    instance = new ScMapLinParamsTable();
                }
                return instance;
            }
        }
        /// <summary>
        /// The string in Fields[...] has to match the OriginalNameAttribute name exactly, including
        /// spaces and case.
        /// </summary>
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("SmartConnect Map ID")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> SmartConnectMapId {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(WrappedTable.Fields["SmartConnect Map ID"]));
            }
        }
        /// <summary>
        /// NodeNumber, ParameterNumber and FieldType are int columns and cast to
        /// FieldReadWrite&lt;int&gt;. The other columns here are string or bool.
        /// </summary>
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Node Number")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<int> NodeNumber {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<int>)(WrappedTable.Fields["Node Number"]));
            }
        }
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Node Tech Name")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> NodeTechName {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(WrappedTable.Fields["Node Tech Name"]));
            }
        }
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Parameter Number")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<int> ParameterNumber {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<int>)(WrappedTable.Fields["Parameter Number"]));
            }
        }
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Type String")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> TypeString {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(WrappedTable.Fields["Type String"]));
            }
        }
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Parameter Tech Name")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> ParameterTechName {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(WrappedTable.Fields["Parameter Tech Name"]));
            }
        }
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Field Type")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<int> FieldType {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<int>)(WrappedTable.Fields["Field Type"]));
            }
        }
        /// <summary>
        /// "Column Name" also appears, as a string field, on ScMapLinColumnsTable. Each proxy reads
        /// it from its own wrapped table.
        /// </summary>
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Column Name")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> ColumnName {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(WrappedTable.Fields["Column Name"]));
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
