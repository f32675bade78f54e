/*
 * Wraps functions of the Dexterity form SC_Logic_Object so .NET code can call them and hook into
 * their execution. Each wrapper that defines WrappedScript looks up its Dexterity function by form
 * and function name through root.Dictionary. The wrappers with an _Instance property create one
 * shared object on first use. Invoke packs a return slot and one short argument into an Argument
 * array, runs the script, and reads the string result back out of slot 0. Handlers attached
 * through InvokeBeforeOriginal or InvokeAfterOriginal receive an InvokeEventArgs; setting its
 * result also writes the return value held by the base class.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
    
    
    /// <summary>
    /// ScLogicObjectForm represents the Dexterity SC_Logic_Object form.
    /// </summary>
    public partial class ScLogicObjectForm : global::Microsoft.Dexterity.Bridge.FormProxy, global::System.IDisposable {
        
        public partial class GetFunctionLibraryCodePathFunction : global::Microsoft.Dexterity.Bridge.FunctionBase {
            
            /// <summary>
            /// Invoke calls the Dexterity function of the same name.
            /// </summary>
            public string Invoke(global::Microsoft.Dexterity.Bridge.FieldReadOnly<short> IiFunction) {
                // Slot 0 carries the return value and slot 1 the short parameter. The copy-back
                // after the call reads args[0], so these positions must stay matched to each other
                // and to the Dexterity function's parameter list.
                global::Microsoft.Dexterity.Bridge.Argument[] args = new global::Microsoft.Dexterity.Bridge.Argument[2];
                // RtCode starts as a Bridge field built from a null string. The result is copied
                // into it and converted back out of it at the end.
                global::Microsoft.Dexterity.Bridge.Field<string> RtCode = (global::Microsoft.Dexterity.Bridge.Field<string>)default(string);
                args[0] = this.PrimitiveToArgument(RtCode);
                args[1] = this.PrimitiveToArgument(IiFunction);
                
                // Runs the resolved Dexterity function. The script writes its output into the
                // Argument objects in args, not directly into the local RtCode.
                this.WrappedScript.Invoke(args);
                
                // The result is copied from args[0] only when RtCode is not anchored. For example,
                // a call with IiFunction 3 leaves the function's string in args[0]; it is moved
                // into RtCode here and then returned.
                if (!RtCode.IsAnchored) {
                    RtCode.Value = ((string)(args[0].Value));
                }
                // The explicit Bridge conversion turns the field back into a plain string. The
                // caller gets whatever value the script left in the return slot, which can be null
                // or blank.
                return ((string)(RtCode));
            }

            /// <summary>
            /// The InvokeEventArgs class exposes parameters for use in the Invoke events.
            /// </summary>
            public partial class InvokeEventArgs : global::Microsoft.Dexterity.Bridge.FunctionEventArgs {
                
                /// <summary>
                /// Copy of the return value as handlers see it. The result setter keeps it and the
                /// base class's return argument in step.
                /// </summary>
                private string _RtCode;
                
                /// <summary>
                /// Short argument captured when these event args are built. There is no setter, so
                /// handlers can read the input but cannot replace it.
                /// </summary>
                private short _IiFunction;
                
                internal InvokeEventArgs(global::Microsoft.Dexterity.Bridge.Argument[] args, global::Microsoft.Dexterity.Bridge.Argument returnValue) : 
                        base(args, returnValue) {
                    // Convert.ChangeType turns the return argument's value into a string. A null
                    // value stays null, and a value that is not a string and does not implement
                    // IConvertible raises InvalidCastException.
                    this._RtCode = ((string)(global::System.Convert.ChangeType(returnValue.Value, typeof(string))));
                    // Reads the first element of the event's args array as the short parameter;
                    // the return value arrives separately. A null there, or a number outside
                    // -32768..32767, makes ChangeType throw. For example, 40000 raises
                    // OverflowException.
                    this._IiFunction = ((short)(global::System.Convert.ChangeType(args[0].Value, typeof(short))));
                }
                
                /// <summary>
                /// The rtCode parameter exposed by the Function.
                /// </summary>
                public virtual string result {
                    get {
                        return this._RtCode;
                    }
                    // Updates both the cached copy and the base class's _returnValue. This lets a
                    // handler replace the string the wrapped call yields; changing only _RtCode
                    // would affect nothing outside this object.
                    set {
                        this._RtCode = value;
                        this._returnValue.Value = value;
                    }
                }
                
                /// <summary>
                /// The iiFunction parameter exposed by the Function.
                /// </summary>
                public virtual short inParam1 {
                    // Returns the value captured in the constructor. Later changes to the
                    // underlying Argument do not show up here.
                    get {
                        return this._IiFunction;
                    }
                }
            }
            /// <summary>
            /// Handlers for this class's Invoke events must match this signature; the args carry
            /// the string result and the short input.
            /// </summary>
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
        }
        
        public partial class GetFunctionLibraryCodePrinterFunction : global::Microsoft.Dexterity.Bridge.FunctionBase {
            
            /// <summary>
            /// WrappedScript represents Dexterity's current SC_Logic_Object.Get_Function_Library_Code_Printer Function.
            /// </summary>
            protected override global::Microsoft.Dexterity.Bridge.Script WrappedScript {
                // Resolves the script by name on every access, so each Invoke looks it up again in
                // the current dictionary. The form and function names must match the Dexterity
                // resources exactly.
                get {
                    return root.Dictionary.Forms["SC_Logic_Object"].Functions["Get_Function_Library_Code_Printer"];
                }
            }
            
            /// <summary>
            /// Backing field for _Instance. It stays null until _Instance is first read.
            /// </summary>
            private static GetFunctionLibraryCodePrinterFunction instance;
            
            /// <summary>
            /// The leading underscore makes the name non-CLS-compliant. This attribute declares
            /// that, so the compiler does not warn about it.
            /// </summary>
            [global::System.CLSCompliant(false)]
            public static GetFunctionLibraryCodePrinterFunction _Instance {
                get {
                    // Creates the object on first use and returns the same one afterward. Event
                    // handlers and UserProperties on it are therefore shared by every caller of
                    // _Instance.
                    if ((instance == null)) {
                        instance = new GetFunctionLibraryCodePrinterFunction();
                    }
                    return instance;
                }
            }
            
            /// <summary>
            /// Stays null until UserProperties is first read, which creates the dictionary.
            /// </summary>
            private global::System.Collections.Generic.Dictionary<string, string> userProperties;
            
            /// <summary>
            /// Backing field for Documentation, which replaces null with an empty string on first
            /// read.
            /// </summary>
            private string documentation;
            
            /// <summary>
            /// Handlers added here are registered with AttachType.Before, so the base class
            /// associates them with the point ahead of the Dexterity function.
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal {
                add {
                    this.AddEventHandler(value, global::Microsoft.Dexterity.Bridge.AttachType.Before);
                }
                remove {
                    // Removal passes only the delegate, not the attach type it was added with.
                    this.RemoveEventHandler(value);
                }
            }
            
            /// <summary>
            /// Handlers added here are registered with AttachType.After, the point following the
            /// Dexterity function.
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal {
                add {
                    this.AddEventHandler(value, global::Microsoft.Dexterity.Bridge.AttachType.After);
                }
                remove {
                    this.RemoveEventHandler(value);
                }
            }
            
            /// <summary>
            /// The constructor is private, so the only instance comes from _Instance.
            /// </summary>
            private GetFunctionLibraryCodePrinterFunction() {
            }
            
            /// <summary>
            /// A string map returned by reference, so callers edit it directly. Because the
            /// instance is shared, entries added by one caller are seen by every user of _Instance.
            /// </summary>
            public global::System.Collections.Generic.Dictionary<string, string> UserProperties {
                get {
                    if ((this.userProperties == null)) {
                        this.userProperties = new global::System.Collections.Generic.Dictionary<string, string>();
                    }
                    return this.userProperties;
                }
            }
            
            /// <summary>
            /// Never returns null: the first read stores an empty string, and later reads return
            /// that same value.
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
            /// Invoke calls the Dexterity function of the same name.
            /// </summary>
            public string Invoke(global::Microsoft.Dexterity.Bridge.FieldReadOnly<short> IiFunction) {
                // Same layout as the other Invoke methods here: return slot at index 0, short
                // argument at index 1.
                global::Microsoft.Dexterity.Bridge.Argument[] args = new global::Microsoft.Dexterity.Bridge.Argument[2];
                // Local holder for the result, built from a null string before the script runs.
                global::Microsoft.Dexterity.Bridge.Field<string> RtCode = (global::Microsoft.Dexterity.Bridge.Field<string>)default(string);
                args[0] = this.PrimitiveToArgument(RtCode);
                args[1] = this.PrimitiveToArgument(IiFunction);
                
                // Runs Get_Function_Library_Code_Printer through the script resolved by
                // WrappedScript. Before and After handlers are attached to that script object.
                this.WrappedScript.Invoke(args);
                
                // The value is copied from the return slot only when RtCode is not anchored.
                // Without this copy, the unanchored field would still hold its starting null.
                if (!RtCode.IsAnchored) {
                    RtCode.Value = ((string)(args[0].Value));
                }
                // Returns the string the Dexterity function left in args[0], converted from the
                // field.
                return ((string)(RtCode));
            }

            /// <summary>
            /// The InvokeEventArgs class exposes parameters for use in the Invoke events.
            /// </summary>
            public partial class InvokeEventArgs : global::Microsoft.Dexterity.Bridge.FunctionEventArgs {
                
                private string _RtCode;
                
                private short _IiFunction;
                
                /// <summary>
                /// The string result comes from returnValue and the short input from args[0] of the
                /// event's array. Each is converted with Convert.ChangeType and cached once.
                /// </summary>
                internal InvokeEventArgs(global::Microsoft.Dexterity.Bridge.Argument[] args, global::Microsoft.Dexterity.Bridge.Argument returnValue) : 
                        base(args, returnValue) {
                    this._RtCode = ((string)(global::System.Convert.ChangeType(returnValue.Value, typeof(string))));
                    // A null or an out-of-range value in args[0] makes the conversion throw. The
                    // exception happens here, before any handler code runs.
                    this._IiFunction = ((short)(global::System.Convert.ChangeType(args[0].Value, typeof(short))));
                }
                
                /// <summary>
                /// The rtCode parameter exposed by the Function.
                /// </summary>
                public virtual string result {
                    get {
                        return this._RtCode;
                    }
                    // Writes through to _returnValue so the base class sees a replaced result. The
                    // getter returns the same string.
                    set {
                        this._RtCode = value;
                        this._returnValue.Value = value;
                    }
                }
                
                /// <summary>
                /// The iiFunction parameter exposed by the Function.
                /// </summary>
                public virtual short inParam1 {
                    // Read-only view of the function argument captured at construction.
                    get {
                        return this._IiFunction;
                    }
                }
            }
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
            
            /// <summary>
            /// The base class calls this for each registered handler. The cast succeeds for
            /// handlers added through InvokeBeforeOriginal and InvokeAfterOriginal, because those
            /// accept only this class's InvokeEventHandler.
            /// </summary>
            protected override void FireInvokeEvent(global::Microsoft.Dexterity.Bridge.Argument[] args, global::Microsoft.Dexterity.Bridge.Argument returnValue, global::System.Delegate handler) {
                InvokeEventHandler h = ((InvokeEventHandler)(handler));
                // A fresh InvokeEventArgs is built for every handler call. Each handler reads args
                // and returnValue as they stand at that moment and shares no cached copy with the
                // next handler.
                h(this, new InvokeEventArgs(args, returnValue));
            }

        }
        
        public partial class GetFunctionLibraryCodeReportFunction : global::Microsoft.Dexterity.Bridge.FunctionBase {
            
            /// <summary>
            /// WrappedScript represents Dexterity's current SC_Logic_Object.Get_Function_Library_Code_Report Function.
            /// </summary>
            protected override global::Microsoft.Dexterity.Bridge.Script WrappedScript {
                // Resolves Get_Function_Library_Code_Report on SC_Logic_Object by name each time.
                // A renamed resource in the dictionary breaks this lookup.
                get {
                    return root.Dictionary.Forms["SC_Logic_Object"].Functions["Get_Function_Library_Code_Report"];
                }
            }
            
            /// <summary>
            /// Null until the first read of _Instance, then holds the single wrapper.
            /// </summary>
            private static GetFunctionLibraryCodeReportFunction instance;
            
            /// <summary>
            /// The attribute covers the underscore-prefixed name, which CLS rules do not allow.
            /// </summary>
            [global::System.CLSCompliant(false)]
            public static GetFunctionLibraryCodeReportFunction _Instance {
                get {
                    // Lazy creation: the first caller builds the wrapper and every later caller
                    // receives that same object and its attached handlers.
                    if ((instance == null)) {
                        instance = new GetFunctionLibraryCodeReportFunction();
                    }
                    return instance;
                }
            }
            
            /// <summary>
            /// Created lazily by UserProperties and kept for the life of the shared instance.
            /// </summary>
            private global::System.Collections.Generic.Dictionary<string, string> userProperties;
            
            private string documentation;
            
            /// <summary>
            /// Registers the handler with AttachType.Before through the base class.
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal {
                add {
                    this.AddEventHandler(value, global::Microsoft.Dexterity.Bridge.AttachType.Before);
                }
                // Detaches by delegate alone, without an attach type.
                remove {
                    this.RemoveEventHandler(value);
                }
            }
            
            /// <summary>
            /// Registers the handler with AttachType.After through the base class.
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal {
                add {
                    this.AddEventHandler(value, global::Microsoft.Dexterity.Bridge.AttachType.After);
                }
                remove {
                    this.RemoveEventHandler(value);
                }
            }
            
            /// <summary>
            /// Private constructor; use _Instance.
            /// </summary>
            private GetFunctionLibraryCodeReportFunction() {
            }
            
            /// <summary>
            /// Mutable per-instance map, shared through the singleton and handed out by reference
            /// rather than copied.
            /// </summary>
            public global::System.Collections.Generic.Dictionary<string, string> UserProperties {
                get {
                    if ((this.userProperties == null)) {
                        this.userProperties = new global::System.Collections.Generic.Dictionary<string, string>();
                    }
                    return this.userProperties;
                }
            }
            
            /// <summary>
            /// The first read turns a null field into an empty string, so callers never see null.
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
            /// Invoke calls the Dexterity function of the same name.
            /// </summary>
            public string Invoke(global::Microsoft.Dexterity.Bridge.FieldReadOnly<short> IiFunction) {
                // The args array needs exactly two entries, return slot then parameter, because
                // the copy-back and the event args read fixed indexes.
                global::Microsoft.Dexterity.Bridge.Argument[] args = new global::Microsoft.Dexterity.Bridge.Argument[2];
                global::Microsoft.Dexterity.Bridge.Field<string> RtCode = (global::Microsoft.Dexterity.Bridge.Field<string>)default(string);
                args[0] = this.PrimitiveToArgument(RtCode);
                args[1] = this.PrimitiveToArgument(IiFunction);
                
                // Executes the Report function. Its output lands in args[0] rather than in RtCode.
                this.WrappedScript.Invoke(args);
                
                // When RtCode is unanchored, the result is pulled from args[0]. For example, after
                // a call with IiFunction 7 the returned string is whatever the script placed in
                // that slot.
                if (!RtCode.IsAnchored) {
                    RtCode.Value = ((string)(args[0].Value));
                }
                // Converts the field to the string handed back to the caller.
                return ((string)(RtCode));
            }

            /// <summary>
            /// The InvokeEventArgs class exposes parameters for use in the Invoke events.
            /// </summary>
            public partial class InvokeEventArgs : global::Microsoft.Dexterity.Bridge.FunctionEventArgs {
                
                private string _RtCode;
                
                private short _IiFunction;
                
                internal InvokeEventArgs(global::Microsoft.Dexterity.Bridge.Argument[] args, global::Microsoft.Dexterity.Bridge.Argument returnValue) : 
                        base(args, returnValue) {
                    // The return value is converted to string; a null return stays null.
                    this._RtCode = ((string)(global::System.Convert.ChangeType(returnValue.Value, typeof(string))));
                    // The short input is taken from the event's args[0]. Values outside the Int16
                    // range throw OverflowException during the conversion.
                    this._IiFunction = ((short)(global::System.Convert.ChangeType(args[0].Value, typeof(short))));
                }
                
                /// <summary>
                /// The rtCode parameter exposed by the Function.
                /// </summary>
                public virtual string result {
                    get {
                        return this._RtCode;
                    }
                    // Changing result updates both the local copy and the base class's return
                    // argument.
                    set {
                        this._RtCode = value;
                        this._returnValue.Value = value;
                    }
                }
                
                /// <summary>
                /// The iiFunction parameter exposed by the Function.
                /// </summary>
                public virtual short inParam1 {
                    // Exposes the captured argument; handlers cannot alter it through this class.
                    get {
                        return this._IiFunction;
                    }
                }
            }
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
            
            /// <summary>
            /// Casts the stored delegate back to this class's handler type and invokes it with this
            /// wrapper as sender.
            /// </summary>
            protected override void FireInvokeEvent(global::Microsoft.Dexterity.Bridge.Argument[] args, global::Microsoft.Dexterity.Bridge.Argument returnValue, global::System.Delegate handler) {
                InvokeEventHandler h = ((InvokeEventHandler)(handler));
                // Each handler gets its own freshly built event args.
                h(this, new InvokeEventArgs(args, returnValue));
            }

        }
        
        public partial class GetFunctionLibraryCodeResourceFunction : global::Microsoft.Dexterity.Bridge.FunctionBase {
            
            /// <summary>
            /// WrappedScript represents Dexterity's current SC_Logic_Object.Get_Function_Library_Code_Resource Function.
            /// </summary>
            protected override global::Microsoft.Dexterity.Bridge.Script WrappedScript {
                // Looks up Get_Function_Library_Code_Resource by name on each access, so it always
                // uses the current dictionary entry.
                get {
                    return root.Dictionary.Forms["SC_Logic_Object"].Functions["Get_Function_Library_Code_Resource"];
                }
            }
            
            /// <summary>
            /// Holds the shared wrapper once _Instance has been read.
            /// </summary>
            private static GetFunctionLibraryCodeResourceFunction instance;
            
            /// <summary>
            /// Opts _Instance out of CLS compliance because of its leading underscore.
            /// </summary>
            [global::System.CLSCompliant(false)]
            public static GetFunctionLibraryCodeResourceFunction _Instance {
                get {
                    // The first read creates the instance; later reads return the same object, so
                    // state set on it persists between callers.
                    if ((instance == null)) {
                        instance = new GetFunctionLibraryCodeResourceFunction();
                    }
                    return instance;
                }
            }
            
            /// <summary>
            /// Lazily created key/value store, null until UserProperties is read.
            /// </summary>
            private global::System.Collections.Generic.Dictionary<string, string> userProperties;
            
            private string documentation;
            
            /// <summary>
            /// Adds the handler at AttachType.Before.
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal {
                add {
                    this.AddEventHandler(value, global::Microsoft.Dexterity.Bridge.AttachType.Before);
                }
                remove {
                    this.RemoveEventHandler(value);
                }
            }
            
            /// <summary>
            /// Adds the handler at AttachType.After.
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal {
                add {
                    this.AddEventHandler(value, global::Microsoft.Dexterity.Bridge.AttachType.After);
                }
                remove {
                    // Removal identifies the handler by delegate only.
                    this.RemoveEventHandler(value);
                }
            }
            
            /// <summary>
            /// Only _Instance constructs this wrapper.
            /// </summary>
            private GetFunctionLibraryCodeResourceFunction() {
            }
            
            /// <summary>
            /// Hands out the same dictionary object on every read, so edits stay on the shared
            /// instance.
            /// </summary>
            public global::System.Collections.Generic.Dictionary<string, string> UserProperties {
                get {
                    if ((this.userProperties == null)) {
                        this.userProperties = new global::System.Collections.Generic.Dictionary<string, string>();
                    }
                    return this.userProperties;
                }
            }
            
            /// <summary>
            /// Substitutes an empty string for a null field and stores it.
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
            /// Invoke calls the Dexterity function of the same name.
            /// </summary>
            public string Invoke(global::Microsoft.Dexterity.Bridge.FieldReadOnly<short> IiFunction) {
                // Index 0 is reserved for the result and index 1 for the input. The script and the
                // copy-back both depend on that order.
                global::Microsoft.Dexterity.Bridge.Argument[] args = new global::Microsoft.Dexterity.Bridge.Argument[2];
                global::Microsoft.Dexterity.Bridge.Field<string> RtCode = (global::Microsoft.Dexterity.Bridge.Field<string>)default(string);
                args[0] = this.PrimitiveToArgument(RtCode);
                args[1] = this.PrimitiveToArgument(IiFunction);
                
                // Runs the Resource function, which fills args[0].
                this.WrappedScript.Invoke(args);
                
                // Copies the result out of the argument array only when RtCode is not anchored.
                if (!RtCode.IsAnchored) {
                    RtCode.Value = ((string)(args[0].Value));
                }
                // Hands back the string taken from the return slot.
                return ((string)(RtCode));
            }

            /// <summary>
            /// The InvokeEventArgs class exposes parameters for use in the Invoke events.
            /// </summary>
            public partial class InvokeEventArgs : global::Microsoft.Dexterity.Bridge.FunctionEventArgs {
                
                private string _RtCode;
                
                private short _IiFunction;
                
                internal InvokeEventArgs(global::Microsoft.Dexterity.Bridge.Argument[] args, global::Microsoft.Dexterity.Bridge.Argument returnValue) : 
                        base(args, returnValue) {
                    // Caches the return value as a string; non-string values go through
                    // IConvertible.
                    this._RtCode = ((string)(global::System.Convert.ChangeType(returnValue.Value, typeof(string))));
                    // Caches the short input from args[0]. A null value cannot become a short and
                    // throws InvalidCastException.
                    this._IiFunction = ((short)(global::System.Convert.ChangeType(args[0].Value, typeof(short))));
                }
                
                /// <summary>
                /// The rtCode parameter exposed by the Function.
                /// </summary>
                public virtual string result {
                    get {
                        return this._RtCode;
                    }
                    // Assigning result writes the new string into _returnValue as well as the
                    // cache.
                    set {
                        this._RtCode = value;
                        this._returnValue.Value = value;
                    }
                }
                
                /// <summary>
                /// The iiFunction parameter exposed by the Function.
                /// </summary>
                public virtual short inParam1 {
                    // Value fixed when the event args were constructed.
                    get {
                        return this._IiFunction;
                    }
                }
            }
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
            
            /// <summary>
            /// Adapts the base class's untyped delegate to this class's handler type before calling
            /// it.
            /// </summary>
            protected override void FireInvokeEvent(global::Microsoft.Dexterity.Bridge.Argument[] args, global::Microsoft.Dexterity.Bridge.Argument returnValue, global::System.Delegate handler) {
                InvokeEventHandler h = ((InvokeEventHandler)(handler));
                h(this, new InvokeEventArgs(args, returnValue));
            }

        }
        
        public partial class GetFunctionLibraryCodeRuntimeFunction : global::Microsoft.Dexterity.Bridge.FunctionBase {
            
            /// <summary>
            /// WrappedScript represents Dexterity's current SC_Logic_Object.Get_Function_Library_Code_Runtime Function.
            /// </summary>
            protected override global::Microsoft.Dexterity.Bridge.Script WrappedScript {
                // Resolves Get_Function_Library_Code_Runtime on SC_Logic_Object by name on every
                // access.
                get {
                    return root.Dictionary.Forms["SC_Logic_Object"].Functions["Get_Function_Library_Code_Runtime"];
                }
            }
            
            /// <summary>
            /// Single wrapper instance, created on demand by _Instance.
            /// </summary>
            private static GetFunctionLibraryCodeRuntimeFunction instance;
            
            [global::System.CLSCompliant(false)]
            public static GetFunctionLibraryCodeRuntimeFunction _Instance {
                get {
                    // Creates the wrapper the first time and reuses it afterward, so handlers
                    // attached through one reference apply to all.
                    if ((instance == null)) {
                        instance = new GetFunctionLibraryCodeRuntimeFunction();
                    }
                    return instance;
                }
            }
            
            /// <summary>
            /// Null until UserProperties first runs.
            /// </summary>
            private global::System.Collections.Generic.Dictionary<string, string> userProperties;
            
            private string documentation;
            
            /// <summary>
            /// Registers a Before handler with the base class.
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal {
                add {
                    this.AddEventHandler(value, global::Microsoft.Dexterity.Bridge.AttachType.Before);
                }
                remove {
                    this.RemoveEventHandler(value);
                }
            }
            
            /// <summary>
            /// Registers an After handler with the base class.
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal {
                add {
                    this.AddEventHandler(value, global::Microsoft.Dexterity.Bridge.AttachType.After);
                }
                remove {
                    this.RemoveEventHandler(value);
                }
            }
            
            private GetFunctionLibraryCodeRuntimeFunction() {
            }
            
            /// <summary>
            /// Returns the same lazily built dictionary on every read.
            /// </summary>
            public global::System.Collections.Generic.Dictionary<string, string> UserProperties {
                get {
                    if ((this.userProperties == null)) {
                        this.userProperties = new global::System.Collections.Generic.Dictionary<string, string>();
                    }
                    return this.userProperties;
                }
            }
            
            /// <summary>
            /// An empty string takes the place of null on first read.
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
            /// Invoke calls the Dexterity function of the same name.
            /// </summary>
            public string Invoke(global::Microsoft.Dexterity.Bridge.FieldReadOnly<short> IiFunction) {
                // Two slots: the result first, then the short argument.
                global::Microsoft.Dexterity.Bridge.Argument[] args = new global::Microsoft.Dexterity.Bridge.Argument[2];
                global::Microsoft.Dexterity.Bridge.Field<string> RtCode = (global::Microsoft.Dexterity.Bridge.Field<string>)default(string);
                args[0] = this.PrimitiveToArgument(RtCode);
                args[1] = this.PrimitiveToArgument(IiFunction);
                
                // Calls the Runtime function; it leaves its output in args[0].
                this.WrappedScript.Invoke(args);
                
                // Copies args[0] into RtCode only when RtCode is unanchored. Otherwise the field
                // is returned as it stands after the call.
                if (!RtCode.IsAnchored) {
                    RtCode.Value = ((string)(args[0].Value));
                }
                // Converts the result field to a plain string for the caller.
                return ((string)(RtCode));
            }

            /// <summary>
            /// The InvokeEventArgs class exposes parameters for use in the Invoke events.
            /// </summary>
            public partial class InvokeEventArgs : global::Microsoft.Dexterity.Bridge.FunctionEventArgs {
                
                private string _RtCode;
                
                private short _IiFunction;
                
                internal InvokeEventArgs(global::Microsoft.Dexterity.Bridge.Argument[] args, global::Microsoft.Dexterity.Bridge.Argument returnValue) : 
                        base(args, returnValue) {
                    // Return value converted to string once, at construction.
                    this._RtCode = ((string)(global::System.Convert.ChangeType(returnValue.Value, typeof(string))));
                    // Input read from args[0] as a short. For example, a value of 5 yields
                    // inParam1 of 5, while 70000 throws OverflowException.
                    this._IiFunction = ((short)(global::System.Convert.ChangeType(args[0].Value, typeof(short))));
                }
                
                /// <summary>
                /// The rtCode parameter exposed by the Function.
                /// </summary>
                public virtual string result {
                    get {
                        return this._RtCode;
                    }
                    // Keeps the cached result and the base return argument equal after a handler
                    // assigns a new string.
                    set {
                        this._RtCode = value;
                        this._returnValue.Value = value;
                    }
                }
                
                /// <summary>
                /// The iiFunction parameter exposed by the Function.
                /// </summary>
                public virtual short inParam1 {
                    get {
                        return this._IiFunction;
                    }
                }
            }
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
            
            /// <summary>
            /// Runs one handler with a new InvokeEventArgs built from the current arguments and
            /// return value.
            /// </summary>
            protected override void FireInvokeEvent(global::Microsoft.Dexterity.Bridge.Argument[] args, global::Microsoft.Dexterity.Bridge.Argument returnValue, global::System.Delegate handler) {
                InvokeEventHandler h = ((InvokeEventHandler)(handler));
                h(this, new InvokeEventArgs(args, returnValue));
            }

        }
        
        public partial class GetFunctionLibraryCodeSqlFunction : global::Microsoft.Dexterity.Bridge.FunctionBase {
            
            /// <summary>
            /// WrappedScript represents Dexterity's current SC_Logic_Object.Get_Function_Library_Code_SQL Function.
            /// </summary>
            protected override global::Microsoft.Dexterity.Bridge.Script WrappedScript {
                // Looks up Get_Function_Library_Code_SQL by name each time WrappedScript is read.
                get {
                    return root.Dictionary.Forms["SC_Logic_Object"].Functions["Get_Function_Library_Code_SQL"];
                }
            }
            
            /// <summary>
            /// Backing store for the shared wrapper.
            /// </summary>
            private static GetFunctionLibraryCodeSqlFunction instance;
            
            [global::System.CLSCompliant(false)]
            public static GetFunctionLibraryCodeSqlFunction _Instance {
                get {
                    // Builds the wrapper on first access only; afterward the cached object is
                    // returned.
                    if ((instance == null)) {
                        instance = new GetFunctionLibraryCodeSqlFunction();
                    }
                    return instance;
                }
            }
            
            /// <summary>
            /// The dictionary behind UserProperties, created on first read.
            /// </summary>
            private global::System.Collections.Generic.Dictionary<string, string> userProperties;
            
            private string documentation;
            
            /// <summary>
            /// Attaches at AttachType.Before.
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal {
                add {
                    this.AddEventHandler(value, global::Microsoft.Dexterity.Bridge.AttachType.Before);
                }
                remove {
                    this.RemoveEventHandler(value);
                }
            }
            
            /// <summary>
            /// Attaches at AttachType.After.
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal {
                add {
                    this.AddEventHandler(value, global::Microsoft.Dexterity.Bridge.AttachType.After);
                }
                remove {
                    this.RemoveEventHandler(value);
                }
            }
            
            private GetFunctionLibraryCodeSqlFunction() {
            }
            
            /// <summary>
            /// Lazily created map shared through the single instance.
            /// </summary>
            public global::System.Collections.Generic.Dictionary<string, string> UserProperties {
                get {
                    if ((this.userProperties == null)) {
                        this.userProperties = new global::System.Collections.Generic.Dictionary<string, string>();
                    }
                    return this.userProperties;
                }
            }
            
            /// <summary>
            /// Returns an empty string rather than null.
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
            /// Invoke calls the Dexterity function of the same name.
            /// </summary>
            public string Invoke(global::Microsoft.Dexterity.Bridge.FieldReadOnly<short> IiFunction) {
                // Return slot at index 0 and input at index 1, matching the fixed indexes read
                // after the call and in the event args.
                global::Microsoft.Dexterity.Bridge.Argument[] args = new global::Microsoft.Dexterity.Bridge.Argument[2];
                global::Microsoft.Dexterity.Bridge.Field<string> RtCode = (global::Microsoft.Dexterity.Bridge.Field<string>)default(string);
                args[0] = this.PrimitiveToArgument(RtCode);
                args[1] = this.PrimitiveToArgument(IiFunction);
                
                // Executes the SQL function through the resolved script.
                this.WrappedScript.Invoke(args);
                
                // Copies the result from args[0] only when RtCode is unanchored.
                if (!RtCode.IsAnchored) {
                    RtCode.Value = ((string)(args[0].Value));
                }
                // Returns the result as a string.
                return ((string)(RtCode));
            }

            /// <summary>
            /// The InvokeEventArgs class exposes parameters for use in the Invoke events.
            /// </summary>
            public partial class InvokeEventArgs : global::Microsoft.Dexterity.Bridge.FunctionEventArgs {
                
                private string _RtCode;
                
                private short _IiFunction;
                
                internal InvokeEventArgs(global::Microsoft.Dexterity.Bridge.Argument[] args, global::Microsoft.Dexterity.Bridge.Argument returnValue) : 
                        base(args, returnValue) {
                    // Converts returnValue to a string for handlers.
                    this._RtCode = ((string)(global::System.Convert.ChangeType(returnValue.Value, typeof(string))));
                    // Converts args[0] to a short. Null or out-of-range values throw here.
                    this._IiFunction = ((short)(global::System.Convert.ChangeType(args[0].Value, typeof(short))));
                }
                
                /// <summary>
                /// The rtCode parameter exposed by the Function.
                /// </summary>
                public virtual string result {
                    get {
                        return this._RtCode;
                    }
                    // Writes the handler's string into both _RtCode and _returnValue.
                    set {
                        this._RtCode = value;
                        this._returnValue.Value = value;
                    }
                }
                
                /// <summary>
                /// The iiFunction parameter exposed by the Function.
                /// </summary>
                public virtual short inParam1 {
                    get {
                        return this._IiFunction;
                    }
                }
            }
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
            
            /// <summary>
            /// Casts to the SQL wrapper's handler type and calls it with fresh event args.
            /// </summary>
            protected override void FireInvokeEvent(global::Microsoft.Dexterity.Bridge.Argument[] args, global::Microsoft.Dexterity.Bridge.Argument returnValue, global::System.Delegate handler) {
                InvokeEventHandler h = ((InvokeEventHandler)(handler));
                h(this, new InvokeEventArgs(args, returnValue));
            }

        }
        
        public partial class GetFunctionLibraryCodeTableFunction : global::Microsoft.Dexterity.Bridge.FunctionBase {
            
            /// <summary>
            /// WrappedScript represents Dexterity's current SC_Logic_Object.Get_Function_Library_Code_Table Function.
            /// </summary>
            protected override global::Microsoft.Dexterity.Bridge.Script WrappedScript {
                // Resolves Get_Function_Library_Code_Table on SC_Logic_Object by name on every
                // access.
                get {
                    return root.Dictionary.Forms["SC_Logic_Object"].Functions["Get_Function_Library_Code_Table"];
                }
            }
            
            /// <summary>
            /// Null until _Instance first runs.
            /// </summary>
            private static GetFunctionLibraryCodeTableFunction instance;
            
            [global::System.CLSCompliant(false)]
            public static GetFunctionLibraryCodeTableFunction _Instance {
                get {
                    // First access constructs the wrapper; every later access reuses it along with
                    // any handlers and properties on it.
                    if ((instance == null)) {
                        instance = new GetFunctionLibraryCodeTableFunction();
                    }
                    return instance;
                }
            }
            
            /// <summary>
            /// Created the first time UserProperties is read.
            /// </summary>
            private global::System.Collections.Generic.Dictionary<string, string> userProperties;
            
            private string documentation;
            
            /// <summary>
            /// Adds the handler at AttachType.Before.
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal {
                add {
                    this.AddEventHandler(value, global::Microsoft.Dexterity.Bridge.AttachType.Before);
                }
                remove {
                    this.RemoveEventHandler(value);
                }
            }
            
            /// <summary>
            /// Adds the handler at AttachType.After.
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal {
                add {
                    this.AddEventHandler(value, global::Microsoft.Dexterity.Bridge.AttachType.After);
                }
                remove {
                    this.RemoveEventHandler(value);
                }
            }
            
            private GetFunctionLibraryCodeTableFunction() {
            }
            
            /// <summary>
            /// Same dictionary on every read, shared by all callers of _Instance.
            /// </summary>
            public global::System.Collections.Generic.Dictionary<string, string> UserProperties {
                get {
                    if ((this.userProperties == null)) {
                        this.userProperties = new global::System.Collections.Generic.Dictionary<string, string>();
                    }
                    return this.userProperties;
                }
            }
            
            /// <summary>
            /// Null is replaced by an empty string on first read.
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
            /// Invoke calls the Dexterity function of the same name.
            /// </summary>
            public string Invoke(global::Microsoft.Dexterity.Bridge.FieldReadOnly<short> IiFunction) {
                // The array layout is fixed: return value at index 0, argument at index 1.
                global::Microsoft.Dexterity.Bridge.Argument[] args = new global::Microsoft.Dexterity.Bridge.Argument[2];
                global::Microsoft.Dexterity.Bridge.Field<string> RtCode = (global::Microsoft.Dexterity.Bridge.Field<string>)default(string);
                args[0] = this.PrimitiveToArgument(RtCode);
                args[1] = this.PrimitiveToArgument(IiFunction);
                
                // Runs the Table function; the result comes back in args[0].
                this.WrappedScript.Invoke(args);
                
                // Copies the result only when RtCode is not anchored; otherwise the field is
                // returned as it stands.
                if (!RtCode.IsAnchored) {
                    RtCode.Value = ((string)(args[0].Value));
                }
                // Converts the result field to the string returned to the caller.
                return ((string)(RtCode));
            }

            /// <summary>
            /// The InvokeEventArgs class exposes parameters for use in the Invoke events.
            /// </summary>
            public partial class InvokeEventArgs : global::Microsoft.Dexterity.Bridge.FunctionEventArgs {
                
                private string _RtCode;
                
                private short _IiFunction;
                
                internal InvokeEventArgs(global::Microsoft.Dexterity.Bridge.Argument[] args, global::Microsoft.Dexterity.Bridge.Argument returnValue) : 
                        base(args, returnValue) {
                    // Takes the result from returnValue as a string.
                    this._RtCode = ((string)(global::System.Convert.ChangeType(returnValue.Value, typeof(string))));
                    // Takes the input from args[0] as a short; a conversion failure throws before
                    // any handler runs.
                    this._IiFunction = ((short)(global::System.Convert.ChangeType(args[0].Value, typeof(short))));
                }
                
                /// <summary>
                /// The rtCode parameter exposed by the Function.
                /// </summary>
                public virtual string result {
                    get {
                        return this._RtCode;
                    }
                    // Assigning result also sets _returnValue, so the base class sees the
                    // replacement.
                    set {
                        this._RtCode = value;
                        this._returnValue.Value = value;
                    }
                }
                
                /// <summary>
                /// The iiFunction parameter exposed by the Function.
                /// </summary>
                public virtual short inParam1 {
                    get {
                        return this._IiFunction;
                    }
                }
            }
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
            
            /// <summary>
            /// Invokes one Table handler with newly built event args.
            /// </summary>
            protected override void FireInvokeEvent(global::Microsoft.Dexterity.Bridge.Argument[] args, global::Microsoft.Dexterity.Bridge.Argument returnValue, global::System.Delegate handler) {
                InvokeEventHandler h = ((InvokeEventHandler)(handler));
                h(this, new InvokeEventArgs(args, returnValue));
            }

        }
        
        public partial class GetFunctionLibraryCodeTextFunction : global::Microsoft.Dexterity.Bridge.FunctionBase {
            
            /// <summary>
            /// WrappedScript represents Dexterity's current SC_Logic_Object.Get_Function_Library_Code_Text Function.
            /// </summary>
            protected override global::Microsoft.Dexterity.Bridge.Script WrappedScript {
                // Resolves Get_Function_Library_Code_Text on SC_Logic_Object by name on each
                // access.
                get {
                    return root.Dictionary.Forms["SC_Logic_Object"].Functions["Get_Function_Library_Code_Text"];
                }
            }
            
            /// <summary>
            /// Static field for a shared wrapper of the Text function; it starts as null.
            /// </summary>
            private static GetFunctionLibraryCodeTextFunction instance;
            
            /// <summary>
            /// Per-instance string map field, null by default.
            /// </summary>
            private global::System.Collections.Generic.Dictionary<string, string> userProperties;
            
            /// <summary>
            /// String field, null by default.
            /// </summary>
            private string documentation;
            
            /// <summary>
            /// Handlers added here are registered with the base class at AttachType.Before.
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal {
                add {
                    this.AddEventHandler(value, global::Microsoft.Dexterity.Bridge.AttachType.Before);
                }
                remove {
                    this.RemoveEventHandler(value);
                }
            }
            
            /// <summary>
            /// Handlers added here are registered with the base class at AttachType.After.
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal {
                add {
                    this.AddEventHandler(value, global::Microsoft.Dexterity.Bridge.AttachType.After);
                }
                remove {
                    this.RemoveEventHandler(value);
                }
            }
            
            /// <summary>
            /// Private constructor, so no code outside this class can create the wrapper.
            /// </summary>
            private GetFunctionLibraryCodeTextFunction() {
            }
        }
    }
}
