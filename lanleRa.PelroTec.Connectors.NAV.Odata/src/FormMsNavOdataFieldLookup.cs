/*
 * Drives a dialog that builds or edits one lookup column of a map: the user names it, picks a
 * non-child entity from the OData connector, chooses the return field and fills a grid of filter
 * rows. Every edit is written straight into _lookupColumn, and BindData copies its Fields into
 * bindingSource1 after each change to that list. On load the form finds the connector, builds the
 * grid columns and then fills the controls, while CustomRowCellEdit picks each cell's editor on
 * demand. OK, or closing the window, runs ValidateField and then HandleSave; Cancel restores the
 * filter rows from the copy taken by the edit constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.NAV.Odata
{
    public partial class FormMsNavOdataFieldLookup : PelroTecXtraForm
    {
        /// <summary>
        /// Found on load by its full type name; supplies the entity list and the EdmxHelper that
        /// loads entity properties.
        /// </summary>
        private MsNavOdataConnector _connector;
        private MsNavOdataFieldLookup _lookupColumn;
        /// <summary>
        /// Copy taken when an existing lookup is edited, read only by HandleCancel; null for a new
        /// lookup, so Cancel then restores nothing.
        /// </summary>
        private MsNavOdataFieldLookup _oldLookupColumn;
        private Map _map;
        private DataTable _entitiesDataTable;
        /// <summary>
        /// Candidate source columns built by FillDropDowns; used both as the Criteria combo items
        /// and as the list ValidateField checks against.
        /// </summary>
        private List<ImageComboBoxItem> _columnNames;
        /// <summary>
        /// Set to the row of whichever cell the grid last asked CustomRowCellEdit about; the two
        /// criteria handlers set it to the focused row and write to that row.
        /// </summary>
        private MsNavOdataFieldLookupField _focusedLookupField;
        /// <summary>
        /// Fields of the chosen entity, shared by the return-value list and the Name cell editor;
        /// empty until a known service is set.
        /// </summary>
        private IList<EdmxField> _allFields = new List<EdmxField>();
        /// <summary>
        /// Set by OK and Cancel just before Close, so FormClosing skips a second validation and
        /// save.
        /// </summary>
        private bool _safeClose;

        /// <summary>
        /// Used for a new lookup; InitializeUi creates the column itself.
        /// </summary>
        public FormMsNavOdataFieldLookup(Map map)
        {
            InitializeComponent();
            _map = map;
        }

        /// <summary>
        /// Used to edit an existing lookup, whose Fields are backed up so that Cancel can undo
        /// changes to the filter rows.
        /// </summary>
        public FormMsNavOdataFieldLookup(MsNavOdataFieldLookup lookup, Map map)
        {
            InitializeComponent();
            _lookupColumn = lookup;
            _oldLookupColumn = lookup.CopyColumn() as MsNavOdataFieldLookup;
            _map = map;
        }

        /// <summary>
        /// SetupGrid must run before InitializeUi binds rows, because the designer turns off
        /// AutoPopulateColumns and the grid would otherwise have no columns.
        /// </summary>
        private void FormMsNavOdataFieldLookup_Load(object sender, EventArgs e)
        {
            _connector = SessionFactory.GetConnectors().FindConnector(typeof(MsNavOdataConnector).FullName) as MsNavOdataConnector;
            SetupGrid();
            InitializeUi();
        }

        private void FormMsNavOdataFieldLookup_FormClosing(object sender, FormClosingEventArgs e)
        {
            // OK and Cancel have already saved or undone, so only a close from the window frame
            // goes on to the validation below.
            if (_safeClose) return;
            // Pushes any value still in an open cell editor into the bound row before it is
            // validated.
            dgvFields.CloseEditor();
            dgvFields.UpdateCurrentRow();

            if (ValidateField())
            {
                HandleSave();
                _safeClose = true;
                Close();
            }
            else
            {
                // Keeps the dialog open so the user can correct the messages shown by
                // ValidateField.
                e.Cancel = true;
            }
        }

        private void btnOk_ItemClick(object sender, ItemClickEventArgs e)
        {
            dgvFields.CloseEditor();
            dgvFields.UpdateCurrentRow();

            if (ValidateField())
            {
                HandleSave();
                _safeClose = true;
                Close();
            }
        }

        private void btnCancel_ItemClick(object sender, ItemClickEventArgs e)
        {
            HandleCancel();
            _safeClose = true;
            Close();
        }

        private void txtName_EditValueChanged(object sender, EventArgs e)
        {
            if (txtName.Text != _lookupColumn.Name)
            {
                _lookupColumn.Name = txtName.Text;
            }
        }

        private void txtName_Leave(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtName.Text))
            {
                txtName.Focus();
                return;
            }

            // Once left with a non-empty name, the name can no longer be edited in this dialog.
            txtName.Properties.ReadOnly = true;
        }

        private void txtName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Lets through letters, digits, control keys such as Backspace, and underscore;
            // spaces, symbols and other punctuation are swallowed.
            if (char.IsSymbol(e.KeyChar) || e.KeyChar == ' ' ||
                (!char.IsLetterOrDigit(e.KeyChar) && !char.IsControl(e.KeyChar) && e.KeyChar != char.Parse("_")))
            {
                e.Handled = true;
            }
        }

        private void beServiceName_EditValueChanged(object sender, EventArgs e)
        {
            // A new service invalidates the existing filter rows, so they are cleared and both the
            // return-value list and the grid are refilled from the new entity's fields.
            if (beServiceName.Text != _lookupColumn.ServiceName)
            {
                _lookupColumn.ServiceName = beServiceName.Text;
                _lookupColumn.Fields.Clear();
                _allFields = new List<EdmxField>();
                SetEntityFields();
                leReturnValue.Properties.DataSource = _allFields;
                leReturnValue.Properties.ValueMember = "Name";
                leReturnValue.Properties.DisplayMember = "Name";
                BindData();
            }
        }

        private void beServiceName_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Picking a service is refused until the lookup has a name.
            if (string.IsNullOrEmpty(_lookupColumn.Name))
            {
                return;
            }

            var dataTable = new DataTable("Services");
            dataTable.Columns.Add("Name");

            // Child entities are left out, so only top-level entities can be chosen.
            foreach (var entity in _connector.Entities.Where(x => !x.IsChild))
            {
                dataTable.Rows.Add(entity.Name);
            }

            var returnToTextBoxOption = new List<ReturnToTextBoxOption>
            {
                new ReturnToTextBoxOption(beServiceName, 0)
            };

            var columnOptions = new List<ColumnOption>
            {
                new ColumnOption("Name", "Name", true)
            };

            using (var lookup = new FormLookup(new DataTableLookupOption(dataTable, "Service Lookup", "Services", returnToTextBoxOption, columnOptions)))
            {
                RoutineHelper.CentreWindowsForm(lookup, this);
                lookup.ShowDialog();
            }

            // A cancelled pick leaves the box empty, and the previous service name is then kept.
            if (!string.IsNullOrEmpty(beServiceName.Text))
            {
                _lookupColumn.ServiceName = beServiceName.Text;
            }
        }

        private void leReturnValue_EditValueChanged(object sender, EventArgs e)
        {
            if (leReturnValue.EditValue.ToString() != _lookupColumn.ReturnField)
            {
                _lookupColumn.ReturnField = leReturnValue.EditValue.ToString();
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // As in the service picker, no rows can be added before the lookup has a name.
            if (string.IsNullOrEmpty(_lookupColumn.Name))
            {
                return;
            }

            // Blocks another row while one row still has both Name and Criteria empty.
            if (_lookupColumn.Fields.Any(field =>
                field.Name == string.Empty &&
                field.DataSourceColumn == string.Empty))
            {
                return;
            }

            // FieldNo is one-based and follows the count: with 2 rows already present, the new row
            // gets FieldNo 3.
            var fieldNo = _lookupColumn.Fields.Count;
            _lookupColumn.Fields.Add(new MsNavOdataFieldLookupField { MsNavOdataFieldLookup = _lookupColumn, FieldNo = fieldNo + 1 });
            BindData();
        }

        private void InitializeUi()
        {
            if (_lookupColumn == null)
            {
                // Sequence sets which map columns FillDropDowns offers as sources.
                _lookupColumn = new MsNavOdataFieldLookup(_map) { Sequence = 99 };
            }
            else
            {
                txtName.Text = _lookupColumn.Name;
                beServiceName.Text = _lookupColumn.ServiceName;
                // Editing keeps the saved service: the picker button is disabled and the name is
                // locked.
                beServiceName.Properties.Buttons[0].Enabled = false;
                SetEntityFields();
                leReturnValue.Properties.DataSource = _allFields;
                leReturnValue.Properties.ValueMember = "Name";
                leReturnValue.Properties.DisplayMember = "Name";
                leReturnValue.EditValue = _lookupColumn.ReturnField;
                txtName.Properties.ReadOnly = true;
            }

            FillDropDowns();
            BindData();
        }

        private void BindData()
        {
            // The grid is bound to bindingSource1 rather than to Fields, so it is rebuilt from the
            // list after every add, remove or clear.
            bindingSource1.Clear();

            foreach (var item in _lookupColumn.Fields)
            {
                bindingSource1.Add(item);
            }
        }

        private void SetEntityFields()
        {
            if (_connector.Entities.Any(x => x.Name == _lookupColumn.ServiceName))
            {
                var serviceName = _connector.Entities.First(x => x.Name == _lookupColumn.ServiceName);

                // Entity properties are loaded lazily, the first time an entity with no Fields is
                // chosen.
                if (serviceName.Fields == null)
                {
                    _connector.EdmxHelper.AddServiceProperties(serviceName);
                }
                // An unknown service name leaves _allFields as it was.
                _allFields = serviceName.Fields;
            }
        }

        private void SetupGrid()
        {
            var name = new GridColumn
            {
                Name = "Name",
                FieldName = "Name",
                Caption = "Field",
                VisibleIndex = 0
            };
            dgvFields.Columns.Add(name);

            var fieldType = new GridColumn
            {
                Name = "FieldType",
                FieldName = "FieldType",
                Caption = "Field Type",
                VisibleIndex = 1
            };

            // The Field Type cell stores the FieldTypes key and shows its text, using the pairs
            // from GetColumnFunction.
            var ilup = new RepositoryItemLookUpEdit
            {
                DataSource = GetColumnFunction(),
                DisplayMember = "Value",
                ValueMember = "Key"
            };

            ilup.Columns.Clear();
            ilup.Columns.Add(new LookUpColumnInfo("Value"));
            fieldType.ColumnEdit = ilup;

            dgvFields.Columns.Add(fieldType);
            var filterValue = new GridColumn
            {
                Name = "DataSourceColumn",
                FieldName = "DataSourceColumn",
                Caption = "Criteria",
                VisibleIndex = 2,
            };
            dgvFields.Columns.Add(filterValue);
        }

        /// <summary>
        /// Pairs each filter source kind with the caption shown in the Field Type cell.
        /// </summary>
        private IList<KeyValuePair<MsNavOdataFieldLookupField.FieldTypes, string>> GetColumnFunction()
        {
            var columnFunctions = new List<KeyValuePair<MsNavOdataFieldLookupField.FieldTypes, string>>
            {
                new KeyValuePair<MsNavOdataFieldLookupField.FieldTypes, string>(MsNavOdataFieldLookupField.FieldTypes.SourceColumn, "Source Column"),
                new KeyValuePair<MsNavOdataFieldLookupField.FieldTypes, string>(MsNavOdataFieldLookupField.FieldTypes.LocalConstant, "Local Constant")
            };
            return columnFunctions;
        }

        private void FillDropDowns()
        {
            _columnNames = new List<ImageComboBoxItem>();

            // Only columns whose Sequence is no higher than the lookup's own are offered: with the
            // lookup at 99, columns at 1 and 5 are listed and one at 120 is not.
            var columns = _map.Columns.Where(t => t.Sequence <= _lookupColumn.Sequence).OrderBy(o => o.Name);
            foreach (var item in columns)
            {
                // The lookup's own column is left out, so it cannot filter on itself.
                if (dgvFields != null && item.Name != _lookupColumn.Name)
                {
                    _columnNames.Add(new ImageComboBoxItem(item.Name, item.Name, item.ImageIndex));
                }
            }
        }

        private void dgvFields_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            _focusedLookupField = dgvFields.GetRow(e.RowHandle) as MsNavOdataFieldLookupField;
            // The Name cell lists the entity's fields by name, sorted alphabetically.
            if (e.Column.Name == "Name")
            {
                var cboEntities = new RepositoryItemLookUpEdit
                {
                    DataSource = _allFields.OrderBy(x=>x.Name).ToList(),
                    DisplayMember = "Name",
                    ValueMember = "Name"
                };
                cboEntities.Columns.Clear();
                cboEntities.Columns.Add(new LookUpColumnInfo("Name") {Caption = "Name"});
                e.RepositoryItem = cboEntities;
            }

            if (e.Column.Name == "DataSourceColumn")
            {
                // SourceColumn rows pick a map column from an image combo; any other type gets
                // free text for a constant.
                if (_focusedLookupField.FieldType == MsNavOdataFieldLookupField.FieldTypes.SourceColumn)
                {
                    var cbo = new RepositoryItemImageComboBox { SmallImages = imageCollection2 };
                    cbo.Items.AddRange(_columnNames.ToArray());
                    e.RepositoryItem = cbo;
                    // A fresh editor and handler are created every time the grid asks for this
                    // cell's editor.
                    cbo.EditValueChanged += cBox_EditValueChanged;
                }
                else
                {
                    var txt = new RepositoryItemTextEdit();
                    e.RepositoryItem = txt;
                    txt.EditValueChanged += txtBox_EditValueChanged;
                }
            }
        }

        private void txtBox_EditValueChanged(object sender, EventArgs e)
        {
            // A constant has no source column type, so the stored type is emptied.
            _focusedLookupField = dgvFields.GetFocusedRow() as MsNavOdataFieldLookupField;
            _focusedLookupField.DataSourceColumnType = string.Empty;
        }

        private void cBox_EditValueChanged(object sender, EventArgs e)
        {
            var cb = sender as ImageComboBoxEdit;
            var column = _map.FindColumnByName(cb.EditValue.ToString());
            // Records the runtime type name of the chosen map column alongside its name.
            _focusedLookupField = dgvFields.GetFocusedRow() as MsNavOdataFieldLookupField;
            _focusedLookupField.DataSourceColumnType = column.GetType().ToString();
        }

        private void HandleSave()
        {
            // An edited lookup is already in the map under its name, so only a new lookup is
            // added.
            if (_map.FindColumnByName(_lookupColumn.Name) == null)
            {
                _map.Columns.Add(_lookupColumn);
            }
        }

        private void HandleCancel()
        {
            // A new lookup has no backup, so Cancel leaves it as it is.
            if (_oldLookupColumn == null)
            {
                return;
            }

            // Clear fields and add columns from backup
            _lookupColumn.Fields.Clear();
            foreach (var field in _oldLookupColumn.Fields)
            {
                // Rows are rebuilt as new objects linked to _lookupColumn; only the filter rows
                // are restored, not the name, service or return field.
                _lookupColumn.Fields.Add(new MsNavOdataFieldLookupField(_lookupColumn)
                {
                    DataSourceColumn = field.DataSourceColumn,
                    DataSourceColumnType = field.DataSourceColumnType,
                    FieldNo = field.FieldNo,
                    FieldType = field.FieldType,
                    Name = field.Name,
                });
            }
        }

        /// <summary>
        /// Validates whether the entered values are valid or not.
        /// </summary>
        /// <returns>True if fields are validated else false.</returns>
        private bool ValidateField()
        {
            // A missing name or service fails at once, before any filter row is looked at.
            if (_lookupColumn.Name == string.Empty || _lookupColumn.ServiceName == string.Empty) 
            {
                MessageHelper.Show(26, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            var existingColumn = _map.FindColumnByName(_lookupColumn.Name);
            if (existingColumn != null && !ReferenceEquals(existingColumn, _lookupColumn))
            {
                MessageHelper.Show(string.Format("The column name '{0}' already exists.", _lookupColumn.Name), MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtName.Properties.ReadOnly = false;
                return false;
            }

            const int definedInDatabase = 373;
            var showWarning = false;
            var deleteList = new List<MsNavOdataFieldLookupField>();

            foreach (var field in _lookupColumn.Fields)
            {
                // A row with an empty Name or empty Criteria is queued for removal, and the
                // message is shown once however many such rows there are.
                if (field.Name == string.Empty || field.DataSourceColumn == string.Empty)
                {
                    if (!showWarning)
                    {
                        MessageHelper.Show(definedInDatabase, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        showWarning = true;
                    }

                    deleteList.Add(field);
                }
            }

            var errorBuilder = new StringBuilder();

            foreach (var field in _lookupColumn.Fields)
            {
                // Constant rows are not checked; for other rows an empty Criteria raises no error
                // while _columnNames has items, because the predicate is then false for every
                // item.
                if (field.FieldType != MsNavOdataFieldLookupField.FieldTypes.LocalConstant &&
                    _columnNames.All(t => t.Value.ToString() != field.DataSourceColumn && field.DataSourceColumn != string.Empty))
                {
                    errorBuilder.AppendFormat("The column name '{0}' does not exist.{1}", field.Name, Environment.NewLine);
                }

            }

            // Incomplete rows are removed even when the check above fails and false is returned.
            foreach (var item in deleteList)
            {
                _lookupColumn.Fields.Remove(item);
            }

            if (errorBuilder.Length > 0)
            {
                MessageHelper.Show(errorBuilder.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                BindData();
                return false;
            }

            // Refreshes the grid after the removals so the user sees only the rows that remain.
            BindData();

            // A lookup needs at least one complete filter row to pass.
            if (_lookupColumn.Fields.Count == 0)
            {
                MessageHelper.Show(372, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }
    }
}
