/*
 * Binds the SC_CRM_Entity_Subentities dictionary table to a typed proxy with eight read-write
 * fields. These are the organisation, entity and sub-entity technical names, an int sub-entity
 * level, the parent, a display name and two lookup names. Its Table is found lazily through
 * WrappedTable and reused for every later property read or clone. Which lookup runs depends on
 * formName, which only the internal constructor sets; the shared _Instance proxy and clones leave
 * it null and so use the dictionary's tables or a cloned Table.
 */
using System;

using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
    
    
    public class ScCrmEntitySubentitiesTable : TableProxy {
        /// <summary>
        /// Null selects the dictionary-level table, otherwise the form with this name; it matters
        /// only until wrappedTable is set.
        /// </summary>
        private string formName;
        
        private static ScCrmEntitySubentitiesTable instance;
        
        /// <summary>
        /// Cached Table; stays null until the first property read or Clone call, unless Clone
        /// assigned it directly.
        /// </summary>
        Table wrappedTable;
        protected override Table WrappedTable {
            get {
                if ((wrappedTable == null)) {
                    if ((formName == null)) {
                        wrappedTable = root.Dictionary.Tables[@"SC_CRM_Entity_Subentities"];
                    }
                    else {
                        wrappedTable = root.Dictionary.Forms[formName].Tables[@"SC_CRM_Entity_Subentities"];
                    }
                }
                return wrappedTable;
            }
        }
        
        [CLSCompliant(false)]
        public static ScCrmEntitySubentitiesTable _Instance {
            get {
                if ((instance == null)) {
                    // Uses the private constructor, so the shared proxy is never bound to a form.
                    instance = new ScCrmEntitySubentitiesTable();
                }
                return instance;
            }
        }
        
        public ScCrmEntitySubentitiesTable Clone() {
            ScCrmEntitySubentitiesTable r = new ScCrmEntitySubentitiesTable();
            r.wrappedTable = this.WrappedTable.Clone();
            return r;
        }
        
        public ScCrmEntitySubentitiesTable Clone(TableReferenceValue arg) {
            ScCrmEntitySubentitiesTable r = new ScCrmEntitySubentitiesTable();
            // arg is handed unchanged to the Table's own Clone overload; this class adds no checks
            // on it.
            r.wrappedTable = this.WrappedTable.Clone(arg);
            return r;
        }
        
        internal ScCrmEntitySubentitiesTable(string formName) {
                this.formName = formName;
        }
        
        ScCrmEntitySubentitiesTable() {
        }
        
        [OriginalName(@"Crm Organisation Name")]
        public FieldReadWrite<string> CrmOrganisationName {
            get {
                // Each getter returns a field object, not a value; reads and writes go through
                // that object against the cached Table.
                return ((FieldReadWrite<string>)(this.WrappedTable.Fields[@"Crm Organisation Name"]));
            }
        }
        
        [OriginalName(@"Crm Entity Technical Name")]
        public FieldReadWrite<string> CrmEntityTechnicalName {
            get {
                return ((FieldReadWrite<string>)(this.WrappedTable.Fields[@"Crm Entity Technical Name"]));
            }
        }
        
        [OriginalName(@"Crm Sub Entity Technical Name")]
        public FieldReadWrite<string> CrmSubEntityTechnicalName {
            get {
                return ((FieldReadWrite<string>)(this.WrappedTable.Fields[@"Crm Sub Entity Technical Name"]));
            }
        }
        
        [OriginalName(@"Crm Sub Entity Level")]
        public FieldReadWrite<int> CrmSubEntityLevel {
            get {
                // Level is stored as an int field, unlike the string fields around it, so the cast
                // here uses int.
                return ((FieldReadWrite<int>)(this.WrappedTable.Fields[@"Crm Sub Entity Level"]));
            }
        }
        
        [OriginalName(@"Crm Sub Entity Parent")]
        public FieldReadWrite<string> CrmSubEntityParent {
            get {
                return ((FieldReadWrite<string>)(this.WrappedTable.Fields[@"Crm Sub Entity Parent"]));
            }
        }
        
        [OriginalName(@"Crm Sub Entity Display Name")]
        public FieldReadWrite<string> CrmSubEntityDisplayName {
            get {
                return ((FieldReadWrite<string>)(this.WrappedTable.Fields[@"Crm Sub Entity Display Name"]));
            }
        }
        
        [OriginalName(@"Crm Lookup Entity Name")]
        public FieldReadWrite<string> CrmLookupEntityName {
            get {
                return ((FieldReadWrite<string>)(this.WrappedTable.Fields[@"Crm Lookup Entity Name"]));
            }
        }
        
        [OriginalName(@"Crm Lookup Name")]
        public FieldReadWrite<string> CrmLookupName {
            get {
                return ((FieldReadWrite<string>)(this.WrappedTable.Fields[@"Crm Lookup Name"]));
            }
        }
    }
}
