/*
 * Builds the review tree of everything the user checked for import, then turns each chosen map or
 * real-time data source into a stored record. BuildImportDisplayTree reads the checked nodes under
 * each category root of the selection tree, drops entries listed in _invalidEntities, and fills
 * one list per category. For every non-empty category it adds a header row and child rows to
 * treeListSelectedForImport, and it returns the wizard to the selection page when nothing is left.
 * ProcessMap later takes one map through version and destination checks, replacement of any stored
 * copy, tenant corrections from _invalidTenantObjects, variable rebinding and save, throwing an
 * Exception with a readable message at the first failure. The remaining helpers walk, count or
 * check/uncheck tree nodes recursively.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraTreeList.Nodes;
using lanleRa.PelroTec.Common.Connector;
using lanleRa.PelroTec.Common.Taskmanager;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Security;
using lanleRa.PelroTec.RemoteLoader;
using lanleRa.PelroTec.UI.Maps.TaskManager;
using lanleRa.PelroTec.UI.Messages;
using lanleRa.PelroTec.UI.RealTimeDataSources;
using Settings = lanleRa.PelroTec.Engine.Setup.Settings;
using User = lanleRa.PelroTec.Engine.Setup.User;
using DevExpress.XtraWizard;
using lanleRa.PelroTec.UI.Destinations;
using FindReplaceForm = lanleRa.PelroTec.UI.Maps.Documents.FindReplaceForm;
using lanleRa.PelroTec.UI.Tenant;

namespace lanleRa.PelroTec.UI
{
  public partial class FormImportWizard : PelroTecXtraForm
  {

    #region Methods

    /// <summary>
    /// Every category list is cleared before it is refilled, so running this again after the user
    /// changes the selection does not add duplicates. A category's header row is created only when
    /// that category has at least one checked child.
    /// </summary>
    private void BuildImportDisplayTree()
    {
      _maps.Clear();
      if (_mapNode.Nodes.Cast<TreeListNode>().Any(x => x.Checked))
      {
        _mapsToImport = treeListSelectedForImport.AppendNode(new object[] { "Maps" }, null);
        foreach (TreeListNode node in _mapNode.Nodes.Cast<TreeListNode>().Where(x => x.Checked))
        {
          if (node.Tag is Map)
          {
            var map = node.Tag as Map;
            // A map whose id appears with type "Map" in the invalid-entity table is neither listed
            // nor added to _maps, so it is never imported.
            if (!InvalidEntityExists(map.Id, "Map"))
            {
              _maps.Add(map);
              TreeListNode mapNode = treeListSelectedForImport.AppendNode(new object[] { map.Id, map.MapDescription }, _mapsToImport);
              // The row keeps a reference to the map in its Tag so later steps can get from a
              // display row back to the map.
              mapNode.Tag = map;
            }
          }
        }
      }

      _realTimeDataSources.Clear();
      bool isRealTimeDataSourceSelected = false;
      // The flag is passed by reference and starts false. The recursive search sets it as soon as
      // it finds a checked data source at any depth and never resets it.
      IsRealTimeDataSourceSelected(ref isRealTimeDataSourceSelected, _dataSourceNode);
      if (isRealTimeDataSourceSelected)
      {
        _realTimeToImport = treeListSelectedForImport.AppendNode(new object[] { "Real Time Data Sources" }, null);
        // Collects checked data sources from any depth, skipping those marked invalid under the
        // type "Real Time".
        GetRealTimeDataSourcesFromTree(_realTimeDataSources, _dataSourceNode);

        foreach (RealTimeDataSourceBase dataSource in _realTimeDataSources)
          treeListSelectedForImport.AppendNode(new object[] { dataSource.Connector.Name, dataSource.EntityDescription },
            _realTimeToImport);
      }

      _variables.Clear();
      if (_variableNode.Nodes.Cast<TreeListNode>().Any(x => x.Checked))
      {
        _variableToImport = treeListSelectedForImport.AppendNode(new object[] { "Global Variables" }, null);
        foreach (TreeListNode node in _variableNode.Nodes.Cast<TreeListNode>().Where(x => x.Checked))
        {
          if (node.Tag is GlobalVariable)
          {
            var variable = node.Tag as GlobalVariable;
            _variables.Add(variable);
            treeListSelectedForImport.AppendNode(new object[] { variable.Name, variable.Value }, _variableToImport);
          }
        }
      }

      _connectorObjects.Clear();
      // The header reference is set to null here so that any code creating the header only when
      // needed starts over on each pass.
      _connectorObjectToImport = null;
      BuildConnectorObjects();

      _defaultConnections.Clear();
      _defConnectionToImport = null;
      // Default connections sit two levels below the root: connector group nodes, then checked
      // entity nodes. The "Default Connections" header is created the first time a checked entity
      // is found.
      foreach (TreeListNode connectorNode in _defaulConnectionsNode.Nodes)
      {
        foreach (var node in connectorNode.Nodes.Cast<TreeListNode>().Where(x => x.Checked))
        {
          if (_defConnectionToImport == null)
            _defConnectionToImport = treeListSelectedForImport.AppendNode(new object[] { "Default Connections" }, null);

          var entity = node.Tag as EntityBase;
          // MssqlDefaults entities are resolved to the generic connector by its fixed type name.
          // Every other entity is resolved by its own full type name. In both branches, items 0
          // and 1 of the connector's display value become the two columns of the row.
          if (entity is MssqlDefaults)
          {
            Connector connector = SessionFactory.GetConnectors().FindConnector("lanleRa.PelroTec.Connectors.Generic.GenericConnector");
            var connectorValues = connector.GetDefaultConnectionDisplayValue(entity);

            treeListSelectedForImport.AppendNode(new object[] { connectorValues[0], connectorValues[1] }, _defConnectionToImport);
            // The connector is stored alongside its entity, so the import step has the connector
            // that belongs to each default connection.
            _defaultConnections.Add(new KeyValuePair<Connector, EntityBase>(connector, entity));
          }
          else
          {
            Connector connector = SessionFactory.GetConnectors().FindConnector(entity.GetType().FullName);

            var connectorValues = connector.GetDefaultConnectionDisplayValue(entity);

            treeListSelectedForImport.AppendNode(new object[] { connectorValues[0], connectorValues[1] }, _defConnectionToImport);
            _defaultConnections.Add(new KeyValuePair<Connector, EntityBase>(connector, entity));
          }
        }
      }

      _translationTables.Clear();
      if (_translationNode.Nodes.Cast<TreeListNode>().Any(x => x.Checked))
      {
        _transTableToImport = treeListSelectedForImport.AppendNode(new object[] { "Translation Tables" }, null);
        foreach (TreeListNode translationNode in _translationNode.Nodes.Cast<TreeListNode>().Where(x => x.Checked))
        {
          var translationTable = translationNode.Tag as TranslationTable;
          _translationTables.Add(translationTable);
          treeListSelectedForImport.AppendNode(new object[] { translationTable.Id, translationTable.DisplayName }, _transTableToImport);
        }
      }

      // Templates
      if (_scriptTemplateNode != null)
      {
        // Each template category root may be null, in which case that category is skipped entirely
        // and adds no header.
        _scriptTemplates.Clear();
        if (_scriptTemplateNode.Nodes.Cast<TreeListNode>().Any(x => x.Checked))
        {
          _scriptTemplateToImport = treeListSelectedForImport.AppendNode(new object[] { "Script Templates" }, null);
          foreach (TreeListNode node in _scriptTemplateNode.Nodes.Cast<TreeListNode>().Where(x => x.Checked))
          {
            var scriptTemplate = node.Tag as ScriptTemplate;
            _scriptTemplates.Add(scriptTemplate);
            treeListSelectedForImport.AppendNode(new object[] { scriptTemplate.Name, scriptTemplate.Description }, _scriptTemplateToImport);
          }
        }
      }

      if (_mssqlCommandTemplateNode != null)
      {
        _mssqlCommandTemplates.Clear();
        if (_mssqlCommandTemplateNode.Nodes.Cast<TreeListNode>().Any(x => x.Checked))
        {
          _mssqlCommandTemplateToImport = treeListSelectedForImport.AppendNode(new object[] { "Mssql Command Templates" }, null);
          foreach (TreeListNode node in _mssqlCommandTemplateNode.Nodes.Cast<TreeListNode>().Where(x => x.Checked))
          {
            var sqlTemplate = node.Tag as MssqlCommandTemplate;
            _mssqlCommandTemplates.Add(sqlTemplate);
            treeListSelectedForImport.AppendNode(new object[] { sqlTemplate.Name, sqlTemplate.Description }, _mssqlCommandTemplateToImport);
          }
        }
      }

      if (_mailTemplateNode != null)
      {
        _mailTemplates.Clear();
        if (_mailTemplateNode.Nodes.Cast<TreeListNode>().Any(x => x.Checked))
        {
          _mailTemplateToImport = treeListSelectedForImport.AppendNode(new object[] { "Mail Templates" }, null);
          foreach (TreeListNode node in _mailTemplateNode.Nodes.Cast<TreeListNode>().Where(x => x.Checked))
          {
            var mailTemplate = node.Tag as TaskSendMailTemplate;
            _mailTemplates.Add(mailTemplate);
            treeListSelectedForImport.AppendNode(new object[] { mailTemplate.Name, mailTemplate.Description }, _mailTemplateToImport);
          }
        }
      }

      // All category counts are added together. A total of zero can happen even after the user
      // checked items, for example when every checked map is listed in the invalid-entity table.
      // In that case the user is sent back to the selection page.
      if (_maps.Count + _realTimeDataSources.Count + _variables.Count + _connectorObjects.Count +
          _defaultConnections.Count + _translationTables.Count + _scriptTemplates.Count + _mssqlCommandTemplates.Count + _mailTemplates.Count == 0)
      {
        MessageHelper.Show("No importable entities were found", MessageBoxButtons.OK, MessageBoxIcon.Information);
        wizardControl.SelectedPage = wpSelectEntity;
      }
    }

    /// <summary>
    /// Compares the text in treeListColumn3 of every row under the maps header with mapId, skipping
    /// _selectedNode so that a row is never compared with itself. This needs _mapsToImport, which
    /// exists only after at least one checked map was found.
    /// </summary>
    private bool CheckDuplicateMapIds(string mapId)
    {
      foreach (TreeListNode node in _mapsToImport.Nodes)
      {
        if (node != _selectedNode && node.GetDisplayText(treeListColumn3) == mapId)
          return true;
      }
      return false;
    }

    /// <summary>
    /// When the permission is missing, the form is closed before returning false, so the caller
    /// must stop immediately.
    /// </summary>
    private bool CheckUser()
    {
      if (!User.AccessSystem(SystemPermission.SecurityPermission.GeneralImportExport))
      {
        MessageHelper.Show("You do not have access to this window.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        Close();
        return false;
      }
      return true;
    }

    private bool CheckVersionNumber(Map map)
    {
      if (_importHelper.Maps.Any(x => x.Key == map))
      {
        KeyValuePair<Map, Version> mapVersion = _importHelper.Maps.First(x => x.Key == map);
        Version version = Assembly.GetExecutingAssembly().GetName().Version;
        // The export version is rebuilt from its string form and compared with the executing
        // assembly's version using Version ordering.
        var exportVersionNumber = new Version(mapVersion.Value.ToString());
        return exportVersionNumber <= version;
      }
      return true;
    }

    /// <summary>
    /// Only leaves are tested: a leaf counts when it has a Tag and is checked, and a group node
    /// never counts on its own. The search returns true at the first such leaf.
    /// </summary>
    private bool ConnectorObjectSelected(TreeListNode node)
    {
      if (node.Nodes.Count == 0)
      {
        if (node.Tag != null && node.Checked)
          return true;
        return false;
      }
      foreach (TreeListNode childNode in node.Nodes)
      {
        if (ConnectorObjectSelected(childNode))
          return true;
      }
      return false;
    }

    /// <summary>
    /// Only descendants two or more levels below the first children are counted. Example: node → A
    /// → B → {C, D} gives 2, and node → A → {B} gives 0.
    /// </summary>
    private int CountChildren(TreeListNode node)
    {
      int count = 0;
      foreach (TreeListNode child in node.Nodes)
      {
        CountChildrenRecursive(child, ref count);
      }
      return count;
    }

    /// <summary>
    /// Adds each child's direct child count after recursing into that child, so counting starts at
    /// grandchildren of the node passed in.
    /// </summary>
    private void CountChildrenRecursive(TreeListNode node, ref int count)
    {
      foreach (TreeListNode child in node.Nodes)
      {
        CountChildrenRecursive(child, ref count);
        count += child.Nodes.Count;
      }
    }

    /// <summary>
    /// Same leaf-only rule as ConnectorObjectSelected: a leaf counts when it has a Tag and is
    /// checked, and the walk stops at the first match.
    /// </summary>
    private bool DefaultConnectionSelected(TreeListNode node)
    {
      if (node.Nodes.Count == 0)
      {
        if (node.Tag != null && node.Checked)
          return true;
        return false;
      }
      foreach (TreeListNode childNode in node.Nodes)
      {
        if (DefaultConnectionSelected(childNode))
          return true;
      }
      return false;
    }

    /// <summary>
    /// The walk descends into every node except checked data sources, so the children of a checked
    /// data source are never searched, while unchecked ones are descended into.
    /// </summary>
    private void GetRealTimeDataSourcesFromTree(IList<RealTimeDataSourceBase> realTimeDataSources, TreeListNode mainNode)
    {
      foreach (TreeListNode connectorNode in mainNode.Nodes)
      {
        if (connectorNode.Tag is RealTimeDataSourceBase && connectorNode.Checked)
        {
          RealTimeDataSourceBase dataSource = connectorNode.Tag as RealTimeDataSourceBase;
          if (!InvalidEntityExists(dataSource.Id.ToString(), "Real Time"))
            realTimeDataSources.Add(connectorNode.Tag as RealTimeDataSourceBase);
        }
        else
        {
          GetRealTimeDataSourcesFromTree(realTimeDataSources, connectorNode);
        }
      }
    }

    /// <summary>
    /// Column 0 holds the id and column 1 the entity type. Both are compared as strings with exact,
    /// case-sensitive equality.
    /// </summary>
    private bool InvalidEntityExists(string id, string entityType)
    {
      return _invalidEntities.Rows.Cast<DataRow>()
        .Any(row => row[0].ToString() == id && row[1].ToString() == entityType);
    }

    /// <summary>
    /// The walk stops as soon as the flag is true, both within a level and after returning from
    /// each recursive call.
    /// </summary>
    private void IsRealTimeDataSourceSelected(ref bool isSelected, TreeListNode mainNode)
    {
      foreach (TreeListNode connectorNode in mainNode.Nodes)
      {
        if (connectorNode.Tag is RealTimeDataSourceBase && connectorNode.Checked)
        {
          isSelected = true;
          return;
        }

        IsRealTimeDataSourceSelected(ref isSelected, connectorNode);
        if (isSelected)
          return;
      }
    }

    /// <summary>
    /// Sets the check state on children and grandchildren. The recursive call on each grandchild
    /// handles deeper levels, and the node passed in is left unchanged.
    /// </summary>
    private void MarkUnMarkNodes(TreeListNode node, bool mark)
    {
      foreach (TreeListNode childNode in node.Nodes)
      {
        childNode.Checked = mark;
        foreach (var grandChildNode in childNode.Nodes.Cast<TreeListNode>())
        {
          grandChildNode.Checked = mark;
          MarkUnMarkNodes(grandChildNode, mark);
        }
      }
    }

    /// <summary>
    /// When no tenant is marked Selected, all tenants are kept. The version and destination checks
    /// run before any stored copy is deleted, so a map that fails them leaves the stored copy in
    /// place. Every failure surfaces as an Exception whose message describes the step that failed.
    /// </summary>
    private void ProcessMap(Map map)
    {
      // only take what they want
      map.Tenants = map.Tenants.Any(o => o.Selected)
        ? map.Tenants.Where(o => o.Selected).ToList()
        : map.Tenants.ToList();

      // check exported map SC version against current users SC version. Can't import a map on a lower version.
      if (!CheckVersionNumber(map))
        throw new Exception(string.Format(
          "The map {0} will not be imported as it is exported from a newer version of PelroTec.", map.Id));

      try
      {
        map.Destination.ValidateImportDestination();
      }
      catch (Exception ex)
      {
        throw new Exception("Could not validate import destination : " + Environment.NewLine + ex.Message);
      }

      // Loads any stored map with the same id without a security check, to decide whether it must
      // be replaced.
      Map loadMap = Map.Get(map.Id, Map.SecurityCheck.NONE, true);

      if (loadMap != null)
      {
        // A stored map cannot be overwritten while the imported map's real-time data source is
        // registered. The record lock is released before throwing.
        if (map.DataSource is RealTimeDataSourceAssociationBase &&
            ((RealTimeDataSourceAssociationBase) map.DataSource).RealTimeDataSource.Registered)
        {
          map.UnlockRecord();
          throw new Exception(string.Format(
            "The map {0} will not be imported as it already exists and is registered to a real time data source." + Environment.NewLine + "Please de-register the map before importing.",
            map.Id));
        }

        // The stored copy is deleted before the new one is saved. If deletion fails, the lock is
        // released and the import of this map stops.
        if (!loadMap.Delete())
        {
          map.UnlockRecord();
          throw new Exception(string.Format("Map {0} could not be deleted before import", map.Id));
        }
      }

      try
      {
        // Tenant corrections are matched by reference to this map object. After the destination
        // applies them, duplicates are removed by TechnicalName, keeping the first occurrence.
        // Example: tenants A, B, A become A, B.
        if (_invalidTenantObjects.Any(x => x.ObjectType == InvalidImportObject.ObjectTypes.Map && x.ImportObject == map))
        {
          InvalidImportObject invMapObject = _invalidTenantObjects.First(x => x.ObjectType == InvalidImportObject.ObjectTypes.Map && x.ImportObject == map);
          map.Destination.UpdateMapTenants(invMapObject);
          IList<TenantBase> tenantList = new List<TenantBase>();
          foreach (TenantBase tenant in map.Tenants)
          {
            if (tenantList.All(x => x.TechnicalName != tenant.TechnicalName))
              tenantList.Add(tenant);
          }
          map.Tenants = tenantList;
        }
      }
      catch (Exception ex)
      {
        throw new Exception("Could not update destination tenants : " + Environment.NewLine + ex.Message);
      }

      try
      {
        // Data source corrections are matched by reference in the same way as the tenant
        // corrections above, and are handed to the data source to apply.
        if (_invalidTenantObjects.Any(x => x.ObjectType == InvalidImportObject.ObjectTypes.DataSource && x.ImportObject == map))
        {
          InvalidImportObject invObject = _invalidTenantObjects.First(x => x.ObjectType == InvalidImportObject.ObjectTypes.DataSource && x.ImportObject == map);
          map.DataSource.UpdateDataSource(invObject);
        }
      }
      catch (Exception ex)
      {
        throw new Exception("Could not update data source tenants : " + Environment.NewLine + ex.Message);
      }

      try
      {
        map.DataSource.ValidateImportDataSource(true);
      }
      catch (Exception ex)
      {
        throw new Exception("Could not validate import data source : " + Environment.NewLine + ex.Message);
      }

      // Run history is reset so the imported map starts with no runs recorded.
      map.RunNumber = 0;
      map.LastRunDate = new DateTime(1900, 1, 1);

      // global variables can't be users, added a prop to know if it's a user or system global even though created
      // both the same, easier for importing
      if (map.GlobalVariables.Count > 0)
      {
        // A global variable is created only when no variable with that name exists yet. Existing
        // globals keep their current value, and the imported value is ignored.
        foreach (GlobalVariable variable in map.GlobalVariables)
        {
          if (GlobalVariable.FindByName(variable.Name) == null)
          {
            var gv = new GlobalVariable
            {
              Name = variable.Name
              , IsSystem = variable.IsSystem
              , IsUser = variable.IsUser
              , Value = variable.Value
            };
            gv.Save();
          }
        }
      }

      // Points each map variable at the stored global of the same name when one exists.
      if (map.Variables.Count > 0)
      {
        foreach (MapVariable mapVariable in map.Variables)
        {
          var gv = GlobalVariable.FindByName(mapVariable.Variable.Name);
          if (gv != null)
            mapVariable.Variable = gv;
        }
      }

      foreach (MapLine line in map.Lines)
      {
        // Null technical values on lines and their parameters become empty strings before save.
        if (line.TechnicalValue == null)
        {
          line.TechnicalValue = string.Empty;
        }

        foreach (Engine.Entities.MapLineParameter parameter in line.Parameters)
        {
          if (parameter.TechnicalValue == null)
          {
            parameter.TechnicalValue = string.Empty;
          }
        }
      }

      foreach (ColumnBase column in map.Columns)
      {
        column.ValidateImportColumn();
      }
      // The importing user becomes the owner of the map.
      map.Owner = User.AdUser;

      try
      {
        IList<MapVariable> mapVariables = map.Variables;

        // The map's variables are replaced with new MapVariable objects that point back to this
        // map and copy the script flags. The value is copied only when IsValueOverriden is set,
        // and Variable is looked up again by name.
        map.Variables = new List<MapVariable>();

        foreach (MapVariable variable in mapVariables)
        {
          var v = new MapVariable
          {
            Map = map,
            IsValueOverriden = variable.IsValueOverriden,
            OnDocumentScript = variable.OnDocumentScript,
            OnMapScript = variable.OnMapScript,
            OnPostTaskScript = variable.OnPostTaskScript,
            OnPreTaskScript = variable.OnPreTaskScript
          };

          if (v.IsValueOverriden)
          {
            v.Value = variable.Value;
          }
          v.Variable = GlobalVariable.FindByName(variable.Variable.Name);
          map.Variables.Add(v);
        }
        map.Save();
        // The map is disposed once it has been saved.
        map.Dispose();
      }
      catch (Exception ex)
      {
        throw new Exception("Could not save map : " + Environment.NewLine + ex.Message);
      }
    }
    
    /// <summary>
    /// Applies any tenant corrections recorded for this data source, matched by reference, and then
    /// runs both validations. Exceptions from the validation calls propagate to the caller
    /// unchanged.
    /// </summary>
    private void ProcessRealTimeDataSource(RealTimeDataSourceBase dataSource)
    {
      if (_invalidTenantObjects.Any(x => x.ObjectType == InvalidImportObject.ObjectTypes.RealTime && x.ImportObject == dataSource))
      {
        InvalidImportObject invMapObject = _invalidTenantObjects.First(x => x.ObjectType == InvalidImportObject.ObjectTypes.RealTime && x.ImportObject == dataSource);
        dataSource.UpdateRealTimeDataSourceTenants(invMapObject);
      }

      dataSource.ValidateImportDataSource(true);
      dataSource.ValidateRealTimeDataSourceIdentifiers();
    }

    #endregion Methods
  }
}
