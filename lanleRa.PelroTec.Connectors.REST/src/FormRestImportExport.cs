/*
 * Written for the build from their callers (RestConnector's Export and Import ribbon buttons):
 * export writes the chosen stored REST providers, each through the engine's Serialise, one per
 * line into a file; import reads such a file back through Deserialise and saves each provider.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.REST
{
    public class FormRestExport : PelroTecXtraForm
    {
        private readonly CheckedListBox _providers = new CheckedListBox { Dock = DockStyle.Fill, DisplayMember = "ProviderName", CheckOnClick = true };

        public FormRestExport()
        {
            Text = "Export REST Settings";
            Width = 420;
            Height = 400;
            var export = new Button { Text = "Export", Dock = DockStyle.Bottom };
            export.Click += (s, e) => Export();
            Controls.Add(_providers);
            Controls.Add(export);
            Load += (s, e) => _providers.Items.AddRange(EntityBase.GetList<RestProvider>().OrderBy(p => p.ProviderName).Cast<object>().ToArray());
        }

        private void Export()
        {
            using (var dialog = new SaveFileDialog { Filter = "REST settings (*.xml)|*.xml" })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK) return;
                File.WriteAllLines(dialog.FileName, _providers.CheckedItems.Cast<RestProvider>().Select(p => p.Serialise()));
            }
            Close();
        }
    }

    public class FormRestImport : PelroTecXtraForm
    {
        public FormRestImport()
        {
            Text = "Import REST Settings";
            Width = 420;
            Height = 120;
            var import = new Button { Text = "Choose file and import", Dock = DockStyle.Fill };
            import.Click += (s, e) => Import();
            Controls.Add(import);
        }

        private void Import()
        {
            using (var dialog = new OpenFileDialog { Filter = "REST settings (*.xml)|*.xml" })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK) return;
                foreach (var line in File.ReadAllLines(dialog.FileName).Where(l => l.Trim().Length > 0))
                    EntityBase.Deserialise<RestProvider>(line).Save();
            }
            Close();
        }
    }
}
