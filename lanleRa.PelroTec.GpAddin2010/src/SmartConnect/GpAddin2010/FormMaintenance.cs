/*
 * Runs GP maintenance from a small form. Start disables the controls and launches two background
 * workers. One builds the resource cache through GpInstaller when the checkbox is set. The other
 * polls it every half second to animate the progress bar. Controls come back when the polling
 * worker completes, and the form will not close while maintenance is busy.
 */
using System;
using System.Windows.Forms;
using Microsoft.Dexterity.Bridge;
using Microsoft.Dexterity.Shell;
using System.Data.SqlClient;
using System.ComponentModel;

using Microsoft.Win32;

namespace lanleRa.PelroTec.GpAddin2010
{
    public partial class FormMaintenance : DexUIForm
    {
        /// <summary>
        /// Manual use: _run stays false, so nothing starts until Process is clicked.
        /// </summary>
        public FormMaintenance()
        {
            InitializeComponent();
        }

        /// <summary>
        /// With run true, Load starts maintenance at once, without a click.
        /// </summary>
        public FormMaintenance(bool run)
        {
            InitializeComponent();
            _run = run;
        }

        private void FormMaintenance_Load(object sender, EventArgs e)
        {
            Focus();
            if (_run)
            {
                // An automatic run keeps the cache option set, so the cache it reports as done is
                // built.
                chkLoadGpCache.Checked = true;
                Start();
            }
        }

        /// <summary>
        /// Each call creates new worker objects, so handlers from an earlier run are never attached
        /// twice.
        /// </summary>
        private void Start()
        {
            btnProcess.Enabled = false;
            chkLoadGpCache.Enabled = false;
            _maintenanceWorker = new BackgroundWorker {WorkerReportsProgress = true};
            _maintenanceWorker.DoWork += maintenanceWorker_DoWork;
            _maintenanceWorker.RunWorkerCompleted += _maintenanceWorker_RunWorkerCompleted;
            _maintenanceWorker.ProgressChanged += _maintenanceWorker_ProgressChanged;

            _updateWindowWorker = new BackgroundWorker {WorkerReportsProgress = true};
            _updateWindowWorker.DoWork += _updateWindowWorker_DoWork;
            _updateWindowWorker.ProgressChanged += _updateWindowWorker_ProgressChanged;
            _updateWindowWorker.RunWorkerCompleted += _updateWindowWorker_RunWorkerCompleted;

            _maintenanceWorker.RunWorkerAsync();
            // Starts after the maintenance worker so that its first IsBusy check sees the
            // maintenance run already going.
            _updateWindowWorker.RunWorkerAsync();
        }

        private void _updateWindowWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Controls are re-enabled only when the progress worker ends, which happens once
            // the maintenance worker is no longer busy.
            btnProcess.Enabled = true;
            chkLoadGpCache.Enabled = true;
            progressBar1.Value = 0;
        }

        private void _updateWindowWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                // e.ProgressPercentage is ignored; the bar steps by one on each report and wraps
                // from 100 to 0, acting as a busy indicator.
                if (progressBar1.Value == 100)
                    progressBar1.Value = 0;
                progressBar1.Increment(1);
            }
            catch (Exception)
            {
                progressBar1.Value = 0;
            }
        }

        private void _updateWindowWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            var perc = 0;
            // Polls rather than waiting on completion: the bar keeps moving while the maintenance
            // worker is busy or _buildingCache is set, checking every 500 ms.
            while (_maintenanceWorker.IsBusy || _buildingCache)
            {
                // perc counts 0 to 100, becomes 101 after that report, and is reset to 0 on the
                // next pass.
                if (perc > 100)
                    perc = 0;
                _updateWindowWorker.ReportProgress(perc);
                perc++;
                System.Threading.Thread.Sleep(500);
            }
        }
        private void _maintenanceWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // An exception from BuildResourceCache ends DoWork before its completion message and
            // arrives here as e.Error.
            if (e.Error != null)
                MessageBox.Show("Maintenance failed: " + e.Error.Message, "SmartConnect");
        }

        private void _maintenanceWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            var file = e.UserState;
        }

        private void maintenanceWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            var installer = new GpInstaller();
            if (chkLoadGpCache.Checked)
            {
                installer.BuildResourceCache();
            }
            MessageBox.Show("Maintenance Completed.", "SmartConnect");
        }


        private void btnProcess_Click(object sender, EventArgs e)
        {
            Start();
        }

        private void FormMaintenance_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is blocked only while maintenance runs; before the first Start the worker is
            // null and the form closes normally.
            e.Cancel = _maintenanceWorker != null && _maintenanceWorker.IsBusy;
        }
    }
}
