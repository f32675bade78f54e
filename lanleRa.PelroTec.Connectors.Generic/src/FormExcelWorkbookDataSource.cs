/*
 * Written for the build (GetSetupUI opens "Form" + class name, and no version holds the Excel 2013
 * and 2016 screens): the plainest form of the Excel 2010 screen for the later workbook versions.
 * The workbook path, the sheet (listed from the workbook's Open XML package as the 2010 screen
 * lists them, stored with "$" as the query text) and the number of preview rows.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Generic
{
    public class FormExcelWorkbookDataSource : FormSetupFields
    {
        protected FormExcelWorkbookDataSource(string caption, BulkDataSourceBase dataSource, Func<string> getWorkbook, Action<string> setWorkbook)
            : base(caption, () => dataSource.Map)
        {
            AddText("Workbook", getWorkbook, setWorkbook, Browse.OpenFile, "Excel Workbook (*.xlsx)|*.xlsx");
            AddChoice("Sheet", () => Sheets(getWorkbook()), () => dataSource.QueryText, v => dataSource.QueryText = v);
            AddText("Preview rows", () => dataSource.PreviewCount.ToString(), v =>
            {
                int count;
                if (int.TryParse(v, out count))
                {
                    dataSource.PreviewCount = count;
                }
            });
        }

        private static IEnumerable<string> Sheets(string workbook)
        {
            if (string.IsNullOrEmpty(workbook) || !File.Exists(workbook))
            {
                return new string[0];
            }
            try
            {
                return FormExcel2010DataSource.XLGetSheetInfo(workbook).Select(s => s.SheetName + "$").ToList();
            }
            catch (Exception)
            {
                return new string[0];
            }
        }
    }

    public class FormExcel2013DataSource : FormExcelWorkbookDataSource
    {
        public FormExcel2013DataSource(Excel2013DataSource dataSource, bool creatingNew)
            : base("Microsoft Excel 2013", dataSource, () => dataSource.Workbook, v => dataSource.Workbook = v)
        {
        }
    }

    public class FormExcel2016DataSource : FormExcelWorkbookDataSource
    {
        public FormExcel2016DataSource(Excel2016DataSource dataSource, bool creatingNew)
            : base("Microsoft Excel 2016", dataSource, () => dataSource.Workbook, v => dataSource.Workbook = v)
        {
        }
    }
}
