/*
 * Wraps the dictionary form "FormRunMap" and its window "SmartConnect Run Map" in typed members.
 * Each property, method and event accessor looks the form up by name in root.Dictionary.Forms at
 * the moment it is used and forwards the call, so this object holds no form reference of its own.
 * One shared object is built lazily through Instance. Dispose removes the form from the
 * collection, marks the object disposed and clears the shared field, so the next read of Instance
 * builds a fresh wrapper. The nested window class forwards the same way, going from the form to
 * the window by name.
 */
using System;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
	[OriginalNameAttribute("FormRunMap")]
	public class FormRunMapForm: IDisposable
	{
		/// <summary>
		/// Shared object returned by Instance; set on first read and set back to null by Dispose.
		/// </summary>
		private static FormRunMapForm instance;
		/// <summary>
		/// Lets Dispose remove the form only once per object; a second call does nothing.
		/// </summary>
		private bool disposed;
		/// <summary>
		/// Filled on first read of SmartConnectRunMap and not cleared by Dispose.
		/// </summary>
		private SmartConnectRunMapWindow _SmartConnectRunMap;
		/// <summary>
		/// These three holders are created along with the object, and their nested classes declare
		/// no members.
		/// </summary>
		private readonly FormProcedures procedures = new FormProcedures();
		private readonly FormFunctions functions = new FormFunctions();
		private readonly FormCommands commands = new FormCommands();



		public FormProcedures Procedures
		{
			get { return procedures; }
		}

		public FormFunctions Functions
		{
			get { return functions; }
		}

		public FormCommands Commands
		{
			get { return commands; }
		}

	
		/// <summary>
		/// The handler is attached to the looked-up form, not stored here, so removing it needs the
		/// same form still present under that name.
		/// </summary>
		public event System.ComponentModel.CancelEventHandler OpenBeforeOriginal
		{
			add { root.Dictionary.Forms["FormRunMap"].OpenBeforeOriginal += value; }
			remove { root.Dictionary.Forms["FormRunMap"].OpenBeforeOriginal -= value; }
		}

		public event System.EventHandler OpenAfterOriginal
		{
			add { root.Dictionary.Forms["FormRunMap"].OpenAfterOriginal += value; }
			remove { root.Dictionary.Forms["FormRunMap"].OpenAfterOriginal -= value; }
		}

		public event System.ComponentModel.CancelEventHandler CloseBeforeOriginal
		{
			add { root.Dictionary.Forms["FormRunMap"].CloseBeforeOriginal += value; }
			remove { root.Dictionary.Forms["FormRunMap"].CloseBeforeOriginal -= value; }
		}

		public event System.EventHandler CloseAfterOriginal
		{
			add { root.Dictionary.Forms["FormRunMap"].CloseAfterOriginal += value; }
			remove { root.Dictionary.Forms["FormRunMap"].CloseAfterOriginal -= value; }
		}

		public void Dispose()
		{
			Dispose(true);
		}

		/// <summary>
		/// Only a true argument does any work; false returns without touching the form, the flag or
		/// the shared field.
		/// </summary>
		protected virtual void Dispose(bool managedResources)
		{
			if (!managedResources)
				return;

			if (!Disposed_)
			{
				// Removal comes before the flag and field are reset, so the wrapper is only marked
				// disposed once this call has returned.
				root.Dictionary.Forms.Remove(root.Dictionary.Forms["FormRunMap"]);
				Disposed_ = true;
				instance = null;
			}
		}


		protected FormRunMapForm()
		{
		}

		/// <summary>
		/// Returns the same object on every read until Dispose clears the field; the protected
		/// constructor keeps other callers from making extra ones.
		/// </summary>
		internal static FormRunMapForm Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new FormRunMapForm();
				}
				return instance;
			}
		}	

		/// <summary>
		/// Read from the form on each access, so the value always reflects its current state.
		/// </summary>
		public bool IsOpen
		{
			get { return root.Dictionary.Forms["FormRunMap"].IsOpen; }
		}

		public bool IsChanged
		{
			get { return root.Dictionary.Forms["FormRunMap"].IsChanged; }
			set	{ root.Dictionary.Forms["FormRunMap"].IsChanged = value; }
		}


		private bool Disposed_
		{
			get { return disposed; }
			set	{ disposed = value; }
		}
		
		[OriginalNameAttribute("SmartConnect Run Map")]
		public SmartConnectRunMapWindow SmartConnectRunMap
		{
 			// Created on the first read and reused after that; the window object only forwards by
 			// name, so reusing it after the form changes needs no refresh.
 			get 
			{			
				if (_SmartConnectRunMap == null) 
					_SmartConnectRunMap = new SmartConnectRunMapWindow();
				return _SmartConnectRunMap; 
			}
		}
				
		public void Open()
		{
			root.Dictionary.Forms["FormRunMap"].Open();
		}

		public void Close()
		{
			root.Dictionary.Forms["FormRunMap"].Close();
		}


		public void AddMenuHandler(EventHandler eventHandler, string menuItemName, string acceleratorKey)
		{
			root.Dictionary.Forms["FormRunMap"].AddMenuHandler(eventHandler, menuItemName, acceleratorKey);
		}


		/// <summary>
		/// Same as the three-argument overload, with an empty accelerator key passed through.
		/// </summary>
		public void AddMenuHandler(EventHandler eventHandler, string menuItemName)
		{
			root.Dictionary.Forms["FormRunMap"].AddMenuHandler(eventHandler, menuItemName, "");
		}



		
		/// <summary>
		/// Every member looks up the form and then the window "SmartConnect Run Map" by name on
		/// each call.
		/// </summary>
		[OriginalNameAttribute("SmartConnect Run Map")]
		public class SmartConnectRunMapWindow
		{
			internal protected SmartConnectRunMapWindow()
			{
			}

			
			public void Open()
			{
				root.Dictionary.Forms["FormRunMap"].Windows["SmartConnect Run Map"].Open();
			}

			public void Close()
			{
				root.Dictionary.Forms["FormRunMap"].Windows["SmartConnect Run Map"].Close();
			}

			public bool IsOpen
			{
				get { return root.Dictionary.Forms["FormRunMap"].Windows["SmartConnect Run Map"].IsOpen; }
			}


			public bool IsChanged
			{
				get { return root.Dictionary.Forms["FormRunMap"].Windows["SmartConnect Run Map"].IsChanged; }
				set	{ root.Dictionary.Forms["FormRunMap"].Windows["SmartConnect Run Map"].IsChanged = value; }
			}

			/// <summary>
			/// Forwards to the window's PullFocus with no state kept here.
			/// </summary>
			public void PullFocus()
			{
				root.Dictionary.Forms["FormRunMap"].Windows["SmartConnect Run Map"].PullFocus();			
			}

			/// <summary>
			/// Window-level events are subscribed on the window itself, apart from the form-level
			/// events with the same names.
			/// </summary>
			public event System.ComponentModel.CancelEventHandler OpenBeforeOriginal
			{
				add { root.Dictionary.Forms["FormRunMap"].Windows["SmartConnect Run Map"].OpenBeforeOriginal += value; }
				remove { root.Dictionary.Forms["FormRunMap"].Windows["SmartConnect Run Map"].OpenBeforeOriginal -= value; }
			}

			public event System.EventHandler OpenAfterOriginal
			{
				add { root.Dictionary.Forms["FormRunMap"].Windows["SmartConnect Run Map"].OpenAfterOriginal += value; }
				remove { root.Dictionary.Forms["FormRunMap"].Windows["SmartConnect Run Map"].OpenAfterOriginal -= value; }
			}

			public event System.ComponentModel.CancelEventHandler CloseBeforeOriginal
			{
				add { root.Dictionary.Forms["FormRunMap"].Windows["SmartConnect Run Map"].CloseBeforeOriginal += value; }
				remove { root.Dictionary.Forms["FormRunMap"].Windows["SmartConnect Run Map"].CloseBeforeOriginal -= value; }
			}

			public event System.EventHandler CloseAfterOriginal
			{
				add { root.Dictionary.Forms["FormRunMap"].Windows["SmartConnect Run Map"].CloseAfterOriginal += value; }
				remove { root.Dictionary.Forms["FormRunMap"].Windows["SmartConnect Run Map"].CloseAfterOriginal -= value; }
			}

			/// <summary>
			/// Print events are offered only on the window wrapper, not on the form wrapper.
			/// </summary>
			public event System.ComponentModel.CancelEventHandler PrintBeforeOriginal
			{
				add { root.Dictionary.Forms["FormRunMap"].Windows["SmartConnect Run Map"].PrintBeforeOriginal += value; }
				remove { root.Dictionary.Forms["FormRunMap"].Windows["SmartConnect Run Map"].PrintBeforeOriginal -= value; }
			}

			public event System.EventHandler PrintAfterOriginal
			{
				add { root.Dictionary.Forms["FormRunMap"].Windows["SmartConnect Run Map"].PrintAfterOriginal += value; }
				remove { root.Dictionary.Forms["FormRunMap"].Windows["SmartConnect Run Map"].PrintAfterOriginal -= value; }
			}

			public event System.ComponentModel.CancelEventHandler ActivateBeforeOriginal
			{
				add { root.Dictionary.Forms["FormRunMap"].Windows["SmartConnect Run Map"].ActivateBeforeOriginal += value; }
				remove { root.Dictionary.Forms["FormRunMap"].Windows["SmartConnect Run Map"].ActivateBeforeOriginal -= value; }
			}

			public event System.EventHandler ActivateAfterOriginal
			{
				add { root.Dictionary.Forms["FormRunMap"].Windows["SmartConnect Run Map"].ActivateAfterOriginal += value; }
				remove { root.Dictionary.Forms["FormRunMap"].Windows["SmartConnect Run Map"].ActivateAfterOriginal -= value; }
			}
		}
	
		/// <summary>
		/// Has no members, so Procedures only gives an object to hang future members on.
		/// </summary>
		public class FormProcedures
		{	
			internal protected FormProcedures()
			{
			}
		}
		
		public class FormFunctions
		{	
			internal protected FormFunctions()
			{
			}
		}
		
		public class FormCommands
		{
			internal protected FormCommands()
			{
			}
		}		 		
	}
}
