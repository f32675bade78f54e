/*
 * Names help file pages by number, one member per page, each with an explicit value. The #region
 * blocks only group members for reading and have no effect on their values. No two members share a
 * number, so converting a number to this enum gives at most one name. The numbers line up with
 * HelpContentIndex, so a screen id cast to this enum finds its page name.
 */
namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// Contains help file Page topic IDs
    /// </summary>
    public enum HelpTopicIds
    {
        #region  internal topics 
            /// <summary>
            /// A cast between the two enums keeps the number:
            /// (HelpTopicIds)HelpContentIndex.lanleRa_PelroTec_UI_FormRunMap is 100009, which
            /// is PelroTec_Map_Run. A number with no member here, such as 100007, gives an
            /// unnamed value whose ToString is "100007".
            /// </summary>
            About_PelroTec = 100000,
            PelroTec_Calculated_Column = 100001,
            PelroTec_Export = 100010,
            PelroTec_Import = 100011,
            PelroTec_MSSQL_Command_Template = 100041,
            PelroTec_Template_Select = 100080,
            PelroTec_Email_Template = 100046,
            PelroTec_Script_Template = 100048,
            PelroTec_Template_Variable = 100050,
            PelroTec_Tasks_Send_Email = 100032,
            PelroTec_Scripting_Map_Variables = 100033,
            PelroTec_Tasks_Copy_File = 100035,
            PelroTec_Tasks_Run_File = 100036,
            PelroTec_Tasks_Run_Map = 100037,
            PelroTec_Tasks_Run_MSSQL_Command = 100038,
            PelroTec_Tasks_MSSQL_Validation = 100039,
            PelroTec_Custom_Rolling_Column = 100013,
            PelroTec_Date_Column = 100014,
            PelroTec_Global_Constant_Column = 100015,
            PelroTec_Map_Setup_Line_Mapping = 100017,
            PelroTec_Map_Setup_Basics = 100019,
            PelroTec_Map_Setup_Options = 100044,
            PelroTec_MapSetup_Tasks = 100020,
            PelroTec_MSSQL_Lookup_Column = 100021,
            /// <summary>
            /// Both progress screen ids in HelpContentIndex, FormProgress and FormProgressMulti,
            /// resolve to this one page.
            /// </summary>
            PelroTec_Map_Run_Process = 100024,
            PelroTec_Map_Run = 100009,
            PelroTec_Scheduling = 100028,
            PelroTec_Debug_View = 100030,
            PelroTec_Map_Trace_Log = 100082,
            PelroTec_Query_Builder_Screen = 100051,
            Registering_PelroTec = 100053,
            PelroTec_Scheduling_Windows_Service = 100055, //Windows scheduler
            PelroTec_Administrator_Password = 100056,
            PelroTec_Security = 100057,
            PelroTec_WCF_LogSettings = 100077,
            PelroTec_WCF_RequestSecurity = 100078,
            PelroTec_WCF_Configuration = 100079,
            PelroTec_Map_Activity = 100058,
            PelroTec_Date_Formats = 100060,
            PelroTec_Duplicate_Map = 100061,
            PelroTec_Events = 100075,
            PelroTec_Integration_Groups = 100074,
            PelroTec_Map_Run_Process_Errors = 100064,
            PelroTec_Setup_Screen = 100065,
            PelroTec_Translation_Table_Column = 100068,
            PelroTec_Translation_Table_Setup = 100069,
            PelroTec_WCF_ActivityLog = 100071,
            PelroTec_WCF_RequestLog = 100072,
            PelroTec_WCF_SecurityLog = 100073, 
            PelroTec_Update_Tenants = 100100,
            PelroTec_Running_Servers = 100101,
            /// <summary>
            /// 100102 is the highest internal topic. The member name is used exactly as it stands,
            /// so a lookup by name through Enum.Parse must spell it this way.
            /// </summary>
            SmkartConnect_Global_Rolling_Column = 100102,
        #endregion
        #region external topics
            //External Topic IDs
            PelroTec_Impersonate_User = 300001,
            /// <summary>
            /// External topics begin at 300001; 300004 and 300005 have no member here.
            /// </summary>
            New_PelroTec_Setup = 300002,
            System_Maintenance = 300003,
            Decrypt_PelroTec_Exports = 300006,
            PelroTec_Multi_Data_Source = 300007,
        #endregion
        #region  WEB SERVICE CONNECTOR
            /// <summary>
            /// Web service topics sit in the 200000s and are listed out of numeric order; 200002
            /// and 200005 have no member.
            /// </summary>
            Web_Service_Query_Data_Source = 200000,
            WebService_Connector_DataSource_Setup = 200004,
            PelroTec_WS_DS_Parameters = 200001,
            PelroTec_WebService_Destination = 200003,
            WebService_Connector_Destination_Setup = 200006,
            PelroTec_WebService_Base_Types = 200007,
            PelroTec_WS_Connector_Setup = 200008,
        #endregion  WEB SERVICE CONNECTOR
        #region GP
            #region  General
                /// <summary>
                /// The nested #region only folds the editor view. GP topics run from 500000 to
                /// 500030 with gaps, and 500027, which FormMsGpQueryDefaults uses in
                /// HelpContentIndex, has no member here.
                /// </summary>
                PelroTec_GP_Rolling_Column = 500000,
                PelroTec_GP_Extender_Bulk_Data_Source = 500001,
                PelroTec_GP_Extender_Change_Data_Source = 500002,
                PelroTec_GP_Extender_Realtime_Data_Source = 500004,
                PelroTec_GP_Change_Data_Source = 500006,
                PelroTec_GP_Query_Data_Source = 500008,
                PelroTec_GP_RealTime_Data_Source = 500009,
                PelroTec_GP_SmartList_Data_Source = 500013,
                PelroTec_GP_Extender_Objects = 500010,
                PelroTec_GP_eConnect_Destination = 500014,
                PelroTec_GP_File_Destination = 500015,
                PelroTec_GP_Message_Queue_Destination = 500016,
                PelroTec_GP_Tenant_Add = 500017,
                PelroTec_GP_Node_Group = 500020,
                PelroTec_GP_Copy_Node = 500025,
                PelroTec_GP_Nodes = 500023,
                PelroTec_GP_eConnect_Node_Maintenance = 500028,
                PelroTec_GP_List_Options = 500022,
                PelroTec_GP_Node_Type = 500021,
                PelroTec_GP_Connector_Security = 500024,
                PelroTec_GP_Connector_Setup = 500026,
                Excel_Template_Creation_GP = 500029,
                /// <summary>
                /// No HelpContentIndex member holds 500030, so no screen id reaches this page by
                /// cast; it can only be named directly.
                /// </summary>
                Upgrade_to_Extender_2013 = 500030,
            #endregion  General
        #endregion
        #region  CRM 4 
            /// <summary>
            /// CRM 4 topics use the 600000s, and every CRM screen id in HelpContentIndex has a
            /// topic with the same number here.
            /// </summary>
            PelroTec_CRM_4_Change_Data_Source = 600000,
            PelroTec_CRM_4_Query_Data_Source = 600002,
            PelroTec_CRM_4_Realtime_Data_Source = 600003,
            PelroTec_CRM_4_Add_Server = 600005,
            PelroTec_CRM_4_Service_Destination = 600006,
            PelroTec_CRM_4_Entity_Lookup_Column = 600007,
            PelroTec_CRM_4_File_Destination = 600008,
            PelroTec_CRM_4_Connector_Setup = 600010,
        #endregion
        #region CRM 2011/2013/2015
            /// <summary>
            /// Crm2011 topics use the 700000s; 700001, 700004, 700009 and 700010 have no member.
            /// </summary>
            PelroTec_CRM_Change_Data_Source = 700000,
            PelroTec_CRM_Query_Data_Source = 700002,
            PelroTec_CRM_Realtime_Data_Source = 700003,
            PelroTec_CRM_Define_Server_Destination = 700005,
            PelroTec_CRM_Service_Destination = 700006,
            PelroTec_CRM_Entity_Lookup_Column = 700007,
            PelroTec_CRM_File_Destination = 700008,
            PelroTec_CRM_Connector_Setup = 700011,
            PelroTec_CRM_CRM_Upgrade = 700012,
            PelroTec_CRM_Entity_Reference_Column = 700013,
            PelroTec_CRM_Label_Column = 700014,
            PelroTec_CRM_Multi_Lookup_Column = 700015,
            PelroTec_CRM_Relationship_Column = 700016,
            Excel_Template_Creation_CRM = 700017,
            PelroTec_CRM_User_Security = 700018,
            PelroTec_CRM_Bulk_Web_Service = 700019,
            PelroTec_CRM_Column_Set_Pre_populated = 700020,
            PelroTec_CRM_ColumnSet_Column = 700021,
        #endregion
        #region Generic Connector
            /// <summary>
            /// Generic topics use the 800000s. The block skips 800007, 800019 and 800024 to 800028,
            /// and it is listed out of numeric order.
            /// </summary>
            PelroTec_Text_Schema_Files = 800000,
            PelroTec_Data_Source_Excel_2003 = 800001,
            PelroTec_Data_Source_Excel_2007 = 800002,
            PelroTec_Data_Source_Excel_2010 = 800003,
            PelroTec_Data_Source_Excel_2013 = 800004,
            PelroTec_Folder_Data_Source = 800022,
            PelroTec_InfoPath_Data_Source = 800005,
            PelroTec_Mssql_Change_Data_Source = 800006,
            PelroTec_MSSQL_Default_Connection = 800008,
            PelroTec_ODBC_Data_Source = 800009,
            PelroTec_OLEDB_Data_Source = 800010,
            PelroTec_Text_File_Data_Source = 800011,
            PelroTec_Xml_Data_Source = 800012,
            PelroTec_Xml_Query_Data_Source = 800013,
            PelroTec_File_Destination = 800014,
            PelroTec_MSSQL_Stored_Proc_Destination = 800015,
            PelroTec_MSSQL_Table_Destination = 800016,
            MSSQL_Add_Tenant = 800029,
            PelroTec_XML_File_Destination = 800017,
            PelroTec_Xml_File_Define_Format = 800018,
            PelroTec_ODBC_Default_Connection = 800020,
            PelroTec_OLEDB_Default_Connection = 800021,
            PelroTec_Data_Source_MSSQL_RealTime = 800023,
        #endregion
        #region Salesforce
            /// <summary>
            /// SalesForce topics use the 900000s. The bare name SalesForce holds 900000, the id
            /// HelpContentIndex gives FormCheckSoql.
            /// </summary>
            SalesForce = 900000,
            PelroTec_SalesForce_Change_Data_Source = 900001,
            PelroTec_SalesForce_Query_Data_Source = 900004,
            PelroTec_SalesForce_Realtime_Data_Source = 900005,
            PelroTec_SalesForce_Service_Destination = 900008,
            PelroTec_SalesForce_Entity_Lookup_Column = 900009,
            PelroTec_SalesForce_Setup = 900013,
            PelroTec_SalesForce_Connector_Security = 900014,
            /// <summary>
            /// 900015 is the highest topic number, while HelpContentIndex also uses 900016.
            /// </summary>
            PelroTec_SalesForce_Individual_Logins = 900015,
        #endregion
    }
}
