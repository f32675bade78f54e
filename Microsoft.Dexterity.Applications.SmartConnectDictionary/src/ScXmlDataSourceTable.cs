/*
 * Wraps the dictionary table "SC_XMLDataSource" and exposes two of its string fields as typed
 * read-write fields. The Table is found on the first WrappedTable read, in the dictionary or in a
 * named form, and then cached. _Instance is a shared wrapper over the dictionary-level table, and
 * Clone returns a wrapper around a cloned Table.
 */
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    
    
    public class ScXmlDataSourceTable : TableProxy
    {
        
        /// <summary>
        /// Null selects root.Dictionary.Tables, and a form name selects that form's tables. It
        /// matters only on the first WrappedTable read.
        /// </summary>
        private string formName;
        
        private static ScXmlDataSourceTable instance;
        
        /// <summary>
        /// Cache that WrappedTable fills and Clone assigns directly.
        /// </summary>
        private Table wrappedTable;
        
        #region Table Constructors
        
        /// <summary>
        /// Resolves this wrapper's table if needed, then gives the new wrapper the result of
        /// Table.Clone. The new wrapper's null formName is never used.
        /// </summary>
        public ScXmlDataSourceTable Clone()
        {
            ScXmlDataSourceTable clone = new ScXmlDataSourceTable();
            clone.wrappedTable = this.WrappedTable.Clone();
            return clone;
        }
        
        /// <summary>
        /// Forwards arg to Table.Clone and otherwise matches the parameterless Clone.
        /// </summary>
        public ScXmlDataSourceTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg)
        {
            ScXmlDataSourceTable clone = new ScXmlDataSourceTable();
            clone.wrappedTable = this.WrappedTable.Clone(arg);
            return clone;
        }
        #endregion
        
        internal ScXmlDataSourceTable(string formName)
        {
            this.formName = formName;
        }
        
        private ScXmlDataSourceTable()
        {
        }
        
        /// <summary>
        /// Example: _Instance first resolves root.Dictionary.Tables["SC_XMLDataSource"]. A wrapper
        /// built with form name "F" uses Forms["F"].Tables instead. Both reuse the result
        /// afterwards.
        /// </summary>
        protected override Table WrappedTable
        {
            get
            {
                if ((this.wrappedTable == null))
                {
                    if ((this.formName == null))
                    {
                        this.wrappedTable = root.Dictionary.Tables["SC_XMLDataSource"];
                    }
                    else
                    {
                        this.wrappedTable = root.Dictionary.Forms[this.formName].Tables["SC_XMLDataSource"];
                    }
                }
                return this.wrappedTable;
            }
        }
        
        /// <summary>
        /// Created once on demand. CLSCompliant(false) is needed for the leading underscore in the
        /// public name.
        /// </summary>
        [System.CLSCompliant(false)]
        public static ScXmlDataSourceTable _Instance
        {
            get
            {
                if ((instance == null))
                {
                    instance = new ScXmlDataSourceTable();
                }
                return instance;
            }
        }
        
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("MapId")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> MapId
        {
            get
            {
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["MapId"]));
            }
        }
        
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Path")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> Path
        {
            get
            {
                // Casts the looked-up field to FieldReadWrite<string>, which throws
                // InvalidCastException on a type mismatch, and returns the field object rather
                // than its value.
                return ((Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(this.WrappedTable.Fields["Path"]));
            }
        }
    }
}
