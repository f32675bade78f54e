namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    using System;
    using Microsoft.Dexterity.Bridge;
    
    
    public class ScGroupTable : TableProxy
    {
        private string formName;
        private static ScGroupTable instance;
        protected override Table WrappedTable
        {
            get
            {
                if ((this.wrappedTable == null))
                {
                    if ((this.formName == null))
                    {
                        // This branch is taken by _Instance and by any proxy built with a null
                        // form name.
                        this.wrappedTable = global::root.Dictionary.Tables["SC_Group"];
                    }
                    else
                    {
                        this.wrappedTable = global::root.Dictionary.Forms[this.formName].Tables["SC_Group"];
                    }
                }
                return this.wrappedTable;
            }
        }
        private Table wrappedTable;
        
        public ScGroupTable Clone()
        {
            ScGroupTable tableClone = new ScGroupTable();
            tableClone.wrappedTable = this.WrappedTable.Clone();
            return tableClone;
        }
        
        public ScGroupTable Clone(TableReferenceValue arg)
        {
            // A fresh proxy receives the wrapped table cloned with the given TableReferenceValue,
            // and this proxy keeps its own table.
            ScGroupTable tableClone = new ScGroupTable();
            tableClone.wrappedTable = this.WrappedTable.Clone(arg);
            return tableClone;
        }
        
        internal ScGroupTable(string formName)
        {
            this.formName = formName;
        }
        
        private ScGroupTable()
        {
        }
        
        [OriginalNameAttribute(@"SmartConnect Group Number")]
        public FieldReadWrite<System.Int16> SmartConnectGroupNumber
        {
            get
            {
                // This is an Int16 field, so group numbers lie between -32768 and 32767. The field
                // is fetched by name on each read.
                return ((FieldReadWrite<System.Int16>)(this.WrappedTable.Fields["SmartConnect Group Number"]));
            }
        }
        
        [OriginalNameAttribute(@"SmartConnect Group Description")]
        public FieldReadWrite<string> SmartConnectGroupDescription
        {
            get
            {
                return ((FieldReadWrite<string>)(this.WrappedTable.Fields["SmartConnect Group Description"]));
            }
        }
        
        /// <summary>Static instance of the {0} table</summary>
        [CLSCompliant(false)]
        public static ScGroupTable _Instance
        {
            get
            {
                if ((instance == null))
                {
                    // Only the first read creates the proxy, and every later read returns that one
                    // object.
                    instance = new ScGroupTable();
                }
                return instance;
            }
        }
    }
}
