/*
 * Gives every screen a numeric help topic id, one member per screen. Each member has an explicit
 * number, so its place in the list never changes its value. The leading digit groups ids by area:
 * 1 for the main UI, 2 for web service, 3 for external and engine screens, 5 for GP, 6 for CRM, 7
 * for Crm2011, 8 for generic and 9 for SalesForce screens. Most numbers match a member of
 * HelpTopicIds, so casting a member there by value yields its page name. Many members share a
 * number, which makes them aliases of one value rather than separate ids.
 */
namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// Contains help topic ids
    /// </summary>
    public enum HelpContentIndex
    {
        /// <summary>
        /// Casting this member to HelpTopicIds gives About_PelroTec, since both hold 100000;
        /// the same explicit cast between the two enums turns any screen id here into a page name.
        /// </summary>
        lanleRa_PelroTec_UI_FormAbout = 100000,
        lanleRa_PelroTec_UI_FormCalculationColumn = 100001,
        lanleRa_PelroTec_UI_FormChangeDataSourceMaintenance = 100007,
        lanleRa_PelroTec_UI_FormDataSource = 100008,
        lanleRa_PelroTec_UI_FormExport = 100010,
        lanleRa_PelroTec_UI_FormImportWizard = 100011,
        lanleRa_PelroTec_UI_FormImportTenantSelect = 100012,
        lanleRa_PelroTec_UI_FormMssqlCommandTemplate = 100041,
        lanleRa_PelroTec_UI_FormMssqlCommandTemplateList = 100042,
        /// <summary>
        /// FormMssqlCommandTemplateSelect, FormScriptTemplateSelect and FormSendMailTemplateSelect
        /// all hold 100043, so they compare equal. ToString on that value returns one of the three
        /// names, with no guarantee which. A switch cannot list two of them as separate case
        /// labels, because C# rejects duplicate case values.
        /// </summary>
        lanleRa_PelroTec_UI_FormMssqlCommandTemplateSelect = 100043,
        lanleRa_PelroTec_UI_FormScriptTemplateSelect = 100043,
        lanleRa_PelroTec_UI_FormSendMailTemplateSelect = 100043,
        /// <summary>
        /// Values here do not follow line order: after 100043 come 100046 to 100050, then the list
        /// drops back to 100032, so the next free id cannot be read off the line above.
        /// </summary>
        lanleRa_PelroTec_UI_FormTaskMailTemplate = 100046,
        lanleRa_PelroTec_UI_FormTaskMailTemplateList = 100047,
        lanleRa_PelroTec_UI_FormTaskScriptTemplate = 100048,
        lanleRa_PelroTec_UI_FormTaskScriptTemplateList = 100049,
        lanleRa_PelroTec_UI_FormTemplateVariable = 100050,
        lanleRa_PelroTec_UI_FormMapTasksEmail = 100032,
        lanleRa_PelroTec_UI_FormMapTasksGlobalVariables = 100033,
        lanleRa_PelroTec_UI_FormMapTasksGrid = 100034,
        lanleRa_PelroTec_UI_FormMapTasksIO = 100035,
        lanleRa_PelroTec_UI_FormMapTasksRunFile = 100036,
        lanleRa_PelroTec_UI_FormMapTasksRunMap = 100037,
        lanleRa_PelroTec_UI_FormMapTasksSqlCommand = 100038,
        lanleRa_PelroTec_UI_FormMapTasksSqlValidation = 100039,
        lanleRa_PelroTec_UI_FormValidationErrors = 100045,
        /// <summary>
        /// The list jumps back again, to 100013. Before choosing a number for a new screen, search
        /// the whole enum, because reusing a number compiles without warning and turns the new
        /// member into an alias.
        /// </summary>
        lanleRa_PelroTec_UI_FormCustomRollingColumn = 100013,
        lanleRa_PelroTec_UI_FormDateColumn = 100014,
        /// <summary>
        /// 100015 is also the value of lanleRa_PelroTec_Connectors_Generic_FormGlobalConstants
        /// in the generic block, so both screens resolve to the same topic.
        /// </summary>
        lanleRa_PelroTec_UI_FormGlobalConstantColumn = 100015,
        lanleRa_PelroTec_UI_FormLineColumns = 100080,
        lanleRa_PelroTec_UI_FormNodeMapping = 100017,
        lanleRa_PelroTec_UI_FormMapLink = 100018,
        lanleRa_PelroTec_UI_FormMapNotes = 100081,
        lanleRa_PelroTec_UI_FormMapSetup = 100019,
        lanleRa_PelroTec_UI_FormMapSetupOptions = 100044,
        lanleRa_PelroTec_UI_FormMapTasks = 100020,
        lanleRa_PelroTec_UI_FormMssqlLookupColumn = 100021,
        lanleRa_PelroTec_UI_FormPreview = 100023,
        /// <summary>
        /// FormProgress and FormProgressMulti share 100024; cast to HelpTopicIds, that value
        /// becomes PelroTec_Map_Run_Process for both.
        /// </summary>
        lanleRa_PelroTec_UI_FormProgress = 100024,
        lanleRa_PelroTec_UI_FormProgressMulti = 100024,
        lanleRa_PelroTec_UI_FormRealTimeDataSourceList = 100025,
        lanleRa_PelroTec_UI_FormRealTimeMapList = 100026,
        /// <summary>
        /// A member added with no initializer takes the previous value plus one. Placed right after
        /// this line, it would get 100010 and silently alias FormExport, so every new member needs
        /// an explicit number.
        /// </summary>
        lanleRa_PelroTec_UI_FormRunMap = 100009,
        lanleRa_PelroTec_UI_FormScheduler = 100028,
        lanleRa_PelroTec_UI_FormTenants = 100029,
        /// <summary>
        /// Unlike its neighbours, this name has no UI segment, and a lookup by name through
        /// Enum.Parse must use it exactly as written. Its value, 100030, casts to
        /// PelroTec_Debug_View.
        /// </summary>
        lanleRa_PelroTec_FormViewLog = 100030,
        lanleRa_PelroTec_UI_FormViewTrace = 100082,
        lanleRa_PelroTec_UI_FormWorkflowProcessItemTask = 100083,
        lanleRa_PelroTec_UI_FormQueryBuilder = 100051,
        lanleRa_PelroTec_UI_FormLicenseAgreement = 100052,
        lanleRa_PelroTec_UI_FormRegistration = 100053,
        lanleRa_PelroTec_UI_FormScheduleMasterMaintenance = 100054,
        lanleRa_PelroTec_UI_FormScheduleServer = 100055,
        lanleRa_PelroTec_UI_FormPassword = 100056,
        lanleRa_PelroTec_UI_FormSecurity = 100057,
        lanleRa_PelroTec_UI_FormWebLogging = 100077,
        lanleRa_PelroTec_UI_FormWebRequestSecurity = 100078,
        lanleRa_PelroTec_UI_FormWebSecurity = 100079,
        lanleRa_PelroTec_UI_FormActivity = 100058,
        lanleRa_PelroTec_UI_FormCustomMssqlDefault = 100059,
        lanleRa_PelroTec_UI_FormDateFormat = 100060,
        lanleRa_PelroTec_UI_FormDuplicateMap = 100061,
        lanleRa_PelroTec_UI_FormEventLogs = 100075,
        lanleRa_PelroTec_UI_FormExcelTemplateWizard = 100076,
        lanleRa_PelroTec_UI_FormGlobalVariables = 100062,
        lanleRa_PelroTec_UI_FormIntegrationGroups = 100074,
        lanleRa_PelroTec_UI_FormMssqlDefaults = 100063,
        lanleRa_PelroTec_UI_FormProcessErrors = 100064,
        lanleRa_PelroTec_UI_FormSetup = 100065,
        lanleRa_PelroTec_UI_FormSetupProgress = 100066,
        lanleRa_PelroTec_UI_FormTestEmail = 100067,
        lanleRa_PelroTec_UI_FormTranslationColumn = 100068,
        lanleRa_PelroTec_UI_FormTranslationTable = 100069,
        lanleRa_PelroTec_UI_FormUpdateConnectors = 100070,
        lanleRa_PelroTec_UI_FormActivityLog = 100071,
        lanleRa_PelroTec_UI_FormRequestLog = 100072,
        lanleRa_PelroTec_UI_FormSecurityLog = 100073,
        /// <summary>
        /// 100100 to 100102 continue past the 1000xx range and match PelroTec_Update_Tenants,
        /// PelroTec_Running_Servers and SmkartConnect_Global_Rolling_Column in HelpTopicIds.
        /// </summary>
        lanleRa_PelroTec_UI_FormTenantMaintenance = 100100,
        lanleRa_PelroTec_UI_FormRunningServers = 100101,
        lanleRa_PelroTec_UI_FormGlobalRollingColumns = 100102,
        /// <summary>
        /// The 300000s start here. 300004 (FormMaps) and 300005 (FormProcessErrors) have no
        /// HelpTopicIds member, so casting them gives unnamed values whose ToString is the bare
        /// number, for example "300004".
        /// </summary>
        lanleRa_PelroTec_UI_External_FormChangeUser = 300001,
        lanleRa_PelroTec_UI_External_FormLogin = 300002,
        lanleRa_PelroTec_UI_External_Maintenance_FormMaintenance1 = 300003,
        lanleRa_PelroTec_UI_External_FormMaps = 300004,
        lanleRa_PelroTec_UI_External_FormProcessErrors = 300005,
        lanleRa_PelroTec_UI_External_Maintenance_FormDecryptXml = 300006,
        /// <summary>
        /// All three Engine screens take 300007, the number of PelroTec_Multi_Data_Source, so
        /// FormPreview compares equal to both FormMultiDataSource and FormMultiDataSourceItem.
        /// </summary>
        lanleRa_PelroTec_Engine_FormMultiDataSource = 300007,
        lanleRa_PelroTec_Engine_FormMultiDataSourceItem = 300007,
        lanleRa_PelroTec_Engine_FormPreview = 300007,
        /// <summary>
        /// Web service ids start at 200000, which FormDataSourceSecurity shares with
        /// FormWebServiceQueryDataSource two members below; no screen uses 200002.
        /// </summary>
        lanleRa_PelroTec_Connectors_WebService_FormDataSourceSecurity = 200000,
        lanleRa_PelroTec_Connectors_WebService_FormParameterClass = 200001,
        lanleRa_PelroTec_Connectors_WebService_FormWebServiceQueryDataSource = 200000,
        lanleRa_PelroTec_Connectors_WebService_FormWsDestinationBase = 200003,
        lanleRa_PelroTec_Connectors_WebService_FormWebServiceDataSourceSetup = 200004,
        lanleRa_PelroTec_Connectors_WebService_FormProgress = 200005,
        lanleRa_PelroTec_Connectors_WebService_FormWebServiceMaint = 200006,
        lanleRa_PelroTec_Connectors_WebService_FormWebServiceProperty = 200007,
        lanleRa_PelroTec_Connectors_WebService_FormWebServiceConnector = 200008,
        /// <summary>
        /// GP ids run from 500000 to 500029. The numbers shared by groups of screens are 500004,
        /// 500009, 500010, 500020, 500021, 500024 and 500028, so each such group maps to a single
        /// topic.
        /// </summary>
        lanleRa_PelroTec_Connectors_Microsoft_Dynamics_Gp_FormMsGpRollingColumn = 500000,
        lanleRa_PelroTec_Connectors_Microsoft_Dynamics_Gp_FormExtenderBulkDataSource = 500001,
        lanleRa_PelroTec_Connectors_Microsoft_Dynamics_Gp_FormExtenderChangeDataSource = 500002,
        lanleRa_PelroTec_Connectors_Microsoft_Dynamics_Gp_FormExtenderRealTimeDataSource = 500004,
        lanleRa_PelroTec_Connectors_Microsoft_Dynamics_Gp_FormExtenderRealTimeDataSourceAssociation = 500004,
        lanleRa_PelroTec_Connectors_Microsoft_Dynamics_Gp_FormMsGPChangeDataSource = 500006,
        lanleRa_PelroTec_Connectors_Microsoft_Dynamics_Gp_FormMsGPQueryDataSource = 500008,
        /// <summary>
        /// Four real-time screens share 500009: the data source, its association, the company
        /// registration screen and the company run screen.
        /// </summary>
        lanleRa_PelroTec_Connectors_Microsoft_Dynamics_Gp_FormMsGPRealTimeDataSource = 500009,
        lanleRa_PelroTec_Connectors_Microsoft_Dynamics_Gp_FormMsGpRealTimeDataSourceAssociation = 500009,
        lanleRa_PelroTec_Connectors_Microsoft_Dynamics_Gp_FormMsGpRealTimeRegisterCompany = 500009,
        lanleRa_PelroTec_Connectors_Microsoft_Dynamics_Gp_FormMsGpRealTimeRunCompany = 500009,
        lanleRa_PelroTec_Connectors_Microsoft_Dynamics_Gp_FormSmartListDataSource = 500013,
        lanleRa_PelroTec_Connectors_Microsoft_Dynamics_Gp_FormExtenderObjectAdd = 500010,
        lanleRa_PelroTec_Connectors_Microsoft_Dynamics_Gp_FormExtenderObjects = 500010,
        lanleRa_PelroTec_Connectors_Microsoft_Dynamics_Gp_FormMsGpDestination = 500014,
        lanleRa_PelroTec_Connectors_Microsoft_Dynamics_Gp_FormMsGpFileDestination = 500015,
        lanleRa_PelroTec_Connectors_Microsoft_Dynamics_Gp_FormMsGpMessageQueueDestination = 500016,
        lanleRa_PelroTec_Connectors_Microsoft_Dynamics_Gp_FormMsGpTenant = 500017,
        lanleRa_PelroTec_Connectors_Microsoft_Dynamics_Gp_FormAddGroup = 500020,
        lanleRa_PelroTec_Connectors_Microsoft_Dynamics_Gp_FormAddNodeType = 500021,
        lanleRa_PelroTec_Connectors_Microsoft_Dynamics_Gp_FormCopyNode = 500025,
        lanleRa_PelroTec_Connectors_Microsoft_Dynamics_Gp_FormCreateUpdateGroup = 500020,
        lanleRa_PelroTec_Connectors_Microsoft_Dynamics_Gp_FormCreateUpdateNode = 500023,
        /// <summary>
        /// 500028 is shared with FormSelectCompany much further down. Aliases are not always
        /// adjacent, so search by number rather than scanning neighbouring lines.
        /// </summary>
        lanleRa_PelroTec_Connectors_Microsoft_Dynamics_Gp_FormExtenderMaintenance = 500028,
        lanleRa_PelroTec_Connectors_Microsoft_Dynamics_Gp_FormFieldListMaintenance = 500022,
        lanleRa_PelroTec_Connectors_Microsoft_Dynamics_Gp_FormNodeMaintenance = 500021,
        lanleRa_PelroTec_Connectors_Microsoft_Dynamics_Gp_FormGPConnectorPermission = 500024,
        lanleRa_PelroTec_Connectors_Microsoft_Dynamics_Gp_FormGPConnectorPermission2 = 500024,
        lanleRa_PelroTec_Connectors_Microsoft_Dynamics_Gp_FormMsGpConnector = 500026,
        lanleRa_PelroTec_Connectors_Microsoft_Dynamics_Gp_FormMsGpQueryDefaults = 500027,
        lanleRa_PelroTec_Connectors_Microsoft_Dynamics_Gp_FormSelectCompany = 500028,
        lanleRa_PelroTec_Connectors_Microsoft_Dynamics_Gp_FormTemplateWizard = 500029,
        /// <summary>
        /// CRM ids use the 600000s. 600001, 600004 and 600009 are unused, and 600003 is shared by
        /// the real-time data source and its association screen.
        /// </summary>
        lanleRa_PelroTec_Connectors_Microsoft_Dynamics_Crm_FormMsCrmChangeDataSource = 600000,
        lanleRa_PelroTec_Connectors_Microsoft_Dynamics_Crm_FormMsCrmQueryDataSource = 600002,
        lanleRa_PelroTec_Connectors_Microsoft_Dynamics_Crm_FormMsCrmRealTimeDataSource = 600003,
        lanleRa_PelroTec_Connectors_Microsoft_Dynamics_Crm_FormMsCrmRealTimeDataSourceAssociation = 600003,
        lanleRa_PelroTec_Connectors_Microsoft_Dynamics_Crm_FormCrmDefaultChange = 600005,
        lanleRa_PelroTec_Connectors_Microsoft_Dynamics_Crm_FormMsCrmDestination = 600006,
        lanleRa_PelroTec_Connectors_Microsoft_Dynamics_Crm_FormMsCrmEntityLookupColumn = 600007,
        lanleRa_PelroTec_Connectors_Microsoft_Dynamics_Crm_FormMsCrmFileDestination = 600008,
        lanleRa_PelroTec_Connectors_Microsoft_Dynamics_Crm_FormMsCrmConnector = 600010,
        /// <summary>
        /// Crm2011 ids use the 700000s. The shared numbers are 700000 for the change data source
        /// and its fields, 700003 for the three real-time screens, 700005 for the two
        /// default-change screens and 700012 for the tenant-upgrade and FormUpgradeCrm4 screens.
        /// </summary>
        lanleRa_PelroTec_Connectors_Crm2011_FormMsCrm2011ChangeDataSource = 700000,
        lanleRa_PelroTec_Connectors_Crm2011_FormMsCrm2011ChangeDataSourceFields = 700000,
        lanleRa_PelroTec_Connectors_Crm2011_FormMsCrm2011QueryDataSource = 700002,
        lanleRa_PelroTec_Connectors_Crm2011_FormMsCrm2011RealTimeDataSource = 700003,
        lanleRa_PelroTec_Connectors_Crm2011_FormMsCrm2011RealTimeDataSourceAssociation = 700003,
        lanleRa_PelroTec_Connectors_Crm2011_FormMsCrm2011RealTimeDataSourceFields = 700003,
        lanleRa_PelroTec_Connectors_Crm2011_FormMsCrm2011ChangeDefault = 700005,
        lanleRa_PelroTec_Connectors_Crm2011_FormMsCrm2011DefaultChange = 700005,
        lanleRa_PelroTec_Connectors_Crm2011_FormMsCrm2011Destination = 700006,
        lanleRa_PelroTec_Connectors_Crm2011_FormMsCrm2011EntityLookupColumn = 700007,
        lanleRa_PelroTec_Connectors_Crm2011_FormMsCrm2011EntityReferenceColumn = 700013,
        lanleRa_PelroTec_Connectors_Crm2011_FormMsCrm2011FileDestination = 700008,
        lanleRa_PelroTec_Connectors_Crm2011_FormMsCrm2011LabelColumn = 700014,
        lanleRa_PelroTec_Connectors_Crm2011_FormMsCrm2011LookupColumn = 700015,
        lanleRa_PelroTec_Connectors_Crm2011_FormMsCrm2011RelationshipColumn = 700016,
        lanleRa_PelroTec_Connectors_Crm2011_FormMsCrm2011ConnectorPermission = 700018,
        lanleRa_PelroTec_Connectors_Crm2011_FormMsCrm2011TenantUpgrade = 700012,
        /// <summary>
        /// 700011 is listed after 700012. Every Crm2011 id in this block has a HelpTopicIds member
        /// with the same number.
        /// </summary>
        lanleRa_PelroTec_Connectors_Crm2011_FormMsCrm2011Connector = 700011,
        lanleRa_PelroTec_Connectors_Crm2011_FormTemplateWizard = 700017,
        lanleRa_PelroTec_Connectors_Crm2011_FormUpgradeCrm4 = 700012,
        lanleRa_PelroTec_Connectors_Crm2011_FormMsCrm2011BulkDestination = 700019,
        lanleRa_PelroTec_Connectors_Crm2011_FormMsCrm2011MappedColumnSetColumn = 700020,
        lanleRa_PelroTec_Connectors_Crm2011_FormMsCrm2011ColumnSetColumn = 700021,
        /// <summary>
        /// Generic ids use the 800000s but are not in line order; for example, FormFolderDataSource
        /// is 800022 and sits between 800004 and 800005. Take the current maximum, 800029, as the
        /// reference when picking a new id.
        /// </summary>
        lanleRa_PelroTec_Connectors_Generic_FormSchemaIni = 800000,
        lanleRa_PelroTec_Connectors_Generic_FormExcel2003DataSource = 800001,
        lanleRa_PelroTec_Connectors_Generic_FormExcel2007DataSource = 800002,
        lanleRa_PelroTec_Connectors_Generic_FormExcel2010DataSource = 800003,
        lanleRa_PelroTec_Connectors_Generic_FormExcel2013DataSource = 800004,
        lanleRa_PelroTec_Connectors_Generic_FormFolderDataSource = 800022,
        lanleRa_PelroTec_Connectors_Generic_FormInfoPathDataSource = 800005,
        lanleRa_PelroTec_Connectors_Generic_FormMssqlChangeDataSource = 800006,
        lanleRa_PelroTec_Connectors_Generic_FormMssqlDefaults = 800008,
        /// <summary>
        /// The three MSSQL real-time screens share 800023, which casts to
        /// PelroTec_Data_Source_MSSQL_RealTime.
        /// </summary>
        lanleRa_PelroTec_Connectors_Generic_FormMssqlRealTimeDataSource = 800023,
        lanleRa_PelroTec_Connectors_Generic_FormMssqlRealTimeDataSourceAssociation = 800023,
        lanleRa_PelroTec_Connectors_Generic_FormMssqlRealTimeDataSourceFields = 800023,
        lanleRa_PelroTec_Connectors_Generic_FormOdbcDataSource = 800009,
        lanleRa_PelroTec_Connectors_Generic_FormOleDbDataSource = 800010,
        lanleRa_PelroTec_Connectors_Generic_FormTextFileDataSource = 800011,
        lanleRa_PelroTec_Connectors_Generic_FormXmlDataSource = 800012,
        lanleRa_PelroTec_Connectors_Generic_FormXmlQueryDataSource = 800013,
        lanleRa_PelroTec_Connectors_Generic_FormGenericFileDestination = 800014,
        lanleRa_PelroTec_Connectors_Generic_FormMssqlStoredProcDestination = 800015,
        lanleRa_PelroTec_Connectors_Generic_FormMssqlTableDestination = 800016,
        lanleRa_PelroTec_Connectors_Generic_FormMssqlTableTenant = 800029,
        lanleRa_PelroTec_Connectors_Generic_FormXmlFileDestination = 800017,
        lanleRa_PelroTec_Connectors_Generic_FormXmlFileDestinationFormat = 800018,
        /// <summary>
        /// From here, 800024, 800019, 800026, 800027 and 800028 have no HelpTopicIds member, so a
        /// cast leaves them unnamed. 800020 and 800021 do have members.
        /// </summary>
        lanleRa_PelroTec_Connectors_Generic_FormGenericConnector = 800024,
        /// <summary>
        /// This generic screen takes 100015 from the main UI range rather than an 800000s id, which
        /// makes it an alias of FormGlobalConstantColumn.
        /// </summary>
        lanleRa_PelroTec_Connectors_Generic_FormGlobalConstants = 100015,
        lanleRa_PelroTec_Connectors_Generic_FormGlobalVariables = 800019,
        lanleRa_PelroTec_Connectors_Generic_FormOdbcDefaults = 800020,
        lanleRa_PelroTec_Connectors_Generic_FormOdbcDefaultsList = 800026,
        lanleRa_PelroTec_Connectors_Generic_FormOledbDefaults = 800021,
        lanleRa_PelroTec_Connectors_Generic_FormOledbDefaultsList = 800027,
        lanleRa_PelroTec_Connectors_Generic_FormScriptNamespace = 800028,
        /// <summary>
        /// SalesForce ids use the 900000s. 900002, 900006 and 900007 are unused, and the real-time
        /// data source and its association share 900005.
        /// </summary>
        lanleRa_PelroTec_Connectors_SalesForce_FormCheckSoql = 900000,
        lanleRa_PelroTec_Connectors_SalesForce_FormSalesForceChangeDataSource = 900001,
        lanleRa_PelroTec_Connectors_SalesForce_FormSalesForceLinks = 900003,
        lanleRa_PelroTec_Connectors_SalesForce_FormSalesForceQueryDataSource = 900004,
        lanleRa_PelroTec_Connectors_SalesForce_FormSalesForceRealTimeDataSource = 900005,
        lanleRa_PelroTec_Connectors_SalesForce_FormSalesForceRealTimeDataSourceAssociation = 900005,
        lanleRa_PelroTec_Connectors_SalesForce_FormSalesForceDestination = 900008,
        lanleRa_PelroTec_Connectors_SalesForce_FormSalesForceLookupColumn = 900009,
        lanleRa_PelroTec_Connectors_SalesForce_FormAddNewLinkedExternalField = 900010,
        lanleRa_PelroTec_Connectors_SalesForce_FormDuplicateEntityNames = 900011,
        lanleRa_PelroTec_Connectors_SalesForce_FormEnabledChangeEntities = 900012,
        lanleRa_PelroTec_Connectors_SalesForce_FormSalesForceConnector = 900013,
        lanleRa_PelroTec_Connectors_SalesForce_FormSalesForceConnectorPermission = 900014,
        lanleRa_PelroTec_Connectors_SalesForce_FormSalesForceLogin = 900015,
        /// <summary>
        /// 900016 is the highest id in the enum, and HelpTopicIds has no member for it. The
        /// trailing comma is legal C# and lets a member be appended without editing this line.
        /// </summary>
        lanleRa_PelroTec_Connectors_SalesForce_FormSalesForceMappings = 900016,
    }
}
