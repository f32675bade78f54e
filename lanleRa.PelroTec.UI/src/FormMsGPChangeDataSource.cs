/*
 * Edits an MsGPChangeDataSource through three linked drop-downs (product, then series, then table)
 * and check boxes for which operations to track. The drop-down lists come from a GPQueryHelper
 * built on the edited object's connection. Hidden text boxes hold the current product ID, series
 * ID and table technical name. Their change handlers reload the dependent lists and set Changed.
 * When the user commits a drop-down pick, the value is written into a hidden box first, and then
 * HandleChanges copies every control into the object. Each check box writes only its own field.
 */
using lanleRa.PelroTec.Engine;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace lanleRa.PelroTec.UI
{
    /// <summary>
    /// Edits the passed MsGPChangeDataSource in place: each pick in a combo or check box is written
    /// straight into that object.
    /// </summary>
    public class FormMsGPChangeDataSource : Form
    {
        #region Properties

        private IContainer components;
        private TextBox txtPhysicalName;
        private Label label3;
        private Label label2;
        private Label label1;
        private ComboBox cmbProduct;
        private ComboBox cmbTable;
        private ComboBox cmbSeries;
        private GroupBox groupBox1;
        private CheckBox chkDelete;
        private CheckBox chkUpdate;
        private CheckBox chkCreate;
        private CheckBox chkEnabled;
        private TextBox txtSeries;
        private TextBox txtTable;
        private TextBox txtProduct;
        /// <summary>
        /// The object being edited; every handler reads from and writes to this one instance rather
        /// than a copy.
        /// </summary>
        private MsGPChangeDataSource _msGpChangeDataSource;
        /// <summary>
        /// Supplies the product, series and table lists as DataTables, which the Fill methods bind
        /// by column name.
        /// </summary>
        private GPQueryHelper _gpHelper;
        #endregion Properties
        #region Constructors
        public FormMsGPChangeDataSource(MsGPChangeDataSource changeDataSource, bool creatingNew)
        {
            _msGpChangeDataSource = changeDataSource;
            // Created before InitializeComponent so the Load handler can query products through
            // the source's own connection.
            _gpHelper = new GPQueryHelper(_msGpChangeDataSource.Connection);
            InitializeComponent();
        }
        #endregion Constructors
        #region event handler
        private void FormMsGpChangeDataSource_Load(object sender, EventArgs e)
        {
            InitializeUI();
        }
        #endregion Event handler
        #region methods
        /// <summary>
        /// Runs on Load, after InitializeComponent has wired the handlers, so the writes in
        /// ShowExisting go through them.
        /// </summary>
        private void InitializeUI()
        {
            // Products must load before ShowExisting selects the stored product, because series
            // depend on the selected product and tables on the selected series.
            FillProducts();
            ShowExisting();
        }
        /// <summary>
        /// Does not touch Changed, so only HandleChanges decides that flag after the refill.
        /// </summary>
        private void Clear()
        {
            // HandleChanges refills only from the controls, so DisplayingExistingRecord and
            // QueryString stay false and empty afterwards.
            _msGpChangeDataSource.ProductID = -1;
            _msGpChangeDataSource.Series = -1;
            _msGpChangeDataSource.TablePhysicalName = String.Empty;
            _msGpChangeDataSource.EntityTechnicalName = String.Empty;
            _msGpChangeDataSource.ForCreate = false;
            _msGpChangeDataSource.ForDelete = false;
            _msGpChangeDataSource.ForUpdate = false;
            _msGpChangeDataSource.Enabled = false;
            _msGpChangeDataSource.DisplayingExistingRecord = false;
            _msGpChangeDataSource.QueryString = String.Empty;

        }
        /// <summary>
        /// Rebuilds the object wholly from the controls, so the hidden boxes must already hold the
        /// new values when this runs. For example, txtProduct "5" and txtSeries "-1" give ProductID
        /// 5 and Series -1. Changed is always set true here, even if nothing differs.
        /// </summary>
        private void HandleChanges()
        {
            Clear();
            _msGpChangeDataSource.ProductID = Convert.ToInt32(txtProduct.Text);
            _msGpChangeDataSource.Series = Convert.ToInt32(txtSeries.Text);
            _msGpChangeDataSource.TablePhysicalName = txtPhysicalName.Text.Trim();
            _msGpChangeDataSource.EntityTechnicalName = txtTable.Text.Trim();
            _msGpChangeDataSource.ForCreate = chkCreate.Checked;
            _msGpChangeDataSource.ForDelete = chkDelete.Checked;
            _msGpChangeDataSource.ForUpdate = chkUpdate.Checked;
            _msGpChangeDataSource.Enabled = chkEnabled.Checked;
            _msGpChangeDataSource.Changed = true;

        }
        /// <summary>
        /// Writing the check boxes also runs their CheckedChanged handlers, which store the same
        /// values back into the object.
        /// </summary>
        private void ShowExisting()
        {
            // The hidden text boxes mirror the stored IDs, with -1 meaning nothing chosen. The
            // values written here equal the object's, so their change handlers do not mark it
            // changed.
            txtProduct.Text = _msGpChangeDataSource.ProductID.ToString();
            txtSeries.Text = _msGpChangeDataSource.Series.ToString();
            txtPhysicalName.Text = _msGpChangeDataSource.TablePhysicalName;
            txtTable.Text = _msGpChangeDataSource.EntityTechnicalName;

            chkCreate.Checked = _msGpChangeDataSource.ForCreate;
            chkDelete.Checked = _msGpChangeDataSource.ForDelete;
            chkUpdate.Checked = _msGpChangeDataSource.ForUpdate;
            chkEnabled.Checked = _msGpChangeDataSource.Enabled;
            groupBox1.Enabled = chkEnabled.Checked;
            // If the stored ID is not in the list, as with -1, nothing gets selected, and
            // FillSeries and FillTables return without loading anything.
            cmbProduct.SelectedValue = _msGpChangeDataSource.ProductID;
            // Setting SelectedValue from code does not raise SelectionChangeCommitted, which fires
            // only for user picks, so these selections never reach HandleChanges.
            FillSeries();
            cmbSeries.SelectedValue = _msGpChangeDataSource.Series;
            FillTables();
            cmbTable.SelectedValue = _msGpChangeDataSource.TablePhysicalName;
        }
        /// <summary>
        /// Loads the first list in the chain. Nothing is selected afterwards, so series and tables
        /// stay empty until a product is shown or picked.
        /// </summary>
        private void FillProducts()
        {
            DataTable dtTables = new DataTable();
            dtTables = _gpHelper.GetProducts();
            cmbProduct.DataSource = null;
            cmbProduct.ValueMember = null;
            cmbProduct.DisplayMember = null;
            cmbProduct.DataSource = dtTables;
            cmbProduct.ValueMember = "ProductId";
            cmbProduct.DisplayMember = "ProductName";
            // Member names are cleared before the new table is assigned and set after it, so they
            // are only checked against the new table's columns. SelectedIndex -1 leaves nothing
            // picked after binding.
            cmbProduct.SelectedIndex = -1;
        }
        /// <summary>
        /// With no product selected, this returns early and leaves whatever list cmbSeries already
        /// has.
        /// </summary>
        private void FillSeries()
        {
            if (cmbProduct.SelectedIndex == -1)
                return;
            DataTable dtTables = new DataTable();
            // Product and series IDs must fit in a 16-bit integer.
            dtTables = _gpHelper.GetProductSeries(Convert.ToInt16(cmbProduct.SelectedValue));
            cmbSeries.DataSource = null;
            cmbSeries.ValueMember = null;
            cmbSeries.DisplayMember = null;
            cmbSeries.DataSource = dtTables;
            // Series values come from the SeriesNumber column and are shown by SeriesName, so the
            // helper's table must have both columns.
            cmbSeries.ValueMember = "SeriesNumber";
            cmbSeries.DisplayMember = "SeriesName";
            cmbSeries.SelectedIndex = -1;
        }
        /// <summary>
        /// Needs both a product and a series selected, because GetTables is keyed by the pair.
        /// </summary>
        private void FillTables()
        {
            if (cmbSeries.SelectedIndex == -1 || cmbProduct.SelectedIndex == -1)
                return;
            DataTable dtTables = new DataTable();
            dtTables = _gpHelper.GetTables(Convert.ToInt16(cmbProduct.SelectedValue), Convert.ToInt16(cmbSeries.SelectedValue), GPQueryHelper.SearchTypes.@byTableSortOrder);
            cmbTable.DataSource = null;
            cmbTable.ValueMember = null;
            cmbTable.DisplayMember = null;
            cmbTable.DataSource = dtTables;
            // The table's value is its PhysicalName, which is compared with txtPhysicalName when
            // the user picks a table.
            cmbTable.ValueMember = "PhysicalName";
            cmbTable.DisplayMember = "Description";
            cmbTable.SelectedIndex = -1;
        }
        /// <summary>
        /// Disposes the designer's component container only when called from Dispose, not from the
        /// finalizer, and then lets the base Form release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the borderless layout and wires the user-facing handlers: commit events on the
        /// three drop-downs, CheckedChanged on the four boxes, and TextChanged on the hidden
        /// product and series boxes. Both hidden boxes start at "-1" so the Convert.ToInt32 calls
        /// in their handlers have a number to parse.
        /// </summary>
        private void InitializeComponent()
        {
            txtPhysicalName = new TextBox();
            label3 = new Label();
            label2 = new Label();
            label1 = new Label();
            cmbProduct = new ComboBox();
            cmbTable = new ComboBox();
            cmbSeries = new ComboBox();
            groupBox1 = new GroupBox();
            chkDelete = new CheckBox();
            chkUpdate = new CheckBox();
            chkCreate = new CheckBox();
            chkEnabled = new CheckBox();
            txtSeries = new TextBox();
            txtTable = new TextBox();
            txtProduct = new TextBox();
            groupBox1.SuspendLayout();
            SuspendLayout();
            // txtPhysicalName
            txtPhysicalName.BorderStyle = BorderStyle.FixedSingle;
            txtPhysicalName.Location = new Point(221, 101);
            txtPhysicalName.Multiline = true;
            txtPhysicalName.Name = "txtPhysicalName";
            txtPhysicalName.ReadOnly = true;
            txtPhysicalName.Size = new Size(279, 21);
            txtPhysicalName.TabIndex = 68;
            // label3
            label3.Location = new Point(-2, 3);
            label3.Name = "label3";
            label3.Size = new Size(76, 13);
            label3.TabIndex = 67;
            label3.Text = "Product";
            // label2
            label2.Location = new Point(-3, 84);
            label2.Name = "label2";
            label2.Size = new Size(35, 13);
            label2.TabIndex = 66;
            label2.Text = "Table";
            // label1
            label1.Location = new Point(-2, 43);
            label1.Name = "label1";
            label1.Size = new Size(59, 13);
            label1.TabIndex = 65;
            label1.Text = "Series";
            // cmbProduct
            cmbProduct.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbProduct.FormattingEnabled = true;
            cmbProduct.Location = new Point(0, 20);
            cmbProduct.Name = "cmbProduct";
            cmbProduct.Size = new Size(222, 21);
            cmbProduct.TabIndex = 64;
            cmbProduct.SelectionChangeCommitted += new EventHandler(cmbProduct_SelectionChangeCommitted);
            // cmbTable
            cmbTable.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbTable.FormattingEnabled = true;
            cmbTable.Location = new Point(1, 101);
            cmbTable.Name = "cmbTable";
            cmbTable.Size = new Size(221, 21);
            cmbTable.TabIndex = 63;
            cmbTable.SelectionChangeCommitted += new EventHandler(cmbTable_SelectionChangeCommitted);
            // cmbSeries
            cmbSeries.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbSeries.FormattingEnabled = true;
            cmbSeries.Location = new Point(0, 60);
            cmbSeries.Name = "cmbSeries";
            cmbSeries.Size = new Size(222, 21);
            cmbSeries.TabIndex = 62;
            cmbSeries.SelectionChangeCommitted += new EventHandler(cmbSeries_SelectionChangeCommitted);
            // groupBox1
            groupBox1.Controls.Add(chkDelete);
            groupBox1.Controls.Add(chkUpdate);
            groupBox1.Controls.Add(chkCreate);
            groupBox1.Location = new Point(228, 43);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(269, 53);
            groupBox1.TabIndex = 69;
            groupBox1.TabStop = false;
            groupBox1.Text = "Track";
            // chkDelete
            chkDelete.AutoSize = true;
            chkDelete.Location = new Point(191, 21);
            chkDelete.Name = "chkDelete";
            chkDelete.Size = new Size(57, 17);
            chkDelete.TabIndex = 2;
            chkDelete.Text = "Delete";
            chkDelete.UseVisualStyleBackColor = true;
            chkDelete.CheckedChanged += new EventHandler(chkDelete_CheckedChanged);
            // chkUpdate
            chkUpdate.AutoSize = true;
            chkUpdate.Location = new Point(99, 21);
            chkUpdate.Name = "chkUpdate";
            chkUpdate.Size = new Size(61, 17);
            chkUpdate.TabIndex = 1;
            chkUpdate.Text = "Update";
            chkUpdate.UseVisualStyleBackColor = true;
            chkUpdate.CheckedChanged += new EventHandler(chkUpdate_CheckedChanged);
            // chkCreate
            chkCreate.AutoSize = true;
            chkCreate.Location = new Point(14, 20);
            chkCreate.Name = "chkCreate";
            chkCreate.Size = new Size(57, 17);
            chkCreate.TabIndex = 0;
            chkCreate.Text = "Create";
            chkCreate.UseVisualStyleBackColor = true;
            chkCreate.CheckedChanged += new EventHandler(chkCreate_CheckedChanged);
            // chkEnabled
            chkEnabled.AutoSize = true;
            chkEnabled.Location = new Point(419, 20);
            chkEnabled.Name = "chkEnabled";
            chkEnabled.Size = new Size(65, 17);
            chkEnabled.TabIndex = 70;
            chkEnabled.Text = "Enabled";
            chkEnabled.UseVisualStyleBackColor = true;
            chkEnabled.CheckedChanged += new EventHandler(chkEnabled_CheckedChanged);
            // txtSeries
            txtSeries.BackColor = SystemColors.Window;
            txtSeries.BorderStyle = BorderStyle.None;
            txtSeries.Location = new Point(257, 104);
            txtSeries.Name = "txtSeries";
            txtSeries.Size = new Size(100, 13);
            txtSeries.TabIndex = 73;
            txtSeries.Text = "-1";
            txtSeries.Visible = false;
            txtSeries.TextChanged += new EventHandler(txtSeries_TextChanged);
            // txtTable
            txtTable.BackColor = SystemColors.Window;
            txtTable.BorderStyle = BorderStyle.None;
            txtTable.Location = new Point(288, 104);
            txtTable.Name = "txtTable";
            txtTable.Size = new Size(100, 13);
            txtTable.TabIndex = 72;
            txtTable.Visible = false;
            // txtProduct
            txtProduct.BackColor = SystemColors.Window;
            txtProduct.BorderStyle = BorderStyle.None;
            txtProduct.Location = new Point(257, 104);
            txtProduct.Name = "txtProduct";
            txtProduct.Size = new Size(100, 13);
            txtProduct.TabIndex = 71;
            txtProduct.Text = "-1";
            txtProduct.Visible = false;
            txtProduct.TextChanged += new EventHandler(txtProduct_TextChanged);
            // FormMsGpChangeDataSource
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(501, 125);
            Controls.Add(chkEnabled);
            Controls.Add(groupBox1);
            Controls.Add(txtPhysicalName);
            Controls.Add(label3);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(cmbProduct);
            Controls.Add(cmbTable);
            Controls.Add(cmbSeries);
            Controls.Add(txtSeries);
            Controls.Add(txtTable);
            Controls.Add(txtProduct);
            FormBorderStyle = FormBorderStyle.None;
            Name = "FormMsGpChangeDataSource";
            Text = "FormMsGpChangeDataSource";
            Load += new EventHandler(FormMsGpChangeDataSource_Load);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion methods

        /// <summary>
        /// For example, with Series 2 stored, picking series 3 writes "3" here. Since 3 differs
        /// from 2 and from -1, the table list reloads for the current product and series 3.
        /// </summary>
        private void txtSeries_TextChanged(object sender, EventArgs e)
        {
            // -1 is skipped because it is the reset value written after a product change. A real
            // new series reloads the tables and clears the chosen table.
            if (Convert.ToInt32(txtSeries.Text) != _msGpChangeDataSource.Series && Convert.ToInt32(txtSeries.Text) != -1)
            {
                _msGpChangeDataSource.Changed = true;
                FillTables();
                txtTable.Text = String.Empty;
                txtPhysicalName.Text = String.Empty;
            }
        }

        private void txtTable_TextChanged(object sender, EventArgs e)
        {
            if (txtTable.Text != _msGpChangeDataSource.EntityTechnicalName)
                _msGpChangeDataSource.Changed = true;
        }

        /// <summary>
        /// Nothing happens when the text equals the stored ProductID. This is how ShowExisting
        /// writes the stored ID without starting the reset.
        /// </summary>
        private void txtProduct_TextChanged(object sender, EventArgs e)
        {
            // A new product reloads the series list, resets the series to -1, and clears the
            // chosen table and the table list.
            if (Convert.ToInt32(txtProduct.Text) != _msGpChangeDataSource.ProductID)
            {
                _msGpChangeDataSource.Changed = true;
                FillSeries();
                txtSeries.Text = "-1";
                txtTable.Text = String.Empty;
                txtPhysicalName.Text = String.Empty;
                // Unbinding the table list stops a table of the old product from staying pickable
                // while no series is chosen.
                cmbTable.DataSource = null;
            }
        }

        /// <summary>
        /// SelectedValue can be null when nothing is selected, so it is checked before the
        /// conversion below.
        /// </summary>
        private void cmbProduct_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (cmbProduct.SelectedValue != null)
            {
                // Re-picking the product already held in txtProduct does nothing, which keeps the
                // chosen series and table.
                if (Convert.ToInt32(cmbProduct.SelectedValue) != Convert.ToInt32(txtProduct.Text))
                {
                    // The object still holds the old product ID, so this assignment runs the
                    // cascade in txtProduct_TextChanged before HandleChanges copies every control
                    // into the object.
                    txtProduct.Text = cmbProduct.SelectedValue.ToString();
                    HandleChanges();
                }
            }
            
        }

        private void cmbSeries_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (cmbSeries.SelectedValue != null)
            {
                // Same guard as for products: choosing the current series again leaves the table
                // choice and the object alone.
                if (Convert.ToInt32(cmbSeries.SelectedValue) != Convert.ToInt32(txtSeries.Text))
                {
                    // This assignment runs txtSeries_TextChanged while the object still holds the
                    // old Series, so the table list reloads before HandleChanges stores the new
                    // series.
                    txtSeries.Text = cmbSeries.SelectedValue.ToString();
                    HandleChanges();
                }
            }
        }

        private void cmbTable_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (cmbTable.SelectedValue.ToString().Trim() != String.Empty)
            {
                // The comparison is with txtPhysicalName, which holds the last committed table, so
                // re-picking the same table does not reset anything.
                if (cmbTable.SelectedValue.ToString().Trim() != txtPhysicalName.Text.Trim())
                {
                    // The technical name comes from the TableTechnicalName column of the selected
                    // row, so the table returned by GetTables must contain that column.
                    txtTable.Text = GetTableTechnicalName();
                    // Both text boxes are filled before HandleChanges, which reads the technical
                    // name from txtTable and the physical name from txtPhysicalName.
                    txtPhysicalName.Text = cmbTable.SelectedValue.ToString();
                    HandleChanges();
                }
            }
        }

        /// <summary>
        /// SelectedItem is a DataRowView because cmbTable is bound to a DataTable in FillTables.
        /// </summary>
        private string GetTableTechnicalName()
        {
            return ((DataRowView)cmbTable.SelectedItem)["TableTechnicalName"].ToString();
        }

        private void chkEnabled_CheckedChanged(object sender, EventArgs e)
        {
            // Unticking greys out the Create, Update and Delete boxes but keeps their values.
            groupBox1.Enabled=chkEnabled.Checked;
             // Stores the flag directly without calling HandleChanges, so the other fields keep
             // their current values.
             _msGpChangeDataSource.Enabled = chkEnabled.Checked;
        }

        /// <summary>
        /// This handler and the Update and Delete handlers below each copy one box into its field
        /// and leave Changed as it was.
        /// </summary>
        private void chkCreate_CheckedChanged(object sender, EventArgs e)
        {
            _msGpChangeDataSource.ForCreate = chkCreate.Checked;
        }

        private void chkUpdate_CheckedChanged(object sender, EventArgs e)
        {
            _msGpChangeDataSource.ForUpdate = chkUpdate.Checked;
        }

        private void chkDelete_CheckedChanged(object sender, EventArgs e)
        {
            _msGpChangeDataSource.ForDelete = chkDelete.Checked;
        }
    }
}
