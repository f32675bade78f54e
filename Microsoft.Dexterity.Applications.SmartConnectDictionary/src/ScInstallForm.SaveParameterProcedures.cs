/*
 * Exposes procedures of the SC_Install form in the application dictionary as .NET classes, each a
 * lazily created single instance reached through _Instance. Invoke packs any .NET values into an
 * Argument array and runs the script that WrappedScript looks up by form and procedure name
 * through root.Dictionary. Handlers added to InvokeBeforeOriginal or InvokeAfterOriginal are
 * passed to ProcedureBase with AttachType.Before or AttachType.After. FireInvokeEvent casts a
 * stored handler back to the class's own delegate type and calls it with an InvokeEventArgs built
 * from the raw arguments. SaveParameter carries six typed arguments; SaveParameter11 and the
 * SaveParameterMaster procedures take none.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
  using Microsoft.Dexterity.Bridge;
  using System;
  using System.Collections.Generic;
  using System.Diagnostics.CodeAnalysis;
  using scg = System.Collections.Generic;
  
  /// <summary>
  ///SC_Install
  ///</summary>
  public partial class ScInstallForm : FormProxy, IDisposable {
    public new partial class SaveNodeTypeProcedure : ProcedureBase {
      public partial class InvokeEventArgs : ProcedureEventArgs {
        
        /// <summary>
        /// Returns _IsNodeTypeDisplayName unchanged; the getter does no conversion or null check of
        /// its own, so whatever string the field holds, null included, reaches the caller.
        /// </summary>
        public virtual string inParam2 { 
          get {
            return _IsNodeTypeDisplayName;
          }
        }
        
        /// <summary>
        /// Returns _IiGroupNumber as a short, read straight from the field, so its range is limited
        /// to -32768 through 32767.
        /// </summary>
        public virtual short inParam3 { 
          get {
            return _IiGroupNumber;
          }
        }
        
        /// <summary>
        /// Returns _IiNodeTypeNumber as a short; like the other getters here it is virtual, so a
        /// derived event-args type can override what handlers see.
        /// </summary>
        public virtual short inParam4 { 
          get {
            return _IiNodeTypeNumber;
          }
        }
      }
      
      /// <summary>
      /// Handlers of this type receive the procedure object as sender and the typed arguments in e.
      /// </summary>
      public delegate void InvokeEventHandler(object sender, ScInstallForm.SaveNodeTypeProcedure.InvokeEventArgs e);
    }
    
    /// <summary>
    /// Wraps the SaveParameter procedure, whose six arguments are, in order, two ints, two strings
    /// and two shorts; Invoke and InvokeEventArgs must keep that same order.
    /// </summary>
    public class SaveParameterProcedure : ProcedureBase {
      
      /// <summary>
      /// Shared by every caller of _Instance; stays null until the first read of that property
      /// creates it, and is then reused for the life of the process.
      /// </summary>
      private static SaveParameterProcedure instance;
      
      /// <summary>
      /// Created on first read of UserProperties, so an instance that never reads it never
      /// allocates the dictionary.
      /// </summary>
      private Dictionary<string, string> userProperties;
      
      /// <summary>
      /// Never assigned in this class beyond the empty-string default that Documentation supplies
      /// on first read.
      /// </summary>
      private string documentation;
      
      /// <summary>
      /// Handlers added here are registered with AttachType.Before; removal goes through
      /// RemoveEventHandler, which takes no attach type, so the same handler object is what
      /// identifies it.
      /// </summary>
      public event InvokeEventHandler InvokeBeforeOriginal {
        add {
          base.AddEventHandler(value, AttachType.Before);
        }
        remove {
          base.RemoveEventHandler(value);
        }
      }
      
      /// <summary>
      /// Same as InvokeBeforeOriginal except that handlers are registered with AttachType.After.
      /// </summary>
      public event InvokeEventHandler InvokeAfterOriginal {
        add {
          base.AddEventHandler(value, AttachType.After);
        }
        remove {
          base.RemoveEventHandler(value);
        }
      }
      
      /// <summary>
      /// Private, so the only way to get an object is _Instance, which keeps one instance per
      /// procedure class.
      /// </summary>
      private SaveParameterProcedure() {
      }
      
      /// <summary>
      /// Looks the script up by the names "SC_Install" and "SaveParameter" on every read rather
      /// than caching it, so a name that does not match the dictionary fails at each call, not at
      /// construction.
      /// </summary>
      protected override Script WrappedScript {
        get {
          return root.Dictionary.Forms["SC_Install"].Procedures["SaveParameter"];
        }
      }
      
      /// <summary>
      /// Returns the shared instance, creating it on the first call; later calls return that same
      /// object.
      /// </summary>
      [CLSCompliant(false)]
      public static SaveParameterProcedure _Instance {
        get {
          if ((instance == null)) {
            instance = new SaveParameterProcedure();
          }
          return instance;
        }
      }
      
      /// <summary>
      /// Lazily creates an empty string-to-string dictionary and returns the same one on every
      /// later read, so entries added by one caller are visible to all users of _Instance.
      /// </summary>
      public Dictionary<string, string> UserProperties {
        get {
          if ((this.userProperties == null)) {
            this.userProperties = new Dictionary<string, string>();
          }
          return this.userProperties;
        }
      }
      
      /// <summary>
      /// Returns an empty string, never null, when nothing has been set.
      /// </summary>
      public string Documentation {
        get {
          if ((this.documentation == null)) {
            this.documentation = "";
          }
          return this.documentation;
        }
      }
      
      /// <summary>
      /// The cast succeeds only for a delegate of this class's own InvokeEventHandler type; any
      /// other delegate type throws InvalidCastException. A fresh InvokeEventArgs is built for each
      /// handler call from the same args array.
      /// </summary>
      protected override void FireInvokeEvent(Argument[] args, Delegate handler) {
        InvokeEventHandler invokeEventHandler = ((InvokeEventHandler)(handler));
        invokeEventHandler(this, new InvokeEventArgs(args));
      }
      
      /// <summary>
      ///Call SaveParameter
      ///</summary>
      public void Invoke(FieldReadOnly<int> IlNodeNumber, FieldReadOnly<int> IlParameterNumber, FieldReadOnly<string> IsParameterTechName, FieldReadOnly<string> IsParameterDisplayName, FieldReadOnly<short> IbRequired, FieldReadOnly<short> IiFieldType) {
        // The array length and slot order must match the script's parameter list: slot 0 node
        // number through slot 5 field type, the same order InvokeEventArgs reads back.
        Argument[] BridgeParams = new Argument[6];
        BridgeParams[0] = this.PrimitiveToArgument<int>(IlNodeNumber);
        BridgeParams[1] = this.PrimitiveToArgument<int>(IlParameterNumber);
        // The two string slots sit between the int pair and the short pair, matching the order of
        // the method's parameters.
        BridgeParams[2] = this.PrimitiveToArgument<string>(IsParameterTechName);
        BridgeParams[3] = this.PrimitiveToArgument<string>(IsParameterDisplayName);
        BridgeParams[4] = this.PrimitiveToArgument<short>(IbRequired);
        BridgeParams[5] = this.PrimitiveToArgument<short>(IiFieldType);
        // Runs the script with InvokeOptions.Default and returns nothing, so any value the script
        // produces is not passed back through this method.
        this.WrappedScript.Invoke(BridgeParams, InvokeOptions.Default);
      }
      
      /// <summary>
      /// Copies the six raw arguments into typed fields at construction, so handlers read converted
      /// values through inParam1 to inParam6 instead of the Argument array.
      /// </summary>
      public class InvokeEventArgs : ProcedureEventArgs {
        
        private int _IlNodeNumber;
        
        private int _IlParameterNumber;
        
        private string _IsParameterTechName;
        
        private string _IsParameterDisplayName;
        
        private short _IbRequired;
        
        private short _IiFieldType;
        
        /// <summary>
        /// Each slot is converted with Convert.ChangeType, so a Value of another numeric type is
        /// narrowed or widened: a long 7 in slot 0 becomes int 7, but an int 40000 in slot 4 throws
        /// OverflowException because short tops out at 32767. A null Value yields null for the
        /// string slots but throws for the int and short slots, and an array shorter than six
        /// elements throws IndexOutOfRangeException.
        /// </summary>
        internal InvokeEventArgs(global::Microsoft.Dexterity.Bridge.Argument[] args) : 
            base(args) {
          this._IlNodeNumber = ((int)(System.Convert.ChangeType(args[0].Value, typeof(int), null)));
          this._IlParameterNumber = ((int)(System.Convert.ChangeType(args[1].Value, typeof(int), null)));
          // For the string slots a non-string Value is turned into its string form, so a number 12
          // arrives here as "12".
          this._IsParameterTechName = ((string)(System.Convert.ChangeType(args[2].Value, typeof(string), null)));
          this._IsParameterDisplayName = ((string)(System.Convert.ChangeType(args[3].Value, typeof(string), null)));
          this._IbRequired = ((short)(System.Convert.ChangeType(args[4].Value, typeof(short), null)));
          this._IiFieldType = ((short)(System.Convert.ChangeType(args[5].Value, typeof(short), null)));
        }
        
        /// <summary>
        /// Node number, taken from args[0] when the event args were built.
        /// </summary>
        public virtual int inParam1 { 
          get {
            return _IlNodeNumber;
          }
        }
        
        /// <summary>
        /// Parameter number, taken from args[1].
        /// </summary>
        public virtual int inParam2 { 
          get {
            return _IlParameterNumber;
          }
        }
        
        /// <summary>
        /// Technical name string from args[2]; can be null if the raw value was null.
        /// </summary>
        public virtual string inParam3 { 
          get {
            return _IsParameterTechName;
          }
        }
        
        /// <summary>
        /// Display name string from args[3]; can be null if the raw value was null.
        /// </summary>
        public virtual string inParam4 { 
          get {
            return _IsParameterDisplayName;
          }
        }
        
        /// <summary>
        /// Required value from args[4], held as a short rather than a bool, so any value in the
        /// short range can appear here, not only 0 and 1.
        /// </summary>
        public virtual short inParam5 { 
          get {
            return _IbRequired;
          }
        }
        
        /// <summary>
        /// Field type from args[5], held as a short.
        /// </summary>
        public virtual short inParam6 { 
          get {
            return _IiFieldType;
          }
        }
      }
      
      /// <summary>
      /// Signature for SaveParameter handlers; e carries the six converted arguments.
      /// </summary>
      public delegate void InvokeEventHandler(object sender, ScInstallForm.SaveParameterProcedure.InvokeEventArgs e);
    }
    
    /// <summary>
    /// Wraps SaveParameter11, a procedure called with no arguments; the rest of the class follows
    /// the same singleton, event and lookup pattern as SaveParameterProcedure.
    /// </summary>
    public class SaveParameter11Procedure : ProcedureBase {
      
      /// <summary>
      /// Separate from SaveParameterProcedure.instance, so each procedure class keeps its own
      /// single instance.
      /// </summary>
      private static SaveParameter11Procedure instance;
      
      private Dictionary<string, string> userProperties;
      
      private string documentation;
      
      public event InvokeEventHandler InvokeBeforeOriginal {
        add {
          base.AddEventHandler(value, AttachType.Before);
        }
        remove {
          base.RemoveEventHandler(value);
        }
      }
      
      public event InvokeEventHandler InvokeAfterOriginal {
        add {
          base.AddEventHandler(value, AttachType.After);
        }
        remove {
          base.RemoveEventHandler(value);
        }
      }
      
      private SaveParameter11Procedure() {
      }
      
      protected override Script WrappedScript {
        get {
          // Resolved by name on each access, like the other wrappers, here for "SaveParameter11".
          return root.Dictionary.Forms["SC_Install"].Procedures["SaveParameter11"];
        }
      }
      
      [CLSCompliant(false)]
      public static SaveParameter11Procedure _Instance {
        get {
          if ((instance == null)) {
            instance = new SaveParameter11Procedure();
          }
          return instance;
        }
      }
      
      public Dictionary<string, string> UserProperties {
        get {
          if ((this.userProperties == null)) {
            this.userProperties = new Dictionary<string, string>();
          }
          return this.userProperties;
        }
      }
      
      public string Documentation {
        get {
          if ((this.documentation == null)) {
            this.documentation = "";
          }
          return this.documentation;
        }
      }
      
      /// <summary>
      /// Handlers receive an InvokeEventArgs with no typed members; any raw arguments stay only in
      /// the ProcedureBase arguments passed to the base constructor.
      /// </summary>
      protected override void FireInvokeEvent(Argument[] args, Delegate handler) {
        InvokeEventHandler invokeEventHandler = ((InvokeEventHandler)(handler));
        invokeEventHandler(this, new InvokeEventArgs(args));
      }
      
      /// <summary>
      ///Call SaveParameter11
      ///</summary>
      public void Invoke() {
        // An empty array, since the script is called with no parameters.
        Argument[] BridgeParams = new Argument[0];
        this.WrappedScript.Invoke(BridgeParams, InvokeOptions.Default);
      }
      
      /// <summary>
      /// Adds no fields; args goes straight to the ProcedureEventArgs constructor.
      /// </summary>
      public class InvokeEventArgs : ProcedureEventArgs {
        
        internal InvokeEventArgs(global::Microsoft.Dexterity.Bridge.Argument[] args) : 
            base(args) {
        }
      }
      
      public delegate void InvokeEventHandler(object sender, ScInstallForm.SaveParameter11Procedure.InvokeEventArgs e);
    }
    
    /// <summary>
    /// Wraps the parameterless SaveParameterMaster1 procedure of SC_Install with the same singleton
    /// and event pattern.
    /// </summary>
    public class SaveParameterMaster1Procedure : ProcedureBase {
      
      private static SaveParameterMaster1Procedure instance;
      
      private Dictionary<string, string> userProperties;
      
      private string documentation;
      
      public event InvokeEventHandler InvokeBeforeOriginal {
        add {
          base.AddEventHandler(value, AttachType.Before);
        }
        remove {
          base.RemoveEventHandler(value);
        }
      }
      
      public event InvokeEventHandler InvokeAfterOriginal {
        add {
          base.AddEventHandler(value, AttachType.After);
        }
        remove {
          base.RemoveEventHandler(value);
        }
      }
      
      private SaveParameterMaster1Procedure() {
      }
      
      protected override Script WrappedScript {
        get {
          // The procedure name string here selects which script runs; the class name is not used
          // in the lookup.
          return root.Dictionary.Forms["SC_Install"].Procedures["SaveParameterMaster1"];
        }
      }
      
      [CLSCompliant(false)]
      public static SaveParameterMaster1Procedure _Instance {
        get {
          if ((instance == null)) {
            instance = new SaveParameterMaster1Procedure();
          }
          return instance;
        }
      }
      
      public Dictionary<string, string> UserProperties {
        get {
          if ((this.userProperties == null)) {
            this.userProperties = new Dictionary<string, string>();
          }
          return this.userProperties;
        }
      }
      
      public string Documentation {
        get {
          if ((this.documentation == null)) {
            this.documentation = "";
          }
          return this.documentation;
        }
      }
      
      protected override void FireInvokeEvent(Argument[] args, Delegate handler) {
        InvokeEventHandler invokeEventHandler = ((InvokeEventHandler)(handler));
        invokeEventHandler(this, new InvokeEventArgs(args));
      }
      
      /// <summary>
      ///Call SaveParameterMaster1
      ///</summary>
      public void Invoke() {
        // Zero arguments are passed, matching a procedure with an empty parameter list.
        Argument[] BridgeParams = new Argument[0];
        this.WrappedScript.Invoke(BridgeParams, InvokeOptions.Default);
      }
      
      public class InvokeEventArgs : ProcedureEventArgs {
        
        internal InvokeEventArgs(global::Microsoft.Dexterity.Bridge.Argument[] args) : 
            base(args) {
        }
      }
      
      public delegate void InvokeEventHandler(object sender, ScInstallForm.SaveParameterMaster1Procedure.InvokeEventArgs e);
    }
    
    /// <summary>
    /// Wraps the parameterless SaveParameterMaster10 procedure; structure matches
    /// SaveParameterMaster1Procedure.
    /// </summary>
    public class SaveParameterMaster10Procedure : ProcedureBase {
      
      private static SaveParameterMaster10Procedure instance;
      
      private Dictionary<string, string> userProperties;
      
      private string documentation;
      
      public event InvokeEventHandler InvokeBeforeOriginal {
        add {
          base.AddEventHandler(value, AttachType.Before);
        }
        remove {
          base.RemoveEventHandler(value);
        }
      }
      
      public event InvokeEventHandler InvokeAfterOriginal {
        add {
          base.AddEventHandler(value, AttachType.After);
        }
        remove {
          base.RemoveEventHandler(value);
        }
      }
      
      private SaveParameterMaster10Procedure() {
      }
      
      protected override Script WrappedScript {
        get {
          // Looked up as "SaveParameterMaster10" on every read.
          return root.Dictionary.Forms["SC_Install"].Procedures["SaveParameterMaster10"];
        }
      }
      
      [CLSCompliant(false)]
      public static SaveParameterMaster10Procedure _Instance {
        get {
          if ((instance == null)) {
            instance = new SaveParameterMaster10Procedure();
          }
          return instance;
        }
      }
      
      public Dictionary<string, string> UserProperties {
        get {
          if ((this.userProperties == null)) {
            this.userProperties = new Dictionary<string, string>();
          }
          return this.userProperties;
        }
      }
      
      public string Documentation {
        get {
          if ((this.documentation == null)) {
            this.documentation = "";
          }
          return this.documentation;
        }
      }
      
      protected override void FireInvokeEvent(Argument[] args, Delegate handler) {
        InvokeEventHandler invokeEventHandler = ((InvokeEventHandler)(handler));
        invokeEventHandler(this, new InvokeEventArgs(args));
      }
      
      /// <summary>
      ///Call SaveParameterMaster10
      ///</summary>
      public void Invoke() {
        // No arguments to pack, so the array has length zero.
        Argument[] BridgeParams = new Argument[0];
        this.WrappedScript.Invoke(BridgeParams, InvokeOptions.Default);
      }
      
      public class InvokeEventArgs : ProcedureEventArgs {
        
        internal InvokeEventArgs(global::Microsoft.Dexterity.Bridge.Argument[] args) : 
            base(args) {
        }
      }
      
      public delegate void InvokeEventHandler(object sender, ScInstallForm.SaveParameterMaster10Procedure.InvokeEventArgs e);
    }
    
    /// <summary>
    /// Wraps the parameterless SaveParameterMaster11 procedure.
    /// </summary>
    public class SaveParameterMaster11Procedure : ProcedureBase {
      
      private static SaveParameterMaster11Procedure instance;
      
      private Dictionary<string, string> userProperties;
      
      private string documentation;
      
      public event InvokeEventHandler InvokeBeforeOriginal {
        add {
          base.AddEventHandler(value, AttachType.Before);
        }
        remove {
          base.RemoveEventHandler(value);
        }
      }
      
      public event InvokeEventHandler InvokeAfterOriginal {
        add {
          base.AddEventHandler(value, AttachType.After);
        }
        remove {
          base.RemoveEventHandler(value);
        }
      }
      
      private SaveParameterMaster11Procedure() {
      }
      
      protected override Script WrappedScript {
        get {
          return root.Dictionary.Forms["SC_Install"].Procedures["SaveParameterMaster11"];
        }
      }
      
      [CLSCompliant(false)]
      public static SaveParameterMaster11Procedure _Instance {
        get {
          if ((instance == null)) {
            instance = new SaveParameterMaster11Procedure();
          }
          return instance;
        }
      }
      
      public Dictionary<string, string> UserProperties {
        get {
          if ((this.userProperties == null)) {
            this.userProperties = new Dictionary<string, string>();
          }
          return this.userProperties;
        }
      }
      
      public string Documentation {
        get {
          if ((this.documentation == null)) {
            this.documentation = "";
          }
          return this.documentation;
        }
      }
      
      /// <summary>
      /// The cast requires SaveParameterMaster11Procedure.InvokeEventHandler; a delegate of another
      /// wrapper's type throws InvalidCastException even if its signature looks alike.
      /// </summary>
      protected override void FireInvokeEvent(Argument[] args, Delegate handler) {
        InvokeEventHandler invokeEventHandler = ((InvokeEventHandler)(handler));
        invokeEventHandler(this, new InvokeEventArgs(args));
      }
      
      /// <summary>
      ///Call SaveParameterMaster11
      ///</summary>
      public void Invoke() {
        Argument[] BridgeParams = new Argument[0];
        this.WrappedScript.Invoke(BridgeParams, InvokeOptions.Default);
      }
      
      public class InvokeEventArgs : ProcedureEventArgs {
        
        internal InvokeEventArgs(global::Microsoft.Dexterity.Bridge.Argument[] args) : 
            base(args) {
        }
      }
      
      public delegate void InvokeEventHandler(object sender, ScInstallForm.SaveParameterMaster11Procedure.InvokeEventArgs e);
    }
    
    /// <summary>
    /// Wraps the parameterless SaveParameterMaster12 procedure.
    /// </summary>
    public class SaveParameterMaster12Procedure : ProcedureBase {
      
      private static SaveParameterMaster12Procedure instance;
      
      private Dictionary<string, string> userProperties;
      
      private string documentation;
      
      public event InvokeEventHandler InvokeBeforeOriginal {
        add {
          base.AddEventHandler(value, AttachType.Before);
        }
        remove {
          base.RemoveEventHandler(value);
        }
      }
      
      public event InvokeEventHandler InvokeAfterOriginal {
        add {
          base.AddEventHandler(value, AttachType.After);
        }
        remove {
          base.RemoveEventHandler(value);
        }
      }
      
      private SaveParameterMaster12Procedure() {
      }
      
      protected override Script WrappedScript {
        get {
          // Resolved by name on every read, so a missing procedure fails when Invoke runs.
          return root.Dictionary.Forms["SC_Install"].Procedures["SaveParameterMaster12"];
        }
      }
      
      [CLSCompliant(false)]
      public static SaveParameterMaster12Procedure _Instance {
        get {
          if ((instance == null)) {
            instance = new SaveParameterMaster12Procedure();
          }
          return instance;
        }
      }
      
      public Dictionary<string, string> UserProperties {
        get {
          if ((this.userProperties == null)) {
            this.userProperties = new Dictionary<string, string>();
          }
          return this.userProperties;
        }
      }
      
      public string Documentation {
        get {
          if ((this.documentation == null)) {
            this.documentation = "";
          }
          return this.documentation;
        }
      }
      
      protected override void FireInvokeEvent(Argument[] args, Delegate handler) {
        InvokeEventHandler invokeEventHandler = ((InvokeEventHandler)(handler));
        invokeEventHandler(this, new InvokeEventArgs(args));
      }
      
      /// <summary>
      ///Call SaveParameterMaster12
      ///</summary>
      public void Invoke() {
        Argument[] BridgeParams = new Argument[0];
        this.WrappedScript.Invoke(BridgeParams, InvokeOptions.Default);
      }
      
      public class InvokeEventArgs : ProcedureEventArgs {
        
        internal InvokeEventArgs(global::Microsoft.Dexterity.Bridge.Argument[] args) : 
            base(args) {
        }
      }
      
      public delegate void InvokeEventHandler(object sender, ScInstallForm.SaveParameterMaster12Procedure.InvokeEventArgs e);
    }
    
    /// <summary>
    /// Wraps the parameterless SaveParameterMaster13 procedure.
    /// </summary>
    public class SaveParameterMaster13Procedure : ProcedureBase {
      
      private static SaveParameterMaster13Procedure instance;
      
      private Dictionary<string, string> userProperties;
      
      private string documentation;
      
      public event InvokeEventHandler InvokeBeforeOriginal {
        add {
          base.AddEventHandler(value, AttachType.Before);
        }
        remove {
          base.RemoveEventHandler(value);
        }
      }
      
      public event InvokeEventHandler InvokeAfterOriginal {
        add {
          base.AddEventHandler(value, AttachType.After);
        }
        remove {
          base.RemoveEventHandler(value);
        }
      }
      
      private SaveParameterMaster13Procedure() {
      }
      
      protected override Script WrappedScript {
        get {
          return root.Dictionary.Forms["SC_Install"].Procedures["SaveParameterMaster13"];
        }
      }
      
      [CLSCompliant(false)]
      public static SaveParameterMaster13Procedure _Instance {
        get {
          if ((instance == null)) {
            instance = new SaveParameterMaster13Procedure();
          }
          return instance;
        }
      }
      
      public Dictionary<string, string> UserProperties {
        get {
          if ((this.userProperties == null)) {
            this.userProperties = new Dictionary<string, string>();
          }
          return this.userProperties;
        }
      }
      
      public string Documentation {
        get {
          if ((this.documentation == null)) {
            this.documentation = "";
          }
          return this.documentation;
        }
      }
      
      protected override void FireInvokeEvent(Argument[] args, Delegate handler) {
        InvokeEventHandler invokeEventHandler = ((InvokeEventHandler)(handler));
        invokeEventHandler(this, new InvokeEventArgs(args));
      }
      
      /// <summary>
      ///Call SaveParameterMaster13
      ///</summary>
      public void Invoke() {
        // Called with an empty argument array.
        Argument[] BridgeParams = new Argument[0];
        this.WrappedScript.Invoke(BridgeParams, InvokeOptions.Default);
      }
      
      public class InvokeEventArgs : ProcedureEventArgs {
        
        internal InvokeEventArgs(global::Microsoft.Dexterity.Bridge.Argument[] args) : 
            base(args) {
        }
      }
      
      public delegate void InvokeEventHandler(object sender, ScInstallForm.SaveParameterMaster13Procedure.InvokeEventArgs e);
    }
    
    /// <summary>
    /// Wraps the parameterless SaveParameterMaster14 procedure.
    /// </summary>
    public class SaveParameterMaster14Procedure : ProcedureBase {
      
      private static SaveParameterMaster14Procedure instance;
      
      private Dictionary<string, string> userProperties;
      
      private string documentation;
      
      public event InvokeEventHandler InvokeBeforeOriginal {
        add {
          base.AddEventHandler(value, AttachType.Before);
        }
        remove {
          base.RemoveEventHandler(value);
        }
      }
      
      public event InvokeEventHandler InvokeAfterOriginal {
        add {
          base.AddEventHandler(value, AttachType.After);
        }
        remove {
          base.RemoveEventHandler(value);
        }
      }
      
      private SaveParameterMaster14Procedure() {
      }
      
      protected override Script WrappedScript {
        get {
          return root.Dictionary.Forms["SC_Install"].Procedures["SaveParameterMaster14"];
        }
      }
      
      [CLSCompliant(false)]
      public static SaveParameterMaster14Procedure _Instance {
        get {
          if ((instance == null)) {
            instance = new SaveParameterMaster14Procedure();
          }
          return instance;
        }
      }
      
      public Dictionary<string, string> UserProperties {
        get {
          if ((this.userProperties == null)) {
            this.userProperties = new Dictionary<string, string>();
          }
          return this.userProperties;
        }
      }
      
      public string Documentation {
        get {
          if ((this.documentation == null)) {
            this.documentation = "";
          }
          return this.documentation;
        }
      }
      
      protected override void FireInvokeEvent(Argument[] args, Delegate handler) {
        InvokeEventHandler invokeEventHandler = ((InvokeEventHandler)(handler));
        invokeEventHandler(this, new InvokeEventArgs(args));
      }
      
      /// <summary>
      ///Call SaveParameterMaster14
      ///</summary>
      public void Invoke() {
        // Empty argument array, as for the other parameterless wrappers.
        Argument[] BridgeParams = new Argument[0];
        this.WrappedScript.Invoke(BridgeParams, InvokeOptions.Default);
      }
      
      public class InvokeEventArgs : ProcedureEventArgs {
        
        internal InvokeEventArgs(global::Microsoft.Dexterity.Bridge.Argument[] args) : 
            base(args) {
        }
      }
      
      public delegate void InvokeEventHandler(object sender, ScInstallForm.SaveParameterMaster14Procedure.InvokeEventArgs e);
    }
    
    /// <summary>
    /// Wraps the parameterless SaveParameterMaster15 procedure.
    /// </summary>
    public class SaveParameterMaster15Procedure : ProcedureBase {
      
      private static SaveParameterMaster15Procedure instance;
      
      private Dictionary<string, string> userProperties;
      
      private string documentation;
      
      public event InvokeEventHandler InvokeBeforeOriginal {
        add {
          base.AddEventHandler(value, AttachType.Before);
        }
        remove {
          base.RemoveEventHandler(value);
        }
      }
      
      public event InvokeEventHandler InvokeAfterOriginal {
        add {
          base.AddEventHandler(value, AttachType.After);
        }
        remove {
          base.RemoveEventHandler(value);
        }
      }
      
      private SaveParameterMaster15Procedure() {
      }
      
      protected override Script WrappedScript {
        get {
          return root.Dictionary.Forms["SC_Install"].Procedures["SaveParameterMaster15"];
        }
      }
      
      [CLSCompliant(false)]
      public static SaveParameterMaster15Procedure _Instance {
        get {
          if ((instance == null)) {
            instance = new SaveParameterMaster15Procedure();
          }
          return instance;
        }
      }
      
      public Dictionary<string, string> UserProperties {
        get {
          if ((this.userProperties == null)) {
            this.userProperties = new Dictionary<string, string>();
          }
          return this.userProperties;
        }
      }
      
      public string Documentation {
        get {
          if ((this.documentation == null)) {
            this.documentation = "";
          }
          return this.documentation;
        }
      }
      
      protected override void FireInvokeEvent(Argument[] args, Delegate handler) {
        InvokeEventHandler invokeEventHandler = ((InvokeEventHandler)(handler));
        invokeEventHandler(this, new InvokeEventArgs(args));
      }
      
      /// <summary>
      ///Call SaveParameterMaster15
      ///</summary>
      public void Invoke() {
        // Empty argument array; the call returns no result to the caller.
        Argument[] BridgeParams = new Argument[0];
        this.WrappedScript.Invoke(BridgeParams, InvokeOptions.Default);
      }
      
      public class InvokeEventArgs : ProcedureEventArgs {
        
        internal InvokeEventArgs(global::Microsoft.Dexterity.Bridge.Argument[] args) : 
            base(args) {
        }
      }
      
      public delegate void InvokeEventHandler(object sender, ScInstallForm.SaveParameterMaster15Procedure.InvokeEventArgs e);
    }
    
    public new partial class SaveParameterMaster16Procedure : ProcedureBase {
      
      /// <summary>
      /// Backing field for the single instance of this class, one per procedure class as in the
      /// other wrappers.
      /// </summary>
      private static SaveParameterMaster16Procedure instance;
      
      /// <summary>
      /// Per-instance property map, following the same lazily created pattern as the other
      /// wrappers.
      /// </summary>
      private Dictionary<string, string> userProperties;
      
      /// <summary>
      /// Documentation text for this wrapper, which in the other classes defaults to an empty
      /// string on first read.
      /// </summary>
      private string documentation;
    }
  }
}
