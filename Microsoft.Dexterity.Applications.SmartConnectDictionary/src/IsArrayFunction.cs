namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    using System;
    using System.Collections.Generic;
    using Microsoft.Dexterity.Bridge;
    #region FunctionWrapper
    /// <summary>
    /// Provides a wrapper around the <c>IsArray</c> function.
    /// </summary>
    public class IsArrayFunction : FunctionBase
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
			// Handlers added here run before the host script and can inspect the table and field
			// names first.
			add { AddEventHandler(value, AttachType.Before); }
			remove { RemoveEventHandler(value); }
		}

        /// <summary>
        /// Raised after the wrapped function is executed.
        /// </summary>
		public event InvokeEventHandler InvokeAfterOriginal
		{
			// Handlers added here run after the script, when the result and the array depth are
			// already set.
			add { AddEventHandler(value, AttachType.After); }			
			remove { RemoveEventHandler(value); }
		}

        // Singleton instance
        private static IsArrayFunction instance;

        // public property to access the singleton instance
        [CLSCompliant(false)]
        public static IsArrayFunction _Instance
        {
            get
            {
                // The instance is created on first access and reused afterwards, so registered
                // handlers apply to every later call.
                if (instance == null)
                    instance = new IsArrayFunction();
                return instance;
            }
        }

        // constructor (private prevents other instances)
        private IsArrayFunction()
        {
        }


        // Reference to the underlying Dex script
        protected override Script WrappedScript { get { return root.Dictionary.Functions["IsArray"]; } }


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
            // The cast succeeds only because the event accessors accept nothing but this delegate
            // type.
            InvokeEventHandler handlerFunc = (InvokeEventHandler)handler;

            InvokeEventArgs eventArgs = new InvokeEventArgs(args, returnValue);
            handlerFunc(this, eventArgs);
		}


        /// <summary>
        /// Provides arguments for handling the <c>IsArrayFunction.Invoke</c> event.
        /// </summary>
        public class InvokeEventArgs : FunctionEventArgs
        {
            private bool _RbIsArray;
            /// <summary>Returns type <c>bool</c></summary>
            public virtual bool result
            {
                // call-by-result argument
                get { return _RbIsArray; }
                // Setting the result also updates the return argument, so a handler can override
                // what the caller receives.
                set { _RbIsArray = value; _returnValue.Value = value; }
            }

            private short _IiProductId;
            /// <summary>Type <c>[System.Int16]@short</c></summary>
            public virtual short inParam1
            {
                get { return _IiProductId; }
            }

            private string _IsTableName;
            /// <summary>Type <c>string[_MaxLen] (ref)</c></summary>
            public virtual string inParam2
            {
                get { return _IsTableName; }
            }

            private string _IsFieldName;
            /// <summary>Type <c>string[_MaxLen] (ref)</c></summary>
            public virtual string inParam3
            {
                get { return _IsFieldName; }
            }

            private short _OiArrayDepth;
            /// <summary>Type <c>System.Int16 (out) (addressable)</c></summary>
            public virtual short outParam4
            {
                get { return _OiArrayDepth; }
                // This writes _arguments[3], the depth's slot in the handler-side layout, where
                // the inputs start at index 0. Invoke reads the depth from args[4] instead.
                set { _OiArrayDepth = value; _arguments[3].Value = value; }
            }

			/// <summary>
			/// Slots 0 to 2 are the inputs and slot 3 the depth; the result comes separately in
			/// returnValue.
			/// </summary>
			internal InvokeEventArgs(Argument[] args, Argument returnValue) :
				base(args, returnValue)
			{
				_RbIsArray = (bool)Convert.ChangeType(returnValue.Value, typeof(bool));
				_IiProductId = (short)Convert.ChangeType(args[0].Value, typeof(short));
				_IsTableName = (string)Convert.ChangeType(args[1].Value, typeof(string));
				_IsFieldName = (string)Convert.ChangeType(args[2].Value, typeof(string));
				// Convert.ChangeType throws if this slot is null.
				_OiArrayDepth = (short)Convert.ChangeType(args[3].Value, typeof(short));
			}
        }

        /// <summary>
        /// Invokes the <c>IsArray</c> Dexterity script wrapped by this class.
        /// </summary>
        /// <param name="IiProductId">Type <c>FieldReadOnly&lt;System.Int16&gt;</c></param>
        /// <param name="IsTableName">Type <c>FieldReadOnly&lt;string&gt;</c></param>
        /// <param name="IsFieldName">Type <c>FieldReadOnly&lt;string&gt;</c></param>
        /// <param name="OiArrayDepth">Type <c>Field&lt;System.Int16&gt;</c></param>
        /// <returns>bool RbIsArray</returns>
        public bool Invoke(FieldReadOnly<System.Int16> IiProductId, FieldReadOnly<string> IsTableName, FieldReadOnly<string> IsFieldName, ref Field<System.Int16> OiArrayDepth)
        {
            // The array has five slots: the result in 0, product id, table name and field name in
            // 1 to 3, and the depth in 4.
            Argument[] args = new Argument[5];
            Field<bool> RbIsArray = false;
            args[0] = PrimitiveToArgument(RbIsArray);
            args[1] = PrimitiveToArgument(IiProductId);
            args[2] = PrimitiveToArgument(IsTableName);
            args[3] = PrimitiveToArgument(IsFieldName);
            args[4] = PrimitiveToArgument(OiArrayDepth);

            WrappedScript.Invoke(args, 0);

            // The depth is copied back only when the caller's field is not anchored. This is why
            // the field is passed by ref: the caller sees the new value.
            if (!OiArrayDepth.IsAnchored)
            {
                OiArrayDepth.Value = (System.Int16)args[4].Value;
            }
            if (!RbIsArray.IsAnchored)
            {
                RbIsArray.Value = (bool)args[0].Value;
            }
            return (RbIsArray);
        }

        /// <summary>
        /// Invokes the <c>IsArray</c> Dexterity script wrapped by this class.
        /// </summary>
        /// <param name="IiProductId">Type <c>short</c></param>
        /// <param name="IsTableName">Type <c>string</c></param>
        /// <param name="IsFieldName">Type <c>string</c></param>
        /// <param name="OiArrayDepth">Type <c>short (out)</c></param>
        /// <returns>bool RbIsArray</returns>
        public bool Invoke(System.Int16 IiProductId, string IsTableName, string IsFieldName, out System.Int16 OiArrayDepth)
        {
            // This overload wraps the plain values in fields and forwards them to the field-based
            // Invoke.
            FieldReadOnly<System.Int16> _IiProductId = IiProductId;
            FieldReadOnly<string> _IsTableName = IsTableName;
            FieldReadOnly<string> _IsFieldName = IsFieldName;
            // Starts at 0 so the out parameter is always assigned, even if the script leaves it
            // unchanged.
            Field<System.Int16> _OiArrayDepth = (System.Int16)0;
            bool result = Invoke(_IiProductId, _IsTableName, _IsFieldName, ref _OiArrayDepth);
            OiArrayDepth = _OiArrayDepth;
            return result;
        }

    }
#endregion /* FunctionWrapper */
}
