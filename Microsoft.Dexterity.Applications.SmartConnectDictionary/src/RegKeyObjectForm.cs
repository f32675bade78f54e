/*
 * Exposes the Dexterity form "RegKeyObject" to managed code. Callers can run its procedure
 * Get_Seeds and its functions IsProductRegisteredNoCheckDemo, Is_Product_Registered and
 * Is_Reg_Key_Valid, and can reach its E1_Registration table and its dummy window. The form proxy
 * is a lazily built singleton reached through Instance. Each script wrapper is its own static
 * singleton, handed out by FormProcedures or FormFunctions. Each Invoke packs its values into an
 * Argument array with root helpers, runs the script found by name in the dictionary, and copies
 * results back unless the target field is anchored. Disposing removes the form from the
 * dictionary's form collection and clears the singleton.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    using System;
    using Microsoft.Dexterity.Bridge;
    
    
    /// <summary>
    ///Main class for Form: RegKeyObject</summary>
    [OriginalNameAttribute("RegKeyObject")]
    public class RegKeyObjectForm : FormProxy, IDisposable
    {
        
        /// <summary>
        ///Singleton instance.</summary>
        private static RegKeyObjectForm instance;
        
        /// <summary>
        ///Track whether resources have been disposed.</summary>
        private Boolean disposed;
        
        /// <summary>
        ///Holds the object for Window: dummy.</summary>
        private DummyWindow _Dummy;
        
        /// <summary>
        ///Disposes resources held by this or any base Form class.</summary>
        public void Dispose()
        {
            // Passes true so the protected overload takes its cleanup branch; that overload does
            // nothing when given false.
            this.Dispose(true);
        }
        
        /// <summary>
        ///Overridden to clean up unmanaged resources and track disposed status.</summary>
        /// <param name="managedResources">True, when called as an explicit dispose, not from finalization.</param>
        protected virtual void Dispose(bool managedResources)
        {
            // Only an explicit disposal unregisters the form; a call with false returns at once
            // and leaves Disposed_ unchanged.
            if ((managedResources == false))
            {
                return;
            }
            // The flag makes a second Dispose call do nothing, so the form is removed from the
            // dictionary's collection at most once per proxy object.
            if ((this.Disposed_ == false))
            {
                // The form is looked up by the same name the constructor passes to the base class,
                // so the entry removed is the one this proxy wraps.
                DictionaryForm toRemove = root.Dictionary.Forms["RegKeyObject"];
                root.Dictionary.Forms.Remove(toRemove);
                this.Disposed_ = true;
                // Clearing the static field means the next read of Instance builds a new proxy
                // instead of returning this disposed one.
                instance = null;
            }
        }
        
        /// <summary>
        ///Stores an instance of FormProcedures.</summary>
        private FormProcedures procedures = new FormProcedures();
        
        /// <summary>
        ///Stores an instance of FormFunctions.</summary>
        private FormFunctions functions = new FormFunctions();
        
        /// <summary>
        ///Stores an instance of FormTables.</summary>
        private FormTables tables = new FormTables();
        
        /// <summary>
        ///Stores an instance of FormCommands.</summary>
        private FormCommands commands = new FormCommands();
        
        /// <summary>
        ///Get the instance of local procedures for RegKeyObject.</summary>
        public FormProcedures Procedures
        {
            get
            {
                // The same FormProcedures object is returned for the life of this proxy. Its
                // properties return static singletons, so any two RegKeyObjectForm objects hand
                // out the same script wrappers.
                return this.procedures;
            }
        }
        
        /// <summary>
        ///Get the instance of local functions for RegKeyObject.</summary>
        public FormFunctions Functions
        {
            get
            {
                return this.functions;
            }
        }
        
        /// <summary>
        ///Get the instance of local tables for RegKeyObject.</summary>
        public FormTables Tables
        {
            get
            {
                return this.tables;
            }
        }
        
        /// <summary>
        ///Get the instance of local commands for RegKeyObject.</summary>
        public FormCommands Commands
        {
            get
            {
                return this.commands;
            }
        }
        
        /// <summary>
        ///Constructor.</summary>
        protected RegKeyObjectForm() : 
                base(root.Dictionary.Forms["RegKeyObject"])
        {
        }
        
        /// <summary>
        ///Gets the singleton instance of the local RegKeyObjectForm.</summary>
        internal static RegKeyObjectForm Instance
        {
            get
            {
                // The proxy is built on first read and reused afterwards. After Dispose sets
                // instance back to null, the next read builds it again.
                if ((instance == null))
                {
                    instance = new RegKeyObjectForm();
                }
                return instance;
            }
        }
        
        /// <summary>
        ///Gets or sets the framework's knowledge of whether the object has been disposed.</summary>
        private Boolean Disposed_
        {
            get
            {
                return this.disposed;
            }
            set
            {
                this.disposed = value;
            }
        }
        
        /// <summary>
        /// Wraps the form procedure Get_Seeds, which fills a five-element string array. Subscribers
        /// to the two events run around the script body and see that array through InvokeEventArgs.
        /// </summary>
        public class GetSeedsProcedure : ProcedureBase
        {
            /// <summary>
            /// One wrapper object is shared by all callers; it is created on first read of
            /// _Instance.
            /// </summary>
            private static GetSeedsProcedure instance;
            public delegate void InvokeEventHandler(Object sender, InvokeEventArgs e);
            
            /// <summary>
            /// Handlers added here are attached with AttachType.Before. Removal goes through the
            /// same RemoveEventHandler call for both events, which takes no attach type.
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
            /// Handlers added here are attached with AttachType.After, so they run once the wrapped
            /// script has finished.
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
            ///Initializes a new instance of this class.</summary>
            private GetSeedsProcedure()
            {
            }
            
            /// <summary>
            ///Legacy script access.</summary>
            protected override Script WrappedScript
            {
                get
                {
                    // The procedure is looked up by name on every read rather than stored, so each
                    // Invoke resolves it from the current dictionary.
                    return root.Dictionary.Forms["RegKeyObject"].Procedures["Get_Seeds"];
                }
            }
            
            /// <summary>
            ///Singleton instance.</summary>
            [CLSCompliant(false)]
            public static GetSeedsProcedure _Instance
            {
                get
                {
                    // The wrapper is built on first read and then reused; nothing in this class
                    // ever resets it.
                    if ((instance == null))
                    {
                        instance = new GetSeedsProcedure();
                    }
                    return instance;
                }
            }
            
            /// <summary>
            /// The base class passes the argument array and a stored delegate. The cast succeeds
            /// only for delegates of this class's InvokeEventHandler type, which is the type the
            /// event accessors add.
            /// </summary>
            protected override void FireInvokeEvent(Argument[] args, Delegate handler)
            {
                InvokeEventHandler h = ((InvokeEventHandler)(handler));
                h(this, new InvokeEventArgs(args));
            }
            
            /// <summary>
            /// The array must hold exactly five elements. For example, a four-element array throws
            /// ArgumentException naming outParam1 before the script is called, and nothing is
            /// copied.
            /// </summary>
            public void Invoke(ref FieldArray<string> outParam1)
            {
                Argument[] args = new Argument[1];
                if ((outParam1.Length != 5))
                {
                    throw new ArgumentException(Localizer.GetFormattedString("Array {0} has a different length then expected. Expected length is {1}.", "outParam1", "5"), "outParam1");
                }
                // The whole array becomes a single Argument whose Value is an Argument array with
                // one entry per element. That nested array is the one read back below and by
                // InvokeEventArgs.
                args[0] = root.ArrayOfPrimitivesToArgument(outParam1);
                this.WrappedScript.Invoke(args);
                // When the array is anchored, the copy-back loop is skipped and the script's
                // values are not written into it here.
                if ((outParam1.IsAnchored == false))
                {
                    Int32 i;
                    // Walks indexes 4 down to 0, casting each nested element's Value to string.
                    // The fixed bounds rely on the length check above, which guarantees indexes 0
                    // to 4 exist.
                    for (i = 4; (i >= 0); i = (i - 1))
                    {
                        outParam1[i].Value = ((string)(((Argument[])(args[0].Value))[i].Value));
                    }
                }
            }
            
            /// <summary>
            /// Lets callers without a FieldArray get the five seeds as a plain string array. The
            /// old contents of the caller's variable are never read, because the parameter is out.
            /// </summary>
            public void Invoke(out string[] outParam1)
            {
                FieldArray<string> outParam1Cast;
                // A new five-element string array is converted to FieldArray<string>, so the
                // length check in the ref overload always passes on this path.
                outParam1Cast = new string[5];
                this.Invoke(ref outParam1Cast);
                // Converts the filled FieldArray back into a string array for the caller.
                outParam1 = ((string[])(outParam1Cast));
            }
            
            /// <summary>
            ///InvokeEventArgs for Procedure Get_Seeds</summary>
            public class InvokeEventArgs : ProcedureEventArgs
            {
                
                /// <summary>
                /// Holds the nested element arguments, so a handler reads the seed values as they
                /// stand when the event fires.
                /// </summary>
                private SanScriptArray<string> _outParam1;
                
                internal InvokeEventArgs(Argument[] args) : 
                        base(args)
                {
                    // The first argument's Value must be an Argument array, as built by
                    // ArrayOfPrimitivesToArgument. Any other object makes this cast throw
                    // InvalidCastException.
                    _outParam1 = new SanScriptArray<string>(((Argument[])(args[0].Value)));
                }
                
                /// <summary>
                ///Gets outParam1.</summary>
                public virtual SanScriptArray<string> outParam1
                {
                    get
                    {
                        return this._outParam1;
                    }
                }
            }
        }
        
        /// <summary>
        /// Groups the form's procedure wrappers. It keeps no state of its own; each property
        /// returns a static singleton.
        /// </summary>
        public class FormProcedures
        {
            
            /// <summary>
            ///Constructor</summary>
            protected internal FormProcedures()
            {
            }
            
            [OriginalNameAttribute("Get_Seeds")]
            public GetSeedsProcedure GetSeeds
            {
                get
                {
                    // Returns the shared wrapper, so every FormProcedures object yields the same
                    // GetSeedsProcedure.
                    return GetSeedsProcedure._Instance;
                }
            }
        }
        
        /// <summary>
        /// Wraps the parameterless form function IsProductRegisteredNoCheckDemo, which returns a
        /// bool. Its event args let handlers read and replace that result.
        /// </summary>
        public class IsProductRegisteredNoCheckDemoFunction : FunctionBase
        {
            private static IsProductRegisteredNoCheckDemoFunction instance;
            public delegate void InvokeEventHandler(Object sender, InvokeEventArgs e);
            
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
            ///Initializes a new instance of this class.</summary>
            private IsProductRegisteredNoCheckDemoFunction()
            {
            }
            
            /// <summary>
            ///Legacy script access.</summary>
            protected override Script WrappedScript
            {
                get
                {
                    return root.Dictionary.Forms["RegKeyObject"].Functions["IsProductRegisteredNoCheckDemo"];
                }
            }
            
            /// <summary>
            ///Singleton instance.</summary>
            [CLSCompliant(false)]
            public static IsProductRegisteredNoCheckDemoFunction _Instance
            {
                get
                {
                    if ((instance == null))
                    {
                        instance = new IsProductRegisteredNoCheckDemoFunction();
                    }
                    return instance;
                }
            }
            
            protected override void FireInvokeEvent(Argument[] args, Argument returnValue, Delegate handler)
            {
                InvokeEventHandler h = ((InvokeEventHandler)(handler));
                h(this, new InvokeEventArgs(args, returnValue));
            }
            
            /// <summary>
            /// Slot 0 of the one-element array carries the return value. The result starts as false
            /// and is read back from args[0] after the script runs. For example, if the script sets
            /// true, the call returns true; if the field is anchored, the call returns the field's
            /// own value.
            /// </summary>
            public bool Invoke()
            {
                Argument[] args = new Argument[1];
                // The literal false is converted to a Field<bool>, so the return slot has a
                // defined value before the script runs.
                Field<bool> result = false;
                args[0] = root.PrimitiveToArgument(result);
                this.WrappedScript.Invoke(args);
                if ((result.IsAnchored == false))
                {
                    result.Value = ((bool)(args[0].Value));
                }
                // Converts the field back to a plain bool for the caller.
                return ((bool)(result));
            }
            
            /// <summary>
            ///InvokeEventArgs for Function IsProductRegisteredNoCheckDemo</summary>
            public class InvokeEventArgs : FunctionEventArgs
            {
                
                private bool _result;
                
                internal InvokeEventArgs(Argument[] args, Argument returnValue) : 
                        base(args, returnValue)
                {
                    // The result comes from the separate returnValue argument, not from args. Its
                    // Value must be a Boolean, or the cast throws.
                    this._result = ((Boolean)(returnValue.Value));
                }
                
                /// <summary>
                ///Gets or sets result.</summary>
                public virtual bool result
                {
                    get
                    {
                        return this._result;
                    }
                    set
                    {
                        // Writing the result also updates the base class's _returnValue, so a
                        // handler's change reaches the framework's return argument and not only
                        // this object.
                        this._result = value;
                        this._returnValue.Value = value;
                    }
                }
            }
        }
        
        /// <summary>
        /// Wraps the parameterless form function Is_Product_Registered. It has the same call, event
        /// and result-override pattern as IsProductRegisteredNoCheckDemoFunction, but a different
        /// script name.
        /// </summary>
        public class IsProductRegisteredFunction : FunctionBase
        {
            private static IsProductRegisteredFunction instance;
            public delegate void InvokeEventHandler(Object sender, InvokeEventArgs e);
            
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
            ///Initializes a new instance of this class.</summary>
            private IsProductRegisteredFunction()
            {
            }
            
            /// <summary>
            ///Legacy script access.</summary>
            protected override Script WrappedScript
            {
                get
                {
                    // Resolved by name on each read, like the other wrappers in this form.
                    return root.Dictionary.Forms["RegKeyObject"].Functions["Is_Product_Registered"];
                }
            }
            
            /// <summary>
            ///Singleton instance.</summary>
            [CLSCompliant(false)]
            public static IsProductRegisteredFunction _Instance
            {
                get
                {
                    if ((instance == null))
                    {
                        instance = new IsProductRegisteredFunction();
                    }
                    return instance;
                }
            }
            
            protected override void FireInvokeEvent(Argument[] args, Argument returnValue, Delegate handler)
            {
                InvokeEventHandler h = ((InvokeEventHandler)(handler));
                h(this, new InvokeEventArgs(args, returnValue));
            }
            
            /// <summary>
            /// The return value travels in args[0]; it starts as false and is copied back after the
            /// call unless the field is anchored.
            /// </summary>
            public bool Invoke()
            {
                Argument[] args = new Argument[1];
                Field<bool> result = false;
                args[0] = root.PrimitiveToArgument(result);
                this.WrappedScript.Invoke(args);
                if ((result.IsAnchored == false))
                {
                    result.Value = ((bool)(args[0].Value));
                }
                return ((bool)(result));
            }
            
            /// <summary>
            ///InvokeEventArgs for Function Is_Product_Registered</summary>
            public class InvokeEventArgs : FunctionEventArgs
            {
                
                private bool _result;
                
                internal InvokeEventArgs(Argument[] args, Argument returnValue) : 
                        base(args, returnValue)
                {
                    // The result comes from returnValue, and its Value must be a Boolean.
                    this._result = ((Boolean)(returnValue.Value));
                }
                
                /// <summary>
                ///Gets or sets result.</summary>
                public virtual bool result
                {
                    get
                    {
                        return this._result;
                    }
                    set
                    {
                        // Setting the result keeps the cached field and the base return argument
                        // in step, so later reads of either agree.
                        this._result = value;
                        this._returnValue.Value = value;
                    }
                }
            }
        }
        
        /// <summary>
        /// Wraps the form function Is_Reg_Key_Valid, which takes a string, a short and two further
        /// strings and returns a bool. Its event args expose the four inputs read-only and the
        /// result read-write.
        /// </summary>
        public class IsRegKeyValidFunction : FunctionBase
        {
            private static IsRegKeyValidFunction instance;
            public delegate void InvokeEventHandler(Object sender, InvokeEventArgs e);
            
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
            ///Initializes a new instance of this class.</summary>
            private IsRegKeyValidFunction()
            {
            }
            
            /// <summary>
            ///Legacy script access.</summary>
            protected override Script WrappedScript
            {
                get
                {
                    // Looked up by name on each read of this property.
                    return root.Dictionary.Forms["RegKeyObject"].Functions["Is_Reg_Key_Valid"];
                }
            }
            
            /// <summary>
            ///Singleton instance.</summary>
            [CLSCompliant(false)]
            public static IsRegKeyValidFunction _Instance
            {
                get
                {
                    if ((instance == null))
                    {
                        instance = new IsRegKeyValidFunction();
                    }
                    return instance;
                }
            }
            
            protected override void FireInvokeEvent(Argument[] args, Argument returnValue, Delegate handler)
            {
                InvokeEventHandler h = ((InvokeEventHandler)(handler));
                h(this, new InvokeEventArgs(args, returnValue));
            }
            
            /// <summary>
            /// Builds five arguments: slot 0 is the return value and slots 1 to 4 are the inputs in
            /// parameter order. The inputs are read-only fields, so nothing is copied back into
            /// them. Only the result is read back, from args[0], unless it is anchored.
            /// </summary>
            public bool Invoke(FieldReadOnly<string> inParam1, FieldReadOnly<short> inParam2, FieldReadOnly<string> inParam3, FieldReadOnly<string> inParam4)
            {
                Argument[] args = new Argument[5];
                Field<bool> result = false;
                // The return slot goes first; the script expects its inputs to follow it.
                args[0] = root.PrimitiveToArgument(result);
                args[1] = root.PrimitiveToArgument(inParam1);
                args[2] = root.PrimitiveToArgument(inParam2);
                args[3] = root.PrimitiveToArgument(inParam3);
                args[4] = root.PrimitiveToArgument(inParam4);
                // The inputs are already converted, so the script sees whatever values the caller
                // passed, including null strings if the fields hold them.
                this.WrappedScript.Invoke(args);
                if ((result.IsAnchored == false))
                {
                    result.Value = ((bool)(args[0].Value));
                }
                return ((bool)(result));
            }
            
            /// <summary>
            ///InvokeEventArgs for Function Is_Reg_Key_Valid</summary>
            public class InvokeEventArgs : FunctionEventArgs
            {
                
                private bool _result;
                
                private string _inParam1;
                
                private short _inParam2;
                
                private string _inParam3;
                
                private string _inParam4;
                
                internal InvokeEventArgs(Argument[] args, Argument returnValue) : 
                        base(args, returnValue)
                {
                    // The result comes from returnValue and must be a Boolean.
                    this._result = ((Boolean)(returnValue.Value));
                    // Here args[0] through args[3] are cast to the four input types. The array
                    // given to this constructor must therefore hold the inputs from index 0, with
                    // the return value arriving separately as returnValue. A mismatched element
                    // type throws InvalidCastException.
                    this._inParam1 = ((string)(args[0].Value));
                    this._inParam2 = ((short)(args[1].Value));
                    this._inParam3 = ((string)(args[2].Value));
                    this._inParam4 = ((string)(args[3].Value));
                }
                
                /// <summary>
                ///Gets or sets result.</summary>
                public virtual bool result
                {
                    get
                    {
                        return this._result;
                    }
                    set
                    {
                        // Only the result is writable. The setter also updates _returnValue, so a
                        // handler can replace the function's answer.
                        this._result = value;
                        this._returnValue.Value = value;
                    }
                }
                
                /// <summary>
                ///Gets inParam1.</summary>
                public virtual string inParam1
                {
                    // Inputs have getters only, so handlers can inspect them but cannot change
                    // what the script received.
                    get
                    {
                        return this._inParam1;
                    }
                }
                
                /// <summary>
                ///Gets inParam2.</summary>
                public virtual short inParam2
                {
                    get
                    {
                        return this._inParam2;
                    }
                }
                
                /// <summary>
                ///Gets inParam3.</summary>
                public virtual string inParam3
                {
                    get
                    {
                        return this._inParam3;
                    }
                }
                
                /// <summary>
                ///Gets inParam4.</summary>
                public virtual string inParam4
                {
                    get
                    {
                        return this._inParam4;
                    }
                }
            }
        }
        
        /// <summary>
        /// Groups the form's function wrappers. Like FormProcedures it holds no state, and each
        /// property returns the matching static singleton.
        /// </summary>
        public class FormFunctions
        {
            
            /// <summary>
            ///Constructor</summary>
            protected internal FormFunctions()
            {
            }
            
            [OriginalNameAttribute("IsProductRegisteredNoCheckDemo")]
            public IsProductRegisteredNoCheckDemoFunction IsProductRegisteredNoCheckDemo
            {
                get
                {
                    // Every FormFunctions object returns this same shared wrapper.
                    return IsProductRegisteredNoCheckDemoFunction._Instance;
                }
            }
            
            [OriginalNameAttribute("Is_Product_Registered")]
            public IsProductRegisteredFunction IsProductRegistered
            {
                get
                {
                    return IsProductRegisteredFunction._Instance;
                }
            }
            
            [OriginalNameAttribute("Is_Reg_Key_Valid")]
            public IsRegKeyValidFunction IsRegKeyValid
            {
                get
                {
                    // Returns the single IsRegKeyValidFunction wrapper shared across the process.
                    return IsRegKeyValidFunction._Instance;
                }
            }
        }
        
        /// <summary>
        /// Holds table wrappers for this form. Unlike the script wrappers, the table object is
        /// stored per FormTables instance, so each form proxy gets its own.
        /// </summary>
        public class FormTables
        {
            private E1RegistrationTable _E1Registration;
            
            /// <summary>
            ///Constructor</summary>
            protected internal FormTables()
            {
            }
            
            [OriginalNameAttribute("E1_Registration")]
            public E1RegistrationTable E1Registration
            {
                get
                {
                    if ((this._E1Registration == null))
                    {
                        // Built on first read with the owning form's name and then reused by this
                        // FormTables object.
                        this._E1Registration = new E1RegistrationTable("RegKeyObject");
                    }
                    return this._E1Registration;
                }
            }
        }
        
        /// <summary>
        /// FormCommands has no members; the Commands property still returns one instance per form
        /// proxy.
        /// </summary>
        public class FormCommands
        {
            
            /// <summary>
            ///Constructor</summary>
            protected internal FormCommands()
            {
            }
        }
        
        /// <summary>
        ///Wrapper class for Window: dummy</summary>
        [OriginalNameAttribute("dummy")]
        public class DummyWindow : WindowProxy
        {
            
            /// <summary>
            ///Constructor.</summary>
            protected internal DummyWindow() : 
                    base(root.Dictionary.Forms["RegKeyObject"].Windows["dummy"])
            {
            }
        }
        
        /// <summary>
        ///Getter for form variable dummy.</summary>
        [OriginalNameAttribute("dummy")]
        public DummyWindow Dummy
        {
            get
            {
                // One DummyWindow is built on first read and kept in _Dummy. Its constructor looks
                // up the window "dummy" on this same form.
                if ((this._Dummy == null))
                {
                    this._Dummy = new DummyWindow();
                }
                return this._Dummy;
            }
        }
    }
}
