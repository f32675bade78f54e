namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    using System;
    using Microsoft.Dexterity.Bridge;
    
    
    public class ScGpEntityLinkedTableTable : TableProxy
    {
        /// <summary>
        /// Only the internal constructor sets this field. It is null for _Instance and for clones,
        /// which never need it because their table is supplied directly.
        /// </summary>
        private string formName;
        private static ScGpEntityLinkedTableTable instance;
        protected override Table WrappedTable
        {
            get
            {
                // The first access decides the binding. For example, a proxy made with a form name
                // resolves Forms[name].Tables["SC_GP_Entity_Linked_Table"], and that table is then
                // returned on every later read.
                if ((this.wrappedTable == null))
                {
                    if ((this.formName == null))
                    {
                        this.wrappedTable = global::root.Dictionary.Tables["SC_GP_Entity_Linked_Table"];
                    }
                    else
                    {
                        this.wrappedTable = global::root.Dictionary.Forms[this.formName].Tables["SC_GP_Entity_Linked_Table"];
                    }
                }
                return this.wrappedTable;
            }
        }
        private Table wrappedTable;
        
        public ScGpEntityLinkedTableTable Clone()
        {
            // This starts a new unbound proxy, then gives it a copy of this proxy's table,
            // resolving this proxy first if it has not been read yet.
            ScGpEntityLinkedTableTable tableClone = new ScGpEntityLinkedTableTable();
            tableClone.wrappedTable = this.WrappedTable.Clone();
            return tableClone;
        }
        
        public ScGpEntityLinkedTableTable Clone(TableReferenceValue arg)
        {
            ScGpEntityLinkedTableTable tableClone = new ScGpEntityLinkedTableTable();
            // The TableReferenceValue goes straight to the wrapped table's Clone, and this method
            // only wraps the result in a new proxy.
            tableClone.wrappedTable = this.WrappedTable.Clone(arg);
            return tableClone;
        }
        
        internal ScGpEntityLinkedTableTable(string formName)
        {
            this.formName = formName;
        }
        
        private ScGpEntityLinkedTableTable()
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
        
        [OriginalNameAttribute(@"Parent Table ID")]
        public FieldReadWrite<System.Int16> ParentTableId
        {
            get
            {
                // Parent Table ID and Table ID are separate Int16 fields, and each is looked up by
                // its own dictionary name on every read.
                return ((FieldReadWrite<System.Int16>)(this.WrappedTable.Fields["Parent Table ID"]));
            }
        }
        
        [OriginalNameAttribute(@"Table ID")]
        public FieldReadWrite<System.Int16> TableId
        {
            get
            {
                return ((FieldReadWrite<System.Int16>)(this.WrappedTable.Fields["Table ID"]));
            }
        }
        
        [OriginalNameAttribute(@"Secondary Product ID")]
        public FieldReadWrite<System.Int16> SecondaryProductId
        {
            get
            {
                // The Secondary fields repeat the types of Product ID, Series and Table Technical
                // Name under different names, so they are distinct fields of the table.
                return ((FieldReadWrite<System.Int16>)(this.WrappedTable.Fields["Secondary Product ID"]));
            }
        }
        
        [OriginalNameAttribute(@"Secondary Series")]
        public FieldReadWrite<System.Int16> SecondarySeries
        {
            get
            {
                return ((FieldReadWrite<System.Int16>)(this.WrappedTable.Fields["Secondary Series"]));
            }
        }
        
        [OriginalNameAttribute(@"Secondary Table Technical Name")]
        public FieldReadWrite<string> SecondaryTableTechnicalName
        {
            get
            {
                return ((FieldReadWrite<string>)(this.WrappedTable.Fields["Secondary Table Technical Name"]));
            }
        }
        
        [OriginalNameAttribute(@"Secondary Table Physical Name")]
        public FieldReadWrite<string> SecondaryTablePhysicalName
        {
            get
            {
                return ((FieldReadWrite<string>)(this.WrappedTable.Fields["Secondary Table Physical Name"]));
            }
        }
        
        [OriginalNameAttribute(@"Secondary Table Description")]
        public FieldReadWrite<string> SecondaryTableDescription
        {
            get
            {
                return ((FieldReadWrite<string>)(this.WrappedTable.Fields["Secondary Table Description"]));
            }
        }
        
        [OriginalNameAttribute(@"Join Type")]
        public FieldReadWrite<System.Int16> JoinType
        {
            get
            {
                // Join Type is read as Int16, and the cast throws InvalidCastException if the
                // field object is not a FieldReadWrite<Int16>.
                return ((FieldReadWrite<System.Int16>)(this.WrappedTable.Fields["Join Type"]));
            }
        }
        
        /// <summary>Static instance of the {0} table</summary>
        [CLSCompliant(false)]
        public static ScGpEntityLinkedTableTable _Instance
        {
            get
            {
                if ((instance == null))
                {
                    // The proxy is created on first read and kept in the static field, so every
                    // later caller receives the same dictionary-level proxy.
                    instance = new ScGpEntityLinkedTableTable();
                }
                return instance;
            }
        }
    }
}
