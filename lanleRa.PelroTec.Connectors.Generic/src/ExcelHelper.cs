/*
 * Releases a COM object by calling Marshal.ReleaseComObject until its count reaches zero, then
 * waits for pending finalizers and forces a garbage collection, even when the release throws.
 * OutputToExcel (written for the build from its caller, GenericFileDestination) writes a table
 * into a new workbook through the Excel interop.
 */
#region

using System;
using System.Data;
using System.Runtime.InteropServices;
using Microsoft.Office.Interop.Excel;

#endregion

namespace lanleRa.PelroTec.Connectors.Generic
{
    public static class ExcelHelper
    {
        /// <summary>
        /// Writes the table into a new workbook saved at path: the column names in the first row,
        /// then one row per data row. Returns false when Excel fails to build or save it.
        /// </summary>
        public static bool OutputToExcel(System.Data.DataTable table, string path)
        {
            var excel = new Application { Visible = false, DisplayAlerts = false };
            try
            {
                var workbook = excel.Workbooks.Add(Type.Missing);
                var sheet = (Worksheet)workbook.Sheets[1];
                for (var c = 0; c < table.Columns.Count; c++)
                    sheet.Cells[1, c + 1] = table.Columns[c].ColumnName;
                for (var r = 0; r < table.Rows.Count; r++)
                    for (var c = 0; c < table.Columns.Count; c++)
                        sheet.Cells[r + 2, c + 1] = table.Rows[r][c] == DBNull.Value ? null : table.Rows[r][c];
                workbook.SaveAs(path, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                    XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                workbook.Close(false, Type.Missing, Type.Missing);
                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                excel.Quit();
                ReleaseExcelObject(excel);
            }
        }

        private static void ReleaseExcelObject(object xlObject)
        {
            try
            {
                while (Marshal.ReleaseComObject(xlObject) > 0)
                {
                }

                xlObject = null;
            }
            catch
            {
                xlObject = null;
            }
            finally
            {
                GC.WaitForPendingFinalizers();
                GC.Collect();
            }
        }
    }
}
