/*
 * Wraps a form that is looked up by the name "FormTaskIO" in `root.Dictionary.Forms`, and one
 * window on that form. Every member repeats that name lookup on each call and forwards to the
 * result, so the wrapper keeps no reference to the form itself. Callers reach it through
 * `Instance`, which builds one shared object on demand. `Dispose` removes the form from the
 * collection and clears that shared object, so the next `Instance` read builds a fresh wrapper.
 * The window wrapper is created lazily and cached for each form wrapper.
 */
using System;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    [global::Microsoft.Dexterity.Bridge.OriginalNameAttribute("FormTaskIO")]
    public class FormTaskIoForm : IDisposable
    {
        #region Original Events and Methods

        /// <summary>
        /// Adding or removing a handler attaches it to the looked-up form, not to this object.
        /// Removal needs the same delegate that was added. Handlers of the Before events receive
        /// `CancelEventArgs`.
        /// </summary>
        public event System.ComponentModel.CancelEventHandler OpenBeforeOriginal
        {
            add => root.Dictionary.Forms["FormTaskIO"].OpenBeforeOriginal += value;
            remove => root.Dictionary.Forms["FormTaskIO"].OpenBeforeOriginal -= value;
        }

        public event EventHandler OpenAfterOriginal
        {
            add => root.Dictionary.Forms["FormTaskIO"].OpenAfterOriginal += value;
            remove => root.Dictionary.Forms["FormTaskIO"].OpenAfterOriginal -= value;
        }

        public event System.ComponentModel.CancelEventHandler CloseBeforeOriginal
        {
            add => root.Dictionary.Forms["FormTaskIO"].CloseBeforeOriginal += value;
            remove => root.Dictionary.Forms["FormTaskIO"].CloseBeforeOriginal -= value;
        }

        public event EventHandler CloseAfterOriginal
        {
            add => root.Dictionary.Forms["FormTaskIO"].CloseAfterOriginal += value;
            remove => root.Dictionary.Forms["FormTaskIO"].CloseAfterOriginal -= value;
        }

        /// <summary>
        /// Runs the managed branch of `Dispose(bool)`, which is where all the cleanup happens.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// With `false` nothing happens. With `true` the `Disposed_` guard makes a repeat call a
        /// no-op, so the form is removed from the collection at most once per wrapper.
        /// </summary>
        protected virtual void Dispose(bool managedResources)
        {
            if (!managedResources)
                return;
            if (!Disposed_)
            {
                // The form is fetched by name and then passed to `Remove`.
                root.Dictionary.Forms.Remove(root.Dictionary.Forms["FormTaskIO"]);
                Disposed_ = true;
                // Clearing the shared field lets `Instance` build a new wrapper later. That new
                // wrapper starts with `disposed` false and an empty window cache.
                instance = null;
            }
        }

        /// <summary>
        /// These three properties expose empty container objects. Each is created once per wrapper
        /// when its field initializes.
        /// </summary>
        public FormProcedures Procedures => procedures;

        public FormFunctions Functions => functions;

        public FormCommands Commands => commands;

        public class FormProcedures
        {
            protected internal FormProcedures() { } // Constructed by FormTaskIoForm only
        }

        public class FormFunctions
        {
            protected internal FormFunctions() { } // Constructed by FormTaskIoForm only
        }

        public class FormCommands
        {
            protected internal FormCommands() { } // Constructed by FormTaskIoForm only
        }

        private FormProcedures procedures = new FormProcedures();

        private FormFunctions functions = new FormFunctions();

        private FormCommands commands = new FormCommands();

        /// <summary>
        /// The constructor is protected, so outside subclasses an instance can only come from
        /// `Instance`.
        /// </summary>
        protected FormTaskIoForm() { }

        /// <summary>
        /// Lazily creates the single shared wrapper on first read and returns it on every later
        /// read. For example, reading `Instance` yields A, `A.Dispose()` nulls the field, and the
        /// next read yields a different object B.
        /// </summary>
        internal static FormTaskIoForm Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new FormTaskIoForm();
                }
                return instance;
            }
        }

        /// <summary>
        /// Both `IsOpen` and `IsChanged` read the current state from the looked-up form each time,
        /// so no value is cached here. Setting `IsChanged` writes straight through to that form.
        /// </summary>
        public bool IsOpen => root.Dictionary.Forms["FormTaskIO"].IsOpen;

        public bool IsChanged
        {
            get => root.Dictionary.Forms["FormTaskIO"].IsChanged;
            set => root.Dictionary.Forms["FormTaskIO"].IsChanged = value;
        }

        /// <summary>
        /// Private accessor over the `disposed` field. `Dispose` reads and sets this flag.
        /// </summary>
        private bool Disposed_
        {
            get => disposed;
            set => disposed = value;
        }

        /// <summary>
        /// The window wrapper is built on the first get and stored in
        /// `_SmartConnectMapTaskFileOperation`. Later gets on the same form wrapper return that
        /// same object.
        /// </summary>
        [global::Microsoft.Dexterity.Bridge.OriginalNameAttribute("SmartConnect Map Task File Operation")]
        public SmartConnectMapTaskFileOperationWindow SmartConnectMapTaskFileOperation
        {
            get
            {
                if (_SmartConnectMapTaskFileOperation == null)
                {
                    _SmartConnectMapTaskFileOperation = new SmartConnectMapTaskFileOperationWindow();
                }
                return _SmartConnectMapTaskFileOperation;
            }
        }

        public void Open() => root.Dictionary.Forms["FormTaskIO"].Open();

        public void Close() => root.Dictionary.Forms["FormTaskIO"].Close();

        /// <summary>
        /// Forwards the handler, menu item name and accelerator key unchanged to the looked-up
        /// form.
        /// </summary>
        public void AddMenuHandler(EventHandler eventHandler,
                                   string menuItemName, string acceleratorKey)
        {
            root.Dictionary.Forms["FormTaskIO"].AddMenuHandler(eventHandler, menuItemName, acceleratorKey);
        }

        /// <summary>
        /// Same as the three-argument overload, but passes an empty string as the accelerator key.
        /// </summary>
        public void AddMenuHandler(EventHandler eventHandler,
                                   string menuItemName)
        {
            root.Dictionary.Forms["FormTaskIO"].AddMenuHandler(eventHandler, menuItemName, "");
        }

        #endregion Original Events and Methods

        #region Windows

        /// <summary>
        /// Backing field for the window property. It stays null until that property is first read.
        /// </summary>
        private SmartConnectMapTaskFileOperationWindow _SmartConnectMapTaskFileOperation;

        /// <summary>
        /// Every member of this class looks up the form by "FormTaskIO" and then the window by its
        /// name on each call. No state is held in the window wrapper.
        /// </summary>
        [global::Microsoft.Dexterity.Bridge.OriginalNameAttribute("SmartConnect Map Task File Operation")]
        public class SmartConnectMapTaskFileOperationWindow
        {

            /// <summary>
            /// Only code in this assembly or a derived class can construct the window wrapper, and
            /// the form's property is the path for that.
            /// </summary>
            protected internal SmartConnectMapTaskFileOperationWindow() { } // Constructed by FormTaskIoForm only

            public void Open() => root.Dictionary.Forms["FormTaskIO"].Windows["SmartConnect Map Task File Operation"].Open();

            public void Close() => root.Dictionary.Forms["FormTaskIO"].Windows["SmartConnect Map Task File Operation"].Close();

            public bool IsOpen => root.Dictionary.Forms["FormTaskIO"].Windows["SmartConnect Map Task File Operation"].IsOpen;

            public bool IsChanged
            {
                get => root.Dictionary.Forms["FormTaskIO"].Windows["SmartConnect Map Task File Operation"].IsChanged;
                set => root.Dictionary.Forms["FormTaskIO"].Windows["SmartConnect Map Task File Operation"].IsChanged = value;
            }

            /// <summary>
            /// Forwards the focus request to the looked-up window.
            /// </summary>
            public void PullFocus() => root.Dictionary.Forms["FormTaskIO"].Windows["SmartConnect Map Task File Operation"].PullFocus();

            /// <summary>
            /// These window events forward `add` and `remove` in the same way as the form events.
            /// Handlers end up stored on the underlying window, so unsubscribing requires passing
            /// the same delegate instance.
            /// </summary>
            public event System.ComponentModel.CancelEventHandler OpenBeforeOriginal
            {
                add => root.Dictionary.Forms["FormTaskIO"].Windows["SmartConnect Map Task File Operation"].OpenBeforeOriginal += value;
                remove => root.Dictionary.Forms["FormTaskIO"].Windows["SmartConnect Map Task File Operation"].OpenBeforeOriginal -= value;
            }

            public event EventHandler OpenAfterOriginal
            {
                add => root.Dictionary.Forms["FormTaskIO"].Windows["SmartConnect Map Task File Operation"].OpenAfterOriginal += value;
                remove => root.Dictionary.Forms["FormTaskIO"].Windows["SmartConnect Map Task File Operation"].OpenAfterOriginal -= value;
            }

            public event System.ComponentModel.CancelEventHandler CloseBeforeOriginal
            {
                add => root.Dictionary.Forms["FormTaskIO"].Windows["SmartConnect Map Task File Operation"].CloseBeforeOriginal += value;
                remove => root.Dictionary.Forms["FormTaskIO"].Windows["SmartConnect Map Task File Operation"].CloseBeforeOriginal -= value;
            }

            public event EventHandler CloseAfterOriginal
            {
                add => root.Dictionary.Forms["FormTaskIO"].Windows["SmartConnect Map Task File Operation"].CloseAfterOriginal += value;
                remove => root.Dictionary.Forms["FormTaskIO"].Windows["SmartConnect Map Task File Operation"].CloseAfterOriginal -= value;
            }

            public event System.ComponentModel.CancelEventHandler PrintBeforeOriginal
            {
                add => root.Dictionary.Forms["FormTaskIO"].Windows["SmartConnect Map Task File Operation"].PrintBeforeOriginal += value;
                remove => root.Dictionary.Forms["FormTaskIO"].Windows["SmartConnect Map Task File Operation"].PrintBeforeOriginal -= value;
            }

            public event EventHandler PrintAfterOriginal
            {
                add => root.Dictionary.Forms["FormTaskIO"].Windows["SmartConnect Map Task File Operation"].PrintAfterOriginal += value;
                remove => root.Dictionary.Forms["FormTaskIO"].Windows["SmartConnect Map Task File Operation"].PrintAfterOriginal -= value;
            }

            public event System.ComponentModel.CancelEventHandler ActivateBeforeOriginal
            {
                add => root.Dictionary.Forms["FormTaskIO"].Windows["SmartConnect Map Task File Operation"].ActivateBeforeOriginal += value;
                remove => root.Dictionary.Forms["FormTaskIO"].Windows["SmartConnect Map Task File Operation"].ActivateBeforeOriginal -= value;
            }

            public event EventHandler ActivateAfterOriginal
            {
                add => root.Dictionary.Forms["FormTaskIO"].Windows["SmartConnect Map Task File Operation"].ActivateAfterOriginal += value;
                remove => root.Dictionary.Forms["FormTaskIO"].Windows["SmartConnect Map Task File Operation"].ActivateAfterOriginal -= value;
            }
        }

        #endregion Windows
        /// <summary>
        /// Static field shared by every caller. `Instance` fills it and `Dispose` clears it.
        /// </summary>
        private static FormTaskIoForm instance;
        /// <summary>
        /// Per-wrapper flag that stops `Dispose(true)` from removing the form a second time.
        /// </summary>
        private bool disposed;
    }
}
