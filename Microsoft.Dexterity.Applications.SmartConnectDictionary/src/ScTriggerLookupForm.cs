/*
 * Wraps the Dexterity form "SC_Trigger_Lookup" in a singleton proxy that is created on first use.
 * The proxy gives typed access to the form's one window, that window's fields, its "Routines"
 * scrolling window and the form's SC_Trigger table. Most accessors look up their object by name
 * through root.Dictionary.Forms on every call. The window proxy, the scrolling-window wrapper and
 * the table wrapper are instead built once and cached. Disposing removes the form entry from the
 * dictionary and clears the singleton, so the next read of Instance builds a new proxy.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using Microsoft.Dexterity.Bridge;
	using Dex = Microsoft.Dexterity.Applications;
	
	
	[OriginalName("SC_Trigger_Lookup")]
	public class ScTriggerLookupForm : FormProxy, IDisposable
	{
		
		/// <summary>
		/// Backing store for Instance. Dispose sets it back to null so that a later read of
		/// Instance calls the constructor again.
		/// </summary>
		private static ScTriggerLookupForm instance = null;
		
		/// <summary>
		/// Lets Dispose remove the form entry from the dictionary at most once for this object.
		/// </summary>
		private bool disposed = false;
		
		private SmartConnectTriggerLookupWindow _SmartConnectTriggerLookup;
		
		/// <summary>
		/// Passes true so that the managed cleanup branch of Dispose(bool) runs.
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
		}
		
		/// <summary>
		/// When managedResources is false, this returns at once and changes nothing. On the first
		/// call with true, it removes the form, marks this object disposed and clears the shared
		/// instance. Later calls with true find Disposed_ already set and do nothing.
		/// </summary>
		protected virtual void Dispose(bool managedResources)
		{
			if ((managedResources == false))
			{
				return;
			}
			if ((Disposed_ == false))
			{
				// Looks up the form object by name and then removes that object from the
				// dictionary's form collection.
				root.Dictionary.Forms.Remove(root.Dictionary.Forms["SC_Trigger_Lookup"]);
				Disposed_ = true;
				// After this line, Instance no longer returns this object. The next read
				// constructs a proxy that looks up "SC_Trigger_Lookup" by name again.
				instance = null;
			}
		}
		
		private FormProcedures procedures = new FormProcedures();
		
		public FormProcedures Procedures
		{
			get
			{
				return procedures;
			}
		}
		
		private FormFunctions functions = new FormFunctions();
		
		public FormFunctions Functions
		{
			get
			{
				return functions;
			}
		}
		
		private FormTables tables = new FormTables();
		
		public FormTables Tables
		{
			get
			{
				return tables;
			}
		}
		
		private FormCommands commands = new FormCommands();
		
		public FormCommands Commands
		{
			get
			{
				return commands;
			}
		}
		
		/// <summary>
		/// The base constructor receives the form found by name, so the form must be in the
		/// dictionary whenever a proxy is built.
		/// </summary>
		protected ScTriggerLookupForm() : 
				base(root.Dictionary.Forms["SC_Trigger_Lookup"])
		{
		}
		
		/// <summary>
		/// Returns the cached proxy, creating it on the first read. For example, two reads give the
		/// same object. After Dispose, the next read gives a new one.
		/// </summary>
		internal static ScTriggerLookupForm Instance
		{
			get
			{
				if ((instance == null))
				{
					instance = new ScTriggerLookupForm();
				}
				return instance;
			}
		}
		
		/// <summary>
		/// Private wrapper over the disposed field, which is read and set only inside
		/// Dispose(bool).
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
		
		/// <summary>
		/// The window proxy is built on first read and kept for the life of this form proxy.
		/// Dispose does not reset it.
		/// </summary>
		[OriginalName("SmartConnect Trigger Lookup")]
		public SmartConnectTriggerLookupWindow SmartConnectTriggerLookup
		{
			get
			{
				if ((_SmartConnectTriggerLookup == null))
				{
					_SmartConnectTriggerLookup = new SmartConnectTriggerLookupWindow();
				}
				return _SmartConnectTriggerLookup;
			}
		}

		#region Generated Windows
		#region SmartConnectTriggerLookupWindow Class
		/// <summary>
		/// Every field property here follows the chain form, window, field by name on each read and
		/// casts the result to its typed field class. If the dictionary field has a different
		/// runtime type, the cast throws InvalidCastException.
		/// </summary>
		[OriginalName("SmartConnect Trigger Lookup")]
		public class SmartConnectTriggerLookupWindow : WindowProxy
		{
			
			/// <summary>
			/// Filled on the first read of Routines and reused after that.
			/// </summary>
			private RoutinesScrollingWindow _Routines;
			
			protected internal SmartConnectTriggerLookupWindow() : 
					base(root.Dictionary.Forms["SC_Trigger_Lookup"].Windows["SmartConnect Trigger Lookup"])
			{
			}
			
			[OriginalName("Routines")]
			public RoutinesScrollingWindow Routines
			{
				get
				{
					if ((this._Routines == null))
					{
						this._Routines = new RoutinesScrollingWindow();
					}
					return this._Routines;
				}
			}
			
			[OriginalName("Find String")]
			public FieldWithEvents<String> FindString
			{
				get
				{
					return ((FieldWithEvents<String>)(root.Dictionary.Forms["SC_Trigger_Lookup"].Windows["SmartConnect Trigger Lookup"].Fields["Find String"]));
				}
			}
			
			[OriginalName("Select Button")]
			public PushButton SelectButton
			{
				get
				{
					return ((PushButton)(root.Dictionary.Forms["SC_Trigger_Lookup"].Windows["SmartConnect Trigger Lookup"].Fields["Select Button"]));
				}
			}
			
			[OriginalName("Cancel Button")]
			public PushButton CancelButton
			{
				get
				{
					return ((PushButton)(root.Dictionary.Forms["SC_Trigger_Lookup"].Windows["SmartConnect Trigger Lookup"].Fields["Cancel Button"]));
				}
			}
			
			[OriginalName("Find Prompt")]
			public FieldWithEvents<String> FindPrompt
			{
				get
				{
					return ((FieldWithEvents<String>)(root.Dictionary.Forms["SC_Trigger_Lookup"].Windows["SmartConnect Trigger Lookup"].Fields["Find Prompt"]));
				}
			}
			
			[OriginalName("Column Buttons[1]")]
			public PushButton ColumnButtons1
			{
				get
				{
					return ((PushButton)(root.Dictionary.Forms["SC_Trigger_Lookup"].Windows["SmartConnect Trigger Lookup"].Fields["Column Buttons[1]"]));
				}
			}
			
			[OriginalName("Column Buttons[2]")]
			public PushButton ColumnButtons2
			{
				get
				{
					return ((PushButton)(root.Dictionary.Forms["SC_Trigger_Lookup"].Windows["SmartConnect Trigger Lookup"].Fields["Column Buttons[2]"]));
				}
			}
			
			/// <summary>
			/// Exposed as a single-select list whose values are Int16, not as a push button.
			/// </summary>
			[OriginalName("View Button")]
			public SingleSelectList<Int16> ViewButton
			{
				get
				{
					return ((SingleSelectList<Int16>)(root.Dictionary.Forms["SC_Trigger_Lookup"].Windows["SmartConnect Trigger Lookup"].Fields["View Button"]));
				}
			}
			
			[OriginalName("PB_Refresh_Scrolling_Window")]
			public PushButton PbRefreshScrollingWindow
			{
				get
				{
					return ((PushButton)(root.Dictionary.Forms["SC_Trigger_Lookup"].Windows["SmartConnect Trigger Lookup"].Fields["PB_Refresh_Scrolling_Window"]));
				}
			}
			
			[OriginalName("Display Item")]
			public FieldWithEvents<Int16> DisplayItem
			{
				get
				{
					return ((FieldWithEvents<Int16>)(root.Dictionary.Forms["SC_Trigger_Lookup"].Windows["SmartConnect Trigger Lookup"].Fields["Display Item"]));
				}
			}
			
			[OriginalName("Search Description")]
			public FieldWithEvents<String> SearchDescription
			{
				get
				{
					return ((FieldWithEvents<String>)(root.Dictionary.Forms["SC_Trigger_Lookup"].Windows["SmartConnect Trigger Lookup"].Fields["Search Description"]));
				}
			}
		}
		#endregion

		#region RoutinesScrollingWindow Class
		/// <summary>
		/// Holds no state of its own. Every event accessor and field property goes through scroll,
		/// which looks up the scrolling window by name each time.
		/// </summary>
		[OriginalName("Routines")]
		public class RoutinesScrollingWindow
		{
			
			protected internal RoutinesScrollingWindow()
			{
			}
			
			/// <summary>
			/// Looked up again on every use rather than cached, so the caller always works with the
			/// object the dictionary holds at that moment.
			/// </summary>
			private ScrollingWindow scroll
			{
				get
				{
					return root.Dictionary.Forms["SC_Trigger_Lookup"].Windows["SmartConnect Trigger Lookup"].ScrollingWindows["Routines"];
				}
			}
			
			/// <summary>
			/// Each event here forwards add and remove directly to the event of the same name on
			/// scroll. Handlers for Before events are CancelEventHandler and receive a
			/// CancelEventArgs. Handlers for After events are plain EventHandler.
			/// </summary>
			public event CancelEventHandler LineChangeBeforeOriginal
			{
				add
				{
					scroll.LineChangeBeforeOriginal += value;
				}
				remove
				{
					scroll.LineChangeBeforeOriginal -= value;
				}
			}
			
			public event EventHandler LineChangeAfterOriginal
			{
				add
				{
					scroll.LineChangeAfterOriginal += value;
				}
				remove
				{
					scroll.LineChangeAfterOriginal -= value;
				}
			}
			
			public event CancelEventHandler LineDeleteBeforeOriginal
			{
				add
				{
					scroll.LineDeleteBeforeOriginal += value;
				}
				remove
				{
					scroll.LineDeleteBeforeOriginal -= value;
				}
			}
			
			public event EventHandler LineDeleteAfterOriginal
			{
				add
				{
					scroll.LineDeleteAfterOriginal += value;
				}
				remove
				{
					scroll.LineDeleteAfterOriginal -= value;
				}
			}
			
			public event CancelEventHandler LineFillBeforeOriginal
			{
				add
				{
					scroll.LineFillBeforeOriginal += value;
				}
				remove
				{
					scroll.LineFillBeforeOriginal -= value;
				}
			}
			
			public event EventHandler LineFillAfterOriginal
			{
				add
				{
					scroll.LineFillAfterOriginal += value;
				}
				remove
				{
					scroll.LineFillAfterOriginal -= value;
				}
			}
			
			public event CancelEventHandler LineInsertBeforeOriginal
			{
				add
				{
					scroll.LineInsertBeforeOriginal += value;
				}
				remove
				{
					scroll.LineInsertBeforeOriginal -= value;
				}
			}
			
			public event EventHandler LineInsertAfterOriginal
			{
				add
				{
					scroll.LineInsertAfterOriginal += value;
				}
				remove
				{
					scroll.LineInsertAfterOriginal -= value;
				}
			}
			
			public event CancelEventHandler LineLeaveBeforeOriginal
			{
				add
				{
					scroll.LineLeaveBeforeOriginal += value;
				}
				remove
				{
					scroll.LineLeaveBeforeOriginal -= value;
				}
			}
			
			public event EventHandler LineLeaveAfterOriginal
			{
				add
				{
					scroll.LineLeaveAfterOriginal += value;
				}
				remove
				{
					scroll.LineLeaveAfterOriginal -= value;
				}
			}
			
			public event CancelEventHandler LineEnterBeforeOriginal
			{
				add
				{
					scroll.LineEnterBeforeOriginal += value;
				}
				remove
				{
					scroll.LineEnterBeforeOriginal -= value;
				}
			}
			
			public event EventHandler LineEnterAfterOriginal
			{
				add
				{
					scroll.LineEnterAfterOriginal += value;
				}
				remove
				{
					scroll.LineEnterAfterOriginal -= value;
				}
			}
			
			/// <summary>
			/// Read from scroll.Fields, the scrolling window's own field collection, not from the
			/// window's Fields.
			/// </summary>
			[OriginalName("Trigger ID")]
			public FieldWithEvents<String> TriggerId
			{
				get
				{
					return ((FieldWithEvents<String>)(scroll.Fields["Trigger ID"]));
				}
			}
			
			[OriginalName("Trigger Description")]
			public FieldWithEvents<String> TriggerDescription
			{
				get
				{
					return ((FieldWithEvents<String>)(scroll.Fields["Trigger Description"]));
				}
			}
			
			/// <summary>
			/// Reads and writes pass straight through to the scrolling window's IsChanged flag. No
			/// copy is kept here.
			/// </summary>
			public bool IsChanged
			{
				get
				{
					return scroll.IsChanged;
				}
				set
				{
					scroll.IsChanged = value;
				}
			}
		}
		#endregion

		#endregion

		#region Generated Procedures
		/// <summary>
		/// Has no members. It exists so that the Procedures property returns a non-null object.
		/// </summary>
		public class FormProcedures
		{
			protected internal FormProcedures()
			{
			}
		}
		#endregion

		#region Generated Functions
		/// <summary>
		/// Has no members. It exists so that the Functions property returns a non-null object.
		/// </summary>
		public class FormFunctions
		{
			protected internal FormFunctions()
			{
			}
		}
		#endregion

		#region Generated Tables
		public class FormTables
		{
			
			/// <summary>
			/// Created on the first read of ScTrigger and reused after that.
			/// </summary>
			private ScTriggerTable _ScTrigger;
			
			protected internal FormTables()
			{
			}
			
			[OriginalName("SC_Trigger")]
			public ScTriggerTable ScTrigger
			{
				get
				{
					if ((_ScTrigger == null))
					{
						// Passes this form's name to the table wrapper's constructor.
						_ScTrigger = new ScTriggerTable("SC_Trigger_Lookup");
					}
					return _ScTrigger;
				}
			}
		}
		#endregion

		#region Generated Commands
		/// <summary>
		/// Has no members. It exists so that the Commands property returns a non-null object.
		/// </summary>
		public class FormCommands
		{
			protected internal FormCommands()
			{
			}
		}
		#endregion

	}
}
