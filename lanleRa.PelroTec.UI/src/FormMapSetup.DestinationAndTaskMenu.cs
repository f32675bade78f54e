/*
 * Binds the destination lookup to the user's destinations and reacts when the selection changes.
 * It hosts the chosen destination's own setup form in a panel and keeps the map line grid in step
 * with the lines that destination reports. A selection flows from cmbDestination_EditValueChanged
 * into CmbDestinationChange, then through HandleDestinationChange or ResetDestination into
 * SetupDestination and ShowDestination. ShowDestination subscribes
 * destinationBase_DefaultLinesFinalised, which reconciles _map.Lines and refills
 * mapLineBindingSource. The task tree handlers read the node held in _treeListHitInfo, open
 * FormTaskBase modally for a new or existing task, and rebuild the tree with SetupTreeView after
 * the dialog closes. _map, _safeClose, _formLoading, _showUnMapped and _destinationFormHeight are
 * the shared state.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Entities;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace lanleRa.PelroTec.UI
{
    /// <summary>
    /// Form for mapping source columns/fields to a destination data source.
    /// </summary>
    public partial class FormMapSetup : PelroTecXtraForm
    {
        /// <summary>
        ///   Fill the destination control boxes with the destinations
        ///   installed on the server.
        /// </summary>
        private void BuildDestinationList()
        {
            // The old data source is dropped before the new list is bound, so the lookup never
            // shows the previous list while it is rebuilt.
            cmbDestination.Properties.DataSource = null;

            // The list comes from the current user's destinations, sorted by Name. ToList runs the
            // query once, so the lookup binds to a fixed list rather than a query.
            IList<ConnectorDestination> dests = (from ent in Setup.User.UserDestinations() orderby ent.Name select ent).ToList();
            cmbDestination.Properties.DataSource = dests;

            // Clearing the columns and adding only Name makes the popup show one column, whatever
            // other properties ConnectorDestination exposes.
            cmbDestination.Properties.Columns.Clear();
            cmbDestination.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name"));

            // Only the shown text is Name. EditValue stays the ConnectorDestination object, which
            // CmbDestinationChange and SetupDestination cast back.
            cmbDestination.Properties.DisplayMember = "Name";
        }

        private bool CheckDestination()
        {
            return true;
        }

        /// <summary>
        /// Returns early when the map already has a destination of the selected type. When there is
        /// no current destination, or the map says the new one is not a copy target,
        /// HandleDestinationChange decides; a refusal restores the previous selection through
        /// ResetDestination. A valid copy target only rebuilds the panel. SetupDestination is
        /// reached only when there is no destination yet or the user accepted losing the lines.
        /// </summary>
        private void CmbDestinationChange()
        {
            // Compares the runtime type of the map's destination with the Type of the selected
            // entry. ResetDestination writes the old entry back to EditValue, which raises the
            // change event again; this check makes that second pass return at once.
            if (_map.Destination != null && _map.Destination.GetType() == ((ConnectorDestination)cmbDestination.EditValue).Type)
            {
                return;
            }

            // The || short-circuits, so CheckCopyDestination is only called when a destination
            // already exists.
            if (_map.Destination == null || !_map.CheckCopyDestination((ConnectorDestination)cmbDestination.EditValue))
            {
                if (!HandleDestinationChange())
                {
                    ResetDestination();
                    return;
                }
            }
            else
            {
                // The map's current destination object is kept as it is. Only its setup panel is
                // rebuilt, and the return skips SetupDestination, so _map.SetupDestination is not
                // called for a copy.
                ClearDestinationPanelForms();
                ShowDestination();
                return;
            }
            // Reached when there was no previous destination or the user answered Yes, so the map
            // gets a fresh destination for the selected entry.
            SetupDestination();
        }

        /// <summary>
        /// Removes any columns and parameters not supported by the selected destination.
        /// </summary>
        /// <param name="mapLine"></param>
        /// <returns>Always true.</returns>
        public bool CheckDestinationColumns(MapLine mapLine)
        {
            if (_map.Destination == null)
            {
                return true;
            }

            // Ten general column types that every destination accepts. The check below uses exact
            // type equality through Contains, so a subclass of one of these counts as invalid
            // unless the destination lists it itself.
            var types = new List<Type>
            {
                typeof(DataSourceColumn),
                typeof(CalculationColumn),
                typeof(CustomRollingColumn),
                typeof(DateColumn),
                typeof(GlobalConstantColumn),
                typeof(GlobalRollingColumn),
                typeof(ListColumn),
                typeof(LocalConstantColumn),
                typeof(MssqlLookupColumn),
                typeof(TranslationColumn)
            };

            // A throwaway instance of the selected entry, not _map.Destination, is created only to
            // ask for its extra column types. It is disposed straight after.
            var destination = ((ConnectorDestination)cmbDestination.EditValue).CreateInstance();
            foreach (var type in destination.ValidColumnTypes()) { types.Add(type); }
            destination.Dispose();
            destination = null;

            // ToList fixes the invalid set before any removal from the map's Columns. For example,
            // a map holding a DateColumn and a column type only the old destination knew yields
            // just the latter as invalid.
            var invalid = _map.Columns.Where(p => !types.Contains(p.GetType())).ToList();

            // Loop through the invalid columns
            foreach (var parameter in mapLine.Parameters.Where(p => invalid.Contains(p.ColumnSetting.Column)).ToList())
            {
                // Remove invalid parameters, cascades through to reference settings
                mapLine.Parameters.Remove(parameter);

                // Remove the parameters associated column setting
                mapLine.ColumnSettings.Remove(parameter.ColumnSetting);
            }

            // Remove the invalid columns, but keep valid column settings
            foreach (var column in invalid)
            {
                mapLine.Map.Columns.Remove(column);
            }

            return true;
        }


        /// <summary>
        ///   Fills the map line binding source.
        /// </summary>
        public void FillMapLineBindingSource()
        {
            mapLineBindingSource.Clear();
            foreach (MapLine mapLine in _map.Lines.OrderBy(lines => lines.Sequence))
            {
                if (mapLine.Mapped && !_showUnMapped)
                {
                    mapLineBindingSource.Add(mapLine);
                }
                else if (_showUnMapped)
                {
                    mapLineBindingSource.Add(mapLine);
                }
            }
        }




        /// <summary>
        /// Returns true when the destination change may go ahead and false when the caller should
        /// restore the old one. There is no prompt when the map has no destination yet or the new
        /// type is in the current destination's CopyTypes. Any dialog result other than Yes or No
        /// also falls through to true.
        /// </summary>
        private bool HandleDestinationChange()
        {
            if (_map.Destination == null)
            {
                return true;
            }

            var newDest = (ConnectorDestination)cmbDestination.EditValue;

            // If the new destination is a valid copy, we're happy
            if (_map.Destination.CopyTypes.Contains(newDest.Type))
            {
                return true;
            }

            DialogResult result = MessageHelper.Show(MapMessages.CHANGE_DESTINATION, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            switch (result)
            {
                case DialogResult.Yes:
                    // Destroy the lines.
                    IList<MapLine> lines = new List<MapLine>();
                    foreach (MapLine mapLine in _map.Lines)
                    {
                        lines.Add(mapLine);
                        CheckDestinationColumns(mapLine);
                    }
                    foreach (var mapLine in lines)
                    {
                        _map.Lines.Remove(mapLine);
                    }
                    break;
                case DialogResult.No:
                    // False makes CmbDestinationChange call ResetDestination, putting the lookup
                    // back on the map's current destination.
                    return false;
            }
            return true;
        }





        /// <summary>
        /// Runs only when the source has columns, the source key field checks out and the map
        /// passes Required(); otherwise the user is asked to save first. A row must be selected,
        /// but the focused row decides which MapLine is used, and a focused row that is not a
        /// MapLine does nothing.
        /// </summary>
        private void OpenNodeWindow()
        {
            // Check that the source has columns, otherwise we don't need to show the nodes
            if (!IsSourceColumns())
            {
                return;
            }

            // Check that there are no errors in the key field, otherwise we don't need to show the nodes either
            if (!CheckSourceKeyField())
            {
                return;
            }

            if (_map.Required())
            {
                if (dgvNodes.SelectedRowsCount == 0)
                {
                    MessageHelper.Show(MapMessages.SAVE_NEW, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                var row = dgvNodes.GetFocusedRow();
                if (row is MapLine)
                {
                    // The connection status is switched on while FormNodeMapping is constructed
                    // for the focused line and switched off again once the constructor returns.
                    // _safeClose is then cleared.
                    SetConnectionStatus(true);

                    var nodeWindow = new FormNodeMapping((MapLine)row, this);

                    SetConnectionStatus(false);
                    _safeClose = false;
                }
            }
            else
            {
                MessageHelper.Show(MapMessages.SAVE_NEW, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }



        private void ResetDestination()
        {
            // Selects the lookup entry that matches the map's existing destination type, then
            // shows the map's existing destination again.
            SetCurrentDestination();
            ShowDestination();
        }

        private void ResizeDestination()
        {
            // All three heights grow with _destinationFormHeight, which ShowDestination sets to
            // the hosted form's height minus 40. A form 240 high gives 200, so the panel becomes
            // 240, the group 305 and the nav container 666.
            pnlDestination.Height = _destinationFormHeight + 40;
            grpDestinationForm.Height = 105 + _destinationFormHeight;
            navBarGroupControlContainer2.Height = 466 + _destinationFormHeight;
        }

        private void SetCurrentDestination()
        {
            // Finds the registered connector entry for the map destination's runtime type. If none
            // is found the lookup is left as it is.
            ConnectorDestination dest = SessionFactory.GetConnectors().FindDestination(_map.Destination.GetType());

            if (dest != null)
            {
                cmbDestination.EditValue = dest;
            }
        }

        /// <summary> 
        /// Only called when the destination is changed as its creating a blank form.
        /// </summary>
        private void SetupDestination()
        {
            // Clears the panel, gives the selected entry to _map.SetupDestination, then shows the
            // result. This order means ShowDestination always works on the destination just
            // created.
            ClearDestinationPanelForms();

            var dest = (ConnectorDestination)cmbDestination.EditValue;
            _map.SetupDestination(dest);
            ShowDestination();
        }

        /// <summary>
        /// Called in other places than changing destinations.
        /// </summary>
        private void ShowDestination()
        {
            // Only one destination form is hosted at a time, because the panel is emptied before a
            // new form is added.
            ClearDestinationPanelForms();
            // Subscribed before GetDefaultDestinationLines is called below, so the lines that call
            // reports reach destinationBase_DefaultLinesFinalised.
            _map.Destination.DefaultLinesFinalised += destinationBase_DefaultLinesFinalised;

            // The setup form comes from the destination itself. It is given the assembly of the
            // connector found by the destination's full type name.
            var form = _map.Destination.GetSetupUI(SessionFactory.GetConnectors().FindConnector(_map.Destination.GetType().FullName).Assembly);
            // WinForms throws when a top-level form is added to another control's Controls, so
            // TopLevel must be false before the Add.
            form.TopLevel = false;
            pnlDestination.Controls.Add(form);
            form.BackColor = BackColor;
            form.Invalidate();
            form.Refresh();
            form.Show();
            // The stored height leaves out 40, which ResizeDestination adds back for the panel.
            _destinationFormHeight = (form.Height) - 40;
            ResizeDestination();

            // Default lines are only requested for a map with no lines, so an existing map keeps
            // its lines. The result arrives through DefaultLinesFinalised.
            if (_map.Lines.Count == 0)
            {
                _map.Destination.GetDefaultDestinationLines();
            }

            // For destinations that do not allow tenant changes the method stops here, and
            // btnTenants and linkLabelAvailable keep their previous text and visibility.
            if (!_map.Destination.AllowTenantModification())
            {
                return;
            }

            btnTenants.Text = _map.Destination.TenantDescriptionPlural;
            btnTenants.Visible = true;
            // The link text is the SHOWING_ALL constant followed by the destination's plural line
            // description.
            linkLabelAvailable.Text = SHOWING_ALL + _map.Destination.LineDescriptionPlural;
            btnTenants.BringToFront();
        }

        private void btnTenants_Click(object sender, EventArgs e)
        {
            // Checks run in order: the destination must validate, SetTenants must succeed, the
            // user needs the MapTenants permission and the map must pass Required(). Only then is
            // FormTenants shown modally. The finally restores the cursor on every early return
            // too.
            try
            {
                Cursor = Cursors.WaitCursor;

                try
                {
                    _map.Destination.Validate();
                }
                catch (Exception ex)
                {
                    // A validation exception is shown as its message only and ends the click,
                    // without asking for tenants.
                    MessageHelper.Show(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (!_map.SetTenants())
                {
                    return;
                }


                if (Setup.User.AccessSystem(SystemPermission.SecurityPermission.InterCompany))
                {
                    if (_map.Required())
                    {
                        var frm = new FormTenants(_map);
                        RoutineHelper.CentreWindowsForm(frm, this);
                        frm.ShowDialog();
                        frm.Dispose();
                    }
                    else
                    {
                        MessageHelper.Show(MapMessages.SAVE_NEW, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
                else
                {
                    MessageHelper.Show(SecurityMessages.TENANT_MODIFICATION_DENIED, MessageBoxButtons.OK,
                                       MessageBoxIcon.Exclamation);
                }
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        #region Event Handlers


        private void cmbDestination_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                // No destination selected means nothing to do.
                if (cmbDestination.ItemIndex == -1)
                {
                    return;
                }

                // Either the destination was set to something different, or changed back to the original post type.
                CmbDestinationChange();

                // While _formLoading is true, setting the destination leaves _safeClose untouched.
                // Only changes made after loading clear it.
                if (!_formLoading)
                {
                    _safeClose = false;
                }
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        ///   This destination raised an event saying it has finished processing the map lines.
        /// </summary>
        /// <param name="sender"> </param>
        /// <param name="e"> The map lines. </param>
        private void destinationBase_DefaultLinesFinalised(object sender, DefaultLinesFinalisedEventArgs e)
        {
            // Makes _map.Lines match e.Lines. Lines missing from e.Lines are removed, kept lines
            // take their Description from the entry with the same TechnicalName, and new entries
            // are appended. Removed lines that were mapped are reported. For example, with map
            // lines A (mapped) and B and event lines B and C: A is removed and listed as "1. A",
            // B's description is refreshed and C is added.
            if (_map.Destination.AllowTenantModification())
            {
                btnTenants.Visible = true;
            }
            else
            {
                btnTenants.Visible = false;
            }

            var mappedLines = new List<MapLine>();

            // Removals are collected first and done in a second loop, because removing from
            // _map.Lines inside the foreach over it would break the enumeration.
            var unload = new List<MapLine>();
            foreach (MapLine line in _map.Lines)
            {
                if (!e.Lines.Contains(line))
                {
                    unload.Add(line);
                    continue;
                }

                // First takes the first entry with a matching TechnicalName and throws if e.Lines
                // has none.
                line.Description = e.Lines.Where(c => c.TechnicalName == line.TechnicalName).First().Description;
            }

            foreach (MapLine line in unload)
            {
                _map.Lines.Remove(line);

                if (line.Mapped)
                {
                    mappedLines.Add(line);
                }
            }

            foreach (MapLine addLine in e.Lines)
            {
                if (!_map.Lines.Contains(addLine))
                {
                    _map.Lines.Add(addLine);
                }
            }

            // The grid is refilled after the line set changes, so removed lines disappear and new
            // lines appear under the current show-mapped filter.
            FillMapLineBindingSource();

            if (mappedLines.Count <= 0)
            {
                return;
            }

            // Builds a numbered list starting at 1, one line per removed mapped line. Two lines
            // give a newline, "1. Header", a newline and "2. Detail".
            int i = 1;
            string vars = string.Empty;
            foreach (var line in mappedLines)
            {
                vars += Environment.NewLine + i + ". " + line.Description;
                i++;
            }

            MessageHelper.Show(MapMessages.TENANT_MAPPED, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, true, "", Environment.NewLine + vars);
        }

        private void barButtonItemCopyFile_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The tag is cast to TaskBase.TaskTypes, so this expects a task-type node; a node
            // without a tag returns. A new TaskIo with the Copy operation is opened, and the tree
            // is rebuilt after the dialog closes to show any saved task.
            if (_treeListHitInfo.Node.Tag == null) return;
            var taskBaseWindow = new FormTaskBase(_map, (TaskBase.TaskTypes)_treeListHitInfo.Node.Tag);
            taskBaseWindow.ShowMoveFileForm(new TaskIo(_map, (TaskBase.TaskTypes)_treeListHitInfo.Node.Tag) { Operation = TaskIo.IoTaskTypes.Copy }, true);
            RoutineHelper.CentreWindowsForm(taskBaseWindow, this);
            taskBaseWindow.ShowDialog();
            taskBaseWindow.Dispose();
            SetupTreeView();
        }

        private void barButtonItemDeleteFile_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Same flow as copy, but the new TaskIo uses the Delete operation and the window title
            // is set to match.
            if (_treeListHitInfo.Node.Tag == null) return;
            var taskBaseWindow = new FormTaskBase(_map, (TaskBase.TaskTypes)_treeListHitInfo.Node.Tag);
            taskBaseWindow.ShowMoveFileForm(new TaskIo(_map, (TaskBase.TaskTypes)_treeListHitInfo.Node.Tag) { Operation = TaskIo.IoTaskTypes.Delete }, true);
            taskBaseWindow.Text = "Task: Delete File";
            RoutineHelper.CentreWindowsForm(taskBaseWindow, this);
            taskBaseWindow.ShowDialog();
            taskBaseWindow.Dispose();
            SetupTreeView();
        }

        private void barButtonItemDeleteTask_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Only a node tagged with a TaskBase is deleted. The tree is rebuilt only when
            // DeleteTask returns true.
            if (_treeListHitInfo.Node == null) return;
            if (!(_treeListHitInfo.Node.Tag is TaskBase)) return;     //may be a Task.Type node, need Task node.
            var task = (TaskBase)_treeListHitInfo.Node.Tag;
            if (DeleteTask(task))
                SetupTreeView();
        }

        private void barButtonItemEditTask_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Opens the existing task from the node's tag in FormTaskBase through OpenTask, then
            // picks the title by comparing Tag.ToString() with full task type names. A string
            // matching none of the cases keeps the window's own title.
            if (!(_treeListHitInfo.Node == null))
            {
                if (_treeListHitInfo.Node.Tag is TaskBase)
                {
                    var taskBaseWindow =
                        new FormTaskBase(_map,
                                         ((TaskBase)_treeListHitInfo.Node.Tag).TaskType,
                                         (TaskBase)_treeListHitInfo.Node.Tag);
                    taskBaseWindow.OpenTask((TaskBase)_treeListHitInfo.Node.Tag);

                    switch (_treeListHitInfo.Node.Tag.ToString())
                    {
                        case "lanleRa.PelroTec.Engine.TaskRunFile":
                            taskBaseWindow.Text = "Task: Run File";
                            break;
                        case "lanleRa.PelroTec.Engine.TaskRunMap":
                            taskBaseWindow.Text = "Task: Run Map";
                            break;
                        case "lanleRa.PelroTec.Engine.TaskSqlCommand":
                            taskBaseWindow.Text = "Task: Sql Command";
                            break;
                        case "lanleRa.PelroTec.Engine.TaskSendMail":
                            taskBaseWindow.Text = "Task: Send Email";
                            break;
                        case "lanleRa.PelroTec.Engine.TaskIo":
                            if (!(_treeListHitInfo.Node.Tag is TaskBase)) break;
                            // For file tasks the title follows Operation: Copy, Delete, and Move
                            // for anything else.
                            if (((TaskIo)_treeListHitInfo.Node.Tag).Operation == TaskIo.IoTaskTypes.Copy)
                            {
                                taskBaseWindow.Text = "Task: Copy File";
                            }
                            else if (((TaskIo)_treeListHitInfo.Node.Tag).Operation == TaskIo.IoTaskTypes.Delete)
                            {
                                taskBaseWindow.Text = "Task: delete File";
                            }
                            else
                            {
                                taskBaseWindow.Text = "Task: Move File";
                            }
                            break;
                        case "lanleRa.PelroTec.Engine.TaskScript":
                            taskBaseWindow.Text = "Task: Run Script";
                            break;
                        case "lanleRa.PelroTec.Engine.TaskSqlValidation":
                            taskBaseWindow.Text = "Task: Sql Validation";
                            break;
                    }

                    RoutineHelper.CentreWindowsForm(taskBaseWindow, this);
                    taskBaseWindow.ShowDialog();
                    taskBaseWindow.Dispose();
                    // The tree is rebuilt after the dialog closes, so edits to the task's name or
                    // enabled state show up.
                    SetupTreeView();

                }
            }
        }

        private void barButtonItemMoveFile_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Same flow as copy, with a new TaskIo using the Move operation.
            if (_treeListHitInfo.Node.Tag == null) return;
            var taskBaseWindow = new FormTaskBase(_map, (TaskBase.TaskTypes)_treeListHitInfo.Node.Tag);
            taskBaseWindow.ShowMoveFileForm(new TaskIo(_map, (TaskBase.TaskTypes)_treeListHitInfo.Node.Tag) { Operation = TaskIo.IoTaskTypes.Move }, true);
            taskBaseWindow.Text = "Task: Move File";
            RoutineHelper.CentreWindowsForm(taskBaseWindow, this);
            taskBaseWindow.ShowDialog();
            taskBaseWindow.Dispose();
            SetupTreeView();
        }

        private void barButtonItemRunFile_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Opens a blank TaskRunFile for the task type on the clicked node and refreshes the
            // tree afterwards.
            if (_treeListHitInfo.Node.Tag == null) return;
            var taskBaseWindow = new FormTaskBase(_map, (TaskBase.TaskTypes)_treeListHitInfo.Node.Tag);
            taskBaseWindow.ShowRunFileForm(new TaskRunFile(_map, (TaskBase.TaskTypes)_treeListHitInfo.Node.Tag), true);
            taskBaseWindow.Text = "Task: Run File";
            RoutineHelper.CentreWindowsForm(taskBaseWindow, this);
            taskBaseWindow.ShowDialog();
            taskBaseWindow.Dispose();
            SetupTreeView();
        }

        private void barButtonItemRunMap_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Opens a blank TaskRunMap for the clicked task type, titled to match, and refreshes
            // the tree afterwards.
            if (_treeListHitInfo.Node.Tag == null) return;
            var taskBaseWindow = new FormTaskBase(_map, (TaskBase.TaskTypes)_treeListHitInfo.Node.Tag);
            taskBaseWindow.ShowRunMapForm(new TaskRunMap(_map, (TaskBase.TaskTypes)_treeListHitInfo.Node.Tag), true);
            taskBaseWindow.Text = "Task: Run Map";
            RoutineHelper.CentreWindowsForm(taskBaseWindow, this);
            taskBaseWindow.ShowDialog();
            taskBaseWindow.Dispose();
            SetupTreeView();
        }

        private void barButtonItemRunScript_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Opens a blank TaskScript for the clicked task type and refreshes the tree after the
            // dialog closes.
            if (_treeListHitInfo.Node.Tag == null) return;
            var taskBaseWindow = new FormTaskBase(_map, (TaskBase.TaskTypes)_treeListHitInfo.Node.Tag);
            taskBaseWindow.ShowRunScriptForm(new TaskScript(_map, (TaskBase.TaskTypes)_treeListHitInfo.Node.Tag), true);
            taskBaseWindow.Text = "Task: Run Script";
            RoutineHelper.CentreWindowsForm(taskBaseWindow, this);
            taskBaseWindow.ShowDialog();
            taskBaseWindow.Dispose();
            SetupTreeView();
        }

        private void barButtonItemRunSqlCommand_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Opens a blank TaskSqlCommand for the clicked task type and refreshes the tree
            // afterwards.
            if (_treeListHitInfo.Node.Tag == null) return;
            var taskBaseWindow = new FormTaskBase(_map, (TaskBase.TaskTypes)_treeListHitInfo.Node.Tag);
            taskBaseWindow.ShowRunSqlCommandForm(new TaskSqlCommand(_map, (TaskBase.TaskTypes)_treeListHitInfo.Node.Tag), true);
            taskBaseWindow.Text = "Task: Sql Command";
            RoutineHelper.CentreWindowsForm(taskBaseWindow, this);
            taskBaseWindow.ShowDialog();
            taskBaseWindow.Dispose();
            SetupTreeView();
        }

        private void barButtonItemSendEmail_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Unlike the other new-task handlers, the new TaskSendMail gets its Sequence from
            // _map.GetNextSequence for the clicked task type before the form opens.
            if (_treeListHitInfo.Node.Tag == null) return;
            var taskBaseWindow = new FormTaskBase(_map, (TaskBase.TaskTypes)_treeListHitInfo.Node.Tag);
            taskBaseWindow.ShowSendEmailForm(new TaskSendMail(_map, (TaskBase.TaskTypes)_treeListHitInfo.Node.Tag) { Sequence = _map.GetNextSequence((TaskBase.TaskTypes)_treeListHitInfo.Node.Tag) }, true);
            taskBaseWindow.Text = "Task: Send Email";
            RoutineHelper.CentreWindowsForm(taskBaseWindow, this);
            taskBaseWindow.ShowDialog();
            taskBaseWindow.Dispose();
            SetupTreeView();
        }

        private void barButtonItemSqlValidation_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Opens a blank TaskSqlValidation for the clicked task type and refreshes the tree
            // afterwards.
            if (_treeListHitInfo.Node.Tag == null) return;
            var taskBaseWindow = new FormTaskBase(_map, (TaskBase.TaskTypes)_treeListHitInfo.Node.Tag);
            taskBaseWindow.ShowSqlValidationForm(new TaskSqlValidation(_map, (TaskBase.TaskTypes)_treeListHitInfo.Node.Tag), true);
            taskBaseWindow.Text = "Task: Sql Validation";
            RoutineHelper.CentreWindowsForm(taskBaseWindow, this);
            taskBaseWindow.ShowDialog();
            taskBaseWindow.Dispose();
            SetupTreeView();
        }


        /// <summary>
        ///   Opens logging window.
        /// </summary>
        /// <param name="sender"> </param>
        /// <param name="e"> </param>
        private void btnDebug_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The log window is opened modelessly with Show, so the setup form stays usable. It
            // opens only for a map that passes Required().
            if (_map.Required())
            {
                FormViewLog frm = new FormViewLog(_map);
                RoutineHelper.CentreWindowsForm(frm, this);
                frm.Show();
            }
            else
            {
                MessageHelper.Show(MapMessages.SAVE_NEW, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void barButtonItemEnable_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Enables tasks at three depths. A root node (_mapNode, _docNode or _postNode) walks
            // its task-type children and then their task nodes; a task-type node walks its own
            // children; a task node enables just itself. Clicking _docNode with two type nodes of
            // three tasks each enables and saves six tasks.
            if ((_treeListHitInfo.Node == _mapNode) || (_treeListHitInfo.Node == _docNode) || (_treeListHitInfo.Node == _postNode))
            {
                foreach (TreeListNode taskTypeNode in _treeListHitInfo.Node.Nodes)
                {
                    foreach (TreeListNode taskNode in taskTypeNode.Nodes)
                    {
                        // Each task is saved as soon as it is enabled, so earlier tasks stay saved
                        // even if a later Save throws.
                        if (taskNode.Tag is TaskBase)
                        {
                            ((TaskBase)taskNode.Tag).Enable = true;
                            ((TaskBase)taskNode.Tag).Save();
                        }
                    }
                }
            }
            else if (_treeListHitInfo.Node.Tag is TaskBase.TaskTypes)
            {
                // Only children tagged with a TaskBase are changed, so any other child nodes are
                // skipped.
                foreach (TreeListNode taskNode in _treeListHitInfo.Node.Nodes)
                {
                    if (taskNode.Tag is TaskBase)
                    {
                        ((TaskBase)taskNode.Tag).Enable = true;
                        ((TaskBase)taskNode.Tag).Save();
                    }
                }
            }
            else if (_treeListHitInfo.Node.Tag is TaskBase)
            {
                ((TaskBase)_treeListHitInfo.Node.Tag).Enable = true;
                ((TaskBase)_treeListHitInfo.Node.Tag).Save();
            }

            // The tree is rebuilt from the saved tasks so the enabled state is shown.
            SetupTreeView();
        }

        #endregion
    }
}
