/*
 * Written for the build (the web security screen opens it with an operation's name, or "Standard"
 * for the shared settings; the Windows service's web log maintenance reads the row): edits the
 * WebServiceLoggingSettings row of that name: which activity and request calls are logged, re-run,
 * and the clearing of old activity and request logs. Save stores the row.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.UI
{
    /// <summary>
    /// Edits the WebServiceLoggingSettings row keyed by the process name given to the constructor.
    /// The constructor builds a check box for each flag and a spin editor for each day count, and
    /// wires the Save and Close buttons. Nothing is read until the Load event, which fetches the
    /// row or starts a new one and copies every field into its control. Save copies each control
    /// back into the same object, asks it to store itself, and closes the form only if that
    /// succeeds.
    /// </summary>
    public class FormWebLogging : PelroTecXtraForm
    {
        /// <summary>
        /// Key of the row being edited; it is also shown in the window title.
        /// </summary>
        private readonly string _processName;
        /// <summary>
        /// Set by the Load handler and reused by Save, so Save relies on Load having run first. It
        /// holds either the fetched row or a new, unsaved one.
        /// </summary>
        private WebServiceLoggingSettings _settings;
        private readonly CheckEdit chkLogSuccessfulActivity, chkLogFailureActivity, chkLogSecurityRestrictedActivity;
        private readonly CheckEdit chkLogSuccessfulRequest, chkLogFailureRequest, chkLogSecurityRestrictedRequest, chkAllowReRun;
        private readonly CheckEdit chkClearActivityLogs, chkClearSuccessActivityOnly, chkClearRequestLogs, chkClearSuccessRequestOnly;
        private readonly SpinEdit spnClearActivityDays, spnClearRequestDays;
        private readonly BarManager barManager1;

        public FormWebLogging(string processName)
        {
            _processName = processName;

            // Two columns with AutoScroll turned on, so the long list of options can be scrolled
            // when the form is smaller than its content.
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true };
            chkLogSuccessfulActivity = AddCheck(table, "Log successful activity");
            chkLogFailureActivity = AddCheck(table, "Log failed activity");
            chkLogSecurityRestrictedActivity = AddCheck(table, "Log security restricted activity");
            chkLogSuccessfulRequest = AddCheck(table, "Log successful requests");
            chkLogFailureRequest = AddCheck(table, "Log failed requests");
            chkLogSecurityRestrictedRequest = AddCheck(table, "Log security restricted requests");
            chkAllowReRun = AddCheck(table, "Allow requests to be re-run");
            chkClearActivityLogs = AddCheck(table, "Clear activity logs older than (days)");
            // The spin editor is added without a cell position, so the panel chooses its cell
            // instead of placing it in a row that AddCheck reserved.
            spnClearActivityDays = new SpinEdit();
            table.Controls.Add(spnClearActivityDays);
            chkClearSuccessActivityOnly = AddCheck(table, "Clear successful activity only");
            chkClearRequestLogs = AddCheck(table, "Clear request logs older than (days)");
            spnClearRequestDays = new SpinEdit();
            table.Controls.Add(spnClearRequestDays);
            chkClearSuccessRequestOnly = AddCheck(table, "Clear successful requests only");
            Controls.Add(table);

            barManager1 = new BarManager();
            var bar = new Bar(barManager1, "Tools");
            var buttonSave = new BarButtonItem(barManager1, "Save");
            var buttonClose = new BarButtonItem(barManager1, "Close");
            buttonSave.ItemClick += (s, e) => Save();
            buttonClose.ItemClick += (s, e) => Close();
            bar.AddItems(new BarItem[] { buttonSave, buttonClose });
            // The manager is attached to the form after the bar and its buttons exist, so the
            // toolbar shows on this form.
            barManager1.Form = this;

            ClientSize = new System.Drawing.Size(560, 340);
            Text = "Web Service Logging: " + processName;
            // Settings are read on Load rather than in the constructor, so the controls are filled
            // just before the form first shows.
            Load += FormWebLogging_Load;
        }

        /// <summary>
        /// Puts each check box in column 0 of a new row. RowCount is read and then incremented, so
        /// the first call uses row 0 and leaves RowCount at 1.
        /// </summary>
        private static CheckEdit AddCheck(TableLayoutPanel table, string caption)
        {
            var check = new CheckEdit { Text = caption, Width = 300 };
            table.Controls.Add(check, 0, table.RowCount++);
            return check;
        }

        private void FormWebLogging_Load(object sender, EventArgs e)
        {
            // When no row of this name is found, a new object carrying only the process name is
            // used. It is not stored until Save succeeds.
            _settings = EntityBase.Get<WebServiceLoggingSettings>(_processName) ?? new WebServiceLoggingSettings { ProcessName = _processName };
            chkLogSuccessfulActivity.Checked = _settings.LogSuccessfulActivity;
            chkLogFailureActivity.Checked = _settings.LogFailureActivity;
            chkLogSecurityRestrictedActivity.Checked = _settings.LogSecurityRestrictedActivity;
            chkLogSuccessfulRequest.Checked = _settings.LogSuccessfulRequest;
            chkLogFailureRequest.Checked = _settings.LogFailureRequest;
            chkLogSecurityRestrictedRequest.Checked = _settings.LogSecurityRestrictedRequest;
            chkAllowReRun.Checked = _settings.AllowReRun;
            chkClearActivityLogs.Checked = _settings.ClearActivityLogs;
            // The day counts are ints shown in decimal spin editors, so this conversion cannot
            // lose a value.
            spnClearActivityDays.Value = _settings.ClearActivityDays;
            chkClearSuccessActivityOnly.Checked = _settings.ClearSuccessActivityOnly;
            chkClearRequestLogs.Checked = _settings.ClearRequestLogs;
            spnClearRequestDays.Value = _settings.ClearRequestDays;
            chkClearSuccessRequestOnly.Checked = _settings.ClearSuccessRequestOnly;
        }

        private void Save()
        {
            _settings.LogSuccessfulActivity = chkLogSuccessfulActivity.Checked;
            _settings.LogFailureActivity = chkLogFailureActivity.Checked;
            _settings.LogSecurityRestrictedActivity = chkLogSecurityRestrictedActivity.Checked;
            _settings.LogSuccessfulRequest = chkLogSuccessfulRequest.Checked;
            _settings.LogFailureRequest = chkLogFailureRequest.Checked;
            _settings.LogSecurityRestrictedRequest = chkLogSecurityRestrictedRequest.Checked;
            _settings.AllowReRun = chkAllowReRun.Checked;
            _settings.ClearActivityLogs = chkClearActivityLogs.Checked;
            // The cast drops any fraction, so a spin value of 30.7 is stored as 30.
            _settings.ClearActivityDays = (int)spnClearActivityDays.Value;
            _settings.ClearSuccessActivityOnly = chkClearSuccessActivityOnly.Checked;
            _settings.ClearRequestLogs = chkClearRequestLogs.Checked;
            _settings.ClearRequestDays = (int)spnClearRequestDays.Value;
            _settings.ClearSuccessRequestOnly = chkClearSuccessRequestOnly.Checked;
            // Save reports success as a bool. On false the form stays open, and the edited values
            // remain both in the controls and in _settings, so the user can try again.
            if (_settings.Save())
            {
                Close();
            }
        }
    }
}
