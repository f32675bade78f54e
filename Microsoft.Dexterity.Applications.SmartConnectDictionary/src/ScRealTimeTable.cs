/*
 * Wraps the "SC_RealTime" dictionary table as a proxy whose typed properties read its fields by
 * their dictionary names. The table is found lazily through WrappedTable and cached in
 * wrappedTable. Whether it comes from the dictionary or from a form depends on formName, which
 * only the internal constructor sets. _Instance hands out one shared, dictionary-level proxy, and
 * the two Clone methods produce independent proxies over copies of the resolved table.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    public class ScRealTimeTable : Microsoft.Dexterity.Bridge.TableProxy
    {
        private string formName;

        private static ScRealTimeTable instance;

        private Microsoft.Dexterity.Bridge.Table wrappedTable;

        /// <summary>
        /// WrappedTable runs on the source proxy first, so cloning an unresolved proxy also
        /// resolves and caches the source's table. The clone gets its own table copy, which makes
        /// it a separate buffer from the source.
        /// </summary>
        public ScRealTimeTable Clone() { ScRealTimeTable arg = new ScRealTimeTable(); arg.wrappedTable = WrappedTable.Clone(); return arg; }

        ///<param name="arg">Field value that specifies the Table.</param>
        public ScRealTimeTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg) { ScRealTimeTable tableClone = new ScRealTimeTable(); tableClone.wrappedTable = WrappedTable.Clone(arg); return tableClone; }

        /// <summary>
        /// Only code in the same assembly can bind a proxy to a form; formName is then used as the
        /// key into the dictionary's Forms collection on the first table access.
        /// </summary>
        internal ScRealTimeTable(string formName)
        {
            this.formName = formName;
        }

        /// <summary>
        /// With no formName, a proxy made here always resolves the dictionary-level table unless a
        /// Clone method fills in wrappedTable first.
        /// </summary>
        private ScRealTimeTable()
        {
        }

        /// <summary>
        /// Once wrappedTable is set, later changes to the dictionary or form are not looked up
        /// again; this proxy keeps the same table object for its whole life.
        /// </summary>
        protected override Microsoft.Dexterity.Bridge.Table WrappedTable { get { if (wrappedTable == null) { if (formName == null) { wrappedTable = root.Dictionary.Tables["SC_RealTime"]; } else { wrappedTable = root.Dictionary.Forms[formName].Tables["SC_RealTime"]; } } return wrappedTable; } }

        [global::System.CLSCompliant(false)]
        public static ScRealTimeTable _Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ScRealTimeTable();
                }
                return instance;
            }
        }

        /// <summary>
        /// Each property looks its field up by name on every read and casts it. If the field's type
        /// in the dictionary differs from the declared generic type, the cast throws.
        /// </summary>
        [Microsoft.Dexterity.Bridge.OriginalName("Product ID")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<short> ProductId { get { return (Microsoft.Dexterity.Bridge.FieldReadWrite<short>)WrappedTable.Fields["Product ID"]; } }

        [Microsoft.Dexterity.Bridge.OriginalName("RealTimeId")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> RealTimeId { get { return (Microsoft.Dexterity.Bridge.FieldReadWrite<string>)WrappedTable.Fields["RealTimeId"]; } }

        [Microsoft.Dexterity.Bridge.OriginalName("Extender Form ID")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> ExtenderFormId { get { return (Microsoft.Dexterity.Bridge.FieldReadWrite<string>)WrappedTable.Fields["Extender Form ID"]; } }

        [Microsoft.Dexterity.Bridge.OriginalName("Table Technical Name")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> TableTechnicalName { get { return (Microsoft.Dexterity.Bridge.FieldReadWrite<string>)WrappedTable.Fields["Table Technical Name"]; } }

        [Microsoft.Dexterity.Bridge.OriginalName("Table Physical Name")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> TablePhysicalName { get { return (Microsoft.Dexterity.Bridge.FieldReadWrite<string>)WrappedTable.Fields["Table Physical Name"]; } }

        [Microsoft.Dexterity.Bridge.OriginalName("Intercompany ID")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> IntercompanyId { get { return (Microsoft.Dexterity.Bridge.FieldReadWrite<string>)WrappedTable.Fields["Intercompany ID"]; } }

        /// <summary>
        /// Like ProductId and EventType, this field is exposed as a short rather than an int.
        /// </summary>
        [Microsoft.Dexterity.Bridge.OriginalName("SC_TriggerType")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<short> ScTriggerType { get { return (Microsoft.Dexterity.Bridge.FieldReadWrite<short>)WrappedTable.Fields["SC_TriggerType"]; } }

        [Microsoft.Dexterity.Bridge.OriginalName("Event Type")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<short> EventType { get { return (Microsoft.Dexterity.Bridge.FieldReadWrite<short>)WrappedTable.Fields["Event Type"]; } }

        [Microsoft.Dexterity.Bridge.OriginalName("URL")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> Url { get { return (Microsoft.Dexterity.Bridge.FieldReadWrite<string>)WrappedTable.Fields["URL"]; } }

        [Microsoft.Dexterity.Bridge.OriginalName("Text Field")]
        public Microsoft.Dexterity.Bridge.FieldReadWrite<string> TextField { get { return (Microsoft.Dexterity.Bridge.FieldReadWrite<string>)WrappedTable.Fields["Text Field"]; } }
    }
}
