/*
 * Binds three cascading lookups (company, extender type and extender ID) to an
 * ExtenderRealTimeDataSource and writes the user's choices back into it. On load the company list
 * is always filled first. An existing record is then replayed into the lookups in the order
 * company, type, physical name, ID list, ID, and the lookups are disabled; a new record is seeded
 * from the connector's InterCompanyId when that is set. Changing the company refills the types,
 * changing the type refills the IDs, and picking an ID shows the TableTechnicalName of the
 * selected type row. The handlers set _keyFieldChanged, and HandleChanges uses it to decide when
 * DisplayExisting copies the controls back into the data source.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using lanleRa.PelroTec.Engine;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    /// <summary>
    /// Edits the ExtenderRealTimeDataSource passed to the constructor in place: every handler
    /// writes to that same object, so the caller sees the changes without a separate save step.
    /// </summary>
    public class FormExtenderRealTimeDataSource : PelroTecXtraForm
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FormExtenderRealTimeDataSource" /> class.
        /// </summary>
        public FormExtenderRealTimeDataSource(ExtenderRealTimeDataSource realTimeDataSource, bool creatingNew)
        {
            // The fields are assigned before InitializeComponent runs, so they already hold values
            // when the designer code attaches the EditValueChanged handlers that read them.
            _extenderRealTimeDataSource = realTimeDataSource;
            _extenderHelper = new ExtenderHelper();
            _createNew = creatingNew;
            InitializeComponent();
        }

        /// <summary>
        /// Handles the Load event of the FormDataSourceGPTrigger control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void FormDataSourceGpTrigger_Load(object sender, EventArgs e)
        {
            // Runs once, when the form first loads, after the designer has built and wired the
            // lookups.
            InitializeUI();
        }

        /// <summary>
        /// Initializes the UI.
        /// </summary>
        private void InitializeUI()
        {
            try
            {
                // Any exception while loading companies shows the error detail and closes the
                // form, so no other lookup is ever filled.
                FillCompanies();
            }
            catch (Exception ex)
            {
                // Could not connect message
                MessageHelper.ShowDetail("An error occurred while trying to connect to the data source.",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error,
                    ex.Message);
                // The return is needed because Close does not leave the method, and the lookups
                // below must not be touched on a form that is closing.
                Close();
                return;
            }

            if (_extenderRealTimeDataSource.DisplayingExistingRecord)
            {
                // The stored InterCompanyId equals this value, so the company handler does nothing
                // and leaves the stored type and ID in place. That is why FillExtenderObjects has
                // to be called explicitly here.
                cmbCompany.EditValue = _extenderRealTimeDataSource.InterCompanyId;
                FillExtenderObjects();
                // The type handler compares against the stored ExtenderType, finds no change and
                // skips its refill. The physical name is set directly, and the ID list is filled
                // by the explicit call that follows.
                cmbExtenderType.EditValue = _extenderRealTimeDataSource.ExtenderType;
                txtPhysicalName.Text = _extenderRealTimeDataSource.TablePhysicalName;
                // Returns without binding when the stored type matches no row of the type list,
                // because ItemIndex is then -1.
                FillExtenderIds();
                // Matches the stored ExtenderId, so the ID handler does not overwrite the physical
                // name that was set above.
                cmbExtenderID.EditValue = _extenderRealTimeDataSource.ExtenderId;

                //Mark the lookups as readonly when either we are not creating a new realtime trigger
                //or if its editing a existing realtime trigger
                if (!_createNew || _extenderRealTimeDataSource.DisplayingExistingRecord)
                {
                    // Company, type and ID identify an existing definition, so they are locked and
                    // only the read-only physical name is shown.
                    cmbCompany.Enabled = false;
                    cmbExtenderID.Enabled = false;
                    cmbExtenderType.Enabled = false;
                }
            }
            else
            {
                // A new record takes its default company from the connector only when that ID is
                // non-empty; otherwise all three lookups start blank.
                if (!string.IsNullOrEmpty(MsGpConnector.Instance.InterCompanyId))
                {
                    cmbCompany.EditValue = MsGpConnector.Instance.InterCompanyId;
                    // The EditValue assignment above may already have run the company handler,
                    // which clears the type and ID and fills the types. The explicit assignment
                    // and fill give the same state when the handler skipped because the stored ID
                    // already matched.
                    _extenderRealTimeDataSource.InterCompanyId = MsGpConnector.Instance.InterCompanyId;
                    FillExtenderObjects();
                }
            }
        }

        /// <summary>
        /// Displays the existing.
        /// </summary>
        private void DisplayExisting()
        {
            try
            {
                // Clear resets every field first, so EntityDescription and QueryText always end up
                // empty and only the type, physical name and ID are copied back. Convert.ToInt32
                // turns a null type EditValue into 0, not -1.
                Clear();

                // An exception from a conversion is caught below, and the fields written up to
                // that point are kept, with the rest left as Clear set them.
                _extenderRealTimeDataSource.ExtenderType = Convert.ToInt32(cmbExtenderType.EditValue);
                _extenderRealTimeDataSource.TablePhysicalName = txtPhysicalName.Text.Trim();

                // With no ID selected, ExtenderId keeps the empty string from Clear.
                if (cmbExtenderID.EditValue != null)
                {
                    _extenderRealTimeDataSource.ExtenderId = cmbExtenderID.EditValue.ToString().Trim();
                }
                _extenderRealTimeDataSource.EntityTechnicalName = string.Empty;

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Clears this instance.
        /// </summary>
        private void Clear()
        {
            // -1 and empty strings are the unset markers that HandleChanges and the change
            // handlers test for.
            _extenderRealTimeDataSource.ExtenderType = -1;
            _extenderRealTimeDataSource.ExtenderId = string.Empty;
            _extenderRealTimeDataSource.TablePhysicalName = string.Empty;
            _extenderRealTimeDataSource.EntityTechnicalName = string.Empty;
            _extenderRealTimeDataSource.EntityDescription = string.Empty;
            _extenderRealTimeDataSource.QueryText = string.Empty;
        }

        /// <summary>
        /// Handles the changes.
        /// </summary>
        private void HandleChanges()
        {
            // The copy always runs while any key field is still unset, and otherwise only after a
            // key changed. The flag is reset in both cases. Example: the first type pick on a new
            // record still has ExtenderType -1, so DisplayExisting stores the new type with an
            // empty ID and physical name.
            if (_extenderRealTimeDataSource.ExtenderType == -1 ||
                _extenderRealTimeDataSource.ExtenderId == string.Empty ||
                _extenderRealTimeDataSource.TablePhysicalName == string.Empty)
            {
                DisplayExisting();
                _keyFieldChanged = false;
            }
            else
            {
                if (_keyFieldChanged)
                {
                    DisplayExisting();
                    _keyFieldChanged = false;
                }
            }
        }

        /// <summary>
        /// Fills the companies.
        /// </summary>
        private void FillCompanies()
        {
            // The first table of the result is used: column 1 is the bound value stored as
            // InterCompanyId, and column 0 is the display text and the only visible column, headed
            // "Company".
            var dataSet = GPQueryHelper.GetCompanies();

            cmbCompany.Properties.DataSource = dataSet.Tables[0];
            cmbCompany.Properties.ValueMember = dataSet.Tables[0].Columns[1].ColumnName;
            cmbCompany.Properties.DisplayMember = dataSet.Tables[0].Columns[0].ColumnName;
            cmbCompany.Properties.Columns.Clear();
            {
                cmbCompany.Properties.Columns.Add(new LookUpColumnInfo(dataSet.Tables[0].Columns[0].ColumnName, "Company"));
            }

            //Remove the selected index
            cmbCompany.ItemIndex = -1;
        }

        /// <summary>
        /// Fills the extender objects.
        /// </summary>
        private void FillExtenderObjects()
        {
            var dataTable = new DataTable();

            // The helper's table replaces the empty one created above. It must have Value and Type
            // columns, and a TableTechnicalName column that GetTableTechnicalName reads later.
            dataTable = _extenderHelper.GetExtenderTypes();

            // The old binding is removed before the new table is attached, so each fill starts
            // from an unbound lookup.
            cmbExtenderType.Properties.DataSource = null;
            cmbExtenderType.Properties.ValueMember = null;
            cmbExtenderType.Properties.DisplayMember = null;

            //Fill cmbExtenderType with its list
            cmbExtenderType.Properties.DataSource = dataTable;
            // Columns["Value"] returns null for a missing column, so a table without Value or Type
            // stops here with an exception.
            cmbExtenderType.Properties.ValueMember = dataTable.Columns["Value"].ColumnName;
            cmbExtenderType.Properties.DisplayMember = dataTable.Columns["Type"].ColumnName;
            cmbExtenderType.Properties.Columns.Clear();
            {
                var column = new LookUpColumnInfo("Type");
                cmbExtenderType.Properties.Columns.Add(column);
            }

            //Remove the selected index
            cmbExtenderType.ItemIndex = -1;
        }

        /// <summary>
        /// Fills the extender ids.
        /// </summary>
        private void FillExtenderIds()
        {
            // Without a selected type there is nothing to query, and the ID lookup keeps whatever
            // binding it already has.
            if (cmbExtenderType.ItemIndex == -1)
            {
                return;
            }

            var dataTable = new DataTable();

            // The search type is chosen from the two flags: existing and not new gives
            // ViewAndRecordExists, existing and new keeps ViewExists, not existing and new gives
            // ViewExistWithNoRecord, and not existing and not new gives ViewAndRecordExists.
            var searchType = ExtenderEnums.ExtenderSearchTypes.ViewExists;

            if (_extenderRealTimeDataSource.DisplayingExistingRecord)
            {
                if (!_createNew)
                    searchType = ExtenderEnums.ExtenderSearchTypes.ViewAndRecordExists;
            }
            else
            {
                if (_createNew)
                {
                    searchType = ExtenderEnums.ExtenderSearchTypes.ViewExistWithNoRecord;
                }
                else
                {
                    searchType = ExtenderEnums.ExtenderSearchTypes.ViewAndRecordExists;
                }
            }

            // The numeric type value selects which helper lists the IDs for the current company.
            // Any other value leaves the empty table created above.
            switch (Convert.ToInt16(cmbExtenderType.EditValue))
            {
                case 26:
                    dataTable = _extenderHelper.GetExtenderDetailForms(searchType, _extenderRealTimeDataSource.InterCompanyId);
                    break;
                case 36:
                    dataTable = _extenderHelper.GetExtenderDetailWindows(searchType, _extenderRealTimeDataSource.InterCompanyId);
                    break;
                case 2:
                    dataTable = _extenderHelper.GetExtenderForms(searchType, _extenderRealTimeDataSource.InterCompanyId);
                    break;
                case 1:
                    dataTable = _extenderHelper.GetExtenderWindows(searchType, _extenderRealTimeDataSource.InterCompanyId);
                    break;
            }

            // The ID lookup is unbound before validation, so the early returns below leave it with
            // no list.
            cmbExtenderID.Properties.DataSource = null;
            cmbExtenderID.Properties.ValueMember = null;
            cmbExtenderID.Properties.DisplayMember = null;
            
            //If the data tables columns is blank for the Extender Id the Extender Physical Name is not valid
            if (dataTable != null)
            {
                if (_extenderRealTimeDataSource.DisplayingExistingRecord)
                {
                    // The type taken from the lookup only names the object in the message. The
                    // existence check itself uses the stored ExtenderType and ExtenderId.
                    var type = (ExtenderEnums.ExtenderTypes)Convert.ToInt32(cmbExtenderType.EditValue);
                    var bExists = false; 
                    switch (_extenderRealTimeDataSource.ExtenderType)
                    {
                        case ((int)ExtenderEnums.ExtenderTypes.Form):
                            bExists = ExtenderHelper.ExtenderFormExists(_extenderRealTimeDataSource.InterCompanyId, _extenderRealTimeDataSource.ExtenderId);
                            break;
                        case ((int)ExtenderEnums.ExtenderTypes.DetailForm):
                            bExists = ExtenderHelper.ExtenderDetailFormExists(_extenderRealTimeDataSource.InterCompanyId, _extenderRealTimeDataSource.ExtenderId);
                            break;
                        case ((int)ExtenderEnums.ExtenderTypes.Window):
                            bExists = ExtenderHelper.ExtenderWindowExists(_extenderRealTimeDataSource.InterCompanyId, _extenderRealTimeDataSource.ExtenderId);
                            break;
                        case ((int)ExtenderEnums.ExtenderTypes.DetailWindow):
                            bExists = ExtenderHelper.ExtenderDetailWindowExists(_extenderRealTimeDataSource.InterCompanyId, _extenderRealTimeDataSource.ExtenderId);
                            break;
                    }

                    // If the stored type matches none of the cases, bExists stays false, so the
                    // message is shown. Clearing ExtenderId marks the ID as unset for
                    // HandleChanges.
                    if (!bExists)
                    {
                        MessageHelper.Show(MessageCode.RealTimeTrigger_ExtenderNotFound,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error,
                            new List<string>
                                                               {
                                                                   type.ToString(),
                                                                   _extenderRealTimeDataSource.ExtenderId
                                                               });
                        _extenderRealTimeDataSource.ExtenderId = string.Empty;
                        return;
                    }
                }
                else
                {
                    // For a new record, an empty result shows an information message with the
                    // plural type name (the type name plus "s") and leaves the ID list unbound.
                    if (dataTable.Rows.Count == 0)
                    {
                        var type = (ExtenderEnums.ExtenderTypes)Convert.ToInt32(cmbExtenderType.EditValue);

                        MessageHelper.Show(MessageCode.FormLookUp_NoRecordsToDisplay,
                                              MessageBoxButtons.OK,
                                              MessageBoxIcon.Information, type + "s");

                        return;
                    }
                }
            }
            
            // Column 0 is the bound value that becomes ExtenderId, and column 1 is shown with an
            // empty header.
            cmbExtenderID.Properties.DataSource = dataTable;
            cmbExtenderID.Properties.ValueMember = dataTable.Columns[0].ColumnName;
            cmbExtenderID.Properties.DisplayMember = dataTable.Columns[1].ColumnName;
            cmbExtenderID.Properties.Columns.Clear();
            {
                var column = new LookUpColumnInfo(dataTable.Columns[1].ColumnName, "");
                cmbExtenderID.Properties.Columns.Add(column);
            }

            //Remove the selected index
            cmbExtenderID.ItemIndex = -1;
        }

        /// <summary>
        /// Gets the name of the table technical.
        /// </summary>
        /// <returns>System.String.</returns>
        private string GetTableTechnicalName()
        {
            // Reads from the selected row of the type lookup, not the ID lookup, so a type has to
            // be selected before this is called.
            return ((DataRowView)cmbExtenderType.GetSelectedDataRow())["TableTechnicalName"].ToString();
        }

        /// <summary>
        /// Handles the EditValueChanged event of the CmbCompany control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void cmbCompany_EditValueChanged(object sender, EventArgs e)
        {
            // Acts only on a real change, so assigning the company that is already stored, as
            // InitializeUI does, is a no-op. The type and ID are reset in both the lookups and the
            // data source before the new company is stored and the types are refilled. The ID list
            // stays unbound until a type is picked.
            if (cmbCompany.EditValue != null && cmbCompany.EditValue.ToString() != _extenderRealTimeDataSource.InterCompanyId)
            {
                cmbExtenderType.Properties.DataSource = null;
                _extenderRealTimeDataSource.ExtenderType = -1;
                cmbExtenderID.Properties.DataSource = null;
                _extenderRealTimeDataSource.ExtenderId = string.Empty;
                this.txtPhysicalName.Text = string.Empty;
                _extenderRealTimeDataSource.InterCompanyId = cmbCompany.EditValue.ToString().Trim();
                FillExtenderObjects();
            }
        }

        /// <summary>
        /// Handles the EditValueChanged event of the cmbExtenderID control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void cmbExtenderID_EditValueChanged(object sender, EventArgs e)
        {
            if (cmbExtenderID.EditValue != null)
            {
                // Compares the trimmed value so that padded IDs do not count as a change.
                if (cmbExtenderID.EditValue.ToString().Trim() != _extenderRealTimeDataSource.ExtenderId)
                {
                    _keyFieldChanged = true;

                    //Get the selected row
                    txtPhysicalName.Text = GetTableTechnicalName();
                    HandleChanges();

                }
            }
        }

        /// <summary>
        /// Handles the EditValueChanged event of the cmbExtenderType control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void cmbExtenderType_EditValueChanged(object sender, EventArgs e)
        {
            if (cmbExtenderType.EditValue != null)
            {
                // A type change refills the ID list for the new type, blanks the physical name and
                // clears the ID selection. HandleChanges then stores the new type with an empty
                // name.
                if (Convert.ToInt32(cmbExtenderType.EditValue) != _extenderRealTimeDataSource.ExtenderType)
                {
                    _keyFieldChanged = true;

                    FillExtenderIds();
                    this.txtPhysicalName.Text = string.Empty;

                    //Remove the selected index
                    cmbExtenderID.ItemIndex = -1;
                    HandleChanges();
                }
            }
        }

        #region Fields

        /// <summary>
        /// The _extender real time data source
        /// </summary>
        private ExtenderRealTimeDataSource _extenderRealTimeDataSource;

        /// <summary>
        /// The __extender helper
        /// </summary>
        private ExtenderHelper _extenderHelper;

        /// <summary>
        /// The _key field changed
        /// </summary>
        private bool _keyFieldChanged;
        /// <summary>
        /// Set only by the constructor. Together with DisplayingExistingRecord it decides which
        /// search type FillExtenderIds uses.
        /// </summary>
        private bool _createNew;

        #endregion

        /// <summary>
        /// components is disposed only on an explicit Dispose, and never from a finalizer, where
        /// disposing is false.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides the layout, this wires the Load event and the three EditValueChanged handlers
        /// that drive the cascade. The company, type and ID lookups sit in rows 0, 1 and 2 of the
        /// table layout.
        /// </summary>
        private void InitializeComponent()
        {
            cmbExtenderType = new DevExpress.XtraEditors.LookUpEdit();
            cmbExtenderID = new DevExpress.XtraEditors.LookUpEdit();
            label3 = new lanleRa.PelroTec.Common.ScLabel();
            label1 = new lanleRa.PelroTec.Common.ScLabel();
            txtPhysicalName = new System.Windows.Forms.TextBox();
            cmbCompany = new DevExpress.XtraEditors.LookUpEdit();
            lblCompany = new lanleRa.PelroTec.Common.ScLabel();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((ISupportInitialize)cmbExtenderType.Properties).BeginInit();
            ((ISupportInitialize)cmbExtenderID.Properties).BeginInit();
            ((ISupportInitialize)cmbCompany.Properties).BeginInit();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // cmbExtenderType
            // 
            cmbExtenderType.Location = new System.Drawing.Point(162, 29);
            cmbExtenderType.Name = "cmbExtenderType";
            cmbExtenderType.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            cmbExtenderType.Properties.NullText = "";
            cmbExtenderType.Size = new System.Drawing.Size(222, 20);
            cmbExtenderType.TabIndex = 52;
            cmbExtenderType.EditValueChanged += new EventHandler(this.cmbExtenderType_EditValueChanged);
            // 
            // cmbExtenderID
            // 
            cmbExtenderID.Location = new System.Drawing.Point(162, 55);
            cmbExtenderID.Name = "cmbExtenderID";
            cmbExtenderID.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            cmbExtenderID.Properties.NullText = "";
            cmbExtenderID.Size = new System.Drawing.Size(222, 20);
            cmbExtenderID.TabIndex = 50;
            cmbExtenderID.EditValueChanged += new EventHandler(this.cmbExtenderID_EditValueChanged);
            // 
            // label3
            // 
            label3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            label3.Location = new System.Drawing.Point(3, 29);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(153, 20);
            label3.TabIndex = 55;
            label3.Text = "  Extender Type";
            // 
            // label1
            // 
            label1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            label1.Location = new System.Drawing.Point(3, 55);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(153, 20);
            label1.TabIndex = 53;
            label1.Text = "  Extender ID";
            // 
            // txtPhysicalName
            // 
            txtPhysicalName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtPhysicalName.Location = new System.Drawing.Point(6, 112);
            txtPhysicalName.Multiline = true;
            txtPhysicalName.Name = "txtPhysicalName";
            txtPhysicalName.ReadOnly = true;
            txtPhysicalName.Size = new System.Drawing.Size(279, 21);
            txtPhysicalName.TabIndex = 62;
            // 
            // cmbCompany
            // 
            cmbCompany.Location = new System.Drawing.Point(162, 3);
            cmbCompany.Name = "cmbCompany";
            cmbCompany.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            cmbCompany.Properties.NullText = "";
            cmbCompany.Size = new System.Drawing.Size(222, 20);
            cmbCompany.TabIndex = 63;
            cmbCompany.EditValueChanged += new EventHandler(this.cmbCompany_EditValueChanged);
            // 
            // lblCompany
            // 
            lblCompany.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            lblCompany.Location = new System.Drawing.Point(3, 3);
            lblCompany.Name = "lblCompany";
            lblCompany.Size = new System.Drawing.Size(153, 20);
            lblCompany.TabIndex = 64;
            lblCompany.Text = "  Company";
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 3;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(lblCompany, 0, 0);
            tableLayoutPanel1.Controls.Add(cmbCompany, 1, 0);
            tableLayoutPanel1.Controls.Add(cmbExtenderID, 1, 2);
            tableLayoutPanel1.Controls.Add(cmbExtenderType, 1, 1);
            tableLayoutPanel1.Controls.Add(label3, 0, 1);
            tableLayoutPanel1.Controls.Add(label1, 0, 2);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 4;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.Size = new System.Drawing.Size(501, 81);
            tableLayoutPanel1.TabIndex = 65;
            // 
            // FormExtenderRealTimeDataSource
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(501, 81);
            Controls.Add(tableLayoutPanel1);
            Controls.Add(txtPhysicalName);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            HelpContextKey = 500004;
            Name = "FormExtenderRealTimeDataSource";
            Text = "FormDataSourceGpTrigger";
            Load += new EventHandler(this.FormDataSourceGpTrigger_Load);
            ((ISupportInitialize)cmbExtenderType.Properties).EndInit();
            ((ISupportInitialize)cmbExtenderID.Properties).EndInit();
            ((ISupportInitialize)cmbCompany.Properties).EndInit();
            tableLayoutPanel1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
        #region Controls
        private LookUpEdit cmbExtenderType;
        private LookUpEdit cmbExtenderID;
        private lanleRa.PelroTec.Common.ScLabel label3;
        private lanleRa.PelroTec.Common.ScLabel label1;
        /// <summary>
        /// Read-only and filled only by code. It is added directly to the form rather than to the
        /// table layout.
        /// </summary>
        private System.Windows.Forms.TextBox txtPhysicalName;
        private LookUpEdit cmbCompany;
        private lanleRa.PelroTec.Common.ScLabel lblCompany;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        #endregion

        #region Designer

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        #endregion
    }
}
