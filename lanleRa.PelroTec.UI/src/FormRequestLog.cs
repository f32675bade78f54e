/*
 * Shows the log of integration web service requests in a grid and lets the user filter, delete or
 * re-run the selected entries. Each toolbar action starts a BackgroundWorker held in _worker, then
 * a second worker in _progress that animates the marquee bar for as long as _worker is busy. Query
 * and delete work ends in CreateRunQuery, which builds a query string from the filter editors,
 * loads matching logs into _logs and marshals SetSource back to the UI thread to rebind the grid
 * and rebuild its columns. The grid's full layout is serialised into the user's form options under
 * a string identifier on closing and when the grid loses focus.
 */
namespace lanleRa.PelroTec.UI
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.Utils.Menu;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using Engine;
    using Engine.Helpers;

    /// <summary>
    /// form to view, delete and re-run web service request logs
    /// </summary>
    public partial class FormRequestLog : PelroTecXtraForm
    {
        /// <summary>
        /// Heartbeat worker: its only job is to move the marquee bar while _worker runs, so it must
        /// be started after _worker.
        /// </summary>
        private BackgroundWorker _progress;
        /// <summary>
        /// The worker for the current query, delete or re-run; replaced and disposed each time a
        /// new operation starts.
        /// </summary>
        private BackgroundWorker _worker;
        /// <summary>
        /// The logs last returned by CreateRunQuery and bound to the grid; starts empty so the grid
        /// has a source before the first query.
        /// </summary>
        private IList<WebServiceRequestLog> _logs = new List<WebServiceRequestLog>();

        /// <summary>
        /// Initialises a new instance of the <see cref="FormRequestLog"/> class.
        /// </summary>
        public FormRequestLog()
        {
            InitializeComponent();
        }

        #region Event Delegates

        /// <summary>
        /// Sets the data source method
        /// </summary>
        public delegate void SetDataSource();

        #endregion

        private void FormRequestLog_Load(object sender, EventArgs e)
        {
            // Binds the empty list first so the grid and its footer exist before any query has
            // run.
            gridControl1.DataSource = _logs;
            // A maximum of tomorrow still lets the user pick today as the end of the range while
            // blocking later dates.
            dateFrom.Properties.MaxValue = DateTime.Today.AddDays(1);
            dateTo.Properties.MaxValue   = DateTime.Today.AddDays(1);

            SetGridColumns();
            SetFormControls();
        }

        /// <summary>
        /// Saves the grid layout when the form closes: reuses the "RequestLogGrid" entry in the
        /// user's form options or adds a new one linked back to UserOptions.
        /// </summary>
        private void FormRequestLog_FormClosing(object sender, FormClosingEventArgs e)
        {
            UserFormOptionDetail formOption;

            if (UserOptions.FormOptionDetails.Any(x => x.Identifier == "RequestLogGrid"))
            {
                formOption = UserOptions.FormOptionDetails.First(x => x.Identifier == "RequestLogGrid");
            }
            else
            {
                formOption = new UserFormOptionDetail
                             {
                                 Identifier     = "RequestLogGrid",
                                 UserFormOption = UserOptions
                             };

                UserOptions.FormOptionDetails.Add(formOption);
            }

            var memoryStream = new MemoryStream();
            gridView1.SaveLayoutToStream(memoryStream, OptionsLayoutBase.FullLayout);
            // SaveLayoutToStream leaves the position at the end of the stream; without rewinding,
            // ReadToEnd would return an empty string and the stored layout would be blank.
            memoryStream.Seek(0, SeekOrigin.Begin);
            var streamReader = new StreamReader(memoryStream);
            formOption.DetailValue = streamReader.ReadToEnd();
        }

        private void btnOK_ItemClick(object sender, ItemClickEventArgs e)
        {
            Close();
        }

        private void btnQuery_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (_worker != null && _worker.IsBusy)
            {
                return;
            }

            // Stops before any worker starts, so an invalid date range never reaches the query.
            if (!ValidateCriteria())
            {
                return;
            }

            // The operation worker must start first: _progress_DoWork loops only while
            // _worker.IsBusy, so starting the progress worker first would end its loop at once.
            InitialiseQuery();
            InitialiseProgress();
        }

        private void btnDelete_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (_worker != null && _worker.IsBusy)
            {
                return;
            }

            // Asks for confirmation before deleting; answering No leaves the selection untouched
            // and starts no worker.
            var results = MessageHelper.Show(395, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (results == DialogResult.No)
            {
                return;
            }
        
            InitialiseDelete();
            InitialiseProgress();
        }

        private void btnRunRequest_ItemClick(object sender, ItemClickEventArgs e)
        {
            // An empty grid has no selectable rows, so no re-run worker is started.
            if (gridView1.RowCount == 0)
            {
                return;
            }

            InitialiseReRun();
            InitialiseProgress();
        }

        private void toolTipController1_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
        }

        /// <summary>
        /// Saves the layout whenever the grid loses focus. When no saved entry exists yet, a new
        /// one is created only if at least one column is grouped, so an ungrouped grid adds nothing
        /// to the user's options.
        /// </summary>
        private void gridView1_LostFocus(object sender, EventArgs e)
        {
            UserFormOptionDetail formOption;

            if (UserOptions.FormOptionDetails.Any(x => x.Identifier == "RequestLogGrid"))
            {
                formOption = UserOptions.FormOptionDetails.First(x => x.Identifier == "RequestLogGrid");
            }
            else
            {
                if (gridView1.SortInfo.GroupCount == 0)
                {
                    return;
                }

                formOption = new UserFormOptionDetail
                             {
                                 Identifier     = "RequestLogGrid",
                                 UserFormOption = UserOptions
                             };

                UserOptions.FormOptionDetails.Add(formOption);
            }

            var memoryStream = new MemoryStream();
            gridView1.SaveLayoutToStream(memoryStream, OptionsLayoutBase.FullLayout);
            memoryStream.Seek(0, SeekOrigin.Begin);
            var streamReader = new StreamReader(memoryStream);
            formOption.DetailValue = streamReader.ReadToEnd();
        }

        /// <summary>
        /// Adds a reset item to the grid's context menu; the menu can be null, in which case
        /// nothing is added.
        /// </summary>
        private void gridView1_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            if (e.Menu == null)
            {
                return;
            }

            var resetItem = new DXMenuItem("Reset Grid to Default", item_Click);
            e.Menu.Items.Add(resetItem);
        }

        /// <summary>
        /// Removes the stored option entry whose identifier matches, if any, and then rebuilds the
        /// default columns.
        /// </summary>
        private void item_Click(object sender, EventArgs e)
        {
            if (UserOptions.FormOptionDetails.Any(x => x.Identifier == "RequestLogGrid"))
            {
                var formOption = UserOptions.FormOptionDetails.First(x => x.Identifier == "RequestLogGrid");

                UserOptions.FormOptionDetails.Remove(formOption);
            }

            SetGridColumns();
        }

        private void dateFrom_EditValueChanged(object sender, EventArgs e)
        {
            SetFormControls();
        }

        private void _delete_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ctrlProcessing.Visible = false;
        }

        private void _delete_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        /// <summary>
        /// Deletes every selected row's log object one by one, then reruns the current query on
        /// this same worker so the grid shows what remains. Rows that are not WebServiceRequestLog
        /// objects are dropped by OfType.
        /// </summary>
        private void _delete_DoWork(object sender, DoWorkEventArgs e)
        {
            ScLookAndFeelHelper.SetLookAndFeel();

            var selectedLogs = (List<WebServiceRequestLog>)gridControl1.Invoke(new Func<List<WebServiceRequestLog>>(() => gridView1.GetSelectedRows().Select(rowId => gridView1.GetRow(rowId)).OfType<WebServiceRequestLog>().ToList()));

            foreach (var selectedLog in selectedLogs)
            {
                selectedLog.Delete();
            }

            CreateRunQuery();
        }

        /// <summary>
        /// Hides the processing panel and refreshes the buttons, so Delete becomes enabled once the
        /// new result has rows.
        /// </summary>
        private void _query_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ctrlProcessing.Visible = false;

            SetFormControls();
        }

        private void _query_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        private void _query_DoWork(object sender, DoWorkEventArgs e)
        {
            ScLookAndFeelHelper.SetLookAndFeel();

            CreateRunQuery();
        }

        private void _reRun_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        private void _reRun_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Commits any pending edit and refreshes the focused row so changes made to the log
            // objects during the re-run are reflected in the grid.
            gridView1.CloseEditor();
            gridView1.UpdateCurrentRow();

            ctrlProcessing.Visible = false;
        }

        /// <summary>
        /// Re-runs each selected request through WcfHelper and collects a line per response into
        /// one message shown at the end. The log's own MapId labels a line when it is non-empty;
        /// otherwise the MapId returned in the response is used, with null turned into an empty
        /// string.
        /// </summary>
        private void _reRun_DoWork(object sender, DoWorkEventArgs e)
        {
            ScLookAndFeelHelper.SetLookAndFeel();

            // Once any selected request has a name outside the four data-fetch names, this stays
            // true for the rest of the loop, and the "no requests that allowed re-processing" line
            // is no longer added for that request or any later one.
            var nonRunMap = false;
            var messages  = new StringBuilder();

            var selectedRequests = (List<WebServiceRequestLog>)gridControl1.Invoke(new Func<List<WebServiceRequestLog>>(() => gridView1.GetSelectedRows().Select(rowId => gridView1.GetRow(rowId) as WebServiceRequestLog).ToList()));

            foreach (var selectedRequest in selectedRequests)
            {
                if (selectedRequest == null)
                {
                    continue;
                }

                if (selectedRequest.RequestName != "GetData" && selectedRequest.RequestName != "GetMaps" && selectedRequest.RequestName != "GetMapColumns" && selectedRequest.RequestName != "GetMapOutputXml")
                {
                    nonRunMap = true;
                }

                // Resets the logging action on the log object before it is sent to be run again.
                selectedRequest.Action = WebServiceLoggingAction.None;

                try
                {
                    var serviceResponse = WcfHelper.ReRunRequest(selectedRequest);

                    // With more than one response each gets its own line; otherwise only the first
                    // element is read, so an empty response list makes the index throw and the
                    // catch below reports it as an error.
                    if (serviceResponse.Count > 1)
                    {
                        foreach (var response in serviceResponse)
                        {
                            var status = response.Status;
                            var mapId  = response.MapId ?? string.Empty;

                            if (status == RunMapStatus.Failed)
                            {
                                messages.Append($"{(selectedRequest.MapId == string.Empty ? mapId : selectedRequest.MapId)}: Web Service request failed.\n");
                            }
                            else if (status == RunMapStatus.Success)
                            {
                                messages.Append($"{(selectedRequest.MapId == string.Empty ? mapId : selectedRequest.MapId)}: Web Service request re-processed successfully.\n");
                            }
                            else if (status == RunMapStatus.ValidationMessages)
                            {
                                messages.Append($"{(selectedRequest.MapId == string.Empty ? mapId : selectedRequest.MapId)}: Web Service request re-process completed with validation errors.\n");
                            }
                            else
                            {
                                // Any status other than Failed, Success or ValidationMessages
                                // lands here and produces the not-found line only while nonRunMap
                                // is still false.
                                if (!nonRunMap)
                                {
                                    messages.Append($"{(selectedRequest.MapId == string.Empty ? mapId : selectedRequest.MapId)}: No requests that allowed re-processing were found. Processing has stopped.\n");
                                }
                            }
                        }
                    }
                    else
                    {
                        var status = serviceResponse[0].Status;
                        var mapId = serviceResponse[0].MapId ?? string.Empty;

                        if (status == RunMapStatus.Failed)
                        {
                            messages.Append($"{(selectedRequest.MapId == string.Empty ? mapId : selectedRequest.MapId)}: Web Service request failed.\n");
                        }
                        else if (status == RunMapStatus.Success)
                        {
                            messages.Append($"{(selectedRequest.MapId == string.Empty ? mapId : selectedRequest.MapId)}: Web Service request re-processed successfully.\n");
                        }
                        else if (status == RunMapStatus.ValidationMessages)
                        {
                            messages.Append($"{(selectedRequest.MapId == string.Empty ? mapId : selectedRequest.MapId)}: Web Service request re-process completed with validation errors.\n");
                        }
                        else
                        {
                            if (!nonRunMap)
                            {
                                messages.Append($"{(selectedRequest.MapId == string.Empty ? mapId : selectedRequest.MapId)}: No requests that allowed re-processing were found. Processing has stopped.\n");
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception ends only this request; the loop goes on with the next selected
                    // row, and the message text is appended after the error line.
                    if (!string.IsNullOrEmpty(selectedRequest.MapId))
                    {
                        messages.Append($"{selectedRequest.MapId}: Web Service request(s) re-process completed with errors.\n" + ex.Message);
                    }
                    else
                    {
                        messages.Append("Web Service request(s) re-process completed with errors.\n" + ex.Message);
                    }
                }
            }

            // Shows every collected line in a single box; with no usable selected rows the message
            // is empty.
            Invoke(new Action(() => MessageHelper.Show(messages.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk)));
        }

        private void _progress_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        private void _progress_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            marqueeProgressBarControl1.EditValue = e.ProgressPercentage;
        }

        /// <summary>
        /// Reports 0 to 99 and wraps back to 0, one step every 500 ms, until the operation worker
        /// stops; for example after 50 seconds it reports 99, then 0 on the next step. The loop
        /// reads _worker each pass, so it follows whichever worker is current.
        /// </summary>
        private void _progress_DoWork(object sender, DoWorkEventArgs e)
        {
            int x = 0;

            while (_worker.IsBusy)
            {
                if (x == 100)
                {
                    x = 0;
                }

                _progress.ReportProgress(x);
                Thread.Sleep(500);
                x++;
            }
        }

        /// <summary>
        /// Opens a modal multi-select lookup over all maps ordered by MapId. The query columns are
        /// renamed to match the ColumnOption field names, and a Select column defaulting to false
        /// is added for the ticks. The lookup writes its result back to buttonEditMapId through the
        /// ReturnToTextBoxOption.
        /// </summary>
        private void buttonEditMapId_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            var lookupOptions = new List<ReturnToTextBoxOption>();
            lookupOptions.Add(new ReturnToTextBoxOption(buttonEditMapId, 0));

            var columnOptions = new List<ColumnOption>();
            columnOptions.Add(new ColumnOption("Select", "Select", true));
            columnOptions.Add(new ColumnOption("MapId", "MapId", true));
            columnOptions.Add(new ColumnOption("Description", "Description", true));

            var maps = EntityBase.ReturnSQLResultsAsDataTable("Select MapId, MapDescription from Map" + " order by MapId");

            maps.Columns[0].ColumnName = "MapId";
            maps.Columns[1].ColumnName = "Description";
            maps.Columns.Add("Select");
            maps.Columns["Select"].DefaultValue = false;

            var lookup = new FormMultiSelectLookup(new DataTableLookupOption(maps, "Map Lookup", "Maps", lookupOptions, columnOptions), "MapId");
            RoutineHelper.CentreWindowsForm(lookup, this);
            // Passes the current comma-separated text to the lookup before it is shown.
            lookup.SelectedItems = buttonEditMapId.Text;

            lookup.ShowDialog();
            // ShowDialog blocks until the lookup closes, so it is disposed here once it is no
            // longer needed.
            lookup.Dispose();
        }

        /// <summary>
        /// Builds the request lookup from a fixed in-memory list of request names instead of a
        /// query; every row starts unticked.
        /// </summary>
        private void buttonEditRequests_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            var lookupOptions = new List<ReturnToTextBoxOption>();
            lookupOptions.Add(new ReturnToTextBoxOption(buttonEditRequests, 1));

            var columnOptions = new List<ColumnOption>();
            columnOptions.Add(new ColumnOption("Select", "Select", true));
            columnOptions.Add(new ColumnOption("Request", "Request", true));
            
            #region Lookup SQL
            var requests = new DataTable();
            requests.Columns.Add("Select");
            requests.Columns.Add("Request");
            requests.Columns["Select"].DefaultValue = false;

            requests.Rows.Add(new object[] { false, "GetData" });
            requests.Rows.Add(new object[] { false, "GetExtenderMapList" });
            requests.Rows.Add(new object[] { false, "GetMapColumns" });
            requests.Rows.Add(new object[] { false, "GetMapList" });
            requests.Rows.Add(new object[] { false, "GetSmartListMapList" });
            requests.Rows.Add(new object[] { false, "RunMap" });
            requests.Rows.Add(new object[] { false, "RunMapCrmRealTime" });
            requests.Rows.Add(new object[] { false, "RunMapDataTable" });
            requests.Rows.Add(new object[] { false, "RunMapDataTableWithErrors" });
            requests.Rows.Add(new object[] { false, "RunMapGpRealtime" });
            requests.Rows.Add(new object[] { false, "RunMapInfoPath" });
            requests.Rows.Add(new object[] { false, "RunMapSalesForceRealTime" });
            requests.Rows.Add(new object[] { false, "RunMapXml" });
            requests.Rows.Add(new object[] { false, "SaveProcessErrors" });
            #endregion

            var lookup = new FormMultiSelectLookup(new DataTableLookupOption(requests, "Request Lookup", "Request", lookupOptions, columnOptions), "Request");
            RoutineHelper.CentreWindowsForm(lookup, this);
            lookup.SelectedItems = buttonEditRequests.Text;

            lookup.ShowDialog();
            lookup.Dispose();
        }

        private void buttonEditUser_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            var lookupOptions = new List<ReturnToTextBoxOption>();
            lookupOptions.Add(new ReturnToTextBoxOption(buttonEditUser, 1));

            var columnOptions = new List<ColumnOption>();
            columnOptions.Add(new ColumnOption("Select", "Select", true));
            columnOptions.Add(new ColumnOption("AdUser", "AdUser", true));

            // The table name is bracketed because User is a reserved word in SQL Server. Renaming
            // column 1 assumes the user table's second column holds the name shown and returned by
            // the lookup.
            var users = EntityBase.ReturnSQLResultsAsDataTable("Select * from [User]");

            users.Columns[1].ColumnName = "AdUser";
            users.Columns.Add("Select");
            users.Columns["Select"].DefaultValue = false;

            var lookup = new FormMultiSelectLookup(new DataTableLookupOption(users, "User Lookup", "Users", lookupOptions, columnOptions), "AdUser");
            RoutineHelper.CentreWindowsForm(lookup, this);
            lookup.SelectedItems = buttonEditUser.Text;

            lookup.ShowDialog();
            lookup.Dispose();
        }

        /// <summary>
        /// Clears every filter and ticks both status boxes, so CreateRunQuery adds no where clause
        /// and the query becomes just "from WebServiceRequestLog ". SetFormControls then disables
        /// the filter editors while Show All is checked.
        /// </summary>
        private void checkEditShowAll_CheckedChanged(object sender, EventArgs e)
        {
            dateTo.Text          = string.Empty;
            dateFrom.Text        = string.Empty;
            buttonEditRequests.Text = string.Empty;
            buttonEditMapId.Text    = string.Empty;
            buttonEditUser.Text     = string.Empty;
            chkSuccess.Checked      = true;
            chkFail.Checked         = true;

            SetFormControls();
        }

        private void dateTo_EditValueChanged(object sender, EventArgs e)
        {
            SetFormControls();
        }

        private void buttonEditMapId_EditValueChanged(object sender, EventArgs e)
        {
            SetFormControls();
        }

        private void buttonEditUser_EditValueChanged(object sender, EventArgs e)
        {
            SetFormControls();
        }

        private void buttonEditRequests_EditValueChanged(object sender, EventArgs e)
        {
            SetFormControls();
        }

        private void chkSuccess_CheckedChanged(object sender, EventArgs e)
        {
            SetFormControls();
        }
        
        private void chkFail_CheckedChanged(object sender, EventArgs e)
        {
            SetFormControls();
        }

        /// <summary>
        /// Shows the log's serialised request as a hint when the user clicks a data cell; clicks on
        /// headers, indicators or empty space are ignored.
        /// </summary>
        private void gridView1_RowClick(object sender, RowClickEventArgs e)
        {
            var info = e.HitInfo;

            if (info.InRow && info.HitTest == GridHitTest.RowCell)
            {
                if (gridView1.GetRow(info.RowHandle) is WebServiceRequestLog request)
                {
                    toolTipController.ShowHint(request.SerializedRequest);
                }
            }
        }

        private void gridView1_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            // The topmost indicator cell is left as drawn; every other row indicator gets image 3
            // from the view's image list.
            if (e.Info.IsTopMost)
            {
                return;
            }

            e.Info.ImageIndex = 3;
        }

        /// <summary>
        /// Runs on a worker thread. Each filter adds "where" if it is the first clause and "and"
        /// otherwise. The dates use the yyyyMMdd format, which SQL Server reads the same under any
        /// language setting, and DATEADD with DATEDIFF strips the time from RequestDate so whole
        /// days are compared. With only a From date, rows from that single day match; with only a
        /// To date, no date filter is added.
        /// </summary>
        private void CreateRunQuery()
        {
            var fullQuery = new StringBuilder();
            var where     = new StringBuilder();

            fullQuery.AppendFormat("from WebServiceRequestLog ");

            if (dateFrom.Text != string.Empty)
            {
                if (dateTo.Text != string.Empty)
                {
                    where.AppendFormat("where (DATEADD(dd, 0, DATEDIFF(dd, 0, RequestDate)) >= convert(datetime,'{0}') and DATEADD(dd, 0, DATEDIFF(dd, 0, RequestDate)) <= convert(datetime,'{1}'))", dateFrom.DateTime.ToString("yyyyMMdd"), dateTo.DateTime.ToString("yyyyMMdd"));
                }
                else
                {
                    where.AppendFormat(" where DATEADD(dd, 0, DATEDIFF(dd, 0, RequestDate)) = convert(datetime,'{0}')", dateFrom.DateTime.ToString("yyyyMMdd"));
                }
            }

            if (!string.IsNullOrEmpty(buttonEditMapId.Text))
            {
                // Doubles single quotes, then turns each comma into a quote-comma-quote. For
                // example "M1,O'Brien" becomes M1','O''Brien, which the format wraps as MapId IN
                // ('M1','O''Brien').
                var mapids = buttonEditMapId.Text.Replace("'", "''").Replace(",", "','");
                where.AppendFormat(" {0} MapId IN ('{1}')", where.Length == 0 ? "where" : "and", mapids);
            }

            if (!string.IsNullOrEmpty(buttonEditRequests.Text))
            {
                var requests = buttonEditRequests.Text.Replace("'", "''").Replace(",", "','");
                where.AppendFormat(" {0} RequestName IN ('{1}')", where.Length > 0 ? "and" : "where", requests);
            }

            // When both status boxes are ticked no status clause is added; when only one is ticked
            // it picks Successful = 1 or Successful = 0.
            if (!chkSuccess.Checked || !chkFail.Checked)
            {
                where.AppendFormat(chkSuccess.Checked ? " {0} Successful = 1" : " {0} Successful = 0", where.Length == 0 ? "where" : "and");
            }

            if (!string.IsNullOrEmpty(buttonEditUser.Text))
            {
                var users = buttonEditUser.Text.Replace("'", "''").Replace(",", "','");
                where.AppendFormat(" {0} UserName IN ('{1}')", where.Length == 0 ? "where" : "and", users);
            }

            fullQuery.AppendFormat("{0}", where);
            // Replaces the list reference on the worker thread; the grid is rebound only through
            // the Invoke below.
            _logs = EntityBase.GetByQuery<WebServiceRequestLog>(fullQuery.ToString());

            // Control.Invoke runs SetSource on the thread that owns the grid and blocks the worker
            // until it returns, so the rebinding finishes before RunWorkerCompleted hides the
            // panel.
            gridControl1.Invoke(new SetDataSource(SetSource));
        }

        /// <summary>
        /// Disposes any previous heartbeat worker and starts a new one that reports progress, for
        /// the marquee updates.
        /// </summary>
        private void InitialiseProgress()
        {
            if (_progress != null)
            {
                _progress.Dispose();
                _progress = null;
            }

            _progress = new BackgroundWorker()
                        {
                            WorkerReportsProgress = true,
                            WorkerSupportsCancellation = true
                        };

            _progress.DoWork             += _progress_DoWork;
            _progress.ProgressChanged    += _progress_ProgressChanged;
            _progress.RunWorkerCompleted += _progress_RunWorkerCompleted;
            _progress.RunWorkerAsync();
        }

        /// <summary>
        /// Centres the processing panel horizontally over the form: for a 900-pixel-wide form and
        /// the 324-pixel panel, Left = 450 - 162 = 288. It then replaces the current worker with
        /// one running the re-run handlers.
        /// </summary>
        private void InitialiseReRun()
        {
            var parentPosition = Width / 2;
            var childPosition  = ctrlProcessing.Width / 2;

            ctrlProcessing.Left    = parentPosition - childPosition;
            ctrlProcessing.Text    = @"Running Maps";
            ctrlProcessing.Visible = true;

            if (_worker != null)
            {
                _worker.Dispose();
                _worker = null;
            }

            _worker = new BackgroundWorker()
                      {
                          WorkerReportsProgress = true,
                          WorkerSupportsCancellation = true
                      };

            _worker.DoWork             += _reRun_DoWork;
            _worker.ProgressChanged    += _reRun_ProgressChanged;
            _worker.RunWorkerCompleted += _reRun_RunWorkerCompleted;
            _worker.RunWorkerAsync();
        }

        /// <summary>
        /// Same centring and worker replacement as the re-run, but wired to the query handlers and
        /// captioned for data loading.
        /// </summary>
        private void InitialiseQuery()
        {
            var parentPosition = Width / 2;
            var childPosition  = ctrlProcessing.Width / 2;

            ctrlProcessing.Left    = parentPosition - childPosition;
            ctrlProcessing.Text    = @"Getting Data";
            ctrlProcessing.Visible = true;

            if (_worker != null)
            {
                _worker.Dispose();
                _worker = null;
            }

            _worker = new BackgroundWorker()
                      {
                          WorkerReportsProgress = true,
                          WorkerSupportsCancellation = true
                      };

            _worker.DoWork             += _query_DoWork;
            _worker.ProgressChanged    += _query_ProgressChanged;
            _worker.RunWorkerCompleted += _query_RunWorkerCompleted;
            _worker.RunWorkerAsync();
        }

        /// <summary>
        /// Same pattern, wired to the delete handlers; the delete work ends by requerying, so the
        /// grid is refreshed afterwards.
        /// </summary>
        private void InitialiseDelete()
        {
            var parentPosition = Width / 2;
            var childPosition  = ctrlProcessing.Width / 2;

            ctrlProcessing.Left    = parentPosition - childPosition;
            ctrlProcessing.Text    = @"Deleting Request Logs";
            ctrlProcessing.Visible = true;

            if (_worker != null)
            {
                _worker.Dispose();
                _worker = null;
            }

            _worker = new BackgroundWorker()
                      {
                          WorkerReportsProgress = true,
                          WorkerSupportsCancellation = true
                      };

            _worker.DoWork             += _delete_DoWork;
            _worker.ProgressChanged    += _delete_ProgressChanged;
            _worker.RunWorkerCompleted += _delete_RunWorkerCompleted;
            _worker.RunWorkerAsync();
        }

        /// <summary>
        /// Called on the UI thread through the SetDataSource delegate. Rebuilding the columns after
        /// binding puts the grid back to its default column set for the new data.
        /// </summary>
        private void SetSource()
        {
            gridControl1.DataSource = _logs;

            SetGridColumns();
        }

        private void SetFormControls()
        {
            // Show All disables every filter editor; unticking it enables them again.
            buttonEditUser.Enabled    = buttonEditMapId.Enabled = buttonEditRequests.Enabled = chkFail.Enabled = chkSuccess.Enabled = dateTo.Enabled = dateFrom.Enabled = !checkEditShowAll.Checked;
            // && binds tighter than ||, so Refresh is enabled when both dates are set, or Show All
            // is ticked, or any list field has text, or either status box is ticked.
            btnQuery.Enabled          = !string.IsNullOrEmpty(dateFrom.Text) && !string.IsNullOrEmpty(dateTo.Text) || checkEditShowAll.Checked || !string.IsNullOrEmpty(buttonEditMapId.Text) || !string.IsNullOrEmpty(buttonEditRequests.Text) || !string.IsNullOrEmpty(buttonEditUser.Text) || chkSuccess.Checked || chkFail.Checked;
            // Delete is enabled only when the current result has rows.
            btnDelete.Enabled         = gridView1.RowCount > 0;
        }

        /// <summary>
        /// Rebuilds the five columns from scratch in a fixed visible order: Successful, Date, Map
        /// Id, User and Request. The view is made read-only, widths are best-fitted, and a count of
        /// rows is added to the footer under the Successful column.
        /// </summary>
        private void SetGridColumns()
        {
            // Clearing first keeps repeated calls from adding duplicate columns or stacking
            // duplicate footer summaries.
            gridView1.Columns.Clear();

            var passFail = new GridColumn
                           {
                               FieldName = "Successful", Caption = @"Successful", Name = "Successful", VisibleIndex = 0,
                           };

            passFail.AppearanceHeader.Options.UseTextOptions = true;
            passFail.AppearanceCell.TextOptions.HAlignment   = HorzAlignment.Center;
            passFail.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            passFail.MinWidth                                = 80;
            gridView1.Columns.Add(passFail);

            GridColumn date;
            date = new GridColumn
                   {
                       FieldName = "RequestDate", Caption = @"Date", Name = "RequestDate",VisibleIndex = 1
                   };

            date.OptionsColumn.AllowEdit   = false;
            date.DisplayFormat.FormatType   = DevExpress.Utils.FormatType.DateTime;
            // The "F" format shows the full date with the long time, so a log's date and time of
            // day can both be read.
            date.DisplayFormat.FormatString = "F";
            date.MinWidth = 80;
            gridView1.Columns.Add(date);

            var hasMapId = new GridColumn
                           {
                               FieldName = "MapId", Caption = @"Map Id", Name = "MapId", VisibleIndex = 2,
                               Width     = 80
                           };

            gridView1.Columns.Add(hasMapId);
            
            var user = new GridColumn
                       {
                           FieldName = "UserName", Caption = @"User", Name = "UserName", VisibleIndex = 3,
                           MinWidth  = 80
                       };

            gridView1.Columns.Add(user);

            var request = new GridColumn
                          {
                              FieldName = "RequestName", Caption = @"Request", Name = "RequestName", VisibleIndex = 4,
                              MinWidth  = 80
                          };

            gridView1.Columns.Add(request);
            gridView1.OptionsBehavior.ReadOnly = true;

            // Best fit runs after every column is added, so all five are measured against the
            // loaded rows.
            gridView1.BestFitColumns();

            var collectiveTotal = new GridColumnSummaryItem
                                  {
                                      SummaryType = DevExpress.Data.SummaryItemType.Count,
                                      FieldName   = "Successful",
                                      DisplayFormat = "Count={0}"
                                  };

            gridView1.Columns["Successful"].Summary.Add(collectiveTotal);
            gridView1.Appearance.FooterPanel.Options.UseTextOptions = true;
            gridView1.Appearance.FooterPanel.TextOptions.HAlignment = HorzAlignment.Near;
        }

        /// <summary>
        /// Passes when To is empty or From is on or before To and otherwise warns and returns false; equal dates
        /// pass, which asks for a single day.
        /// </summary>
        private bool ValidateCriteria()
        {
            if (dateTo.Text == string.Empty || dateFrom.DateTime <= dateTo.DateTime)
            {
                return true;
            }

            MessageHelper.Show("Date Range is not valid.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }
    }
}
