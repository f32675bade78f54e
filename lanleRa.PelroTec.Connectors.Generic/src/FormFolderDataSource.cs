/*
 * Lets a user edit a FolderDataSource object in place: the control handlers write straight into
 * its properties, and several of them set Map.IsDirty. On Load the file-type combo is bound to the
 * FileTypes enum. ShowExisting then copies the stored values into the controls and calls
 * DisplayQuery, which depends on the file type: for Excel it reads sheet names from the template
 * workbook into _sheets and binds them to the sheet combo (through the Jet OLE DB provider for
 * .xls, or by parsing the package XML for .xlsx); for text and XML files it sets the query
 * instead. Picking a sheet writes its name through the hidden txtQuery into QueryText, and picking
 * a file type clears the template and the sheet list. The template and folder boxes are disabled,
 * so their values change only through the lookup dialogs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.IO.Packaging;
using System.Windows.Forms;
using System.Xml;

using lanleRa.PelroTec.Common;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Generic
{
    /// <summary>
    /// Edits a folder data source: the file type, template file, Excel sheet, and the source,
    /// success and failure folders.
    /// </summary>
    public class FormFolderDataSource : PelroTecXtraForm
    {
        /// <summary>
        /// Every edit on the form is written to this object's properties as it happens.
        /// </summary>
        private FolderDataSource _folderDataSource;
        /// <summary>
        /// Sheet names in a TABLE_NAME column. It is filled either from the Jet schema table or
        /// from the workbook XML, and FillSheetCombo reads it.
        /// </summary>
        private DataTable _sheets;
        private System.ComponentModel.IContainer components = null;
        private Label lblFileType;
        private ComboBox cmbFileType;
        private Label lblTemplateFile;
        private TextBox txtTemplateFile;
        private Button btnLookupTempFile;
        private TextBox txtSourceFolder;
        private TextBox txtSuccessFolder;
        private TextBox txtFailureFolder;
        private Button btnLookupSource;
        private Button btnLookupSuccess;
        private Button btnLookupFailure;
        private Label lblSourceFolder;
        private Label lblSuccessFolder;
        private Label lblFailureFolder;
        /// <summary>
        /// Stays hidden. It carries the query text, and its TextChanged handler copies that text
        /// into QueryText.
        /// </summary>
        private SyntaxHighlightingTextBox txtQuery;
        private ComboBox cmbSheet;
        private Label lblSheet;
        /// <summary>
        /// The template's file name without its folder, e.g. "orders.csv" for "C:\in\orders.csv".
        /// It stays empty until a template is picked in this form.
        /// </summary>
        private string TextFileName = string.Empty;

        /// <summary>
        /// Only stores the reference. The controls are filled later by the Load handler, once
        /// InitializeComponent has wired the events.
        /// </summary>
        public FormFolderDataSource(FolderDataSource folderDataSource, bool creatingNew)
        {
            InitializeComponent();
            _folderDataSource = folderDataSource;
        }

        private void FormFolderDataSource_Load(object sender, System.EventArgs e)
        {
            InitializeUI();
        }

        /// <summary>
        /// The combo must be bound before ShowExisting sets its SelectedIndex, or there would be no
        /// item at that index.
        /// </summary>
        private void InitializeUI()
        {
            BuildFileTypeCombo();

            ShowExisting();
        }

        /// <summary>
        /// Resets only the data object to Excel 2003 with empty paths. It leaves the controls and
        /// QueryText as they are.
        /// </summary>
        private void Clear()
        {
            _folderDataSource.FileType = FolderDataSource.FileTypes.Excel2003;
            _folderDataSource.TemplateFile = string.Empty;
            _folderDataSource.SourceFolder = string.Empty;
            _folderDataSource.SuccessFolder = string.Empty;
            _folderDataSource.FailureFolder = string.Empty;

            _folderDataSource.DisplayingExistingRecord = false;
        }

        private void ShowExisting()
        {
            // The combo index is read as the enum value here and cast back in
            // cmbFileType_SelectionChangeCommitted, so FileTypes values must run from 0 with no
            // gaps, in the order Enum.GetValues lists them.
            cmbFileType.SelectedIndex = Convert.ToInt32(_folderDataSource.FileType);
            txtTemplateFile.Text = _folderDataSource.TemplateFile;
            txtSourceFolder.Text = _folderDataSource.SourceFolder;
            txtSuccessFolder.Text = _folderDataSource.SuccessFolder;
            txtFailureFolder.Text = _folderDataSource.FailureFolder;
            txtQuery.Text = _folderDataSource.QueryText;

            // Must run after the file type is selected, because it reads
            // cmbFileType.SelectedValue. It must also run before the sheet value is set, so the
            // sheet list is already filled.
            DisplayQuery();
            // A programmatic assignment does not raise SelectionChangeCommitted, so this reselects
            // the stored sheet without rewriting QueryText.
            cmbSheet.SelectedValue = _folderDataSource.QueryText;
            LockSheets();
            txtQuery.Visible = false;
        }

        /// <summary>
        /// SelectedValue then holds the boxed enum value, so the ToString comparisons elsewhere
        /// compare enum names such as "Excel2007".
        /// </summary>
        private void BuildFileTypeCombo()
        {
            cmbFileType.DataSource = System.Enum.GetValues(typeof(FolderDataSource.FileTypes));
            // No type is selected until ShowExisting picks the stored one.
            cmbFileType.SelectedIndex = -1;
        }

        /// <summary>
        /// The filter follows the current file type. For any type not listed, the dialog keeps its
        /// default filter and still requires an existing file.
        /// </summary>
        private void btnLookupTempFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog fd = new OpenFileDialog();

            if (cmbFileType.SelectedValue.ToString() == FolderDataSource.FileTypes.Excel2003.ToString())
            {
                fd.Filter = "Excel 2003 (*.xls)|*.xls";
            }
            else if (cmbFileType.SelectedValue.ToString() == FolderDataSource.FileTypes.Excel2007.ToString())
            {
                fd.Filter = "Excel 2007 (*.xlsx)|*.xlsx";
            }
            else if (cmbFileType.SelectedValue.ToString() == FolderDataSource.FileTypes.Text.ToString())
            {
                fd.Filter = "All Files (*.*)|*.*";
            }
            else if (cmbFileType.SelectedValue.ToString() == FolderDataSource.FileTypes.Xml.ToString())
            {
                fd.Filter = "xml files (*.xml)|*.xml";
                // The XML file need not exist yet, but its folder must.
                fd.CheckFileExists = false;
                fd.CheckPathExists = true;
                fd.Title = "Select a xml file.";
            }

            if (fd.ShowDialog() == DialogResult.OK)
            {
                // The template, IsDirty and TextFileName change only when the user confirms the
                // dialog; cancelling keeps the previous template.
                _folderDataSource.Map.IsDirty = true;
                txtTemplateFile.Text = fd.FileName;
                _folderDataSource.TemplateFile = txtTemplateFile.Text;
                // This is the name without its folder. DisplayQuery uses it as the query for text
                // files.
                TextFileName = fd.SafeFileName;
            }
            fd.Dispose();

            // Runs even when the dialog is cancelled, refreshing from the current template file.
            DisplayQuery();
        }

        /// <summary>
        /// The source, success and failure lookups work alike: on OK both the box and the data
        /// object get the path, and on cancel nothing changes.
        /// </summary>
        private void btnLookupSource_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fd = new FolderBrowserDialog();
            if (fd.ShowDialog() == DialogResult.OK)
            {
                txtSourceFolder.Text = fd.SelectedPath;
                _folderDataSource.SourceFolder = fd.SelectedPath;
            }
            fd.Dispose();
        }

        private void btnLookupSuccess_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fd = new FolderBrowserDialog();
            if (fd.ShowDialog() == DialogResult.OK)
            {
                txtSuccessFolder.Text = fd.SelectedPath;
                _folderDataSource.SuccessFolder = fd.SelectedPath;
            }
            fd.Dispose();
        }

        private void btnLookupFailure_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fd = new FolderBrowserDialog();
            if (fd.ShowDialog() == DialogResult.OK)
            {
                txtFailureFolder.Text = fd.SelectedPath;
                _folderDataSource.FailureFolder = fd.SelectedPath;
            }
            fd.Dispose();
        }

        private void cmbFileType_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Programmatic assignments raise this too, so ShowExisting and DisplayQuery also set
        /// Changed.
        /// </summary>
        private void txtQuery_TextChanged(object sender, EventArgs e)
        {
            _folderDataSource.Map.IsDirty = true;
            // The comparison skips the write when the object already holds this text, as it does
            // when ShowExisting copies QueryText in.
            if (txtQuery.Text != _folderDataSource.QueryText)
            {
                _folderDataSource.QueryText = txtQuery.Text;
            }
        }

        /// <summary>
        /// Reads the worksheet list of an .xls template through the Jet OLE DB provider and binds
        /// it to the sheet combo.
        /// </summary>
        private void GetExcel2003Sheets(string excelFile)
        {
            // With no template chosen, nothing is opened and the sheet list is untouched.
            if (string.IsNullOrEmpty(excelFile))
            {
                return;
            }

            OleDbConnection conn = null;

            // Any failure, such as a missing Jet provider or an unreadable file, is caught,
            // reported, and clears the sheet list.
            try
            {
                OleDbConnectionStringBuilder builder = new OleDbConnectionStringBuilder();
                builder.Provider = "Microsoft.Jet.OLEDB.4.0";
                builder.DataSource = excelFile;
                // "Excel 8.0" is the Jet setting for .xls workbooks.
                builder["Extended Properties"] = "Excel 8.0";
                string connstring = builder.ConnectionString;

                conn = new System.Data.OleDb.OleDbConnection(connstring);

                conn.Open();
                // The Tables schema table has a row per table, with its name in TABLE_NAME. Jet
                // reports worksheets there as names such as "Sheet1$".
                _sheets = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
                // Without a schema table the sheet list is left as it was.
                if (_sheets == null)
                {
                    return;
                }
                FillSheetCombo();
            }
            catch (System.Exception ex)
            {
                ClearSheetCombo();
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // Runs on failure too, so the workbook is not left open.
                if (conn != null)
                {
                    conn.Close();
                    conn.Dispose();
                }
            }
        }

        /// <summary>
        /// Reads the worksheet list of an .xlsx template by parsing its package directly, so no OLE
        /// DB provider is involved.
        /// </summary>
        private void GetExcel2007Sheets(string excelFile)
        {
            if (string.IsNullOrEmpty(excelFile))
            {
                return;
            }

            // A malformed package or a sheet without a name attribute ends here, is reported, and
            // the sheet list is cleared.
            try
            {
                // A new table is made on each call, so sheets from an earlier template never
                // linger.
                _sheets = GetTable();

                foreach (SheetInfo sheet in XLGetSheetInfo(excelFile))
                {
                    // Jet lists worksheets with a trailing "$", so the same suffix is added here.
                    // This lets both Excel types share the sheet filter and the stored query
                    // string.
                    _sheets.Rows.Add(sheet.SheetName + "$");
                }

                FillSheetCombo();
            }
            catch (System.Exception ex)
            {
                ClearSheetCombo();
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Uses the same single column as the Jet schema table, so FillSheetCombo handles both
        /// sources alike.
        /// </summary>
        private DataTable GetTable()
        {
            DataTable _table = new DataTable();
            _table.Columns.Add("TABLE_NAME");

            return _table;
        }

        /// <summary>
        /// returns a list of worksheet information for this workbook.
        /// </summary>
        /// <param name="fileName">full path of the XLSX file to be read.</param>
        /// <returns>a generic list of SheetInfo.</returns>
        public List<SheetInfo> XLGetSheetInfo(string fileName)
        {
            // Returns the sheets in the order the workbook lists them, or an empty list when the
            // package has no officeDocument relationship. For a workbook with sheets "Data" and
            // "Totals" it gives ("Data", "worksheet") and ("Totals", "worksheet").
            List<SheetInfo> res = new List<SheetInfo>();

            // Opened read-only and closed when the using block ends.
            using (Package xlPackage = Package.Open(fileName, FileMode.Open, FileAccess.Read))
            {
                // This relationship type, read from the package root, points to the main workbook
                // part that holds the sheets element.
                foreach (PackageRelationship relation in xlPackage.GetRelationshipsByType(
                    @"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument"))
                {
                    // Relationship targets are relative, and resolving them against the package
                    // root gives the part URI.
                    Uri partUri = PackUriHelper.ResolvePartUri(new Uri("/", UriKind.Relative), relation.TargetUri);
                    PackagePart part = xlPackage.GetPart(partUri);
                    XmlDocument xlWorkbook = new XmlDocument();
                    // With no resolver, loading the workbook part fetches nothing from outside the
                    // package.
                    xlWorkbook.XmlResolver = null;

                    xlWorkbook.Load(part.GetStream());

                    XmlNamespaceManager nameSpace = new XmlNamespaceManager(xlWorkbook.NameTable);
                    // XPath needs a prefix for elements in a namespace, so the workbook's root
                    // namespace is bound to "default" for the query below.
                    nameSpace.AddNamespace("default", xlWorkbook.DocumentElement.NamespaceURI);

                    foreach (XmlNode tag in xlWorkbook.SelectNodes("//default:sheets/default:sheet", nameSpace))
                    {
                        string sheetName = string.Empty;
                        // A sheet without a type attribute counts as a worksheet.
                        string type = "worksheet";

                        sheetName = tag.Attributes["name"].Value;

                        var tp = tag.Attributes["type"];
                        if (tp != null)
                        {
                            type = tp.Value;
                        }

                        res.Add(new SheetInfo(sheetName, type));
                    }
                    // Only the first officeDocument relationship is read, since it leads to the
                    // main workbook part.
                    break;
                }
            }

            return res;
        }

        /// <summary>
        /// Fills in the Sheet (Tab) dropdown.
        /// </summary>
        private void FillSheetCombo()
        {
            // The old binding is dropped first, so a failed or empty read never leaves earlier
            // sheets showing.
            ClearSheetCombo();
            var di = new lanleRa.PelroTec.Engine.DataSetHelper();
            // The filter expression keeps only names ending in "$" (or "$'" when quoted). That drops Jet schema rows
            // that are not worksheets, such as named ranges.
            cmbSheet.DataSource = di.SelectGroupByInto("Table", _sheets, "TABLE_NAME", "TABLE_NAME Like '%$' OR TABLE_NAME Like '%$'''", "TABLE_NAME");
            // Value and display are both the sheet name, so SelectedValue is the same "Name$"
            // string that is stored as QueryText.
            cmbSheet.ValueMember = "TABLE_NAME";
            cmbSheet.DisplayMember = "TABLE_NAME";
            // No sheet is preselected; ShowExisting sets the stored one afterwards.
            cmbSheet.SelectedIndex = -1;
        }

        /// <summary>
        /// Only unbinds the combo. QueryText and txtQuery keep their text.
        /// </summary>
        private void ClearSheetCombo()
        {
            cmbSheet.DataSource = null;
            cmbSheet.ValueMember = null;
            cmbSheet.DisplayMember = null;
            cmbSheet.SelectedIndex = -1;
        }

        /// <summary>
        /// Refreshes the sheet list or the query to match the selected file type. An empty template
        /// makes the Excel branches return without changing anything.
        /// </summary>
        private void DisplayQuery()
        {
            if (cmbFileType.SelectedValue.ToString() == FolderDataSource.FileTypes.Excel2003.ToString())
            {
                // The Excel branches only rebuild the sheet list. The query is set when a sheet is
                // chosen, or reselected by ShowExisting.
                GetExcel2003Sheets(_folderDataSource.TemplateFile);
            }
            else if (cmbFileType.SelectedValue.ToString() == FolderDataSource.FileTypes.Excel2007.ToString())
            {
                GetExcel2007Sheets(_folderDataSource.TemplateFile);
            }
            else if (cmbFileType.SelectedValue.ToString() == FolderDataSource.FileTypes.Text.ToString())
            {
                // TextFileName is only set by the template lookup in this session, so an existing
                // text record keeps its stored query.
                if (TextFileName != string.Empty)
                {
                    txtQuery.Text = TextFileName;
                    _folderDataSource.QueryText = txtQuery.Text;
                }
            }
            else if (cmbFileType.SelectedValue.ToString() == FolderDataSource.FileTypes.Xml.ToString())
            {
                // XML sources carry no query string.
                _folderDataSource.QueryText = string.Empty;
                txtQuery.Text = string.Empty;
            }

            txtQuery.Visible = false;
        }

        /// <summary>
        /// Locks the sheet dropdown if they selected text.
        /// </summary>
        private void LockSheets()
        {
            // Only the two Excel types keep the combo usable. Its data is filled separately by
            // DisplayQuery.
            if (cmbFileType.SelectedValue.ToString() == FolderDataSource.FileTypes.Excel2003.ToString()
                || cmbFileType.SelectedValue.ToString() == FolderDataSource.FileTypes.Excel2007.ToString())
            {
                cmbSheet.Enabled = true;
            }
            else
            {
                // Other file types have no sheets, so the list is unbound and disabled.
                cmbSheet.Enabled = false;
                cmbSheet.DataSource = null;
                cmbSheet.ValueMember = null;
                cmbSheet.DisplayMember = null;
                cmbSheet.SelectedIndex = -1;
            }
        }

        private void cmbSheet_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Choosing the sheet already stored changes nothing, so IsDirty stays as it was.
            if (cmbSheet.SelectedValue.ToString() != _folderDataSource.QueryText)
            {
                // Clearing first makes TextChanged fire even if the box already holds this name.
                // That handler marks the data source changed and copies the text into QueryString.
                txtQuery.Text = string.Empty;
                txtQuery.Text = cmbSheet.SelectedValue.ToString();
                txtQuery.Visible = false;
                _folderDataSource.QueryText = txtQuery.Text;
            }
        }

        private void cmbFileType_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // QueryText is not cleared here. It keeps its old value until DisplayQuery or a sheet
            // choice replaces it.
            _folderDataSource.Map.IsDirty = true;
            // The template and sheet list belong to the previous file type, so both are discarded.
            txtTemplateFile.Text = string.Empty;
            _folderDataSource.TemplateFile = string.Empty;
            ClearSheetCombo();
            // For example, choosing the second item gives index 1, which is cast to the FileTypes
            // member whose value is 1.
            _folderDataSource.FileType = (FolderDataSource.FileTypes)Convert.ToInt32(cmbFileType.SelectedIndex);
            // The sheet list is not reloaded here. It fills again when a new template is picked,
            // because the lookup calls DisplayQuery.
            LockSheets();
        }

        /// <summary>
        /// Disposes the designer's component container, if one was created, before the base form
        /// cleans up its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and attaches every handler above, including Load, so none of them run
        /// unless wired here. txtQuery sits over the failure-folder row but is never shown.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFolderDataSource));
            this.lblFileType = new System.Windows.Forms.Label();
            this.cmbFileType = new System.Windows.Forms.ComboBox();
            this.lblTemplateFile = new System.Windows.Forms.Label();
            this.txtTemplateFile = new System.Windows.Forms.TextBox();
            this.btnLookupTempFile = new System.Windows.Forms.Button();
            this.txtSourceFolder = new System.Windows.Forms.TextBox();
            this.txtSuccessFolder = new System.Windows.Forms.TextBox();
            this.txtFailureFolder = new System.Windows.Forms.TextBox();
            this.btnLookupSource = new System.Windows.Forms.Button();
            this.btnLookupSuccess = new System.Windows.Forms.Button();
            this.btnLookupFailure = new System.Windows.Forms.Button();
            this.lblSourceFolder = new System.Windows.Forms.Label();
            this.lblSuccessFolder = new System.Windows.Forms.Label();
            this.lblFailureFolder = new System.Windows.Forms.Label();
            this.cmbSheet = new System.Windows.Forms.ComboBox();
            this.lblSheet = new System.Windows.Forms.Label();
            this.txtQuery = new SyntaxHighlightingTextBox();
            this.SuspendLayout();
            // 
            // lblFileType
            // 
            this.lblFileType.Location = new System.Drawing.Point(3, 7);
            this.lblFileType.Name = "lblFileType";
            this.lblFileType.Size = new System.Drawing.Size(100, 13);
            this.lblFileType.TabIndex = 0;
            this.lblFileType.Text = "File Type";
            // 
            // cmbFileType
            // 
            this.cmbFileType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFileType.FormattingEnabled = true;
            this.cmbFileType.Location = new System.Drawing.Point(128, 4);
            this.cmbFileType.Name = "cmbFileType";
            this.cmbFileType.Size = new System.Drawing.Size(158, 21);
            this.cmbFileType.TabIndex = 1;
            this.cmbFileType.Tag = "";
            this.cmbFileType.SelectionChangeCommitted += new System.EventHandler(this.cmbFileType_SelectionChangeCommitted);
            this.cmbFileType.Leave += new System.EventHandler(this.cmbFileType_Leave);
            // 
            // lblTemplateFile
            // 
            this.lblTemplateFile.Location = new System.Drawing.Point(3, 28);
            this.lblTemplateFile.Name = "lblTemplateFile";
            this.lblTemplateFile.Size = new System.Drawing.Size(100, 13);
            this.lblTemplateFile.TabIndex = 2;
            this.lblTemplateFile.Text = "Template File";
            // 
            // txtTemplateFile
            // 
            this.txtTemplateFile.BackColor = System.Drawing.SystemColors.Window;
            this.txtTemplateFile.Enabled = false;
            this.txtTemplateFile.Location = new System.Drawing.Point(128, 25);
            this.txtTemplateFile.Name = "txtTemplateFile";
            this.txtTemplateFile.Size = new System.Drawing.Size(352, 20);
            this.txtTemplateFile.TabIndex = 3;
            // 
            // btnLookupTempFile
            // 
            this.btnLookupTempFile.BackColor = System.Drawing.Color.Transparent;
            this.btnLookupTempFile.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(150, 150, 150);
            this.btnLookupTempFile.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnLookupTempFile.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnLookupTempFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLookupTempFile.Image = lanleRa.PelroTec.Connectors.Generic.Properties.Resources.Field_Lookup;
            this.btnLookupTempFile.Location = new System.Drawing.Point(478, 25);
            this.btnLookupTempFile.Name = "btnLookupTempFile";
            this.btnLookupTempFile.Size = new System.Drawing.Size(20, 20);
            this.btnLookupTempFile.TabIndex = 2;
            this.btnLookupTempFile.UseVisualStyleBackColor = false;
            this.btnLookupTempFile.Click += new System.EventHandler(this.btnLookupTempFile_Click);
            // 
            // txtSourceFolder
            // 
            this.txtSourceFolder.BackColor = System.Drawing.SystemColors.Window;
            this.txtSourceFolder.Enabled = false;
            this.txtSourceFolder.Location = new System.Drawing.Point(128, 66);
            this.txtSourceFolder.Name = "txtSourceFolder";
            this.txtSourceFolder.Size = new System.Drawing.Size(352, 20);
            this.txtSourceFolder.TabIndex = 7;
            // 
            // txtSuccessFolder
            // 
            this.txtSuccessFolder.BackColor = System.Drawing.SystemColors.Window;
            this.txtSuccessFolder.Enabled = false;
            this.txtSuccessFolder.Location = new System.Drawing.Point(128, 86);
            this.txtSuccessFolder.Name = "txtSuccessFolder";
            this.txtSuccessFolder.Size = new System.Drawing.Size(352, 20);
            this.txtSuccessFolder.TabIndex = 8;
            // 
            // txtFailureFolder
            // 
            this.txtFailureFolder.BackColor = System.Drawing.SystemColors.Window;
            this.txtFailureFolder.Enabled = false;
            this.txtFailureFolder.Location = new System.Drawing.Point(128, 106);
            this.txtFailureFolder.Name = "txtFailureFolder";
            this.txtFailureFolder.Size = new System.Drawing.Size(352, 20);
            this.txtFailureFolder.TabIndex = 9;
            // 
            // btnLookupSource
            // 
            this.btnLookupSource.BackColor = System.Drawing.Color.Transparent;
            this.btnLookupSource.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(150, 150, 150);
            this.btnLookupSource.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnLookupSource.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnLookupSource.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLookupSource.Image = lanleRa.PelroTec.Connectors.Generic.Properties.Resources.Field_Lookup;
            this.btnLookupSource.Location = new System.Drawing.Point(478, 66);
            this.btnLookupSource.Name = "btnLookupSource";
            this.btnLookupSource.Size = new System.Drawing.Size(20, 21);
            this.btnLookupSource.TabIndex = 4;
            this.btnLookupSource.UseVisualStyleBackColor = false;
            this.btnLookupSource.Click += new System.EventHandler(this.btnLookupSource_Click);
            // 
            // btnLookupSuccess
            // 
            this.btnLookupSuccess.BackColor = System.Drawing.Color.Transparent;
            this.btnLookupSuccess.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(150, 150, 150);
            this.btnLookupSuccess.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnLookupSuccess.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnLookupSuccess.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLookupSuccess.Image = lanleRa.PelroTec.Connectors.Generic.Properties.Resources.Field_Lookup;
            this.btnLookupSuccess.Location = new System.Drawing.Point(478, 86);
            this.btnLookupSuccess.Name = "btnLookupSuccess";
            this.btnLookupSuccess.Size = new System.Drawing.Size(20, 21);
            this.btnLookupSuccess.TabIndex = 5;
            this.btnLookupSuccess.UseVisualStyleBackColor = false;
            this.btnLookupSuccess.Click += new System.EventHandler(this.btnLookupSuccess_Click);
            // 
            // btnLookupFailure
            // 
            this.btnLookupFailure.BackColor = System.Drawing.Color.Transparent;
            this.btnLookupFailure.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(150, 150, 150);
            this.btnLookupFailure.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnLookupFailure.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnLookupFailure.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLookupFailure.Image = lanleRa.PelroTec.Connectors.Generic.Properties.Resources.Field_Lookup;
            this.btnLookupFailure.Location = new System.Drawing.Point(478, 106);
            this.btnLookupFailure.Name = "btnLookupFailure";
            this.btnLookupFailure.Size = new System.Drawing.Size(20, 21);
            this.btnLookupFailure.TabIndex = 6;
            this.btnLookupFailure.UseVisualStyleBackColor = false;
            this.btnLookupFailure.Click += new System.EventHandler(this.btnLookupFailure_Click);
            // 
            // lblSourceFolder
            // 
            this.lblSourceFolder.Location = new System.Drawing.Point(3, 69);
            this.lblSourceFolder.Name = "lblSourceFolder";
            this.lblSourceFolder.Size = new System.Drawing.Size(100, 13);
            this.lblSourceFolder.TabIndex = 13;
            this.lblSourceFolder.Text = "Source Folder";
            // 
            // lblSuccessFolder
            // 
            this.lblSuccessFolder.Location = new System.Drawing.Point(3, 90);
            this.lblSuccessFolder.Name = "lblSuccessFolder";
            this.lblSuccessFolder.Size = new System.Drawing.Size(100, 13);
            this.lblSuccessFolder.TabIndex = 14;
            this.lblSuccessFolder.Text = "Success Folder";
            // 
            // lblFailureFolder
            // 
            this.lblFailureFolder.Location = new System.Drawing.Point(3, 110);
            this.lblFailureFolder.Name = "lblFailureFolder";
            this.lblFailureFolder.Size = new System.Drawing.Size(100, 13);
            this.lblFailureFolder.TabIndex = 15;
            this.lblFailureFolder.Text = "Failure Folder";
            // 
            // cmbSheet
            // 
            this.cmbSheet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSheet.FormattingEnabled = true;
            this.cmbSheet.Location = new System.Drawing.Point(128, 45);
            this.cmbSheet.Name = "cmbSheet";
            this.cmbSheet.Size = new System.Drawing.Size(158, 21);
            this.cmbSheet.TabIndex = 3;
            this.cmbSheet.SelectionChangeCommitted += new System.EventHandler(this.cmbSheet_SelectionChangeCommitted);
            // 
            // lblSheet
            // 
            this.lblSheet.Location = new System.Drawing.Point(3, 48);
            this.lblSheet.Name = "lblSheet";
            this.lblSheet.Size = new System.Drawing.Size(100, 13);
            this.lblSheet.TabIndex = 19;
            this.lblSheet.Text = "Excel Sheet";
            // 
            // txtQuery
            // 
            this.txtQuery.Location = new System.Drawing.Point(128, 104);
            this.txtQuery.Name = "txtQuery";
            this.txtQuery.Size = new System.Drawing.Size(299, 20);
            this.txtQuery.TabIndex = 17;
            this.txtQuery.TabStop = false;
            this.txtQuery.Text = "";
            this.txtQuery.Visible = false;
            this.txtQuery.TextChanged += new System.EventHandler(this.txtQuery_TextChanged);
            // 
            // FormFolderDataSource
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(502, 133);
            this.Controls.Add(this.cmbSheet);
            this.Controls.Add(this.btnLookupFailure);
            this.Controls.Add(this.btnLookupSuccess);
            this.Controls.Add(this.btnLookupSource);
            this.Controls.Add(this.txtFailureFolder);
            this.Controls.Add(this.txtSuccessFolder);
            this.Controls.Add(this.txtSourceFolder);
            this.Controls.Add(this.btnLookupTempFile);
            this.Controls.Add(this.txtTemplateFile);
            this.Controls.Add(this.lblTemplateFile);
            this.Controls.Add(this.cmbFileType);
            this.Controls.Add(this.lblFileType);
            this.Controls.Add(this.lblSourceFolder);
            this.Controls.Add(this.lblSuccessFolder);
            this.Controls.Add(this.lblFailureFolder);
            this.Controls.Add(this.lblSheet);
            this.Controls.Add(this.txtQuery);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormFolderDataSource";
            this.Text = "Datasource";
            this.Load += new System.EventHandler(this.FormFolderDataSource_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
