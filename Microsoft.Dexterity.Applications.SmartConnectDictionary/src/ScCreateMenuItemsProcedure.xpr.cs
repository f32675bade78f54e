namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using Microsoft.Dexterity.Bridge;
    using Dict=Microsoft.Dexterity.Applications;

    /// <summary><para>Creates the menu items.</para>
	/// </summary>
    public class ScCreateMenuItemsProcedure : ProcedureBase
    {
        /// <summary>
        /// Single shared wrapper for all callers.
        /// </summary>
        private static ScCreateMenuItemsProcedure instance;

        /// <summary>
        /// Occurs when script execution reaches this procedure, before the method is executed.
        /// </summary>
        public event InvokeEventHandler InvokeBeforeOriginal
        {
            // Pre handlers can see the load mode and progress flag before the menus are built;
            // Post handlers run afterwards.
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
        private ScCreateMenuItemsProcedure()
        {
        }

        /// <summary>
        /// Gets the <see cref="Script"/> object representing this procedure.
        /// </summary>
        protected override Script WrappedScript
        {
            // The name must match the dictionary procedure exactly, including the underscore; a
            // mismatch shows only at invocation.
            get { return root.Dictionary.Procedures["SC_CreateMenuItems"]; }
        }

        /// <summary>
        /// Gets an instance of <see cref="ScCreateMenuItemsProcedure"/>.
        /// </summary>
        [CLSCompliant(false)]
        public static ScCreateMenuItemsProcedure _Instance
        {
            get
            {
                // Lazy creation with no lock, which assumes a single script thread.
                if (instance == null)
                {
                    instance = new ScCreateMenuItemsProcedure();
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
            private short _LoadMode;
            private bool _ShowProgress;
            internal InvokeEventArgs(Argument[] args)
                : base(args)
            {
                // Index 0 is the load mode and index 1 the progress flag, matching the order used
                // in Invoke.
                _LoadMode = (short)Convert.ChangeType(args[0].Value, typeof(short));
                // Both values are always read, so the script must supply both when it fires these
                // events.
                _ShowProgress = (bool)Convert.ChangeType(args[1].Value, typeof(bool));
            }
            public virtual short inParam1
            {
                get
                {
                    return _LoadMode;
                }
            }
            /// <summary>
            /// Both values are read-only, since the script has no output parameter.
            /// </summary>
            public virtual bool inOptionalParam2
            {
                get
                {
                    return _ShowProgress;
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
        /// Runs the <see cref="ScCreateMenuItemsProcedure"/> script.
        /// </summary>
        public void Invoke(FieldReadOnly<short> LoadMode, [Optional]FieldReadOnly<bool> ShowProgress)
        {
            // Both arguments are always sent; when ShowProgress is omitted its default field value
            // is passed.
            Argument[] arguments = new Argument[]{
                PrimitiveToArgument(LoadMode), 
                PrimitiveToArgument(ShowProgress)};
            WrappedScript.Invoke(arguments);
            
        }
        
    }
}
