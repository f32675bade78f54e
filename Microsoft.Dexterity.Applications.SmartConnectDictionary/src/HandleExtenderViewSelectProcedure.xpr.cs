namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    using System;
    using System.Collections.Generic;
    using Microsoft.Dexterity.Bridge;
    using Dict=Microsoft.Dexterity.Applications;

    /// <summary><para>This procedure handles all fields returned by a view.</para>
	/// </summary>
    public class HandleExtenderViewSelectProcedure : ProcedureBase
    {
        /// <summary>
        /// Holds the single wrapper shared by every caller, so handlers attached through one
        /// reference are seen by all.
        /// </summary>
        private static HandleExtenderViewSelectProcedure instance;

        /// <summary>
        /// Occurs when script execution reaches this procedure, before the method is executed.
        /// </summary>
        public event InvokeEventHandler InvokeBeforeOriginal
        {
            // Handlers added here run before the script body; removal goes through the same call
            // for both attach types.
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
        /// Private so that the only way to get a wrapper is the _Instance property.
        /// </summary>
        private HandleExtenderViewSelectProcedure()
        {
        }

        /// <summary>
        /// Gets the <see cref="Script"/> object representing this procedure.
        /// </summary>
        protected override Script WrappedScript
        {
            // The name must match the procedure name in the dictionary exactly; the lookup runs on
            // every access, so a renamed procedure fails only when the script is first used.
            get { return root.Dictionary.Procedures["HandleExtenderViewSelect"]; }
        }

        /// <summary>
        /// Gets an instance of <see cref="HandleExtenderViewSelectProcedure"/>.
        /// </summary>
        [CLSCompliant(false)]
        public static HandleExtenderViewSelectProcedure _Instance
        {
            get
            {
                // Lazy creation without a lock; it relies on being reached only from the thread
                // that runs the host scripts.
                if (instance == null)
                {
                    instance = new HandleExtenderViewSelectProcedure();
                }
                return instance;
            }
        }

        private Dictionary<string, string> userProperties;
public Dictionary<string, string> UserProperties 
		{
			get	
			{   
				// Built on first read and then kept, so entries a caller adds persist for the life
				// of the singleton.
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
					// Never returns null; an unset value reads as an empty string.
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
            // The cast holds because the base class passes back only handlers registered through
            // the typed events above.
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
            // The script takes no parameters, so an empty argument array is passed.
            Argument[] arguments = new Argument[]{};
            WrappedScript.Invoke(arguments);
            
        }
    }
}
