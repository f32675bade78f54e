/*
 * Gives typed access to SC_Node_Security, which holds a user ID string, a company ID stored as a
 * short, and an int node number. WrappedTable binds the proxy lazily to the dictionary table or to
 * a named form's copy and caches it. The field properties then look up their handles in that
 * cached table on every call.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
    using Microsoft.Dexterity.Bridge;
    
    
    public class ScNodeSecurityTable : Microsoft.Dexterity.Bridge.TableProxy {
        private string formName;
        
        private static ScNodeSecurityTable instance;
        
        private Microsoft.Dexterity.Bridge.Table wrappedTable;
        
        /// <summary>
        /// Reading WrappedTable here binds this proxy if it is not bound yet; the clone then gets
        /// its own cached table.
        /// </summary>
        public ScNodeSecurityTable Clone() {
            ScNodeSecurityTable e = new ScNodeSecurityTable();
            e.wrappedTable = this.WrappedTable.Clone();
            return e;
        }
        
        public ScNodeSecurityTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg) {
            ScNodeSecurityTable e = new ScNodeSecurityTable();
            e.wrappedTable = this.WrappedTable.Clone(arg);
            return e;
        }
        
        internal ScNodeSecurityTable(string formName) {
            this.formName = formName;
        }
        
        private ScNodeSecurityTable() {
        }
        
        /// <summary>
        /// Once the table is cached, the same Bridge table is returned on every call, and the form
        /// name is not read again.
        /// </summary>
        protected override Microsoft.Dexterity.Bridge.Table WrappedTable {
            get {
                if ((this.wrappedTable == null)) {
                    if ((this.formName == null)) {
                        this.wrappedTable = this.root.Dictionary.Tables["SC_Node_Security"];
                    }
                    else {
                        this.wrappedTable = this.root.Dictionary.Forms[this.formName].Tables["SC_Node_Security"];
                    }
                }
                return this.wrappedTable;
            }
        }
        
        /// <summary>
        /// Identifiers that begin with an underscore break the CLS naming rules, which is why this
        /// property opts out of CLS compliance.
        /// </summary>
        [System.CLSCompliant(false)]
        public static ScNodeSecurityTable _Instance {
            get {
                if ((ScNodeSecurityTable.instance == null)) {
                    ScNodeSecurityTable.instance = new ScNodeSecurityTable();
                }
                return ScNodeSecurityTable.instance;
            }
        }
        
        [OriginalName("User ID")]
        public FieldReadWrite<string> UserId {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["User ID"]));
            }
        }
        
        [OriginalName("Company ID")]
        public FieldReadWrite<short> CompanyId {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<short>)(this.WrappedTable.Fields["Company ID"]));
            }
        }
        
        /// <summary>
        /// Uses the same dictionary name and int type as the Node Number field in the other node
        /// tables.
        /// </summary>
        [OriginalName("Node Number")]
        public FieldReadWrite<int> NodeNumber {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<int>)(this.WrappedTable.Fields["Node Number"]));
            }
        }
    }
}
