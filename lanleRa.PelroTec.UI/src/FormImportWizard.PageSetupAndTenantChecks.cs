/*
 * Lists the import template files in a tree grouped by their "group" value, then loads the
 * import's contents into a tree of checkable category nodes. The checked maps and real-time data
 * sources are then checked against the connectors and tenants that exist here. Connectors that are
 * not set up, or whose validation throws, become rows in the _invalidEntities table. Tenants that
 * cannot be found become InvalidImportObject entries in _invalidTenantObjects, which the data
 * source and destination grids filter by type. Tenant validation is skipped unless
 * _mapSelectionChanged is set and polls _invalidObjectWorker for cancellation, while the import
 * itself runs on a separate BackgroundWorker that drives the progress bar.
 */
#region Using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Import;
using Newtonsoft.Json.Linq;

#endregion

namespace lanleRa.PelroTec.UI
{
    public partial class FormImportWizard : PelroTecXtraForm
    {
        #region methods

        #region load xml activities

        /// <summary>
        ///     Populates the file tree list.
        /// </summary>
        private void PopulateTreeListFiles()
        {
            // Any failure while reading the groups lands in the catch below, including a version
            // string that Version cannot parse, so the tree can be left partly filled.
            try
            {
                JArray array = _importHelper.GetGroups();

                var jObject = new JObject();


                // Two passes over the same array: the first creates one node per distinct group
                // under _groupsNode, so every entry in the second pass has a parent to go under.
                foreach (var item in array)
                {
                    jObject = (JObject)item;

                    string group = jObject.GetValue("group").ToString();


                    // _groups is a field, so it keeps its names between calls, and a group that is
                    // already shown is never appended twice.
                    if (!_groups.Contains(group))
                    {
                        _groups.Add(group);
                        var node = treeListFiles.AppendNode(new object[] { group }, _groupsNode);
                        node.Tag = group;
                    }
                }

                foreach (var item in array)
                {
                    jObject = (JObject)item;

                    string group = jObject.GetValue("group").ToString();
                    string name = jObject.GetValue("name").ToString();
                    string id = jObject.GetValue("id").ToString();
                    string version = jObject.GetValue("version").ToString();

                    // Each entry goes under the group node whose Tag equals its group text. The
                    // break stops the scan once the entry is placed. A continue for a duplicate or
                    // too-new entry just moves on to other group nodes, and these cannot match
                    // because group names are unique.
                    foreach (TreeListNode node in _groupsNode.Nodes)
                    {
                        if (node.Tag.ToString() == group)
                        {
                            // The key is the name followed by the group, so "Orders" in "Sales"
                            // gives "OrdersSales". A second entry with the same name in the same
                            // group is dropped, and only the first one read is shown.
                            if (_groupNodes.Contains(name + node.Tag)) continue;
                            // With an empty version there is no check, and the entry is always
                            // listed.
                            if (!string.IsNullOrEmpty(version))
                            {
                                Version assemblyVersion = Assembly.GetExecutingAssembly().GetName().Version;
                                var loadVersion = new Version(version);
                                //Skip current file if it is higher than the pelrotec version
                                if (loadVersion > assemblyVersion)
                                {
                                    continue;
                                }
                            }
                            var element = treeListFiles.AppendNode(new object[] {name}, node);
                            // The whole JSON entry is kept in Tag, not only the name shown in the
                            // tree.
                            element.Tag = jObject;
                            _groupNodes.Add(name + node.Tag);

                            break;
                        }
                    }
                }

                treeListFiles.ExpandAll();
            }
            catch (Exception ex)
            {
                MessageHelper.Show("Could not retrive data: " + ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Prepares the table behind the invalid entity grid. Columns are added only when the table
        /// has none, so repeated calls never duplicate them. clearData empties the rows but keeps
        /// the columns. The column order matches the id, entity type, description and error
        /// arguments passed to AddInvalidEntityRow below.
        /// </summary>
        private void SetupInvalidEntityTable(bool clearData)
        {
            if (_invalidEntities.Columns.Count == 0)
            {
                _invalidEntities.Columns.Add("Id");
                _invalidEntities.Columns.Add("EntityType");
                _invalidEntities.Columns.Add("Description");
                _invalidEntities.Columns.Add("Error");
            }

            if (clearData)
            {
                _invalidEntities.Rows.Clear();
            }
        }

        #endregion

        #region grid setup

        /// <summary>
        ///     Setups the wp complete.
        /// </summary>
        private void SetupWpComplete()
        {
            // Clearing DataSource first makes the grid rebind even when _import is the same object
            // it was already bound to.
            gridComplete.DataSource = null;
            gridComplete.DataSource = _import;
            completionWizardPage.AllowBack = false;
            completionWizardPage.AllowCancel = false;
        }

        /// <summary>
        ///     Sets the data source grid data.
        /// </summary>
        private void SetupWpDataSourceSetup()
        {
            SetDataSourceGridData();
        }

        /// <summary>
        ///     Sets the data source grid data.
        /// </summary>
        private void SetDataSourceGridData()
        {
            gridDataSource.DataSource = null;
            // Map data sources and real-time data sources share this grid, while destination
            // entries go to gridDestinationTenants. The grid is bound to a deferred LINQ query
            // over _invalidTenantObjects rather than to a copied list.
            gridDataSource.DataSource =
                _invalidTenantObjects.Where(
                    x =>
                        x.ObjectType == InvalidImportObject.ObjectTypes.DataSource ||
                        x.ObjectType ==
                        InvalidImportObject.ObjectTypes.RealTimeDataSource);
        }

        /// <summary>
        ///     Sets up the wp destination setup.
        /// </summary>
        private void SetupWpDestinationSetup()
        {
            SetDestinationGridData();
        }

        /// <summary>
        ///     Sets the destination grid data.
        /// </summary>
        private void SetDestinationGridData()
        {
            gridDestinationTenants.DataSource = null;
            // Shows only the destination entries, which ValidateDestinationTenants adds.
            gridDestinationTenants.DataSource =
                _invalidTenantObjects.Where(x => x.ObjectType == InvalidImportObject.ObjectTypes.Destination);
        }

        #endregion

        /// <summary>
        ///     Setups the wp import.
        /// </summary>
        private void SetupWpImport()
        {
            // Nodes are cleared before BuildImportDisplayTree runs, so revisiting the page does
            // not stack a second copy of the tree.
            treeListSelectedForImport.Nodes.Clear();
            BuildImportDisplayTree();
            treeListSelectedForImport.ExpandAll();
        }

        /// <summary>
        ///     Setups the wp invalid entities.
        /// </summary>
        private void SetupWpInvalidEntities()
        {
            // Rebinds to the same _invalidEntities table, with a null reset first so that rows
            // added since the last visit are shown.
            gridInvalidEntities.DataSource = null;
            gridInvalidEntities.DataSource = _invalidEntities;
        }

        /// <summary>
        ///     Setups the wp file selection.
        /// </summary>
        private void SetupWpFileSelection()
        {
            // Next needs either a chosen file path or the web option. The web template page's Next
            // is disabled every time this runs.
            wpFileSelection.AllowNext = !string.IsNullOrEmpty(_filePath) || checkEditLoadFromWeb.Checked;

            wpWebTemplates.AllowNext = false;
        }


        /// <summary>
        ///     Setups the wp process import.
        /// </summary>
        private void SetupWpProcessImport()
        {
            // A fresh worker is created on each call, so the three handlers are attached to a new
            // instance and never fire twice for one event.
            _importWorker = new BackgroundWorker
                                {
                                    WorkerReportsProgress = true,
                                    WorkerSupportsCancellation = true
                                };
            _importWorker.RunWorkerCompleted += _importWorker_RunWorkerCompleted;
            _importWorker.ProgressChanged += _importWorker_ProgressChanged;
            _importWorker.DoWork += _importWorker_DoWork;
            // Next, Back and Cancel are all locked while the worker runs.
            wpProcessImport.AllowNext = false;
            wpProcessImport.AllowBack = false;
            wpProcessImport.AllowCancel = false;

            // The bar's maximum is the total number of items queued across all kinds. For example,
            // 3 maps, 2 variables and 1 mail template give a maximum of 6.
            int numberOfSteps = _maps.Count + _realTimeDataSources.Count + _variables.Count + _connectorObjects.Count +
                                _defaultConnections.Count + _translationTables.Count + _scriptTemplates.Count + _mssqlCommandTemplates.Count +
                                _mailTemplates.Count; 
            progressBarControl.Position = 0;
            progressBarControl.Properties.Maximum = numberOfSteps;

            // Starts the import on a background thread. Progress and completion come back through
            // the handlers attached above.
            _importWorker.RunWorkerAsync();
        }

        /// <summary>
        ///     Setups the wp select entity.
        /// </summary>
        private void SetupWpSelectEntity()
        {
            // The page is built only once, so later visits keep whatever the user checked or
            // unchecked.
            if (_isWpSelectEntitySetup)
            {
                return;
            }

            //Reset nodes
            if (_mapNode != null)
            {
                // Each category node is emptied before it is refilled. The null checks cover nodes
                // that may not exist yet, such as the template sub-nodes, which are created only
                // when the import holds templates of that kind.
                _mapNode.Nodes.Clear();
            }

            if (_dataSourceNode != null)
            {
                _dataSourceNode.Nodes.Clear();
            }

            if (_translationNode != null)
            {
                _translationNode.Nodes.Clear();
            }

            if (_variableNode != null)
            {
                _variableNode.Nodes.Clear();
            }

            if (_defaulConnectionsNode != null)
            {
                _defaulConnectionsNode.Nodes.Clear();
            }

            if (_connectorObjectNode != null)
            {
                _connectorObjectNode.Nodes.Clear();
            }

            if (_salesForceNode != null)
            {
                _salesForceNode.Nodes.Clear();
            }

            if (_templateNode != null)
            {
                _templateNode.Nodes.Clear();
            }

            if (_scriptTemplateNode != null)
            {
                _scriptTemplateNode.Nodes.Clear();
            }

            if (_mssqlCommandTemplateNode != null)
            {
                _mssqlCommandTemplateNode.Nodes.Clear();
            }

            if (_mailTemplateNode != null)
            {
                _mailTemplateNode.Nodes.Clear();
            }


            // Adds one child under _dataSourceNode for each registered connector that reports a
            // non-empty import/export node name, tagged with the connector's Type. A connector
            // that returns an empty name gets no node.
            Connectors connectors = SessionFactory.GetConnectors();

            foreach (Connector connector in connectors.RegisteredConnectors)
            {
                string connectorNodeName = connector.ImportExportNodeName();

                if (connectorNodeName != string.Empty)
                {
                    TreeListNode dataSourceNode = treeListImport.AppendNode(new object[] { connectorNodeName }, _dataSourceNode);
                    dataSourceNode.Tag = connector.GetType();

                    // The node whose text is exactly this name is remembered as _salesForceNode,
                    // replacing the node that was cleared above.
                    if (connectorNodeName == "SalesForce.com Real Time Data Source")
                    {
                        _salesForceNode = dataSourceNode;
                    }
                }
            }


            foreach (var rtds in _importHelper.RealTimeDataSources)
            {
                AddRealtimeDataSources(rtds);
            }

            foreach (var tt in _importHelper.TranslationTables)
            {
                AddTranslationTable(tt);
            }

            // Each template kind gets its own sub-node under _templateNode, created only when the
            // import has at least one template of that kind.
            if (_importHelper.ScriptTemplates.Count > 0)
            {
                _scriptTemplateNode = treeListImport.AppendNode(new object[] { "Script Templates" }, _templateNode);
                foreach (var scriptTemplate in _importHelper.ScriptTemplates)
                {
                    AddScriptTemplate(scriptTemplate);
                }
                
            }
            if (_importHelper.MssqlCommandTemplate.Count > 0)
            {
                _mssqlCommandTemplateNode = treeListImport.AppendNode(new object[] { "Mssql Command Templates" }, _templateNode);
                foreach (var mssqlCommandTemplate in _importHelper.MssqlCommandTemplate)
                {
                    AddMssqlCommandTemplate(mssqlCommandTemplate);
                }

            }
            if (_importHelper.MailTemplates.Count > 0)
            {
                _mailTemplateNode = treeListImport.AppendNode(new object[] { "Mail Templates" }, _templateNode);
                foreach (var mailTemplate in _importHelper.MailTemplates)
                {
                    AddMailTemplate(mailTemplate);
                }

            }


            foreach (var gv in _importHelper.GlobalVariables)
            {
                AddGlobalVariable(gv);
            }

            foreach (var ent in _importHelper.ConnectorObjects)
            {
                AddAndDeserializeConnectorObject(ent);
            }

            foreach (var map in _importHelper.Maps)
            {
                AddMap(map.Key);
            }

            // Default connections are keyed by connector. The connector found for each key writes
            // its own nodes under _defaulConnectionsNode from the stored value.
            foreach (var entity in _importHelper.DefaultConnections)
            {
                var connector = SessionFactory.GetConnectors().FindConnector(entity.Key);

                connector.HandleDefaultConnectionDeserialise(treeListImport, _defaulConnectionsNode, entity.Value);
            }

            //Select nodes based on data found
            if (_mapNode.Nodes.Count > 0)
            {
                // Every category that received entries is checked together with all its children,
                // so by default everything found is selected. Checking maps also sets
                // _mapSelectionChanged, which both tenant validations require before they run.
                _mapNode.Checked = true;
                MarkUnMarkNodes(_mapNode, true);
                _mapSelectionChanged = true;
            }

            // _dataSourceNode already holds one node per named connector, so CountChildren is used
            // here rather than its direct Nodes.Count, which would be nonzero even when nothing
            // was imported.
            if (CountChildren(_dataSourceNode) > 0)
            {
                _dataSourceNode.Checked = true; 
                MarkUnMarkNodes(_dataSourceNode, true);
            }

            if (_translationNode.Nodes.Count > 0)
            {
                _translationNode.Checked = true;
                MarkUnMarkNodes(_translationNode, true);
            }

            // ?. gives null when the sub-node was never created, and null > 0 is false, so the
            // block is skipped. The shared _templateNode is checked when any of the three kinds
            // has entries.
            if (_scriptTemplateNode?.Nodes.Count > 0)
            {
                _templateNode.Checked = true;
                _scriptTemplateNode.Checked = true;
                MarkUnMarkNodes(_scriptTemplateNode, true);
            }
            if (_mssqlCommandTemplateNode?.Nodes.Count > 0)
            {
                _templateNode.Checked = true;
                _mssqlCommandTemplateNode.Checked = true;
                MarkUnMarkNodes(_mssqlCommandTemplateNode, true);
            }
            if (_mailTemplateNode?.Nodes.Count > 0)
            {
                _templateNode.Checked = true;
                _mailTemplateNode.Checked = true;
                MarkUnMarkNodes(_mailTemplateNode, true);
            }

            if (_variableNode.Nodes.Count > 0)
            {
                _variableNode.Checked = true;
                MarkUnMarkNodes(_variableNode, true);
            }

            if (_defaulConnectionsNode.Nodes.Count > 0)
            {
                _defaulConnectionsNode.Checked = true;
                MarkUnMarkNodes(_defaulConnectionsNode, true);
            }

            if (CountChildren(_connectorObjectNode) > 0)
            {
                _connectorObjectNode.Checked = true;
                MarkUnMarkNodes(_connectorObjectNode, true);
            }

            // The flag is set last, so an exception earlier in this method leaves it false and the
            // next visit rebuilds the page.
            _isWpSelectEntitySetup = true;
        }


        /// <summary>
        ///     Tenants the excluded.
        /// </summary>
        /// <param name="fullName">The full name.</param>
        /// <returns></returns>
        private bool TenantExcluded(string fullName)
        {
            // Destinations of these three types skip the per-tenant presence check in
            // ValidateDestinationTenants. The match is an exact, case-sensitive comparison with
            // the full type name.
            var excludedConnectors = new List<string>();

            excludedConnectors.Add("lanleRa.PelroTec.Connectors.Generic.GenericFileDestination");
            excludedConnectors.Add("lanleRa.PelroTec.Connectors.Generic.XmlFileDestination");
            excludedConnectors.Add("lanleRa.PelroTec.Connectors.SalesForce.SalesForceDestination");

            return excludedConnectors.Any(x => x == fullName);
        }


        /// <summary>
        ///     Updates the other invalid tenant objects.
        /// </summary>
        /// <param name="currentObject">The invalid import object.</param>
        private void UpdateAllInvalidTenants(InvalidImportObject currentObject)
        {
            //cycle through other objects and apply renamed tenants to those if found
            foreach (InvalidImportObject invalidObject in _invalidTenantObjects)
            {
                // Objects with the same DisplayValue2 and DisplayValue3 as currentObject are left
                // alone, and that includes currentObject itself.
                if (invalidObject.DisplayValue2 == currentObject.DisplayValue2 &&
                    invalidObject.DisplayValue3 == currentObject.DisplayValue3) continue;
                foreach (InvalidTenant tenant in currentObject.InvalidTenants)
                {
                    // Tenants match when server, technical name and name agree, ignoring case. For
                    // example, renaming tenant TWO on server SQL1 in one map copies its
                    // NewTechnicalName to every other object that lists SQL1/TWO.
                    foreach (InvalidTenant tenantObject in invalidObject.InvalidTenants.Where(x => x.Server.ToLower() == tenant.Server.ToLower() && x.TechnicalName.ToLower() == tenant.TechnicalName.ToLower() && x.Name.ToLower() == tenant.Name.ToLower()))
                    {
                        tenantObject.NewTechnicalName = tenant.NewTechnicalName;
                    }
                }
            }
        }

        /// <summary>
        ///     Validates from source connectors
        /// </summary>
        private void ValidateDataSourceTenants()
        {
            //Dont run if we havnt selected any new maps
            if (!_mapSelectionChanged) return;
            //clear any old invalid tenants
            _invalidTenantObjects.Clear();
            //First do all the maps
            foreach (TreeListNode node in _mapNode.Nodes.Cast<TreeListNode>().Where(node => node.Checked))
            {
                // Cancellation is polled once per map, and returning early leaves
                // _invalidTenantObjects holding only the maps checked so far. The list is cleared
                // only in this method, while ValidateDestinationTenants appends to it, so within
                // one validation pass this method must run first.
                if (_invalidObjectWorker.CancellationPending)
                {
                    //Kill thread
                    return;
                }

                var map = node.Tag as Map;

                if (map != null)
                {
                    // The data source's instance name is reset to empty on the map object itself
                    // before validating, so the change stays on the map.
                    map.DataSource.InstanceName = string.Empty;
                    try
                    {
                        //Check if the connector is setup
                        if (!map.DataSourceType.ToLower().Contains("multidatasource"))
                        {
                            // Maps whose data source type contains "multidatasource", in any case,
                            // skip this connector check. A map whose connector is not set up
                            // becomes an invalid entity row and is not validated any further.
                            if (!map.DataSource.Connector.IsConnectorSetUp())
                            {
                                AddInvalidEntityRow(map.Id, "Map", string.Format("{0} : {1}", map.Id, map.MapDescription),
                                    string.Format("Connector : {0} has not been setup.", map.DataSource.Connector.GetEntityFriendlyName()));
                                continue;
                            }
                        }
                        //Check if we managed to get tenants
                        List<InvalidTenant> invalidTenants = map.DataSource.ValidateDataSource();
                        //If we got some just add the map to the invalid list, will let the user deal with the map whether it is single or multi tenant
                        if (invalidTenants.Count > 0)
                        {
                            // Any missing tenant puts the whole map into the data source grid,
                            // whether the map has one tenant or many.
                            InvalidImportObject invalidImportObject = new InvalidImportObject
                            {
                                ImportObject = map,
                                InvalidTenants = invalidTenants,
                                ObjectType = InvalidImportObject.ObjectTypes.DataSource
                            };
                            _invalidTenantObjects.Add(invalidImportObject);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A validation that throws becomes an invalid entity row carrying the
                        // exception message, and the loop carries on with the next map.
                        AddInvalidEntityRow(map.Id, "Map", string.Format("{0} : {1}", map.Id, map.MapDescription), string.Format("{0}{1}{2}",
                            "Could not validate data source tenants.", Environment.NewLine, ex.Message));
                    }
                }
            }
            //Then do any real time data sources that are setup
            if (_invalidObjectWorker.CancellationPending)
            {
                //Kill thread
                return;
            }
            // Real-time data sources are gathered from the data source branch of the import tree,
            // the same branch that holds the connector nodes.
            var realTimeDataSources = new List<RealTimeDataSourceBase>();

            GetRealTimeDataSourcesFromTree(realTimeDataSources, _dataSourceNode);

            if (realTimeDataSources.Count > 0)
            {
                if (_invalidObjectWorker.CancellationPending)
                {
                    //Kill thread
                    return;
                }
                foreach (var realTimeDataSource in realTimeDataSources )
                {
                    //Check if the connector is setup
                    if (!realTimeDataSource.Connector.IsConnectorSetUp())
                    {
                        // Unlike maps, every real-time data source goes through the connector
                        // setup check, with no multi data source exception.
                        AddInvalidEntityRow(realTimeDataSource.Id.ToString(), "Real Time", realTimeDataSource.EntityTechnicalName,
                            string.Format("Connector : {0} has not been setup.", realTimeDataSource.Connector.GetEntityFriendlyName()));
                        continue;
                    }

                    try
                    {
                        //Check if we managed to get tenants
                        List<InvalidTenant> invalidTenants = realTimeDataSource.ValidateDataSource();
                        //If we got some just add the data source to the invalid list, will let the user deal with it whether it is single or multi tenant
                        if (invalidTenants.Count > 0)
                        {
                            InvalidImportObject invalidImportObject = new InvalidImportObject
                            {
                                ImportObject = realTimeDataSource,
                                InvalidTenants = invalidTenants,
                                ObjectType = InvalidImportObject.ObjectTypes.RealTimeDataSource
                            };

                            _invalidTenantObjects.Add(invalidImportObject);
                        }
                    }
                    catch (Exception ex)
                    {
                        AddInvalidEntityRow(realTimeDataSource.Id.ToString(), "Real Time", realTimeDataSource.EntityTechnicalName, string.Format("{0}{1}{2}",
                            "Could not validate data source tenants.", Environment.NewLine, ex.Message));
                    }
                }

            }
        }
        
        /// <summary>
        /// Checks that each checked map's destination tenants exist. Unlike the data source check,
        /// this method appends to _invalidTenantObjects without clearing it. It also polls
        /// _invalidObjectWorker for cancellation before each map.
        /// </summary>
        private void ValidateDestinationTenants()
        {
            //Dont run if we havnt selected any new maps
            if (!_mapSelectionChanged) return;

            //then do destinations
            foreach (TreeListNode node in _mapNode.Nodes.Cast<TreeListNode>().Where(node => node.Checked))
            {
                if (_invalidObjectWorker.CancellationPending)
                {
                    //Kill thread
                    return;
                }

                var map = node.Tag as Map;

                if (map != null)
                {
                    //next validate destination
                    if (!map.Destination.Connector.IsConnectorSetUp())
                    {
                        AddInvalidEntityRow(map.Id, "Map", string.Format("{0} : {1}", map.Id, map.MapDescription),
                            string.Format("Connector : {0} has not been setup.", map.Destination.Connector.GetEntityFriendlyName()));
                        continue;
                    }

                    IList<TenantBase> tenants;
                    try
                    {
                        // The available tenants are fetched for the map's selected tenant count.
                        // If this throws, the map gets an invalid entity row and is skipped.
                        map.Destination.InstanceName = string.Empty;
                        tenants = map.Destination.HandleGetDefaultTenants(map.SelectedTenantCount());
                    }
                    catch (Exception ex)
                    {
                        AddInvalidEntityRow(map.Id, "Map", string.Format("{0} : {1}", map.Id, map.MapDescription), string.Format("{0}{1}{2}",
                            "Could not validate data source tenants.", Environment.NewLine, ex.Message));
                        continue;
                    }
                    
                    var invalidTenants = new List<InvalidTenant>();
                    //check if all our destination tenants are present
                    //if any dont create invalid object
                    if (tenants.Count > 0)
                    {
                        // If the destination returns no tenants at all, the loop is skipped and
                        // the map is not flagged. Otherwise each map tenant missing from the list,
                        // compared by server and technical name ignoring case, is recorded. For
                        // example, with map tenants SQL1/TWO and SQL1/THREE and only SQL1/TWO
                        // available, only THREE is recorded.
                        foreach (var tenant in map.Tenants)
                        {
                            // The exclusion depends only on the destination type, so for the three
                            // excluded types every tenant is skipped and the map is never flagged.
                            if (TenantExcluded(map.Destination.GetType().FullName))
                            {
                                continue;
                            }

                            //Check if we found the tenant
                            if (!tenants.Any(x => (x.ServerName.ToLower() == tenant.ServerName.ToLower()) && (x.TechnicalName.ToLower() == tenant.TechnicalName.ToLower())))
                            {
                                // The recorded Server is the server of the first available tenant,
                                // not the server name of the map's own tenant.
                                invalidTenants.Add(new InvalidTenant
                                {
                                    //here we still use the technical name for grid purpose, but in the real world, our original object will have the instance set from the dropdown list
                                    //hense the first tenant found instance on the same server, will be used
                                    Name = tenant.TechnicalName,
                                    TechnicalName = tenant.TechnicalName,
                                    TenantType = tenant.GetType().ToString(),
                                    Server = tenants[0].ServerName
                                });
                            }
                        }
                    }
                    if (invalidTenants.Count > 0)
                    {
                        _invalidTenantObjects.Add(new InvalidImportObject
                        {
                            ImportObject = map,
                            InvalidTenants = invalidTenants,
                            ObjectType = InvalidImportObject.ObjectTypes.Destination
                        });
                    }

                }

            }
        }

        #endregion


        #region dispose code

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the designer-created components and is disposed only on an explicit
            // Dispose call, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
