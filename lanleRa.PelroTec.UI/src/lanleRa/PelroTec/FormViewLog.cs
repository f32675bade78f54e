/*
 * Lets a user pick a map and one of its stored runs, loads that LogMaster, and shows it in four
 * tabs, each pairing a tree on the left with a grid on the right. The map and run combos are
 * filled from LogMaster rows in the database. Choosing another map or run clears the loaded log,
 * so Display must be pressed again. Display calls BindGrids, which loads the log by its Id and
 * rebuilds the document, map task, setup and data trees. Each tree's focus handler reads the
 * node's Tag, whose type or text marks the kind of node, and binds the matching grid through
 * InitColumns<T>. Export writes the loaded log as XML; Import reads such a file, blanks its Guid
 * Ids, replaces any stored log with the same map id and run number, and reselects it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Common;

namespace lanleRa.PelroTec
{
    /// <summary>
    /// Holds one LogMaster at a time in _log and every Bind method reads from it, so none of them
    /// may run before BindGrids has loaded it.
    /// </summary>
    public class FormViewLog : PelroTecXtraForm
    {
        #region Fields

        /// <summary>
        /// Log currently bound to the tabs. It is set by BindGrids or by an import, and reset to
        /// null whenever the map or run selection changes or OK is pressed. Export is disabled at
        /// those same points.
        /// </summary>
        private LogMaster _log;
        /// <summary>
        /// Map entity for the selected map id. It is null after an import, and keeps its old value
        /// when the selected id has no Map row in the database.
        /// </summary>
        private Map _map;
        /// <summary>
        /// Run number handed to the constructor or read from an imported log; SetupUIMapRunNumber
        /// uses it when preselecting a run.
        /// </summary>
        private long _runNumber;
        /// <summary>
        /// Data source of cmbRun. Key is the LogMaster Id as a string, which BindGrids turns back
        /// into a Guid; Value is the caption the user sees.
        /// </summary>
        private IList<KeyValuePair<string, string>> _runNumbers;
        /// <summary>
        /// Map id kept as text for cases with no Map entity, such as an imported log whose map is
        /// not in this database. LoadMaps preselects it when _map is null.
        /// </summary>
        private string _mapId = string.Empty;

        private IContainer components;
        private BarManager barManager1;
        private Bar bar1;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarButtonItem btnOK;
        private BarButtonItem btnDisplay;
        private BarButtonItem btnExport;
        private BarButtonItem btnImport;
        /// <summary>
        /// Holds the toolbar and tree images. Indexes 4 and 5, the green and red status flags, are
        /// what every tree node uses to show success and failure.
        /// </summary>
        private ImageCollection imageCollection1;
        private ScLabel label2;
        private ScLabel label1;
        private ComboBoxEdit cmbMap;
        private DevExpress.XtraTab.XtraTabControl tabControl;
        private DevExpress.XtraTab.XtraTabPage tabDocuments;
        private DevExpress.XtraTab.XtraTabPage tabTasks;
        private SplitContainerControl splitContainerControl1;
        private GroupControl groupControl1;
        private DevExpress.XtraTab.XtraTabPage tabSetup;
        private DevExpress.XtraTab.XtraTabPage tabData;
        private SplitContainerControl splitContainerControl2;
        private GroupControl groupDocData;
        private GroupControl groupDocDetail;
        private SplitContainerControl splitContainerControl3;
        private GroupControl groupControl4;
        private GroupControl groupTasksGrid;
        private SplitContainerControl splitContainerControl4;
        private GroupControl groupControl6;
        private GroupControl groupSetup;
        /// <summary>
        /// Its EditValue is "Errors" or "All" and starts as "Errors". No change handler is wired,
        /// so a new choice only takes effect when trees or grids are next bound, for example by
        /// Display or by focusing another node.
        /// </summary>
        private RadioGroup radioErrors;
        private SplitContainerControl splitContainerControl5;
        private GroupControl groupControl8;
        private GroupControl groupDataGrid;
        private DevExpress.XtraTreeList.TreeList treeDocuments;
        private DevExpress.XtraTreeList.TreeList treeTasks;
        private DevExpress.XtraTreeList.TreeList treeSetup;
        private DevExpress.XtraTreeList.TreeList treeData;
        /// <summary>
        /// Lookup whose value is the LogMaster Id string from _runNumbers and whose text is the run
        /// caption.
        /// </summary>
        private LookUpEdit cmbRun;
        private DevExpress.XtraGrid.GridControl gridData;
        private GridView viewData;
        private DevExpress.XtraGrid.GridControl gridTasks;
        private GridView viewTasks;
        private DevExpress.XtraGrid.GridControl gridSetup;
        private GridView viewSetup;
        private DevExpress.XtraGrid.GridControl gridDocData;
        private GridView viewDocData;
        private DevExpress.XtraGrid.GridControl gridDocDetail;
        private GridView viewDocDetail;
        private TreeListColumn treeListColumn1;
        private TreeListColumn treeListColumn4;
        private TreeListColumn treeListColumn3;
        private TreeListColumn treeListColumn2;
        private TextEdit txtMapDesc;
        private TableLayoutPanel tableLayoutPanel1;

        #endregion Fields

        #region Constructor / Destructor

        /// <summary>
        /// Opens with every map id that has a stored log and none selected, so the user picks both
        /// the map and the run.
        /// </summary>
        public FormViewLog()
        {
            InitializeComponent();
            SetupUINoMaps();
        }

        /// <summary>
        /// Locks the map combo to the given map and preloads its runs, newest first.
        /// </summary>
        public FormViewLog(Map map)
        {
            InitializeComponent();

            _map = map;

            SetupUI();
        }

        /// <summary>
        /// Preselects both the map and the run. Export is enabled here because the Load handler
        /// calls BindGrids, which loads _log, when both combos end up with a value.
        /// </summary>
        public FormViewLog(Map map, long runNumber)
        {
            InitializeComponent();

            _map = map;
            _runNumber = runNumber;

            SetupUIMapRunNumber();

            btnExport.Enabled = true;
            
        }

        /// <summary>
        /// Disposes the container that owns the non-control components, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion Constructor / Destructor

        #region Private Methods

        /// <summary>
        /// Grids are bound on load only when a constructor has already chosen a map and a run. With
        /// the parameterless constructor nothing is shown until Display is pressed.
        /// </summary>
        private void FormViewLogNew_Load(object sender, EventArgs e)
        {
            InitialiseGrids();

            if (cmbMap.SelectedIndex != -1 && !string.IsNullOrEmpty(cmbRun.Text))
            {
                BindGrids();
            }
        }

        /// <summary>
        /// Drops the loaded log before closing; no other state is saved.
        /// </summary>
        private void btnOK_ItemClick(object sender, ItemClickEventArgs e)
        {
            _log = null;

            Close();
        }

        /// <summary>
        /// The tab control starts disabled, so this is where the tabs become usable. The first page
        /// is selected before binding.
        /// </summary>
        private void btnDisplay_ItemClick(object sender, ItemClickEventArgs e)
        {
            tabControl.TabPages[0].Select();

            tabControl.Enabled = true;

            BindGrids();
        }

        /// <summary>
        /// Writes the loaded _log to a file. It relies on BindGrids having loaded _log, which the
        /// button's enabled state tracks.
        /// </summary>
        private void btnExport_ItemClick(object sender, ItemClickEventArgs e)
        {
            var sfd = new System.Windows.Forms.OpenFileDialog();
            sfd.AutoUpgradeEnabled = false;
            sfd.CheckFileExists = false;
            try
            {
                // A new dialog has an empty FileName, so this start-folder step only runs when a
                // name is already present. Any failure in it is ignored.
                if (!(string.IsNullOrEmpty(sfd.FileName)))
                {
                    sfd.InitialDirectory = sfd.FileName.Substring(0, sfd.FileName.LastIndexOf("/", StringComparison.InvariantCulture));
                }
            }
            catch { }

            sfd.Title = "Export Map Log to File.";
            sfd.Filter = "Xml Files|*.xml";
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                var fileName = sfd.FileName;
                // The test is case sensitive, so "run.xml" is kept as it is while "run.XML"
                // becomes "run.XML.xml".
                if (!fileName.EndsWith(".xml"))
                {
                    fileName += ".xml";
                }
                // The using block closes the writer, so the file is complete before the message is
                // shown.
                using (var sw = new System.IO.StreamWriter(fileName))
                {
                    // Import reads this text back through EntityBase.Deserialise<LogMaster>.
                    sw.Write(_log.Serialise());
                }

                MessageHelper.Show(215, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageHelper.Show(216, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Loads a log from an XML file, stores it in the database, then selects it in the combos
        /// as if it had been passed to the constructor.
        /// </summary>
        private void btnImport_ItemClick(object sender, ItemClickEventArgs e)
        {
            var sfd = new System.Windows.Forms.OpenFileDialog();
            sfd.AutoUpgradeEnabled = false;
            sfd.CheckFileExists = false;
            try
            {
                if (!(string.IsNullOrEmpty(sfd.FileName)))
                {
                    sfd.InitialDirectory = sfd.FileName.Substring(0, sfd.FileName.LastIndexOf("/", StringComparison.InvariantCulture));
                }
            }
            catch { }

            sfd.Title = "Import Map Log to File.";
            sfd.Filter = "Xml Files|*.xml";
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Any failure to load or parse the file lands in the outer empty catch, so a
                    // bad file ends the import with no message.
                    var doc = XElement.Parse(XElement.Load(sfd.FileName).ToString());

                    //Reset valid Id node values
                    try
                    {
                        // Every element named Id whose text parses as a Guid is rewritten to
                        // Guid.Empty, so the deserialised entities carry no Id from the database
                        // the file came from. Id elements holding other text make the Guid
                        // constructor throw and are left unchanged.
                        foreach (var node in doc.DescendantNodes())
                        {
                            if (node.NodeType == XmlNodeType.Element)
                            {
                                var element = node as XElement;
                                if ((doc != null) && (element.Name.LocalName == "Id"))
                                {
                                    try
                                    {
                                        var idGuid = new Guid(element.Value);
                                        element.Value = Guid.Empty.ToString();
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                            }
                        }

                        // Deserialise runs on the edited tree, so _log holds the blanked Ids.
                        _log = EntityBase.Deserialise<LogMaster>(doc.ToString());

                        //Check if log already exists
                        var results = EntityBase.GetByQuery<LogMaster>($"from LogMaster where MapId = '{(_log.MapId ?? string.Empty).Replace("'", "''")}' and RunNumber = {_log.RunNumber}").ToList();
                        // A stored log matches when it has the same MapId and RunNumber. Single
                        // quotes in the map id are doubled so the id stays inside the query's
                        // string literal.
                        if (results.Count > 0)
                        {
                            // Cancel stops the import before anything is deleted or saved. OK
                            // deletes every matching stored log so the imported one takes its
                            // place.
                            var result = MessageHelper.Show(219, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                            if (result == DialogResult.Cancel)
                            {
                                return;
                            }

                            foreach (var storedLog in results)
                            {
                                storedLog.Delete();
                            }
                        }

                        // Saved only after any matching stored logs have been deleted.
                        _log.Save();
                    }
                    catch (Exception)
                    {
                        // A failure in blanking Ids, deserialising, querying, deleting or saving
                        // shows message 218 and ends the import.
                        MessageHelper.Show(218, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    MessageHelper.Show(217, MessageBoxButtons.OK, MessageBoxIcon.Information, _log.MapId);

                    try
                    {
                        // The imported run becomes the selection. _map is cleared so
                        // SetupUIMapRunNumber looks the map up by _mapId, and the map list is
                        // reloaded so it includes the imported id.
                        _runNumber = _log.RunNumber;
                        _map = null;
                        _mapId = _log.MapId;

                        SetupUIMapRunNumber();
                    }
                    catch { }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Ties the form to _map: the map combo holds only its id and is disabled, so the user can
        /// only choose among its runs.
        /// </summary>
        private void SetupUI()
        {
            cmbMap.Properties.Items.Clear();
            cmbMap.Properties.Items.Add(_map.Id);
            // Moving from -1 to 0 raises cmbMap_SelectedIndexChanged, which reloads the map by id
            // and loads its runs before the lines below run.
            cmbMap.SelectedIndex = 0;
            cmbMap.Enabled = false;

            txtMapDesc.Text = _map.MapDescription;

            // Runs the query again and selects the newest run, so the run combo ends in the same
            // state whatever the handler did.
            LoadRunNumbers();
        }

        /// <summary>
        /// Used when no map is given. The list is built from LogMaster, so only maps with at least
        /// one stored run appear.
        /// </summary>
        private void SetupUINoMaps()
        {
            LoadMaps();
        }

        /// <summary>
        /// Rebuilds the map list, then selects _mapId and its runs. It is used by the third
        /// constructor and after an import.
        /// </summary>
        private void SetupUIMapRunNumber()
        {
            SetupUINoMaps();

            #region Map Description

            try
            {
                try
                {
                    // When _map is null, as after an import, the map is fetched by _mapId. A
                    // failed lookup, or a null _map when MapDescription is read, lands in the
                    // catch and shows the placeholder text.
                    if (_map == null)
                        _map = EntityBase.Get<Map>(_mapId);
                    txtMapDesc.Text = _map.MapDescription;
                }
                catch
                {
                    txtMapDesc.Text = "This map has been imported and does not exist in your database.";
                }

                //Select Map Id
                foreach (string s in cmbMap.Properties.Items)
                {
                    // Only an exact match with _mapId is selected; with no match the combo keeps
                    // whatever LoadMaps chose.
                    if (s == _mapId)
                    {
                        cmbMap.Text = s;
                        break;
                    }
                }

                // Runs are only loaded when a map ended up selected; otherwise the run combo keeps
                // its previous list.
                if (cmbMap.SelectedIndex != -1)
                {
                    LoadRunNumbers();

                    //Select Run Number
                    try
                    {
                        cmbRun.EditValue = EntityBase.GetByQuery<LogMaster>("from LogMaster where MapId = ? and RunNumber = ?", new List<object> { cmbMap.Text, _runNumber }).First().Id.ToString();
                    }
                    catch { }
                }
            }
            catch { }
            #endregion Map Description
        }

        /// <summary>
        /// Fills cmbRun with every stored run of the map named in cmbMap's text, highest RunNumber
        /// first, and selects that first entry.
        /// </summary>
        private void LoadRunNumbers()
        {
            // A map id containing a single quote has it doubled so the id stays one string literal
            // in the query. Ordering is applied to the rows the query returns.
            var results = EntityBase.GetByQuery<LogMaster>("from LogMaster where MapId = '" + cmbMap.Text.Replace("'", "''") + "'").OrderByDescending(c => c.RunNumber).ToList();

            _runNumbers = new List<KeyValuePair<string, string>>();

            foreach (var logMaster in results)
            {
                // Key is the log Id as a string so BindGrids can rebuild the Guid. Value is "Run "
                // plus the run number, then RunDate as day, short month name, four-digit year and
                // 12-hour clock with AM/PM.
                _runNumbers.Add(new KeyValuePair<string, string>(logMaster.Id.ToString(), $"Run {logMaster.RunNumber} - {logMaster.RunDate:dd MMM yyyy hh:mm tt}"));
            }

            // ValueMember and DisplayMember name the KeyValuePair properties, and the single
            // lookup column shows only the caption.
            cmbRun.Properties.ValueMember = "Key";
            cmbRun.Properties.DisplayMember = "Value";
            cmbRun.Properties.Columns.Clear();
            cmbRun.Properties.Columns.Add(new LookUpColumnInfo("Value") { Caption = "Run Number" });
            cmbRun.Properties.DataSource = _runNumbers;

            //Select first item
            try
            {
                // Selecting the first entry raises cmbRun_EditValueChanged, which clears _log.
                // With no runs, First throws and the combo gets no new value.
                cmbRun.EditValue = results.First().Id.ToString();
            }
            catch { }

            // Display is enabled whether or not any run was found; BindGrids checks the run text
            // before loading.
            btnDisplay.Enabled = true;
        }

        /// <summary>
        /// Lists every distinct MapId in LogMaster and preselects _map's id, or _mapId when no Map
        /// entity is held.
        /// </summary>
        private void LoadMaps()
        {
            cmbMap.Properties.Items.Clear();
            foreach (var mapId in EntityBase.ReturnSQLResults("select distinct MapId from LogMaster"))
            {
                cmbMap.Properties.Items.Add(mapId);
            }

            if (_map != null || _mapId != string.Empty)
            {
                try
                {
                    // Setting EditValue to an id in the list changes the selection and so raises
                    // cmbMap_SelectedIndexChanged. If the assignment throws, the combo is cleared
                    // instead.
                    cmbMap.EditValue = _map != null ? _map.Id : _mapId;
                }
                catch
                {
                    cmbMap.SelectedIndex = -1;
                    return;
                }
            }
            else
            {
                cmbMap.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// A run change invalidates the shown log, so _log is cleared and Export disabled until
        /// Display binds the new run. Empty run text returns early, so clearing the combo leaves
        /// _log and Export as they were.
        /// </summary>
        private void cmbRun_EditValueChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(cmbRun.Text))
            {
                return;
            }

            InitialiseGrids();
            btnExport.Enabled = false;

            _log = null;
        }

        /// <summary>
        /// Choosing a map reloads its description and runs and clears the loaded log. Index -1, as
        /// set when the list is cleared, is ignored.
        /// </summary>
        private void cmbMap_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbMap.SelectedIndex == -1)
            {
                return;
            }

            #region Map Description

            // The previous cursor is saved here and restored after the map lookup and run query.
            var c = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            InitialiseGrids();
            try
            {
                // _map and _mapId are only updated when Get succeeds. If it fails, the placeholder
                // text is shown and _mapId keeps its old value.
                _map = EntityBase.Get<Map>(cmbMap.Text);
                _mapId = cmbMap.Text.Trim();

                txtMapDesc.Text = _map.MapDescription;
            }
            catch
            {
                txtMapDesc.Text = "This map has been imported and does not exist in your database";
            }

            LoadRunNumbers();

            btnDisplay.Enabled = true;
            btnExport.Enabled = false;

            Cursor.Current = c;

            _log = null;

            #endregion Map Description
        }

        private void InitialiseGrids()
        {
        }

        /// <summary>
        /// Loads the selected run's LogMaster and rebuilds every tab. Each Bind pair first rebuilds
        /// its tree, then binds its grid from that tree's focused node.
        /// </summary>
        private void BindGrids()
        {
            if (!string.IsNullOrEmpty(cmbRun.Text))
            {
                // EditValue holds the LogMaster Id string from _runNumbers. A value that is not a
                // Guid string makes the Guid constructor throw.
                _log = EntityBase.Get<LogMaster>(new Guid(cmbRun.EditValue.ToString()));
                // Export is enabled only here and in the third constructor, that is, where a log
                // is being loaded.
                btnExport.Enabled = true;

                BindDocuments();

                BindTasks();

                BindSetup();

                BindData();
            }
        }

        private void BindData()
        {
            BindDataTree();

            BindDataGrid();
        }

        /// <summary>
        /// Two fixed root nodes whose Tags, "Raw" and "Grouped", choose which table BindDataGrid
        /// shows.
        /// </summary>
        private void BindDataTree()
        {
            treeData.Nodes.Clear();

            var n = treeData.AppendNode(new object[] { "Raw Data" }, null);
            n.Tag = "Raw";

            n = treeData.AppendNode(new object[] { "Grouped Data" }, null);
            n.Tag = "Grouped";
        }

        private void BindDataGrid()
        {
            // Reads the focused node's Tag, so a focused node must exist. Any Tag other than "Raw"
            // shows GroupedData.
            groupDataGrid.Text = treeData.FocusedNode.Tag.ToString() == "Raw" ? "Raw Data" : "Grouped Data";
            gridData.DataSource = treeData.FocusedNode.Tag.ToString() == "Raw" ? _log.TableData : _log.GroupedData;
        }

        /// <summary>
        /// AfterFocusNode fires after focus has moved, so FocusedNode already points at the new
        /// node.
        /// </summary>
        private void treeData_AfterFocusNode(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
            BindDataGrid();
        }

        private void BindTasks()
        {
            BindTaskTree();
            BindTasksGrid();
        }

        /// <summary>
        /// Builds up to four groups of map-level tasks: pre, map script, post success and post
        /// failure. Each group node's Tag is its TaskTypes value and each task node's Tag is the
        /// task Id; BindTasksGrid tells them apart by type.
        /// </summary>
        private void BindTaskTree()
        {
            // The Map Tasks tab is hidden when the log has no map tasks at all.
            treeTasks.Nodes.Clear();

            tabTasks.PageVisible = _log.LogMapTasks.Count != 0;

            if (!tabTasks.PageVisible)
            {
                return;
            }

            List<LogMapTask> list;

            #region Pre Tasks

            // Tasks are ordered by Sequence. In Errors mode only unsuccessful ones stay, and a
            // group left with no tasks gets no node.
            list = _log.LogMapTasks.Where(t => t.LogTaskType == TaskBase.TaskTypes.MapPre).OrderBy(t => t.Sequence).ToList();

            if (radioErrors.EditValue == "Errors")
            {
                list = list.Where(t => t.WasSuccessful == false).ToList();
            }

            if (list.Count > 0)
            {
                var preNode = treeTasks.AppendNode(new object[] { "Tasks that run before the map" }, null);
                preNode.Tag = TaskBase.TaskTypes.MapPre;

                // The group flag is green only if every listed task succeeded. For tasks with
                // Sequence 1 (failed) and 2 (succeeded), All mode shows both under a red group;
                // Errors mode lists only task 1.
                var success = true;
                foreach (var ldt in list)
                {
                    var n = treeTasks.AppendNode(new object[] { ldt.TaskName }, preNode);
                    // Image 4 is the green flag and 5 the red one. The same index is used for the
                    // selected state so the flag does not change when the node is focused.
                    n.ImageIndex = ldt.WasSuccessful ? 4 : 5;
                    n.SelectImageIndex = ldt.WasSuccessful ? 4 : 5;
                    n.Tag = ldt.Id;

                    if (!ldt.WasSuccessful)
                    {
                        success = false;
                    }
                }

                preNode.ImageIndex = success ? 4 : 5;
                preNode.SelectImageIndex = success ? 4 : 5;
            }

            #endregion Pre Tasks

            #region Map Script

            // Same steps as the pre tasks, for MapScript tasks shown as map data checks.
            list = _log.LogMapTasks.Where(t => t.LogTaskType == TaskBase.TaskTypes.MapDataCheck).OrderBy(t => t.Sequence).ToList();

            if (radioErrors.EditValue == "Errors")
            {
                list = list.Where(t => t.WasSuccessful == false).ToList();
            }

            if (list.Count > 0)
            {
                var mapScriptNode = treeTasks.AppendNode(new object[] { "Map DataChecks" }, null);
                mapScriptNode.Tag = TaskBase.TaskTypes.MapDataCheck;

                var success = true;
                foreach (var ldt in list)
                {
                    var n = treeTasks.AppendNode(new object[] { ldt.TaskName }, mapScriptNode);
                    n.ImageIndex = ldt.WasSuccessful ? 4 : 5;
                    n.SelectImageIndex = ldt.WasSuccessful ? 4 : 5;
                    n.Tag = ldt.Id;

                    if (!ldt.WasSuccessful)
                    {
                        success = false;
                    }
                }

                mapScriptNode.ImageIndex = success ? 4 : 5;
                mapScriptNode.SelectImageIndex = success ? 4 : 5;
            }

            #endregion Map Scripts

            #region Post Tasks

            // Post success tasks follow the same steps.
            list = _log.LogMapTasks.Where(t => t.LogTaskType == TaskBase.TaskTypes.MapPostSuccess).OrderBy(t => t.Sequence).ToList();

            if (radioErrors.EditValue == "Errors")
            {
                list = list.Where(t => t.WasSuccessful == false).ToList();
            }

            if (list.Count > 0)
            {
                var postSuccessNode = treeTasks.AppendNode(new object[] { "Map Post Success Tasks" }, null);
                postSuccessNode.Tag = TaskBase.TaskTypes.MapPostSuccess;

                var success = true;
                foreach (var ldt in list)
                {
                    var n = treeTasks.AppendNode(new object[] { ldt.TaskName }, postSuccessNode);
                    n.ImageIndex = ldt.WasSuccessful ? 4 : 5;
                    n.SelectImageIndex = ldt.WasSuccessful ? 4 : 5;
                    n.Tag = ldt.Id;

                    if (!ldt.WasSuccessful)
                    {
                        success = false;
                    }
                }

                postSuccessNode.ImageIndex = success ? 4 : 5;
                postSuccessNode.SelectImageIndex = success ? 4 : 5;
            }

            //Error Tasks List
            list = _log.LogMapTasks.Where(t => t.LogTaskType == TaskBase.TaskTypes.MapPostFailure).OrderBy(t => t.Sequence).ToList();

            if (radioErrors.EditValue == "Errors")
            {
                list = list.Where(t => t.WasSuccessful == false).ToList();
            }

            // Failure tasks come last, so the groups always appear in pre, script, success,
            // failure order.
            if (list.Count > 0)
            {
                var postErrorNode = treeTasks.AppendNode(new object[] { "Map Post Failure Tasks" }, null);
                postErrorNode.Tag = TaskBase.TaskTypes.MapPostFailure;

                var success = true;
                foreach (var ldt in list)
                {
                    var n = treeTasks.AppendNode(new object[] { ldt.TaskName }, postErrorNode);
                    n.ImageIndex = ldt.WasSuccessful ? 4 : 5;
                    n.SelectImageIndex = ldt.WasSuccessful ? 4 : 5;
                    n.Tag = ldt.Id;

                    if (!ldt.WasSuccessful)
                    {
                        success = false;
                    }
                }

                postErrorNode.ImageIndex = success ? 4 : 5;
                postErrorNode.SelectImageIndex = success ? 4 : 5;
            }

            #endregion Post Tasks
        }

        /// <summary>
        /// Binds gridTasks for the focused node. A group node lists that group's tasks; a task node
        /// lists the task's detail rows.
        /// </summary>
        private void BindTasksGrid()
        {
            // Returns before touching the grid when nothing usable is focused, so the grid keeps
            // its previous rows and columns.
            if (treeTasks.FocusedNode == null || treeTasks.Selection.Count == 0 || treeTasks.FocusedNode.Tag == null)
            {
                return;
            }

            viewTasks.Columns.Clear();

            if (treeTasks.Selection.Count == 0)
            {
                gridTasks.DataSource = null;

                groupTasksGrid.Text = string.Empty;
                return;
            }

            #region Display Header Data

            // A TaskTypes Tag marks a group node; any other Tag is taken to be a task Id.
            if (treeTasks.FocusedNode.Tag != null && treeTasks.FocusedNode.Tag.GetType() == typeof(TaskBase.TaskTypes))
            {
                groupTasksGrid.Text = EnumDescription((TaskBase.TaskTypes)treeTasks.FocusedNode.Tag);

                // The second OrderBy makes Sequence the main key. LINQ ordering is stable, so
                // tasks with equal Sequence stay in TaskType order.
                List<LogMapTask> l = _log.LogMapTasks.Where(t => t.LogTaskType == (TaskBase.TaskTypes)treeTasks.FocusedNode.Tag).OrderBy(t => t.TaskType).OrderBy(t => t.Sequence).ToList();

                if (radioErrors.EditValue.ToString() == "Errors")
                {
                    l = l.Where(t => t.WasSuccessful == false).ToList();
                }

                gridTasks.DataSource = l;

                InitColumns<LogMapTask>(viewTasks);
            }
            else
            {
                // The Tag is turned back into a Guid through its text. First throws when the log
                // holds no task with that Id.
                var t = _log.LogMapTasks.Where(u => u.Id == new Guid(treeTasks.FocusedNode.Tag.ToString())).First();

                if (t != null)
                {
                    // Detail rows are shown in Sequence order, whatever the radio value.
                    gridTasks.DataSource = t.LogMapTaskDetails.OrderBy(d => d.Sequence).ToList();
                    groupTasksGrid.Text = EnumDescription(t.LogTaskType) + " " + t.TaskName;
                }

                InitColumns<LogMapTaskDetail>(viewTasks);
            }

            #endregion Display Header Data

            InitSuccess(viewTasks);

            viewTasks.OptionsView.ColumnAutoWidth = true;
        }

        private void treeTasks_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            BindTasksGrid();
        }

        private void BindDocuments()
        {
            BindDocumentsTree();
            BindDocumentsGrid();
        }

        /// <summary>
        /// Builds tenant nodes with documents under them, and under each document its detail, task
        /// and map-line nodes. BindDocumentsGrid relies on these depths: tenant at 0, document
        /// (long Tag) at 1, "Details", "DocumentTasks" and "{line}" nodes at 2, task types at 3 and
        /// tasks (Guid Tag) at 4.
        /// </summary>
        private void BindDocumentsTree()
        {
            treeDocuments.Nodes.Clear();

            // In Errors mode only tenants with a failed document row appear. An empty tenant name
            // becomes a node titled "All Tenants", which the grid code maps back to the empty
            // name.
            var tenants = (radioErrors.EditValue.ToString() == "Errors") ? _log.LogDocuments.Where(t => t.WasSuccessful == false).Select(t => t.TenantName).Distinct().ToList() : _log.LogDocuments.Select(t => t.TenantName).Distinct().ToList();
            foreach (var tenant in tenants)
            {
                TreeListNode tenantNode = string.IsNullOrEmpty(tenant) ? treeDocuments.AppendNode(new object[] { "All Tenants" }, null) : treeDocuments.AppendNode(new object[] { tenant }, null);
                // Document numbers are the tenant's distinct LineNumber values, ascending. In
                // Errors mode a document appears if any of its rows failed, including a map-line
                // row.
                List<long> docs = (radioErrors.EditValue.ToString() != "Errors")
                                      ? (_log.LogDocuments.Where(d => d.TenantName == tenant)).OrderBy(d => d.LineNumber)
                                                                                              .Select(d => d.LineNumber)
                                                                                              .Distinct().ToList()
                                      : (_log.LogDocuments.Where(d => d.TenantName == tenant && d.WasSuccessful == false)).OrderBy(d => d.LineNumber)
                                                                                                                          .Select(d => d.LineNumber)
                                                                                                                          .Distinct().ToList();

                var tenantSuccess = true;

                foreach (var document in docs)
                {
                    var docNode = treeDocuments.AppendNode(new object[] { string.Format("Document : {0}", document) }, tenantNode);
                    // The Tag is the document number as a long. This is how the grid recognises a
                    // document node and how child nodes find their document.
                    docNode.Tag = document;

                    TreeListNode taskNode = null;
                    var docSuccess = true;

                    // The document's own row is the one with an empty MapLine; rows with a MapLine
                    // hold per-line results. Without such a row the document node gets no flag and
                    // no detail or task children.
                    LogDocument ld = _log.LogDocuments.Where(d => d.TenantName == tenant && d.LineNumber == document && d.MapLine == "").FirstOrDefault();

                    if (ld != null)
                    {
                        docNode.ImageIndex = ld.WasSuccessful ? 4 : 5;
                        docNode.SelectImageIndex = ld.WasSuccessful ? 4 : 5;



                        // Details are filtered by tenant and by their parent's empty MapLine. The
                        // node only shows whether any listed detail failed.
                        var l = ld.LogDocumentDetails.Where(d => d.TenantName == tenant && d.LogDocument.MapLine == "").ToList();

                        if (radioErrors.EditValue.ToString() == "Errors")
                        {
                            l = l.Where(d => d.WasSuccessful == false).ToList();
                        }

                        if (l.Count > 0)
                        {
                            var detailSuccess = true;

                            foreach (var d in l) if (d.WasSuccessful == false) { detailSuccess = false; break; }

                            var detailNode = treeDocuments.AppendNode(new object[] { "Document Details" }, docNode);
                            detailNode.Tag = "Details";
                            detailNode.ImageIndex = detailSuccess ? 4 : 5;
                            detailNode.SelectImageIndex = detailSuccess ? 4 : 5;
                        }

                        //LogDocumentTasks

                        #region Pre Tasks

                        var ll = ld.LogDocumentTasks.Where(t => t.LogTaskType == TaskBase.TaskTypes.DocumentPre && t.TenantName == tenant)
                                                    .OrderBy(t => t.TaskType)
                                                    .OrderBy(t => t.Sequence).ToList();

                        if (radioErrors.EditValue.ToString() == "Errors")
                        {
                            ll = ll.Where(t => t.WasSuccessful == false).ToList();
                        }

                        // The "Document Tasks" node is created by the first task type that has
                        // tasks and reused by the others, so it exists only when at least one
                        // group has tasks.
                        if (ll.Count > 0)
                        {
                            if (taskNode == null)
                            {
                                taskNode = treeDocuments.AppendNode(new object[] { "Document Tasks" }, docNode);
                            }

                            taskNode.Tag = "DocumentTasks";

                            var titem = treeDocuments.AppendNode(new object[] { "Document Pre Tasks" }, taskNode);
                            titem.Tag = TaskBase.TaskTypes.DocumentPre;

                            var success = true;
                            foreach (var logDocumentTask in ll)
                            {
                                var n = treeDocuments.AppendNode(new object[] { logDocumentTask.TaskName }, titem);
                                n.Tag = logDocumentTask.Id;

                                // A failed task turns its own node, its group and docSuccess red.
                                if (!logDocumentTask.WasSuccessful)
                                {
                                    n.ImageIndex = 5;
                                    n.SelectImageIndex = 5;
                                    success = false;
                                    docSuccess = false;
                                }
                                else
                                {
                                    n.ImageIndex = 4;
                                    n.SelectImageIndex = 4;
                                }
                            }

                            titem.ImageIndex = success ? 4 : 5;
                            titem.SelectImageIndex = success ? 4 : 5;
                        }

                        #endregion Pre Tasks

                        #region Success Tasks

                        // Success tasks use the same ordering and filter as the pre tasks.
                        ll = ld.LogDocumentTasks.Where(t => t.LogTaskType == TaskBase.TaskTypes.DocumentPostSuccess && t.TenantName == tenant).OrderBy(t => t.TaskType).OrderBy(t => t.Sequence).ToList();
                        if (radioErrors.EditValue.ToString() == "Errors")
                        {
                            ll = ll.Where(t => t.WasSuccessful == false).ToList();
                        }

                        if (ll.Count > 0)
                        {
                            if (taskNode == null)
                            {
                                taskNode = treeDocuments.AppendNode(new object[] { "Document Tasks" }, docNode);
                            }

                            taskNode.Tag = "DocumentTasks";

                            var titem = treeDocuments.AppendNode(new object[] { "Document Post Success Tasks" }, taskNode);
                            titem.Tag = TaskBase.TaskTypes.DocumentPostSuccess;

                            var success = true;
                            foreach (var logDocumentTask in ll)
                            {
                                var n = treeDocuments.AppendNode(new object[] { logDocumentTask.TaskName }, titem);
                                n.Tag = logDocumentTask.Id;

                                if (!logDocumentTask.WasSuccessful)
                                {
                                    n.ImageIndex = 5;
                                    n.SelectImageIndex = 5;
                                    success = false;
                                    docSuccess = false;
                                }
                                else
                                {
                                    n.ImageIndex = 4;
                                    n.SelectImageIndex = 4;
                                }
                            }

                            titem.ImageIndex = success ? 4 : 5;
                            titem.SelectImageIndex = success ? 4 : 5;
                        }

                        #endregion Success Tasks

                        #region Error Tasks

                        // Failure tasks use the same ordering and filter.
                        ll = ld.LogDocumentTasks.Where(t => t.LogTaskType == TaskBase.TaskTypes.DocumentPostFailure && t.TenantName == tenant).OrderBy(t => t.TaskType).OrderBy(t => t.Sequence).ToList();

                        if (radioErrors.EditValue.ToString() == "Errors")
                        {
                            ll = ll.Where(t => t.WasSuccessful == false).ToList();
                        }

                        if (ll.Count > 0)
                        {
                            if (taskNode == null)
                            {
                                taskNode = treeDocuments.AppendNode(new object[] { "Document Tasks" }, docNode);
                            }

                            taskNode.Tag = "DocumentTasks";

                            var titem = treeDocuments.AppendNode(new object[] { "Document Post Failure Tasks" }, taskNode);
                            titem.Tag = TaskBase.TaskTypes.DocumentPostFailure;

                            var success = true;
                            foreach (var logDocumentTask in ll)
                            {
                                var n = treeDocuments.AppendNode(new object[] { logDocumentTask.TaskName }, titem);
                                n.Tag = logDocumentTask.Id;

                                if (!logDocumentTask.WasSuccessful)
                                {
                                    n.ImageIndex = 5;
                                    n.SelectImageIndex = 5;
                                    success = false;
                                    docSuccess = false;
                                }
                                else
                                {
                                    n.ImageIndex = 4;
                                    n.SelectImageIndex = 4;
                                }
                            }

                            titem.ImageIndex = success ? 4 : 5;
                            titem.SelectImageIndex = success ? 4 : 5;
                        }

                        // The "Document Tasks" flag follows docSuccess, which any failed task in
                        // the three groups cleared; detail rows do not affect it.
                        if (taskNode != null)
                        {
                            taskNode.ImageIndex = docSuccess ? 4 : 5;
                            taskNode.SelectImageIndex = docSuccess ? 4 : 5;
                        }

                        #endregion Error Tasks

                        #region Map Lines

                        // Each distinct non-empty MapLine of the document becomes a node,
                        // captioned by the matching data table's name. In Errors mode only failed
                        // lines are listed.
                        var lines = (radioErrors.EditValue.ToString() == "Errors")
                                        ? _log.LogDocuments.Where(d => d.TenantName == tenant && d.WasSuccessful == false && d.MapLine != ""
                                                                       && d.LineNumber == document)
                                                           .Select(d => d.MapLine).Distinct()
                                                           .ToList()
                                        : _log.LogDocuments.Where(d => d.TenantName == tenant && d.MapLine != "" && d.LineNumber == document)
                                                           .Select(d => d.MapLine).Distinct()
                                                           .ToList();

                        foreach (var line in lines)
                        {
                            var lineNode = treeDocuments.AppendNode(new object[] { GetLineName(line) }, docNode);
                            // Braces around the MapLine value let BindDocumentsGrid tell map-line
                            // nodes from the "Details" and "DocumentTasks" string Tags.
                            lineNode.Tag = "{" + line + "}";

                            try
                            {
                                // The flag comes from the first row for that line. If none is
                                // found, First throws and the node is left without a flag.
                                LogDocument lineResult =
                                    _log.LogDocuments.Where(d => d.MapLine == line && d.TenantName == tenant && d.LineNumber == document)
                                                     .ToList()
                                                     .First();
                                if (lineResult != null)
                                {
                                    lineNode.ImageIndex = lineResult.WasSuccessful ? 4 : 5;
                                    lineNode.SelectImageIndex = lineResult.WasSuccessful ? 4 : 5;
                                }
                            }
                            catch { }
                        }

                        #endregion Map Lines

                        // The tenant flag turns red only when a document's own row failed;
                        // failures only on map lines or tasks leave it green.
                        if (!ld.WasSuccessful)
                            tenantSuccess = false;
                    }
                }

                tenantNode.ImageIndex = tenantSuccess ? 4 : 5;
                tenantNode.SelectImageIndex = tenantSuccess ? 4 : 5;
            }
        }

        /// <summary>
        /// Binds the documents detail grid, and for map-line nodes the data grid above it. It works
        /// out the tenant and document from the focused node's parent chain.
        /// </summary>
        private void BindDocumentsGrid()
        {
            // Columns are cleared first, so a branch that throws leaves the grid without columns.
            // Every exception in the method is swallowed by the outer catch.
            viewDocDetail.Columns.Clear();

            try
            {
                if (treeDocuments.Selection.Count == 0)
                {
                    return;
                }

                #region Document, Tenant Node

                // A node without a parent is a tenant node. It lists that tenant's document rows,
                // those with an empty MapLine, by document number.
                if (treeDocuments.FocusedNode.ParentNode == null)
                {
                    var tenant = treeDocuments.FocusedNode.GetDisplayText(0);
                    if (tenant == "All Tenants")
                    {
                        // The text "All Tenants" stands for the empty tenant name, the same
                        // mapping every branch below repeats.
                        tenant = "";
                    }

                    List<LogDocument> docs = _log.LogDocuments.Where(d => d.TenantName == tenant && d.MapLine == "").OrderBy(d => d.LineNumber).ToList();

                    if (radioErrors.EditValue.ToString() == "Errors")
                    {
                        docs = docs.Where(d => d.WasSuccessful == false).ToList();
                    }

                    gridDocDetail.DataSource = docs;

                    InitColumns<LogDocument>(viewDocDetail);
                    try
                    {
                        // TenantName is hidden because every listed row has the same tenant; the
                        // catch covers a row type without that column.
                        viewDocDetail.Columns["TenantName"].Visible = false;
                    }
                    catch { }

                    InitSuccess(viewDocDetail);

                    groupDocDetail.Text = "Documents for " + treeDocuments.FocusedNode.GetDisplayText(0);
                    // Auto width is off only for the tenant list; every other branch turns it on.
                    viewDocDetail.OptionsView.ColumnAutoWidth = false;

                    // Hides the raw data pane; only the map-line branch shows it.
                    ClearDocumentData();
                }

                #endregion Document, Tenant Node

                #region Document Line

                else if (treeDocuments.FocusedNode.Tag.GetType() == typeof(long))
                {
                    // A long Tag marks a document node. Its parent is the tenant, and the grid
                    // shows the document row's detail lines by Sequence.
                    long document = (long)treeDocuments.FocusedNode.Tag;
                    var tenant = treeDocuments.FocusedNode.ParentNode.GetDisplayText(0);
                    if (tenant == "All Tenants")
                    {
                        tenant = "";
                    }

                    // First throws when the document has no row with an empty MapLine, and the
                    // outer catch then ends the method.
                    LogDocument d = _log.LogDocuments.Where(l => l.MapLine == "" && l.TenantName == tenant && l.LineNumber == document).First();

                    if (d != null)
                    {
                        // Errors mode keeps only failed detail rows; either way rows are in
                        // Sequence order.
                        var docDetails = (radioErrors.EditValue.ToString() == "Errors") ? d.LogDocumentDetails.Where(_ => _.WasSuccessful == false).OrderBy(_ => _.Sequence).ToList() : d.LogDocumentDetails.OrderBy(_ => _.Sequence).ToList();

                        gridDocDetail.DataSource = docDetails;
                        groupDocDetail.Text = "Document details for document " + document;

                        InitColumns<LogDocumentDetail>(viewDocDetail);

                        try
                        {
                            viewDocDetail.Columns["TenantName"].Visible = false;
                        }
                        catch { }

                        InitSuccess(viewDocDetail);

                        viewDocDetail.OptionsView.ColumnAutoWidth = true;
                    }
                    ClearDocumentData();
                }

                #endregion Document Line

                #region Document Line Details

                else if (treeDocuments.FocusedNode.Tag.ToString() == "Details")
                {
                    // The "Details" node sits under the document node, so the document is its
                    // parent's Tag and the tenant is its grandparent. It shows the same detail
                    // rows as the document node.
                    long document = (long)treeDocuments.FocusedNode.ParentNode.Tag;

                    var tenant = treeDocuments.FocusedNode.ParentNode.ParentNode.GetDisplayText(0);
                    if (tenant == "All Tenants")
                    {
                        tenant = "";
                    }

                    LogDocument d = _log.LogDocuments.Where(l => l.MapLine == "" && l.TenantName == tenant && l.LineNumber == document).First();

                    if (d != null)
                    {
                        var docDetails = (radioErrors.EditValue.ToString() == "Errors") ? d.LogDocumentDetails.Where(_ => _.WasSuccessful == false).OrderBy(_ => _.Sequence).ToList() : d.LogDocumentDetails.OrderBy(_ => _.Sequence).ToList();

                        gridDocDetail.DataSource = docDetails;
                        groupDocDetail.Text = "Document details for document " + document;

                        InitColumns<LogDocumentDetail>(viewDocDetail);

                        try
                        {
                            viewDocDetail.Columns["TenantName"].Visible = false;
                        }
                        catch { }

                        viewDocDetail.OptionsView.ColumnAutoWidth = true;

                        InitSuccess(viewDocDetail);
                    }
                    ClearDocumentData();
                }

                #endregion Document Line Details

                #region Document Tasks

                else if (treeDocuments.FocusedNode.Tag.ToString() == "DocumentTasks")
                {
                    // The "Document Tasks" node lists all of the document's tasks across the three
                    // types.
                    var tenant = treeDocuments.FocusedNode.ParentNode.ParentNode.GetDisplayText(0);
                    if (tenant == "All Tenants")
                    {
                        tenant = "";
                    }

                    long document = (long)treeDocuments.FocusedNode.ParentNode.Tag;

                    LogDocument d = _log.LogDocuments.Where(l => l.MapLine == "" && l.TenantName == tenant && l.LineNumber == document).First();

                    if (d != null)
                    {
                        // The second OrderBy makes LogTaskType the main key, with Sequence order
                        // kept inside each type.
                        List<LogDocumentTask> l = d.LogDocumentTasks.OrderBy(t => t.Sequence).OrderBy(t => t.LogTaskType).ToList();

                        if (radioErrors.EditValue.ToString() == "Errors")
                        {
                            l = l.Where(t => t.WasSuccessful == false).ToList();
                        }

                        gridDocDetail.DataSource = l;

                        InitColumns<LogDocumentTask>(viewDocDetail);

                        groupDocDetail.Text = "Document Tasks";

                        InitSuccess(viewDocDetail);

                        viewDocDetail.OptionsView.ColumnAutoWidth = true;
                    }
                    ClearDocumentData();
                }

                #endregion Document Tasks

                #region Document Task Type

                else if (treeDocuments.FocusedNode.Tag.GetType() == typeof(TaskBase.TaskTypes))
                {
                    // A TaskTypes Tag marks a task-type node three levels below the tenant, so the
                    // document is its grandparent's Tag.
                    var tenant = treeDocuments.FocusedNode.ParentNode.ParentNode.ParentNode.GetDisplayText(0);
                    if (tenant == "All Tenants")
                    {
                        tenant = "";
                    }

                    long document = (long)treeDocuments.FocusedNode.ParentNode.ParentNode.Tag;

                    LogDocument d = _log.LogDocuments.Where(l => l.MapLine == "" && l.TenantName == tenant && l.LineNumber == document).First();

                    if (d != null)
                    {
                        //Pre Tasks
                        if ((TaskBase.TaskTypes)treeDocuments.FocusedNode.Tag == TaskBase.TaskTypes.DocumentPre)
                        {
                            // Only the focused type's tasks are listed, by Sequence with TaskType
                            // on ties. The three branches differ only in the header text.
                            var l = d.LogDocumentTasks.Where(t => t.LogTaskType == (TaskBase.TaskTypes)treeDocuments.FocusedNode.Tag).OrderBy(t => t.TaskType).OrderBy(t => t.Sequence).ToList();
                            if (radioErrors.EditValue.ToString() == "Errors")
                            {
                                l = l.Where(t => t.WasSuccessful == false).ToList();
                            }
                            gridDocDetail.DataSource = l;

                            InitColumns<LogDocumentTask>(viewDocDetail);

                            groupDocDetail.Text = "Tasks that ran before document " + document;
                        }

                        //Success Tasks
                        else if ((TaskBase.TaskTypes)treeDocuments.FocusedNode.Tag == TaskBase.TaskTypes.DocumentPostSuccess)
                        {

                            var l = d.LogDocumentTasks.Where(t => t.LogTaskType == (TaskBase.TaskTypes)treeDocuments.FocusedNode.Tag).OrderBy(t => t.TaskType).OrderBy(t => t.Sequence).ToList();
                            if (radioErrors.EditValue.ToString() == "Errors")
                            {
                                l = l.Where(t => t.WasSuccessful == false).ToList();
                            }
                            gridDocDetail.DataSource = l;

                            InitColumns<LogDocumentTask>(viewDocDetail);

                            groupDocDetail.Text = "Tasks that ran after document " + document + " succeeded";
                        }

                        //Failure Tasks
                        else if ((TaskBase.TaskTypes)treeDocuments.FocusedNode.Tag == TaskBase.TaskTypes.DocumentPostFailure)
                        {
                            var l = d.LogDocumentTasks.Where(t => t.LogTaskType == (TaskBase.TaskTypes)treeDocuments.FocusedNode.Tag).OrderBy(t => t.TaskType).OrderBy(t => t.Sequence).ToList();
                            if (radioErrors.EditValue.ToString() == "Errors")
                            {
                                l = l.Where(t => t.WasSuccessful == false).ToList();
                            }
                            gridDocDetail.DataSource = l;

                            InitColumns<LogDocumentTask>(viewDocDetail);

                            groupDocDetail.Text = "Tasks that ran after document " + document + " failed";
                        }
                        InitSuccess(viewDocDetail);
                        viewDocDetail.OptionsView.ColumnAutoWidth = true;
                    }
                    ClearDocumentData();
                }

                #endregion Document Task Type

                #region Document Task

                else if (treeDocuments.FocusedNode.Tag.GetType() == typeof(Guid))
                {
                    // A Guid Tag marks a single task node four levels below the tenant. The task
                    // is found by Id among the document's tasks and its detail rows are listed by
                    // Sequence.
                    var tenant = treeDocuments.FocusedNode.ParentNode.ParentNode.ParentNode.ParentNode.GetDisplayText(0);

                    if (tenant == "All Tenants")
                    {
                        tenant = "";
                    }

                    long document = (long)treeDocuments.FocusedNode.ParentNode.ParentNode.ParentNode.Tag;

                    LogDocument d = _log.LogDocuments.Where(l => l.MapLine == "" && l.TenantName == tenant && l.LineNumber == document).First();

                    if (d != null)
                    {
                        // First throws when the document holds no task with this Id.
                        LogDocumentTask t = d.LogDocumentTasks.Where(l => l.Id == (Guid)treeDocuments.FocusedNode.Tag).First();

                        if (t != null)
                        {
                            gridDocDetail.DataSource = (radioErrors.EditValue.ToString() == "Errors") ? t.LogDocumentTaskDetails.Where(_ => _.WasSuccessful == false).OrderBy(_ => _.Sequence).ToList() : t.LogDocumentTaskDetails.OrderBy(_ => _.Sequence).ToList();
                            groupDocDetail.Text = t.TaskName + " - Document " + document;

                            InitColumns<LogDocumentTaskDetail>(viewDocDetail);
                        }

                        InitSuccess(viewDocDetail);
                        viewDocDetail.OptionsView.ColumnAutoWidth = true;

                    }
                    ClearDocumentData();
                }

                #endregion Document Task

                #region Mapping Details

                else if (treeDocuments.FocusedNode.Tag.ToString().StartsWith("{") && treeDocuments.FocusedNode.Tag.ToString().EndsWith("}"))
                {
                    // A Tag wrapped in braces marks a map-line node directly under the document.
                    // The lower grid shows that line's LogDocumentDetails.
                    long document = (long)treeDocuments.FocusedNode.ParentNode.Tag;

                    var tenant = treeDocuments.FocusedNode.ParentNode.ParentNode.GetDisplayText(0);
                    if (tenant == "All Tenants")
                    {
                        tenant = "";
                    }

                    try
                    {
                        // Rows are matched by wrapping their MapLine in braces and comparing with
                        // the Tag, the reverse of how BindDocumentsTree built it.
                        LogDocument ld = _log.LogDocuments.Where(d => d.TenantName == tenant && d.LineNumber == document && ("{" + d.MapLine + "}" == treeDocuments.FocusedNode.Tag.ToString())).First();

                        if (ld != null)
                        {
                            // Detail rows for the line follow the same Errors filter and Sequence
                            // order as the other detail branches.
                            gridDocDetail.DataSource = (radioErrors.EditValue.ToString() == "Errors") ? ld.LogDocumentDetails.Where(_ => _.WasSuccessful == false).OrderBy(_ => _.Sequence).ToList() : ld.LogDocumentDetails.OrderBy(_ => _.Sequence).ToList();

                            InitColumns<LogDocumentDetail>(viewDocDetail);

                            groupDocDetail.Text = "Mapping details for " + treeDocuments.FocusedNode.GetDisplayText(0);

                            InitSuccess(viewDocDetail);

                            viewDocDetail.OptionsView.ColumnAutoWidth = true;
                        }
                        else
                        {
                            groupDocDetail.Text = "No details for document line : " + treeDocuments.FocusedNode.GetDisplayText(0);
                        }
                    }
                    catch
                    {
                        groupDocDetail.Text = "No details for document line : " + treeDocuments.FocusedNode.GetDisplayText(0);
                    }

                    try
                    {
                        //Get Data
                        var lineResult = _log.LogDocuments.Where(d => d.TenantName == tenant && d.LineNumber == document && ("{" + d.MapLine + "}" == treeDocuments.FocusedNode.Tag.ToString())).First();
                        if (lineResult != null)
                        {
                            // The data table is matched by tenant and MapLine only, not by
                            // document, so one table serves every document of the line; the row
                            // filter below narrows it.
                            LogDataTable dt = _log.DataTables.Where(t => t.TenantName == tenant && "{" + t.MapLine + "}" == treeDocuments.FocusedNode.Tag.ToString()).First();
                            if (dt != null)
                            {
                                // Binding through a BindingSource allows a row filter on the
                                // stored DataTable.
                                var bindingSource = new BindingSource(dt.TableData.DataSet, dt.TableData.TableName);
                                // The filter keeps rows whose E1ROW equals the document number;
                                // for document 12 it reads "E1ROW = 12".
                                bindingSource.Filter = string.Format("E1ROW = {0}", document);


                                gridDocData.DataSource = bindingSource;
                                // The untyped InitColumns keeps the table's own columns, hides
                                // E1ROW and makes the rest read-only.
                                InitColumns(viewDocData);

                                groupDocData.Text = "Data for document mapping : " + treeDocuments.FocusedNode.GetDisplayText(0);
                                ShowDocumentData();
                            }

                        }
                        else
                        {
                            ClearDocumentData();
                            groupDocData.Text = "No data for document mapping : " + treeDocuments.FocusedNode.GetDisplayText(0);
                        }
                    }
                    catch
                    {
                        // Any failure, such as no data table for the line, hides the data pane and
                        // says so in its caption.
                        ClearDocumentData();
                        groupDocData.Text = "No data for document mapping : " + treeDocuments.FocusedNode.GetDisplayText(0);
                    }
                }

                #endregion Mapping Details
            }
            catch { }
        }

        /// <summary>
        /// Collapses the document split to its second panel, the detail grid. It unbinds the data
        /// grid so old rows are not shown when the pane reappears.
        /// </summary>
        private void ClearDocumentData()
        {
            splitContainerControl2.PanelVisibility = SplitPanelVisibility.Panel2;
            viewDocData.Columns.Clear();
            gridDocData.DataSource = null;
        }

        /// <summary>
        /// Shows both panels, the data grid above the detail grid.
        /// </summary>
        private void ShowDocumentData()
        {
            splitContainerControl2.PanelVisibility = SplitPanelVisibility.Both;
        }

        private void treeDocuments_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            BindDocumentsGrid();
        }

        private void BindSetup()
        {
            BindSetupTree();
            BindSetupGrid();
        }

        /// <summary>
        /// Builds a three-level tree. A "Map Setup" root has a null Tag, tenant nodes are tagged
        /// with the tenant name (empty for "All Tenants"), and detail-type nodes are tagged with
        /// their LogMapDetailType.
        /// </summary>
        private void BindSetupTree()
        {
            treeSetup.Nodes.Clear();
            var all = treeSetup.AppendNode(new object[] { "Map Setup" }, null);

            all.Tag = null;

            //Get Tenants
            var tenants = (radioErrors.EditValue.ToString() == "Errors") ? _log.LogMapDetails.Where(t => t.WasSuccessful == false).Select(t => t.TenantName).Distinct().ToList() : _log.LogMapDetails.Select(t => t.TenantName).Distinct().ToList();

            // overallSuccess, tenantSuccess and each type's success turn false together on a
            // failed detail, so flags roll up from type to tenant to root.
            var overallSuccess = true;

            //Get Lines
            foreach (var tenant in tenants)
            {
                TreeListNode parentNode;

                if (string.IsNullOrEmpty(tenant))
                {
                    parentNode = treeSetup.AppendNode(new object[] { "All Tenants" }, all);
                    parentNode.Tag = "";
                }
                else
                {
                    parentNode = treeSetup.AppendNode(new object[] { tenant }, all);
                    parentNode.Tag = tenant;
                }

                //Get DetailTypes
                List<LogMapDetailType> detailtypes = (radioErrors.EditValue.ToString() == "Errors") ? _log.LogMapDetails.Where(d => d.TenantName == tenant && d.WasSuccessful == false)
                                                                                                                        .OrderBy(d => d.DetailType).Select(d => d.DetailType).Distinct().ToList()
                                                         : _log.LogMapDetails.Where(d => d.TenantName == tenant).OrderBy(d => d.DetailType).Select(d => d.DetailType).Distinct().ToList();

                var tenantSuccess = true;

                // Each detail type is listed once, ordered by its enum value and captioned by
                // EnumDescription.
                foreach (var det in detailtypes)
                {
                    var detailNode = treeSetup.AppendNode(new object[] { EnumDescription(det) }, parentNode);
                    detailNode.Tag = det;

                    //Get Details
                    try
                    {
                        var list = _log.LogMapDetails.Where(d => d.TenantName == tenant && d.DetailType == det).ToList();

                        if (radioErrors.EditValue.ToString() == "Errors")
                        {
                            list = list.Where(d => d.WasSuccessful == false).ToList();
                        }

                        var success = true;

                        foreach (var item in list)
                        {
                            if (!item.WasSuccessful)
                            {
                                success = false;
                                tenantSuccess = false;
                                overallSuccess = false;
                                // The loop stops at the first failure because one failed detail
                                // already decides all three flags.
                                break;
                            }
                        }

                        detailNode.ImageIndex = success ? 4 : 5;
                        detailNode.SelectImageIndex = success ? 4 : 5;
                    }

                    catch { }
                }

                if (parentNode.Nodes.Count > 0)
                {
                    parentNode.ImageIndex = tenantSuccess ? 4 : 5;
                    parentNode.SelectImageIndex = tenantSuccess ? 4 : 5;
                }
            }

            // The root only gets a flag when it has tenants; in Errors mode a run without failures
            // gives a bare root node.
            if (all.Nodes.Count > 0)
            {
                all.ImageIndex = overallSuccess ? 4 : 5;
                all.SelectImageIndex = overallSuccess ? 4 : 5;
                treeSetup.Nodes.Add(all);
            }
        }

        /// <summary>
        /// Binds the setup grid from the focused node. The root lists every detail, a detail-type
        /// node lists that tenant's details of that type, and a tenant node lists all of that
        /// tenant's details.
        /// </summary>
        private void BindSetupGrid()
        {
            viewSetup.Columns.Clear();

            try
            {
                if (treeSetup.Selection.Count == 0)
                {
                    return;
                }

                // All Node
                if (treeSetup.FocusedNode.Tag == null)
                {
                    groupSetup.Text = "All Tenants - Map Setup Detail";
                    // DetailType becomes the main key because it is ordered last; equal types keep
                    // their Sequence order.
                    var l = _log.LogMapDetails.OrderBy(d => d.Sequence).OrderBy(d => d.DetailType).ToList();
                    if (radioErrors.EditValue.ToString() == "Errors")
                    {
                        l = l.Where(d => d.WasSuccessful == false).ToList();
                    }

                    gridSetup.DataSource = l;

                    InitColumns<LogMapDetail>(viewSetup);
                }

                //Mapping Detal type node
                else if (treeSetup.FocusedNode.Tag.GetType() == typeof(LogMapDetailType))
                {
                    // The tenant comes from the parent node's text. The caption is built before
                    // "All Tenants" is mapped back to the empty name.
                    var parent = treeSetup.FocusedNode.ParentNode.GetDisplayText(0);

                    groupSetup.Text = parent + " - " + EnumDescription((LogMapDetailType)treeSetup.FocusedNode.Tag);

                    if (parent == "All Tenants")
                    {
                        parent = "";
                    }

                    var l = _log.LogMapDetails.Where(d => d.TenantName == parent && d.DetailType == (LogMapDetailType)treeSetup.FocusedNode.Tag).OrderBy(d => d.Sequence).ToList();
                    if (radioErrors.EditValue.ToString() == "Errors")
                    {
                        l = l.Where(d => d.WasSuccessful == false).ToList();
                    }

                    gridSetup.DataSource = l;

                    InitColumns<LogMapDetail>(viewSetup);

                    try
                    {
                        viewSetup.Columns["TenantName"].Visible = false;
                    }
                    catch
                    { }
                }

                //Tenant Name Node
                else if (treeSetup.FocusedNode.Tag == string.Empty)
                {
                    // Tenant nodes, whether tagged with the empty name here or with a tenant name
                    // in the else branch below, are handled alike: filtered by the node's own
                    // text.
                    var parent = treeSetup.FocusedNode.GetDisplayText(0);

                    groupSetup.Text = parent + " - Map Setup Detail";

                    if (parent == "All Tenants")
                    {
                        parent = "";
                    }

                    var l = _log.LogMapDetails.Where(d => d.TenantName == parent).OrderBy(d => d.Sequence).ToList();
                    if (radioErrors.EditValue.ToString() == "Errors")
                    {
                        l = l.Where(d => d.WasSuccessful == false).ToList();
                    }

                    gridSetup.DataSource = l;

                    InitColumns<LogMapDetail>(viewSetup);
                    try
                    {
                        viewSetup.Columns["TenantName"].Visible = false;
                    }
                    catch
                    { }
                }
                else
                {
                    var parent = treeSetup.FocusedNode.GetDisplayText(0);

                    groupSetup.Text = parent + " - Map Setup Detail";
                    if (parent == "All Tenants")
                    {
                        parent = "";
                    }

                    var l = _log.LogMapDetails.Where(d => d.TenantName == parent).OrderBy(d => d.Sequence).ToList();
                    if (radioErrors.EditValue.ToString() == "Errors")
                    {
                        l = l.Where(d => d.WasSuccessful == false).ToList();
                    }

                    gridSetup.DataSource = l;

                    InitColumns<LogMapDetail>(viewSetup);

                    try
                    {
                        viewSetup.Columns["TenantName"].Visible = false;
                    }
                    catch { }
                }

                InitSuccess(viewSetup);
            }
            catch { }


            // Auto width is turned on even when the method returned early or failed.
            viewSetup.OptionsView.ColumnAutoWidth = true;
        }

        private void treeSetup_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            BindSetupGrid();
        }

        /// <summary>
        /// Gives the DescriptionAttribute text of an enum member, or the member name when it has
        /// none. A value that matches no single member, such as a combination of flags, also falls
        /// back to ToString.
        /// </summary>
        private string EnumDescription(Enum en)
        {
            MemberInfo[] memberInfo = en.GetType().GetMember(en.ToString());

            if (memberInfo != null && memberInfo.Length > 0)
            {
                var attrs = memberInfo[0].GetCustomAttributes(typeof(DescriptionAttribute), false);

                if (attrs != null && attrs.Length > 0)
                {
                    return ((DescriptionAttribute)attrs[0]).Description;
                }
            }

            return en.ToString();
        }

        /// <summary>
        /// Returns the linename mapping to a maplineId
        /// </summary>
        /// <param name="mapLine"></param>
        /// <returns></returns>
        private string GetLineName(string mapLine)
        {
            // Stays empty when no MapLine-type data table matches, and the tree node for that line
            // then has an empty caption.
            var sLineName = string.Empty;

            foreach (var dt in _log.DataTables)
            {
                // The first matching table wins.
                if (dt.TableType == LogDataTableType.Mapped && dt.MapLine == mapLine)
                {
                    sLineName = dt.TableName;
                    break;
                }
            }

            return sLineName;
        }

        /// <summary>
        /// Used for data-table grids whose columns come from the bound table. It hides E1ROW when
        /// present and makes every column read-only.
        /// </summary>
        private void InitColumns(GridView view)
        {
            try
            {
                // A missing E1ROW column makes this line throw, which the catch ignores.
                view.Columns["E1ROW"].Visible = false;
            }
            catch { }

            foreach (GridColumn c in view.Columns)
            {
                c.OptionsColumn.AllowEdit = false;
            }
        }

        /// <summary>
        /// Replaces the view's columns with one per public property of T that carries a
        /// LogColumnAttribute. It groups by the columns whose attribute sets GroupColumn.
        /// </summary>
        private void InitColumns<T>(GridView view)
        {
            view.Columns.Clear();
            view.GroupSummary.Clear();

            // Properties come in the order reflection returns them, which sets both the column
            // order and the group order.
            var objProps = (from PropertyInfo objInfo in typeof(T).GetProperties() select objInfo).ToList();

            List<GridColumnSortInfo> groupCols = null;

            // i counts only properties that carry the attribute, so VisibleIndex has no gaps from
            // skipped properties. ShowInGrid can still hide a column after its index is set.
            var i = 0;

            foreach (PropertyInfo propertyInfo in objProps)
            {
                object[] attrs = propertyInfo.GetCustomAttributes(typeof(LogColumnAttribute), true);
                if (attrs != null)
                {
                    LogColumnAttribute attrib = null;
                    foreach (Attribute attr in attrs)
                    {
                        if (attr is LogColumnAttribute)
                        {
                            attrib = attr as LogColumnAttribute;

                            try
                            {
                                // FieldName matches the property name so the grid binds the column
                                // to that property of the listed rows.
                                var col = new GridColumn { FieldName = propertyInfo.Name, VisibleIndex = i, Name = propertyInfo.Name, };

                                if (attrib != null)
                                {
                                    col.Visible = attrib.ShowInGrid;
                                    col.Caption = attrib.FriendlyName;
                                }

                                col.OptionsColumn.AllowEdit = false;
                                col.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
                                view.Columns.Add(col);

                                if (attrib != null && attrib.GroupColumn)
                                {
                                    if (groupCols == null)
                                    {
                                        groupCols = new List<GridColumnSortInfo>();
                                    }

                                    // Each GroupColumn property adds an ascending entry. For two
                                    // such properties A then B, rows group by A and then by B
                                    // within it.
                                    groupCols.Add(new GridColumnSortInfo(col, DevExpress.Data.ColumnSortOrder.Ascending));
                                }
                            }
                            catch (Exception)
                            { }

                            i += 1;

                            // Only the first LogColumnAttribute of a property is used.
                            break;
                        }
                    }
                }
            }

            if (groupCols != null)
            {
                // Passing the list's own count as the group count makes every entry a grouping
                // column, not just a sort.
                view.SortInfo.ClearAndAddRange(groupCols.ToArray(), groupCols.Count);
            }
            else
            {
                // Without group columns, all sorting is cleared so a previous row type's grouping
                // does not carry over.
                view.SortInfo.Clear();
            }
        }

        private void InitSuccess(GridView view)
        {
        }

        #endregion Private Methods

        #region Windows Form Designer generated code

        /// <summary>
        /// Creates the bars, combos, trees and grids and wires the button, combo, tree focus and
        /// form load handlers. The tab control and Export start disabled, and the radio group
        /// starts on "Errors".
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(FormViewLog));
            barManager1 = new BarManager();
            bar1 = new Bar();
            btnOK = new BarButtonItem();
            btnDisplay = new BarButtonItem();
            btnExport = new BarButtonItem();
            btnImport = new BarButtonItem();
            barDockControlTop = new BarDockControl();
            barDockControlBottom = new BarDockControl();
            barDockControlLeft = new BarDockControl();
            barDockControlRight = new BarDockControl();
            imageCollection1 = new ImageCollection();
            label2 = new ScLabel();
            label1 = new ScLabel();
            cmbMap = new ComboBoxEdit();
            tabControl = new DevExpress.XtraTab.XtraTabControl();
            tabDocuments = new DevExpress.XtraTab.XtraTabPage();
            splitContainerControl1 = new SplitContainerControl();
            groupControl1 = new GroupControl();
            treeDocuments = new DevExpress.XtraTreeList.TreeList();
            treeListColumn1 = new TreeListColumn();
            splitContainerControl2 = new SplitContainerControl();
            groupDocData = new GroupControl();
            gridDocData = new DevExpress.XtraGrid.GridControl();
            viewDocData = new GridView();
            groupDocDetail = new GroupControl();
            gridDocDetail = new DevExpress.XtraGrid.GridControl();
            viewDocDetail = new GridView();
            tabTasks = new DevExpress.XtraTab.XtraTabPage();
            splitContainerControl3 = new SplitContainerControl();
            groupControl4 = new GroupControl();
            treeTasks = new DevExpress.XtraTreeList.TreeList();
            treeListColumn4 = new TreeListColumn();
            groupTasksGrid = new GroupControl();
            gridTasks = new DevExpress.XtraGrid.GridControl();
            viewTasks = new GridView();
            tabSetup = new DevExpress.XtraTab.XtraTabPage();
            splitContainerControl4 = new SplitContainerControl();
            groupControl6 = new GroupControl();
            treeSetup = new DevExpress.XtraTreeList.TreeList();
            treeListColumn3 = new TreeListColumn();
            groupSetup = new GroupControl();
            gridSetup = new DevExpress.XtraGrid.GridControl();
            viewSetup = new GridView();
            tabData = new DevExpress.XtraTab.XtraTabPage();
            splitContainerControl5 = new SplitContainerControl();
            groupControl8 = new GroupControl();
            treeData = new DevExpress.XtraTreeList.TreeList();
            treeListColumn2 = new TreeListColumn();
            groupDataGrid = new GroupControl();
            gridData = new DevExpress.XtraGrid.GridControl();
            viewData = new GridView();
            radioErrors = new RadioGroup();
            cmbRun = new LookUpEdit();
            txtMapDesc = new TextEdit();
            tableLayoutPanel1 = new TableLayoutPanel();
            ((ISupportInitialize)barManager1).BeginInit();
            ((ISupportInitialize)imageCollection1).BeginInit();
            ((ISupportInitialize)cmbMap.Properties).BeginInit();
            ((ISupportInitialize)tabControl).BeginInit();
            tabControl.SuspendLayout();
            tabDocuments.SuspendLayout();
            ((ISupportInitialize)splitContainerControl1).BeginInit();
            splitContainerControl1.SuspendLayout();
            ((ISupportInitialize)groupControl1).BeginInit();
            groupControl1.SuspendLayout();
            ((ISupportInitialize)treeDocuments).BeginInit();
            ((ISupportInitialize)splitContainerControl2).BeginInit();
            splitContainerControl2.SuspendLayout();
            ((ISupportInitialize)groupDocData).BeginInit();
            groupDocData.SuspendLayout();
            ((ISupportInitialize)gridDocData).BeginInit();
            ((ISupportInitialize)viewDocData).BeginInit();
            ((ISupportInitialize)groupDocDetail).BeginInit();
            groupDocDetail.SuspendLayout();
            ((ISupportInitialize)gridDocDetail).BeginInit();
            ((ISupportInitialize)viewDocDetail).BeginInit();
            tabTasks.SuspendLayout();
            ((ISupportInitialize)splitContainerControl3).BeginInit();
            splitContainerControl3.SuspendLayout();
            ((ISupportInitialize)groupControl4).BeginInit();
            groupControl4.SuspendLayout();
            ((ISupportInitialize)treeTasks).BeginInit();
            ((ISupportInitialize)groupTasksGrid).BeginInit();
            groupTasksGrid.SuspendLayout();
            ((ISupportInitialize)gridTasks).BeginInit();
            ((ISupportInitialize)viewTasks).BeginInit();
            tabSetup.SuspendLayout();
            ((ISupportInitialize)splitContainerControl4).BeginInit();
            splitContainerControl4.SuspendLayout();
            ((ISupportInitialize)groupControl6).BeginInit();
            groupControl6.SuspendLayout();
            ((ISupportInitialize)treeSetup).BeginInit();
            ((ISupportInitialize)groupSetup).BeginInit();
            groupSetup.SuspendLayout();
            ((ISupportInitialize)gridSetup).BeginInit();
            ((ISupportInitialize)viewSetup).BeginInit();
            tabData.SuspendLayout();
            ((ISupportInitialize)splitContainerControl5).BeginInit();
            splitContainerControl5.SuspendLayout();
            ((ISupportInitialize)groupControl8).BeginInit();
            groupControl8.SuspendLayout();
            ((ISupportInitialize)treeData).BeginInit();
            ((ISupportInitialize)groupDataGrid).BeginInit();
            groupDataGrid.SuspendLayout();
            ((ISupportInitialize)gridData).BeginInit();
            ((ISupportInitialize)viewData).BeginInit();
            ((ISupportInitialize)radioErrors.Properties).BeginInit();
            ((ISupportInitialize)cmbRun.Properties).BeginInit();
            ((ISupportInitialize)txtMapDesc.Properties).BeginInit();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // barManager1
            // 
            barManager1.AllowCustomization = false;
            barManager1.AllowShowToolbarsPopup = false;
            barManager1.Bars.AddRange(new Bar[] { bar1 });
            barManager1.DockControls.Add(barDockControlTop);
            barManager1.DockControls.Add(barDockControlBottom);
            barManager1.DockControls.Add(barDockControlLeft);
            barManager1.DockControls.Add(barDockControlRight);
            barManager1.Form = this;
            barManager1.Images = imageCollection1;
            barManager1.Items.AddRange(new BarItem[] { btnOK, btnDisplay, btnExport, btnImport });
            barManager1.MaxItemId = 4;
            // 
            // bar1
            // 
            bar1.BarName = "Tools";
            bar1.DockCol = 0;
            bar1.DockRow = 0;
            bar1.DockStyle = BarDockStyle.Top;
            bar1.LinksPersistInfo.AddRange(new LinkPersistInfo[]
            {
                new LinkPersistInfo(btnOK),
                new LinkPersistInfo(btnDisplay, true),
                new LinkPersistInfo(btnExport, true),
                new LinkPersistInfo(btnImport, true)
            });
            bar1.OptionsBar.AllowQuickCustomization = false;
            bar1.OptionsBar.DrawDragBorder = false;
            bar1.OptionsBar.RotateWhenVertical = false;
            bar1.OptionsBar.UseWholeRow = true;
            bar1.Text = "Tools";
            // 
            // btnOK
            // 
            btnOK.Caption = "OK";
            btnOK.Id = 0;
            btnOK.ImageIndex = 0;
            btnOK.Name = "btnOK";
            btnOK.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            btnOK.ItemClick += new ItemClickEventHandler(btnOK_ItemClick);
            // 
            // btnDisplay
            // 
            btnDisplay.Caption = "Display";
            btnDisplay.Id = 1;
            btnDisplay.ImageIndex = 1;
            btnDisplay.Name = "btnDisplay";
            btnDisplay.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            btnDisplay.ItemClick += new ItemClickEventHandler(btnDisplay_ItemClick);
            // 
            // btnExport
            // 
            btnExport.Caption = "Export";
            btnExport.Enabled = false;
            btnExport.Id = 2;
            btnExport.ImageIndex = 3;
            btnExport.Name = "btnExport";
            btnExport.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            btnExport.ItemClick += new ItemClickEventHandler(btnExport_ItemClick);
            // 
            // btnImport
            // 
            btnImport.Caption = "Import";
            btnImport.Id = 3;
            btnImport.ImageIndex = 2;
            btnImport.Name = "btnImport";
            btnImport.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            btnImport.ItemClick += new ItemClickEventHandler(btnImport_ItemClick);
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = DockStyle.Top;
            barDockControlTop.Location = new System.Drawing.Point(0, 0);
            barDockControlTop.Size = new System.Drawing.Size(1142, 31);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = DockStyle.Bottom;
            barDockControlBottom.Location = new System.Drawing.Point(0, 718);
            barDockControlBottom.Size = new System.Drawing.Size(1142, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = DockStyle.Left;
            barDockControlLeft.Location = new System.Drawing.Point(0, 31);
            barDockControlLeft.Size = new System.Drawing.Size(0, 687);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = DockStyle.Right;
            barDockControlRight.Location = new System.Drawing.Point(1142, 31);
            barDockControlRight.Size = new System.Drawing.Size(0, 687);
            // 
            // imageCollection1
            // 
            imageCollection1.ImageStream = (ImageCollectionStreamer)resources.GetObject("imageCollection1.ImageStream");
            imageCollection1.Images.SetKeyName(0, "16_succeeded.png");
            imageCollection1.Images.SetKeyName(1, "Toolbar_Refresh.gif");
            imageCollection1.Images.SetKeyName(2, "uploadexportmap.gif");
            imageCollection1.Images.SetKeyName(3, "uploadimportmap.gif");
            imageCollection1.Images.SetKeyName(4, "StatusFlagGreen16.png");
            imageCollection1.Images.SetKeyName(5, "StatusFlagRed16.png");
            // 
            // label2
            // 
            label2.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label2.Appearance.ForeColor = System.Drawing.Color.Red;
            label2.AutoSizeMode = LabelAutoSizeMode.None;
            label2.Dock = DockStyle.Fill;
            label2.Location = new System.Drawing.Point(3, 29);
            label2.Name = "label2";
            label2.Required = true;
            label2.Size = new System.Drawing.Size(65, 20);
            label2.TabIndex = 10;
            label2.Text = " Run";
            // 
            // label1
            // 
            label1.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label1.Appearance.ForeColor = System.Drawing.Color.Red;
            label1.AutoSizeMode = LabelAutoSizeMode.None;
            label1.Dock = DockStyle.Fill;
            label1.Location = new System.Drawing.Point(3, 3);
            label1.Name = "label1";
            label1.Required = true;
            label1.Size = new System.Drawing.Size(65, 20);
            label1.TabIndex = 8;
            label1.Text = " Map";
            // 
            // cmbMap
            // 
            cmbMap.Dock = DockStyle.Fill;
            cmbMap.Location = new System.Drawing.Point(74, 3);
            cmbMap.Name = "cmbMap";
            cmbMap.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            cmbMap.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            cmbMap.Size = new System.Drawing.Size(205, 20);
            cmbMap.TabIndex = 7;
            cmbMap.SelectedIndexChanged += new EventHandler(cmbMap_SelectedIndexChanged);
            // 
            // tabControl
            // 
            tabControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tabControl.Enabled = false;
            tabControl.Location = new System.Drawing.Point(3, 95);
            tabControl.Name = "tabControl";
            tabControl.SelectedTabPage = tabDocuments;
            tabControl.Size = new System.Drawing.Size(1139, 623);
            tabControl.TabIndex = 17;
            tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { tabDocuments, tabTasks, tabSetup, tabData });
            // 
            // tabDocuments
            // 
            tabDocuments.Controls.Add(splitContainerControl1);
            tabDocuments.Name = "tabDocuments";
            tabDocuments.Size = new System.Drawing.Size(1133, 595);
            tabDocuments.Text = "Documents";
            // 
            // splitContainerControl1
            // 
            splitContainerControl1.Dock = DockStyle.Fill;
            splitContainerControl1.Location = new System.Drawing.Point(0, 0);
            splitContainerControl1.Name = "splitContainerControl1";
            splitContainerControl1.Panel1.Controls.Add(groupControl1);
            splitContainerControl1.Panel1.Text = "Panel1";
            splitContainerControl1.Panel2.Controls.Add(splitContainerControl2);
            splitContainerControl1.Panel2.Text = "Panel2";
            splitContainerControl1.Size = new System.Drawing.Size(1133, 595);
            splitContainerControl1.SplitterPosition = 207;
            splitContainerControl1.TabIndex = 0;
            splitContainerControl1.Text = "splitContainerControl1";
            // 
            // groupControl1
            // 
            groupControl1.Controls.Add(treeDocuments);
            groupControl1.Dock = DockStyle.Fill;
            groupControl1.Location = new System.Drawing.Point(0, 0);
            groupControl1.Name = "groupControl1";
            groupControl1.Size = new System.Drawing.Size(207, 595);
            groupControl1.TabIndex = 0;
            // 
            // treeDocuments
            // 
            treeDocuments.Columns.AddRange(new TreeListColumn[] { treeListColumn1 });
            treeDocuments.ColumnsImageList = imageCollection1;
            treeDocuments.Cursor = Cursors.Default;
            treeDocuments.Dock = DockStyle.Fill;
            treeDocuments.Location = new System.Drawing.Point(2, 21);
            treeDocuments.Name = "treeDocuments";
            treeDocuments.OptionsBehavior.Editable = false;
            treeDocuments.OptionsView.ShowColumns = false;
            treeDocuments.OptionsView.ShowHorzLines = false;
            treeDocuments.OptionsView.ShowIndicator = false;
            treeDocuments.OptionsView.ShowVertLines = false;
            treeDocuments.SelectImageList = imageCollection1;
            treeDocuments.Size = new System.Drawing.Size(203, 572);
            treeDocuments.StateImageList = imageCollection1;
            treeDocuments.TabIndex = 0;
            treeDocuments.TreeLineStyle = DevExpress.XtraTreeList.LineStyle.Percent50;
            treeDocuments.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(treeDocuments_FocusedNodeChanged);
            // 
            // treeListColumn1
            // 
            treeListColumn1.ImageIndex = 5;
            treeListColumn1.MinWidth = 49;
            treeListColumn1.Name = "treeListColumn1";
            treeListColumn1.OptionsColumn.AllowEdit = false;
            treeListColumn1.OptionsColumn.AllowMove = false;
            treeListColumn1.OptionsColumn.AllowMoveToCustomizationForm = false;
            treeListColumn1.OptionsColumn.AllowSize = false;
            treeListColumn1.OptionsColumn.AllowSort = false;
            treeListColumn1.OptionsColumn.ShowInCustomizationForm = false;
            treeListColumn1.Visible = true;
            treeListColumn1.VisibleIndex = 0;
            // 
            // splitContainerControl2
            // 
            splitContainerControl2.Dock = DockStyle.Fill;
            splitContainerControl2.Horizontal = false;
            splitContainerControl2.Location = new System.Drawing.Point(0, 0);
            splitContainerControl2.Name = "splitContainerControl2";
            splitContainerControl2.Panel1.Controls.Add(groupDocData);
            splitContainerControl2.Panel1.Text = "Panel1";
            splitContainerControl2.Panel2.Controls.Add(groupDocDetail);
            splitContainerControl2.Panel2.Text = "Panel2";
            splitContainerControl2.Size = new System.Drawing.Size(921, 595);
            splitContainerControl2.SplitterPosition = 282;
            splitContainerControl2.TabIndex = 0;
            splitContainerControl2.Text = "splitContainerControl2";
            // 
            // groupDocData
            // 
            groupDocData.Controls.Add(gridDocData);
            groupDocData.Dock = DockStyle.Fill;
            groupDocData.Location = new System.Drawing.Point(0, 0);
            groupDocData.Name = "groupDocData";
            groupDocData.Size = new System.Drawing.Size(921, 282);
            groupDocData.TabIndex = 0;
            // 
            // gridDocData
            // 
            gridDocData.Dock = DockStyle.Fill;
            gridDocData.Location = new System.Drawing.Point(2, 21);
            gridDocData.MainView = viewDocData;
            gridDocData.MenuManager = barManager1;
            gridDocData.Name = "gridDocData";
            gridDocData.Size = new System.Drawing.Size(917, 259);
            gridDocData.TabIndex = 0;
            gridDocData.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewDocData });
            // 
            // viewDocData
            // 
            viewDocData.GridControl = gridDocData;
            viewDocData.Name = "viewDocData";
            viewDocData.OptionsSelection.MultiSelect = true;
            viewDocData.OptionsView.ColumnAutoWidth = false;
            viewDocData.OptionsView.ShowGroupPanel = false;
            // 
            // groupDocDetail
            // 
            groupDocDetail.Controls.Add(gridDocDetail);
            groupDocDetail.Dock = DockStyle.Fill;
            groupDocDetail.Location = new System.Drawing.Point(0, 0);
            groupDocDetail.Name = "groupDocDetail";
            groupDocDetail.Size = new System.Drawing.Size(921, 308);
            groupDocDetail.TabIndex = 0;
            // 
            // gridDocDetail
            // 
            gridDocDetail.Dock = DockStyle.Fill;
            gridDocDetail.Location = new System.Drawing.Point(2, 21);
            gridDocDetail.MainView = viewDocDetail;
            gridDocDetail.MenuManager = barManager1;
            gridDocDetail.Name = "gridDocDetail";
            gridDocDetail.Size = new System.Drawing.Size(917, 285);
            gridDocDetail.TabIndex = 0;
            gridDocDetail.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewDocDetail });
            // 
            // viewDocDetail
            // 
            viewDocDetail.GridControl = gridDocDetail;
            viewDocDetail.Name = "viewDocDetail";
            viewDocDetail.OptionsSelection.MultiSelect = true;
            // 
            // tabTasks
            // 
            tabTasks.Controls.Add(splitContainerControl3);
            tabTasks.Name = "tabTasks";
            tabTasks.Size = new System.Drawing.Size(1133, 595);
            tabTasks.Text = "Map Tasks";
            // 
            // splitContainerControl3
            // 
            splitContainerControl3.Dock = DockStyle.Fill;
            splitContainerControl3.Location = new System.Drawing.Point(0, 0);
            splitContainerControl3.Name = "splitContainerControl3";
            splitContainerControl3.Panel1.Controls.Add(groupControl4);
            splitContainerControl3.Panel1.Text = "Panel1";
            splitContainerControl3.Panel2.Controls.Add(groupTasksGrid);
            splitContainerControl3.Panel2.Text = "Panel2";
            splitContainerControl3.Size = new System.Drawing.Size(1133, 595);
            splitContainerControl3.SplitterPosition = 228;
            splitContainerControl3.TabIndex = 0;
            splitContainerControl3.Text = "splitContainerControl3";
            // 
            // groupControl4
            // 
            groupControl4.Controls.Add(treeTasks);
            groupControl4.Dock = DockStyle.Fill;
            groupControl4.Location = new System.Drawing.Point(0, 0);
            groupControl4.Name = "groupControl4";
            groupControl4.Size = new System.Drawing.Size(228, 595);
            groupControl4.TabIndex = 0;
            // 
            // treeTasks
            // 
            treeTasks.Columns.AddRange(new TreeListColumn[] { treeListColumn4 });
            treeTasks.Dock = DockStyle.Fill;
            treeTasks.Location = new System.Drawing.Point(2, 21);
            treeTasks.Name = "treeTasks";
            treeTasks.OptionsBehavior.Editable = false;
            treeTasks.OptionsView.ShowColumns = false;
            treeTasks.OptionsView.ShowHorzLines = false;
            treeTasks.OptionsView.ShowIndicator = false;
            treeTasks.OptionsView.ShowVertLines = false;
            treeTasks.SelectImageList = imageCollection1;
            treeTasks.Size = new System.Drawing.Size(224, 572);
            treeTasks.StateImageList = imageCollection1;
            treeTasks.TabIndex = 0;
            treeTasks.TreeLineStyle = DevExpress.XtraTreeList.LineStyle.Percent50;
            treeTasks.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(treeTasks_FocusedNodeChanged);
            // 
            // treeListColumn4
            // 
            treeListColumn4.Caption = "treeListColumn4";
            treeListColumn4.FieldName = "treeListColumn4";
            treeListColumn4.MinWidth = 49;
            treeListColumn4.Name = "treeListColumn4";
            treeListColumn4.Visible = true;
            treeListColumn4.VisibleIndex = 0;
            // 
            // groupTasksGrid
            // 
            groupTasksGrid.Controls.Add(gridTasks);
            groupTasksGrid.Dock = DockStyle.Fill;
            groupTasksGrid.Location = new System.Drawing.Point(0, 0);
            groupTasksGrid.Name = "groupTasksGrid";
            groupTasksGrid.Size = new System.Drawing.Size(900, 595);
            groupTasksGrid.TabIndex = 0;
            // 
            // gridTasks
            // 
            gridTasks.Dock = DockStyle.Fill;
            gridTasks.Location = new System.Drawing.Point(2, 21);
            gridTasks.MainView = viewTasks;
            gridTasks.MenuManager = barManager1;
            gridTasks.Name = "gridTasks";
            gridTasks.Size = new System.Drawing.Size(896, 572);
            gridTasks.TabIndex = 0;
            gridTasks.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewTasks });
            // 
            // viewTasks
            // 
            viewTasks.GridControl = gridTasks;
            viewTasks.Name = "viewTasks";
            viewTasks.OptionsView.ColumnAutoWidth = false;
            // 
            // tabSetup
            // 
            tabSetup.Controls.Add(splitContainerControl4);
            tabSetup.Name = "tabSetup";
            tabSetup.Size = new System.Drawing.Size(1133, 595);
            tabSetup.Text = "Setup";
            // 
            // splitContainerControl4
            // 
            splitContainerControl4.Dock = DockStyle.Fill;
            splitContainerControl4.Location = new System.Drawing.Point(0, 0);
            splitContainerControl4.Name = "splitContainerControl4";
            splitContainerControl4.Panel1.Controls.Add(groupControl6);
            splitContainerControl4.Panel1.Text = "Panel1";
            splitContainerControl4.Panel2.Controls.Add(groupSetup);
            splitContainerControl4.Panel2.Text = "Panel2";
            splitContainerControl4.Size = new System.Drawing.Size(1133, 595);
            splitContainerControl4.SplitterPosition = 195;
            splitContainerControl4.TabIndex = 0;
            splitContainerControl4.Text = "splitContainerControl4";
            // 
            // groupControl6
            // 
            groupControl6.Controls.Add(treeSetup);
            groupControl6.Dock = DockStyle.Fill;
            groupControl6.Location = new System.Drawing.Point(0, 0);
            groupControl6.Name = "groupControl6";
            groupControl6.Size = new System.Drawing.Size(195, 595);
            groupControl6.TabIndex = 0;
            // 
            // treeSetup
            // 
            treeSetup.Columns.AddRange(new TreeListColumn[] { treeListColumn3 });
            treeSetup.Dock = DockStyle.Fill;
            treeSetup.Location = new System.Drawing.Point(2, 21);
            treeSetup.Name = "treeSetup";
            treeSetup.OptionsBehavior.Editable = false;
            treeSetup.OptionsView.ShowColumns = false;
            treeSetup.OptionsView.ShowHorzLines = false;
            treeSetup.OptionsView.ShowIndicator = false;
            treeSetup.OptionsView.ShowVertLines = false;
            treeSetup.SelectImageList = imageCollection1;
            treeSetup.Size = new System.Drawing.Size(191, 572);
            treeSetup.StateImageList = imageCollection1;
            treeSetup.TabIndex = 0;
            treeSetup.TreeLineStyle = DevExpress.XtraTreeList.LineStyle.Percent50;
            treeSetup.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(treeSetup_FocusedNodeChanged);
            // 
            // treeListColumn3
            // 
            treeListColumn3.Caption = "treeListColumn3";
            treeListColumn3.FieldName = "treeListColumn3";
            treeListColumn3.MinWidth = 49;
            treeListColumn3.Name = "treeListColumn3";
            treeListColumn3.Visible = true;
            treeListColumn3.VisibleIndex = 0;
            // 
            // groupSetup
            // 
            groupSetup.Controls.Add(gridSetup);
            groupSetup.Dock = DockStyle.Fill;
            groupSetup.Location = new System.Drawing.Point(0, 0);
            groupSetup.Name = "groupSetup";
            groupSetup.Size = new System.Drawing.Size(933, 595);
            groupSetup.TabIndex = 0;
            // 
            // gridSetup
            // 
            gridSetup.Dock = DockStyle.Fill;
            gridSetup.Location = new System.Drawing.Point(2, 21);
            gridSetup.MainView = viewSetup;
            gridSetup.MenuManager = barManager1;
            gridSetup.Name = "gridSetup";
            gridSetup.Size = new System.Drawing.Size(929, 572);
            gridSetup.TabIndex = 0;
            gridSetup.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewSetup });
            // 
            // viewSetup
            // 
            viewSetup.GridControl = gridSetup;
            viewSetup.Name = "viewSetup";
            viewSetup.OptionsView.ColumnAutoWidth = false;
            // 
            // tabData
            // 
            tabData.Controls.Add(splitContainerControl5);
            tabData.Name = "tabData";
            tabData.Size = new System.Drawing.Size(1133, 595);
            tabData.Text = "Data";
            // 
            // splitContainerControl5
            // 
            splitContainerControl5.Dock = DockStyle.Fill;
            splitContainerControl5.Location = new System.Drawing.Point(0, 0);
            splitContainerControl5.Name = "splitContainerControl5";
            splitContainerControl5.Panel1.Controls.Add(groupControl8);
            splitContainerControl5.Panel1.Text = "Panel1";
            splitContainerControl5.Panel2.Controls.Add(groupDataGrid);
            splitContainerControl5.Panel2.Text = "Panel2";
            splitContainerControl5.Size = new System.Drawing.Size(1133, 595);
            splitContainerControl5.SplitterPosition = 221;
            splitContainerControl5.TabIndex = 0;
            splitContainerControl5.Text = "splitContainerControl5";
            // 
            // groupControl8
            // 
            groupControl8.Controls.Add(treeData);
            groupControl8.Dock = DockStyle.Fill;
            groupControl8.Location = new System.Drawing.Point(0, 0);
            groupControl8.Name = "groupControl8";
            groupControl8.Size = new System.Drawing.Size(221, 595);
            groupControl8.TabIndex = 0;
            // 
            // treeData
            // 
            treeData.Columns.AddRange(new TreeListColumn[] { treeListColumn2 });
            treeData.Dock = DockStyle.Fill;
            treeData.Location = new System.Drawing.Point(2, 21);
            treeData.Name = "treeData";
            treeData.OptionsBehavior.Editable = false;
            treeData.OptionsView.ShowColumns = false;
            treeData.OptionsView.ShowHorzLines = false;
            treeData.OptionsView.ShowIndicator = false;
            treeData.OptionsView.ShowVertLines = false;
            treeData.SelectImageList = imageCollection1;
            treeData.Size = new System.Drawing.Size(217, 572);
            treeData.StateImageList = imageCollection1;
            treeData.TabIndex = 0;
            treeData.TreeLineStyle = DevExpress.XtraTreeList.LineStyle.Percent50;
            treeData.AfterFocusNode += new DevExpress.XtraTreeList.NodeEventHandler(treeData_AfterFocusNode);
            // 
            // treeListColumn2
            // 
            treeListColumn2.Caption = "treeListColumn2";
            treeListColumn2.FieldName = "treeListColumn2";
            treeListColumn2.MinWidth = 49;
            treeListColumn2.Name = "treeListColumn2";
            treeListColumn2.Visible = true;
            treeListColumn2.VisibleIndex = 0;
            // 
            // groupDataGrid
            // 
            groupDataGrid.Controls.Add(gridData);
            groupDataGrid.Dock = DockStyle.Fill;
            groupDataGrid.Location = new System.Drawing.Point(0, 0);
            groupDataGrid.Name = "groupDataGrid";
            groupDataGrid.Size = new System.Drawing.Size(907, 595);
            groupDataGrid.TabIndex = 0;
            // 
            // gridData
            // 
            gridData.Dock = DockStyle.Fill;
            gridData.Location = new System.Drawing.Point(2, 21);
            gridData.MainView = viewData;
            gridData.MenuManager = barManager1;
            gridData.Name = "gridData";
            gridData.Size = new System.Drawing.Size(903, 572);
            gridData.TabIndex = 0;
            gridData.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewData });
            // 
            // viewData
            // 
            viewData.GridControl = gridData;
            viewData.Name = "viewData";
            viewData.OptionsBehavior.ReadOnly = true;
            viewData.OptionsView.ColumnAutoWidth = false;
            // 
            // radioErrors
            // 
            radioErrors.Dock = DockStyle.Fill;
            radioErrors.EditValue = "Errors";
            radioErrors.Location = new System.Drawing.Point(285, 29);
            radioErrors.MenuManager = barManager1;
            radioErrors.Name = "radioErrors";
            radioErrors.Properties.Columns = 2;
            radioErrors.Properties.Items.AddRange(new RadioGroupItem[]
            {
                new RadioGroupItem("Errors", "View Errors"),
                new RadioGroupItem("All", "View All")
            });
            radioErrors.Properties.NullText = "Errors";
            radioErrors.Size = new System.Drawing.Size(193, 20);
            radioErrors.TabIndex = 18;
            // 
            // cmbRun
            // 
            cmbRun.Dock = DockStyle.Fill;
            cmbRun.Location = new System.Drawing.Point(74, 29);
            cmbRun.MenuManager = barManager1;
            cmbRun.Name = "cmbRun";
            cmbRun.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            cmbRun.Properties.NullText = "";
            cmbRun.Size = new System.Drawing.Size(205, 20);
            cmbRun.TabIndex = 24;
            cmbRun.EditValueChanged += new EventHandler(cmbRun_EditValueChanged);
            // 
            // txtMapDesc
            // 
            tableLayoutPanel1.SetColumnSpan(txtMapDesc, 2);
            txtMapDesc.Dock = DockStyle.Fill;
            txtMapDesc.Location = new System.Drawing.Point(285, 3);
            txtMapDesc.MenuManager = barManager1;
            txtMapDesc.Name = "txtMapDesc";
            txtMapDesc.Properties.ReadOnly = true;
            txtMapDesc.Size = new System.Drawing.Size(509, 20);
            txtMapDesc.TabIndex = 29;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 5;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(label1, 0, 0);
            tableLayoutPanel1.Controls.Add(radioErrors, 2, 1);
            tableLayoutPanel1.Controls.Add(txtMapDesc, 2, 0);
            tableLayoutPanel1.Controls.Add(label2, 0, 1);
            tableLayoutPanel1.Controls.Add(cmbRun, 1, 1);
            tableLayoutPanel1.Controls.Add(cmbMap, 1, 0);
            tableLayoutPanel1.Location = new System.Drawing.Point(6, 37);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 3;
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Size = new System.Drawing.Size(1129, 56);
            tableLayoutPanel1.TabIndex = 34;
            // 
            // FormViewLog
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1142, 718);
            Controls.Add(tableLayoutPanel1);
            Controls.Add(tabControl);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            HelpContextKey = 100030;
            MinimumSize = new System.Drawing.Size(800, 600);
            Name = "FormViewLog";
            Text = "View Map Debug Log";
            Load += new EventHandler(FormViewLogNew_Load);
            ((ISupportInitialize)barManager1).EndInit();
            ((ISupportInitialize)imageCollection1).EndInit();
            ((ISupportInitialize)cmbMap.Properties).EndInit();
            ((ISupportInitialize)tabControl).EndInit();
            tabControl.ResumeLayout(false);
            tabDocuments.ResumeLayout(false);
            ((ISupportInitialize)splitContainerControl1).EndInit();
            splitContainerControl1.ResumeLayout(false);
            ((ISupportInitialize)groupControl1).EndInit();
            groupControl1.ResumeLayout(false);
            ((ISupportInitialize)treeDocuments).EndInit();
            ((ISupportInitialize)splitContainerControl2).EndInit();
            splitContainerControl2.ResumeLayout(false);
            ((ISupportInitialize)groupDocData).EndInit();
            groupDocData.ResumeLayout(false);
            ((ISupportInitialize)gridDocData).EndInit();
            ((ISupportInitialize)viewDocData).EndInit();
            ((ISupportInitialize)groupDocDetail).EndInit();
            groupDocDetail.ResumeLayout(false);
            ((ISupportInitialize)gridDocDetail).EndInit();
            ((ISupportInitialize)viewDocDetail).EndInit();
            tabTasks.ResumeLayout(false);
            ((ISupportInitialize)splitContainerControl3).EndInit();
            splitContainerControl3.ResumeLayout(false);
            ((ISupportInitialize)groupControl4).EndInit();
            groupControl4.ResumeLayout(false);
            ((ISupportInitialize)treeTasks).EndInit();
            ((ISupportInitialize)groupTasksGrid).EndInit();
            groupTasksGrid.ResumeLayout(false);
            ((ISupportInitialize)gridTasks).EndInit();
            ((ISupportInitialize)viewTasks).EndInit();
            tabSetup.ResumeLayout(false);
            ((ISupportInitialize)splitContainerControl4).EndInit();
            splitContainerControl4.ResumeLayout(false);
            ((ISupportInitialize)groupControl6).EndInit();
            groupControl6.ResumeLayout(false);
            ((ISupportInitialize)treeSetup).EndInit();
            ((ISupportInitialize)groupSetup).EndInit();
            groupSetup.ResumeLayout(false);
            ((ISupportInitialize)gridSetup).EndInit();
            ((ISupportInitialize)viewSetup).EndInit();
            tabData.ResumeLayout(false);
            ((ISupportInitialize)splitContainerControl5).EndInit();
            splitContainerControl5.ResumeLayout(false);
            ((ISupportInitialize)groupControl8).EndInit();
            groupControl8.ResumeLayout(false);
            ((ISupportInitialize)treeData).EndInit();
            ((ISupportInitialize)groupDataGrid).EndInit();
            groupDataGrid.ResumeLayout(false);
            ((ISupportInitialize)gridData).EndInit();
            ((ISupportInitialize)viewData).EndInit();
            ((ISupportInitialize)radioErrors.Properties).EndInit();
            ((ISupportInitialize)cmbRun.Properties).EndInit();
            ((ISupportInitialize)txtMapDesc.Properties).EndInit();
            tableLayoutPanel1.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion Windows Form Designer generated code
    }
}
