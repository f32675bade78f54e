/*
 * Handles the import wizard's control events. Edit-start handlers record which invalid import
 * object the user is working on, so the grid button clicks can open the tenant dialog for it and
 * mark objects as set up. Choosing files clears the entity tree and the old import state. Checking
 * online templates maintains `_selectedIds`, and checking entity nodes cascades to child nodes and
 * decides whether the entity page allows Next. Shared fields such as `_selectedInvalidObject`,
 * `_isWpSelectEntitySetup` and `_invalidObjectWorker` carry state between the handlers.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Import;
using Newtonsoft.Json.Linq;
using DevExpress.XtraGrid.Views.Grid;
using System.Linq;
using System;

namespace lanleRa.PelroTec.UI
{
    public partial class FormImportWizard : PelroTecXtraForm
    {
        #region event handlers

        /// <summary>
        /// Records the row being edited, because the destination button click has no row argument
        /// and acts on `_selectedInvalidObject`.
        /// </summary>
        private void gvDestination_CustomRowCellEditForEditing(object sender, CustomRowCellEditEventArgs e)
        {
            _selectedInvalidObject = gvDestination.GetRow(e.RowHandle) as InvalidImportObject;
        }

        /// <summary>
        /// Records the row being edited for the data source button click, which reads
        /// `_selectedInvalidObject`.
        /// </summary>
        private void gvDataSource_CustomRowCellEditForEditing(object sender, CustomRowCellEditEventArgs e)
        {
            _selectedInvalidObject = gvDataSource.GetRow(e.RowHandle) as InvalidImportObject;
        }

        private void repositoryItemButtonDataSource_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // When the default option is checked, the handler returns at once: no dialog opens and
            // the grid is not refreshed.
            if (chkDsUseDefault.Checked)
                return;

            // The connector comes from the first invalid tenant's type only, so every tenant on
            // the object is handled by that connector; an empty `InvalidTenants` list throws here.
            var connector = SessionFactory.GetConnectors().FindConnector(_selectedInvalidObject.InvalidTenants[0].TenantType);

            var formTenantDetail = new FormImportUpdateTenants(_selectedInvalidObject, connector.Assembly, connector);

            formTenantDetail.CentreWindowsForm(this);
            // On Yes, the edited object goes to `UpdateAllInvalidTenants`, then every object in
            // `_invalidTenantObjects` is rechecked rather than just this one.
            if (formTenantDetail.ShowDialog() == DialogResult.Yes)
            {
                UpdateAllInvalidTenants(_selectedInvalidObject);

                foreach (var obj in _invalidTenantObjects)
                {
                    // An object counts as set up once no tenant lacks a `NewTechnicalName`; an
                    // object with no invalid tenants also passes, because `Any` on an empty list
                    // is false. `IsSetup` is only ever set to true here.
                    if (!obj.InvalidTenants.Any(x => string.IsNullOrEmpty(x.NewTechnicalName)))
                        obj.IsSetup = true;
                }
            }
            else
            {
                // For any result other than Yes, only the selected object is rechecked.
                if (!_selectedInvalidObject.InvalidTenants.Any(x => string.IsNullOrEmpty(x.NewTechnicalName)))
                    _selectedInvalidObject.IsSetup = true;
            }
            // Rebinds the grid so changed `IsSetup` values appear.
            SetDataSourceGridData();
        }

        private void repositoryItemButtonDestination_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Same flow as the data source button, but governed by the destination default
            // checkbox and refreshing the destination grid.
            if (chkDestinationUseDefault.Checked)
                return;

            // Connector is taken from the first invalid tenant's type; this needs at least one
            // invalid tenant.
            var connector = SessionFactory.GetConnectors().FindConnector(_selectedInvalidObject.InvalidTenants[0].TenantType);

            var formTenantDetail = new FormImportUpdateTenants(_selectedInvalidObject, connector.Assembly, connector);

            formTenantDetail.CentreWindowsForm(this);
            if (formTenantDetail.ShowDialog() == DialogResult.Yes)
            {
                UpdateAllInvalidTenants(_selectedInvalidObject);

                foreach (var obj in _invalidTenantObjects)
                {
                    if (!obj.InvalidTenants.Any(x => string.IsNullOrEmpty(x.NewTechnicalName)))
                        obj.IsSetup = true;
                }
            }
            else
            {
                if (!_selectedInvalidObject.InvalidTenants.Any(x => string.IsNullOrEmpty(x.NewTechnicalName)))
                    _selectedInvalidObject.IsSetup = true;
            }
            // Rebinds the destination grid so changed `IsSetup` values appear.
            SetDestinationGridData();
        }

        private void txtFile_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // A new file choice voids the earlier entity selection: the flag forces the entity
            // page to be set up again, and the helper built from the old files is dropped.
            _isWpSelectEntitySetup = false;

            SetupInvalidEntityTable(true);

            _importHelper = null;

            //Clear the tree and controls
            _mapNode.Nodes.Clear();
            _mapNode.Checked = false;
            _dataSourceNode.Nodes.Clear();
            _dataSourceNode.Checked = false;
            _translationNode.Nodes.Clear();
            _translationNode.Checked = false;
            _variableNode.Nodes.Clear();
            _variableNode.Checked = false;
            _defaulConnectionsNode.Nodes.Clear();
            _defaulConnectionsNode.Checked = false;
            _connectorObjectNode.Nodes.Clear();
            _connectorObjectNode.Checked = false;

            var fileNames = string.Empty;

            var dlg = new OpenFileDialog();

            dlg.AutoUpgradeEnabled = false;

            dlg.Multiselect = true;
            // With this off, the dialog accepts typed names of files that do not exist.
            dlg.CheckFileExists = false;
            try
            {
                //Get folder path of the previously selected files
                if (_files.Any())
                {
                    var path = _files[0];
                    // Starts the dialog in the folder of the first earlier file. If the path
                    // cannot be parsed, the empty catch leaves `InitialDirectory` unset.
                    dlg.InitialDirectory = System.IO.Path.GetDirectoryName(path);
                }
            }
            catch
            {
            }

            dlg.Title = "Import from file.";
            dlg.Filter = "Files|*.xml;*.sce";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                _files = dlg.FileNames;

                // Joins the chosen names with "; ", so a.xml and b.sce become "a.xml; b.sce".
                foreach (string file in _files)
                {
                    if(fileNames != string.Empty)
                    {
                        fileNames = fileNames + "; " + file;
                    }
                    else
                    {
                        fileNames = file;
                    }
                }

                
                txtFile.Text = fileNames;
            }
            dlg.Dispose();
            // Runs even when the dialog is cancelled, so the earlier text is kept; Next is allowed
            // only for non-empty text.
            _filePath = txtFile.Text;
            wpFileSelection.AllowNext = !string.IsNullOrEmpty(_filePath);
        }

        private void treeListFiles_AfterCheckNode(object sender, NodeEventArgs e)
        {
            treeListFiles.OptionsBehavior.AllowIndeterminateCheckState = false;

            // Only level-2 nodes are tracked. Their `Tag` is cast to `JObject` and must hold an
            // "id" value; unchecking removes that id again.
            if (e.Node.Level == 2)
            {
                var JO = (JObject)e.Node.Tag;
                string id = JO.GetValue("id").ToString();
                if (e.Node.Checked)
                {
                    this._selectedIds.Add(id);
                }
                else
                {
                    this._selectedIds.Remove(id);
                }
                // A changed template selection forces the entity page to be set up again.
                this._isWpSelectEntitySetup = false;
            }

            // The templates page allows Next only while at least one template id is selected.
            this.wpWebTemplates.AllowNext = this._selectedIds.Count != 0;
        }

        private void treeListFiles_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            var node = e.Node.Tag;
            // Only template nodes carry a `JObject`; other nodes clear the labels. The cast object
            // must contain description, article and path, or `ToString` on the missing value
            // throws.
            if (node is JObject)
            {
                JObject JO = (JObject)e.Node.Tag;

                string description = JO.GetValue("description").ToString();
                string article = JO.GetValue("article").ToString();
                string path = JO.GetValue("path").ToString();

                // Empty values are shown as "N/A" in each label.
                this.labelDescription.Text = string.Format("Description: {0}", string.IsNullOrEmpty(description)? "N/A" : description);
                this.labelArticle.Text = string.Format("Help Article: {0}", string.IsNullOrEmpty(article) ? "N/A" : article);
                this.labelDownloadLink.Text = string.Format("Download Link:");
                this.hyperLinkEditDownload.Text = string.IsNullOrEmpty(path) ? "N/A" : path;
            }
            else
            {
                this.labelDescription.Text = string.Empty;
                this.labelArticle.Text = string.Empty;
                this.labelDownloadLink.Text = string.Empty;
                this.hyperLinkEditDownload.Text = string.Empty;
            }
        }

        private void treeListImport_AfterCheckNode(object sender, NodeEventArgs e)
        {
            _mapSelectionChanged = true;

            // Any check change under the maps group resets the invalid-entity table, in the same
            // way as choosing new files.
            if (e.Node.HasAsParent(_mapNode))
                SetupInvalidEntityTable(true);

            // Copies the node's check state to its direct children; `MarkUnMarkNodes` handles
            // deeper levels.
            if (e.Node.Nodes != null && e.Node.Nodes.Count > 0)
            {
                foreach (TreeListNode childNode in e.Node.Nodes)
                {
                    childNode.Checked = e.Node.Checked;
                    if (childNode.Nodes.Count > 0)
                    {
                        MarkUnMarkNodes(childNode, e.Node.Checked);
                    }
                }
            }
            var map = e.Node.Tag as Map;
            if (map != null)
            {
                var curMap = map;
                // Unchecking a map drops its id from `_existingMaps`; checking a map does not add
                // it back here.
                if (_existingMaps.Contains(curMap.Id) && !e.Node.Checked)
                {
                    _existingMaps.Remove(curMap.Id);
                }
            }

            var connectorObjectSelected = ConnectorObjectSelected(_connectorObjectNode);
            var defaultConnectionSelected = DefaultConnectionSelected(_defaulConnectionsNode);

            var nodes = treeListImport.GetAllCheckedNodes();

            // Next is allowed when any checked node is a map, translation table, data source,
            // variable or one of the template types, or when a default connection or connector
            // object is selected.
            wpSelectEntity.AllowNext = nodes.Any(node => node.Tag is Map) ||
                                       nodes.Any(node => node.Tag is TranslationTable) ||
                                       nodes.Any(node => node.Tag is RealTimeDataSourceBase) ||
                                       nodes.Any(node => node.Tag is GlobalVariable) ||
                                       nodes.Any(node => node.Tag is ScriptTemplate) ||
                                       nodes.Any(node => node.Tag is MssqlCommandTemplate) ||
                                       nodes.Any(node => node.Tag is TaskSendMailTemplate) ||
                                       defaultConnectionSelected ||
                                       connectorObjectSelected;
        }

        private void treeListImport_BeforeCheckNode(object sender, CheckNodeEventArgs e)
        {
            // Checking is blocked while the invalid-object worker runs, so the selection cannot
            // change during its pass.
            if (_invalidObjectWorker == null)
                e.CanCheck = true;
            else
                e.CanCheck = !_invalidObjectWorker.IsBusy;
        }

        private void treeListSelectedForImport_CustomNodeCellEditForEditing(object sender, GetCustomNodeCellEditEventArgs e)
        {
            // Records the node being edited, then gives column 0 an upper-casing text editor.
            _selectedNode = e.Node;

            if (e.Column.AbsoluteIndex == 0)
            {
                var edit = new RepositoryItemTextEdit { CharacterCasing = CharacterCasing.Upper };
                e.RepositoryItem = edit;

                // Only direct children of `_mapsToImport` (the map ids) are editable. A new editor
                // with fresh handlers is created for each edit.
                if (e.Node.ParentNode != null && e.Node.ParentNode == _mapsToImport)
                {
                    edit.ReadOnly = false;
                    edit.Validating += _edit_Validating;
                    edit.KeyPress += _edit_KeyPress;
                }
                else
                    edit.ReadOnly = true;
            }
        }

        private void treeListSelectedForImport_ValidateNode(object sender, ValidateNodeEventArgs e)
        {
            // Rejects an empty map id, or one that `CheckDuplicateMapIds` reports as already used,
            // and sets a column error. A valid value clears the error.
            var text = e.Node.GetDisplayText(treeListColumn3);

            if (string.IsNullOrEmpty(text))
            {
                treeListSelectedForImport.SetColumnError(treeListColumn3, "Please enter a value for the map id");
                e.Valid = false;
            }
            else if (CheckDuplicateMapIds(text))
            {
                treeListSelectedForImport.SetColumnError(treeListColumn3, "A map id with this value already exists in the import file");
                e.Valid = false;
            }
            else
            {
                treeListSelectedForImport.SetColumnError(treeListColumn3, string.Empty);
                e.Valid = true;
            }
        }

        private void wizardControl_CancelClick(object sender, CancelEventArgs e)
        {
            // Answering No sets `e.Cancel` and keeps the wizard open.
            if (MessageHelper.Show("Are you sure you want to cancel the import?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                _cancelClicked = true;
                //only do this if the form is currently busy
                if (wizardControl.SelectedPage.Name == "wpSelectEntity" && _invalidObjectWorker != null && _invalidObjectWorker.IsBusy)
                {
                    _invalidObjectWorker.CancelAsync();
                    e.Cancel = true;
                }
            }
            else
            {
                e.Cancel = true;
            }
        }
        #endregion
    }
}
