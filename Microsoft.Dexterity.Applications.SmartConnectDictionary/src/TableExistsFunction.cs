using Microsoft.Dexterity.Bridge;
using System;
using System.Collections.Generic;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    /// <summary>
    /// Dictionary function TableExists
    /// </summary>
    public class TableExistsFunction : FunctionBase
    {
        /// <summary>
        /// Holds the one shared wrapper, created on the first read of _Instance.
        /// </summary>
        private static TableExistsFunction instance;

        /// <summary>
            /// Internal constructor
        /// </summary>
        private TableExistsFunction() { }

        /// <summary>
        /// The name is resolved on each access and must match the dictionary function exactly.
        /// </summary>
        protected override Script WrappedScript {
            get { return root.Dictionary.Functions["TableExists"]; }
        }

        /// <summary>
        /// Function singleton instance
        /// </summary>
        [CLSCompliant(false)]
        public static TableExistsFunction _Instance
        {
            get
            {
                                // Creates the wrapper lazily. All callers share this instance and
                                // its subscriptions.
                                if (instance == null)
                {
                    instance = new TableExistsFunction();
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
                // Built once on first read and then shared, so the getter never returns null.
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
                // There is no setter, so the value always remains the empty string.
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
             // Throws InvalidCastException if the handler is of another delegate type.
             InvokeEventHandler handlerCasted = (InvokeEventHandler)handler;
             handlerCasted(this, new InvokeEventArgs(args, returnValue));
         }

        /// <summary>
        /// Execute the function body.
        /// </summary>
        /// <seealso cref="microsoft.dexterity.applications.smartconnectdictionary.tableexists"/>
        /// <remarks>This overload is used when the return value and all arguments are not required to be modified by the callee.  (ByRef, not ByVal)  All arguments are Read-Only.</remarks>
        public bool Invoke(FieldReadOnly<short> IiProductId, FieldReadOnly<string> IsTableTechnicalName)
        {
           // Slot 0 is the result, slot 1 is the product id and slot 2 is the table's technical
           // name.
           Argument[] args = new Argument[3];
           // Defaults to false until the script assigns the result.
           Field<bool> rbTableExists = false;
           args[0] = PrimitiveToArgument(rbTableExists);
           args[1] = PrimitiveToArgument(IiProductId);
           args[2] = PrimitiveToArgument(IsTableTechnicalName);
           WrappedScript.Invoke(args, InvokeOptions.Standard);
           // The result is copied back only when the field is not anchored. Unboxing throws if the
           // value is null or not a Boolean.
           if (!rbTableExists.IsAnchored) rbTableExists.Value = (System.Boolean)args[0].Value;
            return rbTableExists;
        }

        /// <summary>
        /// The InvokeBeforeOriginal or InvokeAfterOriginal event argument passed when an cancel event fires.
        /// </summary>
        public class InvokeEventArgs : FunctionEventArgs
        {
            private bool _RbTableExists;
            private short _IiProductId;
            private string _IsTableTechnicalName;

            /// <summary>
            /// Internal constructor
            /// </summary>
            /// <param name="args">Function arguments, including input arguments and out arguments</param>
            /// <param name="returnValue">The return value argument</param>
            internal InvokeEventArgs(Argument[] args, Argument returnValue) : base(args, returnValue)
            {
                // A null return value throws InvalidCastException when converted to bool.
                _RbTableExists = (System.Boolean) Convert.ChangeType(returnValue.Value, typeof(System.Boolean));
                // The return value sits in its own argument, so the product id is read from
                // args[0]. It must fit in -32768 to 32767 or the conversion throws
                // OverflowException.
                _IiProductId = (System.Int16) Convert.ChangeType(args[0].Value, typeof(System.Int16));
                // A null table name converts to null rather than throwing.
                _IsTableTechnicalName = (System.String) Convert.ChangeType(args[1].Value, typeof(System.String));
            }

            /// <summary>
            /// Gets or sets the bRBRBTableExists
                    /// </summary>
                    public virtual bool result
                    {
                        get { return _RbTableExists; }
                        set
                        {
                            // Also writes to the return argument, so a handler can override
                            // whether the table is reported as existing.
                            _RbTableExists = value;
                            _returnValue.Value = value;
                        }
                    }

                    /// <summary>
                    /// Gets the iIIProductId
                    /// </summary>
                    public virtual short inParam1
                    {
                        // The input values are captured when the event args are built and cannot
                        // be changed through the event.
                        get { return _IiProductId; }
                    }

                    /// <summary>
                    /// Gets the sISTableTechnicalName
                    /// </summary>
                    public virtual string inParam2
                    {
                        get { return _IsTableTechnicalName; }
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
            // Removal does not take the attach type and matches by handler.
            remove { RemoveEventHandler(value); }
        }

        /// <summary>
        /// Runs the handler after the script, when result holds the script's answer.
        /// </summary>
        public event InvokeEventHandler InvokeAfterOriginal
        {
            add { AddEventHandler(value, AttachType.InvokeAfterOriginal); }
            remove { RemoveEventHandler(value); }
        }
        }
    }
