/*
 * Wraps the dictionary form stored under the key "FormQueryBuilder" in root.Dictionary.Forms and
 * its window "SmartConnect Query Builder", looking both up by name on every call instead of
 * holding a reference. Code reaches the wrapper through the static Instance property, which
 * creates it on first read and shares it afterwards. Open, Close, the state properties, menu
 * handlers and event subscriptions are all forwarded to the looked-up form or window. Dispose
 * removes the form entry from the collection and clears the shared instance, so a later read of
 * Instance builds a new wrapper.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary{
	using Microsoft.Dexterity.Bridge;
	using System.ComponentModel;
	using System;
	[OriginalNameAttribute("FormQueryBuilder")]
	public class FormQueryBuilderForm : System.IDisposable
	{
		/// <summary>
		/// Shared wrapper set by Instance and reset to null by Dispose.
		/// </summary>
		private static FormQueryBuilderForm instance = default(FormQueryBuilderForm);
		private bool disposed = false;
		/// <summary>
		/// Subscriptions are stored on the form object, not here, so removing a handler must pass
		/// the same delegate that was added; the Before events hand handlers a CancelEventArgs.
		/// </summary>
		public event CancelEventHandler OpenBeforeOriginal
		{
			add
			{
				root.Dictionary.Forms["FormQueryBuilder"].OpenBeforeOriginal += value;
			}
			remove
			{
				root.Dictionary.Forms["FormQueryBuilder"].OpenBeforeOriginal -= value;
			}
		}
		public event System.EventHandler OpenAfterOriginal
		{
			add
			{
				root.Dictionary.Forms["FormQueryBuilder"].OpenAfterOriginal += value;
			}
			remove
			{
				root.Dictionary.Forms["FormQueryBuilder"].OpenAfterOriginal -= value;
			}
		}
		public event CancelEventHandler CloseBeforeOriginal
		{
			add
			{
				root.Dictionary.Forms["FormQueryBuilder"].CloseBeforeOriginal += value;
			}
			remove
			{
				root.Dictionary.Forms["FormQueryBuilder"].CloseBeforeOriginal -= value;
			}
		}
		public event System.EventHandler CloseAfterOriginal
		{
			add
			{
				root.Dictionary.Forms["FormQueryBuilder"].CloseAfterOriginal += value;
			}
			remove
			{
				root.Dictionary.Forms["FormQueryBuilder"].CloseAfterOriginal -= value;
			}
		}
		public void Dispose()
		{
			this.Dispose(true);
		}
		/// <summary>
		/// A false argument returns at once. The flag makes repeated calls do nothing. The form
		/// entry is removed before the flag is set, so if Remove throws the wrapper still counts as
		/// not disposed and a later Dispose tries again.
		/// </summary>
		protected virtual void Dispose(bool managedResources)
		{
			if (!managedResources)
			{
				return;
			}
			if (!this.Disposed_)
			{
				root.Dictionary.Forms.Remove(root.Dictionary.Forms["FormQueryBuilder"]);
				this.Disposed_ = true;
				// Clearing the static field makes the next Instance read construct a new wrapper
				// rather than return this disposed one.
				instance = null;
			}
		}
		public FormProcedures Procedures
		{
			get
			{
				return procedures;
			}
		}
		public FormFunctions Functions
		{
			get
			{
				return functions;
			}
		}
		public FormCommands Commands
		{
			get
			{
				return commands;
			}
		}
		/// <summary>
		/// Each wrapper instance gets its own member-group objects, built when the wrapper is
		/// constructed and returned unchanged by the properties above.
		/// </summary>
		private FormProcedures procedures = new FormProcedures();
		private FormFunctions functions = new FormFunctions();
		private FormCommands commands = new FormCommands();
		/// <summary>
		/// The constructor is protected, so outside code gets the wrapper through Instance or by
		/// deriving from this class.
		/// </summary>
		protected FormQueryBuilderForm()
		{
		}
		/// <summary>
		/// Lazy creation happens on the first read, and again on the first read after Dispose has
		/// reset the field.
		/// </summary>
		internal static FormQueryBuilderForm Instance
		{
			get
			{
				if ((instance == null))
				{
					instance = new FormQueryBuilderForm();
				}
				return instance;
			}
		}
		public bool IsOpen
		{
			get
			{
				return root.Dictionary.Forms["FormQueryBuilder"].IsOpen;
			}
		}
		public bool IsChanged
		{
			get
			{
				return root.Dictionary.Forms["FormQueryBuilder"].IsChanged;
			}
			set
			{
				root.Dictionary.Forms["FormQueryBuilder"].IsChanged = value;
			}
		}
		private bool Disposed_
		{
			get
			{
				return this.disposed;
			}
			set
			{
				this.disposed = value;
			}
		}
		/// <summary>
		/// Created on first access by SmartConnectQueryBuilder and kept for the life of this
		/// wrapper; a wrapper replaced after Dispose gets its own window object.
		/// </summary>
		private SmartConnectQueryBuilderWindow _SmartConnectQueryBuilder;
		[OriginalNameAttribute("SmartConnect Query Builder")]
		public SmartConnectQueryBuilderWindow SmartConnectQueryBuilder
		{
			get
			{
				if ((this._SmartConnectQueryBuilder == null))
				{
					this._SmartConnectQueryBuilder = new SmartConnectQueryBuilderWindow();
				}
				return this._SmartConnectQueryBuilder;
			}
		}
		public void Open()
		{
			root.Dictionary.Forms["FormQueryBuilder"].Open();
		}
		public void Close()
		{
			root.Dictionary.Forms["FormQueryBuilder"].Close();
		}
		public void AddMenuHandler(EventHandler eventHandler, string menuItemName, string acceleratorKey)
		{
			root.Dictionary.Forms["FormQueryBuilder"].AddMenuHandler(eventHandler, menuItemName, acceleratorKey);
		}
		/// <summary>
		/// Forwards with an empty string as the accelerator key, so callers can register a handler
		/// without naming one.
		/// </summary>
		public void AddMenuHandler(EventHandler eventHandler, string menuItemName)
		{
			root.Dictionary.Forms["FormQueryBuilder"].AddMenuHandler(eventHandler, menuItemName, "");
		}
		[OriginalNameAttribute("SmartConnect Query Builder")]
		public class SmartConnectQueryBuilderWindow
		{
			protected internal SmartConnectQueryBuilderWindow()
			{
			}
			public void Open()
			{
				root.Dictionary.Forms["FormQueryBuilder"].Windows["SmartConnect Query Builder"].Open();
			}
			public void Close()
			{
				root.Dictionary.Forms["FormQueryBuilder"].Windows["SmartConnect Query Builder"].Close();
			}
			public bool IsOpen
			{
				get
				{
					return root.Dictionary.Forms["FormQueryBuilder"].Windows["SmartConnect Query Builder"].IsOpen;
				}
			}
			public bool IsChanged
			{
				get
				{
					return root.Dictionary.Forms["FormQueryBuilder"].Windows["SmartConnect Query Builder"].IsChanged;
				}
				set
				{
					root.Dictionary.Forms["FormQueryBuilder"].Windows["SmartConnect Query Builder"].IsChanged = value;
				}
			}
			public void PullFocus()
			{
				root.Dictionary.Forms["FormQueryBuilder"].Windows["SmartConnect Query Builder"].PullFocus();
			}
			/// <summary>
			/// Each event here forwards add and remove to the same-named event on the looked-up
			/// window; handlers live there, not in this object.
			/// </summary>
			public event CancelEventHandler OpenBeforeOriginal
			{
				add
				{
					root.Dictionary.Forms["FormQueryBuilder"].Windows["SmartConnect Query Builder"].OpenBeforeOriginal += value;
				}
				remove
				{
					root.Dictionary.Forms["FormQueryBuilder"].Windows["SmartConnect Query Builder"].OpenBeforeOriginal -= value;
				}
			}
			public event System.EventHandler OpenAfterOriginal
			{
				add
				{
					root.Dictionary.Forms["FormQueryBuilder"].Windows["SmartConnect Query Builder"].OpenAfterOriginal += value;
				}
				remove
				{
					root.Dictionary.Forms["FormQueryBuilder"].Windows["SmartConnect Query Builder"].OpenAfterOriginal -= value;
				}
			}
			public event CancelEventHandler CloseBeforeOriginal
			{
				add
				{
					root.Dictionary.Forms["FormQueryBuilder"].Windows["SmartConnect Query Builder"].CloseBeforeOriginal += value;
				}
				remove
				{
					root.Dictionary.Forms["FormQueryBuilder"].Windows["SmartConnect Query Builder"].CloseBeforeOriginal -= value;
				}
			}
			public event System.EventHandler CloseAfterOriginal
			{
				add
				{
					root.Dictionary.Forms["FormQueryBuilder"].Windows["SmartConnect Query Builder"].CloseAfterOriginal += value;
				}
				remove
				{
					root.Dictionary.Forms["FormQueryBuilder"].Windows["SmartConnect Query Builder"].CloseAfterOriginal -= value;
				}
			}
			/// <summary>
			/// Print events follow the same pattern as the open and close pairs: the Before handler
			/// receives CancelEventArgs, and the After handler takes plain EventArgs.
			/// </summary>
			public event CancelEventHandler PrintBeforeOriginal
			{
				add
				{
					root.Dictionary.Forms["FormQueryBuilder"].Windows["SmartConnect Query Builder"].PrintBeforeOriginal += value;
				}
				remove
				{
					root.Dictionary.Forms["FormQueryBuilder"].Windows["SmartConnect Query Builder"].PrintBeforeOriginal -= value;
				}
			}
			public event System.EventHandler PrintAfterOriginal
			{
				add
				{
					root.Dictionary.Forms["FormQueryBuilder"].Windows["SmartConnect Query Builder"].PrintAfterOriginal += value;
				}
				remove
				{
					root.Dictionary.Forms["FormQueryBuilder"].Windows["SmartConnect Query Builder"].PrintAfterOriginal -= value;
				}
			}
			public event CancelEventHandler ActivateBeforeOriginal
			{
				add
				{
					root.Dictionary.Forms["FormQueryBuilder"].Windows["SmartConnect Query Builder"].ActivateBeforeOriginal += value;
				}
				remove
				{
					root.Dictionary.Forms["FormQueryBuilder"].Windows["SmartConnect Query Builder"].ActivateBeforeOriginal -= value;
				}
			}
			public event System.EventHandler ActivateAfterOriginal
			{
				add
				{
					root.Dictionary.Forms["FormQueryBuilder"].Windows["SmartConnect Query Builder"].ActivateAfterOriginal += value;
				}
				remove
				{
					root.Dictionary.Forms["FormQueryBuilder"].Windows["SmartConnect Query Builder"].ActivateAfterOriginal -= value;
				}
			}
		}
		/// <summary>
		/// Procedures, functions and commands each have a nested class with no members. Their
		/// protected internal constructors limit creation to this assembly or derived classes, and
		/// each wrapper exposes its own instance through its read-only properties.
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
	}
}
