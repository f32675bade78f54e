/*
 * Exposes the dictionary form keyed "ExtenderDataObject" to .NET code through one lazily created
 * form object, which hands out holders for five procedure wrappers, five function wrappers, three
 * tables and one window. Each wrapper fetches its script by name from root.Dictionary whenever
 * WrappedScript is read, packs the .NET values into an Argument array, and calls Invoke on that
 * script. Function wrappers reserve slot 0 of that array for the return value and copy it back
 * after the call. Handlers added through InvokeBeforeOriginal or InvokeAfterOriginal receive typed
 * event arguments rebuilt from the raw Argument values. Disposing the form object removes the form
 * from the dictionary's form collection and clears the static instance, so the next Instance read
 * builds a new one.
 */
using System;
using System.Collections.Generic;
using Microsoft.Dexterity.Applications.DynamicsDictionary;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    /// <summary>
    /// Singleton proxy over one form: the base constructor receives the form looked up by the key
    /// "ExtenderDataObject", and the four member holders are created with each new form object. The
    /// attribute carries the same key that every nested wrapper below uses in its own lookup.
    /// </summary>
    [OriginalName("ExtenderDataObject")]
    public class ExtenderDataObjectForm : FormProxy, IDisposable
    {
        /// <summary>
        /// Shared by all callers. The Instance getter sets it on the first read and Dispose sets it
        /// back to null, so a read after disposal constructs and binds a new form object instead of
        /// returning the disposed one.
        /// </summary>
        private static ExtenderDataObjectForm instance;
        /// <summary>
        /// Backing flag behind Disposed_; once it is true, later Dispose(true) calls skip the
        /// removal from the form collection, so the removal runs at most once per form object.
        /// </summary>
        private bool disposed;
        /// <summary>
        /// Stays null until Dummy is first read; it belongs to this form object, so a new form
        /// object from Instance starts without a window proxy and builds its own.
        /// </summary>
        private DummyWindow _Dummy;

        /// <summary>
        /// The procedure and function holders only return static singletons, so the wrapper objects
        /// they hand out are the same for every form object. FormTables, by contrast, keeps its own
        /// lazily built table objects per holder.
        /// </summary>
        private FormProcedures procedures = new FormProcedures();
        private FormFunctions functions = new FormFunctions();
        private FormTables tables = new FormTables();
        private FormCommands commands = new FormCommands();

        /// <summary>
        /// The form is looked up by key once, here, and handed to FormProxy. Being protected, the
        /// constructor is reachable from derived classes; other code goes through Instance.
        /// </summary>
        protected ExtenderDataObjectForm()
            : base(root.Dictionary.Forms["ExtenderDataObject"])
        {
        }

        /// <summary>
        /// Lazy getter: the first read constructs the form object, and later reads return that same
        /// object until Dispose clears the field.
        /// </summary>
        internal static ExtenderDataObjectForm Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ExtenderDataObjectForm();
                }
                return instance;
            }
        }

        /// <summary>
        /// Always takes the managed path, so the first call removes the form and marks this object
        /// disposed, and any later call finds the flag set and does nothing.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// With managedResources false the method returns at once. With true and not yet disposed,
        /// it removes the form, sets the flag and clears the static instance, in that order.
        /// Example: Instance, then Dispose(), then Instance again returns a new
        /// ExtenderDataObjectForm whose constructor looks the form up afresh.
        /// </summary>
        protected virtual void Dispose(bool managedResources)
        {
            if (!managedResources)
            {
                return;
            }
            if (!Disposed_)
            {
                // The form is located again by its key rather than through a stored reference,
                // then removed from root.Dictionary.Forms.
                root.Dictionary.Forms.Remove(root.Dictionary.Forms["ExtenderDataObject"]);
                Disposed_ = true;
                // Only the static form field is cleared; this object keeps its disposed flag, and
                // the static procedure and function wrapper singletons are left as they are, so
                // they outlive the disposal.
                instance = null;
            }
        }

        /// <summary>
        /// Returns the holder created with this form object. Its properties return static
        /// singletons, so two different form objects yield the same procedure wrapper objects.
        /// </summary>
        public FormProcedures Procedures
        {
            get { return procedures; }
        }

        /// <summary>
        /// Like Procedures, this holder carries no state of its own; each property returns a static
        /// function wrapper.
        /// </summary>
        public FormFunctions Functions
        {
            get { return functions; }
        }

        /// <summary>
        /// The tables holder builds each table object on first read and keeps it per holder, so a
        /// new form object after disposal gets new table objects.
        /// </summary>
        public FormTables Tables
        {
            get { return tables; }
        }

        /// <summary>
        /// The commands holder declares no members, so this property exposes nothing further.
        /// </summary>
        public FormCommands Commands
        {
            get { return commands; }
        }

        /// <summary>
        /// Private alias for the disposed flag; only Dispose(bool) reads or writes it.
        /// </summary>
        private bool Disposed_
        {
            get { return disposed; }
            set { disposed = value; }
        }

        /// <summary>
        /// The attribute holds the window key "dummy", the same key the DummyWindow constructor
        /// uses for its lookup.
        /// </summary>
        [OriginalName("dummy")]
        public DummyWindow Dummy
        {
            // Built on the first read and reused afterwards, so every caller of this form object
            // shares one window proxy.
            get
            {
                if (_Dummy == null)
                {
                    _Dummy = new DummyWindow();
                }
                return _Dummy;
            }
        }

        /// <summary>
        /// Window proxy whose constructor looks up the window "dummy" under the
        /// "ExtenderDataObject" form each time an instance is created.
        /// </summary>
        [OriginalName("dummy")]
        public class DummyWindow : WindowProxy
        {
            /// <summary>
            /// Protected internal, so only this assembly and subclasses construct it; other code
            /// reaches the window through Dummy.
            /// </summary>
            protected internal DummyWindow()
                : base(root.Dictionary.Forms["ExtenderDataObject"].Windows["dummy"])
            {
            }
        }

        /// <summary>
        /// Wrapper for the form procedure keyed Add_All_Field_Types_To_Table, which takes one table
        /// argument. The pattern repeats in every wrapper below: a private constructor, a static
        /// lazy _Instance, before and after events, and an Invoke that builds the argument array.
        /// </summary>
        public class AddAllFieldTypesToTableProcedure : ProcedureBase
        {
            /// <summary>
            /// Static per wrapper class and never cleared in this file, so the same wrapper object
            /// is returned before and after the form object is disposed.
            /// </summary>
            private static AddAllFieldTypesToTableProcedure instance;
            /// <summary>
            /// Plain per-wrapper map created on the first read of UserProperties; nothing in this
            /// file passes it to the script or reads it back.
            /// </summary>
            private Dictionary<string, string> userProperties;
            /// <summary>
            /// Remains null until Documentation is read, which then stores and returns an empty
            /// string; no member here assigns other text.
            /// </summary>
            private string documentation;

            /// <summary>
            /// Adding goes to AddEventHandler tagged AttachType.BeforeOriginal, while the next
            /// event tags AfterOriginal. Removal passes only the delegate, without the attach type.
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal
            {
                add { AddEventHandler(value, AttachType.BeforeOriginal); }
                remove { RemoveEventHandler(value); }
            }

            public event InvokeEventHandler InvokeAfterOriginal
            {
                add { AddEventHandler(value, AttachType.AfterOriginal); }
                remove { RemoveEventHandler(value); }
            }

            /// <summary>
            /// Private, so _Instance is the only way to obtain this wrapper.
            /// </summary>
            private AddAllFieldTypesToTableProcedure()
            {
            }

            /// <summary>
            /// Looks the procedure up by name on every read instead of caching it; the key has to
            /// match the procedure name in the form exactly, underscores included.
            /// </summary>
            protected override Script WrappedScript
            {
                get { return root.Dictionary.Forms["ExtenderDataObject"].Procedures["Add_All_Field_Types_To_Table"]; }
            }

            /// <summary>
            /// A public name starting with an underscore is not a CLS-compliant identifier, so the
            /// property is marked CLSCompliant(false).
            /// </summary>
            [CLSCompliant(false)]
            public static AddAllFieldTypesToTableProcedure _Instance
            {
                get
                {
                    if (instance == null)
                    {
                        instance = new AddAllFieldTypesToTableProcedure();
                    }
                    return instance;
                }
            }

            /// <summary>
            /// Created on the first read and then reused, so changes made by one caller are seen by
            /// every caller of the singleton.
            /// </summary>
            public Dictionary<string, string> UserProperties
            {
                get
                {
                    if (userProperties == null)
                    {
                        userProperties = new Dictionary<string, string>();
                    }
                    return userProperties;
                }
            }

            public string Documentation
            {
                get
                {
                    if (documentation == null)
                    {
                        documentation = "";
                    }
                    return documentation;
                }
            }

            /// <summary>
            /// Receives the raw arguments and one stored delegate at a time. The cast holds because
            /// the typed events above accept only InvokeEventHandler. New event args are built for
            /// each handler call, so each handler gets its own clone of the table.
            /// </summary>
            protected override void FireInvokeEvent(Argument[] args, Delegate handler)
            {
                InvokeEventHandler eventHandler = (InvokeEventHandler)handler;
                eventHandler(this, new InvokeEventArgs(args));
            }

            /// <summary>
            /// Puts the table reference in slot 0 and runs the procedure. Nothing is read back from
            /// the array afterwards, and the method returns nothing.
            /// </summary>
            public void Invoke(ScFieldTypesTempTable ScFieldTypesTemp)
            {
                Argument[] arguments = new Argument[1];
                arguments[0] = Table.ToArgument(ScFieldTypesTemp);
                // Passes the default value of InvokeOptions rather than any configured options.
                WrappedScript.Invoke(arguments, default(InvokeOptions));
            }

            /// <summary>
            /// Built anew for each handler call from the raw arguments; the table is exposed under
            /// the positional name inoutParam1.
            /// </summary>
            public class InvokeEventArgs : ProcedureEventArgs
            {
                private ScFieldTypesTempTable _ScFieldTypesTemp;

                internal InvokeEventArgs(Argument[] args)
                    : base(args)
                {
                    // Clones from the TableReferenceValue in slot 0 through the shared
                    // ScFieldTypesTempTable._Instance, not through the table object in FormTables.
                    // The explicit cast throws InvalidCastException if slot 0 holds any other
                    // type.
                    _ScFieldTypesTemp = ScFieldTypesTempTable._Instance.Clone((TableReferenceValue)args[0].Value);
                }

                public virtual ScFieldTypesTempTable inoutParam1
                {
                    get { return _ScFieldTypesTemp; }
                }
            }

            /// <summary>
            /// Handler signature for both events; the sender passed is the wrapper singleton
            /// itself.
            /// </summary>
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
        }

        /// <summary>
        /// Wrapper for Add_Field_Type_To_Table. It takes a short field type ahead of the table, so
        /// the field type occupies slot 0 and the table moves to slot 1.
        /// </summary>
        public class AddFieldTypeToTableProcedure : ProcedureBase
        {
            private static AddFieldTypeToTableProcedure instance;
            private Dictionary<string, string> userProperties;
            private string documentation;

            public event InvokeEventHandler InvokeBeforeOriginal
            {
                add { AddEventHandler(value, AttachType.BeforeOriginal); }
                remove { RemoveEventHandler(value); }
            }

            public event InvokeEventHandler InvokeAfterOriginal
            {
                add { AddEventHandler(value, AttachType.AfterOriginal); }
                remove { RemoveEventHandler(value); }
            }

            private AddFieldTypeToTableProcedure()
            {
            }

            protected override Script WrappedScript
            {
                // The lookup key differs from Add_All_Field_Types_To_Table only in its words; a
                // typo in this string would point the wrapper at a different procedure or at none.
                get { return root.Dictionary.Forms["ExtenderDataObject"].Procedures["Add_Field_Type_To_Table"]; }
            }

            [CLSCompliant(false)]
            public static AddFieldTypeToTableProcedure _Instance
            {
                get
                {
                    if (instance == null)
                    {
                        instance = new AddFieldTypeToTableProcedure();
                    }
                    return instance;
                }
            }

            public Dictionary<string, string> UserProperties
            {
                get
                {
                    if (userProperties == null)
                    {
                        userProperties = new Dictionary<string, string>();
                    }
                    return userProperties;
                }
            }

            public string Documentation
            {
                get
                {
                    if (documentation == null)
                    {
                        documentation = "";
                    }
                    return documentation;
                }
            }

            protected override void FireInvokeEvent(Argument[] args, Delegate handler)
            {
                InvokeEventHandler eventHandler = (InvokeEventHandler)handler;
                eventHandler(this, new InvokeEventArgs(args));
            }

            /// <summary>
            /// Argument order matters: the script gets the field type in slot 0 and the table in
            /// slot 1, and InvokeEventArgs reads them back from the same positions. Example: a
            /// field type of 7 goes into arguments[0] and the table reference into arguments[1].
            /// </summary>
            public void Invoke(FieldReadOnly<short> IiFieldType, ScFieldTypesTempTable ScFieldTypesTemp)
            {
                Argument[] arguments = new Argument[2];
                arguments[0] = PrimitiveToArgument<short>(IiFieldType);
                arguments[1] = Table.ToArgument(ScFieldTypesTemp);
                WrappedScript.Invoke(arguments, default(InvokeOptions));
            }

            public class InvokeEventArgs : ProcedureEventArgs
            {
                private short _IiFieldType;
                private ScFieldTypesTempTable _ScFieldTypesTemp;

                internal InvokeEventArgs(Argument[] args)
                    : base(args)
                {
                    // Convert.ChangeType narrows any convertible numeric value to short. A boxed
                    // int 7 becomes 7, an int 40000 throws OverflowException because short stops
                    // at 32767, and a null value throws InvalidCastException.
                    _IiFieldType = (short)Convert.ChangeType(args[0].Value, typeof(short));
                    // The table is read from slot 1 here because the field type fills slot 0;
                    // reading slot 0 would fail the TableReferenceValue cast.
                    _ScFieldTypesTemp = ScFieldTypesTempTable._Instance.Clone((TableReferenceValue)args[1].Value);
                }

                /// <summary>
                /// Getter only: a handler can read the field type but cannot change it through this
                /// property.
                /// </summary>
                public virtual short inParam1
                {
                    get { return _IiFieldType; }
                }

                public virtual ScFieldTypesTempTable inoutParam2
                {
                    get { return _ScFieldTypesTemp; }
                }
            }

            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
        }

        /// <summary>
        /// Wrapper for Add_Numeric_Field_Types_To_Table, with the same shape as
        /// AddAllFieldTypesToTableProcedure: one table argument in slot 0 and no return value.
        /// </summary>
        public class AddNumericFieldTypesToTableProcedure : ProcedureBase
        {
            private static AddNumericFieldTypesToTableProcedure instance;
            private Dictionary<string, string> userProperties;
            private string documentation;

            public event InvokeEventHandler InvokeBeforeOriginal
            {
                add { AddEventHandler(value, AttachType.BeforeOriginal); }
                remove { RemoveEventHandler(value); }
            }

            public event InvokeEventHandler InvokeAfterOriginal
            {
                add { AddEventHandler(value, AttachType.AfterOriginal); }
                remove { RemoveEventHandler(value); }
            }

            private AddNumericFieldTypesToTableProcedure()
            {
            }

            protected override Script WrappedScript
            {
                get { return root.Dictionary.Forms["ExtenderDataObject"].Procedures["Add_Numeric_Field_Types_To_Table"]; }
            }

            [CLSCompliant(false)]
            public static AddNumericFieldTypesToTableProcedure _Instance
            {
                get
                {
                    if (instance == null)
                    {
                        instance = new AddNumericFieldTypesToTableProcedure();
                    }
                    return instance;
                }
            }

            public Dictionary<string, string> UserProperties
            {
                get
                {
                    if (userProperties == null)
                    {
                        userProperties = new Dictionary<string, string>();
                    }
                    return userProperties;
                }
            }

            public string Documentation
            {
                get
                {
                    if (documentation == null)
                    {
                        documentation = "";
                    }
                    return documentation;
                }
            }

            protected override void FireInvokeEvent(Argument[] args, Delegate handler)
            {
                InvokeEventHandler eventHandler = (InvokeEventHandler)handler;
                eventHandler(this, new InvokeEventArgs(args));
            }

            /// <summary>
            /// Same single-slot layout as the all-types wrapper; only the script named in
            /// WrappedScript differs.
            /// </summary>
            public void Invoke(ScFieldTypesTempTable ScFieldTypesTemp)
            {
                Argument[] arguments = new Argument[1];
                arguments[0] = Table.ToArgument(ScFieldTypesTemp);
                WrappedScript.Invoke(arguments, default(InvokeOptions));
            }

            public class InvokeEventArgs : ProcedureEventArgs
            {
                private ScFieldTypesTempTable _ScFieldTypesTemp;

                internal InvokeEventArgs(Argument[] args)
                    : base(args)
                {
                    // Clones through the shared static table instance, as in the other table-only
                    // wrappers.
                    _ScFieldTypesTemp = ScFieldTypesTempTable._Instance.Clone((TableReferenceValue)args[0].Value);
                }

                public virtual ScFieldTypesTempTable inoutParam1
                {
                    get { return _ScFieldTypesTemp; }
                }
            }

            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
        }

        /// <summary>
        /// Wrapper for Add_String_Field_Types_To_Table, with one table argument in slot 0; it
        /// matches the numeric and all-types wrappers in every member except the key.
        /// </summary>
        public class AddStringFieldTypesToTableProcedure : ProcedureBase
        {
            private static AddStringFieldTypesToTableProcedure instance;
            private Dictionary<string, string> userProperties;
            private string documentation;

            public event InvokeEventHandler InvokeBeforeOriginal
            {
                add { AddEventHandler(value, AttachType.BeforeOriginal); }
                remove { RemoveEventHandler(value); }
            }

            public event InvokeEventHandler InvokeAfterOriginal
            {
                add { AddEventHandler(value, AttachType.AfterOriginal); }
                remove { RemoveEventHandler(value); }
            }

            private AddStringFieldTypesToTableProcedure()
            {
            }

            protected override Script WrappedScript
            {
                get { return root.Dictionary.Forms["ExtenderDataObject"].Procedures["Add_String_Field_Types_To_Table"]; }
            }

            [CLSCompliant(false)]
            public static AddStringFieldTypesToTableProcedure _Instance
            {
                get
                {
                    if (instance == null)
                    {
                        instance = new AddStringFieldTypesToTableProcedure();
                    }
                    return instance;
                }
            }

            public Dictionary<string, string> UserProperties
            {
                get
                {
                    if (userProperties == null)
                    {
                        userProperties = new Dictionary<string, string>();
                    }
                    return userProperties;
                }
            }

            public string Documentation
            {
                get
                {
                    if (documentation == null)
                    {
                        documentation = "";
                    }
                    return documentation;
                }
            }

            protected override void FireInvokeEvent(Argument[] args, Delegate handler)
            {
                InvokeEventHandler eventHandler = (InvokeEventHandler)handler;
                eventHandler(this, new InvokeEventArgs(args));
            }

            /// <summary>
            /// Table in slot 0; the call returns nothing and nothing is read back after it.
            /// </summary>
            public void Invoke(ScFieldTypesTempTable ScFieldTypesTemp)
            {
                Argument[] arguments = new Argument[1];
                arguments[0] = Table.ToArgument(ScFieldTypesTemp);
                WrappedScript.Invoke(arguments, default(InvokeOptions));
            }

            public class InvokeEventArgs : ProcedureEventArgs
            {
                private ScFieldTypesTempTable _ScFieldTypesTemp;

                internal InvokeEventArgs(Argument[] args)
                    : base(args)
                {
                    _ScFieldTypesTemp = ScFieldTypesTempTable._Instance.Clone((TableReferenceValue)args[0].Value);
                }

                public virtual ScFieldTypesTempTable inoutParam1
                {
                    get { return _ScFieldTypesTemp; }
                }
            }

            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
        }

        /// <summary>
        /// Wrapper for Remove_Field_Type_From_Table; it takes the same two arguments, in the same
        /// order, as AddFieldTypeToTableProcedure.
        /// </summary>
        public class RemoveFieldTypeFromTableProcedure : ProcedureBase
        {
            private static RemoveFieldTypeFromTableProcedure instance;
            private Dictionary<string, string> userProperties;
            private string documentation;

            public event InvokeEventHandler InvokeBeforeOriginal
            {
                add { AddEventHandler(value, AttachType.BeforeOriginal); }
                remove { RemoveEventHandler(value); }
            }

            public event InvokeEventHandler InvokeAfterOriginal
            {
                add { AddEventHandler(value, AttachType.AfterOriginal); }
                remove { RemoveEventHandler(value); }
            }

            private RemoveFieldTypeFromTableProcedure()
            {
            }

            protected override Script WrappedScript
            {
                get { return root.Dictionary.Forms["ExtenderDataObject"].Procedures["Remove_Field_Type_From_Table"]; }
            }

            [CLSCompliant(false)]
            public static RemoveFieldTypeFromTableProcedure _Instance
            {
                get
                {
                    if (instance == null)
                    {
                        instance = new RemoveFieldTypeFromTableProcedure();
                    }
                    return instance;
                }
            }

            public Dictionary<string, string> UserProperties
            {
                get
                {
                    if (userProperties == null)
                    {
                        userProperties = new Dictionary<string, string>();
                    }
                    return userProperties;
                }
            }

            public string Documentation
            {
                get
                {
                    if (documentation == null)
                    {
                        documentation = "";
                    }
                    return documentation;
                }
            }

            protected override void FireInvokeEvent(Argument[] args, Delegate handler)
            {
                InvokeEventHandler eventHandler = (InvokeEventHandler)handler;
                eventHandler(this, new InvokeEventArgs(args));
            }

            /// <summary>
            /// Field type in slot 0 and table in slot 1, the same layout the add-one wrapper uses,
            /// so the two can be called with identical values.
            /// </summary>
            public void Invoke(FieldReadOnly<short> IiFieldType, ScFieldTypesTempTable ScFieldTypesTemp)
            {
                Argument[] arguments = new Argument[2];
                arguments[0] = PrimitiveToArgument<short>(IiFieldType);
                arguments[1] = Table.ToArgument(ScFieldTypesTemp);
                WrappedScript.Invoke(arguments, default(InvokeOptions));
            }

            public class InvokeEventArgs : ProcedureEventArgs
            {
                private short _IiFieldType;
                private ScFieldTypesTempTable _ScFieldTypesTemp;

                internal InvokeEventArgs(Argument[] args)
                    : base(args)
                {
                    // The same Convert.ChangeType rules apply as in the add-one wrapper: values
                    // outside -32768..32767 throw OverflowException.
                    _IiFieldType = (short)Convert.ChangeType(args[0].Value, typeof(short));
                    _ScFieldTypesTemp = ScFieldTypesTempTable._Instance.Clone((TableReferenceValue)args[1].Value);
                }

                public virtual short inParam1
                {
                    get { return _IiFieldType; }
                }

                public virtual ScFieldTypesTempTable inoutParam2
                {
                    get { return _ScFieldTypesTemp; }
                }
            }

            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
        }

        /// <summary>
        /// Thin holder: each property returns the static singleton of its wrapper class, so
        /// repeated reads return the same object and the holder keeps no state.
        /// </summary>
        public class FormProcedures
        {
            protected internal FormProcedures()
            {
            }

            /// <summary>
            /// Each attribute string here equals the key used in the matching wrapper's
            /// WrappedScript.
            /// </summary>
            [OriginalName("Add_All_Field_Types_To_Table")]
            public AddAllFieldTypesToTableProcedure AddAllFieldTypesToTable
            {
                get { return AddAllFieldTypesToTableProcedure._Instance; }
            }

            [OriginalName("Add_Field_Type_To_Table")]
            public AddFieldTypeToTableProcedure AddFieldTypeToTable
            {
                get { return AddFieldTypeToTableProcedure._Instance; }
            }

            [OriginalName("Add_Numeric_Field_Types_To_Table")]
            public AddNumericFieldTypesToTableProcedure AddNumericFieldTypesToTable
            {
                get { return AddNumericFieldTypesToTableProcedure._Instance; }
            }

            [OriginalName("Add_String_Field_Types_To_Table")]
            public AddStringFieldTypesToTableProcedure AddStringFieldTypesToTable
            {
                get { return AddStringFieldTypesToTableProcedure._Instance; }
            }

            [OriginalName("Remove_Field_Type_From_Table")]
            public RemoveFieldTypeFromTableProcedure RemoveFieldTypeFromTable
            {
                get { return RemoveFieldTypeFromTableProcedure._Instance; }
            }
        }

        /// <summary>
        /// Wrapper for the form function GetAccountIndexFromString. Function wrappers differ from
        /// procedure wrappers in three ways: FireInvokeEvent also receives the return value, Invoke
        /// reserves slot 0 of the array for the result, and the event args let a handler assign the
        /// result.
        /// </summary>
        public class GetAccountIndexFromStringFunction : FunctionBase
        {
            private static GetAccountIndexFromStringFunction instance;
            private Dictionary<string, string> userProperties;
            private string documentation;

            public event InvokeEventHandler InvokeBeforeOriginal
            {
                add { AddEventHandler(value, AttachType.BeforeOriginal); }
                remove { RemoveEventHandler(value); }
            }

            public event InvokeEventHandler InvokeAfterOriginal
            {
                add { AddEventHandler(value, AttachType.AfterOriginal); }
                remove { RemoveEventHandler(value); }
            }

            private GetAccountIndexFromStringFunction()
            {
            }

            protected override Script WrappedScript
            {
                // Unlike the other function keys, this name has no underscores, which matches the
                // attribute in FormFunctions.
                get { return root.Dictionary.Forms["ExtenderDataObject"].Functions["GetAccountIndexFromString"]; }
            }

            [CLSCompliant(false)]
            public static GetAccountIndexFromStringFunction _Instance
            {
                get
                {
                    if (instance == null)
                    {
                        instance = new GetAccountIndexFromStringFunction();
                    }
                    return instance;
                }
            }

            public Dictionary<string, string> UserProperties
            {
                get
                {
                    if (userProperties == null)
                    {
                        userProperties = new Dictionary<string, string>();
                    }
                    return userProperties;
                }
            }

            public string Documentation
            {
                get
                {
                    if (documentation == null)
                    {
                        documentation = "";
                    }
                    return documentation;
                }
            }

            /// <summary>
            /// Passes the returnValue Argument on to the event args; their result setter writes
            /// into that same object.
            /// </summary>
            protected override void FireInvokeEvent(Argument[] args, Argument returnValue, Delegate handler)
            {
                InvokeEventHandler eventHandler = (InvokeEventHandler)handler;
                eventHandler(this, new InvokeEventArgs(args, returnValue));
            }

            /// <summary>
            /// Slot 0 carries a result field seeded with 0 and slot 1 carries the account string.
            /// After the call, an unanchored result is refreshed from arguments[0]. Example: if
            /// slot 0 holds a boxed 42 after the call, result becomes 42 and the method returns 42.
            /// </summary>
            public int Invoke(FieldReadOnly<string> IsAccountString)
            {
                Argument[] arguments = new Argument[2];
                Field<int> result = (Field<int>)0;
                arguments[0] = PrimitiveToArgument<int>(result);
                arguments[1] = PrimitiveToArgument<string>(IsAccountString);
                WrappedScript.Invoke(arguments, default(InvokeOptions));
                // The copy back is skipped when result.IsAnchored is true; in that case the method
                // returns whatever result already holds.
                if (!result.IsAnchored)
                {
                    // This is an unboxing cast, not Convert, so slot 0 must hold a boxed int
                    // exactly; a boxed short or long throws InvalidCastException.
                    result.Value = (int)arguments[0].Value;
                }
                return (int)result;
            }

            public class InvokeEventArgs : FunctionEventArgs
            {
                private int _RlAccountIndex;
                private string _IsAccountString;

                /// <summary>
                /// Here the result comes from returnValue and the first input from args[0], whereas
                /// Invoke put the result at index 0 and the input at index 1. Handlers therefore
                /// see only the inputs in args.
                /// </summary>
                internal InvokeEventArgs(Argument[] args, Argument returnValue)
                    : base(args, returnValue)
                {
                    // Convert.ChangeType accepts any convertible numeric value and converts it to
                    // int. A value beyond int range throws OverflowException, and null throws
                    // InvalidCastException.
                    _RlAccountIndex = (int)Convert.ChangeType(returnValue.Value, typeof(int));
                    // With string as the target type, a null value comes back as null instead of
                    // throwing.
                    _IsAccountString = (string)Convert.ChangeType(args[0].Value, typeof(string));
                }

                /// <summary>
                /// The setter writes the new value both to the cached field and to _returnValue,
                /// the Argument handed to FireInvokeEvent, so later reads of result and of that
                /// Argument agree.
                /// </summary>
                public virtual int result
                {
                    get { return _RlAccountIndex; }
                    set
                    {
                        _RlAccountIndex = value;
                        _returnValue.Value = value;
                    }
                }

                /// <summary>
                /// Getter only; the input string cannot be replaced through the event args.
                /// </summary>
                public virtual string inParam1
                {
                    get { return _IsAccountString; }
                }
            }

            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
        }

        /// <summary>
        /// Wrapper for Get_Account_As_String, taking an int account index and returning a string,
        /// with the same slot layout as the other function wrappers.
        /// </summary>
        public class GetAccountAsStringFunction : FunctionBase
        {
            private static GetAccountAsStringFunction instance;
            private Dictionary<string, string> userProperties;
            private string documentation;

            public event InvokeEventHandler InvokeBeforeOriginal
            {
                add { AddEventHandler(value, AttachType.BeforeOriginal); }
                remove { RemoveEventHandler(value); }
            }

            public event InvokeEventHandler InvokeAfterOriginal
            {
                add { AddEventHandler(value, AttachType.AfterOriginal); }
                remove { RemoveEventHandler(value); }
            }

            private GetAccountAsStringFunction()
            {
            }

            protected override Script WrappedScript
            {
                get { return root.Dictionary.Forms["ExtenderDataObject"].Functions["Get_Account_As_String"]; }
            }

            [CLSCompliant(false)]
            public static GetAccountAsStringFunction _Instance
            {
                get
                {
                    if (instance == null)
                    {
                        instance = new GetAccountAsStringFunction();
                    }
                    return instance;
                }
            }

            public Dictionary<string, string> UserProperties
            {
                get
                {
                    if (userProperties == null)
                    {
                        userProperties = new Dictionary<string, string>();
                    }
                    return userProperties;
                }
            }

            public string Documentation
            {
                get
                {
                    if (documentation == null)
                    {
                        documentation = "";
                    }
                    return documentation;
                }
            }

            protected override void FireInvokeEvent(Argument[] args, Argument returnValue, Delegate handler)
            {
                InvokeEventHandler eventHandler = (InvokeEventHandler)handler;
                eventHandler(this, new InvokeEventArgs(args, returnValue));
            }

            public string Invoke(FieldReadOnly<int> IlAccountIndex)
            {
                Argument[] arguments = new Argument[2];
                // The result is seeded with null, so the method returns null if the copy back is
                // skipped and nothing else sets result.
                Field<string> result = (Field<string>)(string)null;
                arguments[0] = PrimitiveToArgument<string>(result);
                arguments[1] = PrimitiveToArgument<int>(IlAccountIndex);
                WrappedScript.Invoke(arguments, default(InvokeOptions));
                if (!result.IsAnchored)
                {
                    // Casting to string leaves null as null, but any non-string value in slot 0
                    // throws InvalidCastException.
                    result.Value = (string)arguments[0].Value;
                }
                return (string)result;
            }

            public class InvokeEventArgs : FunctionEventArgs
            {
                private string _RsAccountString;
                private int _IlAccountIndex;

                internal InvokeEventArgs(Argument[] args, Argument returnValue)
                    : base(args, returnValue)
                {
                    // A null return value converts to a null string, so result can be null in a
                    // handler.
                    _RsAccountString = (string)Convert.ChangeType(returnValue.Value, typeof(string));
                    // The index arrives in args[0] here, even though Invoke put it in slot 1; a
                    // boxed short 5, for instance, converts to int 5.
                    _IlAccountIndex = (int)Convert.ChangeType(args[0].Value, typeof(int));
                }

                public virtual string result
                {
                    get { return _RsAccountString; }
                    set
                    {
                        _RsAccountString = value;
                        _returnValue.Value = value;
                    }
                }

                public virtual int inParam1
                {
                    get { return _IlAccountIndex; }
                }
            }

            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
        }

        /// <summary>
        /// Wrapper for Get_Account_From_Index. Unlike the primitive functions, its result is an
        /// account number composite, marshalled as a ComponentValueCollection.
        /// </summary>
        public class GetAccountFromIndexFunction : FunctionBase
        {
            private static GetAccountFromIndexFunction instance;
            private Dictionary<string, string> userProperties;
            private string documentation;

            public event InvokeEventHandler InvokeBeforeOriginal
            {
                add { AddEventHandler(value, AttachType.BeforeOriginal); }
                remove { RemoveEventHandler(value); }
            }

            public event InvokeEventHandler InvokeAfterOriginal
            {
                add { AddEventHandler(value, AttachType.AfterOriginal); }
                remove { RemoveEventHandler(value); }
            }

            private GetAccountFromIndexFunction()
            {
            }

            protected override Script WrappedScript
            {
                get { return root.Dictionary.Forms["ExtenderDataObject"].Functions["Get_Account_From_Index"]; }
            }

            [CLSCompliant(false)]
            public static GetAccountFromIndexFunction _Instance
            {
                get
                {
                    if (instance == null)
                    {
                        instance = new GetAccountFromIndexFunction();
                    }
                    return instance;
                }
            }

            public Dictionary<string, string> UserProperties
            {
                get
                {
                    if (userProperties == null)
                    {
                        userProperties = new Dictionary<string, string>();
                    }
                    return userProperties;
                }
            }

            public string Documentation
            {
                get
                {
                    if (documentation == null)
                    {
                        documentation = "";
                    }
                    return documentation;
                }
            }

            protected override void FireInvokeEvent(Argument[] args, Argument returnValue, Delegate handler)
            {
                InvokeEventHandler eventHandler = (InvokeEventHandler)handler;
                eventHandler(this, new InvokeEventArgs(args, returnValue));
            }

            /// <summary>
            /// The result starts from the default AccountNumberCompositeData and goes into slot 0
            /// through its own ToArgument, with the index in slot 1. After the call, an unanchored
            /// composite is refilled from slot 0 and then converted back to data for the caller.
            /// </summary>
            public AccountNumberCompositeData Invoke(FieldReadOnly<int> IlAccountIndex)
            {
                Argument[] arguments = new Argument[2];
                AccountNumberComposite accountNumber = (AccountNumberComposite)default(AccountNumberCompositeData);
                arguments[0] = accountNumber.ToArgument();
                arguments[1] = PrimitiveToArgument<int>(IlAccountIndex);
                WrappedScript.Invoke(arguments, default(InvokeOptions));
                if (!accountNumber.IsAnchored)
                {
                    // The cast requires slot 0 to hold a ComponentValueCollection after the call;
                    // any other type throws InvalidCastException.
                    accountNumber.FromResult((ComponentValueCollection)arguments[0].Value);
                }
                return (AccountNumberCompositeData)accountNumber;
            }

            public class InvokeEventArgs : FunctionEventArgs
            {
                private AccountNumberComposite _RAccountNumber;
                private int _IlAccountIndex;

                internal InvokeEventArgs(Argument[] args, Argument returnValue)
                    : base(args, returnValue)
                {
                    // Builds a new composite from the return value's components each time the
                    // event args are created, so each handler gets its own object.
                    _RAccountNumber = new AccountNumberComposite((ComponentValueCollection)returnValue.Value);
                    _IlAccountIndex = (int)Convert.ChangeType(args[0].Value, typeof(int));
                }

                /// <summary>
                /// Getter only, unlike the primitive function wrappers, so a handler cannot assign
                /// a new composite through this property.
                /// </summary>
                public virtual AccountNumberComposite result
                {
                    get { return _RAccountNumber; }
                }

                public virtual int inParam1
                {
                    get { return _IlAccountIndex; }
                }
            }

            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
        }

        /// <summary>
        /// Wrapper for Get_Index_From_Account, taking an account number composite and returning an
        /// int, with the int result seeded in slot 0.
        /// </summary>
        public class GetIndexFromAccountFunction : FunctionBase
        {
            private static GetIndexFromAccountFunction instance;
            private Dictionary<string, string> userProperties;
            private string documentation;

            public event InvokeEventHandler InvokeBeforeOriginal
            {
                add { AddEventHandler(value, AttachType.BeforeOriginal); }
                remove { RemoveEventHandler(value); }
            }

            public event InvokeEventHandler InvokeAfterOriginal
            {
                add { AddEventHandler(value, AttachType.AfterOriginal); }
                remove { RemoveEventHandler(value); }
            }

            private GetIndexFromAccountFunction()
            {
            }

            protected override Script WrappedScript
            {
                get { return root.Dictionary.Forms["ExtenderDataObject"].Functions["Get_Index_From_Account"]; }
            }

            [CLSCompliant(false)]
            public static GetIndexFromAccountFunction _Instance
            {
                get
                {
                    if (instance == null)
                    {
                        instance = new GetIndexFromAccountFunction();
                    }
                    return instance;
                }
            }

            public Dictionary<string, string> UserProperties
            {
                get
                {
                    if (userProperties == null)
                    {
                        userProperties = new Dictionary<string, string>();
                    }
                    return userProperties;
                }
            }

            public string Documentation
            {
                get
                {
                    if (documentation == null)
                    {
                        documentation = "";
                    }
                    return documentation;
                }
            }

            protected override void FireInvokeEvent(Argument[] args, Argument returnValue, Delegate handler)
            {
                InvokeEventHandler eventHandler = (InvokeEventHandler)handler;
                eventHandler(this, new InvokeEventArgs(args, returnValue));
            }

            /// <summary>
            /// The read-only composite marshals itself into slot 1 through ToArgument. The int
            /// result is seeded with 0 in slot 0 and read back in the same way as in
            /// GetAccountIndexFromString.
            /// </summary>
            public int Invoke(AccountNumberCompositeReadOnly IAccountNumber)
            {
                Argument[] arguments = new Argument[2];
                Field<int> result = (Field<int>)0;
                arguments[0] = PrimitiveToArgument<int>(result);
                arguments[1] = IAccountNumber.ToArgument();
                WrappedScript.Invoke(arguments, default(InvokeOptions));
                if (!result.IsAnchored)
                {
                    result.Value = (int)arguments[0].Value;
                }
                return (int)result;
            }

            public class InvokeEventArgs : FunctionEventArgs
            {
                private int _RlAccountIndex;
                private AccountNumberCompositeReadOnly _IAccountNumber;

                internal InvokeEventArgs(Argument[] args, Argument returnValue)
                    : base(args, returnValue)
                {
                    _RlAccountIndex = (int)Convert.ChangeType(returnValue.Value, typeof(int));
                    // Wraps args[0]'s components in a read-only composite; the cast throws
                    // InvalidCastException if args[0] holds anything but a
                    // ComponentValueCollection.
                    _IAccountNumber = new AccountNumberCompositeReadOnly((ComponentValueCollection)args[0].Value);
                }

                public virtual int result
                {
                    get { return _RlAccountIndex; }
                    set
                    {
                        _RlAccountIndex = value;
                        _returnValue.Value = value;
                    }
                }

                public virtual AccountNumberCompositeReadOnly inParam1
                {
                    get { return _IAccountNumber; }
                }
            }

            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
        }

        /// <summary>
        /// Wrapper for Get_Storage_Type, which takes a short field type and returns a short.
        /// </summary>
        public class GetStorageTypeFunction : FunctionBase
        {
            private static GetStorageTypeFunction instance;
            private Dictionary<string, string> userProperties;
            private string documentation;

            public event InvokeEventHandler InvokeBeforeOriginal
            {
                add { AddEventHandler(value, AttachType.BeforeOriginal); }
                remove { RemoveEventHandler(value); }
            }

            public event InvokeEventHandler InvokeAfterOriginal
            {
                add { AddEventHandler(value, AttachType.AfterOriginal); }
                remove { RemoveEventHandler(value); }
            }

            private GetStorageTypeFunction()
            {
            }

            protected override Script WrappedScript
            {
                get { return root.Dictionary.Forms["ExtenderDataObject"].Functions["Get_Storage_Type"]; }
            }

            [CLSCompliant(false)]
            public static GetStorageTypeFunction _Instance
            {
                get
                {
                    if (instance == null)
                    {
                        instance = new GetStorageTypeFunction();
                    }
                    return instance;
                }
            }

            public Dictionary<string, string> UserProperties
            {
                get
                {
                    if (userProperties == null)
                    {
                        userProperties = new Dictionary<string, string>();
                    }
                    return userProperties;
                }
            }

            public string Documentation
            {
                get
                {
                    if (documentation == null)
                    {
                        documentation = "";
                    }
                    return documentation;
                }
            }

            protected override void FireInvokeEvent(Argument[] args, Argument returnValue, Delegate handler)
            {
                InvokeEventHandler eventHandler = (InvokeEventHandler)handler;
                eventHandler(this, new InvokeEventArgs(args, returnValue));
            }

            public short Invoke(FieldReadOnly<short> IiFieldType)
            {
                Argument[] arguments = new Argument[2];
                // Relies on the implicit conversion from short to Field<short> rather than the
                // explicit cast the int wrappers use; the seed is still 0.
                Field<short> result = (short)0;
                arguments[0] = PrimitiveToArgument<short>(result);
                arguments[1] = PrimitiveToArgument<short>(IiFieldType);
                WrappedScript.Invoke(arguments, default(InvokeOptions));
                if (!result.IsAnchored)
                {
                    // The unboxing cast needs a boxed short exactly: a boxed int 3 throws
                    // InvalidCastException even though 3 fits in a short.
                    result.Value = (short)arguments[0].Value;
                }
                return (short)result;
            }

            public class InvokeEventArgs : FunctionEventArgs
            {
                private short _RiStorageType;
                private short _IiFieldType;

                internal InvokeEventArgs(Argument[] args, Argument returnValue)
                    : base(args, returnValue)
                {
                    // Convert.ChangeType, by contrast, accepts a boxed int here as long as it lies
                    // between -32768 and 32767.
                    _RiStorageType = (short)Convert.ChangeType(returnValue.Value, typeof(short));
                    _IiFieldType = (short)Convert.ChangeType(args[0].Value, typeof(short));
                }

                public virtual short result
                {
                    get { return _RiStorageType; }
                    set
                    {
                        _RiStorageType = value;
                        _returnValue.Value = value;
                    }
                }

                public virtual short inParam1
                {
                    get { return _IiFieldType; }
                }
            }

            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
        }

        /// <summary>
        /// Holder for the five function wrappers; each property returns its class's static
        /// singleton, and the holder keeps no state.
        /// </summary>
        public class FormFunctions
        {
            protected internal FormFunctions()
            {
            }

            [OriginalName("GetAccountIndexFromString")]
            public GetAccountIndexFromStringFunction GetAccountIndexFromString
            {
                get { return GetAccountIndexFromStringFunction._Instance; }
            }

            [OriginalName("Get_Account_As_String")]
            public GetAccountAsStringFunction GetAccountAsString
            {
                get { return GetAccountAsStringFunction._Instance; }
            }

            [OriginalName("Get_Account_From_Index")]
            public GetAccountFromIndexFunction GetAccountFromIndex
            {
                get { return GetAccountFromIndexFunction._Instance; }
            }

            [OriginalName("Get_Index_From_Account")]
            public GetIndexFromAccountFunction GetIndexFromAccount
            {
                get { return GetIndexFromAccountFunction._Instance; }
            }

            [OriginalName("Get_Storage_Type")]
            public GetStorageTypeFunction GetStorageType
            {
                get { return GetStorageTypeFunction._Instance; }
            }
        }

        /// <summary>
        /// Keeps one table object per holder, each built on first read by passing the form key
        /// "ExtenderDataObject" to the table constructor.
        /// </summary>
        public class FormTables
        {
            private GlAccountIndexMstrTable _GlAccountIndexMstr;
            private GlAccountMstrTable _GlAccountMstr;
            /// <summary>
            /// This field is a separate object from ScFieldTypesTempTable._Instance, which the
            /// procedure event args use for cloning.
            /// </summary>
            private ScFieldTypesTempTable _ScFieldTypesTemp;

            protected internal FormTables()
            {
            }

            [OriginalName("GL_Account_Index_MSTR")]
            public GlAccountIndexMstrTable GlAccountIndexMstr
            {
                get
                {
                    if (_GlAccountIndexMstr == null)
                    {
                        // Built only on first read; later reads on this holder return the same
                        // table object.
                        _GlAccountIndexMstr = new GlAccountIndexMstrTable("ExtenderDataObject");
                    }
                    return _GlAccountIndexMstr;
                }
            }

            [OriginalName("GL_Account_MSTR")]
            public GlAccountMstrTable GlAccountMstr
            {
                get
                {
                    if (_GlAccountMstr == null)
                    {
                        _GlAccountMstr = new GlAccountMstrTable("ExtenderDataObject");
                    }
                    return _GlAccountMstr;
                }
            }

            [OriginalName("SC_Field_Types_TEMP")]
            public ScFieldTypesTempTable ScFieldTypesTemp
            {
                get
                {
                    if (_ScFieldTypesTemp == null)
                    {
                        // The form key passed here is the same string used for every form lookup
                        // in this file.
                        _ScFieldTypesTemp = new ScFieldTypesTempTable("ExtenderDataObject");
                    }
                    return _ScFieldTypesTemp;
                }
            }
        }

        /// <summary>
        /// Holder with no members; the form exposes it through Commands, but it offers nothing to
        /// call.
        /// </summary>
        public class FormCommands
        {
            protected internal FormCommands()
            {
            }
        }
    }
}
