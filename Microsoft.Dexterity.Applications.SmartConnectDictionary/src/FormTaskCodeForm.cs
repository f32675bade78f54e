/*
 * Wraps the form named "FormTaskCode" and its window "SmartConnect Task Script" by looking each
 * one up by name in root.Dictionary.Forms on every call. No form or window state is cached. Open,
 * Close, IsOpen, IsChanged, the menu handlers and every event add or remove go straight to the
 * looked-up object. The wrapper keeps only three things: the singleton, a disposed flag and a
 * lazily built window wrapper. Dispose removes the form from the Forms collection and clears the
 * singleton, so the next read of Instance builds a new wrapper.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
    using System;
    using Microsoft.Dexterity.Bridge;

    [OriginalNameAttribute("FormTaskCode")]
    public class FormTaskCodeForm : IDisposable {
        /// <summary>
        /// Singleton backing field. Instance fills it on first read, and Dispose sets it back to
        /// null.
        /// </summary>
        private static FormTaskCodeForm instance;
        /// <summary>
        /// Read and written only through Disposed_. It makes the removal in Dispose run at most
        /// once per wrapper object.
        /// </summary>
        private bool disposed;
        /// <summary>
        /// Created on first read of SmartConnectTaskScript and then reused. The window wrapper
        /// holds no data, so one per form wrapper is enough.
        /// </summary>
        private SmartConnectTaskScriptWindow _SmartConnectTaskScript;

        /// <summary>
        /// Each add or remove forwards the delegate to the looked-up form, so this class keeps no
        /// handler list. To unsubscribe, remove the same delegate instance that was added. The
        /// Before events use CancelEventHandler, whose arguments carry a Cancel flag.
        /// </summary>
        public event System.ComponentModel.CancelEventHandler OpenBeforeOriginal {
            add {root.Dictionary.Forms["FormTaskCode"].OpenBeforeOriginal += value;}
            remove {root.Dictionary.Forms["FormTaskCode"].OpenBeforeOriginal -= value;}
        }

        public event System.EventHandler OpenAfterOriginal {
            add {root.Dictionary.Forms["FormTaskCode"].OpenAfterOriginal += value;}
            remove {root.Dictionary.Forms["FormTaskCode"].OpenAfterOriginal -= value;}
        }

        public event System.ComponentModel.CancelEventHandler CloseBeforeOriginal {
            add {root.Dictionary.Forms["FormTaskCode"].CloseBeforeOriginal += value;}
            remove {root.Dictionary.Forms["FormTaskCode"].CloseBeforeOriginal -= value;}
        }

        public event System.EventHandler CloseAfterOriginal {
            add {root.Dictionary.Forms["FormTaskCode"].CloseAfterOriginal += value;}
            remove {root.Dictionary.Forms["FormTaskCode"].CloseAfterOriginal -= value;}
        }

        /// <summary>
        /// No finalizer is declared, so Dispose(false) only runs if a derived class calls it.
        /// </summary>
        public void Dispose() {
            this.Dispose(true);
        }

        protected virtual void Dispose(bool managedResources) {
            // With false nothing is removed and the flags stay unchanged.
            if (!managedResources)  return;

            // A second Dispose on the same wrapper finds Disposed_ true and does nothing. A
            // wrapper built later by Instance starts with the flag false.
            if (!this.Disposed_) {
                // Removes the form entry from the Forms collection by passing the object the
                // indexer returns for "FormTaskCode".
                root.Dictionary.Forms.Remove(root.Dictionary.Forms["FormTaskCode"]);
                this.Disposed_ = true;
                // Clearing the singleton makes the next read of Instance construct a new wrapper
                // instead of returning this disposed one.
                instance = null;
            }
        }

       #region Procedures
        /// <summary>
        /// Has no members. Its protected internal constructor limits creation to this assembly or
        /// derived types, and each form wrapper creates exactly one.
        /// </summary>
        public class FormProcedures {
            protected internal FormProcedures() {
            }
        }

        FormProcedures procedures = new FormProcedures();

        public FormProcedures Procedures {
            get {return procedures;}
        }

        #endregion

        #region Functions
        /// <summary>
        /// Empty holder, built once per wrapper like FormProcedures.
        /// </summary>
        public class FormFunctions {
            protected internal FormFunctions() {
            }
        }

        FormFunctions functions = new FormFunctions();

        public FormFunctions Functions {
            get {return functions;}
        }

        #endregion

        #region Commands
        /// <summary>
        /// Empty holder, built once per wrapper like FormProcedures.
        /// </summary>
        public class FormCommands {
            protected internal FormCommands() {
            }
        }

        FormCommands commands = new FormCommands();

        public FormCommands Commands {
            get {return commands;}
        }

        #endregion
        /// <summary>
        /// Protected, so outside code reaches the wrapper through the internal Instance property or
        /// through a subclass.
        /// </summary>
        protected FormTaskCodeForm() {}

        /// <summary>
        /// The first read creates the wrapper. Later reads return that same object until Dispose
        /// clears it.
        /// </summary>
        internal static FormTaskCodeForm Instance {
            get {
                if (instance == null) {
                    instance = new FormTaskCodeForm();
                }
                return instance;
            }
        }

        /// <summary>
        /// Reads the form's live state on every call. Nothing is stored here.
        /// </summary>
        public bool IsOpen {
            get {
                return root.Dictionary.Forms["FormTaskCode"].IsOpen;
            }
        }

        /// <summary>
        /// Both the getter and the setter go to the looked-up form, so a value set here is the one
        /// later reads return.
        /// </summary>
        public bool IsChanged {
            get {
                return root.Dictionary.Forms["FormTaskCode"].IsChanged;
            }
            set {
                root.Dictionary.Forms["FormTaskCode"].IsChanged = value;
            }
        }

        private bool Disposed_ {
            get {
                return disposed;
            }
            set {
                disposed = value;
            }
        }

        /// <summary>
        /// Built lazily on first access, then the same object is returned for this form wrapper's
        /// lifetime.
        /// </summary>
        [OriginalNameAttribute("SmartConnect Task Script")]
        public SmartConnectTaskScriptWindow SmartConnectTaskScript {
            get {
                if (_SmartConnectTaskScript == null) {
                    _SmartConnectTaskScript = new SmartConnectTaskScriptWindow();
                }
                return _SmartConnectTaskScript;
            }
        }

        public void Open() {
            root.Dictionary.Forms["FormTaskCode"].Open();
        }

        public void Close() {
            root.Dictionary.Forms["FormTaskCode"].Close();
        }

        public void AddMenuHandler(System.EventHandler eventHandler, string menuItemName, string acceleratorKey) {
            root.Dictionary.Forms["FormTaskCode"].AddMenuHandler(eventHandler, menuItemName, acceleratorKey);
        }

        /// <summary>
        /// Does the same as the three-argument overload, with acceleratorKey passed as an empty
        /// string.
        /// </summary>
        public void AddMenuHandler(System.EventHandler eventHandler, string menuItemName) {
            root.Dictionary.Forms["FormTaskCode"].AddMenuHandler(eventHandler, menuItemName, "");
        }

        [OriginalNameAttribute("SmartConnect Task Script")]
        public class SmartConnectTaskScriptWindow {
            /// <summary>
            /// Protected internal, so outside code gets this wrapper through SmartConnectTaskScript
            /// instead of constructing it.
            /// </summary>
            protected internal SmartConnectTaskScriptWindow() {}

            public void Open() {
                root.Dictionary.Forms["FormTaskCode"].Windows["SmartConnect Task Script"].Open();
            }

            public void Close() {
                root.Dictionary.Forms["FormTaskCode"].Windows["SmartConnect Task Script"].Close();
            }

            public bool IsOpen {
                get {
                    return root.Dictionary.Forms["FormTaskCode"].Windows["SmartConnect Task Script"].IsOpen;
                }
            }

            public bool IsChanged {
                get {
                    return root.Dictionary.Forms["FormTaskCode"].Windows["SmartConnect Task Script"].IsChanged;
                }
                set {
                    root.Dictionary.Forms["FormTaskCode"].Windows["SmartConnect Task Script"].IsChanged = value;
                }
            }

            /// <summary>
            /// Forwards to the window's PullFocus with no checks here, such as whether the window
            /// is open.
            /// </summary>
            public void PullFocus() {
                root.Dictionary.Forms["FormTaskCode"].Windows["SmartConnect Task Script"].PullFocus();
            }

            /// <summary>
            /// Like the form-level events, each add or remove forwards to the looked-up window, and
            /// the same delegate must be used to remove.
            /// </summary>
            public event System.ComponentModel.CancelEventHandler OpenBeforeOriginal {
                add {root.Dictionary.Forms["FormTaskCode"].Windows["SmartConnect Task Script"].OpenBeforeOriginal += value;}
                remove {root.Dictionary.Forms["FormTaskCode"].Windows["SmartConnect Task Script"].OpenBeforeOriginal -= value;}
            }

            public event System.EventHandler OpenAfterOriginal {
                add {root.Dictionary.Forms["FormTaskCode"].Windows["SmartConnect Task Script"].OpenAfterOriginal += value;}
                remove {root.Dictionary.Forms["FormTaskCode"].Windows["SmartConnect Task Script"].OpenAfterOriginal -= value;}
            }

            public event System.ComponentModel.CancelEventHandler CloseBeforeOriginal {
                add {root.Dictionary.Forms["FormTaskCode"].Windows["SmartConnect Task Script"].CloseBeforeOriginal += value;}
                remove {root.Dictionary.Forms["FormTaskCode"].Windows["SmartConnect Task Script"].CloseBeforeOriginal -= value;}
            }

            public event System.EventHandler CloseAfterOriginal {
                add {root.Dictionary.Forms["FormTaskCode"].Windows["SmartConnect Task Script"].CloseAfterOriginal += value;}
                remove {root.Dictionary.Forms["FormTaskCode"].Windows["SmartConnect Task Script"].CloseAfterOriginal -= value;}
            }

            /// <summary>
            /// The Print and Activate events exist only at window level. The form wrapper exposes
            /// just Open and Close events.
            /// </summary>
            public event System.ComponentModel.CancelEventHandler PrintBeforeOriginal {
                add {root.Dictionary.Forms["FormTaskCode"].Windows["SmartConnect Task Script"].PrintBeforeOriginal += value;}
                remove {root.Dictionary.Forms["FormTaskCode"].Windows["SmartConnect Task Script"].PrintBeforeOriginal -= value;}
            }

            public event System.EventHandler PrintAfterOriginal {
                add {root.Dictionary.Forms["FormTaskCode"].Windows["SmartConnect Task Script"].PrintAfterOriginal += value;}
                remove {root.Dictionary.Forms["FormTaskCode"].Windows["SmartConnect Task Script"].PrintAfterOriginal -= value;}
            }

            public event System.ComponentModel.CancelEventHandler ActivateBeforeOriginal {
                add {root.Dictionary.Forms["FormTaskCode"].Windows["SmartConnect Task Script"].ActivateBeforeOriginal += value;}
                remove {root.Dictionary.Forms["FormTaskCode"].Windows["SmartConnect Task Script"].ActivateBeforeOriginal -= value;}
            }

            public event System.EventHandler ActivateAfterOriginal {
                add {root.Dictionary.Forms["FormTaskCode"].Windows["SmartConnect Task Script"].ActivateAfterOriginal += value;}
                remove {root.Dictionary.Forms["FormTaskCode"].Windows["SmartConnect Task Script"].ActivateAfterOriginal -= value;}
            }

        }
    }
}
