/*
 * Written for the build: the window layout FormSetupDefault's constructor builds through
 * InitializeComponent (its designer file is missing). A group box holds a two-column table with
 * one row per preset: the provider's name and its Setup button, wired to the ButtonSetup…_Click
 * handlers; the Load handler sets the buttons from the stored providers.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace lanleRa.PelroTec.Connectors.REST
{
    public partial class FormSetupDefault
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            groupControl1 = new GroupControl { Dock = DockStyle.Fill, Text = "Service Provider Presets" };
            tableLayoutPanel1 = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
            labelControl1 = new LabelControl { Text = "Campaign Monitor" };
            labelControl2 = new LabelControl { Text = "HubSpot" };
            labelControl3 = new LabelControl { Text = "Concur" };
            labelControl4 = new LabelControl { Text = "Zendesk" };
            labelControl5 = new LabelControl { Text = "Timely" };
            ButtonSetupCampaignM = new SimpleButton { Text = "Setup" };
            ButtonSetupHubspot = new SimpleButton { Text = "Setup" };
            ButtonSetupConcur = new SimpleButton { Text = "Setup" };
            ButtonSetupZendesk = new SimpleButton { Text = "Setup" };
            ButtonSetupTimely = new SimpleButton { Text = "Setup" };
            ButtonSetupCampaignM.Click += ButtonSetupCampaignM_Click;
            ButtonSetupHubspot.Click += ButtonSetupHubspot_Click;
            ButtonSetupConcur.Click += ButtonSetupConcur_Click;
            ButtonSetupZendesk.Click += ButtonSetupZendesk_Click;
            ButtonSetupTimely.Click += ButtonSetupTimely_Click;
            var rows = new Control[,] { { labelControl1, ButtonSetupCampaignM }, { labelControl2, ButtonSetupHubspot }, { labelControl3, ButtonSetupConcur }, { labelControl4, ButtonSetupZendesk }, { labelControl5, ButtonSetupTimely } };
            tableLayoutPanel1.RowCount = rows.GetLength(0);
            for (int row = 0; row < rows.GetLength(0); row++)
            {
                tableLayoutPanel1.Controls.Add(rows[row, 0], 0, row);
                tableLayoutPanel1.Controls.Add(rows[row, 1], 1, row);
            }
            groupControl1.Controls.Add(tableLayoutPanel1);
            Controls.Add(groupControl1);
            Text = "Service Provider Setup";
            ClientSize = new System.Drawing.Size(360, 240);
            Load += FormSetupDefault_Load;
        }
    }
}
