/*
 * Gives typed access to the Dexterity table "SC_MsCrmRealTimeDataSourceAssociation" through
 * TableProxy. A proxy is tied either to the dictionary-level table, through _Instance or a null
 * formName, or to that table on a named form. The Table is resolved lazily in WrappedTable and
 * kept after the first lookup. Four string field properties and both Clone overloads read through
 * that getter.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
    public class ScMsCrmRealTimeDataSourceAssociationTable : Microsoft.Dexterity.Bridge.TableProxy {
        private string formName;
        private static ScMsCrmRealTimeDataSourceAssociationTable instance;
        private Microsoft.Dexterity.Bridge.Table wrappedTable;
        /// <summary>
        /// Reads WrappedTable, which may trigger the lookup, then gives the new proxy a clone of
        /// that table so it skips any lookup of its own.
        /// </summary>
        public ScMsCrmRealTimeDataSourceAssociationTable Clone() {
            ScMsCrmRealTimeDataSourceAssociationTable retval = new ScMsCrmRealTimeDataSourceAssociationTable();
            retval.wrappedTable = WrappedTable.Clone();
            return retval;
        }
        /// <summary>
        /// Passes the table reference argument through to the wrapped table's Clone and stores the
        /// result in the new proxy.
        /// </summary>
        public ScMsCrmRealTimeDataSourceAssociationTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg) {
            ScMsCrmRealTimeDataSourceAssociationTable retval = new ScMsCrmRealTimeDataSourceAssociationTable();
            retval.wrappedTable = WrappedTable.Clone(arg);
            return retval;
        }
        /// <summary>
        /// Internal constructor for form-bound proxies. formName is consulted only when the table
        /// is first resolved.
        /// </summary>
        internal ScMsCrmRealTimeDataSourceAssociationTable(string formName) {
            this.formName = formName;
        }
        private ScMsCrmRealTimeDataSourceAssociationTable() {
        }
        protected override Microsoft.Dexterity.Bridge.Table WrappedTable {
            get {
                // Casting to object keeps this a reference test on the cache. The branch below
                // chooses dictionary or form by whether formName is null.
                if ((object)wrappedTable == null) {
                    if (formName == null) {
                        wrappedTable = root.Dictionary.Tables["SC_MsCrmRealTimeDataSourceAssociation"];
                    } else {
                        wrappedTable = root.Dictionary.Forms[formName].Tables["SC_MsCrmRealTimeDataSourceAssociation"];
                    }
                }
                return wrappedTable;
            }
        }
        [System.CLSCompliant(false)]
        public static ScMsCrmRealTimeDataSourceAssociationTable _Instance {
            get {
                if ((object)instance == null) {
                    instance = new ScMsCrmRealTimeDataSourceAssociationTable();
                }
                return instance;
            }
        }
        /// <summary>
        /// Each field property looks up Fields by its OriginalNameAttribute name, spaces included,
        /// and casts to FieldReadWrite&lt;string&gt;.
        /// </summary>
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("SmartConnect Map ID")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> SmartConnectMapId {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(WrappedTable.Fields["SmartConnect Map ID"]));
            }
        }
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Intercompany ID")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> IntercompanyId {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(WrappedTable.Fields["Intercompany ID"]));
            }
        }
        /// <summary>
        /// CrmEntityTechnicalName and CrmOrganisationName are string columns read from this proxy's
        /// wrapped table, like the two fields above.
        /// </summary>
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Crm Entity Technical Name")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> CrmEntityTechnicalName {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(WrappedTable.Fields["Crm Entity Technical Name"]));
            }
        }
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Crm Organisation Name")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> CrmOrganisationName {
            get {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(WrappedTable.Fields["Crm Organisation Name"]));
            }
        }
    }
}
