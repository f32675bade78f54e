/*
 * Provides typed access to the SC_CRM_Subenity_Attributes dictionary table through eight
 * read-write fields. They name a CRM organisation, entity, sub-entity and its parent, an int
 * sub-entity level, and an attribute's technical name, type and display name. The proxy locates
 * its Table once, through WrappedTable, and then caches it. Form-bound proxies come from the
 * internal constructor and find the table in that form's tables; _Instance and both Clone
 * overloads carry no form name.
 */
using System;

using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
    
    
    public class ScCrmSubenityAttributesTable : TableProxy {
        private string formName;
        
        /// <summary>
        /// Static, so one proxy and its cached Table are shared by all callers of _Instance.
        /// </summary>
        private static ScCrmSubenityAttributesTable instance;
        
        Table wrappedTable;
        protected override Table WrappedTable {
            get {
                // Only this null check guards the lookup; a Table assigned by Clone is returned as
                // is.
                if ((wrappedTable == null)) {
                    if ((formName == null)) {
                        wrappedTable = root.Dictionary.Tables[@"SC_CRM_Subenity_Attributes"];
                    }
                    else {
                        wrappedTable = root.Dictionary.Forms[formName].Tables[@"SC_CRM_Subenity_Attributes"];
                    }
                }
                return wrappedTable;
            }
        }
        
        [CLSCompliant(false)]
        public static ScCrmSubenityAttributesTable _Instance {
            get {
                if ((instance == null)) {
                    instance = new ScCrmSubenityAttributesTable();
                }
                return instance;
            }
        }
        
        public ScCrmSubenityAttributesTable Clone() {
            // WrappedTable is read first, so cloning an unused proxy triggers its lookup before
            // the Table is cloned.
            ScCrmSubenityAttributesTable r = new ScCrmSubenityAttributesTable();
            r.wrappedTable = this.WrappedTable.Clone();
            return r;
        }
        
        public ScCrmSubenityAttributesTable Clone(TableReferenceValue arg) {
            ScCrmSubenityAttributesTable r = new ScCrmSubenityAttributesTable();
            r.wrappedTable = this.WrappedTable.Clone(arg);
            return r;
        }
        
        /// <summary>
        /// The form name is only stored; no lookup happens until a field or Clone needs the Table.
        /// </summary>
        internal ScCrmSubenityAttributesTable(string formName) {
                this.formName = formName;
        }
        
        ScCrmSubenityAttributesTable() {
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
        
        [OriginalName(@"Crm Sub Entity Technical Name")]
        public FieldReadWrite<string> CrmSubEntityTechnicalName {
            get {
                return ((FieldReadWrite<string>)(this.WrappedTable.Fields[@"Crm Sub Entity Technical Name"]));
            }
        }
        
        [OriginalName(@"Crm Sub Entity Level")]
        public FieldReadWrite<int> CrmSubEntityLevel {
            get {
                // Like the other properties, this casts the looked-up field; only Crm Sub Entity
                // Level uses int, and every other field here is a string.
                return ((FieldReadWrite<int>)(this.WrappedTable.Fields[@"Crm Sub Entity Level"]));
            }
        }
        
        [OriginalName(@"Crm Sub Entity Parent")]
        public FieldReadWrite<string> CrmSubEntityParent {
            get {
                return ((FieldReadWrite<string>)(this.WrappedTable.Fields[@"Crm Sub Entity Parent"]));
            }
        }
        
        [OriginalName(@"Crm Entity Attribute Technical Name")]
        public FieldReadWrite<string> CrmEntityAttributeTechnicalName {
            get {
                // Field names are passed exactly as the dictionary spells them, including spaces,
                // and must match for the lookup to find them.
                return ((FieldReadWrite<string>)(this.WrappedTable.Fields[@"Crm Entity Attribute Technical Name"]));
            }
        }
        
        [OriginalName(@"Crm Entity Attribute Type")]
        public FieldReadWrite<string> CrmEntityAttributeType {
            get {
                return ((FieldReadWrite<string>)(this.WrappedTable.Fields[@"Crm Entity Attribute Type"]));
            }
        }
        
        [OriginalName(@"Crm Entity Attribute Display Name")]
        public FieldReadWrite<string> CrmEntityAttributeDisplayName {
            get {
                return ((FieldReadWrite<string>)(this.WrappedTable.Fields[@"Crm Entity Attribute Display Name"]));
            }
        }
    }
}
