/*
 * Written for the build (FormTaskBase and FormMapTasksGrid open it for copy, move and delete file
 * tasks; the repo lacks it): edits one TaskIo. The task's own operation decides what is edited (the
 * map setup screen opens copy, move and delete tasks alike through ShowMoveFileForm); delete has no
 * target path. The task's values go into the controls on load and back into the task
 * on save; Cancel puts back what the task held when the editor opened.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.UI
{
    public class FormMapTasksIO : TaskForm<TaskIo>
    {
        private TextEdit txtName;
        private CheckEdit checkEditEnable;
        private TextEdit txtFromPath;
        private TextEdit txtToPath;
        private CheckEdit chkOverwrite;
        private CheckEdit chkAppendDateTime;
        private ComboBoxEdit cmbSuccess;
        private ComboBoxEdit cmbFailure;

        public FormMapTasksIO(Map map, TaskIo task, TaskIo.IoTaskTypes operation, bool add)
            : base(map, task, add)
        {
            InitializeComponent();
            Text = task.Operation + " File";
        }

        private void FormMapTasksIO_Load(object sender, EventArgs e)
        {
            ShowTask(_task);
            // A new task is enabled; an existing task keeps its name, by which it is found.
            if (_addToCollection)
            {
                checkEditEnable.Checked = true;
            }
            txtName.Enabled = _addToCollection;
            bool hasTarget = _task.Operation != TaskIo.IoTaskTypes.Delete;
            txtToPath.Enabled = chkOverwrite.Enabled = chkAppendDateTime.Enabled = hasTarget;
        }

        private void FormMapTasksIO_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (Parent != null)
            {
                Parent.Controls.Remove(this);
            }
        }

        protected override void ShowTask(TaskIo task)
        {
            txtName.Text = task.TaskName;
            checkEditEnable.Checked = task.Enable;
            txtFromPath.Text = task.FromPath;
            txtToPath.Text = task.ToPath;
            chkOverwrite.Checked = task.Overwrite;
            chkAppendDateTime.Checked = task.AppendDateTime;
            cmbSuccess.SelectedIndex = task.OnSuccess;
            cmbFailure.SelectedIndex = task.OnFailure;
        }

        protected override void ReadTask(TaskIo task)
        {
            task.TaskName = txtName.Text.Trim();
            task.Enable = checkEditEnable.Checked;
            task.FromPath = txtFromPath.Text.Trim();
            task.ToPath = _task.Operation == TaskIo.IoTaskTypes.Delete ? string.Empty : txtToPath.Text.Trim();
            task.Overwrite = chkOverwrite.Checked;
            task.AppendDateTime = chkAppendDateTime.Checked;
            task.OnSuccess = cmbSuccess.SelectedIndex;
            task.OnFailure = cmbFailure.SelectedIndex;
        }

        private void InitializeComponent()
        {
            TableLayoutPanel layout = CreateLayout();
            txtName = AddRow(layout, "Task Name", CreateNameEdit());
            checkEditEnable = AddRow(layout, string.Empty, new CheckEdit { Text = "Enable" });
            txtFromPath = AddRow(layout, "File", new TextEdit());
            txtToPath = AddRow(layout, "To", new TextEdit());
            chkOverwrite = AddRow(layout, string.Empty, new CheckEdit { Text = "Overwrite existing file" });
            chkAppendDateTime = AddRow(layout, string.Empty, new CheckEdit { Text = "Append date and time to the file name" });
            cmbSuccess = AddRow(layout, "On Success", CreateOutcomeCombo());
            cmbFailure = AddRow(layout, "On Fail", CreateOutcomeCombo());
            ClientSize = new Size(700, 320);
            FormBorderStyle = FormBorderStyle.None;
            HelpContextKey = (int)HelpContentIndex.lanleRa_PelroTec_UI_FormMapTasksIO;
            Name = "FormMapTasksIO";
            FormClosed += FormMapTasksIO_FormClosed;
            Load += FormMapTasksIO_Load;
        }
    }
}
