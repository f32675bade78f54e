/*
 * Wraps functions of the SC_Logic_Object form in seven strongly typed classes, so managed code can
 * call them and hook their calls. Each of the six wrappers shown in full is a lazily created
 * shared instance reached through _Instance. Its WrappedScript property finds the form's script by
 * name every time it is read. Invoke packs a result slot and a short input into a two-element
 * Argument array, runs the script and copies slot 0 back into the returned string. Handlers added
 * to InvokeBeforeOriginal or InvokeAfterOriginal are registered with the base class by attach
 * type. FireInvokeEvent later casts each one to the class's own InvokeEventHandler and passes it
 * an InvokeEventArgs built from the call's arguments and return value.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
    
    
    /// <summary>
    ///Strongly typed <see cref="T:Microsoft.Dexterity.Bridge.FormProxy" /> class for
    ///form sc_logic_object.
    ///</summary>
    public partial class ScLogicObjectForm : Microsoft.Dexterity.Bridge.FormProxy, System.IDisposable {
        
        /// <summary>
        ///Strongly typed <see cref="FunctionBase" /> class for
        ///Function Get_Function_Library_Code_Text.
        ///</summary>
        public partial class GetFunctionLibraryCodeTextFunction : Microsoft.Dexterity.Bridge.FunctionBase {

            /// <summary>
            /// The first read creates the shared wrapper and every later read returns that same
            /// object, so handlers and UserProperties set through it are seen by all later callers.
            /// The property is marked not CLS-compliant because its name begins with an underscore.
            /// </summary>
            [System.CLSCompliant(false)]
            public static GetFunctionLibraryCodeTextFunction _Instance {
                get {
                    if ((instance == null)) {
                        instance = new GetFunctionLibraryCodeTextFunction();
                    }
                    return instance;
                }
            }

            /// <summary>
            /// Created empty on first read and kept afterwards, so entries one caller adds stay on
            /// the shared wrapper and are visible to every later user of _Instance.
            /// </summary>
            public System.Collections.Generic.Dictionary<string, string> UserProperties {
                get {
                    if ((userProperties == null)) {
                        userProperties = new System.Collections.Generic.Dictionary<string, string>();
                    }
                    return userProperties;
                }
            }

            /// <summary>
            /// A null field is replaced by an empty string on first read and stored, so this
            /// property does not hand null to callers.
            /// </summary>
            public string Documentation {
                get {
                    if ((documentation == null)) {
                        documentation = "";
                    }
                    return documentation;
                }
            }
            
            /// <summary>
            /// The base class calls this with one handler at a time. The handler must be this
            /// class's InvokeEventHandler, because the cast throws InvalidCastException for any
            /// other delegate type. Each call builds a new InvokeEventArgs from the same args and
            /// returnValue.
            /// </summary>
            protected override void FireInvokeEvent(Microsoft.Dexterity.Bridge.Argument[] args, Microsoft.Dexterity.Bridge.Argument returnValue, System.Delegate handler) {
                InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
                typedHandler(this, new InvokeEventArgs(args, returnValue));
            }

            /// <summary>
            /// Runs the wrapped Dexterity function with one short input and returns the string that
            /// the function passes back through the first argument slot.
            /// </summary>
            public string Invoke(Microsoft.Dexterity.Bridge.FieldReadOnly<short> IiFunction) {
                // Slot order follows the script's parameter order: index 0 carries the result back
                // out and index 1 carries IiFunction in.
                Microsoft.Dexterity.Bridge.Argument[] argValues = new Microsoft.Dexterity.Bridge.Argument[2];
                Microsoft.Dexterity.Bridge.Field<string> rtCode = null;
                argValues[0] = PrimitiveToArgument(rtCode);
                argValues[1] = PrimitiveToArgument(IiFunction);
                // Runs the script synchronously with InvokeOptions.None; when the call returns,
                // argValues[0] holds the value the script produced.
                this.WrappedScript.Invoke(argValues, Microsoft.Dexterity.Bridge.InvokeOptions.None);
                // The produced value is copied into rtCode only when IsAnchored is false;
                // otherwise rtCode is returned without that copy.
                if ((rtCode.IsAnchored == false)) {
                    rtCode.Value = ((string)(argValues[0].Value));
                }
                // The method returns string while rtCode is a Field<string>, so this line depends
                // on a conversion from Field<string> to string.
                return rtCode;
            }
            
            /// <summary>
            ///Provides data for the <see cref="InvokeEventHandler" /> event.
            ///</summary>
            public class InvokeEventArgs : Microsoft.Dexterity.Bridge.FunctionEventArgs {

                /// <summary>
                /// Cached copy of the call's return value; result reads it, and the result setter
                /// keeps it in step with the underlying return argument.
                /// </summary>
                private string _RtCode;

                /// <summary>
                /// Captured once in the constructor and exposed read-only through inParam1, so it
                /// never changes after the args object is built.
                /// </summary>
                private short _IiFunction;

                internal InvokeEventArgs(Microsoft.Dexterity.Bridge.Argument[] args, Microsoft.Dexterity.Bridge.Argument returnValue) : 
                        base(args, returnValue) {
                    // Convert.ChangeType turns a null return value into a null string; any other
                    // value must be convertible to string.
                    _RtCode = ((string)(System.Convert.ChangeType(returnValue.Value, typeof(string))));
                    // Reads args[0] and narrows it to short. A value outside -32768..32767, such
                    // as an int of 40000, makes Convert.ChangeType throw OverflowException. A
                    // value that cannot be converted also throws, so the constructor fails rather
                    // than producing inParam1.
                    _IiFunction = ((short)(System.Convert.ChangeType(args[0].Value, typeof(short))));
                }

                public virtual string result {
                    get {
                        return _RtCode;
                    }
                    // Writing result updates both the cached _RtCode and _returnValue.Value, so
                    // the new value reaches the Argument the base class holds for the return
                    // value, not only this object's copy.
                    set {
                        _RtCode = value;
                        _returnValue.Value = value;
                    }
                }

                /// <summary>
                /// Returns the short captured from args[0] at construction.
                /// </summary>
                public virtual short inParam1 {
                    get {
                        return _IiFunction;
                    }
                }
            }
            
            /// <summary>
            ///Handle this event to intercept the invocation of the
            ///function Get_Function_Library_Code_Text.
            ///</summary>
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
        }
        
        /// <summary>
        ///Strongly typed <see cref="FunctionBase" /> class for
        ///Function Get_Function_Library_Code_Timer.
        ///</summary>
        public class GetFunctionLibraryCodeTimerFunction : Microsoft.Dexterity.Bridge.FunctionBase {

            /// <summary>
            /// Holds the shared wrapper; it stays null until _Instance is first read.
            /// </summary>
            private static GetFunctionLibraryCodeTimerFunction instance;

            /// <summary>
            /// Backing store for UserProperties; null until that property is first read.
            /// </summary>
            private System.Collections.Generic.Dictionary<string, string> userProperties;

            /// <summary>
            /// Only ever assigned inside Documentation, where null becomes an empty string, so that
            /// property always yields an empty string.
            /// </summary>
            private string documentation;

            /// <summary>
            /// Private, so outside code can obtain this wrapper only through _Instance.
            /// </summary>
            private GetFunctionLibraryCodeTimerFunction() {
            }

            /// <summary>
            /// The script is looked up again on each read. Forms["SC_Logic_Object"] is taken from
            /// root.Dictionary, its Functions collection is cast to
            /// BaseNamedCollection&lt;Script&gt;, and the entry is picked by the exact name
            /// "Get_Function_Library_Code_Timer", which must match the function's name in the
            /// dictionary.
            /// </summary>
            protected override Microsoft.Dexterity.Bridge.Script WrappedScript {
                get {
                    return ((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.Script>)(root.Dictionary.Forms["SC_Logic_Object"].Functions))["Get_Function_Library_Code_Timer"];
                }
            }
            
            /// <summary>
            ///Occurs before Get_Function_Library_Code_Timer is invoked.
            ///</summary>
            public event InvokeEventHandler InvokeBeforeOriginal {
                // Registers the handler with AttachType.Before, so the base class files it as one
                // to run ahead of the original function.
                add {
                    this.AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.Before);
                }
                // Removal takes no attach type, so the same call serves handlers added through
                // either event.
                remove {
                    this.RemoveEventHandler(value);
                }
            }
            
            /// <summary>
            ///Occurs after Get_Function_Library_Code_Timer is invoked.
            ///</summary>
            public event InvokeEventHandler InvokeAfterOriginal {
                // Registers the handler exactly as InvokeBeforeOriginal does, except with
                // AttachType.After.
                add {
                    this.AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.After);
                }
                remove {
                    this.RemoveEventHandler(value);
                }
            }

            /// <summary>
            /// Creates the wrapper on the first read and returns the same object on every later
            /// read. It is not CLS-compliant because its name starts with an underscore.
            /// </summary>
            [System.CLSCompliant(false)]
            public static GetFunctionLibraryCodeTimerFunction _Instance {
                get {
                    if ((instance == null)) {
                        instance = new GetFunctionLibraryCodeTimerFunction();
                    }
                    return instance;
                }
            }

            /// <summary>
            /// Lazily created empty dictionary. The same instance is returned each time, so entries
            /// persist on the shared wrapper.
            /// </summary>
            public System.Collections.Generic.Dictionary<string, string> UserProperties {
                get {
                    if ((userProperties == null)) {
                        userProperties = new System.Collections.Generic.Dictionary<string, string>();
                    }
                    return userProperties;
                }
            }

            /// <summary>
            /// Converts the never-assigned field to an empty string on first read and returns that
            /// string from then on.
            /// </summary>
            public string Documentation {
                get {
                    if ((documentation == null)) {
                        documentation = "";
                    }
                    return documentation;
                }
            }
            
            /// <summary>
            /// Casts the stored delegate to this class's InvokeEventHandler, which throws
            /// InvalidCastException for any other type, and calls it with a newly built
            /// InvokeEventArgs.
            /// </summary>
            protected override void FireInvokeEvent(Microsoft.Dexterity.Bridge.Argument[] args, Microsoft.Dexterity.Bridge.Argument returnValue, System.Delegate handler) {
                InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
                typedHandler(this, new InvokeEventArgs(args, returnValue));
            }

            /// <summary>
            /// Puts the result slot at index 0 and IiFunction at index 1, runs the script, and then
            /// returns the string read back from index 0.
            /// </summary>
            public string Invoke(Microsoft.Dexterity.Bridge.FieldReadOnly<short> IiFunction) {
                Microsoft.Dexterity.Bridge.Argument[] argValues = new Microsoft.Dexterity.Bridge.Argument[2];
                Microsoft.Dexterity.Bridge.Field<string> rtCode = null;
                argValues[0] = PrimitiveToArgument(rtCode);
                argValues[1] = PrimitiveToArgument(IiFunction);
                // Blocks until the script finishes; argValues[0] is read only after this returns.
                this.WrappedScript.Invoke(argValues, Microsoft.Dexterity.Bridge.InvokeOptions.None);
                // The result is copied from argValues[0] into rtCode only when IsAnchored is
                // false.
                if ((rtCode.IsAnchored == false)) {
                    rtCode.Value = ((string)(argValues[0].Value));
                }
                return rtCode;
            }
            
            /// <summary>
            ///Provides data for the <see cref="InvokeEventHandler" /> event.
            ///</summary>
            public class InvokeEventArgs : Microsoft.Dexterity.Bridge.FunctionEventArgs {

                /// <summary>
                /// Cached return value that result returns; the result setter also pushes new
                /// values into _returnValue.
                /// </summary>
                private string _RtCode;

                private short _IiFunction;

                internal InvokeEventArgs(Microsoft.Dexterity.Bridge.Argument[] args, Microsoft.Dexterity.Bridge.Argument returnValue) : 
                        base(args, returnValue) {
                    // A null return value converts to a null string; other values must be
                    // convertible to string or Convert.ChangeType throws.
                    _RtCode = ((string)(System.Convert.ChangeType(returnValue.Value, typeof(string))));
                    // Narrows args[0] to short; for example, 70000 throws OverflowException, while
                    // 300 becomes 300.
                    _IiFunction = ((short)(System.Convert.ChangeType(args[0].Value, typeof(short))));
                }

                public virtual string result {
                    get {
                        return _RtCode;
                    }
                    // Sets both the cached field and _returnValue.Value, so a handler's new result
                    // is stored in the call's return Argument as well as in this object.
                    set {
                        _RtCode = value;
                        _returnValue.Value = value;
                    }
                }

                /// <summary>
                /// Read-only; the short is fixed when the event args are built.
                /// </summary>
                public virtual short inParam1 {
                    get {
                        return _IiFunction;
                    }
                }
            }
            
            /// <summary>
            ///Handle this event to intercept the invocation of the
            ///function Get_Function_Library_Code_Timer.
            ///</summary>
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
        }
        
        /// <summary>
        ///Strongly typed <see cref="FunctionBase" /> class for
        ///Function Get_Function_Library_Code_Tools.
        ///</summary>
        public class GetFunctionLibraryCodeToolsFunction : Microsoft.Dexterity.Bridge.FunctionBase {

            /// <summary>
            /// Shared wrapper returned by _Instance; null until the first read.
            /// </summary>
            private static GetFunctionLibraryCodeToolsFunction instance;

            /// <summary>
            /// Backing store for UserProperties, created empty on the first read.
            /// </summary>
            private System.Collections.Generic.Dictionary<string, string> userProperties;

            /// <summary>
            /// Assigned only in Documentation, so Documentation always returns an empty string.
            /// </summary>
            private string documentation;

            /// <summary>
            /// Private constructor; _Instance is the only way in from outside the class.
            /// </summary>
            private GetFunctionLibraryCodeToolsFunction() {
            }

            /// <summary>
            /// Resolves the script on every read by form name "SC_Logic_Object" and function name
            /// "Get_Function_Library_Code_Tools" through a BaseNamedCollection&lt;Script&gt; cast
            /// of the form's Functions.
            /// </summary>
            protected override Microsoft.Dexterity.Bridge.Script WrappedScript {
                get {
                    return ((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.Script>)(root.Dictionary.Forms["SC_Logic_Object"].Functions))["Get_Function_Library_Code_Tools"];
                }
            }
            
            /// <summary>
            ///Occurs before Get_Function_Library_Code_Tools is invoked.
            ///</summary>
            public event InvokeEventHandler InvokeBeforeOriginal {
                // Attach type Before marks the handler to run ahead of the original function.
                add {
                    this.AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.Before);
                }
                // RemoveEventHandler receives only the delegate, so removal is the same for the
                // Before and After events.
                remove {
                    this.RemoveEventHandler(value);
                }
            }
            
            /// <summary>
            ///Occurs after Get_Function_Library_Code_Tools is invoked.
            ///</summary>
            public event InvokeEventHandler InvokeAfterOriginal {
                // Same as InvokeBeforeOriginal, but with AttachType.After.
                add {
                    this.AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.After);
                }
                remove {
                    this.RemoveEventHandler(value);
                }
            }

            /// <summary>
            /// Lazily creates the single wrapper on the first read; later reads reuse it, so state
            /// on it is shared.
            /// </summary>
            [System.CLSCompliant(false)]
            public static GetFunctionLibraryCodeToolsFunction _Instance {
                get {
                    if ((instance == null)) {
                        instance = new GetFunctionLibraryCodeToolsFunction();
                    }
                    return instance;
                }
            }

            /// <summary>
            /// Returns one dictionary per wrapper, created empty on the first read.
            /// </summary>
            public System.Collections.Generic.Dictionary<string, string> UserProperties {
                get {
                    if ((userProperties == null)) {
                        userProperties = new System.Collections.Generic.Dictionary<string, string>();
                    }
                    return userProperties;
                }
            }

            /// <summary>
            /// Yields an empty string, since the field is only set here from null.
            /// </summary>
            public string Documentation {
                get {
                    if ((documentation == null)) {
                        documentation = "";
                    }
                    return documentation;
                }
            }
            
            /// <summary>
            /// The handler must be an InvokeEventHandler of this class, or the cast throws. A new
            /// InvokeEventArgs is built for each call.
            /// </summary>
            protected override void FireInvokeEvent(Microsoft.Dexterity.Bridge.Argument[] args, Microsoft.Dexterity.Bridge.Argument returnValue, System.Delegate handler) {
                InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
                typedHandler(this, new InvokeEventArgs(args, returnValue));
            }

            /// <summary>
            /// Slot 0 carries the result out and slot 1 carries IiFunction in; the returned string
            /// comes from slot 0 after the script runs.
            /// </summary>
            public string Invoke(Microsoft.Dexterity.Bridge.FieldReadOnly<short> IiFunction) {
                Microsoft.Dexterity.Bridge.Argument[] argValues = new Microsoft.Dexterity.Bridge.Argument[2];
                Microsoft.Dexterity.Bridge.Field<string> rtCode = null;
                argValues[0] = PrimitiveToArgument(rtCode);
                argValues[1] = PrimitiveToArgument(IiFunction);
                this.WrappedScript.Invoke(argValues, Microsoft.Dexterity.Bridge.InvokeOptions.None);
                // Copies the script's output into rtCode only when IsAnchored is false.
                if ((rtCode.IsAnchored == false)) {
                    rtCode.Value = ((string)(argValues[0].Value));
                }
                return rtCode;
            }
            
            /// <summary>
            ///Provides data for the <see cref="InvokeEventHandler" /> event.
            ///</summary>
            public class InvokeEventArgs : Microsoft.Dexterity.Bridge.FunctionEventArgs {

                private string _RtCode;

                private short _IiFunction;

                internal InvokeEventArgs(Microsoft.Dexterity.Bridge.Argument[] args, Microsoft.Dexterity.Bridge.Argument returnValue) : 
                        base(args, returnValue) {
                    // The return value goes through Convert.ChangeType to string, so null stays
                    // null and other values must be convertible.
                    _RtCode = ((string)(System.Convert.ChangeType(returnValue.Value, typeof(string))));
                    // The value at args[0] must fit in a short; 32767 converts, while 32768 throws
                    // OverflowException.
                    _IiFunction = ((short)(System.Convert.ChangeType(args[0].Value, typeof(short))));
                }

                public virtual string result {
                    get {
                        return _RtCode;
                    }
                    // Keeps _RtCode and _returnValue.Value equal, so the getter and the call's
                    // return Argument agree after a set.
                    set {
                        _RtCode = value;
                        _returnValue.Value = value;
                    }
                }

                public virtual short inParam1 {
                    get {
                        return _IiFunction;
                    }
                }
            }
            
            /// <summary>
            ///Handle this event to intercept the invocation of the
            ///function Get_Function_Library_Code_Tools.
            ///</summary>
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
        }
        
        /// <summary>
        ///Strongly typed <see cref="FunctionBase" /> class for
        ///Function Get_Function_Library_Code_Treeview.
        ///</summary>
        public class GetFunctionLibraryCodeTreeviewFunction : Microsoft.Dexterity.Bridge.FunctionBase {

            /// <summary>
            /// Holds the one wrapper instance; null until _Instance first runs.
            /// </summary>
            private static GetFunctionLibraryCodeTreeviewFunction instance;

            /// <summary>
            /// Null until UserProperties first creates the dictionary.
            /// </summary>
            private System.Collections.Generic.Dictionary<string, string> userProperties;

            /// <summary>
            /// Only written by Documentation, turning null into an empty string.
            /// </summary>
            private string documentation;

            /// <summary>
            /// Hidden constructor, so callers use _Instance.
            /// </summary>
            private GetFunctionLibraryCodeTreeviewFunction() {
            }

            /// <summary>
            /// Fetched fresh each time from the SC_Logic_Object form's Functions, cast to
            /// BaseNamedCollection&lt;Script&gt; and indexed by the name
            /// "Get_Function_Library_Code_Treeview".
            /// </summary>
            protected override Microsoft.Dexterity.Bridge.Script WrappedScript {
                get {
                    return ((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.Script>)(root.Dictionary.Forms["SC_Logic_Object"].Functions))["Get_Function_Library_Code_Treeview"];
                }
            }
            
            /// <summary>
            ///Occurs before Get_Function_Library_Code_Treeview is invoked.
            ///</summary>
            public event InvokeEventHandler InvokeBeforeOriginal {
                // Registers the handler through the base class with AttachType.Before.
                add {
                    this.AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.Before);
                }
                // Removes the handler whichever event it was added through, since no attach type
                // is passed.
                remove {
                    this.RemoveEventHandler(value);
                }
            }
            
            /// <summary>
            ///Occurs after Get_Function_Library_Code_Treeview is invoked.
            ///</summary>
            public event InvokeEventHandler InvokeAfterOriginal {
                // Registers the handler with AttachType.After.
                add {
                    this.AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.After);
                }
                remove {
                    this.RemoveEventHandler(value);
                }
            }

            /// <summary>
            /// First read builds the wrapper; every later read returns the same one.
            /// </summary>
            [System.CLSCompliant(false)]
            public static GetFunctionLibraryCodeTreeviewFunction _Instance {
                get {
                    if ((instance == null)) {
                        instance = new GetFunctionLibraryCodeTreeviewFunction();
                    }
                    return instance;
                }
            }

            /// <summary>
            /// An empty dictionary is made on first read and returned unchanged afterwards.
            /// </summary>
            public System.Collections.Generic.Dictionary<string, string> UserProperties {
                get {
                    if ((userProperties == null)) {
                        userProperties = new System.Collections.Generic.Dictionary<string, string>();
                    }
                    return userProperties;
                }
            }

            /// <summary>
            /// Always an empty string, because the field is set only here.
            /// </summary>
            public string Documentation {
                get {
                    if ((documentation == null)) {
                        documentation = "";
                    }
                    return documentation;
                }
            }
            
            /// <summary>
            /// Casts to InvokeEventHandler, which throws for a foreign delegate type, and passes a
            /// new InvokeEventArgs for this call.
            /// </summary>
            protected override void FireInvokeEvent(Microsoft.Dexterity.Bridge.Argument[] args, Microsoft.Dexterity.Bridge.Argument returnValue, System.Delegate handler) {
                InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
                typedHandler(this, new InvokeEventArgs(args, returnValue));
            }

            /// <summary>
            /// Builds the two-slot array in script parameter order, runs the script, and returns
            /// the string read back from slot 0.
            /// </summary>
            public string Invoke(Microsoft.Dexterity.Bridge.FieldReadOnly<short> IiFunction) {
                Microsoft.Dexterity.Bridge.Argument[] argValues = new Microsoft.Dexterity.Bridge.Argument[2];
                Microsoft.Dexterity.Bridge.Field<string> rtCode = null;
                argValues[0] = PrimitiveToArgument(rtCode);
                argValues[1] = PrimitiveToArgument(IiFunction);
                this.WrappedScript.Invoke(argValues, Microsoft.Dexterity.Bridge.InvokeOptions.None);
                // The value from argValues[0] goes into rtCode only when IsAnchored is false.
                if ((rtCode.IsAnchored == false)) {
                    rtCode.Value = ((string)(argValues[0].Value));
                }
                return rtCode;
            }
            
            /// <summary>
            ///Provides data for the <see cref="InvokeEventHandler" /> event.
            ///</summary>
            public class InvokeEventArgs : Microsoft.Dexterity.Bridge.FunctionEventArgs {

                private string _RtCode;

                private short _IiFunction;

                internal InvokeEventArgs(Microsoft.Dexterity.Bridge.Argument[] args, Microsoft.Dexterity.Bridge.Argument returnValue) : 
                        base(args, returnValue) {
                    // Null converts to a null string; other return values must be convertible by
                    // Convert.ChangeType.
                    _RtCode = ((string)(System.Convert.ChangeType(returnValue.Value, typeof(string))));
                    // Converts args[0] to short; -40000 is below -32768 and throws
                    // OverflowException.
                    _IiFunction = ((short)(System.Convert.ChangeType(args[0].Value, typeof(short))));
                }

                public virtual string result {
                    get {
                        return _RtCode;
                    }
                    // Updating result also rewrites _returnValue.Value, so the new value is stored
                    // in the call's return Argument.
                    set {
                        _RtCode = value;
                        _returnValue.Value = value;
                    }
                }

                public virtual short inParam1 {
                    get {
                        return _IiFunction;
                    }
                }
            }
            
            /// <summary>
            ///Handle this event to intercept the invocation of the
            ///function Get_Function_Library_Code_Treeview.
            ///</summary>
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
        }
        
        /// <summary>
        ///Strongly typed <see cref="FunctionBase" /> class for
        ///Function Get_Function_Library_Code_Trigger.
        ///</summary>
        public class GetFunctionLibraryCodeTriggerFunction : Microsoft.Dexterity.Bridge.FunctionBase {

            /// <summary>
            /// Shared instance slot, filled on the first read of _Instance.
            /// </summary>
            private static GetFunctionLibraryCodeTriggerFunction instance;

            /// <summary>
            /// Created lazily by UserProperties.
            /// </summary>
            private System.Collections.Generic.Dictionary<string, string> userProperties;

            /// <summary>
            /// Set only by Documentation, from null to an empty string.
            /// </summary>
            private string documentation;

            /// <summary>
            /// Private, so _Instance controls creation.
            /// </summary>
            private GetFunctionLibraryCodeTriggerFunction() {
            }

            /// <summary>
            /// Looks up "Get_Function_Library_Code_Trigger" among the SC_Logic_Object form's
            /// functions on every read; the name must match the dictionary exactly.
            /// </summary>
            protected override Microsoft.Dexterity.Bridge.Script WrappedScript {
                get {
                    return ((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.Script>)(root.Dictionary.Forms["SC_Logic_Object"].Functions))["Get_Function_Library_Code_Trigger"];
                }
            }
            
            /// <summary>
            ///Occurs before Get_Function_Library_Code_Trigger is invoked.
            ///</summary>
            public event InvokeEventHandler InvokeBeforeOriginal {
                // Before-type registration with the base class.
                add {
                    this.AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.Before);
                }
                // Removal ignores the attach type.
                remove {
                    this.RemoveEventHandler(value);
                }
            }
            
            /// <summary>
            ///Occurs after Get_Function_Library_Code_Trigger is invoked.
            ///</summary>
            public event InvokeEventHandler InvokeAfterOriginal {
                // After-type registration with the base class.
                add {
                    this.AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.After);
                }
                remove {
                    this.RemoveEventHandler(value);
                }
            }

            /// <summary>
            /// Creates the wrapper on first use and returns the same object from then on.
            /// </summary>
            [System.CLSCompliant(false)]
            public static GetFunctionLibraryCodeTriggerFunction _Instance {
                get {
                    if ((instance == null)) {
                        instance = new GetFunctionLibraryCodeTriggerFunction();
                    }
                    return instance;
                }
            }

            /// <summary>
            /// One dictionary per wrapper, created when first read.
            /// </summary>
            public System.Collections.Generic.Dictionary<string, string> UserProperties {
                get {
                    if ((userProperties == null)) {
                        userProperties = new System.Collections.Generic.Dictionary<string, string>();
                    }
                    return userProperties;
                }
            }

            /// <summary>
            /// Returns an empty string in every case, as the field is only assigned here.
            /// </summary>
            public string Documentation {
                get {
                    if ((documentation == null)) {
                        documentation = "";
                    }
                    return documentation;
                }
            }
            
            /// <summary>
            /// Casts the handler to this class's delegate type and invokes it with new event args.
            /// </summary>
            protected override void FireInvokeEvent(Microsoft.Dexterity.Bridge.Argument[] args, Microsoft.Dexterity.Bridge.Argument returnValue, System.Delegate handler) {
                InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
                typedHandler(this, new InvokeEventArgs(args, returnValue));
            }

            /// <summary>
            /// Slot 0 returns the result and slot 1 passes IiFunction; after the script runs, slot
            /// 0 is read back.
            /// </summary>
            public string Invoke(Microsoft.Dexterity.Bridge.FieldReadOnly<short> IiFunction) {
                Microsoft.Dexterity.Bridge.Argument[] argValues = new Microsoft.Dexterity.Bridge.Argument[2];
                Microsoft.Dexterity.Bridge.Field<string> rtCode = null;
                argValues[0] = PrimitiveToArgument(rtCode);
                argValues[1] = PrimitiveToArgument(IiFunction);
                this.WrappedScript.Invoke(argValues, Microsoft.Dexterity.Bridge.InvokeOptions.None);
                // rtCode takes the value from argValues[0] only when IsAnchored is false.
                if ((rtCode.IsAnchored == false)) {
                    rtCode.Value = ((string)(argValues[0].Value));
                }
                return rtCode;
            }
            
            /// <summary>
            ///Provides data for the <see cref="InvokeEventHandler" /> event.
            ///</summary>
            public class InvokeEventArgs : Microsoft.Dexterity.Bridge.FunctionEventArgs {

                private string _RtCode;

                private short _IiFunction;

                internal InvokeEventArgs(Microsoft.Dexterity.Bridge.Argument[] args, Microsoft.Dexterity.Bridge.Argument returnValue) : 
                        base(args, returnValue) {
                    // Converts the return value to string, keeping null as null.
                    _RtCode = ((string)(System.Convert.ChangeType(returnValue.Value, typeof(string))));
                    // Narrows args[0] to short; out-of-range values such as 100000 throw
                    // OverflowException.
                    _IiFunction = ((short)(System.Convert.ChangeType(args[0].Value, typeof(short))));
                }

                public virtual string result {
                    get {
                        return _RtCode;
                    }
                    // Writes through to _returnValue.Value as well as the cached field.
                    set {
                        _RtCode = value;
                        _returnValue.Value = value;
                    }
                }

                public virtual short inParam1 {
                    get {
                        return _IiFunction;
                    }
                }
            }
            
            /// <summary>
            ///Handle this event to intercept the invocation of the
            ///function Get_Function_Library_Code_Trigger.
            ///</summary>
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
        }
        
        /// <summary>
        ///Strongly typed <see cref="FunctionBase" /> class for
        ///Function Get_Function_Library_Code_Utility.
        ///</summary>
        public class GetFunctionLibraryCodeUtilityFunction : Microsoft.Dexterity.Bridge.FunctionBase {

            /// <summary>
            /// Single wrapper instance, created on demand by _Instance.
            /// </summary>
            private static GetFunctionLibraryCodeUtilityFunction instance;

            /// <summary>
            /// Backing dictionary, made on the first read of UserProperties.
            /// </summary>
            private System.Collections.Generic.Dictionary<string, string> userProperties;

            /// <summary>
            /// Only assigned in Documentation, from null to an empty string.
            /// </summary>
            private string documentation;

            /// <summary>
            /// Private, so creation goes through _Instance.
            /// </summary>
            private GetFunctionLibraryCodeUtilityFunction() {
            }

            /// <summary>
            /// Resolves "Get_Function_Library_Code_Utility" from the SC_Logic_Object form's
            /// Functions, cast to BaseNamedCollection&lt;Script&gt;, on every read.
            /// </summary>
            protected override Microsoft.Dexterity.Bridge.Script WrappedScript {
                get {
                    return ((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.Script>)(root.Dictionary.Forms["SC_Logic_Object"].Functions))["Get_Function_Library_Code_Utility"];
                }
            }
            
            /// <summary>
            ///Occurs before Get_Function_Library_Code_Utility is invoked.
            ///</summary>
            public event InvokeEventHandler InvokeBeforeOriginal {
                // Attaches the handler with AttachType.Before.
                add {
                    this.AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.Before);
                }
                // The same removal path is used for both the Before and After events.
                remove {
                    this.RemoveEventHandler(value);
                }
            }
            
            /// <summary>
            ///Occurs after Get_Function_Library_Code_Utility is invoked.
            ///</summary>
            public event InvokeEventHandler InvokeAfterOriginal {
                // Attaches the handler with AttachType.After.
                add {
                    this.AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.After);
                }
                remove {
                    this.RemoveEventHandler(value);
                }
            }

            /// <summary>
            /// Lazy shared instance; the first read creates it.
            /// </summary>
            [System.CLSCompliant(false)]
            public static GetFunctionLibraryCodeUtilityFunction _Instance {
                get {
                    if ((instance == null)) {
                        instance = new GetFunctionLibraryCodeUtilityFunction();
                    }
                    return instance;
                }
            }

            /// <summary>
            /// Same dictionary on every read after the first.
            /// </summary>
            public System.Collections.Generic.Dictionary<string, string> UserProperties {
                get {
                    if ((userProperties == null)) {
                        userProperties = new System.Collections.Generic.Dictionary<string, string>();
                    }
                    return userProperties;
                }
            }

            /// <summary>
            /// Always an empty string.
            /// </summary>
            public string Documentation {
                get {
                    if ((documentation == null)) {
                        documentation = "";
                    }
                    return documentation;
                }
            }
            
            /// <summary>
            /// The handler must be this class's InvokeEventHandler, or the cast throws
            /// InvalidCastException.
            /// </summary>
            protected override void FireInvokeEvent(Microsoft.Dexterity.Bridge.Argument[] args, Microsoft.Dexterity.Bridge.Argument returnValue, System.Delegate handler) {
                InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
                typedHandler(this, new InvokeEventArgs(args, returnValue));
            }

            /// <summary>
            /// Runs the script with the result slot at index 0 and IiFunction at index 1, then
            /// returns the string read back from index 0.
            /// </summary>
            public string Invoke(Microsoft.Dexterity.Bridge.FieldReadOnly<short> IiFunction) {
                Microsoft.Dexterity.Bridge.Argument[] argValues = new Microsoft.Dexterity.Bridge.Argument[2];
                Microsoft.Dexterity.Bridge.Field<string> rtCode = null;
                argValues[0] = PrimitiveToArgument(rtCode);
                argValues[1] = PrimitiveToArgument(IiFunction);
                this.WrappedScript.Invoke(argValues, Microsoft.Dexterity.Bridge.InvokeOptions.None);
                // Copies the script's output only when IsAnchored is false.
                if ((rtCode.IsAnchored == false)) {
                    rtCode.Value = ((string)(argValues[0].Value));
                }
                return rtCode;
            }
            
            /// <summary>
            ///Provides data for the <see cref="InvokeEventHandler" /> event.
            ///</summary>
            public class InvokeEventArgs : Microsoft.Dexterity.Bridge.FunctionEventArgs {

                private string _RtCode;

                private short _IiFunction;

                internal InvokeEventArgs(Microsoft.Dexterity.Bridge.Argument[] args, Microsoft.Dexterity.Bridge.Argument returnValue) : 
                        base(args, returnValue) {
                    // Null becomes a null string; other values must be convertible to string.
                    _RtCode = ((string)(System.Convert.ChangeType(returnValue.Value, typeof(string))));
                    // args[0] must fit in a short, or Convert.ChangeType throws.
                    _IiFunction = ((short)(System.Convert.ChangeType(args[0].Value, typeof(short))));
                }

                public virtual string result {
                    get {
                        return _RtCode;
                    }
                    // Keeps the cached field and the call's return Argument in step.
                    set {
                        _RtCode = value;
                        _returnValue.Value = value;
                    }
                }

                public virtual short inParam1 {
                    get {
                        return _IiFunction;
                    }
                }
            }
            
            /// <summary>
            ///Handle this event to intercept the invocation of the
            ///function Get_Function_Library_Code_Utility.
            ///</summary>
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
        }
        
        /// <summary>
        ///Strongly typed <see cref="FunctionBase" /> class for
        ///Function Get_Function_Library_Code_Window.
        ///</summary>
        public class GetFunctionLibraryCodeWindowFunction : Microsoft.Dexterity.Bridge.FunctionBase {

            /// <summary>
            /// Holds the one shared wrapper, null until first requested.
            /// </summary>
            private static GetFunctionLibraryCodeWindowFunction instance;

            /// <summary>
            /// Created on the first read of UserProperties.
            /// </summary>
            private System.Collections.Generic.Dictionary<string, string> userProperties;

            /// <summary>
            /// Written only inside Documentation.
            /// </summary>
            private string documentation;

            /// <summary>
            /// Private, so only _Instance constructs the wrapper.
            /// </summary>
            private GetFunctionLibraryCodeWindowFunction() {
            }

            /// <summary>
            /// Looks up "Get_Function_Library_Code_Window" on the SC_Logic_Object form on each
            /// read; the name must match the dictionary function.
            /// </summary>
            protected override Microsoft.Dexterity.Bridge.Script WrappedScript {
                get {
                    return ((Microsoft.Dexterity.Bridge.BaseNamedCollection<Microsoft.Dexterity.Bridge.Script>)(root.Dictionary.Forms["SC_Logic_Object"].Functions))["Get_Function_Library_Code_Window"];
                }
            }
            
            /// <summary>
            ///Occurs before Get_Function_Library_Code_Window is invoked.
            ///</summary>
            public event InvokeEventHandler InvokeBeforeOriginal {
                // Registers the handler as Before.
                add {
                    this.AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.Before);
                }
                // Removes the handler without regard to attach type.
                remove {
                    this.RemoveEventHandler(value);
                }
            }
            
            /// <summary>
            ///Occurs after Get_Function_Library_Code_Window is invoked.
            ///</summary>
            public event InvokeEventHandler InvokeAfterOriginal {
                // Registers the handler as After.
                add {
                    this.AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.After);
                }
                remove {
                    this.RemoveEventHandler(value);
                }
            }

            /// <summary>
            /// Builds the wrapper once and returns it on every later read.
            /// </summary>
            [System.CLSCompliant(false)]
            public static GetFunctionLibraryCodeWindowFunction _Instance {
                get {
                    if ((instance == null)) {
                        instance = new GetFunctionLibraryCodeWindowFunction();
                    }
                    return instance;
                }
            }

            /// <summary>
            /// Lazily created, then the same dictionary is returned on every read.
            /// </summary>
            public System.Collections.Generic.Dictionary<string, string> UserProperties {
                get {
                    if ((userProperties == null)) {
                        userProperties = new System.Collections.Generic.Dictionary<string, string>();
                    }
                    return userProperties;
                }
            }

            /// <summary>
            /// Yields an empty string on every read.
            /// </summary>
            public string Documentation {
                get {
                    if ((documentation == null)) {
                        documentation = "";
                    }
                    return documentation;
                }
            }
            
            /// <summary>
            /// Casts to this class's InvokeEventHandler and calls it with new event args built from
            /// args and returnValue.
            /// </summary>
            protected override void FireInvokeEvent(Microsoft.Dexterity.Bridge.Argument[] args, Microsoft.Dexterity.Bridge.Argument returnValue, System.Delegate handler) {
                InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
                typedHandler(this, new InvokeEventArgs(args, returnValue));
            }

            /// <summary>
            /// Sends IiFunction in slot 1, runs the script, and returns the string read from slot
            /// 0.
            /// </summary>
            public string Invoke(Microsoft.Dexterity.Bridge.FieldReadOnly<short> IiFunction) {
                Microsoft.Dexterity.Bridge.Argument[] argValues = new Microsoft.Dexterity.Bridge.Argument[2];
                Microsoft.Dexterity.Bridge.Field<string> rtCode = null;
                argValues[0] = PrimitiveToArgument(rtCode);
                argValues[1] = PrimitiveToArgument(IiFunction);
                this.WrappedScript.Invoke(argValues, Microsoft.Dexterity.Bridge.InvokeOptions.None);
                // The value is copied into rtCode only when IsAnchored is false.
                if ((rtCode.IsAnchored == false)) {
                    rtCode.Value = ((string)(argValues[0].Value));
                }
                return rtCode;
            }
            
            /// <summary>
            ///Provides data for the <see cref="InvokeEventHandler" /> event.
            ///</summary>
            public class InvokeEventArgs : Microsoft.Dexterity.Bridge.FunctionEventArgs {

                private string _RtCode;

                private short _IiFunction;

                internal InvokeEventArgs(Microsoft.Dexterity.Bridge.Argument[] args, Microsoft.Dexterity.Bridge.Argument returnValue) : 
                        base(args, returnValue) {
                    // Converts the return value with Convert.ChangeType, leaving null as null.
                    _RtCode = ((string)(System.Convert.ChangeType(returnValue.Value, typeof(string))));
                    // Narrows args[0] to short; values beyond the short range throw
                    // OverflowException.
                    _IiFunction = ((short)(System.Convert.ChangeType(args[0].Value, typeof(short))));
                }

                public virtual string result {
                    get {
                        return _RtCode;
                    }
                    // Sets the cached value and the underlying return Argument together.
                    set {
                        _RtCode = value;
                        _returnValue.Value = value;
                    }
                }

                public virtual short inParam1 {
                    get {
                        return _IiFunction;
                    }
                }
            }
            
            /// <summary>
            ///Handle this event to intercept the invocation of the
            ///function Get_Function_Library_Code_Window.
            ///</summary>
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
        }
    }
}
