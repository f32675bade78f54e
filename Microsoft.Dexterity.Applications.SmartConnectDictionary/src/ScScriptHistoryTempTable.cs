/*
 * Maps the dictionary table SC_Script_History_TEMP onto four typed field accessors: an int
 * sequence, a short object type and two string fields. A proxy finds its table lazily through
 * WrappedTable, from the dictionary when no form name is set and from the named form when one is,
 * and caches the handle after that. _Instance is one shared dictionary-level proxy, while Clone
 * builds independent proxies over cloned tables.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
   
    public   class ScScriptHistoryTempTable : Microsoft.Dexterity.Bridge.TableProxy
    {

        /// <summary>
        /// Form name acceesed as additional variables on forms.
        /// </summary>
        private string formName;

        /// <summary>
        /// Cached table handle; null until the first WrappedTable read or a Clone assignment.
        /// </summary>
        private Microsoft.Dexterity.Bridge.Table wrappedTable;

        public ScScriptHistoryTempTable Clone()
        {
            ScScriptHistoryTempTable clone = new ScScriptHistoryTempTable();
            // The clone's handle comes from cloning this proxy's resolved table, so the clone
            // never performs a name lookup of its own.
            clone.wrappedTable = this.WrappedTable.Clone();
            return clone;
        }
        public ScScriptHistoryTempTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg)
        {
            ScScriptHistoryTempTable clone = new ScScriptHistoryTempTable();
            // arg goes to the wrapped table's Clone unchanged, and the new proxy keeps the table
            // that call returns.
            clone.wrappedTable = this.WrappedTable.Clone(arg);
            return clone;
        }
// internal constructor should not be used to get singleton
        internal ScScriptHistoryTempTable(string formName)
        {
            // No lookup happens here; the name only decides which collection WrappedTable searches
            // later.
            this.formName = formName;
        }
        private ScScriptHistoryTempTable()
        {
        }

        /// <summary>
        /// Accessor for the wrapped table.
        /// </summary>
        protected override Microsoft.Dexterity.Bridge.Table WrappedTable
        {
            get
            {
                // Later reads return the cached handle, so the dictionary or form is searched only
                // on the first access.
                if (this.wrappedTable == null)
                {
                    // formName null selects the dictionary-level table; a name such as "F" selects
                    // Forms["F"].Tables["SC_Script_History_TEMP"].
                    if (this.formName == null)
                        wrappedTable = root.Dictionary.Tables["SC_Script_History_TEMP"];
                    else
                        wrappedTable = root.Dictionary.Forms[this.formName].Tables["SC_Script_History_TEMP"];
                }
                return wrappedTable;
            }
        }

        /// <summary>
        /// Singleton instance.
        /// </summary>
        private static ScScriptHistoryTempTable instance;

        [System.CLSCompliant(false)]
        public static ScScriptHistoryTempTable _Instance
        {
            get
            {
                if (instance == null)
                {
                    // Created on first access and reused afterwards; with no form name it is bound
                    // to the dictionary-level table.
                    instance = new ScScriptHistoryTempTable();
                }
                return instance;
            }
        }

        [Microsoft.Dexterity.Bridge.OriginalName("Line Item Sequence")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<int> LineItemSequence
        {
            get
            {
                // Line Item Sequence is exposed as an int; the cast throws InvalidCastException if
                // the field is not a FieldReadWrite<int>.
                return (Microsoft.Dexterity.Bridge.FieldReadWrite<int>)WrappedTable.Fields["Line Item Sequence"];
            }
        }

        [Microsoft.Dexterity.Bridge.OriginalName("Script Object Type")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<short> ScriptObjectType
        {
            get
            {
                // Script Object Type is a short field, fetched by name through WrappedTable on
                // each call.
                return (Microsoft.Dexterity.Bridge.FieldReadWrite<short>)WrappedTable.Fields["Script Object Type"];
            }
        }

        [Microsoft.Dexterity.Bridge.OriginalName("Long Field Name")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> LongFieldName
        {
            get
            {
                // Long Field Name and Text Field are both string fields; neither accessor caches
                // its field object.
                return (Microsoft.Dexterity.Bridge.FieldReadWrite<string>)WrappedTable.Fields["Long Field Name"];
            }
        }

        [Microsoft.Dexterity.Bridge.OriginalName("Text Field")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> TextField
        {
            get
            {
                return (Microsoft.Dexterity.Bridge.FieldReadWrite<string>)WrappedTable.Fields["Text Field"];
            }
        }
    }
}
