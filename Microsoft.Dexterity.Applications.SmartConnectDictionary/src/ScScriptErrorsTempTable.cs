/*
 * Provides typed access to the dictionary table SC_Script_Errors_TEMP through five field
 * accessors: three short-typed fields and two string-typed ones. WrappedTable finds the table
 * lazily and keeps it per instance, taking it from the dictionary or, when a form name was given,
 * from that form. The shared _Instance always uses the dictionary-level table, and Clone returns a
 * new proxy built around a cloned table, so callers working on a copy do not disturb the shared
 * handle.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
   
    public   class ScScriptErrorsTempTable : Microsoft.Dexterity.Bridge.TableProxy
    {

        /// <summary>
        /// Form name acceesed as additional variables on forms.
        /// </summary>
        private string formName;

        /// <summary>
        /// Filled in on the first WrappedTable read, or directly by Clone, and never cleared
        /// afterwards.
        /// </summary>
        private Microsoft.Dexterity.Bridge.Table wrappedTable;

        public ScScriptErrorsTempTable Clone()
        {
            // Copies by cloning the resolved table, which forces this proxy to resolve its own
            // table first if it has not yet done so.
            ScScriptErrorsTempTable clone = new ScScriptErrorsTempTable();
            clone.wrappedTable = this.WrappedTable.Clone();
            return clone;
        }
        public ScScriptErrorsTempTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg)
        {
            ScScriptErrorsTempTable clone = new ScScriptErrorsTempTable();
            // The overload differs only in forwarding arg to the wrapped table's Clone; the new
            // proxy owns the returned table handle.
            clone.wrappedTable = this.WrappedTable.Clone(arg);
            return clone;
        }
// internal constructor should not be used to get singleton
        internal ScScriptErrorsTempTable(string formName)
        {
            // Saves the form name for later; until WrappedTable runs, this proxy holds no table at
            // all.
            this.formName = formName;
        }
        private ScScriptErrorsTempTable()
        {
        }

        /// <summary>
        /// Accessor for the wrapped table.
        /// </summary>
        protected override Microsoft.Dexterity.Bridge.Table WrappedTable
        {
            get
            {
                if (this.wrappedTable == null)
                {
                    // A null form name means the dictionary-level SC_Script_Errors_TEMP; any other
                    // name reads the table from that form's own table collection.
                    if (this.formName == null)
                        wrappedTable = root.Dictionary.Tables["SC_Script_Errors_TEMP"];
                    else
                        wrappedTable = root.Dictionary.Forms[this.formName].Tables["SC_Script_Errors_TEMP"];
                }
                return wrappedTable;
            }
        }

        /// <summary>
        /// Singleton instance.
        /// </summary>
        private static ScScriptErrorsTempTable instance;

        [System.CLSCompliant(false)]
        public static ScScriptErrorsTempTable _Instance
        {
            get
            {
                if (instance == null)
                {
                    // Created once, on first access, with no form name, and shared by every caller
                    // of _Instance after that.
                    instance = new ScScriptErrorsTempTable();
                }
                return instance;
            }
        }

        [Microsoft.Dexterity.Bridge.OriginalName("Extender Type")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<short> ExtenderType
        {
            get
            {
                // Extender Type is exposed as a short; the explicit cast throws
                // InvalidCastException if the field is not a FieldReadWrite<short>.
                return (Microsoft.Dexterity.Bridge.FieldReadWrite<short>)WrappedTable.Fields["Extender Type"];
            }
        }

        [Microsoft.Dexterity.Bridge.OriginalName("Extender ID")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> ExtenderId
        {
            get
            {
                // Unlike the numeric fields around it, Extender ID is a string field.
                return (Microsoft.Dexterity.Bridge.FieldReadWrite<string>)WrappedTable.Fields["Extender ID"];
            }
        }

        [Microsoft.Dexterity.Bridge.OriginalName("Event Number")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<short> EventNumber
        {
            get
            {
                // Event Number and Task Number are both short fields, fetched by name on every
                // access.
                return (Microsoft.Dexterity.Bridge.FieldReadWrite<short>)WrappedTable.Fields["Event Number"];
            }
        }

        [Microsoft.Dexterity.Bridge.OriginalName("Task Number")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<short> TaskNumber
        {
            get
            {
                return (Microsoft.Dexterity.Bridge.FieldReadWrite<short>)WrappedTable.Fields["Task Number"];
            }
        }

        [Microsoft.Dexterity.Bridge.OriginalName("Error Description")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> ErrorDescription
        {
            get
            {
                // Each read goes through WrappedTable, so the first accessor used on a new proxy
                // is what triggers the table lookup.
                return (Microsoft.Dexterity.Bridge.FieldReadWrite<string>)WrappedTable.Fields["Error Description"];
            }
        }
    }
}
