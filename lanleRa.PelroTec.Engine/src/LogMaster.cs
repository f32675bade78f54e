/*
 * Records the outcome of one map run and turns it into a linked DataSet for reporting. A run
 * starts with empty lists, and the Add methods either find or create the document and task
 * entries, keyed by line, tenant and map line. Each new detail is numbered from the current count
 * of its parent. GetDataSet then flattens the object graph into seven log tables and adds only
 * those the map's debug flags select. It links the tables through DataRelations and, when grouped
 * source data exists, adds the grouped rows and one table per mapped line, tied to documents by
 * row number.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace lanleRa.PelroTec.Engine {
    [System.Runtime.Serialization.DataContractAttribute()]
    public class LogMaster : EntityBase, System.IDisposable {
        
        private System.Guid _id;

        private System.DateTime _runDate;

        private string _mapId;

        private long _runNumber;

        private System.Collections.Generic.IList<LogMapTask> _logMapTasks;

        private System.Collections.Generic.IList<LogDocument> _logDocuments;

        private System.Collections.Generic.IList<LogMapDetail> _logMapDetail;

        private System.Collections.Generic.IList<LogDataTable> _dataTables;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public virtual System.Guid Id {
            get {
                return _id;
            }
            set {
                _id = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public virtual System.DateTime RunDate {
            get {
                return _runDate;
            }
            set {
                _runDate = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public virtual string MapId {
            get {
                return _mapId;
            }
            set {
                _mapId = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public virtual long RunNumber {
            get {
                return _runNumber;
            }
            set {
                _runNumber = value;
            }
        }
        
        /// <summary>
        /// A run with neither map tasks nor documents counts as failed. Otherwise every map task
        /// and every document must succeed, and entries in LogMapDetails are not consulted. For
        /// example, two successful tasks and one failed document give false.
        /// </summary>
        public virtual bool WasSuccessful {
            get {
                if ((_logMapTasks.Count == 0) && (_logDocuments.Count == 0)) {
                    return false;
                }

                foreach (LogMapTask mapTask in _logMapTasks) {
                    if (!(mapTask.WasSuccessful)) {
                        return false;
                    }
                }

                foreach (LogDocument document in _logDocuments) {
                    if (!(document.WasSuccessful)) {
                        return false;
                    }
                }

                return true;
            }
        }
        
        /// <summary>
        /// Returns the data of the first LogDataTable marked Source, or null when there is none.
        /// GetDataset copies it as its Source table and cannot build a result without it.
        /// </summary>
        public virtual System.Data.DataTable TableData {
            get {
                foreach (LogDataTable table in DataTables) {
                    if (table.TableType == LogDataTableType.Source) {
                        return table.TableData;
                    }
                }

                return null;
            }
        }
        
        /// <summary>
        /// Returns the first SourceGrouped table, or null. A null result makes GetDataset skip the
        /// grouped table and every per-line mapped table.
        /// </summary>
        public virtual System.Data.DataTable GroupedData {
            get {
                foreach (LogDataTable table in DataTables) {
                    if (table.TableType == LogDataTableType.SourceGrouped) {
                        return table.TableData;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Collects every Mapped table in DataTables order. It returns null rather than an empty
        /// list when there are none, so callers must check for null.
        /// </summary>
        public virtual List<DataTable> MappedTables {
            get {
                List<DataTable> returnTables = new List<DataTable>();
                foreach (LogDataTable table in DataTables)
                {
                    if (table.TableType == LogDataTableType.Mapped)
                    {
                        returnTables.Add(table.TableData);
                    }
                }

                if (returnTables.Count > 0)
                { return returnTables; }

                return null;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public virtual System.Collections.Generic.IList<LogMapTask> LogMapTasks {
            get {
                return _logMapTasks;
            }
            set {
                _logMapTasks = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public virtual System.Collections.Generic.IList<LogDocument> LogDocuments {
            get {
                return _logDocuments;
            }
            set {
                _logDocuments = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public virtual System.Collections.Generic.IList<LogMapDetail> LogMapDetails {
            get {
                return _logMapDetail;
            }
            set {
                _logMapDetail = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public virtual System.Collections.Generic.IList<LogDataTable> DataTables
        {
            get
            {
                return _dataTables;
            }
            set
            {
                _dataTables = value;
            }
        }
        
        /// <summary>
        /// A null map puts every log table in the result; otherwise the map's debug flags choose
        /// which tables are added.
        /// </summary>
        public virtual System.Data.DataSet GetDataSet(Map map) {
            return GetDataset(map);
        }

        /// <summary>
        /// Matches against the Guid's default string form (lowercase, hyphenated), so stored
        /// MapLine values only match if they use that format. Returns the first match, or null.
        /// </summary>
        public virtual System.Data.DataTable GetDataTableByMapLine(System.Guid lineId)
        {
            foreach (LogDataTable dataTable in DataTables) {
                if (dataTable.MapLine == lineId.ToString()) {
                    return dataTable.TableData;
                }
            }
            return null;
        }

        /// <summary>
        /// Looks up or creates the document for this line, tenant and map line, then appends a
        /// detail. Its sequence is the document's current detail count plus one, so the first
        /// detail gets 1 and the third gets 3.
        /// </summary>
        public void AddDocumentDetail(long line, string message, string error, bool success, LogDocumentDetailType type, string tenantName, string mapLine)
        {
            LogDocument document = FindDocument(line, this, tenantName, mapLine);
            document.LogDocumentDetails.Add(new LogDocumentDetail(message, error, success, type, (document.LogDocumentDetails.Count + 1), document, tenantName));
        }

        /// <summary>
        /// Resolves the document, then the task entry within it (keyed by task Id and tenant),
        /// creating either if missing. It then appends a task detail numbered as the task's current
        /// detail count plus one.
        /// </summary>
        public void AddDocumentTaskDetail(long line, TaskBase task, bool success, LogTaskDetailState state, string message, string error, string tenantName, string mapLine) {
            LogDocument document = FindDocument(line, this, tenantName, mapLine);
            LogDocumentTask documentTask = FindDocumentTask(document, task, tenantName);
            documentTask.LogDocumentTaskDetails.Add(new LogDocumentTaskDetail(task, success, state, documentTask, message, error, (documentTask.LogDocumentTaskDetails.Count + 1)));
        }

        /// <summary>
        /// Ensures the document and its task entry exist and returns the entry. Calling it again
        /// with the same keys returns the same object, not a duplicate.
        /// </summary>
        public LogDocumentTask AddDocumentTask(long line, TaskBase task, string tenantName, string mapLine)
        {
            LogDocument document = FindDocument(line, this, tenantName, mapLine);
            return FindDocumentTask(document, task, tenantName);           
        }
        
        /// <summary>
        /// Appends a map-level detail with a 1-based sequence taken from the current count. The
        /// tenant is stored on the detail but does not split the numbering.
        /// </summary>
        public void AddDetail(string message, string error, bool success, LogMapDetailType type, string tenant = "") {
            LogMapDetails.Add(new LogMapDetail(message, error, success, type, (LogMapDetails.Count + 1), this, tenant));
        }
        
        /// <summary>
        /// Unlike GetDataTableByMapLine, the tenant name must also match. It returns the
        /// LogDataTable wrapper rather than its DataTable, or null when nothing matches.
        /// </summary>
        public LogDataTable GetDataTableByTenantByMapLine(System.Guid lineId, string tenantName) {
            foreach (LogDataTable dataTable in DataTables) {
                if ((dataTable.MapLine == lineId.ToString())
                            && (dataTable.TenantName == tenantName)) {
                            
                    return dataTable;
                }
            }
            return null;
        }

        /// <summary>
        /// Leaves all four lists null. HandleDerivedSetup or the property setters must supply them
        /// before WasSuccessful, the table lookups or the Add methods are used.
        /// </summary>
        public LogMaster() {
        }
        
        /// <summary>
        /// Stamps the run with the current local time and starts with empty lists, so the Add
        /// methods can be used at once.
        /// </summary>
        public LogMaster(string mapId, long runNumber) {
            _mapId = mapId;
            _runDate = DateTime.Now;
            _runNumber = runNumber;
            _logMapTasks = new List<LogMapTask>();
            _logMapDetail = new List<LogMapDetail>();
            _logDocuments = new List<LogDocument>();
            _dataTables = new List<LogDataTable>();
        }
        
        /// <summary>
        /// Resets the run date to now and replaces every list with a new empty one, dropping any
        /// entries held before.
        /// </summary>
        public override void HandleDerivedSetup() {
            _runDate = DateTime.Now;
            _logMapTasks = new List<LogMapTask>();
            _logDocuments = new List<LogDocument>();
            _logMapDetail = new List<LogMapDetail>();
            _dataTables = new List<LogDataTable>();
        }
        
        /// <summary>
        /// A run is valid only with a non-empty map id; run number and date are not checked.
        /// </summary>
        public override bool CheckRequired() {
            if (string.IsNullOrEmpty(_mapId)) {
                return false;
            }
            return true;
        }
        
        public override bool Save()
        {
            return base.Save();
        }

        /// <summary>
        /// Linear search for a document that matches line number, tenant and map line together. On
        /// a miss, a new document is created and added to the master's list, so repeated calls with
        /// the same three keys share one document.
        /// </summary>
        private LogDocument FindDocument(long line, LogMaster master, string tenantName, string mapLine) {
            bool found = false;
            LogDocument returnDocument = null;
            foreach (LogDocument document in master.LogDocuments) {
                if ((document.LineNumber == line)
                            && (document.TenantName == tenantName)
                            && (document.MapLine == mapLine)) {
                    found = true;
                    returnDocument = document;
                    break;
                }
            }
            if (!found) {
                returnDocument = new LogDocument(line, master, tenantName, mapLine);
                master.LogDocuments.Add(returnDocument);
            }
            return returnDocument;
        }

        /// <summary>
        /// Matches the entry's Id against the task's Id together with the tenant name. A miss
        /// creates an entry and adds it to the document, so a task logged for two tenants gets two
        /// entries.
        /// </summary>
        private LogDocumentTask FindDocumentTask(LogDocument document, TaskBase task, string tenantName) {
            bool found = false;
            LogDocumentTask returnTask = null;
            foreach (LogDocumentTask logTask in document.LogDocumentTasks) {
                if ((logTask.Id == task.Id) && (logTask.TenantName == tenantName)) {
                    found = true;
                    returnTask = logTask;
                    break;
                }
            }
            if (!found) {
                returnTask = new LogDocumentTask(task, document, tenantName);
                document.LogDocumentTasks.Add(returnTask);
            }
            return returnTask;
        }

        /// <summary>
        /// Name of the first Mapped table for this map line, used as MapLineName in the LogDocument
        /// table. Empty string when no mapped table matches.
        /// </summary>
        private String GetLineName(string mapLine) {
            string name = string.Empty;

            foreach (LogDataTable table in DataTables) {
                if ((table.TableType == LogDataTableType.Mapped) && (table.MapLine == mapLine)) {
                    name = table.TableName;
                    break;
                }
            }

            return name;
        }

        /// <summary>
        /// Sequence of the first Mapped table for this map line, or 0 when none matches. It fills
        /// MapLineSequence.
        /// </summary>
        private Int32 GetLineSequence(string mapLine) {
            Int32 sequence = 0;

            foreach (LogDataTable table in DataTables) {
                if ((table.TableType == LogDataTableType.Mapped) && (table.MapLine == mapLine)) {
                    sequence = table.Sequence;
                    break;
                }
            }

            return sequence;
        }

        /// <summary>
        /// Copies the source data, defines seven log tables, fills them from the object graph and
        /// adds the ones the map selects. It then links them with relations and finally appends
        /// grouped and per-line mapped data. Any exception not caught inside yields an empty
        /// DataSet, not a partial one.
        /// </summary>
        private System.Data.DataSet GetDataset(Map map) {
            try {
                DataSet returnSet = new DataSet();

                // A DataTable can belong to only one DataSet, so the stored table is copied before
                // being renamed and added. When no Source table exists, TableData is null, this
                // call throws and the outer catch returns an empty DataSet.
                DataTable sourceTable = TableData.Copy();
                sourceTable.TableName = "Source";
                returnSet.Tables.Add(sourceTable);
                
                //Create all the new tables
                DataTable logMapDetailTable = new DataTable("LogMapDetail");
                logMapDetailTable.Columns.Add(new DataColumn("Success", System.Type.GetType("System.Boolean")));
                logMapDetailTable.Columns.Add(new DataColumn("Message", System.Type.GetType("System.String")));
                logMapDetailTable.Columns.Add(new DataColumn("Error", System.Type.GetType("System.String")));
                logMapDetailTable.Columns.Add(new DataColumn("Sequence", System.Type.GetType("System.Int64")));
                logMapDetailTable.Columns.Add(new DataColumn("Group", System.Type.GetType("System.String")));
                logMapDetailTable.Columns.Add(new DataColumn("GroupSort", System.Type.GetType("System.Int32")));
                
                DataTable logMapTaskTable = new DataTable("LogMapTask");
                logMapTaskTable.Columns.Add(new DataColumn("Id", System.Type.GetType("System.Guid")));
                logMapTaskTable.Columns.Add(new DataColumn("TaskName", System.Type.GetType("System.String")));
                logMapTaskTable.Columns.Add(new DataColumn("TaskId", System.Type.GetType("System.Guid")));
                logMapTaskTable.Columns.Add(new DataColumn("TaskType", System.Type.GetType("System.String")));
                logMapTaskTable.Columns.Add(new DataColumn("Group", System.Type.GetType("System.String")));
                logMapTaskTable.Columns.Add(new DataColumn("Success", System.Type.GetType("System.Boolean")));
                logMapTaskTable.Columns.Add(new DataColumn("Sequence", System.Type.GetType("System.Int64")));

                DataTable logMapTaskDetailTable = new DataTable("LogMapTaskDetail");
                logMapTaskDetailTable.Columns.Add(new DataColumn("LogMapTaskId", System.Type.GetType("System.Guid")));
                logMapTaskDetailTable.Columns.Add(new DataColumn("Success", System.Type.GetType("System.Boolean")));
                logMapTaskDetailTable.Columns.Add(new DataColumn("Sequence", System.Type.GetType("System.Int64")));
                logMapTaskDetailTable.Columns.Add(new DataColumn("Message", System.Type.GetType("System.String")));
                logMapTaskDetailTable.Columns.Add(new DataColumn("Error", System.Type.GetType("System.String")));
                
                DataTable logDocumentTable = new DataTable("LogDocument");
                logDocumentTable.Columns.Add(new DataColumn("Id", System.Type.GetType("System.Guid")));
                logDocumentTable.Columns.Add(new DataColumn("Success", System.Type.GetType("System.Boolean")));
                logDocumentTable.Columns.Add(new DataColumn("LineNo", System.Type.GetType("System.Int64")));
                logDocumentTable.Columns.Add(new DataColumn("ErrorFields", System.Type.GetType("System.String")));
                logDocumentTable.Columns.Add(new DataColumn("E1Tenant", System.Type.GetType("System.String")));
                logDocumentTable.Columns.Add(new DataColumn("MapLine", System.Type.GetType("System.String")));
                logDocumentTable.Columns.Add(new DataColumn("MapLineName", System.Type.GetType("System.String")));
                logDocumentTable.Columns.Add(new DataColumn("MapLineSequence", System.Type.GetType("System.Int32")));

                DataTable logDocumentDetailTable = new DataTable("LogDocumentDetail");
                logDocumentDetailTable.Columns.Add(new DataColumn("LogDocumentId", System.Type.GetType("System.Guid")));
                logDocumentDetailTable.Columns.Add(new DataColumn("Success", System.Type.GetType("System.Boolean")));
                logDocumentDetailTable.Columns.Add(new DataColumn("Message", System.Type.GetType("System.String")));
                logDocumentDetailTable.Columns.Add(new DataColumn("Error", System.Type.GetType("System.String")));
                logDocumentDetailTable.Columns.Add(new DataColumn("Sequence", System.Type.GetType("System.Int64")));
                logDocumentDetailTable.Columns.Add(new DataColumn("Group", System.Type.GetType("System.String")));
                logDocumentDetailTable.Columns.Add(new DataColumn("GroupSort", System.Type.GetType("System.Int32")));
                logDocumentDetailTable.Columns.Add(new DataColumn("E1Tenant", System.Type.GetType("System.String")));

                DataTable logDocumentTaskTable = new DataTable("LogDocumentTask");
                logDocumentTaskTable.Columns.Add(new DataColumn("LogDocumentId", System.Type.GetType("System.Guid")));
                logDocumentTaskTable.Columns.Add(new DataColumn("Id", System.Type.GetType("System.Guid")));
                logDocumentTaskTable.Columns.Add(new DataColumn("TaskName", System.Type.GetType("System.String")));
                logDocumentTaskTable.Columns.Add(new DataColumn("TaskId", System.Type.GetType("System.Guid")));
                logDocumentTaskTable.Columns.Add(new DataColumn("TaskType", System.Type.GetType("System.String")));
                logDocumentTaskTable.Columns.Add(new DataColumn("Group", System.Type.GetType("System.String")));
                logDocumentTaskTable.Columns.Add(new DataColumn("Success", System.Type.GetType("System.Boolean")));
                logDocumentTaskTable.Columns.Add(new DataColumn("Sequence", System.Type.GetType("System.Int64")));
                logDocumentTaskTable.Columns.Add(new DataColumn("E1Tenant", System.Type.GetType("System.String")));
                logDocumentTaskTable.Columns.Add(new DataColumn("MapLine", System.Type.GetType("System.String")));

                DataTable logDocumentTaskDetailTable = new DataTable("LogDocumentTaskDetail");
                logDocumentTaskDetailTable.Columns.Add(new DataColumn("LogDocumentTaskId", System.Type.GetType("System.Guid")));
                logDocumentTaskDetailTable.Columns.Add(new DataColumn("Success", System.Type.GetType("System.Boolean")));
                logDocumentTaskDetailTable.Columns.Add(new DataColumn("Sequence", System.Type.GetType("System.Int64")));
                logDocumentTaskDetailTable.Columns.Add(new DataColumn("Message", System.Type.GetType("System.String")));
                logDocumentTaskDetailTable.Columns.Add(new DataColumn("Error", System.Type.GetType("System.String")));

                //Populate the new tables with data
                foreach (LogMapDetail detail in LogMapDetails) {
                    DataRow logMapDetailRow = logMapDetailTable.NewRow();

                    logMapDetailRow["Success"] = detail.WasSuccessful;
                    logMapDetailRow["Message"] = detail.LogMessage;
                    logMapDetailRow["Error"] = detail.ErrorMessage;
                    logMapDetailRow["Sequence"] = detail.Sequence;
                    logMapDetailRow["Group"] = detail.DetailType;
                    // The cast gives the enum's numeric value as a sort key that follows enum
                    // order. Group gets the same value as text.
                    logMapDetailRow["GroupSort"] = (int)detail.DetailType;
                    logMapDetailTable.Rows.Add(logMapDetailRow);
                }

                foreach (LogMapTask mapTask in LogMapTasks) {
                    DataRow logMapTaskRow = logMapTaskTable.NewRow();

                    logMapTaskRow["Id"] = mapTask.Id;
                    logMapTaskRow["TaskName"] = mapTask.TaskName;
                    logMapTaskRow["TaskId"] = mapTask.TaskId;
                    logMapTaskRow["TaskType"] = mapTask.TaskType;
                    logMapTaskRow["Group"] = mapTask.LogTaskType;
                    logMapTaskRow["Success"] = mapTask.WasSuccessful;
                    logMapTaskRow["Sequence"] = mapTask.Sequence;
                    logMapTaskTable.Rows.Add(logMapTaskRow);

                    // Each map task's details are written right after it. LogMapTaskId repeats the
                    // parent's Id, which the LogMapTaskLogMapTaskDetail relation later joins on.
                    foreach (LogMapTaskDetail taskDetail in mapTask.LogMapTaskDetails) {
                        DataRow logTaskDetailRow = logMapTaskDetailTable.NewRow();

                        logTaskDetailRow["LogMapTaskId"] = taskDetail.LogMapTask.Id;
                        logTaskDetailRow["Success"] = taskDetail.WasSuccessful;
                        logTaskDetailRow["Sequence"] = taskDetail.Sequence;
                        logTaskDetailRow["Message"] = taskDetail.LogMessage;
                        logTaskDetailRow["Error"] = taskDetail.ErrorMessage;
                        logMapTaskDetailTable.Rows.Add(logTaskDetailRow);
                    }
                }

                foreach (LogDocument document in LogDocuments) {
                    DataRow logDocumentRow = logDocumentTable.NewRow();

                    logDocumentRow["Id"] = document.Id;
                    logDocumentRow["Success"] = document.WasSuccessful;
                    logDocumentRow["LineNo"] = document.LineNumber;
                    logDocumentRow["ErrorFields"] = document.ErrorFields;
                    logDocumentRow["E1Tenant"] = document.TenantName;
                    logDocumentRow["MapLine"] = document.MapLine;
                    // Name and sequence come from the first Mapped table for the document's map
                    // line. Documents on lines without a mapped table get an empty name and 0.
                    logDocumentRow["MapLineName"] = GetLineName(document.MapLine);
                    logDocumentRow["MapLineSequence"] = GetLineSequence(document.MapLine);
                    logDocumentTable.Rows.Add(logDocumentRow);

                    foreach (LogDocumentDetail documentDetail in document.LogDocumentDetails) {
                        DataRow logDocumentDetailRow = logDocumentDetailTable.NewRow();

                        logDocumentDetailRow["LogDocumentId"] = documentDetail.LogDocument.Id;
                        logDocumentDetailRow["Success"] = documentDetail.WasSuccessful;
                        logDocumentDetailRow["Message"] = documentDetail.LogMessage;
                        logDocumentDetailRow["Error"] = documentDetail.ErrorMessage;
                        logDocumentDetailRow["Sequence"] = documentDetail.Sequence;
                        logDocumentDetailRow["Group"] = documentDetail.LogDocumentDetailType;
                        logDocumentDetailRow["GroupSort"] = (int)documentDetail.LogDocumentDetailType;
                        logDocumentDetailRow["E1Tenant"] = documentDetail.TenantName;
                        logDocumentDetailTable.Rows.Add(logDocumentDetailRow);
                    }

                    foreach (LogDocumentTask documentTask in document.LogDocumentTasks) {
                        DataRow logDocumentTaskRow = logDocumentTaskTable.NewRow();

                        logDocumentTaskRow["LogDocumentId"] = documentTask.LogDocument.Id.ToString();
                        logDocumentTaskRow["Id"] = documentTask.Id;
                        logDocumentTaskRow["TaskName"] = documentTask.TaskName;
                        logDocumentTaskRow["TaskId"] = documentTask.TaskId;
                        logDocumentTaskRow["TaskType"] = documentTask.TaskType;
                        logDocumentTaskRow["Group"] = documentTask.LogTaskType;
                        logDocumentTaskRow["Success"] = documentTask.WasSuccessful;
                        logDocumentTaskRow["Sequence"] = documentTask.Sequence;
                        logDocumentTaskRow["E1Tenant"] = documentTask.TenantName;
                        // MapLine repeats the parent document's map line here. It is one of the
                        // three key columns of the LogDocumentLogDocumentTask relation.
                        logDocumentTaskRow["MapLine"] = document.MapLine;
                        logDocumentTaskTable.Rows.Add(logDocumentTaskRow);

                        foreach (LogDocumentTaskDetail documentTaskDetail in documentTask.LogDocumentTaskDetails) {
                            DataRow logDocumentTaskDetailRow = logDocumentTaskDetailTable.NewRow();

                            logDocumentTaskDetailRow["LogDocumentTaskId"] = documentTaskDetail.LogDocumentTask.Id;
                            logDocumentTaskDetailRow["Success"] = documentTaskDetail.WasSuccessful;
                            logDocumentTaskDetailRow["Sequence"] = documentTaskDetail.Sequence;
                            logDocumentTaskDetailRow["Message"] = documentTaskDetail.LogMessage;
                            logDocumentTaskDetailRow["Error"] = documentTaskDetail.ErrorMessage;
                            logDocumentTaskDetailTable.Rows.Add(logDocumentTaskDetailRow);
                        }
                    }
                }

                // With a map, each debug flag adds its tables, and task tables are added together
                // with their detail tables. Tables left out are still built and filled above but
                // are not in the result.
                if (map != null)
                {
                    if (map.LogDebugMapDetails)
                    {
                        returnSet.Tables.Add(logMapDetailTable);
                    }

                    if (map.LogDebugMapTasks)
                    {
                        returnSet.Tables.Add(logMapTaskTable);
                        returnSet.Tables.Add(logMapTaskDetailTable);
                    }

                    if (map.LogDebugDocuments)
                    {
                        returnSet.Tables.Add(logDocumentTable);
                    }

                    if (map.LogDebugDocDetails)
                    {
                        returnSet.Tables.Add(logDocumentDetailTable);
                    }

                    if (map.LogDebugDocTasks)
                    {
                        returnSet.Tables.Add(logDocumentTaskTable);
                        returnSet.Tables.Add(logDocumentTaskDetailTable);
                    }
                }
                else
                {
                    // Without a map, every log table is included.
                    returnSet.Tables.Add(logMapDetailTable);
                    returnSet.Tables.Add(logMapTaskTable);
                    returnSet.Tables.Add(logMapTaskDetailTable);
                    returnSet.Tables.Add(logDocumentTable);
                    returnSet.Tables.Add(logDocumentDetailTable);
                    returnSet.Tables.Add(logDocumentTaskTable);
                    returnSet.Tables.Add(logDocumentTaskDetailTable);
                }

                
                //Add relations
                try {
                    // Each relation has its own try for two reasons. Tables[name] returns null for
                    // a table the flags left out, and the exception that follows is swallowed. A
                    // relation whose child rows lack a matching parent is dropped the same way,
                    // and the set is returned without it.
                    returnSet.Relations.Add(new DataRelation("LogMapTaskLogMapTaskDetail",
                                                returnSet.Tables["LogMapTask"].Columns["Id"],
                                                returnSet.Tables["LogMapTaskDetail"].Columns["LogMapTaskId"]));
                } catch {
                }

                try {
                    // Links documents to tasks on a three-column key of tenant, document id and
                    // map line. A task row joins only a document row that matches all three.
                    DataColumn[] parent = new DataColumn[]{returnSet.Tables["LogDocument"].Columns["E1Tenant"],
                                                                returnSet.Tables["LogDocument"].Columns["Id"],
                                                                returnSet.Tables["LogDocument"].Columns["MapLine"]};
                    DataColumn[] child = new DataColumn[] { returnSet.Tables["LogDocumentTask"].Columns["E1Tenant"],
                                                                returnSet.Tables["LogDocumentTask"].Columns["LogDocumentId"],
                                                                returnSet.Tables["LogDocumentTask"].Columns["MapLine"] };

                    returnSet.Relations.Add(new DataRelation("LogDocumentLogDocumentTask",
                                                parent,
                                                child));
                } catch {
                }

                try {
                    returnSet.Relations.Add(new DataRelation("LogDocumentTaskLogDocumentTaskDetail",
                                                returnSet.Tables["LogDocumentTask"].Columns["Id"],
                                                returnSet.Tables["LogDocumentTaskDetail"].Columns["LogDocumentTaskId"]));
                } catch {
                }

                try {
                    returnSet.Relations.Add(new DataRelation("LogDocumentLogDocumentDetail",
                                                returnSet.Tables["LogDocument"].Columns["Id"],
                                                returnSet.Tables["LogDocumentDetail"].Columns["LogDocumentId"]));
                } catch {
                }
                
                //Finally if grouped data add it in
                if (GroupedData != null) {
                    DataTable groupedTable = GroupedData.Copy();
                    groupedTable.TableName = "GroupedTable";
                    groupedTable.Columns.Add(new DataColumn("E1ROWNO", System.Type.GetType("System.Int64")));
                    Int64 rowCounter = 0;
                    foreach (DataRow groupRow in groupedTable.Rows) {
                        rowCounter++;
                        groupRow["E1ROWNO"] = rowCounter;
                    }
                    // Marks the added row numbers as unchanged, so the table carries no pending
                    // edits into the set.
                    groupedTable.AcceptChanges();
                    returnSet.Tables.Add(groupedTable);

                    try {
                        returnSet.Relations.Add(new DataRelation("GroupedTableLogDocument",
                                                    returnSet.Tables["GroupedTable"].Columns["E1ROWNO"],
                                                    returnSet.Tables["LogDocument"].Columns["LineNo"]));
                    } catch {
                    }


                    //Add the Line Dataset tables
                    foreach (LogDataTable dataTable in DataTables) {
                        // Per-line mapped tables are added only when grouped data exists. Each
                        // copy is named tenant, hyphen, table name, so tenant A with table Orders
                        // becomes A-Orders, and one table name used by two tenants stays distinct.
                        if (dataTable.TableType == LogDataTableType.Mapped) {
                            DataTable lineDataTable = dataTable.TableData.Copy();
                            lineDataTable.TableName = dataTable.TenantName + "-" + dataTable.TableName;
                            lineDataTable.Columns.Add(new DataColumn("E1ROWNO", System.Type.GetType("System.Int64")));
                            lineDataTable.Columns.Add(new DataColumn("E1TENANT", System.Type.GetType("System.String")));
                            lineDataTable.Columns.Add(new DataColumn("E1MAPLINE", System.Type.GetType("System.String")));
                            foreach (DataRow lineRow in lineDataTable.Rows) {
                                // E1ROWNO is read from the E1ROW column the mapped data must
                                // already have; a missing or non-numeric E1ROW throws.
                                lineRow["E1ROWNO"] = Convert.ToInt64(lineRow["E1ROW"]);
                                lineRow["E1TENANT"] = dataTable.TenantName;
                                lineRow["E1MAPLINE"] = dataTable.MapLine;
                            }
                            returnSet.Tables.Add(lineDataTable);

                            // This relation has its own try like the others. If LogDocument was left
                            // out or the keys do not line up, the relation is dropped and the mapped
                            // table stays in the set.
                            try {
                            DataColumn[] parent = new DataColumn[]{returnSet.Tables["LogDocument"].Columns["LineNo"],
                                                                    returnSet.Tables["LogDocument"].Columns["E1Tenant"],
                                                                    returnSet.Tables["LogDocument"].Columns["MapLine"]};
                            DataColumn[] child = new DataColumn[] { returnSet.Tables[lineDataTable.TableName].Columns["E1ROWNO"],
                                                                    returnSet.Tables[lineDataTable.TableName].Columns["E1TENANT"],
                                                                    returnSet.Tables[lineDataTable.TableName].Columns["E1MAPLINE"] };
                            // The relation name is LogDocument followed by the table name, for
                            // example LogDocumentA-Orders, so each mapped table gets a unique
                            // relation.
                            returnSet.Relations.Add(new DataRelation("LogDocument" + lineDataTable.TableName,
                                                        parent,
                                                        child));
                            } catch {
                            }
                        }
                    }
                }


                return returnSet;
            } catch (Exception) {
                return new DataSet();
            }
        }

        /// <summary>
        /// Releases the four list references. Afterwards WasSuccessful, the table lookups and the
        /// Add methods throw NullReferenceException.
        /// </summary>
        public void Dispose() {
            _logMapTasks = null;
            _logDocuments = null;
            _logMapDetail = null;
            _dataTables = null;
        }
    }
}
