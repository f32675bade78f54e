/*
 * Wraps the dictionary form named "FormTaskRunFile" and its window "SmartConnect Map Task Run a
 * File" so callers can open, close, query and hook them through typed members. Most members look
 * the form up by name in root.Dictionary.Forms on every call and forward to it, so this wrapper
 * keeps no copy of form state. One shared wrapper is handed out through Instance. Dispose removes
 * the form from that collection and clears the shared wrapper, so the next Instance call builds a
 * new one. The nested window class forwards the same way, one level deeper through Windows.
 */
using System;
using System.ComponentModel;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
    [OriginalName("FormTaskRunFile")]
    public partial class FormTaskRunFileForm : IDisposable {
        /// <summary>
        /// Shared wrapper returned by Instance; it is set on first access and reset to null by
        /// Dispose.
        /// </summary>
        static FormTaskRunFileForm instance;
        /// <summary>
        /// Guards Dispose so the form is removed from the collection at most once per wrapper.
        /// </summary>
        private Boolean disposed;

        /// <summary>
        /// The three holders are created with the wrapper and handed out unchanged by their
        /// properties; their classes declare no members.
        /// </summary>
        private FormProcedures procedures = new FormProcedures();
        private FormFunctions functions = new FormFunctions();
        private FormCommands commands = new FormCommands();

        /// <summary>
        /// Protected, so code outside the class hierarchy gets the wrapper only through Instance.
        /// </summary>
        protected FormTaskRunFileForm() {
        }

        internal static FormTaskRunFileForm Instance {
            get {
                // Lazy creation: the first call builds the wrapper, and later calls return that
                // same object until Dispose sets the field back to null.
                if(instance == null) {
                    instance = new FormTaskRunFileForm();
                }
                return instance;
            }
        }

        /// <summary>
        /// Add and remove forward to the named form object, so handlers live there and not on this
        /// wrapper. Removing needs the same delegate that was added. Before-events pass
        /// CancelEventArgs to their handlers.
        /// </summary>
        public event CancelEventHandler OpenBeforeOriginal {
            add {
                root.Dictionary.Forms["FormTaskRunFile"].OpenBeforeOriginal += value;
            }
            remove {
                root.Dictionary.Forms["FormTaskRunFile"].OpenBeforeOriginal -= value;
            }
        }

        public event EventHandler OpenAfterOriginal {
            add {
                root.Dictionary.Forms["FormTaskRunFile"].OpenAfterOriginal += value;
            }
            remove {
                root.Dictionary.Forms["FormTaskRunFile"].OpenAfterOriginal -= value;
            }
        }

        public event CancelEventHandler CloseBeforeOriginal {
            add {
                root.Dictionary.Forms["FormTaskRunFile"].CloseBeforeOriginal += value;
            }
            remove {
                root.Dictionary.Forms["FormTaskRunFile"].CloseBeforeOriginal -= value;
            }
        }

        public event EventHandler CloseAfterOriginal {
            add {
                root.Dictionary.Forms["FormTaskRunFile"].CloseAfterOriginal += value;
            }
            remove {
                root.Dictionary.Forms["FormTaskRunFile"].CloseAfterOriginal -= value;
            }
        }

        /// <summary>
        /// Public entry point; it always passes true, so the managed-cleanup branch below runs.
        /// </summary>
        public void Dispose() {
            Dispose(true);
        }

        protected virtual void Dispose(Boolean managedResources) {
            // With false nothing is released, and the disposed flag and the shared instance stay
            // as they are.
            if(!managedResources) {
                return;
            }
            if(!Disposed_) {
                // Looks the form up by name and removes it from the dictionary's form collection,
                // then marks this wrapper disposed.
                root.Dictionary.Forms.Remove(root.Dictionary.Forms["FormTaskRunFile"]);
                Disposed_ = true;
                // Clearing the shared field makes the next Instance call create a fresh wrapper
                // instead of returning this disposed one.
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
        /// Read live from the dictionary form on each access, never cached.
        /// </summary>
        public Boolean IsOpen {
            get {
                return root.Dictionary.Forms["FormTaskRunFile"].IsOpen;
            }
        }

        /// <summary>
        /// Both get and set go straight to the form's changed flag.
        /// </summary>
        public Boolean IsChanged {
            get {
                return root.Dictionary.Forms["FormTaskRunFile"].IsChanged;
            }
            set {
                root.Dictionary.Forms["FormTaskRunFile"].IsChanged = value;
            }
        }

        /// <summary>
        /// Private accessor for the disposed field; Dispose reads it before removing the form and
        /// sets it afterwards.
        /// </summary>
        private Boolean Disposed_ {
            get {
                return disposed;
            }
            set {
                disposed = value;
            }
        }

        /// <summary>
        /// Backing field for the window wrapper, created on first use.
        /// </summary>
        private SmartConnectMapTaskRunAFileWindow _SmartConnectMapTaskRunAFile;

        [OriginalName("SmartConnect Map Task Run a File")]
        public SmartConnectMapTaskRunAFileWindow SmartConnectMapTaskRunAFile {
            get {
                // The window wrapper is built once per form wrapper. A new form wrapper made after
                // Dispose gets its own window wrapper.
                if(_SmartConnectMapTaskRunAFile == null) {
                    _SmartConnectMapTaskRunAFile = new SmartConnectMapTaskRunAFileWindow();
                }
                return _SmartConnectMapTaskRunAFile;
            }
        }

        /// <summary>
        /// Open and Close look the form up by name at call time and forward to it.
        /// </summary>
        public void Open() {
            root.Dictionary.Forms["FormTaskRunFile"].Open();
        }

        public void Close() {
            root.Dictionary.Forms["FormTaskRunFile"].Close();
        }

        /// <summary>
        /// Forwards the handler, menu item name and accelerator key unchanged to the form's
        /// AddMenuHandler.
        /// </summary>
        public void AddMenuHandler(EventHandler eventHandler, String menuItemName, String acceleratorKey) {
            root.Dictionary.Forms["FormTaskRunFile"].AddMenuHandler(eventHandler, menuItemName, acceleratorKey);
        }

        /// <summary>
        /// Convenience overload that passes "" as the accelerator key.
        /// </summary>
        public void AddMenuHandler(EventHandler eventHandler, String menuItemName) {
            root.Dictionary.Forms["FormTaskRunFile"].AddMenuHandler(eventHandler, menuItemName, "");
        }

        /// <summary>
        /// Typed access to one window of the form. Each member first finds the form by name and
        /// then the window by name in its Windows collection. The constructor is protected
        /// internal, so outside code gets instances only through the form wrapper's property.
        /// </summary>
        [OriginalName("SmartConnect Map Task Run a File")]
        public class SmartConnectMapTaskRunAFileWindow {
            protected internal SmartConnectMapTaskRunAFileWindow() {
            }

            /// <summary>
            /// Open and Close act on this window only, not on the whole form.
            /// </summary>
            public void Open() {
                root.Dictionary.Forms["FormTaskRunFile"].Windows["SmartConnect Map Task Run a File"].Open();
            }

            public void Close() {
                root.Dictionary.Forms["FormTaskRunFile"].Windows["SmartConnect Map Task Run a File"].Close();
            }

            /// <summary>
            /// Read from the window on each access.
            /// </summary>
            public Boolean IsOpen {
                get {
                    return root.Dictionary.Forms["FormTaskRunFile"].Windows["SmartConnect Map Task Run a File"].IsOpen;
                }
            }

            /// <summary>
            /// Get and set both forward to the window's changed flag.
            /// </summary>
            public Boolean IsChanged {
                get {
                    return root.Dictionary.Forms["FormTaskRunFile"].Windows["SmartConnect Map Task Run a File"].IsChanged;
                }
                set {
                    root.Dictionary.Forms["FormTaskRunFile"].Windows["SmartConnect Map Task Run a File"].IsChanged = value;
                }
            }

            /// <summary>
            /// Forwards to the window's PullFocus.
            /// </summary>
            public void PullFocus() {
                root.Dictionary.Forms["FormTaskRunFile"].Windows["SmartConnect Map Task Run a File"].PullFocus();
            }

            /// <summary>
            /// Window-level events, like the form-level ones, store subscriptions on the looked-up
            /// window object. Before-events use CancelEventHandler and after-events use
            /// EventHandler.
            /// </summary>
            public event CancelEventHandler OpenBeforeOriginal {
                add {
                    root.Dictionary.Forms["FormTaskRunFile"].Windows["SmartConnect Map Task Run a File"].OpenBeforeOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["FormTaskRunFile"].Windows["SmartConnect Map Task Run a File"].OpenBeforeOriginal -= value;
                }
            }

            public event EventHandler OpenAfterOriginal {
                add {
                    root.Dictionary.Forms["FormTaskRunFile"].Windows["SmartConnect Map Task Run a File"].OpenAfterOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["FormTaskRunFile"].Windows["SmartConnect Map Task Run a File"].OpenAfterOriginal -= value;
                }
            }

            public event CancelEventHandler CloseBeforeOriginal {
                add {
                    root.Dictionary.Forms["FormTaskRunFile"].Windows["SmartConnect Map Task Run a File"].CloseBeforeOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["FormTaskRunFile"].Windows["SmartConnect Map Task Run a File"].CloseBeforeOriginal -= value;
                }
            }

            public event EventHandler CloseAfterOriginal {
                add {
                    root.Dictionary.Forms["FormTaskRunFile"].Windows["SmartConnect Map Task Run a File"].CloseAfterOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["FormTaskRunFile"].Windows["SmartConnect Map Task Run a File"].CloseAfterOriginal -= value;
                }
            }

            /// <summary>
            /// Print events for this window, forwarded in the same way as the open and close pairs.
            /// </summary>
            public event CancelEventHandler PrintBeforeOriginal {
                add {
                    root.Dictionary.Forms["FormTaskRunFile"].Windows["SmartConnect Map Task Run a File"].PrintBeforeOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["FormTaskRunFile"].Windows["SmartConnect Map Task Run a File"].PrintBeforeOriginal -= value;
                }
            }

            public event EventHandler PrintAfterOriginal {
                add {
                    root.Dictionary.Forms["FormTaskRunFile"].Windows["SmartConnect Map Task Run a File"].PrintAfterOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["FormTaskRunFile"].Windows["SmartConnect Map Task Run a File"].PrintAfterOriginal -= value;
                }
            }

            /// <summary>
            /// Activate events for this window, forwarded in the same way.
            /// </summary>
            public event CancelEventHandler ActivateBeforeOriginal {
                add {
                    root.Dictionary.Forms["FormTaskRunFile"].Windows["SmartConnect Map Task Run a File"].ActivateBeforeOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["FormTaskRunFile"].Windows["SmartConnect Map Task Run a File"].ActivateBeforeOriginal -= value;
                }
            }

            public event EventHandler ActivateAfterOriginal {
                add {
                    root.Dictionary.Forms["FormTaskRunFile"].Windows["SmartConnect Map Task Run a File"].ActivateAfterOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["FormTaskRunFile"].Windows["SmartConnect Map Task Run a File"].ActivateAfterOriginal -= value;
                }
            }
        }

        /// <summary>
        /// Holder returned by Procedures; it declares no members here.
        /// </summary>
        public class FormProcedures {
            protected internal FormProcedures() {
            }

        }

        /// <summary>
        /// Holder returned by Functions; it declares no members here.
        /// </summary>
        public class FormFunctions {
            protected internal FormFunctions() {
            }

        }

        /// <summary>
        /// Holder returned by Commands; it declares no members here.
        /// </summary>
        public class FormCommands {
            protected internal FormCommands() {
            }

        }

    }
}
