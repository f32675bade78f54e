/*
 * Exposes the dictionary table SC_Field_Types_TEMP, which has one Int32 field, through a proxy
 * that finds the Bridge table lazily. The table comes either from the dictionary or from a named
 * form. _Instance shares one dictionary-level proxy, and Clone wraps a copied table in a new
 * proxy.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    public class ScFieldTypesTempTable
        : Microsoft.Dexterity.Bridge.TableProxy
    {		
		/// <summary>
		/// The copy receives its Bridge table directly; the local instance hides, and does not
		/// change, the static field.
		/// </summary>
		public ScFieldTypesTempTable Clone()
		{
			ScFieldTypesTempTable instance = new ScFieldTypesTempTable();
			instance.wrappedTable = this.WrappedTable.Clone();
			return instance;
		}

		/// <summary>
		/// Passes arg on to the Bridge table's Clone.
		/// </summary>
		public ScFieldTypesTempTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg)
		{
			ScFieldTypesTempTable instance = new ScFieldTypesTempTable();
			instance.wrappedTable = this.WrappedTable.Clone(arg);
			return instance;
		}


        internal ScFieldTypesTempTable(string formName)
        {
            this.formName = formName;
        }

        private ScFieldTypesTempTable()
        {
        }

        string formName;
        private static ScFieldTypesTempTable instance;

        private Microsoft.Dexterity.Bridge.Table wrappedTable;
        /// <summary>
        /// The first read chooses the form's table when formName is set, or the dictionary's table
        /// otherwise, and caches it.
        /// </summary>
        protected override Microsoft.Dexterity.Bridge.Table WrappedTable
        {
            get
            {
                if (wrappedTable == null)
                {
                    if (this.formName == null)
                    {
wrappedTable = this.root.Dictionary.Tables["SC_Field_Types_TEMP"];
                    }
                    else
                    {
                        wrappedTable =  this.root.Dictionary.Forms[this.formName].Tables["SC_Field_Types_TEMP"];
                    }
                }
                return wrappedTable;
            }
        }

        /// <summary>
        /// Shared proxy with a null formName, created on first read.
        /// </summary>
        [System.CLSCompliant(false)]
        public static ScFieldTypesTempTable _Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ScFieldTypesTempTable();
                }
                return instance;
            }
        }

        /// <summary>
        /// The cast to Int32 must match the stored field type, or it throws InvalidCastException.
        /// </summary>
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Field Type")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<System.Int32> FieldType
        {
            get
            {
                return (Microsoft.Dexterity.Bridge.FieldReadWrite<System.Int32>)this.WrappedTable.Fields["Field Type"];
            }
        }
	}
}
