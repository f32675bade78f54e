/*
 * Edits a query definition held by the data source passed in. On load, the entity name, condition
 * list and field list are copied from it into the controls. Later changes to the entity, the
 * chosen fields or any grid cell are written back through HandelDataSourceChange, which marks the
 * map dirty once loading has finished. The entity comes from a lookup dialog over a filtered
 * entity table, and each choice rebuilds the property names offered in the grid's first column.
 * Conditions live in _conditionList and reach the grid by being copied into bindingSource1.
 * Picking a property records it on the focused condition and, for a few status and type
 * properties, gives the value column a drop-down of allowed values.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using lanleRa.PelroTec.Engine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using XeroApi.Model;

namespace lanleRa.PelroTec.Connectors.Xero
{
    /// <summary>
    /// Form to manage XeroQueryDataSource.
    /// </summary>
    public class FormXeroQueryDataSource : PelroTecXtraForm
    {
        #region Fields

        private const string COLUMN_DISPLAYNAME = "DisplayName";
        private const string COLUMN_ENTITY = "Entity";
        private const string FIELD_CONTACTSTATUS = "ContactStatus";
        /// <summary>
        /// Column of the property table from GetEntityProperties that PopulateFields reads for the
        /// names offered in the property combo.
        /// </summary>
        private const string FIELD_NAME = "NAME";
        private const string FIELD_STATUS = "Status";
        private const string FIELD_TAXTYPE = "TaxType";
        /// <summary>
        /// Serves two roles: a column of the property table holding the property's type name, and a
        /// property name matched in GetValue.
        /// </summary>
        private const string FIELD_TYPE = "Type";
        /// <summary>
        /// The condition behind the grid's focused row. It is set by gridView_FocusedRowChanged and
        /// by btnAdd_Click, and the property combo writes the chosen property into it.
        /// </summary>
        private XeroDataSourceCondition _currentCondition;
        private FormLookup _formLookup;
        /// <summary>
        /// Replaced on load with the list returned by the data source's Conditions. Add and remove
        /// act on whatever list that is.
        /// </summary>
        private IList<XeroDataSourceCondition> _conditionList = new List<XeroDataSourceCondition>();
        private XeroHelper _helper;
        /// <summary>
        /// True only inside the Load handler. It stops programmatic changes made during
        /// initialisation from setting Map.IsDirty.
        /// </summary>
        private bool _isLoading;
        /// <summary>
        /// Entity instance built from the entity name. It supplies the property list and is passed
        /// to the field-selection dialog, and the Fields button does nothing while it is null.
        /// </summary>
        private ModelBase _selectedEntity;
        /// <summary>
        /// Names of the fields the query returns. It is rebuilt from FieldsString on load and
        /// handed by reference to the field-selection dialog.
        /// </summary>
        private List<string> _selectedFields = new List<string>();
        private DataTable _entityDataTable = new DataTable();
        private XeroQueryDataSource _xeroQueryDataSource;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.ButtonEdit buttonEditEntity;
        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private DevExpress.XtraEditors.SimpleButton buttonFields;
        private DevExpress.XtraEditors.SimpleButton btnAdd;
        private DevExpress.XtraEditors.SimpleButton btnClear;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBoxProperty;
        private DevExpress.XtraGrid.Columns.GridColumn colEntityProperty;
        private DevExpress.XtraGrid.Columns.GridColumn colOperator;
        private DevExpress.XtraGrid.Columns.GridColumn colRowValue;
        private System.Windows.Forms.BindingSource bindingSource1;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox2;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox3;

        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="FormXeroQueryDataSource"/> class.
        /// </summary>
        /// <param name="xeroQueryDataSource"></param>
        /// <param name="creatingNew"></param>
        public FormXeroQueryDataSource(XeroQueryDataSource xeroQueryDataSource, bool creatingNew)
        {
            InitializeComponent();
            _xeroQueryDataSource = xeroQueryDataSource;
            // The helper is read once here, so later calls through _helper use the instance the
            // data source held at construction.
            _helper = _xeroQueryDataSource.Helper;
        }
        #endregion

        #region Properties

        /// <summary>
        /// SelectedFields property.
        /// </summary>
        public List<string> SelectedFields
        {
            get
            {
                // When the field is null, a fresh empty list is returned, so additions a caller
                // makes to it are not kept by the form.
                if (_selectedFields == null)
                {
                    return new List<string>();
                }
                return _selectedFields;
            }
            set
            {
                _selectedFields = value;
            }
        }
        #endregion

        #region Events

        private void FormXeroQueryDataSource_Load(object sender, EventArgs e)
        {
            // The flag is raised before InitialiseUI because setting the entity text there runs
            // buttonEditEntity_EditValueChanged, which must not mark the map dirty.
            _isLoading = true;
            InitialiseUI();
            // Conditions are filled only after InitialiseUI, because the entity handler it
            // triggers clears bindingSource1.
            _xeroQueryDataSource.FillConditionsSource(bindingSource1);
            gridControl.DataSource = bindingSource1;
            _isLoading = false;
        }
        private void btnAdd_Click(object sender, EventArgs e)
        {
            XeroDataSourceCondition condition = new XeroDataSourceCondition(_xeroQueryDataSource);
            condition.Operator = repositoryItemComboBox2.Items[0].ToString();
            // Resynchronises the binding source with the list before the new row is added.
            FillGrid();
            // A new condition starts with an empty property and value and with the first operator
            // item, which the designer sets to "=".
            _currentCondition = new XeroDataSourceCondition(_xeroQueryDataSource)
            {
                EntityProperty = string.Empty,
                Operator = repositoryItemComboBox2.Items[0].ToString(),
                RowValue = string.Empty
            };
            _conditionList.Add(_currentCondition);
            // Rebinding after the list changes makes the new row appear at the end of the grid.
            BindGrid();
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            // Nothing is asked or removed when no row is selected.
            if (gridView.SelectedRowsCount == 0)
            {
                return;
            }
            switch (MessageHelper.Show(MessageHelper.Messages.DeleteConfirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                case DialogResult.Yes:
                    {
                        // Only the focused row's condition is removed, even though the view allows
                        // several rows to be selected.
                        _conditionList.Remove((XeroDataSourceCondition)gridView.GetFocusedRow());
                        HandelDataSourceChange();
                        break;
                    }
                case DialogResult.No:
                    {
                        break;
                    }
            }
            // The grid is rebuilt from the list whichever answer was given.
            FillGrid();
        }

        private void buttonEditEntity_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Setup returning Table's columns
            List<ReturnToTextBoxOption> textBoxOptions = new List<ReturnToTextBoxOption>()
            {
                new ReturnToTextBoxOption(buttonEditEntity, 0)
            };
            List<ColumnOption> columnOptions = new List<ColumnOption>
            {
                new ColumnOption(COLUMN_DISPLAYNAME, COLUMN_DISPLAYNAME, true),
                new ColumnOption(COLUMN_ENTITY, COLUMN_ENTITY, true),
            };

            _entityDataTable = _helper.GetEntitiesDataTable();

            // With no entity table the lookup dialog is not shown and the current entity stays.
            if (_entityDataTable == null)
            {
                return;
            }
            
            // Excludes four entities by display name. For example, a row whose DisplayName is
            // "Users" gives false for the last clause and is left out.
            string filter = string.Format("{0} <> '{1}' AND {0} <>'{2}' AND {0} <> '{3}' AND {0} <> '{4}'", COLUMN_DISPLAYNAME, "TaxRates", "Currencies", "BrandingThemes", "Users");
            DataRow[] rows = _entityDataTable.Select(filter);
            DataTable returnedTable = new DataTable();
            // Only the first two columns of the source table are created, so imported rows carry
            // just those two values.
            returnedTable.Columns.Add(_entityDataTable.Columns[0].ColumnName);
            returnedTable.Columns.Add(_entityDataTable.Columns[1].ColumnName);

            foreach (DataRow row in rows)
            {
                returnedTable.ImportRow(row);
            }
            // Setup Lookup Screen

            DataTableLookupOption lookupOption = new DataTableLookupOption(returnedTable, "Entity Lookup", "Entities", textBoxOptions, columnOptions);
            

            // The lookup is modal and is disposed as soon as it closes, so _formLookup must not be
            // used after this handler returns.
            _formLookup = new FormLookup(lookupOption);
            RoutineHelper.CentreWindowsForm(_formLookup, this);
            _formLookup.ShowDialog();
            _formLookup.Dispose();
        }

        private void buttonEditEntity_EditValueChanged(object sender, EventArgs e)
        {
            // The entity is rebuilt from the trimmed text every time the value changes, including
            // the change made by InitialiseUI during load.
            _selectedEntity = _xeroQueryDataSource.Helper.CreateEntity(buttonEditEntity.Text.Trim());

            // Stored fields and conditions are cleared only when the name really changes. During
            // load the text equals the stored name, so nothing is lost.
            if (_xeroQueryDataSource.EntityName != buttonEditEntity.Text.Trim())
            {
                _xeroQueryDataSource.Fields.Clear();
                _selectedFields = new List<string>();
                _xeroQueryDataSource.Conditions.Clear();
            }

            _xeroQueryDataSource.EntityName = buttonEditEntity.Text.Trim();
            PopulateFields();
            // The grid is emptied on every entity change. This is why the Load handler fills the
            // conditions only after InitialiseUI.
            bindingSource1.Clear();

            // During load the definition already matches the controls, so it is not written back
            // or marked dirty.
            if (!_isLoading)
            {
                HandelDataSourceChange();
            }
        }

        private void buttonFields_Click(object sender, EventArgs e)
        {
            try
            {
                if (_selectedEntity == null)
                {
                    return;
                }
                // The wait cursor covers building the dialog and is reset before it is shown
                // modally. The finally block restores it if the constructor throws.
                this.Cursor = Cursors.WaitCursor;
                // The dialog receives the _selectedFields list itself, so whatever it puts in that
                // list is what HandelDataSourceChange then stores.
                Form formEntityFieldSelection = new FormEntityFieldSelection(_xeroQueryDataSource, _selectedEntity, _selectedFields, this);
                RoutineHelper.CentreWindowsForm(formEntityFieldSelection, this);
                this.Cursor = Cursors.Default;
                formEntityFieldSelection.ShowDialog();
                formEntityFieldSelection.Dispose();
                // Runs however the dialog was closed, so the map is marked dirty even if nothing
                // changed.
                HandelDataSourceChange();
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void repositoryItemComboBoxProperty_EditValueChanged(object sender, EventArgs e)
        {
            // The sender is the in-place editor the grid created for the cell, not the repository
            // item itself.
            ComboBoxEdit comboBox = sender as ComboBoxEdit;
            // The value list is emptied first so items from the previously chosen property do not
            // build up. GetValue refills it.
            repositoryItemComboBox3.Items.Clear();

            var entity = _helper.CreateEntity(buttonEditEntity.Text);

            if (entity != null && comboBox != null)
            {
                if (_currentCondition != null)
                {
                    // The property is looked up by the chosen name on the runtime type of a fresh
                    // entity instance.
                    PropertyInfo propertyInfo = entity.GetType().GetProperty(comboBox.EditValue.ToString());
                    _currentCondition.IsItemId = false;
                    if (propertyInfo != null)
                    {
                        // IsItemId is set as soon as one ItemIdAttribute is found, and the loop
                        // stops at the first one.
                        var attrs = propertyInfo.GetCustomAttributes(true).OfType<ItemIdAttribute>();
                        foreach (var attr in attrs)
                        {
                            _currentCondition.IsItemId = true;
                            break;
                        }
                    }
                    _currentCondition.EntityProperty = comboBox.EditValue.ToString();
                    // The value is cleared on the object and in the focused cell, so a value typed
                    // for the previous property does not stay with the new one.
                    _currentCondition.RowValue = string.Empty;
                    gridView.SetRowCellValue(gridView.FocusedRowHandle, "RowValue", string.Empty);
                }
                // The value editor is chosen even when no condition is focused.
                GetValue(comboBox, entity);
            }
        }
        private void repositoryItemComboBoxProperty_CloseUp(object sender, CloseUpEventArgs e)
        {
            ComboBoxEdit comboItem = sender as ComboBoxEdit;
            if (comboItem != null)
            {
                // Copies the value picked in the drop-down into the editor at once, so
                // EditValueChanged runs with the new property before the cell is posted.
                comboItem.EditValue = e.Value.ToString();
            }
        }

        private void repositoryItemComboBox2_SelectedValueChanged(object sender, EventArgs e)
        {
        }

        private void gridView_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
        }

        private void gridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Every cell edit writes the definition back and marks the map dirty.
            HandelDataSourceChange();
        }

        private void gridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // Keeps _currentCondition pointing at the condition object behind the newly focused
            // row.
            _currentCondition = (XeroDataSourceCondition)gridView.GetFocusedRow();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Does the same as FillGrid and also reassigns the grid's data source.
        /// </summary>
        private void BindGrid()
        {
            bindingSource1.Clear();

            foreach (XeroDataSourceCondition condition in _conditionList)
            {
                bindingSource1.Add(condition);
            }

            gridControl.DataSource = bindingSource1;
        }

        /// <summary>
        /// Builds a table with one column per property that GetEntityProperties lists for the first
        /// result, then one row per result. Each value is copied by reflection where a property
        /// name matches a column.
        /// </summary>
        private DataTable CreateDataTableFromQuery(IList queryResult)
        {
            var data = new DataTable();
            // A null result gives an empty table with no columns.
            if (queryResult == null)
            {
                return data;
            }

            // The column schema is taken from the first element only, so later elements fill just
            // the columns whose names they share with it.
            var modelbase = queryResult[0] as ModelBase;

            foreach (DataRow row in _helper.GetEntityProperties(modelbase, true).Rows)
            {
                 data.Columns.Add(row[0].ToString());
            }

            foreach (ModelBase rowData in queryResult)
            {
                DataRow dr = data.NewRow();
                foreach (PropertyInfo propertyInfo in rowData.GetType().GetProperties())
                {
                    if (data.Columns.Contains(propertyInfo.Name))
                    {
                        dr[propertyInfo.Name] = rowData.GetType().GetProperty(propertyInfo.Name).GetValue(rowData, null);
                    }
                }
                data.Rows.Add(dr);
            }
            return data;
        }

        /// <summary>
        /// Rebuilds the binding source from _conditionList without reassigning the grid's data
        /// source.
        /// </summary>
        private void FillGrid()
        {
            bindingSource1.Clear();

            foreach (XeroDataSourceCondition condition in _conditionList)
            {
                bindingSource1.Add(condition);
            }
        }

        /// <summary>
        /// Fetches rows for the entity, keeps only the requested fields, and returns the rows that
        /// match the conditions.
        /// </summary>
        private DataTable GetData(ModelBase entity, List<XeroDataSourceCondition> conditionList, List<string> fields)
        {
            IList returnedData = null;
            DataTable returnedTable = new DataTable();

            // Rows are fetched only when the entity is an Invoice. For any other entity
            // returnedData stays null, and CreateDataTableFromQuery returns an empty table.
            if (entity is Invoice)
            {
                returnedData = _xeroQueryDataSource.Repository.Invoices.ToList();
            }
            DataTable table = CreateDataTableFromQuery(returnedData);

            // Runs backwards so that removing a column does not shift the indexes still to be
            // visited.
            for (int i = table.Columns.Count - 1; i >= 0; i--)
            {
                if (!fields.Contains(table.Columns[i].ToString()))
                {
                    table.Columns.Remove(table.Columns[i]);
                }
            }

            // Only column names are copied, so the returned table has untyped string columns.
            foreach (DataColumn column in table.Columns)
            {
                returnedTable.Columns.Add(column.ColumnName);
            }

            // Each condition becomes its own equality filter and its matches are appended. The
            // result is a union, and a row matching two conditions appears twice.
            for (int j = 0; j < conditionList.Count; j++)
            {
                // Single quotes are doubled for DataTable expression syntax. For example, Status
                // with the value AUTHORISED gives the filter "Status = 'AUTHORISED'", and O'Brien
                // becomes 'O''Brien'.
                string rowValue = conditionList[j].RowValue == null ? string.Empty : conditionList[j].RowValue.ToString().Replace("'", "''");
                string filter = string.Format("{0} = '{1}'", conditionList[j].EntityProperty, rowValue);
                DataRow[] rows = table.Select(filter);

                if (rows.Length != 0)
                {
                    foreach (DataRow row in rows)
                    {
                        returnedTable.Rows.Add(row.ItemArray);
                    }
                }
            }
            return returnedTable;
        }

        private void HandelDataSourceChange()
        {
            // Stores the same list instance the form edits, along with a string built from it and
            // the current entity.
            _xeroQueryDataSource.Fields = _selectedFields;
            _xeroQueryDataSource.FieldsString = _xeroQueryDataSource.CreateFieldsString(_selectedFields);
            _xeroQueryDataSource.Entity = _selectedEntity;
            // IsDirty is never set while loading, so opening the form alone does not mark the map
            // changed.
            if (!_isLoading)
            {
                _xeroQueryDataSource.Map.IsDirty = true;
            }
        }

        private void InitialiseUI()
        {
            // Setting the text runs the entity change handler, which rebuilds _selectedEntity and
            // the property list before the condition and field lists are read.
            buttonEditEntity.Text = _xeroQueryDataSource.EntityName;
            _conditionList = _xeroQueryDataSource.Conditions;
            // The field list is rebuilt from the stored string rather than read from Fields.
            _selectedFields = _xeroQueryDataSource.CreateFieldsList(_xeroQueryDataSource.FieldsString);
        }

        private void PopulateFields()
        {
            // The list is rebuilt from scratch for the current _selectedEntity.
            repositoryItemComboBoxProperty.Items.Clear();

            foreach (DataRow row in _helper.GetEntityProperties(_selectedEntity, true).Rows)
            {
                // Leaves out properties whose type lies in the XeroApi.Model namespace and
                // properties with a non-empty TechnicalValue. Items are taken from the NAME
                // column.
                if (!row[FIELD_TYPE].ToString().StartsWith("XeroApi.Model.") && string.IsNullOrEmpty(row["TechnicalValue"].ToString()))
                {
                    repositoryItemComboBoxProperty.Items.Add(row[FIELD_NAME]);
                }
            }
        }

        /// <summary>
        /// Matches the chosen property name to pick the value column's editor and fill it with the
        /// entity's allowed values.
        /// </summary>
        private void GetValue(ComboBoxEdit comboBox, ModelBase entity)
        {
            string property = comboBox.EditValue.ToString();
          
            switch (property)
            {
                case FIELD_TYPE:
                    {
                        // Index 2 is the value column, because the designer adds EntityProperty,
                        // Operator and RowValue in that order. ColumnEdit is set on the whole
                        // column, so the drop-down applies to every row, not just the focused one.
                        gridView.Columns[2].ColumnEdit = repositoryItemComboBox3;
                        // At most one branch of this chain runs. An entity type not listed still
                        // gets the drop-down editor, but with no items.
                        if (entity is Invoice)
                        {
                            Invoice invoice = entity as Invoice;
                            repositoryItemComboBox3.Items.AddRange(invoice.GetValues(FIELD_TYPE));
                        }
                        else
                        {
                            if (entity is BankTransaction)
                            {
                                BankTransaction ba = entity as BankTransaction;
                                repositoryItemComboBox3.Items.AddRange(ba.GetValues(FIELD_TYPE));
                            }
                            else
                            {
                                if (entity is CreditNote)
                                {
                                    CreditNote cn = entity as CreditNote;
                                    repositoryItemComboBox3.Items.AddRange(cn.GetValues(FIELD_TYPE));
                                }
                                else
                                {
                                    if (entity is Account)
                                    {
                                        Account ac = entity as Account;
                                        repositoryItemComboBox3.Items.AddRange(ac.GetValues(FIELD_TYPE));
                                    }
                                }
                            }
                        }
                        break;
                    }
                case FIELD_TAXTYPE:
                    {
                        // Same pattern as Type: the first matching entity type supplies the
                        // tax-type values.
                        gridView.Columns[2].ColumnEdit = repositoryItemComboBox3;
                        if (entity is Account)
                        {
                            Account account = entity as Account;
                            repositoryItemComboBox3.Items.AddRange(account.GetValues(FIELD_TAXTYPE));

                        }
                        else
                        {
                            if (entity is JournalLine)
                            {
                                JournalLine jL = entity as JournalLine;
                                repositoryItemComboBox3.Items.AddRange(jL.GetValues(FIELD_TAXTYPE));
                            }
                            else
                            {
                                if (entity is LineItem)
                                {
                                    LineItem lI = entity as LineItem;
                                    repositoryItemComboBox3.Items.AddRange(lI.GetValues(FIELD_TAXTYPE));
                                }
                                else
                                {
                                    if (entity is ManualJournalLineItem)
                                    {
                                        ManualJournalLineItem mJL = entity as ManualJournalLineItem;
                                        repositoryItemComboBox3.Items.AddRange(mJL.GetValues(FIELD_TAXTYPE));
                                    }
                                    else
                                    {
                                        if (entity is TaxRate)
                                        {
                                            TaxRate tR = entity as TaxRate;
                                            repositoryItemComboBox3.Items.AddRange(tR.GetValues(FIELD_TAXTYPE));
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    }
                case FIELD_CONTACTSTATUS:
                    {
                        // Only a Contact supplies contact status values. Other entities get an
                        // empty drop-down.
                        gridView.Columns[2].ColumnEdit = repositoryItemComboBox3;
                        if (entity is Contact)
                        {
                            Contact contact = entity as Contact;
                            repositoryItemComboBox3.Items.AddRange(contact.GetValues(FIELD_CONTACTSTATUS));
                        }
                        break;
                    }
                case FIELD_STATUS:
                    {
                        gridView.Columns[2].ColumnEdit = repositoryItemComboBox3;

                        // Account and Contact are tested on their own, before the chain that
                        // begins with Invoice and picks at most one further type.
                        if (entity is Account)
                        {
                            Account account = entity as Account;
                            repositoryItemComboBox3.Items.AddRange(account.GetValues(FIELD_STATUS));
                        }
                        if (entity is Contact)
                        {
                            Contact contact = entity as Contact;
                            repositoryItemComboBox3.Items.AddRange(contact.GetValues(FIELD_STATUS));
                        }
                        if (entity is Invoice)
                        {
                            Invoice invoice = entity as Invoice;
                            repositoryItemComboBox3.Items.AddRange(invoice.GetValues(FIELD_STATUS));
                        }
                        else
                        {
                            if (entity is Receipt)
                            {
                                Receipt re = entity as Receipt;
                                repositoryItemComboBox3.Items.AddRange(re.GetValues(FIELD_STATUS));
                            }
                            else
                            {
                                if (entity is BankTransaction)
                                {
                                    BankTransaction ban = entity as BankTransaction;
                                    repositoryItemComboBox3.Items.AddRange(ban.GetValues(FIELD_STATUS));
                                }
                                else
                                {
                                    if (entity is Employee)
                                    {
                                        Employee emp = entity as Employee;
                                        repositoryItemComboBox3.Items.AddRange(emp.GetValues(FIELD_STATUS));
                                    }
                                    else
                                    {
                                        if (entity is CreditNote)
                                        {
                                            CreditNote crn = entity as CreditNote;
                                            repositoryItemComboBox3.Items.AddRange(crn.GetValues(FIELD_STATUS));
                                        }
                                        else
                                        {
                                            if (entity is ExpenseClaim)
                                            {
                                                ExpenseClaim exc = entity as ExpenseClaim;
                                                repositoryItemComboBox3.Items.AddRange(exc.GetValues(FIELD_STATUS));
                                            }
                                            else
                                            {
                                                if (entity is ManualJournal)
                                                {
                                                    ManualJournal mnj = entity as ManualJournal;
                                                    repositoryItemComboBox3.Items.AddRange(mnj.GetValues(FIELD_STATUS));
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    }
                default:
                    {
                       // Any other property returns the value column to plain text entry.
                       gridView.Columns[2].ColumnEdit = null;
                        break;
                    }
            }
        }
        #endregion

        #region Designer

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the container only during explicit disposal. Components created without it,
            // such as the lookup form, are handled elsewhere.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. The entity box is read-only and filled only by the lookup button,
        /// and the operator column offers =, &gt;, &lt;, &gt;= and &lt;=. The grid allows
        /// multi-select, and the add and clear buttons sit on the form itself, over the grid's top
        /// right corner.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormXeroQueryDataSource));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.buttonEditEntity = new DevExpress.XtraEditors.ButtonEdit();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colEntityProperty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemComboBoxProperty = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.colOperator = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemComboBox2 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.colRowValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.buttonFields = new DevExpress.XtraEditors.SimpleButton();
            this.repositoryItemComboBox3 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.btnClear = new DevExpress.XtraEditors.SimpleButton();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditEntity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxProperty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 4F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.labelControl1, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.buttonEditEntity, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.gridControl, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.buttonFields, 3, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 4F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(551, 210);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // labelControl1
            // 
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl1.Location = new System.Drawing.Point(7, 7);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(60, 20);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Entity";
            // 
            // buttonEditEntity
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.buttonEditEntity, 2);
            this.buttonEditEntity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonEditEntity.Location = new System.Drawing.Point(73, 7);
            this.buttonEditEntity.Name = "buttonEditEntity";
            this.buttonEditEntity.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditEntity.Properties.ReadOnly = true;
            this.buttonEditEntity.Size = new System.Drawing.Size(475, 20);
            this.buttonEditEntity.TabIndex = 1;
            this.buttonEditEntity.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditEntity_ButtonClick);
            this.buttonEditEntity.EditValueChanged += new System.EventHandler(this.buttonEditEntity_EditValueChanged);
            // 
            // gridControl
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.gridControl, 4);
            this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl.Location = new System.Drawing.Point(3, 62);
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "gridControl";
            this.gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemComboBoxProperty,
            this.repositoryItemComboBox2});
            this.gridControl.Size = new System.Drawing.Size(545, 145);
            this.gridControl.TabIndex = 3;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            // 
            // gridView
            // 
            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colEntityProperty,
            this.colOperator,
            this.colRowValue});
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = "gridView";
            this.gridView.OptionsSelection.MultiSelect = true;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.gridView_CustomRowCellEdit);
            this.gridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView_FocusedRowChanged);
            this.gridView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView_CellValueChanged);
            // 
            // colEntityProperty
            // 
            this.colEntityProperty.ColumnEdit = this.repositoryItemComboBoxProperty;
            this.colEntityProperty.FieldName = "EntityProperty";
            this.colEntityProperty.Name = "colEntityProperty";
            this.colEntityProperty.OptionsColumn.AllowMove = false;
            this.colEntityProperty.OptionsColumn.AllowSize = false;
            this.colEntityProperty.Visible = true;
            this.colEntityProperty.VisibleIndex = 0;
            this.colEntityProperty.Width = 235;
            // 
            // repositoryItemComboBoxProperty
            // 
            this.repositoryItemComboBoxProperty.AutoHeight = false;
            this.repositoryItemComboBoxProperty.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBoxProperty.Name = "repositoryItemComboBoxProperty";
            this.repositoryItemComboBoxProperty.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.repositoryItemComboBoxProperty.CloseUp += new DevExpress.XtraEditors.Controls.CloseUpEventHandler(this.repositoryItemComboBoxProperty_CloseUp);
            this.repositoryItemComboBoxProperty.EditValueChanged += new System.EventHandler(this.repositoryItemComboBoxProperty_EditValueChanged);
            // 
            // colOperator
            // 
            this.colOperator.AppearanceCell.Options.UseTextOptions = true;
            this.colOperator.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colOperator.AppearanceHeader.Options.UseTextOptions = true;
            this.colOperator.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colOperator.Caption = "...";
            this.colOperator.ColumnEdit = this.repositoryItemComboBox2;
            this.colOperator.FieldName = "Operator";
            this.colOperator.MaxWidth = 100;
            this.colOperator.MinWidth = 60;
            this.colOperator.Name = "colOperator";
            this.colOperator.OptionsColumn.AllowMove = false;
            this.colOperator.OptionsColumn.AllowSize = false;
            this.colOperator.Visible = true;
            this.colOperator.VisibleIndex = 1;
            this.colOperator.Width = 60;
            // 
            // repositoryItemComboBox2
            // 
            this.repositoryItemComboBox2.AutoHeight = false;
            this.repositoryItemComboBox2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox2.Items.AddRange(new object[] {
            "=",
            ">",
            "<",
            ">=",
            "<="});
            this.repositoryItemComboBox2.Name = "repositoryItemComboBox2";
            this.repositoryItemComboBox2.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.repositoryItemComboBox2.SelectedValueChanged += new System.EventHandler(this.repositoryItemComboBox2_SelectedValueChanged);
            // 
            // colRowValue
            // 
            this.colRowValue.FieldName = "RowValue";
            this.colRowValue.Name = "colRowValue";
            this.colRowValue.OptionsColumn.AllowMove = false;
            this.colRowValue.OptionsColumn.AllowSize = false;
            this.colRowValue.Visible = true;
            this.colRowValue.VisibleIndex = 2;
            this.colRowValue.Width = 272;
            // 
            // buttonFields
            // 
            this.buttonFields.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonFields.Location = new System.Drawing.Point(473, 33);
            this.buttonFields.Name = "buttonFields";
            this.buttonFields.Size = new System.Drawing.Size(75, 23);
            this.buttonFields.TabIndex = 2;
            this.buttonFields.Text = "Fields...";
            this.buttonFields.Click += new System.EventHandler(this.buttonFields_Click);
            // 
            // repositoryItemComboBox3
            // 
            this.repositoryItemComboBox3.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox3.Name = "repositoryItemComboBox3";
            this.repositoryItemComboBox3.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // btnAdd
            // 
            this.btnAdd.Image = ((System.Drawing.Image)(resources.GetObject("btnAdd.Image")));
            this.btnAdd.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnAdd.Location = new System.Drawing.Point(508, 63);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(20, 21);
            this.btnAdd.TabIndex = 4;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnClear
            // 
            this.btnClear.Image = ((System.Drawing.Image)(resources.GetObject("btnClear.Image")));
            this.btnClear.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnClear.Location = new System.Drawing.Point(527, 63);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(20, 21);
            this.btnClear.TabIndex = 53;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // FormXeroQueryDataSource
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(551, 210);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormXeroQueryDataSource";
            this.Text = "FormXeroQueryDataSource";
            this.Load += new System.EventHandler(this.FormXeroQueryDataSource_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditEntity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxProperty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
