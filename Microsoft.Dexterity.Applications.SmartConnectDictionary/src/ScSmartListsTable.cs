/*
 * Exposes the "SC_SmartLists" dictionary table through typed field properties backed by a lazily
 * resolved table. The table is looked up the first time WrappedTable is read, either in the
 * dictionary or in the form named by formName, and is then reused. _Instance shares one
 * dictionary-level proxy, and each Clone gives a new proxy holding its own table copy.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    public class ScSmartListsTable : Microsoft.Dexterity.Bridge.TableProxy
    {
        private string formName;

        private static ScSmartListsTable instance;

        private Microsoft.Dexterity.Bridge.Table wrappedTable;

        /// <summary>
        /// The new proxy's wrappedTable is filled directly, so the clone skips the name lookup even
        /// though its formName is null.
        /// </summary>
        public ScSmartListsTable Clone() { ScSmartListsTable arg = new ScSmartListsTable(); arg.wrappedTable = WrappedTable.Clone(); return arg; }

        ///<param name="arg">Field value that specifies the Table.</param>
        public ScSmartListsTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg) { ScSmartListsTable tableClone = new ScSmartListsTable(); tableClone.wrappedTable = WrappedTable.Clone(arg); return tableClone; }

        internal ScSmartListsTable(string formName)
        {
            this.formName = formName;
        }

        private ScSmartListsTable()
        {
        }

        /// <summary>
        /// Looks the table up on the first call only; the formName branch lets a form-scoped proxy
        /// and the shared instance refer to different tables that have the same name.
        /// </summary>
        protected override Microsoft.Dexterity.Bridge.Table WrappedTable { get { if (wrappedTable == null) { if (formName == null) { wrappedTable = root.Dictionary.Tables["SC_SmartLists"]; } else { wrappedTable = root.Dictionary.Forms[formName].Tables["SC_SmartLists"]; } } return wrappedTable; } }

        [global::System.CLSCompliant(false)]
        public static ScSmartListsTable _Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ScSmartListsTable();
                }
                return instance;
            }
        }

        /// <summary>
        /// The field is read through a cast to a short type, so it must be declared that way in the
        /// dictionary or the cast throws.
        /// </summary>
        [Microsoft.Dexterity.Bridge.OriginalName("SmartList Number")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<short> SmartListNumber { get { return (Microsoft.Dexterity.Bridge.FieldReadWrite<short>)WrappedTable.Fields["SmartList Number"]; } }

        [Microsoft.Dexterity.Bridge.OriginalName("SmartList Name")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> SmartListName { get { return (Microsoft.Dexterity.Bridge.FieldReadWrite<string>)WrappedTable.Fields["SmartList Name"]; } }

        [Microsoft.Dexterity.Bridge.OriginalName("SmartList Item Name")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> SmartListItemName { get { return (Microsoft.Dexterity.Bridge.FieldReadWrite<string>)WrappedTable.Fields["SmartList Item Name"]; } }

        [Microsoft.Dexterity.Bridge.OriginalName("Text Field")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> TextField { get { return (Microsoft.Dexterity.Bridge.FieldReadWrite<string>)WrappedTable.Fields["Text Field"]; } }
    }
}
