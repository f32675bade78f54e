/*
 * Exposes the procedures and functions of the SC_Install form in the Dexterity dictionary as typed
 * .NET wrappers. FormProcedures hands out one lazily created wrapper per procedure. Each wrapper
 * looks up its script by name through root.Dictionary.Forms["SC_Install"] whenever WrappedScript
 * is read, then invokes it with an Argument array. Handlers added through the Before and After
 * events receive typed event args, which FireInvokeEvent builds from the raw arguments.
 * CanUserInstallFunction passes a single boolean field to its script and reads that field back
 * after the call, so callers get the script's answer as a bool.
 */
using System;
using System.Collections.Generic;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
	public partial class ScInstallForm : FormProxy
	{
		#region Public procedure and function classes
		/// <summary>
		/// Accessor object whose properties each return the shared wrapper for one SC_Install
		/// procedure; the attribute above each property records the script name it stands for, and
		/// no wrapper exists until its property is first read.
		/// </summary>
		public class FormProcedures
		{
			/// <summary>
			/// Protected internal, so code outside the assembly can only reach it through a derived
			/// type; the class holds no state, so every instance returns the same wrappers.
			/// </summary>
			protected internal FormProcedures() : base() {}

			/// <summary>
			/// Reading this property, like each one below it, goes through the wrapper's _Instance
			/// accessor: the first read creates the wrapper and every later read returns that same
			/// object.
			/// </summary>
			[OriginalName("AddConstants")]
			public AddConstantsProcedure AddConstants { get { return AddConstantsProcedure._Instance; } }

           	[OriginalName("AddConstringTemplate")]
			public AddConstringTemplateProcedure AddConstringTemplate { get { return AddConstringTemplateProcedure._Instance; } }

           	[OriginalName("AddGroupRecords")]
			public AddGroupRecordsProcedure AddGroupRecords { get { return AddGroupRecordsProcedure._Instance; } }

           	[OriginalName("AddMessages")]
			public AddMessagesProcedure AddMessages { get { return AddMessagesProcedure._Instance; } }

           	[OriginalName("AddNodeRecords")]
			public AddNodeRecordsProcedure AddNodeRecords { get { return AddNodeRecordsProcedure._Instance; } }

           	[OriginalName("AddNodeTypeRecords")]
			public AddNodeTypeRecordsProcedure AddNodeTypeRecords { get { return AddNodeTypeRecordsProcedure._Instance; } }

           	[OriginalName("AddParameterRecords")]
			public AddParameterRecordsProcedure AddParameterRecords { get { return AddParameterRecordsProcedure._Instance; } }

           	[OriginalName("AddTextToFile")]
			public AddTextToFileProcedure AddTextToFile { get { return AddTextToFileProcedure._Instance; } }

           	[OriginalName("CheckTables")]
			public CheckTablesProcedure CheckTables { get { return CheckTablesProcedure._Instance; } }

           	[OriginalName("CreateExtenderNodes")]
			public CreateExtenderNodesProcedure CreateExtenderNodes { get { return CreateExtenderNodesProcedure._Instance; } }

           	[OriginalName("CreateFunctions")]
			public CreateFunctionsProcedure CreateFunctions { get { return CreateFunctionsProcedure._Instance; } }

           	[OriginalName("CreateLists")]
			public CreateListsProcedure CreateLists { get { return CreateListsProcedure._Instance; } }

           	/// <summary>
           	/// CreateProcsMaster1 through CreateProcsMaster6 are distinct scripts with distinct
           	/// wrapper types; each property reaches only its own numbered script.
           	/// </summary>
           	[OriginalName("CreateProcsMaster1")]
			public CreateProcsMaster1Procedure CreateProcsMaster1 { get { return CreateProcsMaster1Procedure._Instance; } }

           	[OriginalName("CreateProcsMaster2")]
			public CreateProcsMaster2Procedure CreateProcsMaster2 { get { return CreateProcsMaster2Procedure._Instance; } }

           	[OriginalName("CreateProcsMaster3")]
			public CreateProcsMaster3Procedure CreateProcsMaster3 { get { return CreateProcsMaster3Procedure._Instance; } }

           	[OriginalName("CreateProcsMaster4")]
			public CreateProcsMaster4Procedure CreateProcsMaster4 { get { return CreateProcsMaster4Procedure._Instance; } }

           	[OriginalName("CreateProcsMaster5")]
			public CreateProcsMaster5Procedure CreateProcsMaster5 { get { return CreateProcsMaster5Procedure._Instance; } }

           	[OriginalName("CreateProcsMaster6")]
			public CreateProcsMaster6Procedure CreateProcsMaster6 { get { return CreateProcsMaster6Procedure._Instance; } }

           	[OriginalName("CreateProcsUpgrade")]
			public CreateProcsUpgradeProcedure CreateProcsUpgrade { get { return CreateProcsUpgradeProcedure._Instance; } }

           	[OriginalName("CreateStoredProcs")]
			public CreateStoredProcsProcedure CreateStoredProcs { get { return CreateStoredProcsProcedure._Instance; } }

           	[OriginalName("CreateTable")]
			public CreateTableProcedure CreateTable { get { return CreateTableProcedure._Instance; } }

           	[OriginalName("CreateTables")]
			public CreateTablesProcedure CreateTables { get { return CreateTablesProcedure._Instance; } }

           	[OriginalName("CreateUpGradeProcedures")]
			public CreateUpGradeProceduresProcedure CreateUpGradeProcedures { get { return CreateUpGradeProceduresProcedure._Instance; } }

           	[OriginalName("DefaultSetup")]
			public DefaultSetupProcedure DefaultSetup { get { return DefaultSetupProcedure._Instance; } }

           	[OriginalName("DropStoredProcsMaster")]
			public DropStoredProcsMasterProcedure DropStoredProcsMaster { get { return DropStoredProcsMasterProcedure._Instance; } }

           	[OriginalName("DropUpgradeProcs")]
			public DropUpgradeProcsProcedure DropUpgradeProcs { get { return DropUpgradeProcsProcedure._Instance; } }

           	[OriginalName("GenerateRecordFiles")]
			public GenerateRecordFilesProcedure GenerateRecordFiles { get { return GenerateRecordFilesProcedure._Instance; } }

           	[OriginalName("GrantPremissions")]
			public GrantPremissionsProcedure GrantPremissions { get { return GrantPremissionsProcedure._Instance; } }

           	[OriginalName("GrantPremissionsOnProcs")]
			public GrantPremissionsOnProcsProcedure GrantPremissionsOnProcs { get { return GrantPremissionsOnProcsProcedure._Instance; } }

           	[OriginalName("SaveConstant")]
			public SaveConstantProcedure SaveConstant { get { return SaveConstantProcedure._Instance; } }

           	[OriginalName("SaveConstringTemplate")]
			public SaveConstringTemplateProcedure SaveConstringTemplate { get { return SaveConstringTemplateProcedure._Instance; } }

           	[OriginalName("SaveGroup")]
			public SaveGroupProcedure SaveGroup { get { return SaveGroupProcedure._Instance; } }

           	[OriginalName("SaveListItem")]
			public SaveListItemProcedure SaveListItem { get { return SaveListItemProcedure._Instance; } }

           	[OriginalName("SaveMessage")]
			public SaveMessageProcedure SaveMessage { get { return SaveMessageProcedure._Instance; } }

           	[OriginalName("SaveNode")]
			public SaveNodeProcedure SaveNode { get { return SaveNodeProcedure._Instance; } }

           	[OriginalName("SaveNodeMaster1")]
			public SaveNodeMaster1Procedure SaveNodeMaster1 { get { return SaveNodeMaster1Procedure._Instance; } }

           	[OriginalName("SaveNodeMaster2")]
			public SaveNodeMaster2Procedure SaveNodeMaster2 { get { return SaveNodeMaster2Procedure._Instance; } }

           	[OriginalName("SaveNodeType")]
			public SaveNodeTypeProcedure SaveNodeType { get { return SaveNodeTypeProcedure._Instance; } }

           	[OriginalName("SaveParameter")]
			public SaveParameterProcedure SaveParameter { get { return SaveParameterProcedure._Instance; } }

           	[OriginalName("SaveParameter11")]
			public SaveParameter11Procedure SaveParameter11 { get { return SaveParameter11Procedure._Instance; } }

           	/// <summary>
           	/// The properties are listed in text order, so 10 through 17 come before 2; the numbers
           	/// pick separate scripts and imply no order of calls among them.
           	/// </summary>
           	[OriginalName("SaveParameterMaster1")]
			public SaveParameterMaster1Procedure SaveParameterMaster1 { get { return SaveParameterMaster1Procedure._Instance; } }

           	[OriginalName("SaveParameterMaster10")]
			public SaveParameterMaster10Procedure SaveParameterMaster10 { get { return SaveParameterMaster10Procedure._Instance; } }

           	[OriginalName("SaveParameterMaster11")]
			public SaveParameterMaster11Procedure SaveParameterMaster11 { get { return SaveParameterMaster11Procedure._Instance; } }

           	[OriginalName("SaveParameterMaster12")]
			public SaveParameterMaster12Procedure SaveParameterMaster12 { get { return SaveParameterMaster12Procedure._Instance; } }

           	[OriginalName("SaveParameterMaster13")]
			public SaveParameterMaster13Procedure SaveParameterMaster13 { get { return SaveParameterMaster13Procedure._Instance; } }

           	[OriginalName("SaveParameterMaster14")]
			public SaveParameterMaster14Procedure SaveParameterMaster14 { get { return SaveParameterMaster14Procedure._Instance; } }

           	[OriginalName("SaveParameterMaster15")]
			public SaveParameterMaster15Procedure SaveParameterMaster15 { get { return SaveParameterMaster15Procedure._Instance; } }

           	[OriginalName("SaveParameterMaster16")]
			public SaveParameterMaster16Procedure SaveParameterMaster16 { get { return SaveParameterMaster16Procedure._Instance; } }

           	[OriginalName("SaveParameterMaster17")]
			public SaveParameterMaster17Procedure SaveParameterMaster17 { get { return SaveParameterMaster17Procedure._Instance; } }

           	[OriginalName("SaveParameterMaster2")]
			public SaveParameterMaster2Procedure SaveParameterMaster2 { get { return SaveParameterMaster2Procedure._Instance; } }

           	[OriginalName("SaveParameterMaster3")]
			public SaveParameterMaster3Procedure SaveParameterMaster3 { get { return SaveParameterMaster3Procedure._Instance; } }

           	[OriginalName("SaveParameterMaster4")]
			public SaveParameterMaster4Procedure SaveParameterMaster4 { get { return SaveParameterMaster4Procedure._Instance; } }

           	[OriginalName("SaveParameterMaster5")]
			public SaveParameterMaster5Procedure SaveParameterMaster5 { get { return SaveParameterMaster5Procedure._Instance; } }

           	[OriginalName("SaveParameterMaster6")]
			public SaveParameterMaster6Procedure SaveParameterMaster6 { get { return SaveParameterMaster6Procedure._Instance; } }

           	[OriginalName("SaveParameterMaster7")]
			public SaveParameterMaster7Procedure SaveParameterMaster7 { get { return SaveParameterMaster7Procedure._Instance; } }

           	[OriginalName("SaveParameterMaster8")]
			public SaveParameterMaster8Procedure SaveParameterMaster8 { get { return SaveParameterMaster8Procedure._Instance; } }

           	[OriginalName("SaveParameterMaster9")]
			public SaveParameterMaster9Procedure SaveParameterMaster9 { get { return SaveParameterMaster9Procedure._Instance; } }

           	/// <summary>
           	/// UpgradeTables, LoadSmartConnectSecurity and AddMessages2 wrap scripts that are
           	/// called with no parameters, as their Invoke methods below show.
           	/// </summary>
           	[OriginalName("UpgradeTables")]
			public UpgradeTablesProcedure UpgradeTables { get { return UpgradeTablesProcedure._Instance; } }

           	[OriginalName("LoadSmartConnectSecurity")]
			public LoadSmartConnectSecurityProcedure LoadSmartConnectSecurity { get { return LoadSmartConnectSecurityProcedure._Instance; } }

           	[OriginalName("AddMessages2")]
			public AddMessages2Procedure AddMessages2 { get { return AddMessages2Procedure._Instance; } }
        }

        /// <summary>
        /// Wraps the CanUserInstall function of SC_Install; Invoke takes the answer from the single
        /// argument it passes in, not from a return value.
        /// </summary>
        public class CanUserInstallFunction : FunctionBase
        {
        	/// <summary>
        	/// Holds the one wrapper that _Instance hands out; it is null until the first read.
        	/// </summary>
        	private static CanUserInstallFunction instance;

        	/// <summary>
        	/// Private, so _Instance is the only way to get the wrapper, and every event handler
        	/// ends up attached to that one object.
        	/// </summary>
        	private CanUserInstallFunction() : base() {}

            /// <summary>
            /// Resolves the script by form and function name on every read, so the wrapper keeps no
            /// reference to the script between calls.
            /// </summary>
            protected override Script WrappedScript
            {
                get { return root.Dictionary.Forms["SC_Install"].Functions["CanUserInstall"]; }
            }
            [CLSCompliant(false)]
            public static CanUserInstallFunction _Instance
            {
            	get
            	{
            		// Lazy creation: the first read builds the wrapper and stores it, and later
            		// reads skip the constructor and return the stored object.
            		if (CanUserInstallFunction.instance == null)
            			CanUserInstallFunction.instance = new CanUserInstallFunction();
            		return CanUserInstallFunction.instance;
            	}
            }

			/// <summary>
			/// Hides the base handler type so subscribers receive the function-specific
			/// InvokeEventArgs with its typed result property.
			/// </summary>
			public new delegate void InvokeEventHandler(object sender, InvokeEventArgs e);

			/// <summary>
			/// Event data for CanUserInstall; it exposes the script's return value as a bool
			/// through result.
			/// </summary>
			public new class InvokeEventArgs : FunctionEventArgs
			{
				/// <summary>
				/// Cached copy of the return value, converted once when the event args are built.
				/// </summary>
				private Boolean _RbCanUserInstall;

				internal InvokeEventArgs(Argument[] args, Argument returnValue) : base(args, returnValue)
				{
					// Convert.ChangeType turns the raw return value into a Boolean, so a boxed
					// true stays true; a value it cannot convert makes it throw here, before the
					// handler is called.
					_RbCanUserInstall = (Boolean)Convert.ChangeType(returnValue.Value, typeof(Boolean));
				}
               	/// <summary>
               	/// Setting result updates both the cached bool and the underlying return Argument,
               	/// so a handler can change what the function reports; reading returns only the
               	/// cached copy.
               	/// </summary>
               	public virtual Boolean result
               	{
               		get { return _RbCanUserInstall; }
               		set
               		{
						_RbCanUserInstall = value;
               			_returnValue.Value = value;
               		}
               	}
			}

			/// <summary>
			/// Handlers added here are attached with AttachType.Before, so they run ahead of the
			/// CanUserInstall script.
			/// </summary>
			public new event InvokeEventHandler InvokeBeforeOriginal
			{
				add { base.AddEventHandler(value, AttachType.Before); }
				// Removal passes only the handler, with no attach type, and the same call is used
				// in both events.
				remove { base.RemoveEventHandler(value); }
			}

			/// <summary>
			/// Same registration path as InvokeBeforeOriginal but with AttachType.After, so these
			/// handlers run once the script has produced its value and can replace it through
			/// result.
			/// </summary>
			public new event InvokeEventHandler InvokeAfterOriginal
			{
				add { base.AddEventHandler(value, AttachType.After); }
				remove { base.RemoveEventHandler(value); }
			}

			/// <summary>
			/// Both fields start null and are filled the first time the properties below read them.
			/// </summary>
			private Dictionary<String, String> userProperties;
			private String documentation;

			/// <summary>
			/// Gets the dictionary to store user-defined properties (such as PreserveOnModify)
			/// for this operation.
			/// </summary>
			/// <value>The user properties.</value>
			public Dictionary<String, String> UserProperties
			{
				// The null-coalescing assignment creates the dictionary once and returns that
				// instance afterwards, so entries callers add stay on this wrapper.
				get { return userProperties ?? (userProperties = new Dictionary<String, String>()); }
			}

			/// <summary>
			/// Gets the documentation for this operation.
			/// </summary>
			/// <remarks>
			/// Only available if compiled with the DOC option.
			/// </remarks>
			/// <value>The documentation for this operation.</value>
			public String Documentation { get { return documentation ?? (documentation = ""); } }

			/// <summary>
			/// Called once for each registered handler; the cast relies on handlers having been
			/// added through the typed events above, so a delegate of any other type throws
			/// InvalidCastException.
			/// </summary>
			protected override void FireInvokeEvent(Argument[] args, Argument returnValue, Delegate handler)
			{
				InvokeEventHandler typedHandler = (InvokeEventHandler)handler;
				// A new InvokeEventArgs is built for every handler call, converting the return
				// value as it stands at that moment.
				typedHandler(this, new InvokeEventArgs(args, returnValue));
			}


			/// <summary>
			/// Calls the CanUserInstall script and returns its answer as a bool; the only input the
			/// script receives is one boolean argument starting at false.
			/// </summary>
			public bool Invoke()
			{
				// One slot, matching the single parameter the script is called with.
				var argList = new Argument[1];
				// The script receives this initial false value in its argument.
				var rbCanUserInstall = new Field<bool>(false);

				// PrimitiveToArgument wraps the field into the Argument form that Script.Invoke
				// takes.
				argList[0] = base.PrimitiveToArgument(rbCanUserInstall);

				WrappedScript.Invoke(argList);
				// An anchored field is left as it is; otherwise the value the script left in
				// argList[0] is copied into the field, so the return below reflects what the
				// script wrote.
				if (!(rbCanUserInstall).IsAnchored)
					(rbCanUserInstall).Value = (bool)(argList[0].Value);

				// The bool conversion reads the field's current value, either the anchored one or
				// the one just copied back.
				return (bool)(rbCanUserInstall);
			}
        }

        public partial class DqFunction : FunctionBase
        {
        	/// <summary>
        	/// The single shared DQ wrapper, created by _Instance on its first read.
        	/// </summary>
        	private static DqFunction instance;

        	private DqFunction() : base() {}

            /// <summary>
            /// Resolves the DQ function of SC_Install by name each time the property is read.
            /// </summary>
            protected override Script WrappedScript
            {
                get { return root.Dictionary.Forms["SC_Install"].Functions["DQ"]; }
            }
            [CLSCompliant(false)]
            public static DqFunction _Instance
            {
            	// Same lazy pattern as CanUserInstallFunction: the first read creates the wrapper
            	// and later reads return it.
            	get
            	{
            		if (DqFunction.instance == null)
            			DqFunction.instance = new DqFunction();
            		return DqFunction.instance;
            	}
            }

			/// <summary>
			/// Handlers attach with AttachType.Before and run ahead of the DQ script.
			/// </summary>
			public new event InvokeEventHandler InvokeBeforeOriginal
			{
				add { base.AddEventHandler(value, AttachType.Before); }
				remove { base.RemoveEventHandler(value); }
			}

			/// <summary>
			/// Handlers attach with AttachType.After and run once the DQ script has finished.
			/// </summary>
			public new event InvokeEventHandler InvokeAfterOriginal
			{
				add { base.AddEventHandler(value, AttachType.After); }
				remove { base.RemoveEventHandler(value); }
			}
		}
        #endregion

        #region Public procedure classes
		public partial class UpgradeTablesProcedure : ProcedureBase
		{
			/// <summary>
			/// Private, so the only way to get an UpgradeTablesProcedure is through _Instance.
			/// </summary>
			private UpgradeTablesProcedure() : base() {}

            /// <summary>
            /// Looks up the UpgradeTables procedure of SC_Install by name on every read.
            /// </summary>
            protected override Script WrappedScript
            {
                get { return root.Dictionary.Forms["SC_Install"].Procedures["UpgradeTables"]; }
            }
            [CLSCompliant(false)]
            public static UpgradeTablesProcedure _Instance
            {
            	get
            	{
            		// The first read stores the new wrapper in instance, and every later read
            		// returns that stored wrapper.
            		if (instance == null)
            			instance = new UpgradeTablesProcedure();
            		return instance;
            	}
            }

			/// <summary>
			/// Handler type for this procedure's events; its args carry only the argument array,
			/// because a procedure call has no return value.
			/// </summary>
			public new delegate void InvokeEventHandler(object sender, InvokeEventArgs e);

			public new class InvokeEventArgs : ProcedureEventArgs
			{
				internal InvokeEventArgs(Argument[] args) : base(args) {}
			}

			/// <summary>
			/// Handlers attach with AttachType.Before and run ahead of the UpgradeTables script.
			/// </summary>
			public new event InvokeEventHandler InvokeBeforeOriginal
			{
				add { base.AddEventHandler(value, AttachType.Before); }
				remove { base.RemoveEventHandler(value); }
			}

			/// <summary>
			/// Handlers attach with AttachType.After and run once the UpgradeTables script has
			/// finished.
			/// </summary>
			public new event InvokeEventHandler InvokeAfterOriginal
			{
				add { base.AddEventHandler(value, AttachType.After); }
				remove { base.RemoveEventHandler(value); }
			}

			/// <summary>
			/// Gets the dictionary to store user-defined properties (such as PreserveOnModify)
			/// for this operation.
			/// </summary>
			/// <value>The user properties.</value>
			public Dictionary<String, String> UserProperties
			{
				// Created on first read and reused afterwards, so properties stored here last as
				// long as the wrapper.
				get { return userProperties ?? (userProperties = new Dictionary<String, String>()); }
			}

			/// <summary>
			/// Gets the documentation for this operation.
			/// </summary>
			/// <remarks>
			/// Only available if compiled with the DOC option.
			/// </remarks>
			/// <value>The documentation for this operation.</value>
			public String Documentation { get { return documentation ?? (documentation = ""); } }

			/// <summary>
			/// Procedure form of event dispatch: no return value is passed, and each handler gets
			/// new event args over the same argument array.
			/// </summary>
			protected override void FireInvokeEvent(Argument[] args, Delegate handler)
			{
				InvokeEventHandler typedHandler = (InvokeEventHandler)handler;
				typedHandler(this, new InvokeEventArgs(args));
			}


			/// <summary>
			/// Runs UpgradeTables and returns nothing to the caller.
			/// </summary>
			public void Invoke()
			{
				// An empty Argument array is passed because the script is called with no
				// parameters.
				var argList = new Argument[0];
				WrappedScript.Invoke(argList);
			}
		}

		/// <summary>
		/// Wraps LoadSmartConnectSecurity using the same pattern as UpgradeTablesProcedure: a lazy
		/// singleton, a lookup by name, Before and After events, and a parameterless Invoke.
		/// </summary>
		public class LoadSmartConnectSecurityProcedure : ProcedureBase
		{
			/// <summary>
			/// The one wrapper returned by _Instance; it is null until the first read.
			/// </summary>
			private static LoadSmartConnectSecurityProcedure instance;

			private LoadSmartConnectSecurityProcedure() : base() {}

            protected override Script WrappedScript
            {
                // Finds the LoadSmartConnectSecurity procedure on SC_Install by name each time the
                // script is needed.
                get { return root.Dictionary.Forms["SC_Install"].Procedures["LoadSmartConnectSecurity"]; }
            }
            [CLSCompliant(false)]
            public static LoadSmartConnectSecurityProcedure _Instance
            {
            	get
            	{
            		// Created only when no wrapper exists yet, so handlers attached to the first
            		// instance stay in effect for every caller.
            		if (instance == null)
            			instance = new LoadSmartConnectSecurityProcedure();
            		return instance;
            	}
            }

			public new delegate void InvokeEventHandler(object sender, InvokeEventArgs e);

			public new class InvokeEventArgs : ProcedureEventArgs
			{
				internal InvokeEventArgs(Argument[] args) : base(args) {}
			}

			public new event InvokeEventHandler InvokeBeforeOriginal
			{
				add { base.AddEventHandler(value, AttachType.Before); }
				remove { base.RemoveEventHandler(value); }
			}

			public new event InvokeEventHandler InvokeAfterOriginal
			{
				add { base.AddEventHandler(value, AttachType.After); }
				remove { base.RemoveEventHandler(value); }
			}

			/// <summary>
			/// Storage for this wrapper alone; each procedure class keeps its own properties
			/// dictionary and documentation text.
			/// </summary>
			private Dictionary<String, String> userProperties;
			private String documentation;

			/// <summary>
			/// Gets the dictionary to store user-defined properties (such as PreserveOnModify)
			/// for this operation.
			/// </summary>
			/// <value>The user properties.</value>
			public Dictionary<String, String> UserProperties
			{
				// Builds the dictionary on first access and returns the same instance on every
				// later access.
				get { return userProperties ?? (userProperties = new Dictionary<String, String>()); }
			}

			/// <summary>
			/// Gets the documentation for this operation.
			/// </summary>
			/// <remarks>
			/// Only available if compiled with the DOC option.
			/// </remarks>
			/// <value>The documentation for this operation.</value>
			public String Documentation { get { return documentation ?? (documentation = ""); } }

			/// <summary>
			/// The cast relies on handlers having come through this class's typed events; each call
			/// wraps the arguments in new event args.
			/// </summary>
			protected override void FireInvokeEvent(Argument[] args, Delegate handler)
			{
				InvokeEventHandler typedHandler = (InvokeEventHandler)handler;
				typedHandler(this, new InvokeEventArgs(args));
			}


			/// <summary>
			/// Runs LoadSmartConnectSecurity with no parameters and no result.
			/// </summary>
			public void Invoke()
			{
				// An empty argument list is passed because the script takes no parameters through
				// this wrapper.
				var argList = new Argument[0];
				WrappedScript.Invoke(argList);
			}
		}

		/// <summary>
		/// Wraps AddMessages2 on SC_Install with the same singleton, event and parameterless Invoke
		/// pattern as the two procedure wrappers above.
		/// </summary>
		public class AddMessages2Procedure : ProcedureBase
		{
			private static AddMessages2Procedure instance;

			private AddMessages2Procedure() : base() {}

            protected override Script WrappedScript
            {
                // Looks up the AddMessages2 procedure by name on every read, so the script
                // reference is not kept between calls.
                get { return root.Dictionary.Forms["SC_Install"].Procedures["AddMessages2"]; }
            }
            [CLSCompliant(false)]
            public static AddMessages2Procedure _Instance
            {
            	// The first read creates and stores the wrapper, and later reads return the stored
            	// one.
            	get
            	{
            		if (instance == null)
            			instance = new AddMessages2Procedure();
            		return instance;
            	}
            }

			public new delegate void InvokeEventHandler(object sender, InvokeEventArgs e);

			public new class InvokeEventArgs : ProcedureEventArgs
			{
				internal InvokeEventArgs(Argument[] args) : base(args) {}
			}

			/// <summary>
			/// Handlers attach with AttachType.Before and run ahead of the AddMessages2 script.
			/// </summary>
			public new event InvokeEventHandler InvokeBeforeOriginal
			{
				add { base.AddEventHandler(value, AttachType.Before); }
				remove { base.RemoveEventHandler(value); }
			}

			/// <summary>
			/// Handlers attach with AttachType.After and run once AddMessages2 has finished.
			/// </summary>
			public new event InvokeEventHandler InvokeAfterOriginal
			{
				add { base.AddEventHandler(value, AttachType.After); }
				remove { base.RemoveEventHandler(value); }
			}

			/// <summary>
			/// Both fields stay null until the properties below first read them.
			/// </summary>
			private Dictionary<String, String> userProperties;
			private String documentation;

			/// <summary>
			/// Gets the dictionary to store user-defined properties (such as PreserveOnModify)
			/// for this operation.
			/// </summary>
			/// <value>The user properties.</value>
			public Dictionary<String, String> UserProperties
			{
				// Lazily created dictionary, kept on this wrapper for its lifetime.
				get { return userProperties ?? (userProperties = new Dictionary<String, String>()); }
			}

			/// <summary>
			/// Gets the documentation for this operation.
			/// </summary>
			/// <remarks>
			/// Only available if compiled with the DOC option.
			/// </remarks>
			/// <value>The documentation for this operation.</value>
			public String Documentation { get { return documentation ?? (documentation = ""); } }

			/// <summary>
			/// Dispatches to one handler at a time, casting it to this class's handler type and
			/// passing new event args over the raw arguments.
			/// </summary>
			protected override void FireInvokeEvent(Argument[] args, Delegate handler)
			{
				InvokeEventHandler typedHandler = (InvokeEventHandler)handler;
				typedHandler(this, new InvokeEventArgs(args));
			}


			/// <summary>
			/// Runs AddMessages2; registered Before and After handlers are called around the
			/// script.
			/// </summary>
			public void Invoke()
			{
				// The zero-length array matches a call with no parameters.
				var argList = new Argument[0];
				WrappedScript.Invoke(argList);
			}
		}
		#endregion
	}
}
