/*
 * A WinForms editor for one script task of a map, built on FormCalculatedBase, whose Handle*
 * overrides feed the task's name, code and outcome choices into the form and write edits back into
 * a TaskScript. One constructor starts a new task with the next sequence number for its type, and
 * the task is added to the map on save; the other edits an existing task and locks its name.
 * Before saving, validation requires a name, a code body, a literal return true/false and, for new
 * tasks, a name not already used. Closing the form refreshes the owning FormTasks list.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;
using System.Collections.Generic;
using lanleRa.PelroTec.ADPicker;

namespace lanleRa.PelroTec.UI
{
    public class FormTaskCode : FormCalculatedBase
    {
        #region Declarations

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lblFail;
        private System.Windows.Forms.Label lblSuccess;
        private System.Windows.Forms.ComboBox cmbOnFailure;
        private System.Windows.Forms.ComboBox cmbSuccess;

        /// <summary>
        /// The task being edited; every handler below writes its changes straight into this object.
        /// </summary>
        private TaskScript _task;

        private Map _map;
        /// <summary>
        /// True only when the new-task constructor was used; it turns on the duplicate-name check,
        /// adding to a map list on save, and skipping the restore on cancel.
        /// </summary>
        private bool _addToCollection;
        private FormTasks _formTasks;
        /// <summary>
        /// Set after a successful save, so validating the same new task again does not report its
        /// own saved name as a duplicate.
        /// </summary>
        private bool _saved;
        /// <summary>
        /// Holds whichever executer was created last by the two HandleCreate methods.
        /// </summary>
        private ExecuteCodeHelper _executer;

        #endregion Declarations

        #region Constructors

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Both combos hold two items, so index 0 means "Quit" and 1 means "Go to next step";
        /// OnSuccess and OnFailure store these indexes as integers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblFail = new System.Windows.Forms.Label();
            this.lblSuccess = new System.Windows.Forms.Label();
            this.cmbOnFailure = new System.Windows.Forms.ComboBox();
            this.cmbSuccess = new System.Windows.Forms.ComboBox();
            // 
            // lblSuccess
            // 
            this.dexLabelProvider.SetLinkField(this.lblSuccess, "cmbSuccess");
            this.lblSuccess.Location = new System.Drawing.Point(391, 40);
            this.lblSuccess.Name = "lblSuccess";
            this.lblSuccess.Size = new System.Drawing.Size(79, 13);
            this.lblSuccess.TabIndex = 80;
            this.lblSuccess.Text = "On Success";
            // 
            // lblFail
            // 
            this.dexLabelProvider.SetLinkField(this.lblFail, "cmbOnFailure");
            this.lblFail.Location = new System.Drawing.Point(650, 40);
            this.lblFail.Name = "lblFail";
            this.lblFail.Size = new System.Drawing.Size(79, 13);
            this.lblFail.TabIndex = 80;
            this.lblFail.Text = "On Fail";
            // 
            // cmbOnFailure
            // 
            this.cmbOnFailure.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOnFailure.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbOnFailure.FormattingEnabled = true;
            this.cmbOnFailure.Items.AddRange(new object[] {
            "Quit",
            "Go to next step"});
            this.cmbOnFailure.Location = new System.Drawing.Point(769, 34);
            this.cmbOnFailure.Name = "cmbOnFailure";
            this.cmbOnFailure.Size = new System.Drawing.Size(134, 21);
            this.cmbOnFailure.TabIndex = 79;
            this.cmbOnFailure.SelectionChangeCommitted += new System.EventHandler(this.cmbOnFailure_SelectedIndexChanged);
            // 
            // cmbSuccess
            // 
            this.cmbSuccess.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSuccess.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbSuccess.FormattingEnabled = true;
            this.cmbSuccess.Items.AddRange(new object[] {
            "Quit",
            "Go to next step"});
            this.cmbSuccess.Location = new System.Drawing.Point(506, 34);
            this.cmbSuccess.Name = "cmbSuccess";
            this.cmbSuccess.Size = new System.Drawing.Size(134, 21);
            this.cmbSuccess.TabIndex = 78;
            this.cmbSuccess.SelectionChangeCommitted += new System.EventHandler(this.cmbSuccess_SelectionChangeCommitted);
            // 
            // FormTaskCode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(908, 629);
            this.Controls.Add(this.lblFail);
            this.Controls.Add(this.lblSuccess);
            this.Controls.Add(this.cmbOnFailure);
            this.Controls.Add(this.cmbSuccess);
            this.Name = "FormCalculatedField";
            this.Text = "Calculated Field";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// The sequence is set after the TaskScript exists because GetNextSequence needs the task's
        /// type.
        /// </summary>
        public FormTaskCode(Task.TaskTypes type, Map map, FormTasks formTasks, DataTable tblGeneric)
            : base(map.LanguageID, map.MessageHelper, tblGeneric)
        {
            InitializeComponent();

            _task = new TaskScript(map, type);
            _map = map;
            _addToCollection = true;
            _formTasks = formTasks;

            _task.Sequence = _map.GetNextSequence(_task.TaskType);
        }

        /// <summary>
        /// The name box is disabled here because the name is what FindTask uses to look the task
        /// up.
        /// </summary>
        public FormTaskCode(TaskScript task, Map map, FormTasks formTasks, DataTable tblGeneric)
            : base(map.LanguageID, map.MessageHelper, tblGeneric)
        {
            InitializeComponent();

            _task = task;
            txtName.Enabled = false;
            _map = map;
            _addToCollection = false;
            _formTasks = formTasks;
        }

        #endregion Constructors

        #region FormCalculatedBase Overrides

        public override string HandleSetOriginalScript()
        {
            return _task.Code;
        }

        public override void HandleSetupTree()
        {
            treeViewFunctions.Nodes["nodeSourceColumns"].Nodes.Clear();
        }

        public override void HandleSetupVisual()
        {
            txtName.Text = _task.Name;
            // Splitting on line feeds shows each stored line of code as its own line in the
            // editor.
            txtSyntax.Lines = _task.Code.Split('\n');
            // The stored integers are used directly as indexes, so they must match the two items:
            // 0 or 1, or -1 for no selection.
            cmbOnFailure.SelectedIndex = _task.OnFailure;
            cmbSuccess.SelectedIndex = _task.OnSuccess;
            this.Text = "Script Task";
        }

        public override void HandleScriptChanged()
        {
            _task.Changed = true;
            // Changed is set on every edit, but the code is only replaced when the trimmed texts
            // differ, so an edit that only adds or removes surrounding whitespace keeps the old
            // code.
            if (txtSyntax.Text.Trim() != _task.Code.Trim())
            {
                _task.Code = txtSyntax.Text;
            }
        }

        public override void HandleNameChanged()
        {
            _task.Changed = true;

            if (txtName.Text.Trim() != _task.Name.Trim())
            {
                _task.Name = txtName.Text;
            }
        }

        public override bool HandleCheckChanged()
        {
            return _task.Changed;
        }

        public override void HandleClose(FormClosingEventArgs e)
        {
            _formTasks.DisplayData();
        }

        public override bool HandleValidate()
        {
            if (_task.Name == string.Empty)
            {
                _map.MessageHelper.Show(_map.LanguageID, (int)MessageEnum.PleaseSpecifyName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }

            if (_task.Code == string.Empty)
            {
                _map.MessageHelper.Show(_map.LanguageID, (int)MessageEnum.PleaseSpecifyCodeBody, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }

            // This is a plain, case-insensitive text search: "return True;" passes, but "return
            // true" with two spaces fails, and whether the statement can ever run is not checked.
            if (!_task.Code.ToUpper().Contains("RETURN FALSE") && !_task.Code.ToUpper().Contains("RETURN TRUE"))
            {
                _map.MessageHelper.Show(_map.LanguageID, (int)MessageEnum.ResultReturnDoesNotExistInCode, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }

            if (_addToCollection)
            {
                Task task = _map.FindTask(_task.Name, _task.TaskType);
                // A result with an empty Name means nothing matched. The name comparison ignores
                // case, so "Load" clashes with "load". Tasks shown as existing records and tasks
                // already saved in this form are not checked.
                if (task.Name != string.Empty && task.Name.ToLower() == _task.Name.ToLower() && !_task.DisplayingExisting && !_saved)
                {
                    _map.MessageHelper.Show(_map.LanguageID, (int)MessageEnum.TaskWithThisNameAlreadyExists, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }
            }

            return true;
        }

        public override bool HandleSave()
        {
            if (_task.Save())
            {
                if (_addToCollection)
                {
                    // Only these six types are placed in a map list; a task of any other type is
                    // saved but added to none.
                    switch (_task.TaskType)
                    {
                        case Task.TaskTypes.MapBeforeExecute:
                            AddRemoveTask(_task, _map.TasksMapBefore);
                            break;

                        case Task.TaskTypes.MapAfterSuccess:
                            AddRemoveTask(_task, _map.TasksMapAfterSuccess);
                            break;

                        case Task.TaskTypes.MapAfterFail:
                            AddRemoveTask(_task, _map.TasksMapAfterFail);
                            break;

                        case Task.TaskTypes.DocumentBeforeExecute:
                            AddRemoveTask(_task, _map.TasksDocumentBefore);
                            break;

                        case Task.TaskTypes.DocumentAfterSuccess:
                            AddRemoveTask(_task, _map.TasksDocumentAfterSuccess);
                            break;

                        case Task.TaskTypes.DocumentAfterFail:
                            AddRemoveTask(_task, _map.TasksDocumentAfterFail);
                            break;
                    }
                }

                _saved = true;
                return _saved;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// When a task with this name is found, the entry equal to the edited task is removed
        /// before it is added again, so saving twice does not leave it in the list twice.
        /// </summary>
        private void AddRemoveTask(Task _task, List<Task> list)
        {
            Task task = _map.FindTask(_task.Name, _task.TaskType);
            if (task.Name != string.Empty)
            {
                list.Remove(_task);
            }
            list.Add(_task);
        }

        public override ExecuteCodeHelper HandleCreateFullExecuter()
        {
            // ALL is the default, and each later test overrides it: document types use DOCUMENT,
            // map after-fail and after-success use AFTEREXECUTE, and map before-execute uses
            // BEFOREEXECUTE.
            ExecuteCodeHelper.AssemblyOptions option = ExecuteCodeHelper.AssemblyOptions.ALL;
            if (_task.TaskType == Task.TaskTypes.DocumentBeforeExecute || _task.TaskType == Task.TaskTypes.DocumentAfterFail || _task.TaskType == Task.TaskTypes.DocumentAfterSuccess)
            {
                option = ExecuteCodeHelper.AssemblyOptions.DOCUMENT;
            }
            if (_task.TaskType == Task.TaskTypes.MapAfterFail || _task.TaskType == Task.TaskTypes.MapAfterSuccess)
            {
                option = ExecuteCodeHelper.AssemblyOptions.AFTEREXECUTE;
            }
            if (_task.TaskType == Task.TaskTypes.MapBeforeExecute)
            {
                option = ExecuteCodeHelper.AssemblyOptions.BEFOREEXECUTE;
            }
            return _executer = new ExecuteCodeHelper(_map, option, this.TableGeneric.Columns);
        }

        public override ExecuteCodeHelper HandleCreateFunctionOnlyExecuter()
        {
            // The function-only executer is built from the map's script language and an empty
            // array, so no table columns are passed to it.
            return _executer = new ExecuteCodeHelper(ExecuteCodeHelper.FunctionString(_map.ScriptLanguage), _map.ScriptLanguage, new string[0]);
        }

        public override void HandleCancel()
        {
            // Only an existing task is restored to its stored values; a new task was never added
            // to a list, so nothing needs to be undone.
            if (!_addToCollection)
            {
                _task.DisplayExistingRecord();
            }
        }

        #endregion FormCalculatedBase Overrides

        #region Events

        /// <summary>
        /// Both combo handlers are wired to SelectionChangeCommitted, which fires only when the
        /// user picks an item, not when HandleSetupVisual sets SelectedIndex in code.
        /// </summary>
        private void cmbSuccess_SelectionChangeCommitted(object sender, EventArgs e)
        {
            _task.Changed = true;
            if (cmbSuccess.SelectedIndex != _task.OnSuccess)
            {
                _task.OnSuccess = cmbSuccess.SelectedIndex;
            }
        }

        private void cmbOnFailure_SelectedIndexChanged(object sender, EventArgs e)
        {
            _task.Changed = true;
            if (cmbOnFailure.SelectedIndex != _task.OnFailure)
            {
                _task.OnFailure = cmbOnFailure.SelectedIndex;
            }
        }

        #endregion Events
    }
}
