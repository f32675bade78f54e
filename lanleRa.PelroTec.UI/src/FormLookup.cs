/*
 * Shows a lookup dialog that loads one table from a LookupOption into a read-only grid and copies
 * cells of the chosen row into target text boxes. Load adds the table to the form's DataSet, binds
 * the grid to it and applies the column widths. Typing in the find box builds a DataView over that
 * same first table, filters it by prefix and rebinds the grid to the view. Select or a
 * double-click on the grid runs Return, which reads the selected row from whatever the grid is
 * bound to and then closes the form.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;
namespace lanleRa.PelroTec.UI
{
	public class FormLookup : Form
	{
		#region Properties
		/// <summary>
		/// Set by the constructor and only read afterwards; it supplies the titles, the data, both
		/// column widths and the text boxes that receive the result.
		/// </summary>
		private LookupOption _lookupOption;
		private IContainer components;
		private Button btnSelect;
		private Button btnCancel;
		private DataGridView dgvSelect;
		private DataGridViewTextBoxColumn nodeDataGridViewTextBoxColumn;
		private DataGridViewTextBoxColumn mappedDataGridViewTextBoxColumn;
		private DataGridViewTextBoxColumn groupedColumnDataGridViewTextBoxColumn;
		private Label lblListDescription;
		private BindingSource bindingSource1;
		private TextBox textBox1;
		private Label label1;
		/// <summary>
		/// Holds the one table added at load; filtering and SetWidth both work on Tables[0].
		/// </summary>
		DataSet _ds = new DataSet();
		#endregion Properties
		#region Constructors
		public FormLookup(LookupOption lookupOption)
		{
			InitializeComponent();
			_lookupOption = lookupOption;
		}
		#endregion Constructors
		#region EventHandler
		private void FormLookup_Load(object sender, EventArgs e)
		{
			Text = _lookupOption.WindowTitle;
			lblListDescription.Text = _lookupOption.ListTitle;
			try
			{
				// If GetData or binding throws, the message is shown and the grid stays empty, but
				// the window is still centred.
				_ds.Tables.Add(_lookupOption.GetData());
				dgvSelect.DataSource = _ds;
				dgvSelect.DataMember = _ds.Tables[0].TableName;
				SetWidth();
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			RoutineHelper.CentreWindowsForm(this);
		}
		private void btnSelect_Click(object sender, EventArgs e)
		{
			Return();
		}
		private void btnCancel_Click(object sender, EventArgs e)
		{
			Close();
		}
		private void dgvSelect_RowHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
		{
		}
		private void dgvSelect_DoubleClick(object sender, EventArgs e)
		{
			Return();
		}
		private void Return()
		{
			Hide();
			// With no rows nothing is written and the form just closes.
			if (dgvSelect.RowCount > 0)
			{
				foreach (ReturnToTextBoxOption option in  _lookupOption.ReturnToOptions)
				{
					// MultiSelect is off and selection is by full row, so SelectedRows[0] is the
					// one chosen row. The cell value is converted to its text form.
					option.ReturnToTextBox.Text = Convert.ToString(dgvSelect.SelectedRows[0].Cells[option.SourceColumnToReturnPostition].Value);
				}
			}
			Close();
		}
		private void textBox1_Leave(object sender, EventArgs e)
		{
		}
		private void SetWidth()
		{
			// Needs at least two columns. It is called again after every rebinding because the
			// grid regenerates its columns.
			dgvSelect.Columns[0].Width = _lookupOption.Column1Width;
			dgvSelect.Columns[1].Width = _lookupOption.Column2Width;
		}
		private void textBox1_TextChanged(object sender, EventArgs e)
		{
			try
			{
				// The filter uses the first table column unless the user has sorted the grid, in
				// which case it follows the sorted column.
				string sortColumnName = _ds.Tables[0].Columns[0].ColumnName;
				if (dgvSelect.SortedColumn != null)
					sortColumnName = dgvSelect.SortedColumn.Name;
				// The view is sorted on the filter column, starts with no row filter and holds
				// only current rows.
				DataView dv = new DataView(_ds.Tables[0], string.Empty, sortColumnName, DataViewRowState.CurrentRows);
				dv.Find(textBox1.Text.Trim());
				dv.RowFilter = string.Empty;
				dgvSelect.DataSource = _ds.Tables[0];
				// Prefix match on the filter column: typing "ab" with a column named Name gives
				// [Name] like 'ab%'.
				dv.RowFilter = "[" + sortColumnName.Trim() + "] like '" + EscapeLikeValue(textBox1.Text.Trim()) + "%'";
				// Binding to the view means a later Return reads the selected row from the
				// filtered rows.
				dgvSelect.DataSource = dv;
				SetWidth();
			}
			catch (Exception)
			{
			}
		}
		#endregion EventHandler
		#region Methods
		/// <summary>
		/// Wildcard and bracket characters are wrapped in brackets so they match literally, and
		/// single quotes are doubled so the text stays inside the quoted literal. For example,
		/// "50%" becomes "50[%]" and "O'Neil" becomes "O''Neil".
		/// </summary>
		private static string EscapeLikeValue(string value)
		{
			// A string with none of the special characters comes back unchanged, for example "abc"
			// stays "abc".
			StringBuilder sb = new StringBuilder(value.Length);
			foreach (char ch in value)
			{
				if (ch == '*' || ch == '%' || ch == '[' || ch == ']')
					sb.Append('[').Append(ch).Append(']');
				else if (ch == '\'')
					sb.Append("''");
				else
					sb.Append(ch);
			}
			return sb.ToString();
		}
		protected override void Dispose(bool disposing)
		{
			// Releases the container that owns the binding source before the base form is
			// disposed.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			components = new Container();
			DataGridViewCellStyle alternatingStyle = new DataGridViewCellStyle();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FormLookup));
			btnSelect = new Button();
			btnCancel = new Button();
			dgvSelect = new DataGridView();
			nodeDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
			mappedDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
			groupedColumnDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
			lblListDescription = new Label();
			bindingSource1 = new BindingSource(components);
			textBox1 = new TextBox();
			label1 = new Label();
			((ISupportInitialize)dgvSelect).BeginInit();
			((ISupportInitialize)bindingSource1).BeginInit();
			SuspendLayout();
			// btnSelect
			btnSelect.BackColor = SystemColors.Control;
			btnSelect.Image = Properties.Resources._16_succeeded;
			btnSelect.ImageAlign = ContentAlignment.MiddleLeft;
			btnSelect.Location = new Point(240, 253);
			btnSelect.Name = "btnSelect";
			btnSelect.Size = new Size(75, 23);
			btnSelect.TabIndex = 3;
			btnSelect.Text = "Select";
			btnSelect.TextAlign = ContentAlignment.MiddleRight;
			btnSelect.UseVisualStyleBackColor = false;
			btnSelect.Click += new EventHandler(btnSelect_Click);
			// btnCancel
			btnCancel.BackColor = SystemColors.Control;
			btnCancel.FlatAppearance.BorderColor = SystemColors.ButtonShadow;
			btnCancel.Image = Properties.Resources._16_close;
			btnCancel.ImageAlign = ContentAlignment.MiddleLeft;
			btnCancel.Location = new Point(324, 253);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new Size(75, 23);
			btnCancel.TabIndex = 4;
			btnCancel.Text = "Cancel";
			btnCancel.TextAlign = ContentAlignment.MiddleRight;
			btnCancel.UseVisualStyleBackColor = false;
			btnCancel.Click += new EventHandler(btnCancel_Click);
			// dgvSelect
			dgvSelect.AllowDrop = true;
			dgvSelect.AllowUserToAddRows = false;
			dgvSelect.AllowUserToDeleteRows = false;
			dgvSelect.AllowUserToResizeColumns = false;
			dgvSelect.AllowUserToResizeRows = false;
			alternatingStyle.BackColor = Color.Silver;
			dgvSelect.AlternatingRowsDefaultCellStyle = alternatingStyle;
			dgvSelect.BackgroundColor = SystemColors.Control;
			dgvSelect.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dgvSelect.Location = new Point(6, 49);
			dgvSelect.MultiSelect = false;
			dgvSelect.Name = "dgvSelect";
			dgvSelect.ReadOnly = true;
			dgvSelect.RowHeadersVisible = false;
			dgvSelect.RowTemplate.Resizable = DataGridViewTriState.False;
			dgvSelect.ScrollBars = ScrollBars.Vertical;
			dgvSelect.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			dgvSelect.Size = new Size(393, 194);
			dgvSelect.TabIndex = 2;
			dgvSelect.TabStop = false;
			dgvSelect.DoubleClick += new EventHandler(dgvSelect_DoubleClick);
			// nodeDataGridViewTextBoxColumn
			nodeDataGridViewTextBoxColumn.DataPropertyName = "Node";
			nodeDataGridViewTextBoxColumn.HeaderText = "Node";
			nodeDataGridViewTextBoxColumn.Name = "nodeDataGridViewTextBoxColumn";
			nodeDataGridViewTextBoxColumn.Width = 250;
			// mappedDataGridViewTextBoxColumn
			mappedDataGridViewTextBoxColumn.DataPropertyName = "Mapped";
			mappedDataGridViewTextBoxColumn.HeaderText = "Mapped";
			mappedDataGridViewTextBoxColumn.Name = "mappedDataGridViewTextBoxColumn";
			// groupedColumnDataGridViewTextBoxColumn
			groupedColumnDataGridViewTextBoxColumn.DataPropertyName = "Grouped";
			groupedColumnDataGridViewTextBoxColumn.HeaderText = "Grouped";
			groupedColumnDataGridViewTextBoxColumn.Name = "groupedColumnDataGridViewTextBoxColumn";
			// lblListDescription
			lblListDescription.BackColor = Color.DarkGray;
			lblListDescription.BorderStyle = BorderStyle.FixedSingle;
			lblListDescription.FlatStyle = FlatStyle.Popup;
			lblListDescription.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			lblListDescription.ForeColor = SystemColors.ControlText;
			lblListDescription.Location = new Point(6, 30);
			lblListDescription.Name = "lblListDescription";
			lblListDescription.Size = new Size(393, 20);
			lblListDescription.TabIndex = 45;
			lblListDescription.TextAlign = ContentAlignment.MiddleLeft;
			// textBox1
			textBox1.AcceptsTab = true;
			textBox1.BackColor = SystemColors.Window;
			textBox1.BorderStyle = BorderStyle.FixedSingle;
			textBox1.Location = new Point(62, 6);
			textBox1.Name = "textBox1";
			textBox1.Size = new Size(337, 20);
			textBox1.TabIndex = 1;
			textBox1.TextChanged += new EventHandler(textBox1_TextChanged);
			textBox1.Leave += new EventHandler(textBox1_Leave);
			// label1
			label1.Location = new Point(5, 11);
			label1.Name = "label1";
			label1.Size = new Size(41, 13);
			label1.TabIndex = 47;
			label1.Text = "Find";
			// FormLookup
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(407, 287);
			Controls.Add(label1);
			Controls.Add(textBox1);
			Controls.Add(lblListDescription);
			Controls.Add(dgvSelect);
			Controls.Add(btnCancel);
			Controls.Add(btnSelect);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			Icon = ((Icon)(resources.GetObject("$this.Icon")));
			Location = new Point(200, 91);
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "FormLookup";
			Text = "FormLookup";
			TopMost = true;
			Load += new EventHandler(FormLookup_Load);
			((ISupportInitialize)dgvSelect).EndInit();
			((ISupportInitialize)bindingSource1).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
		#endregion Methods
	}
}
