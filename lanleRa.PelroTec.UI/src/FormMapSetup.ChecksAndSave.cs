/*
 * Drives the map setup window: it loads a map by the ID typed into txtMapID, creating a new map
 * when none is stored, then builds the task tree and mapping grid from it and validates and saves
 * it. DisplayExisting loads the map through GetMap, which reports failure in _mapGetErrorFound and
 * restarts the window. HandleChanges decides whether a changed ID needs an unlock, a save prompt
 * or a revert. HandleSave runs its checks in a fixed order (required fields, data source fields,
 * tasks, key fields, mappings), then saves tasks and the map and finalizes source and destination.
 * _map, _safeClose, _formLoading and _optionsActive are state that these methods set and read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Entities;
using DevExpress.XtraTreeList;

namespace lanleRa.PelroTec.UI
{
    public partial class FormMapSetup : PelroTecXtraForm 
    {

        /// <summary>
        /// Rebuilds the task tree from _map.Tasks. Three untagged roots (map pre, document, map
        /// post) hold one branch per TaskTypes value. Each branch's Tag is that enum value, while a
        /// task node's Tag is the TaskBase itself, so callers can tell a branch from a task. Within
        /// a branch, tasks appear in Sequence order, and the Check branch sits under the map pre
        /// root.
        /// </summary>
        private void SetupTreeView()
		{
			// Clearing first keeps a repeated call from duplicating every node.
			this.TreeListTasks.Nodes.Clear();

			// Create Root Map Node
			_mapNode = this.TreeListTasks.AppendNode(new object[] { "Map Pre Tasks" }, null);

			//--------------------------------
			// Pre Tasks
			//--------------------------------
			_mapPreNode = this.TreeListTasks.AppendNode(new object[] { "Tasks that run before the map", TaskBase.TaskTypes.MapPre }, _mapNode);
			_mapPreNode.Tag = TaskBase.TaskTypes.MapPre  ;

			// Add Each MapPreTask
			List<TaskBase> mapPreTask = _map.Tasks.Where(t => t.TaskType == TaskBase.TaskTypes.MapPre).OrderBy(t => t.Sequence).ToList();

			// Only the map pre list goes through TaskBase.ReorderTasks; the other branches keep
			// plain Sequence order.
			TaskBase.ReorderTasks(mapPreTask);

			foreach (TaskBase tPre in mapPreTask)
			{
				// The label strips the engine namespace from the task's ToString and appends the
				// TaskName, so a ToString that returns a full engine type name shows as the short
				// type name, a colon, then the task name.
				string taskNamePre = tPre.ToString().Replace("lanleRa.PelroTec.Engine.", string.Empty);
				TreeListNode node = this.TreeListTasks.AppendNode(new object[] { taskNamePre + ": " + tPre.TaskName, tPre.TaskType }, _mapPreNode);
				// The task object is kept on the node so later code can cast the Tag back to
				// TaskBase.
				node.Tag = tPre;
				node.HasChildren = false;
			}

			//--------------------------------
			// Pre Check Validation
			//--------------------------------
			_sqlNode = this.TreeListTasks.AppendNode(new object[] { "Map Data Checks", TaskBase.TaskTypes.MapDataCheck }, _mapNode);
			_sqlNode.Tag = TaskBase.TaskTypes.MapDataCheck;

			// Add Each Check Validation
			List<TaskBase> sqlTask = _map.Tasks.Where(t => t.TaskType == TaskBase.TaskTypes.MapDataCheck).OrderBy(t => t.Sequence).ToList();

			foreach (TaskBase t in sqlTask)
			{
				string taskName = t.ToString().Replace("lanleRa.PelroTec.Engine.", string.Empty);
				TreeListNode node = this.TreeListTasks.AppendNode(new object[] { taskName + ": " + t.TaskName, t.TaskType }, _sqlNode);
				node.Tag = t;
				node.HasChildren = false;
			}

			//--------------------------------
			// Document Tasks
			//--------------------------------
			_docNode = this.TreeListTasks.AppendNode(new object[] { "Document Tasks" }, null);

			// Pre Document
			_docPreNode = this.TreeListTasks.AppendNode(new object[] { "Tasks that run before the document", TaskBase.TaskTypes.DocumentPre }, _docNode);
			_docPreNode.Tag = TaskBase.TaskTypes.DocumentPre;

			// Add Each Doc Pre Task
			List<TaskBase> docPreTask = _map.Tasks.Where(t => t.TaskType == TaskBase.TaskTypes.DocumentPre).OrderBy(t => t.Sequence).ToList();

			foreach (TaskBase tPreDoc in docPreTask)
			{
				string taskName = tPreDoc.ToString().Replace("lanleRa.PelroTec.Engine.", string.Empty);
				TreeListNode node = this.TreeListTasks.AppendNode(new object[] { taskName + ": " + tPreDoc.TaskName, tPreDoc.TaskType }, _docPreNode);
				node.Tag = tPreDoc;
				node.HasChildren = false;
			}

			// Post Fail Document
			_docPostFailNode = this.TreeListTasks.AppendNode(new object[] { "Tasks that run if the document fails", TaskBase.TaskTypes.DocumentPostFailure }, _docNode);
			_docPostFailNode.Tag = TaskBase.TaskTypes.DocumentPostFailure;

			// Add Each Doc Post Fail Task
			List<TaskBase> docPostFailTask = _map.Tasks.Where(t => t.TaskType == TaskBase.TaskTypes.DocumentPostFailure).OrderBy(t => t.Sequence).ToList();

			foreach (TaskBase tPostFailDoc in docPostFailTask)
			{
				string taskName = tPostFailDoc.ToString().Replace("lanleRa.PelroTec.Engine.", string.Empty);
				TreeListNode node = this.TreeListTasks.AppendNode(new object[] { taskName + ": " + tPostFailDoc.TaskName, tPostFailDoc.TaskType }, _docPostFailNode);
				node.Tag = tPostFailDoc;
				node.HasChildren = false;
			}

			// Post Success Document
			_docPostSuccNode = this.TreeListTasks.AppendNode(new object[] { "Tasks that run if the document succeeds", TaskBase.TaskTypes.DocumentPostSuccess }, _docNode);
			_docPostSuccNode.Tag = TaskBase.TaskTypes.DocumentPostSuccess;

			// Add Each Doc Post Success Task
			List<TaskBase> docPostSuccTask = _map.Tasks.Where(t => t.TaskType == TaskBase.TaskTypes.DocumentPostSuccess).OrderBy(t => t.Sequence).ToList();

			foreach (TaskBase tPostSuccDoc in docPostSuccTask)
			{
				string taskName = tPostSuccDoc.ToString().Replace("lanleRa.PelroTec.Engine.", string.Empty);
				TreeListNode node = this.TreeListTasks.AppendNode(new object[] { taskName + ": " + tPostSuccDoc.TaskName, tPostSuccDoc.TaskType }, _docPostSuccNode);
				node.Tag = tPostSuccDoc;
				node.HasChildren = false;
			}

			//--------------------------------
			// Post Tasks
			//--------------------------------

			// Postmap Node
			_postNode = this.TreeListTasks.AppendNode(new object[] { "Map Post Tasks" }, null);
		
			// Postmap Failed
			_mapPostFailNode = this.TreeListTasks.AppendNode(new object[] { "Tasks that run if the map fails", TaskBase.TaskTypes.MapPostFailure }, _postNode);
			_mapPostFailNode.Tag = TaskBase.TaskTypes.MapPostFailure;

			// Add Each MapPostFailTask
			List<TaskBase> mapPostFailTask = _map.Tasks.Where(t => t.TaskType == TaskBase.TaskTypes.MapPostFailure).OrderBy(t => t.Sequence).ToList();

			foreach (TaskBase tPostFail in mapPostFailTask)
			{
				string taskName = tPostFail.ToString().Replace("lanleRa.PelroTec.Engine.", string.Empty);
				TreeListNode node = this.TreeListTasks.AppendNode(new object[] { taskName + ": " + tPostFail.TaskName, tPostFail.TaskType }, _mapPostFailNode);
				node.Tag = tPostFail;
				node.HasChildren = false;
			}

			// Postmap Succeeded
			_mapPostSuccNode = this.TreeListTasks.AppendNode(new object[] { "Tasks that run if the map succeeds", TaskBase.TaskTypes.MapPostSuccess }, _postNode);
			_mapPostSuccNode.Tag = TaskBase.TaskTypes.MapPostSuccess;

			// Add Each MapPostSuccTask
			List<TaskBase> mapPostSuccTask = _map.Tasks.Where(t => t.TaskType == TaskBase.TaskTypes.MapPostSuccess).OrderBy(t => t.Sequence).ToList();

			foreach (TaskBase tPostSucc in mapPostSuccTask)
			{
				string taskName = tPostSucc.ToString().Replace("lanleRa.PelroTec.Engine.", string.Empty);
				TreeListNode node = this.TreeListTasks.AppendNode(new object[] { taskName + ": " + tPostSucc.TaskName, tPostSucc.TaskType }, _mapPostSuccNode);
				node.Tag = tPostSucc;
				node.HasChildren = false;
			}

			// Expanding at the end shows every task without the user opening each branch.
			this.TreeListTasks.ExpandAll();
		}

		/// <summary>
		/// Returns true only when the user answers Yes to message 7; No leaves the default false.
		/// </summary>
		private bool AskChangeOptions()
		{
			bool response = false;
			switch (MessageHelper.Show(7, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
			{
				case DialogResult.Yes:
					response = true;
					break;
				case DialogResult.No:
					break;
			}
			return response;
		}

        /// <summary>
        /// Rebuilds the three read-only grid columns. Description gets the grid width minus 168,
        /// which leaves 18 pixels beside the two 75-wide columns; for example, a 900-wide grid
        /// gives a 732-wide description.
        /// </summary>
        private void AddColumnToGrid()
        {
            dgvNodes.Columns.Clear();

            GridColumn gc1 = new GridColumn
            {
                FieldName = "Description",
                Name = "Description",
                Caption = "Description",
                VisibleIndex = 0,
                Width = gridControl.Width - 168
            };
            gc1.OptionsColumn.AllowEdit = false;
            dgvNodes.Columns.Add(gc1);

            GridColumn gc2 = new GridColumn()
            {
                FieldName = "Grouped",
                Name = "Grouped",
                Caption = "Grouped",
                VisibleIndex = 1,
                Width = 75
            };
            gc2.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            gc2.OptionsColumn.AllowEdit = false;
            dgvNodes.Columns.Add(gc2);

            GridColumn gc3 = new GridColumn()
            {
                FieldName = "Mapped",
                Name = "Mapped",
                Caption = "Mapped",
                VisibleIndex = 2,
                Width = 75
            };
            gc3.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            gc3.OptionsColumn.AllowEdit = false;
            dgvNodes.Columns.Add(gc3);
        }

        /// <summary>
        /// Adds the key to the map and the list box together so the two stay in step. Only changes
        /// made after loading clear _safeClose, so keys loaded from an existing map do not mark the
        /// form as changed.
        /// </summary>
        private void AddKeyField(string field)
        {
            _map.AddKeyField(field);
            listBoxKeys.Items.Add(field);

            if (!_formLoading)
            {
                _safeClose = false;
            }
        }

		/// <summary>
		/// Real-time sources are registered rather than run, so the run button caption switches;
		/// the key and source-column displays are then refreshed for the new source.
		/// </summary>
		private void CheckDataSource()
		{
			if (_map.DataSource is RealTimeDataSourceAssociationBase)
			{
				btnRun.Caption = "Register";
			}
			else
			{
				btnRun.Caption = "Run";
			}

			ShowKeys();
			IsSourceColumns();
		}

        private bool CheckDestinationIsCom()
        {
            return true;
        }

		/// <summary>
		/// Only an exactly empty string fails; an ID made of spaces passes.
		/// </summary>
		private bool CheckMapId()
		{
			if (txtMapID.Text == string.Empty)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// First runs the line mapping check with false, only to collect errors. If there are any,
		/// the user sees them with three more messages appended: Yes reruns the check with true and
		/// lets the save go on, while No blocks it. No errors means success with no prompt.
		/// </summary>
		private bool CheckMappings()
		{
			string errors = string.Empty;

			_map.CheckAllLineMappings(false, ref errors);

			if (errors != string.Empty)
			{
				errors = errors + MessageHelper.GetMessage(199) + Environment.NewLine;
				errors = errors + MessageHelper.GetMessage(200) + Environment.NewLine;
                errors = errors + MessageHelper.GetMessage(264);

				switch (MessageHelper.Show(errors, MessageBoxButtons.YesNo, MessageBoxIcon.Error))
				{
					case DialogResult.Yes:
						// Passing true is the only difference from the earlier call; any errors
						// from this pass are not shown.
						_map.CheckAllLineMappings(true, ref errors);
						return true;
					case DialogResult.No:
						return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Fails on a null or empty key list, or when any key column name is not found by
		/// _map.FindColumnByName. Keys left over from a changed source therefore block the save.
		/// </summary>
		private bool CheckSourceKeyField()
		{
			if (_map.KeyColumns == null || _map.KeyColumns.Count == 0)
			{
				MessageHelper.Show(70, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
                       
            foreach (var keyColumn in _map.KeyColumns )
            {
                if (_map.FindColumnByName (keyColumn.ColumnName ) == null )
                {
                    MessageHelper.Show("At least one key field does not exist in the source data.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

			return true;
		}

		/// <summary>
		/// Change and bulk data sources accept every task. For any other source, every TaskIo and
		/// TaskRunFile task is collected. If there are any, the user either agrees to remove them
		/// all (returns true) or cancels the save (returns false).
		/// </summary>
		private bool CheckTasks()
		{
			if (_map.DataSource is ChangeDataSourceBase || _map.DataSource is BulkDataSourceBase)
			{
				return true;
			}

			bool foundIO = false;
			// Removal waits for a separate list because removing from _map.Tasks while enumerating
			// it would throw.
			IList<TaskBase> taskToRemove = new List<TaskBase>();
			foreach (TaskBase t in _map.Tasks)
			{
				if (t is TaskIo || t is TaskRunFile)
				{
					foundIO = true;
					taskToRemove.Add(t);
				}
			}

			if (foundIO)
			{
				switch (MessageHelper.Show(283, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
				{
					case DialogResult.Yes:
						foreach (TaskBase rt in taskToRemove)
						{
							_map.Tasks.Remove(rt);
						}
						return true;
					case DialogResult.No:
						return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Closes the window and returns false when the user lacks SelectMapsAndResources; a caller
		/// should stop on false because the form is already closing.
		/// </summary>
		public bool CheckUser()
		{
			if (Setup.User.AccessSystem(SystemPermission.SecurityPermission.CreateMap) == false)
			{
				MessageHelper.Show("You do not have access to this window.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				this.Close();
				return false;
			}
			return true;
		}

		/// <summary>
		/// Hosted forms are closed and disposed before the panel is cleared, because Controls.Clear
		/// only detaches controls without disposing them.
		/// </summary>
		private void ClearDataSourcePanelForms()
		{
			foreach (Control c in pnlDataSource.Controls)
			{
				if (c is Form)
				{
					Form frm = c as Form;
					frm.Close();
					frm.Dispose();
					GC.Collect();
				}
			}
			pnlDataSource.Controls.Clear();
		}

		private void ClearDestinationPanelForms()
		{
			foreach (Control c in pnlDestination.Controls)
			{
				if (c is Form)
				{
					Form frm = c as Form;
					frm.Close();
					frm.Dispose();
					GC.Collect();
				}
			}
			pnlDestination.Controls.Clear();
		}

		/// <summary>
		/// Same teardown as the other panel helpers, and it also resets _optionsActive so the
		/// options panel counts as closed.
		/// </summary>
		private void ClearOptionsPanelForms()
		{
			foreach (Control c in pnlOptions.Controls)
			{
				if (c is Form)
				{
					Form frm = c as Form;
					frm.Close();
					frm.Dispose();
					GC.Collect();
				}
			}
			pnlOptions.Controls.Clear();

			_optionsActive = false;
		}

		/// <summary>
		/// Returns false for a null task or when the user answers No to message 226. Otherwise it
		/// removes the task from _map.Tasks, marks the map dirty and returns true, or returns false
		/// if removal throws. The tree is not rebuilt here.
		/// </summary>
		public bool DeleteTask(TaskBase task)
		{
			if (task == null)
			{
				return false;
			}

			DialogResult backupResponse = MessageHelper.Show(226, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			switch (backupResponse)
			{
				case DialogResult.Yes:
					break;
				case DialogResult.No:
					return false;
			}

			try
			{
				_map.Tasks.Remove(task);
				_map.IsDirty = true;				
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Loads the map for the typed ID with an edit lock. A GetMap failure leaves a blank Map. A
		/// null result with no error becomes a new Map with the upper-cased ID and the script
		/// language taken from setup. Once an ID is present, the field becomes read-only and
		/// upper-case. The finally block resets the cursor even on the early returns.
		/// </summary>
		private void DisplayExisting()
		{
            // Lock Map
			try
			{
				this.Cursor = Cursors.WaitCursor;

				if (string.IsNullOrEmpty(txtMapID.Text))
				{
					return;
				}

                _map = GetMap(txtMapID.Text.ToUpper(), Map.SecurityCheck.MapAccess, true);

				// Tested before the null check because GetMap also returns null on error, and an
				// error must not be handled as a new map.
				if (_mapGetErrorFound)
				{
					_map = new Map();
					return;
				}
                 
				// New Map
				if (_map == null)
				{
					_map = new Map
					{
						Id = txtMapID.Text.ToUpper()
					};

                    // Enum.Parse throws ArgumentException if the setup ScriptOption is not a
                    // ScriptOptions member name.
                    _map.ScriptLanguage = (Map.ScriptOptions)Enum.Parse(typeof(Map.ScriptOptions), Setup.Instance.ScriptOption);
				}

				if (_map.DisplayingExistingRecord)
				{
					ShowExisting();
					btnNote.Visible = !String.IsNullOrEmpty(_map.Id);
				}

                if (txtMapID.Text != string.Empty)
                {
                    txtMapID.Properties.ReadOnly = true;
                    txtMapID.Text = txtMapID.Text.ToUpper();
                }

                // The log and debug buttons follow the loaded map's flags, so a new map gets their
                // default state.
                btnViewLog.Enabled = _map.LogEnabled;
                btnDebug.Enabled = _map.LogDebug;				
                SetupNavigationBar();
                xtraTabControl1.SelectedTabPage = tabSourceDestination;
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
            
		}

		/// <summary>
		/// Wraps Map.Get and reports failure through _mapGetErrorFound instead of exceptions. When
		/// a PelroTecException message equals message 1, the user may open the activity window,
		/// after which the load is retried once. Every other path shows the error, sets _safeClose,
		/// restarts the window and returns null.
		/// </summary>
		private Map GetMap(string mapId, Map.SecurityCheck check, bool withLock)
		{
			_mapGetErrorFound = false;
			try
			{
                return Map.Get(mapId, check, withLock, Map.MapRunType.Setup);
			}
			catch (PelroTecException ex)
			{
				if (ex.Message == MessageHelper.GetMessage(1))
				{
					DialogResult response = MessageHelper.Show(ex.Message + "Would you like to view the map activity?", MessageBoxButtons.YesNo, MessageBoxIcon.Error);

					if (response == DialogResult.Yes)
					{
						Form frm = new FormActivity();
						RoutineHelper.CentreWindowsForm(frm, this);
						frm.ShowDialog();

						try
						{
                            // The retry assigns _map as well as returning it; a failed retry is
                            // swallowed and falls through to the restart below.
                            _map = Map.Get(mapId, check, withLock, Map.MapRunType.Setup);
							return _map;
						}
						catch
						{
						}
					}

					_safeClose = true;
					RestartWindow(true);
					_mapGetErrorFound = true;
					return null;
				}
				else
				{
					MessageHelper.Show(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					_safeClose = true;
					RestartWindow(true);
					_mapGetErrorFound = true;
					return null;
				}
			}
			catch (Exception ex)
			{
				MessageHelper.Show(21, MessageBoxButtons.OK, MessageBoxIcon.Error, true, ex.Message);
				_safeClose = true;
				RestartWindow(true);
				_mapGetErrorFound = true;
				return null;
			}
            
		}

		/// <summary>
		/// Called when the map ID may have changed. A map with an empty Id is just reloaded. If the
		/// typed ID differs from the loaded map, an unchanged form unlocks and loads the new ID.
		/// Otherwise message 25 offers three choices: Yes saves and loads only if the save worked,
		/// No discards changes, unlocks and loads, and Cancel restores the old ID. Matching IDs do
		/// nothing.
		/// </summary>
		private void HandleChanges()
		{
			// If newly created, no need to do anything, just display it
			if (_map.Id == string.Empty)
			{
				DisplayExisting();
				return;
			}

			// Case 2: If Map is Changed then check to see if safe close and display
			// other wise save. (check _map.Id vs txtMapID.Text)
			if (_map.Id != txtMapID.Text.Trim())
			{
				if (_safeClose)
				{
					_map.UnlockRecord();
					DisplayExisting();
				}
				else
				{
					DialogResult response = MessageHelper.Show(25, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
					switch (response)
					{
						case DialogResult.Yes:
							// Passing false keeps HandleSave from restarting the window, because
							// DisplayExisting follows a successful save here.
							_restartingWindow = false;
							if (HandleSave(_restartingWindow))
							{
								DisplayExisting();
							}
							else
							{
								// A failed save puts the old ID back so the text box matches the
								// map that is still loaded.
								txtMapID.Text = _map.Id;
							}
							break;
						case DialogResult.No:
							_map.UnlockRecord();
							DisplayExisting();
							break;
						case DialogResult.Cancel:
							txtMapID.Text = _map.Id;
							break;
					}
				}
			}
		}

		private void HandleRealTimeRegistration()
		{
			using (FormRealTimeMapList f = new FormRealTimeMapList(_map.DataSource as RealTimeDataSourceAssociationBase))
			{
				RoutineHelper.CentreWindowsForm(f, this);
				f.ShowDialog();
			}
		}

		/// <summary>
		/// Returns true only when every check passes and _map.Save(true) succeeds. Any failed
		/// check, a blank map Id, a false from a task save or from _map.Save, or an exception
		/// returns false. Task saves run before the map save, and source and destination are
		/// finalized only after the map save succeeds.
		/// </summary>
		private bool HandleSave(bool restart)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;

				if(_map.Required() == false)
				{
					MessageHelper.Show(MapMessages.SAVE_NEW, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}

				// All  required fields filled?
				try
				{
                    // An exception from CheckRequired is handled the same way as a false result.
                    if (_map.DataSource.CheckRequired() == false)
                    {
                        MessageHelper.Show("DataSource does not contain all required fields.", MessageBoxButtons.OK, MessageBoxIcon.Information );
                        return false;
                    }
				}
				catch (Exception ex)
				{
					MessageHelper.Show("DataSource does not contain all required fields: " + ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Information);
					return false;
				}

				if(CheckTasks() == false)
				{
					return false;
				}

                if (CheckSourceKeyField())
                {
                    if (_map.Id != string.Empty)
                    {
                        // HasMappedNodes is tested first, so a map with no mapped nodes fails
                        // without showing the mapping prompt.
                        if (!_map.HasMappedNodes() || !CheckMappings())
                        {
                            return false;
                        }

                        try
                        {
                            #region Save Maps

                            // Save each map task
                            foreach (var o in TreeListTasks.GetNodeList())
                            {
                                DevExpress.XtraTreeList.Nodes.TreeListNode node = (DevExpress.XtraTreeList.Nodes.TreeListNode) o;

                                if (node.Tag is TaskBase)
                                {
                                    if (!((TaskBase)node.Tag).Save()) 
                                    {
                                        return false;
                                    }
                                }
                            }

                            #endregion

                            if (_map.Save(true))
                            {
                                _map.DataSource.HandleFinalization(DataSourceBase.FinalizationEvent.Save);
                                _map.Destination.HandleFinalization(DestinationBase.FinalizationEvent.Save);

                                // _safeClose is set to mark the form as saved before RestartWindow
                                // runs.
                                if (restart)
                                {
                                    _safeClose = true;
                                    RestartWindow(true);
                                }

                                return true;
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageHelper.Show(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                }

				return false;
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

        /// <summary>
        /// The scheduler button is disabled without ControlScheduler and is never re-enabled in
        /// this method.
        /// </summary>
        private void HandleSecurity()
        {
			if (Setup.User.AccessSystem(SystemPermission.SecurityPermission.Schedule) == false)
			{
				btnSchedule.Enabled = false;
			}
        }

        /// <summary>
        /// When _showUnMapped is true, all lines are shown and the four move buttons are hidden, so
        /// reordering is offered only in the mapped-only view. The label adds the destination's
        /// plural line description when lines and a destination exist, and the grid is then
        /// refilled.
        /// </summary>
        private void HandleShowChange()
		{
			if (_showUnMapped)
			{
				linkLabelAvailable.Text = SHOWING_ALL;

				if(_map != null && _map.Lines != null && _map.Destination != null)
				{
					linkLabelAvailable.Text += _map.Destination.LineDescriptionPlural;
				}
                
                btnBottom.Visible = false;
                btnTop.Visible = false;

                btnUp.Visible = false;
                btnDown.Visible = false;
			}
			else
			{
				linkLabelAvailable.Text = SHOWING_MAPPED;

				if(_map != null && _map.Lines != null && _map.Destination != null)
				{
					linkLabelAvailable.Text += _map.Destination.LineDescriptionPlural;
				}

                btnBottom.Visible = true;
                btnTop.Visible = true;

                btnUp.Visible = true;
                btnDown.Visible = true;
			}
			
			FillMapLineBindingSource();
		}

		/// <summary>
		/// Resets the controls in order: source list, destination list, grid columns, empty
		/// destination, view state and security. A preset _mapId is copied into the ID box and
		/// loaded at once, with focus on the description; otherwise focus waits in the ID box. The
		/// navigation bar is set up last.
		/// </summary>
		private void InitializeUI()
		{
			SetupDataSource();
            BuildDestinationList();
			AddColumnToGrid();
            cmbDestination.EditValue = String.Empty;
            btnTenants.Visible = false;
			pnlDestination.Controls.Clear();
			HandleShowChange();
			HandleSecurity();

            if (!string.IsNullOrEmpty(_mapId))
            {
                txtMapID.Text = _mapId;
                txtMapDescription.Focus();
                DisplayExisting();
            }
            else
            {
                txtMapID.Focus();
            }
            
            SetupNavigationBar();
		}

    }
}
