/*
 * Gives typed access to the dictionary table "SC_EXT_Entity" through the Dexterity Bridge. The
 * first read of WrappedTable looks the table up, in the dictionary's global tables when no form
 * name was given and otherwise in that form's tables, and caches the result in wrappedTable. The
 * static _Instance is built without a form name, so it targets the global table. Clone copies
 * receive an already resolved table. Each field property fetches its field by dictionary name from
 * the resolved table and casts it to a typed read-write field.
 */
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    
    
    public class ScExtEntityTable : TableProxy
    {
        
        /// <summary>
        /// Stays null for objects made by the private constructor, which makes WrappedTable use the
        /// global table. It is consulted only on the first WrappedTable read.
        /// </summary>
        private string formName;
        
        private static ScExtEntityTable instance;
        
        /// <summary>
        /// Holds the result of the first WrappedTable lookup. Clone sets it directly on the new
        /// object, so the clone never runs that lookup.
        /// </summary>
        private Table wrappedTable;
        
        #region Table Constructors
        
        /// <summary>
        /// Reading WrappedTable here resolves this instance's table first if needed. The clone then
        /// holds whatever Table.Clone returns, so its null formName has no effect.
        /// </summary>
        public ScExtEntityTable Clone()
        {
            ScExtEntityTable clone = new ScExtEntityTable();
            clone.wrappedTable = this.WrappedTable.Clone();
            return clone;
        }
        
        /// <summary>
        /// Works like the parameterless Clone, but hands arg to Table.Clone.
        /// </summary>
        public ScExtEntityTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg)
        {
            ScExtEntityTable clone = new ScExtEntityTable();
            clone.wrappedTable = this.WrappedTable.Clone(arg);
            return clone;
        }
        #endregion
        
        internal ScExtEntityTable(string formName)
        {
            this.formName = formName;
        }
        
        private ScExtEntityTable()
        {
        }
        
        /// <summary>
        /// Example: new ScExtEntityTable("F") yields
        /// root.Dictionary.Forms["F"].Tables["SC_EXT_Entity"] on its first read, while _Instance
        /// yields root.Dictionary.Tables["SC_EXT_Entity"]. Every later read returns the cached
        /// object.
        /// </summary>
        protected override Table WrappedTable
        {
            get
            {
                if ((this.wrappedTable == null))
                {
                    if ((this.formName == null))
                    {
                        this.wrappedTable = root.Dictionary.Tables["SC_EXT_Entity"];
                    }
                    else
                    {
                        this.wrappedTable = root.Dictionary.Forms[this.formName].Tables["SC_EXT_Entity"];
                    }
                }
                return this.wrappedTable;
            }
        }
        
        /// <summary>
        /// The object is created on the first read and reused afterwards. CLSCompliant(false) is
        /// needed because a public name beginning with an underscore is not CLS-compliant.
        /// </summary>
        [System.CLSCompliant(false)]
        public static ScExtEntityTable _Instance
        {
            get
            {
                if ((instance == null))
                {
                    instance = new ScExtEntityTable();
                }
                return instance;
            }
        }
        
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Extender Type")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<short> ExtenderType
        {
            get
            {
                // The explicit cast throws InvalidCastException if the field found is not a
                // FieldReadWrite<short>. The property returns the field object, not its value, and
                // repeats the name lookup on every read.
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<short>)(this.WrappedTable.Fields["Extender Type"]));
            }
        }
        
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Extender ID")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> ExtenderId
        {
            get
            {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["Extender ID"]));
            }
        }
        
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Table Physical Name")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> TablePhysicalName
        {
            get
            {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["Table Physical Name"]));
            }
        }
        
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("QueryString")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> QueryString
        {
            get
            {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["QueryString"]));
            }
        }
    }
}
