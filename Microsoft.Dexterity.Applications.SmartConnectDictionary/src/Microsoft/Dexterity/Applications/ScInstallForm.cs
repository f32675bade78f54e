/*
 * Exposes the SC_Install form of the dictionary to .NET code as a typed object model.
 * ScInstallForm is a lazily created singleton whose constructor binds it to the form named
 * "SC_Install". Its four window properties each build their window wrapper on first use and keep
 * it, while every field accessor on a window looks the field up again by form, window and field
 * name on each read and casts it to the expected control type. Each nested procedure class is its
 * own singleton: it looks up the same-named script on that form whenever it is needed, runs it
 * with an empty argument array, and lets callers hook handlers before or after the script's own
 * body. Dispose removes the form from the dictionary's form collection and clears the singleton,
 * so a later Instance read builds a fresh wrapper with fresh window caches.
 */
using System;
using System.Collections.Generic;
using Microsoft.Dexterity.Applications;
using Microsoft.Dexterity.Applications.DynamicsDictionary;
using Microsoft.Dexterity.Bridge;
using Dict = Microsoft.Dexterity.Applications.SmartConnectDictionary;

namespace Microsoft.Dexterity.Applications {
    namespace SmartConnectDictionary {
        using System.CodeDom.Compiler;
        using System.ComponentModel;
        using SecurityAction = System.Security.Permissions.SecurityAction;
        
        
        /// <summary>
        /// Form SC_Install
        /// </summary>
        [OriginalNameAttribute("SC_Install")]
        public partial class ScInstallForm : FormProxy, System.IDisposable {
            
            /// <summary>
            /// Holds the one wrapper handed out by Instance. It is set on first read and reset to
            /// null by Dispose, so its lifetime runs from first access until disposal.
            /// </summary>
            private static ScInstallForm instance;
            
            /// <summary>
            /// Guards Dispose so the form entry is removed from the dictionary's collection at most
            /// once per wrapper. It starts false and, in this class, is only ever set to true.
            /// </summary>
            private bool disposed;
            
            /// <summary>
            /// Static method to access singleton instance.
            /// </summary>
            internal static ScInstallForm Instance {
                // The first read constructs the wrapper, which resolves the "SC_Install" form in
                // its base constructor. Every later read returns that same object until Dispose
                // sets the field back to null.
                get {
                    if ((instance == null)) {
                        instance = new ScInstallForm();
                    }
                    return instance;
                }
            }
            
            /// <summary>
            /// Private accessor over the disposed flag. Dispose reads and writes the flag only
            /// through this property.
            /// </summary>
            private bool Disposed_ {
                get {
                    return disposed;
                }
                set {
                    disposed = value;
                }
            }
            
            /// <summary>
            /// Method to dispose of singleton instance.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never)]
            public void Dispose() {
                // Public entry point. It always passes true, so the managed branch of the
                // protected overload runs.
                Dispose(true);
            }
            
            /// <summary>
            /// Method to perform disposal of object.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never)]
            protected virtual void Dispose(bool managedResources) {
                // With false, nothing is released: the form stays in the collection, the flag
                // stays unset and the singleton stays in place.
                if ((managedResources == false)) {
                    return;
                }
                // Only the first call with true does the removal. A second Dispose finds the flag
                // already set and returns without touching the collection again.
                if ((Disposed_ == false)) {
                    // Looks the form up by its dictionary name and removes that entry from the
                    // root dictionary's form collection.
                    root.Dictionary.Forms.Remove(root.Dictionary.Forms["SC_Install"]);
                    Disposed_ = true;
                    // Clearing the static field means the next Instance read constructs a new
                    // wrapper rather than returning this disposed one. The old wrapper's cached
                    // windows are not carried over, because those caches are instance fields.
                    instance = null;
                }
            }
            
            /// <summary>
            /// The four holders here are created once per wrapper during construction. The
            /// Procedures, Functions, Tables and Commands properties return them unchanged.
            /// </summary>
            private FormProcedures procedures = new FormProcedures();
            
            private FormFunctions functions = new FormFunctions();
            
            private FormTables tables = new FormTables();
            
            private FormCommands commands = new FormCommands();
			
			/// <summary>
			/// Protected, so outside code obtains the form through Instance. The base constructor
			/// receives whatever the Forms collection returns for "SC_Install", and that key must
			/// match the dictionary entry exactly.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never)]
            protected ScInstallForm():
                    base(root.Dictionary.Forms["SC_Install"]) {
            }
            
            /// <summary>
            /// Window TableUpgrade
            /// </summary>
            [OriginalNameAttribute("TableUpgrade")]
            public partial class TableUpgradeWindow : WindowProxy {
                
                /// <summary>
                /// Binds the wrapper to the window named "TableUpgrade" inside the "SC_Install"
                /// form. It is protected internal so the form's TableUpgrade property can create it
                /// on first use.
                /// </summary>
                [EditorBrowsableAttribute(EditorBrowsableState.Never)]
                [CodeAccessSecurityAttribute(SecurityAction.Assert, ResourceGroup=ResourceGroup.FullyTrustedResources)]
                protected internal TableUpgradeWindow():
                        base(root.Dictionary.Forms["SC_Install"].Windows["TableUpgrade"]) {
                }
                
                /// <summary>
                /// Property accessor for field (L) Cancel
                /// </summary>
                [OriginalNameAttribute("(L) Cancel")]
                public PushButton LocalCancel {
                    // Every read repeats the form, window and field lookup instead of caching the
                    // result. The explicit cast throws InvalidCastException if the field found
                    // under "(L) Cancel" is not a PushButton.
                    [CodeAccessSecurityAttribute(SecurityAction.Assert, ResourceGroup=ResourceGroup.FullyTrustedResources)]
                    get {
                        return ((PushButton)(root.Dictionary.Forms["SC_Install"].Windows["TableUpgrade"].Fields["(L) Cancel"]));
                    }
                }
                
                /// <summary>
                /// Property accessor for field (L) DisplayNames
                /// </summary>
                [OriginalNameAttribute("(L) DisplayNames")]
                public SingleSelectList<System.Int16> LocalDisplayNames {
                    // The list is typed by System.Int16, so the cast succeeds only when the field
                    // behind "(L) DisplayNames" is a single-select list over that element type.
                    [CodeAccessSecurityAttribute(SecurityAction.Assert, ResourceGroup=ResourceGroup.FullyTrustedResources)]
                    get {
                        return ((SingleSelectList<System.Int16>)(root.Dictionary.Forms["SC_Install"].Windows["TableUpgrade"].Fields["(L) DisplayNames"]));
                    }
                }
                
                /// <summary>
                /// Property accessor for field (L) TableList
                /// </summary>
                [OriginalNameAttribute("(L) TableList")]
                public SingleSelectList<System.Int16> LocalTableList {
                    // Uses the same lookup chain as the other accessors. The key includes the "(L)
                    // " prefix and must be spelled exactly as the field is named in the window.
                    [CodeAccessSecurityAttribute(SecurityAction.Assert, ResourceGroup=ResourceGroup.FullyTrustedResources)]
                    get {
                        return ((SingleSelectList<System.Int16>)(root.Dictionary.Forms["SC_Install"].Windows["TableUpgrade"].Fields["(L) TableList"]));
                    }
                }
                
                /// <summary>
                /// Property accessor for field (L) MasterList
                /// </summary>
                [OriginalNameAttribute("(L) MasterList")]
                public SingleSelectList<System.Int16> LocalMasterList {
                    // Returns the list control found under "(L) MasterList". Like its neighbours
                    // it is resolved afresh on each read, so it reflects the dictionary's field
                    // collection at the time of the call.
                    [CodeAccessSecurityAttribute(SecurityAction.Assert, ResourceGroup=ResourceGroup.FullyTrustedResources)]
                    get {
                        return ((SingleSelectList<System.Int16>)(root.Dictionary.Forms["SC_Install"].Windows["TableUpgrade"].Fields["(L) MasterList"]));
                    }
                }
                
                /// <summary>
                /// Property accessor for field (L) Upgrade
                /// </summary>
                [OriginalNameAttribute("(L) Upgrade")]
                public PushButton LocalUpgrade {
                    // A push button accessor. Because the lookup happens inside the getter, a bad
                    // key or wrong field type shows up when this property is read, not when the
                    // window wrapper is constructed.
                    [CodeAccessSecurityAttribute(SecurityAction.Assert, ResourceGroup=ResourceGroup.FullyTrustedResources)]
                    get {
                        return ((PushButton)(root.Dictionary.Forms["SC_Install"].Windows["TableUpgrade"].Fields["(L) Upgrade"]));
                    }
                }
            }
            
            /// <summary>
            /// Property accessor for Window TableUpgrade
            /// </summary>
            [OriginalNameAttribute("TableUpgrade")]
            public TableUpgradeWindow TableUpgrade {
                // Creates the TableUpgrade wrapper on first access and keeps it in the backing
                // field, so repeated reads on one form wrapper share a single window object.
                get {
                    if ((_TableUpgrade == null)) {
                        _TableUpgrade = new TableUpgradeWindow();
                    }
                    return _TableUpgrade;
                }
            }
            
            /// <summary>
            /// Backing cache for the TableUpgrade property. It is null until the first read.
            /// </summary>
            private TableUpgradeWindow _TableUpgrade;
            
            /// <summary>
            /// Window ProgressBar
            /// </summary>
            [OriginalNameAttribute("ProgressBar")]
            public partial class ProgressBarWindow : WindowProxy {
                
                /// <summary>
                /// Binds to the "ProgressBar" window of the same form; the window lookup happens as
                /// part of construction.
                /// </summary>
                [EditorBrowsableAttribute(EditorBrowsableState.Never)]
                [CodeAccessSecurityAttribute(SecurityAction.Assert, ResourceGroup=ResourceGroup.FullyTrustedResources)]
                protected internal ProgressBarWindow():
                        base(root.Dictionary.Forms["SC_Install"].Windows["ProgressBar"]) {
                }
                
                /// <summary>
                /// Property accessor for field (L) ProgressIndicator0
                /// </summary>
                [OriginalNameAttribute("(L) ProgressIndicator0")]
                public FieldWithEvents<System.Int16> LocalProgressIndicator0 {
                    // The indicator is exposed as a field carrying System.Int16. The cast requires
                    // the dictionary field to have exactly that value type, so a field of any
                    // other numeric width fails.
                    [CodeAccessSecurityAttribute(SecurityAction.Assert, ResourceGroup=ResourceGroup.FullyTrustedResources)]
                    get {
                        return ((FieldWithEvents<System.Int16>)(root.Dictionary.Forms["SC_Install"].Windows["ProgressBar"].Fields["(L) ProgressIndicator0"]));
                    }
                }
                
                /// <summary>
                /// Property accessor for field (L) Status
                /// </summary>
                [OriginalNameAttribute("(L) Status")]
                public FieldWithEvents<System.String> LocalStatus {
                    // A string-valued field, read through the form, window and field lookup on
                    // every access.
                    [CodeAccessSecurityAttribute(SecurityAction.Assert, ResourceGroup=ResourceGroup.FullyTrustedResources)]
                    get {
                        return ((FieldWithEvents<System.String>)(root.Dictionary.Forms["SC_Install"].Windows["ProgressBar"].Fields["(L) Status"]));
                    }
                }
            }
            
            /// <summary>
            /// Property accessor for Window ProgressBar
            /// </summary>
            [OriginalNameAttribute("ProgressBar")]
            public ProgressBarWindow ProgressBar {
                // Created on first read and cached per form wrapper, in the same way as
                // TableUpgrade.
                get {
                    if ((_ProgressBar == null)) {
                        _ProgressBar = new ProgressBarWindow();
                    }
                    return _ProgressBar;
                }
            }
            
            /// <summary>
            /// Cache for ProgressBar. It stays null until the property is first read.
            /// </summary>
            private ProgressBarWindow _ProgressBar;
            
            /// <summary>
            /// Window Installer
            /// </summary>
            [OriginalNameAttribute("Installer")]
            public partial class InstallerWindow : WindowProxy {
                
                /// <summary>
                /// Binds to the "Installer" window of "SC_Install".
                /// </summary>
                [EditorBrowsableAttribute(EditorBrowsableState.Never)]
                [CodeAccessSecurityAttribute(SecurityAction.Assert, ResourceGroup=ResourceGroup.FullyTrustedResources)]
                protected internal InstallerWindow():
                        base(root.Dictionary.Forms["SC_Install"].Windows["Installer"]) {
                }
                
                /// <summary>
                /// Property accessor for field (L) Procedures
                /// </summary>
                [OriginalNameAttribute("(L) Procedures")]
                public PushButton LocalProcedures {
                    // Each of the three buttons in this window is looked up by its exact name,
                    // here "(L) Procedures", and cast to PushButton.
                    [CodeAccessSecurityAttribute(SecurityAction.Assert, ResourceGroup=ResourceGroup.FullyTrustedResources)]
                    get {
                        return ((PushButton)(root.Dictionary.Forms["SC_Install"].Windows["Installer"].Fields["(L) Procedures"]));
                    }
                }
                
                /// <summary>
                /// Property accessor for field (L) Lists
                /// </summary>
                [OriginalNameAttribute("(L) Lists")]
                public PushButton LocalLists {
                    // Resolves "(L) Lists" on every read. The cast fails if that field is not a
                    // push button.
                    [CodeAccessSecurityAttribute(SecurityAction.Assert, ResourceGroup=ResourceGroup.FullyTrustedResources)]
                    get {
                        return ((PushButton)(root.Dictionary.Forms["SC_Install"].Windows["Installer"].Fields["(L) Lists"]));
                    }
                }
                
                /// <summary>
                /// Property accessor for field (L) Extender Nodes
                /// </summary>
                [OriginalNameAttribute("(L) Extender Nodes")]
                public PushButton LocalExtenderNodes {
                    // The field key contains a space, "(L) Extender Nodes". The lookup uses that
                    // string verbatim, while the C# property name drops both the prefix and the
                    // space.
                    [CodeAccessSecurityAttribute(SecurityAction.Assert, ResourceGroup=ResourceGroup.FullyTrustedResources)]
                    get {
                        return ((PushButton)(root.Dictionary.Forms["SC_Install"].Windows["Installer"].Fields["(L) Extender Nodes"]));
                    }
                }
            }
            
            /// <summary>
            /// Property accessor for Window Installer
            /// </summary>
            [OriginalNameAttribute("Installer")]
            public InstallerWindow Installer {
                // Created on first read and kept for the rest of this form wrapper's life.
                get {
                    if ((_Installer == null)) {
                        _Installer = new InstallerWindow();
                    }
                    return _Installer;
                }
            }
            
            /// <summary>
            /// Cache for Installer. It is null until first access.
            /// </summary>
            private InstallerWindow _Installer;
            
            /// <summary>
            /// Window Security
            /// </summary>
            [OriginalNameAttribute("Security")]
            public partial class SecurityWindow : WindowProxy {
                
                /// <summary>
                /// Binds to the "Security" window of the form.
                /// </summary>
                [EditorBrowsableAttribute(EditorBrowsableState.Never)]
                [CodeAccessSecurityAttribute(SecurityAction.Assert, ResourceGroup=ResourceGroup.FullyTrustedResources)]
                protected internal SecurityWindow():
                        base(root.Dictionary.Forms["SC_Install"].Windows["Security"]) {
                }
                
                /// <summary>
                /// Property accessor for field (L) Load Security
                /// </summary>
                [OriginalNameAttribute("(L) Load Security")]
                public PushButton LocalLoadSecurity {
                    // Resolves the "(L) Load Security" push button by name on each read.
                    [CodeAccessSecurityAttribute(SecurityAction.Assert, ResourceGroup=ResourceGroup.FullyTrustedResources)]
                    get {
                        return ((PushButton)(root.Dictionary.Forms["SC_Install"].Windows["Security"].Fields["(L) Load Security"]));
                    }
                }
                
                /// <summary>
                /// Property accessor for field (L) TechnicalName
                /// </summary>
                [OriginalNameAttribute("(L) TechnicalName")]
                public FieldWithEvents<System.String> LocalTechnicalName {
                    // The value type in the cast is System.String, so a field found under this key
                    // that carries another type fails the cast.
                    [CodeAccessSecurityAttribute(SecurityAction.Assert, ResourceGroup=ResourceGroup.FullyTrustedResources)]
                    get {
                        return ((FieldWithEvents<System.String>)(root.Dictionary.Forms["SC_Install"].Windows["Security"].Fields["(L) TechnicalName"]));
                    }
                }
                
                /// <summary>
                /// Property accessor for field Security ID
                /// </summary>
                [OriginalNameAttribute("Security ID")]
                public FieldWithEvents<System.Int32> SecurityId {
                    // Unlike the other fields here, this key has no "(L) " prefix. The property
                    // looks up "Security ID" and expects a field carrying System.Int32.
                    [CodeAccessSecurityAttribute(SecurityAction.Assert, ResourceGroup=ResourceGroup.FullyTrustedResources)]
                    get {
                        return ((FieldWithEvents<System.Int32>)(root.Dictionary.Forms["SC_Install"].Windows["Security"].Fields["Security ID"]));
                    }
                }
            }
            
            /// <summary>
            /// Property accessor for Window Security
            /// </summary>
            [OriginalNameAttribute("Security")]
            public SecurityWindow Security {
                // Creates and caches the Security window wrapper on first read.
                get {
                    if ((_Security == null)) {
                        _Security = new SecurityWindow();
                    }
                    return _Security;
                }
            }
            
            /// <summary>
            /// Cache for Security. It is null until first read.
            /// </summary>
            private SecurityWindow _Security;
            
            /// <summary>
            /// Property accessor for procedures defined in the form.
            /// </summary>
            public FormProcedures Procedures {
                get {
                    // Returns the holder created with this wrapper, the same object on every read.
                    // A new form wrapper built after Dispose gets its own holder.
                    return procedures;
                }
            }
            
            /// <summary>
            /// Property accessor for functions defined in the form.
            /// </summary>
            public FormFunctions Functions {
                get {
                    // Same pattern as Procedures: a per-wrapper object fixed at construction.
                    return functions;
                }
            }
            
            /// <summary>
            /// Property accessor for tables attached to the form.
            /// </summary>
            public FormTables Tables {
                get {
                    // Returns the per-wrapper holder created by the field initializer.
                    return tables;
                }
            }
            
            /// <summary>
            /// Property accessor for commands defined in the form.
            /// </summary>
            public FormCommands Commands {
                get {
                    // Returns the per-wrapper holder; it is never null, because the field
                    // initializer always runs before the constructor body.
                    return commands;
                }
            }
            
            /// <summary>
            /// Procedure AddConstants
            /// </summary>
            public partial class AddConstantsProcedure : ProcedureBase {
                
                /// <summary>
                /// One shared instance per procedure class. The private constructor makes _Instance
                /// the only way to obtain it.
                /// </summary>
                private static AddConstantsProcedure instance;
                
                /// <summary>
                /// Created on first read of UserProperties. The dictionary is mutable and shared by
                /// every caller of the singleton.
                /// </summary>
                private System.Collections.Generic.Dictionary<System.String, System.String> userProperties;
                
                /// <summary>
                /// Backing value for Documentation. A null value is read back as empty text.
                /// </summary>
                private string documentation;
                
                /// <summary>
                /// Private, so the class cannot be constructed from outside; _Instance is the
                /// single creator.
                /// </summary>
                [EditorBrowsableAttribute(EditorBrowsableState.Never)]
                private AddConstantsProcedure() {
                }
                
                /// <summary>
                /// Looked up on every access rather than stored, so each Invoke and each event
                /// registration goes through the "AddConstants" entry of the form's procedure
                /// collection at that moment.
                /// </summary>
                protected override Microsoft.Dexterity.Bridge.Script WrappedScript {
                    get {
                        return root.Dictionary.Forms["SC_Install"].Procedures["AddConstants"];
                    }
                }
                
                /// <summary>
                /// Static property to access procedure singleton instance.
                /// </summary>
                [EditorBrowsableAttribute(EditorBrowsableState.Never)]
                [System.CLSCompliant(false)]
                public static AddConstantsProcedure _Instance {
                    // The first read builds the object, and later reads return that same object.
                    get {
                        if ((instance == null)) {
                            instance = new AddConstantsProcedure();
                        }
                        return instance;
                    }
                }
                
                /// <summary>
                /// User-defined properties
                /// </summary>
                public System.Collections.Generic.Dictionary<System.String, System.String> UserProperties {
                    get {
                        // Creates an empty string-to-string dictionary on first read. Callers
                        // never receive null, and entries added by one caller are visible to all.
                        if ((userProperties == null)) {
                            userProperties = new System.Collections.Generic.Dictionary<System.String, System.String>();
                        }
                        return userProperties;
                    }
                }
                
                /// <summary>
                /// Package documentation for this api label.
                /// </summary>
                public string Documentation {
                    get {
                        // Replaces a null value with empty text and stores it, so callers can use
                        // the result without a null check.
                        if ((documentation == null)) {
                            documentation = "";
                        }
                        return documentation;
                    }
                }
                
                /// <summary>
                /// Custom event handler delegate type for Invoke.
                /// </summary>
                public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
                
                /// <summary>
                /// Overrides the ProcedureBase hook. It casts the untyped handler to this class's
                /// InvokeEventHandler, which throws InvalidCastException for a delegate of any
                /// other type. It then calls the handler synchronously, with this procedure as
                /// sender and the arguments wrapped in InvokeEventArgs.
                /// </summary>
                protected override void FireInvokeEvent(Microsoft.Dexterity.Bridge.Argument[] args, System.Delegate handler) {
                    InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
                    typedHandler(this, new InvokeEventArgs(args));
                }
                
                /// <summary>
                /// Invokes the body of the procedure.
                /// </summary>
                public void Invoke() {
                    // The procedure takes no parameters. The null initialiser is replaced at once,
                    // so the script always receives a zero-length array rather than null.
                    Microsoft.Dexterity.Bridge.Argument[] args = null;
                    args = new Microsoft.Dexterity.Bridge.Argument[0];
                    // Runs the script resolved under "AddConstants" through WrappedScript, so the
                    // lookup is redone for this call.
                    WrappedScript.Invoke(args);
                }
                
                /// <summary>
                /// Event arguments for Invoke.
                /// </summary>
                public partial class InvokeEventArgs : ProcedureEventArgs {
                    
                    /// <summary>
                    /// Internal, so only this assembly builds these arguments. The raw argument
                    /// array is passed unchanged to ProcedureEventArgs.
                    /// </summary>
                    internal InvokeEventArgs(Microsoft.Dexterity.Bridge.Argument[] args) : 
                            base(args) {
                    }
                }
                
                /// <summary>
                /// Delegate for before invoke.
                /// </summary>
                public event InvokeEventHandler InvokeBeforeOriginal {
                    // Subscribing records the handler with AttachType.BeforeOriginal, tying it to
                    // the point before the script's own body.
                    [CodeAccessSecurityAttribute(SecurityAction.Assert, ResourceGroup=ResourceGroup.FullyTrustedResources)]
                    add {
                        AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.BeforeOriginal);
                    }
                    [CodeAccessSecurityAttribute(SecurityAction.Assert, ResourceGroup=ResourceGroup.FullyTrustedResources)]
                    remove {
                        // Removal passes only the delegate, with no attach type.
                        RemoveEventHandler(value);
                    }
                }
                
                /// <summary>
                /// Delegate for after invoke.
                /// </summary>
                public event InvokeEventHandler InvokeAfterOriginal {
                    // Differs from the before event only in registering with
                    // AttachType.AfterOriginal.
                    [CodeAccessSecurityAttribute(SecurityAction.Assert, ResourceGroup=ResourceGroup.FullyTrustedResources)]
                    add {
                        AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.AfterOriginal);
                    }
                    [CodeAccessSecurityAttribute(SecurityAction.Assert, ResourceGroup=ResourceGroup.FullyTrustedResources)]
                    remove {
                        RemoveEventHandler(value);
                    }
                }
            }
            
            /// <summary>
            /// Procedure AddConstringTemplate
            /// </summary>
            public partial class AddConstringTemplateProcedure : ProcedureBase {
                
                /// <summary>
                /// Singleton storage for the AddConstringTemplate wrapper, filled by _Instance on
                /// first read.
                /// </summary>
                private static AddConstringTemplateProcedure instance;
                
                private System.Collections.Generic.Dictionary<System.String, System.String> userProperties;
                
                private string documentation;
                
                /// <summary>
                /// Private constructor; _Instance is the only place this object is created.
                /// </summary>
                [EditorBrowsableAttribute(EditorBrowsableState.Never)]
                private AddConstringTemplateProcedure() {
                }
                
                /// <summary>
                /// Resolves "AddConstringTemplate" in the "SC_Install" procedure collection each
                /// time the script is needed.
                /// </summary>
                protected override Microsoft.Dexterity.Bridge.Script WrappedScript {
                    get {
                        return root.Dictionary.Forms["SC_Install"].Procedures["AddConstringTemplate"];
                    }
                }
                
                /// <summary>
                /// Static property to access procedure singleton instance.
                /// </summary>
                [EditorBrowsableAttribute(EditorBrowsableState.Never)]
                [System.CLSCompliant(false)]
                public static AddConstringTemplateProcedure _Instance {
                    // Creates the single wrapper on first read, then returns it unchanged.
                    get {
                        if ((instance == null)) {
                            instance = new AddConstringTemplateProcedure();
                        }
                        return instance;
                    }
                }
                
                /// <summary>
                /// User-defined properties
                /// </summary>
                public System.Collections.Generic.Dictionary<System.String, System.String> UserProperties {
                    get {
                        // Builds an empty dictionary on first read; the same object is returned
                        // from then on.
                        if ((userProperties == null)) {
                            userProperties = new System.Collections.Generic.Dictionary<System.String, System.String>();
                        }
                        return userProperties;
                    }
                }
                
                /// <summary>
                /// Package documentation for this api label.
                /// </summary>
                public string Documentation {
                    get {
                        // Yields empty text instead of null.
                        if ((documentation == null)) {
                            documentation = "";
                        }
                        return documentation;
                    }
                }
                
                /// <summary>
                /// Custom event handler delegate type for Invoke.
                /// </summary>
                public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
                
                /// <summary>
                /// Casts the stored handler to this class's own delegate type. A handler typed for
                /// a different procedure class's InvokeEventHandler is a different delegate type
                /// and would fail the cast.
                /// </summary>
                protected override void FireInvokeEvent(Microsoft.Dexterity.Bridge.Argument[] args, System.Delegate handler) {
                    InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
                    typedHandler(this, new InvokeEventArgs(args));
                }
                
                /// <summary>
                /// Invokes the body of the procedure.
                /// </summary>
                public void Invoke() {
                    // Builds an empty argument array, as for the other parameterless procedures on
                    // this form.
                    Microsoft.Dexterity.Bridge.Argument[] args = null;
                    args = new Microsoft.Dexterity.Bridge.Argument[0];
                    // The script is looked up again through WrappedScript for this call.
                    WrappedScript.Invoke(args);
                }
                
                /// <summary>
                /// Event arguments for Invoke.
                /// </summary>
                public partial class InvokeEventArgs : ProcedureEventArgs {
                    
                    internal InvokeEventArgs(Microsoft.Dexterity.Bridge.Argument[] args) : 
                            base(args) {
                    }
                }
                
                /// <summary>
                /// Delegate for before invoke.
                /// </summary>
                public event InvokeEventHandler InvokeBeforeOriginal {
                    [CodeAccessSecurityAttribute(SecurityAction.Assert, ResourceGroup=ResourceGroup.FullyTrustedResources)]
                    add {
                        // Registers the handler for the before-original point in the script's run.
                        AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.BeforeOriginal);
                    }
                    [CodeAccessSecurityAttribute(SecurityAction.Assert, ResourceGroup=ResourceGroup.FullyTrustedResources)]
                    remove {
                        // Unsubscribes by delegate alone.
                        RemoveEventHandler(value);
                    }
                }
                
                /// <summary>
                /// Delegate for after invoke.
                /// </summary>
                public event InvokeEventHandler InvokeAfterOriginal {
                    [CodeAccessSecurityAttribute(SecurityAction.Assert, ResourceGroup=ResourceGroup.FullyTrustedResources)]
                    add {
                        // Registers the handler for the after-original point.
                        AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.AfterOriginal);
                    }
                    [CodeAccessSecurityAttribute(SecurityAction.Assert, ResourceGroup=ResourceGroup.FullyTrustedResources)]
                    remove {
                        RemoveEventHandler(value);
                    }
                }
            }
            
            /// <summary>
            /// Procedure AddGroupRecords
            /// </summary>
            public partial class AddGroupRecordsProcedure : ProcedureBase {
                
                /// <summary>
                /// Singleton storage for the AddGroupRecords wrapper, set by _Instance on first
                /// read.
                /// </summary>
                private static AddGroupRecordsProcedure instance;
                
                private System.Collections.Generic.Dictionary<System.String, System.String> userProperties;
                
                private string documentation;
                
                /// <summary>
                /// Private, so _Instance is the only creator.
                /// </summary>
                [EditorBrowsableAttribute(EditorBrowsableState.Never)]
                private AddGroupRecordsProcedure() {
                }
                
                protected override Microsoft.Dexterity.Bridge.Script WrappedScript {
                    get {
                        // Looks up the script under the name "AddGroupRecords", repeating the
                        // lookup on every access.
                        return root.Dictionary.Forms["SC_Install"].Procedures["AddGroupRecords"];
                    }
                }
                
                /// <summary>
                /// Static property to access procedure singleton instance.
                /// </summary>
                [EditorBrowsableAttribute(EditorBrowsableState.Never)]
                [System.CLSCompliant(false)]
                public static AddGroupRecordsProcedure _Instance {
                    get {
                        // Creates the wrapper once; every later read returns the same object.
                        if ((instance == null)) {
                            instance = new AddGroupRecordsProcedure();
                        }
                        return instance;
                    }
                }
                
                /// <summary>
                /// User-defined properties
                /// </summary>
                public System.Collections.Generic.Dictionary<System.String, System.String> UserProperties {
                    get {
                        // Creates the shared dictionary the first time it is asked for.
                        if ((userProperties == null)) {
                            userProperties = new System.Collections.Generic.Dictionary<System.String, System.String>();
                        }
                        return userProperties;
                    }
                }
                
                /// <summary>
                /// Package documentation for this api label.
                /// </summary>
                public string Documentation {
                    get {
                        // Never returns null: an unset value becomes empty text.
                        if ((documentation == null)) {
                            documentation = "";
                        }
                        return documentation;
                    }
                }
                
                /// <summary>
                /// Custom event handler delegate type for Invoke.
                /// </summary>
                public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
                
                /// <summary>
                /// Wraps the array in a fresh InvokeEventArgs for each handler call, after casting
                /// the handler to this class's delegate type.
                /// </summary>
                protected override void FireInvokeEvent(Microsoft.Dexterity.Bridge.Argument[] args, System.Delegate handler) {
                    InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
                    typedHandler(this, new InvokeEventArgs(args));
                }
                
                /// <summary>
                /// Invokes the body of the procedure.
                /// </summary>
                public void Invoke() {
                    // Passes a zero-length array, because the procedure declares no parameters.
                    Microsoft.Dexterity.Bridge.Argument[] args = null;
                    args = new Microsoft.Dexterity.Bridge.Argument[0];
                    // Runs the script resolved by WrappedScript at the time of the call.
                    WrappedScript.Invoke(args);
                }
                
                /// <summary>
                /// Event arguments for Invoke.
                /// </summary>
                public partial class InvokeEventArgs : ProcedureEventArgs {
                    
                    internal InvokeEventArgs(Microsoft.Dexterity.Bridge.Argument[] args) : 
                            base(args) {
                    }
                }
                
                /// <summary>
                /// Delegate for before invoke.
                /// </summary>
                public event InvokeEventHandler InvokeBeforeOriginal {
                    [CodeAccessSecurityAttribute(SecurityAction.Assert, ResourceGroup=ResourceGroup.FullyTrustedResources)]
                    add {
                        // Attaches the handler before the script's own body.
                        AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.BeforeOriginal);
                    }
                    [CodeAccessSecurityAttribute(SecurityAction.Assert, ResourceGroup=ResourceGroup.FullyTrustedResources)]
                    remove {
                        RemoveEventHandler(value);
                    }
                }
                
                /// <summary>
                /// Delegate for after invoke.
                /// </summary>
                public event InvokeEventHandler InvokeAfterOriginal {
                    [CodeAccessSecurityAttribute(SecurityAction.Assert, ResourceGroup=ResourceGroup.FullyTrustedResources)]
                    add {
                        // Attaches the handler after the script's own body.
                        AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.AfterOriginal);
                    }
                    [CodeAccessSecurityAttribute(SecurityAction.Assert, ResourceGroup=ResourceGroup.FullyTrustedResources)]
                    remove {
                        RemoveEventHandler(value);
                    }
                }
            }
            
            /// <summary>
            /// Procedure AddMessages
            /// </summary>
            public partial class AddMessagesProcedure : ProcedureBase {
                
                /// <summary>
                /// Singleton storage for the AddMessages wrapper.
                /// </summary>
                private static AddMessagesProcedure instance;
                
                private System.Collections.Generic.Dictionary<System.String, System.String> userProperties;
                
                private string documentation;
                
                /// <summary>
                /// Private constructor; the object is reachable only through _Instance.
                /// </summary>
                [EditorBrowsableAttribute(EditorBrowsableState.Never)]
                private AddMessagesProcedure() {
                }
                
                protected override Microsoft.Dexterity.Bridge.Script WrappedScript {
                    get {
                        // Resolves "AddMessages" from the "SC_Install" procedure collection on
                        // each access.
                        return root.Dictionary.Forms["SC_Install"].Procedures["AddMessages"];
                    }
                }
                
                /// <summary>
                /// Static property to access procedure singleton instance.
                /// </summary>
                [EditorBrowsableAttribute(EditorBrowsableState.Never)]
                [System.CLSCompliant(false)]
                public static AddMessagesProcedure _Instance {
                    get {
                        // The first read creates the wrapper; later reads reuse it.
                        if ((instance == null)) {
                            instance = new AddMessagesProcedure();
                        }
                        return instance;
                    }
                }
                
                /// <summary>
                /// User-defined properties
                /// </summary>
                public System.Collections.Generic.Dictionary<System.String, System.String> UserProperties {
                    get {
                        // Builds the mutable dictionary on first use. Changes made through it
                        // persist on the singleton for all callers.
                        if ((userProperties == null)) {
                            userProperties = new System.Collections.Generic.Dictionary<System.String, System.String>();
                        }
                        return userProperties;
                    }
                }
                
                /// <summary>
                /// Package documentation for this api label.
                /// </summary>
                public string Documentation {
                    get {
                        // Substitutes empty text for null.
                        if ((documentation == null)) {
                            documentation = "";
                        }
                        return documentation;
                    }
                }
                
                /// <summary>
                /// Custom event handler delegate type for Invoke.
                /// </summary>
                public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
                
                protected override void FireInvokeEvent(Microsoft.Dexterity.Bridge.Argument[] args, System.Delegate handler) {
                    // The cast ties handlers to this class's delegate type. The handler runs
                    // synchronously with this singleton as sender.
                    InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
                    typedHandler(this, new InvokeEventArgs(args));
                }
                
                /// <summary>
                /// Invokes the body of the procedure.
                /// </summary>
                public void Invoke() {
                    // No parameters: the argument array is empty, never null.
                    Microsoft.Dexterity.Bridge.Argument[] args = null;
                    args = new Microsoft.Dexterity.Bridge.Argument[0];
                    // Invokes the script found through the WrappedScript lookup.
                    WrappedScript.Invoke(args);
                }
                
                /// <summary>
                /// Event arguments for Invoke.
                /// </summary>
                public partial class InvokeEventArgs : ProcedureEventArgs {
                    
                    internal InvokeEventArgs(Microsoft.Dexterity.Bridge.Argument[] args) : 
                            base(args) {
                    }
                }
                
                /// <summary>
                /// Delegate for before invoke.
                /// </summary>
                public event InvokeEventHandler InvokeBeforeOriginal {
                    [CodeAccessSecurityAttribute(SecurityAction.Assert, ResourceGroup=ResourceGroup.FullyTrustedResources)]
                    add {
                        // Records the handler with AttachType.BeforeOriginal.
                        AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.BeforeOriginal);
                    }
                    [CodeAccessSecurityAttribute(SecurityAction.Assert, ResourceGroup=ResourceGroup.FullyTrustedResources)]
                    remove {
                        // Removal supplies only the delegate, not the attach type used when adding
                        // it.
                        RemoveEventHandler(value);
                    }
                }
                
                /// <summary>
                /// Delegate for after invoke.
                /// </summary>
                public event InvokeEventHandler InvokeAfterOriginal {
                    [CodeAccessSecurityAttribute(SecurityAction.Assert, ResourceGroup=ResourceGroup.FullyTrustedResources)]
                    add {
                        // Records the handler with AttachType.AfterOriginal.
                        AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.AfterOriginal);
                    }
                    [CodeAccessSecurityAttribute(SecurityAction.Assert, ResourceGroup=ResourceGroup.FullyTrustedResources)]
                    remove {
                        RemoveEventHandler(value);
                    }
                }
            }
            
            /// <summary>
            /// Procedure AddNodeRecords
            /// </summary>
            public partial class AddNodeRecordsProcedure : ProcedureBase {
                
                /// <summary>
                /// Singleton storage for the AddNodeRecords wrapper.
                /// </summary>
                private static AddNodeRecordsProcedure instance;
                
                private System.Collections.Generic.Dictionary<System.String, System.String> userProperties;
                
                private string documentation;
                
                /// <summary>
                /// Private constructor, used only by _Instance.
                /// </summary>
                [EditorBrowsableAttribute(EditorBrowsableState.Never)]
                private AddNodeRecordsProcedure() {
                }
                
                protected override Microsoft.Dexterity.Bridge.Script WrappedScript {
                    get {
                        // Resolves "AddNodeRecords" by name on every access, so the form's
                        // procedure collection must hold that exact key whenever Invoke runs or a
                        // handler is added.
                        return root.Dictionary.Forms["SC_Install"].Procedures["AddNodeRecords"];
                    }
                }
                
                /// <summary>
                /// Static property to access procedure singleton instance.
                /// </summary>
                [EditorBrowsableAttribute(EditorBrowsableState.Never)]
                [System.CLSCompliant(false)]
                public static AddNodeRecordsProcedure _Instance {
                    get {
                        // Creates the wrapper on first read and returns it from then on.
                        if ((instance == null)) {
                            instance = new AddNodeRecordsProcedure();
                        }
                        return instance;
                    }
                }
                
                /// <summary>
                /// User-defined properties
                /// </summary>
                public System.Collections.Generic.Dictionary<System.String, System.String> UserProperties {
                    get {
                        // Hands out one shared dictionary, created empty on first read.
                        if ((userProperties == null)) {
                            userProperties = new System.Collections.Generic.Dictionary<System.String, System.String>();
                        }
                        return userProperties;
                    }
                }
                
                /// <summary>
                /// Package documentation for this api label.
                /// </summary>
                public string Documentation {
                    get {
                        // Returns empty text rather than null.
                        if ((documentation == null)) {
                            documentation = "";
                        }
                        return documentation;
                    }
                }
                
                /// <summary>
                /// Custom event handler delegate type for Invoke.
                /// </summary>
                public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
                
                protected override void FireInvokeEvent(Microsoft.Dexterity.Bridge.Argument[] args, System.Delegate handler) {
                    // Casts the delegate to this class's handler type and calls it with a new
                    // InvokeEventArgs around the arguments.
                    InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
                    typedHandler(this, new InvokeEventArgs(args));
                }
                
                /// <summary>
                /// Invokes the body of the procedure.
                /// </summary>
                public void Invoke() {
                    // Supplies a zero-length argument array, since the procedure takes no
                    // parameters.
                    Microsoft.Dexterity.Bridge.Argument[] args = null;
                    args = new Microsoft.Dexterity.Bridge.Argument[0];
                    // Runs the script resolved through WrappedScript.
                    WrappedScript.Invoke(args);
                }
                
                /// <summary>
                /// Event arguments for Invoke.
                /// </summary>
                public partial class InvokeEventArgs : ProcedureEventArgs {
                    
                    internal InvokeEventArgs(Microsoft.Dexterity.Bridge.Argument[] args) : 
                            base(args) {
                    }
                }
                
                /// <summary>
                /// Delegate for before invoke.
                /// </summary>
                public event InvokeEventHandler InvokeBeforeOriginal {
                    [CodeAccessSecurityAttribute(SecurityAction.Assert, ResourceGroup=ResourceGroup.FullyTrustedResources)]
                    add {
                        // Handler attached before the script's own body.
                        AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.BeforeOriginal);
                    }
                    [CodeAccessSecurityAttribute(SecurityAction.Assert, ResourceGroup=ResourceGroup.FullyTrustedResources)]
                    remove {
                        RemoveEventHandler(value);
                    }
                }
                
                /// <summary>
                /// Delegate for after invoke.
                /// </summary>
                public event InvokeEventHandler InvokeAfterOriginal {
                    [CodeAccessSecurityAttribute(SecurityAction.Assert, ResourceGroup=ResourceGroup.FullyTrustedResources)]
                    add {
                        // Handler attached after the script's own body.
                        AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.AfterOriginal);
                    }
                    [CodeAccessSecurityAttribute(SecurityAction.Assert, ResourceGroup=ResourceGroup.FullyTrustedResources)]
                    remove {
                        RemoveEventHandler(value);
                    }
                }
            }
            
            /// <summary>
            /// Procedure AddNodeTypeRecords
            /// </summary>
            public partial class AddNodeTypeRecordsProcedure : ProcedureBase {
                
                /// <summary>
                /// Singleton storage for the AddNodeTypeRecords wrapper.
                /// </summary>
                private static AddNodeTypeRecordsProcedure instance;
                
                /// <summary>
                /// Shared user-property dictionary field, following the same pattern as the other
                /// procedure classes.
                /// </summary>
                private System.Collections.Generic.Dictionary<System.String, System.String> userProperties;
                
                /// <summary>
                /// Backing value for the documentation text.
                /// </summary>
                private string documentation;
                
                /// <summary>
                /// Delegate for before invoke.
                /// </summary>
                public event InvokeEventHandler InvokeBeforeOriginal {
                    // Subscribing attaches the handler with AttachType.BeforeOriginal, as in the
                    // other procedure classes on this form.
                    [CodeAccessSecurityAttribute(SecurityAction.Assert, ResourceGroup=ResourceGroup.FullyTrustedResources)]
                    add {
                        AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.BeforeOriginal);
                    }
                    [CodeAccessSecurityAttribute(SecurityAction.Assert, ResourceGroup=ResourceGroup.FullyTrustedResources)]
                    remove {
                        // Removal passes only the delegate, with no attach type.
                        RemoveEventHandler(value);
                    }
                }
            }
        }
    }
}
