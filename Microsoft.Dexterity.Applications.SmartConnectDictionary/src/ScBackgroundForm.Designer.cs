namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
    
    
    [Microsoft.Dexterity.Bridge.OriginalNameAttribute("SC_Background")]
    public class ScBackgroundForm : Microsoft.Dexterity.Bridge.FormProxy, System.IDisposable {
        
        private static ScBackgroundForm instance;

        private bool disposed;
        
        private BackgroundWindow _Background;
        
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
                root.Dictionary.Forms.Remove(root.Dictionary.Forms["SC_Background"]);
                Disposed_ = true;
                instance = null;
            }
        }
        
        private FormProcedures procedures = new FormProcedures();
        
        private FormFunctions functions = new FormFunctions();
        
        private FormTables tables = new FormTables();
        
        private FormCommands commands = new FormCommands();
        
        protected ScBackgroundForm() : 
                base(root.Dictionary.Forms["SC_Background"]) {
        }
        
        internal static ScBackgroundForm Instance {
            get {
                if ((instance == null)) {
                    instance = new ScBackgroundForm();
                }
                return instance;
            }
        }
        
        public ScBackgroundForm.FormProcedures Procedures {
            get {
                return this.procedures;
            }
        }
        
        public ScBackgroundForm.FormFunctions Functions {
            get {
                return this.functions;
            }
        }
        
        public ScBackgroundForm.FormTables Tables {
            get {
                return this.tables;
            }
        }
        
        public ScBackgroundForm.FormCommands Commands {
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
        
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Background")]
        public BackgroundWindow Background {
            get {
                if ((_Background == null)) {
                    _Background = new BackgroundWindow();
                }
                return this._Background;
            }
        }
        
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Background")]
        public class BackgroundWindow : Microsoft.Dexterity.Bridge.WindowProxy {
            
            protected internal BackgroundWindow() : 
                    base(root.Dictionary.Forms["SC_Background"].Windows["Background"]) {
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("(L) Product List")]
            public Microsoft.Dexterity.Bridge.SingleSelectList<short> LocalProductList {
                get {
                    return ((Microsoft.Dexterity.Bridge.SingleSelectList<short>)(root.Dictionary.Forms["SC_Background"].Windows["Background"].Fields["(L) Product List"]));
                }
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("(L) Window List")]
            public Microsoft.Dexterity.Bridge.SingleSelectList<short> LocalWindowList {
                get {
                    return ((Microsoft.Dexterity.Bridge.SingleSelectList<short>)(root.Dictionary.Forms["SC_Background"].Windows["Background"].Fields["(L) Window List"]));
                }
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("(L) Field List")]
            public Microsoft.Dexterity.Bridge.SingleSelectList<short> LocalFieldList {
                get {
                    return ((Microsoft.Dexterity.Bridge.SingleSelectList<short>)(root.Dictionary.Forms["SC_Background"].Windows["Background"].Fields["(L) Field List"]));
                }
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("PT Explorer Object")]
            public Microsoft.Dexterity.Bridge.FieldWithEvents<short> PtExplorerObject {
                get {
                    return ((Microsoft.Dexterity.Bridge.FieldWithEvents<short>)(root.Dictionary.Forms["SC_Background"].Windows["Background"].Fields["PT Explorer Object"]));
                }
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Explorer Description")]
            public Microsoft.Dexterity.Bridge.FieldWithEvents<string> ExplorerDescription {
                get {
                    return ((Microsoft.Dexterity.Bridge.FieldWithEvents<string>)(root.Dictionary.Forms["SC_Background"].Windows["Background"].Fields["Explorer Description"]));
                }
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Add Button")]
            public Microsoft.Dexterity.Bridge.PushButton AddButton {
                get {
                    return ((Microsoft.Dexterity.Bridge.PushButton)(root.Dictionary.Forms["SC_Background"].Windows["Background"].Fields["Add Button"]));
                }
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("(L) Explorer List")]
            public Microsoft.Dexterity.Bridge.SingleSelectList<short> LocalExplorerList {
                get {
                    return ((Microsoft.Dexterity.Bridge.SingleSelectList<short>)(root.Dictionary.Forms["SC_Background"].Windows["Background"].Fields["(L) Explorer List"]));
                }
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Sort By")]
            public Microsoft.Dexterity.Bridge.SingleSelectList<short> SortBy {
                get {
                    return ((Microsoft.Dexterity.Bridge.SingleSelectList<short>)(root.Dictionary.Forms["SC_Background"].Windows["Background"].Fields["Sort By"]));
                }
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("(L) Table List")]
            public Microsoft.Dexterity.Bridge.SingleSelectList<short> LocalTableList {
                get {
                    return ((Microsoft.Dexterity.Bridge.SingleSelectList<short>)(root.Dictionary.Forms["SC_Background"].Windows["Background"].Fields["(L) Table List"]));
                }
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("(L) Table Tech List")]
            public Microsoft.Dexterity.Bridge.SingleSelectList<short> LocalTableTechList {
                get {
                    return ((Microsoft.Dexterity.Bridge.SingleSelectList<short>)(root.Dictionary.Forms["SC_Background"].Windows["Background"].Fields["(L) Table Tech List"]));
                }
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("(L) Form Display List")]
            public Microsoft.Dexterity.Bridge.SingleSelectList<short> LocalFormDisplayList {
                get {
                    return ((Microsoft.Dexterity.Bridge.SingleSelectList<short>)(root.Dictionary.Forms["SC_Background"].Windows["Background"].Fields["(L) Form Display List"]));
                }
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("(L) Form List")]
            public Microsoft.Dexterity.Bridge.SingleSelectList<short> LocalFormList {
                get {
                    return ((Microsoft.Dexterity.Bridge.SingleSelectList<short>)(root.Dictionary.Forms["SC_Background"].Windows["Background"].Fields["(L) Form List"]));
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
