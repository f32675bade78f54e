/*
 * Provides typed access to the dictionary table SC_GP_Entity, which has two Int16 fields and six
 * string fields. Every property goes through WrappedTable. That getter finds the Bridge table on
 * its first call, from the dictionary or from a named form, and returns the cached table after
 * that. _Instance shares one dictionary-level proxy among all callers. The Clone overloads make
 * independent proxies over copied tables, leaving the shared one unchanged.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    public class ScGpEntityTable
        : Microsoft.Dexterity.Bridge.TableProxy
    {		
		/// <summary>
		/// The copy is bound to the cloned Bridge table at once, so its null formName is never
		/// used. The local instance, not the static field, is the one assigned.
		/// </summary>
		public ScGpEntityTable Clone()
		{
			ScGpEntityTable instance = new ScGpEntityTable();
			instance.wrappedTable = this.WrappedTable.Clone();
			return instance;
		}

		/// <summary>
		/// Same as Clone() but passes arg through to the Bridge table's Clone.
		/// </summary>
		public ScGpEntityTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg)
		{
			ScGpEntityTable instance = new ScGpEntityTable();
			instance.wrappedTable = this.WrappedTable.Clone(arg);
			return instance;
		}


        /// <summary>
        /// Supplies the form whose SC_GP_Entity table this proxy should read; nothing is looked up
        /// until a field or Clone is used.
        /// </summary>
        internal ScGpEntityTable(string formName)
        {
            this.formName = formName;
        }

        private ScGpEntityTable()
        {
        }

        string formName;
        private static ScGpEntityTable instance;

        private Microsoft.Dexterity.Bridge.Table wrappedTable;
        /// <summary>
        /// The first call picks between the dictionary's table and the form's table, and later
        /// calls return the cached result.
        /// </summary>
        protected override Microsoft.Dexterity.Bridge.Table WrappedTable
        {
            get
            {
                if (wrappedTable == null)
                {
                    if (this.formName == null)
                    {
wrappedTable = this.root.Dictionary.Tables["SC_GP_Entity"];
                    }
                    else
                    {
                        wrappedTable =  this.root.Dictionary.Forms[this.formName].Tables["SC_GP_Entity"];
                    }
                }
                return wrappedTable;
            }
        }

        /// <summary>
        /// Lazily built shared proxy with no form name; the underscore prefix is why it is marked
        /// not CLS-compliant.
        /// </summary>
        [System.CLSCompliant(false)]
        public static ScGpEntityTable _Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ScGpEntityTable();
                }
                return instance;
            }
        }

        /// <summary>
        /// Product ID and Series are the only Int16 fields here, and their casts must match the
        /// stored type.
        /// </summary>
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Product ID")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<System.Int16> ProductId
        {
            get
            {
                return (Microsoft.Dexterity.Bridge.FieldReadWrite<System.Int16>)this.WrappedTable.Fields["Product ID"];
            }
        }

        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Series")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<System.Int16> Series
        {
            get
            {
                return (Microsoft.Dexterity.Bridge.FieldReadWrite<System.Int16>)this.WrappedTable.Fields["Series"];
            }
        }

        /// <summary>
        /// The table has separate technical and physical name fields, and both are strings read by
        /// their exact dictionary names.
        /// </summary>
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Table Technical Name")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<System.String> TableTechnicalName
        {
            get
            {
                return (Microsoft.Dexterity.Bridge.FieldReadWrite<System.String>)this.WrappedTable.Fields["Table Technical Name"];
            }
        }

        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Series Name")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<System.String> SeriesName
        {
            get
            {
                return (Microsoft.Dexterity.Bridge.FieldReadWrite<System.String>)this.WrappedTable.Fields["Series Name"];
            }
        }

        /// <summary>
        /// Product Name and Series Name are string fields distinct from the Int16 Product ID and
        /// Series fields above.
        /// </summary>
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Product Name")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<System.String> ProductName
        {
            get
            {
                return (Microsoft.Dexterity.Bridge.FieldReadWrite<System.String>)this.WrappedTable.Fields["Product Name"];
            }
        }

        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Table Physical Name")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<System.String> TablePhysicalName
        {
            get
            {
                return (Microsoft.Dexterity.Bridge.FieldReadWrite<System.String>)this.WrappedTable.Fields["Table Physical Name"];
            }
        }

        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Table Description")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<System.String> TableDescription
        {
            get
            {
                return (Microsoft.Dexterity.Bridge.FieldReadWrite<System.String>)this.WrappedTable.Fields["Table Description"];
            }
        }

        /// <summary>
        /// Like every field here, this is fetched by its dictionary name each time it is read; only
        /// the table lookup is cached.
        /// </summary>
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
