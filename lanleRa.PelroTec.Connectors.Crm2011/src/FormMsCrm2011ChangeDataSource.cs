/*
 * Edits a change-tracking data source object in place: each control's change handler writes its
 * value straight back to the object and, once loading is over, sets Map.IsDirty. Selections
 * cascade from instance to organization to entity, and the server is queried at each step. Loading
 * sets the controls from the stored values with _isLoading raised, so the handlers those
 * assignments fire change nothing on the object and do not mark it dirty. Choosing an entity or
 * switching table management can regenerate the query text and create change tables on the server.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using lanleRa.PelroTec.Engine;
using Microsoft.Xrm.Sdk.Discovery;
using Cursor = System.Windows.Forms.Cursor;
using Cursors = System.Windows.Forms.Cursors;
using DialogResult = System.Windows.Forms.DialogResult;
using MessageBox = System.Windows.Forms.MessageBox;


namespace lanleRa.PelroTec.Connectors.Crm2011
{
    public class FormMsCrm2011ChangeDataSource : PelroTecXtraForm
    {
        #region Private Fields

        /// <summary>
        /// Passed to the entity lookup dialog as its two captions.
        /// </summary>
        private const string CrmEntityWindowLookup = "MsCrm Entity Lookup";
        private const string CrmEntityWindowListName = "MsCrm Entities";
        /// <summary>
        /// Shared with every handler and with the field filter dialog; no handler works on a copy.
        /// </summary>
        private readonly MsCrm2011ChangeDataSource _msCrmChangeDataSource;
        /// <summary>
        /// Holds the most recent entity lookup dialog; each button click replaces it.
        /// </summary>
        private FormLookup _frmLookup;
        /// <summary>
        /// True only while the load handler runs, so handlers fired by programmatic control
        /// assignments leave Map.IsDirty alone.
        /// </summary>
        private bool _isLoading;

        #endregion

        #region Constructors

        /// <summary>
        /// Only stores the data source reference; controls are not filled until the Load event.
        /// </summary>
        public FormMsCrm2011ChangeDataSource(MsCrm2011ChangeDataSource realTimeDataSource, bool createNew)
        {
            _msCrmChangeDataSource = realTimeDataSource;

            InitializeComponent();
        }

        #endregion

        #region Form Events

        /// <summary>
        /// The flag brackets InitializeUI because every control assignment inside it raises the
        /// same handlers a user edit would.
        /// </summary>
        private void FormMsCrm2011ChangeDataSource_Load(object sender, EventArgs e)
        {
            _isLoading = true;
            InitializeUI();
            _isLoading = false;
        }

        #endregion

        #region Form Helpers

        private void InitializeUI()
        {
            // With no organization on the connector, message 203 is shown and nothing is filled,
            // so the check boxes keep the read-only state set by the designer.
            if (string.IsNullOrEmpty((_msCrmChangeDataSource.Connector as MsCrm2011Connector).Organization))
            {
                MessageHelper.Show(203, MessageBoxButtons.OK, MessageBoxIcon.Warning, "Microsoft Dynamics CRM");
                return;
            }

            ShowExisting();
        }

        /// <summary>
        /// Order matters: organizations are listed for the chosen instance, and entities are
        /// checked against the chosen organization.
        /// </summary>
        private void ShowExisting()
        {
            try
            {
                FillInstances(_msCrmChangeDataSource.InstanceName);
                FillOrganizations(_msCrmChangeDataSource.OrganizationName);

                // Entity validation needs both a selected organization and a stored entity name.
                if ((leOrganization.Text != string.Empty) && (_msCrmChangeDataSource.EntityTechnicalName != string.Empty))
                {
                    FillEntities(_msCrmChangeDataSource.EntityTechnicalName);
                }

                // leEntity has text only if FillEntities found the stored entity in the
                // organization's entity table.
                if (!string.IsNullOrEmpty(leEntity.Text))
                {
                    // A check box raises its handler only when its value changes, and the handler
                    // compares against these same stored values, so nothing is written back; only
                    // btnFilterColumns.Enabled is refreshed.
                    chkCreate.Checked = _msCrmChangeDataSource.ForCreate;
                    chkUpdate.Checked = _msCrmChangeDataSource.ForUpdate;
					chkOptionLabels.Checked = _msCrmChangeDataSource.ReturnOptionSetsAsStrings;
                    chkManageChange.Checked = _msCrmChangeDataSource.IsManageChange;
                }
                else
                {
                    // With no entity, labels default to on; the handler fires during loading, so
                    // ReturnOptionSetsAsStrings becomes true without marking the map dirty.
                    chkOptionLabels.Checked = true;
                }

               // The caption reflects whether a column filter is already stored.
               btnFilterColumns.Text = _msCrmChangeDataSource.FilterFields != string.Empty ? "Manage Change Column Filter ..." : "Add Change Column Filter ...";
            }
            catch (Exception error)
            {
                // Any server failure while refilling instances, organizations or entities stops
                // the fill here and leaves later controls at their designer state.
                MessageHelper.Show("Could not connect to the CRM server : " + error.Message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void FillInstances(string instance)
        {
            // The instance list can only be changed when the connector allows instances.
            leInstance.Properties.ReadOnly = !((MsCrm2011Connector)_msCrmChangeDataSource.Connector).AllowInstances;

            var instances = _msCrmChangeDataSource.Connector.GetInstances();

            // EditValue holds InstanceName while the list shows Description.
            leInstance.Properties.ValueMember = "InstanceName";
            leInstance.Properties.DisplayMember = "Description";
            leInstance.Properties.DataSource = instances;

            leInstance.Properties.Columns.Clear();
            leInstance.Properties.Columns.Add(new LookUpColumnInfo("Description") { Caption = "Instance" });

            try
            {
                // Raises leInstance_EditValueChanged, which does nothing when the value equals the
                // stored InstanceName; if the assignment throws, the selection falls back to
                // empty.
                leInstance.EditValue = instance;
            }

            catch
            {
                leInstance.EditValue = "";
            }
        }

        private void FillOrganizations(string organization)
        {
            // The wait cursor covers the server round trip and is put back at the end.
            var currCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            OrganizationDetailCollection organizations = null;

            try
            {
                // On failure message 411 carries the error text, organizations stays null and the
                // lookup keeps whatever list it had before.
                organizations = _msCrmChangeDataSource.Instance.CrmHelper.GetOrganizations();
            }

            catch (Exception error)
            {
                MessageHelper.Show(411, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, error.Message);
            }

            if (organizations != null && organizations.Count > 0)
            {
                // Selection is by UniqueName and display by FriendlyName.
                leOrganization.Properties.ValueMember = "UniqueName";
                leOrganization.Properties.DisplayMember = "FriendlyName";
                leOrganization.Properties.DataSource = organizations;

                leOrganization.Properties.Columns.Clear();
                leOrganization.Properties.Columns.Add(new LookUpColumnInfo("FriendlyName") { Caption = "Name" });

                try
                {
                    // Raises leOrganization_EditValueChanged, which stores the name and
                    // revalidates the entity; a failure falls back to the instance's own
                    // organization.
                    leOrganization.EditValue = organization;
                }

                catch
                {
                    leOrganization.EditValue = _msCrmChangeDataSource.Instance.Organization;
                }
            }

            // An empty selection clears the dependent text; clearing leEntity raises its handler,
            // which returns at once on empty text.
            if (leOrganization.EditValue.ToString() == string.Empty)
            {
                txtOrganization.Text = string.Empty;
                txtEntity.Text = string.Empty;
                leEntity.Text = string.Empty;
            }
            else
            {
                // Overwrites the unique name that the organization handler just wrote with the
                // stored display name.
                txtOrganization.Text = _msCrmChangeDataSource.OrganizatonDisplayName;
            }

            Cursor.Current = currCursor;
        }

        /// <summary>
        /// Validation uses the stored entity name; when none is stored the list is not fetched at
        /// all.
        /// </summary>
        private void FillEntities(string entity)
        {
            if (string.IsNullOrEmpty(_msCrmChangeDataSource.EntityTechnicalName))
            {
                return;
            }

            var currCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            var foundEntity = false;

            // Linear, case-sensitive match of the Entity column against the name.
            foreach (DataRow row in _msCrmChangeDataSource.Instance.CrmHelper.GetEntitiesDataTable(_msCrmChangeDataSource.OrganizationName).Rows)
            {
                if (row["Entity"].ToString() == entity)
                {
                    foundEntity = true;
                    break;
                }
            }

            if (foundEntity)
            {
                // Setting the text raises leEntity_EditValueChanged; for a stored name that only
                // refreshes the text boxes and unlocks the check boxes.
                leEntity.Text = entity;
            }
            else
            {
                leEntity.Text = string.Empty;
                txtEntity.Text = string.Empty;
            }

            Cursor.Current = currCursor;
        }
        #endregion

        #region Form Controls Events

        private void leOrganization_EditValueChanged(object sender, EventArgs e)
        {
            // ItemIndex is -1 when the value matches no listed organization, so nothing is stored.
            if (leOrganization.ItemIndex == -1)
            {
                return;
            }

            if (leOrganization.EditValue.ToString() != _msCrmChangeDataSource.OrganizationName)
            {
                _msCrmChangeDataSource.OrganizationName = leOrganization.EditValue.ToString();
            }
            txtOrganization.Text = leOrganization.EditValue.ToString();

            // The current entity is checked again under the new organization and cleared when it
            // is absent there.
            FillEntities(_msCrmChangeDataSource.EntityTechnicalName);

            if (!_isLoading)
            {
                _msCrmChangeDataSource.Map.IsDirty = true;
            }
        }

        private void leEntity_EditValueChanged(object sender, EventArgs e)
        {
            // An empty entity leaves the source and the read-only check boxes untouched.
            if (leEntity.EditValue.ToString() == string.Empty)
            {
                return;
            }

            var currCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            // Reloading the description, rebuilding the query and creating change tables happen
            // only for a newly chosen entity.
            if (leEntity.EditValue.ToString() != _msCrmChangeDataSource.EntityTechnicalName)
            {
                _msCrmChangeDataSource.EntityTechnicalName = leEntity.EditValue.ToString();
                _msCrmChangeDataSource.EntityDescription = _msCrmChangeDataSource.Instance.CrmHelper.GetEntityName(_msCrmChangeDataSource.OrganizationName, _msCrmChangeDataSource.EntityTechnicalName);

                // The query is kept when it already names the table the current mode reads: the
                // change table when managing, the track table otherwise. Otherwise it is cleared
                // and then regenerated.
                if (!_msCrmChangeDataSource.QueryText.Contains(_msCrmChangeDataSource.IsManageChange ? _msCrmChangeDataSource.Instance.CrmHelper.ChangeTableName(_msCrmChangeDataSource.EntityTechnicalName) : _msCrmChangeDataSource.TrackTableName()))
                {
                    _msCrmChangeDataSource.QueryText = string.Empty;
                    _msCrmChangeDataSource.QueryText = _msCrmChangeDataSource.HandleDefaultQueryString();
                }

                if (_msCrmChangeDataSource.IsManageChange)
                {
                    // Organization-wide objects are set up before the entity's own change table.
                    _msCrmChangeDataSource.Instance.CrmHelper.ManageStandardeOneChangeObjects( _msCrmChangeDataSource.OrganizationName);
                    _msCrmChangeDataSource.Instance.CrmHelper.ManageChangeTable(_msCrmChangeDataSource.OrganizationName, _msCrmChangeDataSource.EntityTechnicalName);
                }
            }

            txtEntity.Text = _msCrmChangeDataSource.EntityDescription;
            // Shows the same table name that the query check above uses.
            txtTableName.Text = _msCrmChangeDataSource.IsManageChange ? _msCrmChangeDataSource.Instance.CrmHelper.ChangeTableName(_msCrmChangeDataSource.EntityTechnicalName) : _msCrmChangeDataSource.TrackTableName();
            // Managing tables stays read-only unless the connector allows change creation; the
            // other boxes are unlocked once any entity is shown.
            chkManageChange.Properties.ReadOnly = !((MsCrm2011Connector)_msCrmChangeDataSource.Connector).AllowChangeCreate;
            chkOptionLabels.Properties.ReadOnly = false;
            chkCreate.Properties.ReadOnly = false;
            chkUpdate.Properties.ReadOnly = false;

            Cursor.Current = currCursor;

            if (!_isLoading)
            {
                _msCrmChangeDataSource.Map.IsDirty = true;
            }
        }

        /// <summary>
        /// Acting only when the box differs from the stored mode keeps load-time assignments from
        /// rerunning the dialog or table setup.
        /// </summary>
        private void chkManageChange_CheckedChanged(object sender, EventArgs e)
        {
            if (chkManageChange.Checked != _msCrmChangeDataSource.IsManageChange)
            {
                // Case-insensitive check: turning management on while the query reads the track
                // table, or off while it reads the change table, means the existing query would
                // point at the wrong table.
                if ((_msCrmChangeDataSource.QueryText.ToLower().Contains(_msCrmChangeDataSource.TrackTableName().ToLower()) && chkManageChange.Checked) || (_msCrmChangeDataSource.QueryText.ToLower().Contains(_msCrmChangeDataSource.Instance.CrmHelper.ChangeTableName(_msCrmChangeDataSource.EntityTechnicalName).ToLower()) && !chkManageChange.Checked))
                {
                    var dlgResult = MessageHelper.Show(409, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    switch (dlgResult)
                    {
                        // Yes stores the new mode first so HandleDefaultQueryString builds the
                        // query for it.
                        case DialogResult.Yes:
                            _msCrmChangeDataSource.IsManageChange = chkManageChange.Checked;
                            _msCrmChangeDataSource.QueryText = string.Empty;
                            _msCrmChangeDataSource.QueryText = _msCrmChangeDataSource.HandleDefaultQueryString();
                            break;
                        case DialogResult.No:
                            // No resets the box to the stored mode; this raises the handler
                            // again, which now matches the stored mode and only refreshes
                            // btnFilterColumns.
                            chkManageChange.Checked = _msCrmChangeDataSource.IsManageChange;
                            return;
                    }
                }


                _msCrmChangeDataSource.IsManageChange = chkManageChange.Checked;

                // Change objects need an entity; without one only the mode is stored.
                if (_msCrmChangeDataSource.IsManageChange && !string.IsNullOrEmpty(_msCrmChangeDataSource.EntityTechnicalName))
                {
                    var currCursor = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;
                    _msCrmChangeDataSource.Instance.CrmHelper.ManageStandardeOneChangeObjects(_msCrmChangeDataSource.OrganizationName);
                    _msCrmChangeDataSource.Instance.CrmHelper.ManageChangeTable(_msCrmChangeDataSource.OrganizationName, _msCrmChangeDataSource.EntityTechnicalName);
                    Cursor.Current = currCursor;
                }

                // Covers a query left empty by an earlier step.
                if (_msCrmChangeDataSource.QueryText == string.Empty)
                {
                    _msCrmChangeDataSource.QueryText = _msCrmChangeDataSource.HandleDefaultQueryString();
                }

                txtTableName.Text = chkManageChange.Checked ? _msCrmChangeDataSource.Instance.CrmHelper.ChangeTableName(_msCrmChangeDataSource.EntityTechnicalName) : _msCrmChangeDataSource.TrackTableName();

                if (!_isLoading)
                {
                    _msCrmChangeDataSource.Map.IsDirty = true;
                }
            }
            // Runs even when nothing changed, so every assignment keeps the filter button in step
            // with the box.
            btnFilterColumns.Enabled = chkManageChange.Checked;
        }

        /// <summary>
        /// Same pattern as the other check boxes: store only a real change, mark dirty only after
        /// loading.
        /// </summary>
        private void chkOptionLabels_CheckedChanged_1(object sender, EventArgs e)
        {
            if (chkOptionLabels.Checked != _msCrmChangeDataSource.ReturnOptionSetsAsStrings)
            {
                _msCrmChangeDataSource.ReturnOptionSetsAsStrings = chkOptionLabels.Checked;

                if (!_isLoading)
                {
                    _msCrmChangeDataSource.Map.IsDirty = true;
                }
            }
        }

        private void chkCreate_CheckedChanged(object sender, EventArgs e)
        {
            if (chkCreate.Checked != _msCrmChangeDataSource.ForCreate)
            {
                _msCrmChangeDataSource.ForCreate = chkCreate.Checked;

                if (!_isLoading)
                {
                    _msCrmChangeDataSource.Map.IsDirty = true;
                }
            }
        }

        private void chkUpdate_CheckedChanged(object sender, EventArgs e)
        {
            if (chkUpdate.Checked != _msCrmChangeDataSource.ForUpdate)
            {
                _msCrmChangeDataSource.ForUpdate = chkUpdate.Checked;

                if (!_isLoading)
                {
                    _msCrmChangeDataSource.Map.IsDirty = true;
                }
            }
            // Here the filter button needs both update tracking and table management.
            btnFilterColumns.Enabled = chkUpdate.Checked && chkManageChange.Checked;
        }

        private void chkDelete_CheckedChanged(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// The filter dialog edits the same data source object; its result is read straight from
        /// FilterFields after it closes.
        /// </summary>
        private void btnFilterColumns_Click(object sender, EventArgs e)
        {
            using (var entityFilter = new FormMsCrm2011ChangeDataSourceFields(_msCrmChangeDataSource))
            {
                RoutineHelper.CentreWindowsForm(entityFilter, this);
                entityFilter.ShowDialog();
            }

            // The caption is only ever switched to Manage here, never back.
            if (_msCrmChangeDataSource.FilterFields != string.Empty)
            {
                btnFilterColumns.Text = "Manage Change Column Filter ...";
            }
        }

        /// <summary>
        /// Without an organization there is no entity list to show.
        /// </summary>
        private void leEntity_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (string.IsNullOrEmpty(_msCrmChangeDataSource.OrganizationName))
            {
                return;
            }

            var dataTable = _msCrmChangeDataSource.Instance.CrmHelper.GetEntitiesDataTable(_msCrmChangeDataSource.OrganizationName);

        	RoutineHelper.SortDataTable(dataTable, "DisplayName");

            // Pairs leEntity with 0, the position of the Entity column in colOptions.
            var htbOptions = new List<ReturnToTextBoxOption> { new ReturnToTextBoxOption(leEntity, 0) };

            var colOptions = new List<ColumnOption>
            {
                new ColumnOption("Entity","Entity",true),
                new ColumnOption("DisplayName","DisplayName",true)	
            };

            var lkpOptions = new DataTableLookupOption(dataTable, CrmEntityWindowLookup, CrmEntityWindowListName, htbOptions, colOptions);

            _frmLookup = new FormLookup(lkpOptions);

            RoutineHelper.CentreWindowsForm(_frmLookup, this);

            _frmLookup.ShowDialog();
            _frmLookup.Dispose();

            // Returns focus to this form after the modal lookup closes.
            Focus();
        }

        /// <summary>
        /// Marks dirty without checking _isLoading, since a matching load-time value never reaches
        /// this branch.
        /// </summary>
        private void leInstance_EditValueChanged(object sender, EventArgs e)
        {
            string instanceName = leInstance.EditValue == null ? null : leInstance.EditValue.ToString();
            if (instanceName != _msCrmChangeDataSource.InstanceName)
            {
                _msCrmChangeDataSource.Map.IsDirty = true;
                _msCrmChangeDataSource.InstanceName = instanceName;

                txtOrganization.Text = String.Empty;
                txtEntity.Text = String.Empty;
                leEntity.Text = String.Empty;
                txtTableName.Text = String.Empty;

                // Organizations are listed for the new instance with the stored organization
                // preselected.
                FillOrganizations(_msCrmChangeDataSource.OrganizationName);
            }
        }

        #endregion

        #region Code Generated by Winforms Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Every check box starts read-only and the filter button disabled; the entity handler and
        /// the check box handlers unlock them.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtEntity = new DevExpress.XtraEditors.TextEdit();
            this.txtOrganization = new DevExpress.XtraEditors.TextEdit();
            this.leOrganization = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.txtTableName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.chkUpdate = new DevExpress.XtraEditors.CheckEdit();
            this.chkCreate = new DevExpress.XtraEditors.CheckEdit();
            this.btnFilterColumns = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.chkOptionLabels = new DevExpress.XtraEditors.CheckEdit();
            this.chkManageChange = new DevExpress.XtraEditors.CheckEdit();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.leEntity = new DevExpress.XtraEditors.ButtonEdit();
            this.leInstance = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.txtEntity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOrganization.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.leOrganization.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTableName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkUpdate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCreate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkOptionLabels.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkManageChange.Properties)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.leEntity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.leInstance.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl1.Location = new System.Drawing.Point(3, 29);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(98, 20);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "  Organization";
            // 
            // txtEntity
            // 
            this.txtEntity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtEntity.Location = new System.Drawing.Point(314, 55);
            this.txtEntity.Name = "txtEntity";
            this.txtEntity.Properties.ReadOnly = true;
            this.txtEntity.Size = new System.Drawing.Size(225, 20);
            this.txtEntity.TabIndex = 4;
            // 
            // txtOrganization
            // 
            this.txtOrganization.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtOrganization.Location = new System.Drawing.Point(314, 29);
            this.txtOrganization.Name = "txtOrganization";
            this.txtOrganization.Properties.ReadOnly = true;
            this.txtOrganization.Size = new System.Drawing.Size(225, 20);
            this.txtOrganization.TabIndex = 7;
            // 
            // leOrganization
            // 
            this.leOrganization.Dock = System.Windows.Forms.DockStyle.Fill;
            this.leOrganization.Location = new System.Drawing.Point(107, 29);
            this.leOrganization.Name = "leOrganization";
            this.leOrganization.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.leOrganization.Properties.NullText = "";
            this.leOrganization.Size = new System.Drawing.Size(201, 20);
            this.leOrganization.TabIndex = 0;
            this.leOrganization.EditValueChanged += new System.EventHandler(this.leOrganization_EditValueChanged);
            // 
            // labelControl2
            // 
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl2.Location = new System.Drawing.Point(3, 55);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(98, 20);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = "  Entity";
            // 
            // txtTableName
            // 
            this.txtTableName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtTableName.Location = new System.Drawing.Point(107, 81);
            this.txtTableName.Name = "txtTableName";
            this.txtTableName.Properties.ReadOnly = true;
            this.txtTableName.Size = new System.Drawing.Size(201, 20);
            this.txtTableName.TabIndex = 2;
            // 
            // labelControl3
            // 
            this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl3.Location = new System.Drawing.Point(3, 81);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(98, 20);
            this.labelControl3.TabIndex = 10;
            this.labelControl3.Text = "  Table Name";
            // 
            // groupControl1
            // 
            this.tableLayoutPanel2.SetColumnSpan(this.groupControl1, 2);
            this.groupControl1.Controls.Add(this.chkUpdate);
            this.groupControl1.Controls.Add(this.chkCreate);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl1.Location = new System.Drawing.Point(3, 107);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(305, 107);
            this.groupControl1.TabIndex = 5;
            this.groupControl1.Text = "Tracking";
            // 
            // chkUpdate
            // 
            this.chkUpdate.Location = new System.Drawing.Point(6, 50);
            this.chkUpdate.Name = "chkUpdate";
            this.chkUpdate.Properties.Caption = "Track updates";
            this.chkUpdate.Properties.ReadOnly = true;
            this.chkUpdate.Size = new System.Drawing.Size(145, 19);
            this.chkUpdate.TabIndex = 1;
            this.chkUpdate.CheckedChanged += new System.EventHandler(this.chkUpdate_CheckedChanged);
            // 
            // chkCreate
            // 
            this.chkCreate.Location = new System.Drawing.Point(6, 25);
            this.chkCreate.Name = "chkCreate";
            this.chkCreate.Properties.Caption = "Track creates";
            this.chkCreate.Properties.ReadOnly = true;
            this.chkCreate.Size = new System.Drawing.Size(184, 19);
            this.chkCreate.TabIndex = 0;
            this.chkCreate.CheckedChanged += new System.EventHandler(this.chkCreate_CheckedChanged);
            // 
            // btnFilterColumns
            // 
            this.btnFilterColumns.Enabled = false;
            this.btnFilterColumns.Location = new System.Drawing.Point(15, 75);
            this.btnFilterColumns.Name = "btnFilterColumns";
            this.btnFilterColumns.Size = new System.Drawing.Size(182, 23);
            this.btnFilterColumns.TabIndex = 2;
            this.btnFilterColumns.Text = "Restrict Columns ...";
            this.btnFilterColumns.Click += new System.EventHandler(this.btnFilterColumns_Click);
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.btnFilterColumns);
            this.groupControl2.Controls.Add(this.chkOptionLabels);
            this.groupControl2.Controls.Add(this.chkManageChange);
            this.groupControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl2.Location = new System.Drawing.Point(314, 107);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(225, 107);
            this.groupControl2.TabIndex = 6;
            this.groupControl2.Text = "Options";
            // 
            // chkOptionLabels
            // 
            this.chkOptionLabels.Location = new System.Drawing.Point(13, 25);
            this.chkOptionLabels.Name = "chkOptionLabels";
            this.chkOptionLabels.Properties.Caption = "Return option set values as labels";
            this.chkOptionLabels.Properties.ReadOnly = true;
            this.chkOptionLabels.Size = new System.Drawing.Size(254, 19);
            this.chkOptionLabels.TabIndex = 1;
            this.chkOptionLabels.CheckedChanged += new System.EventHandler(this.chkOptionLabels_CheckedChanged_1);
            // 
            // chkManageChange
            // 
            this.chkManageChange.Location = new System.Drawing.Point(13, 50);
            this.chkManageChange.Name = "chkManageChange";
            this.chkManageChange.Properties.Caption = "Allow PelroTec to manage tables";
            this.chkManageChange.Properties.ReadOnly = true;
            this.chkManageChange.Size = new System.Drawing.Size(212, 19);
            this.chkManageChange.TabIndex = 0;
            this.chkManageChange.CheckedChanged += new System.EventHandler(this.chkManageChange_CheckedChanged);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 19.01235F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 231F));
            this.tableLayoutPanel2.Controls.Add(this.txtEntity, 2, 2);
            this.tableLayoutPanel2.Controls.Add(this.txtOrganization, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.labelControl1, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.groupControl2, 2, 4);
            this.tableLayoutPanel2.Controls.Add(this.groupControl1, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this.txtTableName, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this.labelControl2, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.labelControl3, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.leOrganization, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.leEntity, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.leInstance, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.labelControl4, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 5;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(542, 217);
            this.tableLayoutPanel2.TabIndex = 1;
            // 
            // leEntity
            // 
            this.leEntity.Location = new System.Drawing.Point(107, 55);
            this.leEntity.Name = "leEntity";
            this.leEntity.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.leEntity.Properties.ReadOnly = true;
            this.leEntity.Size = new System.Drawing.Size(201, 20);
            this.leEntity.TabIndex = 11;
            this.leEntity.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.leEntity_ButtonClick);
            this.leEntity.EditValueChanged += new System.EventHandler(this.leEntity_EditValueChanged);
            // 
            // leInstance
            // 
            this.tableLayoutPanel2.SetColumnSpan(this.leInstance, 2);
            this.leInstance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.leInstance.Location = new System.Drawing.Point(107, 3);
            this.leInstance.Name = "leInstance";
            this.leInstance.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.leInstance.Properties.NullText = "";
            this.leInstance.Size = new System.Drawing.Size(432, 20);
            this.leInstance.TabIndex = 12;
            this.leInstance.EditValueChanged += new System.EventHandler(this.leInstance_EditValueChanged);
            // 
            // labelControl4
            // 
            this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl4.Location = new System.Drawing.Point(3, 3);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(98, 20);
            this.labelControl4.TabIndex = 13;
            this.labelControl4.Text = "  Instance";
            // 
            // FormMsCrm2011ChangeDataSource
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(542, 217);
            this.Controls.Add(this.tableLayoutPanel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.HelpContextKey = 700000;
            this.Name = "FormMsCrm2011ChangeDataSource";
            this.Load += new System.EventHandler(this.FormMsCrm2011ChangeDataSource_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtEntity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOrganization.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.leOrganization.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTableName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkUpdate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCreate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkOptionLabels.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkManageChange.Properties)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.leEntity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.leInstance.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit txtEntity;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.TextEdit txtOrganization;
        private DevExpress.XtraEditors.CheckEdit chkUpdate;
        private DevExpress.XtraEditors.CheckEdit chkCreate;
        private DevExpress.XtraEditors.CheckEdit chkOptionLabels;
        private DevExpress.XtraEditors.CheckEdit chkManageChange;
        private DevExpress.XtraEditors.SimpleButton btnFilterColumns;
        private DevExpress.XtraEditors.LookUpEdit leOrganization;
        private DevExpress.XtraEditors.TextEdit txtTableName;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private DevExpress.XtraEditors.ButtonEdit leEntity;
        private DevExpress.XtraEditors.LookUpEdit leInstance;
        private DevExpress.XtraEditors.LabelControl labelControl4;

        #endregion
    }
}
