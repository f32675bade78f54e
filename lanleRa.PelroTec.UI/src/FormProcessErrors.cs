/*
 * Shows the failed rows of one map run in a tab per destination tenant, each tab's grid bound to a
 * DataSet rebuilt from the XML stored on a ProcessErrors record. Loading queries the stored
 * records for the map and run number; when the constructor was given in-memory error tables, any
 * tenant not yet stored is serialized into a new record that is not yet saved. SetupUi turns every
 * record into a DataSet and keeps the pair in _processErrorsData, which Save, the delete toolbar
 * button and ReProcess all walk. Row errors are carried through the XML in ERROR_COLUMN and moved
 * back into RowError when a table is rebuilt. _currentGridView tracks the grid on the selected tab
 * and decides which tenant a single-tenant run or a row delete acts on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using lanleRa.PelroTec.Engine;
using MapRunType = lanleRa.PelroTec.Engine.Map.MapRunType;

namespace lanleRa.PelroTec.UI
{
    public partial class FormProcessErrors : PelroTecXtraForm
    {
        #region Member Variables

        /// <summary>
        /// Name of the extra column that holds each row's RowError text while a table is stored as
        /// XML; BuildDataTable moves the text back into RowError and removes the column before
        /// display.
        /// </summary>
        private const string ERROR_COLUMN = "EONERUNERRORS";
        /// <summary>
        /// Extra column that gets a fresh Guid per row each time a table is serialized;
        /// BuildDataTable removes it before display, so nothing here reads it back.
        /// </summary>
        private const string ERROR_IDENT = "EONERUNIDENT";

        #region Variables

        /// <summary>
        /// Set just before ReProcess closes the window, so FormClosing skips the save prompt; it is
        /// reset after every closing attempt.
        /// </summary>
        bool _appClosing = false;
        /// <summary>
        /// Empty means no map has been chosen, and Load then skips every query.
        /// </summary>
        string _mapId = string.Empty;

        /// <summary>
        /// Grid view of the selected tab. SetupUi sets it to the first tab's view and the
        /// tab-change handler replaces it; it stays null until SetupUi has found at least one
        /// record.
        /// </summary>
        GridView _currentGridView = null;
        bool _disablePreTasks = false;
        /// <summary>
        /// Error tables given to the first constructor, paired with their tenant; Load reads them
        /// only to create records for tenants that have no stored record.
        /// </summary>
        IList<KeyValuePair<TenantBase, DataTable>> _errors = null;
        /// <summary>
        /// Records for the current map and run: the query result plus any created in Load. SetupUi
        /// builds the tabs from this list.
        /// </summary>
        IList<ProcessErrors> _processErrors = null;
        /// <summary>
        /// Each record paired with the DataSet its tab's grid shows. Grid edits change these
        /// DataSets, and Save writes them back into the paired records.
        /// </summary>
        Dictionary<ProcessErrors, DataSet> _processErrorsData = null;
        long _runNumber = 0;
        /// <summary>
        /// (server name, technical name) pairs in the same order as _processErrors; the first pair
        /// gets the designer's tab.
        /// </summary>
        IList<KeyValuePair<string, string>> _tenants = null;

        private MapRunType _mapRunType;
        #endregion
        #endregion

        #region Constructors

        /// <summary>
        /// Used when error tables come straight from a run. Only tables without a name are
        /// numbered, in order: for tables named X, unnamed and unnamed, the last two become Table0
        /// and Table1.
        /// </summary>
        public FormProcessErrors(IList<KeyValuePair<TenantBase, DataTable>> errors, string mapId, long runNumber, MapRunType mapRunType)
        {
            InitializeComponent();

            _errors = errors;

            var tableId = 0;
            foreach (var tableError in errors)
            {
                if (string.IsNullOrEmpty(tableError.Value.TableName))
                {
                    tableError.Value.TableName = "Table" + tableId;
                    tableId++;
                }
            }

            _mapId = mapId;
            // The description box is display-only; ShowMapDescription fills it from the map
            // record.
            txtDescription.Enabled = false;
            toolTip.IsBalloon = true;

            _runNumber = runNumber;

            // Created in every constructor because SetupUi clears it, and Save and ReProcess
            // iterate it, even when nothing has been loaded.
            _processErrorsData = new Dictionary<ProcessErrors, DataSet>();

            _mapRunType = mapRunType;
        }

        /// <summary>
        /// Opens the stored errors of a known map and run. No tables are held in memory, so Load
        /// only shows records that were already saved.
        /// </summary>
        public FormProcessErrors(string mapId, long runNumber, MapRunType mapRunType)
        {
            InitializeComponent();

            _mapId = mapId;
            _runNumber = runNumber;
            txtDescription.Enabled = false;
            toolTip.IsBalloon = true;
            _processErrorsData = new Dictionary<ProcessErrors, DataSet>();

            _mapRunType = mapRunType;
        }

        /// <summary>
        /// Starts with no map; the user picks a map id and run number through the button on the map
        /// id box.
        /// </summary>
        public FormProcessErrors()
        {
            InitializeComponent();
            txtDescription.Enabled = false;
            toolTip.IsBalloon = true;
            _processErrorsData = new Dictionary<ProcessErrors, DataSet>();
        }
        #endregion

        #region Event Handlers

        #region Form Events

        #region FormProcessErrors_FormClosing

        /// <summary>
        /// Only a close started by the user, and not by ReProcess, asks about saving. Yes saves the
        /// edited grids; if Save throws, its message is shown and the window stays open. No
        /// closes without saving, and Cancel keeps the window open.
        /// </summary>
        private void FormProcessErrors_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing && !_appClosing)
            {
                switch (MessageHelper.Show(MessageId.EonerunWindowCloseAtUser, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:

                        try
                        {
                            Save();
                        }
                        catch (Exception exception)
                        {
                            MessageHelper.Show(exception.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            e.Cancel = true;
                        }
                        break;
                    case DialogResult.No:
                        break;
                    case DialogResult.Cancel:
                        e.Cancel = true;
                        break;
                }
            }

            // Reset so that a later close started by the user prompts again.
            _appClosing = false;
        }
        #endregion

        #region FormProcessErrors_Load

        private void FormProcessErrors_Load(object sender, EventArgs e)
        {
            // checking if the user has permission to access this window
            if (CheckUser() == false)
                return;

            // With no map id only SetupUi runs, which leaves the first tab empty.
            if (_mapId != string.Empty)
            {
                txtMapId.Text = _mapId;
                txtRunNumber.Text = _runNumber.ToString();
                ShowMapDescription();

                // Quotes in the map id are doubled by EscapeQueryValue because the id sits inside
                // a quoted literal; the run number is a long and is written as digits.
                _processErrors = EntityBase.GetByQuery<ProcessErrors>(string.Format("from ProcessErrors where MapId = '{0}' and RunNumber = '{1}'", EscapeQueryValue(_mapId), _runNumber));

                if (_errors != null)
                {
                    foreach (var error in _errors)
                    {
                        var errorFound = false;
                        foreach (var processError in _processErrors)
                        {
                            // A tenant matches a stored record only when both server name and
                            // technical name are equal. A matched tenant keeps its stored data,
                            // and its in-memory table is ignored.
                            if (processError.TenantServerName == error.Key.ServerName && processError.TenantTechnicalName == error.Key.TechnicalName)
                            {
                                errorFound = true;
                                break;
                            }
                        }

                        if (!errorFound)
                        {
                            var stream = new System.IO.MemoryStream();

                            // DataTable.WriteXml does not accept a table without a name, so a name
                            // is set before the table is serialized.
                            if (string.IsNullOrEmpty(error.Value.TableName))
                            {
                                error.Value.TableName = "Table";
                            }

                            // The two helper columns are added only once. A table that already has
                            // them keeps those columns and only gets new values.
                            if (!error.Value.Columns.Contains(ERROR_COLUMN))
                            {
                                error.Value.Columns.Add(ERROR_COLUMN);
                            }

                            if (!error.Value.Columns.Contains(ERROR_IDENT))
                            {
                                error.Value.Columns.Add(ERROR_IDENT);
                            }

                            foreach (DataRow dr in error.Value.Rows)
                            {
                                // A missing RowError is stored as an empty string, and every row
                                // gets a new Guid in the ident column.
                                dr[ERROR_COLUMN] = dr.RowError ?? string.Empty;
                                dr[ERROR_IDENT] = Guid.NewGuid();
                            }

                            // WriteSchema puts the column definitions into the XML, so ReadXml in
                            // BuildDataTable can rebuild the same columns.
                            error.Value.WriteXml(stream, XmlWriteMode.WriteSchema);
                            // The stream is rewound first; otherwise ReadToEnd would start at the
                            // end and return an empty string.
                            stream.Position = 0;
                            var reader = new System.IO.StreamReader(stream);

                            // The new record exists only in memory. It reaches storage when Save
                            // runs through _processErrorsData, which SetupUi fills from this list.
                            _processErrors.Add(new ProcessErrors()
                                                   {
                                                       MapId = _mapId,
                                                       RunNumber = _runNumber,
                                                       TenantServerName = error.Key.ServerName,
                                                       TenantTechnicalName = error.Key.TechnicalName,
                                                       DataTableXml = reader.ReadToEnd(),
                                                       RunType = _mapRunType
                                                   });
                        }
                    }
                }
            }

            // Built last, so the tabs include both the stored records and the new ones.
            SetupUi();
        }
        #endregion

        #region form_FormClosed
        /// <summary>
        /// Attached to the progress windows that ReProcess creates. When one of them closes, this
        /// window raises its own FormClosed with the same arguments.
        /// </summary>
        private void form_FormClosed(object sender, FormClosedEventArgs e)
        {
            OnFormClosed(e);
        }
        #endregion

        #endregion

        #region Button Events

        private void btnClear_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Clear();
        }

        /// <summary>
        /// After confirmation, deletes from storage every record that has a tab, then empties the
        /// window.
        /// </summary>
        private void btnDelete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (_processErrors == null || _processErrors.Count == 0)
            {
                return;
            }

            if (MessageHelper.Show("Are you sure you would like to delete all process errors for this map?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }

            // Iterates _processErrorsData rather than _processErrors, so only records that SetupUi
            // turned into tabs are deleted.
            foreach (var processError in _processErrorsData)
            {
                processError.Key.Delete();
            }

            Clear();
        }

        /// <summary>
        /// Run All re-runs every tenant whose tab still has rows; the Run Selected Tenant button
        /// passes false.
        /// </summary>
        private void btnRunAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ReProcess(true);
        }

        private void btnSave_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Save();
        }

        #region ButtonDelete_Click
        /// <summary>
        /// Removes the selected rows of the current tab. Any exception is ignored, including the
        /// one raised when no grid view has been set yet.
        /// </summary>
        private void ButtonDelete_Click(object sender, EventArgs e)
        {
            try
            {
                DeleteRow();
            }
            catch { }
        }
        #endregion

        #region ButtonDeleteAll_Click
        /// <summary>
        /// Empties the current tab's first table. ReProcess skips an emptied tab and keeps its
        /// record, while Save stores it with ErrorCount 0.
        /// </summary>
        private void ButtonDeleteAll_Click(object sender, EventArgs e)
        {
            DeleteAll();
        }
        #endregion

        #region buttonRun_Click
        private void buttonRun_Click(object sender, EventArgs e)
        {
            ReProcess(false);
        }
        #endregion

        #region ButtonSaveToFile_Click

        /// <summary>
        /// Exports the grid on the selected tab to an .xlsx file chosen by the user, including
        /// edits that have not been saved.
        /// </summary>
        private void ButtonSaveToFile_Click(object sender, EventArgs e)
        {
            if (_currentGridView == null)
            {
                return;
            }

            // Commits the cell being edited and the current row into the DataSet first, so the
            // export holds the latest values.
            _currentGridView.CloseEditor();
            _currentGridView.UpdateCurrentRow();

            if (_processErrors == null)
            {
                return;
            }

            // An open-file dialog with CheckFileExists turned off lets the user type a new file
            // name as well as pick an existing file.
            var saveFileDialog = new OpenFileDialog();

            saveFileDialog.AutoUpgradeEnabled = false;
            saveFileDialog.CheckFileExists = false;
            saveFileDialog.Title = "Export Grid to Excel.";
            saveFileDialog.Filter = @"Excel Files|*.xlsx";

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                _currentGridView.GridControl.ExportToXlsx(saveFileDialog.FileName);
            }
        }

        #endregion

        #region checkEditDiablePreTasks_CheckedChanged
        /// <summary>
        /// ReProcess reads this flag at the moment a run starts.
        /// </summary>
        private void checkEditDiablePreTasks_CheckedChanged(object sender, EventArgs e)
        {
            _disablePreTasks = checkEditDiablePreTasks.Checked;
        }
        #endregion

        #endregion

        #region Control Events

        #region gridControl1_KeyDown
        /// <summary>
        /// The Delete key removes selected rows only in the first tab's grid, because the grids
        /// created for other tabs get no key handler.
        /// </summary>
        private void gridControl1_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Delete)
                {
                    DeleteRow();
                }
            }
            catch { }
        }
        #endregion

        #region txtMapId_ButtonClick
        /// <summary>
        /// Lists every distinct map id and run number that has stored errors. The lookup writes
        /// columns 0 and 1 of the chosen row into the hidden txtTempMapId and txtTempRunNumber
        /// boxes, and this handler then reads them back.
        /// </summary>
        private void txtMapId_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // selection box
            var returnTextBoxList = new List<ReturnToTextBoxOption>();
            returnTextBoxList.Add(new ReturnToTextBoxOption(txtTempMapId, 0));
            returnTextBoxList.Add(new ReturnToTextBoxOption(txtTempRunNumber, 1));

            var table = new DataTable();
            table.Columns.Add("MapId");
            table.Columns.Add("RunNumber");

            // Each result row is an object array holding MapId and RunNumber, copied as strings
            // into the lookup table.
            var drs = EntityBase.ReturnSQLResults("Select distinct MapId as MapId, RunNumber as RunNumber from ProcessErrors ");
            foreach (object[] row in drs)
            {
                table.Rows.Add(new object[] { row[0].ToString(), row[1].ToString() });
            }

            var columns = new List<ColumnOption>
                              {
                                  new ColumnOption("MapId", "Map Id", true),
                                  new ColumnOption("RunNumber", "Run Number", true)
                              };

            Form form = new FormLookup(new DataTableLookupOption(table, "Errors", "Errors", returnTextBoxList, columns));
            RoutineHelper.CentreWindowsForm(form, this);
            form.ShowDialog();

            // An empty hidden map box is taken to mean that nothing was chosen, and the current
            // view stays as it is.
            if (!string.IsNullOrEmpty(txtTempMapId.Text))
            {
                txtMapId.Text = txtTempMapId.Text;
                _mapId = txtTempMapId.Text;
                txtRunNumber.Text = txtTempRunNumber.Text;
                _runNumber = Convert.ToInt32(txtRunNumber.Text);
                ShowMapDescription();
                // Unlike Load, no in-memory tables are merged here, so only stored records are
                // shown.
                _processErrors = EntityBase.GetByQuery<ProcessErrors>(
                    string.Format("from ProcessErrors where MapId = '{0}' and RunNumber = '{1}'", EscapeQueryValue(_mapId), _runNumber));

                SetupUi();
            }
        }
        #endregion

        #region xtraTabControl1_SelectedPageChanged

        /// <summary>
        /// Makes the grid on the newly selected tab current and copies the first grid's option
        /// settings onto its view, because SetupUi creates the other tabs' views with default
        /// options. Grouping is then switched off whatever the first grid allows.
        /// </summary>
        private void xtraTabControl1_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            if (e.Page == null)
            {
                return;
            }

            // Only direct child controls of the page are searched; if several grids were found,
            // the last one would become current.
            foreach (Control control in e.Page.Controls)
            {
                if (control is GridControl)
                {
                    _currentGridView = ((GridControl)control).MainView as GridView;
                    if (_currentGridView != null)
                    {
                        if (_currentGridView != null)
                        {
                            _currentGridView.OptionsCustomization.Assign(dgvData.OptionsCustomization);
                            _currentGridView.OptionsCustomization.AllowGroup = false;
                            _currentGridView.OptionsBehavior.Assign(dgvData.OptionsBehavior);
                            _currentGridView.OptionsDetail.Assign(dgvData.OptionsDetail);
                            _currentGridView.OptionsFilter.Assign(dgvData.OptionsFilter);
                            _currentGridView.OptionsFind.Assign(dgvData.OptionsFind);
                            _currentGridView.OptionsHint.Assign(dgvData.OptionsHint);
                            _currentGridView.OptionsLayout.Assign(dgvData.OptionsLayout);
                            _currentGridView.OptionsMenu.Assign(dgvData.OptionsMenu);
                            _currentGridView.OptionsNavigation.Assign(dgvData.OptionsNavigation);
                            _currentGridView.OptionsPrint.Assign(dgvData.OptionsPrint);
                            _currentGridView.OptionsSelection.Assign(dgvData.OptionsSelection);
                            _currentGridView.OptionsView.Assign(dgvData.OptionsView);
                        }
                    }
                }
            }
        }

        #endregion

        #endregion

        #endregion

        #region Member Functions

        #region Private Functions

        /// <summary>
        /// Rebuilds a record's tables from its stored XML. The text in ERROR_COLUMN is put back
        /// into each row's RowError so the grid can show it, and both helper columns are removed
        /// before the tables are returned in a new DataSet.
        /// </summary>
        private DataSet BuildDataTable(ProcessErrors processErrors)
        {
            var ds = new DataSet();
            var reader = new System.IO.StringReader(processErrors.DataTableXml);

            ds.ReadXml(reader);
            var dsOut = new DataSet();

            foreach (DataTable dataTable in ds.Tables)
            {
                if (dataTable.Columns.Contains(ERROR_COLUMN))
                {
                    foreach (DataRow dr in dataTable.Rows)
                    {
                        dr.RowError = dr[ERROR_COLUMN].ToString();
                    }

                    dataTable.Columns.Remove(ERROR_COLUMN);
                }

                if (dataTable.Columns.Contains(ERROR_IDENT))
                {
                    dataTable.Columns.Remove(ERROR_IDENT);
                }

                // A DataTable cannot belong to two DataSets, so a copy is added instead of the
                // table that ReadXml created.
                dsOut.Tables.Add(dataTable.Copy());
            }

            return dsOut;
        }

        /// <summary>
        /// When the current user lacks the process-errors permission, shows a message and closes
        /// the window; Load stops at once when this returns false.
        /// </summary>
        public bool CheckUser()
        {
            if (Setup.User.AccessSystem(SystemPermission.SecurityPermission.ProcessErrors) == false)
            {
                MessageHelper.Show("You do not have access to this window.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                Close();
                return false;
            }
            return true;
        }

        #region Clear
        /// <summary>
        /// Empties the lists, the text boxes and the first grid, and removes every tab except the
        /// first. The first tab is kept, with a blank title, because it holds the designer's grid
        /// and the hidden lookup boxes.
        /// </summary>
        private void Clear()
        {
            if (_processErrors != null)
            {
                _processErrors.Clear();
            }

            if (_errors != null)
            {
                // The field refers to the same list the caller passed to the constructor, so the
                // caller's list is emptied too.
                _errors.Clear();
            }

            if (_tenants != null)
            {
                _tenants.Clear();
            }

            txtTempMapId.Text = string.Empty;
            txtRunNumber.Text = string.Empty;
            txtMapId.Text = string.Empty;
            txtDescription.Text = string.Empty;
            dgvData.Columns.Clear();
            gridControl1.DataSource = null;

            // Counts down so that removing a page does not shift the indexes still to visit, and
            // stops above zero to keep page 0; with three pages it removes index 2 and then index
            // 1.
            for (int i = xtraTabControl1.TabPages.Count - 1; i > 0; i--)
            {
                xtraTabControl1.TabPages.RemoveAt(i);
            }

            xtraTabControl1.TabPages[0].Text = string.Empty;
        }
        #endregion

        #region DeleteRow
        /// <summary>
        /// Removes the grid's selected rows from the first table of the current tab's DataSet. All
        /// the rows are collected before any is removed, so a removal cannot shift the positions
        /// still to be read.
        /// </summary>
        private void DeleteRow()
        {
            // The result is null when the grid is bound to something other than a DataSet, and
            // then nothing is removed.
            var data = _currentGridView.GridControl.DataSource as DataSet;
            
            var rows = _currentGridView.GetSelectedRows();
            
            if (rows.Length != 0 && data != null)
            {
                var arrayRow = new DataRow[rows.Count()];
                var j = 0;
                foreach (var i in rows)
                {
                    var row = _currentGridView.GetDataRow(i);
                    arrayRow[j] = row;
                    j++;
                }

                foreach (var row in arrayRow)
                {
                    data.Tables[0].Rows.Remove(row);
                }
            }

            if (data != null)
            {
                // Rows.Remove takes the rows out at once; AcceptChanges then also marks every
                // other pending edit in this DataSet as unchanged.
                data.AcceptChanges();
            }
        }
        #endregion

        #region DeleteAll

        private void DeleteAll()
        {
            if (_currentGridView == null)
            {
                return;
            }

            var data = _currentGridView.GridControl.DataSource as DataSet;
            if (data != null)
            {
                data.Tables[0].Rows.Clear();
                data.AcceptChanges();
            }
        }

        #endregion

        #region DisplayData
        /// <summary>
        /// Binds a grid to the whole DataSet and uses DataMember to choose its first table by name.
        /// </summary>
        private void DisplayData(GridControl gridControl, DataSet dataSet)
        {
            gridControl.DataSource = dataSet;
            gridControl.DataMember = dataSet.Tables[0].TableName;
        }
        #endregion

        #region EscapeQueryValue
        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted query literal, for example a'b
        /// becomes a''b; null is returned as null.
        /// </summary>
        private static string EscapeQueryValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion

        #region ReProcess
        /// <summary>
        /// Re-runs the map for the current tab's tenant, or for every tenant with rows. The steps
        /// run in this order: pending edits are committed, the user confirms, and the map is
        /// loaded; if asked, its enabled pre-tasks are disabled and saved. A progress window then
        /// gets each DataSet paired with its tenant, after which the pre-tasks are enabled again,
        /// the processed records are deleted, and either the tab is removed or the window is
        /// cleared and closed.
        /// </summary>
        private void ReProcess(bool runAll)
        {
            // Commits a pending cell edit in the first tab's grid so that its DataSet holds the
            // value before the run.
            dgvData.CloseEditor();
            dgvData.UpdateCurrentRow();

            var preTaskList = new List<TaskBase>();
            var runFailed = false;

            if (txtMapId.Text == string.Empty)
            {
                return;
            }

            DialogResult result;

            if (runAll)
            {
                result = MessageHelper.Show(MessageId.ReprocessAllTenants, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            }
            else
            {
                result = MessageHelper.Show("Are you sure you would like to run this map for selected tenant now?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            }

            if (result == DialogResult.No)
            {
                return;
            }

            try
            {
                // Loads the map with a security check. Any failure shows the tenant-not-found
                // message and ends the run before the buttons are touched.
                var tempMap = Map.Get(_mapId, Map.SecurityCheck.RunAndMapAccess, false, MapRunType.Normal);

                if (_disablePreTasks)
                {
                    foreach (TaskBase task in tempMap.Tasks)
                    {
                        // Only pre-tasks that are enabled at this moment are switched off and
                        // remembered, so tasks that were already disabled stay disabled
                        // afterwards.
                        if (task.TaskType == TaskBase.TaskTypes.MapPre && task.Enable)
                        {
                            task.Enable = false;
                            task.Save();
                            preTaskList.Add(task);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                MessageHelper.Show(MessageId.TenantNotFound, MessageBoxButtons.OK, MessageBoxIcon.Error, true, exception.Message);
                return;
            }

            barButtonItemRunAll.Enabled = false;
            buttonRun.Enabled = false;

            try
            {
                // Maps each DataSet to be re-run to its tenant record. A DataSet key is compared
                // by reference, so each tab's DataSet appears at most once.
                var dataSets = new Dictionary<DataSet, TenantBase>();
                var runNo = 0;
                foreach (var processError in _processErrorsData)
                {
                    // Tabs without rows are skipped completely and do not count toward runNo.
                    if (processError.Value.Tables[0].Rows.Count != 0)
                    {
                        runNo++;
                        // The tenant whose technical name is ValidationTenant is never added to
                        // dataSets; a separate progress window is created for the map instead.
                        if (processError.Key.TenantTechnicalName == "ValidationTenant")
                        {
                            try
                            {
                                var validationProgress = new FormProgressMulti(txtMapId.Text, false, MapRunType.Normal);
                                validationProgress.FormClosed += new FormClosedEventHandler(form_FormClosed);
                            }
                            catch { }
                        }
                        else if ((runAll) || (_currentGridView.GridControl.DataSource == processError.Value))
                        {
                            // A single-tenant run takes the record whose DataSet is bound to the
                            // current grid. The tenant is looked up by server name, technical name
                            // and map id, and if it is missing the whole run stops after a
                            // message.
                            var tempTenant = EntityBase.GetFirstByQuery<TenantBase>(string.Format("from TenantBase where ServerName = '{0}' and TechnicalName = '{1}' and MapId = '{2}'"
                                                                            , EscapeQueryValue(processError.Key.TenantServerName), EscapeQueryValue(processError.Key.TenantTechnicalName), EscapeQueryValue(processError.Key.MapId)));

                            if (tempTenant == null)
                            {
                                MessageHelper.Show("Could not get the tenant for this map. Make sure the tenant has not been removed.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                barButtonItemRunAll.Enabled = true;
                                buttonRun.Enabled = true;
                                foreach (var task in preTaskList)
                                {
                                    task.Enable = true;
                                    task.Save();
                                }
                                return;
                            }

                            dataSets.Add(processError.Value, tempTenant);
                        }
                    }
                }
                // runNo counts non-empty tabs of every tenant, so returning here means all tabs
                // were empty, and nothing is deleted or closed.
                if (runNo == 0)
                {
                    foreach (var task in preTaskList)
                    {
                        task.Enable = true;
                        task.Save();
                    }
                    return;
                }

                if (dataSets.Count > 0)
                {
                    // The progress window receives the DataSets themselves, so the rows as edited
                    // in the grids are what gets re-run; its closing is passed on through
                    // form_FormClosed.
                    var progress = new FormProgressMulti(txtMapId.Text, dataSets, false, this);
                    progress.FormClosed += new FormClosedEventHandler(form_FormClosed);
                }
            }
            catch (Exception exception)
            {
                MessageHelper.Show(exception.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
                runFailed = true;
            }

            barButtonItemRunAll.Enabled = true;
            buttonRun.Enabled = true;

            // Pre-tasks disabled above are enabled and saved again once the run has been started.
            foreach (var task in preTaskList)
            {
                task.Enable = true;
                task.Save();
            }

            if (runFailed)
            {
                return;
            }

            // Deletes from storage the records whose tabs took part in this run and still had
            // rows; tabs emptied by the user keep their records.
            foreach (var processError in _processErrorsData)
            {
                if ((runAll) || (_currentGridView.GridControl.DataSource == processError.Value))
                {
                    if (processError.Value.Tables[0].Rows.Count != 0)
                    {
                        processError.Key.Delete();
                    }
                }
            }

            // A single-tenant run removes only the selected tab when other tabs remain. With one
            // tab left, or after Run All, the window is cleared and closed with _appClosing set,
            // so no save prompt appears.
            if (!runAll)
            {
                if (xtraTabControl1.TabPages.Count > 1)
                {
                    var tabId = xtraTabControl1.SelectedTabPageIndex;
                    xtraTabControl1.TabPages.RemoveAt(tabId);
                    return;
                }
            }

            Clear();
            _appClosing = true;
            Close();
        }
        #endregion

        #region Save
        /// <summary>
        /// Writes every tab's DataSet back into its record as XML with schema, carrying row errors
        /// in ERROR_COLUMN, and sets ErrorCount before saving the record. The helper columns are
        /// added to the DataSets the grids are bound to.
        /// </summary>
        private void Save()
        {
            foreach (var processError in _processErrorsData)
            {
                var stringXml = string.Empty;

                var set = processError.Value;
                var processes = processError.Key;

                if (set != null)
                {
                    foreach (DataTable table in set.Tables)
                    {
                        if (!table.Columns.Contains(ERROR_COLUMN))
                        {
                            table.Columns.Add(ERROR_COLUMN);
                        }

                        if (!table.Columns.Contains(ERROR_IDENT))
                        {
                            table.Columns.Add(ERROR_IDENT);
                        }

                        // Fills the helper columns row by row, taking each RowError from the row
                        // at the same index in the set's first table; ERROR_IDENT gets a new Guid
                        // on every save.
                        for (int i = 0; i < table.Rows.Count; i++)
                        {
                            table.Rows[i][ERROR_COLUMN] = set.Tables[0].Rows[i].RowError;
                            table.Rows[i][ERROR_IDENT] = Guid.NewGuid();
                        }
                    }

                    var stream = new System.IO.MemoryStream();

                    set.WriteXml(stream, XmlWriteMode.WriteSchema);
                    stream.Position = 0;

                    var reader = new System.IO.StreamReader(stream);
                    stringXml = reader.ReadToEnd();

                    processes.DataTableXml = stringXml;
                    // ErrorCount is the row count of the first table; for example, a tab left with
                    // 3 of its 5 rows after deletes saves 3.
                    processes.ErrorCount = set.Tables[0].Rows.Count;

                    processes.Save();
                }
            }
        }
        #endregion

        #region SetupUi

        /// <summary>
        /// Rebuilds all tabs from _processErrors. Grids, tabs and _processErrorsData are cleared
        /// first; then the first tenant fills the designer's tab and grid, and each other tenant
        /// gets a new tab holding a new grid. Every record goes through BuildDataTable and is
        /// stored with its DataSet in _processErrorsData.
        /// </summary>
        private void SetupUi()
        {
            dgvData.Columns.Clear();
            gridControl1.DataSource = null;
            _processErrorsData.Clear();

            for (int i = xtraTabControl1.TabPages.Count - 1; i > 0; i--)
            {
                xtraTabControl1.TabPages.RemoveAt(i);
            }

            xtraTabControl1.TabPages[0].Text = string.Empty;
            if (_processErrors == null)
            {
                return;
            }

            if (_processErrors.Count > 0)
            {
                var tempMap = EntityBase.Get<Map>(_mapId);

                var destinationServerName = tempMap.Destination.HandleGetDefaultTenants(1)[0].ServerName;
                var destinationTechnicalName = tempMap.Destination.HandleGetDefaultTenants(1)[0].TechnicalName;

                // One pair per record, in list order.
                _tenants = _processErrors.Select(error => new KeyValuePair<string, string>(error.TenantServerName, error.TenantTechnicalName)).ToList();

                foreach (var tenant in _tenants)
                {
                    // Compared by value with the first pair, so a later record with the same
                    // server and technical names also takes this branch and again looks up the
                    // first matching record.
                    if (tenant.Key == _tenants[0].Key && tenant.Value == _tenants[0].Value)
                    {
                        var processErrors = new ProcessErrors();

                        // When the server name is ValidationTenant, the tab is titled Data
                        // Validation.
                        if (tenant.Key == "ValidationTenant")
                        {
                            xtraTab.Text = "Data Validation ";
                        }
                        else
                        {
                            // Example: server SRV1 and technical name DB1 give "SRV1- DB1". With
                            // an empty server name and technical name A-B, "- A-B" becomes " AB"
                            // in the next step, because every hyphen is removed.
                            xtraTab.Text = string.Format("{0}- {1}", tenant.Key, tenant.Value);
                        }

                        if (string.IsNullOrEmpty(tenant.Key))
                        {
                            xtraTab.Text = xtraTab.Text.Replace("-", "");
                        }

                        // Long titles are cut with an ellipsis at 100 pixels, and the tooltip
                        // shows the full text.
                        xtraTab.MaxTabPageWidth = 100;
                        xtraTab.Appearance.Header.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
                        xtraTab.Tooltip = xtraTab.Text;
                        
                        // Takes the first record that has these names.
                        foreach (var add in _processErrors.Where(error => error.TenantServerName == tenant.Key && error.TenantTechnicalName == tenant.Value))
                        {
                            processErrors = add;
                            break;
                        }

                        var processData = BuildDataTable(processErrors);
                        DisplayData(gridControl1, processData);
                        // The first tab's view is current by default, so single-tenant actions
                        // work before the user changes tab.
                        _currentGridView = dgvData;
                        _processErrorsData.Add(processErrors, processData);
                    }
                    else
                    {
                        var processErrors = new ProcessErrors();
                        // Without a break, the last record with these names is used.
                        foreach (var add in _processErrors.Where(error => error.TenantServerName == tenant.Key && error.TenantTechnicalName == tenant.Value))
                        {
                            processErrors = add;
                        }
                        // Other tabs are titled server-technical with no space, for example
                        // SRV1-DB1, and get no width limit.
                        var tenantTab = xtraTabControl1.TabPages.Add(string.Format("{0}-{1}", tenant.Key, tenant.Value));
                        {
                            var grid = new GridControl();
                            tenantTab.Controls.Add(grid);
                            grid.Dock = DockStyle.Fill;

                            // These views get the first grid's options only when their tab is
                            // selected.
                            var gridView = new GridView();
                            grid.ViewCollection.Add(gridView);

                            var processData = BuildDataTable(processErrors);
                            _processErrorsData.Add(processErrors, processData);
                            DisplayData(grid, processData);
                        }
                    }
                }
            }
        }
        #endregion

        #region ShowMapDescription
        /// <summary>
        /// Shows the description of the map whose id is in the map box. With several results the
        /// last one stays; with none, the box keeps its previous text.
        /// </summary>
        private void ShowMapDescription()
        {
            var mapDescs = EntityBase.ReturnSQLResults(string.Format("select MapDescription from Map where MapId = '{0}'", EscapeQueryValue(txtMapId.Text)));
            foreach (string row in mapDescs)
            {
                txtDescription.Text = row;
            }
        }
        #endregion
        #endregion
        #endregion
    }
}
