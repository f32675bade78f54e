/*
 * Written for the build from its caller (FormWebServiceDataSourceSetup.InitializeWorker, which
 * starts a BackgroundWorker and then shows this form modally): a wait window whose bar runs while
 * the worker works, follows the percentages it reports, and closes itself when the worker is done.
 */
using System.ComponentModel;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.WebService
{
    public class FormProgress : PelroTecXtraForm
    {
        private readonly BackgroundWorker _worker;
        private readonly ProgressBar progressBar = new ProgressBar { Dock = DockStyle.Fill, Style = ProgressBarStyle.Marquee };

        public FormProgress(BackgroundWorker worker)
        {
            _worker = worker;
            Text = "Please wait...";
            ControlBox = false;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new System.Drawing.Size(300, 30);
            Controls.Add(progressBar);
            _worker.ProgressChanged += _worker_ProgressChanged;
            _worker.RunWorkerCompleted += _worker_RunWorkerCompleted;
        }

        private void _worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBar.Style = ProgressBarStyle.Continuous;
            progressBar.Value = e.ProgressPercentage;
        }

        private void _worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            _worker.ProgressChanged -= _worker_ProgressChanged;
            _worker.RunWorkerCompleted -= _worker_RunWorkerCompleted;
            Close();
        }
    }
}
