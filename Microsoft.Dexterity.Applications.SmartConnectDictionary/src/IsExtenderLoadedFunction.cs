namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    using System;
    using System.Collections.Generic;
    using Microsoft.Dexterity.Bridge;
    #region FunctionWrapper
    /// <summary>
    /// Provides a wrapper around the <c>IsExtenderLoaded</c> function.
    /// </summary>
    public class IsExtenderLoadedFunction : FunctionBase
    {
        /// <summary>
        /// Signature for handling the <c>OnInvoke</c> event.
        /// </summary>
        /// <param name="sender">The object that generated the event.</param>
        /// <param name="e">Arguments passed in by caller.</param>
        public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);

        /// <summary>
        /// Raised before the wrapped function is executed.
        /// </summary>
		public event InvokeEventHandler InvokeBeforeOriginal
		{
			// Handlers added here run before the host script executes.
			add { AddEventHandler(value, AttachType.Before); }
			remove { RemoveEventHandler(value); }
		}

        /// <summary>
        /// Raised after the wrapped function is executed.
        /// </summary>
		public event InvokeEventHandler InvokeAfterOriginal
		{
			// Handlers added here run after the script, once its result is known.
			add { AddEventHandler(value, AttachType.After); }			
			remove { RemoveEventHandler(value); }
		}

        // Singleton instance
        private static IsExtenderLoadedFunction instance;

        // public property to access the singleton instance
        [CLSCompliant(false)]
        public static IsExtenderLoadedFunction _Instance
        {
            get
            {
                // The instance is created on first access and shared afterwards, so handlers
                // persist between calls.
                if (instance == null)
                    instance = new IsExtenderLoadedFunction();
                return instance;
            }
        }

        // constructor (private prevents other instances)
        private IsExtenderLoadedFunction()
        {
        }


        // Reference to the underlying Dex script
        protected override Script WrappedScript { get { return root.Dictionary.Functions["IsExtenderLoaded"]; } }


        // Storage for user properties
        private Dictionary<string, string> userProperties;
        public Dictionary<string, string> UserProperties
        {
            get
            {
                // The dictionary is created lazily, so this property never returns null.
                if (userProperties == null)
                {
                    userProperties = new Dictionary<string, string>();
                }
                return userProperties;
            }
        }


        // Storage for the script documentation
        private string documentation;
        public string Documentation {
            get
            {
                // An unset documentation value reads as an empty string.
                if (documentation == null)
                {
                    documentation = "";
                }
                return documentation;
            }
        }


        /// <summary>
        /// Fires the delegates to handle the Invoke event.
        /// </summary>
        protected override void FireInvokeEvent(Argument[] args, Argument returnValue, Delegate handler)
        {
            // The cast succeeds only because the accessors accept nothing but InvokeEventHandler.
            InvokeEventHandler handlerFunc = (InvokeEventHandler)handler;

            InvokeEventArgs eventArgs = new InvokeEventArgs(args, returnValue);
            handlerFunc(this, eventArgs);
		}


        /// <summary>
        /// Provides arguments for handling the <c>IsExtenderLoadedFunction.Invoke</c> event.
        /// </summary>
        public class InvokeEventArgs : FunctionEventArgs
        {
            private bool _RbInSetFile;
            /// <summary>Returns type <c>bool</c></summary>
            public virtual bool result
            {
                // call-by-result argument
                get { return _RbInSetFile; }
                // Setting the result also writes through to the return argument, so a handler's
                // override reaches Invoke's caller.
                set { _RbInSetFile = value; _returnValue.Value = value; }
            }


			/// <summary>
			/// The script takes no inputs, so only the return value is read here.
			/// </summary>
			internal InvokeEventArgs(Argument[] args, Argument returnValue) :
				base(args, returnValue)
			{
				_RbInSetFile = (bool)Convert.ChangeType(returnValue.Value, typeof(bool));
			}
        }

        /// <summary>
        /// Invokes the <c>IsExtenderLoaded</c> Dexterity script wrapped by this class.
        /// </summary>
        /// <returns>bool RbInSetFile</returns>
        public bool Invoke()
        {
            // The only slot holds the result; the script has no parameters.
            Argument[] args = new Argument[1];
            Field<bool> RbInSetFile = false;
            args[0] = PrimitiveToArgument(RbInSetFile);

            WrappedScript.Invoke(args, 0);
            // The result is copied back from the argument only when the field is not anchored.
            if (!RbInSetFile.IsAnchored)
            {
                RbInSetFile.Value = (bool)args[0].Value;
            }
            return (RbInSetFile);
        }

    }
#endregion /* FunctionWrapper */
}
