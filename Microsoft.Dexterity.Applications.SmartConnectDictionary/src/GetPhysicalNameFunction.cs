using System;
using System.Collections.Generic;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    ///<summary>
    ///Wrapper class for the 'Get_Physical_Name' script.
    ///</summary>
    public class GetPhysicalNameFunction : FunctionBase
    {
        /// <summary>
        /// Holds the one wrapper handed out by _Instance; it is created on first read and kept for
        /// the life of the process.
        /// </summary>
        private static GetPhysicalNameFunction instance;
        private Dictionary<String, String> userProperties;
        private String documentation;
        
        /// <summary>
        /// Attach an event handler to the GetPhysicalNameFunction.InvokeBeforeOriginal event.
        /// </summary>
        /// <param name="handler">The event handler that will receive notification of the given event.</param>
        public event InvokeEventHandler InvokeBeforeOriginal
        {
            // Handlers added here run before the dictionary script.
            add { AddEventHandler(value, AttachType.Before); }
            remove { RemoveEventHandler(value); }
        }
        
        /// <summary>
        /// Attach an event handler to the GetPhysicalNameFunction.InvokeAfterOriginal event.
        /// </summary>
        /// <param name="handler">The event handler that will receive notification of the given event.</param>
        public event InvokeEventHandler InvokeAfterOriginal
        {
            // Handlers added here run after the dictionary script and can read or replace the
            // physical name.
            add { AddEventHandler(value, AttachType.After); }
            remove { RemoveEventHandler(value); }
        }
        
        /// <summary>
        /// Private contructor so that a static instance is used - see: _Instance
        /// </summary>
        private GetPhysicalNameFunction()
        {
        }
        
        protected override Microsoft.Dexterity.Bridge.Script WrappedScript
        {
            // The script is looked up by name on each read, so this name must match the dictionary
            // function exactly.
            get { return root.Dictionary.Functions["Get_Physical_Name"]; }
        }
        
        /// <summary>
        /// Returns the single instance of type GetPhysicalNameFunction.
        /// </summary>
        [CLSCompliant(false)]
        public static GetPhysicalNameFunction _Instance
        {
            get
            {
                // Lazy creation has no lock, so two threads reading this at the same moment could
                // each build an instance.
                if (instance is null)
                {
                    instance = new GetPhysicalNameFunction();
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
        public String Invoke(FieldReadOnly<Int16> IiProductId, FieldReadOnly<String> IsTechnicalName)
        {
            // Slot 0 holds the returned physical name, and slots 1 and 2 hold the product id and
            // technical name.
            Argument[] args = new Argument[3];
            // Starts as null, which is what is returned if the script leaves slot 0 unset.
            Field<String> RsPhysicalName = (Field<String>)(String)null;
            args[0] = PrimitiveToArgument(RsPhysicalName);
            args[1] = PrimitiveToArgument(IiProductId);
            args[2] = PrimitiveToArgument(IsTechnicalName);
            WrappedScript.Invoke(args);
            // An anchored field keeps its bound value and is not overwritten from the slot.
            if (!RsPhysicalName.IsAnchored)
            {
                RsPhysicalName.Value = (String)(args[0].Value);
            }
            return (String)RsPhysicalName;
        }
        
        /// <summary>
        /// Event arguments that are passed to scripts attached to the GetPhysicalNameFunction.InvokeBeforeOriginal or GetPhysicalNameFunction.InvokeAfterOriginal events.
        /// </summary>
        public class InvokeEventArgs : FunctionEventArgs
        {
            private String _RsPhysicalName;
            private Int16 _IiProductId;
            private String _IsTechnicalName;
            
            /// <summary>
            /// Here args[0] is the product id input and the return value comes in separately, so
            /// each index is one lower than in Invoke.
            /// </summary>
            internal InvokeEventArgs(Argument[] args, Argument returnValue) : base(args, returnValue)
            {
                // Convert.ChangeType returns null for a null string value, and throws for product
                // ids that do not fit an Int16.
                _RsPhysicalName = (String)Convert.ChangeType(returnValue.Value, typeof(String));
                _IiProductId = (Int16)Convert.ChangeType(args[0].Value, typeof(Int16));
                _IsTechnicalName = (String)Convert.ChangeType(args[1].Value, typeof(String));
            }
            
            /// <summary>
            /// Gets or sets the value returned by the script.
            /// </summary>
            public virtual String result
            {
                get { return _RsPhysicalName; }
                // Writing the result changes the name the call returns to its caller.
                set { _RsPhysicalName = value; _returnValue.Value = value;}
            }
            
            /// <summary>
            /// Gets the value of the input parameter with name 'IiProductId'.
            /// </summary>
            public virtual Int16 inParam1
            {
                get { return _IiProductId; }
            }
            
            /// <summary>
            /// Gets the value of the input parameter with name 'IsTechnicalName'.
            /// </summary>
            public virtual String inParam2
            {
                get { return _IsTechnicalName; }
            }
        }
        
        /// <summary>
        /// Event handler for scripts attached to GetPhysicalNameFunction.InvokeBeforeOriginal and GetPhysicalNameFunction.InvokeAfterOriginal events.
        /// </summary>
        public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
    }
}
