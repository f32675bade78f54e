/*
 * Gives typed access to SC_MsGpRealTimeDataSourceAssociation, whose fields pair a map ID with an
 * intercompany ID, a product ID, a series number and a table technical name. As in the sibling
 * proxies, WrappedTable picks the dictionary table or a form's copy on first use and caches it.
 * Each property then fetches a field handle from that table by name. The Clone overloads wrap the
 * result of the Bridge table's Clone in a new proxy.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
    using Microsoft.Dexterity.Bridge;
    
    
    public class ScMsGpRealTimeDataSourceAssociationTable : Microsoft.Dexterity.Bridge.TableProxy {
        private string formName;
        
        private static ScMsGpRealTimeDataSourceAssociationTable instance;
        
        private Microsoft.Dexterity.Bridge.Table wrappedTable;
        
        public ScMsGpRealTimeDataSourceAssociationTable Clone() {
            ScMsGpRealTimeDataSourceAssociationTable e = new ScMsGpRealTimeDataSourceAssociationTable();
            e.wrappedTable = this.WrappedTable.Clone();
            return e;
        }
        
        /// <summary>
        /// Passes the reference value to the Bridge table's Clone overload; the proxy itself does
        /// no checking on arg.
        /// </summary>
        public ScMsGpRealTimeDataSourceAssociationTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg) {
            ScMsGpRealTimeDataSourceAssociationTable e = new ScMsGpRealTimeDataSourceAssociationTable();
            e.wrappedTable = this.WrappedTable.Clone(arg);
            return e;
        }
        
        /// <summary>
        /// Creates a form-scoped proxy. The name is only stored here and is used later, when
        /// WrappedTable first resolves, so any lookup problem with the form name can only arise on
        /// that first field access.
        /// </summary>
        internal ScMsGpRealTimeDataSourceAssociationTable(string formName) {
            this.formName = formName;
        }
        
        private ScMsGpRealTimeDataSourceAssociationTable() {
        }
        
        protected override Microsoft.Dexterity.Bridge.Table WrappedTable {
            get {
                if ((this.wrappedTable == null)) {
                    if ((this.formName == null)) {
                        this.wrappedTable = this.root.Dictionary.Tables["SC_MsGpRealTimeDataSourceAssociation"];
                    }
                    else {
                        this.wrappedTable = this.root.Dictionary.Forms[this.formName].Tables["SC_MsGpRealTimeDataSourceAssociation"];
                    }
                }
                return this.wrappedTable;
            }
        }
        
        [System.CLSCompliant(false)]
        public static ScMsGpRealTimeDataSourceAssociationTable _Instance {
            get {
                if ((ScMsGpRealTimeDataSourceAssociationTable.instance == null)) {
                    ScMsGpRealTimeDataSourceAssociationTable.instance = new ScMsGpRealTimeDataSourceAssociationTable();
                }
                return ScMsGpRealTimeDataSourceAssociationTable.instance;
            }
        }
        
        /// <summary>
        /// Field names in this table contain spaces, e.g. "Product ID" and "Series Number", whereas
        /// the change data source table uses "ProductID" and "SeriesNumber". Each property uses its
        /// own table's spelling.
        /// </summary>
        [OriginalName("SmartConnect Map ID")]
        public FieldReadWrite<string> SmartConnectMapId {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["SmartConnect Map ID"]));
            }
        }
        
        [OriginalName("Intercompany ID")]
        public FieldReadWrite<string> IntercompanyId {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["Intercompany ID"]));
            }
        }
        
        /// <summary>
        /// ProductId and SeriesNumber are 16-bit short handles, so a value outside -32768 to 32767
        /// cannot be stored through them.
        /// </summary>
        [OriginalName("Product ID")]
        public FieldReadWrite<short> ProductId {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<short>)(this.WrappedTable.Fields["Product ID"]));
            }
        }
        
        [OriginalName("Series Number")]
        public FieldReadWrite<short> SeriesNumber {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<short>)(this.WrappedTable.Fields["Series Number"]));
            }
        }
        
        [OriginalName("Table Technical Name")]
        public FieldReadWrite<string> TableTechnicalName {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["Table Technical Name"]));
            }
        }
    }
}
