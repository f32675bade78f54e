/*
 * Wraps the Dexterity form named FormDuplicateMap and its one window, so managed code can open,
 * close, query and hook events on them through typed members. Every member looks up the form by
 * its string name in root.Dictionary.Forms when called. Window members then also look up
 * "SmartConnect Duplicate Map" inside that form, so no handle is kept between calls. A single
 * wrapper is reached through Instance, which builds it on the first read. Dispose removes the form
 * from that collection and clears the static field, so the next read builds a fresh wrapper.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
    
    
    /// <summary>
    /// Generated strong class for Dexterity form FormDuplicateMap.
    /// </summary>
    [global::Microsoft.Dexterity.Bridge.OriginalNameAttribute("FormDuplicateMap")]
    public class FormDuplicateMapForm : System.IDisposable {
        
        /// <summary>
        /// Shared wrapper returned by Instance; it is null until the first read and is set back to
        /// null by Dispose(true).
        /// </summary>
        private static FormDuplicateMapForm instance;

        /// <summary>
        /// Procedures, Functions and Commands each hold an empty collection object, created once
        /// per wrapper and returned unchanged by its property.
        /// </summary>
        private FormProcedures procedures = new FormProcedures();

        private FormFunctions functions = new FormFunctions();

        private FormCommands commands = new FormCommands();
        /// <summary>
        /// Protected, so outside code reaches the wrapper through Instance, while a derived type
        /// can still construct itself.
        /// </summary>
        protected FormDuplicateMapForm() {
        }
        
        /// <summary>
        /// Makes Dispose act once per wrapper: after the first cleanup it is true, and later calls
        /// skip the removal.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Creates the wrapper on the first read and returns that same object afterwards. After
        /// Dispose clears instance, the next read makes a new wrapper whose disposed flag starts
        /// false.
        /// </summary>
        internal static FormDuplicateMapForm Instance {
            get {
                if ((instance == null)) {
                    instance = new FormDuplicateMapForm();
                }
                return instance;
            }
        }
        
        /// <summary>
        /// The form is looked up by name again on every call, here and in each member below, so
        /// this class never holds a form reference.
        /// </summary>
        public void Open() {
            root.Dictionary.Forms["FormDuplicateMap"].Open();
        }
        
        public void Close() {
            root.Dictionary.Forms["FormDuplicateMap"].Close();
        }
        
        public bool IsOpen {
            get {
                return root.Dictionary.Forms["FormDuplicateMap"].IsOpen;
            }
        }
        
        /// <summary>
        /// Reads or writes the change flag of the underlying form directly; this class stores no
        /// copy of it.
        /// </summary>
        public bool IsChanged {
            get {
                return root.Dictionary.Forms["FormDuplicateMap"].IsChanged;
            }
            set {
                root.Dictionary.Forms["FormDuplicateMap"].IsChanged = value;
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
        /// Adding or removing a handler here acts directly on the form's event of the same name,
        /// and this class keeps no handler list. Handlers receive CancelEventArgs.
        /// </summary>
        public event System.ComponentModel.CancelEventHandler OpenBeforeOriginal {
            add {
                root.Dictionary.Forms["FormDuplicateMap"].OpenBeforeOriginal += value;
            }
            remove {
                root.Dictionary.Forms["FormDuplicateMap"].OpenBeforeOriginal -= value;
            }
        }
        
        /// <summary>
        /// The after-event uses a plain EventHandler, so its handlers get no Cancel property.
        /// </summary>
        public event System.EventHandler OpenAfterOriginal {
            add {
                root.Dictionary.Forms["FormDuplicateMap"].OpenAfterOriginal += value;
            }
            remove {
                root.Dictionary.Forms["FormDuplicateMap"].OpenAfterOriginal -= value;
            }
        }
        
        public event System.ComponentModel.CancelEventHandler CloseBeforeOriginal {
            add {
                root.Dictionary.Forms["FormDuplicateMap"].CloseBeforeOriginal += value;
            }
            remove {
                root.Dictionary.Forms["FormDuplicateMap"].CloseBeforeOriginal -= value;
            }
        }
        
        public event System.EventHandler CloseAfterOriginal {
            add {
                root.Dictionary.Forms["FormDuplicateMap"].CloseAfterOriginal += value;
            }
            remove {
                root.Dictionary.Forms["FormDuplicateMap"].CloseAfterOriginal -= value;
            }
        }

        /// <summary>
        /// Clean up strong class resources.
        /// </summary>
        public void Dispose() {
            // Calls the virtual overload with true so that the cleanup below actually runs.
            this.Dispose(true);
        }

        /// <summary>
        /// Clean up strong class resources.
        /// </summary>
        protected virtual void Dispose(bool managedResources) {
            // A call with false returns at once, leaving the form in the collection and the static
            // instance set.
            if (managedResources == false) {
                return;
            }
            if ((this.Disposed_ == false)) {
                // Removes the form found by name from the dictionary's forms collection, then
                // marks this wrapper disposed and clears the shared field. Example: call Dispose()
                // on the wrapper from Instance, then read Instance again, and a different wrapper
                // comes back; a second Dispose on the first wrapper does nothing.
                root.Dictionary.Forms.Remove(root.Dictionary.Forms["FormDuplicateMap"]);
                this.Disposed_ = true;
                FormDuplicateMapForm.instance = null;
            }
        }

        public void AddMenuHandler(global::System.EventHandler eventHandler, string menuItemName, string acceleratorKey) {
            // Passes all three arguments unchanged to the underlying form's AddMenuHandler.
            root.Dictionary.Forms["FormDuplicateMap"].AddMenuHandler(eventHandler, menuItemName, acceleratorKey);
        }

        public void AddMenuHandler(global::System.EventHandler eventHandler, string menuItemName) {
            // Same as the three-argument overload, with an empty string passed as the accelerator
            // key.
            root.Dictionary.Forms["FormDuplicateMap"].AddMenuHandler(eventHandler, menuItemName, "");
        }

        /// <summary>
        /// This collection contains all Procedures for the FormDuplicateMap Form in Microsoft Dynamics GP.
        /// </summary>
        public class FormProcedures {
            /// <summary>
            /// Protected internal, so only this assembly or derived types can create one; the form
            /// wrapper makes its single instance in a field initializer.
            /// </summary>
            protected internal FormProcedures() {
            }
        }

        /// <summary>
        /// This collection contains all Functions for the FormDuplicateMap Form in Microsoft Dynamics GP.
        /// </summary>
        public class FormFunctions {
            /// <summary>
            /// Created once per form wrapper through the functions field initializer.
            /// </summary>
            protected internal FormFunctions() {
            }
        }

        /// <summary>
        /// This collection contains all Menu Commands for the FormDuplicateMap Form in Microsoft Dynamics GP.
        /// </summary>
        public class FormCommands {
            /// <summary>
            /// Created once per form wrapper through the commands field initializer.
            /// </summary>
            protected internal FormCommands() {
            }
        }
        
        /// <summary>
        /// Cached window wrapper, created on the first read of SmartConnectDuplicateMap and kept
        /// for the life of this form wrapper; a new form wrapper made after Dispose builds its own.
        /// </summary>
        private FormDuplicateMapForm.SmartConnectDuplicateMapWindow _SmartConnectDuplicateMap;

        [global::Microsoft.Dexterity.Bridge.OriginalNameAttribute("SmartConnect Duplicate Map")]
        public FormDuplicateMapForm.SmartConnectDuplicateMapWindow SmartConnectDuplicateMap {
            get {
                // Lazily creates the window wrapper; later reads return the same object.
                if ((this._SmartConnectDuplicateMap == null)) {
                    this._SmartConnectDuplicateMap = new FormDuplicateMapForm.SmartConnectDuplicateMapWindow();
                }
                return this._SmartConnectDuplicateMap;
            }
        }

        /// <summary>
        /// This collection contains all Procedures for the FormDuplicateMap Form in Microsoft Dynamics GP.
        /// </summary>
        public FormProcedures Procedures {
            get {
                return this.procedures;
            }
        }
        
        /// <summary>
        /// This collection contains all Functions for the FormDuplicateMap Form in Microsoft Dynamics GP.
        /// </summary>
        public FormFunctions Functions {
            get {
                return this.functions;
            }
        }

        /// <summary>
        /// This collection contains all Menu Commands for the FormDuplicateMap Form in Microsoft Dynamics GP.
        /// </summary>
        public FormCommands Commands {
            get {
                return this.commands;
            }
        }

        /// <summary>
        /// Generated strong class for Dexterity window SmartConnectDuplicateMap.
        /// </summary>
        [global::Microsoft.Dexterity.Bridge.OriginalNameAttribute("SmartConnect Duplicate Map")]
        public class SmartConnectDuplicateMapWindow {
            
            /// <summary>
            /// The window wrapper holds no state of its own. Each member resolves the form, then
            /// the window, by name when called, so any instance reaches the same Dexterity window.
            /// </summary>
            protected internal SmartConnectDuplicateMapWindow() {
            }

            public void Open() {
                // Opens only this window through the form's Windows collection, not the form as a
                // whole.
                root.Dictionary.Forms["FormDuplicateMap"].Windows["SmartConnect Duplicate Map"].Open();
            }

            public void Close() {
                root.Dictionary.Forms["FormDuplicateMap"].Windows["SmartConnect Duplicate Map"].Close();
            }

            public bool IsOpen {
                get {
                    // Reports whether this one window is open, which is looked up separately from
                    // the form's own IsOpen.
                    return root.Dictionary.Forms["FormDuplicateMap"].Windows["SmartConnect Duplicate Map"].IsOpen;
                }
            }

            public bool IsChanged {
                get {
                    return root.Dictionary.Forms["FormDuplicateMap"].Windows["SmartConnect Duplicate Map"].IsChanged;
                }
                set {
                    // Writes the window's change flag, which is separate from the form-level
                    // IsChanged above.
                    root.Dictionary.Forms["FormDuplicateMap"].Windows["SmartConnect Duplicate Map"].IsChanged = value;
                }
            }
            
            public void PullFocus() {
                // Forwards the focus request to the window found by name at call time.
                root.Dictionary.Forms["FormDuplicateMap"].Windows["SmartConnect Duplicate Map"].PullFocus();
            }

            /// <summary>
            /// Window events follow the same pattern as the form events, but attach to the window
            /// object instead of the form.
            /// </summary>
            public event System.ComponentModel.CancelEventHandler OpenBeforeOriginal {
                add {
                    root.Dictionary.Forms["FormDuplicateMap"].Windows["SmartConnect Duplicate Map"].OpenBeforeOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["FormDuplicateMap"].Windows["SmartConnect Duplicate Map"].OpenBeforeOriginal -= value;
                }
            }

            public event System.EventHandler OpenAfterOriginal {
                add {
                    root.Dictionary.Forms["FormDuplicateMap"].Windows["SmartConnect Duplicate Map"].OpenAfterOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["FormDuplicateMap"].Windows["SmartConnect Duplicate Map"].OpenAfterOriginal -= value;
                }
            }

            public event System.ComponentModel.CancelEventHandler CloseBeforeOriginal {
                add {
                    root.Dictionary.Forms["FormDuplicateMap"].Windows["SmartConnect Duplicate Map"].CloseBeforeOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["FormDuplicateMap"].Windows["SmartConnect Duplicate Map"].CloseBeforeOriginal -= value;
                }
            }

            public event System.EventHandler CloseAfterOriginal {
                add {
                    root.Dictionary.Forms["FormDuplicateMap"].Windows["SmartConnect Duplicate Map"].CloseAfterOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["FormDuplicateMap"].Windows["SmartConnect Duplicate Map"].CloseAfterOriginal -= value;
                }
            }

            /// <summary>
            /// The before-print event gives its handlers CancelEventArgs, like the open and close
            /// before-events.
            /// </summary>
            public event System.ComponentModel.CancelEventHandler PrintBeforeOriginal {
                add {
                    root.Dictionary.Forms["FormDuplicateMap"].Windows["SmartConnect Duplicate Map"].PrintBeforeOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["FormDuplicateMap"].Windows["SmartConnect Duplicate Map"].PrintBeforeOriginal -= value;
                }
            }

            /// <summary>
            /// The after-print event uses a plain EventHandler signature, so its handlers get no
            /// Cancel property.
            /// </summary>
            public event System.EventHandler PrintAfterOriginal {
                add {
                    root.Dictionary.Forms["FormDuplicateMap"].Windows["SmartConnect Duplicate Map"].PrintAfterOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["FormDuplicateMap"].Windows["SmartConnect Duplicate Map"].PrintAfterOriginal -= value;
                }
            }

            /// <summary>
            /// The before-activate event also takes a CancelEventHandler and attaches directly to
            /// the window's event.
            /// </summary>
            public event System.ComponentModel.CancelEventHandler ActivateBeforeOriginal {
                add {
                    root.Dictionary.Forms["FormDuplicateMap"].Windows["SmartConnect Duplicate Map"].ActivateBeforeOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["FormDuplicateMap"].Windows["SmartConnect Duplicate Map"].ActivateBeforeOriginal -= value;
                }
            }

            /// <summary>
            /// The after-activate handler attaches to the window's ActivateAfterOriginal event;
            /// removing it goes through the same lookup by form and window name.
            /// </summary>
            public event System.EventHandler ActivateAfterOriginal {
                add {
                    root.Dictionary.Forms["FormDuplicateMap"].Windows["SmartConnect Duplicate Map"].ActivateAfterOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["FormDuplicateMap"].Windows["SmartConnect Duplicate Map"].ActivateAfterOriginal -= value;
                }
            }            
        }
    }
}
