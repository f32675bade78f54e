/*
 * Edits a CRM change-tracking data source in place: the user picks an organization, then an
 * entity, from lookup dialogs filled by the data source's CrmHelper. The dialogs write their
 * chosen row into visible read-only button editors. The TextChanged handlers then copy those
 * values into hidden fields and push them to the data source. Each new pick clears the data
 * source's create, update and delete flags, its enabled state and its query text. EditValueChanged
 * handlers mark the map dirty, except while _isLoading is set during Load.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using lanleRa.PelroTec.Common;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm
{
    public class FormMsCrmChangeDataSource : PelroTecXtraForm
    {
        /// <summary>
        /// Window title and list name passed to FormLookup when picking an entity; the two
        /// organization constants below serve the same role.
        /// </summary>
        private const string CrmEntityWindowLookup = "Ms Crm Entity Lookup";
        private const string CrmEntityWindowListName = "Ms Crm Entities";

        private const string CrmOrganisationLookupWindowName = "Ms Crm Organizations Lookup";
        private const string CrmOrganisationLookupListName = "Ms Crm Organizations";

        /// <summary>
        /// Held by reference, so every handler writes straight into the caller's data source
        /// object.
        /// </summary>
        private readonly MsCrmChangeDataSource _msCrmChangeDataSource;
        private FormLookup _frmLookup;
        private DataSet _genericDataSet;
        /// <summary>
        /// True only while Load runs InitializeUI, so that filling the editors from saved values
        /// does not mark the map dirty.
        /// </summary>
        private bool _isLoading;
        private IContainer components = null;
        private ScLabel label1;
        private ScLabel label2;
        private DevExpress.XtraEditors.TextEdit txtOrginizationDisplayName;
        private DevExpress.XtraEditors.TextEdit txtEnityTechnicalName;
        private DevExpress.XtraEditors.TextEdit txtEntityDisplayName;
        private DevExpress.XtraEditors.TextEdit txtOrginizationTechName;
        private DevExpress.XtraEditors.TextEdit txtMetaDataServiceUrl;
        private ScLabel lblStatus;
        private TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.ButtonEdit txtTempOrganisation;
        private DevExpress.XtraEditors.ButtonEdit txtTempEntity;

        public FormMsCrmChangeDataSource(MsCrmChangeDataSource realTimeDataSource, bool createNew)
        {
            // The createNew argument is not read; the form always starts from whatever the data
            // source already holds.
            this._msCrmChangeDataSource = realTimeDataSource;

            this.InitializeComponent();
        }

        private void FormMsCrmChangeDataSource_Load(object sender, EventArgs e)
        {
            this._isLoading = true;
            this.InitializeUI();
            this._isLoading = false;
        }

        /// <summary>
        /// If the connector has no organisation configured, message 203 is shown and the editors
        /// stay empty.
        /// </summary>
        private void InitializeUI()
        {
            if (String.IsNullOrEmpty(((MsCrmConnector)this._msCrmChangeDataSource.Connector).Orginisation))
            {
                MessageHelper.Show(203, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, "Microsoft Dynamics CRM");
                return;
            }
            ShowExisting();
        }

        /// <summary>
        /// Resets the data source to a blank, disabled state; HandleChanges calls this before
        /// writing the new organization and entity.
        /// </summary>
        private void Clear()
        {
            this._msCrmChangeDataSource.EntityTechnicalName = String.Empty;
            this._msCrmChangeDataSource.OrganizationName = String.Empty;
            this._msCrmChangeDataSource.ForCreate = false;
            this._msCrmChangeDataSource.ForDelete = false;
            this._msCrmChangeDataSource.ForUpdate = false;
            this._msCrmChangeDataSource.Enabled = false;
            this._msCrmChangeDataSource.DisplayingExistingRecord = false;

            this._msCrmChangeDataSource.QueryText = String.Empty;
        }

        private void LookupOrganisation()
        {
            // ShowProgress repaints synchronously because the CRM call below blocks the UI thread
            // until it returns.
            this.ShowProgress(true);
            this._genericDataSet = this._msCrmChangeDataSource.CrmHelper.GetOrganisations();
            this.ShowProgress(false);

            // Lookup columns 0, 1 and 2 go into the organization editor, its display name and the
            // hidden metadata URL field; writing column 0 triggers
            // txtTempOrganisation_TextChanged.
            var lookupReturnOptions =
                new System.Collections.Generic.List<ReturnToTextBoxOption>
                    {
                        new ReturnToTextBoxOption(txtTempOrganisation, 0),
                        new ReturnToTextBoxOption(txtOrginizationDisplayName, 1),
                        new ReturnToTextBoxOption(txtMetaDataServiceUrl, 2)
                    };

            var lookupColumnOptions =
                new System.Collections.Generic.List<ColumnOption>
                    {
                        new ColumnOption("Organization", "Organization", false),
                        new ColumnOption("Name", "Name", true),
                        new ColumnOption("Meta Url", "Meta Url",false),
                        new ColumnOption("Service Url", "Service Url", false)
                    };

            // A copy of the table is handed to the dialog, leaving _genericDataSet's table
            // unchanged by anything the dialog does.
            var dataSetLookupOption =
                new DataTableLookupOption(this._genericDataSet.Tables[0].Copy(), CrmOrganisationLookupWindowName,
                                             CrmOrganisationLookupListName,
                                             lookupReturnOptions,
                                             lookupColumnOptions);

            this._frmLookup = new FormLookup(dataSetLookupOption);

            RoutineHelper.CentreWindowsForm(this._frmLookup, this);
            this._frmLookup.ShowDialog();
            this._frmLookup.Dispose();
            this.Focus();
        }

        private void LookupEntity()
        {
            // The hidden organization field must be set first, since entities are fetched per
            // organization.
            if (this.txtOrginizationTechName.Text == string.Empty)
            {
                MessageHelper.Show(111, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            this.ShowProgress(true);
            this._genericDataSet = this._msCrmChangeDataSource.CrmHelper.GetEntities(this.txtOrginizationTechName.Text);
            this.ShowProgress(false);

            // Sorts by the second column, which the column options below label Display Name.
            RoutineHelper.SortDataTable(this._genericDataSet.Tables[0], this._genericDataSet.Tables[0].Columns[1].ColumnName);

            var lookupReturnOptions =
                 new System.Collections.Generic.List<ReturnToTextBoxOption>
                     {
                        new ReturnToTextBoxOption(this.txtTempEntity, 0),
                        new ReturnToTextBoxOption(this.txtEntityDisplayName, 1)
                     };

            var lookupColumnOptions =
                new System.Collections.Generic.List<ColumnOption>
                     {
                         new ColumnOption("Entity Name".Replace(" ", String.Empty), "Entity Name", true),
                         new ColumnOption("Display Name".Replace(" ", String.Empty), "Display Name", true),
                         new ColumnOption("Number".Replace(" ", String.Empty), "Number", false)
                     };

            var dataSetLookupOption =
               new DataTableLookupOption(this._genericDataSet.Tables[0].Copy(), CrmEntityWindowLookup,
                                            CrmEntityWindowListName, lookupReturnOptions,
                                            lookupColumnOptions);

            this._frmLookup = new FormLookup(dataSetLookupOption);

            RoutineHelper.CentreWindowsForm(this._frmLookup, this);
            this._frmLookup.ShowDialog();
            this._frmLookup.Dispose();
            this.Focus();
        }

        /// <summary>
        /// Runs after every accepted pick; the entity name is trimmed, the organization name is
        /// not.
        /// </summary>
        private void HandleChanges()
        {
            Clear();
            this._msCrmChangeDataSource.OrganizationName = txtOrginizationTechName.Text;
            this._msCrmChangeDataSource.EntityTechnicalName = this.txtEnityTechnicalName.Text.Trim();
        }

        private void txtEnityTechnicalName_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtTempEntity_TextChanged(object sender, EventArgs e)
        {
            // Ignoring empty text and text equal to the hidden field stops a repeated or cleared
            // value from calling HandleChanges and wiping the data source's flags again.
            if (this.txtTempEntity.Text != this.txtEnityTechnicalName.Text && this.txtTempEntity.Text != string.Empty)
            {
                this.txtEnityTechnicalName.Text = this.txtTempEntity.Text;
                HandleChanges();
            }
        }

        private void txtTempOrganisation_TextChanged(object sender, EventArgs e)
        {
            if (this.txtTempOrganisation.Text != this.txtOrginizationTechName.Text && this.txtTempOrganisation.Text != string.Empty)
            {
                // Writing the hidden field first fires txtOrginizationTechName_TextChanged while
                // the data source still holds the old organization, so the entity gets cleared
                // before HandleChanges stores the new organization.
                this.txtOrginizationTechName.Text = this.txtTempOrganisation.Text;
                HandleChanges();
            }
        }

        private void txtOrginizationTechName_TextChanged(object sender, EventArgs e)
        {
            // For example, saved organization A and new pick B differ, so the hidden entity name
            // becomes empty; re-showing A during load leaves the entity alone.
            if (this.txtOrginizationTechName.Text != this._msCrmChangeDataSource.OrganizationName)
            {
                this.txtEnityTechnicalName.Text = string.Empty;
                this.txtTempEntity.Text = string.Empty;
            }
        }

        /// <summary>
        /// The hidden fields are set before the editors. The temp editors' handlers then see
        /// matching values and skip HandleChanges, which would otherwise reset the saved flags on
        /// load.
        /// </summary>
        private void ShowExisting()
        {
            this.txtOrginizationTechName.Text = this._msCrmChangeDataSource.OrganizationName;
            this.txtTempOrganisation.Text = this._msCrmChangeDataSource.OrganizationName;
            this.txtEnityTechnicalName.Text = this._msCrmChangeDataSource.EntityTechnicalName;
            this.txtTempEntity.Text = this._msCrmChangeDataSource.EntityTechnicalName;

            try
            {
                // Display names are fetched only for non-empty selections. Any failure is reported
                // as a connection message, and the rest of the form stays usable.
                if (this.txtTempEntity.Text != string.Empty)
                {
                    this.txtEntityDisplayName.Text = this._msCrmChangeDataSource.CrmHelper.GetEntityDisplayName(this._msCrmChangeDataSource.OrganizationName, this._msCrmChangeDataSource.EntityTechnicalName);
                }

                if (this.txtTempOrganisation.Text != string.Empty)
                {
                    this.txtOrginizationDisplayName.Text = this._msCrmChangeDataSource.CrmHelper.GetOrganizationDisplayName(this._msCrmChangeDataSource.OrganizationName);
                }
            }
            catch (Exception ex)
            {
                MessageHelper.Show("Could not connect to the CRM server : " + ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// This is not gated by _isLoading, so loading an existing record also refreshes
        /// EntityDescription from the server's display name.
        /// </summary>
        private void txtEntityDisplayName_TextChanged(object sender, EventArgs e)
        {
            this._msCrmChangeDataSource.EntityDescription = this.txtEntityDisplayName.Text;
        }

        private void ShowProgress(bool show)
        {
            this.lblStatus.Visible = show;
            this.Refresh();
        }

        private void txtTempOrganisation_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // This is the same organisation check as on load, repeated because the connector may
            // still be unconfigured when the button is clicked.
            if (String.IsNullOrEmpty(((MsCrmConnector)this._msCrmChangeDataSource.Connector).Orginisation))
            {
                MessageHelper.Show(203, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, "Microsoft Dynamics CRM");
                return;
            }
            this.LookupOrganisation();
        }

        private void txtTempEntity_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            this.LookupEntity();
        }

        private void txtTempOrganisation_EditValueChanged(object sender, EventArgs e)
        {
            // All four EditValueChanged handlers share this rule: only user-driven changes after
            // Load mark the map dirty.
            if (!this._isLoading)
                this._msCrmChangeDataSource.Map.IsDirty = true;
        }

        private void txtTempEntity_EditValueChanged(object sender, EventArgs e)
        {
            if (!this._isLoading)
                this._msCrmChangeDataSource.Map.IsDirty = true;
        }

        private void txtOrginizationDisplayName_EditValueChanged(object sender, EventArgs e)
        {
            if (!this._isLoading)
                this._msCrmChangeDataSource.Map.IsDirty = true;
        }

        private void txtEntityDisplayName_EditValueChanged(object sender, EventArgs e)
        {
            if (!this._isLoading)
                this._msCrmChangeDataSource.Map.IsDirty = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
                this.components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a six-column table holds the labels, button editors, display names
        /// and status label. The technical-name and metadata URL editors are invisible and placed
        /// directly on the form as value holders.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new lanleRa.PelroTec.Common.ScLabel();
            this.label2 = new lanleRa.PelroTec.Common.ScLabel();
            this.txtOrginizationDisplayName = new global::DevExpress.XtraEditors.TextEdit();
            this.txtEnityTechnicalName = new global::DevExpress.XtraEditors.TextEdit();
            this.txtEntityDisplayName = new global::DevExpress.XtraEditors.TextEdit();
            this.txtOrginizationTechName = new global::DevExpress.XtraEditors.TextEdit();
            this.txtMetaDataServiceUrl = new global::DevExpress.XtraEditors.TextEdit();
            this.lblStatus = new lanleRa.PelroTec.Common.ScLabel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.txtTempOrganisation = new global::DevExpress.XtraEditors.ButtonEdit();
            this.txtTempEntity = new global::DevExpress.XtraEditors.ButtonEdit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOrginizationDisplayName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEnityTechnicalName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEntityDisplayName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOrginizationTechName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMetaDataServiceUrl.Properties)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTempOrganisation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTempEntity.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.label1.Location = new System.Drawing.Point(3, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(148, 20);
            this.label1.TabIndex = 8;
            this.label1.Text = " Organization";
            // 
            // label2
            // 
            this.label2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.label2.Location = new System.Drawing.Point(3, 55);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(148, 20);
            this.label2.TabIndex = 11;
            this.label2.Text = " Entity";
            // 
            // txtOrginizationDisplayName
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.txtOrginizationDisplayName, 3);
            this.txtOrginizationDisplayName.Enabled = false;
            this.txtOrginizationDisplayName.Location = new System.Drawing.Point(213, 29);
            this.txtOrginizationDisplayName.Name = "txtOrginizationDisplayName";
            this.txtOrginizationDisplayName.Properties.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.txtOrginizationDisplayName.Properties.Appearance.Options.UseBackColor = true;
            this.txtOrginizationDisplayName.Properties.ReadOnly = true;
            this.txtOrginizationDisplayName.Size = new System.Drawing.Size(285, 20);
            this.txtOrginizationDisplayName.TabIndex = 45;
            this.txtOrginizationDisplayName.EditValueChanged += new System.EventHandler(this.txtOrginizationDisplayName_EditValueChanged);
            // 
            // txtEnityTechnicalName
            // 
            this.txtEnityTechnicalName.Enabled = false;
            this.txtEnityTechnicalName.Location = new System.Drawing.Point(128, 86);
            this.txtEnityTechnicalName.Name = "txtEnityTechnicalName";
            this.txtEnityTechnicalName.Properties.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.txtEnityTechnicalName.Properties.Appearance.Options.UseBackColor = true;
            this.txtEnityTechnicalName.Size = new System.Drawing.Size(138, 20);
            this.txtEnityTechnicalName.TabIndex = 44;
            this.txtEnityTechnicalName.Visible = false;
            this.txtEnityTechnicalName.TextChanged += new System.EventHandler(this.txtEnityTechnicalName_TextChanged);
            // 
            // txtEntityDisplayName
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.txtEntityDisplayName, 3);
            this.txtEntityDisplayName.Enabled = false;
            this.txtEntityDisplayName.Location = new System.Drawing.Point(213, 81);
            this.txtEntityDisplayName.Name = "txtEntityDisplayName";
            this.txtEntityDisplayName.Properties.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.txtEntityDisplayName.Properties.Appearance.Options.UseBackColor = true;
            this.txtEntityDisplayName.Properties.ReadOnly = true;
            this.txtEntityDisplayName.Size = new System.Drawing.Size(285, 20);
            this.txtEntityDisplayName.TabIndex = 43;
            this.txtEntityDisplayName.EditValueChanged += new System.EventHandler(this.txtEntityDisplayName_EditValueChanged);
            this.txtEntityDisplayName.TextChanged += new System.EventHandler(this.txtEntityDisplayName_TextChanged);
            // 
            // txtOrginizationTechName
            // 
            this.txtOrginizationTechName.Enabled = false;
            this.txtOrginizationTechName.Location = new System.Drawing.Point(168, 86);
            this.txtOrginizationTechName.Name = "txtOrginizationTechName";
            this.txtOrginizationTechName.Properties.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.txtOrginizationTechName.Properties.Appearance.Options.UseBackColor = true;
            this.txtOrginizationTechName.Size = new System.Drawing.Size(138, 20);
            this.txtOrginizationTechName.TabIndex = 42;
            this.txtOrginizationTechName.Visible = false;
            this.txtOrginizationTechName.TextChanged += new System.EventHandler(this.txtOrginizationTechName_TextChanged);
            // 
            // txtMetaDataServiceUrl
            // 
            this.txtMetaDataServiceUrl.Location = new System.Drawing.Point(221, 67);
            this.txtMetaDataServiceUrl.Name = "txtMetaDataServiceUrl";
            this.txtMetaDataServiceUrl.Properties.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.txtMetaDataServiceUrl.Properties.Appearance.Options.UseBackColor = true;
            this.txtMetaDataServiceUrl.Size = new System.Drawing.Size(238, 20);
            this.txtMetaDataServiceUrl.TabIndex = 48;
            this.txtMetaDataServiceUrl.Visible = false;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.tableLayoutPanel1.SetColumnSpan(this.lblStatus, 2);
            this.lblStatus.Location = new System.Drawing.Point(418, 107);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(80, 15);
            this.lblStatus.TabIndex = 51;
            this.lblStatus.Text = "Connecting...";
            this.lblStatus.Visible = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 6;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtEntityDisplayName, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtOrginizationDisplayName, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblStatus, 4, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtTempOrganisation, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtTempEntity, 0, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(501, 125);
            this.tableLayoutPanel1.TabIndex = 52;
            // 
            // txtTempOrganisation
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.txtTempOrganisation, 3);
            this.txtTempOrganisation.Location = new System.Drawing.Point(3, 29);
            this.txtTempOrganisation.Name = "txtTempOrganisation";
            this.txtTempOrganisation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtTempOrganisation.Properties.ReadOnly = true;
            this.txtTempOrganisation.Size = new System.Drawing.Size(204, 20);
            this.txtTempOrganisation.TabIndex = 52;
            this.txtTempOrganisation.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtTempOrganisation_ButtonClick);
            this.txtTempOrganisation.EditValueChanged += new System.EventHandler(this.txtTempOrganisation_EditValueChanged);
            this.txtTempOrganisation.TextChanged += new System.EventHandler(this.txtTempOrganisation_TextChanged);
            // 
            // txtTempEntity
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.txtTempEntity, 3);
            this.txtTempEntity.Location = new System.Drawing.Point(3, 81);
            this.txtTempEntity.Name = "txtTempEntity";
            this.txtTempEntity.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtTempEntity.Properties.ReadOnly = true;
            this.txtTempEntity.Size = new System.Drawing.Size(204, 20);
            this.txtTempEntity.TabIndex = 53;
            this.txtTempEntity.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtTempEntity_ButtonClick);
            this.txtTempEntity.EditValueChanged += new System.EventHandler(this.txtTempEntity_EditValueChanged);
            this.txtTempEntity.TextChanged += new System.EventHandler(this.txtTempEntity_TextChanged);
            // 
            // FormMsCrmChangeDataSource
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(501, 125);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.txtEnityTechnicalName);
            this.Controls.Add(this.txtOrginizationTechName);
            this.Controls.Add(this.txtMetaDataServiceUrl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.HelpContextKey = 600000;
            this.Name = "FormMsCrmChangeDataSource";
            this.Load += new System.EventHandler(this.FormMsCrmChangeDataSource_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtOrginizationDisplayName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEnityTechnicalName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEntityDisplayName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOrginizationTechName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMetaDataServiceUrl.Properties)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtTempOrganisation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTempEntity.Properties)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
