/*
 * Lets managed code run and hook the dictionary procedure E1_SC_Restore_Data through one lazily
 * created instance. The script's parameters are an in/out integer status, then two input strings
 * for table and database. The field-based Invoke fills a three-slot argument array in that order,
 * runs the script, and writes slot 0 back into an unanchored status field. The plain-value
 * overload wraps and unwraps values around it. Event handlers see an InvokeEventArgs built from
 * the same slots, where only the status can be set.
 */
#pragma warning disable 1591

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
    using System;
    using Dex = Microsoft.Dexterity.Applications;
    
    
    /// <summary>
    /// Represents the Dynamics GP script <c>E1_SC_Restore_Data</c>.
    /// </summary>
    public class E1ScRestoreDataProcedure : Microsoft.Dexterity.Bridge.ProcedureBase {
        
        /// <summary>
        /// Set by the first read of _Instance; the private constructor blocks any other creation.
        /// </summary>
        private static E1ScRestoreDataProcedure instance;
        
        private System.Collections.Generic.Dictionary<string, string> userProperties;
        
        private string documentation;
        
        /// <summary>
        /// A procedure that is invoked before the original procedure.
        /// </summary>
        public event InvokeEventHandler InvokeBeforeOriginal {
            // Attaches through the base class with the Before attach type.
            add { base.AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.Before); }
            remove { base.RemoveEventHandler(value); }
        }
        
        /// <summary>
        /// A procedure that is invoked after the original procedure.
        /// </summary>
        public event InvokeEventHandler InvokeAfterOriginal {
            add { base.AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.After); }
            remove { base.RemoveEventHandler(value); }
        }
        
        private E1ScRestoreDataProcedure() {
        }
        
        protected override Microsoft.Dexterity.Bridge.Script WrappedScript {
            get {
                // Looks up the script by name on every read.
                return this.root.Dictionary.Procedures["E1_SC_Restore_Data"];
            }
        }
        
        [System.CLSCompliant(false)]
        public static E1ScRestoreDataProcedure _Instance {
            get {
                // Builds the instance once and returns the same one on every later read.
                if ((instance == null)) {
                    instance = new E1ScRestoreDataProcedure();
                }
                return instance;
            }
        }
        
        public System.Collections.Generic.Dictionary<string, string> UserProperties {
            get {
                if ((userProperties == null)) {
                    userProperties = new System.Collections.Generic.Dictionary<string, string>();
                }
                return userProperties;
            }
        }
        
        public string Documentation {
            get {
                if ((documentation == null)) {
                    documentation = "";
                }
                return documentation;
            }
        }
        
        protected override void FireInvokeEvent(Microsoft.Dexterity.Bridge.Argument[] args, System.Delegate handler) {
            // Casting fails with InvalidCastException for a delegate of the wrong type; each call
            // gets its own InvokeEventArgs.
            InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
            typedHandler(this, new InvokeEventArgs(args));
        }
        
        /// <summary>
        /// Invokes the Dynamics GP script <c>E1_SC_Restore_Data</c>.
        /// </summary>
        public void Invoke(ref Microsoft.Dexterity.Bridge.Field<int> OReturnStatus, Microsoft.Dexterity.Bridge.FieldReadOnly<string> IsTable, Microsoft.Dexterity.Bridge.FieldReadOnly<string> IsDatabase) {
            // Order matters: the status goes in slot 0 and the table and database strings in slots
            // 1 and 2, as the script expects.
            Microsoft.Dexterity.Bridge.Argument[] args = new Microsoft.Dexterity.Bridge.Argument[3];
            args[0] = this.PrimitiveToArgument<int>(OReturnStatus);
            args[1] = this.PrimitiveToArgument<string>(IsTable);
            args[2] = this.PrimitiveToArgument<string>(IsDatabase);
            this.WrappedScript.Invoke(args);
            // An anchored field is left alone; otherwise the status is unboxed from slot 0, which
            // throws InvalidCastException if it is not an int.
            if ((OReturnStatus.IsAnchored == false)) {
                OReturnStatus.Value = ((int)(args[0].Value));
            }
        }
        
        /// <summary>
        /// Invokes the Dynamics GP script <c>E1_SC_Restore_Data</c>.
        /// </summary>
        public void Invoke(ref int OReturnStatus, string IsTable, string IsDatabase) {
            // Implicit conversions turn the plain values into fields for the main overload.
            Microsoft.Dexterity.Bridge.Field<int> pOReturnStatus = OReturnStatus;
            Microsoft.Dexterity.Bridge.FieldReadOnly<string> pIsTable = IsTable;
            Microsoft.Dexterity.Bridge.FieldReadOnly<string> pIsDatabase = IsDatabase;
            this.Invoke(ref pOReturnStatus, pIsTable, pIsDatabase);
            // Unwraps the status. A caller passing 0 sees, say, 1 afterwards if the script set
            // slot 0 to 1 and the value was copied back.
            OReturnStatus = pOReturnStatus;
        }
        
        public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
        
        /// <summary>
        /// Provides data for the <c>Invoke</c> event.
        /// </summary>
        public class InvokeEventArgs : Microsoft.Dexterity.Bridge.ProcedureEventArgs {
            
            /// <summary>
            /// Snapshot of slot 0; it is updated afterwards only through inoutParam1.
            /// </summary>
            private int _OReturnStatus;
            
            private string _IsTable;
            
            private string _IsDatabase;
            
            internal InvokeEventArgs(Microsoft.Dexterity.Bridge.Argument[] args) : 
                    base(args) {
                // Convert.ChangeType accepts compatible numeric values, such as a boxed short 4
                // becoming 4. A null value throws InvalidCastException for int.
                _OReturnStatus = ((int)(System.Convert.ChangeType(args[0].Value, typeof(int))));
                // A null value in a string slot stays null.
                _IsTable = ((string)(System.Convert.ChangeType(args[1].Value, typeof(string))));
                _IsDatabase = ((string)(System.Convert.ChangeType(args[2].Value, typeof(string))));
            }
            
            /// <summary>
            /// Gets or sets the <c>in/out</c> procedure parameter at position 1.
            /// </summary>
            public virtual int inoutParam1 {
                get {
                    return this._OReturnStatus;
                }
                set {
                    // Writes the new status to both the cache and the base class's argument slot
                    // 0.
                    this._OReturnStatus = value;
                    this._arguments[0].Value = value;
                }
            }
            
            /// <summary>
            /// Gets the <c>in</c> procedure parameter at position 2.
            /// </summary>
            public virtual string inParam2 {
                get {
                    // No setter, so handlers have read-only access to the input strings.
                    return this._IsTable;
                }
            }
            
            /// <summary>
            /// Gets the <c>in</c> procedure parameter at position 3.
            /// </summary>
            public virtual string inParam3 {
                get {
                    return this._IsDatabase;
                }
            }
        }
    }
}
#pragma warning restore 1591
