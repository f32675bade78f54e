using System;
using Microsoft.Dexterity.Applications;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    /// <summary>
    /// Represents the Dexterity ProcessTriggerProcedure procedure.
    /// </summary>
    public class ProcessTriggerProcedure : ProcedureBase
    {
        /// <summary>
        /// Created on first use by _Instance and kept for the process lifetime, so before and after
        /// handlers are shared by all callers.
        /// </summary>
        private static ProcessTriggerProcedure instance;

        /// <summary>
        /// Event arguments for the ProcessTriggerProcedure procedure.
        /// </summary>
        public class InvokeEventArgs : ProcedureEventArgs
        {
            /// <summary>
            /// The three strings are copied from the arguments when the event fires and do not
            /// track later changes to the dictionary fields.
            /// </summary>
            private string _IsTableName;
            private string _IsTempTableName;
            private string _IsOperation;

            /// <summary>
            /// Expects at least three arguments in the order table name, temp table name,
            /// operation; a shorter array throws before any handler runs.
            /// </summary>
            internal InvokeEventArgs(Argument[] args) : base(args) {
                // arg[0] = IsTableName
                _IsTableName = (string) Convert.ChangeType(args[0].Value, typeof(System.String));
                // arg[1] = IsTempTableName
                _IsTempTableName = (string) Convert.ChangeType(args[1].Value, typeof(System.String));
                // arg[2] = IsOperation
                _IsOperation = (string) Convert.ChangeType(args[2].Value, typeof(System.String));
            }

            /// <summary>
            /// The first argument, the table name.
            /// </summary>
            public virtual string inParam1 {
                get {
                    return this._IsTableName;
                }
            }
            /// <summary>
            /// The second argument, the temp table name.
            /// </summary>
            public virtual string inParam2 {
                get {
                    return this._IsTempTableName;
                }
            }
            /// <summary>
            /// The third argument, the operation.
            /// </summary>
            public virtual string inParam3 {
                get {
                    return this._IsOperation;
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
        /// Occurs before the ProcessTriggerProcedure procedure is invoked.
        /// </summary>
        public event InvokeEventHandler InvokeBeforeOriginal
        {
            // Handlers added here run before the dictionary procedure and see the table, temp
            // table and operation it was called with.
            add { this.AddEventHandler(value, AttachType.Before); }
            remove { this.RemoveEventHandler(value); }
        }

        /// <summary>
        /// Occurs after the ProcessTriggerProcedure procedure is invoked.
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
            // The dictionary name uses an underscore that the class name drops, so the two cannot
            // be derived from each other when renaming.
            get { return root.Dictionary.Procedures["Process_Trigger"]; }
        }

        /// <summary>
        /// Prevents a default instance of the ProcessTriggerProcedure class from being created.
        /// </summary>
        private ProcessTriggerProcedure()
        {
        }

        /// <summary>
        /// Gets the singleton for the ProcessTriggerProcedure procedure.
        /// </summary>
        [System.CLSCompliant(false)]
        public static ProcessTriggerProcedure _Instance
        {
            get
            {
                // The null check is unlocked, so concurrent first calls may build separate
                // instances.
                if (instance == null)
                {
                    instance = new ProcessTriggerProcedure();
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
        /// ProcessTriggerProcedure procedure invoker.
        /// </summary>
        public void Invoke(FieldReadOnly<System.String> IsTableName, FieldReadOnly<System.String> IsTempTableName, FieldReadOnly<System.String> IsOperation)
        {
            // Positions 0 to 2 must follow the procedure's parameter order, and the event
            // arguments read them back by the same indexes.
            Argument[] args = new Argument[3];

            // arg[0] = IsTableName
            args[0] = PrimitiveToArgument<System.String>(IsTableName);
            // arg[1] = IsTempTableName
            args[1] = PrimitiveToArgument<System.String>(IsTempTableName);
            // arg[2] = IsOperation
            args[2] = PrimitiveToArgument<System.String>(IsOperation);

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
