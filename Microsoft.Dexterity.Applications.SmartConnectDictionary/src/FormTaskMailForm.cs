/*
 * Wraps the dictionary form registered as "FormTaskMail" and its window "SmartConnect Map Task
 * Send Mail" in typed members. Each of these members looks the form up by name in
 * root.Dictionary.Forms on every call and forwards to it. Callers reach the wrapper through the
 * lazily created static Instance. Open, Close, IsOpen, IsChanged and the event accessors hold no
 * state of their own, so handlers live on the looked-up form object. The window wrapper is created
 * on first use and forwards the same way through the form's Windows collection. Dispose removes
 * the form from the collection and clears Instance, so a later access builds a fresh wrapper.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    using System;
    using Microsoft.Dexterity.Bridge;
    
    [OriginalNameAttribute("FormTaskMail")]
    public partial class FormTaskMailForm : System.IDisposable
    {
        
        /// <summary>
        /// Shared object returned by Instance; null until the first access and set back to null by
        /// Dispose.
        /// </summary>
        private static FormTaskMailForm instance;

        /// <summary>
        /// Guards Dispose so this wrapper removes the form from the collection at most once.
        /// </summary>
        private bool disposed = false;
        
        /// <summary>
        /// Filled by the SmartConnectMapTaskSendMail getter on first read and then reused for the
        /// life of this wrapper.
        /// </summary>
        private SmartConnectMapTaskSendMailWindow _SmartConnectMapTaskSendMail = null;

        /// <summary>
        /// The accessors keep no delegate list here; add and remove each look up the form and
        /// subscribe on it, so removing a handler needs the same delegate instance that was added.
        /// </summary>
        public event System.ComponentModel.CancelEventHandler OpenBeforeOriginal
        {
            add { root.Dictionary.Forms["FormTaskMail"].OpenBeforeOriginal += value; }
            remove { root.Dictionary.Forms["FormTaskMail"].OpenBeforeOriginal -= value; }
        }

        public event System.EventHandler OpenAfterOriginal
        {
            add { root.Dictionary.Forms["FormTaskMail"].OpenAfterOriginal += value; }
            remove { root.Dictionary.Forms["FormTaskMail"].OpenAfterOriginal -= value; }
        }

        public event System.ComponentModel.CancelEventHandler CloseBeforeOriginal
        {
            add { root.Dictionary.Forms["FormTaskMail"].CloseBeforeOriginal += value; }
            remove { root.Dictionary.Forms["FormTaskMail"].CloseBeforeOriginal -= value; }
        }

        public event System.EventHandler CloseAfterOriginal
        {
            add { root.Dictionary.Forms["FormTaskMail"].CloseAfterOriginal += value; }
            remove { root.Dictionary.Forms["FormTaskMail"].CloseAfterOriginal -= value; }
        }

        /// <summary>
        /// Passes true so the removal branch in the overload below runs.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// With false this returns at once and does nothing. With true the first call removes the
        /// form and marks the wrapper disposed; a second call finds Disposed_ already true and
        /// skips Remove.
        /// </summary>
        protected virtual void Dispose(bool managedResources)
        {
            if (!managedResources)
            {
                return;
            }

            if (!Disposed_)
            {
                // Looks the form up by name and removes that object from the collection.
                root.Dictionary.Forms.Remove(root.Dictionary.Forms["FormTaskMail"]);
                Disposed_ = true;
                // Clearing the static field makes the next Instance read construct a new wrapper
                // instead of handing back this disposed one.
                instance = null;
            }
        }
        
        // ------- Procedures -------
        private FormProcedures procedures = new FormProcedures();
        /// <summary>
        /// The procedure, function and command containers are created together with the wrapper;
        /// their classes declare only constructors.
        /// </summary>
        public FormTaskMailForm.FormProcedures Procedures
        { 
            get { return procedures; }
        }
        
        // ------- Functions -------
        private FormFunctions functions = new FormFunctions();
        public FormTaskMailForm.FormFunctions Functions
        { 
            get { return functions; }
        }
        
        // ------- Commands -------
        private FormCommands commands = new FormCommands();
        public FormTaskMailForm.FormCommands Commands
        { 
            get { return commands; }
        }
        
        /// <summary>
        /// Protected, so outside code goes through Instance while a subclass can still construct.
        /// </summary>
        protected FormTaskMailForm()
        {
        }
        
        /// <summary>
        /// Creates the wrapper on the first read and returns that same object on later reads until
        /// Dispose resets the field.
        /// </summary>
        internal static FormTaskMailForm Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new FormTaskMailForm();
                }

                return instance;
            }
        }

        /// <summary>
        /// Reads the form's state at the moment of the call; no value is cached in the wrapper.
        /// </summary>
        public bool IsOpen
        {
            get { return root.Dictionary.Forms["FormTaskMail"].IsOpen; }
        }

        /// <summary>
        /// Both the getter and the setter go straight to the looked-up form, so a write here is
        /// seen by any later read through the form.
        /// </summary>
        public bool IsChanged
        {
            get { return root.Dictionary.Forms["FormTaskMail"].IsChanged; }
            set { root.Dictionary.Forms["FormTaskMail"].IsChanged = value; }
        }
        
        /// <summary>
        /// Private access point over the disposed field, used only by Dispose.
        /// </summary>
        private bool Disposed_
        {
            get { return disposed; }
            set { disposed = value; }
        }
        
        [OriginalNameAttribute("SmartConnect Map Task Send Mail")]
        public SmartConnectMapTaskSendMailWindow SmartConnectMapTaskSendMail
        {
            get
            {
                // Created once on demand; every later read returns the same window wrapper.
                if (_SmartConnectMapTaskSendMail == null)
                {
                    _SmartConnectMapTaskSendMail = new SmartConnectMapTaskSendMailWindow();
                }
                return _SmartConnectMapTaskSendMail;
            }
        }

        public void Open()
        {
            root.Dictionary.Forms["FormTaskMail"].Open();
        }

        public void Close()
        {
            root.Dictionary.Forms["FormTaskMail"].Close();
        }

        public void AddMenuHandler(System.EventHandler eventHandler, string menuItemName, string acceleratorKey)
        {
            // Forwards all three arguments unchanged to the form.
            root.Dictionary.Forms["FormTaskMail"].AddMenuHandler(eventHandler, menuItemName, acceleratorKey);
        }

        public void AddMenuHandler(System.EventHandler eventHandler, string menuItemName)
        {
            // Same as the three-argument overload but sends an empty string as the accelerator
            // key.
            root.Dictionary.Forms["FormTaskMail"].AddMenuHandler(eventHandler, menuItemName, "");
        }
        
        [OriginalNameAttribute("SmartConnect Map Task Send Mail")]
        public class SmartConnectMapTaskSendMailWindow
        {
            
            protected internal SmartConnectMapTaskSendMailWindow()
            {
            }
            
            public void Open()
            {
                // Resolves the form and then the window by name on every call, so each member
                // reflects the collection as it is at that moment.
                root.Dictionary.Forms["FormTaskMail"].Windows["SmartConnect Map Task Send Mail"].Open();
            }
            
            public void Close()
            {
                root.Dictionary.Forms["FormTaskMail"].Windows["SmartConnect Map Task Send Mail"].Close();
            }
            
            public bool IsOpen
            {
                get { return root.Dictionary.Forms["FormTaskMail"].Windows["SmartConnect Map Task Send Mail"].IsOpen; }
            }
            
            public bool IsChanged
            {
                // Reads and writes go through to the window object, not to a field on this class.
                get { return root.Dictionary.Forms["FormTaskMail"].Windows["SmartConnect Map Task Send Mail"].IsChanged; }
                set { root.Dictionary.Forms["FormTaskMail"].Windows["SmartConnect Map Task Send Mail"].IsChanged = value; }
            }
            
            public void PullFocus()
            {
                // Forwards the focus request to the window without checking IsOpen first.
                root.Dictionary.Forms["FormTaskMail"].Windows["SmartConnect Map Task Send Mail"].PullFocus();
            }

            /// <summary>
            /// The window exposes eight events, a before and an after event for each of open,
            /// close, print and activate. The before events use CancelEventHandler, whose
            /// CancelEventArgs carries a Cancel flag that a subscriber can set.
            /// </summary>
            public event System.ComponentModel.CancelEventHandler OpenBeforeOriginal
            {
                add { root.Dictionary.Forms["FormTaskMail"].Windows["SmartConnect Map Task Send Mail"].OpenBeforeOriginal += value; }
                remove { root.Dictionary.Forms["FormTaskMail"].Windows["SmartConnect Map Task Send Mail"].OpenBeforeOriginal -= value; }
            }

            public event System.EventHandler OpenAfterOriginal
            {
                add { root.Dictionary.Forms["FormTaskMail"].Windows["SmartConnect Map Task Send Mail"].OpenAfterOriginal += value; }
                remove { root.Dictionary.Forms["FormTaskMail"].Windows["SmartConnect Map Task Send Mail"].OpenAfterOriginal -= value; }
            }

            public event System.ComponentModel.CancelEventHandler CloseBeforeOriginal
            {
                add { root.Dictionary.Forms["FormTaskMail"].Windows["SmartConnect Map Task Send Mail"].CloseBeforeOriginal += value; }
                remove { root.Dictionary.Forms["FormTaskMail"].Windows["SmartConnect Map Task Send Mail"].CloseBeforeOriginal -= value; }
            }

            public event System.EventHandler CloseAfterOriginal
            {
                add { root.Dictionary.Forms["FormTaskMail"].Windows["SmartConnect Map Task Send Mail"].CloseAfterOriginal += value; }
                remove { root.Dictionary.Forms["FormTaskMail"].Windows["SmartConnect Map Task Send Mail"].CloseAfterOriginal -= value; }
            }

            public event System.ComponentModel.CancelEventHandler PrintBeforeOriginal
            {
                add { root.Dictionary.Forms["FormTaskMail"].Windows["SmartConnect Map Task Send Mail"].PrintBeforeOriginal += value; }
                remove { root.Dictionary.Forms["FormTaskMail"].Windows["SmartConnect Map Task Send Mail"].PrintBeforeOriginal -= value; }
            }

            public event System.EventHandler PrintAfterOriginal
            {
                add { root.Dictionary.Forms["FormTaskMail"].Windows["SmartConnect Map Task Send Mail"].PrintAfterOriginal += value; }
                remove { root.Dictionary.Forms["FormTaskMail"].Windows["SmartConnect Map Task Send Mail"].PrintAfterOriginal -= value; }
            }

            public event System.ComponentModel.CancelEventHandler ActivateBeforeOriginal
            {
                add { root.Dictionary.Forms["FormTaskMail"].Windows["SmartConnect Map Task Send Mail"].ActivateBeforeOriginal += value; }
                remove { root.Dictionary.Forms["FormTaskMail"].Windows["SmartConnect Map Task Send Mail"].ActivateBeforeOriginal -= value; }
            }

            public event System.EventHandler ActivateAfterOriginal
            {
                add { root.Dictionary.Forms["FormTaskMail"].Windows["SmartConnect Map Task Send Mail"].ActivateAfterOriginal += value; }
                remove { root.Dictionary.Forms["FormTaskMail"].Windows["SmartConnect Map Task Send Mail"].ActivateAfterOriginal -= value; }
            }
        }
        
        // ---------------------------
        // CLASS: FormProcedures
        // ---------------------------
        
        public class FormProcedures
        {
            
            /// <summary>
            /// Empty container; its constructor is reachable only from this assembly or a subclass,
            /// and the form wrapper creates the one instance it exposes.
            /// </summary>
            protected internal FormProcedures()
            {
            }
        }
        
        // ---------------------------
        // CLASS: FormFunctions
        // ---------------------------
        
        public class FormFunctions
        {
            
            protected internal FormFunctions()
            {
            }
        }
        
        // ---------------------------
        // CLASS: FormCommands
        // ---------------------------
        
        public class FormCommands
        {
            
            protected internal FormCommands()
            {
            }
        }
    }
}
