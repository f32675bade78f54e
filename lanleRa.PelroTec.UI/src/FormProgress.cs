/*
 * Runs a map in a BackgroundWorker and mirrors its progress on this form. The constructor loads
 * the map, wires the worker and shows the form, and the Load event then starts the worker, which
 * subscribes to the map's run events and calls Run on the worker thread. Each map event is
 * forwarded with ReportProgress, so backgroundWorker1_ProgressChanged receives it on the UI thread
 * and sends it by argument type to the progress bar, the labels or the Information grid. The
 * end-of-run event stores the failed records per tenant and enables the follow-up buttons for
 * logs, validation errors and Fix.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraEditors;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.UI
{
    public partial class FormProgress : PelroTecXtraForm
    {
        /// <summary>
        /// When true, DoSetup shows the form modally, so the constructor does not return until the
        /// form closes.
        /// </summary>
        private bool                        _dialog;
        private DisplayOption               _displayOptions;
        private DataTable                   _errorList;
        private const string                _errorLog = "eConnect";
        /// <summary>
        /// Null when the first constructor is used; DoWork then calls the Run overload that takes
        /// no table.
        /// </summary>
        private readonly DataTable          _genericTable;
        private Map                         _map;
        /// <summary>
        /// Set in DoWork from the worker argument, which is _map itself, so both fields hold the
        /// same Map instance once the run starts.
        /// </summary>
        private Map                         _processedMap;
        /// <summary>
        /// Failed records grouped per tenant, stored by HandleErrors at run end and passed on to
        /// FormProcessErrors by ProcessErrors.
        /// </summary>
        private IList<KeyValuePair<TenantBase, DataTable>> _processErrors;
        /// <summary>
        /// Only used when a generic table is also supplied; without a table the tenant is ignored.
        /// </summary>
        private TenantBase                  _runForTenant;
        private DataTable                   _tblErrors;
        /// <summary>
        /// Becomes true on the first progress report so the bar is reset to zero only once per run.
        /// </summary>
        bool                                _set = false;

        /// <summary>
        /// Each constructor stores its fields before calling DoSetup, because DoSetup shows the
        /// form, Load fires and the worker reads _genericTable and _runForTenant at once.
        /// </summary>
        public FormProgress(string mapId,  bool dialog,lanleRa.PelroTec.Engine.Map.MapRunType mapRunType)
        {
            this.InitializeComponent();
            this._dialog = dialog;
            this.DoSetup(mapId, mapRunType);
        }

        public FormProgress(string mapId, DataTable tblGeneric, bool dialog, lanleRa.PelroTec.Engine.Map.MapRunType mapRunType)
        {
            this.InitializeComponent();
            this._genericTable = tblGeneric;
            this._dialog = dialog;
            this.DoSetup(mapId, mapRunType);
        }

        public FormProgress(string mapId, DataTable tblGeneric, TenantBase tenant, bool dialog, lanleRa.PelroTec.Engine.Map.MapRunType mapRunType)
        {
            this.InitializeComponent();
            this._genericTable = tblGeneric;
            this._dialog = dialog;
            this._runForTenant = tenant;
            this.DoSetup(mapId, mapRunType);
        }

        ~FormProgress()
        {
            this._tblErrors = null;
        }

        #region Event Handlers

        private void FormProgress_Load(object sender, EventArgs e)
        {
            // The map and the optional table travel to the worker as one object array. DoWork
            // unpacks them by position (0 = map, 1 = table), so the order here must match.
            object[] arguments = new object[] { this._map, this._genericTable };
            this.backgroundWorker1.RunWorkerAsync(arguments);
        }

        private void FormProgress_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Blocks every close, including btnDone and ProcessErrors, while the worker is still
            // running.
            e.Cancel = this.backgroundWorker1.IsBusy;
        }

        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            ScLookAndFeelHelper.SetLookAndFeel();

            BackgroundWorker worker = sender as BackgroundWorker;

            object[] parameters = (object[])e.Argument;
            this._processedMap  = (Map)parameters[0];
            DataTable tblGeneric = (DataTable)parameters[1];

            // The map raises these events from inside Run on the worker thread. Each handler only
            // forwards its arguments through ReportProgress so that the controls are touched on
            // the UI thread.
            this._processedMap.RunStarted       += new Map.RunStartingEventHandler(this.MapRunStarted);
            this._processedMap.RunProgressed    += new Map.RunProgressedEventHandler(this.MapRunProgressed);
            this._processedMap.RunError         += new Map.RunErroredEventHandler(this.MapRunError);
            this._processedMap.RunInformation   += new Map.RunInformationEventHandler(this.MapRunInformation);
            this._processedMap.RunEnd           += new Map.RunEndedEventHandler(this.ProcessedMapRunEnd);

            foreach (ColumnBase column in this._processedMap.Columns)
            {
                if (column is RollingColumnBase)
                {
                    if (column.GetType().Name == "MsGpRollingColumn")
                    {
                    }
                }
            }

            // Chooses the Run overload: no table gives a plain run, a table gives a run over that
            // table, and a table plus a tenant gives a run limited to that tenant.
            if (tblGeneric == null)
                e.Result = this._processedMap.Run(ref worker, ref e);
            else
            {
                if (this._runForTenant == null)
                    e.Result = this._processedMap.Run(ref worker, ref e, tblGeneric);
                else
                    e.Result = this._processedMap.Run(ref worker, ref e, tblGeneric, this._runForTenant);
            }
        }

        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The first report of any type resets the bar. This happens before SetupBars replaces
            // the 0..0 range set in DoSetup.
            if (!this._set)
            {
                this.progressBar1.Position = 0;
                this.Refresh();
                this._set = true;
            }
            // The start event carries the real range, for example Min 0 and Max 250, which then
            // allows 250 calls to Step.
            if (e.UserState is StartRunEventArgs)
            {
                StartRunEventArgs startArgs = (StartRunEventArgs) e.UserState;
                this.SetupBars(startArgs.Max, startArgs.Min);
                return;
            }
            if (e.UserState is RunProgressEventArgs)
            {
                RunProgressEventArgs progressArgs = (RunProgressEventArgs)e.UserState;
                // An empty message leaves the labels unchanged, so a report can advance the bar
                // without changing any text.
                if (progressArgs.Message != string.Empty)
                    this.UpdateMessage(progressArgs.Message, progressArgs.LabelOption);
                if (progressArgs.Step)
                    this.Step();
            }
            else
            {
                if (e.UserState is RunErrorEventArgs)
                {
                    RunErrorEventArgs err = (RunErrorEventArgs)e.UserState;
                    this.DisplayError(err.Message);
                }
                else
                {
                    if (e.UserState is RunInformationEventArgs)
                    {
                        RunInformationEventArgs info = (RunInformationEventArgs)e.UserState;
                        this.DisplayInformation(info.Message);
                    }
                    else
                    {
                        // End of run. HandleErrors receives the per-tenant failures and unlocks
                        // the buttons.
                        if (e.UserState is EndRunEventArgs)
                        {
                            EndRunEventArgs errorsResult = (EndRunEventArgs)e.UserState;
                            this.HandleErrors(errorsResult.Errors);
                        }
                    }
                }
            }
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                this.DisplayError(e.Error.Message);
                this.EnableButtons();
                this.ControlBox = true;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // CancelAsync only sets CancellationPending on the worker; the run stops only if the
            // code that holds the worker checks that flag.
            this.backgroundWorker1.CancelAsync();
        }

        private void btnClear_Click(object sender, EventArgs e)
        {

        }

        private void btnDone_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnFix_Click(object sender, EventArgs e)
        {
            // Hands the failures to a new form for a full reprocess and closes this one.
            this.ProcessErrors(Map.MapRunType.Full);
        }

        private void btnValidation_Click(object sender, EventArgs e)
        {
            FormValidationErrors window = new FormValidationErrors(this._map);
            RoutineHelper.CentreWindowsForm(window, this);
            window.ShowDialog();
            window.Dispose();
        }


        private void btnViewLog_Click(object sender, EventArgs e)
        {
            if (!this._map.LogDebug)
            {
                MessageHelper.Show(209, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            FormViewLog log = new FormViewLog(this._map, this._map.RunNumber);   
            RoutineHelper.CentreWindowsForm(log, this);
            log.ShowDialog();
            log.Dispose();
        }


        private void btnViewSave_Click(object sender, EventArgs e)
        {
            if ((this._displayOptions != DisplayOption.RealTimeErrors))
                this.ShowErrorLog();
        }

        private void dgvErrors_MouseDown(object sender, MouseEventArgs e)
        {
            // A single click is ignored; only a double click on a data cell opens the message box.
            if (e.Clicks < 2)
                return;

            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo info = (sender as DevExpress.XtraGrid.Views.Grid.GridView).CalcHitInfo(e.Location);
            if (info.HitTest == DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest.RowCell)
            {
                DataRow row = this.dgvErrors.GetDataRow(info.RowHandle);
                if (row != null)
                {
                    // Error rows keep the full original text in RowError, while information rows
                    // have an empty RowError and only their column-0 text.
                    if (row.RowError != string.Empty)
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show(row.RowError, "Error");
                    }
                    else
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show(row[0].ToString(), "Information");
                    }
                }
            }
        }

        private void lblMessage_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Every map event handler below passes 0 as the percentage; the event arguments in
        /// UserState carry all the information.
        /// </summary>
        private void MapRunError(object sender, RunErrorEventArgs e)
        {
            this.backgroundWorker1.ReportProgress(0, e);
        }

        private void MapRunInformation(object sender, RunInformationEventArgs e)
        {
            this.backgroundWorker1.ReportProgress(0, e);
        }

        private void MapRunProgressed(object sender, RunProgressEventArgs e)
        {
            this.backgroundWorker1.ReportProgress(0, e);
        }

        private void MapRunStarted(object sender, StartRunEventArgs e)
        {
            this.backgroundWorker1.ReportProgress(0, e);
        }

        private void ProcessedMapRunEnd(object sender, EndRunEventArgs e)
        {
            this.backgroundWorker1.ReportProgress(0, e);
        }

        private void RunMapTask(object sender, RunMapEventArgs e)
        {
            this.backgroundWorker1.ReportProgress(0, e);
        }

        private void toolTipController1_GetActiveObjectInfo(object sender, DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            // Tooltips apply only to the grid; for any other control the default tooltip stays in
            // place.
            if (e.SelectedControl != this.gridControl) return;

            DevExpress.Utils.ToolTipControlInfo info = null;
            DevExpress.XtraGrid.Views.Grid.GridView v =
                this.gridControl.GetViewAt(e.ControlMousePosition) as DevExpress.XtraGrid.Views.Grid.GridView;
            if (v == null) return;
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hInfo = v.CalcHitInfo(e.ControlMousePosition);
            if (hInfo.HitTest == DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest.RowCell)
            {
                // The tooltip key joins the hit type and the row handle, for example "RowCell3",
                // so each row gets its own key and the tip changes when the mouse moves to another
                // row.
                object tooltipKey = hInfo.HitTest.ToString() + hInfo.RowHandle.ToString();
                try
                {
                    DataRow row = this.dgvErrors.GetDataRow(hInfo.RowHandle);
                    if (row != null)
                    {
                        if (row.RowError != string.Empty)
                        {
                            info = new DevExpress.Utils.ToolTipControlInfo(tooltipKey, row.RowError);
                        }
                        else
                        {
                            info = new DevExpress.Utils.ToolTipControlInfo(tooltipKey, row[0].ToString());
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            if (info != null)
                e.Info = info;
        }



        private void btnViewTrace_Click(object sender, EventArgs e)
        {
            // Uses the map's id, description and run number so the trace form opens on this run.
            using (FormViewTrace log = new FormViewTrace(this._processedMap.Id, this._processedMap.MapDescription, this._processedMap.RunNumber))
            {
                RoutineHelper.CentreWindowsForm(log, this);
                log.ShowDialog();
            }
        }

        #endregion

        # region Public Methods

        public void DisplayError(string error)
        {
            // Line breaks are turned into spaces so the message fits on one grid line, for example
            // "Failed\r\nKey 7" becomes "Failed Key 7". RowError keeps the original for the
            // tooltip and the double-click box.
            string strCleanError = error.Replace("\n\r", " ").Replace("\r\n", " ").Replace("\r \n", " ");

            // BeginUpdate and EndUpdate wrap the insert so the grid redraws only once per added
            // row.
            this.dgvErrors.BeginUpdate();

            DataRow newRow = this._errorList.NewRow();
            newRow[0] = strCleanError;
            newRow.RowError = error;
            this._errorList.Rows.Add(newRow);

            this.dgvErrors.EndUpdate();
        }

        public void DisplayInformation(string error)
        {
            this.dgvErrors.BeginUpdate();

            // The value fills column 0; RowError stays empty, which marks the row as information
            // rather than an error.
            this._errorList.Rows.Add(new object[] {error});

            this.dgvErrors.EndUpdate();
        }

        private void DoSetup(string mapId, Map.MapRunType mapRunType)
        {
            // Loads the map with a run-permission check. Load must succeed before anything is
            // shown, because the title and the worker argument both use _map.
            this._map = Map.Get(mapId, Map.SecurityCheck.RunAndMapAccess, false, mapRunType);
            // Shows the next run number, for example a stored RunNumber of 41 gives "Run Number
            // 42".
            this.Text = this.Text + " , " + this._map.Id + ", Run Number " + (this._map.RunNumber + 1);

            // The worker events must be wired before Show or ShowDialog, because showing the form
            // raises Load, which starts the worker.
            this.InitializeBackgoundWorker();
            this.SetupBars(0, 0);
            this.SetupGrid();

            if (this._dialog)
                this.ShowDialog();
            else
            {
                this.Show();
                this.Select();
            }
        }

        public void EnableButtons()
        {
            if (this._displayOptions == DisplayOption.StandardErrors)
            {
                this.btnClear.Enabled = true;
                this.btnViewSave.Enabled = true;
            }
            this.btnCancel.Visible = false;
            this.btnDone.Enabled = true;
            // Enabled only when validation failed and at least one validation error was recorded.
            this.btnValidation.Enabled = this._map.ValidationFailed && (this._map.ValidationErrors.Count > 0);

            if (this._map.LogDebug)
                this.btnViewLog.Enabled = true;

            if (this._map.LogEnabled)
                this.btnViewTrace.Enabled = true;
        }

        public void HandleErrors(IList<KeyValuePair<TenantBase, DataTable>> processErrors)
        {
            this._processErrors = processErrors; 
            // Fix becomes available only when at least one tenant/table pair of failures came
            // back.
            if (this._processErrors.Count > 0)
                this.btnFix.Enabled = true;
             this.ShowErrorLog();
             this.EnableButtons();
             // Gives the user the window's close controls again once the run has ended.
             this.ControlBox = true;
        }

        private void InitializeBackgoundWorker()
        {
            this.backgroundWorker1.DoWork += new DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker1.ProgressChanged += new ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
        }

        private void ProcessErrors(Map.MapRunType mapRunType)
        {
            // FormProcessErrors is shown modelessly, so it stays open after this form closes.
            FormProcessErrors errorProcess = new FormProcessErrors(this._processErrors, this._processedMap.Id, this._processedMap.RunNumber, mapRunType);
            RoutineHelper.CentreWindowsForm(errorProcess, this);
            errorProcess.Show();
            this.Close();
        }

        public void SetupBars(int maximum, int minimum)
        {
            // Any earlier position is reset to zero, so calling this again starts the bar from
            // empty.
            this.progressBar1.Properties.Maximum = maximum;
            this.progressBar1.Properties.Minimum = minimum;
            this.progressBar1.Properties.Step = maximum;
            this.progressBar1.Position = 0;
            if (this._displayOptions == DisplayOption.StandardErrors)
            {
                this.btnClear.Enabled = true;
                this.btnViewSave.Enabled = true;
            }
            this.Refresh();
        }

        private void SetupGrid()
        {
            // Create empty table
            this._errorList = new DataTable();
            // The column name must equal the grid column's FieldName below, or the view has
            // nothing to bind to.
            this._errorList.Columns.Add("Information");

            DevExpress.XtraGrid.Columns.GridColumn informationColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            informationColumn.Name = "Information";
            informationColumn.FieldName = "Information";
            informationColumn.Caption = "Information";
            informationColumn.VisibleIndex = 0;
            informationColumn.OptionsColumn.AllowEdit = false;
            this.dgvErrors.Columns.Add(informationColumn);
            // Binding the table makes every row that DisplayError or DisplayInformation adds
            // appear in the grid.
            this.gridControl.DataSource = this._errorList;
        }

        public void ShowErrorLog()
        {
        }

        public void Step()
        {
            try
            {
                // Each call moves the bar one unit; any exception from the increment is swallowed
                // so a surplus step cannot break the progress handler.
                this.progressBar1.Position++;
            }
            catch (Exception)
            {
            }
        }

        public void UpdateMessage(string message, DestinationBase.LabelOption option)
        {
            // Each LabelOption selects one label. An option without a case changes no text, but
            // the form is still refreshed.
            switch (option)
            {
                case DestinationBase.LabelOption.Message:
                    this.lblMessage.Text =  message;
                    this.lblMessage.Visible = true;
                    break;
                case DestinationBase.LabelOption.RecordCount:
                    this.lblRecordCountValue.Text = message;
                    break;
                case DestinationBase.LabelOption.EndTime:
                    this.lblEndTimeValue.Text = message;
                    break;
                case DestinationBase.LabelOption.StartTime:
                    this.lblStartTimeValue.Text = message;
                    break;
                case DestinationBase.LabelOption.ErrorCount:
                    this.lblErrorCountValue.Text = message;
                    break;
                case DestinationBase.LabelOption.SuccessCount:
                    this.lblRunSuccessValue.Text = message;
                    break;
                case DestinationBase.LabelOption.Elapsed:
                    this.lblElapsedValue.Text = message;
                    break;
                default:
                    break;
            }

            // Forces an immediate repaint so the new text shows while the run is still sending
            // reports.
            this.Refresh();
        }

        #endregion

        /// <summary>
        /// StandardErrors enables the Clear and Refresh buttons in SetupBars and EnableButtons;
        /// RealTimeErrors stops btnViewSave from calling ShowErrorLog.
        /// </summary>
        private enum DisplayOption
        {
            RealTimeErrors, 
            StandardErrors
        }

    }
}
