/*
 * Wraps two host dictionary forms, FormUpgrade and FormExport, each with one window, in typed
 * per-form singleton objects. Every member looks up its form or window by name in
 * root.Dictionary.Forms at the moment of the call and forwards to it, so the wrappers keep no
 * handle to the host object. Their only state is the static instance, a disposed flag and a lazily
 * built window wrapper. Callers get a wrapper through the internal Instance property, then
 * subscribe to events or call methods through it. Dispose removes the named form from the
 * collection and clears the singleton, so the next Instance read builds a new wrapper.
 */
using System;
using System.ComponentModel;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
	[OriginalName("FormUpgrade")]
	public class FormUpgradeForm : IDisposable
	{
		/// <summary>
		/// Shared by every caller of Instance; it is set on the first read and reset to null by
		/// Dispose.
		/// </summary>
		private static FormUpgradeForm instance;
		/// <summary>
		/// Per-object flag that makes a second Dispose on the same wrapper do nothing; a wrapper
		/// created after disposal starts with it false.
		/// </summary>
		private bool disposed;
		/// <summary>
		/// Built on the first read of SmartConnectSystemMaintenance and then reused for the life of
		/// this wrapper.
		/// </summary>
		private SmartConnectSystemMaintenanceWindow _SmartConnectSystemMaintenance;

		/// <summary>
		/// Handlers are attached straight to the named host form's event, so this wrapper keeps no
		/// handler list of its own, and removal must pass the same delegate that was added.
		/// Before-events use CancelEventHandler, so handlers receive a CancelEventArgs whose Cancel
		/// flag they can set.
		/// </summary>
		public event CancelEventHandler OpenBeforeOriginal
		{
			add
			{
				root.Dictionary.Forms["FormUpgrade"].OpenBeforeOriginal += value;
			}
			remove
			{
				root.Dictionary.Forms["FormUpgrade"].OpenBeforeOriginal -= value;
			}
		}

		public event EventHandler OpenAfterOriginal
		{
			add
			{
				root.Dictionary.Forms["FormUpgrade"].OpenAfterOriginal += value;
			}
			remove
			{
				root.Dictionary.Forms["FormUpgrade"].OpenAfterOriginal -= value;
			}
		}

		public event CancelEventHandler CloseBeforeOriginal
		{
			add
			{
				root.Dictionary.Forms["FormUpgrade"].CloseBeforeOriginal += value;
			}
			remove
			{
				root.Dictionary.Forms["FormUpgrade"].CloseBeforeOriginal -= value;
			}
		}

		public event EventHandler CloseAfterOriginal
		{
			add
			{
				root.Dictionary.Forms["FormUpgrade"].CloseAfterOriginal += value;
			}
			remove
			{
				root.Dictionary.Forms["FormUpgrade"].CloseAfterOriginal -= value;
			}
		}

		public void Dispose()
		{
			Dispose(true);
		}

		/// <summary>
		/// With false it returns at once. With true, and only if not yet disposed, it removes the
		/// form from the dictionary's Forms collection, marks this wrapper disposed and clears the
		/// static instance, so the next Instance read constructs a fresh wrapper instead of
		/// returning this one.
		/// </summary>
		protected virtual void Dispose(bool managedResources)
		{
			if (!managedResources)
			{
				return;
			}
			if (!disposed)
			{
				root.Dictionary.Forms.Remove(root.Dictionary.Forms["FormUpgrade"]);
				Disposed_ = true;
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
		/// Each is created once per wrapper during construction, even though the fields appear
		/// after the properties that return them.
		/// </summary>
		private FormProcedures procedures = new FormProcedures();
		private FormFunctions functions = new FormFunctions();
		private FormCommands commands = new FormCommands();

		/// <summary>
		/// Protected, so code outside the class and its subclasses obtains the wrapper only through
		/// Instance.
		/// </summary>
		protected FormUpgradeForm()
		{
		}

		/// <summary>
		/// Creates the wrapper on the first read, or on the first read after Dispose, and returns
		/// that same object on later reads.
		/// </summary>
		internal static FormUpgradeForm Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new FormUpgradeForm();
				}
				return instance;
			}
		}

		/// <summary>
		/// Read from the host form on every access, so it reflects the form's current state rather
		/// than a cached value.
		/// </summary>
		public bool IsOpen
		{
			get
			{
				return root.Dictionary.Forms["FormUpgrade"].IsOpen;
			}
		}

		public bool IsChanged
		{
			get
			{
				return root.Dictionary.Forms["FormUpgrade"].IsChanged;
			}
			set
			{
				// Writes straight through to the host form; nothing is stored on the wrapper.
				root.Dictionary.Forms["FormUpgrade"].IsChanged = value;
			}
		}

		/// <summary>
		/// Written only by Dispose.
		/// </summary>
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

		[OriginalName("SmartConnect System Maintenance")]
		public SmartConnectSystemMaintenanceWindow SmartConnectSystemMaintenance
		{
			get
			{
				if (_SmartConnectSystemMaintenance == null)
				{
					_SmartConnectSystemMaintenance = new SmartConnectSystemMaintenanceWindow();
				}
				return _SmartConnectSystemMaintenance;
			}
		}

		public void Open()
		{
			root.Dictionary.Forms["FormUpgrade"].Open();
		}

		public void Close()
		{
			root.Dictionary.Forms["FormUpgrade"].Close();
		}

		/// <summary>
		/// Registers the handler with the host form under the given menu item name and accelerator
		/// key.
		/// </summary>
		public void AddMenuHandler(EventHandler eventHandler, string menuItemName, string acceleratorKey)
		{
			root.Dictionary.Forms["FormUpgrade"].AddMenuHandler(eventHandler, menuItemName, acceleratorKey);
		}

		public void AddMenuHandler(EventHandler eventHandler, string menuItemName)
		{
			// Passes an empty accelerator string to the same host call that the three-argument
			// overload uses.
			root.Dictionary.Forms["FormUpgrade"].AddMenuHandler(eventHandler, menuItemName, "");
		}

		/// <summary>
		/// Reaches the window through two name lookups, first the form and then the window, on
		/// every member call. Instances come only from the enclosing form's lazy property, because
		/// the constructor is protected internal.
		/// </summary>
		[OriginalName("SmartConnect System Maintenance")]
		public class SmartConnectSystemMaintenanceWindow
		{
			protected internal SmartConnectSystemMaintenanceWindow()
			{
			}

			public void Open()
			{
				root.Dictionary.Forms["FormUpgrade"].Windows["SmartConnect System Maintenance"].Open();
			}

			public void Close()
			{
				root.Dictionary.Forms["FormUpgrade"].Windows["SmartConnect System Maintenance"].Close();
			}

			public bool IsOpen
			{
				get
				{
					return root.Dictionary.Forms["FormUpgrade"].Windows["SmartConnect System Maintenance"].IsOpen;
				}
			}

			public bool IsChanged
			{
				get
				{
					return root.Dictionary.Forms["FormUpgrade"].Windows["SmartConnect System Maintenance"].IsChanged;
				}
				set
				{
					root.Dictionary.Forms["FormUpgrade"].Windows["SmartConnect System Maintenance"].IsChanged = value;
				}
			}

			/// <summary>
			/// Forwards to the host window's PullFocus on each call.
			/// </summary>
			public void PullFocus()
			{
				root.Dictionary.Forms["FormUpgrade"].Windows["SmartConnect System Maintenance"].PullFocus();
			}

			/// <summary>
			/// The window-level Before and After events forward to the host window's events in the
			/// same way the form-level events forward to the form.
			/// </summary>
			public event CancelEventHandler OpenBeforeOriginal
			{
				add
				{
					root.Dictionary.Forms["FormUpgrade"].Windows["SmartConnect System Maintenance"].OpenBeforeOriginal += value;
				}
				remove
				{
					root.Dictionary.Forms["FormUpgrade"].Windows["SmartConnect System Maintenance"].OpenBeforeOriginal -= value;
				}
			}

			public event EventHandler OpenAfterOriginal
			{
				add
				{
					root.Dictionary.Forms["FormUpgrade"].Windows["SmartConnect System Maintenance"].OpenAfterOriginal += value;
				}
				remove
				{
					root.Dictionary.Forms["FormUpgrade"].Windows["SmartConnect System Maintenance"].OpenAfterOriginal -= value;
				}
			}

			public event CancelEventHandler CloseBeforeOriginal
			{
				add
				{
					root.Dictionary.Forms["FormUpgrade"].Windows["SmartConnect System Maintenance"].CloseBeforeOriginal += value;
				}
				remove
				{
					root.Dictionary.Forms["FormUpgrade"].Windows["SmartConnect System Maintenance"].CloseBeforeOriginal -= value;
				}
			}

			public event EventHandler CloseAfterOriginal
			{
				add
				{
					root.Dictionary.Forms["FormUpgrade"].Windows["SmartConnect System Maintenance"].CloseAfterOriginal += value;
				}
				remove
				{
					root.Dictionary.Forms["FormUpgrade"].Windows["SmartConnect System Maintenance"].CloseAfterOriginal -= value;
				}
			}

			/// <summary>
			/// Besides open and close, the window also exposes print and activate events.
			/// </summary>
			public event CancelEventHandler PrintBeforeOriginal
			{
				add
				{
					root.Dictionary.Forms["FormUpgrade"].Windows["SmartConnect System Maintenance"].PrintBeforeOriginal += value;
				}
				remove
				{
					root.Dictionary.Forms["FormUpgrade"].Windows["SmartConnect System Maintenance"].PrintBeforeOriginal -= value;
				}
			}

			public event EventHandler PrintAfterOriginal
			{
				add
				{
					root.Dictionary.Forms["FormUpgrade"].Windows["SmartConnect System Maintenance"].PrintAfterOriginal += value;
				}
				remove
				{
					root.Dictionary.Forms["FormUpgrade"].Windows["SmartConnect System Maintenance"].PrintAfterOriginal -= value;
				}
			}

			public event CancelEventHandler ActivateBeforeOriginal
			{
				add
				{
					root.Dictionary.Forms["FormUpgrade"].Windows["SmartConnect System Maintenance"].ActivateBeforeOriginal += value;
				}
				remove
				{
					root.Dictionary.Forms["FormUpgrade"].Windows["SmartConnect System Maintenance"].ActivateBeforeOriginal -= value;
				}
			}

			public event EventHandler ActivateAfterOriginal
			{
				add
				{
					root.Dictionary.Forms["FormUpgrade"].Windows["SmartConnect System Maintenance"].ActivateAfterOriginal += value;
				}
				remove
				{
					root.Dictionary.Forms["FormUpgrade"].Windows["SmartConnect System Maintenance"].ActivateAfterOriginal -= value;
				}
			}
		}

		/// <summary>
		/// Has no members; Procedures returns the single instance held by each wrapper.
		/// FormFunctions and FormCommands follow the same shape.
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
	/// <summary>
	/// Same structure as FormUpgradeForm, bound to the FormExport form and its SmartConnect Export
	/// window. Because every lookup is by name at call time, each name string here must match the
	/// host dictionary.
	/// </summary>
	[OriginalName("FormExport")]
	public class FormExportForm : IDisposable
	{
		/// <summary>
		/// Separate from FormUpgradeForm's static field, so each form keeps its own singleton.
		/// </summary>
		private static FormExportForm instance;
		private bool disposed;
		/// <summary>
		/// Created on the first read of SmartConnectExport and cached until this wrapper is
		/// discarded.
		/// </summary>
		private SmartConnectExportWindow _SmartConnectExport;

		/// <summary>
		/// Subscriptions go directly onto the host FormExport form's event, so this wrapper keeps
		/// no handler list of its own.
		/// </summary>
		public event CancelEventHandler OpenBeforeOriginal
		{
			add
			{
				root.Dictionary.Forms["FormExport"].OpenBeforeOriginal += value;
			}
			remove
			{
				root.Dictionary.Forms["FormExport"].OpenBeforeOriginal -= value;
			}
		}

		public event EventHandler OpenAfterOriginal
		{
			add
			{
				root.Dictionary.Forms["FormExport"].OpenAfterOriginal += value;
			}
			remove
			{
				root.Dictionary.Forms["FormExport"].OpenAfterOriginal -= value;
			}
		}

		public event CancelEventHandler CloseBeforeOriginal
		{
			add
			{
				root.Dictionary.Forms["FormExport"].CloseBeforeOriginal += value;
			}
			remove
			{
				root.Dictionary.Forms["FormExport"].CloseBeforeOriginal -= value;
			}
		}

		public event EventHandler CloseAfterOriginal
		{
			add
			{
				root.Dictionary.Forms["FormExport"].CloseAfterOriginal += value;
			}
			remove
			{
				root.Dictionary.Forms["FormExport"].CloseAfterOriginal -= value;
			}
		}

		public void Dispose()
		{
			Dispose(true);
		}

		/// <summary>
		/// Removes only FormExport from the collection and resets only this class's singleton; the
		/// upgrade form's wrapper is unaffected.
		/// </summary>
		protected virtual void Dispose(bool managedResources)
		{
			if (!managedResources)
			{
				return;
			}
			if (!disposed)
			{
				root.Dictionary.Forms.Remove(root.Dictionary.Forms["FormExport"]);
				Disposed_ = true;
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
		/// Each is created once per wrapper during construction and returned by the matching
		/// property.
		/// </summary>
		private FormProcedures procedures = new FormProcedures();
		private FormFunctions functions = new FormFunctions();
		private FormCommands commands = new FormCommands();

		/// <summary>
		/// Protected, so code outside the class and its subclasses reaches the wrapper only through
		/// Instance.
		/// </summary>
		protected FormExportForm()
		{
		}

		/// <summary>
		/// Builds a new wrapper whenever the static field is null, which is true at start-up and
		/// after Dispose.
		/// </summary>
		internal static FormExportForm Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new FormExportForm();
				}
				return instance;
			}
		}

		/// <summary>
		/// Queried from the host form on each read, with no caching.
		/// </summary>
		public bool IsOpen
		{
			get
			{
				return root.Dictionary.Forms["FormExport"].IsOpen;
			}
		}

		public bool IsChanged
		{
			get
			{
				return root.Dictionary.Forms["FormExport"].IsChanged;
			}
			set
			{
				root.Dictionary.Forms["FormExport"].IsChanged = value;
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
		/// Returns the cached window wrapper, which is created on first use.
		/// </summary>
		[OriginalName("SmartConnect Export")]
		public SmartConnectExportWindow SmartConnectExport
		{
			get
			{
				if (_SmartConnectExport == null)
				{
					_SmartConnectExport = new SmartConnectExportWindow();
				}
				return _SmartConnectExport;
			}
		}

		public void Open()
		{
			root.Dictionary.Forms["FormExport"].Open();
		}

		public void Close()
		{
			root.Dictionary.Forms["FormExport"].Close();
		}

		/// <summary>
		/// Registers the handler with the host FormExport form under the given menu item name and
		/// accelerator key.
		/// </summary>
		public void AddMenuHandler(EventHandler eventHandler, string menuItemName, string acceleratorKey)
		{
			root.Dictionary.Forms["FormExport"].AddMenuHandler(eventHandler, menuItemName, acceleratorKey);
		}

		public void AddMenuHandler(EventHandler eventHandler, string menuItemName)
		{
			// Forwards an empty accelerator string to the same host call that the three-argument
			// overload uses.
			root.Dictionary.Forms["FormExport"].AddMenuHandler(eventHandler, menuItemName, "");
		}

		/// <summary>
		/// Each member resolves the form and then the window by name at call time, so the wrapper
		/// stays valid only while both names exist in the dictionary.
		/// </summary>
		[OriginalName("SmartConnect Export")]
		public class SmartConnectExportWindow
		{
			protected internal SmartConnectExportWindow()
			{
			}

			public void Open()
			{
				root.Dictionary.Forms["FormExport"].Windows["SmartConnect Export"].Open();
			}

			public void Close()
			{
				root.Dictionary.Forms["FormExport"].Windows["SmartConnect Export"].Close();
			}

			public bool IsOpen
			{
				get
				{
					return root.Dictionary.Forms["FormExport"].Windows["SmartConnect Export"].IsOpen;
				}
			}

			public bool IsChanged
			{
				get
				{
					return root.Dictionary.Forms["FormExport"].Windows["SmartConnect Export"].IsChanged;
				}
				set
				{
					root.Dictionary.Forms["FormExport"].Windows["SmartConnect Export"].IsChanged = value;
				}
			}

			/// <summary>
			/// Forwards to the host export window's PullFocus on each call.
			/// </summary>
			public void PullFocus()
			{
				root.Dictionary.Forms["FormExport"].Windows["SmartConnect Export"].PullFocus();
			}

			/// <summary>
			/// The window-level event pairs forward to the host export window's events, with
			/// CancelEventHandler for the Before variants.
			/// </summary>
			public event CancelEventHandler OpenBeforeOriginal
			{
				add
				{
					root.Dictionary.Forms["FormExport"].Windows["SmartConnect Export"].OpenBeforeOriginal += value;
				}
				remove
				{
					root.Dictionary.Forms["FormExport"].Windows["SmartConnect Export"].OpenBeforeOriginal -= value;
				}
			}

			public event EventHandler OpenAfterOriginal
			{
				add
				{
					root.Dictionary.Forms["FormExport"].Windows["SmartConnect Export"].OpenAfterOriginal += value;
				}
				remove
				{
					root.Dictionary.Forms["FormExport"].Windows["SmartConnect Export"].OpenAfterOriginal -= value;
				}
			}

			public event CancelEventHandler CloseBeforeOriginal
			{
				add
				{
					root.Dictionary.Forms["FormExport"].Windows["SmartConnect Export"].CloseBeforeOriginal += value;
				}
				remove
				{
					root.Dictionary.Forms["FormExport"].Windows["SmartConnect Export"].CloseBeforeOriginal -= value;
				}
			}

			public event EventHandler CloseAfterOriginal
			{
				add
				{
					root.Dictionary.Forms["FormExport"].Windows["SmartConnect Export"].CloseAfterOriginal += value;
				}
				remove
				{
					root.Dictionary.Forms["FormExport"].Windows["SmartConnect Export"].CloseAfterOriginal -= value;
				}
			}

			/// <summary>
			/// Print and activate events forward to the host window in the same way as the open and
			/// close events.
			/// </summary>
			public event CancelEventHandler PrintBeforeOriginal
			{
				add
				{
					root.Dictionary.Forms["FormExport"].Windows["SmartConnect Export"].PrintBeforeOriginal += value;
				}
				remove
				{
					root.Dictionary.Forms["FormExport"].Windows["SmartConnect Export"].PrintBeforeOriginal -= value;
				}
			}

			public event EventHandler PrintAfterOriginal
			{
				add
				{
					root.Dictionary.Forms["FormExport"].Windows["SmartConnect Export"].PrintAfterOriginal += value;
				}
				remove
				{
					root.Dictionary.Forms["FormExport"].Windows["SmartConnect Export"].PrintAfterOriginal -= value;
				}
			}

			public event CancelEventHandler ActivateBeforeOriginal
			{
				add
				{
					root.Dictionary.Forms["FormExport"].Windows["SmartConnect Export"].ActivateBeforeOriginal += value;
				}
				remove
				{
					root.Dictionary.Forms["FormExport"].Windows["SmartConnect Export"].ActivateBeforeOriginal -= value;
				}
			}

			public event EventHandler ActivateAfterOriginal
			{
				add
				{
					root.Dictionary.Forms["FormExport"].Windows["SmartConnect Export"].ActivateAfterOriginal += value;
				}
				remove
				{
					root.Dictionary.Forms["FormExport"].Windows["SmartConnect Export"].ActivateAfterOriginal -= value;
				}
			}
		}

		/// <summary>
		/// Has no members; one instance per wrapper is returned by Procedures, and FormFunctions
		/// and FormCommands share this shape.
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
