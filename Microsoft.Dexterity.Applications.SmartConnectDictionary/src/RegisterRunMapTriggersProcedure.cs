using System;
using Microsoft.Dexterity.Applications;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    /// <summary>
    /// Represents the Dexterity RegisterRunMapTriggersProcedure procedure.
    /// </summary>
    public class RegisterRunMapTriggersProcedure : ProcedureBase
    {
        /// <summary>
        /// Created on first use by _Instance and kept for the process lifetime, so every caller
        /// shares one set of handlers.
        /// </summary>
        private static RegisterRunMapTriggersProcedure instance;

        /// <summary>
        /// Event arguments for the RegisterRunMapTriggersProcedure procedure.
        /// </summary>
        public class InvokeEventArgs : ProcedureEventArgs
        {
            /// <summary>
            /// No parameters.
            /// </summary>
            internal InvokeEventArgs(Argument[] args) : base(args) { }
        }

        /// <summary>
        /// Arguments to this handler can be obtained through the InvokeEventArgs class.
		/// </summary>
        /// <param name="sender">Object that triggered the event.</param>
        /// <param name="e">Event arguments.</param>
		public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);

        /// <summary>
        /// Occurs before the RegisterRunMapTriggersProcedure procedure is invoked.
        /// </summary>
        public event InvokeEventHandler InvokeBeforeOriginal
        {
            // Handlers added here run ahead of the dictionary procedure.
            add { this.AddEventHandler(value, AttachType.Before); }
            remove { this.RemoveEventHandler(value); }
        }

        /// <summary>
        /// Occurs after the RegisterRunMapTriggersProcedure procedure is invoked.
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
            // Resolved by dictionary name on each access, so renaming the procedure in the
            // dictionary breaks this wrapper only at run time.
            get { return root.Dictionary.Procedures["RegisterRunMapTriggers"]; }
        }

        /// <summary>
        /// Prevents a default instance of the RegisterRunMapTriggersProcedure class from being created.
        /// </summary>
        private RegisterRunMapTriggersProcedure()
        {
        }

        /// <summary>
        /// Gets the singleton for the RegisterRunMapTriggersProcedure procedure.
        /// </summary>
        [System.CLSCompliant(false)]
        public static RegisterRunMapTriggersProcedure _Instance
        {
            get
            {
                // The null check is unlocked, so two threads reaching it together could each
                // create an instance and split the handlers.
                if (instance == null)
                {
                    instance = new RegisterRunMapTriggersProcedure();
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
            // The cast throws if a handler of another delegate type was registered, which the
            // typed events prevent.
            InvokeEventHandler invokeHandler = (InvokeEventHandler)handler;

            invokeHandler(this, new InvokeEventArgs(args));
        }

        /// <summary>
        /// RegisterRunMapTriggersProcedure procedure invoker.
        /// </summary>
        public void Invoke()
        {
            // The procedure takes no parameters, so an empty array is passed rather than null.
            Argument[] args = new Argument[0];

            WrappedScript.Invoke(args, InvokeOptions.None);
        }

        private System.Collections.Generic.Dictionary<string, string> userProperties = null;

        public System.Collections.Generic.Dictionary<string, string> UserProperties {
            get {
                // Allocated lazily so untagged wrappers never create a dictionary.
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
