/*
 * Binds one Map's run, reporting, logging, debug, script and process-error settings to check
 * boxes, lookups and a radio group, and writes each change straight into the map. On load,
 * InitializeOptions copies the map into the controls with _init raised, so the handlers those
 * assignments fire leave IsDirty unset; after load, user changes set it. Shared helpers keep
 * dependent boxes consistent: HandleLogStatusChange ties Use Log to its four children, and
 * HandleLogDebugChanged and HandleLogDebugDocumentsChanged enable or clear the debug tree. Owner
 * and integration group are picked in modal FormLookup dialogs that write into text boxes whose
 * change handlers update the map.
 */
using DevExpress.XtraEditors.Controls;
using lanleRa.PelroTec.Engine;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;


namespace lanleRa.PelroTec.UI
{
    public partial class FormMapSetupOptions : PelroTecXtraForm
    {
        /// <summary>
        /// Holds the lookup dialog only while UserLookup or IntegrationGroupLookup shows it; each
        /// using block disposes it, so it must not be touched after the dialog closes.
        /// </summary>
        private Engine.FormLookup _frmLookup;
        /// <summary>
        /// True only while Load runs InitializeOptions; handlers fired by those assignments still
        /// write to the map but skip IsDirty, and the debug handlers skip their work entirely.
        /// </summary>
        private bool _init;
        /// <summary>
        /// The map being edited; handlers write to it as each control changes, so this form has no
        /// separate apply step.
        /// </summary>
        private Map _map;

        public FormMapSetupOptions(Map map)
        {
            InitializeComponent();

            _map = map;

        }
        private void FormMapSetupOptions_Load(object sender, EventArgs e)
        {
            // _init must be raised before InitializeOptions and cleared after, otherwise loading
            // would mark the map dirty and show the debug and validate messages.
            _init = true;
            InitializeOptions();
            _init = false;
        }
        private void chkRunAsUser_CheckedChanged(object sender, EventArgs e)
        {
            if (chkRunAsUser.Checked)
            {
                _map.AllowAnyRun = true;
            }
            else
            {
                _map.AllowAnyRun = false;
            }
            if (!_init)
            {
                _map.IsDirty = true;
            }
        }
        private void chkReturnSuccessIfNoData_CheckedChanged(object sender, EventArgs e)
        {
            _map.ReturnSuccessIfNoData = chkReturnSuccessIfNoData.Checked;

            // Success and failure for the no-data case exclude each other; unchecking the other
            // box fires its handler, which writes false for it, and leaving both unchecked is
            // allowed.
            if (chkReturnSuccessIfNoData.Checked)
            {
                chkReturnFailIfNoData.Checked = false;
                _map.ReturnFailIfNoData = false;
            }

            if (!_init)
            {
                _map.IsDirty = true;
            }
        }
        private void chkReturnFailIfNoData_CheckedChanged(object sender, EventArgs e)
        {
            _map.ReturnFailIfNoData = chkReturnFailIfNoData.Checked;

            // During load, if the map has both flags set, success is checked first and this line
            // then unchecks it, so failure wins.
            if (chkReturnFailIfNoData.Checked)
            {
                chkReturnSuccessIfNoData.Checked = false;
                _map.ReturnSuccessIfNoData = false;
            }
            if (!_init)
            {
                _map.IsDirty = true;
            }
        }
        private void chkEnableLog_CheckedChanged(object sender, EventArgs e)
        {
            _map.LogEnabled = chkEnableLog.Checked;
            // Turning the log off clears and disables all four child boxes and their map flags;
            // turning it on only enables them and leaves their checked state as it is.
            if (!_map.LogEnabled)
            {
                chkLogError.Checked = false;
                chkLogError.Enabled = false;
                _map.LogErrors = false;

                chkLogSourceData.Checked = false;
                chkLogSourceData.Enabled = false;
                _map.LogSourceData = false;

                chkLogSuccess.Checked = false;
                chkLogSuccess.Enabled = false;
                _map.LogSuccess = false;

                chkLogXml.Checked = false;
                chkLogXml.Enabled = false;
                _map.LogXml = false;
            }
            else
            {
                chkLogError.Enabled = true;
                chkLogSourceData.Enabled = true;
                chkLogSuccess.Enabled = true;
                chkLogXml.Enabled = true;
            }
            if (!_init)
            {
                _map.IsDirty = true;
            }

        }
        /// <summary>
        /// Each of the four child log handlers stores its flag and then lets HandleLogStatusChange
        /// recompute Use Log from all four.
        /// </summary>
        private void chkLogError_CheckedChanged(object sender, EventArgs e)
        {
            _map.LogErrors = chkLogError.Checked;

            HandleLogStatusChange();
        }
        private void chkLogSourceData_CheckedChanged(object sender, EventArgs e)
        {
            _map.LogSourceData = chkLogSourceData.Checked;
            HandleLogStatusChange();
        }
        private void chkLogSuccess_CheckedChanged(object sender, EventArgs e)
        {
            _map.LogSuccess = chkLogSuccess.Checked;
            HandleLogStatusChange();
        }
        private void chkLogXml_CheckedChanged(object sender, EventArgs e)
        {
            // Log Xml may only be turned on when Setup has an error file path; otherwise the box
            // is reset to the stored LogXml, which re-enters this handler through the else branch.
            // The check also runs during load when the map already has LogXml set, so its warning
            // can appear then.
            if (chkLogXml.Checked)
            {
                if (CheckErrorFilePath())
                {
                    _map.LogXml = chkLogXml.Checked;
                    HandleLogStatusChange();
                }
                else
                {
                    chkLogXml.Checked = _map.LogXml;
                }
            }
            else
            {
                _map.LogXml = chkLogXml.Checked;
                HandleLogStatusChange();
            }
        }
        private void chkLogDebug_CheckedChanged(object sender, EventArgs e)
        {
            // Skipped during load because InitializeOptions calls both Handle methods itself once
            // every box is set.
            if (!_init)
            {
                if (chkLogDebug.Checked)
                {
                    MessageHelper.Show(208, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                // Order matters: HandleLogDebugChanged settles the Documents box first, and
                // HandleLogDebugDocumentsChanged then enables or clears the two document boxes
                // from that result.
                HandleLogDebugChanged();
                HandleLogDebugDocumentsChanged();
            }
        }
        private void chkLogDocuments_CheckedChanged(object sender, EventArgs e)
        {
            if (!_init)
            {

                HandleLogDebugDocumentsChanged();
            }
        }
        private void chkLogDocumentTasks_CheckedChanged(object sender, EventArgs e)
        {
            _map.LogDebugDocTasks = chkLogDocumentTasks.Checked;
            if (!_init)
            {
                _map.IsDirty = true;
            }
        }
        private void chkLogDocumentDetails_CheckedChanged(object sender, EventArgs e)
        {
            _map.LogDebugDocDetails = chkLogDocumentDetails.Checked;
            if (!_init)
            {
                _map.IsDirty = true;
            }
        }
        private void chkLogMapDetails_CheckedChanged(object sender, EventArgs e)
        {
            _map.LogDebugMapDetails = chkLogMapDetails.Checked;
            if (!_init)
            {
                _map.IsDirty = true;
            }
        }
        private void chkLogMapTasks_CheckedChanged(object sender, EventArgs e)
        {
            _map.LogDebugMapTasks = chkLogMapTasks.Checked;
            if (!_init)
            {
                _map.IsDirty = true;
            }
        }
        private void chkLogDebugSchedule_CheckedChanged(object sender, EventArgs e)
        {
            _map.LogDebugSchedule = chkLogDebugSchedule.Checked;
            if (!_init)
            {
                _map.IsDirty = true;
            }
        }
        private void chkLogWebservice_CheckedChanged(object sender, EventArgs e)
        {
            _map.LogDebugWebservice = chkLogWebservice.Checked;
            if (!_init)
            {
                _map.IsDirty = true;
            }
        }

        private void chkProcessErrorsCsv_CheckedChanged(object sender, EventArgs e)
        {
            // Either process-error format may only be enabled once Setup has a process errors file
            // path; on refusal the box is put back to the map's stored value and the method
            // returns before writing, while unchecking always writes through.
            if (chkProcessErrorsCsv.Checked)
            {
                if (String.IsNullOrEmpty(Setup.Instance.ProcessErrorsFilePath))
                {
                    MessageHelper.Show("Please set process error file path in PelroTec setup before enabling save process errors option. ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    chkProcessErrorsCsv.Checked = _map.SaveProcessErrorsAsCsv;
                    return;
                }
                _map.SaveProcessErrorsAsCsv = chkProcessErrorsCsv.Checked;
            }
            else
            {
                _map.SaveProcessErrorsAsCsv = chkProcessErrorsCsv.Checked;
            }
            if (!_init)
            {
                _map.IsDirty = true;
            }
        }
        private void chkProcessErrorsXml_CheckedChanged(object sender, EventArgs e)
        {
            // Same rule as the Csv handler, applied to the Xml flag.
            if (chkProcessErrorsXml.Checked)
            {
                if (String.IsNullOrEmpty(Setup.Instance.ProcessErrorsFilePath))
                {
                    MessageHelper.Show("Please set process error file path in PelroTec setup before enabling save process errors option. ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    chkProcessErrorsXml.Checked = _map.SaveProcessErrorsAsXml;
                    return;
                }
                _map.SaveProcessErrorsAsXml = chkProcessErrorsXml.Checked;
            }
            else
            {
                _map.SaveProcessErrorsAsXml = chkProcessErrorsXml.Checked;
            }
            if (!_init)
            {
                _map.IsDirty = true;
            }
        }
        private void chkValidate_CheckedChanged(object sender, EventArgs e)
        {
            // Message 210 appears only when the user checks the box, not when load restores a
            // checked value.
            if (!_init)
            {
                if (chkValidate.Checked)
                {
                    MessageHelper.Show(210, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }

            // HandleLogDebugChanged also unchecks this box when debug is turned off, and this line
            // then writes false to ValidateDataTypes.
            _map.ValidateDataTypes = chkValidate.Checked;
            if (!_init)
            {
                _map.IsDirty = true;
            }
        }
        private void cmbDataSourceExclusions_EditValueChanged(object sender, EventArgs e)
        {
            // The lookup's value member is the raw enum name column built in InitializeOptions, so
            // EditValue parses back to the enum; Enum.Parse throws ArgumentException for a name
            // that is not a member.
            _map.DataSourceExclusion = (Map.DataSourceExclusions)Enum.Parse(typeof(Map.DataSourceExclusions), cmbDataSourceExclusions.EditValue.ToString());
        }
        private void radioGroupScriptOption_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Only the exact text CSharp selects C#; any other value, including the designer's
                // default VisualBasic, selects Visual Basic. A null EditValue makes ToString
                // throw, and the catch then leaves ScriptLanguage unchanged.
                _map.ScriptLanguage = radioGroupScriptOption.EditValue.ToString() == Map.ScriptOptions.CSharp.ToString() ? Map.ScriptOptions.CSharp : Map.ScriptOptions.VisualBasic;
                if (!_init)
                {
                    _map.IsDirty = true;
                }
            }
            catch
            {
                //Do Nothing.
            }
        }
        private void txtOwner_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            UserLookup();
        }
        private void txtOwner_TextChanged(object sender, System.EventArgs e)
        {
            // txtOwner is read-only in the designer, so its text changes only through
            // InitializeOptions or the user lookup.
            _map.Owner = txtOwner.Text;
            if (!_init)
            {
                _map.IsDirty = true;
            }

        }
        private void txtIntegrationGroup_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Button 0 is the Clear glyph button added first in the designer; button 1 is the
            // default button that opens the group lookup.
            if (e.Button.Index == 0)
            {
                txtIntegrationId.Text = Guid.Empty.ToString();
                txtIntegrationGroup.Text = string.Empty;
                // Clearing also resets the hidden txtIntegrationId, so choosing the same group
                // again still raises its handler.
                _map.IntegrationGroupId = Guid.Empty;

                if (!_init)
                {
                    _map.IsDirty = true;
                }
            }
            else
            {
                IntegrationGroupLookup();
                _map.IsDirty = true;
            }
        }
        private void txtIntegrationId_EditValueChanged(object sender, EventArgs e)
        {
            // txtIntegrationId is a hidden text box that receives the lookup's selection; its text
            // must be a Guid string or the Guid constructor throws FormatException. The visible
            // box then shows the map's IntegrationGroupName.
            _map.IntegrationGroupId = new Guid(txtIntegrationId.Text);
            txtIntegrationGroup.Text = _map.IntegrationGroupName;

            if (!_init)
            {
                _map.IsDirty = true;
            }
        }

        
        /// <summary>
        /// Check Error File Path.
        /// </summary>
        /// <returns></returns>
        private bool CheckErrorFilePath()
        {
            // Shows a warning and returns false when Setup.Instance.ErrorFilePath is null or
            // empty, leaving the caller to revert the box; Setup is read on every call, so a path
            // set later is seen without reopening the form.
            if (String.IsNullOrEmpty(Setup.Instance.ErrorFilePath))
            {
                MessageHelper.Show("Please set error file path in PelroTec setup before enabling Log xml option. ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            else
            {
                return true;
            }

        }
        /// <summary>
        /// Initialize options.
        /// </summary>
        private void InitializeOptions()
        {
            // Use Log is set before its four children because, if its handler runs with LogEnabled
            // false, it clears those map flags and the following lines copy the cleared values
            // back into the boxes.
            chkEnableLog.Checked = _map.LogEnabled;
            chkLogError.Checked = _map.LogErrors;
            chkLogSourceData.Checked = _map.LogSourceData;
            chkLogXml.Checked = _map.LogXml;
            chkLogSuccess.Checked = _map.LogSuccess;
            chkLogDocumentDetails.Checked = _map.LogDebugDocDetails;
            chkLogDocumentTasks.Checked = _map.LogDebugDocTasks;
            chkLogMapDetails.Checked = _map.LogDebugMapDetails;
            chkLogMapTasks.Checked = _map.LogDebugMapTasks;
            chkLogDebug.Checked = _map.LogDebug;
            chkValidate.Checked = _map.ValidateDataTypes;
            chkLogDocuments.Checked = _map.LogDebugDocuments;
            chkLogDebugSchedule.Checked = _map.LogDebugSchedule;
            chkLogWebservice.Checked = _map.LogDebugWebservice;
            chkProcessErrorsXml.Checked = _map.SaveProcessErrorsAsXml;
            chkProcessErrorsCsv.Checked = _map.SaveProcessErrorsAsCsv;

            // Only an Owner equal to string.Empty falls back to CreatedUser; since
            // txtOwner_TextChanged runs during load, that fallback is written into Owner without
            // marking the map dirty.
            txtOwner.Text = _map.Owner == string.Empty ? _map.CreatedUser : _map.Owner;
            try
            {
                // Assigning the id text raises txtIntegrationId_EditValueChanged, which parses it
                // back into IntegrationGroupId and fills the group name; any exception from that
                // chain is dropped by the empty catch.
                txtIntegrationId.Text = _map.IntegrationGroupId.ToString();
            }
            catch
            {

            }

            if (_map.AllowAnyRun)
            {
                chkRunAsUser.Checked = true;
            }
            else
            {
                chkRunAsUser.Checked = false;
            }
            HandleLogDebugChanged();
            HandleLogDebugDocumentsChanged();

            // With every box loaded, this recomputes Use Log from the four child boxes, so it ends
            // checked exactly when one of them is. Example: LogEnabled true with all four children
            // false ends with Use Log unchecked, LogEnabled false and the children disabled.
            HandleLogStatusChange();

            if (_map.ScriptLanguage == Map.ScriptOptions.VisualBasic)
            {
                radioGroupScriptOption.EditValue = Map.ScriptOptions.VisualBasic.ToString();
            }
            else
            {
                radioGroupScriptOption.EditValue = Map.ScriptOptions.CSharp.ToString();
            }


            // Only true flags are pushed, since both boxes start unchecked from the designer.
            if (_map.ReturnSuccessIfNoData)
            {
                chkReturnSuccessIfNoData.Checked = true;
            }
            if (_map.ReturnFailIfNoData)
            {
                chkReturnFailIfNoData.Checked = true;
            }

            cmbDataSourceExclusions.Properties.DataSource = null;
            Array result = Enum.GetValues(typeof(Map.DataSourceExclusions));
            var t = new DataTable();
            t.Columns.Add("Name");
            t.Columns.Add("Value");
            foreach (var x in result)
            {
                // Two regex passes space each enum name for display: the first splits a capital
                // run before a capital followed by lowercase, the second splits a lowercase letter
                // from the next non-lowercase character. Example: XMLFile becomes XML File in the
                // first pass, and SkipBlankLines becomes Skip Blank Lines in the second.
                var a = System.Text.RegularExpressions.Regex.Replace(System.Text.RegularExpressions.Regex.Replace(x.ToString(), "(\\P{Ll})(\\P{Ll}\\p{Ll})", "$1 $2"), "(\\p{Ll})(\\P{Ll})", "$1 $2");
                // Name keeps the raw enum name for parsing back; Value holds the spaced caption
                // shown in the list.
                t.Rows.Add(x.ToString(), a);
            }
            cmbDataSourceExclusions.Properties.DataSource = t;
            cmbDataSourceExclusions.Properties.DisplayMember = "Value";
            cmbDataSourceExclusions.Properties.ValueMember = "Name";
            cmbDataSourceExclusions.Properties.Columns.Clear();
            cmbDataSourceExclusions.Properties.Columns.Add(new LookUpColumnInfo("Value"));
            // Selecting the map's current name raises EditValueChanged, which parses the same name
            // back into DataSourceExclusion.
            cmbDataSourceExclusions.EditValue = _map.DataSourceExclusion.ToString();
        }



        /// <summary>
        /// Handle log debug status change
        /// </summary>
        private void HandleLogDebugChanged()
        {
            // Turning debug off clears and disables every debug child, Documents included, and
            // also forces LogDebugDocItems, which has no box here, and ValidateDataTypes to false.
            // Turning it on enables the map boxes, Validate and Documents, but leaves the two
            // document boxes to HandleLogDebugDocumentsChanged.
            if (!chkLogDebug.Checked)
            {
                chkLogDocumentTasks.Checked = false;
                chkLogDocumentTasks.Enabled = false;
                _map.LogDebugDocTasks = false;
                _map.LogDebugDocItems = false;

                chkLogDocumentDetails.Checked = false;
                chkLogDocumentDetails.Enabled = false;
                _map.LogDebugDocDetails = false;

                chkLogMapDetails.Checked = false;
                chkLogMapDetails.Enabled = false;
                _map.LogDebugMapDetails = false;

                chkLogMapTasks.Checked = false;
                chkLogMapTasks.Enabled = false;
                _map.LogDebugMapTasks = false;

                chkLogDocuments.Checked = false;
                chkLogDocuments.Enabled = false;

                _map.ValidateDataTypes = false;
                chkValidate.Checked = false;
                chkValidate.Enabled = false;
            }
            else
            {
                chkLogMapDetails.Enabled = true;
                chkLogMapTasks.Enabled = true;
                chkValidate.Enabled = true;
                chkLogDocuments.Enabled = true;

            }
            if (!_init)
            {
                _map.IsDirty = true;
            }
        }


        /// <summary>
        /// HandleLogDebugDocumentsChanged
        /// </summary>
        private void HandleLogDebugDocumentsChanged()
        {
            // Because Documents is itself cleared and disabled whenever debug is off, the two
            // document boxes can only be enabled while both Debug and Documents are checked.
            if (!chkLogDocuments.Checked)
            {

                chkLogDocumentTasks.Checked = false;
                chkLogDocumentTasks.Enabled = false;
                _map.LogDebugDocTasks = false;
                _map.LogDebugDocItems = false;

                chkLogDocumentDetails.Checked = false;
                chkLogDocumentDetails.Enabled = false;
                _map.LogDebugDocDetails = false;
            }
            else
            {
                chkLogDocumentTasks.Enabled = true;
                chkLogDocumentDetails.Enabled = true;
            }
            if (!_init)
            {
                _map.IsDirty = true;
            }
        }


        /// <summary>
        /// Handle log status changes
        /// </summary>
        private void HandleLogStatusChange()
        {
            // Example: with only Log Errors checked, unchecking it leaves none, so Use Log is
            // unchecked and its handler sets LogEnabled false and disables all four children.
            if ((chkLogXml.Checked) | (chkLogSuccess.Checked) | (chkLogSourceData.Checked) | (chkLogError.Checked))
            {
                chkEnableLog.Checked = true;
            }
            else
            {
                chkEnableLog.Checked = false;
            }
            if (!_init)
            {
                _map.IsDirty = true;
            }
        }
        /// <summary>
        /// User lookup
        /// </summary>
        private void UserLookup()
        {
            // The lookup returns its selection into txtOwner, whose TextChanged handler then
            // stores it in Owner.
            var r2Map = new ReturnToTextBoxOption(txtOwner, 0);

            var returnToTextBoxOptions = new List<ReturnToTextBoxOption>() { r2Map };
            var columns = new List<ColumnOption>()
            {
                new ColumnOption("AdUserName", "AdUserName",true),
                new ColumnOption("AdUser", "AdUser",true)
            };
            // Users come from an SQL query over the [User] table, ordered by AdUser.
            var lookupOption = new DataTableLookupOption(EntityBase.ReturnSQLResults("Select AdUser, AdUserName from [User]" +
                    " order by AdUser"), "User Lookup"
                , "Users",
                returnToTextBoxOptions, columns);
            using (_frmLookup = new FormLookup(lookupOption))
            {
                RoutineHelper.CentreWindowsForm(_frmLookup, this);
                // ShowDialog blocks until the lookup closes; the using block then disposes it.
                _frmLookup.ShowDialog();
            }
            txtOwner.Focus();
        }
        /// <summary>
        /// Integration group lookup
        /// </summary>
        private void IntegrationGroupLookup()
        {
            // The chosen group comes back through the hidden txtIntegrationId, whose
            // EditValueChanged handler parses the Guid and updates the map.
            var r2Map = new ReturnToTextBoxOption(txtIntegrationId, 0);

            var returnToTextBoxOptions = new List<ReturnToTextBoxOption>() { r2Map };
            var columns = new List<ColumnOption>()
            {
                new ColumnOption("IntegrationGroupName", "IntegrationGroupName", true),
                new ColumnOption("Id", "Id", false)
            };

            // Groups are loaded through EntityBase.GetList and sorted by name before being copied
            // into a two-column table of Id and IntegrationGroupName.
            var groups = EntityBase.GetList<IntegrationGroup>().OrderBy(t => t.IntegrationGroupName).ToList();

            var groupsDataTable = new DataTable();
            groupsDataTable.Columns.Add("Id");
            groupsDataTable.Columns.Add("IntegrationGroupName");

            foreach (var group in groups)
            {
                var groupRow = groupsDataTable.NewRow();
                groupRow["Id"] = group.Id;
                groupRow["IntegrationGroupName"] = group.IntegrationGroupName;
                groupsDataTable.Rows.Add(groupRow);
            }

            var lookupOption = new DataTableLookupOption(groupsDataTable, "Group Lookup", "Groups", returnToTextBoxOptions, columns);
            using (_frmLookup = new FormLookup(lookupOption))
            {
                RoutineHelper.CentreWindowsForm(_frmLookup, this);
                _frmLookup.ShowDialog();
            }
            txtIntegrationGroup.Focus();
        }
        /// <summary>
        /// Refresh form.
        /// </summary>
        public void RefreshForm()
        {
            // Resyncs only Use Log and Log Error Source Data from the map; since _init is false
            // here, any box that changes runs its handler and marks the map dirty.
            chkEnableLog.Checked = _map.LogEnabled;
            chkLogSourceData.Checked = _map.LogSourceData;
        }
    }
}
