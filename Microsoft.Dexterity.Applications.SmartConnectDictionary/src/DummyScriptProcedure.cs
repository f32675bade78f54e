/*
 * Gives managed code a single shared handle on the dictionary procedure Dummy_Script. _Instance
 * creates the object the first time it is read. Invoke runs the script with an empty argument
 * list. InvokeBeforeOriginal and InvokeAfterOriginal pass handlers to the base class with the
 * matching attach type. FireInvokeEvent adapts a stored delegate into a typed call that receives a
 * new InvokeEventArgs.
 */
#pragma warning disable 1591

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
    using System;
    using Dex = Microsoft.Dexterity.Applications;
    
    
    /// <summary>
    /// Represents the Dynamics GP script <c>Dummy_Script</c>.
    /// </summary>
    public class DummyScriptProcedure : Microsoft.Dexterity.Bridge.ProcedureBase {
        
        /// <summary>
        /// Set once by _Instance; the private constructor leaves no other way to create an
        /// instance.
        /// </summary>
        private static DummyScriptProcedure instance;
        
        private System.Collections.Generic.Dictionary<string, string> userProperties;
        
        private string documentation;
        
        /// <summary>
        /// A procedure that is invoked before the original procedure.
        /// </summary>
        public event InvokeEventHandler InvokeBeforeOriginal {
            // Passes the handler to the base class tagged with the Before attach type.
            add { base.AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.Before); }
            // The same removal call serves both events, since no attach type is passed.
            remove { base.RemoveEventHandler(value); }
        }
        
        /// <summary>
        /// A procedure that is invoked after the original procedure.
        /// </summary>
        public event InvokeEventHandler InvokeAfterOriginal {
            add { base.AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.After); }
            remove { base.RemoveEventHandler(value); }
        }
        
        private DummyScriptProcedure() {
        }
        
        protected override Microsoft.Dexterity.Bridge.Script WrappedScript {
            get {
                // The procedure is looked up by name on each read, not cached.
                return this.root.Dictionary.Procedures["Dummy_Script"];
            }
        }
        
        [System.CLSCompliant(false)]
        public static DummyScriptProcedure _Instance {
            get {
                // Lazy creation: the first read builds the object and later reads reuse it.
                if ((instance == null)) {
                    instance = new DummyScriptProcedure();
                }
                return instance;
            }
        }
        
        public System.Collections.Generic.Dictionary<string, string> UserProperties {
            get {
                // Created empty when first requested; the same dictionary is handed out
                // afterwards.
                if ((userProperties == null)) {
                    userProperties = new System.Collections.Generic.Dictionary<string, string>();
                }
                return userProperties;
            }
        }
        
        public string Documentation {
            get {
                // Null becomes an empty string so callers always get a string.
                if ((documentation == null)) {
                    documentation = "";
                }
                return documentation;
            }
        }
        
        protected override void FireInvokeEvent(Microsoft.Dexterity.Bridge.Argument[] args, System.Delegate handler) {
            // InvalidCastException results if the delegate is not an InvokeEventHandler.
            InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
            // Each handler call builds a new event-args object with this instance as sender.
            typedHandler(this, new InvokeEventArgs(args));
        }
        
        /// <summary>
        /// Invokes the Dynamics GP script <c>Dummy_Script</c>.
        /// </summary>
        public void Invoke() {
            // No parameters, so the argument array has length zero.
            Microsoft.Dexterity.Bridge.Argument[] args = new Microsoft.Dexterity.Bridge.Argument[0];
            this.WrappedScript.Invoke(args);
        }
        
        public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
        
        /// <summary>
        /// Provides data for the <c>Invoke</c> event.
        /// </summary>
        public class InvokeEventArgs : Microsoft.Dexterity.Bridge.ProcedureEventArgs {
            
            internal InvokeEventArgs(Microsoft.Dexterity.Bridge.Argument[] args) : 
                    base(args) {
            }
        }
    }
}
#pragma warning restore 1591
