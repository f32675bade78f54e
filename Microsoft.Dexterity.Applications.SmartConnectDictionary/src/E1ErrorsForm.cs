/*
 * Exposes the host dictionary's "E1_Errors" form to .NET code through one lazily built,
 * process-wide proxy object. Window proxies are created on first read and cached on that object,
 * while every field accessor repeats its name lookup through root.Dictionary on each read. Four
 * nested procedure wrappers pack typed values into Argument arrays to run the form's scripts, and
 * unpack the same positions into typed event arguments for handlers attached before or after the
 * script. Dispose removes the form from the dictionary's form collection and clears the static
 * instance, so the next Instance read builds a new proxy.
 */
using System;
using System.Collections.Generic;
using Microsoft.Dexterity.Applications;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    /// <summary>
    /// Form proxy whose members all reach the dictionary form through the literal name "E1_Errors".
    /// The OriginalNameAttribute strings record dictionary names, and the lookups repeat those
    /// names as separate literals, so changing one does not change the other.
    /// </summary>
    [OriginalNameAttribute("E1_Errors")]
    public class E1ErrorsForm : FormProxy, IDisposable
    {
        
        /// <summary>
        /// Singleton returned by Instance. Dispose sets it back to null, and that is the only path
        /// in this class that lets a later Instance read build a fresh form proxy.
        /// </summary>
        static E1ErrorsForm instance;
        
        /// <summary>
        /// Set once Dispose(true) has run, so a repeated Dispose does not try to remove the form a
        /// second time.
        /// </summary>
        bool disposed;
        
        /// <summary>
        /// Created with each form object. FormProcedures hands back the procedure classes' own
        /// static singletons, so every form instance reaches the same procedure wrappers.
        /// </summary>
        private FormProcedures procedures = new FormProcedures();
        
        private FormFunctions functions = new FormFunctions();
        
        /// <summary>
        /// Each form object gets its own FormTables, and that object caches its table proxies after
        /// their first use.
        /// </summary>
        private FormTables tables = new FormTables();
        
        private FormCommands commands = new FormCommands();
        
        /// <summary>
        /// Protected, so code outside this class and its subclasses goes through Instance. The base
        /// constructor receives the form looked up by name in root.Dictionary.Forms at construction
        /// time.
        /// </summary>
        protected E1ErrorsForm() : 
                base(root.Dictionary.Forms[@"E1_Errors"])
        {
        }
        
        /// <summary>
        /// Builds the proxy on the first read and returns that same object until Dispose clears the
        /// static field. For example, two reads in a row give one object, while a read after
        /// Dispose gives a new one whose window caches start empty.
        /// </summary>
        internal static E1ErrorsForm Instance
        {
            get
            {
                if ((instance == null))
                {
                    instance = new E1ErrorsForm();
                }
                return instance;
            }
        }
        
        /// <summary>
        /// Wrapper over the disposed flag, read and written only by Dispose(bool) in this class.
        /// </summary>
        private bool Disposed_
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
        /// Creates the proxy for the dictionary window named "dummy" on first read and keeps it on
        /// this form object, so later reads return the same window proxy.
        /// </summary>
        [OriginalNameAttribute("dummy")]
        public DummyWindow Dummy
        {
            get
            {
                if ((this._Dummy == null))
                {
                    this._Dummy = new DummyWindow();
                }
                return this._Dummy;
            }
        }
        
        /// <summary>
        /// Cache for Dummy; it stays null until the first read and belongs to this form object
        /// only.
        /// </summary>
        private DummyWindow _Dummy;
        
        /// <summary>
        /// Same lazy pattern as Dummy for the "Error" window. The proxy is kept in _Error for the
        /// life of this form object.
        /// </summary>
        [OriginalNameAttribute("Error")]
        public ErrorWindow Error
        {
            get
            {
                if ((this._Error == null))
                {
                    this._Error = new ErrorWindow();
                }
                return this._Error;
            }
        }
        
        private ErrorWindow _Error;
        
        /// <summary>
        /// Lazy accessor for the "SQL Error" window, cached in _SqlError after the first read.
        /// </summary>
        [OriginalNameAttribute("SQL Error")]
        public SqlErrorWindow SqlError
        {
            get
            {
                if ((this._SqlError == null))
                {
                    this._SqlError = new SqlErrorWindow();
                }
                return this._SqlError;
            }
        }
        
        private SqlErrorWindow _SqlError;
        
        /// <summary>
        /// Lazy accessor for the "Execution Error" window, cached in _ExecutionError after the
        /// first read.
        /// </summary>
        [OriginalNameAttribute("Execution Error")]
        public ExecutionErrorWindow ExecutionError
        {
            get
            {
                if ((this._ExecutionError == null))
                {
                    this._ExecutionError = new ExecutionErrorWindow();
                }
                return this._ExecutionError;
            }
        }
        
        private ExecutionErrorWindow _ExecutionError;
        
        /// <summary>
        /// Public cleanup entry. It always passes true, so the removal branch in Dispose(bool) runs
        /// on the first call.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
        }
        
        /// <summary>
        /// Does work only when managedResources is true and the form has not yet been disposed.
        /// Dispose(false), and any second Dispose(true), return without changing anything.
        /// </summary>
        protected virtual void Dispose(bool managedResources)
        {
            if (managedResources)
            {
                if ((this.Disposed_ == false))
                {
                    // Looks the form up again by name and removes that entry from
                    // root.Dictionary.Forms.
                    root.Dictionary.Forms.Remove(root.Dictionary.Forms["E1_Errors"]);
                    // The flag and the static field are set only after Remove returns. If Remove
                    // throws, neither changes, and a later Dispose tries the removal again.
                    Disposed_ = true;
                    // Clearing the singleton makes the next Instance read construct a new proxy.
                    // References already held to this object still point to it.
                    instance = null;
                }
            }
        }
        
        /// <summary>
        /// Entry point to the wrappers for the form's scripts. The object was created with the
        /// form, but the wrappers it returns are static singletons.
        /// </summary>
        public FormProcedures Procedures
        {
            get
            {
                return this.procedures;
            }
        }
        
        public FormFunctions Functions
        {
            get
            {
                return this.functions;
            }
        }
        
        public FormTables Tables
        {
            get
            {
                return this.tables;
            }
        }
        
        public FormCommands Commands
        {
            get
            {
                return this.commands;
            }
        }
        
        /// <summary>
        /// Window proxy with no field accessors; it only binds to the form's "dummy" window.
        /// </summary>
        [OriginalNameAttribute("dummy")]
        public class DummyWindow : WindowProxy
        {
            
            /// <summary>
            /// Protected internal, so code in this assembly or in derived classes can create it.
            /// The form's Dummy getter does so on first read.
            /// </summary>
            protected internal DummyWindow() : 
                    base(root.Dictionary.Forms[@"E1_Errors"].Windows[@"dummy"])
            {
            }
        }
        
        /// <summary>
        /// Proxy for the "Error" window. Each field property below resolves its field anew from
        /// root.Dictionary on every read instead of caching it.
        /// </summary>
        [OriginalNameAttribute("Error")]
        public class ErrorWindow : WindowProxy
        {
            
            protected internal ErrorWindow() : 
                    base(root.Dictionary.Forms[@"E1_Errors"].Windows[@"Error"])
            {
            }
            
            /// <summary>
            /// The dictionary field "(L) Product" is exposed as LocalProduct and typed as a string
            /// field. The cast throws InvalidCastException if the object found is not a
            /// FieldWithEvents&lt;string&gt;.
            /// </summary>
            [OriginalNameAttribute("(L) Product")]
            public FieldWithEvents<string> LocalProduct
            {
                get
                {
                    return ((FieldWithEvents<string>)(root.Dictionary.Forms[@"E1_Errors"].Windows[@"Error"].Fields[@"(L) Product"]));
                }
            }
            
            /// <summary>
            /// Buttons are returned as PushButton, with no typed value parameter, unlike the data
            /// fields.
            /// </summary>
            [OriginalNameAttribute("OK Button")]
            public PushButton OkButton
            {
                get
                {
                    return ((PushButton)(root.Dictionary.Forms[@"E1_Errors"].Windows[@"Error"].Fields[@"OK Button"]));
                }
            }
            
            [OriginalNameAttribute("Print Button")]
            public PushButton PrintButton
            {
                get
                {
                    return ((PushButton)(root.Dictionary.Forms[@"E1_Errors"].Windows[@"Error"].Fields[@"Print Button"]));
                }
            }
            
            [OriginalNameAttribute("(L) Send Button")]
            public PushButton LocalSendButton
            {
                get
                {
                    return ((PushButton)(root.Dictionary.Forms[@"E1_Errors"].Windows[@"Error"].Fields[@"(L) Send Button"]));
                }
            }
            
            /// <summary>
            /// Each read walks form, window and field names again, so two reads return whatever
            /// object the dictionary holds at that moment.
            /// </summary>
            [OriginalNameAttribute("Script Name")]
            public FieldWithEvents<string> ScriptName
            {
                get
                {
                    return ((FieldWithEvents<string>)(root.Dictionary.Forms[@"E1_Errors"].Windows[@"Error"].Fields[@"Script Name"]));
                }
            }
            
            /// <summary>
            /// The Error window carries class and subclass description fields. The SQL Error and
            /// Execution Error windows have neither.
            /// </summary>
            [OriginalNameAttribute("Error Class Description")]
            public FieldWithEvents<string> ErrorClassDescription
            {
                get
                {
                    return ((FieldWithEvents<string>)(root.Dictionary.Forms[@"E1_Errors"].Windows[@"Error"].Fields[@"Error Class Description"]));
                }
            }
            
            [OriginalNameAttribute("Error Subclass Description")]
            public FieldWithEvents<string> ErrorSubclassDescription
            {
                get
                {
                    return ((FieldWithEvents<string>)(root.Dictionary.Forms[@"E1_Errors"].Windows[@"Error"].Fields[@"Error Subclass Description"]));
                }
            }
            
            [OriginalNameAttribute("Error Message Text")]
            public FieldWithEvents<string> ErrorMessageText
            {
                get
                {
                    return ((FieldWithEvents<string>)(root.Dictionary.Forms[@"E1_Errors"].Windows[@"Error"].Fields[@"Error Message Text"]));
                }
            }
            
            /// <summary>
            /// The only numeric field on this window, typed as short, the same Int16 type the
            /// procedure wrappers use for their first argument.
            /// </summary>
            [OriginalNameAttribute("Product ID")]
            public FieldWithEvents<short> ProductId
            {
                get
                {
                    return ((FieldWithEvents<short>)(root.Dictionary.Forms[@"E1_Errors"].Windows[@"Error"].Fields[@"Product ID"]));
                }
            }
        }
        
        /// <summary>
        /// Proxy for the "SQL Error" window. It repeats the Error window's product, button and
        /// script fields and adds internal, SQL and ODBC error fields.
        /// </summary>
        [OriginalNameAttribute("SQL Error")]
        public class SqlErrorWindow : WindowProxy
        {
            
            /// <summary>
            /// Bound to the window by its name "SQL Error", which contains a space, unlike the
            /// class name.
            /// </summary>
            protected internal SqlErrorWindow() : 
                    base(root.Dictionary.Forms[@"E1_Errors"].Windows[@"SQL Error"])
            {
            }
            
            [OriginalNameAttribute("(L) Product")]
            public FieldWithEvents<string> LocalProduct
            {
                get
                {
                    return ((FieldWithEvents<string>)(root.Dictionary.Forms[@"E1_Errors"].Windows[@"SQL Error"].Fields[@"(L) Product"]));
                }
            }
            
            [OriginalNameAttribute("OK Button")]
            public PushButton OkButton
            {
                get
                {
                    return ((PushButton)(root.Dictionary.Forms[@"E1_Errors"].Windows[@"SQL Error"].Fields[@"OK Button"]));
                }
            }
            
            [OriginalNameAttribute("Print Button")]
            public PushButton PrintButton
            {
                get
                {
                    return ((PushButton)(root.Dictionary.Forms[@"E1_Errors"].Windows[@"SQL Error"].Fields[@"Print Button"]));
                }
            }
            
            [OriginalNameAttribute("(L) Send Button")]
            public PushButton LocalSendButton
            {
                get
                {
                    return ((PushButton)(root.Dictionary.Forms[@"E1_Errors"].Windows[@"SQL Error"].Fields[@"(L) Send Button"]));
                }
            }
            
            [OriginalNameAttribute("Script Name")]
            public FieldWithEvents<string> ScriptName
            {
                get
                {
                    return ((FieldWithEvents<string>)(root.Dictionary.Forms[@"E1_Errors"].Windows[@"SQL Error"].Fields[@"Script Name"]));
                }
            }
            
            /// <summary>
            /// Internal Error Number is read as a short field, unlike the string Internal Error
            /// text that follows it.
            /// </summary>
            [OriginalNameAttribute("Internal Error Number")]
            public FieldWithEvents<short> InternalErrorNumber
            {
                get
                {
                    return ((FieldWithEvents<short>)(root.Dictionary.Forms[@"E1_Errors"].Windows[@"SQL Error"].Fields[@"Internal Error Number"]));
                }
            }
            
            [OriginalNameAttribute("Internal Error")]
            public FieldWithEvents<string> InternalError
            {
                get
                {
                    return ((FieldWithEvents<string>)(root.Dictionary.Forms[@"E1_Errors"].Windows[@"SQL Error"].Fields[@"Internal Error"]));
                }
            }
            
            /// <summary>
            /// A property named SqlError inside SqlErrorWindow. It returns the window's "SQL Error"
            /// field, not the window itself.
            /// </summary>
            [OriginalNameAttribute("SQL Error")]
            public FieldWithEvents<string> SqlError
            {
                get
                {
                    return ((FieldWithEvents<string>)(root.Dictionary.Forms[@"E1_Errors"].Windows[@"SQL Error"].Fields[@"SQL Error"]));
                }
            }
            
            /// <summary>
            /// Typed as short. A cast to a different generic argument, such as
            /// FieldWithEvents&lt;int&gt;, would throw InvalidCastException.
            /// </summary>
            [OriginalNameAttribute("SQL Error Number")]
            public FieldWithEvents<short> SqlErrorNumber
            {
                get
                {
                    return ((FieldWithEvents<short>)(root.Dictionary.Forms[@"E1_Errors"].Windows[@"SQL Error"].Fields[@"SQL Error Number"]));
                }
            }
            
            [OriginalNameAttribute("ODBC Error")]
            public FieldWithEvents<string> OdbcError
            {
                get
                {
                    return ((FieldWithEvents<string>)(root.Dictionary.Forms[@"E1_Errors"].Windows[@"SQL Error"].Fields[@"ODBC Error"]));
                }
            }
            
            /// <summary>
            /// "Text Field" exists on both the SQL Error and Execution Error windows. Each property
            /// resolves the field within its own window name.
            /// </summary>
            [OriginalNameAttribute("Text Field")]
            public FieldWithEvents<string> TextField
            {
                get
                {
                    return ((FieldWithEvents<string>)(root.Dictionary.Forms[@"E1_Errors"].Windows[@"SQL Error"].Fields[@"Text Field"]));
                }
            }
            
            [OriginalNameAttribute("Product ID")]
            public FieldWithEvents<short> ProductId
            {
                get
                {
                    return ((FieldWithEvents<short>)(root.Dictionary.Forms[@"E1_Errors"].Windows[@"SQL Error"].Fields[@"Product ID"]));
                }
            }
        }
        
        /// <summary>
        /// Proxy for the "Execution Error" window. It has product, button, script, text and message
        /// fields, but no class or subclass descriptions.
        /// </summary>
        [OriginalNameAttribute("Execution Error")]
        public class ExecutionErrorWindow : WindowProxy
        {
            
            protected internal ExecutionErrorWindow() : 
                    base(root.Dictionary.Forms[@"E1_Errors"].Windows[@"Execution Error"])
            {
            }
            
            [OriginalNameAttribute("(L) Product")]
            public FieldWithEvents<string> LocalProduct
            {
                get
                {
                    return ((FieldWithEvents<string>)(root.Dictionary.Forms[@"E1_Errors"].Windows[@"Execution Error"].Fields[@"(L) Product"]));
                }
            }
            
            [OriginalNameAttribute("OK Button")]
            public PushButton OkButton
            {
                get
                {
                    return ((PushButton)(root.Dictionary.Forms[@"E1_Errors"].Windows[@"Execution Error"].Fields[@"OK Button"]));
                }
            }
            
            [OriginalNameAttribute("Print Button")]
            public PushButton PrintButton
            {
                get
                {
                    return ((PushButton)(root.Dictionary.Forms[@"E1_Errors"].Windows[@"Execution Error"].Fields[@"Print Button"]));
                }
            }
            
            [OriginalNameAttribute("(L) Send Button")]
            public PushButton LocalSendButton
            {
                get
                {
                    return ((PushButton)(root.Dictionary.Forms[@"E1_Errors"].Windows[@"Execution Error"].Fields[@"(L) Send Button"]));
                }
            }
            
            [OriginalNameAttribute("Text Field")]
            public FieldWithEvents<string> TextField
            {
                get
                {
                    return ((FieldWithEvents<string>)(root.Dictionary.Forms[@"E1_Errors"].Windows[@"Execution Error"].Fields[@"Text Field"]));
                }
            }
            
            [OriginalNameAttribute("Script Name")]
            public FieldWithEvents<string> ScriptName
            {
                get
                {
                    return ((FieldWithEvents<string>)(root.Dictionary.Forms[@"E1_Errors"].Windows[@"Execution Error"].Fields[@"Script Name"]));
                }
            }
            
            /// <summary>
            /// Shares the field name "Error Message Text" with the Error window, but the lookup
            /// path names "Execution Error", so the two properties address different window fields.
            /// </summary>
            [OriginalNameAttribute("Error Message Text")]
            public FieldWithEvents<string> ErrorMessageText
            {
                get
                {
                    return ((FieldWithEvents<string>)(root.Dictionary.Forms[@"E1_Errors"].Windows[@"Execution Error"].Fields[@"Error Message Text"]));
                }
            }
            
            [OriginalNameAttribute("Product ID")]
            public FieldWithEvents<short> ProductId
            {
                get
                {
                    return ((FieldWithEvents<short>)(root.Dictionary.Forms[@"E1_Errors"].Windows[@"Execution Error"].Fields[@"Product ID"]));
                }
            }
        }
        
        /// <summary>
        /// Wraps the form's Display_Error script. Invoke sends five values in a fixed order, and
        /// handlers attached through the two events get them back as typed InvokeEventArgs.
        /// </summary>
        public class DisplayErrorProcedure : ProcedureBase
        {
            
            /// <summary>
            /// Created on the first read of UserProperties and then kept for the life of the
            /// singleton, so entries added to it persist between calls.
            /// </summary>
            private Dictionary<string, string> userProperties;
            
            private string documentation;
            
            /// <summary>
            /// Singleton for this procedure class, separate from the form's static instance. The
            /// form's Dispose does not clear it.
            /// </summary>
            private static DisplayErrorProcedure instance;
            
            /// <summary>
            /// Handler signature for both events. FireInvokeEvent casts the stored delegates back
            /// to this type.
            /// </summary>
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
            
            /// <summary>
            /// Attaches the handler with AttachType.Before.
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal
            {
                add
                {
                    this.AddEventHandler(value, AttachType.Before);
                }
                // Removal passes only the delegate, with no attach type. Both events go through
                // the same RemoveEventHandler call.
                remove
                {
                    this.RemoveEventHandler(value);
                }
            }
            
            /// <summary>
            /// Same as InvokeBeforeOriginal, except that the handler is attached with
            /// AttachType.After.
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
            /// Typed view of the five script arguments, filled once in the constructor from fixed
            /// array positions.
            /// </summary>
            public class InvokeEventArgs : ProcedureEventArgs
            {
                private System.Int16 _IiProduct;
                private System.String _IsScript;
                private System.String _IsErrorClassName;
                private System.String _IsErrorSubclassName;
                private System.String _ItError;
            
                /// <summary>
                /// Reads positions 0 to 4 in the order Invoke writes them. The array must hold at
                /// least five entries, or indexing throws IndexOutOfRangeException.
                /// </summary>
                internal InvokeEventArgs(Argument[] args) : base(args)
                {
        
                    // Convert.ChangeType narrows to Int16. A boxed Int32 of 7 becomes 7, a value
                    // above 32767 throws OverflowException, and a null value throws
                    // InvalidCastException because Int16 is a value type.
                    this._IiProduct = ((System.Int16 )(System.Convert.ChangeType(args[0].Value, typeof(System.Int16 ))));
            
                    // For a string target, ChangeType returns null when the value is null instead
                    // of throwing.
                    this._IsScript = ((System.String )(System.Convert.ChangeType(args[1].Value, typeof(System.String ))));
            
                    this._IsErrorClassName = ((System.String )(System.Convert.ChangeType(args[2].Value, typeof(System.String ))));
            
                    this._IsErrorSubclassName = ((System.String )(System.Convert.ChangeType(args[3].Value, typeof(System.String ))));
            
                    this._ItError = ((System.String )(System.Convert.ChangeType(args[4].Value, typeof(System.String ))));
            
                }
            
                /// <summary>
                /// inParam1 through inParam5 map to positions 0 through 4. For example, inParam3
                /// returns the value read from args[2].
                /// </summary>
                public virtual System.Int16 inParam1
                {
                    get
                    {
                        return _IiProduct;
                    }
                }
            
                public virtual System.String inParam2
                {
                    get
                    {
                        return _IsScript;
                    }
                }
            
                public virtual System.String inParam3
                {
                    get
                    {
                        return _IsErrorClassName;
                    }
                }
            
                public virtual System.String inParam4
                {
                    get
                    {
                        return _IsErrorSubclassName;
                    }
                }
            
                public virtual System.String inParam5
                {
                    get
                    {
                        return _ItError;
                    }
                }
            
            }            
            
            /// <summary>
            /// Private, so _Instance is the only way to obtain the wrapper.
            /// </summary>
            private DisplayErrorProcedure()
            {
            }
            
            /// <summary>
            /// Resolved by name on every access, so each Invoke looks up Display_Error again in the
            /// form's procedures.
            /// </summary>
            protected override Script WrappedScript
            {
                get
                {
                    return root.Dictionary.Forms[@"E1_Errors"].Procedures[@"Display_Error"];
                }
            }
            
            /// <summary>
            /// Builds the single wrapper on first read. FormProcedures.DisplayError returns this
            /// same object.
            /// </summary>
            [CLSCompliant(false)]
            public static DisplayErrorProcedure _Instance
            {
                get
                {
                    if ((instance == null))
                    {
                        instance = new DisplayErrorProcedure();
                    }
                    return instance;
                }
            }
            
            public Dictionary<string, string> UserProperties
            {
                get
                {
                    if ((userProperties == null))
                    {
                        userProperties = new Dictionary<string, string>();
                    }
                    return userProperties;
                }
            }
            
            /// <summary>
            /// The first read turns the null field into an empty string, so this property never
            /// returns null.
            /// </summary>
            public string Documentation
            {
                get
                {
                    if ((documentation == null))
                    {
                        documentation = "";
                    }
                    return documentation;
                }
            }
            
            /// <summary>
            /// Receives the script's argument array and one attached delegate. The cast expects a
            /// handler of this class's InvokeEventHandler type, and a new InvokeEventArgs is built
            /// for each call.
            /// </summary>
            protected override void FireInvokeEvent(Argument[] args, Delegate handler)
            {
                InvokeEventHandler realHandler = ((InvokeEventHandler )(handler));
                realHandler(this, new InvokeEventArgs(args));
            }
            
            /// <summary>
            /// Packs the five fields into an Argument array in the order the event arguments unpack
            /// them, then runs the script with a default InvokeOptions.
            /// </summary>
            public void Invoke(FieldReadOnly<System.Int16> IiProduct, FieldReadOnly<System.String> IsScript, FieldReadOnly<System.String> IsErrorClassName, FieldReadOnly<System.String> IsErrorSubclassName, FieldReadOnly<System.String> ItError)
            {
                // Size 5 matches the five positions read by InvokeEventArgs.
                Argument[] argList = new Argument[5];
				argList[0] = this.PrimitiveToArgument<System.Int16>(IiProduct);
				argList[1] = this.PrimitiveToArgument<System.String>(IsScript);
				argList[2] = this.PrimitiveToArgument<System.String>(IsErrorClassName);
				argList[3] = this.PrimitiveToArgument<System.String>(IsErrorSubclassName);
				argList[4] = this.PrimitiveToArgument<System.String>(ItError);
                // WrappedScript resolves the script by name again just before the call.
                WrappedScript.Invoke(argList, new InvokeOptions());
            }
        }
        
        /// <summary>
        /// Same wrapper pattern for the Display_Execution_Error script, with four arguments: an
        /// Int16 value followed by three strings.
        /// </summary>
        public class DisplayExecutionErrorProcedure : ProcedureBase
        {
            
            private Dictionary<string, string> userProperties;
            
            private string documentation;
            
            /// <summary>
            /// Separate static singleton for this wrapper. It lives independently of the form
            /// instance and of the other procedure wrappers.
            /// </summary>
            private static DisplayExecutionErrorProcedure instance;
            
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);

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
            
            public class InvokeEventArgs : ProcedureEventArgs
            {
                private System.Int16 _IiProduct;
                private System.String _IsScript;
                private System.String _IsError;
                private System.String _ItExecute;

                /// <summary>
                /// Reads positions 0 to 3. An array with fewer than four entries makes the indexing
                /// throw.
                /// </summary>
                internal InvokeEventArgs(Argument[] args) : base(args)
                {
                    // Position 0 is narrowed to Int16 the same way as in Display_Error, so values
                    // outside -32768 to 32767 throw OverflowException.
                    this._IiProduct = ((System.Int16 )(System.Convert.ChangeType(args[0].Value, typeof(System.Int16 ))));
                    this._IsScript = ((System.String )(System.Convert.ChangeType(args[1].Value, typeof(System.String ))));
                    this._IsError = ((System.String )(System.Convert.ChangeType(args[2].Value, typeof(System.String ))));
                    this._ItExecute = ((System.String )(System.Convert.ChangeType(args[3].Value, typeof(System.String ))));
                }

                public virtual System.Int16 inParam1
                {
                    get
                    {
                        return _IiProduct;
                    }
                }

                public virtual System.String inParam2
                {
                    get
                    {
                        return _IsScript;
                    }
                }

                public virtual System.String inParam3
                {
                    get
                    {
                        return _IsError;
                    }
                }

                public virtual System.String inParam4
                {
                    get
                    {
                        return _ItExecute;
                    }
                }
            }

            /// <summary>
            /// Private constructor; _Instance creates the only object.
            /// </summary>
            private DisplayExecutionErrorProcedure()
            {
            }

            protected override Script WrappedScript
            {
                get
                {
                    // Looks up Display_Execution_Error on the same "E1_Errors" form each time it
                    // is read.
                    return root.Dictionary.Forms[@"E1_Errors"].Procedures[@"Display_Execution_Error"];
                }
            }
            
            [CLSCompliant(false)]
            public static DisplayExecutionErrorProcedure _Instance
            {
                get
                {
                    if ((instance == null))
                    {
                        instance = new DisplayExecutionErrorProcedure();
                    }
                    return instance;
                }
            }
            
            public Dictionary<string, string> UserProperties
            {
                get
                {
                    if ((userProperties == null))
                    {
                        userProperties = new Dictionary<string, string>();
                    }
                    return userProperties;
                }
            }
            
            public string Documentation
            {
                get
                {
                    if ((documentation == null))
                    {
                        documentation = "";
                    }
                    return documentation;
                }
            }

            /// <summary>
            /// Casts to this class's own InvokeEventHandler, which takes this class's four-value
            /// InvokeEventArgs, not the five-value type from Display_Error.
            /// </summary>
            protected override void FireInvokeEvent(Argument[] args, Delegate handler)
            {
                InvokeEventHandler realHandler = ((InvokeEventHandler )(handler));
                realHandler(this, new InvokeEventArgs(args));
            }

            /// <summary>
            /// The argument order (product, script, error, execute text) must stay aligned with the
            /// indices read in InvokeEventArgs.
            /// </summary>
            public void Invoke(FieldReadOnly<System.Int16> IiProduct, FieldReadOnly<System.String> IsScript, FieldReadOnly<System.String> IsError, FieldReadOnly<System.String> ItExecute)
            {
                // Size 4 matches the four positions unpacked by InvokeEventArgs.
                Argument[] argList = new Argument[4];
				argList[0] = this.PrimitiveToArgument<System.Int16>(IiProduct);
				argList[1] = this.PrimitiveToArgument<System.String>(IsScript);
				argList[2] = this.PrimitiveToArgument<System.String>(IsError);
				argList[3] = this.PrimitiveToArgument<System.String>(ItExecute);
                WrappedScript.Invoke(argList, new InvokeOptions());
            }
        }
        
        /// <summary>
        /// Wrapper for Display_SQL_Error. Unlike the other wrappers, its third argument is an
        /// Int32, not a string.
        /// </summary>
        public class DisplaySqlErrorProcedure : ProcedureBase
        {
            
            private Dictionary<string, string> userProperties;
            
            private string documentation;
            
            private static DisplaySqlErrorProcedure instance;
            
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
            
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

            public class InvokeEventArgs : ProcedureEventArgs
            {
                private System.Int16 _IiProduct;
                private System.String _IsScript;
                /// <summary>
                /// The only Int32 value among the procedure arguments in this form.
                /// </summary>
                private System.Int32 _IlSqlConnection;
                private System.String _ItSql;
            
                internal InvokeEventArgs(Argument[] args) : base(args)
                {
        
                    this._IiProduct = ((System.Int16 )(System.Convert.ChangeType(args[0].Value, typeof(System.Int16 ))));
            
                    this._IsScript = ((System.String )(System.Convert.ChangeType(args[1].Value, typeof(System.String ))));
            
                    // Converted to Int32 rather than Int16, so a value of 40000 is accepted here,
                    // where an Int16 position would throw OverflowException.
                    this._IlSqlConnection = ((System.Int32 )(System.Convert.ChangeType(args[2].Value, typeof(System.Int32 ))));
            
                    this._ItSql = ((System.String )(System.Convert.ChangeType(args[3].Value, typeof(System.String ))));
            
                }
            
                public virtual System.Int16 inParam1
                {
                    get
                    {
                        return _IiProduct;
                    }
                }
            
                public virtual System.String inParam2
                {
                    get
                    {
                        return _IsScript;
                    }
                }
            
                /// <summary>
                /// Returns the Int32 from position 2, so handlers read it as int.
                /// </summary>
                public virtual System.Int32 inParam3
                {
                    get
                    {
                        return _IlSqlConnection;
                    }
                }
            
                public virtual System.String inParam4
                {
                    get
                    {
                        return _ItSql;
                    }
                }
            
            }            
            
            private DisplaySqlErrorProcedure()
            {
            }
            
            protected override Script WrappedScript
            {
                get
                {
                    // Resolves Display_SQL_Error by name on the form each time.
                    return root.Dictionary.Forms[@"E1_Errors"].Procedures[@"Display_SQL_Error"];
                }
            }
            
            [CLSCompliant(false)]
            public static DisplaySqlErrorProcedure _Instance
            {
                get
                {
                    if ((instance == null))
                    {
                        instance = new DisplaySqlErrorProcedure();
                    }
                    return instance;
                }
            }
            
            public Dictionary<string, string> UserProperties
            {
                get
                {
                    if ((userProperties == null))
                    {
                        userProperties = new Dictionary<string, string>();
                    }
                    return userProperties;
                }
            }
            
            public string Documentation
            {
                get
                {
                    if ((documentation == null))
                    {
                        documentation = "";
                    }
                    return documentation;
                }
            }
            
            protected override void FireInvokeEvent(Argument[] args, Delegate handler)
            {
                InvokeEventHandler realHandler = ((InvokeEventHandler )(handler));
                realHandler(this, new InvokeEventArgs(args));
            }
            
            /// <summary>
            /// Packs the product, script, Int32 value and text in positions 0 to 3, then runs the
            /// script with default options.
            /// </summary>
            public void Invoke(FieldReadOnly<System.Int16> IiProduct, FieldReadOnly<System.String> IsScript, FieldReadOnly<System.Int32> IlSqlConnection, FieldReadOnly<System.String> ItSql)
            {
                Argument[] argList = new Argument[4];
				argList[0] = this.PrimitiveToArgument<System.Int16>(IiProduct);
				argList[1] = this.PrimitiveToArgument<System.String>(IsScript);
				// Uses the Int32 form of PrimitiveToArgument to match the Int32 read at position 2
				// in InvokeEventArgs.
				argList[2] = this.PrimitiveToArgument<System.Int32>(IlSqlConnection);
				argList[3] = this.PrimitiveToArgument<System.String>(ItSql);
                WrappedScript.Invoke(argList, new InvokeOptions());
            }
        }
        
        /// <summary>
        /// Wrapper for Send_Email, the only procedure here with no Int16 first argument. It passes
        /// two strings.
        /// </summary>
        public class SendEmailProcedure : ProcedureBase
        {
            
            private Dictionary<string, string> userProperties;
            
            private string documentation;
            
            /// <summary>
            /// Lazily created singleton; FormProcedures.SendEmail returns it.
            /// </summary>
            private static SendEmailProcedure instance;
            
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
            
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

            public class InvokeEventArgs : ProcedureEventArgs
            {
                private System.String _IsError;
                private System.String _ItEmail;
            
                /// <summary>
                /// Reads only positions 0 and 1, so it needs an array of at least two entries.
                /// </summary>
                internal InvokeEventArgs(Argument[] args) : base(args)
                {
        
                    // Position 0 holds the error string and position 1 the email text, matching
                    // Invoke's order.
                    this._IsError = ((System.String )(System.Convert.ChangeType(args[0].Value, typeof(System.String ))));
            
                    this._ItEmail = ((System.String )(System.Convert.ChangeType(args[1].Value, typeof(System.String ))));
            
                }
            
                public virtual System.String inParam1
                {
                    get
                    {
                        return _IsError;
                    }
                }
            
                public virtual System.String inParam2
                {
                    get
                    {
                        return _ItEmail;
                    }
                }
            
            }            
            
            private SendEmailProcedure()
            {
            }
            
            protected override Script WrappedScript
            {
                get
                {
                    // Resolves Send_Email on the "E1_Errors" form on every access.
                    return root.Dictionary.Forms[@"E1_Errors"].Procedures[@"Send_Email"];
                }
            }
            
            [CLSCompliant(false)]
            public static SendEmailProcedure _Instance
            {
                get
                {
                    if ((instance == null))
                    {
                        instance = new SendEmailProcedure();
                    }
                    return instance;
                }
            }
            
            public Dictionary<string, string> UserProperties
            {
                get
                {
                    if ((userProperties == null))
                    {
                        userProperties = new Dictionary<string, string>();
                    }
                    return userProperties;
                }
            }
            
            public string Documentation
            {
                get
                {
                    if ((documentation == null))
                    {
                        documentation = "";
                    }
                    return documentation;
                }
            }
            
            /// <summary>
            /// Casts the stored delegate to this class's InvokeEventHandler and passes a two-value
            /// InvokeEventArgs.
            /// </summary>
            protected override void FireInvokeEvent(Argument[] args, Delegate handler)
            {
                InvokeEventHandler realHandler = ((InvokeEventHandler )(handler));
                realHandler(this, new InvokeEventArgs(args));
            }
            
            /// <summary>
            /// Packs two values. A handler sees IsError as inParam1 and ItEmail as inParam2.
            /// </summary>
            public void Invoke(FieldReadOnly<System.String> IsError, FieldReadOnly<System.String> ItEmail)
            {
                Argument[] argList = new Argument[2];
				argList[0] = this.PrimitiveToArgument<System.String>(IsError);
				argList[1] = this.PrimitiveToArgument<System.String>(ItEmail);
                WrappedScript.Invoke(argList, new InvokeOptions());
            }
        }
        
        /// <summary>
        /// Groups the form's procedure wrappers. Each property returns the static singleton of its
        /// wrapper class, not an object owned by this instance.
        /// </summary>
        public class FormProcedures
        {
            
            /// <summary>
            /// Protected internal; the form creates one in its field initializer.
            /// </summary>
            protected internal FormProcedures()
            {
            }
            
            [OriginalNameAttribute("Display_Error")]
            public DisplayErrorProcedure DisplayError
            {
                get
                {
                    return DisplayErrorProcedure._Instance;
                }
            }
            
            [OriginalNameAttribute("Display_Execution_Error")]
            public DisplayExecutionErrorProcedure DisplayExecutionError
            {
                get
                {
                    return DisplayExecutionErrorProcedure._Instance;
                }
            }
            
            [OriginalNameAttribute("Display_SQL_Error")]
            public DisplaySqlErrorProcedure DisplaySqlError
            {
                get
                {
                    return DisplaySqlErrorProcedure._Instance;
                }
            }
            
            [OriginalNameAttribute("Send_Email")]
            public SendEmailProcedure SendEmail
            {
                get
                {
                    return SendEmailProcedure._Instance;
                }
            }
        }
        
        /// <summary>
        /// Has no members. The form exposes it through Functions.
        /// </summary>
        public class FormFunctions
        {
            
            protected internal FormFunctions()
            {
            }
        }
        
        /// <summary>
        /// Groups the form's table proxies. Each is built on first read with the form name
        /// "E1_Errors" and then reused by this FormTables object.
        /// </summary>
        public class FormTables
        {
            
            protected internal FormTables()
            {
            }
            
            [OriginalNameAttribute("E1_Error_TEMP")]
            public E1ErrorTempTable E1ErrorTemp
            {
                get
                {
                    if ((this._E1ErrorTemp == null))
                    {
                        // Passes the owning form's name to the table constructor; the proxy is
                        // stored so later reads return the same table object.
                        this._E1ErrorTemp = new E1ErrorTempTable("E1_Errors");
                    }
                    return this._E1ErrorTemp;
                }
            }
            
            private E1ErrorTempTable _E1ErrorTemp;
            
            [OriginalNameAttribute("E1_Error_Lines_TEMP")]
            public E1ErrorLinesTempTable E1ErrorLinesTemp
            {
                get
                {
                    if ((this._E1ErrorLinesTemp == null))
                    {
                        // Built the same way as E1ErrorTemp, with the form name, and cached in
                        // _E1ErrorLinesTemp.
                        this._E1ErrorLinesTemp = new E1ErrorLinesTempTable("E1_Errors");
                    }
                    return this._E1ErrorLinesTemp;
                }
            }
            
            private E1ErrorLinesTempTable _E1ErrorLinesTemp;
        }
        
        /// <summary>
        /// Has no members. The form exposes it through Commands.
        /// </summary>
        public class FormCommands
        {
            
            protected internal FormCommands()
            {
            }
        }
    }
}
