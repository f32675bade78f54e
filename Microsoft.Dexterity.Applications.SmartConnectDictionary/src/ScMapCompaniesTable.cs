/*
 * Provides typed, read-write access to the SC_Map_Companies table through the Dexterity bridge.
 * Each proxy finds its underlying Table on first use and then keeps it. With no form name it takes
 * the table from the dictionary; otherwise it takes that form's copy. Every field property looks
 * up its column by name on that table. _Instance shares one dictionary-level proxy across callers,
 * and Clone hands a cloned Table to a new proxy.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    using System;
    
    
    public class ScMapCompaniesTable : Microsoft.Dexterity.Bridge.TableProxy
    {
        
        /// <summary>
        /// Null when the private constructor is used, which makes WrappedTable pick the
        /// dictionary-level table instead of a form's table.
        /// </summary>
        string formName;
        
        /// <summary>
        /// Backing store for _Instance; stays null until that property is first read.
        /// </summary>
        static ScMapCompaniesTable instance;
        
        Microsoft.Dexterity.Bridge.Table wrappedTable;

        /// <summary>
        /// Reading WrappedTable here resolves this proxy's table first if it has not been resolved
        /// yet. The copy is assigned straight into the new proxy's field, so the new proxy's null
        /// form name is never consulted.
        /// </summary>
        public ScMapCompaniesTable Clone()
        {
            ScMapCompaniesTable c = new ScMapCompaniesTable();
            c.wrappedTable = this.WrappedTable.Clone();
            return c;
        }

        public ScMapCompaniesTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg)
        {
            ScMapCompaniesTable c = new ScMapCompaniesTable();
            c.wrappedTable = this.WrappedTable.Clone(arg);
            return c;
        }
        
        /// <summary>
        /// The name is only used on the first WrappedTable read, and that form must contain a table
        /// named SC_Map_Companies.
        /// </summary>
        internal ScMapCompaniesTable(string formName)
        {
            this.formName = formName;
        }
        
        ScMapCompaniesTable()
        {
        }

        protected override Microsoft.Dexterity.Bridge.Table WrappedTable
        {
            get
            {
                // The lookup runs at most once per proxy, and later reads return the cached table.
                if ((this.wrappedTable == null))
                {
                    if ((this.formName == null))
                    {
                        this.wrappedTable = root.Dictionary.Tables["SC_Map_Companies"];
                    }
                    else
                    {
                        this.wrappedTable = root.Dictionary.Forms[this.formName].Tables["SC_Map_Companies"];
                    }
                }
                return this.wrappedTable;
            }
        }
        
        [System.CLSCompliant(false)]
        public static ScMapCompaniesTable _Instance
        {
            get
            {
                // Built with the private constructor, so the shared proxy always resolves the
                // dictionary-level table, never a form's.
                if ((instance == null))
                {
                    instance = new ScMapCompaniesTable();
                }
                return instance;
            }
        }

        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("SmartConnect Map ID")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> SmartConnectMapId
        {
            get
            {
                // The Fields collection is indexed on every read, with no caching. The cast fixes
                // the value type as string, so a field of another type would make the cast throw
                // InvalidCastException.
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["SmartConnect Map ID"]));
            }
        }

        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Intercompany ID")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> IntercompanyId
        {
            get
            {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["Intercompany ID"]));
            }
        }

        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Instance Name")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> InstanceName
        {
            get
            {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["Instance Name"]));
            }
        }

        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Company Name")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> CompanyName
        {
            get
            {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["Company Name"]));
            }
        }
    }
}
