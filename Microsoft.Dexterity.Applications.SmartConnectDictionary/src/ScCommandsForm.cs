/*
 * Wraps the dictionary form registered under "SC_Commands" in a single, lazily created wrapper. It
 * forwards the open and close events, the state flags, opening, closing and menu handler
 * registration to that form, which it looks up by name on every call. The nested FormCommands
 * object exposes the form's commands, fetching each one by name every time a property is read.
 * FormProcedures and FormFunctions have no members. Dispose removes the form from the dictionary's
 * form collection once and clears the shared instance, so the next read of Instance builds a fresh
 * wrapper whose disposed flag starts false.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    using Microsoft.Dexterity.Bridge;

    using System;
    using System.ComponentModel;

    [OriginalName("SC_Commands")]
    public class ScCommandsForm : IDisposable
    {
        /// <summary>
        /// Shared by all callers. It is null until Instance is first read, and null again after
        /// Dispose(true) runs.
        /// </summary>
        private static ScCommandsForm instance;

        /// <summary>
        /// Protected, so outside code must go through Instance while derived classes can still
        /// construct.
        /// </summary>
        protected ScCommandsForm()
        {
        }

        internal static ScCommandsForm Instance
        {
            get
            {
                // Example: the first read finds null and constructs a wrapper, and a second read
                // returns that same object. After Dispose the field is null again, so the next
                // read makes a new object.
                if (instance == null)
                {
                    instance = new ScCommandsForm();
                }

                return instance;
            }
        }

        /// <summary>
        /// The accessors store no delegate themselves. They attach and detach on the underlying
        /// form's event, so removal needs a delegate equal to the one that was added.
        /// </summary>
        public event CancelEventHandler OpenBeforeOriginal
        {
            add { root.Dictionary.Forms["SC_Commands"].OpenBeforeOriginal += value; }
            remove { root.Dictionary.Forms["SC_Commands"].OpenBeforeOriginal -= value; }
        }

        public event EventHandler OpenAfterOriginal
        {
            add { root.Dictionary.Forms["SC_Commands"].OpenAfterOriginal += value; }
            remove { root.Dictionary.Forms["SC_Commands"].OpenAfterOriginal -= value; }
        }

        public event CancelEventHandler CloseBeforeOriginal
        {
            add { root.Dictionary.Forms["SC_Commands"].CloseBeforeOriginal += value; }
            remove { root.Dictionary.Forms["SC_Commands"].CloseBeforeOriginal -= value; }
        }

        public event EventHandler CloseAfterOriginal
        {
            add { root.Dictionary.Forms["SC_Commands"].CloseAfterOriginal += value; }
            remove { root.Dictionary.Forms["SC_Commands"].CloseAfterOriginal -= value; }
        }

        public bool IsOpen
        {
            get { return root.Dictionary.Forms["SC_Commands"].IsOpen; }
        }

        /// <summary>
        /// Both get and set go straight through to the form, and nothing is stored in this wrapper.
        /// </summary>
        public bool IsChanged
        {
            get { return root.Dictionary.Forms["SC_Commands"].IsChanged; }
            set { root.Dictionary.Forms["SC_Commands"].IsChanged = value; }
        }

        public void Open()
        {
            root.Dictionary.Forms["SC_Commands"].Open();
        }

        public void Close()
        {
            root.Dictionary.Forms["SC_Commands"].Close();
        }

        /// <summary>
        /// Forwards all three arguments unchanged. The shorter overload below reaches the same
        /// call.
        /// </summary>
        public void AddMenuHandler(EventHandler eventHandler, string menuItemName, string acceleratorKey)
        {
            root.Dictionary.Forms["SC_Commands"].AddMenuHandler(eventHandler, menuItemName, acceleratorKey);
        }

        public void AddMenuHandler(EventHandler eventHandler, string menuItemName)
        {
            // Passes an empty string as the accelerator key so it can use the three-argument form
            // call.
            root.Dictionary.Forms["SC_Commands"].AddMenuHandler(eventHandler, menuItemName, "");
        }

        #region IDisposable Members

        /// <summary>
        /// Always takes the managed path, so calling it removes the form unless the wrapper is
        /// already disposed.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        #endregion

        protected virtual void Dispose(bool managedResources)
        {
            // With false, nothing is removed and the disposed flag is left unchanged.
            if (!managedResources)
            {
                return;
            }

            // The flag turns repeated calls into no-ops, so the form is removed from the
            // collection only on the first call for each wrapper.
            if (!Disposed_)
            {
                // Looks the form up by name and hands that object to the collection's Remove.
                root.Dictionary.Forms.Remove(root.Dictionary.Forms["SC_Commands"]);
                Disposed_ = true;
                // Clearing the static field lets Instance create a new wrapper later. A caller
                // still holding this object keeps a wrapper whose flag stays true, so calling
                // Dispose on it again does nothing.
                instance  = null;
            }
        }

        #region Nested Type: FormCommands

        /// <summary>
        /// Each property resolves its command by name from the form's command collection on every
        /// read, so this object caches no command reference. The OriginalName attribute on each
        /// property repeats the string used in its lookup.
        /// </summary>
        public class FormCommands
        {
            protected internal FormCommands()
            {
            }

            #region Commands

            [OriginalName("SC_About")]
            public Command ScAbout
            {
                get { return root.Dictionary.Forms["SC_Commands"].Commands["SC_About"]; }
            }

            [OriginalName("SC_Activity")]
            public Command ScActivity
            {
                get { return root.Dictionary.Forms["SC_Commands"].Commands["SC_Activity"]; }
            }

            [OriginalName("SC_Console")]
            public Command ScConsole
            {
                get { return root.Dictionary.Forms["SC_Commands"].Commands["SC_Console"]; }
            }

            [OriginalName("SC_Crm_Plugin_Datasource")]
            public Command ScCrmPluginDatasource
            {
                get { return root.Dictionary.Forms["SC_Commands"].Commands["SC_Crm_Plugin_Datasource"]; }
            }

            [OriginalName("SC_Duplicate")]
            public Command ScDuplicate
            {
                get { return root.Dictionary.Forms["SC_Commands"].Commands["SC_Duplicate"]; }
            }

            [OriginalName("SC_GP_Trigger_Datasource")]
            public Command ScGpTriggerDatasource
            {
                get { return root.Dictionary.Forms["SC_Commands"].Commands["SC_GP_Trigger_Datasource"]; }
            }

            [OriginalName("SC_Maintenance")]
            public Command ScMaintenance
            {
                get { return root.Dictionary.Forms["SC_Commands"].Commands["SC_Maintenance"]; }
            }

            [OriginalName("SC_Map")]
            public Command ScMap
            {
                get { return root.Dictionary.Forms["SC_Commands"].Commands["SC_Map"]; }
            }

            [OriginalName("SC_Node_Maintenance")]
            public Command ScNodeMaintenance
            {
                get { return root.Dictionary.Forms["SC_Commands"].Commands["SC_Node_Maintenance"]; }
            }

            [OriginalName("SC_Process_Errors")]
            public Command ScProcessErrors
            {
                get { return root.Dictionary.Forms["SC_Commands"].Commands["SC_Process_Errors"]; }
            }

            [OriginalName("SC_Read_File")]
            public Command ScReadFile
            {
                get { return root.Dictionary.Forms["SC_Commands"].Commands["SC_Read_File"]; }
            }

            [OriginalName("SC_RealTimeDataSource")]
            public Command ScRealTimeDataSource
            {
                get { return root.Dictionary.Forms["SC_Commands"].Commands["SC_RealTimeDataSource"]; }
            }

            [OriginalName("SC_Run_Map")]
            public Command ScRunMap
            {
                get { return root.Dictionary.Forms["SC_Commands"].Commands["SC_Run_Map"]; }
            }

            [OriginalName("SC_Security")]
            public Command ScSecurity
            {
                get { return root.Dictionary.Forms["SC_Commands"].Commands["SC_Security"]; }
            }

            [OriginalName("SC_Setup")]
            public Command ScSetup
            {
                get { return root.Dictionary.Forms["SC_Commands"].Commands["SC_Setup"]; }
            }

            [OriginalName("SC_Translation_Table")]
            public Command ScTranslationTable
            {
                get { return root.Dictionary.Forms["SC_Commands"].Commands["SC_Translation_Table"]; }
            }

            [OriginalName("SC_Trigger")]
            public Command ScTrigger
            {
                get { return root.Dictionary.Forms["SC_Commands"].Commands["SC_Trigger"]; }
            }

            [OriginalName("SC_XML_Export")]
            public Command ScXmlExport
            {
                get { return root.Dictionary.Forms["SC_Commands"].Commands["SC_XML_Export"]; }
            }

            [OriginalName("SC_XML_Import")]
            public Command ScXmlImport
            {
                get { return root.Dictionary.Forms["SC_Commands"].Commands["SC_XML_Import"]; }
            }

            [OriginalName("SC_Wizard")]
            public Command ScWizard
            {
                get { return root.Dictionary.Forms["SC_Commands"].Commands["SC_Wizard"]; }
            }

            #endregion
        }

        #endregion

        #region Nested Type: FormFunctions

        /// <summary>
        /// Holds no members and is reached only through the Functions property.
        /// </summary>
        public class FormFunctions
        {
            protected internal FormFunctions()
            {
            }
        }

        #endregion

        #region Nested Type: FormProcedures

        /// <summary>
        /// Holds no members and is reached only through the Procedures property.
        /// </summary>
        public class FormProcedures
        {
            protected internal FormProcedures()
            {
            }
        }

        #endregion

        #region Form Procedures, Functions, and Commands

        /// <summary>
        /// Created once per wrapper when its fields initialize. The Procedures, Functions and
        /// Commands properties return these same objects for that wrapper's lifetime, and a wrapper
        /// made after Dispose gets new ones.
        /// </summary>
        private FormProcedures procedures = new FormProcedures();

        public FormProcedures Procedures
        {
            get { return procedures; }
        }

        private FormFunctions functions = new FormFunctions();

        public FormFunctions Functions
        {
            get { return functions; }
        }

        private FormCommands commands = new FormCommands();

        public FormCommands Commands
        {
            get { return commands; }
        }

        #endregion

        #region Form Fields

        /// <summary>
        /// Starts false and is set only by Dispose(true). It belongs to each wrapper rather than
        /// being static, so a new object from Instance starts undisposed.
        /// </summary>
        private bool disposed;

        private bool Disposed_
        {
            get { return disposed; }
            set { disposed = value; }
        }

        #endregion
    }
}
