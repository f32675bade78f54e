/*
 * Lets the user define or edit a lookup column that matches rows of a SalesForce object by pairing
 * earlier mapping columns with that object's fields. The constructor chosen fixes the mode: a new
 * column is added to the map only on save, while an existing one is edited in place and restored
 * from a snapshot if changes are discarded. Picking an object fills the target-field list and
 * unlocks the criteria grid, whose cells get their drop-downs per edit. OK and the close button
 * both go through validation, which prunes incomplete rows before saving.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using lanleRa.PelroTec.Connectors.SalesForce.SalesForceEnterpriseService;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.SalesForce
{
    public partial class FormSalesForceLookupColumn : PelroTecXtraForm
    {
        /// <summary>
        /// Map that receives a new lookup and provides the source columns and the SalesForce
        /// destination.
        /// </summary>
        private readonly Map _map;
        private readonly SalesForceLookupColumn _lookup;
        /// <summary>
        /// Snapshot of the lookup taken on load, used by HandleCancel to undo in-place edits.
        /// </summary>
        private SalesForceLookupColumn _current;
        /// <summary>
        /// True for a new lookup; enables the duplicate-name check and keeps HandleCancel from
        /// reverting.
        /// </summary>
        private bool _addToCollection;
        private SalesForceDestinationBase _destination;
        private System.Data.DataSet  dsGeneric;
        /// <summary>
        /// Set by any edit to the name, entity or criteria; when true, FormClosing asks whether to
        /// save.
        /// </summary>
        private bool _changed;

        /// <summary>
        /// Cached once; each item uses the column's ImageIndex as an index into imageCollection2.
        /// </summary>
        private IList<ImageComboBoxItem> _sourceColumns;
        /// <summary>
        /// Field names of the chosen object; null until an entity is loaded, which is why the grid
        /// starts disabled.
        /// </summary>
        private List<string> _targetColumns;

        public FormSalesForceLookupColumn(Map map)
        {
            InitializeComponent();
            _map = map;
            _addToCollection = true;
            txtName.Enabled = true;
            // Sequence 999 places the new lookup after existing columns, so FillSourceDropDowns
            // offers every column whose Sequence is at most 999.
            _lookup = new SalesForceLookupColumn(map) { Sequence = 999 };
            _destination = map.Destination as SalesForceDestinationBase;
        }


        public FormSalesForceLookupColumn(SalesForceLookupColumn column, Map map)
        {
            InitializeComponent();
            _map = map;
            _lookup = column;
            _addToCollection = false;
            // In edit mode the name and entity are fixed; only the criteria rows can change.
            txtName.Enabled = false;
            txtEntity.Enabled = false;
            _destination = map.Destination as SalesForceDestinationBase;
        }

        private void FormSalesForceLookupColumn_Load(object sender, EventArgs e)
        {
            InitialiseUI();
        }

        private void InitialiseUI()
        {
            // The snapshot must be taken before the text boxes are set, because setting
            // txtEntity.Text runs txtEntity_TextChanged, which can clear the criteria rows.
            RecordCurrent();

            txtName.Text = _lookup.Name;
            txtEntity.Text = _lookup.Entity;

            FillSourceDropDowns();
            SetupGrid();

            Bind();
        }

        /// <summary>
        /// Refills the grid's binding source from _lookup.Fields; called after every change to that
        /// list so the grid shows it.
        /// </summary>
        private void Bind()
        {
            _lookup.FillFieldSource(bindingSourceEntityLookupFields);
        }

        private void SetupGrid()
        {

            var columnUnit = new GridColumn()
            {
                Name = "SourceField",
                FieldName = "SourceField",
                Caption = "Source Column",
                VisibleIndex = 0,
            };

            dgvConditions.Columns.Add(columnUnit);

            var columnTolImg = new GridColumn()
            {
                Name = "Operator",
                FieldName = "Operator",
                Caption = "=",
                VisibleIndex = 1,
                Width = 20
            };
            // The operator cell only displays the fixed "=" and cannot be edited.
            columnTolImg.OptionsColumn.AllowEdit = false;
            columnTolImg.OptionsColumn.FixedWidth = true;
            columnTolImg.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            columnTolImg.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;

            dgvConditions.Columns.Add(columnTolImg);

            var columnAlertQuantity = new GridColumn()
            {
                Name = "TargetField",
                FieldName = "TargetField",
                Caption = "Entity Field",
                VisibleIndex = 2,
            };

            dgvConditions.Columns.Add(columnAlertQuantity);
        }

        private void ShowProgress(bool show)
        {
            lblProgress.Visible = show;
            // Refresh paints the label at once, since the SalesForce call that follows runs on the
            // UI thread and would otherwise delay the repaint.
            Refresh();
        }

        private void FillSourceDropDowns()
        {

            if (_sourceColumns == null)
            {
                _sourceColumns = new List<ImageComboBoxItem>();
                // Only columns that come no later than this lookup are offered; for example, with
                // A at Sequence 1, B at 5 and this lookup at 3, only A appears.
                foreach (ColumnBase column in _map.Columns.Where(t => t.Sequence <= _lookup.Sequence).OrderBy(o => o.Name))
                {
                    // A lookup cannot use itself as a source.
                    if (column.Name != _lookup.Name)
                    {
                        _sourceColumns.Add(new ImageComboBoxItem(column.Name, column.Name, column.ImageIndex));
                    }
                }
            }

        }

        private void txtEntity_TextChanged(object sender, EventArgs e)
        {

            // An empty box leaves the grid and the Add and Clear buttons as they were.
            if (string.IsNullOrEmpty(txtEntity.Text))
                return;
            ShowProgress(true);
            var connector = _destination.Connector as SalesForceConnector;
            string  error;
            var result = connector.Help.GetSFObjectByName(txtEntity.Text.Trim(), out error);
            if (result == null || result.fields == null)
            {
                ShowProgress(false);
                return;
            }
            _targetColumns = new List<string>();
            // Names are stored but ordered by the fields' labels.
            foreach (Field item in result.fields.OrderBy(n => n.label))
            {
                _targetColumns.Add(item.name);
            }

            ShowProgress(false);
            // Criteria built against a different object are discarded; reloading the same entity
            // on load keeps them.
            if (_lookup.Entity != txtEntity.Text.Trim())
            {
                _changed = true;
                _lookup.Fields.Clear();
                Bind();
            }
            _lookup.Entity = txtEntity.Text.Trim();

            btnAdd.Enabled = true;
            btnClear.Enabled = true;
            gridControl1.Enabled = true;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Commits any cell still being edited before the list is changed and rebound, so that
            // value is not lost.
            dgvConditions.CloseEditor();
            dgvConditions.UpdateCurrentRow();
            AddNewLine();
            Bind();
        }

        private void AddNewLine()
        {
            var field = new SalesForceLookupField(_lookup);
            _lookup.Fields.Add(field);
            _changed = true;
        }
        private void btnClear_Click(object sender, EventArgs e)
        {
            // Only the focused row is removed, even when several rows are selected.
            if (dgvConditions.SelectedRowsCount == 0)
                return;

            switch (DevExpress.XtraEditors.XtraMessageBox.Show("Are you sure you want to delete this criteria row?", "SalesForce Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                case DialogResult.Yes:
                    _lookup.Fields.Remove((SalesForceLookupField)dgvConditions.GetFocusedRow());
                    break;
                case DialogResult.No:
                    break;
            }

            Bind();
        }

        private void btnOk_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            dgvConditions.CloseEditor();
            dgvConditions.UpdateCurrentRow();
            if (ValidateColumn() && HandleSave())
            {
                // Clearing the flag stops FormClosing from asking again when Close runs.
                _changed = false;
                Close();
            }
        }

        private void btnCancel_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Adds a new lookup to the map only if no column already has its name; edited columns are
        /// already in the map. Returns true in both branches.
        /// </summary>
        private bool HandleSave()
        {
            if (_map.FindColumnByName(_lookup.Name) == null)
            {
                _map.Columns.Add(_lookup);
                return true;
            }
            return true;
        }

        private void HandleCancel()
        {
            // A new lookup never reached the map unless saved, so only an edited one needs
            // restoring.
            if (!_addToCollection)
            {
                _lookup.Name = _current.Name;
                _lookup.Entity = _current.Entity;
                _lookup.EntityColumn = _current.EntityColumn;

                _lookup.Fields.Clear();

                foreach (SalesForceLookupField field in _current.Fields)
                {
                    // Rows are rebuilt with _lookup as their parent rather than reusing the
                    // snapshot's objects.
                    _lookup.Fields.Add(new SalesForceLookupField(_lookup) { TargetField = field.TargetField, SourceField = field.SourceField, Operator = field.Operator });
                }
            }
        }

        private bool ValidateColumn()
        {
            if (string.IsNullOrEmpty(_lookup.Entity) || string.IsNullOrEmpty(_lookup.Name))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Please enter all required fields", "SalesForce Validation", MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return false;
            }

            // Existing columns skip this check because their name cannot be changed here; the same
            // instance is never reported as its own duplicate.
            if (_addToCollection)
            {
                ColumnBase column = _map.FindColumnByName(_lookup.Name);

                if (column != null && column != _lookup)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("There is already a column of this name", "SalesForce Validation", MessageBoxButtons.OK,
                      MessageBoxIcon.Warning);
                    return false;
                }
            }


            IList<SalesForceLookupField> itemsToRemove = new List<SalesForceLookupField>();
            bool haveShown = false;

            // Rows whose source or target equals an empty string are collected first and removed
            // afterwards, since removing while enumerating would break the loop.
            foreach (var item in _lookup.Fields)
            {
                if (item.SourceField == string.Empty || item.TargetField == string.Empty)
                {
                    // The notice is shown once however many rows are incomplete.
                    if (!haveShown)
                    {
                        MessageHelper.Show(373, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        haveShown = true;
                    }
                    itemsToRemove.Add(item);
                }
            }


            foreach (var item in itemsToRemove)
            {
                _lookup.Fields.Remove(item);
            }
            // Rebinding shows the pruned list even when validation then fails.
            Bind();


            if (_lookup.Fields.Count == 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("You must enter entity lookup criteria", "SalesForce Validation", MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        private void txtName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Allows letters, digits, underscore and control keys such as Backspace; for example
            // 'a' and '_' pass, while ' ', '-' and '+' are blocked.
            if (char.IsSymbol(e.KeyChar) || e.KeyChar == Char.Parse(" ") || (!char.IsLetterOrDigit(e.KeyChar) && !char.IsControl(e.KeyChar) && e.KeyChar != char.Parse("_")))
            {
                e.Handled = true;
            }
        }

        private void txtName_EditValueChanged(object sender, EventArgs e)
        {

            if (txtName.Text != _lookup.Name)
            {
                // The stored name is upper-cased and trimmed while the box keeps what was typed,
                // so typing "ab" stores "AB".
                _lookup.Name = txtName.Text.ToUpper().Trim();
                _changed = true;
            }
        }

        private void FormSalesForceLookupColumn_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Runs for OK, Cancel and the window's close button; without unsaved changes the form
            // simply closes.
            if (_changed)
            {
                switch (DevExpress.XtraEditors.XtraMessageBox.Show("Would you like to save your changes?", "SalesForce Confirmation", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:

                        // Failing validation or save keeps the form open so the user can correct
                        // it.
                        if (!ValidateColumn())
                        {
                            e.Cancel = true;
                            return;
                        }

                        if (!HandleSave())
                        {
                            e.Cancel = true;
                            return;
                        }
                        break;
                    case DialogResult.No:
                        // Discarding reverts an edited lookup to the snapshot taken on load.
                        HandleCancel();
                        break;
                    // Cancel keeps the dialog open with its edits.
                    case DialogResult.Cancel:
                        e.Cancel = true;
                        break;
                }
            }
        }

        private void RecordCurrent()
        {
            _current = new SalesForceLookupColumn(_map);
            _current.Name = _lookup.Name;
            _current.Entity = _lookup.Entity;
            _current.EntityColumn = _lookup.EntityColumn;

            // Rows are copied into new objects so later edits to _lookup.Fields leave the snapshot
            // untouched.
            foreach (SalesForceLookupField field in _lookup.Fields)
            {
                _current.Fields.Add(new SalesForceLookupField(_current) { TargetField = field.TargetField, SourceField = field.SourceField, Operator = field.Operator });
            }
        }

        /// <summary>
        /// Supplies a new editor each time a cell is edited, so it reflects the current source and
        /// target lists.
        /// </summary>
        private void dgvConditions_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            if (e.Column.Name == "SourceField")
            {
                var item = new RepositoryItemImageComboBox();
                item.SmallImages = imageCollection2;
                item.Items.AddRange(_sourceColumns.ToArray());
                e.RepositoryItem = item;

                return;
            }

            if (e.Column.Name == "TargetField")
            {
                RepositoryItemLookUpEdit dropdown = new RepositoryItemLookUpEdit();
                // Bound to the target list from the most recent entity load.
                dropdown.DataSource = _targetColumns;
                e.RepositoryItem = dropdown;
            }
        }

        private void txtEntity_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            ShowProgress(true);
            var connector = _destination.Connector as SalesForceConnector;
            this.dsGeneric = connector.Help.GetSObjectsInDataSet();
            ShowProgress(false);

            // Sorts the first table by its second column before showing it.
            RoutineHelper.SortDataTable(dsGeneric.Tables[0], dsGeneric.Tables[0].Columns[1].ColumnName);

            List<ReturnToTextBoxOption> rtnOptions = new List<ReturnToTextBoxOption>();

            // txtEntity with index 0 is passed as the picker's return target; when its text
            // changes, txtEntity_TextChanged loads the chosen object's fields.
            rtnOptions.Add(new ReturnToTextBoxOption(this.txtEntity, 0));


            List<ColumnOption> lstti = new List<ColumnOption>();

            lstti.Add(new ColumnOption("EntityName", "Entity Name", true));
            lstti.Add(new ColumnOption("DisplayName", "Display Name", true));



            // The picker gets a copy of the table, so its changes do not touch dsGeneric.
            Form frm = new FormLookup(new DataTableLookupOption(dsGeneric.Tables[0].Copy(), "SalesForce Entity Lookup", "SalesForce Entities", rtnOptions, lstti));
            RoutineHelper.CentreWindowsForm(frm, this);
            frm.ShowDialog();

            Focus();
        }
    }
}
