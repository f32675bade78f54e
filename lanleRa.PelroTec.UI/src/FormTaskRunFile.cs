/*
 * Edits one run-file task in a dialog, either a new task built for the given map and task type or
 * an existing task passed in. Each control writes straight into the task object as the user edits
 * and sets its Changed flag. Save validates, persists through the task's own Save, and for a new
 * task appends it to the map list that matches its type. Closing with unsaved changes asks
 * Yes/No/Cancel unless _safeClose says the close already saved or discarded, and any close that is
 * not cancelled refreshes the owning FormTasks list.
 */
namespace lanleRa.PelroTec.UI
{
	public partial class FormTaskRunFile : PelroTecForm
	{
		/// <summary>
		/// New-task path: _addToCollection is true, so a successful save appends the task to the
		/// map and ValidateTask checks for a duplicate name; the sequence comes from the map's next
		/// number for this task type.
		/// </summary>
		public FormTaskRunFile(global::lanleRa.PelroTec.Engine.MessageHelper message, global::lanleRa.PelroTec.Engine.Task.TaskTypes type, global::lanleRa.PelroTec.Engine.Map map, global::lanleRa.PelroTec.UI.FormTasks formTasks)
		{
			this.InitializeComponent();
			this._message = message;
			this._task = new global::lanleRa.PelroTec.Engine.TaskRunFile(map, type);

			this._map = map;
			this._addToCollection = true;
			this._formTasks = formTasks;

			this._task.Sequence = this._map.GetNextSequence(this._task.TaskType);
		}

		/// <summary>
		/// Existing-task path: the name box is disabled, the duplicate-name check is skipped and
		/// the task keeps its own sequence.
		/// </summary>
		public FormTaskRunFile(global::lanleRa.PelroTec.Engine.MessageHelper message, global::lanleRa.PelroTec.Engine.TaskRunFile task, global::lanleRa.PelroTec.Engine.Map map, global::lanleRa.PelroTec.UI.FormTasks formTasks)
		{
			this.InitializeComponent();
			this._message = message;
			this._task = task;
			this.txtName.Enabled = false;

			this._map = map;
			this._addToCollection = false;

			this._formTasks = formTasks;
		}

		private void FormTaskRunFile_Load(object sender, global::System.EventArgs e)
		{
			this.InitializeUI();
		}

		/// <summary>
		/// Setting the text boxes here fires their TextChanged handlers, which mark the task as
		/// changed, so the earlier changed state is restored afterwards.
		/// </summary>
		private void InitializeUI()
		{
			bool changed = this._task.Changed;
			this.txtFileName.Text = this._task.FilePath;
			this.txtName.Text = this._task.Name;
			this.txtExitCode.Text = this._task.ExitCode;
			this.cmbOnFailure.SelectedIndex = this._task.OnFailure;
			this.cmbSuccess.SelectedIndex = this._task.OnSuccess;
			this._task.Changed = changed;
		}

		private void btnFileLookup_Click(object sender, global::System.EventArgs e)
		{
			global::System.Windows.Forms.OpenFileDialog fileDialog = new global::System.Windows.Forms.OpenFileDialog();
			fileDialog.Filter = "All files (*.*)|*.*";
			fileDialog.Title = "Select a file.";

			// Task and text box change only when the user confirms with OK; setting the text also
			// fires txtFileName_TextChanged, which marks the task changed.
			if (fileDialog.ShowDialog() == global::System.Windows.Forms.DialogResult.OK)
			{
				this.txtFileName.Text = fileDialog.FileName;
				this._task.FilePath = fileDialog.FileName;
			}
			fileDialog.Dispose();
		}

		private void btnSave_Click(object sender, global::System.EventArgs e)
		{
			if (this.ValidateTask())
			{
				this.HandleSave();
				// Set before Close so FormClosing skips the unsaved-changes prompt for this close.
				this._safeClose = true;
				this.Close();
			}
		}

		private void txtFileName_TextChanged(object sender, global::System.EventArgs e)
		{
			this._task.Changed = true;

			// The stored path changes only if the trimmed values differ, but the untrimmed text is
			// what gets stored.
			if (this.txtFileName.Text.Trim() != this._task.FilePath.Trim())
			{
				this._task.FilePath = this.txtFileName.Text;
			}
		}

		private void txtName_TextChanged(object sender, global::System.EventArgs e)
		{
			this._task.Changed = true;

			if (this.txtName.Text.Trim() != this._task.Name.Trim())
			{
				this._task.Name = this.txtName.Text;
			}
		}

		private void cmbSuccess_SelectionChangeCommitted(object sender, global::System.EventArgs e)
		{
			this._task.Changed = true;

			if (this.cmbSuccess.SelectedIndex != this._task.OnSuccess)
			{
				this._task.OnSuccess = this.cmbSuccess.SelectedIndex;
			}
		}

		private void cmbOnFailure_SelectedIndexChanged(object sender, global::System.EventArgs e)
		{
			this._task.Changed = true;

			if (this.cmbOnFailure.SelectedIndex != this._task.OnFailure)
			{
				this._task.OnFailure = this.cmbOnFailure.SelectedIndex;
			}
		}

		private void FormTaskRunFile_FormClosing(object sender, global::System.Windows.Forms.FormClosingEventArgs e)
		{
			// Yes saves only if validation passes and otherwise keeps the form open; No reverts an
			// existing task and closes; Cancel keeps the form open.
			if (!this._safeClose && this._task.Changed)
			{
				global::System.Windows.Forms.DialogResult result = this._message.Show(this._map.LanguageID, 25, global::System.Windows.Forms.MessageBoxButtons.YesNoCancel, global::System.Windows.Forms.MessageBoxIcon.Question);
				switch (result)
				{
					case global::System.Windows.Forms.DialogResult.Yes:
						if (!this.ValidateTask())
						{
							e.Cancel = true;
							return;
						}

						this.HandleSave();
						break;

					case global::System.Windows.Forms.DialogResult.No:
						this.ClearChanges();
						this._safeClose = true;
						break;

					case global::System.Windows.Forms.DialogResult.Cancel:
						e.Cancel = true;
						return;
				}
			}

			// Runs after any close that was not cancelled, including closes from the Save and
			// Cancel buttons.
			this._formTasks.DisplayData();
		}
		private bool ValidateTask()
		{
			// Checks run in order (name, then file path, then duplicate for new tasks), and the
			// first failure shows its message and stops.
			if (this._task.Name == string.Empty)
			{
				this._message.Show(this._map.LanguageID, 27, global::System.Windows.Forms.MessageBoxButtons.OK, global::System.Windows.Forms.MessageBoxIcon.Hand);
				return false;
			}
			if (string.IsNullOrEmpty(this._task.FilePath))
			{
				this._message.Show(this._map.LanguageID, 26, global::System.Windows.Forms.MessageBoxButtons.OK, global::System.Windows.Forms.MessageBoxIcon.Hand);
				return false;
			}
			if (this._addToCollection)
			{
				global::lanleRa.PelroTec.Engine.Task item = this._map.FindTask(this._task.Name, this._task.TaskType);
				// A found task counts as a duplicate only if its name is non-empty and matches
				// ignoring case, so "COPY" and "copy" clash.
				if (item.Name != string.Empty && item.Name.ToLower() == this._task.Name.ToLower())
				{
					this._message.Show(this._map.LanguageID, 100, global::System.Windows.Forms.MessageBoxButtons.OK, global::System.Windows.Forms.MessageBoxIcon.Hand);
					return false;
				}
			}
			return true;
		}

		private void HandleSave()
		{
			// Adding happens only when Save returns true and the task is new; a task type outside
			// these six cases is saved but added to no list.
			if (this._task.Save() && this._addToCollection)
			{
				switch (this._task.TaskType)
				{
					case global::lanleRa.PelroTec.Engine.Task.TaskTypes.MapBefore:
						this._map.TasksMapBefore.Add(this._task);
						break;
					case global::lanleRa.PelroTec.Engine.Task.TaskTypes.MapAfterSuccess:
						this._map.TasksMapAfterSuccess.Add(this._task);
						break;
					case global::lanleRa.PelroTec.Engine.Task.TaskTypes.MapAfterFail:
						this._map.TasksMapAfterFail.Add(this._task);
						break;
					case global::lanleRa.PelroTec.Engine.Task.TaskTypes.DocumentBefore:
						this._map.TasksDocumentBefore.Add(this._task);
						break;
					case global::lanleRa.PelroTec.Engine.Task.TaskTypes.DocumentAfterSuccess:
						this._map.TasksDocumentAfterSuccess.Add(this._task);
						break;
					case global::lanleRa.PelroTec.Engine.Task.TaskTypes.DocumentAfterFail:
						this._map.TasksDocumentAfterFail.Add(this._task);
						break;
				}
			}
		}

		private void ClearChanges()
		{
			// Only an existing task is reset through DisplayExistingRecord; a new task was never
			// added to the map.
			if (!this._addToCollection)
			{
				this._task.DisplayExistingRecord();
			}
		}

		private void btnCancel_Click(object sender, global::System.EventArgs e)
		{
			this.ClearChanges();
			this._safeClose = true;
			this.Close();
		}

		private void txtExitCode_TextChanged(object sender, global::System.EventArgs e)
		{
			this._task.Changed = true;

			// The trimmed text is compared with the stored exit code as it stands, while the
			// untrimmed text is what gets stored.
			if (this.txtExitCode.Text.Trim() != this._task.ExitCode)
			{
				this._task.ExitCode = this.txtExitCode.Text;
			}
		}

		private void btnValidate_Click(object sender, global::System.EventArgs e)
		{
			string errorMessage = string.Empty;
			// Runs the task at once; an empty error string counts as success and shows nothing.
			this._task.RunTask(out errorMessage);
			if (errorMessage != string.Empty)
			{
				global::System.Windows.Forms.MessageBox.Show(errorMessage);
			}
		}

		private void txtName_KeyPress(object sender, global::System.Windows.Forms.KeyPressEventArgs e)
		{
			// Blocks spaces and symbol characters such as '+' or '$'; punctuation such as '-' or
			// '_' is not a symbol and still gets through.
			if (char.IsSymbol(e.KeyChar) == true || e.KeyChar == ' ')
			{
				e.Handled = true;
			}
		}
	}
}
