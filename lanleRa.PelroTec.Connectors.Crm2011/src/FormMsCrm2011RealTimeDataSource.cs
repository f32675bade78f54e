/*
 * A Windows Forms panel that edits an MsCrm2011RealTimeDataSource object in place, and every
 * control handler writes straight into that object. On load it takes the organization from the
 * connector instance if none is saved, then InitializeUi fills the instance and organization
 * lists, copies the option-label flag and, for an existing record, locks the organization and
 * entity fields. The entity button fetches the organization's entities, drops those already stored
 * for the same instance and organization, sorts them and shows a lookup. The lookup fills the
 * visible display name and a hidden technical-name box. _isLoading separates this startup filling
 * from user edits.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using lanleRa.PelroTec.Common;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Crm2011
{
    public class FormMsCrm2011RealTimeDataSource : PelroTecXtraForm
    {
        /// <summary>
        /// Title and list-name captions passed to the DataTableLookupOption for the entity picker.
        /// </summary>
        const string CrmEntityWindowLookup = "MsCrm Entity Lookup";
        const string CrmEntityWindowListName = "MsCrm Entities";

        /// <summary>
        /// The object being edited; there is no separate commit step, so every handler changes it
        /// immediately.
        /// </summary>
        private readonly MsCrm2011RealTimeDataSource _msCrmRealTimeDataSource;
        /// <summary>
        /// With DisplayingExistingRecord, decides whether InitializeUi leaves the organization and
        /// entity editable.
        /// </summary>
        private readonly bool _createNew;
        /// <summary>
        /// Organization key last read from the combo by getOrganization and passed to
        /// GetEntitiesDataTable.
        /// </summary>
        private string _organization;
        /// <summary>
        /// True only while InitializeUi runs from Load, so restoring the saved entity text does not
        /// clear QueryText.
        /// </summary>
        private bool _isLoading;

        public FormMsCrm2011RealTimeDataSource(MsCrm2011RealTimeDataSource realTimeDataSource, bool createNew)
        {
            _msCrmRealTimeDataSource = realTimeDataSource;
            _createNew = createNew;
            InitializeComponent();
        }

        #region Events

        private void FormMsCrm2011RealTimeDataSource_Load(object sender, EventArgs e)
        {
            // Only an empty OrganizationName is defaulted from the connector instance, so a saved
            // data source keeps its own organization.
            if (string.IsNullOrEmpty(_msCrmRealTimeDataSource.OrganizationName))
            {
                _msCrmRealTimeDataSource.Organization = ((MsCrm2011Instance)_msCrmRealTimeDataSource.ConnectorInstance).Organization;
                _msCrmRealTimeDataSource.OrganizationName = ((MsCrm2011Instance)_msCrmRealTimeDataSource.ConnectorInstance).OrganizationNiceName;
            }
            _isLoading = true;
            InitializeUi();
            _isLoading = false;
        }

        private void btnRestrict_Click(object sender, EventArgs e)
        {
            // The dialog receives the same data source object, so its column choices land directly
            // on it.
            using (var form = new FormMsCrm2011RealTimeDataSourceFields(_msCrmRealTimeDataSource))
            {
                RoutineHelper.CentreWindowsForm(form, this);
                form.ShowDialog();
            }
        }

        private void getOrganization()
        {
            // With no selected row it returns early and leaves the previous organization values
            // unchanged.
            if (!(cmbOrginization.GetSelectedDataRow() is DataRowView row)) return;

            _msCrmRealTimeDataSource.OrganizationName = row["DisplayName"].ToString();
            _msCrmRealTimeDataSource.Organization = row["Organization"].ToString();
            _organization = row["Organization"].ToString();
        }

        private void buttonEditEntity_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                // The combo is read again before fetching, so the entity list belongs to the
                // organization currently shown.
                getOrganization();
                var dataTable = _msCrmRealTimeDataSource.Instance.CrmHelper.GetEntitiesDataTable(_organization);
                // A null or empty result ends here without a lookup; the finally block still
                // restores the cursor.
                if (dataTable == null || dataTable.Rows.Count == 0) return;
                // Filtering runs before sorting and before the lookup, so entities that are
                // already configured never appear.
                SyncCRMEntities(_msCrmRealTimeDataSource.InstanceName, _msCrmRealTimeDataSource.Organization, dataTable);
                RoutineHelper.SortDataTable(dataTable, "DisplayName");
                // Index 0 (Entity) goes to the hidden technical-name box and index 1 (DisplayName)
                // to the visible button edit, matching the columns list below.
                var returnOptions = new List<ReturnToTextBoxOption> { new ReturnToTextBoxOption(buttonEditEntity, 1), new ReturnToTextBoxOption(textEditEntity, 0) };
                var columns = new List<ColumnOption> { new ColumnOption("Entity", "Entity", true), new ColumnOption("DisplayName", "DisplayName", true) };

                var lookupOption = new DataTableLookupOption(dataTable, CrmEntityWindowLookup, CrmEntityWindowListName, returnOptions, columns);
                using (var form = new FormLookup(lookupOption))
                {
                    RoutineHelper.CentreWindowsForm(form, this);
                    form.ShowDialog();
                    Focus();
                }
            }
            catch
            {
                // ignored
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void buttonEditEntity_EditValueChanged(object sender, EventArgs e)
        {
            // Restrict Columns is enabled only when both the description and the technical name
            // are non-empty.
            btnRestrict.Enabled = !string.IsNullOrEmpty(textEditEntity.Text) && !string.IsNullOrEmpty(buttonEditEntity.Text);
        }

        private void chkOptionLabels_CheckedChanged(object sender, EventArgs e)
        {
            // The data source is written only on a real change, so setting the checkbox to its
            // saved value during load leaves it as is.
            if (chkOptionLabels.Checked != _msCrmRealTimeDataSource.ReturnOptionSetsAsStrings)
            {
                _msCrmRealTimeDataSource.ReturnOptionSetsAsStrings = chkOptionLabels.Checked;
            }
        }

        private void cmbOrginization_EditValueChanged(object sender, EventArgs e)
        {
            getOrganization();
        }

        private void textEditEntity_EditValueChanged(object sender, EventArgs e)
        {
            btnRestrict.Enabled = !string.IsNullOrEmpty(textEditEntity.Text) && !string.IsNullOrEmpty(buttonEditEntity.Text);
            // A user-driven entity change clears the saved query; when the entity text is restored
            // during load, the query is kept.
            if (!_isLoading) _msCrmRealTimeDataSource.QueryText = string.Empty;
            // Both names are copied whenever the hidden box changes, so EntityDescription takes
            // whatever buttonEditEntity holds at that moment.
            _msCrmRealTimeDataSource.EntityTechnicalName = textEditEntity.Text;
            _msCrmRealTimeDataSource.EntityDescription = buttonEditEntity.Text;
            btnRestrict.Enabled = true;
        }

        private void leInstance_EditValueChanged(object sender, EventArgs e)
        {
            // During load, FillInstances sets the saved instance name, which matches, so
            // organizations are not reloaded here; InitializeUi loads them itself.
            if (leInstance.EditValue.ToString() != _msCrmRealTimeDataSource.InstanceName)
            {
                _msCrmRealTimeDataSource.InstanceName = leInstance.EditValue.ToString();
                FillOrganizations();
            }
        }



        #endregion

        #region Private Methods

        private void InitializeUi()
        {
            // Without a connector organization it warns and stops, leaving every list empty.
            if (string.IsNullOrEmpty((_msCrmRealTimeDataSource.Connector as MsCrm2011Connector).Organization))
            {
                MessageHelper.Show(203, MessageBoxButtons.OK, MessageBoxIcon.Warning, "Microsoft Dynamics CRM");
                return;
            }

            FillInstances(_msCrmRealTimeDataSource.InstanceName);
            try
            {
                FillOrganizations();
            }
            catch
            {
                return;
            }
            // With no organizations loaded it stops before the checkbox and the saved names are
            // applied.
            if (cmbOrginization.Properties.DataSource == null || (cmbOrginization.Properties.DataSource as DataTable).Rows.Count == 0) return;

            chkOptionLabels.Checked = _msCrmRealTimeDataSource.ReturnOptionSetsAsStrings;

            if (_msCrmRealTimeDataSource == null) return;
            cmbOrginization.Text = _msCrmRealTimeDataSource.OrganizationName;
            // A new data source that does not display an existing record stays editable. Otherwise
            // the fields are locked and refilled, and setting textEditEntity runs its handler
            // while _isLoading is still true.
            if (_createNew && !_msCrmRealTimeDataSource.DisplayingExistingRecord) return;

            cmbOrginization.Enabled = false;
            cmbOrginization.Text = _msCrmRealTimeDataSource.OrganizationName;
            buttonEditEntity.Enabled = false;
            buttonEditEntity.Text = _msCrmRealTimeDataSource.EntityDescription;
            textEditEntity.Text = _msCrmRealTimeDataSource.EntityTechnicalName;
        }

        private void FillOrganizations()
        {
            // The wait cursor is restored after the try block; connection errors are swallowed, so
            // the combo keeps whatever was filled.
            var oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                ((MsCrm2011Instance)_msCrmRealTimeDataSource.ConnectorInstance).CrmHelper.FillOrganizationDropDown(cmbOrginization);
                // Preselects the organization using the saved display name when one exists.
                if (_msCrmRealTimeDataSource.OrganizationName != string.Empty)
                    cmbOrginization.EditValue = _msCrmRealTimeDataSource.OrganizationName;
            }
            catch (Exception)
            {
                // ignore error (no connection)
            }

            Cursor.Current = oldCursor;
        }

        private void FillInstances(string instance)
        {
            // The instance list is read-only unless the connector allows instances.
            leInstance.Properties.ReadOnly = !((MsCrm2011Connector)_msCrmRealTimeDataSource.Connector).AllowInstances;
            var instances = _msCrmRealTimeDataSource.Connector.GetInstances();
            leInstance.Properties.ValueMember = "InstanceName";
            leInstance.Properties.DisplayMember = "Description";
            leInstance.Properties.DataSource = instances;
            leInstance.Properties.Columns.Clear();
            leInstance.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Description") { Caption = "Instance" });
            try
            {
                // If the saved instance cannot be assigned, the edit value falls back to an empty
                // string.
                leInstance.EditValue = instance;
            }
            catch
            {
                leInstance.EditValue = "";
            }
        }


        /// <summary>
        /// Removes from dt every row whose Entity equals an EntityTechnicalName already stored for
        /// this organization and instance; any failure leaves dt as it is.
        /// </summary>
        private void SyncCRMEntities(string instance, string organisation, DataTable dt)
        {
            try
            {
                var sqlForExisting = new System.Text.StringBuilder();
                sqlForExisting.Append("select EntityTechnicalName from MsCrm2011RealTimeDataSource ");
                sqlForExisting.Append("inner join RealTimeDataSourceBase on RealTimeDataSourceBase.RealTimeDataSourceBaseId = MsCrm2011RealTimeDataSource.MsCrm2011RealTimeDataSourceId ");
                sqlForExisting.Append("inner join DataSourceBase on DataSourceBase.DataSourceBaseId = MsCrm2011RealTimeDataSource.MsCrm2011RealTimeDataSourceId ");
                // Single quotes are doubled before they go into the literals, for example O'Neil
                // becomes O''Neil.
                sqlForExisting.AppendFormat("where Organization = '{0}' and InstanceName = '{1}' ", EscapeSqlLiteral(organisation), EscapeSqlLiteral(instance));
                var datasets = new List<string>();
                foreach (var ds in EntityBase.ReturnSQLResults(sqlForExisting.ToString()))
                    datasets.Add(ds.ToString());

                // Example: for rows a, b, c where a exists, a is removed at i = 0, i-- makes it
                // -1, and the loop increment returns to 0 to check b, which has shifted down.
                for (var i = 0; i < dt.Rows.Count; i++)
                {
                    var row = dt.Rows[i];
                    try
                    {
                        // List.Contains compares strings case-sensitively, so "Account" does not
                        // match "account".
                        if (datasets.Contains(row["Entity"].ToString()))
                        {
                            dt.Rows.Remove(row);
                            i--;
                        }
                    }
                    catch
                    {
                        // ignored
                    }
                }
            }
            catch
            {
                // ignored
            }
        }

        private static string EscapeSqlLiteral(string value)
        {
            // Null passes through unchanged, and AppendFormat writes it as an empty string.
            return value == null ? null : value.Replace("'", "''");
        }

        #endregion

        #region Designer

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private ScLabel label1;
        private ScLabel label2;
        private ScLabel lblStatus;
        private DevExpress.XtraEditors.LookUpEdit cmbOrginization;
        private DevExpress.XtraEditors.SimpleButton btnRestrict;
        private ScLabel scLabel1;
        private DevExpress.XtraEditors.CheckEdit chkOptionLabels;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.ButtonEdit buttonEditEntity;
        private DevExpress.XtraEditors.TextEdit textEditEntity;
        private LookUpEdit leInstance;
        private DevExpress.XtraEditors.LabelControl labelControl1;

        /// <summary>
        /// Four columns and six rows; textEditEntity (hidden) holds the technical name, and
        /// lblStatus starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new ScLabel();
            this.label2 = new ScLabel();
            this.lblStatus = new ScLabel();
            this.cmbOrginization = new DevExpress.XtraEditors.LookUpEdit();
            this.btnRestrict = new DevExpress.XtraEditors.SimpleButton();
            this.scLabel1 = new ScLabel();
            this.chkOptionLabels = new DevExpress.XtraEditors.CheckEdit();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.textEditEntity = new DevExpress.XtraEditors.TextEdit();
            this.buttonEditEntity = new DevExpress.XtraEditors.ButtonEdit();
            this.leInstance = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOrginization.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOptionLabels.Properties)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditEntity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditEntity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.leInstance.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(3, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(130, 20);
            this.label1.TabIndex = 8;
            this.label1.Text = " Organization";
            // 
            // label2
            // 
            this.label2.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Location = new System.Drawing.Point(3, 55);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(130, 20);
            this.label2.TabIndex = 11;
            this.label2.Text = " Entity";
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblStatus.Location = new System.Drawing.Point(3, 110);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(130, 20);
            this.lblStatus.TabIndex = 51;
            this.lblStatus.Text = " Connecting...";
            this.lblStatus.Visible = false;
            // 
            // cmbOrginization
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.cmbOrginization, 2);
            this.cmbOrginization.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbOrginization.Location = new System.Drawing.Point(142, 29);
            this.cmbOrginization.Name = "cmbOrginization";
            this.cmbOrginization.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbOrginization.Properties.NullText = "";
            this.cmbOrginization.Size = new System.Drawing.Size(304, 20);
            this.cmbOrginization.TabIndex = 0;
            this.cmbOrginization.EditValueChanged += new System.EventHandler(this.cmbOrginization_EditValueChanged);
            // 
            // btnRestrict
            // 
            this.btnRestrict.Enabled = false;
            this.btnRestrict.Location = new System.Drawing.Point(339, 81);
            this.btnRestrict.Name = "btnRestrict";
            this.btnRestrict.Size = new System.Drawing.Size(107, 23);
            this.btnRestrict.TabIndex = 3;
            this.btnRestrict.Text = "Restrict Columns ...";
            this.btnRestrict.Click += new System.EventHandler(this.btnRestrict_Click);
            // 
            // scLabel1
            // 
            this.scLabel1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.scLabel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scLabel1.Location = new System.Drawing.Point(3, 81);
            this.scLabel1.Name = "scLabel1";
            this.scLabel1.Size = new System.Drawing.Size(130, 23);
            this.scLabel1.TabIndex = 64;
            this.scLabel1.Text = " Return Option Set Labels";
            // 
            // chkOptionLabels
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.chkOptionLabels, 2);
            this.chkOptionLabels.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkOptionLabels.Location = new System.Drawing.Point(139, 81);
            this.chkOptionLabels.Name = "chkOptionLabels";
            this.chkOptionLabels.Properties.Caption = "";
            this.chkOptionLabels.Size = new System.Drawing.Size(194, 19);
            this.chkOptionLabels.TabIndex = 2;
            this.chkOptionLabels.CheckedChanged += new System.EventHandler(this.chkOptionLabels_CheckedChanged);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.scLabel1, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblStatus, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.cmbOrginization, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.chkOptionLabels, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.btnRestrict, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.textEditEntity, 3, 4);
            this.tableLayoutPanel1.Controls.Add(this.buttonEditEntity, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.leInstance, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelControl1, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 6;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(449, 133);
            this.tableLayoutPanel1.TabIndex = 65;
            // 
            // textEditEntity
            // 
            this.textEditEntity.Location = new System.Drawing.Point(339, 110);
            this.textEditEntity.Name = "textEditEntity";
            this.textEditEntity.Size = new System.Drawing.Size(100, 20);
            this.textEditEntity.TabIndex = 66;
            this.textEditEntity.Visible = false;
            this.textEditEntity.EditValueChanged += new System.EventHandler(this.textEditEntity_EditValueChanged);
            // 
            // buttonEditEntity
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.buttonEditEntity, 2);
            this.buttonEditEntity.Location = new System.Drawing.Point(142, 55);
            this.buttonEditEntity.Name = "buttonEditEntity";
            this.buttonEditEntity.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditEntity.Properties.ReadOnly = true;
            this.buttonEditEntity.Size = new System.Drawing.Size(304, 20);
            this.buttonEditEntity.TabIndex = 65;
            this.buttonEditEntity.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditEntity_ButtonClick);
            this.buttonEditEntity.EditValueChanged += new System.EventHandler(this.buttonEditEntity_EditValueChanged);
            // 
            // leInstance
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.leInstance, 2);
            this.leInstance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.leInstance.Location = new System.Drawing.Point(142, 3);
            this.leInstance.Name = "leInstance";
            this.leInstance.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.leInstance.Properties.NullText = "";
            this.leInstance.Size = new System.Drawing.Size(304, 20);
            this.leInstance.TabIndex = 67;
            this.leInstance.EditValueChanged += new System.EventHandler(this.leInstance_EditValueChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl1.Location = new System.Drawing.Point(3, 3);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(130, 20);
            this.labelControl1.TabIndex = 68;
            this.labelControl1.Text = " Instance";
            // 
            // FormMsCrm2011RealTimeDataSource
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(449, 133);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.HelpContextKey = 700003;
            this.Name = "FormMsCrm2011RealTimeDataSource";
            this.Load += new System.EventHandler(this.FormMsCrm2011RealTimeDataSource_Load);
            ((System.ComponentModel.ISupportInitialize)(this.cmbOrginization.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOptionLabels.Properties)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textEditEntity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditEntity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.leInstance.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }

}
