/*
 * Wraps the dictionary form registered as "FormPreview" and its "SmartConnect Data Preview"
 * window, giving typed members to open, close, read state and attach event handlers. Instance
 * hands out one lazily created wrapper that is shared until Dispose. Every form member reads
 * root.Dictionary.Forms["FormPreview"] again on each call, and the nested window class resolves
 * its window through that same form each time. Event subscriptions are forwarded to the looked-up
 * objects and are not held by the wrappers. Dispose drops the form entry from the dictionary and
 * resets the singleton, so the next Instance read builds a new wrapper.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    using System;
    using Microsoft.Dexterity.Bridge;
    using Microsoft.Dexterity.Applications.DynamicsDictionary;
    
    
    [OriginalNameAttribute("FormPreview")]
    public partial class FormPreviewForm : System.IDisposable
    {
        
        /// <summary>
        /// These three objects back Procedures, Functions and Commands, are made once per wrapper,
        /// and their classes declare only a constructor.
        /// </summary>
        private FormProcedures procedures = new FormProcedures();
        
        private FormFunctions functions = new FormFunctions();
        
        private FormCommands commands = new FormCommands();
        
        /// <summary>
        /// Protected, so callers outside a subclass go through Instance.
        /// </summary>
        protected FormPreviewForm()
        {
        }
        
        /// <summary>
        /// Holds the shared wrapper; null before first use and after Dispose.
        /// </summary>
        private static FormPreviewForm instance;
        
        /// <summary>
        /// Builds the wrapper on first read and returns it on later reads until Dispose resets the
        /// field.
        /// </summary>
        internal static FormPreviewForm Instance
        {
            get
            {
                if ((instance == null))
                {
                    instance = new FormPreviewForm();
                }
                return instance;
            }
        }
        
        /// <summary>
        /// Evaluated on each access instead of being stored, so members always act on the current
        /// "FormPreview" entry of the Forms collection.
        /// </summary>
        private static DictionaryForm InternalInstance
        {
            get
            {
                return root.Dictionary.Forms["FormPreview"];
            }
        }
        
        /// <summary>
        /// Records that Dispose has already removed the form, making repeat calls no-ops.
        /// </summary>
        private bool disposed;
        
        /// <summary>
        /// Passes true so that the overload performs its removal.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }
        
        /// <summary>
        /// A false argument returns at once. With true, the first call removes the form entry, sets
        /// the flag and clears the singleton; repeat calls on the same wrapper skip all three
        /// steps.
        /// </summary>
        protected virtual void Dispose(bool managedResources)
        {
            if ((managedResources == false))
            {
                return;
            }
            if ((this.Disposed_ == false))
            {
                // The removal comes before the flag is set, so if it throws, the wrapper is left
                // undisposed and can be disposed again.
                root.Dictionary.Forms.Remove(root.Dictionary.Forms["FormPreview"]);
                this.Disposed_ = true;
                // Resets the shared field so that Instance does not go on returning a disposed
                // wrapper.
                instance = null;
            }
        }
        
        public FormProcedures Procedures
        {
            get
            {
                return this.procedures;
            }
        }
        
        public FormFunctions Functions
        {
            get
            {
                return this.functions;
            }
        }
        
        public FormCommands Commands
        {
            get
            {
                return this.commands;
            }
        }
        
        /// <summary>
        /// Read from the form at the moment of the call, with no stored copy.
        /// </summary>
        public bool IsOpen
        {
            get
            {
                return InternalInstance.IsOpen;
            }
        }
        
        /// <summary>
        /// Reads and writes pass directly through to the looked-up form.
        /// </summary>
        public bool IsChanged
        {
            get
            {
                return InternalInstance.IsChanged;
            }
            set
            {
                InternalInstance.IsChanged = value;
            }
        }
        
        private bool Disposed_
        {
            get
            {
                return disposed;
            }
            set
            {
                disposed = value;
            }
        }
        
        /// <summary>
        /// Lazily filled cache for the preview window wrapper.
        /// </summary>
        private SmartConnectDataPreviewWindow _SmartConnectDataPreview;
        
        [OriginalNameAttribute("SmartConnect Data Preview")]
        public SmartConnectDataPreviewWindow SmartConnectDataPreview
        {
            // Creates the window wrapper on first read and reuses it; the wrapper holds no fields,
            // so the cache only saves allocations.
            get
            {
                if ((this._SmartConnectDataPreview == null))
                {
                    this._SmartConnectDataPreview = new SmartConnectDataPreviewWindow();
                }
                return this._SmartConnectDataPreview;
            }
        }
        
        /// <summary>
        /// Each accessor resolves the form separately, so remove affects only the entry present at
        /// that time.
        /// </summary>
        public event System.ComponentModel.CancelEventHandler OpenBeforeOriginal
        {
            add
            {
                InternalInstance.OpenBeforeOriginal += value;
            }
            remove
            {
                InternalInstance.OpenBeforeOriginal -= value;
            }
        }
        
        public event System.EventHandler OpenAfterOriginal
        {
            add
            {
                InternalInstance.OpenAfterOriginal += value;
            }
            remove
            {
                InternalInstance.OpenAfterOriginal -= value;
            }
        }

        /// <summary>
        /// Open and Close act on the form found by name when called.
        /// </summary>
        public void Open()
        {
            InternalInstance.Open();
        }
        
        public event System.ComponentModel.CancelEventHandler CloseBeforeOriginal
        {
            add
            {
                InternalInstance.CloseBeforeOriginal += value;
            }
            remove
            {
                InternalInstance.CloseBeforeOriginal -= value;
            }
        }
        
        public event System.EventHandler CloseAfterOriginal
        {
            add
            {
                InternalInstance.CloseAfterOriginal += value;
            }
            remove
            {
                InternalInstance.CloseAfterOriginal -= value;
            }
        }
        
        public void Close()
        {
            InternalInstance.Close();
        }
        
        /// <summary>
        /// Hands the handler, menu item name and accelerator key to the looked-up form.
        /// </summary>
        public void AddMenuHandler(System.EventHandler eventHandler, string menuItemName, string acceleratorKey)
        {
            InternalInstance.AddMenuHandler(eventHandler, menuItemName, acceleratorKey);
        }
        
        /// <summary>
        /// Equivalent to the three-argument overload with an empty accelerator key.
        /// </summary>
        public void AddMenuHandler(System.EventHandler eventHandler, string menuItemName)
        {
            InternalInstance.AddMenuHandler(eventHandler, menuItemName, "");
        }
        
        /// <summary>
        /// Wraps the "SmartConnect Data Preview" window; it keeps no fields and looks the window up
        /// through the form each time.
        /// </summary>
        [OriginalNameAttribute("SmartConnect Data Preview")]
        public class SmartConnectDataPreviewWindow
        {
            /// <summary>
            /// Not public, so outside this assembly the wrapper comes from the form's
            /// SmartConnectDataPreview property.
            /// </summary>
            protected internal SmartConnectDataPreviewWindow()
            {
            }

            /// <summary>
            /// Resolves the form name and then the window name on each access.
            /// </summary>
            private static Window InternalInstance
            {
                get
                {
                    return root.Dictionary.Forms["FormPreview"].Windows["SmartConnect Data Preview"];
                }
            }

            public void Open()
            {
                InternalInstance.Open();
            }
            
            public void Close()
            {
                InternalInstance.Close();
            }
            
            public bool IsOpen
            {
                get
                {
                    return InternalInstance.IsOpen;
                }
            }
            
            public bool IsChanged
            {
                get
                {
                    return InternalInstance.IsChanged;
                }
                set
                {
                    InternalInstance.IsChanged = value;
                }
            }
            
            /// <summary>
            /// Forwards to the looked-up window.
            /// </summary>
            public void PullFocus()
            {
                InternalInstance.PullFocus();
            }
            
            /// <summary>
            /// Window events forward to the window just as form events forward to the form; the
            /// window adds Print and Activate pairs to Open and Close.
            /// </summary>
            public event System.ComponentModel.CancelEventHandler OpenBeforeOriginal
            {
                add
                {
                    InternalInstance.OpenBeforeOriginal += value;
                }
                remove
                {
                    InternalInstance.OpenBeforeOriginal -= value;
                }
            }

            public event System.EventHandler OpenAfterOriginal
            {
                add
                {
                    InternalInstance.OpenAfterOriginal += value;
                }
                remove
                {
                    InternalInstance.OpenAfterOriginal -= value;
                }
            }

            public event System.ComponentModel.CancelEventHandler CloseBeforeOriginal
            {
                add
                {
                    InternalInstance.CloseBeforeOriginal += value;
                }
                remove
                {
                    InternalInstance.CloseBeforeOriginal -= value;
                }
            }
            
            public event System.EventHandler CloseAfterOriginal
            {
                add
                {
                    InternalInstance.CloseAfterOriginal += value;
                }
                remove
                {
                    InternalInstance.CloseAfterOriginal -= value;
                }
            }

            /// <summary>
            /// The cancelable variant takes CancelEventArgs; the following EventHandler variant
            /// carries no cancel flag.
            /// </summary>
            public event System.ComponentModel.CancelEventHandler PrintBeforeOriginal
            {
                add
                {
                    InternalInstance.PrintBeforeOriginal += value;
                }
                remove
                {
                    InternalInstance.PrintBeforeOriginal -= value;
                }
            }

            public event System.EventHandler PrintAfterOriginal
            {
                add
                {
                    InternalInstance.PrintAfterOriginal += value;
                }
                remove
                {
                    InternalInstance.PrintAfterOriginal -= value;
                }
            }
            
            public event System.ComponentModel.CancelEventHandler ActivateBeforeOriginal
            {
                add
                {
                    InternalInstance.ActivateBeforeOriginal += value;
                }
                remove
                {
                    InternalInstance.ActivateBeforeOriginal -= value;
                }
            }
            
            public event System.EventHandler ActivateAfterOriginal
            {
                add
                {
                    InternalInstance.ActivateAfterOriginal += value;
                }
                remove
                {
                    InternalInstance.ActivateAfterOriginal -= value;
                }
            }
        }
        /// <summary>
        /// Declares only a constructor; the outer wrapper's field initializer creates the only
        /// instance it uses.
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
