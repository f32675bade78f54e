namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    using System;
    using System.Collections.Generic;
    using Microsoft.Dexterity.Bridge;
    #region FunctionWrapper
    /// <summary>
    /// Provides a wrapper around the <c>IsTableInCompanyDB</c> function.
    /// </summary>
    public class IsTableInCompanyDbFunction : FunctionBase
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
			// Handlers added here run before the host script and see the table name first.
			add { AddEventHandler(value, AttachType.Before); }
			remove { RemoveEventHandler(value); }
		}

        /// <summary>
        /// Raised after the wrapped function is executed.
        /// </summary>
		public event InvokeEventHandler InvokeAfterOriginal
		{
			// Handlers added here run after the script and can change the yes/no result.
			add { AddEventHandler(value, AttachType.After); }			
			remove { RemoveEventHandler(value); }
		}

        // Singleton instance
        private static IsTableInCompanyDbFunction instance;

        // public property to access the singleton instance
        [CLSCompliant(false)]
        public static IsTableInCompanyDbFunction _Instance
        {
            get
            {
                // The instance is created on first access and reused afterwards.
                if (instance == null)
                    instance = new IsTableInCompanyDbFunction();
                return instance;
            }
        }

        // constructor (private prevents other instances)
        private IsTableInCompanyDbFunction()
        {
        }


        // Reference to the underlying Dex script
        protected override Script WrappedScript { get { return root.Dictionary.Functions["IsTableInCompanyDB"]; } }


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
            // The cast succeeds because the accessors accept nothing but InvokeEventHandler.
            InvokeEventHandler handlerFunc = (InvokeEventHandler)handler;

            InvokeEventArgs eventArgs = new InvokeEventArgs(args, returnValue);
            handlerFunc(this, eventArgs);
		}


        /// <summary>
        /// Provides arguments for handling the <c>IsTableInCompanyDbFunction.Invoke</c> event.
        /// </summary>
        public class InvokeEventArgs : FunctionEventArgs
        {
            private bool _OYesNo;
            /// <summary>Returns type <c>bool</c></summary>
            public virtual bool result
            {
                // call-by-result argument
                get { return _OYesNo; }
                // Setting the result also writes the return argument, so handler changes reach the
                // caller.
                set { _OYesNo = value; _returnValue.Value = value; }
            }

            private string _IsTablePhysicalName;
            /// <summary>Type <c>string[_MaxLen] (dimension)</c></summary>
            public virtual string inParam1
            {
                get { return _IsTablePhysicalName; }
            }

			internal InvokeEventArgs(Argument[] args, Argument returnValue) :
				base(args, returnValue)
			{
				_OYesNo = (bool)Convert.ChangeType(returnValue.Value, typeof(bool));
				// The only input, the physical table name, is at args[0] here. Invoke puts it in
				// slot 1, after the result.
				_IsTablePhysicalName = (string)Convert.ChangeType(args[0].Value, typeof(string));
			}
        }

        /// <summary>
        /// Invokes the <c>IsTableInCompanyDB</c> Dexterity script wrapped by this class.
        /// </summary>
        /// <param name="IsTablePhysicalName">Type <c>FieldReadOnly&lt;string&gt;</c></param>
        /// <returns>bool OYesNo</returns>
        public bool Invoke(FieldReadOnly<string> IsTablePhysicalName)
        {
            // The result takes slot 0 and the physical table name slot 1.
            Argument[] args = new Argument[2];
            Field<bool> OYesNo = false;
            args[0] = PrimitiveToArgument(OYesNo);
            args[1] = PrimitiveToArgument(IsTablePhysicalName);

            WrappedScript.Invoke(args, 0);
            // The result is copied back from the argument only when the field is not anchored.
            if (!OYesNo.IsAnchored)
            {
                OYesNo.Value = (bool)args[0].Value;
            }
            return (OYesNo);
        }

    }
#endregion /* FunctionWrapper */
}
