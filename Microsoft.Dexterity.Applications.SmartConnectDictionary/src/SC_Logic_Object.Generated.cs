/*
 * Lets .NET code call a group of functions defined on the Dexterity form "SC_Logic_Object", and
 * hook code in before or after them. Each nested wrapper resolves its script by form and function
 * name. Its Invoke builds a two-slot argument array: slot 0 receives the string result and slot 1
 * carries a short input. It runs the script and then reads the string back. Handlers added through
 * the Before and After events receive a typed InvokeEventArgs, which is built fresh for each
 * handler and whose result setter writes through to the shared return-value argument.
 */
using System;
using Microsoft.Dexterity.Bridge;
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
    
    
    public partial class ScLogicObjectForm : FormProxy, System.IDisposable {
        #pragma warning disable 0169
        #pragma warning disable 1591
        public partial class GetSanscriptCodeCurrencyFunction : Microsoft.Dexterity.Bridge.FunctionBase {
            
            /// <summary>
            /// Signature that handlers must match; each handler gets the wrapper as sender and a
            /// per-call InvokeEventArgs.
            /// </summary>
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);

            // >>> Invoke starts here
            public string Invoke(FieldReadOnly<short> IiCodeNumber) {
                // Slot 0 holds the string result and slot 1 the input. The result is read back
                // from index 0 after the call, so swapping the order would return the input
                // instead.
                Argument[] args = new Argument[2];
                // Starts as a field holding null; it is the receiving slot for the script's
                // result.
                Field<string> ref_RtCode = (string)null;
                // Converting the empty result field first puts it at index 0, where the read-back
                // below expects it.
                args[0] = PrimitiveToArgument<string>(ref_RtCode);
                args[1] = PrimitiveToArgument(IiCodeNumber);
                // Runs the wrapped script with default options, using the arguments array.
                this.WrappedScript.Invoke(args, default(InvokeOptions));
                // Only an unanchored field has its value copied back by hand from args[0]; an
                // anchored field is left as the call left it.
                if (!ref_RtCode.IsAnchored) { 
                    ref_RtCode.Value = (String)args[0].Value;
                }
                // Returns through the field's conversion to string. If the script leaves args[0]
                // null, the caller gets null.
                return ref_RtCode;
            }

            /// <summary>
            /// Typed view of one call, handed to Before/After handlers. It copies the result and
            /// the first input out of the raw arguments when it is constructed.
            /// </summary>
            public class InvokeEventArgs : FunctionEventArgs {
                /// <summary>
                /// Cached result, kept in step with the underlying return-value argument by the
                /// result setter.
                /// </summary>
                private String _RtCode;
                /// <summary>
                /// Input captured at construction; later changes to the raw argument array are not
                /// seen here.
                /// </summary>
                private Int16 _IiCodeNumber;
                internal InvokeEventArgs(Argument[] args, Argument returnValue) :
                        base(args, returnValue) {
                            // The return value arrives as its own Argument. A null value converts
                            // to a null string.
                            _RtCode = (string)System.Convert.ChangeType(returnValue.Value, typeof(String));
                            // Because the result comes in separately, index 0 is the short input
                            // here, unlike the array built in Invoke. ChangeType throws if this
                            // value is null, and it also throws if the value cannot fit Int16: an
                            // int 40000 would overflow.
                            _IiCodeNumber = (short)System.Convert.ChangeType(args[0].Value, typeof(Int16));
                }
                /// <summary>
                /// Setting result updates both the cache and _returnValue, so a handler's new value
                /// is stored on the same Argument the event was built from.
                /// </summary>
                public virtual String result {
                    get {
                        return _RtCode;
                    }
                    set{
                        _RtCode = value;
                        _returnValue.Value = value;
                    }
                }
                /// <summary>
                /// Exposes the input read-only; handlers cannot change it through this class.
                /// </summary>
                public virtual Int16 inParam1 {
                    get {
                        return _IiCodeNumber;
                    }
                }
            } // End InvokeEventArgs

        } // End Get_Sanscript_Code_Currency

        /// <summary>
        /// Wraps the function named Get_Sanscript_Code_Date with the same shape as the others: a
        /// short goes in and a string comes out.
        /// </summary>
        public class GetSanscriptCodeDateFunction : Microsoft.Dexterity.Bridge.FunctionBase {
            
            /// <summary>
            /// One shared instance per process for this wrapper, created the first time _Instance
            /// is read.
            /// </summary>
            private static GetSanscriptCodeDateFunction instance = null;
            
            /// <summary>
            /// Stays null until UserProperties is first read.
            /// </summary>
            private System.Collections.Generic.Dictionary<string, string> userProperties = null;
            
            /// <summary>
            /// Set to an empty string by Documentation on first read; nothing in this class assigns
            /// other text.
            /// </summary>
            private string documentation = null;
            
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
            
            /// <summary>
            /// Private, so callers can only get this wrapper through _Instance.
            /// </summary>
            private GetSanscriptCodeDateFunction() {
            }
            
            protected override Microsoft.Dexterity.Bridge.Script WrappedScript {
                get {
                    // The lookup by form and function name runs on every access, so the script is
                    // not cached and each Invoke resolves it again.
                    return root.Dictionary.Forms["SC_Logic_Object"].Functions["Get_Sanscript_Code_Date"];
                }
            }
            
            /// <summary>
            /// Marks the member as outside the Common Language Specification; the public name
            /// begins with an underscore.
            /// </summary>
            [System.CLSCompliant(false)]
            public static GetSanscriptCodeDateFunction _Instance {
                get {
                    // The first read creates the instance; every later read returns that same
                    // object.
                    if ((instance == null)) {
                        instance = new GetSanscriptCodeDateFunction();
                    }
                    return instance;
                }
            }
            
            public System.Collections.Generic.Dictionary<string, string> UserProperties {
                get {
                    // Allocated on first use. Callers all receive the same mutable dictionary, so
                    // entries added by one are seen by all.
                    if ((this.userProperties == null)) {
                        System.Collections.Generic.Dictionary<string, string> userPropertiesInitValue
                                = new System.Collections.Generic.Dictionary<string, string>();
                        this.userProperties = userPropertiesInitValue;
                    }
                    return this.userProperties;
                }
            }
            
            public string Documentation {
                get {
                    // Never returns null: a null field becomes an empty string on first read and
                    // stays that way.
                    if ((this.documentation == null)) {
                        this.documentation = "";
                    }
                    return this.documentation;
                }
            }
            
            /// <summary>
            /// Handlers added here are registered with AttachType.Before.
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal {
                add {
                    this.AddEventHandler(value, AttachType.Before);
                }
                // Removal names no attach type, unlike the add accessor.
                remove {
                    this.RemoveEventHandler(value);
                }
            }
            
            /// <summary>
            /// Handlers added here are registered with AttachType.After.
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal {
                add {
                    this.AddEventHandler(value, AttachType.After);
                }
                remove {
                    this.RemoveEventHandler(value);
                }
            }
            
            /// <summary>
            /// Takes an untyped delegate. The cast below throws InvalidCastException for a delegate
            /// of any other type, while the typed add accessors above only pass InvokeEventHandler.
            /// </summary>
            protected override void FireInvokeEvent(Microsoft.Dexterity.Bridge.Argument[] args, Microsoft.Dexterity.Bridge.Argument returnValue, System.Delegate handler) {
                InvokeEventHandler handler2 = ((InvokeEventHandler)(handler));
                // A new InvokeEventArgs is built for each handler, reading returnValue at that
                // moment. If an earlier handler set result to "X", the next handler's args already
                // read "X".
                handler2(this, new InvokeEventArgs(args, returnValue));
            }

            // >>> Invoke starts here
            public string Invoke(FieldReadOnly<short> IiCodeNumber) {
                // Index 0 is the string result slot and index 1 the short input, matching the
                // read-back after the call.
                Argument[] args = new Argument[2];
                Field<string> ref_RtCode = (string)null;
                args[0] = PrimitiveToArgument<string>(ref_RtCode);
                args[1] = PrimitiveToArgument(IiCodeNumber);
                // Resolves the Get_Sanscript_Code_Date script by name, then runs it.
                this.WrappedScript.Invoke(args, default(InvokeOptions));
                // The value is copied out of args[0] only when the field is not anchored.
                if (!ref_RtCode.IsAnchored) { 
                    ref_RtCode.Value = (String)args[0].Value;
                }
                return ref_RtCode;
            }

            public class InvokeEventArgs : FunctionEventArgs {
                private String _RtCode;
                private Int16 _IiCodeNumber;
                internal InvokeEventArgs(Argument[] args, Argument returnValue) :
                        base(args, returnValue) {
                            // A null return value becomes a null string rather than throwing.
                            _RtCode = (string)System.Convert.ChangeType(returnValue.Value, typeof(String));
                            // Index 0 here is the input, since the result is passed separately; a
                            // null or out-of-range value makes ChangeType throw.
                            _IiCodeNumber = (short)System.Convert.ChangeType(args[0].Value, typeof(Int16));
                }
                public virtual String result {
                    get {
                        return _RtCode;
                    }
                    set{
                        _RtCode = value;
                        // Writes through to the return-value Argument as well as the cached copy.
                        _returnValue.Value = value;
                    }
                }
                public virtual Int16 inParam1 {
                    get {
                        return _IiCodeNumber;
                    }
                }
            } // End InvokeEventArgs

        } // End Get_Sanscript_Code_Date

        /// <summary>
        /// Wraps the function named Get_Sanscript_Code_Error: a short code in, a string back.
        /// </summary>
        public class GetSanscriptCodeErrorFunction : Microsoft.Dexterity.Bridge.FunctionBase {
            
            private static GetSanscriptCodeErrorFunction instance = null;
            
            private System.Collections.Generic.Dictionary<string, string> userProperties = null;
            
            private string documentation = null;
            
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
            
            private GetSanscriptCodeErrorFunction() {
            }
            
            protected override Microsoft.Dexterity.Bridge.Script WrappedScript {
                get {
                    // Resolved by name each time it is read; nothing is cached between calls.
                    return root.Dictionary.Forms["SC_Logic_Object"].Functions["Get_Sanscript_Code_Error"];
                }
            }
            
            [System.CLSCompliant(false)]
            public static GetSanscriptCodeErrorFunction _Instance {
                get {
                    // Lazily creates the single shared wrapper on first access.
                    if ((instance == null)) {
                        instance = new GetSanscriptCodeErrorFunction();
                    }
                    return instance;
                }
            }
            
            public System.Collections.Generic.Dictionary<string, string> UserProperties {
                get {
                    // Created on first read and reused after that.
                    if ((this.userProperties == null)) {
                        System.Collections.Generic.Dictionary<string, string> userPropertiesInitValue
                                = new System.Collections.Generic.Dictionary<string, string>();
                        this.userProperties = userPropertiesInitValue;
                    }
                    return this.userProperties;
                }
            }
            
            public string Documentation {
                get {
                    if ((this.documentation == null)) {
                        this.documentation = "";
                    }
                    return this.documentation;
                }
            }
            
            /// <summary>
            /// Before-attached handlers receive args built from the raw arguments at the time they
            /// fire.
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal {
                add {
                    this.AddEventHandler(value, AttachType.Before);
                }
                remove {
                    this.RemoveEventHandler(value);
                }
            }
            
            public event InvokeEventHandler InvokeAfterOriginal {
                add {
                    this.AddEventHandler(value, AttachType.After);
                }
                remove {
                    this.RemoveEventHandler(value);
                }
            }
            
            protected override void FireInvokeEvent(Microsoft.Dexterity.Bridge.Argument[] args, Microsoft.Dexterity.Bridge.Argument returnValue, System.Delegate handler) {
                InvokeEventHandler handler2 = ((InvokeEventHandler)(handler));
                // Each handler receives its own event-args object, but they all share one
                // return-value Argument.
                handler2(this, new InvokeEventArgs(args, returnValue));
            }

            // >>> Invoke starts here
            public string Invoke(FieldReadOnly<short> IiCodeNumber) {
                Argument[] args = new Argument[2];
                Field<string> ref_RtCode = (string)null;
                // Puts the result slot first so that args[0] can be read back after the call.
                args[0] = PrimitiveToArgument<string>(ref_RtCode);
                args[1] = PrimitiveToArgument(IiCodeNumber);
                this.WrappedScript.Invoke(args, default(InvokeOptions));
                // Copies the script's output into the field only when it is unanchored.
                if (!ref_RtCode.IsAnchored) { 
                    ref_RtCode.Value = (String)args[0].Value;
                }
                return ref_RtCode;
            }

            public class InvokeEventArgs : FunctionEventArgs {
                private String _RtCode;
                private Int16 _IiCodeNumber;
                internal InvokeEventArgs(Argument[] args, Argument returnValue) :
                        base(args, returnValue) {
                            // A null result maps to null.
                            _RtCode = (string)System.Convert.ChangeType(returnValue.Value, typeof(String));
                            // Throws if the first argument is null or out of Int16 range, for
                            // example 40000.
                            _IiCodeNumber = (short)System.Convert.ChangeType(args[0].Value, typeof(Int16));
                }
                public virtual String result {
                    get {
                        return _RtCode;
                    }
                    set{
                        _RtCode = value;
                        // Keeps the cache and the underlying return value equal after a handler
                        // assigns a new result.
                        _returnValue.Value = value;
                    }
                }
                public virtual Int16 inParam1 {
                    get {
                        return _IiCodeNumber;
                    }
                }
            } // End InvokeEventArgs

        } // End Get_Sanscript_Code_Error

        /// <summary>
        /// Wraps the function named Get_Sanscript_Code_Exception with the same single-input,
        /// string-result shape.
        /// </summary>
        public class GetSanscriptCodeExceptionFunction : Microsoft.Dexterity.Bridge.FunctionBase {
            
            private static GetSanscriptCodeExceptionFunction instance = null;
            
            private System.Collections.Generic.Dictionary<string, string> userProperties = null;
            
            private string documentation = null;
            
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
            
            private GetSanscriptCodeExceptionFunction() {
            }
            
            protected override Microsoft.Dexterity.Bridge.Script WrappedScript {
                get {
                    // The form and function names must match the dictionary exactly for the lookup
                    // to resolve.
                    return root.Dictionary.Forms["SC_Logic_Object"].Functions["Get_Sanscript_Code_Exception"];
                }
            }
            
            [System.CLSCompliant(false)]
            public static GetSanscriptCodeExceptionFunction _Instance {
                get {
                    // Created on demand; the static field then holds it for later reads.
                    if ((instance == null)) {
                        instance = new GetSanscriptCodeExceptionFunction();
                    }
                    return instance;
                }
            }
            
            public System.Collections.Generic.Dictionary<string, string> UserProperties {
                get {
                    if ((this.userProperties == null)) {
                        System.Collections.Generic.Dictionary<string, string> userPropertiesInitValue
                                = new System.Collections.Generic.Dictionary<string, string>();
                        this.userProperties = userPropertiesInitValue;
                    }
                    return this.userProperties;
                }
            }
            
            public string Documentation {
                get {
                    if ((this.documentation == null)) {
                        // Replaces a null with an empty string so callers never see null.
                        this.documentation = "";
                    }
                    return this.documentation;
                }
            }
            
            /// <summary>
            /// Attaches the handler as Before.
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal {
                add {
                    this.AddEventHandler(value, AttachType.Before);
                }
                remove {
                    this.RemoveEventHandler(value);
                }
            }
            
            public event InvokeEventHandler InvokeAfterOriginal {
                add {
                    this.AddEventHandler(value, AttachType.After);
                }
                remove {
                    this.RemoveEventHandler(value);
                }
            }
            
            protected override void FireInvokeEvent(Microsoft.Dexterity.Bridge.Argument[] args, Microsoft.Dexterity.Bridge.Argument returnValue, System.Delegate handler) {
                InvokeEventHandler handler2 = ((InvokeEventHandler)(handler));
                // Casts the stored delegate and calls it with a newly built InvokeEventArgs.
                handler2(this, new InvokeEventArgs(args, returnValue));
            }

            // >>> Invoke starts here
            public string Invoke(FieldReadOnly<short> IiCodeNumber) {
                // Index 0 receives the result, index 1 sends the input.
                Argument[] args = new Argument[2];
                Field<string> ref_RtCode = (string)null;
                args[0] = PrimitiveToArgument<string>(ref_RtCode);
                args[1] = PrimitiveToArgument(IiCodeNumber);
                this.WrappedScript.Invoke(args, default(InvokeOptions));
                // An anchored field keeps its value; otherwise it takes args[0] after the call.
                if (!ref_RtCode.IsAnchored) { 
                    ref_RtCode.Value = (String)args[0].Value;
                }
                return ref_RtCode;
            }

            public class InvokeEventArgs : FunctionEventArgs {
                private String _RtCode;
                private Int16 _IiCodeNumber;
                internal InvokeEventArgs(Argument[] args, Argument returnValue) :
                        base(args, returnValue) {
                            // Reads the separately passed return value as a string.
                            _RtCode = (string)System.Convert.ChangeType(returnValue.Value, typeof(String));
                            // The input sits at index 0 in the event's array; conversion fails on
                            // null.
                            _IiCodeNumber = (short)System.Convert.ChangeType(args[0].Value, typeof(Int16));
                }
                public virtual String result {
                    get {
                        return _RtCode;
                    }
                    set{
                        _RtCode = value;
                        // The assignment flows to the return-value Argument as well as the cache.
                        _returnValue.Value = value;
                    }
                }
                public virtual Int16 inParam1 {
                    get {
                        return _IiCodeNumber;
                    }
                }
            } // End InvokeEventArgs

        } // End Get_Sanscript_Code_Exception

        /// <summary>
        /// Wraps the function named Get_Sanscript_Code_Field_Window: a short input, a string
        /// result.
        /// </summary>
        public class GetSanscriptCodeFieldWindowFunction : Microsoft.Dexterity.Bridge.FunctionBase {
            
            private static GetSanscriptCodeFieldWindowFunction instance = null;
            
            private System.Collections.Generic.Dictionary<string, string> userProperties = null;
            
            private string documentation = null;
            
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
            
            private GetSanscriptCodeFieldWindowFunction() {
            }
            
            protected override Microsoft.Dexterity.Bridge.Script WrappedScript {
                get {
                    // Name-based lookup that runs on each access to WrappedScript.
                    return root.Dictionary.Forms["SC_Logic_Object"].Functions["Get_Sanscript_Code_Field_Window"];
                }
            }
            
            [System.CLSCompliant(false)]
            public static GetSanscriptCodeFieldWindowFunction _Instance {
                get {
                    if ((instance == null)) {
                        // Only the first read constructs the wrapper.
                        instance = new GetSanscriptCodeFieldWindowFunction();
                    }
                    return instance;
                }
            }
            
            public System.Collections.Generic.Dictionary<string, string> UserProperties {
                get {
                    if ((this.userProperties == null)) {
                        System.Collections.Generic.Dictionary<string, string> userPropertiesInitValue
                                = new System.Collections.Generic.Dictionary<string, string>();
                        // Stored so that later reads return the same dictionary.
                        this.userProperties = userPropertiesInitValue;
                    }
                    return this.userProperties;
                }
            }
            
            public string Documentation {
                get {
                    if ((this.documentation == null)) {
                        this.documentation = "";
                    }
                    return this.documentation;
                }
            }
            
            public event InvokeEventHandler InvokeBeforeOriginal {
                add {
                    // Registers the handler with the Before attach type.
                    this.AddEventHandler(value, AttachType.Before);
                }
                remove {
                    this.RemoveEventHandler(value);
                }
            }
            
            public event InvokeEventHandler InvokeAfterOriginal {
                // Registers the handler with the After attach type.
                add {
                    this.AddEventHandler(value, AttachType.After);
                }
                remove {
                    this.RemoveEventHandler(value);
                }
            }
            
            protected override void FireInvokeEvent(Microsoft.Dexterity.Bridge.Argument[] args, Microsoft.Dexterity.Bridge.Argument returnValue, System.Delegate handler) {
                InvokeEventHandler handler2 = ((InvokeEventHandler)(handler));
                // The handler cast succeeds only for InvokeEventHandler delegates.
                handler2(this, new InvokeEventArgs(args, returnValue));
            }

            // >>> Invoke starts here
            public string Invoke(FieldReadOnly<short> IiCodeNumber) {
                Argument[] args = new Argument[2];
                // Null-valued field that collects the script's string result.
                Field<string> ref_RtCode = (string)null;
                args[0] = PrimitiveToArgument<string>(ref_RtCode);
                args[1] = PrimitiveToArgument(IiCodeNumber);
                this.WrappedScript.Invoke(args, default(InvokeOptions));
                if (!ref_RtCode.IsAnchored) { 
                    // Fills the field from slot 0 unless it is anchored.
                    ref_RtCode.Value = (String)args[0].Value;
                }
                return ref_RtCode;
            }

            public class InvokeEventArgs : FunctionEventArgs {
                private String _RtCode;
                private Int16 _IiCodeNumber;
                internal InvokeEventArgs(Argument[] args, Argument returnValue) :
                        base(args, returnValue) {
                            _RtCode = (string)System.Convert.ChangeType(returnValue.Value, typeof(String));
                            // Index 0 holds the input in the event's argument array; the result is
                            // read from returnValue.
                            _IiCodeNumber = (short)System.Convert.ChangeType(args[0].Value, typeof(Int16));
                }
                public virtual String result {
                    get {
                        return _RtCode;
                    }
                    set{
                        _RtCode = value;
                        // Keeps _RtCode and the return-value Argument identical.
                        _returnValue.Value = value;
                    }
                }
                public virtual Int16 inParam1 {
                    get {
                        return _IiCodeNumber;
                    }
                }
            } // End InvokeEventArgs

        } // End Get_Sanscript_Code_Field_Window

        /// <summary>
        /// Wraps the function named Get_Sanscript_Code_File; the call shape matches the other
        /// wrappers.
        /// </summary>
        public class GetSanscriptCodeFileFunction : Microsoft.Dexterity.Bridge.FunctionBase {
            
            private static GetSanscriptCodeFileFunction instance = null;
            
            private System.Collections.Generic.Dictionary<string, string> userProperties = null;
            
            private string documentation = null;
            
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
            
            private GetSanscriptCodeFileFunction() {
            }
            
            protected override Microsoft.Dexterity.Bridge.Script WrappedScript {
                get {
                    // Looks up the script named Get_Sanscript_Code_File on the SC_Logic_Object
                    // form.
                    return root.Dictionary.Forms["SC_Logic_Object"].Functions["Get_Sanscript_Code_File"];
                }
            }
            
            [System.CLSCompliant(false)]
            public static GetSanscriptCodeFileFunction _Instance {
                get {
                    if ((instance == null)) {
                        // Constructs the only instance on the first call.
                        instance = new GetSanscriptCodeFileFunction();
                    }
                    return instance;
                }
            }
            
            public System.Collections.Generic.Dictionary<string, string> UserProperties {
                get {
                    if ((this.userProperties == null)) {
                        System.Collections.Generic.Dictionary<string, string> userPropertiesInitValue
                                = new System.Collections.Generic.Dictionary<string, string>();
                        // Replaces the null field with an empty dictionary once.
                        this.userProperties = userPropertiesInitValue;
                    }
                    return this.userProperties;
                }
            }
            
            public string Documentation {
                get {
                    if ((this.documentation == null)) {
                        this.documentation = "";
                    }
                    return this.documentation;
                }
            }
            
            public event InvokeEventHandler InvokeBeforeOriginal {
                add {
                    // Adds the handler so it is attached Before.
                    this.AddEventHandler(value, AttachType.Before);
                }
                remove {
                    this.RemoveEventHandler(value);
                }
            }
            
            public event InvokeEventHandler InvokeAfterOriginal {
                add {
                    this.AddEventHandler(value, AttachType.After);
                }
                remove {
                    this.RemoveEventHandler(value);
                }
            }
            
            protected override void FireInvokeEvent(Microsoft.Dexterity.Bridge.Argument[] args, Microsoft.Dexterity.Bridge.Argument returnValue, System.Delegate handler) {
                InvokeEventHandler handler2 = ((InvokeEventHandler)(handler));
                // Handlers see a fresh args object each time, built from the current return value.
                handler2(this, new InvokeEventArgs(args, returnValue));
            }

            // >>> Invoke starts here
            public string Invoke(FieldReadOnly<short> IiCodeNumber) {
                Argument[] args = new Argument[2];
                Field<string> ref_RtCode = (string)null;
                // Result slot first; the read-back below depends on that position.
                args[0] = PrimitiveToArgument<string>(ref_RtCode);
                args[1] = PrimitiveToArgument(IiCodeNumber);
                this.WrappedScript.Invoke(args, default(InvokeOptions));
                if (!ref_RtCode.IsAnchored) { 
                    // Copies the returned string from args[0] into an unanchored field.
                    ref_RtCode.Value = (String)args[0].Value;
                }
                return ref_RtCode;
            }

            public class InvokeEventArgs : FunctionEventArgs {
                private String _RtCode;
                private Int16 _IiCodeNumber;
                internal InvokeEventArgs(Argument[] args, Argument returnValue) :
                        base(args, returnValue) {
                            _RtCode = (string)System.Convert.ChangeType(returnValue.Value, typeof(String));
                            // Fails on a null input or a value outside -32768 to 32767.
                            _IiCodeNumber = (short)System.Convert.ChangeType(args[0].Value, typeof(Int16));
                }
                public virtual String result {
                    get {
                        return _RtCode;
                    }
                    set{
                        _RtCode = value;
                        // Changing result here also changes the underlying return-value Argument.
                        _returnValue.Value = value;
                    }
                }
                public virtual Int16 inParam1 {
                    get {
                        return _IiCodeNumber;
                    }
                }
            } // End InvokeEventArgs

        } // End Get_Sanscript_Code_File

        /// <summary>
        /// Wraps the function named Get_Sanscript_Code_Form with a short input and a string result.
        /// </summary>
        public class GetSanscriptCodeFormFunction : Microsoft.Dexterity.Bridge.FunctionBase {
            
            private static GetSanscriptCodeFormFunction instance = null;
            
            private System.Collections.Generic.Dictionary<string, string> userProperties = null;
            
            private string documentation = null;
            
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
            
            private GetSanscriptCodeFormFunction() {
            }
            
            protected override Microsoft.Dexterity.Bridge.Script WrappedScript {
                get {
                    // Resolves the Get_Sanscript_Code_Form function by name on every read.
                    return root.Dictionary.Forms["SC_Logic_Object"].Functions["Get_Sanscript_Code_Form"];
                }
            }
            
            [System.CLSCompliant(false)]
            public static GetSanscriptCodeFormFunction _Instance {
                get {
                    if ((instance == null)) {
                        // Lazy creation; later reads reuse this object.
                        instance = new GetSanscriptCodeFormFunction();
                    }
                    return instance;
                }
            }
            
            public System.Collections.Generic.Dictionary<string, string> UserProperties {
                get {
                    if ((this.userProperties == null)) {
                        System.Collections.Generic.Dictionary<string, string> userPropertiesInitValue
                                = new System.Collections.Generic.Dictionary<string, string>();
                        // One dictionary per wrapper, created lazily.
                        this.userProperties = userPropertiesInitValue;
                    }
                    return this.userProperties;
                }
            }
            
            public string Documentation {
                get {
                    if ((this.documentation == null)) {
                        this.documentation = "";
                    }
                    return this.documentation;
                }
            }
            
            public event InvokeEventHandler InvokeBeforeOriginal {
                add {
                    // Attaches with AttachType.Before.
                    this.AddEventHandler(value, AttachType.Before);
                }
                remove {
                    this.RemoveEventHandler(value);
                }
            }
            
            public event InvokeEventHandler InvokeAfterOriginal {
                add {
                    this.AddEventHandler(value, AttachType.After);
                }
                remove {
                    this.RemoveEventHandler(value);
                }
            }
            
            protected override void FireInvokeEvent(Microsoft.Dexterity.Bridge.Argument[] args, Microsoft.Dexterity.Bridge.Argument returnValue, System.Delegate handler) {
                InvokeEventHandler handler2 = ((InvokeEventHandler)(handler));
                // Builds the typed args from the raw call and invokes the handler with this
                // wrapper as sender.
                handler2(this, new InvokeEventArgs(args, returnValue));
            }

            // >>> Invoke starts here
            public string Invoke(FieldReadOnly<short> IiCodeNumber) {
                Argument[] args = new Argument[2];
                Field<string> ref_RtCode = (string)null;
                // Slot 0 is the output field, which the read-back after the call relies on.
                args[0] = PrimitiveToArgument<string>(ref_RtCode);
                args[1] = PrimitiveToArgument(IiCodeNumber);
                this.WrappedScript.Invoke(args, default(InvokeOptions));
                if (!ref_RtCode.IsAnchored) { 
                    // Anchored fields are skipped; others take the value left in args[0].
                    ref_RtCode.Value = (String)args[0].Value;
                }
                return ref_RtCode;
            }

            public class InvokeEventArgs : FunctionEventArgs {
                private String _RtCode;
                private Int16 _IiCodeNumber;
                internal InvokeEventArgs(Argument[] args, Argument returnValue) :
                        base(args, returnValue) {
                            _RtCode = (string)System.Convert.ChangeType(returnValue.Value, typeof(String));
                            // The separately passed return value converts to string, with null
                            // staying null.
                            _IiCodeNumber = (short)System.Convert.ChangeType(args[0].Value, typeof(Int16));
                }
                public virtual String result {
                    get {
                        return _RtCode;
                    }
                    set{
                        _RtCode = value;
                        // Writes the new result to both the cache and the return-value Argument.
                        _returnValue.Value = value;
                    }
                }
                public virtual Int16 inParam1 {
                    get {
                        return _IiCodeNumber;
                    }
                }
            } // End InvokeEventArgs

        } // End Get_Sanscript_Code_Form

        public partial class GetSanscriptCodeMacroFunction : Microsoft.Dexterity.Bridge.FunctionBase {
            
            /// <summary>
            /// Shared instance of this wrapper, null until _Instance is first read.
            /// </summary>
            private static GetSanscriptCodeMacroFunction instance = null;
            
            private System.Collections.Generic.Dictionary<string, string> userProperties = null;
            
            private string documentation = null;
            
            /// <summary>
            /// Private constructor: the only way to obtain this wrapper is _Instance.
            /// </summary>
            private GetSanscriptCodeMacroFunction() {
            }
            
            protected override Microsoft.Dexterity.Bridge.Script WrappedScript {
                get {
                    // Points this wrapper at the function named Get_Sanscript_Code_Macro on the
                    // same form as the other wrappers.
                    return root.Dictionary.Forms["SC_Logic_Object"].Functions["Get_Sanscript_Code_Macro"];
                }
            }
            
            /// <summary>
            /// Outside the Common Language Specification because of the underscore-prefixed public
            /// name.
            /// </summary>
            [System.CLSCompliant(false)]
            public static GetSanscriptCodeMacroFunction _Instance {
                get {
                    if ((instance == null)) {
                        // Created on first access and reused afterwards.
                        instance = new GetSanscriptCodeMacroFunction();
                    }
                    return instance;
                }
            }
            
            public event InvokeEventHandler InvokeBeforeOriginal {
                add {
                    // Attaches the handler with AttachType.Before.
                    this.AddEventHandler(value, AttachType.Before);
                }
                remove {
                    this.RemoveEventHandler(value);
                }
            }
            
            public event InvokeEventHandler InvokeAfterOriginal {
                add {
                    // Attaches the handler with AttachType.After.
                    this.AddEventHandler(value, AttachType.After);
                }
                remove {
                    this.RemoveEventHandler(value);
                }
            }
        } // End Get_Sanscript_Code_Macro

        #pragma warning restore 1591
        #pragma warning restore 0169
    } // End SC_Logic_Object
}
