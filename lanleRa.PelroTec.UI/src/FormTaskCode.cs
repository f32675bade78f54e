/*
 * Edits one script task of a map, keeping the live task in _task and a field-by-field copy in
 * _oldTask so that cancelling can restore it. Edits in the controls write straight into _task and
 * set _changed. HandleSave validates the task, adds a new task to the map's task list once, and
 * clears _changed. Closing the form with pending changes asks a yes/no question: No rolls the task
 * back through HandleCancel, and Yes saves and keeps the form open when validation fails. The
 * Handle overrides fill the controls, build script executers with an assembly option chosen from
 * the task type, and track the script text.
 */
#region Using Directives

using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Engine = lanleRa.PelroTec.Engine;
using General = lanleRa.PelroTec.Common;
using UI = lanleRa.PelroTec.UI;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraGrid.Views.BandedGrid;

using lanleRa.PelroTec.RemoteLoader;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraBars;

using System.Xml.Linq;
using System.IO;

using DevExpress.XtraRichEdit;
using DevExpress.Images;
#endregion

namespace lanleRa.PelroTec.UI
{
    /// <summary>
    /// Class FormTaskCode.
    /// </summary>
    public class FormTaskCode : FormCalculatedBase
    {
		#region Private Member Variables...
		/// <summary>
        /// The _task
        /// </summary>
        private Engine.TaskScript _task;
        /// <summary>
        /// The _old task
        /// </summary>
        private Engine.TaskScript _oldTask; 
        /// <summary>
        /// The _map
        /// </summary>
        private Engine.Map _map;
        /// <summary>
        /// The _add to collection
        /// </summary>
        private bool _addToCollection;
        /// <summary>
        /// The _changed
        /// </summary>
        private bool _changed;
        /// <summary>
        /// The _added
        /// </summary>
        private bool _added;
        /// <summary>
        /// The _save failed
        /// </summary>
        private bool _saveFailed;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private General.ScLabel lblFail;
		private General.ScLabel lblSuccess;
		/// <summary>
		/// Both combo boxes hold the same three choices, and the selected index is stored directly
		/// as the task's OnFailure or OnSuccess number, so reordering the items changes the stored
		/// values.
		/// </summary>
		private ComboBoxEdit cmbOnFailure;
		private ComboBoxEdit cmbSuccess;
		private CheckEdit checkEditEnable;

		#endregion

		#region +Add new user specific variables here:
		
		/// <summary>
		/// Initializes a new instance of the <see cref="FormTaskCode" /> class.
		/// </summary>
		/// <param name="map">The map.</param>
		/// <param name="task">The task.</param>
		public FormTaskCode(Engine.Map map, Engine.TaskScript task): base(map, true)
		{
			// Here _map is set before the snapshot, while the three-argument constructor sets it
			// after; the order does not matter because InitOldTask reads only the task passed in.
			InitializeComponent();
			_map = map;
			_task = task;
			// The snapshot is taken before any control edits, so HandleCancel can copy these
			// values back.
			InitOldTask(_task);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FormTaskCode" /> class.
		/// </summary>
		/// <param name="map">The map.</param>
		/// <param name="task">The task.</param>
		/// <param name="add">if set to <c>true</c> [add].</param>
		public FormTaskCode(Engine.Map map, Engine.TaskScript task, bool add) : base(map, true)
		{
			InitializeComponent();
			_task = task;
			InitOldTask(_task);
			_map = map;
			// When true, save adds the task to the map's task list and cancel removes it from that
			// list.
			_addToCollection = add;
		}
		
		#endregion

		#region +EventHandlers:
		/// <summary>
		/// Handles the FormClosing event of the FormTaskCode control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.Windows.Forms.FormClosingEventArgs" /> instance containing the event data.</param>
		private void FormTaskCode_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Only unsaved edits trigger the prompt; with _changed false the form closes without
			// asking.
			if (_changed == true)
			{
				// Answering No discards the edits through HandleCancel and lets the close go
				// ahead.
				if ( Engine.MessageHelper.Show(266, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No )
				{
					HandleCancel();
					return;
				}
				// Answering Yes saves; if validation fails the close is cancelled so the user can
				// correct the task.
				if ( HandleSave() == false )
				{
					e.Cancel = true;
					return;
				}
			}
		}

		/// <summary>
		/// Handles the FormClosed event of the FormTaskCode control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.Windows.Forms.FormClosedEventArgs" /> instance containing the event data.</param>
		private void FormTaskCode_FormClosed(object sender, FormClosedEventArgs e)
        {
            // After closing, the form detaches itself from the control collection of the parent
            // that hosts it.
            Parent.Controls.Remove(this);
        }
		private void cmbOnFailure_EditValueChanged(object sender, EventArgs e)
		{
			// Comparing first means that setting the same index from code, as HandleSetupVisual
			// does, does not mark the task changed.
			if (cmbOnFailure.SelectedIndex != _task.OnFailure)
			{
				_task.OnFailure = cmbOnFailure.SelectedIndex;
				_changed = true;
			}
		}

		private void cmbSuccess_EditValueChanged(object sender, EventArgs e)
		{
			// This follows the same rule as the failure combo: selecting index 1 while OnSuccess
			// is already 1 leaves _changed untouched.
			if (cmbSuccess.SelectedIndex != _task.OnSuccess)
			{
				_task.OnSuccess = cmbSuccess.SelectedIndex;
				_changed = true;
			}
		}

		private void checkEditEnable_CheckedChanged(object sender, EventArgs e)
		{
			// An indeterminate state counts as disabled, because only Checked maps to true.
			bool enable = (checkEditEnable.CheckState == CheckState.Checked) ? true : false;
			if (enable != _task.Enable)
			{
				_task.Enable = enable;
				_changed = true;
			}
		}
		#endregion
		
		#region +File Menu Methods:

		/// <summary>
		/// Handles the delete.
		/// </summary>
		/// <returns>System.Boolean.</returns>
		public bool HandleDelete()
		{
			// When the user declines the confirmation, the method returns false without touching
			// the map.
			DialogResult result = Engine.MessageHelper.Show(226, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if (result == DialogResult.No)
			{
				return false;
			}

			try
			{
				// Only tasks that were opened for editing are looked up in the map; a task opened
				// for adding is reported as deleted without a search.
				if (_addToCollection == false)
				{
					Engine.TaskBase temp = null;
					// Tasks are matched by exact, case-sensitive name from the name box, and if
					// several share that name the last match is the one removed.
					foreach (Engine.TaskBase myTask in _map.Tasks)
					{
						if (myTask.TaskName == txtName.Text)
						{
							temp = myTask;
						}
					}

					if (temp != null)
					{
						_map.Tasks.Remove(temp);
					}
				}
				// Clearing _changed keeps the closing handler from offering to save a deleted
				// task.
				_changed = false;
				return true;

			}
			catch
			{
				// Any exception while removing is reported as a failed delete instead of being
				// propagated.
				return false;
			}
		}

		
		/// <summary>
		/// Handles the test.
		/// </summary>
		/// <returns>System.Boolean.</returns>
		public bool HandleTest()
		{
			return true;
		}
		
		#endregion
		
		#region Initialization...
		/// <summary>
		/// Inits the old task.
		/// </summary>
		/// <param name="task">The task.</param>
		public void InitOldTask(Engine.TaskScript task)
		{
			// A separate TaskScript is built from the task's map and type, and the six editable
			// values are copied into it, so later edits to the task leave the snapshot as it was.
			_oldTask = new Engine.TaskScript(task.Map, task.TaskType);
			_oldTask.TaskName = task.TaskName;
			_oldTask.Code = task.Code;
			_oldTask.OnFailure = task.OnFailure;
			_oldTask.OnSuccess = task.OnSuccess;
			_oldTask.UsesSourceFields = task.UsesSourceFields;
			_oldTask.Enable = task.Enable;
		}
		#endregion
		
		#region Form Overrides...

		/// <summary>
		/// Adds the variable click.
		/// </summary>
		public override void AddVariableClick()
		{

		}
		/// <summary>
		/// Handles the cancel.
		/// </summary>
		public override void HandleCancel()
		{
			// A task opened for adding is removed from the map's task list instead of being
			// restored, whether or not a save had added it.
			if (_addToCollection)
			{
				_map.Tasks.Remove(_task);
				_changed = false;
			}
			else
			{
				// An existing task gets each edited value back from the snapshot, and the object
				// itself stays in the map.
				_task.Code = _oldTask.Code;
				_task.TaskName = _oldTask.TaskName;
				_task.OnFailure = _oldTask.OnFailure;
				_task.OnSuccess = _oldTask.OnSuccess;
				_task.UsesSourceFields = _oldTask.UsesSourceFields;
				_task.Enable = _oldTask.Enable;
				_changed = false;
			}

		}
		/// <summary>
		/// Handles the check changed.
		/// </summary>
		/// <returns>System.Boolean.</returns>
		public override bool HandleCheckChanged()
		{
			return true;
		}
		/// <summary>
		/// Handles the clear.
		/// </summary>
		public override void HandleClear()
		{
			// This resets the editor to a script that only returns true, adding a semicolon for C#
			// alone: "return true;" in C# and "return true" otherwise.
			txtSyntax.Text = "return true";
			if (_map.ScriptLanguage == Engine.Map.ScriptOptions.CSharp)
			{
				txtSyntax.Text += ";";
			}
			

		}
		/// <summary>
		/// Handles the close.
		/// </summary>
		/// <param name="e">The <see cref="System.Windows.Forms.FormClosingEventArgs" /> instance containing the event data.</param>
		public override void HandleClose(FormClosingEventArgs e)
		{
			// Answering No clears _changed and leaves the task's current values in place.
			if (_changed == true)
			{
				DialogResult result = Engine.MessageHelper.Show(266, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (result == DialogResult.No)
				{
					_changed = false;
				}
			}
		}
		/// <summary>
		/// Handles the create full executer.
		/// </summary>
		/// <returns>IRemoteInterface.</returns>
		public override IRemoteInterface HandleCreateFullExecuter()
		{
			// Advanced is the default; a document task (DocumentPre, DocumentPostSuccess or
			// DocumentPostFailure) gets BasicNoTasks.
			Engine.AssemblyOptions aso = Engine.AssemblyOptions.Advanced;

			if (_task.TaskType == Engine.TaskBase.TaskTypes.DocumentPre || _task.TaskType == Engine.TaskBase.TaskTypes.DocumentPostSuccess || _task.TaskType == Engine.TaskBase.TaskTypes.DocumentPostFailure)
			{
				aso = Engine.AssemblyOptions.BasicNoTasks;
			}

            
            // The executer receives the global variables from the session setup and the
            // namespaces, assemblies, connections, map lines, columns and tasks held by the form.
            // It also receives the map's script language and destination definition.
            return RemoteFactory.Create(Engine.SessionFactory.GetSetup().GlobalVariables.GetGlobalVariables().ToList(), Namespaces, ReferencedAssemblies, aso, null, Connections,_map.ScriptLanguage,MapLines, _map.DestinationDefinition, MapColumns, MapTasks);
		}

		/// <summary>
		/// Handles the create function only executer.
		/// </summary>
		/// <returns>IRemoteInterface.</returns>
		public override IRemoteInterface HandleCreateFunctionOnlyExecuter()
		{
            // This takes the same inputs as the full executer, but always uses the Advanced option
            // whatever the task type.
            return RemoteFactory.Create(Engine.SessionFactory.GetSetup().GlobalVariables.GetGlobalVariables().ToList(), Namespaces, ReferencedAssemblies, Engine.AssemblyOptions.Advanced, null, Connections, _map.ScriptLanguage, MapLines, _map.DestinationDefinition, MapColumns, MapTasks);
		}
		/// <summary>
		/// Handles the name changed.
		/// </summary>
		public override void HandleNameChanged()
		{


			// Trimmed text is compared, so " Load" against a stored "Load" is no change, but a
			// real change stores the untrimmed text.
			if (txtName.Text.Trim() != _task.TaskName.Trim())
			{
				_task.TaskName = txtName.Text;
				_changed = true;
			}
		}
		/// <summary>
		/// Handles the save.
		/// </summary>
		/// <returns>System.Boolean.</returns>
		public override bool HandleSave()
		{
			// Validation runs with isSilent true, so the real-time script warning is not shown,
			// while the required-field and duplicate-name errors still are.
			if (HandleValidate(true) == true)
			{
				// The _added flag ensures that saving a new task a second time does not add it to
				// the map twice.
				if (_addToCollection == true && _added == false)
				{
					_map.Tasks.Add(_task);
					_added = true;
				}
				// The saved code becomes OriginalScript, the same value HandleSetupVisual records
				// on load.
				OriginalScript = _task.Code;
				_changed = false;
				return true;
			}
			_saveFailed = true;
			return false;
		}
		/// <summary>
		/// Handles the script changed.
		/// </summary>
		public override void HandleScriptChanged()
		{
			// Carriage returns are stripped before comparing and storing, so the task keeps line
			// feeds only. For example, editor text "a\r\nb" is stored as "a\nb", and it matches a
			// stored "a\nb" without marking a change.
			if (txtSyntax.Text.Trim().Replace("\r","") != _task.Code.Trim())
			{
				_task.Code = txtSyntax.Text.Replace("\r", "");
				_changed = true;
			}
		}
		/// <summary>
		/// Handles the set original script.
		/// </summary>
		/// <returns>System.String.</returns>
		public override string HandleSetOriginalScript()
		{
			// The code is returned with carriage returns removed, matching how HandleScriptChanged
			// stores it.
			return _task.Code.Replace("\r", "");
		}
		/// <summary>
		/// Handles the setup tree.
		/// </summary>
		public override void HandleSetupTree()
		{
			// Source-field nodes are cleared for every type except the three document task types,
			// so the validation scan finds fields only for those three.
			if (_task.TaskType != Engine.TaskBase.TaskTypes.DocumentPostFailure && _task.TaskType != Engine.TaskBase.TaskTypes.DocumentPre && _task.TaskType != Engine.TaskBase.TaskTypes.DocumentPostSuccess)
			{
				_sourceField.Nodes.Clear();
			}

		}
		/// <summary>
		/// Handles the setup visual.
		/// </summary>
		public override void HandleSetupVisual()
		{
			txtName.Text = _task.TaskName;

			// An empty name marks a new task: the name box is editable and Enable starts checked.
			// A named task keeps its name fixed and shows its stored Enable value.
			if (_task.TaskName == string.Empty)
			{
				txtName.Enabled = true;
				checkEditEnable.CheckState = CheckState.Checked;
			}
			else
			{
				txtName.Enabled = false;
				checkEditEnable.CheckState = _task.Enable == true ? CheckState.Checked : CheckState.Unchecked;
			}

			

			txtName.Enabled = _task.TaskName == string.Empty;
			groupControl2.Text = "Script Code";
			txtSyntax.Text = _task.Code;
			// If these assignments raise the combo handlers, the values already match the task, so
			// _changed stays false.
			cmbOnFailure.SelectedIndex = _task.OnFailure;
			cmbSuccess.SelectedIndex = _task.OnSuccess;
			Text = "Script Task";
			btnOk.Visibility = BarItemVisibility.Never;
			btnCancel.Visibility = BarItemVisibility.Never;

			// A task without code gets the default return-true script in both the editor and the
			// task, so its code is not empty after setup.
			if (txtSyntax.Text == string.Empty)
			{
				txtSyntax.Text = "return true";
				if (_map.ScriptLanguage == Engine.Map.ScriptOptions.CSharp)
				{
					txtSyntax.Text += ";";
				}
				_task.Code = txtSyntax.Text;
			}
			// OriginalScript holds the code as loaded or defaulted, before any edits.
			OriginalScript = _task.Code;
		}
		/// <summary>
		/// Handles the tree double click.
		/// </summary>
		public override void HandleTreeDoubleClick()
		{

		}
		/// <summary>
		/// Handles the validate.
		/// </summary>
		/// <param name="isSilent">if set to <c>true</c> [is silent].</param>
		/// <returns>System.Boolean.</returns>
		public override bool HandleValidate(bool isSilent)
		{

			// Missing required values always stop validation with an error message, whatever
			// isSilent says.
			if (_task.CheckRequired() != true)
			{
				Engine.MessageHelper.Show(26, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			// For real-time data sources, a script that mentions messagebox or msgbox in any
			// letter case produces a warning when not silent, and validation continues either way.
			if (Map.DataSource is Engine.RealTimeDataSourceAssociationBase || Map.DataSource is Engine.RealTimeDataSourceBase )
			{
				if (txtSyntax.Text.ToLower().Contains("messagebox") || txtSyntax.Text.ToLower().Contains("msgbox"))
				{
					if (isSilent == false)
					{
						Engine.MessageHelper.Show(335, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}
				}
			}
			// Only a task that has not yet been added is checked for a name clash. The found task
			// must also match the new name ignoring case, for example "Load" against an existing
			// "LOAD".
			if (_addToCollection == true && _added == false)
			{
				Engine.TaskBase nTask = _map.FindTask(_task.TaskName);
				if (nTask != null)
				{
					if (nTask.TaskName.ToLower() == _task.TaskName.ToLower())
					{
						Engine.MessageHelper.Show(100, MessageBoxButtons.OK, MessageBoxIcon.Error);
						return false;
					}
				}
			}


			// UsesSourceFields becomes true when the code contains the first-column text of any
			// source-field node. A node value Amount also matches code that mentions AmountTotal,
			// and an empty tree leaves the flag false.
			bool res = false;
			if (_sourceField.Nodes.Count > 0)
			{
				foreach (TreeListNode item in _sourceField.Nodes)
				{
					if (_task.Code.Contains(item.GetValue(treeListColumn1).ToString()))
					{
						res = true;
						break;
					}
				}
			}
			_task.UsesSourceFields = res;
			return true;
		}

		/// <summary>
		/// Every task type shows GlobalCompanyID.
		/// </summary>
		public override bool ShowScriptGlobal()
		{
			return true;
		}

		/// <summary>
		/// Deletes the click.
		/// </summary>
		public override void DeleteClick()
		{

		}
		
        #endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// The designer container's components are disposed before the base form releases its
			// own resources.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblFail = new General.ScLabel();
			this.lblSuccess = new General.ScLabel();
			this.cmbOnFailure = new DevExpress.XtraEditors.ComboBoxEdit();
			this.cmbSuccess = new DevExpress.XtraEditors.ComboBoxEdit();
			this.checkEditEnable = new DevExpress.XtraEditors.CheckEdit();
			((System.ComponentModel.ISupportInitialize)(this.cmbOnFailure.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbSuccess.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// checkEditEnable
			// 
			this.checkEditEnable.Location = new System.Drawing.Point(15, 65);
			this.checkEditEnable.Name = "checkEditEnable";
			this.checkEditEnable.Properties.Caption = "Enable";
			this.checkEditEnable.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.checkEditEnable.Size = new System.Drawing.Size(75, 19);
			this.checkEditEnable.CheckedChanged += new System.EventHandler(this.checkEditEnable_CheckedChanged);
			// 
			// lblFail
			// 
			this.lblFail.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblFail.Location = new System.Drawing.Point(520, 41);
			this.lblFail.Name = "lblFail";
			this.lblFail.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			this.lblFail.Size = new System.Drawing.Size(33, 20);
			this.lblFail.TabIndex = 80;
			this.lblFail.Text = "On Fail";
			// 
			// lblSuccess
			// 
			this.lblSuccess.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSuccess.Location = new System.Drawing.Point(303, 41);
			this.lblSuccess.Name = "lblSuccess";
			this.lblSuccess.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			this.lblSuccess.Size = new System.Drawing.Size(58, 20);
			this.lblSuccess.TabIndex = 80;
			this.lblSuccess.Text = "On Success";
			// 
			// cmbOnFailure
			// 
			this.cmbOnFailure.Location = new System.Drawing.Point(563, 41);
			this.cmbOnFailure.Name = "cmbOnFailure";
			this.cmbOnFailure.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cmbOnFailure.Properties.Items.AddRange(new object[] {
            "Quit",
            "Go to next step",
            "Cancel processing"});
			this.cmbOnFailure.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cmbOnFailure.Size = new System.Drawing.Size(134, 20);
			this.cmbOnFailure.TabIndex = 79;
			this.cmbOnFailure.EditValueChanged += new System.EventHandler(this.cmbOnFailure_EditValueChanged);
			// 
			// cmbSuccess
			// 
			this.cmbSuccess.Location = new System.Drawing.Point(371, 41);
			this.cmbSuccess.Name = "cmbSuccess";
			this.cmbSuccess.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cmbSuccess.Properties.Items.AddRange(new object[] {
            "Quit",
            "Go to next step",
            "Cancel processing"});
			this.cmbSuccess.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cmbSuccess.Size = new System.Drawing.Size(134, 20);
			this.cmbSuccess.TabIndex = 78;
			this.cmbSuccess.EditValueChanged += new System.EventHandler(this.cmbSuccess_EditValueChanged);
			// 
			// FormTaskCode
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(735, 495);
			this.Controls.Add(this.lblFail);
			this.Controls.Add(this.lblSuccess);
			this.Controls.Add(this.cmbOnFailure);
			this.Controls.Add(this.cmbSuccess);
			this.Controls.Add(this.checkEditEnable);
			this.Name = "FormTaskCode";
			this.Text = "Calculated Field";
			this.HelpContextKey = 100006;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormTaskCode_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormTaskCode_FormClosed);
			((System.ComponentModel.ISupportInitialize)(this.cmbOnFailure.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbSuccess.Properties)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
    }
}
