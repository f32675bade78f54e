/*
 * Maps the SC_Map_Entity_Lookup table to a typed proxy with three string fields. The wrapped Table
 * is located on first use and cached. It comes from the form named at construction when there is
 * one, and from the dictionary otherwise. Field properties read from that cached table, so any
 * access first triggers the lookup. _Instance keeps one shared proxy for the dictionary table, and
 * both Clone methods pass a bridge clone into a new instance.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    using System;
    
    
    public class ScMapEntityLookupTable : Microsoft.Dexterity.Bridge.TableProxy
    {
        
        /// <summary>
        /// Set only by the internal constructor; null selects the dictionary-wide table.
        /// </summary>
        string formName;
        
        static ScMapEntityLookupTable instance;
        
        Microsoft.Dexterity.Bridge.Table wrappedTable;

        public ScMapEntityLookupTable Clone()
        {
            ScMapEntityLookupTable c = new ScMapEntityLookupTable();
            // Assigning the private field directly bypasses the lazy lookup, so the clone keeps
            // the copied table even though its formName is null.
            c.wrappedTable = this.WrappedTable.Clone();
            return c;
        }

        public ScMapEntityLookupTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg)
        {
            ScMapEntityLookupTable c = new ScMapEntityLookupTable();
            c.wrappedTable = this.WrappedTable.Clone(arg);
            return c;
        }
        
        /// <summary>
        /// The form is not checked here. A bad name only surfaces when WrappedTable is first read.
        /// </summary>
        internal ScMapEntityLookupTable(string formName)
        {
            this.formName = formName;
        }
        
        ScMapEntityLookupTable()
        {
        }

        protected override Microsoft.Dexterity.Bridge.Table WrappedTable
        {
            get
            {
                // Resolved once, and every later call returns the same Table object.
                if ((this.wrappedTable == null))
                {
                    if ((this.formName == null))
                    {
                        this.wrappedTable = root.Dictionary.Tables["SC_Map_Entity_Lookup"];
                    }
                    else
                    {
                        this.wrappedTable = root.Dictionary.Forms[this.formName].Tables["SC_Map_Entity_Lookup"];
                    }
                }
                return this.wrappedTable;
            }
        }
        
        [System.CLSCompliant(false)]
        public static ScMapEntityLookupTable _Instance
        {
            get
            {
                // Lazily created with the parameterless constructor and kept for the life of the
                // class.
                if ((instance == null))
                {
                    instance = new ScMapEntityLookupTable();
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

        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Crm Entity Technical Name")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> CrmEntityTechnicalName
        {
            get
            {
                // Indexes the cached table by name and casts to a string field; a mismatched field
                // type makes the cast fail.
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["Crm Entity Technical Name"]));
            }
        }
    }
}
