/*
 * Exposes the Dexterity form "SC_Open" to .NET code through proxy objects: a lazily created form
 * singleton, its Progress window with three string fields, and three procedure wrappers reached
 * through Procedures. Each wrapper looks up its script by name in root.Dictionary whenever
 * WrappedScript is read, packs typed fields into an Argument array in fixed positional order and
 * invokes the script. Handlers attached through InvokeBeforeOriginal or InvokeAfterOriginal get
 * those same arguments converted back to typed values by the wrapper's own InvokeEventArgs.
 * Dispose removes the form from the dictionary's form collection and clears the static instance,
 * so the next Instance read builds a new proxy.
 */
using Microsoft.Dexterity.Bridge;
using System;
using System.Collections.Generic;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
    /// <summary>
    /// Proxy for the "SC_Open" form resource; callers obtain it only through Instance, because the
    /// constructor is protected.
    /// </summary>
    [OriginalName("SC_Open")]
    public class ScOpenForm : FormProxy, IDisposable {
        /// <summary>
        /// Shared by all callers: Instance creates it on first read, and Dispose sets it back to
        /// null.
        /// </summary>
        private static ScOpenForm instance;
        /// <summary>
        /// Guards Dispose so the form is removed from the collection at most once per proxy.
        /// </summary>
        private bool disposed = false;
        /// <summary>
        /// Created on first read of Progress and kept for the life of this proxy; a proxy built
        /// after Dispose starts with its own null field.
        /// </summary>
        private ScOpenForm.ProgressWindow _Progress;

        /// <summary>
        /// Passes true so the cleanup branch in Dispose(bool) runs.
        /// </summary>
        public void Dispose() {
            Dispose(true);
        }

        /// <summary>
        /// Does nothing when managedResources is false; when true, the first call removes the form
        /// and resets state, and any later call finds Disposed_ set and returns without touching
        /// the collection.
        /// </summary>
        protected virtual void Dispose(bool managedResources) {
            if (!managedResources)
                return;

            if (!Disposed_) {
                // The form is looked up again by name for removal rather than through a stored
                // reference, so this removes whatever entry the collection holds under "SC_Open"
                // at that moment.
                root.Dictionary.Forms.Remove(root.Dictionary.Forms["SC_Open"]);

                Disposed_ = true;
                // Clearing the static field makes the next Instance read construct a fresh
                // ScOpenForm instead of returning this disposed one.
                instance = null;
            }
        }

        /// <summary>
        /// The four collection objects are created once per form proxy; only FormProcedures has
        /// members, and those return static singletons that do not depend on this proxy.
        /// </summary>
        private ScOpenForm.FormProcedures procedures = new ScOpenForm.FormProcedures();
        private ScOpenForm.FormFunctions functions = new ScOpenForm.FormFunctions();
        private ScOpenForm.FormTables tables = new ScOpenForm.FormTables();
        private ScOpenForm.FormCommands commands = new ScOpenForm.FormCommands();

        public ScOpenForm.FormProcedures Procedures { get { return procedures; } }

        public ScOpenForm.FormFunctions Functions { get { return functions; } }

        public ScOpenForm.FormTables Tables { get { return tables; } }

        public ScOpenForm.FormCommands Commands { get { return commands; } }

        /// <summary>
        /// Binds the base FormProxy to the form resource fetched by name at construction time.
        /// </summary>
        protected ScOpenForm() : base(root.Dictionary.Forms["SC_Open"]) { }

        /// <summary>
        /// Returns the cached proxy, constructing it on first access or after Dispose has nulled
        /// the field.
        /// </summary>
        internal static ScOpenForm Instance {
            get {
                if (instance == null) {
                    instance = new ScOpenForm();
                }

                return instance;
            }
        }

        /// <summary>
        /// Private accessor over the disposed field, read and written only by Dispose(bool).
        /// </summary>
        private bool Disposed_ { get { return disposed; } set { disposed = value; } }

        /// <summary>
        /// Lazily creates the ProgressWindow proxy on first read and returns the same object on
        /// every later read from this form proxy.
        /// </summary>
        [OriginalName("Progress")]
        public ScOpenForm.ProgressWindow Progress {
            get {
                if (_Progress == null) {
                    _Progress = new ScOpenForm.ProgressWindow();
                }

                return _Progress;
            }
        }

        /// <summary>
        /// Proxy for the form's "Progress" window; the constructor is protected internal, so code
        /// outside the assembly reaches it through ScOpenForm.Progress.
        /// </summary>
        [OriginalName("Progress")]
        public class ProgressWindow : WindowProxy {
            protected internal ProgressWindow() : base(root.Dictionary.Forms["SC_Open"].Windows["Progress"]) { }            

            /// <summary>
            /// Each field property walks form, window and field names on every read and casts the
            /// result; if the resolved field is not a FieldWithEvents&lt;String&gt;, the cast
            /// throws InvalidCastException.
            /// </summary>
            [OriginalName("(L) Status String[1]")]
            public FieldWithEvents<String> LocalStatusString1 { get { return (FieldWithEvents<String>)root.Dictionary.Forms["SC_Open"].Windows["Progress"].Fields["(L) Status String[1]"]; } }            

            [OriginalName("(L) Status String[2]")]
            public FieldWithEvents<String> LocalStatusString2 { get { return (FieldWithEvents<String>)root.Dictionary.Forms["SC_Open"].Windows["Progress"].Fields["(L) Status String[2]"]; } }            

            /// <summary>
            /// Exposed as a string field like the two status strings, not as a numeric type.
            /// </summary>
            [OriginalName("(L) Row")]
            public FieldWithEvents<String> LocalRow { get { return (FieldWithEvents<String>)root.Dictionary.Forms["SC_Open"].Windows["Progress"].Fields["(L) Row"]; } }
        }

        /// <summary>
        /// Wrapper for the form-level script "CopyListViewToTemp"; it is a static singleton of its
        /// own, so it outlives Dispose of the form proxy and is shared by every ScOpenForm
        /// instance.
        /// </summary>
        public class CopyListViewToTempProcedure : ProcedureBase {
            /// <summary>
            /// Resolved by name on each read, so Invoke and event attachment always use the script
            /// currently registered under this form and procedure name.
            /// </summary>
            protected override Script WrappedScript {
                get {
                    return root.Dictionary.Forms["SC_Open"].Procedures["CopyListViewToTemp"];
                }
            }

            /// <summary>
            /// Set on first read of _Instance and never cleared in this class.
            /// </summary>
            private static ScOpenForm.CopyListViewToTempProcedure instance;
            private Dictionary<string, string> userProperties;
            private string documentation;

            /// <summary>
            /// Private so that _Instance is the only way to get a wrapper.
            /// </summary>
            private CopyListViewToTempProcedure() { }

            [CLSCompliant(false)]
            public static ScOpenForm.CopyListViewToTempProcedure _Instance {
                get {
                    if (instance == null) {
                        instance = new ScOpenForm.CopyListViewToTempProcedure();
                    }
                    return instance;
                }
            }

            /// <summary>
            /// Created empty on first read; entries persist for the life of the singleton because
            /// the wrapper itself is never recreated.
            /// </summary>
            public Dictionary<string, string> UserProperties {
                get {
                    if (userProperties == null) {
                        userProperties = new Dictionary<string, string>();
                    }
                    
                    return userProperties;
                }
            }

            /// <summary>
            /// Returns an empty string instead of null, since the field is only ever assigned here.
            /// </summary>
            public String Documentation { get { if (documentation == null) { documentation = ""; } return documentation; } }

            /// <summary>
            /// Before handlers are registered with AttachType.Before and After handlers with
            /// AttachType.After; removal goes through the same RemoveEventHandler call for both.
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal { add { AddEventHandler(value, AttachType.Before); } remove { RemoveEventHandler(value); } }

            public event InvokeEventHandler InvokeAfterOriginal { add { AddEventHandler(value, AttachType.After); ; } remove { RemoveEventHandler(value); } }

            /// <summary>
            /// Called once per registered handler; it casts the stored delegate to this wrapper's
            /// handler type and builds a new InvokeEventArgs from the raw arguments for each call.
            /// </summary>
            protected override void FireInvokeEvent(Argument[] args, Delegate handler) {
                InvokeEventHandler eventHandler = (InvokeEventHandler)handler;
                eventHandler(this, new InvokeEventArgs(args));
            }

            /// <summary>
            /// Arguments are placed by position, so index 0 to 3 must match the script's parameter
            /// order: product, form name, window name, list view name.
            /// </summary>
            public void Invoke(FieldReadOnly<short> IiProduct, FieldReadOnly<String> IsFormName, FieldReadOnly<String> IsWindowName, FieldReadOnly<String> IsListviewName) {
                Argument[] arguments = new Argument[4];
                arguments[0] = PrimitiveToArgument(IiProduct);
                arguments[1] = PrimitiveToArgument(IsFormName);
                arguments[2] = PrimitiveToArgument(IsWindowName);
                arguments[3] = PrimitiveToArgument(IsListviewName);
                
                WrappedScript.Invoke(arguments);
            }

            /// <summary>
            /// Converts each raw argument with Convert.ChangeType; a value that cannot be converted
            /// throws, for example an integer 40000 headed for Int16 raises OverflowException.
            /// </summary>
            public class InvokeEventArgs : ProcedureEventArgs {
                private Int16 _IiProduct;
                private String _IsFormName;
                private String _IsWindowName;
                private String _IsListviewName;
                
                internal InvokeEventArgs(Argument[] args) : base(args) {
                    _IiProduct = (Int16)Convert.ChangeType(args[0].Value, typeof(Int16));
                    _IsFormName = (String)Convert.ChangeType(args[1].Value, typeof(String));
                    _IsWindowName = (String)Convert.ChangeType(args[2].Value, typeof(String));
                    _IsListviewName = (String)Convert.ChangeType(args[3].Value, typeof(String));
                }
                
                /// <summary>
                /// The inParam numbers are one-based while args is zero-based: inParam1 comes from
                /// args[0], inParam4 from args[3].
                /// </summary>
                public virtual short inParam1 { get { return _IiProduct; } }

                public virtual String inParam2 { get { return _IsFormName; } }

                public virtual String inParam3 { get { return _IsWindowName; } }

                public virtual String inParam4 { get { return _IsListviewName; } }
            }

            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
        }

        /// <summary>
        /// Wrapper for "OpenSmartConnectForListView"; it follows the same singleton, lookup and
        /// event pattern as CopyListViewToTempProcedure but passes thirteen arguments.
        /// </summary>
        public class OpenSmartConnectForListViewProcedure : ProcedureBase {
            protected override Script WrappedScript {
                get {
                    return root.Dictionary.Forms["SC_Open"].Procedures["OpenSmartConnectForListView"];
                }
            }

            private static ScOpenForm.OpenSmartConnectForListViewProcedure instance;
            private Dictionary<string, string> userProperties;
            private string documentation;

            private OpenSmartConnectForListViewProcedure() { }

            [CLSCompliant(false)]
            public static ScOpenForm.OpenSmartConnectForListViewProcedure _Instance {
                get {
                    if (instance == null) {
                        instance = new ScOpenForm.OpenSmartConnectForListViewProcedure();
                    }
                    return instance;
                }
            }

            public Dictionary<string, string> UserProperties {
                get {
                    if (userProperties == null) {
                        userProperties = new Dictionary<string, string>();
                    }
                    
                    return userProperties;
                }
            }

            public String Documentation { get { if (documentation == null) { documentation = ""; } return documentation; } }

            public event InvokeEventHandler InvokeBeforeOriginal { add { AddEventHandler(value, AttachType.Before); } remove { RemoveEventHandler(value); } }

            public event InvokeEventHandler InvokeAfterOriginal { add { AddEventHandler(value, AttachType.After); ; } remove { RemoveEventHandler(value); } }

            protected override void FireInvokeEvent(Argument[] args, Delegate handler) {
                InvokeEventHandler eventHandler = (InvokeEventHandler)handler;
                eventHandler(this, new InvokeEventArgs(args));
            }

            /// <summary>
            /// The four leading arguments match CopyListViewToTemp's order; then come source type,
            /// description, node name, dictionary id, list id, two ODBC values, SQL text and
            /// command. Parameters prefixed Ii map to short, Il to int, and Is or It to String.
            /// </summary>
            public void Invoke(FieldReadOnly<short> IiProduct, FieldReadOnly<String> IsFormName, FieldReadOnly<String> IsWindowName, FieldReadOnly<String> IsListviewName, FieldReadOnly<short> IiSourceType, FieldReadOnly<String> IsSourceDescription, FieldReadOnly<String> IsNodeName, FieldReadOnly<short> IiSmartlistDictId, FieldReadOnly<int> IlSmartlistId, FieldReadOnly<int> IlOdbcNumber, FieldReadOnly<int> IlOdbcDatasource, FieldReadOnly<String> ItSql, FieldReadOnly<short> IiSmartlistCommand) {
                // The array length must equal the number of indices filled below, 0 through 12, or
                // the script receives a null argument slot.
                Argument[] arguments = new Argument[13];
                arguments[0] = PrimitiveToArgument(IiProduct);
                arguments[1] = PrimitiveToArgument(IsFormName);
                arguments[2] = PrimitiveToArgument(IsWindowName);
                arguments[3] = PrimitiveToArgument(IsListviewName);
                arguments[4] = PrimitiveToArgument(IiSourceType);
                arguments[5] = PrimitiveToArgument(IsSourceDescription);
                arguments[6] = PrimitiveToArgument(IsNodeName);
                arguments[7] = PrimitiveToArgument(IiSmartlistDictId);
                arguments[8] = PrimitiveToArgument(IlSmartlistId);
                arguments[9] = PrimitiveToArgument(IlOdbcNumber);
                arguments[10] = PrimitiveToArgument(IlOdbcDatasource);
                arguments[11] = PrimitiveToArgument(ItSql);
                arguments[12] = PrimitiveToArgument(IiSmartlistCommand);
                
                WrappedScript.Invoke(arguments);
            }

            public class InvokeEventArgs : ProcedureEventArgs {
                private Int16 _IiProduct;
                private String _IsFormName;
                private String _IsWindowName;
                private String _IsListviewName;
                private Int16 _IiSourceType;
                private String _IsSourceDescription;
                private String _IsNodeName;
                private Int16 _IiSmartlistDictId;
                private Int32 _IlSmartlistId;
                private Int32 _IlOdbcNumber;
                private Int32 _IlOdbcDatasource;
                private String _ItSql;
                private Int16 _IiSmartlistCommand;
                
                /// <summary>
                /// The conversion types mirror the Invoke parameter types index for index; a
                /// mismatch would throw here while handlers are being fired.
                /// </summary>
                internal InvokeEventArgs(Argument[] args) : base(args) {
                    _IiProduct = (Int16)Convert.ChangeType(args[0].Value, typeof(Int16));
                    _IsFormName = (String)Convert.ChangeType(args[1].Value, typeof(String));
                    _IsWindowName = (String)Convert.ChangeType(args[2].Value, typeof(String));
                    _IsListviewName = (String)Convert.ChangeType(args[3].Value, typeof(String));
                    _IiSourceType = (Int16)Convert.ChangeType(args[4].Value, typeof(Int16));
                    _IsSourceDescription = (String)Convert.ChangeType(args[5].Value, typeof(String));
                    _IsNodeName = (String)Convert.ChangeType(args[6].Value, typeof(String));
                    _IiSmartlistDictId = (Int16)Convert.ChangeType(args[7].Value, typeof(Int16));
                    _IlSmartlistId = (Int32)Convert.ChangeType(args[8].Value, typeof(Int32));
                    _IlOdbcNumber = (Int32)Convert.ChangeType(args[9].Value, typeof(Int32));
                    _IlOdbcDatasource = (Int32)Convert.ChangeType(args[10].Value, typeof(Int32));
                    _ItSql = (String)Convert.ChangeType(args[11].Value, typeof(String));
                    _IiSmartlistCommand = (Int16)Convert.ChangeType(args[12].Value, typeof(Int16));
                }
                
                /// <summary>
                /// As in the other wrapper, inParamN reads args[N-1]: inParam9 is the Int32 from
                /// args[8], inParam12 the SQL string from args[11].
                /// </summary>
                public virtual short inParam1 { get { return _IiProduct; } }

                public virtual String inParam2 { get { return _IsFormName; } }

                public virtual String inParam3 { get { return _IsWindowName; } }

                public virtual String inParam4 { get { return _IsListviewName; } }

                public virtual short inParam5 { get { return _IiSourceType; } }

                public virtual String inParam6 { get { return _IsSourceDescription; } }

                public virtual String inParam7 { get { return _IsNodeName; } }

                public virtual short inParam8 { get { return _IiSmartlistDictId; } }

                public virtual int inParam9 { get { return _IlSmartlistId; } }

                public virtual int inParam10 { get { return _IlOdbcNumber; } }

                public virtual int inParam11 { get { return _IlOdbcDatasource; } }

                public virtual String inParam12 { get { return _ItSql; } }

                public virtual short inParam13 { get { return _IiSmartlistCommand; } }
            }

            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
        }

        /// <summary>
        /// Wrapper for "TransferRecordsToSmartConnect", a script that takes no parameters; it
        /// follows the same singleton and event pattern as the other two.
        /// </summary>
        public class TransferRecordsToSmartConnectProcedure : ProcedureBase {
            protected override Script WrappedScript {
                get {
                    return root.Dictionary.Forms["SC_Open"].Procedures["TransferRecordsToSmartConnect"];
                }
            }

            private static ScOpenForm.TransferRecordsToSmartConnectProcedure instance;
            private Dictionary<string, string> userProperties;
            private string documentation;

            private TransferRecordsToSmartConnectProcedure() { }

            [CLSCompliant(false)]
            public static ScOpenForm.TransferRecordsToSmartConnectProcedure _Instance {
                get {
                    if (instance == null) {
                        instance = new ScOpenForm.TransferRecordsToSmartConnectProcedure();
                    }
                    return instance;
                }
            }

            public Dictionary<string, string> UserProperties {
                get {
                    if (userProperties == null) {
                        userProperties = new Dictionary<string, string>();
                    }
                    
                    return userProperties;
                }
            }

            public String Documentation { get { if (documentation == null) { documentation = ""; } return documentation; } }

            public event InvokeEventHandler InvokeBeforeOriginal { add { AddEventHandler(value, AttachType.Before); } remove { RemoveEventHandler(value); } }

            public event InvokeEventHandler InvokeAfterOriginal { add { AddEventHandler(value, AttachType.After); ; } remove { RemoveEventHandler(value); } }

            protected override void FireInvokeEvent(Argument[] args, Delegate handler) {
                InvokeEventHandler eventHandler = (InvokeEventHandler)handler;
                eventHandler(this, new InvokeEventArgs(args));
            }

            public void Invoke() {
                // An empty array, not null, is passed so the script call still receives a valid
                // argument list.
                Argument[] arguments = new Argument[0];
                
                WrappedScript.Invoke(arguments);
            }

            /// <summary>
            /// Holds no typed values, because the script has no parameters; the raw array still
            /// goes to the base class.
            /// </summary>
            public class InvokeEventArgs : ProcedureEventArgs {
                
                internal InvokeEventArgs(Argument[] args) : base(args) {
                }
            }

            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
        }

        /// <summary>
        /// Every property hands back the static singleton of its wrapper, so two different form
        /// proxies return the same procedure objects and share their event handlers.
        /// </summary>
        public class FormProcedures {
            protected internal FormProcedures() { }

            [OriginalName("CopyListViewToTemp")]
            public ScOpenForm.CopyListViewToTempProcedure CopyListViewToTemp { get { return ScOpenForm.CopyListViewToTempProcedure._Instance; } }

            [OriginalName("OpenSmartConnectForListView")]
            public ScOpenForm.OpenSmartConnectForListViewProcedure OpenSmartConnectForListView { get { return ScOpenForm.OpenSmartConnectForListViewProcedure._Instance; } }

            [OriginalName("TransferRecordsToSmartConnect")]
            public ScOpenForm.TransferRecordsToSmartConnectProcedure TransferRecordsToSmartConnect { get { return ScOpenForm.TransferRecordsToSmartConnectProcedure._Instance; } }
        }

        /// <summary>
        /// FormFunctions, FormTables and FormCommands define no members and exist only so the form
        /// exposes all four collection properties.
        /// </summary>
        public class FormFunctions {
            protected internal FormFunctions() { }
        }

        public class FormTables {
            protected internal FormTables() { }
        }

        public class FormCommands {
            protected internal FormCommands() { }
        }
    }
}
