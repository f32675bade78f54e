/*
 * Written for the build (DataSourceBase.GetSetupUI opens "Form" + class name, and no version holds
 * this screen): links a map's association to one saved GP real-time data source, as the Extender
 * and other connectors' association screens do. The lookup writes the chosen source's Id into a
 * hidden box whose change loads that source, shows its product, series and table and stores it on
 * the association; the lookup is disabled while the map is linked on an event. The companies
 * button syncs the association's run companies and opens FormMsGpRealTimeRunCompany on them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    public class FormMsGpRealTimeDataSourceAssociation : PelroTecXtraForm
    {
        private readonly MsGpRealTimeDataSourceAssociation _association;
        private MsGpRealTimeDataSource _dataSource;
        private readonly TextBox txtProduct = new TextBox { ReadOnly = true, Width = 250 };
        private readonly TextBox txtSeries = new TextBox { ReadOnly = true, Width = 250 };
        private readonly TextBox txtTable = new TextBox { ReadOnly = true, Width = 250 };
        private readonly TextBox txtTempControlNumber = new TextBox { Visible = false };
        private readonly Button btnLookup = new Button { Text = "Real Time Data Source ...", AutoSize = true };
        private readonly Button btnCompanies = new Button { Text = "Companies ...", AutoSize = true };
        private bool _isLoading;

        public FormMsGpRealTimeDataSourceAssociation(MsGpRealTimeDataSourceAssociation association, bool creatingNew)
        {
            _association = association;
            _dataSource = association.RealTimeDataSource as MsGpRealTimeDataSource;
            Text = "Microsoft GP Real-Time Data Source";
            FormBorderStyle = FormBorderStyle.None;
            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
            AddRow(layout, "Product", txtProduct);
            AddRow(layout, "Series", txtSeries);
            AddRow(layout, "Table", txtTable);
            layout.Controls.Add(btnLookup);
            layout.Controls.Add(btnCompanies);
            layout.Controls.Add(txtTempControlNumber);
            Controls.Add(layout);
            ClientSize = new System.Drawing.Size(464, 120);
            Load += FormMsGpRealTimeDataSourceAssociation_Load;
            txtTempControlNumber.TextChanged += txtTempControlNumber_TextChanged;
            txtTable.TextChanged += (s, e) => { if (!_isLoading) _association.Map.IsDirty = true; };
            btnLookup.Click += btnLookup_Click;
            btnCompanies.Click += btnCompanies_Click;
        }

        private static void AddRow(TableLayoutPanel layout, string caption, Control control)
        {
            layout.Controls.Add(new Label { Text = caption, AutoSize = true });
            layout.Controls.Add(control);
        }

        private void FormMsGpRealTimeDataSourceAssociation_Load(object sender, EventArgs e)
        {
            _isLoading = true;
            DisplayExisting();
            btnLookup.Enabled = !RealTimeDataSourceMapLinkBase.IsMapLinkedOnEvent(_association.Map);
            _isLoading = false;
        }

        private void DisplayExisting()
        {
            btnCompanies.Enabled = _dataSource != null;
            if (_dataSource == null)
            {
                return;
            }
            txtProduct.Text = _dataSource.ProductName;
            txtSeries.Text = _dataSource.SeriesName;
            txtTable.Text = _dataSource.TablePhysicalName;
            _association.RealTimeDataSource = _dataSource;
        }

        private void txtTempControlNumber_TextChanged(object sender, EventArgs e)
        {
            var source = EntityBase.Get<MsGpRealTimeDataSource>(new Guid(txtTempControlNumber.Text));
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
                new ColumnOption("ProductName", "Product", true),
                new ColumnOption("SeriesName", "Series", true),
                new ColumnOption("TablePhysicalName", "Table", true)
            };
            using (var form = new FormLookup(new NHibernateLookup(typeof(MsGpRealTimeDataSource), "Real Time Datasource Lookup", "Real Time Datasources", returnTo, columns, null)))
            {
                RoutineHelper.CentreWindowsForm(form, this);
                form.ShowDialog();
            }
        }

        private void btnCompanies_Click(object sender, EventArgs e)
        {
            _association.SyncRunCompanies();
            using (var form = new FormMsGpRealTimeRunCompany(_association))
            {
                RoutineHelper.CentreWindowsForm(form, this);
                form.ShowDialog();
            }
            _association.Map.IsDirty = true;
        }
    }
}
