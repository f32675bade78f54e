/*
 * Wraps functions on the SC_Logic_Object form of a Dexterity dictionary so .NET code can call them
 * and hook their calls. A wrapper finds its target by form and function name through
 * WrappedScript. Its Invoke packs a string result slot and one Int16 input into an argument array,
 * runs the script and reads the result back from slot 0. Handlers attached through
 * InvokeBeforeOriginal or InvokeAfterOriginal are registered with the base class and later called
 * through FireInvokeEvent. FireInvokeEvent wraps the raw arguments in a typed InvokeEventArgs.
 * Setting result on those event arguments also writes the new value to the base class's
 * return-value argument.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Dex = Microsoft.Dexterity.Bridge;


namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
    public partial class ScLogicObjectForm : Dex.FormProxy, IDisposable {

        /// <summary>
        /// Interface for the SC_Logic_Object.Get_Function_Library_Code_Command function.
        /// </summary>
        public partial class GetFunctionLibraryCodeCommandFunction : Dex.FunctionBase {
            
            /// <summary>
            /// Sets up the function and invokes it.
            /// </summary>
            public string Invoke(Dex.FieldReadOnly<Int16> IiFunction) {
                // Slot 0 holds the string result and slot 1 the Int16 input; the read-back below
                // takes slot 0, so the two must stay in this order.
                Dex.Argument[] args = new Dex.Argument[2];
                // The result begins as a local Dex field holding a null string, which becomes the
                // result argument for the call.
                Dex.Field<System.String> ResultString_loc = ((System.String)(null));
                args[0] = this.PrimitiveToArgument(ResultString_loc);
                // The caller's read-only field becomes the second argument; Invoke never reads it
                // back, so it serves only as input.
                args[1] = this.PrimitiveToArgument(IiFunction);
                // Runs the function found by WrappedScript with no extra options; nothing here
                // catches, so any exception from the call leaves Invoke before the result is
                // copied back.
                this.WrappedScript.Invoke(args, Dex.InvokeOptions.None);
                // Only a field that is not anchored is overwritten with what argument 0 holds
                // after the call; an anchored field is not changed by this line.
                if (!ResultString_loc.IsAnchored) ResultString_loc.Value = ((System.String)args[0].Value);
                // The field is cast back to a plain string; if argument 0 held null after the
                // call, the caller receives null.
                return ((System.String)(ResultString_loc));
            }
            
            /// <summary>
            /// Provides event arguments for events that occur when SC_Logic_Object.Get_Function_Library_Code_Command function is invoked.
            /// </summary>
            public class InvokeEventArgs : Dex.FunctionEventArgs {
                
                /// <summary>
                /// Cached return value, read by the result getter and replaced by its setter.
                /// </summary>
                private System.String _ResultString;
                
                /// <summary>
                /// Cached Int16 input, set once at construction and exposed read-only through
                /// inParam1.
                /// </summary>
                private Int16 _IiFunction;

                /// <summary>
                /// Both values are converted once, here, with Convert.ChangeType; a null return
                /// value yields a null string, but a null first argument makes the Int16 conversion
                /// throw InvalidCastException.
                /// </summary>
                internal InvokeEventArgs(Dex.Argument[] args, Dex.Argument returnValue) : 
                        base(args, returnValue) {
                    _ResultString = ((System.String)(Convert.ChangeType(returnValue.Value, typeof(System.String))));
                    // An Int32 first argument of 7 becomes the Int16 7; one of 40000 is outside
                    // the Int16 range of -32768 to 32767 and throws OverflowException.
                    _IiFunction = ((Int16)(Convert.ChangeType(args[0].Value, typeof(Int16))));
                }
                
                /// <summary>
                /// Gets or sets the returned result of the SC_Logic_Object.Get_Function_Library_Code_Command function.
                /// </summary>
                public virtual string result {
                    get {
                        // Returns the cached copy and does not read the return argument again.
                        return this._ResultString;
                    }
                    set {
                        // The cache and the base class's return argument are both written, which
                        // keeps the getter and the argument in step after a handler changes the
                        // result.
                        this._ResultString = value;
                        this._returnValue.Value = value;
                    }
                }
                
                /// <summary>
                /// Read-only: a handler can inspect the input value but has no member here to
                /// change it.
                /// </summary>
                public virtual Int16 inParam1 {
                    get {
                        return this._IiFunction;
                    }
                }
            }
            
            /// <summary>
            /// Represents a method that handles events for the SC_Logic_Object.Get_Function_Library_Code_Command function.
            /// </summary>
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
        }

        /// <summary>
        /// Interface for the SC_Logic_Object.Get_Function_Library_Code_Command_Bar function.
        /// </summary>
        public class GetFunctionLibraryCodeCommandBarFunction : Dex.FunctionBase {

            /// <summary>
            /// Shared wrapper, created on the first read of _Instance; no code in this class clears
            /// it again.
            /// </summary>
            private static GetFunctionLibraryCodeCommandBarFunction instance;
            
            /// <summary>
            /// Stays null until UserProperties is first read, which creates it.
            /// </summary>
            private Dictionary<string, string> userProperties;

            /// <summary>
            /// Stays null until Documentation is read, which then stores an empty string; no member
            /// of this class assigns it any other value.
            /// </summary>
            private string documentation;

            /// <summary>
            /// Handlers added here are registered with attach type Before, and removed through the
            /// same base-class call as the After event.
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal {
                add {
                    this.AddEventHandler(value, Dex.AttachType.Before);
                }
                remove {
                    // Removal takes no attach type, so it is the same call for both events.
                    this.RemoveEventHandler(value);
                }
            }

            /// <summary>
            /// Same as InvokeBeforeOriginal except the handler is registered with attach type
            /// After.
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal {
                add {
                    this.AddEventHandler(value, Dex.AttachType.After);
                }
                remove {
                    this.RemoveEventHandler(value);
                }
            }
    
            /// <summary>
            /// Private, so the only way to get a wrapper is through _Instance; callers share its
            /// events and user properties.
            /// </summary>
            private GetFunctionLibraryCodeCommandBarFunction() {
            }
            
            protected override Dex.Script WrappedScript {
                get {
                    // Looked up again on each read, first by form name and then by function name;
                    // the two strings are the only link to the dictionary and must match its names
                    // exactly.
                    return this.root.Dictionary.Forms["SC_Logic_Object"].Functions["Get_Function_Library_Code_Command_Bar"];
                }
            }

            /// <summary>
            /// Returns the singleton instance for this function.
            /// </summary>
            [CLSCompliant(false)]
            public static GetFunctionLibraryCodeCommandBarFunction _Instance {
                get {
                    // The first read creates and stores the wrapper; later reads return the stored
                    // object.
                    if (instance == null) {
                        instance = new GetFunctionLibraryCodeCommandBarFunction();
                    }
                    return instance;
                }
            }
            
            public Dictionary<string, string> UserProperties {
                get {
                    // Created on first read and reused afterwards, so entries added by one caller
                    // of the singleton are visible to the others.
                    if (this.userProperties == null) {
                        this.userProperties = new Dictionary<string, string>();
                    }
                    return this.userProperties;
                }
            }
            
            public string Documentation {
                get {
                    // Replaces null with an empty string so the getter never returns null.
                    if (this.documentation == null) {
                        this.documentation = "";
                    }
                    return this.documentation;
                }
            }
            
            protected override void FireInvokeEvent(Dex.Argument[] args, Dex.Argument returnValue, Delegate handler) {
                // Handlers attached through the two events are of this delegate type, so the cast
                // succeeds for them; a delegate of any other type would throw InvalidCastException
                // here.
                InvokeEventHandler eventHandler = ((InvokeEventHandler)(handler));
                // A new event-args object is built for each handler call, so each handler gets
                // freshly converted values from the same argument objects.
                eventHandler(this, new InvokeEventArgs(args, returnValue));
            }
    
            /// <summary>
            /// Sets up the function and invokes it.
            /// </summary>
            public string Invoke(Dex.FieldReadOnly<Int16> IiFunction) {
                // With IiFunction holding 5, the array becomes a null-string result slot at index
                // 0 and the value 5 at index 1 before the call.
                Dex.Argument[] args = new Dex.Argument[2];
                Dex.Field<System.String> ResultString_loc = ((System.String)(null));
                args[0] = this.PrimitiveToArgument(ResultString_loc);
                args[1] = this.PrimitiveToArgument(IiFunction);
                // WrappedScript is read once per call here, so the form and function lookup
                // happens on every Invoke.
                this.WrappedScript.Invoke(args, Dex.InvokeOptions.None);
                // The result is copied back from slot 0 only when the local field is not anchored.
                if (!ResultString_loc.IsAnchored) ResultString_loc.Value = ((System.String)args[0].Value);
                // Returns whatever string the local field holds, which is null if the script left
                // slot 0 empty.
                return ((System.String)(ResultString_loc));
            }
            
            /// <summary>
            /// Provides event arguments for events that occur when SC_Logic_Object.Get_Function_Library_Code_Command_Bar function is invoked.
            /// </summary>
            public class InvokeEventArgs : Dex.FunctionEventArgs {
                
                /// <summary>
                /// Holds the converted return value for the result property.
                /// </summary>
                private System.String _ResultString;
                
                /// <summary>
                /// Holds the Int16 value converted from the first entry of the args array.
                /// </summary>
                private Int16 _IiFunction;
                
                internal InvokeEventArgs(Dex.Argument[] args, Dex.Argument returnValue) : 
                        base(args, returnValue) {
                    // Convert.ChangeType turns a null return value into a null string rather than
                    // throwing.
                    _ResultString = ((System.String)(Convert.ChangeType(returnValue.Value, typeof(System.String))));
                    // A string first argument such as "12" converts to 12; text that is not a
                    // number throws FormatException.
                    _IiFunction = ((Int16)(Convert.ChangeType(args[0].Value, typeof(Int16))));
                }
                
                /// <summary>
                /// Gets or sets the returned result of the SC_Logic_Object.Get_Function_Library_Code_Command_Bar function.
                /// </summary>
                public virtual string result {
                    get {
                        return this._ResultString;
                    }
                    set {
                        // Updating only the cache would leave the return argument unchanged, so
                        // both are written.
                        this._ResultString = value;
                        this._returnValue.Value = value;
                    }
                }
                
                /// <summary>
                /// No setter, so the input stays as converted at construction.
                /// </summary>
                public virtual Int16 inParam1 {
                    get {
                        return this._IiFunction;
                    }
                }
            }
            
            /// <summary>
            /// Represents a method that handles events for the SC_Logic_Object.Get_Function_Library_Code_Command_Bar function.
            /// </summary>
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
        }

        /// <summary>
        /// Interface for the SC_Logic_Object.Get_Function_Library_Code_Command_List function.
        /// </summary>
        public class GetFunctionLibraryCodeCommandListFunction : Dex.FunctionBase {

            /// <summary>
            /// Static and shared by all callers; set on the first read of _Instance.
            /// </summary>
            private static GetFunctionLibraryCodeCommandListFunction instance;
            
            /// <summary>
            /// Backing field for UserProperties, left null until that getter runs.
            /// </summary>
            private Dictionary<string, string> userProperties;

            /// <summary>
            /// Null until first read through Documentation, then an empty string; this class never
            /// sets another value.
            /// </summary>
            private string documentation;

            /// <summary>
            /// Registers the handler with attach type Before through the base class's
            /// AddEventHandler.
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal {
                add {
                    this.AddEventHandler(value, Dex.AttachType.Before);
                }
                remove {
                    this.RemoveEventHandler(value);
                }
            }

            /// <summary>
            /// Registers the handler with attach type After; removing it uses the same call as the
            /// Before event.
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal {
                add {
                    this.AddEventHandler(value, Dex.AttachType.After);
                }
                remove {
                    this.RemoveEventHandler(value);
                }
            }
    
            /// <summary>
            /// Private constructor, so instances come only from _Instance.
            /// </summary>
            private GetFunctionLibraryCodeCommandListFunction() {
            }
            
            protected override Dex.Script WrappedScript {
                get {
                    // The form name SC_Logic_Object and the function name are looked up on every
                    // read of this property.
                    return this.root.Dictionary.Forms["SC_Logic_Object"].Functions["Get_Function_Library_Code_Command_List"];
                }
            }

            /// <summary>
            /// Returns the singleton instance for this function.
            /// </summary>
            [CLSCompliant(false)]
            public static GetFunctionLibraryCodeCommandListFunction _Instance {
                get {
                    // Creates the wrapper only while the field is null; after that the stored
                    // wrapper is returned.
                    if (instance == null) {
                        instance = new GetFunctionLibraryCodeCommandListFunction();
                    }
                    return instance;
                }
            }
            
            public Dictionary<string, string> UserProperties {
                get {
                    // The dictionary is made on demand, so a wrapper that never reads
                    // UserProperties never allocates one.
                    if (this.userProperties == null) {
                        this.userProperties = new Dictionary<string, string>();
                    }
                    return this.userProperties;
                }
            }
            
            public string Documentation {
                get {
                    // An unread field is null; the getter turns it into an empty string before
                    // returning it.
                    if (this.documentation == null) {
                        this.documentation = "";
                    }
                    return this.documentation;
                }
            }
            
            protected override void FireInvokeEvent(Dex.Argument[] args, Dex.Argument returnValue, Delegate handler) {
                // The handler arrives as a plain Delegate and must be cast back to this class's
                // handler type before it can be called.
                InvokeEventHandler eventHandler = ((InvokeEventHandler)(handler));
                eventHandler(this, new InvokeEventArgs(args, returnValue));
            }
    
            /// <summary>
            /// Sets up the function and invokes it.
            /// </summary>
            public string Invoke(Dex.FieldReadOnly<Int16> IiFunction) {
                // Two slots: index 0 for the string result, index 1 for the Int16 input.
                Dex.Argument[] args = new Dex.Argument[2];
                Dex.Field<System.String> ResultString_loc = ((System.String)(null));
                args[0] = this.PrimitiveToArgument(ResultString_loc);
                args[1] = this.PrimitiveToArgument(IiFunction);
                // Any failure raised by the call propagates to the caller of Invoke, and the
                // read-back below does not run.
                this.WrappedScript.Invoke(args, Dex.InvokeOptions.None);
                // For a field that is not anchored, the string left in slot 0 after the call
                // becomes its value.
                if (!ResultString_loc.IsAnchored) ResultString_loc.Value = ((System.String)args[0].Value);
                return ((System.String)(ResultString_loc));
            }
            
            /// <summary>
            /// Provides event arguments for events that occur when SC_Logic_Object.Get_Function_Library_Code_Command_List function is invoked.
            /// </summary>
            public class InvokeEventArgs : Dex.FunctionEventArgs {
                
                private System.String _ResultString;
                
                private Int16 _IiFunction;
                
                internal InvokeEventArgs(Dex.Argument[] args, Dex.Argument returnValue) : 
                        base(args, returnValue) {
                    // A null return value gives a null string here without an exception.
                    _ResultString = ((System.String)(Convert.ChangeType(returnValue.Value, typeof(System.String))));
                    // Convert.ChangeType throws InvalidCastException for a null first argument,
                    // because Int16 is a value type.
                    _IiFunction = ((Int16)(Convert.ChangeType(args[0].Value, typeof(Int16))));
                }
                
                /// <summary>
                /// Gets or sets the returned result of the SC_Logic_Object.Get_Function_Library_Code_Command_List function.
                /// </summary>
                public virtual string result {
                    get {
                        return this._ResultString;
                    }
                    set {
                        this._ResultString = value;
                        // Besides the cache, the base class's return argument is given the new
                        // value as well.
                        this._returnValue.Value = value;
                    }
                }
                
                public virtual Int16 inParam1 {
                    get {
                        return this._IiFunction;
                    }
                }
            }
            
            /// <summary>
            /// Represents a method that handles events for the SC_Logic_Object.Get_Function_Library_Code_Command_List function.
            /// </summary>
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
        }

        /// <summary>
        /// Interface for the SC_Logic_Object.Get_Function_Library_Code_Currency function.
        /// </summary>
        public class GetFunctionLibraryCodeCurrencyFunction : Dex.FunctionBase {

            /// <summary>
            /// Lazily set singleton; nothing in this class resets it.
            /// </summary>
            private static GetFunctionLibraryCodeCurrencyFunction instance;
            
            private Dictionary<string, string> userProperties;

            /// <summary>
            /// Null until Documentation is first read; no code in this class stores anything but an
            /// empty string.
            /// </summary>
            private string documentation;

            /// <summary>
            /// Before handlers are registered with attach type Before.
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal {
                add {
                    this.AddEventHandler(value, Dex.AttachType.Before);
                }
                remove {
                    this.RemoveEventHandler(value);
                }
            }

            /// <summary>
            /// After handlers are registered with attach type After.
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal {
                add {
                    this.AddEventHandler(value, Dex.AttachType.After);
                }
                remove {
                    this.RemoveEventHandler(value);
                }
            }
    
            /// <summary>
            /// No public constructor exists, so callers reach the wrapper only through _Instance.
            /// </summary>
            private GetFunctionLibraryCodeCurrencyFunction() {
            }
            
            protected override Dex.Script WrappedScript {
                get {
                    // This function is found by name on the SC_Logic_Object form each time the
                    // property is read.
                    return this.root.Dictionary.Forms["SC_Logic_Object"].Functions["Get_Function_Library_Code_Currency"];
                }
            }

            /// <summary>
            /// Returns the singleton instance for this function.
            /// </summary>
            [CLSCompliant(false)]
            public static GetFunctionLibraryCodeCurrencyFunction _Instance {
                get {
                    // Creates the wrapper on first use only.
                    if (instance == null) {
                        instance = new GetFunctionLibraryCodeCurrencyFunction();
                    }
                    return instance;
                }
            }
            
            public Dictionary<string, string> UserProperties {
                get {
                    // Creates an empty dictionary on first read; later reads return that same
                    // dictionary.
                    if (this.userProperties == null) {
                        this.userProperties = new Dictionary<string, string>();
                    }
                    return this.userProperties;
                }
            }
            
            public string Documentation {
                get {
                    if (this.documentation == null) {
                        this.documentation = "";
                    }
                    return this.documentation;
                }
            }
            
            protected override void FireInvokeEvent(Dex.Argument[] args, Dex.Argument returnValue, Delegate handler) {
                // The cast expects this class's handler type, which is what the two events accept.
                InvokeEventHandler eventHandler = ((InvokeEventHandler)(handler));
                eventHandler(this, new InvokeEventArgs(args, returnValue));
            }
    
            /// <summary>
            /// Sets up the function and invokes it.
            /// </summary>
            public string Invoke(Dex.FieldReadOnly<Int16> IiFunction) {
                // Index 0 is the result slot, index 1 the input.
                Dex.Argument[] args = new Dex.Argument[2];
                Dex.Field<System.String> ResultString_loc = ((System.String)(null));
                args[0] = this.PrimitiveToArgument(ResultString_loc);
                args[1] = this.PrimitiveToArgument(IiFunction);
                this.WrappedScript.Invoke(args, Dex.InvokeOptions.None);
                // If the field is not anchored, it takes the string found in slot 0 after the
                // call.
                if (!ResultString_loc.IsAnchored) ResultString_loc.Value = ((System.String)args[0].Value);
                return ((System.String)(ResultString_loc));
            }
            
            /// <summary>
            /// Provides event arguments for events that occur when SC_Logic_Object.Get_Function_Library_Code_Currency function is invoked.
            /// </summary>
            public class InvokeEventArgs : Dex.FunctionEventArgs {
                
                private System.String _ResultString;
                
                private Int16 _IiFunction;
                
                internal InvokeEventArgs(Dex.Argument[] args, Dex.Argument returnValue) : 
                        base(args, returnValue) {
                    _ResultString = ((System.String)(Convert.ChangeType(returnValue.Value, typeof(System.String))));
                    // An Int32 first argument of -5 becomes the Int16 -5; one of 70000 exceeds the
                    // Int16 maximum of 32767 and throws OverflowException.
                    _IiFunction = ((Int16)(Convert.ChangeType(args[0].Value, typeof(Int16))));
                }
                
                /// <summary>
                /// Gets or sets the returned result of the SC_Logic_Object.Get_Function_Library_Code_Currency function.
                /// </summary>
                public virtual string result {
                    get {
                        return this._ResultString;
                    }
                    set {
                        this._ResultString = value;
                        // Writing the return argument too keeps it in step with what the result
                        // getter returns.
                        this._returnValue.Value = value;
                    }
                }
                
                public virtual Int16 inParam1 {
                    get {
                        return this._IiFunction;
                    }
                }
            }
            
            /// <summary>
            /// Represents a method that handles events for the SC_Logic_Object.Get_Function_Library_Code_Currency function.
            /// </summary>
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
        }

        /// <summary>
        /// Interface for the SC_Logic_Object.Get_Function_Library_Code_Defaults function.
        /// </summary>
        public class GetFunctionLibraryCodeDefaultsFunction : Dex.FunctionBase {

            /// <summary>
            /// Static slot for the shared wrapper, filled by the _Instance getter.
            /// </summary>
            private static GetFunctionLibraryCodeDefaultsFunction instance;
            
            private Dictionary<string, string> userProperties;

            /// <summary>
            /// Remains null until Documentation is read; this class assigns it only an empty
            /// string.
            /// </summary>
            private string documentation;

            /// <summary>
            /// Handlers go to the base class with attach type Before.
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal {
                add {
                    this.AddEventHandler(value, Dex.AttachType.Before);
                }
                remove {
                    this.RemoveEventHandler(value);
                }
            }

            /// <summary>
            /// Handlers go to the base class with attach type After.
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal {
                add {
                    this.AddEventHandler(value, Dex.AttachType.After);
                }
                remove {
                    this.RemoveEventHandler(value);
                }
            }
    
            /// <summary>
            /// Private, so _Instance is the only way to get this wrapper.
            /// </summary>
            private GetFunctionLibraryCodeDefaultsFunction() {
            }
            
            protected override Dex.Script WrappedScript {
                get {
                    // Form and function names are resolved again on every read.
                    return this.root.Dictionary.Forms["SC_Logic_Object"].Functions["Get_Function_Library_Code_Defaults"];
                }
            }

            /// <summary>
            /// Returns the singleton instance for this function.
            /// </summary>
            [CLSCompliant(false)]
            public static GetFunctionLibraryCodeDefaultsFunction _Instance {
                get {
                    // A null field means no wrapper exists yet, so one is made and stored.
                    if (instance == null) {
                        instance = new GetFunctionLibraryCodeDefaultsFunction();
                    }
                    return instance;
                }
            }
            
            public Dictionary<string, string> UserProperties {
                get {
                    // The dictionary is only allocated on first access.
                    if (this.userProperties == null) {
                        this.userProperties = new Dictionary<string, string>();
                    }
                    return this.userProperties;
                }
            }
            
            public string Documentation {
                get {
                    if (this.documentation == null) {
                        this.documentation = "";
                    }
                    return this.documentation;
                }
            }
            
            protected override void FireInvokeEvent(Dex.Argument[] args, Dex.Argument returnValue, Delegate handler) {
                InvokeEventHandler eventHandler = ((InvokeEventHandler)(handler));
                // A fresh event-args object is built for each handler call.
                eventHandler(this, new InvokeEventArgs(args, returnValue));
            }
    
            /// <summary>
            /// Sets up the function and invokes it.
            /// </summary>
            public string Invoke(Dex.FieldReadOnly<Int16> IiFunction) {
                // Result slot first, input second; the read-back depends on this order.
                Dex.Argument[] args = new Dex.Argument[2];
                Dex.Field<System.String> ResultString_loc = ((System.String)(null));
                args[0] = this.PrimitiveToArgument(ResultString_loc);
                args[1] = this.PrimitiveToArgument(IiFunction);
                this.WrappedScript.Invoke(args, Dex.InvokeOptions.None);
                // The copy-back is skipped for an anchored field.
                if (!ResultString_loc.IsAnchored) ResultString_loc.Value = ((System.String)args[0].Value);
                return ((System.String)(ResultString_loc));
            }
            
            /// <summary>
            /// Provides event arguments for events that occur when SC_Logic_Object.Get_Function_Library_Code_Defaults function is invoked.
            /// </summary>
            public class InvokeEventArgs : Dex.FunctionEventArgs {
                
                private System.String _ResultString;
                
                private Int16 _IiFunction;
                
                internal InvokeEventArgs(Dex.Argument[] args, Dex.Argument returnValue) : 
                        base(args, returnValue) {
                    // A null return value converts to a null string.
                    _ResultString = ((System.String)(Convert.ChangeType(returnValue.Value, typeof(System.String))));
                    _IiFunction = ((Int16)(Convert.ChangeType(args[0].Value, typeof(Int16))));
                }
                
                /// <summary>
                /// Gets or sets the returned result of the SC_Logic_Object.Get_Function_Library_Code_Defaults function.
                /// </summary>
                public virtual string result {
                    get {
                        return this._ResultString;
                    }
                    set {
                        this._ResultString = value;
                        // The setter updates both the cached value and the return argument.
                        this._returnValue.Value = value;
                    }
                }
                
                public virtual Int16 inParam1 {
                    get {
                        return this._IiFunction;
                    }
                }
            }
            
            /// <summary>
            /// Represents a method that handles events for the SC_Logic_Object.Get_Function_Library_Code_Defaults function.
            /// </summary>
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
        }

        /// <summary>
        /// Interface for the SC_Logic_Object.Get_Function_Library_Code_Dexterity function.
        /// </summary>
        public class GetFunctionLibraryCodeDexterityFunction : Dex.FunctionBase {

            /// <summary>
            /// Holds the shared wrapper once _Instance has been read.
            /// </summary>
            private static GetFunctionLibraryCodeDexterityFunction instance;
            
            private Dictionary<string, string> userProperties;

            /// <summary>
            /// Null until the Documentation getter is read; then it holds an empty string.
            /// </summary>
            private string documentation;

            /// <summary>
            /// Registered with attach type Before.
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal {
                add {
                    this.AddEventHandler(value, Dex.AttachType.Before);
                }
                remove {
                    this.RemoveEventHandler(value);
                }
            }

            /// <summary>
            /// Registered with attach type After; removal uses the same call as for Before.
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal {
                add {
                    this.AddEventHandler(value, Dex.AttachType.After);
                }
                remove {
                    this.RemoveEventHandler(value);
                }
            }
    
            /// <summary>
            /// Keeps construction inside the class so the wrapper stays a single shared object.
            /// </summary>
            private GetFunctionLibraryCodeDexterityFunction() {
            }
            
            protected override Dex.Script WrappedScript {
                get {
                    // The function is looked up by name on the SC_Logic_Object form on each read.
                    return this.root.Dictionary.Forms["SC_Logic_Object"].Functions["Get_Function_Library_Code_Dexterity"];
                }
            }

            /// <summary>
            /// Returns the singleton instance for this function.
            /// </summary>
            [CLSCompliant(false)]
            public static GetFunctionLibraryCodeDexterityFunction _Instance {
                get {
                    // Creates the wrapper the first time it is needed.
                    if (instance == null) {
                        instance = new GetFunctionLibraryCodeDexterityFunction();
                    }
                    return instance;
                }
            }
            public Dictionary<string, string> UserProperties {
                get {
                    // Lazily creates the property dictionary.
                    if (this.userProperties == null) {
                        this.userProperties = new Dictionary<string, string>();
                    }
                    return this.userProperties;
                }
            }

            public string Documentation {
                get {
                    if (this.documentation == null) {
                        this.documentation = "";
                    }
                    return this.documentation;
                }
            }

            protected override void FireInvokeEvent(Dex.Argument[] args, Dex.Argument returnValue, Delegate handler) {
                // The cast succeeds for handlers attached through the two events, which have this
                // delegate type.
                InvokeEventHandler eventHandler = ((InvokeEventHandler)(handler));
                eventHandler(this, new InvokeEventArgs(args, returnValue));
            }

            /// <summary>
            /// Sets up the function and invokes it.
            /// </summary>
            public string Invoke(Dex.FieldReadOnly<Int16> IiFunction) {
                // Same layout as the other wrappers: the result in slot 0, the input in slot 1.
                Dex.Argument[] args = new Dex.Argument[2];
                Dex.Field<System.String> ResultString_loc = ((System.String)(null));
                args[0] = this.PrimitiveToArgument(ResultString_loc);
                args[1] = this.PrimitiveToArgument(IiFunction);
                this.WrappedScript.Invoke(args, Dex.InvokeOptions.None);
                // If the field is anchored, this line leaves it as it is.
                if (!ResultString_loc.IsAnchored) ResultString_loc.Value = ((System.String)args[0].Value);
                return ((System.String)(ResultString_loc));
            }
            
            /// <summary>
            /// Provides event arguments for events that occur when SC_Logic_Object.Get_Function_Library_Code_Dexterity function is invoked.
            /// </summary>
            public class InvokeEventArgs : Dex.FunctionEventArgs {
                
                private System.String _ResultString;
                
                private Int16 _IiFunction;
                
                internal InvokeEventArgs(Dex.Argument[] args, Dex.Argument returnValue) : 
                        base(args, returnValue) {
                    _ResultString = ((System.String)(Convert.ChangeType(returnValue.Value, typeof(System.String))));
                    // A null first argument throws InvalidCastException here, because Int16 cannot
                    // hold null.
                    _IiFunction = ((Int16)(Convert.ChangeType(args[0].Value, typeof(Int16))));
                }
                
                /// <summary>
                /// Gets or sets the returned result of the SC_Logic_Object.Get_Function_Library_Code_Dexterity function.
                /// </summary>
                public virtual string result {
                    get {
                        return this._ResultString;
                    }
                    set {
                        this._ResultString = value;
                        // Keeps the return argument in step with the cached result.
                        this._returnValue.Value = value;
                    }
                }
                
                public virtual Int16 inParam1 {
                    get {
                        return this._IiFunction;
                    }
                }
            }
            
            /// <summary>
            /// Represents a method that handles events for the SC_Logic_Object.Get_Function_Library_Code_Dexterity function.
            /// </summary>
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
        }

        /// <summary>
        /// Interface for the SC_Logic_Object.Get_Function_Library_Code_Dictionary function.
        /// </summary>
        public class GetFunctionLibraryCodeDictionaryFunction : Dex.FunctionBase {

            /// <summary>
            /// Shared wrapper, created lazily by _Instance.
            /// </summary>
            private static GetFunctionLibraryCodeDictionaryFunction instance;
            
            private Dictionary<string, string> userProperties;

            /// <summary>
            /// Null until first read through Documentation, then an empty string.
            /// </summary>
            private string documentation;

            /// <summary>
            /// Handler registered with attach type Before.
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal {
                add {
                    this.AddEventHandler(value, Dex.AttachType.Before);
                }
                remove {
                    this.RemoveEventHandler(value);
                }
            }

            /// <summary>
            /// Handler registered with attach type After.
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal {
                add {
                    this.AddEventHandler(value, Dex.AttachType.After);
                }
                remove {
                    this.RemoveEventHandler(value);
                }
            }
    
            /// <summary>
            /// Private, so _Instance is the only source of this wrapper.
            /// </summary>
            private GetFunctionLibraryCodeDictionaryFunction() {
            }
            
            protected override Dex.Script WrappedScript {
                get {
                    // Resolved by name on the SC_Logic_Object form each time the property is read.
                    return this.root.Dictionary.Forms["SC_Logic_Object"].Functions["Get_Function_Library_Code_Dictionary"];
                }
            }

            /// <summary>
            /// Returns the singleton instance for this function.
            /// </summary>
            [CLSCompliant(false)]
            public static GetFunctionLibraryCodeDictionaryFunction _Instance {
                get {
                    // The first access stores a new wrapper; later accesses reuse it.
                    if (instance == null) {
                        instance = new GetFunctionLibraryCodeDictionaryFunction();
                    }
                    return instance;
                }
            }
            
            public Dictionary<string, string> UserProperties {
                get {
                    // Created on first read so the getter never returns null.
                    if (this.userProperties == null) {
                        this.userProperties = new Dictionary<string, string>();
                    }
                    return this.userProperties;
                }
            }
            
            public string Documentation {
                get {
                    if (this.documentation == null) {
                        this.documentation = "";
                    }
                    return this.documentation;
                }
            }
            
            protected override void FireInvokeEvent(Dex.Argument[] args, Dex.Argument returnValue, Delegate handler) {
                // Casts to this class's handler type and calls the handler with newly built event
                // arguments.
                InvokeEventHandler eventHandler = ((InvokeEventHandler)(handler));
                eventHandler(this, new InvokeEventArgs(args, returnValue));
            }

            /// <summary>
            /// Sets up the function and invokes it.
            /// </summary>
            public string Invoke(Dex.FieldReadOnly<Int16> IiFunction) {
                Dex.Argument[] args = new Dex.Argument[2];
                Dex.Field<System.String> ResultString_loc = ((System.String)(null));
                args[0] = this.PrimitiveToArgument(ResultString_loc);
                args[1] = this.PrimitiveToArgument(IiFunction);
                // Exceptions from the script call are not caught, so they reach the caller of
                // Invoke.
                this.WrappedScript.Invoke(args, Dex.InvokeOptions.None);
                // The string in slot 0 is copied back only when the field is not anchored.
                if (!ResultString_loc.IsAnchored) ResultString_loc.Value = ((System.String)args[0].Value);
                return ((System.String)(ResultString_loc));
            }
            
            /// <summary>
            /// Provides event arguments for events that occur when SC_Logic_Object.Get_Function_Library_Code_Dictionary function is invoked.
            /// </summary>
            public class InvokeEventArgs : Dex.FunctionEventArgs {
                
                private System.String _ResultString;
                
                private Int16 _IiFunction;
                
                internal InvokeEventArgs(Dex.Argument[] args, Dex.Argument returnValue) : 
                        base(args, returnValue) {
                    // Convert.ChangeType gives a null string for a null return value.
                    _ResultString = ((System.String)(Convert.ChangeType(returnValue.Value, typeof(System.String))));
                    // The Int16 is taken from the first entry of the args array and converted
                    // once, here.
                    _IiFunction = ((Int16)(Convert.ChangeType(args[0].Value, typeof(Int16))));
                }
                
                /// <summary>
                /// Gets or sets the returned result of the SC_Logic_Object.Get_Function_Library_Code_Dictionary function.
                /// </summary>
                public virtual string result {
                    get {
                        return this._ResultString;
                    }
                    set {
                        this._ResultString = value;
                        // The new value goes to both the cache and the return argument.
                        this._returnValue.Value = value;
                    }
                }
                
                public virtual Int16 inParam1 {
                    get {
                        return this._IiFunction;
                    }
                }
            }
            
            /// <summary>
            /// Represents a method that handles events for the SC_Logic_Object.Get_Function_Library_Code_Dictionary function.
            /// </summary>
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
        }

        /// <summary>
        /// Interface for the SC_Logic_Object.Get_Function_Library_Code_Exception function.
        /// </summary>
        public partial class GetFunctionLibraryCodeExceptionFunction : Dex.FunctionBase {

            /// <summary>
            /// Static slot for this function's shared wrapper.
            /// </summary>
            private static GetFunctionLibraryCodeExceptionFunction instance;
            
            /// <summary>
            /// Backing store for the wrapper's user properties, null until first created.
            /// </summary>
            private Dictionary<string, string> userProperties;

            /// <summary>
            /// Backing store for the documentation text, null until assigned.
            /// </summary>
            private string documentation;

            /// <summary>
            /// Handlers are registered with the base class using attach type Before.
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal {
                add {
                    this.AddEventHandler(value, Dex.AttachType.Before);
                }
                remove {
                    this.RemoveEventHandler(value);
                }
            }

            /// <summary>
            /// Handlers are registered with the base class using attach type After; removal is the
            /// same call for both events.
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal {
                add {
                    this.AddEventHandler(value, Dex.AttachType.After);
                }
                remove {
                    this.RemoveEventHandler(value);
                }
            }
    
            /// <summary>
            /// Private, so instances can only be created inside this class.
            /// </summary>
            private GetFunctionLibraryCodeExceptionFunction() {
            }

        }
    }
}
