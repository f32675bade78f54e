namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    public partial class ScLogicObjectForm : Microsoft.Dexterity.Bridge.FormProxy, System.IDisposable
    {
        public partial class GetSanscriptCodeTimeFunction : Microsoft.Dexterity.Bridge.FunctionBase
        {
            /// <summary>
            /// Contains information about the Original Function being called
            /// </summary>
            public partial class InvokeEventArgs : Microsoft.Dexterity.Bridge.FunctionEventArgs
            {
                /// <summary>
                /// Initialize an instance of the GetSanscriptCodeTimeFunction.InvokeEventArgs class
                /// </summary>
                internal InvokeEventArgs(Microsoft.Dexterity.Bridge.Argument[] args, Microsoft.Dexterity.Bridge.Argument returnValue) : base(args, returnValue)
                {
                    {
                        // The return value is captured when the event args are built. For a
                        // before-original handler this is whatever the return slot holds before
                        // the script has run, which may be null. Convert.ChangeType returns null
                        // for a null string target.
                        this._RtCode = ((string)(System.Convert.ChangeType(returnValue.Value, typeof(string))));
                    }
                    {
                        // Here the first parameter is args[0], because the return value is passed
                        // separately. Convert.ChangeType throws for a null value or for a number
                        // outside -32768 to 32767 when converting to short.
                        this._IiCodeNumber = ((short)(System.Convert.ChangeType(args[0].Value, typeof(short))));
                    }
                }

                /// <summary>
                /// Identifies the return value of the function call
                /// </summary>
                public virtual  string result
                {
                    get
                    {
                        return this._RtCode;
                    }
                    set
                    {
                        // The cached field and the underlying return argument are both updated.
                        // This lets a handler's assignment reach the caller, not just this args
                        // object.
                        this._RtCode = value;
                        // This write is what actually changes the function's result. Setting only
                        // the cached field would have no effect outside the handler.
                        this._returnValue.Value = value;
                    }
                }

                /// <summary>
                /// Indentifies a parameter being passed to the function
                /// </summary>
                public virtual  short inParam1
                {
                    get
                    {
                        return this._IiCodeNumber;
                    }
                }

            }
            /// <summary>
            /// Represents a method that will handle a Function.InvokeBeforeOriginal or Function.InvokeAfterOriginal event
            /// </summary>
            public delegate  void InvokeEventHandler(  object sender,   InvokeEventArgs e);

        }

        /// <summary>
        ///  Wraps the Get_Sanscript_Code_Transaction function.
        /// </summary>
        public class GetSanscriptCodeTransactionFunction : Microsoft.Dexterity.Bridge.FunctionBase
        {
            private static GetSanscriptCodeTransactionFunction instance = null;

            private System.Collections.Generic.Dictionary<string,string> userProperties = null;

            private string documentation = null;

            /// <summary>
            /// Contains information about the Original Function being called
            /// </summary>
            public class InvokeEventArgs : Microsoft.Dexterity.Bridge.FunctionEventArgs
            {
                private  string _RtCode;

                private  short _IiCodeNumber;

                /// <summary>
                /// Initialize an instance of the GetSanscriptCodeTransactionFunction.InvokeEventArgs class
                /// </summary>
                internal InvokeEventArgs(Microsoft.Dexterity.Bridge.Argument[] args, Microsoft.Dexterity.Bridge.Argument returnValue) : base(args, returnValue)
                {
                    {
                        // The return value is read once at construction. Later changes to the
                        // argument are not seen by result unless they go through the setter.
                        this._RtCode = ((string)(System.Convert.ChangeType(returnValue.Value, typeof(string))));
                    }
                    {
                        // Parameters are indexed from 0 here, one lower than in Invoke, because
                        // the return value is not part of args.
                        this._IiCodeNumber = ((short)(System.Convert.ChangeType(args[0].Value, typeof(short))));
                    }
                }

                /// <summary>
                /// Identifies the return value of the function call
                /// </summary>
                public virtual  string result
                {
                    get
                    {
                        return this._RtCode;
                    }
                    set
                    {
                        // The cached copy and the live return argument are both updated, so the
                        // getter and the caller agree.
                        this._RtCode = value;
                        this._returnValue.Value = value;
                    }
                }

                /// <summary>
                /// Indentifies a parameter being passed to the function
                /// </summary>
                public virtual  short inParam1
                {
                    get
                    {
                        return this._IiCodeNumber;
                    }
                }

            }
            /// <summary>
            /// Represents a method that will handle a Function.InvokeBeforeOriginal or Function.InvokeAfterOriginal event
            /// </summary>
            public delegate  void InvokeEventHandler(  object sender,   InvokeEventArgs e);

            /// <summary>
            /// Occurs before the original function is invoked
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal
            {
                add
                {
                    // Before-original handlers can inspect inputs and set result, but that value
                    // may be replaced once the original script runs.
                    base.AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.Before);
                }

                remove
                {
                    // Removal does not take an attach type, so the same delegate is removed
                    // whichever event it was added to.
                    base.RemoveEventHandler(value);
                }
            }

            /// <summary>
            /// Occurs after the original function is invoked
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal
            {
                add
                {
                    // After-original handlers see the script's result and can replace it through
                    // the result setter.
                    base.AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.After);
                }

                remove
                {
                    // This shares the removal path with InvokeBeforeOriginal and removes by
                    // delegate alone.
                    base.RemoveEventHandler(value);
                }
            }

            /// <summary>
            /// Initialize an instance of the GetSanscriptCodeTransactionFunction class
            /// </summary>
            private GetSanscriptCodeTransactionFunction() : base()
            {
            }

            /// <summary>
            /// Underlying Script object
            /// </summary>
            protected override Microsoft.Dexterity.Bridge.Script WrappedScript
            {
                get
                {
                    // The script is looked up by form and function name on every access. A name
                    // that does not match the dictionary fails here, not at construction.
                    return this.root.Dictionary.Forms["SC_Logic_Object"].Functions["Get_Sanscript_Code_Transaction"];
                }
            }

            /// <summary>
            /// Singleton instance of GetSanscriptCodeTransactionFunction class
            /// </summary>
            [System.CLSCompliant(false)]
            public static GetSanscriptCodeTransactionFunction _Instance
            {
                get
                {
                    // The instance is created lazily on first access, and later accesses return
                    // the same object. Handlers attached through it are therefore shared by every
                    // caller.
                    if ((instance == null))
                    {
                        instance = new GetSanscriptCodeTransactionFunction();
                    }
                    return instance;
                }
            }

            /// <summary>
            /// Container for custom properties
            /// </summary>
            public System.Collections.Generic.Dictionary<string,string> UserProperties
            {
                get
                {
                    // The dictionary is created on first read and never replaced. Because the
                    // wrapper is a singleton, entries added here persist for every caller.
                    if ((this.userProperties == null))
                    {
                        this.userProperties = new System.Collections.Generic.Dictionary<string,string>();
                    }
                    return this.userProperties;
                }
            }

            /// <summary>
            /// Description of the function
            /// </summary>
            public string Documentation
            {
                get
                {
                    // This never returns null. When no text was set, callers get an empty string.
                    if ((this.documentation == null))
                    {
                        this.documentation = "";
                    }
                    return this.documentation;
                }
            }

            /// <summary>
            /// Handles raising the function event
            /// </summary>
            protected override void FireInvokeEvent(Microsoft.Dexterity.Bridge.Argument[] args, Microsoft.Dexterity.Bridge.Argument returnValue, System.Delegate handler)
            {
                // The cast relies on only InvokeEventHandler delegates being registered, which the
                // typed event accessors ensure. Any other delegate type would throw
                // InvalidCastException here.
                InvokeEventHandler castedHandler = ((InvokeEventHandler)(handler));
                // A new args object is built for each handler call, so each handler converts the
                // arguments afresh. A change one handler makes through result reaches the next
                // only via the shared return argument.
                castedHandler(this, new InvokeEventArgs(args, returnValue));
            }

            /// <summary>
            /// Invokes the wrapped Script object directly
            /// </summary>
            public  string Invoke( Microsoft.Dexterity.Bridge.FieldReadOnly<short> IiCodeNumber)
            {
                // Two slots are needed: slot 0 carries the return value out of the script and slot
                // 1 carries IiCodeNumber in. In InvokeEventArgs the same parameter is read from
                // args[0], because there the return value arrives separately.
                Microsoft.Dexterity.Bridge.Argument[] args = new Microsoft.Dexterity.Bridge.Argument[2];
                // The return field starts as a null string. It is passed in slot 0 so the script
                // can write its result there.
                Microsoft.Dexterity.Bridge.Field<string> result = ((Microsoft.Dexterity.Bridge.Field<string>)((string)(null)));
                args[0] = PrimitiveToArgument(result);
                args[1] = PrimitiveToArgument(IiCodeNumber);
                this.WrappedScript.Invoke(args);

                // The value is copied back from slot 0 only when the field is not anchored. An
                // anchored field is left as it is after the call.
                if ((result.IsAnchored == false))
                {
                    result.Value = ((string)(args[0].Value));
                }


                // The Field is turned into a plain string on return. A null return value from the
                // script comes back as null, not as an empty string.
                return result;

            }

        }

        /// <summary>
        ///  Wraps the Get_Sanscript_Code_Trigger function.
        /// </summary>
        public class GetSanscriptCodeTriggerFunction : Microsoft.Dexterity.Bridge.FunctionBase
        {
            private static GetSanscriptCodeTriggerFunction instance = null;

            private System.Collections.Generic.Dictionary<string,string> userProperties = null;

            private string documentation = null;

            /// <summary>
            /// Contains information about the Original Function being called
            /// </summary>
            public class InvokeEventArgs : Microsoft.Dexterity.Bridge.FunctionEventArgs
            {
                private  string _RtCode;

                private  short _IiCodeNumber;

                /// <summary>
                /// Initialize an instance of the GetSanscriptCodeTriggerFunction.InvokeEventArgs class
                /// </summary>
                internal InvokeEventArgs(Microsoft.Dexterity.Bridge.Argument[] args, Microsoft.Dexterity.Bridge.Argument returnValue) : base(args, returnValue)
                {
                    {
                        // The return value is read once at construction. A null becomes a null
                        // string rather than throwing.
                        this._RtCode = ((string)(System.Convert.ChangeType(returnValue.Value, typeof(string))));
                    }
                    {
                        // The first parameter is args[0] here. A non-numeric value, or one outside
                        // the short range, throws during construction, and the handler is then
                        // never called.
                        this._IiCodeNumber = ((short)(System.Convert.ChangeType(args[0].Value, typeof(short))));
                    }
                }

                /// <summary>
                /// Identifies the return value of the function call
                /// </summary>
                public virtual  string result
                {
                    get
                    {
                        return this._RtCode;
                    }
                    set
                    {
                        // The cache and the return argument are updated together so a handler's
                        // change reaches the caller.
                        this._RtCode = value;
                        this._returnValue.Value = value;
                    }
                }

                /// <summary>
                /// Indentifies a parameter being passed to the function
                /// </summary>
                public virtual  short inParam1
                {
                    get
                    {
                        return this._IiCodeNumber;
                    }
                }

            }
            /// <summary>
            /// Represents a method that will handle a Function.InvokeBeforeOriginal or Function.InvokeAfterOriginal event
            /// </summary>
            public delegate  void InvokeEventHandler(  object sender,   InvokeEventArgs e);

            /// <summary>
            /// Occurs before the original function is invoked
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal
            {
                add
                {
                    base.AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.Before);
                }

                remove
                {
                    base.RemoveEventHandler(value);
                }
            }

            /// <summary>
            /// Occurs after the original function is invoked
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal
            {
                add
                {
                    base.AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.After);
                }

                remove
                {
                    base.RemoveEventHandler(value);
                }
            }

            /// <summary>
            /// Initialize an instance of the GetSanscriptCodeTriggerFunction class
            /// </summary>
            private GetSanscriptCodeTriggerFunction() : base()
            {
            }

            /// <summary>
            /// Underlying Script object
            /// </summary>
            protected override Microsoft.Dexterity.Bridge.Script WrappedScript
            {
                get
                {
                    // The script is resolved by name on each access, so a mismatch surfaces at
                    // first use.
                    return this.root.Dictionary.Forms["SC_Logic_Object"].Functions["Get_Sanscript_Code_Trigger"];
                }
            }

            /// <summary>
            /// Singleton instance of GetSanscriptCodeTriggerFunction class
            /// </summary>
            [System.CLSCompliant(false)]
            public static GetSanscriptCodeTriggerFunction _Instance
            {
                get
                {
                    // The instance is created lazily and then reused, so attached handlers are
                    // shared by all callers.
                    if ((instance == null))
                    {
                        instance = new GetSanscriptCodeTriggerFunction();
                    }
                    return instance;
                }
            }

            /// <summary>
            /// Container for custom properties
            /// </summary>
            public System.Collections.Generic.Dictionary<string,string> UserProperties
            {
                get
                {
                    // The dictionary is created on first read and kept for the life of the
                    // singleton.
                    if ((this.userProperties == null))
                    {
                        this.userProperties = new System.Collections.Generic.Dictionary<string,string>();
                    }
                    return this.userProperties;
                }
            }

            /// <summary>
            /// Description of the function
            /// </summary>
            public string Documentation
            {
                get
                {
                    // This never returns null. With no text set, callers get an empty string.
                    if ((this.documentation == null))
                    {
                        this.documentation = "";
                    }
                    return this.documentation;
                }
            }

            /// <summary>
            /// Handles raising the function event
            /// </summary>
            protected override void FireInvokeEvent(Microsoft.Dexterity.Bridge.Argument[] args, Microsoft.Dexterity.Bridge.Argument returnValue, System.Delegate handler)
            {
                // The cast is valid because only this class's typed events register handlers.
                InvokeEventHandler castedHandler = ((InvokeEventHandler)(handler));
                // Each handler gets its own args object built from the current arguments.
                castedHandler(this, new InvokeEventArgs(args, returnValue));
            }

            /// <summary>
            /// Invokes the wrapped Script object directly
            /// </summary>
            public  string Invoke( Microsoft.Dexterity.Bridge.FieldReadOnly<short> IiCodeNumber)
            {
                // Slot 0 is reserved for the return value, so the single input parameter goes in
                // slot 1.
                Microsoft.Dexterity.Bridge.Argument[] args = new Microsoft.Dexterity.Bridge.Argument[2];
                Microsoft.Dexterity.Bridge.Field<string> result = ((Microsoft.Dexterity.Bridge.Field<string>)((string)(null)));
                args[0] = PrimitiveToArgument(result);
                args[1] = PrimitiveToArgument(IiCodeNumber);
                this.WrappedScript.Invoke(args);

                // The value is copied back from slot 0 only when the result field is not anchored.
                if ((result.IsAnchored == false))
                {
                    result.Value = ((string)(args[0].Value));
                }


                return result;

            }

        }

        /// <summary>
        ///  Wraps the Get_Sanscript_Code_Window function.
        /// </summary>
        public class GetSanscriptCodeWindowFunction : Microsoft.Dexterity.Bridge.FunctionBase
        {
            private static GetSanscriptCodeWindowFunction instance = null;

            private System.Collections.Generic.Dictionary<string,string> userProperties = null;

            private string documentation = null;

            /// <summary>
            /// Contains information about the Original Function being called
            /// </summary>
            public class InvokeEventArgs : Microsoft.Dexterity.Bridge.FunctionEventArgs
            {
                private  string _RtCode;

                private  short _IiCodeNumber;

                /// <summary>
                /// Initialize an instance of the GetSanscriptCodeWindowFunction.InvokeEventArgs class
                /// </summary>
                internal InvokeEventArgs(Microsoft.Dexterity.Bridge.Argument[] args, Microsoft.Dexterity.Bridge.Argument returnValue) : base(args, returnValue)
                {
                    {
                        // The return value is captured once when the args object is built.
                        this._RtCode = ((string)(System.Convert.ChangeType(returnValue.Value, typeof(string))));
                    }
                    {
                        // Parameter indexing starts at 0 here, unlike Invoke where slot 0 is the
                        // return value.
                        this._IiCodeNumber = ((short)(System.Convert.ChangeType(args[0].Value, typeof(short))));
                    }
                }

                /// <summary>
                /// Identifies the return value of the function call
                /// </summary>
                public virtual  string result
                {
                    get
                    {
                        return this._RtCode;
                    }
                    set
                    {
                        // Both copies are updated so the new result is what the caller receives.
                        this._RtCode = value;
                        this._returnValue.Value = value;
                    }
                }

                /// <summary>
                /// Indentifies a parameter being passed to the function
                /// </summary>
                public virtual  short inParam1
                {
                    get
                    {
                        return this._IiCodeNumber;
                    }
                }

            }
            /// <summary>
            /// Represents a method that will handle a Function.InvokeBeforeOriginal or Function.InvokeAfterOriginal event
            /// </summary>
            public delegate  void InvokeEventHandler(  object sender,   InvokeEventArgs e);

            /// <summary>
            /// Occurs before the original function is invoked
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal
            {
                add
                {
                    base.AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.Before);
                }

                remove
                {
                    base.RemoveEventHandler(value);
                }
            }

            /// <summary>
            /// Occurs after the original function is invoked
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal
            {
                add
                {
                    base.AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.After);
                }

                remove
                {
                    base.RemoveEventHandler(value);
                }
            }

            /// <summary>
            /// Initialize an instance of the GetSanscriptCodeWindowFunction class
            /// </summary>
            private GetSanscriptCodeWindowFunction() : base()
            {
            }

            /// <summary>
            /// Underlying Script object
            /// </summary>
            protected override Microsoft.Dexterity.Bridge.Script WrappedScript
            {
                get
                {
                    // The script is resolved by name on each access, so a mismatch surfaces at
                    // first use.
                    return this.root.Dictionary.Forms["SC_Logic_Object"].Functions["Get_Sanscript_Code_Window"];
                }
            }

            /// <summary>
            /// Singleton instance of GetSanscriptCodeWindowFunction class
            /// </summary>
            [System.CLSCompliant(false)]
            public static GetSanscriptCodeWindowFunction _Instance
            {
                get
                {
                    // The instance is created lazily and then reused, so attached handlers are
                    // shared by all callers.
                    if ((instance == null))
                    {
                        instance = new GetSanscriptCodeWindowFunction();
                    }
                    return instance;
                }
            }

            /// <summary>
            /// Container for custom properties
            /// </summary>
            public System.Collections.Generic.Dictionary<string,string> UserProperties
            {
                get
                {
                    // The dictionary is created on first read and kept for the life of the
                    // singleton.
                    if ((this.userProperties == null))
                    {
                        this.userProperties = new System.Collections.Generic.Dictionary<string,string>();
                    }
                    return this.userProperties;
                }
            }

            /// <summary>
            /// Description of the function
            /// </summary>
            public string Documentation
            {
                get
                {
                    // This never returns null. With no text set, callers get an empty string.
                    if ((this.documentation == null))
                    {
                        this.documentation = "";
                    }
                    return this.documentation;
                }
            }

            /// <summary>
            /// Handles raising the function event
            /// </summary>
            protected override void FireInvokeEvent(Microsoft.Dexterity.Bridge.Argument[] args, Microsoft.Dexterity.Bridge.Argument returnValue, System.Delegate handler)
            {
                // The cast is valid because only this class's typed events register handlers.
                InvokeEventHandler castedHandler = ((InvokeEventHandler)(handler));
                castedHandler(this, new InvokeEventArgs(args, returnValue));
            }

            /// <summary>
            /// Invokes the wrapped Script object directly
            /// </summary>
            public  string Invoke( Microsoft.Dexterity.Bridge.FieldReadOnly<short> IiCodeNumber)
            {
                // Slot 0 is reserved for the return value, so the single input parameter goes in
                // slot 1.
                Microsoft.Dexterity.Bridge.Argument[] args = new Microsoft.Dexterity.Bridge.Argument[2];
                Microsoft.Dexterity.Bridge.Field<string> result = ((Microsoft.Dexterity.Bridge.Field<string>)((string)(null)));
                args[0] = PrimitiveToArgument(result);
                args[1] = PrimitiveToArgument(IiCodeNumber);
                this.WrappedScript.Invoke(args);

                // The value is copied back from slot 0 only when the result field is not anchored.
                if ((result.IsAnchored == false))
                {
                    result.Value = ((string)(args[0].Value));
                }


                return result;

            }

        }

        /// <summary>
        ///  Wraps the Get_Task_Name function.
        /// </summary>
        public class GetTaskNameFunction : Microsoft.Dexterity.Bridge.FunctionBase
        {
            private static GetTaskNameFunction instance = null;

            private System.Collections.Generic.Dictionary<string,string> userProperties = null;

            private string documentation = null;

            /// <summary>
            /// Contains information about the Original Function being called
            /// </summary>
            public class InvokeEventArgs : Microsoft.Dexterity.Bridge.FunctionEventArgs
            {
                private  string _RsTaskName;

                private  short _IiTaskType;

                /// <summary>
                /// Initialize an instance of the GetTaskNameFunction.InvokeEventArgs class
                /// </summary>
                internal InvokeEventArgs(Microsoft.Dexterity.Bridge.Argument[] args, Microsoft.Dexterity.Bridge.Argument returnValue) : base(args, returnValue)
                {
                    {
                        // The task name is captured from the return argument once, at
                        // construction.
                        this._RsTaskName = ((string)(System.Convert.ChangeType(returnValue.Value, typeof(string))));
                    }
                    {
                        // IiTaskType is args[0] here. Conversion to short throws for null or
                        // out-of-range values.
                        this._IiTaskType = ((short)(System.Convert.ChangeType(args[0].Value, typeof(short))));
                    }
                }

                /// <summary>
                /// Identifies the return value of the function call
                /// </summary>
                public virtual  string result
                {
                    get
                    {
                        return this._RsTaskName;
                    }
                    set
                    {
                        // Assigning here replaces the task name the caller receives, because the
                        // return argument is written too.
                        this._RsTaskName = value;
                        this._returnValue.Value = value;
                    }
                }

                /// <summary>
                /// Indentifies a parameter being passed to the function
                /// </summary>
                public virtual  short inParam1
                {
                    get
                    {
                        return this._IiTaskType;
                    }
                }

            }
            /// <summary>
            /// Represents a method that will handle a Function.InvokeBeforeOriginal or Function.InvokeAfterOriginal event
            /// </summary>
            public delegate  void InvokeEventHandler(  object sender,   InvokeEventArgs e);

            /// <summary>
            /// Occurs before the original function is invoked
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal
            {
                add
                {
                    base.AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.Before);
                }

                remove
                {
                    base.RemoveEventHandler(value);
                }
            }

            /// <summary>
            /// Occurs after the original function is invoked
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal
            {
                add
                {
                    base.AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.After);
                }

                remove
                {
                    base.RemoveEventHandler(value);
                }
            }

            /// <summary>
            /// Initialize an instance of the GetTaskNameFunction class
            /// </summary>
            private GetTaskNameFunction() : base()
            {
            }

            /// <summary>
            /// Underlying Script object
            /// </summary>
            protected override Microsoft.Dexterity.Bridge.Script WrappedScript
            {
                get
                {
                    // The script is resolved by name on each access, so a mismatch surfaces at
                    // first use.
                    return this.root.Dictionary.Forms["SC_Logic_Object"].Functions["Get_Task_Name"];
                }
            }

            /// <summary>
            /// Singleton instance of GetTaskNameFunction class
            /// </summary>
            [System.CLSCompliant(false)]
            public static GetTaskNameFunction _Instance
            {
                get
                {
                    // The instance is created lazily and then reused, so attached handlers are
                    // shared by all callers.
                    if ((instance == null))
                    {
                        instance = new GetTaskNameFunction();
                    }
                    return instance;
                }
            }

            /// <summary>
            /// Container for custom properties
            /// </summary>
            public System.Collections.Generic.Dictionary<string,string> UserProperties
            {
                get
                {
                    // The dictionary is created on first read and kept for the life of the
                    // singleton.
                    if ((this.userProperties == null))
                    {
                        this.userProperties = new System.Collections.Generic.Dictionary<string,string>();
                    }
                    return this.userProperties;
                }
            }

            /// <summary>
            /// Description of the function
            /// </summary>
            public string Documentation
            {
                get
                {
                    // This never returns null. With no text set, callers get an empty string.
                    if ((this.documentation == null))
                    {
                        this.documentation = "";
                    }
                    return this.documentation;
                }
            }

            /// <summary>
            /// Handles raising the function event
            /// </summary>
            protected override void FireInvokeEvent(Microsoft.Dexterity.Bridge.Argument[] args, Microsoft.Dexterity.Bridge.Argument returnValue, System.Delegate handler)
            {
                // The cast is valid because only this class's typed events register handlers.
                InvokeEventHandler castedHandler = ((InvokeEventHandler)(handler));
                castedHandler(this, new InvokeEventArgs(args, returnValue));
            }

            /// <summary>
            /// Invokes the wrapped Script object directly
            /// </summary>
            public  string Invoke( Microsoft.Dexterity.Bridge.FieldReadOnly<short> IiTaskType)
            {
                // Slot 0 is reserved for the return value, so IiTaskType goes in slot 1.
                Microsoft.Dexterity.Bridge.Argument[] args = new Microsoft.Dexterity.Bridge.Argument[2];
                Microsoft.Dexterity.Bridge.Field<string> result = ((Microsoft.Dexterity.Bridge.Field<string>)((string)(null)));
                args[0] = PrimitiveToArgument(result);
                args[1] = PrimitiveToArgument(IiTaskType);
                this.WrappedScript.Invoke(args);

                // The value is copied back from slot 0 only when the result field is not anchored.
                if ((result.IsAnchored == false))
                {
                    result.Value = ((string)(args[0].Value));
                }


                return result;

            }

        }

        /// <summary>
        ///  Wraps the Get_Time_Option_Description function.
        /// </summary>
        public class GetTimeOptionDescriptionFunction : Microsoft.Dexterity.Bridge.FunctionBase
        {
            private static GetTimeOptionDescriptionFunction instance = null;

            private System.Collections.Generic.Dictionary<string,string> userProperties = null;

            private string documentation = null;

            /// <summary>
            /// Contains information about the Original Function being called
            /// </summary>
            public class InvokeEventArgs : Microsoft.Dexterity.Bridge.FunctionEventArgs
            {
                private  string _RsDescription;

                private  short _IiOptionNumber;

                private  System.DateTime _IdTime;

                private  short _IiExtraNumberOption;

                /// <summary>
                /// Initialize an instance of the GetTimeOptionDescriptionFunction.InvokeEventArgs class
                /// </summary>
                internal InvokeEventArgs(Microsoft.Dexterity.Bridge.Argument[] args, Microsoft.Dexterity.Bridge.Argument returnValue) : base(args, returnValue)
                {
                    {
                        // The description is captured from the return argument once, at
                        // construction.
                        this._RsDescription = ((string)(System.Convert.ChangeType(returnValue.Value, typeof(string))));
                    }
                    {
                        // The three parameters are args[0] to args[2] here, each one lower than
                        // its slot in Invoke.
                        this._IiOptionNumber = ((short)(System.Convert.ChangeType(args[0].Value, typeof(short))));
                    }
                    {
                        // Conversion to DateTime throws for a null value, because DateTime is a
                        // value type.
                        this._IdTime = ((System.DateTime)(System.Convert.ChangeType(args[1].Value, typeof(System.DateTime))));
                    }
                    {
                        // The extra option number must fit in a short, or construction throws.
                        this._IiExtraNumberOption = ((short)(System.Convert.ChangeType(args[2].Value, typeof(short))));
                    }
                }

                /// <summary>
                /// Identifies the return value of the function call
                /// </summary>
                public virtual  string result
                {
                    get
                    {
                        return this._RsDescription;
                    }
                    set
                    {
                        // Both the cached description and the return argument change, so the
                        // caller sees the handler's value.
                        this._RsDescription = value;
                        this._returnValue.Value = value;
                    }
                }

                /// <summary>
                /// Indentifies a parameter being passed to the function
                /// </summary>
                public virtual  short inParam1
                {
                    get
                    {
                        return this._IiOptionNumber;
                    }
                }

                /// <summary>
                /// Indentifies a parameter being passed to the function
                /// </summary>
                public virtual  System.DateTime inParam2
                {
                    get
                    {
                        return this._IdTime;
                    }
                }

                /// <summary>
                /// Indentifies a parameter being passed to the function
                /// </summary>
                public virtual  short inParam3
                {
                    get
                    {
                        return this._IiExtraNumberOption;
                    }
                }

            }
            /// <summary>
            /// Represents a method that will handle a Function.InvokeBeforeOriginal or Function.InvokeAfterOriginal event
            /// </summary>
            public delegate  void InvokeEventHandler(  object sender,   InvokeEventArgs e);

            /// <summary>
            /// Occurs before the original function is invoked
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal
            {
                add
                {
                    base.AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.Before);
                }

                remove
                {
                    base.RemoveEventHandler(value);
                }
            }

            /// <summary>
            /// Occurs after the original function is invoked
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal
            {
                add
                {
                    base.AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.After);
                }

                remove
                {
                    base.RemoveEventHandler(value);
                }
            }

            /// <summary>
            /// Initialize an instance of the GetTimeOptionDescriptionFunction class
            /// </summary>
            private GetTimeOptionDescriptionFunction() : base()
            {
            }

            /// <summary>
            /// Underlying Script object
            /// </summary>
            protected override Microsoft.Dexterity.Bridge.Script WrappedScript
            {
                get
                {
                    // The script is resolved by name on each access, so a mismatch surfaces at
                    // first use.
                    return this.root.Dictionary.Forms["SC_Logic_Object"].Functions["Get_Time_Option_Description"];
                }
            }

            /// <summary>
            /// Singleton instance of GetTimeOptionDescriptionFunction class
            /// </summary>
            [System.CLSCompliant(false)]
            public static GetTimeOptionDescriptionFunction _Instance
            {
                get
                {
                    // The instance is created lazily and then reused, so attached handlers are
                    // shared by all callers.
                    if ((instance == null))
                    {
                        instance = new GetTimeOptionDescriptionFunction();
                    }
                    return instance;
                }
            }

            /// <summary>
            /// Container for custom properties
            /// </summary>
            public System.Collections.Generic.Dictionary<string,string> UserProperties
            {
                get
                {
                    // The dictionary is created on first read and kept for the life of the
                    // singleton.
                    if ((this.userProperties == null))
                    {
                        this.userProperties = new System.Collections.Generic.Dictionary<string,string>();
                    }
                    return this.userProperties;
                }
            }

            /// <summary>
            /// Description of the function
            /// </summary>
            public string Documentation
            {
                get
                {
                    // This never returns null. With no text set, callers get an empty string.
                    if ((this.documentation == null))
                    {
                        this.documentation = "";
                    }
                    return this.documentation;
                }
            }

            /// <summary>
            /// Handles raising the function event
            /// </summary>
            protected override void FireInvokeEvent(Microsoft.Dexterity.Bridge.Argument[] args, Microsoft.Dexterity.Bridge.Argument returnValue, System.Delegate handler)
            {
                // The cast is valid because only this class's typed events register handlers.
                InvokeEventHandler castedHandler = ((InvokeEventHandler)(handler));
                castedHandler(this, new InvokeEventArgs(args, returnValue));
            }

            /// <summary>
            /// Invokes the wrapped Script object directly
            /// </summary>
            public  string Invoke( Microsoft.Dexterity.Bridge.FieldReadOnly<short> IiOptionNumber,  Microsoft.Dexterity.Bridge.FieldReadOnly<System.DateTime> IdTime,  Microsoft.Dexterity.Bridge.FieldReadOnly<short> IiExtraNumberOption)
            {
                // The array has one slot more than the three parameters, because slot 0 holds the
                // return value and the parameters follow from slot 1. For example, IiOptionNumber
                // goes to args[1], IdTime to args[2] and IiExtraNumberOption to args[3].
                // Reordering these lines changes which value the script receives for each
                // parameter.
                Microsoft.Dexterity.Bridge.Argument[] args = new Microsoft.Dexterity.Bridge.Argument[4];
                // The return field starts as a null string and is passed in slot 0 to receive the
                // script's result.
                Microsoft.Dexterity.Bridge.Field<string> result = ((Microsoft.Dexterity.Bridge.Field<string>)((string)(null)));
                args[0] = PrimitiveToArgument(result);
                args[1] = PrimitiveToArgument(IiOptionNumber);
                args[2] = PrimitiveToArgument(IdTime);
                args[3] = PrimitiveToArgument(IiExtraNumberOption);
                this.WrappedScript.Invoke(args);

                // When the field is not anchored, the description is copied from slot 0. An
                // anchored field keeps whatever value it already has.
                if ((result.IsAnchored == false))
                {
                    result.Value = ((string)(args[0].Value));
                }


                return result;

            }

        }

        /// <summary>
        ///  Wraps the Get_Time_Value function.
        /// </summary>
        public class GetTimeValueFunction : Microsoft.Dexterity.Bridge.FunctionBase
        {
            private static GetTimeValueFunction instance = null;

            private System.Collections.Generic.Dictionary<string,string> userProperties = null;

            private string documentation = null;

            /// <summary>
            /// Contains information about the Original Function being called
            /// </summary>
            public class InvokeEventArgs : Microsoft.Dexterity.Bridge.FunctionEventArgs
            {
                private  System.DateTime _RtTimeValue;

                private  short _IiOptionNumber;

                private  System.DateTime _ItTime;

                private  short _IiExtraNumberOption;

                /// <summary>
                /// Initialize an instance of the GetTimeValueFunction.InvokeEventArgs class
                /// </summary>
                internal InvokeEventArgs(Microsoft.Dexterity.Bridge.Argument[] args, Microsoft.Dexterity.Bridge.Argument returnValue) : base(args, returnValue)
                {
                    {
                        // The return value is converted to DateTime at construction. A null return
                        // slot would make this throw, so the slot is expected to hold a value even
                        // before the original runs.
                        this._RtTimeValue = ((System.DateTime)(System.Convert.ChangeType(returnValue.Value, typeof(System.DateTime))));
                    }
                    {
                        // The parameters are read from args[0] to args[2], without the return slot
                        // that Invoke places first.
                        this._IiOptionNumber = ((short)(System.Convert.ChangeType(args[0].Value, typeof(short))));
                    }
                    {
                        // ItTime must convert to DateTime, or construction of the args throws.
                        this._ItTime = ((System.DateTime)(System.Convert.ChangeType(args[1].Value, typeof(System.DateTime))));
                    }
                    {
                        // The extra option number must fit in a short, or construction throws.
                        this._IiExtraNumberOption = ((short)(System.Convert.ChangeType(args[2].Value, typeof(short))));
                    }
                }

                /// <summary>
                /// Identifies the return value of the function call
                /// </summary>
                public virtual  System.DateTime result
                {
                    get
                    {
                        return this._RtTimeValue;
                    }
                    set
                    {
                        // The cached value and the return argument are updated together, so the
                        // caller receives the handler's DateTime.
                        this._RtTimeValue = value;
                        // The value is boxed into the argument. Only this write affects the
                        // function's actual result.
                        this._returnValue.Value = value;
                    }
                }

                /// <summary>
                /// Indentifies a parameter being passed to the function
                /// </summary>
                public virtual  short inParam1
                {
                    get
                    {
                        return this._IiOptionNumber;
                    }
                }

                /// <summary>
                /// Indentifies a parameter being passed to the function
                /// </summary>
                public virtual  System.DateTime inParam2
                {
                    get
                    {
                        return this._ItTime;
                    }
                }

                /// <summary>
                /// Indentifies a parameter being passed to the function
                /// </summary>
                public virtual  short inParam3
                {
                    get
                    {
                        return this._IiExtraNumberOption;
                    }
                }

            }
            /// <summary>
            /// Represents a method that will handle a Function.InvokeBeforeOriginal or Function.InvokeAfterOriginal event
            /// </summary>
            public delegate  void InvokeEventHandler(  object sender,   InvokeEventArgs e);

            /// <summary>
            /// Occurs before the original function is invoked
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal
            {
                add
                {
                    base.AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.Before);
                }

                remove
                {
                    base.RemoveEventHandler(value);
                }
            }

            /// <summary>
            /// Occurs after the original function is invoked
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal
            {
                add
                {
                    base.AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.After);
                }

                remove
                {
                    base.RemoveEventHandler(value);
                }
            }

            /// <summary>
            /// Initialize an instance of the GetTimeValueFunction class
            /// </summary>
            private GetTimeValueFunction() : base()
            {
            }

            /// <summary>
            /// Underlying Script object
            /// </summary>
            protected override Microsoft.Dexterity.Bridge.Script WrappedScript
            {
                get
                {
                    // The script is resolved by name on each access, so a mismatch surfaces at
                    // first use.
                    return this.root.Dictionary.Forms["SC_Logic_Object"].Functions["Get_Time_Value"];
                }
            }

            /// <summary>
            /// Singleton instance of GetTimeValueFunction class
            /// </summary>
            [System.CLSCompliant(false)]
            public static GetTimeValueFunction _Instance
            {
                get
                {
                    // The instance is created lazily and then reused, so attached handlers are
                    // shared by all callers.
                    if ((instance == null))
                    {
                        instance = new GetTimeValueFunction();
                    }
                    return instance;
                }
            }

            /// <summary>
            /// Container for custom properties
            /// </summary>
            public System.Collections.Generic.Dictionary<string,string> UserProperties
            {
                get
                {
                    // The dictionary is created on first read and kept for the life of the
                    // singleton.
                    if ((this.userProperties == null))
                    {
                        this.userProperties = new System.Collections.Generic.Dictionary<string,string>();
                    }
                    return this.userProperties;
                }
            }

            /// <summary>
            /// Description of the function
            /// </summary>
            public string Documentation
            {
                get
                {
                    // This never returns null. With no text set, callers get an empty string.
                    if ((this.documentation == null))
                    {
                        this.documentation = "";
                    }
                    return this.documentation;
                }
            }

            /// <summary>
            /// Handles raising the function event
            /// </summary>
            protected override void FireInvokeEvent(Microsoft.Dexterity.Bridge.Argument[] args, Microsoft.Dexterity.Bridge.Argument returnValue, System.Delegate handler)
            {
                // The cast is valid because only this class's typed events register handlers. The
                // DateTime conversion inside the args constructor can throw before the handler
                // runs.
                InvokeEventHandler castedHandler = ((InvokeEventHandler)(handler));
                castedHandler(this, new InvokeEventArgs(args, returnValue));
            }

            /// <summary>
            /// Invokes the wrapped Script object directly
            /// </summary>
            public  System.DateTime Invoke( Microsoft.Dexterity.Bridge.FieldReadOnly<short> IiOptionNumber,  Microsoft.Dexterity.Bridge.FieldReadOnly<System.DateTime> ItTime,  Microsoft.Dexterity.Bridge.FieldReadOnly<short> IiExtraNumberOption)
            {
                // Four slots are needed: slot 0 carries the DateTime return value, and slots 1 to
                // 3 carry IiOptionNumber, ItTime and IiExtraNumberOption in that order. The order
                // must match the script's parameter list.
                Microsoft.Dexterity.Bridge.Argument[] args = new Microsoft.Dexterity.Bridge.Argument[4];
                // The return field starts at default(DateTime) so that slot 0 holds a typed value
                // of the right kind before the script runs.
                Microsoft.Dexterity.Bridge.Field<System.DateTime> result = ((Microsoft.Dexterity.Bridge.Field<System.DateTime>)(default(System.DateTime)));
                args[0] = PrimitiveToArgument(result);
                args[1] = PrimitiveToArgument(IiOptionNumber);
                args[2] = PrimitiveToArgument(ItTime);
                args[3] = PrimitiveToArgument(IiExtraNumberOption);
                this.WrappedScript.Invoke(args);

                // This mirrors the string wrappers. When the field is not anchored, the DateTime
                // is read back from slot 0. The cast will throw if the slot no longer holds a
                // DateTime.
                if ((result.IsAnchored == false))
                {
                    result.Value = ((System.DateTime)(args[0].Value));
                }


                // The Field is turned into a plain DateTime on return. If the script left slot 0
                // untouched, this is default(DateTime).
                return result;

            }

        }

        /// <summary>
        ///  Wraps the Is_Parameter_Name_Valid function.
        /// </summary>
        public partial class IsParameterNameValidFunction : Microsoft.Dexterity.Bridge.FunctionBase
        {
            private  static IsParameterNameValidFunction instance;
        
            private  System.Collections.Generic.Dictionary<string,string> userProperties;
        
            private  string documentation;

            /// <summary>
            /// Occurs before the original function is invoked
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal
            {
                add
                {
                    // Handlers attach with the Before type, so they run ahead of the original
                    // script.
                    base.AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.Before);
                }

                remove
                {
                    base.RemoveEventHandler(value);
                }
            }

            /// <summary>
            /// Occurs after the original function is invoked
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal
            {
                add
                {
                    // Handlers attach with the After type, so they see the script's outcome.
                    base.AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.After);
                }

                remove
                {
                    base.RemoveEventHandler(value);
                }
            }

            /// <summary>
            /// Initialize an instance of the IsParameterNameValidFunction class
            /// </summary>
            private  IsParameterNameValidFunction() : 
                    base()
            {
            }

        }

    }
}
