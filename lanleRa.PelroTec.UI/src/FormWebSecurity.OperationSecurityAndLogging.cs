/*
 * Keeps an in-memory settings object, _security, in step with the form's editors for each web
 * service operation. The editors cover who may call the operation, whether calls are logged, and
 * which logging type applies. Permission combos map index 0, 1 and 2 to Standard, Anonymous and
 * Other, and logging-type combos map 0 and 1 to Standard and Other. Each handler writes the
 * property only when it differs from the stored value, sets the shared _changed flag, and calls
 * SetupStandardButton or SetupStandardLoggingButton. Buttons[1] of each editor is visible only
 * while its property is Other, and a click on an editor button tagged "Properties" opens a modal
 * FormWebRequestSecurity keyed by a fixed operation string. Clearing a logging check box disables
 * its type combo and forces that combo back to index 0.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using lanleRa.PelroTec.Engine;


namespace lanleRa.PelroTec.UI {
    /// <summary>
    /// Screen to manage website security permission by web method
    /// </summary>
    public partial class FormWebSecurity : PelroTecXtraForm {
       
        #region MascCRM Realtime Web Service

        /// <summary>
        /// Change web method permission for mapCrmRealtime
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void cmbRunMapCrmRealtime_SelectedIndexChanged(object sender, EventArgs e) {
            // Index 0, 1 and 2 map to Standard, Anonymous and Other. Each branch also requires the
            // stored value to differ, so re-selecting the current choice leaves _changed untouched
            // and skips SetupStandardButton. The same holds when the index is set to a value that
            // is already stored. Any other index, such as -1 with nothing selected, matches no
            // branch and changes nothing.
            if ((cmbRunMapCrmRealtime.SelectedIndex == 0) && (_security.RunMapCrmRealtimeSecurity != WebServiceSecurityType.Standard)) {
                _security.RunMapCrmRealtimeSecurity = WebServiceSecurityType.Standard;
                // _changed is only ever set to true in these handlers and never cleared. After one
                // real change, the form stays marked modified even if the user later selects the
                // original value again.
                _changed                      = true;
                // SetupStandardButton is called only after an actual change, and only after the
                // property has been written, so it runs with the new value already stored.
                SetupStandardButton();
            } else if ((cmbRunMapCrmRealtime.SelectedIndex == 1) && (_security.RunMapCrmRealtimeSecurity != WebServiceSecurityType.Anonymous)) {
                _security.RunMapCrmRealtimeSecurity = WebServiceSecurityType.Anonymous;
                _changed                      = true;
                SetupStandardButton();
            } else if ((cmbRunMapCrmRealtime.SelectedIndex == 2) && (_security.RunMapCrmRealtimeSecurity != WebServiceSecurityType.Other)) {
                // Other is the only choice that comes with a detail dialog. The statement after
                // this chain shows Buttons[1] exactly when the stored value, not the index, is
                // Other, so visibility is recomputed even when no branch ran.
                _security.RunMapCrmRealtimeSecurity = WebServiceSecurityType.Other;
                _changed                      = true;
                SetupStandardButton();
            }

            //manage properties button visibility
            ((RepositoryItemButtonEdit)cmbRunMapCrmRealtime.Properties).Buttons[1].Visible = _security.RunMapCrmRealtimeSecurity == WebServiceSecurityType.Other;
        }

        #endregion

        #region MascGP Realtime Web Service

        /// <summary>
        /// Change web method permission for mapGpRealtime
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void cmbRunMapGpRealtime_SelectedIndexChanged(object sender, EventArgs e) {
            // Same mapping as the CRM handler, applied to RunMapGpRealtimeSecurity. For example,
            // going from Standard to index 2 takes the third branch: it stores Other, sets
            // _changed and calls SetupStandardButton, and the following statement shows
            // Buttons[1]. Choosing index 2 again takes no branch, but Buttons[1] stays visible
            // because it is recomputed from the stored Other.
            if ((cmbRunMapGpRealtime.SelectedIndex == 0) && (_security.RunMapGpRealtimeSecurity != WebServiceSecurityType.Standard)) {
                _security.RunMapGpRealtimeSecurity = WebServiceSecurityType.Standard;
                _changed                     = true;
                SetupStandardButton();
            } else if ((cmbRunMapGpRealtime.SelectedIndex == 1) && (_security.RunMapGpRealtimeSecurity != WebServiceSecurityType.Anonymous)) {
                // Anonymous is written only when the stored value differs, so a second selection
                // of index 1 neither sets _changed nor calls SetupStandardButton again.
                _security.RunMapGpRealtimeSecurity = WebServiceSecurityType.Anonymous;
                _changed                     = true;
                SetupStandardButton();
            } else if ((cmbRunMapGpRealtime.SelectedIndex == 2) && (_security.RunMapGpRealtimeSecurity != WebServiceSecurityType.Other)) {
                _security.RunMapGpRealtimeSecurity = WebServiceSecurityType.Other;
                _changed                     = true;
                SetupStandardButton();
            }

            //manage properties button visibility
            ((RepositoryItemButtonEdit)cmbRunMapGpRealtime.Properties).Buttons[1].Visible = _security.RunMapGpRealtimeSecurity == WebServiceSecurityType.Other;
        }
        #endregion

        #region SalesForce Realtime Web Service

        /// <summary>
        /// Change web method permission for mapSfRealtime
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void cmbRunMapSfRealtime_SelectedIndexChanged(object sender, EventArgs e) {
            // The combo is cmbRunMapSfRealtime and the property is RunMapSfRealtimeSecurity, while
            // its dialog handler passes the key "RunMapSalesForceRealTime". The three names
            // differ, so a rename has to touch each one on its own.
            if ((cmbRunMapSfRealtime.SelectedIndex == 0) && (_security.RunMapSfRealtimeSecurity != WebServiceSecurityType.Standard)) {
                _security.RunMapSfRealtimeSecurity = WebServiceSecurityType.Standard;
                _changed                     = true;
                SetupStandardButton();
            } else if ((cmbRunMapSfRealtime.SelectedIndex == 1) && (_security.RunMapSfRealtimeSecurity != WebServiceSecurityType.Anonymous)) {
                _security.RunMapSfRealtimeSecurity = WebServiceSecurityType.Anonymous;
                _changed                     = true;
                SetupStandardButton();
            } else if ((cmbRunMapSfRealtime.SelectedIndex == 2) && (_security.RunMapSfRealtimeSecurity != WebServiceSecurityType.Other)) {
                // Storing Other here, before the visibility statement at the end of the method, is
                // what lets Buttons[1] appear in the same event.
                _security.RunMapSfRealtimeSecurity = WebServiceSecurityType.Other;
                _changed                     = true;
                SetupStandardButton();
            }

            //manage properties button visibility
            ((RepositoryItemButtonEdit)cmbRunMapSfRealtime.Properties).Buttons[1].Visible = _security.RunMapSfRealtimeSecurity == WebServiceSecurityType.Other;

        }
        #endregion

        #region MSSQL Realtime Web Service

        /// <summary>
        /// Change web method permission for MapMssqlRealtime
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void cmbRunMapMssqlRealtime_SelectedIndexChanged(object sender, EventArgs e) {
            // The index comparison has no parentheses here, unlike the neighbouring handlers.
            // Because == binds tighter than &&, the test means the same: the index must match and
            // the stored value must differ.
            if (cmbRunMapMssqlRealtime.SelectedIndex == 0 && (_security.RunMapMssqlRealtimeSecurity != WebServiceSecurityType.Standard)) {
                _security.RunMapMssqlRealtimeSecurity = WebServiceSecurityType.Standard;
                _changed                              = true;
                SetupStandardButton();
            } else if (cmbRunMapMssqlRealtime.SelectedIndex == 1 && (_security.RunMapMssqlRealtimeSecurity != WebServiceSecurityType.Anonymous)) {
                _security.RunMapMssqlRealtimeSecurity = WebServiceSecurityType.Anonymous;
                _changed                              = true;
                SetupStandardButton();
            } else if (cmbRunMapMssqlRealtime.SelectedIndex == 2 && (_security.RunMapMssqlRealtimeSecurity != WebServiceSecurityType.Other)) {
                // The Mssql handler follows the same three-way mapping, so index 2 is the only
                // path that leads to Buttons[1] being shown for cmbRunMapMssqlRealtime.
                _security.RunMapMssqlRealtimeSecurity = WebServiceSecurityType.Other;
                _changed                              = true;
                SetupStandardButton();
            }

            //manage properties button visibility
            ((RepositoryItemButtonEdit)cmbRunMapMssqlRealtime.Properties).Buttons[1].Visible = _security.RunMapMssqlRealtimeSecurity == WebServiceSecurityType.Other;
        }
        #endregion

        #region GetMaps Web Service

        /// <summary>
        /// Change web method permission for getMaps
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void cmbGetMaps_SelectedIndexChanged(object sender, EventArgs e) {
            // Worked case: with GetMapsSecurity stored as Anonymous, picking index 0 makes this
            // test true. It stores Standard, sets _changed and calls SetupStandardButton, and
            // Buttons[1] is then hidden because the stored value is not Other.
            if ((cmbGetMaps.SelectedIndex == 0) && (_security.GetMapsSecurity != WebServiceSecurityType.Standard)) {
                _security.GetMapsSecurity = WebServiceSecurityType.Standard;
                _changed                  = true;
                SetupStandardButton();
            } else if ((cmbGetMaps.SelectedIndex == 1) && (_security.GetMapsSecurity != WebServiceSecurityType.Anonymous)) {
                _security.GetMapsSecurity = WebServiceSecurityType.Anonymous;
                _changed                  = true;
                SetupStandardButton();
            } else if ((cmbGetMaps.SelectedIndex == 2) && (_security.GetMapsSecurity != WebServiceSecurityType.Other)) {
                // The order is property first, then flag, then SetupStandardButton, which matches
                // every other branch in these handlers.
                _security.GetMapsSecurity = WebServiceSecurityType.Other;
                _changed                  = true;
                SetupStandardButton();
            }

            //manage properties button visibility
            ((RepositoryItemButtonEdit)cmbGetMaps.Properties).Buttons[1].Visible = _security.GetMapsSecurity == WebServiceSecurityType.Other;
        }
        #endregion

        #region GetMapColumns Web Service

        /// <summary>
        /// Change web method permission for getMapColumns
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void cmbGetMapColumns_SelectedIndexChanged(object sender, EventArgs e) {
            // The mapping is the same for GetMapColumnsSecurity. An index outside 0 to 2 leaves
            // the property as it was, and the trailing visibility statement still follows the
            // stored value.
            if ((cmbGetMapColumns.SelectedIndex == 0) && (_security.GetMapColumnsSecurity != WebServiceSecurityType.Standard)) {
                _security.GetMapColumnsSecurity = WebServiceSecurityType.Standard;
                _changed                        = true;
                SetupStandardButton();
            } else if ((cmbGetMapColumns.SelectedIndex == 1) && (_security.GetMapColumnsSecurity != WebServiceSecurityType.Anonymous)) {
                _security.GetMapColumnsSecurity = WebServiceSecurityType.Anonymous;
                _changed                        = true;
                SetupStandardButton();
            } else if ((cmbGetMapColumns.SelectedIndex == 2) && (_security.GetMapColumnsSecurity != WebServiceSecurityType.Other)) {
                // Only a transition into Other reaches this assignment. Leaving Other through
                // index 0 or 1 goes through the earlier branches, and those hide Buttons[1]
                // through the trailing statement.
                _security.GetMapColumnsSecurity = WebServiceSecurityType.Other;
                _changed                        = true;
                SetupStandardButton();
            }
            
            //manage properties button visibility
            ((RepositoryItemButtonEdit)cmbGetMapColumns.Properties).Buttons[1].Visible = _security.GetMapColumnsSecurity == WebServiceSecurityType.Other;
        }

        #endregion

        #region GetData Web Service

        /// <summary>
        /// Change web method permission for getData
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void cmbGetData_SelectedIndexChanged(object sender, EventArgs e) {
            // Same rule for GetDataSecurity: each index is tied to one value and writes it only on
            // an actual change, so repeated selection events are harmless to _changed.
            if ((cmbGetData.SelectedIndex == 0) && (_security.GetDataSecurity != WebServiceSecurityType.Standard))
            {
                _security.GetDataSecurity = WebServiceSecurityType.Standard;
                _changed = true;
                SetupStandardButton();
            }
            else if ((cmbGetData.SelectedIndex == 1) && (_security.GetDataSecurity != WebServiceSecurityType.Anonymous))
            {
                _security.GetDataSecurity = WebServiceSecurityType.Anonymous;
                _changed = true;
                SetupStandardButton();

            }
            else if ((cmbGetData.SelectedIndex == 2) && (_security.GetDataSecurity != WebServiceSecurityType.Other))
            {
                // After Other is stored here, the user can open the GetData detail dialog through
                // Buttons[1], which cmbGetData_ButtonClick handles with the key "GetData".
                _security.GetDataSecurity = WebServiceSecurityType.Other;
                _changed = true;
                SetupStandardButton();
            }

            //manage properties button visibility
            ((RepositoryItemButtonEdit)cmbGetData.Properties).Buttons[1].Visible = _security.GetDataSecurity == WebServiceSecurityType.Other;
        }
        #endregion

        #region SaveProcessErrors Web Service

        /// <summary>
        /// Change web method permission baased on selection
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event Arguments</param>
        private void cmbSaveErrors_SelectedIndexChanged(object sender, EventArgs e) {
            // The combo is named cmbSaveErrors but writes SaveProcessErrorsSecurity, and its
            // dialog key is "SaveProcessErrors", so search by property name rather than by control
            // name.
            if ((cmbSaveErrors.SelectedIndex == 0) && (_security.SaveProcessErrorsSecurity != WebServiceSecurityType.Standard)) {
                _security.SaveProcessErrorsSecurity = WebServiceSecurityType.Standard;
                _changed                            = true;
                SetupStandardButton();
            } else if ((cmbSaveErrors.SelectedIndex == 1) && (_security.SaveProcessErrorsSecurity != WebServiceSecurityType.Anonymous)) {
                _security.SaveProcessErrorsSecurity = WebServiceSecurityType.Anonymous;
                _changed                            = true;
                SetupStandardButton();
            } else if ((cmbSaveErrors.SelectedIndex == 2) && (_security.SaveProcessErrorsSecurity != WebServiceSecurityType.Other)) {
                // The third option stores Other, the only value that makes the trailing statement
                // show Buttons[1] on cmbSaveErrors.
                _security.SaveProcessErrorsSecurity = WebServiceSecurityType.Other;
                _changed                            = true;
                SetupStandardButton();
            }

            //manage properties button visibility
            ((RepositoryItemButtonEdit)cmbSaveErrors.Properties).Buttons[1].Visible = _security.SaveProcessErrorsSecurity == WebServiceSecurityType.Other;
        }
        #endregion

        #region RunMap Service

        /// <summary>
        /// Open FormWebRequestSecurity defined with MapRun web method
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void cmbRunMap_ButtonClick(object sender, ButtonPressedEventArgs e) {
            // Only an editor button whose Tag reads "Properties" opens the dialog. A button with a
            // null Tag, or with any other tag, returns at once. The null test comes first so that
            // ToString is never called on a null Tag.
            if ((e.Button.Tag == null) || (e.Button.Tag.ToString() != "Properties")) {
                return;
            }

            // The dialog is modal and keyed by "RunMap", and the using block disposes it once
            // ShowDialog returns. The dialog result is not read and _changed is not touched here.
            using (var frmWebRequestSecurity = new FormWebRequestSecurity("RunMap")) {
                frmWebRequestSecurity.ShowDialog();
            }
        }
        #endregion

        #region RunMapDataTable Web Service

        /// <summary>
        /// Open FormWebRequestSecurity defined with RunMapDataTable web method
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void cmbRunMapDataTable_ButtonClick(object sender, ButtonPressedEventArgs e) {
            // Same Tag filter as the other editor-button handlers, so other buttons on
            // cmbRunMapDataTable do nothing.
            if ((e.Button.Tag == null) || (e.Button.Tag.ToString() != "Properties")) {
                return;
            }

            // The key "RunMapDataTable" is passed as a literal, so it must be kept character for
            // character if the operation is renamed.
            using (var frmWebRequestSecurity = new FormWebRequestSecurity("RunMapDataTable")) {
                frmWebRequestSecurity.ShowDialog();
            }
        }
        #endregion

        #region RunMapXml Web Service

        /// <summary>
        /// Open FormWebRequestSecurity with RunMapXml web method
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void cmbRunMapXml_ButtonClick(object sender, ButtonPressedEventArgs e) {
            // The early return keeps a click on any button without the "Properties" tag from
            // opening a dialog.
            if ((e.Button.Tag == null) || (e.Button.Tag.ToString() != "Properties")) {
                return;
            }

            // Opens the detail dialog for "RunMapXml". Execution waits here until the user closes
            // it, and the form is then disposed.
            using (var frmWebRequestSecurity = new FormWebRequestSecurity("RunMapXml")) {
                frmWebRequestSecurity.ShowDialog();
            }
        }
        #endregion

        #region RunMapInfoPath Web Service

        /// <summary>
        /// Open FormWebRequestSecurity defined with RunMapInfoPath web method
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void cmbRunMapInfoPath_ButtonClick(object sender, ButtonPressedEventArgs e) {
            // Tag filter as in the other editor-button handlers.
            if ((e.Button.Tag == null) || (e.Button.Tag.ToString() != "Properties")) {
                return;
            }

            // The key is "RunMapInfoPath". Nothing on this form is updated after the dialog
            // closes.
            using (var frmWebRequestSecurity = new FormWebRequestSecurity("RunMapInfoPath")) {
                frmWebRequestSecurity.ShowDialog();
            }
        }
        #endregion

        #region RunMapCrmRealtime Web Service

        /// <summary>
        /// Open FormWebRequestSecurity defined with MapCrmRealtime web method
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void cmbRunMapCrmRealtime_ButtonClick(object sender, ButtonPressedEventArgs e) {
            // This handler belongs to the same editor as
            // cmbRunMapCrmRealtime_SelectedIndexChanged, whose trailing statement shows Buttons[1]
            // only while the stored value is Other.
            if ((e.Button.Tag == null) || (e.Button.Tag.ToString() != "Properties")) {
                return;
            }

            // The key reads "RunMapCrmRealTime" with an upper-case T, while the security property
            // is RunMapCrmRealtimeSecurity. The string is passed exactly as written.
            using (var frmWebRequestSecurity = new FormWebRequestSecurity("RunMapCrmRealTime")) {
                frmWebRequestSecurity.ShowDialog();
            }
        }
        #endregion

        #region RunMapMsGpRealtime Web Service

        /// <summary>
        /// Open FormWebRequestSecurity dedfined with MapGpRealtime web method
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void cmbRunMapGpRealtime_ButtonClick(object sender, ButtonPressedEventArgs e) {
            // Tag filter as in the other editor-button handlers.
            if ((e.Button.Tag == null) || (e.Button.Tag.ToString() != "Properties")) {
                return;
            }

            // The key "RunMapMsGpRealTime" includes "Ms" and an upper-case T, which neither the
            // combo name nor RunMapGpRealtimeSecurity contains.
            using (var frmWebRequestSecurity = new FormWebRequestSecurity("RunMapMsGpRealTime")) {
                frmWebRequestSecurity.ShowDialog();
            }
        }
        #endregion

        #region RunMapSalesForceRealtime Web Service

        /// <summary>
        /// Open FormWebRequestSecurity defined with RunMapSalesForceRealtime web method
        /// </summary>
        /// <param name="sender">Eveny sender</param>
        /// <param name="e">Event arguments</param>
        private void cmbRunMapSfRealtime_ButtonClick(object sender, ButtonPressedEventArgs e) {
            // Tag filter as in the other editor-button handlers.
            if ((e.Button.Tag == null) || (e.Button.Tag.ToString() != "Properties")) {
                return;
            }

            // The key spells out "SalesForce" and "RealTime", while the combo and property use the
            // short form Sf and Realtime.
            using (var frmWebRequestSecurity = new FormWebRequestSecurity("RunMapSalesForceRealTime")) {
                frmWebRequestSecurity.ShowDialog();
            }
        }
        #endregion

        #region RunMapMssqlRealtime Web Service

        /// <summary>
        /// Open FormWebRequestSecurity defined with RunMapMssqlRealtime web method
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void cmbRunMapMssqlRealtime_ButtonClick(object sender, ButtonPressedEventArgs e) {
            // Tag filter as in the other editor-button handlers.
            if ((e.Button.Tag == null) || (e.Button.Tag.ToString() != "Properties")) {
                return;
            }

            // The key is "RunMapMssqlRealTime", again with an upper-case T unlike
            // RunMapMssqlRealtimeSecurity.
            using (var frmWebRequestSecurity = new FormWebRequestSecurity("RunMapMssqlRealTime")) {
                frmWebRequestSecurity.ShowDialog();
            }
        }
        #endregion

        #region GetMaps Web Service

        /// <summary>
        /// Open FormWebRequestSecurity defined with GetMaps web method
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void cmbGetMaps_ButtonClick(object sender, ButtonPressedEventArgs e) {
            // Tag filter as in the other editor-button handlers.
            if ((e.Button.Tag == null) || (e.Button.Tag.ToString() != "Properties")) {
                return;
            }

            // The key "GetMaps" matches the property prefix of GetMapsSecurity exactly.
            using (var frmWebRequestSecurity = new FormWebRequestSecurity("GetMaps")) {
                frmWebRequestSecurity.ShowDialog();
            }
        }
        #endregion

        #region GetMapColumns Web Service

        /// <summary>
        /// Open FormWebRequestSecurity defined with GetMapColumns web method
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void cmbGetMapColumns_ButtonClick(object sender, ButtonPressedEventArgs e) {
            // Tag filter as in the other editor-button handlers.
            if ((e.Button.Tag == null) || (e.Button.Tag.ToString() != "Properties")) {
                return;
            }

            // Opens the "GetMapColumns" dialog modally and disposes it on return.
            using (var frmWebRequestSecurity = new FormWebRequestSecurity("GetMapColumns")) {
                frmWebRequestSecurity.ShowDialog();
            }
        }
        #endregion

        #region GetData Web Service

        /// <summary>
        /// Open FormWebRequestSecurity defined with GetData web methid
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void cmbGetData_ButtonClick(object sender, ButtonPressedEventArgs e) {
            // Tag filter as in the other editor-button handlers.
            if ((e.Button.Tag == null) || (e.Button.Tag.ToString() != "Properties")) {
                return;
            }

            // The key is "GetData". This handler leaves GetDataSecurity and _changed as they are.
            using (var frmWebRequestSecurity = new FormWebRequestSecurity("GetData")) {
                frmWebRequestSecurity.ShowDialog();
            }
        }
        #endregion

        #region SaceErrors Web Service

        /// <summary>
        /// Open FormWebRequestSecurity defined with SaveProcessErrors web method
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void cmbSaveErrors_ButtonClick(object sender, ButtonPressedEventArgs e) {
            // Tag filter as in the other editor-button handlers.
            if ((e.Button.Tag == null) || (e.Button.Tag.ToString() != "Properties")) {
                return;
            }

            // The key "SaveProcessErrors" follows the property name, not the control name
            // cmbSaveErrors.
            using (var frmWebRequestSecurity = new FormWebRequestSecurity("SaveProcessErrors")) {
                frmWebRequestSecurity.ShowDialog();
            }
        }
        #endregion

        #region Standard

        /// <summary>
        /// Open FormWebRequestSecurity defined with Standard web method
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void btnDefineStandard_Click(object sender, EventArgs e) {
            // Opens the same dialog with the key "Standard". There is no Tag check because this
            // handler serves a plain button Click rather than an editor button.
            using (var frmWebRequestSecurity = new FormWebRequestSecurity("Standard")) {
                frmWebRequestSecurity.ShowDialog();
            }
        }
        #endregion

        #region Logging

        #region RunMap Service

        /// <summary>
        /// Set LogRunMap boolean value
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event Arguments</param>
        private void chkLogRunMap_CheckedChanged(object sender, EventArgs e) {
            // LogRunMap is written only when the check box disagrees with it, so a Checked value
            // that already matches the stored flag marks nothing as changed.
            if (_security.LogRunMap != chkLogRunMap.Checked) {
                _changed          = true;
                _security.LogRunMap = chkLogRunMap.Checked;
            }

            // Logging type can be chosen only while logging is on. The combo is disabled when the
            // box is cleared, but it still has its index set on the next line.
            cmbLogRunMap.Enabled = chkLogRunMap.Checked;
            // When the box is checked, the index is assigned to itself and stays the same. When it
            // is cleared, the index is forced to 0. For example, with the box checked and index 1,
            // clearing it disables the combo and moves it to 0. Where
            // cmbLogRunMap_SelectedIndexChanged is attached to that combo, the index change runs
            // it, and it stores Standard in LogRunMapType and sets _changed.
            cmbLogRunMap.SelectedIndex = chkLogRunMap.Checked ? cmbLogRunMap.SelectedIndex : 0;

            // SetupStandardLoggingButton runs on every call, even when nothing changed, whereas
            // the type handlers call it only after a change.
            SetupStandardLoggingButton();
        }
        #endregion

        #region RunMapDataTable Web Service

        /// <summary>
        /// Set LogRunMapDataTable boolean
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void chkLogRunMapDataTable_CheckedChanged(object sender, EventArgs e) {
            // Same check-box rule for LogRunMapDataTable: the write and the _changed flag happen
            // only on a real difference.
            if (_security.LogRunMapDataTable != chkLogRunMapDataTable.Checked) {
                _changed                       = true;
                _security.LogRunMapDataTable = chkLogRunMapDataTable.Checked;
            }

            cmbLogRunMapDataTable.Enabled = chkLogRunMapDataTable.Checked;
            // Clearing the box resets the type combo to 0. For instance, index 1 becomes 0, and
            // the combo's SelectedIndexChanged then runs the type handler, where attached, to
            // restore Standard.
            cmbLogRunMapDataTable.SelectedIndex = chkLogRunMapDataTable.Checked ? cmbLogRunMapDataTable.SelectedIndex : 0;
            // Called unconditionally, after both the Enabled and SelectedIndex updates, so it runs
            // with the combo already in its final state.
            SetupStandardLoggingButton();
        }
        #endregion

        #region RunMapXml Web Service

        /// <summary>
        /// Set LofRunMapXml boolean
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void chkLogRunMapXml_CheckedChanged(object sender, EventArgs e) {
            // Same rule for LogRunMapXml: a matching Checked value leaves _changed as it was.
            if (_security.LogRunMapXml != chkLogRunMapXml.Checked) {
                _changed                    = true;
                _security.LogRunMapXml = chkLogRunMapXml.Checked;
            }

            cmbLogRunMapXml.Enabled = chkLogRunMapXml.Checked;
            // A checked box keeps whatever type was chosen, and a cleared one puts cmbLogRunMapXml
            // back at 0, the Standard position.
            cmbLogRunMapXml.SelectedIndex = chkLogRunMapXml.Checked ? cmbLogRunMapXml.SelectedIndex : 0;
            SetupStandardLoggingButton();
        }
        #endregion

        #region RunMapInfoPath Web Service

        /// <summary>
        /// Set LogRunMapInfoPath boolean
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void chkLogRunMapInfoPath_CheckedChanged(object sender, EventArgs e) {
            // Same rule for LogRunMapInfoPath: the stored flag follows the check box only on an
            // actual difference.
            if (_security.LogRunMapInfoPath != chkLogRunMapInfoPath.Checked) {
                _changed                        = true;
                _security.LogRunMapInfoPath = chkLogRunMapInfoPath.Checked;
            }

            cmbLogRunMapInfoPath.Enabled = chkLogRunMapInfoPath.Checked;
            // Forcing index 0 on a cleared box means that re-checking it later starts from the
            // Standard position rather than from the previous choice.
            cmbLogRunMapInfoPath.SelectedIndex = chkLogRunMapInfoPath.Checked ? cmbLogRunMapInfoPath.SelectedIndex : 0;
            SetupStandardLoggingButton();
        }
        #endregion

        #region MapCrmRealtime Web Service

        /// <summary>
        /// Set LofRunMapCrmRealtime boolean
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void chkLogRunMapCrmRealtime_CheckedChanged(object sender, EventArgs e) {
            // Same rule for LogRunMapCrmRealtime: the write and _changed happen only on a real
            // difference.
            if (_security.LogRunMapCrmRealtime != chkLogRunMapCrmRealtime.Checked) {
                _changed                            = true;
                _security.LogRunMapCrmRealtime = chkLogRunMapCrmRealtime.Checked;
            }

            cmbLogRunMapCrmRealtime.Enabled = chkLogRunMapCrmRealtime.Checked;
            // Pairs with cmbLogRunMapCrmRealtime_SelectedIndexChanged, which maps index 0 to
            // Standard. Resetting to 0 therefore leads back to the Standard logging type wherever
            // that handler is attached.
            cmbLogRunMapCrmRealtime.SelectedIndex = chkLogRunMapCrmRealtime.Checked ? cmbLogRunMapCrmRealtime.SelectedIndex : 0;


            // Runs even when neither the flag nor the index changed.
            SetupStandardLoggingButton();
        }
        #endregion

        #region MapGpRealtime Web Service

        /// <summary>
        /// Set LogRunMapGpRealTime boolean
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event argument</param>
        private void chkLogRunMapGpRealtime_CheckedChanged(object sender, EventArgs e) {

            // Same rule for LogRunMapGpRealtime: a Checked value that already matches the stored
            // flag leaves _changed untouched.
            if (_security.LogRunMapGpRealtime != chkLogRunMapGpRealtime.Checked) {
                _changed                          = true;
                _security.LogRunMapGpRealtime = chkLogRunMapGpRealtime.Checked;
            }

            cmbLogRunMapGpRealtime.Enabled = chkLogRunMapGpRealtime.Checked;
            // A cleared box sends cmbLogRunMapGpRealtime to 0, and a checked box keeps its current
            // index.
            cmbLogRunMapGpRealtime.SelectedIndex = chkLogRunMapGpRealtime.Checked ? cmbLogRunMapGpRealtime.SelectedIndex : 0;


            SetupStandardLoggingButton();
        }
        #endregion

        #region MapSfRealtime Web Service

        /// <summary>
        /// Set LogMapSfRealTime boolean
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void chkLogRunMapSFRealtime_CheckedChanged(object sender, EventArgs e) {
            // The check box is chkLogRunMapSFRealtime with upper-case SF, but it drives
            // cmbLogRunMapSfRealtime and LogRunMapSfRealtime. Keep this pairing intact when
            // renaming.
            if (_security.LogRunMapSfRealtime != chkLogRunMapSFRealtime.Checked) {
                _changed                          = true;
                _security.LogRunMapSfRealtime = chkLogRunMapSFRealtime.Checked;
            }

            cmbLogRunMapSfRealtime.Enabled = chkLogRunMapSFRealtime.Checked;
            // Unchecking resets cmbLogRunMapSfRealtime to index 0, which its type handler maps to
            // Standard.
            cmbLogRunMapSfRealtime.SelectedIndex = chkLogRunMapSFRealtime.Checked ? cmbLogRunMapSfRealtime.SelectedIndex : 0;
            SetupStandardLoggingButton();
        }
        #endregion

        #region MapMssqlRealtime Web Service

        /// <summary>
        /// SetlogRunMapMssqlRealtime boolean
        /// </summary>
        /// <param name="sender">Evem sender</param>
        /// <param name="e">Event arguments</param>
        private void chkLogRunMapMssqlRealtime_CheckedChanged(object sender, EventArgs e) {
            // Same rule for LogRunMapMssqlRealtime: the flag is written only when it disagrees
            // with the check box.
            if (_security.LogRunMapMssqlRealtime != chkLogRunMapMssqlRealtime.Checked) {
                _changed                          = true;
                _security.LogRunMapMssqlRealtime = chkLogRunMapMssqlRealtime.Checked;
            }

            cmbLogRunMapMssqlRealtime.Enabled = chkLogRunMapMssqlRealtime.Checked;
            // The index is forced to 0 only when the box is cleared. No type handler for
            // cmbLogRunMapMssqlRealtime appears among these methods.
            cmbLogRunMapMssqlRealtime.SelectedIndex = chkLogRunMapMssqlRealtime.Checked ? cmbLogRunMapMssqlRealtime.SelectedIndex : 0;
            SetupStandardLoggingButton();
        }
        #endregion

        #region GetMaps Web Service

        /// <summary>
        /// Set  LogGeMaps boolean
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event argument</param>
        private void chkLogGetMaps_CheckedChanged(object sender, EventArgs e) {
            // Same rule for LogGetMaps: the stored flag and _changed are updated only on a real
            // difference.
            if (_security.LogGetMaps != chkLogGetMaps.Checked) {
                _changed                  = true;
                _security.LogGetMaps = chkLogGetMaps.Checked;
            }

            cmbLogGetMaps.Enabled = chkLogGetMaps.Checked;
            // The combo is disabled and put back at 0 when logging is turned off, and left as
            // chosen when it is on.
            cmbLogGetMaps.SelectedIndex = chkLogGetMaps.Checked ? cmbLogGetMaps.SelectedIndex : 0;
            SetupStandardLoggingButton();
        }
        #endregion

        #region GetMapColumns Web Service

        /// <summary>
        /// Set LogGetMapColumns boolean
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void chkLogGetMapColumns_CheckedChanged(object sender, EventArgs e) {
            // Same rule for LogGetMapColumns: the flag is written only on a real difference.
            if (_security.LogGetMapColumns != chkLogGetMapColumns.Checked) {
                _changed                        = true;
                _security.LogGetMapColumns = chkLogGetMapColumns.Checked;
            }

            cmbLogGetMapColumns.Enabled = chkLogGetMapColumns.Checked;
            // Index 0 is the reset position for a cleared box, matching the other logging combos.
            cmbLogGetMapColumns.SelectedIndex = chkLogGetMapColumns.Checked ? cmbLogGetMapColumns.SelectedIndex : 0;
            SetupStandardLoggingButton();
        }
        #endregion

        #region GetData Web Service

        /// <summary>
        /// Set LogGetData boolean
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event argument</param>
        private void chkLogGetData_CheckedChanged(object sender, EventArgs e) {
            // Same rule for LogGetData: a value that already matches the check box is not written
            // again.
            if (_security.LogGetData != chkLogGetData.Checked) {
                _changed                = true;
                _security.LogGetData = chkLogGetData.Checked;
            }

            cmbLogGetData.Enabled = chkLogGetData.Checked;
            // The index is assigned to itself when the box is checked and forced to 0 when it is
            // cleared.
            cmbLogGetData.SelectedIndex = chkLogGetData.Checked ? cmbLogGetData.SelectedIndex : 0;

            SetupStandardLoggingButton();
        }
        #endregion

        #region SaveProcessErrors Web Service

        /// <summary>
        /// Set LogSaveProcessErrors boolean value
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event argument</param>
        private void chkLogSaveProcessErrors_CheckedChanged(object sender, EventArgs e) {
            // Same rule for LogSaveProcessErrors: _changed is set only when the flag actually
            // changes.
            if (_security.LogSaveProcessErrors != chkLogSaveProcessErrors.Checked) {
                _changed                         = true;
                _security.LogSaveProcessErrors = chkLogSaveProcessErrors.Checked;
            }

            cmbLogSaveProcessErrors.Enabled = chkLogSaveProcessErrors.Checked;
            // Clearing the box disables cmbLogSaveProcessErrors and moves it to index 0.
            cmbLogSaveProcessErrors.SelectedIndex = chkLogSaveProcessErrors.Checked ? cmbLogSaveProcessErrors.SelectedIndex : 0;

            // As in every check-box handler, SetupStandardLoggingButton runs after the combo has
            // been updated.
            SetupStandardLoggingButton();
        }
        #endregion

        #region Change logging types

        #region Reaquest

        /// <summary>
        /// Sets LogRunMapType from cmbLogRunMap: index 0 stores Standard and index 1 stores Other,
        /// each only when it differs from the stored value. Each write marks _changed and calls
        /// SetupStandardLoggingButton, and any other index changes nothing. Buttons[1] is then
        /// shown exactly when the stored type is Other, recomputed even when no branch ran.
        /// </summary>
        private void cmbLogRunMap_SelectedIndexChanged(object sender, EventArgs e) {
            if ((cmbLogRunMap.SelectedIndex == 0) && (_security.LogRunMapType != WebServiceLoggingType.Standard)) {
                _security.LogRunMapType = WebServiceLoggingType.Standard;
                _changed          = true;
                SetupStandardLoggingButton();
            } else if (cmbLogRunMap.SelectedIndex == 1 && (_security.LogRunMapType != WebServiceLoggingType.Other)) {
                // Other is the only logging type that makes the detail button visible.
                _security.LogRunMapType = WebServiceLoggingType.Other;
                _changed          = true;
                SetupStandardLoggingButton();
            }

            ((RepositoryItemButtonEdit)cmbLogRunMap.Properties).Buttons[1].Visible = (_security.LogRunMapType == WebServiceLoggingType.Other);

        }

        /// <summary>
        /// Change logging type
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event Arguments</param>
        private void cmbLogRunMapDataTable_SelectedIndexChanged(object sender, EventArgs e) {
            // Clearing chkLogRunMapDataTable forces this combo to 0. Where this handler is
            // attached, that reset arrives here and stores Standard if the type was Other.
            if ((cmbLogRunMapDataTable.SelectedIndex == 0) && (_security.LogRunMapDataTableType != WebServiceLoggingType.Standard)) {
                _security.LogRunMapDataTableType = WebServiceLoggingType.Standard;
                _changed                   = true;
                SetupStandardLoggingButton();
            } else if (cmbLogRunMapDataTable.SelectedIndex == 1 && (_security.LogRunMapDataTableType != WebServiceLoggingType.Other)) {
                // Going from Standard to index 1 stores Other, sets _changed and calls
                // SetupStandardLoggingButton. The final statement then shows Buttons[1].
                _security.LogRunMapDataTableType = WebServiceLoggingType.Other;
                _changed                   = true;
                SetupStandardLoggingButton();
            }

            ((RepositoryItemButtonEdit) cmbLogRunMapDataTable.Properties).Buttons[1].Visible = (_security.LogRunMapDataTableType == WebServiceLoggingType.Other);
        }

        /// <summary>
        /// Change loggign type
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event Arguments</param>
        private void cmbLogRunMapXml_SelectedIndexChanged(object sender, EventArgs e) {
            // Two-way mapping for LogRunMapXmlType. A repeated selection of the current index
            // takes no branch and leaves _changed as it was.
            if ((cmbLogRunMapXml.SelectedIndex == 0) && (_security.LogRunMapXmlType != WebServiceLoggingType.Standard)) {
                _security.LogRunMapXmlType = WebServiceLoggingType.Standard;
                _changed             = true;
                SetupStandardLoggingButton();
            } else if (cmbLogRunMapXml.SelectedIndex == 1 && (_security.LogRunMapXmlType != WebServiceLoggingType.Other)) {
                // Only a change into Other reaches this assignment, and Buttons[1] visibility then
                // follows the stored type.
                _security.LogRunMapXmlType = WebServiceLoggingType.Other;
                _changed             = true;
                SetupStandardLoggingButton();
            }

            ((RepositoryItemButtonEdit) cmbLogRunMapXml.Properties).Buttons[1].Visible = (_security.LogRunMapXmlType == WebServiceLoggingType.Other);
        }

        /// <summary>
        /// Change logging type
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event Arguments</param>
        private void cmbLogRunMapInfoPath_SelectedIndexChanged(object sender, EventArgs e) {
            // Two-way mapping for LogRunMapInfoPathType, with the same rule of writing only on a
            // real difference.
            if ((cmbLogRunMapInfoPath.SelectedIndex == 0) && (_security.LogRunMapInfoPathType != WebServiceLoggingType.Standard)) {
                _security.LogRunMapInfoPathType = WebServiceLoggingType.Standard;
                _changed                    = true;
                SetupStandardLoggingButton();
            } else if (cmbLogRunMapInfoPath.SelectedIndex == 1 && (_security.LogRunMapInfoPathType != WebServiceLoggingType.Other)) {
                // With Other stored, Buttons[1] becomes visible for cmbLogRunMapInfoPath.
                _security.LogRunMapInfoPathType = WebServiceLoggingType.Other;
                _changed                    = true;
                SetupStandardLoggingButton();
            }

            ((RepositoryItemButtonEdit) cmbLogRunMapInfoPath.Properties).Buttons[1].Visible = (_security.LogRunMapInfoPathType == WebServiceLoggingType.Other);
        }

        #endregion

        #region MapCrmRealtime Web Service

        /// <summary>
        /// Change login type
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event Arguments</param>
        private void cmbLogRunMapCrmRealtime_SelectedIndexChanged(object sender, EventArgs e) {
            // Index comparisons are unparenthesised here, but == binds tighter than &&, so the
            // test reads as in the other handlers: the index must match and the stored type must
            // differ.
            if (cmbLogRunMapCrmRealtime.SelectedIndex == 0 && (_security.LogRunMapCrmRealtimeType != WebServiceLoggingType.Standard)) {
                _security.LogRunMapCrmRealtimeType = WebServiceLoggingType.Standard;
                _changed                     = true;
                SetupStandardLoggingButton();
            } else if (cmbLogRunMapCrmRealtime.SelectedIndex == 1 && (_security.LogRunMapCrmRealtimeType != WebServiceLoggingType.Other)) {
                // Worked case: LogRunMapCrmRealtimeType is Standard and the user picks index 1.
                // This branch stores Other, marks _changed, calls SetupStandardLoggingButton, and
                // the final statement shows Buttons[1].
                _security.LogRunMapCrmRealtimeType = WebServiceLoggingType.Other;
                _changed                     = true;
                SetupStandardLoggingButton();
            }

            ((RepositoryItemButtonEdit) cmbLogRunMapCrmRealtime.Properties).Buttons[1].Visible = (_security.LogRunMapCrmRealtimeType == WebServiceLoggingType.Other);
        }
        #endregion

        #region MapGpRealtime Web Service

        /// <summary>
        /// Change logging type
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void cmbLogRunMapGpRealtime_SelectedIndexChanged(object sender, EventArgs e) {
            // Same two-way mapping for LogRunMapGpRealtimeType. Any index other than 0 or 1,
            // including -1, leaves the stored type unchanged.
            if (cmbLogRunMapGpRealtime.SelectedIndex == 0 && (_security.LogRunMapGpRealtimeType != WebServiceLoggingType.Standard)) {
                _security.LogRunMapGpRealtimeType = WebServiceLoggingType.Standard;
                _changed                    = true;
                SetupStandardLoggingButton();
            } else if (cmbLogRunMapGpRealtime.SelectedIndex == 1 && (_security.LogRunMapGpRealtimeType != WebServiceLoggingType.Other)) {
                // Storing Other here is what makes the final statement show Buttons[1] for
                // cmbLogRunMapGpRealtime.
                _security.LogRunMapGpRealtimeType = WebServiceLoggingType.Other;
                _changed                    = true;
                SetupStandardLoggingButton();
            }

            ((RepositoryItemButtonEdit) cmbLogRunMapGpRealtime.Properties).Buttons[1].Visible = (_security.LogRunMapGpRealtimeType == WebServiceLoggingType.Other);
        }
        #endregion

        #region MapSfREalTime Web Service

        /// <summary>
        /// Change logging type
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">EVent arguments</param>
         private void cmbLogRunMapSfRealtime_SelectedIndexChanged(object sender, EventArgs e) {
            // Same two-way mapping for LogRunMapSfRealtimeType. chkLogRunMapSFRealtime resets this
            // combo to 0 when it is cleared, which maps to Standard here.
            if (cmbLogRunMapSfRealtime.SelectedIndex == 0 && (_security.LogRunMapSfRealtimeType != WebServiceLoggingType.Standard)) {
                _security.LogRunMapSfRealtimeType = WebServiceLoggingType.Standard;
                _changed                    = true;
                SetupStandardLoggingButton();
            } else if (cmbLogRunMapSfRealtime.SelectedIndex == 1 && (_security.LogRunMapSfRealtimeType != WebServiceLoggingType.Other)) {
                // Only a change from Standard to index 1 reaches this line, and Buttons[1] then
                // follows the stored Other.
                _security.LogRunMapSfRealtimeType = WebServiceLoggingType.Other;
                _changed                    = true;
                SetupStandardLoggingButton();
            }

            ((RepositoryItemButtonEdit) cmbLogRunMapSfRealtime.Properties).Buttons[1].Visible = (_security.LogRunMapSfRealtimeType == WebServiceLoggingType.Other);
        }
        #endregion
        #endregion
        #endregion
    }
}
