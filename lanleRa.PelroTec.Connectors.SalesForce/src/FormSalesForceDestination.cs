/*
 * Lets the user choose which Salesforce record types a destination writes to. On load,
 * InitialiseUI turns the stored type names into labels in the read-only entity box. The lookup
 * button opens a multi-select dialog over the types that CreateEntitiesDataTable fetches, and each
 * change of the box reaches buttonEditEntity_EditValueChanged. That handler maps the labels back
 * to names with GetString and, when they differ from the stored names, updates the destination,
 * reloads its default lines and marks the map changed. The handlers share the _isLoading flag and
 * the cached entity table.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;


namespace lanleRa.PelroTec.Connectors.SalesForce
{
    public partial class FormSalesForceDestination : PelroTecXtraForm
    {
        private SalesForceDestination _destination;

        private FormLookup _formLookup;
        /// <summary>
        /// Cached name/label table that the change handler maps against. It stays null until the
        /// first edit or lookup builds it. After a failed fetch it holds an empty table that maps
        /// nothing until the lookup rebuilds it.
        /// </summary>
        private DataTable _entitiesDataTable = null;

        private string _selectedEntityLabel = string.Empty;
        private string _selectedEntityName = string.Empty;
        /// <summary>
        /// True only while InitialiseUI runs, so box changes caused by filling the form are not
        /// reported to the map as user edits.
        /// </summary>
        private bool _isLoading = false;

        public  FormSalesForceDestination(SalesForceDestination destination)
        {
            InitializeComponent();
            _destination = destination;
        }

        private void FormSalesForceDestination_Load(object sender, EventArgs e)
        {
            _isLoading = true;
            InitialiseUI();
            _isLoading = false;
        }

        private void buttonEditEntity_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            EntityLookup();
        }

        private void buttonEditEntity_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                // The finally block still restores the cursor on this early return, and an empty
                // box never clears the stored type.
                if (string.IsNullOrEmpty(buttonEditEntity.Text))
                {
                    return;
                }

                // The table is built lazily here when the box changes before any lookup has filled
                // the cache.
                if (_entitiesDataTable == null)
                {
                    _entitiesDataTable = CreateEntitiesDataTable();
                }

                _selectedEntityLabel = buttonEditEntity.Text;
                // EditValue is read as comma-separated labels. For example, "A, B" yields the
                // names of the first rows labelled A and B, joined with ", ". Labels with no row
                // are dropped, so an empty result means nothing matched.
                _selectedEntityName = GetString(buttonEditEntity.EditValue.ToString(), _entitiesDataTable, "label", "name");
                // Only a non-empty, different set of names updates the destination, so reselecting
                // the same types leaves the default lines and the dirty flag alone.
                if (_selectedEntityName != String.Empty && _selectedEntityName != _destination.SalesForceObject)
                {
                    _destination.SalesForceObject = _selectedEntityName;
                    _destination.GetDefaultDestinationLines();
                    if (!_isLoading)
                    {
                        _destination.Map.IsDirty = true;
                    }
                }
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Translates each comma-separated value in text from fromColumn to toColumn through
        /// DataTable.Select. Values are trimmed and single quotes are doubled to fit the filter
        /// literal. The first matching row wins, unmatched values are skipped, and an empty table
        /// gives an empty string.
        /// </summary>
        private string GetString(string text, DataTable dataTable, string fromColumn, string toColumn)
        {
            string result = string.Empty;
            foreach (string val in text.Split(','))
            {
                string sqlFilter = string.Format("{0} = '{1}'", fromColumn, val.Trim().Replace("'", "''"));

                if (dataTable.Rows.Count > 0)
                {
                    DataRow[] rows = dataTable.Select(sqlFilter);

                    if (rows != null && rows.Any())
                    {
                        string result1 = rows[0][toColumn].ToString();

                        if (result == string.Empty)
                        {
                            result = result1;
                        }
                        else
                        {
                            result += ", " + result1;
                        }
                    }
                }
            }
            return result;
        }

        private void InitialiseUI()
        {
            if (!string.IsNullOrEmpty(_destination.SalesForceObject))
            {
                try
                {
                    // A fresh table is fetched to turn the stored names into labels, and any
                    // exception leaves the box empty instead of stopping the load.
                    buttonEditEntity.Text = GetString(_destination.SalesForceObject, CreateEntitiesDataTable(), "name", "label");
                }
                catch
                {
                    buttonEditEntity.Text = string.Empty;
                }
            }
            else
            {
                buttonEditEntity.Text = string.Empty;
            }

            // Default lines are reloaded only when the stored type resolved to at least one label.
            if (!string.IsNullOrEmpty(buttonEditEntity.Text))
            {
                _destination.GetDefaultDestinationLines();
            }
        }

        private void EntityLookup()
        {
            var returnToTextBoxSalesContact = new List<ReturnToTextBoxOption>()
            {
                new ReturnToTextBoxOption(buttonEditEntity, 1)
            };

            var columnOptionsBusinessUnit = new List<ColumnOption>()
            {
                new ColumnOption("Select", "Select", true),
                new ColumnOption("name", "name", true),
                new ColumnOption("label", "label", true),
            };

            // The Select column is added to a copy of the fetched rows, and that copy becomes the
            // cache the change handler maps against.
            _entitiesDataTable = CreateEntitiesDataTable().Copy();
            _entitiesDataTable.Columns.Add("Select");
            _entitiesDataTable.Columns["Select"].DefaultValue = false;

            using (FormMultiSelectLookup form = new FormMultiSelectLookup(new DataTableLookupOption(_entitiesDataTable, "Entity Lookup", "Entity", returnToTextBoxSalesContact, columnOptionsBusinessUnit), "name"))
            {
                // The current names pre-select rows in the dialog, which is keyed on the name
                // column. The dialog writes back into buttonEditEntity, which raises the change
                // handler.
                form.SelectedItems = _destination.SalesForceObject;
                RoutineHelper.CentreWindowsForm(form, this);
                form.ShowDialog();
            }
        }

        private DataTable CreateEntitiesDataTable()
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                var entityName = string.Empty;

                var results = _destination.SalesForceConnector.Help.GetDescribeGlobalSObjectResultList(out entityName);

                var resultsReturnBack = new List<SalesForceEnterpriseService.DescribeGlobalSObjectResult>();
                foreach (var result in results)
                {
                    // Only types that can be created, updated or deleted are kept. When the
                    // connector's DuplicateEntities has an entry with the same name, its first
                    // EntityLabel replaces the label.
                    if (result.createable || result.deletable || result.updateable)
                    {
                        if (
                            ((SalesForceConnector)_destination.Connector).DuplicateEntities.Where(
                                x => x.EntityName == result.name).Count() > 0)
                        {
                            result.label =
                                ((SalesForceConnector)_destination.Connector).DuplicateEntities.Where(
                                    x => x.EntityName == result.name).First().EntityLabel;
                        }
                        resultsReturnBack.Add(result);
                    }
                }

                // A non-empty out value from the describe call is treated as a connection error.
                // The user is warned and a table with no columns or rows is returned, which
                // GetString maps to an empty string.
                if (entityName != String.Empty)
                {
                    XtraMessageBox.Show("Error connecting to SalesForce server",
                        "SalesForce",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);

                    return new DataTable();
                }

                DataTable entityDataTable = new DataTable();
                entityDataTable.Columns.Add("name");
                entityDataTable.Columns.Add("label");

                foreach (var entity in resultsReturnBack)
                {
                    entityDataTable.Rows.Add(entity.name, entity.label);
                }
                return entityDataTable;
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
    }
}
