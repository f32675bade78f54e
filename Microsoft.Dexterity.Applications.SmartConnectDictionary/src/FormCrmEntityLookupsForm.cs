/*
 * Wraps one named form and its one window behind a typed object, and sends every call to the live
 * form that it finds by name. Callers get the wrapper through the lazily created static Instance.
 * From there they open or close the form, read or set its open and changed flags, attach menu
 * handlers, and subscribe to before- and after-original events. The nested window class does the
 * same one level down, for the window named in its attribute. No member caches the looked-up form
 * or window: each call indexes root.Dictionary.Forms by the string key again. The wrapper itself
 * holds only the disposed flag and the child objects it builds. Dispose removes the form entry
 * from the collection and clears the static instance, so the next Instance read builds a new
 * wrapper.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
    using System;
    using System.ComponentModel;
    using Microsoft.Dexterity.Bridge;
    
    
    /// <summary>
    /// The attribute value and the key that every member uses to index the forms collection are the
    /// same string.
    /// </summary>
    [OriginalNameAttribute("FormCrmEntityLookups")]
    public class FormCrmEntityLookupsForm : IDisposable {
        
        /// <summary>
        /// Shared by every caller of Instance; it stays null until the first read and is set back
        /// to null by Dispose.
        /// </summary>
        private static FormCrmEntityLookupsForm instance;
        
        /// <summary>
        /// Per-wrapper flag, read and written only through Disposed_; a wrapper created after a
        /// Dispose starts with it false again.
        /// </summary>
        private bool disposed;
        
        /// <summary>
        /// Adding or removing a handler stores nothing in this wrapper; the delegate is attached
        /// directly to the event of the form found by name, and the same holds for the other three
        /// form events.
        /// </summary>
        public event CancelEventHandler OpenBeforeOriginal {
            add {
                root.Dictionary.Forms["FormCrmEntityLookups"].OpenBeforeOriginal += value;
            }
            remove {
                root.Dictionary.Forms["FormCrmEntityLookups"].OpenBeforeOriginal -= value;
            }
        }
        
        public event EventHandler OpenAfterOriginal {
            add {
                root.Dictionary.Forms["FormCrmEntityLookups"].OpenAfterOriginal += value;
            }
            remove {
                root.Dictionary.Forms["FormCrmEntityLookups"].OpenAfterOriginal -= value;
            }
        }
        
        public event CancelEventHandler CloseBeforeOriginal {
            add {
                root.Dictionary.Forms["FormCrmEntityLookups"].CloseBeforeOriginal += value;
            }
            remove {
                root.Dictionary.Forms["FormCrmEntityLookups"].CloseBeforeOriginal -= value;
            }
        }
        
        public event EventHandler CloseAfterOriginal {
            add {
                root.Dictionary.Forms["FormCrmEntityLookups"].CloseAfterOriginal += value;
            }
            remove {
                root.Dictionary.Forms["FormCrmEntityLookups"].CloseAfterOriginal -= value;
            }
        }
        
        /// <summary>
        /// Always takes the managed path; this class has no finalizer, so Dispose(false) is reached
        /// only if a subclass calls it.
        /// </summary>
        public void Dispose() {
            this.Dispose(true);
        }
        
        /// <summary>
        /// Removes the form entry at most once per wrapper, because a second call finds the flag
        /// set and does nothing. Clearing the static instance lets Instance build a new, undisposed
        /// wrapper. If Remove throws, the flag is never set, so a later call tries the removal
        /// again.
        /// </summary>
        protected virtual void Dispose(bool managedResources) {
            if ((managedResources == false)) {
                return;
            }
            if ((this.Disposed_ == false)) {
                root.Dictionary.Forms.Remove(root.Dictionary.Forms["FormCrmEntityLookups"]);
                this.Disposed_ = true;
                instance = null;
            }
        }
        
        /// <summary>
        /// The three helper objects are built eagerly with the wrapper and expose no members in
        /// this class.
        /// </summary>
        private FormProcedures procedures = new FormProcedures();
        
        public FormProcedures Procedures {
            get {
                return this.procedures;
            }
        }
        
        private FormFunctions functions = new FormFunctions();
        
        public FormFunctions Functions {
            get {
                return this.functions;
            }
        }
        
        private FormCommands commands = new FormCommands();
        
        public FormCommands Commands {
            get {
                return this.commands;
            }
        }
        
        /// <summary>
        /// Protected, so outside a subclass the wrapper is obtained only through Instance.
        /// </summary>
        protected FormCrmEntityLookupsForm() {
        }
        
        /// <summary>
        /// Creates the shared wrapper on first read; after Dispose, the next read returns a fresh
        /// wrapper rather than the disposed one.
        /// </summary>
        internal static FormCrmEntityLookupsForm Instance {
            get {
                if ((instance == null)) {
                    instance = new FormCrmEntityLookupsForm();
                }
                return instance;
            }
        }
        
        /// <summary>
        /// Read live from the form on every access; the wrapper caches nothing.
        /// </summary>
        public bool IsOpen {
            get {
                return root.Dictionary.Forms["FormCrmEntityLookups"].IsOpen;
            }
        }
        
        public bool IsChanged {
            get {
                return root.Dictionary.Forms["FormCrmEntityLookups"].IsChanged;
            }
            // Writes straight through to the form; no copy of the flag is kept here.
            set {
                root.Dictionary.Forms["FormCrmEntityLookups"].IsChanged = value;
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
        /// Built on first use by the SmartConnectMapCrmLookups getter and kept for the life of this
        /// form wrapper.
        /// </summary>
        private SmartConnectMapCrmLookupsWindow _SmartConnectMapCrmLookups;
        
        [OriginalNameAttribute("SmartConnect Map CRM Lookups")]
        public SmartConnectMapCrmLookupsWindow SmartConnectMapCrmLookups {
            // Repeated reads return the same window object. After Dispose leads Instance to build
            // a new form wrapper, that wrapper builds its own window object.
            get {
                if ((this._SmartConnectMapCrmLookups == null)) {
                    this._SmartConnectMapCrmLookups = new SmartConnectMapCrmLookupsWindow();
                }
                return this._SmartConnectMapCrmLookups;
            }
        }
        
        public void Open() {
            root.Dictionary.Forms["FormCrmEntityLookups"].Open();
        }
        
        public void Close() {
            root.Dictionary.Forms["FormCrmEntityLookups"].Close();
        }
        
        public void AddMenuHandler(EventHandler eventHandler, string menuItemName, string acceleratorKey) {
            root.Dictionary.Forms["FormCrmEntityLookups"].AddMenuHandler(eventHandler, menuItemName, acceleratorKey);
        }
        
        /// <summary>
        /// Calls the same form method as the three-argument overload, passing an empty string as
        /// the accelerator key.
        /// </summary>
        public void AddMenuHandler(EventHandler eventHandler, string menuItemName) {
            root.Dictionary.Forms["FormCrmEntityLookups"].AddMenuHandler(eventHandler, menuItemName, "");
        }
        
        /// <summary>
        /// The window wrapper holds no state. Each member resolves the form by its key and then the
        /// window by the same string given in this attribute, fresh on every call.
        /// </summary>
        [OriginalNameAttribute("SmartConnect Map CRM Lookups")]
        public class SmartConnectMapCrmLookupsWindow {
            
            /// <summary>
            /// Protected internal, so code outside the assembly or subclasses reaches the window
            /// only through the form wrapper's property.
            /// </summary>
            protected internal SmartConnectMapCrmLookupsWindow() {
            }
            
            public void Open() {
                root.Dictionary.Forms["FormCrmEntityLookups"].Windows["SmartConnect Map CRM Lookups"].Open();
            }
            
            public void Close() {
                root.Dictionary.Forms["FormCrmEntityLookups"].Windows["SmartConnect Map CRM Lookups"].Close();
            }
            
            public bool IsOpen {
                get {
                    return root.Dictionary.Forms["FormCrmEntityLookups"].Windows["SmartConnect Map CRM Lookups"].IsOpen;
                }
            }
            
            public bool IsChanged {
                get {
                    return root.Dictionary.Forms["FormCrmEntityLookups"].Windows["SmartConnect Map CRM Lookups"].IsChanged;
                }
                set {
                    root.Dictionary.Forms["FormCrmEntityLookups"].Windows["SmartConnect Map CRM Lookups"].IsChanged = value;
                }
            }
            
            public void PullFocus() {
                root.Dictionary.Forms["FormCrmEntityLookups"].Windows["SmartConnect Map CRM Lookups"].PullFocus();
            }
            
            /// <summary>
            /// As with the form-level events, handlers are attached to the looked-up window's event
            /// and are not recorded here. The CancelEventHandler events pass CancelEventArgs to
            /// their handlers.
            /// </summary>
            public event CancelEventHandler OpenBeforeOriginal {
                add {
                    root.Dictionary.Forms["FormCrmEntityLookups"].Windows["SmartConnect Map CRM Lookups"].OpenBeforeOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["FormCrmEntityLookups"].Windows["SmartConnect Map CRM Lookups"].OpenBeforeOriginal -= value;
                }
            }
            
            public event EventHandler OpenAfterOriginal {
                add {
                    root.Dictionary.Forms["FormCrmEntityLookups"].Windows["SmartConnect Map CRM Lookups"].OpenAfterOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["FormCrmEntityLookups"].Windows["SmartConnect Map CRM Lookups"].OpenAfterOriginal -= value;
                }
            }
            
            public event CancelEventHandler CloseBeforeOriginal {
                add {
                    root.Dictionary.Forms["FormCrmEntityLookups"].Windows["SmartConnect Map CRM Lookups"].CloseBeforeOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["FormCrmEntityLookups"].Windows["SmartConnect Map CRM Lookups"].CloseBeforeOriginal -= value;
                }
            }
            
            public event EventHandler CloseAfterOriginal {
                add {
                    root.Dictionary.Forms["FormCrmEntityLookups"].Windows["SmartConnect Map CRM Lookups"].CloseAfterOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["FormCrmEntityLookups"].Windows["SmartConnect Map CRM Lookups"].CloseAfterOriginal -= value;
                }
            }
            
            /// <summary>
            /// The print and activate events are exposed only on the window wrapper, not on the
            /// form wrapper.
            /// </summary>
            public event CancelEventHandler PrintBeforeOriginal {
                add {
                    root.Dictionary.Forms["FormCrmEntityLookups"].Windows["SmartConnect Map CRM Lookups"].PrintBeforeOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["FormCrmEntityLookups"].Windows["SmartConnect Map CRM Lookups"].PrintBeforeOriginal -= value;
                }
            }
            
            public event EventHandler PrintAfterOriginal {
                add {
                    root.Dictionary.Forms["FormCrmEntityLookups"].Windows["SmartConnect Map CRM Lookups"].PrintAfterOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["FormCrmEntityLookups"].Windows["SmartConnect Map CRM Lookups"].PrintAfterOriginal -= value;
                }
            }
            
            public event CancelEventHandler ActivateBeforeOriginal {
                add {
                    root.Dictionary.Forms["FormCrmEntityLookups"].Windows["SmartConnect Map CRM Lookups"].ActivateBeforeOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["FormCrmEntityLookups"].Windows["SmartConnect Map CRM Lookups"].ActivateBeforeOriginal -= value;
                }
            }
            
            public event EventHandler ActivateAfterOriginal {
                add {
                    root.Dictionary.Forms["FormCrmEntityLookups"].Windows["SmartConnect Map CRM Lookups"].ActivateAfterOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["FormCrmEntityLookups"].Windows["SmartConnect Map CRM Lookups"].ActivateAfterOriginal -= value;
                }
            }
        }
        
        /// <summary>
        /// These three classes are empty, and their protected internal constructors limit creation
        /// to this assembly or subclasses; here they are created only by the form wrapper's field
        /// initializers.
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
