/*
 * Wraps the SC_Map_Entity_Lookup_Field table so callers can reach its four string columns as typed
 * fields. The proxy locates its Table lazily, either in the dictionary or in the form whose name
 * was passed in, and stores it for later reads. Each column property then indexes that stored
 * table by the column's dictionary name. Clone and Clone(TableReferenceValue) both force
 * resolution on the source proxy and give the result to a fresh proxy. _Instance hands out one
 * shared dictionary-level proxy.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    using System;
    
    
    public class ScMapEntityLookupFieldTable : Microsoft.Dexterity.Bridge.TableProxy
    {
        
        /// <summary>
        /// Chooses where WrappedTable looks: null means the dictionary's own table, and a value
        /// means the table inside that form.
        /// </summary>
        string formName;
        
        static ScMapEntityLookupFieldTable instance;
        
        /// <summary>
        /// Cached Table. Once it is set, formName no longer matters, which is how Clone can build a
        /// proxy without a form name.
        /// </summary>
        Microsoft.Dexterity.Bridge.Table wrappedTable;

        public ScMapEntityLookupFieldTable Clone()
        {
            ScMapEntityLookupFieldTable c = new ScMapEntityLookupFieldTable();
            c.wrappedTable = this.WrappedTable.Clone();
            return c;
        }

        /// <summary>
        /// The overload passes the TableReferenceValue to the bridge's Table.Clone. The new proxy
        /// is otherwise built exactly like the one from the parameterless Clone.
        /// </summary>
        public ScMapEntityLookupFieldTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg)
        {
            ScMapEntityLookupFieldTable c = new ScMapEntityLookupFieldTable();
            c.wrappedTable = this.WrappedTable.Clone(arg);
            return c;
        }
        
        internal ScMapEntityLookupFieldTable(string formName)
        {
            this.formName = formName;
        }
        
        /// <summary>
        /// Leaves both fields null; only _Instance and the Clone methods create proxies this way.
        /// </summary>
        ScMapEntityLookupFieldTable()
        {
        }

        protected override Microsoft.Dexterity.Bridge.Table WrappedTable
        {
            get
            {
                // First read decides the table. With formName "X" it takes
                // Forms["X"].Tables["SC_Map_Entity_Lookup_Field"], and with null it takes
                // Dictionary.Tables instead.
                if ((this.wrappedTable == null))
                {
                    if ((this.formName == null))
                    {
                        this.wrappedTable = root.Dictionary.Tables["SC_Map_Entity_Lookup_Field"];
                    }
                    else
                    {
                        this.wrappedTable = root.Dictionary.Forms[this.formName].Tables["SC_Map_Entity_Lookup_Field"];
                    }
                }
                return this.wrappedTable;
            }
        }
        
        [System.CLSCompliant(false)]
        public static ScMapEntityLookupFieldTable _Instance
        {
            get
            {
                // Created on first access and reused afterwards, so all callers of _Instance share
                // one wrapped table.
                if ((instance == null))
                {
                    instance = new ScMapEntityLookupFieldTable();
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

        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Name")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> Name
        {
            get
            {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["Name"]));
            }
        }

        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Crm Entity Attribute Technical Name")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> CrmEntityAttributeTechnicalName
        {
            get
            {
                // The cast pins the field to string. The key must match the dictionary field name
                // character for character, spaces included.
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["Crm Entity Attribute Technical Name"]));
            }
        }

        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Column Name")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> ColumnName
        {
            get
            {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["Column Name"]));
            }
        }
    }
}
