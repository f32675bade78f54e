/*
 * Gives typed access to nine Dexterity dictionary tables, one TableProxy subclass per table, all
 * built on one pattern. Each class resolves its Bridge Table lazily in the WrappedTable getter and
 * caches it in wrappedTable. The table comes from the dictionary's own Tables collection when no
 * form name was given, or from that form's Tables otherwise. The shared proxy from _Instance uses
 * the parameterless constructor, so it always resolves the dictionary-level table; only the
 * internal constructor binds a form name. Clone sets the new proxy's cache directly, and field
 * properties fetch and cast the named field on every read.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
    
    
    /// <summary>
    /// Proxy for the SC_Node_Types table, exposing two string fields and two short fields through
    /// typed FieldReadWrite properties.
    /// </summary>
    public class ScNodeTypesTable : Microsoft.Dexterity.Bridge.TableProxy {
        
        /// <summary>
        /// Null makes WrappedTable use the dictionary-level table, and a non-null value names the
        /// form whose own table collection is searched. It is assigned only by the internal
        /// constructor, so proxies made by _Instance or Clone keep it null.
        /// </summary>
        private string formName;
        
        /// <summary>
        /// Shared proxy handed out by _Instance; being static, there is one per class for the whole
        /// process, not one per form.
        /// </summary>
        private static ScNodeTypesTable instance;

        /// <summary>
        /// Cache for the resolved Bridge table. It stays null until the first WrappedTable read,
        /// unless Clone fills it up front.
        /// </summary>
        private Microsoft.Dexterity.Bridge.Table wrappedTable;

        /// <summary>
        /// Reads WrappedTable first, so cloning forces this proxy's own table to be resolved before
        /// the copy is made; the new proxy is separate from the _Instance one.
        /// </summary>
        public ScNodeTypesTable Clone() {
            ScNodeTypesTable result = new ScNodeTypesTable();
            // Writing the field directly means the clone's WrappedTable getter finds a non-null
            // cache and never looks a table up by name, so its null formName is never consulted.
            result.wrappedTable = this.WrappedTable.Clone();
            return result;
        }

        /// <summary>
        /// Same steps as the parameterless Clone, but passes arg to the Table's Clone overload that
        /// takes a TableReferenceValue.
        /// </summary>
        public ScNodeTypesTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg) {
            ScNodeTypesTable result = new ScNodeTypesTable();
            result.wrappedTable = this.WrappedTable.Clone(arg);
            return result;
        }

        /// <summary>
        /// Binds the proxy to the named form's table: with formName "X", the first WrappedTable
        /// read uses Dictionary.Forms["X"].Tables["SC_Node_Types"].
        /// </summary>
        internal ScNodeTypesTable(string formName) {
            this.formName = formName;
        }

        /// <summary>
        /// Used by _Instance and by both Clone overloads; leaves formName null and wrappedTable
        /// unset.
        /// </summary>
        private ScNodeTypesTable() {
        }

        /// <summary>
        /// The first read stores the lookup result in wrappedTable, and every later read returns
        /// that same cached object with no second lookup by name. root is not declared here and
        /// comes from TableProxy.
        /// </summary>
        protected override Microsoft.Dexterity.Bridge.Table WrappedTable {
            get {
                // The check is on the cache, not on formName, so a clone whose cache was set by
                // Clone skips both lookup branches.
                if ((this.wrappedTable == null)) {
                    if ((this.formName == null)) {
                        // No form name: the table is found in the dictionary's own Tables
                        // collection by its technical name.
                        this.wrappedTable = this.root.Dictionary.Tables["SC_Node_Types"];
                    }
                    else {
                        // Form name given: the table is reached through that form's Tables, so a
                        // form-bound proxy gets the form's table rather than the dictionary-level
                        // one.
                        this.wrappedTable = this.root.Dictionary.Forms[this.formName].Tables["SC_Node_Types"];
                    }
                }
                return this.wrappedTable;
            }
        }

        /// <summary>
        /// Built on first read with the private constructor, so the shared instance always resolves
        /// the dictionary-level SC_Node_Types and never a form's table.
        /// </summary>
        [System.CLSCompliant(false)]
        public static ScNodeTypesTable _Instance {
            get {
                if ((instance == null)) {
                    instance = new ScNodeTypesTable();
                }
                return instance;
            }
        }
        
        /// <summary>
        /// The key passed to Fields is the dictionary field name, also recorded in the attribute.
        /// Each read indexes Fields again and casts, and if the stored field is not a
        /// FieldReadWrite&lt;string&gt; the cast throws InvalidCastException.
        /// </summary>
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Node Type Tech Name")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> NodeTypeTechName {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["Node Type Tech Name"]));
            }
        }
        
        /// <summary>
        /// Display counterpart of NodeTypeTechName, with the same lookup and cast on each read.
        /// </summary>
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Node Type Display Name")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> NodeTypeDisplayName {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["Node Type Display Name"]));
            }
        }
        
        /// <summary>
        /// Typed as short, so the cast expects FieldReadWrite&lt;short&gt;; a field stored with
        /// another value type would make it throw.
        /// </summary>
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("SmartConnect Group Number")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<short> SmartConnectGroupNumber {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<short>)(this.WrappedTable.Fields["SmartConnect Group Number"]));
            }
        }
        
        /// <summary>
        /// Same field name and short type as NodeTypeNumber on ScNodeTypesTempTable and
        /// ScNodesTable, so values read here can be assigned to those fields without conversion.
        /// </summary>
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Node Type Number")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<short> NodeTypeNumber {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<short>)(this.WrappedTable.Fields["Node Type Number"]));
            }
        }
    }
    
    /// <summary>
    /// Proxy for SC_Node_Types_TEMP, built like ScNodeTypesTable but with its own static instance
    /// and cache, so the two never share a resolved table.
    /// </summary>
    public class ScNodeTypesTempTable : Microsoft.Dexterity.Bridge.TableProxy {
        
        private string formName;
        
        private static ScNodeTypesTempTable instance;

        private Microsoft.Dexterity.Bridge.Table wrappedTable;

        /// <summary>
        /// Resolves this proxy's table, then wraps its clone in a new proxy whose cache is already
        /// set.
        /// </summary>
        public ScNodeTypesTempTable Clone() {
            ScNodeTypesTempTable result = new ScNodeTypesTempTable();
            result.wrappedTable = this.WrappedTable.Clone();
            return result;
        }

        public ScNodeTypesTempTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg) {
            ScNodeTypesTempTable result = new ScNodeTypesTempTable();
            result.wrappedTable = this.WrappedTable.Clone(arg);
            return result;
        }

        /// <summary>
        /// With formName "X", the first WrappedTable read resolves
        /// Dictionary.Forms["X"].Tables["SC_Node_Types_TEMP"].
        /// </summary>
        internal ScNodeTypesTempTable(string formName) {
            this.formName = formName;
        }

        private ScNodeTypesTempTable() {
        }

        /// <summary>
        /// Same lazy lookup and caching as the other proxies; the table name string is the only
        /// difference.
        /// </summary>
        protected override Microsoft.Dexterity.Bridge.Table WrappedTable {
            get {
                if ((this.wrappedTable == null)) {
                    if ((this.formName == null)) {
                        this.wrappedTable = this.root.Dictionary.Tables["SC_Node_Types_TEMP"];
                    }
                    else {
                        this.wrappedTable = this.root.Dictionary.Forms[this.formName].Tables["SC_Node_Types_TEMP"];
                    }
                }
                return this.wrappedTable;
            }
        }

        /// <summary>
        /// The shared instance only ever reaches the dictionary-level SC_Node_Types_TEMP.
        /// </summary>
        [System.CLSCompliant(false)]
        public static ScNodeTypesTempTable _Instance {
            get {
                if ((instance == null)) {
                    instance = new ScNodeTypesTempTable();
                }
                return instance;
            }
        }
        
        /// <summary>
        /// The only int field of this proxy, so the cast expects FieldReadWrite&lt;int&gt;.
        /// </summary>
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Line Item Sequence")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<int> LineItemSequence {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<int>)(this.WrappedTable.Fields["Line Item Sequence"]));
            }
        }
        
        /// <summary>
        /// Matches NodeTypeNumber on ScNodeTypesTable in both name and short type.
        /// </summary>
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Node Type Number")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<short> NodeTypeNumber {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<short>)(this.WrappedTable.Fields["Node Type Number"]));
            }
        }
        
        /// <summary>
        /// Short, matching SmartConnectGroupNumber on ScNodeTypesTable.
        /// </summary>
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("SmartConnect Group Number")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<short> SmartConnectGroupNumber {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<short>)(this.WrappedTable.Fields["SmartConnect Group Number"]));
            }
        }
    }
    
    /// <summary>
    /// Proxy for SC_Nodes with six fields: two ints, two shorts and two strings.
    /// </summary>
    public class ScNodesTable : Microsoft.Dexterity.Bridge.TableProxy {
        
        private string formName;
        
        private static ScNodesTable instance;

        private Microsoft.Dexterity.Bridge.Table wrappedTable;

        /// <summary>
        /// Forces resolution of this proxy's table before cloning it, so a form-bound proxy yields
        /// a clone of the form's table.
        /// </summary>
        public ScNodesTable Clone() {
            ScNodesTable result = new ScNodesTable();
            result.wrappedTable = this.WrappedTable.Clone();
            return result;
        }

        public ScNodesTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg) {
            ScNodesTable result = new ScNodesTable();
            result.wrappedTable = this.WrappedTable.Clone(arg);
            return result;
        }

        internal ScNodesTable(string formName) {
            this.formName = formName;
        }

        private ScNodesTable() {
        }

        /// <summary>
        /// Resolved once per proxy; the dictionary-level and form-level lookups differ only in the
        /// collection searched.
        /// </summary>
        protected override Microsoft.Dexterity.Bridge.Table WrappedTable {
            get {
                if ((this.wrappedTable == null)) {
                    if ((this.formName == null)) {
                        this.wrappedTable = this.root.Dictionary.Tables["SC_Nodes"];
                    }
                    else {
                        this.wrappedTable = this.root.Dictionary.Forms[this.formName].Tables["SC_Nodes"];
                    }
                }
                return this.wrappedTable;
            }
        }

        /// <summary>
        /// One shared dictionary-level proxy per process, created on first read.
        /// </summary>
        [System.CLSCompliant(false)]
        public static ScNodesTable _Instance {
            get {
                if ((instance == null)) {
                    instance = new ScNodesTable();
                }
                return instance;
            }
        }
        
        /// <summary>
        /// Short-typed, the same as NodeTypeNumber on ScNodeTypesTable.
        /// </summary>
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Node Type Number")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<short> NodeTypeNumber {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<short>)(this.WrappedTable.Fields["Node Type Number"]));
            }
        }
        
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Node Tech Name")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> NodeTechName {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["Node Tech Name"]));
            }
        }
        
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Node Display Name")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> NodeDisplayName {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["Node Display Name"]));
            }
        }
        
        /// <summary>
        /// Int-typed, unlike the short numbers on the node type proxies, so the cast expects
        /// FieldReadWrite&lt;int&gt;.
        /// </summary>
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Node Number")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<int> NodeNumber {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<int>)(this.WrappedTable.Fields["Node Number"]));
            }
        }
        
        /// <summary>
        /// Same int type as NodeNumber, so a value read from one can be compared with or assigned
        /// to the other without conversion.
        /// </summary>
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Parent Node Number")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<int> ParentNodeNumber {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<int>)(this.WrappedTable.Fields["Parent Node Number"]));
            }
        }
        
        /// <summary>
        /// Short-typed; the cast expects FieldReadWrite&lt;short&gt;.
        /// </summary>
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Node Ordering")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<short> NodeOrdering {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<short>)(this.WrappedTable.Fields["Node Ordering"]));
            }
        }
    }
    
    /// <summary>
    /// Proxy for SC_ODBCDataSource. Its four fields have the same names and types as those of
    /// ScOledbDataSourceTable, and only the table name differs.
    /// </summary>
    public class ScOdbcDataSourceTable : Microsoft.Dexterity.Bridge.TableProxy {
        
        private string formName;
        
        private static ScOdbcDataSourceTable instance;

        private Microsoft.Dexterity.Bridge.Table wrappedTable;

        public ScOdbcDataSourceTable Clone() {
            ScOdbcDataSourceTable result = new ScOdbcDataSourceTable();
            result.wrappedTable = this.WrappedTable.Clone();
            return result;
        }

        public ScOdbcDataSourceTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg) {
            ScOdbcDataSourceTable result = new ScOdbcDataSourceTable();
            result.wrappedTable = this.WrappedTable.Clone(arg);
            return result;
        }

        internal ScOdbcDataSourceTable(string formName) {
            this.formName = formName;
        }

        private ScOdbcDataSourceTable() {
        }

        /// <summary>
        /// Lazy lookup of SC_ODBCDataSource, cached after the first read.
        /// </summary>
        protected override Microsoft.Dexterity.Bridge.Table WrappedTable {
            get {
                if ((this.wrappedTable == null)) {
                    if ((this.formName == null)) {
                        this.wrappedTable = this.root.Dictionary.Tables["SC_ODBCDataSource"];
                    }
                    else {
                        this.wrappedTable = this.root.Dictionary.Forms[this.formName].Tables["SC_ODBCDataSource"];
                    }
                }
                return this.wrappedTable;
            }
        }

        /// <summary>
        /// Shared instance bound to the dictionary-level table only.
        /// </summary>
        [System.CLSCompliant(false)]
        public static ScOdbcDataSourceTable _Instance {
            get {
                if ((instance == null)) {
                    instance = new ScOdbcDataSourceTable();
                }
                return instance;
            }
        }
        
        /// <summary>
        /// Same key and string type as MapId on ScOledbDataSourceTable.
        /// </summary>
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("MapId")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> MapId {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["MapId"]));
            }
        }
        
        /// <summary>
        /// Short-typed, so the cast expects FieldReadWrite&lt;short&gt;.
        /// </summary>
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Preview Count")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<short> PreviewCount {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<short>)(this.WrappedTable.Fields["Preview Count"]));
            }
        }
        
        /// <summary>
        /// The key "Connection String" contains a space while "QueryString" does not; each key must
        /// match the dictionary field name exactly.
        /// </summary>
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Connection String")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> ConnectionString {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["Connection String"]));
            }
        }
        
        /// <summary>
        /// Key spelled without a space, as in the attribute.
        /// </summary>
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("QueryString")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> QueryString {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["QueryString"]));
            }
        }
    }
    
    /// <summary>
    /// Proxy for SC_OLEDBDataSource, field for field the same as ScOdbcDataSourceTable apart from
    /// the table name.
    /// </summary>
    public class ScOledbDataSourceTable : Microsoft.Dexterity.Bridge.TableProxy {
        
        private string formName;
        
        private static ScOledbDataSourceTable instance;

        private Microsoft.Dexterity.Bridge.Table wrappedTable;

        public ScOledbDataSourceTable Clone() {
            ScOledbDataSourceTable result = new ScOledbDataSourceTable();
            result.wrappedTable = this.WrappedTable.Clone();
            return result;
        }

        /// <summary>
        /// Passes arg to the Table's Clone overload after resolving this proxy's table.
        /// </summary>
        public ScOledbDataSourceTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg) {
            ScOledbDataSourceTable result = new ScOledbDataSourceTable();
            result.wrappedTable = this.WrappedTable.Clone(arg);
            return result;
        }

        internal ScOledbDataSourceTable(string formName) {
            this.formName = formName;
        }

        private ScOledbDataSourceTable() {
        }

        /// <summary>
        /// Lazy lookup of SC_OLEDBDataSource, cached after the first read.
        /// </summary>
        protected override Microsoft.Dexterity.Bridge.Table WrappedTable {
            get {
                if ((this.wrappedTable == null)) {
                    if ((this.formName == null)) {
                        this.wrappedTable = this.root.Dictionary.Tables["SC_OLEDBDataSource"];
                    }
                    else {
                        this.wrappedTable = this.root.Dictionary.Forms[this.formName].Tables["SC_OLEDBDataSource"];
                    }
                }
                return this.wrappedTable;
            }
        }

        /// <summary>
        /// Shared instance, dictionary-level only.
        /// </summary>
        [System.CLSCompliant(false)]
        public static ScOledbDataSourceTable _Instance {
            get {
                if ((instance == null)) {
                    instance = new ScOledbDataSourceTable();
                }
                return instance;
            }
        }
        
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("MapId")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> MapId {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["MapId"]));
            }
        }
        
        /// <summary>
        /// Short-typed, matching PreviewCount on ScOdbcDataSourceTable.
        /// </summary>
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Preview Count")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<short> PreviewCount {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<short>)(this.WrappedTable.Fields["Preview Count"]));
            }
        }
        
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Connection String")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> ConnectionString {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["Connection String"]));
            }
        }
        
        /// <summary>
        /// Key spelled without a space, as in the attribute.
        /// </summary>
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("QueryString")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> QueryString {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["QueryString"]));
            }
        }
    }
    
    /// <summary>
    /// Proxy for SC_Parameter_TEMP with one int field and two string fields.
    /// </summary>
    public class ScParameterTempTable : Microsoft.Dexterity.Bridge.TableProxy {
        
        private string formName;
        
        private static ScParameterTempTable instance;

        private Microsoft.Dexterity.Bridge.Table wrappedTable;

        public ScParameterTempTable Clone() {
            ScParameterTempTable result = new ScParameterTempTable();
            result.wrappedTable = this.WrappedTable.Clone();
            return result;
        }

        /// <summary>
        /// Clones the resolved table with arg and wraps it in a new proxy with its cache set.
        /// </summary>
        public ScParameterTempTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg) {
            ScParameterTempTable result = new ScParameterTempTable();
            result.wrappedTable = this.WrappedTable.Clone(arg);
            return result;
        }

        internal ScParameterTempTable(string formName) {
            this.formName = formName;
        }

        private ScParameterTempTable() {
        }

        /// <summary>
        /// Lazy lookup of SC_Parameter_TEMP, cached after the first read.
        /// </summary>
        protected override Microsoft.Dexterity.Bridge.Table WrappedTable {
            get {
                if ((this.wrappedTable == null)) {
                    if ((this.formName == null)) {
                        this.wrappedTable = this.root.Dictionary.Tables["SC_Parameter_TEMP"];
                    }
                    else {
                        this.wrappedTable = this.root.Dictionary.Forms[this.formName].Tables["SC_Parameter_TEMP"];
                    }
                }
                return this.wrappedTable;
            }
        }

        /// <summary>
        /// Shared instance, dictionary-level only.
        /// </summary>
        [System.CLSCompliant(false)]
        public static ScParameterTempTable _Instance {
            get {
                if ((instance == null)) {
                    instance = new ScParameterTempTable();
                }
                return instance;
            }
        }
        
        /// <summary>
        /// Key "Ord Line" with a space; the cast expects FieldReadWrite&lt;int&gt;.
        /// </summary>
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Ord Line")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<int> OrdLine {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<int>)(this.WrappedTable.Fields["Ord Line"]));
            }
        }
        
        /// <summary>
        /// Same name and string type as NodeTechName on ScNodesTable.
        /// </summary>
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Node Tech Name")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> NodeTechName {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["Node Tech Name"]));
            }
        }
        
        /// <summary>
        /// String-typed, with the same lookup and cast on each read.
        /// </summary>
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Parameter Tech Name")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> ParameterTechName {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["Parameter Tech Name"]));
            }
        }
    }
    
    /// <summary>
    /// Proxy for SC_Permissions with one string field and two short fields.
    /// </summary>
    public class ScPermissionsTable : Microsoft.Dexterity.Bridge.TableProxy {
        
        private string formName;
        
        private static ScPermissionsTable instance;

        private Microsoft.Dexterity.Bridge.Table wrappedTable;

        public ScPermissionsTable Clone() {
            ScPermissionsTable result = new ScPermissionsTable();
            result.wrappedTable = this.WrappedTable.Clone();
            return result;
        }

        public ScPermissionsTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg) {
            ScPermissionsTable result = new ScPermissionsTable();
            result.wrappedTable = this.WrappedTable.Clone(arg);
            return result;
        }

        internal ScPermissionsTable(string formName) {
            this.formName = formName;
        }

        private ScPermissionsTable() {
        }

        /// <summary>
        /// Lazy lookup of SC_Permissions, cached after the first read.
        /// </summary>
        protected override Microsoft.Dexterity.Bridge.Table WrappedTable {
            get {
                if ((this.wrappedTable == null)) {
                    if ((this.formName == null)) {
                        this.wrappedTable = this.root.Dictionary.Tables["SC_Permissions"];
                    }
                    else {
                        this.wrappedTable = this.root.Dictionary.Forms[this.formName].Tables["SC_Permissions"];
                    }
                }
                return this.wrappedTable;
            }
        }

        /// <summary>
        /// Shared instance, dictionary-level only.
        /// </summary>
        [System.CLSCompliant(false)]
        public static ScPermissionsTable _Instance {
            get {
                if ((instance == null)) {
                    instance = new ScPermissionsTable();
                }
                return instance;
            }
        }
        
        /// <summary>
        /// String-typed; the key "User ID" must match the dictionary field name exactly.
        /// </summary>
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("User ID")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> UserId {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["User ID"]));
            }
        }
        
        /// <summary>
        /// Short-typed, so the cast expects FieldReadWrite&lt;short&gt;.
        /// </summary>
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Company ID")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<short> CompanyId {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<short>)(this.WrappedTable.Fields["Company ID"]));
            }
        }
        
        /// <summary>
        /// Short-typed, with the same lookup and cast on each read.
        /// </summary>
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Permission Type")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<short> PermissionType {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<short>)(this.WrappedTable.Fields["Permission Type"]));
            }
        }
    }
    
    /// <summary>
    /// Proxy for SC_Product_List with one short and one string field.
    /// </summary>
    public class ScProductListTable : Microsoft.Dexterity.Bridge.TableProxy {
        
        private string formName;
        
        private static ScProductListTable instance;

        private Microsoft.Dexterity.Bridge.Table wrappedTable;

        public ScProductListTable Clone() {
            ScProductListTable result = new ScProductListTable();
            result.wrappedTable = this.WrappedTable.Clone();
            return result;
        }

        public ScProductListTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg) {
            ScProductListTable result = new ScProductListTable();
            result.wrappedTable = this.WrappedTable.Clone(arg);
            return result;
        }

        internal ScProductListTable(string formName) {
            this.formName = formName;
        }

        private ScProductListTable() {
        }

        /// <summary>
        /// Lazy lookup of SC_Product_List, cached after the first read.
        /// </summary>
        protected override Microsoft.Dexterity.Bridge.Table WrappedTable {
            get {
                if ((this.wrappedTable == null)) {
                    if ((this.formName == null)) {
                        this.wrappedTable = this.root.Dictionary.Tables["SC_Product_List"];
                    }
                    else {
                        this.wrappedTable = this.root.Dictionary.Forms[this.formName].Tables["SC_Product_List"];
                    }
                }
                return this.wrappedTable;
            }
        }

        /// <summary>
        /// Shared instance, dictionary-level only.
        /// </summary>
        [System.CLSCompliant(false)]
        public static ScProductListTable _Instance {
            get {
                if ((instance == null)) {
                    instance = new ScProductListTable();
                }
                return instance;
            }
        }
        
        /// <summary>
        /// Same key and short type as ProductId on ScProductSeriesListTable, so values can be
        /// passed between them without conversion.
        /// </summary>
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Product ID")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<short> ProductId {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<short>)(this.WrappedTable.Fields["Product ID"]));
            }
        }
        
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Product Name")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> ProductName {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["Product Name"]));
            }
        }
    }
    
    /// <summary>
    /// Proxy for SC_Product_Series_List with three short fields and one string field.
    /// </summary>
    public class ScProductSeriesListTable : Microsoft.Dexterity.Bridge.TableProxy {
        
        private string formName;
        
        private static ScProductSeriesListTable instance;

        private Microsoft.Dexterity.Bridge.Table wrappedTable;

        public ScProductSeriesListTable Clone() {
            ScProductSeriesListTable result = new ScProductSeriesListTable();
            result.wrappedTable = this.WrappedTable.Clone();
            return result;
        }

        public ScProductSeriesListTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg) {
            ScProductSeriesListTable result = new ScProductSeriesListTable();
            result.wrappedTable = this.WrappedTable.Clone(arg);
            return result;
        }

        internal ScProductSeriesListTable(string formName) {
            this.formName = formName;
        }

        private ScProductSeriesListTable() {
        }

        /// <summary>
        /// Lazy lookup of SC_Product_Series_List; this is the last of the nine getters, and all
        /// follow the same steps.
        /// </summary>
        protected override Microsoft.Dexterity.Bridge.Table WrappedTable {
            get {
                if ((this.wrappedTable == null)) {
                    if ((this.formName == null)) {
                        this.wrappedTable = this.root.Dictionary.Tables["SC_Product_Series_List"];
                    }
                    else {
                        this.wrappedTable = this.root.Dictionary.Forms[this.formName].Tables["SC_Product_Series_List"];
                    }
                }
                return this.wrappedTable;
            }
        }

        /// <summary>
        /// Shared instance, dictionary-level only.
        /// </summary>
        [System.CLSCompliant(false)]
        public static ScProductSeriesListTable _Instance {
            get {
                if ((instance == null)) {
                    instance = new ScProductSeriesListTable();
                }
                return instance;
            }
        }
        
        /// <summary>
        /// Matches ProductId on ScProductListTable in name and short type.
        /// </summary>
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Product ID")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<short> ProductId {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<short>)(this.WrappedTable.Fields["Product ID"]));
            }
        }
        
        /// <summary>
        /// Short-typed, so the cast expects FieldReadWrite&lt;short&gt;.
        /// </summary>
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Resource Type")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<short> ResourceType {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<short>)(this.WrappedTable.Fields["Resource Type"]));
            }
        }
        
        /// <summary>
        /// Short-typed, with the same lookup and cast on each read.
        /// </summary>
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Series Number")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<short> SeriesNumber {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<short>)(this.WrappedTable.Fields["Series Number"]));
            }
        }
        
        /// <summary>
        /// The only string field of this proxy.
        /// </summary>
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Series Name")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> SeriesName {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["Series Name"]));
            }
        }
    }
}
