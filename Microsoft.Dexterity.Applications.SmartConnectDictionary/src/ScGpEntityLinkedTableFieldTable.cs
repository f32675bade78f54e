namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    using System;
    using Microsoft.Dexterity.Bridge;
    
    
    public class ScGpEntityLinkedTableFieldTable : TableProxy
    {
        private string formName;
        private static ScGpEntityLinkedTableFieldTable instance;
        protected override Table WrappedTable
        {
            get
            {
                if ((this.wrappedTable == null))
                {
                    if ((this.formName == null))
                    {
                        // A null form name means the proxy came from the private constructor, so
                        // the table is taken from the dictionary's own table list.
                        this.wrappedTable = global::root.Dictionary.Tables["SC_GP_Entity_Linked_Table_Field"];
                    }
                    else
                    {
                        // This looks the form up by the stored name first and then finds the table
                        // within it. Both steps use the same fixed table name as the branch above.
                        this.wrappedTable = global::root.Dictionary.Forms[this.formName].Tables["SC_GP_Entity_Linked_Table_Field"];
                    }
                }
                return this.wrappedTable;
            }
        }
        private Table wrappedTable;
        
        public ScGpEntityLinkedTableFieldTable Clone()
        {
            // The private constructor leaves the clone unbound, and its wrappedTable is filled on
            // the next line before anything can read it.
            ScGpEntityLinkedTableFieldTable tableClone = new ScGpEntityLinkedTableFieldTable();
            tableClone.wrappedTable = this.WrappedTable.Clone();
            return tableClone;
        }
        
        public ScGpEntityLinkedTableFieldTable Clone(TableReferenceValue arg)
        {
            ScGpEntityLinkedTableFieldTable tableClone = new ScGpEntityLinkedTableFieldTable();
            tableClone.wrappedTable = this.WrappedTable.Clone(arg);
            return tableClone;
        }
        
        internal ScGpEntityLinkedTableFieldTable(string formName)
        {
            this.formName = formName;
        }
        
        private ScGpEntityLinkedTableFieldTable()
        {
        }
        
        [OriginalNameAttribute(@"Product ID")]
        public FieldReadWrite<System.Int16> ProductId
        {
            get
            {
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
        
        [OriginalNameAttribute(@"Table ID")]
        public FieldReadWrite<System.Int16> TableId
        {
            get
            {
                // The field is looked up fresh by name on each read and cast to
                // FieldReadWrite<Int16>, so values range from -32768 to 32767.
                return ((FieldReadWrite<System.Int16>)(this.WrappedTable.Fields["Table ID"]));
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
        public static ScGpEntityLinkedTableFieldTable _Instance
        {
            get
            {
                if ((instance == null))
                {
                    // This is a lazily created singleton bound to the dictionary-level table, and
                    // later reads return this same object.
                    instance = new ScGpEntityLinkedTableFieldTable();
                }
                return instance;
            }
        }
    }
}
