/*
 * Wraps the dictionary form "SC_AD_Links" and its window "LinkADAccount" for .NET code. Each
 * member resolves the form, window or field by name through DictionaryRoot.Dictionary at the
 * moment of use and forwards to it, so the wrapper keeps no form data of its own. The form wrapper
 * is a lazily created shared instance. Dispose removes the form from the dictionary's Forms
 * collection and clears that instance, so the next Instance access builds a new one.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
	// Form SC_AD_Links
	[OriginalName("SC_AD_Links")]
	public class ScAdLinksForm : IDisposable
	{
		/// <summary>
		/// Shared cache behind Instance. It is null until first access and is reset to null by
		/// Dispose.
		/// </summary>
		private static ScAdLinksForm instance = null;
		private bool disposed = false;

		/// <summary>
		/// Add and remove pass the handler straight to the dictionary form's event, so
		/// unsubscribing needs the same delegate that was subscribed; the wrapper keeps no handler
		/// list.
		/// </summary>
		public event CancelEventHandler OpenBeforeOriginal
		{
			add { DictionaryRoot.Dictionary.Forms["SC_AD_Links"].OpenBeforeOriginal += value; }
			remove { DictionaryRoot.Dictionary.Forms["SC_AD_Links"].OpenBeforeOriginal -= value; }
		}

		public event EventHandler OpenAfterOriginal
		{
			add { DictionaryRoot.Dictionary.Forms["SC_AD_Links"].OpenAfterOriginal += value; }
			remove { DictionaryRoot.Dictionary.Forms["SC_AD_Links"].OpenAfterOriginal -= value; }
		}

		public event CancelEventHandler CloseBeforeOriginal
		{
			add { DictionaryRoot.Dictionary.Forms["SC_AD_Links"].CloseBeforeOriginal += value; }
			remove { DictionaryRoot.Dictionary.Forms["SC_AD_Links"].CloseBeforeOriginal -= value; }
		}

		public event EventHandler CloseAfterOriginal
		{
			add { DictionaryRoot.Dictionary.Forms["SC_AD_Links"].CloseAfterOriginal += value; }
			remove { DictionaryRoot.Dictionary.Forms["SC_AD_Links"].CloseAfterOriginal -= value; }
		}
		
		public void Dispose()
		{
			Dispose(true);
		}
		
		/// <summary>
		/// Only the managed path does work; a call with false returns at once. The Disposed_ check
		/// makes a second call do nothing, so the form is removed once, and clearing instance
		/// afterwards lets Instance create a fresh wrapper.
		/// </summary>
		protected virtual void Dispose(bool managedResources)
		{
			if (!managedResources)
				return;
				
			if (!Disposed_)
			{
				// Removal happens before the flag is set, so if Remove throws, the flag stays
				// false and a later Dispose tries again.
				DictionaryRoot.Dictionary.Forms.Remove(DictionaryRoot.Dictionary.Forms["SC_AD_Links"]);
				Disposed_ = true;
				instance = null;
			}
		}
		
		/// <summary>
		/// The Procedures, Functions and Commands holders are created with each form wrapper and
		/// live as long as it does.
		/// </summary>
		private FormProcedures procedures = new FormProcedures();

		public FormProcedures Procedures
		{
			get { return procedures; }
		}
		
		private FormFunctions functions = new FormFunctions();

		public FormFunctions Functions
		{
			get { return functions; }
		}
		
		private FormCommands commands = new FormCommands();

		public FormCommands Commands
		{
			get { return commands; }
		}
		
		/// <summary>
		/// The constructor is protected, so code outside the class and its subclasses must go
		/// through Instance to get the shared wrapper.
		/// </summary>
		protected ScAdLinksForm() {}


		
		/// <summary>
		/// The wrapper is created on first access and returned on later ones until Dispose sets
		/// instance back to null.
		/// </summary>
		internal static ScAdLinksForm Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new ScAdLinksForm();
				}
				return instance;
			}
		}
		
		/// <summary>
		/// Reads the live state from the dictionary form on every access rather than caching it.
		/// </summary>
		public bool IsOpen
		{
			get { return DictionaryRoot.Dictionary.Forms["SC_AD_Links"].IsOpen; }
		}
		
		public bool IsChanged
		{
			get { return DictionaryRoot.Dictionary.Forms["SC_AD_Links"].IsChanged; }
			set { DictionaryRoot.Dictionary.Forms["SC_AD_Links"].IsChanged = value; }
		}

		private bool Disposed_
		{
			get { return disposed; }
			set { disposed = value; }
		}

	// Window LinkADAccount
	private LinkAdAccountWindow _LinkAdAccount;

	/// <summary>
	/// Built on first access and reused for the life of this form wrapper; a new form wrapper
	/// created after Dispose starts with its own.
	/// </summary>
	[OriginalName("LinkADAccount")]
	public LinkAdAccountWindow LinkAdAccount
	{
		get 
		{
			if (_LinkAdAccount == null)
			{
				_LinkAdAccount = new LinkAdAccountWindow();
			}
			return _LinkAdAccount;
		}
	}

		public void Open()
		{
			DictionaryRoot.Dictionary.Forms["SC_AD_Links"].Open();
		}

		public void Close()
		{
			DictionaryRoot.Dictionary.Forms["SC_AD_Links"].Close();
		}

		public void AddMenuHandler(EventHandler eventHandler, string menuItemName, string acceleratorKey)
		{
			DictionaryRoot.Dictionary.Forms["SC_AD_Links"].AddMenuHandler(eventHandler, menuItemName, acceleratorKey);
		}

		/// <summary>
		/// Same as the three-argument overload, but passes an empty string as the accelerator key.
		/// </summary>
		public void AddMenuHandler(EventHandler eventHandler, string menuItemName)
		{
			DictionaryRoot.Dictionary.Forms["SC_AD_Links"].AddMenuHandler(eventHandler, menuItemName, "");
		}

	/// <summary>
	/// Window wrapper for "LinkADAccount". Like the form wrapper, each member resolves the form and
	/// then the window by name on every call, so it holds no reference to a particular form
	/// wrapper.
	/// </summary>
	[OriginalName("LinkADAccount")]
		public class LinkAdAccountWindow
		{
			protected internal LinkAdAccountWindow() {}


	    public void Open()
	    {
	        DictionaryRoot.Dictionary.Forms["SC_AD_Links"].Windows["LinkADAccount"].Open();
	    }
	    
	    public void Close()
	    {
	        DictionaryRoot.Dictionary.Forms["SC_AD_Links"].Windows["LinkADAccount"].Close();
	    }

	    public bool IsOpen
	    {
	        get { return DictionaryRoot.Dictionary.Forms["SC_AD_Links"].Windows["LinkADAccount"].IsOpen; }
	    }

	    public bool IsChanged
	    {
	        get { return DictionaryRoot.Dictionary.Forms["SC_AD_Links"].Windows["LinkADAccount"].IsChanged; }
	        set { DictionaryRoot.Dictionary.Forms["SC_AD_Links"].Windows["LinkADAccount"].IsChanged = value; }
	    }

	    public void PullFocus()
	    {
	        DictionaryRoot.Dictionary.Forms["SC_AD_Links"].Windows["LinkADAccount"].PullFocus();
	    }

		/// <summary>
		/// As with the form events, handlers attach directly to the dictionary window. The Print
		/// and Activate pairs below follow the same pattern: the Before events take a
		/// CancelEventHandler and the After events a plain EventHandler.
		/// </summary>
		public event CancelEventHandler OpenBeforeOriginal
		{
			add { DictionaryRoot.Dictionary.Forms["SC_AD_Links"].Windows["LinkADAccount"].OpenBeforeOriginal += value; }
			remove { DictionaryRoot.Dictionary.Forms["SC_AD_Links"].Windows["LinkADAccount"].OpenBeforeOriginal -= value; }
		}

		public event EventHandler OpenAfterOriginal
		{
			add { DictionaryRoot.Dictionary.Forms["SC_AD_Links"].Windows["LinkADAccount"].OpenAfterOriginal += value; }
			remove { DictionaryRoot.Dictionary.Forms["SC_AD_Links"].Windows["LinkADAccount"].OpenAfterOriginal -= value; }
		}

		public event CancelEventHandler CloseBeforeOriginal
		{
			add { DictionaryRoot.Dictionary.Forms["SC_AD_Links"].Windows["LinkADAccount"].CloseBeforeOriginal += value; }
			remove { DictionaryRoot.Dictionary.Forms["SC_AD_Links"].Windows["LinkADAccount"].CloseBeforeOriginal -= value; }
		}

		public event EventHandler CloseAfterOriginal
		{
			add { DictionaryRoot.Dictionary.Forms["SC_AD_Links"].Windows["LinkADAccount"].CloseAfterOriginal += value; }
			remove { DictionaryRoot.Dictionary.Forms["SC_AD_Links"].Windows["LinkADAccount"].CloseAfterOriginal -= value; }
		}
		
		public event CancelEventHandler PrintBeforeOriginal
		{
			add { DictionaryRoot.Dictionary.Forms["SC_AD_Links"].Windows["LinkADAccount"].PrintBeforeOriginal += value; }
			remove { DictionaryRoot.Dictionary.Forms["SC_AD_Links"].Windows["LinkADAccount"].PrintBeforeOriginal -= value; }
		}
		
		public event EventHandler PrintAfterOriginal
		{
			add { DictionaryRoot.Dictionary.Forms["SC_AD_Links"].Windows["LinkADAccount"].PrintAfterOriginal += value; }
			remove { DictionaryRoot.Dictionary.Forms["SC_AD_Links"].Windows["LinkADAccount"].PrintAfterOriginal -= value; }
		}
		
		public event CancelEventHandler ActivateBeforeOriginal
		{
			add { DictionaryRoot.Dictionary.Forms["SC_AD_Links"].Windows["LinkADAccount"].ActivateBeforeOriginal += value; }
			remove { DictionaryRoot.Dictionary.Forms["SC_AD_Links"].Windows["LinkADAccount"].ActivateBeforeOriginal -= value; }
		}
		
		public event EventHandler ActivateAfterOriginal
		{
			add { DictionaryRoot.Dictionary.Forms["SC_AD_Links"].Windows["LinkADAccount"].ActivateAfterOriginal += value; }
			remove { DictionaryRoot.Dictionary.Forms["SC_AD_Links"].Windows["LinkADAccount"].ActivateAfterOriginal -= value; }
		}

			/// <summary>
			/// Each field property fetches the field by its dictionary name on every read and casts
			/// it. If a field of another type sits under that name, the cast throws
			/// InvalidCastException.
			/// </summary>
			[OriginalName("OK Button")]
			public PushButton OkButton
			{
				get { return (PushButton) DictionaryRoot.Dictionary.Forms["SC_AD_Links"].Windows["LinkADAccount"].Fields["OK Button"]; }
			}

			[OriginalName("User ID")]
			public FieldWithEvents<System.String> UserId
			{
				get { return (FieldWithEvents<System.String>) DictionaryRoot.Dictionary.Forms["SC_AD_Links"].Windows["LinkADAccount"].Fields["User ID"]; }
			}

			[OriginalName("User Name")]
			public FieldWithEvents<System.String> UserName
			{
				get { return (FieldWithEvents<System.String>) DictionaryRoot.Dictionary.Forms["SC_AD_Links"].Windows["LinkADAccount"].Fields["User Name"]; }
			}

			[OriginalName("AD User")]
			public FieldWithEvents<System.String> AdUser
			{
				get { return (FieldWithEvents<System.String>) DictionaryRoot.Dictionary.Forms["SC_AD_Links"].Windows["LinkADAccount"].Fields["AD User"]; }
			}

			[OriginalName("AD User Name")]
			public FieldWithEvents<System.String> AdUserName
			{
				get { return (FieldWithEvents<System.String>) DictionaryRoot.Dictionary.Forms["SC_AD_Links"].Windows["LinkADAccount"].Fields["AD User Name"]; }
			}

			[OriginalName("(L) Lookup")]
			public PushButton LocalLookup
			{
				get { return (PushButton) DictionaryRoot.Dictionary.Forms["SC_AD_Links"].Windows["LinkADAccount"].Fields["(L) Lookup"]; }
			}
		}


		
		/// <summary>
		/// FormProcedures, like FormCommands below, holds no members, so Procedures and Commands
		/// return empty holders.
		/// </summary>
		public class FormProcedures
		{
			protected internal FormProcedures() {}
		}
	
		/// <summary>
		/// Wraps the form-level function "GetADUser", which is looked up under the form's Functions
		/// rather than the dictionary's global ones. Instance returns a new wrapper on each access.
		/// </summary>
		public class GetAdUserFunction
		{
			private GetAdUserFunction() { }

			private Script Script
			{
				get { return DictionaryRoot.Dictionary.Forms["SC_AD_Links"].Functions["GetADUser"]; }
			}
			
			internal static GetAdUserFunction Instance
			{
				get { return new GetAdUserFunction(); }
			}

			public System.String Invoke(FieldReadOnly<System.String> inParam1)
			{
				// Slot 0 is the return value and slot 1 the input string. After the call, the
				// first queued string is converted into the result unless that field is anchored.
				Argument[] arguments = new Argument[2];
				Field<System.String> resultField = (System.String) null;
				arguments[0] = DictionaryRoot.PrimitiveToArgument(resultField);
				arguments[1] = DictionaryRoot.PrimitiveToArgument(inParam1);

				Queue<string> result = Script.Invoke(arguments);
				if (!resultField.IsAnchored) resultField.Value = (String) FTConverter.FromString(4, result.Dequeue());
				return resultField;
			}
		}
		
		public class FormFunctions
		{
			protected internal FormFunctions() {}

			
			
			[OriginalName("GetADUser")]
			public GetAdUserFunction GetAdUser
			{
				get { return GetAdUserFunction.Instance; }
			}

		}
			
		public class FormCommands
		{
			protected internal FormCommands() {}

		}



	}
}
