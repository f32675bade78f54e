/*
 * Exposes functions of the SC_Logic_Object form in the loaded Dexterity dictionary as .NET calls,
 * with one nested class per function. Each class is a lazily created singleton whose WrappedScript
 * looks the function up by form name and function name every time it is read. The Invoke methods
 * put a placeholder for the string result in slot 0 of an Argument array, followed by the Int16
 * inputs. They then run the script and copy slot 0 back into the result field. Handlers attached
 * through InvokeBeforeOriginal or InvokeAfterOriginal are called through FireInvokeEvent, which
 * wraps the arguments in the class's InvokeEventArgs so a handler can read the inputs and replace
 * the result.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO.Compression;
using System.Windows.Forms;

using Microsoft.Dexterity.Bridge;
using Microsoft.Dexterity.Applications;
using Microsoft.Dexterity.Applications.DynamicsDictionary;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
public    partial class ScLogicObjectForm : FormProxy, IDisposable {

/// <summary>
/// Wraps the Get_Function_Library_Code_Winhelp function, which takes one Int16 input and yields one
/// string result.
/// </summary>
public    class GetFunctionLibraryCodeWinhelpFunction : FunctionBase {
			/// <summary>
			/// Holds the single shared instance, which stays null until _Instance is first read.
			/// </summary>
			static GetFunctionLibraryCodeWinhelpFunction instance;

	        // dummy private constructor so compiler will not create publicly visible default
			// constructor
            private GetFunctionLibraryCodeWinhelpFunction() {
	        }
			
            /// <summary>
            /// Resolves the script again on every read. The dictionary's form collection is cast to
            /// BaseNamedCollection&lt;DictionaryForm&gt; so it can be indexed by form name, and
            /// then the function is taken by name from that form's Functions.
            /// </summary>
            protected override Script WrappedScript {
                get {
                    return ((BaseNamedCollection<DictionaryForm>)this.root.Dictionary.Forms)["SC_Logic_Object"].Functions["Get_Function_Library_Code_Winhelp"];
                }
            }
		
	        /// <summary>
	        /// Creates the instance on first access and returns that same object on every later
	        /// access. Because the constructor is private, this property is the only way code
	        /// outside the class can obtain an instance.
	        /// </summary>
	        [CLSCompliant(false)]
			public static GetFunctionLibraryCodeWinhelpFunction _Instance {
	            get {
	                if(instance==null) {
	                    instance = new ScLogicObjectForm.GetFunctionLibraryCodeWinhelpFunction();
	                }
	                return instance;
	            }
	        }
	
		    /// <summary>
		    /// Created only on the first read of UserProperties, so an instance that never reads it
		    /// holds no dictionary.
		    /// </summary>
		    Dictionary<string, string> userProperties;

            /// <summary>
            /// Every read returns the same dictionary object, so entries added by one caller are
            /// seen by all users of the singleton.
            /// </summary>
            public Dictionary<string, string> UserProperties {
                get {
                    if (this.userProperties == null) {
                        this.userProperties = new Dictionary<string, string>();
                    }
                    return this.userProperties;
                }
            }

		    string documentation;

            /// <summary>
            /// A null field is replaced by an empty string before it is returned, so callers never
            /// receive null.
            /// </summary>
            public string Documentation {
                get {
                    if (this.documentation == null) {
                        this.documentation = "";
                    }
                    return this.documentation;
                }
            }

		    /// <summary>
		    /// Handler signature shared by both events below; the sender passed in FireInvokeEvent
		    /// is this function object.
		    /// </summary>
		    public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);

		    /// <summary>
		    /// Handlers added here are registered with AttachType.BeforeOriginal.
		    /// </summary>
		    public event InvokeEventHandler InvokeBeforeOriginal {
			    add {
                    AddEventHandler(value, AttachType.BeforeOriginal);
			    }
			    // Removal passes only the delegate with no attach type, so the remove code is the
			    // same for both events.
			    remove {
				    RemoveEventHandler(  value);
			    }
		    }

		    /// <summary>
		    /// Handlers added here are registered with AttachType.AfterOriginal.
		    /// </summary>
		    public event InvokeEventHandler InvokeAfterOriginal {
			    add {
                    AddEventHandler(value, AttachType.AfterOriginal);
			    }
			    remove {
				    RemoveEventHandler(  value);
			    }
		    }

            /// <summary>
            /// The base class passes the handler as a plain Delegate. The cast throws
            /// InvalidCastException if the handler is not this class's InvokeEventHandler. A fresh
            /// InvokeEventArgs is built for each call.
            /// </summary>
            protected override void FireInvokeEvent(Argument[] args, Argument returnValue, Delegate handler) {
                ScLogicObjectForm.GetFunctionLibraryCodeWinhelpFunction.InvokeEventHandler invoke = (ScLogicObjectForm.GetFunctionLibraryCodeWinhelpFunction.InvokeEventHandler)handler;
                invoke(this, new ScLogicObjectForm.GetFunctionLibraryCodeWinhelpFunction.InvokeEventArgs(args, returnValue));
            }

			/// <summary>
			/// Slot 0 of the array carries the string result and slot 1 carries the input, so the
			/// array is one longer than the number of inputs. For example, Invoke(3) sends [result
			/// placeholder, 3].
			/// </summary>
			public string Invoke(FieldReadOnly<Int16 > IiFunction) {
                Argument[] args = new Argument[2];
				// Starts as null. Its argument goes into slot 0, where the script leaves the
				// returned code.
				Field<string > RtCode = (string)null;
				args[0] = PrimitiveToArgument<string >(RtCode);
				args[1] = PrimitiveToArgument<Int16 >(IiFunction);
				this.WrappedScript.Invoke(args, InvokeOptions.None);
	            // The value in slot 0 is copied into the field only when the field is not
	            // anchored. An anchored field is returned as it stands.
	            if(!RtCode.IsAnchored) {
                    RtCode.Value = (string)args[0].Value;
                }
                // The Field<string> is converted to string as it is returned.
                return RtCode;
			}
		
		    /// <summary>
		    /// Argument object handed to event handlers. It exposes the input as inParam1 and the
		    /// string result as result.
		    /// </summary>
		    public class InvokeEventArgs : FunctionEventArgs {
		      string _RtCode;
			  Int16  _IiFunction;
			

		      /// <summary>
		      /// Reads the result from returnValue and the first input from args[0], so it expects
		      /// args to hold only the inputs, unlike the array Invoke builds with the result in
		      /// slot 0. Convert.ChangeType throws InvalidCastException if that input is null, and
		      /// OverflowException if the value is outside the Int16 range.
		      /// </summary>
		      internal InvokeEventArgs(Argument[] args, Argument returnValue): base(args, returnValue){
                _RtCode = (string)Convert.ChangeType(returnValue.Value, typeof(string));
				_IiFunction = (Int16)Convert.ChangeType(args[0].Value, typeof(Int16));
			}

		      public virtual string result {
		        get {
		          return _RtCode;
		        }
		        // The setter updates both the cached copy and the base class's _returnValue. A
		        // handler that assigns result therefore changes the returned Argument, not only
		        // this object.
		        set {
		          _RtCode = value;
		          _returnValue.Value = value;
		        }
              }
			  /// <summary>
			  /// Read-only, so handlers can inspect the input but cannot change it through this
			  /// object.
			  /// </summary>
			  public virtual Int16 inParam1 {
			    get {
			      return _IiFunction;
			    }
			  }
		    }
        }

/// <summary>
/// Wraps Get_Logic_Routine_Type, which takes an Int16 routine type and yields a string routine type
/// name, using the same pattern as the class above.
/// </summary>
public    class GetLogicRoutineTypeFunction : FunctionBase {
			static GetLogicRoutineTypeFunction instance;

	        // dummy private constructor so compiler will not create publicly visible default
			// constructor
            private GetLogicRoutineTypeFunction() {
	        }
			
            protected override Script WrappedScript {
                get {
                    // Looked up by name on every access, so a form or function renamed in the
                    // dictionary would break only when this property is read, not when the
                    // instance is created.
                    return ((BaseNamedCollection<DictionaryForm>)this.root.Dictionary.Forms)["SC_Logic_Object"].Functions["Get_Logic_Routine_Type"];
                }
            }
		
	        [CLSCompliant(false)]
			public static GetLogicRoutineTypeFunction _Instance {
	            // Lazy singleton: the first read creates the instance, and every later read
	            // returns it.
	            get {
	                if(instance==null) {
	                    instance = new ScLogicObjectForm.GetLogicRoutineTypeFunction();
	                }
	                return instance;
	            }
	        }
	
		    Dictionary<string, string> userProperties;

            /// <summary>
            /// Same lazy creation as the other wrappers, but each wrapper class keeps its own
            /// separate dictionary.
            /// </summary>
            public Dictionary<string, string> UserProperties {
                get {
                    if (this.userProperties == null) {
                        this.userProperties = new Dictionary<string, string>();
                    }
                    return this.userProperties;
                }
            }

		    string documentation;

            public string Documentation {
                get {
                    if (this.documentation == null) {
                        this.documentation = "";
                    }
                    return this.documentation;
                }
            }

		    public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);

		    /// <summary>
		    /// Registers the handler with AttachType.BeforeOriginal for this function only.
		    /// </summary>
		    public event InvokeEventHandler InvokeBeforeOriginal {
			    add {
                    AddEventHandler(value, AttachType.BeforeOriginal);
			    }
			    remove {
				    RemoveEventHandler(  value);
			    }
		    }

		    public event InvokeEventHandler InvokeAfterOriginal {
			    add {
                    AddEventHandler(value, AttachType.AfterOriginal);
			    }
			    remove {
				    RemoveEventHandler(  value);
			    }
		    }

            /// <summary>
            /// Builds this class's own InvokeEventArgs; a delegate declared for another wrapper
            /// fails the cast even if its shape looks the same.
            /// </summary>
            protected override void FireInvokeEvent(Argument[] args, Argument returnValue, Delegate handler) {
                ScLogicObjectForm.GetLogicRoutineTypeFunction.InvokeEventHandler invoke = (ScLogicObjectForm.GetLogicRoutineTypeFunction.InvokeEventHandler)handler;
                invoke(this, new ScLogicObjectForm.GetLogicRoutineTypeFunction.InvokeEventArgs(args, returnValue));
            }

			/// <summary>
			/// Builds [name placeholder, routine type] and copies slot 0 back unless the field is
			/// anchored. For example, Invoke(2) passes 2 in slot 1 and returns the string the
			/// script leaves in slot 0.
			/// </summary>
			public string Invoke(FieldReadOnly<Int16 > IiRoutineType) {
                Argument[] args = new Argument[2];
				Field<string > RsRoutineTypeName = (string)null;
				args[0] = PrimitiveToArgument<string >(RsRoutineTypeName);
				args[1] = PrimitiveToArgument<Int16 >(IiRoutineType);
				this.WrappedScript.Invoke(args, InvokeOptions.None);
	            // As in every Invoke here, an anchored RsRoutineTypeName is not overwritten from
	            // args[0].
	            if(!RsRoutineTypeName.IsAnchored) {
                    RsRoutineTypeName.Value = (string)args[0].Value;
                }
                return RsRoutineTypeName;
			}
		
		    public class InvokeEventArgs : FunctionEventArgs {
		      string _RsRoutineTypeName;
			  Int16  _IiRoutineType;
			

		      /// <summary>
		      /// The input is read from args[0] and the name from returnValue. A null name converts
		      /// to a null string without throwing, but a null input throws InvalidCastException.
		      /// </summary>
		      internal InvokeEventArgs(Argument[] args, Argument returnValue): base(args, returnValue){
                _RsRoutineTypeName = (string)Convert.ChangeType(returnValue.Value, typeof(string));
				_IiRoutineType = (Int16)Convert.ChangeType(args[0].Value, typeof(Int16));
			}

		      public virtual string result {
		        get {
		          return _RsRoutineTypeName;
		        }
		        set {
		          // Assigning result updates both this object and the underlying return Argument.
		          _RsRoutineTypeName = value;
		          _returnValue.Value = value;
		        }
              }
			  public virtual Int16 inParam1 {
			    get {
			      return _IiRoutineType;
			    }
			  }
		    }
        }

/// <summary>
/// Wraps Get_Sanscript_Code, the only function in this form's wrappers that takes two inputs.
/// </summary>
public    class GetSanscriptCodeFunction : FunctionBase {
			static GetSanscriptCodeFunction instance;

	        // dummy private constructor so compiler will not create publicly visible default
			// constructor
            private GetSanscriptCodeFunction() {
	        }
			
            protected override Script WrappedScript {
                get {
                    // Resolved by form name and function name on every read, like the other
                    // wrappers.
                    return ((BaseNamedCollection<DictionaryForm>)this.root.Dictionary.Forms)["SC_Logic_Object"].Functions["Get_Sanscript_Code"];
                }
            }
		
	        [CLSCompliant(false)]
			public static GetSanscriptCodeFunction _Instance {
	            // Creates the shared instance once; later reads return it unchanged.
	            get {
	                if(instance==null) {
	                    instance = new ScLogicObjectForm.GetSanscriptCodeFunction();
	                }
	                return instance;
	            }
	        }
	
		    Dictionary<string, string> userProperties;

            public Dictionary<string, string> UserProperties {
                get {
                    if (this.userProperties == null) {
                        this.userProperties = new Dictionary<string, string>();
                    }
                    return this.userProperties;
                }
            }

		    string documentation;

            public string Documentation {
                get {
                    if (this.documentation == null) {
                        this.documentation = "";
                    }
                    return this.documentation;
                }
            }

		    public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);

		    public event InvokeEventHandler InvokeBeforeOriginal {
			    add {
                    AddEventHandler(value, AttachType.BeforeOriginal);
			    }
			    remove {
				    RemoveEventHandler(  value);
			    }
		    }

		    public event InvokeEventHandler InvokeAfterOriginal {
			    add {
                    AddEventHandler(value, AttachType.AfterOriginal);
			    }
			    remove {
				    RemoveEventHandler(  value);
			    }
		    }

            /// <summary>
            /// Casts the handler and passes a new InvokeEventArgs that carries both inputs.
            /// </summary>
            protected override void FireInvokeEvent(Argument[] args, Argument returnValue, Delegate handler) {
                ScLogicObjectForm.GetSanscriptCodeFunction.InvokeEventHandler invoke = (ScLogicObjectForm.GetSanscriptCodeFunction.InvokeEventHandler)handler;
                invoke(this, new ScLogicObjectForm.GetSanscriptCodeFunction.InvokeEventArgs(args, returnValue));
            }

			/// <summary>
			/// The argument order is result, group, code type, so the array has three slots. For
			/// Invoke(4, 1) the array sent is [null, 4, 1], and slot 0 is read back afterwards.
			/// </summary>
			public string Invoke(FieldReadOnly<Int16 > IiGroup, FieldReadOnly<Int16 > IiCodeType) {
                Argument[] args = new Argument[3];
				Field<string > RtCode = (string)null;
				args[0] = PrimitiveToArgument<string >(RtCode);
				args[1] = PrimitiveToArgument<Int16 >(IiGroup);
				args[2] = PrimitiveToArgument<Int16 >(IiCodeType);
				this.WrappedScript.Invoke(args, InvokeOptions.None);
	            // The anchoring check works the same way as in the single-input wrappers.
	            if(!RtCode.IsAnchored) {
                    RtCode.Value = (string)args[0].Value;
                }
                return RtCode;
			}
		
		    public class InvokeEventArgs : FunctionEventArgs {
		      string _RtCode;
			  Int16  _IiGroup;
			  Int16  _IiCodeType;
			

		      /// <summary>
		      /// Inputs are read from args[0] and args[1], group first and then code type. For the
		      /// call above, a handler would see inParam1 = 4 and inParam2 = 1 when args holds only
		      /// the inputs.
		      /// </summary>
		      internal InvokeEventArgs(Argument[] args, Argument returnValue): base(args, returnValue){
                _RtCode = (string)Convert.ChangeType(returnValue.Value, typeof(string));
				_IiGroup = (Int16)Convert.ChangeType(args[0].Value, typeof(Int16));
				_IiCodeType = (Int16)Convert.ChangeType(args[1].Value, typeof(Int16));
			}

		      public virtual string result {
		        get {
		          return _RtCode;
		        }
		        // Writes through to _returnValue, so replacing the code in a handler affects the
		        // returned Argument.
		        set {
		          _RtCode = value;
		          _returnValue.Value = value;
		        }
              }
			  public virtual Int16 inParam1 {
			    get {
			      return _IiGroup;
			    }
			  }
			  /// <summary>
			  /// Second input, exposed read-only like the first.
			  /// </summary>
			  public virtual Int16 inParam2 {
			    get {
			      return _IiCodeType;
			    }
			  }
		    }
        }

/// <summary>
/// Wraps Get_Sanscript_Code_Application, which takes one Int16 code number and returns the code as
/// a string. The COM and Command wrappers below have the same shape.
/// </summary>
public    class GetSanscriptCodeApplicationFunction : FunctionBase {
			static GetSanscriptCodeApplicationFunction instance;

	        // dummy private constructor so compiler will not create publicly visible default
			// constructor
            private GetSanscriptCodeApplicationFunction() {
	        }
			
            protected override Script WrappedScript {
                get {
                    // The form and function are found by name each time the script is needed;
                    // nothing is cached.
                    return ((BaseNamedCollection<DictionaryForm>)this.root.Dictionary.Forms)["SC_Logic_Object"].Functions["Get_Sanscript_Code_Application"];
                }
            }
		
	        [CLSCompliant(false)]
			public static GetSanscriptCodeApplicationFunction _Instance {
	            // Returns the shared instance, creating it on the first call.
	            get {
	                if(instance==null) {
	                    instance = new ScLogicObjectForm.GetSanscriptCodeApplicationFunction();
	                }
	                return instance;
	            }
	        }
	
		    Dictionary<string, string> userProperties;

            public Dictionary<string, string> UserProperties {
                get {
                    if (this.userProperties == null) {
                        this.userProperties = new Dictionary<string, string>();
                    }
                    return this.userProperties;
                }
            }

		    string documentation;

            public string Documentation {
                get {
                    if (this.documentation == null) {
                        this.documentation = "";
                    }
                    return this.documentation;
                }
            }

		    public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);

		    /// <summary>
		    /// Registers the handler with AttachType.BeforeOriginal.
		    /// </summary>
		    public event InvokeEventHandler InvokeBeforeOriginal {
			    add {
                    AddEventHandler(value, AttachType.BeforeOriginal);
			    }
			    remove {
				    RemoveEventHandler(  value);
			    }
		    }

		    public event InvokeEventHandler InvokeAfterOriginal {
			    add {
                    AddEventHandler(value, AttachType.AfterOriginal);
			    }
			    remove {
				    RemoveEventHandler(  value);
			    }
		    }

            /// <summary>
            /// Wraps the arguments for this function's handlers only; a handler of another type
            /// throws on the cast.
            /// </summary>
            protected override void FireInvokeEvent(Argument[] args, Argument returnValue, Delegate handler) {
                ScLogicObjectForm.GetSanscriptCodeApplicationFunction.InvokeEventHandler invoke = (ScLogicObjectForm.GetSanscriptCodeApplicationFunction.InvokeEventHandler)handler;
                invoke(this, new ScLogicObjectForm.GetSanscriptCodeApplicationFunction.InvokeEventArgs(args, returnValue));
            }

			/// <summary>
			/// Two slots: the result placeholder, then the code number. For example, Invoke(10)
			/// sends [null, 10].
			/// </summary>
			public string Invoke(FieldReadOnly<Int16 > IiCodeNumber) {
                Argument[] args = new Argument[2];
				Field<string > RtCode = (string)null;
				args[0] = PrimitiveToArgument<string >(RtCode);
				args[1] = PrimitiveToArgument<Int16 >(IiCodeNumber);
				this.WrappedScript.Invoke(args, InvokeOptions.None);
	            // Keeps an anchored RtCode as it is; otherwise the script's slot 0 value becomes
	            // the result.
	            if(!RtCode.IsAnchored) {
                    RtCode.Value = (string)args[0].Value;
                }
                return RtCode;
			}
		
		    public class InvokeEventArgs : FunctionEventArgs {
		      string _RtCode;
			  Int16  _IiCodeNumber;
			

		      /// <summary>
		      /// Converts returnValue to the result string and args[0] to the Int16 code number. A
		      /// value outside the Int16 range in args[0] throws OverflowException.
		      /// </summary>
		      internal InvokeEventArgs(Argument[] args, Argument returnValue): base(args, returnValue){
                _RtCode = (string)Convert.ChangeType(returnValue.Value, typeof(string));
				_IiCodeNumber = (Int16)Convert.ChangeType(args[0].Value, typeof(Int16));
			}

		      public virtual string result {
		        get {
		          return _RtCode;
		        }
		        // Also stores the value in _returnValue, not only in the cached field.
		        set {
		          _RtCode = value;
		          _returnValue.Value = value;
		        }
              }
			  public virtual Int16 inParam1 {
			    get {
			      return _IiCodeNumber;
			    }
			  }
		    }
        }

/// <summary>
/// Wraps Get_Sanscript_Code_COM, which takes one Int16 code number and yields one string result,
/// like the Application and Command wrappers.
/// </summary>
public    class GetSanscriptCodeComFunction : FunctionBase {
			static GetSanscriptCodeComFunction instance;

	        // dummy private constructor so compiler will not create publicly visible default
			// constructor
            private GetSanscriptCodeComFunction() {
	        }
			
            protected override Script WrappedScript {
                get {
                    // Only the function name differs from the neighbouring wrappers; the form name
                    // is the same.
                    return ((BaseNamedCollection<DictionaryForm>)this.root.Dictionary.Forms)["SC_Logic_Object"].Functions["Get_Sanscript_Code_COM"];
                }
            }
		
	        [CLSCompliant(false)]
			public static GetSanscriptCodeComFunction _Instance {
	            // The singleton is created lazily on first access.
	            get {
	                if(instance==null) {
	                    instance = new ScLogicObjectForm.GetSanscriptCodeComFunction();
	                }
	                return instance;
	            }
	        }
	
		    Dictionary<string, string> userProperties;

            public Dictionary<string, string> UserProperties {
                get {
                    if (this.userProperties == null) {
                        this.userProperties = new Dictionary<string, string>();
                    }
                    return this.userProperties;
                }
            }

		    string documentation;

            public string Documentation {
                get {
                    if (this.documentation == null) {
                        this.documentation = "";
                    }
                    return this.documentation;
                }
            }

		    public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);

		    public event InvokeEventHandler InvokeBeforeOriginal {
			    add {
                    AddEventHandler(value, AttachType.BeforeOriginal);
			    }
			    remove {
				    RemoveEventHandler(  value);
			    }
		    }

		    public event InvokeEventHandler InvokeAfterOriginal {
			    add {
                    AddEventHandler(value, AttachType.AfterOriginal);
			    }
			    remove {
				    RemoveEventHandler(  value);
			    }
		    }

            /// <summary>
            /// Builds this class's InvokeEventArgs for each handler call.
            /// </summary>
            protected override void FireInvokeEvent(Argument[] args, Argument returnValue, Delegate handler) {
                ScLogicObjectForm.GetSanscriptCodeComFunction.InvokeEventHandler invoke = (ScLogicObjectForm.GetSanscriptCodeComFunction.InvokeEventHandler)handler;
                invoke(this, new ScLogicObjectForm.GetSanscriptCodeComFunction.InvokeEventArgs(args, returnValue));
            }

			/// <summary>
			/// Slot 0 holds the result and slot 1 the code number; the result is copied back from
			/// slot 0 after the script runs.
			/// </summary>
			public string Invoke(FieldReadOnly<Int16 > IiCodeNumber) {
                Argument[] args = new Argument[2];
				Field<string > RtCode = (string)null;
				args[0] = PrimitiveToArgument<string >(RtCode);
				args[1] = PrimitiveToArgument<Int16 >(IiCodeNumber);
				this.WrappedScript.Invoke(args, InvokeOptions.None);
	            if(!RtCode.IsAnchored) {
                    RtCode.Value = (string)args[0].Value;
                }
                return RtCode;
			}
		
		    public class InvokeEventArgs : FunctionEventArgs {
		      string _RtCode;
			  Int16  _IiCodeNumber;
			

		      /// <summary>
		      /// Reads the code number from args[0], not args[1], so it expects the argument list
		      /// without the result slot.
		      /// </summary>
		      internal InvokeEventArgs(Argument[] args, Argument returnValue): base(args, returnValue){
                _RtCode = (string)Convert.ChangeType(returnValue.Value, typeof(string));
				_IiCodeNumber = (Int16)Convert.ChangeType(args[0].Value, typeof(Int16));
			}

		      public virtual string result {
		        get {
		          return _RtCode;
		        }
		        // Lets a handler replace the returned code; the new value goes to both the field
		        // and _returnValue.
		        set {
		          _RtCode = value;
		          _returnValue.Value = value;
		        }
              }
			  public virtual Int16 inParam1 {
			    get {
			      return _IiCodeNumber;
			    }
			  }
		    }
        }

/// <summary>
/// Wraps Get_Sanscript_Code_Command, which takes one Int16 code number and yields one string
/// result.
/// </summary>
public    class GetSanscriptCodeCommandFunction : FunctionBase {
			static GetSanscriptCodeCommandFunction instance;

	        // dummy private constructor so compiler will not create publicly visible default
			// constructor
            private GetSanscriptCodeCommandFunction() {
	        }
			
            protected override Script WrappedScript {
                get {
                    // Looked up by name on every read, so the Get_Sanscript_Code_Command function
                    // must exist on SC_Logic_Object whenever the property is used.
                    return ((BaseNamedCollection<DictionaryForm>)this.root.Dictionary.Forms)["SC_Logic_Object"].Functions["Get_Sanscript_Code_Command"];
                }
            }
		
	        [CLSCompliant(false)]
			public static GetSanscriptCodeCommandFunction _Instance {
	            // Lazy singleton: the first read creates the instance, and every later read
	            // returns it.
	            get {
	                if(instance==null) {
	                    instance = new ScLogicObjectForm.GetSanscriptCodeCommandFunction();
	                }
	                return instance;
	            }
	        }
	
		    Dictionary<string, string> userProperties;

            public Dictionary<string, string> UserProperties {
                get {
                    if (this.userProperties == null) {
                        this.userProperties = new Dictionary<string, string>();
                    }
                    return this.userProperties;
                }
            }

		    string documentation;

            public string Documentation {
                get {
                    if (this.documentation == null) {
                        this.documentation = "";
                    }
                    return this.documentation;
                }
            }

		    public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);

		    public event InvokeEventHandler InvokeBeforeOriginal {
			    add {
                    AddEventHandler(value, AttachType.BeforeOriginal);
			    }
			    remove {
				    RemoveEventHandler(  value);
			    }
		    }

		    public event InvokeEventHandler InvokeAfterOriginal {
			    add {
                    AddEventHandler(value, AttachType.AfterOriginal);
			    }
			    remove {
				    RemoveEventHandler(  value);
			    }
		    }

            /// <summary>
            /// Casts the handler to this class's delegate and wraps the arguments for it.
            /// </summary>
            protected override void FireInvokeEvent(Argument[] args, Argument returnValue, Delegate handler) {
                ScLogicObjectForm.GetSanscriptCodeCommandFunction.InvokeEventHandler invoke = (ScLogicObjectForm.GetSanscriptCodeCommandFunction.InvokeEventHandler)handler;
                invoke(this, new ScLogicObjectForm.GetSanscriptCodeCommandFunction.InvokeEventArgs(args, returnValue));
            }

			/// <summary>
			/// Builds [null, code number] for the script, then reads slot 0 back unless RtCode is
			/// anchored.
			/// </summary>
			public string Invoke(FieldReadOnly<Int16 > IiCodeNumber) {
                Argument[] args = new Argument[2];
				Field<string > RtCode = (string)null;
				args[0] = PrimitiveToArgument<string >(RtCode);
				args[1] = PrimitiveToArgument<Int16 >(IiCodeNumber);
				this.WrappedScript.Invoke(args, InvokeOptions.None);
	            if(!RtCode.IsAnchored) {
                    RtCode.Value = (string)args[0].Value;
                }
                return RtCode;
			}
		
		    public class InvokeEventArgs : FunctionEventArgs {
		      string _RtCode;
			  Int16  _IiCodeNumber;
			

		      /// <summary>
		      /// The code number comes from args[0] and the code from returnValue. A null code
		      /// number throws InvalidCastException.
		      /// </summary>
		      internal InvokeEventArgs(Argument[] args, Argument returnValue): base(args, returnValue){
                _RtCode = (string)Convert.ChangeType(returnValue.Value, typeof(string));
				_IiCodeNumber = (Int16)Convert.ChangeType(args[0].Value, typeof(Int16));
			}

		      public virtual string result {
		        get {
		          return _RtCode;
		        }
		        // Assigning here changes both the cached code and the base class's _returnValue.
		        set {
		          _RtCode = value;
		          _returnValue.Value = value;
		        }
              }
			  public virtual Int16 inParam1 {
			    get {
			      return _IiCodeNumber;
			    }
			  }
		    }
        }

public    partial class GetSanscriptCodeCurrencyFunction : FunctionBase {
			/// <summary>
			/// Shared instance of the Get_Sanscript_Code_Currency wrapper, set on the first read of
			/// _Instance.
			/// </summary>
			static GetSanscriptCodeCurrencyFunction instance;

	        // dummy private constructor so compiler will not create publicly visible default
			// constructor
            private GetSanscriptCodeCurrencyFunction() {
	        }
			
            protected override Script WrappedScript {
                get {
                    // Resolves Get_Sanscript_Code_Currency on SC_Logic_Object by name each time
                    // the script is needed.
                    return ((BaseNamedCollection<DictionaryForm>)this.root.Dictionary.Forms)["SC_Logic_Object"].Functions["Get_Sanscript_Code_Currency"];
                }
            }
		
	        [CLSCompliant(false)]
			public static GetSanscriptCodeCurrencyFunction _Instance {
	            // Returns the single shared instance, creating it only when none exists yet.
	            get {
	                if(instance==null) {
	                    instance = new ScLogicObjectForm.GetSanscriptCodeCurrencyFunction();
	                }
	                return instance;
	            }
	        }
	
		    Dictionary<string, string> userProperties;

            /// <summary>
            /// Lazily creates this wrapper's own property dictionary and returns the same
            /// dictionary on every read.
            /// </summary>
            public Dictionary<string, string> UserProperties {
                get {
                    if (this.userProperties == null) {
                        this.userProperties = new Dictionary<string, string>();
                    }
                    return this.userProperties;
                }
            }

		    string documentation;

            /// <summary>
            /// Returns an empty string rather than null when no documentation is set.
            /// </summary>
            public string Documentation {
                get {
                    if (this.documentation == null) {
                        this.documentation = "";
                    }
                    return this.documentation;
                }
            }

		    /// <summary>
		    /// Registers the handler with AttachType.BeforeOriginal, using the InvokeEventHandler
		    /// type named in FireInvokeEvent below.
		    /// </summary>
		    public event InvokeEventHandler InvokeBeforeOriginal {
			    add {
                    AddEventHandler(value, AttachType.BeforeOriginal);
			    }
			    remove {
				    RemoveEventHandler(  value);
			    }
		    }

		    /// <summary>
		    /// Registers the handler with AttachType.AfterOriginal; removal again passes only the
		    /// delegate.
		    /// </summary>
		    public event InvokeEventHandler InvokeAfterOriginal {
			    add {
                    AddEventHandler(value, AttachType.AfterOriginal);
			    }
			    remove {
				    RemoveEventHandler(  value);
			    }
		    }

            /// <summary>
            /// Uses fully qualified names for this class's delegate and event arguments. The cast
            /// throws InvalidCastException if a handler of another type is passed.
            /// </summary>
            protected override void FireInvokeEvent(Argument[] args, Argument returnValue, Delegate handler) {
                ScLogicObjectForm.GetSanscriptCodeCurrencyFunction.InvokeEventHandler invoke = (ScLogicObjectForm.GetSanscriptCodeCurrencyFunction.InvokeEventHandler)handler;
                invoke(this, new ScLogicObjectForm.GetSanscriptCodeCurrencyFunction.InvokeEventArgs(args, returnValue));
            }
        }
	}
}
