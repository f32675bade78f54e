/*
 * Wraps the dictionary table "SC_Trigger_Events" so callers can reach its fields as typed
 * properties. The underlying Table is resolved lazily on the first WrappedTable read and kept
 * afterwards. An object created with a form name binds to that form's copy of the table, while
 * _Instance and the private constructor bind to the dictionary-level table. Clone produces a new
 * wrapper that already holds a cloned Table, and the field properties all read their fields
 * through WrappedTable.
 */
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    
    
    public class ScTriggerEventsTable : TableProxy
    {
        
        /// <summary>
        /// Null selects root.Dictionary.Tables in WrappedTable, and a name selects
        /// root.Dictionary.Forms[name].Tables. It has no effect once wrappedTable is set.
        /// </summary>
        private string formName;
        
        private static ScTriggerEventsTable instance;
        
        /// <summary>
        /// Remains null until WrappedTable is first read or Clone assigns it. After that,
        /// WrappedTable returns it without looking anything up.
        /// </summary>
        private Table wrappedTable;
        
        #region Table Constructors
        
        /// <summary>
        /// Uses the private constructor, so the copy has no form name. That is harmless because
        /// wrappedTable is filled at once from this instance's resolved table.
        /// </summary>
        public ScTriggerEventsTable Clone()
        {
            ScTriggerEventsTable clone = new ScTriggerEventsTable();
            clone.wrappedTable = this.WrappedTable.Clone();
            return clone;
        }
        
        /// <summary>
        /// Same steps as the other Clone, with arg forwarded to Table.Clone.
        /// </summary>
        public ScTriggerEventsTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg)
        {
            ScTriggerEventsTable clone = new ScTriggerEventsTable();
            clone.wrappedTable = this.WrappedTable.Clone(arg);
            return clone;
        }
        #endregion
        
        internal ScTriggerEventsTable(string formName)
        {
            this.formName = formName;
        }
        
        private ScTriggerEventsTable()
        {
        }
        
        /// <summary>
        /// The null check makes the dictionary lookup happen at most once per object. Example: with
        /// formName "F", the first read resolves Forms["F"].Tables["SC_Trigger_Events"], and a
        /// second read just returns that cached Table.
        /// </summary>
        protected override Table WrappedTable
        {
            get
            {
                if ((this.wrappedTable == null))
                {
                    if ((this.formName == null))
                    {
                        this.wrappedTable = root.Dictionary.Tables["SC_Trigger_Events"];
                    }
                    else
                    {
                        this.wrappedTable = root.Dictionary.Forms[this.formName].Tables["SC_Trigger_Events"];
                    }
                }
                return this.wrappedTable;
            }
        }
        
        /// <summary>
        /// Lazily creates one shared wrapper with no form name on first read. CLSCompliant(false)
        /// marks the underscore-prefixed public name as outside CLS naming rules.
        /// </summary>
        [System.CLSCompliant(false)]
        public static ScTriggerEventsTable _Instance
        {
            get
            {
                if ((instance == null))
                {
                    instance = new ScTriggerEventsTable();
                }
                return instance;
            }
        }
        
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Trigger ID")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> TriggerId
        {
            get
            {
                // Looks up the field named "Trigger ID" each time and casts it. A field of another
                // type makes the cast throw InvalidCastException rather than return null.
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["Trigger ID"]));
            }
        }
        
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Event Number")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<short> EventNumber
        {
            get
            {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<short>)(this.WrappedTable.Fields["Event Number"]));
            }
        }
        
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Resource Type")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<short> ResourceType
        {
            get
            {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<short>)(this.WrappedTable.Fields["Resource Type"]));
            }
        }
        
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Event Type")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<short> EventType
        {
            get
            {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<short>)(this.WrappedTable.Fields["Event Type"]));
            }
        }
        
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Long Window Name")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> LongWindowName
        {
            get
            {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["Long Window Name"]));
            }
        }
        
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Long Field Name")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> LongFieldName
        {
            get
            {
                // Like the other properties, this returns the field object bound to the resolved
                // table, not a copy of its value.
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["Long Field Name"]));
            }
        }
    }
}
