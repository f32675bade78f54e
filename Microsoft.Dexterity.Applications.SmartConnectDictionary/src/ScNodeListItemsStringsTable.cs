/*
 * Gives typed access to SC_Node_List_Items_Strings, whose rows carry an int node number and an int
 * parameter number together with a display string, a value string and a default-option flag.
 * WrappedTable resolves the table once and caches it, from the dictionary when no form name was
 * given or from that form otherwise. The field properties and the clones all go through it.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
    using Microsoft.Dexterity.Bridge;
    
    
    public class ScNodeListItemsStringsTable : Microsoft.Dexterity.Bridge.TableProxy {
        private string formName;
        
        private static ScNodeListItemsStringsTable instance;
        
        /// <summary>
        /// Null until the first WrappedTable read, except in proxies made by Clone, where it is set
        /// directly.
        /// </summary>
        private Microsoft.Dexterity.Bridge.Table wrappedTable;
        
        /// <summary>
        /// The new proxy comes from the private constructor. Without the assignment below, it would
        /// fall back to the dictionary-level table on first use.
        /// </summary>
        public ScNodeListItemsStringsTable Clone() {
            ScNodeListItemsStringsTable e = new ScNodeListItemsStringsTable();
            e.wrappedTable = this.WrappedTable.Clone();
            return e;
        }
        
        public ScNodeListItemsStringsTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg) {
            ScNodeListItemsStringsTable e = new ScNodeListItemsStringsTable();
            e.wrappedTable = this.WrappedTable.Clone(arg);
            return e;
        }
        
        internal ScNodeListItemsStringsTable(string formName) {
            this.formName = formName;
        }
        
        private ScNodeListItemsStringsTable() {
        }
        
        protected override Microsoft.Dexterity.Bridge.Table WrappedTable {
            get {
                if ((this.wrappedTable == null)) {
                    if ((this.formName == null)) {
                        this.wrappedTable = this.root.Dictionary.Tables["SC_Node_List_Items_Strings"];
                    }
                    else {
                        this.wrappedTable = this.root.Dictionary.Forms[this.formName].Tables["SC_Node_List_Items_Strings"];
                    }
                }
                return this.wrappedTable;
            }
        }
        
        /// <summary>
        /// Created on first access and reused afterwards. Because it is built without a form name,
        /// it always targets the dictionary-level table.
        /// </summary>
        [System.CLSCompliant(false)]
        public static ScNodeListItemsStringsTable _Instance {
            get {
                if ((ScNodeListItemsStringsTable.instance == null)) {
                    ScNodeListItemsStringsTable.instance = new ScNodeListItemsStringsTable();
                }
                return ScNodeListItemsStringsTable.instance;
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
        
        /// <summary>
        /// Display String and Value String are separate string fields. Each property returns a
        /// handle, so reading or writing the value goes through that handle rather than through
        /// this property.
        /// </summary>
        [OriginalName("Display String")]
        public FieldReadWrite<string> DisplayString {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["Display String"]));
            }
        }
        
        [OriginalName("Value String")]
        public FieldReadWrite<string> ValueString {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["Value String"]));
            }
        }
        
        [OriginalName("Default Option")]
        public FieldReadWrite<bool> DefaultOption {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<bool>)(this.WrappedTable.Fields["Default Option"]));
            }
        }
    }
}
