namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
    using System;
    using Microsoft.Dexterity.Bridge;

    [OriginalName("FormNodeFields")]
    public class FormNodeFieldsForm : IDisposable {

        private static FormNodeFieldsForm instance;
        private bool disposed;

        public event System.ComponentModel.CancelEventHandler OpenBeforeOriginal {
            add {
                root.Dictionary.Forms["FormNodeFields"].OpenBeforeOriginal += value;
            }
            remove {
                root.Dictionary.Forms["FormNodeFields"].OpenBeforeOriginal -= value;
            }
        }

        public event System.EventHandler OpenAfterOriginal {
            add {
                root.Dictionary.Forms["FormNodeFields"].OpenAfterOriginal += value;
            }
            remove {
                root.Dictionary.Forms["FormNodeFields"].OpenAfterOriginal -= value;
            }
        }

        public event System.ComponentModel.CancelEventHandler CloseBeforeOriginal {
            add {
                root.Dictionary.Forms["FormNodeFields"].CloseBeforeOriginal += value;
            }
            remove {
                root.Dictionary.Forms["FormNodeFields"].CloseBeforeOriginal -= value;
            }
        }

        public event System.EventHandler CloseAfterOriginal {
            add {
                root.Dictionary.Forms["FormNodeFields"].CloseAfterOriginal += value;
            }
            remove {
                root.Dictionary.Forms["FormNodeFields"].CloseAfterOriginal -= value;
            }
        }

        public void Dispose() {
            Dispose(true);
        }

        protected virtual void Dispose(bool managedResources) {
            if (managedResources == false) {
                return;
            }
            if (!Disposed_) {
                // Remove the form from the dictionary.
                root.Dictionary.Forms.Remove(root.Dictionary.Forms["FormNodeFields"]);
                Disposed_ = true;
                instance = null;
            }
        }

        private FormProcedures procedures = new FormProcedures();
        private FormFunctions functions = new FormFunctions();
        private FormCommands commands = new FormCommands();

        protected FormNodeFieldsForm() {
        }

        internal static FormNodeFieldsForm Instance {
            get {
                if (instance == null) {
                    instance = new FormNodeFieldsForm();
                }
                return instance;
            }
        }

        public bool IsOpen {
            get {
                return root.Dictionary.Forms["FormNodeFields"].IsOpen;
            }
        }

        public bool IsChanged {
            get {
                return root.Dictionary.Forms["FormNodeFields"].IsChanged;
            }
            set {
                root.Dictionary.Forms["FormNodeFields"].IsChanged = value;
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

        private bool Disposed_ {
            get {
                return disposed;
            }
            set {
                disposed = value;
            }
        }

        private SmartConnectNodeFieldsWindow _SmartConnectNodeFields;

        [OriginalName("SmartConnect Node Fields")]
        public SmartConnectNodeFieldsWindow SmartConnectNodeFields {
            get {
                if (_SmartConnectNodeFields == null) {
                    _SmartConnectNodeFields = new SmartConnectNodeFieldsWindow();
                }
                return _SmartConnectNodeFields;
            }
        }

        [OriginalName("SmartConnect Node Fields")]
        public class SmartConnectNodeFieldsWindow {
            protected internal SmartConnectNodeFieldsWindow() {
            }

            public void Open() {
                root.Dictionary.Forms["FormNodeFields"].Windows["SmartConnect Node Fields"].Open();
            }

            public void Close() {
                root.Dictionary.Forms["FormNodeFields"].Windows["SmartConnect Node Fields"].Close();
            }

            public bool IsOpen {
                get {
                    return root.Dictionary.Forms["FormNodeFields"].Windows["SmartConnect Node Fields"].IsOpen;
                }
            }

            public bool IsChanged {
                get {
                    return root.Dictionary.Forms["FormNodeFields"].Windows["SmartConnect Node Fields"].IsChanged;
                }
                set {
                    root.Dictionary.Forms["FormNodeFields"].Windows["SmartConnect Node Fields"].IsChanged = value;
                }
            }

            public void PullFocus() {
                root.Dictionary.Forms["FormNodeFields"].Windows["SmartConnect Node Fields"].PullFocus();
            }

            public event System.ComponentModel.CancelEventHandler OpenBeforeOriginal {
                add {
                    root.Dictionary.Forms["FormNodeFields"].Windows["SmartConnect Node Fields"].OpenBeforeOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["FormNodeFields"].Windows["SmartConnect Node Fields"].OpenBeforeOriginal -= value;
                }
            }

            public event System.EventHandler OpenAfterOriginal {
                add {
                    root.Dictionary.Forms["FormNodeFields"].Windows["SmartConnect Node Fields"].OpenAfterOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["FormNodeFields"].Windows["SmartConnect Node Fields"].OpenAfterOriginal -= value;
                }
            }

            public event System.ComponentModel.CancelEventHandler CloseBeforeOriginal {
                add {
                    root.Dictionary.Forms["FormNodeFields"].Windows["SmartConnect Node Fields"].CloseBeforeOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["FormNodeFields"].Windows["SmartConnect Node Fields"].CloseBeforeOriginal -= value;
                }
            }

            public event System.EventHandler CloseAfterOriginal {
                add {
                    root.Dictionary.Forms["FormNodeFields"].Windows["SmartConnect Node Fields"].CloseAfterOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["FormNodeFields"].Windows["SmartConnect Node Fields"].CloseAfterOriginal -= value;
                }
            }

            public event System.ComponentModel.CancelEventHandler PrintBeforeOriginal {
                add {
                    root.Dictionary.Forms["FormNodeFields"].Windows["SmartConnect Node Fields"].PrintBeforeOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["FormNodeFields"].Windows["SmartConnect Node Fields"].PrintBeforeOriginal -= value;
                }
            }

            public event System.EventHandler PrintAfterOriginal {
                add {
                    root.Dictionary.Forms["FormNodeFields"].Windows["SmartConnect Node Fields"].PrintAfterOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["FormNodeFields"].Windows["SmartConnect Node Fields"].PrintAfterOriginal -= value;
                }
            }

            public event System.ComponentModel.CancelEventHandler ActivateBeforeOriginal {
                add {
                    root.Dictionary.Forms["FormNodeFields"].Windows["SmartConnect Node Fields"].ActivateBeforeOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["FormNodeFields"].Windows["SmartConnect Node Fields"].ActivateBeforeOriginal -= value;
                }
            }

            public event System.EventHandler ActivateAfterOriginal {
                add {
                    root.Dictionary.Forms["FormNodeFields"].Windows["SmartConnect Node Fields"].ActivateAfterOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["FormNodeFields"].Windows["SmartConnect Node Fields"].ActivateAfterOriginal -= value;
                }
            }
        }

        public void Open() {
           root.Dictionary.Forms["FormNodeFields"].Open();
        }

        public void Close() {
            root.Dictionary.Forms["FormNodeFields"].Close();
        }

        public void AddMenuHandler(System.EventHandler eventHandler, string menuItemName, string acceleratorKey) {
            root.Dictionary.Forms["FormNodeFields"].AddMenuHandler(eventHandler, menuItemName, acceleratorKey);
        }

        public void AddMenuHandler(System.EventHandler eventHandler, string menuItemName) {
            root.Dictionary.Forms["FormNodeFields"].AddMenuHandler(eventHandler, menuItemName, "");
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
