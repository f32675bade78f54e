namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
    using System;

    [Microsoft.Dexterity.Bridge.OriginalNameAttribute("SC_Node_Type_Lookup")]
    public class ScNodeTypeLookupForm : System.IDisposable {
        public void Dispose() {
            Dispose(true);
        }

        protected virtual void Dispose(bool managedResources) {
            if (!managedResources) {
                // There are no unmanaged resources to release.
                return;
            }
    
            if ((Disposed_ == false)) {
                root.Dictionary.Forms.Remove(root.Dictionary.Forms["SC_Node_Type_Lookup"]);
                Disposed_ = true;
                instance = null;
            }
        }
    
        public ScNodeTypeLookupForm.FormProcedures Procedures {
            get {
                return this.procedures;
            }
        }
    
        public ScNodeTypeLookupForm.FormFunctions Functions {
            get {
                return this.functions;
            }
        }
    
        public ScNodeTypeLookupForm.FormCommands Commands {
            get {
                return this.commands;
            }
        }
        
        private ScNodeTypeLookupForm.FormProcedures procedures = new ScNodeTypeLookupForm.FormProcedures();
        private ScNodeTypeLookupForm.FormFunctions functions = new ScNodeTypeLookupForm.FormFunctions();
        private ScNodeTypeLookupForm.FormCommands commands = new ScNodeTypeLookupForm.FormCommands();
        
        protected ScNodeTypeLookupForm() {
            // Do nothing
        }
    
        internal static ScNodeTypeLookupForm Instance {
            get {
                if ((instance == null)) {
                    instance = new ScNodeTypeLookupForm();
                }
                return instance;
            }
        }
        
        public bool IsOpen {
            get {
                return root.Dictionary.Forms["SC_Node_Type_Lookup"].IsOpen;
            }
        }
        
        public bool IsChanged {
            get {
                return root.Dictionary.Forms["SC_Node_Type_Lookup"].IsChanged;
            }
            set {
                root.Dictionary.Forms["SC_Node_Type_Lookup"].IsChanged = value;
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
        
        private static ScNodeTypeLookupForm instance;
        private bool disposed;
        private ScNodeTypeLookupForm.NodeTypeLookupWindow _NodeTypeLookup;
        
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Node Type Lookup")]
        public ScNodeTypeLookupForm.NodeTypeLookupWindow NodeTypeLookup {
            get {
                if ((this._NodeTypeLookup == null)) {
                    this._NodeTypeLookup = new ScNodeTypeLookupForm.NodeTypeLookupWindow();
                }
                return this._NodeTypeLookup;
            }
        }
        
        // Events
        public event System.ComponentModel.CancelEventHandler OpenBeforeOriginal {
            add {
                root.Dictionary.Forms["SC_Node_Type_Lookup"].OpenBeforeOriginal += value;
            }
            remove {
                root.Dictionary.Forms["SC_Node_Type_Lookup"].OpenBeforeOriginal -= value;
            }
        }
        
        public event System.EventHandler OpenAfterOriginal {
            add {
                root.Dictionary.Forms["SC_Node_Type_Lookup"].OpenAfterOriginal += value;
            }
            remove {
                root.Dictionary.Forms["SC_Node_Type_Lookup"].OpenAfterOriginal -= value;
            }
        }
        
        public event System.ComponentModel.CancelEventHandler CloseBeforeOriginal {
            add {
                root.Dictionary.Forms["SC_Node_Type_Lookup"].CloseBeforeOriginal += value;
            }
            remove {
                root.Dictionary.Forms["SC_Node_Type_Lookup"].CloseBeforeOriginal -= value;
            }
        }
        
        public event System.EventHandler CloseAfterOriginal {
            add {
                root.Dictionary.Forms["SC_Node_Type_Lookup"].CloseAfterOriginal += value;
            }
            remove {
                root.Dictionary.Forms["SC_Node_Type_Lookup"].CloseAfterOriginal -= value;
            }
        }
        
        // Methods
        public void Open() {
            root.Dictionary.Forms["SC_Node_Type_Lookup"].Open();
        }
        
        public void Close() {
            root.Dictionary.Forms["SC_Node_Type_Lookup"].Close();
        }
        
        public void AddMenuHandler(System.EventHandler eventHandler, string menuItemName, string acceleratorKey) {
            root.Dictionary.Forms["SC_Node_Type_Lookup"].AddMenuHandler(eventHandler, menuItemName, acceleratorKey);
        }
        
        public void AddMenuHandler(System.EventHandler eventHandler, string menuItemName) {
            root.Dictionary.Forms["SC_Node_Type_Lookup"].AddMenuHandler(eventHandler, menuItemName, "");
        }
        
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Node Type Lookup")]
        public class NodeTypeLookupWindow {
            
            protected internal NodeTypeLookupWindow() {
                // Do nothing
            }

            // Methods
            public void Open() {
                root.Dictionary.Forms["SC_Node_Type_Lookup"].Windows["Node Type Lookup"].Open();
            }
            
            public void Close() {
                root.Dictionary.Forms["SC_Node_Type_Lookup"].Windows["Node Type Lookup"].Close();
            }
            
            public bool IsOpen {
                get {
                    return root.Dictionary.Forms["SC_Node_Type_Lookup"].Windows["Node Type Lookup"].IsOpen;
                }
            }
            
            public bool IsChanged {
                get {
                    return root.Dictionary.Forms["SC_Node_Type_Lookup"].Windows["Node Type Lookup"].IsChanged;
                }
                set {
                    root.Dictionary.Forms["SC_Node_Type_Lookup"].Windows["Node Type Lookup"].IsChanged = value;
                }
            }
            
            public void PullFocus() {
                root.Dictionary.Forms["SC_Node_Type_Lookup"].Windows["Node Type Lookup"].PullFocus();
            }
            
            // Events
            public event System.ComponentModel.CancelEventHandler OpenBeforeOriginal {
                add {
                    root.Dictionary.Forms["SC_Node_Type_Lookup"].Windows["Node Type Lookup"].OpenBeforeOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["SC_Node_Type_Lookup"].Windows["Node Type Lookup"].OpenBeforeOriginal -= value;
                }
            }
            
            public event System.EventHandler OpenAfterOriginal {
                add {
                    root.Dictionary.Forms["SC_Node_Type_Lookup"].Windows["Node Type Lookup"].OpenAfterOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["SC_Node_Type_Lookup"].Windows["Node Type Lookup"].OpenAfterOriginal -= value;
                }
            }
            
            public event System.ComponentModel.CancelEventHandler CloseBeforeOriginal {
                add {
                    root.Dictionary.Forms["SC_Node_Type_Lookup"].Windows["Node Type Lookup"].CloseBeforeOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["SC_Node_Type_Lookup"].Windows["Node Type Lookup"].CloseBeforeOriginal -= value;
                }
            }
            
            public event System.EventHandler CloseAfterOriginal {
                add {
                    root.Dictionary.Forms["SC_Node_Type_Lookup"].Windows["Node Type Lookup"].CloseAfterOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["SC_Node_Type_Lookup"].Windows["Node Type Lookup"].CloseAfterOriginal -= value;
                }
            }
            
            public event System.ComponentModel.CancelEventHandler PrintBeforeOriginal {
                add {
                    root.Dictionary.Forms["SC_Node_Type_Lookup"].Windows["Node Type Lookup"].PrintBeforeOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["SC_Node_Type_Lookup"].Windows["Node Type Lookup"].PrintBeforeOriginal -= value;
                }
            }
            
            public event System.EventHandler PrintAfterOriginal {
                add {
                    root.Dictionary.Forms["SC_Node_Type_Lookup"].Windows["Node Type Lookup"].PrintAfterOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["SC_Node_Type_Lookup"].Windows["Node Type Lookup"].PrintAfterOriginal -= value;
                }
            }
            
            public event System.ComponentModel.CancelEventHandler ActivateBeforeOriginal {
                add {
                    root.Dictionary.Forms["SC_Node_Type_Lookup"].Windows["Node Type Lookup"].ActivateBeforeOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["SC_Node_Type_Lookup"].Windows["Node Type Lookup"].ActivateBeforeOriginal -= value;
                }
            }
            
            public event System.EventHandler ActivateAfterOriginal {
                add {
                    root.Dictionary.Forms["SC_Node_Type_Lookup"].Windows["Node Type Lookup"].ActivateAfterOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["SC_Node_Type_Lookup"].Windows["Node Type Lookup"].ActivateAfterOriginal -= value;
                }
            }
            
            private ScNodeTypeLookupForm.NodeTypesScrollingWindow _NodeTypes;
            
            // Scrolling Windows
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Node Types")]
            public ScNodeTypeLookupForm.NodeTypesScrollingWindow NodeTypes {
                get {
                    if ((this._NodeTypes == null)) {
                        this._NodeTypes = new ScNodeTypeLookupForm.NodeTypesScrollingWindow();
                    }
                    return this._NodeTypes;
                }
            }
            
            // Buttons
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Select Button")]
            public Microsoft.Dexterity.Bridge.PushButton SelectButton {
                get {
                    return ((Microsoft.Dexterity.Bridge.PushButton)(root.Dictionary.Forms["SC_Node_Type_Lookup"].Windows["Node Type Lookup"].Fields["Select Button"]));
                }
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Cancel Button")]
            public Microsoft.Dexterity.Bridge.PushButton CancelButton {
                get {
                    return ((Microsoft.Dexterity.Bridge.PushButton)(root.Dictionary.Forms["SC_Node_Type_Lookup"].Windows["Node Type Lookup"].Fields["Cancel Button"]));
                }
            }
            
            // Fields
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("(L) Search Prompt")]
            public Microsoft.Dexterity.Bridge.FieldWithEvents<System.String> LocalSearchPrompt {
                get {
                    return ((Microsoft.Dexterity.Bridge.FieldWithEvents<string>)(root.Dictionary.Forms["SC_Node_Type_Lookup"].Windows["Node Type Lookup"].Fields["(L) Search Prompt"]));
                }
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("(L) Search String")]
            public Microsoft.Dexterity.Bridge.FieldWithEvents<System.String> LocalSearchString {
                get {
                    return ((Microsoft.Dexterity.Bridge.FieldWithEvents<string>)(root.Dictionary.Forms["SC_Node_Type_Lookup"].Windows["Node Type Lookup"].Fields["(L) Search String"]));
                }
            }
            
            // Buttons
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("(L) Column Buttons[1]")]
            public Microsoft.Dexterity.Bridge.PushButton LocalColumnButtons1 {
                get {
                    return ((Microsoft.Dexterity.Bridge.PushButton)(root.Dictionary.Forms["SC_Node_Type_Lookup"].Windows["Node Type Lookup"].Fields["(L) Column Buttons[1]"]));
                }
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("(L) Column Buttons[2]")]
            public Microsoft.Dexterity.Bridge.PushButton LocalColumnButtons2 {
                get {
                    return ((Microsoft.Dexterity.Bridge.PushButton)(root.Dictionary.Forms["SC_Node_Type_Lookup"].Windows["Node Type Lookup"].Fields["(L) Column Buttons[2]"]));
                }
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("(L) Column Buttons[3]")]
            public Microsoft.Dexterity.Bridge.PushButton LocalColumnButtons3 {
                get {
                    return ((Microsoft.Dexterity.Bridge.PushButton)(root.Dictionary.Forms["SC_Node_Type_Lookup"].Windows["Node Type Lookup"].Fields["(L) Column Buttons[3]"]));
                }
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("(L) View")]
            public Microsoft.Dexterity.Bridge.SingleSelectList<short> LocalView {
                get {
                    return ((Microsoft.Dexterity.Bridge.SingleSelectList<short>)(root.Dictionary.Forms["SC_Node_Type_Lookup"].Windows["Node Type Lookup"].Fields["(L) View"]));
                }
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("PB_Refresh_Scrolling_Window")]
            public Microsoft.Dexterity.Bridge.PushButton PbRefreshScrollingWindow {
                get {
                    return ((Microsoft.Dexterity.Bridge.PushButton)(root.Dictionary.Forms["SC_Node_Type_Lookup"].Windows["Node Type Lookup"].Fields["PB_Refresh_Scrolling_Window"]));
                }
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("(L) Search List")]
            public Microsoft.Dexterity.Bridge.SingleSelectList<short> LocalSearchList {
                get {
                    return ((Microsoft.Dexterity.Bridge.SingleSelectList<short>)(root.Dictionary.Forms["SC_Node_Type_Lookup"].Windows["Node Type Lookup"].Fields["(L) Search List"]));
                }
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("(L) Key Number")]
            public Microsoft.Dexterity.Bridge.FieldWithEvents<short> LocalKeyNumber {
                get {
                    return ((Microsoft.Dexterity.Bridge.FieldWithEvents<short>)(root.Dictionary.Forms["SC_Node_Type_Lookup"].Windows["Node Type Lookup"].Fields["(L) Key Number"]));
                }
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("(L) Search Description")]
            public Microsoft.Dexterity.Bridge.FieldWithEvents<System.String> LocalSearchDescription {
                get {
                    return ((Microsoft.Dexterity.Bridge.FieldWithEvents<string>)(root.Dictionary.Forms["SC_Node_Type_Lookup"].Windows["Node Type Lookup"].Fields["(L) Search Description"]));
                }
            }
        }
        
        [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Node Types")]
        public class NodeTypesScrollingWindow {
            
            protected internal NodeTypesScrollingWindow() {
                // Do nothing
            }

            private Microsoft.Dexterity.Bridge.ScrollingWindow scroll {
                get {
                    return root.Dictionary.Forms["SC_Node_Type_Lookup"].Windows["Node Type Lookup"].ScrollingWindows["Node Types"];
                }
            }

            // Events
            public event System.ComponentModel.CancelEventHandler LineChangeBeforeOriginal {
                add {
                    this.scroll.LineChangeBeforeOriginal += value;
                }
                remove {
                    this.scroll.LineChangeBeforeOriginal -= value;
                }
            }
            
            public event System.EventHandler LineChangeAfterOriginal {
                add {
                    this.scroll.LineChangeAfterOriginal += value;
                }
                remove {
                    this.scroll.LineChangeAfterOriginal -= value;
                }
            }
            
            public event System.ComponentModel.CancelEventHandler LineDeleteBeforeOriginal {
                add {
                    this.scroll.LineDeleteBeforeOriginal += value;
                }
                remove {
                    this.scroll.LineDeleteBeforeOriginal -= value;
                }
            }
            
            public event System.EventHandler LineDeleteAfterOriginal {
                add {
                    this.scroll.LineDeleteAfterOriginal += value;
                }
                remove {
                    this.scroll.LineDeleteAfterOriginal -= value;
                }
            }
            
            public event System.ComponentModel.CancelEventHandler LineInsertBeforeOriginal {
                add {
                    this.scroll.LineInsertBeforeOriginal += value;
                }
                remove {
                    this.scroll.LineInsertBeforeOriginal -= value;
                }
            }
            
            public event System.EventHandler LineInsertAfterOriginal {
                add {
                    this.scroll.LineInsertAfterOriginal += value;
                }
                remove {
                    this.scroll.LineInsertAfterOriginal -= value;
                }
            }
            
            public event System.ComponentModel.CancelEventHandler LineLeaveBeforeOriginal {
                add {
                    this.scroll.LineLeaveBeforeOriginal += value;
                }
                remove {
                    this.scroll.LineLeaveBeforeOriginal -= value;
                }
            }
            
            public event System.EventHandler LineLeaveAfterOriginal {
                add {
                    this.scroll.LineLeaveAfterOriginal += value;
                }
                remove {
                    this.scroll.LineLeaveAfterOriginal -= value;
                }
            }
            
            public event System.ComponentModel.CancelEventHandler LineEnterBeforeOriginal {
                add {
                    this.scroll.LineEnterBeforeOriginal += value;
                }
                remove {
                    this.scroll.LineEnterBeforeOriginal -= value;
                }
            }
            
            public event System.EventHandler LineEnterAfterOriginal {
                add {
                    this.scroll.LineEnterAfterOriginal += value;
                }
                remove {
                    this.scroll.LineEnterAfterOriginal -= value;
                }
            }
            
            public bool IsChanged {
                get {
                    return this.scroll.IsChanged;
                }
                set {
                    this.scroll.IsChanged = value;
                }
            }
            
            // Fields
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Node Type Tech Name")]
            public Microsoft.Dexterity.Bridge.FieldWithEvents<System.String> NodeTypeTechName {
                get {
                    return ((Microsoft.Dexterity.Bridge.FieldWithEvents<string>)(root.Dictionary.Forms["SC_Node_Type_Lookup"].Windows["Node Type Lookup"].ScrollingWindows["Node Types"].Fields["Node Type Tech Name"]));
                }
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Node Type Display Name")]
            public Microsoft.Dexterity.Bridge.FieldWithEvents<System.String> NodeTypeDisplayName {
                get {
                    return ((Microsoft.Dexterity.Bridge.FieldWithEvents<string>)(root.Dictionary.Forms["SC_Node_Type_Lookup"].Windows["Node Type Lookup"].ScrollingWindows["Node Types"].Fields["Node Type Display Name"]));
                }
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("SmartConnect Group Number")]
            public Microsoft.Dexterity.Bridge.FieldWithEvents<short> SmartConnectGroupNumber {
                get {
                    return ((Microsoft.Dexterity.Bridge.FieldWithEvents<short>)(root.Dictionary.Forms["SC_Node_Type_Lookup"].Windows["Node Type Lookup"].ScrollingWindows["Node Types"].Fields["SmartConnect Group Number"]));
                }
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("SmartConnect Group Description")]
            public Microsoft.Dexterity.Bridge.FieldWithEvents<System.String> SmartConnectGroupDescription {
                get {
                    return ((Microsoft.Dexterity.Bridge.FieldWithEvents<string>)(root.Dictionary.Forms["SC_Node_Type_Lookup"].Windows["Node Type Lookup"].ScrollingWindows["Node Types"].Fields["SmartConnect Group Description"]));
                }
            }
        }
        
        public class FormProcedures {
            
            protected internal FormProcedures() {
                // Do nothing
            }
        }
        
        public class FormFunctions {
            
            protected internal FormFunctions() {
                // Do nothing
            }
        }
        
        public class FormCommands {
            
            protected internal FormCommands() {
                // Do nothing
            }
        }
    }
}
