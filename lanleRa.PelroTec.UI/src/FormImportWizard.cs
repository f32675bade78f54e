/*
 * Runs a multi-page wizard that gathers selected entities into typed lists, resolves their invalid
 * tenant references and then saves everything on a background worker. The load handler builds
 * fixed category nodes in the selection tree. The lists of maps, real time data sources,
 * translation tables, templates, variables, connector objects and default connections are the
 * shared state that the import worker later reads. A validation worker runs first, and its
 * completion handler picks the next page. The import worker reports each item twice, once as a
 * step and once as a result, and the UI thread turns these into labels, a progress bar, a
 * newest-first log and result rows. The form cannot close while either worker is running.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraWaitForm;
using DevExpress.XtraWizard;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Import;
using Newtonsoft.Json;

namespace lanleRa.PelroTec.UI
{
    public partial class FormImportWizard : PelroTecXtraForm
    {
        private const string ButtonNext = "Next";
        private const string ButtonImport = "Import";

        /// <summary>
        /// Set when the user asks to cancel. The validation worker's completion handler checks it
        /// and closes the form, because FormClosing refuses to close while that worker is busy.
        /// </summary>
        private bool _cancelClicked;
        private TreeListNode _connectorObjectNode;
        private TreeListNode _connectorObjectToImport;

        /// <summary>
        /// Each pair holds the connector that owns an imported entity and the entity itself. The
        /// import asks that connector for display values and passes the entity to it to be handled.
        /// </summary>
        private IList<KeyValuePair<Connector, EntityBase>> _connectorObjects =
            new List<KeyValuePair<Connector, EntityBase>>();

        private TreeListNode _dataSourceNode;
        private TreeListNode _defaulConnectionsNode;

        /// <summary>
        /// Only the connector from the first pair is used during the import. It serves every entry,
        /// and the actual import works from the child nodes of the default connections tree node,
        /// not from these pairs.
        /// </summary>
        private IList<KeyValuePair<Connector, EntityBase>> _defaultConnections =
            new List<KeyValuePair<Connector, EntityBase>>();

        private TreeListNode _defConnectionToImport;
        private List<string> _existingMaps = new List<string>();
        private string[] _files;
        private string _filePath;
        private List<string> _groups = new List<string>();
        private List<string> _groupNodes = new List<string>();
        private TreeListNode _groupsNode;
        private DataTable _import = new DataTable("Import");
        private ImportHelper _importHelper;
        private BackgroundWorker _importWorker;
        private DataTable _invalidEntities = new DataTable("InvalidEntities");
        private BackgroundWorker _invalidObjectWorker;
        /// <summary>
        /// Objects whose tenant references could not be resolved. The routing after validation and
        /// the two "use default" check boxes both filter this list by object type: real time data
        /// sources and maps belong on the data source page, and translation tables belong on the
        /// destination page.
        /// </summary>
        private IList<InvalidImportObject> _invalidTenantObjects = new List<InvalidImportObject>();
        private bool _isWpSelectEntitySetup;
        private TreeListNode _mapNode;
        private bool _mapSelectionChanged;

        private IList<Map> _maps = new List<Map>();
        private TreeListNode _mapsToImport;
        /// <summary>
        /// Re-entrancy guard shared by both "use default" check boxes. It is true only while a
        /// handler unchecks its own box after the user cancels, so the nested CheckedChanged call
        /// returns before it wipes any tenant setup.
        /// </summary>
        private bool _programDsCheckChange;

        private IList<RealTimeDataSourceBase> _realTimeDataSources = new List<RealTimeDataSourceBase>();
        private TreeListNode _realTimeToImport;
        private IList<ScriptTemplate> _scriptTemplates = new List<ScriptTemplate>();
        private IList<MssqlCommandTemplate> _mssqlCommandTemplates = new List<MssqlCommandTemplate>();
        private IList<TaskSendMailTemplate> _mailTemplates = new List<TaskSendMailTemplate>();
        private List<string> _selectedIds = new List<string>();
        private InvalidImportObject _selectedInvalidObject;
        private TreeListNode _selectedNode;
        private TreeListNode _salesForceNode;
        private TreeListNode _scriptTemplateNode;
        private TreeListNode _mssqlCommandTemplateNode;
        private TreeListNode _mailTemplateNode;
        private TreeListNode _scriptTemplateToImport;
        private TreeListNode _mssqlCommandTemplateToImport;
        private TreeListNode _mailTemplateToImport;
        private TreeListNode _templateNode;
        private TreeListNode _translationNode;
        private IList<TranslationTable> _translationTables = new List<TranslationTable>();
        private TreeListNode _transTableToImport;
        private IList<GlobalVariable> _variables = new List<GlobalVariable>();
        private TreeListNode _variableNode;
        private TreeListNode _variableToImport;

        private IContainer components;
        private WizardControl wizardControl;
        private WizardPage wpFileSelection;
        private WizardPage wpSelectEntity;
        private WizardPage wpDataSourceSetup;
        private WizardPage wpDestinationSetup;
        private WizardPage wpImportVerify;
        private WizardPage wpProcessImport;
        private WizardPage wpInvalidEntities;
        private LabelControl labelControl1;
        private ButtonEdit txtFile;
        private CompletionWizardPage completionWizardPage;
        private TreeList treeListImport;
        private TreeListColumn treeListColumn1;
        private GridControl gridDataSource;
        private GridView gvDataSource;
        private GridColumn colDsMapId;
        private GridColumn colDsDescription;
        private GridColumn colDsType;
        private GridColumn colDsIsSetup;
        private CheckEdit chkDsUseDefault;
        private TreeListColumn treeListColumn2;
        private GridColumn colDsButton;
        private RepositoryItemButtonEdit repositoryItemButtonDataSource;
        private PanelControl panelControl1;
        private CheckEdit chkDestinationUseDefault;
        private PanelControl panelControl2;
        private GridControl gridDestinationTenants;
        private GridView gvDestination;
        private GridColumn gridColumn1;
        private GridColumn gridColumn2;
        private GridColumn gridColumn3;
        private GridColumn gridColumn4;
        private RepositoryItemButtonEdit repositoryItemButtonDestination;
        private TreeList treeListSelectedForImport;
        private TreeListColumn treeListColumn3;
        private TreeListColumn treeListColumn4;
        private MemoEdit memoEditProcessing;
        private ProgressBarControl progressBarControl;
        private LabelControl lblImport2;
        private LabelControl lblImport1;
        private LabelControl lblImportHeader;
        private ProgressPanel progressPanel;
        private GridControl gridInvalidEntities;
        private GridView gvInvalidEntities;
        private GridColumn gridInvalidEntityType;
        private GridColumn gridInvalidDescription;
        private GridColumn gridInvalidError;
        private RepositoryItemMemoEdit repositoryItemMemoEdit1;
        private GridControl gridComplete;
        private GridView dgvComplete;
        private GridColumn gridColumn6;
        private GridColumn colImportDesc;
        private GridColumn colImportEntity;
        private GridColumn colImportSuccess;
        private GridColumn colImportError;
        private RepositoryItemMemoEdit repositoryItemMemoEdit2;
        private TableLayoutPanel tableLayoutPanel;
        private TableLayoutPanel tableLayoutPanel2;
        private CheckEdit checkEditLoadFromWeb;
        private WizardPage wpWebTemplates;
        private TreeList treeListFiles;
        private TreeListColumn treeListColumn5;
        private TreeListColumn treeListColumn6;
        private TableLayoutPanel tableLayoutPanel3;
        private LabelControl labelDescription;
        private LabelControl labelArticle;
        private LabelControl labelDownloadLink;
        private HyperLinkEdit hyperLinkEditDownload;

        public FormImportWizard()
        {
            InitializeComponent();
        }

        private void FormImportWizard_Load(object sender, EventArgs e)
        {
            // If the user check fails, the tree stays empty and no category nodes exist. Later
            // code that reads these node fields relies on this handler having finished.
            if (!CheckUser()) return;

            txtFile.Text = string.Empty;
            // Root category nodes are stored in fields so that later selection code can add
            // children under the right category. The three template kinds are nested under one
            // "Templates" parent, while the groups node goes into the separate files tree.
            _mapNode = treeListImport.AppendNode(new object[] { "Maps" }, null);
            _connectorObjectNode = treeListImport.AppendNode(new object[] { "Connector Objects" }, null);
            _dataSourceNode = treeListImport.AppendNode(new object[] { "Real Time Data Sources" }, null);
            _translationNode = treeListImport.AppendNode(new object[] { "Translation Tables" }, null);
            _templateNode = treeListImport.AppendNode(new object[] { "Templates" }, null);
            _scriptTemplateNode = treeListImport.AppendNode(new object[] { "Script Templates" }, _templateNode);
            _mssqlCommandTemplateNode = treeListImport.AppendNode(new object[] { "Mssql Command Templates" }, _templateNode);
            _mailTemplateNode = treeListImport.AppendNode(new object[] { "Mail Templates" }, _templateNode);

            _variableNode = treeListImport.AppendNode(new object[] { "User Variables" }, null);
            _defaulConnectionsNode = treeListImport.AppendNode(new object[] { "Default Connections" }, null);
            _groupsNode = treeListFiles.AppendNode(new object[] { "Groups" }, null);
            progressPanel.Visible = false;
        }

        private void FormImportWizard_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Either running worker cancels the close, so the form stays open until the worker
            // finishes. Without this, the workers would go on touching controls on a disposed
            // form.
            if ((_importWorker != null) && (_importWorker.IsBusy)) e.Cancel = true;
            if ((_invalidObjectWorker != null) && (_invalidObjectWorker.IsBusy)) e.Cancel = true;
        }

        private void _edit_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Symbols such as '+' or '$', spaces and apostrophes are swallowed at once. Letters,
            // digits and control keys like Backspace are neither symbols nor punctuation, so they
            // pass through.
            if ((char.IsSymbol(e.KeyChar)) || (e.KeyChar == ' ') || (e.KeyChar == '\''))
            {
                e.Handled = true;
                return;
            }

            // Punctuation is swallowed as well, with underscore as the only exception. For
            // example, '-' and '.' are rejected while '_' is typed normally.
            if ((!char.IsPunctuation(e.KeyChar)) || (e.KeyChar == '_')) return;
            e.Handled = true;
        }

        private void _edit_Validating(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// Runs on the worker thread and imports each category in a fixed order: real time data
        /// sources, translation tables, the three template kinds, variables, connector objects,
        /// default connections and finally maps. Each item first sends an ImportProgressEventArgs
        /// and then an ImportCompleteEventArgs through ReportProgress. The percentage argument is
        /// always 1 and is ignored, because the handler reads only UserState.
        /// </summary>
        private void _importWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Real Time Data Sources
            foreach (var realTimeDataSource in _realTimeDataSources)
            {
                _importWorker.ReportProgress(1,
                    new ImportProgressEventArgs(true, "Real Time Data Source",
                        realTimeDataSource.EntityTechnicalName, realTimeDataSource.GetEntityFriendlyName()));

                try
                {
                    // If this throws, the item is logged as failed and the loop moves on to the
                    // next data source, so one bad item does not stop the import.
                    ProcessRealTimeDataSource(realTimeDataSource);
                }
                catch (Exception ex)
                {
                    _importWorker.ReportProgress(1,
                        new ImportCompleteEventArgs(false, "Real Time Data Source",
                            realTimeDataSource.EntityTechnicalName, ex.Message));
                    continue;
                }

                _importWorker.ReportProgress(1,
                    new ImportCompleteEventArgs(true, "Real Time Data Source", realTimeDataSource.EntityTechnicalName,
                        string.Empty));
            }

            // Translation Tables
            foreach (var translationTable in _translationTables)
            {
                _importWorker.ReportProgress(1,
                    new ImportProgressEventArgs(true, "Translation Table", translationTable.Id,
                        translationTable.DisplayName));

                // Translation tables are matched on Id and fully replaced: the stored copy is
                // deleted before the imported one is saved, so nothing from the old record
                // survives.
                try
                {
                    var existing = EntityBase.Get<TranslationTable>(translationTable.Id);
                    if (existing != null)
                        existing.Delete();
                    translationTable.Save();
                }
                catch (Exception ex)
                {
                    _importWorker.ReportProgress(1,
                        new ImportCompleteEventArgs(false, "Translation Table", translationTable.Id, ex.Message));
                    continue;
                }

                _importWorker.ReportProgress(1,
                    new ImportCompleteEventArgs(true, "Translation Table", translationTable.Id,
                        string.Empty));
            }

            // ScriptTemplate
            foreach (var scriptTemplate in _scriptTemplates)
            {
                _importWorker.ReportProgress(1,
                    new ImportProgressEventArgs(true, "Script Template", scriptTemplate.Name,
                        scriptTemplate.Description));

                // Templates are matched on Name, not on an id, and replaced in the same
                // delete-then-save way. An imported template therefore overwrites any stored
                // template that has the same name.
                try
                {
                    var existing = EntityBase.Get<ScriptTemplate>(scriptTemplate.Name);
                    if (existing != null)
                        existing.Delete();
                    scriptTemplate.Save();
                }
                catch (Exception ex)
                {
                    _importWorker.ReportProgress(1,
                        new ImportCompleteEventArgs(false, "Script Template", scriptTemplate.Name, ex.Message));
                    continue;
                }

                _importWorker.ReportProgress(1,
                    new ImportCompleteEventArgs(true, "Script Template", scriptTemplate.Name,
                        string.Empty));
            }

            // MssqlCommandTemplate
            foreach (var mssqlCommandTemplate in _mssqlCommandTemplates)
            {
                _importWorker.ReportProgress(1,
                    new ImportProgressEventArgs(true, "Mssql Command Template", mssqlCommandTemplate.Name,
                        mssqlCommandTemplate.Description));

                try
                {
                    var existing = EntityBase.Get<MssqlCommandTemplate>(mssqlCommandTemplate.Name);
                    if (existing != null)
                        existing.Delete();
                    mssqlCommandTemplate.Save();
                }
                catch (Exception ex)
                {
                    _importWorker.ReportProgress(1,
                        new ImportCompleteEventArgs(false, "Mssql Command Template", mssqlCommandTemplate.Name, ex.Message));
                    continue;
                }

                _importWorker.ReportProgress(1,
                    new ImportCompleteEventArgs(true, "Mssql Command Template", mssqlCommandTemplate.Name,
                        string.Empty));
            }

            // MailTemplate
            foreach (var taskSendMailTemplate in _mailTemplates)
            {
                _importWorker.ReportProgress(1,
                    new ImportProgressEventArgs(true, "Mail Template", taskSendMailTemplate.Name,
                        taskSendMailTemplate.Description));

                try
                {
                    var existing = EntityBase.Get<TaskSendMailTemplate>(taskSendMailTemplate.Name);
                    if (existing != null)
                        existing.Delete();
                    taskSendMailTemplate.Save();
                }
                catch (Exception ex)
                {
                    _importWorker.ReportProgress(1,
                        new ImportCompleteEventArgs(false, "Mail Template", taskSendMailTemplate.Name, ex.Message));
                    continue;
                }

                _importWorker.ReportProgress(1,
                    new ImportCompleteEventArgs(true, "Mail Template", taskSendMailTemplate.Name,
                        string.Empty));
            }
            
            // Save Variables
            foreach (var variable in _variables)
            {
                _importWorker.ReportProgress(1,
                    new ImportProgressEventArgs(true, "Global Variable", variable.Name, string.Empty));

                // Variables are merged rather than replaced. When one with the same name exists,
                // only its Value is overwritten and its other properties stay as they were.
                // Otherwise the imported variable is saved as new.
                var existing = GlobalVariable.FindByName(variable.Name);

                if (existing != null)
                {
                    existing.Value = variable.Value;
                    existing.Save();
                }
                else
                {
                    variable.Save();

                }

                _importWorker.ReportProgress(1,
                    new ImportCompleteEventArgs(true, "Global Variable", variable.Name,
                        string.Empty));
            }

            // Import ConnectorObjects
            foreach (var variable in _connectorObjects)
            {
                // The connector supplies the display strings for its own entity. The first string
                // labels the item in the log, and the second is shown as the detail line.
                var vals = variable.Key.GetConnectorImportObjectFriendlyValue(variable.Value);
                _importWorker.ReportProgress(1,
                    new ImportProgressEventArgs(true, "Connector Object", vals[0], vals[1]));

                string exceptionMessage;
                // Connector objects report failure through the out message instead of by throwing.
                // An empty or null message counts as success.
                variable.Key.HandleConnectorImportObjects(variable.Value, out exceptionMessage);

                if (!string.IsNullOrEmpty(exceptionMessage))
                    _importWorker.ReportProgress(1,
                        new ImportCompleteEventArgs(false, "Connector Object", vals[0], exceptionMessage));
                else
                    _importWorker.ReportProgress(1,
                        new ImportCompleteEventArgs(true, "Connector Object", vals[0],
                            string.Empty));
            }

            // Import Default Connections
            Connector connector = null;

            // This loop only reports progress and success for each pair. The saving happens
            // afterwards, once per tree node, through the connector taken from the first pair.
            foreach (var defaultConnection in _defaultConnections)
            {
                connector = _defaultConnections[0].Key;
                var vals = connector.GetDefaultConnectionDisplayValue(defaultConnection.Value);
                _importWorker.ReportProgress(1,
                    new ImportProgressEventArgs(true, "Default Connection", vals[0], string.Empty));

                _importWorker.ReportProgress(1,
                    new ImportCompleteEventArgs(true, "Default Connection", vals[0],
                        string.Empty));
            }

            // The connector stays null when there are no default connections, and in that case the
            // tree nodes are never handed to it.
            if (connector != null)
            {
                foreach (TreeListNode con in _defaulConnectionsNode.Nodes)
                {
                    connector.HandleDefaultConnectionImport(con);
                }
            }

            // Maps are processed last. As with data sources, an exception is logged as a failed
            // result and the loop continues with the next map.
            foreach (var map in _maps)
            {
                _importWorker.ReportProgress(1, new ImportProgressEventArgs(true, "Map", map.Id, map.MapDescription));

                try
                {
                    ProcessMap(map);
                }
                catch (Exception ex)
                {
                    _importWorker.ReportProgress(1,
                        new ImportCompleteEventArgs(false, "Map", map.Id, ex.Message));
                    continue;
                }

                _importWorker.ReportProgress(1, new ImportCompleteEventArgs(true, "Map", map.Id, string.Empty));
            }
        }

        /// <summary>
        /// Runs on the UI thread, so it is the only place where the worker's messages reach the
        /// controls. The type of UserState tells a step message from a result message.
        /// </summary>
        private void _importWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.UserState is ImportProgressEventArgs)
            {
                var results = (ImportProgressEventArgs)e.UserState;
                if (results.Step)
                {
                    // A step updates the header and the entity labels. The second label is hidden
                    // when there is no entity value, so a value from an earlier item does not
                    // linger on screen.
                    lblImportHeader.Text = $"Processing {results.Description}";
                    lblImport1.Text = results.EntityTechnicalValue;
                    if (string.IsNullOrEmpty(results.EntityValue))
                    {
                        lblImport2.Visible = false;
                    }
                    else
                    {
                        lblImport2.Visible = true;
                        lblImport2.Text = results.EntityValue;
                    }

                    // New lines are added at the top of the log, so the latest activity is always
                    // visible. The progress bar moves forward by one for each step message, not
                    // for each result.
                    memoEditProcessing.Text =
                        $"Importing {results.Description} : {results.EntityTechnicalValue}{Environment.NewLine}{memoEditProcessing.Text}";
                    progressBarControl.Increment(1);
                }
                else
                {
                    memoEditProcessing.Text = $"{results.Description}{Environment.NewLine}{memoEditProcessing.Text}";
                }
            }

            if (e.UserState is ImportCompleteEventArgs)
            {
                var results = (ImportCompleteEventArgs)e.UserState;
                var outcome = results.Successful ? "Successful" : "Failed";
                // Each result also becomes a record for the completion page. Both successes and
                // failures are recorded, with the failure's error message as the error text.
                memoEditProcessing.Text =
                    $"{results.Description} {results.EntityTechnicalValue} - Import {outcome}{Environment.NewLine}{memoEditProcessing.Text}";
                AddImportCompleteRecord(results);
            }
        }

        private void _importWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Next is enabled only after the worker ends, so the user cannot reach the completion
            // page while results are still arriving.
            if (e.Error != null)
                memoEditProcessing.Text =
                    $"Import stopped, remaining items were not imported: {e.Error.Message}{Environment.NewLine}{memoEditProcessing.Text}";
            wpProcessImport.AllowNext = true;
        }

        private void _invalidObjectWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Checks the tenant references of data sources, then of destinations, and fills the
            // invalid lists. Clearing the flag marks the current map selection as checked.
            ValidateDataSourceTenants();
            ValidateDestinationTenants();
            _mapSelectionChanged = false;
        }

        private void _invalidObjectWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A cancel requested during validation is carried out here, because the worker has
            // stopped and FormClosing will now allow the close.
            if (_cancelClicked)
            {
                Close();
                return;
            }

            wpSelectEntity.AllowNext = true;
            wpSelectEntity.AllowBack = true;
            progressPanel.Visible = false;

            // Routing goes from the most serious case down. Invalid entities come first, then
            // unresolved data source tenants (real time data sources or maps), then translation
            // table destinations. When nothing needs fixing, the wizard goes straight to
            // verification.
            if (_invalidEntities.Rows.Count > 0)
            {
                wizardControl.SelectedPage = wpInvalidEntities;
                return;
            }

            //Controls Data Source Tenants
            if (_invalidTenantObjects.Any(x =>
                x.ObjectType == InvalidImportObject.ObjectTypes.RealTimeDsType ||
                x.ObjectType == InvalidImportObject.ObjectTypes.MapType))
            {
                wizardControl.SelectedPage = wpDataSourceSetup;
                return;
            }

            if (_invalidTenantObjects.Any(x => x.ObjectType == InvalidImportObject.ObjectTypes.TransTableType))
            {
                wizardControl.SelectedPage = wpDestinationSetup;
                return;
            }

            wizardControl.SelectedPage = wpImportVerify;
        }

        private void checkEditLoadFromWeb_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkEditLoadFromWeb.Checked)
            {
                txtFile.Enabled = false;
                // Loading from the web needs no file, so Next is allowed at once. When this is
                // unchecked, Next depends again on whether a file path has been entered.
                wpFileSelection.AllowNext = true;
            }
            else
            {
                txtFile.Enabled = true;
                wpFileSelection.AllowNext = !string.IsNullOrEmpty(txtFile.Text);
            }
        }
        
        private void chkDsUseDefault_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDsUseDefault.Checked)
            {
                // The user must confirm, because this replaces any tenant mapping already set up
                // by hand for data sources and maps.
                var results = MessageHelper.Show(
                    "This will override all data sources that have been setup with the default on the connector. Do you wish to continue?",
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                if (results == DialogResult.Cancel)
                {
                    // Unchecking the box here fires this handler again. The guard makes that
                    // nested call return at once instead of clearing the existing setups.
                    _programDsCheckChange = true;
                    chkDsUseDefault.Checked = false;
                    _programDsCheckChange = false;
                    return;
                }

                foreach (var invalidImportObject in _invalidTenantObjects.Where(x =>
                    x.ObjectType == InvalidImportObject.ObjectTypes.RealTimeDsType ||
                    x.ObjectType == InvalidImportObject.ObjectTypes.MapType))
                {
                    // Every invalid tenant of a data source or map gets the connector's default
                    // and is marked as set up. The per-row edit button is then disabled, so the
                    // defaults cannot be changed one row at a time.
                    invalidImportObject.UpdateInvalidTenantsWithDefault();
                    invalidImportObject.IsSetup = true;
                }

                SetDataSourceGridData();
                repositoryItemButtonDataSource.Enabled = false;
            }
            else
            {
                if (_programDsCheckChange) return;

                foreach (var invalidImportObject in _invalidTenantObjects.Where(x =>
                    x.ObjectType == InvalidImportObject.ObjectTypes.RealTimeDsType ||
                    x.ObjectType == InvalidImportObject.ObjectTypes.MapType))
                {
                    // A real uncheck by the user clears every new technical name and marks the
                    // objects as not set up, so each one has to be configured again by hand.
                    foreach (var tenant in invalidImportObject.InvalidTenants) tenant.NewTechnicalName = string.Empty;
                    invalidImportObject.IsSetup = false;
                }

                SetDataSourceGridData();
                repositoryItemButtonDataSource.Enabled = true;
            }
        }

        private void chkDestinationUseDefault_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDestinationUseDefault.Checked)
            {
                var results = MessageHelper.Show(
                    "This will override all destinations that have been setup with the default on the connector. Do you wish to continue?",
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                if (results == DialogResult.Cancel)
                {
                    _programDsCheckChange = true;
                    chkDestinationUseDefault.Checked = false;
                    _programDsCheckChange = false;
                    return;
                }

                // Same confirm, guard and default flow as for data sources, but it works only on
                // translation table objects, which appear on the destination page.
                foreach (var invalidImportObject in _invalidTenantObjects.Where(x =>
                    x.ObjectType == InvalidImportObject.ObjectTypes.TransTableType))
                {
                    invalidImportObject.UpdateInvalidTenantsWithDefault();
                    invalidImportObject.IsSetup = true;
                }

                SetDestinationGridData();
                // Here only the first button of the repository item is toggled, while the data
                // source page toggles the whole repository item.
                repositoryItemButtonDestination.Buttons[0].Enabled = false;
            }
            else
            {
                if (_programDsCheckChange) return;

                foreach (var invalidImportObject in _invalidTenantObjects.Where(x =>
                    x.ObjectType == InvalidImportObject.ObjectTypes.TransTableType))
                {
                    // Clears the destination tenant names and marks the objects as not set up,
                    // which re-enables manual setup row by row.
                    foreach (var tenant in invalidImportObject.InvalidTenants) tenant.NewTechnicalName = string.Empty;
                    invalidImportObject.IsSetup = false;
                }

                SetDestinationGridData();
                repositoryItemButtonDestination.Buttons[0].Enabled = true;
            }
        }
    }
}
