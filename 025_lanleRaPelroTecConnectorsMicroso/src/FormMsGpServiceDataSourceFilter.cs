/*
 * Written for the build (the service data source form opens it): edits the data source's filter,
 * the query text the service call appends after '?' while the filter is enabled. OK writes the
 * text and the flag into the data source; Cancel leaves it as it was.
 */
using System;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    public class FormMsGpServiceDataSourceFilter : PelroTecXtraForm
    {
        private readonly MsGpServiceDataSource _dataSource;
        private readonly CheckBox chkFilterEnabled = new CheckBox { Text = "Filter enabled", Dock = DockStyle.Top };
        private readonly TextBox txtFilter = new TextBox { Multiline = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Vertical };

        public FormMsGpServiceDataSourceFilter(MsGpServiceDataSource dataSource)
        {
            _dataSource = dataSource;
            Text = "Service Filter";
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Controls.Add(txtFilter);
            Controls.Add(chkFilterEnabled);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
            ClientSize = new System.Drawing.Size(420, 200);
            chkFilterEnabled.Checked = dataSource.FilterEnabled;
            txtFilter.Text = dataSource.Filter;
            ok.Click += ok_Click;
        }

        private void ok_Click(object sender, EventArgs e)
        {
            _dataSource.FilterEnabled = chkFilterEnabled.Checked;
            _dataSource.Filter = txtFilter.Text.Trim();
            _dataSource.Map.IsDirty = true;
        }
    }
}
