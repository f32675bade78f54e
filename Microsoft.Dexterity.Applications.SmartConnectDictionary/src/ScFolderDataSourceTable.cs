/*
 * Exposes the dictionary table SC_FolderDataSource as a typed proxy with one Int16 field and six
 * string fields. Every property reads WrappedTable, which resolves the Bridge table on first
 * access and reuses it afterwards. With no form name it uses the dictionary-level table. With a
 * form name it uses the table of that name under the form. _Instance gives a single shared
 * dictionary-level proxy, and the Clone overloads create separate proxies over copies of the
 * underlying table.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    public class ScFolderDataSourceTable
        : Microsoft.Dexterity.Bridge.TableProxy
    {		
		/// <summary>
		/// The new proxy is handed the copied Bridge table directly, so formName, which stays null,
		/// plays no part for it. Only the local variable named instance is assigned here, not the
		/// static one.
		/// </summary>
		public ScFolderDataSourceTable Clone()
		{
			ScFolderDataSourceTable instance = new ScFolderDataSourceTable();
			instance.wrappedTable = this.WrappedTable.Clone();
			return instance;
		}

		/// <summary>
		/// Behaves like Clone() but gives arg to the Bridge table's Clone overload.
		/// </summary>
		public ScFolderDataSourceTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg)
		{
			ScFolderDataSourceTable instance = new ScFolderDataSourceTable();
			instance.wrappedTable = this.WrappedTable.Clone(arg);
			return instance;
		}


        /// <summary>
        /// The stored form name only takes effect when WrappedTable is first read.
        /// </summary>
        internal ScFolderDataSourceTable(string formName)
        {
            this.formName = formName;
        }

        private ScFolderDataSourceTable()
        {
        }

        string formName;
        /// <summary>
        /// Backing store for the shared proxy that _Instance creates on first request.
        /// </summary>
        private static ScFolderDataSourceTable instance;

        private Microsoft.Dexterity.Bridge.Table wrappedTable;
        /// <summary>
        /// Caches the first lookup result, so this proxy keeps the same Bridge table from then on.
        /// </summary>
        protected override Microsoft.Dexterity.Bridge.Table WrappedTable
        {
            get
            {
                if (wrappedTable == null)
                {
                    if (this.formName == null)
                    {
wrappedTable = this.root.Dictionary.Tables["SC_FolderDataSource"];
                    }
                    else
                    {
                        wrappedTable =  this.root.Dictionary.Forms[this.formName].Tables["SC_FolderDataSource"];
                    }
                }
                return wrappedTable;
            }
        }

        /// <summary>
        /// Returns the same object on every call after the first; it is marked not CLS-compliant
        /// because the name starts with an underscore.
        /// </summary>
        [System.CLSCompliant(false)]
        public static ScFolderDataSourceTable _Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ScFolderDataSourceTable();
                }
                return instance;
            }
        }

        /// <summary>
        /// Each getter re-reads WrappedTable but not the table lookup, so only the first field
        /// access on a proxy costs a lookup.
        /// </summary>
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("MapId")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<System.String> MapId
        {
            get
            {
                return (Microsoft.Dexterity.Bridge.FieldReadWrite<System.String>)this.WrappedTable.Fields["MapId"];
            }
        }

        /// <summary>
        /// FileType is the one Int16 field in this table; the other six properties cast to string.
        /// </summary>
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("FileType")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<System.Int16> FileType
        {
            get
            {
                return (Microsoft.Dexterity.Bridge.FieldReadWrite<System.Int16>)this.WrappedTable.Fields["FileType"];
            }
        }

        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("TemplateFile")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<System.String> TemplateFile
        {
            get
            {
                return (Microsoft.Dexterity.Bridge.FieldReadWrite<System.String>)this.WrappedTable.Fields["TemplateFile"];
            }
        }

        /// <summary>
        /// SourceFolder, SuccessFolder and FailureFolder each map to a separate string field with
        /// the same spelling in the dictionary.
        /// </summary>
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("SourceFolder")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<System.String> SourceFolder
        {
            get
            {
                return (Microsoft.Dexterity.Bridge.FieldReadWrite<System.String>)this.WrappedTable.Fields["SourceFolder"];
            }
        }

        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("SuccessFolder")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<System.String> SuccessFolder
        {
            get
            {
                return (Microsoft.Dexterity.Bridge.FieldReadWrite<System.String>)this.WrappedTable.Fields["SuccessFolder"];
            }
        }

        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("FailureFolder")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<System.String> FailureFolder
        {
            get
            {
                return (Microsoft.Dexterity.Bridge.FieldReadWrite<System.String>)this.WrappedTable.Fields["FailureFolder"];
            }
        }

        /// <summary>
        /// The Fields key and the OriginalNameAttribute must stay equal to the dictionary field
        /// name "QueryString".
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
