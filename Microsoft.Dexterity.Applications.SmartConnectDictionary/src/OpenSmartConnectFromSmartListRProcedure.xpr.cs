namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    using System;
    using System.Collections.Generic;
    using Microsoft.Dexterity.Bridge;
    using Dict=Microsoft.Dexterity.Applications;

    /// <summary>
    ///     User clicks on a Smart Connect view and this procedure is fired to launch
    ///     the Smart Connect window.
    /// </summary>
    public class OpenSmartConnectFromSmartListRProcedure : ProcedureBase
    {
        /// <summary>
        /// Single shared wrapper for all callers.
        /// </summary>
        private static OpenSmartConnectFromSmartListRProcedure instance;

        /// <summary>
        /// Occurs when script execution reaches this procedure, before the method is executed.
        /// </summary>
        public event InvokeEventHandler InvokeBeforeOriginal
        {
            // Pre handlers run before the window opens and Post handlers after; removal is shared.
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
        private OpenSmartConnectFromSmartListRProcedure()
        {
        }

        /// <summary>
        /// Gets the <see cref="Script"/> object representing this procedure.
        /// </summary>
        protected override Script WrappedScript
        {
            // The name must match the dictionary procedure exactly, including the _R suffix; a
            // mismatch shows only at invocation.
            get { return root.Dictionary.Procedures["OpenSmartConnectFromSmartList_R"]; }
        }

        /// <summary>
        /// Gets an instance of <see cref="OpenSmartConnectFromSmartListRProcedure"/>.
        /// </summary>
        [CLSCompliant(false)]
        public static OpenSmartConnectFromSmartListRProcedure _Instance
        {
            get
            {
                // Lazy creation without a lock, assuming the host's script thread.
                if (instance == null)
                {
                    instance = new OpenSmartConnectFromSmartListRProcedure();
                }
                return instance;
            }
        }

        private Dictionary<string, string> userProperties;
public Dictionary<string, string> UserProperties 
		{
			get	
			{   
				// Created once and kept for the singleton's lifetime.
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
            // No parameters are passed; the script relies on the view selection already made.
            Argument[] arguments = new Argument[]{};
            WrappedScript.Invoke(arguments);
            
        }
    }
}
