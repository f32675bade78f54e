namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
    
    
    [Microsoft.Dexterity.Bridge.OriginalNameAttribute("SC_Main")]
    public class ScMainForm : Microsoft.Dexterity.Bridge.FormProxy, System.IDisposable {
        
        private static ScMainForm instance;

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
                root.Dictionary.Forms.Remove(root.Dictionary.Forms["SC_Main"]);
                Disposed_ = true;
                instance = null;
            }
        }
        
        private FormProcedures procedures = new FormProcedures();
        
        private FormFunctions functions = new FormFunctions();
        
        private FormTables tables = new FormTables();
        
        private FormCommands commands = new FormCommands();
        
        protected ScMainForm() : 
                base(root.Dictionary.Forms["SC_Main"]) {
        }
        
        internal static ScMainForm Instance {
            get {
                if ((instance == null)) {
                    instance = new ScMainForm();
                }
                return instance;
            }
        }
        
        public ScMainForm.FormProcedures Procedures {
            get {
                return this.procedures;
            }
        }
        
        public ScMainForm.FormFunctions Functions {
            get {
                return this.functions;
            }
        }
        
        public ScMainForm.FormTables Tables {
            get {
                return this.tables;
            }
        }
        
        public ScMainForm.FormCommands Commands {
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
        }
    }
}
