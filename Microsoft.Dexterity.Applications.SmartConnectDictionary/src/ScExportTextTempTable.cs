/*
 * Wraps the dictionary table SC_Export_Text_TEMP in a typed proxy holding an Int32 sequence, an
 * Int16 column number and a string text field. Reads go through WrappedTable, which finds and
 * caches the Bridge table on first use. It uses the form's table when a form name was supplied and
 * the dictionary's table otherwise. _Instance returns one shared dictionary-level proxy, and the
 * Clone overloads produce independent proxies around copied tables.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    public class ScExportTextTempTable
        : Microsoft.Dexterity.Bridge.TableProxy
    {		
		/// <summary>
		/// Sets the copy's wrappedTable at once, so the copy never looks up SC_Export_Text_TEMP by
		/// name. The local instance is not the static field.
		/// </summary>
		public ScExportTextTempTable Clone()
		{
			ScExportTextTempTable instance = new ScExportTextTempTable();
			instance.wrappedTable = this.WrappedTable.Clone();
			return instance;
		}

		/// <summary>
		/// Identical to Clone() apart from handing arg to the Bridge table's Clone.
		/// </summary>
		public ScExportTextTempTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg)
		{
			ScExportTextTempTable instance = new ScExportTextTempTable();
			instance.wrappedTable = this.WrappedTable.Clone(arg);
			return instance;
		}


        /// <summary>
        /// Records the form that owns the table this proxy should read.
        /// </summary>
        internal ScExportTextTempTable(string formName)
        {
            this.formName = formName;
        }

        private ScExportTextTempTable()
        {
        }

        string formName;
        private static ScExportTextTempTable instance;

        private Microsoft.Dexterity.Bridge.Table wrappedTable;
        /// <summary>
        /// The null check makes the lookup happen at most once per proxy, on the first field
        /// access.
        /// </summary>
        protected override Microsoft.Dexterity.Bridge.Table WrappedTable
        {
            get
            {
                if (wrappedTable == null)
                {
                    if (this.formName == null)
                    {
wrappedTable = this.root.Dictionary.Tables["SC_Export_Text_TEMP"];
                    }
                    else
                    {
                        wrappedTable =  this.root.Dictionary.Forms[this.formName].Tables["SC_Export_Text_TEMP"];
                    }
                }
                return wrappedTable;
            }
        }

        /// <summary>
        /// Lazily creates the shared proxy; the underscore-prefixed name is why it is marked not
        /// CLS-compliant.
        /// </summary>
        [System.CLSCompliant(false)]
        public static ScExportTextTempTable _Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ScExportTextTempTable();
                }
                return instance;
            }
        }

        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Line Item Sequence")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<System.Int32> LineItemSequence
        {
            get
            {
                return (Microsoft.Dexterity.Bridge.FieldReadWrite<System.Int32>)this.WrappedTable.Fields["Line Item Sequence"];
            }
        }

        /// <summary>
        /// Column Number is cast as Int16 while Line Item Sequence is Int32, and each cast must
        /// match the field's real type.
        /// </summary>
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Column Number")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<System.Int16> ColumnNumber
        {
            get
            {
                return (Microsoft.Dexterity.Bridge.FieldReadWrite<System.Int16>)this.WrappedTable.Fields["Column Number"];
            }
        }

        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Text Field")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<System.String> TextField
        {
            get
            {
                return (Microsoft.Dexterity.Bridge.FieldReadWrite<System.String>)this.WrappedTable.Fields["Text Field"];
            }
        }
	}
}
