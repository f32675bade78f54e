/*
 * Wraps a named form resource that has a window named "dummy" with no fields and a background
 * window with four single-select lists. It follows the same pattern as the other form wrappers
 * here. One static instance is created on first access, window proxies are cached on that
 * instance, and lists are looked up by name on every read. Dispose removes the form from the
 * dictionary's form collection and clears the static instance, so a later Instance read builds a
 * new wrapper.
 */
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
    [OriginalName("SC_Resources_Background")]
    public class ScResourcesBackgroundForm : FormProxy, System.IDisposable {
        #region Singleton

        protected ScResourcesBackgroundForm() : base(root.Dictionary.Forms["SC_Resources_Background"]) {
        }

        static ScResourcesBackgroundForm instance;

        /// <summary>
        /// The single wrapper is created on first access. The same object is returned until Dispose
        /// resets the field.
        /// </summary>
        internal static ScResourcesBackgroundForm Instance {
            get {
                if (instance == null) {
                    instance = new ScResourcesBackgroundForm();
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
        /// A false argument returns at once. The disposed flag stops a second call on the same
        /// object from removing the form again.
        /// </summary>
        protected virtual void Dispose(bool managedResources) {
            if (!managedResources)
                return;
            if (!Disposed_) {
                root.Dictionary.Forms.Remove(root.Dictionary.Forms["SC_Resources_Background"]);
                Disposed_ = true;

                // Clearing the static field lets Instance create a new wrapper after disposal.
                instance = null;
            }
        }

        #endregion

        /// <summary>
        /// This window proxy has no field properties, so it is usable only through the WindowProxy
        /// base members.
        /// </summary>
        [OriginalName("dummy")]
        public class DummyWindow : WindowProxy {
            protected internal DummyWindow() : base(root.Dictionary.Forms["SC_Resources_Background"].Windows["dummy"]) {
            }
        }

        DummyWindow _Dummy;

        [OriginalName("dummy")]
        public DummyWindow Dummy {
            get {
                if (_Dummy == null)
                    _Dummy = new DummyWindow();
                return _Dummy;
            }
        }

        [OriginalName("Background")]
        public class BackgroundWindow : WindowProxy {
            protected internal BackgroundWindow() : base(root.Dictionary.Forms["SC_Resources_Background"].Windows["Background"]) {
            }

            /// <summary>
            /// Each list is looked up by name again on every read. The properties are typed with
            /// short, so each cast expects a SingleSelectList&lt;short&gt;, and any other runtime
            /// type throws at the cast.
            /// </summary>
            [OriginalName("(L) Form DDL")]
            public SingleSelectList<short> LocalFormDdl {
                get {
                    return (SingleSelectList<short>)root.Dictionary.Forms["SC_Resources_Background"].Windows["Background"].Fields["(L) Form DDL"];
                }
            }

            [OriginalName("(L) Form Tech DDL")]
            public SingleSelectList<short> LocalFormTechDdl {
                get {
                    return (SingleSelectList<short>)root.Dictionary.Forms["SC_Resources_Background"].Windows["Background"].Fields["(L) Form Tech DDL"];
                }
            }

            [OriginalName("(L) Window DDL")]
            public SingleSelectList<short> LocalWindowDdl {
                get {
                    return (SingleSelectList<short>)root.Dictionary.Forms["SC_Resources_Background"].Windows["Background"].Fields["(L) Window DDL"];
                }
            }

            [OriginalName("(L) Window Tech DDL")]
            public SingleSelectList<short> LocalWindowTechDdl {
                get {
                    return (SingleSelectList<short>)root.Dictionary.Forms["SC_Resources_Background"].Windows["Background"].Fields["(L) Window Tech DDL"];
                }
            }
        }

        /// <summary>
        /// This cache stays null until Background is first read. A wrapper created after Dispose
        /// starts with its own empty cache.
        /// </summary>
        BackgroundWindow _Background;

        [OriginalName("Background")]
        public BackgroundWindow Background {
            get {
                if (_Background == null)
                    _Background = new BackgroundWindow();
                return _Background;
            }
        }

        #region Methods, Properties, and Events

        /// <summary>
        /// These holder objects have no members. They are created with the wrapper, and the
        /// properties below return them unchanged.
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
