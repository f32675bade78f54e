/*
 * Wraps a named Dexterity form resource and its three windows in typed proxies, so managed code
 * reaches the form's fields through properties instead of writing name lookups itself. The
 * Instance property creates one static wrapper on first use. Each window proxy is created the
 * first time its property is read and is kept for the life of that wrapper. Each field property
 * looks its field up by name again on every call. Dispose removes the form from the dictionary's
 * form collection and clears the static instance, so the next Instance read builds a new wrapper
 * with new window proxies.
 */
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
    [OriginalName("SC_RealTime_Object")]
    public class ScRealTimeObjectForm : FormProxy, System.IDisposable {
        #region Singleton

        /// <summary>
        /// The constructor is protected, so outside code and derived types get the object through
        /// Instance. The base is given the form found under the same name that Dispose later
        /// removes.
        /// </summary>
        protected ScRealTimeObjectForm() : base(root.Dictionary.Forms["SC_RealTime_Object"]) {
        }

        /// <summary>
        /// This field is shared by the whole app domain. It is null before the first Instance read
        /// and null again after Dispose.
        /// </summary>
        static ScRealTimeObjectForm instance;

        internal static ScRealTimeObjectForm Instance {
            get {
                // The wrapper is created on first access. Later reads return that same object
                // until Dispose sets the field back to null.
                if (instance == null) {
                    instance = new ScRealTimeObjectForm();
                }
                return instance;
            }
        }

        #endregion

        #region IDisposable

        public void Dispose() {
            Dispose(true);
        }

        bool disposed;

        bool Disposed_ {
            get { return disposed; }
            set { disposed = value; }
        }

        /// <summary>
        /// A false argument returns at once. The disposed flag makes a second call on the same
        /// object do nothing, so the form entry is not removed twice.
        /// </summary>
        protected virtual void Dispose(bool managedResources) {
            if (!managedResources)
                return;
            if (!Disposed_) {
                // The form is looked up by name, and that entry is removed from the dictionary's
                // form collection.
                root.Dictionary.Forms.Remove(root.Dictionary.Forms["SC_RealTime_Object"]);
                Disposed_ = true;

                // Clearing the static field lets Instance create a new wrapper. Any code still
                // holding the old object sees its disposed flag as true.
                instance = null;
            }
        }

        #endregion

        /// <summary>
        /// Proxy for the window named "Trigger". Its only field property is a string text field.
        /// </summary>
        [OriginalName("Trigger")]
        public class TriggerWindow : WindowProxy {
            protected internal TriggerWindow() : base(root.Dictionary.Forms["SC_RealTime_Object"].Windows["Trigger"]) {
            }

            [OriginalName("Text Field")]
            public FieldWithEvents<string> TextField {
                get {
                    // The field is looked up by form, window and field name on each read and is
                    // not cached. If the field's runtime type is not FieldWithEvents<string>, the
                    // cast throws InvalidCastException.
                    return (FieldWithEvents<string>)root.Dictionary.Forms["SC_RealTime_Object"].Windows["Trigger"].Fields["Text Field"];
                }
            }
        }

        /// <summary>
        /// Cache for the Trigger window proxy. It stays null until the Trigger property is first
        /// read.
        /// </summary>
        TriggerWindow _Trigger;

        [OriginalName("Trigger")]
        public TriggerWindow Trigger {
            get {
                // The proxy is created once per form wrapper. A wrapper made after Dispose starts
                // with an empty cache.
                if (_Trigger == null)
                    _Trigger = new TriggerWindow();
                return _Trigger;
            }
        }

        /// <summary>
        /// Proxy for the "ExtenderViewCreator" window. It exposes two string fields and one short
        /// field.
        /// </summary>
        [OriginalName("ExtenderViewCreator")]
        public class ExtenderViewCreatorWindow : WindowProxy {
            protected internal ExtenderViewCreatorWindow() : base(root.Dictionary.Forms["SC_RealTime_Object"].Windows["ExtenderViewCreator"]) {
            }

            [OriginalName("(L) ExtenderID")]
            public FieldWithEvents<string> LocalExtenderId {
                get {
                    return (FieldWithEvents<string>)root.Dictionary.Forms["SC_RealTime_Object"].Windows["ExtenderViewCreator"].Fields["(L) ExtenderID"];
                }
            }

            [OriginalName("(L) ExtenderObjectType")]
            public FieldWithEvents<short> LocalExtenderObjectType {
                get {
                    // This property is typed as short, so the cast expects a
                    // FieldWithEvents<short>. Any other runtime type throws at the cast.
                    return (FieldWithEvents<short>)root.Dictionary.Forms["SC_RealTime_Object"].Windows["ExtenderViewCreator"].Fields["(L) ExtenderObjectType"];
                }
            }

            [OriginalName("(L) ViewBody")]
            public FieldWithEvents<string> LocalViewBody {
                get {
                    return (FieldWithEvents<string>)root.Dictionary.Forms["SC_RealTime_Object"].Windows["ExtenderViewCreator"].Fields["(L) ViewBody"];
                }
            }
        }

        ExtenderViewCreatorWindow _ExtenderViewCreator;

        [OriginalName("ExtenderViewCreator")]
        public ExtenderViewCreatorWindow ExtenderViewCreator {
            get {
                if (_ExtenderViewCreator == null)
                    _ExtenderViewCreator = new ExtenderViewCreatorWindow();
                return _ExtenderViewCreator;
            }
        }

        /// <summary>
        /// Proxy for the "ExtenderWindowTrigger" window, which exposes thirteen string fields: two
        /// form field IDs, a form ID, a process trigger, a table name, a temp table name, an
        /// operation, an extender type and five numbered field values.
        /// </summary>
        [OriginalName("ExtenderWindowTrigger")]
        public class ExtenderWindowTriggerWindow : WindowProxy {
            protected internal ExtenderWindowTriggerWindow() : base(root.Dictionary.Forms["SC_RealTime_Object"].Windows["ExtenderWindowTrigger"]) {
            }

            [OriginalName("(L) Extender Form Field ID")]
            public FieldWithEvents<string> LocalExtenderFormFieldId {
                get {
                    // Each property here writes out the full form, window and field name path. If
                    // a resource is renamed in the dictionary, this lookup string must change; the
                    // OriginalName attribute carries the same text.
                    return (FieldWithEvents<string>)root.Dictionary.Forms["SC_RealTime_Object"].Windows["ExtenderWindowTrigger"].Fields["(L) Extender Form Field ID"];
                }
            }

            [OriginalName("(L) Extender Form ID")]
            public FieldWithEvents<string> LocalExtenderFormId {
                get {
                    return (FieldWithEvents<string>)root.Dictionary.Forms["SC_RealTime_Object"].Windows["ExtenderWindowTrigger"].Fields["(L) Extender Form ID"];
                }
            }

            [OriginalName("(L) Process Trigger")]
            public FieldWithEvents<string> LocalProcessTrigger {
                get {
                    return (FieldWithEvents<string>)root.Dictionary.Forms["SC_RealTime_Object"].Windows["ExtenderWindowTrigger"].Fields["(L) Process Trigger"];
                }
            }

            [OriginalName("(L) Table Name")]
            public FieldWithEvents<string> LocalTableName {
                get {
                    return (FieldWithEvents<string>)root.Dictionary.Forms["SC_RealTime_Object"].Windows["ExtenderWindowTrigger"].Fields["(L) Table Name"];
                }
            }

            [OriginalName("(L) Temp Table Name")]
            public FieldWithEvents<string> LocalTempTableName {
                get {
                    return (FieldWithEvents<string>)root.Dictionary.Forms["SC_RealTime_Object"].Windows["ExtenderWindowTrigger"].Fields["(L) Temp Table Name"];
                }
            }

            [OriginalName("(L) Operation")]
            public FieldWithEvents<string> LocalOperation {
                get {
                    return (FieldWithEvents<string>)root.Dictionary.Forms["SC_RealTime_Object"].Windows["ExtenderWindowTrigger"].Fields["(L) Operation"];
                }
            }

            [OriginalName("(L) Extender Type")]
            public FieldWithEvents<string> LocalExtenderType {
                get {
                    return (FieldWithEvents<string>)root.Dictionary.Forms["SC_RealTime_Object"].Windows["ExtenderWindowTrigger"].Fields["(L) Extender Type"];
                }
            }

            [OriginalName("(L) Extender Form Field ID 2")]
            public FieldWithEvents<string> LocalExtenderFormFieldId2 {
                get {
                    return (FieldWithEvents<string>)root.Dictionary.Forms["SC_RealTime_Object"].Windows["ExtenderWindowTrigger"].Fields["(L) Extender Form Field ID 2"];
                }
            }

            /// <summary>
            /// The five value fields are separate properties, each looked up by its own numbered
            /// name. No indexer covers them.
            /// </summary>
            [OriginalName("(L) Field Value 1")]
            public FieldWithEvents<string> LocalFieldValue1 {
                get {
                    return (FieldWithEvents<string>)root.Dictionary.Forms["SC_RealTime_Object"].Windows["ExtenderWindowTrigger"].Fields["(L) Field Value 1"];
                }
            }

            [OriginalName("(L) Field Value 2")]
            public FieldWithEvents<string> LocalFieldValue2 {
                get {
                    return (FieldWithEvents<string>)root.Dictionary.Forms["SC_RealTime_Object"].Windows["ExtenderWindowTrigger"].Fields["(L) Field Value 2"];
                }
            }

            [OriginalName("(L) Field Value 3")]
            public FieldWithEvents<string> LocalFieldValue3 {
                get {
                    return (FieldWithEvents<string>)root.Dictionary.Forms["SC_RealTime_Object"].Windows["ExtenderWindowTrigger"].Fields["(L) Field Value 3"];
                }
            }

            [OriginalName("(L) Field Value 4")]
            public FieldWithEvents<string> LocalFieldValue4 {
                get {
                    return (FieldWithEvents<string>)root.Dictionary.Forms["SC_RealTime_Object"].Windows["ExtenderWindowTrigger"].Fields["(L) Field Value 4"];
                }
            }

            [OriginalName("(L) Field Value 5")]
            public FieldWithEvents<string> LocalFieldValue5 {
                get {
                    return (FieldWithEvents<string>)root.Dictionary.Forms["SC_RealTime_Object"].Windows["ExtenderWindowTrigger"].Fields["(L) Field Value 5"];
                }
            }
        }

        /// <summary>
        /// Cache for the ExtenderWindowTrigger proxy. It is filled the first time the property
        /// below is read.
        /// </summary>
        ExtenderWindowTriggerWindow _ExtenderWindowTrigger;

        [OriginalName("ExtenderWindowTrigger")]
        public ExtenderWindowTriggerWindow ExtenderWindowTrigger {
            get {
                if (_ExtenderWindowTrigger == null)
                    _ExtenderWindowTrigger = new ExtenderWindowTriggerWindow();
                return _ExtenderWindowTrigger;
            }
        }

        #region Methods, Properties, and Events

        /// <summary>
        /// These four holder objects are created along with the form wrapper. The properties below
        /// return the same instances for the whole life of the wrapper.
        /// </summary>
        FormProcedures procedures = new FormProcedures();
        FormFunctions functions = new FormFunctions();
        FormTables tables = new FormTables();
        FormCommands commands = new FormCommands();

        public FormProcedures Procedures {
            get { return procedures; }
        }
        public FormFunctions Functions {
            get { return functions; }
        }
        public FormTables Tables {
            get { return tables; }
        }
        public FormCommands Commands {
            get { return commands; }
        }

        /// <summary>
        /// None of the four holder classes has any members. Their protected internal constructors
        /// let only this assembly or derived types create them.
        /// </summary>
        public class FormProcedures {
            protected internal FormProcedures() {
            }
        }

        public class FormFunctions {
            protected internal FormFunctions() {
            }
        }

        public class FormTables {
            protected internal FormTables() {
            }
        }

        public class FormCommands {
            protected internal FormCommands() {
            }
        }
        #endregion
    }
}
