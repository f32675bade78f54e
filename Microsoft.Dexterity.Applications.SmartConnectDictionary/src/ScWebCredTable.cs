/*
 * Provides typed access to the "SC_WEB_CRED" dictionary table, whose fields are read by name
 * through a table that is resolved only on first use. WrappedTable picks the dictionary's own
 * table when formName is null, or the table inside that form, and caches it in wrappedTable.
 * _Instance returns one shared dictionary-level proxy, and each Clone builds a new proxy over its
 * own copy of the resolved table.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    public class ScWebCredTable : Microsoft.Dexterity.Bridge.TableProxy
    {
        private string formName;

        private static ScWebCredTable instance;

        private Microsoft.Dexterity.Bridge.Table wrappedTable;

        /// <summary>
        /// The clone holds a table copy rather than the source's table object, so working through
        /// one proxy leaves the other's buffer separate.
        /// </summary>
        public ScWebCredTable Clone() { ScWebCredTable arg = new ScWebCredTable(); arg.wrappedTable = WrappedTable.Clone(); return arg; }

        ///<param name="arg">Field value that specifies the Table.</param>
        public ScWebCredTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg) { ScWebCredTable tableClone = new ScWebCredTable(); tableClone.wrappedTable = WrappedTable.Clone(arg); return tableClone; }

        /// <summary>
        /// Stores only the form name; nothing is looked up until a field or Clone touches
        /// WrappedTable.
        /// </summary>
        internal ScWebCredTable(string formName)
        {
            this.formName = formName;
        }

        private ScWebCredTable()
        {
        }

        /// <summary>
        /// The null check on wrappedTable keeps resolution to a single lookup per proxy, and a
        /// cloned proxy never reaches the lookup at all.
        /// </summary>
        protected override Microsoft.Dexterity.Bridge.Table WrappedTable { get { if (wrappedTable == null) { if (formName == null) { wrappedTable = root.Dictionary.Tables["SC_WEB_CRED"]; } else { wrappedTable = root.Dictionary.Forms[formName].Tables["SC_WEB_CRED"]; } } return wrappedTable; } }

        [global::System.CLSCompliant(false)]
        public static ScWebCredTable _Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ScWebCredTable();
                }
                return instance;
            }
        }

        /// <summary>
        /// Unlike the string fields below it, this key field is declared as a short, and a mismatch
        /// with the dictionary type makes the cast throw.
        /// </summary>
        [Microsoft.Dexterity.Bridge.OriginalName("Setup Key")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<short> SetupKey { get { return (Microsoft.Dexterity.Bridge.FieldReadWrite<short>)WrappedTable.Fields["Setup Key"]; } }

        [Microsoft.Dexterity.Bridge.OriginalName("SC_DOMAIN")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> ScDomain { get { return (Microsoft.Dexterity.Bridge.FieldReadWrite<string>)WrappedTable.Fields["SC_DOMAIN"]; } }

        [Microsoft.Dexterity.Bridge.OriginalName("SC_USERNAME")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> ScUsername { get { return (Microsoft.Dexterity.Bridge.FieldReadWrite<string>)WrappedTable.Fields["SC_USERNAME"]; } }

        [Microsoft.Dexterity.Bridge.OriginalName("SC_PASSWORD")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> ScPassword { get { return (Microsoft.Dexterity.Bridge.FieldReadWrite<string>)WrappedTable.Fields["SC_PASSWORD"]; } }

        [Microsoft.Dexterity.Bridge.OriginalName("URL")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> Url { get { return (Microsoft.Dexterity.Bridge.FieldReadWrite<string>)WrappedTable.Fields["URL"]; } }

        /// <summary>
        /// Like every property here, this returns the live field object from the table, so each
        /// read reflects the table's current state.
        /// </summary>
        [Microsoft.Dexterity.Bridge.OriginalName("SC_CONFIG")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> ScConfig { get { return (Microsoft.Dexterity.Bridge.FieldReadWrite<string>)WrappedTable.Fields["SC_CONFIG"]; } }
    }
}
