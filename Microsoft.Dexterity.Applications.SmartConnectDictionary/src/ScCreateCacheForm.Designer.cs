namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
    
    
    [Microsoft.Dexterity.Bridge.OriginalNameAttribute("SC_CreateCache")]
    public class ScCreateCacheForm : Microsoft.Dexterity.Bridge.FormProxy, System.IDisposable {
        
        private static ScCreateCacheForm instance;

        private bool disposed;
        
        private ScCreateCacheWindow _ScCreateCache;
        
        // IDisposable
        public void Dispose() {
            Dispose(true);
        }
        
        protected virtual void Dispose(bool managedResources) {
            // process only if managed and unmanaged resources have 
            // not been disposed.
            if (managedResources==false) {
                return;
            }
            if (Disposed_==false) {
                root.Dictionary.Forms.Remove(root.Dictionary.Forms["SC_CreateCache"]);
                Disposed_ = true;
                instance = null;
            }
        }
        
        private FormProcedures procedures = new FormProcedures();
        
        private FormFunctions functions = new FormFunctions();
        
        private FormTables tables = new FormTables();
        
        private FormCommands commands = new FormCommands();
        
        protected ScCreateCacheForm() : 
                base(root.Dictionary.Forms["SC_CreateCache"]) {
        }
        
        internal static ScCreateCacheForm Instance {
            get {
                if ((instance == null)) {
                    instance = new ScCreateCacheForm();
                }
                return instance;
            }
        }
        
        public ScCreateCacheForm.FormProcedures Procedures {
            get {
                return this.procedures;
            }
        }
        
        public ScCreateCacheForm.FormFunctions Functions {
            get {
                return this.functions;
            }
        }
        
        public ScCreateCacheForm.FormTables Tables {
            get {
                return this.tables;
            }
        }
        
        public ScCreateCacheForm.FormCommands Commands {
            get {
                return this.commands;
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
        
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("SC_CreateCache")]
        public ScCreateCacheWindow ScCreateCache {
            get {
                if ((_ScCreateCache == null)) {
                    _ScCreateCache = new ScCreateCacheWindow();
                }
                return this._ScCreateCache;
            }
        }
        
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("SC_CreateCache")]
        public class ScCreateCacheWindow : Microsoft.Dexterity.Bridge.WindowProxy {
            
            protected internal ScCreateCacheWindow() : 
                    base(root.Dictionary.Forms["SC_CreateCache"].Windows["SC_CreateCache"]) {
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("(L) Checkbox0")]
            public Microsoft.Dexterity.Bridge.FieldWithEvents<bool> LocalCheckbox0 {
                get {
                    return ((Microsoft.Dexterity.Bridge.FieldWithEvents<bool>)(root.Dictionary.Forms["SC_CreateCache"].Windows["SC_CreateCache"].Fields["(L) Checkbox0"]));
                }
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("(L) PushButton1")]
            public Microsoft.Dexterity.Bridge.PushButton LocalPushButton1 {
                get {
                    return ((Microsoft.Dexterity.Bridge.PushButton)(root.Dictionary.Forms["SC_CreateCache"].Windows["SC_CreateCache"].Fields["(L) PushButton1"]));
                }
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("(L) PushButton2")]
            public Microsoft.Dexterity.Bridge.PushButton LocalPushButton2 {
                get {
                    return ((Microsoft.Dexterity.Bridge.PushButton)(root.Dictionary.Forms["SC_CreateCache"].Windows["SC_CreateCache"].Fields["(L) PushButton2"]));
                }
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("(L) String3")]
            public Microsoft.Dexterity.Bridge.FieldWithEvents<string> LocalString3 {
                get {
                    return ((Microsoft.Dexterity.Bridge.FieldWithEvents<string>)(root.Dictionary.Forms["SC_CreateCache"].Windows["SC_CreateCache"].Fields["(L) String3"]));
                }
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("(L) String4")]
            public Microsoft.Dexterity.Bridge.FieldWithEvents<string> LocalString4 {
                get {
                    return ((Microsoft.Dexterity.Bridge.FieldWithEvents<string>)(root.Dictionary.Forms["SC_CreateCache"].Windows["SC_CreateCache"].Fields["(L) String4"]));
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
        
        public class FormTables {
            
            protected internal FormTables() {
            }
        }
        
        public class FormCommands {
            
            protected internal FormCommands() {
            }
        }
    }
}
