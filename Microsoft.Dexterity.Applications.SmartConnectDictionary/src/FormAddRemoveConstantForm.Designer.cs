namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
    [global::Microsoft.Dexterity.Bridge.OriginalNameAttribute("FormAddRemoveConstant")]
    public partial class FormAddRemoveConstantForm : global::System.IDisposable {
        private static FormAddRemoveConstantForm instance = null;
        private bool disposed = false;
        private FormAddRemoveConstantForm.SmartConnectMapConstantWindow _SmartConnectMapConstant = null;

        /// <summary>
        /// Event raised before the form is opened.
        /// </summary>
        public event global::System.ComponentModel.CancelEventHandler OpenBeforeOriginal {
            add {
                root.Dictionary.Forms["FormAddRemoveConstant"].OpenBeforeOriginal += value;
            }
            remove {
                root.Dictionary.Forms["FormAddRemoveConstant"].OpenBeforeOriginal -= value;
            }
        }

        /// <summary>
        /// Event raised after the form is opened.
        /// </summary>
        public event global::System.EventHandler OpenAfterOriginal {
            add {
                root.Dictionary.Forms["FormAddRemoveConstant"].OpenAfterOriginal += value;
            }
            remove {
                root.Dictionary.Forms["FormAddRemoveConstant"].OpenAfterOriginal -= value;
            }
        }

        /// <summary>
        /// Event raised before the form is closed.
        /// </summary>
        public event global::System.ComponentModel.CancelEventHandler CloseBeforeOriginal {
            add {
                root.Dictionary.Forms["FormAddRemoveConstant"].CloseBeforeOriginal += value;
            }
            remove {
                root.Dictionary.Forms["FormAddRemoveConstant"].CloseBeforeOriginal -= value;
            }
        }

        /// <summary>
        /// Event raised after the form is closed.
        /// </summary>
        public event global::System.EventHandler CloseAfterOriginal {
            add {
                root.Dictionary.Forms["FormAddRemoveConstant"].CloseAfterOriginal += value;
            }
            remove {
                root.Dictionary.Forms["FormAddRemoveConstant"].CloseAfterOriginal -= value;
            }
        }

        public void Dispose() {
            Dispose(true);
        }

        /// <summary>
        /// Dispose of managed resource(s).
        /// </summary>
        /// <param name="managedResources">
        /// This method will only perform actions on managed resources when managedResources is true.
        /// </param>
        protected virtual void Dispose(bool managedResources) {
            if (!managedResources) {
                return;
            }
            if (!this.Disposed_) {
                root.Dictionary.Forms.Remove(root.Dictionary.Forms["FormAddRemoveConstant"]);
                this.Disposed_ = true;
                FormAddRemoveConstantForm.instance = null;
            }
        }

        #region Nested Types

        /// <summary>
        /// Container for all of the procedures defined on this form.
        /// </summary>
        public FormProcedures Procedures {
            get {
                return procedures;
            }
        }

        private FormProcedures procedures = new FormProcedures();

        /// <summary>
        /// Container for all of the functions defined on this form.
        /// </summary>
        public FormFunctions Functions {
            get {
                return functions;
            }
        }

        private FormFunctions functions = new FormFunctions();

        /// <summary>
        /// Container for all of the commands defined on this form.
        /// </summary>
        public FormCommands Commands {
            get {
                return commands;
            }
        }

        private FormCommands commands = new FormCommands();
        #endregion
        #region Private Construction

        /// <summary>
        /// This class follows the singleton pattern, only allowing 1 instance.
        /// The instance is lazy loaded upon first access.
        /// </summary>
        protected FormAddRemoveConstantForm() {
        }

        /// <summary>
        /// Access to singleton instance of this form.
        /// </summary>
        internal static FormAddRemoveConstantForm Instance {
            get {
                if (FormAddRemoveConstantForm.instance == null) {
                    FormAddRemoveConstantForm.instance = new FormAddRemoveConstantForm();
                }
                return FormAddRemoveConstantForm.instance;
            }
        }
        #endregion

        /// <summary>
        /// Checks to see if the form is open.
        /// </summary>
        public bool IsOpen {
            get {
                return root.Dictionary.Forms["FormAddRemoveConstant"].IsOpen;
            }
        }

        /// <summary>
        /// Checks to see if the form has unsaved changes.
        /// </summary>
        public bool IsChanged {
            get {
                return root.Dictionary.Forms["FormAddRemoveConstant"].IsChanged;
            }
            set {
                root.Dictionary.Forms["FormAddRemoveConstant"].IsChanged = value;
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
        /// A Window defined on the form.
        /// </summary>
        [global::Microsoft.Dexterity.Bridge.OriginalNameAttribute("SmartConnect Map Constant")]
        public SmartConnectMapConstantWindow SmartConnectMapConstant {
            get {
                if (this._SmartConnectMapConstant == null) {
                    this._SmartConnectMapConstant = new SmartConnectMapConstantWindow();
                }
                return this._SmartConnectMapConstant;
            }
        }

        /// <summary>
        /// Opens this form.
        /// </summary>
        public void Open() {
            root.Dictionary.Forms["FormAddRemoveConstant"].Open();
        }

        /// <summary>
        /// Closes this form.
        /// </summary>
        public void Close() {
            root.Dictionary.Forms["FormAddRemoveConstant"].Close();
        }

        /// <summary>
        /// Adds a menu item to this form's Special menu.
        /// </summary>
        /// <param name="eventHandler">An event handler for the menu item's click event.</param>
        /// <param name="menuItemName">Specifies the display name of the menu item.</param>
        /// <param name="acceleratorKey">Specifies the accelerator key of the menu item.</param>
        public void AddMenuHandler(global::System.EventHandler eventHandler, string menuItemName, string acceleratorKey) {
            root.Dictionary.Forms["FormAddRemoveConstant"].AddMenuHandler(eventHandler, menuItemName, acceleratorKey);
        }

        /// <summary>
        /// Adds a menu item to this form's Special menu.
        /// </summary>
        /// <param name="eventHandler">An event handler for the menu item's click event.</param>
        /// <param name="menuItemName">Specifies the display name of the menu item.</param>
        public void AddMenuHandler(global::System.EventHandler eventHandler, string menuItemName) {
            root.Dictionary.Forms["FormAddRemoveConstant"].AddMenuHandler(eventHandler, menuItemName, "");
        }

        /// <summary>
        /// A Window defined on the form.
        /// </summary>
        [global::Microsoft.Dexterity.Bridge.OriginalNameAttribute("SmartConnect Map Constant")]
        public class SmartConnectMapConstantWindow {
            protected internal SmartConnectMapConstantWindow() {
            }

            /// <summary>
            /// Opens this window.
            /// </summary>
            public void Open() {
                root.Dictionary.Forms["FormAddRemoveConstant"].Windows["SmartConnect Map Constant"].Open();
            }

            /// <summary>
            /// Closes this window.
            /// </summary>
            public void Close() {
                root.Dictionary.Forms["FormAddRemoveConstant"].Windows["SmartConnect Map Constant"].Close();
            }

            /// <summary>
            /// Checks to see if this window is open.
            /// </summary>
            public bool IsOpen {
                get {
                    return root.Dictionary.Forms["FormAddRemoveConstant"].Windows["SmartConnect Map Constant"].IsOpen;
                }
            }

            /// <summary>
            /// Checks to see if this window has unsaved changes.
            /// </summary>
            public bool IsChanged {
                get {
                    return root.Dictionary.Forms["FormAddRemoveConstant"].Windows["SmartConnect Map Constant"].IsChanged;
                }
                set {
                    root.Dictionary.Forms["FormAddRemoveConstant"].Windows["SmartConnect Map Constant"].IsChanged = value;
                }
            }

            /// <summary>
            /// Pull focus to this window if it's open.
            /// </summary>
            public void PullFocus() {
                root.Dictionary.Forms["FormAddRemoveConstant"].Windows["SmartConnect Map Constant"].PullFocus();
            }

            /// <summary>
            /// Event raised before this window is opened.
            /// </summary>
            public event global::System.ComponentModel.CancelEventHandler OpenBeforeOriginal {
                add {
                    root.Dictionary.Forms["FormAddRemoveConstant"].Windows["SmartConnect Map Constant"].OpenBeforeOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["FormAddRemoveConstant"].Windows["SmartConnect Map Constant"].OpenBeforeOriginal -= value;
                }
            }

            /// <summary>
            /// Event raised after this window is opened.
            /// </summary>
            public event global::System.EventHandler OpenAfterOriginal {
                add {
                    root.Dictionary.Forms["FormAddRemoveConstant"].Windows["SmartConnect Map Constant"].OpenAfterOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["FormAddRemoveConstant"].Windows["SmartConnect Map Constant"].OpenAfterOriginal -= value;
                }
            }

            /// <summary>
            /// Event raised before this window is closed.
            /// </summary>
            public event global::System.ComponentModel.CancelEventHandler CloseBeforeOriginal {
                add {
                    root.Dictionary.Forms["FormAddRemoveConstant"].Windows["SmartConnect Map Constant"].CloseBeforeOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["FormAddRemoveConstant"].Windows["SmartConnect Map Constant"].CloseBeforeOriginal -= value;
                }
            }

            /// <summary>
            /// Event raised after this window is closed.
            /// </summary>
            public event global::System.EventHandler CloseAfterOriginal {
                add {
                    root.Dictionary.Forms["FormAddRemoveConstant"].Windows["SmartConnect Map Constant"].CloseAfterOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["FormAddRemoveConstant"].Windows["SmartConnect Map Constant"].CloseAfterOriginal -= value;
                }
            }

            /// <summary>
            /// Event raised before printing from this window.
            /// </summary>
            public event global::System.ComponentModel.CancelEventHandler PrintBeforeOriginal {
                add {
                    root.Dictionary.Forms["FormAddRemoveConstant"].Windows["SmartConnect Map Constant"].PrintBeforeOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["FormAddRemoveConstant"].Windows["SmartConnect Map Constant"].PrintBeforeOriginal -= value;
                }
            }

            /// <summary>
            /// Event raised after printing from this window.
            /// </summary>
            public event global::System.EventHandler PrintAfterOriginal {
                add {
                    root.Dictionary.Forms["FormAddRemoveConstant"].Windows["SmartConnect Map Constant"].PrintAfterOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["FormAddRemoveConstant"].Windows["SmartConnect Map Constant"].PrintAfterOriginal -= value;
                }
            }

            /// <summary>
            /// Event raised before this window is activated.
            /// </summary>
            public event global::System.ComponentModel.CancelEventHandler ActivateBeforeOriginal {
                add {
                    root.Dictionary.Forms["FormAddRemoveConstant"].Windows["SmartConnect Map Constant"].ActivateBeforeOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["FormAddRemoveConstant"].Windows["SmartConnect Map Constant"].ActivateBeforeOriginal -= value;
                }
            }

            /// <summary>
            /// Event raised after this window is activated.
            /// </summary>
            public event global::System.EventHandler ActivateAfterOriginal {
                add {
                    root.Dictionary.Forms["FormAddRemoveConstant"].Windows["SmartConnect Map Constant"].ActivateAfterOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["FormAddRemoveConstant"].Windows["SmartConnect Map Constant"].ActivateAfterOriginal -= value;
                }
            }
        }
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
