/*
 * Drives the window where one data integration map is edited. The constructors give the form an
 * empty Map and may keep a map id. The Load handler checks the user and then builds the UI while a
 * loading flag is set. Each button handler reads or changes the shared _map and then refreshes the
 * grids or lists. Key fields are held both in listBoxKeys and in _map.KeyColumns, and the second
 * is rebuilt from the first. The _safeClose flag and the map's IsDirty flag decide whether closing
 * must first settle unsaved changes. Save, Run and Schedule all pass through the map's own
 * Required or Save checks.
 */
#region

using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraNavBar;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using lanleRa.PelroTec.Common;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Entities;
using lanleRa.PelroTec.UI.Properties;
using SplitButtonDemo;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Security.Principal;
using System.Windows.Forms;

#endregion

namespace lanleRa.PelroTec.UI
{
    public partial class FormMapSetup : PelroTecXtraForm
    {
        #region constants

        private const string SHOWING_ALL = "Available ";
        private const string SHOWING_MAPPED = "Mapped ";
        private const string STATUS_MESSAGE = "Connecting to Destination";
        private const string TYPE_BULK = "Bulk Data Load";
        private const string TYPE_CHANGE = "Changes Only";
        private const string TYPE_REALTIME = "Real-Time Event";

        #endregion

        #region declarations

        private int _dataSourceFormHeight;
        private Type _dataSourceType;
        private int _destinationFormHeight;
        private FormLookup _frmLookup;
        private bool _fromMaps;
        /// <summary>
        /// Set to true only while InitializeUI runs inside the Load handler, and set back to false
        /// straight after.
        /// </summary>
        private bool _formLoading;
        /// <summary>
        /// The map being edited and the object that every handler acts on. After a run it is
        /// reloaded from storage with GetMap, or replaced by a new empty Map if that reload set
        /// _mapGetErrorFound.
        /// </summary>
        private Map _map;
        /// <summary>
        /// Set only by the constructor that takes an id. While it is null or empty, the notes
        /// button stays hidden after load.
        /// </summary>
        private string _mapId;
        /// <summary>
        /// Read right after GetMap in the Run handler. When it is true, the form falls back to an
        /// empty Map and opens no progress window.
        /// </summary>
        private bool _mapGetErrorFound;
        private bool _optionsActive;
        /// <summary>
        /// Passed to HandleSave. It is true only for the length of a Save click and false before a
        /// Run, so the two callers ask for different behaviour after the save.
        /// </summary>
        private bool _restartingWindow;
        /// <summary>
        /// When true and the map is not dirty, closing skips the change check. It is set after
        /// load, clear, delete and run, and cleared when a key field is removed.
        /// </summary>
        private bool _safeClose;
        private bool _txtLeaveMessageAsked;

        private TaskForm _taskForm;

        private TreeListNode _docNode;

        private TreeListNode _docPostFailNode;

        private TreeListNode _docPostSuccNode;

        private TreeListNode _docPreNode;

        private TreeListNode _mapNode;

        private TreeListNode _mapPreNode;

        private TreeListNode _mapPostFailNode;

        private TreeListNode _mapPostSuccNode;

        private TreeListNode _postNode;

        private TreeListNode _sqlNode;

        private TaskBase _task;

        private TreeListNode _varNode;

        /// <summary>
        /// Used to store the node that was clicked
        /// </summary>
        private TreeListHitInfo _treeListHitInfo;

        private FormMapTasksGlobalVariables _globalVariableForm;

        private FormMapSetupOptions _mapSetupOptionsForm;

        #endregion

        #region controls

        private System.ComponentModel.IContainer components;
        private SimpleButton btnMapNode;
        private SimpleButton btnDeleteMapping;
        private GridControl gridControl;
        private GridView dgvNodes;
        private DataGridViewTextBoxColumn Node;
        private DataGridViewCheckBoxColumn Grouped;
        private DataGridViewCheckBoxColumn Mapped;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private TextEdit txtMapDescription;
        private ScLabel label2;
        private ScLabel label1;
        private DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        private DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn2;
        private SplitButton splitButton1;
        private ListBoxControl listBoxKeys;
        private SimpleButton btnClearKeyField;
        private TextEdit txtKeyTemp;
        private SimpleButton btnNodeDummy;
        private SimpleButton btnDown;
        private SimpleButton btnUp;
        private SimpleButton btnBottom;
        private SimpleButton btnTop;
        private LinkLabel linkLabelAvailable;
        private BindingSource mapLineBindingSource;
        private DataGridViewTextBoxColumn mapIDDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn parentDataGridViewTextBoxColumn;
        private SimpleButton btnAddKeyField;
        private BarManager barManager1;
        private Bar bar1;
        private BarButtonItem btnSave;
        private BarButtonItem btnClear;
        private BarButtonItem btnDelete;
        private BarButtonItem btnRun;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarButtonItem btnTasks;
        private BarButtonItem btnSchedule;
        private BarButtonItem btnOption;
        private BarButtonItem btnViewLog;
        private ImageCollection imageCollection1;
        private XtraTabControl xtraTabControl1;
        private PanelControl pnlDataSource;
        private PanelControl pnlDestination;
        private LookUpEdit cmbDestination;
        private SimpleButton btnTenants;
        private LookUpEdit cmbDataSource;
        private LookUpEdit cmbDataSourceType;
        private ScLabel scLabel2;
        private ScLabel lblDatasourceType;
        private ScLabel scLabel3;
        private GroupControl grpDataSourceForm;
        private GroupControl grpMappings;
        private GroupControl grpDestinationForm;
        private SimpleButton btnPreview;
        private SimpleButton btnValidate;
        private SimpleButton btnModify;
        private XtraTabPage tabOptions;
        private ScLabel ScLabel1;
        private PanelControl pnlOptions;
        private XtraTabPage tabSourceDestination;
        private NavBarControl navBarControl1;
        private NavBarGroup nbgDataSource;
        private NavBarGroupControlContainer navBarGroupControlContainer1;
        private NavBarGroupControlContainer navBarGroupControlContainer2;
        private NavBarGroup nbgDestination;
        private XtraTabPage tabTasksOld;
        private GridControl gridTasks;
        private GridView dgvTasks;
        private DropDownButton btnMaintenance;
        private PopupMenu popupMenu1;
        private BarButtonItem barButtonItem1;
        private BarButtonItem barButtonItem2;
        private GroupControl groupControl1;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private RepositoryItemButtonEdit repositoryItemButtonEdit2;
        private ButtonEdit txtMapID;
        private XtraTabPage tabTasks;
        private TreeList TreeListTasks;
        private TreeListColumn treeListColumn1;
        private BarButtonItem barButtonItem3;
        private BarSubItem barSubItem1;
        private BarButtonItem barButtonItem4;
        private BarButtonItem barButtonItem5;
        private BarButtonItem barButtonItem6;
        private BarDockControl barDockControl3;
        private BarDockControl barDockControl4;
        private BarDockControl barDockControl2;
        private BarDockControl barDockControl1;
        private BarManager barManager2;
        private BarSubItem barSubItem2;
        private BarButtonItem barButtonItem7;
        private BarButtonItem barButtonItem8;
        private BarButtonItem barButtonItem9;
        private PopupMenu popupMenu;
        private BarButtonItem barButtonItemEditTask;
        private BarButtonItem barButtonItemDeleteTask;
        private BarSubItem barSubItemNewTask;
        private BarButtonItem barButtonItemCopyFile;
        private BarButtonItem barButtonItemDeleteFile;
        private BarButtonItem barButtonItemMoveFile;
        private BarButtonItem barButtonItemSendEmail;
        private BarButtonItem barButtonItemRunFile;
        private BarButtonItem barButtonItemRunScript;
        private BarButtonItem barButtonItemRunMap;
        private BarButtonItem barButtonItemRunSqlCommand;
        private BarButtonItem barButtonItemSqlValidation;
        private XtraTabPage tabGlobalVariables;
        private Panel panelGlobalVariables;
        private BarButtonItem btnDebug;
        private GroupControl groupControl2;
        private SimpleButton btnNote;
        private BarButtonItem barButtonItem10;
        private BarSubItem barSubItem3;
        private BarButtonItem barButtonItemEnable;
        private BarButtonItem barButtonItemDisable;

        #endregion


        private IList<ConnectorDataSource> _displayDataSources = new List<ConnectorDataSource>();

        /// <summary>
        /// Returns the id given to the constructor, not the current text of txtMapID. It stays null
        /// when the parameterless constructor was used.
        /// </summary>
        public string MapId 
        {
            get { return _mapId; }
        }

        private bool _isDirty;
        private bool _showUnMapped = true;


        /// <summary>
        /// Opens a blank map. The Map is created before the designer controls are built, and _mapId
        /// stays null, so the notes button will be hidden.
        /// </summary>
        public FormMapSetup()
        {
            _map = new Map();
            InitializeComponent();
        }

        /// <summary>
        /// Opens an existing map by id. The id is stored before InitializeComponent, so it is
        /// already there when the Load handler runs.
        /// </summary>
        public FormMapSetup(string mapId)
        {
            _map = new Map();
            _mapId = mapId;
            InitializeComponent();
        }

        private void FormMapSetup_Load(object sender, EventArgs e)
        {
            // Returns early in the designer, so no user check or data loading runs there.
            if (DesignMode)
            {
                return;
            }

            // If the user check fails, the UI is never set up, and _safeClose keeps its default of
            // false, so a later close still goes through the change check.
            if (!CheckUser())
            {
                return;
            }

            _formLoading = true;

            InitializeUI();

            _formLoading = false;

            _safeClose = true;
            // The notes button is offered only when the form was opened with a map id.
            btnNote.Visible = !string.IsNullOrEmpty(_mapId);
        }

        /// <summary>
        /// Decides whether the window may close. A close is allowed when it is marked safe and the
        /// map has no pending edits, or when HandleChanges returns true; in every other case the
        /// close is cancelled.
        /// </summary>
        private void FormMapSetup_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_safeClose && !_map.IsDirty)
            {
            }
            else if (_map.HandleChanges())
            {
            }
            else
            {
                // Before cancelling, the user is warned only if the map's required fields also
                // fail. The close is cancelled either way.
                if (!_map.Required())
                {
                    MessageHelper.Show(MapMessages.SAVE_NEW, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                e.Cancel = true;
                return;
            }

            // Runs only once a close is allowed. The null-conditional unlock allows for a Run
            // having left _map null. The hosted destination, data source and options forms are
            // torn down after the lock is released.
            _map?.UnlockRecord();
            ClearDestinationPanelForms();
            ClearDataSourcePanelForms();
            ClearOptionsPanelForms();
        }

        private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The cast assumes cmbDataSource holds a ConnectorDataSource. An empty lookup passes
            // null to the maintenance dialog.
            var f = new FormChangeDataSourceMaintenance((ConnectorDataSource) cmbDataSource.EditValue);
            RoutineHelper.CentreWindowsForm(f, this);
            f.ShowDialog();
        }

        private void barButtonItem2_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Asks the change-tracking data source for its own maintenance form, finding the
            // connector assembly by the data source's full type name. The cast throws
            // InvalidCastException when the data source is another kind.
            var f = ((ChangeDataSourceBase) _map.DataSource).GetMaintenanceUI(
                SessionFactory.GetConnectors().FindConnector(_map.DataSource.GetType().FullName).Assembly);
            if (f != null)
            {
                RoutineHelper.CentreWindowsForm(f, this);
                // Shown without ShowDialog, so this handler returns at once. The minimum size is
                // applied after the form is already visible.
                f.Show();
                f.MinimumSize = new Size(600, 400);
            }
        }

        private void btnAddKeyField_Click(object sender, EventArgs e)
        {
            // Does nothing when IsSourceColumns reports no usable source columns.
            if (!IsSourceColumns())
            {
                return;
            }

            var dtKeyFields = new DataTable();
            dtKeyFields.Columns.Add("Field");
            dtKeyFields.Columns.Add("Type");
            dtKeyFields.Clear();

            // Takes only columns whose runtime type is exactly DataSourceColumn, because GetType
            // is compared with ==, so subclasses are left out. The list is sorted by name for the
            // lookup grid.
            foreach (DataSourceColumn col in _map.Columns.Where(w => w.GetType() == typeof(DataSourceColumn)).OrderBy(t => t.Name))
            {
                dtKeyFields.Rows.Add(col.Name, col.Type);
            }

            // The chosen row comes back into txtKeyTemp. This handler never touches listBoxKeys or
            // _map.KeyColumns itself.
            var lstReturnToTextBoxOpts = new List<ReturnToTextBoxOption> { new ReturnToTextBoxOption(txtKeyTemp, 0) };

            var lstColumnOptions = new List<ColumnOption>
            {
                new ColumnOption("Field","Field"),
                new ColumnOption("Type","Type")
            };

            var dtLookupOption = new DataTableLookupOption(dtKeyFields, "Fields Lookup", "Fields",
                lstReturnToTextBoxOpts, lstColumnOptions);

            // The lookup is shown modally and disposed as soon as it closes. The field keeps
            // pointing at the disposed form until the next call.
            _frmLookup = null;
            _frmLookup = new FormLookup(dtLookupOption);
            RoutineHelper.CentreWindowsForm(_frmLookup, this);
            _frmLookup.ShowDialog();
            _frmLookup.Dispose();
        }

        private void btnBottom_Click(object sender, EventArgs e)
        {
            if (dgvNodes.SelectedRowsCount == 0)
            {
                return;
            }

            // The focused row is already last, so there is nothing to move.
            if (dgvNodes.GetFocusedDataSourceRowIndex() == dgvNodes.RowCount - 1)
            {
                return;
            }

            // Moves the focused line down one place at a time to the end, so the lines after it
            // each move up by one. A line that cannot move stops it.
            var index = dgvNodes.GetFocusedDataSourceRowIndex();
            while (index < dgvNodes.RowCount - 1 && MoveLine(index, index + 1, index + 1))
            {
                index++;
            }
        }

        private void btnClearKeyField_Click(object sender, EventArgs e)
        {
            // Nothing happens when no key is selected.
            if (listBoxKeys.SelectedIndex != -1)
            {
                listBoxKeys.Items.Remove(listBoxKeys.SelectedItem);
                _safeClose = false;
                listBoxKeys.Refresh();
                // Rebuilds KeyColumns from the list box, so the map's keys keep the list order.
                // Example: removing B from [A, B, C] clears the keys and re-adds A, then C.
                // IsDirty is not set here; clearing _safeClose is what makes closing check for
                // changes.
                _map.KeyColumns.Clear();
                foreach (var s in listBoxKeys.Items)
                {
                    _map.AddKeyField(s.ToString());
                }
            }
        }

        private void btnClear_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Clearing needs a map id. An empty id leaves the form untouched.
            if (string.IsNullOrEmpty(txtMapID.Text))
            {
                return;
            }

            // Notes are deleted only when no saved map exists under this id, so a saved map keeps
            // its notes when the form is cleared.
            var existingMap = Map.Get<Map>(txtMapID.Text);
            if (existingMap == null)
            {
                DeleteNotes(txtMapID.Text);
            }
            // The window is reset first and then marked safe, so the fresh blank form closes
            // without questions.
            RestartWindow(true);
            _safeClose = true;
        }

        private void btnNote_Click(object sender, EventArgs e)
        {
            // The notes dialog is disposed by the using block when it closes.
            using (var f = new FormMapNotes(txtMapID.Text))
            {
                RoutineHelper.CentreWindowsForm(f, this);
                f.ShowDialog();
            }
        }

        private void btnDelete_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (string.IsNullOrEmpty(txtMapID.Text))
            {
                return;
            }

            try
            {
                DialogResult answer;
                // A schedule stored under the same id as the map changes which confirmation the
                // user is asked.
                var schedule = ScheduleMaster.Get<ScheduleMaster>(txtMapID.Text);
                if (schedule != null)
                {
                    answer = MessageHelper.Show(325, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                }
                else
                {
                    answer = MessageHelper.Show(24, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                }
                switch (answer)
                {
                    case DialogResult.Yes:
                        // Notes are removed and the window reset only when Delete returns true. A
                        // false result leaves the form and notes as they were.
                        if (_map.Delete())
                        {
                            DeleteNotes(txtMapID.Text);
                            _safeClose = true;
                            RestartWindow(true);
                        }
                        break;
                    case DialogResult.No:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any exception from the schedule lookup, the prompt or the delete is shown as an
                // error box, and the form state is kept.
                MessageHelper.Show(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnDeleteMapping_Click(object sender, EventArgs e)
        {
            // The confirmation is asked before the selection is checked, so with no row selected
            // the user still answers and then nothing happens.
            var answer = MessageHelper.Show(453, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (answer == DialogResult.No)
            {
                return;
            }

            try
            {
                // The finally block puts the cursor back even on the early return below.
                Cursor = Cursors.WaitCursor;

                if (dgvNodes.SelectedRowsCount == 0)
                {
                    return;
                }

                var mapLine = (MapLine) dgvNodes.GetFocusedRow();

                // ToList takes a copy, so parameters can be removed from the collection being
                // filtered without breaking the enumeration.
                foreach (var parameter in mapLine.Parameters.Where(w => w.Name == "Destination Field").ToList())
                {
                    mapLine.Parameters.Remove(parameter);
                }

                // Removes column settings whose value matches the line's destination column,
                // ignoring case. A null Value or DestinationColumn would throw
                // NullReferenceException here.
                foreach (var columnSetting in mapLine.ColumnSettings.Where(w=>w.ColumnName.ToLower() == mapLine.TechnicalName.ToLower()).ToList())
                {
                    mapLine.ColumnSettings.Remove(columnSetting);
                }

                // After the line is removed, the map is marked dirty and ShowDestination redraws
                // the destination grid to match.
                _map.Lines.Remove(mapLine);
                _map.IsDirty = true;
                ShowDestination();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            if (dgvNodes.SelectedRowsCount == 0)
            {
                return;
            }

            // Moving is refused for the last row and for any index past it.
            if (dgvNodes.GetFocusedDataSourceRowIndex() >= dgvNodes.RowCount - 1)
            {
                return;
            }

            // Swaps the focused line with the next one. Example: with 5 rows and row 3 focused,
            // this calls MoveLine(3, 4, 4).
            MoveLine(dgvNodes.GetFocusedDataSourceRowIndex(), dgvNodes.GetFocusedDataSourceRowIndex() + 1,
                dgvNodes.GetFocusedDataSourceRowIndex() + 1);
        }

        private void btnMapNode_Click(object sender, EventArgs e)
        {
            OpenNodeWindow();
        }

        private void btnModify_Click(object sender, EventArgs e)
        {
            // Nothing can be modified until a data source is chosen.
            if (_map.DataSource == null)
            {
                return;
            }
            try
            {
                // Both a failed RequiredForModify check and any exception it throws are reported,
                // and the query builder is not opened.
                if (!_map.DataSource.RequiredForModify())
                {
                    MessageHelper.Show(171, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageHelper.Show(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The query builder is modal and is given this form. When it closes, the source fields
            // are reloaded and the map is marked dirty, however the dialog was closed.
            Form f = new FormQueryBuilder(_map.DataSource, this);
            
            RoutineHelper.CentreWindowsForm(f, this);
            f.ShowDialog();
            DataSourceSetupSourceFields();
            _map.IsDirty = true;
        }

        private void btnOption_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Options are offered only for a map whose required fields pass.
            if (_map.Required())
            {
                var d = new FormOptions(_map);
                d.ShowDialog();
                d.Dispose();
                // After the options dialog, the log and debug toolbar buttons follow the map's
                // LogEnabled and LogDebug flags.
                btnViewLog.Enabled = _map.LogEnabled;
                btnDebug.Enabled = _map.LogDebug;
            }
            else
            {
                MessageHelper.Show(MapMessages.SAVE_NEW, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void btnRun_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (string.IsNullOrEmpty(txtMapID.Text))
            {
                return;
            }

            // Real-time data sources skip the preview prompt. For all others, answering No stops
            // the run.
            if (!(_map.DataSource is RealTimeDataSourceAssociationBase))
            {
                // Do you want to preview file prior to posting to destination?
                var result = MessageHelper.Show(8, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (result)
                {
                    case DialogResult.Yes:
                        break;
                    case DialogResult.No:
                        return;
                }

                // If the map has debugging enabled let the user know that the preview won't post any data.
                if (_map.LogDebug)
                {
                    MessageHelper.Show(207, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }

            //Load tenants prior to loading connectors and mappings. This is required so we can access
            //settings for the tenant and change the mapping accordingly.
            if (_map.Tenants.Count == 0)
            {
                try
                {
                    // Tenants are loaded only when none are loaded yet. A failure is shown and
                    // stops the run.
                    _map.SetTenants();
                }
                catch (Exception ex)
                {
                    MessageHelper.Show(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            // Check if there are any tenants selected to run the map for.
            var count = 0;
            // Counts the tenants marked Selected. The count is only compared with zero below.
            foreach (var tenant in _map.Tenants)
            {
                if (tenant.Selected)
                {
                    count += 1;
                }
            }
            if (count == 0)
            {
                // With no tenant selected, the run is refused when the destination definition is
                // empty or is just a script returning an empty string, compared in lower case.
                // Example: "Return String.Empty" becomes "return string.empty" and is refused. Any
                // other definition lets the run go on with zero tenants.
                if (_map.DestinationDefinition == string.Empty
                    || _map.DestinationDefinition.ToLower() == "return string.empty"
                    || _map.DestinationDefinition.ToLower() == "return \"\"")
                {
                    MessageHelper.Show(173, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, _map.Id);
                    return;
                }
            }

            // False tells HandleSave this save is part of a run, not a Save click. A false result
            // from HandleSave stops the run.
            _restartingWindow = false;
            // Check for save needed and respond;
            if (!HandleSave(_restartingWindow))
            {
                return;
            }

            // Once the save has gone through, the form is marked clean and safe to close.
            _map.IsDirty = false;
            _safeClose = true;

            // if datasource is realime, register with service
            if (_map.DataSource is RealTimeDataSourceAssociationBase)
            {
                // Registration needs the web service url check to pass first. When it fails, the
                // user is told and nothing is registered.
                if (!((RealTimeDataSourceAssociationBase)_map.DataSource).ValidateWebServiceUrl())
                {
                    MessageHelper.Show("A PelroTec web service url must be defined before Real Time Data Sources can be registered.",MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                HandleRealTimeRegistration();
            }
            else
            {
                // The id is copied before RestartWindow resets the form. The map is then reloaded
                // from storage with a security check, so the run uses the saved state.
                var mapId = _map.Id;
                if (_map != null)
                {
                    RestartWindow(true);
                }
                _map = null;
                _map = GetMap(mapId, Map.SecurityCheck.RunAndMapAccess, false);
                if (_mapGetErrorFound)
                {
                    _map = new Map();
                }
                else
                {
                    FormProgressMulti f = null;
                    try
                    {
                        // The progress window is built for a normal run and then only given focus
                        // with Select. If its constructor throws, the error is shown, f stays null
                        // and Select is skipped.
                        f = new FormProgressMulti(_map.Id, false, Map.MapRunType.Setup);
                        RoutineHelper.CentreWindowsForm(f, this);
                    }
                    catch (Exception ex)
                    {
                        MessageHelper.Show(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    f?.Select();
                }
            }
        }

        private void btnSave_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Stamps the local time and the user before saving. The HandleSave result is not
            // checked, and the restart flag is true only for this one call.
            _map.ModifiedDate = DateTime.Now;
            _map.ModifiedUser = Setup.User.AdUser;
            _restartingWindow = true;
            HandleSave(_restartingWindow);
            _restartingWindow = false;
        }

        private void btnSchedule_Click(object sender, EventArgs e)
        {
            // The scheduling refusal tests for RealTimeDataSourceBase, while the Run handler tests
            // for RealTimeDataSourceAssociationBase.
            if (_map.DataSource is RealTimeDataSourceBase)
            {
                MessageHelper.Show(53, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                //We need to create the map before we can schedule it, therefore, if this is a new map, save it first.
                if (_map.Required() && _map.Save(false))
                {
                    // The scheduler opens only when Required passes and Save(false) returns true.
                    // It is keyed by the map id that the save has just stored.
                    Form f = new FormScheduler(_map.Id);
                    RoutineHelper.CentreWindowsForm(f, this);
                    f.ShowDialog();
                    f.Dispose();
                }
            }
        }
    }
}
