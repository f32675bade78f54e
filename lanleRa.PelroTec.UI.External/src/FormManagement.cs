/*
 * Builds a management dashboard from several separate queries and binds each result to its own
 * grid, tree or chart. LoadForm first restores the user's saved dock layout and then refills every
 * panel; refresh, reset-to-default and closing map-setup or process-error windows go back through
 * the same builders. _maplist is shared: BuildMapRunGrid fills it and PopulateChart counts from
 * it. A right-click on a server node stores its hit info and sets the popup caption, and the popup
 * item starts a background worker that starts or stops that machine's service and saves the
 * server's active flag. Dock layouts are stored as XML in the user's form options under the
 * "dockManagerManagementWindow" identifier.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using lanleRa.PelroTec.Engine;
using MapRunType = lanleRa.PelroTec.Engine.Map.MapRunType;


// ReSharper disable once CheckNamespace
namespace lanleRa.PelroTec.UI.External
{
	/// <summary>
	/// Management Center window
	/// </summary>
	public class FormManagement : PelroTecXtraForm
	{
		#region Fields
		/// <summary>
		/// The popup item's caption also records which action it will perform.
		/// barButtonItemActivate_ItemClick compares the caption with this constant to decide
		/// between starting and stopping, so the two constants and the captions set in
		/// treeListServers_MouseClick must stay identical.
		/// </summary>
		private const string BUTTON_CAPTION_ACTIVATE = "Activate";
		private const string BUTTON_CAPTION_DEACTIVATE = "Deactivate";
		/// <summary>
		/// Used to format dates that are written into SQL text as literals, and to format the
		/// map-run lower bound before it is passed to BuildMapRunGrid.
		/// </summary>
		private const string DATETIME_FORMAT = "yyyy-MM-dd HH:mm:ss";
		/// <summary>
		/// Set on the UI thread just before InitializeWorker starts the worker, which gets it as its
		/// argument: true means start the service, false means stop it.
		/// </summary>
		private bool _activate;
		private ManagementSetting _managementSetting;
		/// <summary>
		/// Holds the row that was double-clicked in the map-runs grid. EditMap reads it, and when
		/// it is null EditMap only shows a message.
		/// </summary>
		private MapList _selectedMap;
		/// <summary>
		/// Kept in step with the focused error row by FocusedRowChanged and overwritten on a
		/// double-click. OpenProcessErrors returns at once while it is null.
		/// </summary>
		private ProcessErrors _selectedProcessError;
		/// <summary>
		/// Read when a header of the pending-schedules grid is double-clicked. BindPendingGrid
		/// clears it when the schedule query returns no rows.
		/// </summary>
		private ScheduleMaster _selectedSchedule;
		/// <summary>
		/// Holds the server the next background worker acts on; the worker gets it as its argument.
		/// It is taken from the Tag of the right-clicked tree node and saved after the service call.
		/// </summary>
		private ScheduleServer _selectedServer;
		/// <summary>
		/// Holds the hit info of the last right-click on the servers tree that had a node. The
		/// popup's item click reads Node from it, so it must be set before the popup can act.
		/// </summary>
		private DevExpress.XtraTreeList.TreeListHitInfo _treeListHitInfo;
		/// <summary>
		/// Holds the last layout XML that was either restored in LoadForm or serialized by one of
		/// the save methods.
		/// </summary>
		private string _xmlLayout;
		/// <summary>
		/// Holds the rows from the last map-run query. Each BuildMapRunGrid call replaces it with a
		/// new list, which becomes both the grid's data source and the input PopulateChart counts.
		/// </summary>
		private List<MapList> _maplist;
		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraBars.Docking.DockManager dockManagerManagementWindow;
		private DevExpress.XtraBars.Docking.DockPanel dockPanelProcessErrors;
		private DevExpress.XtraBars.Docking.ControlContainer dockPanel1_Container;
		private DevExpress.XtraBars.Docking.DockPanel dockPanelScheduleServers;
		private DevExpress.XtraBars.Docking.ControlContainer dockPanel4_Container;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.Bar bar2;
		private DevExpress.XtraBars.Docking2010.DocumentManager documentManager1;
		private DevExpress.XtraBars.BarSubItem barSubItem1;
		private DevExpress.XtraBars.BarCheckItem iRecentProcessErrors;
		private DevExpress.XtraBars.BarCheckItem iRecentLogins;
		private DevExpress.XtraBars.BarCheckItem iScheduleServers;
		private System.Windows.Forms.ImageList imageList1;
		private DevExpress.XtraBars.Docking.DockPanel dockPanelPendingScheduledMaps;
		private DevExpress.XtraBars.Docking.ControlContainer controlContainer2;
		private DevExpress.XtraGrid.GridControl gridPendingMaps;
		private DevExpress.XtraGrid.Views.Grid.GridView dgvScheduleMaster;
		private DevExpress.XtraBars.Docking2010.Views.Tabbed.Document document1;
		private DevExpress.XtraBars.Docking2010.Views.Tabbed.DocumentGroup documentGroup1;
		private DevExpress.XtraGrid.GridControl gridControl;
		/// <summary>
		/// The process-errors view uses the custom FocusFindGridView type, because BindErrorGrid
		/// calls its FocusFindEdit method after binding.
		/// </summary>
		private FocusFindGridView gridViewProcessErrors;
		private DevExpress.XtraTreeList.TreeList treeListServers;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
		private DevExpress.XtraBars.BarDockControl barDockControl3;
		private DevExpress.XtraBars.BarDockControl barDockControl4;
		private DevExpress.XtraBars.BarDockControl barDockControl2;
		private DevExpress.XtraBars.BarDockControl barDockControl1;
		private DevExpress.XtraBars.BarManager barManager2;
		private DevExpress.XtraBars.BarButtonItem barButtonItemActivate;
		private DevExpress.XtraBars.PopupMenu popupMenu1;
		/// <summary>
		/// The designer creates and wires this worker, but InitializeWorker assigns a new instance,
		/// with its own handlers, on every activate or deactivate.
		/// </summary>
		private System.ComponentModel.BackgroundWorker backgroundWorker;
		private DevExpress.XtraBars.BarButtonItem barButtonItemSettings;
		private DevExpress.XtraBars.Docking2010.Views.Tabbed.DocumentGroup documentGroup2;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private DevExpress.XtraGrid.GridControl gridMapRuns;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewMapRuns;
		private DevExpress.XtraCharts.ChartControl chartControl;
		private DevExpress.XtraBars.Docking.DockPanel dockPanel3;
		private DevExpress.XtraBars.Docking.ControlContainer controlContainer3;
		private DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView tabbedView1;
		private DevExpress.XtraBars.Docking2010.Views.Tabbed.Document document2;
		private DevExpress.XtraBars.Docking2010.Views.Tabbed.DocumentGroup documentGroup3;
		/// <summary>
		/// This is the data source of the pending-schedules grid. BindPendingGrid clears and
		/// refills it, and the MouseDown handler checks its Count to decide whether a missing
		/// selection deserves a message.
		/// </summary>
		private System.Windows.Forms.BindingSource scheduleMasterBindigSource;
		private DevExpress.XtraBars.BarButtonItem barButtonItemRefresh;
		private DevExpress.XtraBars.BarCheckItem iPendingScheduledMaps;
		private DevExpress.XtraBars.BarCheckItem barCheckItem1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private DevExpress.XtraBars.Docking.DockPanel dockPanelRecentLogins;
		private DevExpress.XtraBars.Docking.ControlContainer controlContainer1;
		private DevExpress.XtraGrid.GridControl gridControlRecentLogins;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewRecentLogins;
		private DevExpress.XtraBars.Docking2010.Views.Tabbed.DocumentGroup documentGroup5;
		private DevExpress.XtraBars.Docking2010.Views.Tabbed.Document document3;
		/// <summary>
		/// This is the data source of the recent-logins grid. BuildLogingHiostoryGrid refills it
		/// item by item.
		/// </summary>
		private System.Windows.Forms.BindingSource bindingSourceLoginHistory;
		private DevExpress.XtraBars.Docking2010.Views.Tabbed.Document document5;
		private DevExpress.XtraBars.Docking.DockPanel panelContainer1;
		private DevExpress.XtraBars.BarButtonItem iResetToDefault;
		private DevExpress.XtraBars.BarButtonItem iSetAsDefault;
		#endregion

		#region Constructor
		/// <summary>
		/// Form Management - Form Constructor
		/// </summary>
		/// <param name="managementSetting">Management Settings</param>
		public FormManagement(ManagementSetting managementSetting)
		{
			// The designer controls must exist before the load handler runs, because LoadForm
			// restores the layout into them and fills them.
			InitializeComponent();
			// The settings object supplies the row limits and date bounds used by every query in
			// this form.
			_managementSetting = managementSetting;
			// Starts with an empty list so that _maplist always has a value before the first
			// map-run query.
			_maplist = new List<MapList>();
		}
		#endregion

		#region Properties
		/// <summary>
		/// Setting last run date time - Gets or sets the setting last run time
		/// </summary>
		public DateTime SettingLastRunDateTime { get; set; }
		#endregion

		#region Event Handlers
		/// <summary>
		/// Form management - form load
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event Arguments</param>
		private void FormManagement_Load(object sender, EventArgs e)
		{
			// LoadForm restores the saved layout before the check items are updated. That way
			// SetVisibleItems reflects the panels the restored layout actually shows.
			LoadForm();
			SetVisibleItems();
		}


		/// <summary>
		/// Managment window - form closing
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event Arguments</param>
		private void FormManagement_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Saves the current panel arrangement so the next LoadForm can restore it.
			SaveDockPanelsLayout();
		}


		/// <summary>
		/// Server list - left click
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event Arguments</param>
		private void barButtonItemActivate_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// The caption was set from the server's ServerActive flag at right-click time:
			// "Activate" means start the service, and anything else means stop it. Both branches
			// do nothing unless a node was right-clicked first.
			if (barButtonItemActivate.Caption == BUTTON_CAPTION_ACTIVATE)
			{
				if (_treeListHitInfo != null)
				   {
					   _selectedServer = (ScheduleServer) _treeListHitInfo.Node.Tag;
					   // The wait cursor stays until backgroundWorker_RunWorkerCompleted restores
					   // the default cursor.
					   Cursor = Cursors.WaitCursor;
					   // The direction flag must be set before the worker starts, because DoWork
					   // reads it from another thread.
					   _activate = true;
					   InitializeWorker();
				   }
			}
			else
				if (_treeListHitInfo != null)
               {
                   // The stop path mirrors the start path. The only difference is that _activate
                   // is false, so DoWork stops the service instead of starting it.
                   _selectedServer = (ScheduleServer) _treeListHitInfo.Node.Tag;
                   Cursor = Cursors.WaitCursor;
                   _activate = false;
                   InitializeWorker();
               }
		}


		/// <summary>
		/// Refresh the form - click
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event Arguments</param>
		private void barButtonItemRefresh_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Delegates to RefreshAll, so the toolbar button and any outside caller follow the
			// same path.
			RefreshAll();
		}

		/// <summary>
		/// Refresh all
		/// </summary>
		public void RefreshAll()
		{
			// The current arrangement is saved first so that LoadForm restores it, rather than an
			// older stored layout. All panels are then re-queried and the View check items are
			// resynchronized.
			SaveDockPanelsLayout();
			LoadForm();
			SetVisibleItems();
		}


		/// <summary>
		/// Settings - click
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event Arguments</param>
		private void barButtonItemSettings_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// The layout is saved before the modal settings dialog opens. The dialog opens only
			// when no FormManagementSetting is already open, and it receives this form.
			SaveDockPanelsLayout();
			if (IsFormAlreadyOpen(typeof(FormManagementSetting)) as FormManagementSetting == null)
               {
                   FormManagementSetting form = new FormManagementSetting(this);
                   RoutineHelper.CentreWindowsForm(form, this);
                   form.ShowDialog();
               }
		}
		

		/// <summary>
		/// Background worker - activate or deactivate the selected server's service
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event Arguments</param>
		private void backgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			// Runs on a thread-pool thread. Without a server there is nothing to act on, so
			// neither the service nor the stored flag is touched.
			ScheduleServer selectedServer = (ScheduleServer)((object[])e.Argument)[0];
			bool activate = (bool)((object[])e.Argument)[1];
			if (selectedServer == null) return;
			try
			{
				// The controller addresses a fixed service name on the machine named by the
				// server's Id, which is the same Id the tree shows as node text.
				System.ServiceProcess.ServiceController sc = new System.ServiceProcess.ServiceController("lanleRa PelroTec Service", selectedServer.Id);
				if (activate)
                   {
                       // Start is only called when the service is not already running.
                       // WaitForStatus then blocks for up to 30 seconds, and ServerActive becomes
                       // true only if the service reports Running afterwards.
                       if (sc.Status != System.ServiceProcess.ServiceControllerStatus.Running)
                                   {
                                       sc.Start();
                                   }
                       sc.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Running, new TimeSpan(0, 0, 0, 30));
                       if (sc.Status == System.ServiceProcess.ServiceControllerStatus.Running)
                       {
                           selectedServer.ServerActive = true;
                       }
                   }
				else
				{
					// Stop is only issued, and only waited for (up to 30 seconds), when the
					// service is currently running. ServerActive is set to false either way.
					if (sc.Status == System.ServiceProcess.ServiceControllerStatus.Running)
                           {
                               sc.Stop();
                               sc.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Stopped, new TimeSpan(0, 0, 0, 30));
                           }
                   selectedServer.ServerActive = false;
				}
			}
            catch (PelroTecException sce)
            {
				// A PelroTecException is reported in a message and the method returns before
				// Save, so the stored flag keeps its old value. Other exceptions also end DoWork
				// before Save, and BackgroundWorker passes them to the completion handler.
				MessageHelper.Show(sce.Message, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
            }
			// Saves the updated ServerActive flag. The tree reload after completion reads that
			// flag to grey out inactive servers.
			selectedServer.Save();
		}


		/// <summary>
		/// background worker run worker completed
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event Arguments</param>
		private void backgroundWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			// Runs after DoWork ends, whether it succeeded or failed. Reloading the servers from
			// the store makes the node colours match the saved flags, and the cursor set when the
			// click was handled is then restored.
			PopulateServersTree();
			Cursor = Cursors.Default;
			if (e.Error != null) MessageHelper.Show(e.Error.Message, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}


		/// <summary>
		/// Pending Schedule Maps gris - double left click
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event Arguments</param>
		private void dgvScheduleMaster_MouseDown(object sender, MouseEventArgs e)
		{
			// MouseDown fires on every press, so single clicks are ignored and only a double-click
			// (Clicks of 2 or more) acts.
			if (e.Clicks < 2) return;
			GridView view = sender as GridView;
			GridHitInfo hit = view.CalcHitInfo(e.Location);
			// A double-click on a column header acts on _selectedSchedule. The header name decides
			// whether map setup or the scheduler opens.
			if (hit.HitTest == GridHitTest.ColumnButton)
			{
				GridColumnInfoArgs gcia = (view.GetViewInfo() as GridViewInfo).ColumnsInfo[hit.Column];
				_selectedSchedule = view.GetFocusedRow() as ScheduleMaster;
                if (gcia.Column.Name == "Id")
				{
					if (_selectedSchedule == null)
                    {
                        // When nothing is selected, a message appears only if the grid has rows;
                        // an empty grid returns silently.
                        if (scheduleMasterBindigSource.Count != 0) MessageHelper.Show(231, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
					try
					{
						// Only one map setup window is kept: an existing one is brought forward. A
						// new one is hooked to form_FormClosed so the map runs and chart are
						// rebuilt when it closes.
						FormMapSetup formMapSetup = IsFormAlreadyOpen(typeof(FormMapSetup)) as FormMapSetup;
						if (formMapSetup == null)
                           {
                               formMapSetup = new FormMapSetup(_selectedSchedule.Id);
                               formMapSetup.FormClosed += form_FormClosed;
                               formMapSetup.Show();
                           }
                           else
                           {
                               formMapSetup.Select();
                           }
					}
                    catch (Exception ex)
                    {
                        MessageHelper.Show(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
				}
                else if (gcia.Column.Name == "Active")
                {
                    if (_selectedSchedule == null)
                    {
                        if (scheduleMasterBindigSource.Count != 0) MessageHelper.Show(231, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    // The scheduler is modal. Once it closes, the columns are rebuilt and the
                    // pending grid is re-queried, because the schedule may have changed.
                    FormScheduler formScheduler = new FormScheduler(_selectedSchedule.Id);
                    RoutineHelper.CentreWindowsForm(formScheduler, this);
                    formScheduler.ShowDialog();
                    SetPendingGridColumns();
                    BindPendingGrid(_managementSetting.RecentPendingMapNumber, _managementSetting.RecentPendingMapToDate);
                }
			}
		    else if (hit.HitTest == GridHitTest.RowCell)
		    {
                // On a cell double-click the focused row is used rather than the hit row handle,
                // and rows that are not ScheduleMaster objects are ignored.
                if (dgvScheduleMaster == null) return;
                if (dgvScheduleMaster.GetFocusedRow() == null) return;
                ScheduleMaster activeSchedule = dgvScheduleMaster.GetFocusedRow() as ScheduleMaster;
                if (activeSchedule != null)
                {
                    // This does the same as the "Active" header path, but for the focused row's
                    // schedule: a modal scheduler, then the columns are rebuilt and the grid is
                    // re-queried.
                    FormScheduler formScheduler = new FormScheduler(activeSchedule.Id);
                    RoutineHelper.CentreWindowsForm(formScheduler, this);
                    formScheduler.ShowDialog();
                    SetPendingGridColumns();
                    BindPendingGrid(_managementSetting.RecentPendingMapNumber, _managementSetting.RecentPendingMapToDate);
                }
            }
		}


		/// <summary>
		/// Last run time map was run - form closed
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event Arguments</param>
		private void form_FormClosed(object sender, FormClosedEventArgs e)
		{
			// This handler is shared by the map setup and process-error windows. The query must
			// run before PopulateChart, because the chart counts the _maplist this call replaces.
			BuildMapRunGrid(gridMapRuns, gridViewMapRuns, _managementSetting.RecentMapNumber, _managementSetting.RecentMapFromDateTime.ToString(DATETIME_FORMAT));
			PopulateChart();
		}
		
        /// <summary>
		/// Map Runs - double left click
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event Arguments</param>
		private void gridViewMapRuns_MouseDown(object sender, MouseEventArgs e)
		{
			// Reacts only to a double-click that lands on a data cell; headers and empty space are
			// ignored.
			if (e.Clicks < 2) return;
			GridHitInfo hit = (sender as GridView).CalcHitInfo(e.Location);
			if (hit.HitTest == GridHitTest.RowCell)
			{
				// GetRow returns null for handles that are not data rows, and in that case EditMap
				// shows a message instead of opening a window.
				_selectedMap = gridViewMapRuns.GetRow(hit.RowHandle) as MapList;
				EditMap();
			}
		}


		/// <summary>
		/// Process Errors - Focused row changed
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event Arguments</param>
		private void gridViewProcessErrors_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			// Keeps the selection in step with keyboard navigation as well as mouse clicks. A
			// handle that is not a data row yields null.
			_selectedProcessError = gridViewProcessErrors.GetRow(e.FocusedRowHandle) as ProcessErrors;
		}


		/// <summary>
		/// Process Errors - double left click
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event Arguments</param>
		private void gridViewProcessErrors_MouseDown(object sender, MouseEventArgs e)
		{
			// Single clicks are ignored. A double-click on a cell takes that cell's row as the
			// selected error and opens its details.
			if (e.Clicks < 2) return;
			GridView view = sender as GridView;
		    if (view != null)
		    {
		        GridHitInfo hit = view.CalcHitInfo(e.Location);
		        if (hit.HitTest == GridHitTest.RowCell)
		        {
		            _selectedProcessError = gridViewProcessErrors.GetRow(hit.RowHandle) as ProcessErrors;
		            OpenProcessErrors();
		        }
		    }
		}


		/// <summary>
		/// Recent Login - Checked changed
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event Arguments</param>
		private void iRecentLogins_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Each View-menu check item drives its panel's visibility directly. The matching
			// ClosedPanel handler unchecks the item when the panel's own close button is used,
			// which keeps the two in step.
			dockPanelRecentLogins.Visible = this.iRecentLogins.Checked;
		}


		/// <summary>
		/// Process Errors - Checked Changed
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event Arguments</param>
		private void iRecentProcessErrors_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			this.dockPanelProcessErrors.Visible = this.iRecentProcessErrors.Checked;
		}

        
		/// <summary>
		/// Pending Scheduled Maps - Item Click
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event Arguments</param>
		private void iPendingScheduledMaps_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// This item is wired through ItemClick rather than CheckedChanged, but it applies the
			// same Checked-to-Visible rule as the other three.
			dockPanelPendingScheduledMaps.Visible = iPendingScheduledMaps.Checked;
		}


		/// <summary>
		/// Schedule Servers - Checked Changed
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event Arguments</param>
		private void iScheduleServers_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			this.dockPanelScheduleServers.Visible = this.iScheduleServers.Checked;
		}


		/// <summary>
		/// Set Grid layout to default
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event Arguments</param>
		private void iResetToDefault_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
		    // Copies the stored default into the current layout value in memory only, and only if
		    // a default exists. LoadForm then restores from that value; without a default it
		    // simply reapplies the current saved layout.
		    if (base.UserOptions.FormOptionDetails.Any(x => x.Identifier == "dockManagerManagementWindow"))
		    {
		        var formOption = base.UserOptions.FormOptionDetails.First(x => x.Identifier == "dockManagerManagementWindow");
		        if (!string.IsNullOrEmpty(formOption.DefaultDetailValue))
                   {
                       formOption.DetailValue = formOption.DefaultDetailValue;
                   }
		    }
			LoadForm();
		}

		/// <summary>
		/// Set current layout as default
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event Arguments</param>
		private void iSetAsDefault_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Stores the present arrangement as the default that iResetToDefault later copies
			// back.
			SaveDefaultDockPanelsLayout();
		}


		/// <summary>
		/// Tabbed view - begin floating
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event Arguments</param>
		private void tabbedView1_BeginFloating(object sender, DevExpress.XtraBars.Docking2010.Views.DocumentCancelEventArgs e)
		{
			// Cancelling here keeps every tabbed document, including the map-runs document, docked
			// inside the form.
			e.Cancel = true;
		}

		/// <summary>
		/// Tree servers - custom draw node cell
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event Arguments</param>
		private void treeListServers_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
		{
			// The root "Servers" node has no ScheduleServer in its Tag, so it keeps the default
			// colour. Server nodes turn grey when their ServerActive flag is false.
			if (!(e.Node.Tag is ScheduleServer)) return;
			ScheduleServer server = (ScheduleServer) e.Node.Tag;
			if (!server.ServerActive) e.Appearance.ForeColor = Color.Gray;
		}

		/// <summary>
		/// ree servers mouse click
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event Arguments</param>
		private void treeListServers_MouseClick(object sender, MouseEventArgs e)
		{
			// Only a right-click on a node counts. The hit info is kept for the later item click,
			// and the caption is chosen so the menu offers the opposite of the current state.
			if (e.Button == MouseButtons.Right)
			{
				_treeListHitInfo = treeListServers.CalcHitInfo(e.Location);
				if (_treeListHitInfo.Node != null)
				{
                    ScheduleServer selectedServer = _treeListHitInfo.Node.Tag as ScheduleServer;
                    if (selectedServer == null) return;
                    if (selectedServer.ServerActive)
                    {
                        barButtonItemActivate.Caption = BUTTON_CAPTION_DEACTIVATE;
                    }
                    else
                    {
                        barButtonItemActivate.Caption = BUTTON_CAPTION_ACTIVATE;
                    }
					// MousePosition is in screen coordinates, which the popup needs. e.Location is
					// in control coordinates and is used only for hit testing.
					popupMenu1.ShowPopup(MousePosition);
				}
			}
		}
		

		/// <summary>
		/// Schedule Servers - panel closed panel
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event Arguments</param>
		private void dockPanelScheduleServers_ClosedPanel(object sender, DevExpress.XtraBars.Docking.DockPanelEventArgs e)
		{
			// Keeps the View-menu item unchecked after the user closes the panel directly.
			iScheduleServers.Checked = false;
		}


		/// <summary>
		/// Pending Scheduled Maps panel closed
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event Arguments</param>
		private void dockPanelPendingScheduledMaps_ClosedPanel(object sender, DevExpress.XtraBars.Docking.DockPanelEventArgs e)
		{
			this.iPendingScheduledMaps.Checked = false;
		}


		/// <summary>
		/// Recent Logins - closed panel
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event Arguments</param>
		private void dockPanelRecentLogins_ClosedPanel(object sender, DevExpress.XtraBars.Docking.DockPanelEventArgs e)
		{
			iRecentLogins.Checked = false;
		}


		/// <summary>
		/// Process Errors - closed panel
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event Arguments</param>
		private void dockPanelProcessErrors_ClosedPanel(object sender, DevExpress.XtraBars.Docking.DockPanelEventArgs e)
		{
			iRecentProcessErrors.Checked = false;
		}
		#endregion

		#region Support Process

		/// <summary>
		/// Bind login history grid
		/// </summary>
		private void BindLoginHistoryGrid()
		{
			// Clears the columns first so that repeated LoadForm calls do not add duplicates. All
			// columns are read-only, and the login time uses the culture's "G" (general date and
			// long time) format.
			gridViewRecentLogins.Columns.Clear();
			GridColumn colUsername = new GridColumn() { FieldName = "Username", Name = "Username", Caption = "User", VisibleIndex = 0 };
			colUsername.AppearanceHeader.ForeColor = Color.Blue;
			colUsername.AppearanceHeader.Options.UseForeColor = true;
			colUsername.MinWidth = 100;
			colUsername.OptionsColumn.AllowEdit = false;
			gridViewRecentLogins.Columns.Add(colUsername);
			GridColumn colLoginDateTime = new GridColumn() { FieldName = "LoginDateTime", Name = "LoginDateTime", Caption = "Login Date/Time", VisibleIndex = 1 };
			colLoginDateTime.OptionsColumn.AllowEdit = false;
			colLoginDateTime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			colLoginDateTime.MinWidth = 100;
			colLoginDateTime.DisplayFormat.FormatString = "G";
			gridViewRecentLogins.Columns.Add(colLoginDateTime);
			GridColumn colUiType = new GridColumn() { FieldName = "UiType", Name = "UiType", Caption = "Type", VisibleIndex = 2 };
			colUiType.MinWidth = 80;
			colUiType.OptionsColumn.AllowEdit = false;
			gridViewRecentLogins.Columns.Add(colUiType);
		}

		/// <summary>
		/// Build login history grid
		/// </summary>
		private void BuildLogingHiostoryGrid()
		{
			// Every LoginHistory record is added, newest first; unlike the other panels, no count
			// or date setting narrows this list. BestFitColumns then sizes the columns to the
			// loaded content.
			bindingSourceLoginHistory.Clear();
			foreach (LoginHistory item in EntityBase.GetList<LoginHistory>().OrderByDescending(x => x.LoginDateTime).ToList())
			{
				bindingSourceLoginHistory.Add(item);
			}
			gridViewRecentLogins.BestFitColumns();
		}


		/// <summary>
		/// Bind error grid
		/// </summary>
		private void BindErrorGrid()
		{
			// Lists up to RecentErrorNumber ProcessErrors rows whose RunDate is strictly later
			// than RecentErrorFromDate. The view's columns are rebuilt by hand each time.
			gridViewProcessErrors.Columns.Clear();
			List<ProcessErrors> errorLog = new List<ProcessErrors>();

			StringBuilder sb = new StringBuilder();
			// The order of the selected columns fixes the array indices read below (0 is MapId,
			// through 9, which is DataTableXml). Changing one means changing the other.
			sb.AppendFormat("Select Top {0} [MapId],[RunNumber],[TenantServerName],[TenantTechnicalName],[RunDate],[RunUser],[RunType],[ErrorCount], [ProcessErrorsId],[DataTableXml] ", _managementSetting.RecentErrorNumber);
			sb.Append("From ProcessErrors ");
			sb.AppendFormat("WHERE [RunDate] > '{0}'", _managementSetting.RecentErrorFromDate.ToString(DATETIME_FORMAT));
			sb.Append(" ORDER BY [RunDate] DESC");
			List<object[]> results = EntityBase.ReturnSQLResults(sb.ToString()).Cast<object[]>().ToList();
			foreach (object[] t in results)
			{
				ProcessErrors processError = new ProcessErrors()
				{
					MapId = t[0].ToString(),
					RunNumber = Convert.ToInt32(t[1]),
					TenantServerName = t[2].ToString(),
					TenantTechnicalName = t[3].ToString(),
					RunDate = Convert.ToDateTime(t[4]),
					RunUser = t[5].ToString(),
					RunType = (MapRunType)Enum.Parse(typeof(MapRunType), t[6].ToString()),
					ErrorCount = Convert.ToInt32(t[7]),
					Id = new Guid(t[8].ToString()),
					DataTableXml = t[9].ToString()
				};
				errorLog.Add(processError);
			}

			// The view does not populate columns automatically, so only the columns added here
			// appear. Id and DataTableXml are added hidden, which keeps them bound.
			GridColumn colMapId = new GridColumn() { FieldName = "MapId", Name = "MapId", Caption = "Map Id", VisibleIndex = 0 };
			colMapId.OptionsColumn.AllowEdit = false;
			gridViewProcessErrors.Columns.Add(colMapId);
			GridColumn colRunNumber = new GridColumn() { FieldName = "RunNumber", Name = "RunNumber", Caption = "Run Number", VisibleIndex = 1 };
			colRunNumber.AppearanceHeader.Options.UseTextOptions = true;
			colRunNumber.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			colRunNumber.OptionsColumn.AllowEdit = false;
			gridViewProcessErrors.Columns.Add(colRunNumber);
			GridColumn colTenantServerName = new GridColumn() { FieldName = "TenantServerName", Name = "TenantServerName", Caption = "Tenant Server Name", VisibleIndex = 2 };
			colTenantServerName.OptionsColumn.AllowEdit = false;
			gridViewProcessErrors.Columns.Add(colTenantServerName);
			GridColumn colTenantTechnicalName = new GridColumn() { FieldName = "TenantTechnicalName", Name = "TenantTechnicalName", Caption = "Tenant Name", VisibleIndex = 3 };
			colTenantTechnicalName.OptionsColumn.AllowEdit = false;
			gridViewProcessErrors.Columns.Add(colTenantTechnicalName);
			GridColumn colRunDate = new GridColumn() { FieldName = "RunDate", Name = "RunDate", Caption = "Run Date", VisibleIndex = 4 };
			colRunDate.OptionsColumn.AllowEdit = false;
			colRunDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			// With the "en-US" culture the month is shown before the day; with any other culture
			// the day comes first.
			colRunDate.DisplayFormat.FormatString = Setup.Instance.Culture == "en-US" ? "MMM dd yyyy HH:mm:ss" : "dd MMM yyyy HH:mm:ss";
			gridViewProcessErrors.Columns.Add(colRunDate);
			GridColumn colRunUser = new GridColumn() { FieldName = "RunUser", Name = "RunUser", Caption = "Run User", VisibleIndex = 5 };
			colRunUser.OptionsColumn.AllowEdit = false;
			gridViewProcessErrors.Columns.Add(colRunUser);
			GridColumn colRunType = new GridColumn() { FieldName = "RunType", Name = "RunType", Caption = "Run Type", VisibleIndex = 6 };
			colRunType.OptionsColumn.AllowEdit = false;
			gridViewProcessErrors.Columns.Add(colRunType);
			GridColumn colErrorCount = new GridColumn() { FieldName = "ErrorCount", Name = "ErrorCount", Caption = "Error Count", VisibleIndex = 7 };
			colErrorCount.AppearanceHeader.Options.UseTextOptions = true;
			colErrorCount.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			colErrorCount.OptionsColumn.AllowEdit = false;
			gridViewProcessErrors.Columns.Add(colErrorCount);
			GridColumn colId = new GridColumn() { FieldName = "Id", Name = "Id", Caption = "Id" };
			colId.Visible = false;
			colId.OptionsColumn.AllowEdit = false;
			gridViewProcessErrors.Columns.Add(colId);
			GridColumn colDataTableXml = new GridColumn() { FieldName = "DataTableXml", Name = "DataTableXml", Caption = "DataTableXml" };
			colDataTableXml.Visible = false;
			colDataTableXml.OptionsColumn.AllowEdit = false;
			gridViewProcessErrors.Columns.Add(colDataTableXml);

			// The data source is assigned after the columns exist, so the rows bind to the
			// configured columns.
			gridControl.DataSource = errorLog;
			try
			{
				// BeginInvoke queues the focus change until the current message has been
				// processed. It throws if the form has no window handle yet, and the catch ignores
				// that.
				BeginInvoke(new MethodInvoker(gridViewProcessErrors.FocusFindEdit));
			}
			catch
			{
			}
		}

		/// <summary>
		/// Bind Pending Grid
		/// </summary>
		/// <param name="number">Number</param>
		/// <param name="beforeDateTime">Before Date Time</param>
		private void BindPendingGrid(int number, DateTime beforeDateTime)
		{
			// Without the ScheduleMap permission the method returns before clearing anything, so
			// the grid keeps its previous rows (none on first load).
			if (!Setup.User.AccessSystem(SystemPermission.SecurityPermission.Schedule)) return;
			scheduleMasterBindigSource.Clear();

			IList<ScheduleMaster> scheduleList;
			if (Setup.User.IsAdmin)
			{
				// Administrators filter in the database: active schedules whose next run falls
				// between the database server's current time and beforeDateTime, ordered by next
				// run.
				scheduleList = EntityBase.GetByQuery<ScheduleMaster>(string.Format("from ScheduleMaster where Active = 1 and NextRunDateTime < convert(datetime,'{0}') and NextRunDateTime > getdate()", beforeDateTime.ToString("yyyy-MM-dd HH:mm:ss"))).OrderBy(x => x.NextRunDateTime).ToList();
			}
			else
			{
				// Other users load every schedule and filter in memory against the client clock.
				// This path keeps a next run equal to now, while the database query requires a
				// later one.
				scheduleList = EntityBase.GetList<ScheduleMaster>().Where(x => x.Active).Where(x => x.NextRunDateTime < beforeDateTime).Where(x => x.NextRunDateTime >= DateTime.Now).OrderBy(x => x.NextRunDateTime).ToList();
			}

			int count = 0;
			foreach (ScheduleMaster item in scheduleList)
			{
				count += 1;
				// A 1900-01-01 value is treated as "never run", and the nullable copies become
				// null so the grid shows an empty cell.
				if (item.LastSuccessRunDateTime == new DateTime(1900, 1, 1)) item.LastSuccessRunDateTimeNullable = null;
				if (item.LastFailRunDateTime == new DateTime(1900, 1, 1)) item.LastFailRunDateTimeNullable = null;
				// The limit is checked after the increment. Example: with number 5 and 8
				// schedules, items 1 to 5 are added, and the sixth raises count to 6 and breaks.
				// With number 0, nothing is added.
				if (count > number) break;
				scheduleMasterBindigSource.Add(item);
			}
			// The selection is cleared only when the query returned nothing, not when the limit
			// hides rows.
			if (scheduleList.Count == 0) _selectedSchedule = null;
			dgvScheduleMaster.BestFitColumns();
		}

		/// <summary>
		/// Build map run grid
		/// </summary>
		/// <param name="gridControl">Grid Control</param>
		/// <param name="gridView">Grid View</param>
		/// <param name="number">Number of items</param>
		private void BuildMapRunGrid(GridControl gridControl, GridView gridView, int number, string lastRunDate)
		{
			// The grid and view are parameters, but _maplist is always replaced, and PopulateChart
			// reads that list. lastRunDate arrives already formatted for SQL.
			gridView.Columns.Clear();
			_maplist = new List<MapList>();

			StringBuilder sb = new StringBuilder();
			// Returns the newest N runs. The order of the selected columns fixes the indices read
			// below. Status is produced by the CASE and is always "Successful" or "Failed".
			// IsScheduled is 0 when no active schedule has the map's id, and a map without a group
			// shows "None".
			sb.AppendFormat("select top {0} m.MapId, m.MapDescription, m.DataSourceType, m.DestinationType, ra.EndTime as 'LastRunDate', ra.RunNumber, [Owner], ISNULL(i.IntegrationGroupName,'None'), ISNULL(sm.Active,0) as 'IsScheduled', CASE WHEN ra.Successful = 1 THEN 'Successful' ELSE 'Failed' END as 'Status' ", number);
			sb.Append("from MapRunActivity ra ");
			sb.Append("inner join Map m on m.MapId = ra.MapId ");
			sb.Append("left join IntegrationGroup i on i.IntegrationGroupId = m.IntegrationGroupId ");
			sb.Append("left join ScheduleMaster sm on sm.ScheduleMasterId = m.MapId and sm.Active = 1 ");
			// Non-admin users see only maps with an Access = 1 permission row for the user whose
			// AdUser matches theirs. Single quotes are doubled, and a null name becomes empty.
			if (!SessionFactory.GetSetup().User.IsAdmin)
			{
				sb.Append("inner join MapPermission mp on mp.Map = m.MapId and mp.Access = 1 ");
				sb.AppendFormat("inner join [User] u on u.UserId = mp.UserId and u.AdUser = '{0}' ", (SessionFactory.GetSetup().User.AdUser ?? string.Empty).Replace("'", "''"));
			}
			// Only runs that ended strictly after lastRunDate are kept. Newest-first ordering
			// means TOP keeps the latest runs.
			sb.AppendFormat("where ra.EndTime > '{0}' ", lastRunDate);
			sb.Append("order by ra.EndTime desc");
			List<object[]> results = EntityBase.ReturnSQLResults(sb.ToString()).Cast<object[]>().ToList();
			foreach (object[] t in results)
			{
				MapList map = new MapList
				{
					MapId = t[0].ToString(),
					MapDescription = t[1].ToString(),
					DataSourceType = t[2].ToString(),
					DestinationType = t[3].ToString(),
					LastRunDate = Convert.ToDateTime(t[4]),
					RunNumber = Convert.ToInt64(t[5]),
					Owner = t[6] == null ? "" : t[6].ToString(),
					IntegrationGroup = t[7].ToString(),
					IsScheduled = Convert.ToBoolean(t[8]),
					Status = t[9].ToString()
				};
				// A 1900-01-01 end time is treated as no run date and shown as an empty cell.
				if (map.LastRunDate == new DateTime(1900, 1, 1)) map.LastRunDate = null;
				_maplist.Add(map);
			}

			GridColumn colMapId = new GridColumn() { FieldName = "MapId", Name = "MapId", Caption = "Map Id", VisibleIndex = 0 };
			colMapId.OptionsColumn.AllowEdit = false;
			gridView.Columns.Add(colMapId);
			GridColumn colMapDescription = new GridColumn() { FieldName = "MapDescription", Name = "MapDescription", Caption = "Description", VisibleIndex = 1 };
			colMapDescription.OptionsColumn.AllowEdit = false;
			gridView.Columns.Add(colMapDescription);
			GridColumn colIntegrationGroup = new GridColumn() { FieldName = "IntegrationGroup", Name = "IntegrationGroup", Caption = "Group", VisibleIndex = 2 };
			colIntegrationGroup.OptionsColumn.AllowEdit = false;
			gridView.Columns.Add(colIntegrationGroup);
			// The source and destination columns bind to the MapList display properties, not the
			// raw type strings read from the query.
			GridColumn colDataSourceType = new GridColumn() { FieldName = "DataSourceTypeDisplay", Name = "DataSourceTypeDisplay", Caption = "Data Source", VisibleIndex = 3 };
			colDataSourceType.OptionsColumn.AllowEdit = false;
			gridView.Columns.Add(colDataSourceType);
			GridColumn colDestinationType = new GridColumn() { FieldName = "DestinationTypeDisplay", Name = "DestinationTypeDisplay", Caption = "Destination", VisibleIndex = 4 };
			colDestinationType.OptionsColumn.AllowEdit = false;
			gridView.Columns.Add(colDestinationType);
			GridColumn colLastRunDate = new GridColumn() { FieldName = "LastRunDate", Name = "LastRunDateString", Caption = "Last Run Date", VisibleIndex = 5 };
			colLastRunDate.OptionsColumn.AllowEdit = false;
			colLastRunDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			colLastRunDate.DisplayFormat.FormatString = Setup.Instance.Culture == "en-US" ? "MMM dd yyyy HH:mm:ss" : "dd MMM yyyy HH:mm:ss";
			gridView.Columns.Add(colLastRunDate);
			GridColumn colRunNum = new GridColumn() { FieldName = "RunNumber", Name = "RunNumber", Caption = "Run Number", VisibleIndex = 6 };
			colRunNum.OptionsColumn.AllowEdit = false;
			gridView.Columns.Add(colRunNum);
			GridColumn colStatus = new GridColumn() { FieldName = "Status", Name = "Status", Caption = "Status", VisibleIndex = 7 };
			colStatus.OptionsColumn.AllowEdit = false;
			gridView.Columns.Add(colStatus);

			// The new list becomes the data source, and BestFitColumns sizes the columns to the
			// new rows.
			gridControl.DataSource = _maplist;
			gridView.BestFitColumns();
		}

		/// <summary>
		/// Edit Map
		/// </summary>
		private void EditMap()
		{
			// EditMap keeps a single map setup window. A new one is centred and shown modelessly,
			// and it refreshes map runs when it closes. An open one is brought forward and
			// switched to the selected map through SetMapId.
			if (_selectedMap == null)
			{
				MessageHelper.Show(231, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			FormMapSetup formMapSetup = IsFormAlreadyOpen(typeof(FormMapSetup)) as FormMapSetup;
			if (formMapSetup == null)
		    {
		        formMapSetup = new FormMapSetup(_selectedMap.MapId);
                RoutineHelper.CentreWindowsForm(formMapSetup, this);
		        formMapSetup.Show();
                // The close handler is attached only when the window is created, so each instance
                // rebuilds the map runs and chart once when it closes.
                formMapSetup.FormClosed += form_FormClosed;
		    }
		    else
		    {
		        formMapSetup.Select();
                formMapSetup.SetMapId(_selectedMap.MapId);
		    }
		}


		/// <summary>
		/// Initizlize BackWorker 
		/// </summary>
		private void InitializeWorker()
		{
			// A fresh worker is created for each request, and its handlers are attached to that
			// instance, so each run raises DoWork and RunWorkerCompleted once. Started from the UI
			// thread, its completion handler runs back on the UI thread.
			backgroundWorker = new System.ComponentModel.BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = false };
			backgroundWorker.RunWorkerCompleted += backgroundWorker_RunWorkerCompleted;
			backgroundWorker.DoWork += backgroundWorker_DoWork;
			backgroundWorker.RunWorkerAsync(new object[] { _selectedServer, _activate });
		}


        /// <summary>
        /// Check if form is already open
        /// </summary>
        /// <param name="formType">Form Type</param>
        /// <returns>Form</returns>
        private static Form IsFormAlreadyOpen(Type formType)
        {
            // Matches the exact runtime type with GetType, so instances of derived form types are
            // not found. Returns the first match in Application.OpenForms, or null.
            foreach (Form form in Application.OpenForms)
                if (form.GetType() == formType)
                    return form;
            return null;
        }


		/// <summary>
		/// Set visilble items for dock panels
		/// </summary>
		private void SetVisibleItems()
		{
			// An auto-hidden panel is counted as shown, so its menu item stays checked, just like
			// a visible panel.
			iPendingScheduledMaps.Checked = dockPanelPendingScheduledMaps.Visible || dockPanelPendingScheduledMaps.Visibility == DevExpress.XtraBars.Docking.DockVisibility.AutoHide;
		    iRecentLogins.Checked = dockPanelRecentLogins.Visible || dockPanelRecentLogins.Visibility == DevExpress.XtraBars.Docking.DockVisibility.AutoHide;
		    iRecentProcessErrors.Checked = dockPanelProcessErrors.Visible || dockPanelProcessErrors.Visibility == DevExpress.XtraBars.Docking.DockVisibility.AutoHide;
		    iScheduleServers.Checked = dockPanelScheduleServers.Visible || dockPanelScheduleServers.Visibility == DevExpress.XtraBars.Docking.DockVisibility.AutoHide;
		}

		/// <summary>
		/// Load form
		/// </summary>
		public void LoadForm()
		{
			// Finds or creates the layout entry. A created entry is only added in memory here;
			// SaveDockPanelsLayout saves it later.
			try
			{
				UserFormOptionDetail userFormOptionDetail;
			    if (base.UserOptions.FormOptionDetails.Any(x => x.Identifier == "dockManagerManagementWindow"))
			    {
			        userFormOptionDetail = base.UserOptions.FormOptionDetails.First(x => x.Identifier == "dockManagerManagementWindow");
			    }
			    else
			    {
			        userFormOptionDetail = new UserFormOptionDetail { Identifier = "dockManagerManagementWindow", UserFormOption = base.UserOptions };
			        base.UserOptions.FormOptionDetails.Add(userFormOptionDetail);
			    }
				// A non-empty current layout wins; otherwise the stored default is used. When both
				// are empty, the designer layout stays.
				if (userFormOptionDetail.DetailValue != string.Empty)
				{
					_xmlLayout = userFormOptionDetail.DetailValue;
					using (Stream stream = new MemoryStream(Encoding.UTF8.GetBytes(_xmlLayout)))
					{
						dockManagerManagementWindow.RestoreLayoutFromStream(stream);
					}
				}
                else if (!string.IsNullOrEmpty(userFormOptionDetail.DefaultDetailValue))
                {
                    _xmlLayout = userFormOptionDetail.DefaultDetailValue;
                    using (Stream stream = new MemoryStream(Encoding.UTF8.GetBytes(_xmlLayout)))
                    {
                        dockManagerManagementWindow.RestoreLayoutFromStream(stream);
                    }
                }
			}
			catch
			{
			}
			// Map runs must be built before the chart, because PopulateChart counts _maplist. The
			// pending grid is bound first and its columns rebuilt afterwards, with any saved
			// "ScheduleGrid" layout applied.
			BuildMapRunGrid(gridMapRuns, gridViewMapRuns, _managementSetting.RecentMapNumber, _managementSetting.RecentMapFromDateTime.ToString(DATETIME_FORMAT));
			PopulateChart();
			BindErrorGrid();
			PopulateServersTree();
			BindPendingGrid(_managementSetting.RecentPendingMapNumber, _managementSetting.RecentPendingMapToDate);
            SetPendingGridColumns();
            BuildLogingHiostoryGrid();
            BindLoginHistoryGrid();
			// Brings the map-runs grid-and-chart split container back to the front within its
			// container after the layout has been restored.
			splitContainer1.BringToFront();
		}

		/// <summary>
		/// Save dock panels
		/// </summary>
		private void SaveDockPanelsLayout()
		{
			// Serializes the dock layout to memory, then seeks back to the start, because writing
			// leaves the position at the end and ReadToEnd would otherwise return nothing.
			try
			{
				using (Stream stream = new MemoryStream())
				{
					dockManagerManagementWindow.SaveLayoutToStream(stream);
					StreamReader reader = new StreamReader(stream);
					stream.Seek(0, SeekOrigin.Begin);
					_xmlLayout = reader.ReadToEnd();
				}
				UserFormOptionDetail userFormOptionDetail;
			    if (base.UserOptions.FormOptionDetails.Any(x => x.Identifier == "dockManagerManagementWindow"))
			    {
			        userFormOptionDetail = base.UserOptions.FormOptionDetails.First(x => x.Identifier == "dockManagerManagementWindow");
			    }
			    else
			    {
			        userFormOptionDetail = new UserFormOptionDetail { Identifier = "dockManagerManagementWindow", UserFormOption = base.UserOptions };
			        base.UserOptions.FormOptionDetails.Add(userFormOptionDetail);
			    }
				// The trimmed XML becomes the current layout, and the whole UserOptions object is
				// saved. The empty catch means a failure loses this save without stopping the
				// caller.
				userFormOptionDetail.DetailValue = _xmlLayout.Trim();
				base.UserOptions.Save();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Save default layout
		/// </summary>
		private void SaveDefaultDockPanelsLayout()
		{
			// Uses the same serialization as SaveDockPanelsLayout, but writes DefaultDetailValue,
			// untrimmed, and saves only this option detail, not the whole UserOptions.
			try
			{
				using (Stream stream = new MemoryStream())
				{
					dockManagerManagementWindow.SaveLayoutToStream(stream);
					StreamReader reader = new StreamReader(stream);
					stream.Seek(0, SeekOrigin.Begin);
					_xmlLayout = reader.ReadToEnd();
				}
				UserFormOptionDetail userFormOptionDetail;
			    if (base.UserOptions.FormOptionDetails.Any(x => x.Identifier == "dockManagerManagementWindow"))
			    {
			        userFormOptionDetail = base.UserOptions.FormOptionDetails.First(x => x.Identifier == "dockManagerManagementWindow");
			    }
			    else
			    {
			        userFormOptionDetail = new UserFormOptionDetail { Identifier = "dockManagerManagementWindow", UserFormOption = base.UserOptions };
			        base.UserOptions.FormOptionDetails.Add(userFormOptionDetail);
			    }
				userFormOptionDetail.DefaultDetailValue = _xmlLayout;
				userFormOptionDetail.Save();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Open the process errors
		/// </summary>
		private void OpenProcessErrors()
		{
			// Opens the error details for the selected map and run, passing MapRunType.Unknown. An
			// already open window is only brought forward; it keeps the run it was opened with.
			if (_selectedProcessError == null) return;
			lanleRa.PelroTec.UI.FormProcessErrors formProcessErrors = IsFormAlreadyOpen(typeof(lanleRa.PelroTec.UI.FormProcessErrors)) as lanleRa.PelroTec.UI.FormProcessErrors;
			if (formProcessErrors == null)
			{
				formProcessErrors = new lanleRa.PelroTec.UI.FormProcessErrors(_selectedProcessError.MapId, _selectedProcessError.RunNumber, MapRunType.Unknown);
				RoutineHelper.CentreWindowsForm(formProcessErrors, this);
				formProcessErrors.Show();
				formProcessErrors.FormClosed += form_FormClosed;
			}
			else
			{
				formProcessErrors.Select();
			}
		}

		/// <summary>
		/// Populate Chart
		/// </summary>
		private void PopulateChart()
		{
			// Clears the series, including those defined in the designer, and plots each status as
			// a fraction of all loaded runs. Example: 8 runs with 6 successful give 0.75 at x = 1
			// and 0.25 at x = 2.
			chartControl.Series.Clear();
			double failed = 0;
			double successful = 0;
			if (_maplist != null)
			{
				// Status is always "Successful" or "Failed" from the map-run query, so ToLower
				// always receives a value, and everything not successful counts as failed.
				successful = _maplist.Count(t => t.Status.ToLower() == "successful");
				failed = _maplist.Count() - successful;
			}
			Series sSuccess = new Series("Successful", ViewType.Bar);
			// The zero checks also cover an empty list: both counts are 0, no division takes
			// place, and both bars are plotted at 0.
			if (_maplist != null) sSuccess.Points.Add(new SeriesPoint(1, successful == 0 ? 0 : successful / _maplist.Count));
			Series sFail = new Series("Failed", ViewType.Bar);
			if (_maplist != null) sFail.Points.Add(new SeriesPoint(2, failed == 0 ? 0 : failed / _maplist.Count));
			chartControl.Series.Add(sSuccess);
			chartControl.Series.Add(sFail);
		}

		/// <summary>
		/// Populates the servers tree.
		/// </summary>
		private void PopulateServersTree()
		{
			// Rebuilds the tree from all ScheduleServer records under one root node that has no
			// Tag. Each child shows the server Id and carries the server object in Tag, which the
			// custom draw and right-click handlers read.
			treeListServers.ClearNodes();
			var servers = EntityBase.GetList<ScheduleServer>() as IList<ScheduleServer>;
			var parentNode = treeListServers.AppendNode(new object[] { "Servers" }, null);
			foreach (ScheduleServer server in servers)
			{
				TreeListNode tList3 = treeListServers.AppendNode(new object[] { server.Id }, parentNode);
				tList3.Tag = server;
			}
			treeListServers.ExpandAll();
		}



        /// <summary>
        /// Set Pending Grid Columns
        /// </summary>
        private void SetPendingGridColumns()
        {
            // Rebuilds the pending grid's columns from scratch. Only Map Id, Next Run Date and
            // Last Run Success are visible by default; the Active and date columns are added
            // hidden, so they stay bound.
            dgvScheduleMaster.Columns.Clear();
            GridColumn colMapId = new GridColumn() { FieldName = "Id", Name = "Id", Caption = "Map Id", VisibleIndex = 0 };
            colMapId.AppearanceHeader.ForeColor = Color.Blue;
            colMapId.AppearanceHeader.Options.UseForeColor = true;
            colMapId.MinWidth = 100;
            colMapId.OptionsColumn.AllowEdit = false;
            dgvScheduleMaster.Columns.Add(colMapId);
            GridColumn colNpextRunDate = new GridColumn() { FieldName = "NextRunDateTime", Name = "NextRunDateTime", Caption = "Next Run Date", VisibleIndex = 1 };
            colNpextRunDate.OptionsColumn.AllowEdit = false;
            colNpextRunDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            colNpextRunDate.MinWidth = 100;
            colNpextRunDate.DisplayFormat.FormatString = "G";
            dgvScheduleMaster.Columns.Add(colNpextRunDate);
            GridColumn colActive = new GridColumn() { FieldName = "Active", Name = "Active", Caption = "Active", VisibleIndex = 2 };
            colActive.AppearanceHeader.ForeColor = Color.Blue;
            colActive.AppearanceHeader.Options.UseForeColor = true;
            colActive.OptionsColumn.AllowEdit = false;
            colActive.Visible = false;
            dgvScheduleMaster.Columns.Add(colActive);
            GridColumn colSuccess = new GridColumn() { FieldName = "LastRunSuccess", Name = "LastRunSuccess", Caption = "Last Run Success", VisibleIndex = 3 };
            colSuccess.OptionsColumn.AllowEdit = false;
            colSuccess.MinWidth = 100;
            dgvScheduleMaster.Columns.Add(colSuccess);
            GridColumn colSuccessDate = new GridColumn() { FieldName = "LastSuccessRunDateTime", Name = "LastSuccessRunDateTime", Caption = "Last Success Date", VisibleIndex = -1 };
            colSuccessDate.Visible = false;
            colSuccessDate.OptionsColumn.AllowEdit = false;
            colSuccessDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            colSuccessDate.DisplayFormat.FormatString = "G";
            colSuccessDate.Visible = false;
            dgvScheduleMaster.Columns.Add(colSuccessDate);
            GridColumn colFailDate = new GridColumn() { FieldName = "LastFailRunDateTime", Name = "LastFailRunDateTime", Caption = "Last Fail Date", VisibleIndex = -1 };
            colFailDate.Visible = false;
            colFailDate.OptionsColumn.AllowEdit = false;
            colFailDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            colFailDate.DisplayFormat.FormatString = "G";
            colFailDate.Visible = false;
            dgvScheduleMaster.Columns.Add(colFailDate);
            // The nullable date columns have visible indexes but start hidden, so a restored
            // layout can show them in place of the raw dates.
            GridColumn colSuccessDateNullable = new GridColumn() { FieldName = "LastSuccessRunDateTimeNullable", Name = "LastSuccessRunDateTimeNullable", Caption = "Last Success Date", VisibleIndex = 4 };
            colSuccessDateNullable.OptionsColumn.AllowEdit = false;
            colSuccessDateNullable.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            colSuccessDateNullable.DisplayFormat.FormatString = "G";
            colSuccessDateNullable.Visible = false;
            dgvScheduleMaster.Columns.Add(colSuccessDateNullable);
            GridColumn colFailDateNullable = new GridColumn() { FieldName = "LastFailRunDateTimeNullable", Name = "LastFailRunDateTimeNullable", Caption = "Last Fail Date", VisibleIndex = 5 };
            colFailDateNullable.OptionsColumn.AllowEdit = false;
            colFailDateNullable.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            colFailDateNullable.DisplayFormat.FormatString = "G";
            colFailDateNullable.Visible = false;
            dgvScheduleMaster.Columns.Add(colFailDateNullable);
            // A stored "ScheduleGrid" layout is applied on top of the defaults. Its text is
            // converted with Encoding.Default, the system ANSI code page, whereas the dock layout
            // uses UTF-8.
            if (base.UserOptions.FormOptionDetails.Any(x => x.Identifier == "ScheduleGrid"))
            {
                UserFormOptionDetail opt = UserOptions.FormOptionDetails.First(x => x.Identifier == "ScheduleGrid");
                MemoryStream stream = new MemoryStream(Encoding.Default.GetBytes(opt.DetailValue));
                dgvScheduleMaster.RestoreLayoutFromStream(stream);
            }
        }

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// Releases the designer component container when it was created, then lets the base
			// form dispose of its controls.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormManagement));
			DevExpress.XtraCharts.XYDiagram xyDiagram1 = new DevExpress.XtraCharts.XYDiagram();
			DevExpress.XtraCharts.CustomAxisLabel customAxisLabel1 = new DevExpress.XtraCharts.CustomAxisLabel();
			DevExpress.XtraCharts.CustomAxisLabel customAxisLabel2 = new DevExpress.XtraCharts.CustomAxisLabel();
			DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series();
			DevExpress.XtraCharts.SideBySideBarSeriesLabel sideBySideBarSeriesLabel1 = new DevExpress.XtraCharts.SideBySideBarSeriesLabel();
			DevExpress.XtraCharts.PointOptions pointOptions1 = new DevExpress.XtraCharts.PointOptions();
			DevExpress.XtraCharts.SeriesPoint seriesPoint1 = new DevExpress.XtraCharts.SeriesPoint("1", new object[] { ((object)(0.7D)) });
			DevExpress.XtraCharts.SideBySideBarSeriesView sideBySideBarSeriesView1 = new DevExpress.XtraCharts.SideBySideBarSeriesView();
			DevExpress.XtraCharts.Series series2 = new DevExpress.XtraCharts.Series();
			DevExpress.XtraCharts.SideBySideBarSeriesLabel sideBySideBarSeriesLabel2 = new DevExpress.XtraCharts.SideBySideBarSeriesLabel();
			DevExpress.XtraCharts.PointOptions pointOptions2 = new DevExpress.XtraCharts.PointOptions();
			DevExpress.XtraCharts.PointOptions pointOptions3 = new DevExpress.XtraCharts.PointOptions();
			DevExpress.XtraCharts.SeriesPoint seriesPoint2 = new DevExpress.XtraCharts.SeriesPoint("2", new object[] { ((object)(0.3D)) });
			DevExpress.XtraCharts.SideBySideBarSeriesView sideBySideBarSeriesView2 = new DevExpress.XtraCharts.SideBySideBarSeriesView();
			this.dockManagerManagementWindow = new DevExpress.XtraBars.Docking.DockManager();
			this.components = new System.ComponentModel.Container();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.barManager2 = new DevExpress.XtraBars.BarManager(this.components);
			this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
			this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
			this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
			this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
			this.barButtonItemActivate = new DevExpress.XtraBars.BarButtonItem();
			this.panelContainer1 = new DevExpress.XtraBars.Docking.DockPanel();
			this.dockPanelRecentLogins = new DevExpress.XtraBars.Docking.DockPanel();
			this.controlContainer1 = new DevExpress.XtraBars.Docking.ControlContainer();
			this.gridControlRecentLogins = new DevExpress.XtraGrid.GridControl();
			this.bindingSourceLoginHistory = new System.Windows.Forms.BindingSource(this.components);
			this.gridViewRecentLogins = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
			this.bar2 = new DevExpress.XtraBars.Bar();
			this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
			this.iRecentProcessErrors = new DevExpress.XtraBars.BarCheckItem();
			this.iRecentLogins = new DevExpress.XtraBars.BarCheckItem();
			this.iScheduleServers = new DevExpress.XtraBars.BarCheckItem();
			this.iPendingScheduledMaps = new DevExpress.XtraBars.BarCheckItem();
			this.iResetToDefault = new DevExpress.XtraBars.BarButtonItem();
			this.iSetAsDefault = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemRefresh = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemSettings = new DevExpress.XtraBars.BarButtonItem();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.barCheckItem1 = new DevExpress.XtraBars.BarCheckItem();
			this.dockPanelPendingScheduledMaps = new DevExpress.XtraBars.Docking.DockPanel();
			this.controlContainer2 = new DevExpress.XtraBars.Docking.ControlContainer();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.gridPendingMaps = new DevExpress.XtraGrid.GridControl();
			this.scheduleMasterBindigSource = new System.Windows.Forms.BindingSource(this.components);
			this.dgvScheduleMaster = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.dockPanelScheduleServers = new DevExpress.XtraBars.Docking.DockPanel();
			this.dockPanel4_Container = new DevExpress.XtraBars.Docking.ControlContainer();
			this.treeListServers = new DevExpress.XtraTreeList.TreeList();
			this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.dockPanelProcessErrors = new DevExpress.XtraBars.Docking.DockPanel();
			this.dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
			this.gridControl = new DevExpress.XtraGrid.GridControl();
			this.gridViewProcessErrors = new FocusFindGridView();
			this.dockPanel3 = new DevExpress.XtraBars.Docking.DockPanel();
			this.controlContainer3 = new DevExpress.XtraBars.Docking.ControlContainer();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.gridMapRuns = new DevExpress.XtraGrid.GridControl();
			this.gridViewMapRuns = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.chartControl = new DevExpress.XtraCharts.ChartControl();
			this.documentManager1 = new DevExpress.XtraBars.Docking2010.DocumentManager();
			this.tabbedView1 = new DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView();
			this.documentGroup5 = new DevExpress.XtraBars.Docking2010.Views.Tabbed.DocumentGroup();
			this.document5 = new DevExpress.XtraBars.Docking2010.Views.Tabbed.Document();
			this.document1 = new DevExpress.XtraBars.Docking2010.Views.Tabbed.Document();
			this.documentGroup1 = new DevExpress.XtraBars.Docking2010.Views.Tabbed.DocumentGroup();
			this.popupMenu1 = new DevExpress.XtraBars.PopupMenu();
			this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
			this.documentGroup2 = new DevExpress.XtraBars.Docking2010.Views.Tabbed.DocumentGroup();
			this.document2 = new DevExpress.XtraBars.Docking2010.Views.Tabbed.Document();
			this.documentGroup3 = new DevExpress.XtraBars.Docking2010.Views.Tabbed.DocumentGroup();
			this.document3 = new DevExpress.XtraBars.Docking2010.Views.Tabbed.Document();
			((System.ComponentModel.ISupportInitialize)(this.dockManagerManagementWindow)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager2)).BeginInit();
			this.panelContainer1.SuspendLayout();
			this.dockPanelRecentLogins.SuspendLayout();
			this.controlContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridControlRecentLogins)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceLoginHistory)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewRecentLogins)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
			this.dockPanelPendingScheduledMaps.SuspendLayout();
			this.controlContainer2.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridPendingMaps)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.scheduleMasterBindigSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvScheduleMaster)).BeginInit();
			this.dockPanelScheduleServers.SuspendLayout();
			this.dockPanel4_Container.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.treeListServers)).BeginInit();
			this.dockPanelProcessErrors.SuspendLayout();
			this.dockPanel1_Container.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewProcessErrors)).BeginInit();
			this.dockPanel3.SuspendLayout();
			this.controlContainer3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridMapRuns)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewMapRuns)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chartControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(xyDiagram1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesLabel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(series2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesLabel2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesView2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.documentManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tabbedView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.documentGroup5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.document5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.document1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.documentGroup1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.documentGroup2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.document2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.documentGroup3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.document3)).BeginInit();
			this.SuspendLayout();
			// 
			// dockManagerManagementWindow
			// 
			this.dockManagerManagementWindow.Form = this;
			this.dockManagerManagementWindow.Images = this.imageList1;
			this.dockManagerManagementWindow.MenuManager = this.barManager1;
			this.dockManagerManagementWindow.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
			this.panelContainer1,
			this.dockPanelProcessErrors,
			this.dockPanel3});
			this.dockManagerManagementWindow.TopZIndexControls.AddRange(new string[] {
			"DevExpress.XtraBars.BarDockControl",
			"DevExpress.XtraBars.StandaloneBarDockControl",
			"System.Windows.Forms.StatusBar",
			"System.Windows.Forms.MenuStrip",
			"System.Windows.Forms.StatusStrip",
			"DevExpress.XtraBars.Ribbon.RibbonStatusBar",
			"DevExpress.XtraBars.Ribbon.RibbonControl"});
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "16_l_remove.gif");
			this.imageList1.Images.SetKeyName(1, "18_import.gif");
			this.imageList1.Images.SetKeyName(2, "Edit16.png");
			this.imageList1.Images.SetKeyName(3, "New Add16.png");
			this.imageList1.Images.SetKeyName(4, "16_l_refresh.gif");
			this.imageList1.Images.SetKeyName(5, "settings (5).png");
			this.imageList1.Images.SetKeyName(6, "ico_16_4230_d.gif");
			this.imageList1.Images.SetKeyName(7, "settings (4).ico");
			this.imageList1.Images.SetKeyName(8, "Reoccurence16x16.GIF");
			this.imageList1.Images.SetKeyName(9, "Settings16.png");
			this.imageList1.Images.SetKeyName(10, "WindowTriPaneCheck16.png");
			this.imageList1.Images.SetKeyName(11, "WindowTriPaneRefresh16.png");
			this.imageList1.Images.SetKeyName(12, "WindowTriPaneSearch16.png");
			// 
			// barManager2
			// 
			this.barManager2.AllowCustomization = false;
			this.barManager2.DockControls.Add(this.barDockControl1);
			this.barManager2.DockControls.Add(this.barDockControl2);
			this.barManager2.DockControls.Add(this.barDockControl3);
			this.barManager2.DockControls.Add(this.barDockControl4);
			this.barManager2.DockManager = this.dockManagerManagementWindow;
			this.barManager2.Form = this;
			this.barManager2.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
			this.barButtonItemActivate});
			this.barManager2.MaxItemId = 1;
			// 
			// barDockControl1
			// 
			this.barDockControl1.CausesValidation = false;
			this.barDockControl1.Dock = System.Windows.Forms.DockStyle.Top;
			this.barDockControl1.Location = new System.Drawing.Point(0, 24);
			this.barDockControl1.Size = new System.Drawing.Size(746, 0);
			// 
			// barDockControl2
			// 
			this.barDockControl2.CausesValidation = false;
			this.barDockControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.barDockControl2.Location = new System.Drawing.Point(0, 633);
			this.barDockControl2.Size = new System.Drawing.Size(746, 0);
			// 
			// barDockControl3
			// 
			this.barDockControl3.CausesValidation = false;
			this.barDockControl3.Dock = System.Windows.Forms.DockStyle.Left;
			this.barDockControl3.Location = new System.Drawing.Point(0, 24);
			this.barDockControl3.Size = new System.Drawing.Size(0, 609);
			// 
			// barDockControl4
			// 
			this.barDockControl4.CausesValidation = false;
			this.barDockControl4.Dock = System.Windows.Forms.DockStyle.Right;
			this.barDockControl4.Location = new System.Drawing.Point(746, 24);
			this.barDockControl4.Size = new System.Drawing.Size(0, 609);
			// 
			// barButtonItemActivate
			// 
			this.barButtonItemActivate.Caption = "Activate";
			this.barButtonItemActivate.Id = 0;
			this.barButtonItemActivate.Name = "barButtonItemActivate";
			this.barButtonItemActivate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemActivate_ItemClick);
			// 
			// panelContainer1
			// 
			this.panelContainer1.Controls.Add(this.dockPanelRecentLogins);
			this.panelContainer1.Controls.Add(this.dockPanelPendingScheduledMaps);
			this.panelContainer1.Controls.Add(this.dockPanelScheduleServers);
			this.panelContainer1.Dock = DevExpress.XtraBars.Docking.DockingStyle.Left;
			this.panelContainer1.FloatSize = new System.Drawing.Size(284, 262);
			this.panelContainer1.ID = new System.Guid("e1b1b820-8504-46c5-a2e0-3eb3182df668");
			this.panelContainer1.Location = new System.Drawing.Point(0, 24);
			this.panelContainer1.Name = "panelContainer1";
			this.panelContainer1.OriginalSize = new System.Drawing.Size(200, 200);
			this.panelContainer1.Size = new System.Drawing.Size(200, 609);
			this.panelContainer1.Text = "panelContainer1";
			// 
			// dockPanelRecentLogins
			// 
			this.dockPanelRecentLogins.Controls.Add(this.controlContainer1);
			this.dockPanelRecentLogins.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
			this.dockPanelRecentLogins.FloatSize = new System.Drawing.Size(200, 250);
			this.dockPanelRecentLogins.FloatVertical = true;
			this.dockPanelRecentLogins.ID = new System.Guid("8bf76e90-6ab4-436c-ac36-a614fb93df51");
			this.dockPanelRecentLogins.Location = new System.Drawing.Point(0, 0);
			this.dockPanelRecentLogins.Name = "dockPanelRecentLogins";
			this.dockPanelRecentLogins.Options.AllowDockAsTabbedDocument = false;
			this.dockPanelRecentLogins.Options.AllowFloating = false;
			this.dockPanelRecentLogins.Options.FloatOnDblClick = false;
			this.dockPanelRecentLogins.Options.ShowMaximizeButton = false;
			this.dockPanelRecentLogins.OriginalSize = new System.Drawing.Size(241, 65);
			this.dockPanelRecentLogins.Size = new System.Drawing.Size(200, 266);
			this.dockPanelRecentLogins.Text = "Recent Logins";
			this.dockPanelRecentLogins.ClosedPanel += new DevExpress.XtraBars.Docking.DockPanelEventHandler(this.dockPanelRecentLogins_ClosedPanel);
			// 
			// controlContainer1
			// 
			this.controlContainer1.Controls.Add(this.gridControlRecentLogins);
			this.controlContainer1.Location = new System.Drawing.Point(4, 23);
			this.controlContainer1.Name = "controlContainer1";
			this.controlContainer1.Size = new System.Drawing.Size(192, 239);
			this.controlContainer1.TabIndex = 0;
			// 
			// gridControlRecentLogins
			// 
			this.gridControlRecentLogins.DataSource = this.bindingSourceLoginHistory;
			this.gridControlRecentLogins.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridControlRecentLogins.Location = new System.Drawing.Point(0, 0);
			this.gridControlRecentLogins.MainView = this.gridViewRecentLogins;
			this.gridControlRecentLogins.MenuManager = this.barManager1;
			this.gridControlRecentLogins.Name = "gridControlRecentLogins";
			this.gridControlRecentLogins.Size = new System.Drawing.Size(192, 239);
			this.gridControlRecentLogins.TabIndex = 13;
			this.gridControlRecentLogins.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gridViewRecentLogins});
			// 
			// gridViewRecentLogins
			// 
			this.gridViewRecentLogins.GridControl = this.gridControlRecentLogins;
			this.gridViewRecentLogins.Name = "gridViewRecentLogins";
			this.gridViewRecentLogins.OptionsSelection.MultiSelect = true;
			this.gridViewRecentLogins.OptionsView.ShowGroupPanel = false;
			// 
			// barManager1
			// 
			this.barManager1.AllowMoveBarOnToolbar = false;
			this.barManager1.AllowQuickCustomization = false;
			this.barManager1.AllowShowToolbarsPopup = false;
			this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
			this.bar2});
			this.barManager1.DockControls.Add(this.barDockControlTop);
			this.barManager1.DockControls.Add(this.barDockControlBottom);
			this.barManager1.DockControls.Add(this.barDockControlLeft);
			this.barManager1.DockControls.Add(this.barDockControlRight);
			this.barManager1.DockManager = this.dockManagerManagementWindow;
			this.barManager1.Form = this;
			this.barManager1.Images = this.imageList1;
			this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
			this.barSubItem1,
			this.iRecentProcessErrors,
			this.iRecentLogins,
			this.iScheduleServers,
			this.barButtonItemSettings,
			this.barButtonItemRefresh,
			this.barCheckItem1,
			this.iPendingScheduledMaps,
			this.iResetToDefault,
			this.iSetAsDefault});
			this.barManager1.LargeImages = this.imageList1;
			this.barManager1.MainMenu = this.bar2;
			this.barManager1.MaxItemId = 14;
			// 
			// bar2
			// 
			this.bar2.BarName = "Main menu";
			this.bar2.DockCol = 0;
			this.bar2.DockRow = 0;
			this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barSubItem1, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
			new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barButtonItemRefresh, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
			new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barButtonItemSettings, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
			this.bar2.OptionsBar.AllowQuickCustomization = false;
			this.bar2.OptionsBar.DisableClose = true;
			this.bar2.OptionsBar.DisableCustomization = true;
			this.bar2.OptionsBar.DrawDragBorder = false;
			this.bar2.OptionsBar.UseWholeRow = true;
			this.bar2.Text = "Main menu";
			// 
			// barSubItem1
			// 
			this.barSubItem1.Caption = "View";
			this.barSubItem1.Id = 1;
			this.barSubItem1.ImageIndex = 12;
			this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.iRecentProcessErrors),
			new DevExpress.XtraBars.LinkPersistInfo(this.iRecentLogins),
			new DevExpress.XtraBars.LinkPersistInfo(this.iScheduleServers),
			new DevExpress.XtraBars.LinkPersistInfo(this.iPendingScheduledMaps),
			new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.iResetToDefault, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
			new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.iSetAsDefault, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
			this.barSubItem1.Name = "barSubItem1";
			// 
			// iRecentProcessErrors
			// 
			this.iRecentProcessErrors.Caption = "Recent Process Errors";
			this.iRecentProcessErrors.Checked = true;
			this.iRecentProcessErrors.Id = 2;
			this.iRecentProcessErrors.Name = "iRecentProcessErrors";
			this.iRecentProcessErrors.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.iRecentProcessErrors_CheckedChanged);
			// 
			// iRecentLogins
			// 
			this.iRecentLogins.Caption = "Recent Login";
			this.iRecentLogins.Checked = true;
			this.iRecentLogins.Id = 3;
			this.iRecentLogins.Name = "iRecentLogins";
			this.iRecentLogins.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.iRecentLogins_CheckedChanged);
			// 
			// iScheduleServers
			// 
			this.iScheduleServers.Caption = "Schedule Servers";
			this.iScheduleServers.Checked = true;
			this.iScheduleServers.Id = 5;
			this.iScheduleServers.Name = "iScheduleServers";
			this.iScheduleServers.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.iScheduleServers_CheckedChanged);
			// 
			// iPendingScheduledMaps
			// 
			this.iPendingScheduledMaps.Caption = "Pending Scheduled Maps";
			this.iPendingScheduledMaps.Checked = true;
			this.iPendingScheduledMaps.Id = 11;
			this.iPendingScheduledMaps.Name = "iPendingScheduledMaps";
			this.iPendingScheduledMaps.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iPendingScheduledMaps_ItemClick);
			// 
			// iResetToDefault
			// 
			this.iResetToDefault.Caption = "Reset to default";
			this.iResetToDefault.Id = 12;
			this.iResetToDefault.ImageIndex = 11;
			this.iResetToDefault.Name = "iResetToDefault";
			this.iResetToDefault.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iResetToDefault_ItemClick);
			// 
			// iSetAsDefault
			// 
			this.iSetAsDefault.Caption = "Set current view as default";
			this.iSetAsDefault.Id = 13;
			this.iSetAsDefault.ImageIndex = 10;
			this.iSetAsDefault.Name = "iSetAsDefault";
			this.iSetAsDefault.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iSetAsDefault_ItemClick);
			// 
			// barButtonItemRefresh
			// 
			this.barButtonItemRefresh.Caption = "Refresh";
			this.barButtonItemRefresh.Id = 8;
			this.barButtonItemRefresh.ImageIndex = 4;
			this.barButtonItemRefresh.Name = "barButtonItemRefresh";
			this.barButtonItemRefresh.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.barButtonItemRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemRefresh_ItemClick);
			// 
			// barButtonItemSettings
			// 
			this.barButtonItemSettings.Caption = "Settings...";
			this.barButtonItemSettings.Id = 7;
			this.barButtonItemSettings.ImageIndex = 9;
			this.barButtonItemSettings.Name = "barButtonItemSettings";
			this.barButtonItemSettings.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemSettings_ItemClick);
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
			this.barDockControlTop.Size = new System.Drawing.Size(746, 24);
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.barDockControlBottom.Location = new System.Drawing.Point(0, 633);
			this.barDockControlBottom.Size = new System.Drawing.Size(746, 0);
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.barDockControlLeft.Location = new System.Drawing.Point(0, 24);
			this.barDockControlLeft.Size = new System.Drawing.Size(0, 609);
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.barDockControlRight.Location = new System.Drawing.Point(746, 24);
			this.barDockControlRight.Size = new System.Drawing.Size(0, 609);
			// 
			// barCheckItem1
			// 
			this.barCheckItem1.Caption = "barCheckItem1";
			this.barCheckItem1.Id = 10;
			this.barCheckItem1.Name = "barCheckItem1";
			// 
			// dockPanelPendingScheduledMaps
			// 
			this.dockPanelPendingScheduledMaps.Controls.Add(this.controlContainer2);
			this.dockPanelPendingScheduledMaps.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
			this.dockPanelPendingScheduledMaps.FloatSize = new System.Drawing.Size(278, 118);
			this.dockPanelPendingScheduledMaps.ID = new System.Guid("f9f46df6-5710-4a16-9708-a217ddd88fc3");
			this.dockPanelPendingScheduledMaps.Location = new System.Drawing.Point(0, 266);
			this.dockPanelPendingScheduledMaps.Name = "dockPanelPendingScheduledMaps";
			this.dockPanelPendingScheduledMaps.Options.AllowDockAsTabbedDocument = false;
			this.dockPanelPendingScheduledMaps.Options.AllowFloating = false;
			this.dockPanelPendingScheduledMaps.Options.FloatOnDblClick = false;
			this.dockPanelPendingScheduledMaps.Options.ShowMaximizeButton = false;
			this.dockPanelPendingScheduledMaps.OriginalSize = new System.Drawing.Size(165, 174);
			this.dockPanelPendingScheduledMaps.Size = new System.Drawing.Size(200, 192);
			this.dockPanelPendingScheduledMaps.Text = "Pending Scheduled Maps";
			this.dockPanelPendingScheduledMaps.ClosedPanel += new DevExpress.XtraBars.Docking.DockPanelEventHandler(this.dockPanelPendingScheduledMaps_ClosedPanel);
			// 
			// controlContainer2
			// 
			this.controlContainer2.Controls.Add(this.tableLayoutPanel1);
			this.controlContainer2.Location = new System.Drawing.Point(4, 23);
			this.controlContainer2.Name = "controlContainer2";
			this.controlContainer2.Size = new System.Drawing.Size(192, 165);
			this.controlContainer2.TabIndex = 0;
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.gridPendingMaps, 0, 0);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.Size = new System.Drawing.Size(192, 165);
			this.tableLayoutPanel1.TabIndex = 2;
			// 
			// gridPendingMaps
			// 
			this.gridPendingMaps.DataSource = this.scheduleMasterBindigSource;
			this.gridPendingMaps.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridPendingMaps.Location = new System.Drawing.Point(3, 3);
			this.gridPendingMaps.MainView = this.dgvScheduleMaster;
			this.gridPendingMaps.MenuManager = this.barManager1;
			this.gridPendingMaps.Name = "gridPendingMaps";
			this.gridPendingMaps.Size = new System.Drawing.Size(186, 159);
			this.gridPendingMaps.TabIndex = 0;
			this.gridPendingMaps.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.dgvScheduleMaster});
			// 
			// dgvScheduleMaster
			// 
			this.dgvScheduleMaster.GridControl = this.gridPendingMaps;
			this.dgvScheduleMaster.Name = "dgvScheduleMaster";
			this.dgvScheduleMaster.OptionsSelection.MultiSelect = true;
			this.dgvScheduleMaster.OptionsView.ShowGroupPanel = false;
			this.dgvScheduleMaster.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvScheduleMaster_MouseDown);
			// 
			// dockPanelScheduleServers
			// 
			this.dockPanelScheduleServers.Controls.Add(this.dockPanel4_Container);
			this.dockPanelScheduleServers.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
			this.dockPanelScheduleServers.FloatSize = new System.Drawing.Size(284, 262);
			this.dockPanelScheduleServers.ID = new System.Guid("a56f387b-715e-4e10-a962-366837a8402f");
			this.dockPanelScheduleServers.Location = new System.Drawing.Point(0, 458);
			this.dockPanelScheduleServers.Name = "dockPanelScheduleServers";
			this.dockPanelScheduleServers.Options.AllowDockAsTabbedDocument = false;
			this.dockPanelScheduleServers.Options.AllowDockFill = false;
			this.dockPanelScheduleServers.Options.AllowFloating = false;
			this.dockPanelScheduleServers.Options.FloatOnDblClick = false;
			this.dockPanelScheduleServers.Options.ShowMaximizeButton = false;
			this.dockPanelScheduleServers.OriginalSize = new System.Drawing.Size(200, 200);
			this.dockPanelScheduleServers.Size = new System.Drawing.Size(200, 151);
			this.dockPanelScheduleServers.Text = "Schedule Servers";
			this.dockPanelScheduleServers.ClosedPanel += new DevExpress.XtraBars.Docking.DockPanelEventHandler(this.dockPanelScheduleServers_ClosedPanel);
			// 
			// dockPanel4_Container
			// 
			this.dockPanel4_Container.Controls.Add(this.treeListServers);
			this.dockPanel4_Container.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dockPanel4_Container.Location = new System.Drawing.Point(4, 23);
			this.dockPanel4_Container.Name = "dockPanel4_Container";
			this.dockPanel4_Container.Size = new System.Drawing.Size(192, 124);
			this.dockPanel4_Container.TabIndex = 0;
			// 
			// treeListServers
			// 
			this.treeListServers.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
			this.treeListColumn1});
			this.treeListServers.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeListServers.FixedLineWidth = 1;
			this.treeListServers.Location = new System.Drawing.Point(0, 0);
			this.treeListServers.Name = "treeListServers";
			this.treeListServers.OptionsBehavior.DragNodes = true;
			this.treeListServers.OptionsBehavior.Editable = false;
			this.treeListServers.OptionsView.ShowColumns = false;
			this.treeListServers.OptionsView.ShowHorzLines = false;
			this.treeListServers.OptionsView.ShowIndicator = false;
			this.treeListServers.Size = new System.Drawing.Size(192, 124);
			this.treeListServers.TabIndex = 8;
			this.treeListServers.TreeLineStyle = DevExpress.XtraTreeList.LineStyle.Percent50;
			this.treeListServers.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.treeListServers_CustomDrawNodeCell);
			this.treeListServers.MouseClick += new System.Windows.Forms.MouseEventHandler(this.treeListServers_MouseClick);
			// 
			// treeListColumn1
			// 
			this.treeListColumn1.Caption = "treeListColumn1";
			this.treeListColumn1.FieldName = "treeListColumn1";
			this.treeListColumn1.MinWidth = 49;
			this.treeListColumn1.Name = "treeListColumn1";
			this.treeListColumn1.Visible = true;
			this.treeListColumn1.VisibleIndex = 0;
			// 
			// dockPanelProcessErrors
			// 
			this.dockPanelProcessErrors.Controls.Add(this.dockPanel1_Container);
			this.dockPanelProcessErrors.Dock = DevExpress.XtraBars.Docking.DockingStyle.Bottom;
			this.dockPanelProcessErrors.FloatSize = new System.Drawing.Size(284, 262);
			this.dockPanelProcessErrors.FloatVertical = true;
			this.dockPanelProcessErrors.ID = new System.Guid("34417522-50c7-44be-b9ea-4041bf82912f");
			this.dockPanelProcessErrors.Location = new System.Drawing.Point(200, 462);
			this.dockPanelProcessErrors.Name = "dockPanelProcessErrors";
			this.dockPanelProcessErrors.Options.AllowDockAsTabbedDocument = false;
			this.dockPanelProcessErrors.Options.AllowFloating = false;
			this.dockPanelProcessErrors.Options.FloatOnDblClick = false;
			this.dockPanelProcessErrors.OriginalSize = new System.Drawing.Size(200, 171);
			this.dockPanelProcessErrors.Size = new System.Drawing.Size(546, 171);
			this.dockPanelProcessErrors.Text = "Recent Process Errors";
			this.dockPanelProcessErrors.ClosedPanel += new DevExpress.XtraBars.Docking.DockPanelEventHandler(this.dockPanelProcessErrors_ClosedPanel);
			// 
			// dockPanel1_Container
			// 
			this.dockPanel1_Container.Controls.Add(this.gridControl);
			this.dockPanel1_Container.Location = new System.Drawing.Point(4, 23);
			this.dockPanel1_Container.Name = "dockPanel1_Container";
			this.dockPanel1_Container.Size = new System.Drawing.Size(538, 144);
			this.dockPanel1_Container.TabIndex = 0;
			// 
			// gridControl
			// 
			this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridControl.Location = new System.Drawing.Point(0, 0);
			this.gridControl.MainView = this.gridViewProcessErrors;
			this.gridControl.Name = "gridControl";
			this.gridControl.Size = new System.Drawing.Size(538, 144);
			this.gridControl.TabIndex = 18;
			this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gridViewProcessErrors});
			// 
			// gridViewProcessErrors
			// 
			this.gridViewProcessErrors.GridControl = this.gridControl;
			this.gridViewProcessErrors.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
			new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Count, "MapId", ((DevExpress.XtraGrid.Columns.GridColumn)(null)), "", "MapId")});
			this.gridViewProcessErrors.Name = "gridViewProcessErrors";
			this.gridViewProcessErrors.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
			this.gridViewProcessErrors.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
			this.gridViewProcessErrors.OptionsBehavior.AutoPopulateColumns = false;
			this.gridViewProcessErrors.OptionsCustomization.AllowGroup = false;
			this.gridViewProcessErrors.OptionsSelection.MultiSelect = true;
			this.gridViewProcessErrors.OptionsView.EnableAppearanceEvenRow = true;
			this.gridViewProcessErrors.OptionsView.ShowGroupPanel = false;
			this.gridViewProcessErrors.PaintStyleName = "Skin";
			this.gridViewProcessErrors.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewProcessErrors_FocusedRowChanged);
			this.gridViewProcessErrors.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridViewProcessErrors_MouseDown);
			// 
			// dockPanel3
			// 
			this.dockPanel3.Controls.Add(this.controlContainer3);
			this.dockPanel3.DockedAsTabbedDocument = true;
			this.dockPanel3.FloatLocation = new System.Drawing.Point(398, 145);
			this.dockPanel3.FloatSize = new System.Drawing.Size(200, 150);
			this.dockPanel3.ID = new System.Guid("000f3262-740f-4f15-99a3-25fd49929b6c");
			this.dockPanel3.Name = "dockPanel3";
			this.dockPanel3.Options.FloatOnDblClick = false;
			this.dockPanel3.Options.ShowAutoHideButton = false;
			this.dockPanel3.Options.ShowCloseButton = false;
			this.dockPanel3.Options.ShowMaximizeButton = false;
			this.dockPanel3.OriginalSize = new System.Drawing.Size(300, 300);
			this.dockPanel3.Text = "Recent Map Runs";
			// 
			// controlContainer3
			// 
			this.controlContainer3.Controls.Add(this.splitContainer1);
			this.controlContainer3.Location = new System.Drawing.Point(0, 0);
			this.controlContainer3.Name = "controlContainer3";
			this.controlContainer3.Size = new System.Drawing.Size(540, 410);
			this.controlContainer3.TabIndex = 0;
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.IsSplitterFixed = true;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.splitContainer1.Panel1.Controls.Add(this.gridMapRuns);
			this.splitContainer1.Panel2.Controls.Add(this.chartControl);
			this.splitContainer1.Size = new System.Drawing.Size(540, 410);
			this.splitContainer1.SplitterDistance = 299;
			this.splitContainer1.TabIndex = 1;
			// 
			// gridMapRuns
			// 
			this.gridMapRuns.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridMapRuns.Location = new System.Drawing.Point(0, 0);
			this.gridMapRuns.MainView = this.gridViewMapRuns;
			this.gridMapRuns.MenuManager = this.barManager1;
			this.gridMapRuns.Name = "gridMapRuns";
			this.gridMapRuns.Size = new System.Drawing.Size(540, 299);
			this.gridMapRuns.TabIndex = 0;
			this.gridMapRuns.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gridViewMapRuns});
			// 
			// gridViewMapRuns
			// 
			this.gridViewMapRuns.GridControl = this.gridMapRuns;
			this.gridViewMapRuns.Name = "gridViewMapRuns";
			this.gridViewMapRuns.OptionsLayout.Columns.AddNewColumns = false;
			this.gridViewMapRuns.OptionsLayout.Columns.RemoveOldColumns = false;
			this.gridViewMapRuns.OptionsSelection.MultiSelect = true;
			this.gridViewMapRuns.OptionsView.ShowGroupPanel = false;
			this.gridViewMapRuns.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridViewMapRuns_MouseDown);
			// 
			// chartControl
			// 
			this.chartControl.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
			this.chartControl.CrosshairEnabled = DevExpress.Utils.DefaultBoolean.False;
			xyDiagram1.AxisX.Color = System.Drawing.Color.FromArgb(255, 255, 255);
			customAxisLabel1.AxisValueSerializable = "1";
			customAxisLabel1.Name = "Successful";
			customAxisLabel2.AxisValueSerializable = "2";
			customAxisLabel2.Name = "Failed";
			xyDiagram1.AxisX.CustomLabels.AddRange(new DevExpress.XtraCharts.CustomAxisLabel[] {
			customAxisLabel1,
			customAxisLabel2});
			xyDiagram1.AxisX.Label.EnableAntialiasing = DevExpress.Utils.DefaultBoolean.True;
			xyDiagram1.AxisX.Tickmarks.MinorVisible = false;
			xyDiagram1.AxisX.Tickmarks.Visible = false;
			xyDiagram1.AxisX.VisibleInPanesSerializable = "-1";
			xyDiagram1.AxisX.VisualRange.Auto = false;
			xyDiagram1.AxisX.VisualRange.AutoSideMargins = false;
			xyDiagram1.AxisX.VisualRange.MaxValueSerializable = "3";
			xyDiagram1.AxisX.VisualRange.MinValueSerializable = "0";
			xyDiagram1.AxisX.VisualRange.SideMarginsValue = 0D;
			xyDiagram1.AxisX.WholeRange.Auto = false;
			xyDiagram1.AxisX.WholeRange.AutoSideMargins = false;
			xyDiagram1.AxisX.WholeRange.MaxValueSerializable = "3";
			xyDiagram1.AxisX.WholeRange.MinValueSerializable = "0";
			xyDiagram1.AxisX.WholeRange.SideMarginsValue = 0D;
			xyDiagram1.AxisY.Label.EnableAntialiasing = DevExpress.Utils.DefaultBoolean.False;
			xyDiagram1.AxisY.Label.NumericOptions.Format = DevExpress.XtraCharts.NumericFormat.Percent;
			xyDiagram1.AxisY.Label.NumericOptions.Precision = 0;
			xyDiagram1.AxisY.Label.Visible = false;
			xyDiagram1.AxisY.Tickmarks.Visible = false;
			xyDiagram1.AxisY.Visible = false;
			xyDiagram1.AxisY.VisibleInPanesSerializable = "-1";
			xyDiagram1.AxisY.VisualRange.Auto = false;
			xyDiagram1.AxisY.VisualRange.AutoSideMargins = false;
			xyDiagram1.AxisY.VisualRange.MaxValueSerializable = "1";
			xyDiagram1.AxisY.VisualRange.MinValueSerializable = "0";
			xyDiagram1.AxisY.VisualRange.SideMarginsValue = 0D;
			xyDiagram1.AxisY.WholeRange.Auto = false;
			xyDiagram1.AxisY.WholeRange.AutoSideMargins = false;
			xyDiagram1.AxisY.WholeRange.MaxValueSerializable = "1";
			xyDiagram1.AxisY.WholeRange.MinValueSerializable = "0";
			xyDiagram1.AxisY.WholeRange.SideMarginsValue = 0D;
			xyDiagram1.DefaultPane.SizeInPixels = 611;
			xyDiagram1.DefaultPane.SizeMode = DevExpress.XtraCharts.PaneSizeMode.UseSizeInPixels;
			xyDiagram1.Margins.Bottom = 0;
			xyDiagram1.Margins.Left = 0;
			xyDiagram1.Margins.Right = 0;
			xyDiagram1.Margins.Top = 0;
			xyDiagram1.PaneDistance = 5;
			xyDiagram1.Rotated = true;
			this.chartControl.Diagram = xyDiagram1;
			this.chartControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.chartControl.Legend.VerticalIndent = 1;
			this.chartControl.Legend.Visible = false;
			this.chartControl.Location = new System.Drawing.Point(0, 0);
			this.chartControl.Name = "chartControl";
			pointOptions1.ValueNumericOptions.Format = DevExpress.XtraCharts.NumericFormat.Percent;
			pointOptions1.ValueNumericOptions.Precision = 0;
			sideBySideBarSeriesLabel1.PointOptions = pointOptions1;
			sideBySideBarSeriesLabel1.TextColor = System.Drawing.Color.Black;
			series1.Label = sideBySideBarSeriesLabel1;
			series1.LabelsVisibility = DevExpress.Utils.DefaultBoolean.True;
			series1.Name = "Successful";
			series1.Points.AddRange(new DevExpress.XtraCharts.SeriesPoint[] {
			seriesPoint1});
			series1.ShowInLegend = false;
			series1.ToolTipEnabled = DevExpress.Utils.DefaultBoolean.False;
			series1.ToolTipSeriesPattern = "";
			sideBySideBarSeriesView1.BarWidth = 0.9D;
			sideBySideBarSeriesView1.FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Solid;
			sideBySideBarSeriesView1.Shadow.Visible = true;
			series1.View = sideBySideBarSeriesView1;
			pointOptions2.ValueNumericOptions.Format = DevExpress.XtraCharts.NumericFormat.Percent;
			pointOptions2.ValueNumericOptions.Precision = 0;
			sideBySideBarSeriesLabel2.PointOptions = pointOptions2;
			series2.Label = sideBySideBarSeriesLabel2;
			series2.LabelsVisibility = DevExpress.Utils.DefaultBoolean.True;
			pointOptions3.ArgumentNumericOptions.Format = DevExpress.XtraCharts.NumericFormat.Percent;
			series2.LegendPointOptions = pointOptions3;
			series2.Name = "Failed";
			series2.Points.AddRange(new DevExpress.XtraCharts.SeriesPoint[] {
			seriesPoint2});
			series2.SynchronizePointOptions = false;
			series2.ToolTipEnabled = DevExpress.Utils.DefaultBoolean.False;
			sideBySideBarSeriesView2.BarWidth = 0.9D;
			sideBySideBarSeriesView2.Border.Color = System.Drawing.Color.FromArgb(255, 255, 255);
			sideBySideBarSeriesView2.Shadow.Visible = true;
			series2.View = sideBySideBarSeriesView2;
			this.chartControl.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
			series1,
			series2};
			this.chartControl.Size = new System.Drawing.Size(540, 107);
			this.chartControl.TabIndex = 0;
			this.chartControl.ToolTipEnabled = DevExpress.Utils.DefaultBoolean.False;
			this.chartControl.ToolTipOptions.ShowForPoints = false;
			// 
			// documentManager1
			// 
			this.documentManager1.ContainerControl = this;
			this.documentManager1.MenuManager = this.barManager1;
			this.documentManager1.ShowThumbnailsInTaskBar = DevExpress.Utils.DefaultBoolean.False;
			this.documentManager1.View = this.tabbedView1;
			this.documentManager1.ViewCollection.AddRange(new DevExpress.XtraBars.Docking2010.Views.BaseView[] {
			this.tabbedView1});
			// 
			// tabbedView1
			// 
			this.tabbedView1.AllowResetLayout = DevExpress.Utils.DefaultBoolean.True;
			this.tabbedView1.DocumentGroupProperties.ShowDocumentSelectorButton = false;
			this.tabbedView1.DocumentGroups.AddRange(new DevExpress.XtraBars.Docking2010.Views.Tabbed.DocumentGroup[] {
			this.documentGroup5});
			this.tabbedView1.DocumentProperties.AllowFloat = false;
			this.tabbedView1.DocumentProperties.ShowInDocumentSelector = false;
			this.tabbedView1.DocumentProperties.ShowPinButton = false;
			this.tabbedView1.Documents.AddRange(new DevExpress.XtraBars.Docking2010.Views.BaseDocument[] {
			this.document5});
			this.tabbedView1.UseDocumentSelector = DevExpress.Utils.DefaultBoolean.False;
			this.tabbedView1.BeginFloating += new DevExpress.XtraBars.Docking2010.Views.DocumentCancelEventHandler(this.tabbedView1_BeginFloating);
			// 
			// documentGroup5
			// 
			this.documentGroup5.Items.AddRange(new DevExpress.XtraBars.Docking2010.Views.Tabbed.Document[] {
			this.document5});
			// 
			// document5
			// 
			this.document5.Caption = "Recent Map Runs";
			this.document5.FloatLocation = new System.Drawing.Point(398, 145);
			this.document5.FloatSize = new System.Drawing.Size(200, 150);
			this.document5.Properties.AllowClose = DevExpress.Utils.DefaultBoolean.False;
			this.document5.Properties.AllowFloat = DevExpress.Utils.DefaultBoolean.True;
			this.document5.Properties.AllowFloatOnDoubleClick = DevExpress.Utils.DefaultBoolean.True;
			// 
			// document1
			// 
			this.document1.Caption = "Recent Map Runs";
			this.document1.FloatLocation = new System.Drawing.Point(0, 0);
			this.document1.FloatSize = new System.Drawing.Size(284, 262);
			this.document1.Properties.AllowClose = DevExpress.Utils.DefaultBoolean.False;
			this.document1.Properties.AllowFloat = DevExpress.Utils.DefaultBoolean.True;
			this.document1.Properties.ShowPinButton = DevExpress.Utils.DefaultBoolean.True;
			// 
			// popupMenu1
			// 
			this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemActivate)});
			this.popupMenu1.Manager = this.barManager2;
			this.popupMenu1.Name = "popupMenu1";
			// 
			// backgroundWorker
			// 
			this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
			this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
			// 
			// document2
			// 
			this.document2.Caption = "dockPanel3";
			this.document2.FloatLocation = new System.Drawing.Point(618, 276);
			this.document2.FloatSize = new System.Drawing.Size(200, 200);
			this.document2.Properties.AllowClose = DevExpress.Utils.DefaultBoolean.True;
			this.document2.Properties.AllowFloat = DevExpress.Utils.DefaultBoolean.True;
			this.document2.Properties.ShowPinButton = DevExpress.Utils.DefaultBoolean.True;
			// 
			// document3
			// 
			this.document3.Caption = "Recent Map Runs";
			this.document3.FloatLocation = new System.Drawing.Point(606, 280);
			this.document3.FloatSize = new System.Drawing.Size(200, 200);
			this.document3.Properties.AllowClose = DevExpress.Utils.DefaultBoolean.False;
			this.document3.Properties.AllowFloat = DevExpress.Utils.DefaultBoolean.True;
			this.document3.Properties.ShowPinButton = DevExpress.Utils.DefaultBoolean.True;
			// 
			// FormManagement
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(746, 633);
			this.Controls.Add(this.dockPanelProcessErrors);
			this.Controls.Add(this.panelContainer1);
			this.Controls.Add(this.barDockControl3);
			this.Controls.Add(this.barDockControl4);
			this.Controls.Add(this.barDockControl2);
			this.Controls.Add(this.barDockControl1);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FormManagement";
			this.Text = "Management Consol";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormManagement_FormClosing);
			this.Load += new System.EventHandler(this.FormManagement_Load);
			((System.ComponentModel.ISupportInitialize)(this.dockManagerManagementWindow)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager2)).EndInit();
			this.panelContainer1.ResumeLayout(false);
			this.dockPanelRecentLogins.ResumeLayout(false);
			this.controlContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridControlRecentLogins)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceLoginHistory)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewRecentLogins)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
			this.dockPanelPendingScheduledMaps.ResumeLayout(false);
			this.controlContainer2.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridPendingMaps)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.scheduleMasterBindigSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvScheduleMaster)).EndInit();
			this.dockPanelScheduleServers.ResumeLayout(false);
			this.dockPanel4_Container.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.treeListServers)).EndInit();
			this.dockPanelProcessErrors.ResumeLayout(false);
			this.dockPanel1_Container.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewProcessErrors)).EndInit();
			this.dockPanel3.ResumeLayout(false);
			this.controlContainer3.ResumeLayout(false);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridMapRuns)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewMapRuns)).EndInit();
			((System.ComponentModel.ISupportInitialize)(xyDiagram1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesLabel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesLabel2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesView2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(series2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chartControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.documentManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tabbedView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.documentGroup5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.document5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.document1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.documentGroup1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.documentGroup2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.document2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.documentGroup3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.document3)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
