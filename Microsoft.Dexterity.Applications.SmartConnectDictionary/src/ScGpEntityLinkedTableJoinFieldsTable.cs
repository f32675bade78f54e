namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    using System;
    using Microsoft.Dexterity.Bridge;
    
    
    public class ScGpEntityLinkedTableJoinFieldsTable : TableProxy
    {
        private string formName;
        private static ScGpEntityLinkedTableJoinFieldsTable instance;
        protected override Table WrappedTable
        {
            get
            {
                // Checking the cache first means the name lookups below run only once per proxy,
                // as long as they return a table.
                if ((this.wrappedTable == null))
                {
                    if ((this.formName == null))
                    {
                        this.wrappedTable = global::root.Dictionary.Tables["SC_GP_Entity_Linked_Table_Join_Fields"];
                    }
                    else
                    {
                        this.wrappedTable = global::root.Dictionary.Forms[this.formName].Tables["SC_GP_Entity_Linked_Table_Join_Fields"];
                    }
                }
                return this.wrappedTable;
            }
        }
        private Table wrappedTable;
        
        public ScGpEntityLinkedTableJoinFieldsTable Clone()
        {
            ScGpEntityLinkedTableJoinFieldsTable tableClone = new ScGpEntityLinkedTableJoinFieldsTable();
            // The copy is made from this proxy's resolved table. A clone of a form-bound proxy
            // therefore copies the form's table, even though the clone's own form name stays null.
            tableClone.wrappedTable = this.WrappedTable.Clone();
            return tableClone;
        }
        
        public ScGpEntityLinkedTableJoinFieldsTable Clone(TableReferenceValue arg)
        {
            ScGpEntityLinkedTableJoinFieldsTable tableClone = new ScGpEntityLinkedTableJoinFieldsTable();
            tableClone.wrappedTable = this.WrappedTable.Clone(arg);
            return tableClone;
        }
        
        /// <summary>
        /// The form name is only stored here. The form and the table are looked up later, on the
        /// first read of WrappedTable.
        /// </summary>
        internal ScGpEntityLinkedTableJoinFieldsTable(string formName)
        {
            this.formName = formName;
        }
        
        private ScGpEntityLinkedTableJoinFieldsTable()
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
                return ((FieldReadWrite<System.Int16>)(this.WrappedTable.Fields["Table ID"]));
            }
        }
        
        [OriginalNameAttribute(@"Field From")]
        public FieldReadWrite<string> FieldFrom
        {
            get
            {
                // Field From, Field To, From Field Tech Name and To Field Tech Name are four
                // separate string fields, and each is fetched by its own name on every read.
                return ((FieldReadWrite<string>)(this.WrappedTable.Fields["Field From"]));
            }
        }
        
        [OriginalNameAttribute(@"From Field Tech Name")]
        public FieldReadWrite<string> FromFieldTechName
        {
            get
            {
                return ((FieldReadWrite<string>)(this.WrappedTable.Fields["From Field Tech Name"]));
            }
        }
        
        [OriginalNameAttribute(@"Field To")]
        public FieldReadWrite<string> FieldTo
        {
            get
            {
                return ((FieldReadWrite<string>)(this.WrappedTable.Fields["Field To"]));
            }
        }
        
        [OriginalNameAttribute(@"To Field Tech Name")]
        public FieldReadWrite<string> ToFieldTechName
        {
            get
            {
                return ((FieldReadWrite<string>)(this.WrappedTable.Fields["To Field Tech Name"]));
            }
        }
        
        /// <summary>Static instance of the {0} table</summary>
        [CLSCompliant(false)]
        public static ScGpEntityLinkedTableJoinFieldsTable _Instance
        {
            get
            {
                if ((instance == null))
                {
                    // The proxy is built with the private constructor, so it is the
                    // dictionary-level proxy, and once set the static field is never replaced.
                    instance = new ScGpEntityLinkedTableJoinFieldsTable();
                }
                return instance;
            }
        }
    }
}
