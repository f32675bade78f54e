/*
 * Binds a web service query data source to a saved web service setup and edits the values of that
 * method's parameters. The lookup button writes the chosen setup into a hidden text box, and that
 * box's change handler then does the work: it confirms a reset, copies the name across, fetches
 * parameters through Helper when there are none, and binds the grid. Each edit of the value column
 * gets a fresh editor, either an enum list or an ellipsis button that opens a global variable
 * lookup or the nested class form. Edits reset _dataSource.Table, and user changes set Map.IsDirty
 * unless _isLoading is true.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using lanleRa.PelroTec.Engine;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace lanleRa.PelroTec.Connectors.WebService
{
    public class FormWebServiceQueryDataSource : PelroTecXtraForm
    {
        #region declarations

        /// <summary>
        /// The record being edited; every change is written straight onto it, and it is handed to
        /// the parameter class and security dialogs.
        /// </summary>
        private WebServiceQueryDataSource _dataSource;
        /// <summary>
        /// The row whose value cell was last opened; set in
        /// dgvParameters_CustomRowCellEditForEditing and read by the editor handlers, which assume
        /// it is set.
        /// </summary>
        private DataSourceParameter _currentParameter;
        /// <summary>
        /// True only while Load runs, so change events raised by filling controls do not set
        /// Map.IsDirty.
        /// </summary>
        private bool _isLoading;

        private IContainer components;
        private ButtonEdit txtDataSourceName;
        /// <summary>
        /// Hidden box that receives the lookup result, so a new choice can be vetted before it
        /// reaches the visible read only box.
        /// </summary>
        private TextEdit txtTempControlNumber;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private GridView dgvParameters;
        private GroupControl gprParameters;
        private LabelControl labelControl1;
        private LabelControl lblReturnAs;
        private LookUpEdit cmbReturnAs;
        private SimpleButton btnSecurity;

        #endregion declarations

        #region constructors

        public FormWebServiceQueryDataSource(WebServiceQueryDataSource dataSource, bool createNew)
        {
            InitializeComponent();
            _dataSource = dataSource;
        }

        #endregion constructors

        #region events

        private void FormWebServiceQueryDataSource_Load(object sender, EventArgs e)
        {
            // _isLoading must be set before DisplayExisting, whose chain of change events would
            // otherwise mark an unchanged record dirty.
            _isLoading = true;
            SetupGridColumns();
            cmbReturnAs.Visible = false;
            lblReturnAs.Visible = false;
            // The enum list is bound before DisplayExisting, so the ReturnString value assigned
            // during the name change matches a listed item.
            cmbReturnAs.Properties.DataSource = Enum.GetValues(typeof(WebServiceQueryDataSource.ReturnStringAs));
            // Writing the hidden box fires txtTempControlNumber_EditValueChanged, which loads
            // parameters; the visible box is still empty, so no reset prompt appears.
            DisplayExisting();
            _isLoading = false;
        }

        private void buttonEdit1_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // The lookup returns the value at index 0 of the chosen row into the hidden box; since
            // the visible box is read only, this is the only way to pick a setup.
            List<ReturnToTextBoxOption> params1 = new List<ReturnToTextBoxOption>()
            {
                new ReturnToTextBoxOption(txtTempControlNumber, 0)
            };

            List<ColumnOption> columns = new List<ColumnOption>()
                {
                    new ColumnOption("Id", "Id", true),
                    new ColumnOption("EndpointName", "Endpoint", true),
                    new ColumnOption("MethodName", "Method", true)
                };

            Form lookup = new FormLookup(new NHibernateLookup(typeof(WebServiceDataSourceSetup),
                                                              "Web Service Datasource Lookup",
                                                              "Web Service Datasources",
                                                              params1,
                                                              columns));
            RoutineHelper.CentreWindowsForm(lookup, this);
            lookup.ShowDialog();
        }

        private void txtTempControlNumber_EditValueChanged(object sender, EventArgs e)
        {
            // Prompts only when a setup is already shown and the new one differs: showing "5" and
            // picking "5" again keeps the parameters, while picking "7" asks first.
            if (txtDataSourceName.Text != string.Empty && txtTempControlNumber.Text != txtDataSourceName.Text)
            {
                if (HandleChanges() == false)
                {
                    // Restoring the old value raises this event again; the texts now match, so
                    // that pass skips the prompt and rebinds the old parameters, which are not
                    // null and are not refetched.
                    txtTempControlNumber.Text = txtDataSourceName.Text;
                    return;
                }
            }

            txtDataSourceName.Text = txtTempControlNumber.Text;

            _dataSource.DataSourceName = txtDataSourceName.Text;

            cmbReturnAs.EditValue = _dataSource.ReturnString;

            // Parameters are fetched only when null, on the first pick or after HandleChanges, so
            // a saved record keeps its stored values.
            if (_dataSource.Parameters == null)
            {
                try
                {
                    // Each fetched parameter gets a back reference to _dataSource.
                    _dataSource.Parameters = _dataSource.Helper.CallMethod("GetMethodParameters", _dataSource.DataSourceSetup.ProxyClientName, _dataSource.DataSourceSetup.MethodName) as IList<DataSourceParameter>;
                    foreach (var item in _dataSource.Parameters)
                        item.WebServiceQueryDataSource = _dataSource;
                }
                catch (Exception ex)
                {
                    // Only a DynamicAssemblyException is reported, with every nested message
                    // joined by blank lines: an inner "A" wrapping "B" shows "A", a blank line,
                    // then "B". Any failure returns before the grid is bound.
                    if (ex.InnerException != null && ex.InnerException is DynamicAssemblyException)
                    {
                        string description = ex.InnerException.Message;
                        Exception inner = ex.InnerException.InnerException;
                        while (inner != null)
                        {
                            description += Environment.NewLine + Environment.NewLine + inner.Message;
                            inner = inner.InnerException;
                        }
                        MessageHelper.ShowDetail("Could not retrieve method parameters", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, description);
                    }
                    return;
                }
            }

            // On a displayed existing record the lookup button is disabled, so its setup cannot be
            // swapped.
            txtDataSourceName.Properties.Buttons[0].Enabled = !_dataSource.Map.DisplayingExistingRecord;

            ShowHideReturnString();
            // Rows are ordered by SequenceNumber, and the selection is cleared so that no row
            // starts selected.
            gridControl1.DataSource = _dataSource.Parameters.OrderBy(x => x.SequenceNumber);
            dgvParameters.ClearSelection();
        }

        private void ShowHideReturnString()
        {
            // Type.GetType resolves the stored return type name; "System.String" shows the combo,
            // and a name that does not resolve gives null and hides it.
            Type type = Type.GetType(_dataSource.DataSourceSetup.MethodReturnType);
            if (type != null && type == typeof(string))
            {
                cmbReturnAs.Visible = true;
                lblReturnAs.Visible = true;
            }
            else
            {
                cmbReturnAs.Visible = false;
                lblReturnAs.Visible = false;
            }
        }

        private void DisplayExisting()
        {
            // A new record has no name, so nothing loads and the grid stays empty until the lookup
            // is used.
            if (!string.IsNullOrEmpty(_dataSource.DataSourceName))
            {
                txtTempControlNumber.Text = _dataSource.DataSourceName;
            }
        }

        private bool HandleChanges()
        {
            // Yes clears the parameters, Table, grid and setup, and disposes Helper before
            // dropping it; the calling handler then fetches parameters anew.
            if (MessageHelper.Show("Changing the Data Source Setup will result in all parameter being reset. Do you want to continue?", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question)
                == System.Windows.Forms.DialogResult.Yes)
            {
                _dataSource.Parameters = null;
                _dataSource.Table = null;
                gridControl1.DataSource = null;
                _dataSource.DataSourceSetup = null;
                if (_dataSource.Helper != null)
                    _dataSource.Helper.Dispose();
                _dataSource.Helper = null;
                return true;
            }
            return false;
        }

        private void SetupGridColumns()
        {
            // ParameterValue must stay the third column added, because
            // dgvParameters_CustomRowCellEditForEditing selects it by AbsoluteIndex 2.
            dgvParameters.Columns.Clear();
            GridColumn column = new GridColumn();
            column.FieldName = "ParameterName";
            column.Name = "ParameterName";
            column.VisibleIndex = 0;
            column.OptionsColumn.AllowEdit = false;
            dgvParameters.Columns.Add(column);

            column = new GridColumn();
            column.FieldName = "ParameterType";
            column.Name = "ParameterType";
            column.VisibleIndex = 1;
            column.OptionsColumn.AllowEdit = false;
            dgvParameters.Columns.Add(column);

            column = new GridColumn();
            column.FieldName = "ParameterValue";
            column.Name = "ParameterValue";
            column.VisibleIndex = 2;
            dgvParameters.Columns.Add(column);
        }

        /// <summary>
        /// Builds a new editor each time a value cell opens. Enum parameters get the sorted names
        /// from Helper "GetEnums", with typing disabled so only listed values go in. Other types
        /// get an ellipsis button, and typing is disabled when the type name does not resolve or is
        /// an array, so such values come only from dialogs.
        /// </summary>
        private void dgvParameters_CustomRowCellEditForEditing(object sender, CustomRowCellEditEventArgs e)
        {
            if (e.Column.AbsoluteIndex == 2)
            {
                _currentParameter = dgvParameters.GetRow(e.RowHandle) as DataSourceParameter;
                RepositoryItemMRUEdit edit = new RepositoryItemMRUEdit();
                edit.EditValueChanged += edit_EditValueChanged;
                edit.NullText = string.Empty;
                if (_currentParameter.IsEnum)
                {
                    IList<string> values = _dataSource.Helper.CallMethod("GetEnums", _currentParameter.ParameterType, _currentParameter.UnderlyingType) as IList<string>;
                    foreach (var value in values.OrderBy(x => x))
                    {
                        edit.Items.Add(value);
                    }
                    edit.TextEditStyle = TextEditStyles.DisableTextEditor;
                    edit.AllowRemoveMRUItems = false;
                }
                else
                {
                    EditorButton button = new EditorButton(ButtonPredefines.Ellipsis);
                    edit.Buttons.Add(button);
                    edit.ButtonClick += edit_ButtonClick;
                    // The ellipsis is added before RemoveAt(0) takes out the editor's own default
                    // button, so only the ellipsis remains.
                    edit.Buttons.RemoveAt(0);
                    if (Type.GetType(_currentParameter.ParameterType) == null || _currentParameter.IsArray)
                    {
                        edit.TextEditStyle = TextEditStyles.DisableTextEditor;
                    }
                }
                e.RepositoryItem = edit;
            }
        }

        private void dgvParameters_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
        }

        /// <summary>
        /// Copies the editor's value as a string into _currentParameter and resets Table, then
        /// unsubscribes, so each editor instance writes only its first change.
        /// </summary>
        private void edit_EditValueChanged(object sender, EventArgs e)
        {
            if (sender is LookUpEdit)
            {
                LookUpEdit edit = sender as LookUpEdit;
                if (edit != null)
                {
                    _currentParameter.ParameterValue = edit.EditValue.ToString();
                    edit.EditValueChanged -= edit_EditValueChanged;
                    _dataSource.Table = null;
                }
            }

            if (sender is MRUEdit)
            {
                MRUEdit edit = sender as MRUEdit;
                _currentParameter.ParameterValue = edit.EditValue.ToString();
                edit.EditValueChanged -= edit_EditValueChanged;
                _dataSource.Table = null;
            }

            if (!_isLoading)
                _dataSource.Map.IsDirty = true;
        }

        /// <summary>
        /// Table is reset on any button click, even if the dialog is then cancelled.
        /// </summary>
        private void edit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            _dataSource.Table = null;

            MRUEdit edit = sender as MRUEdit;
            if (edit != null)
            {
                // A resolvable, non array type opens the global variable list, and the chosen Name
                // is written into the editor, which raises edit_EditValueChanged.
                if (Type.GetType(_currentParameter.ParameterType) != null && !_currentParameter.IsArray)
                {
                    List<ReturnToTextBoxOption> params1 = new List<ReturnToTextBoxOption>()
                {
                    new ReturnToTextBoxOption(edit, 0)
                };
                    List<ColumnOption> columns = new List<ColumnOption>()
                {
                    new ColumnOption("Name", "Name", true),
                    new ColumnOption("Value", "Value", false)
                };

                    Form lookup = new FormLookup(new DataTableLookupOption(EntityBase.ReturnSQLResults(@"select Name, Name as Value from GlobalVariable
                                                                       order by Name asc"),
                                                                   "Global Variable Lookup",
                                                                   "Variables",
                                                                   params1,
                                                                   columns));
                    RoutineHelper.CentreWindowsForm(lookup, this);
                    lookup.ShowDialog();
                }
                else
                {
                    FormParameterClass form = new FormParameterClass(_dataSource, _currentParameter);
                    form.ShowDialog();
                    // When the class form leaves any parameter lines, the value becomes the type
                    // name, and it is pushed into the focused row being edited so that the grid
                    // shows it; the grid allows multiple selected rows.
                    if (_currentParameter.ParameterLines.Count > 0)
                    {
                        _currentParameter.ParameterValue = _currentParameter.ParameterType;
                        dgvParameters.SetRowCellValue(dgvParameters.FocusedRowHandle, "ParameterValue", _currentParameter.ParameterValue);
                    }
                }
            }
        }

        private void cmbReturnAs_EditValueChanged(object sender, EventArgs e)
        {
            // Acts only on a real change, so rebinding the same value leaves Table and IsDirty
            // alone.
            if (_dataSource.ReturnString != (WebServiceQueryDataSource.ReturnStringAs)cmbReturnAs.EditValue)
            {
                _dataSource.Table = null;
                _dataSource.ReturnString = (WebServiceQueryDataSource.ReturnStringAs)cmbReturnAs.EditValue;
                if (!_isLoading)
                {
                    _dataSource.Map.IsDirty = true;
                }
            }
        }

        #endregion events

        private void btnSecurity_Click(object sender, EventArgs e)
        {
            Form form = new FormDataSourceSecurity(_dataSource);
            RoutineHelper.CentreWindowsForm(form, this);
            form.ShowDialog();
            // The record is marked dirty after the dialog closes, whatever was done in it.
            if (!_isLoading)
                _dataSource.Map.IsDirty = true;
        }

        private void txtDataSourceName_EditValueChanged(object sender, EventArgs e)
        {
            if (!_isLoading)
            {
                // Also fires when the lookup changes the name through the hidden box, so choosing
                // a setup marks the record dirty.
                _dataSource.Map.IsDirty = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: txtTempControlNumber is created invisible and read only beside the
        /// visible box, and every handler above, Load included, is wired here.
        /// </summary>
        private void InitializeComponent()
        {
            txtDataSourceName = new ButtonEdit();
            txtTempControlNumber = new TextEdit();
            gridControl1 = new DevExpress.XtraGrid.GridControl();
            dgvParameters = new GridView();
            gprParameters = new GroupControl();
            labelControl1 = new LabelControl();
            lblReturnAs = new LabelControl();
            cmbReturnAs = new LookUpEdit();
            btnSecurity = new SimpleButton();
            ((ISupportInitialize)txtDataSourceName.Properties).BeginInit();
            ((ISupportInitialize)txtTempControlNumber.Properties).BeginInit();
            ((ISupportInitialize)gridControl1).BeginInit();
            ((ISupportInitialize)dgvParameters).BeginInit();
            ((ISupportInitialize)gprParameters).BeginInit();
            gprParameters.SuspendLayout();
            ((ISupportInitialize)cmbReturnAs.Properties).BeginInit();
            SuspendLayout();
            // 
            // txtDataSourceName
            // 
            txtDataSourceName.Location = new System.Drawing.Point(120, 12);
            txtDataSourceName.Name = "txtDataSourceName";
            txtDataSourceName.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            txtDataSourceName.Properties.ReadOnly = true;
            txtDataSourceName.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            txtDataSourceName.Size = new System.Drawing.Size(410, 20);
            txtDataSourceName.TabIndex = 0;
            txtDataSourceName.ButtonClick += buttonEdit1_ButtonClick;
            txtDataSourceName.EditValueChanged += txtDataSourceName_EditValueChanged;
            // 
            // txtTempControlNumber
            // 
            txtTempControlNumber.Location = new System.Drawing.Point(122, 13);
            txtTempControlNumber.Name = "txtTempControlNumber";
            txtTempControlNumber.Properties.ReadOnly = true;
            txtTempControlNumber.Size = new System.Drawing.Size(59, 20);
            txtTempControlNumber.TabIndex = 1;
            txtTempControlNumber.TabStop = false;
            txtTempControlNumber.Visible = false;
            txtTempControlNumber.EditValueChanged += txtTempControlNumber_EditValueChanged;
            // 
            // gridControl1
            // 
            gridControl1.Dock = DockStyle.Fill;
            gridControl1.Location = new System.Drawing.Point(2, 21);
            gridControl1.MainView = dgvParameters;
            gridControl1.Name = "gridControl1";
            gridControl1.Size = new System.Drawing.Size(515, 110);
            gridControl1.TabIndex = 2;
            gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { dgvParameters });
            // 
            // dgvParameters
            // 
            dgvParameters.GridControl = gridControl1;
            dgvParameters.Name = "dgvParameters";
            dgvParameters.OptionsCustomization.AllowColumnMoving = false;
            dgvParameters.OptionsCustomization.AllowFilter = false;
            dgvParameters.OptionsCustomization.AllowGroup = false;
            dgvParameters.OptionsCustomization.AllowQuickHideColumns = false;
            dgvParameters.OptionsSelection.MultiSelect = true;
            dgvParameters.OptionsView.EnableAppearanceEvenRow = true;
            dgvParameters.OptionsView.ShowGroupPanel = false;
            dgvParameters.CustomRowCellEdit += dgvParameters_CustomRowCellEdit;
            dgvParameters.CustomRowCellEditForEditing += dgvParameters_CustomRowCellEditForEditing;
            // 
            // gprParameters
            // 
            gprParameters.Controls.Add(gridControl1);
            gprParameters.Location = new System.Drawing.Point(13, 67);
            gprParameters.Name = "gprParameters";
            gprParameters.Size = new System.Drawing.Size(519, 133);
            gprParameters.TabIndex = 3;
            gprParameters.Text = "Parameters";
            // 
            // labelControl1
            // 
            labelControl1.Location = new System.Drawing.Point(13, 15);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new System.Drawing.Size(59, 13);
            labelControl1.TabIndex = 4;
            labelControl1.Text = "Data Source";
            // 
            // lblReturnAs
            // 
            lblReturnAs.Location = new System.Drawing.Point(13, 42);
            lblReturnAs.Name = "lblReturnAs";
            lblReturnAs.Size = new System.Drawing.Size(79, 13);
            lblReturnAs.TabIndex = 6;
            lblReturnAs.Text = "Return String As";
            // 
            // cmbReturnAs
            // 
            cmbReturnAs.Location = new System.Drawing.Point(120, 39);
            cmbReturnAs.Name = "cmbReturnAs";
            cmbReturnAs.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            cmbReturnAs.Properties.NullText = "";
            cmbReturnAs.Size = new System.Drawing.Size(194, 20);
            cmbReturnAs.TabIndex = 7;
            cmbReturnAs.EditValueChanged += cmbReturnAs_EditValueChanged;
            // 
            // btnSecurity
            // 
            btnSecurity.Location = new System.Drawing.Point(17, 204);
            btnSecurity.Name = "btnSecurity";
            btnSecurity.Size = new System.Drawing.Size(75, 23);
            btnSecurity.TabIndex = 8;
            btnSecurity.Text = "Security";
            btnSecurity.Click += btnSecurity_Click;
            // 
            // FormWebServiceQueryDataSource
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(544, 238);
            Controls.Add(btnSecurity);
            Controls.Add(cmbReturnAs);
            Controls.Add(lblReturnAs);
            Controls.Add(labelControl1);
            Controls.Add(gprParameters);
            Controls.Add(txtDataSourceName);
            Controls.Add(txtTempControlNumber);
            FormBorderStyle = FormBorderStyle.None;
            HelpContextKey = 200000;
            Name = "FormWebServiceQueryDataSource";
            Text = "FormWebServiceQueryDataSource";
            Load += FormWebServiceQueryDataSource_Load;
            ((ISupportInitialize)txtDataSourceName.Properties).EndInit();
            ((ISupportInitialize)txtTempControlNumber.Properties).EndInit();
            ((ISupportInitialize)gridControl1).EndInit();
            ((ISupportInitialize)dgvParameters).EndInit();
            ((ISupportInitialize)gprParameters).EndInit();
            gprParameters.ResumeLayout(false);
            ((ISupportInitialize)cmbReturnAs.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
