/*
 * Shows a query's criteria list as an editable Windows Forms grid in virtual mode. Each grid row
 * reads from and writes to the CriteriaItem at the same index, so the grid stores no cell data of
 * its own. OnCellValueNeeded pulls display values through GetCellValueInternal, and
 * OnCellValuePushed writes edits back to the item between the query builder's changing and changed
 * notifications, which may change or cancel the value. Column positions are fixed: Output through
 * Criteria for sit at 0 to 8, the first condition is at 9, extra Or condition columns follow from
 * 10, and condition n always lives at column 9 + n. Rows can be reordered by dragging their
 * headers or with Alt key combinations, and fields can be dropped in from data source field lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine.Properties;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    /// <summary>
    /// Hidden from the designer toolbox because its only constructor needs a ControlOwner, so a
    /// designer could not create it.
    /// </summary>
    [ToolboxItem(false)]
    public sealed class CriteriaListControl : DataGridView, ICriteriaListControl
    {
        /// <summary>
        /// The model the grid mirrors: row i shows item i, and its QueryBuilder supplies the
        /// options, localized strings and every notification hook used in this class.
        /// </summary>
        private readonly CriteriaList    _criteriaList;
        /// <summary>
        /// Taken once from the criteria list's union subquery at construction and never refreshed
        /// afterwards.
        /// </summary>
        private readonly IDiagramPane    _diagramPane;
        /// <summary>
        /// Editing control last shown for an expression or condition cell (column 1 or 9 and up).
        /// The context menu, subquery insertion and Edit commands act on it, and it is not cleared
        /// when editing ends.
        /// </summary>
        private          Control         _lastEditingControl = null;
        /// <summary>
        /// Set first in Dispose, so that value requests raised while rows are torn down return
        /// without touching the model.
        /// </summary>
        private          bool            _isDisposing        = false;
        /// <summary>
        /// These four flags are computed only once, in the constructor. They choose the column
        /// types that carry a builder button and the cells whose menus offer the builder, so later
        /// option changes do not reach an existing control.
        /// </summary>
        private          bool            _showExpressionButton;
        private          bool            _showConditionButton;
        /// <summary>
        /// When set, typing into expression or condition cells is blocked, and only list selection
        /// or the builder can change their values.
        /// </summary>
        private          bool            _disableExpressionDirectEditing;
        private          bool            _disableConditionDirectEditing;
        #region Columns
        private readonly DataGridViewCheckBoxColumn _outputColumn;
        /// <summary>
        /// Holds either a ComboBoxWithButtonColumn or a plain combo column. The constructor and
        /// OnCellEnter cast it and its cells to the combo box types, so both variants are handled
        /// as combo boxes.
        /// </summary>
        private readonly DataGridViewColumn         _expressionColumn;
        private readonly DataGridViewComboBoxColumn _aggregateColumn;
        private readonly DataGridViewTextBoxColumn  _aliasColumn;
        private readonly DataGridViewComboBoxColumn _sortTypeColumn;
        private readonly DataGridViewComboBoxColumn _sortOrderColumn;
        private readonly DataGridViewCheckBoxColumn _groupingColumn;
        private readonly DataGridViewComboBoxColumn _groupingTypeColumn;
        private readonly DataGridViewComboBoxColumn _conditionTypeColumn;
        /// <summary>
        /// First condition column, at index 9. Extra Or condition columns added by
        /// AddConditionColumn are not kept in fields and are reached through Columns.
        /// </summary>
        private readonly DataGridViewColumn         _conditionColumn;
        #endregion
        public CriteriaList CriteriaList
        {
            get { return _criteriaList; }
        }
        public IDiagramPane DiagramPane
        {
            get { return _diagramPane; }
        }
        /// <summary>
        /// The setter keeps the current column and moves to the given row. Both accessors need a
        /// current cell to exist.
        /// </summary>
        int ICriteriaListControl.CurrentRow
        {
            get { return CurrentCell.RowIndex; }
            set { CurrentCell = this[CurrentCell.ColumnIndex, value]; }
        }
        /// <summary>
        /// The setter keeps the current row and moves to the given column.
        /// </summary>
        int ICriteriaListControl.CurrentColumn
        {
            get { return CurrentCell.ColumnIndex; }
            set { CurrentCell = this[value, CurrentCell.RowIndex]; }
        }
        /// <summary>
        /// The owner must be the CriteriaList to display; the cast throws for any other owner. All
        /// column widths, visibility and button choices come from that list's QueryBuilder options
        /// as they stand at this moment.
        /// </summary>
        public CriteriaListControl(ControlOwner owner) : base()
        {
            _criteriaList = (CriteriaList)owner;
            _diagramPane  = CriteriaList.UnionSubQuery.DiagramPane;
            // Both turns on the builder button in the expression column and in the condition
            // columns. ExpressionColumn or ConditionColumns turns it on for just one of them.
            if (_criteriaList.QueryBuilder.UseCustomExpressionBuilder == CustomExpressionBuilderColumns.ExpressionColumn ||
                _criteriaList.QueryBuilder.UseCustomExpressionBuilder == CustomExpressionBuilderColumns.Both)
            {
                _showExpressionButton = true;
            }
            if (_criteriaList.QueryBuilder.UseCustomExpressionBuilder == CustomExpressionBuilderColumns.ConditionColumns ||
                _criteriaList.QueryBuilder.UseCustomExpressionBuilder == CustomExpressionBuilderColumns.Both)
            {
                _showConditionButton = true;
            }
            // DisableDirectEditingIn uses the same enum, so Both locks typing in the expression
            // cell and in all condition cells.
            if (_criteriaList.QueryBuilder.CriteriaListOptions.DisableDirectEditingIn == CustomExpressionBuilderColumns.ExpressionColumn ||
                _criteriaList.QueryBuilder.CriteriaListOptions.DisableDirectEditingIn == CustomExpressionBuilderColumns.Both)
            {
                _disableExpressionDirectEditing = true;
            }
            if (_criteriaList.QueryBuilder.CriteriaListOptions.DisableDirectEditingIn == CustomExpressionBuilderColumns.ConditionColumns ||
                _criteriaList.QueryBuilder.CriteriaListOptions.DisableDirectEditingIn == CustomExpressionBuilderColumns.Both)
            {
                _disableConditionDirectEditing = true;
            }

            // Passing true makes the Output check box three-state, so Indeterminate can show for
            // rows whose item cannot be selected.
            _outputColumn = new DataGridViewCheckBoxColumn(true);
            if (_showExpressionButton)
            {
                _expressionColumn = new ComboBoxWithButtonColumn();
            }
            else
            {
                _expressionColumn = new DataGridViewComboBoxColumn();
            }
            _aggregateColumn  = new DataGridViewComboBoxColumn();
            _aliasColumn      = new DataGridViewTextBoxColumn();
            _sortTypeColumn   = new DataGridViewComboBoxColumn();
            _sortOrderColumn  = new DataGridViewComboBoxColumn();
            _groupingColumn   = new DataGridViewCheckBoxColumn();
            _groupingTypeColumn   = new DataGridViewComboBoxColumn();
            _conditionTypeColumn  = new DataGridViewComboBoxColumn();
            if (_showConditionButton)
            {
                _conditionColumn  = new TextBoxWithButtonColumn();
            }
            else
            {
                _conditionColumn  = new DataGridViewTextBoxColumn();
            }

            // Layout is suspended while properties and columns are set, so each change does not
            // trigger a layout pass. ResumeLayout(false) leaves the next layout to happen on
            // demand.
            SuspendLayout();
            Dock                    = DockStyle.Fill;
            DoubleBuffered          = true;
            AllowUserToAddRows          = false;
            AllowUserToDeleteRows       = false;
            AllowUserToResizeRows       = false;
            RowHeadersVisible           = false;
            ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.False;            
            SelectionMode               = DataGridViewSelectionMode.CellSelect;
            // In virtual mode the grid never stores values. Every paint asks OnCellValueNeeded,
            // and every commit goes to OnCellValuePushed.
            VirtualMode                 = true;
            // EditOnEnter opens the editing control as soon as a cell becomes current, so
            // OnEditingControlShowing runs on every cell move, not only when typing starts.
            EditMode                    = DataGridViewEditMode.EditOnEnter;
            RowHeadersVisible           = true;            
            RowHeadersWidth             = CriteriaList.QueryBuilder.CriteriaListOptions.RowHeadersWidth;
            ShowEditingIcon             = false;
            BorderStyle                 = _criteriaList.QueryBuilder.FlatBorders ? BorderStyle.FixedSingle : BorderStyle.Fixed3D;
            // Both drop kinds handled below need this: fields dragged from data source field lists
            // and row indexes dragged from row headers.
            AllowDrop                   = true;

            // Set up the Output column
            _outputColumn.Name                    = "Output";
            _outputColumn.HeaderText              = Helpers.Localizer.GetString("strCriteriaOutput", Helpers.strCriteriaOutput);
            _outputColumn.Width                   = CriteriaList.QueryBuilder.CriteriaListOptions.OutputColumnWidth;
            _outputColumn.FlatStyle               = FlatStyle.Standard;
            _outputColumn.ValueType               = typeof(CheckState);
            _outputColumn.TrueValue               = CheckState.Checked;
            _outputColumn.FalseValue              = CheckState.Unchecked;
            _outputColumn.IndeterminateValue      = CheckState.Indeterminate;
            _outputColumn.SortMode                = DataGridViewColumnSortMode.NotSortable;
            // A configured width of zero or less hides the column instead of showing it zero-wide.
            // Every column below follows the same rule.
            _outputColumn.Visible                 = CriteriaList.QueryBuilder.CriteriaListOptions.OutputColumnWidth > 0;
            
            // Set up the Expression column
            _expressionColumn.Name                = "Expression";
            _expressionColumn.HeaderText          = Helpers.Localizer.GetString("strCriteriaExpression", Helpers.strCriteriaExpression);
            _expressionColumn.Width               = CriteriaList.QueryBuilder.CriteriaListOptions.ExpressionColumnWidth;
            ((DataGridViewComboBoxColumn)_expressionColumn).DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            _expressionColumn.ValueType           = typeof(string); 
            _expressionColumn.Visible             = CriteriaList.QueryBuilder.CriteriaListOptions.ExpressionColumnWidth > 0;
            
            // Set up the Aggregate column
            _aggregateColumn.Name                 = "Aggregate";
            _aggregateColumn.HeaderText           = Helpers.Localizer.GetString("strCriteriaAggregate", Helpers.strCriteriaAggregate);
            _aggregateColumn.Width                = CriteriaList.QueryBuilder.CriteriaListOptions.AggregateColumnWidth;
            _aggregateColumn.DisplayStyle         = DataGridViewComboBoxDisplayStyle.Nothing;
            _aggregateColumn.ValueType            = typeof(string);
            _aggregateColumn.Visible              = CriteriaList.QueryBuilder.CriteriaListOptions.AggregateColumnWidth > 0;
            
            // Set up the Alias column
            _aliasColumn.Name                     = "Alias";        
            _aliasColumn.HeaderText               = Helpers.Localizer.GetString("strCriteriaAlias", Helpers.strCriteriaAlias);
            _aliasColumn.Width                    = CriteriaList.QueryBuilder.CriteriaListOptions.AliasColumnWidth;
            _aliasColumn.SortMode                 = DataGridViewColumnSortMode.NotSortable;
            _aliasColumn.ValueType                = typeof(string);
            _aliasColumn.Visible                  = CriteriaList.QueryBuilder.CriteriaListOptions.AliasColumnWidth > 0;
            
            // Set up the Sort Type column
            _sortTypeColumn.Name                  = "Sort Type";
            _sortTypeColumn.HeaderText            = Helpers.Localizer.GetString("strCriteriaSortType", Helpers.strCriteriaSortType);
            _sortTypeColumn.Width                 = CriteriaList.QueryBuilder.CriteriaListOptions.SortTypeColumnWidth;
            _sortTypeColumn.DisplayStyle          = DataGridViewComboBoxDisplayStyle.Nothing;    
            _sortTypeColumn.ValueType             = typeof(string);
            _sortTypeColumn.Visible               = CriteriaList.QueryBuilder.CriteriaListOptions.SortTypeColumnWidth > 0;
            
            // Set up the Sort Order column
            _sortOrderColumn.Name                 = "Sort Order";
            _sortOrderColumn.HeaderText           = Helpers.Localizer.GetString("strCriteriaSortOrder", Helpers.strCriteriaSortOrder);
            _sortOrderColumn.Width                = CriteriaList.QueryBuilder.CriteriaListOptions.SortOrderColumnWidth;
            _sortOrderColumn.DisplayStyle         = DataGridViewComboBoxDisplayStyle.Nothing;
            _sortOrderColumn.ValueType            = typeof(string);
            _sortOrderColumn.Visible              = CriteriaList.QueryBuilder.CriteriaListOptions.SortOrderColumnWidth > 0;
            
            // Set up the Grouping column
            _groupingColumn.Name                  = "Grouping";
            _groupingColumn.HeaderText            = Helpers.Localizer.GetString("strCriteriaGrouping", Helpers.strCriteriaGrouping);
            _groupingColumn.Width                 = CriteriaList.QueryBuilder.CriteriaListOptions.GroupingColumnWidth;
            _groupingColumn.FlatStyle             = FlatStyle.Standard;
            _groupingColumn.ValueType             = typeof(CheckState);
            _groupingColumn.TrueValue             = CheckState.Checked;
            _groupingColumn.FalseValue            = CheckState.Unchecked;
            _groupingColumn.IndeterminateValue    = CheckState.Indeterminate;
            _groupingColumn.SortMode              = DataGridViewColumnSortMode.NotSortable;
            _groupingColumn.Visible               = CriteriaList.QueryBuilder.CriteriaListOptions.GroupingColumnWidth > 0;
            
            // Set up the Grouping By column
            _groupingTypeColumn.Name              = "Group By";
            _groupingTypeColumn.HeaderText        = Helpers.Localizer.GetString("strCriteriaGroupBy", Helpers.strCriteriaGroupBy);
            _groupingTypeColumn.Width             = CriteriaList.QueryBuilder.CriteriaListOptions.GroupingTypeColumnWidth;
            _groupingTypeColumn.DisplayStyle      = DataGridViewComboBoxDisplayStyle.Nothing;
            _groupingTypeColumn.ValueType         = typeof(string);
            _groupingTypeColumn.Visible           = CriteriaList.QueryBuilder.CriteriaListOptions.GroupingTypeColumnWidth > 0;
            
            // Set up the Criteria For column
            _conditionTypeColumn.Name             = "Criteria for";
            _conditionTypeColumn.HeaderText       = Helpers.Localizer.GetString("strCriteriaCriteriaType", Helpers.strCriteriaCriteriaType);
            _conditionTypeColumn.Width            = CriteriaList.QueryBuilder.CriteriaListOptions.ConditionTypeColumnWidth;
            _conditionTypeColumn.DisplayStyle     = DataGridViewComboBoxDisplayStyle.Nothing;
            _conditionTypeColumn.ValueType        = typeof(string);
            _conditionTypeColumn.Visible          = CriteriaList.QueryBuilder.CriteriaListOptions.ConditionTypeColumnWidth > 0;
            
            // Set up the Condition column
            _conditionColumn.Name                 = "Criteria";
            _conditionColumn.HeaderText           = Helpers.Localizer.GetString("strCriteriaCriteria", Helpers.strCriteriaCriteria);
            _conditionColumn.Width                = CriteriaList.QueryBuilder.CriteriaListOptions.ConditionColumnWidth;
            _conditionColumn.SortMode             = DataGridViewColumnSortMode.NotSortable;
            _conditionColumn.ValueType            = typeof(string);
            _conditionColumn.Visible              = CriteriaList.QueryBuilder.CriteriaListOptions.ConditionColumnWidth > 0;
            
            // The add order fixes each column's index. The CriteriaListControlColumns casts and
            // the hard-coded indexes 0, 1, 2, 4, 5, 6, 7, 8 and 9 used elsewhere depend on this
            // order.
            Columns.Add(_outputColumn);                
            Columns.Add(_expressionColumn);
            Columns.Add(_aggregateColumn);
            Columns.Add(_aliasColumn);                
            Columns.Add(_sortTypeColumn);                
            Columns.Add(_sortOrderColumn);
            Columns.Add(_groupingColumn);                
            Columns.Add(_groupingTypeColumn);
            Columns.Add(_conditionTypeColumn);
            Columns.Add(_conditionColumn);
            // Adds InitialOrColumnsCount Or columns after the first condition column. With a count
            // of 2, the grid starts with columns 0 to 11.
            for (int i = 0; i < CriteriaList.QueryBuilder.CriteriaListOptions.InitialOrColumnsCount; ++i)
            {
                AddConditionColumn();
            }
            AutoSizeColumnsMode = CriteriaList.QueryBuilder.CriteriaListOptions.AutoSizeColumns ? DataGridViewAutoSizeColumnsMode.AllCells : DataGridViewAutoSizeColumnsMode.None;
            // One row exists before any item is loaded. FillList later sets the count to the
            // number of criteria items.
            RowCount            = 1;
            ResumeLayout(false);            
            
            // Hooked only after all setup, so widths assigned during construction are not written
            // back into the options.
            ColumnWidthChanged += new DataGridViewColumnEventHandler(ColumnWidthChangedEventHandler);
            // The query builder is notified last, when columns and rows exist, so its handlers see
            // a fully built grid.
            _criteriaList.QueryBuilder.OnCriteriaListControlInitialization(_criteriaList.QueryBuilder, this); 
        }
        /// <summary>
        /// Cancels any edit and drops all virtual rows before the base disposal. Exceptions from
        /// that step are swallowed, so base.Dispose always runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _isDisposing = true;
            try
            {
                CancelEdit();
                RowCount = 0;
            }
            catch
            {
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Sets no strip in the event args. It asks the row's item to build its menu, then has the
        /// query builder show it at the mouse position. Header rows and rows past the items get no
        /// menu.
        /// </summary>
        protected override void OnCellContextMenuStripNeeded(DataGridViewCellContextMenuStripNeededEventArgs e)
        {
            if (e.RowIndex >= 0 && e.RowIndex < CriteriaList.Items.Count)
            {
                CriteriaList.Items[e.RowIndex].GetPopupMenu();
                CriteriaList.QueryBuilder.PopupMenuPopup(this, CriteriaList.Items[e.RowIndex], this.PointToClient(Control.MousePosition));                
            }
        }
        /// <summary>
        /// Empty and without a base call, so cell format or parse errors raise no default error
        /// dialog and are dropped.
        /// </summary>
        protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e)
        {
        }
        /// <summary>
        /// The grid reuses editing controls between cells, so every handler is removed before it is
        /// added again. Without the removal, each cell visit would add another subscription and the
        /// handlers would run several times.
        /// </summary>
        protected override void OnEditingControlShowing(DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is DataGridViewComboBoxEditingControl)
            {
                DataGridViewComboBoxEditingControl cb = (DataGridViewComboBoxEditingControl)e.Control;
                // Column 1 with direct editing disabled uses DropDownList, so only listed entries
                // can be picked. Every other combo accepts free text.
                if (CurrentCell.ColumnIndex == 1 && _disableExpressionDirectEditing)
                {
                    cb.DropDownStyle = ComboBoxStyle.DropDownList;
                }
                else
                {
                    cb.DropDownStyle = ComboBoxStyle.DropDown;
                }
                // OwnerDrawVariable sends item painting through ComboBox_DrawItem, which draws the
                // table and field icons.
                cb.DrawMode = DrawMode.OwnerDrawVariable;
                cb.DrawItem -= new DrawItemEventHandler(ComboBox_DrawItem);
                cb.DrawItem += new DrawItemEventHandler(ComboBox_DrawItem);
                // The list is refilled each time the control is shown because its entries depend
                // on the current row and the query's present data sources and sort state.
                FillCombobox(cb);
                // Selects the entry whose text exactly matches the cell's value. FindStringExact
                // returns -1 when nothing matches, which leaves no selection.
                cb.SelectedIndex = cb.FindStringExact((string)this[CurrentCell.ColumnIndex, CurrentCell.RowIndex].Value);
                cb.TextChanged -= new EventHandler(ComboBox_TextChanged);
                cb.TextChanged += new EventHandler(ComboBox_TextChanged);
                cb.SelectedIndexChanged -= new EventHandler(ComboBox_SelectedIndexChanged);
                cb.SelectedIndexChanged += new EventHandler(ComboBox_SelectedIndexChanged);
                cb.KeyDown -= new KeyEventHandler(ComboBox_KeyDown);
                cb.KeyDown += new KeyEventHandler(ComboBox_KeyDown);
                if (e.Control is ComboBoxWithButtonEditingControl)
                {
                    ComboBoxWithButtonEditingControl cbb = (ComboBoxWithButtonEditingControl)e.Control;
                    cbb.ButtonClicked -= new EventHandler(EditingControlButtonClickedEventHandler);
                    cbb.ButtonClicked += new EventHandler(EditingControlButtonClickedEventHandler);
                }
            }
            else if (e.Control is TextBoxWithButtonEditingControl)
            {
                TextBoxWithButtonEditingControl tb = (TextBoxWithButtonEditingControl)e.Control;
                tb.ButtonClicked -= new EventHandler(EditingControlButtonClickedEventHandler);
                tb.ButtonClicked += new EventHandler(EditingControlButtonClickedEventHandler);
                // For the button text box, the read-only lock covers the expression column and the
                // condition columns from 9 on. The button stays clickable, so the builder can
                // still set the value.
                if ((CurrentCell.ColumnIndex == 1 && _disableExpressionDirectEditing) || CurrentCell.ColumnIndex >= 9 && _disableConditionDirectEditing)
                {
                    tb.ReadOnly = true;
                }
            }
            else if (e.Control is DataGridViewTextBoxEditingControl)
            {
                DataGridViewTextBoxEditingControl tb = (DataGridViewTextBoxEditingControl)e.Control;
                // Plain text boxes are read-only only in condition columns; the alias column is
                // always typeable here.
                tb.ReadOnly = CurrentCell.ColumnIndex >= 9 && _disableConditionDirectEditing;
            }
            // Only expression and condition cells get the custom context menu, and only they
            // become _lastEditingControl, which the menu handlers act on.
            if (CurrentCell.ColumnIndex == 1 || CurrentCell.ColumnIndex >= 9)
            {
                // The menu starts empty. Its items are built in MenuPopupEventHandler each time it
                // opens, so they match the current cell and text selection.
                ContextMenu cm = new ContextMenu();
                cm.Popup -= new EventHandler(MenuPopupEventHandler);
                cm.Popup += new EventHandler(MenuPopupEventHandler);
                e.Control.ContextMenu = cm;
                _lastEditingControl = e.Control;
            }
            base.OnEditingControlShowing(e);
        }
        /// <summary>
        /// Paints each item, using highlight colors when selected. In an open list,
        /// CustomComboBoxItem rows use the item height as the icon width. A table row draws the
        /// table icon with text one height in. A field row draws the bullet one height in and its
        /// text at twice the height minus 2. For example, with 16-pixel items the bullet is at x 16
        /// and the field text at x 30, which indents fields under their table.
        /// </summary>
        private void ComboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            DataGridViewComboBoxEditingControl cb = (DataGridViewComboBoxEditingControl)sender;
            Color tClr;
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);
                tClr = SystemColors.HighlightText;
            }
            else
            {
                e.Graphics.FillRectangle(SystemBrushes.Window, e.Bounds);
                tClr = cb.ForeColor;
            }
            // Index -1 is the edit portion with no item behind it, so only the background is
            // filled.
            if (e.Index != -1)
            {
                if (cb.Items[e.Index] is CustomComboBoxItem)
                {
                    CustomComboBoxItem item = (CustomComboBoxItem)cb.Items[e.Index];
                    if (cb.DroppedDown)
                    {
                        Icon b = Resources.bullet;
                        Icon t = Resources.table;
                        Rectangle br = e.Bounds;
                        br.Width = e.Bounds.Height;
                        Rectangle tr = e.Bounds;
                        tr.X += e.Bounds.Height;
                        tr.Width -= e.Bounds.Height;
                        // The all-columns entry is drawn as plain text without an icon, still
                        // shifted one item height to the right.
                        if (item.Table == "*")
                        {
                            TextRenderer.DrawText(e.Graphics, item.Table, cb.Font, tr, tClr, TextFormatFlags.Default);
                        }
                        else if (item.Field == "*" || String.IsNullOrEmpty(item.Field))
                        {
                            e.Graphics.DrawIcon(t, br.X, br.Y);
                            TextRenderer.DrawText(e.Graphics, item.ToString(), cb.Font, tr, tClr, TextFormatFlags.Default);
                        }
                        else
                        {
                            br.X += e.Bounds.Height;
                            e.Graphics.DrawIcon(b, br.X, br.Y);
                            tr.X     += (e.Bounds.Height - 2);
                            tr.Width -= (e.Bounds.Height - 2);
                            TextRenderer.DrawText(e.Graphics, item.Field, cb.Font, tr, tClr, TextFormatFlags.Default);
                        }
                    }
                    else
                    {
                        // With the list closed, the item's ToString text is drawn across the full
                        // bounds with no icons.
                        TextRenderer.DrawText(e.Graphics, item.ToString(), cb.Font, e.Bounds, tClr, TextFormatFlags.Default);
                    }
                }
                else
                {
                    // Entries that are not custom items are plain strings, such as the aggregate,
                    // sort and grouping names, and are drawn as text.
                    TextRenderer.DrawText(e.Graphics, (string)cb.Items[e.Index], cb.Font, e.Bounds, tClr, TextFormatFlags.Default);
                }
            }
        }
        /// <summary>
        /// Commits the typed text first, so the item's expression or condition AST matches what is
        /// shown before subqueries are looked up. If that AST has no subqueries, the expression
        /// builder opens at once. Otherwise a popup appears just below the editing control's
        /// button, listing the builder, a separator and one entry per subquery.
        /// </summary>
        private void EditingControlButtonClickedEventHandler(object sender, EventArgs e)
        {
            CommitEdit(DataGridViewDataErrorContexts.Commit);
            RefreshEdit();
            if (CurrentCell.ColumnIndex == 1 || CurrentCell.ColumnIndex >= 9) 
            {
                CriteriaItem item = GetCriteriaItemForRow(CurrentCell.RowIndex);
                if (item == null)
                {
                    return;
                }
                AstNode root;
                if (CurrentCell.ColumnIndex == 1)
                {
                    root = item.astExpression;
                }
                else if (CurrentCell.ColumnIndex >= 9)
                {
                    // A condition column beyond the item's existing conditions has no AST yet, so
                    // it is treated as having no subqueries.
                    if ((CurrentCell.ColumnIndex - 9) < item.ConditionCount)
                    {
                        root = item.GetASTCondition(CurrentCell.ColumnIndex - 9);
                    }
                    else
                    {
                        root = null;
                    }
                }
                else
                {
                    root = null;
                }
                ArrayList subQueries = new ArrayList();
                if (root != null)
                {
                    item.GetSubqueriesByRootNode(root, subQueries);
                }
                if (subQueries.Count == 0)
                {
                    FireExpressionBuilderEvent(this, EventArgs.Empty);
                }
                else
                {
                    item.QueryBuilder.PopupMenuClear();
                    item.QueryBuilder.PopupMenuAddItem(null, Helpers.Localizer.GetString("strExpressionBuilder", Helpers.strExpressionBuilder), new EventHandler(FireExpressionBuilderEvent), true, false, true, null);
                    item.QueryBuilder.PopupMenuAddItem(null, "-", null, false, false, true, null);
                    item.FillQueriesMenuItems(null, subQueries);
                    item.QueryBuilder.PopupMenuCompleted();
                    // The button bounds are relative to the editing control. Converting them to
                    // screen coordinates and then to this grid's client coordinates gives the
                    // popup position in the grid's own space.
                    Rectangle btnScreenRect = ((Control)sender).RectangleToScreen(((IEditingControlWithAdditionalButton)sender).Button.Bounds);
                    btnScreenRect = this.RectangleToClient(btnScreenRect);
                    item.QueryBuilder.PopupMenuPopup(this, this.CriteriaList, new Point(btnScreenRect.Left, btnScreenRect.Bottom));
                }
            }
        }
        /// <summary>
        /// Rebuilds the menu on every open. The builder entry appears only where that column kind
        /// has the builder enabled, Insert Subquery is always added, and the Edit submenu appears
        /// only for plain text box editors. Each Edit command is enabled from the editor's undo
        /// state, the current selection or the clipboard. The query builder then gets the finished
        /// menu to adjust for the current item.
        /// </summary>
        private void MenuPopupEventHandler(object sender, EventArgs e)
        {
            ContextMenu cm = (ContextMenu)sender;
            cm.MenuItems.Clear();
            if (((CurrentCell.ColumnIndex == 1 && _showExpressionButton) || (CurrentCell.ColumnIndex >= 9 && _showConditionButton)))
            {
                cm.MenuItems.Add(Helpers.Localizer.GetString("strExpressionBuilder", Helpers.strExpressionBuilder), new EventHandler(FireExpressionBuilderEvent)).DefaultItem = true;
            }
            cm.MenuItems.Add(Helpers.Localizer.GetString("strInsertSubQuery", Helpers.strInsertSubQuery), new EventHandler(InsertSubQueryEventHandler));
            if (_lastEditingControl is DataGridViewTextBoxEditingControl)
            {
                MenuItem mi = cm.MenuItems.Add(Helpers.Localizer.GetString("strEditSubMenu", Helpers.strEditSubMenu));
                mi.MenuItems.Add(Helpers.Localizer.GetString("strUndo", Helpers.strUndo), new EventHandler(UndoEventHandler)).Enabled = ((TextBox)_lastEditingControl).CanUndo;                
                mi.MenuItems.Add("-");                
                mi.MenuItems.Add(Helpers.Localizer.GetString("strCut", Helpers.strCut), new EventHandler(CutEventHandler)).Enabled = ((TextBox)_lastEditingControl).SelectionLength > 0;
                mi.MenuItems.Add(Helpers.Localizer.GetString("strCopy", Helpers.strCopy), new EventHandler(CopyEventHandler)).Enabled = ((TextBox)_lastEditingControl).SelectionLength > 0;
                mi.MenuItems.Add(Helpers.Localizer.GetString("strPaste", Helpers.strPaste), new EventHandler(PasteEventHandler)).Enabled = Clipboard.ContainsText();
                mi.MenuItems.Add(Helpers.Localizer.GetString("strDelete", Helpers.strDelete), new EventHandler(DeleteEventHandler)).Enabled = ((TextBox)_lastEditingControl).SelectionLength > 0;
                mi.MenuItems.Add("-");
                // Select All is disabled only when the whole text is already selected. For empty
                // text, length 0 equals selection 0, so it is disabled.
                mi.MenuItems.Add(Helpers.Localizer.GetString("strSelectAll", Helpers.strSelectAll), new EventHandler(SelectAllEventHandler)).Enabled = ((TextBox)_lastEditingControl).SelectionLength != _lastEditingControl.Text.Length;        
            }
            CriteriaList.QueryBuilder.ValidatePopupMenu(((ContextMenu)sender).SourceControl, CriteriaList.Items[CurrentCell.RowIndex], cm);
        }
        /// <summary>
        /// Opens the custom expression builder for the current cell through the query builder.
        /// RefreshEdit afterwards reloads the editor, so a value set by the builder shows at once.
        /// </summary>
        private void FireExpressionBuilderEvent(object sender, EventArgs e)
        {
            CriteriaItem item = GetCriteriaItemForRow(CurrentCell.RowIndex);
            if (item == null)
            {
                return;
            }
            // The condition number is the column minus 9. The expression column gives -8, which is
            // clamped to -1, so the builder receives -1 for the expression and 0 onward for
            // conditions.
            int conditionNo = CurrentCell.ColumnIndex - 9;
            if (conditionNo < -1)
            {
                conditionNo = -1;
            }
            string value = CurrentCell.ColumnIndex == 1 ? item.ExpressionString : item.ConditionStrings[conditionNo];
            CriteriaList.QueryBuilder.OnCustomExpressionBuilder(CriteriaList.QueryBuilder, item, conditionNo, value);
            RefreshEdit();
        }
        /// <summary>
        /// Inserts a subquery template at the caret of the last expression or condition editor,
        /// then commits it so the model parses the new text. Any exception in the process is
        /// swallowed.
        /// </summary>
        private void InsertSubQueryEventHandler(object sender, EventArgs e)
        {
            if (_lastEditingControl == null)
            {
                return;
            }
            try
            {
                int columnNo = CurrentCell.ColumnIndex;
                string value = "";
                string str;
                int selectionStart = 0;
                int selectionLength = 0;
                if (_lastEditingControl is DataGridViewComboBoxEditingControl)
                {
                    value = _lastEditingControl.Text;
                    selectionStart = ((DataGridViewComboBoxEditingControl)_lastEditingControl).SelectionStart;
                    selectionLength = ((DataGridViewComboBoxEditingControl)_lastEditingControl).SelectionLength;
                }
                else if (_lastEditingControl is TextBoxWithButtonEditingControl)
                {
                    value = _lastEditingControl.Text;
                    selectionStart = ((TextBoxWithButtonEditingControl)_lastEditingControl).SelectionStart;
                    selectionLength = ((TextBoxWithButtonEditingControl)_lastEditingControl).SelectionLength;
                }
                else if (_lastEditingControl is DataGridViewTextBoxEditingControl)
                {
                    value = _lastEditingControl.Text;
                    selectionStart = ((DataGridViewTextBoxEditingControl)_lastEditingControl).SelectionStart;
                    selectionLength = ((DataGridViewTextBoxEditingControl)_lastEditingControl).SelectionLength;
                }
                // If the selection sits directly between a pair of parentheses, only the inner
                // text is inserted. For example, in "IN ()" with the caret at 4, value[3] is '('
                // and value[4] is ')', so the text becomes "IN (Select From)".
                if (value.Length > 0 && selectionStart > 0 && selectionStart <= value.Length &&
                            value[selectionStart - 1] == '(' &&
                            (selectionStart + selectionLength) < value.Length &&
                            value[selectionStart + selectionLength] == ')')
                {
                    str = "Select From";
                }
                else
                {
                    // Otherwise a condition cell gets a whole In predicate, and the expression
                    // cell gets a parenthesized subquery.
                    if (columnNo >= 9)
                    {
                        str = "In (Select From)";
                    }
                    else
                    {
                        str = "(Select From)";
                    }
                }
                // Assigning SelectedText replaces any selected text. The inserted text is then
                // selected from the original start, so it stays highlighted for the user to edit.
                if (_lastEditingControl is DataGridViewComboBoxEditingControl)
                {
                    ((DataGridViewComboBoxEditingControl)_lastEditingControl).SelectedText = str;
                    ((DataGridViewComboBoxEditingControl)_lastEditingControl).SelectionStart = selectionStart;
                    ((DataGridViewComboBoxEditingControl)_lastEditingControl).SelectionLength = str.Length;
                }
                else if (_lastEditingControl is TextBoxWithButtonEditingControl)
                {
                    ((TextBoxWithButtonEditingControl)_lastEditingControl).SelectedText = str;
                    ((TextBoxWithButtonEditingControl)_lastEditingControl).SelectionStart = selectionStart;
                    ((TextBoxWithButtonEditingControl)_lastEditingControl).SelectionLength = str.Length;
                }
                else if (_lastEditingControl is DataGridViewTextBoxEditingControl)
                {
                    ((DataGridViewTextBoxEditingControl)_lastEditingControl).SelectedText = str;
                    ((DataGridViewTextBoxEditingControl)_lastEditingControl).SelectionStart = selectionStart;
                    ((DataGridViewTextBoxEditingControl)_lastEditingControl).SelectionLength = str.Length;
                }
                // CommitEdit pushes the new text into the item through OnCellValuePushed;
                // RefreshEdit then reloads the editor from the model.
                CommitEdit(DataGridViewDataErrorContexts.Commit);
                RefreshEdit();
            }
            catch { }
        }
        /// <summary>
        /// The Edit commands cast to TextBox because the Edit submenu is only built for text box
        /// editors. Each one swallows exceptions, so an exception from a command does not reach the
        /// menu.
        /// </summary>
        private void UndoEventHandler(object sender, EventArgs e)
        {
            if (_lastEditingControl != null)
            {
                try
                {
                    ((TextBox)_lastEditingControl).Undo();
                }
                catch { }
            }
        }
        private void CutEventHandler(object sender, EventArgs e)
        {
            if (_lastEditingControl != null)
            {
                try
                {
                    ((TextBox)_lastEditingControl).Cut();
                }
                catch { }
            }
        }
        private void CopyEventHandler(object sender, EventArgs e)
        {
            if (_lastEditingControl != null)
            {
                try
                {
                    ((TextBox)_lastEditingControl).Copy();
                }
                catch { }
            }
        }
        private void PasteEventHandler(object sender, EventArgs e)
        {
            if (_lastEditingControl != null)
            {
                try
                {
                    ((TextBox)_lastEditingControl).Paste();
                }
                catch { }
            }
        }
        /// <summary>
        /// Deletes by replacing the selection with an empty string, which leaves the clipboard
        /// untouched, unlike Cut.
        /// </summary>
        private void DeleteEventHandler(object sender, EventArgs e)
        {
            if (_lastEditingControl != null)
            {
                try
                {
                    ((TextBox)_lastEditingControl).SelectedText = "";
                }
                catch { }
            }
        }
        /// <summary>
        /// Selects the editor's full text without moving it to the clipboard.
        /// </summary>
        private void SelectAllEventHandler(object sender, EventArgs e)
        {
            if (_lastEditingControl != null)
            {
                try
                {
                    ((TextBox)_lastEditingControl).SelectAll();
                }
                catch { }

            }
        }
        /// <summary>
        /// Up and Down on a closed list are passed to the grid's key handling, so they move between
        /// rows instead of changing the list selection; on an open list they still browse entries.
        /// Alt+Insert inserts an empty item at the current row, but not on the last row.
        /// </summary>
        private void ComboBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                if (!((ComboBox)sender).DroppedDown)
                {
                    OnKeyDown(e);
                    e.Handled = true;
                }
            }
            else if (e.Alt && !e.Shift && !e.Control && e.KeyCode == Keys.Insert && CurrentCell != null && CurrentCell.RowIndex < CriteriaList.Count && CurrentCell.RowIndex < CriteriaList.Count - 1)
            {
                CriteriaList[CurrentCell.RowIndex].MenuHandlerInsertEmpty(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Marks the cell dirty on every keystroke, so free text typed into a combo is committed
        /// and pushed even when no list entry was picked.
        /// </summary>
        private void ComboBox_TextChanged(object sender, EventArgs e)
        {
            NotifyCurrentCellDirty(true);
        }
        /// <summary>
        /// Table heading entries with an empty field only group the fields below them, so picking
        /// one clears the selection. A table's '*' entry and the top-level '*' entry stay
        /// selectable.
        /// </summary>
        private void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataGridViewComboBoxEditingControl cb = (DataGridViewComboBoxEditingControl)sender;
            if (cb.SelectedIndex != -1 && cb.Items[cb.SelectedIndex] is CustomComboBoxItem)
            {
                CustomComboBoxItem item = (CustomComboBoxItem)cb.Items[cb.SelectedIndex];
                if (item.Table != "*" && String.IsNullOrEmpty(item.Field))
                {
                    cb.SelectedIndex = -1;
                }
            }
        }
        /// <summary>
        /// A combo cell only accepts values contained in its column's Items. Typed text that is not
        /// listed yet is therefore added before validation finishes; otherwise it would raise a
        /// data error and be dropped.
        /// </summary>
        protected override void OnCellValidating(DataGridViewCellValidatingEventArgs e)
        {
            if (Columns[e.ColumnIndex] is DataGridViewComboBoxColumn)
            {
                string value = e.FormattedValue as string;
                DataGridViewComboBoxColumn col = (DataGridViewComboBoxColumn)Columns[e.ColumnIndex];
                if ((value != null) && !col.Items.Contains(value))
                {
                    col.Items.Add(value);
                }
            }
        }
        /// <summary>
        /// Clears error text left on the row once a cell passes validation.
        /// </summary>
        protected override void OnCellValidated(DataGridViewCellEventArgs e)
        {
            Rows[e.RowIndex].ErrorText = null;
        }
        /// <summary>
        /// Maps a grid column to the matching CriteriaItem property and returns null for rows past
        /// the list. Output is Indeterminate when the item has no parsed expression or cannot be
        /// selected. Any column past Criteria for reads ConditionStrings[column - 9], so column 11
        /// reads condition 2.
        /// </summary>
        private object GetCellValueInternal(int column, int row)
        {
            object ret = null;
            CriteriaItem criteria = GetCriteriaItemForRow(row);
            if (criteria != null)
            {
                switch ((CriteriaListControlColumns)column)
                {
                    case CriteriaListControlColumns.Output:
                        if (criteria.astExpression == null || !criteria.IsCanSelect())
                        {
                            ret = CheckState.Indeterminate;
                        }
                        else if (criteria.Select)
                        {
                            ret = CheckState.Checked;
                        }
                        else
                        {
                            ret = CheckState.Unchecked;
                        }
                        break;

                    case CriteriaListControlColumns.Expression:
                        ret = criteria.ExpressionString;
                        break;

                    case CriteriaListControlColumns.Aggregate:
                        ret = criteria.AggregateString;
                        break;

                    case CriteriaListControlColumns.Alias:
                        ret = criteria.AliasString;
                        break;

                    case CriteriaListControlColumns.SortType:
                        ret = criteria.SortTypeString;
                        break;

                    case CriteriaListControlColumns.SortOrder:
                        ret = criteria.SortOrderString;
                        break;

                    case CriteriaListControlColumns.Grouping:
                        if (criteria.Grouping)
                        {
                            ret = CheckState.Checked;
                        }
                        else
                        {
                            ret = CheckState.Unchecked;
                        }
                        break;

                    case CriteriaListControlColumns.GroupingType:
                        ret = criteria.GroupingTypeString;
                        break;

                    case CriteriaListControlColumns.ConditionType:
                        // Condition type text is looked up in Helpers.ConditionTypes by the enum's
                        // integer value; OnCellValuePushed compares against the same table when
                        // writing back.
                        ret = Helpers.ConditionTypes[(int)criteria.ConditionType];
                        break;

                    default:
                        ret = criteria.ConditionStrings[column - 9];
                        break;
                }
            }
            return ret;
        }
        /// <summary>
        /// Returns nothing while this control or its query builder is being disposed. For combo
        /// columns, the value is also added to the column's Items, so the cell can display text
        /// that is not in its drop-down list.
        /// </summary>
        protected override void OnCellValueNeeded(DataGridViewCellValueEventArgs e)
        {
            if (_isDisposing || (CriteriaList.QueryBuilder != null && CriteriaList.QueryBuilder.IsDisposing))
            {
                return;
            }
            if (GetCriteriaItemForRow(e.RowIndex) != null)
            {
                object ret = GetCellValueInternal(e.ColumnIndex, e.RowIndex);
                switch ((CriteriaListControlColumns)e.ColumnIndex)
                {
                    case CriteriaListControlColumns.Expression:
                    case CriteriaListControlColumns.Aggregate:
                    case CriteriaListControlColumns.SortType:
                    case CriteriaListControlColumns.SortOrder:
                    case CriteriaListControlColumns.GroupingType:
                    case CriteriaListControlColumns.ConditionType:
                        UpdateComboBoxColumnItems(e.ColumnIndex, ret.ToString());
                        break;
                }
                e.Value = ret;
            }
            base.OnCellValueNeeded(e);
        }
        /// <summary>
        /// Items only ever grow; values are never removed, so each combo column's shared list
        /// collects every value shown or typed.
        /// </summary>
        private void UpdateComboBoxColumnItems(int column, string value)
        {
            if (Columns[column] is DataGridViewComboBoxColumn)
            {
                DataGridViewComboBoxColumn col = (DataGridViewComboBoxColumn)Columns[column];
                if (!col.Items.Contains(value))
                {
                    col.Items.Add(value);
                }
            }
        }
        /// <summary>
        /// oldValue is read from the model before anything changes. The changing hook may replace
        /// newValue or set cancel; on cancel, e.Value is put back and nothing is written, repainted
        /// or reported as changed. Check box values become bools, and any condition type text other
        /// than the Where text becomes Having.
        /// </summary>
        protected override void OnCellValuePushed(DataGridViewCellValueEventArgs e)
        {
            object oldValue = GetCellValueInternal(e.ColumnIndex, e.RowIndex);
            object newValue = e.Value;
            if (e.RowIndex < CriteriaList.Count)
            {
                CriteriaItem criteria = GetCriteriaItemForRow(e.RowIndex);
                bool cancel = false;
                criteria.QueryBuilder.OnGridCellValueChanging(criteria.QueryBuilder, criteria.CriteriaList.UnionSubQuery, criteria.CriteriaList, criteria, e.ColumnIndex, e.RowIndex, oldValue, ref newValue, ref cancel);
                if (cancel)
                {
                    e.Value = oldValue;
                    return;
                }
                switch ((CriteriaListControlColumns)e.ColumnIndex)
                {
                    case CriteriaListControlColumns.Output:
                        // Output, aggregate, grouping and condition type go through the
                        // UI-suffixed setters. The other columns assign the string properties
                        // directly.
                        criteria.SelectUI = (CheckState)newValue == CheckState.Checked;
                        break;
                    case CriteriaListControlColumns.Expression:
                        criteria.ExpressionString = newValue as string;
                        break;
                    case CriteriaListControlColumns.Aggregate:
                        criteria.AggregateStringUI = newValue as string;
                        break;
                    case CriteriaListControlColumns.Alias:
                        criteria.AliasString = newValue as string;
                        break;
                    case CriteriaListControlColumns.SortType:
                        criteria.SortTypeString = newValue as string;
                        break;
                    case CriteriaListControlColumns.SortOrder:
                        criteria.SortOrderString = newValue as string;
                        break;
                    case CriteriaListControlColumns.Grouping:
                        criteria.GroupingUI = (CheckState)newValue == CheckState.Checked;
                        break;
                    case CriteriaListControlColumns.GroupingType:
                        criteria.GroupingTypeString = newValue as string;
                        break;
                    case CriteriaListControlColumns.ConditionType:
                        if ((newValue as string) == Helpers.ConditionTypes[(int)ConditionType.Where])
                        {
                            criteria.ConditionTypeUI = ConditionType.Where;
                        }
                        else
                        {
                            criteria.ConditionTypeUI = ConditionType.Having;
                        }
                        break;
                    default:
                        criteria.ConditionStrings[e.ColumnIndex - 9] = newValue as string;
                        break;
                }
                criteria.QueryBuilder.OnGridCellValueChanged(criteria.QueryBuilder, criteria.CriteriaList.UnionSubQuery, criteria.CriteriaList, criteria, e.ColumnIndex, e.RowIndex, oldValue, newValue);
            }
            base.OnCellValuePushed(e);
            // Repaints the whole row, since one edit, such as a new expression, can change what
            // the other cells of that item show.
            InvalidateRow(e.RowIndex);
        }
        /// <summary>
        /// Uses the current cell rather than the event's indices. Setting Cancel keeps the editing
        /// control from opening.
        /// </summary>
        protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
        {
            e.Cancel = !CanEditCell(CurrentCell.ColumnIndex, CurrentCell.RowIndex);
            base.OnCellBeginEdit(e);
        }
        /// <summary>
        /// Returns null for negative indexes and for rows at or past the item count, so callers
        /// also use it as a bounds check.
        /// </summary>
        private CriteriaItem GetCriteriaItemForRow(int row)
        {
            if (row >= 0 && row < CriteriaList.Count)
            {
                return CriteriaList[row];
            }
            return null;
        }
        /// <summary>
        /// Output and Grouping are never edited in place; OnCellClick toggles them instead.
        /// Aggregate, grouping type, condition type and conditions need a parsed expression, and
        /// condition type and conditions also need the item to support conditions. The expression
        /// cell is always editable, and rows past the items are never editable.
        /// </summary>
        private bool CanEditCell(int column, int row)
        {
            CriteriaItem criteria = GetCriteriaItemForRow(row);
            if (criteria != null)
            {
                criteria = _criteriaList.Items[row];

                switch ((CriteriaListControlColumns)column)
                {
                    case CriteriaListControlColumns.Output:
                        return false;
                    case CriteriaListControlColumns.Expression:
                        return true;
                    case CriteriaListControlColumns.Aggregate:
                        return criteria.astExpression != null;
                    case CriteriaListControlColumns.Alias:
                        return criteria.IsSupportsAlias();
                    case CriteriaListControlColumns.SortType:
                        return criteria.IsCanSort();
                    case CriteriaListControlColumns.SortOrder:
                        return criteria.IsCanSort();
                    case CriteriaListControlColumns.Grouping:
                        return false;
                    case CriteriaListControlColumns.GroupingType:
                        return criteria.astExpression != null;
                    case CriteriaListControlColumns.ConditionType:
                        return criteria.astExpression != null && criteria.IsSupportConditions();
                }
                // Any column past the named ones is a condition column and follows the condition
                // rule.
                return column >= 9 && (criteria.astExpression != null && criteria.IsSupportConditions());
            }
            return false;
        }
        public int AddRow()
        {
            return Rows.Add();
        }
        /// <summary>
        /// Appends one Or condition column and returns its index. It takes the first condition
        /// column's configured width and button choice, and it is hidden when that width is zero.
        /// </summary>
        public int AddConditionColumn()
        {
            DataGridViewColumn col;
            if (_showConditionButton)
            {
                col = new TextBoxWithButtonColumn();
            }
            else
            {
                col = new DataGridViewTextBoxColumn();
            }
            col.HeaderText = Helpers.Localizer.GetString("strCriteriaOr", Helpers.strCriteriaOr);
            col.Width      = CriteriaList.QueryBuilder.CriteriaListOptions.ConditionColumnWidth;
            col.SortMode   = DataGridViewColumnSortMode.NotSortable;
            col.ValueType  = typeof(string);
            col.Visible    = CriteriaList.QueryBuilder.CriteriaListOptions.ConditionColumnWidth > 0;

            return Columns.Add(col);
        }
        public void Clear()
        {
            Rows.Clear();
        }
        /// <summary>
        /// Refills the editing combo for the current cell. Column 1 lists an optional '*' entry,
        /// then a heading and the fields for each data source. Columns 2, 4, 5, 7 and 8 list
        /// aggregates, sort types, sort positions, grouping types, and Where or Having. Other
        /// columns, and rows past the items, get an empty list.
        /// </summary>
        public void FillCombobox(DataGridViewComboBoxEditingControl cb)
        {
            int rowno = CurrentCell.RowIndex;
            int colno = CurrentCell.ColumnIndex;
            cb.Items.Clear();
            if (rowno >= CriteriaList.Count)
            {
                return;
            }
            if (colno < 0 || colno >= this.Columns.Count)
            {
                return;
            }
            CriteriaItem criteria = GetCriteriaItemForRow(rowno);
            if (colno == 1) //Field/Expression combobox
            {
                if (CriteriaList.QueryBuilder.SyntaxProvider != null &&
                    CriteriaList.QueryBuilder.SyntaxProvider.IsSupportAllTableFieldsSelection() &&
                    !CriteriaList.QueryBuilder.FieldListOptions.HideAsteriskItem)
                {
                    cb.Items.Add(new CustomComboBoxItem("*"));
                }
                ArrayList ds = new ArrayList();
                // Collects the data sources from the FROM clause of this item's own union
                // subquery.
                criteria.CriteriaList.UnionSubQuery.FromClause.GetDatasources(ds);
                for (int i = 0; i < ds.Count; ++i)
                {
                    string caption;
                    DataSource datasource = (DataSource)ds[i];
                    SQLAliasObjectAlias alias = datasource.AliasAST;
                    // The caption is the alias SQL when the source has an alias, else the object's
                    // qualified name. Sources that are not DataSourceObject and have no usable
                    // alias are skipped.
                    if (alias == null)
                    {
                        if (!(datasource is DataSourceObject))
                        {
                            continue;
                        }
                        caption = ((SQLFromObject)datasource.FromSource).FromObj.QualifiedName;
                    }
                    else
                    {
                        caption = alias.Alias.SimpleSQL(alias.SQLContext.SQLBuilderExpression);
                    }
                    if (String.IsNullOrEmpty(caption))
                    {
                        if (!(datasource is DataSourceObject))
                        {
                            continue;
                        }
                        caption = ((SQLFromObject)datasource.FromSource).FromObj.QualifiedName;
                    }
                    // With a syntax provider, the heading carries '*' so picking it selects all
                    // columns of that source. When asterisks are hidden or unsupported, it gets an
                    // empty field, and ComboBox_SelectedIndexChanged then refuses the pick. With
                    // no syntax provider, no heading is added.
                    if (CriteriaList.QueryBuilder.SyntaxProvider != null)
                    {
                        if (CriteriaList.QueryBuilder.SyntaxProvider.IsSupportAllTableFieldsSelection() && !CriteriaList.QueryBuilder.FieldListOptions.HideAsteriskItem)
                        {
                            cb.Items.Add(new CustomComboBoxItem(caption, "*"));
                        }
                        else
                        {
                            cb.Items.Add(new CustomComboBoxItem(caption, ""));
                        }
                    }
                    for (int j = 0; j < datasource.FromSource.FieldList.Count; j++)
                    {
                        string fieldname = null;
                        MetadataField field = datasource.FromSource.FieldList[j];
                        // Alternate names are used only when UseAltNames is on and the field has
                        // one. The name stays unquoted when quoting is Never, or when it is a
                        // valid identifier and quoting is not All; otherwise it is wrapped in the
                        // provider's quote characters.
                        if (CriteriaList.QueryBuilder.UseAltNames && !String.IsNullOrEmpty(field.AltName))
                        {
                            if (CriteriaList.SQLContext.SQLBuilderExpression.QuoteIdentifiers == IdentQuotation.Never ||
                                (CriteriaList.SQLContext.IsValidIdent(field.AltName) &&
                                 CriteriaList.SQLContext.SQLBuilderExpression.QuoteIdentifiers != IdentQuotation.All))
                            {
                                fieldname = field.AltName;
                            }
                            else
                            {
                                fieldname = CriteriaList.SQLContext.SyntaxProvider.QuoteBegin + field.AltName + CriteriaList.SQLContext.SyntaxProvider.QuoteEnd;
                            }
                        }
                        // Falls back to the field's qualified name when no alternate name was
                        // chosen.
                        if (String.IsNullOrEmpty(fieldname))
                        {
                            fieldname = field.Name.QualifiedName;
                        }
                        cb.Items.Add(new CustomComboBoxItem(caption, fieldname));
                    }
                }
            }
            else
            {
                if (colno == 2) //Aggregate combobox
                {
                    List<string> names = new List<string>();
                    criteria.GetAggregateStringList(names);
                    foreach (string name in names)
                    {
                        cb.Items.Add(name);
                    }
                }
                else if (colno == 4) //Sort Type combobox
                {
                    cb.Items.AddRange(Helpers.SortTypeNames);
                    if (CriteriaList.SQLContext.SyntaxProvider != null &&
                        CriteriaList.SQLContext.SyntaxProvider.IsSupportNullOrdering() &&
                        CriteriaList.QueryBuilder.CriteriaListOptions.ShowNullOrderingInSortTypeColumn)
                    {
                        // The four null-ordering entries are built from the localized ascending
                        // and descending words plus fixed English suffixes.
                        cb.Items.Add(Helpers.Localizer.GetString("strSortTypeAscending", Helpers.strSortTypeAscending) + " Nulls First");
                        cb.Items.Add(Helpers.Localizer.GetString("strSortTypeAscending", Helpers.strSortTypeAscending) + " Nulls Last");
                        cb.Items.Add(Helpers.Localizer.GetString("strSortTypeDescending", Helpers.strSortTypeDescending) + " Nulls First");
                        cb.Items.Add(Helpers.Localizer.GetString("strSortTypeDescending", Helpers.strSortTypeDescending) + " Nulls Last");
                    }
                }
                else if (colno == 5) //Sort Order combobox
                {
                    // Positions run from 1 to OrderByItemsCount, plus OrderByItemsCount + 1
                    // when this item is not sorted yet. With OrderByItemsCount 3, an unsorted item
                    // is offered 1, 2, 3 and 4.
                    for (int i = 1; i <= CriteriaList.OrderByItemsCount; i++)
                    {
                        cb.Items.Add(i.ToString());
                    }
                    if (criteria.SortType == ItemSortType.None)
                    {
                        cb.Items.Add((CriteriaList.OrderByItemsCount + 1).ToString());
                    }
                }
                else if (colno == 7) //Grouping combobox
                {
                    List<string> names = new List<string>();
                    criteria.GetGroupingTypeStringList(names);
                    foreach (string name in names)
                    {
                        cb.Items.Add(name);
                    }
                }
                else if (colno == 8) //Condition Type
                {
                    cb.Items.Add(Helpers.ConditionTypes[(int)ConditionType.Where]);
                    cb.Items.Add(Helpers.ConditionTypes[(int)ConditionType.Having]);
                }
            }
        }
        /// <summary>
        /// In virtual mode this only changes how many rows the grid asks about; values still come
        /// from OnCellValueNeeded.
        /// </summary>
        public void SetRowCount(int count)
        {
            RowCount = count;
        }
        /// <summary>
        /// Keeps the query tree position in step with the current row. It passes null when no cell,
        /// or a row past the items, is current, and skips that null call while the query builder is
        /// missing or being disposed.
        /// </summary>
        protected override void OnCurrentCellChanged(EventArgs e)
        {
            if (CurrentCell != null && CurrentCell.RowIndex < CriteriaList.Count)
            {
                CriteriaList.QueryBuilder.UpdateTreePosition(CriteriaList[CurrentCell.RowIndex]);
            }
            else if (CriteriaList.QueryBuilder != null && !CriteriaList.QueryBuilder.IsDisposing)
            {
                CriteriaList.QueryBuilder.UpdateTreePosition(null);
            }
            base.OnCurrentCellChanged(e);
        }
        /// <summary>
        /// Alt+Up, Alt+Down, Alt+Delete and Alt+Insert move, remove or insert items at the current
        /// row and return true, so the grid does nothing more. The last row is never removed or
        /// inserted at, and Alt+Down stops at the third-last row, so no item is moved into the last
        /// row.
        /// </summary>
        protected override bool ProcessDataGridViewKey(KeyEventArgs e)
        {
            if (e.Alt && !e.Shift && !e.Control)
            {
                if (CurrentCell != null && CurrentCell.RowIndex < CriteriaList.Count)
                {
                    if (e.KeyCode == Keys.Up)
                    {
                        if (CurrentCell.RowIndex > 0)
                        {
                            CriteriaList[CurrentCell.RowIndex].MenuHandlerMoveUp(this, EventArgs.Empty);
                            return true;
                        }
                    }
                    else if (e.KeyCode == Keys.Down)
                    {
                        if (CurrentCell.RowIndex < CriteriaList.Count - 2)
                        {
                            CriteriaList[CurrentCell.RowIndex].MenuHandlerMoveDown(this, EventArgs.Empty);
                            return true;
                        }
                    }
                    else if (e.KeyCode == Keys.Delete)
                    {
                        if (CurrentCell.RowIndex < CriteriaList.Count - 1)
                        {
                            CriteriaList[CurrentCell.RowIndex].MenuHandlerRemove(this, EventArgs.Empty);
                            return true;
                        }
                    }
                    else if (e.KeyCode == Keys.Insert)
                    {
                        if (CurrentCell.RowIndex < CriteriaList.Count - 1)
                        {
                            CriteriaList[CurrentCell.RowIndex].MenuHandlerInsertEmpty(this, EventArgs.Empty);
                            return true;
                        }
                    }
                }
            }
            else if (!e.Alt && (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right || e.KeyCode == Keys.Home || e.KeyCode == Keys.End))
            {
                // In an editable expression combo, Left, Right, Home and End move the caret inside
                // the text. Grid navigation happens only at the text's edges with nothing
                // selected. For text "abc", Right with the caret at 3 moves to the next cell. With
                // the caret at 1, the key is marked handled and false is returned, so the combo
                // keeps it.
                if (CurrentCell.ColumnIndex == 1 && _lastEditingControl is DataGridViewComboBoxEditingControl)
                {
                    DataGridViewComboBoxEditingControl cb = (DataGridViewComboBoxEditingControl)_lastEditingControl;
                    if (_disableExpressionDirectEditing)
                    {
                        return base.ProcessDataGridViewKey(e);
                    }
                    if (cb.SelectionLength == 0)
                    {
                        if (cb.SelectionStart == 0)
                        {
                            if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Home)
                            {
                                return base.ProcessDataGridViewKey(e);
                            }
                        }
                        if (cb.SelectionStart == cb.Text.Length)
                        {
                            if (e.KeyCode == Keys.Right || e.KeyCode == Keys.End)
                            {
                                return base.ProcessDataGridViewKey(e);
                            }
                        }
                    }
                    e.Handled = true;
                    return false;
                }
            }
            return base.ProcessDataGridViewKey(e);
        }
        /// <summary>
        /// Output and Grouping are toggled here because CanEditCell keeps them out of edit mode.
        /// Setting Value in virtual mode goes through OnCellValuePushed, so the model and its hooks
        /// see the change. An Indeterminate output is left as is, and items that cannot be selected
        /// or grouped ignore the click.
        /// </summary>
        protected override void OnCellClick(DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 0 && e.RowIndex >= 0)
            {
                if (!GetCriteriaItemForRow(e.RowIndex).IsCanSelect())
                {
                    return;
                }
                CheckState cs = (CheckState)this[e.ColumnIndex, e.RowIndex].Value;
                switch (cs)
                {
                    case CheckState.Unchecked:
                        this[e.ColumnIndex, e.RowIndex].Value = CheckState.Checked;
                        break;
                    case CheckState.Checked:
                        this[e.ColumnIndex, e.RowIndex].Value = CheckState.Unchecked;
                        break;
                    case CheckState.Indeterminate:
                        break;
                }
                Invalidate();
            }
            else if (e.ColumnIndex == 6 && e.RowIndex >= 0)
            {
                if (!GetCriteriaItemForRow(e.RowIndex).IsCanGrouping())
                {
                    return;
                }
                CheckState cs = (CheckState)this[e.ColumnIndex, e.RowIndex].Value;
                if (cs == CheckState.Checked)
                {
                    this[e.ColumnIndex, e.RowIndex].Value = CheckState.Unchecked;
                }
                else
                {
                    this[e.ColumnIndex, e.RowIndex].Value = CheckState.Checked;
                }
                Invalidate();
            }
            base.OnCellClick(e);
        }
        /// <summary>
        /// Shows the drop-down arrow only on the current combo cell. OnCellLeave hides it again,
        /// matching the Nothing style the columns start with.
        /// </summary>
        protected override void OnCellEnter(DataGridViewCellEventArgs e)
        {
            if (Columns[e.ColumnIndex] is DataGridViewComboBoxColumn || Columns[e.ColumnIndex] is ComboBoxWithButtonColumn)
            {
                ((DataGridViewComboBoxCell)this[e.ColumnIndex, e.RowIndex]).DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton;
            }
            base.OnCellEnter(e);
        }
        protected override void OnCellLeave(DataGridViewCellEventArgs e)
        {
            if (Columns[e.ColumnIndex] is DataGridViewComboBoxColumn || Columns[e.ColumnIndex] is ComboBoxWithButtonColumn)
            {
                ((DataGridViewComboBoxCell)this[e.ColumnIndex, e.RowIndex]).DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            }
            base.OnCellLeave(e);
        }
        /// <summary>
        /// Brings the grid's shape in line with the list. The row count becomes the item count.
        /// There are enough condition columns for the largest ConditionCount plus one empty column,
        /// and never fewer than the initial count plus one. With InitialOrColumnsCount 2 and an
        /// item holding 4 conditions, maxOrCount becomes 5, so 14 columns are needed and two are
        /// added to a 12-column grid. Columns are only added here, never removed.
        /// </summary>
        void ICriteriaListControl.FillList()
        {
            if (_isDisposing || _criteriaList.QueryBuilder.IsDisposing)
            {
                return;
            }
            SetRowCount(CriteriaList.Count);
            int maxOrCount = CriteriaList.QueryBuilder.CriteriaListOptions.InitialOrColumnsCount + 1;
            bool useCriteriaForRows = false;
            for (int i = 0; i < CriteriaList.Count; i++)
            {
                if (CriteriaList[i].ConditionCount >= maxOrCount)
                {
                    maxOrCount = CriteriaList[i].ConditionCount + 1;
                }
                // The Criteria for column can show only when some item is grouped and that column
                // has a configured width.
                if (CriteriaList[i].Grouping)
                {
                    useCriteriaForRows = CriteriaList.QueryBuilder.CriteriaListOptions.ConditionTypeColumnWidth > 0;
                }
            }
            // Standard grouping shows Aggregate and the Grouping check box and hides Group By. The
            // other style shows only Group By and hides Aggregate, Grouping and Criteria for.
            if (!CriteriaList.QueryBuilder.CriteriaListOptions.UseMSStyleGrouping)
            {
                Columns[2].Visible = CriteriaList.QueryBuilder.CriteriaListOptions.AggregateColumnWidth > 0;
                Columns[6].Visible = CriteriaList.QueryBuilder.CriteriaListOptions.GroupingColumnWidth > 0;
                Columns[7].Visible = false;
                Columns[8].Visible = useCriteriaForRows;
            }
            else
            {
                Columns[2].Visible = false;
                Columns[6].Visible = false;
                Columns[7].Visible = CriteriaList.QueryBuilder.CriteriaListOptions.GroupingTypeColumnWidth > 0;
                Columns[8].Visible = false;
            }
            int currentCount = Columns.Count;
            if (currentCount < maxOrCount + 9)
            {
                for (int i = currentCount; i < maxOrCount + 9; i++)
                {
                    AddConditionColumn();
                }
            }
            Invalidate();
        }
        /// <summary>
        /// Reapplies localized header text to every column. All columns from index 10 on are Or
        /// columns and share the same text.
        /// </summary>
        void ICriteriaListControl.UpdateHeaders()
        {
            _outputColumn.HeaderText     = Helpers.Localizer.GetString("strCriteriaOutput", Helpers.strCriteriaOutput);
            _expressionColumn.HeaderText = Helpers.Localizer.GetString("strCriteriaExpression", Helpers.strCriteriaExpression);
            _aggregateColumn.HeaderText  = Helpers.Localizer.GetString("strCriteriaAggregate", Helpers.strCriteriaAggregate);
            _aliasColumn.HeaderText      = Helpers.Localizer.GetString("strCriteriaAlias", Helpers.strCriteriaAlias);
            _sortTypeColumn.HeaderText   = Helpers.Localizer.GetString("strCriteriaSortType", Helpers.strCriteriaSortType);
            _sortOrderColumn.HeaderText  = Helpers.Localizer.GetString("strCriteriaSortOrder", Helpers.strCriteriaSortOrder);
            _groupingColumn.HeaderText   = Helpers.Localizer.GetString("strCriteriaGrouping", Helpers.strCriteriaGrouping);
            _groupingTypeColumn.HeaderText = Helpers.Localizer.GetString("strCriteriaGroupBy", Helpers.strCriteriaGroupBy);
            _conditionTypeColumn.HeaderText = Helpers.Localizer.GetString("strCriteriaCriteriaType", Helpers.strCriteriaCriteriaType);
            _conditionColumn.HeaderText     = Helpers.Localizer.GetString("strCriteriaCriteria", Helpers.strCriteriaCriteria);
            string strOr = Helpers.Localizer.GetString("strCriteriaOr", Helpers.strCriteriaOr);
            for (int i = 10; i < Columns.Count; ++i)
            {
                Columns[i].HeaderText = strOr;
            }
        }
        public int GetCurrentColumn()
        {
            return CurrentCell.ColumnIndex;
        }
        public int GetCurrentRow()
        {
            return CurrentCell.RowIndex;
        }
        /// <summary>
        /// Writes a user-resized width back into the options' fields, so later controls start with
        /// it. For conditions, only column 9 is saved, and Or columns get that width through
        /// AddConditionColumn. Nothing is saved while auto-size is on.
        /// </summary>
        private void ColumnWidthChangedEventHandler(object sender, DataGridViewColumnEventArgs e)
        {
            if (!CriteriaList.QueryBuilder.CriteriaListOptions.AutoSizeColumns)
            {
                switch ((CriteriaListControlColumns)e.Column.Index)
                {
                    case CriteriaListControlColumns.Output:
                        CriteriaList.QueryBuilder.CriteriaListOptions._outputColumnWidth = e.Column.Width;
                        break;
                    case CriteriaListControlColumns.Expression:
                        CriteriaList.QueryBuilder.CriteriaListOptions._expressionColumnWidth = e.Column.Width;
                        break;
                    case CriteriaListControlColumns.Aggregate:
                        CriteriaList.QueryBuilder.CriteriaListOptions._aggregateColumnWidth = e.Column.Width;
                        break;
                    case CriteriaListControlColumns.Alias:
                        CriteriaList.QueryBuilder.CriteriaListOptions._aliasColumnWidth = e.Column.Width;
                        break;
                    case CriteriaListControlColumns.SortType:
                        CriteriaList.QueryBuilder.CriteriaListOptions._sortTypeColumnWidth = e.Column.Width;
                        break;
                    case CriteriaListControlColumns.SortOrder:
                        CriteriaList.QueryBuilder.CriteriaListOptions._sortOrderColumnWidth = e.Column.Width;
                        break;
                    case CriteriaListControlColumns.Grouping:
                        CriteriaList.QueryBuilder.CriteriaListOptions._groupingColumnWidth = e.Column.Width;
                        break;
                    case CriteriaListControlColumns.GroupingType:
                        CriteriaList.QueryBuilder.CriteriaListOptions._groupingTypeColumnWidth = e.Column.Width;
                        break;
                    case CriteriaListControlColumns.ConditionType:
                        CriteriaList.QueryBuilder.CriteriaListOptions._conditionTypeColumnWidth = e.Column.Width;
                        break;
                    default:
                        if (e.Column.Index == 9)
                        {
                            CriteriaList.QueryBuilder.CriteriaListOptions._conditionColumnWidth = e.Column.Width;
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// Area around a left-button press on a row header. A row drag starts only once the mouse
        /// leaves this area, and Empty means no row drag is pending.
        /// </summary>
        private Rectangle _dragBoxFromMouseDown;
        /// <summary>
        /// Client rectangle of the red insertion line drawn last, so its area can be invalidated
        /// when the line moves or the drag ends.
        /// </summary>
        private Rectangle _prevInsertionMarkRect = Rectangle.Empty;
        /// <summary>
        /// The box is the system drag size centered on the press point. With a 4 by 4 drag size it
        /// spans from x-2, y-2, so small jitter does not start a drag.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (HitTest(e.X, e.Y).Type == DataGridViewHitTestType.RowHeader)
                {
                    Size dragSize = SystemInformation.DragSize;
                    _dragBoxFromMouseDown = new Rectangle(new Point(e.X - dragSize.Width / 2, e.Y - dragSize.Height / 2), dragSize);
                }
                else
                {
                    _dragBoxFromMouseDown = Rectangle.Empty;
                }
            }
            base.OnMouseDown(e);
        }
        /// <summary>
        /// The drag carries the source row index as a boxed int, which OnDragOver and OnDragDrop
        /// recognize by type. Moving out of the box over anything but a row header cancels the
        /// pending drag.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && _dragBoxFromMouseDown != Rectangle.Empty && !_dragBoxFromMouseDown.Contains(e.X, e.Y))
            {
                HitTestInfo hit = HitTest(e.X, e.Y);
                if (hit.Type == DataGridViewHitTestType.RowHeader)
                {
                    DoDragDrop(hit.RowIndex, DragDropEffects.Move);
                }
                else
                {
                    _dragBoxFromMouseDown = Rectangle.Empty;
                }
            }
            base.OnMouseMove(e);
        }
        /// <summary>
        /// Field list drags get Link anywhere over the grid. Row drags are allowed when the source
        /// is not the last row and the target is a different row. A red two-pixel line, drawn
        /// straight onto the control outside normal painting, shows where the row will land.
        /// </summary>
        protected override void OnDragOver(DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(DataSourceFieldList)))
            {
                e.Effect = DragDropEffects.Link;
            }
            else if (e.Data.GetDataPresent(typeof(int)))
            {
                Point pc = PointToClient(new Point(e.X, e.Y));
                int src = (int)e.Data.GetData(typeof(int));
                int dest = HitTest(pc.X, pc.Y).RowIndex;
                Rectangle insertionMark = Rectangle.Empty;
                if (src >= 0 && src < CriteriaList.Count - 1 && dest < CriteriaList.Count && dest != -1 && dest != src)
                {
                    e.Effect = DragDropEffects.Move;
                    // Moving up: next to the source, the line always goes above the target.
                    // Farther away, it goes above or below the target depending on which half of
                    // the row the pointer is in. Dragging row 5 over the lower half of row 2 draws
                    // the line under row 2, and OnDragDrop then moves the row to index 3.
                    if (dest >= 0 && dest < src)
                    {
                        insertionMark = GetRowDisplayRectangle(dest, true);
                        if (dest == (src - 1))
                        {                            
                            insertionMark.Y -= 1;                            
                        }
                        else
                        {
                            if (pc.Y < insertionMark.Top + insertionMark.Height / 2)
                            {
                                insertionMark.Y -= 1;                                
                            }                            
                            else
                            {                                
                                insertionMark.Y += insertionMark.Height - 1;                                
                            }                            
                        }
                        insertionMark.Height = 2;
                    }
                    else if (dest < (CriteriaList.Count - 1) && dest > src)
                    {
                        insertionMark = GetRowDisplayRectangle(dest, true);
                        if (dest == (src + 1))
                        {                            
                            insertionMark.Y += insertionMark.Height - 1;                            
                        }
                        else
                        {
                            if (pc.Y < insertionMark.Top + insertionMark.Height / 2)
                            {
                                insertionMark.Y -= 1;                                
                            }
                            else
                            {                                
                                insertionMark.Y += insertionMark.Height - 1;                                
                            }                            
                        }
                        insertionMark.Height = 2;
                    }
                    // Only the old line's area is invalidated, and only when the line changed, so
                    // the rest of the grid is not repainted during the drag.
                    if (insertionMark != _prevInsertionMarkRect && !_prevInsertionMarkRect.IsEmpty)
                    {
                        Invalidate(_prevInsertionMarkRect);
                        _prevInsertionMarkRect = Rectangle.Empty;
                    }
                    if (!insertionMark.IsEmpty)
                    {
                        using (Graphics g = this.CreateGraphics())
                        {
                            g.FillRectangle(Brushes.Red, insertionMark);
                        }
                    }
                    _prevInsertionMarkRect = insertionMark;
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                    if (!_prevInsertionMarkRect.IsEmpty)
                    {
                        Invalidate(_prevInsertionMarkRect);
                        _prevInsertionMarkRect = Rectangle.Empty;
                    }
                }
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
            base.OnDragOver(e);
        }
        /// <summary>
        /// A dropped field goes in at the row under the pointer. It goes in at 0 for the first row
        /// or an empty list, and just before the last item when dropped below all rows. The adding
        /// hook may cancel the drop, and the new item is marked for output before the added hook
        /// runs.
        /// </summary>
        protected override void OnDragDrop(DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(DataSourceFieldList)))
            {
                DataSourceFieldList data = (DataSourceFieldList)e.Data.GetData(typeof(DataSourceFieldList));
                DataSource ds = data.DataSourceControl.DataSource;
                MetadataField field = (MetadataField)((TextAndObject)data.SelectedItem).obj; //field can be null for a '*' item
                bool cancel = false;
                Point pc = PointToClient(new Point(e.X, e.Y));
                HitTestInfo hit = HitTest(pc.X, pc.Y);
                int insertPos;
                if (hit.RowIndex == 0 || CriteriaList.Count == 0)
                {
                    insertPos = 0;
                }
                else if (hit.RowIndex >= 0)
                {
                    insertPos = hit.RowIndex;
                }
                else
                {
                    insertPos = CriteriaList.Count - 1;
                }
                ds.QueryBuilder.OnDatasourceFieldAdding(ds.QueryBuilder, ds.Query, ds, field, ref cancel);
                if (cancel)
                {
                    return;
                }
                // InsertField receives the field's name, or null for the '*' entry, and returns
                // the created item.
                CriteriaItem criteria = CriteriaList.InsertField(insertPos, ds, field != null ? field.Name : null);
                criteria.Select = true;
                ds.QueryBuilder.OnDatasourceFieldAdded(ds.QueryBuilder, ds.Query, ds, field, criteria);
            }
            else if (e.Data.GetDataPresent(typeof(int)))
            {
                Point pc = PointToClient(new Point(e.X, e.Y));
                int src = (int)e.Data.GetData(typeof(int));
                int dest = HitTest(pc.X, pc.Y).RowIndex;
                // Turns the target row into the final index using the same half-row rule as
                // OnDragOver. When the pointer is in the half away from the source, dest moves one
                // step back toward it, so the move matches the line that was drawn.
                if (src >= 0 && src < CriteriaList.Count - 1 && dest < CriteriaList.Count - 1 && dest != -1 && dest != src)
                {
                    e.Effect = DragDropEffects.Move;                    
                    if (dest >= 0 && dest < src)
                    {
                        Rectangle insertionMark = GetRowDisplayRectangle(dest, true);
                        if (dest < (src - 1) && pc.Y >= insertionMark.Top + insertionMark.Height / 2)
                        {                           
                            dest++;                            
                        }
                    }
                    else if (dest < (CriteriaList.Count - 1) && dest > src)
                    {
                        Rectangle insertionMark = GetRowDisplayRectangle(dest, true);
                        if (dest > (src + 1) && pc.Y < insertionMark.Top + insertionMark.Height / 2)
                        {                            
                            dest--;                            
                        }                        
                    }
                    ((ICriteriaListControl)this).BeforeCriteriaListChanges();
                    // The edit is cancelled before the list changes and restarted afterwards on the
                    // moved row, so the editor does not hold a cell whose item has moved.
                    CriteriaList.Move(src, dest);
                    CriteriaList.CriteriaListControl.SetCurrentCell(CriteriaList.CriteriaListControl.CurrentColumn, dest);
                    ((ICriteriaListControl)this).AfterCriteriaListChanges();
                }
                if (!_prevInsertionMarkRect.IsEmpty)
                {
                    Invalidate(_prevInsertionMarkRect);
                    _prevInsertionMarkRect = Rectangle.Empty;
                }
            }
            base.OnDragDrop(e);
        }
        void ICriteriaListControl.SetColumnWidth(int index, int width)
        {
            Columns[index].Width = width;
        }
        void ICriteriaListControl.SetAutoSizeColumns(bool autoSize)
        {
            AutoSizeColumnsMode = autoSize ? DataGridViewAutoSizeColumnsMode.AllCells : DataGridViewAutoSizeColumnsMode.None;
        }
        void ICriteriaListControl.SetCurrentCell(int column, int row)
        {
            CurrentCell = this[column, row];
        }
        /// <summary>
        /// Cancels the edit and hides the editor, so no pending text is pushed into an item while
        /// the list is rearranged. Pair it with AfterCriteriaListChanges.
        /// </summary>
        void ICriteriaListControl.BeforeCriteriaListChanges()
        {
            CancelEdit();
            if (this.EditingControl != null)
            {
                this.EditingControl.Hide();
            }
        }
        /// <summary>
        /// Reloads the editor from the model and reopens editing on the current cell with its whole
        /// text selected.
        /// </summary>
        void ICriteriaListControl.AfterCriteriaListChanges()
        {
            RefreshEdit();
            BeginEdit(true);
        }
        Control ICriteriaListControl.GetControl()
        {
            return this;
        }
    }
}
