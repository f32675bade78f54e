/*
 * Gives .NET code typed access to the dictionary table SC_Excel2003DataSource, with three string
 * fields read through a wrapped Bridge table. The WrappedTable getter finds that table on first
 * use and caches it. Every field property and both Clone overloads go through that getter. The
 * shared object from _Instance reads the dictionary-level table. An object built with a form name
 * reads the table of that name under that form.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    public class ScExcel2003DataSourceTable
        : Microsoft.Dexterity.Bridge.TableProxy
    {		
		/// <summary>
		/// The local named instance hides the static field of the same name, so the shared
		/// _Instance object is left untouched. The copy's wrappedTable is set directly, so its null
		/// formName is never used for a lookup.
		/// </summary>
		public ScExcel2003DataSourceTable Clone()
		{
			ScExcel2003DataSourceTable instance = new ScExcel2003DataSourceTable();
			instance.wrappedTable = this.WrappedTable.Clone();
			return instance;
		}

		/// <summary>
		/// Works like the parameterless Clone but passes arg through to the Bridge table's own
		/// Clone overload.
		/// </summary>
		public ScExcel2003DataSourceTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg)
		{
			ScExcel2003DataSourceTable instance = new ScExcel2003DataSourceTable();
			instance.wrappedTable = this.WrappedTable.Clone(arg);
			return instance;
		}


        /// <summary>
        /// A non-null form name sends the WrappedTable lookup to that form's tables instead of the
        /// dictionary's top-level table list.
        /// </summary>
        internal ScExcel2003DataSourceTable(string formName)
        {
            this.formName = formName;
        }

        private ScExcel2003DataSourceTable()
        {
        }

        string formName;
        private static ScExcel2003DataSourceTable instance;

        private Microsoft.Dexterity.Bridge.Table wrappedTable;
        /// <summary>
        /// The lookup runs only while wrappedTable is null, so after the first success the same
        /// Bridge table is returned for the life of this proxy.
        /// </summary>
        protected override Microsoft.Dexterity.Bridge.Table WrappedTable
        {
            get
            {
                if (wrappedTable == null)
                {
                    if (this.formName == null)
                    {
wrappedTable = this.root.Dictionary.Tables["SC_Excel2003DataSource"];
                    }
                    else
                    {
                        wrappedTable =  this.root.Dictionary.Forms[this.formName].Tables["SC_Excel2003DataSource"];
                    }
                }
                return wrappedTable;
            }
        }

        /// <summary>
        /// Marked not CLS-compliant because the name begins with an underscore; the object it
        /// creates has a null formName.
        /// </summary>
        [System.CLSCompliant(false)]
        public static ScExcel2003DataSourceTable _Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ScExcel2003DataSourceTable();
                }
                return instance;
            }
        }

        /// <summary>
        /// The attribute text and the Fields key must both equal the dictionary field name, and the
        /// cast assumes the field holds a string.
        /// </summary>
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("MapId")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<System.String> MapId
        {
            get
            {
                return (Microsoft.Dexterity.Bridge.FieldReadWrite<System.String>)this.WrappedTable.Fields["MapId"];
            }
        }

        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Workbook")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<System.String> Workbook
        {
            get
            {
                return (Microsoft.Dexterity.Bridge.FieldReadWrite<System.String>)this.WrappedTable.Fields["Workbook"];
            }
        }

        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("QueryString")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<System.String> QueryString
        {
            get
            {
                return (Microsoft.Dexterity.Bridge.FieldReadWrite<System.String>)this.WrappedTable.Fields["QueryString"];
            }
        }
	}
}
