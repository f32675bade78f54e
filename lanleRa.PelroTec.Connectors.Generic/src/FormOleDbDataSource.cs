/*
 * Edits the OleDbDataSource passed to the constructor in place: each control's change handler
 * writes straight back into that object. On load, FillConnections binds the saved defaults plus a
 * blank-named custom entry to the lookup, then ShowExisting copies the stored connection string
 * and query into the controls. The hidden txtConnectionString box holds the real string, and each
 * change to it refreshes a masked copy in the visible button edit. Changes to that visible copy
 * mark the map dirty, but only after _isLoading has been cleared.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using lanleRa.PelroTec.Common;
using lanleRa.PelroTec.Engine;
using MSDASC;
using ADODB;

namespace lanleRa.PelroTec.Connectors.Generic
{
    public partial class FormOleDbDataSource : PelroTecXtraForm
    {
        #region Private Variables

        /// <summary>
        /// a reference to the oledb datasource
        /// </summary>
        private OleDbDataSource _oledbDataSource;
        /// <summary>
        /// True only while the Load handler fills the controls, so the initial values it sets do
        /// not mark the map dirty.
        /// </summary>
        private bool _isLoading;

        #endregion

        #region Constructor
        /// <summary>
        /// Only the data source is kept here; the controls are filled later, in the Load handler.
        /// </summary>
        public FormOleDbDataSource(OleDbDataSource oledbDataSource, bool creatingNew)
        {
            InitializeComponent();
            _oledbDataSource = oledbDataSource;
        }
        #endregion

        #region Event handlers

        private void FormODBCDataSource_Load(object sender, EventArgs e)
        {
            // Set before InitializeUI because filling the controls raises their change events, and
            // the dirty check reads this flag.
            _isLoading = true;
            txtQuery.TypeOfSyntax = SyntaxHighlightingTextBox.SyntaxType.SQL; 
           
            InitializeUI();
            _isLoading = false;

        }

        private void txtConnectionStringDisplay_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            DataLinksClass link = null;
            _Connection conn = null;

            try
            {
                link = new DataLinksClass();
                // Passing this form's handle makes the data link dialog open as its child.
                link.hWnd = Handle.ToInt32();

                // A null connection leaves the stored string unchanged.
                conn = (_Connection)link.PromptNew();
                if (conn != null)
                {
                    // Setting the hidden box raises txtConnectionString_TextChanged, which stores
                    // the string and refreshes the masked display.
                    txtConnectionString.Text = conn.ConnectionString;
                }
            }
            #region finally

            finally
            {
                conn = null;
            }
            #endregion
        }

        private void txtConnectionString_TextChanged(object sender, EventArgs e)
        {                        
                // The comparison skips rewriting the source when code sets the box to the value it
                // already holds; the masked display is refreshed either way.
                if (txtConnectionString.Text != _oledbDataSource.ConnectionString)
                {
                    _oledbDataSource.ConnectionString = txtConnectionString.Text;
                }
            DisplayConnectionString();

        }

        private void txtQuery_TextChanged(object sender, EventArgs e)
        {

            if (txtQuery.Text != _oledbDataSource.QueryText)
            {
                _oledbDataSource.QueryText = txtQuery.Text;
            }

        }

        private void numericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            // The designer limits the spin edit to whole numbers from 1 to 1,000,000,000, so the
            // value always fits in an int.
            _oledbDataSource.PreviewCount = Convert.ToInt32(numericUpDown1.Value);
            if (!_isLoading)
            {
                _oledbDataSource.Map.IsDirty = true;
            }
        }

        #endregion

        #region Private Methods

        private void InitializeUI()
        {
            FillConnections();
            
            ShowExisting();
        }

        private void ShowExisting()
        {
            txtConnectionString.Text = _oledbDataSource.ConnectionString;
            // Splitting on '\n' leaves a trailing '\r' on each line of text stored with "\r\n"
            // endings.
            txtQuery.Lines = _oledbDataSource.QueryText.Split('\n');
            numericUpDown1.Value = _oledbDataSource.PreviewCount;
        }

        
        #endregion

        private void DisplayConnectionString()
        {
            // When the string is empty, the method returns early and the display keeps its
            // previous text.
            if (string.IsNullOrEmpty(_oledbDataSource.ConnectionString))
            {
                return;
            }

            string connectionString = _oledbDataSource.ConnectionString;

            // Masks only the first match of each key, in any case, keeping four characters (key
            // plus '='). Example: "DSN=x;PWD=secret;A=1" finds PWD at 6 and keeps "DSN=x;PWD=".
            // The rest is "secret;A=1", whose first ';' is at 6, giving "DSN=x;PWD=xxx;A=1". If no
            // ';' follows, everything after the key is dropped.
            foreach (string key in new[] {"PWD", "UID"})
            {
                int keyIndex = connectionString.IndexOf(key, StringComparison.OrdinalIgnoreCase);

                if (keyIndex != -1 && keyIndex + 4 <= connectionString.Length)
                {
                    string start = connectionString.Substring(0, keyIndex + 4);
                    string end = connectionString.Substring(keyIndex + 4, connectionString.Length - (keyIndex + 4));
                    int semi = end.IndexOf(";");
                    connectionString = start + "xxx" + (semi == -1 ? string.Empty : end.Substring(semi, end.Length - (semi)));
                }
            }

            // Same scheme with 9 characters kept ("Password" plus '='), so "Password=abc;" becomes
            // "Password=xxx;".
            const string passwordKey = "Password";
            int passwordIndex = connectionString.IndexOf(passwordKey, StringComparison.OrdinalIgnoreCase);

            if (passwordIndex != -1 && passwordIndex + 9 <= connectionString.Length)
            {
                string passwordStart = connectionString.Substring(0, passwordIndex + 9);
                string passwordEnd = connectionString.Substring(passwordIndex + 9, connectionString.Length - (passwordIndex + 9));
                int passwordSemi = passwordEnd.IndexOf(";");
                connectionString = passwordStart + "xxx" + (passwordSemi == -1 ? string.Empty : passwordEnd.Substring(passwordSemi, passwordEnd.Length - (passwordSemi)));
            }

            // Keeps 8 characters ("User ID" plus '=').
            const string userIdKey = "User ID";
            int userIdIndex = connectionString.IndexOf(userIdKey, StringComparison.OrdinalIgnoreCase);

            if (userIdIndex != -1 && userIdIndex + 8 <= connectionString.Length)
            {
                string userIdStart = connectionString.Substring(0, userIdIndex + 8);
                string userIdEnd = connectionString.Substring(userIdIndex + 8, connectionString.Length - (userIdIndex + 8));
                int userIdSemi = userIdEnd.IndexOf(";");
                connectionString = userIdStart + "xxx" + (userIdSemi == -1 ? string.Empty : userIdEnd.Substring(userIdSemi, userIdEnd.Length - (userIdSemi)));
            }

            txtConnectionStringDisplay.Text = connectionString;
        }

        private void FillConnections()
        {
            try
            {
                IList<OledbDataSourceDefault> connections = EntityBase.GetList<OledbDataSourceDefault>().OrderBy(c => c.Name).ToList();
                // The custom entry is added after sorting, so it always comes last. Its empty Name
                // is the value that ConnectionChanged and leConnection_EditValueChanged treat as a
                // custom connection.
                connections.Add(new OledbDataSourceDefault {Name = "", Description = "Custom Connection"});

                leConnection.Properties.DataSource = connections;
                leConnection.Properties.ValueMember = "Name";
                leConnection.Properties.DisplayMember = "Description";
                leConnection.Properties.Columns.Clear();
                leConnection.Properties.Columns.Add(new LookUpColumnInfo("Name"));
                leConnection.Properties.Columns.Add(new LookUpColumnInfo("Description"));
                if (_oledbDataSource.OledbDefaultId == string.Empty)
                {
                    leConnection.EditValue = string.Empty;
                }
                else
                {
                    try
                    {
                        leConnection.EditValue = _oledbDataSource.OledbDefaultId;
                    }
                    catch
                    {
                        // If the stored id cannot be assigned, the lookup falls back to the custom
                        // entry.
                        leConnection.EditValue = string.Empty;
                    }
                }
                // Sets the data link button's state for whichever entry ended up selected. Any
                // failure in this block is swallowed, leaving the lookup as it was.
                ConnectionChanged();
            }
            catch
            {
            }
        }

        private void ConnectionChanged()
        {            
            if (leConnection.EditValue.ToString() == "")
            {
                txtConnectionStringDisplay.Properties.Buttons[0].Enabled = true;
            }
            else
            {
                // For a saved default, this copies the stored string into the hidden box, which
                // refreshes the display, and disables the data link button.
                txtConnectionString.Text = _oledbDataSource.ConnectionString;                
                txtConnectionStringDisplay.Properties.Buttons[0].Enabled = false;
            }
        }

        private void txtConnectionStringDisplay_EditValueChanged(object sender, EventArgs e)
        {
            if (!_isLoading)
            {
                _oledbDataSource.Map.IsDirty = true;
            }
        }

        private void lookUpEdit1_Properties_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Button 0 is the drop-down arrow. The other button opens FormOledbDefaults, and the
            // list is reloaded afterwards so changed defaults appear.
            if (e.Button.Index == 0)
            {
                return;
            }
            var f = new FormOledbDefaults();
            RoutineHelper.CentreWindowsForm(f, this);
            f.ShowDialog();
            f.Dispose();
            FillConnections();
        }

        private void leConnection_EditValueChanged(object sender, EventArgs e)
        {
            // Choosing the custom entry keeps the current string until the data link dialog
            // replaces it.
            if (leConnection.EditValue.ToString() == "")
            {
                _oledbDataSource.OledbDefaultId = string.Empty;
                ConnectionChanged();
                return;
            }
            string name = leConnection.EditValue.ToString();

            // Switching to a different default first clears the hidden box and the stored string,
            // then records the new id before ConnectionChanged runs.
            if (_oledbDataSource.OledbDefaultId != name)
            {
                txtConnectionString.Text = string.Empty;
                _oledbDataSource.ConnectionString = string.Empty;
                _oledbDataSource.OledbDefaultId = name;
                ConnectionChanged();
            }
        }
    }
}
