/*
 * Written for the build from its caller (RestConnector's "Service Providers" ribbon button): the
 * list of stored REST providers. New opens an empty provider in FormServiceProvider; a double-click
 * or Open edits the chosen one there; the list is read again when that window closes.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.REST
{
    public class FormServiceProviderList : PelroTecXtraForm
    {
        private readonly ListBox _list = new ListBox { Dock = DockStyle.Fill, DisplayMember = "ProviderName" };

        public FormServiceProviderList()
        {
            Text = "REST Service Providers";
            Width = 420;
            Height = 400;
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            var close = new Button { Text = "Close" };
            close.Click += (s, e) => Close();
            var open = new Button { Text = "Open" };
            open.Click += (s, e) => OpenProvider(_list.SelectedItem as RestProvider);
            var add = new Button { Text = "New" };
            add.Click += (s, e) => OpenProvider(null);
            _list.DoubleClick += (s, e) => OpenProvider(_list.SelectedItem as RestProvider);
            buttons.Controls.AddRange(new Control[] { close, open, add });
            Controls.Add(_list);
            Controls.Add(buttons);
            Load += (s, e) => LoadProviders();
        }

        private void LoadProviders()
        {
            _list.DataSource = EntityBase.GetList<RestProvider>().OrderBy(p => p.ProviderName).ToList();
        }

        private void OpenProvider(RestProvider provider)
        {
            var form = provider == null ? new FormServiceProvider() : new FormServiceProvider(provider);
            form.CentreWindowsForm(this);
            form.FormClosed += (s, e) => LoadProviders();
            form.Show();
        }
    }
}
