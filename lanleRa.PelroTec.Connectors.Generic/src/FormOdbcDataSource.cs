/*
 * Edits an ODBC data source held in _oDbcDataSource, with every change written straight back to
 * that object as controls change. Loading fills the connection list, then copies the stored
 * connection string, query and preview count into the controls. A hidden text box holds the full
 * connection string. When its text changes, the driver's own prompt is opened through ADODB, and
 * the cleaned result is saved and shown in a second box with UID and PWD masked. Choosing a saved
 * connection locks the prompt button, and choosing the blank "Custom Connection" entry unlocks it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;
using DevExpress.XtraEditors.Controls;
using lanleRa.PelroTec.Common;
using ADODB;

namespace lanleRa.PelroTec.Connectors.Generic
{
    public partial class FormOdbcDataSource : PelroTecXtraForm
    {
        #region Variables
        OdbcDataSource _oDbcDataSource;
        FormLookup _frmLookup;
        /// <summary>
        /// True only while the form loads, so that filling the controls does not mark the map
        /// dirty.
        /// </summary>
        bool _isLoading;
        #endregion

        #region Constructors
        public FormOdbcDataSource(OdbcDataSource oDbcDataSource, bool creatingNew)
        {
            InitializeComponent();
            this._oDbcDataSource = oDbcDataSource;
        }
        #endregion

        #region Events
        #region OdbcDataSource
        private void FormOdbcDataSource_Load(object sender, EventArgs e)
        {
            // Each assignment during InitializeUi fires change handlers, and this flag keeps them
            // from setting IsDirty.
            _isLoading = true;
            this.txtQuery.TypeOfSyntax = SyntaxHighlightingTextBox.SyntaxType.SQL;
            this.InitializeUi();
            _isLoading = false;        
        }

        private void txtConnectionStringDisplay_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (txtConnectionStringDisplay.Text != string.Empty)
            {
                DialogResult reslt = MessageHelper.Show("Opening this connection setup window will remove your current connection details." + System.Environment.NewLine + "Do you want to continue?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (reslt == DialogResult.No) return;
            }

            // The lookup writes result column 1 into the hidden connection-string box and column 2
            // into the hidden query dummy. Writing the first fires
            // txtConnectionString_TextChanged, which opens the driver prompt.
            List<ReturnToTextBoxOption> returnOption = new List<ReturnToTextBoxOption>();
            returnOption.Add(new ReturnToTextBoxOption(txtConnectionString, 1));
            returnOption.Add(new ReturnToTextBoxOption(this.txtQueryDummy, 2));

            List<ColumnOption> columns = new List<ColumnOption>
                {
                    new ColumnOption("Name", "Name", true),
                    new ColumnOption("ConnectionString", "Connection String", false),
                    new ColumnOption("Selection", "Selection", false)
                };

            NHibernateLookup oDbcLookup = new NHibernateLookup(typeof(ConnectionStringTemplate), "Connections", "Create Connection String", returnOption, columns, "Name");
            _frmLookup = new FormLookup(oDbcLookup);
            RoutineHelper.CentreWindowsForm(this._frmLookup, this);
            _frmLookup.ShowDialog();
            _frmLookup.Dispose();
        }

        private void numericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            // The spin edit is limited to whole numbers from 1 to 1000000000, so the value always
            // fits an int.
            _oDbcDataSource.PreviewCount = Convert.ToInt32(numericUpDown1.Value);
            if (!_isLoading)
            {
                _oDbcDataSource.Map.IsDirty = true;
            }
        }

        private void txtConnectionString_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtConnectionString.Text))
            {
                txtConnectionStringDisplay.Text = string.Empty;
                return;
            }

            // Runs only for text that differs from the stored string. This handler later writes
            // the stored string back into the box and re-enters itself, and the re-entered call
            // skips this block and only refreshes the display.
            if (txtConnectionString.Text != _oDbcDataSource.ConnectionString)
            {
                try
                {
                    var oCon = new ADODB.Connection();
                    var connectionString = txtConnectionString.Text;
                    oCon.Provider = "MSDASQL";
                    // Prompt 1 makes ADO always show the driver's connection dialog, seeded with
                    // the current string, before the connection opens.
                    oCon.Properties["Prompt"].Value = 1;
                    oCon.ConnectionString = "Persist Security Info=True";
                    oCon.Open(connectionString, null, null, 0);

                    // ADO returns the string wrapped in its own provider prefix, with or without
                    // ".1". Both forms are stripped along with all double quotes, so only the
                    // driver part is stored.
                    _oDbcDataSource.ConnectionString = oCon.ConnectionString.Replace("\"", string.Empty).Replace("Provider=MSDASQL.1;Persist Security Info=True;Extended Properties=", string.Empty);
                    _oDbcDataSource.ConnectionString = _oDbcDataSource.ConnectionString.Replace("\"", string.Empty).Replace("Provider=MSDASQL;Persist Security Info=True;Extended Properties=", string.Empty);
                    oCon.Close();
                    oCon = null;
                    txtConnectionString.Text = _oDbcDataSource.ConnectionString;
                }
                catch (System.Runtime.InteropServices.COMException ex)
                {
                    // Only this one error code shows message 102. Every COM failure restores the
                    // box to the last stored string, and other exception types are not caught
                    // here.
                    if (ex.ErrorCode == -2147467259)
                    {
                        MessageHelper.Show(102, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    txtConnectionString.Text = _oDbcDataSource.ConnectionString;
                }
            }
            DisplayConnectionString();
        }

        private void txtQuery_TextChanged(object sender, EventArgs e)
        {
            if (txtQuery.Text != _oDbcDataSource.QueryText)
                _oDbcDataSource.QueryText = txtQuery.Text;
        }

        private void ConnectionChanged()
        {
            // The blank value is the Custom Connection entry that FillConnections appends. A null
            // EditValue would throw here.
            if (leConnection.EditValue.ToString() == "") //Custom Connection
            {
                this.txtConnectionStringDisplay.Properties.Buttons[0].Enabled = true;
                return;
            }
            else
            {
                txtConnectionString.Text = _oDbcDataSource.ConnectionString;
            }
            txtConnectionStringDisplay.Properties.Buttons[0].Enabled = false;
        }

        /// <summary>
        /// Masks the first occurrence of each key, matched in any case, keeping the key and one
        /// character ("PWD=" or "UID="). For example, "DSN=x;UID=bob;PWD=secret" becomes
        /// "DSN=x;UID=bob;PWD=xxx" and then "DSN=x;UID=xxx;PWD=xxx". An empty stored string returns
        /// early and leaves the display as it was.
        /// </summary>
        private void DisplayConnectionString()
        {
            if (string.IsNullOrEmpty(_oDbcDataSource.ConnectionString)) return;
            var connString = _oDbcDataSource.ConnectionString;
            var validProps = new string[] { "PASSWORD", "PWD", "UID" };
            foreach(var prop in validProps)
            {
                var pwd = connString.IndexOf(prop, StringComparison.OrdinalIgnoreCase);
                if (pwd != -1)
                {
                    var keyEnd = Math.Min(pwd + prop.Length + 1, connString.Length);
                    var conStrPre = connString.Substring(0, keyEnd);
                    var conStrPost = connString.Substring(keyEnd, connString.Length - keyEnd);
                    var nextCol = conStrPost.IndexOf(";");
                    connString = conStrPre + "xxx" + (nextCol == -1 ? string.Empty : conStrPost.Substring(nextCol, conStrPost.Length - nextCol));
                }
            }
            txtConnectionStringDisplay.Text = connString;
        }

        private void FillConnections()
        {
            try
            {
                // The list is sorted by name, and the custom entry is added last with an empty
                // Name. Because Name is the value member, OdbcDefaultId is compared against names.
                IList<OdbcDataSourceDefault> connections = OdbcDataSource.GetList<OdbcDataSourceDefault>().OrderBy(c => c.Name).ToList();
                connections.Add(new OdbcDataSourceDefault { Name = "", Description = "Custom Connection" });

                leConnection.Properties.DataSource = connections;
                leConnection.Properties.ValueMember = "Name";
                leConnection.Properties.DisplayMember = "Description";

                this.leConnection.Properties.Columns.Clear();

                this.leConnection.Properties.Columns.Add(new LookUpColumnInfo("Name"));
                this.leConnection.Properties.Columns.Add(new LookUpColumnInfo("Description"));

                if (_oDbcDataSource.OdbcDefaultId == string.Empty)
                {
                    this.leConnection.EditValue = "";
                }
                else
                {
                    try
                    {
                        // Setting EditValue raises leConnection_EditValueChanged. If the
                        // assignment throws, the form falls back to the custom entry.
                        this.leConnection.EditValue = _oDbcDataSource.OdbcDefaultId;
                    }
                    catch
                    {
                        this.leConnection.EditValue = "";
                    }
                }

                ConnectionChanged();
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region UI
        /// <summary>
        /// FillConnections must run before ShowExisting. Otherwise ConnectionChanged and the
        /// selection handler would reset txtConnectionString after it is filled. ShowExisting's
        /// assignment equals the stored string, so no driver prompt opens at load.
        /// </summary>
        private void InitializeUi()
        {
            this.FillConnections();
            this.ShowExisting();
        }

        private void ShowExisting()
        {
            this.txtConnectionString.Text = _oDbcDataSource.ConnectionString;
            this.txtQuery.Lines = _oDbcDataSource.QueryText.Split('\n');
            this.numericUpDown1.Value = _oDbcDataSource.PreviewCount;
        }
        #endregion
        #endregion

        #region Event Handlers
        private void txtConnectionStringDisplay_EditValueChanged(object sender, EventArgs e)
        {
            if (!_isLoading)
            {
                // Any change to the masked display outside loading, including a new prompt result,
                // marks the data source's map for saving.
                _oDbcDataSource.Map.IsDirty = true;
            }
        }

        private void leConnection_Properties_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Button 0 is the drop-down arrow. The plus button opens the defaults editor, and the
            // list is then refilled so that new or renamed entries appear.
            if (e.Button.Index == 0) return;

            var frm = new FormOdbcDefaults();
            RoutineHelper.CentreWindowsForm(frm, this);
            frm.ShowDialog();
            frm.Dispose();
            this.FillConnections();
        }

        private void leConnection_EditValueChanged(object sender, EventArgs e)
        {
            // Choosing Custom unlocks the prompt button and drops the default id. The stored
            // connection string stays unchanged.
            if(leConnection.EditValue.ToString() == "") //Custom Connection
            {
                _oDbcDataSource.OdbcDefaultId = string.Empty;
                this.txtConnectionStringDisplay.Properties.Buttons[0].Enabled = true;
                return;
            }
            else
            {
                this.txtConnectionStringDisplay.Properties.Buttons[0].Enabled = false;
                string newOdbcDefaultId = leConnection.EditValue.ToString();
                if(newOdbcDefaultId != _oDbcDataSource.OdbcDefaultId)
                {
                    // The box is cleared before the stored string, so its TextChanged sees empty
                    // text, blanks the display and returns without prompting. ConnectionChanged
                    // then copies the now-empty stored string back.
                    txtConnectionString.Text = string.Empty;
                    _oDbcDataSource.OdbcDefaultId = newOdbcDefaultId;
                    _oDbcDataSource.ConnectionString = string.Empty;
                }
            }
            this.ConnectionChanged();
        }
            
        #endregion
    }
}
