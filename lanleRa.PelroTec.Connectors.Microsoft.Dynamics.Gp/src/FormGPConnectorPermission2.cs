/*
 * Lists every node with its node type and group for one user and connector, and lets the user's
 * enabled flags be edited in a grid grouped by node group and then node type. Load builds a
 * DataTable from SQL, adds a Selected column filled from stored permissions or defaults, and binds
 * it. Mark/unmark buttons and group-row checkboxes write that column. The group checkboxes work
 * through two lists: drawing records each group's state and screen rectangle, and a mouse-up
 * inside a recorded rectangle flips that group's rows. OK copies only edited rows into the
 * permission object and saves it once.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using lanleRa.PelroTec.Engine;
namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    public partial class FormGPConnectorPermission2 : PelroTecXtraForm
    {
        /// <summary>
        /// Last drawn checkbox state per group row handle, at most one entry per handle; mouse-up
        /// reads it to decide which way to toggle.
        /// </summary>
        private readonly IList<KeyValuePair<int, bool>> _groupSelections = new List<KeyValuePair<int, bool>>();
        /// <summary>
        /// Screen rectangle of each group row's checkbox from its last draw, keyed by row handle,
        /// used for hit testing clicks.
        /// </summary>
        private readonly IList<KeyValuePair<int, Rectangle>> _checkboxAreas = new List<KeyValuePair<int, Rectangle>>();
        /// <summary>
        /// If the constructor argument is not a GPConnectorPermission, this stays null.
        /// </summary>
        private GPConnectorPermission _gpConnectorPermission;
        /// <summary>
        /// Value that MarkUnMark writes to every row; the two button handlers set it just before
        /// calling.
        /// </summary>
        bool _mark;
        /// <summary>
        /// Result of the node query plus the added Selected column; null when the query returned
        /// nothing, which MarkUnMark guards against.
        /// </summary>
        DataTable _nodeList;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.SimpleButton btnMarkAll;
        private DevExpress.XtraEditors.SimpleButton btnUnMarkAll;
        private GridControl gridControl1;
        private GridView gridView1;
        private BindingSource bindingSource1;

        #region Public Constructors

        /// <summary>
        /// Only stores the permission; the node data is loaded later, when the form loads.
        /// </summary>
        public FormGPConnectorPermission2(ConnectorPermissionBase connectorPermission)
        {
            InitializeComponent();
            this._gpConnectorPermission = connectorPermission as GPConnectorPermission;
        }

        #endregion Public Constructors

        #region Private Methods

        /// <summary>
        /// The table must be built before the columns are set and the binding source is attached,
        /// so the grid first binds with data already present.
        /// </summary>
        private void FormGPConnectorPermission_Load(object sender, EventArgs e)
        {
            try
            {
                BuildNodeList();
            }
            catch
            {
            }
            SetGridColumns();
            this.gridControl1.DataSource = this.bindingSource1;
            this.Text = "GP Connector Node Permissions for " + _gpConnectorPermission.User.AdUserName;
            if (this._gpConnectorPermission.User.IsAdmin == true)
            {
                MessageHelper.Show(370, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal; for example
        /// O'Neil becomes O''Neil.
        /// </summary>
        private static string SqlLiteral(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// The left join keeps every node, even one that has no stored permission for this user and
        /// connector, so such rows come back with empty permission columns. The grid and this loop
        /// address result columns by the names Col0 to Col6.
        /// </summary>
        private void BuildNodeList()
        {
            System.Text.StringBuilder query = new System.Text.StringBuilder();
            query.Append("select na.NodeId, na.NodeTypeId, n.DisplayName as NodeName, nt.DisplayName as NodeTypeName, g.GroupId, ui.ConnectorPermissionBaseId, ui.Enabled ");
            query.Append("from NodeToNodeTypeAssociation na inner join Node n on n.NodeId = na.NodeId inner join NodeType nt on nt.NodeTypeId = na.NodeTypeId ");
            query.Append("inner join [Group] g on g.GroupId = nt.GroupId left join ( ");
            query.Append("select u.UserId, u.IsAdmin, cpb.ConnectorPermissionBaseId, np.NodeId, np.Enabled from [User] u ");
            query.AppendFormat("inner join ConnectorPermissionBase cpb on cpb.UserId = u.UserId and cpb.ConnectorId = '{0}' ", SqlLiteral(_gpConnectorPermission.Connector.Id));
            query.Append("left join NodePermission np on np.GPConnectorPermissionId = cpb.ConnectorPermissionBaseId ");
            query.AppendFormat("where u.UserId = '{0}' ) as ui on ui.NodeId = n.NodeId ", SqlLiteral(_gpConnectorPermission.User.Id));
            _nodeList = EntityBase.ReturnSQLResultsAsDataTable(query.ToString());
            if (_nodeList != null)
            {
                DataColumn cl = new DataColumn("Selected", typeof(bool));
                _nodeList.Columns.Add(cl);
                foreach (DataRow rw in _nodeList.Rows)
                {
                    // A database null gives an empty string here, so nodes with no stored
                    // permission get a default: true for an administrator and false for anyone
                    // else.
                    if (string.IsNullOrEmpty(rw["Col6"].ToString()))
                    {
                        if (this._gpConnectorPermission.User.IsAdmin == true)
                            rw["Selected"] = true;
                        else
                            rw["Selected"] = false;
                    }
                    else
                        rw["Selected"] = Convert.ToBoolean(rw["Col6"]);
                }
                // Makes every row Unchanged, so the defaults just written do not count as edits;
                // otherwise OK would treat every row as Modified and save them all.
                _nodeList.AcceptChanges();
                bindingSource1.DataSource = _nodeList;
            }
        }

        /// <summary>
        /// Node group (GroupIndex 0) and node type (GroupIndex 1) become two grouping levels, so
        /// each node row sits under a type group inside a group group. Only Selected can be edited,
        /// through a check editor.
        /// </summary>
        private void SetGridColumns()
        {
            this.gridView1.Columns.Clear();
            GridColumn cl1 = new GridColumn() { VisibleIndex = 0, FieldName = "Col2", Name = "NodeName", Caption = "Node" };
            cl1.OptionsColumn.AllowEdit = false;
            cl1.OptionsColumn.AllowSort = DefaultBoolean.False;
            this.gridView1.Columns.Add(cl1);
            GridColumn cl3 = new GridColumn() { VisibleIndex = 1, FieldName = "Col4", Name = "Group", Caption = "Node Group", GroupIndex = 0 };
            cl3.OptionsColumn.AllowEdit = false;
            this.gridView1.Columns.Add(cl3);
            GridColumn cl4 = new GridColumn() { VisibleIndex = 2, FieldName = "Col3", Name = "NodeType", Caption = "Node Type", GroupIndex = 1 };
            cl4.OptionsColumn.AllowEdit = false;
            this.gridView1.Columns.Add(cl4);
            GridColumn cl2 = new GridColumn() { VisibleIndex = 3, FieldName = "Selected", Name = "Selected", Caption = "Enabled" };
            cl2.OptionsColumn.AllowSort = DefaultBoolean.False;
            DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit rep = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            cl2.ColumnEdit = rep;
            this.gridView1.Columns.Add(cl2);
            try
            {
                GridSummaryItem si = new DevExpress.XtraGrid.GridGroupSummaryItem() { FieldName = "Col4", SummaryType = DevExpress.Data.SummaryItemType.None };
                gridView1.GroupSummary.Add(si);
                si = new DevExpress.XtraGrid.GridGroupSummaryItem() { FieldName = "Col3", SummaryType = DevExpress.Data.SummaryItemType.None };
                gridView1.GroupSummary.Add(si);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Administrators close without saving. For others, only rows whose RowState is Modified
        /// since AcceptChanges are copied, and Save runs only when at least one was found.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (this._gpConnectorPermission.User.IsAdmin == true)
                this.Close();
            else if (this._nodeList != null)
            {
                bool modified = false;
                foreach (DataRow row in this._nodeList.Rows)
                {
                    if (row.RowState == DataRowState.Modified)
                    {
                        modified = true;
                        // Matches on the node id as a string. An existing NodePermission gets its
                        // Enabled flag updated; otherwise a new one is added with the row's value.
                        if (this._gpConnectorPermission.Nodes.Where(t => t.NodeId == row["Col0"].ToString()).Count() > 0)
                            this._gpConnectorPermission.Nodes.Where(t => t.NodeId == row["Col0"].ToString()).First().Enabled = Convert.ToBoolean(row["Selected"]);
                        else
                            this._gpConnectorPermission.Nodes.Add(new NodePermission(row["Col0"].ToString(), this._gpConnectorPermission)
                            {
                                Enabled = Convert.ToBoolean(row["Selected"])
                            });
                    }
                }
                if (modified == true)
                    this._gpConnectorPermission.Save();
            }
            this.Close();
        }

        private void btnMarkAll_Click(object sender, EventArgs e)
        {
            _mark = true;
            MarkUnMark();
        }

        private void btnUnMarkAll_Click(object sender, EventArgs e)
        {
            _mark = false;
            MarkUnMark();
        }

        /// <summary>
        /// Writes every row of the table, including those in collapsed groups, and the binding
        /// carries the values to the grid.
        /// </summary>
        private void MarkUnMark()
        {
            if (_nodeList == null)
                return;
            foreach (DataRow rw in _nodeList.Rows)
            {
                rw["Selected"] = _mark;
            }
        }

        /// <summary>
        /// Draws a group row's checkbox with the Selected column's editor. It shows checked only
        /// when every row under the group is selected, so a partly selected group draws unchecked.
        /// It also replaces the cached state and rectangle for this handle.
        /// </summary>
        protected void DrawCheckBox(Graphics g, Rectangle r, int rowHandle)
        {
            GridColumn col = gridView1.Columns["Selected"];
            DevExpress.XtraEditors.ViewInfo.CheckEditViewInfo viewInfo = col.ColumnEdit.CreateViewInfo() as DevExpress.XtraEditors.ViewInfo.CheckEditViewInfo;
            DevExpress.XtraEditors.Drawing.CheckEditPainter painter = col.ColumnEdit.CreatePainter() as DevExpress.XtraEditors.Drawing.CheckEditPainter;
            viewInfo.EditValue = GroupRowSelectionStatus(rowHandle) == 1 ? true : false;

            foreach (var _gi in _groupSelections.Where(t => t.Key == rowHandle).ToList())
            {
                _groupSelections.Remove(_gi);
            }
            _groupSelections.Add(new KeyValuePair<int, bool>(rowHandle, Convert.ToBoolean(viewInfo.EditValue)));
            foreach (var _gc in _checkboxAreas.Where(t => t.Key == rowHandle).ToList())
            {
                _checkboxAreas.Remove(_gc);
            }
            _checkboxAreas.Add(new KeyValuePair<int, Rectangle>(rowHandle, r));
            viewInfo.Bounds = r;
            viewInfo.CalcViewInfo(g);
            DevExpress.XtraEditors.Drawing.ControlGraphicsInfoArgs info = new DevExpress.XtraEditors.Drawing.ControlGraphicsInfoArgs(viewInfo, new DevExpress.Utils.Drawing.GraphicsCache(g), r);
            painter.Draw(info);
            info.Cache.Dispose();
        }

        /// <summary>
        /// Returns 0 when nothing under the group is selected, 1 when all is selected, and -1 when
        /// the selection is mixed. A child group counts as one child. For example, with three
        /// children of which two are selected, selCount is 2, not 3, so the result is -1.
        /// </summary>
        public int GroupRowSelectionStatus(int rowHandle)
        {
            int selCount = 0;
            for (int t = 0; t < gridView1.GetChildRowCount(rowHandle); t++)
            {
                int childHandle = gridView1.GetChildRowHandle(rowHandle, t);
                if (gridView1.IsGroupRow(childHandle))
                {
                    int q = GroupRowSelectionStatus(childHandle);
                    // A mixed child group makes the whole parent mixed, so the result returns at
                    // once.
                    if (q < 0)
                        return q;
                    else if (q > 0)
                        selCount += 1;
                }
                else
                {
                    if (Convert.ToBoolean(gridView1.GetDataRow(childHandle)["Selected"]))
                        selCount += 1;
                }
            }
            if (selCount == 0)
                return 0;
            else if (selCount == gridView1.GetChildRowCount(rowHandle))
                return 1;
            else
                return -1;

        }

        private void gridView1_MouseUp(object sender, MouseEventArgs e)
        {
            GridView view = sender as GridView;
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = view.CalcHitInfo(e.X, e.Y);
            int rowHandle = hitInfo.RowHandle;
            // Group rows have negative handles in XtraGrid, so only clicks on group rows are
            // checked against the recorded checkbox areas.
            if (rowHandle < 0)
            {
                try
                {
                    // First throws when this handle has no recorded area; the empty catch ignores
                    // that.
                    if (_checkboxAreas.Where(t => t.Key == rowHandle).First().Value.Contains(e.X, e.Y))
                    {
                        var gi = _groupSelections.Where(t => t.Key == rowHandle).First();
                        // Toggles from the last drawn state. A mixed group, drawn unchecked, is
                        // therefore fully selected by a click.
                        SelectDeSelectRow(rowHandle, !gi.Value);
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Recurses through nested groups and sets Selected on every data row beneath the given
        /// group row.
        /// </summary>
        private void SelectDeSelectRow(int rowHandle, bool selected)
        {
            for (int t = 0; t < gridView1.GetChildRowCount(rowHandle); t++)
            {
                int childHandle = gridView1.GetChildRowHandle(rowHandle, t);
                if (gridView1.IsGroupRow(childHandle))
                {
                    SelectDeSelectRow(childHandle, selected);
                }
                else
                {
                    gridView1.GetDataRow(childHandle)["Selected"] = selected;
                }
            }
        }
        #endregion Private Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires the OK, mark, unmark, custom group-draw, mouse-up and load handlers that drive the
        /// form.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.btnMarkAll = new DevExpress.XtraEditors.SimpleButton();
            this.btnUnMarkAll = new DevExpress.XtraEditors.SimpleButton();
            this.gridControl1 = new GridControl();
            this.gridView1 = new GridView();
            this.bindingSource1 = new BindingSource();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnOk.Location = new Point(549, 366);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "O&K";
            this.btnOk.Click += new EventHandler(this.button1_Click);
            // 
            // btnMarkAll
            // 
            this.btnMarkAll.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.btnMarkAll.Location = new Point(6, 366);
            this.btnMarkAll.Name = "btnMarkAll";
            this.btnMarkAll.Size = new Size(75, 23);
            this.btnMarkAll.TabIndex = 3;
            this.btnMarkAll.Text = "Mark All";
            this.btnMarkAll.Click += new EventHandler(this.btnMarkAll_Click);
            // 
            // btnUnMarkAll
            // 
            this.btnUnMarkAll.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.btnUnMarkAll.Location = new Point(93, 366);
            this.btnUnMarkAll.Name = "btnUnMarkAll";
            this.btnUnMarkAll.Size = new Size(75, 23);
            this.btnUnMarkAll.TabIndex = 4;
            this.btnUnMarkAll.Text = "UnMark All";
            this.btnUnMarkAll.Click += new EventHandler(this.btnUnMarkAll_Click);
            // 
            // gridControl1
            // 
            this.gridControl1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.gridControl1.Location = new Point(6, 6);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new Size(618, 354);
            this.gridControl1.TabIndex = 52;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.GroupSummary.AddRange(new GridSummaryItem[] {
            new GridGroupSummaryItem(DevExpress.Data.SummaryItemType.None, "Col4", null, ""),
            new GridGroupSummaryItem(DevExpress.Data.SummaryItemType.None, "Col3", null, "")});
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsCustomization.AllowColumnMoving = false;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView1.OptionsCustomization.AllowSort = false;
            this.gridView1.OptionsFilter.AllowFilterEditor = false;
            this.gridView1.OptionsFilter.AllowFilterIncrementalSearch = false;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.VertScrollVisibility = ScrollVisibility.Always;
            this.gridView1.CustomDrawGroupRow += new RowObjectCustomDrawEventHandler(this.gridView1_CustomDrawGroupRow);
            this.gridView1.MouseUp += new MouseEventHandler(this.gridView1_MouseUp);
            // 
            // FormGPConnectorPermission2
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(628, 393);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.btnUnMarkAll);
            this.Controls.Add(this.btnMarkAll);
            this.Controls.Add(this.btnOk);
            this.HelpContextKey = 500024;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormGPConnectorPermission2";
            this.Text = "GP Connector Node Permissions";
            this.Load += new EventHandler(this.FormGPConnectorPermission_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
