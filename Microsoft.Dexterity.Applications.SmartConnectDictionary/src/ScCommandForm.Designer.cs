namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
    
    
    [Microsoft.Dexterity.Bridge.OriginalNameAttribute("SC_Command")]
    public class ScCommandForm : Microsoft.Dexterity.Bridge.FormProxy, System.IDisposable {
        
        private static ScCommandForm instance;

        private bool disposed;
        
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
                root.Dictionary.Forms.Remove(root.Dictionary.Forms["SC_Command"]);
                Disposed_ = true;
                instance = null;
            }
        }
        
        private FormProcedures procedures = new FormProcedures();
        
        private FormFunctions functions = new FormFunctions();
        
        private FormTables tables = new FormTables();
        
        private FormCommands commands = new FormCommands();
        
        protected ScCommandForm() : 
                base(root.Dictionary.Forms["SC_Command"]) {
        }
        
        internal static ScCommandForm Instance {
            get {
                if ((instance == null)) {
                    instance = new ScCommandForm();
                }
                return instance;
            }
        }
        
        public ScCommandForm.FormProcedures Procedures {
            get {
                return this.procedures;
            }
        }
        
        public ScCommandForm.FormFunctions Functions {
            get {
                return this.functions;
            }
        }
        
        public ScCommandForm.FormTables Tables {
            get {
                return this.tables;
            }
        }
        
        public ScCommandForm.FormCommands Commands {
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
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("SC_CreateCache")]
            public Microsoft.Dexterity.Bridge.Command ScCreateCache {
                get {
                    return root.Dictionary.Forms["SC_Command"].Commands["SC_CreateCache"];
                }
            }
        }
    }
}
