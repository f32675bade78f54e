/*
 * Builds an import template workbook through Excel automation. GetExcelFile names the first sheet
 * after UpdateObject and writes the DetailFields keys as a header row. It then adds a
 * configuration sheet, an MSXML 6 reference, and three standard modules plus one class module
 * whose code comes from embedded text resources, and saves the workbook to Filename. Every COM
 * object it obtains is released in its finally block, including after an error.
 */
namespace lanleRa.PelroTec.Engine
{
    using Microsoft.Office.Interop.Excel;
    using Microsoft.Vbe.Interop;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.InteropServices;

    public class ExcelTemplateHelper
    {
        private string _fileName;
        private string _updateObject;
        private IList<KeyValuePair<string, int>> _headerFields;
        private IList<KeyValuePair<string, int>> _detailFields;

        public string Filename
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        public string UpdateObject
        {
            get { return _updateObject; }
            set { _updateObject = value; }
        }

        public IList<KeyValuePair<string, int>> HeaderFields
        {
            get { return _headerFields; }
            set { _headerFields = value; }
        }

        public IList<KeyValuePair<string, int>> DetailFields
        {
            get { return _detailFields; }
            set { _detailFields = value; }
        }

        private Object missingValue = Type.Missing;

        public ExcelTemplateHelper()
        {
            _fileName = string.Empty;
            _updateObject = string.Empty;
            _headerFields = new List<KeyValuePair<string, int>>();
            _detailFields = new List<KeyValuePair<string, int>>();
        }

        public ExcelTemplateHelper(string fileName, string updateObject)
        {
            _fileName = fileName;
            _updateObject = updateObject;
            _headerFields = new List<KeyValuePair<string, int>>();
            _detailFields = new List<KeyValuePair<string, int>>();
        }

        public void GetExcelFile()
        {
            Application xlApp = null;
            Workbooks xlWorkBooks = null;
            Workbook xlWorkBook = null;
            Worksheet xlWorkSheet = null;

            try
            {
                xlApp = new Application();
                xlApp.DisplayAlerts = false;
                xlWorkBooks = xlApp.Workbooks;
                xlWorkBook = xlWorkBooks.Add(Type.Missing);
                xlWorkSheet = xlWorkBook.Sheets[1] as Worksheet;
                xlWorkSheet.Name = _updateObject;

                int i = 1;
                int j = 1;

                // Keys fill row 1 from left to right in ascending order of their integer value, so
                // {("Qty", 2), ("Item", 1)} puts Item in A1 and Qty in B1; OrderBy is stable, so
                // equal values keep their list order.
                foreach (var item in _detailFields.OrderBy(t => t.Value))
                {
                    xlWorkSheet.Cells[j, i] = item.Key;
                    i += 1;
                }

                // Runs after the header sheet is filled; the new sheet is placed after Sheets[1],
                // so the data sheet stays first.
                CreateConfigSheet(xlWorkBook);

                // The reference is added before any module code is inserted; reading VBProject
                // fails unless Excel allows programmatic access to the VBA project.
                AddVBReference(xlWorkBook);

                CreateModule(xlWorkBook, "ConvertXML");
                CreateModule(xlWorkBook, "Validate");
                CreateModule(xlWorkBook, "Commands");
                CreateClassModule(xlWorkBook);

                xlWorkBook.SaveAs(Filename, 52, missingValue, missingValue, missingValue, missingValue, XlSaveAsAccessMode.xlNoChange,
                    missingValue, missingValue, missingValue, missingValue, missingValue);

                xlWorkBook.Close(false, missingValue, missingValue);

                xlApp.Quit();
            }
            catch (Exception ex)
            {
                // Cleanup runs before the exception is wrapped, and the new exception keeps only
                // the original message text, not the original exception.
                if (xlWorkBook != null)
                    xlWorkBook.Close(false, Type.Missing, Type.Missing);

                if (xlApp != null)
                    xlApp.Quit();

                throw new Exception($"Failed to create the excel template file : {ex.Message}");
            }
            finally
            {
                // Objects are released from child to parent, ending with the Application, and each
                // call also runs the garbage collector.
                this.ReleaseExcelObject(xlWorkSheet);
                this.ReleaseExcelObject(xlWorkBook);
                this.ReleaseExcelObject(xlWorkBooks);
                this.ReleaseExcelObject(xlApp);
            }
        }

        private void ReleaseExcelObject(object xlObject)
        {
            try
            {
                // Repeats until the wrapper's reference count reaches zero, so no leftover
                // references keep the COM object alive.
                do
                {
                } while (Marshal.ReleaseComObject(xlObject) > 0);

                xlObject = null;
            }
            catch
            {
                // Any exception from the release is ignored, for example a variable that is still
                // null because an earlier step failed, so the remaining objects are still
                // released.
                xlObject = null;
            }
            finally
            {
                GC.WaitForPendingFinalizers();
                GC.Collect();
            }
        }

        private void CreateConfigSheet(Workbook xlWork)
        {
            try
            {
                // Adding the sheet after Sheets[1] gives it index 2, which the next line relies
                // on.
                xlWork.Sheets.Add(missingValue, xlWork.Sheets[1] as Worksheet, missingValue, XlSheetType.xlWorksheet);
                Worksheet xlConfig = xlWork.Sheets[2] as Worksheet;

                xlConfig.Name = "PelroTecConfig";
                // Only labels are written, in column A rows 1 to 10 and row 13; rows 11 and 12
                // stay empty.
                xlConfig.Cells[1, 1] = "Web Service";
                xlConfig.Cells[2, 1] = "Username";
                xlConfig.Cells[3, 1] = "Password";
                xlConfig.Cells[4, 1] = "Map";
                xlConfig.Cells[5, 1] = "Sheet";
                xlConfig.Cells[6, 1] = "Key Fields";
                xlConfig.Cells[7, 1] = "Xml Output Location";
                xlConfig.Cells[8, 1] = "Process Errors";
                xlConfig.Cells[9, 1] = "Named Range";
                xlConfig.Cells[10, 1] = "Type";
                xlConfig.Cells[13, 1] = "Row Count";
            }
            catch
            {
            }
        }

        private void CreateModule(Workbook xlWork, string name)
        {
            VBComponent comp = xlWork.VBProject.VBComponents.Add(vbext_ComponentType.vbext_ct_StdModule);

            CodeModule module = comp.CodeModule;

            comp.Name = name;

            var lineNum = module.CountOfLines + 1;

            // Each module name maps to an embedded resource with .txt appended, so Validate reads
            // Validate.txt.
            string val = GetScriptString($"{name}.txt");

            module.InsertLines(lineNum, val);
        }

        private void CreateClassModule(Workbook xlWork)
        {
            CodeModule class_module = xlWork.VBProject.VBComponents.Add(vbext_ComponentType.vbext_ct_ClassModule).CodeModule;

            var lineNum = class_module.CountOfLines + 1;

            class_module.Name = "clsws_PelroTec";

            string val = GetScriptString($"clsws_PelroTec.txt");

            class_module.InsertLines(lineNum, val);
        }

        private void AddVBReference(Workbook xlWork)
        {
            xlWork.VBProject.References.AddFromFile(@"c:\windows\system32\msxml6.dll");
        }

        private string GetScriptString(string name)
        {
            // The resource name is the fixed namespace prefix plus the file name; a missing
            // resource gives a null stream, and the StreamReader constructor then throws
            // ArgumentNullException.
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream($"lanleRa.PelroTec.Engine.Resources.{name}"))
            {
                using (var reader = new StreamReader(stream))
                {
                    return reader.ReadToEnd();
                }
            }
        }
    }
}
