/*
 * Exposes the tables tied to the SC_Install form as read-only properties on the nested FormTables
 * class. Each property keeps its own backing field, which starts out null. On the first read, the
 * property builds its table object with the form name "SC_Install", stores it, and returns that
 * same object on every later read. No table object exists until its property is read, so callers
 * need no setup call and pay only for the tables they touch. ScInstallForm derives from FormProxy
 * and implements IDisposable, and it also nests a FormCommands class whose only member is an empty
 * constructor.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
    using System;
    using Microsoft.Dexterity.Bridge;


    public partial class ScInstallForm : FormProxy, IDisposable {

        public partial class FormTables {

            /// <summary>
            /// OriginalNameAttribute pairs this property with the name string "SC_Product_List".
            /// The getter builds its table object on first read and caches it in the backing field.
            /// </summary>
            [OriginalNameAttribute("SC_Product_List")]
            public ScProductListTable ScProductList {
                get {
                    // Worked case: on the first read the field is null, so
                    // ScProductListTable("SC_Install") is built and stored. On the second read
                    // this branch is skipped and the stored object comes back, so any state held
                    // by that object persists between reads.
                    if ((this._ScProductList == null)) {
                        // If this constructor throws, nothing is assigned and the field stays
                        // null, so the next read tries construction again rather than returning a
                        // half-made value.
                        this._ScProductList = new ScProductListTable("SC_Install");
                    }
                    // The result is never null here, because either the field was already set or a
                    // new expression has just filled it.
                    return this._ScProductList;
                }
            }

            /// <summary>
            /// Tagged "SC_Table_Fields_List". With no setter, callers cannot swap the cached object
            /// through this property, and every read returns the one built first.
            /// </summary>
            [OriginalNameAttribute("SC_Table_Fields_List")]
            public ScTableFieldsListTable ScTableFieldsList {
                get {
                    // The field belongs to this FormTables instance, so two FormTables objects
                    // each build and hold their own copy.
                    if ((this._ScTableFieldsList == null)) {
                        this._ScTableFieldsList = new ScTableFieldsListTable("SC_Install");
                    }
                    return this._ScTableFieldsList;
                }
            }

            /// <summary>
            /// Tagged "SC_Table_List". It is cached apart from ScTableFieldsList, so reading one of
            /// them never creates the other.
            /// </summary>
            [OriginalNameAttribute("SC_Table_List")]
            public ScTableListTable ScTableList {
                get {
                    // The same form name string is passed to every constructor in this class,
                    // which keeps each table object tied to the SC_Install form.
                    if ((this._ScTableList == null)) {
                        this._ScTableList = new ScTableListTable("SC_Install");
                    }
                    return this._ScTableList;
                }
            }

            /// <summary>
            /// Tagged "SC_MsCrmRealTimeDataSourceAssociation". It follows the same
            /// null-check-then-store pattern, so the first read decides when this object comes into
            /// being.
            /// </summary>
            [OriginalNameAttribute("SC_MsCrmRealTimeDataSourceAssociation")]
            public ScMsCrmRealTimeDataSourceAssociationTable ScMsCrmRealTimeDataSourceAssociation {
                get {
                    if ((this._ScMsCrmRealTimeDataSourceAssociation == null)) {
                        this._ScMsCrmRealTimeDataSourceAssociation = new ScMsCrmRealTimeDataSourceAssociationTable("SC_Install");
                    }
                    return this._ScMsCrmRealTimeDataSourceAssociation;
                }
            }

            /// <summary>
            /// Tagged "SC_MAP_Tasks_RunMap". It is created lazily, so a form that never reads this
            /// property never constructs the table object.
            /// </summary>
            [OriginalNameAttribute("SC_MAP_Tasks_RunMap")]
            public ScMapTasksRunMapTable ScMapTasksRunMap {
                get {
                    // Once stored, the field is not reset anywhere in this getter, so the object
                    // lives as long as this FormTables instance.
                    if ((this._ScMapTasksRunMap == null)) {
                        this._ScMapTasksRunMap = new ScMapTasksRunMapTable("SC_Install");
                    }
                    return this._ScMapTasksRunMap;
                }
            }

            /// <summary>
            /// Tagged "SC_TranslationTable". The type name repeats "Table" because the wrapper type
            /// takes the property name plus a Table suffix, as with every property here.
            /// </summary>
            [OriginalNameAttribute("SC_TranslationTable")]
            public ScTranslationTableTable ScTranslationTable {
                get {
                    if ((this._ScTranslationTable == null)) {
                        this._ScTranslationTable = new ScTranslationTableTable("SC_Install");
                    }
                    return this._ScTranslationTable;
                }
            }

            /// <summary>
            /// Tagged "SC_Node_List_Items_Strings". It is cached separately from ScNodeListItems
            /// further down, and the two are never linked here.
            /// </summary>
            [OriginalNameAttribute("SC_Node_List_Items_Strings")]
            public ScNodeListItemsStringsTable ScNodeListItemsStrings {
                get {
                    if ((this._ScNodeListItemsStrings == null)) {
                        this._ScNodeListItemsStrings = new ScNodeListItemsStringsTable("SC_Install");
                    }
                    return this._ScNodeListItemsStrings;
                }
            }

            /// <summary>
            /// Tagged "SC_Activity". Repeated reads return the same object, so code comparing
            /// references from two reads finds them equal.
            /// </summary>
            [OriginalNameAttribute("SC_Activity")]
            public ScActivityTable ScActivity {
                get {
                    if ((this._ScActivity == null)) {
                        this._ScActivity = new ScActivityTable("SC_Install");
                    }
                    return this._ScActivity;
                }
            }

            /// <summary>
            /// Tagged "SC_GP_Entity_Linked_Maps". It is built on first read with the SC_Install
            /// form name, like its GP entity neighbours.
            /// </summary>
            [OriginalNameAttribute("SC_GP_Entity_Linked_Maps")]
            public ScGpEntityLinkedMapsTable ScGpEntityLinkedMaps {
                get {
                    if ((this._ScGpEntityLinkedMaps == null)) {
                        this._ScGpEntityLinkedMaps = new ScGpEntityLinkedMapsTable("SC_Install");
                    }
                    return this._ScGpEntityLinkedMaps;
                }
            }

            /// <summary>
            /// Tagged "SC_GP_Entity". It has no dependency on the linked-map or field properties,
            /// so it can be read first or last.
            /// </summary>
            [OriginalNameAttribute("SC_GP_Entity")]
            public ScGpEntityTable ScGpEntity {
                get {
                    if ((this._ScGpEntity == null)) {
                        this._ScGpEntity = new ScGpEntityTable("SC_Install");
                    }
                    return this._ScGpEntity;
                }
            }

            /// <summary>
            /// Tagged "SC_EXT_Entity". It is lazily created and then reused for the life of this
            /// FormTables instance.
            /// </summary>
            [OriginalNameAttribute("SC_EXT_Entity")]
            public ScExtEntityTable ScExtEntity {
                get {
                    if ((this._ScExtEntity == null)) {
                        this._ScExtEntity = new ScExtEntityTable("SC_Install");
                    }
                    return this._ScExtEntity;
                }
            }

            /// <summary>
            /// Tagged "SC_EXT_Entity_Linked_Maps". The first read pays the construction cost, and
            /// later reads only run the null check.
            /// </summary>
            [OriginalNameAttribute("SC_EXT_Entity_Linked_Maps")]
            public ScExtEntityLinkedMapsTable ScExtEntityLinkedMaps {
                get {
                    if ((this._ScExtEntityLinkedMaps == null)) {
                        this._ScExtEntityLinkedMaps = new ScExtEntityLinkedMapsTable("SC_Install");
                    }
                    return this._ScExtEntityLinkedMaps;
                }
            }

            /// <summary>
            /// Tagged "SC_ExtenderRealTimeDataSourceAssociation". Its field is checked and filled
            /// just as the other association property's is.
            /// </summary>
            [OriginalNameAttribute("SC_ExtenderRealTimeDataSourceAssociation")]
            public ScExtenderRealTimeDataSourceAssociationTable ScExtenderRealTimeDataSourceAssociation {
                get {
                    if ((this._ScExtenderRealTimeDataSourceAssociation == null)) {
                        this._ScExtenderRealTimeDataSourceAssociation = new ScExtenderRealTimeDataSourceAssociationTable("SC_Install");
                    }
                    return this._ScExtenderRealTimeDataSourceAssociation;
                }
            }

            /// <summary>
            /// Tagged "SC_ExtenderChangeDataSource". Construction happens inside the getter, so any
            /// error from the constructor surfaces at the first property read.
            /// </summary>
            [OriginalNameAttribute("SC_ExtenderChangeDataSource")]
            public ScExtenderChangeDataSourceTable ScExtenderChangeDataSource {
                get {
                    if ((this._ScExtenderChangeDataSource == null)) {
                        this._ScExtenderChangeDataSource = new ScExtenderChangeDataSourceTable("SC_Install");
                    }
                    return this._ScExtenderChangeDataSource;
                }
            }

            /// <summary>
            /// Tagged "SC_MAP_LIN_Translation". It is cached independently of ScTranslationTable,
            /// and each builds its own object.
            /// </summary>
            [OriginalNameAttribute("SC_MAP_LIN_Translation")]
            public ScMapLinTranslationTable ScMapLinTranslation {
                get {
                    if ((this._ScMapLinTranslation == null)) {
                        this._ScMapLinTranslation = new ScMapLinTranslationTable("SC_Install");
                    }
                    return this._ScMapLinTranslation;
                }
            }

            /// <summary>
            /// Tagged "SC_GP_Entity_Field". It is built once per FormTables instance on first
            /// access.
            /// </summary>
            [OriginalNameAttribute("SC_GP_Entity_Field")]
            public ScGpEntityFieldTable ScGpEntityField {
                get {
                    if ((this._ScGpEntityField == null)) {
                        this._ScGpEntityField = new ScGpEntityFieldTable("SC_Install");
                    }
                    return this._ScGpEntityField;
                }
            }

            /// <summary>
            /// Tagged "SC_GP_Entity_Linked_Table". Reading it does not create the field or
            /// join-field tables that follow.
            /// </summary>
            [OriginalNameAttribute("SC_GP_Entity_Linked_Table")]
            public ScGpEntityLinkedTableTable ScGpEntityLinkedTable {
                get {
                    if ((this._ScGpEntityLinkedTable == null)) {
                        this._ScGpEntityLinkedTable = new ScGpEntityLinkedTableTable("SC_Install");
                    }
                    return this._ScGpEntityLinkedTable;
                }
            }

            /// <summary>
            /// Tagged "SC_GP_Entity_Linked_Table_Field". It uses the same lazy create-and-store
            /// steps as the rest.
            /// </summary>
            [OriginalNameAttribute("SC_GP_Entity_Linked_Table_Field")]
            public ScGpEntityLinkedTableFieldTable ScGpEntityLinkedTableField {
                get {
                    if ((this._ScGpEntityLinkedTableField == null)) {
                        this._ScGpEntityLinkedTableField = new ScGpEntityLinkedTableFieldTable("SC_Install");
                    }
                    return this._ScGpEntityLinkedTableField;
                }
            }

            /// <summary>
            /// Tagged "SC_GP_Entity_Linked_Table_Join_Fields". After the first read this getter
            /// only returns the stored field.
            /// </summary>
            [OriginalNameAttribute("SC_GP_Entity_Linked_Table_Join_Fields")]
            public ScGpEntityLinkedTableJoinFieldsTable ScGpEntityLinkedTableJoinFields {
                get {
                    if ((this._ScGpEntityLinkedTableJoinFields == null)) {
                        this._ScGpEntityLinkedTableJoinFields = new ScGpEntityLinkedTableJoinFieldsTable("SC_Install");
                    }
                    return this._ScGpEntityLinkedTableJoinFields;
                }
            }

            /// <summary>
            /// Tagged "SC_Trigger_Tasks". It is held apart from ScTrigger and ScTriggerEvents, and
            /// each is created on its own first read.
            /// </summary>
            [OriginalNameAttribute("SC_Trigger_Tasks")]
            public ScTriggerTasksTable ScTriggerTasks {
                get {
                    if ((this._ScTriggerTasks == null)) {
                        this._ScTriggerTasks = new ScTriggerTasksTable("SC_Install");
                    }
                    return this._ScTriggerTasks;
                }
            }

            /// <summary>
            /// Tagged "SC_Run_HDR". Its object is created on first read and reused afterwards.
            /// </summary>
            [OriginalNameAttribute("SC_Run_HDR")]
            public ScRunHdrTable ScRunHdr {
                get {
                    if ((this._ScRunHdr == null)) {
                        this._ScRunHdr = new ScRunHdrTable("SC_Install");
                    }
                    return this._ScRunHdr;
                }
            }

            /// <summary>
            /// Tagged "SC_Run_LN". It is independent of ScRunHdr here, so reading one leaves the
            /// other field null.
            /// </summary>
            [OriginalNameAttribute("SC_Run_LN")]
            public ScRunLnTable ScRunLn {
                get {
                    if ((this._ScRunLn == null)) {
                        this._ScRunLn = new ScRunLnTable("SC_Install");
                    }
                    return this._ScRunLn;
                }
            }

            /// <summary>
            /// Tagged "SC_Map_Entity_Lookup". It is built with the SC_Install form name at first
            /// access.
            /// </summary>
            [OriginalNameAttribute("SC_Map_Entity_Lookup")]
            public ScMapEntityLookupTable ScMapEntityLookup {
                get {
                    if ((this._ScMapEntityLookup == null)) {
                        this._ScMapEntityLookup = new ScMapEntityLookupTable("SC_Install");
                    }
                    return this._ScMapEntityLookup;
                }
            }

            /// <summary>
            /// Tagged "SC_Map_Entity_Lookup_Field". Its cache is separate from ScMapEntityLookup.
            /// </summary>
            [OriginalNameAttribute("SC_Map_Entity_Lookup_Field")]
            public ScMapEntityLookupFieldTable ScMapEntityLookupField {
                get {
                    if ((this._ScMapEntityLookupField == null)) {
                        this._ScMapEntityLookupField = new ScMapEntityLookupFieldTable("SC_Install");
                    }
                    return this._ScMapEntityLookupField;
                }
            }

            /// <summary>
            /// Tagged "SC_CRM_Entity". It is lazily constructed, and the same instance is returned
            /// on each later read.
            /// </summary>
            [OriginalNameAttribute("SC_CRM_Entity")]
            public ScCrmEntityTable ScCrmEntity {
                get {
                    if ((this._ScCrmEntity == null)) {
                        this._ScCrmEntity = new ScCrmEntityTable("SC_Install");
                    }
                    return this._ScCrmEntity;
                }
            }

            /// <summary>
            /// Tagged "SC_CRM_Entity_Attributes". Construction is deferred until this getter first
            /// runs.
            /// </summary>
            [OriginalNameAttribute("SC_CRM_Entity_Attributes")]
            public ScCrmEntityAttributesTable ScCrmEntityAttributes {
                get {
                    if ((this._ScCrmEntityAttributes == null)) {
                        this._ScCrmEntityAttributes = new ScCrmEntityAttributesTable("SC_Install");
                    }
                    return this._ScCrmEntityAttributes;
                }
            }

            /// <summary>
            /// Tagged "SC_CRM_Entity_Linked_Maps". It has no setter, so the stored object is fixed
            /// once created.
            /// </summary>
            [OriginalNameAttribute("SC_CRM_Entity_Linked_Maps")]
            public ScCrmEntityLinkedMapsTable ScCrmEntityLinkedMaps {
                get {
                    if ((this._ScCrmEntityLinkedMaps == null)) {
                        this._ScCrmEntityLinkedMaps = new ScCrmEntityLinkedMapsTable("SC_Install");
                    }
                    return this._ScCrmEntityLinkedMaps;
                }
            }

            /// <summary>
            /// Tagged "SC_CRM_Entity_Subentities". It follows the same null-check-then-store
            /// pattern.
            /// </summary>
            [OriginalNameAttribute("SC_CRM_Entity_Subentities")]
            public ScCrmEntitySubentitiesTable ScCrmEntitySubentities {
                get {
                    if ((this._ScCrmEntitySubentities == null)) {
                        this._ScCrmEntitySubentities = new ScCrmEntitySubentitiesTable("SC_Install");
                    }
                    return this._ScCrmEntitySubentities;
                }
            }

            /// <summary>
            /// Tagged "SC_CRM_Subenity_Attributes". The property and type names keep the same
            /// spelling as this string.
            /// </summary>
            [OriginalNameAttribute("SC_CRM_Subenity_Attributes")]
            public ScCrmSubenityAttributesTable ScCrmSubenityAttributes {
                get {
                    if ((this._ScCrmSubenityAttributes == null)) {
                        this._ScCrmSubenityAttributes = new ScCrmSubenityAttributesTable("SC_Install");
                    }
                    return this._ScCrmSubenityAttributes;
                }
            }

            /// <summary>
            /// Tagged "SC_Trigger". It is created on first read and never replaced by this getter.
            /// </summary>
            [OriginalNameAttribute("SC_Trigger")]
            public ScTriggerTable ScTrigger {
                get {
                    if ((this._ScTrigger == null)) {
                        this._ScTrigger = new ScTriggerTable("SC_Install");
                    }
                    return this._ScTrigger;
                }
            }

            /// <summary>
            /// Tagged "SC_Trigger_Events". It has its own field, so its lifetime is not tied to
            /// ScTrigger's first read.
            /// </summary>
            [OriginalNameAttribute("SC_Trigger_Events")]
            public ScTriggerEventsTable ScTriggerEvents {
                get {
                    if ((this._ScTriggerEvents == null)) {
                        this._ScTriggerEvents = new ScTriggerEventsTable("SC_Install");
                    }
                    return this._ScTriggerEvents;
                }
            }

            /// <summary>
            /// Tagged "SC_AD_Links". It is lazily created with the SC_Install form name.
            /// </summary>
            [OriginalNameAttribute("SC_AD_Links")]
            public ScAdLinksTable ScAdLinks {
                get {
                    if ((this._ScAdLinks == null)) {
                        this._ScAdLinks = new ScAdLinksTable("SC_Install");
                    }
                    return this._ScAdLinks;
                }
            }

            /// <summary>
            /// Tagged "SC_Map_Security". It is cached separately from ScNodeSecurity and
            /// ScCompanySecurity below.
            /// </summary>
            [OriginalNameAttribute("SC_Map_Security")]
            public ScMapSecurityTable ScMapSecurity {
                get {
                    if ((this._ScMapSecurity == null)) {
                        this._ScMapSecurity = new ScMapSecurityTable("SC_Install");
                    }
                    return this._ScMapSecurity;
                }
            }

            /// <summary>
            /// Tagged "SC_Map_HDR". The first read builds the object, and later reads return it
            /// unchanged.
            /// </summary>
            [OriginalNameAttribute("SC_Map_HDR")]
            public ScMapHdrTable ScMapHdr {
                get {
                    if ((this._ScMapHdr == null)) {
                        this._ScMapHdr = new ScMapHdrTable("SC_Install");
                    }
                    return this._ScMapHdr;
                }
            }

            /// <summary>
            /// Tagged "SC_Map_KeyFields". It is built on demand and then reused.
            /// </summary>
            [OriginalNameAttribute("SC_Map_KeyFields")]
            public ScMapKeyFieldsTable ScMapKeyFields {
                get {
                    if ((this._ScMapKeyFields == null)) {
                        this._ScMapKeyFields = new ScMapKeyFieldsTable("SC_Install");
                    }
                    return this._ScMapKeyFields;
                }
            }

            /// <summary>
            /// Tagged "SC_Map_LIN". Reading it does not create ScMapLinColumns, ScMapLinColumnCode
            /// or ScMapLinParams.
            /// </summary>
            [OriginalNameAttribute("SC_Map_LIN")]
            public ScMapLinTable ScMapLin {
                get {
                    if ((this._ScMapLin == null)) {
                        this._ScMapLin = new ScMapLinTable("SC_Install");
                    }
                    return this._ScMapLin;
                }
            }

            /// <summary>
            /// Tagged "SC_Map_LIN_Columns". It uses the same create-once pattern.
            /// </summary>
            [OriginalNameAttribute("SC_Map_LIN_Columns")]
            public ScMapLinColumnsTable ScMapLinColumns {
                get {
                    if ((this._ScMapLinColumns == null)) {
                        this._ScMapLinColumns = new ScMapLinColumnsTable("SC_Install");
                    }
                    return this._ScMapLinColumns;
                }
            }

            /// <summary>
            /// Tagged "SC_MAP_LIN_Column_Code". It is constructed at first access with the shared
            /// form name.
            /// </summary>
            [OriginalNameAttribute("SC_MAP_LIN_Column_Code")]
            public ScMapLinColumnCodeTable ScMapLinColumnCode {
                get {
                    if ((this._ScMapLinColumnCode == null)) {
                        this._ScMapLinColumnCode = new ScMapLinColumnCodeTable("SC_Install");
                    }
                    return this._ScMapLinColumnCode;
                }
            }

            /// <summary>
            /// Tagged "SC_Map_Companies". It is held apart from SyCompanyMstr, and each is built
            /// separately.
            /// </summary>
            [OriginalNameAttribute("SC_Map_Companies")]
            public ScMapCompaniesTable ScMapCompanies {
                get {
                    if ((this._ScMapCompanies == null)) {
                        this._ScMapCompanies = new ScMapCompaniesTable("SC_Install");
                    }
                    return this._ScMapCompanies;
                }
            }

            /// <summary>
            /// Tagged "SC_Setup". It is lazily created, and a constructor failure leaves the field
            /// null for a retry on the next read.
            /// </summary>
            [OriginalNameAttribute("SC_Setup")]
            public ScSetupTable ScSetup {
                get {
                    if ((this._ScSetup == null)) {
                        this._ScSetup = new ScSetupTable("SC_Install");
                    }
                    return this._ScSetup;
                }
            }

            /// <summary>
            /// Tagged "SC_Language_Refrence". The C# names match this string's spelling.
            /// </summary>
            [OriginalNameAttribute("SC_Language_Refrence")]
            public ScLanguageRefrenceTable ScLanguageRefrence {
                get {
                    if ((this._ScLanguageRefrence == null)) {
                        this._ScLanguageRefrence = new ScLanguageRefrenceTable("SC_Install");
                    }
                    return this._ScLanguageRefrence;
                }
            }

            /// <summary>
            /// Tagged "SC_Map_LIN_Params". It is built on its first read and cached.
            /// </summary>
            [OriginalNameAttribute("SC_Map_LIN_Params")]
            public ScMapLinParamsTable ScMapLinParams {
                get {
                    if ((this._ScMapLinParams == null)) {
                        this._ScMapLinParams = new ScMapLinParamsTable("SC_Install");
                    }
                    return this._ScMapLinParams;
                }
            }

            /// <summary>
            /// Tagged "E1_Registration". Although the string does not start with SC_, the object is
            /// still built with the "SC_Install" form name like every other property here.
            /// </summary>
            [OriginalNameAttribute("E1_Registration")]
            public E1RegistrationTable E1Registration {
                get {
                    if ((this._E1Registration == null)) {
                        this._E1Registration = new E1RegistrationTable("SC_Install");
                    }
                    return this._E1Registration;
                }
            }

            /// <summary>
            /// Tagged "SC_MAP_Tasks_IO". It is one of several task tables, each cached in its own
            /// field.
            /// </summary>
            [OriginalNameAttribute("SC_MAP_Tasks_IO")]
            public ScMapTasksIoTable ScMapTasksIo {
                get {
                    if ((this._ScMapTasksIo == null)) {
                        this._ScMapTasksIo = new ScMapTasksIoTable("SC_Install");
                    }
                    return this._ScMapTasksIo;
                }
            }

            /// <summary>
            /// Tagged "SC_MAP_Tasks_RunFile". Its object is created on first access.
            /// </summary>
            [OriginalNameAttribute("SC_MAP_Tasks_RunFile")]
            public ScMapTasksRunFileTable ScMapTasksRunFile {
                get {
                    if ((this._ScMapTasksRunFile == null)) {
                        this._ScMapTasksRunFile = new ScMapTasksRunFileTable("SC_Install");
                    }
                    return this._ScMapTasksRunFile;
                }
            }

            /// <summary>
            /// Tagged "SC_MAP_Tasks_Script". It is lazily built and then reused.
            /// </summary>
            [OriginalNameAttribute("SC_MAP_Tasks_Script")]
            public ScMapTasksScriptTable ScMapTasksScript {
                get {
                    if ((this._ScMapTasksScript == null)) {
                        this._ScMapTasksScript = new ScMapTasksScriptTable("SC_Install");
                    }
                    return this._ScMapTasksScript;
                }
            }

            /// <summary>
            /// Tagged "SC_MAP_Tasks_SendMail". It uses the same null check, construct, store and
            /// return steps.
            /// </summary>
            [OriginalNameAttribute("SC_MAP_Tasks_SendMail")]
            public ScMapTasksSendMailTable ScMapTasksSendMail {
                get {
                    if ((this._ScMapTasksSendMail == null)) {
                        this._ScMapTasksSendMail = new ScMapTasksSendMailTable("SC_Install");
                    }
                    return this._ScMapTasksSendMail;
                }
            }

            /// <summary>
            /// Tagged "SC_ConStr_Templates". It is created once per FormTables instance.
            /// </summary>
            [OriginalNameAttribute("SC_ConStr_Templates")]
            public ScConStrTemplatesTable ScConStrTemplates {
                get {
                    if ((this._ScConStrTemplates == null)) {
                        this._ScConStrTemplates = new ScConStrTemplatesTable("SC_Install");
                    }
                    return this._ScConStrTemplates;
                }
            }

            /// <summary>
            /// Tagged "SC_Messages". Its object comes into being the first time this getter runs.
            /// </summary>
            [OriginalNameAttribute("SC_Messages")]
            public ScMessagesTable ScMessages {
                get {
                    if ((this._ScMessages == null)) {
                        this._ScMessages = new ScMessagesTable("SC_Install");
                    }
                    return this._ScMessages;
                }
            }

            /// <summary>
            /// Tagged "SC_Constants". It is cached after the first read.
            /// </summary>
            [OriginalNameAttribute("SC_Constants")]
            public ScConstantsTable ScConstants {
                get {
                    if ((this._ScConstants == null)) {
                        this._ScConstants = new ScConstantsTable("SC_Install");
                    }
                    return this._ScConstants;
                }
            }

            /// <summary>
            /// Tagged "SC_Permissions". It is built lazily with the SC_Install form name.
            /// </summary>
            [OriginalNameAttribute("SC_Permissions")]
            public ScPermissionsTable ScPermissions {
                get {
                    if ((this._ScPermissions == null)) {
                        this._ScPermissions = new ScPermissionsTable("SC_Install");
                    }
                    return this._ScPermissions;
                }
            }

            /// <summary>
            /// Tagged "SC_Node_Security". It keeps its own field, separate from the map and company
            /// security properties.
            /// </summary>
            [OriginalNameAttribute("SC_Node_Security")]
            public ScNodeSecurityTable ScNodeSecurity {
                get {
                    if ((this._ScNodeSecurity == null)) {
                        this._ScNodeSecurity = new ScNodeSecurityTable("SC_Install");
                    }
                    return this._ScNodeSecurity;
                }
            }

            /// <summary>
            /// Tagged "SC_Company_Security". It is constructed on first access and then reused.
            /// </summary>
            [OriginalNameAttribute("SC_Company_Security")]
            public ScCompanySecurityTable ScCompanySecurity {
                get {
                    if ((this._ScCompanySecurity == null)) {
                        this._ScCompanySecurity = new ScCompanySecurityTable("SC_Install");
                    }
                    return this._ScCompanySecurity;
                }
            }

            /// <summary>
            /// Tagged "SY_Company_MSTR". Despite the SY prefix, it is built with the same
            /// "SC_Install" argument as the SC tables.
            /// </summary>
            [OriginalNameAttribute("SY_Company_MSTR")]
            public SyCompanyMstrTable SyCompanyMstr {
                get {
                    if ((this._SyCompanyMstr == null)) {
                        this._SyCompanyMstr = new SyCompanyMstrTable("SC_Install");
                    }
                    return this._SyCompanyMstr;
                }
            }

            /// <summary>
            /// Tagged "SC_Node_Types". It follows the same lazy caching as the other node
            /// properties.
            /// </summary>
            [OriginalNameAttribute("SC_Node_Types")]
            public ScNodeTypesTable ScNodeTypes {
                get {
                    if ((this._ScNodeTypes == null)) {
                        this._ScNodeTypes = new ScNodeTypesTable("SC_Install");
                    }
                    return this._ScNodeTypes;
                }
            }

            /// <summary>
            /// Tagged "SC_Node_Parameters". It is created on demand.
            /// </summary>
            [OriginalNameAttribute("SC_Node_Parameters")]
            public ScNodeParametersTable ScNodeParameters {
                get {
                    if ((this._ScNodeParameters == null)) {
                        this._ScNodeParameters = new ScNodeParametersTable("SC_Install");
                    }
                    return this._ScNodeParameters;
                }
            }

            /// <summary>
            /// Tagged "SC_Node_List_Items". Its cache is separate from ScNodeListItemsStrings.
            /// </summary>
            [OriginalNameAttribute("SC_Node_List_Items")]
            public ScNodeListItemsTable ScNodeListItems {
                get {
                    if ((this._ScNodeListItems == null)) {
                        this._ScNodeListItems = new ScNodeListItemsTable("SC_Install");
                    }
                    return this._ScNodeListItems;
                }
            }

            /// <summary>
            /// Tagged "SC_Group". It is built on first read, and later reads return that same
            /// object.
            /// </summary>
            [OriginalNameAttribute("SC_Group")]
            public ScGroupTable ScGroup {
                get {
                    if ((this._ScGroup == null)) {
                        this._ScGroup = new ScGroupTable("SC_Install");
                    }
                    return this._ScGroup;
                }
            }

            /// <summary>
            /// Tagged "SC_Nodes". Like every property in this class, its first read constructs the
            /// object and stores it, and each later read returns the stored instance.
            /// </summary>
            [OriginalNameAttribute("SC_Nodes")]
            public ScNodesTable ScNodes {
                get {
                    if ((this._ScNodes == null)) {
                        this._ScNodes = new ScNodesTable("SC_Install");
                    }
                    return this._ScNodes;
                }
            }
        }

        /// <summary>
        /// Declares no commands, only a constructor. Being public and nested, it can be named
        /// outside ScInstallForm, but the protected internal constructor limits who can create one.
        /// </summary>
        public class FormCommands {

            /// <summary>
            /// The body is empty, so a new instance does no setup and carries no state.
            /// </summary>
            protected internal FormCommands() {
            }
        }
    }
}
