/*
 * Builds a macro-enabled Excel workbook template through COM interop. It has three sheets: a
 * hidden config sheet holding connection and mapping settings, a visible "Template" sheet where
 * users type header values and detail rows, and a hidden data sheet whose columns are headed by
 * technical field names and filled with formulas that mirror the Template cells. GenerateTemplate
 * drives a fixed sequence: create the workbook, fill the config sheet, add VBA modules loaded from
 * embedded resources, lay out header and detail fields, then generate the Validate1 module from
 * the required cells recorded during layout. The fields _currentRow, _currentColumn and the
 * required-cell lists carry state between these steps, so the order matters. The workbook is then
 * saved as .xlsm and closed, and the COM objects for the data sheet, workbook, workbook collection
 * and application are released.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using Microsoft.Office.Interop.Excel;
using Application = Microsoft.Office.Interop.Excel.Application;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// Holds the destination settings and Excel COM handles for one template build;
    /// GenerateTemplate releases the application, workbook collection, workbook and data sheet in
    /// its finally block, so those handles cannot be used after it returns.
    /// </summary>
    public class ExcelTemplateObject
    {
        #region Fields

        /// <summary>
        /// Last row, inclusive, that receives mirror formulas on the hidden data sheet; formulas
        /// fill rows 2 to 500, so each column mirrors up to 499 rows.
        /// </summary>
        private const int MaxNumberOfRows = 500;
        /// <summary>
        /// Next column on the hidden data sheet for a header field; it starts at 1 and
        /// PopulateHeader adds one per header field, so detail columns begin right after the header
        /// columns.
        /// </summary>
        private int _currentColumn;
        /// <summary>
        /// Last Template row used by header fields, or -1 when there are none; GenerateTemplate
        /// derives the detail label row and the freeze-pane split from it as _currentRow + 2.
        /// </summary>
        private int _currentRow;
        /// <summary>
        /// Public fields mirror several properties below, so callers may set either the field or
        /// the property.
        /// </summary>
        public List<DestinationField> _detailsFields;
        private DestinationBase _detailDestination;
        public DestinationObject _detailsObject;
        private string _detailsObjectName;
        private Worksheet _detailsWorksheet;
        public List<DestinationField> _headerFields;
        private DestinationBase _headerDestination;
        public DestinationObject _headerObject;
        private string _headerObjectName;
        private Worksheet _headerWorksheet;
        /// <summary>
        /// Written to the config sheet as the "Key Fields" value without any parsing here.
        /// </summary>
        public string _keyFields;
        /// <summary>
        /// Shared setup that supplies the web service URL, domain, user and password whenever the
        /// matching destination value is empty.
        /// </summary>
        private readonly Setup _scSetup = Setup.Instance;
        private Worksheet _xlConfig;
        private Application _xlApp;
        private Workbook _xlWork;
        private Workbooks _xlWorkbooks;
        private string _fileName;
        private string _destinationWebServiceUrl;
        private string _destinationWebServiceUsername;
        private string _destinationWebServicePassword;
        private string _destinationWebServiceDomain;
        /// <summary>
        /// Input cells of required header fields, filled by PopulateHeader and turned into VBA
        /// checks by PopulateValidateHeaders.
        /// </summary>
        private List<Range> _requiredValuesHeader;
        /// <summary>
        /// Label cells of required detail fields; PopulateDetails assigns this list, so it is only
        /// set after that method runs, and PopulateValidateDetails depends on it.
        /// </summary>
        private List<Range> _requiredValuesDetails;
        /// <summary>
        /// Detail fields of type Select; PopulateValidateDetails uses their count as the column
        /// width of each row's blank check.
        /// </summary>
        private List<DestinationField> _selectedDetailsFields;
        private string _dataSourceWorsheetName;
        /// <summary>
        /// CreateConfigSheet reads Map.Id, so Map must be assigned before GenerateTemplate runs.
        /// </summary>
        public Map Map;
        public bool IsTwentyThirteen = true;

        #endregion

        #region Constructors
        
        /// <summary>
        /// Starts layout at row 1, column 1 and empties the connection values so the config sheet
        /// falls back to the shared setup values.
        /// </summary>
        public ExcelTemplateObject()
        {
            _fileName = string.Empty;
            _headerFields = new List<DestinationField>();
            _detailsFields = new List<DestinationField>();
            _keyFields = string.Empty;
            _currentRow = 1;
            _currentColumn = 1;
            _destinationWebServiceUrl = string.Empty;
            _destinationWebServiceUsername = string.Empty;
            _destinationWebServicePassword = string.Empty;
            _destinationWebServiceDomain = string.Empty;
            _requiredValuesHeader = new List<Range>();
        }

        #endregion

        #region Properties
        public string DestinationName { get; set; }

        public string DestinationWebServiceUrl
        {
            get { return _destinationWebServiceUrl; }
            set { _destinationWebServiceUrl = value; }
        }

        public String DestinationWebUsername
        {
            get { return _destinationWebServiceUsername; }
            set { _destinationWebServiceUsername = value; }
        }

        public String DestinationWebPassword
        {
            get { return _destinationWebServicePassword; }
            set { _destinationWebServicePassword = value; }
        }

        public String DestinationDomain
        {
            get { return _destinationWebServiceDomain; }
            set { _destinationWebServiceDomain = value; }
        }

        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        public List<DestinationField> DetailsFields
        {
            get { return _detailsFields; }
            set { _detailsFields = value; }
        }

        public DestinationBase DetailDestination
        {
            get { return _detailDestination; }
            set { _detailDestination = value; }
        }

        public DestinationObject DetailsObject
        {
            get { return _detailsObject; }
            set { _detailsObject = value; }
        }

        public string DetailsObjectName
        {
            get { return _detailsObjectName; }
            set { _detailsObjectName = value; }
        }

        public DestinationBase HeaderDestination
        {
            get { return _headerDestination; }
            set { _headerDestination = value; }
        }

        public List<DestinationField> HeaderFields
        {
            get { return _headerFields; }
            set { _headerFields = value; }
        }

        public DestinationObject HeaderObject
        {
            get { return _headerObject; }
            set { _headerObject = value; }
        }

        public string HeaderObjectName
        {
            get { return _headerObjectName; }
            set { _headerObjectName = value; }
        }

        public bool IncludeDetails { get; set; }
        public bool IncludeHeader { get; set; }

        public string KeyFields
        {
            get { return _keyFields; }
            set { _keyFields = value; }
        }

        public string DataSourceWorksheetName
        {
            get { return _dataSourceWorsheetName; }
            set { _dataSourceWorsheetName = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Adds a type library reference from a fixed file path to the workbook's VBA project.
        /// Reaching VBProject throws when Excel does not allow programmatic access to the VBA
        /// project, and GenerateTemplate reports that as a VB reference failure.
        /// </summary>
        private void AddVBReference(Workbook xlWork)
        {            
            xlWork.VBProject.References.AddFromFile(@"c:\windows\system32\msxml6.dll");
        }

        /// <summary>
        /// Adds a VBA class module and fills it with the embedded resource whose name is the module
        /// name plus ".txt". Inserting at CountOfLines + 1 appends after any lines the editor
        /// already put in the new module.
        /// </summary>
        private void CreateClassModule(Workbook xlWork, string name)
        {
            var component = xlWork.VBProject.VBComponents.Add(Microsoft.Vbe.Interop.vbext_ComponentType.vbext_ct_ClassModule);
            var codeModule = component.CodeModule;
            var line = codeModule.CountOfLines + 1;
            codeModule.Name = name;
            var code = GetScriptString(name + ".txt");
            codeModule.InsertLines(line, code);
        }

        /// <summary>
        /// Inserts the embedded ConfigSheetCode text at the top of the code module of the first VB
        /// component named "Sheet1" and stops there; if no component has that name, nothing is
        /// inserted.
        /// </summary>
        private void ModifyConfigSheetComponent(Workbook xlWork)
        {
            foreach (Microsoft.Vbe.Interop.VBComponent component in xlWork.VBProject.VBComponents)
            {
                if (component.Name != "Sheet1") continue;

                var code = GetScriptString("ConfigSheetCode.txt");
                component.CodeModule.InsertLines(1, code);

                return;
            }
        }

        /// <summary>
        /// Fills the config sheet as label/value pairs, with labels in column A and values in
        /// column B for rows 1 to 14. It must run after CreateExcelFile because it uses _xlConfig
        /// and the data sheet's name.
        /// </summary>
        private void CreateConfigSheet()
        {
            var webserviceURL = string.IsNullOrEmpty(_destinationWebServiceUrl)
                                    ? _scSetup.WebserviceURL
                                    : _destinationWebServiceUrl;
            if(webserviceURL.EndsWith(".svc") || webserviceURL.EndsWith(".svc/"))
            {
                _xlConfig.Cells[2, 2] = String.Format(@"{0}\{1}",
                                                      string.IsNullOrEmpty(_destinationWebServiceDomain)
                                                          ? _scSetup.DefaultWebServiceDomain
                                                          : _destinationWebServiceDomain,
                                                      string.IsNullOrEmpty(_destinationWebServiceUsername)
                                                          ? _scSetup.DefaultWebServiceUser
                                                          : _destinationWebServiceUsername);
                _xlConfig.Cells[3, 2] = string.IsNullOrEmpty(_destinationWebServicePassword)
                                            ? _scSetup.DefaultWebServicePassword
                                            : _destinationWebServicePassword;
            }
            else
            {
                _xlConfig.Cells[2, 2] = string.Empty;
                _xlConfig.Cells[3, 2] = string.Empty;
            }

            // Renames the config sheet so the generated macros can find it by a fixed name.
            _xlConfig.Name = "PelroTecConfig";

            _xlConfig.Cells[1, 1] = "Web Service";
            _xlConfig.Cells[1, 2] = webserviceURL;
            _xlConfig.Cells[2, 1] = "Username";
            _xlConfig.Cells[3, 1] = "Password";
            _xlConfig.Cells[4, 1] = "Map";
            // Map must be non-null at this point; only a null Id is turned into an empty string.
            _xlConfig.Cells[4, 2] = Map.Id ?? string.Empty;

            _xlConfig.Cells[5, 1] ="Sheet";
            _xlConfig.Cells[5, 2] = _detailsWorksheet.Name;
            _xlConfig.Cells[6, 1] = "Key Fields";
            _xlConfig.Cells[6, 2] = _keyFields;
            // Rows 7 to 11 get labels only, and their column B cells stay empty in the generated
            // file.
            _xlConfig.Cells[7, 1] = "File Name";
            _xlConfig.Cells[8, 1] = "Process Errors";

            _xlConfig.Cells[9, 1] = "Named Range";
            _xlConfig.Cells[10, 1] = "Type";
            _xlConfig.Cells[11, 1] = "Row Count";
            _xlConfig.Cells[12, 1] = "Processed";
            // The Processed value starts at "0" and the header and detail flags are written as "1"
            // or "0" text rather than booleans.
            _xlConfig.Cells[12, 2] = "0";

            _xlConfig.Cells[13, 1] = "Has Header";
            _xlConfig.Cells[13, 2] = IncludeHeader ? "1" : "0";

            _xlConfig.Cells[14, 1] = "Has Details";
            _xlConfig.Cells[14, 2] = IncludeDetails ? "1" : "0";
        }

        /// <summary>
        /// Starts a hidden Excel instance and creates the workbook that every later step works on.
        /// </summary>
        private void CreateExcelFile()
        {
            _xlApp = new Application { Visible = false };
            _xlWorkbooks = _xlApp.Workbooks;
            _xlWork = _xlWorkbooks.Add(Missing.Value);
            // Adds two sheets, with Count as the third argument. The code then treats sheet
            // positions 1, 2 and 3 as the config sheet, the hidden data sheet and the Template
            // sheet, so the workbook must end up with at least three sheets.
            _xlWork.Sheets.Add(Missing.Value, Missing.Value, 2, Missing.Value);

            _xlConfig = _xlWork.Sheets[1] as Worksheet;
            _detailsWorksheet = _xlWork.Sheets[2] as Worksheet;
            _headerWorksheet = _xlWork.Sheets[3] as Worksheet;

            // Records the hidden data sheet's name for the DataSourceWorksheetName property; this
            // is the same name written to config cell B5.
            _dataSourceWorsheetName = _detailsWorksheet == null ? string.Empty : _detailsWorksheet.Name;
        }

        /// <summary>
        /// Adds a standard VBA module under the given name. "Validate1" is built from code
        /// generated from the required cells, so it can only be created after PopulateHeader and
        /// PopulateDetails; every other name is loaded from the embedded resource with that name
        /// plus ".txt".
        /// </summary>
        private void CreateModule(Workbook xlWork, string name)
        {
            var component = xlWork.VBProject.VBComponents.Add(Microsoft.Vbe.Interop.vbext_ComponentType.vbext_ct_StdModule);
            
            var codeModule = component.CodeModule;
            component.Name = name;
            var line = codeModule.CountOfLines + 1;
            if (name == "Validate1")
            {
                // Header and detail validation go into one module, so the module-level Dim lines
                // from PopulateValidateHeaders come before both functions, as VBA requires
                // declarations to precede procedures.
                codeModule.InsertLines(line, PopulateValidateHeaders() + PopulateValidateDetails());                
            }
            else
            {
                var code = GetScriptString(name + ".txt");
                codeModule.InsertLines(line, code);
            }
            
            var prop = component.Properties;
            int propNum = prop.Count;            
        }

        /// <summary>
        /// Generates the VBA function validateHeader, which checks each required header input cell
        /// on the Template sheet in turn. For an empty cell it shows a message built from the label
        /// one column to the left and jumps to Ending, leaving the function's return value unset.
        /// </summary>
        private string PopulateValidateHeaders()
        {
            string codeString = string.Empty;
            int requiredFiledsCount = 0;
            codeString = "Dim Value As String\r\n";
            codeString += "Dim Name As String\r\n";
            codeString += " Function validateHeader()\r\n";
            foreach (Range cell in _requiredValuesHeader)
            {
                // Each check refers to the required input cell by row and column. For example, a
                // required input at B1 gives IsEmpty(Sheets("Template").Cells(1, 2)), and its
                // message reads the label at Cells(1, 1).
                codeString += "If IsEmpty(" + string.Format("Sheets(\"Template\").Cells({0}, {1})", cell.Row, cell.Column) + ") Then \r\n";
                codeString += "MsgBox \"Please enter \"+ " + string.Format("Sheets(\"Template\").Cells({0}, {1})", cell.Row, cell.Column - 1) + " \r\n";
                codeString += " GoTo Ending\r\n";
                requiredFiledsCount++;
                // Between checks, "Else" is appended with no line break, so the next "If IsEmpty("
                // joins it as "ElseIf". For example, two required cells give If ... ElseIf ...
                // EndIf, and validateHeader = True is written only after the last check.
                if (_requiredValuesHeader.Count > 1 && _requiredValuesHeader.Count!=requiredFiledsCount)
                {
                    codeString += "Else";
                }
                else
                {
                    codeString += "  EndIf\r\n";
                    codeString += " validateHeader = True\r\n";
                }                
            }
            codeString += "  Ending:\r\n";
            codeString += "  End Function\r\n";
            return codeString;
        }

        /// <summary>
        /// Generates the VBA function ValidateRows for the detail rows. With no required detail
        /// fields, it returns a function that always yields True. Otherwise it loops over Template
        /// rows starting below the label row and checks required columns only on rows that are not
        /// fully blank.
        /// </summary>
        private string PopulateValidateDetails()
        {
            string codeString = string.Empty;
            if(_requiredValuesDetails.Count == 0)
            {
                codeString = "Function ValidateRows()\r\n";
                codeString += "  ValidateRows = True\r\n";
                codeString += "End Function\r\n";
                return codeString;
            }
            int requiredFiledsCount = 0;
            // Required detail cells are label cells, so their shared row is the label row; the
            // generated loop reads startRow + 1 as the first data row, and ColumnRow stays on the
            // label row for messages.
            int startRow = _requiredValuesDetails[0].Row;
            int columnCount = _selectedDetailsFields.Count;
            codeString = "Function ValidateRows()\r\n";
            codeString += "Dim startRow As Integer\r\n";
            codeString += "Dim ColumnRow As Integer\r\n";
            codeString += string.Format("startRow = {0}\r\n", startRow);
            codeString += "ColumnRow = startRow\r\n";
            // The generated code uses UsedRange.Rows.Count as a row number, and the loop runs
            // while startRow is at most that number. For example, with labels in row 4 and 6 used
            // rows, it checks rows 5 through 7.
            codeString += "lastUsedRangeRow = Worksheets(\"Template\").Rows(Worksheets(\"Template\").UsedRange.Rows.Count).Row\r\n";
            codeString += "Do While startRow < lastUsedRangeRow + 1\r\n";
            // A row is skipped when CountBlank over columns 1 to columnCount equals that range's
            // cell count, meaning every cell is blank; for example, with 3 detail fields, a row
            // with only column 2 filled is still checked.
            codeString += string.Format("If Not Application.CountBlank(Range(Sheets(\"Template\").Cells(startRow + 1, 1), Sheets(\"Template\").Cells(startRow + 1, {0}))) = Range(Sheets(\"Template\").Cells(startRow + 1, 1), Sheets(\"Template\").Cells(startRow + 1, {0})).Cells.Count Then\r\n", columnCount);
            foreach (Range cell in _requiredValuesDetails)
            {
                
                codeString += string.Format("If IsEmpty(Sheets(\"Template\").Cells(startRow + 1, {0})) Then\r\n", cell.Column);
                codeString += string.Format("MsgBox \"Please enter \"+  Sheets(\"Template\").Cells(ColumnRow, {0})\r\n", cell.Column);
                codeString += "GoTo Ending\r\n";
                requiredFiledsCount++;
                // Uses the same Else/If joining as the header checks to build an ElseIf chain.
                // After the last check, it closes the chain and the blank-row If, advances the
                // row, ends the Do loop and sets ValidateRows = True.
                if (_requiredValuesDetails.Count > 1 && _requiredValuesDetails.Count != requiredFiledsCount)
                {
                    codeString += "Else";
                }
                else
                {
                    codeString += "  EndIf\r\n";
                    codeString += " EndIf\r\n";                                        
                    codeString += "  startRow = startRow + 1\r\n";
                    codeString += "  Loop\r\n";
                    codeString += "  ValidateRows = True\r\n";
                }
            }
            codeString += "Ending:\r\n";
            codeString += "End Function\r\n";            
            return codeString;
        }

        /// <summary>
        /// Runs every build step in order, and each step has its own catch that shows a message
        /// box, writes an event log entry and returns false. The outer catch quits Excel for errors
        /// outside those handlers, and the finally block releases the COM objects on every path,
        /// early returns included. It returns true only after the workbook is saved and closed.
        /// </summary>
        public bool GenerateTemplate(List<DestinationField> selectedHeaderFields, List<DestinationField> selectedDetailsFields)
        {
            bool displayAlerts = true;
            try
            {
                try
                {
                    CreateExcelFile();
                }
                catch (Exception excelFileEx)
                {
                    MessageHelper.Show(string.Format("Cannot create Excel file, following error has happened:{0} {1}", Environment.NewLine, excelFileEx.Message),
                                          MessageBoxButtons.OK, MessageBoxIcon.Error);
                    EventLogHelper.Entry(excelFileEx.Message, EventLogEntryType.Error);
                    return false;
                }
                
                // Keeps Excel's current alert setting so it can be restored after the workbook is
                // closed with alerts off.
                displayAlerts = _xlApp.DisplayAlerts;
                
                try
                {
                    CreateConfigSheet();
                }
                catch (Exception configSheetEx)
                {
                    MessageHelper.Show(string.Format("Cannot create config sheet, following error has happened:{0} {1}", Environment.NewLine, configSheetEx.Message),
                                          MessageBoxButtons.OK, MessageBoxIcon.Error);
                    EventLogHelper.Entry(configSheetEx.Message, EventLogEntryType.Error);
                    return false;
                }
                
                try
                {
                    AddVBReference(_xlWork);
                }
                catch(Exception vbRefEx)
                {
                    MessageHelper.Show(string.Format("Cannot add VB references, following error has happened:{0} {1}", Environment.NewLine, vbRefEx.Message),
                                          MessageBoxButtons.OK, MessageBoxIcon.Error);
                    EventLogHelper.Entry(vbRefEx.Message, EventLogEntryType.Error);
                    return false;
                }
                
                try
                {
                    CreateModule(_xlWork, "ConvertXML");
                }
                catch (Exception modConverEx)
                {
                    MessageHelper.Show(string.Format("Cannot create module 'ConvertXML', following error has happened:{0} {1}", Environment.NewLine, modConverEx.Message),
                                          MessageBoxButtons.OK, MessageBoxIcon.Error);
                    EventLogHelper.Entry(modConverEx.Message, EventLogEntryType.Error);
                    return false;
                }
                
                try
                {
                    CreateModule(_xlWork, "Commands");
                }
                catch (Exception modCommandsEx)
                {
                    MessageHelper.Show(string.Format("Cannot create module 'Commands', following error has happened:{0} {1}", Environment.NewLine, modCommandsEx.Message),
                                          MessageBoxButtons.OK, MessageBoxIcon.Error);
                    EventLogHelper.Entry(modCommandsEx.Message, EventLogEntryType.Error);
                    return false;
                }

                try
                {
                    CreateClassModule(_xlWork, "clsws_PelroTec");
                }
                catch (Exception webserviceModuleEx)
                {
                    MessageHelper.Show(string.Format("Cannot create module 'clsws_PelroTec', following error has happened:{0} {1}", Environment.NewLine, webserviceModuleEx.Message),
                                          MessageBoxButtons.OK, MessageBoxIcon.Error);
                    EventLogHelper.Entry(webserviceModuleEx.Message, EventLogEntryType.Error);
                    return false;
                }

                try
                {
                    CreateClassModule(_xlWork, "clswcf_PelroTec");
                }
                catch (Exception wcfModuleEx)
                {
                    MessageHelper.Show(string.Format("Cannot create module 'clswcf_PelroTec', following error has happened:{0} {1}", Environment.NewLine, wcfModuleEx.Message),
                                          MessageBoxButtons.OK, MessageBoxIcon.Error);
                    EventLogHelper.Entry(wcfModuleEx.Message, EventLogEntryType.Error);
                    return false;
                }

                // The third sheet becomes the visible "Template" sheet that the header and detail
                // layout and the generated VBA refer to by that name.
                _headerWorksheet.Activate();
                _headerWorksheet.Name = "Template";
                
                try
                {
                    PopulateHeader(selectedHeaderFields);
                }
                catch (Exception templateSheetEx)
                {
                    MessageHelper.Show(string.Format("Cannot populate header, following error has happened:{0} {1}", Environment.NewLine, templateSheetEx.Message),
                                          MessageBoxButtons.OK, MessageBoxIcon.Error);
                    EventLogHelper.Entry(templateSheetEx.Message, EventLogEntryType.Error);
                    return false;
                }
                
                try
                {
                    // Details start two rows below the last header row, and the next free
                    // data-sheet column is passed in. For example, four header fields end on row 2
                    // with _currentColumn at 5, so detail labels go on row 4 and detail formulas
                    // start in data column 5.
                    PopulateDetails(_currentRow + 2, _currentColumn, selectedDetailsFields);
                }
                catch (Exception detailsSheetEx)
                {
                    MessageHelper.Show(string.Format("Cannot populate details, following error has happened:{0} {1}", Environment.NewLine, detailsSheetEx.Message),
                                          MessageBoxButtons.OK, MessageBoxIcon.Error);
                    EventLogHelper.Entry(detailsSheetEx.Message, EventLogEntryType.Error);
                    return false;
                }
                
                try
                {
                    // Must follow PopulateDetails, because the validation code reads
                    // _requiredValuesDetails and _selectedDetailsFields, which that method sets.
                    CreateModule(_xlWork, "Validate1");
                }
                catch (Exception validateModuleEx)
                {
                    MessageHelper.Show(string.Format("Cannot create module 'Validate1', following error has happened:{0} {1}", Environment.NewLine, validateModuleEx.Message),
                                          MessageBoxButtons.OK, MessageBoxIcon.Error);
                    EventLogHelper.Entry(validateModuleEx.Message, EventLogEntryType.Error);
                    return false;
                }
                
                try
                {
                    ModifyConfigSheetComponent(_xlWork);
                }
                catch (Exception configModuleEx)
                {
                    MessageHelper.Show(string.Format("Cannot modify components for config sheet, following error has happened:{0} {1}", Environment.NewLine, configModuleEx.Message),
                                          MessageBoxButtons.OK, MessageBoxIcon.Error);
                    EventLogHelper.Entry(configModuleEx.Message, EventLogEntryType.Error);
                    return false;
                }
                
                CreateSubmitButton();

                if (_xlApp.ActiveWindow != null)
                {
                    // Freezes the rows above the split, which includes the detail label row. For
                    // example, _currentRow = 2 gives a split at 4; with no header fields, -1 + 2 =
                    // 1 is not above 2, so 3 is used, matching the detail label row
                    // PopulateDetails picks in that case.
                    _xlApp.ActiveWindow.SplitRow = _currentRow + 2 > 2 ? _currentRow + 2 : 3;
                    _xlApp.ActiveWindow.FreezePanes = true;
                }
                // Only the Template sheet stays visible; the data and config sheets are hidden but
                // stay in the workbook for the macros.
                _detailsWorksheet.Visible = XlSheetVisibility.xlSheetHidden;
                _xlConfig.Visible = XlSheetVisibility.xlSheetHidden;
                try
                {
                    // On an existing file, the user chooses: Yes deletes it and saves over it, No
                    // returns false without saving. The macro-enabled Open XML format is needed to
                    // keep the added VBA modules.
                    if (File.Exists(_fileName))
                    {
                        var dialogResult = MessageHelper.Show(
                            string.Format("A file named '{0}' already exists in this location.\n Do you want to replace it?", _fileName), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                        if (dialogResult == DialogResult.Yes)
                        {
                            File.Delete(_fileName);
                            _xlWork.SaveAs(_fileName, XlFileFormat.xlOpenXMLWorkbookMacroEnabled, Missing.Value,
                                           Missing.Value,
                                           false, false, XlSaveAsAccessMode.xlNoChange, Missing.Value,
                                           Missing.Value, Missing.Value,
                                           Missing.Value, Missing.Value);
                        }
                        else if (dialogResult == DialogResult.No)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        _xlWork.SaveAs(_fileName, XlFileFormat.xlOpenXMLWorkbookMacroEnabled, Missing.Value,
                                       Missing.Value,
                                       false, false, XlSaveAsAccessMode.xlNoChange, Missing.Value,
                                       Missing.Value, Missing.Value,
                                       Missing.Value, Missing.Value);
                    }
                }
                catch (Exception saveEx)
                {
                    MessageHelper.Show(string.Format("Cannot save the workbook, following error has happened:{0} {1}", Environment.NewLine, saveEx.Message),
                                          MessageBoxButtons.OK, MessageBoxIcon.Error);
                    EventLogHelper.Entry(saveEx.Message, EventLogEntryType.Error);
                    return false;
                }
                // Alerts are turned off so Close raises no prompt; the workbook was just saved in
                // the success path.
                _xlApp.DisplayAlerts = false;
                _xlWork.Close(Missing.Value, Missing.Value, Missing.Value);

                _xlApp.DisplayAlerts = displayAlerts;
                return true;
            }
            catch (Exception)
            {
                if (_xlApp != null)
                {
                    _xlApp.DisplayAlerts = false;
                    _xlApp.Quit();
                }
                return false;
            }
            finally
            {
                ReleaseExcelObject(_detailsWorksheet);
                ReleaseExcelObject(_xlWork);
                ReleaseExcelObject(_xlWorkbooks);
                ReleaseExcelObject(_xlApp);
            }
        }

        /// <summary>
        /// Reads an embedded text resource by appending the name to the assembly's resource prefix.
        /// GetManifestResourceStream returns null for an unknown name, and the StreamReader
        /// constructor then throws, which the caller's catch reports.
        /// </summary>
        private string GetScriptString(string name)
        {
            using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("lanleRa.PelroTec.Engine.Resources." + name))
            using (StreamReader reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// Lays out header fields on the Template sheet in label/input pairs, three pairs per row
        /// across columns 1 to 6. For each field, it also writes the technical name and a mirror
        /// formula into the next hidden data column. Required inputs are shaded and recorded for
        /// validateHeader, and _currentRow is left on the last header row, or set to -1 when there
        /// are no Select fields.
        /// </summary>
        private void PopulateHeader(List<DestinationField> selectedHeaderFields)
        {
            var isSecondColumn = false;
            int columnPosition = 1;
            _currentRow = 1;
            _requiredValuesHeader = new List<Range>();
            // Only fields of type Select are laid out; all other field types are left out of the
            // template.
            List<DestinationField> selectedFields = selectedHeaderFields.FindAll(x => x.FieldType == DestinationField.Type.Select);
            foreach (var selField in selectedFields)
            {
                _headerWorksheet.Cells[_currentRow, columnPosition] = selField.NiceName;
                var excelRangeFKeyName = (Range)_headerWorksheet.Cells[_currentRow, columnPosition + 1];
                if(selField.MakeRequired)
                {
                    excelRangeFKeyName.Cells.Interior.Color = ColorTranslator.ToOle(Color.BlanchedAlmond);
                    _requiredValuesHeader.Add(excelRangeFKeyName);
                }
                
                _detailsWorksheet.Cells[1, _currentColumn] = selField.TechnicalName;
                // Rows 2 to MaxNumberOfRows of this data column all get the same formula.
                var excelRange = _detailsWorksheet.Range[_detailsWorksheet.Cells[2, _currentColumn], _detailsWorksheet.Cells[MaxNumberOfRows, _currentColumn]];
                // For Date and DateTime fields, the mirror uses TEXT with the current culture's
                // short date pattern, for example "M/d/yyyy", so the data sheet holds the
                // formatted text rather than the date serial number.
                if (selField.DataType == "DateTime" || selField.DataType == "Date")
                {
                    var culture = CultureInfo.CurrentCulture;
                    var shortDatePattern = culture.DateTimeFormat.ShortDatePattern;
                    // Address is taken with default arguments, which gives an absolute reference
                    // such as $B$1, so every data row repeats the same header value.
                    var strFormula = "=IF(Template!"
                                     + excelRangeFKeyName.Address[Missing.Value, Missing.Value, XlReferenceStyle.xlA1,
                                                          Missing.Value, Missing.Value] + "<>\"\",TEXT(Template!"
                                     + excelRangeFKeyName.Address[Missing.Value, Missing.Value, XlReferenceStyle.xlA1,
                                                          Missing.Value, Missing.Value] + ",\"" + shortDatePattern +
                                     "\"),\"\")";
                    excelRange.Formula = strFormula;
                }
                else
                {
                    excelRange.Formula = string.Format("=IF(Template!{0}<>\"\",Template!{0},\"\"",
                                                       excelRangeFKeyName.Address[Missing.Value, Missing.Value,
                                                                          XlReferenceStyle.xlA1, Missing.Value,
                                                                          Missing.Value]);
                }
                var keyColumnRange = _headerWorksheet.Range[_headerWorksheet.Cells[_currentRow, columnPosition], _headerWorksheet.Cells[_currentRow, columnPosition + 1]];

                var keyColumnCell = (Range)_headerWorksheet.Cells[_currentRow, columnPosition];
                keyColumnCell.Cells.Interior.Color = ColorTranslator.ToOle(Color.LightBlue);
                keyColumnCell.Font.Bold = true;
                
                keyColumnRange.BorderAround(XlLineStyle.xlContinuous, XlBorderWeight.xlThin, XlColorIndex.xlColorIndexAutomatic, Missing.Value);
                
                // Moves to the next label/input pair. Once past column 6, the layout wraps to
                // column 1 of the next row. For example, the third field ends at column 7, so the
                // fourth field starts at row 2, column 1.
                columnPosition += 2;

                if (columnPosition > 6)
                {
                    isSecondColumn = true;
                    _currentRow += 1;
                    columnPosition = 1;
                }
                _currentColumn += 1;
            }
           
            // The outer border spans columns 1 to 6 once a second row was started; otherwise it
            // ends at columnPosition + 1. For example, one field leaves columnPosition at 3, so
            // the range is columns 1 to 4 of row 1.
            if (selectedFields.Count > 0)
            {
                var workRange = _headerWorksheet.Range[_headerWorksheet.Cells[1, 1], _headerWorksheet.Cells[_currentRow, isSecondColumn
                                                                                       ? 6
                                                                                       : columnPosition + 1]];
                workRange.BorderAround(XlLineStyle.xlContinuous, XlBorderWeight.xlThin, XlColorIndex.xlColorIndexAutomatic, Missing.Value);
                workRange.EntireColumn.AutoFit();

                foreach (Range cell in workRange)
                {
                    cell.BorderAround(XlLineStyle.xlContinuous, XlBorderWeight.xlThin, XlColorIndex.xlColorIndexAutomatic, Missing.Value);
                }
            }
            else
            {
                // -1 tells GenerateTemplate there are no header rows: the detail row becomes 1,
                // which PopulateDetails moves to 3.
                _currentRow = -1;
            }

        }

        /// <summary>
        /// Adds a form button named "Submit" just right of the header area, 5 points from the left
        /// edge of column G and 5 points from the top, that runs the macro Submit_Click. Any
        /// failure is swallowed, so a missing button does not stop generation.
        /// </summary>
        private void CreateSubmitButton()
        {
            try
            {
                var buttonRange = _headerWorksheet.Range[_headerWorksheet.Cells[1, 7], _headerWorksheet.Cells[2, 8]];
                const int buttonTop = 5;
                var buttonLeft = Convert.ToInt32(buttonRange.Left) + 5;
                const int buttonHeight = 25;
                const int buttonWidth = 80;
                Shape btnSubmit = _headerWorksheet.Shapes.AddFormControl(XlFormControl.xlButtonControl, buttonLeft, buttonTop, buttonWidth, buttonHeight);
                btnSubmit.Name = "Submit";
                btnSubmit.TextFrame.Characters().Caption = "Submit";
                btnSubmit.OnAction = "Submit_Click";
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Writes one detail label per Select field across a single row of the Template sheet.
        /// Users type data rows below that row. For each field, it fills a hidden data column from
        /// the given column onward with formulas that track the Template cell under the label.
        /// Required fields have their label cell shaded and recorded.
        /// </summary>
        private void PopulateDetails(int row, int column, List<DestinationField> selectedDetailsFields)
        {
            _currentColumn = 1;
            var columnPosition = 1;
            int columnFormulaPos = column;
            List<DestinationField> selectedFields = selectedDetailsFields.FindAll(x => x.FieldType == DestinationField.Type.Select);
            _selectedDetailsFields = selectedFields;
            // A row of 1 means no header rows were laid out, and row 3 is used instead.
            if(row == 1)
            {
                row = 3;
            }
            _requiredValuesDetails = new List<Range>();
            foreach (var selField in selectedFields)
            {
                var excelRangeFKeyName = (Range)_headerWorksheet.Cells[row, columnPosition];
                _headerWorksheet.Cells[row, columnPosition] = selField.NiceName;
                _detailsWorksheet.Cells[1, columnFormulaPos] = selField.TechnicalName;
                var csCell = (Range)_headerWorksheet.Cells[row + 1, columnPosition];
                var excelRange = _detailsWorksheet.Range[_detailsWorksheet.Cells[2, columnFormulaPos], _detailsWorksheet.Cells[MaxNumberOfRows, columnFormulaPos]];
                if (selField.MakeRequired)
                {
                    excelRangeFKeyName.Cells.Interior.Color = ColorTranslator.ToOle(Color.BlanchedAlmond);
                    _requiredValuesDetails.Add(excelRangeFKeyName);
                }
                if (selField.DataType == "DateTime" || selField.DataType == "Date")
                {
                    var culture = CultureInfo.CurrentCulture;
                    var shortDatePattern = culture.DateTimeFormat.ShortDatePattern;
                    string strFormula = string.Format("=IF(Template!{0}<>\"\",TEXT(Template!{0},\"" + shortDatePattern + "\"),\"\")",
                                                       csCell.Address[Missing.Value, Missing.Value, XlReferenceStyle.xlA1,
                                                              Missing.Value, Missing.Value].Replace("$", ""));
                    excelRange.Formula = strFormula;
                }
                else
                {
                    excelRange.Formula = string.Format("=IF(Template!{0}<>\"\",Template!{0},\"\"",
                                                       csCell.Address[Missing.Value, Missing.Value, XlReferenceStyle.xlA1,
                                                              Missing.Value, Missing.Value].Replace("$", ""));
                }
                // Each detail field takes the next data column and the next Template column; the
                // Template columns always start at 1.
                columnFormulaPos += 1;
                columnPosition += 1;
            }
            if(selectedFields.Count > 0)
            {
                // Borders and autofit cover only the label row, from column 1 to the last detail
                // column.
                var workRange = _headerWorksheet.Range[_headerWorksheet.Cells[row, 1], _headerWorksheet.Cells[row, columnPosition - 1]];
                workRange.BorderAround(XlLineStyle.xlContinuous, XlBorderWeight.xlThin, XlColorIndex.xlColorIndexAutomatic, Missing.Value);

                foreach (Range cell in workRange)
                {
                    cell.BorderAround(XlLineStyle.xlContinuous, XlBorderWeight.xlThin, XlColorIndex.xlColorIndexAutomatic, Missing.Value);
                }

                workRange.EntireColumn.AutoFit();
            }
        }

        /// <summary>
        /// Calls ReleaseComObject until its reference count reaches zero, and swallows the
        /// exception it raises for a null or non-COM argument. Pending finalizers are then waited
        /// for and a collection is forced after each call.
        /// </summary>
        private void ReleaseExcelObject(object xlObject)
        {
            try
            {
                do
                {
                } while (Marshal.ReleaseComObject(xlObject) > 0);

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

        #endregion
    }
}
