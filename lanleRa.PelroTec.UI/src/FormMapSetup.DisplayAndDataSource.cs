/*
 * Sets up a data-integration map on one form that shares the loaded `_map` across all its
 * handlers. A map arrives through `MapLookup` or `SetMapId`, and then `ShowExisting` fills the
 * source-type and source combos, the embedded source settings form, the destination and the tab
 * captions. `_dataSourceType` caches the base type of the map's current source, and
 * `HasDataSourceTypeChanged` and `SetMapLogSourceFlag` compare against it. The source combos must
 * be filled in a fixed order: `DataSourceTypeList`, then `DataSourceTypeSelected` to build the
 * source list, then `DataSourceSetCurrent`, then `DataSourceSetupSourceFields`. `ResizeDataSource`
 * then grows the panels to fit the embedded form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Entities;
using CheckEdit = DevExpress.XtraEditors.CheckEdit;
using DevExpress.Data;

namespace lanleRa.PelroTec.UI
{
  public partial class FormMapSetup : PelroTecXtraForm
  {
    /// <summary>
    /// Returns true only when validation hands back a table. If validation throws, the exception
    /// text is shown and `sourceTable` is set to null, so that path also shows the second error and
    /// returns false.
    /// </summary>
    private bool IsSourceColumns()
    {
      DataTable sourceTable;

      try
      {
        _map.ValidateDataSource(out sourceTable);
      }
      catch (Exception ex)
      {
        MessageHelper.ShowDetail(64, MessageBoxButtons.OK, MessageBoxIcon.Error, ex.Message);
        sourceTable = null;
      }

      if (sourceTable == null)
      {
        MessageHelper.Show(67, MessageBoxButtons.OK, MessageBoxIcon.Error);
        return false;
      }

      return true;
    }

    /// <summary>
    /// Shows a modal lookup over every map ordered by id. The `ReturnToTextBoxOption` with index 0
    /// writes the chosen row's first column, the `MapId`, into `txtMapID`.
    /// </summary>
    private void MapLookup()
    {
      // Creating lookup option object for map lookup         
      var returnSettings = new List<ReturnToTextBoxOption> { new ReturnToTextBoxOption(txtMapID, 0) };
      var colDefinitions = new List<ColumnOption> { new ColumnOption("Map", "Map", true),
                                                    new ColumnOption("Description", "Description", true) };
      var formMapLookupOption = new DataTableLookupOption(EntityBase.ReturnSQLResults("Select MapId, MapDescription from Map" + " order by MapId"), "Map Lookup", "Maps", returnSettings, colDefinitions);

      // creating form and display
      _frmLookup = new FormLookup(formMapLookupOption);
      RoutineHelper.CentreWindowsForm(_frmLookup, this);
      // Seeds the lookup's search with whatever id is already typed.
      _frmLookup.DefaultLookupText = txtMapID.Text;
      _frmLookup.ShowDialog();
      _frmLookup.Dispose();

      // A non-empty id means a map was picked or kept. `HandleChanges` below then runs with
      // `_formLoading` true; otherwise it runs with the flag as it was.
      if (!String.IsNullOrEmpty(txtMapID.Text))
      {
        // Reset form loading to make sure
        // dirty flags are set when the map is loaded
        _formLoading = true;

        txtMapDescription.Focus();
      }
      else
      {
        txtMapID.Focus();
      }

      HandleChanges();

      // The flag is cleared on both paths, so later user edits run with `_formLoading` false.
      _formLoading = false;
    }

    /// <summary>
    /// Swaps the `Sequence` values of the rows at `oldIndex` and `newIndex`, then rebinds the grid
    /// so the new order shows and selects `displayIndex`. For example, sequences 3 and 5 become 5
    /// and 3. Any exception ends the move without a message. Returns whether the lines moved.
    /// </summary>
    private bool MoveLine(int oldIndex, int newIndex, int displayIndex)
    {
      try
      {
        // Swap the sequence on these two records
        var moveLine = (MapLine)dgvNodes.GetRow(oldIndex);
        // Only mapped lines can be moved; an unmapped line leaves both sequences unchanged.
        if (!moveLine.Mapped)
        {
          return false;
        }

        var swapLine = (MapLine)dgvNodes.GetRow(newIndex);
        var moveLineSequence = moveLine.Sequence;
        var swapLineSequence = swapLine.Sequence;

        moveLine.Sequence = swapLineSequence;
        swapLine.Sequence = moveLineSequence;

        // Re-draw the grid and highlight the newly moved row
        FillMapLineBindingSource();

        dgvNodes.SelectRow(displayIndex);
        return true;
      }
      catch (Exception)
      {
        return false;
      }
    }

    /// <summary>
    /// Puts the form back into a blank new-map state. The old map is unlocked and disposed only
    /// when `unLock` is true and a map exists. `_restartingWindow` stays true for the whole reset.
    /// </summary>
    private void RestartWindow(bool unLock)
    {
      if (unLock && _map != null)
      {
        _map.UnlockRecord();
        _map.Dispose();
      }

      _restartingWindow = true;

      _map = null;
      _map = new Map();
      gridTasks.DataSource = null;
      _map.LoadForUI = true;
      txtMapID.Text = string.Empty;
      // Clearing `_mapId` here means `btnNote` at the end is always hidden after a restart.
      _mapId = string.Empty; txtMapID.Properties.ReadOnly = false;
      txtMapID.Focus();
      btnTenants.Visible = false;      
      txtMapDescription.Text = string.Empty;
      listBoxKeys.Items.Clear();
      _showUnMapped = true;

      ClearDestinationPanelForms();
      ClearDataSourcePanelForms();
      ClearOptionsPanelForms();
      nbgDataSource.Caption = "Data Source";
      nbgDestination.Caption = "Destination";
      xtraTabControl1.SelectedTabPage = tabSourceDestination;
      tabTasksOld.Text = "Tasks";
      tabTasks.Text = "Tasks";
      tabOptions.Text = "Options";
      panelGlobalVariables.Controls.Remove(_globalVariableForm);
      pnlOptions.Controls.Remove(_mapSetupOptionsForm);
      InitializeUI();
      _dataSourceFormHeight = 0;
      _destinationFormHeight = 0;
      // These base heights equal what `ResizeDataSource` gives for a zero form height: 40 + 0, 114
      // + 0 (74 + 40) and 204 + 0.
      pnlDataSource.Height = 40;
      grpDataSourceForm.Height = 74 + 40;
      navBarGroupControlContainer1.Height = 204;
      pnlDestination.Height = 40;
      grpDestinationForm.Height = 65 + 40;
      navBarGroupControlContainer2.Height = 466;
      _restartingWindow = false;
      btnNote.Visible = !string.IsNullOrEmpty(_mapId);
    }

    private void SetConnectionStatus(bool processing)
    {
      Invalidate();
      Refresh();
    }

    /// <summary>
    /// Sets the map id.
    /// </summary>
    /// <param name="id">The id.</param>
    public void SetMapId(string id)
    {
      // `_formLoading` is held true while the id is set, `HandleChanges` runs and the map loads,
      // and it is cleared only after `LoadMap` returns.
      _formLoading = true;

      txtMapID.Text = id;
      HandleChanges();
      LoadMap(false);

      _formLoading = false;
    }

    /// <summary>
    /// Setup the navigation grouping
    /// </summary>
    private void SetupNavigationBar()
    {
      // If there is no map entity or if this is a new map, open the data source tab
      if (_map == null || !_map.DisplayingExistingRecord)
      {
        // A missing or new map opens the data source group so a source can be chosen first; an
        // existing map starts with it collapsed.
        nbgDataSource.Expanded = true;
      }
      else
      {
        nbgDataSource.Expanded = false;
      }

      // Setup the data and destination headings
      if (_map != null)
      {
        if (_map.DataSource != null)
        {
          // Captions add the friendly name only for the parts the map already has; otherwise they
          // keep their current text.
          nbgDataSource.Caption = $"Data Source : {_map.DataSource.GetEntityFriendlyName()}";
        }

        if (_map.Destination != null)
        {
          nbgDestination.Caption = $"Destination : {_map.Destination.GetEntityFriendlyName()}";
        }
      }



      // The destination group is always collapsed, whatever the map state.
      nbgDestination.Expanded = false;
    }

    /// <summary>
    /// Rebuilds the task grid columns from scratch on each call, so repeated calls never duplicate
    /// columns. Only `TaskName` is bound to a field; `TaskType` and `MapTaskType` are unbound
    /// object columns. All three are read-only.
    /// </summary>
    private void SetupTaskGrid()
    {
      // Setup the columns
      dgvTasks.Columns.Clear();

      var col = new GridColumn
      {
        FieldName = "TaskName",
        VisibleIndex = 0,
      };
      col.OptionsColumn.AllowEdit = false;
      dgvTasks.Columns.Add(col);

      col = new GridColumn
      {
        Name = "TaskType",
        Caption = "Task Type",
        VisibleIndex = 1,
        UnboundType = UnboundColumnType.Object,
      };
      col.OptionsColumn.AllowEdit = false;
      dgvTasks.Columns.Add(col);

      var col1 = new GridColumn
      {
        Name = "MapTaskType",
        Caption = "Map Task Type",
        VisibleIndex = 2,
        UnboundType = UnboundColumnType.Object,
      };
      col1.OptionsColumn.AllowEdit = false;
      dgvTasks.Columns.Add(col1);
    }

    /// <summary>
    /// Shows the existing maps.
    /// </summary>
    public void ShowExisting()
    {
      // set the cached connector based on the map settings
      if (_map.DataSource != null)
      {
        // Records which of the three source kinds the loaded source derives from.
        // `SetupDataSource` below then overwrites `_dataSourceType` with the source's immediate
        // base type.
        if (_map.DataSource is BulkDataSourceBase)
        {
          _dataSourceType = typeof(BulkDataSourceBase);
        }
        else if (_map.DataSource is ChangeDataSourceBase)
        {
          _dataSourceType = typeof(ChangeDataSourceBase);
        }
        else if (_map.DataSource is RealTimeDataSourceAssociationBase)
        {
          _dataSourceType = typeof(RealTimeDataSourceAssociationBase);
        }
      }

      // Setup the data source form
      SetupDataSource();

      // Setup the destination form
      if (!CheckDestination())
      {
        // When `CheckDestination` fails, the description, lines, destination combo and tab
        // captions are left untouched.
        return;
      }

      // Setup the bindings
      CheckDataSource();

      txtMapDescription.Text = _map.MapDescription;

      FillMapLineBindingSource();

      // The destination connector is matched by the destination's runtime type; when none matches,
      // `cmbDestination` keeps its value and no destination form is shown.
      var c = SessionFactory.GetConnectors().FindDestination(_map.Destination.GetType());
      if (c != null)
      {
        cmbDestination.EditValue = c;
        ShowDestination();
      }

      // An asterisk marks tabs that hold settings: "Tasks *" when at least one task exists and
      // "Options *" when `OptionsSet` is true.
      tabTasksOld.Text = _map.Tasks.Count > 0 ? "Tasks *" : "Tasks";
      tabTasks.Text = _map.Tasks.Count > 0 ? "Tasks *" : "Tasks";
      tabOptions.Text = _map.OptionsSet ? "Options *" : "Options";
    }

    private void ShowKeys()
    {
      // Rebuilds the list from the map's key columns; a null `KeyColumns` leaves it empty.
      listBoxKeys.Items.Clear();
      if (_map.KeyColumns != null)
      {
        foreach (KeyColumn column in _map.KeyColumns)
        {
          listBoxKeys.Items.Add(column.ColumnName);
        }
      }
    }

    /// <summary>
    /// Lists the user's data sources, sorted by name, that fit the chosen type. The test compares
    /// the connector type's immediate `BaseType` exactly, so deeper subclasses do not match. Bulk
    /// also admits folder-based sources. With the type still the empty string set by
    /// `DataSourceTypeList`, no branch matches and the list is empty.
    /// </summary>
    private void DataSourceBuildList()
    {
      // The old list is detached before `_displayDataSources` is replaced.
      cmbDataSource.Properties.DataSource = null;

      IList<ConnectorDataSource> dataSources = Setup.User.UserDataSources();

      _displayDataSources = new List<ConnectorDataSource>();

      foreach (var source in dataSources.OrderBy(x => x.Name))
      {
        if (cmbDataSourceType.EditValue.ToString() == TYPE_BULK)
        {
          if (source.Type.BaseType == typeof(BulkDataSourceBase))
            _displayDataSources.Add(source);
          else if (source.Type.BaseType == typeof(FolderDataSourceBase))
            _displayDataSources.Add(source);
        }
        if (cmbDataSourceType.EditValue.ToString() == TYPE_CHANGE && source.Type.BaseType == typeof(ChangeDataSourceBase))
          _displayDataSources.Add(source);

        if (cmbDataSourceType.EditValue.ToString() == TYPE_REALTIME && source.Type.BaseType == typeof(RealTimeDataSourceAssociationBase))
          _displayDataSources.Add(source);
      }

      cmbDataSource.Properties.Columns.Clear();
      cmbDataSource.Properties.Columns.Add(new LookUpColumnInfo("Name"));

      cmbDataSource.Properties.DisplayMember = "Name";
      cmbDataSource.Properties.DataSource = _displayDataSources;
    }

    /// <summary>
    /// Selects the listed connector whose `Type` equals the exact runtime type of the map's source.
    /// If none matches, the combo keeps its current value. It needs `_map.DataSource` to be set.
    /// </summary>
    private void DataSourceSetCurrent()
    {
      foreach (var source in _displayDataSources)
      {
        if (_map.DataSource.GetType() == source.Type)
        {
          cmbDataSource.EditValue = source;
          break;
        }
      }
    }

    /// <summary>
    /// Embeds the settings form of the selected source in `pnlDataSource`. The cursor is restored
    /// in `finally` even when loading throws.
    /// </summary>
    private void DataSourceSetupSourceFields()
    {
      try
      {
        Cursor = Cursors.WaitCursor;
        pnlDataSource.Controls.Clear();

        // The direct cast needs a `ConnectorDataSource` selected; the callers reach here only
        // after a source has been picked or set.
        var dataSourceConnector = (ConnectorDataSource)cmbDataSource.EditValue;

        // if we are working with a new map or a new data source, set the data source in the
        // map and complete the additional steps below.

        if (_map.DataSource == null || _map.DataSource.GetType() != dataSourceConnector.Type)
        {
          _map.DataSource = null;
          _map.DataSource = DataSourceBase.CreateMapDataSource(_map, dataSourceConnector.Type);
        }

        // Setup maintenance for type
        if (_map.DataSource is ChangeDataSourceBase && _map.DisplayingExistingRecord)
        {
          // Maintenance is offered only for change-based sources on saved maps. `btnMaintenance`
          // visibility is set only in this branch; `DataSourceTypeSelected` hides it.
          barButtonItem1.Enabled = ((ChangeDataSourceBase)_map.DataSource).EnableMaintenance;
          barButtonItem2.Enabled =
            ((ChangeDataSourceBase)_map.DataSource).MaintenanceUIExists(SessionFactory.GetConnectors().FindConnector(_map.DataSource.GetType().FullName).Assembly);
          btnMaintenance.Visible = barButtonItem2.Enabled || barButtonItem1.Enabled;
        }
        else
        {
          barButtonItem1.Enabled = false;
          barButtonItem2.Enabled = false;
        }

        ClearDataSourcePanelForms();

        Form sourceForm;
        if (_map.DataSource is MultiDataSource)
        {
          // The multi-source form is built by reflection through a `(MultiDataSource, bool)`
          // constructor, called with the map's source and false.
          Type[] types = new[] { typeof(MultiDataSource), typeof(bool) };
          object[] param = new object[] { _map.DataSource, false };
          Assembly loadedAssembly = null;

          // look for the engine to be loaded
          foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
          {
            // The first loaded assembly whose full name contains the engine assembly name is used;
            // when none is loaded, an exception is thrown.
            if (assembly.FullName.Contains("lanleRa.PelroTec.Engine"))
            {
              loadedAssembly = assembly;
              break;
            }
          }

          if (loadedAssembly != null)
          {
            sourceForm = loadedAssembly.GetType("lanleRa.PelroTec.Engine.FormMultiDataSource").GetConstructor(types).Invoke(param) as Form;
          }
          else
          {
            throw new Exception(@"Could not find multi data source form");
          }
        }
        else
        {
          sourceForm = _map.DataSource.GetSetupUI(SessionFactory.GetConnectors().FindConnector(_map.DataSource.GetType().FullName).Assembly, false);
        }

        sourceForm.Leave += dataSourceForm_Leave;
        // A WinForms `Form` must have `TopLevel` false before it can be added to another control's
        // `Controls`, or the add throws.
        sourceForm.TopLevel = false;
        pnlDataSource.Controls.Add(sourceForm);

        sourceForm.BackColor = BackColor;
        sourceForm.Invalidate();
        sourceForm.Refresh();
        sourceForm.Show();
        // Stores the form's height beyond 40 pixels. For example, a 200-pixel form gives 160, so
        // `ResizeDataSource` sets the panel to 200, the group to 274 and the container to 364.
        _dataSourceFormHeight = sourceForm.Height - 40;  

        if (_map.DataSource.AllowModify)
        {
          btnModify.Visible = true;
        }
        else
        {
          btnModify.Visible = false;
        }

        ResizeDataSource();
      }
      finally
      {
        this.Cursor = Cursors.Default;
      }
    }

    private void DataSourceTypeList()
    {
      // Fills the type combo with a one-column table of the three type strings. Display and value
      // member are the same column, so `EditValue` holds the `TYPE_*` string that the other
      // methods compare against. Both combos end up set to the empty string.
      cmbDataSourceType.Properties.DataSource = null;

      // Create a table with the 3 possible types
      var source = new DataTable();
      source.Columns.Add(new DataColumn("Type", typeof(string)));
      source.Rows.Add(source.NewRow());
      source.Rows.Add(source.NewRow());
      source.Rows.Add(source.NewRow());
      source.Rows[0][0] = TYPE_BULK;
      source.Rows[1][0] = TYPE_CHANGE;
      source.Rows[2][0] = TYPE_REALTIME;

      cmbDataSourceType.Properties.DataSource = source;
      cmbDataSourceType.Properties.DisplayMember = "Type";
      cmbDataSourceType.Properties.ValueMember = "Type";
      cmbDataSourceType.EditValue = string.Empty;
      cmbDataSource.EditValue = string.Empty;
    }

    /// <summary>
    /// Rebuilds the source list for the current type and clears the selection. The `ItemIndex` of
    /// -1 makes `cmbDataSource_EditValueChanged` ignore the resulting change.
    /// </summary>
    private void DataSourceTypeSelected()
    {
      // Build the data source list
      try
      {
        Cursor = Cursors.WaitCursor;

        DataSourceBuildList();
        cmbDataSource.ItemIndex = -1;
        btnMaintenance.Visible = false;
      }
      finally
      {
        Cursor = Cursors.Default;
      }
    }

    /// <summary>
    /// Turns source logging on for real-time maps and for folder-based sources; with no source
    /// selected it is always off. In the type-change handler this runs before `_dataSourceType` is
    /// reassigned, so there it tests the previously cached type.
    /// </summary>
    private void SetMapLogSourceFlag()
    {
      var dataSourceConnector = cmbDataSource.EditValue as ConnectorDataSource;
      if (dataSourceConnector != null)
      {
        if (_dataSourceType == typeof (RealTimeDataSourceAssociationBase) || dataSourceConnector.Type.BaseType == typeof (FolderDataSourceBase))
        {
          _map.LogSourceData = true;
        }
        else
        {
          _map.LogSourceData = false;
        }
      }
      else
      {
        _map.LogSourceData = false;
      }

      // Refreshes the options form, when one exists, so it shows the new `LogSourceData` value.
      if (_mapSetupOptionsForm != null)
      {
        _mapSetupOptionsForm.RefreshForm();
      }
    }

    /// <summary>
    /// Decides whether a saved map may change its source; false means the caller restores the
    /// previous selection. A real-time map linked on an event is refused outright. Otherwise the
    /// user must confirm. For a real-time target, any `TaskIo` or `TaskRunFile` tasks need a second
    /// confirmation and are removed on Yes.
    /// </summary>
    private bool HandleDataSourceChange()
    {
      if (_dataSourceType == typeof (RealTimeDataSourceAssociationBase) && RealTimeDataSourceMapLinkBase.IsMapLinkedOnEvent(_map))
      {
        MessageHelper.Show(187, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        return false;
      }

      var result = MessageHelper.Show(178, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
      if (result == DialogResult.No)
      {
        return false;
      }

      // The log flag and panel are cleared before the task prompt, so a No there still leaves the
      // panel empty until the caller's `ResetDataSource` rebuilds it.
      SetMapLogSourceFlag();
      ClearDataSourcePanelForms();

      if (((string) cmbDataSourceType.EditValue) == TYPE_REALTIME)
      {
        bool taskFound = false;
        IList<TaskBase> foundTasks = new List<TaskBase>();

        // Matching tasks are gathered first and removed afterwards, rather than during the
        // `foreach` over `Tasks`.
        foreach (TaskBase task in _map.Tasks)
        {
          if (task is TaskIo || task is TaskRunFile)
          {
            taskFound = true;
            foundTasks.Add(task);
          }
        }

        if (taskFound)
        {
          result = MessageHelper.Show(283, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
          switch (result)
          {
            case DialogResult.Yes:
              foreach (TaskBase task in foundTasks)
                _map.Tasks.Remove(task);
              break;
            case DialogResult.No :
              return false;
          }
        }
      }

      return true;
    }

    /// <summary>
    /// Returns false only for a saved map where the picked type equals the cached source kind;
    /// every other case continues. For example, a saved bulk map with Bulk picked again returns
    /// false and nothing changes. A null cache means a new map, which always continues.
    /// </summary>
    private bool HasDataSourceTypeChanged()
    {
      // if the local variable is null, this is a new map so we need
      // to exit and let the form continue.
      if (_dataSourceType == null)
      {
        return true;
      }

      //we are editing the map
      if (_map.DisplayingExistingRecord)
      {
        //RealTime source already set on map and the User selected RealTime on Dropdown
        if (_dataSourceType == typeof(RealTimeDataSourceAssociationBase) && (string)cmbDataSourceType.EditValue == TYPE_REALTIME)
        {
          return false;
        }
        //Bulk source already set on map and the User selected Bulk on Dropdown
        else if (_dataSourceType == typeof(BulkDataSourceBase) && (string) cmbDataSourceType.EditValue == TYPE_BULK)
        {
          return false;
        }
        //Change source already set on map and the User selected Change on Dropdown
        else if (_dataSourceType == typeof(ChangeDataSourceBase) && (string)cmbDataSourceType.EditValue == TYPE_CHANGE)
        {
          return false;
        }
      }

      return true;
    }

    /// <summary>
    /// Restores the type combo to the kind of the map's current source, then rebuilds the list,
    /// reselects the source and reloads its form. Because the source type is unchanged,
    /// `DataSourceSetupSourceFields` keeps the existing source object.
    /// </summary>
    private void ResetDataSource()
    {
      if (_map.DataSource is ChangeDataSourceBase)
      {
        cmbDataSourceType.EditValue = TYPE_CHANGE;
      }
      else if (_map.DataSource is RealTimeDataSourceAssociationBase)
      {
        cmbDataSourceType.EditValue = TYPE_REALTIME;
      }
      else if (_map.DataSource is BulkDataSourceBase)
      {
        cmbDataSourceType.EditValue = TYPE_BULK;
      }

      DataSourceTypeSelected();
      DataSourceSetCurrent();
      DataSourceSetupSourceFields();
    }

    /// <summary>
    /// Panel, group and container heights are fixed bases of 40, 114 and 204 plus the stored form
    /// height.
    /// </summary>
    private void ResizeDataSource()
    {
      pnlDataSource.Height = _dataSourceFormHeight + 40;
      grpDataSourceForm.Height = 114 + _dataSourceFormHeight;
      navBarGroupControlContainer1.Height = 204 + _dataSourceFormHeight;
    }

    /// <summary>
    /// Loads the source combos from the map's source. A real-time source whose map is already on a
    /// real-time source gets a disabled panel. The cache `_dataSourceType` is set last, after the
    /// combos are filled, so change events fired during setup still see the previous cache.
    /// </summary>
    private void SetupDataSource()
    {
      // Clear the controls...
      cmbDataSource.Properties.DataSource = null;
      cmbDataSourceType.Properties.DataSource = null;
      cmbDataSource.EditValue = string.Empty;      
      cmbDataSourceType.EditValue = string.Empty;

      cmbDataSource.Properties.NullText = string.Empty;

      // Create the combo list items
      DataSourceTypeList();

      // If the map has a data source instance loaded into it
      if (_map.DataSource != null)
      {
        if (_map.DataSource is ChangeDataSourceBase)
        {
          cmbDataSourceType.EditValue = TYPE_CHANGE;
        }
        else if (_map.DataSource is RealTimeDataSourceAssociationBase)
        {
          cmbDataSourceType.EditValue = TYPE_REALTIME;
          if (_map.IsMapOnRealTimeSource()) {
            pnlDataSource.Enabled = false;
          }
        }
        else if (_map.DataSource is BulkDataSourceBase)
        {
          cmbDataSourceType.EditValue = TYPE_BULK;
        }

        DataSourceTypeSelected();

        DataSourceSetCurrent();
        DataSourceSetupSourceFields();

        _dataSourceType = _map.DataSource.GetType().BaseType;
      }
    }

    /// <summary>
    /// Validates the map's source; preview mode passes false as the second argument. A thrown
    /// exception shows its text and returns false. In preview mode any returned table is passed to
    /// `FormPreview`. The result is the validation outcome, regardless of whether a table came
    /// back.
    /// </summary>
    private bool ValidateDataSource(bool isPreview)
    {
      bool valid = false;
      DataTable sourceTable = null;

      try
      {
        if (isPreview)
        {
          if (_map.ValidateDataSource(out sourceTable, false))
            valid = true;
        }
        else
        {
          if (_map.ValidateDataSource(out sourceTable))
            valid = true;
        }
      }
      catch (Exception ex)
      {
        MessageHelper.ShowDetail(64, MessageBoxButtons.OK, MessageBoxIcon.Error, ex.Message);
        return false;
      }

      if (isPreview && sourceTable != null)
      {
        var formPreview = new FormPreview(sourceTable, this);
        formPreview.Dispose();
      }

      return valid;
    }

    /// <summary>
    /// Handles the Click event of the btnPreview control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
    private void btnPreview_Click(object sender, EventArgs e)
    {
      ValidateDataSource(true);
    }

    /// <summary>
    /// Handles the Click event of the btnValidate control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
    private void btnValidate_Click(object sender, EventArgs e)
    {
      if (ValidateDataSource(false))
        MessageHelper.Show(63, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
    }

    /// <summary>
    /// Handles the EditValueChanged event of the cmbDataSource control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
    private void cmbDataSource_EditValueChanged(object sender, EventArgs e)
    {
      // -1 comes from `DataSourceTypeSelected` clearing the selection, which is not a user choice.
      if (cmbDataSource.ItemIndex == -1) return;

      var ds = cmbDataSource.EditValue as ConnectorDataSource;

      // Picking the source the map already uses, compared by type name, changes nothing.
      if (_map.DataSource != null && ds != null && _map.DataSource.GetType().ToString() == ds.Type.ToString())
      {
        return;
      }

      // Saved maps need confirmation through `HandleDataSourceChange`; a refusal restores the
      // previous source. New maps only update the log flag.
      if (_map.DisplayingExistingRecord)
      {
        if (!HandleDataSourceChange())
        {
          ResetDataSource();
          return;
        }
      }
      else
      {
        SetMapLogSourceFlag();
      }

      DataSourceSetupSourceFields();
      if (_map.DataSource.AllowModify)
      {
        btnModify.Visible = true;
      }
      else
      {
        btnModify.Visible = false;
      }
    }

    /// <summary>
    /// Handles the EditValueChanged event of the cmbDataSourceType control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
    private void cmbDataSourceType_EditValueChanged(object sender, EventArgs e)
    {
      // A cleared type selection is ignored.
      if (cmbDataSourceType.ItemIndex == -1) return;

      // validate the settings of the source type change
      if (!HasDataSourceTypeChanged()) return;
      //Change made to watch for existing map
      if (_map.DisplayingExistingRecord)
      {
        if (!HandleDataSourceChange())
        {
          ResetDataSource();
          return;
        }
      }
      else
      {
        SetMapLogSourceFlag();
      }

      // verify the selected data source type, otherwise set it
      if ((string)cmbDataSourceType.EditValue == TYPE_BULK) _dataSourceType = typeof(BulkDataSourceBase);
      if ((string)cmbDataSourceType.EditValue == TYPE_CHANGE) _dataSourceType = typeof(ChangeDataSourceBase);
      if ((string)cmbDataSourceType.EditValue == TYPE_REALTIME) _dataSourceType = typeof(RealTimeDataSourceAssociationBase);

      // The list is rebuilt after the cache is updated, so it shows only sources of the newly
      // chosen type.
      DataSourceTypeSelected();

      // Real-time maps are registered rather than run, so the run button's caption follows the
      // type.
      if ((string) cmbDataSourceType.EditValue == TYPE_REALTIME)
      {
        btnRun.Caption = "Register";
      }
      else
      {
        btnRun.Caption = "Run";
      }
    }

    /// <summary>
    /// On leaving the embedded form of a change-based source, nothing happens until its required
    /// settings are complete. The user is informed when `CheckAddKeyUpdateField` returns true, and
    /// the key list is then redrawn from the map.
    /// </summary>
    private void dataSourceForm_Leave(object sender, EventArgs e)
    {
      if (_map.DataSource is ChangeDataSourceBase)
      {
        if (!_map.DataSource.CheckRequired()) return;

        if (((ChangeDataSourceBase) _map.DataSource).CheckAddKeyUpdateField())
        {
          MessageHelper.Show(170, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        ShowKeys();
      }
    }
  }
}
