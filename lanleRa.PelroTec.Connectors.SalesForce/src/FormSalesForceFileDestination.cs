/*
 * Lets the user choose the Salesforce record types a file destination writes to and the folder for
 * its XML output. On load, InitialiseUI shows the stored type names as labels and fills in the
 * stored path. The entity lookup feeds the read-only entity box, whose change handler maps labels
 * back to names with GetString, then updates the destination, reloads default lines and marks the
 * map changed. The path box's TextChanged handler copies every value into the destination, and its
 * EditValueChanged handler marks the map changed. The _isLoading flag keeps the changes made while
 * filling the form from counting as edits.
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
    public partial class FormSalesForceFileDestination : PelroTecXtraForm
    {
        private FormLookup _formLookup;
        private SalesForceFileDestination _destination;
        /// <summary>
        /// Name/label cache used by the change handler, built lazily or replaced by each lookup.
        /// After a failed fetch it holds an empty table, so edits resolve to no names until the
        /// lookup runs again.
        /// </summary>
        private DataTable _entitiesDataTable = null;

        private string _selectedEntityLabel = string.Empty;
        private string _selectedEntityName = string.Empty;
        /// <summary>
        /// Set only for the duration of InitialiseUI, so that filling both boxes does not mark the
        /// map changed.
        /// </summary>
        private bool _isLoading = false;

        public FormSalesForceFileDestination(SalesForceFileDestination destination)
        {
            InitializeComponent();
            _destination = destination;
        }

        private void FormSalesForceFileDestination_Load(object sender, EventArgs e)
        {
            _isLoading = true;
            InitialiseUI();
            _isLoading = false;
        }
        private void buttonEditEntity_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            EntityLookup();
        }
        private void txtPath_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Choosing OK sets txtPath.Text, which raises TextChanged to store the path and
            // EditValueChanged to mark the map changed. Cancel leaves both as they were.
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.Description = "Select a directory.";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    txtPath.Text = dialog.SelectedPath;

                }
            }
        }
        private void txtPath_TextChanged(object sender, EventArgs e)
        {
            // Runs on every text change, including the one during load, so Path always equals the
            // box's text.
            _destination.Path = txtPath.Text;
        }
        private void buttonEditEntity_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                // An empty entity box leaves the stored type unchanged, and the finally block
                // still resets the cursor.
                if (string.IsNullOrEmpty(buttonEditEntity.Text))
                {
                    return;
                }

                if (_entitiesDataTable == null)
                {
                    _entitiesDataTable = CreateEntitiesDataTable();
                }

                _selectedEntityLabel = buttonEditEntity.Text;
                // The box's value is treated as comma-separated labels, each resolved to the name
                // of its first matching row. Labels with no row are dropped, so an empty result
                // changes nothing.
                _selectedEntityName = GetString(buttonEditEntity.EditValue.ToString(), _entitiesDataTable, "label", "name");
                // Only a non-empty, different set of names replaces the stored type, reloads the
                // default lines and, outside load, marks the map changed.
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

        private void InitialiseUI()
        {
            if (!string.IsNullOrEmpty(_destination.SalesForceObject))
            {
                try
                {
                    // The stored names are turned into labels through a freshly fetched table, and
                    // any exception leaves the box empty.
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



            // An empty stored path leaves the box untouched, so none of its change handlers fire
            // during load.
            if (!string.IsNullOrEmpty(_destination.Path))
            {
                txtPath.Text = _destination.Path;
            }

            // Default lines are reloaded only if the stored type resolved to a label.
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

            var columnOptionsEntities = new List<ColumnOption>()
            {
                new ColumnOption("Select", "Select", true),
                new ColumnOption("name", "name", true),
                new ColumnOption("label", "label", true),
            };

            // The lookup works on a copy of the fetched rows with a Select column (default false)
            // added. That copy then replaces the cache.
            _entitiesDataTable = CreateEntitiesDataTable().Copy();
            _entitiesDataTable.Columns.Add("Select");
            _entitiesDataTable.Columns["Select"].DefaultValue = false;

            using (FormMultiSelectLookup form = new FormMultiSelectLookup(new DataTableLookupOption(_entitiesDataTable, "Entity Lookup", "Entity", returnToTextBoxSalesContact, columnOptionsEntities), "name"))
            {
                // The current names pre-select rows in the dialog, which is keyed on name. Its
                // result is written into buttonEditEntity, which raises the change handler.
                form.SelectedItems = _destination.SalesForceObject;
                RoutineHelper.CentreWindowsForm(form, this);
                form.ShowDialog();
            }
        }
        /// <summary>
        /// For each comma-separated value, it trims the value, doubles any single quote and selects
        /// rows where fromColumn equals it. It appends toColumn from the first match, joined with
        /// ", ". For example, "x,y" where only x matches gives just x's value, and an empty table
        /// returns an empty string.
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
                    // Types that can be neither created, updated nor deleted are left out. A
                    // same-named DuplicateEntities entry on the connector overrides the label with
                    // its first EntityLabel.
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

                // A non-empty out value counts as a connection failure. The user is warned and an
                // empty table is returned, so no labels or names resolve.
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

        private void txtPath_EditValueChanged(object sender, EventArgs e)
        {
            // Path changes mark the map changed only outside load, in the same way as the entity
            // handler.
            if (!_isLoading)
            {
                _destination.Map.IsDirty = true;
            }
        }
    }
}
