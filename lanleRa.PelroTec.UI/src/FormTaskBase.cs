/*
 * Shows the tasks of one stage (_taskType) from _map.Tasks in a grid ordered by Sequence, and
 * hosts an editor for one of them inside pnlContainer. BindGrid filters and sorts the map's tasks
 * and refills taskSource; the four move buttons reorder _map.Tasks through TaskBase's static
 * helpers and then rebind. A task passed to the constructor or double-clicked in the grid goes
 * through OpenTask, which picks a Show method by the task's runtime type. Each Show method sets
 * either _taskForm or _taskCode, and the toolbar handlers forward Save, Cancel, Delete and Test to
 * whichever one is set. Sequences are renumbered from 1 after a successful save and again whenever
 * the form closes.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System;
using System.Linq;
using System.Windows.Forms;
using lanleRa.PelroTec.Common;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.RemoteLoader;

namespace lanleRa.PelroTec.UI
{
    public class FormTaskBase : PelroTecXtraForm
    {
        private Map          _map;
        private TaskBase     _task;
        /// <summary>
        /// The hosted editor for every task kind except scripts; each Show method sets this one or
        /// _taskCode and nulls the other. Save, Delete and Test check this field first and
        /// otherwise call _taskCode without a null check, so one editor must be open before they
        /// are used.
        /// </summary>
        private TaskForm      _taskForm;
        private FormTaskCode _taskCode;
        /// <summary>
        /// The stage filter: the grid, its caption and ResequenceTasks only ever touch tasks whose
        /// TaskType equals this value.
        /// </summary>
        private TaskBase.TaskTypes _taskType;

        private System.ComponentModel.IContainer components;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private System.Windows.Forms.BindingSource taskSource;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarSubItem btnAddTask;
        private DevExpress.XtraBars.BarButtonItem btnSave;
        private DevExpress.XtraBars.BarButtonItem btnCancel;
        private DevExpress.XtraBars.BarButtonItem btnDelete;
        private DevExpress.XtraBars.BarButtonItem btnTest;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.SplitContainerControl splPanel;
        private DevExpress.XtraEditors.PanelControl pnlContainer;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView dgvTasks;
        private DevExpress.XtraEditors.SimpleButton btnUp;
        private DevExpress.XtraEditors.SimpleButton btnDown;
        private DevExpress.XtraEditors.SimpleButton btnBottom;
        private DevExpress.XtraEditors.SimpleButton btnTop;

        /// <summary>
        /// Without a task, Load shows only the list (through ResetPanel) and no editor is hosted.
        /// </summary>
        public FormTaskBase(Map map, TaskBase.TaskTypes type)
        {
            InitializeComponent();
            _taskType = type;
            _map      = map;
        }

        /// <summary>
        /// With a task, Load opens its editor straight away, in edit mode rather than add mode.
        /// </summary>
        public FormTaskBase(Map map, TaskBase.TaskTypes type, TaskBase task)
        {
            InitializeComponent();
            _taskType = type;
            _map      = map;
            _task     = task;
        }

        /// <summary>
        /// SetupColumns must run before BindGrid because the view has AutoPopulateColumns turned
        /// off, so without it the bound rows would have no columns to show in.
        /// </summary>
        private void FormTasksBase_Load(object sender, EventArgs e)
        {
            SetupColumns();
            BindGrid();
            if (_task != null)
                OpenTask(_task);
            else
                ResetPanel();
            // Mono's ShowDialog disables every open form, the editor hosted in pnlContainer too.
            foreach (Control hosted in pnlContainer.Controls)
                hosted.Enabled = true;
        }

        /// <summary>
        /// Runs on every close, including Cancel and a failed Delete, so the stage's tasks always
        /// leave this form numbered 1..n.
        /// </summary>
        private void FormMapTasksGrid_FormClosing(object sender, FormClosingEventArgs e)
        {
            ResequenceTasks();
        }

        #region ToolBar Events

        /// <summary>
        /// Cancel is passed to whichever editor is hosted, then the form closes; if none is hosted
        /// it just closes.
        /// </summary>
        private void btnCancel_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (_taskForm != null)
                _taskForm.HandleCancel();
            else if (_taskCode != null)
                _taskCode.HandleCancel();
            Close();
        }

        /// <summary>
        /// The form stays open when the editor's HandleDelete returns false.
        /// </summary>
        private void btnDelete_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (_taskForm != null)
            {
                if (_taskForm.HandleDelete())
                    Close();
            }
            else if (_taskCode != null && _taskCode.HandleDelete())
                Close();
        }

        /// <summary>
        /// The guard checks the selection count, but the row moved is the focused one; with
        /// MultiSelect on, other selected rows are not moved.
        /// </summary>
        private void btnBottom_Click(object sender, EventArgs e)
        {
            if (dgvTasks.SelectedRowsCount == 0) return;
            var task = (TaskBase) dgvTasks.GetFocusedRow();

            // The move works on the whole _map.Tasks list, not only the tasks shown; BindGrid then
            // filters to this stage again.
            TaskBase.MoveToBottom(_map.Tasks, task);

            BindGrid();
            dgvTasks.ClearSelection();
            dgvTasks.SelectRow(dgvTasks.RowCount - 1);
        }

        /// <summary>
        /// The index is read before the move so the same task can be reselected one row lower once
        /// the grid is rebound.
        /// </summary>
        private void btnDown_Click(object sender, EventArgs e)
        {
            if (dgvTasks.SelectedRowsCount == 0) return;

            try
            {
                var index = dgvTasks.GetFocusedDataSourceRowIndex();
                var task = (TaskBase)dgvTasks.GetFocusedRow();

                TaskBase.MoveDown(_map.Tasks, task);

                BindGrid();
                // No new selection when the task was already last: with 3 rows and index 2, index
                // + 1 is 3, equal to RowCount.
                if (index + 1 != dgvTasks.RowCount)
                {
                    dgvTasks.ClearSelection();
                    dgvTasks.SelectRow(index + 1);
                }
            }
            catch
            {
                //this was fired when it is at its maximum down.
                dgvTasks.ClearSelection();
                // Any exception from the move or the reselect ends with the last row selected.
                dgvTasks.SelectRow(dgvTasks.RowCount - 1);
            }
        }

        private void btnTop_Click(object sender, EventArgs e)
        {
            if (dgvTasks.SelectedRowsCount == 0) return;
            var task = (TaskBase)dgvTasks.GetFocusedRow();
            TaskBase.MoveToTop(_map.Tasks, task);

            BindGrid();
            dgvTasks.ClearSelection();
            dgvTasks.SelectRow(0);
        }

        /// <summary>
        /// Same pattern as btnDown_Click in reverse: with the task at index 2 it moves up and row 1
        /// is selected after the rebind.
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e)
        {
            if (dgvTasks.SelectedRowsCount == 0) return;

            try
            {
                var index = dgvTasks.GetFocusedDataSourceRowIndex();
                var task    = (TaskBase) dgvTasks.GetFocusedRow();

                TaskBase.MoveUp(_map.Tasks, task);                
                
                BindGrid();
                dgvTasks.ClearSelection();
                dgvTasks.SelectRow(index - 1);
            }
            catch
            {
                //this was fired when it is at its maximum up.
                dgvTasks.ClearSelection();
                // Any exception from the move or the reselect ends with the first row selected.
                dgvTasks.SelectRow(0);
            }
        }

        private void btnSave_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (_taskForm != null)
            {
                // Only the form-based editors get HandleFinalise, and it runs before HandleSave;
                // the script editor goes straight to HandleSave.
                _taskForm.HandleFinalise();
                // Renumbering, rebinding and closing happen only when the save reports success; on
                // false the editor stays open for correction.
                if (_taskForm.HandleSave())
                {
                    ResequenceTasks();
                    BindGrid();
                    Close();
                }
            }
            else
            {                
                if (_taskCode != null && _taskCode.HandleSave())
                {
                    ResequenceTasks();
                    BindGrid();
                    Close();
                }
            }
        }

        /// <summary>
        /// Test is forwarded without checking btnTest.Enabled; the Show methods enable it only for
        /// the email editor.
        /// </summary>
        private void btnTest_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (_taskForm != null)
            {
                _taskForm.HandleTest();
            }
            else
            {
                _taskCode.HandleTest();
            }
        }

        #endregion ToolBar Events

        #region Grid Events

        private void dgvTasks_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            // Column 2 is the third column added by SetupColumns (TaskDisplayType), so its cells
            // get a text editor whose NullText labels the task kind when the cell value is null.
            if (e.Column.AbsoluteIndex == 2)
            {
                var task = dgvTasks.GetRow(e.RowHandle) as TaskBase;
                if (task != null)
                {
                    var item = new RepositoryItemTextEdit();
                    // The first matching type wins, so the order of these checks matters if one
                    // task class derives from another; a task matching none still gets an editor,
                    // with no NullText.
                    if (task is TaskScript)
                        item.NullText = "Script";
                    else if (task is TaskIo)
                        item.NullText = "Input / Output";
                    else if (task is TaskRunFile)
                        item.NullText = "Run File";
                    else if (task is TaskRunMap)
                        item.NullText = "Run Map";
                    else if (task is TaskSendMail)
                        item.NullText = "Email";
                    else if (task is TaskSqlValidation)
                        item.NullText = "Sql Validation";
                    else if (task is TaskSqlCommand)
                        item.NullText = "Run Sql Command";

                    try
                    {
                        // An exception while assigning the editor is swallowed and the cell keeps
                        // its default editor.
                        e.RepositoryItem = item;
                    }
                    catch
                    {
                        // ignored
                    }
                }
            }
        }

        private void dgvTasks_MouseDown(object sender, MouseEventArgs e)
        {
            // Only double (or more) clicks open a task; single clicks are left to the grid for
            // focus and selection.
            if (e.Clicks < 2) return;

            var hInfo = (sender as GridView).CalcHitInfo(e.Location);
            // Clicks on headers, empty space and other non-row areas are ignored.
            if (hInfo.HitTest != GridHitTest.Row) return;

            var task = dgvTasks.GetRow(hInfo.RowHandle) as TaskBase;
            // OpenTask does nothing for a null task, so a row that does not hold a TaskBase is
            // harmless.
            OpenTask(task);
        }


        #endregion Grid Events

        #region Private Methods

        /// <summary>
        /// Rebuilds the grid from _map.Tasks after every change; sorting is disabled in the view,
        /// so rows show in exactly the order added here.
        /// </summary>
        private void BindGrid()
        {
            taskSource.Clear();
            var items = (from t in _map.Tasks where t.TaskType == _taskType orderby t.Sequence select t).ToList();
            // ReorderTasks gets the list after filtering and sorting by Sequence, and before the
            // rows are added.
            TaskBase.ReorderTasks(items);
            foreach (var t in items)
            {
                taskSource.Add(t);
            }
            // The group caption is reset on every bind so it always names the current stage.
            groupControl1.Text = GetTaskTypeName(_taskType);
        }

        private string GetTaskTypeName(TaskBase.TaskTypes type)
        {
            switch (type)
            {
                case TaskBase.TaskTypes.MapPre:
                    return "Tasks that run before the map";
                case TaskBase.TaskTypes.MapPostSuccess:
                    return "Tasks that run if the map succeeds";
                case TaskBase.TaskTypes.MapPostFailure:
                    return "Tasks that run if the map fails";
                case TaskBase.TaskTypes.DocumentPre:
                    return "Tasks that run before a document";
                case TaskBase.TaskTypes.DocumentPostSuccess:
                    return "Tasks that run if a document succeeds";
                case TaskBase.TaskTypes.MapDataCheck:
                    return "Data validation that runs before the map";
                default:
                    // The default branch covers the document-failure stage and any other TaskTypes
                    // value not listed above.
                    return "Tasks that run if a document fails";
            }
        }

        /// <summary>
        /// Always opens in edit mode (add is false), so Delete is enabled. A TaskIo with an
        /// operation other than Copy, Delete or Move, or a task of any other type, opens nothing.
        /// </summary>
        public void OpenTask(TaskBase task)
        {
            if (task != null)
            {
                // A previously hosted editor is released before the next one is shown.
                if (_taskForm != null) _taskForm.Dispose();
                if (_taskCode != null) _taskCode.Dispose();
                _taskForm = null;
                _taskCode = null;
                if (task is TaskIo)
                {
                    var ioTask = (TaskIo)task;
                    switch (ioTask.Operation)
                    {
                        case TaskIo.IoTaskTypes.Copy:
                            ShowCopyFileForm(ioTask, false);
                            break;
                        case TaskIo.IoTaskTypes.Delete:
                            ShowDeleteFileForm(ioTask, false);
                            break;
                        case TaskIo.IoTaskTypes.Move:
                            ShowMoveFileForm(ioTask, false);
                            break;
                    }
                }
                else if (task is TaskRunFile)
                    ShowRunFileForm((TaskRunFile)task, false);
                else if (task is TaskRunMap)
                    ShowRunMapForm((TaskRunMap)task, false);
                else if (task is TaskScript)
                    ShowRunScriptForm((TaskScript)task, false);
                else if (task is TaskSendMail)
                    ShowSendEmailForm((TaskSendMail)task, false);
                else if (task is TaskSqlCommand)
                    ShowRunSqlCommandForm((TaskSqlCommand)task, false);
                else if (task is TaskSqlValidation)
                    ShowSqlValidationForm((TaskSqlValidation)task, false);

            }
        }

        /// <summary>
        /// Renumbers only this stage's tasks in their current Sequence order: sequences 2, 5, 9
        /// become 1, 2, 3. OrderBy is stable, so tasks sharing a Sequence keep their list order.
        /// </summary>
        private void ResequenceTasks()
        {
            int sequence = 1;
            var items = (from t in _map.Tasks where t.TaskType == _taskType orderby t.Sequence select t).ToList();

            foreach (var task in items)
            {
                task.Sequence = sequence;
                sequence++;
            }
        }

        /// <summary>
        /// Renumbers before binding so the grid shows contiguous numbers; no editor is opened.
        /// </summary>
        public void ResetPanel()
        {
            ResequenceTasks();
            BindGrid();            
        }

        private void SetFormButtons(bool add)
        {
            btnSave.Enabled = true;
            btnCancel.Enabled = true;
            // Delete is offered only for an existing task (add is false), never for one being
            // added.
            btnDelete.Enabled = !add;
        }

        private void SetupColumns()
        {
            // clear existing columns
            dgvTasks.Columns.Clear();

            // Create columns.
            GridColumn column = new GridColumn { FieldName = "Sequence", Name = "Sequence", Caption = "Sequence", VisibleIndex = 0 };
            column.OptionsColumn.AllowEdit = false;
            dgvTasks.Columns.Add(column);

            GridColumn name = new GridColumn { FieldName = "TaskName", Name = "TaskName", Caption = "Task Name", VisibleIndex = 1 };
            name.OptionsColumn.AllowEdit = false;
            dgvTasks.Columns.Add(name);

            // Added third, so its AbsoluteIndex is 2, the value dgvTasks_CustomRowCellEdit checks;
            // inserting a column before it would shift that index.
            GridColumn type = new GridColumn { FieldName = "TaskDisplayType", Name = "TaskDisplayType", Caption = "Task Type", VisibleIndex = 2};
            type.OptionsColumn.AllowEdit = false;
            dgvTasks.Columns.Add(type);
        }

        #endregion Private Methods

        #region TaskScreens Methods

        /// <summary>
        /// The Show methods share one pattern: clear the other editor field, build the editor as a
        /// child form (TopLevel false) sized to pnlContainer, anchor it on all four sides so it
        /// follows resizes, add it to the panel and show it. Then set Test and the Save, Cancel and
        /// Delete buttons.
        /// </summary>
        public void ShowCopyFileForm(TaskIo task, bool add)
        {
            _taskCode = null;
            _taskForm = new FormMapTasksIO(_map, task, TaskIo.IoTaskTypes.Copy, add) { TopLevel = false };
            _taskForm.Width = pnlContainer.Width;
            _taskForm.Height = pnlContainer.Height;
            _taskForm.Anchor = (AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom);
            pnlContainer.Controls.Add(_taskForm);
            _taskForm.Invalidate();
            _taskForm.Refresh();
            _taskForm.Show();
            btnTest.Enabled = false;
            SetFormButtons(add);
        }

        public void ShowDeleteFileForm(TaskIo task, bool add)
        {
            _taskCode = null;
            _taskForm = new FormMapTasksIO(_map , task, TaskIo.IoTaskTypes.Delete, add) { TopLevel = false };
            _taskForm.Width = pnlContainer.Width;
            _taskForm.Height = pnlContainer.Height;
            _taskForm.Anchor = (AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom);
            pnlContainer.Controls.Add(_taskForm);
            _taskForm.Invalidate();
            _taskForm.Refresh();
            _taskForm.Show();
            btnTest.Enabled = false;
            SetFormButtons(add);
        }

        public void ShowMoveFileForm(TaskIo task, bool add)
        {
            _taskCode = null;
            _taskForm = new FormMapTasksIO(_map, task, TaskIo.IoTaskTypes.Move, add) { TopLevel = false };
            _taskForm.Width = pnlContainer.Width;
            _taskForm.Height = pnlContainer.Height;
            _taskForm.Anchor = (AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom);
            pnlContainer.Controls.Add(_taskForm);
            _taskForm.Invalidate();
            _taskForm.Refresh();
            _taskForm.Show();
            btnTest.Enabled = false;
            SetFormButtons(add);
        }

        public void ShowRunFileForm(TaskRunFile task, bool add)
        {
            _taskCode = null;
            _taskForm = new FormMapTasksRunFile(_map, task, add) { TopLevel = false };
            _taskForm.Width = pnlContainer.Width;
            _taskForm.Height = pnlContainer.Height;
            _taskForm.Anchor = (AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom);
            pnlContainer.Controls.Add(_taskForm);
            _taskForm.Invalidate();
            _taskForm.Refresh();
            _taskForm.Show();
            btnTest.Enabled = false;
            SetFormButtons(add);
        }

        public void ShowRunMapForm(TaskRunMap task, bool add)
        {
            _taskCode = null;
            // Only the run-map editor forces both split panels visible.
            splPanel.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Both;
            _taskForm = new FormMapTasksRunMap(_map, task, add) { TopLevel = false };
            _taskForm.Width = pnlContainer.Width;
            _taskForm.Height = pnlContainer.Height;
            _taskForm.Anchor = (AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom);
            pnlContainer.Controls.Add(_taskForm);
            _taskForm.Invalidate();
            _taskForm.Refresh();
            _taskForm.Show();
            btnTest.Enabled = false;
            SetFormButtons(add);
        }

        public void ShowRunSqlCommandForm(TaskSqlCommand task, bool add)
        {
            _taskCode = null;
            _taskForm = new FormMapTasksSqlCommand(_map, task, add) { TopLevel = false };
            _taskForm.Width  = pnlContainer.Width;
            _taskForm.Height = pnlContainer.Height;
            _taskForm.Anchor = (AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom);
            pnlContainer.Controls.Add(_taskForm);
            _taskForm.Invalidate();
            _taskForm.Refresh();
            _taskForm.Show();
            btnTest.Enabled = false;
            SetFormButtons(add);
        }

        /// <summary>
        /// Scripts use FormTaskCode, so _taskCode is set and _taskForm cleared; the toolbar
        /// handlers then follow their else branches.
        /// </summary>
        public void ShowRunScriptForm(TaskScript task, bool add)
        {
            _taskForm = null;

            _taskCode = new FormTaskCode(_map, task, add) { FormBorderStyle = FormBorderStyle.None, TopLevel = false };
            _taskCode.Width = pnlContainer.Width;
            _taskCode.Height = pnlContainer.Height;

            // The inner split container is kept smaller than the panel: with a 724×352 panel it
            // becomes 704×252.
            _taskCode.splitContainerControl1.Width = pnlContainer.Width - 20;
            _taskCode.splitContainerControl1.Height = pnlContainer.Height - 100;

            _taskCode.Anchor = (AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom);
            pnlContainer.Controls.Add(_taskCode);
            _taskCode.Invalidate();
            _taskCode.Refresh();
            _taskCode.Show();
            _taskCode.Refresh();
            btnTest.Enabled = false;
            SetFormButtons(add);
        }

        public void ShowSendEmailForm(TaskSendMail task, bool add)
        {
            _taskCode = null;
            _taskForm = new FormMapTasksEmail(_map, task, add) { TopLevel = false };
            _taskForm.Width = pnlContainer.Width;
            _taskForm.Height = pnlContainer.Height;
            _taskForm.Anchor = (AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom);
            pnlContainer.Controls.Add(_taskForm);
            _taskForm.Invalidate();
            _taskForm.Refresh();
            _taskForm.Show();
            // The only editor shown with Test enabled.
            btnTest.Enabled = true;
            SetFormButtons(add);
        }

        public void ShowSqlValidationForm(TaskSqlValidation task, bool add)
        {
            _taskCode = null;
            _taskForm = new FormMapTasksSqlValidation(_map, task, add) {TopLevel = false};
            _taskForm.Width = pnlContainer.Width;
            _taskForm.Height = pnlContainer.Height;
            _taskForm.Anchor = (AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom);
            pnlContainer.Controls.Add(_taskForm);
            _taskForm.Invalidate();
            _taskForm.Refresh();
            _taskForm.Show();
            btnTest.Enabled = false;
            SetFormButtons(add);
        }

        #endregion TaskScreens Methods

        #region Windows Form Designer generated code

        /// <summary>
        /// Releases the designer's component container along with the form.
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
        /// Designer layout: the top split panel (pnlContainer) hosts the editor and the bottom one
        /// holds the task list with the move buttons. btnAddTask is registered with the bar manager
        /// but is not linked into bar1, so it does not appear on the toolbar.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTaskBase));
            this.components = new System.ComponentModel.Container();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.taskSource = new System.Windows.Forms.BindingSource(this.components);
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.btnSave = new DevExpress.XtraBars.BarButtonItem();
            this.btnCancel = new DevExpress.XtraBars.BarButtonItem();
            this.btnDelete = new DevExpress.XtraBars.BarButtonItem();
            this.btnTest = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.btnAddTask = new DevExpress.XtraBars.BarSubItem();
            this.splPanel = new DevExpress.XtraEditors.SplitContainerControl();
            this.pnlContainer = new DevExpress.XtraEditors.PanelControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.dgvTasks = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btnUp = new DevExpress.XtraEditors.SimpleButton();
            this.btnDown = new DevExpress.XtraEditors.SimpleButton();
            this.btnBottom = new DevExpress.XtraEditors.SimpleButton();
            this.btnTop = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.taskSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splPanel)).BeginInit();
            this.splPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlContainer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTasks)).BeginInit();
            this.SuspendLayout();
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.Images.SetKeyName(0, "16_l_remove.gif");
            this.imageCollection1.Images.SetKeyName(1, "16_save.gif");
            this.imageCollection1.Images.SetKeyName(2, "ico_18_4703.gif");
            this.imageCollection1.Images.SetKeyName(3, "16_close.gif");
            this.imageCollection1.Images.SetKeyName(4, "18_addselectionrule.gif");
            // 
            // taskSource
            // 
            this.taskSource.DataSource = typeof(TaskBase);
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
            this.btnAddTask,
            this.btnSave,
            this.btnCancel,
            this.btnDelete,
            this.btnTest});
            this.barManager1.MaxItemId = 14;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSave, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnCancel, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDelete, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnTest)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Tools";
            // 
            // btnSave
            // 
            this.btnSave.Caption = "Save";
            this.btnSave.Id = 1;
            this.btnSave.ImageIndex = 1;
            this.btnSave.Name = "btnSave";
            this.btnSave.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.btnSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSave_ItemClick);
            // 
            // btnCancel
            // 
            this.btnCancel.Caption = "Cancel";
            this.btnCancel.Id = 2;
            this.btnCancel.ImageIndex = 3;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.btnCancel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCancel_ItemClick);
            // 
            // btnDelete
            // 
            this.btnDelete.Caption = "Delete";
            this.btnDelete.Id = 3;
            this.btnDelete.ImageIndex = 0;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.btnDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDelete_ItemClick);
            // 
            // btnTest
            // 
            this.btnTest.Caption = "Test";
            this.btnTest.Id = 4;
            this.btnTest.ImageIndex = 2;
            this.btnTest.Name = "btnTest";
            this.btnTest.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.btnTest.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnTest_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(724, 31);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 512);
            this.barDockControlBottom.Size = new System.Drawing.Size(724, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 31);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 481);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(724, 31);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 481);
            // 
            // btnAddTask
            // 
            this.btnAddTask.Caption = "Add New Task";
            this.btnAddTask.Id = 0;
            this.btnAddTask.ImageIndex = 4;
            this.btnAddTask.Name = "btnAddTask";
            this.btnAddTask.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // splPanel
            // 
            this.splPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splPanel.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
            this.splPanel.Horizontal = false;
            this.splPanel.Location = new System.Drawing.Point(0, 31);
            this.splPanel.Name = "splPanel";
            this.splPanel.Panel1.Controls.Add(this.pnlContainer);
            this.splPanel.Panel2.Controls.Add(this.groupControl1);
            this.splPanel.Size = new System.Drawing.Size(724, 481);
            this.splPanel.SplitterPosition = 352;
            this.splPanel.TabIndex = 4;
            // 
            // pnlContainer
            // 
            this.pnlContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContainer.Location = new System.Drawing.Point(0, 0);
            this.pnlContainer.Name = "pnlContainer";
            this.pnlContainer.Size = new System.Drawing.Size(724, 352);
            this.pnlContainer.TabIndex = 0;
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.gridControl);
            this.groupControl1.Controls.Add(this.btnUp);
            this.groupControl1.Controls.Add(this.btnDown);
            this.groupControl1.Controls.Add(this.btnBottom);
            this.groupControl1.Controls.Add(this.btnTop);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl1.Location = new System.Drawing.Point(0, 0);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(724, 124);
            this.groupControl1.TabIndex = 41;
            // 
            // gridControl
            // 
            this.gridControl.DataSource = this.taskSource;
            this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl.Location = new System.Drawing.Point(2, 21);
            this.gridControl.MainView = this.dgvTasks;
            this.gridControl.Name = "gridControl";
            this.gridControl.Size = new System.Drawing.Size(720, 101);
            this.gridControl.TabIndex = 0;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.dgvTasks});
            // 
            // dgvTasks
            // 
            this.dgvTasks.GridControl = this.gridControl;
            this.dgvTasks.Name = "dgvTasks";
            this.dgvTasks.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.dgvTasks.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.dgvTasks.OptionsBehavior.AutoPopulateColumns = false;
            this.dgvTasks.OptionsBehavior.ReadOnly = true;
            this.dgvTasks.OptionsCustomization.AllowColumnResizing = false;
            this.dgvTasks.OptionsCustomization.AllowFilter = false;
            this.dgvTasks.OptionsCustomization.AllowGroup = false;
            this.dgvTasks.OptionsCustomization.AllowQuickHideColumns = false;
            this.dgvTasks.OptionsCustomization.AllowSort = false;
            this.dgvTasks.OptionsSelection.MultiSelect = true;
            this.dgvTasks.OptionsView.EnableAppearanceEvenRow = true;
            this.dgvTasks.OptionsView.ShowGroupPanel = false;
            this.dgvTasks.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.dgvTasks_CustomRowCellEdit);
            this.dgvTasks.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvTasks_MouseDown);
            // 
            // btnUp
            // 
            this.btnUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUp.Image = global::lanleRa.PelroTec.UI.Properties.Resources.MoveUp;
            this.btnUp.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnUp.Location = new System.Drawing.Point(672, 0);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(18, 20);
            this.btnUp.TabIndex = 38;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnDown
            // 
            this.btnDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDown.Image = global::lanleRa.PelroTec.UI.Properties.Resources.MoveDown;
            this.btnDown.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnDown.Location = new System.Drawing.Point(689, 0);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(18, 20);
            this.btnDown.TabIndex = 39;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnBottom
            // 
            this.btnBottom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBottom.Image = global::lanleRa.PelroTec.UI.Properties.Resources.MoveBottom;
            this.btnBottom.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnBottom.Location = new System.Drawing.Point(706, 0);
            this.btnBottom.Name = "btnBottom";
            this.btnBottom.Size = new System.Drawing.Size(18, 20);
            this.btnBottom.TabIndex = 40;
            this.btnBottom.Click += new System.EventHandler(this.btnBottom_Click);
            // 
            // btnTop
            // 
            this.btnTop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTop.Image = global::lanleRa.PelroTec.UI.Properties.Resources.MoveTop;
            this.btnTop.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnTop.Location = new System.Drawing.Point(655, 0);
            this.btnTop.Name = "btnTop";
            this.btnTop.Size = new System.Drawing.Size(18, 20);
            this.btnTop.TabIndex = 37;
            this.btnTop.Click += new System.EventHandler(this.btnTop_Click);
            // 
            // FormTaskBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(724, 512);
            this.Controls.Add(this.splPanel);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(740, 550);
            this.Name = "FormTaskBase";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FormTaskBase";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMapTasksGrid_FormClosing);
            this.Load += new System.EventHandler(this.FormTasksBase_Load);
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.taskSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splPanel)).EndInit();
            this.splPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlContainer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTasks)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
