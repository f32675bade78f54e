/*
 * Wraps scripts in the SC_Install form's function collection as typed .NET calls, and exposes them
 * and the form's tables through shared or lazily built accessors. Each function class looks up its
 * Dexterity script by form and function name. Its Invoke puts a return slot at args[0], followed
 * by the inputs in parameter order, runs the script, and then reads the result back out of
 * args[0]. Handlers attached to InvokeBeforeOriginal or InvokeAfterOriginal receive an
 * InvokeEventArgs built from the argument array and the return value, and setting its result
 * writes through to that return value. FormFunctions hands out the per-class singletons, while
 * FormTables creates each table wrapper for "SC_Install" the first time its property is read and
 * reuses it after that.
 */
using System;
using System.Collections.Generic;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
	public partial class ScInstallForm : FormProxy, IDisposable
	{
		public partial class DqFunction : FunctionBase
		{
			/// <summary>
			/// Created on the first read of UserProperties, so callers always get a non-null
			/// dictionary, and the same one on every later read.
			/// </summary>
			private Dictionary<string, string> userProperties;
			private string documentation;
			public Dictionary<string, string> UserProperties
			{
				get
				{
					if (userProperties == null) userProperties = new Dictionary<string, string>();
					return userProperties;
				}
			}
			/// <summary>
			/// A null backing field is turned into the empty string on the first read, so this
			/// property never returns null.
			/// </summary>
			public string Documentation { get { if (documentation == null) documentation = ""; return documentation; } }

			public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);

			/// <summary>
			/// This override receives the handler as a plain Delegate. The cast holds for handlers
			/// added through this class's typed InvokeEventHandler and throws InvalidCastException
			/// for any other delegate type. A new InvokeEventArgs is built for each handler call.
			/// </summary>
			protected override void FireInvokeEvent(Argument[] args, Argument returnValue, Delegate handler)
			{
				var typedHandler = (InvokeEventHandler)handler;
				typedHandler(this, new InvokeEventArgs(args, returnValue));
			}

			/// <summary>
			/// Slot 0 is the output, seeded with null, and slot 1 is the input string. The order
			/// matters because the result is read back from args[0] after the script runs. With one
			/// input the array has length 2.
			/// </summary>
			public string Invoke(FieldReadOnly<string> IsStringWithoutQuotes)
			{
				var args = new Argument[2];
				// The explicit string-to-Field conversion turns null into a Field<string> that
				// serves as the output slot handed to the script.
				Field<string> RsQuotedString = (Field<string>)(string)null;
				args[0] = PrimitiveToArgument<String>(RsQuotedString);
				args[1] = PrimitiveToArgument<String>(IsStringWithoutQuotes);
				WrappedScript.Invoke(args);
				// The value is copied back from args[0] only when the field is not anchored. An
				// anchored field is returned as it stands.
				if (!RsQuotedString.IsAnchored)
				{
					RsQuotedString.Value = (string)args[0].Value;
				}
				return (string)RsQuotedString;
			}

			public class InvokeEventArgs : FunctionEventArgs
			{
				private string _RsQuotedString;
				private string _IsStringWithoutQuotes;

				internal InvokeEventArgs(Argument[] args, Argument returnValue) : base(args, returnValue)
				{
					// Convert.ChangeType returns null for a null value when the target is string,
					// so a null return value leaves _RsQuotedString null rather than throwing.
					_RsQuotedString = (string)Convert.ChangeType(returnValue.Value, typeof(string));
					// inParam1 comes from the first element of the array passed to the event, not
					// from the return value.
					_IsStringWithoutQuotes = (string)Convert.ChangeType(args[0].Value, typeof(string));
				}

				public virtual string result
				{
					get { return _RsQuotedString; }
					// The setter updates both the cached copy and the underlying return Argument.
					// A handler's change therefore reaches the Argument shared with the call, not
					// only this event object.
					set { _RsQuotedString = value; _returnValue.Value = value; }
				}

				public virtual string inParam1
				{
					get { return _IsStringWithoutQuotes; }
				}
			}
		}

		/// <summary>
		/// Typed wrapper for the form's GetBooleanString script: it takes a bool and returns the
		/// string the script produces for it.
		/// </summary>
		public class GetBooleanStringFunction : FunctionBase
		{
			/// <summary>
			/// The singleton slot is filled lazily by _Instance. The private constructor stops
			/// other code from creating further instances.
			/// </summary>
			private static GetBooleanStringFunction instance;
			private Dictionary<string, string> userProperties;
			private string documentation;


			/// <summary>
			/// Handlers here are registered with AttachType.Before, and those on
			/// InvokeAfterOriginal with AttachType.After. Removal passes only the handler, so both
			/// events use the same RemoveEventHandler call.
			/// </summary>
			public event InvokeEventHandler InvokeBeforeOriginal
			{
				add { AddEventHandler(value, AttachType.Before); }
				remove { RemoveEventHandler(value); }
			}

			public event InvokeEventHandler InvokeAfterOriginal
			{
				add { AddEventHandler(value, AttachType.After); }
				remove { RemoveEventHandler(value); }
			}

			private GetBooleanStringFunction() { }


			
			/// <summary>
			/// The script is resolved through root.Dictionary by the form name "SC_Install" and the
			/// function name on every read; it is not cached in a field.
			/// </summary>
			protected override Script WrappedScript
			{
				get { return root.Dictionary.Forms["SC_Install"].Functions["GetBooleanString"]; }
			}

			/// <summary>
			/// Marked non-CLS-compliant because a public identifier that starts with an underscore
			/// breaks CLS naming rules. Returns the one shared instance, created on first access.
			/// </summary>
			[CLSCompliant(false)]
			public static GetBooleanStringFunction _Instance
			{
				get
				{
					if (instance == null) instance = new GetBooleanStringFunction();
					return instance;
				}
			}

			public Dictionary<string, string> UserProperties
			{
				get
				{
					if (userProperties == null) userProperties = new Dictionary<string, string>();
					return userProperties;
				}
			}
			public string Documentation { get { if (documentation == null) documentation = ""; return documentation; } }

			public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);

			protected override void FireInvokeEvent(Argument[] args, Argument returnValue, Delegate handler)
			{
				var typedHandler = (InvokeEventHandler)handler;
				typedHandler(this, new InvokeEventArgs(args, returnValue));
			}

			/// <summary>
			/// args[0] holds the string result, seeded with null, and args[1] holds the bool input.
			/// For example, Invoke(true) packs [null, true] and returns the string found in slot 0
			/// after the script runs.
			/// </summary>
			public string Invoke(FieldReadOnly<bool> IbBooleanValue)
			{
				var args = new Argument[2];
				Field<string> RsBooleanString = (Field<string>)(string)null;
				args[0] = PrimitiveToArgument<String>(RsBooleanString);
				args[1] = PrimitiveToArgument<Boolean>(IbBooleanValue);
				WrappedScript.Invoke(args);
				if (!RsBooleanString.IsAnchored)
				{
					RsBooleanString.Value = (string)args[0].Value;
				}
				return (string)RsBooleanString;
			}

			public class InvokeEventArgs : FunctionEventArgs
			{
				private string _RsBooleanString;
				private bool _IbBooleanValue;

				internal InvokeEventArgs(Argument[] args, Argument returnValue) : base(args, returnValue)
				{
					_RsBooleanString = (string)Convert.ChangeType(returnValue.Value, typeof(string));
					// Converting to bool with Convert.ChangeType throws InvalidCastException when
					// the value is null, because bool is a value type. A string value such as
					// "True" is parsed to true.
					_IbBooleanValue = (bool)Convert.ChangeType(args[0].Value, typeof(bool));
				}

				public virtual string result
				{
					get { return _RsBooleanString; }
					// Writing result also sets _returnValue.Value, so the new string is stored on
					// the return Argument that the event was built from.
					set { _RsBooleanString = value; _returnValue.Value = value; }
				}

				public virtual bool inParam1
				{
					get { return _IbBooleanValue; }
				}
			}
		}

		/// <summary>
		/// Typed wrapper for the form's ReplaceString script. It takes a target string, the text to
		/// look for and its replacement, and returns one string.
		/// </summary>
		public class ReplaceStringFunction : FunctionBase
		{
			/// <summary>
			/// A shared instance created on the first read of _Instance. The private constructor
			/// below keeps it the only one.
			/// </summary>
			private static ReplaceStringFunction instance;
			private Dictionary<string, string> userProperties;
			private string documentation;


			public event InvokeEventHandler InvokeBeforeOriginal
			{
				add { AddEventHandler(value, AttachType.Before); }
				remove { RemoveEventHandler(value); }
			}

			public event InvokeEventHandler InvokeAfterOriginal
			{
				add { AddEventHandler(value, AttachType.After); }
				remove { RemoveEventHandler(value); }
			}

			private ReplaceStringFunction() { }


			
			protected override Script WrappedScript
			{
				// Resolved by name on every read, the same way as the other wrappers, but pointing
				// at the ReplaceString function of SC_Install.
				get { return root.Dictionary.Forms["SC_Install"].Functions["ReplaceString"]; }
			}

			[CLSCompliant(false)]
			public static ReplaceStringFunction _Instance
			{
				get
				{
					if (instance == null) instance = new ReplaceStringFunction();
					return instance;
				}
			}

			public Dictionary<string, string> UserProperties
			{
				get
				{
					if (userProperties == null) userProperties = new Dictionary<string, string>();
					return userProperties;
				}
			}
			public string Documentation { get { if (documentation == null) documentation = ""; return documentation; } }

			public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);

			protected override void FireInvokeEvent(Argument[] args, Argument returnValue, Delegate handler)
			{
				var typedHandler = (InvokeEventHandler)handler;
				typedHandler(this, new InvokeEventArgs(args, returnValue));
			}

			/// <summary>
			/// Builds a four-slot array: the result first, then the target, the search text and the
			/// replacement in parameter order. Reordering these would hand the script mismatched
			/// strings. For example, Invoke("a-b", "-", "+") packs [null, "a-b", "-", "+"] and
			/// returns the string read back from slot 0.
			/// </summary>
			public string Invoke(FieldReadOnly<string> IsTarget, FieldReadOnly<string> IsStringToReplace, FieldReadOnly<string> IsReplaceWith)
			{
				var args = new Argument[4];
				Field<string> RsResult = (Field<string>)(string)null;
				args[0] = PrimitiveToArgument<String>(RsResult);
				args[1] = PrimitiveToArgument<String>(IsTarget);
				args[2] = PrimitiveToArgument<String>(IsStringToReplace);
				args[3] = PrimitiveToArgument<String>(IsReplaceWith);
				WrappedScript.Invoke(args);
				// As in the other wrappers, an anchored RsResult keeps its own value and args[0]
				// is not copied into it.
				if (!RsResult.IsAnchored)
				{
					RsResult.Value = (string)args[0].Value;
				}
				return (string)RsResult;
			}

			public class InvokeEventArgs : FunctionEventArgs
			{
				private string _RsResult;
				private string _IsTarget;
				private string _IsStringToReplace;
				private string _IsReplaceWith;

				internal InvokeEventArgs(Argument[] args, Argument returnValue) : base(args, returnValue)
				{
					_RsResult = (string)Convert.ChangeType(returnValue.Value, typeof(string));
					// inParam1 to inParam3 map to args[0], args[1] and args[2] of the event's
					// array, in that order. Each is converted to string, and a null value stays
					// null.
					_IsTarget = (string)Convert.ChangeType(args[0].Value, typeof(string));
					_IsStringToReplace = (string)Convert.ChangeType(args[1].Value, typeof(string));
					_IsReplaceWith = (string)Convert.ChangeType(args[2].Value, typeof(string));
				}

				public virtual string result
				{
					get { return _RsResult; }
					// Updating result writes through to the return Argument as well as to the
					// cached field.
					set { _RsResult = value; _returnValue.Value = value; }
				}

				public virtual string inParam1
				{
					get { return _IsTarget; }
				}

				public virtual string inParam2
				{
					get { return _IsStringToReplace; }
				}

				public virtual string inParam3
				{
					get { return _IsReplaceWith; }
				}
			}
		}

		/// <summary>
		/// Wraps the form's TablesExist script, which takes no inputs and reports a bool.
		/// </summary>
		public class TablesExistFunction : FunctionBase
		{
			/// <summary>
			/// The lazily created singleton handed out by _Instance and by
			/// FormFunctions.TablesExist.
			/// </summary>
			private static TablesExistFunction instance;
			private Dictionary<string, string> userProperties;
			private string documentation;


			public event InvokeEventHandler InvokeBeforeOriginal
			{
				add { AddEventHandler(value, AttachType.Before); }
				remove { RemoveEventHandler(value); }
			}

			public event InvokeEventHandler InvokeAfterOriginal
			{
				add { AddEventHandler(value, AttachType.After); }
				remove { RemoveEventHandler(value); }
			}

			private TablesExistFunction() { }


			
			protected override Script WrappedScript
			{
				// Resolved on every read from the SC_Install form's function collection by the
				// name "TablesExist".
				get { return root.Dictionary.Forms["SC_Install"].Functions["TablesExist"]; }
			}

			[CLSCompliant(false)]
			public static TablesExistFunction _Instance
			{
				get
				{
					if (instance == null) instance = new TablesExistFunction();
					return instance;
				}
			}

			public Dictionary<string, string> UserProperties
			{
				get
				{
					if (userProperties == null) userProperties = new Dictionary<string, string>();
					return userProperties;
				}
			}
			public string Documentation { get { if (documentation == null) documentation = ""; return documentation; } }

			public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);

			protected override void FireInvokeEvent(Argument[] args, Argument returnValue, Delegate handler)
			{
				var typedHandler = (InvokeEventHandler)handler;
				typedHandler(this, new InvokeEventArgs(args, returnValue));
			}

			/// <summary>
			/// The single-element array holds only the bool output slot, seeded with false; there
			/// are no inputs to pack.
			/// </summary>
			public bool Invoke()
			{
				var args = new Argument[1];
				Field<bool> RbTablesExist = (Field<bool>)false;
				args[0] = PrimitiveToArgument<Boolean>(RbTablesExist);
				WrappedScript.Invoke(args);
				if (!RbTablesExist.IsAnchored)
				{
					// The unboxing cast requires args[0].Value to be a boxed bool: null throws
					// NullReferenceException and any other type throws InvalidCastException.
					RbTablesExist.Value = (bool)args[0].Value;
				}
				return (bool)RbTablesExist;
			}

			public class InvokeEventArgs : FunctionEventArgs
			{
				private bool _RbTablesExist;

				internal InvokeEventArgs(Argument[] args, Argument returnValue) : base(args, returnValue)
				{
					// There is no input to capture here. A null return value makes this conversion
					// throw, because bool is a value type.
					_RbTablesExist = (bool)Convert.ChangeType(returnValue.Value, typeof(bool));
				}

				public virtual bool result
				{
					get { return _RbTablesExist; }
					// Setting result writes the bool to both the cached field and the return
					// Argument.
					set { _RbTablesExist = value; _returnValue.Value = value; }
				}
			}
		}

		/// <summary>
		/// Lists the form's functions. Each property returns its class's shared singleton, so every
		/// FormFunctions object hands out the same wrapper instances. OriginalName records the
		/// Dexterity-side name, which can differ from the .NET property name, for example DQ and
		/// Dq.
		/// </summary>
		public class FormFunctions
		{
			/// <summary>
			/// protected internal restricts construction to this assembly and to derived types.
			/// </summary>
			protected internal FormFunctions() { }

			[OriginalName("CanUserInstall")]
			public ScInstallForm.CanUserInstallFunction CanUserInstall
			{
				get { return ScInstallForm.CanUserInstallFunction._Instance; }
			}
			[OriginalName("DQ")]
			public ScInstallForm.DqFunction Dq
			{
				// Returns the DqFunction singleton; its Invoke wraps a single string input and
				// returns the string the script writes to the output slot.
				get { return ScInstallForm.DqFunction._Instance; }
			}
			[OriginalName("GetBooleanString")]
			public ScInstallForm.GetBooleanStringFunction GetBooleanString
			{
				get { return ScInstallForm.GetBooleanStringFunction._Instance; }
			}
			[OriginalName("ReplaceString")]
			public ScInstallForm.ReplaceStringFunction ReplaceString
			{
				get { return ScInstallForm.ReplaceStringFunction._Instance; }
			}
			[OriginalName("TablesExist")]
			public ScInstallForm.TablesExistFunction TablesExist
			{
				get { return ScInstallForm.TablesExistFunction._Instance; }
			}
		}

		public partial class FormTables
		{
			/// <summary>
			/// Each field caches one table wrapper. It stays null until its property is first read,
			/// then holds the same instance for the life of this FormTables object.
			/// </summary>
			private ScRealTimeTable _ScRealTime;
			private ScWebCredTable _ScWebCred;
			private ScSmartistMapTable _ScSmartistMap;
			private ScSmartListsTable _ScSmartLists;
			private ScRealTimeOldTable _ScRealTimeOld;
			private ScExtenderBulkDataSourceTable _ScExtenderBulkDataSource;
			private ScOdbcDataSourceTable _ScOdbcDataSource;
			private ScOledbDataSourceTable _ScOledbDataSource;
			private ScXmlDataSourceTable _ScXmlDataSource;
			private ScMsCrmQueryDataSourceTable _ScMsCrmQueryDataSource;
			private ScInfoPathDataSourceTable _ScInfoPathDataSource;
			private ScSmartListDataSourceTable _ScSmartListDataSource;
			private ScMsGpQueryDataSourceTable _ScMsGpQueryDataSource;
			private ScExcel2003DataSourceTable _ScExcel2003DataSource;
			private ScExcel2007DataSourceTable _ScExcel2007DataSource;
			private ScTextFileDataSourceTable _ScTextFileDataSource;
			private ScFolderDataSourceTable _ScFolderDataSource;
			private ScMsCrmChangeDataSourceTable _ScMsCrmChangeDataSource;
			private ScMsGpChangeDataSourceTable _ScMsGpChangeDataSource;
			private ScMsGpRealTimeDataSourceAssociationTable _ScMsGpRealTimeDataSourceAssociation;
			private ScFormListTable _ScFormList;
			private ScProductSeriesListTable _ScProductSeriesList;
			private ScProductListTable _ScProductList;
			private ScTableFieldsListTable _ScTableFieldsList;
			private ScTableListTable _ScTableList;
			private ScMsCrmRealTimeDataSourceAssociationTable _ScMsCrmRealTimeDataSourceAssociation;
			private ScMapTasksRunMapTable _ScMapTasksRunMap;
			private ScTranslationTableTable _ScTranslationTable;
			private ScNodeListItemsStringsTable _ScNodeListItemsStrings;
			private ScActivityTable _ScActivity;
			private ScGpEntityLinkedMapsTable _ScGpEntityLinkedMaps;
			private ScGpEntityTable _ScGpEntity;
			private ScExtEntityTable _ScExtEntity;
			private ScExtEntityLinkedMapsTable _ScExtEntityLinkedMaps;
			private ScExtenderRealTimeDataSourceAssociationTable _ScExtenderRealTimeDataSourceAssociation;
			private ScExtenderChangeDataSourceTable _ScExtenderChangeDataSource;
			private ScMapLinTranslationTable _ScMapLinTranslation;
			private ScGpEntityFieldTable _ScGpEntityField;
			private ScGpEntityLinkedTableTable _ScGpEntityLinkedTable;
			private ScGpEntityLinkedTableFieldTable _ScGpEntityLinkedTableField;
			private ScGpEntityLinkedTableJoinFieldsTable _ScGpEntityLinkedTableJoinFields;
			private ScTriggerTasksTable _ScTriggerTasks;
			private ScRunHdrTable _ScRunHdr;
			private ScRunLnTable _ScRunLn;
			private ScMapEntityLookupTable _ScMapEntityLookup;
			private ScMapEntityLookupFieldTable _ScMapEntityLookupField;
			private ScCrmEntityTable _ScCrmEntity;
			private ScCrmEntityAttributesTable _ScCrmEntityAttributes;
			private ScCrmEntityLinkedMapsTable _ScCrmEntityLinkedMaps;
			private ScCrmEntitySubentitiesTable _ScCrmEntitySubentities;
			private ScCrmSubenityAttributesTable _ScCrmSubenityAttributes;
			private ScTriggerTable _ScTrigger;
			private ScTriggerEventsTable _ScTriggerEvents;
			private ScAdLinksTable _ScAdLinks;
			private ScMapSecurityTable _ScMapSecurity;
			private ScMapHdrTable _ScMapHdr;
			private ScMapKeyFieldsTable _ScMapKeyFields;
			private ScMapLinTable _ScMapLin;
			private ScMapLinColumnsTable _ScMapLinColumns;
			private ScMapLinColumnCodeTable _ScMapLinColumnCode;
			private ScMapCompaniesTable _ScMapCompanies;
			private ScSetupTable _ScSetup;
			private ScLanguageRefrenceTable _ScLanguageRefrence;
			private ScMapLinParamsTable _ScMapLinParams;
			private E1RegistrationTable _E1Registration;
			private ScMapTasksIoTable _ScMapTasksIo;
			private ScMapTasksRunFileTable _ScMapTasksRunFile;
			private ScMapTasksScriptTable _ScMapTasksScript;
			private ScMapTasksSendMailTable _ScMapTasksSendMail;
			private ScConStrTemplatesTable _ScConStrTemplates;
			private ScMessagesTable _ScMessages;
			private ScConstantsTable _ScConstants;
			private ScPermissionsTable _ScPermissions;
			private ScNodeSecurityTable _ScNodeSecurity;
			private ScCompanySecurityTable _ScCompanySecurity;
			private SyCompanyMstrTable _SyCompanyMstr;
			private ScNodeTypesTable _ScNodeTypes;
			private ScNodeParametersTable _ScNodeParameters;
			private ScNodeListItemsTable _ScNodeListItems;
			private ScGroupTable _ScGroup;
			private ScNodesTable _ScNodes;

			/// <summary>
			/// protected internal, like FormFunctions, so instances are created only within this
			/// assembly or by derived types.
			/// </summary>
			protected internal FormTables() { }

			/// <summary>
			/// Each getter creates its table wrapper for the form "SC_Install" on the first read
			/// and returns the cached one afterwards. OriginalName keeps the Dexterity table name,
			/// here SC_RealTime.
			/// </summary>
			[OriginalName("SC_RealTime")]
			public ScRealTimeTable ScRealTime
			{
				get
				{
					if (_ScRealTime == null) _ScRealTime = new ScRealTimeTable("SC_Install");
					return _ScRealTime;
				} 
			}
			[OriginalName("SC_WEB_CRED")]
			public ScWebCredTable ScWebCred
			{
				get
				{
					if (_ScWebCred == null) _ScWebCred = new ScWebCredTable("SC_Install");
					return _ScWebCred;
				} 
			}
			[OriginalName("SC_Smartist_Map")]
			public ScSmartistMapTable ScSmartistMap
			{
				get
				{
					if (_ScSmartistMap == null) _ScSmartistMap = new ScSmartistMapTable("SC_Install");
					return _ScSmartistMap;
				} 
			}
			[OriginalName("SC_SmartLists")]
			public ScSmartListsTable ScSmartLists
			{
				get
				{
					if (_ScSmartLists == null) _ScSmartLists = new ScSmartListsTable("SC_Install");
					return _ScSmartLists;
				} 
			}
			[OriginalName("SC_RealTimeOld")]
			public ScRealTimeOldTable ScRealTimeOld
			{
				get
				{
					if (_ScRealTimeOld == null) _ScRealTimeOld = new ScRealTimeOldTable("SC_Install");
					return _ScRealTimeOld;
				} 
			}
			[OriginalName("SC_ExtenderBulkDataSource")]
			public ScExtenderBulkDataSourceTable ScExtenderBulkDataSource
			{
				get
				{
					if (_ScExtenderBulkDataSource == null) _ScExtenderBulkDataSource = new ScExtenderBulkDataSourceTable("SC_Install");
					return _ScExtenderBulkDataSource;
				} 
			}
			/// <summary>
			/// The attribute preserves the mixed-case Dexterity name SC_ODBCDataSource, which the
			/// PascalCase property name does not carry.
			/// </summary>
			[OriginalName("SC_ODBCDataSource")]
			public ScOdbcDataSourceTable ScOdbcDataSource
			{
				get
				{
					if (_ScOdbcDataSource == null) _ScOdbcDataSource = new ScOdbcDataSourceTable("SC_Install");
					return _ScOdbcDataSource;
				} 
			}
			[OriginalName("SC_OLEDBDataSource")]
			public ScOledbDataSourceTable ScOledbDataSource
			{
				get
				{
					if (_ScOledbDataSource == null) _ScOledbDataSource = new ScOledbDataSourceTable("SC_Install");
					return _ScOledbDataSource;
				} 
			}
			[OriginalName("SC_XMLDataSource")]
			public ScXmlDataSourceTable ScXmlDataSource
			{
				get
				{
					if (_ScXmlDataSource == null) _ScXmlDataSource = new ScXmlDataSourceTable("SC_Install");
					return _ScXmlDataSource;
				} 
			}
			[OriginalName("SC_MsCrmQueryDataSource")]
			public ScMsCrmQueryDataSourceTable ScMsCrmQueryDataSource
			{
				get
				{
					if (_ScMsCrmQueryDataSource == null) _ScMsCrmQueryDataSource = new ScMsCrmQueryDataSourceTable("SC_Install");
					return _ScMsCrmQueryDataSource;
				} 
			}
			[OriginalName("SC_InfoPathDataSource")]
			public ScInfoPathDataSourceTable ScInfoPathDataSource
			{
				get
				{
					if (_ScInfoPathDataSource == null) _ScInfoPathDataSource = new ScInfoPathDataSourceTable("SC_Install");
					return _ScInfoPathDataSource;
				} 
			}
			[OriginalName("SC_SmartListDataSource")]
			public ScSmartListDataSourceTable ScSmartListDataSource
			{
				get
				{
					if (_ScSmartListDataSource == null) _ScSmartListDataSource = new ScSmartListDataSourceTable("SC_Install");
					return _ScSmartListDataSource;
				} 
			}
			[OriginalName("SC_MsGPQueryDataSource")]
			public ScMsGpQueryDataSourceTable ScMsGpQueryDataSource
			{
				get
				{
					if (_ScMsGpQueryDataSource == null) _ScMsGpQueryDataSource = new ScMsGpQueryDataSourceTable("SC_Install");
					return _ScMsGpQueryDataSource;
				} 
			}
			/// <summary>
			/// Same lazy pattern. The Excel 2003 and 2007 data source tables are separate wrappers
			/// with separate cache fields.
			/// </summary>
			[OriginalName("SC_Excel2003DataSource")]
			public ScExcel2003DataSourceTable ScExcel2003DataSource
			{
				get
				{
					if (_ScExcel2003DataSource == null) _ScExcel2003DataSource = new ScExcel2003DataSourceTable("SC_Install");
					return _ScExcel2003DataSource;
				} 
			}
			[OriginalName("SC_Excel2007DataSource")]
			public ScExcel2007DataSourceTable ScExcel2007DataSource
			{
				get
				{
					if (_ScExcel2007DataSource == null) _ScExcel2007DataSource = new ScExcel2007DataSourceTable("SC_Install");
					return _ScExcel2007DataSource;
				} 
			}
			[OriginalName("SC_TextFileDataSource")]
			public ScTextFileDataSourceTable ScTextFileDataSource
			{
				get
				{
					if (_ScTextFileDataSource == null) _ScTextFileDataSource = new ScTextFileDataSourceTable("SC_Install");
					return _ScTextFileDataSource;
				} 
			}
			[OriginalName("SC_FolderDataSource")]
			public ScFolderDataSourceTable ScFolderDataSource
			{
				get
				{
					if (_ScFolderDataSource == null) _ScFolderDataSource = new ScFolderDataSourceTable("SC_Install");
					return _ScFolderDataSource;
				} 
			}
			[OriginalName("SC_MsCRMChangeDataSource")]
			public ScMsCrmChangeDataSourceTable ScMsCrmChangeDataSource
			{
				get
				{
					if (_ScMsCrmChangeDataSource == null) _ScMsCrmChangeDataSource = new ScMsCrmChangeDataSourceTable("SC_Install");
					return _ScMsCrmChangeDataSource;
				} 
			}
			[OriginalName("SC_MsGPChangeDataSource")]
			public ScMsGpChangeDataSourceTable ScMsGpChangeDataSource
			{
				get
				{
					if (_ScMsGpChangeDataSource == null) _ScMsGpChangeDataSource = new ScMsGpChangeDataSourceTable("SC_Install");
					return _ScMsGpChangeDataSource;
				} 
			}
			/// <summary>
			/// The table wrapper is tied to the SC_Install form by the string passed to its
			/// constructor, as in every getter here.
			/// </summary>
			[OriginalName("SC_MsGpRealTimeDataSourceAssociation")]
			public ScMsGpRealTimeDataSourceAssociationTable ScMsGpRealTimeDataSourceAssociation
			{
				get
				{
					if (_ScMsGpRealTimeDataSourceAssociation == null) _ScMsGpRealTimeDataSourceAssociation = new ScMsGpRealTimeDataSourceAssociationTable("SC_Install");
					return _ScMsGpRealTimeDataSourceAssociation;
				} 
			}
			[OriginalName("SC_Form_List")]
			public ScFormListTable ScFormList
			{
				get
				{
					if (_ScFormList == null) _ScFormList = new ScFormListTable("SC_Install");
					return _ScFormList;
				} 
			}
			/// <summary>
			/// Same pattern for SC_Product_Series_List: the wrapper is created once per FormTables
			/// instance and returned from the cache on every later read.
			/// </summary>
			[OriginalName("SC_Product_Series_List")]
			public ScProductSeriesListTable ScProductSeriesList
			{
				get
				{
					if (_ScProductSeriesList == null) _ScProductSeriesList = new ScProductSeriesListTable("SC_Install");
					return _ScProductSeriesList;
				} 
			}
		}
	}
}
