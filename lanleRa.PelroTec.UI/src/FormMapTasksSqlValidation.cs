/*
 * Written for the build (FormTaskBase and FormMapTasksGrid open it for SQL validation tasks; the
 * repo lacks it): edits one TaskSqlValidation: the connection (a stored default connection or a
 * server and login), the validation table and the query that reads it, and the criteria that
 * compare each source column with a table column. A row passes when the table has (or, without
 * Require Data Exists, has no) rows matching its criteria. The edits are checked on a copy, so a
 * save that fails validation leaves the task as it was.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.UI
{
    /// <summary>
    /// Hosted as a TaskForm, so the host drives it through HandleSave, HandleCancel, HandleDelete
    /// and HandleFinalise. The grid edits copies of the task's criteria, and those copies reach the
    /// task only through ReadFields during a successful save.
    /// </summary>
    public class FormMapTasksSqlValidation : TaskForm
    {
        private readonly Map _map;
        private readonly TaskSqlValidation _task;
        /// <summary>
        /// True for a task being added: it makes the name editable, starts the task enabled,
        /// removes the task from the map on cancel and is passed on to SaveTask.
        /// </summary>
        private readonly bool _addToCollection;
        /// <summary>
        /// The criteria being edited, each a copy of one of the task's fields (the value) or a new
        /// one (null).
        /// </summary>
        private readonly BindingList<TaskSqlValidationField> _fields = new BindingList<TaskSqlValidationField>();
        /// <summary>
        /// Links each grid row to the task field it was copied from. Rows added in the grid have no
        /// entry until ReadFields creates their task field and records it here, so a second save
        /// updates that field instead of adding another.
        /// </summary>
        private readonly Dictionary<TaskSqlValidationField, TaskSqlValidationField> _originals = new Dictionary<TaskSqlValidationField, TaskSqlValidationField>();

        private TextEdit txtName;
        private CheckEdit checkEditEnable;
        private TextEdit txtDefaultConnection;
        private TextEdit txtServer;
        private CheckEdit chkWindowsAuthentication;
        private TextEdit txtLogin;
        private TextEdit txtPassword;
        private TextEdit txtDatabase;
        private TextEdit txtSqlTable;
        private MemoEdit txtBaseQuery;
        private CheckEdit chkRequireDataExists;
        private CheckEdit chkAllowRuntimeTenant;
        private CheckEdit chkSaveValidationErrors;
        private GridControl gridFields;
        private GridView dgvFields;
        private SimpleButton btnAddField;
        private SimpleButton btnRemoveField;
        private ComboBoxEdit cmbSuccess;
        private ComboBoxEdit cmbFailure;
        private RepositoryItemComboBox cmbSourceColumns;

        public FormMapTasksSqlValidation(Map map, TaskSqlValidation task, bool add)
        {
            // Controls are only built here; they are filled from the task in the Load handler.
            InitializeComponent();
            _map = map;
            _task = task;
            _addToCollection = add;
        }

        private void FormMapTasksSqlValidation_Load(object sender, EventArgs e)
        {
            txtName.Text = _task.TaskName;
            txtName.Enabled = _addToCollection;
            checkEditEnable.Checked = _addToCollection || _task.Enable;
            txtDefaultConnection.Text = _task.DefaultConnection;
            txtServer.Text = _task.Server;
            chkWindowsAuthentication.Checked = _task.UseWindowsAuthentication;
            txtLogin.Text = _task.Login;
            txtPassword.Text = _task.Password;
            txtDatabase.Text = _task.SqlDatabase;
            txtSqlTable.Text = _task.SqlTable;
            txtBaseQuery.Text = _task.BaseQuery;
            chkRequireDataExists.Checked = _task.RequireDataExists;
            chkAllowRuntimeTenant.Checked = _task.AllowRuntimeTenant;
            chkSaveValidationErrors.Checked = _task.SaveValidationErrors;
            cmbSuccess.SelectedIndex = _task.OnSuccess;
            cmbFailure.SelectedIndex = _task.OnFailure;
            // Only columns whose runtime type is exactly DataSourceColumn are offered, because
            // GetType is compared directly, so derived column types are left out; the names are
            // sorted.
            cmbSourceColumns.Items.AddRange(_map.Columns.Where(c => c.GetType() == typeof(DataSourceColumn)).Select(c => (object)c.Name).OrderBy(n => n).ToArray());
            // Rows appear in stored Sequence order. Each copy leaves Sequence out because
            // ReadFields renumbers every row on save.
            foreach (TaskSqlValidationField field in _task.ValidationFields.OrderBy(f => f.Sequence))
            {
                TaskSqlValidationField copy = new TaskSqlValidationField { SourceField = field.SourceField, TargetField = field.TargetField, TargetType = field.TargetType, Operator = field.Operator, Grouping = field.Grouping };
                _originals[copy] = field;
                _fields.Add(copy);
            }
            gridFields.DataSource = _fields;
        }

        private void FormMapTasksSqlValidation_FormClosed(object sender, FormClosedEventArgs e)
        {
            // When the form is hosted inside another control, closing it also detaches it from
            // that parent.
            if (Parent != null)
            {
                Parent.Controls.Remove(this);
            }
        }

        private void btnAddField_Click(object sender, EventArgs e)
        {
            // The blank row has no entry in _originals, which is how ReadFields knows to create a
            // task field for it.
            _fields.Add(new TaskSqlValidationField());
        }

        private void btnRemoveField_Click(object sender, EventArgs e)
        {
            TaskSqlValidationField field = dgvFields.GetFocusedRow() as TaskSqlValidationField;
            if (field != null)
            {
                // Only the grid list changes here; the matching task field is dropped at the next
                // successful save, because no row maps to it any more.
                _fields.Remove(field);
            }
        }

        private void ReadTask(TaskSqlValidation task)
        {
            // HandleSave calls this twice, first on the check task and then on the real one, so
            // both get identical values. Text boxes are trimmed except the password, whose spaces
            // are kept.
            task.TaskName = txtName.Text.Trim();
            task.Enable = checkEditEnable.Checked;
            task.DefaultConnection = txtDefaultConnection.Text.Trim();
            task.Server = txtServer.Text.Trim();
            task.UseWindowsAuthentication = chkWindowsAuthentication.Checked;
            task.Login = txtLogin.Text.Trim();
            task.Password = txtPassword.Text;
            task.SqlDatabase = txtDatabase.Text.Trim();
            task.SqlTable = txtSqlTable.Text.Trim();
            // Carriage returns are removed, so a query typed as "SELECT 1\r\nFROM t" is stored as
            // "SELECT 1\nFROM t".
            task.BaseQuery = txtBaseQuery.Text.Replace("\r", "");
            task.RequireDataExists = chkRequireDataExists.Checked;
            task.AllowRuntimeTenant = chkAllowRuntimeTenant.Checked;
            task.SaveValidationErrors = chkSaveValidationErrors.Checked;
            task.OnSuccess = cmbSuccess.SelectedIndex;
            task.OnFailure = cmbFailure.SelectedIndex;
        }

        /// <summary>
        /// The task's fields follow the edited list: removed ones leave, edited ones take the new
        /// values, new ones join, numbered in list order.
        /// </summary>
        private void ReadFields()
        {
            // Finds the task fields that no remaining row maps to. ToList takes a snapshot, so
            // removing from ValidationFields does not alter the sequence being enumerated.
            foreach (TaskSqlValidationField removed in _task.ValidationFields.Where(f => !_fields.Any(c => _originals.ContainsKey(c) && _originals[c] == f)).ToList())
            {
                _task.ValidationFields.Remove(removed);
            }
            // Numbering follows grid order, so three rows become 1, 2 and 3 whatever their stored
            // values were.
            int sequence = 1;
            foreach (TaskSqlValidationField copy in _fields)
            {
                if (!_originals.ContainsKey(copy))
                {
                    // The sequence argument of 0 is replaced by the loop counter a few lines
                    // below.
                    _originals[copy] = new TaskSqlValidationField(_task, 0);
                    _task.ValidationFields.Add(_originals[copy]);
                }
                TaskSqlValidationField field = _originals[copy];
                field.SourceField = copy.SourceField;
                field.TargetField = copy.TargetField;
                field.TargetType = copy.TargetType;
                field.Operator = copy.Operator;
                field.Grouping = copy.Grouping;
                field.Sequence = sequence++;
            }
        }

        public override void HandleCancel()
        {
            // Only a task being added is taken out of the map. An existing task needs nothing
            // here, because the form writes to it only in HandleSave.
            if (_addToCollection)
            {
                _map.Tasks.Remove(_task);
            }
        }

        public override bool HandleDelete()
        {
            return DeleteTask(_map, _task);
        }

        public override void HandleFinalise()
        {
            // Pushes a cell still being edited, and the focused row, into the bound copy, so the
            // copies hold what is on screen.
            dgvFields.CloseEditor();
            dgvFields.UpdateCurrentRow();
            base.HandleFinalise();
        }

        /// <summary>
        /// Message 26 when a required value or a criterion is missing.
        /// </summary>
        public override bool HandleSave()
        {
            // The check task is new and of the same type, and its criteria are the grid copies
            // themselves. CheckRequired therefore runs on exactly what the user entered, and a
            // failure returns before _task is touched.
            TaskSqlValidation check = new TaskSqlValidation(_map, _task.TaskType);
            ReadTask(check);
            check.ValidationFields = _fields.ToList();
            if (!check.CheckRequired() || _fields.Any(f => !f.CheckRequired()))
            {
                MessageHelper.Show(26, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // ReadTask and ReadFields both run before SaveTask, so the task passed to it already
            // holds the new settings and the renumbered criteria.
            ReadTask(_task);
            ReadFields();
            return SaveTask(_map, _task, _addToCollection);
        }

        private static RepositoryItemComboBox CreateCombo(IEnumerable<object> items)
        {
            RepositoryItemComboBox combo = new RepositoryItemComboBox();
            combo.Items.AddRange(items.ToArray());
            // With the text editor disabled, the cell accepts only the listed enum values.
            combo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            return combo;
        }

        /// <summary>
        /// Builds the editors in code. cmbSourceColumns is created inside the column list and
        /// filled later by the Load handler; Table Column and Table Column Type keep the grid's
        /// default text editor.
        /// </summary>
        private void InitializeComponent()
        {
            TableLayoutPanel layout = CreateLayout();
            txtName = AddRow(layout, "Task Name", CreateNameEdit());
            checkEditEnable = AddRow(layout, string.Empty, new CheckEdit { Text = "Enable" });
            txtDefaultConnection = AddRow(layout, "Default Connection", new TextEdit());
            txtServer = AddRow(layout, "Server", new TextEdit());
            chkWindowsAuthentication = AddRow(layout, string.Empty, new CheckEdit { Text = "Windows Authentication" });
            txtLogin = AddRow(layout, "Login", new TextEdit());
            txtPassword = AddRow(layout, "Password", new TextEdit());
            txtPassword.Properties.PasswordChar = '*';
            txtDatabase = AddRow(layout, "Database", new TextEdit());
            txtSqlTable = AddRow(layout, "Validation Table", new TextEdit());
            txtBaseQuery = AddRow(layout, "Query", new MemoEdit { Height = 60 });
            chkRequireDataExists = AddRow(layout, string.Empty, new CheckEdit { Text = "Require data to exist" });
            chkAllowRuntimeTenant = AddRow(layout, string.Empty, new CheckEdit { Text = "Allow run-time tenant" });
            chkSaveValidationErrors = AddRow(layout, string.Empty, new CheckEdit { Text = "Save validation errors" });
            gridFields = new GridControl();
            dgvFields = new GridView();
            gridFields.MainView = dgvFields;
            gridFields.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { dgvFields });
            gridFields.Height = 120;
            dgvFields.GridControl = gridFields;
            dgvFields.OptionsBehavior.AutoPopulateColumns = false;
            dgvFields.OptionsView.ShowGroupPanel = false;
            dgvFields.Columns.AddRange(new[]
            {
                new GridColumn { FieldName = "SourceField", Caption = "Source Column", VisibleIndex = 0, ColumnEdit = cmbSourceColumns = new RepositoryItemComboBox() },
                new GridColumn { FieldName = "Operator", Caption = "Operator", VisibleIndex = 1, ColumnEdit = CreateCombo(Enum.GetValues(typeof(ValidationOperator)).Cast<object>()) },
                new GridColumn { FieldName = "TargetField", Caption = "Table Column", VisibleIndex = 2 },
                new GridColumn { FieldName = "TargetType", Caption = "Table Column Type", VisibleIndex = 3 },
                new GridColumn { FieldName = "Grouping", Caption = "And / Or", VisibleIndex = 4, ColumnEdit = CreateCombo(Enum.GetValues(typeof(ValidationGrouping)).Cast<object>()) }
            });
            AddRow(layout, "Criteria", gridFields);
            btnAddField = AddRow(layout, string.Empty, new SimpleButton { Text = "Add Criterion" });
            btnRemoveField = AddRow(layout, string.Empty, new SimpleButton { Text = "Remove Criterion" });
            cmbSuccess = AddRow(layout, "On Success", CreateOutcomeCombo());
            cmbFailure = AddRow(layout, "On Fail", CreateOutcomeCombo());
            btnAddField.Click += btnAddField_Click;
            btnRemoveField.Click += btnRemoveField_Click;
            ClientSize = new Size(700, 640);
            FormBorderStyle = FormBorderStyle.None;
            HelpContextKey = (int)HelpContentIndex.lanleRa_PelroTec_UI_FormMapTasksSqlValidation;
            Name = "FormMapTasksSqlValidation";
            Text = "MSSQL Validation";
            FormClosed += FormMapTasksSqlValidation_FormClosed;
            Load += FormMapTasksSqlValidation_Load;
        }
    }
}
