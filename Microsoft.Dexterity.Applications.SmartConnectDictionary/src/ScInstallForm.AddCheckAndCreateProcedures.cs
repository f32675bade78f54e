/*
 * Wraps procedures of the "SC_Install" form as typed .NET classes, so that managed code can run
 * each procedure and attach handlers around it. Each wrapper is created lazily through its static
 * _Instance property. It finds its script by form and procedure name and packs the caller's values
 * into an Argument array before invoking it. Event handlers are stored by ProcedureBase, which
 * later hands them back to FireInvokeEvent, where the raw arguments are wrapped in a typed
 * InvokeEventArgs. In the CreateProcsMaster wrappers, the connection value can be changed by the
 * script or by a handler, and it is copied back to the caller after the call.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    using Microsoft.Dexterity.Bridge;
    using System;
    using System.Collections.Generic;

    public partial class ScInstallForm : FormProxy, IDisposable
    {
        public partial class AddNodeTypeRecordsProcedure : ProcedureBase
        {
            /// <summary>
            /// Handlers added through this event are registered with AttachType.After, so they are
            /// attached to the point after the wrapped script rather than before it.
            /// </summary>
            public event ScInstallForm.AddNodeTypeRecordsProcedure.InvokeEventHandler InvokeAfterOriginal
            {
                add
                {
                    // ProcedureBase keeps the delegate. When the script runs, the same delegate
                    // comes back through FireInvokeEvent below, which is why its type must be
                    // InvokeEventHandler.
                    base.AddEventHandler(value, AttachType.After);
                }
                remove
                {
                    // Removal passes only the delegate and no AttachType, so the attach point
                    // chosen when adding is not needed to detach the handler.
                    base.RemoveEventHandler(value);
                }
            }

            /// <summary>
            /// The constructor is private, so outside this class the only way to get a wrapper is
            /// _Instance, and callers share one object.
            /// </summary>
            private AddNodeTypeRecordsProcedure()
            {
            }

            /// <summary>
            /// The script is found by name on every read of this property and is never cached:
            /// first the form "SC_Install", then its procedure "AddNodeTypeRecords". Each call
            /// therefore sees whatever the dictionary holds at that moment.
            /// </summary>
            protected override Script WrappedScript => 
                root.Dictionary.Forms["SC_Install"].Procedures["AddNodeTypeRecords"];

            /// <summary>
            /// Identifiers that start with an underscore, as in _Instance, are not CLS compliant,
            /// and the attribute marks the property that way.
            /// </summary>
            [CLSCompliant(false)]
            public static ScInstallForm.AddNodeTypeRecordsProcedure _Instance
            {
                get
                {
                    // The first read creates the wrapper and later reads return the same object,
                    // so handlers attached through one caller's reference are the ones that fire
                    // for every caller.
                    if (ScInstallForm.AddNodeTypeRecordsProcedure.instance == null)
                    {
                        ScInstallForm.AddNodeTypeRecordsProcedure.instance = new ScInstallForm.AddNodeTypeRecordsProcedure();
                    }
                    return ScInstallForm.AddNodeTypeRecordsProcedure.instance;
                }
            }

            /// <summary>
            /// Created on first read, so the getter never returns null and callers can add entries
            /// at once. Because _Instance keeps a single wrapper, all callers see this same
            /// dictionary.
            /// </summary>
            public Dictionary<string, string> UserProperties
            {
                get
                {
                    if (this.userProperties == null)
                    {
                        this.userProperties = new Dictionary<string, string>();
                    }
                    return this.userProperties;
                }
            }

            /// <summary>
            /// Returns an empty string rather than null while nothing has been stored, and keeps
            /// that empty string in the backing field so later reads skip the check.
            /// </summary>
            public string Documentation
            {
                get
                {
                    if (this.documentation == null)
                    {
                        this.documentation = "";
                    }
                    return this.documentation;
                }
            }

            /// <summary>
            /// ProcedureBase supplies the raw arguments and one stored handler. The cast to this
            /// class's own delegate type succeeds because the events only accept
            /// InvokeEventHandler; a delegate of another type would throw InvalidCastException
            /// here.
            /// </summary>
            protected override void FireInvokeEvent(Argument[] args, Delegate handler)
            {
                ((ScInstallForm.AddNodeTypeRecordsProcedure.InvokeEventHandler) handler)(this, new ScInstallForm.AddNodeTypeRecordsProcedure.InvokeEventArgs(args));
            }

            public void Invoke()
            {
                // The array is empty because this procedure takes no parameters. Passing any
                // elements would not match the script's signature.
                Argument[] argumentArray = new Argument[0];
                // Nothing is returned to the caller. Handlers attached through the events above
                // are the only hook into the call.
                this.WrappedScript.Invoke(argumentArray, InvokeOptions.None);
            }

            /// <summary>
            /// This procedure has no parameters, so these event arguments add no typed accessors to
            /// what ProcedureEventArgs already carries.
            /// </summary>
            public class InvokeEventArgs : ProcedureEventArgs
            {
                /// <summary>
                /// Internal, so only code in this assembly, such as FireInvokeEvent, builds these
                /// arguments.
                /// </summary>
                internal InvokeEventArgs(Argument[] args) : base(args)
                {
                }
            }

            /// <summary>
            /// sender receives the wrapper itself, because FireInvokeEvent passes this.
            /// </summary>
            public delegate void InvokeEventHandler(object sender, ScInstallForm.AddNodeTypeRecordsProcedure.InvokeEventArgs e);
        }

        /// <summary>
        /// Follows the same pattern as AddNodeTypeRecordsProcedure for the "AddParameterRecords"
        /// procedure, which takes no arguments, and exposes both a Before and an After event.
        /// </summary>
        public class AddParameterRecordsProcedure : ProcedureBase
        {
            /// <summary>
            /// Static, so one wrapper is held for the whole AppDomain once _Instance has been read.
            /// It stays null until then.
            /// </summary>
            private static ScInstallForm.AddParameterRecordsProcedure instance;
            /// <summary>
            /// Backing store for UserProperties, which fills it on first access.
            /// </summary>
            private Dictionary<string, string> userProperties;
            /// <summary>
            /// Backing store for Documentation. While it is null, the getter replaces it with an
            /// empty string.
            /// </summary>
            private string documentation;

            /// <summary>
            /// Registered with AttachType.Before, so these handlers are tied to the point before
            /// the script runs. This is the counterpart of InvokeAfterOriginal below.
            /// </summary>
            public event ScInstallForm.AddParameterRecordsProcedure.InvokeEventHandler InvokeBeforeOriginal
            {
                add
                {
                    // The attach point is recorded with the delegate. The same handler added
                    // through both events is therefore stored twice, once per attach point.
                    base.AddEventHandler(value, AttachType.Before);
                }
                remove
                {
                    // Detaches by delegate alone, the same as the After event's remove accessor.
                    base.RemoveEventHandler(value);
                }
            }

            /// <summary>
            /// Same registration as the Before event, except that AttachType.After ties the handler
            /// to the point after the script.
            /// </summary>
            public event ScInstallForm.AddParameterRecordsProcedure.InvokeEventHandler InvokeAfterOriginal
            {
                add
                {
                    base.AddEventHandler(value, AttachType.After);
                }
                remove
                {
                    base.RemoveEventHandler(value);
                }
            }

            /// <summary>
            /// Private, so that _Instance alone creates the shared wrapper.
            /// </summary>
            private AddParameterRecordsProcedure()
            {
            }

            /// <summary>
            /// The procedure name "AddParameterRecords" must match the dictionary entry exactly,
            /// because the lookup is by string on each access.
            /// </summary>
            protected override Script WrappedScript =>
                root.Dictionary.Forms["SC_Install"].Procedures["AddParameterRecords"];

            /// <summary>
            /// Marked non-CLS-compliant because of the leading underscore in the property name.
            /// </summary>
            [CLSCompliant(false)]
            public static ScInstallForm.AddParameterRecordsProcedure _Instance
            {
                get
                {
                    // The null check is what makes creation lazy. Until this line runs, the static
                    // field above stays null.
                    if (ScInstallForm.AddParameterRecordsProcedure.instance == null)
                    {
                        ScInstallForm.AddParameterRecordsProcedure.instance = new ScInstallForm.AddParameterRecordsProcedure();
                    }
                    return ScInstallForm.AddParameterRecordsProcedure.instance;
                }
            }

            /// <summary>
            /// Each wrapper owns its own dictionary. Entries added here do not appear in another
            /// procedure's UserProperties.
            /// </summary>
            public Dictionary<string, string> UserProperties
            {
                get
                {
                    if (this.userProperties == null)
                    {
                        this.userProperties = new Dictionary<string, string>();
                    }
                    return this.userProperties;
                }
            }

            /// <summary>
            /// Same empty-string fallback as the other wrappers, so callers can use the result
            /// without a null check.
            /// </summary>
            public string Documentation
            {
                get
                {
                    if (this.documentation == null)
                    {
                        this.documentation = "";
                    }
                    return this.documentation;
                }
            }

            /// <summary>
            /// Converts ProcedureBase's untyped callback into a call on this class's
            /// InvokeEventHandler, carrying an empty-parameter InvokeEventArgs.
            /// </summary>
            protected override void FireInvokeEvent(Argument[] args, Delegate handler)
            {
                ((ScInstallForm.AddParameterRecordsProcedure.InvokeEventHandler) handler)(this, new ScInstallForm.AddParameterRecordsProcedure.InvokeEventArgs(args));
            }

            /// <summary>
            /// The call takes no input and produces no output. The script is resolved through
            /// WrappedScript at the moment of the call.
            /// </summary>
            public void Invoke()
            {
                Argument[] argumentArray = new Argument[0];
                this.WrappedScript.Invoke(argumentArray, InvokeOptions.None);
            }

            /// <summary>
            /// Holds no fields of its own, because the procedure has no arguments to expose.
            /// </summary>
            public class InvokeEventArgs : ProcedureEventArgs
            {
                internal InvokeEventArgs(Argument[] args) : base(args)
                {
                }
            }

            /// <summary>
            /// Handlers receive the wrapper as sender and the wrapped arguments as e.
            /// </summary>
            public delegate void InvokeEventHandler(object sender, ScInstallForm.AddParameterRecordsProcedure.InvokeEventArgs e);
        }

        /// <summary>
        /// Wrapper for "AddTextToFile", the only procedure in this file that takes input values: a
        /// short and a string.
        /// </summary>
        public class AddTextToFileProcedure : ProcedureBase
        {
            /// <summary>
            /// Shared lazily created instance, filled by _Instance.
            /// </summary>
            private static ScInstallForm.AddTextToFileProcedure instance;
            private Dictionary<string, string> userProperties;
            private string documentation;

            /// <summary>
            /// Before-handlers receive the file id and text through InvokeEventArgs before the
            /// script uses them.
            /// </summary>
            public event ScInstallForm.AddTextToFileProcedure.InvokeEventHandler InvokeBeforeOriginal
            {
                add
                {
                    base.AddEventHandler(value, AttachType.Before);
                }
                remove
                {
                    base.RemoveEventHandler(value);
                }
            }

            /// <summary>
            /// After-handlers receive the same two arguments, read back from the argument array
            /// once the script has run.
            /// </summary>
            public event ScInstallForm.AddTextToFileProcedure.InvokeEventHandler InvokeAfterOriginal
            {
                add
                {
                    base.AddEventHandler(value, AttachType.After);
                }
                remove
                {
                    base.RemoveEventHandler(value);
                }
            }

            /// <summary>
            /// Private constructor, so the single shared instance comes only from _Instance.
            /// </summary>
            private AddTextToFileProcedure()
            {
            }

            /// <summary>
            /// Looks up "AddTextToFile" under "SC_Install" each time it is read.
            /// </summary>
            protected override Script WrappedScript =>
                root.Dictionary.Forms["SC_Install"].Procedures["AddTextToFile"];

            /// <summary>
            /// CLSCompliant(false) because of the underscore-prefixed name.
            /// </summary>
            [CLSCompliant(false)]
            public static ScInstallForm.AddTextToFileProcedure _Instance
            {
                get
                {
                    // Lazy creation on first read. Every later read returns the object stored
                    // here.
                    if (ScInstallForm.AddTextToFileProcedure.instance == null)
                    {
                        ScInstallForm.AddTextToFileProcedure.instance = new ScInstallForm.AddTextToFileProcedure();
                    }
                    return ScInstallForm.AddTextToFileProcedure.instance;
                }
            }

            /// <summary>
            /// Lazily created, and per wrapper instance rather than shared across procedure
            /// classes.
            /// </summary>
            public Dictionary<string, string> UserProperties
            {
                get
                {
                    if (this.userProperties == null)
                    {
                        this.userProperties = new Dictionary<string, string>();
                    }
                    return this.userProperties;
                }
            }

            /// <summary>
            /// Empty-string fallback, the same as in the other wrappers.
            /// </summary>
            public string Documentation
            {
                get
                {
                    if (this.documentation == null)
                    {
                        this.documentation = "";
                    }
                    return this.documentation;
                }
            }

            /// <summary>
            /// Builds the typed InvokeEventArgs, which converts argument 0 to short and argument 1
            /// to string before the handler sees them.
            /// </summary>
            protected override void FireInvokeEvent(Argument[] args, Delegate handler)
            {
                ((ScInstallForm.AddTextToFileProcedure.InvokeEventHandler) handler)(this, new ScInstallForm.AddTextToFileProcedure.InvokeEventArgs(args));
            }

            /// <summary>
            /// Both parameters are FieldReadOnly, so their values are only read into the argument
            /// array and nothing is copied back after the call, unlike the CreateProcsMaster Invoke
            /// methods.
            /// </summary>
            public void Invoke(FieldReadOnly<short> IiFileId, FieldReadOnly<string> ItText)
            {
                // The order matters: index 0 is the file id and index 1 is the text.
                // InvokeEventArgs reads them back by the same indexes, so swapping them would
                // break both the script call and the handlers' conversions.
                Argument[] argumentArray = new Argument[] { base.PrimitiveToArgument<short>(IiFileId), base.PrimitiveToArgument<string>(ItText) };
                this.WrappedScript.Invoke(argumentArray, InvokeOptions.None);
            }

            public class InvokeEventArgs : ProcedureEventArgs
            {
                private short _IiFileId;
                private string _ItText;

                internal InvokeEventArgs(Argument[] args) : base(args)
                {
                    // Convert.ChangeType accepts any IConvertible value. For example, a boxed int
                    // 12 becomes short 12, but 40000 throws OverflowException because it exceeds
                    // short's range of -32768 to 32767. A null value throws InvalidCastException,
                    // since short cannot hold null.
                    this._IiFileId = (short) Convert.ChangeType(args[0].Value, typeof(short));
                    // Converting to string lets null pass through as null, while other convertible
                    // values are turned into their string form. For example, an int 5 becomes "5".
                    this._ItText = (string) Convert.ChangeType(args[1].Value, typeof(string));
                }

                /// <summary>
                /// Read-only, so handlers can inspect the file id but cannot change what the script
                /// receives through these event arguments.
                /// </summary>
                public virtual short inParam1 =>
                    this._IiFileId;

                /// <summary>
                /// Also read-only, which matches the FieldReadOnly parameter in Invoke: the text
                /// goes only into the script.
                /// </summary>
                public virtual string inParam2 =>
                    this._ItText;
            }

            public delegate void InvokeEventHandler(object sender, ScInstallForm.AddTextToFileProcedure.InvokeEventArgs e);
        }

        /// <summary>
        /// Wrapper for the parameterless "CheckTables" procedure, built the same way as the other
        /// no-argument wrappers.
        /// </summary>
        public class CheckTablesProcedure : ProcedureBase
        {
            /// <summary>
            /// Holds the single CheckTablesProcedure, created on the first read of _Instance.
            /// </summary>
            private static ScInstallForm.CheckTablesProcedure instance;
            private Dictionary<string, string> userProperties;
            private string documentation;

            /// <summary>
            /// Before-handlers for CheckTables. The handler list is kept in ProcedureBase, not in
            /// this class.
            /// </summary>
            public event ScInstallForm.CheckTablesProcedure.InvokeEventHandler InvokeBeforeOriginal
            {
                add
                {
                    base.AddEventHandler(value, AttachType.Before);
                }
                remove
                {
                    base.RemoveEventHandler(value);
                }
            }

            /// <summary>
            /// After-handlers for CheckTables, registered with AttachType.After.
            /// </summary>
            public event ScInstallForm.CheckTablesProcedure.InvokeEventHandler InvokeAfterOriginal
            {
                add
                {
                    base.AddEventHandler(value, AttachType.After);
                }
                remove
                {
                    base.RemoveEventHandler(value);
                }
            }

            /// <summary>
            /// Private, so outside the class only _Instance can create the wrapper.
            /// </summary>
            private CheckTablesProcedure()
            {
            }

            /// <summary>
            /// Resolves the "CheckTables" procedure of "SC_Install" each time it is read.
            /// </summary>
            protected override Script WrappedScript =>
                root.Dictionary.Forms["SC_Install"].Procedures["CheckTables"];

            [CLSCompliant(false)]
            public static ScInstallForm.CheckTablesProcedure _Instance
            {
                get
                {
                    // The first access builds the instance. Later accesses reuse it, together with
                    // its registered handlers and UserProperties.
                    if (ScInstallForm.CheckTablesProcedure.instance == null)
                    {
                        ScInstallForm.CheckTablesProcedure.instance = new ScInstallForm.CheckTablesProcedure();
                    }
                    return ScInstallForm.CheckTablesProcedure.instance;
                }
            }

            /// <summary>
            /// Never null once read. Entries persist for as long as the shared instance does.
            /// </summary>
            public Dictionary<string, string> UserProperties
            {
                get
                {
                    if (this.userProperties == null)
                    {
                        this.userProperties = new Dictionary<string, string>();
                    }
                    return this.userProperties;
                }
            }

            /// <summary>
            /// Returns the stored text, or an empty string if none has been set.
            /// </summary>
            public string Documentation
            {
                get
                {
                    if (this.documentation == null)
                    {
                        this.documentation = "";
                    }
                    return this.documentation;
                }
            }

            /// <summary>
            /// Casts the stored handler back to CheckTablesProcedure.InvokeEventHandler and calls
            /// it with this wrapper as sender.
            /// </summary>
            protected override void FireInvokeEvent(Argument[] args, Delegate handler)
            {
                ((ScInstallForm.CheckTablesProcedure.InvokeEventHandler) handler)(this, new ScInstallForm.CheckTablesProcedure.InvokeEventArgs(args));
            }

            /// <summary>
            /// Runs CheckTables with no arguments. Any outcome is visible only to handlers or to
            /// the script's own effects.
            /// </summary>
            public void Invoke()
            {
                Argument[] argumentArray = new Argument[0];
                this.WrappedScript.Invoke(argumentArray, InvokeOptions.None);
            }

            /// <summary>
            /// No typed accessors, because CheckTables has no parameters.
            /// </summary>
            public class InvokeEventArgs : ProcedureEventArgs
            {
                internal InvokeEventArgs(Argument[] args) : base(args)
                {
                }
            }

            public delegate void InvokeEventHandler(object sender, ScInstallForm.CheckTablesProcedure.InvokeEventArgs e);
        }

        /// <summary>
        /// Wrapper for the parameterless "CreateExtenderNodes" procedure.
        /// </summary>
        public class CreateExtenderNodesProcedure : ProcedureBase
        {
            /// <summary>
            /// Static cache for the lazily built wrapper.
            /// </summary>
            private static ScInstallForm.CreateExtenderNodesProcedure instance;
            private Dictionary<string, string> userProperties;
            private string documentation;

            /// <summary>
            /// Before-handlers attach with AttachType.Before.
            /// </summary>
            public event ScInstallForm.CreateExtenderNodesProcedure.InvokeEventHandler InvokeBeforeOriginal
            {
                add
                {
                    base.AddEventHandler(value, AttachType.Before);
                }
                remove
                {
                    base.RemoveEventHandler(value);
                }
            }

            /// <summary>
            /// After-handlers attach with AttachType.After.
            /// </summary>
            public event ScInstallForm.CreateExtenderNodesProcedure.InvokeEventHandler InvokeAfterOriginal
            {
                add
                {
                    base.AddEventHandler(value, AttachType.After);
                }
                remove
                {
                    base.RemoveEventHandler(value);
                }
            }

            private CreateExtenderNodesProcedure()
            {
            }

            /// <summary>
            /// The script is found by the name "CreateExtenderNodes" at each access.
            /// </summary>
            protected override Script WrappedScript =>
                root.Dictionary.Forms["SC_Install"].Procedures["CreateExtenderNodes"];

            [CLSCompliant(false)]
            public static ScInstallForm.CreateExtenderNodesProcedure _Instance
            {
                get
                {
                    // Creates the wrapper on first use only.
                    if (ScInstallForm.CreateExtenderNodesProcedure.instance == null)
                    {
                        ScInstallForm.CreateExtenderNodesProcedure.instance = new ScInstallForm.CreateExtenderNodesProcedure();
                    }
                    return ScInstallForm.CreateExtenderNodesProcedure.instance;
                }
            }

            public Dictionary<string, string> UserProperties
            {
                get
                {
                    if (this.userProperties == null)
                    {
                        this.userProperties = new Dictionary<string, string>();
                    }
                    return this.userProperties;
                }
            }

            public string Documentation
            {
                get
                {
                    if (this.documentation == null)
                    {
                        this.documentation = "";
                    }
                    return this.documentation;
                }
            }

            /// <summary>
            /// Wraps the raw arguments in this class's InvokeEventArgs for the handler.
            /// </summary>
            protected override void FireInvokeEvent(Argument[] args, Delegate handler)
            {
                ((ScInstallForm.CreateExtenderNodesProcedure.InvokeEventHandler) handler)(this, new ScInstallForm.CreateExtenderNodesProcedure.InvokeEventArgs(args));
            }

            /// <summary>
            /// Invokes with an empty argument list and InvokeOptions.None.
            /// </summary>
            public void Invoke()
            {
                Argument[] argumentArray = new Argument[0];
                this.WrappedScript.Invoke(argumentArray, InvokeOptions.None);
            }

            public class InvokeEventArgs : ProcedureEventArgs
            {
                internal InvokeEventArgs(Argument[] args) : base(args)
                {
                }
            }

            public delegate void InvokeEventHandler(object sender, ScInstallForm.CreateExtenderNodesProcedure.InvokeEventArgs e);
        }

        /// <summary>
        /// Wrapper for the parameterless "CreateFunctions" procedure.
        /// </summary>
        public class CreateFunctionsProcedure : ProcedureBase
        {
            private static ScInstallForm.CreateFunctionsProcedure instance;
            private Dictionary<string, string> userProperties;
            private string documentation;

            /// <summary>
            /// Before-handlers for CreateFunctions.
            /// </summary>
            public event ScInstallForm.CreateFunctionsProcedure.InvokeEventHandler InvokeBeforeOriginal
            {
                add
                {
                    base.AddEventHandler(value, AttachType.Before);
                }
                remove
                {
                    base.RemoveEventHandler(value);
                }
            }

            /// <summary>
            /// After-handlers for CreateFunctions.
            /// </summary>
            public event ScInstallForm.CreateFunctionsProcedure.InvokeEventHandler InvokeAfterOriginal
            {
                add
                {
                    base.AddEventHandler(value, AttachType.After);
                }
                remove
                {
                    base.RemoveEventHandler(value);
                }
            }

            private CreateFunctionsProcedure()
            {
            }

            /// <summary>
            /// Resolves "CreateFunctions" by name at each access.
            /// </summary>
            protected override Script WrappedScript =>
                root.Dictionary.Forms["SC_Install"].Procedures["CreateFunctions"];

            [CLSCompliant(false)]
            public static ScInstallForm.CreateFunctionsProcedure _Instance
            {
                get
                {
                    // Lazy single instance, built on first read.
                    if (ScInstallForm.CreateFunctionsProcedure.instance == null)
                    {
                        ScInstallForm.CreateFunctionsProcedure.instance = new ScInstallForm.CreateFunctionsProcedure();
                    }
                    return ScInstallForm.CreateFunctionsProcedure.instance;
                }
            }

            public Dictionary<string, string> UserProperties
            {
                get
                {
                    if (this.userProperties == null)
                    {
                        this.userProperties = new Dictionary<string, string>();
                    }
                    return this.userProperties;
                }
            }

            public string Documentation
            {
                get
                {
                    if (this.documentation == null)
                    {
                        this.documentation = "";
                    }
                    return this.documentation;
                }
            }

            /// <summary>
            /// Typed dispatch to CreateFunctionsProcedure.InvokeEventHandler.
            /// </summary>
            protected override void FireInvokeEvent(Argument[] args, Delegate handler)
            {
                ((ScInstallForm.CreateFunctionsProcedure.InvokeEventHandler) handler)(this, new ScInstallForm.CreateFunctionsProcedure.InvokeEventArgs(args));
            }

            /// <summary>
            /// Runs CreateFunctions with no arguments.
            /// </summary>
            public void Invoke()
            {
                Argument[] argumentArray = new Argument[0];
                this.WrappedScript.Invoke(argumentArray, InvokeOptions.None);
            }

            public class InvokeEventArgs : ProcedureEventArgs
            {
                internal InvokeEventArgs(Argument[] args) : base(args)
                {
                }
            }

            public delegate void InvokeEventHandler(object sender, ScInstallForm.CreateFunctionsProcedure.InvokeEventArgs e);
        }

        /// <summary>
        /// Wrapper for the parameterless "CreateLists" procedure.
        /// </summary>
        public class CreateListsProcedure : ProcedureBase
        {
            private static ScInstallForm.CreateListsProcedure instance;
            private Dictionary<string, string> userProperties;
            private string documentation;

            /// <summary>
            /// Before-handlers for CreateLists.
            /// </summary>
            public event ScInstallForm.CreateListsProcedure.InvokeEventHandler InvokeBeforeOriginal
            {
                add
                {
                    base.AddEventHandler(value, AttachType.Before);
                }
                remove
                {
                    base.RemoveEventHandler(value);
                }
            }

            /// <summary>
            /// After-handlers for CreateLists.
            /// </summary>
            public event ScInstallForm.CreateListsProcedure.InvokeEventHandler InvokeAfterOriginal
            {
                add
                {
                    base.AddEventHandler(value, AttachType.After);
                }
                remove
                {
                    base.RemoveEventHandler(value);
                }
            }

            private CreateListsProcedure()
            {
            }

            /// <summary>
            /// Resolves "CreateLists" by name at each access.
            /// </summary>
            protected override Script WrappedScript =>
                root.Dictionary.Forms["SC_Install"].Procedures["CreateLists"];

            [CLSCompliant(false)]
            public static ScInstallForm.CreateListsProcedure _Instance
            {
                get
                {
                    // Lazy single instance, built on first read.
                    if (ScInstallForm.CreateListsProcedure.instance == null)
                    {
                        ScInstallForm.CreateListsProcedure.instance = new ScInstallForm.CreateListsProcedure();
                    }
                    return ScInstallForm.CreateListsProcedure.instance;
                }
            }

            public Dictionary<string, string> UserProperties
            {
                get
                {
                    if (this.userProperties == null)
                    {
                        this.userProperties = new Dictionary<string, string>();
                    }
                    return this.userProperties;
                }
            }

            public string Documentation
            {
                get
                {
                    if (this.documentation == null)
                    {
                        this.documentation = "";
                    }
                    return this.documentation;
                }
            }

            /// <summary>
            /// Typed dispatch to CreateListsProcedure.InvokeEventHandler.
            /// </summary>
            protected override void FireInvokeEvent(Argument[] args, Delegate handler)
            {
                ((ScInstallForm.CreateListsProcedure.InvokeEventHandler) handler)(this, new ScInstallForm.CreateListsProcedure.InvokeEventArgs(args));
            }

            /// <summary>
            /// Runs CreateLists with no arguments.
            /// </summary>
            public void Invoke()
            {
                Argument[] argumentArray = new Argument[0];
                this.WrappedScript.Invoke(argumentArray, InvokeOptions.None);
            }

            public class InvokeEventArgs : ProcedureEventArgs
            {
                internal InvokeEventArgs(Argument[] args) : base(args)
                {
                }
            }

            public delegate void InvokeEventHandler(object sender, ScInstallForm.CreateListsProcedure.InvokeEventArgs e);
        }

        /// <summary>
        /// Wrapper for "CreateProcsMaster1", whose single int argument is passed in and read back,
        /// so both the script and a handler can change the caller's value.
        /// </summary>
        public class CreateProcsMaster1Procedure : ProcedureBase
        {
            private static ScInstallForm.CreateProcsMaster1Procedure instance;
            private Dictionary<string, string> userProperties;
            private string documentation;

            public event ScInstallForm.CreateProcsMaster1Procedure.InvokeEventHandler InvokeBeforeOriginal
            {
                add
                {
                    base.AddEventHandler(value, AttachType.Before);
                }
                remove
                {
                    base.RemoveEventHandler(value);
                }
            }

            public event ScInstallForm.CreateProcsMaster1Procedure.InvokeEventHandler InvokeAfterOriginal
            {
                add
                {
                    base.AddEventHandler(value, AttachType.After);
                }
                remove
                {
                    base.RemoveEventHandler(value);
                }
            }

            private CreateProcsMaster1Procedure()
            {
            }

            /// <summary>
            /// Looks up "CreateProcsMaster1" under "SC_Install" on each read.
            /// </summary>
            protected override Script WrappedScript =>
                root.Dictionary.Forms["SC_Install"].Procedures["CreateProcsMaster1"];

            [CLSCompliant(false)]
            public static ScInstallForm.CreateProcsMaster1Procedure _Instance
            {
                get
                {
                    // Lazy creation of the shared wrapper.
                    if (ScInstallForm.CreateProcsMaster1Procedure.instance == null)
                    {
                        ScInstallForm.CreateProcsMaster1Procedure.instance = new ScInstallForm.CreateProcsMaster1Procedure();
                    }
                    return ScInstallForm.CreateProcsMaster1Procedure.instance;
                }
            }

            public Dictionary<string, string> UserProperties
            {
                get
                {
                    if (this.userProperties == null)
                    {
                        this.userProperties = new Dictionary<string, string>();
                    }
                    return this.userProperties;
                }
            }

            public string Documentation
            {
                get
                {
                    if (this.documentation == null)
                    {
                        this.documentation = "";
                    }
                    return this.documentation;
                }
            }

            /// <summary>
            /// The typed InvokeEventArgs built here exposes the int argument through a settable
            /// property, so a handler's change reaches the argument array.
            /// </summary>
            protected override void FireInvokeEvent(Argument[] args, Delegate handler)
            {
                ((ScInstallForm.CreateProcsMaster1Procedure.InvokeEventHandler) handler)(this, new ScInstallForm.CreateProcsMaster1Procedure.InvokeEventArgs(args));
            }

            /// <summary>
            /// Sends the field's current value as argument 0, runs the script, then copies argument
            /// 0 back into the field. The copy happens only after the script has finished, so the
            /// caller sees the final value.
            /// </summary>
            public void Invoke(ref Field<int> IlSqlConnection)
            {
                Argument[] argumentArray = new Argument[] { base.PrimitiveToArgument<int>(IlSqlConnection) };
                this.WrappedScript.Invoke(argumentArray, InvokeOptions.None);
                // An anchored field is left untouched. Only an unanchored field receives the value
                // the script left in argument 0.
                if (!IlSqlConnection.IsAnchored)
                {
                    // This is a direct cast of the returned value, not Convert.ChangeType as in
                    // InvokeEventArgs, so the value must already be an int.
                    IlSqlConnection.Value = (int) argumentArray[0].Value;
                }
            }

            /// <summary>
            /// Convenience overload for a plain int. For example, if the caller passes 0 and the
            /// script sets argument 0 to 5, the temporary field becomes 5 and the caller's variable
            /// is then set to 5.
            /// </summary>
            public void Invoke(ref int IlSqlConnection)
            {
                // Wraps the int in a temporary Field<int> through its conversion from int, so the
                // Field overload above does the actual work.
                Field<int> field = IlSqlConnection;
                this.Invoke(ref field);
                // Writes the possibly updated value back to the caller's variable. Without this
                // line the ref parameter would keep its old value.
                IlSqlConnection = field;
            }

            public class InvokeEventArgs : ProcedureEventArgs
            {
                /// <summary>
                /// Copy of argument 0 taken when the event arguments are built. The setter below
                /// keeps it in step with the argument array.
                /// </summary>
                private int _IlSqlConnection;

                internal InvokeEventArgs(Argument[] args) : base(args)
                {
                    // Convert.ChangeType turns any convertible value into int, for example a boxed
                    // short 3 into 3. A null value throws InvalidCastException.
                    this._IlSqlConnection = (int) Convert.ChangeType(args[0].Value, typeof(int));
                }

                public virtual int inoutParam1
                {
                    get => 
                        this._IlSqlConnection;
                    set
                    {
                        // Updates the cached copy first so the getter reflects the new value at
                        // once.
                        this._IlSqlConnection = value;
                        // Also writes into the base class's argument at index 0, so the change is
                        // not confined to this object and reaches the array the Invoke method
                        // reads back.
                        base._arguments[0].Value = value;
                    }
                }
            }

            public delegate void InvokeEventHandler(object sender, ScInstallForm.CreateProcsMaster1Procedure.InvokeEventArgs e);
        }

        /// <summary>
        /// Same in-out wrapper as CreateProcsMaster1Procedure, bound to the "CreateProcsMaster2"
        /// procedure instead.
        /// </summary>
        public class CreateProcsMaster2Procedure : ProcedureBase
        {
            private static ScInstallForm.CreateProcsMaster2Procedure instance;
            private Dictionary<string, string> userProperties;
            private string documentation;

            public event ScInstallForm.CreateProcsMaster2Procedure.InvokeEventHandler InvokeBeforeOriginal
            {
                add
                {
                    base.AddEventHandler(value, AttachType.Before);
                }
                remove
                {
                    base.RemoveEventHandler(value);
                }
            }

            public event ScInstallForm.CreateProcsMaster2Procedure.InvokeEventHandler InvokeAfterOriginal
            {
                add
                {
                    base.AddEventHandler(value, AttachType.After);
                }
                remove
                {
                    base.RemoveEventHandler(value);
                }
            }

            private CreateProcsMaster2Procedure()
            {
            }

            /// <summary>
            /// The only binding difference from CreateProcsMaster1: the procedure name
            /// "CreateProcsMaster2".
            /// </summary>
            protected override Script WrappedScript =>
                root.Dictionary.Forms["SC_Install"].Procedures["CreateProcsMaster2"];

            [CLSCompliant(false)]
            public static ScInstallForm.CreateProcsMaster2Procedure _Instance
            {
                get
                {
                    // Lazily creates the single CreateProcsMaster2 wrapper.
                    if (ScInstallForm.CreateProcsMaster2Procedure.instance == null)
                    {
                        ScInstallForm.CreateProcsMaster2Procedure.instance = new ScInstallForm.CreateProcsMaster2Procedure();
                    }
                    return ScInstallForm.CreateProcsMaster2Procedure.instance;
                }
            }

            public Dictionary<string, string> UserProperties
            {
                get
                {
                    if (this.userProperties == null)
                    {
                        this.userProperties = new Dictionary<string, string>();
                    }
                    return this.userProperties;
                }
            }

            public string Documentation
            {
                get
                {
                    if (this.documentation == null)
                    {
                        this.documentation = "";
                    }
                    return this.documentation;
                }
            }

            protected override void FireInvokeEvent(Argument[] args, Delegate handler)
            {
                ((ScInstallForm.CreateProcsMaster2Procedure.InvokeEventHandler) handler)(this, new ScInstallForm.CreateProcsMaster2Procedure.InvokeEventArgs(args));
            }

            /// <summary>
            /// Passes the connection value in, runs the script, and copies argument 0 back unless
            /// the field is anchored.
            /// </summary>
            public void Invoke(ref Field<int> IlSqlConnection)
            {
                Argument[] argumentArray = new Argument[] { base.PrimitiveToArgument<int>(IlSqlConnection) };
                this.WrappedScript.Invoke(argumentArray, InvokeOptions.None);
                // Skips the write-back for anchored fields, as in CreateProcsMaster1.
                if (!IlSqlConnection.IsAnchored)
                {
                    IlSqlConnection.Value = (int) argumentArray[0].Value;
                }
            }

            /// <summary>
            /// Plain-int overload. It round-trips through a temporary Field&lt;int&gt; so the
            /// caller's variable receives the script's final value.
            /// </summary>
            public void Invoke(ref int IlSqlConnection)
            {
                Field<int> field = IlSqlConnection;
                this.Invoke(ref field);
                IlSqlConnection = field;
            }

            public class InvokeEventArgs : ProcedureEventArgs
            {
                private int _IlSqlConnection;

                internal InvokeEventArgs(Argument[] args) : base(args)
                {
                    // Reads argument 0 as int when handlers are about to be called, with
                    // Convert.ChangeType's range and null rules.
                    this._IlSqlConnection = (int) Convert.ChangeType(args[0].Value, typeof(int));
                }

                /// <summary>
                /// Settable, so a Before-handler can replace the value the script will use. The
                /// setter updates both the cache and the underlying argument.
                /// </summary>
                public virtual int inoutParam1
                {
                    get => 
                        this._IlSqlConnection;
                    set
                    {
                        this._IlSqlConnection = value;
                        // Keeps the argument array in step with the property. Without it, a
                        // handler's change would stay only in _IlSqlConnection.
                        base._arguments[0].Value = value;
                    }
                }
            }

            public delegate void InvokeEventHandler(object sender, ScInstallForm.CreateProcsMaster2Procedure.InvokeEventArgs e);
        }

        public partial class CreateProcsMaster3Procedure : ProcedureBase
        {
            /// <summary>
            /// Static holder for the CreateProcsMaster3 wrapper instance.
            /// </summary>
            private static ScInstallForm.CreateProcsMaster3Procedure instance;
            /// <summary>
            /// Backing store for this wrapper's user properties.
            /// </summary>
            private Dictionary<string, string> userProperties;
            /// <summary>
            /// Backing store for this wrapper's documentation text.
            /// </summary>
            private string documentation;

            /// <summary>
            /// Before-handlers for CreateProcsMaster3, registered with AttachType.Before.
            /// </summary>
            public event ScInstallForm.CreateProcsMaster3Procedure.InvokeEventHandler InvokeBeforeOriginal
            {
                add
                {
                    base.AddEventHandler(value, AttachType.Before);
                }
                remove
                {
                    base.RemoveEventHandler(value);
                }
            }

            /// <summary>
            /// After-handlers for CreateProcsMaster3, registered with AttachType.After.
            /// </summary>
            public event ScInstallForm.CreateProcsMaster3Procedure.InvokeEventHandler InvokeAfterOriginal
            {
                add
                {
                    base.AddEventHandler(value, AttachType.After);
                }
                remove
                {
                    base.RemoveEventHandler(value);
                }
            }

            /// <summary>
            /// Private, so the wrapper cannot be created from outside this class.
            /// </summary>
            private CreateProcsMaster3Procedure()
            {
            }
        }
    }
}
