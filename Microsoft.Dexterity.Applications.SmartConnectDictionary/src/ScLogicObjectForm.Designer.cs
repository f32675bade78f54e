namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
    using System;
    using System.Collections.Generic;
    using Dyn = Microsoft.Dexterity.Bridge;

    // SC_Logic_Object - Logical Table Construction Object
    [Dyn.OriginalName("SC_Logic_Object")]
    public partial class ScLogicObjectForm : Dyn.FormProxy, IDisposable {
        private static ScLogicObjectForm instance = null;
        private bool disposed = false;


        public void Dispose() {
            Dispose(true);
        }

        protected virtual void Dispose(bool managedResources) {
            if (!(managedResources)) { return; }
            if ((!(Disposed_))) {
                root.Dictionary.Forms.Remove(root.Dictionary.Forms["SC_Logic_Object"]);
                Disposed_ = true;
                instance = null;
            }
        }

        private FormProcedures procedures = new FormProcedures();

        private FormFunctions functions = new FormFunctions();

        private FormTables tables = new FormTables();

        private FormCommands commands = new FormCommands();

        protected ScLogicObjectForm() : 
                base(root.Dictionary.Forms["SC_Logic_Object"]) {
        }

        public FormProcedures Procedures {
            get {
                return this.procedures;
            }
        }

        public FormFunctions Functions {
            get {
                return this.functions;
            }
        }

        public FormTables Tables {
            get {
                return this.tables;
            }
        }

        internal static ScLogicObjectForm Instance {
            get {
                if ((instance == null)) {
                    instance = new ScLogicObjectForm();
                }
                return instance;
            }
        }

        private bool Disposed_ {
            get {
                return this.disposed;
            }
            set {
                this.disposed = value;
            }
        }

        public FormCommands Commands {
            get {
                return this.commands;
            }
        }

        [Dyn.OriginalName("dummy")]
        public DummyWindow Dummy {
            get {
                if ((this._Dummy == null)) {
                    this._Dummy = new DummyWindow();
                }
                return this._Dummy;
            }
        }

        private DummyWindow _Dummy;

        [Dyn.OriginalName("dummy")]
        public class DummyWindow : Dyn.WindowProxy {
            protected internal DummyWindow() : 
                    base(root.Dictionary.Forms["SC_Logic_Object"].Windows["dummy"]) {
            }
        }

        public class FormProcedures {
            protected internal FormProcedures() {
            }
        }

        // Add_Quotes - Add Quotes Around a String EVENT OVERRIDABLE
        public class AddQuotesFunction : Dyn.FunctionBase {
            private static AddQuotesFunction instance = null;

            private AddQuotesFunction() {
            }

            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);

            public event InvokeEventHandler InvokeBeforeOriginal {
                add {
                    this.AddEventHandler(value, Dyn.AttachType.Before);
                }
                remove {
                    this.RemoveEventHandler(value);
                }
            }

            public event InvokeEventHandler InvokeAfterOriginal {
                add {
                    this.AddEventHandler(value, Dyn.AttachType.After);
                }
                remove {
                    this.RemoveEventHandler(value);
                }
            }

            protected override Dyn.Script WrappedScript {
                get {
                    return root.Dictionary.Forms["SC_Logic_Object"].Functions["Add_Quotes"];
                }
            }

            [CLSCompliant(false)]
            public static AddQuotesFunction _Instance {
                get {
                    if ((instance == null)) {
                        instance = new AddQuotesFunction();
                    }
                    return instance;
                }
            }

            private Dictionary<string, String> userProperties = null;

            public Dictionary<string, String> UserProperties {
                get {
                    if ((userProperties == null)) {
                        userProperties = new Dictionary<string, String>();
                    }
                    return userProperties;
                }
            }

            private String documentation = null;

            public String Documentation {
                get {
                    if ((documentation == null)) {
                        documentation = "";
                    }
                    return documentation;
                }
            }

            protected override void FireInvokeEvent(Dyn.Argument[] args, Dyn.Argument returnValue, Delegate handler) {
                InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
                typedHandler(this, new InvokeEventArgs(args, returnValue));
            }

            public System.String Invoke(Dyn.FieldReadOnly<System.String> IsResource) {
                Dyn.Argument[] args = new Dyn.Argument[2];
                Dyn.Field<System.String> RsResource = ((Dyn.Field<System.String>)(((System.String)(null))));
                args[0] = PrimitiveToArgument<System.String>(RsResource);
                args[1] = PrimitiveToArgument<System.String>(IsResource);
                WrappedScript.Invoke(args, Dyn.InvokeOptions.None);
                if ((!(RsResource.IsAnchored))) {
                    RsResource.Value = ((System.String)(args[0].Value));
                }

                return ((System.String)(RsResource));
            }

            public class InvokeEventArgs : Dyn.FunctionEventArgs {
                private String _RsResource;

                private String _IsResource;

                internal InvokeEventArgs(Dyn.Argument[] args, Dyn.Argument returnValue) : 
                        base(args, returnValue) {
                    _RsResource = ((String)(Convert.ChangeType(returnValue.Value, typeof(String))));
                    _IsResource = ((String)(Convert.ChangeType(args[0].Value, typeof(String))));
                }

                public virtual String result {
                    get {
                        return _RsResource;
                    }
                    set {
                        _RsResource = value;
                        _returnValue.Value = value;
                    }
                }

                public virtual String inParam1 {
                    get {
                        return _IsResource;
                    }
                }
            }
        }

        // Get_Condition_Description - Get Condition description EVENT OVERRIDABLE
        public class GetConditionDescriptionFunction : Dyn.FunctionBase {
            private static GetConditionDescriptionFunction instance = null;

            private GetConditionDescriptionFunction() {
            }

            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);

            public event InvokeEventHandler InvokeBeforeOriginal {
                add {
                    this.AddEventHandler(value, Dyn.AttachType.Before);
                }
                remove {
                    this.RemoveEventHandler(value);
                }
            }

            public event InvokeEventHandler InvokeAfterOriginal {
                add {
                    this.AddEventHandler(value, Dyn.AttachType.After);
                }
                remove {
                    this.RemoveEventHandler(value);
                }
            }

            protected override Dyn.Script WrappedScript {
                get {
                    return root.Dictionary.Forms["SC_Logic_Object"].Functions["Get_Condition_Description"];
                }
            }

            [CLSCompliant(false)]
            public static GetConditionDescriptionFunction _Instance {
                get {
                    if ((instance == null)) {
                        instance = new GetConditionDescriptionFunction();
                    }
                    return instance;
                }
            }

            private Dictionary<string, String> userProperties = null;

            public Dictionary<string, String> UserProperties {
                get {
                    if ((userProperties == null)) {
                        userProperties = new Dictionary<string, String>();
                    }
                    return userProperties;
                }
            }

            private String documentation = null;

            public String Documentation {
                get {
                    if ((documentation == null)) {
                        documentation = "";
                    }
                    return documentation;
                }
            }

            protected override void FireInvokeEvent(Dyn.Argument[] args, Dyn.Argument returnValue, Delegate handler) {
                InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
                typedHandler(this, new InvokeEventArgs(args, returnValue));
            }

            public System.String Invoke(Dyn.FieldReadOnly<System.Int16> IiConditionNumber) {
                Dyn.Argument[] args = new Dyn.Argument[2];
                Dyn.Field<System.String> RsConditionDescription = ((Dyn.Field<System.String>)(((System.String)(null))));
                args[0] = PrimitiveToArgument<System.String>(RsConditionDescription);
                args[1] = PrimitiveToArgument<System.Int16>(IiConditionNumber);
                WrappedScript.Invoke(args, Dyn.InvokeOptions.None);
                if ((!(RsConditionDescription.IsAnchored))) {
                    RsConditionDescription.Value = ((System.String)(args[0].Value));
                }

                return ((System.String)(RsConditionDescription));
            }

            public class InvokeEventArgs : Dyn.FunctionEventArgs {
                private String _RsConditionDescription;

                private Int16 _IiConditionNumber;

                internal InvokeEventArgs(Dyn.Argument[] args, Dyn.Argument returnValue) : 
                        base(args, returnValue) {
                    _RsConditionDescription = ((String)(Convert.ChangeType(returnValue.Value, typeof(String))));
                    _IiConditionNumber = ((Int16)(Convert.ChangeType(args[0].Value, typeof(Int16))));
                }

                public virtual String result {
                    get {
                        return _RsConditionDescription;
                    }
                    set {
                        _RsConditionDescription = value;
                        _returnValue.Value = value;
                    }
                }

                public virtual Int16 inParam1 {
                    get {
                        return _IiConditionNumber;
                    }
                }
            }
        }

        // Get_Date_Option_Description - Get Date option text description EVENT OVERRIDABLE
        public class GetDateOptionDescriptionFunction : Dyn.FunctionBase {
            private static GetDateOptionDescriptionFunction instance = null;

            private GetDateOptionDescriptionFunction() {
            }

            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);

            public event InvokeEventHandler InvokeBeforeOriginal {
                add {
                    this.AddEventHandler(value, Dyn.AttachType.Before);
                }
                remove {
                    this.RemoveEventHandler(value);
                }
            }

            public event InvokeEventHandler InvokeAfterOriginal {
                add {
                    this.AddEventHandler(value, Dyn.AttachType.After);
                }
                remove {
                    this.RemoveEventHandler(value);
                }
            }

            protected override Dyn.Script WrappedScript {
                get {
                    return root.Dictionary.Forms["SC_Logic_Object"].Functions["Get_Date_Option_Description"];
                }
            }

            [CLSCompliant(false)]
            public static GetDateOptionDescriptionFunction _Instance {
                get {
                    if ((instance == null)) {
                        instance = new GetDateOptionDescriptionFunction();
                    }
                    return instance;
                }
            }

            private Dictionary<string, String> userProperties = null;

            public Dictionary<string, String> UserProperties {
                get {
                    if ((userProperties == null)) {
                        userProperties = new Dictionary<string, String>();
                    }
                    return userProperties;
                }
            }

            private String documentation = null;

            public String Documentation {
                get {
                    if ((documentation == null)) {
                        documentation = "";
                    }
                    return documentation;
                }
            }

            protected override void FireInvokeEvent(Dyn.Argument[] args, Dyn.Argument returnValue, Delegate handler) {
                InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
                typedHandler(this, new InvokeEventArgs(args, returnValue));
            }

            public System.String Invoke(Dyn.FieldReadOnly<System.Int16> IiOptionNumber, Dyn.FieldReadOnly<System.DateTime> IdDate, Dyn.FieldReadOnly<System.Int16> IiExtraNumberOption) {
                Dyn.Argument[] args = new Dyn.Argument[4];
                Dyn.Field<System.String> RsDescription = ((Dyn.Field<System.String>)(((System.String)(null))));
                args[0] = PrimitiveToArgument<System.String>(RsDescription);
                args[1] = PrimitiveToArgument<System.Int16>(IiOptionNumber);
                args[2] = PrimitiveToArgument<System.DateTime>(IdDate);
                args[3] = PrimitiveToArgument<System.Int16>(IiExtraNumberOption);
                WrappedScript.Invoke(args, Dyn.InvokeOptions.None);
                if ((!(RsDescription.IsAnchored))) {
                    RsDescription.Value = ((System.String)(args[0].Value));
                }

                return ((System.String)(RsDescription));
            }

            public class InvokeEventArgs : Dyn.FunctionEventArgs {
                private String _RsDescription;

                private Int16 _IiOptionNumber;

                private DateTime _IdDate;

                private Int16 _IiExtraNumberOption;

                internal InvokeEventArgs(Dyn.Argument[] args, Dyn.Argument returnValue) : 
                        base(args, returnValue) {
                    _RsDescription = ((String)(Convert.ChangeType(returnValue.Value, typeof(String))));
                    _IiOptionNumber = ((Int16)(Convert.ChangeType(args[0].Value, typeof(Int16))));
                    _IdDate = ((DateTime)(Convert.ChangeType(args[1].Value, typeof(DateTime))));
                    _IiExtraNumberOption = ((Int16)(Convert.ChangeType(args[2].Value, typeof(Int16))));
                }

                public virtual String result {
                    get {
                        return _RsDescription;
                    }
                    set {
                        _RsDescription = value;
                        _returnValue.Value = value;
                    }
                }

                public virtual Int16 inParam1 {
                    get {
                        return _IiOptionNumber;
                    }
                }

                public virtual DateTime inParam2 {
                    get {
                        return _IdDate;
                    }
                }

                public virtual Int16 inParam3 {
                    get {
                        return _IiExtraNumberOption;
                    }
                }
            }
        }

        // Get_Date_Value - Get a DateValue EVENT OVERRIDABLE
        public class GetDateValueFunction : Dyn.FunctionBase {
            private static GetDateValueFunction instance = null;

            private GetDateValueFunction() {
            }

            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);

            public event InvokeEventHandler InvokeBeforeOriginal {
                add {
                    this.AddEventHandler(value, Dyn.AttachType.Before);
                }
                remove {
                    this.RemoveEventHandler(value);
                }
            }

            public event InvokeEventHandler InvokeAfterOriginal {
                add {
                    this.AddEventHandler(value, Dyn.AttachType.After);
                }
                remove {
                    this.RemoveEventHandler(value);
                }
            }

            protected override Dyn.Script WrappedScript {
                get {
                    return root.Dictionary.Forms["SC_Logic_Object"].Functions["Get_Date_Value"];
                }
            }

            [CLSCompliant(false)]
            public static GetDateValueFunction _Instance {
                get {
                    if ((instance == null)) {
                        instance = new GetDateValueFunction();
                    }
                    return instance;
                }
            }

            private Dictionary<string, String> userProperties = null;

            public Dictionary<string, String> UserProperties {
                get {
                    if ((userProperties == null)) {
                        userProperties = new Dictionary<string, String>();
                    }
                    return userProperties;
                }
            }

            private String documentation = null;

            public String Documentation {
                get {
                    if ((documentation == null)) {
                        documentation = "";
                    }
                    return documentation;
                }
            }

            protected override void FireInvokeEvent(Dyn.Argument[] args, Dyn.Argument returnValue, Delegate handler) {
                InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
                typedHandler(this, new InvokeEventArgs(args, returnValue));
            }

            public System.DateTime Invoke(Dyn.FieldReadOnly<System.Int16> IiDateOption, Dyn.FieldReadOnly<System.DateTime> IdDateValue, Dyn.FieldReadOnly<System.Int16> IiExtraNumber) {
                Dyn.Argument[] args = new Dyn.Argument[4];
                Dyn.Field<System.DateTime> RdDateValue = ((Dyn.Field<System.DateTime>)(default(System.DateTime)));
                args[0] = PrimitiveToArgument<System.DateTime>(RdDateValue);
                args[1] = PrimitiveToArgument<System.Int16>(IiDateOption);
                args[2] = PrimitiveToArgument<System.DateTime>(IdDateValue);
                args[3] = PrimitiveToArgument<System.Int16>(IiExtraNumber);
                WrappedScript.Invoke(args, Dyn.InvokeOptions.None);
                if ((!(RdDateValue.IsAnchored))) {
                    RdDateValue.Value = ((System.DateTime)(args[0].Value));
                }

                return ((System.DateTime)(RdDateValue));
            }

            public class InvokeEventArgs : Dyn.FunctionEventArgs {
                private DateTime _RdDateValue;

                private Int16 _IiDateOption;

                private DateTime _IdDateValue;

                private Int16 _IiExtraNumber;

                internal InvokeEventArgs(Dyn.Argument[] args, Dyn.Argument returnValue) : 
                        base(args, returnValue) {
                    _RdDateValue = ((DateTime)(Convert.ChangeType(returnValue.Value, typeof(DateTime))));
                    _IiDateOption = ((Int16)(Convert.ChangeType(args[0].Value, typeof(Int16))));
                    _IdDateValue = ((DateTime)(Convert.ChangeType(args[1].Value, typeof(DateTime))));
                    _IiExtraNumber = ((Int16)(Convert.ChangeType(args[2].Value, typeof(Int16))));
                }

                public virtual DateTime result {
                    get {
                        return _RdDateValue;
                    }
                    set {
                        _RdDateValue = value;
                        _returnValue.Value = value;
                    }
                }

                public virtual Int16 inParam1 {
                    get {
                        return _IiDateOption;
                    }
                }

                public virtual DateTime inParam2 {
                    get {
                        return _IdDateValue;
                    }
                }

                public virtual Int16 inParam3 {
                    get {
                        return _IiExtraNumber;
                    }
                }
            }
        }

        // Get_Event_Name - Get an Event name EVENT OVERRIDABLE
        public class GetEventNameFunction : Dyn.FunctionBase {
            private static GetEventNameFunction instance = null;

            private GetEventNameFunction() {
            }

            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);

            public event InvokeEventHandler InvokeBeforeOriginal {
                add {
                    this.AddEventHandler(value, Dyn.AttachType.Before);
                }
                remove {
                    this.RemoveEventHandler(value);
                }
            }

            public event InvokeEventHandler InvokeAfterOriginal {
                add {
                    this.AddEventHandler(value, Dyn.AttachType.After);
                }
                remove {
                    this.RemoveEventHandler(value);
                }
            }

            protected override Dyn.Script WrappedScript {
                get {
                    return root.Dictionary.Forms["SC_Logic_Object"].Functions["Get_Event_Name"];
                }
            }

            [CLSCompliant(false)]
            public static GetEventNameFunction _Instance {
                get {
                    if ((instance == null)) {
                        instance = new GetEventNameFunction();
                    }
                    return instance;
                }
            }

            private Dictionary<string, String> userProperties = null;

            public Dictionary<string, String> UserProperties {
                get {
                    if ((userProperties == null)) {
                        userProperties = new Dictionary<string, String>();
                    }
                    return userProperties;
                }
            }

            private String documentation = null;

            public String Documentation {
                get {
                    if ((documentation == null)) {
                        documentation = "";
                    }
                    return documentation;
                }
            }

            protected override void FireInvokeEvent(Dyn.Argument[] args, Dyn.Argument returnValue, Delegate handler) {
                InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
                typedHandler(this, new InvokeEventArgs(args, returnValue));
            }

            public System.String Invoke(Dyn.FieldReadOnly<System.Int16> IiEventType, Dyn.FieldReadOnly<System.Int16> IiExtenderType) {
                Dyn.Argument[] args = new Dyn.Argument[3];
                Dyn.Field<System.String> RsEventName = ((Dyn.Field<System.String>)(((System.String)(null))));
                args[0] = PrimitiveToArgument<System.String>(RsEventName);
                args[1] = PrimitiveToArgument<System.Int16>(IiEventType);
                args[2] = PrimitiveToArgument<System.Int16>(IiExtenderType);
                WrappedScript.Invoke(args, Dyn.InvokeOptions.None);
                if ((!(RsEventName.IsAnchored))) {
                    RsEventName.Value = ((System.String)(args[0].Value));
                }

                return ((System.String)(RsEventName));
            }

            public class InvokeEventArgs : Dyn.FunctionEventArgs {
                private String _RsEventName;

                private Int16 _IiEventType;

                private Int16 _IiExtenderType;

                internal InvokeEventArgs(Dyn.Argument[] args, Dyn.Argument returnValue) : 
                        base(args, returnValue) {
                    _RsEventName = ((String)(Convert.ChangeType(returnValue.Value, typeof(String))));
                    _IiEventType = ((Int16)(Convert.ChangeType(args[0].Value, typeof(Int16))));
                    _IiExtenderType = ((Int16)(Convert.ChangeType(args[1].Value, typeof(Int16))));
                }

                public virtual String result {
                    get {
                        return _RsEventName;
                    }
                    set {
                        _RsEventName = value;
                        _returnValue.Value = value;
                    }
                }

                public virtual Int16 inParam1 {
                    get {
                        return _IiEventType;
                    }
                }

                public virtual Int16 inParam2 {
                    get {
                        return _IiExtenderType;
                    }
                }
            }
        }

        // Get_Field_Value - Get a String representation of a field value EVENT OVERRIDABLE
        public partial class GetFieldValueFunction : Dyn.FunctionBase {
            private static GetFieldValueFunction instance = null;

            private GetFieldValueFunction() {
            }

            public event InvokeEventHandler InvokeBeforeOriginal {
                add {
                    this.AddEventHandler(value, Dyn.AttachType.Before);
                }
                remove {
                    this.RemoveEventHandler(value);
                }
            }

            public event InvokeEventHandler InvokeAfterOriginal {
                add {
                    this.AddEventHandler(value, Dyn.AttachType.After);
                }
                remove {
                    this.RemoveEventHandler(value);
                }
            }

            protected override Dyn.Script WrappedScript {
                get {
                    return root.Dictionary.Forms["SC_Logic_Object"].Functions["Get_Field_Value"];
                }
            }

            [CLSCompliant(false)]
            public static GetFieldValueFunction _Instance {
                get {
                    if ((instance == null)) {
                        instance = new GetFieldValueFunction();
                    }
                    return instance;
                }
            }

            private Dictionary<string, String> userProperties = null;

            public Dictionary<string, String> UserProperties {
                get {
                    if ((userProperties == null)) {
                        userProperties = new Dictionary<string, String>();
                    }
                    return userProperties;
                }
            }

            private String documentation = null;

            public String Documentation {
                get {
                    if ((documentation == null)) {
                        documentation = "";
                    }
                    return documentation;
                }
            }

            protected override void FireInvokeEvent(Dyn.Argument[] args, Dyn.Argument returnValue, Delegate handler) {
                InvokeEventHandler typedHandler = ((InvokeEventHandler)(handler));
                typedHandler(this, new InvokeEventArgs(args, returnValue));
            }
        }
    }
}
