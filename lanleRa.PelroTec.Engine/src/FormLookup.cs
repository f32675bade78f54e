/*
 * Shows a lookup's rows in a read-only grid whose find panel is always visible, then writes the
 * focused row's chosen columns into the caller's editors. On load it copies the lookup's table
 * into its own DataSet, shows only the columns flagged visible, seeds the find text and moves
 * focus to the search box. Select, Enter, or a double click on a data cell either replaces the
 * target text or, in insert mode, splices the value in at a stored position. With the variables
 * flag set, values beginning with TV_ are wrapped in braces.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace lanleRa.PelroTec.Engine
{
    public partial class FormLookup : PelroTecXtraForm
    {
        /// <summary>
        /// Holds a copy of the lookup's table, because a DataTable can belong to only one DataSet
        /// and the original may already have one.
        /// </summary>
        private DataSet _ds = new DataSet();

        private LookupOption _lookupOption;
        /// <summary>
        /// When true, selection splices the value into existing text through ReturnInsert instead
        /// of replacing it through Return.
        /// </summary>
        private bool _insertText;
        /// <summary>
        /// Character index into the target's current text; it must lie between 0 and that text's
        /// length, or string.Insert throws.
        /// </summary>
        private int _position;

        private string _defaultLookupText = string.Empty;

        /// <summary>
        /// When true, selected values that start with TV_ are written wrapped in braces.
        /// </summary>
        private bool _variables;

        /// <summary>
        /// Leaves _variables false, so TV_ values are written as plain text.
        /// </summary>
        public FormLookup(LookupOption lookupOption)
        {
            InitializeComponent();
            _lookupOption = lookupOption;
            _insertText = false;
            _position = 0;
        }

        /// <summary>
        /// Insert mode stays off and _position stays at its default of 0.
        /// </summary>
        public FormLookup(LookupOption lookupOption, bool variables)
        {
            InitializeComponent();
            _lookupOption = lookupOption;
            _variables = variables;
        }

        public FormLookup(LookupOption lookupOption, bool insert, int position, bool variables)
        {
            InitializeComponent();
            _lookupOption = lookupOption;
            _insertText = insert;
            _position = position;
            _variables = variables;
        }

        public string DefaultLookupText
        {
            get { return _defaultLookupText; }
            set { _defaultLookupText = value; }
        }

        /// <summary>
        /// Any failure in GetData or column setup is shown to the user and leaves an empty grid;
        /// the find text and focus are still applied afterwards.
        /// </summary>
        private void FormLookup_Load(object sender, EventArgs e)
        {
            Text = _lookupOption.WindowTitle;
            try
            {
                DataTable tableData = _lookupOption.GetData();
                _ds.Tables.Add(tableData.Copy());
                gridControl1.DataSource = _ds;
                gridControl1.DataMember = _ds.Tables[0].TableName;
                EditColumns();
            }
            catch (Exception ex) { MessageHelper.Show(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error); }
            // A non-empty default text filters the rows as soon as the form opens.
            dgvSelect.FindFilterText = _defaultLookupText;
            // Use BeginInvoke to postpone focus placement in the search box 
            // until the Find Panel is visible and a focus can be set.
            this.BeginInvoke(new MethodInvoker(dgvSelect.FocusFindEdit));
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            if (_insertText == false)
            {
                Return();
            }
            else
            {
                ReturnInsert();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void dgvSelect_DoubleClick(object sender, EventArgs e)
        {
            //If we wanted to allow the double click at any point on the grid
            //We would move the contents of dgvSelect_MouseDown to here
            //and remove the dgvSelect_MouseDown to stop duplicate recording
        }

        /// <summary>
        /// Single clicks return early, and only a double click that lands on a data cell selects,
        /// so clicks on headers or empty space do nothing. The DoubleClick handler stays empty so
        /// one double click cannot select twice.
        /// </summary>
        private void dgvSelect_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Clicks < 2)
                return;
            GridView view = sender as GridView;
            GridHitInfo hi = view.CalcHitInfo(e.Location);
            if (hi.HitTest != GridHitTest.RowCell)
                return;

            if (_insertText == false)
            {
                Return();
            }
            else
            {
                ReturnInsert();
            }
        }

        /// <summary>
        /// The form is hidden first and closed at the end even when the grid has no rows, in which
        /// case nothing is written.
        /// </summary>
        private void Return()
        {
            this.Hide();
            if (dgvSelect.RowCount > 0)
            {
                // SourceColumnToReturnPostition indexes the row's ItemArray, so it follows the
                // column order of the copied table, not the order of the visible grid.
                foreach (ReturnToTextBoxOption options in _lookupOption.ReturnToOptions)
                {
                    // A TV_ value goes to ReturnToTextBox in braces, for example "TV_Total"
                    // becomes "{TV_Total}"; any other value goes to the first non-null target
                    // among text box, text edit, rich text and lookup edit.
                    if (_variables)
                    {
                        if (options.ReturnToTextBox != null && dgvSelect.GetFocusedDataRow().ItemArray[options.SourceColumnToReturnPostition].ToString().StartsWith("TV_"))
                        {
                            options.ReturnToTextBox.Text = "{" + dgvSelect.GetFocusedDataRow().ItemArray[options.SourceColumnToReturnPostition].ToString() + "}";
                        }
                        else if (options.ReturnToTextBox != null)
                        {
                           options.ReturnToTextBox.Text = dgvSelect.GetFocusedDataRow().ItemArray[options.SourceColumnToReturnPostition].ToString();
                        }
                        else if (options.ReturnToTextEdit != null)
                        {
                            options.ReturnToTextEdit.Text = dgvSelect.GetFocusedDataRow().ItemArray[options.SourceColumnToReturnPostition].ToString();
                        }
                        else if (options.ReturnToRichText != null)
                        {
                            options.ReturnToRichText.Text = dgvSelect.GetFocusedDataRow().ItemArray[options.SourceColumnToReturnPostition].ToString();
                        }
                        else if (options.ReturnToLookUpEdit != null)
                        {
                            options.ReturnToLookUpEdit.SelectedText = dgvSelect.GetFocusedDataRow().ItemArray[options.SourceColumnToReturnPostition].ToString();
                        }
                    }
                    else
                    {
                        if (options.ReturnToTextBox != null)
                        {
                            options.ReturnToTextBox.Text = dgvSelect.GetFocusedDataRow().ItemArray[options.SourceColumnToReturnPostition].ToString();
                        }
                        else if (options.ReturnToTextEdit != null)
                        {
                            options.ReturnToTextEdit.Text = dgvSelect.GetFocusedDataRow().ItemArray[options.SourceColumnToReturnPostition].ToString();
                        }
                        else if (options.ReturnToRichText != null)
                        {
                            options.ReturnToRichText.Text = dgvSelect.GetFocusedDataRow().ItemArray[options.SourceColumnToReturnPostition].ToString();
                        }
                        else if (options.ReturnToLookUpEdit != null)
                        {
                            // The lookup edit gets EditValue set before SelectedText, both to the
                            // same value.
                            options.ReturnToLookUpEdit.EditValue = dgvSelect.GetFocusedDataRow().ItemArray[options.SourceColumnToReturnPostition].ToString();
                            options.ReturnToLookUpEdit.SelectedText = dgvSelect.GetFocusedDataRow().ItemArray[options.SourceColumnToReturnPostition].ToString();
                        }
                    }
                }
            }
            Close();
        }

        /// <summary>
        /// Reads the current text from each non-null target, with later targets overwriting earlier
        /// ones, so a lookup edit's selected text wins. The value is then inserted at _position
        /// with a space on each side: "A+B" at position 2 with value "X" becomes "A+ X B", and
        /// "TV_Rate" is inserted as " {TV_Rate} ".
        /// </summary>
        private void ReturnInsert()
        {
            this.Hide();
            if (dgvSelect.RowCount > 0)
            {
                foreach (ReturnToTextBoxOption options in _lookupOption.ReturnToOptions)
                {
                    string text = string.Empty;
                    if (options.ReturnToTextBox != null)
                    {
                        text = options.ReturnToTextBox.Text;
                    }
                    if (options.ReturnToTextEdit != null)
                    {
                        text = options.ReturnToTextEdit.Text;
                    }
                    if (options.ReturnToRichText != null)
                    {
                        text = options.ReturnToRichText.Text;
                    }
                    if (options.ReturnToLookUpEdit != null)
                    {
                        text = options.ReturnToLookUpEdit.SelectedText;
                    }

                    if (_variables)
                    {
                        if (dgvSelect.GetFocusedDataRow().ItemArray[options.SourceColumnToReturnPostition].ToString().StartsWith("TV_"))
                        {
                            text = text.Insert(_position, " {" + dgvSelect.GetFocusedDataRow().ItemArray[options.SourceColumnToReturnPostition].ToString() + "} ");
                        }
                        else
                        {
                            text = text.Insert(_position, " " + dgvSelect.GetFocusedDataRow().ItemArray[options.SourceColumnToReturnPostition].ToString() + " ");
                        }
                        
                    }
                    else
                    {
                        text = text.Insert(_position, " " + dgvSelect.GetFocusedDataRow().ItemArray[options.SourceColumnToReturnPostition].ToString() + " ");
                    }

                    // Unlike Return, which writes to a single target, this writes the combined
                    // text back to every non-null target.
                    if (options.ReturnToTextBox != null)
                    {
                        options.ReturnToTextBox.Text = text;
                    }
                    if (options.ReturnToTextEdit != null)
                    {
                        options.ReturnToTextEdit.Text = text;
                    }
                    if (options.ReturnToRichText != null)
                    {
                        options.ReturnToRichText.Text = text;
                    }
                    if (options.ReturnToLookUpEdit != null)
                    {
                        options.ReturnToLookUpEdit.SelectedText = text;
                    }
                }
            }
            Close();
        }

        /// <summary>
        /// Matches each grid column's Name against "col" plus an option's ColumnName, so option
        /// "Price" matches column "colPrice". The first matching option sets visibility, and
        /// columns with no matching option are hidden.
        /// </summary>
        private void EditColumns()
        {
            foreach (GridColumn column in dgvSelect.Columns)
            {
                bool found = false;
                bool visible = false;
                foreach (ColumnOption option in _lookupOption.ColumnOption)
                {
                    if (column.Name == "col" + option.ColumnName)
                    {
                        visible = option.Visible;
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    column.Visible = false;
                }
                else
                {
                    column.Visible = visible;
                    
                }
            }
        }
    }
}
