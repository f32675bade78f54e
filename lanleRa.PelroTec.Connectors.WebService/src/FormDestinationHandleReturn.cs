/*
 * Shows a web service method's return structure as a checkable tree and writes the user's column
 * choices back to the service. On load, the form reuses the service's saved ReturnLines or builds
 * a fresh set, then turns that flat list into tree nodes. Each node's Tag holds its ReturnLine, so
 * ticking a box updates that line directly. Every close path except Delete runs Save, which attaches new lines
 * to the service and refuses to close while no line is marked. Delete clears the lines unless a
 * map already uses this service.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.RemoteLoader;

namespace lanleRa.PelroTec.Connectors.WebService
{
    public class FormDestinationHandleReturn : PelroTecXtraForm
    {
        /// <summary>
        /// The service whose ReturnLines collection this form reads and fills.
        /// </summary>
        private readonly WsService _service;
        private readonly WebServiceMethod _method;
        /// <summary>
        /// Used only when the return type cannot be resolved in this process, to build the lines
        /// remotely.
        /// </summary>
        private readonly IRemoteInterface _dynAssembly;
        private Type _returnType;

        private IContainer components;
        private ImageCollection imageCollection1;
        private BarManager barManager1;
        private Bar bar1;
        private BarButtonItem btnSave;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private LabelControl labelControl1;
        private TextEdit txtMethodReturnType;
        private TreeList treeList1;
        private TreeListColumn treeListColumn1;
        private TreeListColumn treeListColumn2;
        private RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private BarButtonItem btnDelete;
        private PopupMenu popupMenu1;
        private DropDownButton btnExpandCollapse;
        private PopupMenu puMenuExpandCollapse;
        private SimpleButton btnUnmarkAll;
        private SimpleButton btnMarkAll;
        private PopupMenu popupMenu2;
        private BarButtonItem btnCollapse;
        private BarButtonItem btnExpand;
        private BarButtonItem barButtonItem1;

        #region Constructor

        /// <summary>
        /// Only stores the references; nothing is read from them until the form's Load event.
        /// </summary>
        public FormDestinationHandleReturn(WsService service, WebServiceMethod method, IRemoteInterface dynAssembly)
        {
            InitializeComponent();
            _service = service;
            _method = method;
            _dynAssembly = dynAssembly;
        }

        #endregion

        private readonly IList<string> _addedNodes = new List<string>();
        /// <summary>
        /// Working set of lines behind the tree; after a reload it is the service's own list
        /// instance, so edits apply to the service immediately.
        /// </summary>
        private IList<ReturnLine> _lines = new List<ReturnLine>();
        private bool _deleted;
        private static readonly Font _boldCellFont = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));

        private void FormDestinationHandleReturn_Load(object sender, EventArgs e)
        {
            txtMethodReturnType.Text = _method.MethodReturnType;
            // Type.GetType returns null when the type name cannot be resolved here, which selects
            // the remote branch below.
            _returnType = Type.GetType(_method.MethodReturnType);

            // load the data
            if (!_service.ReturnLines.Any())
            {
                // Remote branch: the result is cast with "as", so anything other than an
                // IList<ReturnLine> leaves _lines null.
                if (_returnType == null) _lines = _dynAssembly.Invoke("GetReturnLines", new object[] { _service, _method.MethodReturnType, _method.IsEnum, _method.IsArray }) as IList<ReturnLine>;
                else
                {
                    // the main node
                    var mainNode = new ReturnLine
                    {
                        EnpointName = _method.EndpointName,
                        MethodName = _method.MethodName,
                        PropertyName = _method.MethodReturnType,
                        HeaderType = "",
                        PropertyType = _method.MethodReturnType,
                        BaseClassType = _method.MethodReturnType,
                        AllowAdd = false,
                        AddColumn = false,
                        NodeId = 1,
                        ParentNodeId = 0
                    };

                    // is it an array
                    if (_method.IsArray)
                    {
                        // Array case: the root (NodeId 1) stays uncheckable and a single checkable
                        // child (NodeId 2) carries the element type, e.g. "Order[]" becomes
                        // "Order" for name, property type and base class.
                        _lines.Add(new ReturnLine
                        {
                            EnpointName = _method.EndpointName,
                            MethodName = _method.MethodName,
                            PropertyName = _method.MethodReturnType.Replace("[]", string.Empty),
                            HeaderType = _method.MethodReturnType,
                            PropertyType = _method.MethodReturnType.Replace("[]", string.Empty),
                            BaseClassType = _method.MethodReturnType.Replace("[]", string.Empty),
                            AllowAdd = true,
                            AddColumn = true,
                            NodeId = 2,
                            ParentNodeId = 1
                        });

                    }
                    else
                    {
                        // Non-array case: the root itself is the only line, and it starts checked.
                        mainNode.AllowAdd = true;
                        mainNode.AddColumn = true;
                    }
                    _lines.Add(mainNode);
                }
            }
                // reload what was last configuredd
            else
            {
                // Shares the list rather than copying it, so the Save loop finds nothing new to
                // add.
                _lines = _service.ReturnLines;
            }

            BuildTreeView();
            treeList1.ExpandAll();
        }

        /// <summary>
        /// Runs for every way of closing, including the title-bar button, so the form stays open
        /// until at least one column is marked.
        /// </summary>
        private void FormDestinationHandleReturn_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!_deleted && Save() == false)
            {
                e.Cancel = true;
            }
        }

        private void btnSave_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (Save())
            {
                // Close raises FormClosing, which calls Save again; the second pass adds nothing
                // because every line is already in the service.
                Close();
            }
        }

        /// <summary>
        /// New lines are attached to the service before validation and stay attached even when this
        /// returns false. The check covers all of the service's lines, not only new ones.
        /// </summary>
        private bool Save()
        {
            // add the new items to the service
            foreach (var returnLine in _lines.Where(returnLine => !_service.ReturnLines.Contains(returnLine)).ToList())
            {
                returnLine.WsService = _service;
                _service.ReturnLines.Add(returnLine);
            }

            var noneMarked = _service.ReturnLines.All(x => x.AddColumn == false);
            if (noneMarked)
            {
                MessageHelper.Show("Please select atleast one column to return.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            return true;
        }

        private void BuildTreeView()
        {
            try
            {
                treeList1.Nodes.Clear();
                // Roots are lines with ParentNodeId 0, ordered by NodeId; children are found by
                // matching ParentNodeId to a node's NodeId.
                foreach (var line in _lines.Where(x => x.ParentNodeId == 0).OrderBy(x => x.NodeId))
                {
                    _addedNodes.Add(line.PropertyType);
                    // The object array fills the columns by position (Name, then Type), not by the
                    // columns' FieldName values.
                    TreeListNode appendNode = treeList1.AppendNode(new object[] { line.PropertyName, line.PropertyType }, null);
                    appendNode.Checked = line.AddColumn;
                    appendNode.Tag = line;
                    AddLinesToNode(appendNode, _lines.Where(x => x.ParentNodeId == line.NodeId).ToList());
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Recurses depth-first. Each level rescans the full _lines list for the children of the
        /// current line, so child order follows the order of lines in the list.
        /// </summary>
        private void AddLinesToNode(TreeListNode parentNode, IList<ReturnLine> lines)
        {
            foreach (var line in lines)
            {
                TreeListNode appendNode = treeList1.AppendNode(new object[] { line.PropertyName, line.PropertyType }, parentNode);
                appendNode.Checked = line.AddColumn;
                appendNode.Tag = line;
                AddLinesToNode(appendNode, _lines.Where(x => x.ParentNodeId == line.NodeId).ToList());
            }
        }

        /// <summary>
        /// Asks for confirmation, then looks up the service name in WebDestinationDataSource. Any
        /// matching row blocks removal.
        /// </summary>
        private void btnDelete_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (MessageHelper.Show("Are you sure you want to remove this return object for the web service destination?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }

            // is the object used on a map or map template
            if (EntityBase.ReturnSQLResults(String.Format("Select * from WebDestinationDataSource where WebDestinationName = '{0}'", (_service.WebServiceName ?? string.Empty).Replace("'", "''"))).Count != 0)
            {
                MessageHelper.Show("This return object has been used on a map and cannot be deleted.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            _service.ReturnLines.Clear();
            _deleted = true;
            Close();
        }

        /// <summary>
        /// This is how an individual tick reaches the data: the node's Tag links back to its
        /// ReturnLine.
        /// </summary>
        private void treeList1_AfterCheckNode(object sender, NodeEventArgs e)
        {
            var returnLine = e.Node.Tag as ReturnLine;
            if (returnLine != null) returnLine.AddColumn = e.Node.Checked;
        }

        private void treeList1_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            // Column index 1 is the Type column; lines with derived classes are drawn highlighted
            // and bold there.
            if (e.Column.AbsoluteIndex == 1)
            {
                try
                {
                    if (e.Node.Tag == null) return;
                    var ret = e.Node.Tag as ReturnLine;
                    if (ret != null && ret.DerivedClasses.Any())
                    {
                        e.Appearance.ForeColor = SystemColors.Highlight;
                        e.Appearance.Font = _boldCellFont;
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Lines with AllowAdd false get their checkbox painted disabled, and default drawing is
        /// skipped.
        /// </summary>
        private void treeList1_CustomDrawNodeCheckBox(object sender, CustomDrawNodeCheckBoxEventArgs e)
        {
            var node = e.Node.Tag as ReturnLine;
            if (node != null && !node.AllowAdd)
            {
                e.ObjectArgs.State = ObjectState.Disabled;
                e.Handled = true;
            }
        }

        /// <summary>
        /// The Type column's editor item is changed in place. Lines with derived classes get the
        /// highlight and one button, and every other row falls through to the reset at the end, so
        /// their look is not carried over.
        /// </summary>
        private void treeList1_CustomNodeCellEditForEditing(object sender, GetCustomNodeCellEditEventArgs e)
        {
            if (e.Column.AbsoluteIndex == 1)
            {
                var cc = e.RepositoryItem as RepositoryItemButtonEdit;
                if (cc == null)
                {
                    return;
                }
                try
                {
                    if (e.Node.Tag == null) return;
                    var ret = e.Node.Tag as ReturnLine;
                    if (ret != null && ret.DerivedClasses.Any())
                    {
                        cc.Appearance.ForeColor = SystemColors.Highlight;
                        cc.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));

                        if (cc.Buttons.Count == 0)
                        {
                            cc.Buttons.AddRange(new [] { new EditorButton() });
                        }
                        return;
                    }
                }
                catch
                {
                }
                cc.Buttons.Clear();
                cc.Appearance.ForeColor = Color.Black;
                cc.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            }
        }

        /// <summary>
        /// Only a right-click on a node opens the context menu at the cursor; clicks on empty space
        /// are ignored.
        /// </summary>
        private void treeList1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right) return;
            TreeList tree = this.treeList1;
            TreeListHitInfo hitInfo = tree.CalcHitInfo(new Point(e.X, e.Y));
            if (hitInfo.Node == null)
                return;
            popupMenu1.ShowPopup(System.Windows.Forms.Control.MousePosition);
        }

        /// <summary>
        /// The tree is checked visually and the lines are updated directly, so the data does not
        /// depend on per-node check events.
        /// </summary>
        private void btnMarkAll_Click(object sender, EventArgs e)
        {
            treeList1.CheckAll();
            MarkUnmarkNodes(true);
        }

        private void btnUnmarkAll_Click(object sender, EventArgs e)
        {
            treeList1.UncheckAll();
            MarkUnmarkNodes(false);
        }

        /// <summary>
        /// Marking skips lines with AllowAdd false, so the tree can show ticks that those lines do
        /// not hold; unmarking clears every line.
        /// </summary>
        private void MarkUnmarkNodes(bool mark)
        {
            foreach (var line in _lines)
            {
                if (mark)
                {
                    if (line.AllowAdd)
                    {
                        line.AddColumn = true;
                    }
                }
                else
                {
                    line.AddColumn = false;
                }
            }
        }

        private void btnCollapse_ItemClick(object sender, ItemClickEventArgs e)
        {
            treeList1.CollapseAll();
        }

        private void btnExpand_ItemClick(object sender, ItemClickEventArgs e)
        {
            treeList1.ExpandAll();
        }

        /// <summary>
        /// Opens the list of maps linked to this service as a modal dialog, centred over this form.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            Form frmLinkedMaps = new FormLinkedMaps(_service);
            RoutineHelper.CentreWindowsForm(frmLinkedMaps, this);
            frmLinkedMaps.ShowDialog();
        }

        /// <summary>
        /// Disposes the designer container only when called from Dispose, not from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds and wires the controls, including the Load and FormClosing handlers. Bar item ids
        /// stay below MaxItemId 27, which the bar manager uses when assigning new ids.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormDestinationHandleReturn));
            this.imageCollection1 = new ImageCollection();
            this.barManager1 = new BarManager();
            this.bar1 = new Bar();
            this.btnSave = new BarButtonItem();
            this.btnDelete = new BarButtonItem();
            this.barButtonItem1 = new BarButtonItem();
            this.barDockControlTop = new BarDockControl();
            this.barDockControlBottom = new BarDockControl();
            this.barDockControlLeft = new BarDockControl();
            this.barDockControlRight = new BarDockControl();
            this.btnCollapse = new BarButtonItem();
            this.btnExpand = new BarButtonItem();
            this.txtMethodReturnType = new TextEdit();
            this.labelControl1 = new LabelControl();
            this.treeList1 = new TreeList();
            this.treeListColumn1 = new TreeListColumn();
            this.treeListColumn2 = new TreeListColumn();
            this.repositoryItemButtonEdit1 = new RepositoryItemButtonEdit();
            this.popupMenu1 = new PopupMenu();
            this.btnExpandCollapse = new DropDownButton();
            this.puMenuExpandCollapse = new PopupMenu();
            this.btnUnmarkAll = new SimpleButton();
            this.btnMarkAll = new SimpleButton();
            this.popupMenu2 = new PopupMenu();
            ((ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((ISupportInitialize)(this.barManager1)).BeginInit();
            ((ISupportInitialize)(this.txtMethodReturnType.Properties)).BeginInit();
            ((ISupportInitialize)(this.treeList1)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
            ((ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((ISupportInitialize)(this.puMenuExpandCollapse)).BeginInit();
            ((ISupportInitialize)(this.popupMenu2)).BeginInit();
            this.SuspendLayout();
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.Images.SetKeyName(0, "16_save.gif");
            this.imageCollection1.Images.SetKeyName(1, "clear1.gif");
            this.imageCollection1.Images.SetKeyName(2, "16_l_remove.gif");
            this.imageCollection1.Images.SetKeyName(3, "ico_18_administration.gif");
            this.imageCollection1.Images.SetKeyName(4, "New Add16.png");
            this.imageCollection1.Images.SetKeyName(5, "16_succeeded.png");
            this.imageCollection1.Images.SetKeyName(7, "Globe16.png");
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowShowToolbarsPopup = false;
            this.barManager1.Bars.AddRange(new Bar[] { this.bar1 });
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Images = this.imageCollection1;
            this.barManager1.Items.AddRange(new BarItem[] {
            this.btnSave,
            this.btnDelete,
            this.btnCollapse,
            this.btnExpand,
            this.barButtonItem1});
            this.barManager1.MaxItemId = 27;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
            new LinkPersistInfo(this.btnSave),
            new LinkPersistInfo(this.btnDelete, true),
            new LinkPersistInfo(this.barButtonItem1, true)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Tools";
            // 
            // btnSave
            // 
            this.btnSave.Caption = "Save";
            this.btnSave.Id = 0;
            this.btnSave.ImageIndex = 0;
            this.btnSave.Name = "btnSave";
            this.btnSave.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            this.btnSave.ItemClick += new ItemClickEventHandler(this.btnSave_ItemClick);
            // 
            // btnDelete
            // 
            this.btnDelete.Caption = "Delete";
            this.btnDelete.Id = 23;
            this.btnDelete.ImageIndex = 2;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            this.btnDelete.ItemClick += new ItemClickEventHandler(this.btnDelete_ItemClick);
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "Linked Maps";
            this.barButtonItem1.Id = 26;
            this.barButtonItem1.ImageIndex = 7;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            this.barButtonItem1.ItemClick += new ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = DockStyle.Top;
            this.barDockControlTop.Location = new Point(0, 0);
            this.barDockControlTop.Size = new Size(831, 31);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = DockStyle.Bottom;
            this.barDockControlBottom.Location = new Point(0, 512);
            this.barDockControlBottom.Size = new Size(831, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = DockStyle.Left;
            this.barDockControlLeft.Location = new Point(0, 31);
            this.barDockControlLeft.Size = new Size(0, 481);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = DockStyle.Right;
            this.barDockControlRight.Location = new Point(831, 31);
            this.barDockControlRight.Size = new Size(0, 481);
            // 
            // btnCollapse
            // 
            this.btnCollapse.Caption = "Collapse All";
            this.btnCollapse.Id = 24;
            this.btnCollapse.Name = "btnCollapse";
            this.btnCollapse.ItemClick += new ItemClickEventHandler(this.btnCollapse_ItemClick);
            // 
            // btnExpand
            // 
            this.btnExpand.Caption = "Expand All";
            this.btnExpand.Id = 25;
            this.btnExpand.Name = "btnExpand";
            this.btnExpand.ItemClick += new ItemClickEventHandler(this.btnExpand_ItemClick);
            // 
            // txtMethodReturnType
            // 
            this.txtMethodReturnType.Location = new Point(118, 37);
            this.txtMethodReturnType.MenuManager = this.barManager1;
            this.txtMethodReturnType.Name = "txtMethodReturnType";
            this.txtMethodReturnType.Properties.ReadOnly = true;
            this.txtMethodReturnType.Size = new Size(277, 20);
            this.txtMethodReturnType.TabIndex = 4;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new Point(12, 40);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new Size(95, 13);
            this.labelControl1.TabIndex = 5;
            this.labelControl1.Text = "Method Retun Type";
            // 
            // treeList1
            // 
            this.treeList1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.treeList1.Columns.AddRange(new TreeListColumn[] {
            this.treeListColumn1,
            this.treeListColumn2});
            this.treeList1.Location = new Point(11, 63);
            this.treeList1.Name = "treeList1";
            this.treeList1.OptionsView.EnableAppearanceEvenRow = true;
            this.treeList1.OptionsView.ShowCheckBoxes = true;
            this.treeList1.RepositoryItems.AddRange(new RepositoryItem[] { this.repositoryItemButtonEdit1 });
            this.treeList1.Size = new Size(808, 404);
            this.treeList1.TabIndex = 12;
            this.treeList1.CustomNodeCellEditForEditing += new GetCustomNodeCellEditEventHandler(this.treeList1_CustomNodeCellEditForEditing);
            this.treeList1.AfterCheckNode += new NodeEventHandler(this.treeList1_AfterCheckNode);
            this.treeList1.CustomDrawNodeCell += new CustomDrawNodeCellEventHandler(this.treeList1_CustomDrawNodeCell);
            this.treeList1.CustomDrawNodeCheckBox += new CustomDrawNodeCheckBoxEventHandler(this.treeList1_CustomDrawNodeCheckBox);
            this.treeList1.MouseDown += new MouseEventHandler(this.treeList1_MouseDown);
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.Caption = "Name";
            this.treeListColumn1.FieldName = "Name";
            this.treeListColumn1.MinWidth = 32;
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.OptionsColumn.AllowEdit = false;
            this.treeListColumn1.OptionsColumn.ReadOnly = true;
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.VisibleIndex = 0;
            // 
            // treeListColumn2
            // 
            this.treeListColumn2.Caption = "Type";
            this.treeListColumn2.ColumnEdit = this.repositoryItemButtonEdit1;
            this.treeListColumn2.FieldName = "Type";
            this.treeListColumn2.Name = "treeListColumn2";
            this.treeListColumn2.OptionsColumn.AllowSort = false;
            this.treeListColumn2.OptionsColumn.ReadOnly = true;
            this.treeListColumn2.Visible = true;
            this.treeListColumn2.VisibleIndex = 1;
            // 
            // repositoryItemButtonEdit1
            // 
            this.repositoryItemButtonEdit1.AutoHeight = false;
            this.repositoryItemButtonEdit1.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            // 
            // popupMenu1
            // 
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // btnExpandCollapse
            // 
            this.btnExpandCollapse.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnExpandCollapse.DropDownArrowStyle = DropDownArrowStyle.Show;
            this.btnExpandCollapse.DropDownControl = this.puMenuExpandCollapse;
            this.btnExpandCollapse.Location = new Point(549, 477);
            this.btnExpandCollapse.Name = "btnExpandCollapse";
            this.btnExpandCollapse.Size = new Size(108, 23);
            this.btnExpandCollapse.TabIndex = 77;
            this.btnExpandCollapse.Text = "Expand / Collapse";
            // 
            // puMenuExpandCollapse
            // 
            this.puMenuExpandCollapse.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
            new LinkPersistInfo(this.btnCollapse),
            new LinkPersistInfo(this.btnExpand)});
            this.puMenuExpandCollapse.Manager = this.barManager1;
            this.puMenuExpandCollapse.Name = "puMenuExpandCollapse";
            // 
            // btnUnmarkAll
            // 
            this.btnUnmarkAll.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnUnmarkAll.Location = new Point(744, 477);
            this.btnUnmarkAll.Name = "btnUnmarkAll";
            this.btnUnmarkAll.Size = new Size(75, 23);
            this.btnUnmarkAll.TabIndex = 76;
            this.btnUnmarkAll.Text = "UnMark All";
            this.btnUnmarkAll.Click += new EventHandler(this.btnUnmarkAll_Click);
            // 
            // btnMarkAll
            // 
            this.btnMarkAll.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnMarkAll.Location = new Point(663, 477);
            this.btnMarkAll.Name = "btnMarkAll";
            this.btnMarkAll.Size = new Size(75, 23);
            this.btnMarkAll.TabIndex = 75;
            this.btnMarkAll.Text = "Mark All";
            this.btnMarkAll.Click += new EventHandler(this.btnMarkAll_Click);
            // 
            // popupMenu2
            // 
            this.popupMenu2.Manager = this.barManager1;
            this.popupMenu2.Name = "popupMenu2";
            // 
            // FormDestinationHandleReturn
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(831, 512);
            this.Controls.Add(this.btnExpandCollapse);
            this.Controls.Add(this.btnUnmarkAll);
            this.Controls.Add(this.btnMarkAll);
            this.Controls.Add(this.treeList1);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.txtMethodReturnType);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "FormDestinationHandleReturn";
            this.Text = "Return Values";
            this.FormClosing += new FormClosingEventHandler(this.FormDestinationHandleReturn_FormClosing);
            this.Load += new EventHandler(this.FormDestinationHandleReturn_Load);
            ((ISupportInitialize)(this.imageCollection1)).EndInit();
            ((ISupportInitialize)(this.barManager1)).EndInit();
            ((ISupportInitialize)(this.txtMethodReturnType.Properties)).EndInit();
            ((ISupportInitialize)(this.treeList1)).EndInit();
            ((ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            ((ISupportInitialize)(this.popupMenu1)).EndInit();
            ((ISupportInitialize)(this.puMenuExpandCollapse)).EndInit();
            ((ISupportInitialize)(this.popupMenu2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
