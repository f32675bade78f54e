/*
 * Edits an extender real-time data source: the user picks an extender type, then an extender ID
 * from a list filtered by that type, and the read-only text box shows the table name tied to the
 * chosen type. The constructor keeps the caller's data source and builds a helper on its
 * connection, and Load fills the type list and preselects stored values for an existing record.
 * Each combo's commit handler compares the new choice with the data source, sets
 * `_keyFieldChanged`, refreshes the dependent fields and calls HandleChanges. HandleChanges then
 * copies the form values into the data source through DisplayExisting, which asks it to reload.
 */
using System;
using System.Data;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.UI
{
    /// <summary>
    /// Form for displaying and editing Extender real time data source definitions.
    /// </summary>
    public partial class FormExtenderRealTimeDataSource : Form
    {
        /// <summary>
        /// Shared with the caller; this form writes the selected type, ID and table name into it
        /// and calls its HandleChanges and DisplayExistingRecord.
        /// </summary>
        private ExtenderRealTimeDataSource _extenderRealTimeDataSource;
        private GPQueryHelper _gpHelper;
        /// <summary>
        /// Set by either combo handler when a committed choice differs from the stored value; read
        /// and reset in HandleChanges.
        /// </summary>
        private bool _keyFieldChanged = false;
        private bool _safeClose = false;
        private ExtenderHelper _extenderHelper;
        /// <summary>
        /// Picks where the type list comes from and which search type FillExtenderIds uses, and
        /// locks both combos when an existing record is shown.
        /// </summary>
        private bool _createNew;

        //----------------------------------------------------------------------
        /// <summary>
        /// Name:    FormExtenderRealTimeDataSource
        /// Summary: Creates an instance of the FormExtenderRealTimeDataSource class.
        /// </summary>
        /// <param name="realTimeDataSource">ExtenderRealTimeDataSource</param>
        /// <param name="creatingNew">True if Creating new </param>
        public FormExtenderRealTimeDataSource(ExtenderRealTimeDataSource realTimeDataSource, bool creatingNew)
        {
            _extenderRealTimeDataSource = realTimeDataSource;
            // The data source is dereferenced here, before InitializeComponent, so a null argument
            // throws in the constructor.
            _extenderHelper = new ExtenderHelper(_extenderRealTimeDataSource.Connection);
            _createNew = creatingNew;

            InitializeComponent();
        }

        //----------------------------------------------------------------------
        /// <summary>
        /// Name:    FormDataSourceGpTrigger_Load
        /// Summary: Called when form is Load.
        /// </summary>
        /// <param name="sender">Indicates source of event call</param>
        /// <param name="e">Parameters related to the System.Event Object</param>
        /// <returns>void</returns>
        private void FormDataSourceGpTrigger_Load(object sender, EventArgs e)
        {
            InitializeUI();
        }

        //----------------------------------------------------------------------
        /// <summary>
        /// Name:    InitializeUI
        /// Summary: Initializes the UI.
        /// </summary>
        /// <returns>void</returns>
        private void InitializeUI()
        {
            FillExtenderObjects();

            // The type must be selected before FillExtenderIds, which returns early while the type
            // index is -1; only then does the ID list exist for the stored ID to be selected.
            if (_extenderRealTimeDataSource.DisplayingExistingRecord)
            {
                cmbExtenderType.SelectedValue = _extenderRealTimeDataSource.ExtenderType;
                txtPhysicalName.Text = _extenderRealTimeDataSource.TablePhysicalName;
                FillExtenderIds();
                cmbExtenderID.SelectedValue = _extenderRealTimeDataSource.ExtenderID;

                // When a new record starts from an existing one, the preselected type and ID are
                // locked so they can't be changed.
                if (_createNew)
                {
                    cmbExtenderID.Enabled = false;
                    cmbExtenderType.Enabled = false;
                }

            }

        }

        //----------------------------------------------------------------------
        /// <summary>
        /// Name:    DisplayExisting
        /// Summary: Displays the existing record for the selected values.
        /// </summary>
        /// <returns>void</returns>
        private void DisplayExisting()
        {
            try
            {
                // Clear runs first, so fields not set below (EntityDescription, QueryString) stay
                // empty, and ExtenderID stays empty when no ID is selected.
                Clear();

                //assign form items to data source values
                _extenderRealTimeDataSource.ExtenderType = Convert.ToInt32(cmbExtenderType.SelectedValue);
                _extenderRealTimeDataSource.TablePhysicalName = txtPhysicalName.Text.Trim();
                if (cmbExtenderID.SelectedValue != null)
                {
                    _extenderRealTimeDataSource.ExtenderID = cmbExtenderID.SelectedValue.ToString().Trim();
                }

                _extenderRealTimeDataSource.EntityTechnicalName = string.Empty;
                _extenderRealTimeDataSource.DisplayExistingRecord();
            }
            catch (Exception ex)
            {
                // Conversion or reload errors are shown with the form's Text as caption and not
                // rethrown, so the data source can be left partly cleared.
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        //----------------------------------------------------------------------
        /// <summary>
        /// Name:    Clear
        /// Summary: Clears calues before refresh/reload.
        /// </summary>
        /// <returns>void</returns>
        private void Clear()
        {
            // -1 and empty strings are the unset markers that HandleChanges tests for.
            _extenderRealTimeDataSource.ExtenderType = -1;
            _extenderRealTimeDataSource.ExtenderID = String.Empty;
            _extenderRealTimeDataSource.TablePhysicalName = string.Empty;
            _extenderRealTimeDataSource.EntityTechnicalName = string.Empty;
            _extenderRealTimeDataSource.EntityDescription = string.Empty;
            _extenderRealTimeDataSource.QueryString = string.Empty;
        }
        //----------------------------------------------------------------------
        /// <summary>
        /// Name:    HandleChanges
        /// Summary: Handles changes to the form if record already exists.
        /// </summary>
        /// <returns>void</returns>
        private void HandleChanges()
        {
            //only call display if a key field has changed because this could potentially clear the search fields
            if (_extenderRealTimeDataSource.ExtenderType != -1 && _extenderRealTimeDataSource.ExtenderID != string.Empty && _extenderRealTimeDataSource.TablePhysicalName != string.Empty)
            {

                // Reached only when the stored type, ID and table name are all set. A reload then
                // happens only after a key combo changed, so unrelated calls don't clear the
                // fields.
                if (_keyFieldChanged)
                {
                    // Changed is cleared both before the data source's own HandleChanges and after
                    // the reload, so the record ends up unmarked.
                    _extenderRealTimeDataSource.Changed = false;
                    _extenderRealTimeDataSource.HandleChanges();
                    DisplayExisting();
                    _keyFieldChanged = false;
                    _extenderRealTimeDataSource.Changed = false;
                }

            }
            else
            {
                // When any stored key value is unset, the form values are copied and reloaded on
                // every call, whatever the flag says.
                DisplayExisting();
                _keyFieldChanged = false;
            }

        }

        private void ShowExisting()
        {

        }

        private void FillExtenderObjects()
        {
            DataTable extenderObjectTypes = new DataTable();

            // In create-new mode the helper supplies the types. Otherwise the distinct
            // Extender_Type values from SC20100 are read and a name and a table name are added for
            // each one.
            if (_createNew)
            {
                extenderObjectTypes = _extenderHelper.GetExtenderTypes();
            }
            else
            {
                DataTable types = new DataTable();
                Int32 row_number = 0;
                _extenderRealTimeDataSource.Connection.Execute = "SELECT DISTINCT Extender_Type as Value FROM SC20100";

                types = _extenderRealTimeDataSource.Connection.FillDataSet().Tables[0];

                // These columns give the table the Value/Type/TableTechnicalName shape that the
                // binding below and GetTableTechnicalName read.
                types.Columns.Add(new DataColumn("Type", typeof(String)));
                types.Columns.Add(new DataColumn("TableTechnicalName", typeof(String)));

                // row_number tracks the index of the current row; the first column of each row
                // holds the type value that both name lookups use.
                foreach (DataRow row in types.Rows)
                {
                    types.Rows[row_number]["Type"] = ExtenderHelper.GetExtenderTypeName(Convert.ToInt32(row.ItemArray[0]));
                    types.Rows[row_number]["TableTechnicalName"] = ExtenderHelper.GetExtenderTableName(Convert.ToInt32(row.ItemArray[0]));
                    row_number++;
                }

                extenderObjectTypes = types;
            }
            // The old binding is dropped before the new table is attached.
            cmbExtenderType.DataSource = null;
            cmbExtenderType.ValueMember = null;
            cmbExtenderType.DisplayMember = null;

            cmbExtenderType.DataSource = extenderObjectTypes;

            // The columns are looked up by name, so the bound table must have columns named Value
            // and Type.
            cmbExtenderType.ValueMember = extenderObjectTypes.Columns["Value"].ColumnName;
            cmbExtenderType.DisplayMember = extenderObjectTypes.Columns["Type"].ColumnName;
            // Leaves nothing selected; InitializeUI sets SelectedValue afterwards for existing
            // records.
            cmbExtenderType.SelectedIndex = -1;
        }

        private void FillExtenderIds()
        {
            // With no type selected there is nothing to filter by, so the current ID list is left
            // as it is.
            if (cmbExtenderType.SelectedIndex == -1)
            {
                return;
            }

            DataTable extenderIds = new DataTable();

            // ForDisplay is kept only when an existing record is displayed in create-new mode. An
            // existing record outside create-new uses ForQueryBuilder; a fresh record uses
            // ForDisplayCreateNew when creating new and ForQueryBuilder otherwise.
            ExtenderHelper.ExtenderSearchTypes searchType = ExtenderHelper.ExtenderSearchTypes.ForDisplay;
            if (!_extenderRealTimeDataSource.DisplayingExistingRecord)
            {
                if (_createNew)
                {
                    searchType = ExtenderHelper.ExtenderSearchTypes.ForDisplayCreateNew;
                }
                else
                {
                    searchType = ExtenderHelper.ExtenderSearchTypes.ForQueryBuilder;

                }
            }
            else
            {
                if (!_createNew)
                {
                    searchType = ExtenderHelper.ExtenderSearchTypes.ForQueryBuilder;

                }
            }

            // The type value chooses the helper call; for example, 36 leads to
            // GetExtenderDetailWindows. Any other value keeps the empty table created above.
            switch (Convert.ToInt16(cmbExtenderType.SelectedValue))
            {
                case 26:
                    {
                        extenderIds = _extenderHelper.GetExtenderDetailForms(searchType);
                        break;
                    }
                case 36:
                    {
                        extenderIds = _extenderHelper.GetExtenderDetailWindows(searchType);
                        break;
                    }
                case 2:
                    {
                        extenderIds = _extenderHelper.GetExtenderForms(searchType);
                        break;
                    }
                case 1:
                    {
                        extenderIds = _extenderHelper.GetExtenderWindows(searchType);
                        break;
                    }
            }

            cmbExtenderID.DataSource = null;
            cmbExtenderID.ValueMember = null;
            cmbExtenderID.DisplayMember = null;

            cmbExtenderID.DataSource = extenderIds;
            // Binding is by position: the first column is the value and the second is the display
            // text.
            cmbExtenderID.ValueMember = extenderIds.Columns[0].ColumnName;
            cmbExtenderID.DisplayMember = extenderIds.Columns[1].ColumnName;
            cmbExtenderID.SelectedIndex = -1;

        }

        private void cmbExtenderType_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Only a committed choice that differs from the stored ExtenderType counts as a key
            // change; picking the same type again does nothing.
            if (Convert.ToInt32(cmbExtenderType.SelectedValue) != _extenderRealTimeDataSource.ExtenderType)
            {
                _keyFieldChanged = true;
                _extenderRealTimeDataSource.Changed = true;

                // The ID list is refilled for the new type, and the table name and ID are cleared
                // because they belonged to the previous type.
                FillExtenderIds();
                txtPhysicalName.Text = string.Empty;
                cmbExtenderID.SelectedIndex = -1;
                HandleChanges();
            }
        }

        private void cmbExtenderID_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // The selected value is trimmed because DisplayExisting stores the ID trimmed, so an
            // unchanged choice compares equal.
            if (cmbExtenderID.SelectedValue.ToString().Trim() != _extenderRealTimeDataSource.ExtenderID)
            {
                _keyFieldChanged = true;
                _extenderRealTimeDataSource.Changed = true;
                // The table name comes from the selected type row, not from the chosen ID.
                txtPhysicalName.Text = GetTableTechnicalName();

                HandleChanges();
            }
        }

        private string GetTableTechnicalName()
        {
            // The selected type row must have a TableTechnicalName column; the non-create-new
            // branch of FillExtenderObjects adds one.
            return ((DataRowView)cmbExtenderType.SelectedItem)["TableTechnicalName"].ToString();
        }

    }
}
