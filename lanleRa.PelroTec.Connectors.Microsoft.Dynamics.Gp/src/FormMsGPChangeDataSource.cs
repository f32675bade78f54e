/*
 * Edits an MsGPChangeDataSource through a chain of read-only lookup fields: product, then series,
 * then table, then company database. Each field is filled by a modal lookup dialog over a
 * DataTable from GPQueryHelper. When a field's text changes, its EditValueChanged handler maps the
 * shown name back to an id with GetString, stores it in the data source, copies every selection
 * across with HandleChanges, and marks the map dirty. Load runs under the _isLoading flag, so text
 * set to show an existing record does not mark the map dirty. The four cached tables are shared by
 * the lookups and the change handlers, and are fetched again whenever one is empty.
 */
using System;
using System.Data;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Common;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System.Collections.Generic;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    /// <summary>
    /// Works on the passed data source in place, so every handler's assignment is live on that
    /// object as soon as it runs, not only when the dialog closes.
    /// </summary>
    public class FormMsGPChangeDataSource : PelroTecXtraForm
    {
        #region Member Variables

        /// <summary>
        /// Column names in the lookup tables. GetString pairs them to turn a shown name into its id
        /// or back, e.g. CMPNYNAM to INTERID when a company is picked and INTERID to CMPNYNAM when
        /// one is shown.
        /// </summary>
        private const string COLUMN_INTERID = "INTERID";
        private const string COLUMN_COMPANYNAME = "CMPNYNAM";
        private const string COLUMN_PRODUCTNAME = "ProductName";
        private const string COLUMN_PRODUCTID = "ProductId";
        private const string COLUMN_SERIESNAME = "SeriesName";
        private const string COLUMN_SERIESNUMBER = "SeriesNumber";
        private const string COLUMN_DESCRIPTION = "Description";
        private const string COLUMN_PHYSICALNAME = "PhysicalName";

        /// <summary>
        /// Holds whichever lookup dialog is open; each lookup method creates a new one and disposes
        /// it once ShowDialog returns.
        /// </summary>
        private FormLookup _formLookup;

        private MsGPChangeDataSource _msGpChangeDataSource;
        /// <summary>
        /// Last ids resolved from the edit boxes; HandleChanges copies all of them into the data
        /// source together.
        /// </summary>
        private string _selectedCompanyId = string.Empty;
        private string _selectedTableName = string.Empty;
        /// <summary>
        /// Zero means no series yet; the table lookup button does nothing until this is non-zero.
        /// </summary>
        private int _selectedSeriesId;
        /// <summary>
        /// Minus one means no product yet; the series lookup and series fetches are skipped while
        /// it stays there.
        /// </summary>
        private Int16 _selectedProductId = -1;

        /// <summary>
        /// Caches for name/id translation, empty until first needed; every reader refetches when
        /// Rows.Count is zero.
        /// </summary>
        private DataTable _productDataTable = new DataTable();
        private DataTable _seriesDataTable = new DataTable();
        private DataTable _tableDataTable = new DataTable();
        private DataTable _companyDataTable = new DataTable();

        /// <summary>
        /// True only while InitializeUI runs, so handlers raised by text set during load still
        /// update the data source but leave Map.IsDirty alone.
        /// </summary>
        private bool _isLoading = false;

        private System.ComponentModel.IContainer components;
        private ScLabel label3;
        private ScLabel label2;
        private ScLabel label1;
        private GroupControl groupBox1;
        private CheckEdit chkDelete;
        private CheckEdit chkUpdate;
        private CheckEdit chkCreate;
        private CheckEdit chkEnabled;
        private ScLabel lblCompany;
        private TextEdit txtTableTechnicalName;
        private TableLayoutPanel tableLayoutPanel1;
        private ButtonEdit buttonEditProduct;
        private ButtonEdit buttonEditSeries;
        private ButtonEdit buttonEditTable;
        private ButtonEdit buttonEditCompany;
        private TableLayoutPanel tableLayoutPanel2;
        private SimpleButton btnFilterColumns;

        #endregion Member Variables

        #region Constructors

        /// <summary>
        /// Keeps the caller's object rather than a copy, so edits made here are seen by the owner
        /// directly.
        /// </summary>
        public FormMsGPChangeDataSource(MsGPChangeDataSource changeDataSource, bool creatingNew)
        {
            _msGpChangeDataSource = changeDataSource;
            InitializeComponent();
        }

        #endregion Constructors

        #region GUI Event Handling

        private void FormMsGpChangeDataSource_Load(object sender, EventArgs e)
        {
            // Set before InitializeUI because ShowExisting assigns editor text, which reaches the
            // EditValueChanged handlers.
            _isLoading = true;

            InitializeUI();

            _isLoading = false;
        }

        private void buttonEditCompany_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            CompanyLookup();
        }

        private void buttonEditCompany_EditValueChanged(object sender, EventArgs e)
        {
            // An empty box is ignored, so clearing the field in SetupCompany never resets
            // InterCompanyId through this handler.
            if (string.IsNullOrEmpty(buttonEditCompany.Text))
            {
                return;
            }

            // The company table may be empty here if the text arrived before any lookup ran.
            if (_companyDataTable.Rows.Count == 0)
            {
                _companyDataTable = GPQueryHelper.GetCompanies().Tables[0].Copy();
            }

            // The Dynamics database name is kept as the id itself; any other text is a company
            // name mapped to its INTERID, or to an empty string when no row matches.
            if (!buttonEditCompany.Text.Trim().Equals(MsGpConnector.Instance.DynamicsDbName))
            {
                _selectedCompanyId = GetString(buttonEditCompany.Text, _companyDataTable, COLUMN_COMPANYNAME, COLUMN_INTERID);
            }
            else
            {
                _selectedCompanyId = buttonEditCompany.Text;
            }

            // Only a real change rewrites the data source and marks the map dirty.
            if (_msGpChangeDataSource.InterCompanyId != _selectedCompanyId)
            {
                _msGpChangeDataSource.InterCompanyId = _selectedCompanyId;

                HandleChanges();
                if (!_isLoading)
                {
                    _msGpChangeDataSource.Map.IsDirty = true;
                }
            }
        }

        private void buttonEditProduct_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            ProductLookup();
        }

        private void buttonEditProduct_EditValueChanged(object sender, EventArgs e)
        {
            if (!String.IsNullOrEmpty(buttonEditProduct.Text))
            {
                // Loads products on first use so the name can be resolved without the lookup
                // dialog having run.
                if (_productDataTable.Rows.Count == 0)
                {
                    _productDataTable = GPQueryHelper.GetProducts();
                }

                // The text must match a ProductName row; the matching ProductId string is
                // converted to Int16.
                _selectedProductId =
                    Convert.ToInt16(GetString(buttonEditProduct.Text.Trim(), _productDataTable, COLUMN_PRODUCTNAME, COLUMN_PRODUCTID));

                if (_msGpChangeDataSource.ProductID != _selectedProductId)
                {
                    _msGpChangeDataSource.ProductID = _selectedProductId;
                    // Series and table belong to a product, so a new product clears them along
                    // with the physical name box.
                    buttonEditSeries.Text = string.Empty;
                    buttonEditTable.Text = string.Empty;
                    txtTableTechnicalName.Text = string.Empty;
                    _selectedSeriesId = 0;
                    _selectedTableName = string.Empty;

                    HandleChanges();
                    if (!_isLoading)
                    {
                        _msGpChangeDataSource.Map.IsDirty = true;
                    }
                }
            }
        }

        private void buttonEditSeries_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // The series lookup needs a product id to query series for.
            if (_selectedProductId != -1)
            {
                SeriesLookup();
            }
        }

        private void buttonEditSeries_EditValueChanged(object sender, EventArgs e)
        {
            // Fetched lazily for the current product; left empty while no product is chosen.
            if (_seriesDataTable.Rows.Count == 0)
            {
                if (_selectedProductId != -1)
                {
                    _seriesDataTable = GPQueryHelper.GetProductSeries(_selectedProductId);
                }
            }

            // Clearing the series box (as a product change does) stops here, after the fetch
            // above.
            if (buttonEditSeries.Text.Equals(string.Empty))
            {
                return;
            }

            // Series name to series number, e.g. a row whose SeriesName equals the text gives that
            // row's SeriesNumber.
            _selectedSeriesId = Convert.ToInt16(GetString(buttonEditSeries.Text, _seriesDataTable, COLUMN_SERIESNAME, COLUMN_SERIESNUMBER));

            if (_msGpChangeDataSource.Series != _selectedSeriesId)
            {
                _msGpChangeDataSource.Series = _selectedSeriesId;

                if (!String.IsNullOrEmpty(buttonEditSeries.Text))
                {
                    HandleChanges();
                }

                if (!_isLoading)
                {
                    _msGpChangeDataSource.Map.IsDirty = true;
                }
            }

            // Runs even when the series did not change, so the company field always follows the
            // series shown.
            SetupCompany(_selectedSeriesId);
        }

        private void buttonEditTable_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // The table lookup needs both product and series ids for GetTables.
            if (_selectedSeriesId != 0)
            {
                TableLookup();
            }
        }

        private void buttonEditTable_EditValueChanged(object sender, EventArgs e)
        {
            // All three texts are required, so clearing the table box after a product change
            // leaves the data source untouched here.
            if (!String.IsNullOrEmpty(buttonEditTable.Text) && !String.IsNullOrEmpty(buttonEditProduct.Text) && !String.IsNullOrEmpty(buttonEditSeries.Text))
            {
                if (!(_tableDataTable.Rows.Count > 0))
                {
                    _tableDataTable =
                        GPQueryHelper.GetTables(Convert.ToInt16(_selectedProductId),
                                                Convert.ToInt16(_selectedSeriesId), GPQueryHelper.SearchTypes.GetAllTables);
                }

                // Table description to physical name, which is what the data source stores.
                _selectedTableName = GetString(buttonEditTable.Text.Trim(), _tableDataTable, COLUMN_DESCRIPTION, COLUMN_PHYSICALNAME);

                if (_msGpChangeDataSource.TablePhysicalName != _selectedTableName)
                {
                    _msGpChangeDataSource.TablePhysicalName = _selectedTableName;
                    // The description is stored too, so ShowExisting can restore the table box
                    // text without a table lookup.
                    _msGpChangeDataSource.EntityDescription = buttonEditTable.Text;

                    // Must precede HandleChanges, which copies this box's text into
                    // EntityTechnicalName.
                    txtTableTechnicalName.Text = _selectedTableName;

                    HandleChanges();
                    if (!_isLoading)
                    {
                        _msGpChangeDataSource.Map.IsDirty = true;
                    }
                }
            }
        }

        private void chkEnabled_CheckedChanged(object sender, EventArgs e)
        {
            // The three operation boxes are only usable while tracking is enabled.
            chkCreate.Enabled = chkEnabled.Checked;
            chkDelete.Enabled = chkEnabled.Checked;
            chkUpdate.Enabled = chkEnabled.Checked;

            // Turning tracking off unchecks all three; each raises its own CheckedChanged, which
            // writes false to the data source.
            if (!chkCreate.Enabled)
            {
                chkCreate.Checked = false;
                chkDelete.Checked = false;
                chkUpdate.Checked = false;
            }

            if (!_isLoading)
            {
                _msGpChangeDataSource.Map.IsDirty = true;
            }

            _msGpChangeDataSource.Enabled = chkEnabled.Checked;
        }

        private void chkCreate_CheckedChanged(object sender, EventArgs e)
        {
            _msGpChangeDataSource.ForCreate = chkCreate.Checked;
            if (!_isLoading)
            {
                _msGpChangeDataSource.Map.IsDirty = true;
            }
        }

        private void chkUpdate_CheckedChanged(object sender, EventArgs e)
        {
            _msGpChangeDataSource.ForUpdate = chkUpdate.Checked;
            if (!_isLoading)
            {
                _msGpChangeDataSource.Map.IsDirty = true;
            }
        }

        private void chkDelete_CheckedChanged(object sender, EventArgs e)
        {
            _msGpChangeDataSource.ForDelete = chkDelete.Checked;
            if (!_isLoading)
            {
                _msGpChangeDataSource.Map.IsDirty = true;
            }
        }

        #endregion GUI Event Handling

        #region Methods

        /// <summary>
        /// Opens the database lookup; the chosen value is written back into buttonEditCompany,
        /// whose EditValueChanged handler then resolves the id.
        /// </summary>
        private void CompanyLookup()
        {
            List<ReturnToTextBoxOption> returnToTextBoxOptions = new List<ReturnToTextBoxOption>()
            {
                new ReturnToTextBoxOption(buttonEditCompany,
                    0)
            };
            List<ColumnOption> columnOptions = new List<ColumnOption>()
            {
                new ColumnOption("INTERID", "INTERID", true),
                new ColumnOption("CMPNYNAM", "CMPNYNAM", true)
            };

            // Refetched on every lookup, which also refreshes the cache used by the change
            // handler.
            DataSet companyDataSet = GPQueryHelper.GetCompanies();

            _companyDataTable = companyDataSet.Tables[0].Copy();

            DataTableLookupOption lookupOption = new DataTableLookupOption(_companyDataTable, "Database Lookup", "Databases", returnToTextBoxOptions, columnOptions);

            _formLookup = new FormLookup(lookupOption);

            RoutineHelper.CentreWindowsForm(_formLookup, this);
            // ShowDialog blocks until the lookup closes, so disposing right after is done only
            // once the selection has been written back.
            _formLookup.ShowDialog();
            _formLookup.Dispose();
        }

        /// <summary>
        /// Returns the toColumn value of the first row whose fromColumn equals text, or an empty
        /// string when the table is empty or nothing matches. Quotes are doubled to fit
        /// DataTable.Select expression syntax, e.g. O'Neil becomes 'O''Neil'; null text is searched
        /// as empty.
        /// </summary>
        private string GetString(string text, DataTable dataTable, string fromColumn, string toColumn)
        {
            string returnValue = string.Empty;

            string searchExpression = string.Format("{0} = '{1}'", fromColumn, (text ?? string.Empty).Replace("'", "''"));

            // Select is skipped on an empty table, giving the empty result.
            if (dataTable.Rows.Count > 0)
            {
                DataRow[] foundRows = dataTable.Select(searchExpression);

                // Only the first matching row is used; duplicates in fromColumn are ignored.
                if (foundRows.Length > 0 && foundRows[0] != null)
                {
                    string id = foundRows[0][toColumn].ToString();

                    if (returnValue == string.Empty)
                    {
                        returnValue = id;
                    }
                    else
                    {
                        returnValue = returnValue + ", " + id;
                    }
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Copies every current selection and check box into the data source at once, so any single
        /// field change rewrites them all. QueryText is reset to empty on each call. Callers set
        /// Map.IsDirty themselves.
        /// </summary>
        private void HandleChanges()
        {
            _msGpChangeDataSource.ProductID = _selectedProductId;
            _msGpChangeDataSource.Series = _selectedSeriesId;
            _msGpChangeDataSource.QueryText = string.Empty;
            _msGpChangeDataSource.TablePhysicalName = _selectedTableName;
            _msGpChangeDataSource.InterCompanyId = _selectedCompanyId;
            _msGpChangeDataSource.EntityTechnicalName = txtTableTechnicalName.Text;

            _msGpChangeDataSource.ForCreate = chkCreate.Checked;
            _msGpChangeDataSource.ForDelete = chkDelete.Checked;
            _msGpChangeDataSource.ForUpdate = chkUpdate.Checked;
            _msGpChangeDataSource.Enabled = chkEnabled.Checked;
        }

        private void InitializeUI()
        {
            // Initialize the company filter
            if (string.IsNullOrEmpty(_msGpChangeDataSource.InterCompanyId)
                && !string.IsNullOrEmpty(MsGpConnector.Instance.InterCompanyId))
            {
                // With no company stored, the connector's current company becomes the default, and
                // its name is shown in the box.
                _msGpChangeDataSource.InterCompanyId = MsGpConnector.Instance.InterCompanyId;

                if (_companyDataTable.Rows.Count == 0)
                {
                    _companyDataTable = GPQueryHelper.GetCompanies().Tables[0];
                }

                buttonEditCompany.Text = GetString(MsGpConnector.Instance.InterCompanyId, _companyDataTable, COLUMN_INTERID, COLUMN_COMPANYNAME);
            }

            // Fills the editors from the stored values before the buttons are locked or unlocked.
            ShowExisting();

            /* Restrict modification of the selected connector item
             * if it is already Existing 
             */
            if (_msGpChangeDataSource.Map.DisplayingExistingRecord)
            {
                // For an existing record with any product, series or table stored, the three
                // lookup buttons are disabled and the company button is left as SetupCompany set
                // it.
                if (_msGpChangeDataSource.ProductID != -1 ||
                    _msGpChangeDataSource.Series != -1 ||
                    _msGpChangeDataSource.TablePhysicalName != string.Empty)
                {
                    this.buttonEditProduct.Properties.Buttons[0].Enabled = false;
                    this.buttonEditSeries.Properties.Buttons[0].Enabled = false;
                    this.buttonEditTable.Properties.Buttons[0].Enabled = false;
                    return;
                }
            }

            // A new record, or an existing one with nothing chosen, gets all three lookups
            // enabled.
            this.buttonEditProduct.Properties.Buttons[0].Enabled = true;
            this.buttonEditSeries.Properties.Buttons[0].Enabled = true;
            this.buttonEditTable.Properties.Buttons[0].Enabled = true;
        }

        private void ProductLookup()
        {
            DataTableLookupOption lookupOption;

            List<ReturnToTextBoxOption> returnToTextBoxOptions = new List<ReturnToTextBoxOption>()
            {
                new ReturnToTextBoxOption(buttonEditProduct, 1)
            };
            List<ColumnOption> columnOptions = new List<ColumnOption>()
            {
                new ColumnOption("ProductName", "ProductName", true)
            };

            // A null result and an exception both end in the same message, with no dialog shown.
            try
            {
                DataTable productLookup = GPQueryHelper.GetProducts();

                if (productLookup != null)
                {
                    // Only a non-null result replaces the cache, so a failed fetch keeps whatever
                    // table was cached before.
                    _productDataTable = productLookup.Copy();
                }
                else
                {
                    MessageHelper.Show("No Products were found in this instance of Great Plains. Please run the resource cache inside Great Plains before setting up a change data source.", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            catch (Exception)
            {
                MessageHelper.Show("No Products were found in this instance of Great Plains. Please run the resource cache inside Great Plains before setting up a change data source.", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            lookupOption = new DataTableLookupOption(_productDataTable, "Product Lookup", "Products", returnToTextBoxOptions, columnOptions);

            _formLookup = new FormLookup(lookupOption);

            RoutineHelper.CentreWindowsForm(_formLookup, this);
            _formLookup.ShowDialog();
            _formLookup.Dispose();
        }

        /// <summary>
        /// Shows the stored ids as names: ProductID to ProductName, then Series to SeriesName. The
        /// table box is restored from EntityDescription and the physical name from
        /// TablePhysicalName. It then resolves the series id back from the shown name and sets up
        /// the company field to match.
        /// </summary>
        private void ShowExisting()
        {
            // A negative ProductID means no product is stored, so the product box is cleared.
            if (_msGpChangeDataSource.ProductID < 0)
            {
                buttonEditProduct.Text = string.Empty;
            }
            else
            {
                if (_productDataTable.Rows.Count == 0)
                {
                    _productDataTable = GPQueryHelper.GetProducts();
                }

                buttonEditProduct.Text = GetString(_msGpChangeDataSource.ProductID.ToString(), _productDataTable, COLUMN_PRODUCTID, COLUMN_PRODUCTNAME);
            }

            if (string.IsNullOrEmpty(buttonEditProduct.Text))
            {
                buttonEditSeries.Text = string.Empty;
            }
            else
            {
                if (_seriesDataTable.Rows.Count == 0)
                {
                    // Uses the stored ProductID, since the selected product id may still be unset
                    // at this point in loading.
                    _seriesDataTable = GPQueryHelper.GetProductSeries(Convert.ToInt16(_msGpChangeDataSource.ProductID));
                }

                // Series number to name, e.g. stored Series 3 shows the SeriesName of the row
                // whose SeriesNumber is 3.
                buttonEditSeries.Text = GetString(_msGpChangeDataSource.Series.ToString(), _seriesDataTable, COLUMN_SERIESNUMBER, COLUMN_SERIESNAME);
            }

            txtTableTechnicalName.Text = _msGpChangeDataSource.TablePhysicalName;
            buttonEditTable.Text = _msGpChangeDataSource.EntityDescription;

            chkEnabled.Checked = _msGpChangeDataSource.Enabled;
            // With tracking disabled, the operation boxes are only disabled and not set from
            // ForCreate, ForDelete or ForUpdate.
            if (!_msGpChangeDataSource.Enabled)
            {
                chkCreate.Enabled = false;
                chkDelete.Enabled = false;
                chkUpdate.Enabled = false;
            }
            else
            {
                chkCreate.Enabled = true;
                chkDelete.Enabled = true;
                chkUpdate.Enabled = true;

                chkCreate.Checked = _msGpChangeDataSource.ForCreate;
                chkDelete.Checked = _msGpChangeDataSource.ForDelete;
                chkUpdate.Checked = _msGpChangeDataSource.ForUpdate;
            }

            if (_seriesDataTable.Rows.Count == 0)
            {
                if (_selectedProductId != -1)
                {
                    _seriesDataTable = GPQueryHelper.GetProductSeries(_selectedProductId);
                }
            }

            // Without a series name there is nothing to resolve, and the company field is left as
            // set above.
            if (buttonEditSeries.Text.Equals(string.Empty))
            {
                return;
            }

            // Round trip from the shown name back to its number, so the stored Series matches a
            // row in the series table.
            _selectedSeriesId = Convert.ToInt16(GetString(buttonEditSeries.Text, _seriesDataTable, COLUMN_SERIESNAME, COLUMN_SERIESNUMBER));

            _msGpChangeDataSource.Series = _selectedSeriesId;

            SetupCompany(_selectedSeriesId);
        }

        /// <summary>
        /// Reloads the series table for the current product before showing it, so the cache matches
        /// the list the user picks from.
        /// </summary>
        private void SeriesLookup()
        {
            List<ReturnToTextBoxOption> returnToTextBoxOptions = new List<ReturnToTextBoxOption>()
            {
                new ReturnToTextBoxOption(buttonEditSeries, 1)
            };
            List<ColumnOption> columnOptions = new List<ColumnOption>()
            {
                new ColumnOption("SeriesName", "SeriesName", true)
            };

            _seriesDataTable = GPQueryHelper.GetProductSeries(_selectedProductId).Copy();

            DataTableLookupOption lookupOption = new DataTableLookupOption(_seriesDataTable, "Series Lookup", "Series", returnToTextBoxOptions, columnOptions);

            _formLookup = new FormLookup(lookupOption);

            RoutineHelper.CentreWindowsForm(_formLookup, this);
            _formLookup.ShowDialog();
            _formLookup.Dispose();
        }

        /// <summary>
        /// Series 7 fixes the database to the Dynamics database and disables the company lookup.
        /// Any other series re-enables it, clears a Dynamics database id left from an earlier
        /// series 7, and otherwise shows the stored INTERID's company name.
        /// </summary>
        private void SetupCompany(int selectedSeriesId)
        {
            if (selectedSeriesId.Equals(7))
            {
                buttonEditCompany.Text = MsGpConnector.Instance.DynamicsDbName;
                buttonEditCompany.Properties.Buttons[0].Enabled = false;
                return;
            }

            buttonEditCompany.Properties.Buttons[0].Enabled = true;

            if (_msGpChangeDataSource.InterCompanyId == MsGpConnector.Instance.DynamicsDbName)
            {
                // Cleared directly, because the company handler ignores an empty box.
                _msGpChangeDataSource.InterCompanyId = string.Empty;
                _selectedCompanyId = string.Empty;
                buttonEditCompany.Text = string.Empty;
            }
            else
            {
                if (_companyDataTable.Rows.Count == 0)
                {
                    _companyDataTable = GPQueryHelper.GetCompanies().Tables[0];
                }

                buttonEditCompany.Text = GetString(_msGpChangeDataSource.InterCompanyId, _companyDataTable,
                    COLUMN_INTERID, COLUMN_COMPANYNAME);
            }
        }

        private void TableLookup()
        {
            List<ReturnToTextBoxOption> returnToTextBoxOptions = new List<ReturnToTextBoxOption>()
            {
                new ReturnToTextBoxOption(buttonEditTable,
                    1)
            };
            List<ColumnOption> columnOptions = new List<ColumnOption>()
            {
                new ColumnOption("PhysicalName", "PhysicalName", true),
                new ColumnOption("Description", "Description", true)
            };

            // Reloads all tables for the chosen product and series, so the cache matches the rows
            // the dialog offers.
            _tableDataTable = GPQueryHelper.GetTables(Convert.ToInt16(_selectedProductId),
                                                      Convert.ToInt16(_selectedSeriesId),
                                                      GPQueryHelper.SearchTypes.GetAllTables).Copy();

            DataTableLookupOption lookupOption = new DataTableLookupOption(_tableDataTable, "Table Lookup", "Tables", returnToTextBoxOptions, columnOptions);

            // The using block disposes the dialog after ShowDialog returns, as the other lookups
            // do by hand.
            using (_formLookup = new FormLookup(lookupOption))
            {
                RoutineHelper.CentreWindowsForm(_formLookup, this);
                _formLookup.ShowDialog();
            }
        }

        #endregion Methods

        /// <summary>
        /// Passes the shown product, series and table names to the column filter dialog, which
        /// works on the same data source. The button caption changes once FilterFields is non-empty
        /// after the dialog closes.
        /// </summary>
        private void btnFilterColumns_Click(object sender, EventArgs e)
        {
            using (FormMsGpChangeDataSourceFields frmMsGpChangeDataSource = new FormMsGpChangeDataSourceFields(_msGpChangeDataSource,
                buttonEditProduct.Text, buttonEditSeries.Text, buttonEditTable.Text))
            {
                RoutineHelper.CentreWindowsForm(frmMsGpChangeDataSource, this);
                frmMsGpChangeDataSource.ShowDialog();
            }

            if (_msGpChangeDataSource.FilterFields != String.Empty)
            {
                btnFilterColumns.Text = "Manage Column Filter ...";
            }
        }

        /// <summary>
        /// Disposes the designer's component container before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the layout and wires every handler. All four lookup editors are read-only, so
        /// their text changes only through the lookup dialogs or code.
        /// </summary>
        private void InitializeComponent()
        {
            this.label3 = new ScLabel();
            this.label2 = new ScLabel();
            this.label1 = new ScLabel();
            this.groupBox1 = new GroupControl();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.chkCreate = new CheckEdit();
            this.chkDelete = new CheckEdit();
            this.chkUpdate = new CheckEdit();
            this.chkEnabled = new CheckEdit();
            this.lblCompany = new ScLabel();
            this.txtTableTechnicalName = new TextEdit();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.buttonEditProduct = new ButtonEdit();
            this.buttonEditSeries = new ButtonEdit();
            this.buttonEditTable = new ButtonEdit();
            this.buttonEditCompany = new ButtonEdit();
            this.btnFilterColumns = new SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkCreate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDelete.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUpdate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnabled.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTableTechnicalName.Properties)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditProduct.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditSeries.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditTable.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditCompany.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Appearance.Options.UseFont = true;
            this.label3.AutoSizeMode = LabelAutoSizeMode.None;
            this.label3.Location = new System.Drawing.Point(3, 3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(52, 20);
            this.label3.TabIndex = 67;
            this.label3.Text = "Product";
            // 
            // label2
            // 
            this.label2.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Appearance.Options.UseFont = true;
            this.label2.AutoSizeMode = LabelAutoSizeMode.None;
            this.label2.Location = new System.Drawing.Point(3, 55);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(52, 20);
            this.label2.TabIndex = 66;
            this.label2.Text = "Table";
            // 
            // label1
            // 
            this.label1.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Appearance.Options.UseFont = true;
            this.label1.AutoSizeMode = LabelAutoSizeMode.None;
            this.label1.Location = new System.Drawing.Point(3, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(52, 20);
            this.label1.TabIndex = 65;
            this.label1.Text = "Series";
            // 
            // groupBox1
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.groupBox1, 2);
            this.groupBox1.Controls.Add(this.tableLayoutPanel2);
            this.groupBox1.Controls.Add(this.chkEnabled);
            this.groupBox1.Dock = DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(268, 3);
            this.groupBox1.Name = "groupBox1";
            this.tableLayoutPanel1.SetRowSpan(this.groupBox1, 2);
            this.groupBox1.Size = new System.Drawing.Size(230, 46);
            this.groupBox1.TabIndex = 69;
            this.groupBox1.Text = "Enable Tracking";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 87F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 77F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.chkCreate, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.chkDelete, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.chkUpdate, 1, 0);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(2, 20);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(226, 24);
            this.tableLayoutPanel2.TabIndex = 71;
            // 
            // chkCreate
            // 
            this.chkCreate.Location = new System.Drawing.Point(3, 3);
            this.chkCreate.Name = "chkCreate";
            this.chkCreate.Properties.Caption = "Create";
            this.chkCreate.Size = new System.Drawing.Size(57, 19);
            this.chkCreate.TabIndex = 0;
            this.chkCreate.CheckedChanged += new EventHandler(this.chkCreate_CheckedChanged);
            // 
            // chkDelete
            // 
            this.chkDelete.Location = new System.Drawing.Point(167, 3);
            this.chkDelete.Name = "chkDelete";
            this.chkDelete.Properties.Caption = "Delete";
            this.chkDelete.Size = new System.Drawing.Size(56, 19);
            this.chkDelete.TabIndex = 2;
            this.chkDelete.CheckedChanged += new EventHandler(this.chkDelete_CheckedChanged);
            // 
            // chkUpdate
            // 
            this.chkUpdate.Location = new System.Drawing.Point(90, 3);
            this.chkUpdate.Name = "chkUpdate";
            this.chkUpdate.Properties.Caption = "Update";
            this.chkUpdate.Size = new System.Drawing.Size(61, 19);
            this.chkUpdate.TabIndex = 1;
            this.chkUpdate.CheckedChanged += new EventHandler(this.chkUpdate_CheckedChanged);
            // 
            // chkEnabled
            // 
            this.chkEnabled.Location = new System.Drawing.Point(92, 1);
            this.chkEnabled.Name = "chkEnabled";
            this.chkEnabled.Properties.Caption = "";
            this.chkEnabled.Size = new System.Drawing.Size(136, 19);
            this.chkEnabled.TabIndex = 70;
            this.chkEnabled.CheckedChanged += new EventHandler(this.chkEnabled_CheckedChanged);
            // 
            // lblCompany
            // 
            this.lblCompany.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompany.Appearance.Options.UseFont = true;
            this.lblCompany.AutoSizeMode = LabelAutoSizeMode.None;
            this.lblCompany.Location = new System.Drawing.Point(3, 81);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(52, 20);
            this.lblCompany.TabIndex = 74;
            this.lblCompany.Text = "Database";
            // 
            // txtTableTechnicalName
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.txtTableTechnicalName, 2);
            this.txtTableTechnicalName.Location = new System.Drawing.Point(268, 55);
            this.txtTableTechnicalName.Name = "txtTableTechnicalName";
            this.txtTableTechnicalName.Properties.ReadOnly = true;
            this.txtTableTechnicalName.Size = new System.Drawing.Size(230, 20);
            this.txtTableTechnicalName.TabIndex = 77;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 187F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblCompany, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.buttonEditProduct, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.buttonEditSeries, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.buttonEditTable, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.buttonEditCompany, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtTableTechnicalName, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.btnFilterColumns, 2, 3);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(501, 128);
            this.tableLayoutPanel1.TabIndex = 78;
            // 
            // buttonEditProduct
            // 
            this.buttonEditProduct.Location = new System.Drawing.Point(61, 3);
            this.buttonEditProduct.Name = "buttonEditProduct";
            this.buttonEditProduct.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton()});
            this.buttonEditProduct.Properties.ReadOnly = true;
            this.buttonEditProduct.Size = new System.Drawing.Size(201, 20);
            this.buttonEditProduct.TabIndex = 75;
            this.buttonEditProduct.ButtonClick += new ButtonPressedEventHandler(this.buttonEditProduct_ButtonClick);
            this.buttonEditProduct.EditValueChanged += new EventHandler(this.buttonEditProduct_EditValueChanged);
            // 
            // buttonEditSeries
            // 
            this.buttonEditSeries.Location = new System.Drawing.Point(61, 29);
            this.buttonEditSeries.Name = "buttonEditSeries";
            this.buttonEditSeries.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton()});
            this.buttonEditSeries.Properties.ReadOnly = true;
            this.buttonEditSeries.Size = new System.Drawing.Size(201, 20);
            this.buttonEditSeries.TabIndex = 76;
            this.buttonEditSeries.ButtonClick += new ButtonPressedEventHandler(this.buttonEditSeries_ButtonClick);
            this.buttonEditSeries.EditValueChanged += new EventHandler(this.buttonEditSeries_EditValueChanged);
            // 
            // buttonEditTable
            // 
            this.buttonEditTable.Location = new System.Drawing.Point(61, 55);
            this.buttonEditTable.Name = "buttonEditTable";
            this.buttonEditTable.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton()});
            this.buttonEditTable.Properties.ReadOnly = true;
            this.buttonEditTable.Size = new System.Drawing.Size(201, 20);
            this.buttonEditTable.TabIndex = 77;
            this.buttonEditTable.ButtonClick += new ButtonPressedEventHandler(this.buttonEditTable_ButtonClick);
            this.buttonEditTable.EditValueChanged += new EventHandler(this.buttonEditTable_EditValueChanged);
            // 
            // buttonEditCompany
            // 
            this.buttonEditCompany.Dock = DockStyle.Fill;
            this.buttonEditCompany.Location = new System.Drawing.Point(61, 81);
            this.buttonEditCompany.Name = "buttonEditCompany";
            this.buttonEditCompany.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton()});
            this.buttonEditCompany.Properties.ReadOnly = true;
            this.buttonEditCompany.Size = new System.Drawing.Size(201, 20);
            this.buttonEditCompany.TabIndex = 78;
            this.buttonEditCompany.ButtonClick += new ButtonPressedEventHandler(this.buttonEditCompany_ButtonClick);
            this.buttonEditCompany.EditValueChanged += new EventHandler(this.buttonEditCompany_EditValueChanged);
            // 
            // btnFilterColumns
            // 
            this.btnFilterColumns.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.btnFilterColumns, 2);
            this.btnFilterColumns.Location = new System.Drawing.Point(343, 81);
            this.btnFilterColumns.Name = "btnFilterColumns";
            this.btnFilterColumns.Size = new System.Drawing.Size(155, 23);
            this.btnFilterColumns.TabIndex = 79;
            this.btnFilterColumns.Text = "Restrict Columns ...";
            this.btnFilterColumns.Click += new EventHandler(this.btnFilterColumns_Click);
            // 
            // FormMsGPChangeDataSource
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(501, 128);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.HelpContextKey = 500006;
            this.Name = "FormMsGPChangeDataSource";
            this.Text = "FormMsGpChangeDataSource";
            this.Load += new EventHandler(this.FormMsGpChangeDataSource_Load);
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkCreate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDelete.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUpdate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnabled.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTableTechnicalName.Properties)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditProduct.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditSeries.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditTable.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditCompany.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
