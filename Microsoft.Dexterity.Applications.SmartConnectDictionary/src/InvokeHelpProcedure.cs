using System;
using Microsoft.Dexterity.Applications;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    /// <summary>
    /// Represents the Dexterity InvokeHelpProcedure procedure.
    /// </summary>
    public class InvokeHelpProcedure : ProcedureBase
    {
        /// <summary>
        /// Created on first use by _Instance and kept for the process lifetime, so every caller
        /// shares one set of handlers.
        /// </summary>
        private static InvokeHelpProcedure instance;

        /// <summary>
        /// Event arguments for the InvokeHelpProcedure procedure.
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
        /// Occurs before the InvokeHelpProcedure procedure is invoked.
        /// </summary>
        public event InvokeEventHandler InvokeBeforeOriginal
        {
            // Handlers added here run ahead of the dictionary procedure.
            add { this.AddEventHandler(value, AttachType.Before); }
            remove { this.RemoveEventHandler(value); }
        }

        /// <summary>
        /// Occurs after the InvokeHelpProcedure procedure is invoked.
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
            // The dictionary name contains an underscore the class name drops, so one cannot be
            // derived from the other when renaming.
            get { return root.Dictionary.Procedures["Invoke_Help"]; }
        }

        /// <summary>
        /// Prevents a default instance of the InvokeHelpProcedure class from being created.
        /// </summary>
        private InvokeHelpProcedure()
        {
        }

        /// <summary>
        /// Gets the singleton for the InvokeHelpProcedure procedure.
        /// </summary>
        [System.CLSCompliant(false)]
        public static InvokeHelpProcedure _Instance
        {
            get
            {
                // The null check is unlocked, so concurrent first calls may build separate
                // instances.
                if (instance == null)
                {
                    instance = new InvokeHelpProcedure();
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
        /// InvokeHelpProcedure procedure invoker.
        /// </summary>
        public void Invoke()
        {
            // No parameters, so an empty array is passed rather than null.
            Argument[] args = new Argument[0];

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
