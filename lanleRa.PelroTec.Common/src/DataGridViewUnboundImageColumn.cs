/*
 * Adds an unbound Boolean check column at the front of a DevExpress GridView and keeps the data
 * objects of ticked rows in a list, so a tick follows the data object rather than the row handle.
 * Setting View, directly or through the two-argument constructor, detaches from any earlier view
 * and then attaches: it registers a check editor with the grid control, creates the column and
 * hooks the view's events. The grid reads each cell through CustomUnboundColumnData, which answers
 * from the list, and writes ticks back through the same event, which adds or removes the row
 * object. A group row reads as ticked only when every child below it is ticked, checked
 * recursively.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils;
using DevExpress.Data;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;

namespace lanleRa.PelroTec.Common
{
    /// <summary>
    /// Represents an unbound check column used to select rows of a grid view
    /// </summary>
    public class DataGridViewUnboundImageColumn
    {
        /// <summary>
        /// View the column is attached to
        /// </summary>
        protected GridView _view;
        /// <summary>
        /// Internal list of the selected rows
        /// </summary>
        protected ArrayList _selection;
        /// <summary>
        /// Column gainned from view.Columns.Add() operation
        /// </summary>
        private GridColumn _column;
        /// <summary>
        /// Special DevExpress edditor used to represent the marker
        /// </summary>
        private RepositoryItemCheckEdit _edit;

        /// <summary>
        /// View thet owns the marker
        /// </summary>
        public GridView View
        {
            get { return _view; }
            set
            {
                // Reassigning the same view does nothing, so the current selection survives,
                // because Attach clears it.
                if (_view != value)
                {
                    Detach();
                    Attach(value);
                }
            }
        }

        /// <summary>
        /// The actual column used for drawing the markers
        /// </summary>
        public GridColumn Column
        {
            get { return _column; }
        }

        /// <summary>
        /// Represents the amount of selected rows
        /// </summary>
        public Int32 SelectedCount
        {
            // Counts data row objects only, since group rows are never added to the list.
            get { return _selection.Count; }
        }

        /// <summary>
        /// An empty value makes Attach fall back to the field name "ColumnSelected".
        /// </summary>
        private string _columnName = string.Empty;

        /// <summary>
        /// По умолчанию
        /// </summary>
        public DataGridViewUnboundImageColumn()
        {
            _selection = new ArrayList();
        }

        public DataGridViewUnboundImageColumn(GridView view, string columnName)
            : this()
        {
            _columnName = columnName;
            // The name is set before View because Attach reads it. In the other order the column
            // would get the default field name.
            View = view;
        }

        /// <summary>
        /// Detaches and cleans the control
        /// </summary>
        protected virtual void Detach()
        {
            // A view that was never attached has nothing to undo.
            if (_view == null) return;

            if (_column != null) _column.Dispose();
            if (_edit != null)
            {
                // The editor is removed from the repository before it is disposed, so the grid
                // control keeps no disposed item.
                _view.GridControl.RepositoryItems.Remove(_edit);
                _edit.Dispose();
            }

            _view.CustomDrawColumnHeader -= _view_CustomDrawColumnHeader;
            _view.CustomDrawGroupRow -= _view_CustomDrawGroupRow;
            _view.CustomUnboundColumnData -= _view_CustomUnboundColumnData;

            _view.RowStyle -= new RowStyleEventHandler(_view_RowStyle);
            _view.MouseDown -= new MouseEventHandler(_view_MouseDown);
            _view = null;
        }

        /// <summary>
        /// Attaches to specified view
        /// </summary>
        /// <param name="view"></param>
        protected virtual void Attach(GridView view)
        {
            if (view == null) return;

            // Stored row objects belong to the previous view's data, so the list starts empty.
            _selection.Clear();
            _view = view;

            // The repository creates the item from the editor name "CheckEdit". The result is cast
            // with as and used at once.
            _edit = _view.GridControl.RepositoryItems.Add("CheckEdit") as RepositoryItemCheckEdit;
            _edit.PictureChecked = lanleRa.PelroTec.Common.Properties.Resources.ok;
            _edit.CheckStyle = CheckStyles.Style14;
            _edit.EditValueChanged += new EventHandler(_edit_EditValueChanged);

            _column = _view.Columns.Add();
            _column.OptionsColumn.AllowSort = DefaultBoolean.True;
            _column.VisibleIndex = 0;
            _column.FieldName = (_columnName == string.Empty ? "ColumnSelected" : _columnName);
            _column.OptionsColumn.ShowCaption = false;
            // As an unbound Boolean column, the grid stores nothing itself and asks
            // CustomUnboundColumnData for every value.
            _column.UnboundType = UnboundColumnType.Boolean;
            _column.ColumnEdit = _edit;

            _view.CustomDrawColumnHeader += _view_CustomDrawColumnHeader;
            _view.CustomDrawGroupRow += _view_CustomDrawGroupRow;
            _view.CustomUnboundColumnData += _view_CustomUnboundColumnData;

            _view.RowStyle += new RowStyleEventHandler(_view_RowStyle);
            _view.MouseDown += new MouseEventHandler(_view_MouseDown);
        }

        /// <summary>
        /// Returns selected state of the nominated row
        /// </summary>
        /// <param name="rowHandle"></param>
        /// <returns></returns>
        public bool IsRowSelected(int rowHandle)
        {
            // Group rows have no data object of their own, so their state comes from their
            // children.
            if (_view.IsGroupRow(rowHandle)) return IsGroupRowSelected(rowHandle);

            object row = _view.GetRow(rowHandle);
            // IndexOf matches by Equals and is linear in the number of ticked rows.
            return (GetSelectedIndex(row) != -1);
        }

        /// <summary>
        /// Returns selected state for group
        /// </summary>
        /// <param name="rowHandle"></param>
        /// <returns></returns>
        public bool IsGroupRowSelected(int rowHandle)
        {
            // A group with no children counts as ticked. For a group with A ticked and B unticked,
            // the loop returns false at B.
            for (int i = 0; i < _view.GetChildRowCount(rowHandle); i++)
            {
                int childHandle = _view.GetChildRowHandle(rowHandle, i);

                if (_view.IsGroupRow(childHandle))
                {
                    // Nested groups recurse, so the result covers every level below.
                    if (!IsGroupRowSelected(childHandle)) return false;
                }
                else
                {
                    if (!IsRowSelected(childHandle)) return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns row index in selected rows internal collection
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public int GetSelectedIndex(object row)
        {
            return _selection.IndexOf(row);
        }

        /// <summary>
        /// Selects or deselects row depending on the bool value
        /// </summary>
        /// <param name="rowHandle"></param>
        /// <param name="select"></param>
        public void SelectRow(int rowHandle, bool select)
        {
            // The public path always repaints the view.
            SelectRow(rowHandle, select, true);
        }

        private void SelectRow(int rowHandle, bool select, bool invalidate)
        {
            // Leaving early when the row already has the wanted state keeps duplicate objects out
            // of the list.
            if (IsRowSelected(rowHandle) == select) return;

            object row = _view.GetRow(rowHandle);
            // Remove drops the first object equal to row. It does nothing if the object is absent.
            if (select) _selection.Add(row);
            else _selection.Remove(row);

            if (invalidate)
            {
                Invalidate();
            }
        }

        #region Event handlers

        private void _view_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void Invalidate()
        {
            // Closing the editor first stops an open check editor from keeping a stale value. The
            // empty Begin/EndUpdate pair then repaints, so every cell and group row reads its
            // state again.
            _view.CloseEditor();
            _view.BeginUpdate();
            _view.EndUpdate();
        }

        private void _view_RowStyle(object sender, RowStyleEventArgs e)
        {
        }

        private void _view_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (e.Column == Column)
            {
                if (e.IsGetData)
                {
                    // The list index is turned into a row handle because IsRowSelected works with
                    // handles.
                    e.Value = IsRowSelected(_view.GetRowHandle(e.ListSourceRowIndex));
                }
                else
                {
                    // A user's tick reaches here through PostEditor, then goes on to SelectRow and
                    // Invalidate.
                    SelectRow(_view.GetRowHandle(e.ListSourceRowIndex), (bool)e.Value);
                }

            }
        }

        void _view_CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
        }

        void _view_CustomDrawColumnHeader(object sender, ColumnHeaderCustomDrawEventArgs e)
        {
        }

        private void _edit_EditValueChanged(object sender, EventArgs e)
        {
            // Posting right away commits the tick as soon as the box is clicked, rather than when
            // focus leaves the cell.
            _view.PostEditor();
        }

        #endregion
    }
}
