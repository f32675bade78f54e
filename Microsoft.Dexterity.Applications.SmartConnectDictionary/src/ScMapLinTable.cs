/*
 * Exposes the SC_Map_LIN table as a typed proxy, one property per field. WrappedTable finds the
 * Table by name on its first read: in the dictionary's tables when no form name is set, or in that
 * form's tables otherwise. It then keeps the Table in wrappedTable. Every field property reads
 * through WrappedTable and casts the named field to FieldReadWrite of its C# type. Clone and
 * Clone(TableReferenceValue) return a new proxy whose table is set directly, and _Instance builds
 * one shared dictionary-level proxy on first use.
 */
using System;
using System.Collections.Generic;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
    public class ScMapLinTable : Microsoft.Dexterity.Bridge.TableProxy {
        private String formName;
        /// <summary>
        /// Because wrappedTable is assigned before anything reads the copy's WrappedTable, the copy
        /// never performs the name lookup and its null formName is never used.
        /// </summary>
        public ScMapLinTable Clone() {
            ScMapLinTable retVal = new ScMapLinTable();
            retVal.wrappedTable = this.WrappedTable.Clone();
            return retVal;
        }
        public ScMapLinTable Clone(TableReferenceValue arg) {
            ScMapLinTable retVal = new ScMapLinTable();
            retVal.wrappedTable = this.WrappedTable.Clone(arg);
            return retVal;
        }

        internal ScMapLinTable(String formName) {
            this.formName = formName;
        }

        private ScMapLinTable() {
        }

        protected override Microsoft.Dexterity.Bridge.Table WrappedTable {
            get {
                // The lookup happens only while the cache is empty, so the dictionary and form
                // collections are consulted once per proxy.
                if ((this.wrappedTable == null)) {
                    if ((this.formName == null)) {
                        this.wrappedTable = root.Dictionary.Tables["SC_Map_LIN"];
                    }
                    else {
                        this.wrappedTable = root.Dictionary.Forms[this.formName].Tables["SC_Map_LIN"];
                    }
                }
                return this.wrappedTable;
            }
        }

        private static ScMapLinTable instance;

        private Microsoft.Dexterity.Bridge.Table wrappedTable;

        /// <summary>
        /// Access a shared Table instance for this form.
        /// </summary>
        [CLSCompliant(false)]
        public static ScMapLinTable _Instance {
            get {
                if ((instance == null)) {
                    // Built with the private constructor, so the shared proxy always uses the
                    // dictionary-level SC_Map_LIN, not a form's copy.
                    instance = new ScMapLinTable();
                }
                return instance;
            }
        }

        [OriginalName("SmartConnect Map ID")]
        public FieldReadWrite<string> SmartConnectMapId {
            get { return ((FieldReadWrite<string>)(this.WrappedTable.Fields["SmartConnect Map ID"])); }
        }

        /// <summary>
        /// NodeNumber and SequenceNumber are int fields, unlike the bool and string fields around
        /// them. The generic argument has to match the dictionary's field type for the cast to
        /// succeed.
        /// </summary>
        [OriginalName("Node Number")]
        public FieldReadWrite<int> NodeNumber {
            get { return ((FieldReadWrite<int>)(this.WrappedTable.Fields["Node Number"])); }
        }

        [OriginalName("Node Tech Name")]
        public FieldReadWrite<string> NodeTechName {
            get { return ((FieldReadWrite<string>)(this.WrappedTable.Fields["Node Tech Name"])); }
        }

        [OriginalName("Grouped")]
        public FieldReadWrite<bool> Grouped {
            get { return ((FieldReadWrite<bool>)(this.WrappedTable.Fields["Grouped"])); }
        }

        /// <summary>
        /// The lookup string is the dictionary's field name spelled exactly as in OriginalName. The
        /// property name copies that spelling, but only the string inside Fields[...] decides which
        /// field is found.
        /// </summary>
        [OriginalName("Update if extists")]
        public FieldReadWrite<bool> UpdateIfExtists {
            get { return ((FieldReadWrite<bool>)(this.WrappedTable.Fields["Update if extists"])); }
        }

        [OriginalName("For Delete")]
        public FieldReadWrite<bool> ForDelete {
            get { return ((FieldReadWrite<bool>)(this.WrappedTable.Fields["For Delete"])); }
        }

        [OriginalName("Created Date")]
        public FieldReadWrite<DateTime> CreatedDate {
            get { return ((FieldReadWrite<DateTime>)(this.WrappedTable.Fields["Created Date"])); }
        }

        [OriginalName("Created User ID")]
        public FieldReadWrite<string> CreatedUserId {
            get { return ((FieldReadWrite<string>)(this.WrappedTable.Fields["Created User ID"])); }
        }

        [OriginalName("Modified Date")]
        public FieldReadWrite<DateTime> ModifiedDate {
            get { return ((FieldReadWrite<DateTime>)(this.WrappedTable.Fields["Modified Date"])); }
        }

        [OriginalName("Modified User ID")]
        public FieldReadWrite<string> ModifiedUserId {
            get { return ((FieldReadWrite<string>)(this.WrappedTable.Fields["Modified User ID"])); }
        }

        [OriginalName("Sequence Number")]
        public FieldReadWrite<int> SequenceNumber {
            get { return ((FieldReadWrite<int>)(this.WrappedTable.Fields["Sequence Number"])); }
        }

        [OriginalName("Restriction String")]
        public FieldReadWrite<string> RestrictionString {
            // Read and written as plain text; the proxy does not parse or validate it.
            get { return ((FieldReadWrite<string>)(this.WrappedTable.Fields["Restriction String"])); }
        }
    }
}
