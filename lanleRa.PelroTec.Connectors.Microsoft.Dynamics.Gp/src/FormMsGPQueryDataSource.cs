/*
 * Edits a query data source's connection and SQL text: the user either picks a saved default
 * connection by name or builds a custom ODBC connection through the ADO driver prompt. The
 * connection string moves through a hidden text box. Setting its text writes DataSource and
 * redraws a masked copy in the visible box, and that change marks the map dirty. The _isLoading
 * flag is set while the form loads, so setup writes don't count as user edits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using lanleRa.PelroTec.Common;
using lanleRa.PelroTec.Engine;

using ADODB;

using DevExpress.XtraEditors.Controls;


namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    public class FormMsGPQueryDataSource : PelroTecXtraForm
    {
        /// <summary>
        /// Source and target of every edit: DataSource, GpQueryDefaultId, QueryText and Map.IsDirty
        /// are read and written here.
        /// </summary>
        private MsGPQueryDataSource _msGpQueryDataSource;
        /// <summary>
        /// True only inside the Load handler. Handlers check it so that selections and text set
        /// during setup don't mark the map dirty.
        /// </summary>
        private bool _isLoading;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.BindingSource tblColumnsBindinSource;
        private lanleRa.PelroTec.Common.ScLabel label1;
        private DevExpress.XtraEditors.MemoEdit txtQuery;
        private DevExpress.XtraEditors.TextEdit txtConnectionString;
        private lanleRa.PelroTec.Common.ScLabel requiredFieldLabel1;
        private DevExpress.XtraEditors.ComboBoxEdit cmbConnectionType;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.ButtonEdit txtConnectionStringDisplay;
        private DevExpress.XtraEditors.MemoEdit txtParsedQuery;
        private DevExpress.XtraEditors.SimpleButton btnEditSOQL;

        public FormMsGPQueryDataSource(MsGPQueryDataSource msGpQueryDataSource, bool creatingNew)
        {
            InitializeComponent();
            _msGpQueryDataSource = msGpQueryDataSource;
        }

        /// <summary>
        /// FillConnections and ShowExisting raise change events, so the flag must be set before
        /// they run and cleared after.
        /// </summary>
        private void FormMsGPQueryDataSource_Load(object sender, EventArgs e)
        {
            _isLoading = true;
            InitializeUI();
            _isLoading = false;
        }

        private void cmbConnectionType_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (string.IsNullOrEmpty(cmbConnectionType.Text))
            { return; }
            // A custom connection with nothing stored yet has nothing to reset.
            if (cmbConnectionType.SelectedIndex == 0 && _msGpQueryDataSource.GpQueryDefaultId == String.Empty && _msGpQueryDataSource.DataSource == String.Empty)
            { return; }

            if (cmbConnectionType.EditValue == _msGpQueryDataSource.GpQueryDefaultId)
            { return; }

            // Index 0 is always "Custom Connection" and maps to an empty id. A saved connection's
            // id is its display name.
            var id = cmbConnectionType.SelectedIndex == 0 ? "" : cmbConnectionType.SelectedItem.ToString();

            //
            //if chaninging to a different connetion type, reset the connection string and provider
            //
            if (_msGpQueryDataSource.GpQueryDefaultId != id)
            {
                txtConnectionString.Text = String.Empty;
                _msGpQueryDataSource.GpQueryDefaultId = id;
                //
                //reset the data source when connection changes
                //
                _msGpQueryDataSource.DataSource = String.Empty;
                // Clearing DataSource before this call makes the hidden box, and so the masked
                // display, start empty for the new connection.
                ConnectionChanged();
            }
            if (!_isLoading)
            { _msGpQueryDataSource.Map.IsDirty = true; }
        }

        private void cmbConnectionType_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Only the glyph button gets the "Open" tag in InitializeComponent. The dropdown
            // button has no tag and is ignored here.
            if (e.Button.Tag == null || e.Button.Tag.ToString() != "Open") return;


            //
            //load the frmCRMQDS to get the latest connections and then fillconnections (incase any one connection is delted)
            //
            FormMsGpQueryDefaults frmCRMQDS = new FormMsGpQueryDefaults();
            RoutineHelper.CentreWindowsForm(frmCRMQDS, this);
            // The defaults dialog is modal, so the list is reloaded only after it closes. The
            // reload picks up renamed or deleted defaults.
            frmCRMQDS.ShowDialog();
            frmCRMQDS.Dispose();
            FillConnections();
        }

        private void txtConnectionString_TextChanged(object sender, EventArgs e)
        {
            // Data flows one way: hidden box, then DataSource, then the masked display.
            _msGpQueryDataSource.DataSource = txtConnectionString.Text;
            DisplayConnectionString();
        }

        private void txtConnectionStringDisplay_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            try
            {
                var adoConn = new Connection();

                string connectionString = "";

                // With Prompt set to always and an empty connection string, Open shows the ODBC
                // driver dialog, and the user builds the connection there.
                adoConn.Provider = "MSDASQL;Persist Security Info=True";
                adoConn.Properties["Prompt"].Value = ConnectPromptEnum.adPromptAlways;

                adoConn.Open(connectionString, null, null, 0);

                // The provider prefixes and quotes are removed in every form the driver may
                // return, so only the ODBC part is kept. For example, Provider=MSDASQL.1;Persist
                // Security Info=True;Extended Properties="DSN=X;UID=a" loses its quotes here, then
                // the replace below strips the prefix, leaving DSN=X;UID=a.
                _msGpQueryDataSource.DataSource = adoConn.ConnectionString.Replace("\"", string.Empty);
                _msGpQueryDataSource.DataSource = _msGpQueryDataSource.DataSource.Replace("Provider=MSDASQL.1;Extended Properties=", string.Empty);
                _msGpQueryDataSource.DataSource = _msGpQueryDataSource.DataSource.Replace("\"", string.Empty);
                _msGpQueryDataSource.DataSource = _msGpQueryDataSource.DataSource.Replace("Provider=MSDASQL;Extended Properties=", string.Empty);
                _msGpQueryDataSource.DataSource = _msGpQueryDataSource.DataSource.Replace("\"", string.Empty);

                _msGpQueryDataSource.DataSource = _msGpQueryDataSource.DataSource.Replace("Provider=MSDASQL.1;Persist Security Info=True;Extended Properties=", string.Empty);
                _msGpQueryDataSource.DataSource = _msGpQueryDataSource.DataSource.Replace("\"", string.Empty);
                _msGpQueryDataSource.DataSource = _msGpQueryDataSource.DataSource.Replace("Provider=MSDASQL;Persist Security Info=True;Extended Properties=", string.Empty);
                adoConn.Close();
                adoConn = null;

                // Assigning through the hidden box makes TextChanged store the value and refresh
                // the masked display.
                txtConnectionString.Text = _msGpQueryDataSource.DataSource;
            }
            catch (System.Runtime.InteropServices.COMException cmEx)
            {
                // Only a COM error with this code shows message 102. Any other COM error is
                // silent.
                if (cmEx.ErrorCode == -2147467259)
                { MessageHelper.Show(102, MessageBoxButtons.OK, MessageBoxIcon.Warning); }

                // Re-pushes the stored value so that the display matches DataSource after the
                // failure.
                txtConnectionString.Text = _msGpQueryDataSource.DataSource;
            }
        }

        #region Private Methods

        /// <summary>
        /// Only a custom connection may use the driver prompt button. A saved default disables it.
        /// </summary>
        private void ConnectionChanged()
        {
            if (cmbConnectionType.SelectedIndex == 0)
            {

                // This re-triggers TextChanged, which rewrites the same value and refreshes the
                // masked display.
                txtConnectionString.Text = _msGpQueryDataSource.DataSource;
                if (_msGpQueryDataSource.DataSource == String.Empty)
                {
                    txtConnectionStringDisplay.Text = String.Empty;
                }
                txtConnectionStringDisplay.Properties.Buttons[0].Enabled = true;
            }
            else if (cmbConnectionType.SelectedIndex > 0)
            {
                txtConnectionString.Text = _msGpQueryDataSource.DataSource;
                txtConnectionStringDisplay.Properties.Buttons[0].Enabled = false;
            }
        }

        /// <summary>
        /// For each key, the match plus the next 4 characters (e.g. "PWD=") is kept, and everything
        /// up to the next ';' becomes xxx. DSN=X;UID=sa;PWD=abc becomes DSN=X;UID=sa;PWD=xxx and
        /// then DSN=X;UID=xxx;PWD=xxx. Only the first match of each key, in the exact case shown,
        /// is masked.
        /// </summary>
        private void DisplayConnectionString()
        {
            //
            //dont display the decrypted password/username
            //
            if (String.IsNullOrEmpty(_msGpQueryDataSource.DataSource))
            {
                txtConnectionStringDisplay.Text = String.Empty;
                return;
            }
            string strToDisplay = _msGpQueryDataSource.DataSource;
            foreach (var item in new string[] { "PWD", "PASSWORD", "UID" })
            {
                var inSecIndex = strToDisplay.IndexOf(item, StringComparison.OrdinalIgnoreCase);
                if (inSecIndex != -1)
                {
                    string part1 = strToDisplay.Substring(0, inSecIndex + item.Length + 1);
                    string part2 = strToDisplay.Substring(inSecIndex + item.Length + 1, strToDisplay.Length - (inSecIndex + item.Length + 1));
                    // replace everything upto the first ';'
                    var semicolonIndex = part2.IndexOf(";");
                    if (semicolonIndex == -1)
                    {
                        strToDisplay = part1 + "xxx";
                    }
                    else
                    {
                        strToDisplay = part1 + "xxx" + part2.Substring(semicolonIndex, part2.Length - semicolonIndex);
                    }
                }
            }
            txtConnectionStringDisplay.Text = strToDisplay;
        }

        //
        //this will fill the connections incase the connections have changed
        //
        private void FillConnections()
        {
            try
            {
                // Names are added in sorted order and "Custom Connection" is inserted at 0
                // afterwards, so index 0 always means custom.
                cmbConnectionType.Properties.Items.Clear();
                foreach (MsGpQueryDataSourceDefault item in MsGpQueryDataSourceDefault.GetList<MsGpQueryDataSourceDefault>().OrderBy(c => c.Name).ToList())
                {
                    cmbConnectionType.Properties.Items.Add(item.Name);
                }
                cmbConnectionType.Properties.Items.Insert(0, "Custom Connection");

                if (_msGpQueryDataSource.GpQueryDefaultId == String.Empty)
                {
                    cmbConnectionType.SelectedIndex = 0;
                }
                else
                {
                    //find the connection
                    try
                    {
                        // Selects by name. If no item matches, the index stays -1 and the check
                        // below falls back to custom.
                        cmbConnectionType.SelectedItem = _msGpQueryDataSource.GpQueryDefaultId;
                    }
                    catch
                    {
                        cmbConnectionType.SelectedIndex = 0;
                    }
                }

                if (cmbConnectionType.SelectedIndex == -1)
                {
                    // Falling back to 0 while an id is stored fires SelectedIndexChanged, which
                    // clears the id and DataSource.
                    cmbConnectionType.SelectedIndex = 0;
                }
                ConnectionChanged();
            }
            catch (Exception ex)
            {
                MessageHelper.Show(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The list must be filled before ShowExisting runs, because selecting an item can reset
        /// DataSource.
        /// </summary>
        private void InitializeUI()
        {
            FillConnections();
            ShowExisting();
        }

        private void ShowExisting()
        {
            // Without the edit-query permission, both the unlock button and the query box stay
            // disabled.
            if (lanleRa.PelroTec.Engine.Setup.User.AccessSystem(SystemPermission.SecurityPermission.EditMsgpQuery))
            {
                btnEditSOQL.Enabled = true;
                txtParsedQuery.Enabled = true;
            }
            else
            {
                btnEditSOQL.Enabled = false;
                txtParsedQuery.Enabled = false;
            }

            // This is pushed through the hidden box so that the masked display is drawn from the
            // stored value.
            txtConnectionString.Text = _msGpQueryDataSource.DataSource;
            txtParsedQuery.Text = _msGpQueryDataSource.QueryText;
        }
        #endregion

        /// <summary>
        /// Any change in the masked display, whether from the prompt, a connection switch or a
        /// cleared value, marks the map dirty after loading.
        /// </summary>
        private void txtConnectionStringDisplay_EditValueChanged(object sender, EventArgs e)
        {

            if (!_isLoading) { _msGpQueryDataSource.Map.IsDirty = true; }
        }

        private void txtParsedQuery_TextChanged(object sender, EventArgs e)
        {
            if (_msGpQueryDataSource.QueryText == null) _msGpQueryDataSource.QueryText = string.Empty;
            // Line breaks become spaces, so "SELECT a\r\nFROM t" is stored as "SELECT a  FROM t".
            _msGpQueryDataSource.QueryText = txtParsedQuery.Text.Replace("\n", " ").Replace("\r", " ");
            if (!_isLoading) { _msGpQueryDataSource.Map.IsDirty = true; }
        }

        private void btnEditSOQL_Click(object sender, EventArgs e)
        {
            // The query box starts read-only. After the user confirms the warning it stays
            // editable, and later clicks do nothing.
            if (txtParsedQuery.Properties.ReadOnly)
            {
                var Result = MessageHelper.Show("Please note that you cannot modify query using query window if you edit it manually.", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                if (Result != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }
                txtParsedQuery.Properties.ReadOnly = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires the event handlers and hides txtConnectionString and txtQuery. It gives the
        /// combo's glyph button the "Open" tag and makes both the query box and the display box
        /// read-only.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMsGPQueryDataSource));
            this.tblColumnsBindinSource = new System.Windows.Forms.BindingSource();
            this.label1 = new lanleRa.PelroTec.Common.ScLabel();
            this.txtQuery = new DevExpress.XtraEditors.MemoEdit();
            this.txtConnectionString = new DevExpress.XtraEditors.TextEdit();
            this.requiredFieldLabel1 = new lanleRa.PelroTec.Common.ScLabel();
            this.cmbConnectionType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnEditSOQL = new DevExpress.XtraEditors.SimpleButton();
            this.txtParsedQuery = new DevExpress.XtraEditors.MemoEdit();
            this.txtConnectionStringDisplay = new DevExpress.XtraEditors.ButtonEdit();
            ((System.ComponentModel.ISupportInitialize)(this.tblColumnsBindinSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtQuery.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtConnectionString.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbConnectionType.Properties)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtParsedQuery.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtConnectionStringDisplay.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(3, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(148, 24);
            this.label1.TabIndex = 6;
            this.label1.Text = "Data Source";
            // 
            // txtQuery
            // 
            this.txtQuery.Location = new System.Drawing.Point(482, 23);
            this.txtQuery.Name = "txtQuery";
            this.txtQuery.Properties.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.txtQuery.Properties.Appearance.Options.UseBackColor = true;
            this.txtQuery.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.txtQuery.Size = new System.Drawing.Size(10, 18);
            this.txtQuery.TabIndex = 9;
            this.txtQuery.UseOptimizedRendering = true;
            this.txtQuery.Visible = false;
            // 
            // txtConnectionString
            // 
            this.txtConnectionString.Enabled = false;
            this.txtConnectionString.Location = new System.Drawing.Point(168, 61);
            this.txtConnectionString.Name = "txtConnectionString";
            this.txtConnectionString.Properties.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.txtConnectionString.Properties.Appearance.Options.UseBackColor = true;
            this.txtConnectionString.Size = new System.Drawing.Size(315, 20);
            this.txtConnectionString.TabIndex = 10;
            this.txtConnectionString.Visible = false;
            this.txtConnectionString.TextChanged += new System.EventHandler(this.txtConnectionString_TextChanged);
            // 
            // requiredFieldLabel1
            // 
            this.requiredFieldLabel1.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.requiredFieldLabel1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.requiredFieldLabel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.requiredFieldLabel1.Location = new System.Drawing.Point(3, 3);
            this.requiredFieldLabel1.Name = "requiredFieldLabel1";
            this.requiredFieldLabel1.Size = new System.Drawing.Size(148, 22);
            this.requiredFieldLabel1.TabIndex = 23;
            this.requiredFieldLabel1.Text = "Connection Type";
            // 
            // cmbConnectionType
            // 
            this.cmbConnectionType.Location = new System.Drawing.Point(157, 3);
            this.cmbConnectionType.Name = "cmbConnectionType";
            this.cmbConnectionType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, global::lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.Properties.Resources._18_import, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "MSGP Query Defaults", "Open", null, true)});
            this.cmbConnectionType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbConnectionType.Size = new System.Drawing.Size(348, 22);
            this.cmbConnectionType.TabIndex = 22;
            this.cmbConnectionType.SelectedIndexChanged += new System.EventHandler(this.cmbConnectionType_SelectedIndexChanged);
            this.cmbConnectionType.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.cmbConnectionType_ButtonClick);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.btnEditSOQL, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtParsedQuery, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.requiredFieldLabel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cmbConnectionType, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtConnectionStringDisplay, 1, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(508, 245);
            this.tableLayoutPanel1.TabIndex = 85;
            // 
            // btnEditSOQL
            // 
            this.btnEditSOQL.Image = ((System.Drawing.Image)(resources.GetObject("btnEditSOQL.Image")));
            this.btnEditSOQL.Location = new System.Drawing.Point(3, 219);
            this.btnEditSOQL.Name = "btnEditSOQL";
            this.btnEditSOQL.Size = new System.Drawing.Size(91, 23);
            this.btnEditSOQL.TabIndex = 87;
            this.btnEditSOQL.Text = "Edit SQL";
            this.btnEditSOQL.Click += new System.EventHandler(this.btnEditSOQL_Click);
            // 
            // txtParsedQuery
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.txtParsedQuery, 2);
            this.txtParsedQuery.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtParsedQuery.Location = new System.Drawing.Point(3, 61);
            this.txtParsedQuery.Name = "txtParsedQuery";
            this.txtParsedQuery.Properties.ReadOnly = true;
            this.txtParsedQuery.Size = new System.Drawing.Size(502, 152);
            this.txtParsedQuery.TabIndex = 86;
            this.txtParsedQuery.UseOptimizedRendering = true;
            this.txtParsedQuery.TextChanged += new System.EventHandler(this.txtParsedQuery_TextChanged);
            // 
            // txtConnectionStringDisplay
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.txtConnectionStringDisplay, 2);
            this.txtConnectionStringDisplay.Location = new System.Drawing.Point(157, 31);
            this.txtConnectionStringDisplay.Name = "txtConnectionStringDisplay";
            this.txtConnectionStringDisplay.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtConnectionStringDisplay.Properties.ReadOnly = true;
            this.txtConnectionStringDisplay.Size = new System.Drawing.Size(348, 20);
            this.txtConnectionStringDisplay.TabIndex = 85;
            this.txtConnectionStringDisplay.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtConnectionStringDisplay_ButtonClick);
            this.txtConnectionStringDisplay.EditValueChanged += new System.EventHandler(this.txtConnectionStringDisplay_EditValueChanged);
            // 
            // FormMsGPQueryDataSource
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(508, 245);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.txtQuery);
            this.Controls.Add(this.txtConnectionString);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.HelpContextKey = 500008;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMsGPQueryDataSource";
            this.Text = "Datasource";
            this.Load += new System.EventHandler(this.FormMsGPQueryDataSource_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tblColumnsBindinSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtQuery.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtConnectionString.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbConnectionType.Properties)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtParsedQuery.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtConnectionStringDisplay.Properties)).EndInit();
            this.ResumeLayout(false);

        }

    }
}
