// Stand-in for DevExpress.XtraGrid.Views (Base, Grid, Grid.ViewInfo): the views that show a GridControl's
// DataSource on its DataGridView. See Grid.cs for the row-handle model.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Base
{
    public class ViewOptionsBehavior
    {
        internal BaseView Owner;
        private bool _editable = true, _readOnly;
        public bool Editable { get { return _editable; } set { _editable = value; Owner?.ColumnsChanged(); } }
        public bool ReadOnly { get { return _readOnly; } set { _readOnly = value; Owner?.ColumnsChanged(); } }
        /// <summary>
        /// AllowAddRows, AllowDeleteRows, ImmediateUpdateRowPosition, AutoSelectAllInEditor and
        /// AllowIncrementalSearch are only stored in this stub, and nothing here reads them. In
        /// DevExpress they control adding and deleting rows, repositioning an edited row, selecting
        /// the editor's text and incremental search. Of this group only AutoPopulateColumns has an
        /// effect here.
        /// </summary>
        public DefaultBoolean AllowAddRows { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean AllowDeleteRows { get; set; } = DefaultBoolean.Default;
        public bool AutoPopulateColumns { get; set; } = true;
        public bool ImmediateUpdateRowPosition { get; set; } = true;
        public bool AutoSelectAllInEditor { get; set; } = true;
        public bool AllowIncrementalSearch { get; set; }
        /// <summary>
        /// Assign ignores its argument and copies nothing. The DevExpress options classes copy
        /// every setting of the given options object in Assign. Each Assign in this file is empty
        /// in the same way.
        /// </summary>
        public void Assign(object options) { }
    }
    public enum ShowButtonModeEnum { Default = 0, ShowAlways, ShowForFocusedRow, ShowForFocusedCell, ShowOnlyInEditor }

    public class ViewOptionsSelection
    {
        internal BaseView Owner;
        private bool _multi;
        public bool MultiSelect { get { return _multi; } set { _multi = value; Owner?.ColumnsChanged(); } }
        /// <summary>
        /// Only MultiSelect reaches the DataGridView. EnableAppearanceFocusedCell,
        /// EnableAppearanceFocusedRow, UseIndicatorForSelection and InvertSelection are stored but
        /// never read here, while DevExpress uses them when painting focus and selection.
        /// </summary>
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool UseIndicatorForSelection { get; set; } = true;
        public bool InvertSelection { get; set; }
        public void Assign(object options) { }
    }

    public class ViewOptionsFind
    {
        internal ColumnView Owner;
        private bool _alwaysVisible;
        public bool AlwaysVisible { get { return _alwaysVisible; } set { _alwaysVisible = value; Owner?.ShowFindPanelIf(value); } }
        /// <summary>
        /// ShowCloseButton is stored only: the find box here has no close button to show or hide,
        /// while DevExpress uses this flag to decide whether the find panel shows one.
        /// </summary>
        public bool ShowCloseButton { get; set; } = true;
        public void Assign(object options) { }
    }

    public class OptionsLayoutColumns
    {
        public bool AddNewColumns { get; set; } = true;
        public bool RemoveOldColumns { get; set; } = true;
        public bool StoreAllOptions { get; set; }
        public bool StoreAppearance { get; set; }
    }
    public class OptionsLayoutGrid
    {
        /// <summary>
        /// The layout options are stored only. SaveLayoutToStream and RestoreLayoutFromStream never
        /// read them. DevExpress uses them to choose what a layout stores and whether columns added
        /// or removed since saving are kept on restore.
        /// </summary>
        public OptionsLayoutColumns Columns { get; } = new OptionsLayoutColumns();
        public bool StoreAllOptions { get; set; }
        public bool StoreAppearance { get; set; }
        public void Assign(object options) { }
    }

    /// <summary>Plain option groups: kept, only affect what the DataGridView can show.</summary>
    public class ViewPrintOptionsBase { public void Assign(object options) { } public bool AutoWidth { get; set; } = true; public bool PrintHeader { get; set; } = true; }
    public class ColumnViewOptionsFilter { public bool AllowFilterEditor { get; set; } = true; public bool AllowFilterIncrementalSearch { get; set; } = true; public bool AllowColumnMRUFilterList { get; set; } = true; public bool AllowMRUFilterList { get; set; } = true; public void Assign(object options) { } }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);
    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle) { PrevFocusedRowHandle = prevFocusedRowHandle; FocusedRowHandle = focusedRowHandle; }
        public int PrevFocusedRowHandle { get; private set; }
        public int FocusedRowHandle { get; private set; }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value) { RowHandle = rowHandle; Column = column; Value = value; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public object Value { get; private set; }
    }

    public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);
    public class CustomColumnDataEventArgs : EventArgs
    {
        public CustomColumnDataEventArgs(GridColumn column, int listSourceRowIndex, object value, bool isGet) { Column = column; ListSourceRowIndex = listSourceRowIndex; Value = value; IsGetData = isGet; }
        public GridColumn Column { get; private set; }
        public int ListSourceRowIndex { get; private set; }
        public object Value { get; set; }
        public bool IsGetData { get; private set; }
        public bool IsSetData { get { return !IsGetData; } }
        public object Row { get; internal set; }
    }

    public delegate void ValidateRowEventHandler(object sender, ValidateRowEventArgs e);
    public class ValidateRowEventArgs : EventArgs
    {
        public ValidateRowEventArgs(int rowHandle, object row) { RowHandle = rowHandle; Row = row; Valid = true; }
        public int RowHandle { get; private set; }
        public object Row { get; private set; }
        public bool Valid { get; set; }
        public string ErrorText { get; set; }
    }

    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);
    public class RowCellCustomDrawEventArgs : EventArgs
    {
        public RowCellCustomDrawEventArgs(DevExpress.Utils.Drawing.GraphicsCache cache, int rowHandle, GridColumn column, object cellValue, string displayText, AppearanceObject appearance, Rectangle bounds)
        { Cache = cache; RowHandle = rowHandle; Column = column; CellValue = cellValue; DisplayText = displayText; Appearance = appearance; Bounds = bounds; }
        public DevExpress.Utils.Drawing.GraphicsCache Cache { get; private set; }
        public Graphics Graphics { get { return Cache == null ? null : Cache.Graphics; } }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public object CellValue { get; private set; }
        public string DisplayText { get; set; }
        public AppearanceObject Appearance { get; private set; }
        public Rectangle Bounds { get; private set; }
        public bool Handled { get; set; }
    }

    /// <summary>Base of the grid views: a component attached to a GridControl.</summary>
    public class BaseView : Component, ISupportInitialize
    {
        private GridControl _grid;
        protected int UpdateLock;
        public BaseView() { OptionsBehavior = new ViewOptionsBehavior { Owner = this }; OptionsSelection = new ViewOptionsSelection { Owner = this }; }
        public GridControl GridControl
        {
            get { return _grid; }
            set { if (_grid == value) return; _grid = value; if (value != null && value.MainView == this) Attach(); }
        }
        public string Name { get; set; } = "";
        public string PaintStyleName { get; set; }
        public string ViewCaption { get; set; }
        public object Tag { get; set; }
        public bool IsLoading { get; private set; }
        public ViewOptionsBehavior OptionsBehavior { get; private set; }
        public ViewOptionsSelection OptionsSelection { get; private set; }
        public OptionsLayoutGrid OptionsLayout { get; } = new OptionsLayoutGrid();
        public ViewPrintOptionsBase OptionsPrint { get; } = new ViewPrintOptionsBase();
        public event EventHandler Click, DoubleClick, GotFocus, LostFocus, DataSourceChanged;
        public event MouseEventHandler MouseDown, MouseUp, MouseMove;
        public event KeyEventHandler KeyDown, KeyUp;
        public event KeyPressEventHandler KeyPress;
        public void BeginInit() { IsLoading = true; }
        public void EndInit() { IsLoading = false; ColumnsChanged(); }
        public virtual void BeginUpdate() { UpdateLock++; }
        public virtual void EndUpdate() { if (UpdateLock > 0) UpdateLock--; if (UpdateLock == 0) RefreshData(); }
        public virtual void RefreshData() { }
        public void Invalidate() { if (Grid != null) Grid.Invalidate(); }
        public bool Focus() { return Grid != null && Grid.Focus(); }
        public virtual void CloseEditor() { if (Grid != null && Grid.IsCurrentCellInEditMode) Grid.EndEdit(); }
        public virtual bool PostEditor() { if (Grid != null && Grid.IsCurrentCellInEditMode) return Grid.CommitEdit(DataGridViewDataErrorContexts.Commit); return true; }
        public virtual void ShowEditor() { if (Grid != null && Grid.CurrentCell != null) Grid.BeginEdit(true); }
        /// <summary>
        /// This closes the editor and always returns true, and ValidateRow is not raised from here.
        /// In DevExpress, UpdateCurrentRow validates and saves the focused row and returns false
        /// when that fails.
        /// </summary>
        public virtual bool UpdateCurrentRow() { CloseEditor(); return true; }
        public virtual void SaveLayoutToStream(Stream stream) { }
        /// <summary>
        /// The options argument is dropped by both overloads taking OptionsLayoutBase. DevExpress
        /// uses it to choose which parts of the layout are written or read.
        /// </summary>
        public void SaveLayoutToStream(Stream stream, OptionsLayoutBase options) { SaveLayoutToStream(stream); }
        public virtual void RestoreLayoutFromStream(Stream stream) { }
        public void RestoreLayoutFromStream(Stream stream, OptionsLayoutBase options) { RestoreLayoutFromStream(stream); }
        internal virtual void ColumnsChanged() { }
        internal virtual void ResetData() { RaiseDataSourceChanged(); }
        internal void RaiseDataSourceChanged() { if (DataSourceChanged != null) DataSourceChanged(this, EventArgs.Empty); }
        internal DataGridView Grid { get { return _grid == null ? null : _grid.Grid; } }
        internal virtual void Attach() { }
        internal virtual void Detach() { }
        protected void RaiseClick(EventArgs e) { if (Click != null) Click(this, e); }
        protected void RaiseDoubleClick(EventArgs e) { if (DoubleClick != null) DoubleClick(this, e); }
        protected void RaiseMouseDown(MouseEventArgs e) { if (MouseDown != null) MouseDown(this, e); }
        protected void RaiseMouseUp(MouseEventArgs e) { if (MouseUp != null) MouseUp(this, e); }
        protected void RaiseMouseMove(MouseEventArgs e) { if (MouseMove != null) MouseMove(this, e); }
        protected void RaiseKeyDown(KeyEventArgs e) { if (KeyDown != null) KeyDown(this, e); }
        protected void RaiseKeyUp(KeyEventArgs e) { if (KeyUp != null) KeyUp(this, e); }
        protected void RaiseKeyPress(KeyPressEventArgs e) { if (KeyPress != null) KeyPress(this, e); }
        protected void RaiseGotFocus(EventArgs e) { if (GotFocus != null) GotFocus(this, e); }
        protected void RaiseLostFocus(EventArgs e) { if (LostFocus != null) LostFocus(this, e); }
    }

    /// <summary>
    /// A view with columns over the rows of the data source. Keeps the row order (sort, find filter), answers
    /// cell values and shows them on the DataGridView in virtual mode.
    /// </summary>
    public class ColumnView : BaseView
    {
        private IList _list;
        private IBindingList _bound;
        private PropertyDescriptorCollection _props;
        private List<int> _order = new List<int>();
        private int _focused = GridControl.InvalidRowHandle;
        private bool _building, _refreshing, _selectedWhileBuilding;
        private string _findText = "";
        internal readonly Dictionary<long, RepositoryItem> CellEdits = new Dictionary<long, RepositoryItem>();

        public ColumnView()
        {
            Columns = new GridColumnCollection(this);
            OptionsFind = new ViewOptionsFind { Owner = this };
            SortInfo = new GridColumnSortInfoCollection(this);
        }
        public GridColumnCollection Columns { get; private set; }
        public ViewOptionsFind OptionsFind { get; private set; }
        public ColumnViewOptionsFilter OptionsFilter { get; } = new ColumnViewOptionsFilter();
        public GridColumnSortInfoCollection SortInfo { get; private set; }
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event CellValueChangedEventHandler CellValueChanged, CellValueChanging;
        public event SelectionChangedEventHandler SelectionChanged;
        public event CustomColumnDataEventHandler CustomUnboundColumnData;
        public event ValidateRowEventHandler ValidateRow;
        public event EventHandler ShownEditor, RowCountChanged, EndSorting;
        public event RowCellCustomDrawEventHandler CustomDrawCell;

        // ---- data ----
        internal override void ResetData()
        {
            if (_bound != null) _bound.ListChanged -= OnListChanged;
            _list = GridControl == null ? null : ListHelper.GetList(GridControl.DataSource, GridControl.DataMember);
            _bound = _list as IBindingList;
            if (_bound != null) _bound.ListChanged += OnListChanged;
            _props = _list == null ? PropertyDescriptorCollection.Empty : ListHelper.GetProperties(_list);
            foreach (GridColumn c in Columns) c.ColumnType = ColumnTypeOf(c);
            _focused = GridControl.InvalidRowHandle;
            if (_list != null && Columns.Count == 0 && OptionsBehavior.AutoPopulateColumns) PopulateColumns();
            else ColumnsChanged();
            RaiseDataSourceChanged();
        }
        private Type ColumnTypeOf(GridColumn c)
        {
            PropertyDescriptor p = _props == null ? null : _props.Find(c.FieldName, true);
            return p == null ? typeof(object) : p.PropertyType;
        }
        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.PropertyDescriptorChanged || e.ListChangedType == ListChangedType.PropertyDescriptorAdded || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted || e.ListChangedType == ListChangedType.Reset)
            {
                // A BindingSource given a new DataSource resets: its item properties may have changed.
                _props = ListHelper.GetProperties(_list);
                foreach (GridColumn c in Columns) c.ColumnType = ColumnTypeOf(c);
                if (Columns.Count == 0 && OptionsBehavior.AutoPopulateColumns && _props.Count > 0) { PopulateColumns(); return; }
            }
            if (e.ListChangedType == ListChangedType.ItemChanged) { Invalidate(); return; }
            if (UpdateLock == 0) RefreshData();
        }
        public virtual void PopulateColumns()
        {
            _populating = true;
            try
            {
                Columns.Clear();
                if (_list == null) return;
                int i = 0;
                foreach (PropertyDescriptor p in _props)
                {
                    if (!p.IsBrowsable) continue;
                    GridColumn c = new GridColumn { FieldName = p.Name, Caption = p.DisplayName, Name = "col" + p.Name };
                    c.ColumnType = p.PropertyType;
                    Columns.Add(c);
                    c.VisibleIndex = i++;
                }
            }
            finally { _populating = false; }
            ColumnsChanged();
        }
        private bool _populating;
        /// <summary>
        /// dataSource is ignored: columns come from the list already bound through the
        /// GridControl's DataSource and DataMember. The DevExpress overload builds the columns from
        /// the data source it is given.
        /// </summary>
        public void PopulateColumns(object dataSource) { PopulateColumns(); }

        /// <summary>Rebuilds the row order (find filter, then sort) and refreshes the DataGridView.</summary>
        public override void RefreshData()
        {
            if (_refreshing) return;
            _refreshing = true;
            try
            {
                int prevCount = _order.Count;
                object focusedRow = GetRow(_focused);
                _order = new List<int>();
                if (_list != null)
                {
                    for (int i = 0; i < _list.Count; i++) if (PassesFind(i)) _order.Add(i);
                    GridColumn sortColumn = null;
                    // Only the first column in collection order with a sort order set is used, so
                    // rows are sorted by one column with ties kept in list order. DevExpress sorts
                    // by every sorted column in turn.
                    foreach (GridColumn c in Columns) if (c.SortOrder != ColumnSortOrder.None) { sortColumn = c; break; }
                    if (sortColumn != null)
                    {
                        int sign = sortColumn.SortOrder == ColumnSortOrder.Descending ? -1 : 1;
                        List<KeyValuePair<int, object>> keyed = new List<KeyValuePair<int, object>>();
                        foreach (int i in _order) keyed.Add(new KeyValuePair<int, object>(i, GetListValue(i, sortColumn)));
                        keyed.Sort((a, b) => sign * CompareValues(a.Value, b.Value) != 0 ? sign * CompareValues(a.Value, b.Value) : a.Key.CompareTo(b.Key));
                        _order = keyed.ConvertAll(k => k.Key);
                    }
                }
                CellEdits.Clear();
                if (Grid != null && GridControl.MainView == this && UpdateLock == 0)
                {
                    _building = true;
                    try
                    {
                        if (Grid.IsCurrentCellInEditMode) Grid.CancelEdit();
                        Grid.Rows.Clear();
                        if (Grid.Columns.Count > 0) Grid.RowCount = _order.Count;
                    }
                    finally { _building = false; }
                    int h = focusedRow == null ? -1 : IndexOfRow(focusedRow);
                    if (h < 0 && _order.Count > 0) h = 0;
                    int prevFocused = _focused;
                    SetFocus(h, true);
                    // The focused row left out (a find filter) and another row in its place: focus moved to another row.
                    if (prevFocused == h && focusedRow != null && !ReferenceEquals(GetRow(h), focusedRow) && FocusedRowChanged != null) FocusedRowChanged(this, new FocusedRowChangedEventArgs(prevFocused, h));
                    Grid.Invalidate();
                    // The rows were rebuilt and the first or kept row focused and selected: the selection is new.
                    if (SelectionChanged != null) SelectionChanged(this, new SelectionChangedEventArgs());
                }
                if (prevCount != _order.Count && RowCountChanged != null) RowCountChanged(this, EventArgs.Empty);
            }
            finally { _refreshing = false; }
        }
        private int IndexOfRow(object row)
        {
            System.Data.DataRowView drv = row as System.Data.DataRowView;
            for (int h = 0; h < _order.Count; h++)
            {
                object r = _list[_order[h]];
                if (ReferenceEquals(r, row) || drv != null && r is System.Data.DataRowView && ReferenceEquals(((System.Data.DataRowView)r).Row, drv.Row)) return h;
            }
            return -1;
        }
        private static int CompareValues(object a, object b)
        {
            if (a == null || a == DBNull.Value) return b == null || b == DBNull.Value ? 0 : -1;
            if (b == null || b == DBNull.Value) return 1;
            if (a.GetType() == b.GetType() && a is IComparable) return ((IComparable)a).CompareTo(b);
            return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCultureIgnoreCase);
        }
        private bool PassesFind(int listIndex)
        {
            if (string.IsNullOrEmpty(_findText)) return true;
            foreach (GridColumn c in Columns)
            {
                if (!c.Visible) continue;
                object v = GetListValue(listIndex, c);
                if (v != null && c.DisplayFormat.GetDisplayText(v).IndexOf(_findText, StringComparison.CurrentCultureIgnoreCase) >= 0) return true;
            }
            return false;
        }

        /// <summary>Text of the find panel: shown rows are those with a visible cell containing it.</summary>
        public string FindFilterText
        {
            get { return _findText; }
            set { _findText = value ?? ""; if (GridControl != null && GridControl.FindBox.Text != _findText) GridControl.FindBox.Text = _findText; RefreshData(); }
        }
        public void ShowFindPanel() { if (GridControl != null) GridControl.FindBox.Visible = true; }
        /// <summary>Shows the find panel and puts the focus into its text box.</summary>
        public void FocusFindEdit() { ShowFindPanel(); if (GridControl != null) GridControl.FindBox.Focus(); }
        internal void ShowFindPanelIf(bool show) { if (show) ShowFindPanel(); }

        internal object GetListValue(int listIndex, GridColumn column)
        {
            if (_list == null || listIndex < 0 || listIndex >= _list.Count || column == null) return null;
            if (column.IsUnbound || _props.Find(column.FieldName, true) == null && !(_list[listIndex] is System.Data.DataRowView))
            {
                if (!column.IsUnbound) return null;
                CustomColumnDataEventArgs e = new CustomColumnDataEventArgs(column, listIndex, null, true) { Row = _list[listIndex] };
                if (CustomUnboundColumnData != null) CustomUnboundColumnData(this, e);
                return e.Value;
            }
            return ListHelper.GetValue(_list[listIndex], column.FieldName, _props);
        }

        /// <summary>Saves each column's name, field, position, width and sort order as XML.</summary>
        public override void SaveLayoutToStream(Stream stream)
        {
            // The XML is a Layout element with one Column element per column carrying five
            // attributes. A layout written by DevExpress uses its own serializer format with no
            // such Column elements, so restoring one here finds no column and changes nothing.
            System.Xml.Linq.XElement root = new System.Xml.Linq.XElement("Layout");
            foreach (GridColumn c in Columns)
                root.Add(new System.Xml.Linq.XElement("Column", new System.Xml.Linq.XAttribute("Name", c.Name ?? ""), new System.Xml.Linq.XAttribute("FieldName", c.FieldName),
                    new System.Xml.Linq.XAttribute("VisibleIndex", c.VisibleIndex), new System.Xml.Linq.XAttribute("Width", c.Width), new System.Xml.Linq.XAttribute("SortOrder", c.SortOrder)));
            root.Save(stream);
        }
        /// <summary>Applies a layout saved by SaveLayoutToStream to the columns it names.</summary>
        public override void RestoreLayoutFromStream(Stream stream)
        {
            System.Xml.Linq.XElement root;
            try { root = System.Xml.Linq.XElement.Load(stream); } catch (System.Xml.XmlException) { return; }
            BeginUpdate();
            try
            {
                foreach (System.Xml.Linq.XElement e in root.Elements("Column"))
                {
                    string name = (string)e.Attribute("Name"), field = (string)e.Attribute("FieldName");
                    GridColumn c = (!string.IsNullOrEmpty(name) ? Columns.ColumnByName(name) : null) ?? Columns.ColumnByFieldName(field);
                    if (c == null) continue;
                    c.VisibleIndex = (int?)e.Attribute("VisibleIndex") ?? c.VisibleIndex;
                    c.Width = (int?)e.Attribute("Width") ?? c.Width;
                    ColumnSortOrder so; if (Enum.TryParse((string)e.Attribute("SortOrder"), out so)) c.SortOrder = so;
                }
            }
            finally { EndUpdate(); }
            ColumnsChanged();
        }

        // ---- rows ----
        public int RowCount { get { return _order.Count; } }
        public bool IsValidRowHandle(int rowHandle) { return rowHandle >= 0 && rowHandle < _order.Count; }
        /// <summary>
        /// No grouping exists in this stub, so no row is a group row, no row has children and no
        /// child handle is valid. In DevExpress, grouped views have negative group row handles with
        /// child rows under them.
        /// </summary>
        public bool IsGroupRow(int rowHandle) { return false; }
        public int GetChildRowCount(int rowHandle) { return 0; }
        public int GetChildRowHandle(int rowHandle, int childIndex) { return GridControl.InvalidRowHandle; }
        public int GetDataSourceRowIndex(int rowHandle) { return IsValidRowHandle(rowHandle) ? _order[rowHandle] : -1; }
        public int GetRowHandle(int dataSourceIndex) { int h = _order.IndexOf(dataSourceIndex); return h < 0 ? GridControl.InvalidRowHandle : h; }
        // a list changed without notice (a List<T> the caller removed from) is shorter than the row order until the next refresh
        public object GetRow(int rowHandle) { return IsValidRowHandle(rowHandle) && _order[rowHandle] < _list.Count ? _list[_order[rowHandle]] : null; }
        public System.Data.DataRow GetDataRow(int rowHandle) { System.Data.DataRowView v = GetRow(rowHandle) as System.Data.DataRowView; return v == null ? GetRow(rowHandle) as System.Data.DataRow : v.Row; }
        public object GetFocusedRow() { return GetRow(FocusedRowHandle); }
        public System.Data.DataRow GetFocusedDataRow() { return GetDataRow(FocusedRowHandle); }
        public int GetFocusedDataSourceRowIndex() { return GetDataSourceRowIndex(FocusedRowHandle); }
        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            if (IsValidRowHandle(rowHandle)) return GetListValue(_order[rowHandle], column);
            return null;
        }
        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            GridColumn c = Columns.ColumnByFieldName(fieldName);
            if (c != null) return GetRowCellValue(rowHandle, c);
            return IsValidRowHandle(rowHandle) ? ListHelper.GetValue(_list[_order[rowHandle]], fieldName, _props) : null;
        }
        public string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            object v = GetRowCellValue(rowHandle, column);
            RepositoryItem item = EditFor(rowHandle, column);
            return item != null ? item.GetDisplayText(v) : column.DisplayFormat.GetDisplayText(v);
        }
        public string GetRowCellDisplayText(int rowHandle, string fieldName) { GridColumn c = Columns.ColumnByFieldName(fieldName); return c == null ? Convert.ToString(GetRowCellValue(rowHandle, fieldName)) : GetRowCellDisplayText(rowHandle, c); }
        public object GetFocusedRowCellValue(GridColumn column) { return GetRowCellValue(FocusedRowHandle, column); }
        public object GetFocusedRowCellValue(string fieldName) { return GetRowCellValue(FocusedRowHandle, fieldName); }
        public string GetFocusedRowCellDisplayText(GridColumn column) { return GetRowCellDisplayText(FocusedRowHandle, column); }
        public string GetFocusedRowCellDisplayText(string fieldName) { return GetRowCellDisplayText(FocusedRowHandle, fieldName); }

        /// <summary>Writes a cell (bound field or through CustomUnboundColumnData) and raises CellValueChanged.</summary>
        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            if (!IsValidRowHandle(rowHandle) || column == null) return;
            int listIndex = _order[rowHandle];
            if (column.IsUnbound)
            {
                CustomColumnDataEventArgs e = new CustomColumnDataEventArgs(column, listIndex, value, false) { Row = _list[listIndex] };
                if (CustomUnboundColumnData != null) CustomUnboundColumnData(this, e);
            }
            else ListHelper.SetValue(_list[listIndex], column.FieldName, value, _props);
            if (CellValueChanged != null) CellValueChanged(this, new CellValueChangedEventArgs(rowHandle, column, value));
            if (Grid != null && GridControl.MainView == this && column.Shown != null && rowHandle < Grid.RowCount) Grid.InvalidateCell(column.Shown.Index, rowHandle);
        }
        public void SetRowCellValue(int rowHandle, string fieldName, object value)
        {
            GridColumn c = Columns.ColumnByFieldName(fieldName);
            if (c != null) SetRowCellValue(rowHandle, c, value);
            else if (IsValidRowHandle(rowHandle)) { ListHelper.SetValue(_list[_order[rowHandle]], fieldName, value, _props); Invalidate(); }
        }
        public void SetFocusedRowCellValue(GridColumn column, object value) { SetRowCellValue(FocusedRowHandle, column, value); }
        public void SetFocusedRowCellValue(string fieldName, object value) { SetRowCellValue(FocusedRowHandle, fieldName, value); }

        public void DeleteRow(int rowHandle)
        {
            if (!IsValidRowHandle(rowHandle) || _list == null) return;
            object row = _list[_order[rowHandle]];
            System.Data.DataRowView drv = row as System.Data.DataRowView;
            if (drv != null) drv.Delete(); else _list.Remove(row);
            if (_bound == null) RefreshData();
        }
        public void DeleteSelectedRows()
        {
            List<object> rows = new List<object>();
            foreach (int h in GetSelectedRows()) rows.Add(GetRow(h));
            foreach (object r in rows) { System.Data.DataRowView drv = r as System.Data.DataRowView; if (drv != null) drv.Delete(); else _list.Remove(r); }
            if (_bound == null) RefreshData();
        }
        public void AddNewRow()
        {
            if (_bound != null && _bound.AllowNew) { _bound.AddNew(); RefreshData(); FocusedRowHandle = RowCount - 1; }
        }

        // ---- focus and selection ----
        public int FocusedRowHandle
        {
            get { return _focused; }
            set { SetFocus(value, false); }
        }
        private void SetFocus(int handle, bool silentIfSame)
        {
            if (!IsValidRowHandle(handle)) handle = _order.Count > 0 && handle >= _order.Count ? _order.Count - 1 : (_order.Count == 0 ? GridControl.InvalidRowHandle : handle);
            int prev = _focused;
            _focused = handle;
            _selectedWhileBuilding = false;
            if (Grid != null && GridControl.MainView == this && IsValidRowHandle(handle) && Grid.Columns.Count > 0 && !_building)
            {
                _building = true;
                try
                {
                    int col = Grid.CurrentCell != null ? Grid.CurrentCell.ColumnIndex : FirstVisibleGridColumn();
                    if (col >= 0 && (Grid.CurrentCell == null || Grid.CurrentCell.RowIndex != handle))
                    {
                        Grid.CurrentCell = Grid[col, handle];
                    }
                    if (!OptionsSelection.MultiSelect) { Grid.ClearSelection(); Grid.Rows[handle].Selected = true; }
                }
                catch (InvalidOperationException) { }
                finally { _building = false; }
            }
            if (prev != handle && FocusedRowChanged != null) FocusedRowChanged(this, new FocusedRowChangedEventArgs(prev, handle));
            // Focusing a row selects it: raised as for any other selection (once a refresh is done, by RefreshData).
            if (_selectedWhileBuilding && !_refreshing && SelectionChanged != null) { _selectedWhileBuilding = false; SelectionChanged(this, new SelectionChangedEventArgs()); }
        }
        private void SetFocusSilently(int handle)
        {
            FocusedRowChangedEventHandler h = FocusedRowChanged;
            FocusedRowChanged = null;
            try { SetFocus(handle, true); } finally { FocusedRowChanged = h; }
        }
        private int FirstVisibleGridColumn() { foreach (DataGridViewColumn c in Grid.Columns) if (c.Visible) return c.Index; return -1; }
        public GridColumn FocusedColumn
        {
            get
            {
                if (Grid != null && Grid.CurrentCell != null && GridControl.MainView == this) return Grid.Columns[Grid.CurrentCell.ColumnIndex].Tag as GridColumn;
                foreach (GridColumn c in Columns) if (c.VisibleIndex == 0) return c;
                return null;
            }
            set
            {
                if (value == null || value.Shown == null || Grid == null || !IsValidRowHandle(_focused)) return;
                try { Grid.CurrentCell = Grid[value.Shown.Index, _focused]; } catch (InvalidOperationException) { }
            }
        }
        public int[] GetSelectedRows()
        {
            if (Grid == null || GridControl.MainView != this) return IsValidRowHandle(_focused) ? new[] { _focused } : new int[0];
            List<int> rows = new List<int>();
            foreach (DataGridViewRow r in Grid.SelectedRows) rows.Add(r.Index);
            if (rows.Count == 0) foreach (DataGridViewCell c in Grid.SelectedCells) if (!rows.Contains(c.RowIndex)) rows.Add(c.RowIndex);
            rows.Sort();
            return rows.ToArray();
        }
        public int SelectedRowsCount { get { return GetSelectedRows().Length; } }
        public bool IsRowSelected(int rowHandle) { return Array.IndexOf(GetSelectedRows(), rowHandle) >= 0; }
        public void SelectRow(int rowHandle) { if (Grid != null && IsValidRowHandle(rowHandle) && rowHandle < Grid.RowCount) { if (!OptionsSelection.MultiSelect) Grid.ClearSelection(); Grid.Rows[rowHandle].Selected = true; } }
        public void ClearSelection() { if (Grid != null) Grid.ClearSelection(); }
        public void SelectAll() { if (Grid != null && OptionsSelection.MultiSelect) Grid.SelectAll(); }
        public void MoveFirst() { FocusedRowHandle = 0; }
        public void MoveLast() { FocusedRowHandle = RowCount - 1; }
        public void MoveNext() { if (_focused + 1 < RowCount) FocusedRowHandle = _focused + 1; }
        public BaseEdit ActiveEditor { get { return _proxy; } }

        // ---- showing on the DataGridView ----
        private BaseEdit _proxy;
        private bool _attached;
        internal override void Attach()
        {
            if (_attached || Grid == null || GridControl.MainView != this) return;
            _attached = true;
            DataGridView g = Grid;
            ((GridDataView)g).AfterRebind = () => { if (IsValidRowHandle(_focused)) { int f = _focused; _focused = GridControl.InvalidRowHandle; _building = false; SetFocusSilently(f); } };
            g.CellValueNeeded += OnCellValueNeeded;
            g.CellValuePushed += OnCellValuePushed;
            g.CurrentCellChanged += OnCurrentCellChanged;
            g.SelectionChanged += OnSelectionChanged;
            g.CurrentCellDirtyStateChanged += OnDirty;
            g.CellFormatting += OnCellFormatting;
            g.CellPainting += OnCellPainting;
            g.DataError += (s, e) => { e.ThrowException = false; };
            g.EditingControlShowing += OnEditingControlShowing;
            g.CellBeginEdit += OnCellBeginEdit;
            g.RowValidating += OnRowValidating;
            g.ColumnHeaderMouseClick += OnHeaderClick;
            g.CellMouseClick += OnCellMouseClick;
            g.CellValidating += (s, e) =>
            {
                // The cell editor's Validating handlers (on the repository item) can refuse the value.
                if (_editingItem == null || !g.IsCurrentCellInEditMode || _proxy == null) return;
                CancelEventArgs ce = new CancelEventArgs();
                _proxy.EditValue = e.FormattedValue;
                _editingItem.RaiseValidating(_proxy, ce);
                if (ce.Cancel) e.Cancel = true;
            };
            g.CellMouseDown += (s, e) =>
            {
                if (e.Button != MouseButtons.Left || e.RowIndex < 0 || e.ColumnIndex < 0 || g.Columns[e.ColumnIndex].ReadOnly) return;
                if (g.CurrentCell == null || g.CurrentCell.RowIndex != e.RowIndex || g.CurrentCell.ColumnIndex != e.ColumnIndex)
                    try { g.CurrentCell = g[e.ColumnIndex, e.RowIndex]; } catch (InvalidOperationException) { return; }
                if (!g.IsCurrentCellInEditMode && !g[e.ColumnIndex, e.RowIndex].ReadOnly) g.BeginEdit(!(g.CurrentCell is DataGridViewCheckBoxCell));
                ComboBox cb = g.EditingControl as ComboBox;
                if (cb != null) cb.DroppedDown = true;
            };
            g.MouseDown += (s, e) => RaiseMouseDown(ToControl(e));
            g.MouseUp += (s, e) => RaiseMouseUp(ToControl(e));
            g.MouseMove += (s, e) => RaiseMouseMove(ToControl(e));
            g.Click += (s, e) => RaiseClick(e);
            g.DoubleClick += (s, e) => RaiseDoubleClick(e);
            g.KeyDown += (s, e) => RaiseKeyDown(e);
            g.KeyUp += (s, e) => RaiseKeyUp(e);
            g.KeyPress += (s, e) => RaiseKeyPress(e);
            g.GotFocus += (s, e) => RaiseGotFocus(e);
            g.LostFocus += (s, e) => RaiseLostFocus(e);
            GridControl.FindBox.TextChanged += (s, e) => { if (_findText != GridControl.FindBox.Text) FindFilterText = GridControl.FindBox.Text; };
            if (OptionsFind.AlwaysVisible) ShowFindPanel();
            ResetData();
        }
        private MouseEventArgs ToControl(MouseEventArgs e)
        {
            Point p = GridControl.PointToClient(Grid.PointToScreen(e.Location));
            return new MouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta);
        }

        /// <summary>Rebuilds the DataGridView columns from the visible GridColumns.</summary>
        internal override void ColumnsChanged()
        {
            if (Grid == null || GridControl.MainView != this || IsLoading || _building || _populating) return;
            _building = true;
            try
            {
                DataGridView g = Grid;
                if (g.IsCurrentCellInEditMode) g.CancelEdit();
                g.Columns.Clear();
                List<GridColumn> shown = new List<GridColumn>();
                foreach (GridColumn c in Columns) { c.Shown = null; if (c.Visible) shown.Add(c); }
                shown.Sort((a, b) => a.VisibleIndex != b.VisibleIndex ? a.VisibleIndex.CompareTo(b.VisibleIndex) : a.AbsoluteIndex.CompareTo(b.AbsoluteIndex));
                bool editable = OptionsBehavior.Editable && !OptionsBehavior.ReadOnly;
                foreach (GridColumn c in shown)
                {
                    DataGridViewColumn dc = MakeGridColumn(c.ColumnEdit, c.ColumnType);
                    dc.HeaderText = c.OptionsColumn.ShowCaption ? c.Caption : "";
                    dc.Name = string.IsNullOrEmpty(c.Name) ? c.FieldName : c.Name;
                    dc.Tag = c;
                    dc.Width = Math.Max(5, c.Width);
                    dc.MinimumWidth = Math.Max(2, c.MinWidth);
                    dc.ReadOnly = !editable || !c.OptionsColumn.AllowEdit || c.OptionsColumn.ReadOnly || (c.ColumnEdit != null && c.ColumnEdit.ReadOnly);
                    dc.SortMode = c.OptionsColumn.AllowSort == DefaultBoolean.False ? DataGridViewColumnSortMode.NotSortable : DataGridViewColumnSortMode.Programmatic;
                    dc.Resizable = c.OptionsColumn.AllowSize ? DataGridViewTriState.True : DataGridViewTriState.False;
                    if (!string.IsNullOrEmpty(c.DisplayFormat.FormatString) && !c.DisplayFormat.FormatString.Contains("{")) dc.DefaultCellStyle.Format = c.DisplayFormat.FormatString;
                    if (!c.AppearanceCell.BackColor.IsEmpty) dc.DefaultCellStyle.BackColor = c.AppearanceCell.BackColor;
                    if (!c.AppearanceCell.ForeColor.IsEmpty) dc.DefaultCellStyle.ForeColor = c.AppearanceCell.ForeColor;
                    if (c.AppearanceCell.Font != null) dc.DefaultCellStyle.Font = c.AppearanceCell.Font;
                    HorzAlignment h = c.AppearanceCell.TextOptions.HAlignment;
                    if (h != HorzAlignment.Default) dc.DefaultCellStyle.Alignment = h == HorzAlignment.Far ? DataGridViewContentAlignment.MiddleRight : h == HorzAlignment.Center ? DataGridViewContentAlignment.MiddleCenter : DataGridViewContentAlignment.MiddleLeft;
                    c.Shown = dc;
                    g.Columns.Add(dc);
                }
                g.MultiSelect = OptionsSelection.MultiSelect;
                g.ReadOnly = false;
                ApplyViewOptions();
            }
            finally { _building = false; }
            RefreshData();
        }
        internal virtual void ApplyViewOptions() { }

        internal static DataGridViewColumn MakeGridColumn(RepositoryItem item, Type type)
        {
            if (item is RepositoryItemCheckEdit || item == null && (type == typeof(bool) || type == typeof(bool?)))
                return new DataGridViewCheckBoxColumn { ThreeState = false };
            if (item is RepositoryItemLookUpEditBase || item is RepositoryItemComboBox)
                return new DataGridViewComboBoxColumn { DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing, FlatStyle = FlatStyle.Flat };
            if (item is RepositoryItemHyperLinkEdit) return new DataGridViewLinkColumn();
            return new DataGridViewTextBoxColumn();
        }

        /// <summary>The repository item that edits a cell: CustomRowCellEdit's answer or the column's ColumnEdit.</summary>
        internal RepositoryItem EditFor(int rowHandle, GridColumn column)
        {
            RepositoryItem item;
            long key = ((long)rowHandle << 20) ^ column.AbsoluteIndex;
            if (CellEdits.TryGetValue(key, out item)) return item;
            item = CustomCellEdit(rowHandle, column, column.ColumnEdit, false);
            CellEdits[key] = item;
            return item;
        }
        internal virtual RepositoryItem CustomCellEdit(int rowHandle, GridColumn column, RepositoryItem item, bool forEditing) { return item; }

        /// <summary>Makes the DataGridView cell match the editor kind and lists the editor's items.</summary>
        private DataGridViewCell PrepareCell(int rowIndex, int columnIndex)
        {
            DataGridViewCell cell = Grid[columnIndex, rowIndex];
            GridColumn c = (GridColumn)Grid.Columns[columnIndex].Tag;
            RepositoryItem item = EditFor(rowIndex, c);
            Type want = item is RepositoryItemCheckEdit || item == null && (c.ColumnType == typeof(bool) || c.ColumnType == typeof(bool?)) ? typeof(DataGridViewCheckBoxCell)
                      : item is RepositoryItemLookUpEditBase || item is RepositoryItemComboBox ? typeof(DataGridViewComboBoxCell)
                      : item is RepositoryItemHyperLinkEdit ? typeof(DataGridViewLinkCell) : typeof(DataGridViewTextBoxCell);
            if (cell.GetType() != want)
            {
                // Mono's cell indexer inserts rather than replaces, so the old cell is removed; and
                // Mono's painting goes on with the cell whose value it asked for, so a shown grid
                // swaps the cell after the paint and paints it again.
                Func<DataGridViewCell> swap = () =>
                {
                    DataGridViewCell n = (DataGridViewCell)Activator.CreateInstance(want);
                    Grid.Rows[rowIndex].Cells.RemoveAt(columnIndex);
                    Grid.Rows[rowIndex].Cells.Insert(columnIndex, n);
                    if (n is DataGridViewComboBoxCell) ((DataGridViewComboBoxCell)n).DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                    return n;
                };
                if (Grid.IsHandleCreated)
                {
                    Grid.BeginInvoke((MethodInvoker)(() =>
                    {
                        if (rowIndex < Grid.Rows.Count && columnIndex < Grid.Columns.Count && Grid[columnIndex, rowIndex].GetType() != want) { swap(); Grid.InvalidateCell(columnIndex, rowIndex); }
                    }));
                    return cell;
                }
                cell = swap();
            }
            DataGridViewComboBoxCell combo = cell as DataGridViewComboBoxCell;
            if (combo != null && !ReferenceEquals(combo.Tag, item))
            {
                combo.Tag = item;
                RepositoryItemLookUpEditBase lookup = item as RepositoryItemLookUpEditBase;
                RepositoryItemComboBox cb = item as RepositoryItemComboBox;
                if (lookup != null)
                {
                    IList l = ListHelper.GetList(lookup.DataSource);
                    combo.DataSource = null;
                    combo.Items.Clear();
                    PropertyDescriptorCollection props = l == null ? null : ListHelper.GetProperties(l);
                    string disp = string.IsNullOrEmpty(lookup.DisplayMember) ? lookup.ValueMember : lookup.DisplayMember;
                    if (l != null) foreach (object r in l) combo.Items.Add(new CellItem(string.IsNullOrEmpty(lookup.ValueMember) ? r : ListHelper.GetValue(r, lookup.ValueMember, props), Convert.ToString(string.IsNullOrEmpty(disp) ? r : ListHelper.GetValue(r, disp, props))));
                }
                else if (cb is RepositoryItemImageComboBox)
                {
                    combo.Items.Clear();
                    foreach (ImageComboBoxItem i in ((RepositoryItemImageComboBox)cb).Items) combo.Items.Add(new CellItem(i.Value, i.Description));
                }
                else if (cb != null)
                {
                    combo.Items.Clear();
                    foreach (object o in cb.Items) combo.Items.Add(new CellItem(o, Convert.ToString(o)));
                }
                combo.DisplayMember = "Text"; combo.ValueMember = "Value";
            }
            cell.ReadOnly = Grid.Columns[columnIndex].ReadOnly || (item != null && item.ReadOnly);
            return cell;
        }

        /// <summary>An entry of a combo cell: a value and its text.</summary>
        internal class CellItem
        {
            public CellItem(object value, string text) { Value = value; Text = text; }
            public object Value { get; set; }
            public string Text { get; set; }
            public override string ToString() { return Text; }
        }

        private void OnCellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (_building || !IsValidRowHandle(e.RowIndex)) return;
            GridColumn c = Grid.Columns[e.ColumnIndex].Tag as GridColumn;
            if (c == null) return;
            // A handler asked from here (CustomRowCellEdit, unbound data) may end an update while
            // the grid paints; the rows are not rebuilt under the paint.
            UpdateLock++;
            try
            {
                DataGridViewCell cell = PrepareCell(e.RowIndex, e.ColumnIndex);
                object v = GetRowCellValue(e.RowIndex, c);
                if (cell is DataGridViewCheckBoxCell)
                {
                    RepositoryItemCheckEdit ce = EditFor(e.RowIndex, c) as RepositoryItemCheckEdit;
                    e.Value = ce != null ? ce.GetCheckState(v) == CheckState.Checked : v is bool && (bool)v;
                    return;
                }
                if (cell is DataGridViewComboBoxCell)
                {
                    DataGridViewComboBoxCell combo = (DataGridViewComboBoxCell)cell;
                    if (v == null || v == DBNull.Value) { e.Value = null; return; }
                    bool found = false;
                    foreach (CellItem i in combo.Items) if (Equals(i.Value, v)) { found = true; v = i.Value; break; }
                    if (!found) combo.Items.Add(new CellItem(v, Convert.ToString(v)));
                    e.Value = v;
                    return;
                }
                RepositoryItem item = EditFor(e.RowIndex, c);
                if ((v == null || v == DBNull.Value) && item != null && !string.IsNullOrEmpty(item.NullText) && !(item is RepositoryItemLookUpEditBase)) { e.Value = item.NullText; return; }
                if (item != null && !(item is RepositoryItemTextEdit && item.GetType() != typeof(RepositoryItemImageComboBox) && !(item is RepositoryItemComboBox))) { e.Value = item.GetDisplayText(v); return; }
                if (!string.IsNullOrEmpty(c.DisplayFormat.FormatString) && c.DisplayFormat.FormatString.Contains("{")) { try { e.Value = string.Format(c.DisplayFormat.FormatString, v); } catch (FormatException) { e.Value = v; } return; }
                e.Value = v;
            }
            finally { UpdateLock--; }
        }

        private long _dirtyCell = -1;
        private void OnCellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            // Only a cell the user changed is written back; ending an untouched edit writes nothing.
            // Mono's check box cell toggles on a click or Space without marking the cell dirty.
            long key = ((long)e.RowIndex << 20) ^ e.ColumnIndex;
            DataGridViewCheckBoxCell check = Grid[e.ColumnIndex, e.RowIndex] as DataGridViewCheckBoxCell;
            if (_building || !IsValidRowHandle(e.RowIndex) || _dirtyCell != key && (check == null || !check.EditingCellValueChanged)) return;
            _dirtyCell = -1;
            GridColumn c = Grid.Columns[e.ColumnIndex].Tag as GridColumn;
            if (c == null) return;
            object v = e.Value;
            RepositoryItemCheckEdit ce = EditFor(e.RowIndex, c) as RepositoryItemCheckEdit;
            if (ce != null && v is bool) v = (bool)v ? ce.ValueChecked : ce.ValueUnchecked;
            if (v is CellItem) v = ((CellItem)v).Value;
            if (c.ColumnType != null && v != null && v != DBNull.Value && !c.ColumnType.IsInstanceOfType(v) && !c.IsUnbound)
            {
                Type t = Nullable.GetUnderlyingType(c.ColumnType) ?? c.ColumnType;
                try { if (t != typeof(object)) v = Convert.ChangeType(v, t); } catch (Exception) { }
            }
            object old = GetRowCellValue(e.RowIndex, c);
            if (Equals(old, v) || (old == null || old == DBNull.Value) && (v == null || v == DBNull.Value || "".Equals(v))) return;
            SetRowCellValue(e.RowIndex, c, v);
        }

        private void OnDirty(object sender, EventArgs e) { MarkDirty(false); }
        /// <summary>The current cell was changed by the user: remember it for the write-back and raise the changing events.</summary>
        private void MarkDirty(bool force)
        {
            if (_building || Grid.CurrentCell == null) return;
            int row = Grid.CurrentCell.RowIndex;
            GridColumn c = Grid.Columns[Grid.CurrentCell.ColumnIndex].Tag as GridColumn;
            if (c == null || !Grid.IsCurrentCellDirty && !force) return;
            _dirtyCell = ((long)row << 20) ^ Grid.CurrentCell.ColumnIndex;
            object v = Grid.CurrentCell.EditedFormattedValue;
            RepositoryItem item = EditFor(row, c);
            if (item is RepositoryItemCheckEdit && v is bool) v = (bool)v ? ((RepositoryItemCheckEdit)item).ValueChecked : ((RepositoryItemCheckEdit)item).ValueUnchecked;
            if (Grid.CurrentCell is DataGridViewComboBoxCell && Grid.EditingControl is ComboBox) { CellItem ci = ((ComboBox)Grid.EditingControl).SelectedItem as CellItem; if (ci != null) v = ci.Value; }
            if (CellValueChanging != null) CellValueChanging(this, new CellValueChangedEventArgs(row, c, v));
            if (item != null)
            {
                if (_proxy == null || _proxy.Properties.GetType() != item.GetType()) { _proxy = item.CreateEditor(); _proxy.Properties.Assign(item); }
                _proxy.EditValue = v;
                item.RaiseEditValueChanged(_proxy, EventArgs.Empty);
                if (item is RepositoryItemCheckEdit) ((RepositoryItemCheckEdit)item).RaiseCheckedChanged(_proxy, EventArgs.Empty);
            }
            if (Grid.CurrentCell is DataGridViewCheckBoxCell || Grid.CurrentCell is DataGridViewComboBoxCell) Grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private readonly HashSet<Control> _hooked = new HashSet<Control>();
        private RepositoryItem _editingItem;
        /// <summary>Passes the cell editor's key and close events to the repository item, with ActiveEditor as sender.</summary>
        private void OnEditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            ComboBox cb = e.Control as ComboBox;
            if (cb != null) { cb.DropDownStyle = ComboBoxStyle.DropDownList; }
            GridColumn c = Grid.CurrentCell == null ? null : Grid.Columns[Grid.CurrentCell.ColumnIndex].Tag as GridColumn;
            _editingItem = c == null ? null : EditFor(Grid.CurrentCell.RowIndex, c);
            if (_hooked.Add(e.Control))
            {
                e.Control.TextChanged += (s, a) => { if (Grid.IsCurrentCellInEditMode && Grid.EditingControl == s) { Grid.NotifyCurrentCellDirty(true); MarkDirty(true); } };
                e.Control.KeyDown += (s, a) => { if (_editingItem != null) _editingItem.RaiseKeyDown((object)_proxy ?? this, a); };
                e.Control.KeyUp += (s, a) => { if (_editingItem != null) _editingItem.RaiseKeyUp((object)_proxy ?? this, a); };
                e.Control.KeyPress += (s, a) => { if (_editingItem != null) _editingItem.RaiseKeyPress((object)_proxy ?? this, a); };
                if (cb != null) cb.DropDownClosed += (s, a) =>
                {
                    RepositoryItemPopupBase popup = _editingItem as RepositoryItemPopupBase;
                    if (popup == null) return;
                    CellItem ci = cb.SelectedItem as CellItem;
                    if (_proxy != null && ci != null) _proxy.EditValue = ci.Value;
                    popup.RaiseCloseUp((object)_proxy ?? this, new CloseUpEventArgs(_proxy == null ? null : _proxy.EditValue));
                    popup.RaiseClosed((object)_proxy ?? this, new ClosedEventArgs(PopupCloseMode.Normal));
                };
            }
            if (ShownEditor != null) ShownEditor(this, EventArgs.Empty);
        }
        private void OnCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            _dirtyCell = -1;
            GridColumn c = Grid.Columns[e.ColumnIndex].Tag as GridColumn;
            if (c == null) return;
            RepositoryItem item = CustomCellEdit(e.RowIndex, c, EditFor(e.RowIndex, c), true);
            if (item != null)
            {
                _proxy = item.CreateEditor();
                _proxy.Properties.Assign(item);
                _proxy.EditValue = GetRowCellValue(e.RowIndex, c);
                if (item.ReadOnly) e.Cancel = true;
            }
        }

        private void OnCurrentCellChanged(object sender, EventArgs e)
        {
            if (_building || Grid.CurrentCell == null || ((GridDataView)Grid).Rebinding) return;
            int h = Grid.CurrentCell.RowIndex;
            if (h != _focused) SetFocus(h, false);
        }
        private void OnSelectionChanged(object sender, EventArgs e)
        {
            if (_building) { _selectedWhileBuilding = true; return; }
            if (SelectionChanged != null) SelectionChanged(this, new SelectionChangedEventArgs());
        }
        private void OnRowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (_building || ValidateRow == null || !IsValidRowHandle(e.RowIndex) || !Grid.IsCurrentRowDirty) return;
            ValidateRowEventArgs a = new ValidateRowEventArgs(e.RowIndex, GetRow(e.RowIndex));
            ValidateRow(this, a);
            if (!a.Valid) { e.Cancel = true; if (!string.IsNullOrEmpty(a.ErrorText)) MessageBox.Show(a.ErrorText); }
        }
        private void OnHeaderClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            GridColumn c = Grid.Columns[e.ColumnIndex].Tag as GridColumn;
            if (c == null || c.OptionsColumn.AllowSort == DefaultBoolean.False) return;
            ColumnSortOrder next = c.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
            foreach (GridColumn o in Columns) if (o != c) o.SortOrder = ColumnSortOrder.None;
            c.SortOrder = next;
            Grid.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = next == ColumnSortOrder.Ascending ? SortOrder.Ascending : SortOrder.Descending;
            if (EndSorting != null) EndSorting(this, EventArgs.Empty);
        }
        internal virtual void OnCellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            GridColumn c = Grid.Columns[e.ColumnIndex].Tag as GridColumn;
            RepositoryItemButtonEdit be = c == null ? null : EditFor(e.RowIndex, c) as RepositoryItemButtonEdit;
            if (be != null && !(be is RepositoryItemPopupBase) && e.X >= Grid.Columns[e.ColumnIndex].Width - 18 && be.Buttons.Count > 0)
            {
                ButtonEdit editor = (ButtonEdit)be.CreateEditor();
                editor.EditValue = GetRowCellValue(e.RowIndex, c);
                _proxy = editor;
                be.RaiseButtonClick(editor, new ButtonPressedEventArgs(be.Buttons[0]));
                if (!Equals(editor.EditValue, GetRowCellValue(e.RowIndex, c))) SetRowCellValue(e.RowIndex, c, editor.EditValue);
            }
        }

        private void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (_building || !IsValidRowHandle(e.RowIndex)) return;
            GridColumn c = Grid.Columns[e.ColumnIndex].Tag as GridColumn;
            if (c == null) return;
            if (e.RowIndex % 2 == 1 && EvenRowColor && !Appearance.EvenRow.BackColor.IsEmpty) e.CellStyle.BackColor = Appearance.EvenRow.BackColor;
            AppearanceObject a = CellAppearance(e.RowIndex, c);
            if (a != null)
            {
                if (!a.BackColor.IsEmpty) e.CellStyle.BackColor = a.BackColor;
                if (!a.ForeColor.IsEmpty) { e.CellStyle.ForeColor = a.ForeColor; e.CellStyle.SelectionForeColor = a.ForeColor; }
                if (a.Font != null) e.CellStyle.Font = a.Font;
            }
        }
        /// <summary>
        /// Only Appearance.EvenRow is applied here, on odd row indexes. Appearance.OddRow and
        /// EnableAppearanceOddRow are never read, though DevExpress paints odd rows with that
        /// appearance when the option is on.
        /// </summary>
        internal virtual bool EvenRowColor { get { return false; } }
        internal virtual void PaintHeader(DataGridViewCellPaintingEventArgs e) { }
        internal virtual AppearanceObject CellAppearance(int rowHandle, GridColumn column) { return null; }

        private void OnCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex == -1 && e.ColumnIndex >= 0) { PaintHeader(e); return; }
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && IsValidRowHandle(e.RowIndex) && CustomDrawCell == null)
            {
                GridColumn bc = Grid.Columns[e.ColumnIndex].Tag as GridColumn;
                RepositoryItemButtonEdit be = bc == null ? null : EditFor(e.RowIndex, bc) as RepositoryItemButtonEdit;
                if (be != null && !(be is RepositoryItemPopupBase) && be.Buttons.Count > 0)
                {
                    e.Paint(e.ClipBounds, DataGridViewPaintParts.All);
                    Rectangle b = new Rectangle(e.CellBounds.Right - 18, e.CellBounds.Y + 1, 17, e.CellBounds.Height - 3);
                    ButtonRenderer.DrawButton(e.Graphics, b, be.Buttons[0].Image == null ? "..." : "", Grid.Font, false, System.Windows.Forms.VisualStyles.PushButtonState.Normal);
                    if (be.Buttons[0].Image != null) e.Graphics.DrawImage(be.Buttons[0].Image, b.X + (b.Width - 16) / 2, b.Y + (b.Height - 16) / 2, 16, 16);
                    e.Handled = true;
                    return;
                }
            }
            if (CustomDrawCell == null || e.RowIndex < 0 || e.ColumnIndex < 0 || !IsValidRowHandle(e.RowIndex)) return;
            GridColumn c = Grid.Columns[e.ColumnIndex].Tag as GridColumn;
            if (c == null) return;
            AppearanceObject a = new AppearanceObject();
            string text = Convert.ToString(e.FormattedValue);
            RowCellCustomDrawEventArgs args = new RowCellCustomDrawEventArgs(new DevExpress.Utils.Drawing.GraphicsCache(e.Graphics), e.RowIndex, c, GetRowCellValue(e.RowIndex, c), text, a, e.CellBounds);
            CustomDrawCell(this, args);
            if (args.Handled) { e.Handled = true; return; }
            if (!a.ForeColor.IsEmpty) { e.CellStyle.ForeColor = a.ForeColor; e.CellStyle.SelectionForeColor = a.ForeColor; }
            if (!a.BackColor.IsEmpty) e.CellStyle.BackColor = a.BackColor;
            if (a.Font != null) e.CellStyle.Font = a.Font;
            if (args.DisplayText != text)
            {
                e.PaintBackground(e.ClipBounds, (e.State & DataGridViewElementStates.Selected) != 0);
                bool sel = (e.State & DataGridViewElementStates.Selected) != 0;
                TextRenderer.DrawText(e.Graphics, args.DisplayText, e.CellStyle.Font, e.CellBounds, sel ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
                e.Handled = true;
            }
        }
    }

    /// <summary>The appearances of a grid view.</summary>
    public class GridViewAppearances
    {
        /// <summary>
        /// Apart from EvenRow, none of these appearances is read by this stub's painting. Focused,
        /// selected, header and other colours set here leave the DataGridView as it is. DevExpress
        /// paints each of these parts of the view with its own appearance.
        /// </summary>
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject Header { get { return HeaderPanel; } }
        public AppearanceObject FooterPanel { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
        public AppearanceObject GroupPanel { get; } = new AppearanceObject();
        public AppearanceObject Empty { get; } = new AppearanceObject();
        public AppearanceObject ViewCaption { get; } = new AppearanceObject();
        public AppearanceObject Preview { get; } = new AppearanceObject();
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    using DevExpress.XtraGrid.Views.Base;

    public enum ShowFilterPanelMode { Default = 0, ShowAlways, Never }
    public enum DrawFocusRectStyle { None = 0, CellFocus, RowFocus, RowFullFocus }
    public enum GridMenuType { User = 0, Summary, Column, Group, Row, AutoFilter }

    public class GridOptionsView
    {
        internal GridView Owner;
        private bool _showIndicator = true, _showColumnHeaders = true, _columnAutoWidth = true, _showHorz = true, _showVert = true;
        /// <summary>
        /// ShowGroupPanel, ShowHorzLines, ShowVertLines, EnableAppearanceOddRow, RowAutoHeight,
        /// ShowFooter and ShowFilterPanelMode are stored only. Of the view options, only
        /// ShowIndicator, ShowColumnHeaders and ColumnAutoWidth reach the DataGridView, through
        /// ApplyViewOptions. DevExpress shows the group panel, grid lines, footer and filter panel
        /// and auto-sizes rows by these settings.
        /// </summary>
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowIndicator { get { return _showIndicator; } set { _showIndicator = value; Owner?.ApplyViewOptions(); } }
        public bool ShowColumnHeaders { get { return _showColumnHeaders; } set { _showColumnHeaders = value; Owner?.ApplyViewOptions(); } }
        public bool ColumnAutoWidth { get { return _columnAutoWidth; } set { _columnAutoWidth = value; Owner?.ApplyViewOptions(); } }
        public DefaultBoolean ShowHorzLines { get; set; }
        public DefaultBoolean ShowVertLines { get; set; }
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public bool RowAutoHeight { get; set; }
        public bool ShowFooter { get; set; }
        /// <summary>
        /// ShowButtonMode is a bool in this stub and is never read. In DevExpress it is a
        /// ShowButtonModeEnum value that chooses when cell editor buttons are shown.
        /// </summary>
        public bool ShowButtonMode { get; set; }
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public GridGroupSummaryItemCollection GroupSummary { get; } = new GridGroupSummaryItemCollection();
        public void Assign(object options) { }
    }

    public class GridOptionsCustomization
    {
        public bool AllowFilter { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        /// <summary>
        /// Only AllowColumnMoving and AllowColumnResizing take effect, in ApplyViewOptions.
        /// Header-click sorting here checks the column's OptionsColumn.AllowSort and not this
        /// AllowSort. DevExpress also disables header sorting, filtering and grouping through these
        /// view-level flags.
        /// </summary>
        public bool AllowSort { get; set; } = true;
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowColumnResizing { get; set; } = true;
        public bool AllowQuickHideColumns { get; set; } = true;
        public void Assign(object options) { }
    }
    public class GridOptionsMenu
    {
        /// <summary>
        /// These menu flags are never read. A right click on a column header raises
        /// PopupMenuShowing even when EnableColumnMenu is false, while DevExpress shows no column
        /// menu then.
        /// </summary>
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
        public bool EnableGroupPanelMenu { get; set; } = true;
        public void Assign(object options) { }
    }
    public class GridOptionsDetail { public bool EnableMasterViewMode { get; set; } = true; public bool ShowDetailTabs { get; set; } = true; public bool AllowExpandEmptyDetails { get; set; } public void Assign(object options) { } }
    public class GridOptionsHint { public bool ShowCellHints { get; set; } = true; public bool ShowColumnHeaderHints { get; set; } = true; public void Assign(object options) { } }
    /// <summary>
    /// The navigation options are stored only. Enter, Tab and new-row focus follow the
    /// DataGridView's own handling, not these settings as in DevExpress.
    /// </summary>
    public class GridOptionsNavigation { public bool AutoFocusNewRow { get; set; } public bool EnterMoveNextColumn { get; set; } public bool UseTabKey { get; set; } = true; public void Assign(object options) { } }
    /// <summary>
    /// FormCaptionFormat is an int here and nothing reads it. In DevExpress it is a string format
    /// for the edit form's caption.
    /// </summary>
    public class GridOptionsEditForm { public int PopupEditFormWidth { get; set; } = 600; public int FormCaptionFormat { get; set; } }

    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);
    public class CustomRowCellEditEventArgs : EventArgs
    {
        public CustomRowCellEditEventArgs(int rowHandle, GridColumn column, RepositoryItem repositoryItem, object cellValue) { RowHandle = rowHandle; Column = column; RepositoryItem = repositoryItem; CellValue = cellValue; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public RepositoryItem RepositoryItem { get; set; }
        public object CellValue { get; private set; }
    }

    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);
    public class RowStyleEventArgs : EventArgs
    {
        public RowStyleEventArgs(int rowHandle, AppearanceObject appearance) { RowHandle = rowHandle; Appearance = appearance; }
        public int RowHandle { get; private set; }
        public AppearanceObject Appearance { get; private set; }
        /// <summary>
        /// HighPriority is never read. A RowStyle appearance is applied the same way either way. In
        /// DevExpress a high-priority row style also overrides the focused and selected row
        /// appearances.
        /// </summary>
        public bool HighPriority { get; set; }
    }
    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);
    public class RowCellStyleEventArgs : EventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, object cellValue, AppearanceObject appearance) { RowHandle = rowHandle; Column = column; CellValue = cellValue; Appearance = appearance; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public object CellValue { get; private set; }
        public AppearanceObject Appearance { get; private set; }
    }

    public delegate void RowClickEventHandler(object sender, RowClickEventArgs e);
    public class RowClickEventArgs : DevExpress.Utils.DXMouseEventArgs
    {
        public RowClickEventArgs(MouseEventArgs me, int rowHandle, GridHitInfo hitInfo) : base(me.Button, me.Clicks, me.X, me.Y, me.Delta) { RowHandle = rowHandle; HitInfo = hitInfo; }
        public int RowHandle { get; private set; }
        public GridHitInfo HitInfo { get; private set; }
    }

    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);
    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(GridMenuType menuType, GridViewMenu menu, GridHitInfo hitInfo, Point point) { MenuType = menuType; Menu = menu; HitInfo = hitInfo; Point = point; Allow = true; }
        public GridMenuType MenuType { get; private set; }
        public GridViewMenu Menu { get; set; }
        public GridHitInfo HitInfo { get; private set; }
        public Point Point { get; private set; }
        public bool Allow { get; set; }
    }
    /// <summary>The context menu of a grid view.</summary>
    public class GridViewMenu : DXPopupMenu
    {
        public GridViewMenu(GridView view) { View = view; }
        public GridView View { get; private set; }
    }

    public delegate void RowIndicatorCustomDrawEventHandler(object sender, RowIndicatorCustomDrawEventArgs e);
    public class RowIndicatorCustomDrawEventArgs : EventArgs
    {
        public RowIndicatorCustomDrawEventArgs(DevExpress.Utils.Drawing.GraphicsCache cache, int rowHandle, Rectangle bounds, IndicatorObjectInfoArgs info) { Cache = cache; RowHandle = rowHandle; Bounds = bounds; Info = info; }
        public DevExpress.Utils.Drawing.GraphicsCache Cache { get; private set; }
        public Graphics Graphics { get { return Cache.Graphics; } }
        public int RowHandle { get; private set; }
        public Rectangle Bounds { get; private set; }
        public IndicatorObjectInfoArgs Info { get; private set; }
        public bool Handled { get; set; }
    }
    public class IndicatorObjectInfoArgs
    {
        public string DisplayText { get; set; }
        public int ImageIndex { get; set; } = -1;
        public bool IsRowIndicator { get; set; }
        public bool IsTopMost { get; set; }
        public DevExpress.Utils.Drawing.GraphicsCache Cache { get; set; }
    }

    public delegate void RowObjectCustomDrawEventHandler(object sender, RowObjectCustomDrawEventArgs e);
    public class RowObjectCustomDrawEventArgs : EventArgs
    {
        public RowObjectCustomDrawEventArgs(DevExpress.Utils.Drawing.GraphicsCache cache, int rowHandle, Rectangle bounds) { Cache = cache; RowHandle = rowHandle; Bounds = bounds; }
        public DevExpress.Utils.Drawing.GraphicsCache Cache { get; private set; }
        public Graphics Graphics { get { return Cache.Graphics; } }
        public int RowHandle { get; private set; }
        public Rectangle Bounds { get; private set; }
        public bool Handled { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public delegate void ColumnHeaderCustomDrawEventHandler(object sender, ColumnHeaderCustomDrawEventArgs e);
    public class ColumnHeaderCustomDrawEventArgs : EventArgs
    {
        public ColumnHeaderCustomDrawEventArgs(DevExpress.Utils.Drawing.GraphicsCache cache, GridColumn column, Rectangle bounds) { Cache = cache; Column = column; Bounds = bounds; }
        public DevExpress.Utils.Drawing.GraphicsCache Cache { get; private set; }
        public Graphics Graphics { get { return Cache.Graphics; } }
        public GridColumn Column { get; private set; }
        public Rectangle Bounds { get; private set; }
        public bool Handled { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public delegate void CustomSummaryExistEventHandler(object sender, CustomSummaryExistEventArgs e);
    public class CustomSummaryExistEventArgs : EventArgs
    {
        public CustomSummaryExistEventArgs(int rowHandle, int groupLevel, object item, bool isGroupSummary) { RowHandle = rowHandle; GroupLevel = groupLevel; Item = item; IsGroupSummary = isGroupSummary; Exists = true; }
        public int RowHandle { get; private set; }
        public int GroupLevel { get; private set; }
        public object Item { get; private set; }
        public bool IsGroupSummary { get; private set; }
        public bool Exists { get; set; }
    }

    /// <summary>The table view of a grid: rows and columns with the row indicator, find panel and menus.</summary>
    public class GridView : ColumnView
    {
        public GridView() { OptionsView = new GridOptionsView { Owner = this }; }
        public GridView(GridControl grid) : this() { GridControl = grid; }
        public GridOptionsView OptionsView { get; private set; }
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public GridOptionsDetail OptionsDetail { get; } = new GridOptionsDetail();
        public GridOptionsHint OptionsHint { get; } = new GridOptionsHint();
        public GridOptionsNavigation OptionsNavigation { get; } = new GridOptionsNavigation();
        public GridOptionsEditForm OptionsEditForm { get; } = new GridOptionsEditForm();
        public GridGroupSummaryItemCollection GroupSummary { get { return OptionsView.GroupSummary; } }
        public int IndicatorWidth { get; set; } = -1;
        public object Images { get; set; }
        /// <summary>
        /// Always 0, as this stub groups nothing. DevExpress returns the number of columns the view
        /// is grouped by.
        /// </summary>
        public int GroupCount { get { return 0; } }
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        /// <summary>
        /// VertScrollVisibility is stored only. The DataGridView's scroll bars are left as they
        /// are, while DevExpress shows or hides the vertical scroll bar by this value.
        /// </summary>
        public ScrollVisibility VertScrollVisibility { get; set; }

        public event CustomRowCellEditEventHandler CustomRowCellEdit, CustomRowCellEditForEditing;
        public event RowStyleEventHandler RowStyle;
        public event RowCellStyleEventHandler RowCellStyle;
        public event RowClickEventHandler RowClick;
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event RowIndicatorCustomDrawEventHandler CustomDrawRowIndicator;
        /// <summary>
        /// CustomDrawGroupRow and CustomSummaryExists are never raised in this stub, since it makes
        /// no group rows or summaries. DevExpress raises them when painting group rows and
        /// computing summaries.
        /// </summary>
        public event RowObjectCustomDrawEventHandler CustomDrawGroupRow;
        public event ColumnHeaderCustomDrawEventHandler CustomDrawColumnHeader;
        public event CustomSummaryExistEventHandler CustomSummaryExists;

        public void BestFitColumns() { foreach (GridColumn c in Columns) if (c.Visible) c.BestFit(); }
        public GridViewInfo GetViewInfo() { return new GridViewInfo(this); }

        /// <summary>What lies at a point of the grid control.</summary>
        public GridHitInfo CalcHitInfo(Point pt)
        {
            GridHitInfo hi = new GridHitInfo { HitPoint = pt, View = this };
            if (Grid == null) return hi;
            Point p = Grid.PointToClient(GridControl.PointToScreen(pt));
            DataGridView.HitTestInfo h = Grid.HitTest(p.X, p.Y);
            hi.RowHandle = h.RowIndex >= 0 ? h.RowIndex : GridControl.InvalidRowHandle;
            hi.Column = h.ColumnIndex >= 0 && h.ColumnIndex < Grid.Columns.Count ? Grid.Columns[h.ColumnIndex].Tag as GridColumn : null;
            switch (h.Type)
            {
                case DataGridViewHitTestType.Cell: hi.HitTest = GridHitTest.RowCell; break;
                case DataGridViewHitTestType.ColumnHeader: hi.HitTest = GridHitTest.Column; break;
                case DataGridViewHitTestType.RowHeader: hi.HitTest = GridHitTest.RowIndicator; break;
                case DataGridViewHitTestType.TopLeftHeader: hi.HitTest = GridHitTest.ColumnPanel; break;
                default: hi.HitTest = p.Y > 0 && Grid.RowCount > 0 ? GridHitTest.EmptyRow : GridHitTest.None; break;
            }
            return hi;
        }
        public GridHitInfo CalcHitInfo(int x, int y) { return CalcHitInfo(new Point(x, y)); }

        internal override void ApplyViewOptions()
        {
            if (Grid == null || GridControl.MainView != this) return;
            Grid.RowHeadersVisible = OptionsView.ShowIndicator;
            Grid.ColumnHeadersVisible = OptionsView.ShowColumnHeaders;
            Grid.AutoSizeColumnsMode = OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            if (IndicatorWidth > 4) Grid.RowHeadersWidth = IndicatorWidth;
            Grid.AllowUserToOrderColumns = OptionsCustomization.AllowColumnMoving;
            Grid.AllowUserToResizeColumns = OptionsCustomization.AllowColumnResizing;
        }
        internal override bool EvenRowColor { get { return OptionsView.EnableAppearanceEvenRow; } }
        /// <summary>Raises CustomDrawColumnHeader; a handler that sets Handled draws the header itself.</summary>
        internal override void PaintHeader(DataGridViewCellPaintingEventArgs e)
        {
            if (CustomDrawColumnHeader == null) return;
            GridColumn c = Grid.Columns[e.ColumnIndex].Tag as GridColumn;
            ColumnHeaderCustomDrawEventArgs a = new ColumnHeaderCustomDrawEventArgs(new DevExpress.Utils.Drawing.GraphicsCache(e.Graphics), c, e.CellBounds);
            CustomDrawColumnHeader(this, a);
            if (a.Handled) e.Handled = true;
        }

        internal override RepositoryItem CustomCellEdit(int rowHandle, GridColumn column, RepositoryItem item, bool forEditing)
        {
            CustomRowCellEditEventHandler h = forEditing ? CustomRowCellEditForEditing : CustomRowCellEdit;
            if (h == null) return item;
            CustomRowCellEditEventArgs e = new CustomRowCellEditEventArgs(rowHandle, column, item, GetRowCellValue(rowHandle, column));
            h(this, e);
            return e.RepositoryItem;
        }
        internal override AppearanceObject CellAppearance(int rowHandle, GridColumn column)
        {
            if (RowStyle == null && RowCellStyle == null) return null;
            AppearanceObject a = new AppearanceObject();
            if (RowStyle != null) RowStyle(this, new RowStyleEventArgs(rowHandle, a));
            if (RowCellStyle != null) RowCellStyle(this, new RowCellStyleEventArgs(rowHandle, column, GetRowCellValue(rowHandle, column), a));
            return a;
        }
        internal override void Attach()
        {
            bool first = Grid != null && Grid.Tag == null;
            base.Attach();
            if (!first || Grid == null) return;
            Grid.Tag = this;
            Grid.CellMouseClick += (s, e) =>
            {
                if (e.RowIndex >= 0 && RowClick != null)
                {
                    Point p = GridControl.PointToClient(Control.MousePosition);
                    RowClick(this, new RowClickEventArgs(new MouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta), e.RowIndex, CalcHitInfo(p)));
                }
            };
            Grid.MouseUp += (s, e) =>
            {
                if (e.Button != MouseButtons.Right || PopupMenuShowing == null) return;
                Point p = GridControl.PointToClient(Grid.PointToScreen(e.Location));
                GridHitInfo hi = CalcHitInfo(p);
                if (hi.RowHandle >= 0) { FocusedRowHandle = hi.RowHandle; }
                GridMenuType type = hi.HitTest == GridHitTest.Column ? GridMenuType.Column : hi.RowHandle >= 0 ? GridMenuType.Row : GridMenuType.User;
                // Only a column header click gets a menu, and that GridViewMenu is empty. Nothing
                // is shown unless a PopupMenuShowing handler adds items. DevExpress fills its
                // column header menu with its own sorting and column items.
                GridViewMenu menu = type == GridMenuType.Column ? new GridViewMenu(this) : null;
                PopupMenuShowingEventArgs a = new PopupMenuShowingEventArgs(type, menu, hi, p);
                PopupMenuShowing(this, a);
                if (a.Allow && a.Menu != null && a.Menu.Items.Count > 0) a.Menu.ShowPopup(GridControl, p);
            };
            Grid.RowPostPaint += (s, e) =>
            {
                if (CustomDrawRowIndicator == null || !Grid.RowHeadersVisible) return;
                Rectangle r = new Rectangle(e.RowBounds.Left, e.RowBounds.Top, Grid.RowHeadersWidth, e.RowBounds.Height);
                IndicatorObjectInfoArgs info = new IndicatorObjectInfoArgs { IsRowIndicator = true, IsTopMost = e.RowIndex < 0 };
                RowIndicatorCustomDrawEventArgs a = new RowIndicatorCustomDrawEventArgs(new DevExpress.Utils.Drawing.GraphicsCache(e.Graphics), e.RowIndex, r, info);
                // Handled is never read after the handler returns. The DataGridView has already
                // painted the header and the image and text are still drawn over it. In
                // DevExpress, setting Handled stops the default indicator painting.
                CustomDrawRowIndicator(this, a);
                Image img = info.ImageIndex >= 0 && Images is ImageCollection ? ((ImageCollection)Images)[info.ImageIndex] : info.ImageIndex >= 0 && Images is ImageList && info.ImageIndex < ((ImageList)Images).Images.Count ? ((ImageList)Images).Images[info.ImageIndex] : null;
                if (img != null) e.Graphics.DrawImage(img, r.X + (r.Width - img.Width) / 2, r.Y + (r.Height - img.Height) / 2, img.Width, img.Height);
                if (!string.IsNullOrEmpty(info.DisplayText)) TextRenderer.DrawText(e.Graphics, info.DisplayText, Grid.Font, r, Grid.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
            };
        }
    }
    public enum ScrollVisibility { Never = 0, Always, Auto }
    public class GridViewInfo
    {
        public GridViewInfo(GridView view) { View = view; ColumnsInfo = new GridColumnsInfo(); }
        public GridView View { get; private set; }
        public GridColumnsInfo ColumnsInfo { get; private set; }
    }
    public class GridColumnsInfo
    {
        /// <summary>
        /// Each access builds new info holding only the column, with no bounds or caption.
        /// DevExpress's column info carries the header's computed bounds and drawing state.
        /// </summary>
        public DevExpress.XtraGrid.Drawing.GridColumnInfoArgs this[GridColumn column] { get { return column == null ? null : new DevExpress.XtraGrid.Drawing.GridColumnInfoArgs(column); } }
    }
}

namespace DevExpress.Utils
{
    public class DXMouseEventArgs : MouseEventArgs
    {
        public DXMouseEventArgs(MouseButtons button, int clicks, int x, int y, int delta) : base(button, clicks, x, y, delta) { }
        /// <summary>
        /// Handled is never read by this stub, so setting it in a RowClick handler does not stop
        /// the grid's own click handling. DevExpress skips its default processing when it is set.
        /// </summary>
        public bool Handled { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public enum GridHitTest { None = 0, ColumnButton, ColumnEdge, ColumnPanel, Column, ColumnFilterButton, RowIndicator, RowCell, Row, RowEdge, RowDetail, RowPreview, GroupPanel, GroupPanelColumn, Footer, RowFooter, EmptyRow, VScrollBar, HScrollBar, FilterPanel, CustomizationForm, MasterTabPageHeader, FixedLeftDiv, FixedRightDiv }

    /// <summary>What lies at a point of a grid view.</summary>
    public class GridHitInfo
    {
        public Point HitPoint { get; set; }
        public GridHitTest HitTest { get; set; }
        public int RowHandle { get; set; } = GridControl.InvalidRowHandle;
        public GridColumn Column { get; set; }
        public GridView View { get; set; }
        public bool IsValid { get { return HitTest != GridHitTest.None; } }
        public bool InRow { get { return HitTest == GridHitTest.RowCell || HitTest == GridHitTest.RowIndicator || HitTest == GridHitTest.Row; } }
        public bool InRowCell { get { return HitTest == GridHitTest.RowCell; } }
    }
}

namespace DevExpress.XtraGrid.Views.Layout { internal static class LayoutViewNamespace { } }
namespace DevExpress.XtraGrid.Views.BandedGrid { internal static class BandedGridNamespace { } }
namespace DevExpress.XtraGrid.Drawing
{
    /// <summary>Drawing information of a column header.</summary>
    public class GridColumnInfoArgs
    {
        public GridColumnInfoArgs(GridColumn column) { Column = column; }
        public GridColumn Column { get; private set; }
    }
}
namespace DevExpress.XtraGrid.Registrator { internal static class RegistratorNamespace { } }
namespace DevExpress.XtraGrid.Views { internal static class ViewsNamespace { } }
