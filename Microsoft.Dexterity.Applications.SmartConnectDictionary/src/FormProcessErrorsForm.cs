//
//  Application: SmartConnect
//  Dictionary: SmartConnect
//  File: FormProcessErrors.cs
//
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Security.Principal;
    using Microsoft.Win32;
    using Dex=Microsoft.Dexterity.Bridge;
    using Dynamics=Microsoft.Dexterity.Applications.Dynamics;
    
    
    /// <summary>
    /// Wraps the dictionary form named "FormProcessErrors" and its window "SmartConnect Process
    /// Errors" in typed members, so callers reach them without writing string lookups. Each event,
    /// property and method looks the form up again in root.Dictionary.Forms on every call, and the
    /// window too where it is involved, then forwards to it. Only the lazily built window wrapper
    /// and three helper objects are held here. One shared object comes from Instance, created on
    /// first read. Dispose removes the form from the Forms collection, marks this wrapper disposed
    /// and clears the shared reference, so the next read of Instance builds a fresh wrapper.
    /// </summary>
    [Dex.OriginalNameAttribute("FormProcessErrors")]
    public class FormProcessErrorsForm : System.IDisposable {
        /// <summary>
        /// Handlers are attached straight to the form's own event and are not stored here, so
        /// removing one must pass the same delegate that was added; the CancelEventHandler
        /// signature gives the handler a CancelEventArgs whose Cancel flag it can set.
        /// </summary>
        public event CancelEventHandler OpenBeforeOriginal {
            add {
                root.Dictionary.Forms["FormProcessErrors"].OpenBeforeOriginal += value;
            }
            remove {
                root.Dictionary.Forms["FormProcessErrors"].OpenBeforeOriginal -= value;
            }
        }
        
        /// <summary>
        /// The after-open event uses a plain EventHandler, so unlike OpenBeforeOriginal it carries
        /// no Cancel flag.
        /// </summary>
        public event EventHandler OpenAfterOriginal {
            add {
                root.Dictionary.Forms["FormProcessErrors"].OpenAfterOriginal += value;
            }
            remove {
                root.Dictionary.Forms["FormProcessErrors"].OpenAfterOriginal -= value;
            }
        }
        
        public event CancelEventHandler CloseBeforeOriginal {
            add {
                root.Dictionary.Forms["FormProcessErrors"].CloseBeforeOriginal += value;
            }
            remove {
                root.Dictionary.Forms["FormProcessErrors"].CloseBeforeOriginal -= value;
            }
        }
        
        public event EventHandler CloseAfterOriginal {
            add {
                root.Dictionary.Forms["FormProcessErrors"].CloseAfterOriginal += value;
            }
            remove {
                root.Dictionary.Forms["FormProcessErrors"].CloseAfterOriginal -= value;
            }
        }
        /// <summary>
        /// Forwards true so the cleanup branch runs; no finalizer is declared in this class, so the
        /// false path is reached only by a subclass passing false.
        /// </summary>
        public void Dispose() {
            Dispose(true);
        }
        
        /// <summary>
        /// Only the managed path does work, and a second call does nothing because Disposed_ is
        /// already true, so each wrapper removes the form from Forms at most once. Clearing
        /// instance makes a later Instance read build a new wrapper, while a caller still holding
        /// this object keeps members that look the form up by name after this call removed it.
        /// </summary>
        protected virtual void Dispose(bool managedResources) {
            if (!managedResources) {
                return;
            }
            if (!Disposed_) {
                root.Dictionary.Forms.Remove(root.Dictionary.Forms["FormProcessErrors"]);
                Disposed_ = true;
				instance = null;
            }
        }
        
        /// <summary>
        /// Procedures, Functions and Commands return objects created with the wrapper and never
        /// replaced; their classes declare only a constructor.
        /// </summary>
        public FormProcedures Procedures {
            get {
                return procedures;
            }
        }
        
        public FormFunctions Functions {
            get {
                return functions;
            }
        }
        
        public FormCommands Commands {
            get {
                return commands;
            }
        }
        private FormProcedures procedures = new FormProcedures();
        
        private FormFunctions functions = new FormFunctions();
        
        private FormCommands commands = new FormCommands();
        
        /// <summary>
        /// Shared by every caller of Instance and set back to null by Dispose.
        /// </summary>
        static private FormProcessErrorsForm instance;
        
        /// <summary>
        /// Protected, so outside code obtains the wrapper through Instance, while a subclass can
        /// still construct its own.
        /// </summary>
        protected FormProcessErrorsForm() {
        }
        
        /// <summary>
        /// Creates the wrapper on the first read after start or after Dispose, and returns that
        /// same object on every later read.
        /// </summary>
        internal static FormProcessErrorsForm Instance {
            get {
                if ((instance == null)) {
                    instance = new FormProcessErrorsForm();
                }
                return instance;
           }
        }
        
        /// <summary>
        /// Reads the form's live state on every access; no value is cached in this wrapper.
        /// </summary>
        public bool IsOpen {
            get {
                return root.Dictionary.Forms["FormProcessErrors"].IsOpen;
            }
        }
        
        /// <summary>
        /// The setter writes straight through to the form's flag, so setting false changes what the
        /// form itself reports.
        /// </summary>
        public bool IsChanged {
            get {
                return root.Dictionary.Forms["FormProcessErrors"].IsChanged;
            }
            set {
                root.Dictionary.Forms["FormProcessErrors"].IsChanged = value;
            }
        }
        /// <summary>
        /// Starts false and is set only once, to true, inside Dispose.
        /// </summary>
        private bool disposed;
        private bool Disposed_ {
            get {
                return disposed;
            }
            set {
                disposed= value;
            }
        }
        /// <summary>
        /// Filled on the first read of SmartConnectProcessErrors and kept for the life of this
        /// wrapper; the window object itself holds no fields.
        /// </summary>
        private SmartConnectProcessErrorsWindow _SmartConnectProcessErrors;
        
        [Dex.OriginalNameAttribute("SmartConnect Process Errors")]
        public SmartConnectProcessErrorsWindow SmartConnectProcessErrors {
            get {
                if ((_SmartConnectProcessErrors == null)) {
                    _SmartConnectProcessErrors = new SmartConnectProcessErrorsWindow();
                }
                return _SmartConnectProcessErrors;
            }
        }
        
        /// <summary>
        /// Open and Close act on the whole form; the nested window type has its own Open and Close
        /// for the single window.
        /// </summary>
        public void Open() {
            root.Dictionary.Forms["FormProcessErrors"].Open();
        }
        
        public void Close() {
            root.Dictionary.Forms["FormProcessErrors"].Close();
        }
        
        /// <summary>
        /// Every member looks the window up by name under the "FormProcessErrors" form on each
        /// call, so it acts on whatever the Forms collection holds at that moment.
        /// </summary>
        [Dex.OriginalNameAttribute("SmartConnect Process Errors")]
        public class SmartConnectProcessErrorsWindow {
            
            /// <summary>
            /// Protected internal, so only this assembly or a subclass can construct it; the outer
            /// wrapper creates it on first access.
            /// </summary>
            protected internal SmartConnectProcessErrorsWindow() {
            }
            
            public void Open() {
                root.Dictionary.Forms["FormProcessErrors"].Windows["SmartConnect Process Errors"].Open();
            }
            
            public void Close() {
                root.Dictionary.Forms["FormProcessErrors"].Windows["SmartConnect Process Errors"].Close();
            }
            
            public bool IsOpen {
                get {
                    return root.Dictionary.Forms["FormProcessErrors"].Windows["SmartConnect Process Errors"].IsOpen;
                }
            }
            
            public bool IsChanged {
                get {
                    return root.Dictionary.Forms["FormProcessErrors"].Windows["SmartConnect Process Errors"].IsChanged;
                }
                set {
                    root.Dictionary.Forms["FormProcessErrors"].Windows["SmartConnect Process Errors"].IsChanged = value;
                }
            }
            
            /// <summary>
            /// Forwards to the window's own PullFocus.
            /// </summary>
            public void PullFocus() {
                root.Dictionary.Forms["FormProcessErrors"].Windows["SmartConnect Process Errors"].PullFocus();
            }
            
            public event CancelEventHandler OpenBeforeOriginal {
                add {
                    root.Dictionary.Forms["FormProcessErrors"].Windows["SmartConnect Process Errors"].OpenBeforeOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["FormProcessErrors"].Windows["SmartConnect Process Errors"].OpenBeforeOriginal -= value;
                }
            }
            
            public event EventHandler OpenAfterOriginal {
                add {
                    root.Dictionary.Forms["FormProcessErrors"].Windows["SmartConnect Process Errors"].OpenAfterOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["FormProcessErrors"].Windows["SmartConnect Process Errors"].OpenAfterOriginal -= value;
                }
            }
            
            public event CancelEventHandler CloseBeforeOriginal {
                add {
                    root.Dictionary.Forms["FormProcessErrors"].Windows["SmartConnect Process Errors"].CloseBeforeOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["FormProcessErrors"].Windows["SmartConnect Process Errors"].CloseBeforeOriginal -= value;
                }
            }
            
            public event EventHandler CloseAfterOriginal {
                add {
                    root.Dictionary.Forms["FormProcessErrors"].Windows["SmartConnect Process Errors"].CloseAfterOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["FormProcessErrors"].Windows["SmartConnect Process Errors"].CloseAfterOriginal -= value;
                }
            }
            
            /// <summary>
            /// Print and Activate hooks are offered only on the window, not on the form wrapper; as
            /// with Open and Close, the before events take a CancelEventHandler and the after
            /// events a plain EventHandler.
            /// </summary>
            public event CancelEventHandler PrintBeforeOriginal {
                add {
                    root.Dictionary.Forms["FormProcessErrors"].Windows["SmartConnect Process Errors"].PrintBeforeOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["FormProcessErrors"].Windows["SmartConnect Process Errors"].PrintBeforeOriginal -= value;
                }
            }
            
            public event EventHandler PrintAfterOriginal {
                add {
                    root.Dictionary.Forms["FormProcessErrors"].Windows["SmartConnect Process Errors"].PrintAfterOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["FormProcessErrors"].Windows["SmartConnect Process Errors"].PrintAfterOriginal -= value;
                }
            }
            
            public event CancelEventHandler ActivateBeforeOriginal {
                add {
                    root.Dictionary.Forms["FormProcessErrors"].Windows["SmartConnect Process Errors"].ActivateBeforeOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["FormProcessErrors"].Windows["SmartConnect Process Errors"].ActivateBeforeOriginal -= value;
                }
            }
            
            public event EventHandler ActivateAfterOriginal {
                add {
                    root.Dictionary.Forms["FormProcessErrors"].Windows["SmartConnect Process Errors"].ActivateAfterOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["FormProcessErrors"].Windows["SmartConnect Process Errors"].ActivateAfterOriginal -= value;
                }
            }
        }
        
        /// <summary>
        /// Declares only a constructor; the outer wrapper keeps one object of this type and of each
        /// of the next two types in fields.
        /// </summary>
        public class FormProcedures {
            
            protected internal FormProcedures() {
            }
        }
        
        public class FormFunctions {
            
            protected internal FormFunctions() {
            }
        }
        
        public class FormCommands {
            
            protected internal FormCommands() {
            }
        }
        
        /// <summary>
        /// Registers the handler on the form under the given menu item name, with the given
        /// accelerator key text.
        /// </summary>
        public void AddMenuHandler(EventHandler eventHandler, string menuItemName, string acceleratorKey) {
            root.Dictionary.Forms["FormProcessErrors"].AddMenuHandler(eventHandler, menuItemName, acceleratorKey);
        }
        
        /// <summary>
        /// Overload without an accelerator; it passes an empty string as the key to the
        /// three-argument form call.
        /// </summary>
        public void AddMenuHandler(EventHandler eventHandler, string menuItemName) {
            root.Dictionary.Forms["FormProcessErrors"].AddMenuHandler(eventHandler, menuItemName, "");
        }
    }
}
