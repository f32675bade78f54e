/*
 * Gives typed access to the dictionary table SC_MsGPQueryDataSource, which has string fields for a
 * map id, a connection string and a query string. WrappedTable resolves the table lazily, from
 * either the dictionary or a named form, and caches it. The field properties and both Clone
 * overloads all read through it.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
    using Microsoft.Dexterity.Bridge;
    
    
    public class ScMsGpQueryDataSourceTable : Microsoft.Dexterity.Bridge.TableProxy {
        private string formName;
        
        private static ScMsGpQueryDataSourceTable instance;
        
        private Microsoft.Dexterity.Bridge.Table wrappedTable;
        
        /// <summary>
        /// Reading WrappedTable here resolves this proxy's table before cloning. A proxy built for
        /// a form therefore yields a clone of that form's table.
        /// </summary>
        public ScMsGpQueryDataSourceTable Clone() {
            ScMsGpQueryDataSourceTable e = new ScMsGpQueryDataSourceTable();
            e.wrappedTable = this.WrappedTable.Clone();
            return e;
        }
        
        public ScMsGpQueryDataSourceTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg) {
            ScMsGpQueryDataSourceTable e = new ScMsGpQueryDataSourceTable();
            e.wrappedTable = this.WrappedTable.Clone(arg);
            return e;
        }
        
        internal ScMsGpQueryDataSourceTable(string formName) {
            this.formName = formName;
        }
        
        private ScMsGpQueryDataSourceTable() {
        }
        
        /// <summary>
        /// formName decides the lookup only on the first read; once wrappedTable is set, it is
        /// returned as is.
        /// </summary>
        protected override Microsoft.Dexterity.Bridge.Table WrappedTable {
            get {
                if ((this.wrappedTable == null)) {
                    if ((this.formName == null)) {
                        this.wrappedTable = this.root.Dictionary.Tables["SC_MsGPQueryDataSource"];
                    }
                    else {
                        this.wrappedTable = this.root.Dictionary.Forms[this.formName].Tables["SC_MsGPQueryDataSource"];
                    }
                }
                return this.wrappedTable;
            }
        }
        
        /// <summary>
        /// Shared proxy created lazily over the dictionary-level table, because the parameterless
        /// constructor leaves formName null.
        /// </summary>
        [System.CLSCompliant(false)]
        public static ScMsGpQueryDataSourceTable _Instance {
            get {
                if ((ScMsGpQueryDataSourceTable.instance == null)) {
                    ScMsGpQueryDataSourceTable.instance = new ScMsGpQueryDataSourceTable();
                }
                return ScMsGpQueryDataSourceTable.instance;
            }
        }

        [OriginalName("MapId")]
        public FieldReadWrite<string> MapId {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["MapId"]));
            }
        }
        
        /// <summary>
        /// The dictionary name of this field contains a space ("Connection String"), unlike the
        /// other two fields here. The lookup uses that spaced name, not the property name.
        /// </summary>
        [OriginalName("Connection String")]
        public FieldReadWrite<string> ConnectionString {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["Connection String"]));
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
