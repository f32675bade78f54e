namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    using System;
    using System.Collections.Generic;
    using Microsoft.Dexterity.Bridge;
    using Dict=Microsoft.Dexterity.Applications;

    /// <summary><para>This procedure is called when a view process</para><para>has been selected.  This procedure expects</para><para>the procedure name and product id to have been</para><para>set in the Globals table by the HandleExtednerViewSelect</para><para>procedure.</para>
	/// </summary>
    public class HandleExtenderViewFieldSelectProcedure : ProcedureBase
    {
        /// <summary>
        /// Single shared wrapper; every caller attaches handlers to the same object.
        /// </summary>
        private static HandleExtenderViewFieldSelectProcedure instance;

        /// <summary>
        /// Occurs when script execution reaches this procedure, before the method is executed.
        /// </summary>
        public event InvokeEventHandler InvokeBeforeOriginal
        {
            // Pre handlers run before the script body, Post handlers after it; one removal call
            // serves both.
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
        private HandleExtenderViewFieldSelectProcedure()
        {
        }

        /// <summary>
        /// Gets the <see cref="Script"/> object representing this procedure.
        /// </summary>
        protected override Script WrappedScript
        {
            // The name must match the procedure name in the dictionary exactly; the lookup runs on
            // every access, so a mismatch shows up only when the script is invoked.
            get { return root.Dictionary.Procedures["HandleExtenderViewFieldSelect"]; }
        }

        /// <summary>
        /// Gets an instance of <see cref="HandleExtenderViewFieldSelectProcedure"/>.
        /// </summary>
        [CLSCompliant(false)]
        public static HandleExtenderViewFieldSelectProcedure _Instance
        {
            get
            {
                // Lazy creation without a lock, which assumes access from the host's script thread
                // only.
                if (instance == null)
                {
                    instance = new HandleExtenderViewFieldSelectProcedure();
                }
                return instance;
            }
        }

        private Dictionary<string, string> userProperties;
public Dictionary<string, string> UserProperties 
		{
			get	
			{   
				// Created once and reused, so entries added by callers stay for the life of the
				// singleton.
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
					// Reads as an empty string rather than null when unset.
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
            // The cast relies on the base class handing back only handlers added through the typed
            // events.
            InvokeEventHandler realHandler = (InvokeEventHandler)handler;
            realHandler(this, new InvokeEventArgs(args));
        }

        /// <summary>
        /// The event arguments for this procedure.
        /// </summary>
        public class InvokeEventArgs : ProcedureEventArgs
        {
            internal InvokeEventArgs(Argument[] args)
                : base(args)
            {
            }
        }

        /// <summary>
        /// Represents the delegate method that handles events for this procedure.
        /// </summary>
        /// <param name="sender">Represents the procedure associated with the event.</param>
        /// <param name="e">Data for this event.</param>
        public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
        /// <summary>
        /// Runs the script.
        /// </summary>

        public void Invoke()
        {
            // No parameters are passed; the script reads what it needs from state set before it
            // runs.
            Argument[] arguments = new Argument[]{};
            WrappedScript.Invoke(arguments);
            
        }
    }
}
