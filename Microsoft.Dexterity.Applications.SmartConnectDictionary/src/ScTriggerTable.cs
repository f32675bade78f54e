/*
 * Presents the dictionary table "SC_Trigger" as a class whose properties are typed read-write
 * fields. A wrapper resolves its Table once, on the first WrappedTable read, choosing the
 * form-level table when constructed with a form name and the dictionary-level table otherwise,
 * then reuses it. _Instance is a lazily created shared wrapper over the dictionary-level table.
 * Clone hands a new wrapper a cloned Table so it never performs its own lookup. The field
 * properties map dictionary field names to .NET types: strings, shorts, booleans, a decimal and
 * two DateTime fields. Each property reaches its field through WrappedTable.
 */
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    
    
    public class ScTriggerTable : TableProxy
    {
        
        /// <summary>
        /// Chooses where WrappedTable looks: null means root.Dictionary.Tables, and a name means
        /// root.Dictionary.Forms[name].Tables. Only the first WrappedTable read uses it.
        /// </summary>
        private string formName;
        
        private static ScTriggerTable instance;
        
        /// <summary>
        /// Set either by the first WrappedTable read or directly by Clone. Once non-null it is
        /// returned as is on every later read.
        /// </summary>
        private Table wrappedTable;
        
        #region Table Constructors
        
        /// <summary>
        /// The clone gets a null formName from the private constructor. Its behaviour comes
        /// entirely from the Table assigned here, which is cloned from this wrapper's resolved
        /// table.
        /// </summary>
        public ScTriggerTable Clone()
        {
            ScTriggerTable clone = new ScTriggerTable();
            clone.wrappedTable = this.WrappedTable.Clone();
            return clone;
        }
        
        /// <summary>
        /// Identical to the parameterless Clone apart from forwarding arg to Table.Clone.
        /// </summary>
        public ScTriggerTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg)
        {
            ScTriggerTable clone = new ScTriggerTable();
            clone.wrappedTable = this.WrappedTable.Clone(arg);
            return clone;
        }
        #endregion
        
        internal ScTriggerTable(string formName)
        {
            this.formName = formName;
        }
        
        private ScTriggerTable()
        {
        }
        
        /// <summary>
        /// Example: new ScTriggerTable("F") first resolves
        /// root.Dictionary.Forms["F"].Tables["SC_Trigger"], and _Instance first resolves
        /// root.Dictionary.Tables["SC_Trigger"]. In both cases later reads skip the lookup.
        /// </summary>
        protected override Table WrappedTable
        {
            get
            {
                if ((this.wrappedTable == null))
                {
                    if ((this.formName == null))
                    {
                        this.wrappedTable = root.Dictionary.Tables["SC_Trigger"];
                    }
                    else
                    {
                        this.wrappedTable = root.Dictionary.Forms[this.formName].Tables["SC_Trigger"];
                    }
                }
                return this.wrappedTable;
            }
        }
        
        /// <summary>
        /// Created on the first read and shared afterwards. CLSCompliant(false) is there because a
        /// public member name beginning with an underscore breaks CLS naming rules.
        /// </summary>
        [System.CLSCompliant(false)]
        public static ScTriggerTable _Instance
        {
            get
            {
                if ((instance == null))
                {
                    instance = new ScTriggerTable();
                }
                return instance;
            }
        }
        
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Trigger ID")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> TriggerId
        {
            get
            {
                // Fetches "Trigger ID" by name on each read and casts it. A field of another type
                // causes InvalidCastException, not a null result.
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["Trigger ID"]));
            }
        }
        
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Trigger Description")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> TriggerDescription
        {
            get
            {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["Trigger Description"]));
            }
        }
        
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Trigger Type")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<short> TriggerType
        {
            get
            {
                // This property and Product ID are cast to short fields. A mismatch with the
                // dictionary field's type surfaces as InvalidCastException at this cast.
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<short>)(this.WrappedTable.Fields["Trigger Type"]));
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
        
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Long Form Name")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> LongFormName
        {
            get
            {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["Long Form Name"]));
            }
        }
        
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Long Table Name")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> LongTableName
        {
            get
            {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["Long Table Name"]));
            }
        }
        
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Database Trigger Add")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<bool> DatabaseTriggerAdd
        {
            get
            {
                // The three Database Trigger properties share this pattern, each casting its own
                // named field to FieldReadWrite<bool>.
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<bool>)(this.WrappedTable.Fields["Database Trigger Add"]));
            }
        }
        
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Database Trigger Delete")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<bool> DatabaseTriggerDelete
        {
            get
            {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<bool>)(this.WrappedTable.Fields["Database Trigger Delete"]));
            }
        }
        
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Database Trigger Update")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<bool> DatabaseTriggerUpdate
        {
            get
            {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<bool>)(this.WrappedTable.Fields["Database Trigger Update"]));
            }
        }
        
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Restrict To Form")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<bool> RestrictToForm
        {
            get
            {
                // Returns the field object, so a caller reads or writes the value through it
                // rather than getting a bool directly.
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<bool>)(this.WrappedTable.Fields["Restrict To Form"]));
            }
        }
        
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("PT HotKey")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> PtHotKey
        {
            get
            {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["PT HotKey"]));
            }
        }
        
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Note Index")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<decimal> NoteIndex
        {
            get
            {
                // This is the decimal-typed field. As with the others, the cast fails with
                // InvalidCastException if the field's type is not decimal.
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<decimal>)(this.WrappedTable.Fields["Note Index"]));
            }
        }
        
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Modified Date")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<System.DateTime> ModifiedDate
        {
            get
            {
                // The property is typed as System.DateTime. The same cast rule applies as for the
                // other typed properties.
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<System.DateTime>)(this.WrappedTable.Fields["Modified Date"]));
            }
        }
        
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Modified User ID")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> ModifiedUserId
        {
            get
            {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["Modified User ID"]));
            }
        }
        
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Created Date")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<System.DateTime> CreatedDate
        {
            get
            {
                // Follows the same lookup and cast as Modified Date, using the field named
                // "Created Date".
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<System.DateTime>)(this.WrappedTable.Fields["Created Date"]));
            }
        }
        
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Created User ID")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> CreatedUserId
        {
            get
            {
                // Like every property here, this goes through WrappedTable. Reading it on a fresh
                // wrapper therefore also triggers the one-time table lookup.
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["Created User ID"]));
            }
        }
    }
}
