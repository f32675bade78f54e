// Function wrappers that the dictionary's entry point names but the first commit does not hold,
// written in the generated style from that caller.
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    /// <summary>
    /// Wrapper for the 'ConverToGpOperation' script. Its parameters are not known here, so it offers the invoke
    /// events only.
    /// </summary>
    public class ConverToGpOperationFunction : Microsoft.Dexterity.Bridge.FunctionBase
    {
        /// <summary>
        /// Holds the single wrapper that _Instance hands out. It stays null until the first read of
        /// _Instance, and nothing in this class resets it.
        /// </summary>
        private static ConverToGpOperationFunction instance;

        /// <summary>
        /// Handlers get this wrapper as sender and a plain FunctionEventArgs over the raw argument
        /// array and return argument. Unlike the wrappers on ScLogicObjectForm, there are no typed
        /// inParam or result properties here.
        /// </summary>
        public delegate void InvokeEventHandler(object sender, Microsoft.Dexterity.Bridge.FunctionEventArgs e);

        /// <summary>
        /// The delegate is not stored in a field of this class. It is handed to AddEventHandler
        /// together with the attach type, so the subscription lives wherever the base class records
        /// it.
        /// </summary>
        public event InvokeEventHandler InvokeBeforeOriginal
        {
            // AttachType.Before marks this handler to run ahead of the dictionary function.
            add { AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.Before); }
            // Removal passes only the delegate and no attach type, so the same call serves both
            // this event and InvokeAfterOriginal.
            remove { RemoveEventHandler(value); }
        }

        /// <summary>
        /// This event mirrors InvokeBeforeOriginal. The only difference is the attach type passed
        /// on add.
        /// </summary>
        public event InvokeEventHandler InvokeAfterOriginal
        {
            // AttachType.After marks this handler to run once the dictionary function has run.
            add { AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.After); }
            remove { RemoveEventHandler(value); }
        }

        /// <summary>
        /// The constructor is private and empty, so _Instance is the only way to obtain an object
        /// of this class and there is no per-object state to set up.
        /// </summary>
        private ConverToGpOperationFunction()
        {
        }

        /// <summary>
        /// This is evaluated on every access. The function is fetched by name from the
        /// dictionary-level Functions collection, not from a form's Functions as the
        /// ScLogicObjectForm wrappers do.
        /// </summary>
        protected override Microsoft.Dexterity.Bridge.Script WrappedScript
        {
            // The key must match the dictionary's function name character for character. No cached
            // Script is kept, so each access repeats this lookup.
            get { return root.Dictionary.Functions["ConverToGpOperation"]; }
        }

        /// <summary>
        /// The attribute marks this property as not CLS-compliant.
        /// </summary>
        [global::System.CLSCompliant(false)]
        public static ConverToGpOperationFunction _Instance
        {
            get
            {
                // On the first read, instance is null and a wrapper is built. Every later read
                // skips this branch and returns that same wrapper, so handlers added by one caller
                // are seen by all of them.
                if (instance == null)
                {
                    instance = new ConverToGpOperationFunction();
                }
                return instance;
            }
        }

        /// <summary>
        /// The base class calls this once for each registered handler. The cast holds because both
        /// add accessors only accept this class's InvokeEventHandler. The args and returnValue it
        /// is given are wrapped as they are, with no conversion.
        /// </summary>
        protected override void FireInvokeEvent(Microsoft.Dexterity.Bridge.Argument[] args, Microsoft.Dexterity.Bridge.Argument returnValue, System.Delegate handler)
        {
            ((InvokeEventHandler)handler)(this, new Microsoft.Dexterity.Bridge.FunctionEventArgs(args, returnValue));
        }
    }

    /// <summary>
    /// Wrapper for the 'GetDatatype' script. Its parameters are not known here, so it offers the invoke
    /// events only.
    /// </summary>
    public class GetDatatypeFunction : Microsoft.Dexterity.Bridge.FunctionBase
    {
        /// <summary>
        /// This is the cached single wrapper for GetDatatype. It is null until _Instance is first
        /// read.
        /// </summary>
        private static GetDatatypeFunction instance;

        /// <summary>
        /// The delegate type is separate from the other wrappers' types of the same name. A method
        /// with this signature still converts to it.
        /// </summary>
        public delegate void InvokeEventHandler(object sender, Microsoft.Dexterity.Bridge.FunctionEventArgs e);

        /// <summary>
        /// This passes the handler to the base class with AttachType.Before.
        /// </summary>
        public event InvokeEventHandler InvokeBeforeOriginal
        {
            add { AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.Before); }
            remove { RemoveEventHandler(value); }
        }

        /// <summary>
        /// This passes the handler to the base class with AttachType.After. Removal is by delegate
        /// alone.
        /// </summary>
        public event InvokeEventHandler InvokeAfterOriginal
        {
            add { AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.After); }
            remove { RemoveEventHandler(value); }
        }

        /// <summary>
        /// Being private, the constructor leaves _Instance as the only way to create this wrapper.
        /// </summary>
        private GetDatatypeFunction()
        {
        }

        protected override Microsoft.Dexterity.Bridge.Script WrappedScript
        {
            // The function is looked up by the name "GetDatatype" in the dictionary-level
            // Functions on each access.
            get { return root.Dictionary.Functions["GetDatatype"]; }
        }

        [global::System.CLSCompliant(false)]
        public static GetDatatypeFunction _Instance
        {
            get
            {
                // The wrapper is created only when none exists yet. Otherwise the existing one is
                // returned.
                if (instance == null)
                {
                    instance = new GetDatatypeFunction();
                }
                return instance;
            }
        }

        /// <summary>
        /// The handler must be this class's InvokeEventHandler, or the cast throws
        /// InvalidCastException. It receives the unconverted argument array.
        /// </summary>
        protected override void FireInvokeEvent(Microsoft.Dexterity.Bridge.Argument[] args, Microsoft.Dexterity.Bridge.Argument returnValue, System.Delegate handler)
        {
            ((InvokeEventHandler)handler)(this, new Microsoft.Dexterity.Bridge.FunctionEventArgs(args, returnValue));
        }
    }

    /// <summary>
    /// Wrapper for the 'GetDateFromString' script. Its parameters are not known here, so it offers the invoke
    /// events only.
    /// </summary>
    public class GetDateFromStringFunction : Microsoft.Dexterity.Bridge.FunctionBase
    {
        /// <summary>
        /// This holds the lazily created wrapper for GetDateFromString.
        /// </summary>
        private static GetDateFromStringFunction instance;

        public delegate void InvokeEventHandler(object sender, Microsoft.Dexterity.Bridge.FunctionEventArgs e);

        /// <summary>
        /// Handlers registered here are attached with AttachType.Before.
        /// </summary>
        public event InvokeEventHandler InvokeBeforeOriginal
        {
            add { AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.Before); }
            remove { RemoveEventHandler(value); }
        }

        /// <summary>
        /// Handlers registered here are attached with AttachType.After. Both events share one
        /// removal path.
        /// </summary>
        public event InvokeEventHandler InvokeAfterOriginal
        {
            add { AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.After); }
            remove { RemoveEventHandler(value); }
        }

        /// <summary>
        /// This constructor is private and empty, like the other wrappers in this file.
        /// </summary>
        private GetDateFromStringFunction()
        {
        }

        protected override Microsoft.Dexterity.Bridge.Script WrappedScript
        {
            // The script is resolved by name on every access, from the dictionary-level Functions
            // collection.
            get { return root.Dictionary.Functions["GetDateFromString"]; }
        }

        [global::System.CLSCompliant(false)]
        public static GetDateFromStringFunction _Instance
        {
            get
            {
                // The first read builds the wrapper and later reads reuse it.
                if (instance == null)
                {
                    instance = new GetDateFromStringFunction();
                }
                return instance;
            }
        }

        /// <summary>
        /// A FunctionEventArgs is built over the given args and returnValue for each handler call.
        /// </summary>
        protected override void FireInvokeEvent(Microsoft.Dexterity.Bridge.Argument[] args, Microsoft.Dexterity.Bridge.Argument returnValue, System.Delegate handler)
        {
            ((InvokeEventHandler)handler)(this, new Microsoft.Dexterity.Bridge.FunctionEventArgs(args, returnValue));
        }
    }

    /// <summary>
    /// Wrapper for the 'GetDictMessage' script. Its parameters are not known here, so it offers the invoke
    /// events only.
    /// </summary>
    public class GetDictMessageFunction : Microsoft.Dexterity.Bridge.FunctionBase
    {
        /// <summary>
        /// This holds the single wrapper for GetDictMessage. It is set on the first read of
        /// _Instance.
        /// </summary>
        private static GetDictMessageFunction instance;

        public delegate void InvokeEventHandler(object sender, Microsoft.Dexterity.Bridge.FunctionEventArgs e);

        public event InvokeEventHandler InvokeBeforeOriginal
        {
            // This event attaches with AttachType.Before.
            add { AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.Before); }
            remove { RemoveEventHandler(value); }
        }

        public event InvokeEventHandler InvokeAfterOriginal
        {
            // This event attaches with AttachType.After.
            add { AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.After); }
            remove { RemoveEventHandler(value); }
        }

        private GetDictMessageFunction()
        {
        }

        protected override Microsoft.Dexterity.Bridge.Script WrappedScript
        {
            // The lookup is by the exact name "GetDictMessage" and is repeated each time the
            // property is read.
            get { return root.Dictionary.Functions["GetDictMessage"]; }
        }

        [global::System.CLSCompliant(false)]
        public static GetDictMessageFunction _Instance
        {
            get
            {
                // The wrapper is created only on the first access, so handlers attached to it
                // persist between calls.
                if (instance == null)
                {
                    instance = new GetDictMessageFunction();
                }
                return instance;
            }
        }

        /// <summary>
        /// The handler gets this wrapper and the raw arguments, without any typed conversion.
        /// </summary>
        protected override void FireInvokeEvent(Microsoft.Dexterity.Bridge.Argument[] args, Microsoft.Dexterity.Bridge.Argument returnValue, System.Delegate handler)
        {
            ((InvokeEventHandler)handler)(this, new Microsoft.Dexterity.Bridge.FunctionEventArgs(args, returnValue));
        }
    }

    /// <summary>
    /// Wrapper for the 'GetExtenderView' script. Its parameters are not known here, so it offers the invoke
    /// events only.
    /// </summary>
    public class GetExtenderViewFunction : Microsoft.Dexterity.Bridge.FunctionBase
    {
        /// <summary>
        /// This is the cached wrapper for GetExtenderView, null until first requested.
        /// </summary>
        private static GetExtenderViewFunction instance;

        public delegate void InvokeEventHandler(object sender, Microsoft.Dexterity.Bridge.FunctionEventArgs e);

        public event InvokeEventHandler InvokeBeforeOriginal
        {
            // This attaches the handler with AttachType.Before.
            add { AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.Before); }
            remove { RemoveEventHandler(value); }
        }

        public event InvokeEventHandler InvokeAfterOriginal
        {
            // This attaches the handler with AttachType.After.
            add { AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.After); }
            remove { RemoveEventHandler(value); }
        }

        private GetExtenderViewFunction()
        {
        }

        protected override Microsoft.Dexterity.Bridge.Script WrappedScript
        {
            // The script is found by name in the dictionary-level Functions on each read.
            get { return root.Dictionary.Functions["GetExtenderView"]; }
        }

        [global::System.CLSCompliant(false)]
        public static GetExtenderViewFunction _Instance
        {
            get
            {
                // The first call creates the wrapper and later calls return that same one.
                if (instance == null)
                {
                    instance = new GetExtenderViewFunction();
                }
                return instance;
            }
        }

        /// <summary>
        /// The cast requires this class's own delegate type.
        /// </summary>
        protected override void FireInvokeEvent(Microsoft.Dexterity.Bridge.Argument[] args, Microsoft.Dexterity.Bridge.Argument returnValue, System.Delegate handler)
        {
            ((InvokeEventHandler)handler)(this, new Microsoft.Dexterity.Bridge.FunctionEventArgs(args, returnValue));
        }
    }

    /// <summary>
    /// Wrapper for the 'GetInstanceName' script. Its parameters are not known here, so it offers the invoke
    /// events only.
    /// </summary>
    public class GetInstanceNameFunction : Microsoft.Dexterity.Bridge.FunctionBase
    {
        /// <summary>
        /// This holds the single GetInstanceName wrapper.
        /// </summary>
        private static GetInstanceNameFunction instance;

        public delegate void InvokeEventHandler(object sender, Microsoft.Dexterity.Bridge.FunctionEventArgs e);

        public event InvokeEventHandler InvokeBeforeOriginal
        {
            // The attach type is Before.
            add { AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.Before); }
            remove { RemoveEventHandler(value); }
        }

        public event InvokeEventHandler InvokeAfterOriginal
        {
            // The attach type is After.
            add { AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.After); }
            remove { RemoveEventHandler(value); }
        }

        private GetInstanceNameFunction()
        {
        }

        protected override Microsoft.Dexterity.Bridge.Script WrappedScript
        {
            // The name is looked up afresh on each access.
            get { return root.Dictionary.Functions["GetInstanceName"]; }
        }

        [global::System.CLSCompliant(false)]
        public static GetInstanceNameFunction _Instance
        {
            get
            {
                // Creation happens only while instance is null.
                if (instance == null)
                {
                    instance = new GetInstanceNameFunction();
                }
                return instance;
            }
        }

        /// <summary>
        /// The handler receives the wrapper and the arguments unconverted.
        /// </summary>
        protected override void FireInvokeEvent(Microsoft.Dexterity.Bridge.Argument[] args, Microsoft.Dexterity.Bridge.Argument returnValue, System.Delegate handler)
        {
            ((InvokeEventHandler)handler)(this, new Microsoft.Dexterity.Bridge.FunctionEventArgs(args, returnValue));
        }
    }

    /// <summary>
    /// Wrapper for the 'IsExtenderSmartConnectView' script. Its parameters are not known here, so it offers the invoke
    /// events only.
    /// </summary>
    public class IsExtenderSmartConnectViewFunction : Microsoft.Dexterity.Bridge.FunctionBase
    {
        /// <summary>
        /// This holds the single IsExtenderSmartConnectView wrapper.
        /// </summary>
        private static IsExtenderSmartConnectViewFunction instance;

        public delegate void InvokeEventHandler(object sender, Microsoft.Dexterity.Bridge.FunctionEventArgs e);

        public event InvokeEventHandler InvokeBeforeOriginal
        {
            // The attach type is Before.
            add { AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.Before); }
            remove { RemoveEventHandler(value); }
        }

        public event InvokeEventHandler InvokeAfterOriginal
        {
            // The attach type is After.
            add { AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.After); }
            remove { RemoveEventHandler(value); }
        }

        private IsExtenderSmartConnectViewFunction()
        {
        }

        protected override Microsoft.Dexterity.Bridge.Script WrappedScript
        {
            // The dictionary-level Functions collection is searched by this name on each access.
            get { return root.Dictionary.Functions["IsExtenderSmartConnectView"]; }
        }

        [global::System.CLSCompliant(false)]
        public static IsExtenderSmartConnectViewFunction _Instance
        {
            get
            {
                // The wrapper is built once and then reused.
                if (instance == null)
                {
                    instance = new IsExtenderSmartConnectViewFunction();
                }
                return instance;
            }
        }

        /// <summary>
        /// The args and returnValue are passed through to FunctionEventArgs as given.
        /// </summary>
        protected override void FireInvokeEvent(Microsoft.Dexterity.Bridge.Argument[] args, Microsoft.Dexterity.Bridge.Argument returnValue, System.Delegate handler)
        {
            ((InvokeEventHandler)handler)(this, new Microsoft.Dexterity.Bridge.FunctionEventArgs(args, returnValue));
        }
    }

    /// <summary>
    /// Wrapper for the 'GetExtenderViewName' script. Its parameters are not known here, so it offers the invoke
    /// events only.
    /// </summary>
    public class GetExtenderViewNameFunction : Microsoft.Dexterity.Bridge.FunctionBase
    {
        /// <summary>
        /// This holds the single GetExtenderViewName wrapper.
        /// </summary>
        private static GetExtenderViewNameFunction instance;

        public delegate void InvokeEventHandler(object sender, Microsoft.Dexterity.Bridge.FunctionEventArgs e);

        public event InvokeEventHandler InvokeBeforeOriginal
        {
            // The attach type is Before.
            add { AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.Before); }
            remove { RemoveEventHandler(value); }
        }

        public event InvokeEventHandler InvokeAfterOriginal
        {
            // The attach type is After.
            add { AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.After); }
            remove { RemoveEventHandler(value); }
        }

        private GetExtenderViewNameFunction()
        {
        }

        protected override Microsoft.Dexterity.Bridge.Script WrappedScript
        {
            // The name is resolved in the dictionary-level Functions on every read.
            get { return root.Dictionary.Functions["GetExtenderViewName"]; }
        }

        [global::System.CLSCompliant(false)]
        public static GetExtenderViewNameFunction _Instance
        {
            get
            {
                // The wrapper is created on first access only.
                if (instance == null)
                {
                    instance = new GetExtenderViewNameFunction();
                }
                return instance;
            }
        }

        /// <summary>
        /// The handler type is checked by the cast, and the arguments are passed without
        /// conversion.
        /// </summary>
        protected override void FireInvokeEvent(Microsoft.Dexterity.Bridge.Argument[] args, Microsoft.Dexterity.Bridge.Argument returnValue, System.Delegate handler)
        {
            ((InvokeEventHandler)handler)(this, new Microsoft.Dexterity.Bridge.FunctionEventArgs(args, returnValue));
        }
    }
}
