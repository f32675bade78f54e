/*
 * Lets the user choose the CRM organization for a query data source. On load it first checks that
 * the connector has an organisation set; if not, it warns and leaves the lookup unfilled.
 * Otherwise it fills the lookup from CrmHelper.GetOrganisations and preselects the data source's
 * saved organization. Picking an entry writes that row's Organization value straight into the data
 * source's OrganizationName.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using lanleRa.PelroTec.Common;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm
{
    public class FormMsCrmQueryDataSource : PelroTecXtraForm
    {
        #region Contructors
        public FormMsCrmQueryDataSource(MsCrmQueryDataSource msCrmQueryDataSource, bool creatingNew)
        {
            InitializeComponent();
            _msCrmQueryDataSource = msCrmQueryDataSource;
        }
        #endregion

        #region Events
        void FormMsCrmQueryDataSource_Load(object sender, EventArgs e)
        {
            InitializeUI();
        }
        #endregion

        #region Private Methods
        void InitializeUI()
        {
            var connector = this._msCrmQueryDataSource.Connector as MsCrmConnector;
            if (string.IsNullOrEmpty(connector.Orginisation))
            {
                MessageHelper.Show(MessageHelper.MessageCode.NotAllFieldsCompleted, MessageBoxButtons.OK, MessageBoxIcon.Warning,
                    "Microsoft Dynamics CRM");
                return;
            }
            FillOrganisation();
            ShowExisting();
        }


        /// <summary>
        /// Resets the data source to an unselected state, with no organization and no existing
        /// record shown.
        /// </summary>
        void Clear()
        {
            _msCrmQueryDataSource.OrganizationName = string.Empty;
            _msCrmQueryDataSource.DisplayingExistingRecord = false;
        }

        void HandleChanges()
        {
            Clear();
        }

        /// <summary>
        /// Only an exact empty string skips the preselection; any other stored value is assigned to
        /// the lookup.
        /// </summary>
        void ShowExisting()
        {
            if (_msCrmQueryDataSource.OrganizationName == string.Empty)
            {
                return;
            }
            cmbOrganisation.EditValue = _msCrmQueryDataSource.OrganizationName;
        }


        /// <summary>
        /// The binding is cleared before the new table is assigned, so the lookup is rebound from
        /// scratch. It stores the Organization column, displays Name, and lists only Organization
        /// in its dropdown. Any exception is shown to the user (unless there is no helper) and the
        /// lookup keeps whatever state it reached.
        /// </summary>
        void FillOrganisation()
        {
            try
            {
                _genericDataSet = _msCrmQueryDataSource.CrmHelper.GetOrganisations();

                cmbOrganisation.Properties.DataSource = null;
                cmbOrganisation.Properties.ValueMember = null;
                cmbOrganisation.Properties.DisplayMember = null;
                cmbOrganisation.Properties.DataSource = _genericDataSet.Tables[0];
                cmbOrganisation.Properties.ValueMember = "Organization";
                cmbOrganisation.Properties.DisplayMember = "Name";
                cmbOrganisation.Properties.Columns.Clear();
                cmbOrganisation.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Organization"));
                if (string.IsNullOrEmpty(_msCrmQueryDataSource.OrganizationName))
                {
                    cmbOrganisation.Text = string.Empty;
                }
            }
            catch (Exception ex)
            {
                if (_msCrmQueryDataSource.CrmHelper != null)
                    XtraMessageBox.Show(ex.Message, "Microsoft Dynamics CRM", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region UI Change Events
        /// <summary>
        /// Empty text is ignored, so clearing the lookup leaves the previously stored
        /// OrganizationName unchanged. Otherwise the selected row's Organization column becomes the
        /// data source's OrganizationName.
        /// </summary>
        void cmbOrganisation_EditValueChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(cmbOrganisation.Text))
            {
                return;
            }
            DataRowView row = cmbOrganisation.GetSelectedDataRow() as DataRowView;
            if (row != null)
            {
                _msCrmQueryDataSource.OrganizationName = row["Organization"].ToString();
            }
        }
        #endregion

        #region Protected Methods
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMsCrmQueryDataSource));
            this.tblColumnsBindinSource = new System.Windows.Forms.BindingSource(this.components);
            this.label1 = new lanleRa.PelroTec.Common.ScLabel();
            this.cmbOrganisation = new DevExpress.XtraEditors.LookUpEdit();
            this.txtQuery = new DevExpress.XtraEditors.TextEdit();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.tblColumnsBindinSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOrganisation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtQuery.Properties)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();

            // 
            // label1
            // 
            this.label1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.label1.Location = new System.Drawing.Point(3, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(148, 20);
            this.label1.TabIndex = 6;
            this.label1.Text = "Organization";
            // 
            // cmbOrganisation
            // 
            this.cmbOrganisation.Location = new System.Drawing.Point(157, 3);
            this.cmbOrganisation.Name = "cmbOrganisation";
            this.cmbOrganisation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]{new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbOrganisation.Properties.NullText = "";
            this.cmbOrganisation.Size = new System.Drawing.Size(325, 20);
            this.cmbOrganisation.TabIndex = 7;
            this.cmbOrganisation.EditValueChanged += new System.EventHandler(this.cmbOrganisation_EditValueChanged);
            // 
            // txtQuery
            // 
            this.txtQuery.Location = new System.Drawing.Point(217, 7);
            this.txtQuery.Name = "txtQuery";
            this.txtQuery.Properties.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.txtQuery.Properties.Appearance.Options.UseBackColor = true;
            this.txtQuery.Size = new System.Drawing.Size(85, 20);
            this.txtQuery.TabIndex = 9;
            this.txtQuery.Visible = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            this.tableLayoutPanel1.Controls.Add(label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(cmbOrganisation, 1, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(501, 27);
            this.tableLayoutPanel1.TabIndex = 10;
            // 
            // FormMsCrmQueryDataSource
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(501, 27);
            this.Controls.Add(tableLayoutPanel1);
            this.Controls.Add(txtQuery);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.HelpContextKey = 600002;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMsCrmQueryDataSource";
            this.Text = "Datasource";
            this.Load += new EventHandler(this.FormMsCrmQueryDataSource_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tblColumnsBindinSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOrganisation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtQuery.Properties)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Members
        /// <summary>
        /// This is the data source edited by the form; it is set once in the constructor.
        /// </summary>
        readonly MsCrmQueryDataSource _msCrmQueryDataSource;
        /// <summary>
        /// Holds the result of GetOrganisations; its first table backs the lookup.
        /// </summary>
        DataSet _genericDataSet;
        #endregion

        #region Controls
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.BindingSource tblColumnsBindinSource;
        private ScLabel label1;
        private LookUpEdit cmbOrganisation;
        private TextEdit txtQuery;
        private TableLayoutPanel tableLayoutPanel1;
        #endregion
    }

}
