/*
 * Binds an Excel2007DataSource to the controls of this panel. On load, the workbook path, sheet
 * name and preview count are copied into the controls, and later edits are written straight back
 * to that object. Browsing for a workbook stores the path and refills the sheet lookup by reading
 * sheet names from the workbook package, each with "$" appended. The _isLoading flag wraps the
 * initial fill so that values pushed into controls during load do not set Map.IsDirty.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Packaging;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraEditors.Controls;
using lanleRa.PelroTec.Common;
using lanleRa.PelroTec.Engine;

#endregion

namespace lanleRa.PelroTec.Connectors.Generic
{
    public partial class FormExcel2007DataSource : PelroTecXtraForm
    {
        private Excel2007DataSource _excel2007DataSource;
        /// <summary>
        /// True only while the Load handler runs; the edit handlers check it so that programmatic
        /// fills are not treated as user changes.
        /// </summary>
        private bool _isLoading;

        public FormExcel2007DataSource(Excel2007DataSource excel2007DataSource, bool creatingNew)
        {
            InitializeComponent();
            _excel2007DataSource = excel2007DataSource;
        }

        private void FormDataSourceExcel2007_Load(object sender, EventArgs e)
        {
            _isLoading = true;
            InitializeUI();

            _isLoading = false;
        }

        private void cmbSheet_EditValueChanged(object sender, EventArgs e)
        {
            // Comparing first means that re-selecting the stored sheet, as ShowExisting does,
            // neither rewrites QueryText nor marks the map dirty.
            if (cmbSheet.EditValue == null)
                return;
            if (cmbSheet.EditValue.ToString() != _excel2007DataSource.QueryText)
            {
                _excel2007DataSource.QueryText = cmbSheet.EditValue.ToString();
                if (!_isLoading)
                {
                    _excel2007DataSource.Map.IsDirty = true;
                }
            }
        }

        private void cmbSheet_SelectionChangeCommitted(object sender, EventArgs e)
        {
        }

        private void numericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            // The spin editor allows only whole values from 1 to 1000000000, so the conversion
            // always fits an int.
            _excel2007DataSource.PreviewCount = Convert.ToInt32(numericUpDown1.Value);
            if (!_isLoading)
            {
                _excel2007DataSource.Map.IsDirty = true;
            }
        }

        private void txtConnectionString_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            try
            {
                var openFileDialog = new OpenFileDialog();
                openFileDialog.Filter = @"Excel 2007 (*.xlsx)|*.xlsx|(*.xls)|*.xls";
                openFileDialog.AutoUpgradeEnabled = false;

                try
                {
                    if (!string.IsNullOrEmpty(_excel2007DataSource.Workbook))
                    {
                        // The folder is the text before the last backslash, so "C:\Data\Book.xlsx"
                        // gives "C:\Data"; a path with no backslash makes Substring throw, the
                        // empty catch absorbs it, and the dialog opens in its default folder.
                        openFileDialog.InitialDirectory = _excel2007DataSource.Workbook.Substring(0,
                            _excel2007DataSource.Workbook.LastIndexOf("\\", StringComparison.InvariantCulture));
                    }
                }
                catch
                {
                }

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // Setting Text raises EditValueChanged, which marks the map dirty because
                    // loading has finished.
                    txtConnectionString.Text = openFileDialog.FileName;
                    _excel2007DataSource.Workbook = txtConnectionString.Text;
                    GetExcel2007Sheets(txtConnectionString.Text);
                }
                openFileDialog.Dispose();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Resets to defaults; the preview count of 10 matches the spin editor's designer value.
        /// HandleChanges then restores only Workbook and QueryText, so DisplayingExistingRecord
        /// ends false and PreviewCount ends at 10.
        /// </summary>
        private void Clear()
        {
            _excel2007DataSource.Workbook = string.Empty;
            _excel2007DataSource.QueryText = string.Empty;
            _excel2007DataSource.DisplayingExistingRecord = false;
            _excel2007DataSource.PreviewCount = 10;
        }

        private void FillSheetCombo(DataTable dt)
        {
            cmbSheet.Properties.DataSource = dt;
            cmbSheet.Properties.ValueMember = "TABLE_NAME";
            cmbSheet.Properties.DisplayMember = "TABLE_NAME";
            // Leaves no row selected; ShowExisting assigns the stored sheet name afterwards.
            cmbSheet.ItemIndex = -1;
        }

        private void GetExcel2007Sheets(string excelFile)
        {
            // An empty path returns before the lookup is touched, so the previous sheet list
            // stays.
            if (excelFile == string.Empty)
                return;
            try
            {
                var dt = GetTable();

                foreach (var info in XLGetSheetInfo(excelFile))
                {
                    // "Sales" is stored as "Sales$", the form that QueryText holds for a sheet.
                    dt.Rows.Add(info.SheetName + "$");
                }
                FillSheetCombo(dt);
            }
            catch (Exception ex)
            {
                FillSheetCombo(GetTable());
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// The single column is named TABLE_NAME to match the ValueMember and DisplayMember set in
        /// FillSheetCombo.
        /// </summary>
        private DataTable GetTable()
        {
            return new DataTable
            {
                Columns =
                {
                    "TABLE_NAME"
                }
            };
        }

        private void HandleChanges()
        {
            Clear();
            _excel2007DataSource.Workbook = txtConnectionString.Text.Trim();
            _excel2007DataSource.QueryText = cmbSheet.EditValue.ToString();
        }

        private void InitializeUI()
        {
            ShowExisting();
        }

        private void ShowExisting()
        {
            txtConnectionString.Text = _excel2007DataSource.Workbook;
            // The rows must be filled before EditValue is set, so that the lookup can find the
            // stored name among them.
            GetExcel2007Sheets(_excel2007DataSource.Workbook);
            cmbSheet.EditValue = _excel2007DataSource.QueryText;

            numericUpDown1.Value = _excel2007DataSource.PreviewCount;
        }

        /// <summary>
        /// Opens the file read-only as an OPC package and follows the officeDocument relationship
        /// to the workbook part. It collects each sheets/sheet element's name and its type
        /// attribute, or "worksheet" when that attribute is absent.
        /// </summary>
        public List<SheetInfo> XLGetSheetInfo(string fileName)
        {
            var sheetInfos = new List<SheetInfo>();
            using (var document = Package.Open(fileName, FileMode.Open, FileAccess.Read))
            {
                foreach (PackageRelationship relationship in
                    document.GetRelationshipsByType(
                        @"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument"))
                {

                    // Relationship targets are resolved against the package root "/" to get the
                    // part URI.
                    var uri = PackUriHelper.ResolvePartUri(new Uri("/", UriKind.Relative), relationship.TargetUri);
                    var part = document.GetPart(uri);
                    var doc = new XmlDocument();
                    // With no resolver, external references in the part are not fetched while
                    // loading.
                    doc.XmlResolver = null;
                    doc.Load(part.GetStream());

                    //get the namespace in XLSX document instance which is usually:
                    //     "http://schemas.openxmlformats.org/spreadsheetml/2006/main"
                    //using a namespace manager 
                    var ns = new XmlNamespaceManager(doc.NameTable);
                    // XPath cannot match default-namespace elements without a prefix, so "default"
                    // is bound to whatever namespace the root element uses.
                    ns.AddNamespace("default", doc.DocumentElement.NamespaceURI);

                    foreach (
                        XmlNode node in doc.SelectNodes("//default:sheets/default:sheet", ns))
                    {
                        string sheetName = string.Empty;
                        string sheetType = "worksheet";
                        sheetName = node.Attributes["name"].Value;
                        var typeAttr = node.Attributes["type"];
                        if (typeAttr != null)
                        {
                            sheetType = typeAttr.Value;
                        }
                        sheetInfos.Add(new SheetInfo(sheetName, sheetType));
                    }
                    // Only the first officeDocument relationship is read.
                    break;
                }
            }
            return sheetInfos;
        }

        private void txtConnectionString_EditValueChanged(object sender, EventArgs e)
        {
            // The text box is read-only, so after load its value changes only through the browse
            // dialog.
            if (!_isLoading)
            {
                _excel2007DataSource.Map.IsDirty = true;
            }
        }
    }
}
