/*
 * Lets the user pick filters for web service activity log entries, turns them into a query, loads
 * the matching entries into a grid and deletes selected ones. Refresh and Delete each start the
 * shared _worker BackgroundWorker with either the query or the delete handlers, then start a
 * second worker, _progress, that animates the marquee until _worker is no longer busy. The query
 * runs on the worker thread and stores its result in _logs. It then marshals SetSource onto the UI
 * thread to bind the grid and rebuild its columns. Every criteria change calls SetFormControls,
 * which recomputes which editors and toolbar buttons are enabled.
 */
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using lanleRa.PelroTec.Engine;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace lanleRa.PelroTec.UI
{
	public class FormActivityLog : PelroTecXtraForm
	{
		/// <summary>
		/// Signature used with Control.Invoke in CreateRunQuery, so that SetSource runs on the
		/// thread that owns the grid.
		/// </summary>
		private delegate void SetDataSource();

		/// <summary>
		/// Runs either the query or the delete. Each start disposes the previous instance and
		/// replaces it, and _progress polls its IsBusy to know when to stop animating.
		/// </summary>
		private BackgroundWorker _worker;

		/// <summary>
		/// Drives the marquee while _worker is busy; it is recreated on every Refresh or Delete.
		/// </summary>
		private BackgroundWorker _progress;

		/// <summary>
		/// Written by CreateRunQuery on the worker thread and read by SetSource once the call is
		/// marshalled to the UI thread; it becomes the grid's data source.
		/// </summary>
		private IList<WebServiceActivityLog> _logs;

		private System.ComponentModel.IContainer components;

		public MarqueeProgressBarControl marqueeProgressBarControl1;

		private DevExpress.XtraBars.BarManager barManager1;

		private DevExpress.XtraBars.Bar bar1;

		private DevExpress.XtraBars.BarButtonItem btnOK;

		private DevExpress.XtraBars.BarButtonItem btnQuery;

		private DevExpress.XtraBars.BarButtonItem btnDelete;

		private DevExpress.XtraBars.BarDockControl barDockControlTop;

		private DevExpress.XtraBars.BarDockControl barDockControlBottom;

		private DevExpress.XtraBars.BarDockControl barDockControlLeft;

		private DevExpress.XtraBars.BarDockControl barDockControlRight;

		public DevExpress.XtraEditors.GroupControl ctrlProcessing;

		private DevExpress.Utils.ImageCollection imageCollection1;

		private TableLayoutPanel tableLayoutPanel1;

		public DevExpress.XtraGrid.GridControl gridControl1;

		public DevExpress.XtraGrid.Views.Grid.GridView gridView1;

		private DevExpress.XtraEditors.LabelControl labelControl7;

		private DevExpress.XtraEditors.ButtonEdit buttonEditUser;

		private DevExpress.XtraEditors.LabelControl labelControl6;

		private DevExpress.XtraEditors.ButtonEdit buttonEditMapId;

		public DevExpress.XtraEditors.DateEdit dateTo;

		private DevExpress.XtraEditors.LabelControl labelControl3;

		public DevExpress.XtraEditors.DateEdit dateFrom;

		private DevExpress.XtraEditors.LabelControl labelControl2;

		private DevExpress.XtraEditors.LabelControl labelControl1;

		private DevExpress.XtraEditors.CheckEdit checkEditShowAll;

		public DevExpress.XtraEditors.CheckEdit chkFail;

		private DevExpress.XtraEditors.LabelControl labelControl4;

		public DevExpress.XtraEditors.CheckEdit chkSuccess;

		private DevExpress.XtraEditors.ButtonEdit buttonEditRequests;

		private DevExpress.XtraEditors.LabelControl labelControl5;

		public FormActivityLog()
		{
			this.InitializeComponent();
		}

		private void FormActivityLog_Load(object sender, EventArgs e)
		{
			// Caps both date pickers at tomorrow. SetFormControls then sets the starting enabled
			// state; Show All starts unchecked, so every filter starts enabled.
			this.dateFrom.Properties.MaxValue = DateTime.Today.AddDays(1.0);
			this.dateTo.Properties.MaxValue = DateTime.Today.AddDays(1.0);
			this.SetFormControls();
		}

		private void btnOK_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			base.Close();
		}

		private void btnQuery_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// InitialiseQuery must start _worker before InitialiseProgress runs, because
			// _progress_DoWork loops only while _worker.IsBusy and would otherwise end at once.
			if ((this._worker != null && this._worker.IsBusy) || (this._progress != null && this._progress.IsBusy))
			{
				return;
			}
			if (this.ValidateCriteria())
			{
				this.InitialiseQuery();
				this.InitialiseProgress();
			}
		}

		private void btnDelete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if ((this._worker != null && this._worker.IsBusy) || (this._progress != null && this._progress.IsBusy))
			{
				return;
			}
			// The confirmation text is chosen by its number in MessageHelper; only No cancels.
			DialogResult dialogResult = MessageHelper.Show(395, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if (dialogResult == DialogResult.No)
			{
				return;
			}
			// Same order as Refresh: the delete worker must be running before the progress worker
			// starts polling it.
			this.InitialiseDelete();
			this.InitialiseProgress();
		}

		private void dateFrom_EditValueChanged(object sender, EventArgs e)
		{
			// CreateRunQuery ignores To when From is empty, so To is only offered once From has
			// text. SetFormControls later sets dateTo.Enabled from Show All alone, which replaces
			// this state.
			this.dateTo.Enabled = !string.IsNullOrEmpty(this.dateFrom.Text);
		}

		private void _progress_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
		}

		private void _progress_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			this.marqueeProgressBarControl1.EditValue = e.ProgressPercentage;
		}

		private void _progress_DoWork(object sender, DoWorkEventArgs e)
		{
			// The counter cycles through 0 to 99. After 99 is reported it becomes 100 and is reset
			// to 0 on the next pass; with 500 ms sleeps a full cycle takes about 50 seconds.
			int counter = 0;
			// The loop ends at the first check after _worker finishes, so the marquee can run up
			// to half a second longer than the work.
			while (this._worker.IsBusy)
			{
				if (counter == 100)
				{
					counter = 0;
				}
				this._progress.ReportProgress(counter);
				Thread.Sleep(500);
				counter++;
			}
		}

		private void _delete_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// Hides the panel and reports any error. The grid was already rebound by CreateRunQuery
			// at the end of _delete_DoWork, and btnDelete keeps its state until SetFormControls next runs.
			this.ctrlProcessing.Visible = false;
			if (e.Error != null)
			{
				MessageHelper.Show(e.Error.Message, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private void _delete_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
		}

		private void _delete_DoWork(object sender, DoWorkEventArgs e)
		{
			// Applied on this worker thread before any work starts.
			ScLookAndFeelHelper.SetLookAndFeel();
			// The selected entries are collected on the UI thread by InitialiseDelete. Each entry
			// is then deleted on its own.
			try
			{
				foreach (WebServiceActivityLog item in (IEnumerable<WebServiceActivityLog>)e.Argument)
				{
					item.Delete();
				}
			}
			finally
			{
				// Re-runs the current criteria so that the grid stops showing the deleted entries.
				this.CreateRunQuery();
			}
		}

		private void _query_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// Re-evaluating the buttons here enables Delete only if the query returned rows.
			this.ctrlProcessing.Visible = false;
			if (e.Error != null)
			{
				MessageHelper.Show(e.Error.Message, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			this.SetFormControls();
		}

		private void _query_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
		}

		private void _query_DoWork(object sender, DoWorkEventArgs e)
		{
			ScLookAndFeelHelper.SetLookAndFeel();
			// Runs on the worker thread; CreateRunQuery marshals the grid binding itself.
			this.CreateRunQuery();
		}
		private void dateTo_EditValueChanged(object sender, EventArgs e)
		{
			this.SetFormControls();
		}

		private void buttonEditMapId_EditValueChanged(object sender, EventArgs e)
		{
			this.SetFormControls();
		}

		private void checkEditShowAll_CheckedChanged(object sender, EventArgs e)
		{
			// Clearing every filter and checking both status boxes makes CreateRunQuery build no
			// where clause, so all entries load. Each change also fires its own handler, and the
			// final SetFormControls disables the editors while Show All is checked.
			this.buttonEditMapId.Text = string.Empty;
			this.buttonEditRequests.Text = string.Empty;
			this.buttonEditUser.Text = string.Empty;
			this.dateTo.Text = string.Empty;
			this.dateFrom.Text = string.Empty;
			this.chkFail.Checked = true;
			this.chkSuccess.Checked = true;
			this.SetFormControls();
		}

		private void buttonEditUser_EditValueChanged(object sender, EventArgs e)
		{
			this.SetFormControls();
		}

		private void buttonEditRequests_EditValueChanged(object sender, EventArgs e)
		{
			this.SetFormControls();
		}

		private void chkSuccess_CheckedChanged(object sender, EventArgs e)
		{
			this.SetFormControls();
		}

		private void chkFail_CheckedChanged(object sender, EventArgs e)
		{
			this.SetFormControls();
		}

		private void buttonEditMapId_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			List<ReturnToTextBoxOption> returnToTextBoxOptions = new List<ReturnToTextBoxOption>()
			{
				new ReturnToTextBoxOption(this.buttonEditMapId, 0)
			};
			List<ColumnOption> columnOptions = new List<ColumnOption>()
			{
				new ColumnOption("Select", "Select", true),
				new ColumnOption("MapId", "MapId", true),
				new ColumnOption("Description", "Description", true)
			};
			// Columns are renamed to match the ColumnOption names and the "MapId" key passed to
			// the lookup. The added Select column defaults to false, so every row starts unticked.
			DataTable dataTable = EntityBase.ReturnSQLResultsAsDataTable(string.Concat("Select MapId, MapDescription from Map", " order by MapId"));
			dataTable.Columns[0].ColumnName = "MapId";
			dataTable.Columns[1].ColumnName = "Description";
			dataTable.Columns.Add("Select");
			dataTable.Columns["Select"].DefaultValue = false;
			using (FormMultiSelectLookup formMultiSelectLookup = new FormMultiSelectLookup(new DataTableLookupOption(dataTable, "Map Lookup", "Maps", returnToTextBoxOptions, columnOptions), "MapId"))
			{
				RoutineHelper.CentreWindowsForm(formMultiSelectLookup, this);
				// The editor's current text is handed to the lookup before it opens.
				// CreateRunQuery reads that text as a comma-separated list.
				formMultiSelectLookup.SelectedItems = this.buttonEditMapId.Text;
				formMultiSelectLookup.ShowDialog();
			}
		}

		private void buttonEditUser_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			List<ReturnToTextBoxOption> returnToTextBoxOptions = new List<ReturnToTextBoxOption>()
			{
				new ReturnToTextBoxOption(this.buttonEditUser, 1)
			};
			List<ColumnOption> columnOptions = new List<ColumnOption>()
			{
				new ColumnOption("Select", "Select", true),
				new ColumnOption("AdUser", "AdUser", true)
			};
			// Every column of the user table comes back, and only the second is renamed to AdUser,
			// the lookup key. That makes the table's column order matter here.
			DataTable dataTable = EntityBase.ReturnSQLResultsAsDataTable("Select * from [User]");
			dataTable.Columns[1].ColumnName = "AdUser";
			dataTable.Columns.Add("Select");
			dataTable.Columns["Select"].DefaultValue = false;
			using (FormMultiSelectLookup formMultiSelectLookup = new FormMultiSelectLookup(new DataTableLookupOption(dataTable, "User Lookup", "Users", returnToTextBoxOptions, columnOptions), "AdUser"))
			{
				RoutineHelper.CentreWindowsForm(formMultiSelectLookup, this);
				formMultiSelectLookup.SelectedItems = this.buttonEditUser.Text;
				formMultiSelectLookup.ShowDialog();
			}
		}

		private void buttonEditRequests_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			List<ReturnToTextBoxOption> returnToTextBoxOptions = new List<ReturnToTextBoxOption>()
			{
				new ReturnToTextBoxOption(this.buttonEditRequests, 1)
			};
			List<ColumnOption> columnOptions = new List<ColumnOption>()
			{
				new ColumnOption("Select", "Select", true),
				new ColumnOption("Request", "Request", true)
			};
			// Request names come from this fixed list, not from a query, so a new request name
			// must be added here to be selectable. Every row starts unticked.
			DataTable dataTable = new DataTable();
			dataTable.Columns.Add("Select");
			dataTable.Columns.Add("Request");
			dataTable.Columns["Select"].DefaultValue = false;
			dataTable.Rows.Add(new object[]
			{
				false,
				"GetData"
			});
			dataTable.Rows.Add(new object[]
			{
				false,
				"GetExtenderMapList"
			});
			dataTable.Rows.Add(new object[]
			{
				false,
				"GetMapColumns"
			});
			dataTable.Rows.Add(new object[]
			{
				false,
				"GetMapList"
			});
			dataTable.Rows.Add(new object[]
			{
				false,
				"GetSmartListMapList"
			});
			dataTable.Rows.Add(new object[]
			{
				false,
				"RunMap"
			});
			dataTable.Rows.Add(new object[]
			{
				false,
				"RunMapCrmRealTime"
			});
			dataTable.Rows.Add(new object[]
			{
				false,
				"RunMapDataTable"
			});
			dataTable.Rows.Add(new object[]
			{
				false,
				"RunMapDataTableWithErrors"
			});
			dataTable.Rows.Add(new object[]
			{
				false,
				"RunMapGpRealtime"
			});
			dataTable.Rows.Add(new object[]
			{
				false,
				"RunMapInfoPath"
			});
			dataTable.Rows.Add(new object[]
			{
				false,
				"RunMapSalesForceRealTime"
			});
			dataTable.Rows.Add(new object[]
			{
				false,
				"RunMapXml"
			});
			dataTable.Rows.Add(new object[]
			{
				false,
				"SaveProcessErrors"
			});
			using (FormMultiSelectLookup formMultiSelectLookup = new FormMultiSelectLookup(new DataTableLookupOption(dataTable, "Request Lookup", "Request", returnToTextBoxOptions, columnOptions), "Request"))
			{
				RoutineHelper.CentreWindowsForm(formMultiSelectLookup, this);
				formMultiSelectLookup.SelectedItems = this.buttonEditRequests.Text;
				formMultiSelectLookup.ShowDialog();
			}
		}

		private void CreateRunQuery()
		{
			// query holds the entity name and criteria collects conditions. Each condition starts
			// with "where" while criteria is empty and with "and" after that, so any combination
			// yields one where.
			StringBuilder query = new StringBuilder();
			StringBuilder criteria = new StringBuilder();
			query.AppendFormat("from WebServiceActivityLog ", new object[0]);
			if (this.dateFrom.Text != string.Empty)
			{
				if (this.dateTo.Text != string.Empty)
				{
					// DATEADD(dd, 0, DATEDIFF(dd, 0, ActivityDate)) strips the time of day, so
					// both bounds are whole days and inclusive: a From of day 1 and a To of day 3
					// include an entry at 23:59 on day 3. SQL Server reads yyyyMMdd the same under
					// any language setting.
					criteria.AppendFormat("where (DATEADD(dd, 0, DATEDIFF(dd, 0, ActivityDate)) >= convert(datetime,'{0}') and DATEADD(dd, 0, DATEDIFF(dd, 0, ActivityDate)) <= convert(datetime,'{1}'))", this.dateFrom.DateTime.ToString("yyyyMMdd"), this.dateTo.DateTime.ToString("yyyyMMdd"));
				}
				else
				{
					// With only From set, entries match exactly that one day.
					criteria.AppendFormat(" where DATEADD(dd, 0, DATEDIFF(dd, 0, ActivityDate)) = convert(datetime,'{0}')", this.dateFrom.DateTime.ToString("yyyyMMdd"));
				}
			}
			if (!string.IsNullOrEmpty(this.buttonEditMapId.Text))
			{
				// Doubles single quotes, then turns each comma into quote-comma-quote. For
				// example, text A1,B'2 gives MapId IN ('A1','B''2'). Spaces after commas stay part
				// of each value.
				string mapIds = this.buttonEditMapId.Text.Replace("'", "''").Replace(",", "','");
				criteria.AppendFormat(" {0} MapId IN ('{1}')", (criteria.Length == 0 ? "where" : "and"), mapIds);
			}
			if (!string.IsNullOrEmpty(this.buttonEditRequests.Text))
			{
				string requests = this.buttonEditRequests.Text.Replace("'", "''").Replace(",", "','");
				// Same list conversion as for map ids, applied to RequestName.
				criteria.AppendFormat(" {0} RequestName IN ('{1}')", (criteria.Length > 0 ? "and" : "where"), requests);
			}
			// A condition is added unless both boxes are checked. Successful alone gives
			// Successful = 1, and Failed alone gives Successful = 0. Neither checked also gives
			// Successful = 0.
			if (!this.chkSuccess.Checked || !this.chkFail.Checked)
			{
				criteria.AppendFormat((this.chkSuccess.Checked ? " {0} Successful = 1" : " {0} Successful = 0"), (criteria.Length == 0 ? "where" : "and"));
			}
			if (!string.IsNullOrEmpty(this.buttonEditUser.Text))
			{
				string users = this.buttonEditUser.Text.Replace("'", "''").Replace(",", "','");
				criteria.AppendFormat(" {0} UserName IN ('{1}')", (criteria.Length == 0 ? "where" : "and"), users);
			}
			query.AppendFormat("{0}", criteria);
			// The result is cast to IList; in both paths this runs on the worker thread.
			this._logs = (IList<WebServiceActivityLog>)EntityBase.GetByQuery<WebServiceActivityLog>(query.ToString());
			// Invoke blocks this worker until SetSource has finished on the UI thread, so the grid
			// is bound before RunWorkerCompleted runs.
			this.gridControl1.Invoke(new FormActivityLog.SetDataSource(this.SetSource));
		}

		private void SetGridColumns()
		{
			// Columns are rebuilt from scratch on every bind, giving six read-only columns in
			// VisibleIndex order.
			this.gridView1.Columns.Clear();
			GridColumn successfulColumn = new GridColumn()
			{
				FieldName = "Successful",
				Caption = "Successful",
				Name = "Successful",
				VisibleIndex = 0,
				MinWidth = 80
			};
			successfulColumn.OptionsColumn.AllowEdit = false;
			successfulColumn.AppearanceHeader.Options.UseTextOptions = true;
			successfulColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
			successfulColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
			this.gridView1.Columns.Add(successfulColumn);
			GridColumn dateColumn = new GridColumn()
			{
				FieldName = "ActivityDate",
				Caption = "Date",
				Name = "ActivityDate",
				VisibleIndex = 1,
				MinWidth = 80
			};
			dateColumn.OptionsColumn.AllowEdit = false;
			dateColumn.DisplayFormat.FormatType = FormatType.DateTime;
			// "F" shows the current culture's full date and long time.
			dateColumn.DisplayFormat.FormatString = "F";
			this.gridView1.Columns.Add(dateColumn);
			GridColumn mapIdColumn = new GridColumn()
			{
				FieldName = "MapId",
				Caption = "Map Id",
				Name = "MapId",
				VisibleIndex = 2
			};
			mapIdColumn.OptionsColumn.AllowEdit = false;
			this.gridView1.Columns.Add(mapIdColumn);
			GridColumn requestColumn = new GridColumn()
			{
				FieldName = "RequestName",
				Caption = "Request",
				Name = "RequestName",
				VisibleIndex = 3
			};
			requestColumn.OptionsColumn.AllowEdit = false;
			requestColumn.MinWidth = 80;
			this.gridView1.Columns.Add(requestColumn);
			GridColumn userColumn = new GridColumn()
			{
				FieldName = "UserName",
				Caption = "User",
				Name = "UserName",
				VisibleIndex = 4,
				MinWidth = 80
			};
			userColumn.OptionsColumn.AllowEdit = false;
			this.gridView1.Columns.Add(userColumn);
			GridColumn errorColumn = new GridColumn()
			{
				FieldName = "ErrorMessage",
				Caption = "Error",
				Name = "ErrorMessage",
				VisibleIndex = 5,
				MinWidth = 80
			};
			errorColumn.OptionsColumn.AllowEdit = false;
			this.gridView1.Columns.Add(errorColumn);
			// Best fit measures the rows bound at this point.
			this.gridView1.BestFitColumns();
			// Footer under Successful shows the row count, for example "Count=42" for 42 entries.
			GridColumnSummaryItem gridColumnSummaryItem = new GridColumnSummaryItem(SummaryItemType.Count, "Successful", "Count={0}");
			this.gridView1.Columns["Successful"].Summary.Add(gridColumnSummaryItem);
			this.gridView1.Appearance.FooterPanel.Options.UseTextOptions = true;
			this.gridView1.Appearance.FooterPanel.TextOptions.HAlignment = HorzAlignment.Near;
		}

		public void SetSource()
		{
			// Binding first lets BestFitColumns in SetGridColumns size the columns to the loaded
			// rows.
			this.gridControl1.DataSource = this._logs;
			this.SetGridColumns();
		}

		private void InitialiseQuery()
		{
			// Centres the panel horizontally only, and Top keeps its designer value. For example,
			// a form width of 900 and a panel width of 324 give Left = 450 - 162 = 288.
			int formCentre = base.Width / 2;
			int panelCentre = this.ctrlProcessing.Width / 2;
			this.ctrlProcessing.Left = formCentre - panelCentre;
			this.ctrlProcessing.Text = "Loading logs";
			this.ctrlProcessing.Visible = true;
			// A fresh worker is made for each run, so only the query handlers attached below fire
			// and not those of an earlier delete.
			if (this._worker != null)
			{
				this._worker.Dispose();
				this._worker = null;
			}
			this._worker = new BackgroundWorker()
			{
				WorkerReportsProgress = true,
				WorkerSupportsCancellation = true
			};
			this._worker.DoWork += new DoWorkEventHandler(this._query_DoWork);
			this._worker.ProgressChanged += new ProgressChangedEventHandler(this._query_ProgressChanged);
			this._worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this._query_RunWorkerCompleted);
			this._worker.RunWorkerAsync();
		}
		private void InitialiseDelete()
		{
			// Mirrors InitialiseQuery with the delete handlers and caption. Both methods write
			// _worker, so _progress follows whichever one started last.
			int formCentre = base.Width / 2;
			int panelCentre = this.ctrlProcessing.Width / 2;
			this.ctrlProcessing.Left = formCentre - panelCentre;
			this.ctrlProcessing.Text = "Deleting logs";
			this.ctrlProcessing.Visible = true;
			if (this._worker != null)
			{
				this._worker.Dispose();
				this._worker = null;
			}
			this._worker = new BackgroundWorker()
			{
				WorkerReportsProgress = true,
				WorkerSupportsCancellation = true
			};
			this._worker.DoWork += new DoWorkEventHandler(this._delete_DoWork);
			this._worker.ProgressChanged += new ProgressChangedEventHandler(this._delete_ProgressChanged);
			this._worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this._delete_RunWorkerCompleted);
			// Maps each selected row handle to its row object; OfType keeps only
			// WebServiceActivityLog instances and drops nulls or other row objects.
			this._worker.RunWorkerAsync(this.gridView1.GetSelectedRows().Select<int, object>((int rowId) => this.gridView1.GetRow(rowId)).OfType<WebServiceActivityLog>().ToList());
		}

		private void InitialiseProgress()
		{
			// Same replace-and-restart pattern as _worker; this one polls _worker rather than
			// doing work of its own.
			if (this._progress != null)
			{
				this._progress.Dispose();
				this._progress = null;
			}
			this._progress = new BackgroundWorker()
			{
				WorkerReportsProgress = true,
				WorkerSupportsCancellation = true
			};
			this._progress.DoWork += new DoWorkEventHandler(this._progress_DoWork);
			this._progress.ProgressChanged += new ProgressChangedEventHandler(this._progress_ProgressChanged);
			this._progress.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this._progress_RunWorkerCompleted);
			this._progress.RunWorkerAsync();
		}

		private void SetFormControls()
		{
			// Chained assignment: all seven filter editors are enabled exactly when Show All is
			// unchecked.
			this.buttonEditUser.Enabled = this.buttonEditMapId.Enabled = (this.buttonEditRequests.Enabled = (this.chkFail.Enabled = (this.chkSuccess.Enabled = (this.dateTo.Enabled = (this.dateFrom.Enabled = !this.checkEditShowAll.Checked)))));
			DevExpress.XtraBars.BarItem barItem = this.btnQuery;
			bool noDateFrom = string.IsNullOrEmpty(this.dateFrom.Text);
			bool noDateTo = string.IsNullOrEmpty(this.dateTo.Text);
			bool noMapId = string.IsNullOrEmpty(this.buttonEditMapId.Text);
			bool noRequests = string.IsNullOrEmpty(this.buttonEditRequests.Text);
			bool noUser = string.IsNullOrEmpty(this.buttonEditUser.Text);
			// Refresh is enabled by a complete date range, Show All, any list text, or either
			// status box. Both boxes start checked, so it turns off only when both are unchecked
			// and nothing else is set.
			barItem.Enabled = !noDateFrom && !noDateTo || this.checkEditShowAll.Checked || !noMapId || !noRequests || !noUser || this.chkSuccess.Checked || this.chkFail.Checked;
			// Delete needs at least one row in the grid.
			this.btnDelete.Enabled = this.gridView1.RowCount > 0;
		}

		private bool ValidateCriteria()
		{
			// Rejects only a From later than To, and only when To has text. For example, From day
			// 5 and To day 3 is refused, while equal days pass.
			if (!string.IsNullOrEmpty(this.dateTo.Text) && this.dateFrom.DateTime > this.dateTo.DateTime)
			{
				MessageHelper.Show("Date Range is not valid.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			return true;
		}

		protected override void Dispose(bool disposing)
		{
			// components owns designer components such as barManager1 and imageCollection1.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout: a toolbar with OK, Refresh and Delete Selected using images by index,
		/// and a multi-select grid with a footer in the bottom row of a nine-column table. dateTo
		/// starts disabled and both status boxes start checked. ctrlProcessing is added to Controls
		/// before the table, so it sits above the grid when shown.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FormActivityLog));
			this.marqueeProgressBarControl1 = new MarqueeProgressBarControl();
			this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
			this.bar1 = new DevExpress.XtraBars.Bar();
			this.btnOK = new DevExpress.XtraBars.BarButtonItem();
			this.btnQuery = new DevExpress.XtraBars.BarButtonItem();
			this.btnDelete = new DevExpress.XtraBars.BarButtonItem();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
			this.ctrlProcessing = new DevExpress.XtraEditors.GroupControl();
			this.tableLayoutPanel1 = new TableLayoutPanel();
			this.gridControl1 = new DevExpress.XtraGrid.GridControl();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
			this.buttonEditUser = new DevExpress.XtraEditors.ButtonEdit();
			this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
			this.buttonEditMapId = new DevExpress.XtraEditors.ButtonEdit();
			this.dateTo = new DevExpress.XtraEditors.DateEdit();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this.dateFrom = new DevExpress.XtraEditors.DateEdit();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.checkEditShowAll = new DevExpress.XtraEditors.CheckEdit();
			this.chkFail = new DevExpress.XtraEditors.CheckEdit();
			this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
			this.chkSuccess = new DevExpress.XtraEditors.CheckEdit();
			this.buttonEditRequests = new DevExpress.XtraEditors.ButtonEdit();
			this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
			this.marqueeProgressBarControl1.Properties.BeginInit();
			this.barManager1.BeginInit();
			this.imageCollection1.BeginInit();
			this.ctrlProcessing.BeginInit();
			this.ctrlProcessing.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.gridControl1.BeginInit();
			this.gridView1.BeginInit();
			this.buttonEditUser.Properties.BeginInit();
			this.buttonEditMapId.Properties.BeginInit();
			this.dateTo.Properties.CalendarTimeProperties.BeginInit();
			this.dateTo.Properties.BeginInit();
			this.dateFrom.Properties.CalendarTimeProperties.BeginInit();
			this.dateFrom.Properties.BeginInit();
			this.checkEditShowAll.Properties.BeginInit();
			this.chkFail.Properties.BeginInit();
			this.chkSuccess.Properties.BeginInit();
			this.buttonEditRequests.Properties.BeginInit();
			base.SuspendLayout();
			this.marqueeProgressBarControl1.EditValue = 0;
			this.marqueeProgressBarControl1.Location = new System.Drawing.Point(27, 38);
			this.marqueeProgressBarControl1.MenuManager = this.barManager1;
			this.marqueeProgressBarControl1.Name = "marqueeProgressBarControl1";
			this.marqueeProgressBarControl1.Size = new System.Drawing.Size(270, 18);
			this.marqueeProgressBarControl1.TabIndex = 0;
			this.barManager1.AllowCustomization = false;
			this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] { this.bar1 });
			this.barManager1.DockControls.Add(this.barDockControlTop);
			this.barManager1.DockControls.Add(this.barDockControlBottom);
			this.barManager1.DockControls.Add(this.barDockControlLeft);
			this.barManager1.DockControls.Add(this.barDockControlRight);
			this.barManager1.Form = this;
			this.barManager1.Images = this.imageCollection1;
			this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] { this.btnOK, this.btnQuery, this.btnDelete });
			this.barManager1.MaxItemId = 6;
			this.bar1.BarName = "Tools";
			this.bar1.DockCol = 0;
			this.bar1.DockRow = 0;
			this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(this.btnOK), new DevExpress.XtraBars.LinkPersistInfo(this.btnQuery, true), new DevExpress.XtraBars.LinkPersistInfo(this.btnDelete, true) });
			this.bar1.OptionsBar.AllowQuickCustomization = false;
			this.bar1.OptionsBar.DrawDragBorder = false;
			this.bar1.OptionsBar.UseWholeRow = true;
			this.bar1.Text = "Tools";
			this.btnOK.Caption = "OK";
			this.btnOK.Id = 0;
			this.btnOK.ImageIndex = 0;
			this.btnOK.Name = "btnOK";
			this.btnOK.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
			this.btnOK.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnOK_ItemClick);
			this.btnQuery.Caption = "Refresh";
			this.btnQuery.Id = 3;
			this.btnQuery.ImageIndex = 3;
			this.btnQuery.Name = "btnQuery";
			this.btnQuery.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
			this.btnQuery.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnQuery_ItemClick);
			this.btnDelete.Caption = "Delete Selected";
			this.btnDelete.Id = 4;
			this.btnDelete.ImageIndex = 4;
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
			this.btnDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDelete_ItemClick);
			this.barDockControlTop.CausesValidation = false;
			this.barDockControlTop.Dock = DockStyle.Top;
			this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
			this.barDockControlTop.Size = new System.Drawing.Size(884, 31);
			this.barDockControlBottom.CausesValidation = false;
			this.barDockControlBottom.Dock = DockStyle.Bottom;
			this.barDockControlBottom.Location = new System.Drawing.Point(0, 562);
			this.barDockControlBottom.Size = new System.Drawing.Size(884, 0);
			this.barDockControlLeft.CausesValidation = false;
			this.barDockControlLeft.Dock = DockStyle.Left;
			this.barDockControlLeft.Location = new System.Drawing.Point(0, 31);
			this.barDockControlLeft.Size = new System.Drawing.Size(0, 531);
			this.barDockControlRight.CausesValidation = false;
			this.barDockControlRight.Dock = DockStyle.Right;
			this.barDockControlRight.Location = new System.Drawing.Point(884, 31);
			this.barDockControlRight.Size = new System.Drawing.Size(0, 531);
			this.imageCollection1.ImageStream = (DevExpress.Utils.ImageCollectionStreamer)componentResourceManager.GetObject("imageCollection1.ImageStream");
			this.imageCollection1.Images.SetKeyName(0, "16_succeeded.png");
			this.imageCollection1.Images.SetKeyName(1, "clear1.gif");
			this.imageCollection1.Images.SetKeyName(2, "SecurityLockCheck16.png");
			this.imageCollection1.Images.SetKeyName(3, "Toolbar_Refresh.gif");
			this.imageCollection1.Images.SetKeyName(4, "16_l_remove.gif");
			this.imageCollection1.Images.SetKeyName(5, "system_run.png");
			this.ctrlProcessing.AppearanceCaption.Options.UseTextOptions = true;
			this.ctrlProcessing.AppearanceCaption.TextOptions.HAlignment = HorzAlignment.Center;
			this.ctrlProcessing.Controls.Add(this.marqueeProgressBarControl1);
			this.ctrlProcessing.Location = new System.Drawing.Point(265, 191);
			this.ctrlProcessing.Name = "ctrlProcessing";
			this.ctrlProcessing.Size = new System.Drawing.Size(324, 79);
			this.ctrlProcessing.TabIndex = 12;
			this.ctrlProcessing.Text = "Loading Logs";
			this.ctrlProcessing.Visible = false;
			this.tableLayoutPanel1.ColumnCount = 9;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Percent, 100f));
			this.tableLayoutPanel1.Controls.Add(this.gridControl1, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.labelControl7, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.buttonEditUser, 1, 2);
			this.tableLayoutPanel1.Controls.Add(this.labelControl6, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.buttonEditMapId, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.dateTo, 6, 1);
			this.tableLayoutPanel1.Controls.Add(this.labelControl3, 5, 1);
			this.tableLayoutPanel1.Controls.Add(this.dateFrom, 4, 1);
			this.tableLayoutPanel1.Controls.Add(this.labelControl2, 3, 1);
			this.tableLayoutPanel1.Controls.Add(this.labelControl1, 2, 1);
			this.tableLayoutPanel1.Controls.Add(this.checkEditShowAll, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.chkFail, 6, 0);
			this.tableLayoutPanel1.Controls.Add(this.labelControl4, 2, 2);
			this.tableLayoutPanel1.Controls.Add(this.chkSuccess, 4, 0);
			this.tableLayoutPanel1.Controls.Add(this.buttonEditRequests, 4, 2);
			this.tableLayoutPanel1.Controls.Add(this.labelControl5, 2, 0);
			this.tableLayoutPanel1.Dock = DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 31);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 4;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(SizeType.Percent, 100f));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(SizeType.Absolute, 20f));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(884, 531);
			this.tableLayoutPanel1.TabIndex = 19;
			this.tableLayoutPanel1.SetColumnSpan(this.gridControl1, 9);
			this.gridControl1.Dock = DockStyle.Fill;
			this.gridControl1.Location = new System.Drawing.Point(3, 81);
			this.gridControl1.MainView = this.gridView1;
			this.gridControl1.Name = "gridControl1";
			this.gridControl1.Size = new System.Drawing.Size(878, 447);
			this.gridControl1.TabIndex = 11;
			this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridView1 });
			this.gridView1.GridControl = this.gridControl1;
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsSelection.MultiSelect = true;
			this.gridView1.OptionsView.ShowFooter = true;
			this.labelControl7.AutoSizeMode = LabelAutoSizeMode.Vertical;
			this.labelControl7.Location = new System.Drawing.Point(3, 29);
			this.labelControl7.Name = "labelControl7";
			this.labelControl7.Size = new System.Drawing.Size(92, 20);
			this.labelControl7.TabIndex = 12;
			this.labelControl7.Text = "Map Id";
			this.buttonEditUser.Location = new System.Drawing.Point(101, 55);
			this.buttonEditUser.MenuManager = this.barManager1;
			this.buttonEditUser.Name = "buttonEditUser";
			this.buttonEditUser.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			this.buttonEditUser.Size = new System.Drawing.Size(259, 20);
			this.buttonEditUser.TabIndex = 21;
			this.buttonEditUser.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditUser_ButtonClick);
			this.buttonEditUser.EditValueChanged += new System.EventHandler(this.buttonEditUser_EditValueChanged);
			this.labelControl6.AutoSizeMode = LabelAutoSizeMode.Vertical;
			this.labelControl6.Location = new System.Drawing.Point(3, 55);
			this.labelControl6.Name = "labelControl6";
			this.labelControl6.Size = new System.Drawing.Size(92, 20);
			this.labelControl6.TabIndex = 10;
			this.labelControl6.Text = "User";
			this.buttonEditMapId.Location = new System.Drawing.Point(101, 29);
			this.buttonEditMapId.MenuManager = this.barManager1;
			this.buttonEditMapId.Name = "buttonEditMapId";
			this.buttonEditMapId.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			this.buttonEditMapId.Size = new System.Drawing.Size(259, 20);
			this.buttonEditMapId.TabIndex = 19;
			this.buttonEditMapId.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditMapId_ButtonClick);
			this.buttonEditMapId.EditValueChanged += new System.EventHandler(this.buttonEditMapId_EditValueChanged);
			this.dateTo.EditValue = null;
			this.dateTo.Enabled = false;
			this.dateTo.Location = new System.Drawing.Point(709, 29);
			this.dateTo.MenuManager = this.barManager1;
			this.dateTo.Name = "dateTo";
			this.dateTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(ButtonPredefines.Combo) });
			this.dateTo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			this.dateTo.Size = new System.Drawing.Size(126, 20);
			this.dateTo.TabIndex = 1;
			this.dateTo.EditValueChanged += new System.EventHandler(this.dateTo_EditValueChanged);
			this.labelControl3.AutoSizeMode = LabelAutoSizeMode.Vertical;
			this.labelControl3.Location = new System.Drawing.Point(648, 29);
			this.labelControl3.Name = "labelControl3";
			this.labelControl3.Size = new System.Drawing.Size(55, 20);
			this.labelControl3.TabIndex = 4;
			this.labelControl3.Text = "To";
			this.dateFrom.EditValue = null;
			this.dateFrom.Location = new System.Drawing.Point(516, 29);
			this.dateFrom.MenuManager = this.barManager1;
			this.dateFrom.Name = "dateFrom";
			this.dateFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(ButtonPredefines.Combo) });
			this.dateFrom.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			this.dateFrom.Size = new System.Drawing.Size(126, 20);
			this.dateFrom.TabIndex = 0;
			this.dateFrom.EditValueChanged += new System.EventHandler(this.dateFrom_EditValueChanged);
			this.labelControl2.AutoSizeMode = LabelAutoSizeMode.Vertical;
			this.labelControl2.Location = new System.Drawing.Point(464, 29);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(46, 20);
			this.labelControl2.TabIndex = 3;
			this.labelControl2.Text = "From";
			this.labelControl1.AllowHtmlTextInToolTip = DevExpress.Utils.DefaultBoolean.False;
			this.labelControl1.AutoSizeMode = LabelAutoSizeMode.Vertical;
			this.labelControl1.Location = new System.Drawing.Point(366, 29);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(92, 20);
			this.labelControl1.TabIndex = 18;
			this.labelControl1.Text = "Log Date";
			this.tableLayoutPanel1.SetColumnSpan(this.checkEditShowAll, 2);
			this.checkEditShowAll.Location = new System.Drawing.Point(3, 3);
			this.checkEditShowAll.MenuManager = this.barManager1;
			this.checkEditShowAll.Name = "checkEditShowAll";
			this.checkEditShowAll.Properties.Caption = "Show All";
			this.checkEditShowAll.Properties.GlyphAlignment = HorzAlignment.Near;
			this.checkEditShowAll.Size = new System.Drawing.Size(114, 19);
			this.checkEditShowAll.TabIndex = 17;
			this.checkEditShowAll.CheckedChanged += new System.EventHandler(this.checkEditShowAll_CheckedChanged);
			this.chkFail.EditValue = true;
			this.chkFail.Location = new System.Drawing.Point(709, 3);
			this.chkFail.MenuManager = this.barManager1;
			this.chkFail.Name = "chkFail";
			this.chkFail.Properties.Caption = "Failed";
			this.chkFail.Properties.GlyphAlignment = HorzAlignment.Near;
			this.chkFail.Size = new System.Drawing.Size(126, 19);
			this.chkFail.TabIndex = 16;
			this.chkFail.CheckedChanged += new System.EventHandler(this.chkFail_CheckedChanged);
			this.labelControl4.AutoSizeMode = LabelAutoSizeMode.Vertical;
			this.tableLayoutPanel1.SetColumnSpan(this.labelControl4, 2);
			this.labelControl4.Location = new System.Drawing.Point(366, 55);
			this.labelControl4.Name = "labelControl4";
			this.labelControl4.Size = new System.Drawing.Size(144, 20);
			this.labelControl4.TabIndex = 5;
			this.labelControl4.Text = "Request Method(s)";
			this.chkSuccess.EditValue = true;
			this.chkSuccess.Location = new System.Drawing.Point(516, 3);
			this.chkSuccess.MenuManager = this.barManager1;
			this.chkSuccess.Name = "chkSuccess";
			this.chkSuccess.Properties.Caption = "Successful";
			this.chkSuccess.Properties.GlyphAlignment = HorzAlignment.Near;
			this.chkSuccess.Size = new System.Drawing.Size(98, 19);
			this.chkSuccess.TabIndex = 15;
			this.chkSuccess.CheckedChanged += new System.EventHandler(this.chkSuccess_CheckedChanged);
			this.tableLayoutPanel1.SetColumnSpan(this.buttonEditRequests, 3);
			this.buttonEditRequests.Location = new System.Drawing.Point(516, 55);
			this.buttonEditRequests.MenuManager = this.barManager1;
			this.buttonEditRequests.Name = "buttonEditRequests";
			this.buttonEditRequests.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			this.buttonEditRequests.Size = new System.Drawing.Size(319, 20);
			this.buttonEditRequests.TabIndex = 20;
			this.buttonEditRequests.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditRequests_ButtonClick);
			this.buttonEditRequests.EditValueChanged += new System.EventHandler(this.buttonEditRequests_EditValueChanged);
			this.labelControl5.AutoSizeMode = LabelAutoSizeMode.Vertical;
			this.labelControl5.Location = new System.Drawing.Point(366, 3);
			this.labelControl5.Name = "labelControl5";
			this.labelControl5.Size = new System.Drawing.Size(92, 20);
			this.labelControl5.TabIndex = 14;
			this.labelControl5.Text = "Status";
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(884, 562);
			base.Controls.Add(this.ctrlProcessing);
			base.Controls.Add(this.tableLayoutPanel1);
			base.Controls.Add(this.barDockControlLeft);
			base.Controls.Add(this.barDockControlRight);
			base.Controls.Add(this.barDockControlBottom);
			base.Controls.Add(this.barDockControlTop);
			this.HelpContextKey = 100071;
			base.MinimumSize = new System.Drawing.Size(900, 600);
			base.Name = "FormActivityLog";
			this.Text = "View PelroTec Web Service Activity Logs";
			base.Load += new System.EventHandler(this.FormActivityLog_Load);
			this.marqueeProgressBarControl1.Properties.EndInit();
			this.barManager1.EndInit();
			this.imageCollection1.EndInit();
			this.ctrlProcessing.EndInit();
			this.ctrlProcessing.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.gridControl1.EndInit();
			this.gridView1.EndInit();
			this.buttonEditUser.Properties.EndInit();
			this.buttonEditMapId.Properties.EndInit();
			this.dateTo.Properties.CalendarTimeProperties.EndInit();
			this.dateTo.Properties.EndInit();
			this.dateFrom.Properties.CalendarTimeProperties.EndInit();
			this.dateFrom.Properties.EndInit();
			this.checkEditShowAll.Properties.EndInit();
			this.chkFail.Properties.EndInit();
			this.chkSuccess.Properties.EndInit();
			this.buttonEditRequests.Properties.EndInit();
			base.ResumeLayout(false);
		}
	}
}
