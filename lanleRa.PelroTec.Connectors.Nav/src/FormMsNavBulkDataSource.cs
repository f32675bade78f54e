/*
 * Written for the build (the setup screen GetSetupUI opens by name for an MsNavBulkDataSource; no
 * version holds it), from the data source and FormMsNavDestination beside it: the company and the
 * page service come from SystemServiceHelper, and the filter rows (field, value, required
 * parameter) are the data source's FilterFields. Choosing another service clears the settings and
 * lists the service's required read parameters as required rows. Each change is written straight
 * to the data source and marks the map dirty, except while the form loads.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Nav
{
    /// <summary>
    /// Every handler below writes straight into _dataSource and only flags its map as dirty; the
    /// form keeps no separate copy of the settings.
    /// </summary>
    public class FormMsNavBulkDataSource : PelroTecXtraForm
    {
        private readonly MsNavBulkDataSource _dataSource;
        /// <summary>
        /// BindingList over an IList wraps that list rather than copying it, so rows added, deleted
        /// or edited in the grid change the data source's FilterFields itself.
        /// </summary>
        private readonly BindingList<MsNavBulkDataSourceField> _fields;
        /// <summary>
        /// True while the Load handler puts the saved values into the controls; the handlers and
        /// Changed check it so that those assignments do not count as user edits.
        /// </summary>
        private bool _isLoading;
        private SystemServiceHelper _systemHelper;

        private readonly ComboBox cmbCompany = new ComboBox { Name = "cmbCompany" };
        /// <summary>
        /// DropDownList allows only a listed service name, while the company box keeps the default
        /// style, so a company can be typed that is not in its list.
        /// </summary>
        private readonly ComboBox cmbService = new ComboBox { Name = "cmbService", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly TextBox txtServiceUrl = new TextBox { Name = "txtServiceUrl", ReadOnly = true };
        private readonly DataGridView dgvFilters = new DataGridView { Name = "dgvFilters", Dock = DockStyle.Fill, AutoGenerateColumns = false };

        private SystemServiceHelper SystemServiceHelper
        {
            // Built on first use, so no helper is created until the Load handler asks for
            // companies and services.
            get { return _systemHelper ?? (_systemHelper = new SystemServiceHelper()); }
        }

        public FormMsNavBulkDataSource(MsNavBulkDataSource dataSource, bool allowCreateNew)
        {
            _dataSource = dataSource;
            _fields = new BindingList<MsNavBulkDataSourceField>(dataSource.FilterFields);
            Text = "Dynamics NAV Data Source";
            FormBorderStyle = FormBorderStyle.None;
            var layout = new TableLayoutPanel { Dock = DockStyle.Top, ColumnCount = 2, Height = 90 };
            foreach (var row in new[] { Tuple.Create("Company", (Control)cmbCompany), Tuple.Create("Service", (Control)cmbService), Tuple.Create("Url", (Control)txtServiceUrl) })
            {
                row.Item2.Width = 350;
                layout.Controls.Add(new Label { Text = row.Item1, AutoSize = true });
                layout.Controls.Add(row.Item2);
            }
            dgvFilters.Columns.Add(new DataGridViewComboBoxColumn { Name = "FieldName", DataPropertyName = "FieldName", HeaderText = "Field", Width = 200 });
            dgvFilters.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "FieldValue", HeaderText = "Value", Width = 200 });
            // Read-only because the required flag is only set when a service is chosen; the user
            // cannot turn it on or off.
            dgvFilters.Columns.Add(new DataGridViewCheckBoxColumn { DataPropertyName = "RequiredParameter", HeaderText = "Required Parameter", ReadOnly = true });
            dgvFilters.DataSource = _fields;
            Controls.Add(dgvFilters);
            Controls.Add(layout);
            ClientSize = new System.Drawing.Size(501, 300);
            // The grid's new row gets a field already linked to this data source, like the rows
            // made in cmbService_SelectedIndexChanged.
            _fields.AddingNew += (s, e) => e.NewObject = new MsNavBulkDataSourceField { MsNavBulkDataSource = _dataSource };
            _fields.ListChanged += (s, e) => Changed();
            cmbCompany.TextChanged += (s, e) =>
            {
                if (_isLoading) return;
                _dataSource.Company = cmbCompany.Text;
                Changed();
            };
            cmbService.SelectedIndexChanged += cmbService_SelectedIndexChanged;
            // Stops the grid's error dialog, for example when a row's FieldName is not among the
            // combo column's items.
            dgvFilters.DataError += (s, e) => e.ThrowException = false;
            Load += FormMsNavBulkDataSource_Load;
        }

        private void FormMsNavBulkDataSource_Load(object sender, EventArgs e)
        {
            _isLoading = true;
            try
            {
                // If either read fails, a message is shown and the lists stay empty, but the saved
                // company, service and URL are still shown below.
                cmbCompany.Items.AddRange(SystemServiceHelper.GetCompanies().Cast<object>().ToArray());
                cmbService.Items.AddRange(SystemServiceHelper.GetServices().Rows.Cast<DataRow>().Select(r => r["Name"]).ToArray());
            }
            catch (Exception exception)
            {
                MessageHelper.ShowDetail("Unable to read the companies and services of the NAV system.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, exception.Message);
            }
            // These assignments raise TextChanged and SelectedIndexChanged, which return at once
            // because _isLoading is still true.
            cmbCompany.Text = _dataSource.Company;
            cmbService.SelectedItem = _dataSource.ServiceName;
            txtServiceUrl.Text = _dataSource.DisplayUrl;
            FillFieldNames();
            _isLoading = false;
        }

        /// <summary>
        /// Another service clears the proxy settings and the filter rows; its required read
        /// parameters become required rows.
        /// </summary>
        private void cmbService_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Picking the service that is already saved returns here, so its rows and settings are
            // kept.
            if (_isLoading || (string)cmbService.SelectedItem == _dataSource.ServiceName) return;
            _dataSource.ServiceName = (string)cmbService.SelectedItem;
            // The new name is stored and the settings cleared before DisplayUrl and ProxyHelper
            // are read below.
            _dataSource.ClearSettings();
            txtServiceUrl.Text = _dataSource.DisplayUrl;
            // All rows are dropped, including ones the user typed.
            _fields.Clear();
            try
            {
                // Each row returned here becomes a required filter row named by its Name column.
                // If the call fails, the message is shown and the list stays empty.
                var required = (DataTable)_dataSource.ProxyHelper.DynAssembly.Invoke("GetMethodRequiredParams", new object[] { 0 });
                foreach (DataRow row in required.Rows)
                {
                    _fields.Add(new MsNavBulkDataSourceField { FieldName = row["Name"].ToString(), RequiredParameter = true, MsNavBulkDataSource = _dataSource });
                }
            }
            catch (Exception exception)
            {
                MessageHelper.ShowDetail("Unable to read the selected service.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, exception.Message);
            }
            // Rebuilt so that the new service's fields and the required names are offered in the
            // Field column.
            FillFieldNames();
            Changed();
        }

        /// <summary>
        /// The field choices are the service's fields and the rows' own names.
        /// </summary>
        private void FillFieldNames()
        {
            var column = (DataGridViewComboBoxColumn)dgvFilters.Columns["FieldName"];
            column.Items.Clear();
            // Service fields are read only when the data source has a DisplayUrl, and a failed
            // read is ignored, so the column then offers only the rows' own names.
            if (!string.IsNullOrEmpty(_dataSource.DisplayUrl))
            {
                try
                {
                    var fields = (DataTable)_dataSource.ProxyHelper.DynAssembly.Invoke("GetMethodFields", null);
                    column.Items.AddRange(fields.Rows.Cast<DataRow>().Select(r => r["Name"]).ToArray());
                }
                catch (Exception)
                {
                }
            }
            // Row names that are not already listed are added, which keeps a saved field shown
            // even after the service stops offering it. For example, service fields No and Name
            // with rows No and City give the choices No, Name, City.
            column.Items.AddRange(_fields.Select(f => f.FieldName).Distinct().Where(n => !string.IsNullOrEmpty(n) && !column.Items.Contains(n)).Cast<object>().ToArray());
        }

        private void Changed()
        {
            // A data source with no map has nothing to flag.
            if (!_isLoading && _dataSource.Map != null)
            {
                _dataSource.Map.IsDirty = true;
            }
        }
    }
}
