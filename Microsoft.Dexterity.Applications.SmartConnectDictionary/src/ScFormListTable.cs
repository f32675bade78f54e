/*
 * Makes the dictionary table SC_Form_List available as a typed proxy with two Int16 fields and two
 * string fields. Access goes through WrappedTable, which looks the table up once in the dictionary
 * or in a named form and caches it. _Instance provides one shared proxy over the dictionary-level
 * table. The Clone overloads return new proxies built around copies of the Bridge table.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    public class ScFormListTable
        : Microsoft.Dexterity.Bridge.TableProxy
    {		
		/// <summary>
		/// Puts the copied Bridge table straight into a new proxy, bypassing the lookup. The local
		/// instance shadows the static field of the same name.
		/// </summary>
		public ScFormListTable Clone()
		{
			ScFormListTable instance = new ScFormListTable();
			instance.wrappedTable = this.WrappedTable.Clone();
			return instance;
		}

		/// <summary>
		/// Forwards arg to the Bridge table's Clone and wraps what it returns.
		/// </summary>
		public ScFormListTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg)
		{
			ScFormListTable instance = new ScFormListTable();
			instance.wrappedTable = this.WrappedTable.Clone(arg);
			return instance;
		}


        /// <summary>
        /// Chooses the form whose SC_Form_List table this proxy will read.
        /// </summary>
        internal ScFormListTable(string formName)
        {
            this.formName = formName;
        }

        private ScFormListTable()
        {
        }

        string formName;
        private static ScFormListTable instance;

        private Microsoft.Dexterity.Bridge.Table wrappedTable;
        /// <summary>
        /// Resolves once; a null formName selects the dictionary's table and a non-null one selects
        /// that form's table.
        /// </summary>
        protected override Microsoft.Dexterity.Bridge.Table WrappedTable
        {
            get
            {
                if (wrappedTable == null)
                {
                    if (this.formName == null)
                    {
wrappedTable = this.root.Dictionary.Tables["SC_Form_List"];
                    }
                    else
                    {
                        wrappedTable =  this.root.Dictionary.Forms[this.formName].Tables["SC_Form_List"];
                    }
                }
                return wrappedTable;
            }
        }

        /// <summary>
        /// Creates the shared proxy on first access; the leading underscore is why it is marked not
        /// CLS-compliant.
        /// </summary>
        [System.CLSCompliant(false)]
        public static ScFormListTable _Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ScFormListTable();
                }
                return instance;
            }
        }

        /// <summary>
        /// Product ID and Series Number are cast as Int16, and a cast that does not match the
        /// field's real type throws.
        /// </summary>
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Product ID")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<System.Int16> ProductId
        {
            get
            {
                return (Microsoft.Dexterity.Bridge.FieldReadWrite<System.Int16>)this.WrappedTable.Fields["Product ID"];
            }
        }

        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Series Number")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<System.Int16> SeriesNumber
        {
            get
            {
                return (Microsoft.Dexterity.Bridge.FieldReadWrite<System.Int16>)this.WrappedTable.Fields["Series Number"];
            }
        }

        /// <summary>
        /// The property is named FormName, but it reads the table's "Form Name" field. It is
        /// unrelated to the private formName field that selects which form's table is used.
        /// </summary>
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Form Name")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<System.String> FormName
        {
            get
            {
                return (Microsoft.Dexterity.Bridge.FieldReadWrite<System.String>)this.WrappedTable.Fields["Form Name"];
            }
        }

        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Display Name")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<System.String> DisplayName
        {
            get
            {
                return (Microsoft.Dexterity.Bridge.FieldReadWrite<System.String>)this.WrappedTable.Fields["Display Name"];
            }
        }
	}
}
