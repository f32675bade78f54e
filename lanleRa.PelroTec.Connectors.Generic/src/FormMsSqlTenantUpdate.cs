/*
 * Lets the user pick a new Microsoft SQL Server target for the first invalid tenant of an import
 * object and writes that choice into its NewTechnicalName. Each editor's change handler copies its
 * value into a private field, clears any loaded database list and blanks NewTechnicalName, so a
 * stale name never outlives the inputs it was built from. A saved connection sets the name to the
 * connection's own text straight away. A custom connection only gets a name once the refresh
 * button has loaded databases through ConnectionString and a database is chosen, at which point
 * ReturnValue packs all fields into one string. Load fills the connection list first, and that
 * selection cascades into the server and authentication resets.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Generic
{
    public class FormMsSqlTenantUpdate : PelroTecXtraForm
    {
        /// <summary>
        /// Text of the selected connection item; the literal "Custom Connection" marks the
        /// user-entered mode, and any other value is a saved connection name.
        /// </summary>
        private string _connection;
        private string _sqlServer;
        /// <summary>
        /// True while authentication index 0 is selected; it decides both the ConnectionString form
        /// and whether ReturnValue requires a login and password.
        /// </summary>
        private bool _useWindowsAuthentication;
        private string _username;
        private string _password;
        private string _database;
        /// <summary>
        /// Receives the result; every handler writes InvalidTenants[0], so the object must hold at
        /// least one invalid tenant.
        /// </summary>
        private InvalidImportObject _dataSource;
        private IContainer components;
        private DevExpress.XtraEditors.ComboBoxEdit cmbConnections;
        private DevExpress.XtraEditors.TextEdit txtServer;
        private DevExpress.XtraEditors.ComboBoxEdit cmbAuthentication;
        private DevExpress.XtraEditors.TextEdit txtLogin;
        private DevExpress.XtraEditors.TextEdit txtPassword;
        private DevExpress.XtraEditors.LookUpEdit cmbDatabase;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.LabelControl requiredFieldLabel4;
        private DevExpress.XtraEditors.LabelControl requiredFieldLabel1;
        private DevExpress.XtraEditors.LabelControl requiredFieldLabel3;
        private DevExpress.XtraEditors.LabelControl requiredFieldLabel2;
        private DevExpress.XtraEditors.LabelControl requiredFieldLabel5;

        /// <summary>
        /// Gets the connection string.
        /// </summary>
        /// <value>The connection string.</value>
        private string ConnectionString
        {
            get
            {
                // Always targets the master catalog, because it is only used to list databases
                // before one is chosen; e.g. server SRV01 with Windows authentication gives
                // "Data Source=SRV01;Initial Catalog=master;Integrated Security=True;Packet Size=4096".
                var builder = new SqlConnectionStringBuilder { DataSource = _sqlServer, InitialCatalog = "master", PacketSize = 4096 };
                if (_useWindowsAuthentication)
                {
                    builder.IntegratedSecurity = true;
                }
                else
                {
                    builder.UserID = _username;
                    builder.Password = _password;
                }

                return builder.ConnectionString;
            }
        }

        /// <summary>
        /// Gets the return value.
        /// </summary>
        /// <value>The return value.</value>
        private string ReturnValue
        {
            get
            {
                // A saved connection is returned as its bare name, with no further checks.
                if (_connection != "Custom Connection")
                {
                    return _connection;
                }

                // Empty string signals an incomplete custom setup rather than a partial value.
                if (string.IsNullOrEmpty(_sqlServer) || string.IsNullOrEmpty(_database))
                {
                    return string.Empty;
                }

                if (!_useWindowsAuthentication && (string.IsNullOrEmpty(_username) || string.IsNullOrEmpty(_password)))
                {
                    return string.Empty;
                }

                // Fields are pipe-joined in fixed order, with the bool written as "True" or
                // "False"; e.g. "Custom Connection|SRV01|False|sa|pw|Sales".
                return _connection + "|" + _sqlServer + "|" + _useWindowsAuthentication + "|" + _username + "|" + _password + "|" + _database;
            }
        }

        /// <summary>
        /// Initialises a new instance of the <see cref="FormMsSqlTenantUpdate"/> class.
        /// </summary>
        /// <param name="dataSource">The data source.</param>
        /// <param name="connector">The connector.</param>
        public FormMsSqlTenantUpdate(InvalidImportObject dataSource, GenericConnector connector)
        {
            InitializeComponent();
            // Nothing is written to the tenant here; NewTechnicalName first changes when Load's
            // initial selections fire the change handlers.
            _dataSource = dataSource;
        }

        private void FormMsSqlTenantUpdate_Load(object sender, EventArgs e)
        {
            // Selecting the custom entry and Windows authentication here fires their change
            // handlers, which set the editors' enabled and read-only states.
            InitialiseUi();
        }

        /// <summary>
        /// Handles the EditValueChanged event of the cmbConnections control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void cmbConnections_EditValueChanged(object sender, EventArgs e)
        {
            // Re-selecting the current item keeps the entered values instead of resetting them.
            if (cmbConnections.SelectedItem != null && cmbConnections.SelectedItem.ToString() == _connection)
            {
                return;
            }

            // The field is cleared before the text box so the server handler, which compares
            // trimmed text with the field, sees no change and returns early.
            _sqlServer = string.Empty;
            txtServer.Text = string.Empty;

            // Falling back to Windows authentication also clears login and password through that
            // combo's change handler.
            cmbAuthentication.SelectedIndex = 0;

            _dataSource.InvalidTenants[0].NewTechnicalName = string.Empty;

            _connection = cmbConnections.EditValue.ToString();
            // Index 0 is always the custom entry because FillConnections inserts it first.
            if (cmbConnections.SelectedIndex == 0)
            {
                txtServer.Properties.ReadOnly = false;
                cmbAuthentication.Properties.ReadOnly = false;
                cmbDatabase.Enabled = true;
            }
            else
            {
                txtServer.Properties.ReadOnly = true;
                cmbAuthentication.Properties.ReadOnly = true;
                // A saved connection is complete on its own, so the name is set now and the
                // database picker is disabled.
                _dataSource.InvalidTenants[0].NewTechnicalName = _connection;
                cmbDatabase.Enabled = false;
            }

            _connection = cmbConnections.EditValue.ToString();
            ClearDatabase();
        }

        /// <summary>
        /// Handles the ButtonClick event of the cmbDatabase control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.XtraEditors.Controls.ButtonPressedEventArgs"/> instance containing the event data.</param>
        private void cmbDatabase_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Button 0 is the drop-down arrow; only the second button, the refresh glyph, loads
            // databases.
            if (e.Button.Index == 0)
            {
                return;
            }

            if (txtServer.Text == string.Empty)
            {
                MessageHelper.Show("Server name is required.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            if (FillDatabase())
            {
                // For a saved connection the list stays read-only as FillDatabase set it.
                if (cmbConnections.SelectedIndex != 0)
                {
                    return;
                }

                cmbDatabase.Properties.ReadOnly = false;
                cmbDatabase.Properties.Buttons[0].Enabled = true;
            }
            else
            {
                // On failure the drop-down is locked so no stale or empty list can be opened.
                cmbDatabase.Properties.ReadOnly = true;
                cmbDatabase.Properties.Buttons[0].Enabled = false;
            }
        }

        /// <summary>
        /// Handles the EditValueChanged event of the txtServer control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void txtServer_EditValueChanged(object sender, EventArgs e)
        {
            // Only a change in the trimmed text counts, so typing trailing spaces (e.g. "SRV01 "
            // after "SRV01") resets nothing.
            if (txtServer == null || !(txtServer.Text.Trim() != _sqlServer))
            {
                return;
            }

            _sqlServer = txtServer.Text.Trim();
            ClearDatabase();

            // A new server restarts authentication at Windows, which also clears the credentials.
            cmbAuthentication.SelectedIndex = 0;

            _dataSource.InvalidTenants[0].NewTechnicalName = string.Empty;
        }

        /// <summary>
        /// Handles the EditValueChanged event of the txtLogin control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void txtLogin_EditValueChanged(object sender, EventArgs e)
        {
            // Any login edit makes the loaded list and the tenant name stale, so both are dropped.
            _username = txtLogin.Text;
            ClearDatabase();

            _dataSource.InvalidTenants[0].NewTechnicalName = string.Empty;
        }

        /// <summary>
        /// Handles the EditValueChanged event of the txtPassword control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void txtPassword_EditValueChanged(object sender, EventArgs e)
        {
            _password = txtPassword.Text;
            ClearDatabase();

            _dataSource.InvalidTenants[0].NewTechnicalName = string.Empty;
        }

        /// <summary>
        /// Handles the EditValueChanged event of the cmbAuthentication control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void cmbAuthentication_EditValueChanged(object sender, EventArgs e)
        {
            _username = string.Empty;
            _password = string.Empty;

            // Clearing the text boxes fires their own handlers, which repeat the same clearing and
            // keep the fields in step.
            txtLogin.Text = string.Empty;
            txtPassword.Text = string.Empty;

            ClearDatabase();

            // Index 0 is "Use Windows Authentication", index 1 "Use SQL Server Authentication", in
            // the order the designer adds them.
            if (cmbAuthentication.SelectedIndex == 0)
            {
                _useWindowsAuthentication = true;
                txtLogin.Enabled = false;
                txtPassword.Enabled = false;
            }
            else
            {
                _useWindowsAuthentication = false;
                txtLogin.Enabled = true;
                txtPassword.Enabled = true;
            }

            _dataSource.InvalidTenants[0].NewTechnicalName = string.Empty;
        }

        /// <summary>
        /// Clears the database.
        /// </summary>
        private void ClearDatabase()
        {
            // Unbinding the list and nulling the selection also fires the database change handler,
            // which empties _database too.
            cmbDatabase.Properties.DataSource = null;
            cmbDatabase.EditValue = null;
            _database = string.Empty;
        }

        /// <summary>
        /// Initialises the UI.
        /// </summary>
        private void InitialiseUi()
        {
            FillConnections();
            // Authentication is set after the connections so that the connection reset does not
            // leave it elsewhere.
            cmbAuthentication.SelectedIndex = 0;
        }

        /// <summary>
        /// Fills the connections.
        /// </summary>
        private void FillConnections()
        {
            try
            {
                // Saved names come from the MssqlDefaults list; "Custom Connection" is inserted
                // afterwards at index 0 and selected, so reloading always returns to custom mode.
                cmbConnections.Properties.Items.Clear();
                foreach (MssqlDefaults item in EntityBase.GetList<MssqlDefaults>())
                {
                    cmbConnections.Properties.Items.Add(item.ConnectionName);
                }

                cmbConnections.Properties.Items.Insert(0, "Custom Connection");
                cmbConnections.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                MessageHelper.Show("Saved connections could not be loaded: " + ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                cmbConnections.Properties.Items.Clear();
                cmbConnections.Properties.Items.Insert(0, "Custom Connection");
                cmbConnections.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Fills the database.
        /// </summary>
        /// <returns></returns>
        private bool FillDatabase()
        {
            // Returns false without querying when no server is entered, when the server returns no
            // databases (after a message), or when the query throws.
            if (txtServer.Text == string.Empty)
            {
                return false;
            }

            try
            {
                // Saved connections see a read-only list, custom connections an editable one.
                cmbDatabase.Properties.ReadOnly = (cmbConnections.SelectedIndex > 0);

                var database = MssqlHelper.GetDatabaseList(ConnectionString);
                if (database.Tables[0].Rows.Count == 0)
                {
                    MessageHelper.Show(227, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }

                // The first table's "name" column serves as both the shown text and the stored
                // value, so EditValue is the database name.
                cmbDatabase.Properties.DataSource = database.Tables[0];
                cmbDatabase.Properties.DisplayMember = database.Tables[0].Columns["name"].ColumnName;
                cmbDatabase.Properties.ValueMember = database.Tables[0].Columns["name"].ColumnName;

                return true;
            }
            catch (Exception ex)
            {
                MessageHelper.Show("Databases could not be listed: " + ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                cmbDatabase.Properties.ReadOnly = true;
                return false;
            }
        }

        /// <summary>
        /// Handles the EditValueChanged event of the cmbDatabase control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void cmbDatabase_EditValueChanged(object sender, EventArgs e)
        {
            // An empty selection only clears the field; NewTechnicalName was already blanked by
            // whichever edit caused it.
            if (cmbDatabase.EditValue == null || string.IsNullOrEmpty(cmbDatabase.EditValue.ToString()))
            {
                _database = string.Empty;
            }
            else
            {
                _database = cmbDatabase.EditValue.ToString();
                // ReturnValue still yields empty here if a custom connection lacks server or
                // credentials.
                _dataSource.InvalidTenants[0].NewTechnicalName = ReturnValue;
            }
        }

        /// <summary>
        /// Handles the ButtonClick event of the cmbConnections control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.XtraEditors.Controls.ButtonPressedEventArgs"/> instance containing the event data.</param>
        private void cmbConnections_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            var index = e.Button.Index;
            // Only button 1, the glyph for default servers, acts; button 0 is the drop-down arrow.
            if (index != 0 && index == 1)
            {
                var frmMsSqlDefaults = new FormMssqlDefaults();
                RoutineHelper.CentreWindowsForm(frmMsSqlDefaults, this);
                // The editor is modal, so InitialiseUi runs only after it closes, reloading any
                // changed defaults and resetting the selection to the custom entry.
                frmMsSqlDefaults.ShowDialog();
                frmMsSqlDefaults.Dispose();

                InitialiseUi();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">Whether managed resources should be disposed.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds designer-created non-control resources; it may be null when none
            // were made.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            var serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            cmbConnections = new DevExpress.XtraEditors.ComboBoxEdit();
            txtServer = new DevExpress.XtraEditors.TextEdit();
            cmbAuthentication = new DevExpress.XtraEditors.ComboBoxEdit();
            txtLogin = new DevExpress.XtraEditors.TextEdit();
            txtPassword = new DevExpress.XtraEditors.TextEdit();
            cmbDatabase = new DevExpress.XtraEditors.LookUpEdit();
            label1 = new DevExpress.XtraEditors.LabelControl();
            requiredFieldLabel4 = new DevExpress.XtraEditors.LabelControl();
            requiredFieldLabel1 = new DevExpress.XtraEditors.LabelControl();
            requiredFieldLabel3 = new DevExpress.XtraEditors.LabelControl();
            requiredFieldLabel2 = new DevExpress.XtraEditors.LabelControl();
            requiredFieldLabel5 = new DevExpress.XtraEditors.LabelControl();
            ((ISupportInitialize)cmbConnections.Properties).BeginInit();
            ((ISupportInitialize)txtServer.Properties).BeginInit();
            ((ISupportInitialize)cmbAuthentication.Properties).BeginInit();
            ((ISupportInitialize)txtLogin.Properties).BeginInit();
            ((ISupportInitialize)txtPassword.Properties).BeginInit();
            ((ISupportInitialize)cmbDatabase.Properties).BeginInit();
            SuspendLayout();
            // 
            // cmbConnections
            // 
            cmbConnections.Location = new System.Drawing.Point(157, 26);
            cmbConnections.Name = "cmbConnections";
            cmbConnections.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo), new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, Properties.Resources._18_import, new DevExpress.Utils.KeyShortcut(Keys.None), serializableAppearanceObject1, "Default Microsoft SQL Servers", null, null, true)});
            cmbConnections.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cmbConnections.Size = new System.Drawing.Size(286, 22);
            cmbConnections.TabIndex = 1;
            cmbConnections.ButtonClick += cmbConnections_ButtonClick;
            cmbConnections.EditValueChanged += cmbConnections_EditValueChanged;
            // 
            // txtServer
            // 
            txtServer.Location = new System.Drawing.Point(157, 54);
            txtServer.Name = "txtServer";
            txtServer.Size = new System.Drawing.Size(286, 20);
            txtServer.TabIndex = 2;
            txtServer.EditValueChanged += txtServer_EditValueChanged;
            // 
            // cmbAuthentication
            // 
            cmbAuthentication.Location = new System.Drawing.Point(157, 80);
            cmbAuthentication.Name = "cmbAuthentication";
            cmbAuthentication.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            cmbAuthentication.Properties.Items.AddRange(new object[] {"Use Windows Authentication", "Use SQL Server Authentication"});
            cmbAuthentication.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cmbAuthentication.Size = new System.Drawing.Size(286, 20);
            cmbAuthentication.TabIndex = 3;
            cmbAuthentication.EditValueChanged += cmbAuthentication_EditValueChanged;
            // 
            // txtLogin
            // 
            txtLogin.Location = new System.Drawing.Point(157, 106);
            txtLogin.Name = "txtLogin";
            txtLogin.Size = new System.Drawing.Size(286, 20);
            txtLogin.TabIndex = 4;
            txtLogin.EditValueChanged += txtLogin_EditValueChanged;
            // 
            // txtPassword
            // 
            txtPassword.Location = new System.Drawing.Point(157, 132);
            txtPassword.Name = "txtPassword";
            txtPassword.Properties.PasswordChar = '*';
            txtPassword.Properties.UseSystemPasswordChar = true;
            txtPassword.Size = new System.Drawing.Size(286, 20);
            txtPassword.TabIndex = 5;
            txtPassword.EditValueChanged += txtPassword_EditValueChanged;
            // 
            // cmbDatabase
            // 
            cmbDatabase.Location = new System.Drawing.Point(157, 158);
            cmbDatabase.Name = "cmbDatabase";
            cmbDatabase.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo), new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, Properties.Resources.Reoccurence, new DevExpress.Utils.KeyShortcut(Keys.None), serializableAppearanceObject2, "Refresh Tables", null, null, true)});
            cmbDatabase.Properties.NullText = "";
            cmbDatabase.Size = new System.Drawing.Size(286, 22);
            cmbDatabase.TabIndex = 6;
            cmbDatabase.ButtonClick += cmbDatabase_ButtonClick;
            cmbDatabase.EditValueChanged += cmbDatabase_EditValueChanged;
            // 
            // label1
            // 
            label1.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            label1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            label1.Location = new System.Drawing.Point(28, 30);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(75, 14);
            label1.TabIndex = 41;
            label1.Text = "Connection";
            // 
            // requiredFieldLabel4
            // 
            requiredFieldLabel4.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            requiredFieldLabel4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            requiredFieldLabel4.Location = new System.Drawing.Point(28, 135);
            requiredFieldLabel4.Name = "requiredFieldLabel4";
            requiredFieldLabel4.Size = new System.Drawing.Size(75, 14);
            requiredFieldLabel4.TabIndex = 45;
            requiredFieldLabel4.Text = "Password";
            // 
            // requiredFieldLabel1
            // 
            requiredFieldLabel1.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            requiredFieldLabel1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            requiredFieldLabel1.Location = new System.Drawing.Point(28, 57);
            requiredFieldLabel1.Name = "requiredFieldLabel1";
            requiredFieldLabel1.Size = new System.Drawing.Size(75, 14);
            requiredFieldLabel1.TabIndex = 42;
            requiredFieldLabel1.Text = "Server";
            // 
            // requiredFieldLabel3
            // 
            requiredFieldLabel3.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            requiredFieldLabel3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            requiredFieldLabel3.Location = new System.Drawing.Point(28, 109);
            requiredFieldLabel3.Name = "requiredFieldLabel3";
            requiredFieldLabel3.Size = new System.Drawing.Size(75, 14);
            requiredFieldLabel3.TabIndex = 44;
            requiredFieldLabel3.Text = "Login";
            // 
            // requiredFieldLabel2
            // 
            requiredFieldLabel2.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            requiredFieldLabel2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            requiredFieldLabel2.Location = new System.Drawing.Point(28, 83);
            requiredFieldLabel2.Name = "requiredFieldLabel2";
            requiredFieldLabel2.Size = new System.Drawing.Size(75, 14);
            requiredFieldLabel2.TabIndex = 43;
            requiredFieldLabel2.Text = "Authentication";
            // 
            // requiredFieldLabel5
            // 
            requiredFieldLabel5.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            requiredFieldLabel5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            requiredFieldLabel5.Location = new System.Drawing.Point(28, 162);
            requiredFieldLabel5.Name = "requiredFieldLabel5";
            requiredFieldLabel5.Size = new System.Drawing.Size(75, 14);
            requiredFieldLabel5.TabIndex = 46;
            requiredFieldLabel5.Text = "Database";
            // 
            // FormMsSqlTenantUpdate
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(460, 198);
            Controls.Add(label1);
            Controls.Add(requiredFieldLabel4);
            Controls.Add(requiredFieldLabel1);
            Controls.Add(requiredFieldLabel3);
            Controls.Add(requiredFieldLabel2);
            Controls.Add(requiredFieldLabel5);
            Controls.Add(cmbConnections);
            Controls.Add(txtServer);
            Controls.Add(cmbAuthentication);
            Controls.Add(txtLogin);
            Controls.Add(txtPassword);
            Controls.Add(cmbDatabase);
            FormBorderStyle = FormBorderStyle.None;
            Name = "FormMsSqlTenantUpdate";
            Text = "FormMsSqlTenantUpdate";
            Load += FormMsSqlTenantUpdate_Load;
            ((ISupportInitialize)cmbConnections.Properties).EndInit();
            ((ISupportInitialize)txtServer.Properties).EndInit();
            ((ISupportInitialize)cmbAuthentication.Properties).EndInit();
            ((ISupportInitialize)txtLogin.Properties).EndInit();
            ((ISupportInitialize)txtPassword.Properties).EndInit();
            ((ISupportInitialize)cmbDatabase.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}
