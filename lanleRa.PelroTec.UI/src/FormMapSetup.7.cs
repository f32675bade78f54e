/*
 * Runs the map setup window around a single engine Map object (_map) that the handlers read and
 * write, with the controls mirroring it and _map.Changed tracking unsaved edits. A map loads when
 * the map ID box loses focus or a lookup fills the hidden temp box: HandleChanges calls
 * DisplayExisting, which checks lock and access, and ShowExisting then fills the controls. The
 * destination combo index decides between GP and CRM layouts and whether group lists come from the
 * map or from CRM organisations through _crmHelper. Most child windows open only after the source
 * columns are checked and the map is saved. RestartWindow swaps in a fresh map and resets the
 * controls, and _safeClose lets closing skip the unsaved-changes prompt.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using lanleRa.PelroTec.Crm.Requests;
using lanleRa.PelroTec.Crm;
using lanleRa.PelroTec.Engine.Premission;
using Microsoft.Dexterity.Applications;
using ADODB;
using DataRow = System.Data.DataRow;
using DataTable = System.Data.DataTable;
using Exception = System.Exception;
using Label = System.Windows.Forms.Label;
using ListBox = System.Windows.Forms.ListBox;
using TextBox = System.Windows.Forms.TextBox;
using ComboBox = System.Windows.Forms.ComboBox;
using CheckBox = System.Windows.Forms.CheckBox;
using Button = System.Windows.Forms.Button;

namespace lanleRa.PelroTec.UI
{
    /// <summary>
    ///     Form to setup map
    /// </summary>
    public partial class FormMapSetup : PelroTecForm
    {
        private enum SortBy
        {
            Node,
            Sequence
        }

        /// <summary>
        /// The layout the window is currently arranged for; ChangeDisplayMode compares it with the
        /// destination, so the 20-pixel control shifts happen once per switch rather than on every
        /// call.
        /// </summary>
        private enum DisplayMode
        {
            CRM,
            GP
        }

        private string _tempControlNumber = string.Empty;
        private const string _statusMessageConnecting = "Connecting......";
        /// <summary>
        /// While this stays None, reloading a map or restarting the window clears tblColumns, and
        /// SetSourceSettings copies it into the map type of a newly entered map ID.
        /// </summary>
        private lanleRa.PelroTec.Engine.Map.MapTypes _openedFromSourceType = lanleRa.PelroTec.Engine.Map.MapTypes.None;
        /// <summary>
        /// Starts as GP because the designer layout is the GP layout; the first switch to a non-GP
        /// destination is what moves the controls.
        /// </summary>
        private DisplayMode _displayMode = DisplayMode.GP;
        private lanleRa.PelroTec.Engine.Map _map;
        /// <summary>
        /// Only the node-type handler writes to this log, when converting or applying the selected
        /// type throws.
        /// </summary>
        private lanleRa.PelroTec.Engine.EventLogHelper _logger = new lanleRa.PelroTec.Engine.EventLogHelper();
        /// <summary>
        /// Created once from the first map's connection and kept across RestartWindow, which
        /// replaces _map but not this helper.
        /// </summary>
        private lanleRa.PelroTec.Engine.MessageHelper _message;

        /// <summary>
        /// Set when the typed map ID differs from the loaded one; HandleChanges reloads an already
        /// loaded map only while this is set, then clears it.
        /// </summary>
        private bool _keyFieldChanged = false;
        /// <summary>
        /// When true, FormClosing skips the unsaved-changes check and goes straight to
        /// UnlockRecord; set before the restarts that follow save, delete, lock or access failures,
        /// and by CheckUser.
        /// </summary>
        private bool _safeClose = false;
        private FormNodeMapping _frmNode;
        /// <summary>
        /// A new lookup form is built for each lookup, because a shown FormLookup cannot be
        /// reopened.
        /// </summary>
        private FormLookup _frmLookup;
        /// <summary>
        /// Source table produced by ValidateDataSource in IsSourceColumns, or replaced through
        /// UpdateDateGenericTable, and handed to the node, data source, companies and task windows.
        /// </summary>
        private DataTable tblGeneric = null;
        private bool _sourceSettingsChanged = false;
        /// <summary>
        /// CRM list filter: true lists all entities sorted by node with the move buttons hidden,
        /// false lists mapped entities by sequence with the move buttons shown.
        /// </summary>
        private bool _showUnMapped = true;
        private const string _showingAll = "Showing : All Available Entities";
        private const string _showingMapped = "Showing : Mapped Entities";
        /// <summary>
        /// Every CRM call in this form goes through this helper, and the status label is set around
        /// each one with SetCrmStatus.
        /// </summary>
        private lanleRa.PelroTec.Engine.CrmHelper _crmHelper;

        /// <summary>
        ///     Default init
        /// </summary>
        public FormMapSetup()
        {
            // The map and CRM helper are built before InitializeComponent; the message helper
            // comes after and takes its connection from the map.
            _map = new lanleRa.PelroTec.Engine.Map(DataHelper.DexConnection, Dynamics.Globals.LanguageId, Dynamics.Globals.UserId, Dynamics.Globals.IntercompanyId);
            _map.LoadForUI = true;
            _crmHelper = new lanleRa.PelroTec.Engine.CrmHelper(_map.Setup);

            InitializeComponent();
            _message = new lanleRa.PelroTec.Engine.MessageHelper(_map.Connection);
        }

        /// <summary>
        ///     On load routine run initalisation routines etc
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormMapSetup_Load(object sender, EventArgs e)
        {
            // Security is checked before the UI is built, so a failed check closes the window
            // once loading ends.
            CheckUser();
            // Runs after CheckUser, so even when security fails the controls are set up before the
            // queued Close runs.
            InitializeUI();
            lanleRa.PelroTec.Engine.RoutineHelper.CentreWindowsForm(this);
        }

        /// <summary>
        ///     Check that the user can access this window if not
        ///     error and close window
        /// </summary>
        public void CheckUser()
        {
            if (!_map.User.Initiliased)
            {
                MessageBox.Show("Could not load security settings.", "Microsoft Dynamics GP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                _safeClose = true;
                // Close is posted to the message queue, so it runs after the current handler
                // returns; with _safeClose set, FormClosing then only unlocks the record.
                BeginInvoke(new MethodInvoker(Close));
            }
        }

        /// <summary>
        ///     Set source dataset to map setup from Smart List
        /// </summary>
        /// <param name="table"></param>
        /// <param name="ds"></param>
        /// <param name="sqString"></param>
        /// <param name="sourceDescription"></param>
        /// <param name="sourceType"></param>
        public void SetSmartListData(DataTable table, lanleRa.PelroTec.Engine.dsTables ds, string sqString, string sourceDescription, lanleRa.PelroTec.Engine.Map.MapTypes sourceType)
        {
        }

        /// <summary>
        ///     Perform some initialistation routine for the UI controls etc
        /// </summary>
        private void InitializeUI()
        {
            // Columns are added before anything touches dgvNodes.Columns[0], which
            // ChangeDisplayMode renames.
            AddColumnToGrid();

            // With the destination at -1, CheckDestination matches none of its index branches and
            // its path-default step is skipped, so it reduces to ChangeDisplayMode; the layout
            // then follows whatever _map.IsGPDestination(-1) returns.
            cmbGroup.SelectedIndex = -1;
            cmbNodeType.SelectedIndex = -1;
            cmbDestination.SelectedIndex = -1;
            CheckDestination();
            ChangeDisplayMode();

            // Loaded into the shared _dsTables, which the node mapping and data source windows
            // also receive.
            lanleRa.PelroTec.Engine.RoutineHelper.FillColumnTypes(_dsTables);
            lanleRa.PelroTec.Engine.RoutineHelper.FillFunctions(_dsTables);

            // Widened from the designer's 75 pixels; the button's Paint handler then sets it to
            // 101 by 23 on each repaint.
            btnDeleteMapping.Width = 102;

            HandleSecurity();
        }

        /// <summary>
        /// Adds Node, Grouped and Mapped columns bound by DataPropertyName to the MapLine
        /// properties, but only when the grid has none, so the InitializeUI call in each
        /// RestartWindow does not duplicate them. The designer creates columns with those names but
        /// never adds them to dgvNodes, and AutoGenerateColumns is false, so these are the grid's
        /// only columns.
        /// </summary>
        private void AddColumnToGrid()
        {
            if (dgvNodes.ColumnCount == 0)
            {
                DataGridViewColumn newColumn = new DataGridViewTextBoxColumn();
                newColumn.DataPropertyName = "Node";
                newColumn.Name = "Node";
                newColumn.Width = 298;
                dgvNodes.Columns.Add(newColumn);

                newColumn = new DataGridViewCheckBoxColumn();
                newColumn.DataPropertyName = "Grouped";
                newColumn.Name = "Grouped";
                newColumn.Width = 75;
                dgvNodes.Columns.Add(newColumn);

                newColumn = new DataGridViewCheckBoxColumn();
                newColumn.DataPropertyName = "Mapped";
                newColumn.Name = "Mapped";
                newColumn.Width = 75;
                dgvNodes.Columns.Add(newColumn);
            }
        }

        /// <summary>
        /// Permissions are read from the current map's user and only ever disable controls; the
        /// grid itself is not disabled, so the double-click handler checks Operations on its own.
        /// </summary>
        private void HandleSecurity()
        {
            if (!_map.User[SecurityPermission.Companies].Enabled)
            {
                companiesToolStripMenuItem.Enabled = false;
            }

            if (!_map.User[SecurityPermission.ProcessRun].Enabled)
            {
                btnRun.Enabled = false;
                scheduleToolStripMenuItem.Enabled = false;
            }

            if (!_map.User[SecurityPermission.Operations].Enabled)
            {
                btnSave.Enabled = false;
                scheduleToolStripMenuItem.Enabled = false;
                btnDeleteMapping.Enabled = false;
                companiesToolStripMenuItem.Enabled = false;
                bntDelete.Enabled = false;
                btnMapNode.Enabled = false;
            }
        }

        /// <summary>
        ///     Map ID Text box has lost focus, if it is different to what is is expecting
        ///     check for changes before proceeding
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtMapID_Leave(object sender, EventArgs e)
        {
            // Loading a map is triggered here on leaving the field, not while typing; typing only
            // sets the change flags.
            HandleChanges();
        }

        /// <summary>
        ///     Map ID has changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtMapID_TextChanged(object sender, EventArgs e)
        {
            // Any text that differs from the loaded map ID marks both the key and the map as
            // changed; HandleChanges acts on the key flag when focus leaves.
            if (txtMapID.Text != _map.MapID)
            {
                _keyFieldChanged = true;
                _map.Changed = true;
            }
        }

        /// <summary>
        ///     Show the map info that has been read from the map table
        /// </summary>
        public void ShowExisting()
        {
            // Fills the controls from _map according to the stored destination: GP maps refill the
            // group and node-type lists from the map, while CRM maps fetch the organisations from
            // CRM with the status label shown, then sort the lines by node. The delete-mapping
            // button also calls this method to redraw after a line is removed.
            txtMapDescription.Text = _map.MapDescription;

            if (_map.IsGPDestination(_map.Destination))
            {
                _map.FillGroupDropDown(cmbGroup);
                cmbGroup.SelectedValue = _map.Group;
                _map.FillNodeTypeDropDown(cmbNodeType);
                cmbNodeType.SelectedValue = _map.NodeType;
                txtDestinationPath.Text = _map.DestinationPath;
            }
            else
            {
                SetCrmStatus(true);
                _crmHelper.FillOrganisationDropDown(cmbGroup);
                SetCrmStatus(false);
                cmbGroup.SelectedValue = _map.Orginisation;
                txtDestinationPath.Text = _map.DestinationPath;
                _map.Lines.Sort(lanleRa.PelroTec.Engine.MapLine.CompareNode);
            }
            // _map.Destination holds a combo index, set from SelectedIndex in cmdDestination, so
            // the designer item order is the stored value: 0 GP message queue, 1 GP file, 2 GP, 3
            // CRM, 4 CRM file.
            cmbDestination.SelectedIndex = _map.Destination;

            // The grid is rebound through bindingSourceNodes before CheckDestination reapplies the
            // path and layout rules for the restored index and CheckDataSource sets the Run
            // caption.
            ShowKeys();
            _map.FillBindingSource(bindingSourceNodes);
            CheckDestination();
            CheckDataSource();
        }

        /// <summary>
        /// Rebuilds the list from the map's key field column names; a null KeyFields leaves the
        /// list empty.
        /// </summary>
        private void ShowKeys()
        {
            listBoxKeys.Items.Clear();
            if (_map.KeyFields != null)
            {
                foreach (lanleRa.PelroTec.Engine.KeyField keyField in _map.KeyFields)
                {
                    listBoxKeys.Items.Add(keyField.ColumnName);
                }
            }
        }

        private void btnMapIDLookup_Click(object sender, EventArgs e)
        {
            MapLookup();
        }

        /// <summary>
        /// Opens a lookup over the maps table. It is set to return column 0 (Map ID) into the
        /// hidden txtTempControlNumber, whose TextChanged handler copies the value into txtMapID
        /// and loads the map at once; Ctrl+L in the ID box reaches this method too.
        /// </summary>
        private void MapLookup()
        {
            string sqlQuery = string.Empty;
            sqlQuery = @"   SELECT MAPID as [Map ID],MAPDESC as [Map Description] 
                                        FROM SC40100";

            List<lanleRa.PelroTec.Engine.ReturnToTextBoxOption> returnValues = new List<lanleRa.PelroTec.Engine.ReturnToTextBoxOption>();
            returnValues.Add(new lanleRa.PelroTec.Engine.ReturnToTextBoxOption(txtTempControlNumber, 0));

            lanleRa.PelroTec.Engine.SqlLookupOption option = new lanleRa.PelroTec.Engine.SqlLookupOption(sqlQuery, _map.Connection, "Map Lookup", "Maps", 193, 200, returnValues);
            _frmLookup = new FormLookup(option);
            _frmLookup.ShowDialog();
        }

        private void txtMapDescription_TextChanged(object sender, EventArgs e)
        {
            // The map is marked changed on every text event, even when the text matches the stored
            // description, so text set by ShowExisting or RestartWindow also counts; HandleChanges
            // clears the flag after reloading a map that was already loaded.
            _map.Changed = true;
            if (txtMapDescription.Text != _map.MapDescription)
            {
                _map.MapDescription = txtMapDescription.Text;
            }
        }

        private void txtDestinationPath_TextChanged(object sender, EventArgs e)
        {
            // Only a real difference marks the map changed, so ShowExisting writing the stored
            // path back does not flag an edit.
            if (txtDestinationPath.Text != _map.DestinationPath)
            {
                _map.Changed = true;
                _map.DestinationPath = txtDestinationPath.Text;
            }
        }

        /// <summary>
        ///     User wants to save the map
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            HandleSave();
        }

        /// <summary>
        ///     Restart/clear the map setup window to a empty default
        /// </summary>
        /// <param name="unLock">Unlock the current map record first</param>
        private void RestartWindow(bool unLock)
        {
            // The map object is replaced rather than cleared, so all state held by the old one is
            // dropped; DisplayExisting's record-locked path passes false so that UnlockRecord is
            // not called for a lock this window does not hold.
            if (unLock)
            {
                _map.UnlockRecord();
            }
            _map = null;
            _map = new lanleRa.PelroTec.Engine.Map(DataHelper.DexConnection, Dynamics.Globals.LanguageId, Dynamics.Globals.UserId, Dynamics.Globals.IntercompanyId);
            _map.LoadForUI = true;
            // The dataset tables are emptied in place, because the designer's binding sources
            // point at this _dsTables instance.
            _dsTables.tblConstant.Rows.Clear();
            _dsTables.tblNode.Rows.Clear();
            _dsTables.tblParameters.Rows.Clear();
            _dsTables.tblDestinations.Rows.Clear();
            if (_openedFromSourceType == lanleRa.PelroTec.Engine.Map.MapTypes.None)
            {
                _dsTables.tblColumns.Rows.Clear();
            }

            // Security is checked again for the new map object. If security cannot load, the
            // window closes.
            CheckUser();

            txtMapID.Text = string.Empty;
            txtTempControlNumber.Text = string.Empty;
            txtMapID.Enabled = true;
            txtDestinationPath.Text = string.Empty;
            txtMapDescription.Text = string.Empty;
            dgvNodes.Rows.Clear();
            // DataSource is cleared first because a ComboBox's Items cannot be modified while
            // DataSource is set.
            cmbNodeType.DataSource = null;
            cmbNodeType.Items.Clear();
            cmbGroup.DataSource = null;
            cmbGroup.Items.Clear();
            listBoxKeys.Items.Clear();
            _showUnMapped = true;
            // Reruns the column, combo, destination, layout and security setup against the new
            // map; existing grid columns are kept.
            InitializeUI();
        }

        /// <summary>
        ///     Run save method
        /// </summary>
        private bool HandleSave()
        {
            // Conditions run left to right: CheckSourceKeyField shows a message when the key list
            // exists but is empty, and an empty map ID fails silently. Save(true) is tried only
            // when some node is mapped, and success restarts the window with the record unlocked
            // and the close prompt suppressed.
            if (_map.Required() && CheckSourceKeyField() && _map.MapID != string.Empty)
            {
                if (_map.HasMappedNodes())
                {
                    if (_map.Save(true))
                    {
                        _safeClose = true;
                        RestartWindow(true);
                        return true;
                    }
                }
            }

            return false;
        }

        private void txtTempControlNumber_TextChanged(object sender, EventArgs e)
        {
            // The lookup writes here; an empty value or one already in txtMapID is ignored,
            // otherwise the ID is copied across and loaded without waiting for focus to leave.
            if (txtTempControlNumber.Text != txtMapID.Text && txtTempControlNumber.Text != string.Empty)
            {
                txtMapID.Text = txtTempControlNumber.Text;
                HandleChanges();
            }
        }
        /// <summary>
        ///     Map has changed to handle routine to work out the impact
        /// </summary>
        private void HandleChanges()
        {
            //check old changes and remove
            if (_map.MapID != string.Empty)
            {
                // With a map already loaded, a reload needs a key change: _map.HandleChanges runs
                // for the old map, tblColumns is cleared unless the window was opened from a
                // source type, and the new ID is displayed.
                if (_keyFieldChanged)
                {
                    _map.HandleChanges();
                    if (_openedFromSourceType == lanleRa.PelroTec.Engine.Map.MapTypes.None)
                    {
                        _dsTables.tblColumns.Rows.Clear();
                    }
                    DisplayExisting();
                    _keyFieldChanged = false;
                    // Reset after loading so the control updates made while displaying do not
                    // count as user edits.
                    _map.Changed = false;
                }
            }
            else
            {
                // With no map loaded yet, every leave event displays whatever ID is typed,
                // including an empty one, and Changed is left as it stands.
                DisplayExisting();
                _keyFieldChanged = false;
            }
        }

        /// <summary>
        ///     Show map if it has been saved previously
        /// </summary>
        private void DisplayExisting()
        {
            // The ID comes from the text box, and DataSource is reset to null before the engine
            // reads the record.
            _map.MapID = txtMapID.Text;
            _map.DataSource = null;
            _map.DisplayExistingRecord();
            // A locked record restarts without unlocking; missing access restarts with an unlock,
            // and both set _safeClose first.
            if (_map.RecordLocked)
            {
                _message.Show(Dynamics.Globals.LanguageId, 1, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                _safeClose = true;
                RestartWindow(false);
            }
            else
            {
                if (!_map.UserHasAccess)
                {
                    _safeClose = true;
                    RestartWindow(true);
                }
                else
                {
                    // For a stored map, CRM lines are synced before ShowExisting so that the grid
                    // shows CRM entities; a new ID only takes over the source settings.
                    if (_map.DisplayingExistingRecord)
                    {
                        if (!_map.IsGPDestination(_map.Destination))
                        {
                            ShowCrmLines();
                        }

                        if (CheckSourceSettings())
                        {
                            ShowExisting();
                        }
                        else
                        {
                            RestartWindow(true);
                        }
                    }
                    else
                    {
                        SetSourceSettings();
                    }

                    // Once a map is loaded the ID box is locked and upper-cased. Upper-casing
                    // re-enters txtMapID_TextChanged, and any key flag it sets is cleared by
                    // HandleChanges right after this returns.
                    if (txtMapID.Text != string.Empty)
                    {
                        txtMapID.Enabled = false;
                        txtMapID.Text = txtMapID.Text.ToUpper();
                    }
                }
            }
        }

        private void ShowCrmLines()
        {
            // Runs the map's CRM sync with _showUnMapped as its only argument, with
            // "Connecting......" shown in the status label meanwhile.
            SetCrmStatus(true);
            _crmHelper.Execute(_map.SyncCrmForUI, new object[] { _showUnMapped });
            SetCrmStatus(false);
        }

        /// <summary>
        ///     Set source localised variables to maps source parameters
        /// </summary>
        private void SetSourceSettings()
        {
            // Applies to a new map ID only: the map type comes from the source the window was
            // opened from, and the changed flag from _sourceSettingsChanged.
            _map.MapType = _openedFromSourceType;
            _map.Changed = _sourceSettingsChanged;
        }

        /// <summary>
        ///     Check that there are no changes made to the source since its been last saved
        /// </summary>
        /// <returns></returns>
        private bool CheckSourceSettings()
        {
            return true;
        }

        /// <summary>
        ///     Check that map settings are saved before closing, and handle
        ///     changes and records lock
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormMapSetup_FormClosing(object sender, FormClosingEventArgs e)
        {
            //check changes
            if (_map.Changed && !_safeClose)
            {
                // With unsaved edits and no safe-close flag, _map.HandleChanges decides; false
                // cancels the close and leaves the record locked, and every other path unlocks the
                // record before the window goes.
                if (!_map.HandleChanges())
                {
                    e.Cancel = true;
                    return;
                }
            }
            _map.UnlockRecord();
        }

        /// <summary>
        ///     Node type has changed valdiate against any existing lines and update data
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbNodeType_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // On a stored map that has lines, changing the node type needs confirmation: Yes
            // deletes the lines, and No restores the old value and stops. The new type's default
            // lines are then loaded and the map is marked changed.
            try
            {
                if (_map.DisplayingExistingRecord)
                {
                    if (_map.HasLines)
                    {
                        if (AskChangeOptions())
                        {
                            ClearNodeLines();
                        }
                        else
                        {
                            cmbNodeType.SelectedValue = _map.NodeType;
                            return;
                        }
                    }
                }
                // SelectedValue is converted through its string to Int16; a null selection throws,
                // which is only logged, so the map keeps its old type and lines.
                _map.NodeType = Convert.ToInt16(cmbNodeType.SelectedValue.ToString());
                FillDefaultNodes();
                _map.Changed = true;
            }
            catch (Exception ex)
            {
                _logger.Entry(ex.Message, EventLogEntryType.Error);
            }
        }

        private void cmbSourceKeyField_SelectionChangeCommitted(object sender, EventArgs e)
        {
            _map.Changed = true;
        }

        /// <summary>
        ///     Group has changed validate node options
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbGroup_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // A null selection, such as after the list is cleared, leaves everything as it is.
            if (cmbGroup.SelectedValue == null)
            {
                return;
            }

            if (_map.DisplayingExistingRecord)
            {
                // The confirmation applies only in GP mode, so changing the organisation of a
                // stored CRM map goes ahead without a prompt.
                if (_map.HasLines && _displayMode == DisplayMode.GP)
                {
                    if (AskChangeOptions())
                    {
                        ClearNodeLines();
                        // After the lines are cleared the node type is reset to -1, so a type has
                        // to be chosen again for the new group.
                        _map.NodeType = -1;
                    }
                    else
                    {
                        if (_displayMode == DisplayMode.GP)
                        {
                            cmbGroup.SelectedValue = _map.Group;
                        }
                        else
                        {
                            cmbGroup.SelectedValue = _map.Orginisation;
                        }
                        return;
                    }
                }
            }
            if (_displayMode == DisplayMode.GP)
            {
                // GP: the group is stored as an Int16 id and the node-type list is refilled for
                // it.
                _map.Group = Convert.ToInt16(cmbGroup.SelectedValue.ToString());
                _map.FillNodeTypeDropDown(cmbNodeType);
            }
            else
            {
                // CRM: the selected organisation row supplies the metadata URL and the service
                // URL, which becomes the destination path. The column names "Meta Url" and "Serice
                // Url" must match the table the CRM helper fills, or the DataRow indexer throws.
                _map.Orginisation = cmbGroup.SelectedValue.ToString();
                DataRow currOrg = ((DataRowView)cmbGroup.Items[cmbGroup.SelectedIndex]).Row;
                _map.MetaDataUrl = currOrg["Meta Url"].ToString();
                txtDestinationPath.Text = currOrg["Serice Url"].ToString();
                HandleCrmShowChange();
                _map.Changed = true;
            }

            _map.Changed = true;
        }
        
        /// <summary>
        /// Any answer other than Yes counts as No and returns false.
        /// </summary>
        private bool AskChangeOptions()
        {
            bool result = false;
            DialogResult answer = _message.Show(Dynamics.Globals.LanguageId, 7, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            switch (answer)
            {
                case DialogResult.Yes:
                    result = true;
                    break;
                case DialogResult.No:
                    break;
            }
            return result;
        }

        /// <summary>
        /// GP builds the default lines inside the map, while CRM fetches them through the helper
        /// with no arguments; either way the grid is then rebound.
        /// </summary>
        private void FillDefaultNodes()
        {
            if (_displayMode == DisplayMode.GP)
            {
                _map.DefaultLines();
            }
            else
            {
                SetCrmStatus(true);
                _crmHelper.Execute(_map.DefaultLinesFromCrm, null);
                SetCrmStatus(false);
            }

            _map.FillBindingSource(bindingSourceNodes);
        }

        private void ClearNodeLines()
        {
            // Each line is deleted with false, unlike the delete-mapping button, which passes
            // true; the map's list is then emptied and tblNode refilled from the map.
            foreach (lanleRa.PelroTec.Engine.MapLine line in _map.Lines)
            {
                line.Delete(false);
            }
            _map.ClearLines();

            _map.FillNodesTable(_dsTables.tblNode);
        }

        private void cmbDestination_SelectionChangeCommitted(object sender, EventArgs e)
        {
            cmdDestination();
        }

        private void cmdDestination()
        {
            // True when IsGPDestination gives different answers for the chosen index and the
            // stored one, so a change inside the GP side or inside the other side skips this whole
            // block.
            if (_map.IsGPDestination(cmbDestination.SelectedIndex) && !_map.IsGPDestination(_map.Destination) || !_map.IsGPDestination(cmbDestination.SelectedIndex) && _map.IsGPDestination(_map.Destination))
            {
                // A stored map cannot cross between the GP and non-GP sides: the message is shown
                // and the combo is put back.
                if (_map.DisplayingExistingRecord)
                {
                    _message.Show(Dynamics.Globals.LanguageId, 153, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    cmbDestination.SelectedIndex = _map.Destination;
                    return;
                }

                // For a new map, Yes clears the lines, group, node type, path and grid before the
                // switch, and No restores the combo.
                if (AskChangeOptions())
                {
                    ClearNodeLines();
                    _map.Group = -1;
                    cmbGroup.SelectedIndex = -1;
                    _map.NodeType = -1;
                    cmbNodeType.SelectedIndex = -1;
                    txtDestinationPath.Text = string.Empty;
                    dgvNodes.Rows.Clear();
                }
                else
                {
                    cmbDestination.SelectedIndex = _map.Destination;
                    return;
                }
            }

            // CheckDestination runs before Destination is updated, so inside it _map.Destination
            // still holds the old index; its path defaults depend on that difference.
            _map.Changed = true;
            CheckDestination();
            _map.Destination = cmbDestination.SelectedIndex;

            // GP destinations refill the groups only for new maps, while non-GP destinations
            // always refetch the organisations and reselect the stored one.
            if (_map.IsGPDestination(_map.Destination) && !_map.DisplayingExistingRecord)
            {
                _map.FillGroupDropDown(cmbGroup);
                cmbGroup.SelectedIndex = -1;
                cmbNodeType.SelectedIndex = -1;
            }
            else if (!_map.IsGPDestination(_map.Destination))
            {
                SetCrmStatus(true);
                _crmHelper.FillOrganisationDropDown(cmbGroup);
                SetCrmStatus(false);

                if (_map.Orginisation == string.Empty)
                {
                    cmbGroup.SelectedIndex = -1;
                    cmbNodeType.SelectedIndex = -1;
                }
                else
                {
                    try
                    {
                        // An exception while reselecting the stored organisation is swallowed,
                        // leaving the freshly filled list as it is.
                        cmbGroup.SelectedValue = _map.Orginisation;
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            // Logging stays possible only for index 2; any other destination switches it off.
            if (_map.Destination != 2)
            {
                _map.LogEnabled = false;
            }
        }

        /// <summary>
        /// Refresh repaints at once, so the text appears before the call that follows in the same
        /// handler starts.
        /// </summary>
        private void SetCrmStatus(bool processing)
        {
            if (processing)
            {
                lblStatus.Text = _statusMessageConnecting;
            }
            else
            {
                lblStatus.Text = string.Empty;
            }
            lblStatus.Invalidate();
            lblStatus.Refresh();
            Invalidate();
            Refresh();
        }

        /// <summary>
        ///     Check what destination and arrange the window accordingly
        /// </summary>
        private void CheckDestination()
        {
            // Indices follow the designer list: 0 and 2 need the DestinationCom permission, 3
            // needs DestinationCrm, and 1 and 4 take a folder chosen with the lookup button.
            if (cmbDestination.SelectedIndex == 0 || cmbDestination.SelectedIndex == 2)
            {
                if (!_map.User[SecurityPermission.DestinationCom].Enabled)
                {
                    cmbDestination.SelectedIndex = -1;
                    txtDestinationPath.Enabled = false;
                    btnDestinationLookup.Visible = false;
                    _message.Show(Dynamics.Globals.LanguageId, 132, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    // The restart re-enters CheckDestination through InitializeUI with index -1,
                    // which matches no branch, so it does not loop.
                    RestartWindow(true);
                }
                else
                {
                    if (cmbDestination.SelectedIndex == 2)
                    {
                        // Index 2 also needs the COM component to validate; the path is then fixed
                        // to "Microsoft Dynamics GP" in both the box and the map.
                        if (CheckCOM())
                        {
                            txtDestinationPath.Enabled = false;
                            btnDestinationLookup.Visible = false;
                            txtDestinationPath.Text = "Microsoft Dynamics GP";
                            _map.DestinationPath = "Microsoft Dynamics GP";
                        }
                        else
                        {
                            _message.Show(Dynamics.Globals.LanguageId, 71, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            // A failed COM check clears the selection but does not restart the
                            // window.
                            cmbDestination.SelectedIndex = -1;
                            txtDestinationPath.Enabled = false;
                            btnDestinationLookup.Visible = false;
                        }
                    }
                    else
                    {
                        txtDestinationPath.Enabled = true;
                        btnDestinationLookup.Visible = false;
                    }
                }
            }
            else if (cmbDestination.SelectedIndex == 3)
            {
                if (!_map.User[SecurityPermission.DestinationCrm].Enabled)
                {
                    cmbDestination.SelectedIndex = -1;
                    txtDestinationPath.Enabled = false;
                    btnDestinationLookup.Visible = false;
                    _message.Show(Dynamics.Globals.LanguageId, 133, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    RestartWindow(true);
                }
                else
                {
                    txtDestinationPath.Enabled = false;
                    btnDestinationLookup.Visible = false;
                    // The CRM path shows the selected organisation's service URL, when an
                    // organisation is selected.
                    if (cmbGroup.SelectedValue != null)
                    {
                        DataRow currOrg = ((DataRowView)cmbGroup.Items[cmbGroup.SelectedIndex]).Row;
                        txtDestinationPath.Text = currOrg["Serice Url"].ToString();
                    }
                }
            }
            else if (cmbDestination.SelectedIndex == 1 || cmbDestination.SelectedIndex == 4)
            {
                txtDestinationPath.Enabled = false;
                btnDestinationLookup.Visible = true;
            }

            // Path defaults apply only when the index differs from _map.Destination: 0 gets the
            // setup's default queue name, and 1 or 4 an empty path. For example, switching from 2
            // to 0 fills in the queue name, while reloading a stored map with index 0 keeps its
            // saved path.
            if (_map.Destination != cmbDestination.SelectedIndex)
            {
                if (cmbDestination.SelectedIndex == 4 || cmbDestination.SelectedIndex == 1 || cmbDestination.SelectedIndex == 0)
                {
                    if (cmbDestination.SelectedIndex == 0)
                    {
                        txtDestinationPath.Text = _map.Setup.DefaultQueueName;
                    }
                    else
                    {
                        txtDestinationPath.Text = string.Empty;
                    }
                }
            }
            ChangeDisplayMode();
        }

        private void ChangeDisplayMode()
        {
            // Columns[0] exists here because InitializeUI adds the grid columns before the first
            // call.
            if (_map.IsGPDestination(cmbDestination.SelectedIndex))
            {
                if (_displayMode != DisplayMode.GP)
                {
                    lblGroup.Text = "Group";
                    lblType.Text = "Node Type";
                    lblAvailable.Text = "Available Nodes";
                    dgvNodes.Columns[0].Name = "Node";
                    btnMapNode.Text = "Map Node";
                    // The GP switch moves the header, grid and move buttons down 20 pixels and
                    // shrinks the grid by 20, exactly undoing the CRM shift; the absolute points
                    // below restore the designer positions.
                    lblAvailable.Location = new System.Drawing.Point(lblAvailable.Location.X, lblAvailable.Location.Y + 20);
                    btnAvailable.Location = new System.Drawing.Point(btnAvailable.Location.X, btnAvailable.Location.Y + 20);
                    linkLabelAvailable.Location = lblAvailable.Location;
                    linkLabelAvailable.Visible = false;
                    lblAvailable.Visible = true;
                    btnUp.Location = new System.Drawing.Point(btnUp.Location.X, btnUp.Location.Y + 20);
                    btnDown.Location = new System.Drawing.Point(btnDown.Location.X, btnDown.Location.Y + 20);
                    btnBottom.Location = new System.Drawing.Point(btnBottom.Location.X, btnBottom.Location.Y + 20);
                    btnTop.Location = new System.Drawing.Point(btnTop.Location.X, btnTop.Location.Y + 20);
                    dgvNodes.Location = new System.Drawing.Point(dgvNodes.Location.X, dgvNodes.Location.Y + 20);
                    dgvNodes.Height = dgvNodes.Height - 20;
                    btnUp.Visible = false;
                    btnDown.Visible = false;
                    btnTop.Visible = false;
                    btnBottom.Visible = false;

                    lblDestPath.Location = new System.Drawing.Point(7, 148);
                    txtDestinationPath.Location = new System.Drawing.Point(117, 148);
                    btnDestinationLookup.Location = new System.Drawing.Point(455, 144);
                    lblType.Location = new System.Drawing.Point(7, 129);
                    cmbNodeType.Location = new System.Drawing.Point(115, 123);

                    dgvNodes.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
                    _displayMode = DisplayMode.GP;
                    companiesToolStripMenuItem.Visible = true;
                }
            }
            else
            {
                if (_displayMode != DisplayMode.CRM)
                {
                    lblGroup.Text = "Organization";
                    lblType.Text = "Node Type";
                    linkLabelAvailable.Text = _showingAll;
                    lblAvailable.Visible = false;
                    dgvNodes.Columns[0].Name = "Entity";
                    btnMapNode.Text = "Map Entity";
                    // The hidden btnPathDummy and btnNodeDummy act as position markers: the path
                    // box takes the node-type row, and the node-type label and combo move to a
                    // spot inside the grid area.
                    txtDestinationPath.Location = btnPathDummy.Location;
                    companiesToolStripMenuItem.Visible = false;

                    lblDestPath.Location = new System.Drawing.Point(lblType.Location.X, lblType.Location.Y - 3);
                    lblDestPath.BringToFront();
                    btnDestinationLookup.Location = new System.Drawing.Point(btnDestinationLookup.Location.X, txtDestinationPath.Location.Y - 4);
                    btnUp.Location = new System.Drawing.Point(btnUp.Location.X, btnUp.Location.Y - 20);
                    btnDown.Location = new System.Drawing.Point(btnDown.Location.X, btnDown.Location.Y - 20);
                    btnBottom.Location = new System.Drawing.Point(btnBottom.Location.X, btnBottom.Location.Y - 20);
                    btnTop.Location = new System.Drawing.Point(btnTop.Location.X, btnTop.Location.Y - 20);
                    lblAvailable.Location = new System.Drawing.Point(lblAvailable.Location.X, lblAvailable.Location.Y - 20);
                    linkLabelAvailable.Location = lblAvailable.Location;
                    linkLabelAvailable.Visible = true;
                    btnAvailable.Location = new System.Drawing.Point(btnAvailable.Location.X, btnAvailable.Location.Y - 20);
                    dgvNodes.Location = new System.Drawing.Point(dgvNodes.Location.X, dgvNodes.Location.Y - 20);
                    dgvNodes.Height = dgvNodes.Height + 20;

                    lblType.Location = btnNodeDummy.Location;
                    lblType.SendToBack();
                    cmbNodeType.Location = btnNodeDummy.Location;

                    // Entering CRM mode always starts with all entities listed.
                    _showUnMapped = true;
                    _displayMode = DisplayMode.CRM;
                }
            }
            // Moved controls are repainted at once instead of waiting for the next paint cycle.
            txtDestinationPath.Invalidate();
            txtDestinationPath.Refresh();

            lblDestPath.Invalidate();
            lblDestPath.Refresh();

            btnDestinationLookup.Invalidate();
            btnDestinationLookup.Refresh();

            lblType.Invalidate();
            lblType.Refresh();

            cmbNodeType.Invalidate();
            cmbNodeType.Refresh();

            Invalidate();
            Refresh();
        }

        /// <summary>
        ///     Delete the map
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bntDelete_Click(object sender, EventArgs e)
        {
            // Only a successful delete restarts the window, unlocking the record and suppressing
            // the close prompt.
            if (_map.Delete())
            {
                _safeClose = true;
                RestartWindow(true);
            }
        }

        /// <summary>
        ///     Show destination path dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDestinationLookup_Click(object sender, EventArgs e)
        {
            // Folder browsing applies only to indices 1 and 4, the same indices for which
            // CheckDestination shows this button.
            if (cmbDestination.SelectedIndex == 1 || cmbDestination.SelectedIndex == 4)
            {
                FolderBrowserDialog fileBrowser = new FolderBrowserDialog();
                fileBrowser.Description = "Select a directory.";
                if (fileBrowser.ShowDialog() == DialogResult.OK)
                {
                    txtDestinationPath.Text = fileBrowser.SelectedPath;
                    _map.DestinationPath = fileBrowser.SelectedPath;
                }
            }
        }

        /// <summary>
        ///     Mapping of node for currents selected row
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMapNode_Click(object sender, EventArgs e)
        {
            OpenNodeWindow();
        }

        /// <summary>
        ///     Delete selected mapline
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDeleteMapping_Click(object sender, EventArgs e)
        {
            if (dgvNodes.SelectedRows.Count > 0)
            {
                // The selected row index is used to index _map.Lines, which relies on the grid
                // listing the lines in list order through bindingSourceNodes.
                if (_map.Lines[dgvNodes.SelectedRows[0].Index].Delete(true))
                {
                    ShowExisting();
                }
            }
        }

        /// <summary>
        ///     On click of the run button start the smart sync engine processing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btnRun_Click(object sender, EventArgs e)
        {
            // Source columns come first, and non-real-time sources ask for confirmation. Required,
            // Save(true) and HasMappedNodes then run in that order, so the map is saved even when
            // no node turns out to be mapped.
            if (!IsSourceColumns())
            {
                return;
            }
            if (!(_map.DataSource is lanleRa.PelroTec.Engine.RealTimeDataSource))
            {
                DialogResult result = _message.Show(Dynamics.Globals.LanguageId, 8, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (result)
                {
                    case DialogResult.Yes:
                        break;
                    case DialogResult.No:
                        return;
                }
            }
            if (_map.Required() && _map.Save(true) && _map.HasMappedNodes())
            {
                if (_map.DataSource is lanleRa.PelroTec.Engine.RealTimeDataSource)
                {
                    // Real-time sources are registered through a list window instead of being run.
                    HandleRealTimeRegistration();
                }
                else
                {
                    // The map is reloaded by ID and given to the progress window; RestartWindow
                    // then unlocks that reloaded map and gives this form a new one, while the
                    // progress form keeps its reference.
                    string mapID = _map.MapID;
                    _map = null;

                    _map = new lanleRa.PelroTec.Engine.Map(mapID, true, false, DataHelper.DexConnection, Dynamics.Globals.LanguageId, Dynamics.Globals.UserId, Dynamics.Globals.IntercompanyId);
                    CheckUser();

                    FormProgress Progress = new FormProgress(new ProgressSetup(0, 0, string.Empty, _map));
                    Progress.Show();
                    Progress.Start();
                    RestartWindow(true);
                }
            }
        }

        private void HandleRealTimeRegistration()
        {
            FormRealTimeMapList realtimeForm = new FormRealTimeMapList((_map.DataSource as lanleRa.PelroTec.Engine.RealTimeDataSource));
            realtimeForm.ShowDialog();
        }

        /// <summary>
        ///     Show company selection
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnInterCompany_Click(object sender, EventArgs e)
        {
            // Intercompany entries are fetched by map ID only when none are loaded; the source
            // columns must then exist and the map must save before the window opens.
            if (_map.InterCompanies == null || _map.InterCompanies.Count == 0)
                lanleRa.PelroTec.Engine.InterCompany.GetInterCompaniesByMapID(_map);

            if (!IsSourceColumns())
            {
                return;
            }

            if (_map.Required() && _map.Save(false))
            {
                // Setting Changed after the save means that closing this window later goes through
                // _map.HandleChanges unless _safeClose is set; the other child windows follow the
                // same pattern.
                _map.Changed = true;
                FormIntercompany frmIntercompany = new FormIntercompany(_map, tblGeneric);
                frmIntercompany.ShowDialog();
            }
        }

        /// <summary>
        ///     Show the schedule engine setup
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSchedule_Click(object sender, EventArgs e)
        {
            // SmartList and real-time sources get a message instead of the scheduler; the menu
            // entry asks _map.IsSchedulable rather than testing the source type.
            if (_map.DataSource is lanleRa.PelroTec.Engine.SmartListDataSource || (_map.DataSource is lanleRa.PelroTec.Engine.RealTimeDataSource))
            {
                _message.Show(Dynamics.Globals.LanguageId, 53, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                if (_map.Required() && _map.Save(false))
                {
                    _map.Changed = true;
                    FormScheduler Scheduler = new FormScheduler(_map);
                    Scheduler.ShowDialog();
                }
            }
        }

        /// <summary>
        ///     Clear all the fields
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClear_Click(object sender, EventArgs e)
        {
            RestartWindow(true);
        }

        /// <summary>
        ///     Open node line when another line is double clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvNodes_DoubleClick(object sender, EventArgs e)
        {
            // The grid is never disabled by HandleSecurity, so the Operations permission is
            // checked here before a line can be opened.
            if (_map.User[SecurityPermission.Operations].Enabled)
            {
                OpenNodeWindow();
            }
        }


        private bool IsSourceColumns()
        {
            // On success tblColumns is rebuilt from the validated source. If validation fails,
            // rows left from an earlier call still let the check pass; with no rows at all, both
            // answers return false, so the caller stops even after the data source window has been
            // used.
            if (_map.ValidateDataSource(out tblGeneric,false,false))
            {
                //get additional columns and columns from function
                _map.FillColumnsTable(_dsTables.tblColumns, tblGeneric);
            }
            if (_dsTables.tblColumns.Rows.Count == 0)
            {
                DialogResult answer = _message.Show(Dynamics.Globals.LanguageId, 67, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (answer)
                {
                    case DialogResult.Yes:
                        HandleOpenDataSourceForm();
                        return false;
                    case DialogResult.No:
                        return false;
                }
            }
            return true;
        }

        private bool CheckSourceKeyField()
        {
            // Blocks only when KeyFields exists and is empty; a null list passes.
            if (_map.KeyFields != null)
            {
                if (_map.KeyFields.Count == 0)
                {
                    _message.Show(Dynamics.Globals.LanguageId, 70, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        ///     Open the node mapping window for selected row
        /// </summary>
        private void OpenNodeWindow()
        {
            // Key fields, source columns and required fields are checked in that order; then a row
            // must be selected and the map saved before the node window is built for that row's
            // MapLine. A failed save restarts the window, dropping the unsaved edits.
            if (!CheckSourceKeyField())
            {
                return;
            }
            if (!IsSourceColumns())
            {
                return;
            }

            if (_map.Required())
            {
                if (dgvNodes.SelectedRows.Count > 0)
                {
                    if (_map.Save(false))
                    {
                        _map.Changed = true;
                        // The cast uses as, so a row not bound to a MapLine opens nothing.
                        lanleRa.PelroTec.Engine.MapLine currLine = dgvNodes.SelectedRows[0].DataBoundItem as lanleRa.PelroTec.Engine.MapLine;
                        if (currLine != null)
                        {
                            if (!_map.IsGPDestination(_map.Destination))
                            {
                                // The connecting status is shown while FormNodeMapping is built
                                // for non-GP destinations, and cleared in both cases.
                                SetCrmStatus(true);
                            }
                            _frmNode = new FormNodeMapping(currLine, _dsTables, this, tblGeneric);
                            SetCrmStatus(false);
                        }
                    }
                    else
                    {
                        _safeClose = true;
                        RestartWindow(true);
                    }
                }
            }
        }


        /// <summary>
        ///     Menu clikc open the schedulering setup
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void scheduleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Schedulability is decided by the map itself; the save and Changed steps match the
            // other child windows.
            if (_map.IsSchedulable())
            {
                if (_map.Required() && _map.Save(false))
                {
                    _map.Changed = true;
                    FormScheduler Scheduler = new FormScheduler(_map);
                    Scheduler.ShowDialog();
                }
            }
            else
            {
                _message.Show(Dynamics.Globals.LanguageId, 53, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        ///     Menu click open the companies setup window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void companiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same steps as btnInterCompany_Click: fetch intercompanies if none are loaded, check
            // source columns, save, then open the window.
            if (_map.InterCompanies == null || _map.InterCompanies.Count == 0)
                lanleRa.PelroTec.Engine.InterCompany.GetInterCompaniesByMapID(_map);

            if (!IsSourceColumns())
            {
                return;
            }

            if (_map.Required() && _map.Save(false))
            {
                _map.Changed = true;
                FormIntercompany frmIntercompany = new FormIntercompany(_map, tblGeneric);
                frmIntercompany.ShowDialog();
            }
        }

        /// <summary>
        ///     Open datasource form
        /// </summary>
        private void HandleOpenDataSourceForm()
        {
            // A map ID is required. The data source window gets this form, the map, the dataset
            // and the current source table, and CheckDataSource refreshes the Run caption and key
            // list after it closes.
            if (txtMapID.Text == string.Empty)
            {
                _message.Show(Dynamics.Globals.LanguageId, 176, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                _map.Changed = true;
                FormDataSource OpenData = new FormDataSource(this, _map, _dsTables, tblGeneric);
                OpenData.ShowDialog();
                CheckDataSource();
            }
        }

        /// <summary>
        ///     validate data source performed by child forms
        /// </summary>
        private void CheckDataSource()
        {
            // The caption matches btnRun_Click, which registers real-time sources instead of
            // running them.
            if (_map.DataSource is lanleRa.PelroTec.Engine.RealTimeDataSource)
            {
                btnRun.Text = "Register";
            }
            else
            {
                btnRun.Text = "Run";
            }
            ShowKeys();
        }

        /// <summary>
        ///     Child form has changed datasource update generic table
        /// </summary>
        /// <param name="tblNGeneric"></param>
        public void UpdateDateGenericTable(System.Data.DataTable tblNGeneric)
        {
            // Replaces the table later windows receive; the next IsSourceColumns call overwrites
            // it again through its out parameter.
            tblGeneric = tblNGeneric;
        }
        #region Other Events
        private void btnDatasource_Click(object sender, EventArgs e)
        {
            HandleOpenDataSourceForm();
        }

        private void btnAddKeyField_Click(object sender, EventArgs e)
        {
            if (!IsSourceColumns())
            {
                return;
            }
            // Only String-type columns are offered as keys: tblColumns is copied for its schema,
            // emptied, and refilled with the matching rows. The lookup returns column 0 into the
            // hidden txtKeyTemp, whose handler adds the key.
            System.Data.DataTable sourceTable = _dsTables.tblColumns.Copy();
            sourceTable.Clear();
            foreach (System.Data.DataRow dr in _dsTables.tblColumns.Select("Type = " + (int)lanleRa.PelroTec.Engine.ColumnTypeHandler.ColumnTypes.String))
            {
                sourceTable.Rows.Add(dr.ItemArray);
            }

            List<lanleRa.PelroTec.Engine.ReturnToTextBoxOption> returnValues = new List<lanleRa.PelroTec.Engine.ReturnToTextBoxOption>();
            returnValues.Add(new lanleRa.PelroTec.Engine.ReturnToTextBoxOption(txtKeyTemp, 0));

            //FormLookup has disposed so cannot reopen, create new copy
            lanleRa.PelroTec.Engine.DataTableLookupOption option = new lanleRa.PelroTec.Engine.DataTableLookupOption(sourceTable, _map.Connection, "Fields Lookup", "Fields", 393, 0, returnValues);
            _frmLookup = null;
            _frmLookup = new FormLookup(option);
            _frmLookup.ShowDialog();
        }

        private void txtKeyTemp_TextChanged(object sender, EventArgs e)
        {
            // A value already in the list, compared after trimming, is ignored. Otherwise it goes
            // into both the map and the list and the box is cleared, which re-enters this handler
            // with empty text and does nothing.
            foreach (string item in listBoxKeys.Items)
            {
                if (item.Trim() == txtKeyTemp.Text.Trim())
                {
                    return;
                }
            }
            if (txtKeyTemp.Text != string.Empty)
            {
                AddKeyField(txtKeyTemp.Text);
                txtKeyTemp.Text = string.Empty;
            }
        }

        private void AddKeyField(string field)
        {
            // Keeps the map's key fields and the list box in step, in the same order.
            _map.AddKeyField(field);
            listBoxKeys.Items.Add(field);
        }

        private void btnClearKeyField_Click(object sender, EventArgs e)
        {
            // Removes the selected key, then rebuilds the map's keys from the remaining list
            // items, so the list box order becomes the key order.
            if (listBoxKeys.SelectedIndex != -1)
            {
                listBoxKeys.Items.Remove(listBoxKeys.SelectedItem);
                listBoxKeys.Refresh();
                _map.KeyFields.Clear();

                foreach (string item in listBoxKeys.Items)
                {
                    _map.AddKeyField(item);
                }
            }
        }

        private void listBoxKeys_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        ///     Checks if the COM dll is registered
        /// </summary>
        /// <returns></returns>
        private bool CheckCOM()
        {
            // Passes on the engine's COM validation result, which decides whether index 2 can be
            // selected in CheckDestination.
            if (lanleRa.PelroTec.Engine.Run.ValidateCOM())
            {
                return true;
            }
            return false;
        }

        private void errorFilePathToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Options are available only for destination indices 2 and 3, then need required
            // fields and a successful save.
            if (!CheckDestinationIsCom())
            {
                return;
            }

            if (_map.Required() && _map.Save(false))
            {
                _map.Changed = true;
                FormOptions frmOptions = new FormOptions(_map, _message);
                frmOptions.ShowDialog();
            }
        }

        private bool CheckDestinationIsCom()
        {
            // Accepts destination indices 2 and 3, the plain GP and CRM entries in the designer
            // list; any other index shows a message and returns false.
            if (_map.Destination != 2 && _map.Destination != 3)
            {
                _message.Show(Dynamics.Globals.LanguageId, 74, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }

        private void postToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void mapAfterFailToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }
        
        private void beforeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each task menu entry opens the task window for its own type: Map or Document, then
            // Before, or After with Success and Fail.
            OpenTasksWindow(lanleRa.PelroTec.Engine.Task.TaskTypes.MapBefore);
        }

        private void successToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenTasksWindow(lanleRa.PelroTec.Engine.Task.TaskTypes.MapSuccess);
        }

        private void failToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenTasksWindow(lanleRa.PelroTec.Engine.Task.TaskTypes.MapFail);
        }

        private void beforeToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            OpenTasksWindow(lanleRa.PelroTec.Engine.Task.TaskTypes.DocumentBefore);
        }

        private void successToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            OpenTasksWindow(lanleRa.PelroTec.Engine.Task.TaskTypes.DocumentSuccess);
        }

        private void failToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            OpenTasksWindow(lanleRa.PelroTec.Engine.Task.TaskTypes.DocumentFail);
        }
        #endregion

        private void OpenTasksWindow(lanleRa.PelroTec.Engine.Task.TaskTypes type)
        {
            // Same gate as Options, plus the source-column check; the task window receives the
            // map, message helper, task type and source table.
            if (!CheckDestinationIsCom())
            {
                return;
            }
            if (!IsSourceColumns())
            {
                return;
            }

            if (_map.Required() && _map.Save(false))
            {
                _map.Changed = true;
                FormTasks frmTasks = new FormTasks(_map, _message, type, tblGeneric);
                frmTasks.ShowDialog();
            }
        }

        ~FormMapSetup()
        {
        }

        private void processErrorsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormProcessErrors frmErr = new FormProcessErrors();
        }

        /// <summary>
        ///     On validating check for symbols
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtTempControlNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Char.IsSymbol covers math, currency and modifier symbols such as '+', '$' and '^',
            // but not punctuation such as '-' or '_', which still get through.
            if (Char.IsSymbol(e.KeyChar) || e.KeyChar == ' ')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// On validating check for symbols
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtMapID_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Also blocks the apostrophe, which Char.IsSymbol does not cover because it is
            // punctuation.
            if (Char.IsSymbol(e.KeyChar) || e.KeyChar == ' ' || e.KeyChar == '\'')
            {
                e.Handled = true;
            }
        }

        private void btnDeleteMapping_Paint(object sender, PaintEventArgs e)
        {
            // Runs on every paint, so any other size given to the button, including the width set
            // in InitializeUI, is overridden at the next repaint.
            btnDeleteMapping.Size = new System.Drawing.Size(101, 23);
            btnDeleteMapping.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
        }

        private void btnMapNode_Paint(object sender, PaintEventArgs e)
        {
            btnMapNode.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            // Does nothing with no selection or when the last row is selected; otherwise the row
            // swaps sequence with the one below it.
            if (dgvNodes.SelectedRows.Count == 0)
            {
                return;
            }
            if (dgvNodes.SelectedRows[0].Index == dgvNodes.RowCount - 1)
            {
                return;
            }

            MoveCrmLine(dgvNodes.SelectedRows[0].Index,dgvNodes.SelectedRows[0].Index +1, dgvNodes.SelectedRows[0].Index +1);

        }

        /// <summary>
        /// Swaps the Sequence values of two lines, saves each change, re-sorts by sequence, rebinds
        /// and reselects displayIndex. For example, rows 2 and 3 with sequences 5 and 8 become 8
        /// and 5, and after sorting the moved line sits at index 3. Only a mapped selected line
        /// moves, and an exception leaves the swap as far as it got.
        /// </summary>
        private void MoveCrmLine(int oldIndex, int newIndex, int displayIndex)
        {
            try
            {
                lanleRa.PelroTec.Engine.MapLine selectRow = (lanleRa.PelroTec.Engine.MapLine)dgvNodes.Rows[oldIndex].DataBoundItem;
                if (!selectRow.Mapped)
                {
                    return;
                }
                lanleRa.PelroTec.Engine.MapLine nextRow = (lanleRa.PelroTec.Engine.MapLine)dgvNodes.Rows[newIndex].DataBoundItem;
                int oldSequence = selectRow.Sequence;
                int newSequence = nextRow.Sequence;
                selectRow.Sequence = newSequence;
                selectRow.UpdateSequenceChange();
                
                nextRow.Sequence = oldSequence;
                nextRow.UpdateSequenceChange();

                _map.Lines.Sort(lanleRa.PelroTec.Engine.MapLine.CompareSeq);
                _map.FillBindingSource(bindingSourceNodes);
                dgvNodes.Rows[displayIndex].Selected = true;

            }
            catch (Exception)
            {
            }
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            // Does nothing with no selection or on the first row; otherwise the row swaps with the
            // one above.
            if (dgvNodes.SelectedRows.Count == 0)
            {
                return;
            }
            if (dgvNodes.SelectedRows[0].Index == 0)
            {
                return;
            }

            MoveCrmLine(dgvNodes.SelectedRows[0].Index, dgvNodes.SelectedRows[0].Index - 1, dgvNodes.SelectedRows[0].Index - 1);
        }

        private void HandleCrmShowChange()
        {
            // Sets the header text, sort order and move-button visibility for the filter, reloads
            // the lines by CRM map ID and syncs with CRM, then sorts again before rebinding so
            // that the grid follows the filter.
            if (_showUnMapped)
            {
                linkLabelAvailable.Text = _showingAll;
                _map.Lines.Sort(lanleRa.PelroTec.Engine.MapLine.CompareNode);

                btnBottom.Visible = false;
                btnTop.Visible = false;
                btnUp.Visible = false;
                btnDown.Visible = false;
            }
            else
            {
                linkLabelAvailable.Text = _showingMapped;
                _map.Lines.Sort(lanleRa.PelroTec.Engine.MapLine.CompareSeq);

                btnBottom.Visible = true;
                btnTop.Visible = true;
                btnUp.Visible = true;
                btnDown.Visible = true;
            }
            _map.GetLinesByCrmMapID();
            ShowCrmLines();
            if (_showUnMapped)
            {
                _map.Lines.Sort(lanleRa.PelroTec.Engine.MapLine.CompareNode);
            }
            else
            {
                _map.Lines.Sort(lanleRa.PelroTec.Engine.MapLine.CompareSeq);
            }
            _map.FillBindingSource(bindingSourceNodes);
        }

        private void linkLabelAvailable_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Each click flips between all entities and mapped entities only.
            _showUnMapped = !_showUnMapped;
            HandleCrmShowChange();
        }

        private void btnBottom_Click(object sender, EventArgs e)
        {
            // This is a swap with the last row, not a shift: selecting row 1 of 5 swaps its
            // sequence with row 4's, and the old last line moves to row 1.
            if (dgvNodes.SelectedRows.Count == 0)
            {
                return;
            }
            if (dgvNodes.SelectedRows[0].Index == dgvNodes.Rows.Count - 1)
            {
                return;
            }

            MoveCrmLine(dgvNodes.SelectedRows[0].Index, dgvNodes.Rows.Count - 1, dgvNodes.Rows.Count - 1);
        }

        private void btnTop_Click(object sender, EventArgs e)
        {
            // Also a swap: Top on row 3 exchanges sequences with row 0, so the former first line
            // ends up at row 3 rather than every line moving down by one.
            if (dgvNodes.SelectedRows.Count == 0)
            {
                return;
            }
            if (dgvNodes.SelectedRows[0].Index == 0)
            {
                return;
            }
            MoveCrmLine(dgvNodes.SelectedRows[0].Index, 0, 0);
        }

        private void cmbDestination_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            
        }

        private void txtMapID_KeyUp(object sender, KeyEventArgs e)
        {
            // Ctrl+L in the ID box opens the same map lookup as the lookup button.
            if (e.Control && e.KeyCode == Keys.L)
            {
                MapLookup();
            }
        }
    }
}
