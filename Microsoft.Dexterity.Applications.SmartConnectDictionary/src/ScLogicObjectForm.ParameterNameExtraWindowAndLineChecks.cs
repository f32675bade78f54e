/*
 * Wraps three Dexterity script functions of the SC_Logic_Object form as .NET classes and lists the
 * form's function wrappers on FormFunctions. A caller takes a wrapper's shared instance and calls
 * Invoke with read-only fields; Invoke packs them into an Argument array with the boolean result
 * in slot 0, looks up the script by form and function name, runs it, and reads the result back.
 * Handlers attached through InvokeBeforeOriginal or InvokeAfterOriginal are registered with the
 * base class for Before or After, and FireInvokeEvent hands each one a typed InvokeEventArgs built
 * from the raw arguments. Each wrapper also keeps its own lazily created UserProperties and
 * Documentation.
 */
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
    
    
    public partial class ScLogicObjectForm : FormProxy, System.IDisposable {
        
        public partial class IsParameterNameValidFunction : FunctionBase {
            
            /// <summary>
            /// The script is looked up by name on every access, not cached. Renaming the Dexterity
            /// form or function therefore breaks this lookup at run time, and nothing here catches
            /// that at compile time.
            /// </summary>
            protected override Microsoft.Dexterity.Bridge.Script WrappedScript {
                get {
                    return this.root.Dictionary.Forms["SC_Logic_Object"].Functions["Is_Parameter_Name_Valid"];
                }
            }
            
            /// <summary>
            /// Lazily created on first read and then reused. Every caller therefore shares one
            /// wrapper, its event subscriptions, its UserProperties and its Documentation.
            /// </summary>
            [System.CLSCompliantAttribute(false)]
            public static IsParameterNameValidFunction _Instance {
                get {
                    if ((instance == null)) {
                        instance = new IsParameterNameValidFunction();
                    }
                    return instance;
                }
            }
            
            /// <summary>
            /// Never returns null. An empty dictionary is created on first read and kept, so
            /// entries added by one caller are seen by every other user of the shared instance.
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
            /// Falls back to an empty string on first read, so callers can use the value without a
            /// null check.
            /// </summary>
            public string Documentation {
                get {
                    if ((this.documentation == null)) {
                        this.documentation = @"";
                    }
                    return this.documentation;
                }
            }
            
            /// <summary>
            /// Called with each attached delegate in turn. The cast throws InvalidCastException for
            /// any delegate that is not this class's InvokeEventHandler, and each call receives a
            /// freshly built InvokeEventArgs.
            /// </summary>
            protected override void FireInvokeEvent(Microsoft.Dexterity.Bridge.Argument[] args, Microsoft.Dexterity.Bridge.Argument returnValue, System.Delegate handler) {
                InvokeEventHandler h = ((InvokeEventHandler)(handler));
                h(this, new InvokeEventArgs(args, returnValue));
            }
            
            /// <summary>
            /// Runs the Dexterity Is_Parameter_Name_Valid function for a logic task type and a
            /// parameter name and returns the boolean it produced. Both inputs are only read into
            /// arguments; the script can change nothing but the result slot.
            /// </summary>
            public bool Invoke(FieldReadOnly<short> IiLogicTaskType, FieldReadOnly<string> IsParameterName) {
                // Three slots: 0 holds the result, 1 the task type and 2 the parameter name. The
                // result must come first because it is read back from args[0] after the call.
                Microsoft.Dexterity.Bridge.Argument[] args = new Microsoft.Dexterity.Bridge.Argument[3];
                // The result starts as false, so false is returned if the script never assigns it.
                Microsoft.Dexterity.Bridge.Field<bool> RbIsValid = false;
                args[0] = PrimitiveToArgument<bool>(RbIsValid);
                args[1] = PrimitiveToArgument<short>(IiLogicTaskType);
                args[2] = PrimitiveToArgument<string>(IsParameterName);
                // default(InvokeOptions) runs the script with no special options. It writes its
                // result into the Argument in args[0], not into RbIsValid directly.
                this.WrappedScript.Invoke(args, default(Microsoft.Dexterity.Bridge.InvokeOptions));
                // The script's value is copied from args[0] into the field only when the field is
                // not anchored. Otherwise the field's own value is left as it is.
                if ((RbIsValid.IsAnchored == false)) {
                    RbIsValid.Value = ((bool)(args[0].Value));
                }
                // The Field<bool> is converted to a plain bool for the caller.
                return ((bool)(RbIsValid));
            }
            
            /// <summary>
            /// Typed view of one invocation, given to Before and After handlers. The result is
            /// taken from the separate returnValue Argument, and the inputs are taken from args
            /// starting at index 0.
            /// </summary>
            public class InvokeEventArgs : FunctionEventArgs {
                
                private bool _RbIsValid;
                
                private short _IiLogicTaskType;
                
                private string _IsParameterName;
                
                internal InvokeEventArgs(Microsoft.Dexterity.Bridge.Argument[] args, Microsoft.Dexterity.Bridge.Argument returnValue) : 
                        base(args, returnValue) {
                    // Convert.ChangeType converts whatever the Argument holds to bool. A null
                    // value would raise InvalidCastException here, before any handler runs.
                    this._RbIsValid = ((bool)(System.Convert.ChangeType(returnValue.Value, typeof(bool))));
                    // Conversion to short throws OverflowException for values outside -32768 to
                    // 32767. A stored 40000, for example, would fail here, while 12 would pass
                    // through unchanged.
                    this._IiLogicTaskType = ((short)(System.Convert.ChangeType(args[0].Value, typeof(short))));
                    this._IsParameterName = ((string)(System.Convert.ChangeType(args[1].Value, typeof(string))));
                }
                
                /// <summary>
                /// The setter updates both the cached copy and the underlying return Argument. A
                /// handler that assigns result therefore changes the value held by that Argument,
                /// not just what later reads of this property return.
                /// </summary>
                public virtual bool result {
                    get {
                        return this._RbIsValid;
                    }
                    set {
                        this._RbIsValid = value;
                        _returnValue.Value = value;
                    }
                }
                
                /// <summary>
                /// Read-only: the copy was taken in the constructor, so it reflects the argument as
                /// it stood when these event args were built.
                /// </summary>
                public virtual short inParam1 {
                    get {
                        return this._IiLogicTaskType;
                    }
                }
                
                public virtual string inParam2 {
                    get {
                        return this._IsParameterName;
                    }
                }
            }
            
            /// <summary>
            /// The handler type FireInvokeEvent casts every attached delegate to. Subscribers must
            /// match this signature.
            /// </summary>
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
        }
        
        /// <summary>
        /// Wraps the Dexterity Is_Extra_Window_Open function. It takes an extender type, an
        /// extender id and a window number and returns a boolean, following the same pattern as the
        /// other wrappers with one more input.
        /// </summary>
        public class IsExtraWindowOpenFunction : FunctionBase {
            
            /// <summary>
            /// Backing store for _Instance. It stays null until the first read of that property.
            /// </summary>
            private static IsExtraWindowOpenFunction instance;
            
            /// <summary>
            /// Created on first read of UserProperties and never reset afterwards.
            /// </summary>
            private System.Collections.Generic.Dictionary<string, string> userProperties;
            
            private string documentation;
            
            /// <summary>
            /// Handlers added here are registered with AttachType.Before, so they run ahead of the
            /// Dexterity function's own script.
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal {
                add {
                    this.AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.Before);
                }
                // Removal passes only the handler, with no Before or After, unlike adding.
                remove {
                    this.RemoveEventHandler(value);
                }
            }
            
            /// <summary>
            /// Handlers added here are registered with AttachType.After, so they run once the
            /// original script has finished.
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal {
                add {
                    this.AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.After);
                }
                remove {
                    this.RemoveEventHandler(value);
                }
            }

            /// <summary>
            /// Private, so _Instance is the only way to obtain this wrapper.
            /// </summary>
            private IsExtraWindowOpenFunction() {
            }
            
            /// <summary>
            /// Resolves Is_Extra_Window_Open on SC_Logic_Object through the root dictionary each
            /// time it is read.
            /// </summary>
            protected override Microsoft.Dexterity.Bridge.Script WrappedScript {
                get {
                    return this.root.Dictionary.Forms["SC_Logic_Object"].Functions["Is_Extra_Window_Open"];
                }
            }
            
            /// <summary>
            /// Creates the wrapper on first use and reuses it afterwards. Both events share that
            /// one object, as do all callers.
            /// </summary>
            [System.CLSCompliantAttribute(false)]
            public static IsExtraWindowOpenFunction _Instance {
                get {
                    if ((instance == null)) {
                        instance = new IsExtraWindowOpenFunction();
                    }
                    return instance;
                }
            }
            
            public System.Collections.Generic.Dictionary<string, string> UserProperties {
                get {
                    if ((this.userProperties == null)) {
                        this.userProperties = new System.Collections.Generic.Dictionary<string, string>();
                    }
                    return this.userProperties;
                }
            }
            
            public string Documentation {
                get {
                    if ((this.documentation == null)) {
                        this.documentation = @"";
                    }
                    return this.documentation;
                }
            }
            
            /// <summary>
            /// Each call builds a new InvokeEventArgs, so handlers do not share cached values. Only
            /// changes made through result reach the return Argument.
            /// </summary>
            protected override void FireInvokeEvent(Microsoft.Dexterity.Bridge.Argument[] args, Microsoft.Dexterity.Bridge.Argument returnValue, System.Delegate handler) {
                InvokeEventHandler h = ((InvokeEventHandler)(handler));
                h(this, new InvokeEventArgs(args, returnValue));
            }
            
            /// <summary>
            /// Runs Is_Extra_Window_Open with three read-only inputs and returns the window-open
            /// flag. It is false unless the script sets it.
            /// </summary>
            public bool Invoke(FieldReadOnly<short> IiExtenderType, FieldReadOnly<string> IsExtenderId, FieldReadOnly<short> IiWindowNumber) {
                // Four slots: 0 for the result, then extender type, extender id and window number
                // at 1, 2 and 3, in the order the script's parameters expect.
                Microsoft.Dexterity.Bridge.Argument[] args = new Microsoft.Dexterity.Bridge.Argument[4];
                Microsoft.Dexterity.Bridge.Field<bool> RbIsWindowOpen = false;
                args[0] = PrimitiveToArgument<bool>(RbIsWindowOpen);
                args[1] = PrimitiveToArgument<short>(IiExtenderType);
                args[2] = PrimitiveToArgument<string>(IsExtenderId);
                args[3] = PrimitiveToArgument<short>(IiWindowNumber);
                this.WrappedScript.Invoke(args, default(Microsoft.Dexterity.Bridge.InvokeOptions));
                // The script's result is adopted from args[0] only for an unanchored field. An
                // anchored field keeps its own value.
                if ((RbIsWindowOpen.IsAnchored == false)) {
                    RbIsWindowOpen.Value = ((bool)(args[0].Value));
                }
                return ((bool)(RbIsWindowOpen));
            }
            
            /// <summary>
            /// Exposes the three inputs as inParam1 to inParam3 and the boolean as result, each
            /// converted once when the args are built.
            /// </summary>
            public class InvokeEventArgs : FunctionEventArgs {
                
                private bool _RbIsWindowOpen;
                
                private short _IiExtenderType;
                
                private string _IsExtenderId;
                
                private short _IiWindowNumber;
                
                internal InvokeEventArgs(Microsoft.Dexterity.Bridge.Argument[] args, Microsoft.Dexterity.Bridge.Argument returnValue) : 
                        base(args, returnValue) {
                    // The result comes from returnValue, not from args, so it stays independent of
                    // the input slot positions read below.
                    this._RbIsWindowOpen = ((bool)(System.Convert.ChangeType(returnValue.Value, typeof(bool))));
                    this._IiExtenderType = ((short)(System.Convert.ChangeType(args[0].Value, typeof(short))));
                    // Converting to string gives null for a null Argument value rather than
                    // throwing. The window number that follows must still convert to short.
                    this._IsExtenderId = ((string)(System.Convert.ChangeType(args[1].Value, typeof(string))));
                    this._IiWindowNumber = ((short)(System.Convert.ChangeType(args[2].Value, typeof(short))));
                }
                
                /// <summary>
                /// Assigning result writes through to the return Argument as well as the cached
                /// field.
                /// </summary>
                public virtual bool result {
                    get {
                        return this._RbIsWindowOpen;
                    }
                    set {
                        this._RbIsWindowOpen = value;
                        _returnValue.Value = value;
                    }
                }
                
                public virtual short inParam1 {
                    get {
                        return this._IiExtenderType;
                    }
                }
                
                public virtual string inParam2 {
                    get {
                        return this._IsExtenderId;
                    }
                }
                
                /// <summary>
                /// The window number as a short copy. Changing the Argument afterwards does not
                /// update this value.
                /// </summary>
                public virtual short inParam3 {
                    get {
                        return this._IiWindowNumber;
                    }
                }
            }
            
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
        }

        /// <summary>
        /// Wraps the Dexterity Is_Line_Event function. It takes a single event type and returns
        /// whether the script reports it as a line event.
        /// </summary>
        public class IsLineEventFunction : FunctionBase {
            
            /// <summary>
            /// Null until _Instance is first read, then holds the one shared wrapper.
            /// </summary>
            private static IsLineEventFunction instance;
            
            private System.Collections.Generic.Dictionary<string, string> userProperties;
            
            private string documentation;
            
            /// <summary>
            /// Before handlers run ahead of the original Is_Line_Event script.
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal {
                add {
                    this.AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.Before);
                }
                remove {
                    this.RemoveEventHandler(value);
                }
            }
            
            /// <summary>
            /// After handlers run once the original Is_Line_Event script has finished.
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal {
                add {
                    this.AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.After);
                }
                remove {
                    this.RemoveEventHandler(value);
                }
            }

            /// <summary>
            /// Private, so callers go through _Instance.
            /// </summary>
            private IsLineEventFunction() {
            }
            
            /// <summary>
            /// Looked up by the names SC_Logic_Object and Is_Line_Event on each read.
            /// </summary>
            protected override Microsoft.Dexterity.Bridge.Script WrappedScript {
                get {
                    return this.root.Dictionary.Forms["SC_Logic_Object"].Functions["Is_Line_Event"];
                }
            }
            
            /// <summary>
            /// Reads after the first return the same object, so subscriptions made through one
            /// reference are shared by all.
            /// </summary>
            [System.CLSCompliantAttribute(false)]
            public static IsLineEventFunction _Instance {
                get {
                    if ((instance == null)) {
                        instance = new IsLineEventFunction();
                    }
                    return instance;
                }
            }
            
            /// <summary>
            /// A new empty dictionary is created on first read.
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
            /// An empty string stands in until something assigns the backing field.
            /// </summary>
            public string Documentation {
                get {
                    if ((this.documentation == null)) {
                        this.documentation = @"";
                    }
                    return this.documentation;
                }
            }
            
            /// <summary>
            /// Casts each handler to this class's own InvokeEventHandler. Handlers for the other
            /// wrappers' delegate types would fail the cast.
            /// </summary>
            protected override void FireInvokeEvent(Microsoft.Dexterity.Bridge.Argument[] args, Microsoft.Dexterity.Bridge.Argument returnValue, System.Delegate handler) {
                InvokeEventHandler h = ((InvokeEventHandler)(handler));
                h(this, new InvokeEventArgs(args, returnValue));
            }
            
            /// <summary>
            /// Runs Is_Line_Event for one event type and returns its boolean result. The result is
            /// false when the script leaves it unset.
            /// </summary>
            public bool Invoke(FieldReadOnly<short> IiEventType) {
                // Two slots: the result at 0 and the event type at 1.
                Microsoft.Dexterity.Bridge.Argument[] args = new Microsoft.Dexterity.Bridge.Argument[2];
                Microsoft.Dexterity.Bridge.Field<bool> RbIsLineEvent = false;
                args[0] = PrimitiveToArgument<bool>(RbIsLineEvent);
                args[1] = PrimitiveToArgument<short>(IiEventType);
                this.WrappedScript.Invoke(args, default(Microsoft.Dexterity.Bridge.InvokeOptions));
                // The value the script left in args[0] is copied back only for an unanchored
                // field.
                if ((RbIsLineEvent.IsAnchored == false)) {
                    RbIsLineEvent.Value = ((bool)(args[0].Value));
                }
                return ((bool)(RbIsLineEvent));
            }
            
            /// <summary>
            /// Smallest of the three event-arg types: one input and the result.
            /// </summary>
            public class InvokeEventArgs : FunctionEventArgs {
                
                private bool _RbIsLineEvent;
                
                private short _IiEventType;
                
                internal InvokeEventArgs(Microsoft.Dexterity.Bridge.Argument[] args, Microsoft.Dexterity.Bridge.Argument returnValue) : 
                        base(args, returnValue) {
                    // Null or non-boolean return values fail here through Convert.ChangeType,
                    // before the handler is called.
                    this._RbIsLineEvent = ((bool)(System.Convert.ChangeType(returnValue.Value, typeof(bool))));
                    // An event type outside the short range, such as 70000, throws
                    // OverflowException instead of being truncated.
                    this._IiEventType = ((short)(System.Convert.ChangeType(args[0].Value, typeof(short))));
                }
                
                /// <summary>
                /// The setter keeps the cached field and the return Argument in step.
                /// </summary>
                public virtual bool result {
                    get {
                        return this._RbIsLineEvent;
                    }
                    set {
                        this._RbIsLineEvent = value;
                        _returnValue.Value = value;
                    }
                }
                
                /// <summary>
                /// The event type as it was converted when these args were built.
                /// </summary>
                public virtual short inParam1 {
                    get {
                        return this._IiEventType;
                    }
                }
            }
            
            /// <summary>
            /// Signature required of Before and After handlers on IsLineEventFunction.
            /// </summary>
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
        }
        
        public partial class FormFunctions {
            
            /// <summary>
            /// Protected internal, so code outside the assembly cannot create a FormFunctions
            /// directly, only derived types can.
            /// </summary>
            protected internal FormFunctions() {
            }
            
            /// <summary>
            /// Every property here returns the shared _Instance of its wrapper class. The attribute
            /// records the Dexterity function name the property stands for, here Add_Quotes.
            /// </summary>
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Add_Quotes")]
            public AddQuotesFunction AddQuotes {
                get {
                    return AddQuotesFunction._Instance;
                }
            }
            
            /// <summary>
            /// Returns the same wrapper object on every read. Keeping a reference to it is
            /// equivalent to reading this property again.
            /// </summary>
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Get_Condition_Description")]
            public GetConditionDescriptionFunction GetConditionDescription {
                get {
                    return GetConditionDescriptionFunction._Instance;
                }
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Get_Date_Option_Description")]
            public GetDateOptionDescriptionFunction GetDateOptionDescription {
                get {
                    return GetDateOptionDescriptionFunction._Instance;
                }
            }
            
            /// <summary>
            /// Get_Date_Value maps to GetDateValueFunction. Its Invoke signature is defined in that
            /// class, not here.
            /// </summary>
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Get_Date_Value")]
            public GetDateValueFunction GetDateValue {
                get {
                    return GetDateValueFunction._Instance;
                }
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Get_Event_Name")]
            public GetEventNameFunction GetEventName {
                get {
                    return GetEventNameFunction._Instance;
                }
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Get_Field_Value")]
            public GetFieldValueFunction GetFieldValue {
                get {
                    return GetFieldValueFunction._Instance;
                }
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Get_Function_Library_Code")]
            public GetFunctionLibraryCodeFunction GetFunctionLibraryCode {
                get {
                    return GetFunctionLibraryCodeFunction._Instance;
                }
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Get_Function_Library_Code_Activity")]
            public GetFunctionLibraryCodeActivityFunction GetFunctionLibraryCodeActivity {
                get {
                    return GetFunctionLibraryCodeActivityFunction._Instance;
                }
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Get_Function_Library_Code_Autocomplete")]
            public GetFunctionLibraryCodeAutocompleteFunction GetFunctionLibraryCodeAutocomplete {
                get {
                    return GetFunctionLibraryCodeAutocompleteFunction._Instance;
                }
            }
            
            /// <summary>
            /// The .NET name uses Com for the upper-case COM in the Dexterity name. The attribute
            /// keeps the exact original spelling.
            /// </summary>
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Get_Function_Library_Code_COM")]
            public GetFunctionLibraryCodeComFunction GetFunctionLibraryCodeCom {
                get {
                    return GetFunctionLibraryCodeComFunction._Instance;
                }
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Get_Function_Library_Code_Color")]
            public GetFunctionLibraryCodeColorFunction GetFunctionLibraryCodeColor {
                get {
                    return GetFunctionLibraryCodeColorFunction._Instance;
                }
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Get_Function_Library_Code_Command")]
            public GetFunctionLibraryCodeCommandFunction GetFunctionLibraryCodeCommand {
                get {
                    return GetFunctionLibraryCodeCommandFunction._Instance;
                }
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Get_Function_Library_Code_Command_Bar")]
            public GetFunctionLibraryCodeCommandBarFunction GetFunctionLibraryCodeCommandBar {
                get {
                    return GetFunctionLibraryCodeCommandBarFunction._Instance;
                }
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Get_Function_Library_Code_Command_List")]
            public GetFunctionLibraryCodeCommandListFunction GetFunctionLibraryCodeCommandList {
                get {
                    return GetFunctionLibraryCodeCommandListFunction._Instance;
                }
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Get_Function_Library_Code_Currency")]
            public GetFunctionLibraryCodeCurrencyFunction GetFunctionLibraryCodeCurrency {
                get {
                    return GetFunctionLibraryCodeCurrencyFunction._Instance;
                }
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Get_Function_Library_Code_Defaults")]
            public GetFunctionLibraryCodeDefaultsFunction GetFunctionLibraryCodeDefaults {
                get {
                    return GetFunctionLibraryCodeDefaultsFunction._Instance;
                }
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Get_Function_Library_Code_Dexterity")]
            public GetFunctionLibraryCodeDexterityFunction GetFunctionLibraryCodeDexterity {
                get {
                    return GetFunctionLibraryCodeDexterityFunction._Instance;
                }
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Get_Function_Library_Code_Dictionary")]
            public GetFunctionLibraryCodeDictionaryFunction GetFunctionLibraryCodeDictionary {
                get {
                    return GetFunctionLibraryCodeDictionaryFunction._Instance;
                }
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Get_Function_Library_Code_Exception")]
            public GetFunctionLibraryCodeExceptionFunction GetFunctionLibraryCodeException {
                get {
                    return GetFunctionLibraryCodeExceptionFunction._Instance;
                }
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Get_Function_Library_Code_Field")]
            public GetFunctionLibraryCodeFieldFunction GetFunctionLibraryCodeField {
                get {
                    return GetFunctionLibraryCodeFieldFunction._Instance;
                }
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Get_Function_Library_Code_File")]
            public GetFunctionLibraryCodeFileFunction GetFunctionLibraryCodeFile {
                get {
                    return GetFunctionLibraryCodeFileFunction._Instance;
                }
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Get_Function_Library_Code_Help")]
            public GetFunctionLibraryCodeHelpFunction GetFunctionLibraryCodeHelp {
                get {
                    return GetFunctionLibraryCodeHelpFunction._Instance;
                }
            }
            
            /// <summary>
            /// As with COM, the upper-case IP in the Dexterity name becomes Ip in the property and
            /// class names.
            /// </summary>
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Get_Function_Library_Code_IP")]
            public GetFunctionLibraryCodeIpFunction GetFunctionLibraryCodeIp {
                get {
                    return GetFunctionLibraryCodeIpFunction._Instance;
                }
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Get_Function_Library_Code_Import")]
            public GetFunctionLibraryCodeImportFunction GetFunctionLibraryCodeImport {
                get {
                    return GetFunctionLibraryCodeImportFunction._Instance;
                }
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Get_Function_Library_Code_Launch")]
            public GetFunctionLibraryCodeLaunchFunction GetFunctionLibraryCodeLaunch {
                get {
                    return GetFunctionLibraryCodeLaunchFunction._Instance;
                }
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Get_Function_Library_Code_Listview")]
            public GetFunctionLibraryCodeListviewFunction GetFunctionLibraryCodeListview {
                get {
                    return GetFunctionLibraryCodeListviewFunction._Instance;
                }
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Get_Function_Library_Code_Login")]
            public GetFunctionLibraryCodeLoginFunction GetFunctionLibraryCodeLogin {
                get {
                    return GetFunctionLibraryCodeLoginFunction._Instance;
                }
            }
            
            /// <summary>
            /// MAPI becomes Mapi in the .NET names. The exact Dexterity spelling is kept only in
            /// the attribute.
            /// </summary>
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Get_Function_Library_Code_MAPI")]
            public GetFunctionLibraryCodeMapiFunction GetFunctionLibraryCodeMapi {
                get {
                    return GetFunctionLibraryCodeMapiFunction._Instance;
                }
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Get_Function_Library_Code_Menu")]
            public GetFunctionLibraryCodeMenuFunction GetFunctionLibraryCodeMenu {
                get {
                    return GetFunctionLibraryCodeMenuFunction._Instance;
                }
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Get_Function_Library_Code_Menubar")]
            public GetFunctionLibraryCodeMenubarFunction GetFunctionLibraryCodeMenubar {
                get {
                    return GetFunctionLibraryCodeMenubarFunction._Instance;
                }
            }
            
            /// <summary>
            /// OLE becomes Ole, following the same casing rule as the other upper-case suffixes.
            /// </summary>
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Get_Function_Library_Code_OLE")]
            public GetFunctionLibraryCodeOleFunction GetFunctionLibraryCodeOle {
                get {
                    return GetFunctionLibraryCodeOleFunction._Instance;
                }
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Get_Function_Library_Code_Path")]
            public GetFunctionLibraryCodePathFunction GetFunctionLibraryCodePath {
                get {
                    return GetFunctionLibraryCodePathFunction._Instance;
                }
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Get_Function_Library_Code_Printer")]
            public GetFunctionLibraryCodePrinterFunction GetFunctionLibraryCodePrinter {
                get {
                    return GetFunctionLibraryCodePrinterFunction._Instance;
                }
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Get_Function_Library_Code_Report")]
            public GetFunctionLibraryCodeReportFunction GetFunctionLibraryCodeReport {
                get {
                    return GetFunctionLibraryCodeReportFunction._Instance;
                }
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Get_Function_Library_Code_Resource")]
            public GetFunctionLibraryCodeResourceFunction GetFunctionLibraryCodeResource {
                get {
                    return GetFunctionLibraryCodeResourceFunction._Instance;
                }
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Get_Function_Library_Code_Runtime")]
            public GetFunctionLibraryCodeRuntimeFunction GetFunctionLibraryCodeRuntime {
                get {
                    return GetFunctionLibraryCodeRuntimeFunction._Instance;
                }
            }
            
            /// <summary>
            /// SQL becomes Sql in the .NET names, with the original kept in the attribute.
            /// </summary>
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Get_Function_Library_Code_SQL")]
            public GetFunctionLibraryCodeSqlFunction GetFunctionLibraryCodeSql {
                get {
                    return GetFunctionLibraryCodeSqlFunction._Instance;
                }
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Get_Function_Library_Code_Table")]
            public GetFunctionLibraryCodeTableFunction GetFunctionLibraryCodeTable {
                get {
                    return GetFunctionLibraryCodeTableFunction._Instance;
                }
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Get_Function_Library_Code_Text")]
            public GetFunctionLibraryCodeTextFunction GetFunctionLibraryCodeText {
                get {
                    return GetFunctionLibraryCodeTextFunction._Instance;
                }
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Get_Function_Library_Code_Timer")]
            public GetFunctionLibraryCodeTimerFunction GetFunctionLibraryCodeTimer {
                get {
                    return GetFunctionLibraryCodeTimerFunction._Instance;
                }
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Get_Function_Library_Code_Tools")]
            public GetFunctionLibraryCodeToolsFunction GetFunctionLibraryCodeTools {
                get {
                    return GetFunctionLibraryCodeToolsFunction._Instance;
                }
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Get_Function_Library_Code_Treeview")]
            public GetFunctionLibraryCodeTreeviewFunction GetFunctionLibraryCodeTreeview {
                get {
                    return GetFunctionLibraryCodeTreeviewFunction._Instance;
                }
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Get_Function_Library_Code_Trigger")]
            public GetFunctionLibraryCodeTriggerFunction GetFunctionLibraryCodeTrigger {
                get {
                    return GetFunctionLibraryCodeTriggerFunction._Instance;
                }
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Get_Function_Library_Code_Utility")]
            public GetFunctionLibraryCodeUtilityFunction GetFunctionLibraryCodeUtility {
                get {
                    return GetFunctionLibraryCodeUtilityFunction._Instance;
                }
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Get_Function_Library_Code_Window")]
            public GetFunctionLibraryCodeWindowFunction GetFunctionLibraryCodeWindow {
                get {
                    return GetFunctionLibraryCodeWindowFunction._Instance;
                }
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Get_Function_Library_Code_Winhelp")]
            public GetFunctionLibraryCodeWinhelpFunction GetFunctionLibraryCodeWinhelp {
                get {
                    return GetFunctionLibraryCodeWinhelpFunction._Instance;
                }
            }
            
            /// <summary>
            /// Get_Logic_Routine_Type maps to GetLogicRoutineTypeFunction through its shared
            /// instance.
            /// </summary>
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Get_Logic_Routine_Type")]
            public GetLogicRoutineTypeFunction GetLogicRoutineType {
                get {
                    return GetLogicRoutineTypeFunction._Instance;
                }
            }
            
            /// <summary>
            /// Get_Sanscript_Code is the base of the Get_Sanscript_Code_* family that follows.
            /// </summary>
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Get_Sanscript_Code")]
            public GetSanscriptCodeFunction GetSanscriptCode {
                get {
                    return GetSanscriptCodeFunction._Instance;
                }
            }
            
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Get_Sanscript_Code_Application")]
            public GetSanscriptCodeApplicationFunction GetSanscriptCodeApplication {
                get {
                    return GetSanscriptCodeApplicationFunction._Instance;
                }
            }
            
            /// <summary>
            /// Get_Sanscript_Code_COM follows the same Com casing as the function-library COM
            /// entry.
            /// </summary>
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Get_Sanscript_Code_COM")]
            public GetSanscriptCodeComFunction GetSanscriptCodeCom {
                get {
                    return GetSanscriptCodeComFunction._Instance;
                }
            }
            
            /// <summary>
            /// Last entry: Get_Sanscript_Code_Command, again returned as the single shared wrapper
            /// instance.
            /// </summary>
            [Microsoft.Dexterity.Bridge.OriginalNameAttribute("Get_Sanscript_Code_Command")]
            public GetSanscriptCodeCommandFunction GetSanscriptCodeCommand {
                get {
                    return GetSanscriptCodeCommandFunction._Instance;
                }
            }
        }
    }
}
