/*
 * Presents the dictionary table SC_Excel2007DataSource as a typed proxy with three string fields,
 * each reached through a lazily resolved Bridge table. The WrappedTable getter picks the
 * dictionary-level table when no form name was given, and otherwise the table of that name under
 * the named form. It then caches the result. The _Instance property hands out one shared proxy
 * bound to the dictionary-level table. The Clone overloads build new proxies around copies of the
 * Bridge table.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    public class ScExcel2007DataSourceTable
        : Microsoft.Dexterity.Bridge.TableProxy
    {		
		/// <summary>
		/// Assigns the copied Bridge table straight into the new proxy, so that proxy skips the
		/// name-based lookup entirely. The local variable, not the static field, receives the new
		/// object.
		/// </summary>
		public ScExcel2007DataSourceTable Clone()
		{
			ScExcel2007DataSourceTable instance = new ScExcel2007DataSourceTable();
			instance.wrappedTable = this.WrappedTable.Clone();
			return instance;
		}

		/// <summary>
		/// Same as Clone() except arg is forwarded to the Bridge table's Clone.
		/// </summary>
		public ScExcel2007DataSourceTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg)
		{
			ScExcel2007DataSourceTable instance = new ScExcel2007DataSourceTable();
			instance.wrappedTable = this.WrappedTable.Clone(arg);
			return instance;
		}


        /// <summary>
        /// Stores the form whose SC_Excel2007DataSource table this proxy should read; the lookup
        /// itself waits until WrappedTable is first read.
        /// </summary>
        internal ScExcel2007DataSourceTable(string formName)
        {
            this.formName = formName;
        }

        private ScExcel2007DataSourceTable()
        {
        }

        string formName;
        /// <summary>
        /// Backing field for _Instance, created on first access and then shared by every caller.
        /// </summary>
        private static ScExcel2007DataSourceTable instance;

        private Microsoft.Dexterity.Bridge.Table wrappedTable;
        /// <summary>
        /// Caches on first read, so the form-or-dictionary choice is made once per proxy.
        /// </summary>
        protected override Microsoft.Dexterity.Bridge.Table WrappedTable
        {
            get
            {
                if (wrappedTable == null)
                {
                    if (this.formName == null)
                    {
wrappedTable = this.root.Dictionary.Tables["SC_Excel2007DataSource"];
                    }
                    else
                    {
                        wrappedTable =  this.root.Dictionary.Forms[this.formName].Tables["SC_Excel2007DataSource"];
                    }
                }
                return wrappedTable;
            }
        }

        [System.CLSCompliant(false)]
        public static ScExcel2007DataSourceTable _Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ScExcel2007DataSourceTable();
                }
                return instance;
            }
        }

        /// <summary>
        /// Each field getter reads WrappedTable, so the first field access may trigger the table
        /// lookup; the string in Fields must match the attribute name.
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
