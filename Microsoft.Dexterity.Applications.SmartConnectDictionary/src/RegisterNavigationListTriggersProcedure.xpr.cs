namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    using System;
    using System.Collections.Generic;
    using Microsoft.Dexterity.Bridge;
    using Dict=Microsoft.Dexterity.Applications;

    /// <summary><para>This procedure will register the triggers for the</para><para>project navigation list and if it is already registered</para><para>it will unregister them instead.</para>
	/// </summary>
    public class RegisterNavigationListTriggersProcedure : ProcedureBase
    {
        /// <summary>
        /// Single shared wrapper for all callers.
        /// </summary>
        private static RegisterNavigationListTriggersProcedure instance;

        /// <summary>
        /// Occurs when script execution reaches this procedure, before the method is executed.
        /// </summary>
        public event InvokeEventHandler InvokeBeforeOriginal
        {
            // Pre handlers run before the script and Post handlers after; removal is shared
            // between both.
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
        /// Private so the only instance is the one from _Instance.
        /// </summary>
        private RegisterNavigationListTriggersProcedure()
        {
        }

        /// <summary>
        /// Gets the <see cref="Script"/> object representing this procedure.
        /// </summary>
        protected override Script WrappedScript
        {
            // The name must match the dictionary procedure exactly; a mismatch surfaces only at
            // invocation.
            get { return root.Dictionary.Procedures["RegisterNavigationListTriggers"]; }
        }

        /// <summary>
        /// Gets an instance of <see cref="RegisterNavigationListTriggersProcedure"/>.
        /// </summary>
        [CLSCompliant(false)]
        public static RegisterNavigationListTriggersProcedure _Instance
        {
            get
            {
                // Lazy creation with no lock, which assumes a single script thread.
                if (instance == null)
                {
                    instance = new RegisterNavigationListTriggersProcedure();
                }
                return instance;
            }
        }

        private Dictionary<string, string> userProperties;
public Dictionary<string, string> UserProperties 
		{
			get	
			{   
				// Built on first read and kept, so additions persist for the singleton's lifetime.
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
					// Unset documentation reads as an empty string, never null.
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
            // The cast holds because only handlers from the typed events are passed back.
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
            // Parameterless call; each invocation toggles registration, so calling twice leaves
            // the triggers as they were.
            Argument[] arguments = new Argument[]{};
            WrappedScript.Invoke(arguments);
            
        }
    }
}
