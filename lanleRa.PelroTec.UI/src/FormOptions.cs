/*
 * Edits the options of one map in place. Load copies the map's values into the check boxes and
 * radio buttons. After that, each CheckedChanged handler writes its control's value straight back
 * to the map, so there is no separate save step, and OK only closes the form. The _init flag is
 * set only while Load fills the controls. It keeps the debug handlers from showing messages or
 * running their cascades while the controls are being filled.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;


namespace lanleRa.PelroTec.UI
{
    public partial class FormOptions : PelroTecXtraForm
    {
        /// <summary>
        /// The map is only stored here. Nothing is read from it or written to it until Load runs
        /// InitializeUI.
        /// </summary>
        public FormOptions(Map map)
        {
            this.InitializeComponent();
            _map = map;
        }

        /// <summary>
        /// Closing is all that is needed, because every change has already been written to the map
        /// by its handler.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// _init must be true for the whole of InitializeUI. Setting Checked there raises
        /// CheckedChanged, and the debug handlers check _init so they don't show their information
        /// messages or cascade on values that came from the map.
        /// </summary>
        private void FormErrorPath_Load(object sender, EventArgs e)
        {
            _init = true;
            InitializeUI();
            _init = false;
        }

        /// <summary>
        /// The handlers not guarded by _init still run here and write values back to the map. For
        /// example, setting chkLogError fires HandleLogStatusChange, which sets chkEnableLog, which
        /// writes LogEnabled. After the call at 560, LogEnabled therefore equals LogErrors OR
        /// LogSourceData OR LogXml OR LogSuccess, whatever it held before.
        /// </summary>
        private void InitializeUI()
        {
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

            txtRunMapAsUser.Text = _map.RunMapAsUser;
            chkLogDebugSchedule.Checked = _map.LogDebugSchedule;           
            chkLogWebservice.Checked = _map.LogDebugWebservice;
            
            // Setting chkRunAsUser also raises its handler. When the user is empty, that handler
            // clears RunMapAsUser to String.Empty, so a null value comes out empty.
            if (String.IsNullOrEmpty(_map.RunMapAsUser))
            {
                chkRunAsUser.Checked = false;
                btnUserLookup.Enabled = false;
            }
            else
            {
                chkRunAsUser.Checked = true;
                btnUserLookup.Enabled = true;
            }
            // Both cascades are called explicitly because their guarded handlers skip them while
            // _init is true. The debug step comes first: when LogDebug is off, it unchecks
            // chkLogDocuments, and the documents step then clears the document children as well.
            this.HandleLogDebugChanged();
            this.HandleLogDebugDocumentsChanged();

            this.HandleLogStatusChange();
            if (_map.ScriptLanguage == Map.ScriptOptions.VisualBasic)
            {
                rbVB.Checked = true;
            }
            else
            {
                rbCSharp.Checked = true;
            }

            // Only true is pushed, so both boxes start unchecked. If the map has both flags true,
            // checking success clears fail in the map, 575 then reads false, and success wins.
            if (_map.ReturnSuccessIfNoData == true)
            {
               this.chkReturnSuccessIfNoData.Checked = true;
            }

            if (_map.ReturnFailIfNoData == true)
            {
                this.chkReturnFailIfNoData .Checked = true;
            }
        }

        /// <summary>
        /// Both chkEnableLog and chkUse are wired to this handler, but it always reads
        /// chkEnableLog.
        /// </summary>
        private void chkUse_CheckedChanged(object sender, EventArgs e)
        {
            _map.LogEnabled = chkEnableLog.Checked;
        }

        private void FormErrorPath_FormClosing(object sender, FormClosingEventArgs e)
        {
 
        }

        private void txtErrorFilesPath_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Raised both when this button is checked and when it is unchecked, and it sets C# either
        /// way without reading Checked.
        /// </summary>
        private void rbCSharp_CheckedChanged(object sender, EventArgs e)
        {
            _map.ScriptLanguage = Map.ScriptOptions.CSharp;
        }

        private void rbVB_CheckedChanged(object sender, EventArgs e)
        {
            _map.ScriptLanguage = Map.ScriptOptions.VisualBasic;
        }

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
            _map.LogXml = chkLogXml.Checked;
            HandleLogStatusChange(); 
        }

        /// <summary>
        /// Makes chkEnableLog follow the four log boxes. For example, if only Log Xml is checked
        /// and the user unchecks it, all four are false, chkEnableLog turns off, and its handler
        /// writes LogEnabled = false.
        /// </summary>
        private void HandleLogStatusChange()
        {
            if (chkLogXml.Checked ||
                chkLogSuccess.Checked ||
                chkLogSourceData.Checked ||
                chkLogError.Checked
                )
            {
                chkEnableLog.Checked = true;
            }
            else
            {
                chkEnableLog.Checked = false;
            }

            return;
        }

        /// <summary>
        /// The guard lets message 208 appear only when the user checks Debug, not when Load
        /// restores it.
        /// </summary>
        private void chkLogDebug_CheckedChanged(object sender, EventArgs e)
        {
            if (!_init)
            {
                if (chkLogDebug.Checked)
                {
                    MessageHelper.Show(208,
                                          MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                this.HandleLogDebugChanged();
                this.HandleLogDebugDocumentsChanged();
            }
        }

        /// <summary>
        /// Each chained assignment runs from right to left: the map flag, then Enabled, then
        /// Checked. Setting Checked to false raises that child's own handler, which writes the same
        /// false to the map again. When Debug is turned on, the children are only re-enabled, and
        /// their checked state stays false.
        /// </summary>
        private void HandleLogDebugChanged()
        {
            if (!chkLogDebug.Checked)
            {
                chkLogDocumentTasks.Checked =
                    chkLogDocumentTasks.Enabled =
                        _map.LogDebugDocTasks =
                            _map.LogDebugDocItems = 
                                false;

                chkLogDocumentDetails.Checked = 
                    chkLogDocumentDetails.Enabled = 
                        _map.LogDebugDocDetails = 
                            false;

                chkLogMapDetails.Checked = chkLogMapDetails.Enabled =
                    _map.LogDebugMapDetails =
                false;

                chkLogMapTasks.Checked = chkLogMapTasks.Enabled =
                    _map.LogDebugMapTasks = false;

                chkLogDocuments.Checked = chkLogDocuments.Enabled =
                _map.ValidateDataTypes = false;

                chkValidate.Checked = chkValidate.Enabled =
                false;

            }
            else
            {
                chkLogMapDetails.Enabled = true;
                chkLogMapTasks.Enabled = true;
                chkValidate.Enabled = true;
                chkLogDocuments.Enabled = true;
            }
        }

        /// <summary>
        /// Outside Load, this also runs when HandleLogDebugChanged unchecks chkLogDocuments, so the
        /// documents cascade can run twice in one change. It gives the same result both times.
        /// </summary>
        private void chkLogDocuments_CheckedChanged(object sender, EventArgs e)
        {
            if (!_init)
            {
                this.HandleLogDebugDocumentsChanged();
            }
        }

        /// <summary>
        /// Document Tasks and Document Details are active only while Map Documents is checked.
        /// Unchecking it clears both boxes and LogDebugDocTasks, LogDebugDocItems and
        /// LogDebugDocDetails in the map.
        /// </summary>
        private void HandleLogDebugDocumentsChanged()
        {
            if (!chkLogDocuments.Checked)
            {
                chkLogDocumentTasks.Checked =
                    chkLogDocumentTasks.Enabled =
                        _map.LogDebugDocTasks =
                            _map.LogDebugDocItems =
                                false;

                chkLogDocumentDetails.Checked =
                    chkLogDocumentDetails.Enabled =
                        _map.LogDebugDocDetails =
                            false;

            }
            else
            {
                chkLogDocumentTasks.Enabled = true;
                chkLogDocumentDetails.Enabled = true;
            }
        }

        private void chkLogDocumentItems_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void chkLogDocumentTasks_CheckedChanged(object sender, EventArgs e)
        {
            _map.LogDebugDocTasks = chkLogDocumentTasks.Checked;
        }

        private void chkLogDocumentDetails_CheckedChanged(object sender, EventArgs e)
        {
            _map.LogDebugDocDetails = chkLogDocumentDetails.Checked;
        }

        private void chkLogMapDetails_CheckedChanged(object sender, EventArgs e)
        {
            _map.LogDebugMapDetails = chkLogMapDetails.Checked;
        }

        private void chkLogMapTasks_CheckedChanged(object sender, EventArgs e)
        {
            _map.LogDebugMapTasks = chkLogMapTasks.Checked;
        }

        /// <summary>
        /// Message 210 appears only when the user checks the box. The map is written in every case,
        /// including when the debug cascade unchecks the box.
        /// </summary>
        private void chkValidate_CheckedChanged(object sender, EventArgs e)
        {

            if (!_init && chkValidate.Checked)
            {
                MessageHelper.Show(210,
                                  MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            _map.ValidateDataTypes = chkValidate.Checked;
        }

        /// <summary>
        /// Unchecking removes the chosen user from both the text box and the map at once, so
        /// turning the option back on needs a new lookup.
        /// </summary>
        private void chkRunAsUser_CheckedChanged(object sender, EventArgs e)
        {
            if (chkRunAsUser.Checked)
            {
                this.btnUserLookup.Enabled = true;
            }
            else
            {
                this.btnUserLookup.Enabled = false;
                txtRunMapAsUser.Text = String.Empty;
                _map.RunMapAsUser = String.Empty;
            }
        }

        /// <summary>
        /// The lookup form is filled from a query of AdUser and AdUserName in the User table, and
        /// it returns its selection into txtRunMapAsUser.
        /// </summary>
        private void btnUserLookup_Click(object sender, EventArgs e)
        {

            List<ReturnToTextBoxOption> returns = new List<ReturnToTextBoxOption>()
            { 
                new ReturnToTextBoxOption( this.txtRunMapAsUser, 0 )
            };

            List<ColumnOption> columns = new List<ColumnOption>()
            {
                new ColumnOption("AdUser","AdUser",true),
                new ColumnOption("AdUserName","AdUserName",true)
            };

            FormLookup flook = new FormLookup(
                new DataTableLookupOption(
                    EntityBase.ReturnSQLResults("Select AdUser, AdUserName from [User]"),
                    "User Lookup", "Users", returns, columns)
                );

            flook.ShowDialog();
            flook.Dispose();

            // The map takes whatever the text box holds once the modal dialog returns, whatever
            // the dialog's result.
            _map.RunMapAsUser = this.txtRunMapAsUser.Text;
        }

        /// <summary>
        /// Success and failure on no data exclude each other. Checking this box unchecks the other,
        /// whose handler then writes false, and the map flag is also cleared directly. Unchecking
        /// it leaves the other box as it is.
        /// </summary>
        private void chkReturnSuccessIfNoData_CheckedChanged(object sender, EventArgs e)
        {
            _map.ReturnSuccessIfNoData = this.chkReturnSuccessIfNoData.Checked;
            if (chkReturnSuccessIfNoData.Checked == true)
            {
                this.chkReturnFailIfNoData .Checked = false;
                _map.ReturnFailIfNoData = false ;
            }

        }

        /// <summary>
        /// Mirrors the success handler, so at most one of the two flags is true after any user
        /// change.
        /// </summary>
        private void chkReturnFailIfNoData_CheckedChanged(object sender, EventArgs e)
        {
            _map.ReturnFailIfNoData = this.chkReturnFailIfNoData.Checked;
            if (chkReturnFailIfNoData.Checked == true)
            {
                this.chkReturnSuccessIfNoData .Checked = false;
                _map.ReturnSuccessIfNoData = false;
            }

        }

        private void chkLogDebugSchedule_CheckedChanged(object sender, EventArgs e)
        {
            _map.LogDebugSchedule = this.chkLogDebugSchedule.Checked;
        }

        private void chkLogWebservice_CheckedChanged(object sender, EventArgs e)
        {
            _map.LogDebugWebservice = this.chkLogWebservice.Checked;
        }

      
    }
}
