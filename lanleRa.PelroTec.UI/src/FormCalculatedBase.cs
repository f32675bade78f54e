/*
 * Provides the shared editor window for script-based fields: a tree of source columns, helper
 * methods, predefined functions, global variables and connector defaults on the left, and a
 * syntax-highlighting editor on the right that accepts items dragged from that tree. On Load it
 * picks the highlighting language from the map, builds the fixed tree roots and their contents,
 * then calls subclass hooks to add their own nodes and adjust the visuals. Checking a script runs
 * the subclass validate and save hooks, then compiles through an executor the subclass creates,
 * backed by a separate AppDomain that RemoteFactory creates on first use. After a successful check
 * that domain is unloaded, and the next read of RemoteFactory builds a fresh one. Saving,
 * clearing, cancelling and executor creation are all left to subclasses through the abstract
 * methods.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using lanleRa.PelroTec.Common;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.RemoteLoader;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace lanleRa.PelroTec.UI
{
    public abstract class FormCalculatedBase : PelroTecXtraForm
    {
        #region global variables

        /// <summary>
        /// Root tree nodes assigned by BuildMainList; they are public so subclasses and helper
        /// forms can append under them.
        /// </summary>
        public TreeListNode _additionalColumns;

        /// <summary>
        /// Rebuilt on each ShowDataSourceFields call with one entry per data source column; it
        /// feeds the binding source and is handed to the function wizard.
        /// </summary>
        protected List<CodeColumn> _codeColumns;

        private List<string> _connections;

        public TreeListNode _defaultConnections;

        private bool _fromTasks;

        public TreeListNode _functions;

        public TreeListNode _globalVariables;

        public TreeListNode _helpers;

        /// <summary>
        /// Script text held through the OriginalScript property, starting empty.
        /// </summary>
        protected string _originalScript = string.Empty;

        /// <summary>
        /// The map this editor works on; the copy properties below read its columns, lines and
        /// tasks.
        /// </summary>
        protected Map es;

        private List<string> _namespaces;

        private List<string> _referencedAssemblies;

        private RemoteLoaderFactory _remoteFactory;

        /// <summary>
        /// Paired with _remoteFactory: RemoteFactory rebuilds both whenever either is null, and
        /// ClearDownScripting and the DomainUnload handler reset them.
        /// </summary>
        private AppDomain _scriptDomain = null;

        private AppDomainSetup _scriptDomainSetup = null;

        public TreeListNode _sourceField;

        /// <summary>
        /// Caret position saved when the script editor loses focus.
        /// </summary>
        protected int _textPosition;

        /// <summary>
        /// Never added to Controls; the template lookup writes the chosen template id into it, and
        /// it is read and reset afterwards.
        /// </summary>
        public TextBox _txtTemplate;

        #endregion global variables

        #region designer variables

        private IContainer components;

        public ScLabel lblName;

        public TextEdit txtName;

        public BindingSource bindingSourceColumns;

        public SyntaxHighlightingTextBox txtSyntax;

        public TextEdit textBox2;

        public TreeList tlSource;

        private ImageCollection imageCollection1;

        public BarManager barManager1;

        public Bar bar1;

        public BarButtonItem btnOk;

        public BarButtonItem btnCancel;

        public BarButtonItem btnValidate;

        public BarButtonItem btnClear;

        public BarButtonItem btnLoadTemplate;

        private BarDockControl barDockControlTop;

        private BarDockControl barDockControlBottom;

        private BarDockControl barDockControlLeft;

        private BarDockControl barDockControlRight;

        public BarButtonItem btnDelete;

        public BarButtonItem btnAddVariable;

        public SplitContainerControl splitContainerControl1;

        public GroupControl groupControl1;

        public GroupControl groupControl2;

        public TreeListColumn treeListColumn1;

        private ToolTipController toolTipController1;

        private ImageCollection imageCollection2;

        #endregion designer variables

        #region constructor

        public FormCalculatedBase(Map map, bool fromTasks)
        {
            // The designer controls must exist before anything below touches them.
            InitializeComponent();

            es = map;
            _txtTemplate = new TextBox();
            _fromTasks = fromTasks;
        }

        #endregion constructor

        #region properties

        /// <summary>
        /// Built once on first read and then cached for the life of the form, so connectors
        /// registered later are not picked up; keys are only appended, so a key offered by two
        /// connectors appears twice.
        /// </summary>
        public List<string> Connections
        {
            get
            {
                if (_connections == null)
                {
                    _connections = new List<string>();

                    foreach (Connector connector in SessionFactory.GetConnectors().Connectors)
                    {
                        foreach (KeyValuePair<string, string> pair in connector.GetDefaultScriptConnectionValues())
                        {
                            _connections.Add(pair.Key);
                        }
                    }
                }
                return _connections;
            }
        }

        public Map Map
        {
            get
            {
                return es;
            }
        }

        /// <summary>
        /// Each read returns a new list of copies made by CopyColumn, so changing the result does
        /// not touch es.Columns.
        /// </summary>
        public List<ColumnBase> MapColumns
        {
            get
            {
                List<ColumnBase> columns = new List<ColumnBase>();

                foreach (ColumnBase column in es.Columns)
                {
                    columns.Add(column.CopyColumn());
                }
                return columns;
            }
        }

        /// <summary>
        /// Only mapped lines are included; the name drops hyphens and turns spaces into double
        /// underscores, so "Cust-No Name" becomes "CustNo__Name", paired with the line's
        /// restriction string.
        /// </summary>
        public List<KeyValuePair<string, string>> MapLines
        {
            get
            {
                List<KeyValuePair<string, string>> lines = new List<KeyValuePair<string, string>>();

                foreach (MapLine line in es.Lines)
                {
                    if (line.Mapped)
                    {
                        lines.Add(new KeyValuePair<string, string>(line.TechnicalName.Replace("-", "").Replace(" ", "__"), line.RestrictionString));
                    }
                }
                return lines;
            }
        }

        /// <summary>
        /// Like MapColumns, each read returns a new list of copies made by CopyTask.
        /// </summary>
        public List<TaskBase> MapTasks
        {
            get
            {
                List<TaskBase> tasks = new List<TaskBase>();

                foreach (TaskBase task in es.Tasks)
                {
                    tasks.Add(task.CopyTask());
                }
                return tasks;
            }
        }

        /// <summary>
        /// Cached after the first read, like Connections.
        /// </summary>
        public List<string> Namespaces
        {
            get
            {
                if (_namespaces == null)
                {
                    _namespaces = new List<string>();

                    foreach (ScriptNamespace s in SessionFactory.GetSetup().Namespaces)
                    {
                        _namespaces.Add(s.NamespaceString);
                    }
                }
                return _namespaces;
            }
        }

        public string OriginalScript
        {
            get
            {
                return _originalScript;
            }
            set
            {
                _originalScript = value;
            }
        }

        /// <summary>
        /// Cached after the first read; ".dll" is appended only when the path does not already
        /// contain it, so "System.Xml" becomes "System.Xml.dll" and "Lib.dll" stays as is.
        /// </summary>
        public List<string> ReferencedAssemblies
        {
            get
            {
                if (_referencedAssemblies == null)
                {
                    _referencedAssemblies = new List<string>();

                    foreach (ScriptNamespace s in SessionFactory.GetSetup().Namespaces)
                    {
                        _referencedAssemblies.Add(s.AssemblyPath.Contains(".dll") ? s.AssemblyPath : s.AssemblyPath + ".dll");
                    }
                }
                return _referencedAssemblies;
            }
        }

        /// <summary>
        /// Creates the scripting AppDomain on demand, with the same base directory as the current
        /// domain so the RemoteLoader assembly resolves from there; the factory it returns is a
        /// proxy into that domain.
        /// </summary>
        public RemoteLoaderFactory RemoteFactory
        {
            get
            {
                // Checking both fields covers ClearDownScripting, which nulls only the domain, and
                // the CompileCode retry, which nulls both.
                if (_remoteFactory == null || _scriptDomain == null)
                {
                    _scriptDomainSetup = new AppDomainSetup();
                    _scriptDomainSetup.ApplicationBase = AppDomain.CurrentDomain.BaseDirectory;
                    _scriptDomain = AppDomain.CreateDomain("PelroTecScriptingDomain", null, _scriptDomainSetup);
                    _scriptDomain.DomainUnload += _scriptDomain_DomainUnload;
                    _remoteFactory = (RemoteLoaderFactory)_scriptDomain.CreateInstanceAndUnwrap("lanleRa.PelroTec.RemoteLoader", "lanleRa.PelroTec.RemoteLoader.RemoteLoaderFactory");
                }
                return _remoteFactory;
            }
        }

        #endregion properties

        #region events

        /// <summary>
        /// Detaches itself and clears both fields so that the next read of RemoteFactory builds a
        /// new domain.
        /// </summary>
        private void _scriptDomain_DomainUnload(object sender, EventArgs e)
        {
            _scriptDomain.DomainUnload -= _scriptDomain_DomainUnload;

            _remoteFactory = null;
            _scriptDomain = null;
        }

        private void FormCalculatedField_Load(object sender, EventArgs e)
        {
            // Any language other than CSharp is highlighted as VB.NET; this replaces the Sql
            // syntax set in the designer.
            txtSyntax.TypeOfSyntax = es.ScriptLanguage == Map.ScriptOptions.CSharp ? SyntaxHighlightingTextBox.SyntaxType.CSharp : SyntaxHighlightingTextBox.SyntaxType.VbNet;

            // Called at Load, not in the constructor, so that subclasses are fully constructed
            // before their hooks run.
            InitializeUI();
        }

        private void btnAddVariable_ItemClick(object sender, ItemClickEventArgs e)
        {
            AddVariableClick();
        }

        /// <summary>
        /// HandleCancel runs before Close.
        /// </summary>
        public void btnCancel_ItemClick(object sender, ItemClickEventArgs e)
        {
            HandleCancel();

            SafeClose = true;

            Close();
        }

        public void btnClear_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Only an explicit Yes clears; No or closing the box leaves the script untouched.
            DialogResult dr = MessageHelper.Show(214, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (dr != DialogResult.Yes)
            {
                return;
            }

            HandleClear();
        }

        private void btnDelete_ItemClick(object sender, ItemClickEventArgs e)
        {
            DeleteClick();
        }

        /// <summary>
        /// The second node value holds an image index, for example the 15 given to every source
        /// column; when it cannot be converted, the node falls back to image 15.
        /// </summary>
        private void tlSource_GetStateImage(object sender, GetStateImageEventArgs e)
        {
            try
            {
                if (e.Node.GetValue(1) != null)
                {
                    e.Node.ImageIndex = Convert.ToInt32(e.Node.GetValue(1));
                }
            }
            catch
            {
                e.Node.ImageIndex = 15;
            }
        }

        #region template button

        /// <summary>
        /// The lookup writes the chosen id into _txtTemplate; if it stays empty, nothing else
        /// happens.
        /// </summary>
        public void btnLoadTemplate_ItemClick(object sender, ItemClickEventArgs e)
        {
            List<ReturnToTextBoxOption> returnOption = new List<ReturnToTextBoxOption>() { new ReturnToTextBoxOption(_txtTemplate, 0) };

            List<ColumnOption> columnOptions = new List<ColumnOption>() { new ColumnOption("Name", "ScriptTemplateId", true), new ColumnOption("Description", "Description", true) };

            Form lookupForm = new FormLookup(new DataTableLookupOption(EntityBase.ReturnSQLResults("Select ScriptTemplateId, Description from ScriptTemplate order by ScriptTemplateId asc"), "Script Template Lookup", "Templates", returnOption, columnOptions));

            RoutineHelper.CentreWindowsForm(lookupForm, this);

            lookupForm.ShowDialog();

            if (_txtTemplate.Text != string.Empty)
            {
                // An id with no matching record is ignored without a message.
                ScriptTemplate template = EntityBase.Get<ScriptTemplate>(_txtTemplate.Text);

                if (template != null)
                {
                    Form templateForm = new FormScriptTemplateSelect(template, this);

                    RoutineHelper.CentreWindowsForm(templateForm, this);

                    templateForm.ShowDialog();
                }

                // Reset so the next lookup starts empty and a cancelled lookup is not mistaken for
                // a new choice.
                _txtTemplate.Text = string.Empty;
            }
        }

        #endregion template button

        /// <summary>
        /// The form closes only when validation passes and HandleSave succeeds; a failed save
        /// leaves it open with the edits.
        /// </summary>
        public void btnOk_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (HandleValidate(false) && HandleSave())
            {
                SafeClose = true;

                Close();
            }
        }

        public void btnValidate_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Any exception thrown while validating, saving or compiling is swallowed, leaving the
            // form open.
            try
            {
                ValidateCode();
            }
            catch
            { }
        }

        /// <summary>
        /// Only leaf nodes with a parent start a drag, so root categories and grouping nodes cannot
        /// be dropped into the script.
        /// </summary>
        private void tlSource_MouseDown(object sender, MouseEventArgs e)
        {
            TreeListHitInfo hitInfo = tlSource.CalcHitInfo(new Point(e.X, e.Y));

            if (hitInfo != null)
            {
                TreeListNode node = hitInfo.Node;

                if (node != null && node.Nodes.Count == 0 && node.ParentNode != null)
                {
                    TreeListNode parentNode = node.ParentNode;

                    if (parentNode.GetValue(treeListColumn1).ToString() != "Template Variables")
                    {
                        // Function nodes are dragged as the node itself, so the drop handler can
                        // read their tag and open the function wizard.
                        if (parentNode.GetValue(treeListColumn1).ToString() == "Functions")
                        {
                            tlSource.DoDragDrop(node, DragDropEffects.Copy | DragDropEffects.Move);
                        }
                        else
                        {
                            tlSource.DoDragDrop(node.GetValue(treeListColumn1).ToString(), DragDropEffects.Copy | DragDropEffects.Move);
                        }
                    }
                    else
                    {
                        // Template variables are wrapped in braces, so a node "AMOUNT" drops as
                        // "{AMOUNT}".
                        tlSource.DoDragDrop("{" + node.GetValue(treeListColumn1).ToString() + "}", DragDropEffects.Copy | DragDropEffects.Move);
                    }
                }
            }
        }

        /// <summary>
        /// Shows a tooltip only over a cell of the focused node that carries a non-empty tag:
        /// function nodes use the text half of their key/value tag, and variable nodes use the tag
        /// string, which is the variable name.
        /// </summary>
        private void toolTipController1_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            ToolTipControlInfo info = null;

            if (e.SelectedControl == tlSource)
            {
                TreeListHitInfo hit = tlSource.CalcHitInfo(e.ControlMousePosition);

                if (hit.HitInfoType != HitInfoType.Cell)
                {
                    return;
                }

                if (hit.Node != tlSource.FocusedNode)
                {
                    return;
                }

                if (tlSource.FocusedNode.Tag == null)
                {
                    return;
                }

                if (tlSource.FocusedNode.Tag is KeyValuePair<object, string>)
                {
                    if (string.IsNullOrEmpty(((KeyValuePair<object, string>)tlSource.FocusedNode.Tag).Value))
                    {
                        return;
                    }
                    // The tooltip id joins node id and column index as text, so node 12 in column
                    // 0 gives "120".
                    info = new ToolTipControlInfo(hit.Node.Id + "" + hit.Column.VisibleIndex, ((KeyValuePair<object, string>)tlSource.FocusedNode.Tag).Value);
                }
                else
                {
                    if (string.IsNullOrEmpty(tlSource.FocusedNode.Tag.ToString()))
                    {
                        return;
                    }
                    info = new ToolTipControlInfo(hit.Node.Id + "" + hit.Column.VisibleIndex, tlSource.FocusedNode.Tag.ToString());
                }
            }
            if (info != null)
            {
                e.Info = info;
            }
        }

        private void treeViewFunctions_DoubleClick(object sender, EventArgs e)
        {
            HandleTreeDoubleClick();
        }

        private void txtName_Leave(object sender, EventArgs e)
        {
            txtName.Text = txtName.Text.ToUpper();
        }

        /// <summary>
        /// Blocks symbols, spaces, punctuation and digits but still lets the underscore through;
        /// letters and control keys such as Backspace pass.
        /// </summary>
        private void txtName_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (char.IsSymbol(e.KeyChar) || e.KeyChar == ' ' || char.IsPunctuation(e.KeyChar) || char.IsNumber(e.KeyChar))
            {
                if (e.KeyChar != '_')
                {
                    e.Handled = true;
                }
            }
        }

        private void txtName_TextChanged(object sender, EventArgs e)
        {
            HandleNameChanged();
        }

        private void txtSyntax_DragDrop(object sender, DragEventArgs e)
        {
            // A node arrives only from a Functions drag; its tag's key holds method name, return
            // type and parameter list, and the wizard's result is inserted at the caret.
            if (e.Data.GetData(typeof(TreeListNode)) is TreeListNode node)
            {
                if (((KeyValuePair<object, string>)node.Tag).Key is object[] properties)
                {
                    txtSyntax.Text = txtSyntax.Text.Insert(txtSyntax.SelectionStart, ShowFunctionWizard(properties[0].ToString(), properties[1].ToString(), properties[2] as List<KeyValuePair<string, string>>));
                }
            }
            else
            {
                // Any other drop is taken as plain text and inserted at the current selection
                // start.
                txtSyntax.Text = txtSyntax.Text.Insert(txtSyntax.SelectionStart, e.Data.GetData(DataFormats.Text).ToString());
            }
        }

        private void txtSyntax_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
        }

        private void txtSyntax_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.A)
            {
                txtSyntax.SelectAll();
            }
        }

        private void txtSyntax_Leave(object sender, EventArgs e)
        {
            _textPosition = txtSyntax.SelectionStart;
        }

        private void txtSyntax_TextChanged(object sender, EventArgs e)
        {
            HandleScriptChanged();
        }

        #endregion events

        #region methods

        /// <summary>
        /// Recursively copies a WinForms TreeNode subtree into the tree list under node; nodes with
        /// empty text are skipped together with all their children.
        /// </summary>
        private void AddNodes(TreeNode mainNode, TreeListNode node)
        {
            foreach (TreeNode tn in mainNode.Nodes)
            {
                if (!string.IsNullOrEmpty(tn.Text))
                {
                    TreeListNode n = tlSource.AppendNode(new object[] { tn.Text }, node);

                    if (tn.Nodes.Count > 0)
                    {
                        AddNodes(tn, n);
                    }
                }
            }
        }

        /// <summary>
        /// The order here sets the order of the root categories; the unbound load brackets batch
        /// every append, including those in ShowDataSourceFields.
        /// </summary>
        private void BuildMainList()
        {
            tlSource.BeginUnboundLoad();
            _sourceField = tlSource.AppendNode(new object[] { "Source Columns" }, null);
            _functions = tlSource.AppendNode(new object[] { "Functions" }, null);
            _globalVariables = tlSource.AppendNode(new object[] { "Global Variables" }, null);
            _helpers = tlSource.AppendNode(new object[] { "Helpers" }, null);
            _defaultConnections = tlSource.AppendNode(new object[] { "Default Connections" }, null);

            ShowDataSourceFields();

            tlSource.EndUnboundLoad();
        }

        /// <summary>
        /// Only the domain field is nulled, which is enough for RemoteFactory to build a new domain
        /// on its next read.
        /// </summary>
        public void ClearDownScripting()
        {
            _scriptDomainSetup = null;
            AppDomain.Unload(_scriptDomain);
            _scriptDomain = null;
        }

        /// <summary>
        /// Shows the compiler error in a message box and returns false; returns true when
        /// CompileCode succeeds.
        /// </summary>
        protected bool Compile()
        {
            string errorText = string.Empty;
            if (!CompileCode(out errorText))
            {
                XtraMessageBox.Show(errorText, "Microsoft Dynamics GP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Asks the remote executor by method name whether the script compiled and, if not, for its
        /// error string.
        /// </summary>
        protected bool CompileCode(out string errorText)
        {
            IRemoteInterface scriptTest;

            try
            {
                scriptTest = HandleCreateFullExecuter();
            }
            catch
            {
                // Clearing both fields makes RemoteFactory build a new domain on the retry; an
                // exception from the second attempt is not caught here.
                _remoteFactory = null;
                _scriptDomain = null;
                scriptTest = HandleCreateFullExecuter();
            }

            if (!Convert.ToBoolean(scriptTest.Invoke("GetCompiled", null)))
            {
                string error = Convert.ToString(scriptTest.Invoke("GetErrorString", null));

                scriptTest = null;

                errorText = error;

                return false;
            }

            scriptTest = null;

            errorText = string.Empty;

            return true;
        }

        private void InitializeUI()
        {
            // BuildMainList must run first so the root nodes exist when the subclass hooks add to
            // them.
            BuildMainList();
            HandleSetupTree();
            HandleSetupVisual();
        }

        /// <summary>
        /// Matches display text against the direct children of _functions only, returning on the
        /// first match.
        /// </summary>
        protected bool IsFunction(string text)
        {
            bool isFunction = false;

            foreach (TreeListNode node in _functions.Nodes)
            {
                if (node.GetDisplayText(treeListColumn1) == text)
                {
                    isFunction = true;
                    break;
                }
            }

            return isFunction;
        }

        protected void ShowDataSourceFields()
        {
            _codeColumns = new List<CodeColumn>();

            // The exact-type test leaves out subclasses of DataSourceColumn; a name such as " cust
            // " becomes "_CUST".
            foreach (DataSourceColumn column in es.Columns.Where(w => w.GetType() == typeof(DataSourceColumn)).OrderBy(o => o.Name))
            {
                CodeColumn codeColumn = new CodeColumn();

                codeColumn.ColumnName = "_" + column.Name.Trim().ToUpper();
                codeColumn.ColumnType = column.Type;

                tlSource.AppendNode(new object[] { "_" + column.Name.Trim().ToUpper(), 15 }, _sourceField);

                _codeColumns.Add(codeColumn);
            }

            // The binding source is sorted by the generated column name, while the tree follows
            // the original name order.
            bindingSourceColumns.DataSource = _codeColumns.OrderBy(c => c.ColumnName).ToList();

            TreeNode mainNode = new TreeNode();
            TreeNode stringNode = new TreeNode() { Text = "String", Name = "String" };
            TreeNode mathNode = new TreeNode() { Text = "Math", Name = "Math" };
            TreeNode dateTimeNode = new TreeNode() { Text = "DateTime", Name = "DateTime" };
            TreeNode decimalNode = new TreeNode() { Text = "Decimal", Name = "Decimal" };
            TreeNode convertNode = new TreeNode() { Text = "Convert", Name = "Convert" };

            mainNode.Nodes.Add(stringNode);
            mainNode.Nodes.Add(mathNode);
            mainNode.Nodes.Add(dateTimeNode);
            mainNode.Nodes.Add(decimalNode);
            mainNode.Nodes.Add(convertNode);
            // After RoutineHelper.ShowMethods processes mainNode, each category and its subtree is
            // copied under Helpers.
            RoutineHelper.ShowMethods(mainNode);

            foreach (TreeNode tn in mainNode.Nodes)
            {
                TreeListNode node = tlSource.AppendNode(new object[] { tn.Text }, _helpers);

                if (tn.Nodes.Count > 0)
                {
                    AddNodes(tn, node);
                }
            }

            #region predefined functions

            IRemoteInterface scriptTest;

            try
            {
                scriptTest = HandleCreateFunctionOnlyExecuter();
            }
            catch (Exception)
            {
                // If the function-only executor cannot be created, the method ends here, so no
                // global variables or connector defaults are added either.
                return;
            }

            if (Convert.ToBoolean(scriptTest.Invoke("GetCompiled", null)))
            {
                // Functions are listed only when the script compiles and an instance named "fn"
                // exists in the remote domain.
                scriptTest.Invoke("CreateClassInstance", new object[] { "fn" });

                if (Convert.ToBoolean(scriptTest.Invoke("InstanceExists", new object[] { "fn" })))
                {
                    List<TreeNode> nodes = (List<TreeNode>)scriptTest.Invoke("GetPredefinedScriptFunctions", new object[] { "fn" });

                    if (nodes != null && nodes.Count > 0)
                    {
                        foreach (TreeNode node in nodes)
                        {
                            TreeListNode cnode = tlSource.AppendNode(new object[] { node.Text }, _functions);

                            // The tag pairs the remote node's tag, used by the drop handler, with
                            // its tooltip text, used by the tooltip handler.
                            KeyValuePair<object, string> functionTag = new KeyValuePair<object, string>(node.Tag, node.ToolTipText);

                            cnode.Tag = functionTag;
                        }
                    }
                }
            }

            scriptTest = null;

            #endregion predefined functions

            #region system variables

            TreeListNode systemVariablesNode = tlSource.AppendNode(new object[] { "System Variables" }, _globalVariables);

            foreach (GlobalVariable item in SessionFactory.GetSetup().GlobalVariables.GetGlobalVariables().Where(v => v.IsUser == false).OrderBy(v => v.Name))
            {
                // GlobalCompanyID is listed only when the subclass's ShowScriptGlobal returns
                // true.
                if (item.Name == "GlobalCompanyID")
                {
                    if (ShowScriptGlobal())
                    {
                        TreeListNode node = tlSource.AppendNode(new object[] { item.Name }, systemVariablesNode);

                        node.Tag = item.Name;
                    }
                }
                else
                {
                    TreeListNode node = tlSource.AppendNode(new object[] { item.Name }, systemVariablesNode);

                    node.Tag = item.Name;
                }
            }

            #endregion system variables

            #region user variables

            TreeListNode userVariablesNode = tlSource.AppendNode(new object[] { "User Variables" }, _globalVariables);

            foreach (GlobalVariable item in SessionFactory.GetSetup().GlobalVariables.GetGlobalVariables().Where(v => v.IsUser == true).OrderBy(v => v.Name))
            {
                TreeListNode node = tlSource.AppendNode(new object[] { item.Name }, userVariablesNode);

                node.Tag = item.Name;
            }

            #endregion user variables

            #region connector default variables

            // Each registered connector that returns a default-connection tree gets its own group
            // under Default Connections.
            foreach (Connector connector in SessionFactory.GetConnectors().RegisteredConnectors)
            {
                TreeNode defaultVariables = connector.GetDefaultScriptConnections();

                if (defaultVariables != null)
                {
                    TreeListNode connectionNode = tlSource.AppendNode(new object[] { defaultVariables.Text }, _defaultConnections);

                    foreach (TreeNode tn in defaultVariables.Nodes)
                    {
                        TreeListNode node = tlSource.AppendNode(new object[] { tn.Text }, connectionNode);

                        if (tn.Nodes.Count > 0)
                        {
                            AddNodes(tn, node);
                        }
                    }
                }
            }

            #endregion connector default variables
        }

        /// <summary>
        /// Opens the function entry dialog and returns its Result; if anything throws, the bare
        /// method name is returned instead.
        /// </summary>
        protected string ShowFunctionWizard(string methodName, string returnType, List<KeyValuePair<string, string>> parameters)
        {
            string result = methodName;

            try
            {
                FormFunctionEntry formFunctionEntry = new FormFunctionEntry(methodName, returnType, parameters, result, _codeColumns);

                RoutineHelper.CentreWindowsForm(formFunctionEntry, this);

                formFunctionEntry.ShowDialog();

                return formFunctionEntry.Result;
            }
            catch
            {
                return methodName;
            }
        }

        /// <summary>
        /// Each step stops the chain on failure: validate, save, compile, then confirm; the
        /// scripting domain is unloaded only after a successful compile, so a failed check keeps it
        /// for reuse.
        /// </summary>
        protected void ValidateCode()
        {
            if (!HandleValidate(false))
            {
                return;
            }

            if (!HandleSave())
            {
                return;
            }

            if (!Compile())
            {
                return;
            }

            MessageHelper.Show(85, MessageBoxButtons.OK, MessageBoxIcon.Information);

            ClearDownScripting();
        }

        #endregion methods

        #region abstract methods

        public abstract void AddVariableClick();

        public abstract void DeleteClick();

        public abstract void HandleCancel();

        public abstract bool HandleCheckChanged();

        public abstract void HandleClear();

        public abstract void HandleClose(FormClosingEventArgs e);

        /// <summary>
        /// Called by CompileCode, and a second time if the first call throws.
        /// </summary>
        public abstract IRemoteInterface HandleCreateFullExecuter();

        /// <summary>
        /// The returned object must answer GetCompiled, CreateClassInstance, InstanceExists and
        /// GetPredefinedScriptFunctions by name.
        /// </summary>
        public abstract IRemoteInterface HandleCreateFunctionOnlyExecuter();

        public abstract void HandleNameChanged();

        /// <summary>
        /// ValidateCode stops when this returns false, and the OK button then keeps the form open.
        /// </summary>
        public abstract bool HandleSave();

        public abstract void HandleScriptChanged();

        public abstract string HandleSetOriginalScript();

        public abstract void HandleSetupTree();

        public abstract void HandleSetupVisual();

        public abstract void HandleTreeDoubleClick();

        /// <summary>
        /// Called with false from both the OK and Validate paths.
        /// </summary>
        public abstract bool HandleValidate(bool isSilent);

        public abstract bool ShowScriptGlobal();

        #endregion abstract methods

        #region designer

        /// <summary>
        /// Disposes designer components only on an explicit dispose, not when finalizing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the toolbar, name box and split panes and wires the events; name input is
        /// forced to upper case, and Delete and Manage Variables start hidden with Visibility set
        /// to Never.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormCalculatedBase));
            lblName = new ScLabel();
            txtName = new TextEdit();
            bindingSourceColumns = new BindingSource(components);
            txtSyntax = new SyntaxHighlightingTextBox();
            barManager1 = new BarManager(components);
            bar1 = new Bar();
            btnOk = new BarButtonItem();
            btnCancel = new BarButtonItem();
            btnValidate = new BarButtonItem();
            btnClear = new BarButtonItem();
            btnLoadTemplate = new BarButtonItem();
            btnDelete = new BarButtonItem();
            btnAddVariable = new BarButtonItem();
            barDockControlTop = new BarDockControl();
            barDockControlBottom = new BarDockControl();
            barDockControlLeft = new BarDockControl();
            barDockControlRight = new BarDockControl();
            imageCollection1 = new ImageCollection(components);
            textBox2 = new TextEdit();
            tlSource = new TreeList();
            treeListColumn1 = new TreeListColumn();
            imageCollection2 = new ImageCollection(components);
            toolTipController1 = new ToolTipController(components);
            splitContainerControl1 = new SplitContainerControl();
            groupControl1 = new GroupControl();
            groupControl2 = new GroupControl();
            ((ISupportInitialize)txtName.Properties).BeginInit();
            ((ISupportInitialize)bindingSourceColumns).BeginInit();
            ((ISupportInitialize)barManager1).BeginInit();
            ((ISupportInitialize)imageCollection1).BeginInit();
            ((ISupportInitialize)textBox2.Properties).BeginInit();
            ((ISupportInitialize)tlSource).BeginInit();
            ((ISupportInitialize)imageCollection2).BeginInit();
            ((ISupportInitialize)splitContainerControl1).BeginInit();
            splitContainerControl1.SuspendLayout();
            ((ISupportInitialize)groupControl1).BeginInit();
            groupControl1.SuspendLayout();
            ((ISupportInitialize)groupControl2).BeginInit();
            groupControl2.SuspendLayout();
            SuspendLayout();
            // 
            // lblName
            // 
            lblName.Appearance.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblName.Appearance.ForeColor = Color.Red;
            lblName.AutoSizeMode = LabelAutoSizeMode.None;
            lblName.Location = new Point(15, 41);
            lblName.Name = "lblName";
            lblName.Required = true;
            lblName.Size = new Size(39, 20);
            lblName.TabIndex = 0;
            lblName.Text = "Name";
            // 
            // txtName
            // 
            txtName.Location = new Point(105, 41);
            txtName.Name = "txtName";
            txtName.Properties.Appearance.BackColor = SystemColors.Window;
            txtName.Properties.Appearance.Options.UseBackColor = true;
            txtName.Properties.CharacterCasing = CharacterCasing.Upper;
            txtName.Size = new Size(186, 20);
            txtName.TabIndex = 1;
            txtName.TextChanged += txtName_TextChanged;
            txtName.KeyPress += txtName_KeyPress;
            txtName.Leave += txtName_Leave;
            // 
            // txtSyntax
            // 
            txtSyntax.AcceptsTab = true;
            txtSyntax.AllowDrop = true;
            txtSyntax.CaseSensitive = false;
            txtSyntax.Dock = DockStyle.Fill;
            txtSyntax.FilterAutoComplete = false;
            txtSyntax.Location = new Point(2, 21);
            txtSyntax.MaxUndoRedoSteps = 50;
            txtSyntax.Name = "txtSyntax";
            txtSyntax.Size = new Size(713, 444);
            txtSyntax.TabIndex = 0;
            txtSyntax.Text = "";
            txtSyntax.TypeOfSyntax = SyntaxHighlightingTextBox.SyntaxType.SQL;
            txtSyntax.WordWrap = false;
            txtSyntax.DragDrop += txtSyntax_DragDrop;
            txtSyntax.DragOver += txtSyntax_DragOver;
            txtSyntax.TextChanged += txtSyntax_TextChanged;
            txtSyntax.KeyUp += txtSyntax_KeyUp;
            txtSyntax.Leave += txtSyntax_Leave;
            // 
            // barManager1
            // 
            barManager1.AllowCustomization = false;
            barManager1.AllowQuickCustomization = false;
            barManager1.AllowShowToolbarsPopup = false;
            barManager1.Bars.AddRange(new Bar[] { bar1 });
            barManager1.DockControls.Add(barDockControlTop);
            barManager1.DockControls.Add(barDockControlBottom);
            barManager1.DockControls.Add(barDockControlLeft);
            barManager1.DockControls.Add(barDockControlRight);
            barManager1.Form = this;
            barManager1.Images = imageCollection1;
            barManager1.Items.AddRange(new BarItem[] { btnOk, btnCancel, btnValidate, btnClear, btnLoadTemplate, btnDelete, btnAddVariable });
            barManager1.MaxItemId = 7;
            // 
            // bar1
            // 
            bar1.BarName = "Tools";
            bar1.DockCol = 0;
            bar1.DockRow = 0;
            bar1.DockStyle = BarDockStyle.Top;
            bar1.LinksPersistInfo.AddRange(new LinkPersistInfo[]
            {
                new LinkPersistInfo(btnOk),
                new LinkPersistInfo(btnCancel, true),
                new LinkPersistInfo(btnValidate, true),
                new LinkPersistInfo(btnClear, true),
                new LinkPersistInfo(btnLoadTemplate, true),
                new LinkPersistInfo(btnDelete, true),
                new LinkPersistInfo(btnAddVariable, true)
            });
            bar1.OptionsBar.AllowQuickCustomization = false;
            bar1.OptionsBar.DrawDragBorder = false;
            bar1.OptionsBar.UseWholeRow = true;
            bar1.Text = "Tools";
            // 
            // btnOk
            // 
            btnOk.Caption = "OK";
            btnOk.Id = 0;
            btnOk.ImageIndex = 0;
            btnOk.Name = "btnOk";
            btnOk.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            btnOk.ItemClick += btnOk_ItemClick;
            // 
            // btnCancel
            // 
            btnCancel.Caption = "Cancel";
            btnCancel.Id = 1;
            btnCancel.ImageIndex = 3;
            btnCancel.Name = "btnCancel";
            btnCancel.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            btnCancel.ItemClick += btnCancel_ItemClick;
            // 
            // btnValidate
            // 
            btnValidate.Caption = "Validate";
            btnValidate.Id = 2;
            btnValidate.ImageIndex = 2;
            btnValidate.Name = "btnValidate";
            btnValidate.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            btnValidate.ItemClick += btnValidate_ItemClick;
            // 
            // btnClear
            // 
            btnClear.Caption = "Clear";
            btnClear.Id = 3;
            btnClear.ImageIndex = 1;
            btnClear.Name = "btnClear";
            btnClear.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            btnClear.ItemClick += btnClear_ItemClick;
            // 
            // btnLoadTemplate
            // 
            btnLoadTemplate.Caption = "Load Template";
            btnLoadTemplate.Id = 4;
            btnLoadTemplate.ImageIndex = 4;
            btnLoadTemplate.Name = "btnLoadTemplate";
            btnLoadTemplate.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            btnLoadTemplate.ItemClick += btnLoadTemplate_ItemClick;
            // 
            // btnDelete
            // 
            btnDelete.Caption = "Delete";
            btnDelete.Id = 5;
            btnDelete.ImageIndex = 5;
            btnDelete.Name = "btnDelete";
            btnDelete.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            btnDelete.Visibility = BarItemVisibility.Never;
            btnDelete.ItemClick += btnDelete_ItemClick;
            // 
            // btnAddVariable
            // 
            btnAddVariable.Caption = "Manage Variables";
            btnAddVariable.Id = 6;
            btnAddVariable.ImageIndex = 6;
            btnAddVariable.Name = "btnAddVariable";
            btnAddVariable.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            btnAddVariable.Visibility = BarItemVisibility.Never;
            btnAddVariable.ItemClick += btnAddVariable_ItemClick;
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = DockStyle.Top;
            barDockControlTop.Location = new Point(0, 0);
            barDockControlTop.Size = new Size(937, 31);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = DockStyle.Bottom;
            barDockControlBottom.Location = new Point(0, 561);
            barDockControlBottom.Size = new Size(937, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = DockStyle.Left;
            barDockControlLeft.Location = new Point(0, 31);
            barDockControlLeft.Size = new Size(0, 530);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = DockStyle.Right;
            barDockControlRight.Location = new Point(937, 31);
            barDockControlRight.Size = new Size(0, 530);
            // 
            // imageCollection1
            // 
            imageCollection1.ImageStream = (ImageCollectionStreamer)resources.GetObject("imageCollection1.ImageStream");
            imageCollection1.Images.SetKeyName(0, "16_succeeded.png");
            imageCollection1.Images.SetKeyName(1, "clear1.gif");
            imageCollection1.Images.SetKeyName(2, "ico_18_4703.gif");
            imageCollection1.Images.SetKeyName(3, "16_close.gif");
            imageCollection1.Images.SetKeyName(4, "uploadimportmap.gif");
            imageCollection1.Images.SetKeyName(5, "16_l_remove.gif");
            imageCollection1.Images.SetKeyName(6, "18_addselectionrule.gif");
            // 
            // textBox2
            // 
            textBox2.Location = new Point(105, 49);
            textBox2.Name = "textBox2";
            textBox2.Properties.Appearance.BackColor = SystemColors.Window;
            textBox2.Properties.Appearance.Options.UseBackColor = true;
            textBox2.Size = new Size(648, 20);
            textBox2.TabIndex = 58;
            // 
            // tlSource
            // 
            tlSource.Columns.AddRange(new TreeListColumn[] { treeListColumn1 });
            tlSource.Dock = DockStyle.Fill;
            tlSource.Location = new Point(2, 21);
            tlSource.Name = "tlSource";
            tlSource.OptionsBehavior.Editable = false;
            tlSource.OptionsView.ShowColumns = false;
            tlSource.OptionsView.ShowHorzLines = false;
            tlSource.OptionsView.ShowIndicator = false;
            tlSource.OptionsView.ShowVertLines = false;
            tlSource.Size = new Size(194, 444);
            tlSource.StateImageList = imageCollection2;
            tlSource.TabIndex = 0;
            tlSource.ToolTipController = toolTipController1;
            tlSource.TreeLineStyle = LineStyle.Percent50;
            tlSource.MouseDown += tlSource_MouseDown;
            // 
            // treeListColumn1
            // 
            treeListColumn1.MinWidth = 33;
            treeListColumn1.Name = "treeListColumn1";
            treeListColumn1.OptionsColumn.AllowEdit = false;
            treeListColumn1.OptionsColumn.AllowMove = false;
            treeListColumn1.OptionsColumn.AllowMoveToCustomizationForm = false;
            treeListColumn1.OptionsColumn.AllowSize = false;
            treeListColumn1.OptionsColumn.AllowSort = false;
            treeListColumn1.OptionsColumn.ReadOnly = true;
            treeListColumn1.OptionsColumn.ShowInCustomizationForm = false;
            treeListColumn1.Visible = true;
            treeListColumn1.VisibleIndex = 0;
            // 
            // imageCollection2
            // 
            imageCollection2.ImageStream = (ImageCollectionStreamer)resources.GetObject("imageCollection2.ImageStream");
            imageCollection2.Images.SetKeyName(0, "Database16.png");
            imageCollection2.Images.SetKeyName(1, "CodeWindowVisualBasic16.png");
            imageCollection2.Images.SetKeyName(2, "CodeWindowSharp16.png");
            imageCollection2.Images.SetKeyName(3, "Globe16.png");
            imageCollection2.Images.SetKeyName(4, "UsbDrive16.png");
            imageCollection2.Images.SetKeyName(5, "Calendar16.png");
            imageCollection2.Images.SetKeyName(6, "Folder (Adorner in front) Find16.png");
            imageCollection2.Images.SetKeyName(7, "Settings Explore Classic16.png");
            imageCollection2.Images.SetKeyName(8, "18_workrules.gif");
            imageCollection2.Images.SetKeyName(9, "ico_16_4411.gif");
            imageCollection2.Images.SetKeyName(10, "ico_16_onetomanycustomrelationship_d.gif");
            imageCollection2.Images.SetKeyName(11, "Query16.png");
            imageCollection2.Images.SetKeyName(12, "setregarding.gif");
            imageCollection2.Images.SetKeyName(13, "control_repeat.png");
            imageCollection2.Images.SetKeyName(14, "text_heading_1.png");
            imageCollection2.Images.SetKeyName(15, "text_list_bullets.png");
            // 
            // toolTipController1
            // 
            toolTipController1.GetActiveObjectInfo += toolTipController1_GetActiveObjectInfo;
            // 
            // splitContainerControl1
            // 
            splitContainerControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            splitContainerControl1.Location = new Point(5, 86);
            splitContainerControl1.Name = "splitContainerControl1";
            splitContainerControl1.Panel1.Controls.Add(groupControl1);
            splitContainerControl1.Panel1.Text = "Panel1";
            splitContainerControl1.Panel2.Controls.Add(groupControl2);
            splitContainerControl1.Panel2.Text = "Panel2";
            splitContainerControl1.Size = new Size(920, 467);
            splitContainerControl1.SplitterPosition = 198;
            splitContainerControl1.TabIndex = 110;
            splitContainerControl1.Text = "splitContainerControl1";
            // 
            // groupControl1
            // 
            groupControl1.Controls.Add(tlSource);
            groupControl1.Dock = DockStyle.Fill;
            groupControl1.Location = new Point(0, 0);
            groupControl1.Name = "groupControl1";
            groupControl1.Size = new Size(198, 467);
            groupControl1.TabIndex = 0;
            groupControl1.Text = "Fields";
            // 
            // groupControl2
            // 
            groupControl2.Controls.Add(txtSyntax);
            groupControl2.Dock = DockStyle.Fill;
            groupControl2.Location = new Point(0, 0);
            groupControl2.Name = "groupControl2";
            groupControl2.Size = new Size(717, 467);
            groupControl2.TabIndex = 0;
            groupControl2.Text = "Calculation";
            // 
            // FormCalculatedBase
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CausesValidation = false;
            ClientSize = new Size(937, 561);
            Controls.Add(splitContainerControl1);
            Controls.Add(lblName);
            Controls.Add(txtName);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            HelpContextKey = 100001;
            MinimizeBox = false;
            Name = "FormCalculatedBase";
            Text = "Calculated Field";
            Load += FormCalculatedField_Load;
            ((ISupportInitialize)txtName.Properties).EndInit();
            ((ISupportInitialize)bindingSourceColumns).EndInit();
            ((ISupportInitialize)barManager1).EndInit();
            ((ISupportInitialize)imageCollection1).EndInit();
            ((ISupportInitialize)textBox2.Properties).EndInit();
            ((ISupportInitialize)tlSource).EndInit();
            ((ISupportInitialize)imageCollection2).EndInit();
            ((ISupportInitialize)splitContainerControl1).EndInit();
            splitContainerControl1.ResumeLayout(false);
            ((ISupportInitialize)groupControl1).EndInit();
            groupControl1.ResumeLayout(false);
            ((ISupportInitialize)groupControl2).EndInit();
            groupControl2.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion designer
    }
}
