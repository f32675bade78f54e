/*
 * Wraps seven scripts of the SC_Logic_Object form as .NET classes derived from FunctionBase, each
 * a function that takes a short and returns a string. Each class finds its script by name through
 * WrappedScript and hands out one shared instance through _Instance. Its Invoke packs a string
 * output slot and the short input into a two-element argument array, runs the script, and reads
 * the string back from the slot. Handlers added through InvokeBeforeOriginal or
 * InvokeAfterOriginal go to the base class with an attach type. FireInvokeEvent later calls each
 * one with a fresh InvokeEventArgs, whose result setter writes through to the return value
 * Argument.
 */
using Microsoft.Dexterity.Bridge;
using System;
using System.Collections.Generic;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    public partial class ScLogicObjectForm : FormProxy, IDisposable
    {
        public partial class GetFunctionLibraryCodeExceptionFunction : FunctionBase
        {
            /// <summary>
            /// Looks up Get_Function_Library_Code_Exception on the SC_Logic_Object form through
            /// root.Dictionary on every read, so each Invoke repeats the form and function name
            /// lookup rather than holding a Script reference.
            /// </summary>
            protected override Script WrappedScript
            {
                get { return root.Dictionary.Forms["SC_Logic_Object"].Functions["Get_Function_Library_Code_Exception"]; }
            }
            /// <summary>
            /// Builds the wrapper on the first read and returns that same object on every later
            /// read, so handlers and user properties attached to it are shared by all callers.
            /// </summary>
            [CLSCompliant(false)]
            public static GetFunctionLibraryCodeExceptionFunction _Instance
            {
                get
                {
                    if (instance == null) { instance = new GetFunctionLibraryCodeExceptionFunction(); }
                    return instance;
                }
            }
            /// <summary>
            /// Created empty on first read and then kept, so entries callers add stay with the
            /// shared instance for as long as it lives.
            /// </summary>
            public Dictionary<string,string> UserProperties
            {
                get
                {
                    if (userProperties == null) { userProperties=new Dictionary<string,string>(); }
                    return userProperties;
                }
            }
            /// <summary>
            /// Never returns null: a null backing field is replaced by the empty string the first
            /// time it is read.
            /// </summary>
            public string Documentation
            {
                get
                {
                    if (documentation == null) { documentation=""; }
                    return documentation;
                }
            }

            /// <summary>
            /// Handlers registered for this wrapper must have this exact type, because
            /// FireInvokeEvent casts the stored Delegate to it before calling.
            /// </summary>
            public delegate void InvokeEventHandler(Object sender, InvokeEventArgs e);
            /// <summary>
            /// The base class calls this once per registered handler; the cast throws
            /// InvalidCastException for any other delegate type, and each call builds its own
            /// InvokeEventArgs from the same Argument objects.
            /// </summary>
            protected override void FireInvokeEvent(Argument[] args, Argument returnValue, Delegate handler)
            {
                var h = (InvokeEventHandler)handler;
                h(this, new InvokeEventArgs(args, returnValue));
            }
            /// <summary>
            /// Argument order matters to the script: index 0 is the string output slot and index 1
            /// is the short input, so swapping them would feed the script the wrong parameters.
            /// </summary>
            public string Invoke(FieldReadOnly<short> IiFunction)
            {
                var args0=new Argument[2];
                // The output slot starts from a null string converted to Field<string>; the script
                // is expected to fill it.
                var RtCode = (Field<string>)(string)null;
                args0[0] = PrimitiveToArgument(RtCode);
                args0[1] = PrimitiveToArgument(IiFunction);
                // Runs the script with both arguments; the string result comes back through
                // args0[0], not through a return value.
                WrappedScript.Invoke(args0);
                // Only an unanchored field needs the script's value copied in from args0[0]; an
                // anchored field is read as it stands.
                if (!RtCode.IsAnchored) { RtCode.Value = (string)args0[0].Value; }
                // Converts the field back to a plain string for the caller.
                return (string)RtCode;
            }
            /// <summary>
            /// Carries the script's return value and input to Before and After handlers and lets
            /// them replace the result.
            /// </summary>
            public class InvokeEventArgs : FunctionEventArgs
            {
                private string _RtCode;
                private short _IiFunction;
                internal InvokeEventArgs(Argument[] args, Argument returnValue) : base(args, returnValue)
                {
                    // Convert.ChangeType returns null for a null value when the target is string,
                    // so a script that leaves no value gives a null result here.
                    _RtCode = (string)Convert.ChangeType(returnValue.Value, typeof(string));
                    // Converting to short throws for a null value, FormatException for non-numeric
                    // text, and OverflowException for numbers outside the short range, for example
                    // 40000.
                    _IiFunction = (short)Convert.ChangeType(args[0].Value, typeof(short));
                }
                /// <summary>
                /// The setter updates both the cached copy and the base's _returnValue Argument, so
                /// a handler's new value is what the Argument holds afterwards.
                /// </summary>
                public virtual string result
                {
                    get { return _RtCode; }
                    set { _RtCode = value; _returnValue.Value=value; }
                }
                /// <summary>
                /// Read-only: changing the input from a handler is not possible through these args.
                /// </summary>
                public virtual short inParam1
                {
                    get { return _IiFunction; }
                }

            }
        }

        /// <summary>
        /// Same pattern as the other wrappers, bound to Get_Function_Library_Code_Field.
        /// </summary>
        public class GetFunctionLibraryCodeFieldFunction : FunctionBase
        {
            /// <summary>
            /// Backing field for _Instance; stays null until the first read.
            /// </summary>
            private static GetFunctionLibraryCodeFieldFunction instance;
            private Dictionary<string,string> userProperties;
            private string documentation;
            /// <summary>
            /// FireInvokeEvent casts every registered handler to this type.
            /// </summary>
            public delegate void InvokeEventHandler(Object sender, InvokeEventArgs e);
            /// <summary>
            /// Handlers added here are registered with AttachType.Before; removal passes only the
            /// delegate, so the base class decides which list it comes from.
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal
            {
                add {base.AddEventHandler(value, AttachType.Before);}
                remove {base.RemoveEventHandler(value);}
            }
            /// <summary>
            /// Handlers added here are registered with AttachType.After, so they see the script's
            /// result and can overwrite it through result.
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal
            {
                add {base.AddEventHandler(value, AttachType.After);}
                remove {base.RemoveEventHandler(value);}
            }

            /// <summary>
            /// Private, so _Instance is the only way to obtain this wrapper.
            /// </summary>
            private GetFunctionLibraryCodeFieldFunction()
            {
            }
            /// <summary>
            /// Resolved by name on each access from root.Dictionary's SC_Logic_Object form.
            /// </summary>
            protected override Script WrappedScript
            {
                get { return root.Dictionary.Forms["SC_Logic_Object"].Functions["Get_Function_Library_Code_Field"]; }
            }
            /// <summary>
            /// Creates the wrapper lazily on the first read and reuses it afterwards.
            /// </summary>
            [CLSCompliant(false)]
            public static GetFunctionLibraryCodeFieldFunction _Instance
            {
                get
                {
                    if (instance == null) { instance = new GetFunctionLibraryCodeFieldFunction(); }
                    return instance;
                }
            }
            /// <summary>
            /// Lazily allocated on first read and then reused.
            /// </summary>
            public Dictionary<string,string> UserProperties
            {
                get
                {
                    if (userProperties == null) { userProperties=new Dictionary<string,string>(); }
                    return userProperties;
                }
            }
            /// <summary>
            /// A null backing value reads as the empty string, which is also stored back.
            /// </summary>
            public string Documentation
            {
                get
                {
                    if (documentation == null) { documentation=""; }
                    return documentation;
                }
            }

            /// <summary>
            /// Invoked by the base class for each attached handler, with a new InvokeEventArgs per
            /// handler.
            /// </summary>
            protected override void FireInvokeEvent(Argument[] args, Argument returnValue, Delegate handler)
            {
                var h = (InvokeEventHandler)handler;
                h(this, new InvokeEventArgs(args, returnValue));
            }
            /// <summary>
            /// Returns the string the Get_Function_Library_Code_Field script writes into the first
            /// argument; the short goes in as the second.
            /// </summary>
            public string Invoke(FieldReadOnly<short> IiFunction)
            {
                var args0=new Argument[2];
                // Starts as a null string wrapped as Field<string> so the script has a slot to
                // write into.
                var RtCode = (Field<string>)(string)null;
                args0[0] = PrimitiveToArgument(RtCode);
                args0[1] = PrimitiveToArgument(IiFunction);
                WrappedScript.Invoke(args0);
                // Copies the script's output out of args0[0] only when the field isn't anchored.
                if (!RtCode.IsAnchored) { RtCode.Value = (string)args0[0].Value; }
                return (string)RtCode;
            }
            public class InvokeEventArgs : FunctionEventArgs
            {
                private string _RtCode;
                private short _IiFunction;
                /// <summary>
                /// Both values are converted once here; later changes to the Arguments are not
                /// reflected unless result is set.
                /// </summary>
                internal InvokeEventArgs(Argument[] args, Argument returnValue) : base(args, returnValue)
                {
                    _RtCode = (string)Convert.ChangeType(returnValue.Value, typeof(string));
                    // Converts to short; the conversion throws for null, non-numeric text, or
                    // values beyond -32768 to 32767.
                    _IiFunction = (short)Convert.ChangeType(args[0].Value, typeof(short));
                }
                /// <summary>
                /// Setting this also updates _returnValue.Value, keeping the Argument and the
                /// cached string in step.
                /// </summary>
                public virtual string result
                {
                    get { return _RtCode; }
                    set { _RtCode = value; _returnValue.Value=value; }
                }
                public virtual short inParam1
                {
                    get { return _IiFunction; }
                }

            }
        }

        /// <summary>
        /// Same pattern as the other wrappers, bound to Get_Function_Library_Code_File.
        /// </summary>
        public class GetFunctionLibraryCodeFileFunction : FunctionBase
        {
            /// <summary>
            /// Null until _Instance is first read; from then on it holds the one wrapper.
            /// </summary>
            private static GetFunctionLibraryCodeFileFunction instance;
            private Dictionary<string,string> userProperties;
            private string documentation;
            public delegate void InvokeEventHandler(Object sender, InvokeEventArgs e);
            /// <summary>
            /// Before handlers, added with AttachType.Before.
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal
            {
                add {base.AddEventHandler(value, AttachType.Before);}
                remove {base.RemoveEventHandler(value);}
            }
            /// <summary>
            /// After handlers, added with AttachType.After.
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal
            {
                add {base.AddEventHandler(value, AttachType.After);}
                remove {base.RemoveEventHandler(value);}
            }

            /// <summary>
            /// Private constructor: callers go through _Instance.
            /// </summary>
            private GetFunctionLibraryCodeFileFunction()
            {
            }
            /// <summary>
            /// Looks up Get_Function_Library_Code_File each time it is read.
            /// </summary>
            protected override Script WrappedScript
            {
                get { return root.Dictionary.Forms["SC_Logic_Object"].Functions["Get_Function_Library_Code_File"]; }
            }
            /// <summary>
            /// First read constructs the wrapper; later reads return it unchanged.
            /// </summary>
            [CLSCompliant(false)]
            public static GetFunctionLibraryCodeFileFunction _Instance
            {
                get
                {
                    if (instance == null) { instance = new GetFunctionLibraryCodeFileFunction(); }
                    return instance;
                }
            }
            public Dictionary<string,string> UserProperties
            {
                get
                {
                    if (userProperties == null) { userProperties=new Dictionary<string,string>(); }
                    return userProperties;
                }
            }
            public string Documentation
            {
                get
                {
                    if (documentation == null) { documentation=""; }
                    return documentation;
                }
            }

            /// <summary>
            /// Casts to this class's InvokeEventHandler and passes itself as sender.
            /// </summary>
            protected override void FireInvokeEvent(Argument[] args, Argument returnValue, Delegate handler)
            {
                var h = (InvokeEventHandler)handler;
                h(this, new InvokeEventArgs(args, returnValue));
            }
            /// <summary>
            /// Index 0 receives the output and index 1 holds the short input; the result is read
            /// back from index 0 after the script runs.
            /// </summary>
            public string Invoke(FieldReadOnly<short> IiFunction)
            {
                var args0=new Argument[2];
                var RtCode = (Field<string>)(string)null;
                args0[0] = PrimitiveToArgument(RtCode);
                args0[1] = PrimitiveToArgument(IiFunction);
                WrappedScript.Invoke(args0);
                // An anchored field keeps its own value; only an unanchored one takes the value
                // the script left in args0[0].
                if (!RtCode.IsAnchored) { RtCode.Value = (string)args0[0].Value; }
                return (string)RtCode;
            }
            public class InvokeEventArgs : FunctionEventArgs
            {
                private string _RtCode;
                private short _IiFunction;
                /// <summary>
                /// Converts the return value to string and the first argument to short; the short
                /// conversion throws if that value is null or can't be read as a short.
                /// </summary>
                internal InvokeEventArgs(Argument[] args, Argument returnValue) : base(args, returnValue)
                {
                    _RtCode = (string)Convert.ChangeType(returnValue.Value, typeof(string));
                    _IiFunction = (short)Convert.ChangeType(args[0].Value, typeof(short));
                }
                /// <summary>
                /// Writing result replaces both the cached string and the return Argument's value.
                /// </summary>
                public virtual string result
                {
                    get { return _RtCode; }
                    set { _RtCode = value; _returnValue.Value=value; }
                }
                public virtual short inParam1
                {
                    get { return _IiFunction; }
                }

            }
        }

        /// <summary>
        /// Same pattern as the other wrappers, bound to Get_Function_Library_Code_Help.
        /// </summary>
        public class GetFunctionLibraryCodeHelpFunction : FunctionBase
        {
            private static GetFunctionLibraryCodeHelpFunction instance;
            private Dictionary<string,string> userProperties;
            private string documentation;
            public delegate void InvokeEventHandler(Object sender, InvokeEventArgs e);
            /// <summary>
            /// AttachType.Before registration for handlers.
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal
            {
                add {base.AddEventHandler(value, AttachType.Before);}
                remove {base.RemoveEventHandler(value);}
            }
            /// <summary>
            /// AttachType.After registration for handlers.
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal
            {
                add {base.AddEventHandler(value, AttachType.After);}
                remove {base.RemoveEventHandler(value);}
            }

            private GetFunctionLibraryCodeHelpFunction()
            {
            }
            /// <summary>
            /// Name lookup of Get_Function_Library_Code_Help on the SC_Logic_Object form, repeated
            /// on every access.
            /// </summary>
            protected override Script WrappedScript
            {
                get { return root.Dictionary.Forms["SC_Logic_Object"].Functions["Get_Function_Library_Code_Help"]; }
            }
            /// <summary>
            /// Lazily created shared instance.
            /// </summary>
            [CLSCompliant(false)]
            public static GetFunctionLibraryCodeHelpFunction _Instance
            {
                get
                {
                    if (instance == null) { instance = new GetFunctionLibraryCodeHelpFunction(); }
                    return instance;
                }
            }
            public Dictionary<string,string> UserProperties
            {
                get
                {
                    if (userProperties == null) { userProperties=new Dictionary<string,string>(); }
                    return userProperties;
                }
            }
            public string Documentation
            {
                get
                {
                    if (documentation == null) { documentation=""; }
                    return documentation;
                }
            }

            protected override void FireInvokeEvent(Argument[] args, Argument returnValue, Delegate handler)
            {
                var h = (InvokeEventHandler)handler;
                h(this, new InvokeEventArgs(args, returnValue));
            }
            /// <summary>
            /// Invokes Get_Function_Library_Code_Help with an empty string slot at index 0 and the
            /// short at index 1, then returns the slot's value.
            /// </summary>
            public string Invoke(FieldReadOnly<short> IiFunction)
            {
                var args0=new Argument[2];
                var RtCode = (Field<string>)(string)null;
                args0[0] = PrimitiveToArgument(RtCode);
                args0[1] = PrimitiveToArgument(IiFunction);
                WrappedScript.Invoke(args0);
                // Unanchored fields get the script's output copied from args0[0] before the cast
                // to string.
                if (!RtCode.IsAnchored) { RtCode.Value = (string)args0[0].Value; }
                return (string)RtCode;
            }
            public class InvokeEventArgs : FunctionEventArgs
            {
                private string _RtCode;
                private short _IiFunction;
                /// <summary>
                /// A null return value becomes a null string, but a null argument makes the short
                /// conversion throw InvalidCastException.
                /// </summary>
                internal InvokeEventArgs(Argument[] args, Argument returnValue) : base(args, returnValue)
                {
                    _RtCode = (string)Convert.ChangeType(returnValue.Value, typeof(string));
                    _IiFunction = (short)Convert.ChangeType(args[0].Value, typeof(short));
                }
                /// <summary>
                /// Handlers set this to change what the return Argument holds.
                /// </summary>
                public virtual string result
                {
                    get { return _RtCode; }
                    set { _RtCode = value; _returnValue.Value=value; }
                }
                public virtual short inParam1
                {
                    get { return _IiFunction; }
                }

            }
        }

        /// <summary>
        /// Same pattern as the other wrappers, bound to Get_Function_Library_Code_IP.
        /// </summary>
        public class GetFunctionLibraryCodeIpFunction : FunctionBase
        {
            private static GetFunctionLibraryCodeIpFunction instance;
            private Dictionary<string,string> userProperties;
            private string documentation;
            public delegate void InvokeEventHandler(Object sender, InvokeEventArgs e);
            public event InvokeEventHandler InvokeBeforeOriginal
            {
                add {base.AddEventHandler(value, AttachType.Before);}
                remove {base.RemoveEventHandler(value);}
            }
            public event InvokeEventHandler InvokeAfterOriginal
            {
                add {base.AddEventHandler(value, AttachType.After);}
                remove {base.RemoveEventHandler(value);}
            }

            private GetFunctionLibraryCodeIpFunction()
            {
            }
            /// <summary>
            /// Resolves Get_Function_Library_Code_IP by name on each read.
            /// </summary>
            protected override Script WrappedScript
            {
                get { return root.Dictionary.Forms["SC_Logic_Object"].Functions["Get_Function_Library_Code_IP"]; }
            }
            /// <summary>
            /// One wrapper per process, created on first use.
            /// </summary>
            [CLSCompliant(false)]
            public static GetFunctionLibraryCodeIpFunction _Instance
            {
                get
                {
                    if (instance == null) { instance = new GetFunctionLibraryCodeIpFunction(); }
                    return instance;
                }
            }
            public Dictionary<string,string> UserProperties
            {
                get
                {
                    if (userProperties == null) { userProperties=new Dictionary<string,string>(); }
                    return userProperties;
                }
            }
            public string Documentation
            {
                get
                {
                    if (documentation == null) { documentation=""; }
                    return documentation;
                }
            }

            protected override void FireInvokeEvent(Argument[] args, Argument returnValue, Delegate handler)
            {
                var h = (InvokeEventHandler)handler;
                h(this, new InvokeEventArgs(args, returnValue));
            }
            /// <summary>
            /// Sends the output slot first and the short second; the string comes back through the
            /// first slot.
            /// </summary>
            public string Invoke(FieldReadOnly<short> IiFunction)
            {
                var args0=new Argument[2];
                var RtCode = (Field<string>)(string)null;
                args0[0] = PrimitiveToArgument(RtCode);
                args0[1] = PrimitiveToArgument(IiFunction);
                WrappedScript.Invoke(args0);
                // Copy-back happens only when RtCode is not anchored.
                if (!RtCode.IsAnchored) { RtCode.Value = (string)args0[0].Value; }
                return (string)RtCode;
            }
            public class InvokeEventArgs : FunctionEventArgs
            {
                private string _RtCode;
                private short _IiFunction;
                /// <summary>
                /// Conversions happen at construction; a short value such as 70000 would throw
                /// OverflowException here.
                /// </summary>
                internal InvokeEventArgs(Argument[] args, Argument returnValue) : base(args, returnValue)
                {
                    _RtCode = (string)Convert.ChangeType(returnValue.Value, typeof(string));
                    _IiFunction = (short)Convert.ChangeType(args[0].Value, typeof(short));
                }
                /// <summary>
                /// Updates the cached string and _returnValue.Value together.
                /// </summary>
                public virtual string result
                {
                    get { return _RtCode; }
                    set { _RtCode = value; _returnValue.Value=value; }
                }
                public virtual short inParam1
                {
                    get { return _IiFunction; }
                }

            }
        }

        /// <summary>
        /// Same pattern as the other wrappers, bound to Get_Function_Library_Code_Import.
        /// </summary>
        public class GetFunctionLibraryCodeImportFunction : FunctionBase
        {
            private static GetFunctionLibraryCodeImportFunction instance;
            private Dictionary<string,string> userProperties;
            private string documentation;
            public delegate void InvokeEventHandler(Object sender, InvokeEventArgs e);
            public event InvokeEventHandler InvokeBeforeOriginal
            {
                add {base.AddEventHandler(value, AttachType.Before);}
                remove {base.RemoveEventHandler(value);}
            }
            public event InvokeEventHandler InvokeAfterOriginal
            {
                add {base.AddEventHandler(value, AttachType.After);}
                remove {base.RemoveEventHandler(value);}
            }

            private GetFunctionLibraryCodeImportFunction()
            {
            }
            /// <summary>
            /// Looks up Get_Function_Library_Code_Import through root.Dictionary each time.
            /// </summary>
            protected override Script WrappedScript
            {
                get { return root.Dictionary.Forms["SC_Logic_Object"].Functions["Get_Function_Library_Code_Import"]; }
            }
            /// <summary>
            /// Returns the single lazily built wrapper.
            /// </summary>
            [CLSCompliant(false)]
            public static GetFunctionLibraryCodeImportFunction _Instance
            {
                get
                {
                    if (instance == null) { instance = new GetFunctionLibraryCodeImportFunction(); }
                    return instance;
                }
            }
            public Dictionary<string,string> UserProperties
            {
                get
                {
                    if (userProperties == null) { userProperties=new Dictionary<string,string>(); }
                    return userProperties;
                }
            }
            public string Documentation
            {
                get
                {
                    if (documentation == null) { documentation=""; }
                    return documentation;
                }
            }

            protected override void FireInvokeEvent(Argument[] args, Argument returnValue, Delegate handler)
            {
                var h = (InvokeEventHandler)handler;
                h(this, new InvokeEventArgs(args, returnValue));
            }
            /// <summary>
            /// Runs Get_Function_Library_Code_Import; the two-slot array order is output string,
            /// then short input.
            /// </summary>
            public string Invoke(FieldReadOnly<short> IiFunction)
            {
                var args0=new Argument[2];
                var RtCode = (Field<string>)(string)null;
                args0[0] = PrimitiveToArgument(RtCode);
                args0[1] = PrimitiveToArgument(IiFunction);
                WrappedScript.Invoke(args0);
                // The script's value is pulled from args0[0] only for an unanchored field.
                if (!RtCode.IsAnchored) { RtCode.Value = (string)args0[0].Value; }
                return (string)RtCode;
            }
            public class InvokeEventArgs : FunctionEventArgs
            {
                private string _RtCode;
                private short _IiFunction;
                /// <summary>
                /// Captures the return value as a string and the first argument as a short when the
                /// args are created.
                /// </summary>
                internal InvokeEventArgs(Argument[] args, Argument returnValue) : base(args, returnValue)
                {
                    _RtCode = (string)Convert.ChangeType(returnValue.Value, typeof(string));
                    _IiFunction = (short)Convert.ChangeType(args[0].Value, typeof(short));
                }
                /// <summary>
                /// Assigning here also writes the new string to the return Argument.
                /// </summary>
                public virtual string result
                {
                    get { return _RtCode; }
                    set { _RtCode = value; _returnValue.Value=value; }
                }
                public virtual short inParam1
                {
                    get { return _IiFunction; }
                }

            }
        }

        public partial class GetFunctionLibraryCodeLaunchFunction : FunctionBase
        {
            /// <summary>
            /// Null until _Instance first builds the wrapper.
            /// </summary>
            private static GetFunctionLibraryCodeLaunchFunction instance;
            private Dictionary<string,string> userProperties;
            private string documentation;
            /// <summary>
            /// Registers Before handlers with the base class.
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal
            {
                add {base.AddEventHandler(value, AttachType.Before);}
                remove {base.RemoveEventHandler(value);}
            }
            /// <summary>
            /// Registers After handlers with the base class.
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal
            {
                add {base.AddEventHandler(value, AttachType.After);}
                remove {base.RemoveEventHandler(value);}
            }

            /// <summary>
            /// Private, leaving _Instance as the only way to obtain the wrapper.
            /// </summary>
            private GetFunctionLibraryCodeLaunchFunction()
            {
            }
            /// <summary>
            /// Looks up Get_Function_Library_Code_Launch on the SC_Logic_Object form on every
            /// access.
            /// </summary>
            protected override Script WrappedScript
            {
                get { return root.Dictionary.Forms["SC_Logic_Object"].Functions["Get_Function_Library_Code_Launch"]; }
            }
            /// <summary>
            /// Creates the wrapper on first access and returns it thereafter.
            /// </summary>
            [CLSCompliant(false)]
            public static GetFunctionLibraryCodeLaunchFunction _Instance
            {
                get
                {
                    if (instance == null) { instance = new GetFunctionLibraryCodeLaunchFunction(); }
                    return instance;
                }
            }
            public Dictionary<string,string> UserProperties
            {
                get
                {
                    if (userProperties == null) { userProperties=new Dictionary<string,string>(); }
                    return userProperties;
                }
            }
            public string Documentation
            {
                get
                {
                    if (documentation == null) { documentation=""; }
                    return documentation;
                }
            }

            /// <summary>
            /// Casts each registered handler to InvokeEventHandler and calls it with a new
            /// InvokeEventArgs.
            /// </summary>
            protected override void FireInvokeEvent(Argument[] args, Argument returnValue, Delegate handler)
            {
                var h = (InvokeEventHandler)handler;
                h(this, new InvokeEventArgs(args, returnValue));
            }
            /// <summary>
            /// Runs Get_Function_Library_Code_Launch with the output slot at index 0 and the short
            /// at index 1, returning the string the script wrote.
            /// </summary>
            public string Invoke(FieldReadOnly<short> IiFunction)
            {
                var args0=new Argument[2];
                var RtCode = (Field<string>)(string)null;
                args0[0] = PrimitiveToArgument(RtCode);
                args0[1] = PrimitiveToArgument(IiFunction);
                WrappedScript.Invoke(args0);
                // When RtCode is not anchored, its value comes from args0[0] after the script
                // returns.
                if (!RtCode.IsAnchored) { RtCode.Value = (string)args0[0].Value; }
                return (string)RtCode;
            }
            public class InvokeEventArgs : FunctionEventArgs
            {
                private string _RtCode;
                private short _IiFunction;
                /// <summary>
                /// The string conversion tolerates null, but the short conversion throws on null or
                /// out-of-range input.
                /// </summary>
                internal InvokeEventArgs(Argument[] args, Argument returnValue) : base(args, returnValue)
                {
                    _RtCode = (string)Convert.ChangeType(returnValue.Value, typeof(string));
                    _IiFunction = (short)Convert.ChangeType(args[0].Value, typeof(short));
                }
                /// <summary>
                /// Handlers overwrite the returned string through this setter, which also updates
                /// _returnValue.Value.
                /// </summary>
                public virtual string result
                {
                    get { return _RtCode; }
                    set { _RtCode = value; _returnValue.Value=value; }
                }
                public virtual short inParam1
                {
                    get { return _IiFunction; }
                }

            }
        }
    }
}
