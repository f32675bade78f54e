/*
 * Wraps one dictionary form, found under the key "FormTaskRunMap" in root.Dictionary.Forms, behind
 * a lazily created singleton so callers can open or close it, read or set its changed flag,
 * subscribe to its open and close events and attach menu handlers. Every member looks the form up
 * by name again on each call instead of keeping a reference to it. The nested window class does
 * the same, then looks up its window under "SmartConnect Map Task Run a Map" in that form's
 * Windows collection. Disposing removes the form entry from the collection and clears the
 * singleton, so the next Instance read builds a new wrapper whose lookups run against a collection
 * without that entry.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
    /// <summary>
    /// The attribute carries the same string that every member below uses as its lookup key, so the
    /// key and the attribute must change together.
    /// </summary>
    [Microsoft.Dexterity.Bridge.OriginalNameAttribute("FormTaskRunMap")]
    public class FormTaskRunMapForm : System.IDisposable {

        // Constructors

        private static FormTaskRunMapForm instance;
        /// <summary>
        /// Read and written only through Disposed_, and lets Dispose remove the form entry and
        /// reset the singleton just once per object.
        /// </summary>
        private bool disposed;
        /// <summary>
        /// Protected, so outside code gets the shared object through Instance, and only derived
        /// types can build their own.
        /// </summary>
        protected FormTaskRunMapForm() { }
        /// <summary>
        /// Creates the object on first read and returns that same object until Dispose sets
        /// instance back to null; the next read after that creates a new one.
        /// </summary>
        internal static FormTaskRunMapForm Instance {
            get {
                if (instance == null) instance = new FormTaskRunMapForm();
                return instance;
            }
        }

        // Form events

        public event System.ComponentModel.CancelEventHandler OpenBeforeOriginal {
            // The cast to BaseNamedCollection<DictionaryForm> exposes the string indexer, and the
            // handler is attached to the form object found under that key, not stored in this
            // wrapper.
            add { ((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)root.Dictionary.Forms)["FormTaskRunMap"].OpenBeforeOriginal += value; }
            // Removal goes through the same name lookup, so it reaches the handler list of
            // whatever form entry currently sits under "FormTaskRunMap".
            remove { ((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)root.Dictionary.Forms)["FormTaskRunMap"].OpenBeforeOriginal -= value; }
        }

        /// <summary>
        /// Uses a plain EventHandler, so unlike OpenBeforeOriginal its handlers get no
        /// CancelEventArgs and have no Cancel flag to set.
        /// </summary>
        public event System.EventHandler OpenAfterOriginal {
            add { ((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)root.Dictionary.Forms)["FormTaskRunMap"].OpenAfterOriginal += value; }
            remove { ((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)root.Dictionary.Forms)["FormTaskRunMap"].OpenAfterOriginal -= value; }
        }

        /// <summary>
        /// CancelEventHandler hands each handler a CancelEventArgs whose Cancel flag it can set,
        /// matching the open-before event above.
        /// </summary>
        public event System.ComponentModel.CancelEventHandler CloseBeforeOriginal {
            add { ((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)root.Dictionary.Forms)["FormTaskRunMap"].CloseBeforeOriginal += value; }
            remove { ((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)root.Dictionary.Forms)["FormTaskRunMap"].CloseBeforeOriginal -= value; }
        }

        public event System.EventHandler CloseAfterOriginal {
            add { ((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)root.Dictionary.Forms)["FormTaskRunMap"].CloseAfterOriginal += value; }
            remove { ((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)root.Dictionary.Forms)["FormTaskRunMap"].CloseAfterOriginal -= value; }
        }

        // Form properties

        public bool IsOpen {
            // Read fresh from the form on every access; no copy of the open state is kept here.
            get { return ((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)root.Dictionary.Forms)["FormTaskRunMap"].IsOpen; }
        }

        public bool IsChanged {
            // Both the getter and the setter go straight to the form's own flag, so a value set
            // here is what the next read returns from the form.
            get { return ((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)root.Dictionary.Forms)["FormTaskRunMap"].IsChanged; }
            set { ((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)root.Dictionary.Forms)["FormTaskRunMap"].IsChanged = value; }
        }

        /// <summary>
        /// Private pass-through to the disposed field, used only inside Dispose.
        /// </summary>
        private bool Disposed_ {
            get { return disposed; }
            set { disposed = value; }
        }

        /// <summary>
        /// Always passes true, so a call through IDisposable reaches the removal branch.
        /// </summary>
        public void Dispose() { Dispose(true); }
        protected virtual void Dispose(bool managedResources) {
            // With false the method returns at once and neither removes the form nor touches the
            // singleton.
            if (!managedResources) return;
            // The flag makes a second Dispose on the same object do nothing, so the form entry is
            // removed from the collection at most once per object.
            if (!Disposed_) {
                // The entry is fetched by name and then passed to Remove, so after this line the
                // name lookups in every other member run against a collection without it.
                root.Dictionary.Forms.Remove(((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)root.Dictionary.Forms)["FormTaskRunMap"]);
                Disposed_ = true;
                // Clearing the static field means a later Instance read builds a fresh wrapper
                // instead of returning this disposed one.
                instance = null;
            }
        }

        // Named child windows

        private FormTaskRunMapForm.SmartConnectMapTaskRunAMapWindow _SmartConnectMapTaskRunAMap;

        /// <summary>
        /// The attribute carries the window name that each member of the nested class uses as its
        /// key.
        /// </summary>
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("SmartConnect Map Task Run a Map")]
        public FormTaskRunMapForm.SmartConnectMapTaskRunAMapWindow SmartConnectMapTaskRunAMap { get {
            // Created on first access and kept for the life of this form wrapper; the window
            // wrapper keeps no state of its own, so reusing it only avoids extra allocations.
            if (_SmartConnectMapTaskRunAMap == null) _SmartConnectMapTaskRunAMap = new FormTaskRunMapForm.SmartConnectMapTaskRunAMapWindow();
            return _SmartConnectMapTaskRunAMap;
        } }

        /// <summary>
        /// Each member resolves the form by "FormTaskRunMap" and then the window by "SmartConnect
        /// Map Task Run a Map" on every call, forwarding straight to that window object.
        /// </summary>
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("SmartConnect Map Task Run a Map")]
        public class SmartConnectMapTaskRunAMapWindow {
            /// <summary>
            /// Protected internal, so outside code normally reaches this class through the
            /// SmartConnectMapTaskRunAMap property.
            /// </summary>
            protected internal SmartConnectMapTaskRunAMapWindow() { }

            /// <summary>
            /// Acts on this one window through its own Open, separate from the form-level Open
            /// further down.
            /// </summary>
            public void Open() {
                ((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.Window>)((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)root.Dictionary.Forms)["FormTaskRunMap"].Windows)["SmartConnect Map Task Run a Map"].Open();
            }

            /// <summary>
            /// Closes only this window, through the window object's own Close.
            /// </summary>
            public void Close() {
                ((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.Window>)((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)root.Dictionary.Forms)["FormTaskRunMap"].Windows)["SmartConnect Map Task Run a Map"].Close();
            }

            public bool IsOpen {
                // Read live from the window object each time, like the form-level IsOpen.
                get { return ((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.Window>)((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)root.Dictionary.Forms)["FormTaskRunMap"].Windows)["SmartConnect Map Task Run a Map"].IsOpen; }
            }

            public bool IsChanged {
                // Getter and setter both reach the window's flag, which is separate from the
                // form's IsChanged.
                get { return ((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.Window>)((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)root.Dictionary.Forms)["FormTaskRunMap"].Windows)["SmartConnect Map Task Run a Map"].IsChanged; }
                set { ((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.Window>)((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)root.Dictionary.Forms)["FormTaskRunMap"].Windows)["SmartConnect Map Task Run a Map"].IsChanged = value; }
            }

            /// <summary>
            /// Forwards to the window's PullFocus with no arguments and returns nothing.
            /// </summary>
            public void PullFocus() {
                ((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.Window>)((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)root.Dictionary.Forms)["FormTaskRunMap"].Windows)["SmartConnect Map Task Run a Map"].PullFocus();
            }

            /// <summary>
            /// Handlers attach to the window found by the two-step lookup, not to the form, so they
            /// are separate from the form-level open events.
            /// </summary>
            public event System.ComponentModel.CancelEventHandler OpenBeforeOriginal {
                add { ((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.Window>)((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)root.Dictionary.Forms)["FormTaskRunMap"].Windows)["SmartConnect Map Task Run a Map"].OpenBeforeOriginal += value; }
                remove { ((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.Window>)((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)root.Dictionary.Forms)["FormTaskRunMap"].Windows)["SmartConnect Map Task Run a Map"].OpenBeforeOriginal -= value; }
            }

            /// <summary>
            /// Plain EventHandler with no cancel flag, the after-counterpart of OpenBeforeOriginal.
            /// </summary>
            public event System.EventHandler OpenAfterOriginal {
                add { ((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.Window>)((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)root.Dictionary.Forms)["FormTaskRunMap"].Windows)["SmartConnect Map Task Run a Map"].OpenAfterOriginal += value; }
                remove { ((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.Window>)((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)root.Dictionary.Forms)["FormTaskRunMap"].Windows)["SmartConnect Map Task Run a Map"].OpenAfterOriginal -= value; }
            }

            /// <summary>
            /// Cancelable before-close event on the window; handlers receive CancelEventArgs.
            /// </summary>
            public event System.ComponentModel.CancelEventHandler CloseBeforeOriginal {
                add { ((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.Window>)((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)root.Dictionary.Forms)["FormTaskRunMap"].Windows)["SmartConnect Map Task Run a Map"].CloseBeforeOriginal += value; }
                remove { ((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.Window>)((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)root.Dictionary.Forms)["FormTaskRunMap"].Windows)["SmartConnect Map Task Run a Map"].CloseBeforeOriginal -= value; }
            }

            /// <summary>
            /// After-close event on the window, with no cancel flag.
            /// </summary>
            public event System.EventHandler CloseAfterOriginal {
                add { ((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.Window>)((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)root.Dictionary.Forms)["FormTaskRunMap"].Windows)["SmartConnect Map Task Run a Map"].CloseAfterOriginal += value; }
                remove { ((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.Window>)((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)root.Dictionary.Forms)["FormTaskRunMap"].Windows)["SmartConnect Map Task Run a Map"].CloseAfterOriginal -= value; }
            }

            /// <summary>
            /// Print events exist only on the window class here; the form wrapper exposes none.
            /// </summary>
            public event System.ComponentModel.CancelEventHandler PrintBeforeOriginal {
                add { ((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.Window>)((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)root.Dictionary.Forms)["FormTaskRunMap"].Windows)["SmartConnect Map Task Run a Map"].PrintBeforeOriginal += value; }
                remove { ((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.Window>)((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)root.Dictionary.Forms)["FormTaskRunMap"].Windows)["SmartConnect Map Task Run a Map"].PrintBeforeOriginal -= value; }
            }

            /// <summary>
            /// After-print event on the window, with no cancel flag.
            /// </summary>
            public event System.EventHandler PrintAfterOriginal {
                add { ((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.Window>)((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)root.Dictionary.Forms)["FormTaskRunMap"].Windows)["SmartConnect Map Task Run a Map"].PrintAfterOriginal += value; }
                remove { ((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.Window>)((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)root.Dictionary.Forms)["FormTaskRunMap"].Windows)["SmartConnect Map Task Run a Map"].PrintAfterOriginal -= value; }
            }

            /// <summary>
            /// Activate events likewise exist only at window level; the before form passes
            /// CancelEventArgs.
            /// </summary>
            public event System.ComponentModel.CancelEventHandler ActivateBeforeOriginal {
                add { ((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.Window>)((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)root.Dictionary.Forms)["FormTaskRunMap"].Windows)["SmartConnect Map Task Run a Map"].ActivateBeforeOriginal += value; }
                remove { ((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.Window>)((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)root.Dictionary.Forms)["FormTaskRunMap"].Windows)["SmartConnect Map Task Run a Map"].ActivateBeforeOriginal -= value; }
            }

            /// <summary>
            /// After-activate event on the window, with no cancel flag.
            /// </summary>
            public event System.EventHandler ActivateAfterOriginal {
                add { ((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.Window>)((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)root.Dictionary.Forms)["FormTaskRunMap"].Windows)["SmartConnect Map Task Run a Map"].ActivateAfterOriginal += value; }
                remove { ((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.Window>)((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)root.Dictionary.Forms)["FormTaskRunMap"].Windows)["SmartConnect Map Task Run a Map"].ActivateAfterOriginal -= value; }
            }
        }

        // Form procedures

        public class FormProcedures {
            /// <summary>
            /// An empty holder with a protected internal constructor, reached through Procedures.
            /// </summary>
            protected internal FormProcedures() { }
        }

        /// <summary>
        /// Initialized with the field, so each form wrapper gets its own holder and Procedures
        /// never returns null.
        /// </summary>
        private FormTaskRunMapForm.FormProcedures procedures = new FormTaskRunMapForm.FormProcedures();

        /// <summary>
        /// Returns the same holder on every call.
        /// </summary>
        public FormTaskRunMapForm.FormProcedures Procedures {
            get { return procedures; }
        }

        // Form functions

        public class FormFunctions {
            /// <summary>
            /// An empty holder reached through Functions, built the same way as FormProcedures.
            /// </summary>
            protected internal FormFunctions() { }
        }

        /// <summary>
        /// Created once per wrapper when the object is constructed.
        /// </summary>
        private FormTaskRunMapForm.FormFunctions functions = new FormTaskRunMapForm.FormFunctions();

        public FormTaskRunMapForm.FormFunctions Functions {
            get { return functions; }
        }

        // Form commands

        public class FormCommands {
            /// <summary>
            /// An empty holder reached through Commands, built the same way as the other two
            /// holders.
            /// </summary>
            protected internal FormCommands() { }
        }

        /// <summary>
        /// Created once per wrapper together with the other two holders.
        /// </summary>
        private FormTaskRunMapForm.FormCommands commands = new FormTaskRunMapForm.FormCommands();

        public FormTaskRunMapForm.FormCommands Commands {
            get { return commands; }
        }

        // Open/close form

        public void Open() {
            ((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)root.Dictionary.Forms)["FormTaskRunMap"].Open();
        }

        /// <summary>
        /// Closes the whole form through the same by-name lookup that Open uses.
        /// </summary>
        public void Close() {
            ((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)root.Dictionary.Forms)["FormTaskRunMap"].Close();
        }

        // Menu handlers

        public void AddMenuHandler(System.EventHandler eventHandler, string menuItemName, string acceleratorKey) {
            ((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)root.Dictionary.Forms)["FormTaskRunMap"].AddMenuHandler(eventHandler, menuItemName, acceleratorKey);
        }

        /// <summary>
        /// Forwards to the form's three-argument AddMenuHandler with an empty string in the
        /// accelerator-key position, so both overloads end in the same call on the same form entry.
        /// </summary>
        public void AddMenuHandler(System.EventHandler eventHandler, string menuItemName) {
            ((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.DictionaryForm>)root.Dictionary.Forms)["FormTaskRunMap"].AddMenuHandler(eventHandler, menuItemName, "");
        }
    }
}
