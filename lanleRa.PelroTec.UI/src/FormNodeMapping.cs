/*
 * Edits one map line in a modal dialog. The constructor snapshots the line and its map as
 * serialised text, then shows the form, so constructing it blocks until the dialog closes. On
 * load, InitializeUi does several things: it builds the grid columns, applies the destination's
 * rules to the option checkboxes, fills the source grid with the line's column settings and the
 * destination grid with its parameters, and adds connector-specific menu buttons. A parameter gets
 * its ColumnSetting in one of two ways: by dropping a source row on it, or by picking from a
 * lookup editor chosen by its Column Type. Constants, list options and rolling columns picked this
 * way are created on the fly and added to both map and line. OK validates and prunes the line on
 * closing; Cancel restores it from the snapshot.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using lanleRa.PelroTec.Common;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Entities;

namespace lanleRa.PelroTec.UI
{
	public class FormNodeMapping : PelroTecXtraForm
	{
		/// <summary>
		/// Position in dgvSource.Columns of the Function column, which SourceWindowModeChange shows
		/// or hides; it depends on the order in which AddColumnToGrid adds the source columns.
		/// </summary>
		private const int SourceFunction = 3;
		/// <summary>
		/// Position of the Group On column; dgvSource_CellValueChanged compares edited cells
		/// against it to vet grouping.
		/// </summary>
		private const int SourceGrouped = 4;
		/// <summary>
		/// Set only by Cancel, so that FormClosing skips validation and pruning of a line that has
		/// just been restored.
		/// </summary>
		private bool _cancelled;
		/// <summary>
		/// Column types offered by the destination's connector, loaded once by AddColumnToGrid and
		/// used as the lookup list of the destination Column Type cell.
		/// </summary>
		private IList<ConnectorColumn> _connectorColumns;
		/// <summary>
		/// Destination sort direction: 0 keeps parameter Number order, 1 sorts ascending and any
		/// other value descending by the chosen key.
		/// </summary>
		private int _directionDestination;
		/// <summary>
		/// Source sort direction: 1 ascending, 2 descending, and anything else keeps the settings
		/// in their stored order.
		/// </summary>
		private int _directionSource;
		private MapLine _mapLine;
		/// <summary>
		/// Map serialised at construction, before any edit; Cancel deserialises it again.
		/// </summary>
		private string _mapSerial;
		private IList<ColumnBase> _mapColumns;
		private MapLine _oldLine;
		/// <summary>
		/// Line serialised before any edit; Cancel rebuilds _oldLine from it and resets the live
		/// line to match.
		/// </summary>
		private string _oldLineSerial;
		/// <summary>
		/// Names of source columns currently mapped to some parameter, each held once; rebuilt by
		/// DisplayExisting and updated on each drop.
		/// </summary>
		private IList<string> _selectedColumns;
		private DataGridViewUnboundImageColumn _usedSourceColumn;
		private IList<Constant> _constants;
		private IList<RollingColumn> _rollingColumns;
		private Form _form;
		/// <summary>
		/// Sort key for the destination grid; only "Name" gets its own ordering, anything else
		/// falls back to parameter Number.
		/// </summary>
		private string _destinationSortField = string.Empty;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;
		private TextEdit txtMapDescription;
		private ScLabel label2;
		private TextEdit txtMapID;
		private ScLabel label1;
		private ScLabel lblType;
		private TextEdit txtNode;
		private DevExpress.XtraGrid.GridControl gridSource;
		private DevExpress.XtraGrid.Views.Grid.GridView dgvSource;
		private DevExpress.XtraGrid.GridControl gridDestination;
		private DevExpress.XtraGrid.Views.Grid.GridView dgvDestination;
		private CheckEdit chkGroupData;
		private CheckEdit chkUpdateIfExists;
		private CheckEdit chkShowRequired;
		private BindingSource bindingSourceParameters;
		private CheckEdit chkForDelete;
		private BindingSource bindingSourceColumnSettings;
		private CheckEdit chkUpdateBlanks;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private DevExpress.Utils.ImageCollection imageCollection1;
		private BarManager barManager1;
		private Bar bar1;
		private BarButtonItem btnOk;
		private BarButtonItem btnCancel;
		private BarButtonItem btnPreview;
		private BarButtonItem btnRestrictions;
		private BarSubItem btnAdditionalColumns;
		private BarButtonItem btnCustomRollingColumn;
		private BarButtonItem btnGlobalConstant;
		private BarButtonItem btnTranslation;
		private BarButtonItem btnCalculation;
		private BarButtonItem btnDateCalculation;
		private BarButtonItem btnSqlLookup;
		private BarSubItem btnDestinationOptions;
		private BarButtonItem btnTechnicalName;
		private BarButtonItem btnOnDisplayName;
		private BarDockControl barDockControlTop;
		private BarDockControl barDockControlBottom;
		private BarDockControl barDockControlLeft;
		private BarDockControl barDockControlRight;
		private lanleRa.PelroTec.Engine.QueryBuilder.VistaDBSyntaxProvider vistaDBSyntaxProvider1;
		private DevExpress.XtraEditors.GroupControl groupControl1;
		private DevExpress.XtraEditors.GroupControl groupControl2;
		/// <summary>
		/// Sort key for the source grid; the names BindSourceGrid(string) recognises are the source
		/// column field names.
		/// </summary>
		private string _sourceSortField = string.Empty;
		/// <summary>
		/// Maps a destination row's list-source index to the type shown in its unbound Column Type
		/// cell, so a row with no ColumnSetting keeps the type last chosen for it; cleared on
		/// sorting and on Show Required Only changes.
		/// </summary>
		private Dictionary<int, Type> _unboundData = new Dictionary<int, Type>();
		private BarButtonItem btnAdditionalColumns1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

		/// <summary>
		/// Snapshots the line and map, clears connector columns, then shows the form modally from
		/// inside the constructor. The caller's new expression returns only after the dialog has
		/// closed. Any exception raised while the dialog runs is caught here and not passed on.
		/// </summary>
		public FormNodeMapping(MapLine mapLine, Form form)
		{
			InitializeComponent();

			_mapLine = mapLine;
			_form = form;

			// Must run before the dialog opens: these snapshots are what Cancel restores from.
			_oldLineSerial = _mapLine.Serialise();
			_mapSerial = _mapLine.Map.Serialise();
			_mapColumns = _mapLine.Map.Columns.ToList();

			// Runs before the form loads, ahead of AddColumnToGrid reading the connector columns
			// for this destination.
			SessionFactory.GetConnectors().ClearConnectorColumns();
			AdditionalColumns = new List<ColumnBase>();

			try
			{
				// this is the main call...
				ShowDialog();
			}
			catch (Exception ex)
			{
			}
		}

		/// <summary>
		/// Set to an empty list in the constructor before the dialog is shown.
		/// </summary>
		public List<ColumnBase> AdditionalColumns { get; set; }

		/// <summary>
		/// Marker column created by AddColumnToGrid; null until the form has loaded.
		/// </summary>
		internal DataGridViewUnboundImageColumn UsedSourceColumn
		{
			get
			{
				return _usedSourceColumn;
			}
		}

		/// <summary>
		/// Global constants, read on first use by the Column Type editor and then reused for the
		/// life of the form.
		/// </summary>
		private IList<Constant> Constants
		{
			get
			{
				if (_constants == null)
				{
					_constants = EntityBase.GetList<Constant>();
				}

				return _constants;
			}
		}

		/// <summary>
		/// Global rolling columns, loaded lazily like Constants and reused as the lookup list for
		/// rolling column rows.
		/// </summary>
		private IList<RollingColumn> RollingColumns
		{
			get
			{
				if (_rollingColumns == null)
				{
					_rollingColumns = EntityBase.GetList<RollingColumn>();
				}

				return _rollingColumns;
			}
		}

		#region Event Handlers

		/// <summary>
		/// Builds the whole UI first, then centres the form on the owner before maximising it.
		/// </summary>
		private void FormNodeMapping_Load(object sender, EventArgs e)
		{
			try
			{
				InitializeUi();
				RoutineHelper.CentreWindowsForm(this, _form);
				WindowState = FormWindowState.Maximized;
			}
			catch (Exception ex)
			{
				btnOk.Enabled = false;
				MessageHelper.Show(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Runs for OK and for closing the window directly. It commits pending grid edits and keeps
		/// the form open while CheckRecords fails. Once the check passes, it notifies the
		/// destination and prunes the line. Cancel sets _cancelled first, so a restored line skips
		/// all of this.
		/// </summary>
		private void FormNodeMapping_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (_cancelled)
			{
				return;
			}

			// Close editing of selected cell.
			dgvSource.CloseEditor();
			// Commits any open cell editor so that the record check below sees the value still
			// being typed.
			dgvSource.UpdateCurrentRow();
			dgvDestination.CloseEditor();
			dgvDestination.UpdateCurrentRow();

			// Check if the record maps successfully.
			// If not, the error is given and the user can either cancel out or rectify the issue.
			if (!_mapLine.CheckRecords())
			{
				// Keeps the dialog open so the user can correct the mapping or press Cancel.
				e.Cancel = true;
				return;
			}

			// Give notification that the new line has bee created.
			_mapLine.Map.Destination.HandleMappingFinalised(_mapLine);

			// If the parameter has no column setting, then remove it.
			foreach (MapLineParameter parameter in _mapLine.Parameters.Where(parameter => parameter.ColumnSetting == null).ToList())
			{
				// The query is copied with ToList first, so removing items while looping does not
				// alter the sequence being enumerated.
				_mapLine.Parameters.Remove(parameter);
			}

			// Remove any unused columns
			foreach (ColumnSetting setting in _mapLine.ColumnSettings.Where(setting => _mapLine.Parameters.All(x => x.ColumnSetting != setting)).ToList())
			{
				// A setting that no remaining parameter uses is dropped only when it is neither
				// grouped nor given a function other than First; grouped or aggregated settings
				// stay on the line.
				if (!setting.Grouped && setting.AggregateFunction == ColumnSetting.ColumnFunction.First)
				{
					_mapLine.ColumnSettings.Remove(setting);
				}
			}

			// Marks the map as changed so the new mapping is noticed outside this dialog.
			_mapLine.Map.IsDirty = true;
		}

		/// <summary>
		/// Commits both grids' edits before opening the line columns dialog, which then reloads the
		/// whole view.
		/// </summary>
		private void btnAdditionalColumns1_ItemClick(object sender, ItemClickEventArgs e)
		{
			dgvSource.CloseEditor();
			dgvSource.UpdateCurrentRow();
			dgvDestination.CloseEditor();
			dgvDestination.UpdateCurrentRow();

			OpenLineColumns();
		}

		/// <summary>
		/// Acts only on a real change, so DisplayExisting assigning the line's own value does
		/// nothing. It shows or hides the Function and Group On columns and stores the flag on the
		/// line. For real-time data sources, Preview is switched off.
		/// </summary>
		private void chkGroupDate_CheckedChanged(object sender, EventArgs e)
		{
			if (chkGroupData.Checked != _mapLine.Grouped)
			{
				SourceWindowModeChange();
				_mapLine.Grouped = chkGroupData.Checked;

				if (_mapLine.Map.DataSource is RealTimeDataSourceAssociationBase)
				{
					btnPreview.Enabled = false;
				}
			}
		}

		/// <summary>
		/// The early return stops recursion: this handler writes back to both checkboxes, and
		/// chkUpdateIfExists_CheckedChanged writes back to this one.
		/// </summary>
		private void chkForDelete_CheckedChanged(object sender, EventArgs e)
		{
			if (_mapLine.ForDelete == chkForDelete.Checked)
			{
				return;
			}
			_mapLine.ForDelete = chkForDelete.Checked;

			_mapLine.Map.Destination.HandleSetForDelete(_mapLine);

			// Re-read from the line, because HandleSetForDelete may have overruled the user's
			// choice.
			chkForDelete.Checked = _mapLine.ForDelete;
			// For delete and update existing stay mutually exclusive: if update was on and delete
			// is now on, update is cleared.
			if (chkUpdateIfExists.Checked)
			{
				chkUpdateIfExists.Checked = !chkForDelete.Checked;
			}
		}

		/// <summary>
		/// Filtering changes which rows exist, so the cached row types are dropped before the
		/// destination grid is rebound.
		/// </summary>
		private void chkShowRequired_CheckedChanged(object sender, EventArgs e)
		{
			_unboundData.Clear();
			// Reapply the sorting, as the editors may have changed.
			BindDestinationGrid(_destinationSortField, _directionDestination);
		}

		private void chkUpdateBlanks_CheckedChanged(object sender, EventArgs e)
		{
			_mapLine.UpdateBlanks = chkUpdateBlanks.Checked;
		}

		/// <summary>
		/// Guarded like the For Delete handler. The destination may adjust the line, so both grids
		/// are rebound and the box is re-read from the line. Delete is turned off when update ends
		/// up on.
		/// </summary>
		private void chkUpdateIfExists_CheckedChanged(object sender, EventArgs e)
		{
			if (_mapLine.UpdateIfExists == chkUpdateIfExists.Checked)
			{
				return;
			}
			_mapLine.UpdateIfExists = chkUpdateIfExists.Checked;

			_mapLine.Map.Destination.HandleSetUpdateIfExits(_mapLine);

			BindSourceGrid(_sourceSortField, _directionSource);
			BindDestinationGrid(_destinationSortField, _directionDestination);

			chkUpdateIfExists.Checked = _mapLine.UpdateIfExists;
			if (chkForDelete.Checked)
			{
				chkForDelete.Checked = !chkUpdateIfExists.Checked;
			}

			// Update Blank Data can be edited only while update existing is on; turning update off
			// clears it on both the checkbox and the line.
			chkUpdateBlanks.Enabled = chkUpdateIfExists.Checked;
			if (!chkUpdateIfExists.Checked)
			{
				chkUpdateBlanks.Checked = false;
				_mapLine.UpdateBlanks = false;
			}
		}

		/// <summary>
		/// Handles the buttons built by BuildAvailableColumns; the ConnectorColumn stored in the
		/// Tag supplies the column type passed on.
		/// </summary>
		private void columnButton_ItemClick(object sender, ItemClickEventArgs e)
		{
			BarButtonItem item = (BarButtonItem)e.Item;

			if (item.Tag is ConnectorColumn)
			{
				Type columnType = ((ConnectorColumn)item.Tag).ColumnType;
				OpenLineColumns(columnType);
			}
		}

		/// <summary>
		/// Handles buttons built by BuildAvailableMappings. The ConnectorMapping's type is created
		/// through its first public constructor, passing the line and the focused parameter, or a
		/// new empty parameter when no row is focused. Both grids are rebound only when
		/// ProcessMapping returns true. Exceptions are caught without a message.
		/// </summary>
		private void item_ItemClick(object sender, ItemClickEventArgs e)
		{
			BarButtonItem item = (BarButtonItem)e.Item;

			if (item.Tag is ConnectorMapping)
			{
				try
				{
					ConstructorInfo[] constructors = ((ConnectorMapping)item.Tag).ColumnType.GetConstructors();
					if (constructors != null)
					{
						DestinationMappingBase mapping = (DestinationMappingBase)constructors[0].Invoke(new object[] { _mapLine, dgvDestination.GetFocusedRow() != null ? dgvDestination.GetFocusedRow() as MapLineParameter : new MapLineParameter() });
						if (mapping.ProcessMapping())
						{
							BindDestinationGrid(_destinationSortField, _directionDestination);
							BindSourceGrid(_sourceSortField, _directionSource);
						}
					}
				}
				catch (Exception ex)
				{
					MessageHelper.Show(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		/// <summary>
		/// Only Group On edits on real rows are checked. If the column's AllowGroupBy is false and
		/// the cell became true, the cell is set back to false and a warning is shown. Writing
		/// false raises this event again, but the check then fails, so nothing repeats.
		/// </summary>
		private void dgvSource_CellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			if (e.RowHandle < 0 || e.Column.AbsoluteIndex != SourceGrouped)
			{
				return;
			}

			ColumnSetting setting = dgvSource.GetRow(e.RowHandle) as ColumnSetting;
			if (setting != null && (!setting.Column.AllowGroupBy && Convert.ToBoolean(dgvSource.GetRowCellValue(e.RowHandle, "Grouped"))))
			{
				dgvSource.SetRowCellValue(e.RowHandle, "Grouped", false);
				MessageHelper.Show("This column type does not allow group by.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// A press on a Name cell holding a string value starts a copy drag of the whole
		/// ColumnSetting row. Pending edits are committed first so the dragged object carries them.
		/// gridDestination_DragDrop reads the row back by its type.
		/// </summary>
		private void dgvSource_MouseDown(object sender, MouseEventArgs e)
		{
			GridView view = sender as GridView;

			// ReSharper disable once PossibleNullReferenceException
			GridHitInfo info = view.CalcHitInfo(e.Location);
			if (info.HitTest == GridHitTest.RowCell && info.Column.Name == "ColumnName" && dgvSource.GetRowCellValue(info.RowHandle, "ColumnName").GetType().ToString().ToLower() == "system.string")
			{
				dgvSource.CloseEditor();
				dgvSource.UpdateCurrentRow();
				gridSource.DoDragDrop(dgvSource.GetRow(info.RowHandle), DragDropEffects.Copy);
			}
		}

		/// <summary>
		/// Called as the grid picks each cell's editor. For the first visible column, it ticks the
		/// row's marker when IsColumnUsed finds a parameter mapped to that column, so the tick
		/// follows the current mappings.
		/// </summary>
		private void dgvSource_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
		{
			if (e.Column.VisibleIndex == 0)
			{
				ColumnSetting source = dgvSource.GetRow(e.RowHandle) as ColumnSetting;
				_usedSourceColumn.SelectRow(e.RowHandle, IsColumnUsed(source.ColumnName));
			}
		}

		/// <summary>
		/// Colour the names of required parameters red
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dgvDestination_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
		{
			// Absolute index 0 is the Name column, the first one AddColumnToGrid adds to this
			// view.
			MapLineParameter parameter = dgvDestination.GetRow(e.RowHandle) as MapLineParameter;
			if (parameter.IsRequired && e.Column.AbsoluteIndex == 0)
			{
				e.Appearance.ForeColor = Color.Red;
			}
		}

		/// <summary>
		/// Drops the cached row types after a sort so each row's type is worked out again from its
		/// parameter.
		/// </summary>
		private void dgvDestination_EndSorting(object sender, EventArgs e)
		{
			_unboundData.Clear();
		}

		/// <summary>
		/// Picks the editor for the Column Name cell, which has absolute index 3, from the row's
		/// Column Type value. Local constants get a text box. Global constants, destination list
		/// options and global rolling columns each get their own lookup. Any other type gets a
		/// lookup of the line's settings of exactly that type. When no type is set,
		/// DataSourceColumn is used. A new repository item is built on every call.
		/// </summary>
		private void dgvDestination_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
		{
			// ReSharper disable once SuspiciousTypeConversion.Global
			MapLineParameter parameter = dgvDestination.GetRow(e.RowHandle) as MapLineParameter;

			// Edit the column based on the type.
			if (e.Column.AbsoluteIndex == 3)
			{
				Type type = null;
				if (dgvDestination.GetRowCellValue(e.RowHandle, "ColumnType") != null)
				{
					type = dgvDestination.GetRowCellValue(e.RowHandle, "ColumnType") as Type;
				}
				else
				{
					type = typeof(DataSourceColumn);
				}
				// Local Constant
				if (type == typeof(LocalConstantColumn))
				{

					RepositoryItemTextEdit localConstantEdit = new RepositoryItemTextEdit();
					localConstantEdit.Leave += localConstantEdit_Leave;
					e.RepositoryItem = localConstantEdit;
					return;
				}

				// Global Constant
				if (type == typeof(GlobalConstantColumn))
				{
					// new columns will be created on the fly.
					RepositoryItemLookUpEdit globalConstantLookup = new RepositoryItemLookUpEdit();
					globalConstantLookup.DataSource = Constants;
					globalConstantLookup.DisplayMember = "Id";
					globalConstantLookup.ValueMember = "Id";
					globalConstantLookup.Columns.Clear();
					globalConstantLookup.Columns.Add(new LookUpColumnInfo("Id") { Caption = "Column" });
					globalConstantLookup.EditValueChanged += globalConstantLookup_EditValueChanged;
					globalConstantLookup.KeyDown += globalConstantLookup_KeyDown;
					e.RepositoryItem = globalConstantLookup;
					return;
				}

				// List Column
				if (type == typeof(ListColumn))
				{
					// Need to get the list values from the destination, if there are any.
					IList<MapLineParameterOption> parameterValues = _mapLine.Map.Destination.HandleGetParameterOptions(parameter).OrderBy(x => x.DisplayValue).ToList();

					// List column editor
					RepositoryItemLookUpEdit listColumnLookup = new RepositoryItemLookUpEdit();

					listColumnLookup.DataSource = parameterValues;
					listColumnLookup.DisplayMember = "DisplayValue";
					listColumnLookup.ValueMember = "ReturnValueColumnName";
					listColumnLookup.Columns.Clear();
					listColumnLookup.Columns.Add(new LookUpColumnInfo("DisplayValue") { Caption = "Column" });

					listColumnLookup.EditValueChanged += listColumnLookup_EditValueChanged;
					listColumnLookup.KeyDown += listColumnLookup_KeyDown;

					e.RepositoryItem = listColumnLookup;
					return;
				}

				// Global Rolling Column
				if (type == typeof(GlobalRollingColumn))
				{
					// new columns will be created on the fly.
					RepositoryItemLookUpEdit globalRollingColumnLookup = new RepositoryItemLookUpEdit();
					globalRollingColumnLookup.DataSource = RollingColumns;
					globalRollingColumnLookup.DisplayMember = "Id";
					globalRollingColumnLookup.ValueMember = "Id";
					globalRollingColumnLookup.Columns.Clear();
					globalRollingColumnLookup.Columns.Add(new LookUpColumnInfo("Id") { Caption = "Column" });
					globalRollingColumnLookup.EditValueChanged += globalRollingColumnLookup_EditValueChanged;
					globalRollingColumnLookup.KeyDown += globalRollingColumnLookup_KeyDown;
					e.RepositoryItem = globalRollingColumnLookup;
					return;
				}

                {
                    RepositoryItemLookUpEdit repositoryItemLookUpEdit = new RepositoryItemLookUpEdit();
                    // Compares with GetType(), so only settings whose column is exactly the chosen
                    // type are offered, not subclasses of it.
                    repositoryItemLookUpEdit.DataSource =
                        _mapLine.ColumnSettings.Where(x => ((object)x.Column).GetType() == type).OrderBy(m => m.ColumnName)
                            .ToList();
                    repositoryItemLookUpEdit.DisplayMember = "ColumnName";
                    repositoryItemLookUpEdit.ValueMember = "ColumnName";
                    repositoryItemLookUpEdit.Columns.Clear();
                    repositoryItemLookUpEdit.Columns.Add(new LookUpColumnInfo("ColumnName") {Caption = "Column"});
                    repositoryItemLookUpEdit.Closed += edit_Closed;
                    // Shares the list editor's Delete handling, so pressing Delete clears the
                    // parameter's mapping.
                    repositoryItemLookUpEdit.KeyDown += listColumnLookup_KeyDown;
                    e.RepositoryItem = repositoryItemLookUpEdit;
                }
            }
		}

		/// <summary>
		/// When the popup closes normally or by its button, this writes the chosen ColumnSetting
		/// into the hidden ColumnSetting cell of the first selected destination row. Other close
		/// modes change nothing. The source grid's repaint is held meanwhile.
		/// </summary>
		private void edit_Closed(object sender, ClosedEventArgs e)
		{
			gridSource.BeginUpdate();
			LookUpEdit edit = sender as LookUpEdit;
			if (e.CloseMode == PopupCloseMode.Normal || e.CloseMode == PopupCloseMode.ButtonClick)
			{
				if (edit != null)
				{
					ColumnSetting column = edit.GetSelectedDataRow() as ColumnSetting;
					var selectedRows = dgvDestination.GetSelectedRows();
					dgvDestination.SetRowCellValue(selectedRows[0], "ColumnSetting", column);
				}
			}
			gridSource.EndUpdate();
		}

		/// <summary>
		/// Resolves the chosen constant to a map column by its Id. If the map has no such column, a
		/// GlobalConstantColumn carrying the constant's return value is added to the map, with a
		/// ColumnSetting on the line, and the source grid is rebound. An existing global constant
		/// column reuses the line's setting for that name. A name held by another column type shows
		/// message 82 and clears the mapping. Nothing happens when the parameter already uses that
		/// name.
		/// </summary>
		private void globalConstantLookup_EditValueChanged(object sender, EventArgs e)
		{
			LookUpEdit lookup = sender as LookUpEdit;

			Constant constant;
			// ReSharper disable once CanBeReplacedWithTryCastAndCheckForNull
			// ReSharper disable once SuspiciousTypeConversion.Global
			// ReSharper disable once PossibleNullReferenceException
			if (lookup != null && (constant = lookup.GetSelectedDataRow() as Constant) != null)
			{
				// ReSharper disable once SuspiciousTypeConversion.Global
				MapLineParameter par = dgvDestination.GetFocusedRow() as MapLineParameter;
				if (par.ColumnSetting == null || par.ColumnSetting.ColumnName != constant.Id)
				{
					var mapColumn = _mapLine.Map.FindColumnByName(constant.Id);
					// ReSharper disable once PossibleNullReferenceException
					if (mapColumn == null)
					{
						GlobalConstantColumn globalConstantColumn = new GlobalConstantColumn(_mapLine.Map)
						{
							Name = constant.Id,
							ReturnValue = constant.ReturnValue
						};

						_mapLine.Map.Columns.Add(globalConstantColumn);

						ColumnSetting column = new ColumnSetting(_mapLine, globalConstantColumn);
						_mapLine.ColumnSettings.Add(column);

						par.ColumnSetting = column;

						BindSourceGrid(_sourceSortField, _directionSource);
						return;
					}

					if (mapColumn is GlobalConstantColumn)
					{
						ColumnSetting lineColumn = _mapLine.FindColumnSettingByColumnName(constant.Id);

						if (lineColumn != null)
						{
							par.ColumnSetting = lineColumn;
							return;
						}
					}
					else if (!(mapColumn is GlobalConstantColumn))
					{
						MessageHelper.Show(82, MessageBoxButtons.OK, MessageBoxIcon.Error);
						par.ColumnSetting = null;
					}
				}
			}
		}

		/// <summary>
		/// Same resolution as for global constants, keyed by the rolling column's Id; a new
		/// GlobalRollingColumn takes the rolling column's NextNumber.
		/// </summary>
		private void globalRollingColumnLookup_EditValueChanged(object sender, EventArgs e)
		{
			LookUpEdit lookup = sender as LookUpEdit;

			RollingColumn rollingColumn;
			// ReSharper disable once CanBeReplacedWithTryCastAndCheckForNull
			// ReSharper disable once SuspiciousTypeConversion.Global
			// ReSharper disable once PossibleNullReferenceException
			if (lookup != null && (rollingColumn = lookup.GetSelectedDataRow() as RollingColumn) != null)
			{
				// ReSharper disable once SuspiciousTypeConversion.Global
				MapLineParameter par = dgvDestination.GetFocusedRow() as MapLineParameter;
				if (par.ColumnSetting == null || par.ColumnSetting.ColumnName != rollingColumn.Id)
				{
					var mapColumn = _mapLine.Map.FindColumnByName(rollingColumn.Id);
					// ReSharper disable once PossibleNullReferenceException
					if (mapColumn == null)
					{
						GlobalRollingColumn globalRollingColumn = new GlobalRollingColumn(_mapLine.Map)
						{
							Name = rollingColumn.Id,
							NextNumber = rollingColumn.NextNumber
						};

						_mapLine.Map.Columns.Add(globalRollingColumn);

						ColumnSetting column = new ColumnSetting(_mapLine, globalRollingColumn);
						_mapLine.ColumnSettings.Add(column);

						par.ColumnSetting = column;

						BindSourceGrid(_sourceSortField, _directionSource);
						return;
					}
					if (mapColumn is GlobalRollingColumn)
					{
						ColumnSetting lineColumn = _mapLine.FindColumnSettingByColumnName(rollingColumn.Id);

						if (lineColumn != null)
						{
							par.ColumnSetting = lineColumn;
							return;
						}
					}
					else if (!(mapColumn is GlobalRollingColumn))
					{
						MessageHelper.Show(82, MessageBoxButtons.OK, MessageBoxIcon.Error);
						par.ColumnSetting = null;
					}
				}
			}
		}

		/// <summary>
		/// Delete clears the parameter's mapping and resets its Column Type: ListColumn when the
		/// destination offers options for it, otherwise DataSourceColumn. The same type is cached
		/// under the focused row's list-source index so the unbound cell shows it.
		/// </summary>
		private void globalConstantLookup_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
			{
				dgvDestination.BeginUpdate();

				// ReSharper disable once SuspiciousTypeConversion.Global
				MapLineParameter parameter = dgvDestination.GetFocusedRow() as MapLineParameter;
				if (parameter != null)
				{
					parameter.ColumnSetting = null;

					if (_mapLine.Map.Destination.HandleGetParameterOptions(parameter).Count > 0)
					{
						parameter.ColumnSettingColumnType = typeof(ListColumn);
						_unboundData[dgvDestination.GetFocusedDataSourceRowIndex()] = typeof(ListColumn);
					}
					else
					{
						parameter.ColumnSettingColumnType = typeof(DataSourceColumn);
						_unboundData[dgvDestination.GetFocusedDataSourceRowIndex()] = typeof(DataSourceColumn);
					}
				}
				dgvDestination.EndUpdate();
			}
		}

		/// <summary>
		/// Same Delete handling as for global constants, except that GlobalRollingColumn is the
		/// type set when the destination offers options for the parameter.
		/// </summary>
		private void globalRollingColumnLookup_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
			{
				dgvDestination.BeginUpdate();

				// ReSharper disable once SuspiciousTypeConversion.Global
				MapLineParameter parameter = dgvDestination.GetFocusedRow() as MapLineParameter;
				if (parameter != null)
				{
					parameter.ColumnSetting = null;

					if (_mapLine.Map.Destination.HandleGetParameterOptions(parameter).Count > 0)
					{
						parameter.ColumnSettingColumnType = typeof(GlobalRollingColumn);
						_unboundData[dgvDestination.GetFocusedDataSourceRowIndex()] = typeof(GlobalRollingColumn);
					}
					else
					{
						parameter.ColumnSettingColumnType = typeof(DataSourceColumn);
						_unboundData[dgvDestination.GetFocusedDataSourceRowIndex()] = typeof(DataSourceColumn);
					}
				}
				dgvDestination.EndUpdate();
			}
		}

		/// <summary>
		/// Supplies and stores the unbound Column Type cell, which has absolute index 2. On read,
		/// the type comes from the mapped column, then the cache, then ListColumn if the
		/// destination offers options, else DataSourceColumn, and the result is cached per row.
		/// Example: an unmapped parameter with three options and no cache entry shows ListColumn.
		/// </summary>
		private void dgvDestination_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
		{
			MapLineParameter parameter = e.Row as MapLineParameter;
			if (e.Column.AbsoluteIndex == 2)
			{
				if (e.IsGetData)
				{
					if (parameter != null)
					{
						// when it is a new row, there is no parameter setting, so is has to come from the unboundData record.

						if (parameter.ColumnSetting != null)
						{
							e.Value = parameter.ColumnSetting.Column.GetType();
						}
						else if (_unboundData.ContainsKey(e.ListSourceRowIndex))
						{
							e.Value = _unboundData[e.ListSourceRowIndex];
						}
						else if (_mapLine.Map.Destination.HandleGetParameterOptions(parameter).Count > 0)
						{
							e.Value = typeof(ListColumn);
						}
						else
						{
							e.Value = typeof(DataSourceColumn);
						}

						Type t = e.Value as Type;

						if (_unboundData.ContainsKey(e.ListSourceRowIndex))
						{
							_unboundData[e.ListSourceRowIndex] = t;
						}
						else
						{
							_unboundData.Add(e.ListSourceRowIndex, t);
						}
					}
				}

				if (e.IsSetData)
				{
					// ReSharper disable once SuspiciousTypeConversion.Global
					// ReSharper disable once PossibleNullReferenceException
					Type t = e.Value as Type;

					// Choosing the type the parameter already has only records it in the cache and
					// leaves the mapping alone.
					if (parameter.ColumnSettingColumnType == t)
					{
						if (_unboundData.ContainsKey(e.ListSourceRowIndex))
						{
							_unboundData[e.ListSourceRowIndex] = t;
							return;
						}
						_unboundData.Add(e.ListSourceRowIndex, t);
						return;
					}

					// A different type clears the mapping, so the Column Name cell then offers
					// that type's editor.
					parameter.ColumnSetting = null;
					parameter.ColumnSettingColumnType = t;

					if (_unboundData.ContainsKey(e.ListSourceRowIndex))
					{
						_unboundData[e.ListSourceRowIndex] = t;
						return;
					}
					_unboundData.Add(e.ListSourceRowIndex, t);
				}
			}
		}

		/// <summary>
		/// Accepts only a dragged ColumnSetting dropped on a row cell or the footer; the parameter
		/// under the pointer takes the setting, and _selectedColumns ends up holding its name once.
		/// </summary>
		private void gridDestination_DragDrop(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(typeof(ColumnSetting)))
			{
				ColumnSetting lineColumn = (ColumnSetting)e.Data.GetData(typeof(ColumnSetting));
				GridView gr = gridDestination.FocusedView as GridView;

				// ReSharper disable once PossibleNullReferenceException
				Point point = gridDestination.PointToClient(new Point(e.X, e.Y));
				GridHitInfo info = gr.CalcHitInfo(point);
				if (info.InRowCell || info.HitTest == GridHitTest.Footer)
				{
					gridDestination.BeginUpdate();
					gridSource.BeginUpdate();

					// ReSharper disable once PossibleNullReferenceException
					MapLineParameter par = dgvDestination.GetRow(info.RowHandle) as MapLineParameter;
					// Removes the name when the target row was already mapped and the dropped
					// column is mapped nowhere; it is added back just below, so the list never
					// holds it twice.
					if (par.ColumnSetting != null && par.ColumnSettingColumnName != string.Empty && !IsColumnUsed(lineColumn.ColumnName))
					{
						_selectedColumns.Remove(lineColumn.ColumnName);
					}

					par.ColumnSetting = lineColumn;

					if (!_selectedColumns.Contains(lineColumn.ColumnName))
					{
						_selectedColumns.Add(lineColumn.ColumnName);
					}
					gridDestination.EndUpdate();
					gridSource.EndUpdate();
				}
			}
		}

		/// <summary>
		/// Shows the copy cursor only while the pointer is over a row cell of the destination grid,
		/// and no drop effect elsewhere.
		/// </summary>
		private void gridDestination_DragOver(object sender, DragEventArgs e)
		{
			// ReSharper disable once PossibleNullReferenceException
			GridView gr = gridDestination.FocusedView as GridView;

			// ReSharper disable once PossibleNullReferenceException
			Point point = gridDestination.PointToClient(new Point(e.X, e.Y));
			GridHitInfo info = gr.CalcHitInfo(point);
			if (info.InRowCell || (info.HitTest == GridHitTest.RowCell))
			{
				e.Effect = DragDropEffects.Copy;
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}

		/// <summary>
		/// Same name-based resolution as for global constants, keyed by the option's DisplayValue.
		/// A new ListColumn stores the option's ReturnValue as its SelectedValue. A name held by a
		/// non-list column shows message 82.
		/// </summary>
		private void listColumnLookup_EditValueChanged(object sender, EventArgs e)
		{
			LookUpEdit lookup = sender as LookUpEdit;

			// ReSharper disable once CanBeReplacedWithTryCastAndCheckForNull
			MapLineParameterOption value = lookup.GetSelectedDataRow() as MapLineParameterOption;

			if (value != null)
			{
				// ReSharper disable once SuspiciousTypeConversion.Global
				MapLineParameter par = dgvDestination.GetFocusedRow() as MapLineParameter;

				if (par.ColumnSetting == null || par.ColumnSetting.ColumnName != value.DisplayValue)
				{
					var column = _mapLine.Map.FindColumnByName(value.DisplayValue);

					if (column == null)
					{
						ListColumn listColumn = new ListColumn(_mapLine.Map)
						{
							Name = value.DisplayValue,
							SelectedValue = value.ReturnValue
						};

						_mapLine.Map.Columns.Add(listColumn);

						ColumnSetting now = new ColumnSetting(_mapLine, listColumn);
						_mapLine.ColumnSettings.Add(now);

						par.ColumnSetting = now;

						BindSourceGrid(_sourceSortField, _directionSource);
					}
					else if (column is ListColumn)
					{
						ColumnSetting lineColumn = _mapLine.FindColumnSettingByColumnName(value.DisplayValue);

						if (lineColumn != null)
						{
							par.ColumnSetting = lineColumn;
							return;
						}
					}
					else if (!(column is ListColumn))
					{
						MessageHelper.Show(82, MessageBoxButtons.OK, MessageBoxIcon.Error);
						par.ColumnSetting = null;
					}
								
				}
			}
		}

		/// <summary>
		/// Used by both the list lookup and the plain column settings lookup; Delete clears the
		/// mapping and resets the row type as the global constant handler does.
		/// </summary>
		private void listColumnLookup_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
			{
				dgvDestination.BeginUpdate();

				// ReSharper disable once SuspiciousTypeConversion.Global
				MapLineParameter parameter = dgvDestination.GetFocusedRow() as MapLineParameter;
				if (parameter != null)
				{
					parameter.ColumnSetting = null;

					if (_mapLine.Map.Destination.HandleGetParameterOptions(parameter).Count > 0)
					{
						parameter.ColumnSettingColumnType = typeof(ListColumn);
						_unboundData[dgvDestination.GetFocusedDataSourceRowIndex()] = typeof(ListColumn);
					}
					else
					{
						parameter.ColumnSettingColumnType = typeof(DataSourceColumn);
						_unboundData[dgvDestination.GetFocusedDataSourceRowIndex()] = typeof(DataSourceColumn);
					}
				}
				dgvDestination.EndUpdate();
			}
		}

		/// <summary>
		/// Turns the typed text into a local constant when the editor loses focus. The text is
		/// trimmed and stripped of double quotes, so  "ABC"  becomes ABC. Empty text clears the
		/// mapping. An unknown name creates a LocalConstantColumn on the map and a ColumnSetting on
		/// the line. An existing local constant is reused, with the line's setting if there is one,
		/// or else a new ColumnSetting built for it.
		/// </summary>
		private void localConstantEdit_Leave(object sender, EventArgs e)
		{
			var text = sender as TextEdit;
			string val;
			// ReSharper disable once PossibleNullReferenceException
			if (text != null)
			{
				text.Visible = false;
				val = text.Text.Trim().Replace("\"", "");
			}
			else
			{
				return;
			}

			// ReSharper disable once SuspiciousTypeConversion.Global
			MapLineParameter parameter = dgvDestination.GetFocusedRow() as MapLineParameter;
			if (parameter == null)
			{
				return;
			}
			// Text that is empty after trimming and stripping quotes counts as removing the
			// constant.
			if (val != string.Empty)
			{
				if (parameter.ColumnSetting == null || parameter.ColumnSetting.ColumnName != text.Text.Trim().Replace("\"", "") || parameter.ColumnSetting.ColumnName != text.Text.Trim())
				{
					var column = _mapLine.Map.FindColumnByName(val);

					if (column == null)
					{
						LocalConstantColumn localConstantColumn = new LocalConstantColumn(_mapLine.Map)
						{
							Name = val,
							ReturnValue = val.Replace("\"", "")
						};

						_mapLine.Map.Columns.Add(localConstantColumn);

						ColumnSetting columnSetting = new ColumnSetting(_mapLine, localConstantColumn);
						_mapLine.ColumnSettings.Add(columnSetting);

						parameter.ColumnSetting = columnSetting;
					}
					else if (column is LocalConstantColumn)
					{
						column.Name = val;
						((LocalConstantColumn)column).ReturnValue = val;

						ColumnSetting lineColumn = _mapLine.FindColumnSettingByColumnName(val);
						if (lineColumn != null)
						{
							parameter.ColumnSetting = lineColumn;
							return;
						}

						ColumnSetting localConstant = new ColumnSetting(_mapLine, column);
						_mapLine.ColumnSettings.Add(localConstant);
						parameter.ColumnSetting = localConstant;
					}
					else if (!(column is LocalConstantColumn))
					{
						// The name already belongs to a column of another type, so the user is
						// warned and the parameter left unmapped.
						MessageHelper.Show(82, MessageBoxButtons.OK, MessageBoxIcon.Error);
						parameter.ColumnSetting = null;
					}
				}
			}
			else
			{
				parameter.ColumnSetting = null;
			}
		}

		/// <summary>
		/// Close raises FormClosing, which validates the line and may keep the dialog open.
		/// </summary>
		private void btnOk_ItemClick(object sender, ItemClickEventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Sets _cancelled before closing so that FormClosing skips validation. The old line is
		/// rebuilt from its snapshot and the live line is reset from it. The map snapshot is
		/// deserialised as well.
		/// </summary>
		private void btnCancel_ItemClick(object sender, ItemClickEventArgs e)
		{
			_cancelled = true;
			_oldLine = EntityBase.Deserialise<MapLine>(_oldLineSerial);
			EntityBase.Deserialise<Map>(_mapSerial);
			foreach (var mapColumn in _mapLine.Map.Columns.Where(c => !_mapColumns.Contains(c)).ToList())
			{
				_mapLine.Map.Columns.Remove(mapColumn);
			}

			_mapLine.ResetMapLine(_oldLine);
			Close();
		}

		/// <summary>
		/// Builds a grouped view of the data source. The group-by list is the map's key columns
		/// followed by the line's grouped settings, and the select list holds every column of the
		/// validated source table. Each name has its spaces removed and the names are joined with
		/// commas. Example: key CustNo plus a grouped Order Date gives CustNo,OrderDate. Errors are
		/// shown as messages.
		/// </summary>
		private void btnPreview_ItemClick(object sender, ItemClickEventArgs e)
		{
			try
			{
				dgvSource.CloseEditor();
				dgvSource.UpdateCurrentRow();
				DataTable recordSource;
				if (_mapLine.Map.ValidateDataSource(out recordSource, true))
				{
					string groupBy = string.Empty;
					string selectColumns = string.Empty;

					foreach (KeyColumn column in _mapLine.Map.KeyColumns)
					{
						groupBy = groupBy + column.ColumnName.Replace(" ", "").Trim() + ",";
					}

					foreach (ColumnSetting column in _mapLine.ColumnSettings)
					{
						if (column.Grouped)
						{
							groupBy = groupBy + column.ColumnName.Replace(" ", "").Trim() + ",";
						}
					}

					// With no key columns and no grouped settings there is nothing to group on, so
					// a warning is shown and no preview opens.
					if (groupBy == string.Empty)
					{
						MessageHelper.Show("No columns have been selected to Group By.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}

					// Drops the trailing comma; groupBy is known to be non-empty here.
					groupBy = groupBy.Substring(0, groupBy.Length - 1);

					foreach (System.Data.DataColumn column in recordSource.Columns)
					{
						selectColumns = selectColumns + column.ColumnName.Replace(" ", "").Trim() + ",";
					}

					// Drops the trailing comma; a table with no columns makes the length -1 and
					// the call throws, which the catch below reports.
					selectColumns = selectColumns.Substring(0, selectColumns.Length - 1);

					DataSetHelper helper = new DataSetHelper();
					DataTable ds = helper.SelectGroupByInto("table", recordSource, selectColumns, string.Empty, groupBy);

					new FormPreview(ds, this);
				}
			}
			catch (Exception ex)
			{
				MessageHelper.Show(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Commits both grids' edits, then opens the restriction dialog for this line modally,
		/// centred on this form.
		/// </summary>
		private void btnRestrictions_ItemClick(object sender, ItemClickEventArgs e)
		{
			dgvSource.CloseEditor();
			dgvSource.UpdateCurrentRow();
			dgvDestination.CloseEditor();
			dgvDestination.UpdateCurrentRow();

			Form restrictOptions = new FormLineRestriction(_mapLine);
			RoutineHelper.CentreWindowsForm(restrictOptions, this);

			// ReSharper disable once LocalizableElement
			restrictOptions.ShowDialog();
			restrictOptions.Dispose();
		}

		/// <summary>
		/// Each of these buttons passes its own column type to OpenLineColumns(Type).
		/// </summary>
		private void btnCustomRollingColumn_ItemClick(object sender, ItemClickEventArgs e)
		{
			OpenLineColumns(typeof(CustomRollingColumn));
		}

		private void btnGlobalConstant_ItemClick(object sender, ItemClickEventArgs e)
		{
			OpenLineColumns(typeof(GlobalConstantColumn));
		}

		private void btnTranslation_ItemClick(object sender, ItemClickEventArgs e)
		{
			OpenLineColumns(typeof(TranslationColumn));
		}

		private void btnCalculation_ItemClick(object sender, ItemClickEventArgs e)
		{
			OpenLineColumns(typeof(CalculationColumn));
		}

		private void btnDateCalculation_ItemClick(object sender, ItemClickEventArgs e)
		{
			OpenLineColumns(typeof(Engine.DateColumn));
		}

		private void btnSqlLookup_ItemClick(object sender, ItemClickEventArgs e)
		{
			OpenLineColumns(typeof(MssqlLookupColumn));
		}

		/// <summary>
		/// Commits pending edits and lets the line pair source columns with parameters by technical
		/// name. Both grids are then rebound to show the new mappings.
		/// </summary>
		private void btnTechnicalName_ItemClick(object sender, ItemClickEventArgs e)
		{
			dgvSource.CloseEditor();
			dgvSource.UpdateCurrentRow();
			dgvDestination.CloseEditor();
			dgvDestination.UpdateCurrentRow();

			_mapLine.AutoMatch(MapLine.MatchOptions.TechnicalName);

			BindDestinationGrid(_destinationSortField, _directionDestination);
			BindSourceGrid(_sourceSortField, _directionSource);
		}

		/// <summary>
		/// Same as the technical-name match, but pairs columns by display name.
		/// </summary>
		private void btnOnDisplayName_ItemClick(object sender, ItemClickEventArgs e)
		{
			dgvSource.CloseEditor();
			dgvSource.UpdateCurrentRow();
			dgvDestination.CloseEditor();
			dgvDestination.UpdateCurrentRow();

			_mapLine.AutoMatch(MapLine.MatchOptions.DisplayName);

			BindDestinationGrid(_destinationSortField, _directionDestination);
			BindSourceGrid(_sourceSortField, _directionSource);
		}

		#endregion

		/// <summary>
		/// Defines both grids' columns by hand, since AutoPopulateColumns is off. The order
		/// matters. Source Function and Group On must sit at SourceFunction and SourceGrouped.
		/// Destination ColumnType must have absolute index 2 and ColumnSettingColumnName index 3,
		/// because the unbound-data and editor handlers test for those numbers.
		/// </summary>
		private void AddColumnToGrid()
		{
			dgvSource.Columns.Clear();

			// ReSharper disable once RedundantCheckBeforeAssignment
			if (_usedSourceColumn == null)
			{
				// Created only once; the null check keeps the same marker column on later calls.
				_usedSourceColumn = new DataGridViewUnboundImageColumn(dgvSource, "UsedSource");
				_usedSourceColumn.Column.Width = 20;
				_usedSourceColumn.Column.OptionsColumn.AllowEdit = false;
				// ReSharper disable once PossibleNullReferenceException
				_usedSourceColumn.Column.VisibleIndex = 0;
				_usedSourceColumn.Column.MaxWidth = 20;
			}

			GridColumn namecol = new GridColumn { Name = "ColumnName", FieldName = "ColumnName", Caption = "Name", VisibleIndex = 1, Width = 100 };
			namecol.OptionsColumn.AllowEdit = false;
			dgvSource.Columns.Add(namecol);

			GridColumn typecol = new GridColumn { Name = "ColumnTypeName", FieldName = "ColumnTypeName", Caption = "Type", VisibleIndex = 2, Width = 100 };
			typecol.OptionsColumn.AllowEdit = false;
			dgvSource.Columns.Add(typecol);

			GridColumn functioncol = new GridColumn { Name = "AggregateFunction", FieldName = "AggregateFunction", Caption = "Function", VisibleIndex = 3, Width = 75 };

			// The cell stores the ColumnFunction value and the lookup shows its text, from the
			// list GetColumnFunction builds.
			RepositoryItemLookUpEdit combo = new RepositoryItemLookUpEdit
			{
				DataSource = GetColumnFunction(),
				DisplayMember = "Value",
				ValueMember = "Key"
			};
			combo.Columns.Clear();
			combo.Columns.Add(new LookUpColumnInfo("Value"));
			functioncol.ColumnEdit = combo;
			dgvSource.Columns.Add(functioncol);

			GridColumn groupedcol = new GridColumn { Name = "Grouped", FieldName = "Grouped", Caption = "Group On", VisibleIndex = 4, Width = 75 };
			dgvSource.Columns.Add(groupedcol);

			dgvDestination.Columns.Clear();

			GridColumn namefield = new GridColumn { Name = "Name", FieldName = "Name", Caption = "Name", VisibleIndex = 0 };
			namefield.OptionsColumn.AllowEdit = false;
			dgvDestination.Columns.Add(namefield);

			GridColumn typefield = new GridColumn { Name = "DataType", Caption = "Data Type", FieldName = "TypeString", VisibleIndex = 2 };
			typefield.OptionsColumn.AllowEdit = false;
			dgvDestination.Columns.Add(typefield);

			// Unbound object column; its values are read and written through
			// dgvDestination_CustomUnboundColumnData.
			GridColumn columntypebox = new GridColumn { Name = "ColumnType", Caption = "Column Type", FieldName = "ColumnType", VisibleIndex = 3, UnboundType = DevExpress.Data.UnboundColumnType.Object };
			// Loaded only on the first call for this form; later calls reuse the list.
			if (_connectorColumns == null)
			{
				_connectorColumns = new List<ConnectorColumn>();
				_connectorColumns = SessionFactory.GetConnectors().ConnectorColumns(_mapLine.Map.Destination.Connector);
			}
			
			// Need to find the type so that the correct combos will be displayed or the editors instantiated.
			RepositoryItemLookUpEdit column = new RepositoryItemLookUpEdit();

			column.DataSource = _connectorColumns;
			column.DisplayMember = "DisplayName";
			// And search on the underlying code.
			column.ValueMember = "ColumnType";

			column.Columns.Clear();
			column.Columns.Add(new LookUpColumnInfo("DisplayName"));
			columntypebox.ColumnEdit = column;

			dgvDestination.Columns.Add(columntypebox);

			GridColumn namebox = new GridColumn { Name = "ColumnSettingColumnName", FieldName = "ColumnSettingColumnName", Caption = "Column Name", VisibleIndex = 4 };
			dgvDestination.Columns.Add(namebox);

			// Hidden column bound to the parameter's ColumnSetting; edit_Closed writes the picked
			// setting through it.
			GridColumn linecol = new GridColumn { Name = "ColumnSetting", FieldName = "ColumnSetting", Caption = "Mapped Column", VisibleIndex = 5 };
			linecol.Visible = false;
			dgvDestination.Columns.Add(linecol);

			// Added last, so its absolute index is 5 even though it is shown second.
			GridColumn namefield2 = new GridColumn { Name = "TechnicalName", FieldName = "TechnicalName", Caption = "Technical Name", VisibleIndex = 1 };
			namefield2.OptionsColumn.AllowEdit = false;
			dgvDestination.Columns.Add(namefield2);
		}

		/// <summary>
		/// Binds the destination grid by parameter Number with the current direction, then the
		/// source grid with its current sort.
		/// </summary>
		private void BindAll()
		{
			BindDestinationGrid(x => x.Number, _directionDestination);
			BindSourceGrid(_sourceSortField, _directionSource);
		}

		/// <summary>
		/// Adds one button per column type the destination's connector offers to the Additional
		/// Columns submenu. ImageIndex 0 is treated as no image.
		/// </summary>
		private void BuildAvailableColumns()
		{
			// Grab the list of available columns from the underlying connector for the destination.
			// The available columns will depend on the connector.

			Connector connector = SessionFactory.GetConnectors().FindConnector(_mapLine.Map.Destination.GetType().FullName);

			// ReSharper disable once PossibleNullReferenceException
			foreach (ConnectorColumn column in connector.Columns)
			{
				BarButtonItem button = new BarButtonItem(barManager1, column.DisplayName);
				if (column.ImageIndex != 0)
				{
					button.ImageIndex = column.ImageIndex;
				}

				button.Tag = column;
				button.ItemClick += columnButton_ItemClick;
				btnAdditionalColumns.ItemLinks.Add(button);
			}
		}

		/// <summary>
		/// Adds a Destination Options button for each connector mapping whose type's full name
		/// matches a type the destination reports. Each menu image is appended to imageCollection1,
		/// and its button uses the new last index. Example: after the 16 designer images, the first
		/// added mapping uses index 16.
		/// </summary>
		private void BuildAvailableMappings()
		{
			Connector connector = SessionFactory.GetConnectors().FindConnector(_mapLine.Map.Destination.GetType().FullName);

			IList<Type> mappings = _mapLine.Map.Destination.GetDestinationMappings();

			if (mappings.Count > 0)
			{
				// ReSharper disable once LoopCanBeConvertedToQuery ("can't convert out ref parameters")
				foreach (ConnectorMapping mapping in connector.Mappings)
				{
					if (mappings.Where(c => c.ToString() == mapping.ColumnType.FullName).Count() <= 0)
					{
						continue;
					}

					imageCollection1.Images.Add(mapping.MenuImage);
					BarButtonItem button = new BarButtonItem(barManager1, mapping.DisplayName, imageCollection1.Images.Count - 1);

					button.Tag = mapping;
					button.ItemClick += item_ItemClick;				
					btnDestinationOptions.ItemLinks.Add(button);
				}
			}
		}

		/// <summary>
		/// Only "Name" has its own key; any other value resets the destination direction to 0,
		/// meaning Number order.
		/// </summary>
		private void BindDestinationGrid(string columnName, int desc)
		{
			switch (columnName)
			{
				case "Name":
					BindDestinationGrid(x => x.Name, desc);
					break;
				default:
					_directionDestination = 0;
					BindDestinationGrid(x => x.Number, _directionDestination);
					break;
			}
		}

		/// <summary>
		/// Refills the binding source row by row. Direction 0 orders by Number and ignores
		/// keySelector, 1 sorts ascending and other values descending by the key. With Show
		/// Required Only checked, optional parameters are skipped.
		/// </summary>
		public void BindDestinationGrid<T>(Func<MapLineParameter, T> keySelector, int desc)
		{
			bindingSourceParameters.Clear();

			List<MapLineParameter> list;

			if (desc == 0)
			{
				list = _mapLine.Parameters.OrderBy(o => o.Number).ToList();
			}
			else if (desc == 1)
			{
				list = _mapLine.Parameters.OrderBy(keySelector).ToList();
			}
			else
			{
				list = _mapLine.Parameters.OrderByDescending(keySelector).ToList();
			}

			foreach (MapLineParameter parameter in list)
			{
				if (chkShowRequired.Checked && !parameter.IsRequired)
				{
					continue;
				}
				bindingSourceParameters.Add(parameter);
			}
		}

		/// <summary>
		/// Maps a sort field name to a key selector; an unknown name resets the source direction to
		/// 0, so the settings keep their stored order.
		/// </summary>
		private void BindSourceGrid(string columnName, int desc)
		{
			switch (columnName)
			{
				case "ColumnName":
					BindSourceGrid(x => x.ColumnName, desc);
					break;
				case "ColumnTypeName":
					BindSourceGrid(m => m.ColumnTypeName, desc);
					break;
				case "Grouped":
					BindSourceGrid(m => m.Grouped, desc);
					break;
				case "AggregateFunction":
					BindSourceGrid(m => m.AggregateFunction, desc);
					break;
				default:
					_directionSource = 0;
					BindSourceGrid(x => x.ColumnName, _directionSource);
					break;
			}
		}

		/// <summary>
		/// Replaces the source list with the line's settings, leaving out those whose
		/// ColumnTypeName is List Option, Local Constant or Global Constant. Ordering by the key
		/// happens before that filter.
		/// </summary>
		private void BindSourceGrid<T>(Func<ColumnSetting, T> keySelector, int desc)
		{
			if (desc == 1)
			{

				bindingSourceColumnSettings.DataSource = _mapLine.ColumnSettings.OrderBy(keySelector).Where(l => l.ColumnTypeName != "List Option" && l.ColumnTypeName != "Local Constant" && l.ColumnTypeName != "Global Constant").ToList();
			}
			else if (desc == 2)
			{
				bindingSourceColumnSettings.DataSource = _mapLine.ColumnSettings.OrderByDescending(keySelector).Where(l => l.ColumnTypeName != "List Option" && l.ColumnTypeName != "Local Constant" && l.ColumnTypeName != "Global Constant").ToList();
			}
			else
			{
				bindingSourceColumnSettings.DataSource = _mapLine.ColumnSettings.Where(l => l.ColumnTypeName != "List Option" && l.ColumnTypeName != "Local Constant" && l.ColumnTypeName != "Global Constant").ToList();
			}
		}

		/// <summary>
		/// Loads the line into the controls. Column settings load before parameters, and both load
		/// before the selected names are built and the grids bound. Messages from either load are
		/// shown and also written to the event log as information, prefixed by the map Id.
		/// </summary>
		private void DisplayExisting()
		{
			// Title
			// ReSharper disable once PossibleNullReferenceException
			txtMapID.Text = _mapLine.Map.Id;
			txtNode.Text = _mapLine.Description;
			txtMapDescription.Text = _mapLine.Map.MapDescription;

			// ReSharper disable once AssignNullToNotNullAttribute
			if (chkGroupData.Enabled)
			{
				// Only while enabled, so a grouping enforced by InitializeUi is not overwritten by
				// the line's own flag.
				chkGroupData.Checked = _mapLine.Grouped;
			}

			// Called directly as well, because the CheckedChanged handler does nothing when the
			// box already holds the line's value.
			SourceWindowModeChange();

			// ReSharper disable once AssignNullToNotNullAttribute
			if (chkUpdateIfExists.Enabled)
			{
				chkUpdateIfExists.Checked = _mapLine.UpdateIfExists;
			}

			chkForDelete.Checked = _mapLine.ForDelete;

			GetColumnSettings();

			string message = string.Empty;
			_mapLine.GetParameters(ref message);
			if (!string.IsNullOrEmpty(message))
			{
				MessageHelper.Show(message, MessageBoxButtons.OK, MessageBoxIcon.Error);
				EventLogHelper.Entry(_mapLine.Map.Id +": " +message, EventLogEntryType.Information);
			}

			// Lets the destination apply its update-existing rule to a line that is not yet
			// mapped, before the checkbox is set from the line below.
			UpdateIfExistsChange();

			chkUpdateIfExists.Checked = _mapLine.UpdateIfExists;

			// Add the selected columns.
			_selectedColumns = new List<string>();
			foreach (MapLineParameter parameter in _mapLine.Parameters)
			{
				if (parameter.ColumnSetting != null && (parameter.ColumnSettingColumnName != string.Empty && !_selectedColumns.Contains(parameter.ColumnSettingColumnName)))
				{
					_selectedColumns.Add(parameter.ColumnSettingColumnName);
				}
			}
            
			// main grid bind second.
			BindAll();

			// Lock off the preview for a real-time grid
			if (_mapLine.Map.DataSource is RealTimeDataSourceAssociationBase)
			{
				// Preview is turned off for real-time data sources.
				btnPreview.Enabled = false;
			}

			// Clear the Selected items from the grids
			dgvSource.ClearSelection();
			dgvDestination.ClearSelection();
		}

		/// <summary>
		/// Key/value pairs for the Function lookup: the enum value is stored in the cell and the
		/// text is shown.
		/// </summary>
		private IList<KeyValuePair<ColumnSetting.ColumnFunction, string>> GetColumnFunction()
		{
			List<KeyValuePair<ColumnSetting.ColumnFunction, string>> list = new List<KeyValuePair<ColumnSetting.ColumnFunction, string>>();
			list.Add(new KeyValuePair<ColumnSetting.ColumnFunction, string>(ColumnSetting.ColumnFunction.First, "First"));
			list.Add(new KeyValuePair<ColumnSetting.ColumnFunction, string>(ColumnSetting.ColumnFunction.Last, "Last"));
			list.Add(new KeyValuePair<ColumnSetting.ColumnFunction, string>(ColumnSetting.ColumnFunction.Max, "Max"));
			list.Add(new KeyValuePair<ColumnSetting.ColumnFunction, string>(ColumnSetting.ColumnFunction.Min, "Min"));
			list.Add(new KeyValuePair<ColumnSetting.ColumnFunction, string>(ColumnSetting.ColumnFunction.Sum, "Sum"));
			return list;
		}

		/// <summary>
		/// Reloads the line's column settings, passing true. Any message returned is shown and
		/// logged with the map Id prefix.
		/// </summary>
		private void GetColumnSettings()
		{
			string message = string.Empty;
			_mapLine.GetColumnSettings(true, ref message);

			if (!string.IsNullOrEmpty(message))
			{
				MessageHelper.Show(message, MessageBoxButtons.OK, MessageBoxIcon.Error);
				EventLogHelper.Entry(_mapLine.Map.Id + ": " + message, EventLogEntryType.Information);
			}
		}

		private void HandleSecurity()
		{

		}

		#region Initalise Routines
		/// <summary>
		/// Routine is used to Initialize Default Conditions
		/// </summary>
		private void InitializeUi()
		{
			AddColumnToGrid();

			chkForDelete.Visible = _mapLine.Map.Destination.AllowForDelete && _mapLine.Map.Destination.GetMapLineForDelete(_mapLine);
			chkUpdateIfExists.Checked = _mapLine.Map.Destination.EnforceUpdateIfExisting && _mapLine.Map.Destination.GetMapLineEnforceUpdateIfExists(_mapLine);
			chkUpdateIfExists.Enabled = !_mapLine.Map.Destination.EnforceUpdateIfExisting && _mapLine.Map.Destination.GetMapLineUpdateIfExists(_mapLine);
			chkGroupData.Checked = _mapLine.Map.Destination.EnforceGroupBy && _mapLine.Map.Destination.GetMapLineEnforceGroup(_mapLine);
			chkGroupData.Enabled = !_mapLine.Map.Destination.EnforceGroupBy || !_mapLine.Map.Destination.GetMapLineEnforceGroup(_mapLine);
			chkUpdateIfExists.Visible = _mapLine.Map.Destination.AllowUpdateIfExits &&_mapLine.Map.Destination.GetMapLineUpdateIfExists(_mapLine);
			chkUpdateBlanks.Visible = _mapLine.Map.Destination.AllowUpdateBlanks && _mapLine.Map.Destination.GetMapLineUpdateBlankData(_mapLine);
			chkUpdateBlanks.Checked = _mapLine.UpdateBlanks;
			
			DisplayExisting();

			// Set after DisplayExisting, once the update-existing box holds its final value.
			chkUpdateBlanks.Enabled = chkUpdateIfExists.Checked;

			// Set the security if there is any.
			HandleSecurity();

			// Menu buttons are added last, after the line and grids are loaded.
			BuildAvailableColumns();

			BuildAvailableMappings();
		}
		#endregion

		/// <summary>
		/// Linear scan: true as soon as any mapped parameter's column setting has this name, false
		/// for an empty parameter list.
		/// </summary>
		private bool IsColumnUsed(string column)
		{
			foreach (MapLineParameter parameter in _mapLine.Parameters)
			{
				if (parameter.ColumnSetting != null && parameter.ColumnSettingColumnName == column)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Selects a column for the line.
		/// </summary>
		private void OpenLineColumns(Type typeToShow)
		{
			// Shows the setup form for a new column of the chosen type, as FormLineColumns does,
			// then reloads the column settings and rebinds the source grid.
			ConnectorColumn connectorColumn = SessionFactory.GetConnectors().AllColumns().Single(m => m.ColumnType == typeToShow);
			Form setupForm = ColumnBase.GetSetupUIForNew(typeToShow.Assembly.GetName().Name == "lanleRa.PelroTec.Engine" ? GetType().Assembly : typeToShow.Assembly, connectorColumn, _mapLine.Map);
			RoutineHelper.CentreWindowsForm(setupForm, this);
			setupForm.ShowDialog();
			setupForm.Dispose();
			GetColumnSettings();
			BindSourceGrid(_sourceSortField, _directionSource);
		}

		/// <summary>
		/// Reloads settings and rebinds the source grid before the dialog is shown. After it
		/// closes, DisplayExisting refreshes the checkboxes, the selected names and both grids.
		/// </summary>
		private void OpenLineColumns()
		{
			Form column = new FormLineColumns(_mapLine);
			RoutineHelper.CentreWindowsForm(column, this);

			GetColumnSettings();
			BindSourceGrid(_sourceSortField, _directionSource);

			// ReSharper disable once LocalizableElement
			// ReSharper disable once PossibleNullReferenceException
			column.ShowDialog();
			column.Dispose();

			DisplayExisting();
		}

		/// <summary>
		/// Function and Group On are visible only while Group data is checked; the indexes come
		/// from the constants above.
		/// </summary>
		private void SourceWindowModeChange()
		{
			if (chkGroupData.Checked)
			{
				dgvSource.Columns[SourceFunction].Visible = true;
				dgvSource.Columns[SourceGrouped].Visible = true;
			}
			else
			{
				dgvSource.Columns[SourceFunction].Visible = false;
				dgvSource.Columns[SourceGrouped].Visible = false;
			}
		}

		/// <summary>
		/// The destination's update-existing rule is applied only to lines not yet mapped, so
		/// existing choices are left as they are.
		/// </summary>
		private void UpdateIfExistsChange()
		{
			// ReSharper disable once InvertIf
			if (!_mapLine.Mapped)
			{
				_mapLine.Map.Destination.HandleSetUpdateIfExits(_mapLine);
			}
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Layout built by the forms designer. It wires the grid, checkbox, bar button and form
		/// events to the handlers above. The image collection supplies the ImageIndex values used
		/// by the buttons, and BuildAvailableMappings later appends to it.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.StatusStrip statusStrip;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormNodeMapping));
			this.txtMapDescription = new DevExpress.XtraEditors.TextEdit();
			this.label2 = new lanleRa.PelroTec.Common.ScLabel();
			this.txtMapID = new DevExpress.XtraEditors.TextEdit();
			this.label1 = new lanleRa.PelroTec.Common.ScLabel();
			this.lblType = new lanleRa.PelroTec.Common.ScLabel();
			this.txtNode = new DevExpress.XtraEditors.TextEdit();
			this.gridSource = new DevExpress.XtraGrid.GridControl();
			this.bindingSourceColumnSettings = new System.Windows.Forms.BindingSource(this.components);
			this.dgvSource = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.dgvDestination = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridDestination = new DevExpress.XtraGrid.GridControl();
			this.bindingSourceParameters = new System.Windows.Forms.BindingSource(this.components);
			this.chkGroupData = new DevExpress.XtraEditors.CheckEdit();
			this.chkUpdateIfExists = new DevExpress.XtraEditors.CheckEdit();
			this.chkShowRequired = new DevExpress.XtraEditors.CheckEdit();
			this.chkForDelete = new DevExpress.XtraEditors.CheckEdit();
			this.chkUpdateBlanks = new DevExpress.XtraEditors.CheckEdit();
			this.panel1 = new System.Windows.Forms.Panel();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
			this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
			this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
			this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
			this.bar1 = new DevExpress.XtraBars.Bar();
			this.btnOk = new DevExpress.XtraBars.BarButtonItem();
			this.btnCancel = new DevExpress.XtraBars.BarButtonItem();
			this.btnPreview = new DevExpress.XtraBars.BarButtonItem();
			this.btnRestrictions = new DevExpress.XtraBars.BarButtonItem();
			this.btnAdditionalColumns1 = new DevExpress.XtraBars.BarButtonItem();
			this.btnDestinationOptions = new DevExpress.XtraBars.BarSubItem();
			this.btnTechnicalName = new DevExpress.XtraBars.BarButtonItem();
			this.btnOnDisplayName = new DevExpress.XtraBars.BarButtonItem();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.btnAdditionalColumns = new DevExpress.XtraBars.BarSubItem();
			this.btnCustomRollingColumn = new DevExpress.XtraBars.BarButtonItem();
			this.btnGlobalConstant = new DevExpress.XtraBars.BarButtonItem();
			this.btnTranslation = new DevExpress.XtraBars.BarButtonItem();
			this.btnCalculation = new DevExpress.XtraBars.BarButtonItem();
			this.btnDateCalculation = new DevExpress.XtraBars.BarButtonItem();
			this.btnSqlLookup = new DevExpress.XtraBars.BarButtonItem();
			this.vistaDBSyntaxProvider1 = new lanleRa.PelroTec.Engine.QueryBuilder.VistaDBSyntaxProvider();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			statusStrip = new System.Windows.Forms.StatusStrip();
			((System.ComponentModel.ISupportInitialize)(this.txtMapDescription.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMapID.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtNode.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceColumnSettings)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvDestination)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridDestination)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceParameters)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkGroupData.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkUpdateIfExists.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkShowRequired.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkForDelete.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkUpdateBlanks.Properties)).BeginInit();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
			this.groupControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
			this.groupControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// statusStrip
			// 
			statusStrip.Location = new System.Drawing.Point(0, 571);
			statusStrip.Name = "statusStrip";
			statusStrip.Size = new System.Drawing.Size(892, 22);
			statusStrip.TabIndex = 30;
			statusStrip.Text = "statusStrip1";
			// 
			// txtMapDescription
			// 
			this.tableLayoutPanel1.SetColumnSpan(this.txtMapDescription, 2);
			this.txtMapDescription.Enabled = false;
			this.txtMapDescription.Location = new System.Drawing.Point(86, 29);
			this.txtMapDescription.Name = "txtMapDescription";
			this.txtMapDescription.Properties.Appearance.BackColor = System.Drawing.SystemColors.Window;
			this.txtMapDescription.Properties.Appearance.Options.UseBackColor = true;
			this.txtMapDescription.Size = new System.Drawing.Size(356, 20);
			this.txtMapDescription.TabIndex = 7;
			// 
			// label2
			// 
			this.label2.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F);
			this.label2.Appearance.ForeColor = System.Drawing.Color.Black;
			this.label2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label2.Location = new System.Drawing.Point(3, 29);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(77, 20);
			this.label2.TabIndex = 6;
			this.label2.Text = " Map Description";
			// 
			// txtMapID
			// 
			this.txtMapID.Enabled = false;
			this.txtMapID.Location = new System.Drawing.Point(86, 3);
			this.txtMapID.Name = "txtMapID";
			this.txtMapID.Properties.Appearance.BackColor = System.Drawing.SystemColors.Window;
			this.txtMapID.Properties.Appearance.Options.UseBackColor = true;
			this.txtMapID.Size = new System.Drawing.Size(182, 20);
			this.txtMapID.TabIndex = 5;
			// 
			// label1
			// 
			this.label1.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F);
			this.label1.Appearance.ForeColor = System.Drawing.Color.Black;
			this.label1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label1.Location = new System.Drawing.Point(3, 3);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(77, 20);
			this.label1.TabIndex = 4;
			this.label1.Text = " Map ID";
			// 
			// lblType
			// 
			this.lblType.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F);
			this.lblType.Appearance.ForeColor = System.Drawing.Color.Black;
			this.lblType.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.lblType.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblType.Location = new System.Drawing.Point(3, 55);
			this.lblType.Name = "lblType";
			this.lblType.Size = new System.Drawing.Size(77, 20);
			this.lblType.TabIndex = 8;
			this.lblType.Text = " Mapping";
			// 
			// txtNode
			// 
			this.tableLayoutPanel1.SetColumnSpan(this.txtNode, 2);
			this.txtNode.Enabled = false;
			this.txtNode.Location = new System.Drawing.Point(86, 55);
			this.txtNode.Name = "txtNode";
			this.txtNode.Properties.Appearance.BackColor = System.Drawing.SystemColors.Window;
			this.txtNode.Properties.Appearance.Options.UseBackColor = true;
			this.txtNode.Size = new System.Drawing.Size(356, 20);
			this.txtNode.TabIndex = 9;
			// 
			// gridSource
			// 
			this.gridSource.DataSource = this.bindingSourceColumnSettings;
			this.gridSource.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridSource.Location = new System.Drawing.Point(2, 21);
			this.gridSource.MainView = this.dgvSource;
			this.gridSource.Name = "gridSource";
			this.gridSource.Size = new System.Drawing.Size(435, 416);
			this.gridSource.TabIndex = 20;
			this.gridSource.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.dgvSource});
			// 
			// bindingSourceColumnSettings
			// 
			this.bindingSourceColumnSettings.DataSource = typeof(lanleRa.PelroTec.Engine.ColumnSetting);
			// 
			// dgvSource
			// 
			this.dgvSource.GridControl = this.gridSource;
			this.dgvSource.Name = "dgvSource";
			this.dgvSource.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
			this.dgvSource.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
			this.dgvSource.OptionsBehavior.AutoPopulateColumns = false;
			this.dgvSource.OptionsCustomization.AllowFilter = false;
			this.dgvSource.OptionsCustomization.AllowQuickHideColumns = false;
			this.dgvSource.OptionsFind.AlwaysVisible = true;
			this.dgvSource.OptionsMenu.EnableColumnMenu = false;
			this.dgvSource.OptionsSelection.MultiSelect = true;
			this.dgvSource.OptionsView.EnableAppearanceEvenRow = true;
			this.dgvSource.OptionsView.RowAutoHeight = true;
			this.dgvSource.OptionsView.ShowGroupPanel = false;
			this.dgvSource.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.dgvSource_CustomRowCellEdit);
			this.dgvSource.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.dgvSource_CellValueChanged);
			this.dgvSource.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvSource_MouseDown);
			// 
			// dgvDestination
			// 
			this.dgvDestination.GridControl = this.gridDestination;
			this.dgvDestination.Name = "dgvDestination";
			this.dgvDestination.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
			this.dgvDestination.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
			this.dgvDestination.OptionsBehavior.AutoPopulateColumns = false;
			this.dgvDestination.OptionsCustomization.AllowFilter = false;
			this.dgvDestination.OptionsCustomization.AllowQuickHideColumns = false;
			this.dgvDestination.OptionsFind.AlwaysVisible = true;
			this.dgvDestination.OptionsMenu.EnableColumnMenu = false;
			this.dgvDestination.OptionsSelection.MultiSelect = true;
			this.dgvDestination.OptionsView.EnableAppearanceEvenRow = true;
			this.dgvDestination.OptionsView.RowAutoHeight = true;
			this.dgvDestination.OptionsView.ShowGroupPanel = false;
			this.dgvDestination.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.dgvDestination_CustomDrawCell);
			this.dgvDestination.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.dgvDestination_CustomRowCellEdit);
			this.dgvDestination.EndSorting += new System.EventHandler(this.dgvDestination_EndSorting);
			this.dgvDestination.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.dgvDestination_CustomUnboundColumnData);
			// 
			// gridDestination
			// 
			this.gridDestination.AllowDrop = true;
			this.gridDestination.DataSource = this.bindingSourceParameters;
			this.gridDestination.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridDestination.Location = new System.Drawing.Point(2, 21);
			this.gridDestination.MainView = this.dgvDestination;
			this.gridDestination.Name = "gridDestination";
			this.gridDestination.Size = new System.Drawing.Size(439, 416);
			this.gridDestination.TabIndex = 45;
			this.gridDestination.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.dgvDestination});
			this.gridDestination.DragDrop += new System.Windows.Forms.DragEventHandler(this.gridDestination_DragDrop);
			this.gridDestination.DragOver += new System.Windows.Forms.DragEventHandler(this.gridDestination_DragOver);
			// 
			// bindingSourceParameters
			// 
			this.bindingSourceParameters.DataSource = typeof(lanleRa.PelroTec.Engine.Entities.MapLineParameter);
			// 
			// chkGroupData
			// 
			this.chkGroupData.Dock = System.Windows.Forms.DockStyle.Fill;
			this.chkGroupData.Location = new System.Drawing.Point(645, 55);
			this.chkGroupData.Name = "chkGroupData";
			this.chkGroupData.Properties.Caption = "Group data";
			this.chkGroupData.Size = new System.Drawing.Size(115, 19);
			this.chkGroupData.TabIndex = 26;
			this.chkGroupData.CheckedChanged += new System.EventHandler(this.chkGroupDate_CheckedChanged);
			// 
			// chkUpdateIfExists
			// 
			this.chkUpdateIfExists.Dock = System.Windows.Forms.DockStyle.Fill;
			this.chkUpdateIfExists.Location = new System.Drawing.Point(645, 3);
			this.chkUpdateIfExists.Name = "chkUpdateIfExists";
			this.chkUpdateIfExists.Properties.Caption = "Update existing";
			this.chkUpdateIfExists.Size = new System.Drawing.Size(115, 19);
			this.chkUpdateIfExists.TabIndex = 27;
			this.chkUpdateIfExists.CheckedChanged += new System.EventHandler(this.chkUpdateIfExists_CheckedChanged);
			// 
			// chkShowRequired
			// 
			this.chkShowRequired.Dock = System.Windows.Forms.DockStyle.Fill;
			this.chkShowRequired.Location = new System.Drawing.Point(766, 55);
			this.chkShowRequired.Name = "chkShowRequired";
			this.chkShowRequired.Properties.Caption = "Show Required Only";
			this.chkShowRequired.Size = new System.Drawing.Size(123, 19);
			this.chkShowRequired.TabIndex = 38;
			this.chkShowRequired.CheckedChanged += new System.EventHandler(this.chkShowRequired_CheckedChanged);
			// 
			// chkForDelete
			// 
			this.chkForDelete.Dock = System.Windows.Forms.DockStyle.Fill;
			this.chkForDelete.Location = new System.Drawing.Point(766, 3);
			this.chkForDelete.Name = "chkForDelete";
			this.chkForDelete.Properties.Caption = "For Delete";
			this.chkForDelete.Size = new System.Drawing.Size(123, 19);
			this.chkForDelete.TabIndex = 49;
			this.chkForDelete.CheckedChanged += new System.EventHandler(this.chkForDelete_CheckedChanged);
			// 
			// chkUpdateBlanks
			// 
			this.chkUpdateBlanks.Dock = System.Windows.Forms.DockStyle.Fill;
			this.chkUpdateBlanks.Enabled = false;
			this.chkUpdateBlanks.Location = new System.Drawing.Point(645, 29);
			this.chkUpdateBlanks.Name = "chkUpdateBlanks";
			this.chkUpdateBlanks.Properties.Caption = "Update Blank Data";
			this.chkUpdateBlanks.Size = new System.Drawing.Size(115, 19);
			this.chkUpdateBlanks.TabIndex = 55;
			this.chkUpdateBlanks.CheckedChanged += new System.EventHandler(this.chkUpdateBlanks_CheckedChanged);
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tableLayoutPanel1.SetColumnSpan(this.panel1, 6);
			this.panel1.Controls.Add(this.splitContainer1);
			this.panel1.Location = new System.Drawing.Point(3, 81);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(886, 437);
			this.panel1.TabIndex = 56;
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.groupControl1);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.groupControl2);
			this.splitContainer1.Size = new System.Drawing.Size(886, 437);
			this.splitContainer1.SplitterDistance = 439;
			this.splitContainer1.TabIndex = 0;
			// 
			// groupControl1
			// 
			this.groupControl1.Controls.Add(this.gridSource);
			this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupControl1.Location = new System.Drawing.Point(0, 0);
			this.groupControl1.Name = "groupControl1";
			this.groupControl1.Size = new System.Drawing.Size(439, 437);
			this.groupControl1.TabIndex = 21;
			this.groupControl1.Text = "Source Columns";
			// 
			// groupControl2
			// 
			this.groupControl2.Controls.Add(this.gridDestination);
			this.groupControl2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupControl2.Location = new System.Drawing.Point(0, 0);
			this.groupControl2.Name = "groupControl2";
			this.groupControl2.Size = new System.Drawing.Size(443, 437);
			this.groupControl2.TabIndex = 0;
			this.groupControl2.Text = "Destination Columns";
			// 
			// imageCollection1
			// 
			this.imageCollection1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
			this.imageCollection1.Images.SetKeyName(0, "16_close.gif");
			this.imageCollection1.Images.SetKeyName(1, "16_succeeded.png");
			this.imageCollection1.Images.SetKeyName(2, "ico_18_127.gif");
			this.imageCollection1.Images.SetKeyName(3, "ico_16_5009.gif");
			this.imageCollection1.Images.SetKeyName(4, "picklist.gif");
			this.imageCollection1.Images.SetKeyName(5, "uploadimportmap.gif");
			this.imageCollection1.Images.SetKeyName(6, "18_calendar.gif");
			this.imageCollection1.Images.SetKeyName(7, "18_workrules.gif");
			this.imageCollection1.Images.SetKeyName(8, "Query16.png");
			this.imageCollection1.Images.SetKeyName(9, "setregarding.gif");
			this.imageCollection1.Images.SetKeyName(10, "ico_16_4411.gif");
			this.imageCollection1.Images.SetKeyName(11, "contacts.png");
			this.imageCollection1.Images.SetKeyName(12, "Refresh Blue16.png");
			this.imageCollection1.Images.SetKeyName(13, "Console16.png");
			this.imageCollection1.Images.SetKeyName(14, "DatabaseIndex16.png");
			this.imageCollection1.Images.SetKeyName(15, "Bookmark.gif");
			// 
			// barManager1
			// 
			this.barManager1.AllowCustomization = false;
			this.barManager1.AllowShowToolbarsPopup = false;
			this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
			this.barManager1.DockControls.Add(this.barDockControlTop);
			this.barManager1.DockControls.Add(this.barDockControlBottom);
			this.barManager1.DockControls.Add(this.barDockControlLeft);
			this.barManager1.DockControls.Add(this.barDockControlRight);
			this.barManager1.Form = this;
			this.barManager1.Images = this.imageCollection1;
			this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnOk,
            this.btnCancel,
            this.btnPreview,
            this.btnRestrictions,
            this.btnAdditionalColumns,
            this.btnDestinationOptions,
            this.btnTechnicalName,
            this.btnOnDisplayName,
            this.btnCustomRollingColumn,
            this.btnGlobalConstant,
            this.btnTranslation,
            this.btnCalculation,
            this.btnDateCalculation,
            this.btnSqlLookup,
            this.btnAdditionalColumns1});
			this.barManager1.MaxItemId = 15;
			// 
			// bar1
			// 
			this.bar1.BarName = "Tools";
			this.bar1.DockCol = 0;
			this.bar1.DockRow = 0;
			this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnOk, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnCancel, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnPreview, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnRestrictions, true),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnAdditionalColumns1, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDestinationOptions, true)});
			this.bar1.OptionsBar.AllowQuickCustomization = false;
			this.bar1.OptionsBar.DrawDragBorder = false;
			this.bar1.OptionsBar.UseWholeRow = true;
			this.bar1.Text = "Tools";
			// 
			// btnOk
			// 
			this.btnOk.Caption = "OK";
			this.btnOk.Id = 0;
			this.btnOk.ImageIndex = 1;
			this.btnOk.Name = "btnOk";
			this.btnOk.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.btnOk.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnOk_ItemClick);
			// 
			// btnCancel
			// 
			this.btnCancel.Caption = "Cancel";
			this.btnCancel.Id = 1;
			this.btnCancel.ImageIndex = 0;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.btnCancel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCancel_ItemClick);
			// 
			// btnPreview
			// 
			this.btnPreview.Caption = "Preview";
			this.btnPreview.Id = 2;
			this.btnPreview.ImageIndex = 2;
			this.btnPreview.Name = "btnPreview";
			this.btnPreview.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.btnPreview.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnPreview_ItemClick);
			// 
			// btnRestrictions
			// 
			this.btnRestrictions.Caption = "Restrictions";
			this.btnRestrictions.Id = 3;
			this.btnRestrictions.ImageIndex = 3;
			this.btnRestrictions.Name = "btnRestrictions";
			this.btnRestrictions.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.btnRestrictions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRestrictions_ItemClick);
			// 
			// btnAdditionalColumns1
			// 
			this.btnAdditionalColumns1.Caption = "Additional Columns";
			this.btnAdditionalColumns1.Id = 14;
			this.btnAdditionalColumns1.ImageIndex = 3;
			this.btnAdditionalColumns1.Name = "btnAdditionalColumns1";
			this.btnAdditionalColumns1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAdditionalColumns1_ItemClick);
			// 
			// btnDestinationOptions
			// 
			this.btnDestinationOptions.Caption = "Destination Options";
			this.btnDestinationOptions.Id = 5;
			this.btnDestinationOptions.ImageIndex = 4;
			this.btnDestinationOptions.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnTechnicalName),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnOnDisplayName)});
			this.btnDestinationOptions.Name = "btnDestinationOptions";
			this.btnDestinationOptions.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			// 
			// btnTechnicalName
			// 
			this.btnTechnicalName.Caption = "On Technical Name";
			this.btnTechnicalName.Id = 6;
			this.btnTechnicalName.ImageIndex = 14;
			this.btnTechnicalName.Name = "btnTechnicalName";
			this.btnTechnicalName.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnTechnicalName_ItemClick);
			// 
			// btnOnDisplayName
			// 
			this.btnOnDisplayName.Caption = "On Display Name";
			this.btnOnDisplayName.Id = 7;
			this.btnOnDisplayName.ImageIndex = 13;
			this.btnOnDisplayName.Name = "btnOnDisplayName";
			this.btnOnDisplayName.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnOnDisplayName_ItemClick);
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
			this.barDockControlTop.Size = new System.Drawing.Size(892, 31);
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.barDockControlBottom.Location = new System.Drawing.Point(0, 593);
			this.barDockControlBottom.Size = new System.Drawing.Size(892, 0);
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.barDockControlLeft.Location = new System.Drawing.Point(0, 31);
			this.barDockControlLeft.Size = new System.Drawing.Size(0, 562);
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.barDockControlRight.Location = new System.Drawing.Point(892, 31);
			this.barDockControlRight.Size = new System.Drawing.Size(0, 562);
			// 
			// btnAdditionalColumns
			// 
			this.btnAdditionalColumns.Caption = "Additional Columns";
			this.btnAdditionalColumns.Id = 4;
			this.btnAdditionalColumns.ImageIndex = 4;
			this.btnAdditionalColumns.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnCustomRollingColumn),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnGlobalConstant),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnTranslation),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnCalculation),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDateCalculation),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSqlLookup)});
			this.btnAdditionalColumns.Name = "btnAdditionalColumns";
			this.btnAdditionalColumns.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			// 
			// btnCustomRollingColumn
			// 
			this.btnCustomRollingColumn.Caption = "Custom Rolling Column";
			this.btnCustomRollingColumn.Id = 8;
			this.btnCustomRollingColumn.ImageIndex = 5;
			this.btnCustomRollingColumn.Name = "btnCustomRollingColumn";
			this.btnCustomRollingColumn.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.btnCustomRollingColumn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCustomRollingColumn_ItemClick);
			// 
			// btnGlobalConstant
			// 
			this.btnGlobalConstant.Caption = "Global Constant";
			this.btnGlobalConstant.Id = 9;
			this.btnGlobalConstant.ImageIndex = 9;
			this.btnGlobalConstant.Name = "btnGlobalConstant";
			this.btnGlobalConstant.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.btnGlobalConstant.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnGlobalConstant_ItemClick);
			// 
			// btnTranslation
			// 
			this.btnTranslation.Caption = "Translation";
			this.btnTranslation.Id = 10;
			this.btnTranslation.ImageIndex = 10;
			this.btnTranslation.Name = "btnTranslation";
			this.btnTranslation.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.btnTranslation.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnTranslation_ItemClick);
			// 
			// btnCalculation
			// 
			this.btnCalculation.Caption = "Calculated";
			this.btnCalculation.Id = 11;
			this.btnCalculation.ImageIndex = 7;
			this.btnCalculation.Name = "btnCalculation";
			this.btnCalculation.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.btnCalculation.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCalculation_ItemClick);
			// 
			// btnDateCalculation
			// 
			this.btnDateCalculation.Caption = "Date Column";
			this.btnDateCalculation.Id = 12;
			this.btnDateCalculation.ImageIndex = 6;
			this.btnDateCalculation.Name = "btnDateCalculation";
			this.btnDateCalculation.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.btnDateCalculation.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDateCalculation_ItemClick);
			// 
			// btnSqlLookup
			// 
			this.btnSqlLookup.Caption = "MSSQL Lookup";
			this.btnSqlLookup.Id = 13;
			this.btnSqlLookup.ImageIndex = 8;
			this.btnSqlLookup.Name = "btnSqlLookup";
			this.btnSqlLookup.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.btnSqlLookup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSqlLookup_ItemClick);
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 6;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.chkShowRequired, 5, 2);
			this.tableLayoutPanel1.Controls.Add(this.chkForDelete, 5, 0);
			this.tableLayoutPanel1.Controls.Add(this.chkUpdateBlanks, 4, 1);
			this.tableLayoutPanel1.Controls.Add(this.chkGroupData, 4, 2);
			this.tableLayoutPanel1.Controls.Add(this.lblType, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.txtMapID, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.chkUpdateIfExists, 4, 0);
			this.tableLayoutPanel1.Controls.Add(this.txtMapDescription, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.txtNode, 1, 2);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 31);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 4;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(892, 540);
			this.tableLayoutPanel1.TabIndex = 61;
			// 
			// FormNodeMapping
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(892, 593);
			this.Controls.Add(this.tableLayoutPanel1);
			this.Controls.Add(statusStrip);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.HelpContextKey = 100017;
			this.Location = new System.Drawing.Point(400, 200);
			this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(908, 631);
			this.Name = "FormNodeMapping";
			this.Text = "PelroTec Mapping";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormNodeMapping_FormClosing);
			this.Load += new System.EventHandler(this.FormNodeMapping_Load);
			((System.ComponentModel.ISupportInitialize)(this.txtMapDescription.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMapID.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtNode.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceColumnSettings)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvDestination)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridDestination)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceParameters)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkGroupData.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkUpdateIfExists.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkShowRequired.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkForDelete.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkUpdateBlanks.Properties)).EndInit();
			this.panel1.ResumeLayout(false);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
			this.groupControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
			this.groupControl2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
