/*
 * A DataGridView in virtual mode that shows and edits the criteria list of one query in a query
 * builder. It stores no cell values: OnCellValueNeeded reads each cell from the CriteriaItem at
 * that row, and OnCellValuePushed writes edits back through the item's setters. Nine fixed columns
 * come first, then condition columns from index 9 on, and many methods depend on that order. Each
 * combo editor is filled from the query's data sources or the item's own lists when it opens.
 * Keyboard shortcuts and context menus route to the item's menu handlers or to the owning query
 * builder. FillList must run after the criteria list changes so the row count and column
 * visibility match the data.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace lanleRa.PelroTec.QueryBuilder
{
    /// <summary>
    /// Kept out of the designer toolbox because it can only be built from a CriteriaList owner.
    /// </summary>
    [System.ComponentModel.ToolboxItem(false)]
	public class CriteriaListControl : System.Windows.Forms.DataGridView
	{
		/// <summary>
		/// Owner whose items supply one row each; row i maps to CriteriaList[i].
		/// </summary>
		private CriteriaList fCriteriaList;
		/// <summary>
		/// Diagram pane of the owner's union subquery, read once in the constructor.
		/// </summary>
		private DiagramPane fDiagramPane;
		/// <summary>
		/// Editing control last shown in the expression column or a condition column; the context
		/// menu commands, subquery insertion and caret key handling act on it.
		/// </summary>
		private System.Windows.Forms.Control fLastEditingControl;
		/// <summary>
		/// Set at the start of Dispose so that a later FillList call returns without touching the
		/// grid.
		/// </summary>
		private bool fIsDisposing = false;

		#region Columns
		/// <summary>
		/// These fields hold the nine fixed columns plus the first condition column, added in index
		/// order 0 to 9.
		/// </summary>
		private DataGridViewCheckBoxColumn fOutputColumn;
		private DataGridViewColumn fExpressionColumn;
		private DataGridViewComboBoxColumn fAggregateColumn;
		private DataGridViewTextBoxColumn fAliasColumn;
		private DataGridViewComboBoxColumn fSortTypeColumn;
		private DataGridViewComboBoxColumn fSortOrderColumn;
		private DataGridViewCheckBoxColumn fGroupingColumn;
		private DataGridViewComboBoxColumn fGroupingTypeColumn;
		private DataGridViewComboBoxColumn fConditionTypeColumn;
		private DataGridViewColumn fConditionColumn;
		#endregion

		public CriteriaList CriteriaList {get{return fCriteriaList;}}
		public DiagramPane DiagramPane {get{return fDiagramPane;}}

		#region Constructor

		/// <summary>
		/// The owner must be a CriteriaList, or the cast fails. Each fixed column's width comes
		/// from CriteriListOptions, and a width of 0 hides that column.
		/// </summary>
		public CriteriaListControl(ControlOwner AOwner)	: base()
		{
			fCriteriaList = (CriteriaList)AOwner;
			fDiagramPane = this.CriteriaList.UnionSubQuery.DiagramPane;

			//create the columns for the grid
			fOutputColumn = new DataGridViewCheckBoxColumn(true);
			// UseCustomExpressionBuilder is a flag set; when the ExpressionColumn flag is set, the
			// expression column gets a text box with a button in place of a combo.
			if ((fCriteriaList.QueryBuilder.UseCustomExpressionBuilder&CustomExpressionBuilderColumns.ExpressionColumn) == CustomExpressionBuilderColumns.ExpressionColumn)
				fExpressionColumn = new DataGridViewTextWithButtonColumn();
			else
				fExpressionColumn = new DataGridViewComboBoxColumn();

			fAggregateColumn = new DataGridViewComboBoxColumn();
			fAliasColumn = new DataGridViewTextBoxColumn();
			fSortTypeColumn = new DataGridViewComboBoxColumn();
			fSortOrderColumn = new DataGridViewComboBoxColumn();
			fGroupingColumn = new DataGridViewCheckBoxColumn();
			fGroupingTypeColumn = new DataGridViewComboBoxColumn();
			fConditionTypeColumn = new DataGridViewComboBoxColumn();

			// The ConditionColumns flag chooses the editor type for the first condition column;
			// AddConditionColumn applies the same test to each later one.
			if ((fCriteriaList.QueryBuilder.UseCustomExpressionBuilder&CustomExpressionBuilderColumns.ConditionColumns) == CustomExpressionBuilderColumns.ConditionColumns)
				fConditionColumn = new DataGridViewTextWithButtonColumn();
			else
				fConditionColumn = new DataGridViewTextBoxColumn();
            
			//grid properties
			this.SuspendLayout();
            this.Dock = System.Windows.Forms.DockStyle.Fill;
			this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.DoubleBuffered = true;
			this.AllowUserToAddRows = false;
			this.AllowUserToDeleteRows = false;
			this.AllowUserToResizeRows = false;

			this.RowHeadersVisible = false;
			this.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.False;
            
			this.SelectionMode = DataGridViewSelectionMode.CellSelect;
			// In virtual mode the grid asks for every value through OnCellValueNeeded and reports
			// edits through OnCellValuePushed.
			this.VirtualMode = true;
			this.EditMode = DataGridViewEditMode.EditOnEnter;
            
			// This overrides the earlier RowHeadersVisible = false, so row headers end up visible
			// and 10 pixels wide.
			RowHeadersVisible=true;
			RowHeadersWidth=10;

			this.ShowEditingIcon=false;

			// 
			// fOutputColumn
			// 
			this.fOutputColumn.Name = "Output";
			this.fOutputColumn.HeaderText = Helpers.Localizer.GetString("strCriteriaOutput", Helpers.strCriteriaOutput);
			this.fOutputColumn.Width = this.CriteriaList.QueryBuilder.CriteriListOptions.OutputColumnWidth;
			this.fOutputColumn.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
			this.fOutputColumn.ValueType = typeof(CheckState);
			this.fOutputColumn.TrueValue = CheckState.Checked;
			this.fOutputColumn.FalseValue = CheckState.Unchecked;
			this.fOutputColumn.IndeterminateValue = CheckState.Indeterminate;
			this.fOutputColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
			this.fOutputColumn.Visible = CriteriaList.QueryBuilder.CriteriListOptions.OutputColumnWidth > 0;

			// 
			// fExpressionColumn
			// 
			this.fExpressionColumn.Name = "Expression";
			this.fExpressionColumn.HeaderText = Helpers.Localizer.GetString("strCriteriaExpression", Helpers.strCriteriaExpression);
			this.fExpressionColumn.Width = this.CriteriaList.QueryBuilder.CriteriListOptions.ExpressionColumnWidth;
			// Only a combo column has DisplayStyle; the cast is valid because this branch runs
			// only when the column was created as a DataGridViewComboBoxColumn.
			if ((fCriteriaList.QueryBuilder.UseCustomExpressionBuilder&CustomExpressionBuilderColumns.ExpressionColumn) != CustomExpressionBuilderColumns.ExpressionColumn)
				((DataGridViewComboBoxColumn)this.fExpressionColumn).DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
			this.fExpressionColumn.ValueType=typeof(String);
			this.fExpressionColumn.Visible = CriteriaList.QueryBuilder.CriteriListOptions.ExpressionColumnWidth > 0;

			// 
			// fAggregateColumn
			// 
			this.fAggregateColumn.Name = "Aggregate";
			this.fAggregateColumn.HeaderText = Helpers.Localizer.GetString("strCriteriaAggregate", Helpers.strCriteriaAggregate);
			this.fAggregateColumn.Width = this.CriteriaList.QueryBuilder.CriteriListOptions.AggregateColumnWidth;
			this.fAggregateColumn.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
			this.fAggregateColumn.ValueType=typeof(String);
			this.fAggregateColumn.Visible = CriteriaList.QueryBuilder.CriteriListOptions.AggregateColumnWidth > 0;

			// 
			// fAliasColumn
			// 
			this.fAliasColumn.Name = "Alias";
			this.fAliasColumn.HeaderText = Helpers.Localizer.GetString("strCriteriaAlias", Helpers.strCriteriaAlias);
			this.fAliasColumn.Width = this.CriteriaList.QueryBuilder.CriteriListOptions.AliasColumnWidth;
			this.fAliasColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
			this.fAliasColumn.ValueType=typeof(String);
			this.fAliasColumn.Visible = CriteriaList.QueryBuilder.CriteriListOptions.AliasColumnWidth > 0;

			// 
			// fSortTypeColumn
			// 
			this.fSortTypeColumn.Name = "Sort Type";
			this.fSortTypeColumn.HeaderText = Helpers.Localizer.GetString("strCriteriaSortType", Helpers.strCriteriaSortType);
			this.fSortTypeColumn.Width = this.CriteriaList.QueryBuilder.CriteriListOptions.SortTypeColumnWidth;
			this.fSortTypeColumn.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
			this.fSortTypeColumn.ValueType=typeof(String);
			this.fSortTypeColumn.Visible = CriteriaList.QueryBuilder.CriteriListOptions.SortTypeColumnWidth > 0;

			// 
			// fSortOrderColumn
			// 
			this.fSortOrderColumn.Name = "Sort Order";
			this.fSortOrderColumn.HeaderText = Helpers.Localizer.GetString("strCriteriaSortOrder", Helpers.strCriteriaSortOrder);
			this.fSortOrderColumn.Width = this.CriteriaList.QueryBuilder.CriteriListOptions.SortOrderColumnWidth;
			this.fSortOrderColumn.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
			this.fSortOrderColumn.ValueType=typeof(String);
			this.fSortOrderColumn.Visible = CriteriaList.QueryBuilder.CriteriListOptions.SortOrderColumnWidth > 0;

			// 
			// fGroupingColumn
			// 
			this.fGroupingColumn.Name = "Grouping";
			this.fGroupingColumn.HeaderText = Helpers.Localizer.GetString("strCriteriaGrouping", Helpers.strCriteriaGrouping);
			this.fGroupingColumn.Width = this.CriteriaList.QueryBuilder.CriteriListOptions.GroupingColumnWidth;
			this.fGroupingColumn.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
			this.fGroupingColumn.ValueType = typeof(CheckState);
			this.fGroupingColumn.TrueValue = CheckState.Checked;
			this.fGroupingColumn.FalseValue = CheckState.Unchecked;
			this.fGroupingColumn.IndeterminateValue = CheckState.Indeterminate;
			this.fGroupingColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
			this.fGroupingColumn.Visible = CriteriaList.QueryBuilder.CriteriListOptions.GroupingColumnWidth > 0;

			// 
			// fGroupingTypeColumn
			// 
			this.fGroupingTypeColumn.Name = "Group By";
			this.fGroupingTypeColumn.HeaderText = Helpers.Localizer.GetString("strCriteriaGroupBy", Helpers.strCriteriaGroupBy);
			this.fGroupingTypeColumn.Width = this.CriteriaList.QueryBuilder.CriteriListOptions.GroupingTypeColumnWidth;
			this.fGroupingTypeColumn.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
			this.fGroupingTypeColumn.ValueType=typeof(String);
			this.fGroupingTypeColumn.Visible = CriteriaList.QueryBuilder.CriteriListOptions.GroupingTypeColumnWidth > 0;

			// 
			// fConditionTypeColumn
			// 
			this.fConditionTypeColumn.Name = "Criteria for";
			this.fConditionTypeColumn.HeaderText = Helpers.Localizer.GetString("strCriteriaCriteriaType", Helpers.strCriteriaCriteriaType);
			this.fConditionTypeColumn.Width = this.CriteriaList.QueryBuilder.CriteriListOptions.ConditionTypeColumnWidth;
			this.fConditionTypeColumn.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
			this.fConditionTypeColumn.ValueType=typeof(String);
			this.fConditionTypeColumn.Visible = CriteriaList.QueryBuilder.CriteriListOptions.ConditionTypeColumnWidth > 0;

			// 
			// fConditionColumn
			// 
			this.fConditionColumn.Name = "Criteria";
			this.fConditionColumn.HeaderText = Helpers.Localizer.GetString("strCriteriaCriteria", Helpers.strCriteriaCriteria);
			this.fConditionColumn.Width = this.CriteriaList.QueryBuilder.CriteriListOptions.ConditionColumnWidth;
			this.fConditionColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
			this.fConditionColumn.ValueType=typeof(String);
			this.fConditionColumn.Visible = CriteriaList.QueryBuilder.CriteriListOptions.ConditionColumnWidth > 0;

			// The add order fixes the column indices (0 Output to 9 first condition) that
			// OnCellValueNeeded, OnCellValuePushed, CanEditCell, FillList and the width handler
			// all use.
			this.Columns.Add(fOutputColumn);
			this.Columns.Add(fExpressionColumn);
			this.Columns.Add(fAggregateColumn);
			this.Columns.Add(fAliasColumn);
			this.Columns.Add(fSortTypeColumn);
			this.Columns.Add(fSortOrderColumn);
			this.Columns.Add(fGroupingColumn);
			this.Columns.Add(fGroupingTypeColumn);
			this.Columns.Add(fConditionTypeColumn);
			this.Columns.Add(fConditionColumn);
            
			// Each pass appends one extra condition column. For example, InitialOrColumnsCount = 2
			// gives 12 columns at startup.
			for (int i=0; i<this.CriteriaList.QueryBuilder.CriteriListOptions.InitialOrColumnsCount; i++) 
			{
				this.AddConditionColumn();
			}

			this.AutoSizeColumnsMode = this.CriteriaList.QueryBuilder.CriteriListOptions.AutoSizeColumns ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
			// One row exists until FillList sets the row count from the criteria list.
			this.RowCount = 1;
			this.ResumeLayout(false);
		  
			// The handler is attached only after setup, so widths assigned during construction are
			// not written back to the options.
			this.ColumnWidthChanged+=new DataGridViewColumnEventHandler(CriteriaListControl_ColumnWidthChanged);
		}

		#endregion

		#region Dispose

		/// <summary>
		/// Dropping all rows before base disposal keeps virtual-mode callbacks from reaching
		/// criteria items during teardown; any exception from that step is ignored.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			fIsDisposing = true;
			
			try
			{
				this.RowCount = 0;
			}
			catch
			{
			}

			base.Dispose(disposing);
		}

		#endregion

		/// <summary>
		/// The menu is built only for rows that have an item. The item first prepares its popup,
		/// then the query builder shows it at the mouse position in grid coordinates.
		/// </summary>
		protected override void OnCellContextMenuStripNeeded(DataGridViewCellContextMenuStripNeededEventArgs e)
		{
			if ((e.RowIndex >= 0)&&(e.RowIndex < this.CriteriaList.Items.Count))
			{
				CriteriaItem ci = (CriteriaItem)this.CriteriaList.Items[e.RowIndex];
				ci.GetPopupMenu();
				this.CriteriaList.QueryBuilder.PopupMenuPopup(this, this.CriteriaList.Items[e.RowIndex], this.PointToClient(MousePosition));
			}
		}
		
		#region OnDataError

		/// <summary>
		/// The body is empty and base is not called, so data errors raise no DataError event and
		/// show no default dialog.
		/// </summary>
		protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e)
		{
		}
		#endregion

		#region OnEditingControlShowing

		/// <summary>
		/// The grid reuses editing controls, so each handler is removed before it is added again;
		/// this keeps one subscription per control.
		/// </summary>
		protected override void OnEditingControlShowing(DataGridViewEditingControlShowingEventArgs e)
		{
			if (e.Control is DataGridViewComboBoxEditingControl)
			{
				DataGridViewComboBoxEditingControl cb = (DataGridViewComboBoxEditingControl)e.Control;
				// DropDown style lets the user type free text as well as pick from the list.
				cb.DropDownStyle = ComboBoxStyle.DropDown;
				this.FillCombobox(cb);
				// FindStringExact returns -1 when no entry matches, and -1 leaves the combo with
				// no selected entry.
				cb.SelectedIndex = cb.FindStringExact((string)this[this.CurrentCell.ColumnIndex, this.CurrentCell.RowIndex].Value);

				cb.TextChanged -= new EventHandler(comboBox_TextChanged);
				cb.TextChanged+=new EventHandler(comboBox_TextChanged);

				cb.SelectedIndexChanged -= new EventHandler(comboBox_SelectedIndexChanged);
				cb.SelectedIndexChanged+=new EventHandler(comboBox_SelectedIndexChanged);

				cb.KeyDown-=new KeyEventHandler(comboBox_KeyDown);
				cb.KeyDown+=new KeyEventHandler(comboBox_KeyDown);
			}
			else if (e.Control is DataGridViewTextWithButtonEditingControl)
			{
				DataGridViewTextWithButtonEditingControl tb = (DataGridViewTextWithButtonEditingControl)e.Control;
				tb.ButtonClicked-=new EventHandler(twb_ButtonClicked);
				tb.ButtonClicked+=new EventHandler(twb_ButtonClicked);
			}
			
			// Only the expression column (1) and the condition columns (9 and up) get the custom
			// context menu, and only these update fLastEditingControl.
			if ((this.CurrentCell.ColumnIndex == 1)||(this.CurrentCell.ColumnIndex >= 9))
			{
				ContextMenu m = new ContextMenu();

				m.Popup-=new EventHandler(m_Popup);
				m.Popup+=new EventHandler(m_Popup);
                
				e.Control.ContextMenu=m;
                
				// The reference stays set after editing ends, so menu commands act on the control
				// most recently shown in these columns.
				fLastEditingControl = e.Control;
			}

			base.OnEditingControlShowing (e);
		}

		#endregion

		#region OnButtonClicked

		/// <summary>
		/// Commits the text first so the item's parsed expression or condition matches what the
		/// user typed. The number of subqueries found in that node then decides the action: none
		/// opens the expression builder, one makes it the active subquery, and more shows a menu.
		/// </summary>
		void twb_ButtonClicked(object sender, EventArgs e)
		{
			CommitEdit(DataGridViewDataErrorContexts.Commit);
			RefreshEdit();
			
			if ((this.CurrentCell.ColumnIndex == 1)||(this.CurrentCell.ColumnIndex >= 9))
			{
				CriteriaItem CI = this.GetCriteriaItemForRow(CurrentCell.RowIndex);
				if (CI == null)
					return;

				// Column 1 uses the item's expression AST. Column 9+k uses condition k, or null
				// when the item has only k or fewer conditions, for example an empty new OR
				// column.
				AstNode selNode;
				if (this.CurrentCell.ColumnIndex == 1)
				{
					selNode=CI.astExpression;
				}
				else if (this.CurrentCell.ColumnIndex >= 9)
				{
					if ((this.CurrentCell.ColumnIndex-9) < CI.ConditionCount)
						selNode=CI.GetASTCondition(this.CurrentCell.ColumnIndex-9);
					else
						selNode=null;
				}
				else
					selNode=null;

				ArrayList al = new ArrayList();
				if (selNode != null)
					CI.GetSubqueriesByRootNode(selNode, al);

				// With no AST node or no subqueries inside it, the button falls back to the custom
				// expression builder.
				if (al.Count == 0)
				{
					this.ExpressionBuilderEvent(this, EventArgs.Empty);
					return;
				}
				if (al.Count == 1)
				{
					CI.QueryBuilder.ActiveSubQuery=((SubSelectStatementProxy)al[0]).fSubQuery;
					return;
				}

				// The menu lists the expression builder as the default entry, then a separator,
				// then one entry per subquery filled in by the item.
				CI.QueryBuilder.PopupMenuClear();
				CI.QueryBuilder.PopupMenuAddItem(null, Helpers.Localizer.GetString("strExpressionBuilder", Helpers.strExpressionBuilder), new EventHandler(ExpressionBuilderEvent), true, false, true, null);
				CI.QueryBuilder.PopupMenuAddItem(null, "-", null, false, false, true, null);
                
				CI.FillQueriesMenuItems(null, al);                
				CI.QueryBuilder.PopupMenuCompleted();
				// The button bounds are converted to screen and then to grid coordinates, so the
				// menu opens just below the button.
				Rectangle r = ((Control)sender).RectangleToScreen(((DataGridViewTextWithButtonEditingControl)sender).button.Bounds); 
				r = this.RectangleToClient(r);
				CI.QueryBuilder.PopupMenuPopup(this, this.CriteriaList, new Point(r.Left, r.Bottom));
			}
		}

		#endregion

		#region ContextMenu

		/// <summary>
		/// Rebuilt on every popup, so entries reflect the current column, the custom builder flags
		/// and the editor's selection at that moment.
		/// </summary>
		private void m_Popup(object sender, System.EventArgs e)
		{
			ContextMenu muCntxt = (ContextMenu)sender;
			muCntxt.MenuItems.Clear();
			// The expression builder entry appears only when the custom builder flag covers the
			// current column: ExpressionColumn for column 1, ConditionColumns for 9 and up.
			if (((this.CurrentCell.ColumnIndex == 1) && ((this.CriteriaList.QueryBuilder.UseCustomExpressionBuilder&CustomExpressionBuilderColumns.ExpressionColumn) == CustomExpressionBuilderColumns.ExpressionColumn)) ||
				((this.CurrentCell.ColumnIndex >= 9) && ((this.CriteriaList.QueryBuilder.UseCustomExpressionBuilder&CustomExpressionBuilderColumns.ConditionColumns) == CustomExpressionBuilderColumns.ConditionColumns)))
			{
				MenuItem mi = muCntxt.MenuItems.Add(Helpers.Localizer.GetString("strExpressionBuilder", Helpers.strExpressionBuilder), new EventHandler(ExpressionBuilderEvent));
				mi.DefaultItem = true;
			}

			// Insert subquery is offered in every column that gets this menu.
			muCntxt.MenuItems.Add(Helpers.Localizer.GetString("strInsertSubQuery", Helpers.strInsertSubQuery), new EventHandler(InsertSubQueryEvent));

			// The edit submenu is built only for the plain text box editor, and each entry is
			// enabled from the TextBox state, such as a non-empty selection for Cut, Copy and
			// Delete.
			if (this.fLastEditingControl is DataGridViewTextBoxEditingControl)
			{
				MenuItem editMI = muCntxt.MenuItems.Add(Helpers.Localizer.GetString("strEditSubMenu", Helpers.strEditSubMenu));

				editMI.MenuItems.Add(Helpers.Localizer.GetString("strUndo", Helpers.strUndo), new EventHandler(UndoEvent)).Enabled=((TextBox)fLastEditingControl).CanUndo;
				editMI.MenuItems.Add("-");
				editMI.MenuItems.Add(Helpers.Localizer.GetString("strCut", Helpers.strCut), new EventHandler(CutEvent)).Enabled=((TextBox)fLastEditingControl).SelectionLength>0;
				editMI.MenuItems.Add(Helpers.Localizer.GetString("strCopy", Helpers.strCopy), new EventHandler(CopyEvent)).Enabled=((TextBox)fLastEditingControl).SelectionLength>0;
				editMI.MenuItems.Add(Helpers.Localizer.GetString("strPaste", Helpers.strPaste), new EventHandler(PasteEvent)).Enabled=Clipboard.ContainsText();
				editMI.MenuItems.Add(Helpers.Localizer.GetString("strDelete", Helpers.strDelete), new EventHandler(DeleteEvent)).Enabled=((TextBox)fLastEditingControl).SelectionLength>0;
				editMI.MenuItems.Add("-");
				// Select All is disabled only when the selection already covers the whole text.
				editMI.MenuItems.Add(Helpers.Localizer.GetString("strSelectAll", Helpers.strSelectAll), new EventHandler(SelectAllEvent)).Enabled=(((TextBox)fLastEditingControl).SelectionLength==((TextBox)fLastEditingControl).Text.Length)==false;
			}

			// The query builder gets the final menu and the current row's item, so it can change
			// or remove entries.
			this.CriteriaList.QueryBuilder.ValidatePopupMenu(((System.Windows.Forms.ContextMenu)sender).SourceControl, (CriteriaItem)this.CriteriaList.Items[this.CurrentCell.RowIndex], muCntxt);
		}
             
		/// <summary>
		/// Passes the current cell's text to the query builder's custom expression builder, then
		/// refreshes the editor so any change made by the builder shows up.
		/// </summary>
		protected void ExpressionBuilderEvent(object Sender, System.EventArgs e)
		{
			CriteriaItem ci = this.GetCriteriaItemForRow(this.CurrentCell.RowIndex);
			if (ci == null)
				return;

			// Column 1 gives 1 - 9 = -8, which is clamped to -1, so the builder receives -1 for
			// the expression and k for condition column 9+k.
			int condIndex = this.CurrentCell.ColumnIndex-9;
			if (condIndex < -1) condIndex = -1;

			// For a condition column, ConditionStrings must hold index condIndex.
			string value = (this.CurrentCell.ColumnIndex == 1) ? ci.ExpressionString : ci.ConditionStrings[condIndex];

			this.CriteriaList.QueryBuilder.CallCustomExpressionBuilder(this.CriteriaList.QueryBuilder, ci, condIndex, value);
			this.RefreshEdit();
		}
             
		/// <summary>
		/// Inserts a subquery skeleton at the caret of the last expression or condition editor,
		/// selects it and commits the edit. Any exception in the process is swallowed.
		/// </summary>
		protected void InsertSubQueryEvent(object Sender, System.EventArgs e)
		{
			if (this.fLastEditingControl == null)
				return;

			try
			{
				int currentColumn = this.CurrentCell.ColumnIndex;

				string origValue = "";

				string newValue = "";

				int origStart = 0;
				int origLen = 0;
			
				// The text and selection are read from whichever of the three editor types is
				// active; other control types leave the empty defaults.
				if (fLastEditingControl is DataGridViewComboBoxEditingControl)
				{
					origValue = ((DataGridViewComboBoxEditingControl)fLastEditingControl).Text;
					origStart = ((DataGridViewComboBoxEditingControl)fLastEditingControl).SelectionStart;
					origLen = ((DataGridViewComboBoxEditingControl)fLastEditingControl).SelectionLength;
				}
				else if (fLastEditingControl is DataGridViewTextWithButtonEditingControl)
				{
					origValue = ((DataGridViewTextWithButtonEditingControl)fLastEditingControl).Text;
					origStart = ((DataGridViewTextWithButtonEditingControl)fLastEditingControl).SelectionStart;
					origLen = ((DataGridViewTextWithButtonEditingControl)fLastEditingControl).SelectionLength;
				}
				else if (fLastEditingControl is DataGridViewTextBoxEditingControl)
				{
					origValue = ((DataGridViewTextBoxEditingControl)fLastEditingControl).Text;
					origStart = ((DataGridViewTextBoxEditingControl)fLastEditingControl).SelectionStart;
					origLen = ((DataGridViewTextBoxEditingControl)fLastEditingControl).SelectionLength;
				}
     
				//determine what to insert
				if ((origValue != "")&&(origStart > 0)&&(origStart < origValue.Length)&&(origValue[origStart-1]=='(')&&(origValue.Length > origStart+origLen)&&(origValue[origStart+origLen]==')'))
				{
					//go between brackets
					newValue = "Select From";
				}
				else 
				{
					//no brackets selected by the last mouse click
					if (currentColumn >= 9)
						newValue = "In (Select From)";
					else
						newValue = "(Select From)";
				}

				// The text to insert was chosen above. If the selection sits directly inside "("
				// and ")", only Select From is inserted. Example: text "x = ()" with the caret at
				// 5 and no selection has '(' at 4 and ')' at 5, giving "x = (Select From)".
				// Otherwise condition columns get In (Select From) and the expression column gets
				// (Select From). The inserted text then replaces the selection and is selected
				// again.
				if (fLastEditingControl is DataGridViewComboBoxEditingControl)
				{
					((DataGridViewComboBoxEditingControl)fLastEditingControl).SelectedText=newValue;
					((DataGridViewComboBoxEditingControl)fLastEditingControl).SelectionStart=origStart;
					((DataGridViewComboBoxEditingControl)fLastEditingControl).SelectionLength=newValue.Length;
				}
				else if (fLastEditingControl is DataGridViewTextWithButtonEditingControl)
				{
					((DataGridViewTextWithButtonEditingControl)fLastEditingControl).SelectedText=newValue;
					((DataGridViewTextWithButtonEditingControl)fLastEditingControl).SelectionStart=origStart;
					((DataGridViewTextWithButtonEditingControl)fLastEditingControl).SelectionLength=newValue.Length;
				}
				else if (fLastEditingControl is DataGridViewTextBoxEditingControl)
				{
					((DataGridViewTextBoxEditingControl)fLastEditingControl).SelectedText=newValue;
					((DataGridViewTextBoxEditingControl)fLastEditingControl).SelectionStart=origStart;
					((DataGridViewTextBoxEditingControl)fLastEditingControl).SelectionLength=newValue.Length;
				}

				// Committing pushes the new text into the criteria item through OnCellValuePushed.
				this.CommitEdit(DataGridViewDataErrorContexts.Commit);
				this.RefreshEdit();
			}
			catch{}
		}
            
		/// <summary>
		/// These clipboard and undo commands cast the last editor to TextBox. Any exception,
		/// including a failed cast when that editor is a combo, is swallowed.
		/// </summary>
		protected void UndoEvent(object Sender, System.EventArgs e)
		{
			if (this.fLastEditingControl != null)
			{
				try
				{
					((TextBox)fLastEditingControl).Undo();
				}
				catch{}
			}
		}

		protected void CutEvent(object Sender, System.EventArgs e)
		{
			if (this.fLastEditingControl != null)
			{
				try
				{
					((TextBox)fLastEditingControl).Cut();
				}
				catch{}
			}
		}

		protected void CopyEvent(object Sender, System.EventArgs e)
		{
			if (this.fLastEditingControl != null)
			{
				try
				{
					((TextBox)fLastEditingControl).Copy();
				}
				catch{}
			}
		}

		protected void PasteEvent(object Sender, System.EventArgs e)
		{
			if (this.fLastEditingControl != null)
			{
				try
				{
					((TextBox)fLastEditingControl).Paste();
				}
				catch{}
			}
		}

		/// <summary>
		/// Delete clears only the selected text and leaves the clipboard untouched.
		/// </summary>
		protected void DeleteEvent(object Sender, System.EventArgs e)
		{
			if (this.fLastEditingControl != null)
			{
				try
				{
					((TextBox)fLastEditingControl).SelectedText="";
				}
				catch{}
			}
		}

		protected void SelectAllEvent(object Sender, System.EventArgs e)
		{
			if (this.fLastEditingControl != null)
			{
				try
				{
					((TextBox)fLastEditingControl).SelectAll();
				}
				catch{}
			}
		}

		#endregion
    
		/// <summary>
		/// With the list closed, Up and Down go to the grid's key handling and are marked handled,
		/// so the grid moves between rows and the combo selection stays unchanged.
		/// </summary>
		private void comboBox_KeyDown(object sender, KeyEventArgs e)
		{
			if ((e.KeyCode == Keys.Up)||(e.KeyCode == Keys.Down))
			{
				if (((ComboBox)sender).DroppedDown == false)
				{
					this.OnKeyDown(e);
					e.Handled = true;
				}
			}
			else if (e.Alt && !e.Shift && !e.Control && (e.KeyCode == Keys.Insert) && (this.CurrentCell!=null) && (this.CurrentCell.RowIndex < this.CriteriaList.Count) && (this.CurrentCell.RowIndex < this.CriteriaList.Count-1))
			{
				// Alt+Insert inserts through the current item's handler; as with
				// ProcessDataGridViewKey, the last row of the list is excluded.
				this.CriteriaList[this.CurrentCell.RowIndex].MenuHandlerInsertEmpty(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Marks the cell dirty on every keystroke, so typed text that matches no list entry is
		/// still committed and pushed.
		/// </summary>
		private void comboBox_TextChanged(object sender, EventArgs e)
		{
			NotifyCurrentCellDirty(true);
		}

		/// <summary>
		/// Kept so OnEditingControlShowing can subscribe and unsubscribe it; selection changes
		/// already raise TextChanged.
		/// </summary>
		private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
		}

		#region OnCellValidating

		/// <summary>
		/// A combo cell accepts only values present in its Items, so typed text is added to the
		/// column's list before the value is committed.
		/// </summary>
		protected override void OnCellValidating(DataGridViewCellValidatingEventArgs e)
		{
			//add to list if needed
			if (this.Columns[e.ColumnIndex] is DataGridViewComboBoxColumn)
			{
				string newString = e.FormattedValue as string;
				DataGridViewComboBoxColumn lastCombo = (DataGridViewComboBoxColumn)this.Columns[e.ColumnIndex];
				if (!lastCombo.Items.Contains(newString))
					lastCombo.Items.Add(newString);
			}
		}

		#endregion

		/// <summary>
		/// Clears any row error text once a cell passes validation.
		/// </summary>
		protected override void OnCellValidated(DataGridViewCellEventArgs e)
		{
			this.Rows[e.RowIndex].ErrorText=null;
		}

		#region OnCellValueNeeded

		/// <summary>
		/// Every cell is read from the row's CriteriaItem; rows beyond the list, such as the
		/// startup row, are left to base.
		/// </summary>
		protected override void OnCellValueNeeded(DataGridViewCellValueEventArgs e)
		{
			CriteriaItem CI = this.GetCriteriaItemForRow(e.RowIndex);
			if (CI == null)
			{
				base.OnCellValueNeeded (e);
				return;
			}

			if (e.ColumnIndex == 0) //output column
			{
				// Indeterminate means the item has no parsed expression or cannot be selected;
				// OnCellClick never toggles that state.
				if ((CI.astExpression == null)||(!CI.IsCanSelect()))
                    e.Value = CheckState.Indeterminate;
                else
                    e.Value = CI.Select?CheckState.Checked:CheckState.Unchecked;
			}
			else if (e.ColumnIndex == 1) //expression column
			{
				// The value is added to the column's Items first, so the combo cell can display
				// text that no list entry contains yet.
				this.UpdateComboBoxColumnItems(e.ColumnIndex, CI.ExpressionString);
                e.Value = CI.ExpressionString;
			}
			else if (e.ColumnIndex == 2) //aggregate column
			{
				this.UpdateComboBoxColumnItems(e.ColumnIndex, CI.AggregateString);
				e.Value = CI.AggregateString;
			}
			else if (e.ColumnIndex == 3) //alias column
			{
                e.Value = CI.AliasString;
			}
			else if (e.ColumnIndex == 4) //sort type column
			{
				this.UpdateComboBoxColumnItems(e.ColumnIndex, CI.SortTypeString);
                e.Value = CI.SortTypeString;
			}
			else if (e.ColumnIndex == 5) //sort order column
			{
				this.UpdateComboBoxColumnItems(e.ColumnIndex, CI.SortOrderString);
                e.Value = CI.SortOrderString;
			}
			else if (e.ColumnIndex == 6) //grouping column
			{
                e.Value = CI.Grouping?CheckState.Checked:CheckState.Unchecked;
			}
			else if (e.ColumnIndex == 7) //grouping type column
			{
				this.UpdateComboBoxColumnItems(e.ColumnIndex, CI.GroupingTypeString);
                e.Value = CI.GroupingTypeString;
			}
			else if (e.ColumnIndex == 8) //condition type column
			{
				// ConditionTypes is indexed by the enum's integer value, and the same string
				// becomes the cell value.
				this.UpdateComboBoxColumnItems(e.ColumnIndex, Helpers.ConditionTypes[(int)CI.ConditionType]);
				e.Value = Helpers.ConditionTypes[(int)CI.ConditionType];
			}
			else //condition value column
			{
                // Column 9+k shows condition k; ConditionStrings must have an entry for every
                // visible condition column.
                e.Value = CI.ConditionStrings[e.ColumnIndex-9];
			}

			base.OnCellValueNeeded (e);
		}

		/// <summary>
		/// Adds the value to a combo column's Items if it is missing; it does nothing for other
		/// column types, such as the text-with-button expression column.
		/// </summary>
		private void UpdateComboBoxColumnItems(int column, string value)
		{
			if (this.Columns[column] is DataGridViewComboBoxColumn)
			{
				DataGridViewComboBoxColumn comboColumn = (DataGridViewComboBoxColumn)this.Columns[column];
				if (!comboColumn.Items.Contains(value))
					comboColumn.Items.Add(value);
			}
		}

		#endregion

		#region OnCellValuePushed

		/// <summary>
		/// Writes an edited value back to the row's item through its UI setters; edits on rows
		/// beyond the list are ignored.
		/// </summary>
		protected override void OnCellValuePushed(DataGridViewCellValueEventArgs e)
		{
			if (e.RowIndex < this.CriteriaList.Count)
			{
				CriteriaItem CI = this.GetCriteriaItemForRow(e.RowIndex);
				if (e.ColumnIndex == 0) //output column
				{
                    CI.SelectUI = (CheckState)e.Value == CheckState.Checked;
				}
				else if (e.ColumnIndex == 1) //expression column
				{
					CI.ExpressionString = (string)e.Value;
				}
				else if (e.ColumnIndex == 2) //aggregate column
				{
					CI.AggregateStringUI = (string)e.Value;
				}
				else if (e.ColumnIndex == 3) //alias column
				{
					CI.AliasString = (string)e.Value;
				}
				else if (e.ColumnIndex == 4) //sort type column
				{
					CI.SortTypeString = (string)e.Value;
				}
				else if (e.ColumnIndex == 5) //sort order column
				{
					CI.SortOrderString = (string)e.Value;
				}
				else if (e.ColumnIndex == 6) //grouping column
				{
					CI.GroupingUI = ((CheckState)e.Value == CheckState.Checked);
				}
				else if (e.ColumnIndex == 7) //grouping type column
				{
					CI.GroupingTypeString = (string)e.Value;
				}
				else if (e.ColumnIndex == 8) //condition type column
				{
					// Only the ConditionTypes[1] string gives Where; any other text, including
					// typed text, gives Having.
					if ((string)e.Value == Helpers.ConditionTypes[1])
						CI.ConditionTypeUI = ConditionType.Where;
					else
						CI.ConditionTypeUI = ConditionType.Having;
				}
				else //condition value columns
				{
					CI.ConditionStrings[e.ColumnIndex-9] = (string)e.Value;
				}
			}

			base.OnCellValuePushed (e);
			// The whole row is repainted because one edit can change values that other cells of
			// that item derive from.
			this.InvalidateRow(e.RowIndex);
		}

		#endregion

		/// <summary>
		/// The test uses the current cell, which is the cell whose edit is starting.
		/// </summary>
		protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
		{
			e.Cancel = !CanEditCell(this.CurrentCell.ColumnIndex, this.CurrentCell.RowIndex);
			base.OnCellBeginEdit (e);
		}
     
		/// <summary>
		/// Returns null for negative indices and for rows at or beyond the list count, so callers
		/// can skip non-item rows.
		/// </summary>
		private CriteriaItem GetCriteriaItemForRow(int row)
		{
			if ((row >= 0)&&(row < this.CriteriaList.Count))
			{
				return this.CriteriaList[row] ;
			}
			else
				return null;
		}

		#region CanEditCell

		/// <summary>
		/// Returns false for rows without an item. Otherwise it decides per column, using the
		/// item's capabilities and whether it has a parsed expression.
		/// </summary>
		protected bool CanEditCell(int column, int row)
		{
			CriteriaItem CI = this.GetCriteriaItemForRow(row);
			if (CI == null)
				return false;

			CI = this.fCriteriaList.Items[row] as CriteriaItem;

			switch ((CriteriaListControlColumns)column)
			{
				// Output has no editor; OnCellClick toggles it instead.
				case (CriteriaListControlColumns.Output): //output column
					return false;
				case (CriteriaListControlColumns.Expression): //expression column
					return true;
				case (CriteriaListControlColumns.Alias): //alias column
					return CI.IsSupportsAlias();
				case (CriteriaListControlColumns.SortType): //sort type column
					return CI.IsCanSort();
				case (CriteriaListControlColumns.SortOrder): //sort order column
					return CI.IsCanSort();
				// Grouping is likewise toggled by OnCellClick, never edited.
				case (CriteriaListControlColumns.Grouping): //grouping column
					return false;
				case (CriteriaListControlColumns.GroupingType): //grouping type column
					return (CI.astExpression!=null);
				case (CriteriaListControlColumns.Aggregate): //aggregate column
					return (CI.astExpression!=null);
				case (CriteriaListControlColumns.ConditionType): //condition type column
					return ((CI.astExpression!=null)&&(CI.IsSupportConditions()));
				default:
					// Condition columns need an expression that supports conditions; any other
					// index below 9 that reaches here is read-only.
					return (((column >= 9)&&(CI.astExpression!=null)&&(CI.IsSupportConditions())));
			}
		}

		#endregion

		/// <summary>
		/// Returns the index of the new row.
		/// </summary>
		public int AddRow()
		{
			return this.Rows.Add();
		}

		/// <summary>
		/// Appends one more OR condition column; its editor type, width and visibility follow the
		/// same options as the first condition column. It returns the new column index.
		/// </summary>
		public int AddConditionColumn()
		{
			DataGridViewColumn conditionColumn;
			if ((fCriteriaList.QueryBuilder.UseCustomExpressionBuilder&CustomExpressionBuilderColumns.ConditionColumns) == CustomExpressionBuilderColumns.ConditionColumns)
				conditionColumn = new DataGridViewTextWithButtonColumn();
			else
				conditionColumn = new DataGridViewTextBoxColumn();

			conditionColumn.HeaderText = Helpers.Localizer.GetString("strCriteriaOr", Helpers.strCriteriaOr);
			conditionColumn.Width = this.CriteriaList.QueryBuilder.CriteriListOptions.ConditionColumnWidth;
			conditionColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
			conditionColumn.ValueType=typeof(String);
			conditionColumn.Visible = CriteriaList.QueryBuilder.CriteriListOptions.ConditionColumnWidth > 0;

			return this.Columns.Add(conditionColumn);
		}
        
		/// <summary>
		/// Removes the rows only; the criteria list is not changed.
		/// </summary>
		public void Clear()
		{
			this.Rows.Clear();
		}
     
        #region FillComboBox

        /// <summary>
        /// Rebuilds the combo list each time an editor opens. Rows without an item and invalid
        /// columns are left with an empty list.
        /// </summary>
        public void FillCombobox(DataGridViewComboBoxEditingControl cb)
		{
			int rowInd = this.CurrentCell.RowIndex;
			int colInd = this.CurrentCell.ColumnIndex;
            
			cb.Items.Clear();
			if (rowInd >= this.CriteriaList.Count)
				return;
			if ((colInd < 0) || (colInd >= this.Columns.Count))
				return;

			CriteriaItem ci = this.GetCriteriaItemForRow(rowInd);

			// The expression list starts with *. Each usable data source then adds an optional
			// alias.* entry and one alias.field entry per field.
			if (colInd == 1) //expression column
			{
				cb.Items.Add(@"*");

				ArrayList l = new ArrayList();
				ci.fCriteriaList.UnionSubQuery.FromClause.GetDatasources(l);

				for (int i=0; i < l.Count; i++)
				{
					DataSource ds = (DataSource)l[i];
					string alias = null;

					SQLAliasObjectAlias asta = ds.AliasAST;
					// Without an alias AST, a table or object source uses its qualified name; any
					// other unaliased source, such as a derived query, is skipped.
					if (asta == null)
					{
						if (ds is DataSourceObject)
						{
							//not aliased table
							alias = ((SQLFromObject)ds.astFromSource).FromObj.QualifiedName;
						}
						else
							//not aliased dynamic query
							continue;
					}
					else
					{
						//aliased
						alias = asta.Alias.SimpleSQL(asta.SQLContext.SQLBuilderExpression);
					}
					// An alias that renders as empty falls back in the same way, so every listed
					// entry has a non-empty prefix.
					if (String.IsNullOrEmpty(alias))
					{
						if (ds is DataSourceObject)
						{
							//not aliased table
							alias = ((SQLFromObject)ds.astFromSource).FromObj.QualifiedName;
						}
						else
							//not aliased dynamic query
							continue;
					}
                    
					// The alias.* entry appears only when a syntax provider is set and supports
					// selecting all fields of one table.
					if (((this.CriteriaList.QueryBuilder.SyntaxProvider!=null))&&(this.CriteriaList.QueryBuilder.SyntaxProvider.IsSupportAllTableFieldsSelection()))
						cb.Items.Add(alias+".*");

					for (int j=0;j<ds.astFromSource.FieldList.Count;j++)
					{
						string fCheckName = null;
                        
						MetadataField mf = ds.astFromSource.FieldList[j];

						// An alternate field name is used when alternate names are on. It stays
						// unquoted when quoting is off, or when it is a valid identifier and
						// quoting is not forced for all names; otherwise the provider's quote
						// characters wrap it.
						if ((this.CriteriaList.QueryBuilder.UseAltNames)&&(!String.IsNullOrEmpty(mf.AltName)))
						{
							if ((this.CriteriaList.SQLContext.SQLBuilderExpression.QuoteIdentifiers == IdentQuotation.None) ||
								(this.CriteriaList.SQLContext.IsValidIdent(mf.AltName) && (this.CriteriaList.SQLContext.SQLBuilderExpression.QuoteIdentifiers != IdentQuotation.All)))
								fCheckName = mf.AltName;
							else
								fCheckName = this.CriteriaList.SQLContext.SyntaxProvider.QuoteBegin+mf.AltName+this.CriteriaList.SQLContext.SyntaxProvider.QuoteEnd;
						}
						// Without a usable alternate name, the field's qualified name is used.
						if (String.IsNullOrEmpty(fCheckName))
							fCheckName = mf.Name.QualifiedName;

						// For example, alias o and field Id give o.Id.
						cb.Items.Add(alias+"."+fCheckName);
					}
				}
			}
			else if (colInd == 2) //aggregate column
			{
				// The item supplies the aggregate choices for its own expression.
				System.Collections.Generic.List<string> l = new System.Collections.Generic.List<string>();
				ci.GetAggregateStringList(l);

				foreach (string item in l)
					cb.Items.Add(item);
			}
			else if (colInd == 4) //sort type
			{
				// Sort type choices come from a fixed list of names.
				cb.Items.AddRange(Helpers.SortTypeNames);
			}
			else if (colInd == 5) //sort order
			{
                // Offers positions 1 through OrderByItemsCount. An unsorted item is also offered
                // the next free position. Example: with 3 order-by items this gives 1, 2, 3, and 4
                // when unsorted.
                for (int i = 1; i <= this.CriteriaList.OrderByItemsCount; i++)
                    cb.Items.Add(i.ToString());
                if (ci.SortType == SortType.NotSorted) cb.Items.Add((fCriteriaList.OrderByItemsCount + 1).ToString());
			}
			else if (colInd == 7) //grouping
			{
				System.Collections.Generic.List<string> l = new System.Collections.Generic.List<string>();
				ci.GetGroupingTypeStringList(l);

				foreach (string item in l)
					cb.Items.Add(item);
			}
			else if (colInd == 8) //condition type
			{
				// Only ConditionTypes[1] and [2] are offered, matching the two values
				// OnCellValuePushed can produce.
				cb.Items.Add(Helpers.ConditionTypes[1]);
				cb.Items.Add(Helpers.ConditionTypes[2]);
			}
		}

		#endregion

		/// <summary>
		/// Changing RowCount makes the grid request values again for the new rows through
		/// OnCellValueNeeded.
		/// </summary>
		public void SetRowCount(int count)
		{
			this.RowCount = count;
		}

		/// <summary>
		/// Keeps the query builder's tree selection on the current row's item, or clears it when
		/// the cell is on a row without an item.
		/// </summary>
		protected override void OnCurrentCellChanged(EventArgs e)
		{
			if (this.CurrentCell!=null && this.CurrentCell.RowIndex < this.CriteriaList.Count)
			{
				this.CriteriaList.QueryBuilder.UpdateTreePosition(this.CriteriaList[this.CurrentCell.RowIndex]);
			}
			else
			{
				this.CriteriaList.QueryBuilder.UpdateTreePosition(null);
			}
			base.OnCurrentCellChanged (e);
		}
            
		/// <summary>
		/// Alt combinations reorder, remove or insert items through the current item's handlers and
		/// return true to consume the key. Plain caret keys stay inside the expression combo while
		/// its caret can still move.
		/// </summary>
		protected override bool ProcessDataGridViewKey(KeyEventArgs e)
		{
            if (e.Alt && !e.Shift && !e.Control)
            {
                if ((CurrentCell != null) && (CurrentCell.RowIndex < this.CriteriaList.Count))
                {
                    switch (e.KeyCode)
                    {
                        case Keys.Up:
                            if (CurrentCell.RowIndex > 0)
                            {
                                this.CriteriaList[CurrentCell.RowIndex].MenuHandlerMoveUp(this, EventArgs.Empty);
                                return true;
                            }
                            break;
                        case Keys.Down:
                            // Down requires a row below that is not the last row. Example: with 5
                            // items, rows 0 to 2 can move down.
                            if (CurrentCell.RowIndex < this.CriteriaList.Count - 2)
                            {
                                this.CriteriaList[CurrentCell.RowIndex].MenuHandlerMoveDown(this, EventArgs.Empty);
                                return true;
                            }
                            break;
                        case Keys.Delete:
                            // Delete and Insert act on every row except the last of the list; with
                            // 5 items that is rows 0 to 3.
                            if (CurrentCell.RowIndex < this.CriteriaList.Count - 1)
                            {
                                this.CriteriaList[CurrentCell.RowIndex].MenuHandlerRemove(this, EventArgs.Empty);
                                return true;
                            }
                            break;
                        case Keys.Insert:
                            if (CurrentCell.RowIndex < this.CriteriaList.Count - 1)
                            {
                                this.CriteriaList[CurrentCell.RowIndex].MenuHandlerInsertEmpty(this, EventArgs.Empty);
                                return true;
                            }
                            break;
                    }
                }
            }
            else if (e.Alt == false)
            {
                // Without Alt, Left, Right, Home and End leave the expression combo only when its
                // caret is already at the matching edge.
                if ((e.KeyCode == Keys.Left) || (e.KeyCode == Keys.Right) || (e.KeyCode == Keys.Home) || (e.KeyCode == Keys.End))
                {
                    if ((CurrentCell.ColumnIndex == 1) && (fLastEditingControl is DataGridViewComboBoxEditingControl))
                    {
                        DataGridViewComboBoxEditingControl cb = (DataGridViewComboBoxEditingControl)fLastEditingControl;
                        // With a selection or the caret inside the text, the key stays with the
                        // editor. Example: caret at 0, Left passes to the grid and moves to the
                        // previous cell.
                        if (cb.SelectionLength == 0)
                        {
                            if ((cb.SelectionStart == 0) && ((e.KeyCode == Keys.Left) || ((e.KeyCode == Keys.Home))))
                                return base.ProcessDataGridViewKey(e);

                            if ((cb.SelectionStart == cb.Text.Length) && ((e.KeyCode == Keys.Right) || (e.KeyCode == Keys.End)))
                                return base.ProcessDataGridViewKey(e);
                        }

                        // Returning false after marking the key handled keeps the grid from moving
                        // to another cell.
                        e.Handled = true;
                        return false;
                    }
                }			
            }

            return base.ProcessDataGridViewKey(e);
		}

		/// <summary>
		/// Clicks toggle the two check columns, because CanEditCell gives them no editor. Setting
		/// the cell Value in virtual mode goes through OnCellValuePushed to the item.
		/// </summary>
		protected override void OnCellClick(DataGridViewCellEventArgs e)
		{
			if ((e.ColumnIndex == 0) && (e.RowIndex >= 0))
			{
				CriteriaItem CI = this.GetCriteriaItemForRow(e.RowIndex);
				if (!CI.IsCanSelect())
					return;

				// The current state comes from OnCellValueNeeded; Checked and Unchecked swap, and
				// Indeterminate is left as it is.
				CheckState value = (CheckState)this[e.ColumnIndex, e.RowIndex].Value;

                switch (value)
                {
                    case CheckState.Unchecked: this[e.ColumnIndex, e.RowIndex].Value = CheckState.Checked; break;
                    case CheckState.Checked: this[e.ColumnIndex, e.RowIndex].Value = CheckState.Unchecked; break;
                    case CheckState.Indeterminate: break;
                }
                this.Invalidate();
			}
			else if ((e.ColumnIndex == 6) && (e.RowIndex >= 0)) //grouping column
			{
				CriteriaItem CI = this.GetCriteriaItemForRow(e.RowIndex);
				if (!CI.IsCanGrouping())
					return;

                // Any state other than Checked, Indeterminate included, becomes Checked.
                CheckState value = (CheckState)this[e.ColumnIndex, e.RowIndex].Value;

                switch (value)
                {
                    case CheckState.Checked: this[e.ColumnIndex, e.RowIndex].Value = CheckState.Unchecked; break;
                    default: this[e.ColumnIndex, e.RowIndex].Value = CheckState.Checked; break;
                }
                this.Invalidate();
			}

			base.OnCellClick (e);
		} 

		/// <summary>
		/// The drop-down button is shown only on the combo cell being entered; other combo cells
		/// are drawn without it.
		/// </summary>
		protected override void OnCellEnter(DataGridViewCellEventArgs e)
		{
			if (Columns[e.ColumnIndex] is DataGridViewComboBoxColumn)
			{
				DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)this[e.ColumnIndex, e.RowIndex];
				cell.DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton;
			}

			base.OnCellEnter (e);
		}

		/// <summary>
		/// Hides the drop-down button again when leaving the cell.
		/// </summary>
		protected override void OnCellLeave(DataGridViewCellEventArgs e)
		{
			if (Columns[e.ColumnIndex] is DataGridViewComboBoxColumn)
			{
				DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)this[e.ColumnIndex, e.RowIndex];
				cell.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
			}

			base.OnCellLeave (e);
		}
        
		#region FillList

		/// <summary>
		/// Syncs the grid with the criteria list: row count, which grouping columns are visible,
		/// and enough condition columns. Call it after the list changes.
		/// </summary>
		internal void FillList()
		{
			if ((this.fIsDisposing)||(this.fCriteriaList.QueryBuilder.IsDisposing))
				return;

			this.SetRowCount(this.CriteriaList.Count);

			// The grid keeps one condition column more than the largest condition count. Example:
			// InitialOrColumnsCount 2 and an item with 4 conditions give maxCount 5, that is 9 + 5
			// = 14 columns.
			int maxCount = this.CriteriaList.QueryBuilder.CriteriListOptions.InitialOrColumnsCount+1;
			bool showHaving = false;
			for (int i=0; i < this.CriteriaList.Count; i++)
			{
				if (this.CriteriaList[i].ConditionCount >= maxCount)
					maxCount = (this.CriteriaList[i].ConditionCount+1);

				// showHaving ends up true when any item is grouped and the condition type column
				// has a non-zero width.
				if (this.CriteriaList[i].Grouping)
					showHaving = (this.CriteriaList.QueryBuilder.CriteriListOptions.ConditionTypeColumnWidth > 0);
			}

			// One grouping style shows aggregate, grouping and, when needed, condition type
			// columns; the other shows only the group-by type column.
			if (this.CriteriaList.QueryBuilder.CriteriListOptions.UseMSStyleGrouping == false)
			{
				this.Columns[2].Visible = (this.CriteriaList.QueryBuilder.CriteriListOptions.AggregateColumnWidth > 0);
				this.Columns[6].Visible = (this.CriteriaList.QueryBuilder.CriteriListOptions.GroupingColumnWidth > 0);
				this.Columns[7].Visible = false;
				this.Columns[8].Visible = showHaving;
			}
			else
			{
				this.Columns[2].Visible = false;
				this.Columns[6].Visible = false;
				this.Columns[7].Visible = (this.CriteriaList.QueryBuilder.CriteriListOptions.GroupingTypeColumnWidth > 0);
				this.Columns[8].Visible = false;
			}

			int o_count = this.Columns.Count;
			// Columns are only added, never removed, so the count can stay higher than the current
			// items need.
			if (o_count < maxCount + 9)
			{
				for (int i=o_count;i<maxCount+9;i++)
					this.AddConditionColumn();
			}

			this.Invalidate();
		}

		/// <summary>
		/// Re-reads every header text from the localizer, for example after the language changes.
		/// </summary>
		internal void UpdateHeaders()
		{
			this.fOutputColumn.HeaderText = Helpers.Localizer.GetString("strCriteriaOutput", Helpers.strCriteriaOutput);
			this.fExpressionColumn.HeaderText = Helpers.Localizer.GetString("strCriteriaExpression", Helpers.strCriteriaExpression);
			this.fAggregateColumn.HeaderText = Helpers.Localizer.GetString("strCriteriaAggregate", Helpers.strCriteriaAggregate);
			this.fAliasColumn.HeaderText = Helpers.Localizer.GetString("strCriteriaAlias", Helpers.strCriteriaAlias);
			this.fSortTypeColumn.HeaderText = Helpers.Localizer.GetString("strCriteriaSortType", Helpers.strCriteriaSortType);
			this.fSortOrderColumn.HeaderText = Helpers.Localizer.GetString("strCriteriaSortOrder", Helpers.strCriteriaSortOrder);
			this.fGroupingColumn.HeaderText = Helpers.Localizer.GetString("strCriteriaGrouping", Helpers.strCriteriaGrouping);
			this.fGroupingTypeColumn.HeaderText = Helpers.Localizer.GetString("strCriteriaGroupBy", Helpers.strCriteriaGroupBy);
			this.fConditionTypeColumn.HeaderText = Helpers.Localizer.GetString("strCriteriaCriteriaType", Helpers.strCriteriaCriteriaType);
			this.fConditionColumn.HeaderText = Helpers.Localizer.GetString("strCriteriaCriteria", Helpers.strCriteriaCriteria);

			string OrColumnName = Helpers.Localizer.GetString("strCriteriaOr", Helpers.strCriteriaOr);
			// Every column from index 10 on is an added OR column and shares the same header.
			for (int i=10;i<this.Columns.Count;i++)
			{
				this.Columns[i].HeaderText=OrColumnName;
			}
		}

		#endregion

		/// <summary>
		/// Both accessors need a current cell to exist.
		/// </summary>
		public int GetCurrentColumn()
		{
			return this.CurrentCell.ColumnIndex;
		}

		public int GetCurrentRow()
		{
			return this.CurrentCell.RowIndex;
		}

		/// <summary>
		/// Writes a width the user changed back to the options, but only when autosizing is off.
		/// </summary>
		private void CriteriaListControl_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
		{
			if (!this.CriteriaList.QueryBuilder.CriteriListOptions.AutoSizeColumns)
			{
				// Only columns 0 to 9 have their own option; added OR columns take
				// ConditionColumnWidth when created, and their changes are not stored.
				switch (e.Column.Index)
				{
					case 0:
						this.CriteriaList.QueryBuilder.CriteriListOptions.OutputColumnWidth = e.Column.Width;
						break;
					case 1:
						this.CriteriaList.QueryBuilder.CriteriListOptions.ExpressionColumnWidth = e.Column.Width;
						break;
					case 2:
						this.CriteriaList.QueryBuilder.CriteriListOptions.AggregateColumnWidth = e.Column.Width;
						break;
					case 3:
						this.CriteriaList.QueryBuilder.CriteriListOptions.AliasColumnWidth = e.Column.Width;
						break;
					case 4:
						this.CriteriaList.QueryBuilder.CriteriListOptions.SortTypeColumnWidth = e.Column.Width;
						break;
					case 5:
						this.CriteriaList.QueryBuilder.CriteriListOptions.SortOrderColumnWidth = e.Column.Width;
						break;
					case 6:
						this.CriteriaList.QueryBuilder.CriteriListOptions.GroupingColumnWidth = e.Column.Width;
						break;
					case 7:
						this.CriteriaList.QueryBuilder.CriteriListOptions.GroupingTypeColumnWidth = e.Column.Width;
						break;
					case 8:
						this.CriteriaList.QueryBuilder.CriteriListOptions.ConditionTypeColumnWidth = e.Column.Width;
						break;
					case 9:
						this.CriteriaList.QueryBuilder.CriteriListOptions.ConditionColumnWidth = e.Column.Width;
						break;
				}

			}
		}

	}
}
