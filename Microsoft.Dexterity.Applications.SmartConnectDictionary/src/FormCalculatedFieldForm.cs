/*
 * Wraps one named form in the dictionary's forms collection as a single shared object that exposes
 * the form's open state, change flag, menu handlers, lifecycle events and one nested window. None
 * of the form's state is kept here. Every property, method and event accessor looks the form up by
 * the name "FormCalculatedField" through root.Dictionary.Forms on each call and forwards to it.
 * Callers get the wrapper through Instance, which creates it on first use. Dispose removes the
 * form from that collection and clears the shared instance, so the next Instance access builds a
 * new wrapper whose disposed flag starts out false.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    [OriginalName("FormCalculatedField")]
    public class FormCalculatedFieldForm: IDisposable
    {
        /// <summary>
        /// The shared wrapper returned by Instance is null until the first access and becomes null
        /// again after Dispose.
        /// </summary>
        private static FormCalculatedFieldForm instance;
        /// <summary>
        /// This flag belongs to each wrapper and makes Dispose remove the form only once; a wrapper
        /// created after a dispose starts with it false.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Handlers are attached to the underlying form's event, not stored in this wrapper, so
        /// removing one must go through the same name lookup. Handlers receive CancelEventArgs,
        /// whose Cancel property they can set.
        /// </summary>
        public event CancelEventHandler OpenBeforeOriginal
        {
            add { root.Dictionary.Forms["FormCalculatedField"].OpenBeforeOriginal += value; }
            remove { root.Dictionary.Forms["FormCalculatedField"].OpenBeforeOriginal -= value; }
        }

        public event EventHandler OpenAfterOriginal
        {
            add { root.Dictionary.Forms["FormCalculatedField"].OpenAfterOriginal += value; }
            remove { root.Dictionary.Forms["FormCalculatedField"].OpenAfterOriginal -= value; }
        }

        public event CancelEventHandler CloseBeforeOriginal
        {
            add { root.Dictionary.Forms["FormCalculatedField"].CloseBeforeOriginal += value; }
            remove { root.Dictionary.Forms["FormCalculatedField"].CloseBeforeOriginal -= value; }
        }

        public event EventHandler CloseAfterOriginal
        {
            add { root.Dictionary.Forms["FormCalculatedField"].CloseAfterOriginal += value; }
            remove { root.Dictionary.Forms["FormCalculatedField"].CloseAfterOriginal -= value; }
        }

        /// <summary>
        /// This always passes true, so the first call takes the removal branch of Dispose(bool).
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool managedResources)
        {
            // A false argument does nothing: the form is not removed, the flag is not set and the
            // shared instance stays.
            if (!managedResources)
            {
                return;
            }
            if (!Disposed_)
            {
                // The removal comes before the flag is set, so if the lookup or Remove throws,
                // Disposed_ stays false and a later Dispose tries again.
                root.Dictionary.Forms.Remove(root.Dictionary.Forms["FormCalculatedField"]);
                Disposed_ = true;
                // Clearing the shared field lets Instance build a fresh wrapper. References that
                // callers still hold to this object keep forwarding to the form by name.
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
        /// These are created once, when the wrapper is constructed, and the getters above always
        /// return these same objects.
        /// </summary>
        private FormProcedures procedures = new FormProcedures();
        private FormFunctions functions = new FormFunctions();
        private FormCommands commands = new FormCommands();

        /// <summary>
        /// The constructor is protected, so outside a subclass the only way to get a wrapper is
        /// through Instance.
        /// </summary>
        protected FormCalculatedFieldForm()
        {
        }

        internal static FormCalculatedFieldForm Instance 
        { 
            get 
            {
                // The first access builds the wrapper, and later accesses return that same object
                // until Dispose sets the field back to null.
                if (instance == null)
                {
                    instance = new FormCalculatedFieldForm();
                }
                return instance; 
            }
        }

        public bool IsOpen
        {
            get { return root.Dictionary.Forms["FormCalculatedField"].IsOpen; }
        }

        public bool IsChanged
        {
            get { return root.Dictionary.Forms["FormCalculatedField"].IsChanged; }
            set { root.Dictionary.Forms["FormCalculatedField"].IsChanged = value; }
        }

        private bool Disposed_
        {
            get { return disposed; }
            set { disposed = value; }
        }

		/// <summary>
		/// This caches the window wrapper, which the property below creates on first use and keeps
		/// for the life of this form wrapper.
		/// </summary>
		private SmartConnectCalculatedFieldWindow _SmartConnectCalculatedField;

		[OriginalName("SmartConnect Calculated Field")]
		public SmartConnectCalculatedFieldWindow SmartConnectCalculatedField
		{
			get
			{
				if (_SmartConnectCalculatedField == null)
				{
					_SmartConnectCalculatedField = new SmartConnectCalculatedFieldWindow();
				}
				return _SmartConnectCalculatedField;
			}
		}



		public void Open()
		{
			root.Dictionary.Forms["FormCalculatedField"].Open();
		}

		public void Close()
		{
			root.Dictionary.Forms["FormCalculatedField"].Close();
		}

		public void AddMenuHandler(System.EventHandler eventHandler, string menuItemName, string acceleratorKey)
		{
			root.Dictionary.Forms["FormCalculatedField"].AddMenuHandler(eventHandler, menuItemName, acceleratorKey);
		}
		/// <summary>
		/// This overload forwards to the three-argument call with an empty string as the
		/// accelerator key.
		/// </summary>
		public void AddMenuHandler(System.EventHandler eventHandler, string menuItemName)
		{
			root.Dictionary.Forms["FormCalculatedField"].AddMenuHandler(eventHandler, menuItemName, "");
		}

		/// <summary>
		/// Wraps the form's window named "SmartConnect Calculated Field". Like the outer class it
		/// holds no state, and each member looks up the form and then the window by name.
		/// </summary>
		[OriginalName("SmartConnect Calculated Field")]
		public class SmartConnectCalculatedFieldWindow
		{
			/// <summary>
			/// The constructor is protected internal, so instances come from code in this assembly,
			/// such as the property above, or from a subclass.
			/// </summary>
			protected internal SmartConnectCalculatedFieldWindow() { }
			public void Open()
			{
				root.Dictionary.Forms["FormCalculatedField"].Windows["SmartConnect Calculated Field"].Open();
			}

			public void Close()
			{
				root.Dictionary.Forms["FormCalculatedField"].Windows["SmartConnect Calculated Field"].Close();
			}

			public bool IsOpen
			{
				get { return root.Dictionary.Forms["FormCalculatedField"].Windows["SmartConnect Calculated Field"].IsOpen; }
			}

			public bool IsChanged
			{
				get { return root.Dictionary.Forms["FormCalculatedField"].Windows["SmartConnect Calculated Field"].IsChanged; }
				set { root.Dictionary.Forms["FormCalculatedField"].Windows["SmartConnect Calculated Field"].IsChanged = value; }
			}

			public void PullFocus()
			{
				root.Dictionary.Forms["FormCalculatedField"].Windows["SmartConnect Calculated Field"].PullFocus();
			}

            /// <summary>
            /// Window events forward the same way as the form's events, so handler lists live on
            /// the underlying window and each add or remove makes two name lookups.
            /// </summary>
            public event CancelEventHandler OpenBeforeOriginal
            {
                add { root.Dictionary.Forms["FormCalculatedField"].Windows["SmartConnect Calculated Field"].OpenBeforeOriginal += value; }
                remove { root.Dictionary.Forms["FormCalculatedField"].Windows["SmartConnect Calculated Field"].OpenBeforeOriginal -= value; }
            }

            public event EventHandler OpenAfterOriginal
            {
                add { root.Dictionary.Forms["FormCalculatedField"].Windows["SmartConnect Calculated Field"].OpenAfterOriginal += value; }
                remove { root.Dictionary.Forms["FormCalculatedField"].Windows["SmartConnect Calculated Field"].OpenAfterOriginal -= value; }
            }

            public event CancelEventHandler CloseBeforeOriginal
            {
                add { root.Dictionary.Forms["FormCalculatedField"].Windows["SmartConnect Calculated Field"].CloseBeforeOriginal += value; }
                remove { root.Dictionary.Forms["FormCalculatedField"].Windows["SmartConnect Calculated Field"].CloseBeforeOriginal -= value; }
            }

            public event EventHandler CloseAfterOriginal
            {
                add { root.Dictionary.Forms["FormCalculatedField"].Windows["SmartConnect Calculated Field"].CloseAfterOriginal += value; }
                remove { root.Dictionary.Forms["FormCalculatedField"].Windows["SmartConnect Calculated Field"].CloseAfterOriginal -= value; }
            }

            /// <summary>
            /// Print and activate events exist only at window level; the form-level events above
            /// cover open and close only.
            /// </summary>
            public event CancelEventHandler PrintBeforeOriginal
            {
                add { root.Dictionary.Forms["FormCalculatedField"].Windows["SmartConnect Calculated Field"].PrintBeforeOriginal += value; }
                remove { root.Dictionary.Forms["FormCalculatedField"].Windows["SmartConnect Calculated Field"].PrintBeforeOriginal -= value; }
            }

            public event EventHandler PrintAfterOriginal
            {
                add { root.Dictionary.Forms["FormCalculatedField"].Windows["SmartConnect Calculated Field"].PrintAfterOriginal += value; }
                remove { root.Dictionary.Forms["FormCalculatedField"].Windows["SmartConnect Calculated Field"].PrintAfterOriginal -= value; }
            }

            public event CancelEventHandler ActivateBeforeOriginal
            {
                add { root.Dictionary.Forms["FormCalculatedField"].Windows["SmartConnect Calculated Field"].ActivateBeforeOriginal += value; }
                remove { root.Dictionary.Forms["FormCalculatedField"].Windows["SmartConnect Calculated Field"].ActivateBeforeOriginal -= value; }
            }

            public event EventHandler ActivateAfterOriginal
            {
                add { root.Dictionary.Forms["FormCalculatedField"].Windows["SmartConnect Calculated Field"].ActivateAfterOriginal += value; }
                remove { root.Dictionary.Forms["FormCalculatedField"].Windows["SmartConnect Calculated Field"].ActivateAfterOriginal -= value; }
            }
        }

		/// <summary>
		/// Procedures, Functions and Commands are empty classes, and each wrapper builds one of
		/// each and returns it unchanged from its getter.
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
