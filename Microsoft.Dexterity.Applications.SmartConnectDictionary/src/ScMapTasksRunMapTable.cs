/*
 * Exposes the SC_MAP_Tasks_RunMap table as a typed proxy whose columns include short, decimal and
 * bool fields alongside strings. As with the other table proxies, the underlying Table is resolved
 * lazily, from a named form when one was supplied or from the dictionary when not, and is then
 * cached. Each property reads its column from that cached table by name and casts it to the
 * matching FieldReadWrite type. _Instance provides a shared dictionary-level proxy, and the Clone
 * overloads carry a cloned Table into new proxies.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    using System;
    
    
    public class ScMapTasksRunMapTable : Microsoft.Dexterity.Bridge.TableProxy
    {
        
        /// <summary>
        /// Null for proxies from the private constructor, so those proxies read the dictionary's
        /// table rather than a form's.
        /// </summary>
        string formName;
        
        static ScMapTasksRunMapTable instance;
        
        /// <summary>
        /// Filled by WrappedTable on first access or set directly by Clone; after that it is never
        /// replaced.
        /// </summary>
        Microsoft.Dexterity.Bridge.Table wrappedTable;

        /// <summary>
        /// Forces this proxy to resolve its table, then gives the clone that table's copy. The
        /// clone needs no form name because its field is already set.
        /// </summary>
        public ScMapTasksRunMapTable Clone()
        {
            ScMapTasksRunMapTable c = new ScMapTasksRunMapTable();
            c.wrappedTable = this.WrappedTable.Clone();
            return c;
        }

        public ScMapTasksRunMapTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg)
        {
            ScMapTasksRunMapTable c = new ScMapTasksRunMapTable();
            c.wrappedTable = this.WrappedTable.Clone(arg);
            return c;
        }
        
        internal ScMapTasksRunMapTable(string formName)
        {
            this.formName = formName;
        }
        
        ScMapTasksRunMapTable()
        {
        }

        protected override Microsoft.Dexterity.Bridge.Table WrappedTable
        {
            get
            {
                // Only the first read does the lookup; the dictionary and form branches differ
                // only in where Tables is taken from.
                if ((this.wrappedTable == null))
                {
                    if ((this.formName == null))
                    {
                        this.wrappedTable = root.Dictionary.Tables["SC_MAP_Tasks_RunMap"];
                    }
                    else
                    {
                        this.wrappedTable = root.Dictionary.Forms[this.formName].Tables["SC_MAP_Tasks_RunMap"];
                    }
                }
                return this.wrappedTable;
            }
        }
        
        [System.CLSCompliant(false)]
        public static ScMapTasksRunMapTable _Instance
        {
            get
            {
                // First access builds the proxy with the private constructor, and later accesses
                // return that same object.
                if ((instance == null))
                {
                    instance = new ScMapTasksRunMapTable();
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
                // The cast fixes the field as short; a field of another type would make the cast
                // throw InvalidCastException.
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
                // Read as decimal, so the field is cast to FieldReadWrite<decimal> rather than an
                // integer type.
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<decimal>)(this.WrappedTable.Fields["Sequence"]));
            }
        }

        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Run Map ID")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> RunMapId
        {
            get
            {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["Run Map ID"]));
            }
        }

        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Use Parent Data")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<bool> UseParentData
        {
            get
            {
                // Boolean column; the cast to FieldReadWrite<bool> must match the field's type, or
                // the cast throws.
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<bool>)(this.WrappedTable.Fields["Use Parent Data"]));
            }
        }
    }
}
