/*
 * Wraps the dictionary procedure Startup_Register_CommandMenuItems as one shared object. Code can
 * run it through the parameterless Invoke or attach handlers to it through InvokeBeforeOriginal
 * and InvokeAfterOriginal. The instance is created lazily by _Instance. Event registration and
 * removal are passed to the base class. FireInvokeEvent adapts a stored delegate into a typed call
 * that receives a new InvokeEventArgs built from the argument array.
 */
#pragma warning disable 1591

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
    using System;
    using Dex = Microsoft.Dexterity.Applications;
    
    
    /// <summary>
    /// Represents the Dynamics GP script <c>Startup_Register_CommandMenuItems</c>.
    /// </summary>
    public class StartupRegisterCommandMenuItemsProcedure : Microsoft.Dexterity.Bridge.ProcedureBase {
        
        /// <summary>
        /// Set on the first read of _Instance; the private constructor allows no other instances.
        /// </summary>
        private static StartupRegisterCommandMenuItemsProcedure instance;
        
        private System.Collections.Generic.Dictionary<string, string> userProperties;
        
        private string documentation;
        
        /// <summary>
        /// A procedure that is invoked before the original procedure.
        /// </summary>
        public event InvokeEventHandler InvokeBeforeOriginal {
            // Passes the handler to the base class with the Before attach type.
            add { base.AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.Before); }
            remove { base.RemoveEventHandler(value); }
        }
        
        /// <summary>
        /// A procedure that is invoked after the original procedure.
        /// </summary>
        public event InvokeEventHandler InvokeAfterOriginal {
            // The same as the Before event, except for the After attach type.
            add { base.AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.After); }
            remove { base.RemoveEventHandler(value); }
        }
        
        private StartupRegisterCommandMenuItemsProcedure() {
        }
        
        protected override Microsoft.Dexterity.Bridge.Script WrappedScript {
            get {
                // The procedure is fetched by name from the root dictionary each time.
                return this.root.Dictionary.Procedures["Startup_Register_CommandMenuItems"];
            }
        }
        
        [System.CLSCompliant(false)]
        public static StartupRegisterCommandMenuItemsProcedure _Instance {
            get {
                // The first read creates the instance, and every later read returns it.
                if ((instance == null)) {
                    instance = new StartupRegisterCommandMenuItemsProcedure();
                }
                return instance;
            }
        }
        
        public System.Collections.Generic.Dictionary<string, string> UserProperties {
            get {
                // Lazily created and then reused, so entries persist on the singleton.
                if ((userProperties == null)) {
                    userProperties = new System.Collections.Generic.Dictionary<string, string>();
                }
                return userProperties;
            }
        }
        
        public string Documentation {
            get {
                // Null is replaced by an empty string before the value is returned.
                if ((documentation == null)) {
                    documentation = "";
                }
                return documentation;
            }
        }
        
        protected override void FireInvokeEvent(Microsoft.Dexterity.Bridge.Argument[] args, System.Delegate handler) {
            // The cast throws InvalidCastException unless the delegate is an InvokeEventHandler.
            InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
            // The sender is the shared instance, and the arguments arrive in a new
            // InvokeEventArgs.
            typedHandler(this, new InvokeEventArgs(args));
        }
        
        /// <summary>
        /// Invokes the Dynamics GP script <c>Startup_Register_CommandMenuItems</c>.
        /// </summary>
        public void Invoke() {
            // An empty argument array fits a script that takes no parameters.
            Microsoft.Dexterity.Bridge.Argument[] args = new Microsoft.Dexterity.Bridge.Argument[0];
            this.WrappedScript.Invoke(args);
        }
        
        public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
        
        /// <summary>
        /// Provides data for the <c>Invoke</c> event.
        /// </summary>
        public class InvokeEventArgs : Microsoft.Dexterity.Bridge.ProcedureEventArgs {
            
            /// <summary>
            /// The array goes straight to the base class; with no parameters, there are no typed
            /// accessors.
            /// </summary>
            internal InvokeEventArgs(Microsoft.Dexterity.Bridge.Argument[] args) : 
                    base(args) {
            }
        }
    }
}
#pragma warning restore 1591
