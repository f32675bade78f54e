/*
 * Exposes the dictionary table SC_Report_List_TEMP to .NET code as a typed proxy with three field
 * accessors. Each instance resolves its underlying table lazily through WrappedTable, choosing
 * either the dictionary-level table or the copy held by a named form, and then keeps that handle.
 * The shared _Instance always targets the dictionary-level table, the internal constructor binds a
 * proxy to one form, and Clone gives a separate proxy over a cloned table. Every field accessor
 * goes through WrappedTable, so no table lookup happens until a field is first read.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
   
    public   class ScReportListTempTable : Microsoft.Dexterity.Bridge.TableProxy
    {

        /// <summary>
        /// Form name acceesed as additional variables on forms.
        /// </summary>
        private string formName;

        /// <summary>
        /// Cached table handle for this proxy; it stays null until WrappedTable first resolves it,
        /// unless Clone sets it directly.
        /// </summary>
        private Microsoft.Dexterity.Bridge.Table wrappedTable;

        /// <summary>
        /// The clone comes from the parameterless constructor, so its formName is null, but because
        /// wrappedTable is filled in here, WrappedTable never consults formName for the clone.
        /// </summary>
        public ScReportListTempTable Clone()
        {
            ScReportListTempTable clone = new ScReportListTempTable();
            clone.wrappedTable = this.WrappedTable.Clone();
            return clone;
        }
        /// <summary>
        /// Works like Clone() except that arg is passed on to the wrapped table's Clone; the result
        /// is a new proxy, never the shared _Instance.
        /// </summary>
        public ScReportListTempTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg)
        {
            ScReportListTempTable clone = new ScReportListTempTable();
            clone.wrappedTable = this.WrappedTable.Clone(arg);
            return clone;
        }
// internal constructor should not be used to get singleton
        internal ScReportListTempTable(string formName)
        {
            this.formName = formName;
        }
        private ScReportListTempTable()
        {
        }

        /// <summary>
        /// Accessor for the wrapped table.
        /// </summary>
        protected override Microsoft.Dexterity.Bridge.Table WrappedTable
        {
            get
            {
                // The lookup runs at most once per instance; later reads return the cached handle
                // without touching the dictionary.
                if (this.wrappedTable == null)
                {
                    // A null formName selects the dictionary-level table; otherwise the table
                    // comes from that form, so new ScReportListTempTable("F") reads
                    // Forms["F"].Tables["SC_Report_List_TEMP"].
                    if (this.formName == null)
                        wrappedTable = root.Dictionary.Tables["SC_Report_List_TEMP"];
                    else
                        wrappedTable = root.Dictionary.Forms[this.formName].Tables["SC_Report_List_TEMP"];
                }
                return wrappedTable;
            }
        }

        /// <summary>
        /// Singleton instance.
        /// </summary>
        private static ScReportListTempTable instance;

        [System.CLSCompliant(false)]
        public static ScReportListTempTable _Instance
        {
            get
            {
                // Created on first access through the parameterless constructor, so this shared
                // proxy has no form name and always wraps the dictionary-level table.
                if (instance == null)
                {
                    instance = new ScReportListTempTable();
                }
                return instance;
            }
        }

        [Microsoft.Dexterity.Bridge.OriginalName("Product ID")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<short> ProductId
        {
            get
            {
                // The field is looked up by its dictionary name on every read; the explicit cast
                // throws InvalidCastException if that field is not a FieldReadWrite<short>.
                return (Microsoft.Dexterity.Bridge.FieldReadWrite<short>)WrappedTable.Fields["Product ID"];
            }
        }

        [Microsoft.Dexterity.Bridge.OriginalName("Series Number")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<short> SeriesNumber
        {
            get
            {
                return (Microsoft.Dexterity.Bridge.FieldReadWrite<short>)WrappedTable.Fields["Series Number"];
            }
        }

        [Microsoft.Dexterity.Bridge.OriginalName("Report Name")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> ReportName
        {
            get
            {
                return (Microsoft.Dexterity.Bridge.FieldReadWrite<string>)WrappedTable.Fields["Report Name"];
            }
        }
    }
}
