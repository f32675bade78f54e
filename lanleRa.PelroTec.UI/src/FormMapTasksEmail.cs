/*
 * Edits one TaskSendMail in place. The constructor snapshots the task into _oldMail, Load copies
 * the task into the controls, and every change handler writes the control value straight back into
 * _task, setting _changed for text and combo fields. The lookup buttons open FormLookup over
 * global variable names; for Execute, Export and Validation tasks the list also holds map source
 * columns as "_" plus the column name, and the choice is inserted at the caret. HandleSave
 * validates and, in add mode only, appends the task to the map. HandleCancel restores the snapshot
 * or removes the new task, and closing with pending changes routes to one of the two. HandleTest
 * sends a copy with global variables substituted, then reports addresses that fail to parse.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using lanleRa.PelroTec.Common;
using lanleRa.PelroTec.Engine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace lanleRa.PelroTec.UI
{
    public class FormMapTasksEmail : TaskForm
    {
        #region Fields

        /// <summary>
        /// True for a task not yet in _map.Tasks. In that mode the name is editable, save appends
        /// the task, cancel removes it and ValidateTask checks for a duplicate name. False means an
        /// existing task is edited in place.
        /// </summary>
        private bool _addToCollection; 
        /// <summary>
        /// Set by text, combo and lookup handlers and cleared by save, cancel and delete;
        /// FormClosing prompts only while it is true.
        /// </summary>
        private bool _changed;
        /// <summary>
        /// Holds the most recent lookup dialog and is replaced on every lookup.
        /// </summary>
        private FormLookup _frmLookup;
        private Map _map;
        /// <summary>
        /// Snapshot taken in the constructor, before any control can write to _task; HandleCancel
        /// copies fields back from it in edit mode.
        /// </summary>
        private TaskSendMail _oldMail; 
        
        /// <summary>
        /// The live task that every handler writes into directly, so its fields change before any
        /// save.
        /// </summary>
        public TaskSendMail _task;
        /// <summary>
        /// Never added to the form's controls; the template lookup writes the chosen template id
        /// into it, and btnLoad_Click reads it and then clears it.
        /// </summary>
        private TextBox _txtTemplate;

        private System.ComponentModel.IContainer components;
        private TextEdit txtName;
        private ScLabel label1;
        public ComboBoxEdit cmbFailure;
        public ComboBoxEdit cmbSuccess;
        private ScLabel label2;
        private ScLabel label3;
        private ScLabel label4;
        private ScLabel label5;
        private ScLabel label6;
        private ScLabel label7;
        private ScLabel label8;
        private ScLabel label9;
        private SimpleButton btnInsertMessage;
        private SimpleButton btnLoad;
        public MemoEdit txtMessage;
        private TableLayoutPanel tableLayoutPanel1;
        public ButtonEdit txtTo;
        public ButtonEdit txtCc;
        public ButtonEdit txtBcc;
        public ButtonEdit txtFrom;
        public ButtonEdit txtSubject;
        private CheckEdit checkEditEnable;
        private CheckEdit checkEditIncludeValidationErrors;
        private CheckEdit checkEditIncludeProcessErrors;

        #endregion Fields

        /// <summary>
        /// Initialize class
        /// </summary>
        public FormMapTasksEmail(Map map, TaskSendMail task, bool add)
        {
            // Builds the controls and wires their handlers first; control text is not filled until
            // Load, so the handlers cannot yet overwrite _task.
            InitializeComponent();

            // initialize fields
            _map = map;
            _task = task;
            // Must run before the user can edit anything, or cancel would restore edited values;
            // it reads task.Map, so a null task throws here.
            InitOldMail(_task);
            FixDexUIFormOverrides();
            _txtTemplate = new TextBox();
            _addToCollection = add;
        }

        #region Event Handlers

        private void FormMapTasksEmail_Load(object sender, EventArgs e)
        {
            // Only map-level failure and success tasks show the two include-errors check boxes.
            if (_task != null && (_task.TaskType == TaskBase.TaskTypes.MapPostFailure || _task.TaskType == TaskBase.TaskTypes.MapPostSuccess))
            {
                // Show the error checkBoxes for these task types
                checkEditIncludeProcessErrors.Visible = true;
                checkEditIncludeValidationErrors.Visible = true;
            }
            else
            {
                // Hide error checkBoxes for the rest
                checkEditIncludeProcessErrors.Visible = false;
                checkEditIncludeValidationErrors.Visible = false;
            }
            // Filling the controls fires their change handlers, but each handler writes only when
            // the control differs from _task, so values loaded unchanged leave _changed false.
            ShowExistingRecord();
        }

        /// <summary>
        /// The form runs without a border inside a parent control, so it detaches itself from that
        /// parent once closed.
        /// </summary>
        private void FormMapTasksEmail_FormClosed(object sender, FormClosedEventArgs e)
        {
            // remove the parent of this form.
            Parent.Controls.Remove(this);
        }

        private void FormMapTasksEmail_FormClosing(object sender, FormClosingEventArgs e)
        {
            // if user made change then check if user wants to save them. 
            if (_changed)
            {
                // No discards the edits through HandleCancel; Yes tries HandleSave.
                if (MessageHelper.Show(266, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    HandleCancel();
                }
                else
                {
                    if (!HandleSave())
                    {
                        // A failed validation keeps the form open so the user can correct the
                        // entry.
                        e.Cancel = true;
                    }
                }
            }
        }

        /// <summary>
        /// Event handler for inserting text into the message box.
        /// </summary>
        private void btnInsertMessage_Click(object sender, EventArgs e)
        {
            // SelectionStart passes the caret position as the insertion point; _changed is set
            // even when the lookup is closed without a choice.
            LookupVariable(txtMessage, txtMessage.SelectionStart);
            _changed = true;
        }

        /// <summary>
        /// Event handler for loading an email template
        /// </summary>
        private void btnLoad_Click(object sender, EventArgs e)
        {
            // first get a lookup table from database containing email templates.
            List<ReturnToTextBoxOption> returnTextBox = new List<ReturnToTextBoxOption>
            {
                new ReturnToTextBoxOption(_txtTemplate, 0)
            };

            // The column headed Name shows the template id; option index 0 sends that id back into
            // _txtTemplate.
            List<ColumnOption> columns = new List<ColumnOption>
            {
                new ColumnOption("Name", "TaskSendMailTemplateId", true),
                new ColumnOption("Description", "Description", true)
            };

            DataTableLookupOption options = new DataTableLookupOption(EntityBase.ReturnSQLResults("Select TaskSendMailTemplateId, Description from TaskSendMailTemplate order by TaskSendMailTemplateId asc"), "Email Template Lookup", "Templates", returnTextBox, columns);

            _frmLookup = new FormLookup(options);
            RoutineHelper.CentreWindowsForm(_frmLookup, this);
            _frmLookup.ShowDialog();

            // check the textbox.       
            if (_txtTemplate.Text != string.Empty)
            {
                TaskSendMailTemplate sendMailtemplate = EntityBase.Get<TaskSendMailTemplate>(_txtTemplate.Text);
                if (sendMailtemplate != null)
                {
                    // The selection dialog receives this form and the map; _changed is set after
                    // it closes, whatever it did.
                    Form frmVar = new FormSendMailTemplateSelect(sendMailtemplate, this,_map);
                    RoutineHelper.CentreWindowsForm(frmVar, this);
                    frmVar.ShowDialog();
                    frmVar.Dispose();
                    _changed = true;
                }
                // Cleared so the next load starts empty and does not reuse the previous id.
                _txtTemplate.Text = string.Empty;
            }
        }

        private void cmbFailure_EditValueChanged(object sender, EventArgs e)
        {
            // Stores the item position, taken from the designer list: Quit 0, Go to next step 1,
            // Cancel processing 2, and -1 when nothing is selected.
            if (_task.OnFailure != cmbFailure.SelectedIndex)
            {
                _task.OnFailure = cmbFailure.SelectedIndex;
                _changed = true;
            }
        }

        private void cmbSuccess_EditValueChanged(object sender, EventArgs e)
        {
            if (_task.OnSuccess != cmbSuccess.SelectedIndex)
            {
                _task.OnSuccess = cmbSuccess.SelectedIndex;
                _changed = true;
            }
        }

        /// <summary>
        /// Event handler for "Bcc Address" change.
        /// </summary>
        private void txtBcc_TextChanged(object sender, EventArgs e)
        {
            // Writing only on a real difference is what keeps the fill done by ShowExistingRecord
            // from marking the form changed.
            if (_task.BccAddress != txtBcc.Text)
            {
                _task.BccAddress = txtBcc.Text;
                _changed = true;
            }
        }

        private void txtBcc_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            LookupVariable(txtBcc, txtBcc.SelectionStart);
            _changed = true;
        }

        private void txtCc_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            LookupVariable(txtCc, txtCc.SelectionStart);
            _changed = true;
        }

        /// <summary>
        /// Event handler for "Cc Address" change.
        /// </summary>
        private void txtCc_TextChanged(object sender, EventArgs e)
        {
            if (_task.CcAddress != txtCc.Text )
            {
                _task.CcAddress = txtCc.Text;
                _changed = true;
            }
        }
        
        private void txtFrom_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            LookupVariable(txtFrom, txtFrom.SelectionStart);
            _changed = true;
        }

        /// <summary>
        /// Event handler for "From Address" change.
        /// </summary>
        private void txtFrom_TextChanged(object sender, EventArgs e)
        {
            if (_task.FromAddress != txtFrom.Text ) 
            {
                _task.FromAddress = txtFrom.Text;
                _changed = true;
            }
        }

        /// <summary>
        /// Event handler for "Message" change.
        /// </summary>
        private void txtMessage_TextChanged(object sender, EventArgs e)
        {
            if (_task.Message != txtMessage.Text)
            {
                _task.Message = txtMessage.Text;
                _changed = true;
            }
        }

        /// <summary>
        /// Event handler for task name key press.
        /// </summary>
        private void txtName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Blocks space, symbols and punctuation while keeping underscore. For example '-' is
            // punctuation and is dropped, while '_' counts as punctuation but passes; letters and
            // digits always pass. The designer also forces the text to upper case.
            if (char.IsSymbol(e.KeyChar) || e.KeyChar == ' ' || char.IsPunctuation(e.KeyChar))
            {
                if (e.KeyChar != '_')
                {
                    e.Handled = true;
                }
            }
        }

        private void txtName_TextChanged(object sender, EventArgs e)
        {
            // Compares against the trimmed text but stores the text as typed.
            if (_task.TaskName != txtName.Text.Trim())
            {
                _task.TaskName = txtName.Text;
                _changed = true;
            }
        }

        private void txtSubject_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            LookupVariable(txtSubject, txtSubject.SelectionStart);
            _changed = true;
        }

        /// <summary>
        /// Event handler for "Subject" change.
        /// </summary>
        private void txtSubject_TextChanged(object sender, EventArgs e)
        {
            if (_task.Subject != txtSubject.Text)
            {
                _task.Subject = txtSubject.Text;
                _changed = true;
            }
        }

        /// <summary>
        /// Event handler for "Variable" look up.
        /// </summary>
        private void txtTo_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            LookupVariable(txtTo, txtTo.SelectionStart);
            _changed = true;
        }

        /// <summary>
        /// Event handler for "To Address" change.
        /// </summary>
        private void txtTo_TextChanged(object sender, EventArgs e)
        {
            // Compares against the trimmed text but stores the text as typed.
            if (_task.ToAddress != txtTo.Text.Trim())
            {
                _task.ToAddress = txtTo.Text;
                _changed = true;
            }
        }

        private void checkEditEnable_CheckedChanged(object sender, EventArgs e)
        {
            // The three check box handlers write through without setting _changed. When a new task
            // is loaded, ShowExistingRecord checks this box, which sets _task.Enable to true.
            _task.Enable = checkEditEnable.CheckState == CheckState.Checked ? true : false;
        }

        private void checkEditIncludeValidationErrors_CheckedChanged(object sender, EventArgs e)
        {
            _task.IncludeValidationErrors = checkEditIncludeValidationErrors.Checked;
        }

        private void checkEditIncludeProcessErrors_CheckedChanged(object sender, EventArgs e)
        {
            _task.IncludeProcessErrors = checkEditIncludeProcessErrors.Checked;
        }

        /// <summary>
        /// Fix the style problems
        /// </summary>
        private void FixDexUIFormOverrides()
        {
        }

        /// <summary>
        /// Make copy of the existing task.
        /// </summary>
        private void InitOldMail(TaskSendMail task)
        {
            // Copies the map, type, address, text, outcome, enable and include-errors values.
            // TaskName is not copied.
            _oldMail = new TaskSendMail(task.Map, task.TaskType)
            {
                ToAddress = task.ToAddress,
                CcAddress = task.CcAddress,
                BccAddress = task.BccAddress,
                FromAddress = task.FromAddress,
                Subject = task.Subject,
                Message = task.Message
            };
            _oldMail.OnFailure = task.OnFailure;
            _oldMail.OnSuccess = task.OnSuccess;
            _oldMail.Enable = task.Enable;
            _oldMail.IncludeProcessErrors = task.IncludeProcessErrors;
            _oldMail.IncludeValidationErrors = task.IncludeValidationErrors;
        }

        /// <summary>
        /// Display a lookup table of all global variables and insert into tester's textbox
        /// </summary>
        private void LookupVariable(TextBox textBox, int position)
        {
            // get the table from the database.
            List<ReturnToTextBoxOption> returnTextBox = new List<ReturnToTextBoxOption>
            {
                new ReturnToTextBoxOption(textBox, 0)
            };

            List<ColumnOption> columns = new List<ColumnOption>
            {
                new ColumnOption("Name", "Name", true),
                new ColumnOption("SelectedValue", "SelectedValue", false)
            };

            IList global = EntityBase.ReturnSQLResults("Select Name, Name as Name1 from GlobalVariable order by Name asc");

            if (_task.TaskType == TaskBase.TaskTypes.DocumentPre || _task.TaskType == TaskBase.TaskTypes.DocumentPostSuccess || _task.TaskType == TaskBase.TaskTypes.DocumentPostFailure)
            {
                foreach (ColumnBase col in _task.Map.Columns.Where(w => w.GetType() == typeof(DataSourceColumn)).OrderBy(c => c.Name))
                {
                    global.Add(new object[] { "_" + col.Name, col.Name }); //leave this as '_'+col.Name and do not convert to GenerateColumnName method
                }
            }
            DataTableLookupOption options = new DataTableLookupOption(global, "Variable Lookup", "Variables", returnTextBox, columns);

            _frmLookup = new FormLookup(options, true, position,false);
            _frmLookup.ShowDialog();
            _changed = true;
        }

        /// <summary>
        /// Overloaded Method. Display a lookup table of all global variables and insert into tester's textbox
        /// </summary>
        private void LookupVariable(DevExpress.XtraEditors.TextEdit textBox, int position)
        {
            // get the table from the database.
            List<ReturnToTextBoxOption> returnTextBox = new List<ReturnToTextBoxOption>
            {
                new ReturnToTextBoxOption(textBox, 0)
            };

            // Both columns are bound to Name; only the first is visible, and option index 0
            // returns that column into the edit.
            List<ColumnOption> columns = new List<ColumnOption>
            {
                new ColumnOption("Name", "Name", true),
                new ColumnOption("SelectedValue", "SelectedValue", false)
            };

            // The query returns Name twice so each row fills both lookup columns.
            IList global = EntityBase.ReturnSQLResults("Select Name, Name as Name1 from GlobalVariable order by Name asc");

            if (_task.TaskType == TaskBase.TaskTypes.DocumentPre || _task.TaskType == TaskBase.TaskTypes.DocumentPostSuccess || _task.TaskType == TaskBase.TaskTypes.DocumentPostFailure)
            {
                // Matches the exact DataSourceColumn type, so subclasses are skipped. Rows are
                // appended after the global variables and sorted by name. For example, column
                // Amount adds the row "_Amount", and that text is what gets inserted.
                foreach (ColumnBase col in _task.Map.Columns.Where(w => w.GetType() == typeof(DataSourceColumn)).OrderBy(c => c.Name))
                {
                    global.Add(new object[] { "_" + col.Name, col.Name }); //leave this as '_'+col.Name and do not convert to GenerateColumnName method
                }
            }
            DataTableLookupOption options = new DataTableLookupOption(global, "Variable Lookup", "Variables", returnTextBox, columns);

            // position is the caret index taken from SelectionStart by the caller.
            _frmLookup = new FormLookup(options, true, position,false);
            RoutineHelper.CentreWindowsForm(_frmLookup,this);
            _frmLookup.ShowDialog();
            _frmLookup.Dispose();
            _changed=true;
        }

        /// <summary>
        /// Check if text contains the parameter names.
        /// </summary>
        private bool MailContains(string name)
        {
            // Performs an ordinal, case-sensitive substring test over all six text fields and
            // stops at the first hit. For example, "_Id" is also found inside "_IdCode".
            if (_task.ToAddress.Contains(name))
            {
                return true;
            }
            if (_task.CcAddress.Contains(name))
            {
                return true;
            }
            if (_task.BccAddress.Contains(name))
            {
                return true;
            }
            if (_task.FromAddress.Contains(name))
            {
                return true;
            }
            if (_task.Subject.Contains(name))
            {
                return true;
            }
            if (_task.Message.Contains(name))
            {
                return true;
            }
            return false;
        }

        private void ShowExistingRecord()
        {
            txtName.Text = _task.TaskName;

            // In edit mode the name is locked, because HandleDelete finds the task in the map by
            // this name.
            if (!_addToCollection)
            {
                // if in edit mode then disable name and show enable checkbox.
                txtName.Enabled = false;
                checkEditEnable.CheckState = _task.Enable? CheckState.Checked : CheckState.Unchecked;
            }
            else
            {
                txtName.Enabled = true;

                // automatically set enable as checked if new record. 
                checkEditEnable.CheckState = CheckState.Checked;
            }

            txtTo.Text = _task.ToAddress;
            txtCc.Text = _task.CcAddress;
            txtBcc.Text = _task.BccAddress;
            txtFrom.Text = _task.FromAddress;
            txtSubject.Text = _task.Subject;
            txtMessage.Text = _task.Message;

            // Restores the stored position; -1 leaves the combo with no selection.
            cmbFailure.SelectedIndex = _task.OnFailure;
            cmbSuccess.SelectedIndex = _task.OnSuccess;

            checkEditIncludeProcessErrors.Checked = _task.IncludeProcessErrors;
            checkEditIncludeValidationErrors.Checked = _task.IncludeValidationErrors;
        }

        /// <summary>
        /// Run validation tests and return true if the task can be saved.
        /// </summary>
        private bool ValidateTask()
        {
            // Required-field failure stops validation before the name and field checks.
            if (!_task.CheckRequired())
            {
                MessageHelper.Show(26, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            if (_addToCollection)
            {
                // Duplicate names are checked only when adding, because an edited task would find
                // itself.
                TaskBase results = _map.FindTask(_task.TaskName);

                if (results != null)
                {
                    // The comparison ignores case, so "ORDERS" and "orders" count as duplicates.
                    if (results.TaskName.ToLower() == _task.TaskName.ToLower())
                    {
                        MessageHelper.Show(100, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtName.Focus();
                        return false;
                    }
                }
            }
            
            // Recomputed on every save and every test. For example, a source column Amount and a
            // message containing "_Amount" set UsesSourceFields to true; other task types leave
            // the flag as it was.
            if (_task.TaskType == TaskBase.TaskTypes.DocumentPre || _task.TaskType == TaskBase.TaskTypes.DocumentPostSuccess || _task.TaskType == TaskBase.TaskTypes.DocumentPostFailure)
            {
                bool validFields = false;
                foreach (ColumnBase col in _task.Map.Columns.Where(w => w.GetType() == typeof(DataSourceColumn)))
                {
                    if (MailContains("_" + col.Name))
                    {
                        validFields = true;
                        break;
                    }
                }
                _task.UsesSourceFields = validFields;
            }
            return true;
        }

        #endregion Event Handlers

        #region TaskForm Implementation

        /// <summary>
        /// Handle cancel event.
        /// </summary>
        public override void HandleCancel()
        {
            // if form is in edit mode.            
            if (!_addToCollection)
            {
                // reset original tasks.
                _task.ToAddress = _oldMail.ToAddress;
                _task.CcAddress = _oldMail.CcAddress;
                _task.BccAddress = _oldMail.BccAddress;
                _task.FromAddress = _oldMail.FromAddress;
                _task.Subject = _oldMail.Subject;
                _task.Message = _oldMail.Message;
                _task.OnFailure = _oldMail.OnFailure;
                _task.OnSuccess = _oldMail.OnSuccess;
                _task.Enable = _oldMail.Enable;
                _task.IncludeProcessErrors = _oldMail.IncludeProcessErrors;
                _task.IncludeValidationErrors = _oldMail.IncludeValidationErrors;
                _changed = false;
            }
            else
            {
                //remove it
                _map.Tasks.Remove(_task);
                _changed = false;
            }
        }

        /// <summary>
        /// Handle delete event.
        /// </summary>
        public override bool HandleDelete()
        {
            DialogResult result = MessageHelper.Show(226, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            // Any answer other than No goes ahead with the delete.
            if (result != DialogResult.No)
            {
                try
                {
                    if (!_addToCollection)
                    {
                        TaskBase task = null;
                        // Matches on the exact-case name in the name box; if several tasks match,
                        // the last one is removed.
                        foreach (TaskBase t in _map.Tasks)
                        {
                            if (t.TaskName == txtName.Text)
                            {
                                task = t;
                            }
                        }
                        if (task != null)
                        {
                            _map.Tasks.Remove(task);
                            _map.IsDirty = true;
                        }
                    }
                    // In add mode nothing is in the map to remove, yet the method still reports
                    // success.
                    _changed = false;
                    return true;
                }
                catch
                {
                    // Any exception during removal is swallowed and reported as failure.
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Handle save event.
        /// </summary>
        public override bool HandleSave()
        {
            if (ValidateTask())
            {
                // if adding to collection.
                if (_addToCollection)
                {
                    // Edit mode needs no add, because _task is already the object stored in the
                    // map and was changed in place.
                    _map.Tasks.Add(_task);
                    _map.IsDirty = true;
                }
                _changed = false;
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Handle test event.
        /// </summary>
        public override bool HandleTest()
        {
            if (ValidateTask())
            {
                string message = string.Empty;
                // Works on a copy so the variable substitution below never reaches _task.
                TaskSendMail task = new TaskSendMail(_task.Map, _task.TaskType)
                {
                    ToAddress = _task.ToAddress,
                    CcAddress = _task.CcAddress,
                    BccAddress = _task.BccAddress,
                    FromAddress = _task.FromAddress,
                    Subject = _task.Subject,
                    Message = _task.Message
                };
                task.OnFailure = _task.OnFailure;
                task.OnSuccess = _task.OnSuccess;
                task.IncludeProcessErrors = _task.IncludeProcessErrors;
                task.IncludeValidationErrors = _task.IncludeValidationErrors;

                // Each variable name is replaced as plain text wherever it occurs, in the order of
                // _map.GlobalVariables, so a value inserted by one variable can still be matched
                // by a later name. Source-field tokens such as "_Amount" are not replaced here.
                foreach (GlobalVariable variable in _map.GlobalVariables)
                {
                    task.ToAddress = task.ToAddress.Replace(variable.Name, variable.Value);
                    task.CcAddress = task.CcAddress.Replace(variable.Name, variable.Value);
                    task.BccAddress = task.BccAddress.Replace(variable.Name, variable.Value);
                    task.FromAddress = task.FromAddress.Replace(variable.Name, variable.Value);
                    task.Subject = task.Subject.Replace(variable.Name, variable.Value);
                    task.Message = task.Message.Replace(variable.Name, variable.Value);
                }
                // RunTask fills message by reference; a non-empty message is shown in place of the
                // address report.
                task.RunTask(out message, Setup.Instance.SmtpServer, null, null);

                if (message != string.Empty)
                {
                    XtraMessageBox.Show(message);
                }
                else
                {
                    // Collects one label per kind of address that fails to parse, while
                    // numOfInvalidMails counts every failing entry.
                    System.Text.StringBuilder mails=new System.Text.StringBuilder();
                    int numOfInvalidMails=0;
                    if (task.ToAddress != string.Empty)
                    {
                        // Addresses are separated by ';'; empty entries, such as the one after a
                        // trailing ';', are skipped.
                        string[] emailAddress = task.ToAddress.Split(';');
                        foreach (string email in emailAddress)
                        { 
                            try
                            {
                                if (!string.IsNullOrEmpty(email))
                                {
                                    System.Net.Mail.MailAddress address=new System.Net.Mail.MailAddress(email);
                                }

                            }
                            catch 
                            { 
                                numOfInvalidMails++;
                                // Each label is added only once, however many entries of that kind
                                // fail.
                                if (!mails.ToString().Contains("mail to address"))
                                {
                                    mails.AppendFormat(mails.Length == 0 ? "Note: mail to address" : ", mail to address ");
                                }
                            }
                        }
                    }
                    if (task.CcAddress != string.Empty)
                    {
                        string[] emailAddress = task.CcAddress.Split(';');
                            foreach(string email in emailAddress )
                            {
                                try
                                {
                                    if (!string.IsNullOrEmpty(email))
                                    {
                                        System.Net.Mail.MailAddress address = new System.Net.Mail.MailAddress(email);
                                    }
                                }
                                catch 
                                {
                                    numOfInvalidMails++;
                                    if (!mails.ToString().Contains("cc address"))
                                    {
                                        mails.AppendFormat(mails.Length == 0 ? "Note: cc address" : ", cc address ");
                                    }
                                }
                            }
                    }
                    if (task.BccAddress != string.Empty)
                    {
                        string[] emailAddress = task.BccAddress.Split(';');
                        foreach (string email in emailAddress)
                        {
                            try
                            {
                                if (!string.IsNullOrEmpty(email))
                                {
                                    System.Net.Mail.MailAddress address = new System.Net.Mail.MailAddress(email);
                                }
                            }
                            catch 
                            { 
                                numOfInvalidMails++;
                                if (!mails.ToString().Contains("bcc address"))
                                {
                                    mails.AppendFormat(mails.Length == 0 ? "Note: bcc address" : ", bcc address ");
                                }
                            }
                        }
                    }

                    if (task.FromAddress != string.Empty)
                    {
                        try
                        {
                            // The sender is parsed as one whole address and is not split on ';'.
                            System.Net.Mail.MailAddress address = new System.Net.Mail.MailAddress(task.FromAddress);
                        }
                        catch 
                        {
                            numOfInvalidMails++;
                            mails.AppendFormat(mails.Length == 0 ? "Note: from address" : ", from address ");
                        }
                    }

                    if (mails.Length > 0)
                    {
                        // Picks plural wording on the total count. For example, two bad To entries
                        // and one bad From entry give "Note: mail to address, from address
                        // contain invalid email addresses." with a count of 3.
                        mails.Append(numOfInvalidMails > 1 ? " contain invalid email addresses." : " is an invalid email address");
                    }
                    
                    // Shown after every send without a RunTask message; the appended text is empty
                    // when all addresses parse.
                    MessageHelper.Show(246, MessageBoxButtons.OK, MessageBoxIcon.Information, mails.ToString());
                }

                task = null;
                return true;
            }
            return false;
        }

        #endregion TaskForm Implementation

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the controls in a seven-column, eleven-row table whose last column and message
        /// row stretch. Labels marked Required are drawn red. Both combo boxes disable text entry,
        /// so SelectedIndex can only be 0, 1, 2 or -1.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
            txtName = new TextEdit();
            label1 = new ScLabel();
            cmbFailure = new ComboBoxEdit();
            cmbSuccess = new ComboBoxEdit();
            label2 = new ScLabel();
            label3 = new ScLabel();
            label4 = new ScLabel();
            label5 = new ScLabel();
            label6 = new ScLabel();
            label7 = new ScLabel();
            label8 = new ScLabel();
            label9 = new ScLabel();
            btnInsertMessage = new SimpleButton();
            btnLoad = new SimpleButton();
            txtMessage = new MemoEdit();
            tableLayoutPanel1 = new TableLayoutPanel();
            txtTo = new ButtonEdit();
            txtCc = new ButtonEdit();
            txtBcc = new ButtonEdit();
            txtFrom = new ButtonEdit();
            txtSubject = new ButtonEdit();
            checkEditEnable = new CheckEdit();
            checkEditIncludeValidationErrors = new CheckEdit();
            checkEditIncludeProcessErrors = new CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(txtName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cmbFailure.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cmbSuccess.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtMessage.Properties)).BeginInit();
            tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(txtTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtCc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtBcc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtSubject.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditEnable.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditIncludeValidationErrors.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditIncludeProcessErrors.Properties)).BeginInit();
            SuspendLayout();
            // 
            // txtName
            // 
            tableLayoutPanel1.SetColumnSpan(txtName, 3);
            txtName.Location = new System.Drawing.Point(89, 3);
            txtName.Name = "txtName";
            txtName.Properties.Appearance.BackColor = System.Drawing.SystemColors.Window;
            txtName.Properties.Appearance.Options.UseBackColor = true;
            txtName.Properties.CharacterCasing = CharacterCasing.Upper;
            txtName.Size = new System.Drawing.Size(317, 20);
            txtName.TabIndex = 1;
            txtName.TextChanged += new EventHandler(txtName_TextChanged);
            txtName.KeyPress += new KeyPressEventHandler(txtName_KeyPress);
            // 
            // label1
            // 
            label1.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label1.Appearance.ForeColor = System.Drawing.Color.Red;
            label1.AutoSizeMode = LabelAutoSizeMode.None;
            label1.Dock = DockStyle.Fill;
            label1.Location = new System.Drawing.Point(3, 3);
            label1.Name = "label1";
            label1.Required = true;
            label1.Size = new System.Drawing.Size(80, 20);
            label1.TabIndex = 0;
            label1.Text = " Task Name";
            // 
            // cmbFailure
            // 
            cmbFailure.Location = new System.Drawing.Point(488, 34);
            cmbFailure.Name = "cmbFailure";
            cmbFailure.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            cmbFailure.Properties.Items.AddRange(new object[] {
                "Quit",
                "Go to next step",
                "Cancel processing"});
            cmbFailure.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            cmbFailure.Size = new System.Drawing.Size(174, 20);
            cmbFailure.TabIndex = 14;
            cmbFailure.EditValueChanged += new EventHandler(cmbFailure_EditValueChanged);
            // 
            // cmbSuccess
            // 
            cmbSuccess.Location = new System.Drawing.Point(488, 62);
            cmbSuccess.Name = "cmbSuccess";
            cmbSuccess.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            cmbSuccess.Properties.Items.AddRange(new object[] {
                "Quit",
                "Go to next step",
                "Cancel processing"});
            cmbSuccess.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            cmbSuccess.Size = new System.Drawing.Size(174, 20);
            cmbSuccess.TabIndex = 16;
            cmbSuccess.EditValueChanged += new EventHandler(cmbSuccess_EditValueChanged);
            // 
            // label2
            // 
            label2.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label2.Appearance.ForeColor = System.Drawing.Color.Red;
            label2.AutoSizeMode = LabelAutoSizeMode.None;
            label2.Dock = DockStyle.Fill;
            label2.Location = new System.Drawing.Point(412, 34);
            label2.Name = "label2";
            label2.Required = true;
            label2.Size = new System.Drawing.Size(66, 22);
            label2.TabIndex = 13;
            label2.Text = " On Failure";
            // 
            // label3
            // 
            label3.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label3.Appearance.ForeColor = System.Drawing.Color.Red;
            label3.AutoSizeMode = LabelAutoSizeMode.None;
            label3.Dock = DockStyle.Fill;
            label3.Location = new System.Drawing.Point(412, 62);
            label3.Name = "label3";
            label3.Required = true;
            label3.Size = new System.Drawing.Size(66, 22);
            label3.TabIndex = 15;
            label3.Text = " On Success";
            // 
            // label4
            // 
            label4.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label4.Appearance.ForeColor = System.Drawing.Color.Red;
            label4.AutoSizeMode = LabelAutoSizeMode.None;
            label4.Dock = DockStyle.Fill;
            label4.Location = new System.Drawing.Point(3, 34);
            label4.Name = "label4";
            label4.Required = true;
            label4.Size = new System.Drawing.Size(80, 22);
            label4.TabIndex = 3;
            label4.Text = " To";
            // 
            // label5
            // 
            label5.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label5.Appearance.ForeColor = System.Drawing.Color.Black;
            label5.AutoSizeMode = LabelAutoSizeMode.None;
            label5.Dock = DockStyle.Fill;
            label5.Location = new System.Drawing.Point(3, 62);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(80, 22);
            label5.TabIndex = 5;
            label5.Text = " CC";
            // 
            // label6
            // 
            label6.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label6.Appearance.ForeColor = System.Drawing.Color.Black;
            label6.AutoSizeMode = LabelAutoSizeMode.None;
            label6.Dock = DockStyle.Fill;
            label6.Location = new System.Drawing.Point(3, 90);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(80, 22);
            label6.TabIndex = 7;
            label6.Text = " BCC";
            // 
            // label7
            // 
            label7.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label7.Appearance.ForeColor = System.Drawing.Color.Red;
            label7.AutoSizeMode = LabelAutoSizeMode.None;
            label7.Dock = DockStyle.Fill;
            label7.Location = new System.Drawing.Point(3, 118);
            label7.Name = "label7";
            label7.Required = true;
            label7.Size = new System.Drawing.Size(80, 22);
            label7.TabIndex = 9;
            label7.Text = " From";
            // 
            // label8
            // 
            label8.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label8.Appearance.ForeColor = System.Drawing.Color.Red;
            label8.AutoSizeMode = LabelAutoSizeMode.None;
            label8.Dock = DockStyle.Fill;
            label8.Location = new System.Drawing.Point(3, 146);
            label8.Name = "label8";
            label8.Required = true;
            label8.Size = new System.Drawing.Size(80, 22);
            label8.TabIndex = 11;
            label8.Text = " Subject";
            // 
            // label9
            // 
            label9.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label9.Appearance.ForeColor = System.Drawing.Color.Red;
            label9.AutoSizeMode = LabelAutoSizeMode.None;
            label9.Dock = DockStyle.Fill;
            label9.Location = new System.Drawing.Point(3, 174);
            label9.Name = "label9";
            label9.Required = true;
            label9.Size = new System.Drawing.Size(80, 28);
            label9.TabIndex = 17;
            label9.Text = " Message";
            // 
            // btnInsertMessage
            // 
            btnInsertMessage.Dock = DockStyle.Right;
            btnInsertMessage.Image = Properties.Resources.CalculatorHandheld16;
            btnInsertMessage.Location = new System.Drawing.Point(561, 174);
            btnInsertMessage.Name = "btnInsertMessage";
            btnInsertMessage.Size = new System.Drawing.Size(101, 28);
            btnInsertMessage.TabIndex = 18;
            btnInsertMessage.Text = "Insert Variable";
            btnInsertMessage.Click += new EventHandler(btnInsertMessage_Click);
            // 
            // btnLoad
            // 
            btnLoad.Dock = DockStyle.Right;
            btnLoad.Image = Properties.Resources.uploadimportmap;
            btnLoad.Location = new System.Drawing.Point(556, 415);
            btnLoad.Name = "btnLoad";
            btnLoad.Size = new System.Drawing.Size(106, 23);
            btnLoad.TabIndex = 20;
            btnLoad.Text = "Load Template";
            btnLoad.Click += new EventHandler(btnLoad_Click);
            // 
            // txtMessage
            // 
            tableLayoutPanel1.SetColumnSpan(txtMessage, 7);
            txtMessage.Dock = DockStyle.Fill;
            txtMessage.Location = new System.Drawing.Point(3, 208);
            txtMessage.Name = "txtMessage";
            txtMessage.Properties.Appearance.BackColor = System.Drawing.SystemColors.Window;
            txtMessage.Properties.Appearance.Options.UseBackColor = true;
            txtMessage.Size = new System.Drawing.Size(659, 201);
            txtMessage.TabIndex = 19;
            txtMessage.UseOptimizedRendering = true;
            txtMessage.TextChanged += new EventHandler(txtMessage_TextChanged);
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 7;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(label1, 0, 0);
            tableLayoutPanel1.Controls.Add(btnLoad, 6, 9);
            tableLayoutPanel1.Controls.Add(txtName, 1, 0);
            tableLayoutPanel1.Controls.Add(label5, 0, 3);
            tableLayoutPanel1.Controls.Add(btnInsertMessage, 6, 7);
            tableLayoutPanel1.Controls.Add(label4, 0, 2);
            tableLayoutPanel1.Controls.Add(label9, 0, 7);
            tableLayoutPanel1.Controls.Add(label8, 0, 6);
            tableLayoutPanel1.Controls.Add(label7, 0, 5);
            tableLayoutPanel1.Controls.Add(label2, 4, 2);
            tableLayoutPanel1.Controls.Add(label6, 0, 4);
            tableLayoutPanel1.Controls.Add(label3, 4, 3);
            tableLayoutPanel1.Controls.Add(txtTo, 1, 2);
            tableLayoutPanel1.Controls.Add(txtCc, 1, 3);
            tableLayoutPanel1.Controls.Add(txtBcc, 1, 4);
            tableLayoutPanel1.Controls.Add(txtFrom, 1, 5);
            tableLayoutPanel1.Controls.Add(txtSubject, 1, 6);
            tableLayoutPanel1.Controls.Add(txtMessage, 0, 8);
            tableLayoutPanel1.Controls.Add(cmbFailure, 6, 2);
            tableLayoutPanel1.Controls.Add(cmbSuccess, 6, 3);
            tableLayoutPanel1.Controls.Add(checkEditEnable, 6, 0);
            tableLayoutPanel1.Controls.Add(checkEditIncludeValidationErrors, 6, 5);
            tableLayoutPanel1.Controls.Add(checkEditIncludeProcessErrors, 6, 6);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 11;
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 5F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.Size = new System.Drawing.Size(665, 441);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // txtTo
            // 
            tableLayoutPanel1.SetColumnSpan(txtTo, 3);
            txtTo.Location = new System.Drawing.Point(89, 34);
            txtTo.Name = "txtTo";
            txtTo.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleLeft, Properties.Resources.CalculatorHandheld16, new DevExpress.Utils.KeyShortcut(Keys.None), serializableAppearanceObject1, "", null, null, true)});
            txtTo.Size = new System.Drawing.Size(317, 22);
            txtTo.TabIndex = 4;
            txtTo.ButtonClick += new ButtonPressedEventHandler(txtTo_ButtonClick);
            txtTo.TextChanged += new EventHandler(txtTo_TextChanged);
            // 
            // txtCc
            // 
            tableLayoutPanel1.SetColumnSpan(txtCc, 3);
            txtCc.Location = new System.Drawing.Point(89, 62);
            txtCc.Name = "txtCc";
            txtCc.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleLeft, Properties.Resources.CalculatorHandheld16, new DevExpress.Utils.KeyShortcut(Keys.None), serializableAppearanceObject2, "", null, null, true)});
            txtCc.Size = new System.Drawing.Size(317, 22);
            txtCc.TabIndex = 6;
            txtCc.ButtonClick += new ButtonPressedEventHandler(txtCc_ButtonClick);
            txtCc.TextChanged += new EventHandler(txtCc_TextChanged);
            // 
            // txtBcc
            // 
            tableLayoutPanel1.SetColumnSpan(txtBcc, 3);
            txtBcc.Location = new System.Drawing.Point(89, 90);
            txtBcc.Name = "txtBcc";
            txtBcc.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleLeft, Properties.Resources.CalculatorHandheld16, new DevExpress.Utils.KeyShortcut(Keys.None), serializableAppearanceObject3, "", null, null, true)});
            txtBcc.Size = new System.Drawing.Size(317, 22);
            txtBcc.TabIndex = 8;
            txtBcc.ButtonClick += new ButtonPressedEventHandler(txtBcc_ButtonClick);
            txtBcc.TextChanged += new EventHandler(txtBcc_TextChanged);
            // 
            // txtFrom
            // 
            tableLayoutPanel1.SetColumnSpan(txtFrom, 3);
            txtFrom.Location = new System.Drawing.Point(89, 118);
            txtFrom.Name = "txtFrom";
            txtFrom.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleLeft, Properties.Resources.CalculatorHandheld16, new DevExpress.Utils.KeyShortcut(Keys.None), serializableAppearanceObject4, "", null, null, true)});
            txtFrom.Size = new System.Drawing.Size(317, 22);
            txtFrom.TabIndex = 10;
            txtFrom.ButtonClick += new ButtonPressedEventHandler(txtFrom_ButtonClick);
            txtFrom.TextChanged += new EventHandler(txtFrom_TextChanged);
            // 
            // txtSubject
            // 
            tableLayoutPanel1.SetColumnSpan(txtSubject, 3);
            txtSubject.Location = new System.Drawing.Point(89, 146);
            txtSubject.Name = "txtSubject";
            txtSubject.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleLeft, Properties.Resources.CalculatorHandheld16, new DevExpress.Utils.KeyShortcut(Keys.None), serializableAppearanceObject5, "", null, null, true)});
            txtSubject.Size = new System.Drawing.Size(317, 22);
            txtSubject.TabIndex = 12;
            txtSubject.ButtonClick += new ButtonPressedEventHandler(txtSubject_ButtonClick);
            txtSubject.TextChanged += new EventHandler(txtSubject_TextChanged);
            // 
            // checkEditEnable
            // 
            checkEditEnable.Dock = DockStyle.Left;
            checkEditEnable.Location = new System.Drawing.Point(488, 3);
            checkEditEnable.Name = "checkEditEnable";
            checkEditEnable.Properties.Caption = "Enable";
            checkEditEnable.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            checkEditEnable.Size = new System.Drawing.Size(75, 19);
            checkEditEnable.TabIndex = 2;
            checkEditEnable.CheckedChanged += new EventHandler(checkEditEnable_CheckedChanged);
            // 
            // checkEditIncludeValidationErrors
            // 
            checkEditIncludeValidationErrors.Location = new System.Drawing.Point(488, 118);
            checkEditIncludeValidationErrors.Name = "checkEditIncludeValidationErrors";
            checkEditIncludeValidationErrors.Properties.Caption = "Include Validation Errors";
            checkEditIncludeValidationErrors.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            checkEditIncludeValidationErrors.Size = new System.Drawing.Size(151, 19);
            checkEditIncludeValidationErrors.TabIndex = 21;
            checkEditIncludeValidationErrors.CheckedChanged += new EventHandler(checkEditIncludeValidationErrors_CheckedChanged);
            // 
            // checkEditIncludeProcessErrors
            // 
            checkEditIncludeProcessErrors.Location = new System.Drawing.Point(488, 146);
            checkEditIncludeProcessErrors.Name = "checkEditIncludeProcessErrors";
            checkEditIncludeProcessErrors.Properties.Caption = "Include Process Errors";
            checkEditIncludeProcessErrors.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            checkEditIncludeProcessErrors.Size = new System.Drawing.Size(151, 19);
            checkEditIncludeProcessErrors.TabIndex = 22;
            checkEditIncludeProcessErrors.CheckedChanged += new EventHandler(checkEditIncludeProcessErrors_CheckedChanged);
            // 
            // FormMapTasksEmail
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(665, 441);
            Controls.Add(tableLayoutPanel1);
            FormBorderStyle = FormBorderStyle.None;
            HelpContextKey = 100032;
            Name = "FormMapTasksEmail";
            Text = "FormMapTasksEmail";
            FormClosing += new FormClosingEventHandler(FormMapTasksEmail_FormClosing);
            FormClosed += new FormClosedEventHandler(FormMapTasksEmail_FormClosed);
            Load += new EventHandler(FormMapTasksEmail_Load);
            ((System.ComponentModel.ISupportInitialize)(txtName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cmbFailure.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cmbSuccess.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtMessage.Properties)).EndInit();
            tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(txtTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtCc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtBcc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtSubject.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditEnable.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditIncludeValidationErrors.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditIncludeProcessErrors.Properties)).EndInit();
            ResumeLayout(false);
        }

        #endregion Designer
    }
}
