/*
 * Writes a fixed catalogue of numbered user-facing texts into persisted PelroTecMessage
 * records and collects any failures as text lines instead of throwing. CreateMessages is the only
 * bulk entry point: it calls CreateMessage once per id, in the order listed. Each call looks the
 * record up by id, reuses it or starts a new one, sets the id and text, and saves it. Every call
 * has its own try/catch, so a failure on one id becomes one line in ErrorMessages and the
 * remaining ids are still written. ErrorMessages is static, so every caller in the process shares
 * it, and it only grows until a caller replaces it.
 */
using System.Collections.Generic;
using System.Linq;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// Static holder with no instances; the only state is the failure list, so all calls in the
    /// process read and add to the same list.
    /// </summary>
    public static class InstallMessages
    {
        /// <summary>
        /// Starts as an empty list when the class is first used. Nothing in this class removes
        /// entries, so failure lines from every CreateMessage call in the process build up here in
        /// the order the failures happened.
        /// </summary>
        private static List<string> _errorMessages = new List<string>();

        /// <summary>
        /// Returns the live list rather than a copy, so a caller reading it after CreateMessages
        /// sees exactly the failures recorded. Assigning a new list sends all later failure lines
        /// there, and the old list keeps what it already held. The catch in CreateMessage adds to
        /// whatever this property returns at that moment, so it relies on a non-null list being
        /// set.
        /// </summary>
        public static List<string> ErrorMessages
        {
            get
            {
                return _errorMessages;
            }
            set
            {
                _errorMessages = value;
            }
        }

        /// <summary>
        /// Writes every known id with one CreateMessage call each. The method returns nothing, and
        /// a failed lookup or save is caught inside CreateMessage, so the only sign that some texts
        /// were not stored is new lines in ErrorMessages. Running it again writes the same ids with
        /// the same texts, so a repeated install leaves the stored texts as listed here, and each
        /// failure on the rerun adds another error line.
        /// </summary>
        public static void CreateMessages()
        {
            // The number passed is the key used to find the stored entry, so it is the id, not the
            // position in this list, that decides which entry a text replaces. If an id were
            // passed twice, the later call would run last and its text would be the one left
            // stored.
            CreateMessage(1, "This record is currently being edited by another user.");
            // Ids 2 to 8 are yes/no confirmations worded as questions. They are stored as plain
            // text like every other entry; nothing here records that they expect an answer.
            CreateMessage(2, "This map was created from another source, continue?");
            CreateMessage(3, "This map was created from a different smartlist, continue?");
            CreateMessage(4, "This map was created from a different smartlist builder smartlist, continue?");
            CreateMessage(5, "This map was created from a different ODBC Source, continue?");
            CreateMessage(6, "This map was created from a different file, continue?");
            CreateMessage(7, "Changing this option may remove all the current mappings and special columns for this Map, continue?");
            CreateMessage(8, "Are you sure you would like to run this map now?");
            // Ids 9 to 11 report read failures against external sources and carry no placeholder,
            // so they can be shown without formatting.
            CreateMessage(9, "Could not read ODBC source data.");
            CreateMessage(10, "Are you sure you would like to delete these records.");
            CreateMessage(11, "Could not read the DYNAMICS database. The server may not be accessible or you do not have access.");
            CreateMessage(12, "Would you like to save changes.");
            CreateMessage(13, "You do not have access to this node, changes will not be saved.");
            // The {0} is a composite-format placeholder and is stored literally, because
            // CreateMessage never formats the text. Whoever shows it must supply the column name:
            // formatting with "Amount" gives "A column with the name Amount already exists in
            // source. Constant was not added to source column list."
            CreateMessage(14, "A column with the name {0} already exists in source. Constant was not added to source column list.");
            CreateMessage(15, "This column does not exist in the source column list.");
            CreateMessage(16, "Could not read system scheduled tasks. You may not have the correct permissions on this computer.");
            CreateMessage(17, "You must select at least one week.");
            CreateMessage(18, "You must select at least one month.");
            CreateMessage(19, "Could not set the schedule settings from the operating system.");
            // A single placeholder for the column name. Formatting with "Total" yields "Could not
            // add column Total to PelroTec. Column names must be unique."
            CreateMessage(20, "Could not add column {0} to PelroTec. Column names must be unique.");
            CreateMessage(21, "Could not retrieve map.");
            CreateMessage(22, "Could not delete the map record.");
            CreateMessage(23, "Could not save the map header table.");
            CreateMessage(24, "Are you sure you would like to delete this record.");
            // Same wording as id 12, but it is a separate id and so a separate stored entry.
            // Changing the text of one here does not change the other.
            CreateMessage(25, "Would you like to save changes.");
            CreateMessage(26, "Please enter all required Fields.");
            CreateMessage(27, "You must enter a name.");
            CreateMessage(28, "You must select a SOP document type.");
            CreateMessage(29, "You must select all the great plains options.");
            CreateMessage(30, "You must enter a next number.");
            CreateMessage(31, "Could not retrieve the next number in the sequence.");
            CreateMessage(32, "You must remove all references to the rolling column before changing this option.");
            CreateMessage(33, "Could not generate grouped dataset for node,  {0}.");
            // Ids 34 and 35 begin with the placeholder, so the formatted text starts with the
            // caller's argument. For example, "Invoice" gives "Invoice validation failed. You must
            // select at least one destination company."
            CreateMessage(34, "{0} validation failed. You must select at least one destination company.");
            CreateMessage(35, "{0} validation failed. Source Column does not exist in the source data.");
            CreateMessage(36, "Could not save the inter company table.");
            CreateMessage(37, "Changes were not saved as you do not have access to this node.");
            CreateMessage(38, "Could not save the map line table.");
            CreateMessage(39, "Could not display saved record.");
            CreateMessage(40, "Could not delete the map line record.");
            CreateMessage(41, "Are you sure you would like to delete this mapping record.");
            CreateMessage(42, "This will reset all current mappings on this node, continue?");
            CreateMessage(43, "Could not save the map mine parameter table.");
            // Id 44 puts its placeholder inside literal single quotes. In composite format the
            // quotes are ordinary characters, so formatting with "Date" shows "Parameter 'Date' is
            // required."
            CreateMessage(44, "Parameter '{0}' is required.");
            // Two placeholders. Formatting needs at least two arguments, because {1} refers to the
            // second one. With ("Qty", "Lines") the result is "Column 'Qty' was mapped in node
            // 'Lines' but does not exist in the source data." Id 46 follows the same pattern.
            CreateMessage(45, "Column '{0}' was mapped in node '{1}' but does not exist in the source data.");
            CreateMessage(46, "Constant '{0}' was mapped in node '{1}' but does not exist in the system.");
            CreateMessage(47, "This is a grouped node. All mapped columns must be marked as grouped or have a function assigned.");
            CreateMessage(48, "You may not select companies from the current server from this window.");
            CreateMessage(49, "You must map at least one node before saving mapping.");
            CreateMessage(50, "This node does not contain a 'Update if exists' parameter.");
            CreateMessage(51, "This option may only be set by the check box above.");
            CreateMessage(52, "There was an error retrieving the data set from the sql server.");
            CreateMessage(53, "A map with this data source cannot be scheduled.");
            CreateMessage(54, "You are currently using the sample company. Only the sample database has been selected.");
            // Ids 55 to 58 are short option labels rather than sentences, and they are stored
            // exactly like the messages. Id 57 still needs one argument for its placeholder:
            // "Customer" gives "All Customer nodes".
            CreateMessage(55, "All nodes, all users");
            CreateMessage(56, "All nodes, current user only");
            CreateMessage(57, "All {0} nodes");
            CreateMessage(58, "Current node only");
            CreateMessage(59, "New constants must have a Name and a Value.");
            CreateMessage(60, "This map was created from a SmartList. You can only open this map from the SmartList window.");
            CreateMessage(61, "This window was opened from a SmartList Builder SmartList. You can only edit maps created from SmartList Builder SmartLists.");
            CreateMessage(62, "This window was opened from a SmartList. You can only edit maps created from SmartLists.");
            // Ids 63 to 67 cover connection and query checks. Id 67's wording appears again under
            // id 175, and the two are written as separate entries.
            CreateMessage(63, "Connection was successful.");
            CreateMessage(64, "Connection could not be validated.");
            CreateMessage(65, "Please enter a connection string or select one from the templates.");
            CreateMessage(66, "Please enter a query for the connection.");
            CreateMessage(67, "You must enter a valid data source before continuing.");
            CreateMessage(68, "Could not save the Key Fields Table.");
            CreateMessage(69, "Could not delete the Key Fields Table.");
            CreateMessage(70, "You must select at least one key field.");
            // Ids 71 to 75 concern external components, logging and error files, and none of them
            // has a placeholder.
            CreateMessage(71, "eConnect is not installed on this computer or you do not have access.");
            CreateMessage(72, "Could not connect to the event viewer, please make sure you have the correct access.");
            CreateMessage(73, "Could not save error log file.");
            CreateMessage(74, "Destination must be set to eConnect direct to use this option.");
            CreateMessage(75, "Please enter an error files path");
            CreateMessage(76, "Could not delete map line columns.");
            CreateMessage(77, "Could not save map line column table.");
            CreateMessage(78, "Rolling column name must be unique in the source.");
            CreateMessage(79, "Could not save the Map Line calculations table");
            CreateMessage(80, "Could not delete Calculated Field");
            CreateMessage(81, "Please remove all references to the column before deleting it.");
            CreateMessage(82, "There is already a column with this name for this node.");
            CreateMessage(83, "Calculated fields cannot have the same names as fields in the source data.");
            CreateMessage(84, "One or more scripts could not be compiled would you like view the errors?");
            // Ids 85 to 88 relate to script and calculated field validation. Only the literal text
            // is stored; nothing here ties them to that validation.
            CreateMessage(85, "Validation Successful.");
            CreateMessage(86, "The code field cannot be empty.");
            CreateMessage(87, "All calculated fields must return a value.");
            CreateMessage(88, "You must enter a name for the calculated field.");
            CreateMessage(89, "Could not save Map task table");
            CreateMessage(90, "You must enter a password.");
            CreateMessage(91, "You must enter a username.");
            CreateMessage(92, "Could not delete task.");
            // Ids 93 to 95 take the task name as {0}. Ids 454 and 455 further down are the
            // "without reporting failure" counterparts of 94 and 95, written under their own ids.
            CreateMessage(93, "Task {0} failed. Map run will continue.");
            CreateMessage(94, "Task {0} failed. Map run will end reporting failure.");
            CreateMessage(95, "Task {0} was successful. Map will end reporting failure.");
            CreateMessage(96, "You must enter a from address");
            CreateMessage(97, "You must enter a to address");
            CreateMessage(98, "You must enter a subject");
            CreateMessage(99, "You must enter a message.");
            CreateMessage(100, "There is already a task with this name");
            CreateMessage(101, "The repeating interval must be smaller than the duration.");
            CreateMessage(102, "This driver has not been installed.");
            CreateMessage(103, "You do not have access to this map.");
            CreateMessage(104, "Errors have been generated, would you like to process them now?");
            CreateMessage(105, "Could not save error file.");
            CreateMessage(106, "Could not read error file.");
            CreateMessage(107, "Error file saved successfully.");
            CreateMessage(108, "Data will be appended to current error data, continue?");
            // Ids 109 to 129 cover CRM data sources, lookups and plug-in registration.
            CreateMessage(109, "Could not save the crm data source table.");
            CreateMessage(110, "Could not retrieve crm entity data source.");
            CreateMessage(111, "Select a organization before selecting an entity.");
            CreateMessage(112, "Could not save the crm attribute table.");
            CreateMessage(113, "Could not save the crm sub entity table.");
            CreateMessage(114, "MISSING MESSAGE");
            CreateMessage(115, "Could not delete the crm attribute table.");
            CreateMessage(116, "Could not delete the crm data source table.");
            CreateMessage(117, "Could not save the crm map link table.");
            CreateMessage(118, "Are you sure you would like to register these maps on this CRM Entity?");
            CreateMessage(119, "The plug-in has been successfully registered.");
            CreateMessage(120, "The Real Time Data Source could not be registered.");
            CreateMessage(121, "You must enter the crm server name before creating data sources.");
            // The {0} sits at the end, after the fixed sentence, so formatting simply appends the
            // caller's detail. With "timeout" the stored text shows as "Could not connect to the
            // Microsoft Dynamics CRM Server. timeout".
            CreateMessage(122, "Could not connect to the Microsoft Dynamics CRM Server. {0}");
            CreateMessage(123, "Could not save the Entity Lookup Table.");
            CreateMessage(124, "Could not save the Entity Lookup Field Table.");
            CreateMessage(125, "The name field cannot be empty.");
            CreateMessage(126, "The entity field cannot be empty.");
            CreateMessage(127, "There is already a lookup column with this name for this map.");
            CreateMessage(128, "Entity lookup fields cannot have the same names as fields in the source data.");
            // Two placeholders: lookup name first, node name second. ("Account", "Header") gives
            // "CRM Entity Lookup 'Account' was mapped in node 'Header' but does not exist on this
            // map."
            CreateMessage(129, "CRM Entity Lookup '{0}' was mapped in node '{1}' but does not exist on this map.");
            CreateMessage(130, "Could not install one or more PelroTec stored procedures.");
            CreateMessage(131, "Could not save node sequence change.");
            // Ids 132 to 148 cover Dynamics GP permissions, data sources, linked tables and
            // triggers.
            CreateMessage(132, "You do not have permissions to send to Dynamics GP.");
            CreateMessage(133, "You do not have permissions to send to Dynamics CRM.");
            CreateMessage(134, "Could not retrieve Dynamics GP entity data source.");
            CreateMessage(135, "Could not save the Dynamics GP data source table.");
            CreateMessage(136, "Could not save the Dynamics GP linked table.");
            CreateMessage(137, "Could not save the Dynamics GP linked table field.");
            CreateMessage(138, "Could not delete the Dynamics GP linked table field.");
            CreateMessage(139, "Could not save the Dynamics GP linked table link.");
            CreateMessage(140, "Could not delete the Dynamics GP linked table link.");
            CreateMessage(141, "Could not delete the Dynamics GP data source.");
            CreateMessage(142, "Could not retrieve data source.");
            CreateMessage(143, "Could not delete the GP data source table record.");
            CreateMessage(144, "The trigger will be registered on next logon.");
            CreateMessage(145, "The trigger will not be registered as there has been a problem while saving.");
            CreateMessage(146, "Are you sure you would like to register these maps on this GP Table.");
            CreateMessage(147, "You may not delete data sources that have maps linked to them.");
            // One placeholder, placed between two literal periods. With "Missing link" the output
            // reads "The data source could not be validated. Missing link . Check all table links
            // etc."
            CreateMessage(148, "The data source could not be validated. {0} . Check all table links etc.");
            // The C# escape "\\" inside a regular string literal is a single backslash character.
            // The stored text therefore contains one backslash between "update" and "create".
            CreateMessage(149, "Would you like to attempt to update\\create a duplicate detection rule on this entity based on the key fields you have specified?");
            CreateMessage(150, "The duplicate detection rule has been successfully created/updated. However, it will still need to be published by your administrator.");
            CreateMessage(151, "You cannot delete a map while it is assigned to a real time data source.");
            CreateMessage(152, "You must select a sheet before continuing.");
            CreateMessage(153, "You may not switch between Dynamics CRM and Dynamics GP destinations when a map has been saved.");
            CreateMessage(154, "Could not retrieve Translation Table.");
            CreateMessage(155, "Could not delete Translation Table and related SQL objects. You may not have the correct level of SQL access.");
            CreateMessage(156, "Could not save the Translation Table and related SQL objects. You may not have the correct level of SQL access.");
            CreateMessage(157, "Could not import the spread sheet, make sure there is a [From] and [To] column on Sheet1.");
            CreateMessage(158, "Could not save the Map Line translation table");
            CreateMessage(159, "Could not delete the translation Field.");
            // Same wording as id 81, written as its own entry under id 160.
            CreateMessage(160, "Please remove all references to the column before deleting it.");
            CreateMessage(161, "There is already a column with this name.");
            CreateMessage(162, "Translation fields cannot have the same names as fields in the source data.");
            CreateMessage(163, "Could not save record");
            CreateMessage(164, "Could not display existing record.");
            CreateMessage(165, "Could not delete record.");
            CreateMessage(166, "Could not delete real time datasource link.");
            // One placeholder for the primary table name. "Customers" gives "The query must select
            // from Customers, as its the primary table in the data source."
            CreateMessage(167, "The query must select from {0}, as its the primary table in the data source.");
            CreateMessage(168, "The query cannot be empty.");
            CreateMessage(169, "Are you sure you would like to register these maps on this real-time data source.");
            // First multi-line text. Environment.NewLine is a property read at run time, so the
            // stored string holds the line break of the machine running the install; on .NET
            // Framework under Windows that is carriage return plus line feed. The parts are joined
            // before the call, so CreateMessage receives one string.
            CreateMessage(170, "Your key fields have been modified and the tracking field added, please review them before continuing." + System.Environment.NewLine +
                "For non Microsoft Dynamics data sources please also check that the required users can access the change table.");
            CreateMessage(171, "Please enter all fields for the datasource.");
            CreateMessage(172, "The Script Task must return a value.");
            // Another text that starts with its placeholder. With "Sales Order" the output is
            // "Sales Order validation failed. No destination tenant has been selected."
            CreateMessage(173, "{0} validation failed. No destination tenant has been selected.");
            CreateMessage(174, "The new map name cannot be the same as the map being duplicated.");
            // Same wording as id 67, stored separately under 175.
            CreateMessage(175, "You must enter a valid data source before continuing.");
            CreateMessage(176, "Please enter a Map ID before continuing.");
            CreateMessage(177, "Could not install one or more Exender PelroTec views.");
            CreateMessage(178, "Changing the data source on a saved map will result in the old data source being removed. Do you wish to continue?");
            CreateMessage(179, "There has been an error while connecting to the PelroTec Template Package website.");
            CreateMessage(180, "There has been an error while downloading the PelroTec template packages, the wizard will now close.");
            CreateMessage(181, "You do not have security priveledges to open this window.");
            CreateMessage(182, "Could not install PelroTec Dynamics CRM Tracking.");
            CreateMessage(183, "Could not deregister Dynamics CRM Plug-ins.");
            CreateMessage(184, "The map setup window has already been opened from SmartList.");
            CreateMessage(185, "One or more scheduled task properties could not be saved.");
            CreateMessage(186, "Translation Table cannot be deleted as it is has been used on a map.");
            CreateMessage(187, "Please unregister this map from real-time data source before continuing.");

            // Ids 188 to 196 are access and user administration texts. Numbering continues without
            // a gap after 187, so only the grouping in the source changes here.
            CreateMessage(188, "You do not have access to the connectors required for this map.");
            CreateMessage(189, "You do not have access to create maps.");
            CreateMessage(190, "You do not have access to run maps.");
            CreateMessage(191, "You cannot delete this user untill another admin account has been selected.");
            CreateMessage(192, "At least one admin account must exist.");
            CreateMessage(193, "This user already exists.");
            // Two NewLine values in a row put an empty line between the list of removed map lines
            // from {0} and the explanation below it.
            CreateMessage(194, "The following map lines have been removed: {0}" + System.Environment.NewLine + System.Environment.NewLine +
                "This could have been caused because you don't have access to the map line or it has been deleted.");
            CreateMessage(195, "You do not have access to change tenants.");
            CreateMessage(196, "You do not have access to this window.");
            CreateMessage(197, "Please select a User.");
            CreateMessage(198, "Please enter an export file");
            CreateMessage(199, "Export completed");
            CreateMessage(200, "Import completed");
            CreateMessage(201, "Please select files to import.");
            // Two-line text with no placeholder, split by a run-time NewLine like the others.
            CreateMessage(202, "Import has completed with errors" + System.Environment.NewLine + "Please check the event viewer for more information");
            // The same index appears twice, so both places show the first argument. Formatting
            // with "CRM" gives "Please complete CRM setup before selecting CRM as a destination";
            // one argument is enough.
            CreateMessage(203, "Please complete {0} setup before selecting {0} as a destination");
            CreateMessage(204, "Your Dynamics CRM connection details are incorrect." + System.Environment.NewLine +
                "The connection error has been written to the Event Viewer." + System.Environment.NewLine + "Please review and try again.");
            CreateMessage(205, "{0} setup is not complete, do you want to continue?");
            // Three placeholders, so formatting needs at least three arguments. ("GP", "map",
            // "Invoices") yields "GP setup has not been completed. The map: Invoices will not be
            // imported."
            CreateMessage(206, "{0} setup has not been completed. The {1}: {2} will not be imported.");
            CreateMessage(207, "Please note this map is set to run in debug mode");
            CreateMessage(208, "Please note turning debug options on for a map will slow down the map run." + System.Environment.NewLine +
                "Debug should not be left on for live maps");
            CreateMessage(209, "Logging is turned off for this map.");
            CreateMessage(210, "Please note turning on type checking for a map will significantly increase the time a map takes to run");
            CreateMessage(211, "This map already exists.");
            CreateMessage(212, "All Extender {0} have already been used as Extender Real Time Data Sources");
            CreateMessage(213, "No importable entities were found within selected files");
            CreateMessage(214, "Are you sure you want to clear this script?");
            CreateMessage(215, "Map Log Export Complete.");
            CreateMessage(216, "Map Log Export Canceled.");
            // The map id fills {0}: formatting with "MAP01" gives "Map Log Imported for Map Id
            // MAP01."
            CreateMessage(217, "Map Log Imported for Map Id {0}.");
            CreateMessage(218, "Failed to import Map Log, please check import file.");
            CreateMessage(219, "The log you are trying to import already exists, do you want to overwrite the current log?");
            CreateMessage(220, "This node has already been added to the Node Type.");
            CreateMessage(221, "The node does not exist.");
            CreateMessage(222, "You cannot delete a system global variable.");
            CreateMessage(223, "Are you sure you want to cancel and lose your changes?");
            CreateMessage(224, "Are you sure you want to delete this variable?" + System.Environment.NewLine +
                "Note: deleting variables may cause some scripts to stop working.");
            // Ids 222 to 226 concern global variables and tasks. Id 224 is a two-line
            // confirmation, with the warning on its second line.
            CreateMessage(225, "A gobal variable of this name already exists.");
            CreateMessage(226, "Are you sure you want to delete this task?");
            CreateMessage(227, "No databases could be returned from this MSSQL Server" + System.Environment.NewLine +
                "Please try another server.");
            CreateMessage(228, "Failed to connect to the MSSQL server." + System.Environment.NewLine +
                "Please check the details and try again.");
            CreateMessage(229, "Are you sure you want to delete this template?");
            CreateMessage(230, "There is already a template of this name.");
            CreateMessage(231, "Please select a line item.");
            CreateMessage(232, "You have not selected a map variable for each defined template variable." + System.Environment.NewLine +
                "Are you sure you want to leave a variable blank?");
            CreateMessage(233, "Are you sure you want to delete this format?");
            CreateMessage(234, "You cannot delete a system date format.");
            CreateMessage(235, "A format of this name already exists.");
            // One placeholder at the end, after a colon and a space, so the caller's error text
            // follows directly.
            CreateMessage(236, "An error occurred while retrieving validation table fields: {0}");
            CreateMessage(237, "An error occurred while retrieving validation database tables." + System.Environment.NewLine +
                "Please check the connection details and try again.");
            CreateMessage(238, "There are no available databases using this data connection" + System.Environment.NewLine +
                "Please select another server.");
            CreateMessage(239, "The connection details are incorrect." + System.Environment.NewLine + "Please check all details and try again.");
            CreateMessage(240, "The query must select from {0} as it is the primary table for this change data source.");
            CreateMessage(241, "There are no available tables in this database.");
            CreateMessage(242, "Selecting a new table will clear the custom query you have selected." + System.Environment.NewLine +
                "Are you sure you want to clear the custom query?");
            CreateMessage(243, "Selecting a new database will clear the custom query you have selected." + System.Environment.NewLine +
                "Are you sure you want to clear the custom query?");
            CreateMessage(244, "Changing the target query has caused some previously entered criteria to become invalid." + System.Environment.NewLine +
                "Invalid criteria lines have been removed.");
            CreateMessage(245, "User Defined Query is not a valid table." + System.Environment.NewLine +
                "It is only for use with the query builder modify option.");
            // The placeholder sits alone on the second line, so whatever the caller supplies
            // appears below the success sentence. An empty argument leaves that line blank.
            CreateMessage(246, "Email test succeeded, please check the target email accounts to check the email arrived." + System.Environment.NewLine + "{0}");
            CreateMessage(247, "You must enter a global variable name");
            CreateMessage(248, "Please fill complete all criteria rows before saving.");
            // The placeholder comes before a line break. The caller's value ends the first line,
            // and the second line asks for the variable to be removed.
            CreateMessage(249, "This variable has been over-written on {0}" + System.Environment.NewLine +
                "Please remove the variable from all maps before deleting.");
            CreateMessage(250, "Are you sure you want to remove this map variable?");
            CreateMessage(251, "Please select a map variable to clear.");
            // Three lines. The connector name from {0} appears only in the first one.
            CreateMessage(252, "The {0} conector has not been set up." + System.Environment.NewLine +
                "All maps and datasources for this connector will not imported" + System.Environment.NewLine +
                "Do you wish to continue the import process?");
            CreateMessage(253, "Import terminated.");
            CreateMessage(254, "You must enter a date format name.");
            CreateMessage(255, "Are you sure you want to delete this variable?" + System.Environment.NewLine +
                "Note: Deleting variables may cause templates that are using them to stop working.");
            CreateMessage(256, "Variable prompt may not be blank.");
            CreateMessage(257, "You must enter a template variable name.");
            CreateMessage(258, "This template variable already exists.");
            CreateMessage(259, "You have made amendments to this template." + System.Environment.NewLine +
                "Do you want to save changes before closing?");
            CreateMessage(260, "Changing server connection details will remove any validation criteria you have defined." + System.Environment.NewLine +
                "Do you wish to continue?");
            CreateMessage(261, "The selected database does not exist on this server.");
            CreateMessage(262, "The selected table does not exist in this database.");
            CreateMessage(263, "Criteria line{0} invalid.");
            CreateMessage(264, "The criteria for this table is invalid. Please check the criteria and try again.");
            CreateMessage(265, "Changing the selected table will remove selected criteria." + System.Environment.NewLine +
                "Do you want to continue with the change?");
            CreateMessage(266, "This task has been amended." + System.Environment.NewLine + "Do you wish to save your changes?");
            // One placeholder for the required prefix. With "GBL_" the result is "A user global
            // variable must start with GBL_."
            CreateMessage(267, "A user global variable must start with {0}.");
            CreateMessage(268, "Template variables have been added/amended." + System.Environment.NewLine +
                "Do you want to save your changes?");
            CreateMessage(269, "Database could not be populated from template.");
            CreateMessage(270, "You must enter a default return value when 'return default value' is selected for On Lookup Fail.");
            CreateMessage(271, "Please enter the node Technical/Display name before clicking New Node");
            CreateMessage(272, "A field must have a technical and display name");
            // Two placeholders: {0} is used as a kind label and {1} in quotes as the name.
            // ("table", "Orders") gives "The selected table, 'Orders' for this Extender Real Time
            // Data Source could not be found."
            CreateMessage(273, "The selected {0}, '{1}' for this Extender Real Time Data Source could not be found.");
            CreateMessage(274, "You cannot create a change data source on a table without a key.");
            CreateMessage(275, "The global variable selected for this template cannot be found." + System.Environment.NewLine +
                "Please select the required global variable from the list.");
            CreateMessage(276, "The database selected for this template cannot be found." + System.Environment.NewLine +
                "Please correct the details and try to connect again.");
            CreateMessage(277, "This template name already exists." + System.Environment.NewLine + "Please enter another.");
            // Ids 278 and 279 both end with a placeholder after a colon, so the caller's detail
            // text is appended as it is.
            CreateMessage(278, "Error refreshing lookup fields: {0}");
            CreateMessage(279, "Error parsing Xml file: {0}");
            CreateMessage(280, "Are you sure you want to clear this Xml query?");
            CreateMessage(281, "Map duplication completed successfully.");
            CreateMessage(282, "Map could not be duplicated.");
            CreateMessage(283, "This map contains tasks that cannot be run with a Real Time Data Source." + System.Environment.NewLine +
                "These tasks will be deleted." + System.Environment.NewLine + "Do you wish to continue?");
            CreateMessage(284, "Connection details are invalid and will not be saved." + System.Environment.NewLine + "Do you wish to continue?");
            CreateMessage(285, "A Mssql database must be selected before you can use this connection." + System.Environment.NewLine +
                "Do you wish to select a database now?");
            CreateMessage(286, "Please enter a name before proceeding.");
            CreateMessage(287, "Not enough information was supplied to make a connection.");
            CreateMessage(288, "Could not save the Mssql server settings.");
            CreateMessage(289, "Your connection settings have changed, do you wish to save them?");
            CreateMessage(290, "Connection details are incorrect, please check and try again.");
            CreateMessage(291, "A Mssql database must be selected before you can use this connection.");
            CreateMessage(292, "Your Microsoft GP connection has not been set up correctly." + System.Environment.NewLine +
                "Do you wish set up the connection before closing?");
            CreateMessage(293, "No nodes have been defined inside the node group {0}" + System.Environment.NewLine + "Please select another group");
            CreateMessage(294, "Please select at least one company for the realtime datasource to be registered on.");
            // The first line ends with a literal space before the NewLine, so the stored first
            // line ends with that space. Formatting with "Name" gives "The field 'Name' already
            // exists. " followed by the second line.
            CreateMessage(295, "The field '{0}' already exists. " + System.Environment.NewLine + "Field names cannot be duplicated");
            // One placeholder at the end, so the caller's list of map names appears after the
            // colon.
            CreateMessage(296, "This Global constant cannot be deleted as it exists on the maps: {0}");
            CreateMessage(297, "The Microsoft SQL Connection details are incorrect." + System.Environment.NewLine + "Please correct the details before saving.");
            CreateMessage(298, "The selected database does not exist on this SQL Server.");
            CreateMessage(299, "Folder data source failed to copy files to the destination.");
            CreateMessage(300, "Are you sure you want to delete this default connection?" + System.Environment.NewLine +
                "Note: Deleting default connections will cause data sources and tasks that use this connection to fail during map runs.");
            // One placeholder for a rolling column name, placed inside the sentence before
            // "rolling column".
            CreateMessage(301, "Setting this column to update the GlobalRollingColumn variable has caused the update GlobalRollingColumn flag to be removed from the {0} rolling column.");
            CreateMessage(302, "There is already a field with this technical name in the node.");
            CreateMessage(303, "The format for {0} is blank and will not be saved. Do you wish to exclude this format and continue?");
            // Ids 304 to 306 each take a user name as {0}; 307 is the plain form without a name.
            CreateMessage(304, "The user {0} cannot be set up within PelroTec as it is not recognised as a valid AD user.");
            CreateMessage(305, "The user {0} has been selected twice. Please remove one user from the grid before saving.");
            CreateMessage(306, "The user {0} has a blank AD Login. Please correct the Login or remove the user before saving");
            CreateMessage(307, "AD Login cannot be blank");
            CreateMessage(308, "This connection cannot be deleted as it is currently in use.");
            CreateMessage(309, "The logged in user does not have security access.");
            CreateMessage(310, "One or more of your connectors have not beed setup.");
            CreateMessage(311, "This is not a valid registration key.");
            CreateMessage(312, "Please accept the License Agreement to continue.");
            CreateMessage(313, "Please read and accept the License Agreement to continue.");
            CreateMessage(314, "PelroTec is not registered.");
            CreateMessage(315, "To use this functionality, please register PelroTec.");
            CreateMessage(316, "The selected stored procedure does not meet the requirements. Please see more details.");
            CreateMessage(317, "You will need to re-register all CRM Map on this Real Time Data Source for this to take effect.");
            // Two-line text with the map name in {0} on the first line only.
            CreateMessage(318, "The map {0} will not be imported as it already exists and is registered to a real time data source." + System.Environment.NewLine +
                "Please de-register the map before importing.");
            CreateMessage(319, "The key field for this map was not mapped to the output file. Files cannot be split by the key field");
            CreateMessage(320, "The node name cannot be blank");
            CreateMessage(321, "There is already a sibling node of this name");
            CreateMessage(322, "You cannot select User Defined Query, this option can only be set when a query is build through Query Builder");
            CreateMessage(323, "Selecting a new file will clear the curent format and remove all current mappings for this map." + System.Environment.NewLine +
                "Do you wish to continue?");
            // The map name sits in the middle: "INV01" gives "Error deleting map INV01 import of
            // this map will be stopped."
            CreateMessage(324, "Error deleting map {0} import of this map will be stopped.");
            CreateMessage(325, "This map is currently scheduled. Are you sure you want to delete this map?");
            CreateMessage(326, "Are you sure you want to delete this default namespace?" + System.Environment.NewLine + "Note: removing namespaces will cause scripts that use the removed namespace to fail.");
            CreateMessage(327, "You cannot delete system defined default namespaces.");
            CreateMessage(328, "You must select a namespace before attempting to delete.");
            // Two placeholders separated by " : ". Formatting needs at least two arguments, for
            // example an assembly name and an error text.
            CreateMessage(329, "Error parsing assembly {0} : {1}");
            CreateMessage(330, "Please select an assembly before selecting Add.");
            CreateMessage(331, "Please select a namespace before selecting Add.");
            // Ids 332 and 333 are both two-line texts joined by a run-time NewLine, with no
            // placeholder.
            CreateMessage(332, "A PelroTec windows service is required before maps can be scheduled." + System.Environment.NewLine +
                "There are currently no PelroTec services registered on your system, please see your PelroTec administrator.");
            CreateMessage(333, "No active PelroTec services have been detected on your system." + System.Environment.NewLine +
                "An active service is required in order to process map schedules. Please see your PelroTec administrator.");
            CreateMessage(334, "Are you sure you want to close the maintenance screen without saving your changes?");
            // Ids 335 to 338 share the same opening and differ only in the kind of code named at
            // the end. Id 339 has the same form for scheduled maps and takes the item to check as
            // {0}.
            CreateMessage(335, "Real time maps are run in background mode, please make sure that no message boxes requiring user interaction are left in task script code.");
            CreateMessage(336, "Real time maps are run in background mode, please make sure that no message boxes requiring user interaction are left in calculation column code.");
            CreateMessage(337, "Real time maps are run in background mode, please make sure that no message boxes requiring user interaction are left in destination definition code.");
            CreateMessage(338, "Real time maps are run in background mode, please make sure that no message boxes requiring user interaction are left in line restriction code.");
            CreateMessage(339, "Scheduled maps are run in background mode, please ensure that no message boxes are left in custom code. Please check {0}.");
            // Three lines joined by two NewLine values, with no placeholder.
            CreateMessage(340, "The Microsoft CRM server type or server location has changed." + System.Environment.NewLine +
                "This may cause current maps that point to old CRM organizations to break." + System.Environment.NewLine +
                "Do you want to run CRM maintenance to update map organizations?");
            CreateMessage(341, "Changes have been made to change table data." + System.Environment.NewLine + "Do you want to refresh the change table data and lose your changes?");
            CreateMessage(342, "Changes have been made to change table data." + System.Environment.NewLine + "Do you want to close the window and lose your changes?");
            CreateMessage(343, "Change records marked for deletion will not be deleted until 'Save Changes' has been run");
            CreateMessage(344, "Some change records have been marked for deletion, are you sure you want to delete these change records?");
            CreateMessage(345, "Changes have been made to the status of change records, are you sure you want to save the changes?");
            // The first two literals are joined with no NewLine between them, and the trailing
            // space in the first keeps the words apart, so they form one line. Only the NewLine
            // before the final question splits the text. Id 612 repeats this text without "in
            // CRM".
            CreateMessage(346, "The real-time data source web service url has changed. Any real time data sources currently registered in CRM must be " +
                "re-registered to include the new web service url." + System.Environment.NewLine + "Are you sure you wish to continue with his change?");
            // Ids 347 and 348 each end with a placeholder for the underlying error detail.
            CreateMessage(347, "Could not connect to the Microsoft CRM Server : {0} ");
            CreateMessage(348, "Plugin registration failure : {0}");
            CreateMessage(349, "You must group and map at least one key field.");
            CreateMessage(350, "The PelroTec external real time data source web service url should start with http or https");
            CreateMessage(351, "The key column {0} has not been mapped to an entity attribute.");
            CreateMessage(352, "Changing the default CRM settings will result in maintaining this map individually. Do you wish to continue?");
            CreateMessage(353, "SmartLists must be made available from within Microsoft Dyamics GP before they can be selected within PelroTec.");
            CreateMessage(354, "Are you sure you want to run the upgrade process?" + System.Environment.NewLine + "This process cannot be interrupted once started.");
            CreateMessage(355, "Microsoft CRM upgrade process completed.");
            CreateMessage(356, "CRM connection details could not be found");
            // The placeholder is used twice, so one argument fills both places, and the text runs
            // over four lines separated by NewLine values. Because the literals are joined at run
            // time, the stored value holds the whole block as one string.
            CreateMessage(357, "Please note: {0} is not a supported operating system for connecting to Microsoft CRM." + System.Environment.NewLine +
                "Supported operating systems may be found at " + System.Environment.NewLine + "http://www.microsoft.com/download/en/details.aspx?id=17331" + System.Environment.NewLine +
                "If {0} is used to connect to Microsoft CRM some functions may not work as expected.");
            // The "+" at the start of the continuation line still joins to the same expression, so
            // the NewLine comes after the literal and before the question. Two arguments are
            // needed: the map name and the reason.
            CreateMessage(358, "The destination defined on map '{0}' is invalid. Maps containing this destination connector will not be imported : ({1})"
                + System.Environment.NewLine + "Do you wish to continue with this import?");
            CreateMessage(359, "Failed to connect to the {0} server.");
            CreateMessage(360, "There are no lines in this translation table." + System.Environment.NewLine + "Please enter lines before using this table in a map.");
            CreateMessage(361, "PelroTec does not support Xml destination output where parent nodes are unmapped or null.");

            // Ids 362 to 373 cover groups, list items, tenants and lookup criteria. Id 364's
            // wording is repeated under 460 as a separate entry.
            CreateMessage(362, "You may not delete any of the PelroTec System Groups.");
            CreateMessage(363, "This group has Node Types associated with it and cannot be deleted.");
            CreateMessage(364, "The group name already exists.");
            CreateMessage(365, "You cannot change saved Group Names.");
            CreateMessage(366, "The Name of the Group may not be empty.");
            CreateMessage(367, "Please enter an item description");
            CreateMessage(368, "This description already appears in the list");
            CreateMessage(369, "Please enter an item value");
            CreateMessage(370, "This user is an admin user. Admin users automatically receive access to all GP Nodes.");
            CreateMessage(371, "You have made changed to this tenant, do you want to save your changes?");
            CreateMessage(372, "A lookup must have at least one criteria line.");
            CreateMessage(373, "Criteria without both a source and target defined will be removed.");

            // Same wording as id 391, stored under its own id.
            CreateMessage(374, "Please close all windows before changing users.");
            CreateMessage(375, "You must select at least one day");
            CreateMessage(376, "Please select a day for the monthly schedule.");
            CreateMessage(377, "Please select a future date.");
            CreateMessage(378, "An invalid schedule range has been selected. Please rectify before saving.");
            CreateMessage(379, "Please enter all required fields before adding nodes.");
            CreateMessage(380, "Please enter all required fields.");
            CreateMessage(381, "The passwords do not match.");
            CreateMessage(382, "Not all required fields have been entered.");
            CreateMessage(383, "You cannot select the current map to run on this task.");
            CreateMessage(384, "Your login failed. Please contact your system administrator.");
            CreateMessage(385, "Column Type is not loaded.");
            CreateMessage(386, "Invalid Password.");
            CreateMessage(387, "Please select a user.");
            CreateMessage(388, "You cannot change to a user that is not a Admin user.");
            CreateMessage(389, "This user does not have a password setup. Please setup a password in Security before continuing.");
            CreateMessage(390, "You are already logged in as this user.");
            CreateMessage(391, "Please close all windows before changing users.");
            CreateMessage(392, "A locked map cannot be deleted.");
            CreateMessage(393, "Changes have been made to your web security settings." + System.Environment.NewLine +
                "Do you want to save your changes?");
            CreateMessage(394, "Changes have been made to your web logging settings." + System.Environment.NewLine +
                "Do you want to save your changes?");
            CreateMessage(395, "Are you sure you want to delete the selected log records?");
            CreateMessage(396, "Web Service request(s) re-processed successfully.");
            CreateMessage(397, "Web Service request(s) re-process completed with errors.");
            CreateMessage(398, "No requests that allowed re-processing were found." + System.Environment.NewLine + "Processing has stopped.");
            CreateMessage(399, "Activity clearance days must be a number");
            CreateMessage(400, "Request clearance days must be a number");
            CreateMessage(401, "Are you sure you want to clear the web client binding settings?");
            CreateMessage(402, "Changes have been made to the web client binding settings." + System.Environment.NewLine +
                "Do you want to save your changes?");
            CreateMessage(403, "Client binding settings must be a number.");
            CreateMessage(404, "Changes have been made to the selected data source fields, do you want to save the changes?");
            CreateMessage(405, "When changing the default GP Connection details all GP Real Time Data Sources and SmartLists will be re-registered. Do you want to continue?");
            CreateMessage(406, "GP connector settings have changed, do you want to save your changes?");
            // Same wording as id 11 except for the final period, written as a separate entry.
            CreateMessage(407, "Could not read the DYNAMICS database. The server may not be accessible or you do not have access");
            CreateMessage(408, "Are you sure you want manage change tables for this data source?" + System.Environment.NewLine +
                "This will require permissions to create and manage entities within CRM.");
            CreateMessage(409, "Changing this flag may cause some change data source queries to be cleared and re-created.");
            // The numbering goes from 409 to 411, so this method never writes id 410. Any entry
            // stored under 410 is left exactly as it was.
            CreateMessage(411, "Failed to connect to the CRM server." + System.Environment.NewLine +
                "Please check your CRM server details in CRM setup." + System.Environment.NewLine + "{0}");
            CreateMessage(412, "Delete tracking must be set on a different map from Create and Update tracking.");
            CreateMessage(413, "A CRM Lookup column must return at least one entity field.");
            CreateMessage(414, "Removing the advanced flag will cause some lines to be removed." + System.Environment.NewLine
                + "Are you sure you want to remove this flag?");
            CreateMessage(415, "If this is the first time you have set up the CRM connector" + System.Environment.NewLine +
                "Please run system maintenance to ensure that the system is set up correctly for CRM");
            CreateMessage(416, "The trigger will be registered the next time you log into Great Plains. If you are already logged into Great Plains, please log out and back in again.");
            CreateMessage(417, "Are you sure you want to remove this Extender object?");
            CreateMessage(418, "Changes have been made to this Extender object, do you want to save your changes?");
            CreateMessage(419, "Removing this object requires the multi data source query to be updated." + System.Environment.NewLine +
                "Please select the modify button and update the query.");
            CreateMessage(420, "Changes have been made to this column, do you want to save your changes?");
            // Four lines joined by three NewLine values. Everything is joined before the call, so
            // the stored value is one string with embedded line breaks.
            CreateMessage(421, "A rolling column cannot be set to update a global variable" + System.Environment.NewLine +
                "if it has values determined by source data." + System.Environment.NewLine +
                "Please remove the links to source columns before" + System.Environment.NewLine +
                "setting this value.");
            // Same wording as id 420, stored separately under 422.
            CreateMessage(422, "Changes have been made to this column, do you want to save your changes?");
            CreateMessage(423, "Change have been made to tenants, do you want to save your changes?");

            // The numbering jumps from 423 to 450, so ids 424 to 449 are not written by this
            // method and any existing entries under them are not changed.
            CreateMessage(450, "This real time data source is already linked to map(s) within PelroTec." + System.Environment.NewLine +
                "You may need to re-register this real time data source before your change takes effect.");
            CreateMessage(451, "Integration group name already exists.");
            CreateMessage(452, "Are you sure you want to delete this integration group?");
            CreateMessage(453, "Are you sure you want to delete this mapping?");
            // Pairs with id 94; the only difference is "without". Both take the task name as {0}.
            CreateMessage(454, "Task {0} failed. Map run will end without reporting failure.");
            CreateMessage(455, "Task {0} was successful. Map will end without reporting failure.");
            CreateMessage(456, "Please select a Node to copy.");
            CreateMessage(457, "Are you sure you want to delete this data source item?");
            CreateMessage(458, "A multi data source item of this name already exists.");
            CreateMessage(459, "Are you sure you want to remove this node?");
            // Same wording as id 364, written again under 460.
            CreateMessage(460, "The group name already exists.");
            CreateMessage(461, "A node type of this name already exists.");
            CreateMessage(462, "A company is required before document ids can be listed, please select a company.");

            // Ids 463 to 469 cover system messages, activity parties and provider methods. Id
            // 469's wording is reused under 493.
            CreateMessage(463, "Are you sure you want to remove all expired system messages?");
            CreateMessage(464, "Are you sure you want to remove this message?");
            CreateMessage(465, "Do you want to save changes to this message?");
            CreateMessage(466, "Each activity party line must contain an Entity Type and a Data Column.");
            CreateMessage(467, "Column name already exists.");
            CreateMessage(468, "Could not find method within this provider.");
            CreateMessage(469, "Unsaved changes have been made to this method. Do you want to save your changes?");

            // Ids 470 to 493 cover REST providers, methods, parameters, return types and success
            // definitions. Id 477 repeats 472's wording under its own id.
            CreateMessage(470, "Are you sure you want to delete this REST service provider?");
            CreateMessage(471, "Are you sure you want to delete this REST parameter?");
            CreateMessage(472, "Are you sure you want to delete this REST return type?");
            CreateMessage(473, "Are you sure you want to delete this REST method?");
            CreateMessage(474, "Unsaved changes have been made to this parameter. Do you want to save your changes?");
            CreateMessage(475, "Could not find REST method to link to this REST parameter.");
            CreateMessage(476, "Unsaved changes have been made to this return type. Do you want to save your changes?");
            CreateMessage(477, "Are you sure you want to delete this REST return type?");
            CreateMessage(478, "Are you sure you want to remove this REST method?");
            CreateMessage(479, "Are you sure you want to remove this REST group?");
            CreateMessage(480, "Please remove the group from the following methods before you delete it.");

            // The entity display name fills {0}; "Contact" gives "There are duplicate entities
            // with display name 'Contact'. ...".
            CreateMessage(481, "There are duplicate entities with display name '{0}'. Please update the duplicate entry table in maintenance if this entity is required for a real time data source.");
            CreateMessage(482, "Are you sure you want to delete this duplicate record?");
            // NewLine is joined here without spaces around the "+", which makes no difference to
            // the stored string.
            CreateMessage(483, "Changes have been made to these duplicate records." + System.Environment.NewLine+"Do you want to save your changes?");
            CreateMessage(484, "Entity technical name already exists in duplicate list.");
            CreateMessage(485, "Please remove the REST parameter from the following methods before you delete it.");
            CreateMessage(486, "Please remove the REST return type from the following methods before you delete it.");
            CreateMessage(487, "Please remove the REST method from the following maps before you delete it.");
            CreateMessage(488, "Are you sure you want to remove this REST method field?");
            CreateMessage(489, "Please remove the REST provider from the following maps before you delete it.");
            CreateMessage(490, "Are you sure you want to remove this REST Success Definition?");
            CreateMessage(491, "Please remove the REST success definition from the following methods before you delete it.");
            CreateMessage(492, "Unsaved changes have been made to this success definition. Do you want to save your changes?");
            // Same wording as id 469, stored separately.
            CreateMessage(493, "Unsaved changes have been made to this method. Do you want to save your changes?");

            // The numbering jumps from 493 to 600, so ids 494 to 599 are not written and keep any
            // value already stored. Ids 600 to 612 cover CRM instances and their upgrade.
            CreateMessage(600, "Are you sure you want to delete this instance?");
            CreateMessage(601, "Changes have been made to this instance." + System.Environment.NewLine + "Do you want to save your changes?");
            CreateMessage(602, "This instance is currently in use and cannot be deleted.");
            CreateMessage(603, "Failed to delete selected instance.");
            CreateMessage(604, "Failed to save selected instance.");
            CreateMessage(605, "Please set up Instances for CRM and upgrade this map before opening or running this map.");
            CreateMessage(606, "Instances have not been set for all CRM maps." + System.Environment.NewLine + "You will not be able to run some maps until this has been completed.");
            CreateMessage(607, "There are no maps requiring upgrading for CRM instances.");
            // The caller's detail from {0} goes on a second line under the fixed sentence.
            CreateMessage(608, "No organizations could be found for this instance." + System.Environment.NewLine + "{0}");
            CreateMessage(609, "Failed to process instance upgrade for map {0}");
            // The same first sentence as id 163, with a period added and the caller's detail from
            // {0} on a second line.
            CreateMessage(610, "Could not save record." + System.Environment.NewLine + "{0}");
            CreateMessage(611, "Are you sure you want to delete these Global Variables?");
            // The same text as id 346 but without "in CRM", split the same way: the first two
            // literals form one line, and a NewLine comes only before the question.
            CreateMessage(612, "The real-time data source web service url has changed. Any real time data sources currently registered must be " +
                "re-registered to include the new web service url." + System.Environment.NewLine + "Are you sure you wish to continue with his change?");
            CreateMessage(613, "Are you sure you would like to run this map for all tenants now?");
            CreateMessage(614, "Could not find the map or tenant for these errors.");
            CreateMessage(615, "There is no data to look up.");
        }

        /// <summary>
        /// Writes one entry keyed by id. CreateMessages uses it for every text, and because it is
        /// public, callers can also write a single entry and get the same error capture. It never
        /// throws for a failed lookup or save; the failure is turned into a line in ErrorMessages
        /// and the method returns normally.
        /// </summary>
        public static void CreateMessage(int id, string value)
        {
            // The try covers the lookup as well as the save, so an exception from GetById is
            // recorded in the same way as one from Save.
            try
            {
                // The ?? operator creates a new, empty PelroTecMessage only when GetById
                // yields null. A record that is found is the very object changed and saved below.
                var dataObject = PelroTecMessage.GetById(id) ?? new PelroTecMessage();
                // For a found record this writes back the id it already has. For a new record this
                // is the only place the id is set, so it must happen before Save.
                dataObject.Id = id;
                // Replaces whatever text was stored under this id, so changes made in the store to
                // any id listed above are overwritten the next time CreateMessages runs.
                dataObject.Value = value;
                // Called last, after both fields are set, so the record is saved with the new id
                // and text together. If it throws, the fields changed in memory are simply dropped
                // with the local variable.
                dataObject.Save();
            }
            catch (System.Exception e)
            {
                // Only the id and the exception's Message go into the line; the exception type,
                // inner exception and stack trace are not kept. For example, id 7 failing with
                // "Timeout expired" adds "An error occurred while creating 'Message' '7': Timeout
                // expired". The Add runs inside the catch, so if ErrorMessages were null, that
                // exception would leave this method.
                ErrorMessages.Add(string.Format("An error occurred while creating 'Message' '{0}': {1}", id, e.Message));
            }
        }
    }
}
