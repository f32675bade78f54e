/*
 * Wraps the dictionary procedure named "Process_ExtenderTrigger" in a single shared object, so
 * .NET code can call it with ten string values and attach handlers that run before or after it.
 * Invoke packs the values into an Argument array in a fixed order and passes that array to the
 * script. FireInvokeEvent takes a raw argument array and a registered handler, rebuilds typed
 * strings from the same positions into InvokeEventArgs, and calls the handler. The index order in
 * Invoke and in the InvokeEventArgs constructor must stay in step, or handlers will read the wrong
 * values.
 */
using System;
using Microsoft.Dexterity.Applications;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    /// <summary>
    /// Represents the Dexterity ProcessExtenderTriggerProcedure procedure.
    /// </summary>
    public class ProcessExtenderTriggerProcedure : ProcedureBase
    {
        /// <summary>
        /// Backing field for _Instance, created on its first read and reused afterwards, so event
        /// subscriptions and UserProperties belong to one object shared by every caller.
        /// </summary>
        private static ProcessExtenderTriggerProcedure instance;

        /// <summary>
        /// Event arguments for the ProcessExtenderTriggerProcedure procedure.
        /// </summary>
        public class InvokeEventArgs : ProcedureEventArgs
        {
            /// <summary>
            /// The ten values converted to string when the arguments object is built; args[0] maps
            /// to _IsTableName and so on in order, through args[9] to _IsFieldValue5.
            /// </summary>
            private string _IsTableName;
            private string _IsTempTableName;
            private string _IsOperation;
            private string _IsExtenderType;
            private string _IsExtenderFormId;
            private string _IsFieldValue1;
            private string _IsFieldValue2;
            private string _IsFieldValue3;
            private string _IsFieldValue4;
            private string _IsFieldValue5;

            /// <summary>
            /// Reads positions 0 to 9, so the array needs at least ten entries; a shorter one
            /// throws IndexOutOfRangeException. Convert.ChangeType turns a null Value into a null
            /// string and formats a non-string value with the current culture, for example an
            /// integer 5 becomes "5".
            /// </summary>
            internal InvokeEventArgs(Argument[] args) : base(args) {
                // arg[0] = IsTableName
                _IsTableName = (string) Convert.ChangeType(args[0].Value, typeof(System.String));
                // arg[1] = IsTempTableName
                _IsTempTableName = (string) Convert.ChangeType(args[1].Value, typeof(System.String));
                // arg[2] = IsOperation
                _IsOperation = (string) Convert.ChangeType(args[2].Value, typeof(System.String));
                // arg[3] = IsExtenderType
                _IsExtenderType = (string) Convert.ChangeType(args[3].Value, typeof(System.String));
                // arg[4] = IsExtenderFormId
                _IsExtenderFormId = (string) Convert.ChangeType(args[4].Value, typeof(System.String));
                // arg[5] = IsFieldValue1
                _IsFieldValue1 = (string) Convert.ChangeType(args[5].Value, typeof(System.String));
                // arg[6] = IsFieldValue2
                _IsFieldValue2 = (string) Convert.ChangeType(args[6].Value, typeof(System.String));
                // arg[7] = IsFieldValue3
                _IsFieldValue3 = (string) Convert.ChangeType(args[7].Value, typeof(System.String));
                // arg[8] = IsFieldValue4
                _IsFieldValue4 = (string) Convert.ChangeType(args[8].Value, typeof(System.String));
                // arg[9] = IsFieldValue5
                _IsFieldValue5 = (string) Convert.ChangeType(args[9].Value, typeof(System.String));
            }

            /// <summary>
            /// Accessor numbering is one-based while argument indexes are zero-based, so inParamN
            /// returns args[N-1]; for example inParam6 holds args[5], the first field value.
            /// </summary>
            public virtual string inParam1 {
                get {
                    return this._IsTableName;
                }
            }
            public virtual string inParam2 {
                get {
                    return this._IsTempTableName;
                }
            }
            public virtual string inParam3 {
                get {
                    return this._IsOperation;
                }
            }
            public virtual string inParam4 {
                get {
                    return this._IsExtenderType;
                }
            }
            public virtual string inParam5 {
                get {
                    return this._IsExtenderFormId;
                }
            }
            public virtual string inParam6 {
                get {
                    return this._IsFieldValue1;
                }
            }
            public virtual string inParam7 {
                get {
                    return this._IsFieldValue2;
                }
            }
            public virtual string inParam8 {
                get {
                    return this._IsFieldValue3;
                }
            }
            public virtual string inParam9 {
                get {
                    return this._IsFieldValue4;
                }
            }
            public virtual string inParam10 {
                get {
                    return this._IsFieldValue5;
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
        /// Occurs before the ProcessExtenderTriggerProcedure procedure is invoked.
        /// </summary>
        public event InvokeEventHandler InvokeBeforeOriginal
        {
            // Handlers added here run with AttachType.Before; removal passes no attach type, so
            // the handler is identified by the delegate alone.
            add { this.AddEventHandler(value, AttachType.Before); }
            remove { this.RemoveEventHandler(value); }
        }

        /// <summary>
        /// Occurs after the ProcessExtenderTriggerProcedure procedure is invoked.
        /// </summary>
        public event InvokeEventHandler InvokeAfterOriginal
        {
            // Same pattern as the before-event, but registers the handler with AttachType.After.
            add { this.AddEventHandler(value, AttachType.After); }
            remove { this.RemoveEventHandler(value); }
        }

        /// <summary>
        /// Gets the Dexterity script.
        /// </summary>
        protected override Script WrappedScript {
            // The procedure is looked up by name on every read; the string must match the
            // dictionary procedure's name exactly, and root comes from ProcedureBase.
            get { return root.Dictionary.Procedures["Process_ExtenderTrigger"]; }
        }

        /// <summary>
        /// Prevents a default instance of the ProcessExtenderTriggerProcedure class from being created.
        /// </summary>
        private ProcessExtenderTriggerProcedure()
        {
        }

        /// <summary>
        /// Gets the singleton for the ProcessExtenderTriggerProcedure procedure.
        /// </summary>
        [System.CLSCompliant(false)]
        public static ProcessExtenderTriggerProcedure _Instance
        {
            get
            {
                // Lazy creation: the private constructor is only reached from here, so no other
                // instance can be made from outside the class.
                if (instance == null)
                {
                    instance = new ProcessExtenderTriggerProcedure();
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
            // The cast throws InvalidCastException for any other delegate type; the typed add
            // accessors only accept InvokeEventHandler, which keeps the cast valid.
            InvokeEventHandler invokeHandler = (InvokeEventHandler)handler;

            // A new InvokeEventArgs is built for every handler call, so the ten conversions are
            // repeated for each attached handler.
            invokeHandler(this, new InvokeEventArgs(args));
        }

        /// <summary>
        /// ProcessExtenderTriggerProcedure procedure invoker.
        /// </summary>
        public void Invoke(FieldReadOnly<System.String> IsTableName, FieldReadOnly<System.String> IsTempTableName, FieldReadOnly<System.String> IsOperation, FieldReadOnly<System.String> IsExtenderType, FieldReadOnly<System.String> IsExtenderFormId, FieldReadOnly<System.String> IsFieldValue1, FieldReadOnly<System.String> IsFieldValue2, FieldReadOnly<System.String> IsFieldValue3, FieldReadOnly<System.String> IsFieldValue4, FieldReadOnly<System.String> IsFieldValue5)
        {
            // Length 10 matches the ten parameters and the ten positions InvokeEventArgs reads;
            // adding a parameter means changing both places.
            Argument[] args = new Argument[10];

            // arg[0] = IsTableName
            args[0] = PrimitiveToArgument<System.String>(IsTableName);
            // arg[1] = IsTempTableName
            args[1] = PrimitiveToArgument<System.String>(IsTempTableName);
            // arg[2] = IsOperation
            args[2] = PrimitiveToArgument<System.String>(IsOperation);
            // arg[3] = IsExtenderType
            args[3] = PrimitiveToArgument<System.String>(IsExtenderType);
            // arg[4] = IsExtenderFormId
            args[4] = PrimitiveToArgument<System.String>(IsExtenderFormId);
            // arg[5] = IsFieldValue1
            args[5] = PrimitiveToArgument<System.String>(IsFieldValue1);
            // arg[6] = IsFieldValue2
            args[6] = PrimitiveToArgument<System.String>(IsFieldValue2);
            // arg[7] = IsFieldValue3
            args[7] = PrimitiveToArgument<System.String>(IsFieldValue3);
            // arg[8] = IsFieldValue4
            args[8] = PrimitiveToArgument<System.String>(IsFieldValue4);
            // arg[9] = IsFieldValue5
            args[9] = PrimitiveToArgument<System.String>(IsFieldValue5);

            // Passes the packed arguments to the script found through WrappedScript, with
            // InvokeOptions.None.
            WrappedScript.Invoke(args, InvokeOptions.None);
        }

        /// <summary>
        /// Created empty on first access; because the class is a singleton, every caller sees the
        /// same dictionary.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, string> userProperties = null;

        public System.Collections.Generic.Dictionary<string, string> UserProperties {
            get {
                // Null check makes the getter never return null, so callers can add entries
                // without creating the dictionary themselves.
                if ((this.userProperties == null)) {
                    this.userProperties = new System.Collections.Generic.Dictionary<string, string>();
                }
                return this.userProperties;
            }
        }

        private string documentation = null;

        public string Documentation {
            get {
                // Returns an empty string instead of null when no documentation text is set, so
                // callers can use the result without a null check.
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
