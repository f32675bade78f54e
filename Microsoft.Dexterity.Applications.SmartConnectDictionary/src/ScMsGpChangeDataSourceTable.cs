/*
 * Gives typed .NET access to the dictionary table SC_MsGPChangeDataSource through the Dexterity
 * Bridge table proxy. The WrappedTable getter resolves the underlying Bridge table once and caches
 * it, taking it either from the dictionary or from a named form. Every field property and both
 * Clone overloads go through that getter, so whichever of them runs first fixes which table the
 * proxy is bound to. Each field property looks up its field by dictionary name on every call and
 * returns a field handle, not a stored value.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
    using Microsoft.Dexterity.Bridge;
    
    
    public class ScMsGpChangeDataSourceTable : Microsoft.Dexterity.Bridge.TableProxy {
        /// <summary>
        /// Name of the form whose table this proxy wraps; null means the dictionary-level table. It
        /// is read only while wrappedTable is still null.
        /// </summary>
        private string formName;
        
        private static ScMsGpChangeDataSourceTable instance;
        
        private Microsoft.Dexterity.Bridge.Table wrappedTable;
        
        /// <summary>
        /// Reads WrappedTable first, so this proxy's table is resolved, then puts the Bridge
        /// table's own Clone result into a new proxy. The new proxy's formName stays null, but it
        /// is never consulted because wrappedTable is already set.
        /// </summary>
        public ScMsGpChangeDataSourceTable Clone() {
            ScMsGpChangeDataSourceTable e = new ScMsGpChangeDataSourceTable();
            e.wrappedTable = this.WrappedTable.Clone();
            return e;
        }
        
        /// <summary>
        /// Same as Clone(), except the table reference value is passed through to the Bridge
        /// table's Clone overload.
        /// </summary>
        public ScMsGpChangeDataSourceTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg) {
            ScMsGpChangeDataSourceTable e = new ScMsGpChangeDataSourceTable();
            e.wrappedTable = this.WrappedTable.Clone(arg);
            return e;
        }
        
        internal ScMsGpChangeDataSourceTable(string formName) {
            this.formName = formName;
        }
        
        private ScMsGpChangeDataSourceTable() {
        }
        
        /// <summary>
        /// Binds lazily on the first read. A null formName reads root.Dictionary.Tables; any other
        /// value reads the Tables of that form. Later reads return the cached table.
        /// </summary>
        protected override Microsoft.Dexterity.Bridge.Table WrappedTable {
            get {
                if ((this.wrappedTable == null)) {
                    if ((this.formName == null)) {
                        this.wrappedTable = this.root.Dictionary.Tables["SC_MsGPChangeDataSource"];
                    }
                    else {
                        this.wrappedTable = this.root.Dictionary.Forms[this.formName].Tables["SC_MsGPChangeDataSource"];
                    }
                }
                return this.wrappedTable;
            }
        }
        
        /// <summary>
        /// Identifiers that start with an underscore fall outside the CLS naming rules, hence the
        /// attribute. The shared instance comes from the private constructor, so it wraps the
        /// dictionary-level table, and it is created on first access.
        /// </summary>
        [System.CLSCompliant(false)]
        public static ScMsGpChangeDataSourceTable _Instance {
            get {
                if ((ScMsGpChangeDataSourceTable.instance == null)) {
                    ScMsGpChangeDataSourceTable.instance = new ScMsGpChangeDataSourceTable();
                }
                return ScMsGpChangeDataSourceTable.instance;
            }
        }
        
        [OriginalName("MapId")]
        public FieldReadWrite<string> MapId {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["MapId"]));
            }
        }
        
        [OriginalName("ProductID")]
        public FieldReadWrite<short> ProductId {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<short>)(this.WrappedTable.Fields["ProductID"]));
            }
        }
        
        [OriginalName("SeriesNumber")]
        public FieldReadWrite<short> SeriesNumber {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<short>)(this.WrappedTable.Fields["SeriesNumber"]));
            }
        }

        [OriginalName("TablePhysicalName0")]
        public FieldReadWrite<string> TablePhysicalName0 {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["TablePhysicalName0"]));
            }
        }
        
        /// <summary>
        /// Enabled, ForCreate, ForDelete and ForUpdate are cast to bool handles. The explicit cast
        /// throws InvalidCastException if the returned field object is not a
        /// FieldReadWrite&lt;bool&gt;.
        /// </summary>
        [OriginalName("Enabled")]
        public FieldReadWrite<bool> Enabled {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<bool>)(this.WrappedTable.Fields["Enabled"]));
            }
        }
        
        [OriginalName("ForCreate")]
        public FieldReadWrite<bool> ForCreate {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<bool>)(this.WrappedTable.Fields["ForCreate"]));
            }
        }
        
        [OriginalName("ForDelete")]
        public FieldReadWrite<bool> ForDelete {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<bool>)(this.WrappedTable.Fields["ForDelete"]));
            }
        }
        
        [OriginalName("ForUpdate")]
        public FieldReadWrite<bool> ForUpdate {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<bool>)(this.WrappedTable.Fields["ForUpdate"]));
            }
        }
        
        [OriginalName("QueryString")]
        public FieldReadWrite<string> QueryString {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["QueryString"]));
            }
        }
    }
}
