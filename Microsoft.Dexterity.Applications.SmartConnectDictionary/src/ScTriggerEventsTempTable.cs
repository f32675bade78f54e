/*
 * Maps the dictionary table "SC_Trigger_Events_TEMP" to a wrapper with typed field properties.
 * WrappedTable finds the Table on first use, either globally or inside a named form, and stores it
 * for later reads. The static _Instance wraps the global table. Clone builds a fresh wrapper
 * around a cloned Table. The field properties resolve their fields from WrappedTable on each read,
 * so they trigger the table lookup if it has not yet happened.
 */
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    
    
    public class ScTriggerEventsTempTable : TableProxy
    {
        
        /// <summary>
        /// Supplied only through the internal constructor. A null value means the table comes from
        /// root.Dictionary.Tables rather than from a form.
        /// </summary>
        private string formName;
        
        private static ScTriggerEventsTempTable instance;
        
        /// <summary>
        /// Cache for the resolved Table. Clone assigns it directly, so a cloned wrapper skips the
        /// lookup that formName would drive.
        /// </summary>
        private Table wrappedTable;
        
        #region Table Constructors
        
        /// <summary>
        /// Touches WrappedTable first, so this wrapper's table is resolved before Table.Clone is
        /// called on it.
        /// </summary>
        public ScTriggerEventsTempTable Clone()
        {
            ScTriggerEventsTempTable clone = new ScTriggerEventsTempTable();
            clone.wrappedTable = this.WrappedTable.Clone();
            return clone;
        }
        
        /// <summary>
        /// Differs from the parameterless Clone only in passing arg to Table.Clone.
        /// </summary>
        public ScTriggerEventsTempTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg)
        {
            ScTriggerEventsTempTable clone = new ScTriggerEventsTempTable();
            clone.wrappedTable = this.WrappedTable.Clone(arg);
            return clone;
        }
        #endregion
        
        internal ScTriggerEventsTempTable(string formName)
        {
            this.formName = formName;
        }
        
        private ScTriggerEventsTempTable()
        {
        }
        
        /// <summary>
        /// Example: _Instance has a null formName, so its first read returns
        /// root.Dictionary.Tables["SC_Trigger_Events_TEMP"]. A wrapper built with form name "F"
        /// reads Forms["F"].Tables instead.
        /// </summary>
        protected override Table WrappedTable
        {
            get
            {
                if ((this.wrappedTable == null))
                {
                    if ((this.formName == null))
                    {
                        this.wrappedTable = root.Dictionary.Tables["SC_Trigger_Events_TEMP"];
                    }
                    else
                    {
                        this.wrappedTable = root.Dictionary.Forms[this.formName].Tables["SC_Trigger_Events_TEMP"];
                    }
                }
                return this.wrappedTable;
            }
        }
        
        /// <summary>
        /// Creates the shared global wrapper on the first read and returns the same object
        /// thereafter. CLSCompliant(false) is required by the leading underscore in the public
        /// name.
        /// </summary>
        [System.CLSCompliant(false)]
        public static ScTriggerEventsTempTable _Instance
        {
            get
            {
                if ((instance == null))
                {
                    instance = new ScTriggerEventsTempTable();
                }
                return instance;
            }
        }
        
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Line Item Sequence")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<int> LineItemSequence
        {
            get
            {
                // The field is the one typed with int in this file. The cast to
                // FieldReadWrite<int> throws InvalidCastException if the dictionary field is a
                // different type.
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<int>)(this.WrappedTable.Fields["Line Item Sequence"]));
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
        
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Resource Type")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<short> ResourceType
        {
            get
            {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<short>)(this.WrappedTable.Fields["Resource Type"]));
            }
        }
        
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Long Field Name")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> LongFieldName
        {
            get
            {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["Long Field Name"]));
            }
        }
        
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Long Window Name")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> LongWindowName
        {
            get
            {
                // Each read repeats the Fields lookup by name and returns the field object, not
                // its value.
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["Long Window Name"]));
            }
        }
    }
}
