using System;
using Microsoft.Dexterity.Applications;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    /// <summary>
    /// Represents the Dexterity OpenSmartConnectFromSmartListProcedure procedure.
    /// </summary>
    public class OpenSmartConnectFromSmartListProcedure : ProcedureBase
    {
        /// <summary>
        /// Created on first use by _Instance and kept for the process lifetime, so all callers
        /// share one set of handlers.
        /// </summary>
        private static OpenSmartConnectFromSmartListProcedure instance;

        /// <summary>
        /// Event arguments for the OpenSmartConnectFromSmartListProcedure procedure.
        /// </summary>
        public class InvokeEventArgs : ProcedureEventArgs
        {
            /// <summary>
            /// Holds a copy of the command value taken when the event fires, so later changes to
            /// the dictionary field are not reflected here.
            /// </summary>
            private short _IiSmartlistCommand;

            /// <summary>
            /// Expects at least one argument; a shorter array throws an index error before any
            /// handler runs.
            /// </summary>
            internal InvokeEventArgs(Argument[] args) : base(args) {
                // arg[0] = IiSmartlistCommand
                _IiSmartlistCommand = (short) Convert.ChangeType(args[0].Value, typeof(System.Int16));
            }

            /// <summary>
            /// The generic name maps to the first procedure argument, the smart list command.
            /// </summary>
            public virtual short inParam1 {
                get {
                    return this._IiSmartlistCommand;
                }
            }
        }

        /// <summary>
        /// Arguments to this handler can be obtained through the InvokeEventArgs class.
		/// </summary>
        /// <param name="sender">Object that triggered the event.</param>
        /// <param name="e">Event arguments.</param>
		public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);

        /// <summary>
        /// Occurs before the OpenSmartConnectFromSmartListProcedure procedure is invoked.
        /// </summary>
        public event InvokeEventHandler InvokeBeforeOriginal
        {
            // Handlers added here run before the dictionary procedure and receive the command
            // value it was called with.
            add { this.AddEventHandler(value, AttachType.Before); }
            remove { this.RemoveEventHandler(value); }
        }

        /// <summary>
        /// Occurs after the OpenSmartConnectFromSmartListProcedure procedure is invoked.
        /// </summary>
        public event InvokeEventHandler InvokeAfterOriginal
        {
            // Handlers added here run after the dictionary procedure has returned.
            add { this.AddEventHandler(value, AttachType.After); }
            remove { this.RemoveEventHandler(value); }
        }

        /// <summary>
        /// Gets the Dexterity script.
        /// </summary>
        protected override Script WrappedScript {
            // Resolved by dictionary name on each access, so a renamed procedure fails only at run
            // time.
            get { return root.Dictionary.Procedures["OpenSmartConnectFromSmartList"]; }
        }

        /// <summary>
        /// Prevents a default instance of the OpenSmartConnectFromSmartListProcedure class from being created.
        /// </summary>
        private OpenSmartConnectFromSmartListProcedure()
        {
        }

        /// <summary>
        /// Gets the singleton for the OpenSmartConnectFromSmartListProcedure procedure.
        /// </summary>
        [System.CLSCompliant(false)]
        public static OpenSmartConnectFromSmartListProcedure _Instance
        {
            get
            {
                // The null check is unlocked, so concurrent first calls may build separate
                // instances.
                if (instance == null)
                {
                    instance = new OpenSmartConnectFromSmartListProcedure();
                }
                return instance;
            }
        }

        /// <summary>
        /// Invokes FireInvokeEvent
        /// </summary>
        /// <param name="args">Arguments to the procedure, which must be converted.</param>
        /// <param name="handler">Handler to invoke.</param>
        protected override void FireInvokeEvent(Argument[] args, Delegate handler)
        {
            // The cast relies on only InvokeEventHandler delegates being registered through the
            // typed events.
            InvokeEventHandler invokeHandler = (InvokeEventHandler)handler;

            invokeHandler(this, new InvokeEventArgs(args));
        }

        /// <summary>
        /// OpenSmartConnectFromSmartListProcedure procedure invoker.
        /// </summary>
        public void Invoke(FieldReadOnly<System.Int16> IiSmartlistCommand)
        {
            // Argument positions must match the parameter order of the dictionary procedure; a
            // mismatch sends values to the wrong parameter.
            Argument[] args = new Argument[1];

            // arg[0] = IiSmartlistCommand
            args[0] = PrimitiveToArgument<System.Int16>(IiSmartlistCommand);

            WrappedScript.Invoke(args, InvokeOptions.None);
        }

        private System.Collections.Generic.Dictionary<string, string> userProperties = null;

        public System.Collections.Generic.Dictionary<string, string> UserProperties {
            get {
                // Allocated lazily on first read.
                if ((this.userProperties == null)) {
                    this.userProperties = new System.Collections.Generic.Dictionary<string, string>();
                }
                return this.userProperties;
            }
        }

        private string documentation = null;

        public string Documentation {
            get {
                // No code assigns this field, so the getter always returns the empty string.
                if ((this.documentation != null)) {
                    return this.documentation;
                }
                else {
                    return "";
                }
            }
        }
    }
}
