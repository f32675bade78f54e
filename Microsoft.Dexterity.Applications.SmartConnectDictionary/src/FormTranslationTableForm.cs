/*
 * Wraps one named form of the host dictionary, "FormTranslationTable", and one of its windows, so
 * callers can open and close them, read and set their state and subscribe to their events. No
 * member caches a handle to the form: every property, method and event accessor looks it up again
 * by name in Dictionary.Forms on each call. A single shared instance is created on first use of
 * Instance. Disposing it removes the form from the dictionary's collection and clears the shared
 * instance, so the next read of Instance builds a fresh wrapper.
 */
using System;
using System.ComponentModel;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
	[OriginalName("FormTranslationTable")]
	public class FormTranslationTableForm : IDisposable
	{
		public void Dispose()
		{
			Dispose(true);
		}

		/// <summary>
		/// Only the managed path does any work; a call with false returns at once and changes
		/// nothing.
		/// </summary>
		protected virtual void Dispose(bool managedResources)
		{
			if (!managedResources)
				return;
			// The flag keeps a second Dispose call from trying to remove the form from the
			// collection again.
			if (!Disposed_)
			{
				Dictionary.Forms.Remove(Dictionary.Forms["FormTranslationTable"]);
				Disposed_ = true;
				// Clearing the static field lets Instance build a new wrapper later, and with it a
				// new window field that starts as null.
				instance = null;
			}
		}

		public FormProcedures Procedures { get { return procedures; } }
		public FormFunctions Functions { get { return functions; } }
		public FormCommands Commands { get { return commands; } }

		/// <summary>
		/// These three objects are built with the wrapper and have no members, so the properties
		/// that return them expose empty holders.
		/// </summary>
		FormProcedures procedures = new FormProcedures();
		FormFunctions functions = new FormFunctions();
		FormCommands commands = new FormCommands();

		/// <summary>
		/// The protected constructor keeps outside code from making more wrappers; the usual route
		/// is Instance, although a derived class could still call this.
		/// </summary>
		protected FormTranslationTableForm()
		{
		}

		static FormTranslationTableForm instance;

		/// <summary>
		/// The wrapper is built on the first read and the same object is returned until Dispose
		/// clears it.
		/// </summary>
		internal static FormTranslationTableForm Instance
		{
			get
			{
				if (instance == null)
					instance = new FormTranslationTableForm();
				return instance;
			}
		}

		public bool IsOpen { get { return Dictionary.Forms["FormTranslationTable"].IsOpen; } }
		/// <summary>
		/// Reads and writes go straight to the dictionary form; nothing here stores the flag.
		/// </summary>
		public bool IsChanged { get { return Dictionary.Forms["FormTranslationTable"].IsChanged; } set { Dictionary.Forms["FormTranslationTable"].IsChanged = value; } }
		bool disposed;
		bool Disposed_ { get { return disposed; } set { disposed = value; } }
		/// <summary>
		/// Each of these events keeps no handler list of its own: add and remove attach to or
		/// detach from the event of the same name on the dictionary form.
		/// </summary>
		public event CancelEventHandler OpenBeforeOriginal { add { Dictionary.Forms["FormTranslationTable"].OpenBeforeOriginal += value; } remove { Dictionary.Forms["FormTranslationTable"].OpenBeforeOriginal -= value; } }
		public event EventHandler OpenAfterOriginal { add { Dictionary.Forms["FormTranslationTable"].OpenAfterOriginal += value; } remove { Dictionary.Forms["FormTranslationTable"].OpenAfterOriginal -= value; } }
		public event CancelEventHandler CloseBeforeOriginal { add { Dictionary.Forms["FormTranslationTable"].CloseBeforeOriginal += value; } remove { Dictionary.Forms["FormTranslationTable"].CloseBeforeOriginal -= value; } }
		public event EventHandler CloseAfterOriginal { add { Dictionary.Forms["FormTranslationTable"].CloseAfterOriginal += value; } remove { Dictionary.Forms["FormTranslationTable"].CloseAfterOriginal -= value; } }

		/// <summary>
		/// Starts as null and is filled on the first read of SmartConnectTranslationTableSetup; the
		/// same window wrapper is then reused for the life of this form wrapper.
		/// </summary>
		SmartConnectTranslationTableSetupWindow _SmartConnectTranslationTableSetup;

		[OriginalName("SmartConnect Translation Table Setup")]
		public SmartConnectTranslationTableSetupWindow SmartConnectTranslationTableSetup
		{
			get
			{
				if (_SmartConnectTranslationTableSetup == null)
					_SmartConnectTranslationTableSetup = new SmartConnectTranslationTableSetupWindow();
				return _SmartConnectTranslationTableSetup;
			}
		}

		[OriginalName("SmartConnect Translation Table Setup")]
		public class SmartConnectTranslationTableSetupWindow
		{
			protected internal SmartConnectTranslationTableSetupWindow()
			{
			}

			public void Open()
			{
				Dictionary.Forms["FormTranslationTable"].Windows["SmartConnect Translation Table Setup"].Open();
			}

			public void Close()
			{
				Dictionary.Forms["FormTranslationTable"].Windows["SmartConnect Translation Table Setup"].Close();
			}

			public bool IsOpen
			{
				get
				{
					return Dictionary.Forms["FormTranslationTable"].Windows["SmartConnect Translation Table Setup"].IsOpen;
				}
			}

			public bool IsChanged
			{
				get
				{
					return Dictionary.Forms["FormTranslationTable"].Windows["SmartConnect Translation Table Setup"].IsChanged;
				}
				set
				{
					Dictionary.Forms["FormTranslationTable"].Windows["SmartConnect Translation Table Setup"].IsChanged = value;
				}
			}

			/// <summary>
			/// Forwards the focus request to the dictionary window; nothing in this class tracks
			/// focus.
			/// </summary>
			public void PullFocus()
			{
				Dictionary.Forms["FormTranslationTable"].Windows["SmartConnect Translation Table Setup"].PullFocus();
			}

			/// <summary>
			/// As with the form's events, subscriptions are forwarded to the window and stored
			/// there, covering open, close, print and activate, each with a Before and an After
			/// variant.
			/// </summary>
			public event CancelEventHandler OpenBeforeOriginal { add { Dictionary.Forms["FormTranslationTable"].Windows["SmartConnect Translation Table Setup"].OpenBeforeOriginal += value; } remove { Dictionary.Forms["FormTranslationTable"].Windows["SmartConnect Translation Table Setup"].OpenBeforeOriginal -= value; } }
			public event EventHandler OpenAfterOriginal { add { Dictionary.Forms["FormTranslationTable"].Windows["SmartConnect Translation Table Setup"].OpenAfterOriginal += value; } remove { Dictionary.Forms["FormTranslationTable"].Windows["SmartConnect Translation Table Setup"].OpenAfterOriginal -= value; } }
			public event CancelEventHandler CloseBeforeOriginal { add { Dictionary.Forms["FormTranslationTable"].Windows["SmartConnect Translation Table Setup"].CloseBeforeOriginal += value; } remove { Dictionary.Forms["FormTranslationTable"].Windows["SmartConnect Translation Table Setup"].CloseBeforeOriginal -= value; } }
			public event EventHandler CloseAfterOriginal { add { Dictionary.Forms["FormTranslationTable"].Windows["SmartConnect Translation Table Setup"].CloseAfterOriginal += value; } remove { Dictionary.Forms["FormTranslationTable"].Windows["SmartConnect Translation Table Setup"].CloseAfterOriginal -= value; } }
			public event CancelEventHandler PrintBeforeOriginal { add { Dictionary.Forms["FormTranslationTable"].Windows["SmartConnect Translation Table Setup"].PrintBeforeOriginal += value; } remove { Dictionary.Forms["FormTranslationTable"].Windows["SmartConnect Translation Table Setup"].PrintBeforeOriginal -= value; } }
			public event EventHandler PrintAfterOriginal { add { Dictionary.Forms["FormTranslationTable"].Windows["SmartConnect Translation Table Setup"].PrintAfterOriginal += value; } remove { Dictionary.Forms["FormTranslationTable"].Windows["SmartConnect Translation Table Setup"].PrintAfterOriginal -= value; } }
			public event CancelEventHandler ActivateBeforeOriginal { add { Dictionary.Forms["FormTranslationTable"].Windows["SmartConnect Translation Table Setup"].ActivateBeforeOriginal += value; } remove { Dictionary.Forms["FormTranslationTable"].Windows["SmartConnect Translation Table Setup"].ActivateBeforeOriginal -= value; } }
			public event EventHandler ActivateAfterOriginal { add { Dictionary.Forms["FormTranslationTable"].Windows["SmartConnect Translation Table Setup"].ActivateAfterOriginal += value; } remove { Dictionary.Forms["FormTranslationTable"].Windows["SmartConnect Translation Table Setup"].ActivateAfterOriginal -= value; } }
		}

		/// <summary>
		/// This class, like FormFunctions and FormCommands, has only an empty constructor.
		/// </summary>
		public class FormProcedures
		{
			protected internal FormProcedures()
			{
			}
		}

		public class FormFunctions
		{
			protected internal FormFunctions()
			{
			}
		}

		public class FormCommands
		{
			protected internal FormCommands()
			{
			}
		}

		/// <summary>
		/// Works on the whole form; to act on the setup window alone, go through
		/// SmartConnectTranslationTableSetup.
		/// </summary>
		public void Open()
		{
			Dictionary.Forms["FormTranslationTable"].Open();
		}

		public void Close()
		{
			Dictionary.Forms["FormTranslationTable"].Close();
		}

		/// <summary>
		/// Registers the handler on the dictionary form under the given menu item name and
		/// accelerator key.
		/// </summary>
		public void AddMenuHandler(EventHandler eventHandler, string menuItemName, string acceleratorKey)
		{
			Dictionary.Forms["FormTranslationTable"].AddMenuHandler(eventHandler, menuItemName, acceleratorKey);
		}

		public void AddMenuHandler(EventHandler eventHandler, string menuItemName)
		{
			// This overload passes an empty string as the accelerator key and otherwise matches
			// the three-argument version.
			Dictionary.Forms["FormTranslationTable"].AddMenuHandler(eventHandler, menuItemName, "");
		}
	}
}
