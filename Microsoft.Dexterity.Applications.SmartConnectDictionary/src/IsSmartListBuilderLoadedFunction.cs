using Microsoft.Dexterity.Bridge;
using System;
using System.Collections.Generic;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    /// <summary>
    /// Dictionary function IsSmartListBuilderLoaded
    /// </summary>
    public class IsSmartListBuilderLoadedFunction : FunctionBase
    {
        /// <summary>
        /// Holds the one shared wrapper, created on first use.
        /// </summary>
        private static IsSmartListBuilderLoadedFunction instance;

        /// <summary>
            /// Internal constructor
        /// </summary>
        private IsSmartListBuilderLoadedFunction() { }

        /// <summary>
        /// Must match the dictionary function name exactly. It is resolved on each access.
        /// </summary>
        protected override Script WrappedScript {
            get { return root.Dictionary.Functions["IsSmartListBuilderLoaded"]; }
        }

        /// <summary>
        /// Function singleton instance
        /// </summary>
        [CLSCompliant(false)]
        public static IsSmartListBuilderLoadedFunction _Instance
        {
            get
            {
                                // Creates the wrapper lazily. Every caller then shares this
                                // instance.
                                if (instance == null)
                {
                    instance = new IsSmartListBuilderLoadedFunction();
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
             // Throws InvalidCastException if the handler has a different delegate type.
             InvokeEventHandler handlerCasted = (InvokeEventHandler)handler;
             handlerCasted(this, new InvokeEventArgs(args, returnValue));
         }

        /// <summary>
        /// Execute the function body.
        /// </summary>
        /// <seealso cref="microsoft.dexterity.applications.smartconnectdictionary.issmartlistbuilderloaded"/>
        public bool Invoke()
        {
           // The function takes no inputs, so the single slot only carries the return value.
           Argument[] args = new Argument[1];
           // Defaults to false until the script assigns the result.
           Field<bool> rbInSetFile = false;
           args[0] = PrimitiveToArgument(rbInSetFile);
           WrappedScript.Invoke(args, InvokeOptions.Standard);
           // The result is copied back only when the field is not anchored. Unboxing throws if the
           // value is null or not a Boolean.
           if (!rbInSetFile.IsAnchored) rbInSetFile.Value = (System.Boolean)args[0].Value;
            return rbInSetFile;
        }

        /// <summary>
        /// The InvokeBeforeOriginal or InvokeAfterOriginal event argument passed when an cancel event fires.
        /// </summary>
        public class InvokeEventArgs : FunctionEventArgs
        {
            private bool _RbInSetFile;

            /// <summary>
            /// Internal constructor
            /// </summary>
            /// <param name="args">Function arguments, including input arguments and out arguments</param>
            /// <param name="returnValue">The return value argument</param>
            internal InvokeEventArgs(Argument[] args, Argument returnValue) : base(args, returnValue)
            {
                // Only the return value exists. A null value throws InvalidCastException when
                // converted to bool.
                _RbInSetFile = (System.Boolean) Convert.ChangeType(returnValue.Value, typeof(System.Boolean));
            }

            /// <summary>
            /// Gets or sets the bRBRBInSetFile
                    /// </summary>
                    public virtual bool result
                    {
                        get { return _RbInSetFile; }
                        set
                        {
                            // Writes through to the return argument, so a handler can change the
                            // answer the caller receives.
                            _RbInSetFile = value;
                            _returnValue.Value = value;
                        }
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
        /// Runs the handler after the script, when result holds the script's answer.
        /// </summary>
        public event InvokeEventHandler InvokeAfterOriginal
        {
            add { AddEventHandler(value, AttachType.InvokeAfterOriginal); }
            remove { RemoveEventHandler(value); }
        }
        }
    }
