/*
 * Edits an Excel data source in place. On load it shows the stored workbook path, lists that
 * workbook's sheets and selects the stored sheet and preview count. A loading flag stops these
 * first assignments from marking the map changed. The button on the read-only path box picks a
 * file, stores its path and refills the sheet list. The list is read from the workbook part of the
 * file's Open XML package. Choosing a sheet stores its name, with "$" appended, as the query text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO.Packaging;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraEditors.Repository;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Common;

namespace lanleRa.PelroTec.Connectors.Generic
{
    public class FormExcel2010DataSource : PelroTecXtraForm
    {
        /// <summary>
        /// Every handler writes straight to this object, so the user's edits take effect as they
        /// are made.
        /// </summary>
        Excel2010DataSource _excel2010DataSource;

        private IContainer components;
        private ScLabel lblWorkbook;
        private BindingSource tblColumnsBindinSource;
        private DevExpress.XtraEditors.LookUpEdit cmbSheet;
        private ScLabel lblSheet;
        private DevExpress.XtraEditors.SpinEdit numericUpDown1;
        private ScLabel lblPreviewRows;
        private TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.ButtonEdit txtConnectionString;

        public FormExcel2010DataSource(Excel2010DataSource excel2010DataSource, bool creatingNew)
        {
            InitializeComponent();

            _excel2010DataSource = excel2010DataSource;
        }

        /// <summary>
        /// True only while Load runs, so value-changed events raised by ShowExisting do not set
        /// Map.IsDirty.
        /// </summary>
        private bool _isLoading;

        private void FormDataSourceExcel2010_Load(object sender, EventArgs e)
        {
            _isLoading = true;

            InitializeUI();

            _isLoading = false;
        }

        private void cmbSheet_EditValueChanged(object sender, EventArgs e)
        {
            // Comparing with the stored query text keeps a reselection of the same sheet from
            // marking the map changed.
            if (cmbSheet.EditValue == null)
            {
                return;
            }

            if (cmbSheet.EditValue.ToString() != _excel2010DataSource.QueryText)
            {
                _excel2010DataSource.QueryText = cmbSheet.EditValue.ToString();

                if (!_isLoading)
                {
                    _excel2010DataSource.Map.IsDirty = true;
                }
            }
        }

        private void numericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            // The spin edit is integer-only and bounded 1 to 1,000,000,000, so the value always
            // fits an int.
            _excel2010DataSource.PreviewCount = Convert.ToInt32(numericUpDown1.Value);

            if (!_isLoading)
            {
                _excel2010DataSource.Map.IsDirty = true;
            }
        }

        private void txtConnectionString_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            var oExcelFile = new OpenFileDialog();
            oExcelFile.Filter = "Excel 2010 (*.xlsx)|*.xlsx|(*.xlsm)|*.xlsm|(*.xls)|*.xls";
            oExcelFile.AutoUpgradeEnabled = false;

            try
            {
                if (!string.IsNullOrEmpty(_excel2010DataSource.Workbook))
                {
                    // The folder of the last workbook is used, e.g. "C:\Data\book.xlsx" gives
                    // "C:\Data". A path with no backslash makes Substring throw, and the catch
                    // leaves the dialog's default folder.
                    oExcelFile.InitialDirectory = _excel2010DataSource.Workbook.Substring(0, _excel2010DataSource.Workbook.LastIndexOf(@"\", StringComparison.InvariantCulture));
                }
            }
            catch
            {
                // Do Nothing.
            }

            if (oExcelFile.ShowDialog() == DialogResult.OK)
            {
                // Setting the text raises EditValueChanged, which marks the map changed.
                txtConnectionString.Text = oExcelFile.FileName;
                _excel2010DataSource.Workbook = txtConnectionString.Text;

                GetExcel2010Sheets(txtConnectionString.Text);
            }
        }

        private void Clear()
        {
            _excel2010DataSource.Workbook = string.Empty;
            _excel2010DataSource.QueryText = string.Empty;
            _excel2010DataSource.DisplayingExistingRecord = false;
            _excel2010DataSource.PreviewCount = 10;
        }

        private void FillSheetCombo(DataTable dt)
        {
            cmbSheet.Properties.DataSource = dt;
            cmbSheet.Properties.ValueMember = "TABLE_NAME";
            cmbSheet.Properties.DisplayMember = "TABLE_NAME";
            // No sheet is selected after a refill, so a stored or newly chosen name must be set
            // afterwards.
            cmbSheet.ItemIndex = -1;
        }

        private void GetExcel2010Sheets(string excelFile)
        {
            // A new data source has no workbook yet, so nothing is read. Any failure while opening
            // or parsing the file empties the list and is shown.
            if (excelFile == string.Empty)
            {
                return;
            }

            try
            {
                DataTable dt = GetTable();

                List<SheetInfo> sheets = XLGetSheetInfo(excelFile);

                foreach (SheetInfo sheet in sheets)
                {
                    // The "$" suffix is added here, e.g. sheet "Sales" becomes "Sales$", the value
                    // later stored as query text.
                    dt.Rows.Add(sheet.SheetName + "$");
                }

                FillSheetCombo(dt);
            }
            catch (Exception ex)
            {
                FillSheetCombo(GetTable());
                MessageBox.Show(ex.Message);
            }
        }

        private DataTable GetTable()
        {
            // The single column's name must match the ValueMember and DisplayMember set in
            // FillSheetCombo.
            return new DataTable { Columns = { "TABLE_NAME" } };
        }

        private void HandleChanges()
        {
            Clear();

            _excel2010DataSource.Workbook = txtConnectionString.Text.Trim();
            _excel2010DataSource.QueryText = cmbSheet.EditValue.ToString();
        }

        private void InitializeUI()
        {
            ShowExisting();
        }

        private void ShowExisting()
        {
            txtConnectionString.Text = _excel2010DataSource.Workbook;

            // The list is filled before the stored sheet is assigned, so that the name can match
            // an item.
            GetExcel2010Sheets(_excel2010DataSource.Workbook);

            cmbSheet.EditValue = _excel2010DataSource.QueryText;

            numericUpDown1.Value = _excel2010DataSource.PreviewCount;
        }

        /// <summary>
        /// Opens the file read-only. It follows the package's officeDocument relationship to the
        /// workbook part and returns each sheet's name and type, with "worksheet" when no type
        /// attribute is present.
        /// </summary>
        public static List<SheetInfo> XLGetSheetInfo(string fileName)
        {
            var result = new List<SheetInfo>();

            using (Package dDoc = Package.Open(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read))
            {
                foreach (PackageRelationship relWBpart in dDoc.GetRelationshipsByType(@"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument"))
                {
                    // The relationship target is resolved against the package root to get the
                    // part's URI.
                    Uri uriWBpart = PackUriHelper.ResolvePartUri(new Uri(@"/", UriKind.Relative), relWBpart.TargetUri);
                    PackagePart partWb = dDoc.GetPart(uriWBpart);

                    var wb = new XmlDocument();
                    wb.XmlResolver = null;
                    wb.Load(partWb.GetStream());

                    var nsmgr = new XmlNamespaceManager(wb.NameTable);
                    // XPath cannot match the default namespace without a prefix, so the root
                    // element's namespace is bound to "default".
                    nsmgr.AddNamespace("default", wb.DocumentElement.NamespaceURI);

                    foreach (XmlNode sheetNode in wb.SelectNodes(@"//default:sheets/default:sheet", nsmgr))
                    {
                        string sheetName = string.Empty;
                        string sheetType = "worksheet";
                        sheetName = sheetNode.Attributes["name"].Value;
                        XmlAttribute typeAttr = sheetNode.Attributes["type"];

                        if (typeAttr != null)
                        {
                            sheetType = typeAttr.Value;
                        }

                        result.Add(new SheetInfo(sheetName, sheetType));
                    }
                    // Only the first workbook relationship is read.
                    break;
                }
            }

            return result;
        }

        private void txtConnectionString_EditValueChanged(object sender, EventArgs e)
        {
            // After load, any change of path marks the map changed.
            if (!_isLoading)
            {
                _excel2010DataSource.Map.IsDirty = true;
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
        /// The spin edit starts at 10. The path box is read-only, so only the dialog changes it.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(FormExcel2010DataSource));
            lblWorkbook = new ScLabel();
            tblColumnsBindinSource = new BindingSource();
            cmbSheet = new DevExpress.XtraEditors.LookUpEdit();
            lblSheet = new ScLabel();
            numericUpDown1 = new DevExpress.XtraEditors.SpinEdit();
            lblPreviewRows = new ScLabel();
            tableLayoutPanel1 = new TableLayoutPanel();
            txtConnectionString = new DevExpress.XtraEditors.ButtonEdit();
            ((ISupportInitialize)tblColumnsBindinSource).BeginInit();
            ((ISupportInitialize)cmbSheet.Properties).BeginInit();
            ((ISupportInitialize)numericUpDown1.Properties).BeginInit();
            tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)txtConnectionString.Properties).BeginInit();
            SuspendLayout();
            // 
            // lblWorkbook
            // 
            lblWorkbook.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblWorkbook.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            lblWorkbook.Dock = DockStyle.Fill;
            lblWorkbook.Location = new System.Drawing.Point(3, 3);
            lblWorkbook.Name = "lblWorkbook";
            lblWorkbook.Size = new System.Drawing.Size(148, 21);
            lblWorkbook.TabIndex = 3;
            lblWorkbook.Text = "Excel Workbook";
            // 
            // cmbSheet
            // 
            cmbSheet.Dock = DockStyle.Fill;
            cmbSheet.Location = new System.Drawing.Point(157, 30);
            cmbSheet.Name = "cmbSheet";
            cmbSheet.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.DropDown)});
            cmbSheet.Properties.NullText = "";
            cmbSheet.Properties.ShowHeader = false;
            cmbSheet.Size = new System.Drawing.Size(215, 20);
            cmbSheet.TabIndex = 6;
            cmbSheet.EditValueChanged += new EventHandler(cmbSheet_EditValueChanged);
            // 
            // lblSheet
            // 
            lblSheet.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblSheet.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            lblSheet.Dock = DockStyle.Fill;
            lblSheet.Location = new System.Drawing.Point(3, 30);
            lblSheet.Name = "lblSheet";
            lblSheet.Size = new System.Drawing.Size(148, 20);
            lblSheet.TabIndex = 7;
            lblSheet.Text = "Sheet";
            // 
            // numericUpDown1
            // 
            tableLayoutPanel1.SetColumnSpan(numericUpDown1, 2);
            numericUpDown1.Dock = DockStyle.Fill;
            numericUpDown1.EditValue = new decimal(new int[] { 10, 0, 0, 0 });
            numericUpDown1.Location = new System.Drawing.Point(439, 56);
            numericUpDown1.Name = "numericUpDown1";
            numericUpDown1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            numericUpDown1.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            numericUpDown1.Properties.IsFloatValue = false;
            numericUpDown1.Properties.Mask.EditMask = "N00";
            numericUpDown1.Properties.MaxValue = new decimal(new int[] { 1000000000, 0, 0, 0 });
            numericUpDown1.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            numericUpDown1.Size = new System.Drawing.Size(59, 20);
            numericUpDown1.TabIndex = 15;
            numericUpDown1.ValueChanged += new EventHandler(numericUpDown1_ValueChanged);
            // 
            // lblPreviewRows
            // 
            lblPreviewRows.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblPreviewRows.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            lblPreviewRows.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            lblPreviewRows.Dock = DockStyle.Fill;
            lblPreviewRows.Location = new System.Drawing.Point(157, 56);
            lblPreviewRows.Name = "lblPreviewRows";
            lblPreviewRows.Size = new System.Drawing.Size(215, 20);
            lblPreviewRows.TabIndex = 14;
            lblPreviewRows.Text = "Preview Rows";
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            tableLayoutPanel1.ColumnCount = 5;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.Controls.Add(lblPreviewRows, 1, 2);
            tableLayoutPanel1.Controls.Add(lblSheet, 0, 1);
            tableLayoutPanel1.Controls.Add(cmbSheet, 1, 1);
            tableLayoutPanel1.Controls.Add(lblWorkbook, 0, 0);
            tableLayoutPanel1.Controls.Add(numericUpDown1, 3, 2);
            tableLayoutPanel1.Controls.Add(txtConnectionString, 1, 0);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 4;
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Size = new System.Drawing.Size(501, 83);
            tableLayoutPanel1.TabIndex = 16;
            // 
            // txtConnectionString
            // 
            tableLayoutPanel1.SetColumnSpan(txtConnectionString, 4);
            txtConnectionString.Location = new System.Drawing.Point(157, 3);
            txtConnectionString.Name = "txtConnectionString";
            txtConnectionString.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton()});
            txtConnectionString.Properties.ReadOnly = true;
            txtConnectionString.Size = new System.Drawing.Size(341, 20);
            txtConnectionString.TabIndex = 16;
            txtConnectionString.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(txtConnectionString_ButtonClick);
            txtConnectionString.EditValueChanged += new EventHandler(txtConnectionString_EditValueChanged);
            // 
            // FormExcel2010DataSource
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(501, 83);
            Controls.Add(tableLayoutPanel1);
            FormBorderStyle = FormBorderStyle.None;
            HelpContextKey = 800003;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormExcel2010DataSource";
            Text = "Datasource";
            Load += new EventHandler(FormDataSourceExcel2010_Load);
            ((ISupportInitialize)tblColumnsBindinSource).EndInit();
            ((ISupportInitialize)cmbSheet.Properties).EndInit();
            ((ISupportInitialize)numericUpDown1.Properties).EndInit();
            tableLayoutPanel1.ResumeLayout(false);
            ((ISupportInitialize)txtConnectionString.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}
