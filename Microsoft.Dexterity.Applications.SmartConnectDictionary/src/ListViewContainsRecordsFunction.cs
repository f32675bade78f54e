using Microsoft.Dexterity.Bridge;
using System;
using System.Collections.Generic;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    /// <summary>
    /// Dictionary function ListViewContainsRecords
    /// </summary>
    public class ListViewContainsRecordsFunction : FunctionBase
    {
        /// <summary>
        /// Holds the one shared wrapper. It is created on the first read of _Instance and kept for
        /// the life of the process.
        /// </summary>
        private static ListViewContainsRecordsFunction instance;

        /// <summary>
            /// Internal constructor
        /// </summary>
        private ListViewContainsRecordsFunction() { }

        /// <summary>
        /// The script is looked up by name on every access. The string must match the dictionary
        /// function name exactly, or the lookup cannot find it.
        /// </summary>
        protected override Script WrappedScript {
            get { return root.Dictionary.Functions["ListViewContainsRecords"]; }
        }

        /// <summary>
        /// Function singleton instance
        /// </summary>
        [CLSCompliant(false)]
        public static ListViewContainsRecordsFunction _Instance
        {
            // Creates the wrapper lazily on first use. Every caller then shares this instance and
            // its UserProperties and event subscriptions.
            get
            {
                                if (instance == null)
                {
                    instance = new ListViewContainsRecordsFunction();
                }
                return instance;
            }
        }

        /// <summary>
        /// Starts as null and is created by the getter, so callers never see null.
        /// </summary>
        private Dictionary<string, string> userProperties;
        /// <summary>
        /// Gets a dictionary containing user-editable metadata about the function.
        /// </summary>
        /// <value></value>
        public Dictionary<string, string> UserProperties
        {
            get
            {
                // The empty dictionary is built on first read and the same object is returned
                // afterwards, so entries added by one caller are visible to all callers of this
                // singleton.
                if (userProperties == null)
                {
                    userProperties = new Dictionary<string, string>();
                }
                return userProperties;
            }
        }

        private string documentation;
        /// <summary>
        /// Gets user-editable documentation about the function.
        /// </summary>
        /// <value></value>
        public string Documentation
        {
            get
            {
                // There is no setter, so this always stays the empty string. Callers can rely on a
                // non-null value.
                if (documentation == null)
                {
                    documentation = "";
                }
                return documentation;
            }
        }

        /// <summary>
        /// Dispatches a non-generic event to a strongly typed event handler.
        /// </summary>
        /// <param name="args">Function arguments, including input arguments and out arguments</param>
        /// <param name="returnValue">The return value argument</param>
        /// <param name="handler">The strongly typed handler to dispatch to</param>
        protected override void FireInvokeEvent(Argument[] args, Argument returnValue, Delegate handler)
         {
             // Throws InvalidCastException if a handler of any other delegate type reaches here.
             // Only the two events below register handlers.
             InvokeEventHandler handlerCasted = (InvokeEventHandler)handler;
             handlerCasted(this, new InvokeEventArgs(args, returnValue));
         }

        /// <summary>
        /// Execute the function body.
        /// </summary>
        /// <seealso cref="microsoft.dexterity.applications.smartconnectdictionary.listviewcontainsrecords"/>
        /// <remarks>This overload is used when the return value and all arguments are not required to be modified by the callee.  (ByRef, not ByVal)  All arguments are Read-Only.</remarks>
        public bool Invoke(FieldReadOnly<short> IiProduct, FieldReadOnly<string> IsForm, FieldReadOnly<string> IsWindow, FieldReadOnly<string> IsListview)
        {
           // Slot 0 carries the return value and slots 1 to 4 carry the inputs in the script's
           // parameter order. The array length is the input count plus one.
           Argument[] args = new Argument[5];
           // Starts as false so the return slot has a defined value before the script runs.
           Field<bool> rbContainsRecords = false;
           args[0] = PrimitiveToArgument(rbContainsRecords);
           args[1] = PrimitiveToArgument(IiProduct);
           args[2] = PrimitiveToArgument(IsForm);
           args[3] = PrimitiveToArgument(IsWindow);
           args[4] = PrimitiveToArgument(IsListview);
           // The script runs synchronously, so args[0] holds the script's result once this call
           // returns.
           WrappedScript.Invoke(args, InvokeOptions.Standard);
           // The result is copied back only when the field is not anchored; otherwise the field's
           // own value is returned unchanged. Unboxing throws if args[0].Value is null or is not a
           // Boolean.
           if (!rbContainsRecords.IsAnchored) rbContainsRecords.Value = (System.Boolean)args[0].Value;
            return rbContainsRecords;
        }

        /// <summary>
        /// The InvokeBeforeOriginal or InvokeAfterOriginal event argument passed when an cancel event fires.
        /// </summary>
        public class InvokeEventArgs : FunctionEventArgs
        {
            private bool _RbContainsRecords;
            private short _IiProduct;
            private string _IsForm;
            private string _IsWindow;
            private string _IsListview;

            /// <summary>
            /// Internal constructor
            /// </summary>
            /// <param name="args">Function arguments, including input arguments and out arguments</param>
            /// <param name="returnValue">The return value argument</param>
            internal InvokeEventArgs(Argument[] args, Argument returnValue) : base(args, returnValue)
            {
                // The return value comes from its own argument, so the inputs are read from args
                // starting at index 0. Convert.ChangeType throws InvalidCastException on null when
                // converting to a value type.
                _RbContainsRecords = (System.Boolean) Convert.ChangeType(returnValue.Value, typeof(System.Boolean));
                // The product number is a 16-bit value, so it must lie in -32768 to 32767 or the
                // conversion throws OverflowException.
                _IiProduct = (System.Int16) Convert.ChangeType(args[0].Value, typeof(System.Int16));
                // For string targets, a null value converts to null, so the string inputs below
                // can be null.
                _IsForm = (System.String) Convert.ChangeType(args[1].Value, typeof(System.String));
                _IsWindow = (System.String) Convert.ChangeType(args[2].Value, typeof(System.String));
                _IsListview = (System.String) Convert.ChangeType(args[3].Value, typeof(System.String));
            }

            /// <summary>
            /// Gets or sets the bRBRBContainsRecords
                    /// </summary>
                    public virtual bool result
                    {
                        get { return _RbContainsRecords; }
                        set
                        {
                            // Sets both the cached copy and the underlying return argument, so a
                            // handler's change reaches the value the script returns.
                            _RbContainsRecords = value;
                            _returnValue.Value = value;
                        }
                    }

                    /// <summary>
                    /// Gets the iIIProduct
                    /// </summary>
                    public virtual short inParam1
                    {
                        // The inputs are captured when the event args are built and are read-only,
                        // so a handler cannot change what the script receives.
                        get { return _IiProduct; }
                    }

                    /// <summary>
                    /// Gets the sISForm
                    /// </summary>
                    public virtual string inParam2
                    {
                        get { return _IsForm; }
                    }

                    /// <summary>
                    /// Gets the sISWindow
                    /// </summary>
                    public virtual string inParam3
                    {
                        get { return _IsWindow; }
                    }

                    /// <summary>
                    /// Gets the sISListview
                    /// </summary>
                    public virtual string inParam4
                    {
                        get { return _IsListview; }
                    }
                }

        /// <summary>
        /// Event handler type for both InvokeBeforeOriginal and InvokeAfterOriginal events
        /// </summary>
        public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);

        /// <summary>
        /// Registering a handler here attaches it to run before the dictionary script.
        /// </summary>
        public event InvokeEventHandler InvokeBeforeOriginal
        {
            add { AddEventHandler(value, AttachType.InvokeBeforeOriginal); }
            // Removal does not take the attach type, so the same handler is detached by handler
            // identity alone.
            remove { RemoveEventHandler(value); }
        }

        /// <summary>
        /// Registering a handler here attaches it to run after the dictionary script, when result
        /// reflects the script's output.
        /// </summary>
        public event InvokeEventHandler InvokeAfterOriginal
        {
            add { AddEventHandler(value, AttachType.InvokeAfterOriginal); }
            remove { RemoveEventHandler(value); }
        }
        }
    }
