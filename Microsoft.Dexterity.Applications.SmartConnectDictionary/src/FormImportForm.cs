/*
 * Wraps the dictionary form named "FormImport" as one shared object that forwards open, close,
 * change tracking, menu handlers and lifecycle events to it. Nothing about the form is cached:
 * each member repeats the name lookup through root.Dictionary.Forms when it is called. Access goes
 * through the lazily created Instance. Dispose takes the form out of the forms collection and
 * resets the shared field, after which Instance creates a new wrapper. The single window of the
 * form is reached through a lazily created nested wrapper that does the same lookup one level
 * deeper.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    [OriginalName("FormImport")]
    public class FormImportForm: IDisposable
    {
        /// <summary>
        /// This holds the one wrapper handed out by Instance, and it stays null before first use
        /// and after Dispose.
        /// </summary>
        private static FormImportForm instance;
        /// <summary>
        /// This is checked by Dispose so that a second call does not try to remove the form from
        /// the collection again.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Add and remove pass the delegate straight to the named form's event, so handlers stay
        /// registered there even after this wrapper is dropped.
        /// </summary>
        public event CancelEventHandler OpenBeforeOriginal
        {
            add { root.Dictionary.Forms["FormImport"].OpenBeforeOriginal += value; }
            remove { root.Dictionary.Forms["FormImport"].OpenBeforeOriginal -= value; }
        }

        public event EventHandler OpenAfterOriginal
        {
            add { root.Dictionary.Forms["FormImport"].OpenAfterOriginal += value; }
            remove { root.Dictionary.Forms["FormImport"].OpenAfterOriginal -= value; }
        }

        public event CancelEventHandler CloseBeforeOriginal
        {
            add { root.Dictionary.Forms["FormImport"].CloseBeforeOriginal += value; }
            remove { root.Dictionary.Forms["FormImport"].CloseBeforeOriginal -= value; }
        }

        public event EventHandler CloseAfterOriginal
        {
            add { root.Dictionary.Forms["FormImport"].CloseAfterOriginal += value; }
            remove { root.Dictionary.Forms["FormImport"].CloseAfterOriginal -= value; }
        }

        /// <summary>
        /// Dispose always passes true and so goes on to the removal check.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool managedResources)
        {
            // When the argument is false, Dispose returns at once and removes nothing.
            if (!managedResources)
            {
                return;
            }
            if (!Disposed_)
            {
                // If the lookup or Remove throws here, the flag below is never set, so another
                // Dispose call repeats the attempt.
                root.Dictionary.Forms.Remove(root.Dictionary.Forms["FormImport"]);
                Disposed_ = true;
                // Resetting the shared field makes the next Instance access construct a new
                // wrapper rather than return this disposed one.
                instance = null;
            }
        }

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
        /// Each wrapper builds its own instance of these three objects at construction and never
        /// replaces them.
        /// </summary>
        private FormProcedures procedures = new FormProcedures();
        private FormFunctions functions = new FormFunctions();
        private FormCommands commands = new FormCommands();

        /// <summary>
        /// A protected constructor leaves Instance, or a subclass, as the way to create a wrapper.
        /// </summary>
        protected FormImportForm()
        {
        }

        internal static FormImportForm Instance 
        { 
            get 
            {
                // Only the first access, or the first after Dispose, creates a wrapper; every
                // other access returns the stored one.
                if (instance == null)
                {
                    instance = new FormImportForm();
                }
                return instance; 
            }
        }

        public bool IsOpen
        {
            get { return root.Dictionary.Forms["FormImport"].IsOpen; }
        }

        public bool IsChanged
        {
            // Both the getter and the setter act directly on the form's own change flag, so a
            // value written here is what later reads return.
            get { return root.Dictionary.Forms["FormImport"].IsChanged; }
            set { root.Dictionary.Forms["FormImport"].IsChanged = value; }
        }

        private bool Disposed_
        {
            get { return disposed; }
            set { disposed = value; }
        }

		/// <summary>
		/// This holds the window wrapper that the property below builds on first access and reuses
		/// afterwards.
		/// </summary>
		private SmartConnectImportWindow _SmartConnectImport;

		[OriginalName("SmartConnect Import")]
		public SmartConnectImportWindow SmartConnectImport
		{
			get
			{
				if (_SmartConnectImport == null)
				{
					_SmartConnectImport = new SmartConnectImportWindow();
				}
				return _SmartConnectImport;
			}
		}



		public void Open()
		{
			root.Dictionary.Forms["FormImport"].Open();
		}

		public void Close()
		{
			root.Dictionary.Forms["FormImport"].Close();
		}

		public void AddMenuHandler(System.EventHandler eventHandler, string menuItemName, string acceleratorKey)
		{
			root.Dictionary.Forms["FormImport"].AddMenuHandler(eventHandler, menuItemName, acceleratorKey);
		}
		/// <summary>
		/// This overload supplies an empty string as the accelerator key argument and otherwise
		/// forwards unchanged.
		/// </summary>
		public void AddMenuHandler(System.EventHandler eventHandler, string menuItemName)
		{
			root.Dictionary.Forms["FormImport"].AddMenuHandler(eventHandler, menuItemName, "");
		}

		/// <summary>
		/// Wraps the "SmartConnect Import" window of the same form, and every member resolves the
		/// form and then the window by name on each call.
		/// </summary>
		[OriginalName("SmartConnect Import")]
		public class SmartConnectImportWindow
		{
			protected internal SmartConnectImportWindow() { }
			public void Open()
			{
				root.Dictionary.Forms["FormImport"].Windows["SmartConnect Import"].Open();
			}

			public void Close()
			{
				root.Dictionary.Forms["FormImport"].Windows["SmartConnect Import"].Close();
			}

			public bool IsOpen
			{
				get { return root.Dictionary.Forms["FormImport"].Windows["SmartConnect Import"].IsOpen; }
			}

			public bool IsChanged
			{
				get { return root.Dictionary.Forms["FormImport"].Windows["SmartConnect Import"].IsChanged; }
				set { root.Dictionary.Forms["FormImport"].Windows["SmartConnect Import"].IsChanged = value; }
			}

			/// <summary>
			/// This moves focus to the window by forwarding to the window's own PullFocus.
			/// </summary>
			public void PullFocus()
			{
				root.Dictionary.Forms["FormImport"].Windows["SmartConnect Import"].PullFocus();
			}

            /// <summary>
            /// Handlers attach to the underlying window's event, and before-events give them
            /// CancelEventArgs with a settable Cancel property.
            /// </summary>
            public event CancelEventHandler OpenBeforeOriginal
            {
                add { root.Dictionary.Forms["FormImport"].Windows["SmartConnect Import"].OpenBeforeOriginal += value; }
                remove { root.Dictionary.Forms["FormImport"].Windows["SmartConnect Import"].OpenBeforeOriginal -= value; }
            }

            public event EventHandler OpenAfterOriginal
            {
                add { root.Dictionary.Forms["FormImport"].Windows["SmartConnect Import"].OpenAfterOriginal += value; }
                remove { root.Dictionary.Forms["FormImport"].Windows["SmartConnect Import"].OpenAfterOriginal -= value; }
            }

            public event CancelEventHandler CloseBeforeOriginal
            {
                add { root.Dictionary.Forms["FormImport"].Windows["SmartConnect Import"].CloseBeforeOriginal += value; }
                remove { root.Dictionary.Forms["FormImport"].Windows["SmartConnect Import"].CloseBeforeOriginal -= value; }
            }

            public event EventHandler CloseAfterOriginal
            {
                add { root.Dictionary.Forms["FormImport"].Windows["SmartConnect Import"].CloseAfterOriginal += value; }
                remove { root.Dictionary.Forms["FormImport"].Windows["SmartConnect Import"].CloseAfterOriginal -= value; }
            }

            /// <summary>
            /// Print and activate events are offered only on the window, not on the form wrapper.
            /// </summary>
            public event CancelEventHandler PrintBeforeOriginal
            {
                add { root.Dictionary.Forms["FormImport"].Windows["SmartConnect Import"].PrintBeforeOriginal += value; }
                remove { root.Dictionary.Forms["FormImport"].Windows["SmartConnect Import"].PrintBeforeOriginal -= value; }
            }

            public event EventHandler PrintAfterOriginal
            {
                add { root.Dictionary.Forms["FormImport"].Windows["SmartConnect Import"].PrintAfterOriginal += value; }
                remove { root.Dictionary.Forms["FormImport"].Windows["SmartConnect Import"].PrintAfterOriginal -= value; }
            }

            public event CancelEventHandler ActivateBeforeOriginal
            {
                add { root.Dictionary.Forms["FormImport"].Windows["SmartConnect Import"].ActivateBeforeOriginal += value; }
                remove { root.Dictionary.Forms["FormImport"].Windows["SmartConnect Import"].ActivateBeforeOriginal -= value; }
            }

            public event EventHandler ActivateAfterOriginal
            {
                add { root.Dictionary.Forms["FormImport"].Windows["SmartConnect Import"].ActivateAfterOriginal += value; }
                remove { root.Dictionary.Forms["FormImport"].Windows["SmartConnect Import"].ActivateAfterOriginal -= value; }
            }
        }

		/// <summary>
		/// These classes are empty, and their protected internal constructors keep creation inside
		/// this assembly or in subclasses.
		/// </summary>
		public class FormProcedures
		{
			protected internal FormProcedures() { }
		}

		public class FormFunctions
		{
			protected internal FormFunctions() { }
		}

		public class FormCommands
		{
			protected internal FormCommands() { }
		}
	}
}
