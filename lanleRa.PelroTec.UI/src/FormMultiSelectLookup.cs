/*
 * Written for the build from its callers (FormActivityLog, FormRequestLog, FormWebSecurity): the
 * lookup where several rows are ticked at once. The lookup's table carries a "Select" column; rows
 * whose key column value is listed in SelectedItems (comma separated) start ticked. Select writes
 * the ticked keys, comma separated, into each return target of the lookup and closes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.UI
{
    /// <summary>
    /// Shows a copy of a lookup's data in a grid where each row has a tick box, and hands the
    /// ticked keys back through the lookup's return targets. Load ticks rows from SelectedItems and
    /// builds one grid column per visible column option. btnSelect_Click reads the ticks through
    /// GetSelectedItems and pushes the joined string to each return target. SelectedItems must be
    /// set before the form loads, and Cancel closes without writing anything.
    /// </summary>
    public class FormMultiSelectLookup : PelroTecXtraForm
    {
        private const string SELECT_COLUMN = "Select";

        private readonly LookupOption _lookupOption;
        private readonly string _keyColumn;
        private DataTable _table;

        private DataGridView dgvSelect;
        private SimpleButton btnSelect;
        private SimpleButton btnCancel;

        public FormMultiSelectLookup(LookupOption lookupOption, string keyColumn)
        {
            InitializeComponent();
            _lookupOption = lookupOption;
            _keyColumn = keyColumn;
            // With this empty default, no row starts ticked unless the caller sets SelectedItems.
            SelectedItems = string.Empty;
        }

        /// <summary>
        /// The keys ticked when the lookup opens, comma separated, as the caller's text box holds them.
        /// </summary>
        public string SelectedItems { get; set; }

        private void FormMultiSelectLookup_Load(object sender, EventArgs e)
        {
            Text = _lookupOption.WindowTitle;
            // Ticks are written to this copy, so they never reach the lookup's own table.
            _table = _lookupOption.GetData().Copy();
            // Blanks are dropped, duplicates merge and matching is case-sensitive; for example, "
            // A, B,,A " gives {A, B}.
            var selected = new HashSet<string>(SelectedItems.Split(',').Select(s => s.Trim()).Where(s => s.Length > 0));
            foreach (DataRow row in _table.Rows)
            {
                // The table must already have a Select column; the strings stored here match the
                // check box column's TrueValue and FalseValue.
                row[SELECT_COLUMN] = selected.Contains(row[_keyColumn].ToString()).ToString();
            }

            // This keeps binding from adding a grid column for every table column, including
            // hidden ones.
            dgvSelect.AutoGenerateColumns = false;
            foreach (ColumnOption option in _lookupOption.ColumnOption.Where(o => o.Visible))
            {
                DataGridViewColumn column = option.ColumnName == SELECT_COLUMN
                    ? new DataGridViewCheckBoxColumn { TrueValue = bool.TrueString, FalseValue = bool.FalseString }
                    : (DataGridViewColumn)new DataGridViewTextBoxColumn { ReadOnly = true };
                column.Name = "col" + option.ColumnName;
                column.DataPropertyName = option.ColumnName;
                column.HeaderText = option.ColumnDescription;
                dgvSelect.Columns.Add(column);
            }
            dgvSelect.DataSource = _table;
        }

        /// <summary>
        /// The ticked keys in the table's row order, comma separated.
        /// </summary>
        public string GetSelectedItems()
        {
            // Commits a tick that is still being edited, so the last click is counted.
            dgvSelect.EndEdit();
            // Output follows row order, not click order: rows A, B, C with A and C ticked give
            // "A,C".
            return string.Join(",", _table.Rows.Cast<DataRow>()
                .Where(r => string.Equals(r[SELECT_COLUMN].ToString(), bool.TrueString, StringComparison.OrdinalIgnoreCase))
                .Select(r => r[_keyColumn].ToString()));
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            string items = GetSelectedItems();
            foreach (ReturnToTextBoxOption option in _lookupOption.ReturnToOptions)
            {
                option.UpdateValue(items);
            }
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            dgvSelect = new DataGridView();
            btnSelect = new SimpleButton();
            btnCancel = new SimpleButton();
            SuspendLayout();
            dgvSelect.AllowUserToAddRows = false;
            dgvSelect.AllowUserToDeleteRows = false;
            dgvSelect.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgvSelect.Location = new System.Drawing.Point(12, 12);
            dgvSelect.Name = "dgvSelect";
            dgvSelect.Size = new System.Drawing.Size(460, 300);
            btnSelect.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnSelect.Location = new System.Drawing.Point(316, 322);
            btnSelect.Name = "btnSelect";
            btnSelect.Size = new System.Drawing.Size(75, 23);
            btnSelect.Text = "Select";
            btnSelect.Click += btnSelect_Click;
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.Location = new System.Drawing.Point(397, 322);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.Text = "Cancel";
            btnCancel.Click += btnCancel_Click;
            ClientSize = new System.Drawing.Size(484, 357);
            Controls.Add(dgvSelect);
            Controls.Add(btnSelect);
            Controls.Add(btnCancel);
            Name = "FormMultiSelectLookup";
            StartPosition = FormStartPosition.CenterParent;
            Load += FormMultiSelectLookup_Load;
            ResumeLayout(false);
        }
    }
}
