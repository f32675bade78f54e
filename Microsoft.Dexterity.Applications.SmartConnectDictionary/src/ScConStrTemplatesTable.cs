/*
 * Wraps the SC_ConStr_Templates dictionary table so callers read and write its Line Item Sequence,
 * Template Name, String 132 and Connection String fields through typed properties. The Table
 * behind the proxy is fetched lazily and cached. It comes from a named form's tables when the
 * internal constructor supplied a form name, and from the dictionary otherwise. The static
 * _Instance proxy and both Clone overloads use the private constructor, so they carry no form
 * name.
 */
using System;

using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
    
    
    public class ScConStrTemplatesTable : TableProxy {
        private string formName;
        
        private static ScConStrTemplatesTable instance;
        
        Table wrappedTable;
        /// <summary>
        /// Construction does no lookup, so the dictionary is first touched here, on the first field
        /// access or Clone call.
        /// </summary>
        protected override Table WrappedTable {
            get {
                if ((wrappedTable == null)) {
                    if ((formName == null)) {
                        wrappedTable = root.Dictionary.Tables[@"SC_ConStr_Templates"];
                    }
                    else {
                        wrappedTable = root.Dictionary.Forms[formName].Tables[@"SC_ConStr_Templates"];
                    }
                }
                return wrappedTable;
            }
        }
        
        [CLSCompliant(false)]
        public static ScConStrTemplatesTable _Instance {
            get {
                // Created on first request; every later call returns this same proxy and therefore
                // the same cached Table.
                if ((instance == null)) {
                    instance = new ScConStrTemplatesTable();
                }
                return instance;
            }
        }
        
        public ScConStrTemplatesTable Clone() {
            ScConStrTemplatesTable r = new ScConStrTemplatesTable();
            r.wrappedTable = this.WrappedTable.Clone();
            return r;
        }
        
        public ScConStrTemplatesTable Clone(TableReferenceValue arg) {
            // The TableReferenceValue is passed straight to the wrapped Table's Clone, and the
            // result is stored without any lookup by name.
            ScConStrTemplatesTable r = new ScConStrTemplatesTable();
            r.wrappedTable = this.WrappedTable.Clone(arg);
            return r;
        }
        
        internal ScConStrTemplatesTable(string formName) {
                this.formName = formName;
        }
        
        ScConStrTemplatesTable() {
        }
        
        [OriginalName(@"Line Item Sequence")]
        public FieldReadWrite<int> LineItemSequence {
            get {
                // The cast to FieldReadWrite<int> must match the field's runtime type or it
                // throws.
                return ((FieldReadWrite<int>)(this.WrappedTable.Fields[@"Line Item Sequence"]));
            }
        }
        
        [OriginalName(@"Template Name")]
        public FieldReadWrite<string> TemplateName {
            get {
                return ((FieldReadWrite<string>)(this.WrappedTable.Fields[@"Template Name"]));
            }
        }
        
        [OriginalName(@"String 132")]
        public FieldReadWrite<string> String132 {
            get {
                return ((FieldReadWrite<string>)(this.WrappedTable.Fields[@"String 132"]));
            }
        }
        
        [OriginalName(@"Connection String")]
        public FieldReadWrite<string> ConnectionString {
            get {
                return ((FieldReadWrite<string>)(this.WrappedTable.Fields[@"Connection String"]));
            }
        }
    }
}
