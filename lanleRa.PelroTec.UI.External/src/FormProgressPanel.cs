/*
 * Written for the build: the small modal panel FormMaps shows while its delete worker runs, with
 * the caller's caption over a marquee bar. The second argument says whether the panel has a
 * close box; FormMaps passes false, so only the worker's completion handler closes it.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.UI.External
{
    public class FormProgressPanel : PelroTecXtraForm
    {
        private LabelControl lblCaption;
        private MarqueeProgressBarControl marqueeProgressBar;

        public FormProgressPanel(string caption, bool controlBox)
        {
            InitializeComponent();
            lblCaption.Text = caption;
            ControlBox = controlBox;
        }

        private void InitializeComponent()
        {
            this.lblCaption = new LabelControl();
            this.marqueeProgressBar = new MarqueeProgressBarControl();
            this.SuspendLayout();
            // 
            // lblCaption
            // 
            this.lblCaption.Location = new Point(12, 12);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new Size(276, 16);
            // 
            // marqueeProgressBar
            // 
            this.marqueeProgressBar.Location = new Point(12, 36);
            this.marqueeProgressBar.Name = "marqueeProgressBar";
            this.marqueeProgressBar.Size = new Size(276, 20);
            // 
            // FormProgressPanel
            // 
            this.ClientSize = new Size(300, 68);
            this.Controls.Add(this.lblCaption);
            this.Controls.Add(this.marqueeProgressBar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormProgressPanel";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
