/*
 * Presents the SC_MAP_Tasks_SendMail table as a typed proxy over its mail-related string columns
 * plus short and decimal fields. The underlying Table is found on first use, from the named form
 * if one was passed to the internal constructor and from the dictionary otherwise, and is kept for
 * later reads. Every property goes through WrappedTable, so the first access of any kind performs
 * the lookup. _Instance shares one dictionary-level proxy, and the two Clone overloads wrap a
 * cloned Table in a fresh proxy whose lookup is already satisfied.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    using System;
    
    
    public class ScMapTasksSendMailTable : Microsoft.Dexterity.Bridge.TableProxy
    {
        
        /// <summary>
        /// Null unless the internal constructor supplied a form name. Null routes the lookup to
        /// Dictionary.Tables rather than a form's tables.
        /// </summary>
        string formName;
        
        /// <summary>
        /// Single shared proxy behind _Instance, built on first access.
        /// </summary>
        static ScMapTasksSendMailTable instance;
        
        /// <summary>
        /// Cached bridge table. Clone writes it directly, so cloned proxies never run the
        /// name-based lookup.
        /// </summary>
        Microsoft.Dexterity.Bridge.Table wrappedTable;

        /// <summary>
        /// Reading WrappedTable resolves this proxy's own table if that has not happened yet, so
        /// cloning a fresh proxy also triggers the lookup on it.
        /// </summary>
        public ScMapTasksSendMailTable Clone()
        {
            ScMapTasksSendMailTable c = new ScMapTasksSendMailTable();
            c.wrappedTable = this.WrappedTable.Clone();
            return c;
        }

        public ScMapTasksSendMailTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg)
        {
            ScMapTasksSendMailTable c = new ScMapTasksSendMailTable();
            c.wrappedTable = this.WrappedTable.Clone(arg);
            return c;
        }
        
        /// <summary>
        /// The form name is stored unchecked; whether that form holds SC_MAP_Tasks_SendMail is only
        /// seen on the first WrappedTable read.
        /// </summary>
        internal ScMapTasksSendMailTable(string formName)
        {
            this.formName = formName;
        }
        
        ScMapTasksSendMailTable()
        {
        }

        protected override Microsoft.Dexterity.Bridge.Table WrappedTable
        {
            get
            {
                // The first read caches the result, so later reads return the same Table and skip
                // both lookups.
                if ((this.wrappedTable == null))
                {
                    if ((this.formName == null))
                    {
                        this.wrappedTable = root.Dictionary.Tables["SC_MAP_Tasks_SendMail"];
                    }
                    else
                    {
                        this.wrappedTable = root.Dictionary.Forms[this.formName].Tables["SC_MAP_Tasks_SendMail"];
                    }
                }
                return this.wrappedTable;
            }
        }
        
        [System.CLSCompliant(false)]
        public static ScMapTasksSendMailTable _Instance
        {
            get
            {
                // Created with the private constructor on first read, then returned unchanged to
                // every caller.
                if ((instance == null))
                {
                    instance = new ScMapTasksSendMailTable();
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
                // The cast fixes the type as short; the field must be stored as that type or the
                // cast throws InvalidCastException.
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
                // Typed as decimal; the field is fetched and cast on every read, not cached.
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<decimal>)(this.WrappedTable.Fields["Sequence"]));
            }
        }

        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("To")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> To
        {
            get
            {
                // The key is the exact dictionary field name. The property names Cc, Bcc and From
                // map to the upper-case keys CC, BCC and FROM.
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["To"]));
            }
        }

        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("CC")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> Cc
        {
            get
            {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["CC"]));
            }
        }

        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("BCC")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> Bcc
        {
            get
            {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["BCC"]));
            }
        }

        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("FROM")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> From
        {
            get
            {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["FROM"]));
            }
        }

        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Subject")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> Subject
        {
            get
            {
                // Like every property here, this reads from the same cached table, so all fields
                // of one proxy refer to one table instance.
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["Subject"]));
            }
        }

        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Text Field")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> TextField
        {
            get
            {
                // The string cast must match the field's stored type; this is the last of the
                // columns this proxy exposes.
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["Text Field"]));
            }
        }
    }
}
