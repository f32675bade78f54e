/*
 * Wraps the Dexterity form registered as "FormTasks" and its "SmartConnect Map Tasks" window so
 * .NET code can open, close, query and hook them. Members hold no copy of form state: each call
 * looks the form up by name in root.Dictionary.Forms (and, for window members, the window by name
 * within it) and forwards the request, so those name strings must match the dictionary entries
 * exactly. Code inside the assembly reaches the single wrapper through Instance, which creates it
 * on first use. Dispose removes the form entry and clears that static reference, so a later
 * Instance read builds a fresh wrapper. The window wrapper is likewise created lazily and cached
 * per form wrapper.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
    using Microsoft.Dexterity.Bridge;
    
    
    [OriginalNameAttribute("FormTasks")]
    public class FormTasksForm : System.IDisposable {
        
        /// <summary>
        /// Shared wrapper returned by Instance; null until the first access and again after
        /// Dispose.
        /// </summary>
        private static FormTasksForm instance;
        
        /// <summary>
        /// Guards Dispose so the form entry is removed from the collection at most once per
        /// wrapper.
        /// </summary>
        private bool disposed;
        
        /// <summary>
        /// Cached window wrapper, built on the first read of SmartConnectMapTasks; the window
        /// wrapper keeps no state, so caching only avoids re-allocation.
        /// </summary>
        private FormTasksForm.SmartConnectMapTasksWindow _SmartConnectMapTasks;
        
        /// <summary>
        /// The Procedures, Functions and Commands holders are built together with the wrapper and
        /// have no members of their own.
        /// </summary>
        private FormTasksForm.FormProcedures procedures = new FormTasksForm.FormProcedures();
        
        private FormTasksForm.FormFunctions functions = new FormTasksForm.FormFunctions();
        
        private FormTasksForm.FormCommands commands = new FormTasksForm.FormCommands();
        
        /// <summary>
        /// The accessors attach and detach handlers directly on the underlying form rather than
        /// storing them here, so removal needs the same delegate instance that was added. The
        /// Before events use CancelEventHandler, so their handlers receive CancelEventArgs, while
        /// the After events get plain EventArgs.
        /// </summary>
        public event System.ComponentModel.CancelEventHandler OpenBeforeOriginal {
            add {
                root.Dictionary.Forms["FormTasks"].OpenBeforeOriginal += value;
            }
            remove {
                root.Dictionary.Forms["FormTasks"].OpenBeforeOriginal -= value;
            }
        }
        
        public event System.EventHandler OpenAfterOriginal {
            add {
                root.Dictionary.Forms["FormTasks"].OpenAfterOriginal += value;
            }
            remove {
                root.Dictionary.Forms["FormTasks"].OpenAfterOriginal -= value;
            }
        }
        
        public event System.ComponentModel.CancelEventHandler CloseBeforeOriginal {
            add {
                root.Dictionary.Forms["FormTasks"].CloseBeforeOriginal += value;
            }
            remove {
                root.Dictionary.Forms["FormTasks"].CloseBeforeOriginal -= value;
            }
        }
        
        public event System.EventHandler CloseAfterOriginal {
            add {
                root.Dictionary.Forms["FormTasks"].CloseAfterOriginal += value;
            }
            remove {
                root.Dictionary.Forms["FormTasks"].CloseAfterOriginal -= value;
            }
        }
        
        public void Dispose() {
            this.Dispose(true);
        }
        
        /// <summary>
        /// There is no finalizer here: a false argument does nothing, and a true argument tears the
        /// wrapper down only on the first call.
        /// </summary>
        protected virtual void Dispose(bool managedResources) {
            if ((managedResources == false)) {
                return;
            }
            if ((this.Disposed_ == false)) {
                // Removes the entry found by the "FormTasks" lookup from root.Dictionary.Forms;
                // the flag set next makes any repeat Dispose call skip this removal.
                root.Dictionary.Forms.Remove(root.Dictionary.Forms["FormTasks"]);
                this.Disposed_ = true;
                // Clearing the static reference lets Instance build a new wrapper instead of
                // handing out this disposed one.
                FormTasksForm.instance = null;
            }
        }
        
        public FormTasksForm.FormProcedures Procedures {
            get {
                return this.procedures;
            }
        }
        
        public FormTasksForm.FormFunctions Functions {
            get {
                return this.functions;
            }
        }
        
        public FormTasksForm.FormCommands Commands {
            get {
                return this.commands;
            }
        }
        
        /// <summary>
        /// Protected, so outside code obtains the wrapper through Instance; derived classes can
        /// still construct one.
        /// </summary>
        protected FormTasksForm() {
        }
        
        /// <summary>
        /// The first read creates the wrapper, and later reads return that same object until
        /// Dispose resets the field.
        /// </summary>
        internal static FormTasksForm Instance {
            get {
                if ((FormTasksForm.instance == null)) {
                    FormTasksForm.instance = new FormTasksForm();
                }
                return FormTasksForm.instance;
            }
        }
        
        public bool IsOpen {
            get {
                return root.Dictionary.Forms["FormTasks"].IsOpen;
            }
        }
        
        /// <summary>
        /// Both the getter and the setter pass straight through to the form, so assigning this
        /// property changes the form's own changed flag.
        /// </summary>
        public bool IsChanged {
            get {
                return root.Dictionary.Forms["FormTasks"].IsChanged;
            }
            set {
                root.Dictionary.Forms["FormTasks"].IsChanged = value;
            }
        }
        
        private bool Disposed_ {
            get {
                return this.disposed;
            }
            set {
                this.disposed = value;
            }
        }
        
        /// <summary>
        /// Created on the first read and then reused; each member of the returned object resolves
        /// the window by name when it is called.
        /// </summary>
        [OriginalNameAttribute("SmartConnect Map Tasks")]
        public FormTasksForm.SmartConnectMapTasksWindow SmartConnectMapTasks {
            get {
                if ((_SmartConnectMapTasks == null)) {
                    _SmartConnectMapTasks = new FormTasksForm.SmartConnectMapTasksWindow();
                }
                return _SmartConnectMapTasks;
            }
        }
        
        /// <summary>
        /// Open and Close act on the whole form through the name lookup; the window wrapper has its
        /// own Open and Close.
        /// </summary>
        public void Open() {
            root.Dictionary.Forms["FormTasks"].Open();
        }
        
        public void Close() {
            root.Dictionary.Forms["FormTasks"].Close();
        }
        
        public void AddMenuHandler(System.EventHandler eventHandler, string menuItemName, string acceleratorKey) {
            root.Dictionary.Forms["FormTasks"].AddMenuHandler(eventHandler, menuItemName, acceleratorKey);
        }
        
        /// <summary>
        /// Convenience overload that forwards an empty string as the accelerator key to the
        /// three-argument form call.
        /// </summary>
        public void AddMenuHandler(System.EventHandler eventHandler, string menuItemName) {
            root.Dictionary.Forms["FormTasks"].AddMenuHandler(eventHandler, menuItemName, "");
        }
        
        /// <summary>
        /// Forwards each member to the window named "SmartConnect Map Tasks" inside the "FormTasks"
        /// form. Only this assembly or subclasses can construct it, and SmartConnectMapTasks hands
        /// out one cached copy per form wrapper.
        /// </summary>
        [OriginalNameAttribute("SmartConnect Map Tasks")]
        public class SmartConnectMapTasksWindow {
            
            protected internal SmartConnectMapTasksWindow() {
            }
            
            public void Open() {
                root.Dictionary.Forms["FormTasks"].Windows["SmartConnect Map Tasks"].Open();
            }
            
            public void Close() {
                root.Dictionary.Forms["FormTasks"].Windows["SmartConnect Map Tasks"].Close();
            }
            
            public bool IsOpen {
                get {
                    return root.Dictionary.Forms["FormTasks"].Windows["SmartConnect Map Tasks"].IsOpen;
                }
            }
            
            public bool IsChanged {
                get {
                    return root.Dictionary.Forms["FormTasks"].Windows["SmartConnect Map Tasks"].IsChanged;
                }
                set {
                    root.Dictionary.Forms["FormTasks"].Windows["SmartConnect Map Tasks"].IsChanged = value;
                }
            }
            
            public void PullFocus() {
                root.Dictionary.Forms["FormTasks"].Windows["SmartConnect Map Tasks"].PullFocus();
            }
            
            /// <summary>
            /// Uses the same forwarding scheme as the form-level events, but the handlers are
            /// attached to the window. The window also exposes Print and Activate event pairs.
            /// </summary>
            public event System.ComponentModel.CancelEventHandler OpenBeforeOriginal {
                add {
                    root.Dictionary.Forms["FormTasks"].Windows["SmartConnect Map Tasks"].OpenBeforeOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["FormTasks"].Windows["SmartConnect Map Tasks"].OpenBeforeOriginal -= value;
                }
            }
            
            public event System.EventHandler OpenAfterOriginal {
                add {
                    root.Dictionary.Forms["FormTasks"].Windows["SmartConnect Map Tasks"].OpenAfterOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["FormTasks"].Windows["SmartConnect Map Tasks"].OpenAfterOriginal -= value;
                }
            }
            
            public event System.ComponentModel.CancelEventHandler CloseBeforeOriginal {
                add {
                    root.Dictionary.Forms["FormTasks"].Windows["SmartConnect Map Tasks"].CloseBeforeOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["FormTasks"].Windows["SmartConnect Map Tasks"].CloseBeforeOriginal -= value;
                }
            }
            
            public event System.EventHandler CloseAfterOriginal {
                add {
                    root.Dictionary.Forms["FormTasks"].Windows["SmartConnect Map Tasks"].CloseAfterOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["FormTasks"].Windows["SmartConnect Map Tasks"].CloseAfterOriginal -= value;
                }
            }
            
            /// <summary>
            /// Print and Activate follow the same Before/After split: Before handlers get
            /// CancelEventArgs, and After handlers get plain EventArgs.
            /// </summary>
            public event System.ComponentModel.CancelEventHandler PrintBeforeOriginal {
                add {
                    root.Dictionary.Forms["FormTasks"].Windows["SmartConnect Map Tasks"].PrintBeforeOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["FormTasks"].Windows["SmartConnect Map Tasks"].PrintBeforeOriginal -= value;
                }
            }
            
            public event System.EventHandler PrintAfterOriginal {
                add {
                    root.Dictionary.Forms["FormTasks"].Windows["SmartConnect Map Tasks"].PrintAfterOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["FormTasks"].Windows["SmartConnect Map Tasks"].PrintAfterOriginal -= value;
                }
            }
            
            public event System.ComponentModel.CancelEventHandler ActivateBeforeOriginal {
                add {
                    root.Dictionary.Forms["FormTasks"].Windows["SmartConnect Map Tasks"].ActivateBeforeOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["FormTasks"].Windows["SmartConnect Map Tasks"].ActivateBeforeOriginal -= value;
                }
            }
            
            public event System.EventHandler ActivateAfterOriginal {
                add {
                    root.Dictionary.Forms["FormTasks"].Windows["SmartConnect Map Tasks"].ActivateAfterOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["FormTasks"].Windows["SmartConnect Map Tasks"].ActivateAfterOriginal -= value;
                }
            }
        }
        
        /// <summary>
        /// Empty holders exposed by the Procedures, Functions and Commands properties. Their
        /// protected internal constructors keep creation within this assembly or derived classes.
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
    }
}
