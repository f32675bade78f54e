using Microsoft.Dexterity.Bridge;
using System;
using System.Collections.Generic;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    /// <summary>
    /// Dictionary function Replace_String
    /// </summary>
    public class ReplaceStringFunction_ : FunctionBase
    {
        /// <summary>
        /// Holds the one shared wrapper, created on the first read of _Instance.
        /// </summary>
        private static ReplaceStringFunction_ instance;

        /// <summary>
            /// Internal constructor
        /// </summary>
        private ReplaceStringFunction_() { }

        /// <summary>
        /// Looks up "Replace_String" by exact name. This is a different dictionary function from
        /// "ReplaceString".
        /// </summary>
        protected override Script WrappedScript {
            get { return root.Dictionary.Functions["Replace_String"]; }
        }

        /// <summary>
        /// Function singleton instance
        /// </summary>
        [CLSCompliant(false)]
        public static ReplaceStringFunction_ _Instance
        {
            get
            {
                                // Creates the wrapper lazily. Every caller then shares this
                                // instance and its subscriptions.
                                if (instance == null)
                {
                    instance = new ReplaceStringFunction_();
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
                // Created once on first read and then shared, so the getter never returns null.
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
             // Throws InvalidCastException for any delegate that is not an InvokeEventHandler.
             InvokeEventHandler handlerCasted = (InvokeEventHandler)handler;
             handlerCasted(this, new InvokeEventArgs(args, returnValue));
         }

        /// <summary>
        /// Execute the function body.
        /// </summary>
        /// <seealso cref="microsoft.dexterity.applications.smartconnectdictionary.replace_string"/>
        /// <remarks>This overload is used when the return value and all arguments are not required to be modified by the callee.  (ByRef, not ByVal)  All arguments are Read-Only.</remarks>
        public string Invoke(FieldReadOnly<string> IsTarget, FieldReadOnly<string> IsStringToReplace, FieldReadOnly<string> IsReplaceWith)
        {
           // Slot 0 is the result and slots 1 to 3 are the target, the search text and the
           // replacement. The order must match the script's parameters.
           Argument[] args = new Argument[4];
           // Starts as null, so the result is null unless the script assigns it.
           Field<string> rsResult = (string)null;
           args[0] = PrimitiveToArgument(rsResult);
           args[1] = PrimitiveToArgument(IsTarget);
           args[2] = PrimitiveToArgument(IsStringToReplace);
           args[3] = PrimitiveToArgument(IsReplaceWith);
           WrappedScript.Invoke(args, InvokeOptions.Standard);
           // The result is copied back only when the field is not anchored. A null value casts to
           // null without throwing.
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
                // A null value converts to null for string targets, so every string here may be
                // null.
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
                            // Also updates the return argument, so a handler's text replaces the
                            // script's result.
                            _RsResult = value;
                            _returnValue.Value = value;
                        }
                    }

                    /// <summary>
                    /// Gets the sISTarget
                    /// </summary>
                    public virtual string inParam1
                    {
                        // The input values are captured when the event args are built and are
                        // read-only.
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
            // Removal does not distinguish the attach type.
            remove { RemoveEventHandler(value); }
        }

        /// <summary>
        /// Runs the handler after the script, when result holds its output.
        /// </summary>
        public event InvokeEventHandler InvokeAfterOriginal
        {
            add { AddEventHandler(value, AttachType.InvokeAfterOriginal); }
            remove { RemoveEventHandler(value); }
        }
        }
    }
