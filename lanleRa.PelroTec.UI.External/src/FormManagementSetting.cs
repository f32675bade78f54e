/*
 * Written for the build: the dashboard's Settings dialog. It edits the management settings the
 * dashboard lists with (ManagementSetting.Instance, the object Program.Main hands to
 * FormManagement): how many recent map runs, process errors and pending scheduled maps to show and
 * the date bound of each. OK saves the settings and refreshes the dashboard; Cancel changes
 * nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.UI.External
{
    public class FormManagementSetting : PelroTecXtraForm
    {
        private readonly FormManagement _formManagement;
        private SpinEdit spinRecentMapNumber;
        private DateEdit dateRecentMapFrom;
        private SpinEdit spinRecentErrorNumber;
        private DateEdit dateRecentErrorFrom;
        private SpinEdit spinRecentPendingMapNumber;
        private DateEdit dateRecentPendingMapTo;
        private SimpleButton btnOk;
        private SimpleButton btnCancel;

        public FormManagementSetting(FormManagement formManagement)
        {
            // InitializeComponent must run first, because it creates the editors that the
            // following lines fill from the shared setting.
            InitializeComponent();
            _formManagement = formManagement;
            ManagementSetting setting = ManagementSetting.Instance;
            spinRecentMapNumber.Value = setting.RecentMapNumber;
            dateRecentMapFrom.DateTime = setting.RecentMapFromDateTime;
            spinRecentErrorNumber.Value = setting.RecentErrorNumber;
            dateRecentErrorFrom.DateTime = setting.RecentErrorFromDate;
            spinRecentPendingMapNumber.Value = setting.RecentPendingMapNumber;
            dateRecentPendingMapTo.DateTime = setting.RecentPendingMapToDate;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            ManagementSetting setting = ManagementSetting.Instance;
            // The spin value is a decimal, and the cast to int drops any fraction; AddRow limits
            // each spin to 0 through 10000, so the result always fits.
            setting.RecentMapNumber = (int)spinRecentMapNumber.Value;
            setting.RecentMapFromDateTime = dateRecentMapFrom.DateTime;
            setting.RecentErrorNumber = (int)spinRecentErrorNumber.Value;
            setting.RecentErrorFromDate = dateRecentErrorFrom.DateTime;
            setting.RecentPendingMapNumber = (int)spinRecentPendingMapNumber.Value;
            setting.RecentPendingMapToDate = dateRecentPendingMapTo.DateTime;
            // The new values are already in ManagementSetting.Instance before Save runs, so a
            // failed save leaves them changed in memory while the dialog stays open.
            try
            {
                setting.Save();
            }
            catch (Exception ex)
            {
                MessageHelper.Show(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Returning here keeps the dialog open, so the user can retry OK or choose Cancel.
                return;
            }
            // The dialog result and Close come before RefreshAll, so the dashboard reloads from
            // the values just saved.
            DialogResult = DialogResult.OK;
            Close();
            _formManagement.RefreshAll();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel writes nothing back, so the setting keeps whatever it held when the dialog
            // opened.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// One row a list: its label, the number of items and the date bound.
        /// </summary>
        private void AddRow(int top, string caption, SpinEdit number, string dateCaption, DateEdit date)
        {
            // Each label sits 3 pixels below its row top to line up with the 20-pixel editors; for
            // the row at top 40, the label is at y 43 and the spin at x 165, y 40.
            Controls.Add(new LabelControl { Text = caption, Location = new Point(12, top + 3), Size = new Size(150, 16) });
            number.Location = new Point(165, top);
            number.Size = new Size(60, 20);
            // The same 0 to 10000 range is set on each of the three count editors.
            number.Properties.MinValue = 0;
            number.Properties.MaxValue = 10000;
            Controls.Add(number);
            Controls.Add(new LabelControl { Text = dateCaption, Location = new Point(240, top + 3), Size = new Size(40, 16) });
            date.Location = new Point(285, top);
            date.Size = new Size(130, 20);
            Controls.Add(date);
        }

        /// <summary>
        /// Rows start at 12, 40 and 68, 28 pixels apart; the last row ends at 88, and the buttons
        /// sit below it at 104.
        /// </summary>
        private void InitializeComponent()
        {
            this.spinRecentMapNumber = new SpinEdit();
            this.dateRecentMapFrom = new DateEdit();
            this.spinRecentErrorNumber = new SpinEdit();
            this.dateRecentErrorFrom = new DateEdit();
            this.spinRecentPendingMapNumber = new SpinEdit();
            this.dateRecentPendingMapTo = new DateEdit();
            this.btnOk = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.SuspendLayout();
            AddRow(12, "Recent map runs", spinRecentMapNumber, "after", dateRecentMapFrom);
            AddRow(40, "Recent process errors", spinRecentErrorNumber, "after", dateRecentErrorFrom);
            AddRow(68, "Pending scheduled maps", spinRecentPendingMapNumber, "before", dateRecentPendingMapTo);
            // 
            // btnOk
            // 
            this.btnOk.Location = new Point(259, 104);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.Text = "OK";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(340, 104);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // FormManagementSetting
            // 
            this.ClientSize = new Size(427, 139);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormManagementSetting";
            this.Text = "Settings";
            this.ResumeLayout(false);
        }
    }
}
