/*
 * Wraps functions of the SC_Logic_Object form as .NET classes; those that define Invoke take a
 * short code number and return a string. Each wrapper that shows an _Instance property creates one
 * shared instance on first read, and its WrappedScript property looks the named function up in the
 * dictionary on every access. Invoke packs its arguments into a two-slot array, runs the script
 * and returns the string slot. Handlers added through InvokeBeforeOriginal or InvokeAfterOriginal
 * are registered with the bridge; FireInvokeEvent is then called with the raw arguments and wraps
 * them in a typed InvokeEventArgs so a handler can read the code number and replace the result.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    public partial class ScLogicObjectForm : global::Microsoft.Dexterity.Bridge.FormProxy, global::System.IDisposable
    {
        #region GetSanscriptCodeReport
        /// <summary>
        /// Proxy for the Get_Sanscript_Code_Report function: a single shared instance that runs the
        /// script through Invoke and lets handlers attach before or after it.
        /// </summary>
        public class GetSanscriptCodeReportFunction : global::Microsoft.Dexterity.Bridge.FunctionBase
        {
        #region GetSanscriptCodeReport_wrapper_stuff
        /// <summary>
        /// Typed view of one call, handed to handlers. The constructor converts the raw bridge
        /// arguments once, so the getters return those snapshots rather than reading the arguments
        /// again.
        /// </summary>
        public class InvokeEventArgs : global::Microsoft.Dexterity.Bridge.FunctionEventArgs
        {
            /// <summary>
            /// Cached string result; starts as the converted return value and changes only through
            /// the result setter.
            /// </summary>
            private string _RtCode;
            
            /// <summary>
            /// Code number taken from the first raw argument when the event data is built.
            /// </summary>
            private short _IiCodeNumber;
            
            /// <summary>
            /// Conversions happen eagerly here, so a value that cannot be converted fails while the
            /// event data is being built, before any handler code runs.
            /// </summary>
            internal InvokeEventArgs(global::Microsoft.Dexterity.Bridge.Argument[] args, global::Microsoft.Dexterity.Bridge.Argument returnValue) : 
                    base(args, returnValue)
            {
                // Convert.ChangeType turns a null reference into a null string, so a call with no
                // return value yet leaves result null instead of throwing.
                _RtCode = ((string)(global::System.Convert.ChangeType(returnValue.Value, typeof(string))));
                // Converting to short throws OverflowException for values outside -32768 to 32767;
                // for example an int of 7 becomes 7, and a string "12" is parsed to 12.
                _IiCodeNumber = ((short)(global::System.Convert.ChangeType(args[0].Value, typeof(short))));
            }
            
            /// <summary>
            /// The string the function hands back to its caller, as seen and changed by handlers.
            /// </summary>
            public virtual string result
            {
                get
                {
                    return _RtCode;
                }
                // Assigning here is how a handler replaces the function's output.
                set
                {
                    _RtCode = value;
                    // Writing through to the bridge's return argument is what makes the change
                    // visible to the caller; updating only the cached field would affect nothing
                    // outside this object.
                    _returnValue.Value = value;
                }
            }
            
            /// <summary>
            /// Read-only: handlers can inspect the code number but have no way to change the input
            /// through this object.
            /// </summary>
            public virtual short inParam1
            {
                get
                {
                    return _IiCodeNumber;
                }
            }
        }
        
        /// <summary>
        /// Signature every handler for this function must match; FireInvokeEvent casts the stored
        /// delegate back to this type.
        /// </summary>
        public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
        
        /// <summary>
        /// Handlers added here are registered with AttachType.Before, so they run ahead of the
        /// wrapped script.
        /// </summary>
        public event InvokeEventHandler InvokeBeforeOriginal
        {
            add
            {
                AddEventHandler(value, global::Microsoft.Dexterity.Bridge.AttachType.Before);
            }
            remove
            {
                // Removal does not take an attach type, so the same call undoes a registration
                // from either event.
                RemoveEventHandler(value);
            }
        }
        
        /// <summary>
        /// Handlers added here are registered with AttachType.After, so they run once the wrapped
        /// script has finished and can still rewrite result.
        /// </summary>
        public event InvokeEventHandler InvokeAfterOriginal
        {
            add
            {
                AddEventHandler(value, global::Microsoft.Dexterity.Bridge.AttachType.After);
            }
            remove
            {
                RemoveEventHandler(value);
            }
        }
        
        /// <summary>
        /// Called with the untyped delegate stored at registration; it restores the typed handler
        /// and gives it a freshly built event-args object.
        /// </summary>
        protected override void FireInvokeEvent(global::Microsoft.Dexterity.Bridge.Argument[] args, global::Microsoft.Dexterity.Bridge.Argument returnValue, global::System.Delegate handler)
        {
            // The cast holds because AddEventHandler is only reached through the two events above,
            // which accept only InvokeEventHandler.
            InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
            // A new InvokeEventArgs is made per handler call, so each handler starts from the
            // current raw arguments and return value.
            typedHandler(this, new InvokeEventArgs(args, returnValue));
        }

        #endregion
        #region GetSanscriptCodeReport_singleton_stuff
        /// <summary>
        /// Backing field for the lazily created shared instance; null until _Instance is first
        /// read.
        /// </summary>
        private static GetSanscriptCodeReportFunction instance;
        
        /// <summary>
        /// Private so that _Instance is the only way to obtain the wrapper.
        /// </summary>
        private GetSanscriptCodeReportFunction()
        {
        }
        
        /// <summary>
        /// Looks up the form and then the function by name on each access, so every Invoke resolves
        /// the script through root's Dictionary again rather than caching it.
        /// </summary>
        protected override global::Microsoft.Dexterity.Bridge.Script WrappedScript
        {
            get
            {
                return root.Dictionary.Forms["SC_Logic_Object"].Functions["Get_Sanscript_Code_Report"];
            }
        }
        
        /// <summary>
        /// CLSCompliant(false) is needed because a public name that begins with an underscore, such
        /// as _Instance, is not CLS-compliant.
        /// </summary>
        [global::System.CLSCompliant(false)]
        public static GetSanscriptCodeReportFunction _Instance
        {
            get
            {
                // Creates the instance on the first read and returns the same object on every
                // later read.
                if((instance == null))
                {
                    instance = new GetSanscriptCodeReportFunction();
                }
                return instance;
            }
        }
        #endregion
        #region GetSanscriptCodeReport_invoker_functions
            /// <summary>
            /// Runs the wrapped script with the given code number and returns the string it
            /// produces.
            /// </summary>
            public string Invoke(global::Microsoft.Dexterity.Bridge.FieldReadOnly<short> IiCodeNumber)
            {
                // Two slots: slot 0 carries the string output back from the script and slot 1
                // carries the code number in.
                global::Microsoft.Dexterity.Bridge.Argument[] args = new global::Microsoft.Dexterity.Bridge.Argument[2];
                global::Microsoft.Dexterity.Bridge.Field<string> RtCode = null;
                
                // The output field goes first, matching the slot the result is read back from
                // after the call.
                args[0] = PrimitiveToArgument(RtCode);
                args[1] = PrimitiveToArgument(IiCodeNumber);
                // InvokeOptions.None requests a plain call; the output is read from slot 0
                // afterwards.
                WrappedScript.Invoke(args, global::Microsoft.Dexterity.Bridge.InvokeOptions.None);
                
                if(!(((global::Microsoft.Dexterity.Bridge.FieldReadOnly<string>)(RtCode)).IsAnchored))
                {
                    ((global::Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(RtCode)).Value = (string)args[0].Value;
                }
                // The field is turned into a plain string through its type's conversion operator
                // before it is returned.
                return ((string)(RtCode));
            }
        #endregion

        #region GetSanscriptCodeReport_proxy_properties

            /// <summary>
            /// Created on first use by UserProperties below.
            /// </summary>
            private global::System.Collections.Generic.Dictionary<string, string> userProperties;
            /// <summary>
            /// Lazily created string-to-string map; the same dictionary object is returned on every
            /// read, so entries added by callers persist for the life of the singleton.
            /// </summary>
            public global::System.Collections.Generic.Dictionary<string, string> UserProperties
            {
                get 
                {
                    if (userProperties == null)
                    {
                        userProperties = new global::System.Collections.Generic.Dictionary<string, string>();
                    }
                    return userProperties; 
                }
            }

            /// <summary>
            /// Backing field for Documentation.
            /// </summary>
            private string documentation;
            /// <summary>
            /// Returns an empty string when the field has not been set, so callers never see null
            /// from this getter.
            /// </summary>
            public string Documentation
            {
                get
                {
                    if(documentation == null)
                    {
                        // Empty string is stored, so later reads skip the null check.
                        documentation = "";
                    }
                    return documentation; 
                }
            }

        #endregion
        }
        #endregion
        #region GetSanscriptCodeResource
        public partial class GetSanscriptCodeResourceFunction : global::Microsoft.Dexterity.Bridge.FunctionBase
        {
        #region GetSanscriptCodeResource_wrapper_stuff
        
        /// <summary>
        /// Handlers added here run before the Get_Sanscript_Code_Resource script, registered with
        /// AttachType.Before as in the other wrappers.
        /// </summary>
        public event InvokeEventHandler InvokeBeforeOriginal
        {
            add
            {
                // The Before attach type places the handler ahead of the wrapped script.
                AddEventHandler(value, global::Microsoft.Dexterity.Bridge.AttachType.Before);
            }
            remove
            {
                // Removal goes through the same base-class call used by every other event here.
                RemoveEventHandler(value);
            }
        }
        #endregion
        #region GetSanscriptCodeResource_singleton_stuff
        /// <summary>
        /// Holds this wrapper's shared instance.
        /// </summary>
        private static GetSanscriptCodeResourceFunction instance;
        #endregion
        #region GetSanscriptCodeResource_proxy_properties
            
            /// <summary>
            /// Map for caller-defined properties of this wrapper.
            /// </summary>
            private global::System.Collections.Generic.Dictionary<string, string> userProperties;

            /// <summary>
            /// Backing text for this wrapper's documentation.
            /// </summary>
            private string documentation;
        #endregion
        }
        #endregion
        #region GetSanscriptCodeMenu
        /// <summary>
        /// Proxy for Get_Sanscript_Code_Menu; same shape as the report wrapper, differing only in
        /// the function name that WrappedScript resolves.
        /// </summary>
        public class GetSanscriptCodeMenuFunction : global::Microsoft.Dexterity.Bridge.FunctionBase
        {
        #region GetSanscriptCodeMenu_wrapper_stuff
        /// <summary>
        /// Event data for one menu-code call, converted from raw bridge arguments when built.
        /// </summary>
        public class InvokeEventArgs : global::Microsoft.Dexterity.Bridge.FunctionEventArgs
        {
            /// <summary>
            /// Cached result string; kept in step with the bridge return value by the setter.
            /// </summary>
            private string _RtCode;
            
            /// <summary>
            /// Code number read from the first raw argument.
            /// </summary>
            private short _IiCodeNumber;
            
            internal InvokeEventArgs(global::Microsoft.Dexterity.Bridge.Argument[] args, global::Microsoft.Dexterity.Bridge.Argument returnValue) : 
                    base(args, returnValue)
            {
                // A null return value converts to a null string rather than throwing.
                _RtCode = ((string)(global::System.Convert.ChangeType(returnValue.Value, typeof(string))));
                // Throws OverflowException when the raw value lies outside the short range, for
                // example 40000.
                _IiCodeNumber = ((short)(global::System.Convert.ChangeType(args[0].Value, typeof(short))));
            }
            
            /// <summary>
            /// Handlers read the menu-code string here and may overwrite it.
            /// </summary>
            public virtual string result
            {
                get
                {
                    return _RtCode;
                }
                set
                {
                    _RtCode = value;
                    // Pushes the new value into the bridge's return argument so the caller
                    // receives it.
                    _returnValue.Value = value;
                }
            }
            
            /// <summary>
            /// Read-only input; changing the code number is not possible through this object.
            /// </summary>
            public virtual short inParam1
            {
                get
                {
                    return _IiCodeNumber;
                }
            }
        }
        
        /// <summary>
        /// Handler signature used by both events of this wrapper.
        /// </summary>
        public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
        
        /// <summary>
        /// Registers with AttachType.Before so the handler runs ahead of the script.
        /// </summary>
        public event InvokeEventHandler InvokeBeforeOriginal
        {
            add
            {
                AddEventHandler(value, global::Microsoft.Dexterity.Bridge.AttachType.Before);
            }
            remove
            {
                RemoveEventHandler(value);
            }
        }
        
        /// <summary>
        /// Registers with AttachType.After so the handler sees the script's output and may replace
        /// it.
        /// </summary>
        public event InvokeEventHandler InvokeAfterOriginal
        {
            add
            {
                AddEventHandler(value, global::Microsoft.Dexterity.Bridge.AttachType.After);
            }
            remove
            {
                RemoveEventHandler(value);
            }
        }
        #endregion
        #region GetSanscriptCodeMenu_singleton_stuff
        /// <summary>
        /// Null until _Instance is first read.
        /// </summary>
        private static GetSanscriptCodeMenuFunction instance;
        
        private GetSanscriptCodeMenuFunction()
        {
        }
        
        /// <summary>
        /// The form and function are looked up by name on every access.
        /// </summary>
        protected override global::Microsoft.Dexterity.Bridge.Script WrappedScript
        {
            get
            {
                return root.Dictionary.Forms["SC_Logic_Object"].Functions["Get_Sanscript_Code_Menu"];
            }
        }
        
        /// <summary>
        /// Marked non-CLS-compliant because of the leading underscore in _Instance.
        /// </summary>
        [global::System.CLSCompliant(false)]
        public static GetSanscriptCodeMenuFunction _Instance
        {
            get
            {
                // First read creates the wrapper; later reads reuse it.
                if((instance == null))
                {
                    instance = new GetSanscriptCodeMenuFunction();
                }
                return instance;
            }
        }
        #endregion
        #region GetSanscriptCodeMenu_proxy_properties
            
            private global::System.Collections.Generic.Dictionary<string, string> userProperties;
            /// <summary>
            /// Created on first read and reused afterwards.
            /// </summary>
            public global::System.Collections.Generic.Dictionary<string, string> UserProperties
            {
                get 
                {
                    if (userProperties == null)
                    {
                        userProperties = new global::System.Collections.Generic.Dictionary<string, string>();
                    }
                    return userProperties; 
                }
            }

            private string documentation;
            /// <summary>
            /// Yields an empty string rather than null when unset.
            /// </summary>
            public string Documentation
            {
                get
                {
                    if(documentation == null)
                    {
                        documentation = "";
                    }
                    return documentation; 
                }
            }
        #endregion


            /// <summary>
            /// Restores the typed handler and calls it with event data built from this call's
            /// arguments.
            /// </summary>
            protected override void FireInvokeEvent(global::Microsoft.Dexterity.Bridge.Argument[] args, global::Microsoft.Dexterity.Bridge.Argument returnValue, global::System.Delegate handler)
        {
            InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
            typedHandler(this, new InvokeEventArgs(args, returnValue));
        }
        #region GetSanscriptCodeMenu_invoker_functions
            /// <summary>
            /// Runs Get_Sanscript_Code_Menu for the given code number and returns its string.
            /// </summary>
            public string Invoke(global::Microsoft.Dexterity.Bridge.FieldReadOnly<short> IiCodeNumber)
            {
                // Slot 0 receives the output string, slot 1 holds the code number.
                global::Microsoft.Dexterity.Bridge.Argument[] args = new global::Microsoft.Dexterity.Bridge.Argument[2];
                global::Microsoft.Dexterity.Bridge.Field<string> RtCode = null;
                
                args[0] = PrimitiveToArgument(RtCode);
                args[1] = PrimitiveToArgument(IiCodeNumber);
                // The script fills slot 0, which is read after this call returns.
                WrappedScript.Invoke(args, global::Microsoft.Dexterity.Bridge.InvokeOptions.None);
                
                if(!(((global::Microsoft.Dexterity.Bridge.FieldReadOnly<string>)(RtCode)).IsAnchored))
                {
                    ((global::Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(RtCode)).Value = (string)args[0].Value;
                }
                // Converted from the field type to string on return.
                return ((string)(RtCode));
            }
        #endregion
        }
        #endregion
        #region GetSanscriptCodeNumeric
        /// <summary>
        /// Proxy for Get_Sanscript_Code_Numeric, built the same way as the menu wrapper.
        /// </summary>
        public class GetSanscriptCodeNumericFunction : global::Microsoft.Dexterity.Bridge.FunctionBase
        {
        #region GetSanscriptCodeNumeric_wrapper_stuff
        /// <summary>
        /// Event data for one numeric-code call.
        /// </summary>
        public class InvokeEventArgs : global::Microsoft.Dexterity.Bridge.FunctionEventArgs
        {
            private string _RtCode;
            
            private short _IiCodeNumber;
            
            internal InvokeEventArgs(global::Microsoft.Dexterity.Bridge.Argument[] args, global::Microsoft.Dexterity.Bridge.Argument returnValue) : 
                    base(args, returnValue)
            {
                // A null return value yields a null result.
                _RtCode = ((string)(global::System.Convert.ChangeType(returnValue.Value, typeof(string))));
                // Values such as 5 become 5; anything beyond the short range throws
                // OverflowException.
                _IiCodeNumber = ((short)(global::System.Convert.ChangeType(args[0].Value, typeof(short))));
            }
            
            public virtual string result
            {
                get
                {
                    return _RtCode;
                }
                // The setter updates both the cached string and the bridge return argument, so
                // handlers change what the caller gets.
                set
                {
                    _RtCode = value;
                    _returnValue.Value = value;
                }
            }
            
            /// <summary>
            /// Code number fixed at construction.
            /// </summary>
            public virtual short inParam1
            {
                get
                {
                    return _IiCodeNumber;
                }
            }
        }
        
        public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
        
        /// <summary>
        /// Handlers run before the script.
        /// </summary>
        public event InvokeEventHandler InvokeBeforeOriginal
        {
            add
            {
                AddEventHandler(value, global::Microsoft.Dexterity.Bridge.AttachType.Before);
            }
            remove
            {
                RemoveEventHandler(value);
            }
        }
        
        /// <summary>
        /// Handlers run after the script and can rewrite result.
        /// </summary>
        public event InvokeEventHandler InvokeAfterOriginal
        {
            add
            {
                AddEventHandler(value, global::Microsoft.Dexterity.Bridge.AttachType.After);
            }
            remove
            {
                RemoveEventHandler(value);
            }
        }
        #endregion
        #region GetSanscriptCodeNumeric_singleton_stuff
        /// <summary>
        /// Shared instance, created lazily.
        /// </summary>
        private static GetSanscriptCodeNumericFunction instance;
        
        private GetSanscriptCodeNumericFunction()
        {
        }
        
        /// <summary>
        /// Resolved by name on each access rather than cached.
        /// </summary>
        protected override global::Microsoft.Dexterity.Bridge.Script WrappedScript
        {
            get
            {
                return root.Dictionary.Forms["SC_Logic_Object"].Functions["Get_Sanscript_Code_Numeric"];
            }
        }
        
        /// <summary>
        /// The underscore-prefixed name is why CLS compliance is turned off.
        /// </summary>
        [global::System.CLSCompliant(false)]
        public static GetSanscriptCodeNumericFunction _Instance
        {
            get
            {
                if((instance == null))
                {
                    instance = new GetSanscriptCodeNumericFunction();
                }
                return instance;
            }
        }
        #endregion
        #region GetSanscriptCodeNumeric_proxy_properties
            
            private global::System.Collections.Generic.Dictionary<string, string> userProperties;
            /// <summary>
            /// Lazily created, then reused for the life of the singleton.
            /// </summary>
            public global::System.Collections.Generic.Dictionary<string, string> UserProperties
            {
                get 
                {
                    if (userProperties == null)
                    {
                        userProperties = new global::System.Collections.Generic.Dictionary<string, string>();
                    }
                    return userProperties; 
                }
            }

            private string documentation;
            /// <summary>
            /// Empty string replaces null on first read.
            /// </summary>
            public string Documentation
            {
                get
                {
                    if(documentation == null)
                    {
                        documentation = "";
                    }
                    return documentation; 
                }
            }
        #endregion


            /// <summary>
            /// Gives each handler a freshly built typed view of the call.
            /// </summary>
            protected override void FireInvokeEvent(global::Microsoft.Dexterity.Bridge.Argument[] args, global::Microsoft.Dexterity.Bridge.Argument returnValue, global::System.Delegate handler)
        {
            InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
            typedHandler(this, new InvokeEventArgs(args, returnValue));
        }
        #region GetSanscriptCodeNumeric_invoker_functions
            /// <summary>
            /// Runs Get_Sanscript_Code_Numeric for the given code number and returns its string.
            /// </summary>
            public string Invoke(global::Microsoft.Dexterity.Bridge.FieldReadOnly<short> IiCodeNumber)
            {
                // Slot 0 is output, slot 1 is input, as in the other Invoke methods.
                global::Microsoft.Dexterity.Bridge.Argument[] args = new global::Microsoft.Dexterity.Bridge.Argument[2];
                global::Microsoft.Dexterity.Bridge.Field<string> RtCode = null;
                
                args[0] = PrimitiveToArgument(RtCode);
                args[1] = PrimitiveToArgument(IiCodeNumber);
                WrappedScript.Invoke(args, global::Microsoft.Dexterity.Bridge.InvokeOptions.None);
                
                if(!(((global::Microsoft.Dexterity.Bridge.FieldReadOnly<string>)(RtCode)).IsAnchored))
                {
                    ((global::Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(RtCode)).Value = (string)args[0].Value;
                }
                // Returned as a plain string through the field's conversion.
                return ((string)(RtCode));
            }
        #endregion
        }
        #endregion

        #region GetSanscriptCodeProcessGroup
        /// <summary>
        /// Proxy for Get_Sanscript_Code_Process_Group, built the same way as its siblings.
        /// </summary>
        public class GetSanscriptCodeProcessGroupFunction : global::Microsoft.Dexterity.Bridge.FunctionBase
        {
        #region GetSanscriptCodeProcessGroup_wrapper_stuff
        /// <summary>
        /// Event data for one process-group call.
        /// </summary>
        public class InvokeEventArgs : global::Microsoft.Dexterity.Bridge.FunctionEventArgs
        {
            private string _RtCode;
            
            private short _IiCodeNumber;
            
            internal InvokeEventArgs(global::Microsoft.Dexterity.Bridge.Argument[] args, global::Microsoft.Dexterity.Bridge.Argument returnValue) : 
                    base(args, returnValue)
            {
                // A null return value becomes a null string.
                _RtCode = ((string)(global::System.Convert.ChangeType(returnValue.Value, typeof(string))));
                // Throws OverflowException when the raw value does not fit a short.
                _IiCodeNumber = ((short)(global::System.Convert.ChangeType(args[0].Value, typeof(short))));
            }
            
            public virtual string result
            {
                get
                {
                    return _RtCode;
                }
                // Writing result also updates the bridge return value.
                set
                {
                    _RtCode = value;
                    _returnValue.Value = value;
                }
            }
            
            public virtual short inParam1
            {
                get
                {
                    return _IiCodeNumber;
                }
            }
        }
        
        public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
        
        /// <summary>
        /// Before-attach event.
        /// </summary>
        public event InvokeEventHandler InvokeBeforeOriginal
        {
            add
            {
                AddEventHandler(value, global::Microsoft.Dexterity.Bridge.AttachType.Before);
            }
            remove
            {
                RemoveEventHandler(value);
            }
        }
        
        /// <summary>
        /// After-attach event; the output can be replaced here.
        /// </summary>
        public event InvokeEventHandler InvokeAfterOriginal
        {
            add
            {
                AddEventHandler(value, global::Microsoft.Dexterity.Bridge.AttachType.After);
            }
            remove
            {
                RemoveEventHandler(value);
            }
        }
        #endregion
        #region GetSanscriptCodeProcessGroup_singleton_stuff
        /// <summary>
        /// Lazily created shared instance.
        /// </summary>
        private static GetSanscriptCodeProcessGroupFunction instance;
        
        private GetSanscriptCodeProcessGroupFunction()
        {
        }
        
        protected override global::Microsoft.Dexterity.Bridge.Script WrappedScript
        {
            get
            {
                // Name lookup happens on every access.
                return root.Dictionary.Forms["SC_Logic_Object"].Functions["Get_Sanscript_Code_Process_Group"];
            }
        }
        
        /// <summary>
        /// Needed because _Instance starts with an underscore.
        /// </summary>
        [global::System.CLSCompliant(false)]
        public static GetSanscriptCodeProcessGroupFunction _Instance
        {
            get
            {
                if((instance == null))
                {
                    instance = new GetSanscriptCodeProcessGroupFunction();
                }
                return instance;
            }
        }
        #endregion
        #region GetSanscriptCodeProcessGroup_proxy_properties
            
            private global::System.Collections.Generic.Dictionary<string, string> userProperties;
            /// <summary>
            /// Same dictionary is returned on every read.
            /// </summary>
            public global::System.Collections.Generic.Dictionary<string, string> UserProperties
            {
                get 
                {
                    if (userProperties == null)
                    {
                        userProperties = new global::System.Collections.Generic.Dictionary<string, string>();
                    }
                    return userProperties; 
                }
            }

            private string documentation;
            /// <summary>
            /// Empty string when unset.
            /// </summary>
            public string Documentation
            {
                get
                {
                    if(documentation == null)
                    {
                        documentation = "";
                    }
                    return documentation; 
                }
            }
        #endregion


            /// <summary>
            /// Casts back to the typed handler and calls it.
            /// </summary>
            protected override void FireInvokeEvent(global::Microsoft.Dexterity.Bridge.Argument[] args, global::Microsoft.Dexterity.Bridge.Argument returnValue, global::System.Delegate handler)
        {
            InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
            typedHandler(this, new InvokeEventArgs(args, returnValue));
        }

        #region GetSanscriptCodeProcessGroup_invoker_functions
            /// <summary>
            /// Runs Get_Sanscript_Code_Process_Group for the given code number.
            /// </summary>
            public string Invoke(global::Microsoft.Dexterity.Bridge.FieldReadOnly<short> IiCodeNumber)
            {
                global::Microsoft.Dexterity.Bridge.Argument[] args = new global::Microsoft.Dexterity.Bridge.Argument[2];
                global::Microsoft.Dexterity.Bridge.Field<string> RtCode = null;
                
                args[0] = PrimitiveToArgument(RtCode);
                args[1] = PrimitiveToArgument(IiCodeNumber);
                // Output arrives in slot 0 once the script returns.
                WrappedScript.Invoke(args, global::Microsoft.Dexterity.Bridge.InvokeOptions.None);
                
                if(!(((global::Microsoft.Dexterity.Bridge.FieldReadOnly<string>)(RtCode)).IsAnchored))
                {
                    ((global::Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(RtCode)).Value = (string)args[0].Value;
                }
                return ((string)(RtCode));
            }
        #endregion
        }
        #endregion
        #region GetSanscriptCodeMessage
        /// <summary>
        /// Proxy for Get_Sanscript_Code_Message, built the same way as its siblings.
        /// </summary>
        public class GetSanscriptCodeMessageFunction : global::Microsoft.Dexterity.Bridge.FunctionBase
        {
        #region GetSanscriptCodeMessage_wrapper_stuff
        /// <summary>
        /// Event data for one message-code call.
        /// </summary>
        public class InvokeEventArgs : global::Microsoft.Dexterity.Bridge.FunctionEventArgs
        {
            private string _RtCode;
            
            private short _IiCodeNumber;
            
            internal InvokeEventArgs(global::Microsoft.Dexterity.Bridge.Argument[] args, global::Microsoft.Dexterity.Bridge.Argument returnValue) : 
                    base(args, returnValue)
            {
                // A null return value becomes a null result.
                _RtCode = ((string)(global::System.Convert.ChangeType(returnValue.Value, typeof(string))));
                // Converting, say, a string "3" gives 3; out-of-range values throw
                // OverflowException.
                _IiCodeNumber = ((short)(global::System.Convert.ChangeType(args[0].Value, typeof(short))));
            }
            
            public virtual string result
            {
                get
                {
                    return _RtCode;
                }
                // The setter writes through to the bridge return argument.
                set
                {
                    _RtCode = value;
                    _returnValue.Value = value;
                }
            }
            
            public virtual short inParam1
            {
                get
                {
                    return _IiCodeNumber;
                }
            }
        }
        
        public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
        
        /// <summary>
        /// Before-attach event.
        /// </summary>
        public event InvokeEventHandler InvokeBeforeOriginal
        {
            add
            {
                AddEventHandler(value, global::Microsoft.Dexterity.Bridge.AttachType.Before);
            }
            remove
            {
                RemoveEventHandler(value);
            }
        }
        
        /// <summary>
        /// After-attach event.
        /// </summary>
        public event InvokeEventHandler InvokeAfterOriginal
        {
            add
            {
                AddEventHandler(value, global::Microsoft.Dexterity.Bridge.AttachType.After);
            }
            remove
            {
                RemoveEventHandler(value);
            }
        }
        #endregion
        #region GetSanscriptCodeMessage_singleton_stuff
        /// <summary>
        /// Shared instance, null until first use.
        /// </summary>
        private static GetSanscriptCodeMessageFunction instance;
        
        private GetSanscriptCodeMessageFunction()
        {
        }
        
        protected override global::Microsoft.Dexterity.Bridge.Script WrappedScript
        {
            get
            {
                // Resolved by name on each read.
                return root.Dictionary.Forms["SC_Logic_Object"].Functions["Get_Sanscript_Code_Message"];
            }
        }
        
        /// <summary>
        /// Leading underscore makes the name non-CLS-compliant.
        /// </summary>
        [global::System.CLSCompliant(false)]
        public static GetSanscriptCodeMessageFunction _Instance
        {
            get
            {
                if((instance == null))
                {
                    instance = new GetSanscriptCodeMessageFunction();
                }
                return instance;
            }
        }
        #endregion
        #region GetSanscriptCodeMessage_proxy_properties
            
            private global::System.Collections.Generic.Dictionary<string, string> userProperties;
            /// <summary>
            /// Created once, then reused.
            /// </summary>
            public global::System.Collections.Generic.Dictionary<string, string> UserProperties
            {
                get 
                {
                    if (userProperties == null)
                    {
                        userProperties = new global::System.Collections.Generic.Dictionary<string, string>();
                    }
                    return userProperties; 
                }
            }

            private string documentation;
            /// <summary>
            /// Empty string when unset.
            /// </summary>
            public string Documentation
            {
                get
                {
                    if(documentation == null)
                    {
                        documentation = "";
                    }
                    return documentation; 
                }
            }
        #endregion


            /// <summary>
            /// Passes a new typed event object to the handler.
            /// </summary>
            protected override void FireInvokeEvent(global::Microsoft.Dexterity.Bridge.Argument[] args, global::Microsoft.Dexterity.Bridge.Argument returnValue, global::System.Delegate handler)
        {
            InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
            typedHandler(this, new InvokeEventArgs(args, returnValue));
        }
        #region GetSanscriptCodeMessage_invoker_functions
            /// <summary>
            /// Runs Get_Sanscript_Code_Message for the given code number.
            /// </summary>
            public string Invoke(global::Microsoft.Dexterity.Bridge.FieldReadOnly<short> IiCodeNumber)
            {
                global::Microsoft.Dexterity.Bridge.Argument[] args = new global::Microsoft.Dexterity.Bridge.Argument[2];
                global::Microsoft.Dexterity.Bridge.Field<string> RtCode = null;
                
                args[0] = PrimitiveToArgument(RtCode);
                args[1] = PrimitiveToArgument(IiCodeNumber);
                // The script's output is placed in slot 0.
                WrappedScript.Invoke(args, global::Microsoft.Dexterity.Bridge.InvokeOptions.None);
                
                if(!(((global::Microsoft.Dexterity.Bridge.FieldReadOnly<string>)(RtCode)).IsAnchored))
                {
                    ((global::Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(RtCode)).Value = (string)args[0].Value;
                }
                return ((string)(RtCode));
            }
        #endregion
        }
        #endregion

        #region GetSanscriptCodeProgramStructure
        /// <summary>
        /// Proxy for Get_Sanscript_Code_Program_Structure, built the same way as its siblings.
        /// </summary>
        public class GetSanscriptCodeProgramStructureFunction : global::Microsoft.Dexterity.Bridge.FunctionBase
        {
        #region GetSanscriptCodeProgramStructure_wrapper_stuff
        /// <summary>
        /// Event data for one program-structure call.
        /// </summary>
        public class InvokeEventArgs : global::Microsoft.Dexterity.Bridge.FunctionEventArgs
        {
            private string _RtCode;
            
            private short _IiCodeNumber;
            
            internal InvokeEventArgs(global::Microsoft.Dexterity.Bridge.Argument[] args, global::Microsoft.Dexterity.Bridge.Argument returnValue) : 
                    base(args, returnValue)
            {
                // Null return value gives a null result.
                _RtCode = ((string)(global::System.Convert.ChangeType(returnValue.Value, typeof(string))));
                // Values outside the short range throw OverflowException.
                _IiCodeNumber = ((short)(global::System.Convert.ChangeType(args[0].Value, typeof(short))));
            }
            
            public virtual string result
            {
                get
                {
                    return _RtCode;
                }
                // Writing result also sets the bridge return value.
                set
                {
                    _RtCode = value;
                    _returnValue.Value = value;
                }
            }
            
            public virtual short inParam1
            {
                get
                {
                    return _IiCodeNumber;
                }
            }
        }
        
        public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
        
        /// <summary>
        /// Before-attach event.
        /// </summary>
        public event InvokeEventHandler InvokeBeforeOriginal
        {
            add
            {
                AddEventHandler(value, global::Microsoft.Dexterity.Bridge.AttachType.Before);
            }
            remove
            {
                RemoveEventHandler(value);
            }
        }
        
        /// <summary>
        /// After-attach event.
        /// </summary>
        public event InvokeEventHandler InvokeAfterOriginal
        {
            add
            {
                AddEventHandler(value, global::Microsoft.Dexterity.Bridge.AttachType.After);
            }
            remove
            {
                RemoveEventHandler(value);
            }
        }
        #endregion
        #region GetSanscriptCodeProgramStructure_singleton_stuff
        /// <summary>
        /// Lazily created shared instance.
        /// </summary>
        private static GetSanscriptCodeProgramStructureFunction instance;
        
        private GetSanscriptCodeProgramStructureFunction()
        {
        }
        
        protected override global::Microsoft.Dexterity.Bridge.Script WrappedScript
        {
            get
            {
                // Looked up by name on each access.
                return root.Dictionary.Forms["SC_Logic_Object"].Functions["Get_Sanscript_Code_Program_Structure"];
            }
        }
        
        /// <summary>
        /// Turned off because of the underscore in _Instance.
        /// </summary>
        [global::System.CLSCompliant(false)]
        public static GetSanscriptCodeProgramStructureFunction _Instance
        {
            get
            {
                if((instance == null))
                {
                    instance = new GetSanscriptCodeProgramStructureFunction();
                }
                return instance;
            }
        }
        #endregion
        #region GetSanscriptCodeProgramStructure_proxy_properties
            
            private global::System.Collections.Generic.Dictionary<string, string> userProperties;
            /// <summary>
            /// Created on first read and kept.
            /// </summary>
            public global::System.Collections.Generic.Dictionary<string, string> UserProperties
            {
                get 
                {
                    if (userProperties == null)
                    {
                        userProperties = new global::System.Collections.Generic.Dictionary<string, string>();
                    }
                    return userProperties; 
                }
            }

            private string documentation;
            /// <summary>
            /// Empty string when unset.
            /// </summary>
            public string Documentation
            {
                get
                {
                    if(documentation == null)
                    {
                        documentation = "";
                    }
                    return documentation; 
                }
            }
        #endregion


            /// <summary>
            /// Calls the typed handler with fresh event data.
            /// </summary>
            protected override void FireInvokeEvent(global::Microsoft.Dexterity.Bridge.Argument[] args, global::Microsoft.Dexterity.Bridge.Argument returnValue, global::System.Delegate handler)
        {
            InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
            typedHandler(this, new InvokeEventArgs(args, returnValue));
        }
        #region GetSanscriptCodeProgramStructure_invoker_functions
            /// <summary>
            /// Runs Get_Sanscript_Code_Program_Structure for the given code number.
            /// </summary>
            public string Invoke(global::Microsoft.Dexterity.Bridge.FieldReadOnly<short> IiCodeNumber)
            {
                global::Microsoft.Dexterity.Bridge.Argument[] args = new global::Microsoft.Dexterity.Bridge.Argument[2];
                global::Microsoft.Dexterity.Bridge.Field<string> RtCode = null;
                
                args[0] = PrimitiveToArgument(RtCode);
                args[1] = PrimitiveToArgument(IiCodeNumber);
                // Output is returned in slot 0.
                WrappedScript.Invoke(args, global::Microsoft.Dexterity.Bridge.InvokeOptions.None);
                
                if(!(((global::Microsoft.Dexterity.Bridge.FieldReadOnly<string>)(RtCode)).IsAnchored))
                {
                    ((global::Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(RtCode)).Value = (string)args[0].Value;
                }
                return ((string)(RtCode));
            }
        #endregion
        }
        #endregion

        #region GetSanscriptCodeMacro
        public partial class GetSanscriptCodeMacroFunction : global::Microsoft.Dexterity.Bridge.FunctionBase
        {
        #region GetSanscriptCodeMacro_wrapper_stuff
        /// <summary>
        /// Event data for one macro-code call, converted from raw bridge arguments when built.
        /// </summary>
        public class InvokeEventArgs : global::Microsoft.Dexterity.Bridge.FunctionEventArgs
        {
            private string _RtCode;
            
            private short _IiCodeNumber;
            
            internal InvokeEventArgs(global::Microsoft.Dexterity.Bridge.Argument[] args, global::Microsoft.Dexterity.Bridge.Argument returnValue) : 
                    base(args, returnValue)
            {
                // A null return value becomes a null string.
                _RtCode = ((string)(global::System.Convert.ChangeType(returnValue.Value, typeof(string))));
                // The code number must fit a short; 40000 would throw OverflowException.
                _IiCodeNumber = ((short)(global::System.Convert.ChangeType(args[0].Value, typeof(short))));
            }
            
            public virtual string result
            {
                get
                {
                    return _RtCode;
                }
                // The setter writes through to the bridge return argument so the caller sees the
                // change.
                set
                {
                    _RtCode = value;
                    _returnValue.Value = value;
                }
            }
            
            public virtual short inParam1
            {
                get
                {
                    return _IiCodeNumber;
                }
            }
        }
        
        /// <summary>
        /// Handler signature for this wrapper; FireInvokeEvent casts stored delegates to it.
        /// </summary>
        public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
        
        /// <summary>
        /// Rebuilds the typed handler and hands it a new InvokeEventArgs for this call.
        /// </summary>
        protected override void FireInvokeEvent(global::Microsoft.Dexterity.Bridge.Argument[] args, global::Microsoft.Dexterity.Bridge.Argument returnValue, global::System.Delegate handler)
        {
            InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
            typedHandler(this, new InvokeEventArgs(args, returnValue));
        }
        #endregion
        #region GetSanscriptCodeMacro_invoker_functions
            /// <summary>
            /// Runs the macro-code script for the given code number and returns its string.
            /// </summary>
            public string Invoke(global::Microsoft.Dexterity.Bridge.FieldReadOnly<short> IiCodeNumber)
            {
                // Slot 0 carries the output string, slot 1 the code number.
                global::Microsoft.Dexterity.Bridge.Argument[] args = new global::Microsoft.Dexterity.Bridge.Argument[2];
                global::Microsoft.Dexterity.Bridge.Field<string> RtCode = null;
                
                args[0] = PrimitiveToArgument(RtCode);
                args[1] = PrimitiveToArgument(IiCodeNumber);
                // The script fills slot 0 before returning.
                WrappedScript.Invoke(args, global::Microsoft.Dexterity.Bridge.InvokeOptions.None);
                
                if(!(((global::Microsoft.Dexterity.Bridge.FieldReadOnly<string>)(RtCode)).IsAnchored))
                {
                    ((global::Microsoft.Dexterity.Bridge.FieldReadWrite<string>)(RtCode)).Value = (string)args[0].Value;
                }
                // Returned as a plain string through the field's conversion.
                return ((string)(RtCode));
            }
        #endregion
        #region GetSanscriptCodeMacro_proxy_properties
            /// <summary>
            /// Creates the map on first read and returns the same one afterwards.
            /// </summary>
            public global::System.Collections.Generic.Dictionary<string, string> UserProperties
            {
                get 
                {
                    if (userProperties == null)
                    {
                        userProperties = new global::System.Collections.Generic.Dictionary<string, string>();
                    }
                    return userProperties; 
                }
            }

            /// <summary>
            /// Empty string rather than null when unset.
            /// </summary>
            public string Documentation
            {
                get
                {
                    if(documentation == null)
                    {
                        documentation = "";
                    }
                    return documentation; 
                }
            }
        #endregion
        }
        #endregion
    }
}
