/*
 * Written for the build (DataSourceBase.GetSetupUI opens "Form" + class name; the classic copy in
 * UI is built on the classic engine): edits one CRM 4 real-time data source, the organization and
 * entity whose changes trigger it and whether the API may trigger it. The organizations and the
 * entities of the chosen one come from the data source's CrmHelper. A change of organization or
 * entity writes both into the data source and clears its query, which the map builds again.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm
{
    /// <summary>
    /// Editor for one real-time data source. Every user change is written into the source at once,
    /// and the _isLoading flag keeps programmatic list changes from being written back.
    /// </summary>
    public class FormMsCrmRealTimeDataSource : PelroTecXtraForm
    {
        private readonly MsCrmRealTimeDataSource _dataSource;
        /// <summary>
        /// DisplayMember and ValueMember are set before any DataSource, so the bound rows show Name
        /// and return Organization as SelectedValue.
        /// </summary>
        private readonly ComboBox cmbOrganization = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 300, DisplayMember = "Name", ValueMember = "Organization" };
        private readonly ComboBox cmbEntity = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 300, DisplayMember = "DisplayName", ValueMember = "EntityName" };
        private readonly CheckBox chkTriggerFromApi = new CheckBox { Text = "Allow triggering from the API", AutoSize = true };
        /// <summary>
        /// True while Load or an organization switch refills the lists. All three change handlers
        /// do nothing while it is set.
        /// </summary>
        private bool _isLoading;

        public FormMsCrmRealTimeDataSource(MsCrmRealTimeDataSource dataSource, bool creatingNew)
        {
            _dataSource = dataSource;
            Text = "Microsoft CRM 4 Real-Time Data Source";
            FormBorderStyle = FormBorderStyle.None;
            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
            layout.Controls.Add(new Label { Text = "Organization", AutoSize = true });
            layout.Controls.Add(cmbOrganization);
            layout.Controls.Add(new Label { Text = "Entity", AutoSize = true });
            layout.Controls.Add(cmbEntity);
            layout.Controls.Add(new Label());
            layout.Controls.Add(chkTriggerFromApi);
            Controls.Add(layout);
            ClientSize = new System.Drawing.Size(464, 100);
            Load += FormMsCrmRealTimeDataSource_Load;
            cmbOrganization.SelectedIndexChanged += cmbOrganization_SelectedIndexChanged;
            cmbEntity.SelectedIndexChanged += cmbEntity_SelectedIndexChanged;
            chkTriggerFromApi.CheckedChanged += (s, e) => { if (!_isLoading) _dataSource.TriggerFromApi = chkTriggerFromApi.Checked; };
        }

        private void FormMsCrmRealTimeDataSource_Load(object sender, EventArgs e)
        {
            // Set first, because assigning DataSource and SelectedValue raises
            // SelectedIndexChanged, which would otherwise overwrite the saved names.
            _isLoading = true;
            try
            {
                cmbOrganization.DataSource = _dataSource.CrmHelper.GetOrganisations().Tables[0];
                cmbOrganization.SelectedValue = _dataSource.OrganizationName ?? string.Empty;
                FillEntities();
                cmbEntity.SelectedValue = _dataSource.EntityTechnicalName ?? string.Empty;
            }
            catch (Exception ex)
            {
                // A failure from the helper is reported, and the lists keep whatever state they
                // had reached. The check box below is still loaded.
                MessageHelper.Show(122, MessageBoxButtons.OK, MessageBoxIcon.Error, ex.Message);
            }
            // Set while _isLoading is still true, so the lambda does not write the same value
            // back.
            chkTriggerFromApi.Checked = _dataSource.TriggerFromApi;
            _isLoading = false;
        }

        private void FillEntities()
        {
            var organization = cmbOrganization.SelectedValue as string;
            // Without an organization, an empty table with no columns is used. The entity list is
            // emptied instead of keeping the previous organization's entities.
            var entities = string.IsNullOrEmpty(organization) ? new DataTable() : _dataSource.CrmHelper.GetEntities(organization).Tables[0];
            // This check skips sorting that empty table, which has no DisplayName column.
            if (entities.Columns.Contains("DisplayName"))
            {
                RoutineHelper.SortDataTable(entities, "DisplayName");
            }
            cmbEntity.DataSource = entities;
            // Binding selects the first row by default. Resetting the index to -1 leaves no entity
            // chosen after a refill.
            cmbEntity.SelectedIndex = -1;
        }

        private void cmbOrganization_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A null or non-string SelectedValue, as when no row is selected, is ignored.
            if (_isLoading || !(cmbOrganization.SelectedValue is string))
            {
                return;
            }
            // Guards the refill so cmbEntity's handler stays silent, and DataSourceChanged then
            // runs once. For example, switching from organization A to B refills B's entities with
            // none selected, so the source gets B's names and empty entity names.
            _isLoading = true;
            FillEntities();
            _isLoading = false;
            DataSourceChanged();
        }

        private void cmbEntity_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_isLoading)
            {
                DataSourceChanged();
            }
        }

        private void DataSourceChanged()
        {
            var organization = cmbOrganization.SelectedItem as DataRowView;
            var entity = cmbEntity.SelectedItem as DataRowView;
            // Each field falls back to an empty string when its list has no selected row, so the
            // source never keeps names from an earlier choice.
            _dataSource.OrganizationName = organization == null ? string.Empty : organization["Organization"].ToString();
            _dataSource.OrganizationDisplayName = organization == null ? string.Empty : organization["Name"].ToString();
            _dataSource.EntityTechnicalName = entity == null ? string.Empty : entity["EntityName"].ToString();
            _dataSource.EntityDescription = entity == null ? string.Empty : entity["DisplayName"].ToString();
            _dataSource.QueryText = string.Empty;
        }
    }
}
