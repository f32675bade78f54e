/*
 * Edits one run-map task of a map in place. On load the task's values are copied into the
 * controls, and each change handler writes the control's value straight back into the task and
 * sets a changed flag. A snapshot taken in the constructor lets cancel restore the original
 * values, or remove the task when it is new. Save validates the task and only then adds a new task
 * to the map and marks the map dirty. Closing with unsaved changes asks the user whether to keep
 * them, then routes to save or cancel.
 */
using lanleRa.PelroTec.Engine;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace lanleRa.PelroTec.UI
{
    public class FormMapTasksRunMap : TaskForm
    {
        /// <summary>
        /// True when the task is new. Save then adds it to the map, cancel removes it instead of
        /// restoring values, validation checks for a duplicate name, and delete has nothing to
        /// remove.
        /// </summary>
        private bool _addToCollection;
        /// <summary>
        /// Set by any handler whose control value differs from the task; cleared by save, cancel
        /// and delete; read when the form closes.
        /// </summary>
        private bool _changed;
        private Map _map;
        /// <summary>
        /// Snapshot of the task's editable fields taken before any edit, used only by HandleCancel.
        /// </summary>
        private TaskRunMap _oldTask;
        private TaskRunMap _task;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.ComboBoxEdit cmbSuccess;
        private DevExpress.XtraEditors.ComboBoxEdit cmbFailure;
        private DevExpress.XtraEditors.TextEdit txtName;
        private global::lanleRa.PelroTec.Common.ScLabel label4;
        private DevExpress.XtraEditors.CheckEdit chkUseParentData;
        private DevExpress.XtraEditors.CheckEdit chkVariables;
       private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private global::lanleRa.PelroTec.Common.ScLabel scLabel1;
        private global::lanleRa.PelroTec.Common.ScLabel scLabel3;
        private global::lanleRa.PelroTec.Common.ScLabel scLabel5;
       private DevExpress.XtraEditors.ButtonEdit txtMapID;
       private DevExpress.XtraEditors.CheckEdit checkEditEnable;
       private DevExpress.XtraEditors.CheckEdit chkShowInNewTab;

        public FormMapTasksRunMap(Map map, TaskRunMap task, bool add)
        {
            InitializeComponent();
            _map = map;
            _task = task;
            // The snapshot is taken here, before Load sets the controls and fires their handlers,
            // so it holds the values the task had on entry.
            this.InitOldTask(_task);
            _addToCollection = add;
        }

        private void FormMapTasksRunMap_Load(object sender, EventArgs e)
        {
            this.InitialiseUI();
        }

        /// <summary>
        /// Answering No to message 266 discards the edits. Answering Yes saves, and if validation
        /// fails the close is cancelled so the user can correct the task.
        /// </summary>
        private void FormMapTasksRunMap_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_changed == true)
            {
                if (MessageHelper.Show(266, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    HandleCancel();
                }
                else
                {
                    if (HandleSave() == false)
                        e.Cancel = true;
                }
            }
        }

        private void FormMapTasksRunMap_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The form is hosted as a child control of another container, so after closing it
            // removes itself from that container.
            this.Parent.Controls.Remove(this);
        }

        private void btnMapIDLookup_Click(object sender, EventArgs e)
        {
            Lookup();
        }

        /// <summary>
        /// Like the other change handlers, this writes only when the value differs from the task.
        /// That way, when InitialiseUI assigns the task's own values, no change is flagged.
        /// </summary>
        private void chkUseParentData_CheckedChanged(object sender, EventArgs e)
        {
            if (chkUseParentData.Checked != _task.UseDataSourceFromParent)
            {
                _changed = true;
                _task.UseDataSourceFromParent = chkUseParentData.Checked;
            }
        }

        private void chkVariables_CheckedChanged(object sender, EventArgs e)
        {
            if (chkVariables.Checked != _task.UseGlobalsFromParent)
            {
                _changed = true;
                _task.UseGlobalsFromParent = chkVariables.Checked;
            }
        }

        private void cmbFailure_EditValueChanged(object sender, EventArgs e)
        {
            // The combo index is stored directly, so the stored value follows item order: 0 Quit,
            // 1 Go to next step, 2 Cancel processing.
            if (cmbFailure.SelectedIndex != _task.OnFailure)
            {
                _changed = true;
                _task.OnFailure = cmbFailure.SelectedIndex;
            }
        }

        private void cmbSuccess_EditValueChanged(object sender, EventArgs e)
        {
            if (cmbSuccess.SelectedIndex != _task.OnSuccess)
            {
                _changed = true;
                _task.OnSuccess = cmbSuccess.SelectedIndex;
            }
        }

      /// <summary>
      /// txtMapID is read-only, so this lookup is the only way to choose a map. The chosen MapId is
      /// written into txtMapID, and txtMapID_TextChanged then checks access to it.
      /// </summary>
      private void txtMapID_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
      {
         List<ReturnToTextBoxOption> returnToTextBoxOpts = new List<ReturnToTextBoxOption>()
            {
                new ReturnToTextBoxOption(txtMapID, 0),
            };

         List<ColumnOption> columnOpts = new List<ColumnOption>()
            {
                new ColumnOption("MapId", "Map", true),
                new ColumnOption("MapDescription", "Description", true),
            };

         // get the maps
         DataTable dt = RoutineHelper.GetRunnableMaps(false);

         // remove empty row 
         Int32 count = dt.Rows.Count;
         // Rows with an empty MapId are deleted. After a delete, both i and count step back by
         // one. For example, with three rows where row 1 is empty, i drops to 0, is incremented to
         // 1 and count becomes 2, so position 1 is read once more and the loop then ends.
         for (Int32 i = 0; i < count; i++)
         {
            if (dt.Rows[i]["MapId"].ToString() == "")
            {
               dt.Rows[i].Delete();
               --i;
               --count;
            }
         }

         LookupOption lookupOption = new DataTableLookupOption(dt, "Map Lookup", "Maps", returnToTextBoxOpts, columnOpts);

         using (FormLookup lookupForm = new FormLookup(lookupOption))
         {
            RoutineHelper.CentreWindowsForm(lookupForm, this);

            lookupForm.ShowDialog();
         }
      }

      private void txtMapID_TextChanged(object sender, EventArgs e)
      {
         // Both sides are trimmed before comparing, but RunMapID stores the untrimmed text. When
         // access is refused, message 103 is shown and the box is cleared, and clearing re-enters
         // this handler with empty text.
         if (txtMapID.Text.Trim() != _task.RunMapID.Trim())
         {
            if (Setup.User.AccessMap(txtMapID.Text.Trim()) == false)
            {
               MessageHelper.Show(103, MessageBoxButtons.OK, MessageBoxIcon.Stop);
               txtMapID.Text = string.Empty;
            }
            else
            {
               _task.RunMapID = txtMapID.Text;
               _changed = true;
            }
         }
      }

      private void txtName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Symbols, spaces and punctuation are blocked, except underscore, which counts as
            // punctuation but is let through. Letters, digits and control keys such as backspace
            // pass. Together with upper-case casing, a name like LOAD_2 can be typed but LOAD-2
            // cannot.
            if (Char.IsSymbol(e.KeyChar) || e.KeyChar == ' ' || Char.IsPunctuation(e.KeyChar))
            {
                if (e.KeyChar != '_')
                {
                    e.Handled = true;
                }
            }
        }

        private void txtName_TextChanged(object sender, EventArgs e)
        {
            if (txtName.Text.Trim() != _task.TaskName.Trim())
            {
                _changed = true;
                _task.TaskName = txtName.Text;
            }
        }

        private void checkEditEnable_CheckedChanged(object sender, EventArgs e)
        {
            if (_task.Enable != this.checkEditEnable.Checked)
            {
                _changed = true;
                // Only CheckState.Checked yields true; Unchecked and Indeterminate both store
                // false.
                _task.Enable = this.checkEditEnable.CheckState == CheckState.Checked ? true : false;
            }
        }

        private void chkShowInNewTab_CheckedChanged(object sender, EventArgs e)
        {
            if (_task.ShowInNewProcessTab != chkShowInNewTab.Checked)
            {
                _changed = true;
                _task.ShowInNewProcessTab = chkShowInNewTab.Checked;
            }
        }

        private void InitialiseUI()
        {
            txtName.Text = _task.TaskName;
            // A named task is treated as existing, so its name is locked; HandleDelete finds the
            // task by that name. A new task defaults to enabled, and if its Enable was false, the
            // handler sets it to true and marks the form changed.
            if (_task.TaskName != string.Empty)
            {
                txtName.Enabled = false;
                this.checkEditEnable.CheckState = _task.Enable ? CheckState.Checked : CheckState.Unchecked;
            }
            else
            {
                txtName.Enabled = true;
                this.checkEditEnable.CheckState = CheckState.Checked;
            }
            txtMapID.Text = _task.RunMapID;
            chkUseParentData.Checked = _task.UseDataSourceFromParent;
            chkVariables.Checked = _task.UseGlobalsFromParent;
            chkShowInNewTab.Checked = _task.ShowInNewProcessTab;
            cmbFailure.SelectedIndex = _task.OnFailure;
            // Map success and map failure tasks cannot take parent data. The checkbox is disabled but
            // still shows the value loaded above.
            if(_task.TaskType == TaskBase.TaskTypes.MapPostSuccess || _task.TaskType == TaskBase.TaskTypes.MapPostFailure)
            {
                chkUseParentData.Enabled = false;
            }
            cmbSuccess.SelectedIndex = _task.OnSuccess;
        }

        /// <summary>
        /// Every field the form edits is copied here and restored in HandleCancel. A newly editable
        /// field needs a line in both places.
        /// </summary>
        private void InitOldTask(TaskRunMap task)
        {
            _oldTask = new TaskRunMap(task.Map, task.TaskType);
            _oldTask.TaskName = task.TaskName;
            _oldTask.UseDataSourceFromParent = task.UseDataSourceFromParent;
            _oldTask.OnFailure = task.OnFailure;
            _oldTask.OnSuccess = task.OnSuccess;
            _oldTask.RunMapID = task.RunMapID;
            _oldTask.UseGlobalsFromParent = task.UseGlobalsFromParent;
            _oldTask.Enable = task.Enable;
            _oldTask.ShowInNewProcessTab = task.ShowInNewProcessTab;
        }

        private void Lookup()
        {
        }

        /// <summary>
        /// Checks run in order and stop at the first failure: required fields (message 26); the run
        /// map must differ from the owning map (383); for a new task, the name must not clash with
        /// an existing one (100).
        /// </summary>
        private bool ValidateTask()
        {
            if (_task.CheckRequired() == false)
            {
                MessageHelper.Show(26, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }

            if (_map.Id == txtMapID.Text)
            {
                MessageHelper.Show(383, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }

            if (_addToCollection == true)
            {
                TaskBase t = _map.FindTask(_task.TaskName);
                // The FindTask result counts as a clash only if the names also match ignoring
                // case, so LOAD is rejected when load exists.
                if (t != null && t.TaskName.ToLower() == _task.TaskName.ToLower())
                {
                    MessageHelper.Show(100, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }
            }
            return true;
        }

        public override void HandleCancel()
        {
            if (_addToCollection == true)
            {
                _map.Tasks.Remove(_task);
            }
            else
            {
                _task.TaskName = _oldTask.TaskName;
                _task.UseDataSourceFromParent = _oldTask.UseDataSourceFromParent;
                _task.OnFailure = _oldTask.OnFailure;
                _task.OnSuccess = _oldTask.OnSuccess;
                _task.RunMapID = _oldTask.RunMapID;
                _task.UseGlobalsFromParent = _oldTask.UseGlobalsFromParent;
                _task.Enable = _oldTask.Enable;
                _task.ShowInNewProcessTab = _oldTask.ShowInNewProcessTab;
            }
            _changed = false;
        }

        /// <summary>
        /// After confirming with message 226, the loop keeps the last task whose name equals the
        /// name box exactly, case included, and removes it. A new task was never added, so nothing
        /// is removed, yet true is still returned. Any exception returns false.
        /// </summary>
        public override bool HandleDelete()
        {
            DialogResult result = MessageHelper.Show(226, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.No)
                return false;

            try
            {
                if (_addToCollection == false)
                {
                    TaskBase taskToDelete = null;
                    foreach (TaskBase t in _map.Tasks)
                    {
                        if (t.TaskName == txtName.Text)
                        {
                            taskToDelete = t;
                        }
                    }

                    if(taskToDelete != null)
                    {
                        _map.Tasks.Remove(taskToDelete);
                        _map.IsDirty = true;
                    }
                }

                _changed = false;
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// A new task enters the map only here, after validation. An existing task was already
        /// edited in place, so it only needs the flag cleared.
        /// </summary>
        public override bool HandleSave()
        {
            if (this.ValidateTask() == true)
            {
                if (_addToCollection == true)
                {
                    _map.Tasks.Add(_task);
                    _map.IsDirty = true;
                }

                _changed = false;
                return true;
            }
            return false;
        }

        public override bool HandleTest()
        {
            return base.HandleTest();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The change handlers are wired here, before Load runs InitialiseUI, so assigning control
        /// values there already reaches them. That is why each handler compares against the task
        /// before writing.
        /// </summary>
        private void InitializeComponent()
         {
            this.cmbFailure = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cmbSuccess = new DevExpress.XtraEditors.ComboBoxEdit();
            this.txtName = new DevExpress.XtraEditors.TextEdit();
            this.label4 = new global::lanleRa.PelroTec.Common.ScLabel();
            this.chkUseParentData = new DevExpress.XtraEditors.CheckEdit();
            this.chkVariables = new DevExpress.XtraEditors.CheckEdit();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.txtMapID = new DevExpress.XtraEditors.ButtonEdit();
            this.checkEditEnable = new DevExpress.XtraEditors.CheckEdit();
            this.scLabel1 = new lanleRa.PelroTec.Common.ScLabel();
            this.scLabel3 = new lanleRa.PelroTec.Common.ScLabel();
            this.scLabel5 = new lanleRa.PelroTec.Common.ScLabel();
            this.chkShowInNewTab = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFailure.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSuccess.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseParentData.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkVariables.Properties)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMapID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditEnable.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowInNewTab.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // cmbFailure
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.cmbFailure, 3);
            this.cmbFailure.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbFailure.EditValue = " ";
            this.cmbFailure.Location = new System.Drawing.Point(94, 29);
            this.cmbFailure.Name = "cmbFailure";
            this.cmbFailure.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbFailure.Properties.Items.AddRange(new object[] {
            "Quit",
            "Go to next step",
            "Cancel processing"});
            this.cmbFailure.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbFailure.Size = new System.Drawing.Size(223, 20);
            this.cmbFailure.TabIndex = 4;
            this.cmbFailure.EditValueChanged += new System.EventHandler(this.cmbFailure_EditValueChanged);
            // 
            // cmbSuccess
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.cmbSuccess, 3);
            this.cmbSuccess.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbSuccess.Location = new System.Drawing.Point(94, 55);
            this.cmbSuccess.Name = "cmbSuccess";
            this.cmbSuccess.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbSuccess.Properties.Items.AddRange(new object[] {
            "Quit",
            "Go to next step",
            "Cancel processing"});
            this.cmbSuccess.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbSuccess.Size = new System.Drawing.Size(223, 20);
            this.cmbSuccess.TabIndex = 6;
            this.cmbSuccess.EditValueChanged += new System.EventHandler(this.cmbSuccess_EditValueChanged);
            // 
            // txtName
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.txtName, 3);
            this.txtName.Location = new System.Drawing.Point(94, 3);
            this.txtName.Name = "txtName";
            this.txtName.Properties.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.txtName.Properties.Appearance.Options.UseBackColor = true;
            this.txtName.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtName.Size = new System.Drawing.Size(223, 20);
            this.txtName.TabIndex = 1;
            this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
            this.txtName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtName_KeyPress);
            // 
            // label4
            // 
            this.label4.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Appearance.ForeColor = System.Drawing.Color.Red;
            this.label4.Appearance.Options.UseFont = true;
            this.label4.Appearance.Options.UseForeColor = true;
            this.label4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label4.Location = new System.Drawing.Point(3, 90);
            this.label4.Name = "label4";
            this.label4.Required = true;
            this.label4.Size = new System.Drawing.Size(85, 20);
            this.label4.TabIndex = 7;
            this.label4.Text = " Map Id";
            // 
            // chkUseParentData
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.chkUseParentData, 2);
            this.chkUseParentData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkUseParentData.Location = new System.Drawing.Point(3, 116);
            this.chkUseParentData.Name = "chkUseParentData";
            this.chkUseParentData.Properties.Caption = " Use data from parent map";
            this.chkUseParentData.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.chkUseParentData.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkUseParentData.Size = new System.Drawing.Size(205, 19);
            this.chkUseParentData.TabIndex = 9;
            this.chkUseParentData.CheckedChanged += new System.EventHandler(this.chkUseParentData_CheckedChanged);
            // 
            // chkVariables
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.chkVariables, 2);
            this.chkVariables.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkVariables.Location = new System.Drawing.Point(3, 141);
            this.chkVariables.Name = "chkVariables";
            this.chkVariables.Properties.Caption = " Use variables from parent map";
            this.chkVariables.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.chkVariables.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkVariables.Size = new System.Drawing.Size(205, 19);
            this.chkVariables.TabIndex = 10;
            this.chkVariables.CheckedChanged += new System.EventHandler(this.chkVariables_CheckedChanged);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 7;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this.checkEditEnable, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.scLabel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.chkVariables, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.scLabel3, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.chkUseParentData, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.scLabel5, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.label4, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtName, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.cmbSuccess, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.cmbFailure, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtMapID, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.chkShowInNewTab, 0, 7);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 9;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 9F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(494, 244);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // txtMapID
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.txtMapID, 3);
            this.txtMapID.Location = new System.Drawing.Point(94, 90);
            this.txtMapID.Name = "txtMapID";
            this.txtMapID.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtMapID.Properties.ReadOnly = true;
            this.txtMapID.Size = new System.Drawing.Size(223, 20);
            this.txtMapID.TabIndex = 8;
            this.txtMapID.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtMapID_ButtonClick);
            this.txtMapID.TextChanged += new System.EventHandler(this.txtMapID_TextChanged);
            // 
            // checkEditEnable
            // 
            this.checkEditEnable.Dock = System.Windows.Forms.DockStyle.Left;
            this.checkEditEnable.Location = new System.Drawing.Point(323, 3);
            this.checkEditEnable.Name = "checkEditEnable";
            this.checkEditEnable.Properties.Caption = "Enable";
            this.checkEditEnable.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.checkEditEnable.Size = new System.Drawing.Size(75, 20);
            this.checkEditEnable.TabIndex = 2;
            this.checkEditEnable.CheckedChanged += new System.EventHandler(this.checkEditEnable_CheckedChanged);
            // 
            // scLabel1
            // 
            this.scLabel1.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.scLabel1.Appearance.ForeColor = System.Drawing.Color.Red;
            this.scLabel1.Appearance.Options.UseFont = true;
            this.scLabel1.Appearance.Options.UseForeColor = true;
            this.scLabel1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.scLabel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scLabel1.Location = new System.Drawing.Point(3, 3);
            this.scLabel1.Name = "scLabel1";
            this.scLabel1.Required = true;
            this.scLabel1.Size = new System.Drawing.Size(85, 20);
            this.scLabel1.TabIndex = 0;
            this.scLabel1.Text = " Task Name";
            // 
            // scLabel3
            // 
            this.scLabel3.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.scLabel3.Appearance.ForeColor = System.Drawing.Color.Red;
            this.scLabel3.Appearance.Options.UseFont = true;
            this.scLabel3.Appearance.Options.UseForeColor = true;
            this.scLabel3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.scLabel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scLabel3.Location = new System.Drawing.Point(3, 29);
            this.scLabel3.Name = "scLabel3";
            this.scLabel3.Required = true;
            this.scLabel3.Size = new System.Drawing.Size(85, 20);
            this.scLabel3.TabIndex = 3;
            this.scLabel3.Text = " On Failure";
            // 
            // scLabel5
            // 
            this.scLabel5.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.scLabel5.Appearance.ForeColor = System.Drawing.Color.Red;
            this.scLabel5.Appearance.Options.UseFont = true;
            this.scLabel5.Appearance.Options.UseForeColor = true;
            this.scLabel5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.scLabel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scLabel5.Location = new System.Drawing.Point(3, 55);
            this.scLabel5.Name = "scLabel5";
            this.scLabel5.Required = true;
            this.scLabel5.Size = new System.Drawing.Size(85, 20);
            this.scLabel5.TabIndex = 5;
            this.scLabel5.Text = " On Success";
            // 
            // chkShowInNewTab
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.chkShowInNewTab, 2);
            this.chkShowInNewTab.Location = new System.Drawing.Point(3, 166);
            this.chkShowInNewTab.Name = "chkShowInNewTab";
            this.chkShowInNewTab.Properties.Caption = "Show run map in new tab";
            this.chkShowInNewTab.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.chkShowInNewTab.Size = new System.Drawing.Size(205, 19);
            this.chkShowInNewTab.TabIndex = 11;
            this.chkShowInNewTab.CheckedChanged += new System.EventHandler(this.chkShowInNewTab_CheckedChanged);
            // 
            // FormMapTasksRunMap
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(494, 244);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.HelpContextKey = 100037;
            this.Name = "FormMapTasksRunMap";
            this.Text = "FormMapTasksRunMap";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMapTasksRunMap_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMapTasksRunMap_FormClosed);
            this.Load += new System.EventHandler(this.FormMapTasksRunMap_Load);
            ((System.ComponentModel.ISupportInitialize)(this.cmbFailure.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSuccess.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseParentData.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkVariables.Properties)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMapID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditEnable.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowInNewTab.Properties)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
