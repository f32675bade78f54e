using Microsoft.Dexterity.Bridge;
using System;
using System.Collections.Generic;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    /// <summary>
    /// Dictionary function Product_In_SET_File
    /// </summary>
    public class ProductInSetFileFunction : FunctionBase
    {
        /// <summary>
        /// Holds the one shared wrapper. It is created on the first read of _Instance.
        /// </summary>
        private static ProductInSetFileFunction instance;

        /// <summary>
            /// Internal constructor
        /// </summary>
        private ProductInSetFileFunction() { }

        /// <summary>
        /// The name is looked up on each access and must match the dictionary function exactly.
        /// </summary>
        protected override Script WrappedScript {
            get { return root.Dictionary.Functions["Product_In_SET_File"]; }
        }

        /// <summary>
        /// Function singleton instance
        /// </summary>
        [CLSCompliant(false)]
        public static ProductInSetFileFunction _Instance
        {
            get
            {
                                // Creates the wrapper lazily. All callers share this instance, its
                                // properties and its subscriptions.
                                if (instance == null)
                {
                    instance = new ProductInSetFileFunction();
                }
                return instance;
            }
        }

        private Dictionary<string, string> userProperties;
        /// <summary>
        /// Gets a dictionary containing user-editable metadata about the function.
        /// </summary>
        /// <value></value>
        public Dictionary<string, string> UserProperties
        {
            get
            {
                // The dictionary is built once on first read and then shared, so the getter never
                // returns null.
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
                // There is no setter, so the value is always the empty string and never null.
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
             // Throws InvalidCastException for any delegate that is not an InvokeEventHandler.
             InvokeEventHandler handlerCasted = (InvokeEventHandler)handler;
             handlerCasted(this, new InvokeEventArgs(args, returnValue));
         }

        /// <summary>
        /// Execute the function body.
        /// </summary>
        /// <seealso cref="microsoft.dexterity.applications.smartconnectdictionary.productinsetfile"/>
        /// <remarks>This overload is used when the return value and all arguments are not required to be modified by the callee.  (ByRef, not ByVal)  All arguments are Read-Only.</remarks>
        public bool Invoke(FieldReadOnly<short> IiProductId)
        {
           // Two slots: index 0 holds the return value and index 1 holds the product id.
           Argument[] args = new Argument[2];
           // Defaults to false before the script assigns the result.
           Field<bool> rbInSetFile = false;
           args[0] = PrimitiveToArgument(rbInSetFile);
           args[1] = PrimitiveToArgument(IiProductId);
           WrappedScript.Invoke(args, InvokeOptions.Standard);
           // The result is copied back only when the field is not anchored. The unboxing throws if
           // the value is null or not a Boolean.
           if (!rbInSetFile.IsAnchored) rbInSetFile.Value = (System.Boolean)args[0].Value;
            return rbInSetFile;
        }

        /// <summary>
        /// The InvokeBeforeOriginal or InvokeAfterOriginal event argument passed when an cancel event fires.
        /// </summary>
        public class InvokeEventArgs : FunctionEventArgs
        {
            private bool _RbInSetFile;
            private short _IiProductId;

            /// <summary>
            /// Internal constructor
            /// </summary>
            /// <param name="args">Function arguments, including input arguments and out arguments</param>
            /// <param name="returnValue">The return value argument</param>
            internal InvokeEventArgs(Argument[] args, Argument returnValue) : base(args, returnValue)
            {
                // The return value is read from returnValue, so the product id comes from args[0].
                // A null value throws InvalidCastException when converted to bool.
                _RbInSetFile = (System.Boolean) Convert.ChangeType(returnValue.Value, typeof(System.Boolean));
                // The id must fit in 16 bits (-32768 to 32767) or the conversion throws
                // OverflowException.
                _IiProductId = (System.Int16) Convert.ChangeType(args[0].Value, typeof(System.Int16));
            }

            /// <summary>
            /// Gets or sets the bRBRBInSetFile
                    /// </summary>
                    public virtual bool result
                    {
                        get { return _RbInSetFile; }
                        set
                        {
                            // Writes through to the return argument so that a handler can override
                            // the script's answer.
                            _RbInSetFile = value;
                            _returnValue.Value = value;
                        }
                    }

                    /// <summary>
                    /// Gets the iIIProductId
                    /// </summary>
                    public virtual short inParam1
                    {
                        // This is a snapshot taken when the event args were built, so changing it
                        // would not affect the call.
                        get { return _IiProductId; }
                    }
                }

        /// <summary>
        /// Event handler type for both InvokeBeforeOriginal and InvokeAfterOriginal events
        /// </summary>
        public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);

        /// <summary>
        /// Runs the handler before the dictionary script.
        /// </summary>
        public event InvokeEventHandler InvokeBeforeOriginal
        {
            add { AddEventHandler(value, AttachType.InvokeBeforeOriginal); }
            // Removal matches by handler only, without the attach type.
            remove { RemoveEventHandler(value); }
        }

        /// <summary>
        /// Runs the handler after the script, when result holds the script's value.
        /// </summary>
        public event InvokeEventHandler InvokeAfterOriginal
        {
            add { AddEventHandler(value, AttachType.InvokeAfterOriginal); }
            remove { RemoveEventHandler(value); }
        }
        }
    }
