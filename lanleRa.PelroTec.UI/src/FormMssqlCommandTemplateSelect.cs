/*
 * Collects a value for each template placeholder that appears in a saved command template, writes
 * those values into the template, and then pushes the finished template into the owning command
 * task editor. The constructor builds the three grid columns, Load binds only the placeholders
 * found in the template, and OK substitutes the values and calls UpdateMssqlCommandForm before
 * closing. The grid swaps the editor in the value column per row: a lookup of map data source
 * columns, a lookup of map global variables, or free text. Both lookup lists are built on first
 * use and then reused.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;
using DevExpress.XtraEditors;

namespace lanleRa.PelroTec.UI
{
    public partial class FormMssqlCommandTemplateSelect : PelroTecXtraForm
    {

        #region Fields

        /// <summary>
        /// Lookup rows for source-variable placeholders, built on first need by SetDataSource and
        /// reused for every later row. An empty list is a valid result.
        /// </summary>
        private IList<CodeColumn> _dataSourceColumns;
        /// <summary>
        /// The owning command editor. UpdateMssqlCommandForm writes both its controls and its
        /// _task, so the two stay in step.
        /// </summary>
        private FormMapTasksSqlCommand _form;
        private IList<CodeColumn> _globalVariables;
        private Map _map;
        /// <summary>
        /// Its seven text fields are searched for placeholders and rewritten in place when OK is
        /// clicked.
        /// </summary>
        private MssqlCommandTemplate _template;

        #endregion

        #region Constructor

        /// <summary>
        /// InitialiseUI runs here, before Load, so the columns exist before BindGrid fills
        /// variableSource.
        /// </summary>
        public FormMssqlCommandTemplateSelect(MssqlCommandTemplate template, FormMapTasksSqlCommand form, Map map)
        {
            InitializeComponent();

            _template = template;
            _form = form;
            _map = map;

            InitialiseUI();
        }

        #endregion

        #region UI Form Events

        private void FormMssqlCommandTemplateSelect_Load(object sender, EventArgs e)
        {
            // May close the dialog straight away when the template uses no placeholders.
            this.BindGrid();
        }

        private void FormMssqlCommandTemplateSelect_FormClosing(object sender, FormClosingEventArgs e)
        {

        }

        #endregion

        #region UI Control Events

        private void btnCancel_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Close();
        }

        private void btnOk_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Commits a cell still being edited into its TemplateVariable; without these two calls
            // the last typed value could be missed by the checks below.
            dgvVariables.CloseEditor();
            dgvVariables.UpdateCurrentRow();

            bool allVariablesShowValue = true;
            
            // Stops at the first placeholder left empty. The user then gets a Yes/No prompt, and
            // No returns with the dialog still open.
            foreach (var item in variableSource.List)
            {
                if (((TemplateVariable)item).Value == string.Empty)
                {
                    allVariablesShowValue = false;
                    break;
                }
            }

            if (!allVariablesShowValue)
            {
                var response = MessageHelper.Show(232, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                if (response == DialogResult.No) { return; }
            }

            // Each filled variable is applied to all seven fields before the next one. For
            // example, with Name "Table" and Value "Orders", "SELECT * FROM {Table}" becomes
            // "SELECT * FROM Orders". Empty values leave their "{Name}" text in place. A value
            // that itself contains "{Other}" is expanded too if Other comes later in the list.
            foreach (TemplateVariable item in variableSource.List)
            {
                if (item.Value != string.Empty)
                {
                    // Trim runs after every replacement, so leading and trailing whitespace is
                    // removed from the whole field, not just from the inserted value.
                    _template.SqlConnection = _template.SqlConnection.Replace("{" + item.Name + "}", item.Value).Trim();
                    _template.GlobalVariableName = _template.GlobalVariableName.Replace("{" + item.Name + "}", item.Value).Trim();
                    _template.SqlDatabase = _template.SqlDatabase.Replace("{" + item.Name + "}", item.Value).Trim();
                    _template.Password = _template.Password.Replace("{" + item.Name + "}", item.Value).Trim();
                    _template.Login = _template.Login.Replace("{" + item.Name + "}", item.Value).Trim();
                    _template.Server = _template.Server.Replace("{" + item.Name + "}", item.Value).Trim();
                    _template.SqlCommand = _template.SqlCommand.Replace("{" + item.Name + "}", item.Value).Trim();
                }
            }

            // The return value is ignored, so a failure inside the update still closes the dialog.
            UpdateMssqlCommandForm();

            this.Close();

        }

        /// <summary>
        /// Detaches all three combo handlers when the control loses focus, so attaching them again
        /// later does not stack duplicates. Sender is cast with as, so a non-ComboBox sender gives
        /// null.
        /// </summary>
        private void comboControl_GlobalLeave(object sender, EventArgs e)
        {
            var comboControl = sender as ComboBox;

            comboControl.KeyDown -= comboControl_KeyDown;
            comboControl.Leave -= comboControl_GlobalLeave;
            comboControl.SelectionChangeCommitted -= comboControl_SelectionChangeCommitted;
        }

        private void comboControl_KeyDown(object sender, KeyEventArgs e)
        {

        }

        private void comboControl_SelectionChangeCommitted(object sender, EventArgs e)
        {

        }

        private void dgvVariables_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            // Index 2 is the "Value" column added third in SetColumns. Only that column gets a
            // per-row editor.
            if (e.Column.AbsoluteIndex == 2)
            {
                var row = this.dgvVariables.GetRow(e.RowHandle) as TemplateVariable;

                if (row != null)
                {
                    if (row.DataType == TemplateVariableType.SourceVariable)
                    {
                        // Built lazily once; the same list object serves every source-variable row
                        // afterwards.
                        if (_dataSourceColumns == null) { SetDataSource(); }
                        // A fresh repository item is made on each call. ValueMember is ColumnName,
                        // so the stored Value is the column name itself, such as "_Amount", and
                        // that text is what gets substituted.
                        var repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
                        repositoryItemLookUpEdit1.DataSource = _dataSourceColumns.OrderBy(c => c.ColumnName).ToList();
                        repositoryItemLookUpEdit1.DisplayMember = "ColumnName";
                        repositoryItemLookUpEdit1.ValueMember = "ColumnName";
                        repositoryItemLookUpEdit1.Columns.Clear();
                        repositoryItemLookUpEdit1.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ColumnName"));
                        e.RepositoryItem = repositoryItemLookUpEdit1;
                    } 
                    if (row.DataType == TemplateVariableType.FreeText)
                    {
                        var repositoryItemTextBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
                        e.RepositoryItem = repositoryItemTextBox1;
                    }
                    if (row.DataType == TemplateVariableType.GlobalVariable)
                    {
                        // Same pattern as the source lookup, but filled from the map's global
                        // variables.
                        if (_globalVariables == null) { SetGlobalVariables(); }
                        var repositoryItemLookUpEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
                        repositoryItemLookUpEdit2.DataSource = _globalVariables.OrderBy(c => c.ColumnName).ToList();
                        repositoryItemLookUpEdit2.DisplayMember = "ColumnName";
                        repositoryItemLookUpEdit2.ValueMember = "ColumnName";
                        repositoryItemLookUpEdit2.Columns.Clear();
                        repositoryItemLookUpEdit2.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ColumnName"));
                        e.RepositoryItem = repositoryItemLookUpEdit2;
                    }
                }
            }
        }

        /// <summary>
        /// Walks the bound rows and passes each row with a non-empty value to SetListValue along
        /// with its type. The first row not bound to a TemplateVariable ends the whole loop with
        /// return, not continue.
        /// </summary>
        private void dgvVariables_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            var dgView = (DataGridView)sender;
            if (dgView == null || dgView.Rows.Count == 0) { return; }

            foreach (DataGridViewRow row in dgView.Rows)
            {
                var mt = row.DataBoundItem as TemplateVariable;
                if (mt == null) { return; }
                if (mt.Value != string.Empty)
                {
                    this.SetListValue(row.Index, mt.DataType);
                }
            }
        }

        #endregion

        #region Methods

        private void BindGrid()
        {
            // Every known TemplateVariable is tested, and only those whose "{Name}" text occurs in
            // one of the template fields become rows.
            this.variableSource.Clear();
            foreach (var v in TemplateVariable.GetList<TemplateVariable>())
            {
                if (this.CommandContains("{" + v.Name + "}"))
                {
                    this.variableSource.Add(v);
                }
            }
            // With nothing to ask, the template goes to the task editor unchanged and the dialog
            // closes during Load.
            if(this.variableSource.Count == 0)
            {
                this.UpdateMssqlCommandForm();
                this.Close();
            }
        }

        /// <summary>
        /// Uses string.Contains, which is ordinal and case-sensitive, so "{table}" does not match a
        /// variable named "Table". It returns at the first field that matches.
        /// </summary>
        private bool CommandContains(string variable)
        {
            if(_template.SqlCommand.Contains(variable)) { return true; }
            if (_template.Server.Contains(variable)) { return true; }
            if (_template.Login.Contains(variable)) { return true; }
            if (_template.Password.Contains(variable)) { return true; }
            if (_template.SqlDatabase.Contains(variable)) { return true; }
            if (_template.GlobalVariableName.Contains(variable)) { return true; }
            if (_template.SqlConnection.Contains(variable)) { return true; }
            return false;
        }

        private void InitialiseUI()
        {
            this.SetColumns();
        }

        private void SetColumns()
        {
            // The designer turns AutoPopulateColumns off, so only the three columns added here
            // appear.
            this.dgvVariables.Columns.Clear();

            var col1 = new DevExpress.XtraGrid.Columns.GridColumn()
            {
                FieldName = "Name",
                Name = "VariableName",
                Caption = "Variable",
                VisibleIndex = 0,
            };
            col1.OptionsColumn.AllowEdit = false;
            this.dgvVariables.Columns.Add(col1);

            var col2 = new DevExpress.XtraGrid.Columns.GridColumn()
            {
                FieldName = "Prompt",
                Name = "Prompt",
                Caption = "Description",
                VisibleIndex = 1,
            };
            // The description is read-only. A memo editor together with RowAutoHeight lets long
            // prompts wrap onto several lines.
            col2.OptionsColumn.AllowEdit = false;
            col2.ColumnEdit = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.dgvVariables.Columns.Add(col2);

            var col3 = new DevExpress.XtraGrid.Columns.GridColumn()
            {
                FieldName = "Value",
                Name = "SelectedValue",
                Caption = "Selected Value",
                VisibleIndex = 2,
            };

            this.dgvVariables.Columns.Add(col3);
        }

        private void SetDataSource()
        {
            // The list is created before the early return, so excluded task types end up with an
            // empty lookup rather than null.
            _dataSourceColumns = new List<CodeColumn>();

            if (_form._task.TaskType == TaskBase.TaskTypes.MapPre || _form._task.TaskType == TaskBase.TaskTypes.MapDataCheck 
                || _form._task.TaskType == TaskBase.TaskTypes.MapPostSuccess || _form._task.TaskType == TaskBase.TaskTypes.MapPostFailure)
            { return; }

            // GetType() == typeof matches the exact type only, so subclasses of DataSourceColumn
            // are left out. Names get a leading underscore, so a column "Amount" is offered as
            // "_Amount".
            foreach (DataSourceColumn column in _map.Columns.Where(w => w.GetType() == typeof(DataSourceColumn)).OrderBy(w => w.Name))
            {
                var dataSourceColumn = new CodeColumn
                {
                    ColumnName = "_" + column.Name,
                    ColumnType = column.Type
                };
                _dataSourceColumns.Add(dataSourceColumn);
            }
        }

        private void SetGlobalVariables()
        {
            _globalVariables = new List<CodeColumn>();

            foreach (var variable in _map.GlobalVariables)
            {
                // Both ColumnName and ColumnType hold the variable name; only ColumnName is shown
                // and stored by the lookup.
                var variableColumn = new CodeColumn()
                {
                    ColumnName = variable.Name,
                    ColumnType = variable.Name,
                };
                _globalVariables.Add(variableColumn);
            }
        }

        private void SetListValue(int rowIndex, TemplateVariableType type)
        {
        }

        private bool UpdateMssqlCommandForm()
        {
            try
            {
                try
                {
                    
                    // First path: the connection text is treated as the name of saved defaults. If
                    // they are found, server, authentication, login, password and database come
                    // from those defaults and the method returns early. Any exception clears
                    // leConnection and falls through to the manual path. A null result falls
                    // through with leConnection left as it was.
                    var connection = MssqlDefaults.Get<MssqlDefaults>(_template.SqlConnection.Trim());
                    if (connection != null)
                    {
                        _form.leConnection.EditValue = _template.SqlConnection.Trim();
                        _form.txtServer.Text = connection.MssqlServer;
                        _form._task.Server = connection.MssqlServer;
                        // Index 0 stands for Windows authentication and 1 for login/password, both
                        // here and at the manual path below.
                        _form.cmbAuthentication.SelectedIndex = connection.UseWindowsAuthentication ? 0 : 1;
                        _form._task.UseWindowsAuthentication = connection.UseWindowsAuthentication;
                        _form.txtLogin.Text = connection.Login;
                        _form._task.Login = connection.Login;
                        _form.txtPassword.Text = connection.Password;
                        _form._task.Password = connection.Password;
                        _form.ShowHideConnectionSettings();
                        // On this path the database comes from the saved connection, not from
                        // _template.SqlDatabase.
                        _form.FillDatabase(connection.MssqlDatabase);
                        _form._task.SqlDatabase = connection.MssqlDatabase;
                        // SET GLOBAL VARIABLE
                        if (_template.GlobalVariableName != string.Empty)
                        {
                            // Always true inside this if. The global is taken only when
                            // FillGlobalVariables succeeds, and it is copied to ReturnVariable
                            // only when cmbGlobal finds it (ItemIndex not -1); otherwise a warning
                            // is shown.
                            _form.chkUpdateGlobal.Checked = _template.GlobalVariableName != string.Empty;
                            if (_form.chkUpdateGlobal.Checked && _form.FillGlobalVariables(string.Empty))
                            {
                                _form.cmbGlobal.EditValue = _template.GlobalVariableName;
                                if (_form.cmbGlobal.ItemIndex != -1)
                                {
                                    _form._task.ReturnVariable = _template.GlobalVariableName;
                                }
                                else
                                {
                                    MessageHelper.Show(275, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }
                            }
                        }

                        // SET SUCCESS
                        _form.cmbSuccess.SelectedIndex = _template.OnSuccess;
                        _form._task.OnSuccess = _template.OnSuccess;

                        // SET FAILURE
                        _form.cmbFailure.SelectedIndex = _template.OnFailure;
                        _form._task.OnFailure = _template.OnFailure;

                        // SET SOURCE CODE
                        _form.txtCommand.Lines = _template.SqlCommand.Split('\n');
                        _form._task.Code = _template.SqlCommand;

                        return true;
                    }
                }
                catch
                {
                    _form.leConnection.EditValue = string.Empty;
                }

                // Manual path: with no named connection, the template's own server,
                // authentication, login and password are copied into both the controls and _task.
                if (_form.leConnection.EditValue.ToString() == string.Empty)
                {
                    // SET CONNECTION SETTINGS
                    _form.txtServer.Text = _template.Server;
                    _form._task.Server = _template.Server;

                    _form.cmbAuthentication.SelectedIndex = _template.UseWindowsAuthentication ? 0 : 1;
                    _form._task.UseWindowsAuthentication = _template.UseWindowsAuthentication;

                    // edit values
                    if (!_template.UseWindowsAuthentication)
                    {
                        // Login and password can be edited only for non-Windows authentication.
                        _form.txtLogin.Enabled = true;
                        _form.txtPassword.Enabled = true;
                    }
                    else
                    {
                        _form.txtLogin.Enabled = false;
                        _form.txtPassword.Enabled = false;
                    }

                    _form.txtLogin.Text = _template.Login;
                    _form._task.Login = _template.Login;

                    _form.txtPassword.Text = _template.Password;
                    _form._task.Password = _template.Password; 
                }

                // && binds tighter than ||, so the database is loaded when any one of these holds:
                // SQL login with server, login and password all non-empty; Windows authentication
                // with a server; or a named connection is selected.
                if (_template.Server != string.Empty
                    && _template.Login != string.Empty
                    && _template.Password != string.Empty
                    && !_template.UseWindowsAuthentication
                    || _template.UseWindowsAuthentication
                        && _template.Server != string.Empty 
                    || _form.leConnection.EditValue.ToString() != string.Empty)
                {
                    // SET DATABASE
                    if (_form.FillDatabase(_template.SqlDatabase))
                    {
                        try
                        {
                            // If the template's database is not among the loaded items, ItemIndex
                            // stays -1 and _task.SqlDatabase is left unchanged.
                            _form.cmbDatabase.EditValue = _template.SqlDatabase;

                            if (_form.cmbDatabase.ItemIndex != -1)
                            {
                                _form._task.SqlDatabase = _template.SqlDatabase;
                            }
                            else
                            {
                                MessageHelper.Show(276, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                        catch
                        {
                            MessageHelper.Show(269, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    else
                    {
                        MessageHelper.Show(269, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else if(_template.SqlDatabase != string.Empty)
                {
                    MessageHelper.Show(269, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                // SET GLOBAL VARIABLE
                if (_template.GlobalVariableName != string.Empty)
                {
                    _form.chkUpdateGlobal.Checked = _template.GlobalVariableName != string.Empty;
                    if (_form.chkUpdateGlobal.Checked && _form.FillGlobalVariables(string.Empty))
                    {
                        _form.cmbGlobal.EditValue = _template.GlobalVariableName;
                        if (_form.cmbGlobal.ItemIndex != -1)
                        {
                            _form._task.ReturnVariable = _template.GlobalVariableName;
                        }
                        else
                        {
                            MessageHelper.Show(275, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }

                // SET SUCCESS
                _form.cmbSuccess.SelectedIndex = _template.OnSuccess;
                _form._task.OnSuccess = _template.OnSuccess;

                // SET FAILURE
                _form.cmbFailure.SelectedIndex = _template.OnFailure;
                _form._task.OnFailure = _template.OnFailure;

                // SET SOURCE CODE
                _form.txtCommand.Lines = _template.SqlCommand.Split('\n');
                _form._task.Code = _template.SqlCommand;

                return true;
            }
            catch
            {
                // Any exception in either path gives false. Controls and task fields set before
                // the failure keep their new values.
                return false;
            }
        }

        #endregion

    }
}
