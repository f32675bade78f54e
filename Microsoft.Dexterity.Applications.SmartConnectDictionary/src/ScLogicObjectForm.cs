/*
 * Exposes functions of the Dexterity form "SC_Logic_Object" to .NET code as typed proxy classes,
 * one nested class per form function, each derived from FunctionBase. Most of these classes are
 * reached through a lazily created static _Instance, and their WrappedScript property finds the
 * matching function script by name on that form. Invoke builds an Argument array with the return
 * value in slot 0 and the inputs after it, runs the script, and then copies the result back into a
 * local field. Handlers attached through InvokeBeforeOriginal or InvokeAfterOriginal are called
 * through FireInvokeEvent, which wraps the arguments in a typed InvokeEventArgs whose result
 * setter can replace the return value.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using Microsoft.Dexterity.Bridge;
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    public partial class ScLogicObjectForm : FormProxy
    {
        public partial class GetFieldValueFunction : FunctionBase
        {
            /// <summary>
            /// Calls the wrapped script with eight inputs and returns its string result. Each
            /// FieldReadOnly value is converted with PrimitiveToArgument in the same order as the
            /// parameter list, so the order of args[1] through args[8] must match the parameter
            /// order of the Dexterity function.
            /// </summary>
            public string Invoke(FieldReadOnly<short> IiFieldType, FieldReadOnly<short> IiDateOption, FieldReadOnly<DateTime> IdDate, FieldReadOnly<short> IiTimeOption, FieldReadOnly<DateTime> ItTime, FieldReadOnly<decimal> IcAmount, FieldReadOnly<string> IsString, [Optional] FieldReadOnly<string> ItField)
            {
                // Nine slots hold one return slot and the eight inputs, so the array grows
                // whenever the signature gains a parameter.
                Argument[] args = new Argument[9];
                // The return field starts as null, and PrimitiveToArgument turns it into the out
                // slot that the script fills.
                Field<string> rtValue = (string)null;
                args[0] = PrimitiveToArgument(rtValue);
                args[1] = PrimitiveToArgument(IiFieldType);
                args[2] = PrimitiveToArgument(IiDateOption);
                args[3] = PrimitiveToArgument(IdDate);
                args[4] = PrimitiveToArgument(IiTimeOption);
                args[5] = PrimitiveToArgument(ItTime);
                args[6] = PrimitiveToArgument(IcAmount);
                args[7] = PrimitiveToArgument(IsString);
                // The optional last field still takes slot 8, so the script always receives all
                // nine arguments.
                args[8] = PrimitiveToArgument(ItField);

                // The script writes its result into args[0], the same Argument object that was
                // built from rtValue.
                WrappedScript.Invoke(args);

                // The value is copied back from the return slot only when rtValue is not anchored,
                // so an anchored field keeps the value it already has.
                if (rtValue.IsAnchored == false) rtValue.Value = (string)(args[0].Value);

                // The cast unwraps the Field<string> into a plain string, which is null if the
                // script set nothing and no copy took place.
                return (string)rtValue;
            }

            /// <summary>
            /// Handlers receive the proxy as sender, together with typed arguments for one call of
            /// the function.
            /// </summary>
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);

            /// <summary>
            /// Takes a typed snapshot of a call so that handlers can read the inputs by position
            /// and read or replace the return value.
            /// </summary>
            public class InvokeEventArgs : FunctionEventArgs
            {
                internal InvokeEventArgs(Argument[] args, Argument returnValue)
                    : base(args, returnValue)
                {
                    // Here the return value arrives as its own Argument and the inputs begin at
                    // args[0]. In Invoke, by contrast, args[0] is the return slot, so the indexes
                    // in this constructor are one lower than the slots Invoke fills.
                    // Convert.ChangeType of a null value to string gives null.
                    this._RtValue = (string)Convert.ChangeType(returnValue.Value, typeof(string));
                    // Converting to short with Convert.ChangeType throws if the value is null or
                    // out of range. For example, a boxed int 40000 overflows short and fails here
                    // rather than being truncated.
                    this._IiFieldType = (short)Convert.ChangeType(args[0].Value, typeof(short));
                    this._IiDateOption = (short)Convert.ChangeType(args[1].Value, typeof(short));
                    // DateTime inputs also go through Convert.ChangeType, so a value that is
                    // neither a DateTime nor a convertible string makes construction fail.
                    this._IdDate = (DateTime)Convert.ChangeType(args[2].Value, typeof(DateTime));
                    this._IiTimeOption = (short)Convert.ChangeType(args[3].Value, typeof(short));
                    this._ItTime = (DateTime)Convert.ChangeType(args[4].Value, typeof(DateTime));
                    this._IcAmount = (decimal)Convert.ChangeType(args[5].Value, typeof(decimal));
                    this._IsString = (string)Convert.ChangeType(args[6].Value, typeof(string));
                    // The optional field is converted like the others, so a null value here
                    // becomes a null string.
                    this._ItField = (string)Convert.ChangeType(args[7].Value, typeof(string));
                }
                private string _RtValue;
                private short _IiFieldType;
                private short _IiDateOption;
                private DateTime _IdDate;
                private short _IiTimeOption;
                private DateTime _ItTime;
                private decimal _IcAmount;
                private string _IsString;
                private string _ItField;

                /// <summary>
                /// Setting result updates both the cached copy and the return Argument held by the
                /// base class, which is how a handler replaces the value the function returns.
                /// </summary>
                public virtual string result { get { return _RtValue; } set { _RtValue = value; _returnValue.Value = value; } }
                /// <summary>
                /// The inputs are exposed read-only, in declaration order, so handlers can look at
                /// the call's arguments but cannot change them through these properties.
                /// </summary>
                public virtual short inParam1 { get { return _IiFieldType; } }
                public virtual short inParam2 { get { return _IiDateOption; } }
                public virtual DateTime inParam3 { get { return _IdDate; } }
                public virtual short inParam4 { get { return _IiTimeOption; } }
                public virtual DateTime inParam5 { get { return _ItTime; } }
                public virtual decimal inParam6 { get { return _IcAmount; } }
                public virtual string inParam7 { get { return _IsString; } }
                public virtual string inOptionalParam8 { get { return _ItField; } }
            }
        }

        /// <summary>
        /// Proxy for the form function "Get_Function_Library_Code", which takes a group number and
        /// a function number and returns a string.
        /// </summary>
        public class GetFunctionLibraryCodeFunction : FunctionBase
        {
            /// <summary>
            /// Names that begin with an underscore are not CLS-compliant, so the accessor is marked
            /// to say so.
            /// </summary>
            [CLSCompliant(false)]
            public static GetFunctionLibraryCodeFunction _Instance
            {
                get
                {
                    // The single instance is created on first access and then reused for every
                    // later call.
                    if (instance == null) instance = new GetFunctionLibraryCodeFunction();
                    return instance;
                }
            }
            private static GetFunctionLibraryCodeFunction instance;

            /// <summary>
            /// The private constructor forces all use to go through _Instance.
            /// </summary>
            private GetFunctionLibraryCodeFunction() {}

            protected override Script WrappedScript
            {
                get
                {
                    // The script is looked up by name on the form each time the property is read.
                    // The cast to FormProxy is needed to reach the form's Functions collection.
                    return (Script)((FormProxy)root.Dictionary.Forms["SC_Logic_Object"]).Functions["Get_Function_Library_Code"];
                }
            }

            /// <summary>
            /// Starts as an empty dictionary on first read. The same dictionary is then returned
            /// every time, so entries added by callers persist for the life of the singleton.
            /// </summary>
            public System.Collections.Generic.Dictionary<string, string> UserProperties
            {
                get
                {
                    if (userProperties == null)
                    {
                        userProperties = new System.Collections.Generic.Dictionary<string, string>();
                    }
                    return userProperties;
                }
            }
            private System.Collections.Generic.Dictionary<string, string> userProperties;

            /// <summary>
            /// Returns an empty string rather than null when no documentation has been set.
            /// </summary>
            public string Documentation
            {
                get
                {
                    if (documentation == null)
                    {
                        documentation = "";
                    }
                    return documentation;
                }
            }
            private string documentation;

            /// <summary>
            /// Registers the handler with AttachType.Before, so it runs ahead of the Dexterity
            /// function itself.
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal
            {
                add { AddEventHandler(value, AttachType.Before); }
                remove { RemoveEventHandler(value); }
            }
            /// <summary>
            /// Registers with AttachType.After, so a handler here can inspect the result and
            /// replace it through result.
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal
            {
                add { AddEventHandler(value, AttachType.After); }
                // Removal is not told the attach type, so the same call detaches a handler from
                // either event.
                remove { RemoveEventHandler(value); }
            }
            /// <summary>
            /// The base class calls this with the untyped handler. The cast assumes the handler was
            /// added through one of this class's events, and a new InvokeEventArgs is built for
            /// each handler.
            /// </summary>
            protected override void FireInvokeEvent(Argument[] args, Argument returnValue, Delegate handler)
            {
                InvokeEventHandler typedHandler = (InvokeEventHandler)handler;
                typedHandler(this, new InvokeEventArgs(args, returnValue));
            }

            /// <summary>
            /// Returns the script's string for a given group and function. For example, Invoke(2,
            /// 5) sends [return slot, 2, 5] and returns whatever the script writes into slot 0.
            /// </summary>
            public string Invoke(FieldReadOnly<short> IiGroup, FieldReadOnly<short> IiFunction)
            {
                // Three slots: the return value, then the group, then the function, in the order
                // the script declares them.
                Argument[] args = new Argument[3];
                Field<string> rtCode = (string)null;
                args[0] = PrimitiveToArgument(rtCode);
                args[1] = PrimitiveToArgument(IiGroup);
                args[2] = PrimitiveToArgument(IiFunction);

                WrappedScript.Invoke(args);

                // The same anchoring rule applies here: only an unanchored rtCode takes the
                // returned value.
                if (rtCode.IsAnchored == false) rtCode.Value = (string)(args[0].Value);

                return (string)rtCode;
            }

            /// <summary>
            /// This delegate is separate from the one in other proxies because its InvokeEventArgs
            /// has a different shape.
            /// </summary>
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);

            public class InvokeEventArgs : FunctionEventArgs
            {
                internal InvokeEventArgs(Argument[] args, Argument returnValue)
                    : base(args, returnValue)
                {
                    // The group comes from args[0] and the function from args[1], since the return
                    // value is passed separately.
                    this._RtCode = (string)Convert.ChangeType(returnValue.Value, typeof(string));
                    this._IiGroup = (short)Convert.ChangeType(args[0].Value, typeof(short));
                    this._IiFunction = (short)Convert.ChangeType(args[1].Value, typeof(short));
                }
                private string _RtCode;
                private short _IiGroup;
                private short _IiFunction;

                /// <summary>
                /// Setting result changes what Invoke's caller receives from the script's return
                /// slot.
                /// </summary>
                public virtual string result { get { return _RtCode; } set { _RtCode = value; _returnValue.Value = value; } }
                public virtual short inParam1 { get { return _IiGroup; } }
                public virtual short inParam2 { get { return _IiFunction; } }
            }
        }

        /// <summary>
        /// Proxy for "Get_Function_Library_Code_Activity", a one-input version of the library code
        /// lookup that is keyed only by a function number.
        /// </summary>
        public class GetFunctionLibraryCodeActivityFunction : FunctionBase
        {
            [CLSCompliant(false)]
            public static GetFunctionLibraryCodeActivityFunction _Instance
            {
                get
                {
                    // Lazily created and then shared, in the same way as the other proxies on this
                    // form.
                    if (instance == null) instance = new GetFunctionLibraryCodeActivityFunction();
                    return instance;
                }
            }
            private static GetFunctionLibraryCodeActivityFunction instance;

            private GetFunctionLibraryCodeActivityFunction() {}

            protected override Script WrappedScript
            {
                get
                {
                    // The lookup differs from the other code proxies only in its function name, so
                    // a typo here surfaces when the script is fetched.
                    return (Script)((FormProxy)root.Dictionary.Forms["SC_Logic_Object"]).Functions["Get_Function_Library_Code_Activity"];
                }
            }

            public System.Collections.Generic.Dictionary<string, string> UserProperties
            {
                get
                {
                    if (userProperties == null)
                    {
                        // Each proxy class keeps its own dictionary, so properties set on one
                        // function are not seen by another.
                        userProperties = new System.Collections.Generic.Dictionary<string, string>();
                    }
                    return userProperties;
                }
            }
            private System.Collections.Generic.Dictionary<string, string> userProperties;

            public string Documentation
            {
                get
                {
                    if (documentation == null)
                    {
                        documentation = "";
                    }
                    return documentation;
                }
            }
            private string documentation;

            public event InvokeEventHandler InvokeBeforeOriginal
            {
                // Before handlers run ahead of the script. Inputs are read-only in the event args,
                // so these handlers cannot change the function number.
                add { AddEventHandler(value, AttachType.Before); }
                remove { RemoveEventHandler(value); }
            }
            public event InvokeEventHandler InvokeAfterOriginal
            {
                add { AddEventHandler(value, AttachType.After); }
                remove { RemoveEventHandler(value); }
            }
            /// <summary>
            /// Builds a fresh event-args object for each handler, so each handler sees the return
            /// value as it stood when its snapshot was taken.
            /// </summary>
            protected override void FireInvokeEvent(Argument[] args, Argument returnValue, Delegate handler)
            {
                InvokeEventHandler typedHandler = (InvokeEventHandler)handler;
                typedHandler(this, new InvokeEventArgs(args, returnValue));
            }

            /// <summary>
            /// Sends [return slot, function number] and returns the string the script places in
            /// slot 0, or null if nothing was copied back.
            /// </summary>
            public string Invoke(FieldReadOnly<short> IiFunction)
            {
                Argument[] args = new Argument[2];
                Field<string> rtCode = (string)null;
                args[0] = PrimitiveToArgument(rtCode);
                args[1] = PrimitiveToArgument(IiFunction);

                WrappedScript.Invoke(args);

                // The copy-back runs only when rtCode is not anchored.
                if (rtCode.IsAnchored == false) rtCode.Value = (string)(args[0].Value);

                return (string)rtCode;
            }

            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);

            public class InvokeEventArgs : FunctionEventArgs
            {
                internal InvokeEventArgs(Argument[] args, Argument returnValue)
                    : base(args, returnValue)
                {
                    this._RtCode = (string)Convert.ChangeType(returnValue.Value, typeof(string));
                    // The single input is read from args[0] because the return value arrives as a
                    // separate Argument.
                    this._IiFunction = (short)Convert.ChangeType(args[0].Value, typeof(short));
                }
                private string _RtCode;
                private short _IiFunction;

                /// <summary>
                /// Assigning result writes through to the shared return Argument as well as the
                /// cached string.
                /// </summary>
                public virtual string result { get { return _RtCode; } set { _RtCode = value; _returnValue.Value = value; } }
                public virtual short inParam1 { get { return _IiFunction; } }
            }
        }

        /// <summary>
        /// Proxy for "Get_Function_Library_Code_Autocomplete". Its call shape matches the Activity
        /// proxy: one short in, one string out.
        /// </summary>
        public class GetFunctionLibraryCodeAutocompleteFunction : FunctionBase
        {
            [CLSCompliant(false)]
            public static GetFunctionLibraryCodeAutocompleteFunction _Instance
            {
                get
                {
                    // The instance is built on first use and reused afterwards.
                    if (instance == null) instance = new GetFunctionLibraryCodeAutocompleteFunction();
                    return instance;
                }
            }
            private static GetFunctionLibraryCodeAutocompleteFunction instance;

            private GetFunctionLibraryCodeAutocompleteFunction() {}

            protected override Script WrappedScript
            {
                get
                {
                    // Resolves "Get_Function_Library_Code_Autocomplete" on the same form each time
                    // the script is needed.
                    return (Script)((FormProxy)root.Dictionary.Forms["SC_Logic_Object"]).Functions["Get_Function_Library_Code_Autocomplete"];
                }
            }

            public System.Collections.Generic.Dictionary<string, string> UserProperties
            {
                get
                {
                    if (userProperties == null)
                    {
                        userProperties = new System.Collections.Generic.Dictionary<string, string>();
                    }
                    return userProperties;
                }
            }
            private System.Collections.Generic.Dictionary<string, string> userProperties;

            public string Documentation
            {
                get
                {
                    if (documentation == null)
                    {
                        documentation = "";
                    }
                    return documentation;
                }
            }
            private string documentation;

            public event InvokeEventHandler InvokeBeforeOriginal
            {
                // Handlers attached here run before the Dexterity function.
                add { AddEventHandler(value, AttachType.Before); }
                remove { RemoveEventHandler(value); }
            }
            public event InvokeEventHandler InvokeAfterOriginal
            {
                // Handlers attached here run after the function and can still overwrite the
                // returned text.
                add { AddEventHandler(value, AttachType.After); }
                remove { RemoveEventHandler(value); }
            }
            protected override void FireInvokeEvent(Argument[] args, Argument returnValue, Delegate handler)
            {
                InvokeEventHandler typedHandler = (InvokeEventHandler)handler;
                typedHandler(this, new InvokeEventArgs(args, returnValue));
            }

            /// <summary>
            /// Takes one function number and returns the script's text, following the same two-slot
            /// pattern as the other single-input proxies.
            /// </summary>
            public string Invoke(FieldReadOnly<short> IiFunction)
            {
                Argument[] args = new Argument[2];
                Field<string> rtCode = (string)null;
                args[0] = PrimitiveToArgument(rtCode);
                args[1] = PrimitiveToArgument(IiFunction);

                WrappedScript.Invoke(args);

                // An anchored rtCode keeps its own value instead of the one in args[0].
                if (rtCode.IsAnchored == false) rtCode.Value = (string)(args[0].Value);

                return (string)rtCode;
            }

            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);

            public class InvokeEventArgs : FunctionEventArgs
            {
                internal InvokeEventArgs(Argument[] args, Argument returnValue)
                    : base(args, returnValue)
                {
                    this._RtCode = (string)Convert.ChangeType(returnValue.Value, typeof(string));
                    // A null or non-numeric function argument makes this conversion throw while
                    // the event args are being built.
                    this._IiFunction = (short)Convert.ChangeType(args[0].Value, typeof(short));
                }
                private string _RtCode;
                private short _IiFunction;

                /// <summary>
                /// Writing result propagates to the return Argument so that the caller sees the
                /// handler's value.
                /// </summary>
                public virtual string result { get { return _RtCode; } set { _RtCode = value; _returnValue.Value = value; } }
                public virtual short inParam1 { get { return _IiFunction; } }
            }
        }

        /// <summary>
        /// Proxy for "Get_Function_Library_Code_COM", again keyed by a single function number.
        /// </summary>
        public class GetFunctionLibraryCodeComFunction : FunctionBase
        {
            [CLSCompliant(false)]
            public static GetFunctionLibraryCodeComFunction _Instance
            {
                get
                {
                    if (instance == null) instance = new GetFunctionLibraryCodeComFunction();
                    return instance;
                }
            }
            private static GetFunctionLibraryCodeComFunction instance;

            private GetFunctionLibraryCodeComFunction() {}

            protected override Script WrappedScript
            {
                get
                {
                    // The name lookup here must match the Dexterity function's name exactly.
                    return (Script)((FormProxy)root.Dictionary.Forms["SC_Logic_Object"]).Functions["Get_Function_Library_Code_COM"];
                }
            }

            public System.Collections.Generic.Dictionary<string, string> UserProperties
            {
                get
                {
                    if (userProperties == null)
                    {
                        userProperties = new System.Collections.Generic.Dictionary<string, string>();
                    }
                    return userProperties;
                }
            }
            /// <summary>
            /// Lazily created on first read and never replaced afterwards.
            /// </summary>
            private System.Collections.Generic.Dictionary<string, string> userProperties;

            public string Documentation
            {
                get
                {
                    if (documentation == null)
                    {
                        documentation = "";
                    }
                    return documentation;
                }
            }
            /// <summary>
            /// Stays null until Documentation is first read, and then becomes an empty string.
            /// </summary>
            private string documentation;

            public event InvokeEventHandler InvokeBeforeOriginal
            {
                add { AddEventHandler(value, AttachType.Before); }
                remove { RemoveEventHandler(value); }
            }
            public event InvokeEventHandler InvokeAfterOriginal
            {
                add { AddEventHandler(value, AttachType.After); }
                remove { RemoveEventHandler(value); }
            }
            /// <summary>
            /// The typed cast requires handlers of this class's own InvokeEventHandler, not one
            /// from a sibling proxy.
            /// </summary>
            protected override void FireInvokeEvent(Argument[] args, Argument returnValue, Delegate handler)
            {
                InvokeEventHandler typedHandler = (InvokeEventHandler)handler;
                typedHandler(this, new InvokeEventArgs(args, returnValue));
            }

            /// <summary>
            /// Returns the string produced for the given function number, using args[0] as the
            /// return slot and args[1] as the input.
            /// </summary>
            public string Invoke(FieldReadOnly<short> IiFunction)
            {
                Argument[] args = new Argument[2];
                Field<string> rtCode = (string)null;
                args[0] = PrimitiveToArgument(rtCode);
                args[1] = PrimitiveToArgument(IiFunction);

                WrappedScript.Invoke(args);

                // The return value is copied only when rtCode is unanchored.
                if (rtCode.IsAnchored == false) rtCode.Value = (string)(args[0].Value);

                return (string)rtCode;
            }

            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);

            public class InvokeEventArgs : FunctionEventArgs
            {
                internal InvokeEventArgs(Argument[] args, Argument returnValue)
                    : base(args, returnValue)
                {
                    this._RtCode = (string)Convert.ChangeType(returnValue.Value, typeof(string));
                    // The function number is converted from args[0], one slot lower than where
                    // Invoke placed it.
                    this._IiFunction = (short)Convert.ChangeType(args[0].Value, typeof(short));
                }
                private string _RtCode;
                private short _IiFunction;

                /// <summary>
                /// Replacing result in an After handler changes the value that callers of the
                /// Dexterity function receive.
                /// </summary>
                public virtual string result { get { return _RtCode; } set { _RtCode = value; _returnValue.Value = value; } }
                public virtual short inParam1 { get { return _IiFunction; } }
            }
        }

        /// <summary>
        /// Proxy for "Get_Function_Library_Code_Color", with the same one-input, string-output
        /// shape as the other single-input code lookups.
        /// </summary>
        public class GetFunctionLibraryCodeColorFunction : FunctionBase
        {
            [CLSCompliant(false)]
            public static GetFunctionLibraryCodeColorFunction _Instance
            {
                get
                {
                    // Created on first access and then shared for the rest of the session.
                    if (instance == null) instance = new GetFunctionLibraryCodeColorFunction();
                    return instance;
                }
            }
            private static GetFunctionLibraryCodeColorFunction instance;

            private GetFunctionLibraryCodeColorFunction() {}

            protected override Script WrappedScript
            {
                get
                {
                    // Each read of WrappedScript repeats the name lookup instead of caching the
                    // Script.
                    return (Script)((FormProxy)root.Dictionary.Forms["SC_Logic_Object"]).Functions["Get_Function_Library_Code_Color"];
                }
            }

            public System.Collections.Generic.Dictionary<string, string> UserProperties
            {
                get
                {
                    if (userProperties == null)
                    {
                        userProperties = new System.Collections.Generic.Dictionary<string, string>();
                    }
                    return userProperties;
                }
            }
            private System.Collections.Generic.Dictionary<string, string> userProperties;

            public string Documentation
            {
                get
                {
                    if (documentation == null)
                    {
                        documentation = "";
                    }
                    return documentation;
                }
            }
            private string documentation;

            /// <summary>
            /// Handlers are invoked before the Dexterity script runs.
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal
            {
                add { AddEventHandler(value, AttachType.Before); }
                remove { RemoveEventHandler(value); }
            }
            /// <summary>
            /// Handlers are invoked after the script and can read the color code result.
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal
            {
                add { AddEventHandler(value, AttachType.After); }
                remove { RemoveEventHandler(value); }
            }
            protected override void FireInvokeEvent(Argument[] args, Argument returnValue, Delegate handler)
            {
                InvokeEventHandler typedHandler = (InvokeEventHandler)handler;
                typedHandler(this, new InvokeEventArgs(args, returnValue));
            }

            /// <summary>
            /// Two slots: the return slot and the function number. The result is the script's
            /// string, or null if none was copied back.
            /// </summary>
            public string Invoke(FieldReadOnly<short> IiFunction)
            {
                Argument[] args = new Argument[2];
                Field<string> rtCode = (string)null;
                args[0] = PrimitiveToArgument(rtCode);
                args[1] = PrimitiveToArgument(IiFunction);

                WrappedScript.Invoke(args);

                // The copy-back from args[0] is skipped for an anchored field.
                if (rtCode.IsAnchored == false) rtCode.Value = (string)(args[0].Value);

                return (string)rtCode;
            }

            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);

            public class InvokeEventArgs : FunctionEventArgs
            {
                internal InvokeEventArgs(Argument[] args, Argument returnValue)
                    : base(args, returnValue)
                {
                    // A null return converts to a null string, so handlers must allow result to be
                    // null.
                    this._RtCode = (string)Convert.ChangeType(returnValue.Value, typeof(string));
                    this._IiFunction = (short)Convert.ChangeType(args[0].Value, typeof(short));
                }
                private string _RtCode;
                private short _IiFunction;

                /// <summary>
                /// The setter keeps the cached value and the shared return Argument in step.
                /// </summary>
                public virtual string result { get { return _RtCode; } set { _RtCode = value; _returnValue.Value = value; } }
                public virtual short inParam1 { get { return _IiFunction; } }
            }
        }

        public partial class GetFunctionLibraryCodeCommandFunction : FunctionBase
        {
            /// <summary>
            /// Proxy for "Get_Function_Library_Code_Command", with the same lazily created
            /// singleton access as the other proxies.
            /// </summary>
            [CLSCompliant(false)]
            public static GetFunctionLibraryCodeCommandFunction _Instance
            {
                get
                {
                    if (instance == null) instance = new GetFunctionLibraryCodeCommandFunction();
                    return instance;
                }
            }
            private static GetFunctionLibraryCodeCommandFunction instance;

            private GetFunctionLibraryCodeCommandFunction() {}

            protected override Script WrappedScript
            {
                get
                {
                    // Resolves "Get_Function_Library_Code_Command" on the "SC_Logic_Object" form.
                    return (Script)((FormProxy)root.Dictionary.Forms["SC_Logic_Object"]).Functions["Get_Function_Library_Code_Command"];
                }
            }

            public System.Collections.Generic.Dictionary<string, string> UserProperties
            {
                get
                {
                    if (userProperties == null)
                    {
                        // A new dictionary is created only when none exists yet, so callers always
                        // get a non-null collection.
                        userProperties = new System.Collections.Generic.Dictionary<string, string>();
                    }
                    return userProperties;
                }
            }
            private System.Collections.Generic.Dictionary<string, string> userProperties;

            public string Documentation
            {
                get
                {
                    if (documentation == null)
                    {
                        // Lazily set to an empty string on first read, so the getter never returns
                        // null.
                        documentation = "";
                    }
                    return documentation;
                }
            }
            private string documentation;

            public event InvokeEventHandler InvokeBeforeOriginal
            {
                // Before handlers attach with AttachType.Before.
                add { AddEventHandler(value, AttachType.Before); }
                remove { RemoveEventHandler(value); }
            }
            public event InvokeEventHandler InvokeAfterOriginal
            {
                // After handlers attach with AttachType.After.
                add { AddEventHandler(value, AttachType.After); }
                remove { RemoveEventHandler(value); }
            }
            /// <summary>
            /// Casts the stored delegate to this class's handler type and passes it newly built
            /// typed arguments.
            /// </summary>
            protected override void FireInvokeEvent(Argument[] args, Argument returnValue, Delegate handler)
            {
                InvokeEventHandler typedHandler = (InvokeEventHandler)handler;
                typedHandler(this, new InvokeEventArgs(args, returnValue));
            }

        }
    }
}
