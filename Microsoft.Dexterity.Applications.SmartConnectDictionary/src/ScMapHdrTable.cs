/*
 * Exposes the SC_Map_HDR table of the loaded Dexterity dictionary as a typed proxy, with one
 * property per table field. The Table object is found by name the first time WrappedTable is read,
 * either in the dictionary's own table list or in the table list of a named form, and is then kept
 * in wrappedTable for the proxy's lifetime. Every field property reads through WrappedTable, so
 * the first field access is what triggers that lookup. Clone produces new proxies whose table is
 * set up front, and _Instance hands out one shared dictionary-level proxy.
 */
using System;
using System.Collections.Generic;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
    public class ScMapHdrTable : Microsoft.Dexterity.Bridge.TableProxy {
        /// <summary>
        /// Null selects the dictionary-level table; any other value is the name of the form whose
        /// table is used. It is read only while wrappedTable is still null.
        /// </summary>
        private String formName;
        /// <summary>
        /// Builds the copy through the private constructor and assigns wrappedTable directly, so
        /// the copy's getter finds a non-null table and never consults its own formName, which
        /// stays null. Reading this.WrappedTable first means cloning a proxy that was never used
        /// resolves its table before copying it.
        /// </summary>
        public ScMapHdrTable Clone() {
            ScMapHdrTable retVal = new ScMapHdrTable();
            retVal.wrappedTable = this.WrappedTable.Clone();
            return retVal;
        }
        /// <summary>
        /// Same as Clone(), except the Table's Clone receives a TableReferenceValue and the Table
        /// it returns becomes the copy's table.
        /// </summary>
        public ScMapHdrTable Clone(TableReferenceValue arg) {
            ScMapHdrTable retVal = new ScMapHdrTable();
            retVal.wrappedTable = this.WrappedTable.Clone(arg);
            return retVal;
        }

        /// <summary>
        /// Binds the proxy to the SC_Map_HDR table that belongs to the named form. The name is not
        /// checked here; it is first used when WrappedTable is read.
        /// </summary>
        internal ScMapHdrTable(String formName) {
            this.formName = formName;
        }

        /// <summary>
        /// Leaves formName null, so a proxy made here resolves the dictionary-level table unless
        /// wrappedTable is assigned first, as Clone does.
        /// </summary>
        private ScMapHdrTable() {
        }

        protected override Microsoft.Dexterity.Bridge.Table WrappedTable {
            get {
                // Because of this check, the name lookup runs at most once per proxy, and later
                // reads return the same Table object.
                if ((this.wrappedTable == null)) {
                    if ((this.formName == null)) {
                        this.wrappedTable = root.Dictionary.Tables["SC_Map_HDR"];
                    }
                    else {
                        // Goes through the form's table collection rather than the dictionary's,
                        // so the proxy works on that form's instance of SC_Map_HDR.
                        this.wrappedTable = root.Dictionary.Forms[this.formName].Tables["SC_Map_HDR"];
                    }
                }
                return this.wrappedTable;
            }
        }

        /// <summary>
        /// Backing field for _Instance. It is created on the first read and then returned to every
        /// later caller without being replaced.
        /// </summary>
        private static ScMapHdrTable instance;

        /// <summary>
        /// Null until the first read of WrappedTable or until Clone assigns it; once set, it is not
        /// reassigned.
        /// </summary>
        private Microsoft.Dexterity.Bridge.Table wrappedTable;

        /// <summary>
        /// Access a shared Table instance for this form.
        /// </summary>
        [CLSCompliant(false)]
        public static ScMapHdrTable _Instance {
            get {
                // The shared proxy is built with the private constructor, so it always addresses
                // the dictionary-level table, never a form's.
                if ((instance == null)) {
                    instance = new ScMapHdrTable();
                }
                return instance;
            }
        }

        /// <summary>
        /// Each field property looks the field up by name on every read and casts the result to
        /// FieldReadWrite of the property's type. The name string must stay equal to the
        /// OriginalName value, and the type argument must match the object the dictionary returns,
        /// or the cast throws InvalidCastException. Renaming the C# property does not affect the
        /// lookup.
        /// </summary>
        [OriginalName("SmartConnect Map ID")]
        public FieldReadWrite<string> SmartConnectMapId {
            get { return ((FieldReadWrite<string>)(this.WrappedTable.Fields["SmartConnect Map ID"])); }
        }

        [OriginalName("SmartConnect Map Type")]
        public FieldReadWrite<short> SmartConnectMapType {
            get { return ((FieldReadWrite<short>)(this.WrappedTable.Fields["SmartConnect Map Type"])); }
        }

        [OriginalName("SmartConnect Map Description")]
        public FieldReadWrite<string> SmartConnectMapDescription {
            get { return ((FieldReadWrite<string>)(this.WrappedTable.Fields["SmartConnect Map Description"])); }
        }

        [OriginalName("SmartConnect Group Number")]
        public FieldReadWrite<short> SmartConnectGroupNumber {
            get { return ((FieldReadWrite<short>)(this.WrappedTable.Fields["SmartConnect Group Number"])); }
        }

        [OriginalName("Node Type Number")]
        public FieldReadWrite<short> NodeTypeNumber {
            get { return ((FieldReadWrite<short>)(this.WrappedTable.Fields["Node Type Number"])); }
        }

        [OriginalName("Destination")]
        public FieldReadWrite<short> Destination {
            get { return ((FieldReadWrite<short>)(this.WrappedTable.Fields["Destination"])); }
        }

        [OriginalName("Destination Path")]
        public FieldReadWrite<string> DestinationPath {
            get { return ((FieldReadWrite<string>)(this.WrappedTable.Fields["Destination Path"])); }
        }

        [OriginalName("Source Key Field")]
        public FieldReadWrite<string> SourceKeyField {
            get { return ((FieldReadWrite<string>)(this.WrappedTable.Fields["Source Key Field"])); }
        }

        [OriginalName("Smart Connect SmartList Default")]
        public FieldReadWrite<string> SmartConnectSmartListDefault {
            get { return ((FieldReadWrite<string>)(this.WrappedTable.Fields["Smart Connect SmartList Default"])); }
        }

        [OriginalName("Source ID")]
        public FieldReadWrite<string> SourceId {
            get { return ((FieldReadWrite<string>)(this.WrappedTable.Fields["Source ID"])); }
        }

        [OriginalName("Rolling Column Name")]
        public FieldReadWrite<string> RollingColumnName {
            get { return ((FieldReadWrite<string>)(this.WrappedTable.Fields["Rolling Column Name"])); }
        }

        [OriginalName("Rolling Column Type")]
        public FieldReadWrite<short> RollingColumnType {
            get { return ((FieldReadWrite<short>)(this.WrappedTable.Fields["Rolling Column Type"])); }
        }

        [OriginalName("Rolling Column GP Type")]
        public FieldReadWrite<short> RollingColumnGpType {
            get { return ((FieldReadWrite<short>)(this.WrappedTable.Fields["Rolling Column GP Type"])); }
        }

        [OriginalName("Rolling Column Document Type")]
        public FieldReadWrite<short> RollingColumnDocumentType {
            get { return ((FieldReadWrite<short>)(this.WrappedTable.Fields["Rolling Column Document Type"])); }
        }

        [OriginalName("Rolling Column Document ID")]
        public FieldReadWrite<string> RollingColumnDocumentId {
            get { return ((FieldReadWrite<string>)(this.WrappedTable.Fields["Rolling Column Document ID"])); }
        }

        /// <summary>
        /// Typed as string rather than a number, so this value is read and written as text.
        /// </summary>
        [OriginalName("Rolling Column Next Number")]
        public FieldReadWrite<string> RollingColumnNextNumber {
            get { return ((FieldReadWrite<string>)(this.WrappedTable.Fields["Rolling Column Next Number"])); }
        }

        [OriginalName("Rolling Column Used")]
        public FieldReadWrite<bool> RollingColumnUsed {
            get { return ((FieldReadWrite<bool>)(this.WrappedTable.Fields["Rolling Column Used"])); }
        }

        [OriginalName("Source Description")]
        public FieldReadWrite<string> SourceDescription {
            get { return ((FieldReadWrite<string>)(this.WrappedTable.Fields["Source Description"])); }
        }

        [OriginalName("Created User ID")]
        public FieldReadWrite<string> CreatedUserId {
            get { return ((FieldReadWrite<string>)(this.WrappedTable.Fields["Created User ID"])); }
        }

        /// <summary>
        /// Date fields are cast to FieldReadWrite&lt;DateTime&gt;. If the dictionary type changes,
        /// both the property type and the cast must change together.
        /// </summary>
        [OriginalName("Created Date")]
        public FieldReadWrite<DateTime> CreatedDate {
            get { return ((FieldReadWrite<DateTime>)(this.WrappedTable.Fields["Created Date"])); }
        }

        [OriginalName("Modified User ID")]
        public FieldReadWrite<string> ModifiedUserId {
            get { return ((FieldReadWrite<string>)(this.WrappedTable.Fields["Modified User ID"])); }
        }

        [OriginalName("Modified Date")]
        public FieldReadWrite<DateTime> ModifiedDate {
            get { return ((FieldReadWrite<DateTime>)(this.WrappedTable.Fields["Modified Date"])); }
        }

        [OriginalName("Language ID")]
        public FieldReadWrite<short> LanguageId {
            get { return ((FieldReadWrite<short>)(this.WrappedTable.Fields["Language ID"])); }
        }

        [OriginalName("Error Path")]
        public FieldReadWrite<string> ErrorPath {
            get { return ((FieldReadWrite<string>)(this.WrappedTable.Fields["Error Path"])); }
        }

        [OriginalName("Save Error Files")]
        public FieldReadWrite<bool> SaveErrorFiles {
            get { return ((FieldReadWrite<bool>)(this.WrappedTable.Fields["Save Error Files"])); }
        }

        /// <summary>
        /// The only int field in this table; every other integer field here is short.
        /// </summary>
        [OriginalName("Run Number")]
        public FieldReadWrite<int> RunNumber {
            get { return ((FieldReadWrite<int>)(this.WrappedTable.Fields["Run Number"])); }
        }

        [OriginalName("Last Run Date")]
        public FieldReadWrite<DateTime> LastRunDate {
            get { return ((FieldReadWrite<DateTime>)(this.WrappedTable.Fields["Last Run Date"])); }
        }

        [OriginalName("Script Language")]
        public FieldReadWrite<short> ScriptLanguage {
            get { return ((FieldReadWrite<short>)(this.WrappedTable.Fields["Script Language"])); }
        }

        [OriginalName("Is InfoPath")]
        public FieldReadWrite<bool> IsInfoPath {
            get { return ((FieldReadWrite<bool>)(this.WrappedTable.Fields["Is InfoPath"])); }
        }

        [OriginalName("Log Errors")]
        public FieldReadWrite<bool> LogErrors {
            get { return ((FieldReadWrite<bool>)(this.WrappedTable.Fields["Log Errors"])); }
        }

        [OriginalName("Log Source Data")]
        public FieldReadWrite<bool> LogSourceData {
            get { return ((FieldReadWrite<bool>)(this.WrappedTable.Fields["Log Source Data"])); }
        }

        [OriginalName("Log Success")]
        public FieldReadWrite<bool> LogSuccess {
            get { return ((FieldReadWrite<bool>)(this.WrappedTable.Fields["Log Success"])); }
        }

        [OriginalName("Log Xml")]
        public FieldReadWrite<bool> LogXml {
            get { return ((FieldReadWrite<bool>)(this.WrappedTable.Fields["Log Xml"])); }
        }

        [OriginalName("DataSourceType")]
        public FieldReadWrite<string> DataSourceType {
            // This dictionary name has no spaces, unlike the other fields, and the lookup string
            // has to match it exactly.
            get { return ((FieldReadWrite<string>)(this.WrappedTable.Fields["DataSourceType"])); }
        }

        [OriginalName("Connection String")]
        public FieldReadWrite<string> ConnectionString {
            get { return ((FieldReadWrite<string>)(this.WrappedTable.Fields["Connection String"])); }
        }

        [OriginalName("SQL Text")]
        public FieldReadWrite<string> SqlText {
            get { return ((FieldReadWrite<string>)(this.WrappedTable.Fields["SQL Text"])); }
        }

        /// <summary>
        /// Like the other text fields, this is exposed as a plain string field; the proxy adds no
        /// length or format check of its own.
        /// </summary>
        [OriginalName("Destination Definition")]
        public FieldReadWrite<string> DestinationDefinition {
            get { return ((FieldReadWrite<string>)(this.WrappedTable.Fields["Destination Definition"])); }
        }
    }
}
