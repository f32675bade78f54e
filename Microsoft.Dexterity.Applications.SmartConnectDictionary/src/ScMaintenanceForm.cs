using Microsoft.Dexterity.Bridge;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
	/// <summary>
	/// The SC_Maintenance form in the SC dictionary.
	/// </summary>
	[OriginalName("SC_Maintenance")]
	public class ScMaintenanceForm : FormProxy, IDisposable
	{
		/// <summary>
		/// Stored procedures defined on the SC_Maintenance form.
		/// </summary>
		public class FormProcedures
		{
			protected internal FormProcedures()
			{
			}
		}

		/// <summary>
		/// Functions defined on the SC_Maintenance form.
		/// </summary>
		public class FormFunctions
		{
			protected internal FormFunctions()
			{
			}
		}

		/// <summary>
		/// Tables used directly on the SC_Maintenance form.
		/// </summary>
		public class FormTables
		{
			/// <summary>
			/// These are created on first access and tied to the SC_Maintenance form name, in the
			/// same way as the table wrappers on the other form.
			/// </summary>
			private SyCompanyMstrTable _SyCompanyMstr;
			private SopLineHistTable _SopLineHist;

			protected internal FormTables()
			{
			}
			/// <summary>
			/// Gets the SY_Company_MSTR table.
			/// </summary>
			[OriginalName("SY_Company_MSTR")]
			public SyCompanyMstrTable SyCompanyMstr
			{
				get
				{
					if (_SyCompanyMstr == null)
					{
						// The form name has to match the dictionary's form name exactly, because
						// the wrapper is opened in that form's context.
						_SyCompanyMstr = new SyCompanyMstrTable("SC_Maintenance");
					}
					return _SyCompanyMstr;
				}
			}
			/// <summary>
			/// Gets the SOP_LINE_HIST table.
			/// </summary>
			[OriginalName("SOP_LINE_HIST")]
			public SopLineHistTable SopLineHist
			{
				get
				{
					if (_SopLineHist == null)
					{
						_SopLineHist = new SopLineHistTable("SC_Maintenance");
					}
					return _SopLineHist;
				}
			}
		}

		/// <summary>
		/// Commands that may be executed on the SC_Maintenance form.
		/// </summary>
		public class FormCommands
		{
			protected internal FormCommands()
			{
			}
		}
		/// <summary>
		/// This holds the single shared proxy. Dispose sets it to null, so the next read of
		/// Instance builds a new proxy.
		/// </summary>
		private static ScMaintenanceForm instance = null;

		/// <summary>
		/// Disposes the proxy to the Dynamics GP form.
		/// </summary>
		public void Dispose()
		{
			// This always passes true, so the early return in the overload is reached only by a
			// subclass calling it with false.
			Dispose(true);
		}

		/// <summary>
		/// Disposes the proxy to the Dynamics GP form.
		/// </summary>
		/// <param name="managedResources">true to remove the form from the forms collection.</param>
		protected virtual void Dispose(bool managedResources)
		{
			// When managedResources is false, nothing is removed and the disposed flag stays
			// unset.
			if (!managedResources)
				return;
			// This guard makes repeated Dispose calls harmless: after the first call the form is
			// not looked up or removed again.
			if (!Disposed_)
			{
				// The form is looked up by name before removal, so the name has to match the one
				// used in the constructor.
				var form = root.Dictionary.Forms["SC_Maintenance"];
				root.Dictionary.Forms.Remove(form);
				Disposed_ = true;
				// Clearing the static field stops Instance from handing back a proxy whose form
				// has already been removed.
				instance = null;
			}
		}

		/// <summary>
		/// Each proxy starts out not disposed; a new instance created after a dispose starts with
		/// this flag cleared again.
		/// </summary>
		private bool disposed = false;
		private SmartConnectMaintenanceWindow _SmartConnectMaintenance;
		/// <summary>
		/// Gets an object that represents the procedures defined on the <see cref="ScMaintenanceForm"/> form.
		/// </summary>
		public FormProcedures Procedures => procedures;
		/// <summary>
		/// Gets an object that represents the functions defined on the <see cref="ScMaintenanceForm"/> form.
		/// </summary>
		public FormFunctions Functions => functions;
		/// <summary>
		/// Gets an object that represents the tables used directly on the <see cref="ScMaintenanceForm"/> form.
		/// </summary>
		public FormTables Tables => tables;
		/// <summary>
		/// Gets an object that represents the commands executed on the <see cref="ScMaintenanceForm"/> form.
		/// </summary>
		public FormCommands Commands => commands;

		/// <summary>
		/// These are created eagerly with the form and never replaced, so the Procedures,
		/// Functions, Tables and Commands properties are never null.
		/// </summary>
		private FormProcedures procedures = new FormProcedures();
		private FormFunctions functions = new FormFunctions();
		private FormTables tables = new FormTables();
		private FormCommands commands = new FormCommands();
		/// <summary>
		/// The protected constructor forces callers to go through Instance. It binds to the form
		/// named "SC_Maintenance", which must exist in the dictionary when this runs.
		/// </summary>
		protected ScMaintenanceForm() : base(root.Dictionary.Forms["SC_Maintenance"])
		{
		}

		/// <summary>
		/// The instance is created on first read and has no locking, so concurrent first reads
		/// could each build a proxy.
		/// </summary>
		internal static ScMaintenanceForm Instance
		{
			get
			{
				if (instance == null)
					instance = new ScMaintenanceForm();
				return instance;
			}
		}

		private bool Disposed_
		{
			get
			{
				return disposed;
			}
			set
			{
				disposed = value;
			}
		}
		/// <summary>
		/// Gets the SmartConnect Maintenance window.
		/// </summary>
		[OriginalName("SmartConnect Maintenance")]
		public SmartConnectMaintenanceWindow SmartConnectMaintenance
		{
			get
			{
				if (_SmartConnectMaintenance == null)
				{
					// The window wrapper is cached per form proxy. When the proxy is disposed and
					// rebuilt, the new proxy gets a new window wrapper.
					_SmartConnectMaintenance = new SmartConnectMaintenanceWindow();
				}
				return _SmartConnectMaintenance;
			}
		}

		/// <summary>
		/// Represents a window defined on the SC_Maintenance form.
		/// </summary>
		[OriginalName("SmartConnect Maintenance")]
		public class SmartConnectMaintenanceWindow : WindowProxy
		{
			/// <summary>
			/// The base constructor resolves the form and window by name, so both names must match
			/// the dictionary or the lookup fails here.
			/// </summary>
			protected internal SmartConnectMaintenanceWindow() : base(root.Dictionary.Forms["SC_Maintenance"].Windows["SmartConnect Maintenance"])
			{
			}
			/// <summary>
			/// Gets the (L) Create Functions local function.
			/// </summary>
			[OriginalName("(L) Create Functions")]
			public PushButton LocalCreateFunctions => (PushButton)root.Dictionary.Forms["SC_Maintenance"].Windows["SmartConnect Maintenance"].Fields["(L) Create Functions"];
			/// <summary>
			/// Gets the (L) Create Stored Procedures local function.
			/// </summary>
			[OriginalName("(L) Create Stored Procedures")]
			public PushButton LocalCreateStoredProcedures => (PushButton)root.Dictionary.Forms["SC_Maintenance"].Windows["SmartConnect Maintenance"].Fields["(L) Create Stored Procedures"];
			/// <summary>
			/// Gets the (L) Create Messages local function.
			/// </summary>
			[OriginalName("(L) Create Messages")]
			public PushButton LocalCreateMessages => (PushButton)root.Dictionary.Forms["SC_Maintenance"].Windows["SmartConnect Maintenance"].Fields["(L) Create Messages"];
			/// <summary>
			/// Gets the (L) Test COM local function.
			/// </summary>
			[OriginalName("(L) Test COM")]
			public PushButton LocalTestCom => (PushButton)root.Dictionary.Forms["SC_Maintenance"].Windows["SmartConnect Maintenance"].Fields["(L) Test COM"];
			/// <summary>
			/// Gets the SmartConnect Map ID field.
			/// </summary>
			[OriginalName("SmartConnect Map ID")]
			public FieldWithEvents<string> SmartConnectMapId => (FieldWithEvents<string>)root.Dictionary.Forms["SC_Maintenance"].Windows["SmartConnect Maintenance"].Fields["SmartConnect Map ID"];
			/// <summary>
			/// Gets the Text Field field.
			/// </summary>
			[OriginalName("Text Field")]
			public FieldWithEvents<string> TextField => (FieldWithEvents<string>)root.Dictionary.Forms["SC_Maintenance"].Windows["SmartConnect Maintenance"].Fields["Text Field"];
			/// <summary>
			/// Gets the (L) Check\Upgrade Tables local function.
			/// </summary>
			[OriginalName("(L) Check\\Upgrade Tables")]
			public PushButton LocalCheckUpgradeTables => (PushButton)root.Dictionary.Forms["SC_Maintenance"].Windows["SmartConnect Maintenance"].Fields["(L) Check\\Upgrade Tables"];
			/// <summary>
			/// Gets the OK Button field.
			/// </summary>
			[OriginalName("OK Button")]
			public PushButton OkButton => (PushButton)root.Dictionary.Forms["SC_Maintenance"].Windows["SmartConnect Maintenance"].Fields["OK Button"];
			/// <summary>
			/// Gets the (L) Unregister Triggers local function.
			/// </summary>
			[OriginalName("(L) Unregister Triggers")]
			public PushButton LocalUnregisterTriggers => (PushButton)root.Dictionary.Forms["SC_Maintenance"].Windows["SmartConnect Maintenance"].Fields["(L) Unregister Triggers"];
			/// <summary>
			/// Gets the (L) Create Cache local function.
			/// </summary>
			[OriginalName("(L) Create Cache")]
			public PushButton LocalCreateCache => (PushButton)root.Dictionary.Forms["SC_Maintenance"].Windows["SmartConnect Maintenance"].Fields["(L) Create Cache"];
			/// <summary>
			/// Gets the (L) Create Extender View local function.
			/// </summary>
			[OriginalName("(L) Create Extender View")]
			public PushButton LocalCreateExtenderView => (PushButton)root.Dictionary.Forms["SC_Maintenance"].Windows["SmartConnect Maintenance"].Fields["(L) Create Extender View"];
		}
	}
}
