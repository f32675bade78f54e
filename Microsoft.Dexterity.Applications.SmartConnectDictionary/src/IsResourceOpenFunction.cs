namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    using System;
    using System.Collections.Generic;
    using Microsoft.Dexterity.Bridge;
    #region FunctionWrapper
    /// <summary>
    /// Provides a wrapper around the <c>IsResourceOpen</c> function.
    /// </summary>
    public class IsResourceOpenFunction : FunctionBase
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
			// Handlers added here run before the host script and see the product and resource
			// inputs.
			add { AddEventHandler(value, AttachType.Before); }
			remove { RemoveEventHandler(value); }
		}

        /// <summary>
        /// Raised after the wrapped function is executed.
        /// </summary>
		public event InvokeEventHandler InvokeAfterOriginal
		{
			// Handlers added here run after the script and can replace its result.
			add { AddEventHandler(value, AttachType.After); }			
			remove { RemoveEventHandler(value); }
		}

        // Singleton instance
        private static IsResourceOpenFunction instance;

        // public property to access the singleton instance
        [CLSCompliant(false)]
        public static IsResourceOpenFunction _Instance
        {
            get
            {
                // The instance is created on first access and reused afterwards.
                if (instance == null)
                    instance = new IsResourceOpenFunction();
                return instance;
            }
        }

        // constructor (private prevents other instances)
        private IsResourceOpenFunction()
        {
        }


        // Reference to the underlying Dex script
        protected override Script WrappedScript { get { return root.Dictionary.Functions["IsResourceOpen"]; } }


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
            // The cast succeeds because the event accessors accept nothing but this delegate type.
            InvokeEventHandler handlerFunc = (InvokeEventHandler)handler;

            InvokeEventArgs eventArgs = new InvokeEventArgs(args, returnValue);
            handlerFunc(this, eventArgs);
		}


        /// <summary>
        /// Provides arguments for handling the <c>IsResourceOpenFunction.Invoke</c> event.
        /// </summary>
        public class InvokeEventArgs : FunctionEventArgs
        {
            private bool _RbIsResourceOpen;
            /// <summary>Returns type <c>bool</c></summary>
            public virtual bool result
            {
                // call-by-result argument
                get { return _RbIsResourceOpen; }
                // Setting the result also updates the return argument, so a handler's value is
                // what Invoke returns.
                set { _RbIsResourceOpen = value; _returnValue.Value = value; }
            }

            private short _IiProduct;
            /// <summary>Type <c>[System.Int16]@short</c></summary>
            public virtual short inParam1
            {
                get { return _IiProduct; }
            }

            private string _IsResource;
            /// <summary>Type <c>string[_MaxLen] (ref)</c></summary>
            public virtual string inParam2
            {
                get { return _IsResource; }
            }

			/// <summary>
			/// Here args[0] is the product and args[1] the resource; the result comes separately in
			/// returnValue.
			/// </summary>
			internal InvokeEventArgs(Argument[] args, Argument returnValue) :
				base(args, returnValue)
			{
				_RbIsResourceOpen = (bool)Convert.ChangeType(returnValue.Value, typeof(bool));
				// Convert.ChangeType throws if the product value is null.
				_IiProduct = (short)Convert.ChangeType(args[0].Value, typeof(short));
				_IsResource = (string)Convert.ChangeType(args[1].Value, typeof(string));
			}
        }

        /// <summary>
        /// Invokes the <c>IsResourceOpen</c> Dexterity script wrapped by this class.
        /// </summary>
        /// <param name="IiProduct">Type <c>FieldReadOnly&lt;System.Int16&gt;</c></param>
        /// <param name="IsResource">Type <c>FieldReadOnly&lt;string&gt;</c></param>
        /// <returns>bool RbIsResourceOpen</returns>
        public bool Invoke(FieldReadOnly<System.Int16> IiProduct, FieldReadOnly<string> IsResource)
        {
            // The result takes slot 0, so the product and resource go in slots 1 and 2.
            Argument[] args = new Argument[3];
            Field<bool> RbIsResourceOpen = false;
            args[0] = PrimitiveToArgument(RbIsResourceOpen);
            args[1] = PrimitiveToArgument(IiProduct);
            args[2] = PrimitiveToArgument(IsResource);

            WrappedScript.Invoke(args, 0);
            // The result is copied back from the argument only when the field is not anchored.
            if (!RbIsResourceOpen.IsAnchored)
            {
                RbIsResourceOpen.Value = (bool)args[0].Value;
            }
            return (RbIsResourceOpen);
        }

    }
#endregion /* FunctionWrapper */
}
