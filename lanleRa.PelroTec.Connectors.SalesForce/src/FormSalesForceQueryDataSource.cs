/*
 * Shows the generated SOQL of a SalesForce query data source and the number of preview rows to
 * fetch, and writes both back to the data source as they change. The query box starts read-only,
 * and a user whose connector permission allows SOQL editing may unlock it after confirming a
 * warning. Load fills the controls under an _isLoading guard, so only user edits mark the map
 * dirty.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using lanleRa.PelroTec.Common;
using lanleRa.PelroTec.Connectors.SalesForce.SalesForceEnterpriseService;
using lanleRa.PelroTec.Engine;

#endregion

namespace lanleRa.PelroTec.Connectors.SalesForce
{
    /// <summary>
    /// Dialog to edit provider data source properties
    /// </summary>
    public sealed partial class FormSalesForceQueryDataSource : PelroTecXtraForm
    {

        /// <summary>
        /// Dialog to edit provider data source properties
        /// </summary>
        public FormSalesForceQueryDataSource(SalesForceQueryDataSource dataSource, bool createNew)
        {
            InitializeComponent();
            _dataSource = dataSource;

            SalesForceConnectorPermission permission = null;

            try
            {
                // First throws when the user holds no SalesForce connector permission, and the
                // catch then asks the data source's connector for one. If neither yields a
                // permission allowing SOQL edits, the edit button is hidden.
                permission = Setup.User.ConnectorPermissions.Where(c => c.Connector is SalesForceConnector).First() as SalesForceConnectorPermission;
            }
            catch (Exception)
            {
                permission = ((SalesForceConnector)_dataSource.Connector).GetUserPermission(Setup.User) as SalesForceConnectorPermission;
            }

            if (permission == null || !permission.AllowSOQLEdit)
                btnEditSOQL.Visible = false;

        }

        private SalesForceQueryDataSource _dataSource;
        private void FormSalesForceQueryDataSource_Load(object sender, EventArgs e)
        {
            _isLoading = true;
            txtParsedQuery.Text = _dataSource.ParsedSFQuery;
            numericUpDown1.Value = _dataSource.PreviewCount;
            _isLoading = false;
        }

        private void btnEditSOQL_Click(object sender, EventArgs e)
        {
            // Only the first click asks for confirmation; once the box is editable, further clicks
            // do nothing.
            if (txtParsedQuery.Properties.ReadOnly)
            {
                DialogResult result = MessageHelper.Show("Please note that if you edit this query manually, it can no longer be edited using Query Builder.", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                if (result != DialogResult.OK) return;
                txtParsedQuery.Properties.ReadOnly = false;
            }
        }

        private void txtParsedQuery_TextChanged(object sender, EventArgs e)
        {
            if (_dataSource.QueryText == null)
                _dataSource.QueryText = string.Empty;
            // Each CR and LF is replaced by a space, so a query typed over two lines is stored on
            // one line.
            _dataSource.ParsedSFQuery = txtParsedQuery.Text.Replace("\n", " ").Replace("\r", " ");
        }

        private void numericUpDown1_EditValueChanged(object sender, EventArgs e)
        {
            _dataSource.PreviewCount = Convert.ToInt32(numericUpDown1.Value);
        }

        /// <summary>
        /// Set only while Load copies stored values into the controls, so that copying does not
        /// mark the map dirty.
        /// </summary>
        bool _isLoading = false;
        private void txtParsedQuery_EditValueChanged(object sender, EventArgs e)
        {
            if (!_isLoading)
                _dataSource.Map.IsDirty = true;
        }

    }
}
