/*
 * Exposes procedures of the Dexterity form SC_Install to .NET code as wrapper classes nested in
 * the ScInstallForm proxy. Callers reach a wrapper through its lazily created static _Instance.
 * Its Invoke method packs the caller's values into an Argument array in script parameter order and
 * runs the script through WrappedScript.Invoke, copying an in/out integer back where the script
 * has one. Handlers attached through InvokeBeforeOriginal or InvokeAfterOriginal are registered
 * with the base class. FireInvokeEvent later casts each one to the wrapper's delegate type and
 * hands it typed InvokeEventArgs read from the same argument positions.
 */
using System;
using System.Collections.Generic;
using Microsoft.Dexterity.Bridge;
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
    public partial class ScInstallForm : FormProxy {
        public partial class CreateUpGradeProceduresProcedure : ProcedureBase {
            /// <summary>
            /// Returns one shared wrapper, created on the first read and stored in the static
            /// instance field for later reads. The leading underscore makes the public name non
            /// CLS-compliant, which the attribute declares so the compiler does not warn about it.
            /// </summary>
            [CLSCompliant(false)]
            public static CreateUpGradeProceduresProcedure _Instance {
                get {
                    if ((instance == null)) {
                        instance = new CreateUpGradeProceduresProcedure();
                    }
                    return instance;
                }
            }
            /// <summary>
            /// Free-form string key/value bag attached to the wrapper. It is created empty on first
            /// read, so callers can add entries without a null check. Because the wrapper is shared
            /// through _Instance, entries added by one caller are seen by every caller reading the
            /// same instance.
            /// </summary>
            public Dictionary<string, string> UserProperties {
                get {
                    if ((userProperties == null)) {
                        userProperties = new Dictionary<string, string>();
                    }
                    return userProperties;
                }
            }
            /// <summary>
            /// The getter never returns null: a null backing field is replaced by an empty string
            /// on first read and kept from then on.
            /// </summary>
            public string Documentation {
                get {
                    if ((documentation == null)) {
                        documentation = "";
                    }
                    return documentation;
                }
            }
            /// <summary>
            /// The script has no parameters, so these event arguments add no typed properties to
            /// ProcedureEventArgs. They only pass the argument array to the base.
            /// </summary>
            public class InvokeEventArgs : ProcedureEventArgs {
                internal InvokeEventArgs(Argument[] args) : 
                        base(args) {
                }
            }
            /// <summary>
            /// The cast assumes the stored delegate is this class's InvokeEventHandler, which the
            /// typed event accessors guarantee for handlers added through them. A delegate of
            /// another type would throw InvalidCastException here, before any handler code runs.
            /// </summary>
            protected override void FireInvokeEvent(Argument[] args, Delegate handler) {
                InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
                typedHandler(this, new InvokeEventArgs(args));
            }
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
            /// <summary>
            /// Passes a zero-length array because nothing goes into the script and nothing is read
            /// back afterwards.
            /// </summary>
            public void Invoke() {
                Argument[] args = new Argument[0];
                this.WrappedScript.Invoke(args, 0);
            }
        }
        /// <summary>
        /// Wrapper for the SC_Install form's DefaultSetup procedure, a script that takes no
        /// parameters.
        /// </summary>
        public class DefaultSetupProcedure : ProcedureBase {
            /// <summary>
            /// Backing store for _Instance. As a private static field it holds one wrapper of this
            /// type for all code in the app domain.
            /// </summary>
            private static DefaultSetupProcedure instance;
            private Dictionary<string, string> userProperties;
            private string documentation;
            /// <summary>
            /// Handlers added here are registered with AttachType.BeforeOriginal, the
            /// before-original point of the DefaultSetup script.
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal {
                    add {
                        base.AddEventHandler(value, AttachType.BeforeOriginal);
                    }
                    // Removal passes only the delegate, not the attach type, so both events route
                    // to the same base call when a handler is removed.
                    remove {
                        base.RemoveEventHandler(value);
                    }
            }
            /// <summary>
            /// Same registration as InvokeBeforeOriginal, but with AttachType.AfterOriginal.
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal {
                    add {
                        base.AddEventHandler(value, AttachType.AfterOriginal);
                    }
                    remove {
                        base.RemoveEventHandler(value);
                    }
            }
            /// <summary>
            /// A private constructor means code outside the class cannot create a second wrapper;
            /// _Instance is the way in.
            /// </summary>
            private DefaultSetupProcedure() {
            }
            /// <summary>
            /// The script is looked up by form name and procedure name through root.Dictionary on
            /// every read. Nothing is cached in the wrapper.
            /// </summary>
            protected override Script WrappedScript {
                get { return root.Dictionary.Forms["SC_Install"].Procedures["DefaultSetup"]; }
            }
            [CLSCompliant(false)]
            public static DefaultSetupProcedure _Instance {
                get {
                    if ((instance == null)) {
                        instance = new DefaultSetupProcedure();
                    }
                    return instance;
                }
            }
            public Dictionary<string, string> UserProperties {
                get {
                    if ((userProperties == null)) {
                        userProperties = new Dictionary<string, string>();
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
            public class InvokeEventArgs : ProcedureEventArgs {
                internal InvokeEventArgs(Argument[] args) : 
                        base(args) {
                }
            }
            /// <summary>
            /// Each call builds a new InvokeEventArgs, so a handler gets its own args object over
            /// the array passed in.
            /// </summary>
            protected override void FireInvokeEvent(Argument[] args, Delegate handler) {
                InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
                typedHandler(this, new InvokeEventArgs(args));
            }
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
            /// <summary>
            /// DefaultSetup takes no parameters, so the array is empty and no value is copied back
            /// after the call.
            /// </summary>
            public void Invoke() {
                Argument[] args = new Argument[0];
                this.WrappedScript.Invoke(args, 0);
            }
        }
        /// <summary>
        /// Wrapper for DropStoredProcsMaster, whose single integer parameter is in/out. The script,
        /// or a handler through inoutParam1, can change it, and Invoke copies the result back to
        /// the caller.
        /// </summary>
        public class DropStoredProcsMasterProcedure : ProcedureBase {
            private static DropStoredProcsMasterProcedure instance;
            private Dictionary<string, string> userProperties;
            private string documentation;
            public event InvokeEventHandler InvokeBeforeOriginal {
                    add {
                        base.AddEventHandler(value, AttachType.BeforeOriginal);
                    }
                    remove {
                        base.RemoveEventHandler(value);
                    }
            }
            public event InvokeEventHandler InvokeAfterOriginal {
                    add {
                        base.AddEventHandler(value, AttachType.AfterOriginal);
                    }
                    remove {
                        base.RemoveEventHandler(value);
                    }
            }
            private DropStoredProcsMasterProcedure() {
            }
            protected override Script WrappedScript {
                get { return root.Dictionary.Forms["SC_Install"].Procedures["DropStoredProcsMaster"]; }
            }
            [CLSCompliant(false)]
            public static DropStoredProcsMasterProcedure _Instance {
                get {
                    if ((instance == null)) {
                        instance = new DropStoredProcsMasterProcedure();
                    }
                    return instance;
                }
            }
            public Dictionary<string, string> UserProperties {
                get {
                    if ((userProperties == null)) {
                        userProperties = new Dictionary<string, string>();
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
            public class InvokeEventArgs : ProcedureEventArgs {
                /// <summary>
                /// Snapshot of argument 0, taken when the event args are built; handlers read and
                /// write it through inoutParam1.
                /// </summary>
                private int _IlSqlConnection;
                internal InvokeEventArgs(Argument[] args) : 
                        base(args) {
                    // Convert.ChangeType turns the boxed argument into an int. A null value, or
                    // one outside the int range such as 2147483648, throws here, before the
                    // handler is called.
                    this._IlSqlConnection = ((int)(Convert.ChangeType(args[0].Value, typeof(int))));
                }
                /// <summary>
                /// The setter updates both the cached copy and the underlying argument. Writing
                /// only the field would leave the argument unchanged, so a handler's new value
                /// would go no further than this object.
                /// </summary>
                public virtual int inoutParam1 {
                    get {
                        return this._IlSqlConnection;
                    }
                    set {
                        this._IlSqlConnection = value;
                        _arguments[0].Value = value;
                    }
                }
            }
            protected override void FireInvokeEvent(Argument[] args, Delegate handler) {
                InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
                typedHandler(this, new InvokeEventArgs(args));
            }
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
            /// <summary>
            /// Passes the field as argument 0, runs the script, then copies the argument back. For
            /// example, a field holding 5 that the script sets to 9 ends up holding 9 when it is
            /// not anchored.
            /// </summary>
            public void Invoke(ref Field<int> IlSqlConnection) {
                Argument[] args = new Argument[1];
                args[0] = this.PrimitiveToArgument(IlSqlConnection);
                this.WrappedScript.Invoke(args, 0);
                // The copy-back is skipped for an anchored field, so its Value is not overwritten
                // from args[0].
                if ((IlSqlConnection.IsAnchored == false)) {
                    // Unlike the ChangeType in the event args, this direct cast unboxes, so it
                    // needs args[0].Value to be a boxed int. A boxed short or long would throw
                    // InvalidCastException.
                    IlSqlConnection.Value = ((int)(args[0].Value));
                }
            }
            /// <summary>
            /// Convenience overload for a plain int. It wraps the value in a temporary
            /// Field&lt;int&gt;, reuses the field overload, and then converts that temporary back
            /// into the caller's variable.
            /// </summary>
            public void Invoke(ref int IlSqlConnection) {
        Field<int> c_IlSqlConnection = IlSqlConnection;
                this.Invoke(ref c_IlSqlConnection);
                IlSqlConnection = c_IlSqlConnection;
            }
        }
        /// <summary>
        /// Wrapper for DropUpgradeProcs. It has the same in/out integer shape as
        /// DropStoredProcsMaster, and its argument is built and read back the same way.
        /// </summary>
        public class DropUpgradeProcsProcedure : ProcedureBase {
            private static DropUpgradeProcsProcedure instance;
            private Dictionary<string, string> userProperties;
            private string documentation;
            public event InvokeEventHandler InvokeBeforeOriginal {
                    add {
                        base.AddEventHandler(value, AttachType.BeforeOriginal);
                    }
                    remove {
                        base.RemoveEventHandler(value);
                    }
            }
            public event InvokeEventHandler InvokeAfterOriginal {
                    add {
                        base.AddEventHandler(value, AttachType.AfterOriginal);
                    }
                    remove {
                        base.RemoveEventHandler(value);
                    }
            }
            private DropUpgradeProcsProcedure() {
            }
            protected override Script WrappedScript {
                // This name string is the only link between the class and the DropUpgradeProcs
                // script on SC_Install. Renaming the procedure in the dictionary means changing it
                // here.
                get { return root.Dictionary.Forms["SC_Install"].Procedures["DropUpgradeProcs"]; }
            }
            [CLSCompliant(false)]
            public static DropUpgradeProcsProcedure _Instance {
                get {
                    if ((instance == null)) {
                        instance = new DropUpgradeProcsProcedure();
                    }
                    return instance;
                }
            }
            public Dictionary<string, string> UserProperties {
                get {
                    if ((userProperties == null)) {
                        userProperties = new Dictionary<string, string>();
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
            public class InvokeEventArgs : ProcedureEventArgs {
                private int _IlSqlConnection;
                internal InvokeEventArgs(Argument[] args) : 
                        base(args) {
                    // The handler sees the value from args[0] as it stands when FireInvokeEvent
                    // runs, converted to int.
                    this._IlSqlConnection = ((int)(Convert.ChangeType(args[0].Value, typeof(int))));
                }
                public virtual int inoutParam1 {
                    get {
                        return this._IlSqlConnection;
                    }
                    set {
                        this._IlSqlConnection = value;
                        // The write through _arguments[0], which belongs to ProcedureEventArgs,
                        // carries a handler's change beyond this object's cached copy.
                        _arguments[0].Value = value;
                    }
                }
            }
            protected override void FireInvokeEvent(Argument[] args, Delegate handler) {
                InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
                typedHandler(this, new InvokeEventArgs(args));
            }
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
            /// <summary>
            /// Argument 0 is built from the field with PrimitiveToArgument. After the script
            /// returns, only an unanchored field takes the new value.
            /// </summary>
            public void Invoke(ref Field<int> IlSqlConnection) {
                Argument[] args = new Argument[1];
                args[0] = this.PrimitiveToArgument(IlSqlConnection);
                this.WrappedScript.Invoke(args, 0);
                if ((IlSqlConnection.IsAnchored == false)) {
                    IlSqlConnection.Value = ((int)(args[0].Value));
                }
            }
            /// <summary>
            /// Lets callers pass a local int. The temporary Field&lt;int&gt; lives only for this
            /// call.
            /// </summary>
            public void Invoke(ref int IlSqlConnection) {
        Field<int> c_IlSqlConnection = IlSqlConnection;
                this.Invoke(ref c_IlSqlConnection);
                IlSqlConnection = c_IlSqlConnection;
            }
        }
        /// <summary>
        /// Wrapper for GenerateRecordFiles, a parameterless script invoked the same way as
        /// DefaultSetup.
        /// </summary>
        public class GenerateRecordFilesProcedure : ProcedureBase {
            private static GenerateRecordFilesProcedure instance;
            private Dictionary<string, string> userProperties;
            private string documentation;
            /// <summary>
            /// Attach here to run code at the before-original point of GenerateRecordFiles. The
            /// handler receives InvokeEventArgs that carry no typed values.
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal {
                    add {
                        base.AddEventHandler(value, AttachType.BeforeOriginal);
                    }
                    remove {
                        base.RemoveEventHandler(value);
                    }
            }
            public event InvokeEventHandler InvokeAfterOriginal {
                    add {
                        base.AddEventHandler(value, AttachType.AfterOriginal);
                    }
                    remove {
                        base.RemoveEventHandler(value);
                    }
            }
            private GenerateRecordFilesProcedure() {
            }
            protected override Script WrappedScript {
                // Resolves GenerateRecordFiles on SC_Install each time Invoke or the base class
                // reads it.
                get { return root.Dictionary.Forms["SC_Install"].Procedures["GenerateRecordFiles"]; }
            }
            [CLSCompliant(false)]
            public static GenerateRecordFilesProcedure _Instance {
                get {
                    if ((instance == null)) {
                        instance = new GenerateRecordFilesProcedure();
                    }
                    return instance;
                }
            }
            public Dictionary<string, string> UserProperties {
                get {
                    if ((userProperties == null)) {
                        userProperties = new Dictionary<string, string>();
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
            public class InvokeEventArgs : ProcedureEventArgs {
                internal InvokeEventArgs(Argument[] args) : 
                        base(args) {
                }
            }
            protected override void FireInvokeEvent(Argument[] args, Delegate handler) {
                InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
                typedHandler(this, new InvokeEventArgs(args));
            }
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
            /// <summary>
            /// Nothing is passed and nothing is returned; any effect of the script is outside this
            /// call's results.
            /// </summary>
            public void Invoke() {
                Argument[] args = new Argument[0];
                this.WrappedScript.Invoke(args, 0);
            }
        }
        /// <summary>
        /// Wrapper for GrantPremissions, which takes one input-only string.
        /// </summary>
        public class GrantPremissionsProcedure : ProcedureBase {
            private static GrantPremissionsProcedure instance;
            private Dictionary<string, string> userProperties;
            private string documentation;
            public event InvokeEventHandler InvokeBeforeOriginal {
                    add {
                        base.AddEventHandler(value, AttachType.BeforeOriginal);
                    }
                    remove {
                        base.RemoveEventHandler(value);
                    }
            }
            public event InvokeEventHandler InvokeAfterOriginal {
                    add {
                        base.AddEventHandler(value, AttachType.AfterOriginal);
                    }
                    remove {
                        base.RemoveEventHandler(value);
                    }
            }
            private GrantPremissionsProcedure() {
            }
            protected override Script WrappedScript {
                get { return root.Dictionary.Forms["SC_Install"].Procedures["GrantPremissions"]; }
            }
            [CLSCompliant(false)]
            public static GrantPremissionsProcedure _Instance {
                get {
                    if ((instance == null)) {
                        instance = new GrantPremissionsProcedure();
                    }
                    return instance;
                }
            }
            public Dictionary<string, string> UserProperties {
                get {
                    if ((userProperties == null)) {
                        userProperties = new Dictionary<string, string>();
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
            public class InvokeEventArgs : ProcedureEventArgs {
                /// <summary>
                /// Cached copy of argument 0, exposed to handlers as inParam1.
                /// </summary>
                private string _IsDatabaseName;
                internal InvokeEventArgs(Argument[] args) : 
                        base(args) {
                    // Converting to string differs from the int conversions in the other wrappers:
                    // a null argument value yields null rather than an exception.
                    this._IsDatabaseName = ((string)(Convert.ChangeType(args[0].Value, typeof(string))));
                }
                /// <summary>
                /// Getter only, unlike the inoutParam1 properties elsewhere. Handlers can read the
                /// database name, but this class gives them no setter to change it.
                /// </summary>
                public virtual string inParam1 {
                    get {
                        return this._IsDatabaseName;
                    }
                }
            }
            protected override void FireInvokeEvent(Argument[] args, Delegate handler) {
                InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
                typedHandler(this, new InvokeEventArgs(args));
            }
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
            /// <summary>
            /// Takes a FieldReadOnly and reads nothing back. Whatever the script does to the
            /// argument, the caller's field is left as it was.
            /// </summary>
            public void Invoke(FieldReadOnly<string> IsDatabaseName) {
                Argument[] args = new Argument[1];
                args[0] = this.PrimitiveToArgument(IsDatabaseName);
                this.WrappedScript.Invoke(args, 0);
            }
        }
        /// <summary>
        /// Wrapper for GrantPremissionsOnProcs. It takes the same in/out integer as the two drop
        /// wrappers and copies it back the same way.
        /// </summary>
        public class GrantPremissionsOnProcsProcedure : ProcedureBase {
            private static GrantPremissionsOnProcsProcedure instance;
            private Dictionary<string, string> userProperties;
            private string documentation;
            public event InvokeEventHandler InvokeBeforeOriginal {
                    add {
                        base.AddEventHandler(value, AttachType.BeforeOriginal);
                    }
                    remove {
                        base.RemoveEventHandler(value);
                    }
            }
            public event InvokeEventHandler InvokeAfterOriginal {
                    add {
                        base.AddEventHandler(value, AttachType.AfterOriginal);
                    }
                    remove {
                        base.RemoveEventHandler(value);
                    }
            }
            private GrantPremissionsOnProcsProcedure() {
            }
            protected override Script WrappedScript {
                // Resolves GrantPremissionsOnProcs on SC_Install; this is the only place the class
                // names its script.
                get { return root.Dictionary.Forms["SC_Install"].Procedures["GrantPremissionsOnProcs"]; }
            }
            [CLSCompliant(false)]
            public static GrantPremissionsOnProcsProcedure _Instance {
                get {
                    if ((instance == null)) {
                        instance = new GrantPremissionsOnProcsProcedure();
                    }
                    return instance;
                }
            }
            public Dictionary<string, string> UserProperties {
                get {
                    if ((userProperties == null)) {
                        userProperties = new Dictionary<string, string>();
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
            public class InvokeEventArgs : ProcedureEventArgs {
                private int _IlSqlConnection;
                internal InvokeEventArgs(Argument[] args) : 
                        base(args) {
                    // Reading args[0] through ChangeType accepts any convertible boxed value, for
                    // example a boxed short 3 becomes 3. Invoke's copy-back below, by contrast,
                    // needs an exact boxed int.
                    this._IlSqlConnection = ((int)(Convert.ChangeType(args[0].Value, typeof(int))));
                }
                public virtual int inoutParam1 {
                    get {
                        return this._IlSqlConnection;
                    }
                    set {
                        this._IlSqlConnection = value;
                        // Keeps _arguments[0] in step with the cached field, so that later readers
                        // of the argument see a handler's change.
                        _arguments[0].Value = value;
                    }
                }
            }
            protected override void FireInvokeEvent(Argument[] args, Delegate handler) {
                InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
                typedHandler(this, new InvokeEventArgs(args));
            }
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
            /// <summary>
            /// Order matters: the argument is built before the call and read after it. Reading
            /// args[0] earlier would return the caller's own input.
            /// </summary>
            public void Invoke(ref Field<int> IlSqlConnection) {
                Argument[] args = new Argument[1];
                args[0] = this.PrimitiveToArgument(IlSqlConnection);
                this.WrappedScript.Invoke(args, 0);
                if ((IlSqlConnection.IsAnchored == false)) {
                    IlSqlConnection.Value = ((int)(args[0].Value));
                }
            }
            /// <summary>
            /// Same wrapping as the other int overloads. The caller's variable is reassigned from
            /// the temporary field after the call, whether or not its value changed.
            /// </summary>
            public void Invoke(ref int IlSqlConnection) {
        Field<int> c_IlSqlConnection = IlSqlConnection;
                this.Invoke(ref c_IlSqlConnection);
                IlSqlConnection = c_IlSqlConnection;
            }
        }
        /// <summary>
        /// Wrapper for SaveConstant. Its six input-only parameters are, in order, a short, two
        /// strings, two shorts and an int.
        /// </summary>
        public class SaveConstantProcedure : ProcedureBase {
            private static SaveConstantProcedure instance;
            private Dictionary<string, string> userProperties;
            private string documentation;
            public event InvokeEventHandler InvokeBeforeOriginal {
                    add {
                        base.AddEventHandler(value, AttachType.BeforeOriginal);
                    }
                    remove {
                        base.RemoveEventHandler(value);
                    }
            }
            public event InvokeEventHandler InvokeAfterOriginal {
                    add {
                        base.AddEventHandler(value, AttachType.AfterOriginal);
                    }
                    remove {
                        base.RemoveEventHandler(value);
                    }
            }
            private SaveConstantProcedure() {
            }
            protected override Script WrappedScript {
                get { return root.Dictionary.Forms["SC_Install"].Procedures["SaveConstant"]; }
            }
            [CLSCompliant(false)]
            public static SaveConstantProcedure _Instance {
                get {
                    if ((instance == null)) {
                        instance = new SaveConstantProcedure();
                    }
                    return instance;
                }
            }
            public Dictionary<string, string> UserProperties {
                get {
                    if ((userProperties == null)) {
                        userProperties = new Dictionary<string, string>();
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
            public class InvokeEventArgs : ProcedureEventArgs {
                /// <summary>
                /// Cached copies of the six arguments, one per position. The types here must match
                /// what Invoke packs at the same index.
                /// </summary>
                private short _IiScope;
                private string _IsConstantName;
                private string _IsConstantValue;
                private short _IiGroupNumber;
                private short _IiNodeType;
                private int _IlNodeNumber;
                internal InvokeEventArgs(Argument[] args) : 
                        base(args) {
                    // Each line reads a fixed index. If Invoke's array were reordered without
                    // changing these lines, handlers would get values under the wrong property, or
                    // ChangeType would throw, for example turning a string such as "abc" into a
                    // short.
                    this._IiScope = ((short)(Convert.ChangeType(args[0].Value, typeof(short))));
                    this._IsConstantName = ((string)(Convert.ChangeType(args[1].Value, typeof(string))));
                    this._IsConstantValue = ((string)(Convert.ChangeType(args[2].Value, typeof(string))));
                    this._IiGroupNumber = ((short)(Convert.ChangeType(args[3].Value, typeof(short))));
                    this._IiNodeType = ((short)(Convert.ChangeType(args[4].Value, typeof(short))));
                    this._IlNodeNumber = ((int)(Convert.ChangeType(args[5].Value, typeof(int))));
                }
                /// <summary>
                /// Getters numbered by argument position: inParam1 is args[0], inParam2 is args[1],
                /// and so on up to inParam6 for args[5]. None has a setter.
                /// </summary>
                public virtual short inParam1 {
                    get {
                        return this._IiScope;
                    }
                }
                public virtual string inParam2 {
                    get {
                        return this._IsConstantName;
                    }
                }
                public virtual string inParam3 {
                    get {
                        return this._IsConstantValue;
                    }
                }
                public virtual short inParam4 {
                    get {
                        return this._IiGroupNumber;
                    }
                }
                public virtual short inParam5 {
                    get {
                        return this._IiNodeType;
                    }
                }
                public virtual int inParam6 {
                    get {
                        return this._IlNodeNumber;
                    }
                }
            }
            protected override void FireInvokeEvent(Argument[] args, Delegate handler) {
                InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
                typedHandler(this, new InvokeEventArgs(args));
            }
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
            /// <summary>
            /// Packs the six values in the script's parameter order: scope, name, value, group
            /// number, node type, node number. None is read back after the call.
            /// </summary>
            public void Invoke(FieldReadOnly<short> IiScope, FieldReadOnly<string> IsConstantName, FieldReadOnly<string> IsConstantValue, FieldReadOnly<short> IiGroupNumber, FieldReadOnly<short> IiNodeType, FieldReadOnly<int> IlNodeNumber) {
                Argument[] args = new Argument[6];
                args[0] = this.PrimitiveToArgument(IiScope);
                args[1] = this.PrimitiveToArgument(IsConstantName);
                args[2] = this.PrimitiveToArgument(IsConstantValue);
                args[3] = this.PrimitiveToArgument(IiGroupNumber);
                args[4] = this.PrimitiveToArgument(IiNodeType);
                args[5] = this.PrimitiveToArgument(IlNodeNumber);
                this.WrappedScript.Invoke(args, 0);
            }
        }
        public partial class SaveConstringTemplateProcedure : ProcedureBase {
            /// <summary>
            /// Backing field for the shared SaveConstringTemplateProcedure wrapper, filled on the
            /// first read of _Instance.
            /// </summary>
            private static SaveConstringTemplateProcedure instance;
            private Dictionary<string, string> userProperties;
            private string documentation;
            /// <summary>
            /// Registers handlers at the before-original point of SaveConstringTemplate, through
            /// the same base call used by the other wrappers.
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal {
                    add {
                        base.AddEventHandler(value, AttachType.BeforeOriginal);
                    }
                    remove {
                        base.RemoveEventHandler(value);
                    }
            }
            /// <summary>
            /// Registers handlers at the after-original point of SaveConstringTemplate.
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal {
                    add {
                        base.AddEventHandler(value, AttachType.AfterOriginal);
                    }
                    remove {
                        base.RemoveEventHandler(value);
                    }
            }
            /// <summary>
            /// Private, so _Instance stays the only way to obtain this wrapper.
            /// </summary>
            private SaveConstringTemplateProcedure() {
            }
            /// <summary>
            /// Points the wrapper at the SaveConstringTemplate procedure on the SC_Install form.
            /// </summary>
            protected override Script WrappedScript {
                get { return root.Dictionary.Forms["SC_Install"].Procedures["SaveConstringTemplate"]; }
            }
            /// <summary>
            /// Creates the wrapper on first read and returns the stored one after that.
            /// </summary>
            [CLSCompliant(false)]
            public static SaveConstringTemplateProcedure _Instance {
                get {
                    if ((instance == null)) {
                        instance = new SaveConstringTemplateProcedure();
                    }
                    return instance;
                }
            }
        }
    }
}
