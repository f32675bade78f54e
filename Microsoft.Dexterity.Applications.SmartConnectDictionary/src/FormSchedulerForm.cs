/*
 * Wraps the form named "FormScheduler" in root.Dictionary.Forms. Each event, property and Open or
 * Close call looks that form up by name on every access and forwards to it, so the wrapper holds
 * no form state of its own beyond a disposed flag and lazily made helper objects. Instance hands
 * out one shared wrapper, created on first use. Dispose removes the form from the collection and
 * clears that shared reference, so the next Instance call builds a fresh wrapper.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    using Microsoft.Dexterity.Applications;
    using Microsoft.Dexterity.Bridge;
    using System;
    using System.Runtime.CompilerServices;

    [OriginalName("FormScheduler")]
    public partial class FormSchedulerForm : IDisposable
    {
        private static FormSchedulerForm instance;

        private bool disposed;

        private SmartConnectScheduleMapWindow _SmartConnectScheduleMap;

        /// <summary>
        /// Handlers are attached to the dictionary form's own event, not stored here, so they stay
        /// attached even if this wrapper is dropped.
        /// </summary>
        public event System.ComponentModel.CancelEventHandler OpenBeforeOriginal
        {
            add
            {
                root.Dictionary.Forms["FormScheduler"].OpenBeforeOriginal += value;
            }

            remove
            {
                root.Dictionary.Forms["FormScheduler"].OpenBeforeOriginal -= value;
            }
        }

        public event System.EventHandler OpenAfterOriginal
        {
            add
            {
                root.Dictionary.Forms["FormScheduler"].OpenAfterOriginal += value;
            }

            remove
            {
                root.Dictionary.Forms["FormScheduler"].OpenAfterOriginal -= value;
            }
        }

        public event System.ComponentModel.CancelEventHandler CloseBeforeOriginal
        {
            add
            {
                root.Dictionary.Forms["FormScheduler"].CloseBeforeOriginal += value;
            }

            remove
            {
                root.Dictionary.Forms["FormScheduler"].CloseBeforeOriginal -= value;
            }
        }

        public event System.EventHandler CloseAfterOriginal
        {
            add
            {
                root.Dictionary.Forms["FormScheduler"].CloseAfterOriginal += value;
            }

            remove
            {
                root.Dictionary.Forms["FormScheduler"].CloseAfterOriginal -= value;
            }
        }

        /// <summary>
        /// Passes true so the cleanup branch of the overload runs.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
        }

        protected virtual void Dispose(bool managedResources)
        {
            // With false nothing is removed and the disposed flag stays unset.
            if (!managedResources)
            {
                return;
            }

            // The flag makes a second Dispose on the same object a no-op, so the form is removed
            // from the collection at most once per wrapper.
            if (!this.Disposed_)
            {
                root.Dictionary.Forms.Remove(root.Dictionary.Forms["FormScheduler"]);
                this.Disposed_ = true;

                // Clearing the shared reference means Instance next returns a new object whose
                // flag is false; older references keep their flag set, so disposing them again
                // does nothing.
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
        /// Created once per wrapper by field initializers; their protected internal constructors
        /// keep outside code from making its own.
        /// </summary>
        private FormProcedures procedures = new FormProcedures();

        private FormFunctions functions = new FormFunctions();

        private FormCommands commands = new FormCommands();

        /// <summary>
        /// Not public: outside code reaches the form through Instance.
        /// </summary>
        protected FormSchedulerForm()
        {
        }

        internal static FormSchedulerForm Instance
        {
            get
            {
                // Lazy creation: the first call builds the wrapper and later calls return the same
                // one until Dispose clears it.
                if (instance == null)
                {
                    instance = new FormSchedulerForm();
                }

                return instance;
            }
        }

        /// Whether or not the form is currently open.
        public bool IsOpen
        {
            get
            {
                return root.Dictionary.Forms["FormScheduler"].IsOpen;
            }
        }

        /// Whether or not the form has been changed.
        public bool IsChanged
        {
            get
            {
                return root.Dictionary.Forms["FormScheduler"].IsChanged;
            }

            set
            {
                root.Dictionary.Forms["FormScheduler"].IsChanged = value;
            }
        }

        private bool Disposed_
        {
            get
            {
                return this.disposed;
            }

            set
            {
                this.disposed = value;
            }
        }

        [OriginalName("SmartConnect Schedule Map")]
        public SmartConnectScheduleMapWindow SmartConnectScheduleMap
        {
            get
            {
                // Created on first access and kept for this wrapper's lifetime; a new wrapper made
                // after Dispose builds its own.
                if (this._SmartConnectScheduleMap == null)
                {
                    this._SmartConnectScheduleMap = new SmartConnectScheduleMapWindow();
                }

                return this._SmartConnectScheduleMap;
            }
        }

        /// Open the form.
        public void Open()
        {
            // Looked up by name on each call rather than cached, matching the other members.
            Microsoft.Dexterity.Bridge.DictionaryForm form = root.Dictionary.Forms["FormScheduler"];
            
            form.Open();

            return;
        }

        /// Close the form.
        public void Close()
        {
            Microsoft.Dexterity.Bridge.DictionaryForm form = root.Dictionary.Forms["FormScheduler"];

            form.Close();
            return;
        }

        public void AddMenuHandler(System.EventHandler eventHandler, string menuItemName, string acceleratorKey)
        {
            root.Dictionary.Forms["FormScheduler"].AddMenuHandler(eventHandler, menuItemName, acceleratorKey);
        }

        public void AddMenuHandler(System.EventHandler eventHandler, string menuItemName)
        {
            // Empty string for the accelerator key, so this overload adds the menu item with no
            // shortcut.
            root.Dictionary.Forms["FormScheduler"].AddMenuHandler(eventHandler, menuItemName, "");
        }
    }
}
