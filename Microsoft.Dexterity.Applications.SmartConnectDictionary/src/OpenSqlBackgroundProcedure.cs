using System;
using Microsoft.Dexterity.Applications;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    /// <summary>
    /// Represents the Dexterity OpenSqlBackgroundProcedure procedure.
    /// </summary>
    public class OpenSqlBackgroundProcedure : ProcedureBase
    {
        /// <summary>
        /// Created on first use by _Instance and then kept for the process lifetime, so every
        /// caller shares one set of before and after handlers.
        /// </summary>
        private static OpenSqlBackgroundProcedure instance;

        /// <summary>
        /// Event arguments for the OpenSqlBackgroundProcedure procedure.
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
        /// Occurs before the OpenSqlBackgroundProcedure procedure is invoked.
        /// </summary>
        public event InvokeEventHandler InvokeBeforeOriginal
        {
            // Handlers added here run ahead of the dictionary procedure, so they see the call
            // before the procedure has done any work.
            add { this.AddEventHandler(value, AttachType.Before); }
            remove { this.RemoveEventHandler(value); }
        }

        /// <summary>
        /// Occurs after the OpenSqlBackgroundProcedure procedure is invoked.
        /// </summary>
        public event InvokeEventHandler InvokeAfterOriginal
        {
            // Handlers added here run only once the dictionary procedure has returned.
            add { this.AddEventHandler(value, AttachType.After); }
            remove { this.RemoveEventHandler(value); }
        }

        /// <summary>
        /// Gets the Dexterity script.
        /// </summary>
        protected override Script WrappedScript {
            // The lookup is by dictionary name on every access, so renaming the procedure in the
            // dictionary breaks this wrapper at run time, not at compile time.
            get { return root.Dictionary.Procedures["OpenSQLBackground"]; }
        }

        /// <summary>
        /// Prevents a default instance of the OpenSqlBackgroundProcedure class from being created.
        /// </summary>
        private OpenSqlBackgroundProcedure()
        {
        }

        /// <summary>
        /// Gets the singleton for the OpenSqlBackgroundProcedure procedure.
        /// </summary>
        [System.CLSCompliant(false)]
        public static OpenSqlBackgroundProcedure _Instance
        {
            get
            {
                // The null check is not locked, so two threads reaching it at once could each
                // build an instance and register handlers on different objects.
                if (instance == null)
                {
                    instance = new OpenSqlBackgroundProcedure();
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
            // typed events above prevent.
            InvokeEventHandler invokeHandler = (InvokeEventHandler)handler;

            invokeHandler(this, new InvokeEventArgs(args));
        }

        /// <summary>
        /// OpenSqlBackgroundProcedure procedure invoker.
        /// </summary>
        public void Invoke()
        {
            // The procedure takes no parameters, so an empty argument array is passed rather than
            // null.
            Argument[] args = new Argument[0];

            WrappedScript.Invoke(args, InvokeOptions.None);
        }

        private System.Collections.Generic.Dictionary<string, string> userProperties = null;

        public System.Collections.Generic.Dictionary<string, string> UserProperties {
            get {
                // Built lazily so that wrappers nobody tags never allocate a dictionary.
                if ((this.userProperties == null)) {
                    this.userProperties = new System.Collections.Generic.Dictionary<string, string>();
                }
                return this.userProperties;
            }
        }

        private string documentation = null;

        public string Documentation {
            get {
                // Nothing assigns this field, so the getter always falls through to the empty
                // string and callers never see null.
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
