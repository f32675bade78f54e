/*
 * Gives typed access to SC_Node_Parameters, whose fields pair a node number and a parameter number
 * with a technical name, a display name, a required flag and an int field type. On first use,
 * WrappedTable binds either to the dictionary table or to the one owned by a named form, and keeps
 * it. Every field property and both Clone overloads depend on that binding. Each property's cast
 * assumes the dictionary field has the matching value type.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
    using Microsoft.Dexterity.Bridge;
    
    
    public class ScNodeParametersTable : Microsoft.Dexterity.Bridge.TableProxy {
        /// <summary>
        /// Set only by the internal constructor; it is null for the shared instance and for clones.
        /// </summary>
        private string formName;
        
        private static ScNodeParametersTable instance;
        
        private Microsoft.Dexterity.Bridge.Table wrappedTable;
        
        public ScNodeParametersTable Clone() {
            ScNodeParametersTable e = new ScNodeParametersTable();
            e.wrappedTable = this.WrappedTable.Clone();
            return e;
        }
        
        /// <summary>
        /// The argument is forwarded unchanged to the Bridge table's Clone overload, and the result
        /// is wrapped in a new proxy.
        /// </summary>
        public ScNodeParametersTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg) {
            ScNodeParametersTable e = new ScNodeParametersTable();
            e.wrappedTable = this.WrappedTable.Clone(arg);
            return e;
        }
        
        /// <summary>
        /// Internal, so only code in this assembly can create a form-scoped proxy. Other callers
        /// can reach only the shared instance or clones of an existing proxy.
        /// </summary>
        internal ScNodeParametersTable(string formName) {
            this.formName = formName;
        }
        
        private ScNodeParametersTable() {
        }
        
        protected override Microsoft.Dexterity.Bridge.Table WrappedTable {
            get {
                if ((this.wrappedTable == null)) {
                    if ((this.formName == null)) {
                        this.wrappedTable = this.root.Dictionary.Tables["SC_Node_Parameters"];
                    }
                    else {
                        this.wrappedTable = this.root.Dictionary.Forms[this.formName].Tables["SC_Node_Parameters"];
                    }
                }
                return this.wrappedTable;
            }
        }
        
        [System.CLSCompliant(false)]
        public static ScNodeParametersTable _Instance {
            get {
                if ((ScNodeParametersTable.instance == null)) {
                    ScNodeParametersTable.instance = new ScNodeParametersTable();
                }
                return ScNodeParametersTable.instance;
            }
        }
        
        /// <summary>
        /// Node Number and Parameter Number use the same int type and dictionary names as in the
        /// node list item tables.
        /// </summary>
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
        
        [OriginalName("Parameter Tech Name")]
        public FieldReadWrite<string> ParameterTechName {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["Parameter Tech Name"]));
            }
        }
        
        [OriginalName("Parameter Display Name")]
        public FieldReadWrite<string> ParameterDisplayName {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["Parameter Display Name"]));
            }
        }
        
        /// <summary>
        /// RequiredCb is a bool handle, while FieldType below is exposed as a plain int handle.
        /// </summary>
        [OriginalName("Required CB")]
        public FieldReadWrite<bool> RequiredCb {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<bool>)(this.WrappedTable.Fields["Required CB"]));
            }
        }
        
        [OriginalName("Field Type")]
        public FieldReadWrite<int> FieldType {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<int>)(this.WrappedTable.Fields["Field Type"]));
            }
        }
    }
}
