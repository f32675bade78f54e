/*
 * Wraps a named form resource with one window that holds a single string text field. The Instance
 * property creates one static instance on first access, and the window proxy is cached on that
 * instance. The text field is looked up by name on every read. Dispose removes the form from the
 * dictionary and clears the static instance.
 */
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
    [OriginalName("SC_SQL_Background")]
    public class ScSqlBackgroundForm : FormProxy, System.IDisposable {
        #region Singleton

        protected ScSqlBackgroundForm() : base(root.Dictionary.Forms["SC_SQL_Background"]) {
        }

        static ScSqlBackgroundForm instance;

        /// <summary>
        /// Returns the same wrapper until Dispose sets the static field back to null. The next read
        /// after that creates a new one.
        /// </summary>
        internal static ScSqlBackgroundForm Instance {
            get {
                if (instance == null) {
                    instance = new ScSqlBackgroundForm();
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
        /// A false argument returns at once. The flag prevents removing the form twice from the
        /// same object.
        /// </summary>
        protected virtual void Dispose(bool managedResources) {
            if (!managedResources)
                return;
            if (!Disposed_) {
                root.Dictionary.Forms.Remove(root.Dictionary.Forms["SC_SQL_Background"]);
                Disposed_ = true;

                // Clearing the static field lets Instance build a new wrapper later.
                instance = null;
            }
        }

        #endregion

        [OriginalName("SQL Background")]
        public class SqlBackgroundWindow : WindowProxy {
            protected internal SqlBackgroundWindow() : base(root.Dictionary.Forms["SC_SQL_Background"].Windows["SQL Background"]) {
            }

            [OriginalName("Text Field")]
            public FieldWithEvents<string> TextField {
                get {
                    // The field is looked up again on each read. If its runtime type is not
                    // FieldWithEvents<string>, the cast throws.
                    return (FieldWithEvents<string>)root.Dictionary.Forms["SC_SQL_Background"].Windows["SQL Background"].Fields["Text Field"];
                }
            }
        }

        /// <summary>
        /// This cache stays null until SqlBackground is first read, and it is kept for the life of
        /// this wrapper.
        /// </summary>
        SqlBackgroundWindow _SqlBackground;

        [OriginalName("SQL Background")]
        public SqlBackgroundWindow SqlBackground {
            get {
                if (_SqlBackground == null)
                    _SqlBackground = new SqlBackgroundWindow();
                return _SqlBackground;
            }
        }

        #region Methods, Properties, and Events

        /// <summary>
        /// These memberless holder objects are created with the wrapper and returned unchanged by
        /// the properties below.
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
