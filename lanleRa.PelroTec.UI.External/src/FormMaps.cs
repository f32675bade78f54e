/*
 * Shows the maps the current user may see in a grid and carries the add, edit, duplicate, run and
 * delete actions for them. BuildDatagrid reloads the rows from the database on every refresh, and
 * the grid events keep _selectedMap (the focused row) and _selectedMaps (the multi-selection)
 * current for the actions to read. The grid layout lives in an XtraGridViewHelper that is restored
 * from the user's "MapsGrid" option on load, captured before a child editor opens, reapplied after
 * each rebuild and saved back when the form closes. Deleting several maps runs on a
 * BackgroundWorker behind a modal progress panel, which reports any skipped maps when it
 * completes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using lanleRa.PelroTec.Engine;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using System.Runtime.Serialization;
using System.IO;

namespace lanleRa.PelroTec.UI.External
{
    public partial class FormMaps : PelroTecXtraForm
    {

        #region Fields

        /// <summary>
        /// Rows bound to the grid; BuildDatagrid replaces this list with a new instance on each
        /// refresh and binds that instance.
        /// </summary>
        IList<MapList> _maps;
        MapList _selectedMap;

        /// <summary>
        /// Holds the grid layout keyed on the MapId field; LoadMaps replaces it each time, and its
        /// state is serialised into the "MapsGrid" option detail.
        /// </summary>
        XtraGridViewHelper _helper;

        RepositoryItemCheckEdit _repositoryItemCheckEdit;

        /// <summary>
        /// Rows selected in the grid, rebuilt from scratch on every SelectionChanged; DeleteMap
        /// takes the batch path when this holds more than one row.
        /// </summary>
        List<MapList> _selectedMaps;
        BackgroundWorker _deleteMapWorker;
        /// <summary>
        /// These three strings are written by the delete worker on its thread and read by the
        /// completion handler on the UI thread; _message stays empty when every map was deleted.
        /// </summary>
        string _messageRealTime;
        string _messageLocked;
        string _message;
        /// <summary>
        /// Modal panel shown while the delete worker runs; only the completion handler closes it.
        /// </summary>
        FormProgressPanel _formProgress;

        #endregion

        public FormMaps()
        {
            InitializeComponent();
            _repositoryItemCheckEdit = new RepositoryItemCheckEdit();
        }

        /// <summary>
        /// The focused map, set by the focus, click and row-count events and cleared after a single
        /// delete; the single-map actions read it and warn when it is null.
        /// </summary>
        public MapList SelectedMap
        {
            get { return _selectedMap; }
            set { _selectedMap = value; }
        }

        public List<MapList> SelectedMaps
        {
            get { return _selectedMaps; }
            set { _selectedMaps = value; }
        }

        #region Load Maps

        private void FormMaps_Load(object sender, EventArgs e)
        {
            LoadMaps();            
        }

        /// <summary>
        /// Builds the grid first so the columns exist before the saved layout is applied to them;
        /// any failure while reading the stored layout leaves a default helper in place.
        /// </summary>
        public void LoadMaps()
        {
            BuildDatagrid();

            try
            { 
                // Check if there is setting in the database for the grid layout
                UserFormOptionDetail detail;
                // When the "MapsGrid" detail is missing it is created and attached to the user
                // options, so later updates and the save on closing find a single entry.
                if (UserOptions.FormOptionDetails.Any(x => x.Identifier == "MapsGrid"))
                {
                    detail = UserOptions.FormOptionDetails.First(x => x.Identifier == "MapsGrid");
                }
                else
                {
                    detail = new UserFormOptionDetail {Identifier = "MapsGrid", UserFormOption = UserOptions};
                    UserOptions.FormOptionDetails.Add(detail);
                }

                // A stored value is deserialised into a helper, which is then rebound to this view
                // and key field before the layout is applied. A null value also passes this check;
                // deserialising it throws, and the catch below falls back to a default helper.
                if (detail.DetailValue != string.Empty)
                {
                    _helper = Deserialise<XtraGridViewHelper>(detail.DetailValue);
                    _helper.View = gridView1;
                    _helper.KeyFieldName = "MapId";
                    _helper.LoadViewInfo();
                }
                else
                {
                    _helper = new XtraGridViewHelper(gridView1, "MapId");
                }
            }
            catch
            {
                _helper = new XtraGridViewHelper(gridView1, "MapId");
            }

        }

        /// <summary>
        /// Reads an object of type T from XML with a DataContractSerializer. The helper and its
        /// nested RowInfo and ColumnInfo types are registered as known types so they can be
        /// resolved inside the stored graph. Malformed XML throws to the caller, which LoadMaps
        /// catches.
        /// </summary>
        public static T Deserialise<T>(string xmlString)
        {
            // Set up data contract serializer to handle serialization/deserialization of our settings

            List<Type> knownTypes = new List<Type>();
            knownTypes.Add(typeof(XtraGridViewHelper));
            knownTypes.Add(typeof(XtraGridViewHelper.RowInfo));
            knownTypes.Add(typeof(XtraGridViewHelper.ColumnInfo));

            var serializer = new DataContractSerializer(typeof(T), knownTypes);

            using (var xmlStream = new MemoryStream(Encoding.UTF8.GetBytes(xmlString)))
            {
                return (T)serializer.ReadObject(xmlStream);                
            }          
        }

        /// <summary>
        /// Writes the current layout into the "MapsGrid" detail, creating the detail if needed, and
        /// persists the user options; a failure here does not stop the form from closing.
        /// </summary>
        private void FormMaps_FormClosing(object sender, FormClosingEventArgs e)
        {
            //Save grid layout
            try
            {
                UserFormOptionDetail detail;
                if (UserOptions.FormOptionDetails.Any(x => x.Identifier == "MapsGrid"))
                {
                    detail = UserOptions.FormOptionDetails.First(x => x.Identifier == "MapsGrid");
                }
                else
                {
                    detail = new UserFormOptionDetail {Identifier = "MapsGrid", UserFormOption = UserOptions};
                    UserOptions.FormOptionDetails.Add(detail);
                }

                detail.DetailValue = _helper.SaveViewInfo();

                // Save is called only here; the LostFocus handler and the reset menu item change
                // the detail in memory only.
                UserOptions.Save();
            }
            catch
            {

            }

        }

        #endregion

        #region General Methods

        /// <summary>
        /// Handler attached to the editor and duplicate forms this screen creates. When one of them
        /// closes, the rows are reloaded because the map list may have changed, and the layout
        /// captured before opening is reapplied to the rebuilt columns.
        /// </summary>
        void form_FormClosed(object sender, FormClosedEventArgs e)
        {
            BuildDatagrid();
            _helper.LoadViewInfo();
        }

        #endregion

        #region Top Toolbar

        private void btnAdd_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CreateMap();
        }

        /// <summary>
        /// Opens the map editor for a new map, or focuses the editor that is already open; an open
        /// editor keeps whatever it shows and is only brought forward.
        /// </summary>
        public void CreateMap()
        {
            // Captures the layout in the helper before anything can rebuild the grid, so
            // form_FormClosed can restore it with LoadViewInfo.
            _helper.SaveViewInfo();
            
            //If form is of type already open, give it focus. Otherwise open a new one.
            FormMapSetup frmMap = (FormMapSetup)IsFormAlreadyOpen(typeof(FormMapSetup));
            if (frmMap == null)
            {
                frmMap = new FormMapSetup();
                RoutineHelper.CentreWindowsForm(frmMap, this);
                frmMap.Show();
                // The close handler is attached only when this screen creates the editor, so the
                // grid is rebuilt once per close.
                frmMap.FormClosed += new FormClosedEventHandler(form_FormClosed);
            }
            else
            {
                frmMap.Select();
            }            
        }

        private void btnDelete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DeleteMap();
        }

        /// <summary>
        /// Deletes the selection. More than one selected row goes to the background worker;
        /// otherwise the focused map is deleted here on the UI thread. Deleting requires the same
        /// CreateMapPermission as creating.
        /// </summary>
        public void DeleteMap()
        {
            _helper.SaveViewInfo();
            if(!Setup.User.AccessSystem(SystemPermission.SecurityPermission.CreateMap))
            {
                MessageHelper.Show("You do not have access to delete maps", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (_selectedMaps.Count > 1)
            {
                try
                {
                    DialogResult answer;
                    if (_selectedMaps.Any(m => EntityBase.Get<ScheduleMaster>(m.MapId) != null))
                    {
                        answer = MessageHelper.Show("There is at least one scheduled map in your selection. Are you sure you want to delete selected maps?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    }
                    else
                    {
                        answer = MessageHelper.Show("Are you sure you want to delete selected maps?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    }

                    switch (answer)
                    {
                        case DialogResult.No:
                            break;
                        case DialogResult.Yes:
                            // A new worker is made for each batch, so its handlers are attached
                            // only once.
                            _deleteMapWorker = new BackgroundWorker();
                            _deleteMapWorker.WorkerReportsProgress = true;
                            _deleteMapWorker.DoWork += new DoWorkEventHandler(_deleteMapWorker_DoWork);
                            _deleteMapWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_deleteMapWorker_RunWorkerCompleted);
                            // RunWorkerCompleted is raised through the UI thread's message loop,
                            // so it cannot run before ShowDialog below starts pumping messages. By
                            // then _formProgress is assigned and the handler can close it.
                            _deleteMapWorker.RunWorkerAsync();
                            _formProgress = new FormProgressPanel("Deleting maps....", false);
                            RoutineHelper.CentreWindowsForm(_formProgress, this);
                            // ShowDialog blocks here until the completion handler closes the
                            // panel, which also stops the user from changing the selection while
                            // the worker reads it.
                            _formProgress.ShowDialog();
                            break;
                    }
                }
                catch (Exception ex)
                {
                    MessageHelper.Show("Cannot delete the map, following error has occured:" + Environment.NewLine + ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            else
            {
                if (_selectedMap != null)
                {
                    try
                    {
                        DialogResult result;
                        if (EntityBase.Get<ScheduleMaster>(_selectedMap.MapId) != null)
                            {
                                result = MessageHelper.Show(325, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            }
                            else
                            {
                                result = MessageHelper.Show(24, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            }

                        switch (result)
                        {
                            case DialogResult.No:
                                break;
                            case DialogResult.Yes:
                                // Loads the map with a lock. When loading throws, GetMap shows its
                                // own message and returns null, and the numbered message in the
                                // else branch follows it.
                                Map map = GetMap(_selectedMap.MapId, Map.SecurityCheck.None, true);
                                if (map != null)
                                {
                                    // A map that is open in the map editor is not deleted.
                                    if (!CheckMapBeforeDeletion(_selectedMap.MapId))
                                    {
                                        MessageHelper.Show(392, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                    else if (map.Delete())
                                    {
                                        // On success the row is removed from the list and the
                                        // focus reference is cleared before the grid is rebuilt,
                                        // so no later action can target the deleted map.
                                        _maps.Remove(_selectedMap);
                                        _selectedMap = null;                                        
                                        BuildDatagrid();
                                    }
                                    else
                                    {
                                        // A failed delete releases the lock taken by GetMap.
                                        map.UnlockRecord();
                                    }
                                }
                                else
                                {
                                    MessageHelper.Show(392, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                                break;
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageHelper.Show("Cannot delete the map, following error has occured:" + Environment.NewLine + ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    finally
                    {
                        // Runs on every path out of the try, including the error return, so the
                        // layout captured at the start of DeleteMap is reapplied to the grid.
                        _helper.LoadViewInfo();
                    }
                }
                else
                {
                    if (_selectedMap == null)
                        MessageHelper.Show(231, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Runs on the worker thread and visits each selected map in turn, sorting maps it does not
        /// delete into two lists: maps linked to a real-time source, and maps that are busy,
        /// unloadable or open in the editor, or that failed. GetMap and the removal from _maps run
        /// on the UI thread through Invoke; the grid is rebuilt by the completion handler. For
        /// example, with map A linked to a
        /// real-time source and map B having an activity record, _message becomes the real-time
        /// text listing A, a line break, then the locked text listing B.
        /// </summary>
        void _deleteMapWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            _message = string.Empty;
            _messageRealTime = "Following maps are assigned to real time datasources and cannot be deleted: \r\n\t";
            _messageLocked = "Following maps are locked and cannot be deleted: \r\n\t";

            Map map;
            StringBuilder stringBuilder = new StringBuilder();
            StringBuilder stringLockedBuilder = new StringBuilder();
            foreach (MapList ml in _selectedMaps)
            {
                map = null;
                try
                {
                    // A map that has an activity record is never loaded; map stays null and it
                    // falls through to the locked list.
                    MapActivity ma = EntityBase.Get<MapActivity>(ml.MapId);

                    map = null;
                    if (ma == null)
                        map = (Map)Invoke(new Func<Map>(() => GetMap(ml.MapId, Map.SecurityCheck.None, true)));
                    if (map != null)
                    {
                        // A map linked to a real-time event keeps its row, has its lock released
                        // and is listed in the real-time section; continue skips the delete steps.
                        if (RealTimeDataSourceMapLinkBase.IsMapLinkedOnEvent(map) == true)
                        {
                            stringBuilder.Append(map.Id + Environment.NewLine + "\t");
                            map.UnlockRecord();
                            continue;
                        }
                        if (!CheckMapBeforeDeletion(ml.MapId))
                        {
                            stringLockedBuilder.Append(ml.MapId + Environment.NewLine + "\t");
                        }
                        else if (map.Delete())
                        {
                            Invoke(new MethodInvoker(() => _maps.Remove(ml)));
                        }
                        else
                        {
                            // A delete that returns false releases the lock, and the map appears
                            // in neither message.
                            map.UnlockRecord();
                        }
                    }
                    else
                    {
                        // Null here covers both an activity record and a load that GetMap could
                        // not complete.
                        stringLockedBuilder.Append(ml.MapId + Environment.NewLine + "\t");
                    }
                }
                catch (Exception)
                {
                    stringLockedBuilder.Append(ml.MapId + Environment.NewLine + "\t");
                    if (map != null)
                    {
                        try
                        {
                            map.UnlockRecord();
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            // Each section is added only when its list has entries; the locked section follows the
            // real-time one after a line break.
            if (!string.IsNullOrEmpty(stringBuilder.ToString()))
            {
                _message = _messageRealTime + stringBuilder;
            }

            if (!string.IsNullOrEmpty(stringLockedBuilder.ToString()))
            {
                if (!string.IsNullOrEmpty(_message))
                {
                    _message = _message + Environment.NewLine + _messageLocked + stringLockedBuilder;
                }
                else
                {
                    _message = _messageLocked + stringLockedBuilder;
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread once the worker finishes. It closes the progress panel, which ends
        /// the ShowDialog in DeleteMap, shows any collected message, then reloads the rows so
        /// deleted maps disappear and reapplies the layout.
        /// </summary>
        private void _deleteMapWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            _formProgress.Close();
            if (!string.IsNullOrEmpty(_message))
            {
                MessageHelper.Show(_message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            BuildDatagrid();
            _helper.LoadViewInfo();
        }

        /// <summary>
        /// When the number of visible rows changes, for example after typing in the find panel, the
        /// focused row is read again so _selectedMap matches what the grid shows.
        /// </summary>
        private void gridView1_RowCountChanged(object sender, EventArgs e)
        {
            var row = sender as GridView;
            _selectedMap = row.GetFocusedRow() as MapList;
        }

        private void btnEdit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            EditMap();
        }

        private void btnRun_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            RunMap();
        }

        /// <summary>
        /// Runs the focused map. It loads the map with run security and a lock, asks for
        /// confirmation, makes sure tenants are loaded, then either opens real-time registration or
        /// creates the multi-run progress form.
        /// </summary>
        public void RunMap()
        {
            if (_selectedMap == null)
            {
                MessageHelper.Show(231, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }

            Map map;
            try
            {
                map = GetMapForRun(_selectedMap.MapId, Map.MapRunType.None);
            }
            catch (Exception ex)
            {
                MessageHelper.Show(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Check if Real Time DataType and Warn User
            if (!(map.DataSource is RealTimeDataSourceAssociationBase))
            {
                // Only maps not fed by a real-time source get this confirmation; answering No
                // releases the lock taken by the load.
                DialogResult result = MessageHelper.Show(8, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (result)
                {
                    case DialogResult.No:
                        map.UnlockRecord();
                        return;
                    case DialogResult.Yes:
                        // For a map with debug logging turned on, an extra notice is shown before
                        // the run goes ahead.
                        if (map.LogDebug)
                        {
                            MessageHelper.Show(207, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        break;
                }
            }

            // Tenants are loaded on demand when the map carries none; an error while loading them
            // stops the run.
            if (map.Tenants.Count == 0)
            {
                try
                {
                    map.SetTenants();
                }
                catch (Exception ex)
                {
                    MessageHelper.Show(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            // Counts the tenants marked Selected; when none are selected, the run needs a
            // destination definition.
            var countSelected = 0;
            foreach (TenantBase tenant in map.Tenants)
            {
                if (tenant.Selected)
                {
                    countSelected++;
                }
            }

            if (countSelected == 0)
            {
                // With no tenant selected, a blank destination definition, or one whose text is
                // "return string.empty" in any letter case, stops the run with a warning naming
                // the map.
                if (map.DestinationDefinition == string.Empty || map.DestinationDefinition.ToLower() == "return string.empty")
                {
                    MessageHelper.Show(173, MessageBoxButtons.OK, MessageBoxIcon.Warning, map.Id);
                    return;
                }
            }

            // Real-time maps are not run here; the user handles their registration in a modal
            // list, and the lock is released afterwards.
            if (map.DataSource is RealTimeDataSourceAssociationBase)
            {
                HandleRealTimeRegistration(map);
                map.UnlockRecord();
                return;
            }

            {
                // The progress form is created with the map id and run type and centred on this
                // screen; if construction fails, the error is shown, the lock is released and
                // frmmulti stays null.
                FormProgressMulti frmmulti = null;
                try
                {
                    frmmulti = new FormProgressMulti(map.Id, false, Map.MapRunType.None);
                    RoutineHelper.CentreWindowsForm(frmmulti, this);
                }
                catch (Exception ex)
                {
                    MessageHelper.Show(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    map.UnlockRecord();
                }
                if (frmmulti != null) frmmulti.Select();
            }
        }

        #endregion

        #region Grid Methods

        /// <summary>
        /// Rebuilds _selectedMaps from the grid's selected row handles, so the list mirrors the
        /// current multi-selection.
        /// </summary>
        private void gridView1_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            _selectedMaps = new List<MapList>();
            var array = gridView1.GetSelectedRows();
            foreach (int hRow in array)
            {
                var row = gridView1.GetRow(hRow) as MapList;
                _selectedMaps.Add(row);
            }
        }

        /// <summary>
        /// Keeps _selectedMap on the focused row; a handle without a data row gives null through
        /// the as cast.
        /// </summary>
        private void gridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            _selectedMap = gridView1.GetRow(e.FocusedRowHandle) as MapList;
        }

        /// <summary>
        /// Copies the current layout into the "MapsGrid" detail when the grid loses focus. A
        /// missing detail is created only when the grid has at least one grouped column, and
        /// nothing is written to storage here.
        /// </summary>
        private void gridView1_LostFocus(object sender, EventArgs e)
        {
            try
            {
                string detailValue = _helper.SaveViewInfo();
                UserFormOptionDetail detail;
                if (UserOptions.FormOptionDetails.Any(x => x.Identifier == "MapsGrid"))
                {
                    detail = UserOptions.FormOptionDetails.First(x => x.Identifier == "MapsGrid");
                }
                else
                {
                    if (gridView1.SortInfo.GroupCount == 0) return;
                    detail = new UserFormOptionDetail {Identifier = "MapsGrid", UserFormOption = UserOptions};
                    UserOptions.FormOptionDetails.Add(detail);
                }
                detail.DetailValue = detailValue;
            }
            catch
            {
                return;
            }
        }

        /// <summary>
        /// A click on a data cell makes that row the target of the actions, and a double click
        /// (Clicks above 1) also opens it in the editor. Clicks on headers or empty space change
        /// nothing.
        /// </summary>
        private void gridView1_MouseDown(object sender, MouseEventArgs e)
        {
            GridView view = sender as GridView;
            GridHitInfo hi = view.CalcHitInfo(e.Location);
            if (hi.HitTest == GridHitTest.RowCell)
            {
                _selectedMap = gridView1.GetRow(hi.RowHandle) as MapList;
                if(e.Clicks > 1)
                {
                    //If double click edit map.
                    EditMap();
                }
            }
        }


        void gridView1_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            // The event also fires where no menu exists, in which case e.Menu is null and nothing
            // is added.
            if (e.Menu == null) return;
            var reset = new DevExpress.Utils.Menu.DXMenuItem("Reset Grid to Default", new EventHandler(item_Click));
            e.Menu.Items.Add(reset);
        }

        /// <summary>
        /// Resets the layout: the stored "MapsGrid" detail is removed and the grid is rebuilt with
        /// its default columns. The helper itself is kept, so closing the form creates a new detail
        /// from its state.
        /// </summary>
        void item_Click(object sender, EventArgs e)
        {
            _helper.SaveViewInfo();
            if (UserOptions.FormOptionDetails.Any(x => x.Identifier == "MapsGrid"))
            {
                UserFormOptionDetail detail = UserOptions.FormOptionDetails.First(x => x.Identifier == "MapsGrid");
                UserOptions.FormOptionDetails.Remove(detail);
            }
            
            BuildDatagrid();
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Reloads all rows and recreates every column on each call, so any layout must be
        /// reapplied afterwards through the helper. Admins get every map with all buttons enabled;
        /// other users get only the maps granted to them, with buttons set from their permissions.
        /// </summary>
        private void BuildDatagrid()
        {
            gridView1.Columns.Clear();
            _maps = new List<MapList>();
            IList result;
            if (Setup.User.IsAdmin)
            {
                StringBuilder sb = new StringBuilder();
                // Each row carries nine values in a fixed order that the mapping loop reads by
                // position. The join keeps only active schedules, so IsScheduled is 1 for a map
                // with an active schedule and 0 otherwise, and maps without a group show 'None'.
                sb.Append("Select MapId, MapDescription, DataSourceType, DestinationType, LastRunDate, RunNumber, Owner, ISNULL(IntegrationGroupName,'None'), ISNULL(s.Active,0) as IsScheduled ");
                sb.Append("from Map m left join ScheduleMaster s on m.MapId = s.ScheduleMasterId and s.Active = 1 ");
                sb.Append("left join IntegrationGroup g on g.IntegrationGroupId = m.IntegrationGroupId");
                result = EntityBase.ReturnSQLResults(sb.ToString());

                btnAdd.Enabled = true;
                btnDelete.Enabled = true;
                btnEdit.Enabled = true;
                btnRun.Enabled = true;
            }
            else
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("Select MapId, MapDescription, DataSourceType, DestinationType, LastRunDate, RunNumber, Owner, ISNULL(IntegrationGroupName,'None'), ISNULL(s.Active,0) as IsScheduled from Map m ");
                // Non-admin rows are limited to maps that have a MapPermission row granting Access
                // to the user whose AdUser matches the current user.
                sb.Append("inner join MapPermission mp on mp.Map = m.MapId and Access = 1 ");
                sb.AppendFormat("inner join [User] u on u.UserId = mp.UserId and u.AdUser  = '{0}' ", Setup.User.AdUser.Replace("'", "''"));
                sb.Append("left join ScheduleMaster s on m.MapId = s.ScheduleMasterId and s.Active = 1 ");
                sb.Append("left join IntegrationGroup g on g.IntegrationGroupId = m.IntegrationGroupId");
                result = EntityBase.ReturnSQLResults(sb.ToString());

                // Without CreateMapPermission the user cannot add, edit or delete, and Run depends
                // on RunMapPermission alone; with it every button is enabled.
                if (!Setup.User.AccessSystem(SystemPermission.SecurityPermission.CreateMap))
                {
                    btnAdd.Enabled = false;
                    btnDelete.Enabled = false;
                    btnEdit.Enabled = false;
                    if (!Setup.User.AccessSystem(SystemPermission.SecurityPermission.RunMaps))
                    {
                        btnRun.Enabled = false;
                    }
                    else
                    {
                        btnRun.Enabled = true;
                    }
                }
                else
                {
                    btnAdd.Enabled = true;
                    btnDelete.Enabled = true;
                    btnEdit.Enabled = true;
                    btnRun.Enabled = true;
                }
            }
            
             // Indexes 0 to 8 follow the SELECT list above, so changing the query's column order
             // means changing these indexes too.
             foreach (object[] item in result)
            {
                MapList ml = new MapList
                {
                    MapId = item[0].ToString(),
                    MapDescription = item[1].ToString(),
                    DataSourceType = item[2].ToString(),
                    DestinationType = item[3].ToString(),
                    LastRunDate = Convert.ToDateTime(item[4]),
                    RunNumber = Convert.ToInt64(item[5]),
                    Owner = item[6] == null ? string.Empty : item[6].ToString(),
                    IntegrationGroup = item[7].ToString(),
                    IsScheduled = Convert.ToBoolean(item[8]),
                };
                // A last-run date equal to the fixed value in this check is shown as an empty
                // cell.
                if (ml.LastRunDate == null || ml.LastRunDate == new DateTime(1900, 1, 1))
                {
                    ml.LastRunDate = null;
                }
                _maps.Add(ml);
            }

            GridColumn column;

            // Every column is read-only and placed by VisibleIndex. The data source and
            // destination columns bind to the DataSourceTypeDisplay and DestinationTypeDisplay
            // properties, not the raw type fields set above.
            column = new GridColumn() { FieldName = "MapId", Name = "MapId", Caption = "Map Id", VisibleIndex = 0, MinWidth= 65};
            column.OptionsColumn.AllowEdit = false;
            gridView1.Columns.Add(column);

            column = new GridColumn() { FieldName = "MapDescription", Name = "MapDescription", Caption = "Description", VisibleIndex = 1, MinWidth = 100 };
            column.OptionsColumn.AllowEdit = false;
            gridView1.Columns.Add(column);

            column = new GridColumn() { FieldName = "IntegrationGroup", Name = "IntegrationGroup", Caption = "Group", VisibleIndex = 2, MinWidth = 60 };
            column.OptionsColumn.AllowEdit = false;
            gridView1.Columns.Add(column);

            column = new GridColumn() { FieldName = "DataSourceTypeDisplay", Name = "DataSourceTypeDisplay", Caption = "Data Source", VisibleIndex = 3, MinWidth = 60 };
            column.OptionsColumn.AllowEdit = false;
            gridView1.Columns.Add(column);

            column = new GridColumn() { FieldName = "DestinationTypeDisplay", Name = "DestinationTypeDisplay", Caption = "Destination", VisibleIndex = 4, MinWidth = 60 };
            column.OptionsColumn.AllowEdit = false;
            gridView1.Columns.Add(column);

            column = new GridColumn() { FieldName = "LastRunDate", Name = "LastRunDate", Caption = "Last Run Date", VisibleIndex = 5, MinWidth = 100 };
            column.OptionsColumn.AllowEdit = false;
            column.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            // The en-US culture shows the month name before the day; any other culture shows the
            // day first. Both formats use a 24-hour time.
            column.DisplayFormat.FormatString = Setup.Instance.Culture == "en-US" ? "MMM dd yyyy HH:mm:ss" : "dd MMM yyyy HH:mm:ss";
            gridView1.Columns.Add(column);

            column = new GridColumn() { FieldName = "RunNumber", Name = "RunNumber", Caption = "Run Number", VisibleIndex = 6, MinWidth = 70 };
            column.OptionsColumn.AllowEdit = false;
            gridView1.Columns.Add(column);

            column = new GridColumn() { FieldName = "Owner", Name = "Owner", Caption = "Owner", VisibleIndex = 7, MinWidth = 100 };
            column.OptionsColumn.AllowEdit = false;
            gridView1.Columns.Add(column);

            var isScheduledColumn = new GridColumn
            { FieldName = "IsScheduled", Name = "IsScheduled", Caption = "Scheduled", VisibleIndex = 8, MinWidth = 60 };
            isScheduledColumn.AppearanceHeader.Options.UseTextOptions = true;
            isScheduledColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            isScheduledColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            isScheduledColumn.OptionsColumn.AllowEdit = false;
            gridView1.Columns.Add(isScheduledColumn);

            // Binding happens after the columns exist, and BestFitColumns then sizes them to the
            // loaded rows.
            gridControl1.DataSource = _maps;

            gridView1.BestFitColumns();
            try
            {
                // Focusing the find box is queued with BeginInvoke so it runs after the current
                // event finishes; BeginInvoke throws if the form has no window handle yet, which
                // the catch absorbs.
                this.BeginInvoke(new MethodInvoker(gridView1.FocusFindEdit));
            }catch(Exception)
            {
            }
        }

        /// <summary>
        /// Returns false only when an open FormMapSetup shows the given map id; with no editor
        /// open, every id passes.
        /// </summary>
        private bool CheckMapBeforeDeletion(string mapId)
        {
            FormMapSetup frmMap = (FormMapSetup)IsFormAlreadyOpen(typeof(FormMapSetup));
            if(frmMap != null)
            {
                if (mapId == frmMap.MapId)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Opens the focused map in a new editor, or points the editor that is already open at the
        /// focused map with SetMapId.
        /// </summary>
        public void EditMap()
        {
            _helper.SaveViewInfo();
            if (_selectedMap == null)
            {
                MessageHelper.Show(231, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            //If form is of type already open, give it focus. Otherwise open a new one.
            FormMapSetup frmMap = (FormMapSetup)IsFormAlreadyOpen(typeof(FormMapSetup));
            if (frmMap == null)
            {
                frmMap = new FormMapSetup(_selectedMap.MapId);
                RoutineHelper.CentreWindowsForm(frmMap, this);
                frmMap.Show();
                frmMap.FormClosed += new FormClosedEventHandler(form_FormClosed);
            }
            else
            {
                frmMap.Select();
                frmMap.SetMapId(_selectedMap.MapId);
            }
       }
        #endregion

        #region Get Map

        Map GetMap(string mapId, Map.MapRunType runType)
        {
            return Map.Get(mapId, Map.SecurityCheck.None, true, runType);
        }

        /// <summary>
        /// Loads with run security and a lock; unlike GetMap, errors are not caught here and reach
        /// RunMap's handler.
        /// </summary>
        Map GetMapForRun(string mapId, Map.MapRunType runType)
        {
            return Map.Get(mapId, Map.SecurityCheck.RunAndMapAccess, true, runType);
        }

        /// <summary>
        /// Loads a map, optionally locked, and turns thrown failures into messages; on failure it
        /// shows a message and returns null, so callers only check for null.
        /// </summary>
        Map GetMap(string mapId, Map.SecurityCheck check, bool withLock)
        {
            Map map;
            try
            {
                map = Map.Get(mapId, check, withLock, Map.MapRunType.None);
            }
            catch (PelroTecException ex)
            {
                // When the exception text equals stored message 1, the user may open the activity
                // form. After that form closes, the load is retried once, and a second failure
                // gives null without a further message.
                if (ex.Message == MessageHelper.GetMessage(1))
                {
                    DialogResult answer = MessageHelper.Show(ex.Message + "Would you like to view the map activity?", MessageBoxButtons.YesNo, MessageBoxIcon.Error);
                    if (answer == DialogResult.Yes)
                    {
                        using (FormActivity frm = new FormActivity())
                        {
                            RoutineHelper.CentreWindowsForm(frm, this);
                            frm.ShowDialog();
                        }
                        try
                        {
                            return Map.Get(mapId, check, withLock, Map.MapRunType.None);
                        }
                        catch
                        {
                            return null;
                        }
                    }
                    else return null;
                }
                else
                {
                    MessageHelper.Show(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                return null;
            }
            catch (Exception ex)
            {
                // Any other error is reported through message 21 together with the exception text.
                MessageHelper.Show(21, MessageBoxButtons.OK, MessageBoxIcon.Error, true, ex.Message);
                return null;
            }
            return map;
        }

        #endregion

        /// <summary>
        /// Shows the real-time association's map list modally; RunMap calls this only when the
        /// map's DataSource is a RealTimeDataSourceAssociationBase, so the as cast does not give
        /// null there.
        /// </summary>
        void HandleRealTimeRegistration(Map map)
        {
            Form frm = new FormRealTimeMapList(map.DataSource as RealTimeDataSourceAssociationBase);
            RoutineHelper.CentreWindowsForm(frm, this);
            frm.ShowDialog();
            frm.Dispose();
        }

        private void btnDuplicate_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DuplicateMap();
        }

        /// <summary>
        /// Opens the duplicate form for the focused map; if one is already open, it is focused and
        /// keeps the map it was opened with.
        /// </summary>
        public void DuplicateMap()
        {
            if (_selectedMap == null)
            {
                MessageHelper.Show(231, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }

            //If form is of type already open, give it focus. Otherwise open a new one.
            FormDuplicateMap frmDup = (FormDuplicateMap)IsFormAlreadyOpen(typeof(FormDuplicateMap));
            if (frmDup == null)
            {
                frmDup = new FormDuplicateMap(_selectedMap.MapId);
                RoutineHelper.CentreWindowsForm(frmDup, this);
                frmDup.Show();
                frmDup.FormClosed += new FormClosedEventHandler(form_FormClosed);
            }
            else
            {
                frmDup.Select();
            }
        }

        /// <summary>
        /// Check if form is already open
        /// </summary>
        /// <param name="FormType"></param>
        /// <returns></returns>
        private static Form IsFormAlreadyOpen(Type FormType)
        {
            // Matches the exact runtime type, so a form derived from FormType is not found; the
            // first match in Application.OpenForms wins.
            foreach (Form OpenForm in Application.OpenForms)
            {
                if (OpenForm.GetType() == FormType)
                    return OpenForm;
            }

            return null;
        }

    }
}
