/*
 * Written for the build from its callers (FormProgress, MapProgressTab and FormMapSetup, whose View
 * Log buttons open it): the run trace of one map. The upper grid lists the map's TraceHeader
 * records, newest run first; the lower grid shows the TraceLine entries of the run selected above.
 * Opened with a run number, that run is selected; without one, the newest.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.UI
{
    /// <summary>
    /// Shows one map's trace. Load reads its TraceHeader records, sorts them by RunNumber from
    /// newest, keeps them in _headers and copies them into a DataTable for the upper grid. Row i of
    /// that grid stands for _headers[i], and ShowLines relies on this to find the TraceLines of the
    /// current row. Moving the current row in the upper grid refills the lower one.
    /// </summary>
    public class FormViewTrace : PelroTecXtraForm
    {
        private readonly string _mapId;
        /// <summary>
        /// This is null when the form is opened without a run number, in which case Load picks row
        /// 0, the newest run.
        /// </summary>
        private readonly long? _runNumber;
        /// <summary>
        /// This stays null until Load runs, which ShowLines checks.
        /// </summary>
        private System.Collections.Generic.IList<TraceHeader> _headers;

        private LabelControl lblMap;
        private DataGridView dgvRuns;
        private DataGridView dgvLines;
        private SimpleButton btnClose;

        public FormViewTrace(string mapId, string mapDescription)
        {
            InitializeComponent();
            _mapId = mapId;
            lblMap.Text = string.Format("Map: {0} - {1}", mapId, mapDescription);
        }

        /// <summary>
        /// The call chains to the first constructor, which sets the label and map id, and then
        /// stores the run to select.
        /// </summary>
        public FormViewTrace(string mapId, string mapDescription, long runNumber) : this(mapId, mapDescription)
        {
            _runNumber = runNumber;
        }

        private void FormViewTrace_Load(object sender, EventArgs e)
        {
            // The map id is passed as a query parameter instead of being put into the query text.
            _headers = EntityBase.GetByQuery<TraceHeader>("from TraceHeader where MapId = ?", new object[] { _mapId })
                .OrderByDescending(h => h.RunNumber).ToList();

            var runs = new DataTable();
            runs.Columns.Add("Run Number", typeof(long));
            runs.Columns.Add("Start", typeof(DateTime));
            runs.Columns.Add("End", typeof(DateTime));
            runs.Columns.Add("Elapsed");
            runs.Columns.Add("Records", typeof(long));
            runs.Columns.Add("Successful", typeof(long));
            runs.Columns.Add("Errors", typeof(long));
            runs.Columns.Add("Success", typeof(bool));
            runs.Columns.Add("User");
            foreach (var header in _headers)
            {
                runs.Rows.Add(header.RunNumber, header.StartDate, header.EndDate, header.ElapsedTime, header.RecordCount,
                    header.SuccessCount, header.ErrorCount, header.Success, header.Username);
            }
            dgvRuns.DataSource = runs;

            // FindIndex gives -1 for a run that isn't listed. For runs 9, 8 and 7, asking for run
            // 8 gives index 1.
            var selected = _runNumber.HasValue ? _headers.ToList().FindIndex(h => h.RunNumber == _runNumber.Value) : 0;
            // This skips both -1 and an empty list, where 0 is not below a count of 0.
            if (selected >= 0 && selected < _headers.Count)
            {
                // Moving the current cell raises SelectionChanged, which already calls ShowLines.
                dgvRuns.CurrentCell = dgvRuns.Rows[selected].Cells[0];
            }
            // This call covers the cases where no selection event fires, such as no rows or row 0
            // being current already.
            ShowLines();
        }

        private void dgvRuns_SelectionChanged(object sender, EventArgs e)
        {
            ShowLines();
        }

        /// <summary>
        /// Fills the lower grid with the lines of the run in the current row of the upper grid.
        /// </summary>
        private void ShowLines()
        {
            var lines = new DataTable();
            lines.Columns.Add("Message Id");
            lines.Columns.Add("Key");
            lines.Columns.Add("Success", typeof(bool));
            lines.Columns.Add("Message");
            // With no current row or no headers, the lower grid gets its columns but no rows.
            if (_headers != null && dgvRuns.CurrentRow != null && dgvRuns.CurrentRow.Index < _headers.Count)
            {
                foreach (var line in _headers[dgvRuns.CurrentRow.Index].TraceLines)
                {
                    lines.Rows.Add(line.MessageId, line.KeyLong, line.Success, line.Message);
                }
            }
            dgvLines.DataSource = lines;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            lblMap = new LabelControl();
            dgvRuns = new DataGridView();
            dgvLines = new DataGridView();
            btnClose = new SimpleButton();
            SuspendLayout();
            lblMap.Location = new System.Drawing.Point(12, 12);
            lblMap.Name = "lblMap";
            lblMap.AutoSize = true;
            foreach (var grid in new[] { dgvRuns, dgvLines })
            {
                grid.AllowUserToAddRows = false;
                grid.AllowUserToDeleteRows = false;
                grid.ReadOnly = true;
                grid.MultiSelect = false;
                grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            }
            dgvRuns.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            dgvRuns.Location = new System.Drawing.Point(12, 36);
            dgvRuns.Name = "dgvRuns";
            dgvRuns.Size = new System.Drawing.Size(760, 160);
            dgvRuns.SelectionChanged += dgvRuns_SelectionChanged;
            dgvLines.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgvLines.Location = new System.Drawing.Point(12, 206);
            dgvLines.Name = "dgvLines";
            dgvLines.Size = new System.Drawing.Size(760, 300);
            btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnClose.Location = new System.Drawing.Point(697, 516);
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size(75, 23);
            btnClose.Text = "Close";
            btnClose.Click += btnClose_Click;
            ClientSize = new System.Drawing.Size(784, 551);
            Controls.Add(lblMap);
            Controls.Add(dgvRuns);
            Controls.Add(dgvLines);
            Controls.Add(btnClose);
            HelpContextKey = 100082;
            Name = "FormViewTrace";
            Text = "PelroTec Log";
            Load += FormViewTrace_Load;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
