/*
 * Written for the build: keeps the layout of a grid view across the rebuilds of the maps and
 * process errors grids, which clear and recreate their columns. SaveViewInfo captures the
 * columns (position, width, sort, group) and the focused and selected rows, named by the value of
 * the key field, and returns the helper serialised with a DataContractSerializer (the text the
 * screens store in the user's form option details and read back with their Deserialise).
 * LoadViewInfo applies the last captured state to the view.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace lanleRa.PelroTec.UI.External
{
    [DataContract]
    public class XtraGridViewHelper
    {
        [DataContract]
        public class RowInfo
        {
            /// <summary>
            /// The row's key field value as text.
            /// </summary>
            [DataMember]
            public string Id { get; set; }
        }

        [DataContract]
        public class ColumnInfo
        {
            [DataMember]
            public string FieldName { get; set; }
            [DataMember]
            public int VisibleIndex { get; set; }
            [DataMember]
            public int Width { get; set; }
            [DataMember]
            public ColumnSortOrder SortOrder { get; set; }
            [DataMember]
            public int GroupIndex { get; set; }
        }

        [DataMember]
        private List<ColumnInfo> _columns = new List<ColumnInfo>();
        [DataMember]
        private List<RowInfo> _selectedRows = new List<RowInfo>();
        [DataMember]
        private RowInfo _focusedRow;

        public XtraGridViewHelper(GridView view, string keyFieldName)
        {
            View = view;
            KeyFieldName = keyFieldName;
        }

        /// <summary>
        /// Not stored: a deserialised helper is pointed at its view again.
        /// </summary>
        public GridView View { get; set; }

        [DataMember]
        public string KeyFieldName { get; set; }

        /// <summary>
        /// Captures the view's state and returns the helper as XML.
        /// </summary>
        public string SaveViewInfo()
        {
            _columns = new List<ColumnInfo>();
            foreach (GridColumn column in View.Columns)
            {
                _columns.Add(new ColumnInfo { FieldName = column.FieldName, VisibleIndex = column.VisibleIndex, Width = column.Width, SortOrder = column.SortOrder, GroupIndex = column.GroupIndex });
            }
            _selectedRows = new List<RowInfo>();
            foreach (int rowHandle in View.GetSelectedRows())
            {
                RowInfo row = GetRowInfo(rowHandle);
                if (row != null) _selectedRows.Add(row);
            }
            _focusedRow = GetRowInfo(View.FocusedRowHandle);

            var serializer = new DataContractSerializer(typeof(XtraGridViewHelper), new[] { typeof(RowInfo), typeof(ColumnInfo) });
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, this);
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        /// <summary>
        /// Applies the captured columns to the view's columns of the same field, then focuses and
        /// selects the captured rows that are still there.
        /// </summary>
        public void LoadViewInfo()
        {
            if (View == null) return;
            View.BeginUpdate();
            try
            {
                foreach (ColumnInfo info in _columns)
                {
                    GridColumn column = View.Columns.ColumnByFieldName(info.FieldName);
                    if (column == null) continue;
                    column.VisibleIndex = info.VisibleIndex;
                    column.Width = info.Width;
                    column.SortOrder = info.SortOrder;
                    column.GroupIndex = info.GroupIndex;
                }
            }
            finally
            {
                View.EndUpdate();
            }

            if (_focusedRow != null)
            {
                int rowHandle = FindRow(_focusedRow);
                if (rowHandle >= 0) View.FocusedRowHandle = rowHandle;
            }
            foreach (RowInfo row in _selectedRows)
            {
                int rowHandle = FindRow(row);
                if (rowHandle >= 0) View.SelectRow(rowHandle);
            }
        }

        private RowInfo GetRowInfo(int rowHandle)
        {
            object value = View.IsValidRowHandle(rowHandle) ? View.GetRowCellValue(rowHandle, KeyFieldName) : null;
            return value == null ? null : new RowInfo { Id = value.ToString() };
        }

        private int FindRow(RowInfo row)
        {
            for (int rowHandle = 0; rowHandle < View.RowCount; rowHandle++)
            {
                object value = View.GetRowCellValue(rowHandle, KeyFieldName);
                if (value != null && value.ToString() == row.Id) return rowHandle;
            }
            return -1;
        }
    }
}
