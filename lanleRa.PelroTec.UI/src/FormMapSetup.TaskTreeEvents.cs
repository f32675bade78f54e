/*
 * Runs the mouse, drag and menu handlers of the map setup tree. The tree has three stage nodes
 * (_mapNode, _docNode, _postNode), each holding group nodes tagged with a TaskBase.TaskTypes
 * value, which in turn hold task nodes tagged with a TaskBase. A right-click stores its hit info
 * in _treeListHitInfo, and the popup and disable handlers read that shared field, so the menu must
 * only be opened through TreeListTasks_MouseClick. Drags are limited to task nodes moving among
 * siblings; after a drop the siblings' Sequence values are renumbered. Editing, disabling and some
 * drops end by calling SetupTreeView to rebuild the tree.
 */
using DevExpress.XtraTreeList.Nodes;
using lanleRa.PelroTec.Common;
using lanleRa.PelroTec.Engine;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;

namespace lanleRa.PelroTec.UI
{
    public partial class FormMapSetup : PelroTecXtraForm
    {
        /// <summary>
        /// Disables every task under the right-clicked node: all tasks of a stage, all tasks of a
        /// group, or the single task clicked. Each task is saved as soon as it changes, so an
        /// exception part way through leaves the earlier tasks disabled.
        /// </summary>
        private void barButtonItemDisable_ItemClick(object sender, ItemClickEventArgs e)
        {
            // A stage node holds group nodes, and group nodes hold the tasks, so two loops are
            // needed to reach the tasks.
            if (_treeListHitInfo.Node == _mapNode || _treeListHitInfo.Node == _docNode || _treeListHitInfo.Node == _postNode)
            {
                foreach(TreeListNode node in _treeListHitInfo.Node.Nodes)
                {
                    foreach (TreeListNode taskNode in node.Nodes)
                    {
                        // Child nodes that carry no TaskBase tag are skipped.
                        if (taskNode.Tag is TaskBase)
                        {
                            ((TaskBase)taskNode.Tag).Enable = false;
                            ((TaskBase)taskNode.Tag).Save();
                        }
                    }
                }
            }
            else
            {
                // Group nodes are tagged with the enum value rather than a task, so this branch
                // disables the group's direct children.
                if (_treeListHitInfo.Node.Tag is TaskBase.TaskTypes)
                {
                    foreach (TreeListNode taskNode in _treeListHitInfo.Node.Nodes)
                    {
                        if (taskNode.Tag is TaskBase)
                        {
                            ((TaskBase)taskNode.Tag).Enable = false;
                            ((TaskBase)taskNode.Tag).Save();
                        }
                    }
                }
                else
                {
                    // Any other tag leaves the node unchanged.
                    if (_treeListHitInfo.Node.Tag is TaskBase)
                    {
                        ((TaskBase)_treeListHitInfo.Node.Tag).Enable = false;
                        ((TaskBase)_treeListHitInfo.Node.Tag).Save();
                    }
                }
            }

            // The rebuild is what makes the disabled tasks appear gray through
            // TreeListTasks_CustomDrawNodeCell.
            SetupTreeView();
        }

        /// <summary>
        /// Sets the menu state for the node stored by the right-click: stage nodes get none of new,
        /// edit or delete, task nodes get edit and delete, and group nodes get the new-task submenu
        /// with only the task kinds that fit.
        /// </summary>
        private void popupMenu_BeforePopup(object sender, CancelEventArgs e)
        {
            if (_treeListHitInfo.Node == _mapNode || _treeListHitInfo.Node == _docNode || _treeListHitInfo.Node == _postNode)
            {
                barSubItemNewTask.Enabled = false;
                barButtonItemEditTask.Enabled = false;
                barButtonItemDeleteTask.Enabled = false;
            }
            else
            {
                if (_treeListHitInfo.Node.Tag is TaskBase)
                {
                    barSubItemNewTask.Enabled = false;
                    barButtonItemEditTask.Enabled = true;
                    barButtonItemDeleteTask.Enabled = true;
                }
                else
                {
                    barSubItemNewTask.Enabled = true;
                    barButtonItemEditTask.Enabled = false;
                    barButtonItemDeleteTask.Enabled = false;

                    // The group tag is compared through its string form, so an enum tag matches by
                    // member name. The Validate group offers SQL validation alone.
                    if (_treeListHitInfo.Node.Tag.ToString() == TaskBase.TaskTypes.MapDataCheck.ToString())
                    {
                        barButtonItemCopyFile.Enabled = false;
                        barButtonItemDeleteFile.Enabled = false;
                        barButtonItemMoveFile.Enabled = false;
                        barButtonItemRunFile.Enabled = false;
                        barButtonItemRunMap.Enabled = false;
                        barButtonItemRunScript.Enabled = false;
                        barButtonItemRunSqlCommand.Enabled = false;
                        barButtonItemSendEmail.Enabled = false;
                        barButtonItemSqlValidation.Enabled = true;
                    }
                    else
                    {
                        // Maps whose data source is a RealTimeDataSourceAssociationBase get no
                        // file tasks (copy, delete, move, run file). Other sources get them.
                        if (_map.DataSource is RealTimeDataSourceAssociationBase)
                        {
                            barButtonItemCopyFile.Enabled = false;
                            barButtonItemDeleteFile.Enabled = false;
                            barButtonItemMoveFile.Enabled = false;
                            barButtonItemRunFile.Enabled = false;
                        }
                        else
                        {
                            barButtonItemCopyFile.Enabled = true;
                            barButtonItemDeleteFile.Enabled = true;
                            barButtonItemMoveFile.Enabled = true;
                            barButtonItemRunFile.Enabled = true;
                        }
                        barButtonItemRunMap.Enabled = true;
                        barButtonItemRunScript.Enabled = true;
                        barButtonItemRunSqlCommand.Enabled = true;
                        barButtonItemSendEmail.Enabled = true;
                        // Outside Validate, SQL validation is offered only in the DocumentSql
                        // group. In any other group this item is disabled.
                        barButtonItemSqlValidation.Enabled = _treeListHitInfo.Node.Tag.ToString() == TaskBase.TaskTypes.DocumentPre.ToString();
                    }
                }
            }            
        }

        /// <summary>
        /// _varNode is the drop target stored by TreeListTasks_DragDrop. If its level differs from
        /// the moved node's, the tree is rebuilt from the task data. Otherwise the siblings are
        /// renumbered in their shown order.
        /// </summary>
        private void TreeListTasks_AfterDragNode(object sender, NodeEventArgs e)
        {
            if (_varNode != null && _varNode.Level != e.Node.Level)
            {
                SetupTreeView();
            }
            else
            {
                // Numbering starts at 1. For example, if C is dragged above A in the order A, B,
                // C, the values become C=1, A=2 and B=3. Only the in-memory Sequence is set here,
                // and this handler makes no Save call.
                int index = 1;
                foreach (TreeListNode node in e.Node.ParentNode.Nodes)
                {
                    ((TaskBase)node.Tag).Sequence = index;
                    index++;
                }
            }
        }

        /// <summary>
        /// Stage and group nodes cannot be dragged, so the tree's grouping stays fixed.
        /// </summary>
        private void TreeListTasks_BeforeDragNode(object sender, BeforeDragNodeEventArgs e)
        {
            if (!(e.Node.Tag is TaskBase))
            {
                e.CanDrag = false;
            }
        }

        /// <summary>
        /// Disabled tasks are drawn with gray text. Enabled tasks and non-task nodes keep the
        /// default colour.
        /// </summary>
        private void TreeListTasks_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            if (e.Node.Tag is TaskBase)
            {
                if (!((TaskBase)e.Node.Tag).Enable)
                {
                    e.Appearance.ForeColor = Color.Gray;
                }
            }
        }

        /// <summary>
        /// The event's X and Y are screen coordinates, so they are converted to the tree's client
        /// area before hit-testing.
        /// </summary>
        private void TreeListTasks_DragDrop(object sender, DragEventArgs e)
        {
            TreeListHitInfo hitInfo = TreeListTasks.CalcHitInfo(TreeListTasks.PointToClient(new Point(e.X, e.Y)));
            // A drop over empty space leaves the effect as it was.
            if (hitInfo.Node != null)
            {
                if (hitInfo.Node.ParentNode != TreeListTasks.FocusedNode.ParentNode)
                {
                    e.Effect = DragDropEffects.None;
                }
                else
                {
                    if (hitInfo.Node.Level != TreeListTasks.FocusedNode.Level)
                    {
                        e.Effect = DragDropEffects.None;
                    }
                    else
                    {
                        // An accepted drop records its target so TreeListTasks_AfterDragNode can
                        // compare levels.
                        e.Effect = DragDropEffects.Move;
                        _varNode = hitInfo.Node;
                    }
                }
            }
        }

        /// <summary>
        /// While dragging, the drop is refused over empty space or over a node whose parent differs
        /// from the dragged node's. Over a sibling, the tree list's own effect is kept.
        /// </summary>
        private void TreeListTasks_DragOver(object sender, DragEventArgs e)
        {
            TreeListHitInfo hitInfo = TreeListTasks.CalcHitInfo(TreeListTasks.PointToClient(new Point(e.X, e.Y)));
            if (hitInfo.Node != null)
            {
                if (hitInfo.Node.ParentNode != TreeListTasks.FocusedNode.ParentNode)
                {
                    e.Effect = DragDropEffects.None;
                }
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// The hit info is saved before the popup opens, because the menu handlers read it. The
        /// menu opens only over a node, so those handlers can rely on _treeListHitInfo.Node being
        /// non-null.
        /// </summary>
        private void TreeListTasks_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                _treeListHitInfo = TreeListTasks.CalcHitInfo(e.Location);

                if (_treeListHitInfo.Node != null)
                {
                    // MousePosition is in screen coordinates, which is where the popup is placed.
                    popupMenu.ShowPopup(MousePosition);
                }
            }
        }

        /// <summary>
        /// Double-clicking a task node opens its editor as a modal dialog. Clicks on stage or group
        /// nodes do nothing.
        /// </summary>
        private void TreeListTasks_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            TreeListHitInfo treeListHitInfo = TreeListTasks.CalcHitInfo(e.Location);

            if (treeListHitInfo.Node != null)
            {
                if (treeListHitInfo.Node.Tag is TaskBase)
                {
                    // The editor is built from the map, the task's type and the task itself, and
                    // OpenTask loads that task's values into it.
                    FormTaskBase form = new FormTaskBase(_map, ((TaskBase)treeListHitInfo.Node.Tag).TaskType, (TaskBase)treeListHitInfo.Node.Tag);
                    form.OpenTask((TaskBase)treeListHitInfo.Node.Tag);

                    // The title is chosen by the tag's string form, matched against the full type
                    // names below. A tag whose string matches none of them keeps the form's own
                    // title.
                    switch (treeListHitInfo.Node.Tag.ToString())
                    {
                        case "lanleRa.PelroTec.Engine.TaskRunFile":
                            form.Text = "Task: Run File";
                            break;
                        case "lanleRa.PelroTec.Engine.TaskRunMap":
                            form.Text = "Task: Run Map";
                            break;
                        case "lanleRa.PelroTec.Engine.TaskSqlCommand":
                            form.Text = "Task: Sql Command";
                            break;
                        case "lanleRa.PelroTec.Engine.TaskSendMail":
                            form.Text = "Task: Send Email";
                            break;
                        case "lanleRa.PelroTec.Engine.TaskIo":
                            // One TaskIo class covers three file operations. Any operation other
                            // than copy or delete is titled as a move.
                            if (treeListHitInfo.Node.Tag is TaskBase)
                            {
                                if (((TaskIo)treeListHitInfo.Node.Tag).Operation == TaskIo.IoTaskTypes.Copy)
                                {
                                    form.Text = "Task: Copy File";
                                }
                                else
                                {
                                    if (((TaskIo)treeListHitInfo.Node.Tag).Operation == TaskIo.IoTaskTypes.Delete)
                                    {
                                        form.Text = "Task: delete File";
                                    }
                                    else
                                    {
                                        form.Text = "Task: Move File";
                                    }
                                }
                            }
                            break;
                        case "lanleRa.PelroTec.Engine.TaskScript":
                            form.Text = "Task: Run Script";
                            break;
                        case "lanleRa.PelroTec.Engine.TaskSqlValidation":
                            form.Text = "Task: Sql Validation";
                            break;
                    }

                    // After the dialog closes, the form is disposed and the tree is rebuilt so
                    // that edits, including a changed Enable flag, are shown.
                    RoutineHelper.CentreWindowsForm(form, this);
                    form.ShowDialog();
                    form.Dispose();

                    SetupTreeView();
                }
            }
        }

        /// <summary>
        /// Hides the drop indicator (index -1) when the pointer is over no node or over a node with
        /// a different parent. It is also hidden whenever the proposed index is 0.
        /// </summary>
        private void TreeListTasks_CalcNodeDragImageIndex(object sender, CalcNodeDragImageIndexEventArgs e)
        {
            // Control.MousePosition is in screen coordinates and is converted to the tree's client
            // area before hit-testing.
            TreeListHitInfo hitInfo = TreeListTasks.CalcHitInfo(TreeListTasks.PointToClient(Control.MousePosition));
            if (hitInfo.Node != null)
            {
                if (hitInfo.Node.ParentNode != TreeListTasks.FocusedNode.ParentNode || e.ImageIndex == 0)
                {
                    e.ImageIndex = -1;
                }
            }
            else
            {
                e.ImageIndex = -1;
            }
        }

        /// <summary>
        /// Releases the form's component container when disposing, then lets the base form dispose
        /// the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
