/*
 * Edits an MsCrmRealTimeDataSource by choosing a CRM organization and an entity through FormLookup
 * dialogs. The dialogs are given txtTempOrganisation and txtTempEntity as return targets. Their
 * TextChanged handlers copy a new non-empty value into the matching technical-name box, whose own
 * handler sets _keyFieldChanged and the source's Changed flag. OrganisationChanged, after an
 * organization pick, or HandleChanges, after an entity pick, then calls the source's HandleChanges
 * and DisplayExisting, which writes the boxes into the source and reloads the record. Because the
 * checkbox handler marks the source changed whenever Checked changes, InitializeUI and
 * HandleChanges restore or clear Changed after the box is set in code.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.UI
{
    public class FormMsCrmRealTimeDataSource : Form
    {
        #region Declarations

        private IContainer components;
        private Label label1;
        private Label label2;
        /// <summary>
        /// Return target for column 0 of the entity lookup. Its TextChanged handler passes a new
        /// non-empty value on to txtEnityTechnicalName.
        /// </summary>
        private TextBox txtTempEntity;
        /// <summary>
        /// Same role for the organization lookup, feeding txtOrginizationTechName.
        /// </summary>
        private TextBox txtTempOrganisation;
        private Button lookupEntity;
        private Button btnLookupOrginization;
        private TextBox txtOrginizationDisplayName;
        /// <summary>
        /// The entity key as held on the form; DisplayExisting copies it into EntityTechnicalName.
        /// </summary>
        private TextBox txtEnityTechnicalName;
        private TextBox txtEntityDisplayName;
        /// <summary>
        /// The organization key, hidden; DisplayExisting copies it into OrganisationName.
        /// </summary>
        private TextBox txtOrginizationTechName;
        /// <summary>
        /// Hidden; receives column 2 of the organization lookup.
        /// </summary>
        private TextBox txtMetaDataServiceUrl;
        private Label lblStatus;
        private CheckBox chkAllowFromApi;

        private MsCrmRealTimeDataSource _msCrmRealTimeDataSource;
        private FormLookup _frmLookup;
        /// <summary>
        /// Set by the technical-name handlers when a box differs from the stored key, and cleared
        /// by HandleChanges after a reload.
        /// </summary>
        private bool _keyFieldChanged;
        private bool _safeClose;
        private DataSet _genericDataSet;
        private string _orgName = string.Empty;
        private string _entityName = string.Empty;
        private string _tempEntityName;
        private CrmHelper _crmHelper;
        /// <summary>
        /// True when the form edits a source being created. It decides whether entities come from
        /// CRM or from the database, and whether the API option is shown.
        /// </summary>
        private bool _createNew;
        #endregion

        #region Constructors
        public FormMsCrmRealTimeDataSource(MsCrmRealTimeDataSource realTimeDataSource, bool createNew)
        {
            _msCrmRealTimeDataSource = realTimeDataSource;
            // CrmHelper is built from the source's Setup and serves the organization lookup and
            // the create-mode entity lookup.
            _crmHelper = new CrmHelper(realTimeDataSource.Setup);
            _createNew = createNew;
            InitializeComponent();
        }
        #endregion

        #region Windows Form Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// None of the boxes with TextChanged handlers gets Text here, so no handler runs during
        /// construction; lblStatus starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormMsCrmRealTimeDataSource));
            this.label1 = new Label();
            this.label2 = new Label();
            this.txtTempEntity = new TextBox();
            this.txtTempOrganisation = new TextBox();
            this.lookupEntity = new Button();
            this.btnLookupOrginization = new Button();
            this.txtOrginizationDisplayName = new TextBox();
            this.txtEnityTechnicalName = new TextBox();
            this.txtEntityDisplayName = new TextBox();
            this.txtOrginizationTechName = new TextBox();
            this.txtMetaDataServiceUrl = new TextBox();
            this.lblStatus = new Label();
            this.chkAllowFromApi = new CheckBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(0, 2);
            this.label1.Name = "label1";
            this.label1.Size = new Size(148, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "Organization";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new Point(0, 42);
            this.label2.Name = "label2";
            this.label2.Size = new Size(33, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "Entity";
            // 
            // txtTempEntity
            // 
            this.txtTempEntity.BackColor = SystemColors.Window;
            this.txtTempEntity.BorderStyle = BorderStyle.FixedSingle;
            this.txtTempEntity.Enabled = false;
            this.txtTempEntity.Location = new Point(2, 58);
            this.txtTempEntity.Multiline = true;
            this.txtTempEntity.Name = "txtTempEntity";
            this.txtTempEntity.ReadOnly = true;
            this.txtTempEntity.Size = new Size(178, 21);
            this.txtTempEntity.TabIndex = 50;
            this.txtTempEntity.TextChanged += new EventHandler(this.txtTempEntity_TextChanged);
            // 
            // txtTempOrganisation
            // 
            this.txtTempOrganisation.BackColor = SystemColors.Window;
            this.txtTempOrganisation.BorderStyle = BorderStyle.FixedSingle;
            this.txtTempOrganisation.Enabled = false;
            this.txtTempOrganisation.Location = new Point(2, 18);
            this.txtTempOrganisation.Multiline = true;
            this.txtTempOrganisation.Name = "txtTempOrganisation";
            this.txtTempOrganisation.Size = new Size(178, 21);
            this.txtTempOrganisation.TabIndex = 49;
            this.txtTempOrganisation.TextChanged += new EventHandler(this.txtTempOrganisation_TextChanged);
            // 
            // lookupEntity
            // 
            this.lookupEntity.BackColor = Color.Transparent;
            this.lookupEntity.FlatAppearance.BorderColor = SystemColors.ButtonShadow;
            this.lookupEntity.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.lookupEntity.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.lookupEntity.FlatStyle = FlatStyle.Flat;
            this.lookupEntity.Image = ((Image)(resources.GetObject("lookupEntity.Image")));
            this.lookupEntity.Location = new Point(179, 58);
            this.lookupEntity.Name = "lookupEntity";
            this.lookupEntity.Size = new Size(20, 21);
            this.lookupEntity.TabIndex = 47;
            this.lookupEntity.TabStop = false;
            this.lookupEntity.UseVisualStyleBackColor = false;
            this.lookupEntity.Click += new EventHandler(this.lookupEntity_Click);
            // 
            // btnLookupOrginization
            // 
            this.btnLookupOrginization.BackColor = Color.Transparent;
            this.btnLookupOrginization.FlatAppearance.BorderColor = Color.FromArgb(150, 150, 150);
            this.btnLookupOrginization.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnLookupOrginization.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnLookupOrginization.FlatStyle = FlatStyle.Flat;
            this.btnLookupOrginization.Image = ((Image)(resources.GetObject("btnLookupOrginization.Image")));
            this.btnLookupOrginization.Location = new Point(179, 18);
            this.btnLookupOrginization.Name = "btnLookupOrginization";
            this.btnLookupOrginization.Size = new Size(20, 21);
            this.btnLookupOrginization.TabIndex = 46;
            this.btnLookupOrginization.TabStop = false;
            this.btnLookupOrginization.UseVisualStyleBackColor = false;
            this.btnLookupOrginization.Click += new EventHandler(this.btnLookupOrginization_Click);
            // 
            // txtOrginizationDisplayName
            // 
            this.txtOrginizationDisplayName.BackColor = SystemColors.Window;
            this.txtOrginizationDisplayName.BorderStyle = BorderStyle.FixedSingle;
            this.txtOrginizationDisplayName.Enabled = false;
            this.txtOrginizationDisplayName.Location = new Point(199, 18);
            this.txtOrginizationDisplayName.Multiline = true;
            this.txtOrginizationDisplayName.Name = "txtOrginizationDisplayName";
            this.txtOrginizationDisplayName.ReadOnly = true;
            this.txtOrginizationDisplayName.Size = new Size(302, 21);
            this.txtOrginizationDisplayName.TabIndex = 45;
            // 
            // txtEnityTechnicalName
            // 
            this.txtEnityTechnicalName.BackColor = SystemColors.Window;
            this.txtEnityTechnicalName.BorderStyle = BorderStyle.None;
            this.txtEnityTechnicalName.Enabled = false;
            this.txtEnityTechnicalName.Location = new Point(179, 62);
            this.txtEnityTechnicalName.Name = "txtEnityTechnicalName";
            this.txtEnityTechnicalName.Size = new Size(138, 13);
            this.txtEnityTechnicalName.TabIndex = 44;
            this.txtEnityTechnicalName.TextChanged += new EventHandler(this.txtEnityTechnicalName_TextChanged);
            // 
            // txtEntityDisplayName
            // 
            this.txtEntityDisplayName.BackColor = SystemColors.Window;
            this.txtEntityDisplayName.BorderStyle = BorderStyle.FixedSingle;
            this.txtEntityDisplayName.Enabled = false;
            this.txtEntityDisplayName.Location = new Point(199, 58);
            this.txtEntityDisplayName.Multiline = true;
            this.txtEntityDisplayName.Name = "txtEntityDisplayName";
            this.txtEntityDisplayName.ReadOnly = true;
            this.txtEntityDisplayName.Size = new Size(302, 21);
            this.txtEntityDisplayName.TabIndex = 43;
            this.txtEntityDisplayName.TextChanged += new EventHandler(this.txtEntityDisplayName_TextChanged);
            // 
            // txtOrginizationTechName
            // 
            this.txtOrginizationTechName.BackColor = SystemColors.Window;
            this.txtOrginizationTechName.BorderStyle = BorderStyle.None;
            this.txtOrginizationTechName.Enabled = false;
            this.txtOrginizationTechName.Location = new Point(198, 62);
            this.txtOrginizationTechName.Name = "txtOrginizationTechName";
            this.txtOrginizationTechName.Size = new Size(138, 13);
            this.txtOrginizationTechName.TabIndex = 42;
            this.txtOrginizationTechName.Visible = false;
            this.txtOrginizationTechName.TextChanged += new EventHandler(this.txtOrginizationTechName_TextChanged);
            // 
            // txtMetaDataServiceUrl
            // 
            this.txtMetaDataServiceUrl.BackColor = SystemColors.Window;
            this.txtMetaDataServiceUrl.BorderStyle = BorderStyle.None;
            this.txtMetaDataServiceUrl.Location = new Point(179, 62);
            this.txtMetaDataServiceUrl.Name = "txtMetaDataServiceUrl";
            this.txtMetaDataServiceUrl.Size = new Size(238, 13);
            this.txtMetaDataServiceUrl.TabIndex = 48;
            this.txtMetaDataServiceUrl.Visible = false;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new Point(431, 95);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new Size(70, 13);
            this.lblStatus.TabIndex = 51;
            this.lblStatus.Text = "Connecting...";
            this.lblStatus.Visible = false;
            // 
            // chkAllowFromApi
            // 
            this.chkAllowFromApi.AutoSize = true;
            this.chkAllowFromApi.FlatStyle = FlatStyle.Flat;
            this.chkAllowFromApi.Location = new Point(198, 93);
            this.chkAllowFromApi.Name = "chkAllowFromApi";
            this.chkAllowFromApi.Size = new Size(91, 17);
            this.chkAllowFromApi.TabIndex = 59;
            this.chkAllowFromApi.Text = "Allow from API";
            this.chkAllowFromApi.UseVisualStyleBackColor = true;
            this.chkAllowFromApi.CheckedChanged += new EventHandler(this.chkAllowFromApi_CheckedChanged);
            // 
            // FormMsCrmRealTimeDataSource
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(501, 109);
            this.Controls.Add(this.chkAllowFromApi);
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
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FormMsCrmRealTimeDataSource";
            this.Load += new EventHandler(this.FormMsCrmRealTimeDataSource_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Form Methods
        private void FormMsCrmRealTimeDataSource_Load(object sender, EventArgs e)
        {
            InitializeUI();
        }

        #endregion
        
        #region User Interface
        #region Initialisation
        /// <summary>
        /// A source without DisplayingExistingRecord gets nothing filled, so every box starts
        /// empty.
        /// </summary>
        private void InitializeUI()
        {
            if (!_createNew)
            {
                // The API trigger option is only offered when creating a new source.
                chkAllowFromApi.Visible = false;
            }
            if (_msCrmRealTimeDataSource.DisplayingExistingRecord)
            {
                // The technical name is filled before the lookup box so that
                // txtTempOrganisation_TextChanged sees equal values and does not run
                // OrganisationChanged, which would clear the entity fields.
                txtOrginizationTechName.Text    = _msCrmRealTimeDataSource.OrganisationName;
                txtOrginizationDisplayName.Text = _msCrmRealTimeDataSource.OrganisationDisplayName;
                txtTempOrganisation.Text        = _msCrmRealTimeDataSource.OrganisationName;
                txtEntityDisplayName.Text       = _msCrmRealTimeDataSource.EntityDescription;
                // The entity technical box is not filled first, so a non-empty name here goes
                // through txtTempEntity_TextChanged, which copies it and runs HandleChanges.
                txtTempEntity.Text              = _msCrmRealTimeDataSource.EntityTechnicalName;
                // Setting the checkbox can raise CheckedChanged, which sets Changed to true. The
                // earlier value is saved and restored so that loading does not mark the source
                // changed.
                bool changedBeforeCheckbox      = _msCrmRealTimeDataSource.Changed;
                chkAllowFromApi.Checked         = _msCrmRealTimeDataSource.TriggerFromApi;
                _msCrmRealTimeDataSource.Changed = changedBeforeCheckbox;
                
                if (_createNew)
                {
                    // When an existing record is shown for a new source, both keys are locked
                    // against further lookups.
                    btnLookupOrginization.Enabled = false;
                    lookupEntity.Enabled = false;
                }
            }
        }
        #endregion
        #region Lookups
        private void btnLookupOrginization_Click(object sender, EventArgs e)
        {
            // The status label stays visible during the blocking GetOrganisations call.
            ShowProgress(true);
            
            _genericDataSet     = _crmHelper.GetOrganisations();

            ShowProgress(false);
            DataTableLookupOption dtLookupOptions;
            
            // Create lookup options.
            ReturnToTextBoxOption txtOrganisationTechNameOption = new ReturnToTextBoxOption(this.txtTempOrganisation, 0);
            ReturnToTextBoxOption txtOrganisationDisplayNameOption = new ReturnToTextBoxOption(this.txtOrginizationDisplayName, 1);
            ReturnToTextBoxOption txtURLOption = new ReturnToTextBoxOption(this.txtMetaDataServiceUrl, 2);

            // The three targets take columns 0, 1 and 2 of the organizations table. The technical
            // name lands in the temp box, whose handler starts OrganisationChanged.
            var returnOptions = new System.Collections.Generic.List<ReturnToTextBoxOption>();
            returnOptions.Add(txtOrganisationTechNameOption);
            returnOptions.Add(txtOrganisationDisplayNameOption);
            returnOptions.Add(txtURLOption);
            

            // Create Lookup Dialog
            dtLookupOptions = new DataTableLookupOption(_genericDataSet.Tables[0].Copy(), _msCrmRealTimeDataSource.Connection, "CRM Organizations Lookup", "CRM Organizations", 193, 200, returnOptions);
            _frmLookup = new FormLookup(dtLookupOptions);
            // ShowDialog blocks until the lookup closes; the dialog is then disposed and focus
            // returns to this panel.
            _frmLookup.ShowDialog();
            _frmLookup.Dispose();
            this.Focus();
        }

        private void lookupEntity_Click(object sender, EventArgs e)
        {
            // An organization must be chosen first; otherwise message 111 is shown and no lookup
            // opens.
            if (txtOrginizationTechName.Text == string.Empty)
            {                
                _msCrmRealTimeDataSource.MessageHelper.Show(
                    _msCrmRealTimeDataSource.LanguageID,
                    111,
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                
                return;
            }
            
            if (_createNew)
            {
                ShowProgress(true);
                // In create mode, entities come live from CRM for the chosen organization.
                _genericDataSet     = _crmHelper.GetEntities(txtOrginizationTechName.Text);

                ShowProgress(false);
            }
            else
            {
                // Edit mode reads the entity list stored in the database instead of asking CRM;
                // single quotes are doubled to keep the name inside the SQL literal.
                _msCrmRealTimeDataSource.Connection.Execute = "SELECT CRMENTCNM as [Entity],CRMENDSNM as [Description] FROM DYNAMICS.dbo.SC40700 WHERE CRMORGNAME = '" + txtOrginizationTechName.Text.Replace("'", "''") +"'";
                _genericDataSet     = _msCrmRealTimeDataSource.Connection.FillDataSet();
            }
            
            // A null result or one with no tables shows no lookup and no message.
            if(_genericDataSet != null && _genericDataSet.Tables.Count != 0)
            {
                // Sorting by the second column, the description, requires the result to have at
                // least two columns.
                RoutineHelper.SortDataTable(_genericDataSet.Tables[0], _genericDataSet.Tables[0].Columns[1].ColumnName);
                
                DataTableLookupOption dtLookupOptions;

                // Create lookup options.
                ReturnToTextBoxOption txtEnityTechName = new ReturnToTextBoxOption(this.txtTempEntity, 0);
                ReturnToTextBoxOption txtEntityDisplayName = new ReturnToTextBoxOption(this.txtEntityDisplayName, 1);

                // Column 0 goes to txtTempEntity, whose handler starts HandleChanges; column 1 is
                // the description.
                var returnOptions = new System.Collections.Generic.List<ReturnToTextBoxOption>();
                returnOptions.Add(txtEnityTechName);
                returnOptions.Add(txtEntityDisplayName);                

                // Create Lookup Dialog
                dtLookupOptions = new DataTableLookupOption(_genericDataSet.Tables[0].Copy(),
                _msCrmRealTimeDataSource.Connection,
                "Dynamics CRM Entity Lookup",
                "Dynamics CRM Entities",
                193, 200,
                returnOptions);

                _frmLookup = new FormLookup(dtLookupOptions);
                _frmLookup.ShowDialog();
                _frmLookup.Dispose();
                this.Focus();
            }
        }
        #endregion
        #region Handle Changes
        /// <summary>
        /// Reached from txtTempEntity_TextChanged after txtEnityTechnicalName is updated. For
        /// example, with organization A and entity X stored, picking entity Y sets
        /// _keyFieldChanged, so the source's HandleChanges runs, DisplayExisting stores Y and
        /// reloads, and both flags are cleared.
        /// </summary>
        private void HandleChanges()
        {
            // While either stored key is empty, any change is pushed straight into the data source
            // and reloaded.
            if (_msCrmRealTimeDataSource.OrganisationName != string.Empty && _msCrmRealTimeDataSource.EntityTechnicalName != string.Empty)
            {
                // If no key has changed since the last reload, nothing happens.
                if (_keyFieldChanged)
                {
                    if (!_createNew)
                    {
                        _msCrmRealTimeDataSource.Changed = false;
                    }

                    _msCrmRealTimeDataSource.HandleChanges();

                    DisplayExisting();
                    _keyFieldChanged = false;
                    // Cleared again after DisplayExisting because ShowExisting sets the checkbox,
                    // and its CheckedChanged handler sets Changed to true.
                    _msCrmRealTimeDataSource.Changed = false;
                }
            }
            else
            {
                DisplayExisting();
                _keyFieldChanged = false;
            }
        }

        #endregion
        #region Text Changed Events
        private void txtEnityTechnicalName_TextChanged(object sender, EventArgs e)
        {
            // The comparison is against the data source's stored name, which only DisplayExisting
            // updates, so this flag stays set until the record is reloaded.
            if (txtEnityTechnicalName.Text != _msCrmRealTimeDataSource.EntityTechnicalName)
            {
                _keyFieldChanged = true;
                _msCrmRealTimeDataSource.Changed = true;
            }
        }
        private void txtTempEntity_TextChanged(object sender, EventArgs e)
        {
            // An empty value is ignored, so OrganisationChanged can clear txtTempEntity without
            // starting a reload for a blank entity.
            if (txtTempEntity.Text != txtEnityTechnicalName.Text && txtTempEntity.Text != string.Empty)
            {
                // The value of the lookup has changed update
                txtEnityTechnicalName.Text = txtTempEntity.Text;
                // Test for key changes
                HandleChanges();
            }
        }

        /// <summary>
        /// Setting txtOrginizationTechName first raises its own handler, which compares the box
        /// with the stored OrganisationName, and only then runs OrganisationChanged.
        /// </summary>
        private void txtTempOrganisation_TextChanged(object sender, EventArgs e)
        {
            // Choosing the organization that is already shown leaves the text equal, so nothing is
            // reset.
            if (txtTempOrganisation.Text != txtOrginizationTechName.Text && txtTempOrganisation.Text != string.Empty)
            {
                // The value of the lookup has changed update
                txtOrginizationTechName.Text = txtTempOrganisation.Text;
                OrganisationChanged();
            }
        }
        private void OrganisationChanged()
        {
            // Runs before DisplayExisting, so the source's HandleChanges still sees the previous
            // keys.
            _msCrmRealTimeDataSource.HandleChanges();
            // Clearing the entity boxes can raise the text and checkbox handlers, which may set
            // the change flags; DisplayExisting then reloads the record.
            txtEnityTechnicalName.Text = string.Empty;
            txtTempEntity.Text = string.Empty;
            txtEntityDisplayName.Text = string.Empty;
            // If the box was checked, unchecking goes through chkAllowFromApi_CheckedChanged and
            // clears TriggerFromApi before the reload reads it back.
            chkAllowFromApi.Checked = false;
            // Any _keyFieldChanged set by the clears is left in place. The next entity pick finds
            // EntityTechnicalName empty, reloads through HandleChanges' else branch and clears the
            // flag there.
            DisplayExisting();
        }
        private void txtOrginizationTechName_TextChanged(object sender, EventArgs e)
        {
            // The stored OrganisationName changes only in DisplayExisting, so this compares the
            // box with the key of the last reload.
            if (txtOrginizationTechName.Text != _msCrmRealTimeDataSource.OrganisationName)
            {
                _keyFieldChanged = true;
                _msCrmRealTimeDataSource.Changed = true;
            }
        }

        /// <summary>
        /// HandleDerivedSetup runs before the key fields are copied in, and DisplayExistingRecord
        /// runs after, so the record is looked up with the new keys.
        /// </summary>
        private void DisplayExisting()
        {
            _msCrmRealTimeDataSource.HandleDerivedSetup();
            _msCrmRealTimeDataSource.OrganisationName = txtOrginizationTechName.Text;
            _msCrmRealTimeDataSource.EntityTechnicalName = txtEnityTechnicalName.Text;
            _msCrmRealTimeDataSource.EntityDescription = txtEntityDisplayName.Text;

            _msCrmRealTimeDataSource.DisplayExistingRecord();
            // ShowExisting sets the checkbox from the reloaded TriggerFromApi; if that flips it,
            // CheckedChanged marks the source changed.
            ShowExisting();
        }

        private void ShowExisting()
        {
            chkAllowFromApi.Checked         = _msCrmRealTimeDataSource.TriggerFromApi;
        }

        private void txtEntityDisplayName_TextChanged(object sender, EventArgs e)
        {
            // The description is stored without marking the source as changed.
            _msCrmRealTimeDataSource.EntityDescription = txtEntityDisplayName.Text;

        }
        /// <summary>
        /// Called in true/false pairs around each blocking CRM call.
        /// </summary>
        private void ShowProgress(bool show)
        {
            lblStatus.Visible = show;
            // Refresh repaints now, because the call that follows blocks the UI thread before the
            // message loop could paint the label.
            this.Refresh();
        }
        #endregion
        #endregion
        #region Checkbox Events 
        private void chkAllowFromApi_CheckedChanged(object sender, EventArgs e)
        {
            // Every change of Checked reaches here and marks the source changed, including changes
            // made in code by InitializeUI, OrganisationChanged and ShowExisting.
            _msCrmRealTimeDataSource.TriggerFromApi = chkAllowFromApi.Checked;
            _msCrmRealTimeDataSource.Changed = true;
        }
        #endregion
    }
}
