/*
 * Stand-in for the Office Excel and VBA interop assemblies (Microsoft.Office.Interop.Excel,
 * Microsoft.Vbe.Interop), which need Excel installed. Only the members the engine's
 * ExcelTemplateObject calls are here. A workbook is kept in memory: sheets hold cell values,
 * formulas, fill colours and bold flags; VBA components hold their code lines. SaveAs writes the
 * sheets as an XML Spreadsheet 2003 file (cell values and formulas); VBA code and form buttons
 * are not written to the file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// Keeps Excel workbooks in memory: each sheet's cells sit in one dictionary keyed by (row,
    /// column) that the sheet's ranges share, and each workbook's VBProject holds code lines.
    /// </summary>
    public enum XlSheetVisibility { xlSheetVisible = -1, xlSheetHidden = 0, xlSheetVeryHidden = 2 }
    public enum XlFileFormat { xlWorkbookNormal = -4143, xlOpenXMLWorkbook = 51, xlOpenXMLWorkbookMacroEnabled = 52 }
    public enum XlSaveAsAccessMode { xlNoChange = 1, xlShared = 2, xlExclusive = 3 }
    public enum XlReferenceStyle { xlA1 = 1, xlR1C1 = -4150 }
    public enum XlLineStyle { xlContinuous = 1, xlDash = -4115, xlLineStyleNone = -4142 }
    public enum XlBorderWeight { xlHairline = 1, xlThin = 2, xlMedium = -4138, xlThick = 4 }
    public enum XlColorIndex { xlColorIndexAutomatic = -4105, xlColorIndexNone = -4142 }
    public enum XlFormControl { xlButtonControl = 0, xlCheckBox = 1 }

    public class Application
    {
        public Application()
        {
            Workbooks = new Workbooks(this);
            DisplayAlerts = true;
        }

        public bool Visible { get; set; }
        public bool DisplayAlerts { get; set; }
        public Workbooks Workbooks { get; private set; }
        public Window ActiveWindow { get; internal set; }

        public void Quit()
        {
            Workbooks.Items.Clear();
            ActiveWindow = null;
        }
    }

    public class Window
    {
        public int SplitRow { get; set; }
        public bool FreezePanes { get; set; }
    }

    public class Workbooks
    {
        private readonly Application _application;
        internal readonly List<Workbook> Items = new List<Workbook>();

        internal Workbooks(Application application)
        {
            _application = application;
        }

        /// <summary>
        /// A new workbook with one sheet, Sheet1, which becomes the active window's workbook.
        /// </summary>
        public Workbook Add(object template)
        {
            var workbook = new Workbook();
            // template is ignored; Excel bases the new workbook on it.
            workbook.Sheets.Add(null, null, 1, null);
            Items.Add(workbook);
            _application.ActiveWindow = new Window();
            return workbook;
        }

        /// <summary>
        /// Opens a workbook file for its sheet names: an .xlsx/.xlsm package (xl/workbook.xml) or
        /// an XML Spreadsheet 2003 file; the sheets come back empty.
        /// </summary>
        public Workbook Open(string filename)
        {
            var workbook = new Workbook { FullName = filename };
            XmlDocument document = new XmlDocument();
            using (var stream = System.IO.File.OpenRead(filename))
            {
                var signature = new byte[2];
                stream.Read(signature, 0, 2);
                stream.Position = 0;
                if (signature[0] == 'P' && signature[1] == 'K')
                {
                    using (var package = new System.IO.Compression.ZipArchive(stream))
                    using (var part = package.GetEntry("xl/workbook.xml").Open())
                        document.Load(part);
                }
                else
                {
                    document.Load(stream);
                }
            }
            foreach (XmlElement sheet in document.GetElementsByTagName("sheet"))
                workbook.Sheets.Items.Add(new Worksheet { Name = sheet.GetAttribute("name") });
            foreach (XmlElement sheet in document.GetElementsByTagName("Worksheet", "urn:schemas-microsoft-com:office:spreadsheet"))
                workbook.Sheets.Items.Add(new Worksheet { Name = sheet.GetAttribute("Name", "urn:schemas-microsoft-com:office:spreadsheet") });
            Items.Add(workbook);
            return workbook;
        }
    }

    public class Workbook
    {
        public Workbook()
        {
            Sheets = new Sheets();
            VBProject = new Microsoft.Vbe.Interop.VBProject();
        }

        public Sheets Sheets { get; private set; }
        public Microsoft.Vbe.Interop.VBProject VBProject { get; private set; }
        public string FullName { get; internal set; }

        public void SaveAs(object filename, object fileFormat, object password, object writeResPassword, object readOnlyRecommended,
            object createBackup, XlSaveAsAccessMode accessMode, object conflictResolution, object addToMru, object textCodepage,
            object textVisualLayout, object local)
        {
            // Arguments other than filename are ignored: the file is always XML Spreadsheet 2003
            // whatever fileFormat says, and an existing file is overwritten without a prompt even
            // with DisplayAlerts on.
            FullName = Convert.ToString(filename);
            var settings = new XmlWriterSettings { Indent = true };
            using (var writer = XmlWriter.Create(FullName, settings))
            {
                const string ss = "urn:schemas-microsoft-com:office:spreadsheet";
                writer.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
                writer.WriteStartElement("Workbook", ss);
                writer.WriteAttributeString("xmlns", "ss", null, ss);
                foreach (Worksheet sheet in Sheets)
                {
                    writer.WriteStartElement("Worksheet", ss);
                    writer.WriteAttributeString("Name", ss, sheet.Name);
                    writer.WriteStartElement("Table", ss);
                    foreach (var row in sheet.Cells.Store.Keys.GroupBy(k => k.Key).OrderBy(g => g.Key))
                    {
                        writer.WriteStartElement("Row", ss);
                        writer.WriteAttributeString("Index", ss, row.Key.ToString(CultureInfo.InvariantCulture));
                        foreach (var key in row.OrderBy(k => k.Value))
                        {
                            var cell = sheet.Cells.Store[key];
                            writer.WriteStartElement("Cell", ss);
                            writer.WriteAttributeString("Index", ss, key.Value.ToString(CultureInfo.InvariantCulture));
                            if (!string.IsNullOrEmpty(cell.Formula))
                                writer.WriteAttributeString("Formula", ss, cell.Formula);
                            if (cell.Value != null)
                            {
                                writer.WriteStartElement("Data", ss);
                                // Every value is typed String, where Excel types numbers as
                                // Number.
                                writer.WriteAttributeString("Type", ss, "String");
                                writer.WriteString(Convert.ToString(cell.Value, CultureInfo.InvariantCulture));
                                writer.WriteEndElement();
                            }
                            writer.WriteEndElement();
                        }
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
        }

        public void Close(object saveChanges, object filename, object routeWorkbook)
        {
            // saveChanges is ignored and nothing is saved, unlike Excel when it is true.
            Sheets.Items.Clear();
        }
    }

    public class Sheets : IEnumerable
    {
        internal readonly List<Worksheet> Items = new List<Worksheet>();

        /// <summary>
        /// Adds count sheets (1 when count is not a number) at the end, named Sheet1, Sheet2 ...
        /// </summary>
        public object Add(object before, object after, object count, object type)
        {
            // before and after are ignored; Excel places new sheets by them, or before the active
            // sheet.
            int number = count is int ? (int)count : 1;
            Worksheet last = null;
            for (int i = 0; i < number; i++)
            {
                last = new Worksheet { Name = "Sheet" + (Items.Count + 1) };
                Items.Add(last);
            }
            return last;
        }

        /// <summary>
        /// One-based, as in Excel; dynamic, as the embedded interop types give it.
        /// </summary>
        public dynamic this[object index]
        {
            get { return Items[Convert.ToInt32(index) - 1]; }
        }

        public IEnumerator GetEnumerator()
        {
            return Items.GetEnumerator();
        }
    }

    public class Worksheet
    {
        public Worksheet()
        {
            Cells = new Range(this, 1, 1, 1048576, 16384);
            Range = new RangeIndexer(this);
            Shapes = new Shapes();
            Visible = XlSheetVisibility.xlSheetVisible;
        }

        public string Name { get; set; }
        public XlSheetVisibility Visible { get; set; }
        public Range Cells { get; private set; }
        public RangeIndexer Range { get; private set; }
        public Shapes Shapes { get; private set; }
        public bool IsActive { get; private set; }

        public void Activate()
        {
            IsActive = true;
        }
    }

    public class RangeIndexer
    {
        private readonly Worksheet _sheet;

        internal RangeIndexer(Worksheet sheet)
        {
            _sheet = sheet;
        }

        /// <summary>
        /// The rectangle spanned by two cells.
        /// </summary>
        public Range this[object cell1, object cell2]
        {
            get
            {
                var a = (Range)cell1;
                var b = (Range)cell2;
                return new Range(_sheet, Math.Min(a.Row, b.Row), Math.Min(a.Column, b.Column), Math.Max(a.Row, b.Row), Math.Max(a.Column, b.Column));
            }
        }
    }

    internal class CellData
    {
        public object Value;
        public string Formula;
        public double Color;
        public bool Bold;
    }

    public class Range : IEnumerable
    {
        private readonly Worksheet _sheet;
        private readonly int _lastRow;
        private readonly int _lastColumn;

        internal Range(Worksheet sheet, int row, int column, int lastRow, int lastColumn)
        {
            _sheet = sheet;
            Row = row;
            Column = column;
            _lastRow = lastRow;
            _lastColumn = lastColumn;
            Store = sheet != null && sheet.Cells != null ? sheet.Cells.Store : new Dictionary<KeyValuePair<int, int>, CellData>();
            Interior = new Interior(this);
            Font = new Font(this);
            Address = new AddressIndexer(this);
        }

        internal Dictionary<KeyValuePair<int, int>, CellData> Store { get; private set; }

        public int Row { get; private set; }
        public int Column { get; private set; }
        public Interior Interior { get; private set; }
        public Font Font { get; private set; }
        public AddressIndexer Address { get; private set; }

        public Range Cells
        {
            get { return this; }
        }

        /// <summary>
        /// A cell relative to this range (one-based); setting it sets that cell's value.
        /// </summary>
        public object this[object row, object column]
        {
            get
            {
                int r = Row + Convert.ToInt32(row) - 1;
                int c = Column + Convert.ToInt32(column) - 1;
                return new Range(_sheet, r, c, r, c);
            }
            set
            {
                int r = Row + Convert.ToInt32(row) - 1;
                int c = Column + Convert.ToInt32(column) - 1;
                Cell(r, c).Value = value;
            }
        }

        public object Value
        {
            get
            {
                // A multi-cell range gives its first cell's value, not Excel's two-dimensional
                // array.
                CellData cell;
                return Store.TryGetValue(new KeyValuePair<int, int>(Row, Column), out cell) ? cell.Value : null;
            }
            set { ForEachCell(cell => cell.Value = value); }
        }

        public object Formula
        {
            get
            {
                CellData cell;
                return Store.TryGetValue(new KeyValuePair<int, int>(Row, Column), out cell) ? cell.Formula : null;
            }
            set { ForEachCell(cell => cell.Formula = Convert.ToString(value)); }
        }

        /// <summary>
        /// The columns of this range, all rows.
        /// </summary>
        public Range EntireColumn
        {
            get { return new Range(_sheet, 1, Column, 1048576, _lastColumn); }
        }

        /// <summary>
        /// Points from the sheet's left edge, taking every column as 48 points wide.
        /// </summary>
        public object Left
        {
            get { return (Column - 1) * 48.0; }
        }

        public object AutoFit()
        {
            // No-op, as is BorderAround; Excel resizes the columns and draws the border.
            return true;
        }

        public object BorderAround(object lineStyle, XlBorderWeight weight, XlColorIndex colorIndex, object color)
        {
            return true;
        }

        internal CellData Cell(int row, int column)
        {
            var key = new KeyValuePair<int, int>(row, column);
            CellData cell;
            if (!Store.TryGetValue(key, out cell))
            {
                cell = new CellData();
                Store[key] = cell;
            }
            return cell;
        }

        internal void ForEachCell(Action<CellData> action)
        {
            for (int r = Row; r <= _lastRow; r++)
                for (int c = Column; c <= _lastColumn; c++)
                    action(Cell(r, c));
        }

        public IEnumerator GetEnumerator()
        {
            for (int r = Row; r <= _lastRow; r++)
                for (int c = Column; c <= _lastColumn; c++)
                    yield return new Range(_sheet, r, c, r, c);
        }
    }

    public class AddressIndexer
    {
        private readonly Range _range;

        internal AddressIndexer(Range range)
        {
            _range = range;
        }

        /// <summary>
        /// The absolute A1 address of the range's first cell, e.g. $B$3.
        /// </summary>
        public string this[object rowAbsolute, object columnAbsolute, XlReferenceStyle referenceStyle, object external, object relativeTo]
        {
            // All arguments are ignored: always an absolute A1 address of one cell, while Excel
            // honours relative and R1C1 requests and spans ranges.
            get { return "$" + ColumnName(_range.Column) + "$" + _range.Row.ToString(CultureInfo.InvariantCulture); }
        }

        private static string ColumnName(int column)
        {
            string name = string.Empty;
            while (column > 0)
            {
                int rest = (column - 1) % 26;
                name = (char)('A' + rest) + name;
                column = (column - 1) / 26;
            }
            return name;
        }
    }

    public class Interior
    {
        private readonly Range _range;

        internal Interior(Range range)
        {
            _range = range;
        }

        public object Color
        {
            get { return _range.Cell(_range.Row, _range.Column).Color; }
            set { _range.ForEachCell(cell => cell.Color = Convert.ToDouble(value)); }
        }
    }

    public class Font
    {
        private readonly Range _range;

        internal Font(Range range)
        {
            _range = range;
        }

        public object Bold
        {
            get { return _range.Cell(_range.Row, _range.Column).Bold; }
            set { _range.ForEachCell(cell => cell.Bold = Convert.ToBoolean(value)); }
        }
    }

    public class Shapes
    {
        internal readonly List<Shape> Items = new List<Shape>();

        public Shape AddFormControl(XlFormControl type, int left, int top, int width, int height)
        {
            // type is ignored and Name stays null; Excel creates that control and names it.
            var shape = new Shape { Left = left, Top = top, Width = width, Height = height };
            Items.Add(shape);
            return shape;
        }
    }

    public class Shape
    {
        public Shape()
        {
            TextFrame = new TextFrame();
        }

        public string Name { get; set; }
        public string OnAction { get; set; }
        public float Left { get; set; }
        public float Top { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
        public TextFrame TextFrame { get; private set; }
    }

    public class TextFrame
    {
        private readonly Characters _characters = new Characters();

        public Characters Characters(object start = null, object length = null)
        {
            // start and length are ignored: one shared object, so Caption covers the whole text
            // rather than Excel's character span.
            return _characters;
        }
    }

    public class Characters
    {
        public string Caption { get; set; }
    }
}

namespace Microsoft.Vbe.Interop
{
    public enum vbext_ComponentType { vbext_ct_StdModule = 1, vbext_ct_ClassModule = 2, vbext_ct_MSForm = 3, vbext_ct_Document = 100 }

    public class VBProject
    {
        public VBProject()
        {
            References = new References();
            VBComponents = new VBComponents();
            // Fixed components; Excel adds a document component per worksheet, which this stub
            // never does.
            VBComponents.Items.Add(new VBComponent(vbext_ComponentType.vbext_ct_Document) { Name = "ThisWorkbook" });
            VBComponents.Items.Add(new VBComponent(vbext_ComponentType.vbext_ct_Document) { Name = "Sheet1" });
        }

        public References References { get; private set; }
        public VBComponents VBComponents { get; private set; }
    }

    public class References
    {
        internal readonly List<string> Files = new List<string>();

        public object AddFromFile(string fileName)
        {
            // Keeps the path only; Excel loads the type library and returns a Reference.
            Files.Add(fileName);
            return fileName;
        }
    }

    public class VBComponents : IEnumerable
    {
        internal readonly List<VBComponent> Items = new List<VBComponent>();

        public VBComponent Add(vbext_ComponentType componentType)
        {
            // Numbered by the count of all components, so the first added module is Module3 after
            // ThisWorkbook and Sheet1, where Excel gives Module1; forms are named Module too.
            var component = new VBComponent(componentType) { Name = (componentType == vbext_ComponentType.vbext_ct_ClassModule ? "Class" : "Module") + (Items.Count + 1) };
            Items.Add(component);
            return component;
        }

        public IEnumerator GetEnumerator()
        {
            return Items.GetEnumerator();
        }
    }

    public class VBComponent
    {
        public VBComponent(vbext_ComponentType type)
        {
            Type = type;
            CodeModule = new CodeModule();
            Properties = new Properties();
        }

        public vbext_ComponentType Type { get; private set; }
        public string Name { get; set; }
        public CodeModule CodeModule { get; private set; }
        public Properties Properties { get; private set; }
    }

    public class CodeModule
    {
        private readonly List<string> _lines = new List<string>();

        public string Name { get; set; }

        public int CountOfLines
        {
            get { return _lines.Count; }
        }

        /// <summary>
        /// Inserts code (one or more lines) before line number line (one-based).
        /// </summary>
        public void InsertLines(int line, string code)
        {
            var newLines = (code ?? string.Empty).Replace("\r\n", "\n").Split('\n');
            _lines.InsertRange(Math.Min(Math.Max(line - 1, 0), _lines.Count), newLines);
        }
    }

    public class Properties
    {
        public int Count
        {
            // Always 0; Excel's document components have properties.
            get { return 0; }
        }
    }
}
