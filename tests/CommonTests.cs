/*
 * Tests the unbound tick column on a DevExpress grid view. Each test builds a view over a
 * one-column table, ticks rows through the column or its cell, and checks the selection it reports
 * afterwards.
 */
using System.Data;
using DevExpress.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using lanleRa.PelroTec.Common;
using Xunit;

namespace lanleRa.PelroTec.Tests
{
    public class CommonTests
    {
        /// <summary>
        /// Binds the table to a GridControl whose main view is returned, so the view has the Name
        /// column and one row per name.
        /// </summary>
        private static GridView Grid(params string[] names)
        {
            var table = new DataTable();
            table.Columns.Add("Name");
            foreach (string n in names) table.Rows.Add(n);
            var grid = new GridControl();
            var view = new GridView();
            grid.MainView = view;
            grid.DataSource = table;
            return view;
        }

        [Fact]
        public void TickFollowsTheRowObjectWhenTheGridIsSorted()
        {
            GridView view = Grid("b", "a", "c");
            var marker = new DataGridViewUnboundImageColumn(view, "Sel");
            marker.SelectRow(0, true);

            // Sorting ascending turns b, a, c into a, b, c, so the ticked "b" moves from row 0 to
            // row 1 and its tick must move with it.
            view.Columns["Name"].SortOrder = ColumnSortOrder.Ascending;

            Assert.Equal("b", view.GetRowCellValue(1, "Name"));
            Assert.True(marker.IsRowSelected(1));
            Assert.False(marker.IsRowSelected(0));
            Assert.Equal(true, view.GetRowCellValue(1, marker.Column));
        }

        [Fact]
        public void TickWrittenIntoTheCellSelectsOnceAndUntickClears()
        {
            GridView view = Grid("a", "b");
            var marker = new DataGridViewUnboundImageColumn(view, "Sel");

            // Ticking the cell and then calling SelectRow on the same row must still count as one
            // selection, not two.
            view.SetRowCellValue(1, marker.Column, true);
            marker.SelectRow(1, true);
            Assert.Equal(1, marker.SelectedCount);

            view.SetRowCellValue(1, marker.Column, false);
            Assert.Equal(0, marker.SelectedCount);
        }
    }
}
