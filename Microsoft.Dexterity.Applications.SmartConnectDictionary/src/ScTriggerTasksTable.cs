/*
 * Exposes the dictionary table "SC_Trigger_Tasks" through a wrapper whose properties return typed
 * read-write fields. WrappedTable finds the Table on first access, in a form's tables when a form
 * name was given and in the dictionary's tables otherwise, and caches it. _Instance is the shared
 * wrapper with no form name. Clone gives a new wrapper a cloned Table directly, bypassing that
 * lookup. Field properties fetch fields by dictionary name from WrappedTable.
 */
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    
    
    public class ScTriggerTasksTable : TableProxy
    {
        
        /// <summary>
        /// A null value, set by the private constructor, points WrappedTable at
        /// root.Dictionary.Tables. It is read only while wrappedTable is still null.
        /// </summary>
        private string formName;
        
        private static ScTriggerTasksTable instance;
        
        /// <summary>
        /// Filled by the first WrappedTable read, or set by Clone before any read, after which
        /// WrappedTable just returns it.
        /// </summary>
        private Table wrappedTable;
        
        #region Table Constructors
        
        /// <summary>
        /// Reads WrappedTable, resolving it if needed, and assigns the copy's table from
        /// Table.Clone. The copy's missing form name is never consulted.
        /// </summary>
        public ScTriggerTasksTable Clone()
        {
            ScTriggerTasksTable clone = new ScTriggerTasksTable();
            clone.wrappedTable = this.WrappedTable.Clone();
            return clone;
        }
        
        /// <summary>
        /// Same as the parameterless Clone except that arg is passed to Table.Clone.
        /// </summary>
        public ScTriggerTasksTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg)
        {
            ScTriggerTasksTable clone = new ScTriggerTasksTable();
            clone.wrappedTable = this.WrappedTable.Clone(arg);
            return clone;
        }
        #endregion
        
        internal ScTriggerTasksTable(string formName)
        {
            this.formName = formName;
        }
        
        private ScTriggerTasksTable()
        {
        }
        
        /// <summary>
        /// Example: a wrapper built with form name "F" resolves
        /// Forms["F"].Tables["SC_Trigger_Tasks"] once. _Instance resolves
        /// Tables["SC_Trigger_Tasks"] at the dictionary level once.
        /// </summary>
        protected override Table WrappedTable
        {
            get
            {
                if ((this.wrappedTable == null))
                {
                    if ((this.formName == null))
                    {
                        this.wrappedTable = root.Dictionary.Tables["SC_Trigger_Tasks"];
                    }
                    else
                    {
                        this.wrappedTable = root.Dictionary.Forms[this.formName].Tables["SC_Trigger_Tasks"];
                    }
                }
                return this.wrappedTable;
            }
        }
        
        /// <summary>
        /// Lazily created and reused. CLSCompliant(false) covers the underscore-prefixed public
        /// name, which CLS naming rules do not allow.
        /// </summary>
        [System.CLSCompliant(false)]
        public static ScTriggerTasksTable _Instance
        {
            get
            {
                if ((instance == null))
                {
                    instance = new ScTriggerTasksTable();
                }
                return instance;
            }
        }
        
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Trigger ID")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> TriggerId
        {
            get
            {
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
        
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Task Number")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<short> TaskNumber
        {
            get
            {
                // The cast to FieldReadWrite<short> throws InvalidCastException if the named field
                // has another type.
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<short>)(this.WrappedTable.Fields["Task Number"]));
            }
        }
        
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Product ID")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<short> ProductId
        {
            get
            {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<short>)(this.WrappedTable.Fields["Product ID"]));
            }
        }
        
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("SmartConnect Map ID")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> SmartConnectMapId
        {
            get
            {
                // Each read repeats the name lookup and returns the field object, not its stored
                // value.
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["SmartConnect Map ID"]));
            }
        }
    }
}
