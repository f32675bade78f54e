/*
 * Gives typed access to SC_Node_List_Items, which has int fields for node number, parameter number
 * and line item sequence, plus a string field named "String A 255". WrappedTable binds to the
 * underlying table lazily and keeps it cached for the proxy's lifetime. If a form name was given,
 * it selects a form-scoped table.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
    using Microsoft.Dexterity.Bridge;
    
    
    public class ScNodeListItemsTable : Microsoft.Dexterity.Bridge.TableProxy {
        private string formName;
        
        private static ScNodeListItemsTable instance;
        
        private Microsoft.Dexterity.Bridge.Table wrappedTable;
        
        /// <summary>
        /// Returns a new proxy around the Bridge table's own clone. Because WrappedTable is read
        /// first, cloning a proxy that has not been used yet also binds that proxy.
        /// </summary>
        public ScNodeListItemsTable Clone() {
            ScNodeListItemsTable e = new ScNodeListItemsTable();
            e.wrappedTable = this.WrappedTable.Clone();
            return e;
        }
        
        public ScNodeListItemsTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg) {
            ScNodeListItemsTable e = new ScNodeListItemsTable();
            e.wrappedTable = this.WrappedTable.Clone(arg);
            return e;
        }
        
        internal ScNodeListItemsTable(string formName) {
            this.formName = formName;
        }
        
        private ScNodeListItemsTable() {
        }
        
        /// <summary>
        /// On the first read, the form name decides where to find the table: null reads
        /// Dictionary.Tables, and any other value reads Dictionary.Forms[name].Tables.
        /// </summary>
        protected override Microsoft.Dexterity.Bridge.Table WrappedTable {
            get {
                if ((this.wrappedTable == null)) {
                    if ((this.formName == null)) {
                        this.wrappedTable = this.root.Dictionary.Tables["SC_Node_List_Items"];
                    }
                    else {
                        this.wrappedTable = this.root.Dictionary.Forms[this.formName].Tables["SC_Node_List_Items"];
                    }
                }
                return this.wrappedTable;
            }
        }
        
        /// <summary>
        /// Created on first access; later calls return the same object.
        /// </summary>
        [System.CLSCompliant(false)]
        public static ScNodeListItemsTable _Instance {
            get {
                if ((ScNodeListItemsTable.instance == null)) {
                    ScNodeListItemsTable.instance = new ScNodeListItemsTable();
                }
                return ScNodeListItemsTable.instance;
            }
        }
        
        [OriginalName("Node Number")]
        public FieldReadWrite<int> NodeNumber {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<int>)(this.WrappedTable.Fields["Node Number"]));
            }
        }
        
        [OriginalName("Parameter Number")]
        public FieldReadWrite<int> ParameterNumber {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<int>)(this.WrappedTable.Fields["Parameter Number"]));
            }
        }
        
        [OriginalName("Line Item Sequence")]
        public FieldReadWrite<int> LineItemSequence {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<int>)(this.WrappedTable.Fields["Line Item Sequence"]));
            }
        }
        
        /// <summary>
        /// The property name drops the spaces of the dictionary field name; the lookup uses the
        /// spaced name.
        /// </summary>
        [OriginalName("String A 255")]
        public FieldReadWrite<string> StringA255 {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["String A 255"]));
            }
        }
    }
}
