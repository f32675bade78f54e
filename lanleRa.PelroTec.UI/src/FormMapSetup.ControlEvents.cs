/*
 * Sets up one import map in a window: the map ID is entered, the map is loaded once, and the
 * description, key fields, line order, tasks and embedded option and variable pages are then
 * edited against the shared `_map` object. `LoadMap` makes the ID box read-only and clears
 * `_restartingWindow`, and the ID handlers then clear `_formLoading`, so later edits count as
 * unsaved changes. Tab changes build embedded child forms on demand and send the user back to the
 * first tab until an ID exists. Scheduling checks the map, saves it, scans its scripts for
 * message-box calls and then opens the scheduler.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraNavBar;
using DevExpress.XtraTab;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.UI
{
    public partial class FormMapSetup : PelroTecXtraForm
    {
        #region Form Events

        private void btnSchedule_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The scheduler-server checks only inform the user; the method goes on to the
            // schedulability test whether or not any server exists or is active.
            var schedulers = EntityBase.GetList<ScheduleServer>();
            if (schedulers.Count == 0)
            {
                MessageHelper.Show(MessageIds.ServiceRequiredToSchedule, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else if (schedulers.Where(s => s.ServerActive).Count() == 0)
            {
                MessageHelper.Show(MessageIds.NoActiveService, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            // Gate order matters: schedulability is tested first (message 053), then required
            // fields (message 026), then the save must succeed before anything is scanned or the
            // scheduler opens.
            if (_map.IsSchedulable())
            {
                if (_map.Required())
                {
                    if (_map.Save(false))
                    {
                        // `stringWarning` records whether anything matched, and `stringBuilder`
                        // collects a comma-separated list of the matching places. For example, a
                        // matched destination plus script task "Cleanup" gives "Map destination
                        // definition, Script task (Cleanup)". Each append adds the leading ", "
                        // only when the builder already holds text.
                        var stringWarning = false;
                        var stringBuilder = new StringBuilder();

                        // Matching lower-cases the text and looks for either substring, so
                        // "MessageBox.Show" or "MsgBox" anywhere, even inside a longer identifier,
                        // counts as a hit.
                        if (_map.DestinationDefinition.ToLower().Contains("messagebox") || _map.DestinationDefinition.ToLower().Contains("msgbox"))
                        {
                            stringWarning = true;
                            stringBuilder.Append(stringBuilder.Length == 0 ? string.Format("Map destination definition") : string.Format(", Map destination definition"));
                        }

                        // Only script tasks are scanned; other task kinds carry no `Code` here.
                        foreach (var task in _map.Tasks)
                        {
                            if (task is TaskScript)
                            {
                                var scriptTask = (TaskScript)task;
                                if (scriptTask.Code.ToLower().Contains("messagebox") || scriptTask.Code.ToLower().Contains("msgbox"))
                                {
                                    stringWarning = true;
                                    stringBuilder.Append(stringBuilder.Length == 0 ? string.Format("Script task ({0})", task.TaskName) : string.Format(", Script task ({0})", task.TaskName));
                                }
                            }
                        }

                        foreach (var line in _map.Lines)
                        {
                            // Unmapped lines are skipped entirely, so neither their restriction
                            // nor their calculation columns can raise the warning.
                            if (line.Mapped)
                            {
                                if (line.RestrictionString.ToLower().Contains("messagebox") || line.RestrictionString.ToLower().Contains("msgbox"))
                                {
                                    stringWarning = true;
                                    stringBuilder.Append(stringBuilder.Length == 0 ? string.Format("Line restriction ({0})", line.Description) : string.Format(", Line restriction ({0})", line.Description));
                                }

                                foreach (var parameter in line.Parameters)
                                {
                                    // Only parameters whose column is a calculation column have
                                    // code to scan; other column kinds are passed over.
                                    if (parameter.ColumnSetting.Column is CalculationColumn)
                                    {
                                        var calculationColumn = (CalculationColumn)parameter.ColumnSetting.Column;
                                        if (calculationColumn.Code.ToLower().Contains("messagebox") || calculationColumn.Code.ToLower().Contains("msgbox"))
                                        {
                                            stringWarning = true;
                                            stringBuilder.Append(stringBuilder.Length == 0 ? string.Format("Calculation column ({0})", calculationColumn.Name) : string.Format(", Calculation column ({0})", calculationColumn.Name));
                                        }
                                    }
                                }
                            }
                        }

                        if (stringWarning)
                        {
                            // The warning lists every match found, but scheduling still proceeds
                            // after it is dismissed.
                            MessageHelper.Show(MessageIds.ScheduledMapsRunInBackground, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, stringBuilder.ToString());
                        }

                        // The scheduler is opened by map ID as a modal dialog and disposed once it
                        // closes.
                        var form = new FormScheduler(_map.Id);
                        RoutineHelper.CentreWindowsForm(form, this);
                        form.ShowDialog();
                        form.Dispose();
                    }
                }
                else
                {
                    MessageHelper.Show(MessageIds.RequiredFields, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            else
            {
                MessageHelper.Show(MessageIds.DataSourceCannotBeScheduled, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void btnTasks_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Tasks can be edited only once the map's required fields are filled in; otherwise
            // message 026 is shown.
            if (_map.Required())
            {
                var form = new FormMapTasks(_map);
                RoutineHelper.CentreWindowsForm(form, this);
                form.ShowDialog();
                form.Dispose();

                // The old task grid is rebound only when it is the visible page; the other pages
                // rebuild their contents when they are next selected.
                if (xtraTabControl1.SelectedTabPage == tabTasksOld)
                {
                    // Setting the source to null before reassigning the same `Tasks` list forces
                    // the grid to reload rows the dialog may have added or removed.
                    gridTasks.DataSource = null;
                    gridTasks.DataSource = _map.Tasks;
                }
            }
            else
            {
                MessageHelper.Show(MessageIds.RequiredFields, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }


        private void btnTop_Click(object sender, EventArgs e)
        {
            // Nothing moves without a selection, and a row already at data-source index 0 cannot
            // go higher.
            if (dgvNodes.SelectedRowsCount == 0)
            {
                return;
            }
            if (dgvNodes.GetFocusedDataSourceRowIndex() == 0)
            {
                return;
            }
            // Moves the focused line up one place at a time to the top, so the lines before it
            // each move down by one. A line that cannot move stops it.
            var index = dgvNodes.GetFocusedDataSourceRowIndex();
            while (index > 0 && MoveLine(index, index - 1, index - 1))
            {
                index--;
            }
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            if (dgvNodes.SelectedRowsCount == 0)
            {
                return;
            }
            if (dgvNodes.GetFocusedDataSourceRowIndex() == 0)
            {
                return;
            }
            // The focused index minus one is passed for both remaining arguments; for a focused
            // row at index 3 the call is `MoveLine(3, 2, 2)`.
            MoveLine(dgvNodes.GetFocusedDataSourceRowIndex(), dgvNodes.GetFocusedDataSourceRowIndex() - 1, dgvNodes.GetFocusedDataSourceRowIndex() - 1);
        }

        private void btnViewLog_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (_map.Required())
            {
                // The log window opens modeless with the map's ID and description and is not
                // disposed here, so it can stay open alongside this form.
                var form = new FormViewTrace(_map.Id, _map.MapDescription);
                RoutineHelper.CentreWindowsForm(form, this);
                form.Show();
            }
            else
            {
                MessageHelper.Show(MessageIds.RequiredFields, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void dgvNodes_DoubleClick(object sender, EventArgs e)
        {
            OpenNodeWindow();
        }

        /// <summary>
        /// Cells are given a fresh text editor whose `NullText` holds a readable label, so the grid
        /// displays a name in place of the task object or enum value.
        /// </summary>
        private void dgvTasks_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            var task = dgvTasks.GetRow(e.RowHandle) as TaskBase;
            if (task != null)
            {
                if (e.Column.Name == "TaskType")
                {
                    var repositoryItemTextEdit = new RepositoryItemTextEdit();
                    // An IO task shows the name of its `Operation` value; task classes not listed
                    // below get an editor with no label and show blank.
                    if (task is TaskIo)
                    {
                        var taskIo = task as TaskIo;
                        repositoryItemTextEdit.NullText = taskIo.Operation.ToString();
                    }
                    else if (task is TaskRunFile)
                    {
                        repositoryItemTextEdit.NullText = "Run File";
                    }
                    else if (task is TaskRunMap)
                    {
                        repositoryItemTextEdit.NullText = "Run Map";
                    }
                    else if (task is TaskScript)
                    {
                        repositoryItemTextEdit.NullText = "Run Script";
                    }
                    else if (task is TaskSendMail)
                    {
                        repositoryItemTextEdit.NullText = "Send Email";
                    }
                    else if (task is TaskSqlCommand)
                    {
                        repositoryItemTextEdit.NullText = "SQL Command";
                    }
                    else if (task is TaskSqlValidation)
                    {
                        repositoryItemTextEdit.NullText = "SQL Validation";
                    }
                    e.RepositoryItem = repositoryItemTextEdit;
                }
                // The second column labels when the task runs, from its `TaskType`; any value not
                // listed leaves the cell blank.
                if (e.Column.Name == "MapTaskType")
                {
                    var repositoryItemTextEdit = new RepositoryItemTextEdit();
                    if (task.TaskType == TaskBase.TaskTypes.DocumentPostFailure)
                    {
                        repositoryItemTextEdit.NullText = "Document Post Fail";
                    }
                    else if (task.TaskType == TaskBase.TaskTypes.DocumentPostSuccess)
                    {
                        repositoryItemTextEdit.NullText = "Document Post Success";
                    }
                    else if (task.TaskType == TaskBase.TaskTypes.DocumentPre)
                    {
                        repositoryItemTextEdit.NullText = "Document Pre";
                    }
                    else if (task.TaskType == TaskBase.TaskTypes.MapDataCheck)
                    {
                        repositoryItemTextEdit.NullText = "Map Data Check";
                    }
                    else if (task.TaskType == TaskBase.TaskTypes.MapPostFailure)
                    {
                        repositoryItemTextEdit.NullText = "Map Post Fail";
                    }
                    else if (task.TaskType == TaskBase.TaskTypes.MapPostSuccess)
                    {
                        repositoryItemTextEdit.NullText = "Map Post Success";
                    }
                    else if (task.TaskType == TaskBase.TaskTypes.MapPre)
                    {
                        repositoryItemTextEdit.NullText = "Map Pre";
                    }
                    e.RepositoryItem = repositoryItemTextEdit;
                }
            }
        }

        private void dgvTasks_MouseDown(object sender, MouseEventArgs e)
        {
            // Single clicks are ignored, so only a double click (a `Clicks` count of 2 or more)
            // opens a task.
            if (e.Clicks < 2)
            {
                return;
            }

            var hi = (sender as GridView).CalcHitInfo(e.Location);

            // Only hits on a row cell open the editor; headers, empty space and indicators are
            // ignored.
            if (hi.HitTest == GridHitTest.RowCell)
            {
                var task = dgvTasks.GetRow(hi.RowHandle) as TaskBase;
                // The dialog edits the task under the cursor in place; the grid is then rebound
                // through null so edits and deletions show.
                var form = new FormMapTasks(_map, task);
                RoutineHelper.CentreWindowsForm(form, this);
                form.ShowDialog();
                form.Dispose();

                gridTasks.DataSource = null;
                gridTasks.DataSource = _map.Tasks;
            }
        }

        private void listBoxKeys_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void linkLabelAvailable_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            _showUnMapped = !_showUnMapped;
            HandleShowChange();
        }

        private void navBarControl1_MouseDown(object sender, MouseEventArgs e)
        {
            // Left clicks on a group caption toggle expansion, but clicks on the group's own
            // button are excluded so the control's normal handling still applies there.
            if (e.Button == MouseButtons.Left)
            {
                var hittest = (sender as NavBarControl).CalcHitInfo(new Point(e.X, e.Y));
                if (hittest.InGroupCaption && !hittest.InGroupButton)
                {
                    hittest.Group.Expanded = !hittest.Group.Expanded;
                }
            }
        }

        private void nbgDataSource_CalcGroupClientHeight(object sender, NavBarCalcGroupClientHeightEventArgs e)
        {
            // Group height is a fixed base plus `_dataSourceFormHeight`, so the panel grows with
            // the form it hosts.
            e.Height = 203 + _dataSourceFormHeight;
        }

        private void nbgDestination_CalcGroupClientHeight(object sender, NavBarCalcGroupClientHeightEventArgs e)
        {
            // Same pattern as the data-source group, using `_destinationFormHeight`.
            e.Height = 466 + _destinationFormHeight;
        }

        private void txtKeyTemp_TextChanged(object sender, EventArgs e)
        {
            // Clearing the box below raises this event again; the empty check ends that second
            // call at once.
            if (string.IsNullOrEmpty(txtKeyTemp.Text))
            {
                return;
            }
            // Comparison trims both sides, so " KEY" and "KEY" count as duplicates; a duplicate is
            // just cleared without being added.
            foreach (var item in listBoxKeys.Items)
            {
                if (item.ToString().Trim() == txtKeyTemp.Text.Trim())
                {
                    txtKeyTemp.Text = string.Empty;
                    return;
                }
            }
            if (txtKeyTemp.Text != string.Empty)
            {
                // Each non-duplicate entry is added via `AddKeyField` immediately and the box is
                // cleared so it is ready for the next key.
                AddKeyField(txtKeyTemp.Text);
                txtKeyTemp.Text = string.Empty;
            }
        }

        private void txtMapDescription_TextChanged(object sender, EventArgs e)
        {
            // The description is copied into `_map` on every change. It is marked as unsaved only
            // after loading has finished, so filling the box during load does not count as an
            // edit.
            if (txtMapDescription.Text != _map.MapDescription)
            {
                _map.MapDescription = txtMapDescription.Text;
                if (!_formLoading)
                {
                    _safeClose = false;
                }
            }
        }

        private void txtMapID_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            MapLookup();
        }

        private void txtMapID_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Symbols (such as '+'), spaces and apostrophes are rejected outright.
            if (char.IsSymbol(e.KeyChar) || e.KeyChar == ' ' || e.KeyChar == '\'')
            {
                e.Handled = true;
            }
            else
            {
                // Punctuation is also rejected except underscore, so "MAP_01" can be typed but '-'
                // or '.' cannot; control keys such as backspace still pass.
                if (char.IsPunctuation(e.KeyChar) && e.KeyChar != '_')
                {
                    e.Handled = true;
                }
            }
        }

        private void txtMapID_KeyUp(object sender, KeyEventArgs e)
        {
            // Ctrl+L opens the lookup, while Enter loads the typed map.
            if (e.Control && e.KeyCode == Keys.L)
            {
                MapLookup();
            }
            if (e.KeyCode == Keys.Return)
            {
                // `_formLoading` is cleared only after `LoadMap` returns, so changes made while
                // the map loads do not mark it unsaved.
                LoadMap(_restartingWindow);
                _formLoading = false;
            }
        }

        private void txtMapID_Leave(object sender, EventArgs e)
        {
            // Leaving the box also loads, but after Enter the ID box is already read-only, so
            // `LoadMap` returns early and the map loads only once.
            LoadMap(_restartingWindow);
            _formLoading = false;
        }

        private void txtMapID_TextChanged(object sender, EventArgs e)
        {
        }

        #endregion

        #region Helper Methods

        private void LoadMap(bool restartingWindow)
        {
            // An empty ID is refused unless the window is restarting: focus goes back to the box,
            // the note button stays hidden and message 176 is shown.
            if (txtMapID.Text == string.Empty && !restartingWindow)
            {
                txtMapID.Focus();
                btnNote.Visible = !string.IsNullOrEmpty(txtMapID.Text);
                MessageHelper.Show(MessageIds.MapIdRequired, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // The read-only flag doubles as a "map already loaded" marker, stopping a second load
            // for the same ID.
            if (txtMapID.Properties.ReadOnly)
            {
                btnNote.Visible = true;
                return;
            }
            txtMapID.Properties.ReadOnly = true;
            btnNote.Visible = true;
            if (!string.IsNullOrEmpty(txtMapID.Text))
            {
                // IDs are stored upper-case, so "abc" and "ABC" refer to the same map.
                txtMapID.Text = txtMapID.Text.ToUpper();
            }
            // `DisplayExisting` runs only when `_fromMaps` is false.
            if (!_fromMaps)
            {
                DisplayExisting();
            }
            _restartingWindow = false;
        }

        private void xtraTabControl1_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            // Until a map ID is entered, every other tab bounces back to `tabSourceDestination`;
            // that reassignment raises this event again, which then takes the else branch.
            if (string.IsNullOrEmpty(txtMapID.Text) && e.Page != tabSourceDestination)
            {
                xtraTabControl1.SelectedTabPage = tabSourceDestination;
            }
            else
            {
                // Pages are filled only once the map has an ID.
                if (string.IsNullOrEmpty(_map.Id))
                {
                    return;
                }
                var name = e.Page.Name;
                switch (name)
                {
                    case "tabOptions":
                        // The options form is built only on the first visit while `_optionsActive`
                        // is false, so later visits keep the same instance and its state.
                        if (!_optionsActive)
                        {
                            // When `Setup` reports a form of that type open, the previous instance
                            // is taken out of the panel before a new one is added.
                            if (Setup.IsFormAlreadyOpen(typeof(FormMapSetupOptions)))
                            {
                                pnlOptions.Controls.Remove(_mapSetupOptionsForm);
                            }
                            _mapSetupOptionsForm = new FormMapSetupOptions(_map);
                            // A form must have `TopLevel` false before it can be added to another
                            // control's `Controls`; WinForms refuses to add top-level forms.
                            _mapSetupOptionsForm.TopLevel = false;
                            pnlOptions.Controls.Add(_mapSetupOptionsForm);
                            _mapSetupOptionsForm.Invalidate();
                            _mapSetupOptionsForm.Refresh();
                            _mapSetupOptionsForm.Show();
                            _optionsActive = true;
                        }
                        break;
                    case "tabTasksOld":
                        // An empty or missing task list clears the grid instead of setting it up.
                        if (_map == null || _map.Tasks == null || _map.Tasks.Count == 0)
                        {
                            gridTasks.DataSource = null;
                        }
                        else
                        {
                            SetupTaskGrid();
                            gridTasks.DataSource = _map.Tasks;
                        }
                        break;
                    case "tabTasks":
                        // The tree is rebuilt and fully expanded on every visit to this tab.
                        SetupTreeView();
                        TreeListTasks.ExpandAll();
                        break;
                    case "tabGlobalVariables":
                        // Unlike options, the global-variable form is rebuilt on every visit, so
                        // it always reflects the current `_map`.
                        if (Setup.IsFormAlreadyOpen(typeof(FormMapTasksGlobalVariables)))
                        {
                            panelGlobalVariables.Controls.Remove(_globalVariableForm);
                            if (_globalVariableForm != null)
                            {
                                _globalVariableForm.Dispose();
                            }
                        }
                        _globalVariableForm = new FormMapTasksGlobalVariables(_map);
                        _globalVariableForm.TopLevel = false;
                        // It is sized to the panel and anchored on all four sides so it resizes
                        // with the panel.
                        _globalVariableForm.Width = panelGlobalVariables.Width;
                        _globalVariableForm.Height = panelGlobalVariables.Height;
                        _globalVariableForm.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top);
                        panelGlobalVariables.Controls.Add(_globalVariableForm);
                        _globalVariableForm.Invalidate();
                        _globalVariableForm.Refresh();
                        _globalVariableForm.Show();
                        break;
                }
            }
        }

        private void DeleteNotes(string mapId)
        {
            // The ID is placed inside a quoted query literal with each single quote doubled, so
            // "O'NEIL" becomes "O''NEIL" and stays inside the quotes; a null ID is queried as an
            // empty string.
            var notes = EntityBase.GetByQuery<MapNotes>(string.Format("from MapNotes where MapId = '{0}'", (mapId ?? string.Empty).Replace("'", "''")));
            // The results are copied with `ToList` before the loop, so deleting notes does not
            // change the sequence being iterated.
            foreach (var note in notes.ToList())
            {
                note.Delete();
            }
        }

        #endregion
    }
}
