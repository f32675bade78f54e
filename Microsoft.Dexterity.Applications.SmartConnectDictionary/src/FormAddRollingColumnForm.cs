namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    using System;
    using System.ComponentModel;
    using Microsoft.Dexterity.Bridge;
    
    /// <summary>
    /// Represents the screen functionality for the "Add Rolling Column" form.
    /// </summary>
    [OriginalNameAttribute("FormAddRollingColumn")]
    public class FormAddRollingColumnForm : IDisposable
    {
        /// <summary>
        /// Holds the single wrapper returned by Instance. Dispose sets it back to null, so the next
        /// access to Instance builds a fresh wrapper.
        /// </summary>
        private static FormAddRollingColumnForm instance;
        private bool disposed;
        private FormProcedures procedures = new FormProcedures();
        private FormFunctions functions = new FormFunctions();
        private FormCommands commands = new FormCommands();
        /// <summary>
        /// Protected so callers go through Instance rather than creating their own wrappers.
        /// Derived classes can still call it.
        /// </summary>
        protected FormAddRollingColumnForm()
        {
        }
        
        /// <summary>
        /// Gets an Instance of the form FormAddRollingColumnForm.
        /// </summary>
        internal static FormAddRollingColumnForm Instance
        {
            get
            {
                // The wrapper is created on first access and then reused. After Dispose it is
                // created again, because Dispose clears this field.
                if (instance == null)
                {
                    instance = new FormAddRollingColumnForm();
                }
                return instance;
            }
        }
        
        /// <summary>
        /// Gets the static procedures for this form.
        /// </summary>
        public FormProcedures Procedures
        {
            get
            {
                return this.procedures;
            }
        }
        
        /// <summary>
        /// Gets the static functions for this form.
        /// </summary>
        public FormFunctions Functions
        {
            get
            {
                return this.functions;
            }
        }
        
        /// <summary>
        /// Gets the static Dexterity commands for this form.
        /// </summary>
        public FormCommands Commands
        {
            get
            {
                return this.commands;
            }
        }
        
        #region Dispose Method
        /// <summary>
        /// Handles the Dispose event for this form.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
        }
        
        /// <summary>
        /// Releases resources used by this form.
        /// </summary>
        /// <param name="managedResources">True to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected virtual void Dispose(bool managedResources)
        {
            // Dispose(false) returns at once, since the wrapper holds nothing that needs releasing
            // outside a normal Dispose call.
            if (!managedResources)
            {
                return; // no unmanaged resources
            }
            // The flag makes repeated Dispose calls harmless. Only the first call removes the form
            // entry and clears the shared instance.
            if (!this.Disposed_)
            {
                // Removes the "FormAddRollingColumn" entry from the dictionary's form collection.
                // Members that look the form up again by that name after this point act on
                // whatever the collection then returns for it.
                root.Dictionary.Forms.Remove(root.Dictionary.Forms["FormAddRollingColumn"]);

                // The flag is set and the instance cleared only after the remove call returns. If
                // the removal throws, the wrapper stays undisposed and a later Dispose call will
                // try again.
                this.Disposed_ = true;
                // Clearing the static field means a later Instance call creates a new wrapper
                // instead of handing back this disposed one.
                instance = null;
            }
        }
        #endregion
        
        /// <summary>
        /// True if this form is open; false otherwise.
        /// </summary>
        public bool IsOpen
        {
            get
            {
                // Every member looks the form up by the literal name "FormAddRollingColumn" on
                // each call and keeps no reference to it. This name must match the form name in
                // the dictionary exactly, and it is repeated in every member, so a rename has to
                // change every occurrence.
                return root.Dictionary.Forms["FormAddRollingColumn"].IsOpen;
            }
        }
        
        /// <summary>
        /// True if this form has unsaved changes; false otherwise.
        /// </summary>
        public bool IsChanged
        {
            get
            {
                return root.Dictionary.Forms["FormAddRollingColumn"].IsChanged;
            }
            set
            {
                // Writes the form's changed flag directly. Setting it to false marks the form as
                // having no unsaved changes.
                root.Dictionary.Forms["FormAddRollingColumn"].IsChanged = value;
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
        /// Opens this form.
        /// </summary>
        public void Open()
        {
            root.Dictionary.Forms["FormAddRollingColumn"].Open();
        }
        
        /// <summary>
        /// Closes this form.
        /// </summary>
        public void Close()
        {
            root.Dictionary.Forms["FormAddRollingColumn"].Close();
        }
        
        /// <summary>
        /// Adds an event handler for the OpenBeforeOriginal event.
        /// </summary>
        public event CancelEventHandler OpenBeforeOriginal
        {
            add 
            {
                // The add and remove accessors only forward the handler to the form's event. This
                // class keeps no list of its own, so removing a handler must pass the same
                // delegate instance that was added.
                root.Dictionary.Forms["FormAddRollingColumn"].OpenBeforeOriginal += value;
            }
            remove 
            {
                root.Dictionary.Forms["FormAddRollingColumn"].OpenBeforeOriginal -= value;
            }
        }
        
        /// <summary>
        /// Adds an event handler for the OpenAfterOriginal event.
        /// </summary>
        public event System.EventHandler OpenAfterOriginal
        {
            add 
            {
                root.Dictionary.Forms["FormAddRollingColumn"].OpenAfterOriginal += value;
            }
            remove 
            {
                root.Dictionary.Forms["FormAddRollingColumn"].OpenAfterOriginal -= value;
            }
        }
        
        /// <summary>
        /// Adds an event handler for the CloseBeforeOriginal event.
        /// </summary>
        public event CancelEventHandler CloseBeforeOriginal
        {
            add 
            {
                root.Dictionary.Forms["FormAddRollingColumn"].CloseBeforeOriginal += value;
            }
            remove 
            {
                root.Dictionary.Forms["FormAddRollingColumn"].CloseBeforeOriginal -= value;
            }
        }
        
        /// <summary>
        /// Adds an event handler for the CloseAfterOriginal event.
        /// </summary>
        public event System.EventHandler CloseAfterOriginal
        {
            add 
            {
                root.Dictionary.Forms["FormAddRollingColumn"].CloseAfterOriginal += value;
            }
            remove 
            {
                root.Dictionary.Forms["FormAddRollingColumn"].CloseAfterOriginal -= value;
            }
        }
        
        /// <summary>
        /// Adds a MenuClick event handler for the indicated menu item.
        /// </summary>
        public void AddMenuHandler(EventHandler eventHandler, string menuItemName, string acceleratorKey)
        {
            root.Dictionary.Forms["FormAddRollingColumn"].AddMenuHandler(eventHandler, menuItemName, acceleratorKey);
        }
        
        /// <summary>
        /// Adds a MenuClick event handler for the indicated menu item.
        /// </summary>
        public void AddMenuHandler(EventHandler eventHandler, string menuItemName)
        {
            // This overload always passes an empty string as the accelerator key. Use the
            // three-argument overload to supply one.
            root.Dictionary.Forms["FormAddRollingColumn"].AddMenuHandler(eventHandler, menuItemName, "");
        }
        
        /// <summary>
        /// Represents the screen functionality for the "SmartConnect Map Rolling Column" window.
        /// </summary>
        [OriginalNameAttribute("SmartConnect Map Rolling Column")]
        public class SmartConnectMapRollingColumnWindow
        {
            /// <summary>
            /// Instances are created through the SmartConnectMapRollingColumn property of the
            /// enclosing form wrapper.
            /// </summary>
            protected internal SmartConnectMapRollingColumnWindow()
            {
            }
            
            /// <summary>
            /// Opens this window.
            /// </summary>
            public void Open()
            {
                // Window members find the window by the literal name "SmartConnect Map Rolling
                // Column" inside the "FormAddRollingColumn" form on every call. Both names must
                // match the dictionary, and each is repeated in every member.
                root.Dictionary.Forms["FormAddRollingColumn"].Windows["SmartConnect Map Rolling Column"].Open();
            }
            
            /// <summary>
            /// Closes this window.
            /// </summary>
            public void Close()
            {
                root.Dictionary.Forms["FormAddRollingColumn"].Windows["SmartConnect Map Rolling Column"].Close();
            }
            
            /// <summary>
            /// True if this window is open; false otherwise.
            /// </summary>
            public bool IsOpen
            {
                get
                {
                    return root.Dictionary.Forms["FormAddRollingColumn"].Windows["SmartConnect Map Rolling Column"].IsOpen;
                }
            }
            
            /// <summary>
            /// True if this window has unsaved changes; false otherwise.
            /// </summary>
            public bool IsChanged
            {
                get
                {
                    return root.Dictionary.Forms["FormAddRollingColumn"].Windows["SmartConnect Map Rolling Column"].IsChanged;
                }
                set
                {
                    // Writes the changed flag of this window only. The form-level IsChanged is a
                    // separate property.
                    root.Dictionary.Forms["FormAddRollingColumn"].Windows["SmartConnect Map Rolling Column"].IsChanged = value;
                }
            }
            
            /// <summary>
            /// Gives this window input focus.
            /// </summary>
            public void PullFocus()
            {
                root.Dictionary.Forms["FormAddRollingColumn"].Windows["SmartConnect Map Rolling Column"].PullFocus();
            }
            
            /// <summary>
            /// Adds an event handler for the OpenBeforeOriginal event.
            /// </summary>
            public event CancelEventHandler OpenBeforeOriginal
            {
                add 
                {
                    // Handlers are forwarded to the window's event without being stored here.
                    // Removing a handler needs the same delegate instance that was added.
                    root.Dictionary.Forms["FormAddRollingColumn"].Windows["SmartConnect Map Rolling Column"].OpenBeforeOriginal += value;
                }
                remove 
                {
                    root.Dictionary.Forms["FormAddRollingColumn"].Windows["SmartConnect Map Rolling Column"].OpenBeforeOriginal -= value;
                }
            }
            
            /// <summary>
            /// Adds an event handler for the OpenAfterOriginal event.
            /// </summary>
            public event System.EventHandler OpenAfterOriginal
            {
                add 
                {
                    root.Dictionary.Forms["FormAddRollingColumn"].Windows["SmartConnect Map Rolling Column"].OpenAfterOriginal += value;
                }
                remove 
                {
                    root.Dictionary.Forms["FormAddRollingColumn"].Windows["SmartConnect Map Rolling Column"].OpenAfterOriginal -= value;
                }
            }
            
            /// <summary>
            /// Adds an event handler for the CloseBeforeOriginal event.
            /// </summary>
            public event CancelEventHandler CloseBeforeOriginal
            {
                add 
                {
                    root.Dictionary.Forms["FormAddRollingColumn"].Windows["SmartConnect Map Rolling Column"].CloseBeforeOriginal += value;
                }
                remove 
                {
                    root.Dictionary.Forms["FormAddRollingColumn"].Windows["SmartConnect Map Rolling Column"].CloseBeforeOriginal -= value;
                }
            }
            
            /// <summary>
            /// Adds an event handler for the CloseAfterOriginal event.
            /// </summary>
            public event System.EventHandler CloseAfterOriginal
            {
                add 
                {
                    root.Dictionary.Forms["FormAddRollingColumn"].Windows["SmartConnect Map Rolling Column"].CloseAfterOriginal += value;
                }
                remove 
                {
                    root.Dictionary.Forms["FormAddRollingColumn"].Windows["SmartConnect Map Rolling Column"].CloseAfterOriginal -= value;
                }
            }
            
            /// <summary>
            /// Adds an event handler for the PrintBeforeOriginal event.
            /// </summary>
            public event CancelEventHandler PrintBeforeOriginal
            {
                add 
                {
                    root.Dictionary.Forms["FormAddRollingColumn"].Windows["SmartConnect Map Rolling Column"].PrintBeforeOriginal += value;
                }
                remove 
                {
                    root.Dictionary.Forms["FormAddRollingColumn"].Windows["SmartConnect Map Rolling Column"].PrintBeforeOriginal -= value;
                }
            }
            
            /// <summary>
            /// Adds an event handler for the PrintAfterOriginal event.
            /// </summary>
            public event System.EventHandler PrintAfterOriginal
            {
                add 
                {
                    root.Dictionary.Forms["FormAddRollingColumn"].Windows["SmartConnect Map Rolling Column"].PrintAfterOriginal += value;
                }
                remove 
                {
                    root.Dictionary.Forms["FormAddRollingColumn"].Windows["SmartConnect Map Rolling Column"].PrintAfterOriginal -= value;
                }
            }
            
            /// <summary>
            /// Adds an event handler for the ActivateBeforeOriginal event.
            /// </summary>
            public event CancelEventHandler ActivateBeforeOriginal
            {
                add 
                {
                    root.Dictionary.Forms["FormAddRollingColumn"].Windows["SmartConnect Map Rolling Column"].ActivateBeforeOriginal += value;
                }
                remove 
                {
                    root.Dictionary.Forms["FormAddRollingColumn"].Windows["SmartConnect Map Rolling Column"].ActivateBeforeOriginal -= value;
                }
            }
            
            /// <summary>
            /// Adds an event handler for the ActivateAfterOriginal event.
            /// </summary>
            public event System.EventHandler ActivateAfterOriginal
            {
                add 
                {
                    root.Dictionary.Forms["FormAddRollingColumn"].Windows["SmartConnect Map Rolling Column"].ActivateAfterOriginal += value;
                }
                remove 
                {
                    root.Dictionary.Forms["FormAddRollingColumn"].Windows["SmartConnect Map Rolling Column"].ActivateAfterOriginal -= value;
                }
            }
        }
        /// <summary>
        /// Created on first use by the property below. It lives as long as this form wrapper, so a
        /// new wrapper from Instance after Dispose gets its own window wrapper.
        /// </summary>
        private SmartConnectMapRollingColumnWindow _SmartConnectMapRollingColumn;
        
        /// <summary>
        /// Gets the "SmartConnect Map Rolling Column" window.
        /// </summary>
        [OriginalName("SmartConnect Map Rolling Column")]
        public SmartConnectMapRollingColumnWindow SmartConnectMapRollingColumn
        {
            get
            {
                // The window wrapper has no fields and only forwards to the dictionary, so a
                // single lazily created instance is enough.
                if ((this._SmartConnectMapRollingColumn == null))
                {
                    this._SmartConnectMapRollingColumn = new SmartConnectMapRollingColumnWindow();
                }
                return this._SmartConnectMapRollingColumn;
            }
        }
        
        /// <summary>
        /// Represents the static procedures for this dictionary object.
        /// </summary>
        public class FormProcedures
        {
            /// <summary>
            /// This class has no members. Only the enclosing form creates an instance of it.
            /// </summary>
            protected internal FormProcedures()
            {
            }
        }
        
        /// <summary>
        /// Represents the static functions for this dictionary object.
        /// </summary>
        public class FormFunctions
        {
            protected internal FormFunctions()
            {
            }
        }
        
        /// <summary>
        /// Represents the static Dexterity commands for this dictionary object.
        /// </summary>
        public class FormCommands
        {
            protected internal FormCommands()
            {
            }
        }
    }
}
