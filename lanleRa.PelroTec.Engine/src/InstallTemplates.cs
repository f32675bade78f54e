/*
 * Seeds the default task e-mail templates, the script templates, and the template variables those
 * templates refer to. Each public method makes a fixed list of calls to a private helper. The
 * helper looks the record up by name, creates it if missing, overwrites every field with the
 * built-in value and saves it. Any exception is caught per item and appended to the shared static
 * ErrorMessages list, so one bad item does not stop the rest. The script and e-mail bodies carry
 * {TV_...} placeholders whose names match the variables saved by CreateTemplateVariables.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace lanleRa.PelroTec.Engine
{
    // This class sets all available templates that are required to be set up during installation.
    public class InstallTemplates
    {
        #region Properties

        /// <summary>
        /// Static, so messages from all the seeding methods collect in one list. This class never
        /// clears it.
        /// </summary>
        private static List<string> _errorMessages = new List<string>();
        /// <summary>
        /// Gets or sets the message(s), if any, placed in here that occurred 
        /// while attempting to create the needed template(s).
        /// </summary>
        public static List<string> ErrorMessages
        {
            get { return _errorMessages; }
            set { _errorMessages = value; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Creates the default installation email templates for tasks.
        /// </summary>
        public static void CreateEmailTemplates()
        {
            // The To and From fields hold the {TV_EMAILTO} and {TV_EMAILFROM} placeholders rather
            // than addresses, and cc and bcc are empty. The body, built with \n line breaks, and
            // the subject use bare tokens with no braces: GlobalMapID, GlobalRunDate,
            // GlobalRunStarted and GlobalRunErrors. The final 1 and 0 are stored as OnSuccess and
            // OnFailure.
            CreateEmailTemplate("EMAILERRORS", "Email the list of errors encountered in the map run.", "{TV_EMAILTO}", "", "", "{TV_EMAILFROM}", "Map ID:  GlobalMapID \nRun Date:  GlobalRunDate \nRun Time:  GlobalRunStarted \n\nError List:\n\n GlobalRunErrors ", "Map Failed: GlobalMapID", 1, 0);
        }

        /// <summary>
        /// Specifies the standard set of Mssql Command Templates that installed with the PelroTec application
        /// </summary>
        public static void CreateMssqlCommandTemplates()
        {
        }

        /// <summary>
        /// Creates the default installation scripts.
        /// </summary>
        public static void CreateScriptTemplates()
        {
            // VB script that shows the contents of GBL_EONEACCOUNTS, the global that CHECKACCOUNTS
            // fills, in a multi-line text box anchored to all four sides of a modal form. Nothing
            // is shown when the global is null or empty. On an exception it shows a message box
            // only when mapInterface, supplied by {TV_SCHEDULED}, equals 1, and then returns
            // False.
            CreateScriptTemplate("DISPLAYACCOUNTS", "Script to display invalid GL accounts.", "'               the CheckAccountNumbers script.\r\n'---------------------------------------------------------------------------------------\r\n'---------------------------------------------------------------------------------------\r\n' Setup:\tUpdate: If the map that the script is attached to is going to be\r\n'\t\t\tscheduled or run real-time then the mapInterface variable should\r\n'\t\t\tbe set to 0.\r\n'\t\t\t\t0 = scheduled map / real-time map\r\n'\t\t\t\t1 = manually run map\r\n'---------------------------------------------------------------------------------------\r\n'----------------------------------- CONFIGURATION -------------------------------------\r\nDim mapInterface As Integer = {TV_SCHEDULED}\r\n'---------------------------------------------------------------------------------------\r\n\r\nTry\r\n\r\n    'Check to see if there is any data in GBL_EONEACCOUNTS\r\n    If Not String.IsNullOrEmpty(GBL_EONEACCOUNTS) Then\r\n        'Create a new textbox    \r\n        Dim MissingActs As TextBox = New TextBox\r\n        \r\n\t'Allow it to span multiple lines and set the initial height and width\r\n        MissingActs.Multiline = True\r\n        MissingActs.Height = 260\r\n        MissingActs.Width = 293\r\n        \r\n\t'Add a scroll bar and set the text to the global variable holding the missing accounts\r\n        MissingActs.ScrollBars = ScrollBars.Vertical\r\n        MissingActs.Text = GBL_EONEACCOUNTS\r\n\r\n        'Create a new form\r\n        Dim form As New Form\r\n        \r\n\t'Set the form name     \r\n        form.Text = \"Missing Accounts\"\r\n        \r\n\t'Add the text box and anchor it to each side of the form so it resizes with it\r\n        form.Controls.Add(MissingActs)\r\n        form.Controls(0).Anchor = AnchorStyles.Top Or AnchorStyles.Bottom Or AnchorStyles.Left Or AnchorStyles.Right\r\n\r\n        'Use the ShowDialog() method instead of just Show() so the form persists until the user closes it\r\n        form.ShowDialog()\r\n\r\n    End If\r\n\r\nCatch ex As Exception\r\n    If (mapInterface = 1) Then\r\n        Messagebox.Show(ex.Message, \"DisplayAccounts Script Error\")\r\n    End If\r\n    Return False\r\nEnd Try\r\n");
            // VB script that strips a source value with Regex.Replace, removing every character
            // outside the class chosen by parseFormat. For a source of "A1-b 2": format 1 keeps
            // digits and gives "12", format 2 keeps letters and gives "Ab", format 3 keeps
            // letters and whitespace and gives "Ab ", and format 4 keeps letters, digits,
            // underscores and dashes and gives "A1-b2". If an exception occurs, the error box
            // appears only when mapInterface equals 1, and newValue is still returned, empty when
            // the replace never ran.
            CreateScriptTemplate("PARSESTRING", "Script to parse a source string", "'---------------------------------------------------------------------------------------\r\n' Script Name:  ParseString\r\n' Created On:   9/24/2009\r\n' Author:       Alex Morgan\r\n' Purpose:      This script can strip a string down to only numeric characters, alpha \r\n'               characters, or alpha characters with white spaces.\r\n' History:      4/2/2010 - Added mapInterface flag variable\r\n'---------------------------------------------------------------------------------------\r\n'---------------------------------------------------------------------------------------\r\n' Requirements: This map must be located inside of a calculated field in the node\r\n'               mapping. If no numeric characters are found in the submitted string,\r\n'               then the result will naturally be an empty string.\r\n'---------------------------------------------------------------------------------------\r\n'---------------------------------------------------------------------------------------\r\n' Setup:        The sourceValue variable should be set to the source field that \r\n'               contains the values that the user wants stripped of alpha characters.\r\n'               The parse format variable should be set to either 1, 2, 3 or 4; depending\r\n'               on what the desired output is. The output from each of the choices is\r\n'               shown below:\r\n'                       1 = numeric characters\r\n'                       2 = alpha characters\r\n'                       3 = alpha characters with white spaces\r\n'\t\t\t4 = alphanumeric characters with underscores and dashes\r\n'\r\n'\t\tUpdate: If the map that the script is attached to is going to be\r\n'\t\t\tscheduled or run real-time then the mapInterface variable should\r\n'\t\t\tbe set to 0.\r\n'\t\t\t\t0 = scheduled map / real-time map\r\n'\t\t\t\t1 = manually run map\r\n'---------------------------------------------------------------------------------------\r\n'----------------------------------- CONFIGURATION -------------------------------------\r\nDim sourceValue As String = {TV_SOURCESTRING}\r\nDim parseFormat As Integer = {TV_PARSEFORMAT}\r\n\r\nDim mapInterface As Integer = {TV_SCHEDULED}\r\n'---------------------------------------------------------------------------------------\r\n\r\nDim newValue As String = \"\"\r\nDim regexPattern As String\r\n\r\nTry\r\n\r\n\tIf parseFormat = 1 Then\r\n\t\t'Numeric values\r\n    \t\tregexPattern = \"[^\\d]\"\r\n\tElseIf parseFormat = 2 Then\r\n\t\t'Alpha values\r\n    \t\tregexPattern = \"[^A-Za-z]\"\r\n\tElseIf parseFormat = 3 Then\r\n\t\t'Alpha values and spaces\r\n    \t\tregexPattern = \"[^A-Za-z\\s]\"\r\n\tElseIf parseFormat = 4 Then\r\n\t\t'Alphanumeric and underscores and dashes\r\n\t\tregexPattern = \"[^a-zA-Z0-9_-]\"\r\n\tElse\r\n    \t\tSystem.Windows.Forms.MessageBox.Show(\"The parseFormat variable was not set to a useable value.\")\r\n    \t\tReturn False\r\n\tEnd If\r\n\r\n\tnewValue = System.Text.RegularExpressions.Regex.Replace(sourceValue, regexPattern, \"\")\r\n\r\n\t'System.Windows.Forms.MessageBox.Show(newValue, \"Test Message\")\r\n\r\nCatch ex As Exception\r\n\tIf (mapInterface = 1) Then\r\n\t\tMessagebox.Show(ex.Message, \"ParseString Script Error\")\r\n\tEnd If\r\nEnd Try\r\n\r\nReturn newValue");
            // VB script that looks the account up with a parameterised query rather than by
            // joining strings. It appends one tab-separated line to GBL_EONEACCOUNTS for each
            // failed check, inactive or not allowing account entry, so one account can add two
            // lines. When no row comes back, reading a column throws and the inner Catch records
            // the account as Missing. The script returns True after the checks, and False only
            // when something outside the inner Try throws, such as opening the connection. The
            // four connection placeholders sit inside string quotes, while {TV_SOURCEACCOUNT} does
            // not.
            CreateScriptTemplate("CHECKACCOUNTS", "Script to check for invalid GL accounts", "'---------------------------------------------------------------------------------------\r\n' Script Name:  CheckAccountNumbers\r\n' Created On:   9/24/2009\r\n' Author:       Alex Morgan\r\n' Purpose:      This script will check account numbers as a map is run into Great \r\n'\t\tPlains and will return an error message afterwards telling you which \r\n'\t\tspecific account numbers did not exist. \r\n' History:      07/08/2010 Alex Morgan\t- Corrected a variety of previous changes\r\n'\t\t\t\t       \t- Removed unnecessary sections of code\r\n'               06/23/2010 Sam Reed \t- Added Allow Account Entry as a check\r\n'               06/07/2010 Sam Reed \t- Added Inactive as a check and improved wording of variables\r\n'               04/02/2010 Alex Morgan\t- Added mapInterface flag variable\r\n'---------------------------------------------------------------------------------------\r\n'---------------------------------------------------------------------------------------\r\n' Requirements: This script must be located in the restriction in the distribution node for \r\n'\t\tjournal entries. The script will always return true so no records will be \r\n'\t\tfiltered out but the code will always run each time since it is in the \r\n'               restriction. The accounts that aren't found in GP will be stored in the\r\n'               GBL_EONEACCOUNTS global variable. To view these accounts, another script\r\n'               must be run after the map fails (the DisplayAccounts script will show\r\n'               all the accounts in a message box).\r\n'---------------------------------------------------------------------------------------\r\n'---------------------------------------------------------------------------------------\r\n' Setup:        There are six variables to assign in the configuration section. The\r\n'               first four determine which values are used in the connection string. \r\n'               Those four variables - the server (data source), database (intial \r\n'               catalog), user, and password should be changed to the needed values.\r\n'               The variable myAccount should be set to the name of the source field\r\n'               that contains the account number.\r\n'\r\n'\t\tUpdate: If the map that the script is attached to is going to be\r\n'\t\t\t    scheduled or run real-time then the mapInterface variable should\r\n'\t\t\t    be set to 0.\r\n'\t\t\t\t    0 = scheduled map / real-time map\r\n'\t\t\t\t    1 = manually run map\r\n'---------------------------------------------------------------------------------------\r\n'----------------------------------- CONFIGURATION -------------------------------------\r\nDim server As String = \"{TV_SERVER}\"\r\nDim database As String = \"{TV_DATABASE}\"\r\nDim user As String = \"{TV_USER}\"\r\nDim password As String = \"{TV_PASSWORD}\"\r\n\r\nDim myAccount As String = {TV_SOURCEACCOUNT}\r\n\r\nDim mapInterface As Integer = {TV_SCHEDULED}\r\n'---------------------------------------------------------------------------------------\r\n\r\nTry\r\n\r\n    'Declare the connection string based on the configuration variables\r\n    Dim conString As New String(\"Data Source=\" & server & \";Initial Catalog=\" & database & \";User=\" & user & \";Password=\" & password & \";\")\r\n    \r\n    'Define the query command to be run\r\n    Dim execute As String = \"select a.ACTINDX,b.ACTIVE,b.ACCTENTR from GL00105 a join GL00100 b on b.ACTINDX = a.ACTINDX where a.ACTNUMST=@account\"\r\n\r\n    'Define the SQL connection and open it\r\n    Dim myConn As System.Data.SqlClient.SqlConnection = New System.Data.SqlClient.SqlConnection(conString)\r\n    myConn.Open()\r\n\r\n    'Declare the SQL command as the query string\r\n    Dim myCmd As System.Data.SqlClient.SqlCommand = New System.Data.SqlClient.SqlCommand(execute, myConn)\r\n    myCmd.Parameters.AddWithValue(\"@account\", myAccount)\r\n\r\n    'Define the SQL Reader and execute it\r\n    Dim sqlReader As System.Data.SqlClient.SqlDataReader = myCmd.ExecuteReader()\r\n\r\n    Try\r\n        'Read the line \r\n        sqlReader.Read()\r\n\r\n        'Check to see if account is Inactive if Found\r\n        If sqlReader(\"ACTIVE\").ToString() = \"0\" Then\r\n            GBL_EONEACCOUNTS = GBL_EONEACCOUNTS & myAccount & Convert.ToChar(9) & \"Inactive\" & Environment.NewLine\r\n        End If\r\n\r\n        'check to see if Allow Account Entry is marked\r\n        If sqlReader(\"ACCTENTR\").ToString() = \"0\" Then\r\n            GBL_EONEACCOUNTS = GBL_EONEACCOUNTS & myAccount & Convert.ToChar(9) & \"Doesn't Allow Account Entry\" & Environment.NewLine\r\n        End If\r\n\r\n    Catch\r\n        'If there is nothing to read, declare the account misssing\r\n        GBL_EONEACCOUNTS = GBL_EONEACCOUNTS & myAccount & Convert.ToChar(9) & \"Missing\" & Environment.NewLine\r\n    End Try\r\n\r\n    'Close the connection\r\n    myConn.Close()\r\n\r\nCatch ex As Exception\r\n    If (mapInterface = 1) Then\r\n        Messagebox.Show(ex.Message, \"CheckAccountNumbers Script Error\")\r\n    End If\r\n    Return False\r\nEnd Try\r\n\r\nReturn True");
        }

        /// <summary>
        /// Creates the default installation template variables.
        /// </summary>
        public static void CreateTemplateVariables()
        {
            // Every variable is saved with an empty value, and the calls run in name order. The
            // names match the template placeholders: TV_EMAILTO and TV_EMAILFROM in EMAILERRORS,
            // TV_SCHEDULED in all three scripts, TV_SOURCESTRING and TV_PARSEFORMAT in
            // PARSESTRING, and the connection and account variables in CHECKACCOUNTS.
            CreateTemplateVariable("TV_DATABASE", "SQL Database to connect to", TemplateVariableType.Constant, "");
            CreateTemplateVariable("TV_EMAILFROM", "Email sender", TemplateVariableType.GlobalVariable, "");
            // TV_EMAILTO is a Constant while TV_EMAILFROM above is a GlobalVariable, so the
            // recipient and sender placeholders in EMAILERRORS are bound to different variable
            // types.
            CreateTemplateVariable("TV_EMAILTO", "Email recipient", TemplateVariableType.Constant, "");
            CreateTemplateVariable("TV_FROMUSER", "Email sent from", TemplateVariableType.Constant, "");
            // The prompt lists the parseFormat choices that the PARSESTRING script branches on, so
            // the two must be kept in step if either changes.
            CreateTemplateVariable("TV_PARSEFORMAT", "Parsing Format for the Source String (1 = numeric characters; 2 = alpha characters; 3 = alpha characters with white spaces; 4 = alphanumeric characters with underscores and dashes) ", TemplateVariableType.Constant, "");
            // TV_PASSWORD, TV_SERVER, TV_USER and TV_DATABASE are all Constants and fill the four
            // quoted connection-string values in CHECKACCOUNTS.
            CreateTemplateVariable("TV_PASSWORD", "Password to connect with", TemplateVariableType.Constant, "");
            // The scripts assign this variable to mapInterface and show their error message boxes
            // only when it equals 1.
            CreateTemplateVariable("TV_SCHEDULED", "Scheduled or Manual Map ( Choose GBL_MANUAL or GBL_SCHEDULED)", TemplateVariableType.GlobalVariable, "");
            CreateTemplateVariable("TV_SERVER", "SQL Server to connect to", TemplateVariableType.Constant, "");
            // Both MapData variables appear in the scripts without surrounding quotes, unlike the
            // Constant connection settings.
            CreateTemplateVariable("TV_SOURCEACCOUNT", "Source GL Account String", TemplateVariableType.MapData, "");
            CreateTemplateVariable("TV_SOURCESTRING", "Source String Field", TemplateVariableType.MapData, "");
            CreateTemplateVariable("TV_SUBJECT", "Email Subject", TemplateVariableType.Constant, "");
            CreateTemplateVariable("TV_TOUSER", "Email sent to", TemplateVariableType.Constant, "");
            CreateTemplateVariable("TV_USER", "SQL User to connect with", TemplateVariableType.Constant, "");
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Handles the creation of the individual email templates.
        /// </summary>
        /// <param name="name">The name to give the template</param>
        /// <param name="description">The description to apply to the template</param>
        /// <param name="to">E-mail address of the recipient</param>
        /// <param name="cc">E-mail address of the cc: recipient(s)</param>
        /// <param name="bcc">E-mail address of the bcc: recipient(s)</param>
        /// <param name="from">E-mail address of the sender</param>
        /// <param name="message">The content of the e-mail</param>
        /// <param name="subject">The subject title of the e-mail</param>
        private static void CreateEmailTemplate(string name,
                                                string description,
                                                string to,
                                                string cc,
                                                string bcc,
                                                string from,
                                                string message,
                                                string subject,
                                                int success,
                                                int fail)
        {
            // The lookup and the save both run inside the try, so a failed lookup is reported the
            // same way as a failed save.
            try
            {
                // Looking up by name makes the seeding repeatable. A rerun updates the existing
                // EMAILERRORS record and overwrites any edits to it with these defaults.
                TaskSendMailTemplate template = EntityBase.Get<TaskSendMailTemplate>(name);

                if (template == null)
                    template = new TaskSendMailTemplate();

                // Save the variable to the database
                template.Name = name;
                template.Description = description;
                // The addresses are stored as text exactly as given, placeholders included.
                // Nothing here checks their format.
                template.ToAddress = to;
                template.CcAddress = cc;
                template.BccAddress = bcc;
                template.FromAddress = from;
                template.Message = message;
                template.Subject = subject;
                // success and fail are stored unchanged; this method gives them no meaning of its
                // own.
                template.OnSuccess = success;
                template.OnFailure = fail;
                template.Save();
            }
            catch (Exception ex)
            {
                _errorMessages.Add(
                    string.Format("An error occurred while creating 'Email Template' " +
                    "'{0}': {1}", name, ex.Message)
                    );
            }
        }

        /// <summary>
        /// Handles the creation of the individual mssql command templates.
        /// </summary>
        /// <param name="name">The name to give the mssql execution command</param>
        /// <param name="server">The SQL server to run the mssql execution command on</param>   
        /// <param name="variableName">The name of the expected resultant global variable</param>   
        /// <param name="sqlCommand">The sql query to run</param>
        /// <param name="useMapped">True = use mapped company (from Map Credentials), False = use parent company (Setting Option on Task Credentials)</param>
        /// <param name="success">The expected outcome if the task executes successfully</param>
        /// <param name="fail">The expected outcome if the task fails to execute successfully</param>
        private static void CreateMssqlCommandTemplate(string name,
                                                    string description,
                                                    string server,
                                                    bool useWindowsAuth,
                                                    string login,
                                                    string pass,
                                                    string sqlDb,
                                                    string variableName,
                                                    string sqlCommand,
                                                    bool useMapped,
                                                    int success,
                                                    int fail)
        {
            // Unlike the other helpers, this one has no try/catch. An exception from the lookup or
            // from Save goes to the caller and is never added to ErrorMessages.
            var template = EntityBase.Get<MssqlCommandTemplate>(name);
            if (template == null)
                template = new MssqlCommandTemplate();

            // Save the variable to the database
            template.Name = name;
            template.Description = description;
            template.Server = server;
            // All three authentication fields are set whichever mode is chosen, so a template
            // using Windows authentication still keeps whatever login and password text was
            // passed.
            template.UseWindowsAuthentication = useWindowsAuth;
            template.Login = login;
            template.Password = pass;
            template.SqlDatabase = sqlDb;
            template.GlobalVariableName = variableName;
            template.SqlCommand = sqlCommand;
            template.UseMappedCompany = useMapped;
            template.OnSuccess = success;
            template.OnFailure = fail;

            template.Save();
        }

        /// <summary>
        /// Handles the creation of the individual scripts.
        /// </summary>
        /// <param name="name">The name to give the script</param>
        /// <param name="description">The description to apply to the script</param>
        /// <param name="code">The script's content</param>
        private static void CreateScriptTemplate(string name, string description, string code)
        {
            try
            {
                // The same find-or-create step as the other helpers. An existing script template
                // with this name has its description and code replaced.
                ScriptTemplate template = EntityBase.Get<ScriptTemplate>(name);

                if (template == null)
                    template = new ScriptTemplate();

                // Save the variable to the database
                template.Name = name;
                template.Description = description;
                // The code is stored as the raw template text, with the {TV_...} placeholders
                // still in it.
                template.Code = code;
                template.Save();
            }
            catch (Exception ex)
            {
                // For example "An error occurred while creating 'Script Template' 'PARSESTRING': "
                // followed by the exception message.
                _errorMessages.Add(
                    string.Format("An error occurred while creating 'Script Template' " +
                    "'{0}': {1}", name, ex.Message)
                    );
            }
        }

        /// <summary>
        /// Handles the creation of the individual template variable entries.
        /// </summary>
        /// <param name="name">The variable's name</param>
        /// <param name="prompt">The variable's prompt</param>
        /// <param name="type">Whether the variable is of type constant, map data, global variable</param>
        /// <param name="value">The variable's value</param>
        private static void CreateTemplateVariable(string name,
                                                   string prompt,
                                                   TemplateVariableType type,
                                                   string value)
        {
            try
            {
                // Template variables are found through TemplateVariable.FindByName instead of
                // EntityBase.Get. A null result means no stored variable exists yet, and the flow
                // after that is the same find-or-create step.
                TemplateVariable templateVar = TemplateVariable.FindByName(name);

                if (templateVar == null)
                    templateVar = new TemplateVariable();

                // Save the variable to the database
                templateVar.Name = name;
                templateVar.Prompt = prompt;
                templateVar.DataType = type;
                // Every call in CreateTemplateVariables passes an empty string, so rerunning the
                // seeding empties any value entered into these variables since the last run.
                templateVar.Value = value;
                templateVar.Save();
            }
            catch (Exception ex)
            {
                _errorMessages.Add(
                    string.Format("An error occurred while creating 'Template Variable' " +
                    "'{0}': {1}", name, ex.Message)
                    );
            }
        }

        #endregion
    }
}
