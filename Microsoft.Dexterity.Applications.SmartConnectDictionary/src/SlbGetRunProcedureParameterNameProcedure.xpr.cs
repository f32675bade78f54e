namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    using System;
    using System.Collections.Generic;
    using Microsoft.Dexterity.Bridge;
    using Dict=Microsoft.Dexterity.Applications;

    /// <summary>
    ///     Given a product id, a procedure name, and a parameter number, this procedure will return
    ///     the parameter name.
    /// </summary>
    public class SlbGetRunProcedureParameterNameProcedure : ProcedureBase
    {
        /// <summary>
        /// Single shared wrapper for all callers.
        /// </summary>
        private static SlbGetRunProcedureParameterNameProcedure instance;

        /// <summary>
        /// Occurs when script execution reaches this procedure, before the method is executed.
        /// </summary>
        public event InvokeEventHandler InvokeBeforeOriginal
        {
            // Pre handlers see the inputs before the script; Post handlers can read or replace the
            // name it returned.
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
        private SlbGetRunProcedureParameterNameProcedure()
        {
        }

        /// <summary>
        /// Gets the <see cref="Script"/> object representing this procedure.
        /// </summary>
        protected override Script WrappedScript
        {
            // The name must match the dictionary procedure exactly, including the underscore; a
            // mismatch shows only at invocation.
            get { return root.Dictionary.Procedures["SLB_GetRunProcedureParameterName"]; }
        }

        /// <summary>
        /// Gets an instance of <see cref="SlbGetRunProcedureParameterNameProcedure"/>.
        /// </summary>
        [CLSCompliant(false)]
        public static SlbGetRunProcedureParameterNameProcedure _Instance
        {
            get
            {
                // Lazy creation with no lock, which assumes a single script thread.
                if (instance == null)
                {
                    instance = new SlbGetRunProcedureParameterNameProcedure();
                }
                return instance;
            }
        }

        private Dictionary<string, string> userProperties;
public Dictionary<string, string> UserProperties 
		{
			get	
			{   
				// Created once and reused, so entries persist for the singleton's lifetime.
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
            // The cast relies on only typed-event handlers being passed back.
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
            private short _IiParameterNumber;
            private string _OsParameterName;
            internal InvokeEventArgs(Argument[] args)
                : base(args)
            {
                // Indexes follow the script's parameter order: product id, procedure name,
                // parameter number, name out.
                _IiProductId = (short)Convert.ChangeType(args[0].Value, typeof(short));
                _IsProcedureName = (string)Convert.ChangeType(args[1].Value, typeof(string));
                // Throws if the value does not fit a short.
                _IiParameterNumber = (short)Convert.ChangeType(args[2].Value, typeof(short));
                _OsParameterName = (string)Convert.ChangeType(args[3].Value, typeof(string));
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
            ///     Specifies the parameter number.
            /// </summary>
            public virtual short inParam3
            {
                get
                {
                    return _IiParameterNumber;
                }
            }
            /// <summary>
            ///     Given a product id, a procedure name, and a parameter number, this procedure will return
            ///     the parameter name.
            /// </summary>
            public virtual string outParam4
            {
                get
                {
                    return _OsParameterName;
                }
                set
                {
                    // Updates both the cache and the argument, so a handler's replacement name is
                    // what the caller gets back.
                    _OsParameterName = value;
                    _arguments[3].Value = value;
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
        ///     Runs the <see cref="SlbGetRunProcedureParameterNameProcedure"/> script.
        /// </summary>
        /// <param name="IiProductId">
        ///     Specifies the product id of the dictionary containing the procedure.
        /// </param>
        /// <param name="IsProcedureName">
        ///     Specifies the procedure name.
        /// </param>
        /// <param name="IiParameterNumber">
        ///     Specifies the parameter number.
        /// </param>
        /// <param name="OsParameterName">
        ///     Given a product id, a procedure name, and a parameter number, this procedure will return
        ///     the parameter name.
        /// </param>
        public void Invoke(FieldReadOnly<short> IiProductId, FieldReadOnly<string> IsProcedureName, FieldReadOnly<short> IiParameterNumber, ref Field<string> OsParameterName)
        {
            // The order must match the script's parameter list; the out field goes in read-only
            // and is read back after the call.
            Argument[] arguments = new Argument[]{
                PrimitiveToArgument(IiProductId), 
                PrimitiveToArgument(IsProcedureName), 
                PrimitiveToArgument(IiParameterNumber), 
                PrimitiveToArgument((FieldReadOnly<string>)OsParameterName)};
            WrappedScript.Invoke(arguments);
            // Anchored fields are bound to window fields and are not overwritten; only detached
            // fields get the result.
            if (!OsParameterName.IsAnchored)
            {
                OsParameterName.Value = (string)arguments[3].Value;
            }
        }
        
        /// <summary>
        ///     Runs the <see cref="SlbGetRunProcedureParameterNameProcedure"/> script.
        /// </summary>
        /// <param name="IiProductId">
        ///     Specifies the product id of the dictionary containing the procedure.
        /// </param>
        /// <param name="IsProcedureName">
        ///     Specifies the procedure name.
        /// </param>
        /// <param name="IiParameterNumber">
        ///     Specifies the parameter number.
        /// </param>
        /// <param name="OsParameterName">
        ///     Given a product id, a procedure name, and a parameter number, this procedure will return
        ///     the parameter name.
        /// </param>
        public void Invoke(short IiProductId, string IsProcedureName, short IiParameterNumber, out string OsParameterName)
        {
            FieldReadOnly<short> f1 = IiProductId;
            FieldReadOnly<string> f2 = IsProcedureName;
            FieldReadOnly<short> f3 = IiParameterNumber;
            // Starts empty, so an unset name comes back as an empty string rather than null.
            Field<string> f4 = String.Empty;
            Invoke(f1, f2, f3, ref f4);
            // f4 is never anchored, so it always holds the script's result here.
            OsParameterName = (string)f4;
        }
    }
}
