/*
 * Written for the build (DataSourceBase.GetSetupUI opens "Form" + class name, and no version holds
 * this screen): links a map's association to one saved CRM 4 real-time data source, as the other
 * connectors' association screens do. The lookup writes the chosen source's Id into a hidden box
 * whose change loads that source, shows its organization and entity and stores it on the
 * association; the lookup is disabled while the map is linked on an event.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm
{
    public class FormMsCrmRealTimeDataSourceAssociation : PelroTecXtraForm
    {
        private readonly MsCrmRealTimeDataSourceAssociation _association;
        private MsCrmRealTimeDataSource _dataSource;
        private readonly TextBox txtOrganization = new TextBox { ReadOnly = true, Width = 250 };
        private readonly TextBox txtEntity = new TextBox { ReadOnly = true, Width = 250 };
        private readonly TextBox txtTempControlNumber = new TextBox { Visible = false };
        private readonly Button btnLookup = new Button { Text = "Real Time Data Source ...", AutoSize = true };
        private bool _isLoading;

        public FormMsCrmRealTimeDataSourceAssociation(MsCrmRealTimeDataSourceAssociation association, bool creatingNew)
        {
            _association = association;
            _dataSource = association.RealTimeDataSource as MsCrmRealTimeDataSource;
            Text = "Microsoft CRM 4 Real-Time Data Source";
            FormBorderStyle = FormBorderStyle.None;
            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
            layout.Controls.Add(new Label { Text = "Organization", AutoSize = true });
            layout.Controls.Add(txtOrganization);
            layout.Controls.Add(new Label { Text = "Entity", AutoSize = true });
            layout.Controls.Add(txtEntity);
            layout.Controls.Add(btnLookup);
            layout.Controls.Add(txtTempControlNumber);
            Controls.Add(layout);
            ClientSize = new System.Drawing.Size(464, 90);
            Load += FormMsCrmRealTimeDataSourceAssociation_Load;
            txtTempControlNumber.TextChanged += txtTempControlNumber_TextChanged;
            txtEntity.TextChanged += (s, e) => { if (!_isLoading) _association.Map.IsDirty = true; };
            btnLookup.Click += btnLookup_Click;
        }

        private void FormMsCrmRealTimeDataSourceAssociation_Load(object sender, EventArgs e)
        {
            _isLoading = true;
            DisplayExisting();
            btnLookup.Enabled = !RealTimeDataSourceMapLinkBase.IsMapLinkedOnEvent(_association.Map);
            _isLoading = false;
        }

        private void DisplayExisting()
        {
            if (_dataSource == null)
            {
                return;
            }
            txtOrganization.Text = _dataSource.OrganizationName;
            txtEntity.Text = _dataSource.EntityTechnicalName;
            _association.RealTimeDataSource = _dataSource;
        }

        private void txtTempControlNumber_TextChanged(object sender, EventArgs e)
        {
            var source = EntityBase.Get<MsCrmRealTimeDataSource>(new Guid(txtTempControlNumber.Text));
            if (source != null)
            {
                _dataSource = source;
                DisplayExisting();
            }
        }

        private void btnLookup_Click(object sender, EventArgs e)
        {
            var returnTo = new List<ReturnToTextBoxOption> { new ReturnToTextBoxOption(txtTempControlNumber, 0) };
            var columns = new List<ColumnOption>
            {
                new ColumnOption("Id", "Id", false),
                new ColumnOption("OrganizationName", "Organization", true),
                new ColumnOption("EntityTechnicalName", "Entity", true)
            };
            using (var form = new FormLookup(new NHibernateLookup(typeof(MsCrmRealTimeDataSource), "Real Time Datasource Lookup", "Real Time Datasources", returnTo, columns, null)))
            {
                RoutineHelper.CentreWindowsForm(form, this);
                form.ShowDialog();
            }
        }
    }
}
