/*
 * Loads every user record and every map id when the window opens, then shows the user focused in
 * the left grid with its map access, system permissions and connector permissions in three linked
 * grids. Each user's permission lists are filled out on demand, so every map, every permission
 * flag and every registered connector gets an entry before it is shown or marked. Edits go only to
 * the in-memory User objects, and the _safeToClose flag records that they are pending. Removed
 * users wait in _usersToDelete. Save checks the list, deletes, writes each user and then reloads
 * the signed-in user, and OK or the close prompt is the only route to it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.DirectoryServices;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using lanleRa.PelroTec.Engine;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Filtering;
using DevExpress.XtraEditors.Repository;
using ADPicker = lanleRa.PelroTec.Engine.ADPicker;

namespace lanleRa.PelroTec.UI
{
    public class FormSecurity : PelroTecXtraForm
    {
        private static string        _adUser;
        private static string        _adUserName;
        /// <summary>
        /// Filled by SelectAdUser with one entry per picked account, each entry being
        /// {domain-qualified account name, display name, account name, mail}; callers read index 0
        /// as AdUser and index 1 as AdUserName.
        /// </summary>
        private List<string[]>       addedUsers;
        private lanleRa.PelroTec.Engine.ConnectorPermissionBase _connectorPermission;
        /// <summary>
        /// Points at the same list as the selected user's UserMapPermissions after
        /// GetUserMapPermissions runs, so it holds nothing of its own.
        /// </summary>
        private IList<MapPermission> _mapPermissions                       = new List<MapPermission>();
        /// <summary>
        /// Every MapId from the Map table in ascending order, loaded once on load;
        /// GetUserMapPermissions uses it to give the selected user one entry per map.
        /// </summary>
        private IList<string>        _maps                                 = new List<string>();
        /// <summary>
        /// Shared input to the four MarkUnmark methods: each caller sets it to true (mark) or false
        /// (unmark) right before the call, and the methods copy it onto every entry they touch.
        /// </summary>
        private bool                 _mark;
        /// <summary>
        /// Set only when CreateDefaultUser builds the first admin; InitializaUI then skips the
        /// admin check and leaves _safeToClose false, so closing asks to save the new account.
        /// </summary>
        private bool                 _newUserCreated;
        private static string        _emailAdrress;
        private static string        _loginName;
        private IList<User>          _users                                = new List<User>();
        /// <summary>
        /// Users removed in the grid; they stay in the database until Save deletes them.
        /// </summary>
        private IList<User>          _usersToDelete                        = new List<User>();
        /// <summary>
        /// False while there are unsaved edits; FormClosing asks to save only in that state.
        /// </summary>
        private bool                 _safeToClose                          = true;
        /// <summary>
        /// Setup form for the connector permission last focused or double-clicked, or null when
        /// none could be built; OpenConnectorSettings does nothing while it is null.
        /// </summary>
        private Form                 _formConnector;
        /// <summary>
        /// The user whose map, permission and connector grids are shown; every mark, copy, delete
        /// and password action works on this object.
        /// </summary>
        private User                 _selectedUser;
        private int                  _selectedRow;
        /// <summary>
        /// Copied onto the reloaded signed-in user at the end of Save.
        /// </summary>
        private bool                 _isGpSaUser                           = false;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.BindingSource userBindingSource;
        private System.Windows.Forms.BindingSource permissionBindingSource;
        private System.Windows.Forms.BindingSource userMapAccessBindingSource;
        private System.Windows.Forms.BindingSource connectorPermissionBaseBindingSource;
        private DevExpress.XtraGrid.GridControl gridUser;
        private DevExpress.XtraGrid.Views.Grid.GridView userDataGridView;
        private DevExpress.XtraGrid.GridControl gridMapAccess;
        private DevExpress.XtraGrid.Views.Grid.GridView userMapAccessDataGridView;
        private DevExpress.XtraGrid.GridControl gridPermission;
        private DevExpress.XtraGrid.Views.Grid.GridView permissionDataGridView;
        private DevExpress.XtraGrid.GridControl gridConnector;
        private DevExpress.XtraGrid.Views.Grid.GridView connectorPermissionBaseDataGridView;
        private DevExpress.XtraEditors.SimpleButton btnConnectorSettings;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.DropDownButton btnMarkAll;
        private DevExpress.XtraBars.PopupMenu popupMark;
        private DevExpress.XtraBars.BarButtonItem btnMarkMaps;
        private DevExpress.XtraBars.BarButtonItem btnMarkPermissions;
        private DevExpress.XtraBars.BarButtonItem btnMarkConnectors;
        private DevExpress.XtraBars.BarButtonItem btnMarkConnectorPermissions;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.DropDownButton btnUnmarkAll;
        private DevExpress.XtraBars.PopupMenu popupUnMark;
        private DevExpress.XtraBars.BarButtonItem btnUnmarkMaps;
        private DevExpress.XtraBars.BarButtonItem btnUnmarkPermissions;
        private DevExpress.XtraBars.BarButtonItem btnUnmarkConnectors;
        private DevExpress.XtraBars.BarButtonItem btnUnmarkConnectorPermissions;
        private DevExpress.XtraEditors.DropDownButton btnUserOption;
        private DevExpress.XtraBars.PopupMenu popupUserOptions;
        private DevExpress.XtraBars.BarButtonItem btnAddUser;
        private DevExpress.XtraBars.BarButtonItem btnDeleteUser;
        private DevExpress.XtraBars.BarButtonItem btnChangePassword;
        private DevExpress.XtraBars.BarButtonItem btnCopyToUser;
        private DevExpress.XtraBars.BarStaticItem barStaticItem1;
        private DevExpress.XtraEditors.GroupControl groupControl4;
        private DevExpress.XtraEditors.GroupControl groupControl3;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;

        public FormSecurity()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds columns, loads data and may close the window; the button width is set after that
        /// setup.
        /// </summary>
        private void FormSecurity_Load(object sender, EventArgs e)
        {
            InitializaUI();
            btnConnectorSettings.Width = 144;
        }

        /// <summary>
        /// With unsaved edits the user picks Yes to save, No to close and drop the edits, or Cancel
        /// to stay; a failed save also keeps the window open, so the edits are not lost.
        /// </summary>
        private void FormSecurity_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!_safeToClose)
            {
                switch (MessageHelper.Show("Would you like to save changes?", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        if (Save())
                            break;

                        // Save returned false after showing its own message, so the close is
                        // cancelled.
                        e.Cancel = true;
                        break;
                    case DialogResult.Cancel:
                        e.Cancel = true;
                        break;
                }
            }
        }

        private void addPasswordToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void addUserToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Adds each picked account as a new user. It is added only to the in-memory list and is
        /// written when Save runs.
        /// </summary>
        private void btnAddUser_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            EndGridEdits();
            if (SelectAdUser())
            {
                foreach (string[] u in addedUsers)
                {
                    User user = new User { AdUser = u[0], AdUserName = u[1] };
                    // A new user starts with a single permission entry whose flags combine delete,
                    // company map creation and double-click pick, already enabled;
                    // GetUserPermissions adds the remaining enum values later when the user is
                    // shown.
                    user.SystemPermission.Add(new SystemPermission { User = user, Enabled = true, Permissions = SystemPermission.SecurityPermission.CanDelete | SystemPermission.SecurityPermission.CanCreateCompanyMaps | SystemPermission.SecurityPermission.PerformDblClickPick });
                    _users.Add(user);
                }

                _safeToClose = false;
                DisplayExisting();
            }
        }

        /// <summary>
        /// Opens the password dialog for the selected user. The window is marked as changed
        /// whatever the dialog's outcome.
        /// </summary>
        private void btnChangePassword_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            EndGridEdits();
            if (_selectedUser == null)
                return;

            Form form = new FormPassword(_selectedUser, false);
            form.CentreWindowsForm(this);
            form.ShowDialog();
            // FormPassword only edits the User object, so the change still needs Save.
            _safeToClose = false;
        }

        /// <summary>
        /// After the setup form closes the button is disabled; focusing or double-clicking a
        /// connector row builds the form again and enables it.
        /// </summary>
        private void btnConnectorSettings_Click(object sender, EventArgs e)
        {
            EndGridEdits();
            OpenConnectorSettings();
            btnConnectorSettings.Enabled = false;
            _safeToClose = false;
        }

        /// <summary>
        /// Creates one new user per picked account and gives each a copy of the selected user's
        /// security through CopyUserSecurity, so a source user is required first.
        /// </summary>
        private void btnCopyToUser_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            EndGridEdits();
            if (_selectedUser == null)
            {
                MessageHelper.Show(197, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (SelectAdUser())
            {
                foreach (string[] u in addedUsers)
                {
                    User user = new User { AdUser = u[0], AdUserName = u[1] };
                    _selectedUser.CopyUserSecurity(user);
                    _users.Add(user);
                }

                _safeToClose = false;
                DisplayExisting();
            }

        }

        /// <summary>
        /// The user is moved to the pending-delete list and leaves the grid at once; the database
        /// row goes only when Save runs.
        /// </summary>
        private void btnDeleteUser_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            EndGridEdits();
            if (!UserSelected())
                return;

            // Blocks the delete when no other user in the list is an admin. With A admin and B not
            // admin, deleting A is refused and deleting B is allowed; with no admin at all every
            // delete is refused.
            if (IsLastAdmin())
            {
                MessageHelper.Show(191, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            _usersToDelete.Add(_selectedUser);
            _users.Remove(_selectedUser);
            
            _safeToClose = false;
            DisplayExisting();
        }

        /// <summary>
        /// Every mark and unmark handler below commits open cell edits first, so a check box still
        /// being edited does not override the bulk change, then sets _mark and calls the matching
        /// method.
        /// </summary>
        private void btnMarkConnectors_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            EndGridEdits();
            _mark = true;
            MarkUnmarkConnectors();
            _safeToClose = false;
        }

        private void btnMarkConnectorPermissions_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            EndGridEdits();
            _mark = true;
            MarkUnmarkConnectorPermissions();
            _safeToClose = false;
        }

        private void btnMarkMaps_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            EndGridEdits();
            _mark = true;
            MarkUnMarkMaps();
            _safeToClose = false;
        }

        private void btnMarkPermissions_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            EndGridEdits();
            _mark = true;
            MarkUnmarkPermissions();
            _safeToClose = false;
        }

        /// <summary>
        /// Commits pending edits, saves, and closes only on success.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            EndGridEdits();
            if (!Save())
                return;
            
            // Set before Close so FormClosing does not ask again.
            _safeToClose = true;
            this.Close();
        }

        private void btnUnmarkConnectors_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            EndGridEdits();
            _mark = false;
            MarkUnmarkConnectors();
            _safeToClose = false;
        }

        private void btnUnmarkConnectorPermissions_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            EndGridEdits();
            _mark = false;
            MarkUnmarkConnectorPermissions();
            _safeToClose = false;
        }

        private void btnUnmarkMaps_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            EndGridEdits();
            _mark = false;
            MarkUnMarkMaps();
            _safeToClose = false;
        }

        private void btnUnmarkPermissions_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            EndGridEdits();
            _mark = false;
            MarkUnmarkPermissions();
            _safeToClose = false;
        }

        private void copyToNewUserToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void deleteUserToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Each Leave handler clears the grid's highlighted rows when focus moves away, so only the
        /// active grid shows a selection.
        /// </summary>
        private void gridConnector_Leave(object sender, EventArgs e)
        {
            connectorPermissionBaseDataGridView.ClearSelection();
        }

        private void gridMapAccess_Leave(object sender, EventArgs e)
        {
            userMapAccessDataGridView.ClearSelection();
        }

        private void gridPermission_Leave(object sender, EventArgs e)
        {
            permissionDataGridView.ClearSelection();
        }

        private void gridUser_Leave(object sender, EventArgs e)
        {
            userDataGridView.ClearSelection();
        }

        private void userBindingSource_ListChanged(object sender, ListChangedEventArgs e)
        {
        }

        #region UI Events

        /// <summary>
        /// Attached to every AD User cell editor by CustomRowCellEdit; cancelling keeps focus in
        /// the cell until a non-empty name is typed.
        /// </summary>
        private void adUser_Validating(object sender, CancelEventArgs e)
        {
            DevExpress.XtraEditors.TextEdit text = sender as DevExpress.XtraEditors.TextEdit;

            // Only an empty string is rejected here; Save checks again for empty names and for
            // duplicates.
            if (text != null && (string)text.EditValue == string.Empty)
            {
                MessageHelper.Show(307, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Attached to every Admin cell editor. Clearing the box is undone when no other user is an
        /// admin. Setting it grants the selected user every map, system permission, connector and
        /// connector permission.
        /// </summary>
        private void isAdmin_CheckedChanged(object sender, EventArgs e)
        {
            DevExpress.XtraEditors.CheckEdit edit = sender as DevExpress.XtraEditors.CheckEdit;
            if (edit.Checked == false)
            {
                // Same rule as delete: at least one other user must stay an admin.
                if (IsLastAdmin())
                {
                    MessageHelper.Show(192, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    edit.Checked = true;
                }
            }
            else
            {
                // All four categories are marked for _selectedUser, the focused row, which is the
                // row whose check box is being edited.
                _mark = true;
                MarkUnmarkConnectors();
                MarkUnMarkMaps();
                MarkUnmarkPermissions();
                MarkUnmarkConnectorPermissions();
            }
        }

        /// <summary>
        /// Runs for every cell the grid draws or edits and builds a fresh editor each time, so the
        /// handlers above are attached to new editor objects on each call.
        /// </summary>
        private void userDataGridView_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            if (e.Column.Name == "AdUser")
            {
                RepositoryItemTextEdit text = new RepositoryItemTextEdit();
                text.Validating += new CancelEventHandler(adUser_Validating);
                // The signed-in user's own AD User cell is read-only, because its name is what
                // Save matches to find the current user.
                if ((String)e.CellValue == Setup.User.AdUser)
                    text.ReadOnly = true;
                e.RepositoryItem = text;
            }
            if (e.Column.Name == "IsAdmin")
            {
                RepositoryItemCheckEdit text = new RepositoryItemCheckEdit();
                text.CheckedChanged += new EventHandler(isAdmin_CheckedChanged);
                e.RepositoryItem = text;
            }
        }



        /// <summary>
        /// Switches every right-hand grid to the newly focused user. For a row handle with no user
        /// behind it, GetRow yields null and DisplaySelectedUser returns early.
        /// </summary>
        private void userDataGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            _selectedRow = e.FocusedRowHandle;
            _selectedUser = userDataGridView.GetRow(e.FocusedRowHandle) as User;
            DisplaySelectedUser();
            userMapAccessDataGridView.ClearSelection();
            permissionDataGridView.ClearSelection();
            connectorPermissionBaseDataGridView.ClearSelection();
        }

        private void connectorPermissionBaseDataGridView_DoubleClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Moving within the connector grid builds that connector's setup form at once, which
        /// enables or disables the Connector Permissions button.
        /// </summary>
        private void connectorPermissionBaseDataGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            _connectorPermission = connectorPermissionBaseDataGridView.GetRow(e.FocusedRowHandle) as lanleRa.PelroTec.Engine.ConnectorPermissionBase;
            SetConnectorForm();
        }

        private void connectorPermissionBaseDataGridView_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// A double-click on a data cell opens the setup form of that row's connector directly.
        /// Clicks on headers or empty space are ignored.
        /// </summary>
        private void connectorPermissionBaseDataGridView_MouseDown(object sender, MouseEventArgs e)
        {
            // Clicks holds the click count, so single clicks fall through to normal row focusing.
            if (e.Clicks < 2)
                return;
            
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo;
            hitInfo = (sender as GridView).CalcHitInfo(e.Location);
            if (hitInfo.HitTest == DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest.RowCell)
            {
                _connectorPermission = connectorPermissionBaseDataGridView.GetRow(hitInfo.RowHandle) as lanleRa.PelroTec.Engine.ConnectorPermissionBase;
                SetConnectorForm();
                OpenConnectorSettings();
                connectorPermissionBaseDataGridView.ClearSelection();
                // Focus goes back to the user grid and the button is disabled, the same state
                // btnConnectorSettings_Click leaves.
                userDataGridView.Focus();
                btnConnectorSettings.Enabled = false;
                _safeToClose = false;
            }
        }

        private void connectorPermissionBaseDataGridView_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
        }

        #endregion
        #region Methods

        /// <summary>
        /// True when at least one user in the list, pending deletions excluded, is an admin; Save
        /// refuses to write without one.
        /// </summary>
        private bool AdminSelected()
        {
            bool _adminSelected = false;
            foreach (User user in _users)
            {
                if (user.IsAdmin == true)
                    _adminSelected = true;
            }
            return _adminSelected;
        }

        private bool AdUserExists(string adUser)
        {
            try
            {
                foreach (User user in _users)
                {
                    if (user.AdUser.ToLower() == adUser.ToLower())
                        return true;
                }
                return false;
            }
            catch(Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// CheckIsAdmin on the signed-in user decides access. Without it a message is shown and the
        /// window closes, and the method returns false so InitializaUI stops.
        /// </summary>
        private bool CheckUser()
        {
            if (!Setup.User.CheckIsAdmin())
            {
                MessageHelper.Show("You do not have access to this window.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // Set first so FormClosing closes without asking to save.
                _safeToClose = true;
                this.Close();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Used only when the user table is empty: the signed-in account becomes the first admin,
        /// with every category marked, and it stays in memory until saved. Returns false when the
        /// offer is declined.
        /// </summary>
        private bool CreateDefaultUser()
        {
            DialogResult result = XtraMessageBox.Show(@"No users have been created. The current Active Directory user will be setup as the default Admin account. Do you wish to continue?","PelroTec Message", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
            if (result == DialogResult.OK)
            {
                // The account name doubles as the display name, since no directory lookup is made
                // here.
                User user = new User { AdUser = Setup.User.AdUser, AdUserName = Setup.User.AdUser, IsAdmin = true };
                _users.Add(user);
                _selectedUser = user;
                _newUserCreated = true;
                GetUserMapPermissions();
                _mark = true;
                MarkUnmarkConnectors();
                MarkUnMarkMaps();
                MarkUnmarkPermissions();
                MarkUnmarkConnectorPermissions();
            }
            else
                return false;
            return true;
        }

        /// <summary>
        /// Rebinds the user grid to a new sequence sorted by AdUserName. The grid never holds
        /// _users itself, so every add or remove must be followed by this call.
        /// </summary>
        private void DisplayExisting()
        {
            try
            {
                // Clearing the source first makes the grid drop its old rows before the new
                // sequence is bound.
                userBindingSource.DataSource = null;
                userBindingSource.DataSource = _users.OrderBy(o => o.AdUserName).ToList();
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Refreshes the three right-hand grids for the focused user, first filling out missing
        /// map, system permission and connector entries. It does nothing while no user has been
        /// selected.
        /// </summary>
        private void DisplaySelectedUser()
        {
            if (_selectedUser == null)
                return;

            // Takes the focused row again, which after a rebind may be a different object from the
            // one cached.
            _selectedUser = userDataGridView.GetFocusedRow() as User;
            GetUserMapPermissions();
            GetUserPermissions();
            FillConnectors();
        }

        /// <summary>
        /// Closes any open cell editor and commits the current row in all four grids, so bound
        /// objects hold the on-screen check box values before an action reads or overwrites them.
        /// </summary>
        private void EndGridEdits()
        {
            connectorPermissionBaseDataGridView.CloseEditor();
            connectorPermissionBaseDataGridView.UpdateCurrentRow();
            permissionDataGridView.CloseEditor();
            permissionDataGridView.UpdateCurrentRow();
            userMapAccessDataGridView.CloseEditor();
            userMapAccessDataGridView.UpdateCurrentRow();
            userDataGridView.CloseEditor();
            userDataGridView.UpdateCurrentRow();
        }

        private void FillConnectors()
        {
            foreach (Connector connector in SessionFactory.GetConnectors().RegisteredConnectors)
            {
                // Add new Connector.
                if (SessionFactory.GetConnectors().RegisteredConnectors.Count != _selectedUser.ConnectorPermissions.Count)
                {
                    // Runs only while the user's connector permission count differs from the
                    // registered connector count. For example, with 3 registered connectors and 2
                    // permissions each connector is asked for the user's permission, and only the
                    // one missing from the list is added.
                    ConnectorPermissionBase cpb = connector.GetUserPermission(_selectedUser);
                    if (!_selectedUser.ConnectorPermissions.Contains(cpb))
                        _selectedUser.ConnectorPermissions.Add(cpb);
                }

                // Links every permission for this connector to the registered instance with the
                // same Id, so the grid's Connector.Name and the setup form use the live connector
                // object.
                foreach (lanleRa.PelroTec.Engine.ConnectorPermissionBase cp in _selectedUser.ConnectorPermissions)
                {
                    if (cp.Connector.Id == connector.Id)
                        cp.Connector = connector;
                }
            }

            // Bound to a sorted copy, so the grid shows the user's permission objects but not the
            // list itself.
            connectorPermissionBaseBindingSource.DataSource = _selectedUser.ConnectorPermissions.OrderBy(x => x.Connector.Name).ToList();
        }

        /// <summary>
        /// Loads all map ids once; each result value is stored as its string form.
        /// </summary>
        private void GetMaps()
        {
            try
            {
                DataSet ds = new DataSet();
                foreach (object vv in EntityBase.ReturnSQLResults("select MapId from [Map] order by MapId asc "))
                {
                    _maps.Add(vv.ToString());
                }

            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Makes the selected user hold one MapPermission per map id. With maps {M1, M2, M3} and a
        /// user holding only M1, entries for M2 and M3 are added and M1 keeps its Access value.
        /// </summary>
        private void GetUserMapPermissions()
        {
            // A user with no entries gets one per map without the per-map search below.
            bool userHasNoMappsAssigned = _selectedUser.UserMapPermissions.Count == 0;
            foreach (string mapName in _maps)
            {
                if (userHasNoMappsAssigned)
                {
                    MapPermission mapPermission = new MapPermission(_selectedUser, mapName);
                    _selectedUser.UserMapPermissions.Add(mapPermission);
                }
                else
                {
                    bool mapExists = false;
                    foreach (MapPermission map in _selectedUser.UserMapPermissions)
                    {
                        if (map.Map == mapName)
                            mapExists = true;
                    }

                    // The search is linear over the user's entries for each map, so the cost grows
                    // with maps times entries.
                    if (!mapExists)
                    {   
                        MapPermission mapPermission = new MapPermission(_selectedUser, mapName);
                        _selectedUser.UserMapPermissions.Add(mapPermission);
                    }
                }
            }

            // The grid is bound only when the user has at least one map entry.
            this._mapPermissions = _selectedUser.UserMapPermissions;
            if (_mapPermissions.Count > 0)
                userMapAccessBindingSource.DataSource = _selectedUser.UserMapPermissions.OrderBy(x => x.Map).ToList();
        }

        /// <summary>
        /// Loads all saved users and offers to create the first admin when there are none. If that
        /// offer is declined the list stays empty and nothing is bound, which makes InitializaUI
        /// close the window.
        /// </summary>
        private void GetUsers()
        {
            _users = User.GetList<User>();
            if (_users.Count == 0)
            {
                if (!CreateDefaultUser())
                    return;
            }
            
            DisplayExisting();
        }

        /// <summary>
        /// Adds one SystemPermission per SecurityPermission enum value unless the user's list
        /// already contains an equal entry, then binds a copy sorted by display name.
        /// </summary>
        private void GetUserPermissions()
        {
            foreach (SystemPermission.SecurityPermission security in Enum.GetValues(typeof(SystemPermission.SecurityPermission)))
            {
                SystemPermission systemPermission = new SystemPermission { Permissions = security, User = _selectedUser };
                // Contains relies on SystemPermission equality, so an entry that counts as equal
                // is kept with its Enabled value and no duplicate row is added.
                if (!_selectedUser.SystemPermission.Contains(systemPermission))
                {
                    _selectedUser.SystemPermission.Add(systemPermission);
                }
            }
            permissionBindingSource.DataSource = _selectedUser.SystemPermission.OrderBy(x => x.PermissionsDisplayName).ToList();
        }

        /// <summary>
        /// Startup order matters: columns must exist before data is bound, because
        /// AutoPopulateColumns is off, and _maps must be loaded before DisplaySelectedUser builds
        /// map entries.
        /// </summary>
        private void InitializaUI()
        {
            SetupGrids();
            GetMaps();
            GetUsers();
            // No users means the first-admin offer was declined, so the window closes without
            // prompting.
            if (_users.Count == 0)
            {
                _safeToClose = true;
                this.Close();
                return;
            }

            // A just-created default admin is not saved yet, so the admin check is skipped for
            // that run.
            if (!_newUserCreated)
            {
                if (!CheckUser())
                    return;
            }

            userDataGridView.ClearSelection();
            btnConnectorSettings.Enabled = false;
            if (_users.Count == 0)
                _selectedRow = -1;
            else
            {
                _selectedRow = 0;
                userDataGridView.SelectRow(0);
            }
            DisplaySelectedUser();
            userMapAccessDataGridView.ClearSelection();
            permissionDataGridView.ClearSelection();
            connectorPermissionBaseDataGridView.ClearSelection();
            // With a new default admin the window stays marked as changed, so closing asks to save
            // it.
            if (!_newUserCreated)
                _safeToClose = true;
        }

        /// <summary>
        /// Returns true when no user other than the selected one is an admin; the selected user's
        /// own flag is not read.
        /// </summary>
        private bool IsLastAdmin()
        {
            bool isLast = true;
            foreach (User user in _users)
            {
                if (user != _selectedUser)
                {
                    if (user.IsAdmin)
                        isLast = false;
                }
            }
            return isLast;
        }

        /// <summary>
        /// Sets Access on every map entry of the selected user to _mark, then rebinds the map grid.
        /// BeginUpdate and EndUpdate wrap the rebind so the grid repaints once.
        /// </summary>
        private void MarkUnMarkMaps()
        {
            if (_selectedUser == null)
                return;

            foreach (MapPermission map in _selectedUser.UserMapPermissions)
            {
                map.Access = _mark;
            }
            userMapAccessDataGridView.BeginUpdate();
            userMapAccessBindingSource.DataSource = null;
            // Any(t => true) is simply a non-empty test; an empty list leaves the grid with no
            // source.
            if (_selectedUser.UserMapPermissions.Any(t => true))
                userMapAccessBindingSource.DataSource = _selectedUser.UserMapPermissions.OrderBy(x => x.Map).ToList();
            userMapAccessDataGridView.EndUpdate();
        }

        /// <summary>
        /// An empty grid means the entries have not been built yet, so GetUserPermissions creates
        /// them before they are marked.
        /// </summary>
        private void MarkUnmarkPermissions()
        {
            if (_selectedUser == null)
                return;

            if (permissionDataGridView.RowCount == 0)
                GetUserPermissions();

            foreach (SystemPermission permission in _selectedUser.SystemPermission)
            {
                permission.Enabled = _mark;
            }

            permissionDataGridView.BeginUpdate();
            permissionBindingSource.DataSource = null;
            permissionBindingSource.DataSource = _selectedUser.SystemPermission.OrderBy(x => x.PermissionsDisplayName).ToList();
            permissionDataGridView.EndUpdate();
        }

        /// <summary>
        /// Sets AllowUse on each of the selected user's connector permissions to _mark, building
        /// the list first when the grid is empty, then rebinds so the Allow column shows the new
        /// values.
        /// </summary>
        private void MarkUnmarkConnectors()
        {
            if (_selectedUser == null)
                return;

            if (connectorPermissionBaseDataGridView.RowCount == 0)
                FillConnectors();

            foreach (lanleRa.PelroTec.Engine.ConnectorPermissionBase cp in _selectedUser.ConnectorPermissions)
            {
                cp.AllowUse = _mark;
            }

            connectorPermissionBaseDataGridView.BeginUpdate();
            connectorPermissionBaseBindingSource.DataSource = null;
            connectorPermissionBaseBindingSource.DataSource = _selectedUser.ConnectorPermissions.OrderBy(x => x.Connector.Name).ToList();
            connectorPermissionBaseDataGridView.EndUpdate();
        }

        /// <summary>
        /// Marks or clears the permissions held inside each connector permission, which only the
        /// connector setup forms show, so no grid is rebound here.
        /// </summary>
        private void MarkUnmarkConnectorPermissions()
        {
            if (_selectedUser == null)
                return;

            if (connectorPermissionBaseDataGridView.RowCount == 0)
                FillConnectors();

            foreach (lanleRa.PelroTec.Engine.ConnectorPermissionBase cp in _selectedUser.ConnectorPermissions)
            {
                // Syncing first makes the mark reach every permission the connector currently
                // defines.
                cp.SyncConnectorPermissions();
                cp.MarkUnmarkConnectorPermissions(_mark);
            }
        }

        /// <summary>
        /// Shows the prepared setup form modally; with no form built, nothing happens.
        /// </summary>
        private void OpenConnectorSettings()
        {
            
            if (_formConnector == null)
                return;
            
            _formConnector.ShowDialog();
        }

        /// <summary>
        /// Returns false, after showing a message, when no admin is present, when a user has an
        /// empty or duplicate AD name, or when a connector rejects a user's custom security.
        /// </summary>
        private bool Save()
        {
            if (!AdminSelected())
            {
                XtraMessageBox.Show("Please select an admin account.", "PelroTec Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Pending deletions run before any validation, and a failed delete shows a message and
            // stops the save.
            foreach (User user in _usersToDelete.ToList())
            {
                try
                {
                    user.Delete();
                    _usersToDelete.Remove(user);
                }
                catch (Exception ex)
                {
                    XtraMessageBox.Show("The user " + user.AdUser + " could not be deleted.", "PelroTec Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            // Every user's map permissions are reordered before any user is validated or written.
            foreach (User user in _users)
            {
                user.ReOrderMapPermissions();
            }

            // Users are checked and saved one at a time, so when a later user fails a check,
            // earlier users in the loop are already written.
            foreach (User user in _users)
            {
                if (user.AdUser == string.Empty)
                {
                    MessageHelper.Show(306, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, user.AdUserName);
                    return false;
                }
                    
                // Duplicates are counted on AdUser without regard to case.
                if ((from u in _users where string.Equals(u.AdUser, user.AdUser, StringComparison.OrdinalIgnoreCase) select u).ToList().Count > 1)
                {
                    MessageHelper.Show(305, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, user.AdUser);
                    return false;
                }
                    
                // The signed-in user's record is found without regard to case, and Setup.User is
                // pointed at the edited object.
                if (user.AdUser.ToLower() == Setup.User.AdUser.ToLower())
                    Setup.User = user;

                foreach (ConnectorPermissionBase cp in user.ConnectorPermissions)
                {
                    try
                    {
                        // Each connector permission applies its custom security for this user; the
                        // first failure stops the save before this user is written.
                        cp.HandleCustomUserSecurity(user);
                    }
                    catch(Exception ex)
                    {
                        MessageHelper.Show(304, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, user.AdUser);
                        return false;
                    }
                }

                user.Save();
            }

            // Once every user is written, the window no longer counts as changed.
            _safeToClose = true;

            // Reloads the signed-in user from the database by its Windows name, which has the same
            // DOMAIN\account form that SelectAdUser builds.
            Setup.User = User.GetByAdUser(System.Security.Principal.WindowsIdentity.GetCurrent().Name);
            Setup.User.IsGpSaUser = _isGpSaUser;
            return true;
        }

        /// <summary>
        /// Shows the directory picker for users and security groups across the domain tree with
        /// multi-select, and returns LDAP paths. Returns true only when at least one account was
        /// accepted into addedUsers.
        /// </summary>
        private bool SelectAdUser()
        {
            addedUsers = new List<string[]>();
            _adUser = string.Empty;
            _adUserName = string.Empty;

            ADPicker.ADPicker picker = new ADPicker.ADPicker()
            {
                UplevelFilter = ADPicker.adPickerUplevelFilter.adFilterUplevelUserAccounts,
                DownlevelFilter = ADPicker.adPickerDownlevelFilter.adFilterDownlevelUserAccounts | ADPicker.adPickerDownlevelFilter.adFilterDownlevelSecurityGroups,
                ScopeType = ADPicker.adPickerScopeType.adDomainTreeScope | ADPicker.adPickerScopeType.adCurrentDomainScope,
                Options = ADPicker.adPickerOptions.adMultiSelect,
                ReturnFormat = ADPicker.adPickerReturnFormat.adReturnLDAPPath
            };

            if (picker.ShowDialog() == DialogResult.OK)
            {
                // Each returned value is an LDAP path, which is opened to read sAMAccountName,
                // displayName and mail when they are present.
                foreach (object objPickerEntry in (object[])picker.ReturnValues)
                {
                    DirectoryEntry entry = new DirectoryEntry(objPickerEntry.ToString());

                    string userName = string.Empty;
                    string fullName = string.Empty;
                    string loginName = string.Empty;
                    string email = string.Empty;

                    foreach (string name in entry.Properties.PropertyNames)
                    {
                        if (name == "sAMAccountName")
                        {
                            userName = entry.Properties[name].Value.ToString();
                            loginName = userName;
                        }

                        if (name == "displayName")
                            fullName = entry.Properties[name].Value.ToString();

                        if (name == "mail")
                            email = entry.Properties[name].Value.ToString();
                    }
                    DirectoryEntry parent = entry.Parent;

                    try
                    {
                        while (parent != null && parent.SchemaClassName != "domainDNS")
                        {
                            DirectoryEntry next = parent.Parent;
                            parent.Dispose();
                            parent = next;
                        }
                        if (parent != null)
                            userName = parent.Name.Replace("DC=", string.Empty) + "\\" + userName;
                    }
                    catch (Exception exc)
                    {
                        // A failure while walking the tree ends the whole pick and returns false,
                        // even when earlier entries were already accepted.
                        XtraMessageBox.Show("The selected user is not a valid Active Directory user.", "PelroTec", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                    finally
                    {
                        if (parent != null)
                            parent.Dispose();
                        entry.Dispose();
                    }
                    string[] user = { userName, fullName, loginName, email };
                    
                    // Guest is refused with a message, and an already listed account shows its own
                    // message; both are then left out by the test below.
                    if (userName.ToLower().EndsWith("\\guest"))
                        XtraMessageBox.Show("You cannot select Guest as a PelroTec user.", "PelroTec", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    
                    bool userExists = AdUserExists(userName);
                    if (userExists)
                        MessageHelper.Show(193, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    
                    // Entries without an account name are skipped silently.
                    if (userName != string.Empty && !userName.ToLower().EndsWith("\\guest") && !loginName.ToLower().EndsWith("\\guest") && !userExists)
                        addedUsers.Add(user);
                }
            }

            if (addedUsers.Count == 0)
                return false;

            return true;
        }

        /// <summary>
        /// Builds the setup form of the focused connector permission, centred on this window. The
        /// button is enabled only when a form was built.
        /// </summary>
        private void SetConnectorForm()
        {

            // Cleared first, so any exception while building leaves no form and the button
            // disabled.
            _formConnector = null;

            try
            {
                _formConnector = _connectorPermission.GetSetupFormAll(_connectorPermission.Connector.Assembly);
                _formConnector.CentreWindowsForm(this);

            }
            catch (Exception ex)
            {
            }

            btnConnectorSettings.Enabled = _formConnector == null ? false : true;
        }

        /// <summary>
        /// Adds grid columns in code; their Name values "AdUser" and "IsAdmin" are what
        /// CustomRowCellEdit matches. The name columns are read-only, and only the Allow, Admin and
        /// AD User cells take edits.
        /// </summary>
        private void SetupGrids()
        {
            GridColumn adUser = new GridColumn { Name = "AdUser", FieldName = "AdUser", Caption = "AD User", VisibleIndex = 0, Width = 60 };
            userDataGridView.Columns.Add(adUser);
            GridColumn adUserName = new GridColumn { Name = "AdUserName", FieldName = "AdUserName", Caption = "AD User Name", VisibleIndex = 1, Width = 60 };
            adUserName.OptionsColumn.AllowEdit = false;
            userDataGridView.Columns.Add(adUserName);
            GridColumn isAdmin = new GridColumn { Name = "IsAdmin", FieldName = "IsAdmin", Caption = "Admin", VisibleIndex = 2, Width = 20 };
            userDataGridView.Columns.Add(isAdmin);

            GridColumn map = new GridColumn { Name = "Map", FieldName = "Map", Caption = "Map", VisibleIndex = 0, Width = 80 };
            map.OptionsColumn.AllowEdit = false;
            userMapAccessDataGridView.Columns.Add(map);
            GridColumn access = new GridColumn { Name = "Access", FieldName = "Access", Caption = "Allow", VisibleIndex = 1, Width = 20 };
            userMapAccessDataGridView.Columns.Add(access);

            // FieldName "Connector.Name" binds to the nested connector's name, which
            // FillConnectors keeps pointing at the registered connector.
            GridColumn companyMap = new GridColumn { Name = "Connector", FieldName = "Connector.Name", Caption = "Connector", VisibleIndex = 0, Width = 80 };
            companyMap.OptionsColumn.AllowEdit = false;
            connectorPermissionBaseDataGridView.Columns.Add(companyMap);
            GridColumn allowUse = new GridColumn { Name = "AllowUse", FieldName = "AllowUse", Caption = "Allow", VisibleIndex = 1, Width = 20 };
            connectorPermissionBaseDataGridView.Columns.Add(allowUse);

            GridColumn permission = new GridColumn { Name = "Permissions", FieldName = "PermissionsDisplayName", Caption = "Permission", VisibleIndex = 0, Width = 80 };
            permission.OptionsColumn.AllowEdit = false;
            permissionDataGridView.Columns.Add(permission);
            GridColumn enabled = new GridColumn { Name = "Enabled", FieldName = "Enabled", Caption = "Allow", VisibleIndex = 1, Width = 20 };
            permissionDataGridView.Columns.Add(enabled);
        }

        /// <summary>
        /// Shows a message and returns false when no user is selected.
        /// </summary>
        private bool UserSelected()
        {
            if (_selectedUser == null)
            {
                MessageHelper.Show(197, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }
        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the four titled panels and binds each grid to a binding source typed to User,
        /// MapPermission, SystemPermission or ConnectorPermissionBase. The three drop-down buttons
        /// open popup menus owned by barManager1, and the grid, button, menu and form event
        /// handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            gridUser = new DevExpress.XtraGrid.GridControl();
            userBindingSource = new System.Windows.Forms.BindingSource();
            userDataGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridMapAccess = new DevExpress.XtraGrid.GridControl();
            userMapAccessBindingSource = new System.Windows.Forms.BindingSource();
            userMapAccessDataGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridPermission = new DevExpress.XtraGrid.GridControl();
            permissionBindingSource = new System.Windows.Forms.BindingSource();
            permissionDataGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            gridConnector = new DevExpress.XtraGrid.GridControl();
            connectorPermissionBaseBindingSource = new System.Windows.Forms.BindingSource();
            connectorPermissionBaseDataGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            btnConnectorSettings = new DevExpress.XtraEditors.SimpleButton();
            btnOk = new DevExpress.XtraEditors.SimpleButton();
            btnMarkAll = new DevExpress.XtraEditors.DropDownButton();
            popupMark = new DevExpress.XtraBars.PopupMenu();
            btnMarkMaps = new DevExpress.XtraBars.BarButtonItem();
            btnMarkPermissions = new DevExpress.XtraBars.BarButtonItem();
            btnMarkConnectors = new DevExpress.XtraBars.BarButtonItem();
            btnMarkConnectorPermissions = new DevExpress.XtraBars.BarButtonItem();
            barManager1 = new DevExpress.XtraBars.BarManager();
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            btnUnmarkMaps = new DevExpress.XtraBars.BarButtonItem();
            btnUnmarkPermissions = new DevExpress.XtraBars.BarButtonItem();
            btnUnmarkConnectors = new DevExpress.XtraBars.BarButtonItem();
            btnUnmarkConnectorPermissions = new DevExpress.XtraBars.BarButtonItem();
            btnAddUser = new DevExpress.XtraBars.BarButtonItem();
            btnDeleteUser = new DevExpress.XtraBars.BarButtonItem();
            btnChangePassword = new DevExpress.XtraBars.BarButtonItem();
            barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            btnCopyToUser = new DevExpress.XtraBars.BarButtonItem();
            popupUnMark = new DevExpress.XtraBars.PopupMenu();
            btnUnmarkAll = new DevExpress.XtraEditors.DropDownButton();
            btnUserOption = new DevExpress.XtraEditors.DropDownButton();
            popupUserOptions = new DevExpress.XtraBars.PopupMenu();
            groupControl1 = new DevExpress.XtraEditors.GroupControl();
            groupControl2 = new DevExpress.XtraEditors.GroupControl();
            groupControl3 = new DevExpress.XtraEditors.GroupControl();
            groupControl4 = new DevExpress.XtraEditors.GroupControl();
            ((ISupportInitialize)gridUser).BeginInit();
            ((ISupportInitialize)userBindingSource).BeginInit();
            ((ISupportInitialize)userDataGridView).BeginInit();
            ((ISupportInitialize)gridMapAccess).BeginInit();
            ((ISupportInitialize)userMapAccessBindingSource).BeginInit();
            ((ISupportInitialize)userMapAccessDataGridView).BeginInit();
            ((ISupportInitialize)gridPermission).BeginInit();
            ((ISupportInitialize)permissionBindingSource).BeginInit();
            ((ISupportInitialize)permissionDataGridView).BeginInit();
            ((ISupportInitialize)repositoryItemButtonEdit1).BeginInit();
            ((ISupportInitialize)repositoryItemCheckEdit1).BeginInit();
            ((ISupportInitialize)gridConnector).BeginInit();
            ((ISupportInitialize)connectorPermissionBaseBindingSource).BeginInit();
            ((ISupportInitialize)connectorPermissionBaseDataGridView).BeginInit();
            ((ISupportInitialize)popupMark).BeginInit();
            ((ISupportInitialize)barManager1).BeginInit();
            ((ISupportInitialize)popupUnMark).BeginInit();
            ((ISupportInitialize)popupUserOptions).BeginInit();
            ((ISupportInitialize)groupControl1).BeginInit();
            groupControl1.SuspendLayout();
            ((ISupportInitialize)groupControl2).BeginInit();
            groupControl2.SuspendLayout();
            ((ISupportInitialize)groupControl3).BeginInit();
            groupControl3.SuspendLayout();
            ((ISupportInitialize)groupControl4).BeginInit();
            groupControl4.SuspendLayout();
            SuspendLayout();
            // 
            // gridUser
            // 
            gridUser.DataSource = userBindingSource;
            gridUser.Dock = DockStyle.Fill;
            gridUser.Location = new Point(2, 21);
            gridUser.MainView = userDataGridView;
            gridUser.Name = "gridUser";
            gridUser.Size = new Size(383, 281);
            gridUser.TabIndex = 64;
            gridUser.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { userDataGridView });
            gridUser.Leave += new EventHandler(gridUser_Leave);
            // 
            // userBindingSource
            // 
            userBindingSource.DataSource = typeof(User);
            userBindingSource.ListChanged += new ListChangedEventHandler(userBindingSource_ListChanged);
            // 
            // userDataGridView
            // 
            userDataGridView.GridControl = gridUser;
            userDataGridView.Name = "userDataGridView";
            userDataGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            userDataGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            userDataGridView.OptionsBehavior.AutoPopulateColumns = false;
            userDataGridView.OptionsCustomization.AllowFilter = false;
            userDataGridView.OptionsCustomization.AllowQuickHideColumns = false;
            userDataGridView.OptionsView.EnableAppearanceEvenRow = true;
            userDataGridView.OptionsView.RowAutoHeight = true;
            userDataGridView.OptionsView.ShowGroupPanel = false;
            userDataGridView.CustomRowCellEdit += new CustomRowCellEditEventHandler(userDataGridView_CustomRowCellEdit);
            userDataGridView.FocusedRowChanged += new FocusedRowChangedEventHandler(userDataGridView_FocusedRowChanged);
            // 
            // gridMapAccess
            // 
            gridMapAccess.DataSource = userMapAccessBindingSource;
            gridMapAccess.Dock = DockStyle.Fill;
            gridMapAccess.Location = new Point(2, 21);
            gridMapAccess.MainView = userMapAccessDataGridView;
            gridMapAccess.Name = "gridMapAccess";
            gridMapAccess.Size = new Size(383, 279);
            gridMapAccess.TabIndex = 65;
            gridMapAccess.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { userMapAccessDataGridView });
            gridMapAccess.Leave += new EventHandler(gridMapAccess_Leave);
            // 
            // userMapAccessBindingSource
            // 
            userMapAccessBindingSource.DataSource = typeof(MapPermission);
            // 
            // userMapAccessDataGridView
            // 
            userMapAccessDataGridView.GridControl = gridMapAccess;
            userMapAccessDataGridView.Name = "userMapAccessDataGridView";
            userMapAccessDataGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            userMapAccessDataGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            userMapAccessDataGridView.OptionsBehavior.AutoPopulateColumns = false;
            userMapAccessDataGridView.OptionsCustomization.AllowFilter = false;
            userMapAccessDataGridView.OptionsCustomization.AllowQuickHideColumns = false;
            userMapAccessDataGridView.OptionsView.EnableAppearanceEvenRow = true;
            userMapAccessDataGridView.OptionsView.RowAutoHeight = true;
            userMapAccessDataGridView.OptionsView.ShowGroupPanel = false;
            // 
            // gridPermission
            // 
            gridPermission.DataSource = permissionBindingSource;
            gridPermission.Dock = DockStyle.Fill;
            gridPermission.Location = new Point(2, 21);
            gridPermission.MainView = permissionDataGridView;
            gridPermission.Name = "gridPermission";
            gridPermission.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemButtonEdit1, repositoryItemCheckEdit1 });
            gridPermission.Size = new Size(379, 226);
            gridPermission.TabIndex = 66;
            gridPermission.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { permissionDataGridView });
            gridPermission.Leave += new EventHandler(gridPermission_Leave);
            // 
            // permissionBindingSource
            // 
            permissionBindingSource.DataSource = typeof(SystemPermission);
            // 
            // permissionDataGridView
            // 
            permissionDataGridView.GridControl = gridPermission;
            permissionDataGridView.Name = "permissionDataGridView";
            permissionDataGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            permissionDataGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            permissionDataGridView.OptionsBehavior.AutoPopulateColumns = false;
            permissionDataGridView.OptionsCustomization.AllowFilter = false;
            permissionDataGridView.OptionsCustomization.AllowQuickHideColumns = false;
            permissionDataGridView.OptionsView.EnableAppearanceEvenRow = true;
            permissionDataGridView.OptionsView.RowAutoHeight = true;
            permissionDataGridView.OptionsView.ShowGroupPanel = false;
            // 
            // repositoryItemButtonEdit1
            // 
            repositoryItemButtonEdit1.AutoHeight = false;
            repositoryItemButtonEdit1.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            // 
            // repositoryItemCheckEdit1
            // 
            repositoryItemCheckEdit1.AutoHeight = false;
            repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // gridConnector
            // 
            gridConnector.DataSource = connectorPermissionBaseBindingSource;
            gridConnector.Dock = DockStyle.Fill;
            gridConnector.Location = new Point(2, 21);
            gridConnector.MainView = connectorPermissionBaseDataGridView;
            gridConnector.Name = "gridConnector";
            gridConnector.Size = new Size(379, 228);
            gridConnector.TabIndex = 67;
            gridConnector.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { connectorPermissionBaseDataGridView });
            gridConnector.Leave += new EventHandler(gridConnector_Leave);
            // 
            // connectorPermissionBaseBindingSource
            // 
            connectorPermissionBaseBindingSource.DataSource = typeof(ConnectorPermissionBase);
            // 
            // connectorPermissionBaseDataGridView
            // 
            connectorPermissionBaseDataGridView.GridControl = gridConnector;
            connectorPermissionBaseDataGridView.Name = "connectorPermissionBaseDataGridView";
            connectorPermissionBaseDataGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            connectorPermissionBaseDataGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            connectorPermissionBaseDataGridView.OptionsBehavior.AutoPopulateColumns = false;
            connectorPermissionBaseDataGridView.OptionsCustomization.AllowFilter = false;
            connectorPermissionBaseDataGridView.OptionsCustomization.AllowQuickHideColumns = false;
            connectorPermissionBaseDataGridView.OptionsView.EnableAppearanceEvenRow = true;
            connectorPermissionBaseDataGridView.OptionsView.RowAutoHeight = true;
            connectorPermissionBaseDataGridView.OptionsView.ShowGroupPanel = false;
            connectorPermissionBaseDataGridView.FocusedRowChanged += new FocusedRowChangedEventHandler(connectorPermissionBaseDataGridView_FocusedRowChanged);
            connectorPermissionBaseDataGridView.MouseDown += new MouseEventHandler(connectorPermissionBaseDataGridView_MouseDown);
            // 
            // btnConnectorSettings
            // 
            btnConnectorSettings.Location = new Point(3, 570);
            btnConnectorSettings.Name = "btnConnectorSettings";
            btnConnectorSettings.Size = new Size(144, 23);
            btnConnectorSettings.TabIndex = 68;
            btnConnectorSettings.Text = "Connector Permissions";
            btnConnectorSettings.Click += new EventHandler(btnConnectorSettings_Click);
            // 
            // btnOk
            // 
            btnOk.Location = new Point(722, 570);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(75, 23);
            btnOk.TabIndex = 69;
            btnOk.Text = "O&K";
            btnOk.Click += new EventHandler(btnOk_Click);
            // 
            // btnMarkAll
            // 
            btnMarkAll.DropDownControl = popupMark;
            btnMarkAll.Location = new Point(410, 570);
            btnMarkAll.Name = "btnMarkAll";
            btnMarkAll.ShowArrowButton = false;
            btnMarkAll.Size = new Size(77, 23);
            btnMarkAll.TabIndex = 72;
            btnMarkAll.Text = "Mark All";
            // 
            // popupMark
            // 
            popupMark.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(btnMarkMaps),
                new DevExpress.XtraBars.LinkPersistInfo(btnMarkPermissions),
                new DevExpress.XtraBars.LinkPersistInfo(btnMarkConnectors),
                new DevExpress.XtraBars.LinkPersistInfo(btnMarkConnectorPermissions)});
            popupMark.Manager = barManager1;
            popupMark.Name = "popupMark";
            // 
            // btnMarkMaps
            // 
            btnMarkMaps.Caption = "Maps";
            btnMarkMaps.Id = 0;
            btnMarkMaps.Name = "btnMarkMaps";
            btnMarkMaps.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(btnMarkMaps_ItemClick);
            // 
            // btnMarkPermissions
            // 
            btnMarkPermissions.Caption = "Permissions";
            btnMarkPermissions.Id = 1;
            btnMarkPermissions.Name = "btnMarkPermissions";
            btnMarkPermissions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(btnMarkPermissions_ItemClick);
            // 
            // btnMarkConnectors
            // 
            btnMarkConnectors.Caption = "Connectors";
            btnMarkConnectors.Id = 2;
            btnMarkConnectors.Name = "btnMarkConnectors";
            btnMarkConnectors.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(btnMarkConnectors_ItemClick);
            // 
            // btnMarkConnectorPermissions
            // 
            btnMarkConnectorPermissions.Caption = "Connector Permissions";
            btnMarkConnectorPermissions.Id = 3;
            btnMarkConnectorPermissions.Name = "btnMarkConnectorPermissions";
            btnMarkConnectorPermissions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(btnMarkConnectorPermissions_ItemClick);
            // 
            // barManager1
            // 
            barManager1.DockControls.Add(barDockControlTop);
            barManager1.DockControls.Add(barDockControlBottom);
            barManager1.DockControls.Add(barDockControlLeft);
            barManager1.DockControls.Add(barDockControlRight);
            barManager1.Form = this;
            barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
                btnMarkMaps,
                btnMarkPermissions,
                btnMarkConnectors,
                btnMarkConnectorPermissions,
                btnUnmarkMaps,
                btnUnmarkPermissions,
                btnUnmarkConnectors,
                btnUnmarkConnectorPermissions,
                btnAddUser,
                btnDeleteUser,
                btnChangePassword,
                barStaticItem1,
                btnCopyToUser});
            barManager1.MaxItemId = 13;
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = DockStyle.Top;
            barDockControlTop.Location = new Point(0, 0);
            barDockControlTop.Size = new Size(808, 0);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = DockStyle.Bottom;
            barDockControlBottom.Location = new Point(0, 604);
            barDockControlBottom.Size = new Size(808, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = DockStyle.Left;
            barDockControlLeft.Location = new Point(0, 0);
            barDockControlLeft.Size = new Size(0, 604);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = DockStyle.Right;
            barDockControlRight.Location = new Point(808, 0);
            barDockControlRight.Size = new Size(0, 604);
            // 
            // btnUnmarkMaps
            // 
            btnUnmarkMaps.Caption = "Maps";
            btnUnmarkMaps.Id = 4;
            btnUnmarkMaps.Name = "btnUnmarkMaps";
            btnUnmarkMaps.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(btnUnmarkMaps_ItemClick);
            // 
            // btnUnmarkPermissions
            // 
            btnUnmarkPermissions.Caption = "Permissions";
            btnUnmarkPermissions.Id = 5;
            btnUnmarkPermissions.Name = "btnUnmarkPermissions";
            btnUnmarkPermissions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(btnUnmarkPermissions_ItemClick);
            // 
            // btnUnmarkConnectors
            // 
            btnUnmarkConnectors.Caption = "Connectors";
            btnUnmarkConnectors.Id = 6;
            btnUnmarkConnectors.Name = "btnUnmarkConnectors";
            btnUnmarkConnectors.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(btnUnmarkConnectors_ItemClick);
            // 
            // btnUnmarkConnectorPermissions
            // 
            btnUnmarkConnectorPermissions.Caption = "Connector Permissions";
            btnUnmarkConnectorPermissions.Id = 7;
            btnUnmarkConnectorPermissions.Name = "btnUnmarkConnectorPermissions";
            btnUnmarkConnectorPermissions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(btnUnmarkConnectorPermissions_ItemClick);
            // 
            // btnAddUser
            // 
            btnAddUser.Caption = "Add User";
            btnAddUser.Id = 8;
            btnAddUser.Name = "btnAddUser";
            btnAddUser.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(btnAddUser_ItemClick);
            // 
            // btnDeleteUser
            // 
            btnDeleteUser.Caption = "Delete User";
            btnDeleteUser.Id = 9;
            btnDeleteUser.Name = "btnDeleteUser";
            btnDeleteUser.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(btnDeleteUser_ItemClick);
            // 
            // btnChangePassword
            // 
            btnChangePassword.Caption = "Change Password";
            btnChangePassword.Id = 10;
            btnChangePassword.Name = "btnChangePassword";
            btnChangePassword.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(btnChangePassword_ItemClick);
            // 
            // barStaticItem1
            // 
            barStaticItem1.Caption = "barStaticItem1";
            barStaticItem1.Id = 11;
            barStaticItem1.Name = "barStaticItem1";
            barStaticItem1.TextAlignment = StringAlignment.Near;
            // 
            // btnCopyToUser
            // 
            btnCopyToUser.Caption = "Copy to New User";
            btnCopyToUser.Id = 12;
            btnCopyToUser.Name = "btnCopyToUser";
            btnCopyToUser.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(btnCopyToUser_ItemClick);
            // 
            // popupUnMark
            // 
            popupUnMark.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(btnUnmarkMaps),
                new DevExpress.XtraBars.LinkPersistInfo(btnUnmarkPermissions),
                new DevExpress.XtraBars.LinkPersistInfo(btnUnmarkConnectors),
                new DevExpress.XtraBars.LinkPersistInfo(btnUnmarkConnectorPermissions)});
            popupUnMark.Manager = barManager1;
            popupUnMark.Name = "popupUnMark";
            // 
            // btnUnmarkAll
            // 
            btnUnmarkAll.DropDownControl = popupUnMark;
            btnUnmarkAll.Location = new Point(493, 570);
            btnUnmarkAll.Name = "btnUnmarkAll";
            btnUnmarkAll.ShowArrowButton = false;
            btnUnmarkAll.Size = new Size(77, 23);
            btnUnmarkAll.TabIndex = 77;
            btnUnmarkAll.Text = "Unmark All";
            // 
            // btnUserOption
            // 
            btnUserOption.DropDownControl = popupUserOptions;
            btnUserOption.Image = Properties.Resources.picklist;
            btnUserOption.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            btnUserOption.Location = new Point(340, 0);
            btnUserOption.MenuManager = barManager1;
            btnUserOption.Name = "btnUserOption";
            btnUserOption.Size = new Size(42, 20);
            btnUserOption.TabIndex = 78;
            // 
            // popupUserOptions
            // 
            popupUserOptions.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(btnAddUser),
                new DevExpress.XtraBars.LinkPersistInfo(btnDeleteUser),
                new DevExpress.XtraBars.LinkPersistInfo(btnChangePassword),
                new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, btnCopyToUser, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard)});
            popupUserOptions.Manager = barManager1;
            popupUserOptions.Name = "popupUserOptions";
            // 
            // groupControl1
            // 
            groupControl1.Controls.Add(gridUser);
            groupControl1.Controls.Add(btnUserOption);
            groupControl1.Location = new Point(3, 3);
            groupControl1.Name = "groupControl1";
            groupControl1.Size = new Size(387, 304);
            groupControl1.TabIndex = 91;
            groupControl1.Text = "Users";
            // 
            // groupControl2
            // 
            groupControl2.Controls.Add(gridMapAccess);
            groupControl2.Location = new Point(410, 3);
            groupControl2.Name = "groupControl2";
            groupControl2.Size = new Size(387, 302);
            groupControl2.TabIndex = 92;
            groupControl2.Text = "Maps";
            // 
            // groupControl3
            // 
            groupControl3.Controls.Add(gridConnector);
            groupControl3.Location = new Point(5, 313);
            groupControl3.Name = "groupControl3";
            groupControl3.Size = new Size(383, 251);
            groupControl3.TabIndex = 93;
            groupControl3.Text = "Connector";
            // 
            // groupControl4
            // 
            groupControl4.Controls.Add(gridPermission);
            groupControl4.Location = new Point(412, 313);
            groupControl4.Name = "groupControl4";
            groupControl4.Size = new Size(383, 249);
            groupControl4.TabIndex = 94;
            groupControl4.Text = "Permissions";
            // 
            // FormSecurity
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(808, 604);
            Controls.Add(groupControl4);
            Controls.Add(groupControl3);
            Controls.Add(groupControl2);
            Controls.Add(groupControl1);
            Controls.Add(btnUnmarkAll);
            Controls.Add(btnMarkAll);
            Controls.Add(btnConnectorSettings);
            Controls.Add(btnOk);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            HelpContextKey = 100057;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormSecurity";
            Text = "PelroTec Security";
            FormClosing += new FormClosingEventHandler(FormSecurity_FormClosing);
            Load += new EventHandler(FormSecurity_Load);
            ((ISupportInitialize)gridUser).EndInit();
            ((ISupportInitialize)userBindingSource).EndInit();
            ((ISupportInitialize)userDataGridView).EndInit();
            ((ISupportInitialize)gridMapAccess).EndInit();
            ((ISupportInitialize)userMapAccessBindingSource).EndInit();
            ((ISupportInitialize)userMapAccessDataGridView).EndInit();
            ((ISupportInitialize)gridPermission).EndInit();
            ((ISupportInitialize)permissionBindingSource).EndInit();
            ((ISupportInitialize)permissionDataGridView).EndInit();
            ((ISupportInitialize)repositoryItemButtonEdit1).EndInit();
            ((ISupportInitialize)repositoryItemCheckEdit1).EndInit();
            ((ISupportInitialize)gridConnector).EndInit();
            ((ISupportInitialize)connectorPermissionBaseBindingSource).EndInit();
            ((ISupportInitialize)connectorPermissionBaseDataGridView).EndInit();
            ((ISupportInitialize)popupMark).EndInit();
            ((ISupportInitialize)barManager1).EndInit();
            ((ISupportInitialize)popupUnMark).EndInit();
            ((ISupportInitialize)popupUserOptions).EndInit();
            ((ISupportInitialize)groupControl1).EndInit();
            groupControl1.ResumeLayout(false);
            ((ISupportInitialize)groupControl2).EndInit();
            groupControl2.ResumeLayout(false);
            ((ISupportInitialize)groupControl3).EndInit();
            groupControl3.ResumeLayout(false);
            ((ISupportInitialize)groupControl4).EndInit();
            groupControl4.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
