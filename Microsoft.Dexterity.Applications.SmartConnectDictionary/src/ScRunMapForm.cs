namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
    
    
    /// <remarks>
    /// To add an event handler to a trigger, pass an instance of the desired dictionary
    /// trigger delegate to the corresponding event.  For example:
    /// <code>
    /// public static void AddHandlers ()
    /// {
    ///     SmartConnect.Instance.MapAssign.SentAfterSecondary +=
    ///         new EventHandler(HandleMyCustomSentAfterSecondary)
    ///     ;
    /// }
    /// 
    /// public static void RemoveHandlers ()
    /// {
    ///     SmartConnect.Instance.MapAssign.SentAfterSecondary -=
    ///         new EventHandler(HandleMyCustomSentAfterSecondary)
    ///     ;
    /// }
    /// 
    /// public static void HandleMyCustomSentAfterSecondary (object sender,
    ///     TriggerEventArgs eventArgs)
    /// {
    ///     // your custom event handler code here
    /// }
    /// </code>
    /// </remarks>
    /// <summary>The dictionary form "SC_RunMap".</summary>
    [global::Microsoft.Dexterity.Bridge.OriginalName("SC_RunMap")]
    public class ScRunMapForm : System.IDisposable {
        /// <summary>
        /// The single instance of the ScRunMapForm class.
        /// </summary>
        static ScRunMapForm instance;
        
        bool disposed;
        
        /// <summary>Permits the <see cref="T:Microsoft.Dexterity.Bridge.DictionaryTrigger"/> dictionary trigger to be modified to take advantage of the data context that is contained within this dictionary form.</summary>
        public event System.ComponentModel.CancelEventHandler OpenBeforeOriginal {
            add {
                // Each add and remove looks up the form by name again instead of caching it, so
                // the handler goes onto whatever form entry the dictionary holds at that moment;
                // removing must pass an equal delegate to detach it.
                root.Dictionary.Forms["SC_RunMap"].OpenBeforeOriginal += value;
            }
            remove {
                root.Dictionary.Forms["SC_RunMap"].OpenBeforeOriginal -= value;
            }
        }
        
        /// <summary>Permits the <see cref="T:Microsoft.Dexterity.Bridge.DictionaryTrigger"/> dictionary trigger to be modified to take advantage of the data context that is contained within this dictionary form.</summary>
        public event System.EventHandler OpenAfterOriginal {
            add {
                // Handlers attached here run after the form's own open code, unlike
                // OpenBeforeOriginal, whose CancelEventHandler lets a handler stop the open.
                root.Dictionary.Forms["SC_RunMap"].OpenAfterOriginal += value;
            }
            remove {
                root.Dictionary.Forms["SC_RunMap"].OpenAfterOriginal -= value;
            }
        }
        
        /// <summary>Permits the <see cref="T:Microsoft.Dexterity.Bridge.DictionaryTrigger"/> dictionary trigger to be modified to take advantage of the data context that is contained within this dictionary form.</summary>
        public event System.ComponentModel.CancelEventHandler CloseBeforeOriginal {
            add {
                // A handler may set Cancel on the CancelEventArgs to stop the close before the
                // form's own close code runs.
                root.Dictionary.Forms["SC_RunMap"].CloseBeforeOriginal += value;
            }
            remove {
                root.Dictionary.Forms["SC_RunMap"].CloseBeforeOriginal -= value;
            }
        }
        
        /// <summary>Permits the <see cref="T:Microsoft.Dexterity.Bridge.DictionaryTrigger"/> dictionary trigger to be modified to take advantage of the data context that is contained within this dictionary form.</summary>
        public event System.EventHandler CloseAfterOriginal {
            add {
                // Runs after the form's own close code, so the form cannot be kept open from here.
                root.Dictionary.Forms["SC_RunMap"].CloseAfterOriginal += value;
            }
            remove {
                root.Dictionary.Forms["SC_RunMap"].CloseAfterOriginal -= value;
            }
        }
        
        /// <summary>
        /// Frees resources associated with this dictionary element.
        /// </summary>
        /// <seealso cref="M:System.IDisposable.Dispose()"/>
        public void Dispose() {
            this.Dispose(true);
        }
        
        protected virtual void Dispose(bool managedResources) {
            // Check to see if Dispose has already been called.
            if (!managedResources) {
                // Only the managed path does any work; a call with false returns before the
                // disposed flag is checked or set, leaving the instance live.
                return;
            }
            // A second call, or one after the instance was replaced, does nothing, so the form
            // entry is removed from root.Dictionary.Forms at most once per instance.
            if (!this.Disposed_) {
                // Free other state (managed objects).
                root.Dictionary.Forms.Remove(root.Dictionary.Forms["SC_RunMap"]);
                // Setting the flag before clearing the static field means a repeated Dispose on
                // this object stays a no-op even after Instance has built a new one.
                Disposed_ = true;
                // Singleton management:
                instance = null;
            }
        }
        
        /// <summary>The procedures defined outside of any Window.</summary>
        public FormProcedures Procedures {
            get {
                return this.procedures;
            }
        }
        
        /// <summary>The functions defined outside of any Window.</summary>
        public FormFunctions Functions {
            get {
                return this.functions;
            }
        }
        
        /// <summary>The commands defined outside of any Window.</summary>
        public FormCommands Commands {
            get {
                return this.commands;
            }
        }
        
        /// <summary>
        /// These collections are created with the form object and never replaced, so the getters
        /// always return the same instance for as long as this object lives.
        /// </summary>
        private FormProcedures procedures = new FormProcedures();
        
        private FormFunctions functions = new FormFunctions();
        
        private FormCommands commands = new FormCommands();
        
        /// <summary>
        /// Initializes a new instance of the ScRunMapForm class.
        /// </summary>
        /// <remarks>
        /// This class has protected access so that it cannot be instantiated other than
        /// as a base for a singleton.
        /// </remarks>
        protected ScRunMapForm() {
        }
        
        /// <summary>
        /// Singleton implementation of <see cref="T:ScRunMapForm"/>.
        /// </summary>
        internal static ScRunMapForm Instance {
            get {
                // The instance is created lazily and is not guarded by a lock, so two threads
                // reading Instance at once could each build one; after Dispose clears the field,
                // the next read builds a fresh object.
                if ((instance == null)) {
                    // The constructor does no work against the dictionary, so creating the wrapper
                    // never opens or loads the form itself.
                    instance = new ScRunMapForm();
                }
                return instance;
            }
        }
        
        /// <summary>Return true if the dictionary form is open.</summary>
        public bool IsOpen {
            get {
                // Reads live state from the dictionary form each time; nothing is cached in this
                // class.
                return root.Dictionary.Forms["SC_RunMap"].IsOpen;
            }
        }
        
        /// <summary>Return or set the state of the changed flag.</summary>
        public bool IsChanged {
            get {
                return root.Dictionary.Forms["SC_RunMap"].IsChanged;
            }
            set {
                // Writing false clears the form's changed flag directly, without any save.
                root.Dictionary.Forms["SC_RunMap"].IsChanged = value;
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
        ScRunMapForm.RunMapWindow _RunMap;
        
        /// <summary>The Window defined within this dictionary form named "RunMap".</summary>
        [global::Microsoft.Dexterity.Bridge.OriginalName("RunMap")]
        public ScRunMapForm.RunMapWindow RunMap {
            get {
                // The window wrapper is built on first use and kept for the life of this form
                // object; it holds no state of its own, so every member still looks up "SC_RunMap"
                // and "RunMap" by name on each call.
                if ((this._RunMap == null)) {
                    this._RunMap = new ScRunMapForm.RunMapWindow();
                }
                return this._RunMap;
            }
        }
        
        /// <summary>Wraps the <c>OPEN</c> statement.</summary>
        public void Open() {
            // Opens the whole form; this class holds no state, so calling it while the form is
            // already open is handled by the dictionary itself.
            root.Dictionary.Forms["SC_RunMap"].Open();
        }
        
        /// <summary>Wraps the <c>CLOSE</c> statement.</summary>
        public void Close() {
            root.Dictionary.Forms["SC_RunMap"].Close();
        }
        
        /// <summary>Called before a dictionary form window is opened.</summary>
        /// <remarks>Allows for the addition of custom menu items to dictionary forms in a generic manner.</remarks>
        public void AddMenuHandler(System.EventHandler eventHandler, string menuItemName, string acceleratorKey) {
            root.Dictionary.Forms["SC_RunMap"].AddMenuHandler(eventHandler, menuItemName, acceleratorKey);
        }
        
        /// <summary>Called before a dictionary form window is opened.</summary>
        /// <remarks>Allows for the addition of custom menu items to dictionary forms in a generic manner.</remarks>
        public void AddMenuHandler(System.EventHandler eventHandler, string menuItemName) {
            // Passes an empty accelerator key, so the menu item is added with no shortcut.
            root.Dictionary.Forms["SC_RunMap"].AddMenuHandler(eventHandler, menuItemName, "");
        }
        
        /// <remarks>
        /// To add an event handler to a trigger, pass an instance of the desired dictionary
        /// trigger delegate to the corresponding event.  For example:
        /// <code>
        /// public static void AddHandlers ()
        /// {
        ///     SmartConnect.Instance.MapAssign.SentAfterSecondary +=
        ///         new EventHandler(HandleMyCustomSentAfterSecondary)
        ///     ;
        /// }
        /// 
        /// public static void RemoveHandlers ()
        /// {
        ///     SmartConnect.Instance.MapAssign.SentAfterSecondary -=
        ///         new EventHandler(HandleMyCustomSentAfterSecondary)
        ///     ;
        /// }
        /// 
        /// public static void HandleMyCustomSentAfterSecondary (object sender,
        ///     TriggerEventArgs eventArgs)
        /// {
        ///     // your custom event handler code here
        /// }
        /// </code>
        /// </remarks>
        [global::Microsoft.Dexterity.Bridge.OriginalName("RunMap")]
        public class RunMapWindow {
            /// <summary>
            /// Protected internal keeps callers outside this assembly from building a window
            /// wrapper; they reach it through the RunMap property.
            /// </summary>
            protected internal RunMapWindow() {
            }
            
            /// <summary>Wraps the <c>OPEN WINDOW</c> statement.</summary>
            public void Open() {
                // Opens only the RunMap window, addressed by form and window name on each call.
                root.Dictionary.Forms["SC_RunMap"].Windows["RunMap"].Open();
            }
            
            /// <summary>Wraps the <c>CLOSE WINDOW</c> statement.</summary>
            public void Close() {
                root.Dictionary.Forms["SC_RunMap"].Windows["RunMap"].Close();
            }
            
            /// <summary>Determines whether or not the window is currently open.</summary>
            public bool IsOpen {
                get {
                    return root.Dictionary.Forms["SC_RunMap"].Windows["RunMap"].IsOpen;
                }
            }
            
            /// <summary>Gets or sets the changed flag on the window.</summary>
            public bool IsChanged {
                get {
                    return root.Dictionary.Forms["SC_RunMap"].Windows["RunMap"].IsChanged;
                }
                set {
                    root.Dictionary.Forms["SC_RunMap"].Windows["RunMap"].IsChanged = value;
                }
            }
            
            /// <summary>Wraps the <c>PULL WINDOW FOCUS</c> statement.</summary>
            public void PullFocus() {
                // Moves focus off the window without closing it.
                root.Dictionary.Forms["SC_RunMap"].Windows["RunMap"].PullFocus();
            }
            
            /// <summary>Permits the <see cref="T:Microsoft.Dexterity.Bridge.DictionaryTrigger"/> dictionary trigger to be modified to take advantage of the data context that is contained within this window.</summary>
            public event System.ComponentModel.CancelEventHandler OpenBeforeOriginal {
                add {
                    // A handler may cancel the window open before the window's own open code runs.
                    root.Dictionary.Forms["SC_RunMap"].Windows["RunMap"].OpenBeforeOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["SC_RunMap"].Windows["RunMap"].OpenBeforeOriginal -= value;
                }
            }
            
            /// <summary>Permits the <see cref="T:Microsoft.Dexterity.Bridge.DictionaryTrigger"/> dictionary trigger to be modified to take advantage of the data context that is contained within this window.</summary>
            public event System.EventHandler OpenAfterOriginal {
                add {
                    root.Dictionary.Forms["SC_RunMap"].Windows["RunMap"].OpenAfterOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["SC_RunMap"].Windows["RunMap"].OpenAfterOriginal -= value;
                }
            }
            
            /// <summary>Permits the <see cref="T:Microsoft.Dexterity.Bridge.DictionaryTrigger"/> dictionary trigger to be modified to take advantage of the data context that is contained within this window.</summary>
            public event System.ComponentModel.CancelEventHandler CloseBeforeOriginal {
                add {
                    root.Dictionary.Forms["SC_RunMap"].Windows["RunMap"].CloseBeforeOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["SC_RunMap"].Windows["RunMap"].CloseBeforeOriginal -= value;
                }
            }
            
            /// <summary>Permits the <see cref="T:Microsoft.Dexterity.Bridge.DictionaryTrigger"/> dictionary trigger to be modified to take advantage of the data context that is contained within this window.</summary>
            public event System.EventHandler CloseAfterOriginal {
                add {
                    root.Dictionary.Forms["SC_RunMap"].Windows["RunMap"].CloseAfterOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["SC_RunMap"].Windows["RunMap"].CloseAfterOriginal -= value;
                }
            }
            
            /// <summary>Permits the <see cref="T:Microsoft.Dexterity.Bridge.DictionaryTrigger"/> dictionary trigger to be modified to take advantage of the data context that is contained within this window.</summary>
            public event System.ComponentModel.CancelEventHandler PrintBeforeOriginal {
                add {
                    // A handler may cancel printing before the window's own print code runs.
                    root.Dictionary.Forms["SC_RunMap"].Windows["RunMap"].PrintBeforeOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["SC_RunMap"].Windows["RunMap"].PrintBeforeOriginal -= value;
                }
            }
            
            /// <summary>Permits the <see cref="T:Microsoft.Dexterity.Bridge.DictionaryTrigger"/> dictionary trigger to be modified to take advantage of the data context that is contained within this window.</summary>
            public event System.EventHandler PrintAfterOriginal {
                add {
                    root.Dictionary.Forms["SC_RunMap"].Windows["RunMap"].PrintAfterOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["SC_RunMap"].Windows["RunMap"].PrintAfterOriginal -= value;
                }
            }
            
            /// <summary>Permits the <see cref="T:Microsoft.Dexterity.Bridge.DictionaryTrigger"/> dictionary trigger to be modified to take advantage of the data context that is contained within this window.</summary>
            public event System.ComponentModel.CancelEventHandler ActivateBeforeOriginal {
                add {
                    // A handler may cancel activation before the window's own activate code runs.
                    root.Dictionary.Forms["SC_RunMap"].Windows["RunMap"].ActivateBeforeOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["SC_RunMap"].Windows["RunMap"].ActivateBeforeOriginal -= value;
                }
            }
            
            /// <summary>Permits the <see cref="T:Microsoft.Dexterity.Bridge.DictionaryTrigger"/> dictionary trigger to be modified to take advantage of the data context that is contained within this window.</summary>
            public event System.EventHandler ActivateAfterOriginal {
                add {
                    root.Dictionary.Forms["SC_RunMap"].Windows["RunMap"].ActivateAfterOriginal += value;
                }
                remove {
                    root.Dictionary.Forms["SC_RunMap"].Windows["RunMap"].ActivateAfterOriginal -= value;
                }
            }
            
            /// <summary>The field defined within this Window referred to as "SmartConnect Map ID".</summary>
            /// <value>The method or event that is called when the value of the field on the window changes.</value>
            [global::Microsoft.Dexterity.Bridge.OriginalName("SmartConnect Map ID")]
            public global::Microsoft.Dexterity.Bridge.FieldWithEvents<string> SmartConnectMapId {
                get {
                    // The cast assumes the dictionary field holds a string; if the field type
                    // differed, the cast would throw InvalidCastException on every read.
                    return ((global::Microsoft.Dexterity.Bridge.FieldWithEvents<string>)(root.Dictionary.Forms["SC_RunMap"].Windows["RunMap"].Fields["SmartConnect Map ID"]));
                }
            }
            
            /// <summary>The field defined within this Window referred to as "Text Field".</summary>
            /// <value>The method or event that is called when the value of the field on the window changes.</value>
            [global::Microsoft.Dexterity.Bridge.OriginalName("Text Field")]
            public global::Microsoft.Dexterity.Bridge.FieldWithEvents<string> TextField {
                get {
                    return ((global::Microsoft.Dexterity.Bridge.FieldWithEvents<string>)(root.Dictionary.Forms["SC_RunMap"].Windows["RunMap"].Fields["Text Field"]));
                }
            }
            
            /// <summary>The field defined within this Window referred to as "(L) Success".</summary>
            /// <value>The method or event that is called when the value of the field on the window changes.</value>
            [global::Microsoft.Dexterity.Bridge.OriginalName("(L) Success")]
            public global::Microsoft.Dexterity.Bridge.FieldWithEvents<bool> LocalSuccess {
                get {
                    // The cast assumes the "(L) Success" field is boolean; the value reflects the
                    // window's current contents, read at the time of access.
                    return ((global::Microsoft.Dexterity.Bridge.FieldWithEvents<bool>)(root.Dictionary.Forms["SC_RunMap"].Windows["RunMap"].Fields["(L) Success"]));
                }
            }
            
            /// <summary>The field defined within this Window referred to as "(L) Error".</summary>
            /// <value>The method or event that is called when the value of the field on the window changes.</value>
            [global::Microsoft.Dexterity.Bridge.OriginalName("(L) Error")]
            public global::Microsoft.Dexterity.Bridge.FieldWithEvents<string> LocalError {
                get {
                    // The error text is read live from the window, so it only holds meaningful
                    // content once the window has set it.
                    return ((global::Microsoft.Dexterity.Bridge.FieldWithEvents<string>)(root.Dictionary.Forms["SC_RunMap"].Windows["RunMap"].Fields["(L) Error"]));
                }
            }
        }
        
        #region Form-Level State
        /// <summary>
        /// The collection of procedures belonging to the dictionary form.
        /// </summary>
        public class FormProcedures {
            /// <summary>
            /// The constructor is protected internal so only this assembly or a subclass can create
            /// the collection; it has no members of its own.
            /// </summary>
            protected internal FormProcedures() {
            }
        }
        
        /// <summary>
        /// The collection of functions belonging to the dictionary form.
        /// </summary>
        public class FormFunctions {
            protected internal FormFunctions() {
            }
        }
        
        /// <summary>
        /// The collection of commands belonging to the dictionary form.
        /// </summary>
        public class FormCommands {
            protected internal FormCommands() {
            }
        }
        #endregion
    }
}
