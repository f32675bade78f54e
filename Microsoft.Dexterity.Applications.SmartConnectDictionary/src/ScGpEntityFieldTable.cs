/*
 * Gives typed access to the dictionary table "SC_GP_Entity_Field" through the Dexterity Bridge.
 * The WrappedTable getter finds that table by name on first use and keeps it, looking either in
 * the dictionary itself or inside one named form. Each field property and both Clone overloads
 * read the table through that getter. Most code reaches the dictionary-level proxy through
 * _Instance, while the internal constructor binds a proxy to one form's table.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    using System;
    using Microsoft.Dexterity.Bridge;
    
    
    public class ScGpEntityFieldTable : TableProxy
    {
        /// <summary>
        /// Null selects the dictionary-level table, and a non-null value names the form whose table
        /// is looked up instead. Only the internal constructor sets it.
        /// </summary>
        private string formName;
        private static ScGpEntityFieldTable instance;
        protected override Table WrappedTable
        {
            get
            {
                // The lookup runs only while the cache is empty, so every later property read uses
                // the same Table object.
                if ((this.wrappedTable == null))
                {
                    if ((this.formName == null))
                    {
                        this.wrappedTable = global::root.Dictionary.Tables["SC_GP_Entity_Field"];
                    }
                    else
                    {
                        this.wrappedTable = global::root.Dictionary.Forms[this.formName].Tables["SC_GP_Entity_Field"];
                    }
                }
                return this.wrappedTable;
            }
        }
        private Table wrappedTable;
        
        public ScGpEntityFieldTable Clone()
        {
            ScGpEntityFieldTable tableClone = new ScGpEntityFieldTable();
            // Reading WrappedTable here resolves this proxy first if needed. The clone's cache is
            // then filled directly, so its null form name never leads to a lookup of its own.
            tableClone.wrappedTable = this.WrappedTable.Clone();
            return tableClone;
        }
        
        public ScGpEntityFieldTable Clone(TableReferenceValue arg)
        {
            ScGpEntityFieldTable tableClone = new ScGpEntityFieldTable();
            tableClone.wrappedTable = this.WrappedTable.Clone(arg);
            return tableClone;
        }
        
        internal ScGpEntityFieldTable(string formName)
        {
            this.formName = formName;
        }
        
        private ScGpEntityFieldTable()
        {
        }
        
        [OriginalNameAttribute(@"Product ID")]
        public FieldReadWrite<System.Int16> ProductId
        {
            get
            {
                // Each read looks the field up again by its dictionary name and casts it. If the
                // field's runtime type is not FieldReadWrite<Int16>, the cast throws
                // InvalidCastException.
                return ((FieldReadWrite<System.Int16>)(this.WrappedTable.Fields["Product ID"]));
            }
        }
        
        [OriginalNameAttribute(@"Series")]
        public FieldReadWrite<System.Int16> Series
        {
            get
            {
                return ((FieldReadWrite<System.Int16>)(this.WrappedTable.Fields["Series"]));
            }
        }
        
        [OriginalNameAttribute(@"Table Technical Name")]
        public FieldReadWrite<string> TableTechnicalName
        {
            get
            {
                return ((FieldReadWrite<string>)(this.WrappedTable.Fields["Table Technical Name"]));
            }
        }
        
        [OriginalNameAttribute(@"GP Entity Field Name")]
        public FieldReadWrite<string> GpEntityFieldName
        {
            get
            {
                return ((FieldReadWrite<string>)(this.WrappedTable.Fields["GP Entity Field Name"]));
            }
        }
        
        [OriginalNameAttribute(@"GP Entity Field Description")]
        public FieldReadWrite<string> GpEntityFieldDescription
        {
            get
            {
                return ((FieldReadWrite<string>)(this.WrappedTable.Fields["GP Entity Field Description"]));
            }
        }
        
        /// <summary>Static instance of the {0} table</summary>
        [CLSCompliant(false)]
        public static ScGpEntityFieldTable _Instance
        {
            get
            {
                // The private constructor leaves the form name null, so this single shared proxy
                // binds to the dictionary-level table.
                if ((instance == null))
                {
                    instance = new ScGpEntityFieldTable();
                }
                return instance;
            }
        }
    }
}
