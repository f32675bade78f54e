/*
 * Wraps one form of a Dexterity dictionary and its one window as typed .NET objects, with members
 * to open and close them, add menu handlers, hook events and read state. The form wrapper is a
 * lazily created static singleton. Each member finds the underlying form by looking up the name
 * FormCrmEntityLookup in root.Dictionary.Forms on every call. The window wrapper goes one step
 * further, into that form's Windows collection, by window name. No dictionary object is cached,
 * and disposing removes the form from the collection and clears the singleton so the next Instance
 * access builds a fresh wrapper.
 */
#pragma warning disable 1591

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
	
	
	/// <summary>
	/// FormCrmEntityLookupForm class provides access to the form and its window.
	/// </summary>
	[Microsoft.Dexterity.Bridge.OriginalNameAttribute(@"FormCrmEntityLookup")]
	public class FormCrmEntityLookupForm : global::System.IDisposable {
		
		#region Instance Fields
		
		/// <summary>
		/// Shared singleton slot, filled by Instance and cleared by Dispose(true); it is null
		/// before first use and again after disposal.
		/// </summary>
		private static FormCrmEntityLookupForm instance;
		
		/// <summary>
		/// Set once by Dispose(true) through Disposed_. A second Dispose call therefore does not
		/// try to remove the form from the collection again.
		/// </summary>
		private bool disposed;
		
		/// <summary>
		/// Created eagerly with each wrapper. FormProcedures declares only a constructor, so
		/// Procedures returns this otherwise empty holder.
		/// </summary>
		private FormCrmEntityLookupForm.FormProcedures procedures = new FormCrmEntityLookupForm.FormProcedures();
		
		/// <summary>
		/// Created eagerly like the procedures holder. FormFunctions declares only a constructor,
		/// so Functions exposes nothing further yet.
		/// </summary>
		private FormCrmEntityLookupForm.FormFunctions functions = new FormCrmEntityLookupForm.FormFunctions();
		
		/// <summary>
		/// Created eagerly like the other holders. FormCommands declares only a constructor.
		/// </summary>
		private FormCrmEntityLookupForm.FormCommands commands = new FormCrmEntityLookupForm.FormCommands();
		
		/// <summary>
		/// Filled on the first read of SmartConnectMapCrmLookupField and reused for the life of
		/// this wrapper. The window class declares no fields, so it holds no dictionary object,
		/// only the lookups by name.
		/// </summary>
		private FormCrmEntityLookupForm.SmartConnectMapCrmLookupFieldWindow _SmartConnectMapCrmLookupField;
		
		#endregion

		#region Constructors
		
		/// <summary>
		/// Initializes a new instance of the FormCrmEntityLookupForm class.
		/// </summary>
		protected FormCrmEntityLookupForm() {
		}
		
		#endregion

		#region Instance
		
		/// <summary>
		/// Gets an instance of the FormCrmEntityLookupForm class.
		/// </summary>
		/// <returns>An instance of this class.</returns>
		internal static FormCrmEntityLookupForm Instance {
			get {
				// The first access, or the first access after Dispose(true) cleared the slot,
				// constructs the wrapper. No locking is done around this check.
				if ((FormCrmEntityLookupForm.instance == null)) {
					FormCrmEntityLookupForm.instance = new FormCrmEntityLookupForm();
				}
				return FormCrmEntityLookupForm.instance;
			}
		}
		#endregion
		
		#region Form Properties
		/// <summary>Gets the 'SmartConnect Map CRM Lookup Field' window.</summary>
		[Microsoft.Dexterity.Bridge.OriginalNameAttribute(@"SmartConnect Map CRM Lookup Field")]
		public FormCrmEntityLookupForm.SmartConnectMapCrmLookupFieldWindow SmartConnectMapCrmLookupField {
			get {
				// The window wrapper is built only when first asked for, so code that uses only
				// form members never creates it.
				if ((_SmartConnectMapCrmLookupField == null)) {
					_SmartConnectMapCrmLookupField = new FormCrmEntityLookupForm.SmartConnectMapCrmLookupFieldWindow();
				}
				return _SmartConnectMapCrmLookupField;
			}
		}
		
		/// <summary>Gets access to the form's procedures.</summary>
		public FormCrmEntityLookupForm.FormProcedures Procedures {
			get {
				return this.procedures;
			}
		}
		
		/// <summary>Gets access to the form's functions.</summary>
		public FormCrmEntityLookupForm.FormFunctions Functions {
			get {
				return this.functions;
			}
		}
		
		/// <summary>Gets access to the form's commands.</summary>
		public FormCrmEntityLookupForm.FormCommands Commands {
			get {
				return this.commands;
			}
		}
		#endregion

		#region Form Methods
		/// <summary>Opens 'FormCrmEntityLookup' form.</summary>
		public void Open() {
			((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)(root.Dictionary.Forms))["FormCrmEntityLookup"].Open();
		}
		
		/// <summary>Closes 'FormCrmEntityLookup' form.</summary>
		public void Close() {
			((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)(root.Dictionary.Forms))["FormCrmEntityLookup"].Close();
		}
		
		/// <summary>Adds a handler to be invoked when a menu item is clicked.</summary>
		public void AddMenuHandler(global::System.EventHandler eventHandler, string menuItemName, string acceleratorKey) {
			((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)(root.Dictionary.Forms))["FormCrmEntityLookup"].AddMenuHandler(eventHandler, menuItemName, acceleratorKey);
		}
		
		/// <summary>Adds a handler to be invoked when a menu item is clicked.</summary>
		public void AddMenuHandler(global::System.EventHandler eventHandler, string menuItemName) {
			((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)(root.Dictionary.Forms))["FormCrmEntityLookup"].AddMenuHandler(eventHandler, menuItemName, "");
		}
		#endregion

		#region Form Events
		/// <summary>Occurs before the 'FormCrmEntityLookup' form is opened.</summary>
		public event global::System.ComponentModel.CancelEventHandler OpenBeforeOriginal {
			// Subscribing forwards the handler to the event of the form object found by name at
			// this moment; the wrapper keeps no handler list of its own. Removal must therefore
			// find the same form by name and be given the same delegate to detach it.
			add {
				((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)(root.Dictionary.Forms))["FormCrmEntityLookup"].OpenBeforeOriginal += value;
			}
			remove {
				((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)(root.Dictionary.Forms))["FormCrmEntityLookup"].OpenBeforeOriginal -= value;
			}
		}
		
		/// <summary>Occurs after the 'FormCrmEntityLookup' form is opened.</summary>
		public event global::System.EventHandler OpenAfterOriginal {
			// The After events use a plain EventHandler, unlike the Before events, so their
			// handlers receive no CancelEventArgs.
			add {
				((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)(root.Dictionary.Forms))["FormCrmEntityLookup"].OpenAfterOriginal += value;
			}
			remove {
				((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)(root.Dictionary.Forms))["FormCrmEntityLookup"].OpenAfterOriginal -= value;
			}
		}
		
		/// <summary>Occurs before the 'FormCrmEntityLookup' form is closed.</summary>
		public event global::System.ComponentModel.CancelEventHandler CloseBeforeOriginal {
			// The close-before event hands its handlers a CancelEventArgs, as the open-before
			// event does.
			add {
				((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)(root.Dictionary.Forms))["FormCrmEntityLookup"].CloseBeforeOriginal += value;
			}
			remove {
				((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)(root.Dictionary.Forms))["FormCrmEntityLookup"].CloseBeforeOriginal -= value;
			}
		}
		
		/// <summary>Occurs after the 'FormCrmEntityLookup' form is closed.</summary>
		public event global::System.EventHandler CloseAfterOriginal {
			add {
				((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)(root.Dictionary.Forms))["FormCrmEntityLookup"].CloseAfterOriginal += value;
			}
			remove {
				((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)(root.Dictionary.Forms))["FormCrmEntityLookup"].CloseAfterOriginal -= value;
			}
		}
		#endregion

		#region Form Fields
		/// <summary>Gets or sets 'FormCrmEntityLookup' form's changed state.</summary>
		public bool IsChanged {
			// Reads the flag from the form object on each call. Nothing is cached here, so the
			// value follows whatever the dictionary form reports.
			get {
				return ((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)(root.Dictionary.Forms))["FormCrmEntityLookup"].IsChanged;
			}
			// Writing goes straight to the form object found by name, so the form's own changed
			// state is what changes.
			set {
				((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)(root.Dictionary.Forms))["FormCrmEntityLookup"].IsChanged = value;
			}
		}
		
		/// <summary>Gets a value indicating whether 'FormCrmEntityLookup' form is open.</summary>
		public bool IsOpen {
			// Read-only; the state changes only through Open and Close, which also look up the
			// form by name.
			get {
				return ((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)(root.Dictionary.Forms))["FormCrmEntityLookup"].IsOpen;
			}
		}
		
		/// <summary>
		/// Private accessor over the disposed field, read and written only by Dispose(bool).
		/// </summary>
		private bool Disposed_ {
			get {
				return this.disposed;
			}
			set {
				this.disposed = value;
			}
		}
		#endregion

		/// <summary>
		/// Frees, releases, or resets unmanaged resources.
		/// </summary>
		public void Dispose() {
			// Always passes true, so the release path runs. This class declares no finalizer that
			// would take the false path.
			this.Dispose(true);
		}
		
		/// <summary>
		/// Frees, releases, or resets managed resources.
		/// </summary>
		/// <param name="managedResources">If true then managed resources will be disposed.</param>
		protected virtual void Dispose(bool managedResources) {
			// With false nothing is released: the form stays in the collection and the singleton
			// stays in place.
			if ((managedResources == false)) {
				return;
			}
			// Guards against repeated disposal: the first call removes the form and sets the flag,
			// and later calls skip the body. Example: calling Dispose() twice removes the form
			// once.
			if ((this.Disposed_ == false)) {
				// The form is looked up by name and passed to Remove. Afterwards the Forms
				// collection no longer holds it under the name every other member uses.
				root.Dictionary.Forms.Remove(((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)(root.Dictionary.Forms))["FormCrmEntityLookup"]);
				this.Disposed_ = true;
				// Clearing the static slot lets Instance create a new wrapper next time. A caller
				// still holding this object keeps a wrapper whose disposed flag stays true.
				FormCrmEntityLookupForm.instance = null;
			}
		}
		
		#region Form Functions and Procedures
		/// <summary>A collection of form functions.</summary>
		public class FormFunctions {
			
			/// <summary>
			/// protected internal limits construction to this assembly and derived types; other
			/// callers reach the holder through the Functions property.
			/// </summary>
			protected internal FormFunctions() {
			}
		}
		
		/// <summary>A collection of form procedures.</summary>
		public class FormProcedures {
			
			/// <summary>
			/// Same access rule as the functions holder; callers reach it through Procedures.
			/// </summary>
			protected internal FormProcedures() {
			}
		}
		
		/// <summary>A collection of form commands.</summary>
		public class FormCommands {
			
			/// <summary>
			/// Same access rule as the other holders; callers reach it through Commands.
			/// </summary>
			protected internal FormCommands() {
			}
		}
		#endregion
		
		/// <summary>
		/// Window class.
		/// </summary>
		[Microsoft.Dexterity.Bridge.OriginalNameAttribute(@"SmartConnect Map CRM Lookup Field")]
		public class SmartConnectMapCrmLookupFieldWindow {
			
			/// <summary>
			/// Outside this assembly and derived types the window is reached only through the
			/// form's SmartConnectMapCrmLookupField property, which caches one per form wrapper.
			/// </summary>
			protected internal SmartConnectMapCrmLookupFieldWindow() {
			}
			
			#region Window Methods
			/// <summary>Opens 'SmartConnect Map CRM Lookup Field' window.</summary>
			public void Open() {
				((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.Window>)(((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)(root.Dictionary.Forms))["FormCrmEntityLookup"].Windows))["SmartConnect Map CRM Lookup Field"].Open();
			}
			
			/// <summary>Closes 'SmartConnect Map CRM Lookup Field' window.</summary>
			public void Close() {
				((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.Window>)(((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)(root.Dictionary.Forms))["FormCrmEntityLookup"].Windows))["SmartConnect Map CRM Lookup Field"].Close();
			}
			#endregion
			
			#region Window Events
			/// <summary>Occurs before the 'SmartConnect Map CRM Lookup Field' window is opened.</summary>
			public event global::System.ComponentModel.CancelEventHandler OpenBeforeOriginal {
				// Each accessor resolves the form by name and casts its Windows collection to use
				// the name indexer. It then resolves the window by name before attaching the
				// handler, so both strings must match the dictionary's names.
				add {
					((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.Window>)(((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)(root.Dictionary.Forms))["FormCrmEntityLookup"].Windows))["SmartConnect Map CRM Lookup Field"].OpenBeforeOriginal += value;
				}
				remove {
					((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.Window>)(((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)(root.Dictionary.Forms))["FormCrmEntityLookup"].Windows))["SmartConnect Map CRM Lookup Field"].OpenBeforeOriginal -= value;
				}
			}
			
			/// <summary>Occurs after the 'SmartConnect Map CRM Lookup Field' window is opened.</summary>
			public event global::System.EventHandler OpenAfterOriginal {
				// After-open handlers are plain EventHandler delegates attached to the window
				// object found by name at subscribe time.
				add {
					((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.Window>)(((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)(root.Dictionary.Forms))["FormCrmEntityLookup"].Windows))["SmartConnect Map CRM Lookup Field"].OpenAfterOriginal += value;
				}
				remove {
					((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.Window>)(((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)(root.Dictionary.Forms))["FormCrmEntityLookup"].Windows))["SmartConnect Map CRM Lookup Field"].OpenAfterOriginal -= value;
				}
			}
			
			/// <summary>Occurs before the 'SmartConnect Map CRM Lookup Field' window is closed.</summary>
			public event global::System.ComponentModel.CancelEventHandler CloseBeforeOriginal {
				// Before-close handlers receive CancelEventArgs like the other Before events of
				// this window.
				add {
					((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.Window>)(((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)(root.Dictionary.Forms))["FormCrmEntityLookup"].Windows))["SmartConnect Map CRM Lookup Field"].CloseBeforeOriginal += value;
				}
				remove {
					((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.Window>)(((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)(root.Dictionary.Forms))["FormCrmEntityLookup"].Windows))["SmartConnect Map CRM Lookup Field"].CloseBeforeOriginal -= value;
				}
			}
			
			/// <summary>Occurs after the 'SmartConnect Map CRM Lookup Field' window is closed.</summary>
			public event global::System.EventHandler CloseAfterOriginal {
				add {
					((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.Window>)(((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)(root.Dictionary.Forms))["FormCrmEntityLookup"].Windows))["SmartConnect Map CRM Lookup Field"].CloseAfterOriginal += value;
				}
				remove {
					((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.Window>)(((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)(root.Dictionary.Forms))["FormCrmEntityLookup"].Windows))["SmartConnect Map CRM Lookup Field"].CloseAfterOriginal -= value;
				}
			}
			
			/// <summary>Occurs before the 'SmartConnect Map CRM Lookup Field' window is printed.</summary>
			public event global::System.ComponentModel.CancelEventHandler PrintBeforeOriginal {
				// The print events pair before and after the same way as open and close,
				// forwarding to the window's print events.
				add {
					((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.Window>)(((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)(root.Dictionary.Forms))["FormCrmEntityLookup"].Windows))["SmartConnect Map CRM Lookup Field"].PrintBeforeOriginal += value;
				}
				remove {
					((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.Window>)(((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)(root.Dictionary.Forms))["FormCrmEntityLookup"].Windows))["SmartConnect Map CRM Lookup Field"].PrintBeforeOriginal -= value;
				}
			}
			
			/// <summary>Occurs after the 'SmartConnect Map CRM Lookup Field' window is printed.</summary>
			public event global::System.EventHandler PrintAfterOriginal {
				add {
					((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.Window>)(((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)(root.Dictionary.Forms))["FormCrmEntityLookup"].Windows))["SmartConnect Map CRM Lookup Field"].PrintAfterOriginal += value;
				}
				remove {
					((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.Window>)(((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)(root.Dictionary.Forms))["FormCrmEntityLookup"].Windows))["SmartConnect Map CRM Lookup Field"].PrintAfterOriginal -= value;
				}
			}
			
			/// <summary>Occurs before the 'SmartConnect Map CRM Lookup Field' window is activated.</summary>
			public event global::System.ComponentModel.CancelEventHandler ActivateBeforeOriginal {
				// The activate events pair the same way. Subscribe and unsubscribe with the same
				// delegate, so that remove finds it on the window looked up again by name.
				add {
					((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.Window>)(((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)(root.Dictionary.Forms))["FormCrmEntityLookup"].Windows))["SmartConnect Map CRM Lookup Field"].ActivateBeforeOriginal += value;
				}
				remove {
					((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.Window>)(((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)(root.Dictionary.Forms))["FormCrmEntityLookup"].Windows))["SmartConnect Map CRM Lookup Field"].ActivateBeforeOriginal -= value;
				}
			}
			
			/// <summary>Occurs after the 'SmartConnect Map CRM Lookup Field' window is activated.</summary>
			public event global::System.EventHandler ActivateAfterOriginal {
				add {
					((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.Window>)(((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)(root.Dictionary.Forms))["FormCrmEntityLookup"].Windows))["SmartConnect Map CRM Lookup Field"].ActivateAfterOriginal += value;
				}
				remove {
					((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.Window>)(((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)(root.Dictionary.Forms))["FormCrmEntityLookup"].Windows))["SmartConnect Map CRM Lookup Field"].ActivateAfterOriginal -= value;
				}
			}
			#endregion
			
			#region Typed Window Properties
			/// <summary>Gets or sets 'SmartConnect Map CRM Lookup Field' window's changed state.</summary>
			public bool IsChanged {
				// The window-level changed flag is read from the dictionary window each time and
				// is separate from the form-level IsChanged.
				get {
					return ((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.Window>)(((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)(root.Dictionary.Forms))["FormCrmEntityLookup"].Windows))["SmartConnect Map CRM Lookup Field"].IsChanged;
				}
				// Setting the flag writes through to the dictionary window found by name; nothing
				// is stored in this wrapper.
				set {
					((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.Window>)(((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)(root.Dictionary.Forms))["FormCrmEntityLookup"].Windows))["SmartConnect Map CRM Lookup Field"].IsChanged = value;
				}
			}
			
			/// <summary>Gets a value indicating whether 'SmartConnect Map CRM Lookup Field' window is open.</summary>
			public bool IsOpen {
				// Reports whether this window is open; the form's IsOpen is a separate query on
				// the form object.
				get {
					return ((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.Window>)(((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)(root.Dictionary.Forms))["FormCrmEntityLookup"].Windows))["SmartConnect Map CRM Lookup Field"].IsOpen;
				}
			}
			#endregion
			
			#region Typed Window Methods
			/// <summary>Sets the input focus to 'SmartConnect Map CRM Lookup Field' window.</summary>
			public void PullFocus() {
				((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.Window>)(((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)(root.Dictionary.Forms))["FormCrmEntityLookup"].Windows))["SmartConnect Map CRM Lookup Field"].PullFocus();
			}
			#endregion
		}
	}
}
