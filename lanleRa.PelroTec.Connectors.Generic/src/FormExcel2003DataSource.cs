/*
 * A Windows form that edits an Excel 2003 data source in place. The user picks an .xls workbook,
 * the form opens it through the Jet OLE DB provider, lists its worksheets in a combo box, and
 * writes the workbook path and chosen sheet name back onto the Excel2003DataSource it was given.
 * When that object is an existing record, loading the form refills the path, reloads the sheets
 * and reselects the stored sheet.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;

using lanleRa.PelroTec.Engine;


namespace lanleRa.PelroTec.Connectors.Generic
{
    public partial class FormExcel2003DataSource : PelroTecXtraForm
    {
		/// <summary>
		/// The caller's data source object; every change made on the form is written straight onto
		/// it.
		/// </summary>
		private Excel2003DataSource _excel2003DataSource;
		private DataTable _sheets;

        public FormExcel2003DataSource(Excel2003DataSource excel2003DataSource, bool creatingNew)
        {
            InitializeComponent();

			_excel2003DataSource = excel2003DataSource;
        }

        private void FormDataSourceExcel2003_Load(object sender, EventArgs e)
        {
            InitializeUI();
        }

		private void InitializeUI()
		{
			if (_excel2003DataSource.DisplayingExistingRecord)
				ShowExisting();
		}

		private void Clear()
		{
			_excel2003DataSource.Workbook = string.Empty;

			// Reset the record state and queryString
			_excel2003DataSource.QueryText = string.Empty;
			_excel2003DataSource.DisplayingExistingRecord = false;
		}

		private void HandleChanges()
		{
			Clear();

			_excel2003DataSource.Workbook = txtConnectionString.Text.Trim();
			_excel2003DataSource.QueryText = cmbSheet.SelectedValue.ToString();
		}

		private void ShowExisting()
		{
			txtConnectionString.Text = _excel2003DataSource.Workbook;

			// Sheets must be loaded first, because setting SelectedValue only selects an item that
			// already exists in the bound list.
			GetExcel2003Sheets(_excel2003DataSource.Workbook);

			cmbSheet.SelectedValue = _excel2003DataSource.QueryText;
		}

		private void btnLookup_Click(object sender, EventArgs e)
		{
			var dialog = new OpenFileDialog();

			dialog.Filter = "Excel 2003 (*.xls)|*.xls";
			
			if (dialog.ShowDialog() != DialogResult.OK)
				return;

			// Mark Datasource as changed
			_excel2003DataSource.Map.IsDirty = true;

			txtConnectionString.Text = dialog.FileName;

			_excel2003DataSource.Workbook = txtConnectionString.Text;

			// A sheet chosen for another workbook no longer applies
			_excel2003DataSource.QueryText = string.Empty;
			_excel2003DataSource.DisplayingExistingRecord = false;

			// Load the worksheets of the chosen workbook
			GetExcel2003Sheets(txtConnectionString.Text);
		}

		private void cmbSheet_SelectionChangeCommitted(object sender, EventArgs e)
		{
			// Nothing is rewritten when the same sheet is committed again.
			if (cmbSheet.SelectedValue.ToString() != _excel2003DataSource.QueryText)
			{
				_excel2003DataSource.QueryText = cmbSheet.SelectedValue.ToString();

				// The record only counts as displayable once both the workbook and the sheet are
				// set.
				if (_excel2003DataSource.QueryText != string.Empty
					&& _excel2003DataSource.Workbook != string.Empty)
					_excel2003DataSource.DisplayingExistingRecord = true;
			}
		}

		/// <summary>
		/// Gets the Sheets in an Excel workbook
		/// </summary>
		private void GetExcel2003Sheets(string excelFile)
		{
			// An empty path opens no connection and leaves the combo as it was.
			if (excelFile == string.Empty)
				return;

			OleDbConnection conn = null;
			try
			{
				string connStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + excelFile + ";Extended Properties=Excel 8.0;";

				conn = new OleDbConnection(connStr);
				conn.Open();

				// The Tables schema gives one row per worksheet or named range, with the name in
				// TABLE_NAME.
				_sheets = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);

				if (_sheets == null)
					return;

				FillSheetCombo();
			}
			catch (Exception ex)
			{
				// Clearing the combo on failure keeps sheets from an earlier workbook out of the
				// list.
				cmbSheet.DataSource = null;
				MessageBox.Show(ex.Message);
			}
			finally
			{
				if (conn != null)
				{
					conn.Close();
					conn.Dispose();
				}
			}
		}

		private void FillSheetCombo()
		{
			cmbSheet.DataSource = null;
			cmbSheet.ValueMember = null;
			cmbSheet.DisplayMember = null;

			var dsHelper = new DataSetHelper();

			// The filter keeps only table names ending in '$' (or "$'" when quoted), the form the Jet Excel provider
			// gives whole worksheets, so other listed ranges stay out of the list.
			cmbSheet.DataSource = dsHelper.SelectGroupByInto(
				"Table", _sheets, "TABLE_NAME", "TABLE_NAME Like '%$' OR TABLE_NAME Like '%$'''", "TABLE_NAME");
			cmbSheet.ValueMember = "TABLE_NAME";
			cmbSheet.DisplayMember = "TABLE_NAME";

			// With no sheet preselected, the user must commit a choice, and that is what sets
			// QueryText.
			cmbSheet.SelectedIndex = -1;
		}
    }
}
