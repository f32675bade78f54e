namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    using System;
    using Microsoft.Dexterity.Bridge;
    
    
    public class ScGpEntityLinkedMapsTable : TableProxy
    {
        private string formName;
        private static ScGpEntityLinkedMapsTable instance;
        protected override Table WrappedTable
        {
            get
            {
                // Nothing touches the dictionary until the first member that needs the table runs,
                // so building a proxy costs no lookup.
                if ((this.wrappedTable == null))
                {
                    if ((this.formName == null))
                    {
                        this.wrappedTable = global::root.Dictionary.Tables["SC_GP_Entity_Linked_Maps"];
                    }
                    else
                    {
                        this.wrappedTable = global::root.Dictionary.Forms[this.formName].Tables["SC_GP_Entity_Linked_Maps"];
                    }
                }
                return this.wrappedTable;
            }
        }
        private Table wrappedTable;
        
        public ScGpEntityLinkedMapsTable Clone()
        {
            ScGpEntityLinkedMapsTable tableClone = new ScGpEntityLinkedMapsTable();
            tableClone.wrappedTable = this.WrappedTable.Clone();
            return tableClone;
        }
        
        /// <summary>
        /// This works like the parameterless Clone, except that the wrapped table is cloned with
        /// the given TableReferenceValue.
        /// </summary>
        public ScGpEntityLinkedMapsTable Clone(TableReferenceValue arg)
        {
            ScGpEntityLinkedMapsTable tableClone = new ScGpEntityLinkedMapsTable();
            tableClone.wrappedTable = this.WrappedTable.Clone(arg);
            return tableClone;
        }
        
        /// <summary>
        /// Because this constructor is internal, only this assembly can create form-bound proxies.
        /// Passing null gives the same dictionary-level binding as the private constructor.
        /// </summary>
        internal ScGpEntityLinkedMapsTable(string formName)
        {
            this.formName = formName;
        }
        
        private ScGpEntityLinkedMapsTable()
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
        
        [OriginalNameAttribute(@"SmartConnect Map ID")]
        public FieldReadWrite<string> SmartConnectMapId
        {
            get
            {
                return ((FieldReadWrite<string>)(this.WrappedTable.Fields["SmartConnect Map ID"]));
            }
        }
        
        [OriginalNameAttribute(@"Intercompany ID")]
        public FieldReadWrite<string> IntercompanyId
        {
            get
            {
                return ((FieldReadWrite<string>)(this.WrappedTable.Fields["Intercompany ID"]));
            }
        }
        
        [OriginalNameAttribute(@"For Create Seq")]
        public FieldReadWrite<System.Decimal> ForCreateSeq
        {
            get
            {
                // This is a Decimal field, so values keep exact decimal digits rather than binary
                // floating point. For Delete Seq and For Update Seq follow the same pattern.
                return ((FieldReadWrite<System.Decimal>)(this.WrappedTable.Fields["For Create Seq"]));
            }
        }
        
        [OriginalNameAttribute(@"For Delete Seq")]
        public FieldReadWrite<System.Decimal> ForDeleteSeq
        {
            get
            {
                return ((FieldReadWrite<System.Decimal>)(this.WrappedTable.Fields["For Delete Seq"]));
            }
        }
        
        [OriginalNameAttribute(@"For Update Seq")]
        public FieldReadWrite<System.Decimal> ForUpdateSeq
        {
            get
            {
                return ((FieldReadWrite<System.Decimal>)(this.WrappedTable.Fields["For Update Seq"]));
            }
        }
        
        [OriginalNameAttribute(@"Event Type")]
        public FieldReadWrite<System.Int16> EventType
        {
            get
            {
                // The Int16 type limits this value to the range -32768 through 32767.
                return ((FieldReadWrite<System.Int16>)(this.WrappedTable.Fields["Event Type"]));
            }
        }
        
        /// <summary>Static instance of the {0} table</summary>
        [CLSCompliant(false)]
        public static ScGpEntityLinkedMapsTable _Instance
        {
            get
            {
                if ((instance == null))
                {
                    // The proxy is made once on first read and then reused, so every caller of
                    // _Instance shares this proxy and the table it resolved.
                    instance = new ScGpEntityLinkedMapsTable();
                }
                return instance;
            }
        }
    }
}
