/*
 * Walks the user through building a macro-enabled Excel template and, optionally, a matching
 * import map for one of the registered connectors. The configuration page picks the file, the
 * destination connector and whether header and details sections are included; the connector's own
 * form is then hosted in a panel to choose objects and key fields. Header and details grids turn
 * each DestinationField into a string-typed DataTable row, tree lists let the user reorder the
 * selected rows, and a copy grid links detail fields to header fields. SelectedPageChanging routes
 * pages forward and back and writes the grid choices back into the connector's
 * ExcelTemplateObject. FinishClick builds the map destination, generates the template from fields
 * sorted by Order, and, when a map is requested, wires map-line parameters to columns, adds
 * grouping and blank-row restrictions, saves the map and lists required fields left unmapped.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Entities;
using DevExpress.XtraGrid;

namespace lanleRa.PelroTec.UI
{
    /// <summary>
    /// FormExcelTemplateWizard
    /// </summary>
    public class FormExcelTemplateWizard : PelroTecXtraForm
    {
        /// <summary>
        /// Each constant is used as the DataTable column name and as the grid column's Name and
        /// Caption, so the cell-change handlers can tell columns apart by comparing captions;
        /// renaming one changes all three at once.
        /// </summary>
        private const string COLUMN_ATTRIBUTE = "Technical Name";
        private const string COLUMN_COPYFROMHEADER = "Copy From Header";
        private const string COLUMN_FIELDNAME = "Name";
        private const string COLUMN_ORDER = "Order";
        private const string COLUMN_SELECT = "Select";
        private const string COLUMN_REQUIRED = "Required";
        private const string COLUMN_MAKEREQUIRED = "Make Required";

        /// <summary>
        /// The connector picked on the configuration page; its ExcelTemplateObject holds every
        /// field list, key field and map that the later pages read and write.
        /// </summary>
        private Connector _connector;
        /// <summary>
        /// File path chosen in the open dialog, copied into each new template object when the
        /// destination changes and shown in the summary text.
        /// </summary>
        private string _fileName;
        /// <summary>
        /// Summary text for the completion page; set from the designer value on load, rebuilt when
        /// leaving the configuration page, and extended with map details when the summary page is
        /// shown.
        /// </summary>
        private string _finishText;
        /// <summary>
        /// Connector-supplied form hosted inside panelControl on the main page; it is replaced each
        /// time the configuration page is left going forward.
        /// </summary>
        private Form _form;
        /// <summary>
        /// Records which detail column setting was linked through a header field, keyed by the
        /// "D_"-prefixed technical name, so MapFromDefaultHeader links each detail field at most
        /// once.
        /// </summary>
        private Dictionary<string, ColumnSetting> _mapedFromHeader;
        /// <summary>
        /// Tree node under the cursor at the last accepted drop in the details order list;
        /// AfterDragNode compares its level with the dragged node's.
        /// </summary>
        private TreeListNode _nodeDetails;
        private TreeListNode _nodeHeader;
        /// <summary>
        /// One check editor shared by every check column of both field grids; its checked and
        /// unchecked values are strings because the grid tables store booleans as text.
        /// </summary>
        private RepositoryItemCheckEdit _repositoryItemCheckEdit;
        /// <summary>
        /// Required parameters of the details and header map lines, collected in FinishClick and
        /// then checked against the mapped columns.
        /// </summary>
        private List<DestinationField> _requiredDetailsFields;
        private List<DestinationField> _requiredHeaderFields;
        /// <summary>
        /// Collects names of required fields left unmapped, joined with ", " after the first, and
        /// shown together with _text once at the end of FinishClick.
        /// </summary>
        private StringBuilder _requiredFieldsStringBuilder;
        /// <summary>
        /// Selected rows of the details grid (plus copy-from-header rows) in display order; it
        /// feeds the details order tree and is rebuilt after each reorder.
        /// </summary>
        private DataTable _selectedDetailsDataTable;
        private DataTable _selectedHeaderDataTable;
        /// <summary>
        /// Heading of the required-field warning; an empty value marks that no unmapped field has
        /// been found yet, so the first found field sets it and is appended without a leading
        /// comma.
        /// </summary>
        private string _text;

        /// <summary>
        /// Initializes a new instance of the <see cref="FormExcelTemplateWizard"/> class.
        /// </summary>
        public FormExcelTemplateWizard()
        {
            InitializeComponent();
            _repositoryItemCheckEdit = new RepositoryItemCheckEdit();
            _requiredDetailsFields = new List<DestinationField>();
            _requiredHeaderFields = new List<DestinationField>();
            _requiredFieldsStringBuilder = new StringBuilder();
            _mapedFromHeader = new Dictionary<string, ColumnSetting>();
            _text = string.Empty;
        }

        /// <summary>
        /// Fills the destination radio group and selects its first item; setting SelectedIndex
        /// raises EditValueChanged, which picks the connector and loads its template object before
        /// any page is used.
        /// </summary>
        private void FormExcelTemplateWizard_Load(object sender, EventArgs e)
        {
            try
            {
                PopulateDestinationOptions();
                // With no template-enabled connectors the group stays empty, no connector is
                // chosen and _connector remains null.
                if (radioGroupDestination.Properties.Items.Count > 0)
                    radioGroupDestination.SelectedIndex = 0;
                // Keeps the designer's finish text so later page changes can append to it rather
                // than overwrite it.
                _finishText = completionWizardPage.FinishText;
            }
            catch { }
        }

        #region Control Events

        /// <summary>
        /// Lets the user pick or type the .xlsm path; the result is stored both in _fileName and in
        /// the current template object, since a later destination change creates a new template
        /// object that copies _fileName.
        /// </summary>
        private void buttonEditFileName_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            using (var dialog = new OpenFileDialog())
            {
                dialog.Filter = "Excel Macro Files | *.xlsm";
                // A file that does not exist yet may be chosen, because the wizard creates the
                // template file.
                dialog.CheckFileExists = false;
                dialog.CheckPathExists = true;
                dialog.AutoUpgradeEnabled = false;

                try
                {
                    if (!string.IsNullOrEmpty(buttonEditFileName.Text))
                    {
                        dialog.InitialDirectory = Path.GetDirectoryName(buttonEditFileName.Text);
                    }
                }
                catch { }
                    
                // Only an OK result changes the path; cancelling leaves the previous value and the
                // template object untouched.
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    buttonEditFileName.Text = dialog.FileName;
                    _connector.ExcelTemplateObject.FileName = _fileName = buttonEditFileName.Text;
                }
            }
        }

        /// <summary>
        /// The file name box is read-only, so this fires after a dialog selection and rechecks
        /// whether the configuration page may advance.
        /// </summary>
        private void buttonEditFileName_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                SetButtonsWizardPageConfiguration();
            }
            catch { }
        }

        /// <summary>
        /// Turning map creation off disables and clears the map id and description boxes, which
        /// also clears the rule in SetButtonsWizardPageConfiguration that requires both when a map
        /// is wanted.
        /// </summary>
        private void checkEditCreateMap_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                textEditMapId.Enabled = textEditMapDescription.Enabled = checkEditCreateMap.Checked;
                if (!checkEditCreateMap.Checked)
                {
                    textEditMapId.Text = string.Empty;
                    textEditMapDescription.Text = string.Empty;
                }
                SetButtonsWizardPageConfiguration();
            }
            catch { }
        }

        /// <summary>
        /// Unchecking details empties the template's details object, fields and name, so the
        /// main-page timer and Finish see no detail fields; checking it again leaves them for the
        /// connector form to refill.
        /// </summary>
        private void checkEditIncludeDetails_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (!checkEditIncludeDetails.Checked)
                {
                    // _connector is null until a destination has been selected, so the guard lets
                    // the check box change before any connector exists.
                    if (_connector != null && _connector.ExcelTemplateObject != null)
                    {
                        _connector.ExcelTemplateObject.DetailsObject = new DestinationObject();
                        _connector.ExcelTemplateObject.DetailsFields = new List<DestinationField>();
                        _connector.ExcelTemplateObject.DetailsObjectName = string.Empty;
                    }
                }
                SetButtonsWizardPageConfiguration();
            }
            catch { }
        }

        /// <summary>
        /// Same reset as for details, applied to the header object, header fields and header name.
        /// </summary>
        private void checkEditIncludeHeader_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (!checkEditIncludeHeader.Checked)
                {
                    if (_connector != null && _connector.ExcelTemplateObject != null)
                    {
                        _connector.ExcelTemplateObject.HeaderObject = new DestinationObject();
                        _connector.ExcelTemplateObject.HeaderFields = new List<DestinationField>();
                        _connector.ExcelTemplateObject.HeaderObjectName = string.Empty;
                    }
                }
                SetButtonsWizardPageConfiguration();
            }
            catch { }
        }

        /// <summary>
        /// Destinations the base_ default lines finalised.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PelroTec.Engine.DefaultLinesFinalisedEventArgs"/> instance containing the event data.</param>
        private void destinationBase_DefaultLinesFinalised(object sender, DefaultLinesFinalisedEventArgs e)
        {
            try
            {
                // Lines are collected first and removed in a second pass because removing items
                // from Map.Lines while enumerating it would throw.
                var removedLines = new List<MapLine>();
                var removedLinesWithMappings = new List<MapLine>();

                // loop once to find lines to remove
                foreach (MapLine line in _connector.ExcelTemplateObject.Map.Lines)
                {
                    // Lines kept in the new default set get their description refreshed from the
                    // matching technical name; First throws when no line matches, and the catch
                    // below then abandons the rest of the reconciliation.
                    if (!e.Lines.Contains(line))
                    {
                        removedLines.Add(line);
                    }
                    else
                    {
                        line.Description = e.Lines.Where(c => c.TechnicalName == line.TechnicalName).First().Description;
                    }
                }

                // Removed lines that already had mappings are remembered so the user can be told
                // which mapped lines were dropped.
                foreach (MapLine lineToRemove in removedLines)
                {
                    _connector.ExcelTemplateObject.Map.Lines.Remove(lineToRemove);

                    if (lineToRemove.Mapped)
                        removedLinesWithMappings.Add(lineToRemove);
                }

                // loop second time to add any lines
                foreach (MapLine line in e.Lines)
                {
                    if ((!_connector.ExcelTemplateObject.Map.Lines.Contains(line) &&
                         _connector.ExcelTemplateObject.HeaderObject != null &&
                         line.TechnicalName == _connector.ExcelTemplateObject.HeaderObject.UniqueTechnicalName)
                        ||
                        (_connector.ExcelTemplateObject.DetailsObject != null &&
                         line.TechnicalName == _connector.ExcelTemplateObject.DetailsObject.UniqueTechnicalName))
                    {
                        _connector.ExcelTemplateObject.Map.Lines.Add(line);
                    }
                }

                // Builds a numbered list of the dropped mapped lines, e.g. two lines "Lines A" and
                // "Lines B" become a new line, "1. Lines A", a new line, "2. Lines B", and shows
                // it with message 194 as a warning.
                if (removedLinesWithMappings.Count > 0)
                {
                    int count = 1;
                    string removedLineList = string.Empty;

                    foreach (MapLine mapLine in removedLinesWithMappings)
                    {
                        removedLineList += Environment.NewLine + count + ". " + mapLine.Description;
                        count++;
                    }

                    MessageHelper.Show(194, MessageBoxButtons.OK, MessageBoxIcon.Warning, true, "", Environment.NewLine + removedLineList);
                }
            }
            catch { }
        }

        /// <summary>
        /// Gridviews the details_ cell value changing.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs"/> instance containing the event data.</param>
        private void gridViewDetails_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                // Select and Copy From Header are mutually exclusive per row: checking one clears
                // the other in the same row, and checking either allows Next at once.
                if (e.Column.Caption == COLUMN_SELECT)
                {
                    if (e.Value.ToString() == "True")
                    {
                        // The Copy From Header column exists only when a map is created with both
                        // header and details, so the other column is cleared only when it is
                        // present.
                        if (gridViewDetails.Columns.ColumnByName(COLUMN_COPYFROMHEADER) != null)
                            ((DataRowView)gridViewDetails.GetRow(e.RowHandle))[COLUMN_COPYFROMHEADER] = false;

                        ((DataTable)gridControlDetailsColumns.DataSource).AcceptChanges();
                        wizardPageDetails.AllowNext = true;
                    }
                    else
                    {
                        // CellValueChanging fires before the edit is posted, so the unchecked
                        // value is written and committed first; otherwise SetNextButton would
                        // still count the row as selected.
                        gridViewDetails.SetFocusedRowCellValue(e.Column, e.Value);
                        ((DataTable)gridControlDetailsColumns.DataSource).AcceptChanges();
                        wizardPageDetails.AllowNext = SetNextButton((DataTable)gridControlDetailsColumns.DataSource);
                    }
                }

                // Mirror of the Select case: checking Copy From Header clears Select in the row,
                // and unchecking rechecks whether any row remains selected or copied.
                if (e.Column.Caption == COLUMN_COPYFROMHEADER)
                {
                    if (e.Value.ToString() == "True")
                    {
                        if (gridViewDetails.Columns.ColumnByName(COLUMN_SELECT) != null)
                            ((DataRowView)gridViewDetails.GetRow(e.RowHandle))[COLUMN_SELECT] = false;

                        ((DataTable)gridControlDetailsColumns.DataSource).AcceptChanges();
                        wizardPageDetails.AllowNext = true;
                    }
                    else
                    {
                        gridViewDetails.SetFocusedRowCellValue(e.Column, e.Value);
                        ((DataTable)gridControlDetailsColumns.DataSource).AcceptChanges();
                        wizardPageDetails.AllowNext = SetNextButton((DataTable)gridControlDetailsColumns.DataSource);
                    }
                }

                // Make Required changes are posted and committed at once so SetDetailsValues reads
                // the new value without a pending edit.
                if (e.Column.Caption == COLUMN_MAKEREQUIRED)
                {
                    gridViewDetails.SetFocusedRowCellValue(e.Column, e.Value);
                    ((DataTable)gridControlDetailsColumns.DataSource).AcceptChanges();
                }
            }
            catch { }
        }

        /// <summary>
        /// Gridviews the details_ custom draw cell.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs"/> instance containing the event data.</param>
        private void gridViewDetails_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            // Paints the Name and Technical Name cells red for rows whose hidden Required column
            // holds "True", the string form stored by PopulateGrid.
            if (e.Column == gridViewDetails.Columns[COLUMN_FIELDNAME] || e.Column == gridViewDetails.Columns[COLUMN_ATTRIBUTE])
            {
                if (gridViewDetails.GetRowCellValue(e.RowHandle, COLUMN_REQUIRED).ToString() == "True")
                {
                    e.Appearance.ForeColor = Color.Red;
                }
            }
        }

        /// <summary>
        /// Gridviews the header_ cell value changing.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs"/> instance containing the event data.</param>
        private void gridViewHeader_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                // The header grid has no copy column in use, so only Select drives Next: checking
                // allows it at once, unchecking posts the value and recounts selected rows.
                if (e.Column.Caption == COLUMN_SELECT)
                {
                    if (e.Value.ToString() == "True")
                        wizardPageHeader.AllowNext = true;
                    else
                    {
                        gridViewHeader.SetFocusedRowCellValue(e.Column, e.Value);
                        ((DataTable)gridControlHeaderColumns.DataSource).AcceptChanges();
                        wizardPageHeader.AllowNext = SetNextButton((DataTable)gridControlHeaderColumns.DataSource);
                    }
                }
                // As in the details grid, Make Required is posted and committed immediately.
                if (e.Column.Caption == COLUMN_MAKEREQUIRED)
                {
                    gridViewHeader.SetFocusedRowCellValue(e.Column, e.Value);
                    ((DataTable)gridControlHeaderColumns.DataSource).AcceptChanges();
                }
            }
            catch { }
        }

        /// <summary>
        /// Gridviews the header_ custom draw cell.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs"/> instance containing the event data.</param>
        private void gridViewHeader_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            // Same red marking as the details grid, for required header fields.
            if (e.Column == gridViewHeader.Columns[COLUMN_FIELDNAME] || e.Column == gridViewHeader.Columns[COLUMN_ATTRIBUTE])
            {
                if (gridViewHeader.GetRowCellValue(e.RowHandle, COLUMN_REQUIRED).ToString() == "True")
                {
                    e.Appearance.ForeColor = Color.Red;
                }
            }
        }

        /// <summary>
        /// Radios the group destination_ edit value changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void radioGroupDestination_EditValueChanged(object sender, EventArgs e)
        {
            // Each radio item's value is the connector's type name (see
            // PopulateDestinationOptions), so the registered connector whose type string contains
            // it becomes the current connector.
            try
            {
                foreach (var connector in SessionFactory.GetConnectors().RegisteredConnectors)
                {
                    if (connector.GetType().ToString().Contains(radioGroupDestination.EditValue.ToString()))
                    {
                        _connector = connector;
                        // A fresh template object is requested from the connector and given the
                        // file name already chosen, so switching destinations never carries field
                        // choices across connectors.
                        _connector.ExcelTemplateObject = _connector.GetTemplate();
                        _connector.ExcelTemplateObject.FileName = _fileName;
                        // Clearing the three grid sources makes the header and details pages
                        // rebuild their tables from the new connector's fields.
                        gridControlHeaderColumns.DataSource = null;
                        gridControlDetailsColumns.DataSource = null;
                        gridControlCopyFromHeader.DataSource = null;
                        break;
                    }
                }
                // Any connector form hosted from an earlier destination is closed and removed; the
                // header option is reset and shown only when the new connector offers it.
                ClearPanelForms();
                checkEditIncludeHeader.Checked = false;
                checkEditIncludeHeader.Visible = _connector.IncludeTemplateHeaderOption();
            }
            catch { }
        }

        /// <summary>
        /// Handles the CloseUp event of the repositoryItemComboBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.XtraEditors.Controls.CloseUpEventArgs"/> instance containing the event data.</param>
        private void repositoryItemComboBox_CloseUp(object sender, DevExpress.XtraEditors.Controls.CloseUpEventArgs e)
        {
            // Closing the header combo commits the pick so the Next check sees it; every detail
            // row needs a header field before the copy page may advance.
            try
            {
                ((DataTable)gridControlCopyFromHeader.DataSource).AcceptChanges();
                SetCopyFromHeaderPageNexButton();
            }
            catch { }
        }

        /// <summary>
        /// Gridviews the copy from header_ cell value changing.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs"/> instance containing the event data.</param>
        private void gridViewCopyFromHeader_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            // Posts the edited value before checking, because CellValueChanging fires before the
            // grid stores the new value.
            gridViewCopyFromHeader.SetFocusedRowCellValue(e.Column, e.Value);
            ((DataTable)gridControlCopyFromHeader.DataSource).AcceptChanges();
            SetCopyFromHeaderPageNexButton();
        }

        /// <summary>
        /// Texts the edit map id_ edit value changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void textEditMapId_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                SetButtonsWizardPageConfiguration();
            }
            catch { }
        }

        /// <summary>
        /// Texts the edit map description_ edit value changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void textEditMapDescription_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                SetButtonsWizardPageConfiguration();
            }
            catch { }
        }

        /// <summary>
        /// Texts the edit map id_ key press.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyPressEventArgs"/> instance containing the event data.</param>
        private void textEditMapId_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Filters keystrokes for the map id: symbols, spaces and apostrophes are blocked, and
            // so is punctuation other than underscore; e.g. "-" and "." are dropped while "A", "7"
            // and "_" pass, and control keys such as Backspace are neither symbol nor punctuation
            // and still work.
            if (char.IsSymbol(e.KeyChar) || e.KeyChar == ' ' || e.KeyChar == '\'')
            {
                e.Handled = true;
            }
            else
            {
                if (char.IsPunctuation(e.KeyChar) && e.KeyChar != '_')
                    e.Handled = true;
            }
        }

        /// <summary>
        /// Texts the edit map id_ leave.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void textEditMapId_Leave(object sender, EventArgs e)
        {
            // The id is stored upper-case, so the lookup below and the saved map use the same
            // form.
            textEditMapId.Text = textEditMapId.Text.ToUpper();

            const string SELECT_STATEMENT = "Select * From [Map] Where [MapId]='{0}'";
            string mapId = textEditMapId.Text;

            if (textEditMapId.Text != string.Empty)
            {
                // Single quotes are doubled before the id is placed into the SQL text, e.g. O'K
                // becomes O''K inside the quoted literal.
                string sql = string.Format(SELECT_STATEMENT, mapId.Replace("'", "''"));
                IList result = EntityBase.ReturnSQLResults(sql);

                // An existing map with this id shows message 211 and returns focus to the box;
                // AllowNext on the configuration page is not changed here.
                if (result != null && result.Count > 0)
                {
                    MessageHelper.Show(211, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    textEditMapId.Focus();

                    return;
                }
            }
        }

        #endregion


        #region Wizard events

        /// <summary>
        /// Polls every tick while the main page is shown, because the hosted connector form fills
        /// the template's field lists and key fields without notifying this form; Next is allowed
        /// only when each included section has at least one field and, when a map is wanted,
        /// KeyFields is not empty.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            // With neither section included none of the branches runs, so AllowNext keeps the
            // false value set when the page was entered.
            if (checkEditIncludeHeader.Checked && checkEditIncludeDetails.Checked)
            {
                if (_connector.ExcelTemplateObject.HeaderFields.Count > 0 && _connector.ExcelTemplateObject.DetailsFields.Count > 0)
                {
                    // The condition reads as: key fields are required only when a map is being
                    // created; without a map, any non-empty field list is enough.
                    if ((checkEditCreateMap.Checked && _connector.ExcelTemplateObject.KeyFields != string.Empty) || !checkEditCreateMap.Checked)
                    {
                        wizardPageMain.AllowNext = true;
                    }
                    else
                    {
                        wizardPageMain.AllowNext = false;
                    }
                }
                else
                {
                    wizardPageMain.AllowNext = false;
                }
            }
            else if (checkEditIncludeHeader.Checked)
            {
                if (_connector.ExcelTemplateObject.HeaderFields.Count > 0)
                {
                    if ((checkEditCreateMap.Checked && _connector.ExcelTemplateObject.KeyFields != string.Empty) || !checkEditCreateMap.Checked)
                    {
                        wizardPageMain.AllowNext = true;
                    }
                    else
                    {
                        wizardPageMain.AllowNext = false;
                    }
                }
                else
                {
                    wizardPageMain.AllowNext = false;
                }
            }
            else if (checkEditIncludeDetails.Checked)
            {
                if (_connector.ExcelTemplateObject.DetailsFields.Count > 0)
                {
                    if ((checkEditCreateMap.Checked && _connector.ExcelTemplateObject.KeyFields != string.Empty) || !checkEditCreateMap.Checked)
                    {
                        wizardPageMain.AllowNext = true;
                    }
                    else
                    {
                        wizardPageMain.AllowNext = false;
                    }
                }
                else
                {
                    wizardPageMain.AllowNext = false;
                }
            }
        }

        /// <summary>
        /// Treelists the details_ after drag node.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DevExpress.XtraTreeList.NodeEventArgs"/> instance containing the event data.</param>
        private void treeListDetails_AfterDragNode(object sender, NodeEventArgs e)
        {
            try
            {
                // A drop onto a node of a different level is undone by rebuilding the tree from
                // the saved table, since only a flat reorder is supported.
                if (_nodeDetails != null && _nodeDetails.Level != e.Node.Level)
                {
                    PopulateTreeNodes(_selectedDetailsDataTable, treeListDetails);
                }
                else
                {
                    // Renumbers the nodes in their new on-screen order starting at 1, e.g. after
                    // dragging C above A and B the orders become C=1, A=2, B=3.
                    int order = 1;
                    var dataTable = _selectedDetailsDataTable.Copy();
                    dataTable.Rows.Clear();

                    // Each node's Tag row gets the new order and is copied into a fresh table with
                    // the same schema, so the saved table ends up in display order.
                    foreach (TreeListNode node in treeListDetails.Nodes)
                    {
                        DataRow dataRow = (DataRow)node.Tag;
                        dataRow[COLUMN_ORDER] = order;
                        dataTable.Rows.Add(dataRow.ItemArray);

                        // The grid row with the same Name gets the same order, so SetDetailsValues
                        // later writes the reordered position into the destination field.
                        var rows = ((DataTable)gridControlDetailsColumns.DataSource).Select(string.Format("{0}='{1}'", COLUMN_FIELDNAME, dataRow[COLUMN_FIELDNAME]));
                        if (rows.Length != 0)
                        {
                            rows[0][COLUMN_ORDER] = order;
                        }

                        order++;
                    }
                    ((DataTable)gridControlDetailsColumns.DataSource).DefaultView.Sort = COLUMN_ORDER;
                    // Replaces the saved selection so that a later rebuild (for example after a
                    // rejected drop) shows the new order.
                    _selectedDetailsDataTable = dataTable.Copy();
                }

            }
            catch { }
        }

        /// <summary>
        /// Treelists the details_ drag drop.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DragEventArgs"/> instance containing the event data.</param>
        private void treeListDetails_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                // Converts the screen drop point to tree coordinates to find the target node;
                // dropping on empty space leaves the default effect and records nothing.
                TreeListHitInfo info = treeListDetails.CalcHitInfo(treeListDetails.PointToClient(new System.Drawing.Point(e.X, e.Y)));
                if (info.Node == null) return;
                // A drop onto a node at a different level from the dragged (focused) node is
                // refused, keeping the list flat.
                if (info.Node.Level != treeListDetails.FocusedNode.Level)
                {
                    e.Effect = DragDropEffects.None;
                    return;
                }
                e.Effect = DragDropEffects.Move;
                // The accepted target is kept for AfterDragNode, which runs after the move.
                _nodeDetails = info.Node;
            }
            catch { }
        }

        /// <summary>
        /// Treelists the header_ after drag node.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DevExpress.XtraTreeList.NodeEventArgs"/> instance containing the event data.</param>
        private void treeListHeader_AfterDragNode(object sender, NodeEventArgs e)
        {
            try
            {
                // Header counterpart of the details drag logic: a different-level target rebuilds
                // the tree, otherwise nodes are renumbered 1..n.
                if (_nodeHeader != null && _nodeHeader.Level != e.Node.Level)
                {
                    PopulateTreeNodes(_selectedHeaderDataTable, treeListHeader);
                }
                else
                {
                    int order = 1;
                    var dataTable = _selectedHeaderDataTable.Copy();
                    dataTable.Rows.Clear();

                    foreach (TreeListNode node in treeListHeader.Nodes)
                    {
                        DataRow dataRow = (DataRow)node.Tag;
                        dataRow[COLUMN_ORDER] = order;
                        dataTable.Rows.Add(dataRow.ItemArray);

                        // Mirrors each new order into the header grid row with the same Name,
                        // which SetHeaderValues reads on the way to the summary page.
                        var rows = ((DataTable)gridControlHeaderColumns.DataSource).Select(string.Format("{0}='{1}'", COLUMN_FIELDNAME, dataRow[COLUMN_FIELDNAME]));
                        if (rows.Length != 0)
                        {
                            rows[0][COLUMN_ORDER] = order;
                        }

                        order++;
                    }
                    ((DataTable)gridControlHeaderColumns.DataSource).DefaultView.Sort = COLUMN_ORDER;
                    _selectedHeaderDataTable = dataTable.Copy();
                }
            }
            catch { }
        }

        /// <summary>
        /// Treelists the header_ drag drop.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DragEventArgs"/> instance containing the event data.</param>
        private void treeListHeader_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                TreeListHitInfo info = treeListHeader.CalcHitInfo(treeListHeader.PointToClient(new System.Drawing.Point(e.X, e.Y)));
                if (info.Node == null) return;
                if (info.Node.Level != treeListHeader.FocusedNode.Level)
                {
                    e.Effect = DragDropEffects.None;
                    return;
                }
                e.Effect = DragDropEffects.Move;
                _nodeHeader = info.Node;
            }
            catch { }
        }

        /// <summary>
        /// Wizards the control_ cancel click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
        private void wizardControl_CancelClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Exiting asks for confirmation; anything but Yes keeps the wizard open on the current
            // page.
            DialogResult result = MessageHelper.Show("Are you sure you want to exit the wizard?", MessageBoxButtons.YesNo,
                                     MessageBoxIcon.Question);

            if (result != DialogResult.Yes) return;

            Close();
        }

        /// <summary>
        /// Wizards the control_ finish click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
        private void wizardControl_FinishClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // The wait cursor is restored in the finally block even when generation or map
                // creation throws.
                Cursor = Cursors.WaitCursor;
                // The check box states are copied into the template object here because CreateMap
                // reads IncludeHeader from the template object.
                _connector.ExcelTemplateObject.IncludeDetails = checkEditIncludeDetails.Checked;
                _connector.ExcelTemplateObject.IncludeHeader = checkEditIncludeHeader.Checked;

                // A file name typed or left from the dialog is used only if the template object
                // has none yet.
                if (string.IsNullOrEmpty(_connector.ExcelTemplateObject.FileName))
                    _connector.ExcelTemplateObject.FileName = buttonEditFileName.Text;

                // The map and its destination must exist before generation, because the map lines
                // are read below and CreateMap fills the same map.
                SetMapDestination();

                // Make sure that fields are in correct order, it tends to break if order is slightly off
                var detailFields = _connector.ExcelTemplateObject.DetailsFields.OrderBy(o => o.Order).ToList();
                // Both lists are sorted by the Order values written by SetHeaderValues and
                // SetDetailsValues, so the template's columns follow the order chosen in the tree
                // lists.
                var headerFields = _connector.ExcelTemplateObject.HeaderFields.OrderBy(o => o.Order).ToList();
                // When generation reports failure nothing else happens and the wizard stays open.
                if (_connector.ExcelTemplateObject.GenerateTemplate(headerFields, detailFields))
                {
                    if (checkEditCreateMap.Checked)
                    {
                        TemplateConnector genericConnector = null;

                        // The first registered TemplateConnector supplies the data source that
                        // reads the generated workbook.
                        foreach (var connector in SessionFactory.GetConnectors().RegisteredConnectors)
                        {
                            if (connector is TemplateConnector)
                            {
                                genericConnector = connector as TemplateConnector;
                                break;
                            }
                        }

                        if (genericConnector == null)
                        {
                            MessageHelper.Show("Generic Connector does not exist.", MessageBoxButtons.OK,
                                               MessageBoxIcon.Warning);
                            return;
                        }
                        // ReSharper disable once PossibleNullReferenceException

                        MapLine header_maplines = new MapLine();
                        MapLine detail_maplines = new MapLine();
                        // Picks out the header and details map lines by their unique technical
                        // names and collects each line's required parameters before CreateMap
                        // wires columns to parameters.
                        foreach (var maplines in _connector.ExcelTemplateObject.Map.Lines)
                        {
                            if (_connector.ExcelTemplateObject.DetailsObject != null && maplines.TechnicalName == _connector.ExcelTemplateObject.DetailsObject.UniqueTechnicalName)
                            {
                                detail_maplines = maplines;
                                _requiredDetailsFields = GetRequierdFields(maplines);
                            }

                            if (_connector.ExcelTemplateObject.HeaderObject != null && maplines.TechnicalName == _connector.ExcelTemplateObject.HeaderObject.UniqueTechnicalName)
                            {
                                header_maplines = maplines;
                                _requiredHeaderFields = GetRequierdFields(maplines);
                            }
                        }
                        // CreateMap closes the form when saving succeeds; the required-field
                        // warning below is still shown afterwards.
                        if (CreateMap(genericConnector))
                        {
                            foreach (DestinationField requiredField in _requiredDetailsFields)
                            {
                                // A required detail field is reported when no parameter with its
                                // name has a column setting, and only when the connector supplies
                                // a non-empty required-field message, which then becomes the
                                // warning heading.
                                if (
                                    !detail_maplines.Parameters.Where(
                                        mapLineParameter => mapLineParameter.Name == requiredField.NiceName).Any(
                                            mapLineParameter => mapLineParameter.ColumnSetting != null) && !string.IsNullOrEmpty(_connector.TemplateRequiredFieldMessage()))
                                {
                                    // The first unmapped field sets the heading and is appended
                                    // bare; later ones are appended as ", Name", e.g. "A, B, C".
                                    if (_text == string.Empty)
                                    {
                                        _text = _connector.TemplateRequiredFieldMessage();
                                        _requiredFieldsStringBuilder.Append(requiredField.NiceName);
                                    }
                                    else
                                        _requiredFieldsStringBuilder.Append(string.Format(", {0}", requiredField.NiceName));
                                }
                            }

                            // For each required header field, header template fields are matched
                            // by technical name with "H_" removed, e.g. "H_ABC" matches required
                            // field "ABC".
                            foreach (DestinationField requiredField in _requiredHeaderFields)
                            {
                                bool hasError = false;
                                foreach (var headerField in _connector.ExcelTemplateObject.HeaderFields)
                                {
                                    if (headerField.TechnicalName.Replace("H_", "") == requiredField.TechnicalName)
                                    {
                                        // The flag is set when the matching header field has a
                                        // column setting on the header line, so only fields
                                        // without one are listed in the warning.
                                        if (FindColumnSettingByName(requiredField.TechnicalName, header_maplines) != null)
                                        {
                                            hasError = true;
                                            break;
                                        }
                                    }
                                }
                                if (!hasError)
                                {
                                    if (_text == string.Empty)
                                    {
                                        _text = "Following required fields needs to be added to the map before running:\r\n";
                                        _requiredFieldsStringBuilder.Append(requiredField.NiceName);
                                    }
                                    else
                                        _requiredFieldsStringBuilder.Append(string.Format(", {0}", requiredField.NiceName));
                                }
                            }

                            // One warning lists every collected field; with none collected nothing
                            // is shown.
                            if (_requiredFieldsStringBuilder.Length > 0)
                                MessageHelper.Show(_text + _requiredFieldsStringBuilder, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    else
                        Close();
                }
            }
            catch (Exception ex)
            {
                MessageHelper.Show(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Restores the normal cursor whether Finish succeeded, failed or threw.
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Wizards the control_ selected page changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DevExpress.XtraWizard.WizardPageChangedEventArgs"/> instance containing the event data.</param>
        private void wizardControl_SelectedPageChanged(object sender, DevExpress.XtraWizard.WizardPageChangedEventArgs e)
        {
            // Re-entering the configuration page rechecks its Next rule, since values may have
            // changed while on other pages.
            if (e.Page == wizardPageConfiguration)
            {
                SetButtonsWizardPageConfiguration();
            }

            // Next starts disabled on the main page and the timer enables it once the connector
            // form has filled in enough; leaving the page stops the polling.
            if (e.Page == wizardPageMain)
            {
                wizardPageMain.AllowNext = false;
                timer.Start();
            }
            else timer.Stop();

            // The copy page's Next depends on every detail row having a header field, so it is
            // rechecked on arrival.
            if (e.Page == wizardPageCopyHeader)
            {
                SetCopyFromHeaderPageNexButton();
            }

            // The summary always starts from _finishText, so going back and forward again does not
            // duplicate the map lines appended below.
            if (e.Page == completionWizardPage)
            {
                var sB = new StringBuilder();
                if (e.Page == wizardPageHeader)
                {
                    (gridControlHeaderColumns.FocusedView as ColumnView)?.CloseEditor();
                }
                // With a map requested, the summary adds the map id and description on their own
                // lines.
                if (checkEditCreateMap.Checked)
                {
                    sB.Append("\r\n");
                    sB.Append("You are about to create a Map with following details:\r\n");
                    sB.Append("MapId: ");
                    sB.Append(textEditMapId.Text + "\r\n");
                    sB.Append(textEditMapDescription.Text + "\r\n");
                }
                completionWizardPage.FinishText = _finishText + sB.ToString();
            }
        }

        /// <summary>
        /// Wizards the control_ selected page changing.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.XtraWizard.WizardPageChangingEventArgs"/> instance containing the event data.</param>
        private void wizardControl_SelectedPageChanging(object sender, DevExpress.XtraWizard.WizardPageChangingEventArgs e)
        {
            // Pages are chosen explicitly in both directions by setting e.Page, so the wizard
            // skips header, details or copy pages that do not apply; e.g. details only without a
            // map runs welcome, configuration, main, details, details order, summary.
            if (e.Direction == DevExpress.XtraWizard.Direction.Forward)
            {
                // Routing is keyed on the page being left, by its designer Name string.
                switch (e.PrevPage.Name)
                {
                    case "welcomeWizardPage":
                        break;
                    case "wizardPageConfiguration":
                        // Leaving configuration asks the connector for its form for the chosen
                        // options and hosts it as a child control inside panelControl on the main
                        // page.
                        if (_connector != null)
                        {
                            _form = _connector.GetTemplateForm(checkEditIncludeHeader.Checked, checkEditIncludeDetails.Checked, checkEditCreateMap.Checked);
                            if (_form != null)
                            {
                                // A form must be non-top-level before it can be added to another
                                // control's Controls collection.
                                _form.TopLevel = false;
                                if (!panelControl.Controls.Contains(_form))
                                    panelControl.Controls.Add(_form);
                                _form.Size = panelControl.Size;

                                // The summary text is rebuilt from scratch here with the file
                                // name, so a changed path or connector replaces the earlier text.
                                _finishText = "You are about to create an Excel Template with following details:\r\n";
                                _finishText = string.Format("{0}File Name: {1}\r\n", _finishText, _fileName);
                                _finishText = string.Format("{0}\r\n", _finishText);

                                // The page titles use the connector name with one fixed word
                                // swapped for another and "Connector" removed, the same display
                                // text used for the radio items.
                                string objectName = _connector.Name.Replace("PelroTec", "Microsoft").Replace("Connector", "");
                                wizardPageMain.Text = objectName;
                                wizardPageHeader.Text = objectName;
                                wizardPageHeaderOrder.Text = objectName;
                                wizardPageDetails.Text = objectName;
                                wizardPageDetailsOrder.Text = objectName;
                                wizardPageCopyHeader.Text = objectName;

                                // The lowercased connector type name picks the wording: the first
                                // match switches the main page and object labels to node terms,
                                // the second to entity terms, and each adds a destination line to
                                // the summary.
                                if (_connector.GetType().ToString().ToLower().Contains("gp"))
                                {
                                    wizardPageMain.DescriptionText = "Select Group, Node Type and Node";
                                    labelControlHeader.Text = "Node";
                                    labelControlDetails.Text = "Node";

                                    _finishText = string.Format("{0}Destination : Microsoft Dynamics GP\r\n", _finishText);
                                }
                                else if (_connector.GetType().ToString().ToLower().Contains("crm2011"))
                                {
                                    wizardPageMain.DescriptionText = "Select Entity and key fields";
                                    labelControlHeader.Text = "Entity";
                                    labelControlDetails.Text = "Entity";

                                    _finishText = string.Format("{0}Destination : Microsoft Dynamics CRM 2011\r\n", _finishText);
                                }

                                _form.Show();
                            }
                        }
                        break;
                    case "wizardPageMain":
                        // Leaving the main page goes to the header page when a header is included,
                        // otherwise straight to details.
                        if (checkEditIncludeHeader.Checked)
                        {
                            e.Page = wizardPageHeader;

                            // If the connector form chose a different header object than the grid
                            // shows, both dependent grids are cleared so they are rebuilt for the
                            // new object.
                            if (textEditHeaderObject.Text != _connector.ExcelTemplateObject.HeaderObject.NiceName)
                            {
                                textEditHeaderObject.Text = _connector.ExcelTemplateObject.HeaderObject.NiceName;
                                gridControlHeaderColumns.DataSource = null;
                                gridControlCopyFromHeader.DataSource = null;
                            }
                            // Columns are rebuilt on every visit, while the data table is only
                            // recreated when it was cleared, which keeps the user's earlier ticks
                            // for the same object.
                            SetGridColumns(gridViewHeader, false);

                            if (gridControlHeaderColumns.DataSource == null)
                                gridControlHeaderColumns.DataSource = PopulateGrid(_connector.ExcelTemplateObject.HeaderFields);

                            // Next is enabled only when at least one row is already selected, then
                            // rows whose technical name is a key field are ticked.
                            wizardPageHeader.AllowNext = SetNextButton((DataTable)gridControlHeaderColumns.DataSource);
                            PreSelectKeyFields((DataTable)gridControlHeaderColumns.DataSource);
                        }
                        else
                        {
                            e.Page = wizardPageDetails;

                            if (textEditDetailsObject.Text != _connector.ExcelTemplateObject.DetailsObject.NiceName)
                            {
                                textEditDetailsObject.Text = _connector.ExcelTemplateObject.DetailsObject.NiceName;
                                gridControlDetailsColumns.DataSource = null;
                                gridControlCopyFromHeader.DataSource = null;
                            }
                            SetGridColumns(gridViewDetails, true);

                            if (gridControlDetailsColumns.DataSource == null)
                                gridControlDetailsColumns.DataSource = PopulateGrid(_connector.ExcelTemplateObject.DetailsFields);

                            PreSelectKeyFields((DataTable)gridControlDetailsColumns.DataSource);
                            wizardPageDetails.AllowNext = SetNextButton((DataTable)gridControlDetailsColumns.DataSource);
                        }
                        break;
                    case "wizardPageHeader":
                        // Leaving the header grid keeps only its selected rows and shows them in
                        // the header order tree; with nothing selected the tree is left as it was.
                        _selectedHeaderDataTable = SetSelectedColumns((DataTable)gridControlHeaderColumns.DataSource);
                        e.Page = wizardPageHeaderOrder;

                        if (_selectedHeaderDataTable != null)
                            PopulateTreeNodes(_selectedHeaderDataTable, treeListHeader);
                        break;
                    case "wizardPageHeaderOrder":
                        // After ordering the header, details are shown next if included, using the
                        // same rebuild-if-changed logic as from the main page; otherwise header
                        // choices are written back and the summary is next.
                        if (checkEditIncludeDetails.Checked)
                        {
                            e.Page = wizardPageDetails;

                            if (textEditDetailsObject.Text != _connector.ExcelTemplateObject.DetailsObject.NiceName)
                            {
                                textEditDetailsObject.Text = _connector.ExcelTemplateObject.DetailsObject.NiceName;
                                gridControlDetailsColumns.DataSource = null;
                                gridControlCopyFromHeader.DataSource = null;
                            }
                            SetGridColumns(gridViewDetails, true);

                            if (gridControlDetailsColumns.DataSource == null)
                                gridControlDetailsColumns.DataSource = PopulateGrid(_connector.ExcelTemplateObject.DetailsFields);

                            PreSelectKeyFields((DataTable)gridControlDetailsColumns.DataSource);
                            wizardPageDetails.AllowNext = SetNextButton((DataTable)gridControlDetailsColumns.DataSource);
                        }
                        else
                        {
                            e.Page = completionWizardPage;

                            SetHeaderValues();
                        }

                        break;
                    case "wizardPageDetails":
                        // The details order list holds both selected rows and copy-from-header
                        // rows, since both kinds become template columns.
                        _selectedDetailsDataTable = SetSelectedColumns((DataTable)gridControlDetailsColumns.DataSource);
                        _selectedDetailsDataTable.Merge(SetCopyFromHeaderColumns((DataTable)gridControlDetailsColumns.DataSource));

                        e.Page = wizardPageDetailsOrder;

                        if (_selectedDetailsDataTable != null)
                            PopulateTreeNodes(_selectedDetailsDataTable, treeListDetails);

                        // The copy grid is refreshed here, before the order page, so it already
                        // matches the copy-from-header rows when the copy page is reached.
                        PopulateCopyHeaderGrid();

                        break;
                    case "wizardPageDetailsOrder":
                        // The copy page is shown only when a map is being created and at least one
                        // detail row is marked Copy From Header; otherwise the detail values (and
                        // header values, if any) are written back immediately.
                        if (checkEditCreateMap.Checked && SetCopyFromHeaderColumns((DataTable)gridControlDetailsColumns.DataSource).Rows.Count > 0)
                        {
                            PopulateHeaderDropdown();
                            e.Page = wizardPageCopyHeader;
                        }
                        else
                        {
                            e.Page = completionWizardPage;

                            SetDetailsValues();

                            if (checkEditIncludeHeader.Checked)
                                SetHeaderValues();
                        }
                        break;
                    case "wizardPageCopyHeader":
                        // Leaving the copy page writes both detail and header choices, including
                        // the header field each detail copies from, into the template fields.
                        e.Page = completionWizardPage;

                        SetDetailsValues();
                        SetHeaderValues();
                        break;
                }
            }
            else if (e.Direction == DevExpress.XtraWizard.Direction.Backward)
            {
                // Going back mirrors the forward routing; pages that edit grids first close the
                // editor and post the current row so an edit in progress is not lost.
                switch (e.PrevPage.Name)
                {
                    case "welcomeWizardPage":
                        break;
                    case "wizardPageConfiguration":
                        e.Page = welcomeWizardPage;
                        break;
                    case "wizardPageMain":
                        e.Page = wizardPageConfiguration;
                        break;
                    case "wizardPageHeader":
                        var columnView = gridControlHeaderColumns.FocusedView as ColumnView;
                        if (columnView != null)
                        {
                            columnView.CloseEditor();
                            columnView.UpdateCurrentRow();
                        }

                        e.Page = wizardPageMain;
                        break;
                    case "wizardPageHeaderOrder":
                        e.Page = wizardPageHeader;
                        break;
                    case "wizardPageDetails":
                        var detailsView = gridControlDetailsColumns.FocusedView as ColumnView;
                        if (detailsView != null)
                        {
                            detailsView.CloseEditor();
                            detailsView.UpdateCurrentRow();
                        }

                        // From details, Back returns to the header order page when a header is
                        // included, since that is the page that led here.
                        e.Page = checkEditIncludeHeader.Checked ? wizardPageHeaderOrder : wizardPageMain;
                        break;
                    case "wizardPageDetailsOrder":
                        e.Page = wizardPageDetails;
                        break;
                    case "wizardPageCopyHeader":
                        var copyHeaderView = gridControlCopyFromHeader.FocusedView as ColumnView;
                        if (copyHeaderView != null)
                        {
                            copyHeaderView.CloseEditor();
                            copyHeaderView.UpdateCurrentRow();
                        }

                        e.Page = wizardPageDetailsOrder;
                        break;
                    case "completionWizardPage":
                        // From the summary, Back returns to the copy page if any detail row is
                        // marked Copy From Header, else to details order when details are
                        // included, else to header order.
                        if (gridControlDetailsColumns.DataSource != null && SetCopyFromHeaderColumns((DataTable)gridControlDetailsColumns.DataSource).Rows.Count > 0)
                            e.Page = wizardPageCopyHeader;
                        else if (checkEditIncludeDetails.Checked)
                            e.Page = wizardPageDetailsOrder;
                        else
                            e.Page = wizardPageHeaderOrder;
                        break;
                }
            }
        }
        #endregion

        #region Managers

        /// <summary>
        /// Checks the mappings.
        /// </summary>
        /// <param name="map">The map.</param>
        /// <returns>
        /// 	<c>true</c> if the specified map check mappings; otherwise, <c>false</c>.
        /// </returns>
        private bool CheckMappings(Map map)
        {
            // Runs the map's line-mapping check; any message it returns is shown and treated as
            // failure, an empty message as success.
            string returnMessage = string.Empty;

            map.CheckAllLineMappings(false, ref returnMessage);

            if (returnMessage != string.Empty)
            {
                XtraMessageBox.Show(returnMessage);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks the source key field.
        /// </summary>
        /// <param name="map">The map.</param>
        /// <returns>
        /// 	<c>true</c> if the specified map check source key field; otherwise, <c>false</c>.
        /// </returns>
        private bool CheckSourceKeyField(Map map)
        {

            // A map with no key columns shows message 70 and cannot be saved.
            if (map.KeyColumns == null || map.KeyColumns.Count == 0)
            {
                MessageHelper.Show(70, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            var missingfields = new List<string>();

            foreach (var keycolumn in map.KeyColumns)
            {
                // Each key column must match a template map column by name, ignoring case, either
                // directly or with a "D_" prefix; e.g. key "ABC" matches "abc" or "D_ABC".
                ColumnBase col = FindByColumnName(keycolumn.ColumnName, _connector.ExcelTemplateObject.Map);
                if (col == null)
                    missingfields.Add(keycolumn.ColumnName);
            }
            // Missing keys are listed one per line in a single error message and saving stops.
            if (missingfields.Count > 0)
            {
                var items = new StringBuilder();
                foreach (string item in missingfields)
                {
                    items.AppendFormat(item + Environment.NewLine);
                }
                MessageHelper.Show(
                    string.Format("Following key fields not exist in the source data: {0}{1}", Environment.NewLine,
                                  items), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Clears the panel forms.
        /// </summary>
        private void ClearPanelForms()
        {
            // Hosted connector forms are closed and disposed before the panel is emptied, so
            // switching destinations does not leave an old form running in the panel.
            foreach (Control control in panelControl.Controls)
            {
                if (control is Form)
                {
                    var form = control as Form;
                    if (form != null)
                    {
                        form.Close();
                        form.Dispose();
                        GC.Collect();
                    }
                }
            }
            panelControl.Controls.Clear();
        }

        /// <summary>
        /// Creates the map.
        /// </summary>
        /// <param name="genericConnector">The generic template connector.</param>
        /// <returns></returns>
        private bool CreateMap(TemplateConnector genericConnector)
        {
            // The data source reads the generated workbook's worksheet with "$" appended to its
            // name, e.g. "Data" becomes "Data$".
            string workSheetName = string.Format("{0}$", _connector.ExcelTemplateObject.DataSourceWorksheetName);
            _connector.ExcelTemplateObject.Map.DataSource = genericConnector.GetTemplateDataSource(_connector.ExcelTemplateObject, workSheetName);

            // User-related and path fields of the new map are set to empty strings before it is
            // validated and saved.
            _connector.ExcelTemplateObject.Map.CreatedUser = string.Empty;
            _connector.ExcelTemplateObject.Map.DestinationDefinition = string.Empty;
            _connector.ExcelTemplateObject.Map.ErrorPath = string.Empty;
            _connector.ExcelTemplateObject.Map.RunMapAsUser = string.Empty;
            _connector.ExcelTemplateObject.Map.PublishedUser = string.Empty;
            _connector.ExcelTemplateObject.Map.ModifiedUser = string.Empty;
            _connector.ExcelTemplateObject.Map.Owner = string.Empty;

            DataTable sourceData;
            _connector.ExcelTemplateObject.Map.ValidateDataSource(out sourceData);


            // Every line of the map gets its parameters wired to columns, then connector-specific
            // grouping and a restriction that skips rows with blank required columns.
            foreach (var maplines in _connector.ExcelTemplateObject.Map.Lines)
            {
                MapColumns(maplines);

                // For the entity-style connector only, column settings whose column is a key
                // column are marked grouped, and the line is marked grouped when at least one such
                // setting exists.
                if (_connector.GetType().ToString().ToLower().Contains("crm2011"))
                {
                    var fullGrouping = maplines.ColumnSettings.SelectMany(columnSetting => 
                                                        _connector.ExcelTemplateObject.Map.KeyColumns.Where(keyColumn => keyColumn.ColumnName == columnSetting.ColumnName), 
                                                        (columnSetting, keyColumn) => columnSetting);
                    foreach(var group in fullGrouping)
                    {
                        group.Grouped = true;
                        maplines.Grouped = true;
                    }
                }

                // For the node-style connector, update-if-exists is first turned off and then
                // handed to the destination to set per line.
                if (_connector.GetType().ToString().ToLower().Contains("gp"))
                {
                    maplines.UpdateIfExists = false;
                    maplines.Map.Destination.HandleSetUpdateIfExits(maplines);
                }

                // The restriction joins one "is empty" test per required source column, using Or/=
                // for Visual Basic maps and ||/== otherwise; e.g. required A and B give "_A ==
                // string.Empty || _B == string.Empty".
                string restrictionString = string.Empty;

                //Remove empty rows and required field evaluating
                foreach (ColumnBase column in _connector.ExcelTemplateObject.Map.Columns)
                {
                    // Only required columns of the source-column type take part; the same column
                    // list is scanned for every line, so each line gets the same test.
                    if (column.Required() && column.TypeDisplayName == "Source Column")
                    {
                        if (_connector.ExcelTemplateObject.Map.ScriptLanguage == Map.ScriptOptions.VisualBasic)
                        {
                            if (restrictionString == string.Empty)
                            {
                                restrictionString = string.Format("_{0} = string.Empty", column.Name);
                            }
                            else
                            {
                                restrictionString = string.Format("{0} Or _{1} = string.Empty", restrictionString, column.Name);
                            }
                        }
                        else if (restrictionString == string.Empty)
                        {
                            restrictionString = string.Format("_{0} == string.Empty", column.Name);
                        }
                        else
                        {
                            restrictionString = string.Format(@"{0} || _{1} == string.Empty", restrictionString, column.Name);
                        }
                    }
                }

                // With a header included, each key column present in the map marks the header line
                // and that key's column setting on it as grouped; a missing line or setting throws
                // inside First and only that key is skipped.
                if (_connector.ExcelTemplateObject.IncludeHeader)
                {
                    foreach (var keyColumn in _connector.ExcelTemplateObject.Map.KeyColumns)
                    {

                        if (_connector.ExcelTemplateObject.Map.Columns.Any(t => t.Name == keyColumn.ColumnName))
                        {
                            try
                            {
                                _connector.ExcelTemplateObject.Map.Lines.First(t => t.TechnicalName.Contains(_connector.ExcelTemplateObject.HeaderObject.TechnicalName)).Grouped = true;
                                _connector.ExcelTemplateObject.Map.Lines.First(t => t.TechnicalName.Contains(_connector.ExcelTemplateObject.HeaderObject.TechnicalName)).ColumnSettings.First(t => t.ColumnName == keyColumn.ColumnName).Grouped = true;
                            }
                            catch { }
                        }
                    }
                }

                // The test is wrapped in a script that returns false when any required column is
                // blank and true otherwise, in the syntax of the map's script language.
                if (_connector.ExcelTemplateObject.Map.ScriptLanguage == Map.ScriptOptions.VisualBasic)
                {
                    StringBuilder restriction = new StringBuilder();
                    restriction.AppendLine(string.Format("If({0}) Then ", restrictionString));
                    restriction.AppendLine("return false ");
                    restriction.AppendLine("else ");
                    restriction.AppendLine("return true ");
                    restriction.AppendLine("end if ");
                    maplines.RestrictionString = restriction.ToString();
                }
                else
                {
                    StringBuilder restriction = new StringBuilder();
                    restriction.AppendLine(string.Format("if({0}) ", restrictionString));
                    restriction.AppendLine("return false; ");
                    restriction.AppendLine("else ");
                    restriction.AppendLine("return true; ");
                    maplines.RestrictionString = restriction.ToString();
                }
            }

            // Saving the map closes the wizard and reports success; a failed save leaves the
            // wizard open.
            if (SaveMap(_connector.ExcelTemplateObject.Map))
            {
                Close();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Case-insensitive lookup of a map column by name, falling back to the "D_"-prefixed name
        /// used for detail columns; returns null when neither exists.
        /// </summary>
        private Engine.ColumnBase FindByColumnName(string name, Map map)
        {
            var column = map.Columns.FirstOrDefault(m => m.Name.ToLower() == name.ToLower());
            if (column == null)
                column = map.Columns.FirstOrDefault(m => m.Name.ToLower() == ("D_" + name).ToLower());

            return column;
        }

        /// <summary>
        /// Finds the Column setting by name.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="mapLine">The map line.</param>
        /// <returns></returns>
        private ColumnSetting FindColumnSettingByName(string name, MapLine mapLine)
        {
            // Detail lines and header lines are searched differently; a line that belongs to
            // neither object yields null.
            if (_connector.ExcelTemplateObject.DetailsObject != null && mapLine.TechnicalName == _connector.ExcelTemplateObject.DetailsObject.UniqueTechnicalName)
            {
                foreach (var columnSetting in mapLine.ColumnSettings)
                {
                    // With a header included, detail columns carry the "D_" prefix, so the lookup
                    // is handed to FindDetailsColumnSettingByName on the first setting; an empty
                    // settings list falls through to null.
                    if (checkEditIncludeHeader.Checked)
                        return FindDetailsColumnSettingByName(name, mapLine);

                    // Without a header, detail column names are compared to the parameter name
                    // directly, ignoring case.
                    if (columnSetting.Column.Name.ToLower() == name.ToLower())
                        return columnSetting;
                }
            }
            else if (_connector.ExcelTemplateObject.HeaderObject != null && mapLine.TechnicalName == _connector.ExcelTemplateObject.HeaderObject.UniqueTechnicalName)
            {
                // Header lines match column names ignoring case; the first match is returned, or
                // null when none exists.
                return mapLine.ColumnSettings.FirstOrDefault(columnSetting => columnSetting.Column.Name.ToLower() == name.ToLower());
            }
            return null;
        }

        /// <summary>
        /// Finds the details Column setting by name.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="mapLine">The map line.</param>
        /// <returns></returns>
        private ColumnSetting FindDetailsColumnSettingByName(string name, MapLine mapLine)
        {
            foreach (var columnSetting in mapLine.ColumnSettings)
            {
                // Only settings whose column is named "D_" plus the parameter name, ignoring case,
                // are considered; e.g. name "ABC" matches column "d_abc".
                if (columnSetting.Column.Name.ToLower() != ("D_" + name).ToLower()) continue;

                var keyValuePair = new KeyValuePair<string, ColumnSetting>(name, columnSetting);

                if (!_mapedFromHeader.Contains(keyValuePair))
                    return columnSetting;
            }
            return null;
        }

        /// <summary>
        /// Gets the requierd fields.
        /// </summary>
        /// <param name="mapLine">The map line.</param>
        /// <returns></returns>
        private List<DestinationField> GetRequierdFields(MapLine mapLine)
        {
            // Column settings and parameters of the line are refreshed first so the IsRequired
            // flags reflect the current map; any returned message is ignored here.
            var list = new List<DestinationField>();
            string returnMessage = string.Empty;
            mapLine.GetColumnSettings(true, ref returnMessage);
            mapLine.GetParameters(ref returnMessage);
            // Each required parameter becomes a DestinationField whose NiceName is the parameter's
            // Name, which FinishClick later compares with parameter names on the details line.
            foreach (MapLineParameter parameter in mapLine.Parameters)
            {
                if (parameter.IsRequired)
                {
                    DestinationField requiredField = new DestinationField();
                    requiredField.TechnicalName = parameter.TechnicalName;
                    requiredField.NiceName = parameter.Name;
                    list.Add(requiredField);
                }

            }
            return list;
        }

        /// <summary>
        /// Maps the columns.
        /// </summary>
        /// <param name="mapLine">The map line.</param>
        private void MapColumns(MapLine mapLine)
        {
            // Refreshes the line's column settings, then gives each parameter the column with the
            // matching name; detail parameters without one may instead be linked to a header
            // column.
            string returnMessage = string.Empty;
            mapLine.GetColumnSettings(true, ref returnMessage);

            foreach (MapLineParameter parameter in mapLine.Parameters)
            {
                // The direct match wins; the header link is tried only when no column matched and
                // the line is the details line.
                ColumnSetting setting = FindColumnSettingByName(parameter.TechnicalName, mapLine);

                if (setting != null)
                    parameter.ColumnSetting = setting;

                else if (_connector.ExcelTemplateObject.DetailsObject != null && mapLine.TechnicalName == _connector.ExcelTemplateObject.DetailsObject.UniqueTechnicalName)
                    parameter.ColumnSetting = MapFromDefaultHeader(parameter, mapLine);
            }
        }

        /// <summary>
        /// Maps the Column setting from default header.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="mapLine">The map line.</param>
        /// <returns></returns>
        private ColumnSetting MapFromDefaultHeader(MapLineParameter parameter, MapLine mapLine)
        {
            // Finds the details field marked Copy From Header whose technical name is "D_" plus
            // the parameter's; its Default holds the technical name of the chosen header field,
            // written by SetDetailsValues.
            foreach (DestinationField field in _connector.ExcelTemplateObject.DetailsFields)
            {
                if (("D_" + parameter.TechnicalName) == field.TechnicalName && field.FieldType == DestinationField.Type.CopyFromHeader)
                {
                    foreach (var columnSetting in mapLine.ColumnSettings)
                    {
                        // The line's column setting whose column is named like that header field
                        // becomes the parameter's source, e.g. Default "H_ABC" selects the setting
                        // for column "H_ABC".
                        if (columnSetting.Column.Name == field.Default)
                        {
                            // Each detail field is linked once; a second request for the same "D_"
                            // name finds the key already recorded and returns null.
                            if (!_mapedFromHeader.ContainsKey("D_" + parameter.TechnicalName))
                            {
                                _mapedFromHeader.Add("D_" + parameter.TechnicalName, columnSetting);
                                return columnSetting;
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Populates the copy header grid.
        /// </summary>
        private void PopulateCopyHeaderGrid()
        {
            // Builds the Details-to-Header link table with Details as primary key, so rows can be
            // found by detail name and merged without duplicates.
            var dataTable = new DataTable();
            dataTable.Columns.Add("Details");
            dataTable.Columns.Add("Header");

            DataColumn[] keyColumns = new DataColumn[1];
            keyColumns[0] = dataTable.Columns[0];

            dataTable.PrimaryKey = keyColumns;

            // Adds one empty link for each detail row marked Copy From Header, skipping names that
            // already have a row in the existing grid table so earlier header picks survive.
            foreach (DataRow dataRow in SetCopyFromHeaderColumns((DataTable)gridControlDetailsColumns.DataSource).Rows)
            {
                DataRow row = dataTable.NewRow();
                row["Details"] = dataRow[COLUMN_FIELDNAME];

                if (gridControlCopyFromHeader.DataSource != null)
                {
                    if (!((DataTable)gridControlCopyFromHeader.DataSource).Rows.Contains(dataRow[COLUMN_FIELDNAME]))
                    {
                        dataTable.Rows.Add(row);
                    }
                }
                else
                {
                    dataTable.Rows.Add(row);
                }
            }

            if (gridControlCopyFromHeader.DataSource != null)
            {
                var dataView = SetCopyFromHeaderColumns((DataTable)gridControlDetailsColumns.DataSource);

                // Rows whose detail is no longer marked Copy From Header are deleted from the
                // existing table; the loop runs backwards because deleting and accepting changes
                // removes rows from the collection.
                for (int i = ((DataTable)gridControlCopyFromHeader.DataSource).Rows.Count - 1; i >= 0; i--)
                {
                    var dataRow = ((DataTable)gridControlCopyFromHeader.DataSource).Rows[i];
                    dataView.DefaultView.RowFilter = string.Format("{0} = '{1}'", COLUMN_FIELDNAME, dataRow["Details"]);
                    if (dataView.DefaultView.Count == 0)
                    {
                        dataRow.Delete();
                        ((DataTable)gridControlCopyFromHeader.DataSource).AcceptChanges();
                    }
                }
            }

            SetHeaderSettingGridColumns();

            // The first visit shows the new table; later visits merge the new rows into the
            // existing one, keeping its chosen Header values.
            if (gridControlCopyFromHeader.DataSource == null)
                gridControlCopyFromHeader.DataSource = dataTable;
            else
                ((DataTable)gridControlCopyFromHeader.DataSource).Merge(dataTable);
        }

        /// <summary>
        /// Populates the destination options.
        /// </summary>
        private void PopulateDestinationOptions()
        {
            // Only connectors with templates enabled are offered; each item's value is the
            // connector's full type name, which radioGroupDestination_EditValueChanged matches
            // against.
            radioGroupDestination.Properties.Items.Clear();
            foreach (var connector in SessionFactory.GetConnectors().RegisteredConnectors)
            {
                if (connector.IsTemplateEnabled)
                    radioGroupDestination.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem(connector.GetType().ToString(), connector.Name.Replace("PelroTec", "Microsoft").Replace("Connector", "")));
            }
        }

        /// <summary>
        /// Populates the GridView.
        /// </summary>
        /// <param name="destinationFields">The destination fields.</param>
        /// <returns></returns>
        private DataTable PopulateGrid(List<DestinationField> destinationFields)
        {
            // Columns are added without a type, so every value is stored as text; booleans become
            // "True"/"False", which is why other code compares with those strings.
            var dataTable = new DataTable();
            dataTable.Columns.Add(COLUMN_FIELDNAME);
            dataTable.Columns.Add(COLUMN_ATTRIBUTE);
            dataTable.Columns.Add(COLUMN_SELECT);
            dataTable.Columns.Add(COLUMN_COPYFROMHEADER);
            dataTable.Columns.Add(COLUMN_REQUIRED);
            dataTable.Columns.Add(COLUMN_MAKEREQUIRED);
            dataTable.Columns.Add(COLUMN_ORDER);

            foreach (DestinationField destinationField in destinationFields)
            {
                DataRow row = dataTable.NewRow();
                row[COLUMN_FIELDNAME] = destinationField.NiceName;
                row[COLUMN_ATTRIBUTE] = destinationField.TechnicalName;
                row[COLUMN_ORDER] = destinationField.Order;
                // Required and Make Required both start from the field's IsRequired flag; only
                // Make Required can be changed in the grid.
                row[COLUMN_REQUIRED] = destinationField.IsRequired;
                row[COLUMN_MAKEREQUIRED] = destinationField.IsRequired;


                // A field whose technical name appears in the comma-separated KeyFields is
                // switched to Constant on the DestinationField itself, so it shows as selected;
                // e.g. KeyFields "A,B" ticks the rows for A and B.
                if (_connector.ExcelTemplateObject.KeyFields.Split(',').Contains(destinationField.TechnicalName))
                {
                    destinationField.FieldType = DestinationField.Type.Constant;
                }

                // Select shows Constant fields and Copy From Header shows CopyFromHeader fields;
                // every other type starts with both unticked.
                row[COLUMN_SELECT] = destinationField.FieldType == DestinationField.Type.Constant;
                row[COLUMN_COPYFROMHEADER] = destinationField.FieldType == DestinationField.Type.CopyFromHeader;
                dataTable.Rows.Add(row);
            }

            return dataTable;
        }

        /// <summary>
        /// Ticks Select for each row whose technical name is in the comma-separated KeyFields; rows
        /// already ticked stay ticked and nothing is ever unticked.
        /// </summary>
        private void PreSelectKeyFields(DataTable dataTable)
        {
            string[] keyFields = _connector.ExcelTemplateObject.KeyFields.Split(',');

            foreach (DataRow dataRow in dataTable.Rows)
            {
                if (keyFields.Contains(dataRow[COLUMN_ATTRIBUTE]))
                {
                    dataRow[COLUMN_SELECT] = true;
                }
            }
        }

        /// <summary>
        /// Populates the copy from header dropdown list.
        /// </summary>
        private void PopulateHeaderDropdown()
        {
            // The copy grid's header choices are the names of the header rows selected on the
            // header page.
            repositoryItemComboBox.Items.Clear();
            foreach (DataRow dataRow in _selectedHeaderDataTable.Rows)
            {
                repositoryItemComboBox.Items.Add(dataRow[COLUMN_FIELDNAME]);
            }
        }

        /// <summary>
        /// Populates the the TreeNodes.
        /// </summary>
        /// <param name="dataTable">The data table.</param>
        /// <param name="treeList">The tree list.</param>
        private void PopulateTreeNodes(DataTable dataTable, TreeList treeList)
        {
            // Rebuilds the list from scratch, sorted by Order, one node per row showing "Name
            // (Technical Name)" and its order.
            treeList.Nodes.Clear();
            dataTable.DefaultView.Sort = COLUMN_ORDER;
            foreach (DataRow dataRow in dataTable.DefaultView.ToTable().Rows.Cast<DataRow>()
                         .OrderBy(r => r[COLUMN_ORDER] == DBNull.Value ? 0 : Convert.ToInt32(r[COLUMN_ORDER])))
            {
                string displayDataName = string.Format("{0} ({1})", dataRow[COLUMN_FIELDNAME], dataRow[COLUMN_ATTRIBUTE]);
                int displayOrder = 0;

                // Rows without an order show 0 rather than failing the conversion.
                if (dataRow[COLUMN_ORDER] != DBNull.Value)
                {
                    displayOrder = Convert.ToInt32(dataRow[COLUMN_ORDER]);
                }

                TreeListNode node = treeList.AppendNode(new object[] { displayDataName, displayOrder }, null);
                // The tag holds a row of the sorted copy made by ToTable, not a row of the passed
                // table; AfterDragNode writes the new order into these tagged rows.
                node.Tag = dataRow;
                node.HasChildren = false;
            }
            treeList.ExpandAll();
        }

        /// <summary>
        /// Saves the map.
        /// </summary>
        /// <param name="map">An object reference to the Map object being loaded.</param>
        /// <returns>
        /// 	<c>true</c> if the specified map save; otherwise, <c>false</c>.
        /// </returns>
        private bool SaveMap(Map map)
        {
            // The cursor is restored in the finally block on every path, including the early
            // returns.
            try
            {
                Cursor = Cursors.WaitCursor;

                // A map that fails its own required-value check shows message 26 and is not saved.
                if (!map.Required())
                {
                    MessageHelper.Show(26, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // Key columns are checked first (with their own message), then the id must be
                // non-empty, the map must have mapped nodes and the line mappings must pass; the
                // && chain stops at the first failure.
                if (CheckSourceKeyField(map) && (map.Id != string.Empty && map.HasMappedNodes() && CheckMappings(map)))
                {
                    try
                    {
                        // After a successful save both the data source and the destination are
                        // told that map publishing has ended.
                        if (map.Save(true))
                        {
                            map.DataSource.HandleFinalization(DataSourceBase.FinalizationEvent.Save);
                            map.Destination.HandleFinalization(DestinationBase.FinalizationEvent.Save);
                            return true;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Exceptions during save or finalisation are shown to the user and the
                        // method returns false.
                        MessageHelper.Show(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            return false;
        }

        /// <summary>
        /// Sets the buttons wizard page configuration.
        /// </summary>
        private void SetButtonsWizardPageConfiguration()
        {
            // Next on configuration needs a file name, a chosen destination and at least one of
            // header or details, plus, when a map is wanted, both a map id and description.
            if (buttonEditFileName.Text != string.Empty && radioGroupDestination.SelectedIndex != -1 &&
                (checkEditIncludeHeader.Checked || checkEditIncludeDetails.Checked))
            {
                if ((checkEditCreateMap.Checked && textEditMapId.Text != string.Empty && textEditMapDescription.Text != string.Empty) || !checkEditCreateMap.Checked)
                {
                    wizardPageConfiguration.AllowNext = true;
                    return;
                }
            }
            wizardPageConfiguration.AllowNext = false;
        }

        /// <summary>
        /// Returns a list of columns that has copy from header is true.
        /// </summary>
        /// <param name="dataTable">The datatable.</param>
        /// <returns></returns>
        private DataTable SetCopyFromHeaderColumns(DataTable dataTable)
        {
            // Works on a copy so filtering does not change the grid's own view; returns only rows
            // whose Copy From Header is true.
            var dataView = new DataTable();
            dataView = dataTable.Copy();
            // The filter compares the text column with true, matching rows whose value is "True".
            dataView.DefaultView.RowFilter = "[Copy From Header] = true";

            DataColumn[] keyColumns = new DataColumn[1];
            keyColumns[0] = dataView.Columns[1];

            dataView.PrimaryKey = keyColumns;
            return dataView.DefaultView.ToTable();
        }

        /// <summary>
        /// Sets the details MapLine setting fields.
        /// </summary>
        private void SetDetailsValues()
        {
            foreach (var destinationField in _connector.ExcelTemplateObject.DetailsFields)
            {
                // Each details field shown in the copy grid gets as Default the technical name of
                // the header field chosen by display name; with no matching header field its
                // Default is left unchanged.
                foreach (var dataRow in from DataRow dataRow in ((DataTable)gridControlCopyFromHeader.DataSource).Rows
                                        where dataRow["Details"].ToString() == destinationField.NiceName
                                        select dataRow)
                {
                    if (_connector.ExcelTemplateObject.HeaderFields.Where(n => n.NiceName == dataRow["Header"].ToString()).Any())
                    {
                        destinationField.Default =
                            _connector.ExcelTemplateObject.HeaderFields.Where(
                                n => n.NiceName == dataRow["Header"].ToString()).First().TechnicalName;
                    }
                }

                // The details grid row with the same technical name decides the field type: Select
                // wins and gives Constant, else Copy From Header gives CopyFromHeader, else
                // Default.
                foreach (var dataRow in from DataRow dataRow in ((DataTable)gridControlDetailsColumns.DataSource).Rows
                                        where dataRow[COLUMN_ATTRIBUTE].ToString() == destinationField.TechnicalName
                                        select dataRow)
                {
                    destinationField.FieldType = dataRow[COLUMN_SELECT].ToString() == "True" ? DestinationField.Type.Constant :
                                                 dataRow[COLUMN_COPYFROMHEADER].ToString() == "True" ? DestinationField.Type.CopyFromHeader
                                                 : DestinationField.Type.Default;
                    // Order and Make Required are read from their text form, e.g. "3" becomes 3
                    // and "True" becomes true; a blank order would make Convert.ToInt32 throw.
                    destinationField.Order = Convert.ToInt32(dataRow[COLUMN_ORDER]);
                    destinationField.MakeRequired = Convert.ToBoolean(dataRow[COLUMN_MAKEREQUIRED]);
                }
            }
        }

        /// <summary>
        /// Rebuilds a field grid's columns on each visit: Name and Technical Name read-only, then
        /// editable check columns for Select, a hidden Required and Make Required, and Copy From
        /// Header only for the details grid when a map is created with a header.
        /// </summary>
        private void SetGridColumns(DevExpress.XtraGrid.Views.Grid.GridView gridView, bool isDetailsGrid)
        {
            gridView.Columns.Clear();
            var fieldName = new GridColumn()
            {
                FieldName = COLUMN_FIELDNAME,
                Name = COLUMN_FIELDNAME,
                Caption = COLUMN_FIELDNAME,
                VisibleIndex = 0
            };

            fieldName.OptionsColumn.AllowSize = true;
            fieldName.OptionsColumn.AllowEdit = false;
            gridView.Columns.Add(fieldName);

            var attribute = new GridColumn()
            {
                FieldName = COLUMN_ATTRIBUTE,
                Name = COLUMN_ATTRIBUTE,
                Caption = COLUMN_ATTRIBUTE,
                VisibleIndex = 1
            };

            attribute.OptionsColumn.AllowSize = true;
            attribute.OptionsColumn.AllowEdit = false;
            gridView.Columns.Add(attribute);

            var select = new GridColumn()
            {
                FieldName = COLUMN_SELECT,
                Name = COLUMN_SELECT,
                Caption = COLUMN_SELECT,
                VisibleIndex = 2
            };
            select.AppearanceHeader.Options.UseTextOptions = true;
            select.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            select.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            // All check columns share _repositoryItemCheckEdit, whose checked and unchecked values
            // are set to the strings stored in the table so ticks display correctly.
            select.ColumnEdit = _repositoryItemCheckEdit;
            _repositoryItemCheckEdit.ValueChecked = "True";
            _repositoryItemCheckEdit.ValueUnchecked = "False";
            select.OptionsColumn.AllowSize = true;
            select.OptionsColumn.AllowEdit = true;
            gridView.Columns.Add(select);

            var required = new GridColumn()
            {
                FieldName = COLUMN_REQUIRED,
                Name = COLUMN_REQUIRED,
                Caption = COLUMN_REQUIRED,
                VisibleIndex = 3
            };
            required.AppearanceHeader.Options.UseTextOptions = true;
            required.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            required.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            required.ColumnEdit = _repositoryItemCheckEdit;
            _repositoryItemCheckEdit.ValueChecked = "True";
            _repositoryItemCheckEdit.ValueUnchecked = "False";
            // Required stays in the view though hidden, so the custom-draw handlers can read it to
            // colour required rows red.
            required.Visible = false;
            required.OptionsColumn.AllowEdit = true;
            required.OptionsColumn.AllowSize = true;
            gridView.Columns.Add(required);

            var makeRequiredColumn = new GridColumn()
            {
                FieldName = COLUMN_MAKEREQUIRED,
                Name = COLUMN_MAKEREQUIRED,
                Caption = COLUMN_MAKEREQUIRED,
                VisibleIndex = 4
            };
            makeRequiredColumn.AppearanceHeader.Options.UseTextOptions = true;
            makeRequiredColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            makeRequiredColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            makeRequiredColumn.ColumnEdit = _repositoryItemCheckEdit;
            _repositoryItemCheckEdit.ValueChecked = "True";
            _repositoryItemCheckEdit.ValueUnchecked = "False";
            makeRequiredColumn.OptionsColumn.AllowEdit = true;
            makeRequiredColumn.OptionsColumn.AllowSize = true;
            gridView.Columns.Add(makeRequiredColumn);

            // Without the Copy From Header column, ColumnByName finds nothing and the details
            // handlers skip clearing it.
            if (checkEditCreateMap.Checked && isDetailsGrid && checkEditIncludeHeader.Checked)
            {
                var copyHeader = new GridColumn()
                {
                    FieldName = COLUMN_COPYFROMHEADER,
                    Name = COLUMN_COPYFROMHEADER,
                    Caption = COLUMN_COPYFROMHEADER,
                    VisibleIndex = 5
                };
                copyHeader.AppearanceHeader.Options.UseTextOptions = true;
                copyHeader.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                copyHeader.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
                copyHeader.ColumnEdit = _repositoryItemCheckEdit;
                copyHeader.OptionsColumn.AllowSize = true;
                copyHeader.OptionsColumn.AllowEdit = true;
                gridView.Columns.Add(copyHeader);
            }
        }

        /// <summary>
        /// Rebuilds the copy grid's columns: Details is read-only, Header is edited through the
        /// combo box filled by PopulateHeaderDropdown.
        /// </summary>
        private void SetHeaderSettingGridColumns()
        {
            gridViewCopyFromHeader.Columns.Clear();
            var fromCoulmn = new GridColumn()
            {
                FieldName = "Details",
                Name = "Details",
                Caption = "Details",
                VisibleIndex = 0
            };
            fromCoulmn.OptionsColumn.AllowEdit = false;
            gridViewCopyFromHeader.Columns.Add(fromCoulmn);

            var copyCoulmn = new GridColumn()
            {
                FieldName = "Header",
                Name = "Header",
                Caption = "Header",
                VisibleIndex = 1
            };

            copyCoulmn.OptionsColumn.AllowEdit = true;
            copyCoulmn.ColumnEdit = repositoryItemComboBox;
            // Typing is disabled in the combo so only listed header field names can be chosen.
            repositoryItemComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            gridViewCopyFromHeader.Columns.Add(copyCoulmn);
        }

        /// <summary>
        /// Sets the Column setting header field.
        /// </summary>
        private void SetHeaderValues()
        {
            // Writes the header grid back into the matching header fields by technical name:
            // Constant when Select is ticked, otherwise Default, plus Order and Make Required.
            foreach (var destinationField in _connector.ExcelTemplateObject.HeaderFields)
            {
                foreach (var dataRow in from DataRow dataRow in ((DataTable)gridControlHeaderColumns.DataSource).Rows
                                        where dataRow[COLUMN_ATTRIBUTE].ToString() == destinationField.TechnicalName
                                        select dataRow)
                {
                    destinationField.FieldType = dataRow[COLUMN_SELECT].ToString() == "True"
                                                   ? DestinationField.Type.Constant
                                                   : DestinationField.Type.Default;
                    destinationField.Order = Convert.ToInt32(dataRow[COLUMN_ORDER]);
                    destinationField.MakeRequired = Convert.ToBoolean(dataRow[COLUMN_MAKEREQUIRED]);
                }
            }
        }

        /// <summary>
        /// Sets the destination.
        /// </summary>
        private void SetMapDestination()
        {
            // Each Finish starts with a new map, so choices from an earlier attempt do not remain.
            _connector.ExcelTemplateObject.Map = new Map();
            _connector.ExcelTemplateObject.Map.HandleDerivedSetup();

            // Every comma-separated key field becomes a key field of the map; e.g. "A,B" adds A
            // and B.
            foreach (var keyValue in _connector.ExcelTemplateObject.KeyFields.Split(','))
                _connector.ExcelTemplateObject.Map.AddKeyField(keyValue);

            _connector.ExcelTemplateObject.Map.Id = textEditMapId.Text;
            _connector.ExcelTemplateObject.Map.MapDescription = textEditMapDescription.Text;
            _connector.ExcelTemplateObject.Map.Destination = _connector.GetTemplateDestination(_connector.ExcelTemplateObject);
            // The handler is attached before default lines are requested, so it is already in
            // place when the destination raises the event during that request.
            _connector.ExcelTemplateObject.Map.Destination.DefaultLinesFinalised += destinationBase_DefaultLinesFinalised;
            _connector.ExcelTemplateObject.Map.Destination.HandleGetDefaultTenants(1);
            _connector.ExcelTemplateObject.Map.Destination.GetDefaultDestinationLines();
        }

        /// <summary>
        /// Sets the new button in here.
        /// </summary>
        /// <param name="source">The source.</param>
        private bool SetNextButton(DataTable source)
        {
            // Filters a copy, so the grid's own view is unaffected; tables from PopulateGrid
            // always have the Copy From Header column, so for them a row counts when either Select
            // or Copy From Header is "True".
            var result = new DataTable();
            result = source.Copy();
            if (!source.Columns.Contains(COLUMN_COPYFROMHEADER))
            {
                result.DefaultView.RowFilter = string.Format("[{0}] = true", COLUMN_SELECT);
            }
            else
            {
                result.DefaultView.RowFilter = string.Format("[{0}] = true OR [{1}] = true", COLUMN_SELECT, COLUMN_COPYFROMHEADER);
            }
            // Returns true when at least one row passes the filter; an empty table gives false.
            if (result.DefaultView.Count >= 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sets the selected columns.
        /// </summary>
        /// <param name="dataTable">The data table.</param>
        /// <returns></returns>
        private DataTable SetSelectedColumns(DataTable dataTable)
        {
            // Returns a new table with only the rows whose Select is "True"; the source table and
            // its view are left unchanged.
            var dataView1 = new DataTable();
            dataView1 = dataTable.Copy();
            dataView1.DefaultView.RowFilter = "[Select] = true";

            return dataView1.DefaultView.ToTable();
        }

        /// <summary>
        /// Sets the next button in copy from header wizard page.
        /// </summary>
        private void SetCopyFromHeaderPageNexButton()
        {
            // Next on the copy page is allowed only when no row has an empty Header; an empty
            // table allows it, and without a data source or Header column AllowNext is not
            // changed.
            bool isNull = true;
            if (gridControlCopyFromHeader.DataSource != null)
            {
                if (((DataTable)gridControlCopyFromHeader.DataSource).Columns.Contains("Header"))
                {
                    if ((from DataRow dataRow in ((DataTable)gridControlCopyFromHeader.DataSource).Rows
                         where string.IsNullOrEmpty(dataRow["Header"].ToString())
                         select dataRow).Any())
                    {
                        isNull = false;
                    }
                    wizardPageCopyHeader.AllowNext = isNull;
                }
            }
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components container, which owns the timer, before the base
            // form disposes its controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Designer Generated

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Hosts the pages in the order welcome, configuration, main, header, header order,
        /// details, details order, copy header, summary; SelectedPageChanging overrides the default
        /// next and previous page.
        /// </summary>
        private DevExpress.XtraWizard.WizardControl wizardControl;
        private DevExpress.XtraWizard.WelcomeWizardPage welcomeWizardPage;
        private DevExpress.XtraWizard.WizardPage wizardPageConfiguration;
        private DevExpress.XtraWizard.CompletionWizardPage completionWizardPage;
        private DevExpress.XtraWizard.WizardPage wizardPageMain;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraWizard.WizardPage wizardPageHeader;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private DevExpress.XtraGrid.GridControl gridControlHeaderColumns;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewHeader;
        private DevExpress.XtraWizard.WizardPage wizardPageDetails;
        private DevExpress.XtraEditors.CheckEdit checkEditIncludeHeader;
        private DevExpress.XtraEditors.CheckEdit checkEditIncludeDetails;
        private DevExpress.XtraEditors.RadioGroup radioGroupDestination;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.GroupControl groupControlHeader;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel11;
        private DevExpress.XtraEditors.LabelControl labelControlHeader;
        private DevExpress.XtraEditors.TextEdit textEditHeaderObject;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private DevExpress.XtraEditors.GroupControl groupControlDetails;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel12;
        private DevExpress.XtraEditors.LabelControl labelControlDetails;
        private DevExpress.XtraGrid.GridControl gridControlDetailsColumns;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewDetails;
        private DevExpress.XtraWizard.WizardPage wizardPageHeaderOrder;
        private DevExpress.XtraWizard.WizardPage wizardPageDetailsOrder;
        /// <summary>
        /// Container in the main page for the connector form created when the configuration page is
        /// left.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl panelControl;
        private DevExpress.XtraEditors.TextEdit textEditDetailsObject;
        /// <summary>
        /// Drives timer_Tick while the main page is shown; the designer sets a 50 ms interval.
        /// </summary>
        private System.Windows.Forms.Timer timer;
        private DevExpress.XtraTreeList.TreeList treeListHeader;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.TreeList treeListDetails;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        /// <summary>
        /// The designer leaves this box hidden and checked, so a map is created unless code
        /// elsewhere changes it, and the map id and description fields are needed to advance.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit checkEditCreateMap;
        private DevExpress.XtraWizard.WizardPage wizardPageCopyHeader;
        private DevExpress.XtraGrid.GridControl gridControlCopyFromHeader;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewCopyFromHeader;
        /// <summary>
        /// Editor of the Header column in the copy grid; its items come from PopulateHeaderDropdown
        /// and its CloseUp event commits the choice.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private DevExpress.XtraEditors.TextEdit textEditMapId;
        private DevExpress.XtraEditors.TextEdit textEditMapDescription;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        /// <summary>
        /// Read-only in the designer, so the path can only be set through the dialog opened by its
        /// button.
        /// </summary>
        private DevExpress.XtraEditors.ButtonEdit buttonEditFileName;
        private DevExpress.XtraEditors.MemoEdit memoMessage;

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.wizardControl = new DevExpress.XtraWizard.WizardControl();
            this.welcomeWizardPage = new DevExpress.XtraWizard.WelcomeWizardPage();
            this.wizardPageConfiguration = new DevExpress.XtraWizard.WizardPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.checkEditIncludeDetails = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditIncludeHeader = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.radioGroupDestination = new DevExpress.XtraEditors.RadioGroup();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.checkEditCreateMap = new DevExpress.XtraEditors.CheckEdit();
            this.textEditMapId = new DevExpress.XtraEditors.TextEdit();
            this.textEditMapDescription = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.buttonEditFileName = new DevExpress.XtraEditors.ButtonEdit();
            this.completionWizardPage = new DevExpress.XtraWizard.CompletionWizardPage();
            this.memoMessage = new DevExpress.XtraEditors.MemoEdit();
            this.wizardPageMain = new DevExpress.XtraWizard.WizardPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panelControl = new DevExpress.XtraEditors.PanelControl();
            this.wizardPageHeader = new DevExpress.XtraWizard.WizardPage();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.groupControlHeader = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel11 = new System.Windows.Forms.TableLayoutPanel();
            this.labelControlHeader = new DevExpress.XtraEditors.LabelControl();
            this.textEditHeaderObject = new DevExpress.XtraEditors.TextEdit();
            this.gridControlHeaderColumns = new DevExpress.XtraGrid.GridControl();
            this.gridViewHeader = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.wizardPageDetails = new DevExpress.XtraWizard.WizardPage();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.groupControlDetails = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel12 = new System.Windows.Forms.TableLayoutPanel();
            this.labelControlDetails = new DevExpress.XtraEditors.LabelControl();
            this.textEditDetailsObject = new DevExpress.XtraEditors.TextEdit();
            this.gridControlDetailsColumns = new DevExpress.XtraGrid.GridControl();
            this.gridViewDetails = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.wizardPageHeaderOrder = new DevExpress.XtraWizard.WizardPage();
            this.treeListHeader = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.wizardPageDetailsOrder = new DevExpress.XtraWizard.WizardPage();
            this.treeListDetails = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.wizardPageCopyHeader = new DevExpress.XtraWizard.WizardPage();
            this.gridControlCopyFromHeader = new DevExpress.XtraGrid.GridControl();
            this.gridViewCopyFromHeader = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.repositoryItemComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.timer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl)).BeginInit();
            this.wizardControl.SuspendLayout();
            this.wizardPageConfiguration.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditIncludeDetails.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditIncludeHeader.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupDestination.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCreateMap.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMapId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMapDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditFileName.Properties)).BeginInit();
            this.completionWizardPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoMessage.Properties)).BeginInit();
            this.wizardPageMain.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl)).BeginInit();
            this.wizardPageHeader.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlHeader)).BeginInit();
            this.groupControlHeader.SuspendLayout();
            this.tableLayoutPanel11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditHeaderObject.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlHeaderColumns)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewHeader)).BeginInit();
            this.wizardPageDetails.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlDetails)).BeginInit();
            this.groupControlDetails.SuspendLayout();
            this.tableLayoutPanel12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDetailsObject.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlDetailsColumns)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDetails)).BeginInit();
            this.wizardPageHeaderOrder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeListHeader)).BeginInit();
            this.wizardPageDetailsOrder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeListDetails)).BeginInit();
            this.wizardPageCopyHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlCopyFromHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewCopyFromHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox)).BeginInit();
            this.SuspendLayout();
            // 
            // wizardControl
            // 
            this.wizardControl.Controls.Add(this.welcomeWizardPage);
            this.wizardControl.Controls.Add(this.wizardPageConfiguration);
            this.wizardControl.Controls.Add(this.completionWizardPage);
            this.wizardControl.Controls.Add(this.wizardPageMain);
            this.wizardControl.Controls.Add(this.wizardPageHeader);
            this.wizardControl.Controls.Add(this.wizardPageDetails);
            this.wizardControl.Controls.Add(this.wizardPageHeaderOrder);
            this.wizardControl.Controls.Add(this.wizardPageDetailsOrder);
            this.wizardControl.Controls.Add(this.wizardPageCopyHeader);
            this.wizardControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardControl.Location = new System.Drawing.Point(0, 0);
            this.wizardControl.Name = "wizardControl";
            this.wizardControl.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.welcomeWizardPage,
            this.wizardPageConfiguration,
            this.wizardPageMain,
            this.wizardPageHeader,
            this.wizardPageHeaderOrder,
            this.wizardPageDetails,
            this.wizardPageDetailsOrder,
            this.wizardPageCopyHeader,
            this.completionWizardPage});
            this.wizardControl.Size = new System.Drawing.Size(545, 426);
            this.wizardControl.SelectedPageChanged += new DevExpress.XtraWizard.WizardPageChangedEventHandler(this.wizardControl_SelectedPageChanged);
            this.wizardControl.SelectedPageChanging += new DevExpress.XtraWizard.WizardPageChangingEventHandler(this.wizardControl_SelectedPageChanging);
            this.wizardControl.CancelClick += new System.ComponentModel.CancelEventHandler(this.wizardControl_CancelClick);
            this.wizardControl.FinishClick += new System.ComponentModel.CancelEventHandler(this.wizardControl_FinishClick);
            // 
            // welcomeWizardPage
            // 
            this.welcomeWizardPage.IntroductionText = "This wizard simplifies the implementation of a custom Excel template which can be " +
    "used for creating PelroTec maps.\r\n ";
            this.welcomeWizardPage.Name = "welcomeWizardPage";
            this.welcomeWizardPage.Size = new System.Drawing.Size(328, 270);
            this.welcomeWizardPage.Text = "Welcome to the Excel Template wizard";
            // 
            // wizardPageConfiguration
            // 
            this.wizardPageConfiguration.Controls.Add(this.tableLayoutPanel1);
            this.wizardPageConfiguration.DescriptionText = "Select file path, destinations type, and template structure";
            this.wizardPageConfiguration.Name = "wizardPageConfiguration";
            this.wizardPageConfiguration.Size = new System.Drawing.Size(513, 281);
            this.wizardPageConfiguration.Text = "Configurations";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 69F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 144F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 74F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.checkEditIncludeDetails, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.checkEditIncludeHeader, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.groupControl1, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.groupControl2, 3, 5);
            this.tableLayoutPanel1.Controls.Add(this.labelControl1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.buttonEditFileName, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 6;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(513, 281);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // checkEditIncludeDetails
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.checkEditIncludeDetails, 2);
            this.checkEditIncludeDetails.EditValue = true;
            this.checkEditIncludeDetails.Location = new System.Drawing.Point(3, 29);
            this.checkEditIncludeDetails.Name = "checkEditIncludeDetails";
            this.checkEditIncludeDetails.Properties.Caption = "Include Details";
            this.checkEditIncludeDetails.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.checkEditIncludeDetails.Size = new System.Drawing.Size(135, 19);
            this.checkEditIncludeDetails.TabIndex = 2;
            this.checkEditIncludeDetails.CheckedChanged += new System.EventHandler(this.checkEditIncludeDetails_CheckedChanged);
            // 
            // checkEditIncludeHeader
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.checkEditIncludeHeader, 2);
            this.checkEditIncludeHeader.Location = new System.Drawing.Point(3, 59);
            this.checkEditIncludeHeader.Name = "checkEditIncludeHeader";
            this.checkEditIncludeHeader.Properties.Caption = "Include Header";
            this.checkEditIncludeHeader.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.checkEditIncludeHeader.Size = new System.Drawing.Size(135, 19);
            this.checkEditIncludeHeader.TabIndex = 3;
            this.checkEditIncludeHeader.CheckedChanged += new System.EventHandler(this.checkEditIncludeHeader_CheckedChanged);
            // 
            // groupControl1
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.groupControl1, 3);
            this.groupControl1.Controls.Add(this.radioGroupDestination);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl1.Location = new System.Drawing.Point(3, 84);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(281, 194);
            this.groupControl1.TabIndex = 4;
            this.groupControl1.Text = "Destination";
            // 
            // radioGroupDestination
            // 
            this.radioGroupDestination.Location = new System.Drawing.Point(2, 24);
            this.radioGroupDestination.Name = "radioGroupDestination";
            this.radioGroupDestination.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.radioGroupDestination.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroupDestination.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroupDestination.Properties.Columns = 1;
            this.radioGroupDestination.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.radioGroupDestination.Size = new System.Drawing.Size(274, 56);
            this.radioGroupDestination.TabIndex = 0;
            this.radioGroupDestination.EditValueChanged += new System.EventHandler(this.radioGroupDestination_EditValueChanged);
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.tableLayoutPanel2);
            this.groupControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl2.Location = new System.Drawing.Point(290, 84);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(220, 194);
            this.groupControl2.TabIndex = 5;
            this.groupControl2.Text = "Map";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.checkEditCreateMap, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.textEditMapId, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.textEditMapDescription, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.labelControl2, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.labelControl3, 0, 2);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(2, 21);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 4;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(216, 171);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // checkEditCreateMap
            // 
            this.tableLayoutPanel2.SetColumnSpan(this.checkEditCreateMap, 2);
            this.checkEditCreateMap.EditValue = true;
            this.checkEditCreateMap.Location = new System.Drawing.Point(3, 3);
            this.checkEditCreateMap.Name = "checkEditCreateMap";
            this.checkEditCreateMap.Properties.Caption = "Create a map for this template";
            this.checkEditCreateMap.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.checkEditCreateMap.Size = new System.Drawing.Size(210, 19);
            this.checkEditCreateMap.TabIndex = 0;
            this.checkEditCreateMap.Visible = false;
            this.checkEditCreateMap.CheckedChanged += new System.EventHandler(this.checkEditCreateMap_CheckedChanged);
            // 
            // textEditMapId
            // 
            this.textEditMapId.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textEditMapId.Location = new System.Drawing.Point(68, 28);
            this.textEditMapId.Name = "textEditMapId";
            this.textEditMapId.Size = new System.Drawing.Size(145, 20);
            this.textEditMapId.TabIndex = 2;
            this.textEditMapId.EditValueChanged += new System.EventHandler(this.textEditMapId_EditValueChanged);
            this.textEditMapId.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textEditMapId_KeyPress);
            this.textEditMapId.Leave += new System.EventHandler(this.textEditMapId_Leave);
            // 
            // textEditMapDescription
            // 
            this.textEditMapDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textEditMapDescription.Location = new System.Drawing.Point(68, 54);
            this.textEditMapDescription.Name = "textEditMapDescription";
            this.textEditMapDescription.Size = new System.Drawing.Size(145, 20);
            this.textEditMapDescription.TabIndex = 4;
            this.textEditMapDescription.EditValueChanged += new System.EventHandler(this.textEditMapDescription_EditValueChanged);
            // 
            // labelControl2
            // 
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl2.Location = new System.Drawing.Point(3, 28);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(59, 20);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = "Map Id";
            // 
            // labelControl3
            // 
            this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl3.Location = new System.Drawing.Point(3, 54);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(59, 20);
            this.labelControl3.TabIndex = 3;
            this.labelControl3.Text = "Description";
            // 
            // labelControl1
            // 
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl1.Location = new System.Drawing.Point(3, 3);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(63, 20);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "File: ";
            // 
            // buttonEditFileName
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.buttonEditFileName, 3);
            this.buttonEditFileName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonEditFileName.Location = new System.Drawing.Point(72, 3);
            this.buttonEditFileName.Name = "buttonEditFileName";
            this.buttonEditFileName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditFileName.Properties.ReadOnly = true;
            this.buttonEditFileName.Size = new System.Drawing.Size(438, 20);
            this.buttonEditFileName.TabIndex = 1;
            this.buttonEditFileName.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditFileName_ButtonClick);
            this.buttonEditFileName.EditValueChanged += new System.EventHandler(this.buttonEditFileName_EditValueChanged);
            // 
            // completionWizardPage
            // 
            this.completionWizardPage.Controls.Add(this.memoMessage);
            this.completionWizardPage.FinishText = "";
            this.completionWizardPage.Name = "completionWizardPage";
            this.completionWizardPage.ProceedText = "To create the template, click Finish ";
            this.completionWizardPage.Size = new System.Drawing.Size(328, 293);
            this.completionWizardPage.Text = "Summary";
            // 
            // memoMessage
            // 
            this.memoMessage.EditValue = "Please note: \'Trust access to the VBA project object model\' in Excel \'Macro Settin" +
    "gs\' must be checked \rbefore creating the new template.";
            this.memoMessage.Location = new System.Drawing.Point(0, 220);
            this.memoMessage.Name = "memoMessage";
            this.memoMessage.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.memoMessage.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.memoMessage.Properties.Appearance.ForeColor = System.Drawing.Color.Red;
            this.memoMessage.Properties.Appearance.Options.UseBackColor = true;
            this.memoMessage.Properties.Appearance.Options.UseFont = true;
            this.memoMessage.Properties.Appearance.Options.UseForeColor = true;
            this.memoMessage.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.memoMessage.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.memoMessage.Size = new System.Drawing.Size(325, 52);
            this.memoMessage.TabIndex = 13;
            this.memoMessage.UseOptimizedRendering = true;
            // 
            // wizardPageMain
            // 
            this.wizardPageMain.Controls.Add(this.panel2);
            this.wizardPageMain.DescriptionText = "Select Group, Node Type and Node";
            this.wizardPageMain.Name = "wizardPageMain";
            this.wizardPageMain.Size = new System.Drawing.Size(513, 281);
            this.wizardPageMain.Text = "Microsoft Dynamics GP";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panelControl);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(513, 281);
            this.panel2.TabIndex = 0;
            // 
            // panelControl
            // 
            this.panelControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl.Location = new System.Drawing.Point(0, 0);
            this.panelControl.Name = "panelControl";
            this.panelControl.Size = new System.Drawing.Size(513, 281);
            this.panelControl.TabIndex = 0;
            // 
            // wizardPageHeader
            // 
            this.wizardPageHeader.Controls.Add(this.tableLayoutPanel3);
            this.wizardPageHeader.DescriptionText = "Select columns you want to display in the header";
            this.wizardPageHeader.Name = "wizardPageHeader";
            this.wizardPageHeader.Size = new System.Drawing.Size(513, 281);
            this.wizardPageHeader.Text = "Microsoft Dynamics GP";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.groupControlHeader, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.gridControlHeaderColumns, 0, 1);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(513, 281);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // groupControlHeader
            // 
            this.tableLayoutPanel3.SetColumnSpan(this.groupControlHeader, 2);
            this.groupControlHeader.Controls.Add(this.tableLayoutPanel11);
            this.groupControlHeader.Location = new System.Drawing.Point(3, 3);
            this.groupControlHeader.Name = "groupControlHeader";
            this.groupControlHeader.Size = new System.Drawing.Size(507, 52);
            this.groupControlHeader.TabIndex = 0;
            this.groupControlHeader.Text = "Header";
            // 
            // tableLayoutPanel11
            // 
            this.tableLayoutPanel11.ColumnCount = 2;
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 17.68293F));
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 82.31707F));
            this.tableLayoutPanel11.Controls.Add(this.labelControlHeader, 0, 0);
            this.tableLayoutPanel11.Controls.Add(this.textEditHeaderObject, 1, 0);
            this.tableLayoutPanel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel11.Location = new System.Drawing.Point(2, 21);
            this.tableLayoutPanel11.Name = "tableLayoutPanel11";
            this.tableLayoutPanel11.RowCount = 3;
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel11.Size = new System.Drawing.Size(503, 29);
            this.tableLayoutPanel11.TabIndex = 0;
            // 
            // labelControlHeader
            // 
            this.labelControlHeader.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControlHeader.Location = new System.Drawing.Point(3, 3);
            this.labelControlHeader.Name = "labelControlHeader";
            this.labelControlHeader.Size = new System.Drawing.Size(80, 20);
            this.labelControlHeader.TabIndex = 0;
            this.labelControlHeader.Text = "<HeaderObjectName>";
            // 
            // textEditHeaderObject
            // 
            this.textEditHeaderObject.Location = new System.Drawing.Point(91, 3);
            this.textEditHeaderObject.Name = "textEditHeaderObject";
            this.textEditHeaderObject.Properties.ReadOnly = true;
            this.textEditHeaderObject.Size = new System.Drawing.Size(409, 20);
            this.textEditHeaderObject.TabIndex = 1;
            // 
            // gridControlHeaderColumns
            // 
            this.tableLayoutPanel3.SetColumnSpan(this.gridControlHeaderColumns, 2);
            this.gridControlHeaderColumns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlHeaderColumns.Location = new System.Drawing.Point(3, 61);
            this.gridControlHeaderColumns.MainView = this.gridViewHeader;
            this.gridControlHeaderColumns.Name = "gridControlHeaderColumns";
            this.gridControlHeaderColumns.Size = new System.Drawing.Size(507, 217);
            this.gridControlHeaderColumns.TabIndex = 1;
            this.gridControlHeaderColumns.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewHeader});
            // 
            // gridViewHeader
            // 
            this.gridViewHeader.GridControl = this.gridControlHeaderColumns;
            this.gridViewHeader.Name = "gridViewHeader";
            this.gridViewHeader.OptionsSelection.MultiSelect = true;
            this.gridViewHeader.OptionsView.ShowGroupPanel = false;
            this.gridViewHeader.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridViewHeader_CustomDrawCell);
            this.gridViewHeader.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridViewHeader_CellValueChanging);
            // 
            // wizardPageDetails
            // 
            this.wizardPageDetails.Controls.Add(this.tableLayoutPanel4);
            this.wizardPageDetails.DescriptionText = "Select columns you want to display in the details";
            this.wizardPageDetails.Name = "wizardPageDetails";
            this.wizardPageDetails.Size = new System.Drawing.Size(513, 281);
            this.wizardPageDetails.Text = "Microsoft Dynamics GP";
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Controls.Add(this.groupControlDetails, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.gridControlDetailsColumns, 0, 1);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 2;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(513, 281);
            this.tableLayoutPanel4.TabIndex = 0;
            // 
            // groupControlDetails
            // 
            this.tableLayoutPanel4.SetColumnSpan(this.groupControlDetails, 2);
            this.groupControlDetails.Controls.Add(this.tableLayoutPanel12);
            this.groupControlDetails.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupControlDetails.Location = new System.Drawing.Point(3, 3);
            this.groupControlDetails.Name = "groupControlDetails";
            this.groupControlDetails.Size = new System.Drawing.Size(507, 52);
            this.groupControlDetails.TabIndex = 0;
            this.groupControlDetails.Text = "Details";
            // 
            // tableLayoutPanel12
            // 
            this.tableLayoutPanel12.ColumnCount = 2;
            this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 17.68293F));
            this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 82.31707F));
            this.tableLayoutPanel12.Controls.Add(this.labelControlDetails, 0, 0);
            this.tableLayoutPanel12.Controls.Add(this.textEditDetailsObject, 1, 0);
            this.tableLayoutPanel12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel12.Location = new System.Drawing.Point(2, 21);
            this.tableLayoutPanel12.Name = "tableLayoutPanel12";
            this.tableLayoutPanel12.RowCount = 1;
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutPanel12.Size = new System.Drawing.Size(503, 29);
            this.tableLayoutPanel12.TabIndex = 0;
            // 
            // labelControlDetails
            // 
            this.labelControlDetails.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControlDetails.Location = new System.Drawing.Point(3, 3);
            this.labelControlDetails.Name = "labelControlDetails";
            this.labelControlDetails.Size = new System.Drawing.Size(80, 20);
            this.labelControlDetails.TabIndex = 0;
            this.labelControlDetails.Text = "<DetailsObjectName>";
            // 
            // textEditDetailsObject
            // 
            this.textEditDetailsObject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textEditDetailsObject.Location = new System.Drawing.Point(91, 3);
            this.textEditDetailsObject.Name = "textEditDetailsObject";
            this.textEditDetailsObject.Properties.ReadOnly = true;
            this.textEditDetailsObject.Size = new System.Drawing.Size(409, 20);
            this.textEditDetailsObject.TabIndex = 1;
            // 
            // gridControlDetailsColumns
            // 
            this.tableLayoutPanel4.SetColumnSpan(this.gridControlDetailsColumns, 2);
            this.gridControlDetailsColumns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlDetailsColumns.Location = new System.Drawing.Point(3, 61);
            this.gridControlDetailsColumns.MainView = this.gridViewDetails;
            this.gridControlDetailsColumns.Name = "gridControlDetailsColumns";
            this.gridControlDetailsColumns.Size = new System.Drawing.Size(507, 217);
            this.gridControlDetailsColumns.TabIndex = 1;
            this.gridControlDetailsColumns.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewDetails});
            // 
            // gridViewDetails
            // 
            this.gridViewDetails.GridControl = this.gridControlDetailsColumns;
            this.gridViewDetails.Name = "gridViewDetails";
            this.gridViewDetails.OptionsView.ShowGroupPanel = false;
            this.gridViewDetails.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridViewDetails_CustomDrawCell);
            this.gridViewDetails.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridViewDetails_CellValueChanging);
            // 
            // wizardPageHeaderOrder
            // 
            this.wizardPageHeaderOrder.Controls.Add(this.treeListHeader);
            this.wizardPageHeaderOrder.DescriptionText = "Select the order of header columns";
            this.wizardPageHeaderOrder.Name = "wizardPageHeaderOrder";
            this.wizardPageHeaderOrder.Size = new System.Drawing.Size(513, 281);
            this.wizardPageHeaderOrder.Text = "Microsoft Dynamics GP";
            // 
            // treeListHeader
            // 
            this.treeListHeader.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1});
            this.treeListHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeListHeader.FixedLineWidth = 1;
            this.treeListHeader.Location = new System.Drawing.Point(0, 0);
            this.treeListHeader.Name = "treeListHeader";
            this.treeListHeader.OptionsBehavior.DragNodes = true;
            this.treeListHeader.OptionsBehavior.Editable = false;
            this.treeListHeader.OptionsView.ShowColumns = false;
            this.treeListHeader.OptionsView.ShowHorzLines = false;
            this.treeListHeader.OptionsView.ShowIndicator = false;
            this.treeListHeader.Size = new System.Drawing.Size(513, 281);
            this.treeListHeader.TabIndex = 3;
            this.treeListHeader.TreeLineStyle = DevExpress.XtraTreeList.LineStyle.Solid;
            this.treeListHeader.AfterDragNode += new DevExpress.XtraTreeList.AfterDragNodeEventHandler(this.treeListHeader_AfterDragNode);
            this.treeListHeader.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeListHeader_DragDrop);
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.Caption = "treeListColumn1";
            this.treeListColumn1.FieldName = "treeListColumn1";
            this.treeListColumn1.MinWidth = 49;
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.VisibleIndex = 0;
            // 
            // wizardPageDetailsOrder
            // 
            this.wizardPageDetailsOrder.Controls.Add(this.treeListDetails);
            this.wizardPageDetailsOrder.DescriptionText = "Select the order of details columns";
            this.wizardPageDetailsOrder.Name = "wizardPageDetailsOrder";
            this.wizardPageDetailsOrder.Size = new System.Drawing.Size(513, 281);
            this.wizardPageDetailsOrder.Text = "Microsoft Dynamics GP";
            // 
            // treeListDetails
            // 
            this.treeListDetails.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn2});
            this.treeListDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeListDetails.FixedLineWidth = 1;
            this.treeListDetails.Location = new System.Drawing.Point(0, 0);
            this.treeListDetails.Name = "treeListDetails";
            this.treeListDetails.OptionsBehavior.DragNodes = true;
            this.treeListDetails.OptionsBehavior.Editable = false;
            this.treeListDetails.OptionsView.ShowColumns = false;
            this.treeListDetails.OptionsView.ShowHorzLines = false;
            this.treeListDetails.OptionsView.ShowIndicator = false;
            this.treeListDetails.Size = new System.Drawing.Size(513, 281);
            this.treeListDetails.TabIndex = 4;
            this.treeListDetails.TreeLineStyle = DevExpress.XtraTreeList.LineStyle.Solid;
            this.treeListDetails.AfterDragNode += new DevExpress.XtraTreeList.AfterDragNodeEventHandler(this.treeListDetails_AfterDragNode);
            this.treeListDetails.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeListDetails_DragDrop);
            // 
            // treeListColumn2
            // 
            this.treeListColumn2.Caption = "treeListColumn1";
            this.treeListColumn2.FieldName = "treeListColumn1";
            this.treeListColumn2.MinWidth = 49;
            this.treeListColumn2.Name = "treeListColumn2";
            this.treeListColumn2.Visible = true;
            this.treeListColumn2.VisibleIndex = 0;
            // 
            // wizardPageCopyHeader
            // 
            this.wizardPageCopyHeader.Controls.Add(this.gridControlCopyFromHeader);
            this.wizardPageCopyHeader.DescriptionText = "Select the header field you want to copy to each details field";
            this.wizardPageCopyHeader.Name = "wizardPageCopyHeader";
            this.wizardPageCopyHeader.Size = new System.Drawing.Size(513, 281);
            // 
            // gridControlCopyFromHeader
            // 
            this.gridControlCopyFromHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlCopyFromHeader.Location = new System.Drawing.Point(0, 0);
            this.gridControlCopyFromHeader.MainView = this.gridViewCopyFromHeader;
            this.gridControlCopyFromHeader.Name = "gridControlCopyFromHeader";
            this.gridControlCopyFromHeader.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemComboBox});
            this.gridControlCopyFromHeader.Size = new System.Drawing.Size(513, 281);
            this.gridControlCopyFromHeader.TabIndex = 0;
            this.gridControlCopyFromHeader.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewCopyFromHeader});
            // 
            // gridViewCopyFromHeader
            // 
            this.gridViewCopyFromHeader.GridControl = this.gridControlCopyFromHeader;
            this.gridViewCopyFromHeader.Name = "gridViewCopyFromHeader";
            this.gridViewCopyFromHeader.OptionsCustomization.AllowSort = false;
            this.gridViewCopyFromHeader.OptionsView.ShowGroupPanel = false;
            this.gridViewCopyFromHeader.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridViewCopyFromHeader_CellValueChanging);
            // 
            // repositoryItemComboBox
            // 
            this.repositoryItemComboBox.AutoHeight = false;
            this.repositoryItemComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox.Name = "repositoryItemComboBox";
            this.repositoryItemComboBox.CloseUp += new DevExpress.XtraEditors.Controls.CloseUpEventHandler(this.repositoryItemComboBox_CloseUp);
            // 
            // timer
            // 
            this.timer.Interval = 50;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // FormExcelTemplateWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(545, 426);
            this.ControlBox = false;
            this.Controls.Add(this.wizardControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpContextKey = 100076;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormExcelTemplateWizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New Excel Template Wizard";
            this.Load += new System.EventHandler(this.FormExcelTemplateWizard_Load);
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl)).EndInit();
            this.wizardControl.ResumeLayout(false);
            this.wizardPageConfiguration.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditIncludeDetails.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditIncludeHeader.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupDestination.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCreateMap.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMapId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMapDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditFileName.Properties)).EndInit();
            this.completionWizardPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoMessage.Properties)).EndInit();
            this.wizardPageMain.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl)).EndInit();
            this.wizardPageHeader.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControlHeader)).EndInit();
            this.groupControlHeader.ResumeLayout(false);
            this.tableLayoutPanel11.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textEditHeaderObject.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlHeaderColumns)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewHeader)).EndInit();
            this.wizardPageDetails.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControlDetails)).EndInit();
            this.groupControlDetails.ResumeLayout(false);
            this.tableLayoutPanel12.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textEditDetailsObject.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlDetailsColumns)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDetails)).EndInit();
            this.wizardPageHeaderOrder.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeListHeader)).EndInit();
            this.wizardPageDetailsOrder.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeListDetails)).EndInit();
            this.wizardPageCopyHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlCopyFromHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewCopyFromHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
