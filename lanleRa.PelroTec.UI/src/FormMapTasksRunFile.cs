/*
 * Written for the build (FormTaskBase and FormMapTasksGrid open it for run file tasks; the repo
 * lacks it): edits one TaskRunFile, the program to start and the exit code that counts as success
 * (empty: any). A document task that names a source column in the path gets the source row. The
 * task's values go into the controls on load and back into the task on save; Cancel puts back
 * what the task held when the editor opened.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.UI
{
    public class FormMapTasksRunFile : TaskForm<TaskRunFile>
    {
        private TextEdit txtName;
        private CheckEdit checkEditEnable;
        private TextEdit txtFilePath;
        private TextEdit txtExitCode;
        private ComboBoxEdit cmbSuccess;
        private ComboBoxEdit cmbFailure;

        public FormMapTasksRunFile(Map map, TaskRunFile task, bool add)
            : base(map, task, add)
        {
            InitializeComponent();
        }

        private void FormMapTasksRunFile_Load(object sender, EventArgs e)
        {
            ShowTask(_task);
            if (_addToCollection)
            {
                checkEditEnable.Checked = true;
            }
            txtName.Enabled = _addToCollection;
        }

        private void FormMapTasksRunFile_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (Parent != null)
            {
                Parent.Controls.Remove(this);
            }
        }

        protected override void ShowTask(TaskRunFile task)
        {
            txtName.Text = task.TaskName;
            checkEditEnable.Checked = task.Enable;
            txtFilePath.Text = task.FilePath;
            txtExitCode.Text = task.ExitCode;
            cmbSuccess.SelectedIndex = task.OnSuccess;
            cmbFailure.SelectedIndex = task.OnFailure;
        }

        protected override void ReadTask(TaskRunFile task)
        {
            task.TaskName = txtName.Text.Trim();
            task.Enable = checkEditEnable.Checked;
            task.FilePath = txtFilePath.Text.Trim();
            task.ExitCode = txtExitCode.Text.Trim();
            task.OnSuccess = cmbSuccess.SelectedIndex;
            task.OnFailure = cmbFailure.SelectedIndex;
            task.UsesSourceFields = UsesSourceFields(task, task.FilePath);
        }

        private void InitializeComponent()
        {
            TableLayoutPanel layout = CreateLayout();
            txtName = AddRow(layout, "Task Name", CreateNameEdit());
            checkEditEnable = AddRow(layout, string.Empty, new CheckEdit { Text = "Enable" });
            txtFilePath = AddRow(layout, "File", new TextEdit());
            txtExitCode = AddRow(layout, "Success Exit Code", new TextEdit());
            cmbSuccess = AddRow(layout, "On Success", CreateOutcomeCombo());
            cmbFailure = AddRow(layout, "On Fail", CreateOutcomeCombo());
            ClientSize = new Size(700, 260);
            FormBorderStyle = FormBorderStyle.None;
            HelpContextKey = (int)HelpContentIndex.lanleRa_PelroTec_UI_FormMapTasksRunFile;
            Name = "FormMapTasksRunFile";
            Text = "Run File";
            FormClosed += FormMapTasksRunFile_FormClosed;
            Load += FormMapTasksRunFile_Load;
        }
    }
}
