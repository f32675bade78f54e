using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    #pragma warning disable 109

    [OriginalName("FormIntercompany")]
    public partial class FormIntercompanyForm : System.IDisposable
    {
        private static FormIntercompanyForm instance;
        private bool disposed;
        
        public event System.ComponentModel.CancelEventHandler OpenBeforeOriginal
        {
            add
            {
                root.Dictionary.Forms["FormIntercompany"].OpenBeforeOriginal += value;
            }
            remove
            {
                root.Dictionary.Forms["FormIntercompany"].OpenBeforeOriginal -= value;
            }
        }
        
        public event System.EventHandler OpenAfterOriginal
        {
            add
            {
                root.Dictionary.Forms["FormIntercompany"].OpenAfterOriginal += value;
            }
            remove
            {
                root.Dictionary.Forms["FormIntercompany"].OpenAfterOriginal -= value;
            }
        }
        
        public event System.ComponentModel.CancelEventHandler CloseBeforeOriginal
        {
            add
            {
                root.Dictionary.Forms["FormIntercompany"].CloseBeforeOriginal += value;
            }
            remove
            {
                root.Dictionary.Forms["FormIntercompany"].CloseBeforeOriginal -= value;
            }
        }
        
        public event System.EventHandler CloseAfterOriginal
        {
            add
            {
                root.Dictionary.Forms["FormIntercompany"].CloseAfterOriginal += value;
            }
            remove
            {
                root.Dictionary.Forms["FormIntercompany"].CloseAfterOriginal -= value;
            }
        }
        
        public void Dispose()
        {
            Dispose(true);
        }
        
        protected virtual void Dispose(bool managedResources)
        {
            if (!managedResources)
            {
                return;
            }
            if (!Disposed_)
            {
                root.Dictionary.Forms.Remove(root.Dictionary.Forms["FormIntercompany"]);
                Disposed_ = true;
                instance = null;
            }
        }
        
        public FormProcedures Procedures
        {
            get
            {
                return procedures;
            }
        }
        
        public FormFunctions Functions
        {
            get
            {
                return functions;
            }
        }
        
        public FormCommands Commands
        {
            get
            {
                return commands;
            }
        }
        
        private FormProcedures procedures = new FormProcedures();
        private FormFunctions functions = new FormFunctions();
        private FormCommands commands = new FormCommands();
        
        protected FormIntercompanyForm()
        {
        }
        
        internal static FormIntercompanyForm Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new FormIntercompanyForm();
                }
                return instance;
            }
        }
        
        public bool IsOpen
        {
            get
            {
                return root.Dictionary.Forms["FormIntercompany"].IsOpen;
            }
        }
        
        public bool IsChanged
        {
            get
            {
                return root.Dictionary.Forms["FormIntercompany"].IsChanged;
            }

            set
            {
                root.Dictionary.Forms["FormIntercompany"].IsChanged = value;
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
        
        private SmartConnectMapSelectCompaniesWindow _SmartConnectMapSelectCompanies;
        
        [OriginalName("SmartConnect Map Select Companies")]
        public SmartConnectMapSelectCompaniesWindow SmartConnectMapSelectCompanies
        {
            get
            {
                if (_SmartConnectMapSelectCompanies == null)
                {
                    _SmartConnectMapSelectCompanies = new SmartConnectMapSelectCompaniesWindow();
                }
                return _SmartConnectMapSelectCompanies;
            }
        }
        
        public void Open()
        {
            root.Dictionary.Forms["FormIntercompany"].Open();
        }
        
        public void Close()
        {
            root.Dictionary.Forms["FormIntercompany"].Close();
        }
        
        public void AddMenuHandler(System.EventHandler eventHandler, string menuItemName, string acceleratorKey)
        {
            root.Dictionary.Forms["FormIntercompany"].AddMenuHandler(eventHandler, menuItemName, acceleratorKey);
        }
        
        public void AddMenuHandler(System.EventHandler eventHandler, string menuItemName)
        {
            root.Dictionary.Forms["FormIntercompany"].AddMenuHandler(eventHandler, menuItemName, "");
        }

        #region Embedded type: SmartConnectMapSelectCompanies
        
        [OriginalName("SmartConnect Map Select Companies")]
        public class SmartConnectMapSelectCompaniesWindow
        {
            protected internal SmartConnectMapSelectCompaniesWindow()
            {
            }
            
            public void Open()
            {
                root.Dictionary.Forms["FormIntercompany"].Windows["SmartConnect Map Select Companies"].Open();
            }
            
            public void Close()
            {
                root.Dictionary.Forms["FormIntercompany"].Windows["SmartConnect Map Select Companies"].Close();
            }
            
            public bool IsOpen
            {
                get
                {
                    return root.Dictionary.Forms["FormIntercompany"].Windows["SmartConnect Map Select Companies"].IsOpen;
                }
            }
            
            public bool IsChanged
            {
                get
                {
                    return root.Dictionary.Forms["FormIntercompany"].Windows["SmartConnect Map Select Companies"].IsChanged;
                }

                set
                {
                    root.Dictionary.Forms["FormIntercompany"].Windows["SmartConnect Map Select Companies"].IsChanged = value;
                }
            }
            
            public void PullFocus()
            {
                root.Dictionary.Forms["FormIntercompany"].Windows["SmartConnect Map Select Companies"].PullFocus();
            }
            
            public event System.ComponentModel.CancelEventHandler OpenBeforeOriginal
            {
                add
                {
                    root.Dictionary.Forms["FormIntercompany"].Windows["SmartConnect Map Select Companies"].OpenBeforeOriginal += value;
                }
                remove
                {
                    root.Dictionary.Forms["FormIntercompany"].Windows["SmartConnect Map Select Companies"].OpenBeforeOriginal -= value;
                }
            }
            
            public event System.EventHandler OpenAfterOriginal
            {
                add
                {
                    root.Dictionary.Forms["FormIntercompany"].Windows["SmartConnect Map Select Companies"].OpenAfterOriginal += value;
                }
                remove
                {
                    root.Dictionary.Forms["FormIntercompany"].Windows["SmartConnect Map Select Companies"].OpenAfterOriginal -= value;
                }
            }
            
            public event System.ComponentModel.CancelEventHandler CloseBeforeOriginal
            {
                add
                {
                    root.Dictionary.Forms["FormIntercompany"].Windows["SmartConnect Map Select Companies"].CloseBeforeOriginal += value;
                }
                remove
                {
                    root.Dictionary.Forms["FormIntercompany"].Windows["SmartConnect Map Select Companies"].CloseBeforeOriginal -= value;
                }
            }
            
            public event System.EventHandler CloseAfterOriginal
            {
                add
                {
                    root.Dictionary.Forms["FormIntercompany"].Windows["SmartConnect Map Select Companies"].CloseAfterOriginal += value;
                }
                remove
                {
                    root.Dictionary.Forms["FormIntercompany"].Windows["SmartConnect Map Select Companies"].CloseAfterOriginal -= value;
                }
            }
            
            public event System.ComponentModel.CancelEventHandler PrintBeforeOriginal
            {
                add
                {
                    root.Dictionary.Forms["FormIntercompany"].Windows["SmartConnect Map Select Companies"].PrintBeforeOriginal += value;
                }
                remove
                {
                    root.Dictionary.Forms["FormIntercompany"].Windows["SmartConnect Map Select Companies"].PrintBeforeOriginal -= value;
                }
            }
            
            public event System.EventHandler PrintAfterOriginal
            {
                add
                {
                    root.Dictionary.Forms["FormIntercompany"].Windows["SmartConnect Map Select Companies"].PrintAfterOriginal += value;
                }
                remove
                {
                    root.Dictionary.Forms["FormIntercompany"].Windows["SmartConnect Map Select Companies"].PrintAfterOriginal -= value;
                }
            }
            
            public event System.ComponentModel.CancelEventHandler ActivateBeforeOriginal
            {
                add
                {
                    root.Dictionary.Forms["FormIntercompany"].Windows["SmartConnect Map Select Companies"].ActivateBeforeOriginal += value;
                }
                remove
                {
                    root.Dictionary.Forms["FormIntercompany"].Windows["SmartConnect Map Select Companies"].ActivateBeforeOriginal -= value;
                }
            }
            
            public event System.EventHandler ActivateAfterOriginal
            {
                add
                {
                    root.Dictionary.Forms["FormIntercompany"].Windows["SmartConnect Map Select Companies"].ActivateAfterOriginal += value;
                }
                remove
                {
                    root.Dictionary.Forms["FormIntercompany"].Windows["SmartConnect Map Select Companies"].ActivateAfterOriginal -= value;
                }
            }
        }
        #endregion

        #region  Embedded type: Procedures

        public class FormProcedures
        {
            protected internal FormProcedures()
            {
            }
        }
        #endregion

        #region  Embedded type: Functions

        public class FormFunctions
        {
            protected internal FormFunctions()
            {
            }
        }
        #endregion

        #region  Embedded type: Commands

        public class FormCommands
        {
            protected internal FormCommands()
            {
            }
        }
        #endregion
    }
}
