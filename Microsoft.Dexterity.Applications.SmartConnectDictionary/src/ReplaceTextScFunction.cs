using Microsoft.Dexterity.Bridge;
using System;
using System.Collections.Generic;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    /// <summary>
    /// Dictionary function Replace_TextSC
    /// </summary>
    public class ReplaceTextScFunction : FunctionBase
    {
        /// <summary>
        /// Holds the one shared wrapper, created on first use.
        /// </summary>
        private static ReplaceTextScFunction instance;

        /// <summary>
            /// Internal constructor
        /// </summary>
        private ReplaceTextScFunction() { }

        /// <summary>
        /// Must match the dictionary function name "Replace_TextSC" exactly.
        /// </summary>
        protected override Script WrappedScript {
            get { return root.Dictionary.Functions["Replace_TextSC"]; }
        }

        /// <summary>
        /// Function singleton instance
        /// </summary>
        [CLSCompliant(false)]
        public static ReplaceTextScFunction _Instance
        {
            get
            {
                                // Creates the wrapper lazily. All callers share this instance.
                                if (instance == null)
                {
                    instance = new ReplaceTextScFunction();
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
                // There is no setter, so the value is always the empty string.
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
             // The handler must be an InvokeEventHandler, or the cast throws.
             InvokeEventHandler handlerCasted = (InvokeEventHandler)handler;
             handlerCasted(this, new InvokeEventArgs(args, returnValue));
         }

        /// <summary>
        /// Execute the function body.
        /// </summary>
        /// <seealso cref="microsoft.dexterity.applications.smartconnectdictionary.replace_textsc"/>
        /// <remarks>This overload is used when the return value and all arguments are not required to be modified by the callee.  (ByRef, not ByVal)  All arguments are Read-Only.</remarks>
        public string Invoke(FieldReadOnly<string> ItTarget, FieldReadOnly<string> IsStringToReplace, FieldReadOnly<string> IsReplaceWith)
        {
           // Slot 0 is the result and slots 1 to 3 are the target, the search text and the
           // replacement, in the script's parameter order.
           Argument[] args = new Argument[4];
           // Starts as null, so the result is null if the script does not set it.
           Field<string> rtResult = (string)null;
           args[0] = PrimitiveToArgument(rtResult);
           args[1] = PrimitiveToArgument(ItTarget);
           args[2] = PrimitiveToArgument(IsStringToReplace);
           args[3] = PrimitiveToArgument(IsReplaceWith);
           WrappedScript.Invoke(args, InvokeOptions.Standard);
           // The result is copied back only when the field is not anchored. A null value casts to
           // null.
           if (!rtResult.IsAnchored) rtResult.Value = (System.String)args[0].Value;
            return rtResult;
        }

        /// <summary>
        /// The InvokeBeforeOriginal or InvokeAfterOriginal event argument passed when an cancel event fires.
        /// </summary>
        public class InvokeEventArgs : FunctionEventArgs
        {
            private string _RtResult;
            private string _ItTarget;
            private string _IsStringToReplace;
            private string _IsReplaceWith;

            /// <summary>
            /// Internal constructor
            /// </summary>
            /// <param name="args">Function arguments, including input arguments and out arguments</param>
            /// <param name="returnValue">The return value argument</param>
            internal InvokeEventArgs(Argument[] args, Argument returnValue) : base(args, returnValue)
            {
                // String conversion passes null through, so the result and the inputs can be null.
                _RtResult = (System.String) Convert.ChangeType(returnValue.Value, typeof(System.String));
                // The return value sits in its own argument, so the target is read from args[0].
                _ItTarget = (System.String) Convert.ChangeType(args[0].Value, typeof(System.String));
                _IsStringToReplace = (System.String) Convert.ChangeType(args[1].Value, typeof(System.String));
                _IsReplaceWith = (System.String) Convert.ChangeType(args[2].Value, typeof(System.String));
            }

            /// <summary>
            /// Gets or sets the sRTRTResult
                    /// </summary>
                    public virtual string result
                    {
                        get { return _RtResult; }
                        set
                        {
                            // Writes through to the return argument, so a handler can replace the
                            // script's result.
                            _RtResult = value;
                            _returnValue.Value = value;
                        }
                    }

                    /// <summary>
                    /// Gets the sITTarget
                    /// </summary>
                    public virtual string inParam1
                    {
                        // The input values are a snapshot taken when the event args were built and
                        // cannot be changed through the event.
                        get { return _ItTarget; }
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
            // Removal matches by handler only.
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
