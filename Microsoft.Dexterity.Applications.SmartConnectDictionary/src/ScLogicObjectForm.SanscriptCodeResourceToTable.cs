/*
 * Wraps seven functions of the SC_Logic_Object form in a Dexterity dictionary so .NET code can
 * call them and hook into them through Microsoft.Dexterity.Bridge. The nested classes share one
 * pattern. _Instance lazily builds a single object. WrappedScript looks the script up by name.
 * Invoke packs a string result slot and a short code number into an Argument array, runs the
 * script and reads the string back. Events attach handlers to run before or after the script, and
 * FireInvokeEvent hands each one an InvokeEventArgs built from the live arguments. State is per
 * class: the singleton and its lazily created UserProperties and Documentation.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    using System;
    using System.Collections.Generic;
    using Microsoft.Dexterity.Bridge;
    
    
    public partial class ScLogicObjectForm : FormProxy, IDisposable
    {
        
        public partial class GetSanscriptCodeResourceFunction : FunctionBase
        {

            /// <summary>
            /// Handlers added here are registered with AttachType.After, so they run once the
            /// wrapped script has finished. Removal passes no attach type, unlike add, and goes
            /// straight to RemoveEventHandler.
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal
            {
                add
                {
                    this.AddEventHandler(value, AttachType.After);
                }
                remove
                {
                    this.RemoveEventHandler(value);
                }
            }
            
            /// <summary>
            /// Private, so callers can only reach this wrapper through _Instance.
            /// </summary>
            private GetSanscriptCodeResourceFunction() : 
                    base()
            {
            }
            
            /// <summary>
            /// Resolves the script by form name and function name on every access rather than
            /// caching it; root comes from FunctionBase. Both strings must stay in step with the
            /// names in the dictionary.
            /// </summary>
            protected override Script WrappedScript
            {
                get
                {
                    return this.root.Dictionary.Forms["SC_Logic_Object"].Functions["Get_Sanscript_Code_Resource"];
                }
            }
            
            /// <summary>
            /// Creates the object on the first read and returns that same object afterwards, so
            /// handlers attached through it are shared by every caller of _Instance.
            /// </summary>
            [CLSCompliant(false)]
            public static GetSanscriptCodeResourceFunction _Instance
            {
                get
                {
                    if ((instance == null))
                    {
                        instance = new GetSanscriptCodeResourceFunction();
                    }
                    return instance;
                }
            }
            
            /// <summary>
            /// Created empty on first read, so callers never receive null. Because the wrapper is a
            /// single instance, entries added here are seen by all users of _Instance.
            /// </summary>
            public Dictionary<string, string> UserProperties
            {
                get
                {
                    if ((this.userProperties == null))
                    {
                        this.userProperties = new Dictionary<string, string>();
                    }
                    return this.userProperties;
                }
            }
            
            /// <summary>
            /// Never returns null: an unset value is replaced by an empty string on the first read
            /// and kept from then on.
            /// </summary>
            public string Documentation
            {
                get
                {
                    if ((this.documentation == null))
                    {
                        this.documentation = "";
                    }
                    return this.documentation;
                }
            }
            
            /// <summary>
            /// Receives one handler at a time from FunctionBase. The cast holds because this
            /// class's events only accept InvokeEventHandler. A fresh InvokeEventArgs is built for
            /// each call, so its cached values reflect args and returnValue at that moment.
            /// </summary>
            protected override void FireInvokeEvent(Argument[] args, Argument returnValue, Delegate handler)
            {
                InvokeEventHandler eventDelegate = ((InvokeEventHandler)(handler));
                eventDelegate(this, new InvokeEventArgs(args, returnValue));
            }
            
            /// <summary>
            /// Slot 0 is the output string and slot 1 the input code number, and the order matters
            /// because slot 0 is read back afterwards. For a code number of 3, _args starts as
            /// [null string, 3]. After the script runs, slot 0 holds the string it produced, which
            /// becomes the return value.
            /// </summary>
            public string Invoke(FieldReadOnly<short> IiCodeNumber)
            {
                Argument[] _args = new Argument[2];
                // Starts as null; assigning a string relies on Field<string>'s implicit conversion
                // from string.
                Field<string> _RtCode = ((string)(null));
                _args[0] = this.PrimitiveToArgument(_RtCode);
                _args[1] = this.PrimitiveToArgument(IiCodeNumber);
                this.WrappedScript.Invoke(_args);
                // Only an unanchored field takes the value copied out of slot 0. An anchored field
                // is returned as it stands after the call.
                if ((_RtCode.IsAnchored == false))
                {
                    _RtCode.Value = ((string)(_args[0].Value));
                }
                // The implicit conversion from Field<string> to string gives the caller a plain
                // string.
                return _RtCode;
            }
            
            /// <summary>
            /// Snapshot passed to handlers. result starts as the return argument's value and
            /// inParam1 as the value of args[0], both converted with Convert.ChangeType.
            /// </summary>
            public class InvokeEventArgs : FunctionEventArgs
            {
                
                private string _RtCode;
                
                private short _IiCodeNumber;
                
                internal InvokeEventArgs(Argument[] args, Argument returnValue) : 
                        base(args, returnValue)
                {
                    // Convert.ChangeType turns a null return value into a null string, but throws
                    // when a value cannot convert. A null reaching the short conversion gives
                    // InvalidCastException, and a number such as 40000, outside -32768 to 32767,
                    // gives OverflowException.
                    this._RtCode = ((string)(Convert.ChangeType(returnValue.Value, typeof(string))));
                    this._IiCodeNumber = ((short)(Convert.ChangeType(args[0].Value, typeof(short))));
                }
                
                public virtual string result
                {
                    get
                    {
                        return this._RtCode;
                    }
                    // Writes to the base class's _returnValue as well as the cached copy. Setting
                    // only _RtCode would change what this getter reports and nothing else.
                    set
                    {
                        this._RtCode = value;
                        this._returnValue.Value = value;
                    }
                }
                
                /// <summary>
                /// Has no setter, so a handler cannot change the code number through these args,
                /// only read it.
                /// </summary>
                public virtual short inParam1
                {
                    get
                    {
                        return this._IiCodeNumber;
                    }
                }
            }
            
            /// <summary>
            /// The only handler type this class's events accept; FireInvokeEvent casts stored
            /// delegates back to it.
            /// </summary>
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
        }

        /// <summary>
        /// Bridge wrapper for the Get_Sanscript_Code_Script_Control function of SC_Logic_Object. It
        /// has the same two-slot calling shape as the other wrappers: a short code in, a string
        /// out.
        /// </summary>
        public class GetSanscriptCodeScriptControlFunction : FunctionBase
        {
            
            /// <summary>
            /// Backing field for _Instance. It stays null until the first read and then holds the
            /// one object every caller shares.
            /// </summary>
            private static GetSanscriptCodeScriptControlFunction instance;
            
            private Dictionary<string, string> userProperties;
            
            private string documentation;

            /// <summary>
            /// Registers handlers with AttachType.Before, so they run ahead of the wrapped script.
            /// The matching remove shares RemoveEventHandler with the after event.
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal
            {
                add
                {
                    this.AddEventHandler(value, AttachType.Before);
                }
                remove
                {
                    this.RemoveEventHandler(value);
                }
            }

            public event InvokeEventHandler InvokeAfterOriginal
            {
                add
                {
                    this.AddEventHandler(value, AttachType.After);
                }
                remove
                {
                    this.RemoveEventHandler(value);
                }
            }
            
            /// <summary>
            /// Private, which leaves _Instance as the only way to obtain this wrapper.
            /// </summary>
            private GetSanscriptCodeScriptControlFunction() : 
                    base()
            {
            }
            
            /// <summary>
            /// Looked up by name on each access; a change to the form or function name in the
            /// dictionary must be mirrored in these strings.
            /// </summary>
            protected override Script WrappedScript
            {
                get
                {
                    return this.root.Dictionary.Forms["SC_Logic_Object"].Functions["Get_Sanscript_Code_Script_Control"];
                }
            }
            
            [CLSCompliant(false)]
            public static GetSanscriptCodeScriptControlFunction _Instance
            {
                get
                {
                    if ((instance == null))
                    {
                        instance = new GetSanscriptCodeScriptControlFunction();
                    }
                    return instance;
                }
            }
            
            /// <summary>
            /// Lazily allocated, so an instance that never reads this property keeps userProperties
            /// null.
            /// </summary>
            public Dictionary<string, string> UserProperties
            {
                get
                {
                    if ((this.userProperties == null))
                    {
                        this.userProperties = new Dictionary<string, string>();
                    }
                    return this.userProperties;
                }
            }
            
            public string Documentation
            {
                get
                {
                    if ((this.documentation == null))
                    {
                        this.documentation = "";
                    }
                    return this.documentation;
                }
            }
            
            /// <summary>
            /// Builds a new InvokeEventArgs for each handler it is given, so changes one handler
            /// makes to result go to _returnValue rather than to a shared args object.
            /// </summary>
            protected override void FireInvokeEvent(Argument[] args, Argument returnValue, Delegate handler)
            {
                InvokeEventHandler eventDelegate = ((InvokeEventHandler)(handler));
                eventDelegate(this, new InvokeEventArgs(args, returnValue));
            }
            
            /// <summary>
            /// Same flow as the other wrappers: the result slot is index 0 and the code number
            /// index 1. Only slot 0 is read back after the script returns.
            /// </summary>
            public string Invoke(FieldReadOnly<short> IiCodeNumber)
            {
                Argument[] _args = new Argument[2];
                Field<string> _RtCode = ((string)(null));
                _args[0] = this.PrimitiveToArgument(_RtCode);
                _args[1] = this.PrimitiveToArgument(IiCodeNumber);
                this.WrappedScript.Invoke(_args);
                // Skips the copy from slot 0 when _RtCode is anchored, returning the field's own
                // value instead.
                if ((_RtCode.IsAnchored == false))
                {
                    _RtCode.Value = ((string)(_args[0].Value));
                }
                return _RtCode;
            }
            
            public class InvokeEventArgs : FunctionEventArgs
            {
                
                private string _RtCode;
                
                private short _IiCodeNumber;
                
                internal InvokeEventArgs(Argument[] args, Argument returnValue) : 
                        base(args, returnValue)
                {
                    // Both conversions run in the constructor, so a value that cannot convert
                    // makes the constructor throw before any handler runs.
                    this._RtCode = ((string)(Convert.ChangeType(returnValue.Value, typeof(string))));
                    this._IiCodeNumber = ((short)(Convert.ChangeType(args[0].Value, typeof(short))));
                }
                
                public virtual string result
                {
                    get
                    {
                        return this._RtCode;
                    }
                    // Keeps _RtCode and _returnValue in agreement: reading result after setting it
                    // returns the new string.
                    set
                    {
                        this._RtCode = value;
                        this._returnValue.Value = value;
                    }
                }
                
                public virtual short inParam1
                {
                    get
                    {
                        return this._IiCodeNumber;
                    }
                }
            }
            
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
        }

        /// <summary>
        /// Bridge wrapper for Get_Sanscript_Code_Scrolling_Window on SC_Logic_Object, following the
        /// single-instance, two-argument pattern of its siblings.
        /// </summary>
        public class GetSanscriptCodeScrollingWindowFunction : FunctionBase
        {
            
            /// <summary>
            /// Holds the shared wrapper once _Instance has been read; it is never reset.
            /// </summary>
            private static GetSanscriptCodeScrollingWindowFunction instance;
            
            private Dictionary<string, string> userProperties;
            
            private string documentation;

            public event InvokeEventHandler InvokeBeforeOriginal
            {
                add
                {
                    this.AddEventHandler(value, AttachType.Before);
                }
                remove
                {
                    this.RemoveEventHandler(value);
                }
            }

            /// <summary>
            /// After-handlers see the arguments as the script left them, because FireInvokeEvent
            /// reads args and returnValue only when it builds the event args.
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal
            {
                add
                {
                    this.AddEventHandler(value, AttachType.After);
                }
                remove
                {
                    this.RemoveEventHandler(value);
                }
            }
            
            private GetSanscriptCodeScrollingWindowFunction() : 
                    base()
            {
            }
            
            /// <summary>
            /// Each access walks root.Dictionary.Forms and then Functions by name.
            /// </summary>
            protected override Script WrappedScript
            {
                get
                {
                    return this.root.Dictionary.Forms["SC_Logic_Object"].Functions["Get_Sanscript_Code_Scrolling_Window"];
                }
            }
            
            /// <summary>
            /// Creates the wrapper lazily: the first read allocates it and later reads return the
            /// same object.
            /// </summary>
            [CLSCompliant(false)]
            public static GetSanscriptCodeScrollingWindowFunction _Instance
            {
                get
                {
                    if ((instance == null))
                    {
                        instance = new GetSanscriptCodeScrollingWindowFunction();
                    }
                    return instance;
                }
            }
            
            public Dictionary<string, string> UserProperties
            {
                get
                {
                    if ((this.userProperties == null))
                    {
                        this.userProperties = new Dictionary<string, string>();
                    }
                    return this.userProperties;
                }
            }
            
            /// <summary>
            /// An empty string is stored on the first read, so later reads return that same string
            /// instead of allocating a new one.
            /// </summary>
            public string Documentation
            {
                get
                {
                    if ((this.documentation == null))
                    {
                        this.documentation = "";
                    }
                    return this.documentation;
                }
            }
            
            protected override void FireInvokeEvent(Argument[] args, Argument returnValue, Delegate handler)
            {
                InvokeEventHandler eventDelegate = ((InvokeEventHandler)(handler));
                eventDelegate(this, new InvokeEventArgs(args, returnValue));
            }
            
            /// <summary>
            /// For a code number of 12, slot 1 carries 12 into the script. The string the script
            /// writes to slot 0 is copied into _RtCode and returned.
            /// </summary>
            public string Invoke(FieldReadOnly<short> IiCodeNumber)
            {
                Argument[] _args = new Argument[2];
                Field<string> _RtCode = ((string)(null));
                _args[0] = this.PrimitiveToArgument(_RtCode);
                _args[1] = this.PrimitiveToArgument(IiCodeNumber);
                this.WrappedScript.Invoke(_args);
                // An anchored _RtCode is left untouched; otherwise slot 0's value is cast to
                // string and stored.
                if ((_RtCode.IsAnchored == false))
                {
                    _RtCode.Value = ((string)(_args[0].Value));
                }
                return _RtCode;
            }
            
            public class InvokeEventArgs : FunctionEventArgs
            {
                
                private string _RtCode;
                
                private short _IiCodeNumber;
                
                internal InvokeEventArgs(Argument[] args, Argument returnValue) : 
                        base(args, returnValue)
                {
                    // The cast to string after Convert.ChangeType always succeeds, since
                    // ChangeType to typeof(string) yields a string or null.
                    this._RtCode = ((string)(Convert.ChangeType(returnValue.Value, typeof(string))));
                    // The cast after Convert.ChangeType unboxes the short that ChangeType
                    // produced.
                    this._IiCodeNumber = ((short)(Convert.ChangeType(args[0].Value, typeof(short))));
                }
                
                public virtual string result
                {
                    get
                    {
                        return this._RtCode;
                    }
                    set
                    {
                        this._RtCode = value;
                        this._returnValue.Value = value;
                    }
                }
                
                /// <summary>
                /// Exposes the code number converted in the constructor; it does not re-read args
                /// later.
                /// </summary>
                public virtual short inParam1
                {
                    get
                    {
                        return this._IiCodeNumber;
                    }
                }
            }
            
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
        }

        /// <summary>
        /// Bridge wrapper for Get_Sanscript_Code_String on SC_Logic_Object, with the same
        /// single-instance shape and Invoke signature as the other wrappers.
        /// </summary>
        public class GetSanscriptCodeStringFunction : FunctionBase
        {
            
            /// <summary>
            /// Static backing field for _Instance. Because it is static, one wrapper serves the
            /// whole program.
            /// </summary>
            private static GetSanscriptCodeStringFunction instance;
            
            private Dictionary<string, string> userProperties;
            
            private string documentation;

            /// <summary>
            /// AttachType.Before places these handlers ahead of the script call; the
            /// InvokeAfterOriginal event below uses AttachType.After for the later stage.
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal
            {
                add
                {
                    this.AddEventHandler(value, AttachType.Before);
                }
                remove
                {
                    this.RemoveEventHandler(value);
                }
            }

            public event InvokeEventHandler InvokeAfterOriginal
            {
                add
                {
                    this.AddEventHandler(value, AttachType.After);
                }
                remove
                {
                    this.RemoveEventHandler(value);
                }
            }
            
            private GetSanscriptCodeStringFunction() : 
                    base()
            {
            }
            
            /// <summary>
            /// Names the dictionary resources this wrapper calls; both lookups happen again on
            /// every access.
            /// </summary>
            protected override Script WrappedScript
            {
                get
                {
                    return this.root.Dictionary.Forms["SC_Logic_Object"].Functions["Get_Sanscript_Code_String"];
                }
            }
            
            [CLSCompliant(false)]
            public static GetSanscriptCodeStringFunction _Instance
            {
                get
                {
                    if ((instance == null))
                    {
                        instance = new GetSanscriptCodeStringFunction();
                    }
                    return instance;
                }
            }
            
            /// <summary>
            /// Per-instance map. Since the instance is shared, the map is effectively shared as
            /// well.
            /// </summary>
            public Dictionary<string, string> UserProperties
            {
                get
                {
                    if ((this.userProperties == null))
                    {
                        this.userProperties = new Dictionary<string, string>();
                    }
                    return this.userProperties;
                }
            }
            
            public string Documentation
            {
                get
                {
                    if ((this.documentation == null))
                    {
                        this.documentation = "";
                    }
                    return this.documentation;
                }
            }
            
            /// <summary>
            /// Invoked with one delegate at a time. The cast succeeds because add only accepts
            /// InvokeEventHandler values.
            /// </summary>
            protected override void FireInvokeEvent(Argument[] args, Argument returnValue, Delegate handler)
            {
                InvokeEventHandler eventDelegate = ((InvokeEventHandler)(handler));
                eventDelegate(this, new InvokeEventArgs(args, returnValue));
            }
            
            /// <summary>
            /// The Argument array must have two entries: index 0 for the returned string and index
            /// 1 for the code number.
            /// </summary>
            public string Invoke(FieldReadOnly<short> IiCodeNumber)
            {
                Argument[] _args = new Argument[2];
                Field<string> _RtCode = ((string)(null));
                _args[0] = this.PrimitiveToArgument(_RtCode);
                _args[1] = this.PrimitiveToArgument(IiCodeNumber);
                this.WrappedScript.Invoke(_args);
                // The copy back from _args[0] happens only for an unanchored field.
                if ((_RtCode.IsAnchored == false))
                {
                    _RtCode.Value = ((string)(_args[0].Value));
                }
                return _RtCode;
            }
            
            public class InvokeEventArgs : FunctionEventArgs
            {
                
                private string _RtCode;
                
                private short _IiCodeNumber;
                
                internal InvokeEventArgs(Argument[] args, Argument returnValue) : 
                        base(args, returnValue)
                {
                    // A null return value stays null here rather than throwing, since string is a
                    // reference type.
                    this._RtCode = ((string)(Convert.ChangeType(returnValue.Value, typeof(string))));
                    // Converts args[0].Value, so a value of 7 becomes (short)7. A non-numeric
                    // string in that slot would make Convert.ChangeType throw FormatException.
                    this._IiCodeNumber = ((short)(Convert.ChangeType(args[0].Value, typeof(short))));
                }
                
                public virtual string result
                {
                    get
                    {
                        return this._RtCode;
                    }
                    set
                    {
                        this._RtCode = value;
                        // Updating _returnValue alongside the cached copy means later readers of
                        // the base class's return value see the new string.
                        this._returnValue.Value = value;
                    }
                }
                
                public virtual short inParam1
                {
                    get
                    {
                        return this._IiCodeNumber;
                    }
                }
            }
            
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
        }

        /// <summary>
        /// Bridge wrapper for Get_Sanscript_Code_System_Call on SC_Logic_Object.
        /// </summary>
        public class GetSanscriptCodeSystemCallFunction : FunctionBase
        {
            
            /// <summary>
            /// Null until _Instance is first read; after that, every call goes through this one
            /// object.
            /// </summary>
            private static GetSanscriptCodeSystemCallFunction instance;
            
            private Dictionary<string, string> userProperties;
            
            private string documentation;

            public event InvokeEventHandler InvokeBeforeOriginal
            {
                add
                {
                    this.AddEventHandler(value, AttachType.Before);
                }
                remove
                {
                    this.RemoveEventHandler(value);
                }
            }

            /// <summary>
            /// Adding the same delegate here and to InvokeBeforeOriginal registers it twice, once
            /// per attach type.
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal
            {
                add
                {
                    this.AddEventHandler(value, AttachType.After);
                }
                remove
                {
                    this.RemoveEventHandler(value);
                }
            }
            
            private GetSanscriptCodeSystemCallFunction() : 
                    base()
            {
            }
            
            protected override Script WrappedScript
            {
                get
                {
                    // The function name here is what distinguishes this wrapper from its siblings;
                    // the rest of the class follows the shared pattern.
                    return this.root.Dictionary.Forms["SC_Logic_Object"].Functions["Get_Sanscript_Code_System_Call"];
                }
            }
            
            /// <summary>
            /// Lazily builds the single wrapper on its first read.
            /// </summary>
            [CLSCompliant(false)]
            public static GetSanscriptCodeSystemCallFunction _Instance
            {
                get
                {
                    if ((instance == null))
                    {
                        instance = new GetSanscriptCodeSystemCallFunction();
                    }
                    return instance;
                }
            }
            
            public Dictionary<string, string> UserProperties
            {
                get
                {
                    if ((this.userProperties == null))
                    {
                        this.userProperties = new Dictionary<string, string>();
                    }
                    return this.userProperties;
                }
            }
            
            /// <summary>
            /// Always non-null; an empty string stands in until something sets the backing field.
            /// </summary>
            public string Documentation
            {
                get
                {
                    if ((this.documentation == null))
                    {
                        this.documentation = "";
                    }
                    return this.documentation;
                }
            }
            
            protected override void FireInvokeEvent(Argument[] args, Argument returnValue, Delegate handler)
            {
                InvokeEventHandler eventDelegate = ((InvokeEventHandler)(handler));
                eventDelegate(this, new InvokeEventArgs(args, returnValue));
            }
            
            /// <summary>
            /// Returns whatever string the script leaves in slot 0, which may be null if the script
            /// leaves it unset and the field is unanchored.
            /// </summary>
            public string Invoke(FieldReadOnly<short> IiCodeNumber)
            {
                Argument[] _args = new Argument[2];
                Field<string> _RtCode = ((string)(null));
                _args[0] = this.PrimitiveToArgument(_RtCode);
                _args[1] = this.PrimitiveToArgument(IiCodeNumber);
                this.WrappedScript.Invoke(_args);
                if ((_RtCode.IsAnchored == false))
                {
                    _RtCode.Value = ((string)(_args[0].Value));
                }
                return _RtCode;
            }
            
            public class InvokeEventArgs : FunctionEventArgs
            {
                
                private string _RtCode;
                
                private short _IiCodeNumber;
                
                internal InvokeEventArgs(Argument[] args, Argument returnValue) : 
                        base(args, returnValue)
                {
                    // Convert.ChangeType throws InvalidCastException if the return value is not
                    // IConvertible and not already a string.
                    this._RtCode = ((string)(Convert.ChangeType(returnValue.Value, typeof(string))));
                    // Values outside the short range, such as 70000, cause OverflowException
                    // during construction, before the handler is called.
                    this._IiCodeNumber = ((short)(Convert.ChangeType(args[0].Value, typeof(short))));
                }
                
                public virtual string result
                {
                    get
                    {
                        return this._RtCode;
                    }
                    set
                    {
                        this._RtCode = value;
                        this._returnValue.Value = value;
                    }
                }
                
                /// <summary>
                /// Read-only view of the code number captured when the args were built.
                /// </summary>
                public virtual short inParam1
                {
                    get
                    {
                        return this._IiCodeNumber;
                    }
                }
            }
            
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
        }

        /// <summary>
        /// Bridge wrapper for Get_Sanscript_Code_Table on SC_Logic_Object.
        /// </summary>
        public class GetSanscriptCodeTableFunction : FunctionBase
        {
            
            /// <summary>
            /// Single shared instance, created on the first read of _Instance.
            /// </summary>
            private static GetSanscriptCodeTableFunction instance;
            
            private Dictionary<string, string> userProperties;
            
            private string documentation;

            public event InvokeEventHandler InvokeBeforeOriginal
            {
                add
                {
                    this.AddEventHandler(value, AttachType.Before);
                }
                remove
                {
                    this.RemoveEventHandler(value);
                }
            }

            /// <summary>
            /// After-handlers receive an InvokeEventArgs whose result is whatever the return
            /// argument holds at that point.
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal
            {
                add
                {
                    this.AddEventHandler(value, AttachType.After);
                }
                remove
                {
                    this.RemoveEventHandler(value);
                }
            }
            
            /// <summary>
            /// Private constructor; _Instance is the only construction path.
            /// </summary>
            private GetSanscriptCodeTableFunction() : 
                    base()
            {
            }
            
            protected override Script WrappedScript
            {
                get
                {
                    // Looked up fresh on each access, so the wrapper itself holds no reference to
                    // the script between calls.
                    return this.root.Dictionary.Forms["SC_Logic_Object"].Functions["Get_Sanscript_Code_Table"];
                }
            }
            
            [CLSCompliant(false)]
            public static GetSanscriptCodeTableFunction _Instance
            {
                get
                {
                    if ((instance == null))
                    {
                        instance = new GetSanscriptCodeTableFunction();
                    }
                    return instance;
                }
            }
            
            /// <summary>
            /// The map starts empty and is kept for the life of the shared instance.
            /// </summary>
            public Dictionary<string, string> UserProperties
            {
                get
                {
                    if ((this.userProperties == null))
                    {
                        this.userProperties = new Dictionary<string, string>();
                    }
                    return this.userProperties;
                }
            }
            
            public string Documentation
            {
                get
                {
                    if ((this.documentation == null))
                    {
                        this.documentation = "";
                    }
                    return this.documentation;
                }
            }
            
            protected override void FireInvokeEvent(Argument[] args, Argument returnValue, Delegate handler)
            {
                InvokeEventHandler eventDelegate = ((InvokeEventHandler)(handler));
                eventDelegate(this, new InvokeEventArgs(args, returnValue));
            }
            
            /// <summary>
            /// Builds a new Argument array per call, so concurrent calls do not share argument
            /// slots, although they do share the wrapper instance.
            /// </summary>
            public string Invoke(FieldReadOnly<short> IiCodeNumber)
            {
                Argument[] _args = new Argument[2];
                Field<string> _RtCode = ((string)(null));
                _args[0] = this.PrimitiveToArgument(_RtCode);
                _args[1] = this.PrimitiveToArgument(IiCodeNumber);
                this.WrappedScript.Invoke(_args);
                // When the field is anchored, the returned value comes from the field itself
                // rather than from _args[0].
                if ((_RtCode.IsAnchored == false))
                {
                    _RtCode.Value = ((string)(_args[0].Value));
                }
                return _RtCode;
            }
            
            public class InvokeEventArgs : FunctionEventArgs
            {
                
                private string _RtCode;
                
                private short _IiCodeNumber;
                
                internal InvokeEventArgs(Argument[] args, Argument returnValue) : 
                        base(args, returnValue)
                {
                    // Converted once here; a later change to returnValue is not reflected in
                    // result unless made through its setter.
                    this._RtCode = ((string)(Convert.ChangeType(returnValue.Value, typeof(string))));
                    this._IiCodeNumber = ((short)(Convert.ChangeType(args[0].Value, typeof(short))));
                }
                
                public virtual string result
                {
                    get
                    {
                        return this._RtCode;
                    }
                    set
                    {
                        // Assigning through result keeps this cached copy and the base class's
                        // _returnValue equal.
                        this._RtCode = value;
                        this._returnValue.Value = value;
                    }
                }
                
                public virtual short inParam1
                {
                    get
                    {
                        return this._IiCodeNumber;
                    }
                }
            }
            
            /// <summary>
            /// Handler signature for both events of this wrapper; the sender passed by
            /// FireInvokeEvent is the wrapper itself.
            /// </summary>
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
        }
        
        public partial class GetSanscriptCodeTimeFunction : FunctionBase
        {
            
            /// <summary>
            /// Backing field for the Get_Sanscript_Code_Time wrapper's single instance; null until
            /// _Instance is read.
            /// </summary>
            private static GetSanscriptCodeTimeFunction instance;
            
            /// <summary>
            /// Created on the first read of UserProperties and kept afterwards.
            /// </summary>
            private Dictionary<string, string> userProperties;
            
            /// <summary>
            /// Filled with an empty string on the first read of Documentation.
            /// </summary>
            private string documentation;

            /// <summary>
            /// Runs handlers before the Get_Sanscript_Code_Time script; removal goes through
            /// RemoveEventHandler with no attach type.
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal
            {
                add
                {
                    this.AddEventHandler(value, AttachType.Before);
                }
                remove
                {
                    this.RemoveEventHandler(value);
                }
            }

            /// <summary>
            /// Runs handlers after the script has produced its string.
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal
            {
                add
                {
                    this.AddEventHandler(value, AttachType.After);
                }
                remove
                {
                    this.RemoveEventHandler(value);
                }
            }
            
            /// <summary>
            /// Private, so _Instance is the only source of this wrapper.
            /// </summary>
            private GetSanscriptCodeTimeFunction() : 
                    base()
            {
            }
            
            /// <summary>
            /// Resolves Get_Sanscript_Code_Time on SC_Logic_Object by name on each access.
            /// </summary>
            protected override Script WrappedScript
            {
                get
                {
                    return this.root.Dictionary.Forms["SC_Logic_Object"].Functions["Get_Sanscript_Code_Time"];
                }
            }
            
            /// <summary>
            /// The first read creates the wrapper, and every later read returns that same object.
            /// </summary>
            [CLSCompliant(false)]
            public static GetSanscriptCodeTimeFunction _Instance
            {
                get
                {
                    if ((instance == null))
                    {
                        instance = new GetSanscriptCodeTimeFunction();
                    }
                    return instance;
                }
            }
            
            /// <summary>
            /// Shared through the single instance, so keys set by one caller are visible to all.
            /// </summary>
            public Dictionary<string, string> UserProperties
            {
                get
                {
                    if ((this.userProperties == null))
                    {
                        this.userProperties = new Dictionary<string, string>();
                    }
                    return this.userProperties;
                }
            }
            
            /// <summary>
            /// Returns a non-null string; the empty default is stored so the check runs only once.
            /// </summary>
            public string Documentation
            {
                get
                {
                    if ((this.documentation == null))
                    {
                        this.documentation = "";
                    }
                    return this.documentation;
                }
            }
            
            /// <summary>
            /// Casts the stored delegate and gives it this wrapper as sender, along with args built
            /// from the current arguments.
            /// </summary>
            protected override void FireInvokeEvent(Argument[] args, Argument returnValue, Delegate handler)
            {
                InvokeEventHandler eventDelegate = ((InvokeEventHandler)(handler));
                eventDelegate(this, new InvokeEventArgs(args, returnValue));
            }
            
            /// <summary>
            /// Same contract as its siblings: code number in slot 1, string out of slot 0. For a
            /// code number of 2, the returned string is whatever the script wrote to slot 0, unless
            /// _RtCode is anchored.
            /// </summary>
            public string Invoke(FieldReadOnly<short> IiCodeNumber)
            {
                Argument[] _args = new Argument[2];
                Field<string> _RtCode = ((string)(null));
                _args[0] = this.PrimitiveToArgument(_RtCode);
                _args[1] = this.PrimitiveToArgument(IiCodeNumber);
                this.WrappedScript.Invoke(_args);
                if ((_RtCode.IsAnchored == false))
                {
                    _RtCode.Value = ((string)(_args[0].Value));
                }
                return _RtCode;
            }
            
            public partial class InvokeEventArgs : FunctionEventArgs
            {
                
                /// <summary>
                /// Cached result string exposed to handlers of this wrapper's events.
                /// </summary>
                private string _RtCode;
                
                /// <summary>
                /// Cached code number exposed to handlers of this wrapper's events.
                /// </summary>
                private short _IiCodeNumber;
            }
        }
    }
}
