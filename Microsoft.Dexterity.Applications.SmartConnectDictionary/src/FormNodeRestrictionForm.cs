/*
 * Wraps the dictionary form "FormNodeRestriction" and its one window, "SmartConnect Node
 * Restriction", behind a lazily created singleton. Each member looks the form up by name in
 * root.Dictionary.Forms on every call and forwards to it. Window members also look up the window
 * by name on every call. So the wrapper copies none of the form's state; it holds only a disposed
 * flag and a few cached helper objects. Event accessors pass handlers straight through to the
 * looked-up form or window. Dispose removes the form entry from that collection and clears the
 * singleton, so the next Instance access builds a fresh wrapper.
 */
#region Usings
using System;
using System.Collections.Generic;

using Dynamics = Microsoft.Dexterity.Applications.Dynamics;

using Microsoft.Dexterity.Bridge;
#endregion

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    #region DictionaryForm FormNodeRestriction
    /// <exclude/>
    [OriginalName(@"FormNodeRestriction")]
    public class FormNodeRestrictionForm : IDisposable
    {
        #region Static
        /// <exclude/>
        private static FormNodeRestrictionForm instance;
        #endregion
        #region Constructors
        /// <exclude/>
        protected FormNodeRestrictionForm() 
        {
        }
        #endregion
        #region Singleton
        /// <exclude/>
        internal static FormNodeRestrictionForm Instance
        {
            get
            {
                // The wrapper is created on first access and then reused; the constructor is
                // protected, so code elsewhere in the assembly reaches the form through this
                // getter.
                if (instance == null)
                {
                    // A wrapper built here starts with its disposed flag false, so a later Dispose
                    // call will remove the form entry again.
                    instance = new FormNodeRestrictionForm();
                }
                return instance;
            }
        }
        #endregion
        #region Object
        /// <exclude/>
        public event System.ComponentModel.CancelEventHandler OpenBeforeOriginal
        {
            add
            {
                // The handler is attached to the form object found by name, not stored in this
                // class, so removal must go through the same name lookup to detach it.
                root.Dictionary.Forms[@"FormNodeRestriction"].OpenBeforeOriginal += value;
            }
            remove
            {
                root.Dictionary.Forms[@"FormNodeRestriction"].OpenBeforeOriginal -= value;
            }
        }

        /// <exclude/>
        public event EventHandler OpenAfterOriginal
        {
            add
            {
                root.Dictionary.Forms[@"FormNodeRestriction"].OpenAfterOriginal += value;
            }
            remove
            {
                root.Dictionary.Forms[@"FormNodeRestriction"].OpenAfterOriginal -= value;
            }
        }

        /// <exclude/>
        public event System.ComponentModel.CancelEventHandler CloseBeforeOriginal
        {
            add
            {
                // The close events forward the same way as the open events above, each through its
                // own name lookup.
                root.Dictionary.Forms[@"FormNodeRestriction"].CloseBeforeOriginal += value;
            }
            remove
            {
                root.Dictionary.Forms[@"FormNodeRestriction"].CloseBeforeOriginal -= value;
            }
        }

        /// <exclude/>
        public event EventHandler CloseAfterOriginal
        {
            add
            {
                root.Dictionary.Forms[@"FormNodeRestriction"].CloseAfterOriginal += value;
            }
            remove
            {
                root.Dictionary.Forms[@"FormNodeRestriction"].CloseAfterOriginal -= value;
            }
        }
        #endregion
        #region IDisposable
        /// <exclude/>
        public void Dispose()
        {
            // Passes true so the cleanup in the overload actually runs; this is the only call to
            // that overload in the class.
            Dispose(true);
        }

        /// <exclude/>
        protected virtual void Dispose(bool managedResources)
        {
            // When called with false, nothing is released and the disposed flag stays unset, so a
            // later call with true still performs the cleanup.
            if (!managedResources)
            {
                return;
            }

            // The flag makes repeated Dispose calls on the same wrapper do nothing after the
            // first.
            if (Disposed_ == false)
            {
                // The form entry is looked up by name once more and removed from the collection,
                // which detaches every later name lookup in this class from that entry.
                root.Dictionary.Forms.Remove(root.Dictionary.Forms[@"FormNodeRestriction"]);
                Disposed_ = true;
                // Clearing the static reference makes Instance build a new wrapper on its next
                // access, while callers still holding this object keep a wrapper whose flag is
                // true.
                instance = null;
            }
        }
        #endregion
        #region Private
        /// <summary>
        /// Set only through Disposed_, and only to true inside Dispose; nothing in the class resets
        /// it.
        /// </summary>
        private bool disposed;
        #endregion
        #region Properties
        /// <exclude/>
        public bool IsOpen
        {
            get
            {
                // Read from the form on each access, so the value reflects the form's current
                // state, not a cached one.
                return root.Dictionary.Forms[@"FormNodeRestriction"].IsOpen;
            }
        }

        /// <exclude/>
        public bool IsChanged
        {
            get
            {
                return root.Dictionary.Forms[@"FormNodeRestriction"].IsChanged;
            }
            set
            {
                // Write-through to the form; the wrapper keeps no local copy of the changed flag.
                root.Dictionary.Forms[@"FormNodeRestriction"].IsChanged = value;
            }
        }

        /// <exclude/>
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
        #endregion
        #region Methods
        /// <exclude/>
        public void Open()
        {
            root.Dictionary.Forms[@"FormNodeRestriction"].Open();
        }

        /// <exclude/>
        public void Close()
        {
            root.Dictionary.Forms[@"FormNodeRestriction"].Close();
        }

        /// <exclude/>
        public void AddMenuHandler(EventHandler eventHandler, string menuItemName, string acceleratorKey)
        {
            // Menu registration is forwarded unchanged to the form found by name.
            root.Dictionary.Forms[@"FormNodeRestriction"].AddMenuHandler(eventHandler, menuItemName, acceleratorKey);
        }

        /// <exclude/>
        public void AddMenuHandler(EventHandler eventHandler, string menuItemName)
        {
            // Calls the three-argument form with an empty string as the accelerator key, so both
            // overloads reach the same underlying method.
            root.Dictionary.Forms[@"FormNodeRestriction"].AddMenuHandler(eventHandler, menuItemName, "");
        }
        #endregion
        #region NestedClasses
        // Windows
        /// <exclude/>
        [OriginalName(@"SmartConnect Node Restriction")]
        public class SmartConnectNodeRestrictionWindow
        {
            /// <exclude/>
            protected internal SmartConnectNodeRestrictionWindow() 
            {
            }

            /// <exclude/>
            public void Open()
            {
                // Every window member chains two name lookups, first the form and then the window,
                // so both names must match the dictionary entries exactly.
                root.Dictionary.Forms[@"FormNodeRestriction"].Windows[@"SmartConnect Node Restriction"].Open();
            }

            /// <exclude/>
            public void Close()
            {
                root.Dictionary.Forms[@"FormNodeRestriction"].Windows[@"SmartConnect Node Restriction"].Close();
            }

            /// <exclude/>
            public bool IsOpen
            {
                get
                {
                    return root.Dictionary.Forms[@"FormNodeRestriction"].Windows[@"SmartConnect Node Restriction"].IsOpen;
                }
            }

            /// <exclude/>
            public bool IsChanged
            {
                get
                {
                    // Window-level changed state is separate from the form-level IsChanged above
                    // and is read and written on the window object.
                    return root.Dictionary.Forms[@"FormNodeRestriction"].Windows[@"SmartConnect Node Restriction"].IsChanged;
                }
                set
                {
                    root.Dictionary.Forms[@"FormNodeRestriction"].Windows[@"SmartConnect Node Restriction"].IsChanged = value;
                }
            }

            /// <exclude/>
            public void PullFocus()
            {
                // Focus handling is forwarded to the window object; the wrapper adds no checks
                // such as whether the window is open.
                root.Dictionary.Forms[@"FormNodeRestriction"].Windows[@"SmartConnect Node Restriction"].PullFocus();
            }
            #region Object
            /// <exclude/>
            public event System.ComponentModel.CancelEventHandler OpenBeforeOriginal
            {
                add
                {
                    // These window events have the same names as the form events but attach to the
                    // window object, so a handler added here is not called for the form's own
                    // open.
                    root.Dictionary.Forms[@"FormNodeRestriction"].Windows[@"SmartConnect Node Restriction"].OpenBeforeOriginal += value;
                }
                remove
                {
                    root.Dictionary.Forms[@"FormNodeRestriction"].Windows[@"SmartConnect Node Restriction"].OpenBeforeOriginal -= value;
                }
            }
    
            /// <exclude/>
            public event EventHandler OpenAfterOriginal
            {
                add
                {
                    root.Dictionary.Forms[@"FormNodeRestriction"].Windows[@"SmartConnect Node Restriction"].OpenAfterOriginal += value;
                }
                remove
                {
                    root.Dictionary.Forms[@"FormNodeRestriction"].Windows[@"SmartConnect Node Restriction"].OpenAfterOriginal -= value;
                }
            }
    
            /// <exclude/>
            public event System.ComponentModel.CancelEventHandler CloseBeforeOriginal
            {
                add
                {
                    root.Dictionary.Forms[@"FormNodeRestriction"].Windows[@"SmartConnect Node Restriction"].CloseBeforeOriginal += value;
                }
                remove
                {
                    root.Dictionary.Forms[@"FormNodeRestriction"].Windows[@"SmartConnect Node Restriction"].CloseBeforeOriginal -= value;
                }
            }
    
            /// <exclude/>
            public event EventHandler CloseAfterOriginal
            {
                add
                {
                    root.Dictionary.Forms[@"FormNodeRestriction"].Windows[@"SmartConnect Node Restriction"].CloseAfterOriginal += value;
                }
                remove
                {
                    root.Dictionary.Forms[@"FormNodeRestriction"].Windows[@"SmartConnect Node Restriction"].CloseAfterOriginal -= value;
                }
            }
    
            /// <exclude/>
            public event System.ComponentModel.CancelEventHandler PrintBeforeOriginal
            {
                add
                {
                    // Print events follow the same before/after pattern; the before handler uses
                    // CancelEventHandler, matching the other before events.
                    root.Dictionary.Forms[@"FormNodeRestriction"].Windows[@"SmartConnect Node Restriction"].PrintBeforeOriginal += value;
                }
                remove
                {
                    root.Dictionary.Forms[@"FormNodeRestriction"].Windows[@"SmartConnect Node Restriction"].PrintBeforeOriginal -= value;
                }
            }
    
            /// <exclude/>
            public event EventHandler PrintAfterOriginal
            {
                add
                {
                    root.Dictionary.Forms[@"FormNodeRestriction"].Windows[@"SmartConnect Node Restriction"].PrintAfterOriginal += value;
                }
                remove
                {
                    root.Dictionary.Forms[@"FormNodeRestriction"].Windows[@"SmartConnect Node Restriction"].PrintAfterOriginal -= value;
                }
            }
    
            /// <exclude/>
            public event System.ComponentModel.CancelEventHandler ActivateBeforeOriginal
            {
                add
                {
                    // Activate events are forwarded like the others, through the form and window
                    // name lookups.
                    root.Dictionary.Forms[@"FormNodeRestriction"].Windows[@"SmartConnect Node Restriction"].ActivateBeforeOriginal += value;
                }
                remove
                {
                    root.Dictionary.Forms[@"FormNodeRestriction"].Windows[@"SmartConnect Node Restriction"].ActivateBeforeOriginal -= value;
                }
            }
    
            /// <exclude/>
            public event EventHandler ActivateAfterOriginal
            {
                add
                {
                    root.Dictionary.Forms[@"FormNodeRestriction"].Windows[@"SmartConnect Node Restriction"].ActivateAfterOriginal += value;
                }
                remove
                {
                    root.Dictionary.Forms[@"FormNodeRestriction"].Windows[@"SmartConnect Node Restriction"].ActivateAfterOriginal -= value;
                }
            }
            #endregion
        }
        #endregion

        /// <summary>
        /// Cached window wrapper for this form wrapper; it stays null until the property below is
        /// first read.
        /// </summary>
        private SmartConnectNodeRestrictionWindow _SmartConnectNodeRestriction;
        #region Windows
        /// <exclude/>
        [OriginalName(@"SmartConnect Node Restriction")]
        public SmartConnectNodeRestrictionWindow SmartConnectNodeRestriction
        {
            get
            {
                // Lazy creation means one window wrapper per form wrapper. After Dispose clears
                // the singleton, a new form wrapper starts with its own null field.
                if (_SmartConnectNodeRestriction == null)
                {
                    // The window wrapper holds no reference to this form wrapper; its members work
                    // only through the name lookups.
                    _SmartConnectNodeRestriction = new SmartConnectNodeRestrictionWindow();
                }
                return _SmartConnectNodeRestriction;
            }

        }
        #endregion
        #region Procedures
        /// <exclude/>
        public class FormProcedures
        {
            /// <exclude/>
            protected internal FormProcedures() 
            {
            }
        }
        /// <summary>
        /// The nested procedures class declares no members; one instance is created with each form
        /// wrapper and returned unchanged by the property.
        /// </summary>
        private FormProcedures procedures = new FormProcedures();

        /// <exclude/>
        public FormProcedures Procedures
        {
            get
            {
                return this.procedures;
            }
        }

        #endregion

        #region Functions
        /// <exclude/>
        public class FormFunctions
        {
            /// <exclude/>
            protected internal FormFunctions() 
            {
            }
        }
        /// <summary>
        /// Like Procedures, this holds an empty nested class instance created at field
        /// initialization.
        /// </summary>
        private FormFunctions functions = new FormFunctions();

        /// <exclude/>
        public FormFunctions Functions
        {
            get
            {
                return this.functions;
            }
        }

        #endregion

        #region Commands
        /// <exclude/>
        public class FormCommands
        {
            /// <exclude/>
            protected internal FormCommands() 
            {
            }
        }

        /// <summary>
        /// Like Procedures and Functions, this empty nested class instance is created with the
        /// wrapper and is never replaced.
        /// </summary>
        private FormCommands commands = new FormCommands();

        /// <exclude/>
        public FormCommands Commands
        {
            get
            {
                return this.commands;
            }
        }
        #endregion

    }
    #endregion
}
