/*
 * Shows a running data map in a progress window. The constructor opens an ODBC connection through
 * Dexterity's GPConnection and stores the setup. Start hands that connection to the map and runs
 * the map on a BackgroundWorker. On the worker thread the map's start, progress, error and end
 * events go unchanged to ReportProgress, and the UI-thread ProgressChanged handler calls Setup,
 * UpdateMessage and Step, DisplayError or HandleErrors according to the type of the event args.
 * Errors collect in one grid, filled live from the run and, when an error log server is set and
 * the destination is File, reloaded from the Windows event log on that server. When the run ends,
 * Done either closes the window or passes a copy of the error table to the error-fixing form.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Collections;
using System.IO;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Data.SqlClient;
using lanleRa.PelroTec.Engine;
using Microsoft.Dexterity;

namespace lanleRa.PelroTec.UI
{
    public class FormProgress : System.Windows.Forms.Form
    {
        /// <summary>
        /// Name of the event log that ShowErrorLog reads and btnClear_Click clears on the
        /// configured error log server.
        /// </summary>
        private const string ERROR_LOG = "eConnect";
        /// <summary>
        /// Chosen once in DoSetup, then checked by Setup, EnableButtons, btnViewSave_Click and
        /// HandleErrors to decide whether Clear and Refresh are enabled and whether the event log
        /// is read.
        /// </summary>
        private enum DisplayOption { RealTimeErrors, StandardErrors }

        #region Class Data Members

        private DisplayOption _displayOptions;
        private ArrayList _xmlErrorList;
        /// <summary>
        /// Set by HandleErrors from the end event. btnDone_Click checks it for null before offering
        /// the fix screen, and ProcessErrors copies it.
        /// </summary>
        private DataTable _tblErrors;
        /// <summary>
        /// Assigned on the worker thread in DoWork from the argument Start builds, so it stays null
        /// until the run begins. btnDone_Click, ShowErrorLog and ProcessErrors read its Destination
        /// and MapID.
        /// </summary>
        private Map _processedMap;
        private ProgressSetup _progressSetup;
        /// <summary>
        /// Set only by the second constructor. It becomes parameters[1] of the worker argument and
        /// decides which Map.Run overload DoWork calls.
        /// </summary>
        private DataTable _genericTable;
        /// <summary>
        /// Created and connected in Connect, wrapped by CurrentGPCon in DoSetup, and closed in
        /// FormClosed.
        /// </summary>
        private System.Data.Odbc.OdbcConnection _cn = null;
        /// <summary>
        /// Handed to the map in Start, so the run uses this form's connection.
        /// </summary>
        private DataHelper CurrentGPCon = null;
        private Microsoft.Dexterity.GPConnection _gPConn = null;

        #endregion

        #region Controls

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblElapsedValue;
        private System.Windows.Forms.Label lblEndTimeValue;
        private System.Windows.Forms.Label lblStartTimeValue;
        private System.Windows.Forms.Label lblRunSuccessValue;
        private System.Windows.Forms.Label lblErrorCountValue;
        private System.Windows.Forms.Label lblRecordCountValue;
        private System.Windows.Forms.Label lblElapsed;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label lblEndTime;
        private System.Windows.Forms.Label lblStartTime;
        private System.Windows.Forms.Label lblRecordCount;
        private System.Windows.Forms.Button btnFix;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnViewSave;
        private System.Windows.Forms.Button btnDone;
        private System.Windows.Forms.Label lblErrorCount;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.BindingSource bindingSourcetblError;
        private System.Windows.Forms.DataGridView dgvErrors;
        private System.Windows.Forms.Button btnCancel;
        /// <summary>
        /// Its handlers are attached in InitializeBackgoundWorker. InitializeComponent turns on
        /// progress reporting and cancellation, which ReportProgress and CancelAsync need.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        /// <summary>
        /// ShowErrorLog empties its tblErrors rows before reloading. The grid itself is filled by
        /// DisplayError, not through this data set.
        /// </summary>
        private dsTables _dsTable;

        #endregion

        /// <summary>
        /// Connect must run before DoSetup, because DoSetup wraps _cn in the DataHelper the map
        /// later uses.
        /// </summary>
        public FormProgress(ProgressSetup setupProgress)
        {
            // Runs first because DoSetup writes to the title, progress bar and buttons that it
            // creates.
            InitializeComponent();
            Connect();
            DoSetup(setupProgress);
        }

        /// <summary>
        /// Same as the first constructor, but it keeps a table that Start passes to the run, which
        /// selects the Map.Run overload that takes it.
        /// </summary>
        public FormProgress(ProgressSetup setupProgress, DataTable tblGeneric)
        {
            InitializeComponent();
            Connect();
            _genericTable = tblGeneric;
            DoSetup(setupProgress);
        }

        /// <summary>
        /// A non-empty error log server means errors are read from that server's event log, so
        /// Clear and Refresh become usable. An empty one shows only errors reported live by the
        /// run.
        /// </summary>
        private void DoSetup(ProgressSetup setupProgress)
        {

            // The test is exact, so a name made only of spaces also selects StandardErrors.
            if (setupProgress.ErrorLogServer != String.Empty)
            {
                _displayOptions = DisplayOption.StandardErrors;
            }
            else
            {
                _displayOptions = DisplayOption.RealTimeErrors;
            }

            _progressSetup = setupProgress;

            // For example, map "AP01 " in run 7 gives "PelroTec Progress, AP01, Run Number 7".
            this.Text = this.Text + ", " + _progressSetup.Map.MapID.Trim() +
                ", Run Number " + _progressSetup.Map.RunNumber.ToString();

            // Runs after _displayOptions is chosen, because Setup enables Clear and Refresh from
            // it. The range given here is replaced when the run's start event calls Setup again.
            Setup(setupProgress.Maximum, setupProgress.Minimum);

            //Get a DataHelper wrapper for the current connection to Dex DB.
            CurrentGPCon = new DataHelper(_cn);

            // Initiating backgound worker for progress bar update
            this.InitializeBackgoundWorker();
           
        }

        private void FormProgress_Load(object sender, EventArgs e)
        {
            _xmlErrorList = new ArrayList();
        }

        /// <summary>
        /// Writes the text into the one label chosen by option, and the Message option also makes
        /// that label visible. An option not listed here changes no label but still triggers the
        /// repaint below.
        /// </summary>
        public void UpdateMessage(string message, Run.LabelOption option)
        {
            // It is important for all progress operations to be invoked on the main
            // form thread.  This is because each message processed through the event
            // queue and not directly.  This also means that it is impossible for
            // progress messages to be interleaved

            if (option == Run.LabelOption.Message)
            {
                lblMessage.Text = message;
                lblMessage.Visible = true;
            }
            else if (option == Run.LabelOption.RecordCount)
            {
                lblRecordCountValue.Text = message;
            }
            else if (option == Run.LabelOption.EndTime)
            {
                lblEndTimeValue.Text = message;
            }
            else if (option == Run.LabelOption.StartTime)
            {
                lblStartTimeValue.Text = message;
            }
            else if (option == Run.LabelOption.ErrorCount)
            {
                lblErrorCountValue.Text = message;
            }
            else if (option == Run.LabelOption.RunSuccess)
            {
                lblRunSuccessValue.Text = message;
            }
            else if (option == Run.LabelOption.Elapsed)
            {
                lblElapsedValue.Text = message;
            }
            // Forces an immediate repaint so the label shows before the next message arrives.
            this.Refresh();
        }

        /// <summary>
        /// Called from DoSetup with the setup's range and again from the start event with the run's
        /// own range. For example, Setup(100, 0) gives a bar that 100 Step calls fill.
        /// </summary>
        public void Setup(int maximum, int minimum)
        {
            // Value is reset while the old range still holds, so it is valid before the new
            // Minimum and Maximum are applied.
            progressBar1.Value = 0;
            progressBar1.Maximum = maximum;
            progressBar1.Minimum = minimum;
            progressBar1.Step = maximum;

            if (_displayOptions == DisplayOption.StandardErrors)
            {
                btnClear.Enabled = true;
                btnViewSave.Enabled = true;
            }
            this.Refresh();
        }

        /// <summary>
        /// Each call moves the bar one unit, so with a range of 0 to 50 the 50th call fills it.
        /// </summary>
        public void Step()
        {
            // Value may not pass Maximum, or ProgressBar throws. The run must send no more steps
            // than the range it gave in StartRunEventArgs.
            progressBar1.Value = progressBar1.Value + 1;
        }

        /// <summary>
        /// Called when the run ends through HandleErrors, or when the worker throws. It is the only
        /// place Done is enabled after the designer disables it.
        /// </summary>
        public void EnableButtons()
        {
            if (_displayOptions == DisplayOption.StandardErrors)
            {
                btnClear.Enabled = true;
                btnViewSave.Enabled = true;
            }
            btnCancel.Visible = false;
            btnDone.Enabled = true;
        }

        /// <summary>
        /// Adds one row to the grid's single Error column. It serves live run errors, event log
        /// entries and worker exceptions alike, and the row count decides whether Done asks about
        /// fixing.
        /// </summary>
        public void DisplayError(string error)
        {
            dgvErrors.Rows.Add(error);
        }

        private void btnDone_Click(object sender, EventArgs e)
        {
            // An empty grid closes the window straight away without asking.
            if (dgvErrors.RowCount > 0)
            {
                // Only these destinations offer the error-fixing screen, and only when the run
                // returned an error table. Any other dialog result falls through to Close.
                if (_processedMap.Destination == Map.DestinationType.GPuserDB || _processedMap.Destination == Map.DestinationType.SyncDB)
                {
                    if (_tblErrors != null)
                    {
                        //Display messages...
                        DialogResult choice = _progressSetup.Map.MessageHelper.Show(_progressSetup.Map.LanguageID, 104, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        switch (choice)
                        {
                            case DialogResult.Yes:
                                // ProcessErrors closes this form itself, so the return skips the
                                // Close at the end.
                                ProcessErrors();
                                return;
                            case DialogResult.No:
                                this.Close();
                                return;
                        }
                    }
                }
            }

            this.Close();

        }

        private void dgvErrors_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Cells do not wrap, so the full message is shown in a box. With full-row selection
            // the clicked row is the selected one.
            if (e.RowIndex < 0)
            {
                return;
            }
            MessageBox.Show(dgvErrors.Rows[e.RowIndex].Cells[0].Value.ToString(), "Error");
        }

        /// <summary>
        /// The button is labelled Refresh and reloads the grid from the event log. It is enabled
        /// only in StandardErrors mode.
        /// </summary>
        private void btnViewSave_Click(object sender, EventArgs e)
        {
            if (_displayOptions == DisplayOption.RealTimeErrors)
            {
                return;
            }
            ShowErrorLog();
        }

        public void ShowErrorLog()
        {
            // The event log is only read for File destinations. Every other destination keeps the
            // errors reported by the run.
            if (_processedMap.Destination != Map.DestinationType.File)
            {
                return;
            }

            // get the errors from the event log and load them into the grid

            _dsTable.tblErrors.Rows.Clear();
            // From here on the grid holds only the log's error entries, so errors shown live
            // during the run are replaced.
            dgvErrors.Rows.Clear();
            try
            {
                int readError = 0;

                // Its return value is not used. An exception from it or from reading the log lands
                // in the catch below.
                EventLog.Exists(ERROR_LOG, _progressSetup.ErrorLogServer.Trim());
                using (EventLog log = new EventLog(ERROR_LOG, _progressSetup.ErrorLogServer.Trim()))
                {
                    // Only Error entries are shown and counted. The count replaces whatever the run
                    // put in the Error Count label.
                    foreach (EventLogEntry entry in log.Entries)
                    {
                        if (entry.EntryType == EventLogEntryType.Error)
                        {
                            DisplayError(entry.Message);
                            readError++;
                        }
                    }
                }
                // For example, three Error entries among ten log entries add three rows and set
                // the label to 3.
                UpdateMessage(readError.ToString(), Run.LabelOption.ErrorCount);
            }

            catch (Exception)
            {
                // Both the table and the grid were cleared before the try, so after a failure the
                // grid holds only the rows added before the error.
                _progressSetup.Map.MessageHelper.Show(_progressSetup.Map.LanguageID, 72, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            try
            {
                // This clears the whole log on that server, not just this run's entries. The log
                // is then read again so the count shows what remains.
                using (EventLog log = new EventLog(ERROR_LOG, _progressSetup.ErrorLogServer.Trim()))
                {
                    log.Clear();
                }
                // For a destination other than File, ShowErrorLog returns at once, so the grid
                // keeps its rows even though the log was cleared.
                ShowErrorLog();
            }
            catch (Exception)
            {
                _progressSetup.Map.MessageHelper.Show(_progressSetup.Map.LanguageID, 72, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnFix_Click(object sender, EventArgs e)
        {
            // Fix is enabled only after HandleErrors has stored a non-null table, so _tblErrors is
            // set when this runs.
            ProcessErrors();
        }


        private void ProcessErrors()
        {
            // The fix screen gets its own copy of the table, so its data does not depend on this
            // form after it closes.
            FormProcessErrors frmProcessErrors = new FormProcessErrors(_tblErrors.Copy(), _processedMap.MapID);
            frmProcessErrors.Show();
            // Show returns at once, so this form closes while the fix screen stays open. Closing
            // releases this form's connection, and the fix screen keeps only the copied table and
            // the map ID.
            this.Close();
        }

        /// <summary>
        /// Called on the UI thread when the run ends. A null table leaves Fix disabled. The close
        /// box is turned back on so the user can close the window.
        /// </summary>
        public void HandleErrors(DataTable tblRunErrors)
        {
            _tblErrors = tblRunErrors;
            if (_tblErrors != null)
            {
                // Setup for error processing
                btnFix.Enabled = true;
            }

            // In StandardErrors mode the grid is reloaded from the event log here, which for a
            // File destination replaces the errors shown live.
            if (_displayOptions == DisplayOption.StandardErrors)
            {
                ShowErrorLog();
            }
            EnableButtons();
            this.ControlBox = true;

        }

        /// <summary>
        /// Only drops references. The connection and GPConnection are released in FormClosed, not
        /// here.
        /// </summary>
        ~FormProgress()
        {
            _xmlErrorList = null;
            _progressSetup = null;
            _tblErrors = null;

        }


        #region Back Ground Related
        /// <summary>
        /// Called once, from DoSetup. Each extra call would attach the handlers again, and every
        /// event would then run them twice.
        /// </summary>
        private void InitializeBackgoundWorker()
        {
            backgroundWorker1.DoWork += new DoWorkEventHandler(backgroundWorker1_DoWork);
            backgroundWorker1.ProgressChanged += new ProgressChangedEventHandler(backgroundWorker1_ProgressChanged);
            backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);
        }

        /// <summary>
        /// Runs on the worker thread, so it must not touch controls. Map events are only forwarded
        /// through ReportProgress. parameters[0] is the Map and parameters[1] is the generic table
        /// or null, in the order Start builds them.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            
            
            object[] parameters = e.Argument as object[];

            // This is the same Map object Start passed, so _processedMap and _progressSetup.Map
            // refer to one instance.
            _processedMap=parameters[0] as Map;
            
            DataTable genericTable= parameters[1] as DataTable;

            // The four handlers only pass their event args to ReportProgress, which is what moves
            // each event onto the UI thread.
            _processedMap.RunStarted += new Map.RunStartingEventHandler(map_RunStarted);
            _processedMap.RunProgressed += new Map.RunProgressedEventHandler(map_RunProgressed);
            _processedMap.RunError += new Map.RunErroredEventHandler(map_RunError);
            _processedMap.RunEnd += new Map.RunEndedEventHandler(_processedMap_RunEnd);
            
            // A null second parameter, which the first constructor leaves, selects the Map.Run
            // overload without a table.
            if (genericTable == null)
                e.Result = _processedMap.Run(ref worker, ref e);
            else
                e.Result = _processedMap.Run(ref worker, ref e,genericTable);

        }

        void _processedMap_RunEnd(object sender, EndRunEventArgs e)
        {
            // On the UI thread this reaches HandleErrors with the run's error table.
            backgroundWorker1.ReportProgress(0, e);
       
        }

        void map_RunError(object sender, RunErrorEventArgs e)
        {
            // Each run error becomes one grid row through DisplayError on the UI thread.
            backgroundWorker1.ReportProgress(0, e);
        }

        void map_RunProgressed(object sender, RunProgressEventArgs e)
        {
           
            // On the UI thread this may update a label and step the bar.
            backgroundWorker1.ReportProgress(0, e);
        }

        void map_RunStarted(object sender, StartRunEventArgs e)
        {
            // The start args carry the run's Min and Max, which reset the bar through Setup.
            backgroundWorker1.ReportProgress(0, e);
        }

        /// <summary>
        /// ReportProgress is called on the worker thread, but this handler runs on the UI thread
        /// that created the worker, so controls may be touched here. The percentage is always 0 and
        /// is ignored; the type of UserState picks the action.
        /// </summary>
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
           
            // UserState types are checked in turn, and any other type, or null, is ignored.
            if (e.UserState is StartRunEventArgs)
            {
                StartRunEventArgs args = (StartRunEventArgs)e.UserState;
                this.Setup(args.Max, args.Min);
            }
            else if (e.UserState is RunProgressEventArgs)
            {
                RunProgressEventArgs progreseEventArgs = (RunProgressEventArgs)e.UserState;

                if (progreseEventArgs.Message != String.Empty)
                {
                    this.UpdateMessage(progreseEventArgs.Message, progreseEventArgs.LabelOption);
                }

                // Each step event advances the bar by exactly one. An empty message leaves the
                // labels as they were.
                if (progreseEventArgs.Step)
                {
                    this.Step();
                }
            }
            else if (e.UserState is RunErrorEventArgs)
            {
                RunErrorEventArgs args = (RunErrorEventArgs)e.UserState;

                this.DisplayError(args.Message);
            }
            else if (e.UserState is EndRunEventArgs)
            {
                EndRunEventArgs args = (EndRunEventArgs)e.UserState;
                // A normal end enables Done here. If the worker throws instead, RunWorkerCompleted
                // does this.
                this.HandleErrors(args.Errors);
            }
        }

        /// <summary>
        /// Handles only an exception escaping Map.Run: its message becomes a grid row, and Done and
        /// the close box are restored. A completion without an exception changes nothing here.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                this.DisplayError(e.Error.Message);
                EnableButtons();
                this.ControlBox = true;
            }
        }

        /// <summary>
        /// Must follow construction, since it uses the setup and DataHelper that DoSetup stored.
        /// Calling it again while the worker is busy makes RunWorkerAsync throw
        /// InvalidOperationException.
        /// </summary>
        public void Start()
        {
            // The connection is handed to the map on the UI thread, before the worker starts using
            // it.
            _progressSetup.Map.Connection = CurrentGPCon;

            object[] parameter;

            parameter = new object[2] { _progressSetup.Map, _genericTable };

            backgroundWorker1.RunWorkerAsync(parameter);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // CancelAsync only sets CancellationPending. The run stops only when Map.Run checks
            // the worker it was given by ref.
            backgroundWorker1.CancelAsync();
        }
        #endregion

        //set up connection

        private void Connect()
        {
            _cn = new System.Data.Odbc.OdbcConnection();
            // Startup must come before Init and Connect. FormClosed calls the matching Shutdown.
            GPConnection.Startup();
            _gPConn = new Microsoft.Dexterity.GPConnection();
            _gPConn.Init("<registered-company>", "<registration-key>");
            // Points the ODBC connection at the database of the company currently signed in to
            // Dynamics GP.
            _cn.ConnectionString = "DATABASE=" + Microsoft.Dexterity.Applications.Dynamics.Globals.IntercompanyId.Value;
            // The data source, user ID and SQL password come from the signed-in GP session's
            // globals, not from any setting of this form.
            _gPConn.Connect(_cn,
                Microsoft.Dexterity.Applications.Dynamics.Globals.SqlDataSourceName.Value,
                Microsoft.Dexterity.Applications.Dynamics.Globals.UserId.Value,
                Microsoft.Dexterity.Applications.Dynamics.Globals.SqlPassword.Value);
        }

        private void FormProgress_FormClosed(object sender, FormClosedEventArgs e)
        {
            _gPConn = null;
            // _cn is only closed when open, since it may never have opened or may have already
            // been closed.
            if (_cn.State == ConnectionState.Open)
            {
                _cn.Close();
            }
            _cn = null;

            GPConnection.Shutdown();
        }

        /// <summary>
        /// Closing is refused while the run is still working. Done is only enabled once the run has
        /// ended, so the window cannot drop its connection or shut down GPConnection in the middle
        /// of a run.
        /// </summary>
        private void FormProgress_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (backgroundWorker1.IsBusy)
            {
                e.Cancel = true;
            }
            else
            {
                e.Cancel = false;
            }
        }

        private void FormProgress_Load_1(object sender, EventArgs e)
        {

        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Disposes the component container, which holds the binding source. The controls are
        /// disposed by base.Dispose through the form's Controls collection.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds every control and sets the starting state the rest of the form relies on. Fix,
        /// Clear, Refresh and Done start disabled, the worker reports progress and supports
        /// cancellation, and the grid has one read-only Error column with full-row selection.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormProgress));
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            this.lblElapsedValue = new Label();
            this.lblEndTimeValue = new Label();
            this.lblStartTimeValue = new Label();
            this.lblRunSuccessValue = new Label();
            this.lblErrorCountValue = new Label();
            this.lblRecordCountValue = new Label();
            this.lblElapsed = new Label();
            this.lblStatus = new Label();
            this.lblEndTime = new Label();
            this.lblStartTime = new Label();
            this.lblRecordCount = new Label();
            this.lblErrorCount = new Label();
            this.lblMessage = new Label();
            this.progressBar1 = new ProgressBar();
            this.dataGridViewImageColumn1 = new DataGridViewImageColumn();
            this.btnFix = new Button();
            this.btnClear = new Button();
            this.btnViewSave = new Button();
            this.btnDone = new Button();
            this.dgvErrors = new DataGridView();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.btnCancel = new Button();
            this.backgroundWorker1 = new BackgroundWorker();
            this._dsTable = new dsTables();
            this.bindingSourcetblError = new BindingSource(this.components);
            ((ISupportInitialize)(this.dgvErrors)).BeginInit();
            ((ISupportInitialize)(this._dsTable)).BeginInit();
            ((ISupportInitialize)(this.bindingSourcetblError)).BeginInit();
            this.SuspendLayout();
            // 
            // lblElapsedValue
            // 
            this.lblElapsedValue.Location = new Point(441, 110);
            this.lblElapsedValue.Name = "lblElapsedValue";
            this.lblElapsedValue.Size = new Size(288, 13);
            this.lblElapsedValue.TabIndex = 49;
            // 
            // lblEndTimeValue
            // 
            this.lblEndTimeValue.Location = new Point(441, 85);
            this.lblEndTimeValue.Name = "lblEndTimeValue";
            this.lblEndTimeValue.Size = new Size(288, 13);
            this.lblEndTimeValue.TabIndex = 48;
            // 
            // lblStartTimeValue
            // 
            this.lblStartTimeValue.Location = new Point(441, 60);
            this.lblStartTimeValue.Name = "lblStartTimeValue";
            this.lblStartTimeValue.Size = new Size(288, 13);
            this.lblStartTimeValue.TabIndex = 47;
            // 
            // lblRunSuccessValue
            // 
            this.lblRunSuccessValue.Location = new Point(97, 110);
            this.lblRunSuccessValue.Name = "lblRunSuccessValue";
            this.lblRunSuccessValue.Size = new Size(229, 13);
            this.lblRunSuccessValue.TabIndex = 46;
            // 
            // lblErrorCountValue
            // 
            this.lblErrorCountValue.Location = new Point(97, 85);
            this.lblErrorCountValue.Name = "lblErrorCountValue";
            this.lblErrorCountValue.Size = new Size(229, 13);
            this.lblErrorCountValue.TabIndex = 45;
            // 
            // lblRecordCountValue
            // 
            this.lblRecordCountValue.Location = new Point(97, 60);
            this.lblRecordCountValue.Name = "lblRecordCountValue";
            this.lblRecordCountValue.Size = new Size(229, 13);
            this.lblRecordCountValue.TabIndex = 44;
            // 
            // lblElapsed
            // 
            this.lblElapsed.Location = new Point(351, 110);
            this.lblElapsed.Name = "lblElapsed";
            this.lblElapsed.Size = new Size(104, 13);
            this.lblElapsed.TabIndex = 43;
            this.lblElapsed.Text = "Elapsed Time";
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new Point(12, 110);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new Size(81, 13);
            this.lblStatus.TabIndex = 42;
            this.lblStatus.Text = "Success Count";
            // 
            // lblEndTime
            // 
            this.lblEndTime.Location = new Point(351, 85);
            this.lblEndTime.Name = "lblEndTime";
            this.lblEndTime.Size = new Size(104, 13);
            this.lblEndTime.TabIndex = 41;
            this.lblEndTime.Text = "End Time";
            // 
            // lblStartTime
            // 
            this.lblStartTime.Location = new Point(350, 60);
            this.lblStartTime.Name = "lblStartTime";
            this.lblStartTime.Size = new Size(104, 13);
            this.lblStartTime.TabIndex = 40;
            this.lblStartTime.Text = "Start Time";
            // 
            // lblRecordCount
            // 
            this.lblRecordCount.Location = new Point(13, 60);
            this.lblRecordCount.Name = "lblRecordCount";
            this.lblRecordCount.Size = new Size(91, 13);
            this.lblRecordCount.TabIndex = 39;
            this.lblRecordCount.Text = "Record Count";
            // 
            // lblErrorCount
            // 
            this.lblErrorCount.Location = new Point(12, 85);
            this.lblErrorCount.Name = "lblErrorCount";
            this.lblErrorCount.Size = new Size(92, 13);
            this.lblErrorCount.TabIndex = 34;
            this.lblErrorCount.Text = "Error Count";
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new Point(16, 6);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(713, 13);
            this.lblMessage.TabIndex = 32;
            this.lblMessage.Text = " ";
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.progressBar1.Location = new Point(15, 25);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new Size(714, 23);
            this.progressBar1.Style = ProgressBarStyle.Continuous;
            this.progressBar1.TabIndex = 31;
            // 
            // dataGridViewImageColumn1
            // 
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = Color.White;
            dataGridViewCellStyle1.NullValue = resources.GetObject("dataGridViewCellStyle1.NullValue");
            dataGridViewCellStyle1.SelectionBackColor = Color.White;
            dataGridViewCellStyle1.SelectionForeColor = Color.White;
            this.dataGridViewImageColumn1.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewImageColumn1.Frozen = true;
            this.dataGridViewImageColumn1.HeaderText = "";
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.Width = 20;
            // 
            // btnFix
            // 
            this.btnFix.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnFix.BackColor = SystemColors.Control;
            this.btnFix.Enabled = false;
            this.btnFix.Image = Properties.Resources.ico_18_4703;
            this.btnFix.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnFix.Location = new Point(664, 447);
            this.btnFix.Name = "btnFix";
            this.btnFix.Size = new Size(62, 23);
            this.btnFix.TabIndex = 38;
            this.btnFix.Text = "Fix";
            this.btnFix.TextAlign = ContentAlignment.MiddleRight;
            this.btnFix.UseVisualStyleBackColor = false;
            this.btnFix.Click += new EventHandler(this.btnFix_Click);
            // 
            // btnClear
            // 
            this.btnClear.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnClear.BackColor = SystemColors.Control;
            this.btnClear.DialogResult = DialogResult.Cancel;
            this.btnClear.Enabled = false;
            this.btnClear.Image = Properties.Resources.clear1;
            this.btnClear.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnClear.Location = new Point(592, 447);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new Size(66, 23);
            this.btnClear.TabIndex = 37;
            this.btnClear.Text = "Clear";
            this.btnClear.TextAlign = ContentAlignment.MiddleRight;
            this.btnClear.UseVisualStyleBackColor = false;
            this.btnClear.Click += new EventHandler(this.btnClear_Click);
            // 
            // btnViewSave
            // 
            this.btnViewSave.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnViewSave.BackColor = SystemColors.Control;
            this.btnViewSave.Enabled = false;
            this.btnViewSave.Image = Properties.Resources.toolbar_refresh;
            this.btnViewSave.ImageAlign = ContentAlignment.BottomLeft;
            this.btnViewSave.Location = new Point(509, 447);
            this.btnViewSave.Name = "btnViewSave";
            this.btnViewSave.Size = new Size(77, 23);
            this.btnViewSave.TabIndex = 36;
            this.btnViewSave.Text = "Refresh";
            this.btnViewSave.TextAlign = ContentAlignment.MiddleRight;
            this.btnViewSave.UseVisualStyleBackColor = false;
            this.btnViewSave.Click += new EventHandler(this.btnViewSave_Click);
            // 
            // btnDone
            // 
            this.btnDone.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnDone.BackColor = SystemColors.Control;
            this.btnDone.Enabled = false;
            this.btnDone.Image = Properties.Resources._16_succeeded;
            this.btnDone.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnDone.Location = new Point(432, 447);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new Size(71, 23);
            this.btnDone.TabIndex = 35;
            this.btnDone.Text = "Done";
            this.btnDone.TextAlign = ContentAlignment.MiddleRight;
            this.btnDone.UseVisualStyleBackColor = false;
            this.btnDone.Click += new EventHandler(this.btnDone_Click);
            // 
            // dgvErrors
            // 
            this.dgvErrors.AllowDrop = true;
            this.dgvErrors.AllowUserToAddRows = false;
            this.dgvErrors.AllowUserToDeleteRows = false;
            this.dgvErrors.AllowUserToResizeColumns = false;
            this.dgvErrors.AllowUserToResizeRows = false;
            dataGridViewCellStyle2.BackColor = Color.Gainsboro;
            this.dgvErrors.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvErrors.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.dgvErrors.BackgroundColor = SystemColors.Control;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Control;
            dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.dgvErrors.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvErrors.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvErrors.Columns.AddRange(new DataGridViewColumn[] {
            this.Column1});
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = SystemColors.Window;
            dataGridViewCellStyle4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.False;
            this.dgvErrors.DefaultCellStyle = dataGridViewCellStyle4;
            this.dgvErrors.Location = new Point(12, 126);
            this.dgvErrors.Name = "dgvErrors";
            this.dgvErrors.ReadOnly = true;
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = SystemColors.Control;
            dataGridViewCellStyle5.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = DataGridViewTriState.True;
            this.dgvErrors.RowHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.dgvErrors.RowHeadersVisible = false;
            this.dgvErrors.RowTemplate.Resizable = DataGridViewTriState.False;
            this.dgvErrors.ScrollBars = ScrollBars.Vertical;
            this.dgvErrors.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvErrors.Size = new Size(714, 314);
            this.dgvErrors.TabIndex = 50;
            this.dgvErrors.CellContentClick += new DataGridViewCellEventHandler(this.dgvErrors_CellContentClick);
            // 
            // Column1
            // 
            this.Column1.HeaderText = "Error";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 694;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Image = Properties.Resources._16_close;
            this.btnCancel.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new Point(12, 447);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(92, 23);
            this.btnCancel.TabIndex = 51;
            this.btnCancel.Text = "Cancel Run";
            this.btnCancel.TextAlign = ContentAlignment.MiddleRight;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            // 
            // _dsTable
            // 
            this._dsTable.DataSetName = "dsTables";
            this._dsTable.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
            // 
            // bindingSourcetblError
            // 
            this.bindingSourcetblError.DataMember = "tblErrors";
            this.bindingSourcetblError.DataSource = this._dsTable;
            // 
            // FormProgress
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(740, 476);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.dgvErrors);
            this.Controls.Add(this.lblElapsedValue);
            this.Controls.Add(this.lblEndTimeValue);
            this.Controls.Add(this.lblStartTimeValue);
            this.Controls.Add(this.lblRunSuccessValue);
            this.Controls.Add(this.lblErrorCountValue);
            this.Controls.Add(this.lblRecordCountValue);
            this.Controls.Add(this.lblElapsed);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.lblEndTime);
            this.Controls.Add(this.lblStartTime);
            this.Controls.Add(this.lblRecordCount);
            this.Controls.Add(this.btnFix);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnViewSave);
            this.Controls.Add(this.btnDone);
            this.Controls.Add(this.lblErrorCount);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.progressBar1);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormProgress";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "PelroTec Progress";
            this.Load += new EventHandler(this.FormProgress_Load_1);
            this.FormClosed += new FormClosedEventHandler(this.FormProgress_FormClosed);
            this.FormClosing += new FormClosingEventHandler(this.FormProgress_FormClosing);
            ((ISupportInitialize)(this.dgvErrors)).EndInit();
            ((ISupportInitialize)(this._dsTable)).EndInit();
            ((ISupportInitialize)(this.bindingSourcetblError)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion


    }
}
