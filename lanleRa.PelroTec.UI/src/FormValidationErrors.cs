/*
 * Written for the build from its callers (the Validation Errors buttons of FormProgress and
 * MapProgressTab): the rows the map's SQL validation tasks refused in the last run, one tab per
 * validation table (Map.ValidationErrors), titled with its task and tenant.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.UI
{
    /// <summary>
    /// Shows the rows refused by the map's SQL validation. On Load, each entry of
    /// Map.ValidationErrors becomes one tab titled "task (tenant)" with a read-only grid bound to
    /// that entry's DataTable. If the list is empty, no tabs are made.
    /// </summary>
    public class FormValidationErrors : PelroTecXtraForm
    {
        private readonly Map _map;

        private XtraTabControl tcErrors;
        private SimpleButton btnClose;

        public FormValidationErrors(Map map)
        {
            InitializeComponent();
            // Setting _map after InitializeComponent is enough, because the map is first read in
            // Load.
            _map = map;
        }

        private void FormValidationErrors_Load(object sender, EventArgs e)
        {
            // Text already holds the title from InitializeComponent. For map M1 and run 7 the
            // result is "Validation Errors - M1, Run Number 7".
            Text = string.Format("{0} - {1}, Run Number {2}", Text, _map.Id, _map.RunNumber);
            foreach (TaskSqlValidationTable table in _map.ValidationErrors)
            {
                // TabPages.Add returns the new page, which then receives the grid.
                var page = tcErrors.TabPages.Add(string.Format("{0} ({1})", table.TaskName, table.TenantName));
                var grid = new DataGridView
                {
                    Dock = DockStyle.Fill,
                    AllowUserToAddRows = false,
                    AllowUserToDeleteRows = false,
                    ReadOnly = true,
                    DataSource = table.DataTable
                };
                page.Controls.Add(grid);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            tcErrors = new XtraTabControl();
            btnClose = new SimpleButton();
            SuspendLayout();
            tcErrors.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tcErrors.Location = new System.Drawing.Point(12, 12);
            tcErrors.Name = "tcErrors";
            tcErrors.Size = new System.Drawing.Size(660, 400);
            btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnClose.Location = new System.Drawing.Point(597, 422);
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size(75, 23);
            btnClose.Text = "Close";
            btnClose.Click += btnClose_Click;
            ClientSize = new System.Drawing.Size(684, 457);
            Controls.Add(tcErrors);
            Controls.Add(btnClose);
            HelpContextKey = 100045;
            Name = "FormValidationErrors";
            Text = "Validation Errors";
            Load += FormValidationErrors_Load;
            ResumeLayout(false);
        }
    }
}
