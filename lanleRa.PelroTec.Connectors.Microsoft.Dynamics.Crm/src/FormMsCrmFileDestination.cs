/*
 * Edits where a file-writing destination gets its connection details and its output folder. On
 * load it fills read-only editors from either the connector's shared defaults or the destination's
 * own overridden values, then asks the destination to reload its default lines. The organization
 * button opens an override dialog. Afterwards the form compares a saved override flag and the
 * shown values to decide whether the lines must be reloaded. Edits made after load mark the owning
 * map dirty, and _isLoading suppresses that while the form fills its own editors.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm.Properties;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm
{
    public class FormMsCrmFileDestination : PelroTecXtraForm
    {
        private MsCrmFileDestination _destination;
        private MsCrmConnector _connector;
        /// <summary>
        /// Snapshot of the destination's override flag, taken just before the override dialog opens
        /// so HasDestinationChanged can tell whether the dialog flipped it.
        /// </summary>
        private bool _defaultOverridden = false;
        /// <summary>
        /// True only while InitialiseUI runs, so the edit-value handlers ignore the form's own
        /// population of the editors.
        /// </summary>
        private bool _isLoading = false;
        private System.ComponentModel.IContainer components;
        private TextEdit txtMetadataUrl;
        private lanleRa.PelroTec.Common.ScLabel lblPath;
        private lanleRa.PelroTec.Common.ScLabel lblMetaData;
        private lanleRa.PelroTec.Common.ScLabel lblServerPort;
        private lanleRa.PelroTec.Common.ScLabel lblOrganization;
        private TextEdit txtServerPort;
        private TableLayoutPanel tableLayoutPanel1;
        private ButtonEdit txtOrginization;
        private ButtonEdit txtPath;

        public FormMsCrmFileDestination(MsCrmFileDestination destination)
        {
            InitializeComponent();
            _destination = destination;
            _connector = MsCrmConnector.Get();
        }

        #region Event Handlers

        private void FormMsCrmFileDestination_Load(object sender, EventArgs e)
        {
            _isLoading = true;
            InitialiseUI();
            _isLoading = false;
        }

        #endregion

        #region Methods

        private void InitialiseUI()
        {
            
            // With no organization on the connector nothing can be shown. The form warns, hides
            // both editor buttons so neither override nor folder choice is offered, and returns
            // before loading any lines.
            if (_connector.Orginisation == null || _connector.Orginisation == string.Empty)
            {
                MessageHelper.Show(203, MessageBoxButtons.OK, MessageBoxIcon.Warning, "Microsoft Dynamics CRM");
                txtOrginization.Properties.Buttons[0].Visible = false;
                txtPath.Properties.Buttons[0].Visible = false;
                return;
            }

            // Not overridden means the connector defaults are shown, and the override button
            // appears only if the connector allows overwriting defaults.
            if (!_destination.DefaultOverridden)
            {
                txtMetadataUrl.Text = _connector.MetadataUrl;
                txtOrginization.Text = _connector.Orginisation;
                txtServerPort.Text = _connector.ServerAndPort;
                SetDefaultChange();
            }
            else
            {
                txtMetadataUrl.Text = _destination.MetaDataUrl;
                txtOrginization.Text = _destination.Orginisation;
                txtServerPort.Text = _destination.ServerAndPort;
            }

            txtPath.Text = _destination.Path;
            SetupDestinationLines();
        }

        private void SetDefaultChange()
        {
            if (_connector.OverWriteDefault)
            {
                txtOrginization.Properties.Buttons[0].Visible = true;
            }
            else
            {
                txtOrginization.Properties.Buttons[0].Visible = false;
            }
        }

        private void txtPath_TextChanged(object sender, EventArgs e)
        {
            // The path is written to the destination on every text change, so a folder picked in
            // the dialog is stored as soon as it sets Text.
            _destination.Path = txtPath.Text;
        }

        private void SetupDestinationLines()
        {
            try
            {
                // Skips the reload when the organization in effect is empty: the destination's own
                // value if overridden, otherwise the connector's. Load errors are shown as a
                // message instead of being thrown.
                if ((_destination.DefaultOverridden && _destination.Orginisation == string.Empty) || 
                    (!_destination.DefaultOverridden && _connector.Orginisation == string.Empty))
                {
                    return;
                }
                _destination.GetDefaultDestinationLines();
            }
            catch (Exception ex)
            {
                MessageHelper.Show(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns true if the override flag differs from the pre-dialog snapshot. For example,
        /// false before and true after returns immediately. While overridden, it also returns true
        /// if the shown server or organization no longer match the destination's values.
        /// </summary>
        private bool HasDestinationChanged()
        {
            bool changed = false;
            
            if (_defaultOverridden != _destination.DefaultOverridden)
            {
                return true;
            }

            if (_destination.DefaultOverridden)
            {
                if (txtServerPort.Text != _destination.ServerAndPort || txtOrginization.Text != _destination.Orginisation)
                {
                    return true;
                }
            }

            return changed;
        }

        private void txtOrginization_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // The dialog receives the destination itself and may change its flag and values, so
            // the flag is captured first.
            _defaultOverridden = _destination.DefaultOverridden;

            var form = new FormCrmDefaultChange(_connector, _destination);

            RoutineHelper.CentreWindowsForm(form, this);
            form.ShowDialog();
            form.Dispose();
            // The check runs before the editors are refreshed, so they still hold the pre-dialog
            // text and any mismatch shows the dialog changed a value.
            if (HasDestinationChanged())
            {
                try
                {
                    _destination.GetDefaultDestinationLines();
                }
                catch (Exception ex)
                {
                    MessageHelper.Show(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            // Overridden values are copied back. If the override was cleared, the editors
            // show the connector defaults again.
            if (_destination.DefaultOverridden)
            {
                txtMetadataUrl.Text = _destination.MetaDataUrl;
                txtOrginization.Text = _destination.Orginisation;
                txtServerPort.Text = _destination.ServerAndPort;
            }
            else
            {
                txtMetadataUrl.Text = _connector.MetadataUrl;
                txtOrginization.Text = _connector.Orginisation;
                txtServerPort.Text = _connector.ServerAndPort;
            }
        }

        private void txtPath_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            var folderDialog = new FolderBrowserDialog {Description = "Select a directory."};

            if (folderDialog.ShowDialog() == DialogResult.OK)
            {
                txtPath.Text = folderDialog.SelectedPath;
            }
        }

        private void txtServerPort_EditValueChanged(object sender, EventArgs e)
        {
            // Any edit after load marks the map dirty. The same pattern repeats in the three
            // handlers below.
            if (!_isLoading)
            {
                _destination.Map.IsDirty = true;
            }
        }

        private void txtOrginization_EditValueChanged(object sender, EventArgs e)
        {
            if (!_isLoading)
            {
                _destination.Map.IsDirty = true;
            }
        }

        private void txtMetadataUrl_EditValueChanged(object sender, EventArgs e)
        {
            if (!_isLoading)
            {
                _destination.Map.IsDirty = true;
            }
        }

        private void txtPath_EditValueChanged(object sender, EventArgs e)
        {
            if (!_isLoading)
            {
                _destination.Map.IsDirty = true;
            }
        }

        #endregion

        #region Windows generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Lays out four rows in a table: server, organization, metadata address and path, all
        /// read-only. The organization and path editors each get one glyph button at index 0, which
        /// InitialiseUI and SetDefaultChange show or hide.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtMetadataUrl = new DevExpress.XtraEditors.TextEdit();
            this.lblPath = new lanleRa.PelroTec.Common.ScLabel();
            this.lblMetaData = new lanleRa.PelroTec.Common.ScLabel();
            this.lblServerPort = new lanleRa.PelroTec.Common.ScLabel();
            this.lblOrganization = new lanleRa.PelroTec.Common.ScLabel();
            this.txtServerPort = new DevExpress.XtraEditors.TextEdit();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.txtOrginization = new DevExpress.XtraEditors.ButtonEdit();
            this.txtPath = new DevExpress.XtraEditors.ButtonEdit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMetadataUrl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServerPort.Properties)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtOrginization.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPath.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // txtMetadataUrl
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.txtMetadataUrl, 3);
            this.txtMetadataUrl.Location = new System.Drawing.Point(157, 57);
            this.txtMetadataUrl.Name = "txtMetadataUrl";
            this.txtMetadataUrl.Properties.ReadOnly = true;
            this.txtMetadataUrl.Size = new System.Drawing.Size(304, 20);
            this.txtMetadataUrl.TabIndex = 4;
            this.txtMetadataUrl.EditValueChanged += new System.EventHandler(this.txtMetadataUrl_EditValueChanged);
            // 
            // lblPath
            // 
            this.lblPath.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblPath.Location = new System.Drawing.Point(3, 83);
            this.lblPath.Name = "lblPath";
            this.lblPath.Size = new System.Drawing.Size(148, 20);
            this.lblPath.TabIndex = 12;
            this.lblPath.Text = "Path";
            // 
            // lblMetaData
            // 
            this.lblMetaData.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblMetaData.Location = new System.Drawing.Point(3, 57);
            this.lblMetaData.Name = "lblMetaData";
            this.lblMetaData.Size = new System.Drawing.Size(148, 20);
            this.lblMetaData.TabIndex = 11;
            this.lblMetaData.Text = "Metadata Url";
            // 
            // lblServerPort
            // 
            this.lblServerPort.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblServerPort.Location = new System.Drawing.Point(3, 3);
            this.lblServerPort.Name = "lblServerPort";
            this.lblServerPort.Size = new System.Drawing.Size(148, 20);
            this.lblServerPort.TabIndex = 16;
            this.lblServerPort.Text = "Server and Port";
            // 
            // lblOrganization
            // 
            this.lblOrganization.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblOrganization.Location = new System.Drawing.Point(3, 29);
            this.lblOrganization.Name = "lblOrganization";
            this.lblOrganization.Size = new System.Drawing.Size(148, 20);
            this.lblOrganization.TabIndex = 15;
            this.lblOrganization.Text = "Organization";
            // 
            // txtServerPort
            // 
            this.txtServerPort.Location = new System.Drawing.Point(157, 3);
            this.txtServerPort.Name = "txtServerPort";
            this.txtServerPort.Properties.ReadOnly = true;
            this.txtServerPort.Size = new System.Drawing.Size(242, 20);
            this.txtServerPort.TabIndex = 13;
            this.txtServerPort.EditValueChanged += new System.EventHandler(this.txtServerPort_EditValueChanged);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 5;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.lblServerPort, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblPath, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblMetaData, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtMetadataUrl, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblOrganization, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtServerPort, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtOrginization, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtPath, 1, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(490, 109);
            this.tableLayoutPanel1.TabIndex = 17;
            // 
            // txtOrginization
            // 
            this.txtOrginization.Location = new System.Drawing.Point(157, 29);
            this.txtOrginization.Name = "txtOrginization";
            this.txtOrginization.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, Resources.ico_18_administration, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), new DevExpress.Utils.SerializableAppearanceObject(), "", null, null, true)});
            this.txtOrginization.Properties.ReadOnly = true;
            this.txtOrginization.Size = new System.Drawing.Size(242, 22);
            this.txtOrginization.TabIndex = 17;
            this.txtOrginization.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtOrginization_ButtonClick);
            this.txtOrginization.EditValueChanged += new System.EventHandler(this.txtOrginization_EditValueChanged);
            // 
            // txtPath
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.txtPath, 3);
            this.txtPath.Location = new System.Drawing.Point(157, 83);
            this.txtPath.Name = "txtPath";
            this.txtPath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, Resources.Folder__Adorner_in_Front_16, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), new DevExpress.Utils.SerializableAppearanceObject(), "", null, null, true)});
            this.txtPath.Properties.ReadOnly = true;
            this.txtPath.Size = new System.Drawing.Size(304, 22);
            this.txtPath.TabIndex = 18;
            this.txtPath.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtPath_ButtonClick);
            this.txtPath.EditValueChanged += new System.EventHandler(this.txtPath_EditValueChanged);
            this.txtPath.TextChanged += new System.EventHandler(this.txtPath_TextChanged);
            // 
            // FormMsCrmFileDestination
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(490, 109);
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.HelpContextKey = 600008;
            this.Name = "FormMsCrmFileDestination";
            this.Text = "FormGpDestination";
            this.Load += new System.EventHandler(this.FormMsCrmFileDestination_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtMetadataUrl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServerPort.Properties)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtOrginization.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPath.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
