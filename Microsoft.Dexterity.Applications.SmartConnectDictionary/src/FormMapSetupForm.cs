using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Resources;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    /// <summary>
    /// Provides an instance of the "FormMapSetup" form.
    /// </summary>
    [OriginalNameAttribute("FormMapSetup")]
    public class FormMapSetupForm: IDisposable
    {
        /// <summary>
        /// Set to null again by Dispose, so it holds at most one live wrapper at a time.
        /// </summary>
        private static FormMapSetupForm instance;
        private bool disposed;

        protected FormMapSetupForm()
        {
        }

        /// <summary>
        /// Built lazily on first read and then shared. The constructor is protected, so code
        /// outside this class and its subclasses gets the wrapper only through this property.
        /// </summary>
        internal static FormMapSetupForm Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new FormMapSetupForm();
                }
                return instance;
            }
        }

        /// <summary>
        /// Indicates whether the window is open and not disposed.
        /// </summary>
        public bool IsOpen
        {
            get
            {
                // The form is looked up by name on every call rather than cached, so this always
                // reflects the current entry in the form collection.
                return root.Dictionary.Forms["FormMapSetup"].IsOpen;
            }
        }

        /// <summary>
        /// Indicates whether changes have been made to the form.
        /// </summary>
        public bool IsChanged
        {
            get
            {
                return root.Dictionary.Forms["FormMapSetup"].IsChanged;
            }

            set
            {
                // Writes straight through to the host form, so setting false discards its changed
                // flag for every caller, not just this wrapper.
                root.Dictionary.Forms["FormMapSetup"].IsChanged = value;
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
        /// Provides an instance of the "SmartConnect Map Setup Window" window.
        /// </summary>
        [OriginalNameAttribute("SmartConnect Map Setup")]
        public SmartConnectMapSetupWindow SmartConnectMapSetup
        {
            get
            {
                // Created on first access and cached for the life of this form wrapper. It holds
                // no state of its own, so sharing it is harmless.
                if (_SmartConnectMapSetup == null)
                {
                    _SmartConnectMapSetup = new SmartConnectMapSetupWindow();
                }
                return _SmartConnectMapSetup;
            }
        }

        /// <summary>
        /// Displays the form in its own window. Initializes the form for input from the user. If the form is already open,
        /// the existing form gets the focus and appears in front of any other open windows.
        /// </summary>
        public void Open()
        {
            root.Dictionary.Forms["FormMapSetup"].Open();
        }
        /// <summary>
        /// Removes the form from the screen.
        /// </summary>
        public void Close()
        {
            root.Dictionary.Forms["FormMapSetup"].Close();
        }
        /// <summary>
        /// Adds a menu handler to the specified menu item.
        /// </summary>
        /// <param name="eventHandler">An event handler.</param>
        /// <param name="menuItemName">Name of the menu item (use ":Dex Parent:Dex Item").</param>
        /// <param name="acceleratorKey">Key used as shortcut.</param>
        public void AddMenuHandler(EventHandler eventHandler, string menuItemName, string acceleratorKey)
        {
            // The menu item name follows the ":Dex Parent:Dex Item" form given in the parameter
            // docs.
            root.Dictionary.Forms["FormMapSetup"].AddMenuHandler(eventHandler, menuItemName, acceleratorKey);
        }
        /// <summary>
        /// Adds a menu handler to the specified menu item.
        /// </summary>
        /// <param name="eventHandler">An event handler.</param>
        /// <param name="menuItemName">Name of the menu item (use ":Dex Parent:Dex Item").</param>
        public void AddMenuHandler(EventHandler eventHandler, string menuItemName)
        {
            // Forwards to the three-argument host call, passing an empty string as the accelerator
            // key.
            root.Dictionary.Forms["FormMapSetup"].AddMenuHandler(eventHandler, menuItemName, "");
        }
        public void Dispose()
        {
            // No finalizer is declared here, so this is the only path that reaches the removal.
            Dispose(true);
        }

        protected virtual void Dispose(bool managedResources)
        {
            // A call with false does nothing at all, so only the public Dispose path removes the
            // form.
            if (!managedResources)
                return;
            // The flag makes a second Dispose call do nothing, so the form is removed only once
            // per wrapper.
            if (!Disposed_)
            {
                // Disposal removes the host form from the dictionary's form collection by name, so
                // every later lookup of "FormMapSetup" through this class depends on what that
                // collection does for a removed name.
                root.Dictionary.Forms.Remove(root.Dictionary.Forms["FormMapSetup"]);
                Disposed_ = true;
                // Clearing the static field makes the next read of Instance build a fresh wrapper,
                // with its own window wrapper, instead of handing back this disposed one.
                instance = null;
            }
        }
        /// <summary>
        /// Occurs when the form is about to be opened.
        /// </summary>
        public event System.ComponentModel.CancelEventHandler OpenBeforeOriginal
        {
            // Handlers are attached to the host form, not kept here, so removing one needs the
            // same delegate instance that was added.
            add { root.Dictionary.Forms["FormMapSetup"].OpenBeforeOriginal += value; }
            remove { root.Dictionary.Forms["FormMapSetup"].OpenBeforeOriginal -= value; }
        }

        /// <summary>
        /// Occurs when the form has been opened and initialized.
        /// </summary>
        public event EventHandler OpenAfterOriginal
        {
            add { root.Dictionary.Forms["FormMapSetup"].OpenAfterOriginal += value; }
            remove { root.Dictionary.Forms["FormMapSetup"].OpenAfterOriginal -= value; }
        }
        /// <summary>
        /// Occurs when the form is about to be closed.
        /// </summary>
        public event System.ComponentModel.CancelEventHandler CloseBeforeOriginal
        {
            // CancelEventHandler gives handlers a CancelEventArgs whose Cancel property they can
            // set.
            add { root.Dictionary.Forms["FormMapSetup"].CloseBeforeOriginal += value; }
            remove { root.Dictionary.Forms["FormMapSetup"].CloseBeforeOriginal -= value; }
        }

        /// <summary>
        /// Occurs when the form has been closed.
        /// </summary>
        public event EventHandler CloseAfterOriginal
        {
            add { root.Dictionary.Forms["FormMapSetup"].CloseAfterOriginal += value; }
            remove { root.Dictionary.Forms["FormMapSetup"].CloseAfterOriginal -= value; }
        }

        /// <summary>
        /// Provide user friendly access to the SmartConnect Map Setup Window window
        /// </summary>
        [OriginalName("SmartConnect Map Setup")]
        public class SmartConnectMapSetupWindow
        {
            protected internal SmartConnectMapSetupWindow()
            {
            }
            /// <summary>
            /// Displays the window. Activates the window if already open.
            /// </summary>
            public void Open()
            {
                root.Dictionary.Forms["FormMapSetup"].Windows["SmartConnect Map Setup"].Open();
            }
            /// <summary>
            /// Removes the window from the screen.
            /// </summary>
            public void Close()
            {
                root.Dictionary.Forms["FormMapSetup"].Windows["SmartConnect Map Setup"].Close();
            }
            /// <summary>
            /// Indicates whether the window is open and not disposed.
            /// </summary>
            public bool IsOpen
            {
                get
                {
                    // Looked up again on each call, like the form members, so the result is never
                    // stale.
                    return root.Dictionary.Forms["FormMapSetup"].Windows["SmartConnect Map Setup"].IsOpen;
                }
            }
            /// <summary>
            /// Indicates whether changes have been made to the window.
            /// </summary>
            public bool IsChanged
            {
                get
                {
                    return root.Dictionary.Forms["FormMapSetup"].Windows["SmartConnect Map Setup"].IsChanged;
                }
                set
                {
                    // Sets the changed flag of this window only, not of the whole form.
                    root.Dictionary.Forms["FormMapSetup"].Windows["SmartConnect Map Setup"].IsChanged = value;
                }
            }
            /// <summary>
            /// Gives the client's input focus to the window.
            /// </summary>
            public void PullFocus()
            {
                root.Dictionary.Forms["FormMapSetup"].Windows["SmartConnect Map Setup"].PullFocus();
            }
            /// <summary>
            /// Occurs when the window is about to be opened.
            /// </summary>
            public event System.ComponentModel.CancelEventHandler OpenBeforeOriginal
            {
                // Registered on the host window object, so the subscription outlives this wrapper
                // object.
                add { root.Dictionary.Forms["FormMapSetup"].Windows["SmartConnect Map Setup"].OpenBeforeOriginal += value; }
                remove { root.Dictionary.Forms["FormMapSetup"].Windows["SmartConnect Map Setup"].OpenBeforeOriginal -= value; }
            }

            /// <summary>
            /// Occurs when the window has been opened and initialized.
            /// </summary>
            public event EventHandler OpenAfterOriginal
            {
                add { root.Dictionary.Forms["FormMapSetup"].Windows["SmartConnect Map Setup"].OpenAfterOriginal += value; }
                remove { root.Dictionary.Forms["FormMapSetup"].Windows["SmartConnect Map Setup"].OpenAfterOriginal -= value; }
            }
            /// <summary>
            /// Occurs when the window is about to be closed.
            /// </summary>
            public event System.ComponentModel.CancelEventHandler CloseBeforeOriginal
            {
                add { root.Dictionary.Forms["FormMapSetup"].Windows["SmartConnect Map Setup"].CloseBeforeOriginal += value; }
                remove { root.Dictionary.Forms["FormMapSetup"].Windows["SmartConnect Map Setup"].CloseBeforeOriginal -= value; }
            }

            /// <summary>
            /// Occurs when the window has been closed.
            /// </summary>
            public event EventHandler CloseAfterOriginal
            {
                add { root.Dictionary.Forms["FormMapSetup"].Windows["SmartConnect Map Setup"].CloseAfterOriginal += value; }
                remove { root.Dictionary.Forms["FormMapSetup"].Windows["SmartConnect Map Setup"].CloseAfterOriginal -= value; }
            }
            /// <summary>
            /// Occurs when the window is about to be printed.
            /// </summary>
            public event System.ComponentModel.CancelEventHandler PrintBeforeOriginal
            {
                // Print and activate events exist only on the window wrapper, not on the form.
                add { root.Dictionary.Forms["FormMapSetup"].Windows["SmartConnect Map Setup"].PrintBeforeOriginal += value; }
                remove { root.Dictionary.Forms["FormMapSetup"].Windows["SmartConnect Map Setup"].PrintBeforeOriginal -= value; }
            }

            /// <summary>
            /// Occurs when the window has been printed.
            /// </summary>
            public event EventHandler PrintAfterOriginal
            {
                add { root.Dictionary.Forms["FormMapSetup"].Windows["SmartConnect Map Setup"].PrintAfterOriginal += value; }
                remove { root.Dictionary.Forms["FormMapSetup"].Windows["SmartConnect Map Setup"].PrintAfterOriginal -= value; }
            }
            /// <summary>
            /// Occurs when the window is about to be activated.
            /// </summary>
            public event System.ComponentModel.CancelEventHandler ActivateBeforeOriginal
            {
                add { root.Dictionary.Forms["FormMapSetup"].Windows["SmartConnect Map Setup"].ActivateBeforeOriginal += value; }
                remove { root.Dictionary.Forms["FormMapSetup"].Windows["SmartConnect Map Setup"].ActivateBeforeOriginal -= value; }
            }

            /// <summary>
            /// Occurs when the window has been activated.
            /// </summary>
            public event EventHandler ActivateAfterOriginal
            {
                add { root.Dictionary.Forms["FormMapSetup"].Windows["SmartConnect Map Setup"].ActivateAfterOriginal += value; }
                remove { root.Dictionary.Forms["FormMapSetup"].Windows["SmartConnect Map Setup"].ActivateAfterOriginal -= value; }
            }
        }
        /// <summary>
        /// Holds the instance of the "SmartConnect Map Setup" window.
        /// </summary>
        private SmartConnectMapSetupWindow _SmartConnectMapSetup;


        /// <summary>
        /// These three holders are created with the form wrapper and never replaced. They have no
        /// members, and only the getters below expose them.
        /// </summary>
        private FormProcedures procedures = new FormProcedures();
        private FormFunctions functions = new FormFunctions();
        private FormCommands commands = new FormCommands();

        /// <summary>
        /// A nested type with no members. Its constructor is protected internal, so instances come
        /// from this assembly or derived types.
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
    }
}
