namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    using System;
    using System.Collections.Generic;
    using Microsoft.Dexterity.Bridge;
    using Dict=Microsoft.Dexterity.Applications;

    /// <summary><para>This procedure grabs the currently selected details from the</para><para>details window and sets the extender type on it.</para>
	/// </summary>
    public class SetExtenderTypeProcedure : ProcedureBase
    {
        /// <summary>
        /// Single shared wrapper for all callers.
        /// </summary>
        private static SetExtenderTypeProcedure instance;

        /// <summary>
        /// Occurs when script execution reaches this procedure, before the method is executed.
        /// </summary>
        public event InvokeEventHandler InvokeBeforeOriginal
        {
            // Pre handlers run before the script and Post handlers after it; removal is shared.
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
        private SetExtenderTypeProcedure()
        {
        }

        /// <summary>
        /// Gets the <see cref="Script"/> object representing this procedure.
        /// </summary>
        protected override Script WrappedScript
        {
            // The name must match the dictionary procedure exactly; a mismatch shows only at
            // invocation.
            get { return root.Dictionary.Procedures["SetExtenderType"]; }
        }

        /// <summary>
        /// Gets an instance of <see cref="SetExtenderTypeProcedure"/>.
        /// </summary>
        [CLSCompliant(false)]
        public static SetExtenderTypeProcedure _Instance
        {
            get
            {
                // Lazy creation without a lock, assuming the host's script thread.
                if (instance == null)
                {
                    instance = new SetExtenderTypeProcedure();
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
            // No parameters; the script works on whatever detail is selected in the details window
            // when it runs.
            Argument[] arguments = new Argument[]{};
            WrappedScript.Invoke(arguments);
            
        }
    }
}
