/*
 * Drives the web-service data source setup screen. A committed name loads or creates a
 * WebServiceDataSourceSetup, and the URL builds a proxy in a separate AppDomain through
 * RemoteLoaderFactory. The chosen method's return type is expanded into MethodLine rows in
 * treeList1, and ticking those rows sets AddColumn. _setup, _methods, _currentMethod and the tree
 * are shared by every handler and are only meaningful once DisplayExisting has created _setup. The
 * proxy is reached only through the DynAssembly and RemoteFactory properties, which rebuild the
 * domain and proxy when the remote objects have died; RestartForm tears all of it down.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Remoting;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.RemoteLoader;

namespace lanleRa.PelroTec.Connectors.WebService
{
    public partial class FormWebServiceDataSourceSetup : PelroTecXtraForm
    {
        /// <summary>
        /// The setup being edited; null until DisplayExisting loads or creates it and reset to null
        /// by RestartForm, so several handlers return early when it is null.
        /// </summary>
        private WebServiceDataSourceSetup _setup;
        private RemoteLoaderFactory _remoteFactory;
        /// <summary>
        /// Separate AppDomain hosting the RemoteLoaderFactory; RestartForm unloads it, which raises
        /// DomainUnload and clears this field and the factory.
        /// </summary>
        private AppDomain _scriptDomain;
        private AppDomainSetup _scriptDomainSetup;
        /// <summary>
        /// Proxy returned by CreateWebProxy inside the worker; ConnectToWebService also treats null
        /// here as a reason to build the methods.
        /// </summary>
        private IRemoteInterface _dynAssembly;
        private BackgroundWorker _mainWorker;
        /// <summary>
        /// Set when RemoteFactory had to rebuild the domain, telling DynAssembly that _dynAssembly
        /// still belongs to the old domain and must be built again.
        /// </summary>
        private bool _refreshed;

        private IList<WebServiceMethod> _methods = new List<WebServiceMethod>();
        /// <summary>
        /// PropertyType names of the root rows added by BuildTreeView; cleared whenever the lines
        /// are discarded.
        /// </summary>
        private IList<string> _addedNodes = new List<string>();
        private WebServiceMethod _currentMethod;
        /// <summary>
        /// Node under the last right-click, used by the popup menu's Mark All and Unmark All items.
        /// </summary>
        private TreeListNode _selectedNode;
        private static readonly Font _boldCellFont = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);

        //Setup up proxy instance
        private RemoteLoaderFactory RemoteFactory
        {
            get
            {
                // Both fields are cleared by _scriptDomain_DomainUnload and by the worker on a
                // disconnect, so either being null means the domain is created again with this
                // application's base directory, where the loader assembly is resolved.
                if (_remoteFactory == null || _scriptDomain == null)
                {
                    //Create Application Domain
                    _scriptDomainSetup = new AppDomainSetup
                    {
                        ApplicationBase = AppDomain.CurrentDomain.BaseDirectory
                    };

                    _scriptDomain = AppDomain.CreateDomain("PelroTecScriptingDomain", null, _scriptDomainSetup);
                    _scriptDomain.InitializeLifetimeService();

                    _scriptDomain.DomainUnload += _scriptDomain_DomainUnload;
                    // CreateInstanceAndUnwrap builds the factory inside the new domain and returns
                    // a remoting proxy to it, so every call on _remoteFactory crosses the domain
                    // boundary.
                    _remoteFactory = (RemoteLoaderFactory)_scriptDomain.CreateInstanceAndUnwrap("lanleRa.PelroTec.RemoteLoader", "lanleRa.PelroTec.RemoteLoader.RemoteLoaderFactory");
                    _remoteFactory.InitializeLifetimeService();
                }

                try
                {
                    // Cheap remote call used as a liveness probe: if the remote object has been
                    // disconnected it throws, and the catch rebuilds the domain.
                    _remoteFactory.GetLifetimeService();
                }
                catch
                {
                    // The worker's DoWork itself goes through RemoteFactory, so the domain is not
                    // swapped while a proxy is being built; the rebuild waits until the worker is
                    // idle.
                    if (!_mainWorker.IsBusy)
                    {
                        // Tells DynAssembly to create a new proxy in the rebuilt domain.
                        _refreshed = true;

                        try { if (_scriptDomain != null) AppDomain.Unload(_scriptDomain); }
                        catch { }

                        //Create Application Domain
                        _scriptDomainSetup = new AppDomainSetup
                        {
                            ApplicationBase = AppDomain.CurrentDomain.BaseDirectory
                        };

                        _scriptDomain = AppDomain.CreateDomain("PelroTecScriptingDomain", null, _scriptDomainSetup);
                        _scriptDomain.DomainUnload += _scriptDomain_DomainUnload;
                        _remoteFactory = (RemoteLoaderFactory)_scriptDomain.CreateInstanceAndUnwrap("lanleRa.PelroTec.RemoteLoader", "lanleRa.PelroTec.RemoteLoader.RemoteLoaderFactory");
                    }
                }

                return _remoteFactory;
            }
        }

        private IRemoteInterface DynAssembly
        {
            get
            {
                // First access builds the proxy through the background worker, and the caller
                // waits here behind the modal progress dialog.
                if (_dynAssembly == null) InitializeWorker();

                //Check to see if the DynAssembly is still alive
                RemoteFactory.GetLifetimeService();
                // A probe that rebuilt the domain leaves _dynAssembly pointing into the old one,
                // so it is built once more and the flag reset.
                if (_refreshed)
                {
                    InitializeWorker();
                    _refreshed = false;
                }
                return _dynAssembly;
            }
        }

        /// <summary>
        /// Runs when RestartForm unloads the domain; clearing both fields makes the next
        /// RemoteFactory access create a fresh domain.
        /// </summary>
        private void _scriptDomain_DomainUnload(object sender, EventArgs e)
        {
            _scriptDomain.DomainUnload -= _scriptDomain_DomainUnload;
            _remoteFactory = null;
            _scriptDomain = null;
        }

        public FormWebServiceDataSourceSetup()
        {
            InitializeComponent();
        }

        private void FormWebServiceDataSourceSetup_Load(object sender, EventArgs e)
        {
        }

        private void btnSave_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Saving needs _setup, which exists only once a name has been committed.
            if (string.IsNullOrEmpty(txtName.Text) || _setup == null) return;
            // A successful save resets the form, which also unloads the domain and deletes the
            // generated dll.
            if (Save()) RestartForm(false);
        }

        private void btnClear_ItemClick(object sender, ItemClickEventArgs e)
        {
            RestartForm(false);
        }

        private void btnDelete_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (string.IsNullOrEmpty(txtName.Text) || _setup == null) return;

            // Finds maps whose data source row carries this setup's name; single quotes are
            // doubled so a name with an apostrophe stays inside the SQL literal. Each returned
            // MapId becomes one "Map: id" line in the detail text.
            var lookups = EntityBase.ReturnSQLResults(string.Format(@"select MapId from Map m
                                        inner join WebServiceQueryDataSource d on m.DataSourceId = d.WebServiceQueryDataSourceId
                                        where d.DataSourceName = '{0}'", (_setup.Id ?? string.Empty).Replace("'", "''")));
            if (lookups.Count > 0)
            {
                MessageHelper.ShowDetail("This Data Source is used on the maps below and cannot be deleted.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, lookups.Cast<string>().Aggregate(string.Empty, (current, map) => current + "Map: " + map + Environment.NewLine));
                return;
            }

            // Deletion needs an explicit Yes, and the form is reset only when the delete succeeds.
            if (MessageHelper.Show("Are you sure you want to delete this Web Service Setup?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
            if (_setup.Delete()) RestartForm(false);
        }

        private void txtName_Leave(object sender, EventArgs e)
        {
            // Leaving with an empty name pulls focus back, since nothing else on the form works
            // without _setup.
            if (string.IsNullOrEmpty(txtName.Text))
            {
                txtName.Focus();
                MessageHelper.Show("Please enter a Data Source Name before you continue.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // The name is locked after the first commit, so later visits to the field do not
            // reload the setup.
            if (txtName.Properties.ReadOnly) return;

            txtName.Properties.ReadOnly = true;
            DisplayExisting();
        }

        private void txtName_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            Lookup();
        }

        private void txtUrl_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            ConnectToWebService();
        }

        private void ConnectToWebService()
        {
            if (string.IsNullOrEmpty(txtUrl.Text)) return;

            //if url is changed from existing, rebuild methods.
            if (txtUrl.Text != _setup.Url || _dynAssembly == null)
            {
                // Runs when the URL differs from the stored one or no proxy exists yet; the URL is
                // stored first because the worker reads _setup.Url whenever DynAssembly has to
                // build the proxy.
                _setup.Url = txtUrl.Text;
                // On success the generated assembly at DllFilePath\Id.dll (for Id ORDERS,
                // ...\ORDERS.dll) is read into the setup so it is saved with it; a failed
                // BuildMethods leaves DllFile as it was.
                if (BuildMethods()) _setup.DllFile = File.ReadAllBytes(String.Format("{0}\\{1}.dll", WebServiceConnector.Instance.DllFilePath, _setup.Id));
                // Reapplying the stored method name raises txtMethod_EditValueChanged, which
                // resolves it against the freshly built _methods.
                if (txtMethod.EditValue != _setup.MethodName) txtMethod.EditValue = _setup.MethodName;
            }
        }

        private void txtTempControlNumber_EditValueChanged(object sender, EventArgs e)
        {
            // txtTempControlNumber is hidden and filled only by the name lookup; a value that
            // differs from the current name means another setup was picked.
            if (!string.IsNullOrEmpty(txtTempControlNumber.Text) && txtTempControlNumber.Text != txtName.Text)
            {
                // HandleSetupChange resets the form with fromLookup true, which keeps the picked
                // value in this control.
                if (!HandleSetupChange()) return;

                // Copying into txtName and locking it does for a picked name what txtName_Leave
                // does for a typed one.
                txtName.Text = txtTempControlNumber.Text;
                txtName.Properties.ReadOnly = true;
                txtUrl.Focus();

                DisplayExisting();
            }
        }

        private void txtMethod_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // _remoteFactory becomes non-null only through RemoteFactory, so the method list
            // cannot be opened before a proxy has been requested.
            if (_setup == null || string.IsNullOrEmpty(txtName.Text) || _remoteFactory == null) return;

            // The lookup writes column 0 of the chosen row, the method name, into txtMethod, which
            // raises txtMethod_EditValueChanged.
            List<ReturnToTextBoxOption> returnColumns = new List<ReturnToTextBoxOption> { new ReturnToTextBoxOption(txtMethod, 0) };
            List<ColumnOption> columnOptions = new List<ColumnOption> { new ColumnOption("MethodName", "Method Name", true), new ColumnOption("EndpointName", "Endpoint Name", true)};
            Form f = new FormLookup(new NHibernateLookup(typeof(MethodLine), _methods.ToArray(), "Web Method Lookup", "Web Methods", returnColumns, columnOptions));
            f.CentreWindowsForm(this);
            f.ShowDialog();
        }

        private void txtMethod_EditValueChanged(object sender, EventArgs e)
        {
            // Null comes from RestartForm clearing the editor.
            if (txtMethod.EditValue == null) return;

            //Get selected method
            if (_methods.Any(x => x.MethodName == txtMethod.EditValue.ToString())) _currentMethod = _methods.First(x => x.MethodName == txtMethod.EditValue.ToString());

            //Check if different existing. If both are null, there has not been a change.
            if (_currentMethod != null)
            {
                // Only a different endpoint or method name counts as a change, so reselecting the
                // current method keeps its lines; this also stops DisplayExisting's reassignment
                // of the saved name from clearing the saved lines.
                if (_currentMethod.EndpointName != _setup.EndpointName || _currentMethod.MethodName != _setup.MethodName)
                {
                    // HandleMethodChange asks before discarding lines and, on cancel, puts the
                    // previous method back.
                    if (!HandleMethodChange()) return;

                    _setup.EndpointName = _currentMethod.EndpointName;
                    _setup.MethodName = _currentMethod.MethodName;
                    _setup.MethodReturnType = _currentMethod.MethodReturnType;
                    _setup.ProxyClientName = _currentMethod.ProxyClientName;
                    _setup.BindingType = _currentMethod.Binding;

                    IList<MethodLine> collectionLines = new List<MethodLine>();

                    // A return type that Type.GetType can resolve, such as System.String or
                    // System.Int32[], is not expanded through the proxy; one or two lines are
                    // built here instead.
                    if (ShowHideConvert(_currentMethod.MethodReturnType))
                    {
                        // Root line: node 1 with parent 0, which BuildTreeView treats as a
                        // top-level row.
                        MethodLine requestLine = new MethodLine()
                        {
                            EnpointName = _currentMethod.EndpointName,
                            MethodName = _currentMethod.MethodName,
                            PropertyName = _currentMethod.MethodReturnType,
                            HeaderType = "",
                            PropertyType = _currentMethod.MethodReturnType,
                            BaseClassType = _currentMethod.MethodReturnType,
                            AllowAdd = false,
                            AddColumn = false,
                            NodeId = 1,
                            ParentNodeId = 0
                        };

                        // For an array such as System.String[], the root stays uncheckable and a
                        // single checkable child, node 2 under node 1, carries the element type
                        // System.String with the brackets stripped.
                        if (_currentMethod.IsArray)
                        {
                            collectionLines.Add(new MethodLine()
                            {
                                EnpointName = _currentMethod.EndpointName,
                                MethodName = _currentMethod.MethodName,
                                PropertyName = _currentMethod.MethodReturnType.Replace("[]", string.Empty),
                                HeaderType = _currentMethod.MethodReturnType,
                                PropertyType = _currentMethod.MethodReturnType.Replace("[]", string.Empty),
                                BaseClassType = _currentMethod.MethodReturnType.Replace("[]", string.Empty),
                                AllowAdd = true,
                                AddColumn = true,
                                NodeId = 2,
                                ParentNodeId = 1
                            });
                        }
                        else
                        {
                            // For a single value the root itself is the only column and can be
                            // ticked.
                            requestLine.AllowAdd = true;
                            requestLine.AddColumn = true;
                        }

                        collectionLines.Add(requestLine);
                    }
                    else
                    {
                        try
                        {
                            // Otherwise the proxy returns the line tree for the return type,
                            // numbered with its own NodeId and ParentNodeId values.
                            collectionLines = DynAssembly.Invoke("GetMethodLines", new object[] { _setup, _currentMethod.MethodReturnType, _currentMethod.IsEnum, _currentMethod.IsArray }) as IList<MethodLine>;
                        }
                        catch (Exception ex)
                        {
                            // Exceptions with an inner exception are reported with the inner
                            // message and each deeper one joined by blank lines, others with their
                            // own message; in every failure
                            // collectionLines stays the empty list created above.
                            if (ex.InnerException != null)
                            {
                                string message = ex.InnerException.Message;
                                var innerEx = ex.InnerException.InnerException;
                                while (innerEx != null)
                                {
                                    message += Environment.NewLine + Environment.NewLine + innerEx.Message;
                                    innerEx = innerEx.InnerException;
                                }

                                MessageHelper.ShowDetail("Error building service lines.", MessageBoxButtons.OK,
                                    MessageBoxIcon.Error, message);
                            }
                            else
                            {
                                MessageHelper.ShowDetail("Error building service lines.", MessageBoxButtons.OK,
                                    MessageBoxIcon.Error, ex.Message);
                            }
                        }
                    }

                    // The as-cast yields null when the proxy returns anything else, and then no
                    // lines are added.
                    if (collectionLines != null)
                    {
                        foreach (var line in collectionLines)
                        {
                            // Each line is tied to its setup before being added, so it is saved
                            // with it.
                            line.WebServiceDataSourceSetup = _setup;
                            _setup.Lines.Add(line);
                        }

                        //Build up tree view
                        BuildTreeView(collectionLines);
                    }

                    treeList1.ExpandAll();
                }
            }
        }

        private void chkIgnoreError_CheckedChanged(object sender, EventArgs e)
        {
            // Stored on the setup so the worker passes it to CreateWebProxy on the next build.
            if (_setup != null) _setup.IgnoreWsdlErrors = chkIgnoreError.Checked;
        }

        private void txtName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Symbols, spaces and apostrophes are rejected, so a name like MY SOURCE cannot be
            // typed.
            if (char.IsSymbol(e.KeyChar) || e.KeyChar == '\u0020' || e.KeyChar == '\'')
            {
                e.Handled = true;
                return;
            }
            // Other punctuation is rejected too except the underscore: MY-SOURCE is blocked,
            // MY_SOURCE accepted; letters, digits and control keys such as Backspace pass through.
            if (char.IsPunctuation(e.KeyChar))
            {
                if (e.KeyChar != '_') e.Handled = true;
            }
        }

        private void treeList1_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            // Column 1 is the Type column; lines with derived classes are drawn bold in the
            // highlight colour, marking the rows whose type the cell button can swap.
            if (e.Column.AbsoluteIndex == 1)
            {
                try
                {
                    if (e.Node.Tag == null) return;
                    var line = e.Node.Tag as MethodLine;
                    if (line != null && line.DerivedClasses.Any())
                    {
                        e.Appearance.ForeColor = SystemColors.Highlight;
                        e.Appearance.Font = _boldCellFont;
                    }
                }
                catch (Exception)
                {
                    //Not interested. Object type could not be sorted out
                }
            }
        }

        private void treeList1_CustomNodeCellEditForEditing(object sender, GetCustomNodeCellEditEventArgs e)
        {
            // The Type column uses one RepositoryItemButtonEdit for all its cells, so each edit
            // restyles it for the current node: derived-class lines get the highlight look and a
            // button, every other line falls through to the reset below.
            if (e.Column.AbsoluteIndex == 1)
            {
                var repositoryItem = e.RepositoryItem as RepositoryItemButtonEdit;
                if (repositoryItem == null) return;

                try
                {
                    if (e.Node.Tag == null) return;
                    var line = e.Node.Tag as MethodLine;
                    if (line != null && line.DerivedClasses.Any())
                    {
                        repositoryItem.Appearance.ForeColor = SystemColors.Highlight;
                        repositoryItem.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);

                        // A button is added only when an earlier reset removed them, so repeated
                        // edits do not stack buttons.
                        if (repositoryItem.Buttons.Count == 0)
                        {
                            var btn = new EditorButton();

                            repositoryItem.Buttons.AddRange(new[] { btn });
                        }
                        return;
                    }
                }
                catch
                {
                }
                // Resets the shared editor so the look of a derived-class row does not carry over
                // to this one.
                repositoryItem.Buttons.Clear();
                repositoryItem.Appearance.ForeColor = Color.Black;
                repositoryItem.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            }
        }

        private void treeList1_CustomDrawNodeCheckBox(object sender, CustomDrawNodeCheckBoxEventArgs e)
        {
            var line = e.Node.Tag as MethodLine;
            // Rows whose line has AllowAdd false draw their checkbox as disabled; Handled skips
            // the default drawing.
            if (line != null && !line.AllowAdd)
            {
                e.ObjectArgs.State = DevExpress.Utils.Drawing.ObjectState.Disabled;
                e.Handled = true;
            }
        }

        private void treeList1_AfterCheckNode(object sender, NodeEventArgs e)
        {
            var line = e.Node.Tag as MethodLine;
            // Keeps the model in step with the tree, because Save and HasCheckedLines read
            // AddColumn, not the node state.
            if (line != null) line.AddColumn = e.Node.Checked;
        }

        private void treeList1_MouseDown(object sender, MouseEventArgs e)
        {
            // Only right-clicks open the popup; a right-click on empty space clears _selectedNode.
            if (e.Button != MouseButtons.Right) return;

            var hitInfo = treeList1.CalcHitInfo(new Point(e.X, e.Y));

            if (hitInfo.Node != null)
            {
                _selectedNode = hitInfo.Node;
                popupMenu1.ShowPopup(Control.MousePosition);
            }
            else
            {
                _selectedNode = null;
            }
        }

        private void repositoryItemButtonEdit1_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Works on the focused node, the one whose Type cell button was clicked.
            var node = treeList1.FocusedNode;
            var methodLine = node.Tag as MethodLine;
            if (methodLine == null) return;

            // Lines with derived classes get their type swapped; lines without them are expanded
            // in place in the branch below.
            if (methodLine.DerivedClasses.Count > 0)
            {
                // The chosen class name is written into the hidden txtReturnValue, which is read
                // right after the dialog closes.
                List<ReturnToTextBoxOption> returnColumns = new List<ReturnToTextBoxOption> { new ReturnToTextBoxOption(txtReturnValue, 0) };
                List<ColumnOption> columnOptions = new List<ColumnOption> { new ColumnOption("BaseClassName", "Class Name", true) };
                var dt = new DataTable();
                dt.Columns.Add(new DataColumn { ColumnName = "BaseClassName" });
                foreach (var line in methodLine.DerivedClasses)
                {
                    var newRow = dt.NewRow();
                    newRow["BaseClassName"] = line.BaseClassName;
                    dt.Rows.Add(newRow);
                }

                txtReturnValue.Text = string.Empty;
                Form f = new FormLookup(new DataTableLookupOption(dt, "Derived Class Lookup", "Derived Classes", returnColumns, columnOptions));
                f.CentreWindowsForm(this);
                f.ShowDialog();

                if (string.IsNullOrEmpty(txtReturnValue.Text)) return;
                var type = txtReturnValue.Text;
                // An array property keeps its suffix, so picking Dog for Animal[] gives Dog[];
                // picking the current type changes nothing.
                if (methodLine.PropertyType.Contains("[]")) type += "[]";
                if (type == methodLine.PropertyType) return;

                var tempType = string.Empty;
                try
                {
                    // The old type is kept so it can be put back if building the derived lines
                    // fails.
                    tempType = methodLine.PropertyType;
                    methodLine.PropertyType = type;

                    // The highest NodeId is handed to the proxy so it can number the new lines
                    // past every existing one, keeping NodeId and ParentNodeId unique within the
                    // setup.
                    var maxNodeId = _setup.Lines.Max(x => x.NodeId);

                    var derivedClassLines = DynAssembly.Invoke("GetMethodDerivedLines", new object[] { _setup, methodLine, maxNodeId }) as IList<MethodLine>;

                    // Drops every line below this node, depth first, once the new ones are
                    // generated.
                    RemoveDerivedLines(_setup.Lines.Where(x => x.ParentNodeId == methodLine.NodeId).ToList());
                    node.Nodes.Clear();
                    if (derivedClassLines != null)
                    {
                        foreach (var line in derivedClassLines)
                        {
                            line.WebServiceDataSourceSetup = _setup;
                            _setup.Lines.Add(line);
                        }

                        AddLinesToNode(node, derivedClassLines);
                    }

                    // Refreshes the Type cell with the swapped type.
                    node[treeListColumn2] = methodLine.PropertyType;
                    node.Tag = methodLine;
                    node.ExpandAll();
                }
                catch(Exception ex)
                {
                    MessageHelper.ShowDetail("Could not create an instance of class " + txtReturnValue.Text, MessageBoxButtons.OK, MessageBoxIcon.Error, ex.Message);
                    try
                    {
                        methodLine.PropertyType = tempType;
                    }
                    catch
                    {
                    }
                }
            }
            else
            {
                // Expansion in this branch runs only after the user confirms adding a cyclic
                // reference.
                if (MessageHelper.Show("Are you sure you want to add this cyclic reference?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
                node.Nodes.Clear();
                try
                {
                    // As in the branch above, the highest NodeId lets the proxy number the
                    // generated lines past every existing one.
                    var maxNodeId = _setup.Lines.Max(x => x.NodeId);

                    //Generate new method lines
                    var derivedClassLines = DynAssembly.Invoke("BuildDerivedMethods", new object[] { _setup, methodLine, maxNodeId }) as IList<MethodLine>;
                    if (derivedClassLines != null)
                    {
                        foreach (var line in derivedClassLines)
                        {
                            line.WebServiceDataSourceSetup = _setup;
                            _setup.Lines.Add(line);
                        }
                    }

                    //Only build the top level items
                    foreach (var line in _setup.Lines.Where(x => x.ParentNodeId == methodLine.NodeId))
                    {
                        var childNode = treeList1.AppendNode(new object[] { line.PropertyName, line.PropertyType }, node);
                        childNode.Checked = line.AddColumn;
                        childNode.Tag = line;
                        // Each child's descendants are looked up in _setup.Lines by
                        // AddLinesToNode, so the whole generated subtree is shown.
                        AddLinesToNode(childNode, _setup.Lines.Where(x => x.ParentNodeId == line.NodeId).ToList());
                    }

                    node[treeListColumn2] = methodLine.PropertyType;
                    node.Tag = methodLine;
                    node.ExpandAll();
                }
                catch (Exception ex)
                {
                    MessageHelper.ShowDetail("Could not create an instance of class " + txtReturnValue.Text, MessageBoxButtons.OK, MessageBoxIcon.Error, ex.Message);
                }

                node.Expanded = true;
            }
        }

        private void btnMarkAll_Click(object sender, EventArgs e)
        {
            treeList1.CheckAll();
            // The tree's check state and the lines' AddColumn are set separately; MarkUnmarkNodes
            // sets AddColumn only where AllowAdd is true.
            MarkUnmarkNodes(true);
        }

        private void btnUnmarkAll_Click(object sender, EventArgs e)
        {
            treeList1.UncheckAll();
            MarkUnmarkNodes(false);
        }

        /// <summary>
        /// Closing goes through RestartForm, so the AppDomain is unloaded and the generated dll
        /// deleted even when nothing was saved.
        /// </summary>
        private void FormWebServiceDataSourceSetup_FormClosing(object sender, FormClosingEventArgs e)
        {
            //Restart the form. This removes the need for a save prompt
            RestartForm(false);
        }
    }
}
