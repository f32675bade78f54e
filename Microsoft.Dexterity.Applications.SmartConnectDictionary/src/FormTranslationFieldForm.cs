/*
 * Wraps a form registered under the name "FormTranslationField", and its "SmartConnect Map
 * Translation Field" window, as typed .NET objects. Every member looks the form up again by name
 * through root.Dictionary.Forms on each call and caches no form object, so open state, changed
 * state and event subscriptions all live on the underlying form. Callers reach the wrapper through
 * the lazily built Instance singleton. Dispose removes the form from that collection and clears
 * the singleton, so the next read of Instance builds a fresh wrapper.
 */
using Microsoft.Dexterity.Bridge;
using Microsoft.Dexterity.Applications;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
    [OriginalName("FormTranslationField")]
    public partial class FormTranslationFieldForm : System.IDisposable {
        /// <summary>
        /// Passes true so the removal branch runs. Once the disposed flag is set, later calls on
        /// the same object do nothing.
        /// </summary>
        public void Dispose() {
            Dispose(true);
        }

        /// <summary>
        /// With false the method returns before touching the disposed flag, so a later call with
        /// true still removes the form.
        /// </summary>
        protected virtual void Dispose(bool managedResources) {
            if (!managedResources) {
                return;
            }
            if (!Disposed_) {
                // The form is removed before the flag is set and the singleton cleared. If Remove
                // throws, the object stays undisposed and the call can be retried.
                root.Dictionary.Forms.Remove(root.Dictionary.Forms["FormTranslationField"]);
                Disposed_ = true;
                // Clears the static field even when it holds a different wrapper than this one.
                // The next Instance read then constructs a new object whose disposed flag starts
                // false.
                instance = null;
            }
        }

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
        /// <summary>
        /// These three holders are created once per wrapper during construction, and the properties
        /// above always return these same objects.
        /// </summary>
        private FormProcedures procedures = new FormProcedures();
        private FormFunctions functions = new FormFunctions();
        private FormCommands commands = new FormCommands();
        /// <summary>
        /// Protected, so code outside the class hierarchy gets the object only through Instance.
        /// </summary>
        protected FormTranslationFieldForm() {
        }

        /// <summary>
        /// Built on first read and reused until Dispose sets the field back to null. For example,
        /// read, Dispose, read yields two distinct wrappers.
        /// </summary>
        internal static FormTranslationFieldForm Instance {
            get {
                if (instance == null) {
                    instance = new FormTranslationFieldForm();
                }
                return instance;
            }
        }

        public bool IsOpen {
            get {
                // The value is read from the named form at call time, so it reflects opens and
                // closes made by any caller, not just through this wrapper.
                return root.Dictionary.Forms["FormTranslationField"].IsOpen;
            }
        }

        public bool IsChanged {
            get {
                return root.Dictionary.Forms["FormTranslationField"].IsChanged;
            }

            set {
                // Writes straight through to the form. The wrapper keeps no copy, so the next get
                // returns whatever the form now holds.
                root.Dictionary.Forms["FormTranslationField"].IsChanged = value;
            }
        }

        /// <summary>
        /// Private accessor over the disposed field, which defaults to false and is only ever set
        /// to true in Dispose.
        /// </summary>
        private bool Disposed_ {
            get {
                return disposed;
            }

            set {
                disposed = value;
            }
        }

        [OriginalName("SmartConnect Map Translation Field")]
        public SmartConnectMapTranslationFieldWindow SmartConnectMapTranslationField {
            get {
                // Created on first access and returned unchanged afterwards. The window class has
                // no fields, so every instance behaves the same.
                if (_SmartConnectMapTranslationField == null) {
                    _SmartConnectMapTranslationField = new SmartConnectMapTranslationFieldWindow();
                }
                return _SmartConnectMapTranslationField;
            }
        }

        public void Open() {
            root.Dictionary.Forms["FormTranslationField"].Open();
        }

        public void Close() {
            root.Dictionary.Forms["FormTranslationField"].Close();
        }

        /// <summary>
        /// The caller's handler, menu item name and accelerator are handed to the named form
        /// unchanged.
        /// </summary>
        public void AddMenuHandler(System.EventHandler eventHandler, string menuItemName, string acceleratorKey) {
            root.Dictionary.Forms["FormTranslationField"].AddMenuHandler(eventHandler, menuItemName, acceleratorKey);
        }

        public void AddMenuHandler(System.EventHandler eventHandler, string menuItemName) {
            // Same call as the three-argument overload, but with an empty string as the
            // accelerator argument.
            root.Dictionary.Forms["FormTranslationField"].AddMenuHandler(eventHandler, menuItemName, "");
        }

        /// <summary>
        /// Add and remove go straight to the form's event, so handlers are stored there, not here.
        /// Handlers get CancelEventArgs and can set its Cancel flag.
        /// </summary>
        public event System.ComponentModel.CancelEventHandler OpenBeforeOriginal {
            add {
                root.Dictionary.Forms["FormTranslationField"].OpenBeforeOriginal += value;
            }
            remove {
                root.Dictionary.Forms["FormTranslationField"].OpenBeforeOriginal -= value;
            }
        }

        /// <summary>
        /// Uses a plain EventHandler with no cancel flag, unlike the Before event above it.
        /// </summary>
        public event System.EventHandler OpenAfterOriginal {
            add {
                root.Dictionary.Forms["FormTranslationField"].OpenAfterOriginal += value;
            }
            remove {
                root.Dictionary.Forms["FormTranslationField"].OpenAfterOriginal -= value;
            }
        }

        public event System.ComponentModel.CancelEventHandler CloseBeforeOriginal {
            add {
                root.Dictionary.Forms["FormTranslationField"].CloseBeforeOriginal += value;
            }
            remove {
                root.Dictionary.Forms["FormTranslationField"].CloseBeforeOriginal -= value;
            }
        }

        public event System.EventHandler CloseAfterOriginal {
            add {
                root.Dictionary.Forms["FormTranslationField"].CloseAfterOriginal += value;
            }
            remove {
                root.Dictionary.Forms["FormTranslationField"].CloseAfterOriginal -= value;
            }
        }

        /// <summary>
        /// Shared by every caller in the process, and reset to null only by Dispose.
        /// </summary>
        private static FormTranslationFieldForm instance;
        private bool disposed;
        [OriginalName("SmartConnect Map Translation Field")]
        public class SmartConnectMapTranslationFieldWindow {
            protected internal SmartConnectMapTranslationFieldWindow() {
            }

            public void Open() {
                // Like the form-level Open, this caches nothing; IsOpen below queries the window
                // again afterwards.
                root.Dictionary.Forms["FormTranslationField"].Windows["SmartConnect Map Translation Field"].Open();
            }

            public void Close() {
                root.Dictionary.Forms["FormTranslationField"].Windows["SmartConnect Map Translation Field"].Close();
            }

            public bool IsOpen {
                get {
                    return root.Dictionary.Forms["FormTranslationField"].Windows["SmartConnect Map Translation Field"].IsOpen;
                }
            }

            public bool IsChanged {
                get {
                    return root.Dictionary.Forms["FormTranslationField"].Windows["SmartConnect Map Translation Field"].IsChanged;
                }

                set {
                    root.Dictionary.Forms["FormTranslationField"].Windows["SmartConnect Map Translation Field"].IsChanged = value;
                }
            }

            /// <summary>
            /// Forwards focus handling to the named window with no arguments or return value.
            /// </summary>
            public void PullFocus() {
                root.Dictionary.Forms["FormTranslationField"].Windows["SmartConnect Map Translation Field"].PullFocus();
            }

            public event System.ComponentModel.CancelEventHandler OpenBeforeOriginal {
                add {
                    root.Dictionary.Forms["FormTranslationField"].Windows["SmartConnect Map Translation Field"].OpenBeforeOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["FormTranslationField"].Windows["SmartConnect Map Translation Field"].OpenBeforeOriginal -= value;
                }
            }

            public event System.EventHandler OpenAfterOriginal {
                add {
                    root.Dictionary.Forms["FormTranslationField"].Windows["SmartConnect Map Translation Field"].OpenAfterOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["FormTranslationField"].Windows["SmartConnect Map Translation Field"].OpenAfterOriginal -= value;
                }
            }

            public event System.ComponentModel.CancelEventHandler CloseBeforeOriginal {
                add {
                    root.Dictionary.Forms["FormTranslationField"].Windows["SmartConnect Map Translation Field"].CloseBeforeOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["FormTranslationField"].Windows["SmartConnect Map Translation Field"].CloseBeforeOriginal -= value;
                }
            }

            public event System.EventHandler CloseAfterOriginal {
                add {
                    root.Dictionary.Forms["FormTranslationField"].Windows["SmartConnect Map Translation Field"].CloseAfterOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["FormTranslationField"].Windows["SmartConnect Map Translation Field"].CloseAfterOriginal -= value;
                }
            }

            /// <summary>
            /// Print hooks follow the same forwarding pattern: Before takes a CancelEventHandler,
            /// After a plain EventHandler.
            /// </summary>
            public event System.ComponentModel.CancelEventHandler PrintBeforeOriginal {
                add {
                    root.Dictionary.Forms["FormTranslationField"].Windows["SmartConnect Map Translation Field"].PrintBeforeOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["FormTranslationField"].Windows["SmartConnect Map Translation Field"].PrintBeforeOriginal -= value;
                }
            }

            public event System.EventHandler PrintAfterOriginal {
                add {
                    root.Dictionary.Forms["FormTranslationField"].Windows["SmartConnect Map Translation Field"].PrintAfterOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["FormTranslationField"].Windows["SmartConnect Map Translation Field"].PrintAfterOriginal -= value;
                }
            }
            /// <summary>
            /// Activate hooks forward the same way. Removing a handler that was never added is left
            /// entirely to the underlying window's event.
            /// </summary>
            public event System.ComponentModel.CancelEventHandler ActivateBeforeOriginal {
                add {
                    root.Dictionary.Forms["FormTranslationField"].Windows["SmartConnect Map Translation Field"].ActivateBeforeOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["FormTranslationField"].Windows["SmartConnect Map Translation Field"].ActivateBeforeOriginal -= value;
                }
            }

            public event System.EventHandler ActivateAfterOriginal {
                add {
                    root.Dictionary.Forms["FormTranslationField"].Windows["SmartConnect Map Translation Field"].ActivateAfterOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["FormTranslationField"].Windows["SmartConnect Map Translation Field"].ActivateAfterOriginal -= value;
                }
            }
        }

        /// <summary>
        /// Empty holder classes with protected internal constructors, so outside the assembly only
        /// derived classes can create them. Each wrapper exposes one instance of each.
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
        /// Stays null until the SmartConnectMapTranslationField property is first read. Dispose
        /// leaves it set.
        /// </summary>
        private SmartConnectMapTranslationFieldWindow _SmartConnectMapTranslationField;
    }
}
