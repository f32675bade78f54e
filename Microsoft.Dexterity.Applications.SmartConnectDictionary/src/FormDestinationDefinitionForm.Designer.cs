using System;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
	/// <summary>
	/// Code for the Destination Definition Window in the SmartConnect Application
	/// </summary>
	[OriginalName( "FormDestinationDefinition" )]
	public class FormDestinationDefinitionForm : IDisposable
	{
		//  Backing field and constructor for singleton access.
		static private FormDestinationDefinitionForm instance = null;
		protected FormDestinationDefinitionForm() { }
		internal static FormDestinationDefinitionForm Instance
		{
			get
			{
				if (instance == null) instance = new FormDestinationDefinitionForm();
				return instance;
			}
		}

		public bool IsOpen { get { return root.Dictionary.Forms["FormDestinationDefinition"].IsOpen; } }
		public bool IsChanged { get { return root.Dictionary.Forms["FormDestinationDefinition"].IsChanged; } set { root.Dictionary.Forms["FormDestinationDefinition"].IsChanged = value; } }

		public event System.ComponentModel.CancelEventHandler OpenBeforeOriginal { add { root.Dictionary.Forms[ "FormDestinationDefinition" ].OpenBeforeOriginal += value; } remove { root.Dictionary.Forms[ "FormDestinationDefinition" ].OpenBeforeOriginal -= value; } }
		public event EventHandler OpenAfterOriginal { add { root.Dictionary.Forms["FormDestinationDefinition"].OpenAfterOriginal += value; } remove { root.Dictionary.Forms["FormDestinationDefinition"].OpenAfterOriginal -= value; } }
		public event System.ComponentModel.CancelEventHandler CloseBeforeOriginal { add { root.Dictionary.Forms["FormDestinationDefinition"].CloseBeforeOriginal += value; } remove { root.Dictionary.Forms["FormDestinationDefinition"].CloseBeforeOriginal -= value; } }
		public event EventHandler CloseAfterOriginal { add { root.Dictionary.Forms["FormDestinationDefinition"].CloseAfterOriginal += value; } remove { root.Dictionary.Forms["FormDestinationDefinition"].CloseAfterOriginal -= value; } }
		public void Dispose() { Dispose(true); }
		protected virtual void Dispose( bool managedResources )
		{
			if (!managedResources) return;
			if (!Disposed_)
			{
				root.Dictionary.Forms.Remove(root.Dictionary.Forms["FormDestinationDefinition"]);
				Disposed_ = true; instance = null;
			}
		}
		private bool disposed = false;
		private bool Disposed_ { get { return disposed; } set { disposed = value; } }
		/// <summary>
		/// Here to mimic the way that Visual Studio does designers and do the same things as Dex
		/// </summary>
		[OriginalName("SmartConnect Define Destination")]
		public SmartConnectDefineDestinationWindow SmartConnectDefineDestination { get { if (_SmartConnectDefineDestination == null) _SmartConnectDefineDestination = new SmartConnectDefineDestinationWindow(); return _SmartConnectDefineDestination; } }
		private SmartConnectDefineDestinationWindow _SmartConnectDefineDestination;






		public void Open()
		{
			root.Dictionary.Forms[ "FormDestinationDefinition" ].Open();
		}
		public void Close()
		{
			root.Dictionary.Forms[ "FormDestinationDefinition" ].Close();
		}
		public void AddMenuHandler( EventHandler eventHandler, string menuItemName, string acceleratorKey )
		{
			root.Dictionary.Forms[ "FormDestinationDefinition" ].AddMenuHandler( eventHandler, menuItemName, acceleratorKey );
		}
		public void AddMenuHandler( EventHandler eventHandler, string menuItemName )
		{
			root.Dictionary.Forms[ "FormDestinationDefinition" ].AddMenuHandler( eventHandler, menuItemName, "" );
		}

		//  ---------------------------------------------------------------------- 
		//  Nested Window Objects
		//  ---------------------------------------------------------------------- 
		[OriginalName("SmartConnect Define Destination")]
		public class SmartConnectDefineDestinationWindow 
		{
			protected internal SmartConnectDefineDestinationWindow() { }
			public void Open()
			{
				root.Dictionary.Forms[ "FormDestinationDefinition" ].Windows[ "SmartConnect Define Destination" ].Open();
			}
			public void Close()
			{
				root.Dictionary.Forms[ "FormDestinationDefinition" ].Windows[ "SmartConnect Define Destination" ].Close();
			}
			public bool IsOpen { get { return root.Dictionary.Forms[ "FormDestinationDefinition" ].Windows[ "SmartConnect Define Destination" ].IsOpen; } }
			public bool IsChanged { get { return root.Dictionary.Forms[ "FormDestinationDefinition" ].Windows[ "SmartConnect Define Destination" ].IsChanged; } set { root.Dictionary.Forms[ "FormDestinationDefinition" ].Windows[ "SmartConnect Define Destination" ].IsChanged = value; } }
			public void PullFocus() { root.Dictionary.Forms[ "FormDestinationDefinition" ].Windows[ "SmartConnect Define Destination" ].PullFocus(); }
			public event System.ComponentModel.CancelEventHandler OpenBeforeOriginal { add { root.Dictionary.Forms[ "FormDestinationDefinition" ].Windows[ "SmartConnect Define Destination" ].OpenBeforeOriginal += value; } remove { root.Dictionary.Forms[ "FormDestinationDefinition" ].Windows[ "SmartConnect Define Destination" ].OpenBeforeOriginal -= value; } }
			public event EventHandler OpenAfterOriginal { add { root.Dictionary.Forms[ "FormDestinationDefinition" ].Windows[ "SmartConnect Define Destination" ].OpenAfterOriginal += value; } remove { root.Dictionary.Forms[ "FormDestinationDefinition" ].Windows[ "SmartConnect Define Destination" ].OpenAfterOriginal -= value; } }
			public event System.ComponentModel.CancelEventHandler CloseBeforeOriginal { add { root.Dictionary.Forms[ "FormDestinationDefinition" ].Windows[ "SmartConnect Define Destination" ].CloseBeforeOriginal += value; } remove { root.Dictionary.Forms[ "FormDestinationDefinition" ].Windows[ "SmartConnect Define Destination" ].CloseBeforeOriginal -= value; } }
			public event EventHandler CloseAfterOriginal { add { root.Dictionary.Forms[ "FormDestinationDefinition" ].Windows[ "SmartConnect Define Destination" ].CloseAfterOriginal += value; } remove { root.Dictionary.Forms[ "FormDestinationDefinition" ].Windows[ "SmartConnect Define Destination" ].CloseAfterOriginal -= value; } }
			public event System.ComponentModel.CancelEventHandler PrintBeforeOriginal { add { root.Dictionary.Forms[ "FormDestinationDefinition" ].Windows[ "SmartConnect Define Destination" ].PrintBeforeOriginal += value; } remove { root.Dictionary.Forms[ "FormDestinationDefinition" ].Windows[ "SmartConnect Define Destination" ].PrintBeforeOriginal -= value; } }
			public event EventHandler PrintAfterOriginal { add { root.Dictionary.Forms[ "FormDestinationDefinition" ].Windows[ "SmartConnect Define Destination" ].PrintAfterOriginal += value; } remove { root.Dictionary.Forms[ "FormDestinationDefinition" ].Windows[ "SmartConnect Define Destination" ].PrintAfterOriginal -= value; } }
			public event System.ComponentModel.CancelEventHandler ActivateBeforeOriginal { add { root.Dictionary.Forms[ "FormDestinationDefinition" ].Windows[ "SmartConnect Define Destination" ].ActivateBeforeOriginal += value; } remove { root.Dictionary.Forms[ "FormDestinationDefinition" ].Windows[ "SmartConnect Define Destination" ].ActivateBeforeOriginal -= value; } }
			public event EventHandler ActivateAfterOriginal { add { root.Dictionary.Forms[ "FormDestinationDefinition" ].Windows[ "SmartConnect Define Destination" ].ActivateAfterOriginal += value; } remove { root.Dictionary.Forms[ "FormDestinationDefinition" ].Windows[ "SmartConnect Define Destination" ].ActivateAfterOriginal -= value; } }
		}
		
		//  ---------------------------------------------------------------------- 
		//  Procedures
		//  ---------------------------------------------------------------------- 
		private readonly FormProcedures procedures = new FormProcedures();
		public class FormProcedures
		{
			protected internal FormProcedures() { }
		}
		public FormProcedures Procedures { get { return procedures; } }

		//  ---------------------------------------------------------------------- 
		//  Functions
		//  ---------------------------------------------------------------------- 
		private readonly FormFunctions functions = new FormFunctions();
		public class FormFunctions
		{
			protected internal FormFunctions() { }
		}
		public FormFunctions Functions { get { return functions; } }

		//  ---------------------------------------------------------------------- 
		//  Commands
		//  ---------------------------------------------------------------------- 
		private readonly FormCommands commands = new FormCommands();
		public class FormCommands
		{
			protected internal FormCommands() { }
		}
		public FormCommands Commands { get { return commands; } }
	}
}
