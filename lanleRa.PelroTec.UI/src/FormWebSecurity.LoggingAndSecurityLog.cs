/*
 * Edits the web service security settings held in _security and sets _changed whenever a stored
 * value really changes. Each operation's combo box maps index 0 to Off and index 1 to Custom, and
 * shows its second editor button only for Custom. That button is tagged "Properties" and opens
 * FormWebLogging with the operation's key string, and the standard logging button opens it with
 * "Standard". The checkbox handlers enable or disable their dependent fields, and the text and
 * time handlers copy edited values back. Every handler writes to _security only when the control's
 * value differs from what it already holds, so events that repeat the stored value leave _changed
 * alone.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Common;

namespace lanleRa.PelroTec.UI
{
    public partial class FormWebSecurity : PelroTecXtraForm
    {
        /// <summary>
        /// Releases the designer's components container only when called with disposing true, that
        /// is from Dispose() rather than from a finalizer, and then lets the base form release its
        /// own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        private void cmbLogRunMapMssqlRealtime_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 means Off and index 1 means Custom. The second half of each test stops an
            // event that reports the type already held from setting _changed. Any other index,
            // such as -1 with nothing selected, leaves _security untouched.
            if (cmbLogRunMapMssqlRealtime.SelectedIndex == 0 && _security.LogRunMapMssqlRealtimeType != WebServiceLoggingType.Off)
            {
                _security.LogRunMapMssqlRealtimeType = WebServiceLoggingType.Off;
                _changed = true;

                // SetupStandardLoggingButton is called only after a real change of type, never for
                // a repeated selection.
                SetupStandardLoggingButton();
            }
            else if (cmbLogRunMapMssqlRealtime.SelectedIndex == 1 && _security.LogRunMapMssqlRealtimeType != WebServiceLoggingType.Custom)
            {
                _security.LogRunMapMssqlRealtimeType = WebServiceLoggingType.Custom;
                _changed = true;

                SetupStandardLoggingButton();
            }

            // Runs on every event, even when nothing changed, so the button always follows the
            // stored type: Buttons[1] is shown for Custom and hidden for Off or any other value.
            cmbLogRunMapMssqlRealtime.Properties.Buttons[1].Visible = (_security.LogRunMapMssqlRealtimeType == WebServiceLoggingType.Custom);
        }

        private void cmbLogGetMaps_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Uses the same mapping as the handler above: 0 sets Off, 1 sets Custom, and only a
            // real change marks the form as changed.
            if (cmbLogGetMaps.SelectedIndex == 0 && _security.LogGetMapsType != WebServiceLoggingType.Off)
            {
                _security.LogGetMapsType = WebServiceLoggingType.Off;
                _changed = true;

                SetupStandardLoggingButton();
            }
            else if (cmbLogGetMaps.SelectedIndex == 1 && _security.LogGetMapsType != WebServiceLoggingType.Custom)
            {
                _security.LogGetMapsType = WebServiceLoggingType.Custom;
                _changed = true;

                SetupStandardLoggingButton();
            }

            cmbLogGetMaps.Properties.Buttons[1].Visible = (_security.LogGetMapsType == WebServiceLoggingType.Custom);
        }

        private void cmbLogGetMapColumns_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Same pattern for the GetMapColumns type. Re-selecting the current entry changes
            // nothing.
            if (cmbLogGetMapColumns.SelectedIndex == 0 && _security.LogGetMapColumnsType != WebServiceLoggingType.Off)
            {
                _security.LogGetMapColumnsType = WebServiceLoggingType.Off;
                _changed = true;

                SetupStandardLoggingButton();
            }
            else if (cmbLogGetMapColumns.SelectedIndex == 1 && _security.LogGetMapColumnsType != WebServiceLoggingType.Custom)
            {
                _security.LogGetMapColumnsType = WebServiceLoggingType.Custom;
                _changed = true;

                SetupStandardLoggingButton();
            }

            cmbLogGetMapColumns.Properties.Buttons[1].Visible = (_security.LogGetMapColumnsType == WebServiceLoggingType.Custom);
        }

        private void cmbLogGetData_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Same pattern for the GetData type.
            if (cmbLogGetData.SelectedIndex == 0 && _security.LogGetDataType != WebServiceLoggingType.Off)
            {
                _security.LogGetDataType = WebServiceLoggingType.Off;
                _changed = true;

                SetupStandardLoggingButton();
            }
            else if (cmbLogGetData.SelectedIndex == 1 && _security.LogGetDataType != WebServiceLoggingType.Custom)
            {
                _security.LogGetDataType = WebServiceLoggingType.Custom;
                _changed = true;

                SetupStandardLoggingButton();
            }

            cmbLogGetData.Properties.Buttons[1].Visible = (_security.LogGetDataType == WebServiceLoggingType.Custom);
        }

        private void cmbLogSaveProcessErrors_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Same pattern for the SaveProcessErrors type. Its second button is then shown or
            // hidden below.
            if (cmbLogSaveProcessErrors.SelectedIndex == 0 && _security.LogSaveProcessErrorsType != WebServiceLoggingType.Off)
            {
                _security.LogSaveProcessErrorsType = WebServiceLoggingType.Off;
                _changed = true;

                SetupStandardLoggingButton();
            }
            else if (cmbLogSaveProcessErrors.SelectedIndex == 1 && _security.LogSaveProcessErrorsType != WebServiceLoggingType.Custom)
            {
                _security.LogSaveProcessErrorsType = WebServiceLoggingType.Custom;
                _changed = true;

                SetupStandardLoggingButton();
            }

            cmbLogSaveProcessErrors.Properties.Buttons[1].Visible = (_security.LogSaveProcessErrorsType == WebServiceLoggingType.Custom);
        }

        private void cmbLogRunMap_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Only a button whose Tag is the string "Properties" opens the dialog, and every other
            // button returns at once. The null test comes first because calling ToString on a null
            // Tag would throw.
            if (e.Button.Tag == null ||
                e.Button.Tag.ToString() != "Properties")
                return;

            // The key string selects which operation FormWebLogging edits. The using block
            // disposes the modal dialog once ShowDialog returns, and nothing here reads its result
            // or sets _changed.
            using (var frm = new FormWebLogging("RunMap"))
                frm.ShowDialog();
        }

        private void cmbLogRunMapDataTable_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Tag == null ||
                e.Button.Tag.ToString() != "Properties")
                return;

            using (var frm = new FormWebLogging("RunMapDataTable"))
                frm.ShowDialog();
        }

        private void cmbLogRunMapXml_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Tag == null ||
                e.Button.Tag.ToString() != "Properties")
                return;

            using (var frm = new FormWebLogging("RunMapXml"))
                frm.ShowDialog();
        }

        private void cmbLogRunMapInfoPath_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Tag == null ||
                e.Button.Tag.ToString() != "Properties")
                return;

            using (var frm = new FormWebLogging("RunMapInfoPath"))
                frm.ShowDialog();
        }

        private void cmbLogRunMapCrmRealtime_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Tag == null ||
                e.Button.Tag.ToString() != "Properties")
                return;

            // The key is passed exactly as written and does not follow the control name: here it
            // is "RunMapCrmRealTime", with a capital T.
            using (var frm = new FormWebLogging("RunMapCrmRealTime"))
                frm.ShowDialog();
        }

        private void cmbLogRunMapGpRealtime_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Tag == null ||
                e.Button.Tag.ToString() != "Properties")
                return;

            // The key here is "RunMapMsGpRealTime", which differs from the control name
            // cmbLogRunMapGpRealtime.
            using (var frm = new FormWebLogging("RunMapMsGpRealTime"))
                frm.ShowDialog();
        }

        private void cmbLogRunMapSfRealtime_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Tag == null ||
                e.Button.Tag.ToString() != "Properties")
                return;

            // The key here spells out "SalesForce" in full, "RunMapSalesForceRealTime", while the
            // control name uses "Sf".
            using (var frm = new FormWebLogging("RunMapSalesForceRealTime"))
                frm.ShowDialog();
        }

        private void cmbLogRunMapMssqlRealtime_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Tag == null ||
                e.Button.Tag.ToString() != "Properties")
                return;

            using (var frm = new FormWebLogging("RunMapMssqlRealTime"))
                frm.ShowDialog();
        }

        private void cmbLogGetMaps_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Tag == null ||
                e.Button.Tag.ToString() != "Properties")
                return;

            using (var frm = new FormWebLogging("GetMaps"))
                frm.ShowDialog();
        }

        private void cmbLogGetMapColumns_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Tag == null ||
                e.Button.Tag.ToString() != "Properties")
                return;

            using (var frm = new FormWebLogging("GetMapColumns"))
                frm.ShowDialog();
        }

        private void cmbLogGetData_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Tag == null ||
                e.Button.Tag.ToString() != "Properties")
                return;

            using (var frm = new FormWebLogging("GetData"))
                frm.ShowDialog();
        }

        private void cmbLogSaveProcessErrors_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Tag == null ||
                e.Button.Tag.ToString() != "Properties")
                return;

            using (var frm = new FormWebLogging("SaveProcessErrors"))
                frm.ShowDialog();
        }

        private void btnDefineStandardLogging_Click(object sender, EventArgs e)
        {
            // Opens the same dialog with the key "Standard" rather than an operation name. No Tag
            // test is needed because this is a plain click handler, not an editor button event.
            using (var frm = new FormWebLogging("Standard"))
                frm.ShowDialog();
        }

        private void chkAutoClearSecurityLogs_CheckedChanged(object sender, EventArgs e)
        {
            // The new Checked value is copied into _security, and the form marked as changed, only
            // when it differs from the stored flag.
            if (chkAutoClearSecurityLogs.Checked != _security.AutoClearSecurityLogs)
            {
                _changed = true;
                _security.AutoClearSecurityLogs = chkAutoClearSecurityLogs.Checked;
            }

            // The days box is enabled or disabled on every event, so it always follows the
            // checkbox even when nothing was stored.
            txtClearDays.Enabled = chkAutoClearSecurityLogs.Checked;
        }

        private void txtClearDays_EditValueChanged(object sender, EventArgs e)
        {
            // Compares text, not numbers. With 30 stored, typing "30" does nothing, while typing
            // "45" is parsed and stored.
            if (txtClearDays.Text != _security.ClearSecurityLogDays.ToString())
            {
                if (!String.IsNullOrEmpty(txtClearDays.Text))
                {
                    // Convert.ToInt32 throws on text that is not an integer or lies outside the
                    // Int32 range, for example "abc" or "9999999999". The catch then shows message
                    // 399 and puts the stored value back into the box.
                    try
                    {
                        // Any integer that parses is stored, including zero and negatives: "-5"
                        // stores -5.
                        _security.ClearSecurityLogDays = Convert.ToInt32(txtClearDays.Text);
                        _changed = true;
                    }
                    catch
                    {
                        MessageHelper.Show(399, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        // Writing the stored value back raises EditValueChanged again, but the
                        // text then equals the stored value, so that second call does nothing.
                        txtClearDays.Text = _security.ClearSecurityLogDays.ToString();
                    }
                }
                else
                {
                    // An emptied box stores 0 days instead of keeping the old number, and counts
                    // as a change.
                    _security.ClearSecurityLogDays = 0;
                    _changed = true;
                }
            }
        }

        private void chkEmailSecurity_CheckedChanged(object sender, EventArgs e)
        {
            // Same change test as the auto-clear checkbox, applied to the email flag.
            if (chkEmailSecurity.Checked != _security.EmailSecurityLogs)
            {
                _changed = true;
                _security.EmailSecurityLogs = chkEmailSecurity.Checked;
            }

            // All four email fields follow the checkbox on every event, whether or not the stored
            // flag changed.
            txtSecurityEmail.Enabled = chkEmailSecurity.Checked;
            timeSecurity.Enabled = chkEmailSecurity.Checked;
            txtEmailTo.Enabled = chkEmailSecurity.Checked;
            txtEmailSubject.Enabled = chkEmailSecurity.Checked;
        }

        private void txtSecurityEmail_EditValueChanged(object sender, EventArgs e)
        {
            // The text is copied into _security exactly as typed whenever it differs from the
            // stored address. An emptied box stores an empty string.
            if (txtSecurityEmail.Text != _security.SecurityFromEmailAddress)
            {
                _changed = true;
                _security.SecurityFromEmailAddress = txtSecurityEmail.Text;
            }
        }

        private void txtEmailTo_EditValueChanged(object sender, EventArgs e)
        {
            // Same copy-on-difference rule for the recipient text.
            if (txtEmailTo.Text != _security.SecurityToEmailAddress)
            {
                _changed = true;
                _security.SecurityToEmailAddress = txtEmailTo.Text;
            }
        }

        private void txtEmailSubject_EditValueChanged(object sender, EventArgs e)
        {
            // Same copy-on-difference rule for the subject text.
            if (txtEmailSubject.Text != _security.SecurityEmailSubject)
            {
                _changed = true;
                _security.SecurityEmailSubject = txtEmailSubject.Text;
            }
        }

        private void timeSecurity_EditValueChanged(object sender, EventArgs e)
        {
            // The time is stored only when it differs from SecurityLogEmailTime, so setting the
            // same value again leaves _changed unset.
            if (timeSecurity.Time != _security.SecurityLogEmailTime)
            {
                _changed = true;
                _security.SecurityLogEmailTime = timeSecurity.Time;
            }
        }
    }
}
