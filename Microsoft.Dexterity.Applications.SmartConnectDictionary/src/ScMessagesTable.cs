/*
 * Provides typed access to the Dexterity table "SC_Messages" with three fields. The wrapped Table
 * is found on the first read of WrappedTable, from the dictionary or from a named form, and then
 * reused. Clone copies go through that getter as well, and then carry a preset table of their own.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
    public class ScMessagesTable : Microsoft.Dexterity.Bridge.TableProxy {
        private string formName;
        private static ScMessagesTable instance;
        private Microsoft.Dexterity.Bridge.Table wrappedTable;
        /// <summary>
        /// The clone receives its table directly, so its own formName being null does not matter.
        /// </summary>
        public ScMessagesTable Clone() {
            ScMessagesTable retval = new ScMessagesTable();
            retval.wrappedTable = WrappedTable.Clone();
            return retval;
        }
        /// <summary>
        /// Passes the supplied table reference to the wrapped table's Clone.
        /// </summary>
        public ScMessagesTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg) {
            ScMessagesTable retval = new ScMessagesTable();
            retval.wrappedTable = WrappedTable.Clone(arg);
            return retval;
        }
        internal ScMessagesTable(string formName) {
            this.formName = formName;
        }
        private ScMessagesTable() {
        }
        protected override Microsoft.Dexterity.Bridge.Table WrappedTable {
            get {
                // Only the first read with an empty cache performs the lookup. The form branch
                // needs formName to name an existing form.
                if ((object)wrappedTable == null) {
                    if (formName == null) {
                        wrappedTable = root.Dictionary.Tables["SC_Messages"];
                    } else {
                        wrappedTable = root.Dictionary.Forms[formName].Tables["SC_Messages"];
                    }
                }
                return wrappedTable;
            }
        }
        [System.CLSCompliant(false)]
        public static ScMessagesTable _Instance {
            get {
                if ((object)instance == null) {
                    instance = new ScMessagesTable();
                }
                return instance;
            }
        }
        /// <summary>
        /// Each property casts the field to its column type: LanguageId is short, MessageId is int
        /// and LongMessage is string. A mismatched field type makes the cast throw.
        /// </summary>
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Language ID")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<short> LanguageId {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<short>)(WrappedTable.Fields["Language ID"]));
            }
        }
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Message ID")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<int> MessageId {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<int>)(WrappedTable.Fields["Message ID"]));
            }
        }
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Long Message")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> LongMessage {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(WrappedTable.Fields["Long Message"]));
            }
        }
    }
}
