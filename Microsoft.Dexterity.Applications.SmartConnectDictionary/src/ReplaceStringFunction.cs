using Microsoft.Dexterity.Bridge;
using System;
using System.Collections.Generic;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    /// <summary>
    /// Dictionary function ReplaceString
    /// </summary>
    public class ReplaceStringFunction : FunctionBase
    {
        /// <summary>
        /// Holds the one shared wrapper, created on the first read of _Instance.
        /// </summary>
        private static ReplaceStringFunction instance;

        /// <summary>
            /// Internal constructor
        /// </summary>
        private ReplaceStringFunction() { }

        /// <summary>
        /// Looks up "ReplaceString" by exact name. This is a different dictionary function from
        /// "Replace_String", which has its own wrapper.
        /// </summary>
        protected override Script WrappedScript {
            get { return root.Dictionary.Functions["ReplaceString"]; }
        }

        /// <summary>
        /// Function singleton instance
        /// </summary>
        [CLSCompliant(false)]
        public static ReplaceStringFunction _Instance
        {
            get
            {
                                // Creates the wrapper lazily. Every caller then shares this
                                // instance and its subscriptions.
                                if (instance == null)
                {
                    instance = new ReplaceStringFunction();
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
                // The dictionary is created once and returned on every later read, so it is never
                // null.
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
             // The handler must be an InvokeEventHandler, or the cast throws InvalidCastException.
             InvokeEventHandler handlerCasted = (InvokeEventHandler)handler;
             handlerCasted(this, new InvokeEventArgs(args, returnValue));
         }

        /// <summary>
        /// Execute the function body.
        /// </summary>
        /// <seealso cref="microsoft.dexterity.applications.smartconnectdictionary.replacestring"/>
        /// <remarks>This overload is used when the return value and all arguments are not required to be modified by the callee.  (ByRef, not ByVal)  All arguments are Read-Only.</remarks>
        public string Invoke(FieldReadOnly<string> IsTarget, FieldReadOnly<string> IsStringToReplace, FieldReadOnly<string> IsReplaceWith)
        {
           // Slot 0 is the result and slots 1 to 3 are the target, the search text and the
           // replacement, in that order. Swapping them changes which text gets replaced.
           Argument[] args = new Argument[4];
           // Starts as null, so the result is null unless the script writes a value.
           Field<string> rsResult = (string)null;
           args[0] = PrimitiveToArgument(rsResult);
           args[1] = PrimitiveToArgument(IsTarget);
           args[2] = PrimitiveToArgument(IsStringToReplace);
           args[3] = PrimitiveToArgument(IsReplaceWith);
           WrappedScript.Invoke(args, InvokeOptions.Standard);
           // The result is copied back only when the field is not anchored. A null in args[0]
           // casts to null rather than throwing.
           if (!rsResult.IsAnchored) rsResult.Value = (System.String)args[0].Value;
            return rsResult;
        }

        /// <summary>
        /// The InvokeBeforeOriginal or InvokeAfterOriginal event argument passed when an cancel event fires.
        /// </summary>
        public class InvokeEventArgs : FunctionEventArgs
        {
            private string _RsResult;
            private string _IsTarget;
            private string _IsStringToReplace;
            private string _IsReplaceWith;

            /// <summary>
            /// Internal constructor
            /// </summary>
            /// <param name="args">Function arguments, including input arguments and out arguments</param>
            /// <param name="returnValue">The return value argument</param>
            internal InvokeEventArgs(Argument[] args, Argument returnValue) : base(args, returnValue)
            {
                // Convert.ChangeType returns null for a null value when the target is a string, so
                // the result and the inputs may be null.
                _RsResult = (System.String) Convert.ChangeType(returnValue.Value, typeof(System.String));
                // The return value sits in its own argument, so the target is read from args[0].
                _IsTarget = (System.String) Convert.ChangeType(args[0].Value, typeof(System.String));
                _IsStringToReplace = (System.String) Convert.ChangeType(args[1].Value, typeof(System.String));
                _IsReplaceWith = (System.String) Convert.ChangeType(args[2].Value, typeof(System.String));
            }

            /// <summary>
            /// Gets or sets the sRSRSResult
                    /// </summary>
                    public virtual string result
                    {
                        get { return _RsResult; }
                        set
                        {
                            // Also writes to the return argument, so a handler's replacement text
                            // becomes the function's result.
                            _RsResult = value;
                            _returnValue.Value = value;
                        }
                    }

                    /// <summary>
                    /// Gets the sISTarget
                    /// </summary>
                    public virtual string inParam1
                    {
                        // The input values are fixed when the event args are built and cannot be
                        // changed through the event.
                        get { return _IsTarget; }
                    }

                    /// <summary>
                    /// Gets the sISStringToReplace
                    /// </summary>
                    public virtual string inParam2
                    {
                        get { return _IsStringToReplace; }
                    }

                    /// <summary>
                    /// Gets the sISReplaceWith
                    /// </summary>
                    public virtual string inParam3
                    {
                        get { return _IsReplaceWith; }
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
            // Removal ignores the attach type and matches by handler.
            remove { RemoveEventHandler(value); }
        }

        /// <summary>
        /// Runs the handler after the script, when result holds the replaced text.
        /// </summary>
        public event InvokeEventHandler InvokeAfterOriginal
        {
            add { AddEventHandler(value, AttachType.InvokeAfterOriginal); }
            remove { RemoveEventHandler(value); }
        }
        }
    }
