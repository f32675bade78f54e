/*
 * Represents the SC_CRM_Entity_Linked_Maps dictionary table as a proxy whose properties return its
 * eight fields as read-write field objects. These cover CRM organisation and entity names, a
 * SmartConnect map ID, an intercompany ID, three decimal sequence fields for create, delete and
 * update, and a short Event Type. Field access always passes through WrappedTable, which resolves
 * and caches the Table the first time it is needed. A form name given to the internal constructor
 * redirects that lookup to the form's own tables.
 */
using System;

using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
    
    
    public class ScCrmEntityLinkedMapsTable : TableProxy {
        private string formName;
        
        private static ScCrmEntityLinkedMapsTable instance;
        
        Table wrappedTable;
        protected override Table WrappedTable {
            get {
                // Cached after the first lookup, so repeated field reads cost only the field-name
                // lookup in Fields.
                if ((wrappedTable == null)) {
                    if ((formName == null)) {
                        wrappedTable = root.Dictionary.Tables[@"SC_CRM_Entity_Linked_Maps"];
                    }
                    else {
                        wrappedTable = root.Dictionary.Forms[formName].Tables[@"SC_CRM_Entity_Linked_Maps"];
                    }
                }
                return wrappedTable;
            }
        }
        
        [CLSCompliant(false)]
        public static ScCrmEntityLinkedMapsTable _Instance {
            get {
                // The singleton is constructed with no form name, so it always resolves against
                // the dictionary-level table list.
                if ((instance == null)) {
                    instance = new ScCrmEntityLinkedMapsTable();
                }
                return instance;
            }
        }
        
        public ScCrmEntityLinkedMapsTable Clone() {
            // Clone does not copy formName; it stores the Table returned by WrappedTable.Clone,
            // which first resolves this proxy's own Table if it was not yet fetched.
            ScCrmEntityLinkedMapsTable r = new ScCrmEntityLinkedMapsTable();
            r.wrappedTable = this.WrappedTable.Clone();
            return r;
        }
        
        public ScCrmEntityLinkedMapsTable Clone(TableReferenceValue arg) {
            ScCrmEntityLinkedMapsTable r = new ScCrmEntityLinkedMapsTable();
            r.wrappedTable = this.WrappedTable.Clone(arg);
            return r;
        }
        
        internal ScCrmEntityLinkedMapsTable(string formName) {
                this.formName = formName;
        }
        
        /// <summary>
        /// Leaves formName null; used by _Instance and both Clone overloads.
        /// </summary>
        ScCrmEntityLinkedMapsTable() {
        }
        
        [OriginalName(@"Crm Organisation Name")]
        public FieldReadWrite<string> CrmOrganisationName {
            get {
                return ((FieldReadWrite<string>)(this.WrappedTable.Fields[@"Crm Organisation Name"]));
            }
        }
        
        [OriginalName(@"Crm Entity Technical Name")]
        public FieldReadWrite<string> CrmEntityTechnicalName {
            get {
                return ((FieldReadWrite<string>)(this.WrappedTable.Fields[@"Crm Entity Technical Name"]));
            }
        }
        
        [OriginalName(@"SmartConnect Map ID")]
        public FieldReadWrite<string> SmartConnectMapId {
            get {
                return ((FieldReadWrite<string>)(this.WrappedTable.Fields[@"SmartConnect Map ID"]));
            }
        }
        
        [OriginalName(@"Intercompany ID")]
        public FieldReadWrite<string> IntercompanyId {
            get {
                return ((FieldReadWrite<string>)(this.WrappedTable.Fields[@"Intercompany ID"]));
            }
        }
        
        [OriginalName(@"For Create Seq")]
        public FieldReadWrite<decimal> ForCreateSeq {
            get {
                // Typed as decimal, so the cast succeeds only if the dictionary field is exposed
                // as FieldReadWrite<decimal>; the same holds for the other two sequence fields.
                return ((FieldReadWrite<decimal>)(this.WrappedTable.Fields[@"For Create Seq"]));
            }
        }
        
        [OriginalName(@"For Delete Seq")]
        public FieldReadWrite<decimal> ForDeleteSeq {
            get {
                return ((FieldReadWrite<decimal>)(this.WrappedTable.Fields[@"For Delete Seq"]));
            }
        }
        
        [OriginalName(@"For Update Seq")]
        public FieldReadWrite<decimal> ForUpdateSeq {
            get {
                return ((FieldReadWrite<decimal>)(this.WrappedTable.Fields[@"For Update Seq"]));
            }
        }
        
        [OriginalName(@"Event Type")]
        public FieldReadWrite<short> EventType {
            get {
                return ((FieldReadWrite<short>)(this.WrappedTable.Fields[@"Event Type"]));
            }
        }
    }
}
