/*
 * Exposes the SC_Map_KeyFields table as a typed proxy with two string fields, SmartConnectMapId
 * and ColumnName. It follows the same pattern as the other table proxies: the Table is resolved by
 * name on the first read of WrappedTable, from the dictionary or from a named form, and then
 * cached. Clone copies that table into a new proxy, and _Instance returns one shared
 * dictionary-level proxy.
 */
using System;
using System.Collections.Generic;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
    public class ScMapKeyFieldsTable : Microsoft.Dexterity.Bridge.TableProxy {
        private String formName;
        public ScMapKeyFieldsTable Clone() {
            ScMapKeyFieldsTable retVal = new ScMapKeyFieldsTable();
            retVal.wrappedTable = this.WrappedTable.Clone();
            return retVal;
        }
        public ScMapKeyFieldsTable Clone(TableReferenceValue arg) {
            ScMapKeyFieldsTable retVal = new ScMapKeyFieldsTable();
            retVal.wrappedTable = this.WrappedTable.Clone(arg);
            return retVal;
        }

        /// <summary>
        /// A non-null formName makes WrappedTable use the named form's SC_Map_KeyFields table
        /// instead of the dictionary-level one.
        /// </summary>
        internal ScMapKeyFieldsTable(String formName) {
            this.formName = formName;
        }

        private ScMapKeyFieldsTable() {
        }

        protected override Microsoft.Dexterity.Bridge.Table WrappedTable {
            get {
                if ((this.wrappedTable == null)) {
                    if ((this.formName == null)) {
                        this.wrappedTable = root.Dictionary.Tables["SC_Map_KeyFields"];
                    }
                    else {
                        this.wrappedTable = root.Dictionary.Forms[this.formName].Tables["SC_Map_KeyFields"];
                    }
                }
                return this.wrappedTable;
            }
        }

        private static ScMapKeyFieldsTable instance;

        private Microsoft.Dexterity.Bridge.Table wrappedTable;

        /// <summary>
        /// Access a shared Table instance for this form.
        /// </summary>
        [CLSCompliant(false)]
        public static ScMapKeyFieldsTable _Instance {
            get {
                if ((instance == null)) {
                    instance = new ScMapKeyFieldsTable();
                }
                return instance;
            }
        }

        [OriginalName("SmartConnect Map ID")]
        public FieldReadWrite<string> SmartConnectMapId {
            // Both properties cast to FieldReadWrite<string>, so each field must be string-typed
            // in the dictionary for the cast to succeed.
            get { return ((FieldReadWrite<string>)(this.WrappedTable.Fields["SmartConnect Map ID"])); }
        }

        [OriginalName("Column Name")]
        public FieldReadWrite<string> ColumnName {
            get { return ((FieldReadWrite<string>)(this.WrappedTable.Fields["Column Name"])); }
        }
    }
}
