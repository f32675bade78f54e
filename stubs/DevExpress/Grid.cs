// Stand-in for DevExpress.XtraGrid: GridControl hosts a DataGridView in virtual mode; GridView keeps the
// columns, maps row handles to the rows of the DataSource, reads/writes cell values (bound fields or
// CustomUnboundColumnData), and raises focus, selection, cell-value, click and custom-draw events.
// Row handles are positions in the shown (sorted, find-filtered) row order; there is no grouping.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid
{
    /// <summary>The grid control: a DataGridView (and a find box) showing its MainView.</summary>
    public class GridControl : UserControl, ISupportInitialize
    {
        public const int InvalidRowHandle = int.MinValue;
        internal readonly DataGridView Grid;
        internal readonly TextBox FindBox = new TextBox { Dock = DockStyle.Top, Visible = false };
        private object _dataSource;
        private string _dataMember = "";
        private BaseView _mainView;

        public GridControl()
        {
            Grid = new GridDataView
            {
                Dock = DockStyle.Fill, VirtualMode = true, AutoGenerateColumns = false, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, RowHeadersWidth = 24, BackgroundColor = SystemColors.Window,
                EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2, AllowUserToResizeRows = false, BorderStyle = System.Windows.Forms.BorderStyle.None,
                ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize
            };
            Controls.Add(Grid);
            Controls.Add(FindBox);
            ViewCollection = new ViewRepositoryCollection(this);
            LevelTree = new GridLevelNode();
            Size = new Size(400, 200);
        }

        public object DataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; if (_mainView != null) _mainView.ResetData(); if (DataSourceChanged != null) DataSourceChanged(this, EventArgs.Empty); }
        }
        public event EventHandler DataSourceChanged;
        public string DataMember { get { return _dataMember; } set { _dataMember = value ?? ""; if (_mainView != null) _mainView.ResetData(); } }
        public BaseView MainView
        {
            get { if (_mainView == null) { GridView v = new GridView(); MainView = v; } return _mainView; }
            set
            {
                if (_mainView == value) return;
                if (_mainView != null) _mainView.Detach();
                _mainView = value;
                if (value != null) { value.GridControl = this; if (!ViewCollection.Contains(value)) ViewCollection.Add(value); value.Attach(); }
            }
        }
        public BaseView DefaultView { get { return MainView; } }
        /// <summary>
        /// The setter ignores its value and the getter always returns MainView, while DevExpress
        /// lets the focused view be set and can report a detail view as focused.
        /// </summary>
        public BaseView FocusedView { get { return MainView; } set { } }
        public ViewRepositoryCollection ViewCollection { get; private set; }
        public BaseView[] Views { get { BaseView[] a = new BaseView[ViewCollection.Count]; ViewCollection.CopyTo(a); return a; } }
        public GridLevelNode LevelTree { get; private set; }
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public object MenuManager { get; set; }
        private ToolTipController _toolTips;
        public ToolTipController ToolTipController { get { return _toolTips; } set { _toolTips = value; if (value != null) value.Attach(this, Grid); } }
        /// <summary>
        /// BeginInit does nothing in this stub, and EndInit only resets the main view's data;
        /// DevExpress defers initialization and layout from BeginInit until EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { if (_mainView != null) _mainView.ResetData(); }
        public void BeginUpdate() { Grid.SuspendLayout(); }
        public void EndUpdate() { Grid.ResumeLayout(); if (_mainView != null) _mainView.RefreshData(); }
        public void RefreshDataSource() { if (_mainView != null) _mainView.RefreshData(); }
        /// <summary>
        /// Does nothing in this stub, whereas DevExpress ForceInitialize completes the control's
        /// initialization, including loading its data, before it is shown.
        /// </summary>
        public void ForceInitialize() { }
        /// <summary>
        /// Always returns MainView whatever the point; DevExpress returns the view under the point,
        /// which can be a detail view or null.
        /// </summary>
        public BaseView GetViewAt(Point point) { return MainView; }
        /// <summary>Writes the main view's visible columns and rows to an .xlsx file (one sheet, inline strings and numbers).</summary>
        public void ExportToXlsx(string filePath)
        {
            // Writes raw cell values, with numbers as numbers, dates in one fixed text pattern and
            // everything else via ToString. Column display formats, appearance, grouping and
            // summaries are not exported, although the DevExpress export carries them.
            ColumnView view = MainView as ColumnView;
            List<GridColumn> cols = new List<GridColumn>();
            if (view != null) foreach (GridColumn c in view.Columns) if (c.Visible) cols.Add(c);
            cols.Sort((a, b) => a.VisibleIndex.CompareTo(b.VisibleIndex));
            System.Text.StringBuilder rows = new System.Text.StringBuilder();
            Func<object, string> cell = v =>
            {
                if (v == null || v == DBNull.Value) return "<c/>";
                if (v is int || v is long || v is short || v is decimal || v is double || v is float || v is byte)
                    return "<c><v>" + Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture) + "</v></c>";
                return "<c t=\"inlineStr\"><is><t xml:space=\"preserve\">" + System.Security.SecurityElement.Escape(v is DateTime ? ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss") : v.ToString()) + "</t></is></c>";
            };
            rows.Append("<row>"); foreach (GridColumn c in cols) rows.Append(cell(c.Caption)); rows.Append("</row>");
            if (view != null) for (int h = 0; h < view.RowCount; h++) { rows.Append("<row>"); foreach (GridColumn c in cols) rows.Append(cell(view.GetRowCellValue(h, c))); rows.Append("</row>"); }
            if (File.Exists(filePath)) File.Delete(filePath);
            using (System.IO.Compression.ZipArchive zip = System.IO.Compression.ZipFile.Open(filePath, System.IO.Compression.ZipArchiveMode.Create))
            {
                Action<string, string> put = (name, text) => { using (StreamWriter w = new StreamWriter(zip.CreateEntry(name).Open(), new System.Text.UTF8Encoding(false))) w.Write(text); };
                put("[Content_Types].xml", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/><Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/></Types>");
                put("_rels/.rels", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>");
                put("xl/workbook.xml", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"><sheets><sheet name=\"Sheet1\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>");
                put("xl/_rels/workbook.xml.rels", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>");
                put("xl/worksheets/sheet1.xml", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><sheetData>" + rows + "</sheetData></worksheet>");
            }
        }
        /// <summary>The DataGridView that shows the rows.</summary>
        public DataGridView DataGridView { get { return Grid; } }
    }

    /// <summary>The DataGridView of a grid control; a binding-context change does not move the focused row.</summary>
    internal class GridDataView : DataGridView
    {
        internal bool Rebinding;
        internal Action AfterRebind;
        protected override void OnBindingContextChanged(EventArgs e)
        {
            Rebinding = true;
            try { base.OnBindingContextChanged(e); } finally { Rebinding = false; }
            if (AfterRebind != null) AfterRebind();
        }
    }

    public class ViewRepositoryCollection : CollectionBase
    {
        private readonly GridControl _owner;
        internal ViewRepositoryCollection(GridControl owner) { _owner = owner; }
        public BaseView this[int index] { get { return (BaseView)List[index]; } }
        public int Add(BaseView view) { return List.Add(view); }
        public void AddRange(BaseView[] views) { foreach (BaseView v in views) if (!List.Contains(v)) List.Add(v); }
        public bool Contains(BaseView view) { return List.Contains(view); }
        public void Remove(BaseView view) { List.Remove(view); }
        public void CopyTo(BaseView[] array) { List.CopyTo(array, 0); }
    }

    /// <summary>A level of the grid's view tree (master-detail levels are not shown).</summary>
    public class GridLevelNode
    {
        public GridLevelNodeCollection Nodes { get; } = new GridLevelNodeCollection();
        public string RelationName { get; set; }
    }
    public class GridLevelNodeCollection : List<GridLevelNode>
    {
        public void AddRange(GridLevelNode[] nodes) { base.AddRange(nodes); }
    }

    /// <summary>A summary shown under a column; its value is computed from the column's cells.</summary>
    public class GridSummaryItem
    {
        public GridSummaryItem() { }
        public GridSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat) { SummaryType = summaryType; FieldName = fieldName; DisplayFormat = displayFormat; }
        public SummaryItemType SummaryType { get; set; }
        public string FieldName { get; set; }
        public string DisplayFormat { get; set; }
        public object Tag { get; set; }
    }
    public class GridColumnSummaryItem : GridSummaryItem
    {
        public GridColumnSummaryItem() { }
        public GridColumnSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat) : base(summaryType, fieldName, displayFormat) { }
        public GridColumnSummaryItem(SummaryItemType summaryType) { SummaryType = summaryType; }
    }
    public class GridGroupSummaryItem : GridSummaryItem
    {
        public GridGroupSummaryItem() { }
        public GridGroupSummaryItem(SummaryItemType summaryType, string fieldName, GridColumn showInColumn, string displayFormat) : base(summaryType, fieldName, displayFormat) { ShowInGroupColumnFooter = showInColumn; }
        public GridGroupSummaryItem(SummaryItemType summaryType, string fieldName, GridColumn showInColumn, string displayFormat, object tag) : this(summaryType, fieldName, showInColumn, displayFormat) { Tag = tag; }
        public GridColumn ShowInGroupColumnFooter { get; set; }
    }
    public class GridGroupSummaryItemCollection : List<GridSummaryItem>
    {
        public void AddRange(GridSummaryItem[] items) { base.AddRange(items); }
        public GridGroupSummaryItem Add(SummaryItemType type, string fieldName, GridColumn showInColumn, string displayFormat)
        { GridGroupSummaryItem i = new GridGroupSummaryItem(type, fieldName, showInColumn, displayFormat); Add(i); return i; }
    }
    public class GridColumnSummaryItemCollection : List<GridSummaryItem>
    {
        public void AddRange(GridSummaryItem[] items) { base.AddRange(items); }
        public GridColumnSummaryItem Add(SummaryItemType type) { GridColumnSummaryItem i = new GridColumnSummaryItem(type); Add(i); return i; }
        public GridColumnSummaryItem Add(SummaryItemType type, string fieldName, string displayFormat) { GridColumnSummaryItem i = new GridColumnSummaryItem(type, fieldName, displayFormat); Add(i); return i; }
    }
}

namespace DevExpress.XtraGrid.Columns
{

    public class OptionsColumn
    {
        internal GridColumn Owner;
        private bool _allowEdit = true, _readOnly;
        public bool AllowEdit { get { return _allowEdit; } set { _allowEdit = value; Owner?.Changed(); } }
        public bool ReadOnly { get { return _readOnly; } set { _readOnly = value; Owner?.Changed(); } }
        public DefaultBoolean AllowSort { get; set; } = DefaultBoolean.Default;
        public bool AllowSize { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public DefaultBoolean AllowGroup { get; set; } = DefaultBoolean.Default;
        public bool AllowFocus { get; set; } = true;
        public bool ShowCaption { get; set; } = true;
        public bool FixedWidth { get; set; }
        public bool ShowInCustomizationForm { get; set; } = true;
        public bool ShowInExpressionEditor { get; set; } = true;
        public bool AllowMoveToCustomizationForm { get; set; } = true;
        public bool AllowIncrementalSearch { get; set; } = true;
        public bool ImmediateUpdateRowPosition { get; set; }
        public bool TabStop { get; set; } = true;
    }

    public class OptionsColumnFilter
    {
        public bool AllowFilter { get; set; } = true;
    }

    /// <summary>A column of a grid view: a field of the data source, or an unbound column.</summary>
    public class GridColumn : Component
    {
        private string _fieldName = "", _caption;
        private bool _visible;
        private int _visibleIndex = -1, _width = 75;
        private RepositoryItem _edit;
        internal GridColumnCollection Collection;
        internal DataGridViewColumn Shown;
        public GridColumn()
        {
            OptionsColumn = new OptionsColumn { Owner = this };
            AppearanceCell.Changed += (s, e) => Changed();
            AppearanceHeader.Changed += (s, e) => Changed();
        }
        public ColumnView View { get { return Collection == null ? null : Collection.View; } }
        public string FieldName { get { return _fieldName; } set { _fieldName = value ?? ""; Changed(); } }
        public string Caption { get { return string.IsNullOrEmpty(_caption) ? _fieldName : _caption; } set { _caption = value; Changed(); } }
        public string ToolTip { get; set; }
        public string Name { get; set; } = "";
        public bool Visible
        {
            get { return _visible; }
            set
            {
                if (_visible == value) return;
                _visible = value;
                if (value && _visibleIndex < 0 && Collection != null) _visibleIndex = Collection.NextVisibleIndex();
                if (!value) _visibleIndex = -1;
                Changed();
            }
        }
        public int VisibleIndex
        {
            get { return _visible ? _visibleIndex : -1; }
            // Setting an index does not renumber the other columns, so two visible columns can
            // share one VisibleIndex here; DevExpress shifts the other visible columns to keep the
            // order consistent.
            set { _visibleIndex = value; _visible = value >= 0; Changed(); }
        }
        public int AbsoluteIndex { get { return Collection == null ? -1 : Collection.IndexOf(this); } }
        public int Width { get { return Shown != null ? Shown.Width : _width; } set { _width = value; Changed(); } }
        public int MinWidth { get; set; } = 20;
        public int MaxWidth { get; set; }
        public object Tag { get; set; }
        public int ImageIndex { get; set; } = -1;
        public int GroupIndex { get; set; } = -1;
        public ColumnSortOrder SortOrder { get { return _sortOrder; } set { _sortOrder = value; if (View != null) View.RefreshData(); } }
        private ColumnSortOrder _sortOrder;
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        public UnboundColumnType UnboundType { get; set; }
        public RepositoryItem ColumnEdit { get { return _edit; } set { _edit = value; Changed(); } }
        public OptionsColumn OptionsColumn { get; private set; }
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public GridColumnSummaryItemCollection Summary { get; } = new GridColumnSummaryItemCollection();
        public GridColumnSummaryItem SummaryItem { get; } = new GridColumnSummaryItem(SummaryItemType.None);
        public Type ColumnType { get; internal set; }
        public bool IsUnbound { get { return UnboundType != UnboundColumnType.Bound; } }
        /// <summary>Marks the column as grouped (rows are still shown flat).</summary>
        public void Group() { if (GroupIndex < 0) GroupIndex = Collection == null ? 0 : Collection.NextGroupIndex(); }
        /// <summary>Fits the column to its caption and its cells' texts (Mono's DataGridView measures neither).</summary>
        public void BestFit()
        {
            if (Shown == null || Shown.DataGridView == null) return;
            Font font = Shown.DataGridView.Font;
            int width = TextRenderer.MeasureText(Caption ?? "", font).Width;
            for (int h = 0; View != null && h < View.RowCount; h++) width = Math.Max(width, TextRenderer.MeasureText(View.GetRowCellDisplayText(h, this) ?? "", font).Width);
            Shown.Width = Math.Max(MinWidth, width + 12);
        }
        public override string ToString() { return Caption; }
        internal void Changed() { if (View != null) View.ColumnsChanged(); }
        protected override void Dispose(bool disposing)
        {
            if (disposing && Collection != null) Collection.Remove(this);
            base.Dispose(disposing);
        }
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder) { Column = column; SortOrder = sortOrder; }
        public GridColumn Column { get; private set; }
        public ColumnSortOrder SortOrder { get; private set; }
    }
    public class GridColumnSortInfoCollection : CollectionBase
    {
        private readonly DevExpress.XtraGrid.Views.Base.ColumnView _view;
        internal GridColumnSortInfoCollection(DevExpress.XtraGrid.Views.Base.ColumnView view) { _view = view; }
        /// <summary>Grouping is not shown, so no sorted column groups.</summary>
        public int GroupCount { get; private set; }
        /// <summary>
        /// The group count is only stored; DevExpress groups by the first groupCount entries, but
        /// no row grouping happens in this stub.
        /// </summary>
        public void ClearAndAddRange(GridColumnSortInfo[] infos, int groupCount) { ClearAndAddRange(infos); GroupCount = groupCount; }
        public GridColumnSortInfo this[int index] { get { return (GridColumnSortInfo)List[index]; } }
        public int Add(GridColumnSortInfo info) { int i = List.Add(info); info.Column.SortOrder = info.SortOrder; return i; }
        public void Add(GridColumn column, ColumnSortOrder sortOrder) { Add(new GridColumnSortInfo(column, sortOrder)); }
        public void ClearAndAddRange(GridColumnSortInfo[] infos) { Clear(); foreach (GridColumnSortInfo i in infos) Add(i); }
        protected override void OnClear() { GroupCount = 0; foreach (GridColumnSortInfo i in List) i.Column.SortOrder = ColumnSortOrder.None; }
    }


    public class GridColumnCollection : CollectionBase, IEnumerable<GridColumn>
    {
        internal ColumnView View;
        internal GridColumnCollection(ColumnView view) { View = view; }
        public GridColumn this[int index] { get { return (GridColumn)List[index]; } }
        /// <summary>A column by FieldName, then by Name.</summary>
        public GridColumn this[string fieldName] { get { return ColumnByFieldName(fieldName) ?? ColumnByName(fieldName); } }
        public GridColumn ColumnByFieldName(string fieldName) { foreach (GridColumn c in List) if (string.Equals(c.FieldName, fieldName, StringComparison.Ordinal)) return c; return null; }
        public GridColumn ColumnByName(string name) { foreach (GridColumn c in List) if (c.Name == name) return c; return null; }
        public GridColumn Add() { GridColumn c = new GridColumn(); Add(c); return c; }
        public int Add(GridColumn column) { return List.Add(column); }
        public GridColumn AddField(string fieldName) { GridColumn c = new GridColumn { FieldName = fieldName }; Add(c); return c; }
        public GridColumn AddVisible(string fieldName) { GridColumn c = AddField(fieldName); c.Visible = true; return c; }
        public GridColumn AddVisible(string fieldName, string caption) { GridColumn c = AddVisible(fieldName); c.Caption = caption; return c; }
        public void AddRange(GridColumn[] columns) { foreach (GridColumn c in columns) Add(c); }
        public void Insert(int index, GridColumn column) { List.Insert(index, column); }
        public void Remove(GridColumn column) { if (List.Contains(column)) List.Remove(column); }
        public bool Contains(GridColumn column) { return List.Contains(column); }
        public int IndexOf(GridColumn column) { return List.IndexOf(column); }
        public int VisibleCount { get { int n = 0; foreach (GridColumn c in List) if (c.Visible) n++; return n; } }
        internal int NextGroupIndex() { int m = -1; foreach (GridColumn c in List) if (c.GroupIndex > m) m = c.GroupIndex; return m + 1; }
        internal int NextVisibleIndex() { int m = -1; foreach (GridColumn c in List) if (c.VisibleIndex > m) m = c.VisibleIndex; return m + 1; }
        protected override void OnInsertComplete(int index, object value) { ((GridColumn)value).Collection = this; if (View != null) View.ColumnsChanged(); }
        protected override void OnRemoveComplete(int index, object value) { ((GridColumn)value).Collection = null; if (View != null) View.ColumnsChanged(); }
        protected override void OnClearComplete() { if (View != null) View.ColumnsChanged(); }
        protected override void OnClear() { foreach (GridColumn c in List) c.Collection = null; }
        public new IEnumerator<GridColumn> GetEnumerator() { foreach (GridColumn c in List) yield return c; }
    }
}
