/*
 * Gives typed access to the SC_MAP_Tasks_Script table, with short, decimal and string fields. The
 * proxy looks up its Table the first time any member needs it. The lookup goes through the
 * dictionary when no form name was given and through that form otherwise, and the result is
 * cached. Every field property indexes the cached table by its dictionary name and casts it to a
 * FieldReadWrite of the declared type. _Instance shares one dictionary-level proxy, and Clone
 * hands a bridge-cloned table to a new proxy.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    using System;
    
    
    public class ScMapTasksScriptTable : Microsoft.Dexterity.Bridge.TableProxy
    {
        
        /// <summary>
        /// Selects the form whose copy of SC_MAP_Tasks_Script is used; null means the
        /// dictionary-level table.
        /// </summary>
        string formName;
        
        static ScMapTasksScriptTable instance;
        
        /// <summary>
        /// Once set, by first access or by Clone, this table is what every field property reads.
        /// </summary>
        Microsoft.Dexterity.Bridge.Table wrappedTable;

        public ScMapTasksScriptTable Clone()
        {
            ScMapTasksScriptTable c = new ScMapTasksScriptTable();
            c.wrappedTable = this.WrappedTable.Clone();
            return c;
        }

        /// <summary>
        /// Resolves this proxy's table first, then stores the TableReferenceValue-based clone in a
        /// new proxy, bypassing its lazy lookup.
        /// </summary>
        public ScMapTasksScriptTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg)
        {
            ScMapTasksScriptTable c = new ScMapTasksScriptTable();
            c.wrappedTable = this.WrappedTable.Clone(arg);
            return c;
        }
        
        internal ScMapTasksScriptTable(string formName)
        {
            this.formName = formName;
        }
        
        /// <summary>
        /// Creates a proxy with no form name and no table; WrappedTable fills the table on demand.
        /// </summary>
        ScMapTasksScriptTable()
        {
        }

        protected override Microsoft.Dexterity.Bridge.Table WrappedTable
        {
            get
            {
                // Looked up only while the cache is empty, so a form's table is never re-fetched.
                if ((this.wrappedTable == null))
                {
                    if ((this.formName == null))
                    {
                        this.wrappedTable = root.Dictionary.Tables["SC_MAP_Tasks_Script"];
                    }
                    else
                    {
                        this.wrappedTable = root.Dictionary.Forms[this.formName].Tables["SC_MAP_Tasks_Script"];
                    }
                }
                return this.wrappedTable;
            }
        }
        
        [System.CLSCompliant(false)]
        public static ScMapTasksScriptTable _Instance
        {
            get
            {
                // Lazily created once; because the private constructor is used, the shared proxy
                // always targets the dictionary table.
                if ((instance == null))
                {
                    instance = new ScMapTasksScriptTable();
                }
                return instance;
            }
        }

        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("SmartConnect Map ID")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> SmartConnectMapId
        {
            get
            {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["SmartConnect Map ID"]));
            }
        }

        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Task Type")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<short> TaskType
        {
            get
            {
                // Each read re-indexes Fields and casts; the short argument must agree with the
                // field's type, or the cast throws.
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<short>)(this.WrappedTable.Fields["Task Type"]));
            }
        }

        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("On Failure")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<short> OnFailure
        {
            get
            {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<short>)(this.WrappedTable.Fields["On Failure"]));
            }
        }

        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("On Success")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<short> OnSuccess
        {
            get
            {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<short>)(this.WrappedTable.Fields["On Success"]));
            }
        }
        
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Name")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> Name
        {
            get
            {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["Name"]));
            }
        }

        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Sequence")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<decimal> Sequence
        {
            get
            {
                // Cast as decimal rather than an integer type, matching the declared property
                // type.
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<decimal>)(this.WrappedTable.Fields["Sequence"]));
            }
        }

        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Text Field")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> TextField
        {
            get
            {
                // String column; it is read through the same per-access lookup as the other
                // fields.
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["Text Field"]));
            }
        }
    }
}
