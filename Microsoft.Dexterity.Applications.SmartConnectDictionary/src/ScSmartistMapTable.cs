/*
 * Maps the "SC_Smartist_Map" dictionary table to typed properties whose field lookups all go
 * through one lazily resolved table. The table is found in the dictionary when formName is null,
 * or in that form's tables otherwise, and is cached after the first lookup. _Instance supplies a
 * single shared proxy of the dictionary kind, and the Clone methods return separate proxies over
 * copied tables.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    public class ScSmartistMapTable : Microsoft.Dexterity.Bridge.TableProxy
    {
        private string formName;

        private static ScSmartistMapTable instance;

        private Microsoft.Dexterity.Bridge.Table wrappedTable;

        /// <summary>
        /// The source proxy is resolved before copying, so even a fresh proxy that has never
        /// touched a field can be cloned.
        /// </summary>
        public ScSmartistMapTable Clone() { ScSmartistMapTable arg = new ScSmartistMapTable(); arg.wrappedTable = WrappedTable.Clone(); return arg; }

        ///<param name="arg">Field value that specifies the Table.</param>
        public ScSmartistMapTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg) { ScSmartistMapTable tableClone = new ScSmartistMapTable(); tableClone.wrappedTable = WrappedTable.Clone(arg); return tableClone; }

        internal ScSmartistMapTable(string formName)
        {
            this.formName = formName;
        }

        private ScSmartistMapTable()
        {
        }

        /// <summary>
        /// A wrong table name or form name here fails on the first field access, since resolution
        /// is deferred until then.
        /// </summary>
        protected override Microsoft.Dexterity.Bridge.Table WrappedTable { get { if (wrappedTable == null) { if (formName == null) { wrappedTable = root.Dictionary.Tables["SC_Smartist_Map"]; } else { wrappedTable = root.Dictionary.Forms[formName].Tables["SC_Smartist_Map"]; } } return wrappedTable; } }

        [global::System.CLSCompliant(false)]
        public static ScSmartistMapTable _Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ScSmartistMapTable();
                }
                return instance;
            }
        }

        /// <summary>
        /// A field's name in the dictionary is the key for each lookup, and no value is cached
        /// here; each read asks the table's Fields collection again.
        /// </summary>
        [Microsoft.Dexterity.Bridge.OriginalName("SmartConnect Map ID")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> SmartConnectMapId { get { return (Microsoft.Dexterity.Bridge.FieldReadWrite<string>)WrappedTable.Fields["SmartConnect Map ID"]; } }

        /// <summary>
        /// This is declared as a short, matching ScSmartListsTable's field of the same dictionary
        /// name.
        /// </summary>
        [Microsoft.Dexterity.Bridge.OriginalName("SmartList Number")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<short> SmartListNumber { get { return (Microsoft.Dexterity.Bridge.FieldReadWrite<short>)WrappedTable.Fields["SmartList Number"]; } }

        [Microsoft.Dexterity.Bridge.OriginalName("SmartList Name")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> SmartListName { get { return (Microsoft.Dexterity.Bridge.FieldReadWrite<string>)WrappedTable.Fields["SmartList Name"]; } }

        [Microsoft.Dexterity.Bridge.OriginalName("SmartList Item Name")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> SmartListItemName { get { return (Microsoft.Dexterity.Bridge.FieldReadWrite<string>)WrappedTable.Fields["SmartList Item Name"]; } }

        [Microsoft.Dexterity.Bridge.OriginalName("URL")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> Url { get { return (Microsoft.Dexterity.Bridge.FieldReadWrite<string>)WrappedTable.Fields["URL"]; } }
    }
}
