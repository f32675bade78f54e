/*
 * Lets a user with import permission load saved integration settings from one or more files into a
 * tree of check boxes, then save the ticked items on a background worker. ReadFiles makes one pass
 * over all files per category. Files ending in xml are parsed as XML, and any other file is read
 * as text, decrypted with EncryptionHelper.DecryptStringAES and then parsed. Each element found
 * becomes a node whose Tag holds the deserialised entity; connector-specific items are handed to
 * the registered connectors, which add their own nodes. worker_DoWork walks the categories in a
 * fixed order and saves only ticked, tagged nodes. It shares _mappingList, _invalidConnectors,
 * _stopImport and _importErrors across all steps, so one tenant choice or one skip answer holds
 * for the rest of the run, and the completion handler reads the flags, picks a message and clears
 * the tree.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Utils.Menu;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using lanleRa.PelroTec.Common;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Entities;
using lanleRa.PelroTec.Engine.Import;
using lanleRa.PelroTec.UI.Properties;

namespace lanleRa.PelroTec.UI
{
    /// <summary>
    /// The root category nodes are created in FormImport_Load and their children are rebuilt by
    /// ReadFiles, so every Process method relies on those node fields already being set.
    /// </summary>
    public class FormImport : PelroTecXtraForm
    {
        /// <summary>
        /// Ids of connectors the user agreed to skip after a not-set-up or validation prompt. Items
        /// bound to these connectors are passed over without asking again, and the list is emptied
        /// when a run completes or is stopped.
        /// </summary>
        List<Guid> _invalidConnectors = new List<Guid>();
        /// <summary>
        /// Filled by AddMap during ReadFiles and reset at the start of each worker run; the import
        /// itself reads each map from its node Tag, not from this list.
        /// </summary>
        private IList<Map> _maps = new List<Map>();
        private IList<Constant> _constants = new List<Constant>();
        private IList<RealTimeDataSourceBase> _realTimeDataSources = new List<RealTimeDataSourceBase>();
        /// <summary>
        /// Template variables read from the files. They get no tree node and are saved only when a
        /// script, mail or SQL template that references them is imported. After that they are
        /// removed from this list, so each is saved at most once per list.
        /// </summary>
        private IList<TemplateVariable> _templateVariables = new List<TemplateVariable>();
        /// <summary>
        /// Source-to-target tenant choices made through FormImportTenantSelect during a run. The
        /// list is reset at the start of worker_DoWork and shared by data-source and map
        /// processing, so a tenant mapped once is not asked about again in the same run.
        /// </summary>
        public List<ImportMapping> _mappingList = new List<ImportMapping>();
        /// <summary>
        /// Root category nodes built in FormImport_Load. ReadFiles and the completion handler clear
        /// only their children, so these references stay valid for the life of the form.
        /// </summary>
        private TreeListNode _mapNode;
        private TreeListNode _constantNode;
        private TreeListNode _dataSourceNode;
        private TreeListNode _translationNode;
        private TreeListNode _templateNode;
        private TreeListNode _variableNode;
        private TreeListNode _defaulConnectionsNode;
        /// <summary>
        /// Template group nodes created anew under _templateNode by every ReadFiles call. They stay
        /// null until the first file selection; an import started before that stops at
        /// worker_DoWork's empty check before touching them.
        /// </summary>
        private TreeListNode _scriptTemplateNode;
        private TreeListNode _mailTemplateNode;
        private TreeListNode _sqlCommandNode;
        private TreeListNode _connectorObjectNode;
        /// <summary>
        /// Set when the user answers No to a connector or validation prompt. Every Process method
        /// returns early once it is set, worker_DoWork aborts at its next category checkpoint, and
        /// the completion handler clears it.
        /// </summary>
        private bool _stopImport;
        /// <summary>
        /// Paths from the last file dialog, null until the first choice. They are kept after an
        /// import so the next dialog can open in the same folder.
        /// </summary>
        private string[] _files;
        /// <summary>
        /// Set by any logged import failure; the completion handler uses it to choose between its
        /// success and error messages.
        /// </summary>
        private bool _importErrors;
        /// <summary>
        /// The data-source node of the connector whose node name equals the literal in ReadFiles.
        /// worker_DoWork lets an import go ahead when this node has children even if every other
        /// category is empty.
        /// </summary>
        private TreeListNode _salesForceNode;
        /// <summary>
        /// Replaced by a fresh instance for each import; btnCancel and FormClosing read IsBusy on
        /// whichever instance is current.
        /// </summary>
        BackgroundWorker _worker = new BackgroundWorker();
        /// <summary>
        /// Version read from each map's XML, keyed by the deserialised Map instance.
        /// CheckVersionNumber looks a map up here to decide whether to enable its tasks.
        /// </summary>
        private Dictionary<Map, Version> _mapDictionary = new Dictionary<Map, Version>();

        public FormImport()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the fixed root categories of the import tree. Permission is checked first:
        /// CheckUser closes the form when access is denied, and the return keeps the tree from
        /// being built.
        /// </summary>
        private void FormImport_Load(object sender, EventArgs e)
        {
            if (!CheckUser()) return;
            txtFile.Text = string.Empty;

            
            // Script, mail and SQL template groups are added under Templates later by ReadFiles,
            // not here. Data-source connector nodes are also added there.
            _mapNode = treeImport1.AppendNode(new object[] {"Maps"}, null);
            _connectorObjectNode = treeImport1.AppendNode(new object[] { "Connector Objects" }, null);
            _constantNode = treeImport1.AppendNode(new object[] {"Constants"}, null);
            _dataSourceNode = treeImport1.AppendNode(new object[] {"Real Time Data Sources"}, null);
            _translationNode = treeImport1.AppendNode(new object[] {"Translation Tables"}, null);
            _templateNode = treeImport1.AppendNode(new object[] {"Templates"}, null);
            _variableNode = treeImport1.AppendNode(new object[] {"User Variables"}, null);
            _defaulConnectionsNode = treeImport1.AppendNode(new object[] { "Default Connections" }, null);
        }

        private void FormImport_FormClosed(object sender, FormClosedEventArgs e)
        {
            
        }

        /// <summary>
        /// While an import runs this only requests cancellation, and the worker sees the request at
        /// its next per-item check. When no import is running the button closes the window.
        /// </summary>
        private void btnCancel_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (_worker.IsBusy)
                _worker.CancelAsync();
            else
                Close();
        }

        /// <summary>
        /// Lets the user choose XML files only and reloads the tree from them. Unlike the text box
        /// button, it does not write the chosen paths into txtFile.
        /// </summary>
        private void btnSelectFiles_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var openFileDialog1 = new OpenFileDialog
            {
                AutoUpgradeEnabled = false,
                CheckFileExists = true,
                Title = "Import File",
                Filter = "Xml Files|*.xml",
                Multiselect = true
            };

            try
            {
                // Starts the dialog in the folder of the first file chosen earlier, cut at the
                // last backslash. Before any choice _files is null, and a path without a backslash
                // gives Substring a negative length; in either case the empty catch leaves the
                // dialog's default folder.
                if (_files.Count() > 0)
                {
                    string firstFile = _files[0];
                    openFileDialog1.InitialDirectory =
                        firstFile.Substring(0, firstFile.LastIndexOf("\\", StringComparison.InvariantCulture));
                }
            }
            catch
            {
            }


            
            // Cancelling the dialog keeps the previous file list and tree unchanged.
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // The new selection replaces the old one entirely; ReadFiles clears every category
                // before parsing.
                _files = openFileDialog1.FileNames;

                ReadFiles();
            }
            openFileDialog1.Dispose();
        }

        /// <summary>
        /// Locks file selection and Import for the length of the run; both are enabled again in
        /// worker_RunWorkerCompleted.
        /// </summary>
        private void btnImport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            btnImport.Enabled = false;
            btnSelectFiles.Enabled = false;
            progressBar1.Properties.Maximum = 100;

            
            // A new worker per run gets the three handlers attached exactly once. Cancellation
            // support is what lets btnCancel end the run, and progress reporting drives
            // worker_ProgressChanged.
            _worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            _worker.DoWork += worker_DoWork;
            _worker.ProgressChanged += worker_ProgressChanged;
            _worker.RunWorkerCompleted += worker_RunWorkerCompleted;
            _worker.RunWorkerAsync();
        }

        /// <summary>
        /// Keeps the window open while a run is in progress, because the worker still uses the tree
        /// nodes and fields of this form.
        /// </summary>
        private void FormImport_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_worker.IsBusy)
            {
                MessageHelper.Show(
                    "The import is still running and the window cannot be closed. You can cancel the import and the close the window.",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Sets the check state of every descendant of node but not node itself. Children and
        /// grandchildren are set directly, and the recursive call reaches everything below them.
        /// Example: Maps, M1, T1, X marks M1, T1 and X.
        /// </summary>
        private void MarkUnMarkNodes(TreeListNode node, bool mark)
        {
            foreach (TreeListNode child in node.Nodes)
            {
                child.Checked = mark;
                foreach (TreeListNode grandchild in child.Nodes)
                {
                    grandchild.Checked = mark;
                    MarkUnMarkNodes(grandchild, mark);
                }
            }
        }

        /// <summary>
        /// Pushes a user's tick or untick on any node down to all of its descendants. It works only
        /// downward; parent check states are left as they are.
        /// </summary>
        private void treeImport1_AfterCheckNode(object sender, NodeEventArgs e)
        {
            if (e.Node.Nodes != null && e.Node.Nodes.Count > 0)
            {
                foreach (TreeListNode node in e.Node.Nodes)
                {
                    node.Checked = e.Node.Checked;
                    if (node.Nodes.Count > 0)
                    {
                        MarkUnMarkNodes(node, e.Node.Checked);
                    }
                }
            }
        }

        /// <summary>
        /// The second way to pick files: it accepts both plain .xml and encrypted .sce files, shows
        /// the chosen paths in the read-only text box and reloads the tree.
        /// </summary>
        private void txtFile_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            var fileList = string.Empty;

            var fileDialog = new OpenFileDialog
            {
                AutoUpgradeEnabled = false,
                Multiselect = true,
                CheckFileExists = false
            };


            // Restores the folder of the first earlier file in the same way as
            // btnSelectFiles_ItemClick; any failure leaves the default folder.
            try
            {
                if (_files.Count() > 0)
                {
                    string firstFile = _files[0];
                    fileDialog.InitialDirectory =
                        firstFile.Substring(0, firstFile.LastIndexOf("\\", StringComparison.InvariantCulture));
                }
            }
            catch
            {
            }

            fileDialog.Title = "Import from file.";
            // Non-.xml files picked here are taken by ReadFiles as encrypted and are decrypted
            // before parsing.
            fileDialog.Filter = "Files|*.xml;*.sce";


            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                _files = fileDialog.FileNames;

                // Joins the paths with a semicolon and a space; choosing C:\a\x.xml and C:\a\y.sce
                // shows "C:\a\x.xml; C:\a\y.sce".
                foreach (var file in _files)
                {
                    if (fileList != string.Empty)
                        fileList = fileList + "; " + file;
                    else
                        fileList = file;
                }
                txtFile.Text = fileList;

                ReadFiles();
            }
            fileDialog.Dispose();
        }

        /// <summary>
        /// Runs on the UI thread after worker_DoWork returns, by whatever path it returned, and
        /// puts the form back into its pre-import state.
        /// </summary>
        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            btnImport.Enabled = true;
            btnSelectFiles.Enabled = true;

            if (e.Error != null)
            {
                _importErrors = true;
                EventLogHelper.Entry(e.Error.Message, EventLogEntryType.Error);
            }

            // _stopImport takes precedence; otherwise _importErrors chooses between the two
            // remaining numbered messages. A cancel only ends the loops and does not set
            // _stopImport, so a cancelled run is reported through _importErrors.
            if (_stopImport)
            {
                MessageHelper.Show(253, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                if (!_importErrors)
                {
                    MessageHelper.Show(200, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageHelper.Show(202, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                
            }
                
            progressBar1.Position = 0;
            progressBar1.Refresh();
            // Skip answers apply to one run only, so the next import asks again about every
            // connector that is not set up.
            _invalidConnectors = new List<Guid>();

            // Clearing every category means a new file selection is needed before another import.
            // The clear of _templateNode also removes the script, mail and SQL group nodes, which
            // ReadFiles recreates; _files is kept.
            _mapNode.Nodes.Clear();
            _mapNode.Checked = false;
            _constantNode.Nodes.Clear();
            _constantNode.Checked = false;
            _dataSourceNode.Nodes.Clear();
            _dataSourceNode.Checked = false;
            _translationNode.Nodes.Clear();
            _translationNode.Checked = false;
            _templateNode.Nodes.Clear();
            _templateNode.Checked = false;
            _variableNode.Nodes.Clear();
            _variableNode.Checked = false;
            _defaulConnectionsNode.Nodes.Clear();
            _defaulConnectionsNode.Checked = false;
            _connectorObjectNode.Nodes.Clear();
            _connectorObjectNode.Checked = false;
            _stopImport = false;
            txtFile.Text = string.Empty;
        }

        /// <summary>
        /// Only the percentage is used; the user state passed by the mail and SQL template loops is
        /// ignored.
        /// </summary>
        private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBar1.Position = e.ProgressPercentage;
            progressBar1.Refresh();
        }

        /// <summary>
        /// Runs on the worker thread and imports the ticked items category by category. The order
        /// matters. Data sources go first so the tenant mappings they collect in _mappingList are
        /// reused by ProcessMap. Template variables are saved as the templates that use them are
        /// saved. User variables are saved before maps so the FindByName lookups in ProcessMap find
        /// them.
        /// </summary>
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            ScLookAndFeelHelper.SetLookAndFeel();

            // Resets the per-run state, so tenant mappings chosen in an earlier run are not
            // reused.
            _importErrors = false;
            _mappingList = new List<ImportMapping>();
            _maps = new List<Map>();
            _constants = new List<Constant>();
            _realTimeDataSources = new List<RealTimeDataSourceBase>();

            // Nothing to import when every listed category is empty. Maps, constants and
            // translation tables are tested by direct child count, while CountChildren counts only
            // nodes three or more levels below its category. User variables and default
            // connections take no part in this test.
            if (_mapNode.Nodes.Count == 0 && _constantNode.Nodes.Count == 0 &&
                CountChildren(_dataSourceNode) == 0 && _translationNode.Nodes.Count == 0 &&
                CountChildren(_templateNode) == 0 && CountChildren(_connectorObjectNode) == 0)
            {
                if (_salesForceNode == null || _salesForceNode.Nodes.Count == 0)
                {
                    MessageHelper.Show(201, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            float progress;
            // Each connector node under the data-source category is processed recursively; the
            // method reports its own progress and reads CancellationPending itself.
            foreach (TreeListNode node in _dataSourceNode.Nodes)
            {
                ProcessRealTimeDataSourceImport(node);
            }

            // After each category, a stop answered at a prompt ends the run. ProcessStopImport
            // shows the stop notice and clears the skip list before the return.
            if (_stopImport)
            {
                ProcessStopImport();
                return;
            }

            if (_worker.CancellationPending) return;

            // Progress is counted per category, so the bar restarts for each one. With 4 constants
            // the positions are 25, 50, 75 and 100; with 3 they are 33, 67 and 100 after
            // Convert.ToInt32 rounding.
            progress = 0;
            foreach (TreeListNode node in _constantNode.Nodes)
            {
                if (_worker.CancellationPending) return;
                progress++;
                var position = (progress/_constantNode.Nodes.Count)*100;
                _worker.ReportProgress(Convert.ToInt32(position));
                ProcessConstant(node);
            }
            if (_stopImport)
            {
                ProcessStopImport();
                return;
            }

            progress = 0;
            foreach (TreeListNode node in _translationNode.Nodes)
            {
                if (_worker.CancellationPending) return;
                progress++;
                var position = (progress/_translationNode.Nodes.Count)*100;
                _worker.ReportProgress(Convert.ToInt32(position));
                ProcessTranslationTable(node);
            }

            if (_stopImport)
            {
                ProcessStopImport();
                return;
            }

            progress = 0;
            foreach (TreeListNode node in _scriptTemplateNode.Nodes)
            {
                if (_worker.CancellationPending) return;
                progress++;
                var position = (progress/_scriptTemplateNode.Nodes.Count)*100;
                _worker.ReportProgress(Convert.ToInt32(position));
                ProcessScriptTemplate(node);
            }
            if (_stopImport)
            {
                ProcessStopImport();
                return;
            }

            // The mail and SQL template loops hold the bar at 0 and, once started, run to the end
            // of their nodes; a cancel takes effect at the user-variable loop.
            _worker.ReportProgress(0, _mailTemplateNode.Nodes.Count);

            foreach (TreeListNode node in _mailTemplateNode.Nodes)
            {
                _worker.ReportProgress(0);
                ProcessMailTemplate(node);
            }

            if (_stopImport)
            {
                ProcessStopImport();
                return;
            }

            _worker.ReportProgress(0, _sqlCommandNode.Nodes.Count);
            foreach (TreeListNode node in _sqlCommandNode.Nodes)
            {
                _worker.ReportProgress(0);
                ProcessMssqlCommandTemplate(node);
            }

            if (_stopImport)
            {
                ProcessStopImport();
                return;
            }

            progress = 0;
            foreach (TreeListNode node in _variableNode.Nodes)
            {
                if (_worker.CancellationPending) return;
                progress++;
                var position = (progress/_variableNode.Nodes.Count)*100;
                _worker.ReportProgress(Convert.ToInt32(position));
                ProcessUserVariable(node);
            }

            if (_stopImport)
            {
                ProcessStopImport();
                return;
            }

            // Connector objects are passed to their connectors in one call per connector node,
            // together with the worker itself.
            ProcessConnectorObjects(_connectorObjectNode);

            progress = 0;
            // Maps come after data sources, variables and connector objects, so the mappings and
            // stored records those steps create are in place when each map is saved.
            foreach (TreeListNode node in _mapNode.Nodes)
            {
                if (_worker.CancellationPending) return;
                progress++;
                var position = (progress/_mapNode.Nodes.Count)*100;
                _worker.ReportProgress(Convert.ToInt32(position));
                ProcessMap(node);
            }

            if (_stopImport)
            {
                ProcessStopImport();
                return;
            }

            // Default connections are imported last, after every map.
            ProcessDefaultConnections(_defaulConnectionsNode);

        }

        /// <summary>
        /// Returns true when the current user holds the import permission; otherwise it shows a
        /// warning, closes this form and returns false. FormImport_Load uses the return value to
        /// stop setting up the tree.
        /// </summary>
        public bool CheckUser()
        {
            if (Setup.User.AccessSystem(SystemPermission.SecurityPermission.ImportExport))
                return true;

            MessageHelper.Show("You do not have access to this window.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            Close();
            return false;
        }

        /// <summary>
        /// Rebuilds the tree from _files. Each category is filled by its own pass over all files,
        /// so each file is loaded, and an encrypted one read and decrypted, once per category. In
        /// every pass only direct children of the root that carry the category's element name are
        /// used, one entity per element (maps: each element inside the Maps group). Parse and deserialise failures are swallowed at element or
        /// file level, so a bad file or entry adds nothing. At the end every loaded category is
        /// ticked, and a notice is shown when nothing was found.
        /// </summary>
        private void ReadFiles()
        {
            // Only children are cleared and the root nodes stay; clearing _templateNode also drops
            // the previous template group nodes.
            _mapNode.Nodes.Clear();
            _constantNode.Nodes.Clear();
            _dataSourceNode.Nodes.Clear();
            _translationNode.Nodes.Clear();
            _templateNode.Nodes.Clear();
            _variableNode.Nodes.Clear();
            _defaulConnectionsNode.Nodes.Clear();
            _connectorObjectNode.Nodes.Clear();



            // Adds one node per registered connector whose ImportExportNodeName is not empty and
            // tags it with the connector's Type. AddRealtimeDataSources later finds its parent
            // node through that tag. A connector with an empty name gets no node, so its data
            // sources are not shown.
            foreach (var connector in SessionFactory.GetConnectors().RegisteredConnectors)
            {
                var name = connector.ImportExportNodeName();
                if (name != string.Empty)
                {
                   var node =  treeImport1.AppendNode(new object[] { name }, _dataSourceNode);
                    node.Tag = connector.GetType();
                    // Remembers this connector's node for the empty check in worker_DoWork.
                    if (name == "SalesForce.com Real Time Data Source")
                    {
                        _salesForceNode = node;
                    }
                }
            }

            foreach (var file in _files)
            {
                // Plain XML files are loaded directly; every other file goes through the decrypt
                // branch below.
                if (file.ToLower().EndsWith(".xml"))
                {
                    try
                    {
                        // Each RealTimeDataSources element is offered to every registered
                        // connector in turn. The first connector whose Deserialise returns
                        // non-null owns the element and the loop breaks. A connector that throws
                        // is treated as not recognising the element.
                        foreach (var realTimeDataSourceNode in XElement.Load(file).Elements("RealTimeDataSources").Select(c => c))
                        {
                            foreach (var registeredConnector in SessionFactory.GetConnectors().RegisteredConnectors)
                            {
                                try
                                {
                                    var dataSource = registeredConnector.Deserialise(realTimeDataSourceNode.ToString());
                                    if (dataSource != null)
                                    {
                                        AddRealtimeDataSources(dataSource);
                                        break;
                                    }
                                }
                                catch
                                {
                                }

                            }

                        }
                    }
                     catch
                     {
                     }
                }
                else
                {
                    try
                    {
                        // An encrypted file is read whole as text, decrypted, and parsed from a
                        // StringReader. A file that fails to decrypt or parse falls into the outer
                        // catch and adds nothing.
                        var reader = new StreamReader(file);
                        var decryptStr = reader.ReadToEnd();
                        reader.Close();


                        foreach (var realTimeDataSourceNode in XElement.Load(new StringReader(EncryptionHelper.DecryptStringAES(decryptStr))).Elements("RealTimeDataSources")
                            .Select(c => c))
                        {
                            foreach (var registeredConnector in SessionFactory.GetConnectors().RegisteredConnectors)
                            {
                                try
                                {
                                    var dataSource = registeredConnector.Deserialise(realTimeDataSourceNode.ToString());
                                    if (dataSource != null)
                                    {
                                        AddRealtimeDataSources(dataSource);
                                        break;
                                    }
                                }
                                catch
                                {
                                }
                              
                            }

                        }
                    }
                    catch
                    {
                    }
                }
                

            }

            foreach (var file in _files)
            {
                if (file.ToLower().EndsWith("xml"))
                {
                    try
                    {
                        // Each Constants element becomes one Constant node labelled by its Id. A
                        // failing element is skipped without affecting the rest of the file.
                        foreach (XElement constantNode in XElement.Load(file).Elements("Constants").Select(c => c))
                        {

                            try
                            {
                                var constant = EntityBase.Deserialise<Constant>(constantNode.ToString());
                                AddConstant(constant);

                            }
                            catch
                            {
                            }

                        }
                    }
                    catch
                    {

                    }
                }
                else
                {
                      try
                    {
                        var reader = new StreamReader(file);
                        var decryptStr = reader.ReadToEnd();
                        reader.Close();
                       foreach (XElement constantNode in XElement.Load(new StringReader(EncryptionHelper.DecryptStringAES(decryptStr))).Elements("Constants").Select(c => c))
                        {

                            try
                            {
                                var constant = EntityBase.Deserialise<Constant>(constantNode.ToString());
                                AddConstant(constant);

                            }
                            catch
                            {
                            }

                        }
                    }
                    catch
                    {

                    }
                  
                }
            }

            foreach (var file in _files)
            {
                if (file.ToLower().EndsWith("xml"))
                {
                    try
                    {
                        foreach (var translationTableNode in XElement.Load(file).Elements("TranslationTables").Select(t => t))
                        {
                            try
                            {
                                // Every element named Id whose text parses as a GUID is rewritten
                                // to Guid.Empty before deserialising, so the entity carries no
                                // GUIDs taken from the file. Ids that are not GUIDs make the Guid
                                // constructor throw and keep their text; the constructed guid
                                // serves only as a parse test.
                                foreach (var node in translationTableNode.DescendantNodes())
                                {
                                    try
                                    {
                                        if (node.NodeType == System.Xml.XmlNodeType.Element)
                                        {
                                            var element = node as XElement;
                                            if (element != null && element.Name.LocalName == "Id")
                                            {
                                                try
                                                {
                                                    var guid = new Guid(element.Value);
                                                    element.Value = Guid.Empty.ToString();
                                                }
                                                catch
                                                {
                                                }
                                            }
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }

                                // Deserialising comes after the rewrite because it works from the
                                // string form of the modified element.
                                var table = EntityBase.Deserialise<TranslationTable>(translationTableNode.ToString());
                                AddTranslationTable(table);
                            }
                            catch
                            {
                            }

                        }
                    }
                    catch
                    {

                    }
                }
               else
                {
                    try
                    {
                        var reader = new StreamReader(file);
                        var decryptStr = reader.ReadToEnd();
                        reader.Close();
                       foreach (var translationTableNode in XElement.Load(new StringReader(EncryptionHelper.DecryptStringAES(decryptStr))).Elements("TranslationTables").Select(t => t))
                        {
                            try
                            {
                                foreach (var node in translationTableNode.DescendantNodes())
                                {
                                    try
                                    {
                                        if (node.NodeType == System.Xml.XmlNodeType.Element)
                                        {
                                            var element = node as XElement;
                                            if (element != null && element.Name.LocalName == "Id")
                                            {
                                                try
                                                {
                                                    var guid = new Guid(element.Value);
                                                    element.Value = Guid.Empty.ToString();
                                                }
                                                catch
                                                {
                                                }
                                            }
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }

                                var table = EntityBase.Deserialise<TranslationTable>(translationTableNode.ToString());
                                AddTranslationTable(table);
                            }
                            catch
                            {
                            }

                        }
                    }
                    catch
                    {

                    }
                }  
            }

            // The three template groups are recreated here on every read, under Templates, before
            // the passes that fill them.
            _scriptTemplateNode = treeImport1.AppendNode(new object[] { "Script Templates" }, _templateNode);
            _mailTemplateNode = treeImport1.AppendNode(new object[] { "Mail Templates" }, _templateNode);
            _sqlCommandNode = treeImport1.AppendNode(new object[] { "SQL Command Templates" }, _templateNode);


            foreach (var file in _files)
            {
                if (file.ToLower().EndsWith("xml"))
                {
                    try
                    {
                        // Script templates get the same GUID Id rewrite; each becomes one node
                        // under Script Templates, labelled by its Name.
                        foreach (var templateNode in XElement.Load(file).Elements("ScriptTemplates").Select(t => t))
                        {
                            try
                            {

                                foreach (var node in templateNode.DescendantNodes())
                                {
                                    try
                                    {
                                        if (node.NodeType == System.Xml.XmlNodeType.Element)
                                        {
                                            var element = node as XElement;
                                            if (element != null && element.Name.LocalName == "Id")
                                            {
                                                try
                                                {
                                                    var guid = new Guid(element.Value);
                                                    element.Value = Guid.Empty.ToString();
                                                }
                                                catch (Exception)
                                                {
                                                }
                                            }
                                        }
                                    }
                                    catch
                                    {
                                    }

                                }
                            }
                            catch
                            {
                            }

                            var template = EntityBase.Deserialise<ScriptTemplate>(templateNode.ToString());
                            AddScriptTemplate(template);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
               else
                {
                    try
                    {
                        var reader = new StreamReader(file);
                        var decryptStr = reader.ReadToEnd();
                        reader.Close();


                       foreach (var templateNode in XElement.Load(new StringReader(EncryptionHelper.DecryptStringAES(decryptStr))).Elements("ScriptTemplates").Select(t => t))
                        {
                            try
                            {

                                foreach (var node in templateNode.DescendantNodes())
                                {
                                    try
                                    {
                                        if (node.NodeType == System.Xml.XmlNodeType.Element)
                                        {
                                            var element = node as XElement;
                                            if (element != null && element.Name.LocalName == "Id")
                                            {
                                                try
                                                {
                                                    var guid = new Guid(element.Value);
                                                    element.Value = Guid.Empty.ToString();
                                                }
                                                catch (Exception)
                                                {
                                                }
                                            }
                                        }
                                    }
                                    catch
                                    {
                                    }

                                }
                            }
                            catch
                            {
                            }

                            var template = EntityBase.Deserialise<ScriptTemplate>(templateNode.ToString());
                            AddScriptTemplate(template);
                        }
                    }
                    catch (Exception)
                    {
                    }

                }
                
            }


        



            foreach (var file in _files)
            {
                if (file.ToLower().EndsWith("xml"))
                {
                    try
                    {
                        // Mail templates get the same rewrite and are listed under Mail Templates
                        // by name.
                        foreach (var templateNode in XElement.Load(file).Elements("MailTemplates").Select(t => t))
                        {
                            try
                            {
                                foreach (var node in templateNode.DescendantNodes())
                                {
                                    try
                                    {
                                        if (node.NodeType == System.Xml.XmlNodeType.Element)
                                        {
                                            var element = node as XElement;
                                            if (element != null && element.Name.LocalName == "Id")
                                            {
                                                try
                                                {
                                                    var guid = new Guid(element.Value);
                                                    element.Value = Guid.Empty.ToString();
                                                }
                                                catch (Exception)
                                                {
                                                }
                                            }
                                        }
                                    }
                                    catch
                                    {
                                    }

                                }
                            }
                            catch
                            {
                            }

                            var template = EntityBase.Deserialise<TaskSendMailTemplate>(templateNode.ToString());
                            AddMailTemplate(template);
                        }
                    }
                    catch
                    {
                    }
                }
              else
                {
                    try
                    {
                        var reader = new StreamReader(file);
                        var decryptStr = reader.ReadToEnd();
                        reader.Close();
                       foreach (var templateNode in XElement.Load(new StringReader(EncryptionHelper.DecryptStringAES(decryptStr))).Elements("MailTemplates").Select(t => t))
                        {
                            try
                            {
                                foreach (var node in templateNode.DescendantNodes())
                                {
                                    try
                                    {
                                        if (node.NodeType == System.Xml.XmlNodeType.Element)
                                        {
                                            var element = node as XElement;
                                            if (element != null && element.Name.LocalName == "Id")
                                            {
                                                try
                                                {
                                                    var guid = new Guid(element.Value);
                                                    element.Value = Guid.Empty.ToString();
                                                }
                                                catch (Exception)
                                                {
                                                }
                                            }
                                        }
                                    }
                                    catch
                                    {
                                    }

                                }
                            }
                            catch
                            {
                            }

                            var template = EntityBase.Deserialise<TaskSendMailTemplate>(templateNode.ToString());
                            AddMailTemplate(template);
                        }
                    }
                    catch
                    {
                    } 
                }
                
            }



            foreach (var file in _files)
            {
                if (file.ToLower().EndsWith("xml"))
                {
                    try
                    {
                        // SQL command templates come from MssqlCommandTemplates elements, get the
                        // same rewrite and are listed under SQL Command Templates.
                        foreach (var templateNode in XElement.Load(file).Elements("MssqlCommandTemplates").Select(t => t))
                        {
                            try
                            {
                                foreach (var node in templateNode.DescendantNodes())
                                {
                                    try
                                    {
                                        if (node.NodeType == System.Xml.XmlNodeType.Element)
                                        {
                                            var element = node as XElement;
                                            if (element != null && element.Name.LocalName == "Id")
                                            {
                                                try
                                                {
                                                    var guid = new Guid(element.Value);
                                                    element.Value = Guid.Empty.ToString();
                                                }
                                                catch (Exception)
                                                {
                                                }
                                            }
                                        }
                                    }
                                    catch
                                    {
                                    }

                                }
                            }
                            catch
                            {
                            }

                            var template = EntityBase.Deserialise<MssqlCommandTemplate>(templateNode.ToString());
                            AddMssqlCommandTemplate(template);
                        }
                    }
                    catch
                    {
                    } 
                }
               else
                {
                    try
                    {
                        var reader = new StreamReader(file);
                        var decryptStr = reader.ReadToEnd();
                        reader.Close();
                       foreach (var templateNode in XElement.Load(new StringReader(EncryptionHelper.DecryptStringAES(decryptStr))).Elements("MssqlCommandTemplates").Select(t => t))
                        {
                            try
                            {
                                foreach (var node in templateNode.DescendantNodes())
                                {
                                    try
                                    {
                                        if (node.NodeType == System.Xml.XmlNodeType.Element)
                                        {
                                            var element = node as XElement;
                                            if (element != null && element.Name.LocalName == "Id")
                                            {
                                                try
                                                {
                                                    var guid = new Guid(element.Value);
                                                    element.Value = Guid.Empty.ToString();
                                                }
                                                catch (Exception)
                                                {
                                                }
                                            }
                                        }
                                    }
                                    catch
                                    {
                                    }

                                }
                            }
                            catch
                            {
                            }

                            var template = EntityBase.Deserialise<MssqlCommandTemplate>(templateNode.ToString());
                            AddMssqlCommandTemplate(template);
                        }
                    }
                    catch
                    {
                    }

                }
                
            }



            foreach (var file in _files)
            {
                if (file.ToLower().EndsWith("xml"))
                {
                    try
                    {
                        // Template variables get no tree node. They are kept in _templateVariables
                        // and saved only together with a template that uses them.
                        foreach (var templateNode in XElement.Load(file).Elements("TemplateVariables").Select(t => t))
                        {
                            try
                            {
                                foreach (var node in templateNode.DescendantNodes())
                                {
                                    try
                                    {
                                        if (node.NodeType == System.Xml.XmlNodeType.Element)
                                        {
                                            var element = node as XElement;
                                            if (element != null && element.Name.LocalName == "Id")
                                            {
                                                try
                                                {
                                                    var guid = new Guid(element.Value);
                                                    element.Value = Guid.Empty.ToString();
                                                }
                                                catch (Exception)
                                                {
                                                }
                                            }
                                        }
                                    }
                                    catch
                                    {
                                    }

                                }
                            }
                            catch
                            {
                            }

                            var variable = EntityBase.Deserialise<TemplateVariable>(templateNode.ToString());
                            // List.Contains skips a variable already held, as judged by the type's
                            // equality, so the same variable found in several files is kept once.
                            if (!_templateVariables.Contains(variable))
                                _templateVariables.Add(variable);
                        }
                    }
                    catch
                    {
                    }  
                }
              else
                {
                    try
                    {
                        var reader = new StreamReader(file);
                        var decryptStr = reader.ReadToEnd();
                        reader.Close();
                       foreach (var templateNode in XElement.Load(new StringReader(EncryptionHelper.DecryptStringAES(decryptStr))).Elements("TemplateVariables").Select(t => t))
                        {
                            try
                            {
                                foreach (var node in templateNode.DescendantNodes())
                                {
                                    try
                                    {
                                        if (node.NodeType == System.Xml.XmlNodeType.Element)
                                        {
                                            var element = node as XElement;
                                            if (element != null && element.Name.LocalName == "Id")
                                            {
                                                try
                                                {
                                                    var guid = new Guid(element.Value);
                                                    element.Value = Guid.Empty.ToString();
                                                }
                                                catch (Exception)
                                                {
                                                }
                                            }
                                        }
                                    }
                                    catch
                                    {
                                    }

                                }
                            }
                            catch
                            {
                            }

                            var variable = EntityBase.Deserialise<TemplateVariable>(templateNode.ToString());
                            if (!_templateVariables.Contains(variable))
                                _templateVariables.Add(variable);
                        }
                    }
                    catch
                    {
                    }  
                }
              
            }



            foreach (var file in _files)
            {
                if (file.ToLower().EndsWith("xml"))
                {
                    try
                    {
                        // UserVariables elements become GlobalVariable nodes under User Variables,
                        // labelled by Name, after the same GUID Id rewrite.
                        foreach (var variableNode in XElement.Load(file).Elements("UserVariables").Select(t => t))
                        {
                            try
                            {
                                foreach (var node in variableNode.DescendantNodes())
                                {
                                    try
                                    {
                                        if (node.NodeType == System.Xml.XmlNodeType.Element)
                                        {
                                            var element = node as XElement;
                                            if (element != null && element.Name.LocalName == "Id")
                                            {
                                                try
                                                {
                                                    var guid = new Guid(element.Value);
                                                    element.Value = Guid.Empty.ToString();
                                                }
                                                catch (Exception)
                                                {
                                                }
                                            }
                                        }
                                    }
                                    catch
                                    {
                                    }

                                }
                            }
                            catch
                            {
                            }

                            var variable = EntityBase.Deserialise<GlobalVariable>(variableNode.ToString());
                            AddGlobalVariable(variable);
                        }
                    }
                    catch
                    {
                    }
                }
               else
                {
                    try
                    {
                        var reader = new StreamReader(file);
                        var decryptStr = reader.ReadToEnd();
                        reader.Close();
                       foreach (var variableNode in XElement.Load(new StringReader(EncryptionHelper.DecryptStringAES(decryptStr))).Elements("UserVariables").Select(t => t))
                        {
                            try
                            {
                                foreach (var node in variableNode.DescendantNodes())
                                {
                                    try
                                    {
                                        if (node.NodeType == System.Xml.XmlNodeType.Element)
                                        {
                                            var element = node as XElement;
                                            if (element != null && element.Name.LocalName == "Id")
                                            {
                                                try
                                                {
                                                    var guid = new Guid(element.Value);
                                                    element.Value = Guid.Empty.ToString();
                                                }
                                                catch (Exception)
                                                {
                                                }
                                            }
                                        }
                                    }
                                    catch
                                    {
                                    }

                                }
                            }
                            catch
                            {
                            }

                            var variable = EntityBase.Deserialise<GlobalVariable>(variableNode.ToString());
                            AddGlobalVariable(variable);
                        }
                    }
                    catch
                    {
                    }  
                }
                
            }



            foreach (var file in _files)
            {
                if (file.ToLower().EndsWith("xml"))
                {
                    try
                    {
                        // Connector objects are parsed by their connectors, which add their own
                        // nodes under Connector Objects.
                        foreach (var mapNode in XElement.Load(file).Elements("ConnectorObjects").Select(c => c))
                        {
                            AddAndDeserializeConnectorObject(mapNode.ToString());
                        }
                    }
                    catch
                    {
                    }
              
                }
                else
                {
                    var reader = new StreamReader(file);
                    var decryptStr = reader.ReadToEnd();
                    reader.Close();
                    foreach (var mapNode in XElement.Load(new StringReader(EncryptionHelper.DecryptStringAES(decryptStr))).Elements("ConnectorObjects").Select(c => c))
                    {
                        AddAndDeserializeConnectorObject(mapNode.ToString());
                    }
               
                }

            }



            // Rebuilt on every read so it holds only maps from the current files.
            _mapDictionary = new Dictionary<Map, Version>();
            foreach (var file in _files)
            {
                if (file.ToLower().EndsWith("xml"))
                {
                    try
                    {
                        var mapNodes = XElement.Load(file).Elements("Maps").Elements();
                        var version = string.Empty;
                        foreach (var mapNode in mapNodes)
                        {
                            // Reset for every map so one map's version never carries over into the
                            // next.
                            version = string.Empty;
                            var saveVersionNumber = false;
                            try
                            {
                                foreach (var node in mapNode.DescendantNodes())
                                {
                                    try
                                    {
                                        if (node.NodeType == System.Xml.XmlNodeType.Element)
                                        {
                                            var element = node as XElement;
                                            if (element != null && element.Name.LocalName == "Id")
                                            {
                                                try
                                                {
                                                    var guid = new Guid(element.Value);
                                                    element.Value = Guid.Empty.ToString();
                                                }
                                                catch (Exception)
                                                {
                                                }
                                            }
                                            if (!saveVersionNumber)
                                            {
                                                if (element != null && element.Name.LocalName == "Version")
                                                {
                                                    foreach (var ele in element.Elements())
                                                    {
                                                        if (string.IsNullOrEmpty(version))
                                                        {
                                                            version = ele.Value;
                                                        }
                                                        else
                                                        {
                                                            version = string.Format("{0}.{1}", version, ele.Value);
                                                        }
                                                    }
                                                    saveVersionNumber = true;
                                                }
                                            }

                                        }
                                    }
                                    catch
                                    {
                                    }

                                }
                                // new Version needs two to four numeric parts. A map with no
                                // Version element leaves the string empty, the constructor throws
                                // and the catch leaves the map out of the tree. A map equal to one
                                // already added makes Dictionary.Add throw, with the same effect.
                                var map = EntityBase.Deserialise<Map>(mapNode.ToString());
                                _mapDictionary.Add(map, new Version(version));
                                AddMap(map);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                    catch
                    {
                    }

                }
                else
                {
                    try
                    {
                        var reader = new StreamReader(file);
                        var decryptStr = reader.ReadToEnd();
                        reader.Close();
                        var mapNodes = XElement.Load(new StringReader(EncryptionHelper.DecryptStringAES(decryptStr))).Elements("Maps").Elements();
                        var version = string.Empty;
                        foreach (var mapNode in mapNodes)
                        {
                            version = string.Empty;
                            var saveVersionNumber = false;
                            try
                            {
                                foreach (var node in mapNode.DescendantNodes())
                                {
                                    try
                                    {
                                        if (node.NodeType == System.Xml.XmlNodeType.Element)
                                        {
                                            var element = node as XElement;
                                            if (element != null && element.Name.LocalName == "Id")
                                            {
                                                try
                                                {
                                                    var guid = new Guid(element.Value);
                                                    element.Value = Guid.Empty.ToString();
                                                }
                                                catch (Exception)
                                                {
                                                }
                                            }
                                            if (!saveVersionNumber)
                                            {
                                                if (element != null && element.Name.LocalName == "Version")
                                                {
                                                    foreach (var ele in element.Elements())
                                                    {
                                                        if (string.IsNullOrEmpty(version))
                                                        {
                                                            version = ele.Value;
                                                        }
                                                        else
                                                        {
                                                            version = string.Format("{0}.{1}", version, ele.Value);
                                                        }
                                                    }
                                                    saveVersionNumber = true;
                                                }
                                            }
                                        }
                                    }
                                    catch
                                    {
                                    }

                                }
                                var map = EntityBase.Deserialise<Map>(mapNode.ToString());
                                _mapDictionary.Add(map, new Version(version));
                                AddMap(map);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }



            foreach (var file in _files)
            {
                if (file.ToLower().EndsWith("xml"))
                {
                    try
                    {
                        // Each DefaultConnections element goes to the first registered connector
                        // whose handler returns true, and that handler adds its own nodes under
                        // Default Connections. A handler that throws counts as not handling the
                        // element.
                        foreach (var configChildNode in XElement.Load(file).Elements("DefaultConnections").Select(t => t))
                        {
                            foreach (var registeredConnector in SessionFactory.GetConnectors().RegisteredConnectors)
                            {
                                try
                                {
                                    if (registeredConnector.HandleDefaultConnectionDeserialise(treeImport1, _defaulConnectionsNode, configChildNode))
                                        break;
                                }
                                catch
                                {
                                }
                            }


                        }
                    }
                    catch
                    {
                    }
                }
              else
                {
                    try
                    {
                        var reader = new StreamReader(file);
                        var decryptStr = reader.ReadToEnd();
                        reader.Close();
                        foreach (var configChildNode in XElement.Load(new StringReader(EncryptionHelper.DecryptStringAES(decryptStr))).Elements("DefaultConnections").Select(t => t))
                        {
                            foreach (var registeredConnector in SessionFactory.GetConnectors().RegisteredConnectors)
                            {
                                try
                                {
                                    if (registeredConnector.HandleDefaultConnectionDeserialise(treeImport1, _defaulConnectionsNode, configChildNode))
                                        break;
                                }
                                catch
                                {
                                }
                            }


                        }
                    }
                    catch
                    {
                    }
                }
               
            }



            // Every category that received entries starts fully ticked, so by default everything
            // read is imported.
            if (_mapNode.Nodes.Count > 0)
            {
                _mapNode.Checked = true;
                MarkUnMarkNodes(_mapNode, true);
            }

            if (_constantNode.Nodes.Count > 0)
            {
                _constantNode.Checked = true;
                MarkUnMarkNodes(_constantNode, true);
            }

            // Data sources are ticked only when CountChildren finds nodes three or more levels
            // below the category.
            if (CountChildren(_dataSourceNode) > 0)
            {
                _dataSourceNode.Checked = true;
                MarkUnMarkNodes(_dataSourceNode, true);
            }

            if (_translationNode.Nodes.Count > 0)
            {
                _translationNode.Checked = true;
                MarkUnMarkNodes(_translationNode, true);
            }

            // Any non-empty template group also ticks the shared Templates parent.
            if (_scriptTemplateNode.Nodes.Count > 0)
            {
                _templateNode.Checked = true;
                _scriptTemplateNode.Checked = true;
                MarkUnMarkNodes(_scriptTemplateNode, true);
            }
            if (_mailTemplateNode.Nodes.Count > 0)
            {
                _templateNode.Checked = true;
                _mailTemplateNode.Checked = true;
                MarkUnMarkNodes(_mailTemplateNode, true);
            }
            if (_sqlCommandNode.Nodes.Count > 0)
            {
                _templateNode.Checked = true;
                _sqlCommandNode.Checked = true;
                MarkUnMarkNodes(_sqlCommandNode, true);
            }

            if (_variableNode.Nodes.Count > 0)
            {
                _variableNode.Checked = true;
                MarkUnMarkNodes(_variableNode, true);
            }

            if (_defaulConnectionsNode.Nodes.Count > 0)
            {
                _defaulConnectionsNode.Checked = true;
                MarkUnMarkNodes(_defaulConnectionsNode, true);
            }

            // Adds up the entries: direct children of most categories plus the data sources under
            // each connector node. Template variables are not counted because they have no nodes.
            var count = 0;
            count += _mapNode.Nodes.Count;
            count += _constantNode.Nodes.Count;
            foreach (var node in _dataSourceNode.Nodes)
            {
                count += ((TreeListNode)node).Nodes.Count;
            }
            try
            {
                count += _translationNode.Nodes.Count;
            }
            catch
            {
            }
            try
            {
                count += _scriptTemplateNode.Nodes.Count;
            }
            catch
            {
            }
            try
            {
                count += _mailTemplateNode.Nodes.Count;
            }
            catch
            {
            }
            try
            {
                count += _sqlCommandNode.Nodes.Count;
            }
            catch
            {
            }
            try
            {
                count += _variableNode.Nodes.Count;
            }
            catch
            {
            }
            try
            {
                count += _defaulConnectionsNode.Nodes.Count;
            }
            catch
            {
            }
            try
            {
                count += _connectorObjectNode.Nodes.Count;
            }
            catch
            {
            }

            // When no entries are found in any file, a numbered notice is shown and the tree stays
            // as built.
            if (count == 0)
            {
                MessageHelper.Show(213, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }

        /// <summary>
        /// Lists the map by its Id and keeps the Map in the node Tag, which is what ProcessMap
        /// later reads.
        /// </summary>
        private void AddMap(Map map)
        {
            var node = treeImport1.AppendNode(new object[] { map.Id }, _mapNode);
            node.Tag = map;
            _maps.Add(map);
        }

        /// <summary>
        /// Lists the constant by its Id; ProcessConstant saves the instance held in Tag.
        /// </summary>
        private void AddConstant(Constant constant)
        {
            var node = treeImport1.AppendNode(new object[] { constant.Id }, _constantNode);
            node.Tag = constant;

            _constants.Add(constant);
        }

        /// <summary>
        /// Hands the data source to the connector node whose Tag is the Type of its connector, and
        /// the data source's ImportNode builds its own nodes there. If no node matches, as for a
        /// connector without an import node name, nothing is added.
        /// </summary>
        private void AddRealtimeDataSources(RealTimeDataSourceBase dataSource)
        {
            foreach (var node in _dataSourceNode.Nodes)
            {
                if ((Type)((TreeListNode)node).Tag == dataSource.Connector.GetType())
                {
                    dataSource.ImportNode(treeImport1, (TreeListNode)node, dataSource);
                }
            }
        }

        /// <summary>
        /// Offers the serialised object to each registered connector until one returns true; that
        /// connector adds the nodes. An exception counts as a refusal, and the next connector is
        /// tried.
        /// </summary>
        private void AddAndDeserializeConnectorObject(string conObject)
        {
            foreach (var connector in SessionFactory.GetConnectors().RegisteredConnectors)
            {
                try
                {
                    if (connector.DeserialiseConnectorObject(treeImport1, _connectorObjectNode, conObject))
                        return;
                }
                catch
                {
                }
            }


        }

        /// <summary>
        /// The template and variable adders label the node with Name and keep the entity in Tag;
        /// they keep no separate lists.
        /// </summary>
        private void AddScriptTemplate(ScriptTemplate template)
        {
            var node = treeImport1.AppendNode(new object[] { template.Name }, _scriptTemplateNode);
            node.Tag = template;
        }

        private void AddMssqlCommandTemplate(MssqlCommandTemplate template)
        {
            var node = treeImport1.AppendNode(new object[] { template.Name }, _sqlCommandNode);
            node.Tag = template;
        }

        private void AddMailTemplate(TaskSendMailTemplate template)
        {
            var node = treeImport1.AppendNode(new object[] { template.Name }, _mailTemplateNode);
            node.Tag = template;
        }

        private void AddGlobalVariable(GlobalVariable variable)
        {
            var node = treeImport1.AppendNode(new object[] { variable.Name }, _variableNode);
            node.Tag = variable;
        }

        /// <summary>
        /// Translation tables are labelled by Id, the same key ProcessTranslationTable uses to find
        /// a stored table to replace.
        /// </summary>
        private void AddTranslationTable(TranslationTable table)
        {
            var node = treeImport1.AppendNode(new object[] { table.Id }, _translationNode);
            node.Tag = table;
        }


        /// <summary>
        /// Counts the nodes at least three levels below node; its children and grandchildren are
        /// never counted, because each step adds the child counts of the nodes one level further
        /// down. Example: node, A, B, with B holding C and D, returns 2.
        /// </summary>
        private int CountChildren(TreeListNode node)
        {
            var count = 0;

            foreach (TreeListNode n in node.Nodes)
            {
                CountChildrenRecursive(n, ref count);
            }


            return count;
        }

        /// <summary>
        /// For each child n of node, first recurses into n and then adds the number of n's own
        /// children.
        /// </summary>
        private void CountChildrenRecursive(TreeListNode node, ref int count)
        {

            foreach (TreeListNode n in node.Nodes)
            {
                CountChildrenRecursive(n, ref count);
                count += n.Nodes.Count;
            }




        }

        /// <summary>
        /// Works depth first: every child is first recursed into, then imported itself if it has a
        /// Tag, is ticked and no stop has been requested. Each nested call reports its own
        /// percentage for its level.
        /// </summary>
        private void ProcessRealTimeDataSourceImport(TreeListNode node)
        {
            if (_stopImport) return;

            var progress = 0f;
            foreach (TreeListNode nd in node.Nodes)
            {
                if (_worker.CancellationPending) return;
                progress++;
                var position = (progress/node.Nodes.Count)*100;
                _worker.ReportProgress(Convert.ToInt32(position));
                ProcessRealTimeDataSourceImport(nd);

                if (nd.Tag == null || !nd.Checked) continue;
                if (_stopImport) continue;

                try
                {
                    var dataSource = nd.Tag as RealTimeDataSourceBase;

                    // A connector that is not set up is asked about once per run. Yes adds it to
                    // _invalidConnectors so its later data sources are skipped silently. No sets
                    // _stopImport and ends this method. The connector name fills in the prompt.
                    if (!dataSource.Connector.IsConnectorSetUp())
                    {
                        if (_invalidConnectors.Contains(dataSource.Connector.Id)) continue;

                        switch (
                            MessageHelper.Show(252, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                dataSource.Connector.Name))
                        {
                            case DialogResult.Yes:
                                _invalidConnectors.Add(dataSource.Connector.Id);
                                break;

                            case DialogResult.No:
                                _stopImport = true;
                                return;
                        }

                        // After a Yes, the current data source is skipped as well.
                        continue;
                    }

                    if (dataSource != null)
                    {
                        try
                        {
                            // Tenants reported by ValidateDataSource are mapped through
                            // FormImportTenantSelect. A source tenant whose technical name is
                            // already in _mappingList is not asked about again, so one answer
                            // covers later data sources and maps.
                            var invalidTenants = dataSource.ValidateDataSource();

                            if (invalidTenants.Count > 0)
                            {
                                foreach (var invalidTenant in invalidTenants)
                                {
                                    var exist = false;
                                    foreach (var importMapping in _mappingList)
                                    {
                                        if (invalidTenant.TechnicalName == importMapping.SourceTenant)
                                        {
                                            exist = true;
                                        }
                                    }

                                    if (!exist)
                                    {
                                        var importMapping = new ImportMapping
                                        {
                                            SourceTenant = invalidTenant.TechnicalName,
                                            TenantType = dataSource.Connector.GetType().ToString()
                                        };
                                        var importTenantSelect =
                                            new FormImportTenantSelect(invalidTenant,
                                                SessionFactory.GetConnectors()
                                                    .FindConnector(dataSource.Connector.GetType().FullName)
                                                    .Assembly, importMapping,
                                                SessionFactory.GetConnectors()
                                                    .FindConnector(dataSource.Connector.GetType().FullName));
                                        // The dialog receives importMapping, and the mapping is
                                        // appended after the dialog closes without checking its
                                        // result.
                                        importTenantSelect.ShowDialog();
                                        _mappingList.Add(importMapping);
                                    }
                                }

                                // Applies every mapping collected so far in the run to the data
                                // source, not just the new ones.
                                dataSource.UpdateRealTimeDataSourceTenants(_mappingList);
                            }

                            dataSource.ValidateImportDataSource(true);
                            dataSource.ValidateRealTimeDataSourceIdentifiers();
                        }
                        catch (Exception ex)
                        {
                            MessageHelper.Show(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }

                    }
                }
                catch (Exception ex)
                {
                    _importErrors = true;
                    EventLogHelper.Entry(ex.Message, EventLogEntryType.Error);
                }
            }
        }

        /// <summary>
        /// Saves a ticked constant; nodes that are unticked or have no Tag are ignored. Failures go
        /// to the event log and mark the run as having errors without stopping it.
        /// </summary>
        private void ProcessConstant(TreeListNode node)
        {
            if (_stopImport) return;
            if (node.Tag == null || !node.Checked) return;

            try
            {

                var constant = node.Tag as Constant;
                constant?.Save();

            }
            catch (Exception ex)
            {
                _importErrors = true;
                EventLogHelper.Entry(ex.Message, EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Replaces by Id: a stored table with the same Id is deleted before the imported one is
        /// saved.
        /// </summary>
        private void ProcessTranslationTable(TreeListNode node)
        {
            if (_stopImport) return;
            if (node.Tag == null || !node.Checked) return;

            var translationTable = node.Tag as TranslationTable;

            try
            {
                if (translationTable != null)
                {
                    var existingTable = EntityBase.Get<TranslationTable>(translationTable.Id);

                    if (existingTable != null)
                    {
                        existingTable.Delete();
                    }

                }


                translationTable?.Save();
            }
            catch (Exception ex)
            {
                _importErrors = true;
                EventLogHelper.Entry(ex.Message, EventLogEntryType.Error);
            }

        }

        /// <summary>
        /// Replaces a stored script template with the same Name, then saves every pending template
        /// variable that the script references.
        /// </summary>
        private void ProcessScriptTemplate(TreeListNode node)
        {
            if (_stopImport) return;
            if (node.Tag == null || !node.Checked) return;

            var template = node.Tag as ScriptTemplate;


            if (template != null)
            {
                try
                {
                    var existingTemplate = EntityBase.Get<ScriptTemplate>(template.Name);

                    if (existingTemplate != null)
                    {
                        existingTemplate.Delete();
                    }

                    template.Save();
                }
                catch (Exception ex)
                {
                    _importErrors = true;
                    EventLogHelper.Entry(ex.Message, EventLogEntryType.Error);
                    return;
                }

                // Used variables are removed after the loop because removing from
                // _templateVariables while enumerating it would throw. Once removed, a variable is
                // not saved again for a later template.
                var variablesToRemove = new List<TemplateVariable>();


                foreach (var variable in _templateVariables)
                {
                    if (!template.ScriptContains(variable)) continue;
                    ProcessTemplateVariable(variable);
                    variablesToRemove.Add(variable);
                }

                foreach (var variable in variablesToRemove)
                {
                    _templateVariables.Remove(variable);
                }


            }

        }

        /// <summary>
        /// Uses the same replace-by-name and variable handling as script templates, matching
        /// variables through CommandContains.
        /// </summary>
        private void ProcessMssqlCommandTemplate(TreeListNode node)
        {
            if (_stopImport) return;
            if (node.Tag == null || !node.Checked) return;

            var template = node.Tag as MssqlCommandTemplate;


            if (template != null)
            {

                try
                {
                    var existingTemplate = EntityBase.Get<MssqlCommandTemplate>(template.Name);

                    if (existingTemplate != null)
                    {
                        existingTemplate.Delete();
                    }
                    template.Save();
                }
                catch (Exception ex)
                {
                    _importErrors = true;
                    EventLogHelper.Entry(ex.Message, EventLogEntryType.Error);
                    return;
                }

                var variablesToRemove = new List<TemplateVariable>();


                foreach (var variable in _templateVariables)
                {
                    if (!template.CommandContains(variable)) continue;
                    ProcessTemplateVariable(variable);
                    variablesToRemove.Add(variable);
                }

                foreach (var variable in variablesToRemove)
                {
                    _templateVariables.Remove(variable);
                }


            }

        }

        /// <summary>
        /// Replaces by name: a stored variable with the same Name is deleted before this one is
        /// saved.
        /// </summary>
        private void ProcessTemplateVariable(TemplateVariable variable)
        {
            var variableToDelete = TemplateVariable.FindByName(variable.Name);

            if (variableToDelete != null)
            {
                variableToDelete.Delete();
            }

            variable.Save();
        }

        /// <summary>
        /// Unlike templates, an existing variable with the same Name is kept and only its Value is
        /// overwritten. A new variable is saved only when none exists.
        /// </summary>
        private void ProcessUserVariable(TreeListNode node)
        {
            if (_stopImport) return;
            if (node.Tag == null || !node.Checked) return;

            var userVariable = node.Tag as GlobalVariable;

            if (userVariable != null)
            {
                var exisitngVariable = GlobalVariable.FindByName(userVariable.Name);

                if (exisitngVariable != null)
                {
                    exisitngVariable.Value = userVariable.Value;
                    exisitngVariable.Save();
                    return;
                }

                userVariable.Save();
            }

        }

        /// <summary>
        /// Mail template counterpart of ProcessScriptTemplate, matching variables through
        /// MailContains.
        /// </summary>
        private void ProcessMailTemplate(TreeListNode node)
        {
            if (_stopImport) return;
            if (node.Tag == null || !node.Checked) return;

            var template = node.Tag as TaskSendMailTemplate;

            if (template != null)
            {
                try
                {
                    var existingTemplate = EntityBase.Get<TaskSendMailTemplate>(template.Name);

                    if (existingTemplate != null)
                    {
                        existingTemplate.Delete();
                    }
                    template.Save();
                }
                catch (Exception ex)
                {
                    _importErrors = true;
                    EventLogHelper.Entry(ex.Message, EventLogEntryType.Error);
                    return;
                }
                var variablesToRemove = new List<TemplateVariable>();


                foreach (var variable in _templateVariables)
                {
                    if (!template.MailContains(variable)) continue;
                    ProcessTemplateVariable(variable);
                    variablesToRemove.Add(variable);
                }

                foreach (var variable in variablesToRemove)
                {
                    _templateVariables.Remove(variable);
                }


            }

        }

        /// <summary>
        /// For each connector node under Connector Objects, collects the ticked leaf nodes below
        /// it. It passes their Tags, cast to EntityBase, to the connector whose Type equals the
        /// node's Tag; a Tag that is not an EntityBase becomes null in the list. The connector
        /// reports problems through errorMessage, which is logged, shown and marks the run as
        /// having errors.
        /// </summary>
        private void ProcessConnectorObjects(TreeListNode node)
        {
            foreach (TreeListNode connectorNode in node.Nodes)
            {
                IList<TreeListNode> childNodes = new List<TreeListNode>();
                AddFinalNodeToList(childNodes, connectorNode);
                IList<EntityBase> convertedNodes = new List<EntityBase>();
                foreach (var childNode in childNodes)
                {

                    convertedNodes.Add(childNode.Tag as EntityBase);
                }

                // First throws when no registered connector has that Type. The tick state of the
                // connector node itself is not consulted; only the leaves' ticks matter.
                var connector =
                    SessionFactory.GetConnectors()
                        .RegisteredConnectors.First(x => x.GetType() == (Type) connectorNode.Tag);
                string errorMessage = string.Empty;
                connector.HandleConnectorImportObjects(convertedNodes, out errorMessage, _worker);
                if (!string.IsNullOrEmpty(errorMessage))
                {
                    _importErrors = true;
                    EventLogHelper.Entry(errorMessage, EventLogEntryType.Error);
                    MessageHelper.Show(errorMessage, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        private void CheckVersionNumber(Map map)
        {
            if (!_mapDictionary.ContainsKey(map))
                return;

            var vers = _mapDictionary[map].ToString().Split('.');

            if (Convert.ToInt32(vers[2]) < 13 || (Convert.ToInt32(vers[2]) == 13 && Convert.ToInt32(vers[3]) < 1))
            {
                foreach(var task in map.Tasks)
                {
                    task.Enable = true;
                }
            }
        }
        /// <summary>
        /// Imports one ticked map in these steps: narrow its tenants, check both connectors,
        /// replace any stored map with the same Id unless its real-time source is registered, remap
        /// tenants for the destination and the data source, reset run history, link variables, and
        /// save the map owned by the current user. Every refusal returns without saving, and
        /// exceptions are logged, shown with the map's Id and mark the run as having errors.
        /// </summary>
        private void ProcessMap(TreeListNode node)
        {
            if (_stopImport) return;
            if (node.Tag == null || !node.Checked) return;

            try
            {
                var map = node.Tag as Map;
                try
                {
                    if (map == null) return;

                    // Keeps only the selected tenants when any are selected, otherwise all of
                    // them. With A and C selected out of A, B and C the list becomes A, C; with
                    // none selected all three stay.
                    map.Tenants = map.Tenants.Where(o => o.Selected).Count() > 0? map.Tenants.Where(o => o.Selected).ToList(): map.Tenants.ToList();
                    CheckVersionNumber(map);
                    // A destination connector that is not set up gets the same once-per-run Yes/No
                    // prompt as data sources; here Yes also skips this map.
                    if (!map.Destination.Connector.IsConnectorSetUp())
                    {
                        if (_invalidConnectors.Contains(map.Destination.Connector.Id)) return;

                        switch (
                            MessageHelper.Show(252, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                map.Destination.Connector.Name))
                        {
                            case DialogResult.Yes:
                                _invalidConnectors.Add(map.Destination.Connector.Id);
                                return;

                            case DialogResult.No:

                                _stopImport = true;
                                return;
                        }
                    }

                    try
                    {
                        // A failed destination validation asks with the map Id and the error text.
                        // Yes skips this map and puts the destination connector on the skip list;
                        // No stops the run.
                        map.Destination.ValidateImportDestination();
                    }
                    catch (Exception ex)
                    {
                        switch (
                            MessageHelper.Show(358, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                new List<string> { map.Id, ex.Message }))
                        {
                            case DialogResult.Yes:
                                _invalidConnectors.Add(map.Destination.Connector.Id);
                                return;

                            case DialogResult.No:
                                _stopImport = true;
                                return;
                        }
                    }

                    // The data-source connector may be null, and then this check is skipped.
                    if (map.DataSource.Connector != null && !map.DataSource.Connector.IsConnectorSetUp() && !_stopImport)
                    {
                        if (_invalidConnectors.Contains(map.DataSource.Connector.Id)) return;

                        switch (
                            MessageHelper.Show(252, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                map.DataSource.Connector.Name))
                        {
                            case DialogResult.Yes:
                                _invalidConnectors.Add(map.DataSource.Connector.Id);
                                return;

                            case DialogResult.No:

                                _stopImport = true;
                                return;
                        }
                    }


                    // Looks up a stored map with the same Id under a write security check.
                    var existingMap = Map.Get(map.Id, Map.SecurityCheck.MapAccess, true, Map.MapRunType.Unknown);

                    if (existingMap != null)
                    {
                        // A stored map is not replaced when the incoming map's data source is a
                        // registered real-time source; the user is warned and the import of this
                        // map ends.
                        if (map.DataSource is RealTimeDataSourceAssociationBase &&
                            ((RealTimeDataSourceAssociationBase)map.DataSource).RealTimeDataSource.Registered)
                        {
                            MessageHelper.Show(318, MessageBoxButtons.OK, MessageBoxIcon.Warning, new List<string> { map.Id });
                            map.UnlockRecord();
                            return;
                        }

                        // When Delete returns false, this map's import also ends, with a warning
                        // naming the stored map.
                        if (!existingMap.Delete())
                        {
                            MessageHelper.Show(324, MessageBoxButtons.OK, MessageBoxIcon.Warning, new List<string> { existingMap.Id });
                            map.UnlockRecord();
                            return;
                        }
                    }

                    IList<TenantBase> destinationTenants;
                    try
                    {
                        // Gets the tenants the destination offers for the selected tenant count. A
                        // failure gives an empty list, and with no destination tenants the
                        // matching below changes nothing, so the map keeps its tenants.
                        destinationTenants = map.Destination.HandleGetDefaultTenants(map.SelectedTenantCount());
                    }
                    catch (Exception)
                    {
                        destinationTenants = new List<TenantBase>();
                    }
                    var tenantsToRemove = new List<TenantBase>();
                    var newTenants = new List<TenantBase>();


                    // Matches each map tenant to a destination tenant by technical name. A match
                    // takes the destination's server and display name and is collected in
                    // newTenants once per technical name. An unselected tenant with no match is
                    // dropped. A selected one is renamed through _mappingList, and the user is
                    // asked when no mapping exists for it.
                    foreach (var mapTenant in map.Tenants)
                    {
                        var tenantExists = false;
                        foreach (var destinationTenant in destinationTenants)
                        {
                            if (destinationTenant.TechnicalName == mapTenant.TechnicalName)
                            {
                                mapTenant.ServerName = destinationTenant.ServerName;
                                mapTenant.Name = destinationTenant.Name;
                                tenantExists = true;
                                var exitsInList = false;
                                foreach (var newTenant in newTenants)
                                {
                                    if (newTenant.TechnicalName == destinationTenant.TechnicalName)
                                    {
                                        exitsInList = true;
                                        break;                                       
                                    }
                                }

                                if (exitsInList)
                                    break;

                                // Duplicates by technical name are kept out, so two source tenants
                                // matching the same destination give a single entry.
                                newTenants.Add(mapTenant);
                                break;
                            }
                        }


                        if (!tenantExists && destinationTenants.Count > 0)
                        {
                            if (mapTenant.Selected)
                            {
                                var exists = false;
                                // An earlier mapping for this source name renames the tenant, and
                                // exists is set only when the new name is a destination tenant.
                                foreach (var importMapping in _mappingList)
                                {
                                    if (importMapping.SourceTenant == mapTenant.TechnicalName)
                                    {
                                        mapTenant.TechnicalName = importMapping.TargetTenant;
                                        foreach (var destinationTenant in destinationTenants)
                                        {
                                            if (mapTenant.TechnicalName == destinationTenant.TechnicalName)
                                            {
                                                mapTenant.ServerName = destinationTenant.ServerName;
                                                mapTenant.Name = destinationTenant.Name;
                                                exists = true;
                                            }
                                        }
                                    }
                                }

                                if (!exists)
                                {
                                    var tenant = new InvalidTenant
                                    {
                                        Name = mapTenant.Name,
                                        TechnicalName = mapTenant.TechnicalName,
                                        TenantType = map.Destination.GetTenantType().ToString()
                                    };
                                    var importMapping = new ImportMapping
                                    {
                                        SourceTenant = tenant.TechnicalName,
                                        TenantType = map.Destination.Connector.GetType().ToString()
                                    };
                                    // The user picks a destination tenant for the unknown one, and
                                    // the new mapping is stored so later maps and data sources
                                    // reuse it.
                                    var importTenantSelect =
                                        new FormImportTenantSelect(tenant,
                                            SessionFactory.GetConnectors()
                                                .FindConnector(map.Destination.Connector.GetType().FullName)
                                                .Assembly, importMapping,
                                            SessionFactory.GetConnectors()
                                                .FindConnector(map.Destination.Connector.GetType().FullName));
                                    importTenantSelect.ShowDialog();
                                    _mappingList.Add(importMapping);

                                    // Applies the mapping for the tenant's current technical name.
                                    // When the target matches a destination tenant (ignoring
                                    // surrounding spaces) that is not yet collected, the tenant
                                    // takes its details, is marked selected and is added. Example:
                                    // selected tenant X, destination tenants C and D, and the user
                                    // choosing C gives X renamed to C in newTenants.
                                    foreach (var importMappingList in _mappingList)
                                    {
                                        if (importMappingList.SourceTenant == mapTenant.TechnicalName)
                                        {

                                            mapTenant.TechnicalName = importMappingList.TargetTenant;

                                            var exitsInList = false;
                                            foreach (var newTenant in newTenants)
                                            {
                                                if (newTenant.TechnicalName == mapTenant.TechnicalName)
                                                {
                                                    exitsInList = true;
                                                    break;
                                                }
                                            }

                                            if (!exitsInList)
                                            {

                                                foreach (var destinationTenant in destinationTenants)
                                                {
                                                    if (mapTenant.TechnicalName.Trim() ==
                                                        destinationTenant.TechnicalName.Trim())
                                                    {

                                                        mapTenant.ServerName = destinationTenant.ServerName;
                                                        mapTenant.Name = destinationTenant.Name;
                                                        mapTenant.Selected = true;
                                                        newTenants.Add(mapTenant);


                                                    }
                                                }

                                            }
                                        }
                                    }

                                }
                            }
                            else
                            {
                                // Unselected tenants that the destination does not know are
                                // removed from the map.
                                tenantsToRemove.Add(mapTenant);
                                continue;
                            }
                        }


                    }

                    if (tenantsToRemove.Count > 0)
                    {
                        foreach (var tenant in tenantsToRemove)
                        {
                            map.Tenants.Remove(tenant);
                        }

                    }

                    // When at least one tenant was matched or mapped, the map's tenants become
                    // exactly newTenants, replacing the filtered list.
                    if (newTenants.Count > 0)
                        map.Tenants = newTenants;

                    // The data source's tenants go through the same mapping prompt, matched here
                    // on both technical name and tenant type.
                    var invalidTenants = map.DataSource.ValidateDataSource();

                    if (invalidTenants.Count > 0)
                    {
                        foreach (var invalidTenant in invalidTenants)
                        {
                            var exist = false;
                            foreach (var importMapping in _mappingList)
                            {
                                if (invalidTenant.TechnicalName == importMapping.SourceTenant && invalidTenant.TenantType == importMapping.TenantType)
                                {
                                    exist = true;
                                    break;
                                }
                            }

                            if (!exist)
                            {
                                var importMapping = new ImportMapping
                                {
                                    SourceTenant = invalidTenant.TechnicalName,
                                    TenantType = map.DataSource.GetType().ToString()
                                };
                                var importTenantSelect =
                                    new FormImportTenantSelect(invalidTenant,
                                        SessionFactory.GetConnectors()
                                            .FindConnector(map.DataSource.Connector.GetType().FullName)
                                            .Assembly, importMapping,
                                        SessionFactory.GetConnectors()
                                            .FindConnector(map.DataSource.Connector.GetType().FullName));
                                importTenantSelect.ShowDialog();
                                _mappingList.Add(importMapping);
                            }
                        }
                        // All mappings collected in this run are applied to the data source.
                        map.DataSource.UpdateDataSource(_mappingList);
                    }

                    map.DataSource.ValidateImportDataSource(true);

                    // Run history is reset so the imported map starts with no runs.
                    map.RunNumber = 0;
                    map.LastRunDate = new DateTime(1900, 1, 1);

                    // Creates any global variable the map uses when no variable with that Name
                    // exists, copying the name, both flags and the value; existing variables are
                    // left unchanged.
                    if (map.GlobalVariables.Count > 0)
                    {
                        foreach (var existingVariable in map.GlobalVariables)
                        {
                            if (GlobalVariable.FindByName(existingVariable.Name) == null)
                            {
                                var variable = new GlobalVariable
                                {
                                    Name = existingVariable.Name,
                                    IsSystem = existingVariable.IsSystem,
                                    IsUser = existingVariable.IsUser,
                                    Value = existingVariable.Value
                                };
                                variable.Save();
                            }

                        }
                    }

                    // Rebinds map variables to the stored GlobalVariable of the same name, so the
                    // map refers to that record instead of the copy from the file.
                    if (map.Variables.Count > 0)
                    {
                        foreach (var variable in map.Variables)
                        {
                            var existingGlobalVariable = GlobalVariable.FindByName(variable.Variable.Name);

                            if (existingGlobalVariable != null)
                            {
                                variable.Variable = existingGlobalVariable;
                            }
                        }
                    }

                    // Null technical values on lines and their parameters become empty strings
                    // before the columns are validated and the map is saved.
                    foreach (var line in map.Lines)
                    {
                        if (line.TechnicalValue == null)
                            line.TechnicalValue = string.Empty;

                        foreach (var parameter in line.Parameters)
                        {
                            if (parameter.TechnicalValue == null)
                                parameter.TechnicalValue = string.Empty;
                        }
                    }

                    foreach (var column in map.Columns)
                    {
                        column.ValidateImportColumn();
                    }

                    // The importing user becomes the owner of the saved map.
                    map.Owner = Setup.User.AdUser;
                    map.Save();
                    

                }
                catch (Exception ex)
                {
                    // Reports the failing map by Id, and worker_DoWork continues with the next
                    // map.
                    _importErrors = true;
                    EventLogHelper.Entry(ex.Message, EventLogEntryType.Error);
                    MessageHelper.Show(ex.Message + "\n" + " Map : " + map.Id + " will not be imported", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                // Reached when the inner catch block itself throws; it logs and marks errors
                // without a message.
                EventLogHelper.Entry(ex.Message, EventLogEntryType.Error);
                _importErrors = true;
            }

        }

        /// <summary>
        /// Shows the stop notice and clears the skip list; the caller's return then abandons the
        /// remaining categories.
        /// </summary>
        private void ProcessStopImport()
        {
            MessageHelper.Show(253, MessageBoxButtons.OK, MessageBoxIcon.Information);
            _invalidConnectors = new List<Guid>();
        }

        /// <summary>
        /// Offers each node under Default Connections to the registered connectors until one's
        /// HandleDefaultConnectionImport returns true, reporting progress per node and checking
        /// CancellationPending between nodes.
        /// </summary>
        private void ProcessDefaultConnections(TreeListNode node)
        {
            if (_stopImport) return;

            var progress = 0f;
            foreach (TreeListNode childNode in node.Nodes)
            {
                if (_worker.CancellationPending) return;
                progress++;
                var position = (progress/node.Nodes.Count)*100;
                _worker.ReportProgress(Convert.ToInt32(position));
                foreach (var connector in SessionFactory.GetConnectors().RegisteredConnectors)
                {
                    if (
                        connector.HandleDefaultConnectionImport(childNode))
                        break;
                }

            }
        }


        /// <summary>
        /// Appends every ticked leaf below mainNode, depth first. Inner nodes are only walked, so
        /// their own tick state does not matter.
        /// </summary>
        private void AddFinalNodeToList(IList<TreeListNode> list, TreeListNode mainNode)
        {

            foreach (TreeListNode node in mainNode.Nodes)
            {
                if (node.Nodes.Count == 0)
                {
                    if (node.Checked)
                    {
                        list.Add(node);
                    }
                }
                else
                {
                    AddFinalNodeToList(list, node);
                }
            }
        }


        #region Windows Form Designer generated code

        /// <summary>
        /// Container for designer components such as the image collection and bar manager; Dispose
        /// releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// On explicit disposal, disposes the designer container before the base form cleans up.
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormImport));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.progressBar1 = new DevExpress.XtraEditors.ProgressBarControl();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.btnImport = new DevExpress.XtraBars.BarButtonItem();
            this.btnCancel = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.btnSelectFiles = new DevExpress.XtraBars.BarButtonItem();
            this.treeImport1 = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.txtFile = new DevExpress.XtraEditors.ButtonEdit();
            this.label1 = new lanleRa.PelroTec.Common.ScLabel();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeImport1)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFile.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.progressBar1, 3);
            this.progressBar1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressBar1.Location = new System.Drawing.Point(3, 433);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(464, 16);
            this.progressBar1.TabIndex = 49;
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.Images.SetKeyName(0, "Folder (Adorner Inside)16.png");
            this.imageCollection1.Images.SetKeyName(1, "uploadexportmap.gif");
            this.imageCollection1.Images.SetKeyName(2, "16_close.gif");
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowShowToolbarsPopup = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Images = this.imageCollection1;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnSelectFiles,
            this.btnImport,
            this.btnCancel});
            this.barManager1.MaxItemId = 3;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnImport, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnCancel, true)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Tools";
            // 
            // btnImport
            // 
            this.btnImport.Caption = "Import";
            this.btnImport.Id = 1;
            this.btnImport.ImageIndex = 1;
            this.btnImport.Name = "btnImport";
            this.btnImport.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.btnImport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnImport_ItemClick);
            // 
            // btnCancel
            // 
            this.btnCancel.Caption = "Cancel";
            this.btnCancel.Id = 2;
            this.btnCancel.ImageIndex = 2;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.btnCancel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCancel_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(470, 31);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 483);
            this.barDockControlBottom.Size = new System.Drawing.Size(470, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 31);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 452);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(470, 31);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 452);
            // 
            // btnSelectFiles
            // 
            this.btnSelectFiles.Caption = "Select Files";
            this.btnSelectFiles.Id = 0;
            this.btnSelectFiles.ImageIndex = 0;
            this.btnSelectFiles.Name = "btnSelectFiles";
            this.btnSelectFiles.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.btnSelectFiles.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSelectFiles_ItemClick);
            // 
            // treeImport1
            // 
            this.treeImport1.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1});
            this.tableLayoutPanel1.SetColumnSpan(this.treeImport1, 36);
            this.treeImport1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeImport1.Location = new System.Drawing.Point(3, 30);
            this.treeImport1.Name = "treeImport1";
            this.treeImport1.OptionsView.ShowCheckBoxes = true;
            this.treeImport1.OptionsView.ShowHorzLines = false;
            this.treeImport1.OptionsView.ShowVertLines = false;
            this.treeImport1.Size = new System.Drawing.Size(464, 397);
            this.treeImport1.TabIndex = 54;
            this.treeImport1.TreeLineStyle = DevExpress.XtraTreeList.LineStyle.Percent50;
            this.treeImport1.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(this.treeImport1_AfterCheckNode);
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.Caption = "Import";
            this.treeListColumn1.FieldName = "treeListColumn1";
            this.treeListColumn1.MinWidth = 32;
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.OptionsColumn.AllowEdit = false;
            this.treeListColumn1.OptionsColumn.AllowMove = false;
            this.treeListColumn1.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn1.OptionsColumn.AllowSize = false;
            this.treeListColumn1.OptionsColumn.AllowSort = false;
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.VisibleIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.txtFile, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.progressBar1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.treeImport1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 31);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(470, 452);
            this.tableLayoutPanel1.TabIndex = 59;
            // 
            // txtFile
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.txtFile, 2);
            this.txtFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtFile.Location = new System.Drawing.Point(36, 3);
            this.txtFile.MenuManager = this.barManager1;
            this.txtFile.Name = "txtFile";
            this.txtFile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, global::lanleRa.PelroTec.UI.Properties.Resources.Folder__Adorner_in_Front_16, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, true)});
            this.txtFile.Properties.ReadOnly = true;
            this.txtFile.Size = new System.Drawing.Size(431, 22);
            this.txtFile.TabIndex = 56;
            this.txtFile.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtFile_ButtonClick);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Appearance.ForeColor = System.Drawing.Color.Red;
            this.label1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label1.Location = new System.Drawing.Point(3, 7);
            this.label1.Name = "label1";
            this.label1.Required = true;
            this.label1.Size = new System.Drawing.Size(27, 13);
            this.label1.TabIndex = 55;
            this.label1.Text = "File(s)";
            // 
            // FormImport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(470, 483);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.HelpContextKey = 100011;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(486, 521);
            this.Name = "FormImport";
            this.Text = "PelroTec Import";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormImport_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormImport_FormClosed);
            this.Load += new System.EventHandler(this.FormImport_Load);
            ((System.ComponentModel.ISupportInitialize)(this.progressBar1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeImport1)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtFile.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Shows the per-category percentage set by worker_ProgressChanged, and is reset to 0 when
        /// a run completes.
        /// </summary>
        private DevExpress.XtraEditors.ProgressBarControl progressBar1;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        /// <summary>
        /// Registered with the bar manager but not linked into the toolbar, which shows only Import
        /// and Cancel.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem btnSelectFiles;
        private DevExpress.XtraBars.BarButtonItem btnImport;
        private DevExpress.XtraBars.BarButtonItem btnCancel;
        /// <summary>
        /// Tree with a check box per item holding everything importable. Each item node's Tag holds
        /// its entity, and each connector node's Tag holds the connector Type.
        /// </summary>
        private DevExpress.XtraTreeList.TreeList treeImport1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private lanleRa.PelroTec.Common.ScLabel label1;
        /// <summary>
        /// Read-only; shows the paths chosen through its folder button and is cleared after each
        /// run.
        /// </summary>
        private DevExpress.XtraEditors.ButtonEdit txtFile;

        #endregion
    }
}
