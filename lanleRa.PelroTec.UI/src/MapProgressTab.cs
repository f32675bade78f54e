/*
 * Runs one map in a tab page. DoSetup loads the Map, resets the bar and the grid, and starts
 * backgroundWorker1, whose DoWork hooks the map's events and calls Map.Run on the worker thread.
 * Every map event is passed through ReportProgress, so backgroundWorker1_ProgressChanged handles
 * it on the UI thread and sends it, by the type of its argument, to the labels, the progress bar,
 * the message grid, the error buttons or a child run. A RunMapTask event opens a child
 * MapProgressTab in the same tab control. A second worker then polls the child's IsComplete flag
 * and writes the child's result back into the event's arguments.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTab;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.RemoteLoader;

namespace lanleRa.PelroTec.UI
{
    public partial class MapProgressTab : DevExpress.XtraTab.XtraTabPage
	{
		private string _mapId;
		public string MapId
		{
			get { return _mapId; }
			set { _mapId = value; }
		}
        private int _runNumber;
        public int RunNumber
        {
            get { return _runNumber; }
            set { _runNumber = value; }
        }

        /// <summary>
        /// Loaded by DoSetup and read by the buttons. DoWork sets _processedMap from the args
        /// array, which DoSetup fills with this same object, so once the run starts both fields
        /// point to one Map.
        /// </summary>
        public Map _map;
        public Map _processedMap;
		/// <summary>
		/// Input rows for the run. It is null when the map reads its own source, and
		/// HandleRunMapTask replaces it with the child task's data.
		/// </summary>
		private DataTable _dataTable;
		private DataTable _errorList;
        private BackgroundWorker backgroundWorker1;
        private BackgroundWorker runMapWorker;
		/// <summary>
		/// Set only by the five-argument constructor. Tabs built with the default constructor keep
		/// it null, so their runs never use the tenant overload of Run.
		/// </summary>
		private TenantBase _runForTenant;
		private IList<MapProgressTab> childTabs;

	    public bool IsComplete { get; set; }
		public bool WasSuccessful { get; set; }
		/// <summary>
		/// Set by HandleRunMapTask and read when the child worker completes, where its Successful
		/// and RunComplete flags receive the child's result.
		/// </summary>
		private IList<KeyValuePair<TenantBase, DataTable>> _processErrors;
		private IRemoteInterface _executer;
		private string _className;
		private TaskRunMap _taskRunMap;
		private RunMapEventArgs _runMapArgs;
	    /// <summary>
	    /// False until the first progress report, which resets the bar once before any other update
	    /// is applied.
	    /// </summary>
	    private bool _set;
	    private Map.MapRunType _mapRunType;

		public MapProgressTab()
		{
			InitializeComponent();
		}

		public MapProgressTab(string mapId, DataTable table, TenantBase tenant, MapProgressTab parentTab, Map.MapRunType mapRunType)
		{
			InitializeComponent();
			_mapId = mapId;
			_dataTable = table;
			_runForTenant = tenant;
		    _mapRunType = mapRunType;
			DoSetup(_mapId, mapRunType);
		}

		public void DoSetup(string mapId, Map.MapRunType mapRun)
		{
		    _map = Map.Get(mapId, Map.SecurityCheck.RunAndMapAccess, false, mapRun);
            _map.IsProgress = true;
		    // The caption shows one more than the map's stored RunNumber; for example, a stored 4
		    // gives "Run Number 5".
		    this.Text = string.Format("{0}, Run Number {1}", _map.Id, _map.RunNumber + 1);
			InitialiseBackgroundWorker();
			SetupBars(0, 0);
			SetupGrid();
			Show();
			// The layout is map, data, executer, parent class name, task. DoWork reads it by
			// index, and a null at index 4 marks a plain run rather than a run map task.
			object[] args = new object[] { _map, _dataTable, null, null, null };
			backgroundWorker1.RunWorkerAsync(args);
		}

		public void DoSetup(RunMapEventArgs args)
		{
		    _map = Map.Get(args.MapTask.RunMapID, Map.SecurityCheck.RunAndMapAccess, false, Map.MapRunType.Saved);
            _map.IsProgress = true;
		    this.Text = string.Format("Run Map Task {0}, Map {1}, Run Number {2}", args.MapTask.TaskName, _map.Id, _map.RunNumber + 1);
			InitialiseBackgroundWorker();
			SetupBars(0, 0);
			SetupGrid();
			Show();
			// The parent's rows are passed only when the task asks for the parent's data source.
			// Otherwise index 1 is null and the child map reads its own source.
			object[] myArgs = new object[] { _map, (args.MapTask.UseDataSourceFromParent ) ? args.MapData : null, args.Executer, args.ClassName, args.MapTask };
			backgroundWorker1.RunWorkerAsync(myArgs);

		}

		private void SetupBars(int max, int min)
		{
			progressBar1.Properties.Maximum = max;
			progressBar1.Properties.Minimum = min;
			// The step equals the maximum, but Step() increments Position directly, so each step
			// moves the bar by one.
			progressBar1.Properties.Step = max;
			progressBar1.Position = 0;
			btnClear.Enabled = true;
			btnViewSave.Enabled = true;
			this.Refresh();
		}

		private void SetupGrid()
		{
			_errorList = new DataTable();
			_errorList.Columns.Add("Information");

			GridColumn col = new GridColumn { Name = "Information", FieldName = "Information", Caption = "Information", VisibleIndex = 0 };
			col.OptionsColumn.AllowEdit = false;
			dgvErrors.Columns.Add(col);
			gridControl.DataSource = _errorList;
		}

        /// <summary>
        /// Each option writes one label, and an option with no branch here only repaints. The
        /// Refresh call forces a repaint so the change shows at once, even during long UI-thread
        /// work.
        /// </summary>
        public void UpdateMessage(string message, DestinationBase.LabelOption option)
        {
            if (option == DestinationBase.LabelOption.Message)
            {
                lblMessage.Text = message;
                lblMessage.Visible = true;
            }


            if (option == DestinationBase.LabelOption.RecordCount)
            {
                lblRecordCountValue.Text = message;
            }

            if (option == DestinationBase.LabelOption.EndTime)
            {
                lblEndTimeValue.Text = message;
            }

            if (option == DestinationBase.LabelOption.StartTime)
            {
                lblStartTimeValue.Text = message;
            }

            if (option == DestinationBase.LabelOption.ErrorCount)
            {
                lblErrorCountValue.Text = message;
            }

            if (option == DestinationBase.LabelOption.SuccessCount)
            {
                lblRunSuccessValue.Text = message;
            }

            if (option == DestinationBase.LabelOption.Elapsed)
            {
                lblElapsedValue.Text = message;
            }

		    this.Refresh();
		}

	    public void Step()
		{
			try
			{
                // Any exception from moving the position is ignored, so a progress step never
                // stops the run.
                progressBar1.Position++;
			}
            catch (Exception)
			{
			}
		}

		public void DisplayError(string error)
		{
            //need to strip crlfs
            var data = error.Replace("\n\r", " ").Replace("\r\n", " ").Replace("\r \n", " ");

			dgvErrors.BeginUpdate();
			
			DataRow newRow = _errorList.NewRow();
			newRow[0] = data;
			newRow.RowError = error;
			_errorList.Rows.Add(newRow);
			dgvErrors.EndUpdate();
		}

		public void DisplayInformation(string error)
		{
			dgvErrors.BeginUpdate();
			// RowError stays empty, so the tooltip and double-click handlers show the cell text
			// and title it Information.
			_errorList.Rows.Add(new object[] {error});
			dgvErrors.EndUpdate();
		}

		public void HandleErrors(IList<KeyValuePair<TenantBase, DataTable>> processErrors)
		{
			_processErrors = processErrors;
			// The Fix button is enabled only when at least one tenant reported failed rows. An
			// empty list still enables the other buttons.
			if(_processErrors.Count > 0)
			{
				btnFix.Enabled = true;
			}
			//Enable buttons

			EnableButtons();
		}


		public void EnableButtons()
		{
			btnClear.Enabled = true;
			btnViewSave.Enabled = true;
			// Cancel is hidden once the run has ended, because cancelling a finished worker has no
			// effect.
			btnCancel.Visible = false;
		    // Enabled only when validation failed and at least one validation error was recorded.
		    btnValidation.Enabled = _map.ValidationFailed && _map.ValidationErrors.Count > 0;
            if(_map.LogDebug)
                btnViewLog.Enabled = true;
            if (_map.LogEnabled)
                btnViewTrace.Enabled = true;
		}



		#region RunMapTask Handle
		private void InitialiseRunMapWorker()
		{
			runMapWorker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
			runMapWorker.DoWork += runMapWorker_DoWork;
			runMapWorker.RunWorkerCompleted += runMapWorker_RunWorkerCompleted;
		}

		void runMapWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// The flags are written on the same args object that the map raised. Nulling
			// runMapWorker lets HandleRunMapTask accept the next task.
			_runMapArgs.Successful = (bool)e.Result;
			_runMapArgs.RunComplete = true;
			runMapWorker = null;
			//switch back to parent tab
		    var tabControl = Parent as XtraTabControl;
		    if (tabControl != null) tabControl.SelectedTabPage = this;

		}

		void runMapWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			MapProgressTab tab = e.Argument as MapProgressTab;
			// Polls every 100 ms on a pool thread. The child's own worker sets IsComplete on
			// completion, even when its result can't be read.
			while(!tab.IsComplete)
			{
				System.Threading.Thread.Sleep(100);

			}
			e.Result = tab.WasSuccessful;
		}

		#endregion

		#region Map Running
		private void InitialiseBackgroundWorker()
        {
            IsComplete = false;
            backgroundWorker1 = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            backgroundWorker1.DoWork += backgroundWorker_DoWork;
            backgroundWorker1.ProgressChanged += backgroundWorker1_ProgressChanged;
			backgroundWorker1.RunWorkerCompleted += backgroundWorker1_RunWorkerCompleted;
        }

		void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// IsComplete is set after the result is read, and the catch below ensures a parent
			// polling this tab stops waiting even when reading the result throws.
		    try
		    {
                // e.Result throws if DoWork threw, and the cast fails if the result is not a
                // DestinationBase. Both cases count as unsuccessful.
                WasSuccessful = ((DestinationBase)e.Result).Success;
		    }
		    catch (Exception)
		    {
		        WasSuccessful = false;
		    }
			IsComplete = true;
		}

        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // ProgressChanged runs on the UI thread, so the controls can be touched here. The
            // percentage is always 0, and the event args travel in UserState.
            if (!_set)
            {
                progressBar1.Position = 0;
                this.Refresh();
                _set = true;
            }
            if (e.UserState is StartRunEventArgs)
            {
                var args = (StartRunEventArgs)e.UserState;
                SetupBars(args.Max, args.Min);
            }
            else if (e.UserState is RunProgressEventArgs)
            {
                var args = (RunProgressEventArgs)e.UserState;

                // Empty messages skip the label update, but a step request in the same report is
                // still applied.
                if (args.Message != String.Empty)
                {
					UpdateMessage(args.Message, args.LabelOption);
					
                }

                if (args.Step)
                {
                    Step();
                }
            }
            else if (e.UserState is RunErrorEventArgs)
            {
                var args = (RunErrorEventArgs)e.UserState;
                DisplayError(args.Message);
            }
            else if (e.UserState is RunInformationEventArgs)
            {
                var args = (RunInformationEventArgs)e.UserState;
                DisplayInformation(args.Message);
            }
			else if (e.UserState is EndRunEventArgs)
			{
				var args = (EndRunEventArgs)e.UserState;
				HandleErrors(args.Errors);
			}
			else if (e.UserState is RunMapEventArgs)
			{ 
				var args = (RunMapEventArgs)e.UserState;
				HandleRunMapTask(args);
			}
            else if (e.UserState is RunProcessMessageEventArgs)
            {
                var args = (RunProcessMessageEventArgs) e.UserState;
                HandleRunProcessMessages(args);
            }
        }

        /// <summary>
        /// Runs on a pool thread. Controls must not be touched here; all UI work goes through
        /// ReportProgress.
        /// </summary>
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            var worker = sender as BackgroundWorker;
            var args = (object[])e.Argument;
            _processedMap = (Map)args[0];
            var data = (DataTable)args[1];
            //Check if this is a run map task being run
			var taskRunMap = (TaskRunMap)args[4];
			if (taskRunMap != null)
			{
			    _processedMap.RunType = Map.MapRunType.RunMapTask;
			}
			else
			{
			    _processedMap.RunType = _mapRunType;
			}
            // Only user-flagged globals are overwritten, and only when an executer and the parent
            // class name were both supplied. A null variable value comes back as an empty string
            // through Convert.ToString.
            if (taskRunMap != null && taskRunMap.UseGlobalsFromParent)
            {
		        //get global variable
				IRemoteInterface calledExecuter = (IRemoteInterface)args[2];
				string parentClassName = (string)args[3];
                //Get global variable setup from Requested Run standpoint
				//Get global variables needed for mapping
				if (calledExecuter != null && !string.IsNullOrEmpty(parentClassName))
				{
				    foreach (var variable in _processedMap.GlobalVariables.Where(g => g.IsUser))
				    {
				        variable.Value = Convert.ToString(calledExecuter.Invoke("GetVariable", new object[]{parentClassName, variable.Name}));
				    }
				}
            }
            // The handlers are attached before Run so the start event, which sizes the bar, is not
            // missed.
            _processedMap.RunStarted += MapRunStarted;
            _processedMap.RunProgressed += MapRunProgressed;
            _processedMap.RunError += MapRunError;
            _processedMap.RunInformation += MapRunInformation;
			_processedMap.RunEnd += ProcessedMapRunEnd;
			_processedMap.RunMapTask += RunMapTask;
            _processedMap.RunProcessMessage += MapProcessMessage;
            _processedMap.RunNumberIncremented += MapRunNumberIncrement;
            

            //If data not null then need to start map on this data
		    if (data == null)
		    {
                e.Result = _processedMap.Run(ref worker, ref e);
            }
		    else
		    {
				if (_runForTenant == null)
					e.Result = _processedMap.Run(ref worker, ref e, data);
				else
                    e.Result = _processedMap.Run(ref worker, ref e, data, _runForTenant);
		    }
                
        }

		void ProcessedMapRunEnd(object sender, EndRunEventArgs e)
		{
			// Each forwarder passes the map's event args unchanged. ProgressChanged recognises
			// them by type.
			backgroundWorker1.ReportProgress(0, e);
		}

		void MapRunInformation(object sender, RunInformationEventArgs e)
		{
			backgroundWorker1.ReportProgress(0, e);
		}

        void MapRunNumberIncrement(object sender, RunNumberEventArgs e)
        {
        }

        void MapRunError(object sender, RunErrorEventArgs e)
		{
			backgroundWorker1.ReportProgress(0, e);
		}

        void MapProcessMessage(object sender, RunProcessMessageEventArgs e)
        {
            backgroundWorker1.ReportProgress(0, e);
        }

		void MapRunProgressed(object sender, RunProgressEventArgs e)
		{
			backgroundWorker1.ReportProgress(0, e);
		}

		void MapRunStarted(object sender, StartRunEventArgs e)
		{
			backgroundWorker1.ReportProgress(0, e);
		}

		void RunMapTask(object sender, RunMapEventArgs e)
		{
			backgroundWorker1.ReportProgress(0, e);
		}

		public void HandleRunMapTask(RunMapEventArgs args)
		{
			//create new Map Progress with a new RunMap Background worker
            if (runMapWorker != null)
                return;

			UpdateMessage(args.Message, DestinationBase.LabelOption.Message);
			_runMapArgs = args;
			_dataTable = args.MapData;
			//add this to parent control
			var xtraTabControl = Parent as XtraTabControl;
			if(xtraTabControl == null)
				throw new Exception("Could not find tab parent.");

			// The child's name joins this tab's name with the task's map id, so each child run has
			// its own tab name.
			var childTab = new MapProgressTab { Name = string.Format("{0}_RunMapTask_{1}", Name, args.MapTask.RunMapID) };
			xtraTabControl.TabPages.Add(childTab);
			xtraTabControl.SelectedTabPage = childTab;
			// The child starts its own worker here. The poller below starts afterwards so it has a
			// tab to watch.
			childTab.DoSetup(args);
			InitialiseRunMapWorker();
			runMapWorker.RunWorkerAsync(childTab);

		}

        public void HandleRunProcessMessages(RunProcessMessageEventArgs args)
        {
            if (args.Show)
            {
                //Need to centre wait screen in tab
                var width = gridControl.Width;
                var height = gridControl.Height;
                // The panel is 246 wide, so subtracting 123 centres it horizontally; for a 900 by
                // 463 grid the panel lands at (327, 98).
                progressPanel1.Location = new Point(width/2 - 123, height/2 - 133);
                progressPanel1.Visible = true;
                progressPanel1.Description = args.Message;
                progressPanel1.BringToFront();
            }
            else
            {
                progressPanel1.Visible = false;
            }
            this.Refresh();
        }
		#endregion



		private void btnFix_Click(object sender, EventArgs e)
		{
            // After the fix dialog closes, the form that hosts this tab is closed as well,
            // whatever the dialog's result.
            using (var formErrors = new FormProcessErrors(_processErrors, _processedMap.Id, _processedMap.RunNumber, _mapRunType))
            {
                if (TopLevelControl != null)
                    RoutineHelper.CentreWindowsForm(formErrors, (Form) TopLevelControl);
                formErrors.ShowDialog();

            }
            if (TopLevelControl != null)
                ((PelroTecXtraForm)TopLevelControl).Close();
		}

	    private void lblMessage_Click(object sender, EventArgs e)
	    {
	    }

		private void btnClear_Click(object sender, EventArgs e)
		{
			
		}

		private void btnViewSave_Click(object sender, EventArgs e)
		{
			
		}

		private void btnDone_Click(object sender, EventArgs e)
		{
			
		}

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // This only sets CancellationPending. The run stops only when Map.Run checks it
            // through the worker it was given.
            backgroundWorker1.CancelAsync();
        }

		private void btnViewLog_Click(object sender, EventArgs e)
		{
            if(!_map.LogDebug)
                MessageHelper.Show(209, MessageBoxButtons.OK, MessageBoxIcon.Warning);

            var viewLog = new FormViewLog(_map, _map.RunNumber);
            if (TopLevelControl != null) RoutineHelper.CentreWindowsForm(viewLog, (Form) TopLevelControl);
            viewLog.ShowDialog();
            viewLog.Dispose();
		}

		private void btnValidation_Click(object sender, EventArgs e)
		{
            using (var errorForm = new FormValidationErrors(_map))
            {
                if (TopLevelControl != null) RoutineHelper.CentreWindowsForm(errorForm, (Form) TopLevelControl);
                errorForm.ShowDialog();

            }
		}

        private void btnViewTrace_Click(object sender, EventArgs e)
        {
            using (var viewErrors = new FormViewTrace(_processedMap.Id, _processedMap.MapDescription, _processedMap.RunNumber))
            {
                viewErrors.ShowDialog();
            }
        }

		private void toolTipController1_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
		{
			if(e.SelectedControl != gridControl)
				return;
			ToolTipControlInfo info = null;
			//Get the view at the current mouse position
			GridView view = gridControl.GetViewAt(e.ControlMousePosition) as GridView;
			if(view == null) return;
            //Get the information about the hovered view element (cell)
            GridHitInfo hitInfo = view.CalcHitInfo(e.ControlMousePosition);
			//Check whether the cell is hovered
			if(hitInfo.HitTest == GridHitTest.RowCell)
			{
				//Create an object that identifies this tooltip
				//(a unique string is used to identify the hovered cell)
				object tooltipKey = hitInfo.HitTest.ToString() + hitInfo.RowHandle.ToString();
				try
				{
					var row = dgvErrors.GetDataRow(hitInfo.RowHandle);
					if (row != null)
					{
						if (row.RowError != string.Empty)
						{
							info = new ToolTipControlInfo(tooltipKey, row.RowError);
						}
						else
						{
							info = new ToolTipControlInfo(tooltipKey, row[0].ToString());
						}
					}
				}
				catch (Exception)
				{
				}
			}
			if(info != null)
				e.Info = info;
		}

		private void dgvErrors_MouseDown(object sender, MouseEventArgs e)
		{
			// Acts only on a double click. It shows the full untrimmed error text, or the cell
			// text for information rows, in a message box.
			if(e.Clicks < 2) return;
			GridView view = sender as GridView;
			GridHitInfo hitInfo = view.CalcHitInfo(e.Location);
			if(hitInfo.HitTest == GridHitTest.RowCell)
			{
				var row = dgvErrors.GetDataRow(hitInfo.RowHandle);
				if (row != null)
				{
					if (row.RowError != string.Empty)
					{
						XtraMessageBox.Show(row.RowError, "Error");

					}
					else
					{
						XtraMessageBox.Show(row[0].ToString(), "Information");
					}
				}
			}
		}
    }
}
