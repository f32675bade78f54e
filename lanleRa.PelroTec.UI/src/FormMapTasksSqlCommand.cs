/*
 * Written for the build (FormTaskBase and FormMapTasksGrid open it for SQL command tasks, and
 * FormMssqlCommandTemplateSelect fills its controls and task from a command template; the repo
 * lacks it): edits one TaskSqlCommand. The connection is a stored default connection or a server
 * with Windows or SQL Server authentication; Connect lists the server's databases. The command's
 * scalar result can be written into a global variable. Load Template picks a stored command
 * template. The task's values go into the controls on load and back into the task on save;
 * Cancel puts back what the task held when the editor opened.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.UI
{
    /// <summary>
    /// Edits a SQL command task. Load fills the connection and global variable lookups, ShowTask
    /// copies the task into the controls, and ReadTask copies them back. ShowHideConnectionSettings
    /// decides which connection boxes are enabled; it runs on every change of the default
    /// connection or authentication, and once more at the end of ShowTask. Several controls and
    /// methods are public so that another form can fill them.
    /// </summary>
    public class FormMapTasksSqlCommand : TaskForm<TaskSqlCommand>
    {
        /// <summary>
        /// Index of Windows authentication in cmbAuthentication's two items; index 1 is SQL Server
        /// authentication, which ShowTask writes as a bare 1.
        /// </summary>
        private const int WindowsAuthentication = 0;

        private TextEdit txtName;
        private CheckEdit checkEditEnable;
        public LookUpEdit leConnection;
        public TextEdit txtServer;
        public ComboBoxEdit cmbAuthentication;
        public TextEdit txtLogin;
        public TextEdit txtPassword;
        public LookUpEdit cmbDatabase;
        private SimpleButton btnConnect;
        private CheckEdit chkUseTenantConnection;
        public CheckEdit chkUpdateGlobal;
        public LookUpEdit cmbGlobal;
        public MemoEdit txtCommand;
        public ComboBoxEdit cmbSuccess;
        public ComboBoxEdit cmbFailure;
        private SimpleButton btnLoadTemplate;

        public FormMapTasksSqlCommand(Map map, TaskSqlCommand task, bool add)
            : base(map, task, add)
        {
            InitializeComponent();
        }

        private void FormMapTasksSqlCommand_Load(object sender, EventArgs e)
        {
            leConnection.Properties.DataSource = EntityBase.GetList<MssqlDefaults>().OrderBy(c => c.ConnectionName).ToList();
            // The variable list must be in place before ShowTask sets the task's variable as the
            // lookup's value.
            FillGlobalVariables(string.Empty);
            // ShowTask runs before the add check, so a new task's Enable box ends up ticked
            // whatever the task held.
            ShowTask(_task);
            if (_addToCollection)
            {
                checkEditEnable.Checked = true;
            }
            txtName.Enabled = _addToCollection;
        }

        private void FormMapTasksSqlCommand_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (Parent != null)
            {
                Parent.Controls.Remove(this);
            }
        }

        private void ConnectionSettings_Changed(object sender, EventArgs e)
        {
            ShowHideConnectionSettings();
        }

        private void chkUpdateGlobal_CheckedChanged(object sender, EventArgs e)
        {
            cmbGlobal.Enabled = chkUpdateGlobal.Checked;
        }

        /// <summary>
        /// Message 228 when the server cannot be reached, 227 when it has no databases.
        /// </summary>
        private void btnConnect_Click(object sender, EventArgs e)
        {
            // Passing the current database keeps it selected when the refreshed list still has it;
            // success needs no message.
            if (FillDatabase(Convert.ToString(cmbDatabase.EditValue)))
            {
                return;
            }
            // FillDatabase leaves DataSource null only when the listing threw, so null means 228;
            // a table with no rows means 227.
            MessageHelper.Show(cmbDatabase.Properties.DataSource == null ? 228 : 227, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Picks a stored command template by name and lets FormMssqlCommandTemplateSelect fill
        /// this editor with it.
        /// </summary>
        private void btnLoadTemplate_Click(object sender, EventArgs e)
        {
            // Never shown on screen; FormLookup is given it to return a choice into, and its text
            // is then passed to EntityBase.Get as the template key.
            TextBox templateName = new TextBox();
            List<ReturnToTextBoxOption> returnTextBox = new List<ReturnToTextBoxOption> { new ReturnToTextBoxOption(templateName, 0) };
            List<ColumnOption> columns = new List<ColumnOption> { new ColumnOption("Name", "MssqlCommandTemplateId", true), new ColumnOption("Description", "Description", true) };
            using (FormLookup lookup = new FormLookup(new DataTableLookupOption(EntityBase.ReturnSQLResults("Select MssqlCommandTemplateId, Description from MssqlCommandTemplate order by MssqlCommandTemplateId asc"), "Command Template Lookup", "Templates", returnTextBox, columns)))
            {
                RoutineHelper.CentreWindowsForm(lookup, this);
                lookup.ShowDialog();
            }
            MssqlCommandTemplate template = templateName.Text == string.Empty ? null : EntityBase.Get<MssqlCommandTemplate>(templateName.Text);
            if (template != null)
            {
                using (Form select = new FormMssqlCommandTemplateSelect(template, this, _map))
                {
                    RoutineHelper.CentreWindowsForm(select, this);
                    select.ShowDialog();
                }
            }
        }

        /// <summary>
        /// A stored default connection holds the server and login, so their boxes are off while
        /// one is chosen; login and password are for SQL Server authentication only.
        /// </summary>
        public void ShowHideConnectionSettings()
        {
            // Convert.ToString turns a null EditValue into an empty string, so null and empty both
            // mean no default connection.
            bool useDefault = Convert.ToString(leConnection.EditValue) != string.Empty;
            txtServer.Enabled = !useDefault;
            cmbAuthentication.Enabled = !useDefault;
            // Example: no default and index 1 enables login and password; a chosen default
            // disables all four boxes whatever the authentication.
            txtLogin.Enabled = txtPassword.Enabled = !useDefault && cmbAuthentication.SelectedIndex != WindowsAuthentication;
        }

        /// <summary>
        /// Lists the databases of the connection in the controls and selects database; false when
        /// the server cannot be reached (the list is then empty) or has none.
        /// </summary>
        public bool FillDatabase(string database)
        {
            // Cleared first so that a failed listing leaves null, which btnConnect_Click reads as
            // an unreachable server.
            cmbDatabase.Properties.DataSource = null;
            try
            {
                // A scratch task carries the connection boxes to ServerConnectionString, so
                // Connect does not change the task being edited.
                TaskSqlCommand connection = new TaskSqlCommand();
                ReadConnection(connection);
                cmbDatabase.Properties.DataSource = MssqlHelper.GetDatabaseList(connection.ServerConnectionString).Tables[0];
            }
            catch (Exception)
            {
                return false;
            }
            cmbDatabase.EditValue = database;
            // True only for a DataTable with at least one row; an empty table gives false without
            // an exception.
            return cmbDatabase.Properties.DataSource is System.Data.DataTable && ((System.Data.DataTable)cmbDatabase.Properties.DataSource).Rows.Count > 0;
        }

        /// <summary>
        /// Lists the global variables the result can be written into and selects variable.
        /// </summary>
        public bool FillGlobalVariables(string variable)
        {
            // Sorted by name; the lookup's value member is Name, so EditValue and ReturnVariable
            // hold a variable name.
            IList<GlobalVariable> variables = SessionFactory.GetSetup().GlobalVariables.GetGlobalVariables().OrderBy(v => v.Name).ToList();
            cmbGlobal.Properties.DataSource = variables;
            cmbGlobal.EditValue = variable;
            return variables.Count > 0;
        }

        protected override void ShowTask(TaskSqlCommand task)
        {
            txtName.Text = task.TaskName;
            checkEditEnable.Checked = task.Enable;
            leConnection.EditValue = task.DefaultConnection ?? string.Empty;
            txtServer.Text = task.Server;
            cmbAuthentication.SelectedIndex = task.UseWindowsAuthentication ? WindowsAuthentication : 1;
            txtLogin.Text = task.Login;
            txtPassword.Text = task.Password;
            // Until Connect fetches the real list, a one-row list holding only the saved database
            // lets the lookup show it; its member name matches the lookup column made by
            // CreateLookUp("name").
            cmbDatabase.Properties.DataSource = new[] { new { name = task.SqlDatabase } }.ToList();
            cmbDatabase.EditValue = task.SqlDatabase;
            chkUseTenantConnection.Checked = task.UseTenantConnection;
            // No separate flag is stored: a non-empty ReturnVariable means the box is ticked.
            chkUpdateGlobal.Checked = !string.IsNullOrEmpty(task.ReturnVariable);
            cmbGlobal.EditValue = task.ReturnVariable;
            // Set here as well, since CheckedChanged does not fire when the box already had this
            // value.
            cmbGlobal.Enabled = chkUpdateGlobal.Checked;
            txtCommand.Text = task.Code;
            cmbSuccess.SelectedIndex = task.OnSuccess;
            cmbFailure.SelectedIndex = task.OnFailure;
            // Setting the connection lookup and authentication above fires
            // ShowHideConnectionSettings while the other still held its old value, so it runs
            // again once both hold the task's values.
            ShowHideConnectionSettings();
        }

        private void ReadConnection(TaskSqlCommand task)
        {
            task.DefaultConnection = Convert.ToString(leConnection.EditValue);
            task.Server = txtServer.Text.Trim();
            task.UseWindowsAuthentication = cmbAuthentication.SelectedIndex == WindowsAuthentication;
            task.Login = txtLogin.Text.Trim();
            // Unlike the other boxes, the password is not trimmed, so surrounding spaces are kept.
            task.Password = txtPassword.Text;
        }

        protected override void ReadTask(TaskSqlCommand task)
        {
            task.TaskName = txtName.Text.Trim();
            task.Enable = checkEditEnable.Checked;
            ReadConnection(task);
            task.SqlDatabase = Convert.ToString(cmbDatabase.EditValue);
            task.UseTenantConnection = chkUseTenantConnection.Checked;
            task.ReturnVariable = chkUpdateGlobal.Checked ? Convert.ToString(cmbGlobal.EditValue) : string.Empty;
            // Carriage returns are dropped, so line breaks are stored as line feeds only.
            task.Code = txtCommand.Text.Replace("\r", "");
            task.OnSuccess = cmbSuccess.SelectedIndex;
            task.OnFailure = cmbFailure.SelectedIndex;
            // The command and the connection texts are checked together, so a source column named
            // in any of them marks the task.
            task.UsesSourceFields = UsesSourceFields(task, task.Code + task.Server + task.SqlDatabase + task.Login + task.Password);
        }

        /// <summary>
        /// Display and value member are the same field, so EditValue holds the shown text; an empty
        /// NullText shows nothing while no value is set.
        /// </summary>
        private static LookUpEdit CreateLookUp(string member)
        {
            LookUpEdit edit = new LookUpEdit();
            edit.Properties.DisplayMember = member;
            edit.Properties.ValueMember = member;
            edit.Properties.Columns.Add(new LookUpColumnInfo(member));
            edit.Properties.NullText = string.Empty;
            return edit;
        }

        private void InitializeComponent()
        {
            TableLayoutPanel layout = CreateLayout();
            txtName = AddRow(layout, "Task Name", CreateNameEdit());
            checkEditEnable = AddRow(layout, string.Empty, new CheckEdit { Text = "Enable" });
            leConnection = AddRow(layout, "Default Connection", CreateLookUp("ConnectionName"));
            txtServer = AddRow(layout, "Server", new TextEdit());
            cmbAuthentication = AddRow(layout, "Authentication", new ComboBoxEdit());
            cmbAuthentication.Properties.Items.AddRange(new object[] { "Windows Authentication", "SQL Server Authentication" });
            cmbAuthentication.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            txtLogin = AddRow(layout, "Login", new TextEdit());
            txtPassword = AddRow(layout, "Password", new TextEdit());
            txtPassword.Properties.PasswordChar = '*';
            cmbDatabase = AddRow(layout, "Database", CreateLookUp("name"));
            btnConnect = AddRow(layout, string.Empty, new SimpleButton { Text = "Connect" });
            chkUseTenantConnection = AddRow(layout, string.Empty, new CheckEdit { Text = "Use the tenant's connection" });
            chkUpdateGlobal = AddRow(layout, string.Empty, new CheckEdit { Text = "Write the result into a global variable" });
            cmbGlobal = AddRow(layout, "Global Variable", CreateLookUp("Name"));
            txtCommand = AddRow(layout, "Command", new MemoEdit { Height = 120 });
            cmbSuccess = AddRow(layout, "On Success", CreateOutcomeCombo());
            cmbFailure = AddRow(layout, "On Fail", CreateOutcomeCombo());
            btnLoadTemplate = AddRow(layout, string.Empty, new SimpleButton { Text = "Load Template" });
            leConnection.EditValueChanged += ConnectionSettings_Changed;
            cmbAuthentication.EditValueChanged += ConnectionSettings_Changed;
            chkUpdateGlobal.CheckedChanged += chkUpdateGlobal_CheckedChanged;
            btnConnect.Click += btnConnect_Click;
            btnLoadTemplate.Click += btnLoadTemplate_Click;
            ClientSize = new Size(700, 560);
            FormBorderStyle = FormBorderStyle.None;
            HelpContextKey = (int)HelpContentIndex.lanleRa_PelroTec_UI_FormMapTasksSqlCommand;
            Name = "FormMapTasksSqlCommand";
            Text = "Run MSSQL Command";
            FormClosed += FormMapTasksSqlCommand_FormClosed;
            Load += FormMapTasksSqlCommand_Load;
        }
    }
}
