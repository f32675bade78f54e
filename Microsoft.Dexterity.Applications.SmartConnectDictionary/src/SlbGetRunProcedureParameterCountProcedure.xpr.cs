namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    using System;
    using System.Collections.Generic;
    using Microsoft.Dexterity.Bridge;
    using Dict=Microsoft.Dexterity.Applications;

    /// <summary>
    ///     Given a product id and a procedure name, this procedure will return the number of parameters that
    ///     procedure has.
    /// </summary>
    public class SlbGetRunProcedureParameterCountProcedure : ProcedureBase
    {
        /// <summary>
        /// Single shared wrapper for all callers.
        /// </summary>
        private static SlbGetRunProcedureParameterCountProcedure instance;

        /// <summary>
        /// Occurs when script execution reaches this procedure, before the method is executed.
        /// </summary>
        public event InvokeEventHandler InvokeBeforeOriginal
        {
            // Pre handlers see the inputs before the script runs; Post handlers can read or
            // replace the count it produced.
            add { AddEventHandler(value, AttachType.Pre); }
            remove { RemoveEventHandler(value); }
        }
        /// <summary>
        /// Occurs when script execution reaches this procedure, after the method is executed.
        /// </summary>
        public event InvokeEventHandler InvokeAfterOriginal
        {
            add { AddEventHandler(value, AttachType.Post); }
            remove { RemoveEventHandler(value); }
        }

        /// <summary>
        /// Private so instances come only from _Instance.
        /// </summary>
        private SlbGetRunProcedureParameterCountProcedure()
        {
        }

        /// <summary>
        /// Gets the <see cref="Script"/> object representing this procedure.
        /// </summary>
        protected override Script WrappedScript
        {
            // The name must match the dictionary procedure exactly, including the underscore; a
            // mismatch shows only at invocation.
            get { return root.Dictionary.Procedures["SLB_GetRunProcedureParameterCount"]; }
        }

        /// <summary>
        /// Gets an instance of <see cref="SlbGetRunProcedureParameterCountProcedure"/>.
        /// </summary>
        [CLSCompliant(false)]
        public static SlbGetRunProcedureParameterCountProcedure _Instance
        {
            get
            {
                // Lazy creation without a lock, assuming a single script thread.
                if (instance == null)
                {
                    instance = new SlbGetRunProcedureParameterCountProcedure();
                }
                return instance;
            }
        }

        private Dictionary<string, string> userProperties;
public Dictionary<string, string> UserProperties 
		{
			get	
			{   
				// Created once and reused for the singleton's lifetime.
				if (userProperties == null)	   				
				{ 
					Dictionary<string, string> result = new Dictionary<string, string>();
					{       
					}
					userProperties = result; 
				} 
				return userProperties; 
			} 
		}
		
		private string documentation;
		/// <summary>
		///     Get the documentation of the user property for the Dictionary.
		/// </summary>
		public string Documentation 
		{
			get	
			{   
				if (documentation == null)	   				
				{ 
					// Unset documentation reads as an empty string.
					documentation = "";
				} 
				return documentation; 
			} 
		}        /// <summary>
        /// Fires the event arguments for this procedure.
        /// </summary>
        /// <param name="args">Arguments of the procedure.</param>
        /// <param name="handler">Event handlers for this procedure.</param>
        protected override void FireInvokeEvent(Argument[] args, Delegate handler)
        {
            // Cast relies on only typed-event handlers being passed back.
            InvokeEventHandler realHandler = (InvokeEventHandler)handler;
            realHandler(this, new InvokeEventArgs(args));
        }

        /// <summary>
        /// The event arguments for this procedure.
        /// </summary>
        public class InvokeEventArgs : ProcedureEventArgs
        {
            private short _IiProductId;
            private string _IsProcedureName;
            private short _OiParameterCount;
            internal InvokeEventArgs(Argument[] args)
                : base(args)
            {
                // Positions follow the script's parameter order: product id, procedure name,
                // count. Changing the order in Invoke breaks these indexes.
                _IiProductId = (short)Convert.ChangeType(args[0].Value, typeof(short));
                _IsProcedureName = (string)Convert.ChangeType(args[1].Value, typeof(string));
                // Throws if the script supplies a value that does not fit a short.
                _OiParameterCount = (short)Convert.ChangeType(args[2].Value, typeof(short));
            }
            /// <summary>
            ///     Specifies the product id of the dictionary containing the procedure.
            /// </summary>
            public virtual short inParam1
            {
                get
                {
                    return _IiProductId;
                }
            }
            /// <summary>
            ///     Specifies the procedure name.
            /// </summary>
            public virtual string inParam2
            {
                get
                {
                    return _IsProcedureName;
                }
            }
            /// <summary>
            ///     Given a product id and a procedure name, this procedure will return the number of parameters that
            ///     procedure has.
            /// </summary>
            public virtual short outParam3
            {
                get
                {
                    return _OiParameterCount;
                }
                set
                {
                    // Writes to both the cached copy and the underlying argument, so a handler's
                    // value reaches the script and the caller.
                    _OiParameterCount = value;
                    _arguments[2].Value = value;
                }
            }
        }

        /// <summary>
        /// Represents the delegate method that handles events for this procedure.
        /// </summary>
        /// <param name="sender">Represents the procedure associated with the event.</param>
        /// <param name="e">Data for this event.</param>
        public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
        /// <summary>
        ///     Runs the <see cref="SlbGetRunProcedureParameterCountProcedure"/> script.
        /// </summary>
        /// <param name="IiProductId">
        ///     Specifies the product id of the dictionary containing the procedure.
        /// </param>
        /// <param name="IsProcedureName">
        ///     Specifies the procedure name.
        /// </param>
        /// <param name="OiParameterCount">
        ///     Given a product id and a procedure name, this procedure will return the number of parameters that
        ///     procedure has.
        /// </param>
        public void Invoke(FieldReadOnly<short> IiProductId, FieldReadOnly<string> IsProcedureName, ref Field<short> OiParameterCount)
        {
            // The order must match the script's parameter list; the out field is passed as
            // read-only here and read back after the call.
            Argument[] arguments = new Argument[]{
                PrimitiveToArgument(IiProductId), 
                PrimitiveToArgument(IsProcedureName), 
                PrimitiveToArgument((FieldReadOnly<short>)OiParameterCount)};
            WrappedScript.Invoke(arguments);
            // An anchored field is bound to a live window field and is left untouched; only a
            // detached field gets the result copied back.
            if (!OiParameterCount.IsAnchored)
            {
                OiParameterCount.Value = (short)arguments[2].Value;
            }
        }
        
        /// <summary>
        ///     Runs the <see cref="SlbGetRunProcedureParameterCountProcedure"/> script.
        /// </summary>
        /// <param name="IiProductId">
        ///     Specifies the product id of the dictionary containing the procedure.
        /// </param>
        /// <param name="IsProcedureName">
        ///     Specifies the procedure name.
        /// </param>
        /// <param name="OiParameterCount">
        ///     Given a product id and a procedure name, this procedure will return the number of parameters that
        ///     procedure has.
        /// </param>
        public void Invoke(short IiProductId, string IsProcedureName, out short OiParameterCount)
        {
            FieldReadOnly<short> f1 = IiProductId;
            FieldReadOnly<string> f2 = IsProcedureName;
            // Starts at 0, so the caller gets 0 if the script leaves the count unset.
            Field<short> f3 = (short)0;
            Invoke(f1, f2, ref f3);
            // The field is not anchored, so it always receives the script's result.
            OiParameterCount = (short)f3;
        }
    }
}
