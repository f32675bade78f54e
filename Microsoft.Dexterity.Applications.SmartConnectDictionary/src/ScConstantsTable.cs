/*
 * Maps the SC_Constants dictionary table onto a proxy whose seven properties return its fields as
 * typed read-write objects. Constant Name, Constant Value and User ID are strings, Scope,
 * SmartConnect Group Number and Node Type Number are shorts, and Node Number is an int. Every
 * property goes through WrappedTable, which finds the table on first access and keeps it. The form
 * name chosen at construction decides whether that lookup uses a form's tables or the
 * dictionary's; _Instance and the clones are built without one.
 */
using System;

using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
    
    
    public class ScConstantsTable : TableProxy {
        private string formName;
        
        /// <summary>
        /// Holds the lazily created shared proxy returned by _Instance.
        /// </summary>
        private static ScConstantsTable instance;
        
        Table wrappedTable;
        protected override Table WrappedTable {
            get {
                // A null check rather than a flag: once a Table is stored, neither branch runs
                // again.
                if ((wrappedTable == null)) {
                    if ((formName == null)) {
                        wrappedTable = root.Dictionary.Tables[@"SC_Constants"];
                    }
                    else {
                        wrappedTable = root.Dictionary.Forms[formName].Tables[@"SC_Constants"];
                    }
                }
                return wrappedTable;
            }
        }
        
        [CLSCompliant(false)]
        public static ScConstantsTable _Instance {
            get {
                if ((instance == null)) {
                    instance = new ScConstantsTable();
                }
                return instance;
            }
        }
        
        public ScConstantsTable Clone() {
            // The private constructor leaves formName null, but the next line fills wrappedTable,
            // so the new proxy refers to the cloned Table from the start.
            ScConstantsTable r = new ScConstantsTable();
            r.wrappedTable = this.WrappedTable.Clone();
            return r;
        }
        
        public ScConstantsTable Clone(TableReferenceValue arg) {
            ScConstantsTable r = new ScConstantsTable();
            r.wrappedTable = this.WrappedTable.Clone(arg);
            return r;
        }
        
        /// <summary>
        /// Used for form-bound access: on first use the table is taken from Forms[formName].Tables
        /// instead of the dictionary-level Tables.
        /// </summary>
        internal ScConstantsTable(string formName) {
                this.formName = formName;
        }
        
        ScConstantsTable() {
        }
        
        [OriginalName(@"Constant Name")]
        public FieldReadWrite<string> ConstantName {
            get {
                return ((FieldReadWrite<string>)(this.WrappedTable.Fields[@"Constant Name"]));
            }
        }
        
        [OriginalName(@"Scope")]
        public FieldReadWrite<short> Scope {
            get {
                return ((FieldReadWrite<short>)(this.WrappedTable.Fields[@"Scope"]));
            }
        }
        
        [OriginalName(@"Constant Value")]
        public FieldReadWrite<string> ConstantValue {
            get {
                return ((FieldReadWrite<string>)(this.WrappedTable.Fields[@"Constant Value"]));
            }
        }
        
        [OriginalName(@"SmartConnect Group Number")]
        public FieldReadWrite<short> SmartConnectGroupNumber {
            get {
                return ((FieldReadWrite<short>)(this.WrappedTable.Fields[@"SmartConnect Group Number"]));
            }
        }
        
        [OriginalName(@"Node Type Number")]
        public FieldReadWrite<short> NodeTypeNumber {
            get {
                return ((FieldReadWrite<short>)(this.WrappedTable.Fields[@"Node Type Number"]));
            }
        }
        
        [OriginalName(@"Node Number")]
        public FieldReadWrite<int> NodeNumber {
            get {
                return ((FieldReadWrite<int>)(this.WrappedTable.Fields[@"Node Number"]));
            }
        }
        
        [OriginalName(@"User ID")]
        public FieldReadWrite<string> UserId {
            get {
                return ((FieldReadWrite<string>)(this.WrappedTable.Fields[@"User ID"]));
            }
        }
    }
}
