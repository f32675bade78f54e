/*
 * Wraps the dictionary form named "FormActivity" and its "SmartConnect Activity" window in a .NET
 * object, so callers can open, close, query state and hook events without looking up the form
 * themselves. Every member finds the form again in root.Dictionary.Forms by name on each call, so
 * no form reference is kept. The object holds only a shared singleton, a window wrapper created on
 * first use, and three empty holder objects. Event accessors pass subscriptions straight to the
 * form or window, so handlers are stored there. Dispose removes the form from the Forms collection
 * and clears the singleton, so the next Instance read builds a fresh wrapper.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
    using System;
    using System.ComponentModel;
    using Microsoft.Dexterity.Bridge;
    
    
    [OriginalNameAttribute("FormActivity")]
    public class FormActivityForm : IDisposable {
        
        /// <summary>
        /// Shared object returned by Instance; Dispose sets it back to null so a later read creates
        /// a new one.
        /// </summary>
        private static FormActivityForm instance;
        
        /// <summary>
        /// Set once Dispose has removed the form, so a second Dispose call on the same object skips
        /// the removal.
        /// </summary>
        private bool disposed;
        
        private FormProcedures procedures = new FormProcedures();
        
        private FormFunctions functions = new FormFunctions();
        
        private FormCommands commands = new FormCommands();
        
        /// <summary>
        /// Filled on the first read of SmartConnectActivity and reused afterwards; the window
        /// wrapper keeps no state beyond the names it looks up.
        /// </summary>
        private SmartConnectActivityWindow _SmartConnectActivity;
        
        /// <summary>
        /// Protected, so outside code obtains the object through Instance while derived classes can
        /// still construct one.
        /// </summary>
        protected FormActivityForm() {
        }
        
        /// <summary>
        /// Creates the wrapper on the first read and returns the same object until Dispose clears
        /// it.
        /// </summary>
        internal static FormActivityForm Instance {
            get {
                if ((instance == null)) {
                    instance = new FormActivityForm();
                }
                return instance;
            }
        }
        
        /// <summary>
        /// Each accessor looks the form up by name and adds or removes the handler there; removal
        /// needs the same delegate that was added. The Before events use CancelEventHandler, the
        /// After events a plain EventHandler.
        /// </summary>
        public event CancelEventHandler OpenBeforeOriginal {
            add {
                (root.Dictionary.Forms["FormActivity"]).OpenBeforeOriginal += value;
            }
            remove {
                (root.Dictionary.Forms["FormActivity"]).OpenBeforeOriginal -= value;
            }
        }
        
        public event EventHandler OpenAfterOriginal {
            add {
                (root.Dictionary.Forms["FormActivity"]).OpenAfterOriginal += value;
            }
            remove {
                (root.Dictionary.Forms["FormActivity"]).OpenAfterOriginal -= value;
            }
        }
        
        public event CancelEventHandler CloseBeforeOriginal {
            add {
                (root.Dictionary.Forms["FormActivity"]).CloseBeforeOriginal += value;
            }
            remove {
                (root.Dictionary.Forms["FormActivity"]).CloseBeforeOriginal -= value;
            }
        }
        
        public event EventHandler CloseAfterOriginal {
            add {
                (root.Dictionary.Forms["FormActivity"]).CloseAfterOriginal += value;
            }
            remove {
                (root.Dictionary.Forms["FormActivity"]).CloseAfterOriginal -= value;
            }
        }
        
        /// <summary>
        /// Read from the form on every call, so the value always reflects the form's current state
        /// rather than a cached copy.
        /// </summary>
        public bool IsOpen {
            get {
                return (root.Dictionary.Forms["FormActivity"]).IsOpen;
            }
        }
        
        /// <summary>
        /// The setter writes straight through to the form's changed flag.
        /// </summary>
        public bool IsChanged {
            get {
                return (root.Dictionary.Forms["FormActivity"]).IsChanged;
            }
            set {
                (root.Dictionary.Forms["FormActivity"]).IsChanged = value;
            }
        }
        
        /// <summary>
        /// Private accessor for the disposed field, read and set only by Dispose(bool).
        /// </summary>
        private bool Disposed_ {
            get {
                return this.disposed;
            }
            set {
                this.disposed = value;
            }
        }
        
        /// <summary>
        /// The three holder objects are created by field initializers and never replaced; their
        /// classes show no members beyond a constructor.
        /// </summary>
        public FormProcedures Procedures {
            get {
                return this.procedures;
            }
        }
        
        public FormFunctions Functions {
            get {
                return this.functions;
            }
        }
        
        public FormCommands Commands {
            get {
                return this.commands;
            }
        }
        
        /// <summary>
        /// Repeated reads return the same SmartConnectActivityWindow object.
        /// </summary>
        [OriginalNameAttribute("SmartConnect Activity")]
        public SmartConnectActivityWindow SmartConnectActivity {
            get {
                if ((this._SmartConnectActivity == null)) {
                    this._SmartConnectActivity = new SmartConnectActivityWindow();
                }
                return this._SmartConnectActivity;
            }
        }
        
        public void Open() {
            (root.Dictionary.Forms["FormActivity"]).Open();
        }
        
        public void Close() {
            (root.Dictionary.Forms["FormActivity"]).Close();
        }
        
        /// <summary>
        /// Forwards menu registration to the form, passing the handler, item name and accelerator
        /// key through unchanged.
        /// </summary>
        public void AddMenuHandler(EventHandler eventHandler, string menuItemName, string acceleratorKey) {
            (root.Dictionary.Forms["FormActivity"]).AddMenuHandler(eventHandler, menuItemName, acceleratorKey);
        }
        
        /// <summary>
        /// Convenience overload that passes an empty string as the accelerator key to the form's
        /// three-argument call.
        /// </summary>
        public void AddMenuHandler(EventHandler eventHandler, string menuItemName) {
            (root.Dictionary.Forms["FormActivity"]).AddMenuHandler(eventHandler, menuItemName, "");
        }
        
        /// <summary>
        /// Forwards to the window named "SmartConnect Activity" inside "FormActivity"; each member
        /// repeats both lookups on every call.
        /// </summary>
        [OriginalNameAttribute("SmartConnect Activity")]
        public class SmartConnectActivityWindow {
            
            /// <summary>
            /// Protected internal, so only this assembly or derived classes can create it; other
            /// code gets it from the outer SmartConnectActivity property.
            /// </summary>
            protected internal SmartConnectActivityWindow() {
            }
            
            public void Open() {
                (root.Dictionary.Forms["FormActivity"]).Windows["SmartConnect Activity"].Open();
            }
            
            public void Close() {
                (root.Dictionary.Forms["FormActivity"]).Windows["SmartConnect Activity"].Close();
            }
            
            public bool IsOpen {
                get {
                    return (root.Dictionary.Forms["FormActivity"]).Windows["SmartConnect Activity"].IsOpen;
                }
            }
            
            public bool IsChanged {
                get {
                    return (root.Dictionary.Forms["FormActivity"]).Windows["SmartConnect Activity"].IsChanged;
                }
                set {
                    (root.Dictionary.Forms["FormActivity"]).Windows["SmartConnect Activity"].IsChanged = value;
                }
            }
            
            /// <summary>
            /// Passes the focus request to the window found by name.
            /// </summary>
            public void PullFocus() {
                (root.Dictionary.Forms["FormActivity"]).Windows["SmartConnect Activity"].PullFocus();
            }
            
            public event CancelEventHandler OpenBeforeOriginal {
                add {
                    (root.Dictionary.Forms["FormActivity"]).Windows["SmartConnect Activity"].OpenBeforeOriginal += value;
                }
                remove {
                    (root.Dictionary.Forms["FormActivity"]).Windows["SmartConnect Activity"].OpenBeforeOriginal -= value;
                }
            }
            
            public event EventHandler OpenAfterOriginal {
                add {
                    (root.Dictionary.Forms["FormActivity"]).Windows["SmartConnect Activity"].OpenAfterOriginal += value;
                }
                remove {
                    (root.Dictionary.Forms["FormActivity"]).Windows["SmartConnect Activity"].OpenAfterOriginal -= value;
                }
            }
            
            public event CancelEventHandler CloseBeforeOriginal {
                add {
                    (root.Dictionary.Forms["FormActivity"]).Windows["SmartConnect Activity"].CloseBeforeOriginal += value;
                }
                remove {
                    (root.Dictionary.Forms["FormActivity"]).Windows["SmartConnect Activity"].CloseBeforeOriginal -= value;
                }
            }
            
            public event EventHandler CloseAfterOriginal {
                add {
                    (root.Dictionary.Forms["FormActivity"]).Windows["SmartConnect Activity"].CloseAfterOriginal += value;
                }
                remove {
                    (root.Dictionary.Forms["FormActivity"]).Windows["SmartConnect Activity"].CloseAfterOriginal -= value;
                }
            }
            
            /// <summary>
            /// Print and Activate event pairs follow the same pattern as Open and Close: a
            /// cancelable Before event and a plain After event, both stored on the window.
            /// </summary>
            public event CancelEventHandler PrintBeforeOriginal {
                add {
                    (root.Dictionary.Forms["FormActivity"]).Windows["SmartConnect Activity"].PrintBeforeOriginal += value;
                }
                remove {
                    (root.Dictionary.Forms["FormActivity"]).Windows["SmartConnect Activity"].PrintBeforeOriginal -= value;
                }
            }
            
            public event EventHandler PrintAfterOriginal {
                add {
                    (root.Dictionary.Forms["FormActivity"]).Windows["SmartConnect Activity"].PrintAfterOriginal += value;
                }
                remove {
                    (root.Dictionary.Forms["FormActivity"]).Windows["SmartConnect Activity"].PrintAfterOriginal -= value;
                }
            }
            
            public event CancelEventHandler ActivateBeforeOriginal {
                add {
                    (root.Dictionary.Forms["FormActivity"]).Windows["SmartConnect Activity"].ActivateBeforeOriginal += value;
                }
                remove {
                    (root.Dictionary.Forms["FormActivity"]).Windows["SmartConnect Activity"].ActivateBeforeOriginal -= value;
                }
            }
            
            public event EventHandler ActivateAfterOriginal {
                add {
                    (root.Dictionary.Forms["FormActivity"]).Windows["SmartConnect Activity"].ActivateAfterOriginal += value;
                }
                remove {
                    (root.Dictionary.Forms["FormActivity"]).Windows["SmartConnect Activity"].ActivateAfterOriginal -= value;
                }
            }
        }
        
        /// <summary>
        /// Holder with only a restricted constructor; reached through the Procedures property.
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
        /// Always passes true, so the cleanup branch of Dispose(bool) runs.
        /// </summary>
        public void Dispose() {
            this.Dispose(true);
        }
        
        /// <summary>
        /// With false it returns at once and touches nothing. With true, the first call removes the
        /// form and marks this object disposed; later calls find the flag set and do nothing.
        /// </summary>
        protected virtual void Dispose(bool managedResources) {
            if ((managedResources == false)) {
                return;
            }
            if ((this.Disposed_ == false)) {
                // Looks the form up by name, then removes that entry from the Forms collection.
                root.Dictionary.Forms.Remove(root.Dictionary.Forms["FormActivity"]);
                this.Disposed_ = true;
                // Clears the shared singleton so Instance will build a new wrapper, while the
                // disposed flag on this old object stays true.
                instance = null;
            }
        }
    }
}
