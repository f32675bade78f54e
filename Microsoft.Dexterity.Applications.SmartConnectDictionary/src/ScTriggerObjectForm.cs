/*
 * Exposes one form of the runtime dictionary, looked up by the name "SC_Trigger_Object", as typed
 * .NET objects: two window proxies with their fields, two procedure wrappers, thirteen function
 * wrappers and seven table proxies. Callers start from the lazily created static Instance and go
 * through its Procedures, Functions and Tables holders. Procedures and Functions hand out per-type
 * static singletons, while Tables caches one table proxy per property. Each wrapper's Invoke packs
 * its parameters into an Argument array and runs the script found by name on the form; functions
 * then read the first slot back as the result. Dispose removes the form from the dictionary's form
 * collection and clears Instance.
 */
using Microsoft.Dexterity.Bridge;
using System;
using System.Collections.Generic;
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
    /// <summary>
    /// Typed proxy over the "SC_Trigger_Object" form, reached through the static Instance property
    /// because the constructor is protected. The four holder objects (procedures, functions,
    /// tables, commands) are created with the proxy and live as long as it does. The two window
    /// proxies are created on first read. Procedure and function wrappers are static singletons of
    /// their own, so they outlive a Dispose of this proxy and keep resolving their scripts by form
    /// name on every call.
    /// </summary>
    [OriginalName("SC_Trigger_Object")]
    public class ScTriggerObjectForm : FormProxy, IDisposable {
        /// <summary>
        /// Shared proxy returned by Instance; null until the first access and set back to null by
        /// Dispose, so the next access after a dispose constructs a fresh proxy over whatever the
        /// dictionary then holds.
        /// </summary>
        private static ScTriggerObjectForm instance;
        /// <summary>
        /// Set once the form has been removed from the dictionary; it makes a second Dispose call
        /// do nothing instead of removing the entry again.
        /// </summary>
        private bool disposed;
        /// <summary>
        /// Public entry point of the dispose pattern; passes true so the removal of the form really
        /// happens, since Dispose(false) returns at once.
        /// </summary>
        public void Dispose() {
            Dispose(true);
        }
        /// <summary>
        /// Does its work only when called with managedResources true; a call with false, as from a
        /// finalizer path, leaves the form registered and the static instance untouched. Subclasses
        /// can override this and should call the base to keep the removal and the reset of
        /// Instance.
        /// </summary>
        protected virtual void Dispose(bool managedResources) {
            // Nothing is released on the unmanaged path, so the method exits before touching the
            // dictionary or the shared static state.
            if (!managedResources) {
                return;
            }
            // Guards against a repeated Dispose: the first call removes the form and sets the
            // flag, any later call on the same object skips the removal.
            if (!Disposed_) {
                // Looks the form up again by its name and removes that object from the
                // dictionary's form collection, so the proxy no longer stays registered there.
                root.Dictionary.Forms.Remove(root.Dictionary.Forms["SC_Trigger_Object"]);
                Disposed_ = true;
                // Clears the shared singleton so Instance builds a new proxy on its next read;
                // without this a later caller would get back a proxy whose form was already
                // removed.
                instance = null;
            }
        }
        
        /// <summary>
        /// Holder for the two procedure wrappers; the object only forwards to the static
        /// singletons, so it carries no per-proxy state.
        /// </summary>
        private FormProcedures procedures = new FormProcedures();
        public FormProcedures Procedures {
            get {
                return procedures;
            }
        }

        /// <summary>
        /// Holder for the thirteen function wrappers; like the procedure holder, every property
        /// returns a static singleton.
        /// </summary>
        private FormFunctions functions = new FormFunctions();
        public FormFunctions Functions {
            get {
                return functions;
            }
        }
        
        /// <summary>
        /// Holder for the table proxies; unlike the other holders it caches its table objects per
        /// holder instance, so a new form proxy after Dispose gets new table objects.
        /// </summary>
        private FormTables tables = new FormTables();
        public FormTables Tables {
            get {
                return tables;
            }
        }

        /// <summary>
        /// Holder for form commands; the class declares no members, so it gives callers nothing to
        /// reach.
        /// </summary>
        private FormCommands commands = new FormCommands();
        public FormCommands Commands {
            get {
                return commands;
            }
        }
        
        /// <summary>
        /// Binds the proxy to the form named "SC_Trigger_Object" in the dictionary at construction
        /// time; protected so outside code goes through Instance and shares one proxy.
        /// </summary>
        protected ScTriggerObjectForm()
            : base(root.Dictionary.Forms["SC_Trigger_Object"]) {
        }
        
        /// <summary>
        /// Lazily creates the shared proxy on first read and returns the same object until Dispose
        /// clears it. Two threads reading it at the same time for the first time can each run the
        /// constructor, because the null check and the assignment are not guarded by a lock.
        /// </summary>
        internal static ScTriggerObjectForm Instance {
            get {
                if (instance == null) {
                    instance = new ScTriggerObjectForm();
                }
                return instance;
            }
        }

        /// <summary>
        /// Private wrapper around the disposed field, read and written only by Dispose(bool).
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
        /// Backing field for the dummy window proxy, filled on first access and kept for the life
        /// of this form proxy.
        /// </summary>
        DummyWindow _Dummy;
        /// <summary>
        /// Returns the cached proxy for the form's "dummy" window, creating it the first time;
        /// later reads return the same object.
        /// </summary>
        [OriginalName("dummy")]
        public DummyWindow Dummy {
            get {
                if (_Dummy == null) {
                    _Dummy = new DummyWindow();
                }
                return _Dummy;
            }
        }
        
        /// <summary>
        /// Backing field for the "Load Tables Fields" window proxy; null until the property below
        /// is first read.
        /// </summary>
        LoadTablesFieldsWindow _LoadTablesFields;
        /// <summary>
        /// Returns the cached proxy for the "Load Tables Fields" window, creating it on first read
        /// and reusing it afterwards.
        /// </summary>
        [OriginalName("Load Tables Fields")]
        public LoadTablesFieldsWindow LoadTablesFields {
            get {
                if (_LoadTablesFields == null) {
                    _LoadTablesFields = new LoadTablesFieldsWindow();
                }
                return _LoadTablesFields;
            }
        }

        /// <summary>
        /// Proxy for the "dummy" window. Every field property walks the path form, window, field by
        /// name on each read rather than caching the result, so it always reflects the dictionary's
        /// current object; the cast assumes the field has the type given.
        /// </summary>
        [OriginalName("dummy")]
        public class DummyWindow : WindowProxy {
            /// <summary>
            /// Binds the proxy to the "dummy" window of the same form; protected internal so it is
            /// built only by the form proxy's Dummy property or by subclasses.
            /// </summary>
            protected internal DummyWindow()
                : base(root.Dictionary.Forms["SC_Trigger_Object"].Windows["dummy"]) {
            }
            
            /// <summary>
            /// Push button field looked up by its dictionary name on each access and cast to
            /// PushButton; a field of another type at that name makes the cast throw.
            /// </summary>
            [OriginalName("(L) LoadTempTables")]
            public PushButton LocalLoadTempTables {
                get {
                    return ((PushButton)(root.Dictionary.Forms["SC_Trigger_Object"].Windows["dummy"].Fields["(L) LoadTempTables"]));
                }
            }

            /// <summary>
            /// String field with events for the name of the table list temp table; read fresh from
            /// the dictionary path each time.
            /// </summary>
            [OriginalName("(L) Table List Temp Table Name")]
            public FieldWithEvents<string> LocalTableListTempTableName {
                get {
                    return ((FieldWithEvents<string>)(root.Dictionary.Forms["SC_Trigger_Object"].Windows["dummy"].Fields["(L) Table List Temp Table Name"]));
                }
            }

            /// <summary>
            /// String field with events for the product list temp table name, resolved by name on
            /// every read.
            /// </summary>
            [OriginalName("(L) Product List Temp Table Name")]
            public FieldWithEvents<string> LocalProductListTempTableName {
                get {
                    return ((FieldWithEvents<string>)(root.Dictionary.Forms["SC_Trigger_Object"].Windows["dummy"].Fields["(L) Product List Temp Table Name"]));
                }
            }

            /// <summary>
            /// String field with events for the product series temp table name, resolved by name on
            /// every read.
            /// </summary>
            [OriginalName("(L) Product Series Temp Table Name")]
            public FieldWithEvents<string> LocalProductSeriesTempTableName {
                get {
                    return ((FieldWithEvents<string>)(root.Dictionary.Forms["SC_Trigger_Object"].Windows["dummy"].Fields["(L) Product Series Temp Table Name"]));
                }
            }

            /// <summary>
            /// String field with events for the form list temp table name, resolved by name on
            /// every read.
            /// </summary>
            [OriginalName("(L) Form List Temp Table Name")]
            public FieldWithEvents<string> LocalFormListTempTableName {
                get {
                    return ((FieldWithEvents<string>)(root.Dictionary.Forms["SC_Trigger_Object"].Windows["dummy"].Fields["(L) Form List Temp Table Name"]));
                }
            }
        }

        /// <summary>
        /// Proxy for the "Load Tables Fields" window: a push button plus a product ID field and two
        /// table name fields, each resolved by name on every access and cast to its field type.
        /// </summary>
        [OriginalName("Load Tables Fields")]
        public class LoadTablesFieldsWindow : WindowProxy {
            /// <summary>
            /// Binds the proxy to the "Load Tables Fields" window of the same form; created only
            /// through the form proxy's LoadTablesFields property or by subclasses.
            /// </summary>
            protected internal LoadTablesFieldsWindow()
                : base(root.Dictionary.Forms["SC_Trigger_Object"].Windows["Load Tables Fields"]) {
            }
            
            /// <summary>
            /// Push button on the "Load Tables Fields" window, looked up by name and cast to
            /// PushButton on every read.
            /// </summary>
            [OriginalName("(L) Load Fields")]
            public PushButton LocalLoadFields {
                get {
                    return ((PushButton)(root.Dictionary.Forms["SC_Trigger_Object"].Windows["Load Tables Fields"].Fields["(L) Load Fields"]));
                }
            }

            /// <summary>
            /// Product ID as a short field with events; the short type here matches the short
            /// product ID that the wrappers below pass to their scripts.
            /// </summary>
            [OriginalName("Product ID")]
            public FieldWithEvents<short> ProductId {
                get {
                    return ((FieldWithEvents<short>)(root.Dictionary.Forms["SC_Trigger_Object"].Windows["Load Tables Fields"].Fields["Product ID"]));
                }
            }

            /// <summary>
            /// Technical table name as a string field with events, looked up by name on every read.
            /// </summary>
            [OriginalName("Table Technical Name")]
            public FieldWithEvents<string> TableTechnicalName {
                get {
                    return ((FieldWithEvents<string>)(root.Dictionary.Forms["SC_Trigger_Object"].Windows["Load Tables Fields"].Fields["Table Technical Name"]));
                }
            }

            /// <summary>
            /// Physical table name as a string field with events, looked up by name on every read.
            /// </summary>
            [OriginalName("Table Physical Name")]
            public FieldWithEvents<string> TablePhysicalName {
                get {
                    return ((FieldWithEvents<string>)(root.Dictionary.Forms["SC_Trigger_Object"].Windows["Load Tables Fields"].Fields["Table Physical Name"]));
                }
            }
        }
        
        /// <summary>
        /// Wrapper for the form procedure "Fill_Resource_Temps", which takes four table arguments
        /// and returns nothing. Callers run it through Invoke, or subscribe to the before and after
        /// events to observe or act around its runs.
        /// </summary>
        public class FillResourceTempsProcedure : ProcedureBase {
            /// <summary>
            /// Shared wrapper object created on the first read of _Instance and never reset, not
            /// even by the form proxy's Dispose.
            /// </summary>
            private static FillResourceTempsProcedure instance;
            /// <summary>
            /// Private so the only way to get a wrapper is the _Instance property, which keeps one
            /// object per wrapper type.
            /// </summary>
            private FillResourceTempsProcedure()
                : base() {
            }

            /// <summary>
            /// Resolves the procedure script by form and procedure name on every read instead of
            /// caching it, so Invoke and the base class always work on the dictionary's current
            /// script object.
            /// </summary>
            protected override Script WrappedScript {
                get {
                    return root.Dictionary.Forms["SC_Trigger_Object"].Procedures["Fill_Resource_Temps"];
                }
            }

            /// <summary>
            /// Lazily creates and returns the one shared wrapper; marked not CLS-compliant because
            /// the name starts with an underscore.
            /// </summary>
            [CLSCompliant(false)]
            public static FillResourceTempsProcedure _Instance {
                get {
                    if (instance == null) {
                        instance = new FillResourceTempsProcedure();
                    }
                    return instance;
                }
            }

            /// <summary>
            /// Per-wrapper string map created on first read; since the wrapper is a singleton,
            /// entries written by one caller are seen by every other caller.
            /// </summary>
            private Dictionary<string, string> userProperties;
            public Dictionary<string, string> UserProperties {
                get {
                    if (userProperties == null) {
                        userProperties = new Dictionary<string, string>();
                    }
                    return userProperties;
                }
            }

            /// <summary>
            /// Lazily set to an empty string on first read; the class has no setter for it, so the
            /// getter returns that empty string on each read.
            /// </summary>
            private string documentation;
            public string Documentation {
                get {
                    if (documentation == null) {
                        documentation = "";
                    }
                    return documentation;
                }
            }

            /// <summary>
            /// Attaching a handler registers it with AttachType.Before through the base class, so
            /// it is tied to runs before the script's own code. Removing a handler goes by the
            /// delegate alone, with no attach type.
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal {
                add {
                    AddEventHandler(value, AttachType.Before);
                }
                remove {
                    RemoveEventHandler(value);
                }
            }

            /// <summary>
            /// Same as the before event but registers with AttachType.After, tying the handler to
            /// runs after the script's own code; removal uses the same delegate-only call.
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal {
                add {
                    AddEventHandler(value, AttachType.After);
                }
                remove {
                    RemoveEventHandler(value);
                }
            }

            /// <summary>
            /// Called by the base class to deliver an event: it casts the stored delegate to this
            /// wrapper's InvokeEventHandler and passes a new typed event args built from the raw
            /// arguments. A delegate of any other type would make the cast throw, which cannot
            /// happen for handlers added through the two events above.
            /// </summary>
            protected override void FireInvokeEvent(Argument[] args, Delegate handler) {
                InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
                typedHandler(this, new InvokeEventArgs(args));
            }
            
            /// <summary>
            /// Runs the procedure with four table arguments in a fixed order: product list, table
            /// list, product series list, form list. The order must match the script's parameter
            /// list, since the arguments are passed by position and read back by the same index in
            /// InvokeEventArgs.
            /// </summary>
            public void Invoke(ScProductListTable ScProductList, ScTableListTable ScTableList, ScProductSeriesListTable ScProductSeriesList, ScFormListTable ScFormList) {
                // One slot per parameter; a procedure has no return slot, so index 0 is the first
                // parameter, unlike the function wrappers below.
                Argument[] args = new Argument[4];
                args[0] = Table.ToArgument(ScProductList);
                args[1] = Table.ToArgument(ScTableList);
                args[2] = Table.ToArgument(ScProductSeriesList);
                args[3] = Table.ToArgument(ScFormList);
                // InvokeOptions.None passes no extra options; any results come back only through
                // the table arguments.
                WrappedScript.Invoke(args, InvokeOptions.None);
            }

            /// <summary>
            /// Handler signature for both events; the sender is the wrapper singleton.
            /// </summary>
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
            
            /// <summary>
            /// Typed view of one run's arguments for event handlers. All four parameters are
            /// tables, so the properties are named inoutParam1 to inoutParam4, in the same order as
            /// Invoke's parameters.
            /// </summary>
            public class InvokeEventArgs : ProcedureEventArgs {
                private ScProductListTable _ScProductList;
                private ScTableListTable _ScTableList;
                private ScProductSeriesListTable _ScProductSeriesList;
                private ScFormListTable _ScFormList;

                /// <summary>
                /// Turns each raw argument into a typed table proxy by casting its Value to
                /// TableReferenceValue and handing that to Clone on the table class's shared
                /// _Instance. The cast throws if an argument holds anything other than a table
                /// reference.
                /// </summary>
                internal InvokeEventArgs(Argument[] args)
                    : base(args) {
                    // Index 0 is the product list table because Invoke puts it first; reordering
                    // Invoke's arguments without changing these indexes would give handlers the
                    // wrong tables.
                    _ScProductList = ScProductListTable._Instance.Clone(((TableReferenceValue)(args[0].Value)));
                    _ScTableList = ScTableListTable._Instance.Clone(((TableReferenceValue)(args[1].Value)));
                    _ScProductSeriesList = ScProductSeriesListTable._Instance.Clone(((TableReferenceValue)(args[2].Value)));
                    _ScFormList = ScFormListTable._Instance.Clone(((TableReferenceValue)(args[3].Value)));
                }

                /// <summary>
                /// First table argument as the product list proxy built in the constructor; the
                /// later properties follow the same pattern for indexes 1 to 3.
                /// </summary>
                public virtual ScProductListTable inoutParam1 {
                    get {
                        return this._ScProductList;
                    }
                }

                public virtual ScTableListTable inoutParam2 {
                    get {
                        return this._ScTableList;
                    }
                }

                public virtual ScProductSeriesListTable inoutParam3 {
                    get {
                        return this._ScProductSeriesList;
                    }
                }

                public virtual ScFormListTable inoutParam4 {
                    get {
                        return this._ScFormList;
                    }
                }
            }
        }
        
        /// <summary>
        /// Wrapper for the form procedure "Fill_Table_Fields_Temp", which takes a product ID, a
        /// table name and a table argument. It follows the same singleton, event and Invoke pattern
        /// as the resource procedure above.
        /// </summary>
        public class FillTableFieldsTempProcedure : ProcedureBase {
            /// <summary>
            /// Shared wrapper created on first read of _Instance and never reset.
            /// </summary>
            private static FillTableFieldsTempProcedure instance;
            private FillTableFieldsTempProcedure()
                : base() {
            }

            /// <summary>
            /// Resolves "Fill_Table_Fields_Temp" by name on every read, so the wrapper never holds
            /// a stale script object.
            /// </summary>
            protected override Script WrappedScript {
                get {
                    return root.Dictionary.Forms["SC_Trigger_Object"].Procedures["Fill_Table_Fields_Temp"];
                }
            }

            [CLSCompliant(false)]
            public static FillTableFieldsTempProcedure _Instance {
                get {
                    if (instance == null) {
                        instance = new FillTableFieldsTempProcedure();
                    }
                    return instance;
                }
            }

            /// <summary>
            /// Lazily created string map shared by every user of this singleton wrapper.
            /// </summary>
            private Dictionary<string, string> userProperties;
            public Dictionary<string, string> UserProperties {
                get {
                    if (userProperties == null) {
                        userProperties = new Dictionary<string, string>();
                    }
                    return userProperties;
                }
            }

            /// <summary>
            /// Becomes an empty string on first read; with no setter, reads keep returning it.
            /// </summary>
            private string documentation;
            public string Documentation {
                get {
                    if (documentation == null) {
                        documentation = "";
                    }
                    return documentation;
                }
            }

            /// <summary>
            /// Registers the handler with AttachType.Before; removal goes by the delegate only.
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal {
                add {
                    AddEventHandler(value, AttachType.Before);
                }
                remove {
                    RemoveEventHandler(value);
                }
            }

            /// <summary>
            /// Registers the handler with AttachType.After; removal goes by the delegate only.
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal {
                add {
                    AddEventHandler(value, AttachType.After);
                }
                remove {
                    RemoveEventHandler(value);
                }
            }

            /// <summary>
            /// Casts the stored delegate to this wrapper's own handler type and raises it with
            /// typed arguments built from the raw array.
            /// </summary>
            protected override void FireInvokeEvent(Argument[] args, Delegate handler) {
                InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
                typedHandler(this, new InvokeEventArgs(args));
            }
            
            /// <summary>
            /// Runs the procedure with product ID, table name and the table fields list, in that
            /// order. The two field values go through PrimitiveToArgument, the table through
            /// Table.ToArgument, and the array has three slots with no return slot.
            /// </summary>
            public void Invoke(FieldReadOnly<short> IiProductId, FieldReadOnly<string> IsTableName, ScTableFieldsListTable ScTableFieldsList) {
                Argument[] args = new Argument[3];
                // Field values use PrimitiveToArgument while the table below uses
                // Table.ToArgument; each parameter must use the conversion that matches its kind.
                args[0] = PrimitiveToArgument(IiProductId);
                args[1] = PrimitiveToArgument(IsTableName);
                args[2] = Table.ToArgument(ScTableFieldsList);
                WrappedScript.Invoke(args, InvokeOptions.None);
            }

            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
            
            public class InvokeEventArgs : ProcedureEventArgs {
                private short _IiProductId;
                private string _IsTableName;
                private ScTableFieldsListTable _ScTableFieldsList;

                /// <summary>
                /// Reads index 0 as the product ID and index 1 as the table name through
                /// Convert.ChangeType, then wraps index 2 as a table proxy. ChangeType throws if an
                /// argument value cannot be turned into the target type, and a null converts to a
                /// null string but throws for the short.
                /// </summary>
                internal InvokeEventArgs(Argument[] args)
                    : base(args) {
                    // Converting rather than casting lets a value held as another numeric type
                    // still reach the short field, as long as it fits; for example an int 3
                    // becomes short 3, while a value above 32767 makes ChangeType throw an
                    // OverflowException.
                    _IiProductId = ((short)(System.Convert.ChangeType(args[0].Value, typeof(short))));
                    _IsTableName = ((string)(System.Convert.ChangeType(args[1].Value, typeof(string))));
                    _ScTableFieldsList = ScTableFieldsListTable._Instance.Clone(((TableReferenceValue)(args[2].Value)));
                }

                public virtual short inParam1 {
                    get {
                        return this._IiProductId;
                    }
                }

                public virtual string inParam2 {
                    get {
                        return this._IsTableName;
                    }
                }

                /// <summary>
                /// Only the table argument is named inout; the product ID and table name are
                /// exposed read-only as inParam1 and inParam2.
                /// </summary>
                public virtual ScTableFieldsListTable inoutParam3 {
                    get {
                        return this._ScTableFieldsList;
                    }
                }
            }
        }

        /// <summary>
        /// Gives callers one place to reach both procedure wrappers; each property returns the
        /// static singleton, so the holder itself keeps no state.
        /// </summary>
        public class FormProcedures {
            protected internal FormProcedures() {
                // no-op
            }
            
            /// <summary>
            /// Same object as FillResourceTempsProcedure._Instance; reading it through any form
            /// proxy returns that one wrapper.
            /// </summary>
            [OriginalName("Fill_Resource_Temps")]
            public FillResourceTempsProcedure FillResourceTemps {
                get {
                    return FillResourceTempsProcedure._Instance;
                }
            }

            /// <summary>
            /// Same object as FillTableFieldsTempProcedure._Instance.
            /// </summary>
            [OriginalName("Fill_Table_Fields_Temp")]
            public FillTableFieldsTempProcedure FillTableFieldsTemp {
                get {
                    return FillTableFieldsTempProcedure._Instance;
                }
            }
        }
        
        /// <summary>
        /// Wrapper for the form function "Get_Form_Series": takes a product ID, a form name and a
        /// form list table, and returns a short. Like every function wrapper here, its Invoke
        /// reserves argument slot 0 for the return value and puts the parameters after it.
        /// </summary>
        public class GetFormSeriesFunction : FunctionBase {
            /// <summary>
            /// Shared wrapper instance, created on the first read of _Instance.
            /// </summary>
            private static GetFormSeriesFunction instance;
            private GetFormSeriesFunction()
                : base() {
            }

            /// <summary>
            /// Looks up the function by form and function name on each read, so the script object
            /// is never cached here.
            /// </summary>
            protected override Script WrappedScript {
                get {
                    return root.Dictionary.Forms["SC_Trigger_Object"].Functions["Get_Form_Series"];
                }
            }

            /// <summary>
            /// Lazy singleton accessor; the leading underscore is why the property is marked not
            /// CLS-compliant.
            /// </summary>
            [CLSCompliant(false)]
            public static GetFormSeriesFunction _Instance {
                get {
                    if (instance == null) {
                        instance = new GetFormSeriesFunction();
                    }
                    return instance;
                }
            }

            /// <summary>
            /// String map created on first read and shared by every caller of this singleton.
            /// </summary>
            private Dictionary<string, string> userProperties;
            public Dictionary<string, string> UserProperties {
                get {
                    if (userProperties == null) {
                        userProperties = new Dictionary<string, string>();
                    }
                    return userProperties;
                }
            }

            /// <summary>
            /// Set to an empty string on first read; nothing else assigns it.
            /// </summary>
            private string documentation;
            public string Documentation {
                get {
                    if (documentation == null) {
                        documentation = "";
                    }
                    return documentation;
                }
            }

            /// <summary>
            /// Registers a handler with AttachType.Before; the handler sees the same typed args as
            /// the after event.
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal {
                add {
                    AddEventHandler(value, AttachType.Before);
                }
                remove {
                    RemoveEventHandler(value);
                }
            }

            /// <summary>
            /// Registers a handler with AttachType.After; such a handler can change the returned
            /// value through the result setter on the event args.
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal {
                add {
                    AddEventHandler(value, AttachType.After);
                }
                remove {
                    RemoveEventHandler(value);
                }
            }

            /// <summary>
            /// Function variant of the event hook: the base class also passes the return Argument,
            /// which is handed to the event args so handlers can read and set the result.
            /// </summary>
            protected override void FireInvokeEvent(Argument[] args, Argument returnValue, Delegate handler) {
                InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
                typedHandler(this, new InvokeEventArgs(args, returnValue));
            }
            
            /// <summary>
            /// Runs the function and returns its short result. The array has four slots: index 0 is
            /// the return slot, then product ID, form name and form list at 1 to 3. After the
            /// script runs, slot 0 is read back into the local field, which converts to short on
            /// return.
            /// </summary>
            public short Invoke(FieldReadOnly<short> IiProductId, FieldReadOnly<string> IsFormName, ScFormListTable ScFormList) {                
                Argument[] args = new Argument[4];
                // The result field starts at 0; the assignment and the later return as short rely
                // on conversions between Field<short> and short that the library type provides.
                Field<short> _RiSeriesNumber = ((short)(0));
                args[0] = PrimitiveToArgument(_RiSeriesNumber);
                args[1] = PrimitiveToArgument(IiProductId);
                args[2] = PrimitiveToArgument(IsFormName);
                args[3] = Table.ToArgument(ScFormList);
                // Runs the script with the packed arguments; the result is expected in args[0]
                // afterwards.
                WrappedScript.Invoke(args, InvokeOptions.None);
                // If the result field is not anchored, its value is replaced by whatever the
                // script left in slot 0, cast straight to short; a slot holding another type makes
                // that unboxing cast throw. If it is anchored, the field's own value is returned
                // without this copy.
                if (!_RiSeriesNumber.IsAnchored) {
                    _RiSeriesNumber.Value = ((short)(args[0].Value));
                }
                // The local Field<short> goes back as a short through its conversion; for example
                // if the script leaves 7 in slot 0, the caller gets 7.
                return _RiSeriesNumber;
            }

            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
            
            /// <summary>
            /// Typed view of one call for handlers. The indexes differ from Invoke: the return
            /// value comes as a separate returnValue, so args[0] here is the product ID, not the
            /// result slot.
            /// </summary>
            public class InvokeEventArgs : FunctionEventArgs {
                private short _IiSeriesNumber;
                private short _IiProductId;
                private string _IsFormName;
                private ScFormListTable _ScFormList;

                /// <summary>
                /// With Invoke's layout of result, product ID, form name, form list, the handler
                /// side sees returnValue as the result, args[0] as product ID, args[1] as form name
                /// and args[2] as the form list table.
                /// </summary>
                internal InvokeEventArgs(Argument[] args, Argument returnValue)
                    : base(args, returnValue) {
                    // The result is read from returnValue through Convert.ChangeType; a null value
                    // throws here because null cannot become a short.
                    _IiSeriesNumber = ((short)(System.Convert.ChangeType(returnValue.Value, typeof(short))));
                    _IiProductId = ((short)(System.Convert.ChangeType(args[0].Value, typeof(short))));
                    _IsFormName = ((string)(System.Convert.ChangeType(args[1].Value, typeof(string))));
                    // The third parameter is a table, so it is wrapped through the form list
                    // table's shared _Instance.Clone rather than converted.
                    _ScFormList = ScFormListTable._Instance.Clone(((TableReferenceValue)(args[2].Value)));
                }

                /// <summary>
                /// Reading gives the value captured when the args were built; setting updates that
                /// copy and also writes the new value into the returnValue Argument, so the change
                /// reaches whatever holds that Argument.
                /// </summary>
                public virtual short result {
                    get {
                        return this._IiSeriesNumber;
                    }
                    // Both writes are needed: only the first would change what this object
                    // reports, and only the second would leave result returning the old value.
                    set {
                        this._IiSeriesNumber = value;
                        this._returnValue.Value = value;
                    }
                }

                public virtual short inParam1 {
                    get {
                        return this._IiProductId;
                    }
                }

                public virtual string inParam2 {
                    get {
                        return this._IsFormName;
                    }
                }

                /// <summary>
                /// Form list table argument, wrapped as a typed proxy in the constructor.
                /// </summary>
                public virtual ScFormListTable inoutParam3 {
                    get {
                        return this._ScFormList;
                    }
                }
            }
        }
        
        /// <summary>
        /// Wrapper for the form function "Get_Nearest_Form_Name": takes a product ID and a form
        /// name and returns a string.
        /// </summary>
        public class GetNearestFormNameFunction : FunctionBase {
            private static GetNearestFormNameFunction instance;
            private GetNearestFormNameFunction()
                : base() {
            }

            /// <summary>
            /// Resolves "Get_Nearest_Form_Name" by name on every read.
            /// </summary>
            protected override Script WrappedScript {
                get {
                    return root.Dictionary.Forms["SC_Trigger_Object"].Functions["Get_Nearest_Form_Name"];
                }
            }

            [CLSCompliant(false)]
            public static GetNearestFormNameFunction _Instance {
                get {
                    if (instance == null) {
                        instance = new GetNearestFormNameFunction();
                    }
                    return instance;
                }
            }

            private Dictionary<string, string> userProperties;
            public Dictionary<string, string> UserProperties {
                get {
                    if (userProperties == null) {
                        userProperties = new Dictionary<string, string>();
                    }
                    return userProperties;
                }
            }

            private string documentation;
            public string Documentation {
                get {
                    if (documentation == null) {
                        documentation = "";
                    }
                    return documentation;
                }
            }

            public event InvokeEventHandler InvokeBeforeOriginal {
                add {
                    AddEventHandler(value, AttachType.Before);
                }
                remove {
                    RemoveEventHandler(value);
                }
            }

            public event InvokeEventHandler InvokeAfterOriginal {
                add {
                    AddEventHandler(value, AttachType.After);
                }
                remove {
                    RemoveEventHandler(value);
                }
            }

            protected override void FireInvokeEvent(Argument[] args, Argument returnValue, Delegate handler) {
                InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
                typedHandler(this, new InvokeEventArgs(args, returnValue));
            }
            
            /// <summary>
            /// Three slots: result at 0, then product ID and form name. The result field starts as
            /// null and, when not anchored, takes whatever string the script left in slot 0, which
            /// may itself be null.
            /// </summary>
            public string Invoke(FieldReadOnly<short> IiProductId, FieldReadOnly<string> IsFormName) {                
                Argument[] args = new Argument[3];
                // The starting value is null, not an empty string, so if the script never writes
                // slot 0 the caller can get null back.
                Field<string> _RsFormName = ((string)(null));
                args[0] = PrimitiveToArgument(_RsFormName);
                args[1] = PrimitiveToArgument(IiProductId);
                args[2] = PrimitiveToArgument(IsFormName);
                WrappedScript.Invoke(args, InvokeOptions.None);
                // When not anchored, slot 0 is cast to string; a non-string value there makes the
                // cast throw, while null passes through as null.
                if (!_RsFormName.IsAnchored) {
                    _RsFormName.Value = ((string)(args[0].Value));
                }
                return _RsFormName;
            }

            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
            
            public class InvokeEventArgs : FunctionEventArgs {
                private string _RsFormName;
                private short _IiProductId;
                private string _IsFormName;

                /// <summary>
                /// On the handler side returnValue is the form name result, args[0] the product ID
                /// and args[1] the form name passed in. A null result converts to a null string
                /// without throwing.
                /// </summary>
                internal InvokeEventArgs(Argument[] args, Argument returnValue)
                    : base(args, returnValue) {
                    _RsFormName = ((string)(System.Convert.ChangeType(returnValue.Value, typeof(string))));
                    _IiProductId = ((short)(System.Convert.ChangeType(args[0].Value, typeof(short))));
                    _IsFormName = ((string)(System.Convert.ChangeType(args[1].Value, typeof(string))));
                }

                /// <summary>
                /// Setter updates both the cached string and the returnValue Argument, the same way
                /// as the series functions.
                /// </summary>
                public virtual string result {
                    get {
                        return this._RsFormName;
                    }
                    set {
                        this._RsFormName = value;
                        this._returnValue.Value = value;
                    }
                }

                public virtual short inParam1 {
                    get {
                        return this._IiProductId;
                    }
                }

                public virtual string inParam2 {
                    get {
                        return this._IsFormName;
                    }
                }
            }
        }
        
        /// <summary>
        /// Wrapper for the form function "Get_Nearest_Report_Name", same shape as the nearest form
        /// name wrapper but with a report name parameter.
        /// </summary>
        public class GetNearestReportNameFunction : FunctionBase {
            private static GetNearestReportNameFunction instance;
            private GetNearestReportNameFunction()
                : base() {
            }

            /// <summary>
            /// Resolves "Get_Nearest_Report_Name" by name on every read.
            /// </summary>
            protected override Script WrappedScript {
                get {
                    return root.Dictionary.Forms["SC_Trigger_Object"].Functions["Get_Nearest_Report_Name"];
                }
            }

            [CLSCompliant(false)]
            public static GetNearestReportNameFunction _Instance {
                get {
                    if (instance == null) {
                        instance = new GetNearestReportNameFunction();
                    }
                    return instance;
                }
            }

            private Dictionary<string, string> userProperties;
            public Dictionary<string, string> UserProperties {
                get {
                    if (userProperties == null) {
                        userProperties = new Dictionary<string, string>();
                    }
                    return userProperties;
                }
            }

            private string documentation;
            public string Documentation {
                get {
                    if (documentation == null) {
                        documentation = "";
                    }
                    return documentation;
                }
            }

            public event InvokeEventHandler InvokeBeforeOriginal {
                add {
                    AddEventHandler(value, AttachType.Before);
                }
                remove {
                    RemoveEventHandler(value);
                }
            }

            public event InvokeEventHandler InvokeAfterOriginal {
                add {
                    AddEventHandler(value, AttachType.After);
                }
                remove {
                    RemoveEventHandler(value);
                }
            }

            protected override void FireInvokeEvent(Argument[] args, Argument returnValue, Delegate handler) {
                InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
                typedHandler(this, new InvokeEventArgs(args, returnValue));
            }
            
            /// <summary>
            /// Slot 0 holds the string result, slot 1 the product ID and slot 2 the report name;
            /// the result field starts as null and takes slot 0 back when not anchored.
            /// </summary>
            public string Invoke(FieldReadOnly<short> IiProductId, FieldReadOnly<string> IsReportName) {                
                Argument[] args = new Argument[3];
                Field<string> _RsReportName = ((string)(null));
                args[0] = PrimitiveToArgument(_RsReportName);
                args[1] = PrimitiveToArgument(IiProductId);
                args[2] = PrimitiveToArgument(IsReportName);
                WrappedScript.Invoke(args, InvokeOptions.None);
                if (!_RsReportName.IsAnchored) {
                    _RsReportName.Value = ((string)(args[0].Value));
                }
                return _RsReportName;
            }

            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
            
            public class InvokeEventArgs : FunctionEventArgs {
                private string _RsReportName;
                private short _IiProductId;
                private string _IsReportName;

                /// <summary>
                /// returnValue carries the report name result; args[0] and args[1] are the product
                /// ID and report name, shifted down by one from Invoke's layout.
                /// </summary>
                internal InvokeEventArgs(Argument[] args, Argument returnValue)
                    : base(args, returnValue) {
                    _RsReportName = ((string)(System.Convert.ChangeType(returnValue.Value, typeof(string))));
                    _IiProductId = ((short)(System.Convert.ChangeType(args[0].Value, typeof(short))));
                    _IsReportName = ((string)(System.Convert.ChangeType(args[1].Value, typeof(string))));
                }

                /// <summary>
                /// Setting the result writes through to the returnValue Argument as well as the
                /// cached field.
                /// </summary>
                public virtual string result {
                    get {
                        return this._RsReportName;
                    }
                    set {
                        this._RsReportName = value;
                        this._returnValue.Value = value;
                    }
                }

                public virtual short inParam1 {
                    get {
                        return this._IiProductId;
                    }
                }

                public virtual string inParam2 {
                    get {
                        return this._IsReportName;
                    }
                }
            }
        }
        
        /// <summary>
        /// Wrapper for the form function "Get_Nearest_Window_Name": takes a product ID, a form name
        /// and a window name, and returns a string.
        /// </summary>
        public class GetNearestWindowNameFunction : FunctionBase {
            private static GetNearestWindowNameFunction instance;
            private GetNearestWindowNameFunction()
                : base() {
            }

            /// <summary>
            /// Resolves "Get_Nearest_Window_Name" by name on every read.
            /// </summary>
            protected override Script WrappedScript {
                get {
                    return root.Dictionary.Forms["SC_Trigger_Object"].Functions["Get_Nearest_Window_Name"];
                }
            }

            [CLSCompliant(false)]
            public static GetNearestWindowNameFunction _Instance {
                get {
                    if (instance == null) {
                        instance = new GetNearestWindowNameFunction();
                    }
                    return instance;
                }
            }

            private Dictionary<string, string> userProperties;
            public Dictionary<string, string> UserProperties {
                get {
                    if (userProperties == null) {
                        userProperties = new Dictionary<string, string>();
                    }
                    return userProperties;
                }
            }

            private string documentation;
            public string Documentation {
                get {
                    if (documentation == null) {
                        documentation = "";
                    }
                    return documentation;
                }
            }

            public event InvokeEventHandler InvokeBeforeOriginal {
                add {
                    AddEventHandler(value, AttachType.Before);
                }
                remove {
                    RemoveEventHandler(value);
                }
            }

            public event InvokeEventHandler InvokeAfterOriginal {
                add {
                    AddEventHandler(value, AttachType.After);
                }
                remove {
                    RemoveEventHandler(value);
                }
            }

            protected override void FireInvokeEvent(Argument[] args, Argument returnValue, Delegate handler) {
                InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
                typedHandler(this, new InvokeEventArgs(args, returnValue));
            }
            
            /// <summary>
            /// Four slots: result at 0, then product ID, form name and window name at 1 to 3. The
            /// string result starts as null and is read back from slot 0 unless the field is
            /// anchored.
            /// </summary>
            public string Invoke(FieldReadOnly<short> IiProductId, FieldReadOnly<string> IsFormName, FieldReadOnly<string> IsWindowName) {                
                Argument[] args = new Argument[4];
                Field<string> _RsWindowName = ((string)(null));
                args[0] = PrimitiveToArgument(_RsWindowName);
                args[1] = PrimitiveToArgument(IiProductId);
                args[2] = PrimitiveToArgument(IsFormName);
                args[3] = PrimitiveToArgument(IsWindowName);
                WrappedScript.Invoke(args, InvokeOptions.None);
                if (!_RsWindowName.IsAnchored) {
                    _RsWindowName.Value = ((string)(args[0].Value));
                }
                return _RsWindowName;
            }

            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
            
            public class InvokeEventArgs : FunctionEventArgs {
                private string _RsWindowName;
                private short _IiProductId;
                private string _IsFormName;
                private string _IsWindowName;

                /// <summary>
                /// Handler-side layout: returnValue is the window name result, args[0] to args[2]
                /// are product ID, form name and window name.
                /// </summary>
                internal InvokeEventArgs(Argument[] args, Argument returnValue)
                    : base(args, returnValue) {
                    _RsWindowName = ((string)(System.Convert.ChangeType(returnValue.Value, typeof(string))));
                    _IiProductId = ((short)(System.Convert.ChangeType(args[0].Value, typeof(short))));
                    _IsFormName = ((string)(System.Convert.ChangeType(args[1].Value, typeof(string))));
                    _IsWindowName = ((string)(System.Convert.ChangeType(args[2].Value, typeof(string))));
                }

                /// <summary>
                /// Writes through to the returnValue Argument as well as the cached string.
                /// </summary>
                public virtual string result {
                    get {
                        return this._RsWindowName;
                    }
                    set {
                        this._RsWindowName = value;
                        this._returnValue.Value = value;
                    }
                }

                public virtual short inParam1 {
                    get {
                        return this._IiProductId;
                    }
                }

                public virtual string inParam2 {
                    get {
                        return this._IsFormName;
                    }
                }

                public virtual string inParam3 {
                    get {
                        return this._IsWindowName;
                    }
                }
            }
        }
        
        /// <summary>
        /// Wrapper for the form function "Get_Report_Series": takes a product ID and a report name
        /// and returns a short.
        /// </summary>
        public class GetReportSeriesFunction : FunctionBase {
            private static GetReportSeriesFunction instance;
            private GetReportSeriesFunction()
                : base() {
            }

            /// <summary>
            /// Resolves "Get_Report_Series" by name on every read.
            /// </summary>
            protected override Script WrappedScript {
                get {
                    return root.Dictionary.Forms["SC_Trigger_Object"].Functions["Get_Report_Series"];
                }
            }

            [CLSCompliant(false)]
            public static GetReportSeriesFunction _Instance {
                get {
                    if (instance == null) {
                        instance = new GetReportSeriesFunction();
                    }
                    return instance;
                }
            }

            private Dictionary<string, string> userProperties;
            public Dictionary<string, string> UserProperties {
                get {
                    if (userProperties == null) {
                        userProperties = new Dictionary<string, string>();
                    }
                    return userProperties;
                }
            }

            private string documentation;
            public string Documentation {
                get {
                    if (documentation == null) {
                        documentation = "";
                    }
                    return documentation;
                }
            }

            public event InvokeEventHandler InvokeBeforeOriginal {
                add {
                    AddEventHandler(value, AttachType.Before);
                }
                remove {
                    RemoveEventHandler(value);
                }
            }

            public event InvokeEventHandler InvokeAfterOriginal {
                add {
                    AddEventHandler(value, AttachType.After);
                }
                remove {
                    RemoveEventHandler(value);
                }
            }

            protected override void FireInvokeEvent(Argument[] args, Argument returnValue, Delegate handler) {
                InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
                typedHandler(this, new InvokeEventArgs(args, returnValue));
            }
            
            /// <summary>
            /// Three slots: short result at 0 starting from 0, then product ID and report name. If
            /// the script leaves 12 in slot 0 and the field is not anchored, the caller receives
            /// 12.
            /// </summary>
            public short Invoke(FieldReadOnly<short> IiProductId, FieldReadOnly<string> IsReportName) {                
                Argument[] args = new Argument[3];
                Field<short> _RiSeriesNumber = ((short)(0));
                args[0] = PrimitiveToArgument(_RiSeriesNumber);
                args[1] = PrimitiveToArgument(IiProductId);
                args[2] = PrimitiveToArgument(IsReportName);
                WrappedScript.Invoke(args, InvokeOptions.None);
                if (!_RiSeriesNumber.IsAnchored) {
                    _RiSeriesNumber.Value = ((short)(args[0].Value));
                }
                return _RiSeriesNumber;
            }

            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
            
            public class InvokeEventArgs : FunctionEventArgs {
                private short _IiSeriesNumber;
                private short _IiProductId;
                private string _IsReportName;

                /// <summary>
                /// returnValue becomes the series number through ChangeType, which throws on null;
                /// args[0] is the product ID and args[1] the report name.
                /// </summary>
                internal InvokeEventArgs(Argument[] args, Argument returnValue)
                    : base(args, returnValue) {
                    _IiSeriesNumber = ((short)(System.Convert.ChangeType(returnValue.Value, typeof(short))));
                    _IiProductId = ((short)(System.Convert.ChangeType(args[0].Value, typeof(short))));
                    _IsReportName = ((string)(System.Convert.ChangeType(args[1].Value, typeof(string))));
                }

                /// <summary>
                /// Setter keeps the cached short and the returnValue Argument in step.
                /// </summary>
                public virtual short result {
                    get {
                        return this._IiSeriesNumber;
                    }
                    set {
                        this._IiSeriesNumber = value;
                        this._returnValue.Value = value;
                    }
                }

                public virtual short inParam1 {
                    get {
                        return this._IiProductId;
                    }
                }

                public virtual string inParam2 {
                    get {
                        return this._IsReportName;
                    }
                }
            }
        }
        
        /// <summary>
        /// Wrapper for the form function "Get_Series_Name": takes one short and returns a string.
        /// </summary>
        public class GetSeriesNameFunction : FunctionBase {
            private static GetSeriesNameFunction instance;
            private GetSeriesNameFunction()
                : base() {
            }

            /// <summary>
            /// Resolves "Get_Series_Name" by name on every read.
            /// </summary>
            protected override Script WrappedScript {
                get {
                    return root.Dictionary.Forms["SC_Trigger_Object"].Functions["Get_Series_Name"];
                }
            }

            [CLSCompliant(false)]
            public static GetSeriesNameFunction _Instance {
                get {
                    if (instance == null) {
                        instance = new GetSeriesNameFunction();
                    }
                    return instance;
                }
            }

            private Dictionary<string, string> userProperties;
            public Dictionary<string, string> UserProperties {
                get {
                    if (userProperties == null) {
                        userProperties = new Dictionary<string, string>();
                    }
                    return userProperties;
                }
            }

            private string documentation;
            public string Documentation {
                get {
                    if (documentation == null) {
                        documentation = "";
                    }
                    return documentation;
                }
            }

            public event InvokeEventHandler InvokeBeforeOriginal {
                add {
                    AddEventHandler(value, AttachType.Before);
                }
                remove {
                    RemoveEventHandler(value);
                }
            }

            public event InvokeEventHandler InvokeAfterOriginal {
                add {
                    AddEventHandler(value, AttachType.After);
                }
                remove {
                    RemoveEventHandler(value);
                }
            }

            protected override void FireInvokeEvent(Argument[] args, Argument returnValue, Delegate handler) {
                InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
                typedHandler(this, new InvokeEventArgs(args, returnValue));
            }
            
            /// <summary>
            /// Smallest layout here: two slots, the string result at 0 and the series number at 1.
            /// The result starts as null and is replaced from slot 0 unless the field is anchored.
            /// </summary>
            public string Invoke(FieldReadOnly<short> IiSeriesNumber) {                
                Argument[] args = new Argument[2];
                Field<string> _RsSeriesName = ((string)(null));
                args[0] = PrimitiveToArgument(_RsSeriesName);
                args[1] = PrimitiveToArgument(IiSeriesNumber);
                WrappedScript.Invoke(args, InvokeOptions.None);
                if (!_RsSeriesName.IsAnchored) {
                    _RsSeriesName.Value = ((string)(args[0].Value));
                }
                return _RsSeriesName;
            }

            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
            
            public class InvokeEventArgs : FunctionEventArgs {
                private string _RsSeriesName;
                private short _IiSeriesNumber;

                /// <summary>
                /// returnValue is the name result; the only parameter sits at args[0], not args[1]
                /// as in Invoke's array.
                /// </summary>
                internal InvokeEventArgs(Argument[] args, Argument returnValue)
                    : base(args, returnValue) {
                    _RsSeriesName = ((string)(System.Convert.ChangeType(returnValue.Value, typeof(string))));
                    _IiSeriesNumber = ((short)(System.Convert.ChangeType(args[0].Value, typeof(short))));
                }

                /// <summary>
                /// Writes through to the returnValue Argument along with the cached string.
                /// </summary>
                public virtual string result {
                    get {
                        return this._RsSeriesName;
                    }
                    set {
                        this._RsSeriesName = value;
                        this._returnValue.Value = value;
                    }
                }

                public virtual short inParam1 {
                    get {
                        return this._IiSeriesNumber;
                    }
                }
            }
        }
        
        /// <summary>
        /// Wrapper for the form function "Get_Table_Field_Type": takes a product ID, a table name
        /// and a field name and returns a short.
        /// </summary>
        public class GetTableFieldTypeFunction : FunctionBase {
            private static GetTableFieldTypeFunction instance;
            private GetTableFieldTypeFunction()
                : base() {
            }

            /// <summary>
            /// Resolves "Get_Table_Field_Type" by name on every read.
            /// </summary>
            protected override Script WrappedScript {
                get {
                    return root.Dictionary.Forms["SC_Trigger_Object"].Functions["Get_Table_Field_Type"];
                }
            }

            [CLSCompliant(false)]
            public static GetTableFieldTypeFunction _Instance {
                get {
                    if (instance == null) {
                        instance = new GetTableFieldTypeFunction();
                    }
                    return instance;
                }
            }

            private Dictionary<string, string> userProperties;
            public Dictionary<string, string> UserProperties {
                get {
                    if (userProperties == null) {
                        userProperties = new Dictionary<string, string>();
                    }
                    return userProperties;
                }
            }

            private string documentation;
            public string Documentation {
                get {
                    if (documentation == null) {
                        documentation = "";
                    }
                    return documentation;
                }
            }

            public event InvokeEventHandler InvokeBeforeOriginal {
                add {
                    AddEventHandler(value, AttachType.Before);
                }
                remove {
                    RemoveEventHandler(value);
                }
            }

            public event InvokeEventHandler InvokeAfterOriginal {
                add {
                    AddEventHandler(value, AttachType.After);
                }
                remove {
                    RemoveEventHandler(value);
                }
            }

            protected override void FireInvokeEvent(Argument[] args, Argument returnValue, Delegate handler) {
                InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
                typedHandler(this, new InvokeEventArgs(args, returnValue));
            }
            
            /// <summary>
            /// Four slots: the short result at 0 starting from 0, then product ID, table name and
            /// field name. If the field is anchored, the value left in slot 0 is not copied back
            /// and the field's own value is returned.
            /// </summary>
            public short Invoke(FieldReadOnly<short> IiProductId, FieldReadOnly<string> IsTableName, FieldReadOnly<string> IsFieldName) {                
                Argument[] args = new Argument[4];
                Field<short> _RiDatatype = ((short)(0));
                args[0] = PrimitiveToArgument(_RiDatatype);
                args[1] = PrimitiveToArgument(IiProductId);
                args[2] = PrimitiveToArgument(IsTableName);
                args[3] = PrimitiveToArgument(IsFieldName);
                WrappedScript.Invoke(args, InvokeOptions.None);
                if (!_RiDatatype.IsAnchored) {
                    _RiDatatype.Value = ((short)(args[0].Value));
                }
                return _RiDatatype;
            }

            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
            
            public class InvokeEventArgs : FunctionEventArgs {
                private short _RiDatatype;
                private short _IiProductId;
                private string _IsTableName;
                private string _IsFieldName;

                /// <summary>
                /// returnValue gives the short result; args[0] to args[2] are product ID, table
                /// name and field name. Each goes through ChangeType, so a null product ID or
                /// result throws.
                /// </summary>
                internal InvokeEventArgs(Argument[] args, Argument returnValue)
                    : base(args, returnValue) {
                    _RiDatatype = ((short)(System.Convert.ChangeType(returnValue.Value, typeof(short))));
                    _IiProductId = ((short)(System.Convert.ChangeType(args[0].Value, typeof(short))));
                    _IsTableName = ((string)(System.Convert.ChangeType(args[1].Value, typeof(string))));
                    _IsFieldName = ((string)(System.Convert.ChangeType(args[2].Value, typeof(string))));
                }

                /// <summary>
                /// Setting writes both the cached short and the returnValue Argument.
                /// </summary>
                public virtual short result {
                    get {
                        return this._RiDatatype;
                    }
                    set {
                        this._RiDatatype = value;
                        this._returnValue.Value = value;
                    }
                }

                public virtual short inParam1 {
                    get {
                        return this._IiProductId;
                    }
                }

                public virtual string inParam2 {
                    get {
                        return this._IsTableName;
                    }
                }

                public virtual string inParam3 {
                    get {
                        return this._IsFieldName;
                    }
                }
            }
        }
        
        /// <summary>
        /// Wrapper for the form function "Get_Table_Series": takes a product ID, a table name and a
        /// table list table and returns a short.
        /// </summary>
        public class GetTableSeriesFunction : FunctionBase {
            private static GetTableSeriesFunction instance;
            private GetTableSeriesFunction()
                : base() {
            }

            /// <summary>
            /// Resolves "Get_Table_Series" by name on every read.
            /// </summary>
            protected override Script WrappedScript {
                get {
                    return root.Dictionary.Forms["SC_Trigger_Object"].Functions["Get_Table_Series"];
                }
            }

            [CLSCompliant(false)]
            public static GetTableSeriesFunction _Instance {
                get {
                    if (instance == null) {
                        instance = new GetTableSeriesFunction();
                    }
                    return instance;
                }
            }

            private Dictionary<string, string> userProperties;
            public Dictionary<string, string> UserProperties {
                get {
                    if (userProperties == null) {
                        userProperties = new Dictionary<string, string>();
                    }
                    return userProperties;
                }
            }

            private string documentation;
            public string Documentation {
                get {
                    if (documentation == null) {
                        documentation = "";
                    }
                    return documentation;
                }
            }

            public event InvokeEventHandler InvokeBeforeOriginal {
                add {
                    AddEventHandler(value, AttachType.Before);
                }
                remove {
                    RemoveEventHandler(value);
                }
            }

            public event InvokeEventHandler InvokeAfterOriginal {
                add {
                    AddEventHandler(value, AttachType.After);
                }
                remove {
                    RemoveEventHandler(value);
                }
            }

            protected override void FireInvokeEvent(Argument[] args, Argument returnValue, Delegate handler) {
                InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
                typedHandler(this, new InvokeEventArgs(args, returnValue));
            }
            
            /// <summary>
            /// Four slots: short result at 0, then product ID, table name and the table list, which
            /// goes through Table.ToArgument instead of PrimitiveToArgument. The result is read
            /// back from slot 0 unless the field is anchored.
            /// </summary>
            public short Invoke(FieldReadOnly<short> IiProductId, FieldReadOnly<string> IsTableName, ScTableListTable ScTableList) {                
                Argument[] args = new Argument[4];
                Field<short> _RiSeriesNumber = ((short)(0));
                args[0] = PrimitiveToArgument(_RiSeriesNumber);
                args[1] = PrimitiveToArgument(IiProductId);
                args[2] = PrimitiveToArgument(IsTableName);
                args[3] = Table.ToArgument(ScTableList);
                WrappedScript.Invoke(args, InvokeOptions.None);
                if (!_RiSeriesNumber.IsAnchored) {
                    _RiSeriesNumber.Value = ((short)(args[0].Value));
                }
                return _RiSeriesNumber;
            }

            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
            
            public class InvokeEventArgs : FunctionEventArgs {
                private short _IiSeriesNumber;
                private short _IiProductId;
                private string _IsTableName;
                private ScTableListTable _ScTableList;

                /// <summary>
                /// Handler-side layout: returnValue is the series number, args[0] the product ID,
                /// args[1] the table name, and args[2] the table reference wrapped through
                /// ScTableListTable._Instance.Clone.
                /// </summary>
                internal InvokeEventArgs(Argument[] args, Argument returnValue)
                    : base(args, returnValue) {
                    _IiSeriesNumber = ((short)(System.Convert.ChangeType(returnValue.Value, typeof(short))));
                    _IiProductId = ((short)(System.Convert.ChangeType(args[0].Value, typeof(short))));
                    _IsTableName = ((string)(System.Convert.ChangeType(args[1].Value, typeof(string))));
                    _ScTableList = ScTableListTable._Instance.Clone(((TableReferenceValue)(args[2].Value)));
                }

                /// <summary>
                /// Setter writes through to the returnValue Argument as well.
                /// </summary>
                public virtual short result {
                    get {
                        return this._IiSeriesNumber;
                    }
                    set {
                        this._IiSeriesNumber = value;
                        this._returnValue.Value = value;
                    }
                }

                public virtual short inParam1 {
                    get {
                        return this._IiProductId;
                    }
                }

                public virtual string inParam2 {
                    get {
                        return this._IsTableName;
                    }
                }

                public virtual ScTableListTable inoutParam3 {
                    get {
                        return this._ScTableList;
                    }
                }
            }
        }
        
        /// <summary>
        /// Wrapper for the form function "Get_Window_Display_Name": takes a product ID, a form name
        /// and a window technical name and returns a string.
        /// </summary>
        public class GetWindowDisplayNameFunction : FunctionBase {
            private static GetWindowDisplayNameFunction instance;
            private GetWindowDisplayNameFunction()
                : base() {
            }

            /// <summary>
            /// Resolves "Get_Window_Display_Name" by name on every read.
            /// </summary>
            protected override Script WrappedScript {
                get {
                    return root.Dictionary.Forms["SC_Trigger_Object"].Functions["Get_Window_Display_Name"];
                }
            }

            [CLSCompliant(false)]
            public static GetWindowDisplayNameFunction _Instance {
                get {
                    if (instance == null) {
                        instance = new GetWindowDisplayNameFunction();
                    }
                    return instance;
                }
            }

            private Dictionary<string, string> userProperties;
            public Dictionary<string, string> UserProperties {
                get {
                    if (userProperties == null) {
                        userProperties = new Dictionary<string, string>();
                    }
                    return userProperties;
                }
            }

            private string documentation;
            public string Documentation {
                get {
                    if (documentation == null) {
                        documentation = "";
                    }
                    return documentation;
                }
            }

            public event InvokeEventHandler InvokeBeforeOriginal {
                add {
                    AddEventHandler(value, AttachType.Before);
                }
                remove {
                    RemoveEventHandler(value);
                }
            }

            public event InvokeEventHandler InvokeAfterOriginal {
                add {
                    AddEventHandler(value, AttachType.After);
                }
                remove {
                    RemoveEventHandler(value);
                }
            }

            protected override void FireInvokeEvent(Argument[] args, Argument returnValue, Delegate handler) {
                InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
                typedHandler(this, new InvokeEventArgs(args, returnValue));
            }
            
            /// <summary>
            /// Four slots: string result at 0 starting as null, then product ID, form name and
            /// window technical name. After the run, slot 0 replaces the result unless the field is
            /// anchored.
            /// </summary>
            public string Invoke(FieldReadOnly<short> IiProductId, FieldReadOnly<string> IsFormName, FieldReadOnly<string> IsWindowTechName) {                
                Argument[] args = new Argument[4];
                Field<string> _RsDisplayName = ((string)(null));
                args[0] = PrimitiveToArgument(_RsDisplayName);
                args[1] = PrimitiveToArgument(IiProductId);
                args[2] = PrimitiveToArgument(IsFormName);
                args[3] = PrimitiveToArgument(IsWindowTechName);
                WrappedScript.Invoke(args, InvokeOptions.None);
                if (!_RsDisplayName.IsAnchored) {
                    _RsDisplayName.Value = ((string)(args[0].Value));
                }
                return _RsDisplayName;
            }

            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
            
            public class InvokeEventArgs : FunctionEventArgs {
                private string _RsDisplayName;
                private short _IiProductId;
                private string _IsFormName;
                private string _IsWindowTechName;

                /// <summary>
                /// returnValue is the display name result; args[0] to args[2] follow Invoke's
                /// parameter order without the result slot.
                /// </summary>
                internal InvokeEventArgs(Argument[] args, Argument returnValue)
                    : base(args, returnValue) {
                    _RsDisplayName = ((string)(System.Convert.ChangeType(returnValue.Value, typeof(string))));
                    _IiProductId = ((short)(System.Convert.ChangeType(args[0].Value, typeof(short))));
                    _IsFormName = ((string)(System.Convert.ChangeType(args[1].Value, typeof(string))));
                    _IsWindowTechName = ((string)(System.Convert.ChangeType(args[2].Value, typeof(string))));
                }

                /// <summary>
                /// Keeps the cached display name and the returnValue Argument in step when a
                /// handler sets it.
                /// </summary>
                public virtual string result {
                    get {
                        return this._RsDisplayName;
                    }
                    set {
                        this._RsDisplayName = value;
                        this._returnValue.Value = value;
                    }
                }

                public virtual short inParam1 {
                    get {
                        return this._IiProductId;
                    }
                }

                public virtual string inParam2 {
                    get {
                        return this._IsFormName;
                    }
                }

                public virtual string inParam3 {
                    get {
                        return this._IsWindowTechName;
                    }
                }
            }
        }
        
        /// <summary>
        /// Wrapper for the form function "Get_Window_Field_Type": takes a product, form, window and
        /// field name and returns a short. It has the most parameters of any wrapper here.
        /// </summary>
        public class GetWindowFieldTypeFunction : FunctionBase {
            private static GetWindowFieldTypeFunction instance;
            private GetWindowFieldTypeFunction()
                : base() {
            }

            /// <summary>
            /// Resolves "Get_Window_Field_Type" by name on every read.
            /// </summary>
            protected override Script WrappedScript {
                get {
                    return root.Dictionary.Forms["SC_Trigger_Object"].Functions["Get_Window_Field_Type"];
                }
            }

            [CLSCompliant(false)]
            public static GetWindowFieldTypeFunction _Instance {
                get {
                    if (instance == null) {
                        instance = new GetWindowFieldTypeFunction();
                    }
                    return instance;
                }
            }

            private Dictionary<string, string> userProperties;
            public Dictionary<string, string> UserProperties {
                get {
                    if (userProperties == null) {
                        userProperties = new Dictionary<string, string>();
                    }
                    return userProperties;
                }
            }

            private string documentation;
            public string Documentation {
                get {
                    if (documentation == null) {
                        documentation = "";
                    }
                    return documentation;
                }
            }

            public event InvokeEventHandler InvokeBeforeOriginal {
                add {
                    AddEventHandler(value, AttachType.Before);
                }
                remove {
                    RemoveEventHandler(value);
                }
            }

            public event InvokeEventHandler InvokeAfterOriginal {
                add {
                    AddEventHandler(value, AttachType.After);
                }
                remove {
                    RemoveEventHandler(value);
                }
            }

            protected override void FireInvokeEvent(Argument[] args, Argument returnValue, Delegate handler) {
                InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
                typedHandler(this, new InvokeEventArgs(args, returnValue));
            }
            
            /// <summary>
            /// Five slots: short result at 0, then product, form, window and field name at 1 to 4.
            /// For example, after the script leaves 5 in slot 0, an unanchored field takes 5 and
            /// the caller receives 5.
            /// </summary>
            public short Invoke(FieldReadOnly<short> IiProduct, FieldReadOnly<string> IsForm, FieldReadOnly<string> IsWindow, FieldReadOnly<string> IsFieldName) {                
                Argument[] args = new Argument[5];
                Field<short> _RiFieldType = ((short)(0));
                args[0] = PrimitiveToArgument(_RiFieldType);
                args[1] = PrimitiveToArgument(IiProduct);
                args[2] = PrimitiveToArgument(IsForm);
                args[3] = PrimitiveToArgument(IsWindow);
                args[4] = PrimitiveToArgument(IsFieldName);
                WrappedScript.Invoke(args, InvokeOptions.None);
                if (!_RiFieldType.IsAnchored) {
                    _RiFieldType.Value = ((short)(args[0].Value));
                }
                return _RiFieldType;
            }

            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
            
            public class InvokeEventArgs : FunctionEventArgs {
                private short _RiFieldType;
                private short _IiProduct;
                private string _IsForm;
                private string _IsWindow;
                private string _IsFieldName;

                /// <summary>
                /// returnValue gives the field type; args[0] to args[3] hold product, form, window
                /// and field name, one index lower than in Invoke's array.
                /// </summary>
                internal InvokeEventArgs(Argument[] args, Argument returnValue)
                    : base(args, returnValue) {
                    _RiFieldType = ((short)(System.Convert.ChangeType(returnValue.Value, typeof(short))));
                    _IiProduct = ((short)(System.Convert.ChangeType(args[0].Value, typeof(short))));
                    _IsForm = ((string)(System.Convert.ChangeType(args[1].Value, typeof(string))));
                    _IsWindow = ((string)(System.Convert.ChangeType(args[2].Value, typeof(string))));
                    _IsFieldName = ((string)(System.Convert.ChangeType(args[3].Value, typeof(string))));
                }

                /// <summary>
                /// Setter writes through to the returnValue Argument and the cached short together.
                /// </summary>
                public virtual short result {
                    get {
                        return this._RiFieldType;
                    }
                    set {
                        this._RiFieldType = value;
                        this._returnValue.Value = value;
                    }
                }

                public virtual short inParam1 {
                    get {
                        return this._IiProduct;
                    }
                }

                public virtual string inParam2 {
                    get {
                        return this._IsForm;
                    }
                }

                public virtual string inParam3 {
                    get {
                        return this._IsWindow;
                    }
                }

                public virtual string inParam4 {
                    get {
                        return this._IsFieldName;
                    }
                }
            }
        }
        
        /// <summary>
        /// Wrapper for the form function "Get_Window_Type": takes a product ID, a form name and a
        /// window name and returns a short.
        /// </summary>
        public class GetWindowTypeFunction : FunctionBase {
            private static GetWindowTypeFunction instance;
            private GetWindowTypeFunction()
                : base() {
            }

            /// <summary>
            /// Resolves "Get_Window_Type" by name on every read.
            /// </summary>
            protected override Script WrappedScript {
                get {
                    return root.Dictionary.Forms["SC_Trigger_Object"].Functions["Get_Window_Type"];
                }
            }

            [CLSCompliant(false)]
            public static GetWindowTypeFunction _Instance {
                get {
                    if (instance == null) {
                        instance = new GetWindowTypeFunction();
                    }
                    return instance;
                }
            }

            private Dictionary<string, string> userProperties;
            public Dictionary<string, string> UserProperties {
                get {
                    if (userProperties == null) {
                        userProperties = new Dictionary<string, string>();
                    }
                    return userProperties;
                }
            }

            private string documentation;
            public string Documentation {
                get {
                    if (documentation == null) {
                        documentation = "";
                    }
                    return documentation;
                }
            }

            public event InvokeEventHandler InvokeBeforeOriginal {
                add {
                    AddEventHandler(value, AttachType.Before);
                }
                remove {
                    RemoveEventHandler(value);
                }
            }

            public event InvokeEventHandler InvokeAfterOriginal {
                add {
                    AddEventHandler(value, AttachType.After);
                }
                remove {
                    RemoveEventHandler(value);
                }
            }

            protected override void FireInvokeEvent(Argument[] args, Argument returnValue, Delegate handler) {
                InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
                typedHandler(this, new InvokeEventArgs(args, returnValue));
            }
            
            /// <summary>
            /// Four slots: short result at 0 starting from 0, then product ID, form name and window
            /// name; slot 0 is copied back unless the field is anchored.
            /// </summary>
            public short Invoke(FieldReadOnly<short> IiProductId, FieldReadOnly<string> IsFormName, FieldReadOnly<string> IsWindowName) {                
                Argument[] args = new Argument[4];
                Field<short> _RiWindowType = ((short)(0));
                args[0] = PrimitiveToArgument(_RiWindowType);
                args[1] = PrimitiveToArgument(IiProductId);
                args[2] = PrimitiveToArgument(IsFormName);
                args[3] = PrimitiveToArgument(IsWindowName);
                WrappedScript.Invoke(args, InvokeOptions.None);
                if (!_RiWindowType.IsAnchored) {
                    _RiWindowType.Value = ((short)(args[0].Value));
                }
                return _RiWindowType;
            }

            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
            
            public class InvokeEventArgs : FunctionEventArgs {
                private short _RiWindowType;
                private short _IiProductId;
                private string _IsFormName;
                private string _IsWindowName;

                /// <summary>
                /// returnValue is the window type; args[0] to args[2] are product ID, form name and
                /// window name.
                /// </summary>
                internal InvokeEventArgs(Argument[] args, Argument returnValue)
                    : base(args, returnValue) {
                    _RiWindowType = ((short)(System.Convert.ChangeType(returnValue.Value, typeof(short))));
                    _IiProductId = ((short)(System.Convert.ChangeType(args[0].Value, typeof(short))));
                    _IsFormName = ((string)(System.Convert.ChangeType(args[1].Value, typeof(string))));
                    _IsWindowName = ((string)(System.Convert.ChangeType(args[2].Value, typeof(string))));
                }

                /// <summary>
                /// Setter updates both the cached short and the returnValue Argument.
                /// </summary>
                public virtual short result {
                    get {
                        return this._RiWindowType;
                    }
                    set {
                        this._RiWindowType = value;
                        this._returnValue.Value = value;
                    }
                }

                public virtual short inParam1 {
                    get {
                        return this._IiProductId;
                    }
                }

                public virtual string inParam2 {
                    get {
                        return this._IsFormName;
                    }
                }

                public virtual string inParam3 {
                    get {
                        return this._IsWindowName;
                    }
                }
            }
        }
        
        /// <summary>
        /// Wrapper for the form function "Is_Scrolling_Window": takes a product ID, a form name and
        /// a window name and returns a bool.
        /// </summary>
        public class IsScrollingWindowFunction : FunctionBase {
            private static IsScrollingWindowFunction instance;
            private IsScrollingWindowFunction()
                : base() {
            }

            /// <summary>
            /// Resolves "Is_Scrolling_Window" by name on every read.
            /// </summary>
            protected override Script WrappedScript {
                get {
                    return root.Dictionary.Forms["SC_Trigger_Object"].Functions["Is_Scrolling_Window"];
                }
            }

            [CLSCompliant(false)]
            public static IsScrollingWindowFunction _Instance {
                get {
                    if (instance == null) {
                        instance = new IsScrollingWindowFunction();
                    }
                    return instance;
                }
            }

            private Dictionary<string, string> userProperties;
            public Dictionary<string, string> UserProperties {
                get {
                    if (userProperties == null) {
                        userProperties = new Dictionary<string, string>();
                    }
                    return userProperties;
                }
            }

            private string documentation;
            public string Documentation {
                get {
                    if (documentation == null) {
                        documentation = "";
                    }
                    return documentation;
                }
            }

            public event InvokeEventHandler InvokeBeforeOriginal {
                add {
                    AddEventHandler(value, AttachType.Before);
                }
                remove {
                    RemoveEventHandler(value);
                }
            }

            public event InvokeEventHandler InvokeAfterOriginal {
                add {
                    AddEventHandler(value, AttachType.After);
                }
                remove {
                    RemoveEventHandler(value);
                }
            }

            protected override void FireInvokeEvent(Argument[] args, Argument returnValue, Delegate handler) {
                InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
                typedHandler(this, new InvokeEventArgs(args, returnValue));
            }
            
            /// <summary>
            /// Same four-slot layout as the window type function, but the result is a bool that
            /// starts as false.
            /// </summary>
            public bool Invoke(FieldReadOnly<short> IiProductId, FieldReadOnly<string> IsFormName, FieldReadOnly<string> IsWindowName) {                
                Argument[] args = new Argument[4];
                // Starts at false, so if slot 0 is never changed by the script and the field is
                // not anchored, false is what gets copied back and returned.
                Field<bool> _RbIsScrollingWindow = false;
                args[0] = PrimitiveToArgument(_RbIsScrollingWindow);
                args[1] = PrimitiveToArgument(IiProductId);
                args[2] = PrimitiveToArgument(IsFormName);
                args[3] = PrimitiveToArgument(IsWindowName);
                WrappedScript.Invoke(args, InvokeOptions.None);
                // The unboxing cast requires slot 0 to hold a bool; a numeric value there would
                // make it throw.
                if (!_RbIsScrollingWindow.IsAnchored) {
                    _RbIsScrollingWindow.Value = ((bool)(args[0].Value));
                }
                return _RbIsScrollingWindow;
            }

            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
            
            public class InvokeEventArgs : FunctionEventArgs {
                private bool _RbIsScrollingWindow;
                private short _IiProductId;
                private string _IsFormName;
                private string _IsWindowName;

                /// <summary>
                /// returnValue is the bool result; args[0] to args[2] are product ID, form name and
                /// window name.
                /// </summary>
                internal InvokeEventArgs(Argument[] args, Argument returnValue)
                    : base(args, returnValue) {
                    // ChangeType to bool accepts convertible values such as a number, so 0 becomes
                    // false and any other number true; null throws.
                    _RbIsScrollingWindow = ((bool)(System.Convert.ChangeType(returnValue.Value, typeof(bool))));
                    _IiProductId = ((short)(System.Convert.ChangeType(args[0].Value, typeof(short))));
                    _IsFormName = ((string)(System.Convert.ChangeType(args[1].Value, typeof(string))));
                    _IsWindowName = ((string)(System.Convert.ChangeType(args[2].Value, typeof(string))));
                }

                /// <summary>
                /// Setter updates the cached bool and the returnValue Argument together.
                /// </summary>
                public virtual bool result {
                    get {
                        return this._RbIsScrollingWindow;
                    }
                    set {
                        this._RbIsScrollingWindow = value;
                        this._returnValue.Value = value;
                    }
                }

                public virtual short inParam1 {
                    get {
                        return this._IiProductId;
                    }
                }

                public virtual string inParam2 {
                    get {
                        return this._IsFormName;
                    }
                }

                public virtual string inParam3 {
                    get {
                        return this._IsWindowName;
                    }
                }
            }
        }
        
        /// <summary>
        /// Wrapper for the form function "Show_Window": takes one display name string and returns a
        /// bool.
        /// </summary>
        public class ShowWindowFunction : FunctionBase {
            private static ShowWindowFunction instance;
            private ShowWindowFunction()
                : base() {
            }

            /// <summary>
            /// Resolves "Show_Window" by name on every read.
            /// </summary>
            protected override Script WrappedScript {
                get {
                    return root.Dictionary.Forms["SC_Trigger_Object"].Functions["Show_Window"];
                }
            }

            [CLSCompliant(false)]
            public static ShowWindowFunction _Instance {
                get {
                    if (instance == null) {
                        instance = new ShowWindowFunction();
                    }
                    return instance;
                }
            }

            private Dictionary<string, string> userProperties;
            public Dictionary<string, string> UserProperties {
                get {
                    if (userProperties == null) {
                        userProperties = new Dictionary<string, string>();
                    }
                    return userProperties;
                }
            }

            private string documentation;
            public string Documentation {
                get {
                    if (documentation == null) {
                        documentation = "";
                    }
                    return documentation;
                }
            }

            public event InvokeEventHandler InvokeBeforeOriginal {
                add {
                    AddEventHandler(value, AttachType.Before);
                }
                remove {
                    RemoveEventHandler(value);
                }
            }

            public event InvokeEventHandler InvokeAfterOriginal {
                add {
                    AddEventHandler(value, AttachType.After);
                }
                remove {
                    RemoveEventHandler(value);
                }
            }

            protected override void FireInvokeEvent(Argument[] args, Argument returnValue, Delegate handler) {
                InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
                typedHandler(this, new InvokeEventArgs(args, returnValue));
            }
            
            /// <summary>
            /// Two slots: bool result at 0 starting as false, display name at 1. The result is
            /// copied back from slot 0 unless the field is anchored.
            /// </summary>
            public bool Invoke(FieldReadOnly<string> IsDisplayName) {                
                Argument[] args = new Argument[2];
                Field<bool> _RbDisplayWindow = false;
                args[0] = PrimitiveToArgument(_RbDisplayWindow);
                args[1] = PrimitiveToArgument(IsDisplayName);
                WrappedScript.Invoke(args, InvokeOptions.None);
                if (!_RbDisplayWindow.IsAnchored) {
                    _RbDisplayWindow.Value = ((bool)(args[0].Value));
                }
                return _RbDisplayWindow;
            }

            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
            
            public class InvokeEventArgs : FunctionEventArgs {
                private bool _RbDisplayWindow;
                private string _IsDisplayName;

                /// <summary>
                /// returnValue is the bool result; the single parameter, the display name, sits at
                /// args[0] on the handler side, not args[1].
                /// </summary>
                internal InvokeEventArgs(Argument[] args, Argument returnValue)
                    : base(args, returnValue) {
                    _RbDisplayWindow = ((bool)(System.Convert.ChangeType(returnValue.Value, typeof(bool))));
                    _IsDisplayName = ((string)(System.Convert.ChangeType(args[0].Value, typeof(string))));
                }

                /// <summary>
                /// Setter writes through to the returnValue Argument as well as the cached bool.
                /// </summary>
                public virtual bool result {
                    get {
                        return this._RbDisplayWindow;
                    }
                    set {
                        this._RbDisplayWindow = value;
                        this._returnValue.Value = value;
                    }
                }

                public virtual string inParam1 {
                    get {
                        return this._IsDisplayName;
                    }
                }
            }
        }

        /// <summary>
        /// Gives callers one place to reach the thirteen function wrappers; each property returns
        /// that wrapper type's static singleton, so reading through different form proxies gives
        /// the same objects.
        /// </summary>
        public class FormFunctions {
            protected internal FormFunctions() {
                // no-op
            }
            
            /// <summary>
            /// Same object as GetFormSeriesFunction._Instance; the remaining properties follow this
            /// pattern for their own wrapper types.
            /// </summary>
            [OriginalName("Get_Form_Series")]
            public GetFormSeriesFunction GetFormSeries {
                get {
                    return GetFormSeriesFunction._Instance;
                }
            }

            [OriginalName("Get_Nearest_Form_Name")]
            public GetNearestFormNameFunction GetNearestFormName {
                get {
                    return GetNearestFormNameFunction._Instance;
                }
            }

            [OriginalName("Get_Nearest_Report_Name")]
            public GetNearestReportNameFunction GetNearestReportName {
                get {
                    return GetNearestReportNameFunction._Instance;
                }
            }

            [OriginalName("Get_Nearest_Window_Name")]
            public GetNearestWindowNameFunction GetNearestWindowName {
                get {
                    return GetNearestWindowNameFunction._Instance;
                }
            }

            [OriginalName("Get_Report_Series")]
            public GetReportSeriesFunction GetReportSeries {
                get {
                    return GetReportSeriesFunction._Instance;
                }
            }

            [OriginalName("Get_Series_Name")]
            public GetSeriesNameFunction GetSeriesName {
                get {
                    return GetSeriesNameFunction._Instance;
                }
            }

            [OriginalName("Get_Table_Field_Type")]
            public GetTableFieldTypeFunction GetTableFieldType {
                get {
                    return GetTableFieldTypeFunction._Instance;
                }
            }

            [OriginalName("Get_Table_Series")]
            public GetTableSeriesFunction GetTableSeries {
                get {
                    return GetTableSeriesFunction._Instance;
                }
            }

            [OriginalName("Get_Window_Display_Name")]
            public GetWindowDisplayNameFunction GetWindowDisplayName {
                get {
                    return GetWindowDisplayNameFunction._Instance;
                }
            }

            [OriginalName("Get_Window_Field_Type")]
            public GetWindowFieldTypeFunction GetWindowFieldType {
                get {
                    return GetWindowFieldTypeFunction._Instance;
                }
            }

            [OriginalName("Get_Window_Type")]
            public GetWindowTypeFunction GetWindowType {
                get {
                    return GetWindowTypeFunction._Instance;
                }
            }

            [OriginalName("Is_Scrolling_Window")]
            public IsScrollingWindowFunction IsScrollingWindow {
                get {
                    return IsScrollingWindowFunction._Instance;
                }
            }

            [OriginalName("Show_Window")]
            public ShowWindowFunction ShowWindow {
                get {
                    return ShowWindowFunction._Instance;
                }
            }
        }
        
        /// <summary>
        /// Holds the table proxies for this form. Each property creates its table object on first
        /// read, passing the form name "SC_Trigger_Object", and returns that same object
        /// afterwards. The cache lives on this holder, so it is tied to one form proxy.
        /// </summary>
        public class FormTables {

            /// <summary>
            /// Cached table fields list proxy, null until first read.
            /// </summary>
            private ScTableFieldsListTable _ScTableFieldsList;
            [OriginalName("SC_Table_Fields_List")]
            public ScTableFieldsListTable ScTableFieldsList {
                get {
                    if (_ScTableFieldsList == null) {
                        // The form name passed here has to match the form this class wraps; the
                        // other table properties pass the same name.
                        _ScTableFieldsList = new ScTableFieldsListTable("SC_Trigger_Object");
                    }
                    return _ScTableFieldsList;
                }
            }
            
            private ScSortTempTable _ScSortTemp;
            [OriginalName("SC_Sort_TEMP")]
            public ScSortTempTable ScSortTemp {
                get {
                    if (_ScSortTemp == null) {
                        _ScSortTemp = new ScSortTempTable("SC_Trigger_Object");
                    }
                    return _ScSortTemp;
                }
            }
            
            private ScProductListTable _ScProductList;
            [OriginalName("SC_Product_List")]
            public ScProductListTable ScProductList {
                get {
                    if (_ScProductList == null) {
                        _ScProductList = new ScProductListTable("SC_Trigger_Object");
                    }
                    return _ScProductList;
                }
            }
            
            private ScReportListTempTable _ScReportListTemp;
            [OriginalName("SC_Report_List_TEMP")]
            public ScReportListTempTable ScReportListTemp {
                get {
                    if (_ScReportListTemp == null) {
                        _ScReportListTemp = new ScReportListTempTable("SC_Trigger_Object");
                    }
                    return _ScReportListTemp;
                }
            }
            
            private ScProductSeriesListTable _ScProductSeriesList;
            [OriginalName("SC_Product_Series_List")]
            public ScProductSeriesListTable ScProductSeriesList {
                get {
                    if (_ScProductSeriesList == null) {
                        _ScProductSeriesList = new ScProductSeriesListTable("SC_Trigger_Object");
                    }
                    return _ScProductSeriesList;
                }
            }
            
            private ScTableListTable _ScTableList;
            [OriginalName("SC_Table_List")]
            public ScTableListTable ScTableList {
                get {
                    if (_ScTableList == null) {
                        _ScTableList = new ScTableListTable("SC_Trigger_Object");
                    }
                    return _ScTableList;
                }
            }
            
            private ScFormListTable _ScFormList;
            [OriginalName("SC_Form_List")]
            public ScFormListTable ScFormList {
                get {
                    if (_ScFormList == null) {
                        _ScFormList = new ScFormListTable("SC_Trigger_Object");
                    }
                    return _ScFormList;
                }
            }

            /// <summary>
            /// Protected internal so only the form proxy, or a subclass, creates the holder.
            /// </summary>
            protected internal FormTables() {
                // no-op
            }
        }
        
        /// <summary>
        /// Command holder with no members, created with the form proxy through its commands field.
        /// </summary>
        public class FormCommands {
            protected internal FormCommands() {
                // no-op
            }
        }
    }
}
