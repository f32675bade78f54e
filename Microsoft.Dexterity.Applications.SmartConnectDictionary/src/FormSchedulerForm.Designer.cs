namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    using Microsoft.Dexterity.Applications;
    using Microsoft.Dexterity.Bridge;
    using System;
    using System.Runtime.CompilerServices;

    public partial class FormSchedulerForm
    {
        public class FormCommands
        {
            protected internal FormCommands()
            {
            }
        }

        public class FormFunctions
        {
            protected internal FormFunctions()
            {
            }
        }

        public class FormProcedures
        {
            protected internal FormProcedures()
            {
            }
        }

        [OriginalName("SmartConnect Schedule Map")]
        public class SmartConnectScheduleMapWindow
        {
            protected internal SmartConnectScheduleMapWindow()
            {
            }

            public void Open()
            {
                root.Dictionary.Forms["FormScheduler"].Windows["SmartConnect Schedule Map"].Open();
            }

            public void Close()
            {
                root.Dictionary.Forms["FormScheduler"].Windows["SmartConnect Schedule Map"].Close();
            }

            public bool IsOpen
            {
                get
                {
                    return root.Dictionary.Forms["FormScheduler"].Windows["SmartConnect Schedule Map"].IsOpen;
                }
            }

            public bool IsChanged
            {
                get
                {
                    return root.Dictionary.Forms["FormScheduler"].Windows["SmartConnect Schedule Map"].IsChanged;
                }

                set
                {
                    root.Dictionary.Forms["FormScheduler"].Windows["SmartConnect Schedule Map"].IsChanged = value;
                }
            }

            public void PullFocus()
            {
                root.Dictionary.Forms["FormScheduler"].Windows["SmartConnect Schedule Map"].PullFocus();
            }

            public event System.ComponentModel.CancelEventHandler OpenBeforeOriginal
            {
                add
                {
                    root.Dictionary.Forms["FormScheduler"].Windows["SmartConnect Schedule Map"].OpenBeforeOriginal += value;
                }

                remove
                {
                    root.Dictionary.Forms["FormScheduler"].Windows["SmartConnect Schedule Map"].OpenBeforeOriginal -= value;
                }
            }

            public event System.EventHandler OpenAfterOriginal
            {
                add
                {
                    root.Dictionary.Forms["FormScheduler"].Windows["SmartConnect Schedule Map"].OpenAfterOriginal += value;
                }

                remove
                {
                    root.Dictionary.Forms["FormScheduler"].Windows["SmartConnect Schedule Map"].OpenAfterOriginal -= value;
                }
            }

            public event System.ComponentModel.CancelEventHandler CloseBeforeOriginal
            {
                add
                {
                    root.Dictionary.Forms["FormScheduler"].Windows["SmartConnect Schedule Map"].CloseBeforeOriginal += value;
                }

                remove
                {
                    root.Dictionary.Forms["FormScheduler"].Windows["SmartConnect Schedule Map"].CloseBeforeOriginal -= value;
                }
            }

            public event System.EventHandler CloseAfterOriginal
            {
                add
                {
                    root.Dictionary.Forms["FormScheduler"].Windows["SmartConnect Schedule Map"].CloseAfterOriginal += value;
                }

                remove
                {
                    root.Dictionary.Forms["FormScheduler"].Windows["SmartConnect Schedule Map"].CloseAfterOriginal -= value;
                }
            }

            public event System.ComponentModel.CancelEventHandler PrintBeforeOriginal
            {
                add
                {
                    root.Dictionary.Forms["FormScheduler"].Windows["SmartConnect Schedule Map"].PrintBeforeOriginal += value;
                }

                remove
                {
                    root.Dictionary.Forms["FormScheduler"].Windows["SmartConnect Schedule Map"].PrintBeforeOriginal -= value;
                }
            }

            public event System.EventHandler PrintAfterOriginal
            {
                add
                {
                    root.Dictionary.Forms["FormScheduler"].Windows["SmartConnect Schedule Map"].PrintAfterOriginal += value;
                }

                remove
                {
                    root.Dictionary.Forms["FormScheduler"].Windows["SmartConnect Schedule Map"].PrintAfterOriginal -= value;
                }
            }

            public event System.ComponentModel.CancelEventHandler ActivateBeforeOriginal
            {
                add
                {
                    root.Dictionary.Forms["FormScheduler"].Windows["SmartConnect Schedule Map"].ActivateBeforeOriginal += value;
                }

                remove
                {
                    root.Dictionary.Forms["FormScheduler"].Windows["SmartConnect Schedule Map"].ActivateBeforeOriginal -= value;
                }
            }

            public event System.EventHandler ActivateAfterOriginal
            {
                add
                {
                    root.Dictionary.Forms["FormScheduler"].Windows["SmartConnect Schedule Map"].ActivateAfterOriginal += value;
                }

                remove
                {
                    root.Dictionary.Forms["FormScheduler"].Windows["SmartConnect Schedule Map"].ActivateAfterOriginal -= value;
                }
            }
        }
    }
}
