/*
 * Lists one trigger group's tasks for a map in a read-only grid, and hosts one task editor at a
 * time in a panel above the grid. The Add menu or a double-clicked row builds an editor and embeds
 * it as a child form in pnlContainer. That editor is a TaskForm subclass, or FormTaskCode for
 * scripts, and is kept in _taskForm or _taskCode. The toolbar's Save, Cancel, Delete and Test
 * buttons forward to whichever of the two is set. When one of them finishes, ResetPanel disposes
 * the editor, renumbers the group's sequences from 1, rebinds the grid and reports to the owning
 * FormMapTasks whether the group still has tasks. The reorder buttons move tasks in the map's own
 * list and rebind the grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;
using DevExpress.XtraEditors.Repository;
using System.Xml.Linq;
using Newtonsoft.Json;

namespace lanleRa.PelroTec.UI
{
    public class FormMapTasksGrid : PelroTecXtraForm
    {
        /// <summary>
        /// The grid reads from this map's Tasks list, and reordering and resequencing write back to
        /// the same list. New tasks draw their sequence numbers from the map.
        /// </summary>
        private readonly Map _map;
        /// <summary>
        /// The owning screen, which UpdateTreeViewStatus notifies after every panel reset.
        /// </summary>
        private readonly FormMapTasks _formMapTasks;

        /// <summary>
        /// The task to open in the editor on load. When it is null, the screen starts with the
        /// editor panel hidden.
        /// </summary>
        private readonly TaskBase _task;
        /// <summary>
        /// The Show methods set one of _taskCode and _taskForm and null the other. The toolbar
        /// handlers test _taskForm first and fall back to _taskCode.
        /// </summary>
        private FormTaskCode _taskCode;
        private TaskForm _taskForm;
        /// <summary>
        /// The trigger group shown here. It filters the grid, picks the header text and enabled
        /// buttons, and is given to every task created on this screen.
        /// </summary>
        private readonly TaskBase.TaskTypes _taskType;

        private IContainer components;
        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.SplitContainerControl splPanel;
        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView dgvTasks;
        private BindingSource taskSource;
        private DevExpress.XtraEditors.PanelControl pnlContainer;
        private DevExpress.XtraEditors.SimpleButton btnTop;
        private DevExpress.XtraEditors.SimpleButton btnBottom;
        private DevExpress.XtraEditors.SimpleButton btnDown;
        private DevExpress.XtraEditors.SimpleButton btnUp;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem btnSave;
        private DevExpress.XtraBars.BarButtonItem btnCancel;
        private DevExpress.XtraBars.BarButtonItem btnDelete;
        private DevExpress.XtraBars.BarButtonItem btnTest;
        private DevExpress.XtraBars.BarSubItem btnAddTask;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem btnCopyFile;
        private DevExpress.XtraBars.BarButtonItem btnDeleteFile;
        private DevExpress.XtraBars.BarButtonItem btnMoveFile;
        private DevExpress.XtraBars.BarButtonItem btnSendMail;
        private DevExpress.XtraBars.BarButtonItem btnRunFile;
        private DevExpress.XtraBars.BarButtonItem btnRunScript;
        private DevExpress.XtraBars.BarButtonItem btnRunMap;
        private DevExpress.XtraBars.BarButtonItem btnRunSqlCommand;
        private DevExpress.XtraBars.BarButtonItem btnSqlValidation;
        private DevExpress.XtraEditors.GroupControl groupControl1;

        public FormMapTasksGrid(Map map, TaskBase.TaskTypes type, FormMapTasks formMapTasks)
        {
            InitializeComponent();
            _taskType = type;
            _map = map;
            _formMapTasks = formMapTasks;
        }

        /// <summary>
        /// Same as the other constructor, but the given task is opened in the editor once the form
        /// loads.
        /// </summary>
        public FormMapTasksGrid(Map map, TaskBase.TaskTypes type, FormMapTasks formMapTasks, TaskBase task)
        {
            InitializeComponent();
            _taskType = type;
            _map = map;
            _formMapTasks = formMapTasks;
            _task = task;
        }

        private void FormMapTasksGrid_Load(object sender, EventArgs e)
        {
            // Panel2 holds the grid group, so at first only the list shows and the editor area
            // stays hidden.
            splPanel.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Panel2;
            SetupColumns();
            BindGrid();
            // File tasks are disabled for real-time data sources. BindGrid never re-enables these
            // buttons, so this stays in force for the life of the form.
            if (_map.DataSource is RealTimeDataSourceAssociationBase)
            {
                btnRunFile.Enabled = false;
                btnCopyFile.Enabled = false;
                btnDeleteFile.Enabled = false;
                btnMoveFile.Enabled = false;
            }
            if (_task != null)
            {
                OpenTask(_task);
            }
            else
            {
                ResetPanel();
            }
        }

        private void FormMapTasksGrid_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The form is hosted inside another control, so it takes itself out of that parent
            // once closed.
            Parent.Controls.Remove(this);
        }

        private void FormMapTasksGrid_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing a hosted form disposes it, which also removes it from pnlContainer. A form
            // that refuses to close stays in the collection.
            foreach (Control control in pnlContainer.Controls)
            {
                if (control is Form)
                {
                    ((Form) control).Close();
                }
            }

            // Any control still hosted means the editor refused to close, so the whole screen
            // stays open. Sequences are renumbered only when the close goes ahead.
            if (pnlContainer.Controls.Count > 0)
            {
                e.Cancel = true;
            }
            else
            {
                ResequenceTasks();
            }
        }

        private void btnCancel_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The editor's own cancel logic runs first. Both branches then reset the panel, so the
            // grid is rebound even when no editor is set.
            if (_taskForm != null)
            {
                _taskForm.HandleCancel();
                ResetPanel();
            }
            else
            {
                if (_taskCode != null)
                {
                    _taskCode.HandleCancel();
                }
                ResetPanel();
            }
        }

        private void btnDelete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (_taskForm != null)
            {
                // HandleDelete reports whether the task was actually removed. If it reports false,
                // the editor stays open with the task unchanged.
                if (_taskForm.HandleDelete())
                {
                    ResetPanel();
                }
            }
            else if (_taskCode.HandleDelete())
            {
                ResetPanel();
            }
        }

        private void btnBottom_Click(object sender, EventArgs e)
        {
            // With no row selected there is nothing to move, so the handler returns before reading
            // the focused row.
            if (dgvTasks.SelectedRowsCount == 0)
            {
                return;
            }
            TaskBase task = dgvTasks.GetFocusedRow() as TaskBase;
            // Moves the task within the map's list; BindGrid then re-reads the group in Sequence
            // order, and the last row is selected to follow the moved task.
            TaskBase.MoveToBottom(_map.Tasks, task);
            BindGrid();
            dgvTasks.ClearSelection();
            dgvTasks.SelectRow(dgvTasks.RowCount - 1);
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            if (dgvTasks.SelectedRowsCount == 0)
            {
                return;
            }
            try
            {
                // The index is read before rebinding, because BindGrid rebuilds the rows. For
                // example, with 4 rows and the task at index 1, row 2 is selected afterwards.
                int currentIndex = dgvTasks.GetFocusedDataSourceRowIndex();
                TaskBase task = dgvTasks.GetFocusedRow() as TaskBase;
                TaskBase.MoveDown(_map.Tasks, task);
                BindGrid();
                // If the task was already last (index 3 of 4, so 3 + 1 equals RowCount), the
                // selection is left as it is.
                if (currentIndex + 1 != dgvTasks.RowCount)
                {
                    dgvTasks.ClearSelection();
                    dgvTasks.SelectRow(currentIndex + 1);
                }
            }
            catch (Exception)
            {
                dgvTasks.ClearSelection();
                dgvTasks.SelectRow(dgvTasks.RowCount - 1);
            }
        }

        private void btnTop_Click(object sender, EventArgs e)
        {
            if (dgvTasks.SelectedRowsCount == 0)
            {
                return;
            }
            TaskBase task = dgvTasks.GetFocusedRow() as TaskBase;
            TaskBase.MoveToTop(_map.Tasks, task);
            BindGrid();
            dgvTasks.ClearSelection();
            dgvTasks.SelectRow(0);
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            if (dgvTasks.SelectedRowsCount == 0)
            {
                return;
            }
            try
            {
                // The focused index from before the move is used to select the row one place
                // higher after the rebind. If anything throws, the first row is selected instead.
                int currentIndex = dgvTasks.GetFocusedDataSourceRowIndex();
                TaskBase task = dgvTasks.GetFocusedRow() as TaskBase;
                TaskBase.MoveUp(_map.Tasks, task);
                BindGrid();
                dgvTasks.ClearSelection();
                dgvTasks.SelectRow(currentIndex - 1);
            }
            catch (Exception)
            {
                dgvTasks.ClearSelection();
                dgvTasks.SelectRow(0);
            }

        }

        private void btnSave_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (_taskForm != null)
            {
                // TaskForm editors get HandleFinalise before HandleSave. The script editor only
                // gets HandleSave. The panel resets only when the save reports success, so a
                // failed save leaves the editor open.
                _taskForm.HandleFinalise();
                if (_taskForm.HandleSave())
                {
                    ResetPanel();
                }
            }
            else
            {
                if (_taskCode.HandleSave())
                {
                    ResetPanel();
                }
            }
        }

        private void btnTest_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Test is enabled only while the email editor is shown, because every other Show
            // method and ResetPanel disable it.
            if (_taskForm != null)
            {
                _taskForm.HandleTest();
            }
            else
            {
                _taskCode.HandleTest();
            }

        }

        private void dgvTasks_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            // AbsoluteIndex 2 is the third column that SetupColumns adds, TaskDisplayType. Its
            // cells get a text editor whose NullText shows a label for the task's concrete class
            // when the bound value is null.
            if (e.Column.AbsoluteIndex == 2)
            {
                TaskBase task = dgvTasks.GetRow(e.RowHandle) as TaskBase;
                if (task != null)
                {
                    RepositoryItemTextEdit textItem = new RepositoryItemTextEdit();
                    // The type checks run in this order, and the first match picks the label. A
                    // task of none of these classes gets a text editor with no NullText.
                    if (task is TaskScript)
                    {
                        textItem.NullText = "Script";
                    }
                    else if (task is TaskIo)
                    {
                        textItem.NullText = "Input / Output";
                    }
                    else if (task is TaskRunFile)
                    {
                        textItem.NullText = "Run File";
                    }
                    else if (task is TaskRunMap)
                    {
                        textItem.NullText = "Run Map";
                    }
                    else if (task is TaskSendMail)
                    {
                        textItem.NullText = "Email";
                    }
                    else if (task is TaskSqlValidation)
                    {
                        textItem.NullText = "Sql Validation";
                    }
                    else if (task is TaskSqlCommand)
                    {
                        textItem.NullText = "Run Sql Command";
                    }

                    try
                    {
                        e.RepositoryItem = textItem;
                    }
                    catch
                    {
                    }
                }
            }

        }

        private void dgvTasks_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
        }

        private void dgvTasks_MouseDown(object sender, MouseEventArgs e)
        {
            // Only double-clicks open a task; single clicks fall through to normal grid selection.
            if (e.Clicks < 2)
            {
                return;
            }
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hit = (sender as DevExpress.XtraGrid.Views.Grid.GridView).CalcHitInfo(e.Location);
            // Only a hit on a data cell opens a task. Clicks on headers or empty space are
            // ignored, and a null row is ignored by OpenTask.
            if (hit.HitTest == DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest.RowCell)
            {
                TaskBase task = dgvTasks.GetRow(hit.RowHandle) as TaskBase;

                OpenTask(task);
            }
        }

        private void btnCopyFile_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // ClearControls returns false when a hosted editor refuses to close. In that case no
            // new task is started and the current editor stays.
            if (ClearControls())
            {
                // The new task gets the next sequence number for this group from the map.
                // Operation sets the mode the IO editor opens in. Passing add as true keeps Delete
                // disabled.
                TaskIo task = new TaskIo(_map, _taskType) {Sequence = _map.GetNextSequence(_taskType), Operation = TaskIo.IoTaskTypes.Copy};
                ShowCopyFileForm(task, true);
            }
        }

        private void btnDeleteFile_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (ClearControls())
            {
                // Same flow as Copy File, with the IO editor opened in delete mode.
                TaskIo task = new TaskIo(_map, _taskType) { Sequence = _map.GetNextSequence(_taskType), Operation = TaskIo.IoTaskTypes.Delete };
                ShowDeleteFileForm(task, true);
            }
        }

        private void btnMoveFile_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (ClearControls())
            {
                // Same flow as Copy File, with the IO editor opened in move mode.
                TaskIo task = new TaskIo(_map, _taskType) { Sequence = _map.GetNextSequence(_taskType), Operation = TaskIo.IoTaskTypes.Move };
                ShowMoveFileForm(task, true);
            }
        }

        private void btnRunFile_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (ClearControls())
            {
                TaskRunFile task = new TaskRunFile(_map, _taskType) { Sequence = _map.GetNextSequence(_taskType) };
                ShowRunFileForm(task, true);
            }
        }

        private void btnRunScript_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (ClearControls())
            {
                // Scripts go to the FormTaskCode editor instead of a TaskForm, so _taskForm is
                // cleared and the toolbar handlers dispatch to _taskCode.
                TaskScript task = new TaskScript(_map, _taskType) { Sequence = _map.GetNextSequence(_taskType) };
                ShowRunScriptForm(task,true);
            }
        }

        private void btnRunMap_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (ClearControls())
            {
                TaskRunMap task = new TaskRunMap(_map, _taskType) { Sequence = _map.GetNextSequence(_taskType) };
                ShowRunMapForm(task,true);
            }
        }

        private void btnRunSqlCommand_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (ClearControls())
            {
                TaskSqlCommand task = new TaskSqlCommand(_map, _taskType) { Sequence = _map.GetNextSequence(_taskType) };
                ShowRunSqlCommandForm(task,true);
            }
        }

        private void btnSendMail_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (ClearControls())
            {
                TaskSendMail task = new TaskSendMail(_map, _taskType) { Sequence = _map.GetNextSequence(_taskType) };
                ShowSendEmailForm(task,true);
            }
        }

        private void btnSqlValidation_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (ClearControls())
            {
                // This handler is reachable only when BindGrid has enabled the button, which it
                // does for the MapDataCheck and DocumentPre groups.
                TaskSqlValidation task = new TaskSqlValidation(_map, _taskType) { Sequence = _map.GetNextSequence(_taskType) };
                ShowSqlValidationForm(task,true);
            }
        }

        #region Private Methods

        private void BindGrid()
        {
            // The binding source is emptied and refilled from the map every time. Rows therefore
            // reflect the current Sequence values, because the grid's own sorting is disabled.
            taskSource.Clear();
            List<TaskBase> tasks = _map.Tasks.Where(t => t.TaskType == _taskType).OrderBy(t => t.Sequence).ToList();
            // The filtered, Sequence-sorted list goes through TaskBase.ReorderTasks before its
            // items are bound.
            TaskBase.ReorderTasks(tasks);
            foreach (TaskBase task in tasks)
            {
                taskSource.Add(task);
            }
            groupControl1.Text = GetTaskTypeName(_taskType);

            // SQL validation tasks can be added only to the MapDataCheck and DocumentPre groups.
            if (_taskType == TaskBase.TaskTypes.MapDataCheck || _taskType == TaskBase.TaskTypes.DocumentPre)
                btnSqlValidation.Enabled = true;
            else
                btnSqlValidation.Enabled = false;

            // The MapDataCheck group accepts only SQL validation tasks, so every other Add item
            // is disabled.
            if (_taskType == TaskBase.TaskTypes.MapDataCheck)
            {
                btnRunFile.Enabled = false;
                btnCopyFile.Enabled = false;
                btnDeleteFile.Enabled = false;
                btnMoveFile.Enabled = false;
                btnSendMail.Enabled = false;
                btnRunScript.Enabled = false;
                btnRunMap.Enabled = false;
                btnSqlValidation.Enabled = true;
                btnRunSqlCommand.Enabled = false;
            }
        }

        private bool ClearControls()
        {
            // Closes the first hosted form it finds and reports whether it was disposed, meaning
            // it really closed. With nothing hosted, it returns true.
            foreach (Control control in pnlContainer.Controls)
            {
                if (control is Form)
                {
                    ((Form)control).Close();
                    return control.IsDisposed;
                }
            }
            return true;
        }

        private string GetTaskTypeName(TaskBase.TaskTypes type)
        {
            switch (type)
            {
				case TaskBase.TaskTypes.MapPre: return "Tasks that run before the map";
                case TaskBase.TaskTypes.MapPostSuccess: return "Tasks that run if the map succeeds";
                case TaskBase.TaskTypes.MapPostFailure: return "Tasks that run if the map fails";
                case TaskBase.TaskTypes.DocumentPre: return "Tasks that run before a document";
                case TaskBase.TaskTypes.DocumentPostSuccess: return "Tasks that run if a document succeeds";
                case TaskBase.TaskTypes.MapDataCheck: return "Data validation that runs before the map";
                // The default branch covers DocumentPostFailure and any other value of the enum.
                default: return "Tasks that run if a document fails";
            }
        }

        private void OpenTask(TaskBase task)
        {
            if (task != null)
            {
                // IO tasks pick their editor by Operation. An Operation value other than Copy,
                // Delete or Move opens nothing.
                if (task is TaskIo)
                {
                    TaskIo taskIo = task as TaskIo;
                    switch (taskIo.Operation)
                    {
                        case TaskIo.IoTaskTypes.Copy:
                            ShowCopyFileForm(taskIo,false);
                            break;
                        case TaskIo.IoTaskTypes.Delete:
                            ShowDeleteFileForm(taskIo,false);
                            break;
                        case TaskIo.IoTaskTypes.Move:
                            ShowMoveFileForm(taskIo,false);
                            break;
                    }
                }
                else if(task is TaskRunFile)
                {
                    // Existing tasks pass add as false, so Delete is enabled for them.
                    ShowRunFileForm((TaskRunFile)task,false);
                }
                else if (task is TaskRunMap)
                {
                    ShowRunMapForm((TaskRunMap)task,false);
                }
                else if (task is TaskScript)
                {
                    ShowRunScriptForm((TaskScript)task,false);
                }
                else if(task is TaskSendMail)
                {
                    ShowSendEmailForm((TaskSendMail)task,false);
                }
                else if (task is TaskSqlCommand)
                {
                    ShowRunSqlCommandForm((TaskSqlCommand)task,false);
                }
                else if (task is TaskSqlValidation)
                {
                    ShowSqlValidationForm((TaskSqlValidation)task,false);
                }
            }
        }

        private void ResequenceTasks()
        {
            // Renumbers this group's tasks 1..n in their current order. Sequences 3, 7 and 10
            // become 1, 2 and 3. OrderBy is stable, so tasks that share a Sequence keep their list
            // order. Tasks of other groups are untouched.
            int seq = 1;
            List<TaskBase> tasks = _map.Tasks.Where(t => t.TaskType == _taskType).OrderBy(t => t.Sequence).ToList();
            foreach (TaskBase task in tasks)
            {
                task.Sequence = seq;
                seq++;
            }
        }

        private void ResetPanel()
        {
            // Each hosted editor is closed and then disposed, so nothing stays in pnlContainer
            // once the panel is reset.
            foreach (Control control in pnlContainer.Controls)
            {
                if (control is TaskForm)
                {
                    ((TaskForm)control).Close();
                }
                else if (control is FormCalculatedBase)
                {
                    ((FormCalculatedBase)control).Close();
                }
                control.Dispose();
            }
            // Renumbering runs before the rebind so the grid shows 1..n. UpdateTreeView reads
            // taskSource.Count, so it has to run after BindGrid.
            ResequenceTasks();
            splPanel.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Panel2;
            BindGrid();
            btnSave.Enabled = false;
            btnDelete.Enabled = false;
            btnCancel.Enabled = false;
            btnTest.Enabled = false;
            UpdateTreeView();
        }

        /// <summary>
        /// Delete is enabled only for existing tasks. Test is left to each Show method.
        /// </summary>
        private void SetFormButtons(bool add)
        {
            btnSave.Enabled = true;
            btnCancel.Enabled = true;
            btnDelete.Enabled = !add;
        }

        private void SetupColumns()
        {
            // Columns are defined here because AutoPopulateColumns is off. Their order sets
            // AbsoluteIndex, and dgvTasks_CustomRowCellEdit relies on TaskDisplayType being the
            // third column added.
            dgvTasks.Columns.Clear();

            DevExpress.XtraGrid.Columns.GridColumn column = new DevExpress.XtraGrid.Columns.GridColumn
            {
                FieldName = "Sequence",
                Name = "Sequence",
                Caption = "Sequence",
                VisibleIndex = 0
            };
            column.OptionsColumn.AllowEdit = false;
            dgvTasks.Columns.Add(column);

            column = new DevExpress.XtraGrid.Columns.GridColumn
            {
                FieldName = "TaskName",
                Name = "TaskName",
                Caption = "Task Name",
                VisibleIndex = 1
            };
            column.OptionsColumn.AllowEdit = false;
            dgvTasks.Columns.Add(column);

            column = new DevExpress.XtraGrid.Columns.GridColumn
            {
                FieldName = "TaskDisplayType",
                Name = "TaskDisplayType",
                Caption = "Task Type",
                VisibleIndex = 2
            };
            column.OptionsColumn.AllowEdit = false;
            dgvTasks.Columns.Add(column);

        }

        private void UpdateTreeView()
        {
            // The count comes from the freshly bound source, so it reflects the group after any
            // save or delete.
            bool hasTasks = taskSource.Count > 0;
            switch (_taskType)
            {
                case TaskBase.TaskTypes.MapPre:
                    _formMapTasks.UpdateTreeViewStatus("MapPre", hasTasks);
                    break;
                case TaskBase.TaskTypes.MapPostFailure:
                    _formMapTasks.UpdateTreeViewStatus("MapFail", hasTasks);
                    break;
                case TaskBase.TaskTypes.MapPostSuccess:
                    _formMapTasks.UpdateTreeViewStatus("MapSuccess", hasTasks);
                    break;
                case TaskBase.TaskTypes.DocumentPre:
                    _formMapTasks.UpdateTreeViewStatus("DocPre", hasTasks);
                    break;
                case TaskBase.TaskTypes.DocumentPostFailure:
                    _formMapTasks.UpdateTreeViewStatus("DocFail", hasTasks);
                    break;
                case TaskBase.TaskTypes.DocumentPostSuccess: 
                    _formMapTasks.UpdateTreeViewStatus("DocSuccess", hasTasks);
                    break;
                // Each key is the name of the group's node in the FormMapTasks tree; the MapDataCheck
                // group's node is "DataChecks".
                case TaskBase.TaskTypes.MapDataCheck:
                    _formMapTasks.UpdateTreeViewStatus("DataChecks", hasTasks);
                    break;
            }
        }

        #region Show Task Forms

        /// <summary>
        /// Every Show method follows the same steps. It clears the other editor field, shows both
        /// split panels, and empties the container. It then creates the editor as a non-top-level
        /// form sized to the panel and anchored on all sides so it resizes with it. Finally it adds
        /// and shows the editor and sets the toolbar.
        /// </summary>
        private void ShowCopyFileForm(TaskIo task, bool add)
        {
            _taskCode = null;
            splPanel.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Both;

            pnlContainer.Controls.Clear();
            // The Operation is passed explicitly, so the editor mode follows the handler that was
            // used, whatever the task already holds.
            _taskForm = new FormMapTasksIO(_map, task, TaskIo.IoTaskTypes.Copy, add);            
            _taskForm.TopLevel = false;
            _taskForm.Width = pnlContainer.Width;
            _taskForm.Height = pnlContainer.Height;
            _taskForm.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pnlContainer.Controls.Add(_taskForm);

            _taskForm.Invalidate();
            _taskForm.Refresh();

            _taskForm.Show();
            // Test stays off for copy tasks; only the email editor enables it.
            btnTest.Enabled = false;

            SetFormButtons(add);
        }

        private void ShowDeleteFileForm(TaskIo task, bool add)
        {
            _taskCode = null;
            splPanel.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Both;

            pnlContainer.Controls.Clear();
            // Opens the IO editor in delete mode.
            _taskForm = new FormMapTasksIO(_map, task, TaskIo.IoTaskTypes.Delete, add);
            _taskForm.TopLevel = false;
            _taskForm.Width = pnlContainer.Width;
            _taskForm.Height = pnlContainer.Height;
            _taskForm.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pnlContainer.Controls.Add(_taskForm);

            _taskForm.Invalidate();
            _taskForm.Refresh();

            _taskForm.Show();
            btnTest.Enabled = false;

            SetFormButtons(add);
        }

        private void ShowMoveFileForm(TaskIo task, bool add)
        {
            _taskCode = null;
            splPanel.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Both;

            pnlContainer.Controls.Clear();
            // Opens the IO editor in move mode.
            _taskForm = new FormMapTasksIO(_map, task, TaskIo.IoTaskTypes.Move, add);
            _taskForm.TopLevel = false;
            _taskForm.Width = pnlContainer.Width;
            _taskForm.Height = pnlContainer.Height;
            _taskForm.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pnlContainer.Controls.Add(_taskForm);

            _taskForm.Invalidate();
            _taskForm.Refresh();

            _taskForm.Show();
            btnTest.Enabled = false;

            SetFormButtons(add);
        }

        private void ShowRunFileForm(TaskRunFile task, bool add)
        {
            _taskCode = null;
            splPanel.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Both;

            pnlContainer.Controls.Clear();
            // Embeds the run-file editor in pnlContainer.
            _taskForm = new FormMapTasksRunFile(_map,task,add);
            _taskForm.TopLevel = false;
            _taskForm.Width = pnlContainer.Width;
            _taskForm.Height = pnlContainer.Height;
            _taskForm.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pnlContainer.Controls.Add(_taskForm);

            _taskForm.Invalidate();
            _taskForm.Refresh();

            _taskForm.Show();
            btnTest.Enabled = false;

            SetFormButtons(add);
        }

        private void ShowRunMapForm(TaskRunMap task, bool add)
        {
            _taskCode = null;
            splPanel.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Both;

            pnlContainer.Controls.Clear();
            // Embeds the run-map editor in pnlContainer.
            _taskForm = new FormMapTasksRunMap(_map, task, add);
            _taskForm.TopLevel = false;
            _taskForm.Width = pnlContainer.Width;
            _taskForm.Height = pnlContainer.Height;
            _taskForm.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pnlContainer.Controls.Add(_taskForm);

            _taskForm.Invalidate();
            _taskForm.Refresh();

            _taskForm.Show();
            btnTest.Enabled = false;

            SetFormButtons(add);
        }

        private void ShowRunSqlCommandForm(TaskSqlCommand task, bool add)
        {
            _taskCode = null;
            splPanel.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Both;

            pnlContainer.Controls.Clear();
            // Embeds the SQL command editor in pnlContainer.
            _taskForm = new FormMapTasksSqlCommand(_map,task,add);
            _taskForm.TopLevel = false;
            _taskForm.Width = pnlContainer.Width;
            _taskForm.Height = pnlContainer.Height;
            _taskForm.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pnlContainer.Controls.Add(_taskForm);

            _taskForm.Invalidate();
            _taskForm.Refresh();

            _taskForm.Show();
            btnTest.Enabled = false;

            SetFormButtons(add);
        }

        private void ShowRunScriptForm(TaskScript task, bool add)
        {
            _taskForm = null;
            splPanel.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Both;

            pnlContainer.Controls.Clear();
            // The script editor uses the FormTaskCode class. Its border is removed so it blends
            // into the host panel.
            _taskCode = new FormTaskCode(_map,task,add);
            _taskCode.FormBorderStyle = FormBorderStyle.None;
            _taskCode.TopLevel = false;
            _taskCode.Width = pnlContainer.Width;
            _taskCode.Height = pnlContainer.Height;
            // The inner split container is sized from the panel. With the designer's 744 by 383
            // panel it becomes 724 by 283, which leaves room for the editor's other controls.
            _taskCode.splitContainerControl1.Width = pnlContainer.Width - 20;
            _taskCode.splitContainerControl1.Height = pnlContainer.Height - 100;
            _taskCode.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pnlContainer.Controls.Add(_taskCode);

            _taskCode.Invalidate();
            _taskCode.Refresh();

            _taskCode.Show();
            _taskCode.Refresh();
            btnTest.Enabled = false;

            SetFormButtons(add);
        }

        private void ShowSendEmailForm(TaskSendMail task, bool add)
        {
            _taskCode = null;
            splPanel.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Both;

            pnlContainer.Controls.Clear();
            // Embeds the email editor, the only one for which Test is enabled.
            _taskForm = new FormMapTasksEmail(_map,task,add);
            _taskForm.TopLevel = false;
            _taskForm.Width = pnlContainer.Width;
            _taskForm.Height = pnlContainer.Height;
            _taskForm.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pnlContainer.Controls.Add(_taskForm);

            _taskForm.Invalidate();
            _taskForm.Refresh();

            _taskForm.Show();
            btnTest.Enabled = true;

            SetFormButtons(add);
        }

        private void ShowSqlValidationForm(TaskSqlValidation task, bool add)
        {
            _taskCode = null;
            splPanel.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Both;

            pnlContainer.Controls.Clear();
            // Embeds the SQL validation editor in pnlContainer.
            _taskForm = new FormMapTasksSqlValidation(_map,task,add);
            _taskForm.TopLevel = false;
            _taskForm.Width = pnlContainer.Width;
            _taskForm.Height = pnlContainer.Height;
            _taskForm.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pnlContainer.Controls.Add(_taskForm);

            _taskForm.Invalidate();
            _taskForm.Refresh();

            _taskForm.Show();
            btnTest.Enabled = false;

            SetFormButtons(add);
        }

        #endregion Show Task Forms

        #endregion Private Methods

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer component container when one exists, then lets the base form
            // dispose itself.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The toolbar sits on top above a vertical split. Panel1 holds the
        /// editor container, and Panel2 holds the grid group at a fixed height of 102. The grid
        /// binds to taskSource, typed as TaskBase, and is read-only, with sorting, grouping and
        /// filtering off, so row order comes only from BindGrid. Toolbar image indexes point into
        /// imageCollection1. Sql Validation starts disabled until BindGrid enables it. All event
        /// handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormMapTasksGrid));
            panel1 = new DevExpress.XtraEditors.PanelControl();
            splPanel = new DevExpress.XtraEditors.SplitContainerControl();
            pnlContainer = new DevExpress.XtraEditors.PanelControl();
            groupControl1 = new DevExpress.XtraEditors.GroupControl();
            gridControl = new DevExpress.XtraGrid.GridControl();
            taskSource = new BindingSource();
            dgvTasks = new DevExpress.XtraGrid.Views.Grid.GridView();
            btnUp = new DevExpress.XtraEditors.SimpleButton();
            btnDown = new DevExpress.XtraEditors.SimpleButton();
            btnBottom = new DevExpress.XtraEditors.SimpleButton();
            btnTop = new DevExpress.XtraEditors.SimpleButton();
            components = new Container();
            imageCollection1 = new DevExpress.Utils.ImageCollection(components);
            barManager1 = new DevExpress.XtraBars.BarManager(components);
            bar1 = new DevExpress.XtraBars.Bar();
            btnAddTask = new DevExpress.XtraBars.BarSubItem();
            btnCopyFile = new DevExpress.XtraBars.BarButtonItem();
            btnDeleteFile = new DevExpress.XtraBars.BarButtonItem();
            btnMoveFile = new DevExpress.XtraBars.BarButtonItem();
            btnSendMail = new DevExpress.XtraBars.BarButtonItem();
            btnRunFile = new DevExpress.XtraBars.BarButtonItem();
            btnRunScript = new DevExpress.XtraBars.BarButtonItem();
            btnRunMap = new DevExpress.XtraBars.BarButtonItem();
            btnRunSqlCommand = new DevExpress.XtraBars.BarButtonItem();
            btnSqlValidation = new DevExpress.XtraBars.BarButtonItem();
            btnSave = new DevExpress.XtraBars.BarButtonItem();
            btnCancel = new DevExpress.XtraBars.BarButtonItem();
            btnDelete = new DevExpress.XtraBars.BarButtonItem();
            btnTest = new DevExpress.XtraBars.BarButtonItem();
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((ISupportInitialize)panel1).BeginInit();
            panel1.SuspendLayout();
            ((ISupportInitialize)splPanel).BeginInit();
            splPanel.SuspendLayout();
            ((ISupportInitialize)pnlContainer).BeginInit();
            ((ISupportInitialize)groupControl1).BeginInit();
            groupControl1.SuspendLayout();
            ((ISupportInitialize)gridControl).BeginInit();
            ((ISupportInitialize)taskSource).BeginInit();
            ((ISupportInitialize)dgvTasks).BeginInit();
            ((ISupportInitialize)imageCollection1).BeginInit();
            ((ISupportInitialize)barManager1).BeginInit();
            SuspendLayout();
            // panel1
            panel1.Controls.Add(splPanel);
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new Point(0, 31);
            panel1.Name = "panel1";
            panel1.Size = new Size(748, 494);
            panel1.TabIndex = 0;
            // splPanel
            splPanel.Dock = DockStyle.Fill;
            splPanel.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            splPanel.Horizontal = false;
            splPanel.Location = new Point(2, 2);
            splPanel.Name = "splPanel";
            splPanel.Panel1.Controls.Add(pnlContainer);
            splPanel.Panel2.Controls.Add(groupControl1);
            splPanel.Size = new Size(744, 490);
            splPanel.SplitterPosition = 102;
            splPanel.TabIndex = 0;
            // pnlContainer
            pnlContainer.Dock = DockStyle.Fill;
            pnlContainer.Location = new Point(0, 0);
            pnlContainer.Name = "pnlContainer";
            pnlContainer.Size = new Size(744, 383);
            pnlContainer.TabIndex = 0;
            // groupControl1
            groupControl1.Controls.Add(gridControl);
            groupControl1.Controls.Add(btnUp);
            groupControl1.Controls.Add(btnDown);
            groupControl1.Controls.Add(btnBottom);
            groupControl1.Controls.Add(btnTop);
            groupControl1.Dock = DockStyle.Fill;
            groupControl1.Location = new Point(0, 0);
            groupControl1.Name = "groupControl1";
            groupControl1.Size = new Size(744, 102);
            groupControl1.TabIndex = 41;
            // gridControl
            gridControl.DataSource = taskSource;
            gridControl.Dock = DockStyle.Fill;
            gridControl.Location = new Point(2, 21);
            gridControl.MainView = dgvTasks;
            gridControl.Name = "gridControl";
            gridControl.Size = new Size(740, 79);
            gridControl.TabIndex = 0;
            gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { dgvTasks });
            // taskSource
            taskSource.DataSource = typeof(TaskBase);
            // dgvTasks
            dgvTasks.GridControl = gridControl;
            dgvTasks.Name = "dgvTasks";
            dgvTasks.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            dgvTasks.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            dgvTasks.OptionsBehavior.AutoPopulateColumns = false;
            dgvTasks.OptionsBehavior.ReadOnly = true;
            dgvTasks.OptionsCustomization.AllowColumnResizing = false;
            dgvTasks.OptionsCustomization.AllowFilter = false;
            dgvTasks.OptionsCustomization.AllowGroup = false;
            dgvTasks.OptionsCustomization.AllowQuickHideColumns = false;
            dgvTasks.OptionsCustomization.AllowSort = false;
            dgvTasks.OptionsSelection.MultiSelect = true;
            dgvTasks.OptionsView.EnableAppearanceEvenRow = true;
            dgvTasks.OptionsView.ShowGroupPanel = false;
            dgvTasks.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(dgvTasks_CustomRowCellEdit);
            dgvTasks.MouseDown += new MouseEventHandler(dgvTasks_MouseDown);
            // btnUp
            btnUp.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnUp.Image = Properties.Resources.MoveUp;
            btnUp.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            btnUp.Location = new Point(692, 0);
            btnUp.Name = "btnUp";
            btnUp.Size = new Size(18, 20);
            btnUp.TabIndex = 38;
            btnUp.Click += new EventHandler(btnUp_Click);
            // btnDown
            btnDown.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnDown.Image = Properties.Resources.MoveDown;
            btnDown.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            btnDown.Location = new Point(709, 0);
            btnDown.Name = "btnDown";
            btnDown.Size = new Size(18, 20);
            btnDown.TabIndex = 39;
            btnDown.Click += new EventHandler(btnDown_Click);
            // btnBottom
            btnBottom.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnBottom.Image = Properties.Resources.MoveBottom;
            btnBottom.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            btnBottom.Location = new Point(726, 0);
            btnBottom.Name = "btnBottom";
            btnBottom.Size = new Size(18, 20);
            btnBottom.TabIndex = 40;
            btnBottom.Click += new EventHandler(btnBottom_Click);
            // btnTop
            btnTop.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnTop.Image = Properties.Resources.MoveTop;
            btnTop.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            btnTop.Location = new Point(675, 0);
            btnTop.Name = "btnTop";
            btnTop.Size = new Size(18, 20);
            btnTop.TabIndex = 37;
            btnTop.Click += new EventHandler(btnTop_Click);
            // imageCollection1
            imageCollection1.ImageStream = (DevExpress.Utils.ImageCollectionStreamer)resources.GetObject("imageCollection1.ImageStream");
            imageCollection1.Images.SetKeyName(0, "16_l_remove.gif");
            imageCollection1.Images.SetKeyName(1, "16_save.gif");
            imageCollection1.Images.SetKeyName(2, "ico_18_4703.gif");
            imageCollection1.Images.SetKeyName(3, "16_close.gif");
            imageCollection1.Images.SetKeyName(4, "18_addselectionrule.gif");
            // barManager1
            barManager1.AllowCustomization = false;
            barManager1.AllowShowToolbarsPopup = false;
            barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] { bar1 });
            barManager1.DockControls.Add(barDockControlTop);
            barManager1.DockControls.Add(barDockControlBottom);
            barManager1.DockControls.Add(barDockControlLeft);
            barManager1.DockControls.Add(barDockControlRight);
            barManager1.Form = this;
            barManager1.Images = imageCollection1;
            barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[]
            {
                btnAddTask, btnSave, btnCancel, btnDelete, btnTest, btnCopyFile, btnDeleteFile, btnMoveFile,
                btnSendMail, btnRunFile, btnRunScript, btnRunMap, btnRunSqlCommand, btnSqlValidation
            });
            barManager1.MaxItemId = 14;
            // bar1
            bar1.BarName = "Tools";
            bar1.DockCol = 0;
            bar1.DockRow = 0;
            bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[]
            {
                new DevExpress.XtraBars.LinkPersistInfo(btnAddTask),
                new DevExpress.XtraBars.LinkPersistInfo(btnSave, true),
                new DevExpress.XtraBars.LinkPersistInfo(btnCancel, true),
                new DevExpress.XtraBars.LinkPersistInfo(btnDelete, true),
                new DevExpress.XtraBars.LinkPersistInfo(btnTest, true)
            });
            bar1.OptionsBar.AllowQuickCustomization = false;
            bar1.OptionsBar.DrawDragBorder = false;
            bar1.OptionsBar.UseWholeRow = true;
            bar1.Text = "Tools";
            // btnAddTask
            btnAddTask.Caption = "Add New Task";
            btnAddTask.Id = 0;
            btnAddTask.ImageIndex = 4;
            btnAddTask.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[]
            {
                new DevExpress.XtraBars.LinkPersistInfo(btnCopyFile),
                new DevExpress.XtraBars.LinkPersistInfo(btnDeleteFile),
                new DevExpress.XtraBars.LinkPersistInfo(btnMoveFile),
                new DevExpress.XtraBars.LinkPersistInfo(btnSendMail),
                new DevExpress.XtraBars.LinkPersistInfo(btnRunFile),
                new DevExpress.XtraBars.LinkPersistInfo(btnRunScript),
                new DevExpress.XtraBars.LinkPersistInfo(btnRunMap),
                new DevExpress.XtraBars.LinkPersistInfo(btnRunSqlCommand),
                new DevExpress.XtraBars.LinkPersistInfo(btnSqlValidation)
            });
            btnAddTask.Name = "btnAddTask";
            btnAddTask.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // btnCopyFile
            btnCopyFile.Caption = "Copy File";
            btnCopyFile.Id = 5;
            btnCopyFile.Name = "btnCopyFile";
            btnCopyFile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(btnCopyFile_ItemClick);
            // btnDeleteFile
            btnDeleteFile.Caption = "Delete File";
            btnDeleteFile.Id = 6;
            btnDeleteFile.Name = "btnDeleteFile";
            btnDeleteFile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(btnDeleteFile_ItemClick);
            // btnMoveFile
            btnMoveFile.Caption = "Move File";
            btnMoveFile.Id = 7;
            btnMoveFile.Name = "btnMoveFile";
            btnMoveFile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(btnMoveFile_ItemClick);
            // btnSendMail
            btnSendMail.Caption = "Send Email";
            btnSendMail.Id = 8;
            btnSendMail.Name = "btnSendMail";
            btnSendMail.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(btnSendMail_ItemClick);
            // btnRunFile
            btnRunFile.Caption = "Run File";
            btnRunFile.Id = 9;
            btnRunFile.Name = "btnRunFile";
            btnRunFile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(btnRunFile_ItemClick);
            // btnRunScript
            btnRunScript.Caption = "Run Script";
            btnRunScript.Id = 10;
            btnRunScript.Name = "btnRunScript";
            btnRunScript.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(btnRunScript_ItemClick);
            // btnRunMap
            btnRunMap.Caption = "Run Map";
            btnRunMap.Id = 11;
            btnRunMap.Name = "btnRunMap";
            btnRunMap.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(btnRunMap_ItemClick);
            // btnRunSqlCommand
            btnRunSqlCommand.Caption = "Run Sql Command";
            btnRunSqlCommand.Id = 12;
            btnRunSqlCommand.Name = "btnRunSqlCommand";
            btnRunSqlCommand.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(btnRunSqlCommand_ItemClick);
            // btnSqlValidation
            btnSqlValidation.Caption = "Sql Validation";
            btnSqlValidation.Enabled = false;
            btnSqlValidation.Id = 13;
            btnSqlValidation.Name = "btnSqlValidation";
            btnSqlValidation.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(btnSqlValidation_ItemClick);
            // btnSave
            btnSave.Caption = "Save";
            btnSave.Id = 1;
            btnSave.ImageIndex = 1;
            btnSave.Name = "btnSave";
            btnSave.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            btnSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(btnSave_ItemClick);
            // btnCancel
            btnCancel.Caption = "Cancel";
            btnCancel.Id = 2;
            btnCancel.ImageIndex = 3;
            btnCancel.Name = "btnCancel";
            btnCancel.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            btnCancel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(btnCancel_ItemClick);
            // btnDelete
            btnDelete.Caption = "Delete";
            btnDelete.Id = 3;
            btnDelete.ImageIndex = 0;
            btnDelete.Name = "btnDelete";
            btnDelete.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            btnDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(btnDelete_ItemClick);
            // btnTest
            btnTest.Caption = "Test";
            btnTest.Id = 4;
            btnTest.ImageIndex = 2;
            btnTest.Name = "btnTest";
            btnTest.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            btnTest.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(btnTest_ItemClick);
            // barDockControlTop
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = DockStyle.Top;
            barDockControlTop.Location = new Point(0, 0);
            barDockControlTop.Size = new Size(748, 31);
            // barDockControlBottom
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = DockStyle.Bottom;
            barDockControlBottom.Location = new Point(0, 525);
            barDockControlBottom.Size = new Size(748, 0);
            // barDockControlLeft
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = DockStyle.Left;
            barDockControlLeft.Location = new Point(0, 31);
            barDockControlLeft.Size = new Size(0, 494);
            // barDockControlRight
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = DockStyle.Right;
            barDockControlRight.Location = new Point(748, 31);
            barDockControlRight.Size = new Size(0, 494);
            // FormMapTasksGrid
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(748, 525);
            Controls.Add(panel1);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            FormBorderStyle = FormBorderStyle.None;
            HelpContextKey = 100034;
            Name = "FormMapTasksGrid";
            Text = "FormMapTasksGrid";
            FormClosing += new FormClosingEventHandler(FormMapTasksGrid_FormClosing);
            FormClosed += new FormClosedEventHandler(FormMapTasksGrid_FormClosed);
            Load += new EventHandler(FormMapTasksGrid_Load);
            ((ISupportInitialize)panel1).EndInit();
            panel1.ResumeLayout(false);
            ((ISupportInitialize)splPanel).EndInit();
            splPanel.ResumeLayout(false);
            ((ISupportInitialize)pnlContainer).EndInit();
            ((ISupportInitialize)groupControl1).EndInit();
            groupControl1.ResumeLayout(false);
            ((ISupportInitialize)gridControl).EndInit();
            ((ISupportInitialize)taskSource).EndInit();
            ((ISupportInitialize)dgvTasks).EndInit();
            ((ISupportInitialize)imageCollection1).EndInit();
            ((ISupportInitialize)barManager1).EndInit();
            ResumeLayout(false);
        }
    }
}
