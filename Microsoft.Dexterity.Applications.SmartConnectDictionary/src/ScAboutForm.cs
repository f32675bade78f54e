/*
 * Wraps the dictionary form named SC_About and its About window as typed objects, so callers can
 * open, close, query and hook events on them. Every member looks the form up by name in
 * root.Dictionary.Forms on each call, and the window by name within that form. No form state is
 * cached here apart from the lazily built wrapper objects. The single ScAboutForm is reached
 * through Instance. Disposing it removes the form from the collection and clears that instance, so
 * the next access builds a new wrapper.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    using Microsoft.Dexterity.Bridge;

    [OriginalName("SC_About")]
    public class ScAboutForm : System.IDisposable
    {
        /// <summary>
        /// Each event accessor forwards the subscription straight to the looked-up form, so
        /// handlers are held by that form rather than by this object. To detach, pass the same
        /// delegate to remove.
        /// </summary>
        public event System.ComponentModel.CancelEventHandler OpenBeforeOriginal
        {
            add { root.Dictionary.Forms["SC_About"].OpenBeforeOriginal += value; }
            remove { root.Dictionary.Forms["SC_About"].OpenBeforeOriginal -= value; }
        }

        public event System.EventHandler OpenAfterOriginal
        {
            add { root.Dictionary.Forms["SC_About"].OpenAfterOriginal += value; }
            remove { root.Dictionary.Forms["SC_About"].OpenAfterOriginal -= value; }
        }

        public event System.ComponentModel.CancelEventHandler CloseBeforeOriginal
        {
            add { root.Dictionary.Forms["SC_About"].CloseBeforeOriginal += value; }
            remove { root.Dictionary.Forms["SC_About"].CloseBeforeOriginal -= value; }
        }

        public event System.EventHandler CloseAfterOriginal
        {
            add { root.Dictionary.Forms["SC_About"].CloseAfterOriginal += value; }
            remove { root.Dictionary.Forms["SC_About"].CloseAfterOriginal -= value; }
        }

        public void Dispose()
        {
            // Always passes true, so the public Dispose takes the removal path below.
            Dispose(true);
        }

        /// <summary>
        /// With managedResources false the method returns at once. The Disposed_ flag turns a
        /// second call into a no-op, so the form is removed from the collection only once.
        /// </summary>
        protected virtual void Dispose(bool managedResources)
        {
            if (!managedResources)
            {
                return;
            }

            if (!Disposed_)
            {
                // The form is looked up by name again here, so this removes whatever entry the
                // collection holds under SC_About at the time of the call.
                root.Dictionary.Forms.Remove(root.Dictionary.Forms["SC_About"]);
                Disposed_ = true;
                // Clearing the static reference makes the next Instance read construct a fresh
                // wrapper instead of returning this disposed one.
                instance = null;
            }
        }

        public ScAboutForm.FormProcedures Procedures
        {
            get { return procedures; }
        }

        public ScAboutForm.FormFunctions Functions
        {
            get { return functions; }
        }

        public ScAboutForm.FormCommands Commands
        {
            get { return commands; }
        }

        /// <summary>
        /// The three member groups are created with each wrapper and hold no state; their classes
        /// below declare only constructors.
        /// </summary>
        private ScAboutForm.FormProcedures procedures = new FormProcedures();
        private ScAboutForm.FormFunctions functions = new FormFunctions();
        private ScAboutForm.FormCommands commands = new FormCommands();
        /// <summary>
        /// Shared across the process through Instance; Dispose sets it back to null.
        /// </summary>
        private static ScAboutForm instance;
        private bool disposed;
        /// <summary>
        /// Backing field for About, built on first read and kept for this wrapper's lifetime.
        /// </summary>
        private AboutWindow _About;

        /// <summary>
        /// Protected, so outside code obtains the wrapper through Instance while derived classes
        /// can still construct one.
        /// </summary>
        protected ScAboutForm()
        {
        }

        internal static ScAboutForm Instance
        {
            get
            {
                // The first read builds the wrapper; later reads return the same object until
                // Dispose resets the field.
                if (instance == null)
                {
                    instance = new ScAboutForm();
                }
                return instance;
            }
        }

        public bool IsOpen
        {
            // Read live from the form on each access, so the value reflects the form's current
            // state rather than a snapshot.
            get { return root.Dictionary.Forms["SC_About"].IsOpen; }
        }

        public bool IsChanged
        {
            get { return root.Dictionary.Forms["SC_About"].IsChanged; }
            // The setter writes through to the form, so changing it here changes the form's own
            // changed flag.
            set { root.Dictionary.Forms["SC_About"].IsChanged = value; }
        }

        private bool Disposed_
        {
            get { return disposed;}
            set { disposed = value; }
        }

        [OriginalName("About")]
        public AboutWindow About
        {
            get
            {
                // AboutWindow holds no fields, so one cached object is enough and every call on it
                // still resolves the window by name.
                if (_About == null)
                {
                    _About = new AboutWindow();
                }
                return _About;
            }
        }

        public void Open()
        {
            root.Dictionary.Forms["SC_About"].Open();
        }

        public void Close()
        {
            root.Dictionary.Forms["SC_About"].Close();
        }

        public void AddMenuHandler(System.EventHandler eventHandler, string menuItemName, string acceleratorKey)
        {
            root.Dictionary.Forms["SC_About"].AddMenuHandler(eventHandler, menuItemName,
                acceleratorKey);
        }

        /// <summary>
        /// Equivalent to the three-argument overload with string.Empty passed as the accelerator
        /// key.
        /// </summary>
        public void AddMenuHandler(System.EventHandler eventHandler, string menuItemName)
        {
            root.Dictionary.Forms["SC_About"].AddMenuHandler(eventHandler,
                menuItemName, string.Empty);
        }

        [OriginalName("About")]
        public class AboutWindow
        {
            /// <summary>
            /// Each member of this class looks up the About window inside SC_About by name when it
            /// is called, so the object stays valid across opens and closes of the window.
            /// </summary>
            protected internal AboutWindow()
            {
            }

            public void Open()
            {
                root.Dictionary.Forms["SC_About"].Windows["About"].Open();
            }

            public void Close()
            {
                root.Dictionary.Forms["SC_About"].Windows["About"].Close();
            }

            public bool IsOpen
            {
                get { return root.Dictionary.Forms["SC_About"].Windows["About"].IsOpen; }
            }

            public bool IsChanged
            {
                get { return root.Dictionary.Forms["SC_About"].Windows["About"].IsChanged; }
                set { root.Dictionary.Forms["SC_About"].Windows["About"].IsChanged = value; }
            }

            public void PullFocus()
            {
                // Forwards to the window's PullFocus with no extra checks; whether the window must
                // be open first is left to the underlying window.
                root.Dictionary.Forms["SC_About"].Windows["About"].PullFocus();
            }
            /// <summary>
            /// These window-level event accessors forward to the About window in the same way the
            /// form-level ones forward to the form. Subscriptions therefore live on that window
            /// object.
            /// </summary>
            public event System.ComponentModel.CancelEventHandler OpenBeforeOriginal
            {
                add { root.Dictionary.Forms["SC_About"].Windows["About"].OpenBeforeOriginal += value; }
                remove { root.Dictionary.Forms["SC_About"].Windows["About"].OpenBeforeOriginal -= value; }
            }

            public event System.EventHandler OpenAfterOriginal
            {
                add { root.Dictionary.Forms["SC_About"].Windows["About"].OpenAfterOriginal += value; }
                remove { root.Dictionary.Forms["SC_About"].Windows["About"].OpenAfterOriginal -= value; }
            }

            public event System.ComponentModel.CancelEventHandler CloseBeforeOriginal
            {
                add { root.Dictionary.Forms["SC_About"].Windows["About"].CloseBeforeOriginal += value; }
                remove { root.Dictionary.Forms["SC_About"].Windows["About"].CloseBeforeOriginal -= value; }
            }

            public event System.EventHandler CloseAfterOriginal
            {
                add { root.Dictionary.Forms["SC_About"].Windows["About"].CloseAfterOriginal += value; }
                remove { root.Dictionary.Forms["SC_About"].Windows["About"].CloseAfterOriginal -= value; }
            }

            public event System.ComponentModel.CancelEventHandler PrintBeforeOriginal
            {
                add { root.Dictionary.Forms["SC_About"].Windows["About"].PrintBeforeOriginal += value; }
                remove { root.Dictionary.Forms["SC_About"].Windows["About"].PrintBeforeOriginal -= value; }
            }

            public event System.EventHandler PrintAfterOriginal
            {
                add { root.Dictionary.Forms["SC_About"].Windows["About"].PrintAfterOriginal += value; }
                remove { root.Dictionary.Forms["SC_About"].Windows["About"].PrintAfterOriginal -= value; }
            }

            public event System.ComponentModel.CancelEventHandler ActivateBeforeOriginal
            {
                add { root.Dictionary.Forms["SC_About"].Windows["About"].ActivateBeforeOriginal += value; }
                remove { root.Dictionary.Forms["SC_About"].Windows["About"].ActivateBeforeOriginal -= value; }
            }

            public event System.EventHandler ActivateAfterOriginal
            {
                add { root.Dictionary.Forms["SC_About"].Windows["About"].ActivateAfterOriginal += value; }
                remove { root.Dictionary.Forms["SC_About"].Windows["About"].ActivateAfterOriginal -= value; }
            }
            /// <summary>
            /// Both field properties cast the looked-up field to FieldWithEvents&lt;string&gt;. If
            /// the field there were of another type, the cast would throw InvalidCastException.
            /// </summary>
            [OriginalName("(L) Dex Version")]
            public Microsoft.Dexterity.Bridge.FieldWithEvents<string> LocalDexVersion
            {
                get { return (Microsoft.Dexterity.Bridge.FieldWithEvents<string>)root.Dictionary.Forms["SC_About"].Windows["About"].Fields["(L) Dex Version"]; }
            }
            [OriginalName("(L) Version")]
            public Microsoft.Dexterity.Bridge.FieldWithEvents<string> LocalVersion
            {
                // The field is fetched again on every read, so callers receive whatever object the
                // window's Fields collection holds under "(L) Version" at that moment.
                get { return (Microsoft.Dexterity.Bridge.FieldWithEvents<string>)root.Dictionary.Forms["SC_About"].Windows["About"].Fields["(L) Version"]; }
            }
        }
        /// <summary>
        /// These are empty holders exposed through Procedures, Functions and Commands. Their
        /// protected internal constructors limit creation to this assembly or derived types.
        /// </summary>
        public class FormProcedures
        {
            protected internal FormProcedures()
            {
            }

        }
        public class FormFunctions
        {
            protected internal FormFunctions()
            {
            }

        }
        public class FormCommands
        {
            protected internal FormCommands()
            {
            }
        }
    }
}
