/*
 * Lets the user pick a CRM organisation and entity for an MsCrmChangeDataSource and writes the
 * choices straight back into it. Each lookup button fetches a DataSet through CrmHelper and shows
 * it in a FormLookup dialog, which writes columns of the chosen row into text boxes. TextChanged
 * handlers then copy the technical name from a temp box into its tech-name box and call
 * HandleChanges, which resets the data source and stores the new organisation and entity. Picking
 * a new organisation blanks the entity name, so the entity is looked up after the organisation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.UI
{
	public class FormMsCrmChangeDataSource : System.Windows.Forms.Form
	{
		#region Designer Fields

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtTempEntity;
        private System.Windows.Forms.TextBox txtTempOrganisation;
        private System.Windows.Forms.Button lookupEntity;
        private System.Windows.Forms.Button btnLookupOrginization;
        private System.Windows.Forms.TextBox txtOrginizationDisplayName;
        private System.Windows.Forms.TextBox txtEnityTechnicalName;
        private System.Windows.Forms.TextBox txtEntityDisplayName;
        private System.Windows.Forms.TextBox txtOrginizationTechName;
        private System.Windows.Forms.TextBox txtMetaDataServiceUrl;
        private System.Windows.Forms.Label lblStatus;

		#endregion
        #region Private Fields

		/// <summary>
		/// The data source being edited; handlers write to it directly, so a selection takes effect
		/// as soon as the lookup dialog fills a box.
		/// </summary>
		private MsCrmChangeDataSource _msCrmChangeDataSource;
        private FormLookup _frmLookup;
		private bool _keyFieldChanged;
		/// <summary>
		/// Holds the result of the latest lookup query; each lookup replaces it and gives the
		/// dialog a copy of its first table.
		/// </summary>
		private DataSet _genericDataSet;
        private CrmHelper _crmHelper;

		#endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMsCrmChangeDataSource));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtTempEntity = new System.Windows.Forms.TextBox();
            this.txtTempOrganisation = new System.Windows.Forms.TextBox();
            this.lookupEntity = new System.Windows.Forms.Button();
            this.btnLookupOrginization = new System.Windows.Forms.Button();
            this.txtOrginizationDisplayName = new System.Windows.Forms.TextBox();
            this.txtEnityTechnicalName = new System.Windows.Forms.TextBox();
            this.txtEntityDisplayName = new System.Windows.Forms.TextBox();
            this.txtOrginizationTechName = new System.Windows.Forms.TextBox();
            this.txtMetaDataServiceUrl = new System.Windows.Forms.TextBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(0, 2);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(148, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "Organization";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(0, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(33, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "Entity";
            // 
            // txtTempEntity
            // 
            this.txtTempEntity.BackColor = System.Drawing.SystemColors.Window;
            this.txtTempEntity.Enabled = false;
            this.txtTempEntity.Location = new System.Drawing.Point(2, 58);
            this.txtTempEntity.Multiline = true;
            this.txtTempEntity.Name = "txtTempEntity";
            this.txtTempEntity.ReadOnly = true;
            this.txtTempEntity.Size = new System.Drawing.Size(178, 21);
            this.txtTempEntity.TabIndex = 50;
            this.txtTempEntity.TextChanged += new System.EventHandler(this.txtTempEntity_TextChanged);
            // 
            // txtTempOrganisation
            // 
            this.txtTempOrganisation.BackColor = System.Drawing.SystemColors.Window;
            this.txtTempOrganisation.Enabled = false;
            this.txtTempOrganisation.Location = new System.Drawing.Point(2, 18);
            this.txtTempOrganisation.Multiline = true;
            this.txtTempOrganisation.Name = "txtTempOrganisation";
            this.txtTempOrganisation.Size = new System.Drawing.Size(178, 21);
            this.txtTempOrganisation.TabIndex = 49;
            this.txtTempOrganisation.TextChanged += new System.EventHandler(this.txtTempOrganisation_TextChanged);
            // 
            // lookupEntity
            // 
            this.lookupEntity.BackColor = System.Drawing.Color.Transparent;
            this.lookupEntity.FlatAppearance.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.lookupEntity.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.lookupEntity.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.lookupEntity.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lookupEntity.Image = ((System.Drawing.Image)(resources.GetObject("lookupEntity.Image")));
            this.lookupEntity.Location = new System.Drawing.Point(179, 58);
            this.lookupEntity.Name = "lookupEntity";
            this.lookupEntity.Size = new System.Drawing.Size(20, 21);
            this.lookupEntity.TabIndex = 47;
            this.lookupEntity.TabStop = false;
            this.lookupEntity.UseVisualStyleBackColor = false;
            this.lookupEntity.Click += new System.EventHandler(this.lookupEntity_Click);
            // 
            // btnLookupOrginization
            // 
            this.btnLookupOrginization.BackColor = System.Drawing.Color.Transparent;
            this.btnLookupOrginization.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(150)))), ((int)(((byte)(150)))));
            this.btnLookupOrginization.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnLookupOrginization.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnLookupOrginization.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLookupOrginization.Image = ((System.Drawing.Image)(resources.GetObject("btnLookupOrginization.Image")));
            this.btnLookupOrginization.Location = new System.Drawing.Point(179, 18);
            this.btnLookupOrginization.Name = "btnLookupOrginization";
            this.btnLookupOrginization.Size = new System.Drawing.Size(20, 21);
            this.btnLookupOrginization.TabIndex = 46;
            this.btnLookupOrginization.TabStop = false;
            this.btnLookupOrginization.UseVisualStyleBackColor = false;
            this.btnLookupOrginization.Click += new System.EventHandler(this.btnLookupOrginization_Click);
            // 
            // txtOrginizationDisplayName
            // 
            this.txtOrginizationDisplayName.BackColor = System.Drawing.SystemColors.Window;
            this.txtOrginizationDisplayName.Enabled = false;
            this.txtOrginizationDisplayName.Location = new System.Drawing.Point(198, 18);
            this.txtOrginizationDisplayName.Multiline = true;
            this.txtOrginizationDisplayName.Name = "txtOrginizationDisplayName";
            this.txtOrginizationDisplayName.ReadOnly = true;
            this.txtOrginizationDisplayName.Size = new System.Drawing.Size(303, 21);
            this.txtOrginizationDisplayName.TabIndex = 45;
            // 
            // txtEnityTechnicalName
            // 
            this.txtEnityTechnicalName.BackColor = System.Drawing.SystemColors.Window;
            this.txtEnityTechnicalName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtEnityTechnicalName.Enabled = false;
            this.txtEnityTechnicalName.Location = new System.Drawing.Point(179, 62);
            this.txtEnityTechnicalName.Name = "txtEnityTechnicalName";
            this.txtEnityTechnicalName.Size = new System.Drawing.Size(138, 13);
            this.txtEnityTechnicalName.TabIndex = 44;
            this.txtEnityTechnicalName.TextChanged += new System.EventHandler(this.txtEnityTechnicalName_TextChanged);
            // 
            // txtEntityDisplayName
            // 
            this.txtEntityDisplayName.BackColor = System.Drawing.SystemColors.Window;
            this.txtEntityDisplayName.Enabled = false;
            this.txtEntityDisplayName.Location = new System.Drawing.Point(198, 58);
            this.txtEntityDisplayName.Multiline = true;
            this.txtEntityDisplayName.Name = "txtEntityDisplayName";
            this.txtEntityDisplayName.ReadOnly = true;
            this.txtEntityDisplayName.Size = new System.Drawing.Size(303, 21);
            this.txtEntityDisplayName.TabIndex = 43;
            this.txtEntityDisplayName.TextChanged += new System.EventHandler(this.txtEntityDisplayName_TextChanged);
            // 
            // txtOrginizationTechName
            // 
            this.txtOrginizationTechName.BackColor = System.Drawing.SystemColors.Window;
            this.txtOrginizationTechName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtOrginizationTechName.Enabled = false;
            this.txtOrginizationTechName.Location = new System.Drawing.Point(198, 62);
            this.txtOrginizationTechName.Name = "txtOrginizationTechName";
            this.txtOrginizationTechName.Size = new System.Drawing.Size(138, 13);
            this.txtOrginizationTechName.TabIndex = 42;
            this.txtOrginizationTechName.Visible = false;
            this.txtOrginizationTechName.TextChanged += new System.EventHandler(this.txtOrginizationTechName_TextChanged);
            // 
            // txtMetaDataServiceUrl
            // 
            this.txtMetaDataServiceUrl.BackColor = System.Drawing.SystemColors.Window;
            this.txtMetaDataServiceUrl.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtMetaDataServiceUrl.Location = new System.Drawing.Point(179, 62);
            this.txtMetaDataServiceUrl.Name = "txtMetaDataServiceUrl";
            this.txtMetaDataServiceUrl.Size = new System.Drawing.Size(238, 13);
            this.txtMetaDataServiceUrl.TabIndex = 48;
            this.txtMetaDataServiceUrl.Visible = false;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(431, 95);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(70, 13);
            this.lblStatus.TabIndex = 51;
            this.lblStatus.Text = "Connecting...";
            this.lblStatus.Visible = false;
            // 
            // FormMsCrmChangeDataSource
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(501, 109);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.txtTempEntity);
            this.Controls.Add(this.txtTempOrganisation);
            this.Controls.Add(this.lookupEntity);
            this.Controls.Add(this.btnLookupOrginization);
            this.Controls.Add(this.txtOrginizationDisplayName);
            this.Controls.Add(this.txtEntityDisplayName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtEnityTechnicalName);
            this.Controls.Add(this.txtOrginizationTechName);
            this.Controls.Add(this.txtMetaDataServiceUrl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormMsCrmChangeDataSource";
            this.Load += new System.EventHandler(this.FormMsCrmChangeDataSource_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

		private string _orgName = string.Empty;
		private string _entityName = string.Empty;

        public FormMsCrmChangeDataSource(MsCrmChangeDataSource realTimeDataSource, bool createNew)
        {
            _msCrmChangeDataSource = realTimeDataSource;
            // CrmHelper is built from the data source's Setup, so organisation and entity queries
            // share those settings.
            _crmHelper = new CrmHelper(_msCrmChangeDataSource.Setup);
            InitializeComponent();
        }

		#region Other EventHandlers

        private void FormMsCrmChangeDataSource_Load(object sender, EventArgs e)
        {
            InitializeUI();
        }

        private void InitializeUI()
		{
            ShowExisting();
		}

        /// <summary>
        /// Resets every setting on the data source, not only the names, so a new selection also
        /// turns off the create, update and delete flags, Enabled, DisplayingExistingRecord and the
        /// query string.
        /// </summary>
        private void Clear()
        {
            _msCrmChangeDataSource.EntityTechnicalName = string.Empty;
            _msCrmChangeDataSource.OrganisationName = string.Empty;
            _msCrmChangeDataSource.ForCreate = false;
            _msCrmChangeDataSource.ForDelete = false;
            _msCrmChangeDataSource.ForUpdate = false;
            _msCrmChangeDataSource.Enabled = false;
            _msCrmChangeDataSource.DisplayingExistingRecord = false;
            _msCrmChangeDataSource.QueryString = string.Empty;
        }
		
		#endregion

		#region ButtonEventHandlers

        private void btnLookupOrginization_Click(object sender, EventArgs e)
        {
            LookupOrganisation();
        }

        private void LookupOrganisation()
        {
            // The CRM call runs on the UI thread, so the status label is shown and painted before
            // it and hidden after it.
            ShowProgress(true);
            _genericDataSet = _crmHelper.GetOrganisations();
            ShowProgress(false);

            
            // The dialog writes column 0 of the chosen row into the temp box, column 1 into the
            // display name and column 2 into the hidden service URL box; filling the temp box is
            // what fires txtTempOrganisation_TextChanged.
            var returnToTextBoxOptions = new List<ReturnToTextBoxOption>();
            returnToTextBoxOptions.Add(new ReturnToTextBoxOption(txtTempOrganisation, 0));
            returnToTextBoxOptions.Add(new ReturnToTextBoxOption(txtOrginizationDisplayName, 1));
            returnToTextBoxOptions.Add(new ReturnToTextBoxOption(txtMetaDataServiceUrl, 2));

            DataTableLookupOption dataTableLookupOption = new DataTableLookupOption(_genericDataSet.Tables[0].Copy(),
                                                                                    _msCrmChangeDataSource.Connection,
                                                                                    "CRM Organizations Lookup",
                                                                                    "CRM Organizations", 193, 200,
                                                                                    returnToTextBoxOptions);

            _frmLookup = new FormLookup(dataTableLookupOption);
            _frmLookup.ShowDialog();

            this.Focus();
        }

        private void lookupEntity_Click(object sender, EventArgs e)
        {
            LookupEntity();
        }

        private void LookupEntity()
        {
            // Entities are fetched per organisation, so without an organisation technical name the
            // lookup stops after MessageHelper shows message 111.
            if (txtOrginizationTechName.Text == string.Empty)
            {
                _msCrmChangeDataSource.MessageHelper.Show(_msCrmChangeDataSource.LanguageID, 111,
                MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            ShowProgress(true);
            _genericDataSet = _crmHelper.GetEntities(txtOrginizationTechName.Text);
            ShowProgress(false);

            // Rows are sorted on the second column, the one copied into the display name box,
            // before the dialog lists them.
            RoutineHelper.SortDataTable(_genericDataSet.Tables[0], _genericDataSet.Tables[0].Columns[1].ColumnName);


            var returnToTextBoxOptions = new List<ReturnToTextBoxOption>();
            returnToTextBoxOptions.Add(new ReturnToTextBoxOption(txtTempEntity, 0));
            returnToTextBoxOptions.Add(new ReturnToTextBoxOption(txtEntityDisplayName, 1));

            DataTableLookupOption dataTableLookupOption = new DataTableLookupOption(_genericDataSet.Tables[0].Copy(),
                                                                                    _msCrmChangeDataSource.Connection,
                                                                                    "Dynamics CRM Entity Lookup",
                                                                                    "Dynamics CRM Entities", 193, 200,
                                                                                    returnToTextBoxOptions);

            _frmLookup = new FormLookup(dataTableLookupOption);
            _frmLookup.ShowDialog();
            
            this.Focus();

        }

		#endregion

        /// <summary>
        /// Clear runs first so nothing from the previous selection survives; the names are then
        /// taken from the tech-name boxes, with the entity name trimmed.
        /// </summary>
        private void HandleChanges()
        {
            Clear();
            
            _msCrmChangeDataSource.OrganisationName = txtOrginizationTechName.Text;
            _msCrmChangeDataSource.EntityTechnicalName = txtEnityTechnicalName.Text.Trim();
            _msCrmChangeDataSource.Changed = true;
        }

        private void txtEnityTechnicalName_TextChanged(object sender, EventArgs e)
        {
            if (txtEnityTechnicalName.Text != _msCrmChangeDataSource.EntityTechnicalName)
            {
                _msCrmChangeDataSource.Changed = true;
            }
        }

        private void txtTempEntity_TextChanged(object sender, EventArgs e)
        {
            // Only a non-empty value that differs from the current technical name counts as a new
            // pick; the equality check also keeps ShowExisting from calling HandleChanges when it
            // loads both boxes with the same value.
            if (txtTempEntity.Text != txtEnityTechnicalName.Text && txtTempEntity.Text != string.Empty)
            {
                txtEnityTechnicalName.Text = txtTempEntity.Text;
                HandleChanges();
            }
        }

        private void txtTempOrganisation_TextChanged(object sender, EventArgs e)
        {
            if (txtTempOrganisation.Text != txtOrginizationTechName.Text && txtTempOrganisation.Text != string.Empty)
            {
                // Setting the tech name fires txtOrginizationTechName_TextChanged before
                // HandleChanges, so the entity box is already empty when HandleChanges reads it.
                txtOrginizationTechName.Text = txtTempOrganisation.Text;
                HandleChanges();
            }
        }

        private void txtOrginizationTechName_TextChanged(object sender, EventArgs e)
        {
            // A different organisation invalidates the entity, so its name is blanked; for
            // example, after picking a new organisation HandleChanges stores an empty
            // EntityTechnicalName until an entity is looked up again.
            if (txtOrginizationTechName.Text != _msCrmChangeDataSource.OrganisationName)
            {
                _msCrmChangeDataSource.Changed = true;
                txtEnityTechnicalName.Text = string.Empty; 
            }
        }

        private void ShowExisting()
        {
            // Tech-name boxes are filled before the temp boxes, so each temp handler finds its
            // value equal to the tech name and skips HandleChanges; loading therefore never clears
            // the data source.
            txtOrginizationTechName.Text = _msCrmChangeDataSource.OrganisationName;
            txtTempOrganisation.Text = _msCrmChangeDataSource.OrganisationName;
            txtEnityTechnicalName.Text = _msCrmChangeDataSource.EntityTechnicalName;
            txtTempEntity.Text = _msCrmChangeDataSource.EntityTechnicalName;

            // Display names are fetched from CRM; any failure is caught and leaves them blank so
            // the form still opens.
            try
            {
                if (txtTempEntity.Text != string.Empty)
                {
                    txtEntityDisplayName.Text = _crmHelper.GetEntityDisplayName(_msCrmChangeDataSource.EntityTechnicalName,
                                                                                _msCrmChangeDataSource.OrganisationName);
                }

                if (txtTempOrganisation.Text != string.Empty)
                {
                    txtOrginizationDisplayName.Text =
                        _crmHelper.GetOrganisationDisplayName(_msCrmChangeDataSource.OrganisationName);
                }
            }
            catch
            {
            }
        }

        private void txtEntityDisplayName_TextChanged(object sender, EventArgs e)
        {
            // Runs both when a lookup fills the box and when ShowExisting does, keeping
            // EntityDescription in step with the shown name.
            _msCrmChangeDataSource.EntityDescription = txtEntityDisplayName.Text;
        }

        private void ShowProgress(bool show)
        {
            lblStatus.Visible = show;
            // Refresh repaints at once, since no messages are processed while the CRM call blocks.
            this.Refresh();
        }
	}
}
