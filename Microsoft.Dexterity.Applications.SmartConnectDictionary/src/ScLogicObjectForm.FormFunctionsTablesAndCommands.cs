using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
	/// <summary>
	/// The SC_Logic_Object form in the SC dictionary.
	/// </summary>
	public partial class ScLogicObjectForm
	{
		/// <summary>
		/// Functions defined on the SC_Logic_Object form.
		/// </summary>
		public partial class FormFunctions
		{
			/// <summary>
			/// Gets an object representing the Get_Sanscript_Code_Currency form function.
			/// </summary>
			[OriginalName("Get_Sanscript_Code_Currency")]
			public GetSanscriptCodeCurrencyFunction GetSanscriptCodeCurrency => GetSanscriptCodeCurrencyFunction._Instance;
			/// <summary>
			/// Gets an object representing the Get_Sanscript_Code_Date form function.
			/// </summary>
			[OriginalName("Get_Sanscript_Code_Date")]
			public GetSanscriptCodeDateFunction GetSanscriptCodeDate => GetSanscriptCodeDateFunction._Instance;
			/// <summary>
			/// Gets an object representing the Get_Sanscript_Code_Error form function.
			/// </summary>
			[OriginalName("Get_Sanscript_Code_Error")]
			public GetSanscriptCodeErrorFunction GetSanscriptCodeError => GetSanscriptCodeErrorFunction._Instance;
			/// <summary>
			/// Gets an object representing the Get_Sanscript_Code_Exception form function.
			/// </summary>
			[OriginalName("Get_Sanscript_Code_Exception")]
			public GetSanscriptCodeExceptionFunction GetSanscriptCodeException => GetSanscriptCodeExceptionFunction._Instance;
			/// <summary>
			/// Gets an object representing the Get_Sanscript_Code_Field_Window form function.
			/// </summary>
			[OriginalName("Get_Sanscript_Code_Field_Window")]
			public GetSanscriptCodeFieldWindowFunction GetSanscriptCodeFieldWindow => GetSanscriptCodeFieldWindowFunction._Instance;
			/// <summary>
			/// Gets an object representing the Get_Sanscript_Code_File form function.
			/// </summary>
			[OriginalName("Get_Sanscript_Code_File")]
			public GetSanscriptCodeFileFunction GetSanscriptCodeFile => GetSanscriptCodeFileFunction._Instance;
			/// <summary>
			/// Gets an object representing the Get_Sanscript_Code_Form form function.
			/// </summary>
			[OriginalName("Get_Sanscript_Code_Form")]
			public GetSanscriptCodeFormFunction GetSanscriptCodeForm => GetSanscriptCodeFormFunction._Instance;
			/// <summary>
			/// Gets an object representing the Get_Sanscript_Code_Macro form function.
			/// </summary>
			[OriginalName("Get_Sanscript_Code_Macro")]
			public GetSanscriptCodeMacroFunction GetSanscriptCodeMacro => GetSanscriptCodeMacroFunction._Instance;
			/// <summary>
			/// Gets an object representing the Get_Sanscript_Code_Menu form function.
			/// </summary>
			[OriginalName("Get_Sanscript_Code_Menu")]
			public GetSanscriptCodeMenuFunction GetSanscriptCodeMenu => GetSanscriptCodeMenuFunction._Instance;
			/// <summary>
			/// Gets an object representing the Get_Sanscript_Code_Message form function.
			/// </summary>
			[OriginalName("Get_Sanscript_Code_Message")]
			public GetSanscriptCodeMessageFunction GetSanscriptCodeMessage => GetSanscriptCodeMessageFunction._Instance;
			/// <summary>
			/// Gets an object representing the Get_Sanscript_Code_Numeric form function.
			/// </summary>
			[OriginalName("Get_Sanscript_Code_Numeric")]
			public GetSanscriptCodeNumericFunction GetSanscriptCodeNumeric => GetSanscriptCodeNumericFunction._Instance;
			/// <summary>
			/// Gets an object representing the Get_Sanscript_Code_Process_Group form function.
			/// </summary>
			[OriginalName("Get_Sanscript_Code_Process_Group")]
			public GetSanscriptCodeProcessGroupFunction GetSanscriptCodeProcessGroup => GetSanscriptCodeProcessGroupFunction._Instance;
			/// <summary>
			/// Gets an object representing the Get_Sanscript_Code_Program_Structure form function.
			/// </summary>
			[OriginalName("Get_Sanscript_Code_Program_Structure")]
			public GetSanscriptCodeProgramStructureFunction GetSanscriptCodeProgramStructure => GetSanscriptCodeProgramStructureFunction._Instance;
			/// <summary>
			/// Gets an object representing the Get_Sanscript_Code_Report form function.
			/// </summary>
			[OriginalName("Get_Sanscript_Code_Report")]
			public GetSanscriptCodeReportFunction GetSanscriptCodeReport => GetSanscriptCodeReportFunction._Instance;
			/// <summary>
			/// Gets an object representing the Get_Sanscript_Code_Resource form function.
			/// </summary>
			[OriginalName("Get_Sanscript_Code_Resource")]
			public GetSanscriptCodeResourceFunction GetSanscriptCodeResource => GetSanscriptCodeResourceFunction._Instance;
			/// <summary>
			/// Gets an object representing the Get_Sanscript_Code_Script_Control form function.
			/// </summary>
			[OriginalName("Get_Sanscript_Code_Script_Control")]
			public GetSanscriptCodeScriptControlFunction GetSanscriptCodeScriptControl => GetSanscriptCodeScriptControlFunction._Instance;
			/// <summary>
			/// Gets an object representing the Get_Sanscript_Code_Scrolling_Window form function.
			/// </summary>
			[OriginalName("Get_Sanscript_Code_Scrolling_Window")]
			public GetSanscriptCodeScrollingWindowFunction GetSanscriptCodeScrollingWindow => GetSanscriptCodeScrollingWindowFunction._Instance;
			/// <summary>
			/// Gets an object representing the Get_Sanscript_Code_String form function.
			/// </summary>
			[OriginalName("Get_Sanscript_Code_String")]
			public GetSanscriptCodeStringFunction GetSanscriptCodeString => GetSanscriptCodeStringFunction._Instance;
			/// <summary>
			/// Gets an object representing the Get_Sanscript_Code_System_Call form function.
			/// </summary>
			[OriginalName("Get_Sanscript_Code_System_Call")]
			public GetSanscriptCodeSystemCallFunction GetSanscriptCodeSystemCall => GetSanscriptCodeSystemCallFunction._Instance;
			/// <summary>
			/// Gets an object representing the Get_Sanscript_Code_Table form function.
			/// </summary>
			[OriginalName("Get_Sanscript_Code_Table")]
			public GetSanscriptCodeTableFunction GetSanscriptCodeTable => GetSanscriptCodeTableFunction._Instance;
			/// <summary>
			/// Gets an object representing the Get_Sanscript_Code_Time form function.
			/// </summary>
			[OriginalName("Get_Sanscript_Code_Time")]
			public GetSanscriptCodeTimeFunction GetSanscriptCodeTime => GetSanscriptCodeTimeFunction._Instance;
			/// <summary>
			/// Gets an object representing the Get_Sanscript_Code_Transaction form function.
			/// </summary>
			[OriginalName("Get_Sanscript_Code_Transaction")]
			public GetSanscriptCodeTransactionFunction GetSanscriptCodeTransaction => GetSanscriptCodeTransactionFunction._Instance;
			/// <summary>
			/// Gets an object representing the Get_Sanscript_Code_Trigger form function.
			/// </summary>
			[OriginalName("Get_Sanscript_Code_Trigger")]
			public GetSanscriptCodeTriggerFunction GetSanscriptCodeTrigger => GetSanscriptCodeTriggerFunction._Instance;
			/// <summary>
			/// Gets an object representing the Get_Sanscript_Code_Window form function.
			/// </summary>
			[OriginalName("Get_Sanscript_Code_Window")]
			public GetSanscriptCodeWindowFunction GetSanscriptCodeWindow => GetSanscriptCodeWindowFunction._Instance;
			/// <summary>
			/// Gets an object representing the Get_Task_Name form function.
			/// </summary>
			[OriginalName("Get_Task_Name")]
			public GetTaskNameFunction GetTaskName => GetTaskNameFunction._Instance;
			/// <summary>
			/// Gets an object representing the Get_Time_Option_Description form function.
			/// </summary>
			[OriginalName("Get_Time_Option_Description")]
			public GetTimeOptionDescriptionFunction GetTimeOptionDescription => GetTimeOptionDescriptionFunction._Instance;
			/// <summary>
			/// Gets an object representing the Get_Time_Value form function.
			/// </summary>
			[OriginalName("Get_Time_Value")]
			public GetTimeValueFunction GetTimeValue => GetTimeValueFunction._Instance;
			/// <summary>
			/// Gets an object representing the Is_Parameter_Name_Valid form function.
			/// </summary>
			[OriginalName("Is_Parameter_Name_Valid")]
			public IsParameterNameValidFunction IsParameterNameValid => IsParameterNameValidFunction._Instance;
			/// <summary>
			/// Gets an object representing the Is_Extra_Window_Open form function.
			/// </summary>
			[OriginalName("Is_Extra_Window_Open")]
			public IsExtraWindowOpenFunction IsExtraWindowOpen => IsExtraWindowOpenFunction._Instance;
			/// <summary>
			/// Gets an object representing the Is_Line_Event form function.
			/// </summary>
			[OriginalName("Is_Line_Event")]
			public IsLineEventFunction IsLineEvent => IsLineEventFunction._Instance;
		}

		/// <summary>
		/// Tables used directly on the SC_Logic_Object form.
		/// </summary>
		public class FormTables
		{
			/// <summary>
			/// Each table wrapper stays null until its property is first read, so a form that never
			/// touches a table never builds a wrapper for it.
			/// </summary>
			private ScFormListTable _ScFormList;
			private ScReportListTempTable _ScReportListTemp;
			private ScTableListTable _ScTableList;
			private ScProductSeriesListTable _ScProductSeriesList;
			private ScScriptHistoryTempTable _ScScriptHistoryTemp;
			private ScScriptErrorsTempTable _ScScriptErrorsTemp;

			/// <summary>
			/// The constructor is protected internal, so code outside this assembly cannot create a
			/// table set directly and must reach it through the form.
			/// </summary>
			protected internal FormTables()
			{
			}
			/// <summary>
			/// Gets the SC_Form_List table.
			/// </summary>
			[OriginalName("SC_Form_List")]
			public ScFormListTable ScFormList
			{
				// The wrapper is created on the first read and the same instance is returned on
				// every later read. The null check has no lock, so two threads reading at once
				// could each build one.
				get
				{
					if (_ScFormList == null)
					{
						// The string passed in is the form name the table is opened against. It
						// must match "SC_Logic_Object" exactly, or the wrapper will refer to a
						// form that does not exist.
						_ScFormList = new ScFormListTable("SC_Logic_Object");
					}
					return _ScFormList;
				}
			}
			/// <summary>
			/// Gets the SC_Report_List_TEMP table.
			/// </summary>
			[OriginalName("SC_Report_List_TEMP")]
			public ScReportListTempTable ScReportListTemp
			{
				// This getter uses the same lazy single-instance pattern as SC_Form_List, keyed to
				// the same form name.
				get
				{
					if (_ScReportListTemp == null)
					{
						// The TEMP table is bound to this form, so its rows belong to the
						// SC_Logic_Object form rather than to any other form using a table of the
						// same name.
						_ScReportListTemp = new ScReportListTempTable("SC_Logic_Object");
					}
					return _ScReportListTemp;
				}
			}
			/// <summary>
			/// Gets the SC_Table_List table.
			/// </summary>
			[OriginalName("SC_Table_List")]
			public ScTableListTable ScTableList
			{
				// The getter is lazy, so the first read pays for creating the wrapper and every
				// later read returns the cached object.
				get
				{
					if (_ScTableList == null)
					{
						_ScTableList = new ScTableListTable("SC_Logic_Object");
					}
					return _ScTableList;
				}
			}
			/// <summary>
			/// Gets the SC_Product_Series_List table.
			/// </summary>
			[OriginalName("SC_Product_Series_List")]
			public ScProductSeriesListTable ScProductSeriesList
			{
				// The same form name is repeated in every getter. If the form is ever renamed in
				// the dictionary, each literal has to change together.
				get
				{
					if (_ScProductSeriesList == null)
					{
						_ScProductSeriesList = new ScProductSeriesListTable("SC_Logic_Object");
					}
					return _ScProductSeriesList;
				}
			}
			/// <summary>
			/// Gets the SC_Script_History_TEMP table.
			/// </summary>
			[OriginalName("SC_Script_History_TEMP")]
			public ScScriptHistoryTempTable ScScriptHistoryTemp
			{
				// This getter uses the same lazy single-instance pattern, so callers share one
				// SC_Script_History_TEMP wrapper per FormTables object.
				get
				{
					if (_ScScriptHistoryTemp == null)
					{
						// Replacing the cached wrapper with a new one would drop any state the
						// earlier wrapper held, so it is created only once.
						_ScScriptHistoryTemp = new ScScriptHistoryTempTable("SC_Logic_Object");
					}
					return _ScScriptHistoryTemp;
				}
			}
			/// <summary>
			/// Gets the SC_Script_Errors_TEMP table.
			/// </summary>
			[OriginalName("SC_Script_Errors_TEMP")]
			public ScScriptErrorsTempTable ScScriptErrorsTemp
			{
				// This getter uses the same lazy pattern for the errors TEMP table, bound to the
				// SC_Logic_Object form.
				get
				{
					if (_ScScriptErrorsTemp == null)
					{
						_ScScriptErrorsTemp = new ScScriptErrorsTempTable("SC_Logic_Object");
					}
					return _ScScriptErrorsTemp;
				}
			}
		}

		/// <summary>
		/// Commands that may be executed on the SC_Logic_Object form.
		/// </summary>
		public class FormCommands
		{
			/// <summary>
			/// The class has no members; the protected internal constructor only limits who may
			/// create it.
			/// </summary>
			protected internal FormCommands()
			{
			}
		}
	}
}
