/*
 * Gives typed access to the SC_Company_Security dictionary table, whose User ID and Company ID
 * fields are returned as read-write field objects. The wrapped Table is looked up on first use and
 * then cached: from the dictionary's table list when no form name is set, otherwise from that
 * form's tables. _Instance shares one proxy built with no form name, while Clone builds a fresh
 * proxy around a cloned Table.
 */
using System;

using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
    
    
    public class ScCompanySecurityTable : TableProxy {
        private string formName;
        
        private static ScCompanySecurityTable instance;
        
        Table wrappedTable;
        /// <summary>
        /// Only the first call does a lookup; later calls return the cached Table, including one
        /// that Clone assigned directly.
        /// </summary>
        protected override Table WrappedTable {
            get {
                if ((wrappedTable == null)) {
                    if ((formName == null)) {
                        wrappedTable = root.Dictionary.Tables[@"SC_Company_Security"];
                    }
                    else {
                        wrappedTable = root.Dictionary.Forms[formName].Tables[@"SC_Company_Security"];
                    }
                }
                return wrappedTable;
            }
        }
        
        [CLSCompliant(false)]
        public static ScCompanySecurityTable _Instance {
            get {
                if ((instance == null)) {
                    instance = new ScCompanySecurityTable();
                }
                return instance;
            }
        }
        
        public ScCompanySecurityTable Clone() {
            ScCompanySecurityTable r = new ScCompanySecurityTable();
            // Setting wrappedTable directly means the clone never runs the lazy lookup, so its
            // null formName has no effect.
            r.wrappedTable = this.WrappedTable.Clone();
            return r;
        }
        
        public ScCompanySecurityTable Clone(TableReferenceValue arg) {
            ScCompanySecurityTable r = new ScCompanySecurityTable();
            r.wrappedTable = this.WrappedTable.Clone(arg);
            return r;
        }
        
        internal ScCompanySecurityTable(string formName) {
                this.formName = formName;
        }
        
        ScCompanySecurityTable() {
        }
        
        [OriginalName(@"User ID")]
        public FieldReadWrite<string> UserId {
            get {
                return ((FieldReadWrite<string>)(this.WrappedTable.Fields[@"User ID"]));
            }
        }
        
        [OriginalName(@"Company ID")]
        public FieldReadWrite<short> CompanyId {
            get {
                return ((FieldReadWrite<short>)(this.WrappedTable.Fields[@"Company ID"]));
            }
        }
    }
}
