/*
 * Gives typed access to the dictionary table SC_Run_HDR, whose fields hold a map ID, a run number,
 * three integer counts, start and end date and time values, an elapsed-time string and a success
 * flag. It uses the same scheme as ScReportListTempTable: WrappedTable resolves the table on first
 * use, either from the dictionary or from a named form, and caches it per instance. _Instance is
 * shared and always bound to the dictionary-level table, while proxies built with a form name or
 * returned by Clone each hold their own handle. Because the field properties read through
 * WrappedTable, a proxy does no lookup until one of them is used.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
   
    public   class ScRunHdrTable : Microsoft.Dexterity.Bridge.TableProxy
    {

        /// <summary>
        /// Form name acceesed as additional variables on forms.
        /// </summary>
        private string formName;

        /// <summary>
        /// Null until the first WrappedTable read or until Clone assigns it; after that it is
        /// reused for every field access.
        /// </summary>
        private Microsoft.Dexterity.Bridge.Table wrappedTable;

        /// <summary>
        /// The copy skips name-based resolution entirely, because its handle is taken from this
        /// proxy's resolved table before the clone is returned.
        /// </summary>
        public ScRunHdrTable Clone()
        {
            ScRunHdrTable clone = new ScRunHdrTable();
            clone.wrappedTable = this.WrappedTable.Clone();
            return clone;
        }
        /// <summary>
        /// Hands arg to the wrapped table's own Clone and wraps whatever that returns in a fresh
        /// proxy.
        /// </summary>
        public ScRunHdrTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg)
        {
            ScRunHdrTable clone = new ScRunHdrTable();
            clone.wrappedTable = this.WrappedTable.Clone(arg);
            return clone;
        }
// internal constructor should not be used to get singleton
        internal ScRunHdrTable(string formName)
        {
            // Only the name is stored here; the form's table is not looked up until WrappedTable
            // is first read.
            this.formName = formName;
        }
        private ScRunHdrTable()
        {
        }

        /// <summary>
        /// Accessor for the wrapped table.
        /// </summary>
        protected override Microsoft.Dexterity.Bridge.Table WrappedTable
        {
            get
            {
                // Once assigned, the handle is never re-resolved, so changing which form a proxy
                // targets means creating a new proxy.
                if (this.wrappedTable == null)
                {
                    // formName is null for _Instance and for proxies built without a name, which
                    // sends them to the dictionary-level SC_Run_HDR; a form name sends the lookup
                    // to that form's table instead.
                    if (this.formName == null)
                        wrappedTable = root.Dictionary.Tables["SC_Run_HDR"];
                    else
                        wrappedTable = root.Dictionary.Forms[this.formName].Tables["SC_Run_HDR"];
                }
                return wrappedTable;
            }
        }

        /// <summary>
        /// Singleton instance.
        /// </summary>
        private static ScRunHdrTable instance;

        [System.CLSCompliant(false)]
        public static ScRunHdrTable _Instance
        {
            get
            {
                // Built lazily on first access and then returned on every later call, so all
                // callers of _Instance share one proxy and one cached table handle.
                if (instance == null)
                {
                    instance = new ScRunHdrTable();
                }
                return instance;
            }
        }

        [Microsoft.Dexterity.Bridge.OriginalName("SmartConnect Map ID")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> SmartConnectMapId
        {
            get
            {
                // Each accessor fetches the field object by name on every call, so nothing about
                // field values is cached in this class.
                return (Microsoft.Dexterity.Bridge.FieldReadWrite<string>)WrappedTable.Fields["SmartConnect Map ID"];
            }
        }

        [Microsoft.Dexterity.Bridge.OriginalName("Run Number")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<int> RunNumber
        {
            get
            {
                // Run Number is typed as int here; the cast throws InvalidCastException if the
                // dictionary field is not a FieldReadWrite<int>.
                return (Microsoft.Dexterity.Bridge.FieldReadWrite<int>)WrappedTable.Fields["Run Number"];
            }
        }

        [Microsoft.Dexterity.Bridge.OriginalName("Record Count")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<int> RecordCount
        {
            get
            {
                // The three counts are separate int fields; nothing in this class keeps
                // RecordCount, ErrorCount and SuccessCount consistent with one another.
                return (Microsoft.Dexterity.Bridge.FieldReadWrite<int>)WrappedTable.Fields["Record Count"];
            }
        }

        [Microsoft.Dexterity.Bridge.OriginalName("Error Count")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<int> ErrorCount
        {
            get
            {
                return (Microsoft.Dexterity.Bridge.FieldReadWrite<int>)WrappedTable.Fields["Error Count"];
            }
        }

        [Microsoft.Dexterity.Bridge.OriginalName("Success Count")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<int> SuccessCount
        {
            get
            {
                return (Microsoft.Dexterity.Bridge.FieldReadWrite<int>)WrappedTable.Fields["Success Count"];
            }
        }

        [Microsoft.Dexterity.Bridge.OriginalName("Start Date")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<System.DateTime> StartDate
        {
            get
            {
                // Start Date and Start Time are separate dictionary fields, each exposed as
                // System.DateTime; reading one does not read the other.
                return (Microsoft.Dexterity.Bridge.FieldReadWrite<System.DateTime>)WrappedTable.Fields["Start Date"];
            }
        }

        [Microsoft.Dexterity.Bridge.OriginalName("Start Time")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<System.DateTime> StartTime
        {
            get
            {
                return (Microsoft.Dexterity.Bridge.FieldReadWrite<System.DateTime>)WrappedTable.Fields["Start Time"];
            }
        }

        [Microsoft.Dexterity.Bridge.OriginalName("End Date")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<System.DateTime> EndDate
        {
            get
            {
                // End Date and End Time mirror the start pair: two independent fields, each cast
                // to FieldReadWrite<System.DateTime>.
                return (Microsoft.Dexterity.Bridge.FieldReadWrite<System.DateTime>)WrappedTable.Fields["End Date"];
            }
        }

        [Microsoft.Dexterity.Bridge.OriginalName("End Time")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<System.DateTime> EndTime
        {
            get
            {
                return (Microsoft.Dexterity.Bridge.FieldReadWrite<System.DateTime>)WrappedTable.Fields["End Time"];
            }
        }

        [Microsoft.Dexterity.Bridge.OriginalName("Elapsed Time String")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> ElapsedTimeString
        {
            get
            {
                // Held as text in the table; this class does not derive it from the start and end
                // fields.
                return (Microsoft.Dexterity.Bridge.FieldReadWrite<string>)WrappedTable.Fields["Elapsed Time String"];
            }
        }

        [Microsoft.Dexterity.Bridge.OriginalName("Success")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<bool> Success
        {
            get
            {
                // Exposed as a bool field; its value comes from the table, not from the counts
                // above.
                return (Microsoft.Dexterity.Bridge.FieldReadWrite<bool>)WrappedTable.Fields["Success"];
            }
        }
    }
}
