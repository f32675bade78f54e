/*
 * Shows the progress of one or more map runs, with one MapProgressTab per run, in a tab control. A
 * constructor stores the map id, run type and run data, then shows the form either modally or
 * modelessly. The Load handler then builds tabs from either the DataSet-to-tenant dictionary or
 * the single table and tenant. Each added tab starts a BackgroundWorker that polls IsComplete once
 * a second and enables Done when every tab is complete. AddMapRun can add tabs later, and
 * FormClosing refuses to close until all tabs are complete, then disposes each tab's map objects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.UI
{
    /// <summary>
    /// Every page in tcRuns is expected to be a MapProgressTab, since IsComplete and FormClosing
    /// cast each page to that type.
    /// </summary>
    public class FormProgressMulti : PelroTecXtraForm
    {
        #region Fields

        private string _mapId;
        private bool _isDialog;
        private DataTable _genericTable;
        private TenantBase _runForTenant;
        private List<TenantBase> _runForTenants;
        private BackgroundWorker _worker;
        /// <summary>
        /// Maps each DataSet to the tenant it runs against; only the first table of each DataSet is
        /// handed to its tab.
        /// </summary>
        private Dictionary<DataSet, TenantBase> _tenanToRun;
        private Map.MapRunType _mapRunType;

        private IContainer components;
        private PanelControl panelControl1;
        private PanelControl panelControl2;
        private XtraTabControl tcRuns;
        private SimpleButton btnDone;

        #endregion Fields
        #region Constructors

        /// <summary>
        /// Fields are set before Show or ShowDialog because the Load handler, raised while the form
        /// is being shown, reads them. With dialog true, the constructor does not return until the
        /// form is closed.
        /// </summary>
        public FormProgressMulti(string mapId, bool dialog, Map.MapRunType mapRunType)
        {
            InitializeComponent();
            _mapId = mapId;
            _mapRunType = mapRunType;
            _isDialog = dialog;
            if (dialog)
            {
                ShowDialog();
            }
            else
            {
                Show();
                Select();
            }
        }

        /// <summary>
        /// This overload never assigns the run type, so it keeps the enum's default value. It also
        /// has no tenant, so Load builds a single tab from the table alone.
        /// </summary>
        public FormProgressMulti(string mapId, DataTable table, bool dialog, Form parent)
        {
            InitializeComponent();
            _mapId = mapId;
            _isDialog = dialog;
            _genericTable = table;
            this.CentreWindowsForm(parent);
            if (dialog)
            {
                ShowDialog();
            }
            else
            {
                Show();
                Select();
            }
        }


        public FormProgressMulti(string mapId, DataTable table, TenantBase tenant, bool dialog)
        {
            InitializeComponent();
            _mapId = mapId;
            _genericTable = table;
            _runForTenant = tenant;
            _isDialog = dialog;
            if (dialog)
            {
                ShowDialog();
            }
            else
            {
                Show();
                Select();
            }
        }

        public FormProgressMulti(string mapId, DataTable table, TenantBase tenant, bool dialog, Form parent)
        {
            InitializeComponent();
            _mapId = mapId;
            _genericTable = table;
            _runForTenant = tenant;
            _isDialog = dialog;
            this.CentreWindowsForm(parent);
            if (dialog)
            {
                ShowDialog();
            }
            else
            {
                Show();
                Select();
            }
        }

        /// <summary>
        /// With a non-empty dictionary, Load builds one tab per entry instead of the single generic
        /// tab.
        /// </summary>
        public FormProgressMulti(string mapId, Dictionary<DataSet, TenantBase> tenanToRun, bool dialog, Form parent)
        {
            InitializeComponent();
            _mapId = mapId;
            _tenanToRun = tenanToRun;
            _isDialog = dialog;
            this.CentreWindowsForm(parent);
            if (dialog)
            {
                ShowDialog();
            }
            else
            {
                Show();
                Select();
            }
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// True when no tab reports incomplete, which includes the case where there are no tabs at
        /// all.
        /// </summary>
        private Boolean IsComplete
        {
            get
            {
                foreach (MapProgressTab pg in tcRuns.TabPages)
                {
                    if (!pg.IsComplete)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        #endregion Properties

        #region Events

        private void FormProgressMulti_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling here blocks every close request while any run is still going, whether it
            // comes from the Done button or from the window's close box.
            if (!IsComplete)
            {
                e.Cancel = true;
            }
            else
            {
                // Reached only once all tabs are complete; each tab's map and processed map are
                // disposed here.
                foreach (MapProgressTab pg in tcRuns.TabPages)
                {
                    pg._map.Dispose();
                    pg._processedMap.Dispose();
                }
            }
        }

        private void FormProgressMulti_Load(object sender, EventArgs e)
        {
            if (_tenanToRun != null && _tenanToRun.Count > 0)
            {
                // The map is loaded once before the loop, so every tab shows the same run number:
                // the stored RunNumber plus one, so a stored 41 shows as 42.
                var map = Map.Get(_mapId, Map.SecurityCheck.MapAccess, false, _mapRunType);
                foreach (var item in _tenanToRun)
                {
                    MapProgressTab tab = new MapProgressTab(_mapId, item.Key.Tables[0], item.Value, null, _mapRunType);
                    tab.Name = _mapId;
                    tcRuns.TabPages.Add(tab);
                    tab.Text = string.Format("{0}: {1} ({2}) Run Number: {3}", _mapId, item.Value.ServerName,
                        item.Value.TechnicalName, map.RunNumber + 1);

                    tcRuns.SelectedTabPage = tab;
                    // Called once per tab, so each tab starts its own worker, and _worker keeps a
                    // reference to the latest one only.
                    InitWorker();
                }
                map.Dispose();
            }
            else
            {
                MapProgressTab tab = new MapProgressTab(_mapId, _genericTable, _runForTenant, null, _mapRunType);
                tab.Name = _mapId;
                tcRuns.TabPages.Add(tab);
                tcRuns.SelectedTabPage = tab;
                InitWorker();
            }
        }

        private void btnDone_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void _worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A worker ends only after it has seen IsComplete true, so the first worker to finish
            // is the one that enables Done.
            btnDone.Enabled = true;
        }

        #endregion Events

        #region Methods

        /// <summary>
        /// Runs on a worker thread and checks IsComplete once per second until every tab is
        /// complete.
        /// </summary>
        private void _worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // wait untill all tabs relly complete!
            while (!IsDisposed && !(bool)Invoke(new Func<bool>(() => IsComplete)))
            {
                System.Threading.Thread.Sleep(1000);
            }
        }

        private void InitWorker()
        {
            _worker = new BackgroundWorker();
            _worker.WorkerReportsProgress = true;
            _worker.WorkerSupportsCancellation = true;
            _worker.DoWork += _worker_DoWork;
            _worker.RunWorkerCompleted += _worker_RunWorkerCompleted;
            _worker.RunWorkerAsync();
        }

        public void AddMapRun(string mapId, DataTable table, TenantBase tenant, long runNumber)
        {
            var map = Map.Get(_mapId, Map.SecurityCheck.MapAccess, false, _mapRunType);
            MapProgressTab tab = new MapProgressTab(_mapId, table, tenant, null, _mapRunType);
            // With a form map id of MAP1 and a runNumber of 7, the name is MAP1_ProcessErrors_7.
            // The tab text shows 7 in brackets, and after "Run Number:" it shows the stored run
            // number plus one.
            tab.Name = string.Format("{0}_ProcessErrors_{1}", _mapId, runNumber);
            tcRuns.TabPages.Add(tab);

            tab.Text = string.Format("{0}({1}): {2} ({3}) Run Number: {4}", _mapId, runNumber, tenant.ServerName,
                tenant.TechnicalName, map.RunNumber + 1);
            map.Dispose();

            tcRuns.SelectedTabPage = tab;

            // Starts a worker that polls all tabs, including the one just added.
            InitWorker();
        }

        #endregion Methods

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// btnDone starts disabled here and is enabled only by the worker completion handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelControl1 = new PanelControl();
            this.btnDone = new SimpleButton();
            this.panelControl2 = new PanelControl();
            this.tcRuns = new XtraTabControl();
            ((ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((ISupportInitialize)(this.tcRuns)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.btnDone);
            this.panelControl1.Dock = DockStyle.Bottom;
            this.panelControl1.Location = new Point(0, 648);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new Size(985, 34);
            this.panelControl1.TabIndex = 0;
            // 
            // btnDone
            // 
            this.btnDone.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnDone.Enabled = false;
            this.btnDone.Image = Properties.Resources._16_succeeded;
            this.btnDone.Location = new Point(905, 6);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new Size(75, 23);
            this.btnDone.TabIndex = 36;
            this.btnDone.Text = "Done";
            this.btnDone.Click += new EventHandler(this.btnDone_Click);
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.tcRuns);
            this.panelControl2.Dock = DockStyle.Fill;
            this.panelControl2.Location = new Point(0, 0);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new Size(985, 648);
            this.panelControl2.TabIndex = 1;
            // 
            // tcRuns
            // 
            this.tcRuns.Dock = DockStyle.Fill;
            this.tcRuns.Location = new Point(2, 2);
            this.tcRuns.Name = "tcRuns";
            this.tcRuns.Size = new Size(981, 644);
            this.tcRuns.TabIndex = 0;
            // 
            // FormProgressMulti
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(985, 682);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelControl1);
            this.HelpContextKey = 100024;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormProgressMulti";
            this.Text = "PelroTec Progress";
            this.FormClosing += new FormClosingEventHandler(this.FormProgressMulti_FormClosing);
            this.Load += new EventHandler(this.FormProgressMulti_Load);
            ((ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((ISupportInitialize)(this.tcRuns)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion Designer
    }
}
