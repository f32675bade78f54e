/*
 * Exposes the Dexterity form "SC_RealTime_Register_Object" to .NET as a lazily created singleton
 * proxy, found by name in root.Dictionary.Forms. Callers reach it through Instance, then through
 * RegisterRealTime to a window proxy whose properties hand back that window's fields by their
 * Dexterity names. Dispose removes the form's entry from the dictionary's form collection and
 * clears the singleton, so the next Instance call builds a new proxy. The procedure, function,
 * table and command holders carry no members beyond their constructors.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
    
    
    [global::Microsoft.Dexterity.Bridge.OriginalNameAttribute("SC_RealTime_Register_Object")]
    public partial class ScRealTimeRegisterObjectForm : global::Microsoft.Dexterity.Bridge.FormProxy, System.IDisposable {
        
        /// <summary>
        /// Static backing field for Instance, shared by every caller; Dispose sets it back to null.
        /// </summary>
        private static ScRealTimeRegisterObjectForm instance;
        
        /// <summary>
        /// Set once Dispose has removed the form, so the removal runs at most once per proxy
        /// object.
        /// </summary>
        private bool disposed = false;
        
        /// <summary>
        /// Cached window proxy, built on the first read of RegisterRealTime and reused for the life
        /// of this form proxy.
        /// </summary>
        private RegisterRealTimeWindow _RegisterRealTime;
        
        /// <summary>
        /// Public disposal entry; passing true selects the branch in Dispose(bool) that removes the
        /// form.
        /// </summary>
        public void Dispose() {
            this.Dispose(true);
        }
        
        protected virtual void Dispose(bool managedResources) {
            // With false the method does nothing, so removal happens only on explicit disposal.
            if ((managedResources == false)) {
                return;
            }
            if ((this.Disposed_ == false)) {
                // Looks the form up by name again and removes it; a second Dispose call skips this
                // because the flag below is already set.
                root.Dictionary.Forms.Remove(root.Dictionary.Forms["SC_RealTime_Register_Object"]);
                this.Disposed_ = true;
                // Clearing the static field makes a later Instance call run the constructor again,
                // which repeats the lookup by name.
                instance = null;
            }
        }

        private FormProcedures procedures = new FormProcedures();
        
        /// <summary>
        /// Collection of procedures defined in the Procedures Editor. These can be called individually.
        /// </summary>
        public FormProcedures Procedures {
            get {
                return this.procedures;
            }
        }

        private FormFunctions functions = new FormFunctions();
        
        /// <summary>
        /// Collection of functions defined in the Procedures Editor.
        /// </summary>
        public FormFunctions Functions {
            get {
                return this.functions;
            }
        }

        private FormTables tables = new FormTables();
        
        /// <summary>
        /// Collection of named queries defined in the Tables Editor.
        /// </summary>
        public FormTables Tables {
            get {
                return this.tables;
            }
        }

        private FormCommands commands = new FormCommands();
        
        /// <summary>
        /// Collection of commands defined in the Forms Editor.
        /// </summary>
        public FormCommands Commands {
            get {
                return this.commands;
            }
        }

        /// <summary>
        /// Protected, so outside code obtains the proxy through Instance; the base class receives
        /// the form looked up by its Dexterity name.
        /// </summary>
        protected ScRealTimeRegisterObjectForm()
            : base(root.Dictionary.Forms["SC_RealTime_Register_Object"]) {
        }
        
        internal static ScRealTimeRegisterObjectForm Instance {
            get {
                // Built on first use; later reads return the same object until Dispose clears the
                // field.
                if ((instance == null)) {
                    instance = new ScRealTimeRegisterObjectForm();
                }
                return instance;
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
        
        [global::Microsoft.Dexterity.Bridge.OriginalNameAttribute("RegisterRealTime")]
        public RegisterRealTimeWindow RegisterRealTime {
            get {
                // Created on first read and returned unchanged afterwards.
                if ((this._RegisterRealTime == null)) {
                    this._RegisterRealTime = new RegisterRealTimeWindow();
                }
                return this._RegisterRealTime;
            }
        }
        
        [global::Microsoft.Dexterity.Bridge.OriginalNameAttribute("RegisterRealTime")]
        public class RegisterRealTimeWindow : global::Microsoft.Dexterity.Bridge.WindowProxy {
            
            /// <summary>
            /// Binds the base window proxy to the "RegisterRealTime" window inside the same form,
            /// both found by name.
            /// </summary>
            protected internal RegisterRealTimeWindow() : 
                    base(root.Dictionary.Forms["SC_RealTime_Register_Object"].Windows["RegisterRealTime"]) {
            }
            
            [global::Microsoft.Dexterity.Bridge.OriginalNameAttribute("(L) StartRegister")]
            public global::Microsoft.Dexterity.Bridge.PushButton LocalStartRegister {
                get {
                    // Each field getter repeats the lookup by name on every read and casts the
                    // result; if the field's runtime type differs from the cast target, the cast
                    // throws InvalidCastException.
                    return ((global::Microsoft.Dexterity.Bridge.PushButton)(root.Dictionary.Forms["SC_RealTime_Register_Object"].Windows["RegisterRealTime"].Fields["(L) StartRegister"]));
                }
            }
            
            [global::Microsoft.Dexterity.Bridge.OriginalNameAttribute("Product ID")]
            public global::Microsoft.Dexterity.Bridge.FieldWithEvents<System.Int16> ProductId {
                get {
                    // Exposed as a 16-bit signed integer field, as are Event Type and (L)
                    // ScriptType.
                    return ((global::Microsoft.Dexterity.Bridge.FieldWithEvents<System.Int16>)(root.Dictionary.Forms["SC_RealTime_Register_Object"].Windows["RegisterRealTime"].Fields["Product ID"]));
                }
            }
            
            [global::Microsoft.Dexterity.Bridge.OriginalNameAttribute("Table Technical Name")]
            public global::Microsoft.Dexterity.Bridge.FieldWithEvents<string> TableTechnicalName {
                get {
                    // Same lookup-and-cast pattern as the other getters, with the field typed as a
                    // string.
                    return ((global::Microsoft.Dexterity.Bridge.FieldWithEvents<string>)(root.Dictionary.Forms["SC_RealTime_Register_Object"].Windows["RegisterRealTime"].Fields["Table Technical Name"]));
                }
            }
            
            [global::Microsoft.Dexterity.Bridge.OriginalNameAttribute("Event Type")]
            public global::Microsoft.Dexterity.Bridge.FieldWithEvents<System.Int16> EventType {
                get {
                    return ((global::Microsoft.Dexterity.Bridge.FieldWithEvents<System.Int16>)(root.Dictionary.Forms["SC_RealTime_Register_Object"].Windows["RegisterRealTime"].Fields["Event Type"]));
                }
            }
            
            [global::Microsoft.Dexterity.Bridge.OriginalNameAttribute("(L) ScriptType")]
            public global::Microsoft.Dexterity.Bridge.FieldWithEvents<System.Int16> LocalScriptType {
                get {
                    return ((global::Microsoft.Dexterity.Bridge.FieldWithEvents<System.Int16>)(root.Dictionary.Forms["SC_RealTime_Register_Object"].Windows["RegisterRealTime"].Fields["(L) ScriptType"]));
                }
            }
            
            [global::Microsoft.Dexterity.Bridge.OriginalNameAttribute("(L) RegisterButton")]
            public global::Microsoft.Dexterity.Bridge.PushButton LocalRegisterButton {
                get {
                    return ((global::Microsoft.Dexterity.Bridge.PushButton)(root.Dictionary.Forms["SC_RealTime_Register_Object"].Windows["RegisterRealTime"].Fields["(L) RegisterButton"]));
                }
            }
        }
        
        /// <summary>
        /// Holds no procedures; only the protected internal constructor exists, so just this
        /// assembly or subclasses can create one.
        /// </summary>
        public class FormProcedures {
            
            protected internal FormProcedures() {
            }
        }
        
        /// <summary>
        /// Empty like FormProcedures: no function members are defined.
        /// </summary>
        public class FormFunctions {
            
            protected internal FormFunctions() {
            }
        }
        
        /// <summary>
        /// No named queries are exposed; the class has only its constructor.
        /// </summary>
        public class FormTables {
            
            protected internal FormTables() {
            }
        }
        
        /// <summary>
        /// No commands are exposed; the class has only its constructor.
        /// </summary>
        public class FormCommands {
            
            protected internal FormCommands() {
            }
        }
    }
}
