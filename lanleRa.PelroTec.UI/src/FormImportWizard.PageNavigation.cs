/*
 * Runs a Windows Forms wizard that loads saved configuration entities from local files or online
 * templates, lets the user tick what to import, checks for overwrites and tenant setup, and then
 * imports. The Next and Back handlers route between pages, often skipping pages that have nothing
 * to show. They decide this from state shared across the form: the lazily created _importHelper,
 * the _invalidEntities table, the _invalidTenantObjects list and the _mapSelectionChanged flag.
 * SelectedPageChanged then runs the setup method for whichever page appears. The helper methods
 * fill the import tree with one node per entity, storing the entity in the node's Tag. They later
 * gather the checked leaf nodes into the selected-for-import tree and into connector and entity
 * pairs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.UI
{
    public partial class FormImportWizard : PelroTecXtraForm
    {
        #region - Handlers -

        /// <summary>
        /// Handles the Next button. Every branch that picks a page itself sets e.Handled, so the
        /// wizard control does not also step to its default next page. Branches that leave
        /// e.Handled false let the default step happen. For example, on the entity page with no
        /// invalid entities and no tenant problems, the user jumps straight to the verify page.
        /// </summary>
        private void wizardControl_NextClick(object sender, DevExpress.XtraWizard.WizardCommandButtonClickEventArgs e)
        {
            if (e.Page.Name == wpFileSelection.Name)
            {
                // On the web-template path, the helper is built without a file list and the tree
                // of online files is filled. e.Handled stays false, so the wizard moves on by its
                // own page order.
                if (checkEditLoadFromWeb.Checked)
                {
                    if (_importHelper == null)
                        _importHelper = new ImportHelper();
                    PopulateTreeListFiles();
                }
                else
                {
                    // The helper is created only once. If it already exists from an earlier pass,
                    // it is reused and a changed _files list is not handed to a new helper here.
                    if (_importHelper == null)
                        _importHelper = new ImportHelper(_files);

                    // The count is taken first, and the list of objects that failed to deserialize
                    // is read straight after it.
                    var count = _importHelper.CountEntities();

                    if (_importHelper.InvalidDeserialiseObjects.Count > 0)
                    {
                        // Builds one block per failed object: an "Id : Description" line, a line
                        // for each of its data source or destination connectors that is not set
                        // up, and a blank separator line. The text becomes the detail of the
                        // prompt.
                        var message = new StringBuilder();
                        foreach (var id in _importHelper.InvalidDeserialiseObjects)
                        {
                            message.AppendFormat("{0} : {1}{2} ", id.Id, id.Description, Environment.NewLine);
                            if (!id.IsDataSourceConnectorSetup)
                                message.AppendFormat("- Data Source Connector : {0} has not been setup.{1}",
                                    id.DataSourceConnectorNiceName, Environment.NewLine);
                            if (!id.IsDestinationConnectorSetup)
                                message.AppendFormat("- Destination Connector : {0} has not been setup.{1}",
                                    id.DestinationConnectorNiceName, Environment.NewLine);
                            message.AppendLine("");
                        }

                        var result = MessageHelper.ShowDetail("The following objects in the import files failed to de-serialize. Do you want to continue?",
                            MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, message.ToString());

                        // Cancel keeps the user on the file page. OK carries on to the count check
                        // and the entity page.
                        if (result == DialogResult.Cancel)
                        {
                            e.Handled = true;
                            return;
                        }
                    }

                    if (count == 0)
                    {
                        MessageHelper.Show(213, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        e.Handled = true;
                        return;
                    }
                    
                    // Otherwise the local-file path moves to the entity page itself and marks the
                    // click handled.
                    wizardControl.SelectedPage = wpSelectEntity;
                    
                    e.Handled = true;
                    return;
                }
            }

            // On the entity page, if nothing is checked in any category and no realtime data
            // source is selected, the wizard goes straight to the completion page. Otherwise it
            // checks for overwrites and tenant setup.
            if (e.Page.Name == wpSelectEntity.Name)
            {
                bool realTimeDataSource = false;
                // realTimeDataSource starts false and is passed by ref, so the helper can set it
                // while walking the data source nodes.
                IsRealTimeDataSourceSelected(ref realTimeDataSource, _dataSourceNode);

                // The nested checks run in a fixed order: maps, translations, script templates,
                // MSSQL command templates, mail templates, variables, connector objects, default
                // connections. The first category with a checked item ends the chain. The first
                // six look only at the direct children of their category node, while connector
                // objects and default connections use their own helpers.
                var anyMapSelected = _mapNode.Nodes.Cast<TreeListNode>().Any(node => node.Checked);

                // if any is selected, skip existing map check
                if (anyMapSelected == false)
                {
                    var anyTranslationSelected = _translationNode.Nodes.Cast<TreeListNode>().Any(node => node.Checked);

                    // if any is selected, skip existing map check
                    if (anyTranslationSelected == false)
                    {
                        var anyScriptSelected = _scriptTemplateNode.Nodes.Cast<TreeListNode>().Any(node => node.Checked);

                        // if any is selected, skip existing map check
                        if (anyScriptSelected == false)
                        {
                            var anyMssqlCommandSelected = _mssqlCommandTemplateNode.Nodes.Cast<TreeListNode>().Any(node => node.Checked);

                            // if any is selected, skip existing map check
                            if (anyMssqlCommandSelected == false)
                            {
                                var anyMailSelected = _mailTemplateNode.Nodes.Cast<TreeListNode>().Any(node => node.Checked);

                                // if any is selected, skip existing map check
                                if (anyMailSelected == false)
                                {
                                    var anyGlobalVariableSelected = _variableNode.Nodes.Cast<TreeListNode>().Any(node => node.Checked);

                                    // if any is selected, skip existing map check
                                    if (anyGlobalVariableSelected == false)
                                    {

                                        var anyConnectorObjectSelected = ConnectorObjectSelected(_connectorObjectNode);

                                        if (anyConnectorObjectSelected == false)
                                        {
                                            var anyDefaultConnectionSelected = DefaultConnectionSelected(_defaulConnectionsNode);
                                            // if any is selected, skip existing map check
                                            if (anyDefaultConnectionSelected == false)
                                            {
                                                // if any is selected, skip existing map check
                                                if (realTimeDataSource == false)
                                                {
                                                    wizardControl.SelectedPage = completionWizardPage;

                                                    e.Handled = true;
                                                    return;
                                                }
                                            }
                                        }
                                    }

                                }

                            }
                        }
                    }
                }

                // only check for existing maps if any mapes are actually checked for import.
                // SM-583
                var existingMapIds = EntityBase.ReturnSQLResults("Select MapId From Map");
                // Collects the ids of checked maps that already exist in the database. Each one is
                // a map the import would overwrite.
                var existingMaps = new List<string>();
                foreach (var node in _mapNode.Nodes.Cast<TreeListNode>())
                {
                    // Only nodes whose Tag is a Map are considered. A checked node carrying any
                    // other tag is ignored.
                    if (node.Tag is Map && node.Checked)
                    {
                        var map = (Map) node.Tag;
                        if (existingMapIds.Contains(map.Id))
                            existingMaps.Add(map.Id);
                    }
                }

                // The field is replaced on every pass, so it never keeps ids from an earlier visit
                // to this page.
                _existingMaps = existingMaps;

                if (_existingMaps.Count > 0)
                {
                    var stringBuilder = new StringBuilder();
                    stringBuilder.AppendLine("Following maps already exist. Are you sure you want to overwrite them? ");
                    foreach (var map in _existingMaps)
                    {
                        stringBuilder.AppendLine(string.Format("- {0}", map));
                    }
                    // No keeps the user on the entity page to change the selection. Yes continues
                    // to validation.
                    if (MessageHelper.Show(stringBuilder.ToString(), MessageBoxButtons.YesNo,
                                         MessageBoxIcon.Asterisk) == DialogResult.No)
                    {
                        e.Handled = true;
                        return;
                    }
                }

                // only check tenant mappings when map has been changed
                // SM-576 Only show Destination setup when the user is about to import a mapping that has a single tenant
                if (_mapSelectionChanged == false)
                {
                    // When the map selection has not changed, the validation results from the
                    // previous run are reused rather than rebuilt. Routing then goes to the first
                    // page that has something to show: invalid entities, then data source setup,
                    // then destination setup, and otherwise verify.
                    if (_invalidEntities.Rows.Count > 0)
                    {
                        wizardControl.SelectedPage = wpInvalidEntities;
                        e.Handled = true;
                        return;
                    }

                    if (
                        _invalidTenantObjects.Any(
                            x =>
                                x.ObjectType == InvalidImportObject.ObjectTypes.DataSource ||
                                x.ObjectType == InvalidImportObject.ObjectTypes.TenantMapping))
                    {
                        wizardControl.SelectedPage = wpDataSourceSetup;
                        e.Handled = true;
                        return;
                    }

                    if (_invalidTenantObjects.Any(x => x.ObjectType == InvalidImportObject.ObjectTypes.Destination))
                    {
                        wizardControl.SelectedPage = wpDestinationSetup;
                        e.Handled = true;
                        return;
                    }

                    wizardControl.SelectedPage = wpImportVerify;
                    e.Handled = true;
                    return;
                }

                // Reached only when the selection changed. Both use-default boxes are cleared
                // before validation runs again.
                chkDsUseDefault.Checked = false;
                chkDestinationUseDefault.Checked = false;

                progressPanel.Description = "Validating import data source and destinations....";
                progressPanel.Visible = true;

                // Back and Next are turned off while validation runs in the background, so the
                // user cannot leave the page partway through.
                wpSelectEntity.AllowNext = false;
                wpSelectEntity.AllowBack = false;

                // Build invalid data source / destination list, Run in background thread. SM-602
                _invalidObjectWorker = new BackgroundWorker();
                _invalidObjectWorker.WorkerSupportsCancellation = true;
                _invalidObjectWorker.RunWorkerCompleted += _invalidObjectWorker_RunWorkerCompleted;
                _invalidObjectWorker.DoWork += _invalidObjectWorker_DoWork;
                _invalidObjectWorker.RunWorkerAsync();

                // The click is handled with no page change, so the user stays on the entity page
                // while the worker runs.
                e.Handled = true;
                return;
            }

            // From the invalid entities page, Next goes to data source setup if any DataSource or
            // TenantMapping problem exists. Otherwise it goes to destination setup if any
            // Destination problem exists, and otherwise to verify.
            if (e.Page.Name == wpInvalidEntities.Name)
            {
                if (
                    _invalidTenantObjects.Any(
                        x =>
                            x.ObjectType == InvalidImportObject.ObjectTypes.DataSource ||
                            x.ObjectType == InvalidImportObject.ObjectTypes.TenantMapping))
                {
                    wizardControl.SelectedPage = wpDataSourceSetup;
                    e.Handled = true;
                    return;
                }

                if (_invalidTenantObjects.Any(x => x.ObjectType == InvalidImportObject.ObjectTypes.Destination))
                {
                    wizardControl.SelectedPage = wpDestinationSetup;
                    e.Handled = true;
                    return;
                }

                wizardControl.SelectedPage = wpImportVerify;
                e.Handled = true;
                return;
            }

            if (e.Page.Name == wpDataSourceSetup.Name)
            {
                // Any DataSource or TenantMapping object whose IsSetup is still false blocks
                // leaving the page.
                var dsExists =
                    _invalidTenantObjects.Where(x => x.ObjectType == InvalidImportObject.ObjectTypes.DataSource ||
                                                     x.ObjectType == InvalidImportObject.ObjectTypes.TenantMapping)
                        .Any(o => o.IsSetup == false);

                if (dsExists)
                {
                    MessageHelper.Show("Please fix all incorrect tenant mappings before you continue.",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    e.Handled = true;
                    return;
                }

                // Once all data sources are set up, destination setup comes next if any
                // Destination object is listed, and otherwise verify.
                if (_invalidTenantObjects.Any(x => x.ObjectType == InvalidImportObject.ObjectTypes.Destination))
                {
                    wizardControl.SelectedPage = wpDestinationSetup;
                    e.Handled = true;
                    return;
                }

                wizardControl.SelectedPage = wpImportVerify;
                e.Handled = true;
            }

            if (e.Page.Name == wpDestinationSetup.Name)
            {
                // Applies the same gate to Destination objects. If all of them are set up,
                // e.Handled stays false and the wizard's default next page is used.
                var destExists =
                    _invalidTenantObjects.Where(x => x.ObjectType == InvalidImportObject.ObjectTypes.Destination)
                        .Any(o => o.IsSetup == false);
                if (destExists)
                {
                    MessageHelper.Show("Please fix all incorrect tenant mappings before you continue.",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    e.Handled = true;
                    return;
                }
            }

            if (e.Page.Name == wpImportVerify.Name)
            {
                // Before importing, each map node's Id is overwritten with the text the node shows
                // in treeListColumn3. For example, a map loaded as "A" whose node shows "A_copy"
                // is imported as "A_copy".
                if (_mapsToImport != null)
                {
                    foreach (TreeListNode treeListNode in _mapsToImport.Nodes)
                    {
                        var map = treeListNode.Tag as Map;
                        if (map != null)
                        {
                            map.Id = treeListNode.GetDisplayText(treeListColumn3);
                        }
                    }
                }
            }

            // On the web-template page, the helper is created if none exists yet. The wizard then
            // makes its default move.
            if (e.Page.Name == wpWebTemplates.Name)
            {
                if (_importHelper != null) return;
                _importHelper = new ImportHelper();
            }
        }

        /// <summary>
        /// Handles the Back button, mirroring the Next routing in reverse: verify, then destination
        /// setup, then data source setup, then invalid entities, then entity selection. Each page
        /// with nothing to show is skipped. Pages here are matched by literal name strings rather
        /// than by the Name of the page fields.
        /// </summary>
        private void wizardControl_PrevClick(object sender, DevExpress.XtraWizard.WizardCommandButtonClickEventArgs e)
        {
            if (e.Page.Name == "wpImportVerify")
            {
                if (_invalidTenantObjects.Any(x => x.ObjectType == InvalidImportObject.ObjectTypes.Destination))
                {
                    wizardControl.SelectedPage = wpDestinationSetup;
                    e.Handled = true;
                    return;
                }

                if (
                    _invalidTenantObjects.Any(
                        x =>
                            x.ObjectType == InvalidImportObject.ObjectTypes.DataSource ||
                            x.ObjectType == InvalidImportObject.ObjectTypes.TenantMapping))
                {
                    wizardControl.SelectedPage = wpDataSourceSetup;
                    e.Handled = true;
                    return;
                }
                if (_invalidEntities.Rows.Count > 0)
                {
                    wizardControl.SelectedPage = wpInvalidEntities;
                    e.Handled = true;
                    return;
                }
                wizardControl.SelectedPage = wpSelectEntity;
                e.Handled = true;
            }

            if (e.Page.Name == "wpDestinationSetup")
            {
                if (
                    _invalidTenantObjects.Any(
                        x =>
                            x.ObjectType == InvalidImportObject.ObjectTypes.DataSource ||
                            x.ObjectType == InvalidImportObject.ObjectTypes.TenantMapping))
                {
                    wizardControl.SelectedPage = wpDataSourceSetup;
                    e.Handled = true;
                    return;
                }
                if (_invalidEntities.Rows.Count > 0)
                {
                    wizardControl.SelectedPage = wpInvalidEntities;
                    e.Handled = true;
                    return;
                }
                wizardControl.SelectedPage = wpSelectEntity;
                e.Handled = true;
            }

            if (e.Page.Name == "wpDataSourceSetup")
            {
                if (_invalidEntities.Rows.Count > 0)
                {
                    wizardControl.SelectedPage = wpInvalidEntities;
                    e.Handled = true;
                    return;
                }
                wizardControl.SelectedPage = wpSelectEntity;
                e.Handled = true;
                return;
            }

            if (e.Page.Name == "wpSelectEntity")
            {
                // Back from the entity page returns to whichever source page was used, web
                // templates or file selection.
                if (checkEditLoadFromWeb.Checked)
                {
                    wizardControl.SelectedPage = wpWebTemplates;
                    e.Handled = true;
                    return;
                }
                wizardControl.SelectedPage = wpFileSelection;
                e.Handled = true;
            }
        }
        /// <summary>
        /// Sets the Next button text and runs the setup for the page just shown. Only the verify
        /// page labels Next with ButtonImport.
        /// </summary>
        private void wizardControl_SelectedPageChanged(object sender, DevExpress.XtraWizard.WizardPageChangedEventArgs e)
        {
            if (e.Page.Name == wpFileSelection.Name)
            {
                wizardControl.NextText = ButtonNext;
                SetupWpFileSelection();
            }
            if (e.Page.Name == wpSelectEntity.Name)
            {
                wizardControl.NextText = ButtonNext;

                // update the _importHelper with the existing selected ID's  
                _importHelper.SelectedIds = _selectedIds;

                // A wait cursor is shown while the entity tree is built.
                Cursor = Cursors.WaitCursor;
                SetupWpSelectEntity();
                Cursor = Cursors.Default;
            }
            if (e.Page.Name == wpInvalidEntities.Name)
            {
                wizardControl.NextText = ButtonNext;
                SetupWpInvalidEntities();
            }
            if (e.Page.Name == wpDataSourceSetup.Name)
            {
                wizardControl.NextText = ButtonNext;
                SetupWpDataSourceSetup();
            }
            if (e.Page.Name == wpDestinationSetup.Name)
            {
                wizardControl.NextText = ButtonNext;
                SetupWpDestinationSetup();
            }
            if (e.Page.Name == wpImportVerify.Name)
            {
                wizardControl.NextText = ButtonImport;
                SetupWpImport();
            }
            if (e.Page.Name == wpProcessImport.Name)
            {
                wizardControl.NextText = ButtonNext;
                SetupWpProcessImport();
            }
            if (e.Page.Name == completionWizardPage.Name)
            {
                SetupWpComplete();
            }
            // Check the selected ids for a valid selection.
            if (e.Page.Name == wpWebTemplates.Name)
                wpWebTemplates.AllowNext = (_selectedIds.Count != 0);
        }

        private void wizardControl_SelectedPageChanging(object sender, DevExpress.XtraWizard.WizardPageChangingEventArgs e)
        {
        }

        #endregion

        #region - Methods -

        /// <summary>
        /// Offers the serialized object string to each registered connector in turn. The first
        /// connector that returns true has added the object under the connector object node, and
        /// the loop stops there. An exception from one connector is swallowed so the next one can
        /// try. If no connector accepts the string, nothing is added.
        /// </summary>
        private void AddAndDeserializeConnectorObject(string conObject)
        {
            foreach (var connector in SessionFactory.GetConnectors().RegisteredConnectors)
            {
                try
                {
                    if (connector.DeserialiseConnectorObject(treeListImport, _connectorObjectNode, conObject))
                        break;
                }
                catch (Exception)
                {
                    //Do nothing.. try other connetors
                }
            }
        }
        /// <summary>
        /// Recursively collects the checked leaf nodes under mainNode. Branch nodes are walked
        /// whatever their own checked state and are never added themselves. For example, children A
        /// (a checked leaf) and B, with children C (checked) and D (unchecked), yield the list [A,
        /// C].
        /// </summary>
        private void AddFinalNodeToList(IList<TreeListNode> list, TreeListNode mainNode)
        {
            foreach (TreeListNode node in mainNode.Nodes)
            {
                if (node.Nodes.Count == 0)
                {
                    if (node.Checked)
                        list.Add(node);
                }
                else
                {
                    AddFinalNodeToList(list, node);
                }
            }
        }
        /// <summary>
        /// Adds one node named after the variable under the variables category and keeps the
        /// variable in Tag for the import step.
        /// </summary>
        private void AddGlobalVariable(GlobalVariable variable)
        {
            var variableNode = treeListImport.AppendNode(
                 new object[] { variable.Name }, _variableNode);

            variableNode.Tag = variable;
        }
        /// <summary>
        /// The four columns are created lazily on the first record, so the schema is built once per
        /// table. Values are written by position in that same order. Setting RowError to the error
        /// message lets a bound grid flag failed rows, while an empty message leaves the row
        /// unflagged.
        /// </summary>
        private void AddImportCompleteRecord(ImportCompleteEventArgs args)
        {
            if (_import.Columns.Count == 0)
            {
                _import.Columns.Add("Description");
                _import.Columns.Add("EntityTechnicalValue");
                _import.Columns.Add("Successful");
                _import.Columns.Add("ErrorMessage");
            }

            var row = _import.NewRow();
            row[0] = args.Description;
            row[1] = args.EntityTechnicalValue;
            row[2] = args.Successful;
            row[3] = args.ErrorMessage;
            row.RowError = args.ErrorMessage;
            _import.Rows.Add(row);

        }
        /// <summary>
        /// Values are written by position as id, type, description, error, which must match the
        /// column order of _invalidEntities. RowError carries the error so the row shows as faulty.
        /// </summary>
        private void AddInvalidEntityRow(string id, string entityType, string description, string error)
        {
            SetupInvalidEntityTable(false);

            DataRow row = _invalidEntities.NewRow();
            row[0] = id;
            row[1] = entityType;
            row[2] = description;
            row[3] = error;
            row.RowError = error;
            _invalidEntities.Rows.Add(row);
        }
        /// <summary>
        /// The map node shows the Id and the description. Its Tag is read back by the overwrite
        /// check on the entity page and by the Id rename on the verify page.
        /// </summary>
        private void AddMap(Map map)
        {
            var mapNode = treeListImport.AppendNode(
                 new object[] { map.Id, map.MapDescription }, _mapNode);

            mapNode.Tag = map;
        }
        /// <summary>
        /// For each data source node whose Tag is the connector's Type, the realtime data source
        /// imports itself under that node. Each type has a single Type object, so the reference
        /// comparison matches exactly that connector type. Setting _mapSelectionChanged forces the
        /// entity page to rebuild its validation on the next Next.
        /// </summary>
        private void AddRealtimeDataSources(RealTimeDataSourceBase dataSource)
        {
            foreach (TreeListNode node in _dataSourceNode.Nodes)
            {
                if (node.Tag == (object)dataSource.Connector.GetType())
                {
                    dataSource.ImportNode(treeListImport, node, dataSource);

                    _mapSelectionChanged = true;
                }
            }
        }
        /// <summary>
        /// Adds one node named after the script template under its category, with the template kept
        /// in Tag.
        /// </summary>
        private void AddScriptTemplate(ScriptTemplate template)
        {
            var scriptTemplateNode = treeListImport.AppendNode(
                 new object[] { template.Name }, _scriptTemplateNode);
            scriptTemplateNode.Tag = template;
        }
        /// <summary>
        /// Adds one node named after the MSSQL command template under its category, with the
        /// template kept in Tag.
        /// </summary>
        private void AddMssqlCommandTemplate(MssqlCommandTemplate template)
        {
            var mssqlCommandTemplateNode = treeListImport.AppendNode(
                 new object[] { template.Name }, _mssqlCommandTemplateNode);
            mssqlCommandTemplateNode.Tag = template;
        }
        /// <summary>
        /// Adds one node named after the mail template under its category, with the template kept
        /// in Tag.
        /// </summary>
        private void AddMailTemplate(TaskSendMailTemplate template)
        {
            var mailTemplateNode = treeListImport.AppendNode(
                 new object[] { template.Name }, _mailTemplateNode);
            mailTemplateNode.Tag = template;
        }
        private void AddTranslationTable(TranslationTable table)
        {

            // Translation tables are listed by their Id, with the table kept in Tag.
            var tableNode = treeListImport.AppendNode(
                 new object[] { table.Id }, _translationNode);

            tableNode.Tag = table;
        }
        /// <summary>
        /// Walks each connector object node, whose Tag is a connector Type, and each of its data
        /// source children, gathering the checked leaves below them. Every leaf yields a connector
        /// and entity pair in _connectorObjects and a two-column row in the selected-for-import
        /// tree. The "Connector Objects" root is created once, the first time a non-empty leaf list
        /// is found.
        /// </summary>
        private void BuildConnectorObjects()
        {
            foreach (TreeListNode conObject in _connectorObjectNode.Nodes)
            {
                foreach (TreeListNode dataSource in conObject.Nodes)
                {
                    var list = new List<TreeListNode>();
                    AddFinalNodeToList(list, dataSource);
                    if (list.Count == 0)
                        continue;

                    if (list.Count > 0 && _connectorObjectToImport == null)
                        _connectorObjectToImport = treeListSelectedForImport.AppendNode(new object[] { "Connector Objects" }, null);

                    var unifiedNode = treeListSelectedForImport.AppendNode(
                        new object[] { conObject.GetDisplayText(treeListColumn1) }, _connectorObjectToImport);

                    foreach (var node in list)
                    {
                        var item = node.Tag as EntityBase;
                        // First throws InvalidOperationException if no registered connector's type
                        // equals conObject.Tag.
                        var connector =
                        SessionFactory.GetConnectors().RegisteredConnectors.First(x => (object)x.GetType() == conObject.Tag);
                        _connectorObjects.Add(new KeyValuePair<Connector, EntityBase>(connector, item));

                        // Only the first two friendly values are shown, so the connector must
                        // return at least two entries.
                        var values = connector.GetConnectorImportObjectFriendlyValue(item);
                        treeListSelectedForImport.AppendNode(
                            new object[] { values[0], values[1] }, unifiedNode);
                    }
                }
            }

        }

        #endregion
    }
}
