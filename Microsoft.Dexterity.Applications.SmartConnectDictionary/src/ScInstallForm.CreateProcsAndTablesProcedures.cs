/*
 * Lets .NET code run and hook the procedure scripts of the SC_Install form through the Dexterity
 * bridge. Each nested class stands for one script, which its WrappedScript property finds by name
 * under root.Dictionary on every read. Callers get a class's single instance from _Instance and
 * call Invoke, which packs the parameters into an Argument array and runs the script. Handlers
 * attached through the before and after events get a typed InvokeEventArgs that FireInvokeEvent
 * builds from that array. The int-parameter procedures copy the script's value back to the caller,
 * CreateTable sends a read-only table name, and the rest send nothing.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Microsoft.Dexterity.Applications;
    using Microsoft.Dexterity.Applications.DynamicsDictionary;
    using Microsoft.Dexterity.Bridge;
    
    public partial class ScInstallForm :
        FormProxy, 
        IDisposable
    {
        public partial class CreateProcsMaster3Procedure :
            ProcedureBase
        {
            /// <summary>
            /// Event that notifies of invoking a script.
            /// </summary>
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
            
            /// <summary>
            /// Event that notifies of invoking a script.
            /// </summary>
            public class InvokeEventArgs : 
                ProcedureEventArgs
            {
                /// <summary>
                /// Cached int copy of the first script argument, set when the args object is built
                /// and changed only through inoutParam1.
                /// </summary>
                int _IlSqlConnection;
                
                /// <summary>
                /// Runs each time a handler fires. Convert.ChangeType turns the boxed first
                /// argument into an int: a boxed short 3 becomes 3 and the string "12" becomes 12.
                /// A null or unconvertible value throws here, before the handler runs, and an empty
                /// array throws on indexing.
                /// </summary>
                internal InvokeEventArgs(Argument[] args) : 
                        base(args)
                {
                    this._IlSqlConnection = ((int)(Convert.ChangeType(args[0].Value, typeof(int))));
                }
                
                /// <summary>
                /// Gets or sets inoutParam1.
                /// </summary>
                public virtual int inoutParam1 {
                    get {
                        return this._IlSqlConnection;
                    }
                    // Writes the new value both to the cached int and to entry 0 of the base
                    // class's argument array. Setting only the field would leave that array
                    // holding the old value.
                    set {
                        this._IlSqlConnection = value;
                        this._arguments[0].Value = value;
                    }
                }
            }
            
            /// <summary>
            /// Resolves the form and procedure by name on every read and keeps nothing between
            /// reads, so each Invoke looks up "CreateProcsMaster3" afresh.
            /// </summary>
            protected override Script WrappedScript {
                get {
                    return root.Dictionary.Forms["SC_Install"]
                                .Procedures["CreateProcsMaster3"];
                }
            }  
            
            /// <summary>
            /// Builds the instance the first time it is read and returns that same object on every
            /// later read.
            /// </summary>
            [CLSCompliant(false)]
            public static CreateProcsMaster3Procedure _Instance {
                get {
                    if ((instance == null)) {
                        instance = new CreateProcsMaster3Procedure();
                    }
                    return instance;
                }
            }
            
            /// <summary>
            /// The dictionary is created on first access and then reused. Because callers share the
            /// object from _Instance, they all see one set of entries for this procedure.
            /// </summary>
            public Dictionary<string,string> UserProperties{
                get {
                    if ((this.userProperties == null)) {
                        this.userProperties = new Dictionary<string,string>();
                    }
                    return this.userProperties;
                }
            }
         
            /// <summary>
            /// A null backing string is replaced by an empty one, so this getter never hands back
            /// null.
            /// </summary>
            public string Documentation{
                get {
                    if ((this.documentation == null)) {
                        this.documentation = @"";
                    }
                    return this.documentation;
                }
            }
         
            /// <summary>
            /// The cast requires the stored delegate to be this class's InvokeEventHandler; a
            /// delegate of any other type throws InvalidCastException. Each call wraps the array in
            /// a new args object, so no cached value carries over from an earlier firing.
            /// </summary>
            protected override void FireInvokeEvent(Argument[] args, Delegate handler)
            {
                InvokeEventHandler e = ((InvokeEventHandler)(handler));
                e(this, new InvokeEventArgs(args));
            }
            
            /// <summary>
            /// Packs the field into a one-element array, runs the script, and then reads args[0]
            /// back. For example, if the field holds 0 and the script leaves 42 in the argument, an
            /// unanchored field ends up holding 42.
            /// </summary>
            public void Invoke(ref Field<System.Int32> IlSqlConnection)
            {
                Argument[] args = new Argument[1];
                args[0] = PrimitiveToArgument(IlSqlConnection);
                
                WrappedScript.Invoke(args);

                // An anchored field is not written here. The unboxing cast needs args[0] to hold a
                // boxed Int32, or it throws InvalidCastException.
                if (!IlSqlConnection.IsAnchored) {
                    IlSqlConnection.Value = ((System.Int32)(args[0].Value));
                }
            }
            
            /// <summary>
            /// Overload for a plain int. It turns the value into a Field through the library's
            /// explicit conversion, runs the Field overload, and converts the temporary field back
            /// into the caller's variable. If the Field overload stored 7 in that field, a caller
            /// who passed 5 ends with 7.
            /// </summary>
            public void Invoke(ref System.Int32 IlSqlConnection)
            {
                Field<System.Int32> _IlSqlConnection = (Field<System.Int32>)(IlSqlConnection);
                this.Invoke(ref  _IlSqlConnection);
                IlSqlConnection = ((System.Int32)(_IlSqlConnection));
            }
        }
        
        public class CreateProcsMaster4Procedure :
            ProcedureBase
        {
            /// <summary>
            /// The one object returned by _Instance; it stays null until that property is first
            /// read.
            /// </summary>
            static CreateProcsMaster4Procedure instance;
            /// <summary>
            /// Created on first access by UserProperties and kept for the object's lifetime.
            /// </summary>
            Dictionary<string, string> userProperties;
            /// <summary>
            /// In this class it is only ever set to the empty string, by Documentation.
            /// </summary>
            string documentation;
    
            /// <summary>
            /// Event that notifies of invoking a script.
            /// </summary>
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
            
            /// <summary>
            /// Event that notifies of invoking a script.
            /// </summary>
            public class InvokeEventArgs : 
                ProcedureEventArgs
            {
                /// <summary>
                /// First argument taken as an int when the event args are built.
                /// </summary>
                int _IlSqlConnection;
                
                /// <summary>
                /// Convert.ChangeType performs the conversion, so a boxed long 9 is stored as 9. A
                /// value outside the int range throws OverflowException before any handler sees it.
                /// </summary>
                internal InvokeEventArgs(Argument[] args) : 
                        base(args)
                {
                    this._IlSqlConnection = ((int)(Convert.ChangeType(args[0].Value, typeof(int))));
                }
                
                /// <summary>
                /// Gets or sets inoutParam1.
                /// </summary>
                public virtual int inoutParam1 {
                    get {
                        return this._IlSqlConnection;
                    }
                    // Keeps the cached int and args entry 0 of the base class's array equal.
                    // Example: setting 3 makes both the getter and that array entry read 3.
                    set {
                        this._IlSqlConnection = value;
                        this._arguments[0].Value = value;
                    }
                }
            }
            
            /// <summary>
            /// The constructor is private, so code outside this class can only get the object
            /// through _Instance.
            /// </summary>
            private CreateProcsMaster4Procedure() : 
                    base()
            {
            }
            
            /// <summary>
            /// Event that notifies before invoking a script.
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal {
                // Registers the handler with AttachType.Pre.
                add {
                    base.AddEventHandler(value, AttachType.Pre);
                }
                // Removal passes no attach type, so the same call detaches a handler whether it
                // was added before or after.
                remove {
                    base.RemoveEventHandler(value);
                }
            }
            
            /// <summary>
            /// Event that notifies after invoking a script.
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal {
                // Registers the handler with AttachType.Post.
                add {
                    base.AddEventHandler(value, AttachType.Post);
                }
                remove {
                    base.RemoveEventHandler(value);
                }
            }
            
            /// <summary>
            /// Looks up "CreateProcsMaster4" under "SC_Install" on every read.
            /// </summary>
            protected override Script WrappedScript {
                get {
                    return root.Dictionary.Forms["SC_Install"]
                                .Procedures["CreateProcsMaster4"];
                }
            }  
            
            /// <summary>
            /// Lazy creation: the first read calls the private constructor, and every later read
            /// returns the stored object.
            /// </summary>
            [CLSCompliant(false)]
            public static CreateProcsMaster4Procedure _Instance {
                get {
                    if ((instance == null)) {
                        instance = new CreateProcsMaster4Procedure();
                    }
                    return instance;
                }
            }
            
            /// <summary>
            /// Handing back the stored dictionary lets callers add entries that later reads of the
            /// property still see.
            /// </summary>
            public Dictionary<string,string> UserProperties{
                get {
                    if ((this.userProperties == null)) {
                        this.userProperties = new Dictionary<string,string>();
                    }
                    return this.userProperties;
                }
            }
         
            /// <summary>
            /// Because the backing field is only ever given the empty string, this always returns
            /// an empty string.
            /// </summary>
            public string Documentation{
                get {
                    if ((this.documentation == null)) {
                        this.documentation = @"";
                    }
                    return this.documentation;
                }
            }
         
            /// <summary>
            /// The delegate must be this class's InvokeEventHandler, or the cast throws. The new
            /// args object converts args[0] at once, so a conversion failure surfaces here.
            /// </summary>
            protected override void FireInvokeEvent(Argument[] args, Delegate handler)
            {
                InvokeEventHandler e = ((InvokeEventHandler)(handler));
                e(this, new InvokeEventArgs(args));
            }
            
            /// <summary>
            /// Sends the field's value to the script and, unless the field is anchored, stores the
            /// script's args[0] back into it. A boxed value that is not an Int32 makes the cast
            /// throw.
            /// </summary>
            public void Invoke(ref Field<System.Int32> IlSqlConnection)
            {
                Argument[] args = new Argument[1];
                args[0] = PrimitiveToArgument(IlSqlConnection);
                
                WrappedScript.Invoke(args);

                if (!IlSqlConnection.IsAnchored) {
                    IlSqlConnection.Value = ((System.Int32)(args[0].Value));
                }
            }
            
            /// <summary>
            /// Wraps the int in a temporary Field, calls the Field overload, and writes the
            /// temporary field's value back to the ref variable.
            /// </summary>
            public void Invoke(ref System.Int32 IlSqlConnection)
            {
                Field<System.Int32> _IlSqlConnection = (Field<System.Int32>)(IlSqlConnection);
                this.Invoke(ref  _IlSqlConnection);
                IlSqlConnection = ((System.Int32)(_IlSqlConnection));
            }
        }
        
        public class CreateProcsMaster5Procedure :
            ProcedureBase
        {
            /// <summary>
            /// Holds the object created by _Instance.
            /// </summary>
            static CreateProcsMaster5Procedure instance;
            Dictionary<string, string> userProperties;
            /// <summary>
            /// Lazily set to an empty string by Documentation and never to anything else.
            /// </summary>
            string documentation;
    
            /// <summary>
            /// Event that notifies of invoking a script.
            /// </summary>
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
            
            /// <summary>
            /// Event that notifies of invoking a script.
            /// </summary>
            public class InvokeEventArgs : 
                ProcedureEventArgs
            {
                /// <summary>
                /// Int copy of the single in/out argument.
                /// </summary>
                int _IlSqlConnection;
                
                /// <summary>
                /// Throws if args is empty or args[0] cannot become an int, for example the string
                /// "abc".
                /// </summary>
                internal InvokeEventArgs(Argument[] args) : 
                        base(args)
                {
                    this._IlSqlConnection = ((int)(Convert.ChangeType(args[0].Value, typeof(int))));
                }
                
                /// <summary>
                /// Gets or sets inoutParam1.
                /// </summary>
                public virtual int inoutParam1 {
                    get {
                        return this._IlSqlConnection;
                    }
                    // Sets the cached value and args entry 0 of the base class's array together,
                    // so neither lags behind the other.
                    set {
                        this._IlSqlConnection = value;
                        this._arguments[0].Value = value;
                    }
                }
            }
            
            /// <summary>
            /// Private constructor: instances come only from _Instance.
            /// </summary>
            private CreateProcsMaster5Procedure() : 
                    base()
            {
            }
            
            /// <summary>
            /// Event that notifies before invoking a script.
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal {
                // Handlers added here are registered with AttachType.Pre.
                add {
                    base.AddEventHandler(value, AttachType.Pre);
                }
                remove {
                    base.RemoveEventHandler(value);
                }
            }
            
            /// <summary>
            /// Event that notifies after invoking a script.
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal {
                // Handlers added here are registered with AttachType.Post; removal goes through
                // the same call as for the before event.
                add {
                    base.AddEventHandler(value, AttachType.Post);
                }
                remove {
                    base.RemoveEventHandler(value);
                }
            }
            
            /// <summary>
            /// Finds "CreateProcsMaster5" on the SC_Install form by name on each access.
            /// </summary>
            protected override Script WrappedScript {
                get {
                    return root.Dictionary.Forms["SC_Install"]
                                .Procedures["CreateProcsMaster5"];
                }
            }  
            
            /// <summary>
            /// Returns the same object on every read after the first.
            /// </summary>
            [CLSCompliant(false)]
            public static CreateProcsMaster5Procedure _Instance {
                get {
                    if ((instance == null)) {
                        instance = new CreateProcsMaster5Procedure();
                    }
                    return instance;
                }
            }
            
            /// <summary>
            /// Gives a per-instance dictionary, created on first use.
            /// </summary>
            public Dictionary<string,string> UserProperties{
                get {
                    if ((this.userProperties == null)) {
                        this.userProperties = new Dictionary<string,string>();
                    }
                    return this.userProperties;
                }
            }
         
            /// <summary>
            /// Never returns null, only the empty string.
            /// </summary>
            public string Documentation{
                get {
                    if ((this.documentation == null)) {
                        this.documentation = @"";
                    }
                    return this.documentation;
                }
            }
         
            /// <summary>
            /// Wraps the raw argument array for the handler; a handler of the wrong delegate type
            /// makes the cast throw.
            /// </summary>
            protected override void FireInvokeEvent(Argument[] args, Delegate handler)
            {
                InvokeEventHandler e = ((InvokeEventHandler)(handler));
                e(this, new InvokeEventArgs(args));
            }
            
            /// <summary>
            /// One-element argument array in and out. Example: if the field holds 10 and the script
            /// leaves 11, an unanchored field afterwards reads 11.
            /// </summary>
            public void Invoke(ref Field<System.Int32> IlSqlConnection)
            {
                Argument[] args = new Argument[1];
                args[0] = PrimitiveToArgument(IlSqlConnection);
                
                WrappedScript.Invoke(args);

                if (!IlSqlConnection.IsAnchored) {
                    IlSqlConnection.Value = ((System.Int32)(args[0].Value));
                }
            }
            
            /// <summary>
            /// Converts to a Field and back, so the caller's variable receives whatever the
            /// temporary field holds after the call.
            /// </summary>
            public void Invoke(ref System.Int32 IlSqlConnection)
            {
                Field<System.Int32> _IlSqlConnection = (Field<System.Int32>)(IlSqlConnection);
                this.Invoke(ref  _IlSqlConnection);
                IlSqlConnection = ((System.Int32)(_IlSqlConnection));
            }
        }
        
        public class CreateProcsMaster6Procedure :
            ProcedureBase
        {
            /// <summary>
            /// Holds the object that _Instance creates.
            /// </summary>
            static CreateProcsMaster6Procedure instance;
            Dictionary<string, string> userProperties;
            string documentation;
    
            /// <summary>
            /// Event that notifies of invoking a script.
            /// </summary>
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
            
            /// <summary>
            /// Event that notifies of invoking a script.
            /// </summary>
            public class InvokeEventArgs : 
                ProcedureEventArgs
            {
                /// <summary>
                /// Cached copy of the first argument as an int.
                /// </summary>
                int _IlSqlConnection;
                
                /// <summary>
                /// The conversion runs once, when the args object is built. The getter reads this
                /// cached value and does not look at the array again.
                /// </summary>
                internal InvokeEventArgs(Argument[] args) : 
                        base(args)
                {
                    this._IlSqlConnection = ((int)(Convert.ChangeType(args[0].Value, typeof(int))));
                }
                
                /// <summary>
                /// Gets or sets inoutParam1.
                /// </summary>
                public virtual int inoutParam1 {
                    get {
                        return this._IlSqlConnection;
                    }
                    // Besides updating the cached int, the setter writes the value into entry 0 of
                    // the base class's argument array.
                    set {
                        this._IlSqlConnection = value;
                        this._arguments[0].Value = value;
                    }
                }
            }
            
            /// <summary>
            /// The constructor is private; use _Instance.
            /// </summary>
            private CreateProcsMaster6Procedure() : 
                    base()
            {
            }
            
            /// <summary>
            /// Event that notifies before invoking a script.
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal {
                // Attaches with AttachType.Pre.
                add {
                    base.AddEventHandler(value, AttachType.Pre);
                }
                remove {
                    base.RemoveEventHandler(value);
                }
            }
            
            /// <summary>
            /// Event that notifies after invoking a script.
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal {
                // Attaches with AttachType.Post.
                add {
                    base.AddEventHandler(value, AttachType.Post);
                }
                remove {
                    base.RemoveEventHandler(value);
                }
            }
            
            /// <summary>
            /// Resolves "CreateProcsMaster6" by name each time it is read.
            /// </summary>
            protected override Script WrappedScript {
                get {
                    return root.Dictionary.Forms["SC_Install"]
                                .Procedures["CreateProcsMaster6"];
                }
            }  
            
            /// <summary>
            /// Creates the object on the first read; later reads return it unchanged.
            /// </summary>
            [CLSCompliant(false)]
            public static CreateProcsMaster6Procedure _Instance {
                get {
                    if ((instance == null)) {
                        instance = new CreateProcsMaster6Procedure();
                    }
                    return instance;
                }
            }
            
            /// <summary>
            /// The same dictionary object is returned on every read after the first.
            /// </summary>
            public Dictionary<string,string> UserProperties{
                get {
                    if ((this.userProperties == null)) {
                        this.userProperties = new Dictionary<string,string>();
                    }
                    return this.userProperties;
                }
            }
         
            /// <summary>
            /// Returns the empty string, creating it on the first read.
            /// </summary>
            public string Documentation{
                get {
                    if ((this.documentation == null)) {
                        this.documentation = @"";
                    }
                    return this.documentation;
                }
            }
         
            /// <summary>
            /// Builds typed args from the raw array for each firing.
            /// </summary>
            protected override void FireInvokeEvent(Argument[] args, Delegate handler)
            {
                InvokeEventHandler e = ((InvokeEventHandler)(handler));
                e(this, new InvokeEventArgs(args));
            }
            
            /// <summary>
            /// Copies args[0] back into the field only when the field is not anchored; the cast
            /// needs a boxed Int32.
            /// </summary>
            public void Invoke(ref Field<System.Int32> IlSqlConnection)
            {
                Argument[] args = new Argument[1];
                args[0] = PrimitiveToArgument(IlSqlConnection);
                
                WrappedScript.Invoke(args);

                if (!IlSqlConnection.IsAnchored) {
                    IlSqlConnection.Value = ((System.Int32)(args[0].Value));
                }
            }
            
            /// <summary>
            /// The ref int is updated from the temporary Field after the call returns.
            /// </summary>
            public void Invoke(ref System.Int32 IlSqlConnection)
            {
                Field<System.Int32> _IlSqlConnection = (Field<System.Int32>)(IlSqlConnection);
                this.Invoke(ref  _IlSqlConnection);
                IlSqlConnection = ((System.Int32)(_IlSqlConnection));
            }
        }
        
        public class CreateProcsUpgradeProcedure :
            ProcedureBase
        {
            /// <summary>
            /// The object created by _Instance for "CreateProcsUpgrade".
            /// </summary>
            static CreateProcsUpgradeProcedure instance;
            Dictionary<string, string> userProperties;
            string documentation;
    
            /// <summary>
            /// Event that notifies of invoking a script.
            /// </summary>
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
            
            /// <summary>
            /// Event that notifies of invoking a script.
            /// </summary>
            public class InvokeEventArgs : 
                ProcedureEventArgs
            {
                /// <summary>
                /// First argument converted to int.
                /// </summary>
                int _IlSqlConnection;
                
                /// <summary>
                /// Throws on an empty array or a value that will not convert to int.
                /// </summary>
                internal InvokeEventArgs(Argument[] args) : 
                        base(args)
                {
                    this._IlSqlConnection = ((int)(Convert.ChangeType(args[0].Value, typeof(int))));
                }
                
                /// <summary>
                /// Gets or sets inoutParam1.
                /// </summary>
                public virtual int inoutParam1 {
                    get {
                        return this._IlSqlConnection;
                    }
                    // Keeps args entry 0 of the base class's array matching the cached value.
                    set {
                        this._IlSqlConnection = value;
                        this._arguments[0].Value = value;
                    }
                }
            }
            
            /// <summary>
            /// Private constructor: _Instance is the only way to get the object.
            /// </summary>
            private CreateProcsUpgradeProcedure() : 
                    base()
            {
            }
            
            /// <summary>
            /// Event that notifies before invoking a script.
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal {
                // Registers the handler with AttachType.Pre.
                add {
                    base.AddEventHandler(value, AttachType.Pre);
                }
                remove {
                    base.RemoveEventHandler(value);
                }
            }
            
            /// <summary>
            /// Event that notifies after invoking a script.
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal {
                // Registers the handler with AttachType.Post.
                add {
                    base.AddEventHandler(value, AttachType.Post);
                }
                remove {
                    base.RemoveEventHandler(value);
                }
            }
            
            /// <summary>
            /// Looks up "CreateProcsUpgrade" by name on every read.
            /// </summary>
            protected override Script WrappedScript {
                get {
                    return root.Dictionary.Forms["SC_Install"]
                                .Procedures["CreateProcsUpgrade"];
                }
            }  
            
            /// <summary>
            /// The first read creates the object; later reads return it.
            /// </summary>
            [CLSCompliant(false)]
            public static CreateProcsUpgradeProcedure _Instance {
                get {
                    if ((instance == null)) {
                        instance = new CreateProcsUpgradeProcedure();
                    }
                    return instance;
                }
            }
            
            /// <summary>
            /// Gives a per-instance dictionary, created on first access.
            /// </summary>
            public Dictionary<string,string> UserProperties{
                get {
                    if ((this.userProperties == null)) {
                        this.userProperties = new Dictionary<string,string>();
                    }
                    return this.userProperties;
                }
            }
         
            /// <summary>
            /// Empty string, never null.
            /// </summary>
            public string Documentation{
                get {
                    if ((this.documentation == null)) {
                        this.documentation = @"";
                    }
                    return this.documentation;
                }
            }
         
            /// <summary>
            /// Casts the stored handler to this class's delegate type and passes it fresh args
            /// built from the array.
            /// </summary>
            protected override void FireInvokeEvent(Argument[] args, Delegate handler)
            {
                InvokeEventHandler e = ((InvokeEventHandler)(handler));
                e(this, new InvokeEventArgs(args));
            }
            
            /// <summary>
            /// Sends the field's value, runs the script, then copies args[0] back into an
            /// unanchored field. Example: a field holding 1 that the script changes to 2 ends
            /// holding 2.
            /// </summary>
            public void Invoke(ref Field<System.Int32> IlSqlConnection)
            {
                Argument[] args = new Argument[1];
                args[0] = PrimitiveToArgument(IlSqlConnection);
                
                WrappedScript.Invoke(args);

                if (!IlSqlConnection.IsAnchored) {
                    IlSqlConnection.Value = ((System.Int32)(args[0].Value));
                }
            }
            
            /// <summary>
            /// Converts the int to a Field and back so the ref variable receives the result.
            /// </summary>
            public void Invoke(ref System.Int32 IlSqlConnection)
            {
                Field<System.Int32> _IlSqlConnection = (Field<System.Int32>)(IlSqlConnection);
                this.Invoke(ref  _IlSqlConnection);
                IlSqlConnection = ((System.Int32)(_IlSqlConnection));
            }
        }
        
        public class CreateStoredProcsProcedure :
            ProcedureBase
        {
            /// <summary>
            /// The object created by _Instance.
            /// </summary>
            static CreateStoredProcsProcedure instance;
            Dictionary<string, string> userProperties;
            string documentation;
    
            /// <summary>
            /// Event that notifies of invoking a script.
            /// </summary>
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
            
            /// <summary>
            /// Event that notifies of invoking a script.
            /// </summary>
            public class InvokeEventArgs : 
                ProcedureEventArgs
            {
                /// <summary>
                /// The script takes no parameters, so these args add no properties of their own.
                /// </summary>
                internal InvokeEventArgs(Argument[] args) : 
                        base(args)
                {
                }
            }
            
            /// <summary>
            /// The constructor is private.
            /// </summary>
            private CreateStoredProcsProcedure() : 
                    base()
            {
            }
            
            /// <summary>
            /// Event that notifies before invoking a script.
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal {
                // Registers the handler with AttachType.Pre.
                add {
                    base.AddEventHandler(value, AttachType.Pre);
                }
                remove {
                    base.RemoveEventHandler(value);
                }
            }
            
            /// <summary>
            /// Event that notifies after invoking a script.
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal {
                // Registers the handler with AttachType.Post.
                add {
                    base.AddEventHandler(value, AttachType.Post);
                }
                remove {
                    base.RemoveEventHandler(value);
                }
            }
            
            /// <summary>
            /// Looks up "CreateStoredProcs" by name on each access.
            /// </summary>
            protected override Script WrappedScript {
                get {
                    return root.Dictionary.Forms["SC_Install"]
                                .Procedures["CreateStoredProcs"];
                }
            }  
            
            /// <summary>
            /// The first read creates the object; every later read returns it.
            /// </summary>
            [CLSCompliant(false)]
            public static CreateStoredProcsProcedure _Instance {
                get {
                    if ((instance == null)) {
                        instance = new CreateStoredProcsProcedure();
                    }
                    return instance;
                }
            }
            
            /// <summary>
            /// Gives a per-instance dictionary, created on first access.
            /// </summary>
            public Dictionary<string,string> UserProperties{
                get {
                    if ((this.userProperties == null)) {
                        this.userProperties = new Dictionary<string,string>();
                    }
                    return this.userProperties;
                }
            }
         
            /// <summary>
            /// Returns an empty string, never null.
            /// </summary>
            public string Documentation{
                get {
                    if ((this.documentation == null)) {
                        this.documentation = @"";
                    }
                    return this.documentation;
                }
            }
         
            /// <summary>
            /// Wraps the arguments for the handler; a delegate of another type makes the cast
            /// throw.
            /// </summary>
            protected override void FireInvokeEvent(Argument[] args, Delegate handler)
            {
                InvokeEventHandler e = ((InvokeEventHandler)(handler));
                e(this, new InvokeEventArgs(args));
            }
            
            /// <summary>
            /// Runs the script with an empty argument array. There is nothing to copy back, so the
            /// call returns no value.
            /// </summary>
            public void Invoke()
            {
                Argument[] args = new Argument[0];
                
                WrappedScript.Invoke(args);
            }
        }
        
        public class CreateTableProcedure :
            ProcedureBase
        {
            /// <summary>
            /// The object created by _Instance for "CreateTable".
            /// </summary>
            static CreateTableProcedure instance;
            Dictionary<string, string> userProperties;
            string documentation;
    
            /// <summary>
            /// Event that notifies of invoking a script.
            /// </summary>
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
            
            /// <summary>
            /// Event that notifies of invoking a script.
            /// </summary>
            public class InvokeEventArgs : 
                ProcedureEventArgs
            {
                /// <summary>
                /// Table name taken from the first argument when the args object is built.
                /// </summary>
                string _IsTableName;
                
                /// <summary>
                /// When the value is a string it is kept as is, and other convertible values such
                /// as an int 5 become "5". A null argument gives a null name instead of throwing.
                /// </summary>
                internal InvokeEventArgs(Argument[] args) : 
                        base(args)
                {
                    this._IsTableName = ((string)(Convert.ChangeType(args[0].Value, typeof(string))));
                }
                
                /// <summary>
                /// Gets inParam1.
                /// </summary>
                public virtual string inParam1 {
                    // The property has no setter, so a handler can read the table name but cannot
                    // change it through these args.
                    get {
                        return this._IsTableName;
                    }
                }
            }
            
            /// <summary>
            /// The constructor is private; _Instance is the entry point.
            /// </summary>
            private CreateTableProcedure() : 
                    base()
            {
            }
            
            /// <summary>
            /// Event that notifies before invoking a script.
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal {
                // Registers the handler with AttachType.Pre.
                add {
                    base.AddEventHandler(value, AttachType.Pre);
                }
                remove {
                    base.RemoveEventHandler(value);
                }
            }
            
            /// <summary>
            /// Event that notifies after invoking a script.
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal {
                // Registers the handler with AttachType.Post.
                add {
                    base.AddEventHandler(value, AttachType.Post);
                }
                remove {
                    base.RemoveEventHandler(value);
                }
            }
            
            /// <summary>
            /// Resolves "CreateTable" on the SC_Install form on each read.
            /// </summary>
            protected override Script WrappedScript {
                get {
                    return root.Dictionary.Forms["SC_Install"]
                                .Procedures["CreateTable"];
                }
            }  
            
            /// <summary>
            /// Creates the object on the first read and returns the same one afterwards.
            /// </summary>
            [CLSCompliant(false)]
            public static CreateTableProcedure _Instance {
                get {
                    if ((instance == null)) {
                        instance = new CreateTableProcedure();
                    }
                    return instance;
                }
            }
            
            /// <summary>
            /// Gives a per-instance dictionary, created on first use.
            /// </summary>
            public Dictionary<string,string> UserProperties{
                get {
                    if ((this.userProperties == null)) {
                        this.userProperties = new Dictionary<string,string>();
                    }
                    return this.userProperties;
                }
            }
         
            /// <summary>
            /// Never null: the empty string is filled in on the first read.
            /// </summary>
            public string Documentation{
                get {
                    if ((this.documentation == null)) {
                        this.documentation = @"";
                    }
                    return this.documentation;
                }
            }
         
            /// <summary>
            /// Builds args holding the table name for each handler firing.
            /// </summary>
            protected override void FireInvokeEvent(Argument[] args, Delegate handler)
            {
                InvokeEventHandler e = ((InvokeEventHandler)(handler));
                e(this, new InvokeEventArgs(args));
            }
            
            /// <summary>
            /// The name is sent as a read-only field, so, unlike the int procedures, nothing is
            /// read back from args after the script runs.
            /// </summary>
            public void Invoke(FieldReadOnly<System.String> IsTableName)
            {
                Argument[] args = new Argument[1];
                args[0] = PrimitiveToArgument(IsTableName);
                
                WrappedScript.Invoke(args);
            }
        }
        
        public class CreateTablesProcedure :
            ProcedureBase
        {
            /// <summary>
            /// The object created by _Instance for "CreateTables".
            /// </summary>
            static CreateTablesProcedure instance;
            Dictionary<string, string> userProperties;
            string documentation;
    
            /// <summary>
            /// Event that notifies of invoking a script.
            /// </summary>
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
            
            /// <summary>
            /// Event that notifies of invoking a script.
            /// </summary>
            public class InvokeEventArgs : 
                ProcedureEventArgs
            {
                /// <summary>
                /// No parameters, so these args expose nothing beyond the base class.
                /// </summary>
                internal InvokeEventArgs(Argument[] args) : 
                        base(args)
                {
                }
            }
            
            /// <summary>
            /// The constructor is private.
            /// </summary>
            private CreateTablesProcedure() : 
                    base()
            {
            }
            
            /// <summary>
            /// Event that notifies before invoking a script.
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal {
                // Registers the handler with AttachType.Pre.
                add {
                    base.AddEventHandler(value, AttachType.Pre);
                }
                remove {
                    base.RemoveEventHandler(value);
                }
            }
            
            /// <summary>
            /// Event that notifies after invoking a script.
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal {
                // Registers the handler with AttachType.Post.
                add {
                    base.AddEventHandler(value, AttachType.Post);
                }
                remove {
                    base.RemoveEventHandler(value);
                }
            }
            
            /// <summary>
            /// Looks up "CreateTables" by name on each read.
            /// </summary>
            protected override Script WrappedScript {
                get {
                    return root.Dictionary.Forms["SC_Install"]
                                .Procedures["CreateTables"];
                }
            }  
            
            /// <summary>
            /// The first read creates the object; later reads return it.
            /// </summary>
            [CLSCompliant(false)]
            public static CreateTablesProcedure _Instance {
                get {
                    if ((instance == null)) {
                        instance = new CreateTablesProcedure();
                    }
                    return instance;
                }
            }
            
            /// <summary>
            /// Gives a per-instance dictionary, created on first use.
            /// </summary>
            public Dictionary<string,string> UserProperties{
                get {
                    if ((this.userProperties == null)) {
                        this.userProperties = new Dictionary<string,string>();
                    }
                    return this.userProperties;
                }
            }
         
            /// <summary>
            /// Returns the empty string, never null.
            /// </summary>
            public string Documentation{
                get {
                    if ((this.documentation == null)) {
                        this.documentation = @"";
                    }
                    return this.documentation;
                }
            }
         
            /// <summary>
            /// Casts the handler and passes it fresh args built from the array.
            /// </summary>
            protected override void FireInvokeEvent(Argument[] args, Delegate handler)
            {
                InvokeEventHandler e = ((InvokeEventHandler)(handler));
                e(this, new InvokeEventArgs(args));
            }
            
            /// <summary>
            /// Sends an empty argument array and reads nothing back.
            /// </summary>
            public void Invoke()
            {
                Argument[] args = new Argument[0];
                
                WrappedScript.Invoke(args);
            }
        }
        
        public partial class CreateUpGradeProceduresProcedure :
            ProcedureBase
        {
            /// <summary>
            /// Holds the single object for "CreateUpGradeProcedures".
            /// </summary>
            static CreateUpGradeProceduresProcedure instance;
            Dictionary<string, string> userProperties;
            /// <summary>
            /// Backing field for the procedure's documentation text.
            /// </summary>
            string documentation;
            
            /// <summary>
            /// The constructor is private, so code outside this class cannot create instances.
            /// </summary>
            private CreateUpGradeProceduresProcedure() : 
                    base()
            {
            }
            
            /// <summary>
            /// Event that notifies before invoking a script.
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal {
                // Registers the handler with AttachType.Pre.
                add {
                    base.AddEventHandler(value, AttachType.Pre);
                }
                remove {
                    base.RemoveEventHandler(value);
                }
            }
            
            /// <summary>
            /// Event that notifies after invoking a script.
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal {
                // Registers the handler with AttachType.Post; removal goes through
                // RemoveEventHandler with no attach type.
                add {
                    base.AddEventHandler(value, AttachType.Post);
                }
                remove {
                    base.RemoveEventHandler(value);
                }
            }
            
            /// <summary>
            /// Looks up "CreateUpGradeProcedures" under "SC_Install" by name on every read.
            /// </summary>
            protected override Script WrappedScript {
                get {
                    return root.Dictionary.Forms["SC_Install"]
                                .Procedures["CreateUpGradeProcedures"];
                }
            }  
        }
    }
}
