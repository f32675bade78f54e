namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    using System;
    using System.Collections.Generic;
    using Microsoft.Dexterity.Bridge;
    #region FunctionWrapper
    /// <summary>
    /// Provides a wrapper around the <c>Get_Technical_Name</c> function.
    /// </summary>
    public class GetTechnicalNameFunction : FunctionBase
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
			// Handlers added here run before the host script executes, so they see the inputs
			// before the script does.
			add { AddEventHandler(value, AttachType.Before); }
			remove { RemoveEventHandler(value); }
		}

        /// <summary>
        /// Raised after the wrapped function is executed.
        /// </summary>
		public event InvokeEventHandler InvokeAfterOriginal
		{
			// Handlers added here run after the script, so they can read or replace its result.
			add { AddEventHandler(value, AttachType.After); }			
			remove { RemoveEventHandler(value); }
		}

        // Singleton instance
        private static GetTechnicalNameFunction instance;

        // public property to access the singleton instance
        [CLSCompliant(false)]
        public static GetTechnicalNameFunction _Instance
        {
            // The instance is created on first access and reused afterwards, so handlers attached
            // through it stay registered for every later call.
            get
            {
                // Two threads reading this at the same moment can each see null, because there is
                // no lock around the check.
                if (instance == null)
                    instance = new GetTechnicalNameFunction();
                return instance;
            }
        }

        // constructor (private prevents other instances)
        private GetTechnicalNameFunction()
        {
        }


        // Reference to the underlying Dex script
        protected override Script WrappedScript { get { return root.Dictionary.Functions["Get_Technical_Name"]; } }


        // Storage for user properties
        private Dictionary<string, string> userProperties;
        public Dictionary<string, string> UserProperties
        {
            get
            {
                // The dictionary is created on first read, so callers always get a usable
                // dictionary, never null.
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
                // An unset documentation value reads as an empty string, never null.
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
            // The cast succeeds only because the event accessors above accept nothing but
            // InvokeEventHandler delegates.
            InvokeEventHandler handlerFunc = (InvokeEventHandler)handler;

            InvokeEventArgs eventArgs = new InvokeEventArgs(args, returnValue);
            handlerFunc(this, eventArgs);
		}


        /// <summary>
        /// Provides arguments for handling the <c>GetTechnicalNameFunction.Invoke</c> event.
        /// </summary>
        public class InvokeEventArgs : FunctionEventArgs
        {
            private string _RsTechname;
            /// <summary>Returns type <c>string[_MaxLen]</c></summary>
            public virtual string result
            {
                // call-by-result argument
                get { return _RsTechname; }
                // Setting the result also writes it into the return argument, so a handler's
                // change reaches the caller.
                set { _RsTechname = value; _returnValue.Value = value; }
            }

            private short _IiProductId;
            /// <summary>Type <c>[System.Int16]@short</c></summary>
            public virtual short inParam1
            {
                get { return _IiProductId; }
            }

            private string _IsTechnicalName;
            /// <summary>Type <c>string[_MaxLen] (ref)</c></summary>
            public virtual string inParam2
            {
                get { return _IsTechnicalName; }
            }

			/// <summary>
			/// Here args holds only the inputs: args[0] is the product id and args[1] the name, and
			/// the result comes separately in returnValue. Invoke below uses a different layout,
			/// with the result in slot 0.
			/// </summary>
			internal InvokeEventArgs(Argument[] args, Argument returnValue) :
				base(args, returnValue)
			{
				_RsTechname = (string)Convert.ChangeType(returnValue.Value, typeof(string));
				// Convert.ChangeType throws if the value is null or cannot be converted to short.
				_IiProductId = (short)Convert.ChangeType(args[0].Value, typeof(short));
				_IsTechnicalName = (string)Convert.ChangeType(args[1].Value, typeof(string));
			}
        }

        /// <summary>
        /// Invokes the <c>Get_Technical_Name</c> Dexterity script wrapped by this class.
        /// </summary>
        /// <param name="IiProductId">Type <c>FieldReadOnly&lt;System.Int16&gt;</c></param>
        /// <param name="IsTechnicalName">Type <c>FieldReadOnly&lt;string&gt;</c></param>
        /// <returns>string[_MaxLen] RsTechname</returns>
        public string Invoke(FieldReadOnly<System.Int16> IiProductId, FieldReadOnly<string> IsTechnicalName)
        {
            // The array has three slots: slot 0 takes the result and slots 1 and 2 take the two
            // inputs, in the order the script declares them.
            Argument[] args = new Argument[3];
            // Starts as null, so the caller gets null back if the script never assigns a result.
            Field<string> RsTechname = (string)null;
            args[0] = PrimitiveToArgument(RsTechname);
            args[1] = PrimitiveToArgument(IiProductId);
            args[2] = PrimitiveToArgument(IsTechnicalName);

            WrappedScript.Invoke(args, 0);

            // The value is copied back from the argument only when the field is not anchored.
            if (!RsTechname.IsAnchored)
            {
                RsTechname.Value = (string)args[0].Value;
            }
            return (RsTechname);
        }

    }
#endregion /* FunctionWrapper */
}
