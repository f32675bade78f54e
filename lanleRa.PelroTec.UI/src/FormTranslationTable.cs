/*
 * Written for the build from its caller (the GP add-in's menu, which opens it with no arguments):
 * translation table setup. Lists the translation tables by name; the chosen one (or a new one) shows
 * its name, display name, description and its lines (from value, to value), which Save stores and
 * Delete removes through the TranslationTable entity and its checks.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.UI
{
    /// <summary>
    /// Edits translation tables. The list on the left holds table ids, and picking one loads that
    /// entity into the text boxes and into _lines, which is bound to the grid. _table is the record
    /// every button acts on. ShowTable is the only place that replaces it, whether on load, on a
    /// list pick, on New or after Delete. Save copies the fields and grid rows back onto _table
    /// before calling the entity's CheckRequired and Save.
    /// </summary>
    public class FormTranslationTable : PelroTecXtraForm
    {
        /// <summary>
        /// The record now shown. This is a fresh, unsaved TranslationTable when nothing in the list
        /// is picked.
        /// </summary>
        private TranslationTable _table;
        /// <summary>
        /// Grid edits stay in this two-column table, holding FromValue and ToValue, and reach the
        /// entity only on Save.
        /// </summary>
        private readonly DataTable _lines = new DataTable();

        private ListBox lstTables;
        private Label lblId;
        private TextBox txtId;
        private Label lblDisplayName;
        private TextBox txtDisplayName;
        private Label lblDescription;
        private TextBox txtDescription;
        private DataGridView dgvLines;
        private SimpleButton btnNew;
        private SimpleButton btnSave;
        private SimpleButton btnDelete;

        public FormTranslationTable()
        {
            InitializeComponent();
        }

        private void FormTranslationTable_Load(object sender, EventArgs e)
        {
            // With auto-generation off, only the two columns below appear, mapped onto _lines by
            // DataPropertyName.
            dgvLines.AutoGenerateColumns = false;
            dgvLines.Columns.Add(new DataGridViewTextBoxColumn { Name = "colFrom", DataPropertyName = "FromValue", HeaderText = "From" });
            dgvLines.Columns.Add(new DataGridViewTextBoxColumn { Name = "colTo", DataPropertyName = "ToValue", HeaderText = "To" });
            _lines.Columns.Add("FromValue");
            _lines.Columns.Add("ToValue");
            dgvLines.DataSource = _lines;
            FillTables();
            ShowTable(new TranslationTable());
        }

        private void FillTables()
        {
            // The list is rebuilt whole, so saved ids appear and deleted ones vanish. Clearing it
            // can raise SelectedIndexChanged with no item, which the null check there ignores.
            lstTables.Items.Clear();
            foreach (var table in EntityBase.GetList<TranslationTable>().OrderBy(t => t.Id))
                lstTables.Items.Add(table.Id);
        }

        private void ShowTable(TranslationTable table)
        {
            _table = table;
            txtId.Text = table.Id;
            // Only a new table's name can be typed; an existing one keeps its stored id.
            txtId.ReadOnly = table.DisplayingExistingRecord;
            txtDisplayName.Text = table.DisplayName;
            txtDescription.Text = table.Description;
            // The rows are cleared first so lines of the previously shown table don't remain.
            _lines.Rows.Clear();
            foreach (var line in table.Lines.OrderBy(l => l.FromValue))
                _lines.Rows.Add(line.FromValue, line.ToValue);
        }

        private void lstTables_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstTables.SelectedItem != null)
                ShowTable(EntityBase.Get<TranslationTable>(lstTables.SelectedItem.ToString()));
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            // ClearSelected raises SelectedIndexChanged with a null item, which is ignored, and
            // then a blank table is shown.
            lstTables.ClearSelected();
            ShowTable(new TranslationTable());
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // This commits a cell still being edited so its value is in _lines before the copy.
            dgvLines.EndEdit();
            _table.Id = txtId.Text;
            _table.DisplayName = txtDisplayName.Text;
            _table.Description = txtDescription.Text;
            // The table's own line list is refilled, so lines no longer in the grid go with it.
            _table.Lines.Clear();
            // A cell left empty holds DBNull, whose ToString gives "", so such a line gets an
            // empty value.
            foreach (DataRow row in _lines.Rows)
                _table.Lines.Add(new TranslationTableLine(_table, row["FromValue"].ToString(), row["ToValue"].ToString()));
            try
            {
                // Save is not called when CheckRequired fails. Either failure returns with the
                // user's edits still on screen.
                if (!_table.CheckRequired() || !_table.Save())
                    return;
            }
            catch (Exception ex)
            {
                MessageHelper.Show(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            FillTables();
            // Picking the saved id raises SelectedIndexChanged, which reloads the table through
            // Get.
            lstTables.SelectedItem = _table.Id;
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // A table that was never saved isn't deleted. If Delete returns false, the form is
            // left unchanged.
            if (!_table.DisplayingExistingRecord || !_table.Delete())
                return;
            FillTables();
            ShowTable(new TranslationTable());
        }

        private void InitializeComponent()
        {
            lstTables = new ListBox();
            lblId = new Label();
            txtId = new TextBox();
            lblDisplayName = new Label();
            txtDisplayName = new TextBox();
            lblDescription = new Label();
            txtDescription = new TextBox();
            dgvLines = new DataGridView();
            btnNew = new SimpleButton();
            btnSave = new SimpleButton();
            btnDelete = new SimpleButton();
            SuspendLayout();
            lstTables.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            lstTables.Location = new System.Drawing.Point(12, 12);
            lstTables.Name = "lstTables";
            lstTables.Size = new System.Drawing.Size(160, 340);
            lstTables.SelectedIndexChanged += lstTables_SelectedIndexChanged;
            lblId.Location = new System.Drawing.Point(184, 15);
            lblId.Name = "lblId";
            lblId.Size = new System.Drawing.Size(90, 20);
            lblId.Text = "Table Name";
            txtId.Location = new System.Drawing.Point(280, 12);
            txtId.Name = "txtId";
            txtId.Size = new System.Drawing.Size(200, 20);
            lblDisplayName.Location = new System.Drawing.Point(184, 41);
            lblDisplayName.Name = "lblDisplayName";
            lblDisplayName.Size = new System.Drawing.Size(90, 20);
            lblDisplayName.Text = "Display Name";
            txtDisplayName.Location = new System.Drawing.Point(280, 38);
            txtDisplayName.Name = "txtDisplayName";
            txtDisplayName.Size = new System.Drawing.Size(200, 20);
            lblDescription.Location = new System.Drawing.Point(184, 67);
            lblDescription.Name = "lblDescription";
            lblDescription.Size = new System.Drawing.Size(90, 20);
            lblDescription.Text = "Description";
            txtDescription.Location = new System.Drawing.Point(280, 64);
            txtDescription.Name = "txtDescription";
            txtDescription.Size = new System.Drawing.Size(300, 20);
            dgvLines.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgvLines.Location = new System.Drawing.Point(184, 94);
            dgvLines.Name = "dgvLines";
            dgvLines.Size = new System.Drawing.Size(396, 258);
            btnNew.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnNew.Location = new System.Drawing.Point(343, 362);
            btnNew.Name = "btnNew";
            btnNew.Size = new System.Drawing.Size(75, 23);
            btnNew.Text = "New";
            btnNew.Click += btnNew_Click;
            btnSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnSave.Location = new System.Drawing.Point(424, 362);
            btnSave.Name = "btnSave";
            btnSave.Size = new System.Drawing.Size(75, 23);
            btnSave.Text = "Save";
            btnSave.Click += btnSave_Click;
            btnDelete.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnDelete.Location = new System.Drawing.Point(505, 362);
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new System.Drawing.Size(75, 23);
            btnDelete.Text = "Delete";
            btnDelete.Click += btnDelete_Click;
            ClientSize = new System.Drawing.Size(592, 397);
            Controls.Add(lstTables);
            Controls.Add(lblId);
            Controls.Add(txtId);
            Controls.Add(lblDisplayName);
            Controls.Add(txtDisplayName);
            Controls.Add(lblDescription);
            Controls.Add(txtDescription);
            Controls.Add(dgvLines);
            Controls.Add(btnNew);
            Controls.Add(btnSave);
            Controls.Add(btnDelete);
            Name = "FormTranslationTable";
            Text = "Translation Table Setup";
            Load += FormTranslationTable_Load;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
