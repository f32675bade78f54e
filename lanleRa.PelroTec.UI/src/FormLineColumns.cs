/*
 * Shows and edits the added columns of one map line in a grid. The rows are the map's columns
 * minus the source, list-option and constant types, sorted by Sequence. The constructor renumbers
 * those sequences and fills the grid, and Load adds the destination connector's own column types
 * to the Columns menu. Add, edit and delete go through setup forms or the map, and afterwards the
 * grid is rebuilt from _mapLine.Map.Columns. Reordering swaps Sequence values between two rows,
 * and closing is cancelled while any map column reports an order problem.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraBars;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.UI
{
    public class FormLineColumns : PelroTecXtraForm
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.Bar bar5;
        private DevExpress.XtraBars.BarButtonItem btnOk;
        private DevExpress.XtraBars.BarDockControl barDockControl1;
        private DevExpress.XtraBars.BarDockControl barDockControl2;
        private DevExpress.XtraBars.BarDockControl barDockControl3;
        private DevExpress.XtraBars.BarDockControl barDockControl4;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView dgvFields;
        private DevExpress.XtraBars.BarSubItem barSubItemAdditionalColumns;
        private DevExpress.XtraEditors.SimpleButton btnTop;
        private DevExpress.XtraEditors.SimpleButton btnBottom;
        private DevExpress.XtraEditors.SimpleButton btnDown;
        private DevExpress.XtraEditors.SimpleButton btnUp;
        private BarButtonItem btnCustomRollingColumn;
        private BarButtonItem btnTranslation;
        private BarButtonItem btnCalculation;
        private BarButtonItem btnDateCalculation;
        private BarButtonItem btnSqlLookup;
        private BindingSource bindingSourceFields;
        private BarButtonItem barButtonItemDelete;
        private DevExpress.Utils.ImageCollection imageCollection1;
        /// <summary>
        /// The connector column picked by the last add request; it is only read inside
        /// OpenLineColumns.
        /// </summary>
        private ConnectorColumn _connectorColumn;
        /// <summary>
        /// The line being edited; every list, sequence and validation step works on its
        /// Map.Columns.
        /// </summary>
        private MapLine _mapLine;


        /// <summary>
        /// InitializeComponent must run first because AddColumnToGrid uses dgvFields. SetSequences
        /// runs before DisplayData so the first view already shows the renumbered order.
        /// </summary>
        public FormLineColumns(MapLine mapLine)
        {
            InitializeComponent();

            this._mapLine = mapLine;
            AddColumnToGrid();
            SetSequences();
            DisplayData();
        }

        void FormLineColumns1_Load(object sender, EventArgs e)
        {
            try
            {
                // Builds the connector-specific menu entries on Load rather than in the
                // constructor; any exception here is swallowed and the menu stays as designed.
                InitialiseUI();

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Checks every column of the map, not only the ones in the grid. Each non-empty
        /// ValidateColumnOrder result becomes a line such as "Total: message", and any such line
        /// cancels the close.
        /// </summary>
        void FormLineColumns_FormClosing(object sender, FormClosingEventArgs e)
        {
            StringBuilder stringBuilder = new StringBuilder();
            foreach (ColumnBase columnBase in _mapLine.Map.Columns)
            {
                string validation = columnBase.ValidateColumnOrder();
                if (!string.IsNullOrEmpty(validation))
                {
                    stringBuilder.AppendFormat("{0}: {1}{2}", columnBase.Name, validation, Environment.NewLine);
                }
            }

            if (!string.IsNullOrEmpty(stringBuilder.ToString()))
            {
                MessageHelper.Show(stringBuilder.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
            }
        }
        /// <summary>
        /// Only the focused row is removed, even though the grid allows multi-select. The
        /// confirmation is asked before the in-use check, so a column in use is refused only after
        /// the user says Yes.
        /// </summary>
        private void barButtonItemDelete_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (dgvFields.SelectedRowsCount == 0)
                return;

            if (MessageHelper.Show(MessageHelper.Messages.DeleteConfirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }

            var columnBase = dgvFields.GetFocusedRow() as ColumnBase;
            if (columnBase != null)
            {
                if (_mapLine.Map.ColumnUsed(columnBase.Name))
                {
                    MessageHelper.Show(MessageHelper.Messages.ColumnInUse, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                _mapLine.Map.RemoveColumn(columnBase);
                DisplayData();
            }
        }
        private void btnBottom_Click(object sender, EventArgs e)
        {
            if (dgvFields.SelectedRowsCount == 0)
                return;

            if (dgvFields.GetFocusedDataSourceRowIndex() == (dgvFields.RowCount - 1))
                return;

            // MoveLine swaps sequences, so the focused row is moved down one place at a time and
            // the rows after it each move up by one.
            for (int index = dgvFields.GetFocusedDataSourceRowIndex(); index < dgvFields.RowCount - 1; index++)
            {
                MoveLine(index, index + 1, index + 1);
            }
        }
        private void btnCalculation_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenLineColumns(typeof(CalculationColumn));
        }
        private void btnCustomRollingColumn_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenLineColumns(typeof(CustomRollingColumn));
        }
        private void btnDateCalculation_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenLineColumns(typeof(DateColumn));
        }
        private void btnDown_Click(object sender, EventArgs e)
        {
            if (dgvFields.SelectedRowsCount == 0)
                return;

            if (dgvFields.GetFocusedDataSourceRowIndex() == (dgvFields.RowCount - 1))
                return;

            MoveLine(dgvFields.GetFocusedDataSourceRowIndex(), dgvFields.GetFocusedDataSourceRowIndex() + 1, dgvFields.GetFocusedDataSourceRowIndex() + 1);
        }
        private void btnOk_ItemClick(object sender, ItemClickEventArgs e)
        {
            Close();
        }
        private void btnSqlLookup_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenLineColumns(typeof(MssqlLookupColumn));
        }
        private void btnTop_Click(object sender, EventArgs e)
        {
            if (dgvFields.SelectedRowsCount == 0)
                return;

            if (dgvFields.GetFocusedDataSourceRowIndex() == 0)
                return;

            // Moves the focused row up one place at a time; with A, B, C and C focused, the result
            // is C, A, B.
            for (int index = dgvFields.GetFocusedDataSourceRowIndex(); index > 0; index--)
            {
                MoveLine(index, index - 1, index - 1);
            }
        }
        private void btnTranslation_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenLineColumns(typeof(TranslationColumn));
        }
        private void btnUp_Click(object sender, EventArgs e)
        {
            if (dgvFields.SelectedRowsCount == 0)
                return;

            if (dgvFields.GetFocusedDataSourceRowIndex() == 0)
                return;

            // With A(1), B(2), C(3) and C focused, C takes 2 and B takes 3, giving A, C, B.
            MoveLine(dgvFields.GetFocusedDataSourceRowIndex(), dgvFields.GetFocusedDataSourceRowIndex() - 1, dgvFields.GetFocusedDataSourceRowIndex() - 1);
        }
        private void columnButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Tag holds the ConnectorColumn that BuildAvailableColumns attached to the button;
            // items without one do nothing.
            BarButtonItem item = (BarButtonItem)e.Item;
            if (item.Tag is ConnectorColumn)
            {
                Type columnType = ((ConnectorColumn)item.Tag).ColumnType;
                OpenLineColumns(columnType);
            }
        }
        private void dgvFields_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                var columnBase = dgvFields.GetFocusedRow() as ColumnBase;
                if (columnBase == null)
                    return;

                Assembly engineAssembly;
                // Column types in the Engine assembly get their setup UI resolved from this UI
                // assembly; types from any other assembly resolve it from their own assembly.
                if (columnBase.GetType().Assembly.GetName().Name == "lanleRa.PelroTec.Engine")
                {
                    engineAssembly = this.GetType().Assembly;
                }
                else
                {
                    engineAssembly = columnBase.GetType().Assembly;
                }

                var setupForm = columnBase.GetSetupUIForExisting(engineAssembly, _mapLine.Map);

                if (setupForm != null)
                {
                    RoutineHelper.CentreWindowsForm(setupForm, this);
                    setupForm.ShowDialog();
                    setupForm.Dispose();
                }
                // Refreshes the grid even when no setup form was shown, so names or types changed
                // by the form appear. Sequences are not renumbered here.
                DisplayData();
            }
            catch (Exception)
            {
                throw;
            }
        }
        #region Methods

        private void AddColumnToGrid()
        {
            // AutoPopulateColumns is off in the designer, so these two columns are the only ones
            // the grid shows.
            dgvFields.Columns.Clear();

            var gridNameColumn = new DevExpress.XtraGrid.Columns.GridColumn()
            {
                Name = "Name",
                FieldName = "Name",
                Caption = "Name",
                VisibleIndex = 0,
                Width = 80
            };
            gridNameColumn.OptionsColumn.AllowEdit = false;
            dgvFields.Columns.Add(gridNameColumn);

            var gridTypeColumn = new DevExpress.XtraGrid.Columns.GridColumn()
            {
                Name = "Type",
                FieldName = "TypeDisplayName",
                Caption = "Type",
                VisibleIndex = 1,
                Width = 100
            };
            gridTypeColumn.OptionsColumn.AllowEdit = false;
            dgvFields.Columns.Add(gridTypeColumn);
        }
        private void BuildAvailableColumns()
        {
            // Get connectorType
            string connectorType = _mapLine.Map.Destination.GetType().FullName;
            // Add the columns
            foreach (ConnectorColumn column in SessionFactory.GetConnectors().FindConnector(connectorType).Columns)
            {
                // One button per column type the destination connector declares, appended under
                // the Columns submenu next to the fixed entries.
                BarButtonItem newButton = new BarButtonItem(barManager, column.DisplayName);
                // An ImageIndex of 0 is left unset, so the button keeps its default image.
                if (column.ImageIndex != 0)
                {
                    newButton.ImageIndex = column.ImageIndex;
                }
                // columnButton_ItemClick reads this Tag back to learn which column type to create.
                newButton.Tag = column;
                newButton.ItemClick += new ItemClickEventHandler(columnButton_ItemClick);
                barSubItemAdditionalColumns.ItemLinks.Add(newButton);
            }
        }
        public void DisplayData()
        {
            if (_mapLine == null)
            {
                return;
            }

            // The four excluded type names must match those in SetSequences and
            // FillMapLineBindingSource, or the grid and the numbering would cover different
            // columns.
            var source = _mapLine.Map.Columns.Where(columnBase => columnBase.TypeDisplayName != "Source Column" && columnBase.TypeDisplayName != "List Option" && columnBase.TypeDisplayName != "Local Constant" && columnBase.TypeDisplayName != "Global Constant").OrderBy(columnBase => columnBase.Sequence);
            // ToList gives the grid a separate list, so changes to the binding source never add or
            // remove map columns.
            bindingSourceFields.DataSource = source.ToList();
        }
        public void FillMapLineBindingSource()
        {
            // Refills the current binding source instead of replacing its DataSource, so the grid
            // re-reads the new Sequence order.
            bindingSourceFields.Clear();

            foreach (var column in _mapLine.Map.Columns.Where(columnBase => columnBase.TypeDisplayName != "Source Column" && columnBase.TypeDisplayName != "List Option" && columnBase.TypeDisplayName != "Local Constant" && columnBase.TypeDisplayName != "Global Constant").OrderBy(columnBase => columnBase.Sequence))
            {
                bindingSourceFields.Add(column);
            }
        }
        private void InitialiseUI()
        {
            BuildAvailableColumns();
        }
        private void MoveLine(int oldIndex, int newIndex, int displayIndex)
        {
            try
            {
                // Both rows are fetched by view row index; the ColumnBase objects are the map's
                // own instances, so changing Sequence here changes the map.
                var columnBase1 = (ColumnBase)dgvFields.GetRow(oldIndex);
                var columnBase2 = (ColumnBase)dgvFields.GetRow(newIndex);

                int originalSequence = columnBase1.Sequence;
                int targetSequence = columnBase2.Sequence;
                columnBase1.Sequence = targetSequence;
                columnBase2.Sequence = originalSequence;


                // Without this rebuild the grid keeps the old order, because only Sequence values
                // changed and the list itself did not.
                FillMapLineBindingSource();
                dgvFields.SelectRow(displayIndex);
            }
            catch (Exception)
            {
            }
        }
        private void OpenLineColumns(Type type)
        {
            // Single throws if no connector column, or more than one, has this type. The call sits
            // outside the try, so that exception reaches the click handler.
            _connectorColumn = SessionFactory.GetConnectors().AllColumns().Single(m => m.ColumnType == type);

            Assembly engineAssembly;
            if (_connectorColumn.ColumnType.Assembly.GetName().Name == "lanleRa.PelroTec.Engine")
            {
                engineAssembly = this.GetType().Assembly;
            }
            else
            {
                engineAssembly = _connectorColumn.ColumnType.Assembly;
            }
            // A failure to build or show the setup form is written to the event log and not shown
            // to the user. The list is still renumbered and refreshed below.
            try
            {
                Form setupForm = lanleRa.PelroTec.Engine.ColumnBase.GetSetupUIForNew(engineAssembly, _connectorColumn, this._mapLine.Map);
                RoutineHelper.CentreWindowsForm(setupForm, this);

                if (setupForm != null)
                {
                    setupForm.ShowDialog();
                    setupForm.Dispose();
                }
            }
            catch (Exception ex)
            {
                EventLogHelper.Entry(_mapLine.Map.Id + ": Could not retrieve columns setup form." + ex.Message, EventLogEntryType.Error);
            }


            // Renumbers the list so a newly added column with Sequence 0 goes to the end and then
            // gets a number in the 1..n series.
            SetSequences();
            DisplayData();
        }
        private void SetSequences()
        {
            int sequence = 1;

            // This query is deferred, so it sorts after the 99999 loop below has run.
            var columnList = _mapLine.Map.Columns.Where(columnBase => columnBase.TypeDisplayName != "Source Column" && columnBase.TypeDisplayName != "List Option" && columnBase.TypeDisplayName != "Local Constant" && columnBase.TypeDisplayName != "Global Constant").OrderBy(columnBase => columnBase.Sequence);
            // Columns still at 0 are pushed to 99999 so they sort last. For example, Sequence
            // values 0, 3 and 5 become 99999, 3 and 5, sort as 3, 5, 99999 and are renumbered 1,
            // 2, 3.
            foreach (var column in _mapLine.Map.Columns.Where(t => t.TypeDisplayName != "Source Column" && t.TypeDisplayName != "List Option" && t.Sequence == 0 && t.TypeDisplayName != "Local Constant" && t.TypeDisplayName != "Global Constant"))
            {
                column.Sequence = 99999;
            }
            // Sequences become consecutive from 1, so MoveLine's swaps always trade two distinct
            // values.
            foreach (var column in columnList)
            {
                column.Sequence = sequence;
                sequence++;
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The bar items' ImageIndex values point into imageCollection1, the grid
        /// is bound to bindingSourceFields, and the Load and FormClosing handlers are wired at the
        /// end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLineColumns));
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.bar5 = new DevExpress.XtraBars.Bar();
            this.btnOk = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemAdditionalColumns = new DevExpress.XtraBars.BarSubItem();
            this.btnCustomRollingColumn = new DevExpress.XtraBars.BarButtonItem();
            this.btnTranslation = new DevExpress.XtraBars.BarButtonItem();
            this.btnCalculation = new DevExpress.XtraBars.BarButtonItem();
            this.btnDateCalculation = new DevExpress.XtraBars.BarButtonItem();
            this.btnSqlLookup = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemDelete = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.btnDown = new DevExpress.XtraEditors.SimpleButton();
            this.btnUp = new DevExpress.XtraEditors.SimpleButton();
            this.btnTop = new DevExpress.XtraEditors.SimpleButton();
            this.btnBottom = new DevExpress.XtraEditors.SimpleButton();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.bindingSourceFields = new System.Windows.Forms.BindingSource();
            this.dgvFields = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceFields)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFields)).BeginInit();
            this.SuspendLayout();
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Tools";
            // 
            // barManager
            // 
            this.barManager.AllowCustomization = false;
            this.barManager.AllowShowToolbarsPopup = false;
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar5});
            this.barManager.DockControls.Add(this.barDockControl1);
            this.barManager.DockControls.Add(this.barDockControl2);
            this.barManager.DockControls.Add(this.barDockControl3);
            this.barManager.DockControls.Add(this.barDockControl4);
            this.barManager.Form = this;
            this.barManager.Images = this.imageCollection1;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnOk,
            this.barSubItemAdditionalColumns,
            this.btnCustomRollingColumn,
            this.btnTranslation,
            this.btnCalculation,
            this.btnDateCalculation,
            this.btnSqlLookup,
            this.barButtonItemDelete});
            this.barManager.MaxItemId = 15;
            // 
            // bar5
            // 
            this.bar5.BarName = "Tools";
            this.bar5.DockCol = 0;
            this.bar5.DockRow = 0;
            this.bar5.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar5.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnOk, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barSubItemAdditionalColumns, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barButtonItemDelete, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.bar5.OptionsBar.AllowQuickCustomization = false;
            this.bar5.OptionsBar.DrawDragBorder = false;
            this.bar5.OptionsBar.UseWholeRow = true;
            this.bar5.Text = "Tools";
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
            // barSubItemAdditionalColumns
            // 
            this.barSubItemAdditionalColumns.Caption = "Columns";
            this.barSubItemAdditionalColumns.Id = 2;
            this.barSubItemAdditionalColumns.ImageIndex = 4;
            this.barSubItemAdditionalColumns.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnCustomRollingColumn, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnTranslation, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnCalculation, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnDateCalculation, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnSqlLookup, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.barSubItemAdditionalColumns.Name = "barSubItemAdditionalColumns";
            // 
            // btnCustomRollingColumn
            // 
            this.btnCustomRollingColumn.Caption = "Custom Rolling Column";
            this.btnCustomRollingColumn.Id = 5;
            this.btnCustomRollingColumn.ImageIndex = 5;
            this.btnCustomRollingColumn.Name = "btnCustomRollingColumn";
            this.btnCustomRollingColumn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCustomRollingColumn_ItemClick);
            // 
            // btnTranslation
            // 
            this.btnTranslation.Caption = "Translation";
            this.btnTranslation.Id = 7;
            this.btnTranslation.ImageIndex = 10;
            this.btnTranslation.Name = "btnTranslation";
            this.btnTranslation.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnTranslation_ItemClick);
            // 
            // btnCalculation
            // 
            this.btnCalculation.Caption = "Calculated";
            this.btnCalculation.Id = 8;
            this.btnCalculation.ImageIndex = 7;
            this.btnCalculation.Name = "btnCalculation";
            this.btnCalculation.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCalculation_ItemClick);
            // 
            // btnDateCalculation
            // 
            this.btnDateCalculation.Caption = "Date Column";
            this.btnDateCalculation.Id = 9;
            this.btnDateCalculation.ImageIndex = 6;
            this.btnDateCalculation.Name = "btnDateCalculation";
            this.btnDateCalculation.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDateCalculation_ItemClick);
            // 
            // btnSqlLookup
            // 
            this.btnSqlLookup.Caption = "MSSQL Lookup";
            this.btnSqlLookup.Id = 10;
            this.btnSqlLookup.ImageIndex = 8;
            this.btnSqlLookup.Name = "btnSqlLookup";
            this.btnSqlLookup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSqlLookup_ItemClick);
            // 
            // barButtonItemDelete
            // 
            this.barButtonItemDelete.Caption = "Delete";
            this.barButtonItemDelete.Id = 14;
            this.barButtonItemDelete.ImageIndex = 18;
            this.barButtonItemDelete.Name = "barButtonItemDelete";
            this.barButtonItemDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemDelete_ItemClick);
            // 
            // barDockControl1
            // 
            this.barDockControl1.CausesValidation = false;
            this.barDockControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControl1.Location = new System.Drawing.Point(0, 0);
            this.barDockControl1.Size = new System.Drawing.Size(483, 31);
            // 
            // barDockControl2
            // 
            this.barDockControl2.CausesValidation = false;
            this.barDockControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControl2.Location = new System.Drawing.Point(0, 500);
            this.barDockControl2.Size = new System.Drawing.Size(483, 0);
            // 
            // barDockControl3
            // 
            this.barDockControl3.CausesValidation = false;
            this.barDockControl3.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControl3.Location = new System.Drawing.Point(0, 31);
            this.barDockControl3.Size = new System.Drawing.Size(0, 469);
            // 
            // barDockControl4
            // 
            this.barDockControl4.CausesValidation = false;
            this.barDockControl4.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControl4.Location = new System.Drawing.Point(483, 31);
            this.barDockControl4.Size = new System.Drawing.Size(0, 469);
            // 
            // imageCollection1
            // 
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
            this.imageCollection1.Images.SetKeyName(15, "column-double-icon.png");
            this.imageCollection1.Images.SetKeyName(16, "label-icon.png");
            this.imageCollection1.Images.SetKeyName(17, "Actions-insert-link-icon.png");
            this.imageCollection1.Images.SetKeyName(18, "16_l_remove.gif");
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.btnDown);
            this.groupControl1.Controls.Add(this.btnUp);
            this.groupControl1.Controls.Add(this.btnTop);
            this.groupControl1.Controls.Add(this.btnBottom);
            this.groupControl1.Controls.Add(this.gridControl);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl1.Location = new System.Drawing.Point(0, 31);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(483, 469);
            this.groupControl1.TabIndex = 0;
            // 
            // btnDown
            // 
            this.btnDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDown.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnDown.Appearance.BackColor2 = System.Drawing.Color.Transparent;
            this.btnDown.Appearance.Options.UseBackColor = true;
            this.btnDown.Image = global::lanleRa.PelroTec.UI.Properties.Resources.MoveDown;
            this.btnDown.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopLeft;
            this.btnDown.Location = new System.Drawing.Point(461, 1);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(20, 18);
            this.btnDown.TabIndex = 3;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnUp
            // 
            this.btnUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUp.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnUp.Appearance.BackColor2 = System.Drawing.Color.Transparent;
            this.btnUp.Appearance.Options.UseBackColor = true;
            this.btnUp.Image = global::lanleRa.PelroTec.UI.Properties.Resources.MoveUp;
            this.btnUp.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopLeft;
            this.btnUp.Location = new System.Drawing.Point(421, 1);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(20, 18);
            this.btnUp.TabIndex = 1;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnTop
            // 
            this.btnTop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTop.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnTop.Appearance.BackColor2 = System.Drawing.Color.Transparent;
            this.btnTop.Appearance.Options.UseBackColor = true;
            this.btnTop.Appearance.Options.UseTextOptions = true;
            this.btnTop.Image = global::lanleRa.PelroTec.UI.Properties.Resources.MoveTop;
            this.btnTop.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopLeft;
            this.btnTop.Location = new System.Drawing.Point(401, 1);
            this.btnTop.Name = "btnTop";
            this.btnTop.Size = new System.Drawing.Size(20, 18);
            this.btnTop.TabIndex = 0;
            this.btnTop.Click += new System.EventHandler(this.btnTop_Click);
            // 
            // btnBottom
            // 
            this.btnBottom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBottom.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnBottom.Appearance.BackColor2 = System.Drawing.Color.Transparent;
            this.btnBottom.Appearance.Options.UseBackColor = true;
            this.btnBottom.Image = global::lanleRa.PelroTec.UI.Properties.Resources.MoveBottom;
            this.btnBottom.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopLeft;
            this.btnBottom.Location = new System.Drawing.Point(441, 1);
            this.btnBottom.Name = "btnBottom";
            this.btnBottom.Size = new System.Drawing.Size(20, 18);
            this.btnBottom.TabIndex = 2;
            this.btnBottom.Click += new System.EventHandler(this.btnBottom_Click);
            // 
            // gridControl
            // 
            this.gridControl.DataSource = this.bindingSourceFields;
            this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl.Location = new System.Drawing.Point(2, 21);
            this.gridControl.MainView = this.dgvFields;
            this.gridControl.Name = "gridControl";
            this.gridControl.Size = new System.Drawing.Size(479, 446);
            this.gridControl.TabIndex = 4;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.dgvFields});
            // 
            // dgvFields
            // 
            this.dgvFields.GridControl = this.gridControl;
            this.dgvFields.Name = "dgvFields";
            this.dgvFields.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.dgvFields.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.dgvFields.OptionsBehavior.AutoPopulateColumns = false;
            this.dgvFields.OptionsBehavior.ReadOnly = true;
            this.dgvFields.OptionsCustomization.AllowFilter = false;
            this.dgvFields.OptionsCustomization.AllowGroup = false;
            this.dgvFields.OptionsCustomization.AllowQuickHideColumns = false;
            this.dgvFields.OptionsCustomization.AllowSort = false;
            this.dgvFields.OptionsSelection.MultiSelect = true;
            this.dgvFields.OptionsView.EnableAppearanceEvenRow = true;
            this.dgvFields.OptionsView.ShowGroupPanel = false;
            this.dgvFields.PaintStyleName = "Skin";
            this.dgvFields.DoubleClick += new System.EventHandler(this.dgvFields_DoubleClick);
            // 
            // FormLineColumns
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(483, 500);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.barDockControl3);
            this.Controls.Add(this.barDockControl4);
            this.Controls.Add(this.barDockControl2);
            this.Controls.Add(this.barDockControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpContextKey = 100080;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormLineColumns";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Additional Columns";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormLineColumns_FormClosing);
            this.Load += new System.EventHandler(this.FormLineColumns1_Load);
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceFields)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFields)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
