/*
 * Gives .NET code one static entry point to the SmartConnect dictionary's resources. The static
 * constructor builds five holder objects, one each for tables, globals, procedures, functions and
 * forms, and read-only static properties hand them out. Each table, procedure, function or form
 * property on a holder returns a singleton kept as a static member of the matching resource type.
 * Each global is instead looked up by name and cast on every read. The OriginalName attribute
 * keeps the resource's dictionary spelling, and the C# name follows from it by dropping
 * underscores and casing each word, as in "SC_Map_HDR" becoming ScMapHdr.
 */
namespace Microsoft.Dexterity.Applications {
    using Microsoft.Dexterity.Bridge;
    using Microsoft.Dexterity.Applications.DynamicsDictionary;
    using System;
    using System.Collections.Generic;

    public sealed partial class SmartConnect {
        
        /// <summary>
        /// Holder for the table accessors. The static constructor assigns it once, and the Tables
        /// property returns it, so every caller shares the same holder object.
        /// </summary>
        private static SmartConnectTables tables;
        
        /// <summary>
        /// Holder for the global-field accessors. It is assigned once in the static constructor and
        /// returned by Globals. The holder keeps no values of its own, because each global is read
        /// fresh from the dictionary's Globals collection on access.
        /// </summary>
        private static SmartConnectGlobals globals;
        
        /// <summary>
        /// Holder for the procedure accessors. It is set once by the static constructor and
        /// returned unchanged by Procedures for the lifetime of the application domain.
        /// </summary>
        private static SmartConnectProcedures procedures;
        
        /// <summary>
        /// Holder for the function accessors. It is set once by the static constructor and returned
        /// unchanged by Functions.
        /// </summary>
        private static SmartConnectFunctions functions;
        
        /// <summary>
        /// Holder for the form accessors. It is set once by the static constructor and returned
        /// unchanged by Forms.
        /// </summary>
        private static SmartConnectForms forms;

        /// <summary>
        /// Private and empty, so no instance of the outer class can be created. All access goes
        /// through the static properties, and since the class is sealed it cannot be subclassed to
        /// get around this.
        /// </summary>
        private SmartConnect() {
        }

        /// <summary>
        /// The runtime runs this once, before the first read of any static member of the class, so
        /// none of the five accessors can ever see a null field. The holders' own constructors are
        /// empty. Building them therefore does not touch any table, procedure, function, form or
        /// global. Those are resolved only when a property on a holder is actually read.
        /// </summary>
        static SmartConnect() {
            // Allocating the holders in this order has no effect on behaviour, since none of them
            // depends on another. Reordering or adding a holder only needs a matching field and
            // accessor.
            SmartConnect.tables = new SmartConnectTables();
            SmartConnect.globals = new SmartConnectGlobals();
            SmartConnect.procedures = new SmartConnectProcedures();
            SmartConnect.functions = new SmartConnectFunctions();
            SmartConnect.forms = new SmartConnectForms();
        }

        /// <summary>
        /// Returns the shared table holder. Because the field is set in the static constructor, the
        /// first read of this property triggers that constructor if it has not already run.
        /// </summary>
        public static SmartConnectTables Tables => SmartConnect.tables;
        
        /// <summary>
        /// Returns the shared globals holder. Reading the holder itself costs nothing, and the
        /// dictionary lookup happens only when one of its properties is read.
        /// </summary>
        public static SmartConnectGlobals Globals => SmartConnect.globals;
        
        /// <summary>
        /// Returns the shared procedure holder, assigned once in the static constructor.
        /// </summary>
        public static SmartConnectProcedures Procedures => SmartConnect.procedures;
        
        /// <summary>
        /// Returns the shared function holder, assigned once in the static constructor.
        /// </summary>
        public static SmartConnectFunctions Functions => SmartConnect.functions;
        
        /// <summary>
        /// Returns the shared form holder, assigned once in the static constructor.
        /// </summary>
        public static SmartConnectForms Forms => SmartConnect.forms;

        /// <summary>
        /// Groups one read-only property per dictionary table. Each getter forwards to the static
        /// _Instance member of a per-table type, so two reads of the same property return whatever
        /// that member holds at the time, and no state lives in this holder.
        /// </summary>
        public class SmartConnectTables {

            /// <summary>
            /// The constructor is protected internal, so only code in the same assembly or a
            /// derived class can create a holder. The outer static constructor is the one place
            /// shown that does so.
            /// </summary>
            protected internal SmartConnectTables() {
            }

            /// <summary>
            /// Shows the naming rule used throughout this holder. Splitting "E1_Error_Lines_TEMP"
            /// at the underscores and casing each word gives E1ErrorLinesTemp for the property, and
            /// the type adds the suffix Table to give E1ErrorLinesTempTable.
            /// </summary>
            [OriginalName("E1_Error_Lines_TEMP")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.E1ErrorLinesTempTable E1ErrorLinesTemp => Microsoft.Dexterity.Applications.SmartConnectDictionary.E1ErrorLinesTempTable._Instance;

            [OriginalName("E1_Error_TEMP")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.E1ErrorTempTable E1ErrorTemp => Microsoft.Dexterity.Applications.SmartConnectDictionary.E1ErrorTempTable._Instance;

            [OriginalName("E1_Registration")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.E1RegistrationTable E1Registration => Microsoft.Dexterity.Applications.SmartConnectDictionary.E1RegistrationTable._Instance;

            /// <summary>
            /// The dictionary name "SC_AD_Links" is also used for a form further down. The two stay
            /// distinct because they live on different holders and return different types
            /// (ScAdLinksTable here, ScAdLinksForm there).
            /// </summary>
            [OriginalName("SC_AD_Links")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScAdLinksTable ScAdLinks => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScAdLinksTable._Instance;

            [OriginalName("SC_Activity")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScActivityTable ScActivity => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScActivityTable._Instance;

            /// <summary>
            /// All-caps parts of the original name are recased, so "SC_CRM_Entity" gives
            /// ScCrmEntity, not SCCRMEntity. Keep this in mind when searching for a resource by its
            /// dictionary name.
            /// </summary>
            [OriginalName("SC_CRM_Entity")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScCrmEntityTable ScCrmEntity => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScCrmEntityTable._Instance;

            [OriginalName("SC_CRM_Entity_Attributes")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScCrmEntityAttributesTable ScCrmEntityAttributes => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScCrmEntityAttributesTable._Instance;

            [OriginalName("SC_CRM_Entity_Linked_Maps")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScCrmEntityLinkedMapsTable ScCrmEntityLinkedMaps => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScCrmEntityLinkedMapsTable._Instance;

            [OriginalName("SC_CRM_Entity_Subentities")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScCrmEntitySubentitiesTable ScCrmEntitySubentities => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScCrmEntitySubentitiesTable._Instance;

            /// <summary>
            /// The property name keeps the original spelling of "SC_CRM_Subenity_Attributes" word
            /// for word. Lookups by either name must use that exact spelling.
            /// </summary>
            [OriginalName("SC_CRM_Subenity_Attributes")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScCrmSubenityAttributesTable ScCrmSubenityAttributes => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScCrmSubenityAttributesTable._Instance;

            [OriginalName("SC_Company_Security")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScCompanySecurityTable ScCompanySecurity => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScCompanySecurityTable._Instance;

            [OriginalName("SC_ConStr_Templates")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScConStrTemplatesTable ScConStrTemplates => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScConStrTemplatesTable._Instance;

            [OriginalName("SC_Constants")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScConstantsTable ScConstants => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScConstantsTable._Instance;

            /// <summary>
            /// Digits inside a word stay as they are, so "SC_Excel2003DataSource" becomes
            /// ScExcel2003DataSource. The mixed-case run "DataSource" needs no recasing because it
            /// has no underscore.
            /// </summary>
            [OriginalName("SC_Excel2003DataSource")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScExcel2003DataSourceTable ScExcel2003DataSource => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScExcel2003DataSourceTable._Instance;

            [OriginalName("SC_Excel2007DataSource")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScExcel2007DataSourceTable ScExcel2007DataSource => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScExcel2007DataSourceTable._Instance;

            /// <summary>
            /// The original "_TEMP" suffix becomes Temp in the property name and TempTable in the
            /// type name, as with the other TEMP entries in this holder.
            /// </summary>
            [OriginalName("SC_Export_TEMP")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScExportTempTable ScExportTemp => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScExportTempTable._Instance;

            [OriginalName("SC_Export_Text_TEMP")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScExportTextTempTable ScExportTextTemp => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScExportTextTempTable._Instance;

            [OriginalName("SC_Field_Types_TEMP")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScFieldTypesTempTable ScFieldTypesTemp => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScFieldTypesTempTable._Instance;

            [OriginalName("SC_FolderDataSource")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScFolderDataSourceTable ScFolderDataSource => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScFolderDataSourceTable._Instance;

            [OriginalName("SC_Form_List")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScFormListTable ScFormList => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScFormListTable._Instance;

            [OriginalName("SC_GP_Entity")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScGpEntityTable ScGpEntity => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScGpEntityTable._Instance;

            [OriginalName("SC_GP_Entity_Field")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScGpEntityFieldTable ScGpEntityField => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScGpEntityFieldTable._Instance;

            [OriginalName("SC_GP_Entity_Linked_Maps")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScGpEntityLinkedMapsTable ScGpEntityLinkedMaps => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScGpEntityLinkedMapsTable._Instance;

            /// <summary>
            /// The trailing word of the original name is kept, so "SC_GP_Entity_Linked_Table"
            /// yields the property ScGpEntityLinkedTable and the type ScGpEntityLinkedTableTable,
            /// with the doubled suffix.
            /// </summary>
            [OriginalName("SC_GP_Entity_Linked_Table")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScGpEntityLinkedTableTable ScGpEntityLinkedTable => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScGpEntityLinkedTableTable._Instance;

            [OriginalName("SC_GP_Entity_Linked_Table_Field")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScGpEntityLinkedTableFieldTable ScGpEntityLinkedTableField => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScGpEntityLinkedTableFieldTable._Instance;

            [OriginalName("SC_GP_Entity_Linked_Table_Join_Fields")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScGpEntityLinkedTableJoinFieldsTable ScGpEntityLinkedTableJoinFields => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScGpEntityLinkedTableJoinFieldsTable._Instance;

            [OriginalName("SC_Group")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScGroupTable ScGroup => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScGroupTable._Instance;

            [OriginalName("SC_InfoPathDataSource")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScInfoPathDataSourceTable ScInfoPathDataSource => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScInfoPathDataSourceTable._Instance;

            /// <summary>
            /// The original spelling "Refrence" carries over unchanged into both the property and
            /// its type name.
            /// </summary>
            [OriginalName("SC_Language_Refrence")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScLanguageRefrenceTable ScLanguageRefrence => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScLanguageRefrenceTable._Instance;

            [OriginalName("SC_MAP_LIN_Column_Code")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScMapLinColumnCodeTable ScMapLinColumnCode => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScMapLinColumnCodeTable._Instance;

            [OriginalName("SC_MAP_LIN_Translation")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScMapLinTranslationTable ScMapLinTranslation => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScMapLinTranslationTable._Instance;

            [OriginalName("SC_MAP_Tasks_IO")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScMapTasksIoTable ScMapTasksIo => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScMapTasksIoTable._Instance;

            [OriginalName("SC_MAP_Tasks_RunFile")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScMapTasksRunFileTable ScMapTasksRunFile => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScMapTasksRunFileTable._Instance;

            [OriginalName("SC_MAP_Tasks_RunMap")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScMapTasksRunMapTable ScMapTasksRunMap => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScMapTasksRunMapTable._Instance;

            [OriginalName("SC_MAP_Tasks_Script")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScMapTasksScriptTable ScMapTasksScript => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScMapTasksScriptTable._Instance;

            [OriginalName("SC_MAP_Tasks_SendMail")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScMapTasksSendMailTable ScMapTasksSendMail => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScMapTasksSendMailTable._Instance;

            [OriginalName("SC_Map_Companies")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScMapCompaniesTable ScMapCompanies => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScMapCompaniesTable._Instance;

            [OriginalName("SC_Map_Entity_Lookup")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScMapEntityLookupTable ScMapEntityLookup => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScMapEntityLookupTable._Instance;

            [OriginalName("SC_Map_Entity_Lookup_Field")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScMapEntityLookupFieldTable ScMapEntityLookupField => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScMapEntityLookupFieldTable._Instance;

            /// <summary>
            /// "SC_Map_HDR" is recased to ScMapHdr. Its companion "SC_Map_LIN" becomes ScMapLin
            /// further down.
            /// </summary>
            [OriginalName("SC_Map_HDR")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScMapHdrTable ScMapHdr => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScMapHdrTable._Instance;

            [OriginalName("SC_Map_KeyFields")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScMapKeyFieldsTable ScMapKeyFields => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScMapKeyFieldsTable._Instance;

            [OriginalName("SC_Map_LIN")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScMapLinTable ScMapLin => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScMapLinTable._Instance;

            [OriginalName("SC_Map_LIN_Columns")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScMapLinColumnsTable ScMapLinColumns => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScMapLinColumnsTable._Instance;

            [OriginalName("SC_Map_LIN_Params")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScMapLinParamsTable ScMapLinParams => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScMapLinParamsTable._Instance;

            [OriginalName("SC_Map_Security")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScMapSecurityTable ScMapSecurity => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScMapSecurityTable._Instance;

            [OriginalName("SC_Messages")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScMessagesTable ScMessages => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScMessagesTable._Instance;

            /// <summary>
            /// Only runs of capitals are lowered, so "SC_MsCRMChangeDataSource" becomes
            /// ScMsCrmChangeDataSource while the already mixed-case "Ms" stays the same.
            /// </summary>
            [OriginalName("SC_MsCRMChangeDataSource")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScMsCrmChangeDataSourceTable ScMsCrmChangeDataSource => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScMsCrmChangeDataSourceTable._Instance;

            [OriginalName("SC_MsCrmQueryDataSource")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScMsCrmQueryDataSourceTable ScMsCrmQueryDataSource => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScMsCrmQueryDataSourceTable._Instance;

            [OriginalName("SC_MsCrmRealTimeDataSourceAssociation")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScMsCrmRealTimeDataSourceAssociationTable ScMsCrmRealTimeDataSourceAssociation => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScMsCrmRealTimeDataSourceAssociationTable._Instance;

            [OriginalName("SC_MsGPChangeDataSource")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScMsGpChangeDataSourceTable ScMsGpChangeDataSource => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScMsGpChangeDataSourceTable._Instance;

            [OriginalName("SC_MsGPQueryDataSource")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScMsGpQueryDataSourceTable ScMsGpQueryDataSource => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScMsGpQueryDataSourceTable._Instance;

            [OriginalName("SC_MsGpRealTimeDataSourceAssociation")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScMsGpRealTimeDataSourceAssociationTable ScMsGpRealTimeDataSourceAssociation => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScMsGpRealTimeDataSourceAssociationTable._Instance;

            [OriginalName("SC_Node_List_Items")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScNodeListItemsTable ScNodeListItems => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScNodeListItemsTable._Instance;

            [OriginalName("SC_Node_List_Items_Strings")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScNodeListItemsStringsTable ScNodeListItemsStrings => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScNodeListItemsStringsTable._Instance;

            [OriginalName("SC_Node_Parameters")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScNodeParametersTable ScNodeParameters => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScNodeParametersTable._Instance;

            [OriginalName("SC_Node_Security")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScNodeSecurityTable ScNodeSecurity => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScNodeSecurityTable._Instance;

            [OriginalName("SC_Node_Types")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScNodeTypesTable ScNodeTypes => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScNodeTypesTable._Instance;

            [OriginalName("SC_Node_Types_TEMP")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScNodeTypesTempTable ScNodeTypesTemp => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScNodeTypesTempTable._Instance;

            [OriginalName("SC_Nodes")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScNodesTable ScNodes => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScNodesTable._Instance;

            /// <summary>
            /// "SC_ODBCDataSource" becomes ScOdbcDataSource. The next entry does the same with
            /// "OLEDB", giving ScOledbDataSource.
            /// </summary>
            [OriginalName("SC_ODBCDataSource")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScOdbcDataSourceTable ScOdbcDataSource => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScOdbcDataSourceTable._Instance;

            [OriginalName("SC_OLEDBDataSource")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScOledbDataSourceTable ScOledbDataSource => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScOledbDataSourceTable._Instance;

            [OriginalName("SC_Parameter_TEMP")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScParameterTempTable ScParameterTemp => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScParameterTempTable._Instance;

            [OriginalName("SC_Permissions")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScPermissionsTable ScPermissions => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScPermissionsTable._Instance;

            [OriginalName("SC_Product_List")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScProductListTable ScProductList => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScProductListTable._Instance;

            [OriginalName("SC_Product_Series_List")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScProductSeriesListTable ScProductSeriesList => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScProductSeriesListTable._Instance;

            [OriginalName("SC_Report_List_TEMP")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScReportListTempTable ScReportListTemp => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScReportListTempTable._Instance;

            [OriginalName("SC_Run_HDR")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScRunHdrTable ScRunHdr => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScRunHdrTable._Instance;

            [OriginalName("SC_Run_LN")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScRunLnTable ScRunLn => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScRunLnTable._Instance;

            [OriginalName("SC_Script_Errors_TEMP")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScScriptErrorsTempTable ScScriptErrorsTemp => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScScriptErrorsTempTable._Instance;

            [OriginalName("SC_Script_History_TEMP")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScScriptHistoryTempTable ScScriptHistoryTemp => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScScriptHistoryTempTable._Instance;

            /// <summary>
            /// The dictionary name "SC_Setup" also appears on the forms holder. There it resolves
            /// to a form type from a different namespace than this table type.
            /// </summary>
            [OriginalName("SC_Setup")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScSetupTable ScSetup => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScSetupTable._Instance;

            [OriginalName("SC_Sort_TEMP")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScSortTempTable ScSortTemp => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScSortTempTable._Instance;

            [OriginalName("SC_Table_Fields_List")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScTableFieldsListTable ScTableFieldsList => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScTableFieldsListTable._Instance;

            [OriginalName("SC_Table_List")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScTableListTable ScTableList => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScTableListTable._Instance;

            [OriginalName("SC_TextFileDataSource")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScTextFileDataSourceTable ScTextFileDataSource => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScTextFileDataSourceTable._Instance;

            /// <summary>
            /// "SC_TranslationTable" already ends in Table, so appending the type suffix gives
            /// ScTranslationTableTable.
            /// </summary>
            [OriginalName("SC_TranslationTable")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScTranslationTableTable ScTranslationTable => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScTranslationTableTable._Instance;

            [OriginalName("SC_Trigger")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScTriggerTable ScTrigger => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScTriggerTable._Instance;

            [OriginalName("SC_Trigger_Events")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScTriggerEventsTable ScTriggerEvents => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScTriggerEventsTable._Instance;

            [OriginalName("SC_Trigger_Events_TEMP")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScTriggerEventsTempTable ScTriggerEventsTemp => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScTriggerEventsTempTable._Instance;

            [OriginalName("SC_Trigger_Tasks")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScTriggerTasksTable ScTriggerTasks => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScTriggerTasksTable._Instance;

            [OriginalName("SC_XMLDataSource")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScXmlDataSourceTable ScXmlDataSource => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScXmlDataSourceTable._Instance;

            [OriginalName("SC_EXT_Entity")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScExtEntityTable ScExtEntity => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScExtEntityTable._Instance;

            [OriginalName("SC_EXT_Entity_Linked_Maps")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScExtEntityLinkedMapsTable ScExtEntityLinkedMaps => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScExtEntityLinkedMapsTable._Instance;

            [OriginalName("SC_ExtenderRealTimeDataSourceAssociation")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScExtenderRealTimeDataSourceAssociationTable ScExtenderRealTimeDataSourceAssociation => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScExtenderRealTimeDataSourceAssociationTable._Instance;

            [OriginalName("SC_ExtenderChangeDataSource")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScExtenderChangeDataSourceTable ScExtenderChangeDataSource => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScExtenderChangeDataSourceTable._Instance;

            [OriginalName("SC_ExtenderBulkDataSource")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScExtenderBulkDataSourceTable ScExtenderBulkDataSource => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScExtenderBulkDataSourceTable._Instance;

            [OriginalName("SC_SmartListDataSource")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScSmartListDataSourceTable ScSmartListDataSource => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScSmartListDataSourceTable._Instance;

            /// <summary>
            /// ScRealTimeOld and ScRealTime (below) are separate entries with separate singleton
            /// types. Renaming either one must keep both the OriginalName string and the type
            /// reference in step.
            /// </summary>
            [OriginalName("SC_RealTimeOld")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScRealTimeOldTable ScRealTimeOld => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScRealTimeOldTable._Instance;

            [OriginalName("SC_SmartLists")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScSmartListsTable ScSmartLists => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScSmartListsTable._Instance;

            /// <summary>
            /// The property and type keep the spelling "Smartist" exactly as it appears in the
            /// original name.
            /// </summary>
            [OriginalName("SC_Smartist_Map")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScSmartistMapTable ScSmartistMap => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScSmartistMapTable._Instance;

            [OriginalName("SC_WEB_CRED")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScWebCredTable ScWebCred => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScWebCredTable._Instance;

            [OriginalName("SC_RealTime")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScRealTimeTable ScRealTime => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScRealTimeTable._Instance;

            /// <summary>
            /// The last four entries have no "SC_" prefix but follow the same recasing rule, so
            /// "GL_Account_Index_MSTR" becomes GlAccountIndexMstr.
            /// </summary>
            [OriginalName("GL_Account_Index_MSTR")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.GlAccountIndexMstrTable GlAccountIndexMstr => Microsoft.Dexterity.Applications.SmartConnectDictionary.GlAccountIndexMstrTable._Instance;

            [OriginalName("GL_Account_MSTR")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.GlAccountMstrTable GlAccountMstr => Microsoft.Dexterity.Applications.SmartConnectDictionary.GlAccountMstrTable._Instance;

            [OriginalName("SY_Company_MSTR")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.SyCompanyMstrTable SyCompanyMstr => Microsoft.Dexterity.Applications.SmartConnectDictionary.SyCompanyMstrTable._Instance;

            /// <summary>
            /// Last table accessor. Adding a table means adding a property in the same shape: an
            /// OriginalName with the dictionary name, and a getter returning the matching type's
            /// static _Instance.
            /// </summary>
            [OriginalName("SOP_LINE_HIST")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.SopLineHistTable SopLineHist => Microsoft.Dexterity.Applications.SmartConnectDictionary.SopLineHistTable._Instance;
        }

        /// <summary>
        /// Groups read-only accessors for global fields. Unlike the other holders, each getter
        /// indexes the dictionary's Globals collection by the field's display name on every read,
        /// then casts the result to a typed read-only field.
        /// </summary>
        public class SmartConnectGlobals {

            /// <summary>
            /// Protected internal, like the other holders. The outer static constructor creates the
            /// only instance shown.
            /// </summary>
            protected internal SmartConnectGlobals() {
            }

            /// <summary>
            /// The string key must match the global's name exactly, spaces included, because it is
            /// the only link to the resource. Since the cast is explicit, if the stored object is
            /// not a FieldReadOnly&lt;bool&gt;, the runtime throws InvalidCastException when this
            /// property is read.
            /// </summary>
            public FieldReadOnly<bool> SmartConnectTesting => ((FieldReadOnly<bool>)(root.Dictionary.Globals["SmartConnect Testing"]));

            /// <summary>
            /// Typed as string. A change to the global's type in the dictionary would surface here
            /// as an InvalidCastException on read, not at compile time.
            /// </summary>
            public FieldReadOnly<string> SqlInstance => ((FieldReadOnly<string>)(root.Dictionary.Globals["SQL Instance"]));

            /// <summary>
            /// A bool global looked up by the key "Log Errors". The lookup and the cast run again
            /// on every read, so callers that need the value repeatedly can keep the returned field
            /// object.
            /// </summary>
            public FieldReadOnly<bool> LogErrors => ((FieldReadOnly<bool>)(root.Dictionary.Globals["Log Errors"]));

            /// <summary>
            /// The key "Auto Send Error Email" must match the dictionary entry exactly. The result
            /// is cast to a read-only bool field.
            /// </summary>
            public FieldReadOnly<bool> AutoSendErrorEmail => ((FieldReadOnly<bool>)(root.Dictionary.Globals["Auto Send Error Email"]));

            /// <summary>
            /// This global is cast to a short field. Reading it as any other numeric type would
            /// need a separate cast, and changing the generic argument alone changes which object
            /// type the cast accepts.
            /// </summary>
            public FieldReadOnly<short> ExtenderVersion => ((FieldReadOnly<short>)(root.Dictionary.Globals["Extender Version"]));
        }

        /// <summary>
        /// Groups one accessor per dictionary procedure. Each getter returns the static _Instance
        /// of a per-procedure type, following the same naming rule as the tables, with a Procedure
        /// suffix on the type.
        /// </summary>
        public class SmartConnectProcedures {

            /// <summary>
            /// Protected internal constructor. The outer static constructor creates the single
            /// holder shown.
            /// </summary>
            protected internal SmartConnectProcedures() {
            }

            /// <summary>
            /// Mixed-case parts of the original name are kept, so
            /// "Startup_Register_CommandMenuItems" becomes StartupRegisterCommandMenuItems with
            /// CommandMenuItems unchanged.
            /// </summary>
            [OriginalName("Startup_Register_CommandMenuItems")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.StartupRegisterCommandMenuItemsProcedure StartupRegisterCommandMenuItems => Microsoft.Dexterity.Applications.SmartConnectDictionary.StartupRegisterCommandMenuItemsProcedure._Instance;

            [OriginalName("AutoInstall")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.AutoInstallProcedure AutoInstall => Microsoft.Dexterity.Applications.SmartConnectDictionary.AutoInstallProcedure._Instance;

            [OriginalName("SC_OpenCommandForm")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScOpenCommandFormProcedure ScOpenCommandForm => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScOpenCommandFormProcedure._Instance;

            /// <summary>
            /// "CloseSQLBackground" has no underscores, but its all-caps run is still recased,
            /// giving CloseSqlBackground. The matching open procedure below is handled the same
            /// way.
            /// </summary>
            [OriginalName("CloseSQLBackground")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.CloseSqlBackgroundProcedure CloseSqlBackground => Microsoft.Dexterity.Applications.SmartConnectDictionary.CloseSqlBackgroundProcedure._Instance;

            [OriginalName("Dummy_Script")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.DummyScriptProcedure DummyScript => Microsoft.Dexterity.Applications.SmartConnectDictionary.DummyScriptProcedure._Instance;

            /// <summary>
            /// "E1_SC_BackupTable" becomes E1ScBackupTable, and the type becomes
            /// E1ScBackupTableProcedure by appending Procedure.
            /// </summary>
            [OriginalName("E1_SC_BackupTable")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.E1ScBackupTableProcedure E1ScBackupTable => Microsoft.Dexterity.Applications.SmartConnectDictionary.E1ScBackupTableProcedure._Instance;

            [OriginalName("E1_SC_Drop_Restore_Table")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.E1ScDropRestoreTableProcedure E1ScDropRestoreTable => Microsoft.Dexterity.Applications.SmartConnectDictionary.E1ScDropRestoreTableProcedure._Instance;

            [OriginalName("E1_SC_Restore_Data")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.E1ScRestoreDataProcedure E1ScRestoreData => Microsoft.Dexterity.Applications.SmartConnectDictionary.E1ScRestoreDataProcedure._Instance;

            [OriginalName("SC_CloseCommandForm")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScCloseCommandFormProcedure ScCloseCommandForm => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScCloseCommandFormProcedure._Instance;

            [OriginalName("OpenSQLBackground")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.OpenSqlBackgroundProcedure OpenSqlBackground => Microsoft.Dexterity.Applications.SmartConnectDictionary.OpenSqlBackgroundProcedure._Instance;

            [OriginalName("OpenSmartConnectFromSmartList")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.OpenSmartConnectFromSmartListProcedure OpenSmartConnectFromSmartList => Microsoft.Dexterity.Applications.SmartConnectDictionary.OpenSmartConnectFromSmartListProcedure._Instance;

            /// <summary>
            /// Recasing alone gives "Process_Trigger" the name ProcessTrigger.
            /// Process_ExtenderTrigger, further down, becomes ProcessExtenderTrigger in the same
            /// way, so the two never clash.
            /// </summary>
            [OriginalName("Process_Trigger")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ProcessTriggerProcedure ProcessTrigger => Microsoft.Dexterity.Applications.SmartConnectDictionary.ProcessTriggerProcedure._Instance;

            [OriginalName("RegisterExtenderTriggers")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.RegisterExtenderTriggersProcedure RegisterExtenderTriggers => Microsoft.Dexterity.Applications.SmartConnectDictionary.RegisterExtenderTriggersProcedure._Instance;

            [OriginalName("RegisterRunMapTriggers")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.RegisterRunMapTriggersProcedure RegisterRunMapTriggers => Microsoft.Dexterity.Applications.SmartConnectDictionary.RegisterRunMapTriggersProcedure._Instance;

            [OriginalName("Invoke_Help")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.InvokeHelpProcedure InvokeHelp => Microsoft.Dexterity.Applications.SmartConnectDictionary.InvokeHelpProcedure._Instance;

            [OriginalName("Startup")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.StartupProcedure Startup => Microsoft.Dexterity.Applications.SmartConnectDictionary.StartupProcedure._Instance;

            [OriginalName("RegisterExtenderRunMapTriggers")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.RegisterExtenderRunMapTriggersProcedure RegisterExtenderRunMapTriggers => Microsoft.Dexterity.Applications.SmartConnectDictionary.RegisterExtenderRunMapTriggersProcedure._Instance;

            [OriginalName("Process_ExtenderTrigger")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ProcessExtenderTriggerProcedure ProcessExtenderTrigger => Microsoft.Dexterity.Applications.SmartConnectDictionary.ProcessExtenderTriggerProcedure._Instance;

            [OriginalName("HandleExtenderViewSelect")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.HandleExtenderViewSelectProcedure HandleExtenderViewSelect => Microsoft.Dexterity.Applications.SmartConnectDictionary.HandleExtenderViewSelectProcedure._Instance;

            [OriginalName("HandleExtenderViewFieldSelect")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.HandleExtenderViewFieldSelectProcedure HandleExtenderViewFieldSelect => Microsoft.Dexterity.Applications.SmartConnectDictionary.HandleExtenderViewFieldSelectProcedure._Instance;

            [OriginalName("RegisterNavigationListTriggers")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.RegisterNavigationListTriggersProcedure RegisterNavigationListTriggers => Microsoft.Dexterity.Applications.SmartConnectDictionary.RegisterNavigationListTriggersProcedure._Instance;

            /// <summary>
            /// The "SLB" prefix is recased to Slb, giving SlbGetRunProcedureParameterCount and
            /// SlbGetRunProcedureParameterCountProcedure.
            /// </summary>
            [OriginalName("SLB_GetRunProcedureParameterCount")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.SlbGetRunProcedureParameterCountProcedure SlbGetRunProcedureParameterCount => Microsoft.Dexterity.Applications.SmartConnectDictionary.SlbGetRunProcedureParameterCountProcedure._Instance;

            [OriginalName("SLB_GetRunProcedureParameterName")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.SlbGetRunProcedureParameterNameProcedure SlbGetRunProcedureParameterName => Microsoft.Dexterity.Applications.SmartConnectDictionary.SlbGetRunProcedureParameterNameProcedure._Instance;

            [OriginalName("SetExtenderType")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.SetExtenderTypeProcedure SetExtenderType => Microsoft.Dexterity.Applications.SmartConnectDictionary.SetExtenderTypeProcedure._Instance;

            /// <summary>
            /// The single-letter suffix "_S" is joined onto the previous word, so
            /// "OpenSmartConnectFromSmartList_S" becomes OpenSmartConnectFromSmartListS. The "_R"
            /// variant below becomes OpenSmartConnectFromSmartListR, and both stay distinct from
            /// the unsuffixed procedure.
            /// </summary>
            [OriginalName("OpenSmartConnectFromSmartList_S")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.OpenSmartConnectFromSmartListSProcedure OpenSmartConnectFromSmartListS => Microsoft.Dexterity.Applications.SmartConnectDictionary.OpenSmartConnectFromSmartListSProcedure._Instance;

            [OriginalName("OpenSmartConnectFromSmartList_R")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.OpenSmartConnectFromSmartListRProcedure OpenSmartConnectFromSmartListR => Microsoft.Dexterity.Applications.SmartConnectDictionary.OpenSmartConnectFromSmartListRProcedure._Instance;

            /// <summary>
            /// Last procedure accessor. A new procedure needs the OriginalName string, the
            /// property, and a reference to the matching type's static _Instance.
            /// </summary>
            [OriginalName("SC_CreateMenuItems")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScCreateMenuItemsProcedure ScCreateMenuItems => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScCreateMenuItemsProcedure._Instance;
        }

        /// <summary>
        /// Groups one accessor per dictionary function. Each getter returns the static _Instance of
        /// a per-function type named with a Function suffix. Where two original names would
        /// collapse to the same C# name, a trailing underscore tells them apart.
        /// </summary>
        public class SmartConnectFunctions {

            /// <summary>
            /// Protected internal constructor. The holder keeps no state, so creating one has no
            /// side effects.
            /// </summary>
            protected internal SmartConnectFunctions() {
            }

            /// <summary>
            /// The property keeps the original spelling "ConverToGpOperation", and "Gp" already
            /// appears in mixed case.
            /// </summary>
            [OriginalName("ConverToGpOperation")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ConverToGpOperationFunction ConverToGpOperation => Microsoft.Dexterity.Applications.SmartConnectDictionary.ConverToGpOperationFunction._Instance;

            [OriginalName("GetDatatype")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.GetDatatypeFunction GetDatatype => Microsoft.Dexterity.Applications.SmartConnectDictionary.GetDatatypeFunction._Instance;

            [OriginalName("GetDateFromString")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.GetDateFromStringFunction GetDateFromString => Microsoft.Dexterity.Applications.SmartConnectDictionary.GetDateFromStringFunction._Instance;

            [OriginalName("GetDictMessage")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.GetDictMessageFunction GetDictMessage => Microsoft.Dexterity.Applications.SmartConnectDictionary.GetDictMessageFunction._Instance;

            [OriginalName("GetExtenderView")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.GetExtenderViewFunction GetExtenderView => Microsoft.Dexterity.Applications.SmartConnectDictionary.GetExtenderViewFunction._Instance;

            [OriginalName("GetInstanceName")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.GetInstanceNameFunction GetInstanceName => Microsoft.Dexterity.Applications.SmartConnectDictionary.GetInstanceNameFunction._Instance;

            [OriginalName("GetTimeFromString")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.GetTimeFromStringFunction GetTimeFromString => Microsoft.Dexterity.Applications.SmartConnectDictionary.GetTimeFromStringFunction._Instance;

            /// <summary>
            /// "Get_Constant_Value" gives GetConstantValue, and the type becomes
            /// GetConstantValueFunction.
            /// </summary>
            [OriginalName("Get_Constant_Value")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.GetConstantValueFunction GetConstantValue => Microsoft.Dexterity.Applications.SmartConnectDictionary.GetConstantValueFunction._Instance;

            [OriginalName("Get_Global_Value")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.GetGlobalValueFunction GetGlobalValue => Microsoft.Dexterity.Applications.SmartConnectDictionary.GetGlobalValueFunction._Instance;

            [OriginalName("Get_Message")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.GetMessageFunction GetMessage => Microsoft.Dexterity.Applications.SmartConnectDictionary.GetMessageFunction._Instance;

            [OriginalName("Get_Physical_Name")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.GetPhysicalNameFunction GetPhysicalName => Microsoft.Dexterity.Applications.SmartConnectDictionary.GetPhysicalNameFunction._Instance;

            /// <summary>
            /// "Get_TableOSName" has "OS" recased to Os inside the word, giving GetTableOsName.
            /// </summary>
            [OriginalName("Get_TableOSName")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.GetTableOsNameFunction GetTableOsName => Microsoft.Dexterity.Applications.SmartConnectDictionary.GetTableOsNameFunction._Instance;

            [OriginalName("Get_Technical_Name")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.GetTechnicalNameFunction GetTechnicalName => Microsoft.Dexterity.Applications.SmartConnectDictionary.GetTechnicalNameFunction._Instance;

            /// <summary>
            /// "IsArray" maps directly to IsArray. Its near-twin "Is_Array" below would produce the
            /// same name once the underscore is removed, so that entry carries a trailing
            /// underscore.
            /// </summary>
            [OriginalName("IsArray")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.IsArrayFunction IsArray => Microsoft.Dexterity.Applications.SmartConnectDictionary.IsArrayFunction._Instance;

            [OriginalName("IsExtenderLoaded")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.IsExtenderLoadedFunction IsExtenderLoaded => Microsoft.Dexterity.Applications.SmartConnectDictionary.IsExtenderLoadedFunction._Instance;

            [OriginalName("IsResourceOpen")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.IsResourceOpenFunction IsResourceOpen => Microsoft.Dexterity.Applications.SmartConnectDictionary.IsResourceOpenFunction._Instance;

            /// <summary>
            /// "IsTableInCompanyDB" becomes IsTableInCompanyDb, lowering the final all-caps run.
            /// </summary>
            [OriginalName("IsTableInCompanyDB")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.IsTableInCompanyDbFunction IsTableInCompanyDb => Microsoft.Dexterity.Applications.SmartConnectDictionary.IsTableInCompanyDbFunction._Instance;

            /// <summary>
            /// Dropping the underscore from "Is_Array" gives IsArray, which the entry above already
            /// uses, so both the property and its type end in an underscore (IsArray_ and
            /// IsArrayFunction_) to stay distinct. Removing that suffix would cause a duplicate
            /// member name and a compile error.
            /// </summary>
            [OriginalName("Is_Array")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.IsArrayFunction_ IsArray_ => Microsoft.Dexterity.Applications.SmartConnectDictionary.IsArrayFunction_._Instance;

            [OriginalName("ListViewContainsRecords")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ListViewContainsRecordsFunction ListViewContainsRecords => Microsoft.Dexterity.Applications.SmartConnectDictionary.ListViewContainsRecordsFunction._Instance;

            [OriginalName("Product_In_SET_File")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ProductInSetFileFunction ProductInSetFile => Microsoft.Dexterity.Applications.SmartConnectDictionary.ProductInSetFileFunction._Instance;

            /// <summary>
            /// "ReplaceString" takes the plain name. "Replace_String" below collapses to the same
            /// text and is therefore suffixed with an underscore.
            /// </summary>
            [OriginalName("ReplaceString")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ReplaceStringFunction ReplaceString => Microsoft.Dexterity.Applications.SmartConnectDictionary.ReplaceStringFunction._Instance;

            [OriginalName("IsSmartListBuilderLoaded")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.IsSmartListBuilderLoadedFunction IsSmartListBuilderLoaded => Microsoft.Dexterity.Applications.SmartConnectDictionary.IsSmartListBuilderLoadedFunction._Instance;

            /// <summary>
            /// This is the second resource whose name reduces to ReplaceString. The trailing
            /// underscore on both the property and the type keeps it apart from the accessor for
            /// "ReplaceString" above.
            /// </summary>
            [OriginalName("Replace_String")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ReplaceStringFunction_ ReplaceString_ => Microsoft.Dexterity.Applications.SmartConnectDictionary.ReplaceStringFunction_._Instance;

            /// <summary>
            /// "Replace_TextSC" becomes ReplaceTextSc. It does not clash with the two ReplaceString
            /// accessors because its words differ.
            /// </summary>
            [OriginalName("Replace_TextSC")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ReplaceTextScFunction ReplaceTextSc => Microsoft.Dexterity.Applications.SmartConnectDictionary.ReplaceTextScFunction._Instance;

            [OriginalName("TableExists")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.TableExistsFunction TableExists => Microsoft.Dexterity.Applications.SmartConnectDictionary.TableExistsFunction._Instance;

            [OriginalName("IsExtenderSmartConnectView")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.IsExtenderSmartConnectViewFunction IsExtenderSmartConnectView => Microsoft.Dexterity.Applications.SmartConnectDictionary.IsExtenderSmartConnectViewFunction._Instance;

            /// <summary>
            /// Last function accessor. A new function whose recased name matches an existing one
            /// needs a distinguishing suffix, as the underscore entries above show.
            /// </summary>
            [OriginalName("GetExtenderViewName")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.GetExtenderViewNameFunction GetExtenderViewName => Microsoft.Dexterity.Applications.SmartConnectDictionary.GetExtenderViewNameFunction._Instance;
        }

        /// <summary>
        /// Groups one accessor per dictionary form. These getters read a static member named
        /// Instance, not the _Instance used by the table, procedure and function types, so a new
        /// form accessor must use Instance.
        /// </summary>
        public class SmartConnectForms {

            /// <summary>
            /// Protected internal constructor. The outer static constructor creates the only holder
            /// shown.
            /// </summary>
            protected internal SmartConnectForms() {
            }

            /// <summary>
            /// Forms follow the same naming rule with a Form suffix on the type, so
            /// "DuplicateRecordsObject" becomes DuplicateRecordsObjectForm.
            /// </summary>
            [OriginalName("DuplicateRecordsObject")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.DuplicateRecordsObjectForm DuplicateRecordsObject => Microsoft.Dexterity.Applications.SmartConnectDictionary.DuplicateRecordsObjectForm.Instance;

            [OriginalName("E1_Errors")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.E1ErrorsForm E1Errors => Microsoft.Dexterity.Applications.SmartConnectDictionary.E1ErrorsForm.Instance;

            [OriginalName("ExtenderDataObject")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ExtenderDataObjectForm ExtenderDataObject => Microsoft.Dexterity.Applications.SmartConnectDictionary.ExtenderDataObjectForm.Instance;

            /// <summary>
            /// "SC_Command" gives ScCommand and the type ScCommandForm, read through that type's
            /// Instance member.
            /// </summary>
            [OriginalName("SC_Command")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScCommandForm ScCommand => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScCommandForm.Instance;

            [OriginalName("SC_Main")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScMainForm ScMain => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScMainForm.Instance;

            [OriginalName("SC_CreateCache")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScCreateCacheForm ScCreateCache => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScCreateCacheForm.Instance;

            [OriginalName("SC_Background")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScBackgroundForm ScBackground => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScBackgroundForm.Instance;

            [OriginalName("SC_Install")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScInstallForm ScInstall => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScInstallForm.Instance;

            [OriginalName("SC_Logic_Object")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScLogicObjectForm ScLogicObject => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScLogicObjectForm.Instance;

            [OriginalName("SC_Maintenance")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScMaintenanceForm ScMaintenance => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScMaintenanceForm.Instance;

            [OriginalName("SC_Trigger_Lookup")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScTriggerLookupForm ScTriggerLookup => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScTriggerLookupForm.Instance;

            [OriginalName("SC_Open")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScOpenForm ScOpen => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScOpenForm.Instance;

            /// <summary>
            /// This accessor and the one for "SC_Setup" return types from a different dictionary
            /// namespace than the rest of the forms. Changing them means editing types in that
            /// namespace, not the SmartConnect dictionary types.
            /// </summary>
            [OriginalName("SC_Open_Dummy")]
            public Microsoft.Dexterity.Applications.PelroTecDictionary.ScOpenDummyForm ScOpenDummy => Microsoft.Dexterity.Applications.PelroTecDictionary.ScOpenDummyForm.Instance;

            /// <summary>
            /// Shares the dictionary name "SC_AD_Links" with a table accessor. The return type
            /// ScAdLinksForm keeps the two apart.
            /// </summary>
            [OriginalName("SC_AD_Links")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScAdLinksForm ScAdLinks => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScAdLinksForm.Instance;

            [OriginalName("SC_RunMap")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScRunMapForm ScRunMap => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScRunMapForm.Instance;

            /// <summary>
            /// Shares the name "SC_Setup" with the ScSetup table accessor. Each lives on its own
            /// holder, so both properties can be named ScSetup without conflict.
            /// </summary>
            [OriginalName("SC_Setup")]
            public Microsoft.Dexterity.Applications.PelroTecDictionary.ScSetupForm ScSetup => Microsoft.Dexterity.Applications.PelroTecDictionary.ScSetupForm.Instance;

            [OriginalName("SC_RealTime_Object")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScRealTimeObjectForm ScRealTimeObject => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScRealTimeObjectForm.Instance;

            [OriginalName("SC_Resources_Background")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScResourcesBackgroundForm ScResourcesBackground => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScResourcesBackgroundForm.Instance;

            /// <summary>
            /// "SC_SQL_Background" becomes ScSqlBackground, recasing SQL in the same way as the
            /// OpenSQLBackground and CloseSQLBackground procedures.
            /// </summary>
            [OriginalName("SC_SQL_Background")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScSqlBackgroundForm ScSqlBackground => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScSqlBackgroundForm.Instance;

            [OriginalName("SC_Trigger_Object")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScTriggerObjectForm ScTriggerObject => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScTriggerObjectForm.Instance;

            [OriginalName("SC_Trigger_Setup")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScTriggerSetupForm ScTriggerSetup => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScTriggerSetupForm.Instance;

            /// <summary>
            /// Last form accessor. Like every form getter here, it reads the type's static Instance
            /// member.
            /// </summary>
            [OriginalName("SC_RealTime_Register_Object")]
            public Microsoft.Dexterity.Applications.SmartConnectDictionary.ScRealTimeRegisterObjectForm ScRealTimeRegisterObject => Microsoft.Dexterity.Applications.SmartConnectDictionary.ScRealTimeRegisterObjectForm.Instance;
        }
    }
}
