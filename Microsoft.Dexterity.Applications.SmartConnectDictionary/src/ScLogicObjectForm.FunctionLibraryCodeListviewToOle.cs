namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
    using Microsoft.Dexterity.Bridge;

    /// <summary>
    /// Represents the Dexterity SC_Logic_Object window. </summary>
    public partial class ScLogicObjectForm : FormProxy, System.IDisposable {
        
        /// <summary>
        /// Represents the Dexterity Get_Function_Library_Code_Launch script. </summary>
        public partial class GetFunctionLibraryCodeLaunchFunction : FunctionBase {
            
            /// <summary>
            /// Specifies a method signature for handling the Invoke event for the Get_Function_Library_Code_Launch script. </summary>
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
        }
        
        /// <summary>
        /// Represents the Dexterity Get_Function_Library_Code_ListView script. </summary>
        public partial class GetFunctionLibraryCodeListviewFunction : FunctionBase {
            
            /// <summary>
            /// Specifies a method signature for handling the Invoke event for the Get_Function_Library_Code_ListView script. </summary>
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
            
            private static GetFunctionLibraryCodeListviewFunction instance = null;
            private System.Collections.Generic.Dictionary<string, string> userProperties = null;
            private string documentation = null;
            
            /// <summary>
            /// Provides event data for the Get_Function_Library_Code_ListView Invoke event. </summary>
            public partial class InvokeEventArgs : FunctionEventArgs {
                private string _RtCode;
                private short _IiFunction;
                
                /// <summary>
                /// The return value and the first argument are converted once, here. Later changes
                /// to the Argument objects are not seen by the getters. Convert.ChangeType turns a
                /// null into a null string, but it throws for a null short. It also throws
                /// OverflowException for a number outside -32768 to 32767.
                /// </summary>
                internal InvokeEventArgs(Argument[] args, Argument returnValue) : 
                        base(args, returnValue) {
                    this._RtCode = ((string)(System.Convert.ChangeType(returnValue.Value, typeof(string))));
                    this._IiFunction = ((short)(System.Convert.ChangeType(args[0].Value, typeof(short))));
                }
                
                /// <summary>
                /// Gets or sets a System.String (Dexterity String) containing the Got the function library
                /// code.
                /// </summary>
                public virtual string result {
                    get {
                        return this._RtCode;
                    }
                    // Both the cached copy and the return Argument are updated. Setting only the
                    // field would change what the getter reports but not what the script returns.
                    set {
                        this._RtCode = value;
                        this._returnValue.Value = ((object)(value));
                    }
                }
                
                /// <summary>
                /// Gets a System.Int16 (Dexterity Integer) containing the Function integer.
                /// </summary>
                public virtual short inParam1 {
                    get {
                        return this._IiFunction;
                    }
                }
            }
            
            /// <summary>
            /// Occurs before invocation of the Get_Function_Library_Code_ListView script.
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal {
                add {
                    AddEventHandler(value, AttachType.BeforeOriginal);
                }
                remove {
                    // Removal takes no attach type, so the same call detaches a handler whether it
                    // was added before or after the original.
                    RemoveEventHandler(value);
                }
            }
            
            /// <summary>
            /// Occurs after invocation of the Get_Function_Library_Code_ListView script.
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal {
                add {
                    AddEventHandler(value, AttachType.AfterOriginal);
                }
                remove {
                    RemoveEventHandler(value);
                }
            }
            
            private GetFunctionLibraryCodeListviewFunction() : 
                    base() {
            }
            
            protected override Script WrappedScript {
                get {
                    // The script is looked up by form and function name on every access. Both
                    // names must match the dictionary entries, or the lookup fails at call time.
                    return ((Script)(root.Dictionary.Forms["SC_Logic_Object"].Functions["Get_Function_Library_Code_Listview"]));
                }
            }
            
            /// <summary>
            /// Instance of the GetFunctionLibraryCodeListviewFunction script.
            /// </summary>
            [System.CLSCompliant(false)]
            public static GetFunctionLibraryCodeListviewFunction _Instance {
                // The instance is created on first use and then reused, so handlers attached to it
                // stay in effect for later calls. The private constructor leaves this getter as
                // the only way to get an instance.
                get {
                    if ((instance == null)) {
                        instance = new GetFunctionLibraryCodeListviewFunction();
                    }
                    return instance;
                }
            }
            
            /// <summary>
            /// Gets a System.Collections.Generic.Dictionary`2[[System.String],[System.String]] (Dexterity Custom) containing
            /// the user-defined properties.
            /// </summary>
            public System.Collections.Generic.Dictionary<string, string> UserProperties {
                // The getter creates the dictionary on first read, so callers never get null and
                // can add entries directly.
                get {
                    if ((this.userProperties == null)) {
                        this.userProperties = new System.Collections.Generic.Dictionary<string, string>();
                    }
                    return this.userProperties;
                }
            }
            
            /// <summary>
            /// Gets a System.String (Dexterity String) containing the user-defined description.
            /// </summary>
            public string Documentation {
                get {
                    // A null description is reported as an empty string.
                    if ((this.documentation == null)) {
                        this.documentation = "";
                    }
                    return this.documentation;
                }
            }
            
            /// <summary>
            /// Each handler gets its own new InvokeEventArgs built from the same args and
            /// returnValue. The cast succeeds because the events accept only InvokeEventHandler.
            /// </summary>
            protected override void FireInvokeEvent(Argument[] args, Argument returnValue, System.Delegate handler) {
                InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
                typedHandler(this, new InvokeEventArgs(args, returnValue));
            }
            
            /// <summary>
            /// Invokes the Get_Function_Library_Code_ListView script. </summary>
            /// <remarks>
            /// This function has an original Dexterity script body with code that
            /// can be overridden (invoked before or after) in the host application's C#
            /// code.
            /// </remarks>
            /// <param name="IiFunction">
            /// Name: IiFunction
            /// Usage: [in]
            /// Type: System.Int16 (Dexterity short)
            /// Description: Passed to the Get_Function_Library_Code_Listview() function as
            /// Iipassedvalue2 to tell the Get_Function_Library_Code_Listview() function which
            /// function to get the code for.
            /// </param>
            /// <returns>
            /// A System.String (Dexterity String) containing the Returns the function
            /// library code.
            /// </returns>
            public string Invoke(FieldReadOnly<short> IiFunction) {
                // Slot 0 holds the return value and slot 1 the IiFunction input. The script reads
                // arguments by position, so this order must match its signature.
                Argument[] args = new Argument[2];
                // The return field starts out null. The script is expected to fill slot 0 during
                // Invoke.
                Field<string> RtCode = ((Field<string>)(((string)(null))));
                args[0] = this.PrimitiveToArgument<string>(RtCode);
                args[1] = this.PrimitiveToArgument<short>(IiFunction);
                // Handlers hooked through InvokeBeforeOriginal and InvokeAfterOriginal run around
                // the script body during this call. A handler that sets result can change what
                // comes back in slot 0.
                this.WrappedScript.Invoke(args, InvokeOptions.None);
                // Only an unanchored field has the value copied back from slot 0. An anchored
                // field is left as it is.
                if ((RtCode.IsAnchored == false)) {
                    RtCode.Value = ((string)(args[0].Value));
                }
                // The result can be null if neither the script nor a handler set it.
                return ((string)(RtCode));
            }
        }
        
        /// <summary>
        /// Represents the Dexterity Get_Function_Library_Code_Login script. </summary>
        public partial class GetFunctionLibraryCodeLoginFunction : FunctionBase {
            
            /// <summary>
            /// Specifies a method signature for handling the Invoke event for the Get_Function_Library_Code_Login script. </summary>
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
            
            private static GetFunctionLibraryCodeLoginFunction instance = null;
            private System.Collections.Generic.Dictionary<string, string> userProperties = null;
            private string documentation = null;
            
            /// <summary>
            /// Provides event data for the Get_Function_Library_Code_Login Invoke event. </summary>
            public partial class InvokeEventArgs : FunctionEventArgs {
                private string _RtCode;
                private short _IiFunction;
                
                /// <summary>
                /// The values are converted once, here. Converting a null to a short throws, and so
                /// does a number outside the short range.
                /// </summary>
                internal InvokeEventArgs(Argument[] args, Argument returnValue) : 
                        base(args, returnValue) {
                    this._RtCode = ((string)(System.Convert.ChangeType(returnValue.Value, typeof(string))));
                    this._IiFunction = ((short)(System.Convert.ChangeType(args[0].Value, typeof(short))));
                }
                
                /// <summary>
                /// Gets or sets a System.String (Dexterity String) containing the Got the function library
                /// code.
                /// </summary>
                public virtual string result {
                    get {
                        return this._RtCode;
                    }
                    // The cached copy and the return Argument are both updated, so a handler's
                    // change reaches the script's return value.
                    set {
                        this._RtCode = value;
                        this._returnValue.Value = ((object)(value));
                    }
                }
                
                /// <summary>
                /// Gets a System.Int16 (Dexterity Integer) containing the Function integer.
                /// </summary>
                public virtual short inParam1 {
                    get {
                        return this._IiFunction;
                    }
                }
            }
            
            /// <summary>
            /// Occurs before invocation of the Get_Function_Library_Code_Login script.
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal {
                add {
                    AddEventHandler(value, AttachType.BeforeOriginal);
                }
                remove {
                    // Removal takes no attach type, so the same call detaches a handler attached
                    // before or after the original.
                    RemoveEventHandler(value);
                }
            }
            
            /// <summary>
            /// Occurs after invocation of the Get_Function_Library_Code_Login script.
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal {
                add {
                    AddEventHandler(value, AttachType.AfterOriginal);
                }
                remove {
                    RemoveEventHandler(value);
                }
            }
            
            private GetFunctionLibraryCodeLoginFunction() : 
                    base() {
            }
            
            protected override Script WrappedScript {
                get {
                    // The script is looked up by name on every access. The name must match the
                    // dictionary entry.
                    return ((Script)(root.Dictionary.Forms["SC_Logic_Object"].Functions["Get_Function_Library_Code_Login"]));
                }
            }
            
            /// <summary>
            /// Instance of the GetFunctionLibraryCodeLoginFunction script.
            /// </summary>
            [System.CLSCompliant(false)]
            public static GetFunctionLibraryCodeLoginFunction _Instance {
                // The instance is created lazily and then reused, so handlers attached to it
                // persist across calls.
                get {
                    if ((instance == null)) {
                        instance = new GetFunctionLibraryCodeLoginFunction();
                    }
                    return instance;
                }
            }
            
            /// <summary>
            /// Gets a System.Collections.Generic.Dictionary`2[[System.String],[System.String]] (Dexterity Custom) containing
            /// the user-defined properties.
            /// </summary>
            public System.Collections.Generic.Dictionary<string, string> UserProperties {
                get {
                    if ((this.userProperties == null)) {
                        this.userProperties = new System.Collections.Generic.Dictionary<string, string>();
                    }
                    return this.userProperties;
                }
            }
            
            /// <summary>
            /// Gets a System.String (Dexterity String) containing the user-defined description.
            /// </summary>
            public string Documentation {
                get {
                    if ((this.documentation == null)) {
                        this.documentation = "";
                    }
                    return this.documentation;
                }
            }
            
            /// <summary>
            /// Each handler gets a new InvokeEventArgs over the same shared arguments.
            /// </summary>
            protected override void FireInvokeEvent(Argument[] args, Argument returnValue, System.Delegate handler) {
                InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
                typedHandler(this, new InvokeEventArgs(args, returnValue));
            }
            
            /// <summary>
            /// Invokes the Get_Function_Library_Code_Login script. </summary>
            /// <remarks>
            /// This function has an original Dexterity script body with code that
            /// can be overridden (invoked before or after) in the host application's C#
            /// code.
            /// </remarks>
            /// <param name="IiFunction">
            /// Name: IiFunction
            /// Usage: [in]
            /// Type: System.Int16 (Dexterity short)
            /// Description: Passed to the Get_Function_Library_Code_Login() function as
            /// Iipassedvalue2 to tell the Get_Function_Library_Code_Login() function which function
            /// to get the code for.
            /// </param>
            /// <returns>
            /// A System.String (Dexterity String) containing the Returns the function
            /// library code.
            /// </returns>
            public string Invoke(FieldReadOnly<short> IiFunction) {
                // Slot 0 holds the return value and slot 1 the IiFunction input. The script reads
                // arguments by position, so this order must match its signature.
                Argument[] args = new Argument[2];
                Field<string> RtCode = ((Field<string>)(((string)(null))));
                args[0] = this.PrimitiveToArgument<string>(RtCode);
                args[1] = this.PrimitiveToArgument<short>(IiFunction);
                // Handlers hooked before and after the original run around the script body during
                // this call. A handler that sets result can change slot 0.
                this.WrappedScript.Invoke(args, InvokeOptions.None);
                // Only an unanchored field has the value copied back from slot 0. An anchored
                // field is left as it is.
                if ((RtCode.IsAnchored == false)) {
                    RtCode.Value = ((string)(args[0].Value));
                }
                return ((string)(RtCode));
            }
        }
        
        /// <summary>
        /// Represents the Dexterity Get_Function_Library_Code_MAPI script. </summary>
        public partial class GetFunctionLibraryCodeMapiFunction : FunctionBase {
            
            /// <summary>
            /// Specifies a method signature for handling the Invoke event for the Get_Function_Library_Code_MAPI script. </summary>
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
            
            private static GetFunctionLibraryCodeMapiFunction instance = null;
            private System.Collections.Generic.Dictionary<string, string> userProperties = null;
            private string documentation = null;
            
            /// <summary>
            /// Provides event data for the Get_Function_Library_Code_MAPI Invoke event. </summary>
            public partial class InvokeEventArgs : FunctionEventArgs {
                private string _RtCode;
                private short _IiFunction;
                
                /// <summary>
                /// The values are converted once, here. A null or out-of-range value for the short
                /// throws.
                /// </summary>
                internal InvokeEventArgs(Argument[] args, Argument returnValue) : 
                        base(args, returnValue) {
                    this._RtCode = ((string)(System.Convert.ChangeType(returnValue.Value, typeof(string))));
                    this._IiFunction = ((short)(System.Convert.ChangeType(args[0].Value, typeof(short))));
                }
                
                /// <summary>
                /// Gets or sets a System.String (Dexterity String) containing the Got the function library
                /// code.
                /// </summary>
                public virtual string result {
                    get {
                        return this._RtCode;
                    }
                    // Both the cache and the return Argument are updated, so a handler's change
                    // reaches the script's return value.
                    set {
                        this._RtCode = value;
                        this._returnValue.Value = ((object)(value));
                    }
                }
                
                /// <summary>
                /// Gets a System.Int16 (Dexterity Integer) containing the Function integer.
                /// </summary>
                public virtual short inParam1 {
                    get {
                        return this._IiFunction;
                    }
                }
            }
            
            /// <summary>
            /// Occurs before invocation of the Get_Function_Library_Code_MAPI script.
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal {
                add {
                    AddEventHandler(value, AttachType.BeforeOriginal);
                }
                remove {
                    // One removal path serves handlers of either attach type.
                    RemoveEventHandler(value);
                }
            }
            
            /// <summary>
            /// Occurs after invocation of the Get_Function_Library_Code_MAPI script.
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal {
                add {
                    AddEventHandler(value, AttachType.AfterOriginal);
                }
                remove {
                    RemoveEventHandler(value);
                }
            }
            
            private GetFunctionLibraryCodeMapiFunction() : 
                    base() {
            }
            
            protected override Script WrappedScript {
                get {
                    // The script is looked up by name on every access. The name must match the
                    // dictionary entry.
                    return ((Script)(root.Dictionary.Forms["SC_Logic_Object"].Functions["Get_Function_Library_Code_MAPI"]));
                }
            }
            
            /// <summary>
            /// Instance of the GetFunctionLibraryCodeMapiFunction script.
            /// </summary>
            [System.CLSCompliant(false)]
            public static GetFunctionLibraryCodeMapiFunction _Instance {
                // The instance is created lazily and then reused, so attached handlers persist
                // across calls.
                get {
                    if ((instance == null)) {
                        instance = new GetFunctionLibraryCodeMapiFunction();
                    }
                    return instance;
                }
            }
            
            /// <summary>
            /// Gets a System.Collections.Generic.Dictionary`2[[System.String],[System.String]] (Dexterity Custom) containing
            /// the user-defined properties.
            /// </summary>
            public System.Collections.Generic.Dictionary<string, string> UserProperties {
                get {
                    if ((this.userProperties == null)) {
                        this.userProperties = new System.Collections.Generic.Dictionary<string, string>();
                    }
                    return this.userProperties;
                }
            }
            
            /// <summary>
            /// Gets a System.String (Dexterity String) containing the user-defined description.
            /// </summary>
            public string Documentation {
                get {
                    if ((this.documentation == null)) {
                        this.documentation = "";
                    }
                    return this.documentation;
                }
            }
            
            /// <summary>
            /// Each handler gets a new InvokeEventArgs over the same shared arguments.
            /// </summary>
            protected override void FireInvokeEvent(Argument[] args, Argument returnValue, System.Delegate handler) {
                InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
                typedHandler(this, new InvokeEventArgs(args, returnValue));
            }
            
            /// <summary>
            /// Invokes the Get_Function_Library_Code_MAPI script. </summary>
            /// <remarks>
            /// This function has an original Dexterity script body with code that
            /// can be overridden (invoked before or after) in the host application's C#
            /// code.
            /// </remarks>
            /// <param name="IiFunction">
            /// Name: IiFunction
            /// Usage: [in]
            /// Type: System.Int16 (Dexterity short)
            /// Description: Passed to the Get_Function_Library_Code_MAPI() function as Iipassedvalue2
            /// to tell the Get_Function_Library_Code_MAPI() function which function to get the
            /// code for.
            /// </param>
            /// <returns>
            /// A System.String (Dexterity String) containing the Returns the function
            /// library code.
            /// </returns>
            public string Invoke(FieldReadOnly<short> IiFunction) {
                // Slot 0 holds the return value and slot 1 the IiFunction input. The order must
                // match the script signature.
                Argument[] args = new Argument[2];
                Field<string> RtCode = ((Field<string>)(((string)(null))));
                args[0] = this.PrimitiveToArgument<string>(RtCode);
                args[1] = this.PrimitiveToArgument<short>(IiFunction);
                // Before and after handlers run around the script body during this call.
                this.WrappedScript.Invoke(args, InvokeOptions.None);
                // Only an unanchored field has the value copied back from slot 0.
                if ((RtCode.IsAnchored == false)) {
                    RtCode.Value = ((string)(args[0].Value));
                }
                return ((string)(RtCode));
            }
        }
        
        /// <summary>
        /// Represents the Dexterity Get_Function_Library_Code_Menu script. </summary>
        public partial class GetFunctionLibraryCodeMenuFunction : FunctionBase {
            
            /// <summary>
            /// Specifies a method signature for handling the Invoke event for the Get_Function_Library_Code_Menu script. </summary>
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
            
            private static GetFunctionLibraryCodeMenuFunction instance = null;
            private System.Collections.Generic.Dictionary<string, string> userProperties = null;
            private string documentation = null;
            
            /// <summary>
            /// Provides event data for the Get_Function_Library_Code_Menu Invoke event. </summary>
            public partial class InvokeEventArgs : FunctionEventArgs {
                private string _RtCode;
                private short _IiFunction;
                
                /// <summary>
                /// The values are converted once, here. A null or out-of-range value for the short
                /// throws.
                /// </summary>
                internal InvokeEventArgs(Argument[] args, Argument returnValue) : 
                        base(args, returnValue) {
                    this._RtCode = ((string)(System.Convert.ChangeType(returnValue.Value, typeof(string))));
                    this._IiFunction = ((short)(System.Convert.ChangeType(args[0].Value, typeof(short))));
                }
                
                /// <summary>
                /// Gets or sets a System.String (Dexterity String) containing the Got the function library
                /// code.
                /// </summary>
                public virtual string result {
                    get {
                        return this._RtCode;
                    }
                    // Both the cache and the return Argument are updated, so a handler's change
                    // reaches the script's return value.
                    set {
                        this._RtCode = value;
                        this._returnValue.Value = ((object)(value));
                    }
                }
                
                /// <summary>
                /// Gets a System.Int16 (Dexterity Integer) containing the Function integer.
                /// </summary>
                public virtual short inParam1 {
                    get {
                        return this._IiFunction;
                    }
                }
            }
            
            /// <summary>
            /// Occurs before invocation of the Get_Function_Library_Code_Menu script.
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal {
                add {
                    AddEventHandler(value, AttachType.BeforeOriginal);
                }
                remove {
                    // One removal path serves handlers of either attach type.
                    RemoveEventHandler(value);
                }
            }
            
            /// <summary>
            /// Occurs after invocation of the Get_Function_Library_Code_Menu script.
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal {
                add {
                    AddEventHandler(value, AttachType.AfterOriginal);
                }
                remove {
                    RemoveEventHandler(value);
                }
            }
            
            private GetFunctionLibraryCodeMenuFunction() : 
                    base() {
            }
            
            protected override Script WrappedScript {
                get {
                    // The script is looked up by name on every access. The name must match the
                    // dictionary entry.
                    return ((Script)(root.Dictionary.Forms["SC_Logic_Object"].Functions["Get_Function_Library_Code_Menu"]));
                }
            }
            
            /// <summary>
            /// Instance of the GetFunctionLibraryCodeMenuFunction script.
            /// </summary>
            [System.CLSCompliant(false)]
            public static GetFunctionLibraryCodeMenuFunction _Instance {
                // The instance is created lazily and then reused, so attached handlers persist
                // across calls.
                get {
                    if ((instance == null)) {
                        instance = new GetFunctionLibraryCodeMenuFunction();
                    }
                    return instance;
                }
            }
            
            /// <summary>
            /// Gets a System.Collections.Generic.Dictionary`2[[System.String],[System.String]] (Dexterity Custom) containing
            /// the user-defined properties.
            /// </summary>
            public System.Collections.Generic.Dictionary<string, string> UserProperties {
                get {
                    if ((this.userProperties == null)) {
                        this.userProperties = new System.Collections.Generic.Dictionary<string, string>();
                    }
                    return this.userProperties;
                }
            }
            
            /// <summary>
            /// Gets a System.String (Dexterity String) containing the user-defined description.
            /// </summary>
            public string Documentation {
                get {
                    if ((this.documentation == null)) {
                        this.documentation = "";
                    }
                    return this.documentation;
                }
            }
            
            /// <summary>
            /// Each handler gets a new InvokeEventArgs over the same shared arguments.
            /// </summary>
            protected override void FireInvokeEvent(Argument[] args, Argument returnValue, System.Delegate handler) {
                InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
                typedHandler(this, new InvokeEventArgs(args, returnValue));
            }
            
            /// <summary>
            /// Invokes the Get_Function_Library_Code_Menu script. </summary>
            /// <remarks>
            /// This function has an original Dexterity script body with code that
            /// can be overridden (invoked before or after) in the host application's C#
            /// code.
            /// </remarks>
            /// <param name="IiFunction">
            /// Name: IiFunction
            /// Usage: [in]
            /// Type: System.Int16 (Dexterity short)
            /// Description: Passed to the Get_Function_Library_Code_Menu() function as Iipassedvalue2
            /// to tell the Get_Function_Library_Code_Menu() function which function to get the
            /// code for.
            /// </param>
            /// <returns>
            /// A System.String (Dexterity String) containing the Returns the function
            /// library code.
            /// </returns>
            public string Invoke(FieldReadOnly<short> IiFunction) {
                // Slot 0 holds the return value and slot 1 the IiFunction input. The order must
                // match the script signature.
                Argument[] args = new Argument[2];
                Field<string> RtCode = ((Field<string>)(((string)(null))));
                args[0] = this.PrimitiveToArgument<string>(RtCode);
                args[1] = this.PrimitiveToArgument<short>(IiFunction);
                // Before and after handlers run around the script body during this call.
                this.WrappedScript.Invoke(args, InvokeOptions.None);
                // Only an unanchored field has the value copied back from slot 0.
                if ((RtCode.IsAnchored == false)) {
                    RtCode.Value = ((string)(args[0].Value));
                }
                return ((string)(RtCode));
            }
        }
        
        /// <summary>
        /// Represents the Dexterity Get_Function_Library_Code_Menubar script. </summary>
        public partial class GetFunctionLibraryCodeMenubarFunction : FunctionBase {
            
            /// <summary>
            /// Specifies a method signature for handling the Invoke event for the Get_Function_Library_Code_Menubar script. </summary>
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
            
            private static GetFunctionLibraryCodeMenubarFunction instance = null;
            private System.Collections.Generic.Dictionary<string, string> userProperties = null;
            private string documentation = null;
            
            /// <summary>
            /// Provides event data for the Get_Function_Library_Code_Menubar Invoke event. </summary>
            public partial class InvokeEventArgs : FunctionEventArgs {
                private string _RtCode;
                private short _IiFunction;
                
                /// <summary>
                /// The values are converted once, here. A null or out-of-range value for the short
                /// throws.
                /// </summary>
                internal InvokeEventArgs(Argument[] args, Argument returnValue) : 
                        base(args, returnValue) {
                    this._RtCode = ((string)(System.Convert.ChangeType(returnValue.Value, typeof(string))));
                    this._IiFunction = ((short)(System.Convert.ChangeType(args[0].Value, typeof(short))));
                }
                
                /// <summary>
                /// Gets or sets a System.String (Dexterity String) containing the Got the function library
                /// code.
                /// </summary>
                public virtual string result {
                    get {
                        return this._RtCode;
                    }
                    // Both the cache and the return Argument are updated, so a handler's change
                    // reaches the script's return value.
                    set {
                        this._RtCode = value;
                        this._returnValue.Value = ((object)(value));
                    }
                }
                
                /// <summary>
                /// Gets a System.Int16 (Dexterity Integer) containing the Function integer.
                /// </summary>
                public virtual short inParam1 {
                    get {
                        return this._IiFunction;
                    }
                }
            }
            
            /// <summary>
            /// Occurs before invocation of the Get_Function_Library_Code_Menubar script.
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal {
                add {
                    AddEventHandler(value, AttachType.BeforeOriginal);
                }
                remove {
                    // One removal path serves handlers of either attach type.
                    RemoveEventHandler(value);
                }
            }
            
            /// <summary>
            /// Occurs after invocation of the Get_Function_Library_Code_Menubar script.
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal {
                add {
                    AddEventHandler(value, AttachType.AfterOriginal);
                }
                remove {
                    RemoveEventHandler(value);
                }
            }
            
            private GetFunctionLibraryCodeMenubarFunction() : 
                    base() {
            }
            
            protected override Script WrappedScript {
                get {
                    // The script is looked up by name on every access. The name must match the
                    // dictionary entry.
                    return ((Script)(root.Dictionary.Forms["SC_Logic_Object"].Functions["Get_Function_Library_Code_Menubar"]));
                }
            }
            
            /// <summary>
            /// Instance of the GetFunctionLibraryCodeMenubarFunction script.
            /// </summary>
            [System.CLSCompliant(false)]
            public static GetFunctionLibraryCodeMenubarFunction _Instance {
                // The instance is created lazily and then reused, so attached handlers persist
                // across calls.
                get {
                    if ((instance == null)) {
                        instance = new GetFunctionLibraryCodeMenubarFunction();
                    }
                    return instance;
                }
            }
            
            /// <summary>
            /// Gets a System.Collections.Generic.Dictionary`2[[System.String],[System.String]] (Dexterity Custom) containing
            /// the user-defined properties.
            /// </summary>
            public System.Collections.Generic.Dictionary<string, string> UserProperties {
                get {
                    if ((this.userProperties == null)) {
                        this.userProperties = new System.Collections.Generic.Dictionary<string, string>();
                    }
                    return this.userProperties;
                }
            }
            
            /// <summary>
            /// Gets a System.String (Dexterity String) containing the user-defined description.
            /// </summary>
            public string Documentation {
                get {
                    if ((this.documentation == null)) {
                        this.documentation = "";
                    }
                    return this.documentation;
                }
            }
            
            /// <summary>
            /// Each handler gets a new InvokeEventArgs over the same shared arguments.
            /// </summary>
            protected override void FireInvokeEvent(Argument[] args, Argument returnValue, System.Delegate handler) {
                InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
                typedHandler(this, new InvokeEventArgs(args, returnValue));
            }
            
            /// <summary>
            /// Invokes the Get_Function_Library_Code_Menubar script. </summary>
            /// <remarks>
            /// This function has an original Dexterity script body with code that
            /// can be overridden (invoked before or after) in the host application's C#
            /// code.
            /// </remarks>
            /// <param name="IiFunction">
            /// Name: IiFunction
            /// Usage: [in]
            /// Type: System.Int16 (Dexterity short)
            /// Description: Passed to the Get_Function_Library_Code_Menubar() function as
            /// Iipassedvalue2 to tell the Get_Function_Library_Code_Menubar() function which function
            /// to get the code for.
            /// </param>
            /// <returns>
            /// A System.String (Dexterity String) containing the Returns the function
            /// library code.
            /// </returns>
            public string Invoke(FieldReadOnly<short> IiFunction) {
                // Slot 0 holds the return value and slot 1 the IiFunction input. The order must
                // match the script signature.
                Argument[] args = new Argument[2];
                Field<string> RtCode = ((Field<string>)(((string)(null))));
                args[0] = this.PrimitiveToArgument<string>(RtCode);
                args[1] = this.PrimitiveToArgument<short>(IiFunction);
                // Before and after handlers run around the script body during this call.
                this.WrappedScript.Invoke(args, InvokeOptions.None);
                // Only an unanchored field has the value copied back from slot 0.
                if ((RtCode.IsAnchored == false)) {
                    RtCode.Value = ((string)(args[0].Value));
                }
                return ((string)(RtCode));
            }
        }
        
        /// <summary>
        /// Represents the Dexterity Get_Function_Library_Code_OLE script. </summary>
        public partial class GetFunctionLibraryCodeOleFunction : FunctionBase {
            
            /// <summary>
            /// Specifies a method signature for handling the Invoke event for the Get_Function_Library_Code_OLE script. </summary>
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
            
            private static GetFunctionLibraryCodeOleFunction instance = null;
            private System.Collections.Generic.Dictionary<string, string> userProperties = null;
            private string documentation = null;
            
            /// <summary>
            /// Provides event data for the Get_Function_Library_Code_OLE Invoke event. </summary>
            public partial class InvokeEventArgs : FunctionEventArgs {
                private string _RtCode;
                private short _IiFunction;
                
                /// <summary>
                /// The values are converted once, here. A null or out-of-range value for the short
                /// throws.
                /// </summary>
                internal InvokeEventArgs(Argument[] args, Argument returnValue) : 
                        base(args, returnValue) {
                    this._RtCode = ((string)(System.Convert.ChangeType(returnValue.Value, typeof(string))));
                    this._IiFunction = ((short)(System.Convert.ChangeType(args[0].Value, typeof(short))));
                }
                
                /// <summary>
                /// Gets or sets a System.String (Dexterity String) containing the Got the function library
                /// code.
                /// </summary>
                public virtual string result {
                    get {
                        return this._RtCode;
                    }
                    // Both the cache and the return Argument are updated, so a handler's change
                    // reaches the script's return value.
                    set {
                        this._RtCode = value;
                        this._returnValue.Value = ((object)(value));
                    }
                }
                
                /// <summary>
                /// Gets a System.Int16 (Dexterity Integer) containing the Function integer.
                /// </summary>
                public virtual short inParam1 {
                    get {
                        return this._IiFunction;
                    }
                }
            }
            
            /// <summary>
            /// Occurs before invocation of the Get_Function_Library_Code_OLE script.
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal {
                add {
                    AddEventHandler(value, AttachType.BeforeOriginal);
                }
                remove {
                    // One removal path serves handlers of either attach type.
                    RemoveEventHandler(value);
                }
            }
            
            /// <summary>
            /// Occurs after invocation of the Get_Function_Library_Code_OLE script.
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal {
                add {
                    AddEventHandler(value, AttachType.AfterOriginal);
                }
                remove {
                    RemoveEventHandler(value);
                }
            }
            
            private GetFunctionLibraryCodeOleFunction() : 
                    base() {
            }
            
            protected override Script WrappedScript {
                get {
                    // The script is looked up by name on every access. The name must match the
                    // dictionary entry.
                    return ((Script)(root.Dictionary.Forms["SC_Logic_Object"].Functions["Get_Function_Library_Code_OLE"]));
                }
            }
            
            /// <summary>
            /// Instance of the GetFunctionLibraryCodeOleFunction script.
            /// </summary>
            [System.CLSCompliant(false)]
            public static GetFunctionLibraryCodeOleFunction _Instance {
                // The instance is created lazily and then reused, so attached handlers persist
                // across calls.
                get {
                    if ((instance == null)) {
                        instance = new GetFunctionLibraryCodeOleFunction();
                    }
                    return instance;
                }
            }
            
            /// <summary>
            /// Gets a System.Collections.Generic.Dictionary`2[[System.String],[System.String]] (Dexterity Custom) containing
            /// the user-defined properties.
            /// </summary>
            public System.Collections.Generic.Dictionary<string, string> UserProperties {
                get {
                    if ((this.userProperties == null)) {
                        this.userProperties = new System.Collections.Generic.Dictionary<string, string>();
                    }
                    return this.userProperties;
                }
            }
            
            /// <summary>
            /// Gets a System.String (Dexterity String) containing the user-defined description.
            /// </summary>
            public string Documentation {
                get {
                    if ((this.documentation == null)) {
                        this.documentation = "";
                    }
                    return this.documentation;
                }
            }
            
            /// <summary>
            /// Each handler gets a new InvokeEventArgs over the same shared arguments.
            /// </summary>
            protected override void FireInvokeEvent(Argument[] args, Argument returnValue, System.Delegate handler) {
                InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
                typedHandler(this, new InvokeEventArgs(args, returnValue));
            }
            
            /// <summary>
            /// Invokes the Get_Function_Library_Code_OLE script. </summary>
            /// <remarks>
            /// This function has an original Dexterity script body with code that
            /// can be overridden (invoked before or after) in the host application's C#
            /// code.
            /// </remarks>
            /// <param name="IiFunction">
            /// Name: IiFunction
            /// Usage: [in]
            /// Type: System.Int16 (Dexterity short)
            /// Description: Passed to the Get_Function_Library_Code_OLE() function as Iipassedvalue2
            /// to tell the Get_Function_Library_Code_OLE() function which function to get the
            /// code for.
            /// </param>
            /// <returns>
            /// A System.String (Dexterity String) containing the Returns the function
            /// library code.
            /// </returns>
            public string Invoke(FieldReadOnly<short> IiFunction) {
                // Slot 0 holds the return value and slot 1 the IiFunction input. The order must
                // match the script signature.
                Argument[] args = new Argument[2];
                Field<string> RtCode = ((Field<string>)(((string)(null))));
                args[0] = this.PrimitiveToArgument<string>(RtCode);
                args[1] = this.PrimitiveToArgument<short>(IiFunction);
                // Before and after handlers run around the script body during this call.
                this.WrappedScript.Invoke(args, InvokeOptions.None);
                // Only an unanchored field has the value copied back from slot 0.
                if ((RtCode.IsAnchored == false)) {
                    RtCode.Value = ((string)(args[0].Value));
                }
                return ((string)(RtCode));
            }
        }
        
        /// <summary>
        /// Represents the Dexterity Get_Function_Library_Code_Path script. </summary>
        public partial class GetFunctionLibraryCodePathFunction : FunctionBase {
            
            private static GetFunctionLibraryCodePathFunction instance = null;
            private System.Collections.Generic.Dictionary<string, string> userProperties = null;
            private string documentation = null;
            
            /// <summary>
            /// Occurs before invocation of the Get_Function_Library_Code_Path script.
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal {
                add {
                    AddEventHandler(value, AttachType.BeforeOriginal);
                }
                remove {
                    // One removal path serves handlers of either attach type.
                    RemoveEventHandler(value);
                }
            }
            
            /// <summary>
            /// Occurs after invocation of the Get_Function_Library_Code_Path script.
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal {
                add {
                    AddEventHandler(value, AttachType.AfterOriginal);
                }
                remove {
                    RemoveEventHandler(value);
                }
            }
            
            private GetFunctionLibraryCodePathFunction() : 
                    base() {
            }
            
            protected override Script WrappedScript {
                get {
                    // The script is looked up by name on every access. The name must match the
                    // dictionary entry.
                    return ((Script)(root.Dictionary.Forms["SC_Logic_Object"].Functions["Get_Function_Library_Code_Path"]));
                }
            }
            
            /// <summary>
            /// Instance of the GetFunctionLibraryCodePathFunction script.
            /// </summary>
            [System.CLSCompliant(false)]
            public static GetFunctionLibraryCodePathFunction _Instance {
                // The instance is created lazily and then reused, so attached handlers persist
                // across calls.
                get {
                    if ((instance == null)) {
                        instance = new GetFunctionLibraryCodePathFunction();
                    }
                    return instance;
                }
            }
            
            /// <summary>
            /// Gets a System.Collections.Generic.Dictionary`2[[System.String],[System.String]] (Dexterity Custom) containing
            /// the user-defined properties.
            /// </summary>
            public System.Collections.Generic.Dictionary<string, string> UserProperties {
                get {
                    // The dictionary is created on first read, so callers never get null.
                    if ((this.userProperties == null)) {
                        this.userProperties = new System.Collections.Generic.Dictionary<string, string>();
                    }
                    return this.userProperties;
                }
            }
            
            /// <summary>
            /// Gets a System.String (Dexterity String) containing the user-defined description.
            /// </summary>
            public string Documentation {
                get {
                    // A null description is reported as an empty string.
                    if ((this.documentation == null)) {
                        this.documentation = "";
                    }
                    return this.documentation;
                }
            }
            
            /// <summary>
            /// Each handler gets a new InvokeEventArgs built from the arguments passed to the
            /// script.
            /// </summary>
            protected override void FireInvokeEvent(Argument[] args, Argument returnValue, System.Delegate handler) {
                InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
                typedHandler(this, new InvokeEventArgs(args, returnValue));
            }
        }
    }
}
