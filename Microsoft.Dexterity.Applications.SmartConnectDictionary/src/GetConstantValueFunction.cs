using System;
using System.Collections.Generic;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    ///<summary>
    ///Wrapper class for the 'Get_Constant_Value' script.
    ///</summary>
    public class GetConstantValueFunction : FunctionBase
    {
        /// <summary>
        /// Holds the one wrapper handed out by _Instance; it is created on first read and kept for
        /// the life of the process.
        /// </summary>
        private static GetConstantValueFunction instance;
        private Dictionary<String, String> userProperties;
        private String documentation;
        
        /// <summary>
        /// Attach an event handler to the GetConstantValueFunction.InvokeBeforeOriginal event.
        /// </summary>
        /// <param name="handler">The event handler that will receive notification of the given event.</param>
        public event InvokeEventHandler InvokeBeforeOriginal
        {
            // Handlers added here run before the dictionary script.
            add { AddEventHandler(value, AttachType.Before); }
            remove { RemoveEventHandler(value); }
        }
        
        /// <summary>
        /// Attach an event handler to the GetConstantValueFunction.InvokeAfterOriginal event.
        /// </summary>
        /// <param name="handler">The event handler that will receive notification of the given event.</param>
        public event InvokeEventHandler InvokeAfterOriginal
        {
            // Handlers added here run after the dictionary script and can read or replace its
            // result.
            add { AddEventHandler(value, AttachType.After); }
            remove { RemoveEventHandler(value); }
        }
        
        /// <summary>
        /// Private contructor so that a static instance is used - see: _Instance
        /// </summary>
        private GetConstantValueFunction()
        {
        }
        
        protected override Microsoft.Dexterity.Bridge.Script WrappedScript
        {
            // The script is looked up by name on each read, so this name must match the dictionary
            // function exactly.
            get { return root.Dictionary.Functions["Get_Constant_Value"]; }
        }
        
        /// <summary>
        /// Returns the single instance of type GetConstantValueFunction.
        /// </summary>
        [CLSCompliant(false)]
        public static GetConstantValueFunction _Instance
        {
            get
            {
                // Lazy creation has no lock, so two threads reading this at the same moment could
                // each build an instance.
                if (instance is null)
                {
                    instance = new GetConstantValueFunction();
                }
                return instance;
            }
        }
        
        /// <summary>
        /// Gets a dictionary of properties set in the Dynamics GP development tool.
        /// </summary>
        public Dictionary<String, String> UserProperties
        {
            get
            {
                if (userProperties is null)
                {
                    // Starts empty; nothing shown here adds entries.
                    userProperties = new Dictionary<String, String>();
                }
                return userProperties;
            }
        }
        
        /// <summary>
        /// Gets provided documentation.
        /// </summary>
        public String Documentation
        {
            get
            {
                // Return String.Empty rather than null.
                if (documentation is null)
                {
                    documentation = String.Empty;
                }
                return documentation;
            }
        }
        
        /// <summary>
        /// Called once for each attached handler; each call wraps the same shared argument array.
        /// </summary>
        protected override void FireInvokeEvent(Argument[] args, Argument returnValue, Delegate handler)
        {
            InvokeEventHandler scriptHandler = (InvokeEventHandler)handler;
            scriptHandler(this, new InvokeEventArgs(args, returnValue));
        }

        /// <summary>
        /// Invokes the script.
        /// </summary>
        public String Invoke(FieldReadOnly<Int16> IiProduct, FieldReadOnly<String> IsConstantName)
        {
            // Slot 0 holds the returned constant, and slots 1 and 2 hold the product and constant
            // name.
            Argument[] args = new Argument[3];
            // Starts as null, which is what is returned if the script leaves slot 0 unset.
            Field<String> RsConstant = (Field<String>)(String)null;
            args[0] = PrimitiveToArgument(RsConstant);
            args[1] = PrimitiveToArgument(IiProduct);
            args[2] = PrimitiveToArgument(IsConstantName);
            WrappedScript.Invoke(args);
            // An anchored field keeps its bound value and is not overwritten from the slot.
            if (!RsConstant.IsAnchored)
            {
                RsConstant.Value = (String)(args[0].Value);
            }
            return (String)RsConstant;
        }
        
        /// <summary>
        /// Event arguments that are passed to scripts attached to the GetConstantValueFunction.InvokeBeforeOriginal or GetConstantValueFunction.InvokeAfterOriginal events.
        /// </summary>
        public class InvokeEventArgs : FunctionEventArgs
        {
            private String _RsConstant;
            private Int16 _IiProduct;
            private String _IsConstantName;
            
            /// <summary>
            /// Here args[0] is the product input and the return value comes in separately, so each
            /// index is one lower than in Invoke.
            /// </summary>
            internal InvokeEventArgs(Argument[] args, Argument returnValue) : base(args, returnValue)
            {
                // Convert.ChangeType returns null for a null string value, and throws for product
                // values that do not fit an Int16.
                _RsConstant = (String)Convert.ChangeType(returnValue.Value, typeof(String));
                _IiProduct = (Int16)Convert.ChangeType(args[0].Value, typeof(Int16));
                _IsConstantName = (String)Convert.ChangeType(args[1].Value, typeof(String));
            }
            
            /// <summary>
            /// Gets or sets the value returned by the script.
            /// </summary>
            public virtual String result
            {
                get { return _RsConstant; }
                // Writing the result changes the value the call returns to its caller.
                set { _RsConstant = value; _returnValue.Value = value;}
            }
            
            /// <summary>
            /// Gets the value of the input parameter with name 'IiProduct'.
            /// </summary>
            public virtual Int16 inParam1
            {
                get { return _IiProduct; }
            }
            
            /// <summary>
            /// Gets the value of the input parameter with name 'IsConstantName'.
            /// </summary>
            public virtual String inParam2
            {
                get { return _IsConstantName; }
            }
        }
        
        /// <summary>
        /// Event handler for scripts attached to GetConstantValueFunction.InvokeBeforeOriginal and GetConstantValueFunction.InvokeAfterOriginal events.
        /// </summary>
        public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
    }
}
