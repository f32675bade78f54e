/*
 * Wraps the dictionary table SC_Run_LN in a typed proxy with six field accessors, two of which,
 * SmartConnectMapId and RunNumber, have the same names and types as in ScRunHdrTable. As in the
 * other proxies, WrappedTable resolves the table once per instance, from the dictionary when there
 * is no form name and from the named form otherwise. _Instance shares one dictionary-level proxy,
 * while the form-name constructor and both Clone overloads give proxies with their own table
 * handle.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
   
    public   class ScRunLnTable : Microsoft.Dexterity.Bridge.TableProxy
    {

        /// <summary>
        /// Form name acceesed as additional variables on forms.
        /// </summary>
        private string formName;

        /// <summary>
        /// Stays null until WrappedTable or Clone supplies it; after that every field access reuses
        /// this handle.
        /// </summary>
        private Microsoft.Dexterity.Bridge.Table wrappedTable;

        public ScRunLnTable Clone()
        {
            // The clone has no form name, but that is harmless because its table handle is
            // assigned before any lookup could happen.
            ScRunLnTable clone = new ScRunLnTable();
            clone.wrappedTable = this.WrappedTable.Clone();
            return clone;
        }
        public ScRunLnTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg)
        {
            // arg is passed straight to the wrapped table's Clone, and the returned table becomes
            // the new proxy's handle.
            ScRunLnTable clone = new ScRunLnTable();
            clone.wrappedTable = this.WrappedTable.Clone(arg);
            return clone;
        }
// internal constructor should not be used to get singleton
        internal ScRunLnTable(string formName)
        {
            // Binding to a form is deferred: only the name is kept, and the form's tables are read
            // on first use of WrappedTable.
            this.formName = formName;
        }
        private ScRunLnTable()
        {
        }

        /// <summary>
        /// Accessor for the wrapped table.
        /// </summary>
        protected override Microsoft.Dexterity.Bridge.Table WrappedTable
        {
            get
            {
                // Resolution is skipped whenever a handle already exists, so each proxy does the
                // name lookup at most once.
                if (this.wrappedTable == null)
                {
                    // With no form name the proxy wraps the dictionary-level SC_Run_LN; with one,
                    // it wraps Forms[formName].Tables["SC_Run_LN"].
                    if (this.formName == null)
                        wrappedTable = root.Dictionary.Tables["SC_Run_LN"];
                    else
                        wrappedTable = root.Dictionary.Forms[this.formName].Tables["SC_Run_LN"];
                }
                return wrappedTable;
            }
        }

        /// <summary>
        /// Singleton instance.
        /// </summary>
        private static ScRunLnTable instance;

        [System.CLSCompliant(false)]
        public static ScRunLnTable _Instance
        {
            get
            {
                if (instance == null)
                {
                    // The first caller creates the shared proxy with no form name; every later
                    // caller gets that same object back.
                    instance = new ScRunLnTable();
                }
                return instance;
            }
        }

        [Microsoft.Dexterity.Bridge.OriginalName("SmartConnect Map ID")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> SmartConnectMapId
        {
            get
            {
                // Looked up by name on every read; the cast throws InvalidCastException if the
                // field is not a FieldReadWrite<string>.
                return (Microsoft.Dexterity.Bridge.FieldReadWrite<string>)WrappedTable.Fields["SmartConnect Map ID"];
            }
        }

        [Microsoft.Dexterity.Bridge.OriginalName("Run Number")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<int> RunNumber
        {
            get
            {
                return (Microsoft.Dexterity.Bridge.FieldReadWrite<int>)WrappedTable.Fields["Run Number"];
            }
        }

        [Microsoft.Dexterity.Bridge.OriginalName("Message ID")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<int> MessageId
        {
            get
            {
                // Message ID is typed as int here, unlike the string key and message fields below.
                return (Microsoft.Dexterity.Bridge.FieldReadWrite<int>)WrappedTable.Fields["Message ID"];
            }
        }

        [Microsoft.Dexterity.Bridge.OriginalName("Key Long")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> KeyLong
        {
            get
            {
                // The field is fetched afresh through WrappedTable on each call, so the cached
                // handle is the only state held.
                return (Microsoft.Dexterity.Bridge.FieldReadWrite<string>)WrappedTable.Fields["Key Long"];
            }
        }

        [Microsoft.Dexterity.Bridge.OriginalName("Success")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<bool> Success
        {
            get
            {
                return (Microsoft.Dexterity.Bridge.FieldReadWrite<bool>)WrappedTable.Fields["Success"];
            }
        }

        [Microsoft.Dexterity.Bridge.OriginalName("Message Long")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> MessageLong
        {
            get
            {
                // Cast to FieldReadWrite<string>; as with the other accessors, the first read
                // triggers table resolution if it has not yet happened.
                return (Microsoft.Dexterity.Bridge.FieldReadWrite<string>)WrappedTable.Fields["Message Long"];
            }
        }
    }
}
