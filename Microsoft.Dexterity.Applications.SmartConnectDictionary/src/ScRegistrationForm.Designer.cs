using System;
using Microsoft.Dexterity.Bridge;
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
	[OriginalName("SC_Registration")]
	public partial class ScRegistrationForm : System.IDisposable
	{
		#region Form Auto-Properties
		[OriginalName("SmartConnect Registration")]
		public partial class SmartConnectRegistrationWindow
		{
			protected internal SmartConnectRegistrationWindow(){}
			public void Open() => root.Dictionary.Forms["SC_Registration"].Windows["SmartConnect Registration"].Open();
			public void Close() => root.Dictionary.Forms["SC_Registration"].Windows["SmartConnect Registration"].Close();
			public bool IsOpen
			{
				get
				{
					return root.Dictionary.Forms["SC_Registration"].Windows["SmartConnect Registration"].IsOpen;
				}
			}
			public bool IsChanged
			{
				get
				{
					return root.Dictionary.Forms["SC_Registration"].Windows["SmartConnect Registration"].IsChanged;
				}
				set
				{
					root.Dictionary.Forms["SC_Registration"].Windows["SmartConnect Registration"].IsChanged = value;
				}
			}
			public void PullFocus() => root.Dictionary.Forms["SC_Registration"].Windows["SmartConnect Registration"].PullFocus();
			public event System.ComponentModel.CancelEventHandler OpenBeforeOriginal
			{
				add
				{
					root.Dictionary.Forms["SC_Registration"].Windows["SmartConnect Registration"].OpenBeforeOriginal += value;
				}
				remove
				{
					root.Dictionary.Forms["SC_Registration"].Windows["SmartConnect Registration"].OpenBeforeOriginal -= value;
				}
			}
			public event System.EventHandler OpenAfterOriginal
			{
				add
				{
					root.Dictionary.Forms["SC_Registration"].Windows["SmartConnect Registration"].OpenAfterOriginal += value;
				}
				remove
				{
					root.Dictionary.Forms["SC_Registration"].Windows["SmartConnect Registration"].OpenAfterOriginal -= value;
				}
			}
			public event System.ComponentModel.CancelEventHandler CloseBeforeOriginal
			{
				add
				{
					root.Dictionary.Forms["SC_Registration"].Windows["SmartConnect Registration"].CloseBeforeOriginal += value;
				}
				remove
				{
					root.Dictionary.Forms["SC_Registration"].Windows["SmartConnect Registration"].CloseBeforeOriginal -= value;
				}
			}
			public event System.EventHandler CloseAfterOriginal
			{
				add
				{
					root.Dictionary.Forms["SC_Registration"].Windows["SmartConnect Registration"].CloseAfterOriginal += value;
				}
				remove
				{
					root.Dictionary.Forms["SC_Registration"].Windows["SmartConnect Registration"].CloseAfterOriginal -= value;
				}
			}
			public event System.ComponentModel.CancelEventHandler PrintBeforeOriginal
			{
				add
				{
					root.Dictionary.Forms["SC_Registration"].Windows["SmartConnect Registration"].PrintBeforeOriginal += value;
				}
				remove
				{
					root.Dictionary.Forms["SC_Registration"].Windows["SmartConnect Registration"].PrintBeforeOriginal -= value;
				}
			}
			public event System.EventHandler PrintAfterOriginal
			{
				add
				{
					root.Dictionary.Forms["SC_Registration"].Windows["SmartConnect Registration"].PrintAfterOriginal += value;
				}
				remove
				{
					root.Dictionary.Forms["SC_Registration"].Windows["SmartConnect Registration"].PrintAfterOriginal -= value;
				}
			}
			public event System.ComponentModel.CancelEventHandler ActivateBeforeOriginal
			{
				add
				{
					root.Dictionary.Forms["SC_Registration"].Windows["SmartConnect Registration"].ActivateBeforeOriginal += value;
				}
				remove
				{
					root.Dictionary.Forms["SC_Registration"].Windows["SmartConnect Registration"].ActivateBeforeOriginal -= value;
				}
			}
			public event System.EventHandler ActivateAfterOriginal
			{
				add
				{
					root.Dictionary.Forms["SC_Registration"].Windows["SmartConnect Registration"].ActivateAfterOriginal += value;
				}
				remove
				{
					root.Dictionary.Forms["SC_Registration"].Windows["SmartConnect Registration"].ActivateAfterOriginal -= value;
				}
			}
			[OriginalName("Site Name")]
			public FieldWithEvents<string> SiteName
			{
				get
				{
					return (FieldWithEvents<string>)(object)root.Dictionary.Forms["SC_Registration"].Windows["SmartConnect Registration"].Fields["Site Name"];
				}
			}
			[OriginalName("Max Number User In System")]
			public FieldWithEvents<short> MaxNumberUserInSystem
			{
				get
				{
					return (FieldWithEvents<short>)(object)root.Dictionary.Forms["SC_Registration"].Windows["SmartConnect Registration"].Fields["Max Number User In System"];
				}
			}
			[OriginalName("Registration_Keys[1]")]
			public FieldWithEvents<string> RegistrationKeys1
			{
				get
				{
					return (FieldWithEvents<string>)(object)root.Dictionary.Forms["SC_Registration"].Windows["SmartConnect Registration"].Fields["Registration_Keys[1]"];
				}
			}
			[OriginalName("Save Button")]
			public Microsoft.Dexterity.Bridge.PushButton SaveButton
			{
				get
				{
					return (Microsoft.Dexterity.Bridge.PushButton)(object)root.Dictionary.Forms["SC_Registration"].Windows["SmartConnect Registration"].Fields["Save Button"];
				}
			}
			[OriginalName("Cancel Button")]
			public Microsoft.Dexterity.Bridge.PushButton CancelButton
			{
				get
				{
					return (Microsoft.Dexterity.Bridge.PushButton)(object)root.Dictionary.Forms["SC_Registration"].Windows["SmartConnect Registration"].Fields["Cancel Button"];
				}
			}
		}
		#endregion
		private bool disposed;
		private SmartConnectRegistrationWindow _SmartConnectRegistration;
		protected ScRegistrationForm() {}
		static internal ScRegistrationForm Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new ScRegistrationForm();
				}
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
		public void Dispose() => Dispose(true);
		protected virtual void Dispose(bool managedResources)
		{
			if (!managedResources) return;
			if (!Disposed_)
			{
				root.Dictionary.Forms.Remove(root.Dictionary.Forms["SC_Registration"]);
				Disposed_ = true;
				instance = null;
			}
		}
		public bool IsOpen
		{
			get
			{
				return root.Dictionary.Forms["SC_Registration"].IsOpen;
			}
		}
		public bool IsChanged
		{
			get
			{
				return root.Dictionary.Forms["SC_Registration"].IsChanged;
			}
			set
			{
				root.Dictionary.Forms["SC_Registration"].IsChanged = value;
			}
		}
		public void Open() => root.Dictionary.Forms["SC_Registration"].Open();
		public void Close() => root.Dictionary.Forms["SC_Registration"].Close();
		public void AddMenuHandler(System.EventHandler eventHandler, string menuItemName, string acceleratorKey)
		{
			root.Dictionary.Forms["SC_Registration"].AddMenuHandler(eventHandler, menuItemName, acceleratorKey);
		}
		public void AddMenuHandler(System.EventHandler eventHandler, string menuItemName)
		{
			root.Dictionary.Forms["SC_Registration"].AddMenuHandler(eventHandler, menuItemName, "");
		}
		public event System.ComponentModel.CancelEventHandler OpenBeforeOriginal
		{
			add
			{
				root.Dictionary.Forms["SC_Registration"].OpenBeforeOriginal += value;
			}
			remove
			{
				root.Dictionary.Forms["SC_Registration"].OpenBeforeOriginal -= value;
			}
		}
		public event System.EventHandler OpenAfterOriginal
		{
			add
			{
				root.Dictionary.Forms["SC_Registration"].OpenAfterOriginal += value;
			}
			remove
			{
				root.Dictionary.Forms["SC_Registration"].OpenAfterOriginal -= value;
			}
		}
		public event System.ComponentModel.CancelEventHandler CloseBeforeOriginal
		{
			add
			{
				root.Dictionary.Forms["SC_Registration"].CloseBeforeOriginal += value;
			}
			remove
			{
				root.Dictionary.Forms["SC_Registration"].CloseBeforeOriginal -= value;
			}
		}
		public event System.EventHandler CloseAfterOriginal
		{
			add
			{
				root.Dictionary.Forms["SC_Registration"].CloseAfterOriginal += value;
			}
			remove
			{
				root.Dictionary.Forms["SC_Registration"].CloseAfterOriginal -= value;
			}
		}
		[OriginalName("SmartConnect Registration")]
		public SmartConnectRegistrationWindow SmartConnectRegistration
		{
			get
			{
				if (_SmartConnectRegistration == null)
				{
					_SmartConnectRegistration = new SmartConnectRegistrationWindow();
				}
				return _SmartConnectRegistration;
			}
		}
		public class FormProcedures
		{
			protected internal FormProcedures() {}
		}
		private FormProcedures procedures = new FormProcedures();
		public FormProcedures Procedures
		{
			get
			{
				return procedures;
			}
		}
		public class FormFunctions
		{
			protected internal FormFunctions() {}
		}
		private FormFunctions functions = new FormFunctions();
		public FormFunctions Functions
		{
			get
			{
				return functions;
			}
		}
		public class FormCommands
		{
			protected internal FormCommands() {}
		}
		private FormCommands commands = new FormCommands();
		public FormCommands Commands
		{
			get
			{
				return commands;
			}
		}
	}
}
