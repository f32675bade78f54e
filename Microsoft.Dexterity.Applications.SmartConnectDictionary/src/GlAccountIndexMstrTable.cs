/*
 * Gives typed access to the dictionary table "GL_Account_Index_MSTR" by finding that table on
 * first use and exposing its fields as typed properties. The shared _Instance finds the table in
 * the dictionary's own table list, while a proxy from the internal constructor finds it among the
 * tables of a named form. Every field property reads through WrappedTable, so the table lookup
 * always happens before any field is reached.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    public class GlAccountIndexMstrTable : Microsoft.Dexterity.Bridge.TableProxy
    {
        private string formName;

        private static GlAccountIndexMstrTable instance;

        private Microsoft.Dexterity.Bridge.Table wrappedTable;

        /// <summary>
        /// The copy comes from the private constructor, so its formName stays null. That does no
        /// harm, because wrappedTable is already set and WrappedTable only looks a table up while
        /// that field is null.
        /// </summary>
        public GlAccountIndexMstrTable Clone() { GlAccountIndexMstrTable arg = new GlAccountIndexMstrTable(); arg.wrappedTable = WrappedTable.Clone(); return arg; }

        ///<param name="arg">Field value that specifies the Table.</param>
        public GlAccountIndexMstrTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg) { GlAccountIndexMstrTable tableClone = new GlAccountIndexMstrTable(); tableClone.wrappedTable = WrappedTable.Clone(arg); return tableClone; }

        internal GlAccountIndexMstrTable(string formName)
        {
            this.formName = formName;
        }

        private GlAccountIndexMstrTable()
        {
        }

        /// <summary>
        /// Looks the table up once and caches it: a null formName selects the dictionary-level
        /// table, and any other value selects the same-named table inside that form.
        /// </summary>
        protected override Microsoft.Dexterity.Bridge.Table WrappedTable { get { if (wrappedTable == null) { if (formName == null) { wrappedTable = root.Dictionary.Tables["GL_Account_Index_MSTR"]; } else { wrappedTable = root.Dictionary.Forms[formName].Tables["GL_Account_Index_MSTR"]; } } return wrappedTable; } }

        [global::System.CLSCompliant(false)]
        public static GlAccountIndexMstrTable _Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new GlAccountIndexMstrTable();
                }
                return instance;
            }
        }

        [Microsoft.Dexterity.Bridge.OriginalName("Account Index")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<int> AccountIndex { get { return (Microsoft.Dexterity.Bridge.FieldReadWrite<int>)WrappedTable.Fields["Account Index"]; } }

        /// <summary>
        /// Each read wraps the composite field, found by name, in a new AccountNumberComposite.
        /// </summary>
        [Microsoft.Dexterity.Bridge.OriginalName("Account Number")]
        public Microsoft.Dexterity.Applications.DynamicsDictionary.AccountNumberComposite AccountNumber { get { return new Microsoft.Dexterity.Applications.DynamicsDictionary.AccountNumberComposite((Microsoft.Dexterity.Bridge.CompositeField)WrappedTable.Fields["Account Number"]); } }

        [Microsoft.Dexterity.Bridge.OriginalName("Account Number String")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> AccountNumberString { get { return (Microsoft.Dexterity.Bridge.FieldReadWrite<string>)WrappedTable.Fields["Account Number String"]; } }
    }
}
