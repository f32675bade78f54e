/*
 * Gives .NET code typed access to the SC_Security form, its SmartConnect Security and Copy
 * Security windows, their fields, and the scripts the form defines. The wrappers keep no copy of
 * form data: each event, property and call looks up the live form by name through
 * root.Dictionary.Forms and forwards to it. One ScSecurityForm object is shared through the static
 * Instance property and lives until Dispose removes the form entry and clears that slot. Window
 * objects are created lazily and cached on that shared object. Procedure and function wrappers
 * pack their inputs into an Argument array in a fixed order, and functions also read a result back
 * from the queue the script returns.
 */
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
    using System;
    using System.Collections.Generic;
    using Microsoft.Dexterity.Bridge;
    using Microsoft.Dexterity.Applications;
    using Microsoft.Dexterity.Applications.DynamicsDictionary;
    
    
    /// <summary>
    /// The OriginalNameAttribute text matches the string the members below use for lookups, so the
    /// two must agree. Renaming the C# class changes neither one.
    /// </summary>
    [OriginalNameAttribute("SC_Security")]
    public class ScSecurityForm : IDisposable {
        
        /// <summary>
        /// Holds the single shared wrapper. Instance creates it on first use, and Dispose sets it
        /// back to null so the next access builds a new one.
        /// </summary>
        private static ScSecurityForm instance;

        /// <summary>
        /// Starts false and is set once by Dispose. It makes a second Dispose call a no-op instead
        /// of asking the form collection to remove the form again.
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// Cached window wrapper, filled on first read of SmartConnectSecurity and kept for the
        /// life of this form object.
        /// </summary>
        private SmartConnectSecurityWindow _SmartConnectSecurity;
        
        /// <summary>
        /// Cached Copy Security window wrapper, filled on first read of CopySecurity. It is not
        /// cleared by Dispose, but a disposed form object is no longer reachable through Instance.
        /// </summary>
        private CopySecurityWindow _CopySecurity;
        
        /// <summary>
        /// Handlers are stored on the form object in root.Dictionary.Forms, not on this wrapper.
        /// Add and remove each repeat the lookup by name, so removal works only while the same form
        /// entry is still in the collection. The CancelEventArgs passed to these handlers carry a
        /// Cancel flag.
        /// </summary>
        public event System.ComponentModel.CancelEventHandler OpenBeforeOriginal
        {
            add
            {
                root.Dictionary.Forms["SC_Security"].OpenBeforeOriginal += value;
            }
            remove
            {
                root.Dictionary.Forms["SC_Security"].OpenBeforeOriginal -= value;
            }
        }
        
        /// <summary>
        /// Forwards subscriptions to the form's OpenAfterOriginal event. As with the other events
        /// here, the wrapper keeps no list of its own.
        /// </summary>
        public event EventHandler OpenAfterOriginal
        {
            add
            {
                root.Dictionary.Forms["SC_Security"].OpenAfterOriginal += value;
            }
            remove
            {
                root.Dictionary.Forms["SC_Security"].OpenAfterOriginal -= value;
            }
        }
        
        /// <summary>
        /// Same forwarding pattern for the before-close event, using a CancelEventHandler so
        /// handlers receive CancelEventArgs.
        /// </summary>
        public event System.ComponentModel.CancelEventHandler CloseBeforeOriginal
        {
            add
            {
                root.Dictionary.Forms["SC_Security"].CloseBeforeOriginal += value;
            }
            remove
            {
                root.Dictionary.Forms["SC_Security"].CloseBeforeOriginal -= value;
            }
        }
        
        /// <summary>
        /// Forwards to the form's CloseAfterOriginal event. Disposing this wrapper removes the form
        /// entry, after which these accessors look up a form that is no longer registered.
        /// </summary>
        public event EventHandler CloseAfterOriginal
        {
            add
            {
                root.Dictionary.Forms["SC_Security"].CloseAfterOriginal += value;
            }
            remove
            {
                root.Dictionary.Forms["SC_Security"].CloseAfterOriginal -= value;
            }
        }

        /// <summary>
        /// Public entry point for IDisposable. It always takes the managed path.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Does work only when managedResources is true and the object has not been disposed yet. A
        /// false argument, or a repeated call, returns without changes.
        /// </summary>
        protected virtual void Dispose(Boolean managedResources)
        {
            if (managedResources)
            {
                if (!Disposed_)
                {
                    // The form is looked up by name and removed from the dictionary's form
                    // collection. Handlers attached through the events above were attached to that
                    // removed object.
                    root.Dictionary.Forms.Remove(root.Dictionary.Forms["SC_Security"]);
                    // The flag is set only after the removal call returns. If Remove throws, the
                    // object stays marked as not disposed.
                    Disposed_ = true;
                    // Clearing the static slot means a later ScSecurityForm.Instance returns a
                    // fresh wrapper with new window caches, rather than the disposed one.
                    ScSecurityForm.instance = null;
                }
            }
        }

        /// <summary>
        /// Returns the FormProcedures object created with this form wrapper, so every read gives
        /// the same container.
        /// </summary>
        public global::Microsoft.Dexterity.Applications.SmartConnectDictionary.ScSecurityForm.FormProcedures Procedures
        {
            get
            {
                return this.procedures;
            }
        }

        /// <summary>
        /// Returns the FormFunctions container built in the field initializer. It does not change
        /// over the wrapper's life.
        /// </summary>
        public global::Microsoft.Dexterity.Applications.SmartConnectDictionary.ScSecurityForm.FormFunctions Functions
        {
            get
            {
                return this.functions;
            }
        }

        /// <summary>
        /// Returns the FormCommands container, which exposes no members in this class.
        /// </summary>
        public global::Microsoft.Dexterity.Applications.SmartConnectDictionary.ScSecurityForm.FormCommands Commands
        {
            get
            {
                return this.commands;
            }
        }

        /// <summary>
        /// The three containers are created eagerly when the form wrapper is constructed. They hold
        /// no state, so sharing them across calls needs no care.
        /// </summary>
        private FormProcedures procedures = new FormProcedures();
        
        private FormFunctions functions = new FormFunctions();
        
        /// <summary>
        /// Built like the procedure and function containers, though FormCommands declares only a
        /// constructor.
        /// </summary>
        private FormCommands commands = new FormCommands();
        
        /// <summary>
        /// The constructor is protected, so outside code reaches the form through Instance or
        /// through a subclass.
        /// </summary>
        protected ScSecurityForm()
        {
        }

        /// <summary>
        /// Lazy creation on first read. Every later read returns the same object until Dispose
        /// resets the static field to null.
        /// </summary>
        internal static ScSecurityForm Instance
        {
            get
            {
                if (ScSecurityForm.instance == null)
                {
                    ScSecurityForm.instance = new ScSecurityForm();
                }
                return ScSecurityForm.instance;
            }
        }

        /// <summary>
        /// Reads the live open state from the form each time. Nothing is cached here.
        /// </summary>
        public bool IsOpen
        {
            get
            {
                return root.Dictionary.Forms["SC_Security"].IsOpen;
            }
        }

        /// <summary>
        /// Both getter and setter go straight to the form's IsChanged, so setting it here changes
        /// the flag the form itself sees.
        /// </summary>
        public bool IsChanged
        {
            get
            {
                return root.Dictionary.Forms["SC_Security"].IsChanged;
            }
            set
            {
                root.Dictionary.Forms["SC_Security"].IsChanged = value;
            }
        }

        /// <summary>
        /// Private wrapper over the disposed field. Dispose reads and writes it.
        /// </summary>
        bool Disposed_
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

        /// <summary>
        /// The getter creates the window wrapper on first access and caches it. The wrapper holds
        /// no data of its own, so the cache only avoids repeat allocation.
        /// </summary>
        [OriginalNameAttribute("SmartConnect Security")]
        public SmartConnectSecurityWindow SmartConnectSecurity
        {
            get
            {
                if (this._SmartConnectSecurity == null)
                {
                    this._SmartConnectSecurity = new SmartConnectSecurityWindow();
                }
                return this._SmartConnectSecurity;
            }
        }
        
        /// <summary>
        /// Same lazy cache as SmartConnectSecurity, for the Copy Security window.
        /// </summary>
        [OriginalNameAttribute("Copy Security")]
        public CopySecurityWindow CopySecurity
        {
            get
            {
                if (this._CopySecurity == null)
                {
                    this._CopySecurity = new CopySecurityWindow();
                }
                return this._CopySecurity;
            }
        }

        /// <summary>
        /// Opens the form found by name in the dictionary's form collection.
        /// </summary>
        public void Open()
        {
            root.Dictionary.Forms["SC_Security"].Open();
        }

        /// <summary>
        /// Closes the form by looking it up by the same name again.
        /// </summary>
        public void Close()
        {
            root.Dictionary.Forms["SC_Security"].Close();
        }

        /// <summary>
        /// Passes the handler, menu item name and accelerator key through to the form's
        /// AddMenuHandler unchanged.
        /// </summary>
        public void AddMenuHandler(EventHandler eventHandler, String menuItemName, String acceleratorKey)
        {
            root.Dictionary.Forms["SC_Security"].AddMenuHandler(eventHandler, menuItemName, acceleratorKey);
        }

        /// <summary>
        /// Convenience overload that forwards an empty string in the accelerator key position.
        /// </summary>
        public void AddMenuHandler(EventHandler eventHandler, String menuItemName)
        {
            root.Dictionary.Forms["SC_Security"].AddMenuHandler(eventHandler, menuItemName, "");
        }

        /// <summary>
        /// Typed view of the SmartConnect Security window on SC_Security. Every member looks up the
        /// form and then the window by name on each call, so an instance can be held and reused
        /// freely.
        /// </summary>
        [OriginalNameAttribute("SmartConnect Security")]
        public class SmartConnectSecurityWindow 
        {
            
            /// <summary>
            /// Construction is limited to this assembly and derived types.
            /// ScSecurityForm.SmartConnectSecurity is where this code creates it.
            /// </summary>
            protected internal SmartConnectSecurityWindow()
            {
            }
            
            /// <summary>
            /// Opens only this window, through the form's Windows collection, rather than the whole
            /// form.
            /// </summary>
            public void Open()
            {
                root.Dictionary.Forms["SC_Security"].Windows["SmartConnect Security"].Open();
            }

            public void Close()
            {
                root.Dictionary.Forms["SC_Security"].Windows["SmartConnect Security"].Close();
            }

            /// <summary>
            /// Live read of this window's open state.
            /// </summary>
            public Boolean IsOpen
            {
                get
                {
                    return root.Dictionary.Forms["SC_Security"].Windows["SmartConnect Security"].IsOpen;
                }
            }

            /// <summary>
            /// The setter writes the window-level changed flag. That is separate from the
            /// form-level IsChanged on ScSecurityForm.
            /// </summary>
            public Boolean IsChanged
            {
                get
                {
                    return root.Dictionary.Forms["SC_Security"].Windows["SmartConnect Security"].IsChanged;
                }
                set
                {
                    root.Dictionary.Forms["SC_Security"].Windows["SmartConnect Security"].IsChanged = value;
                }
            }

            /// <summary>
            /// Forwards to the window's PullFocus.
            /// </summary>
            public void PullFocus()
            {
                root.Dictionary.Forms["SC_Security"].Windows["SmartConnect Security"].PullFocus();
            }

            /// <summary>
            /// Window-level events follow the same forwarding pattern as the form events. They are
            /// attached to the window found under Windows["SmartConnect Security"], not to the
            /// form.
            /// </summary>
            public event System.ComponentModel.CancelEventHandler OpenBeforeOriginal
            {
                add
                {
                    root.Dictionary.Forms["SC_Security"].Windows["SmartConnect Security"].OpenBeforeOriginal += value;
                }
                remove
                {
                    root.Dictionary.Forms["SC_Security"].Windows["SmartConnect Security"].OpenBeforeOriginal -= value;
                }
            }
            
            public event EventHandler OpenAfterOriginal
            {
                add
                {
                    root.Dictionary.Forms["SC_Security"].Windows["SmartConnect Security"].OpenAfterOriginal += value;
                }
                remove
                {
                    root.Dictionary.Forms["SC_Security"].Windows["SmartConnect Security"].OpenAfterOriginal -= value;
                }
            }
            
            public event System.ComponentModel.CancelEventHandler CloseBeforeOriginal
            {
                add
                {
                    root.Dictionary.Forms["SC_Security"].Windows["SmartConnect Security"].CloseBeforeOriginal += value;
                }
                remove
                {
                    root.Dictionary.Forms["SC_Security"].Windows["SmartConnect Security"].CloseBeforeOriginal -= value;
                }
            }
            
            public event EventHandler CloseAfterOriginal
            {
                add
                {
                    root.Dictionary.Forms["SC_Security"].Windows["SmartConnect Security"].CloseAfterOriginal += value;
                }
                remove
                {
                    root.Dictionary.Forms["SC_Security"].Windows["SmartConnect Security"].CloseAfterOriginal -= value;
                }
            }
            
            /// <summary>
            /// Print events are offered on windows only. The form wrapper above exposes open and
            /// close events alone.
            /// </summary>
            public event System.ComponentModel.CancelEventHandler PrintBeforeOriginal
            {
                add
                {
                    root.Dictionary.Forms["SC_Security"].Windows["SmartConnect Security"].PrintBeforeOriginal += value;
                }
                remove
                {
                    root.Dictionary.Forms["SC_Security"].Windows["SmartConnect Security"].PrintBeforeOriginal -= value;
                }
            }
            
            public event EventHandler PrintAfterOriginal
            {
                add
                {
                    root.Dictionary.Forms["SC_Security"].Windows["SmartConnect Security"].PrintAfterOriginal += value;
                }
                remove
                {
                    root.Dictionary.Forms["SC_Security"].Windows["SmartConnect Security"].PrintAfterOriginal -= value;
                }
            }
            
            /// <summary>
            /// Activate events go through the same two-level name lookup, form first and then
            /// window, for both add and remove.
            /// </summary>
            public event System.ComponentModel.CancelEventHandler ActivateBeforeOriginal
            {
                add
                {
                    root.Dictionary.Forms["SC_Security"].Windows["SmartConnect Security"].ActivateBeforeOriginal += value;
                }
                remove
                {
                    root.Dictionary.Forms["SC_Security"].Windows["SmartConnect Security"].ActivateBeforeOriginal -= value;
                }
            }
            
            public event EventHandler ActivateAfterOriginal
            {
                add
                {
                    root.Dictionary.Forms["SC_Security"].Windows["SmartConnect Security"].ActivateAfterOriginal += value;
                }
                remove
                {
                    root.Dictionary.Forms["SC_Security"].Windows["SmartConnect Security"].ActivateAfterOriginal -= value;
                }
            }
            
            /// <summary>
            /// Casts the looked-up field to PushButton. If the field's runtime type differs, the
            /// cast throws InvalidCastException.
            /// </summary>
            [OriginalNameAttribute("Copy Button")]
            public PushButton CopyButton
            {
                get
                {
                    return (PushButton)(root.Dictionary.Forms["SC_Security"].Windows["SmartConnect Security"].Fields["Copy Button"]);
                }
            }
            
            [OriginalNameAttribute("OK Button")]
            public PushButton OkButton
            {
                get
                {
                    return (PushButton)(root.Dictionary.Forms["SC_Security"].Windows["SmartConnect Security"].Fields["OK Button"]);
                }
            }
            
            /// <summary>
            /// Casts the "(L) User Header" field to SingleSelectList&lt;Int16&gt;. The generic
            /// argument must match the field's element type for the cast to succeed.
            /// </summary>
            [OriginalNameAttribute("(L) User Header")]
            public SingleSelectList<Int16> LocalUserHeader
            {
                get
                {
                    return (SingleSelectList<Int16>)(root.Dictionary.Forms["SC_Security"].Windows["SmartConnect Security"].Fields["(L) User Header"]);
                }
            }
            
            [OriginalNameAttribute("(L) Node Header")]
            public SingleSelectList<Int16> LocalNodeHeader
            {
                get
                {
                    return (SingleSelectList<Int16>)(root.Dictionary.Forms["SC_Security"].Windows["SmartConnect Security"].Fields["(L) Node Header"]);
                }
            }
            
            [OriginalNameAttribute("Note Absent Button - Toolbar")]
            public PushButton NoteAbsentButtonToolbar
            {
                get
                {
                    return (PushButton)(root.Dictionary.Forms["SC_Security"].Windows["SmartConnect Security"].Fields["Note Absent Button - Toolbar"]);
                }
            }
            
            [OriginalNameAttribute("Note Present Button - Toolbar")]
            public PushButton NotePresentButtonToolbar
            {
                get
                {
                    return (PushButton)(root.Dictionary.Forms["SC_Security"].Windows["SmartConnect Security"].Fields["Note Present Button - Toolbar"]);
                }
            }
            
            /// <summary>
            /// Exposed as FieldWithEvents&lt;Int16&gt; rather than a list or button type. That is
            /// the type the cast requires the field object to be.
            /// </summary>
            [OriginalNameAttribute("Dummy Note Show Hide")]
            public FieldWithEvents<Int16> DummyNoteShowHide
            {
                get
                {
                    return (FieldWithEvents<Int16>)(root.Dictionary.Forms["SC_Security"].Windows["SmartConnect Security"].Fields["Dummy Note Show Hide"]);
                }
            }
            
            /// <summary>
            /// Same single-select list cast as the header fields, for the "(L) Mark All" field.
            /// </summary>
            [OriginalNameAttribute("(L) Mark All")]
            public SingleSelectList<Int16> LocalMarkAll
            {
                get
                {
                    return (SingleSelectList<Int16>)(root.Dictionary.Forms["SC_Security"].Windows["SmartConnect Security"].Fields["(L) Mark All"]);
                }
            }
            
            [OriginalNameAttribute("(L) Unmark All")]
            public SingleSelectList<Int16> LocalUnmarkAll
            {
                get
                {
                    return (SingleSelectList<Int16>)(root.Dictionary.Forms["SC_Security"].Windows["SmartConnect Security"].Fields["(L) Unmark All"]);
                }
            }
            
            [OriginalNameAttribute("(L) AD Options")]
            public SingleSelectList<Int16> LocalAdOptions
            {
                get
                {
                    return (SingleSelectList<Int16>)(root.Dictionary.Forms["SC_Security"].Windows["SmartConnect Security"].Fields["(L) AD Options"]);
                }
            }
        }
        
        /// <summary>
        /// Typed view of the Copy Security window. It is stateless like SmartConnectSecurityWindow,
        /// and every member resolves "SC_Security" and then "Copy Security" by name.
        /// </summary>
        [OriginalNameAttribute("Copy Security")]
        public class CopySecurityWindow 
        {
            
            /// <summary>
            /// Created through ScSecurityForm.CopySecurity, which caches one instance per form
            /// wrapper.
            /// </summary>
            protected internal CopySecurityWindow()
            {
            }
            
            /// <summary>
            /// Opens the Copy Security window through the form's Windows collection.
            /// </summary>
            public void Open()
            {
                root.Dictionary.Forms["SC_Security"].Windows["Copy Security"].Open();
            }

            public void Close()
            {
                root.Dictionary.Forms["SC_Security"].Windows["Copy Security"].Close();
            }

            public Boolean IsOpen
            {
                get
                {
                    return root.Dictionary.Forms["SC_Security"].Windows["Copy Security"].IsOpen;
                }
            }

            public Boolean IsChanged
            {
                get
                {
                    return root.Dictionary.Forms["SC_Security"].Windows["Copy Security"].IsChanged;
                }
                set
                {
                    root.Dictionary.Forms["SC_Security"].Windows["Copy Security"].IsChanged = value;
                }
            }

            public void PullFocus()
            {
                root.Dictionary.Forms["SC_Security"].Windows["Copy Security"].PullFocus();
            }

            /// <summary>
            /// The open, close, print and activate events below forward to this window. Handlers
            /// added here are not raised for the SmartConnect Security window.
            /// </summary>
            public event System.ComponentModel.CancelEventHandler OpenBeforeOriginal
            {
                add
                {
                    root.Dictionary.Forms["SC_Security"].Windows["Copy Security"].OpenBeforeOriginal += value;
                }
                remove
                {
                    root.Dictionary.Forms["SC_Security"].Windows["Copy Security"].OpenBeforeOriginal -= value;
                }
            }
            
            public event EventHandler OpenAfterOriginal
            {
                add
                {
                    root.Dictionary.Forms["SC_Security"].Windows["Copy Security"].OpenAfterOriginal += value;
                }
                remove
                {
                    root.Dictionary.Forms["SC_Security"].Windows["Copy Security"].OpenAfterOriginal -= value;
                }
            }
            
            public event System.ComponentModel.CancelEventHandler CloseBeforeOriginal
            {
                add
                {
                    root.Dictionary.Forms["SC_Security"].Windows["Copy Security"].CloseBeforeOriginal += value;
                }
                remove
                {
                    root.Dictionary.Forms["SC_Security"].Windows["Copy Security"].CloseBeforeOriginal -= value;
                }
            }
            
            public event EventHandler CloseAfterOriginal
            {
                add
                {
                    root.Dictionary.Forms["SC_Security"].Windows["Copy Security"].CloseAfterOriginal += value;
                }
                remove
                {
                    root.Dictionary.Forms["SC_Security"].Windows["Copy Security"].CloseAfterOriginal -= value;
                }
            }
            
            public event System.ComponentModel.CancelEventHandler PrintBeforeOriginal
            {
                add
                {
                    root.Dictionary.Forms["SC_Security"].Windows["Copy Security"].PrintBeforeOriginal += value;
                }
                remove
                {
                    root.Dictionary.Forms["SC_Security"].Windows["Copy Security"].PrintBeforeOriginal -= value;
                }
            }
            
            public event EventHandler PrintAfterOriginal
            {
                add
                {
                    root.Dictionary.Forms["SC_Security"].Windows["Copy Security"].PrintAfterOriginal += value;
                }
                remove
                {
                    root.Dictionary.Forms["SC_Security"].Windows["Copy Security"].PrintAfterOriginal -= value;
                }
            }
            
            public event System.ComponentModel.CancelEventHandler ActivateBeforeOriginal
            {
                add
                {
                    root.Dictionary.Forms["SC_Security"].Windows["Copy Security"].ActivateBeforeOriginal += value;
                }
                remove
                {
                    root.Dictionary.Forms["SC_Security"].Windows["Copy Security"].ActivateBeforeOriginal -= value;
                }
            }
            
            public event EventHandler ActivateAfterOriginal
            {
                add
                {
                    root.Dictionary.Forms["SC_Security"].Windows["Copy Security"].ActivateAfterOriginal += value;
                }
                remove
                {
                    root.Dictionary.Forms["SC_Security"].Windows["Copy Security"].ActivateAfterOriginal -= value;
                }
            }
            
            /// <summary>
            /// Lookup and cast into SingleSelectList&lt;Int16&gt;, the same pattern as the list
            /// fields on the other window.
            /// </summary>
            [OriginalNameAttribute("(L) User DDL")]
            public SingleSelectList<Int16> LocalUserDdl
            {
                get
                {
                    return (SingleSelectList<Int16>)(root.Dictionary.Forms["SC_Security"].Windows["Copy Security"].Fields["(L) User DDL"]);
                }
            }
            
            [OriginalNameAttribute("(L) Company DDL")]
            public SingleSelectList<Int16> LocalCompanyDdl
            {
                get
                {
                    return (SingleSelectList<Int16>)(root.Dictionary.Forms["SC_Security"].Windows["Copy Security"].Fields["(L) Company DDL"]);
                }
            }
            
            /// <summary>
            /// The Copy Nodes, Copy Permissions, Init Window and Copy Maps fields are all exposed
            /// as FieldWithEvents&lt;Boolean&gt;.
            /// </summary>
            [OriginalNameAttribute("(L) Copy Nodes")]
            public FieldWithEvents<Boolean> LocalCopyNodes
            {
                get
                {
                    return (FieldWithEvents<Boolean>)(root.Dictionary.Forms["SC_Security"].Windows["Copy Security"].Fields["(L) Copy Nodes"]);
                }
            }
            
            [OriginalNameAttribute("(L) Copy Permissions")]
            public FieldWithEvents<Boolean> LocalCopyPermissions
            {
                get
                {
                    return (FieldWithEvents<Boolean>)(root.Dictionary.Forms["SC_Security"].Windows["Copy Security"].Fields["(L) Copy Permissions"]);
                }
            }
            
            /// <summary>
            /// Both windows define a field called "Copy Button". Each wrapper resolves it inside
            /// its own window, so the two properties return different field objects.
            /// </summary>
            [OriginalNameAttribute("Copy Button")]
            public PushButton CopyButton
            {
                get
                {
                    return (PushButton)(root.Dictionary.Forms["SC_Security"].Windows["Copy Security"].Fields["Copy Button"]);
                }
            }
            
            [OriginalNameAttribute("Cancel Button")]
            public PushButton CancelButton
            {
                get
                {
                    return (PushButton)(root.Dictionary.Forms["SC_Security"].Windows["Copy Security"].Fields["Cancel Button"]);
                }
            }
            
            /// <summary>
            /// Another SingleSelectList&lt;Int16&gt;, distinct from "(L) User DDL" above despite
            /// the similar name.
            /// </summary>
            [OriginalNameAttribute("(L) User ID DDL")]
            public SingleSelectList<Int16> LocalUserIdDdl
            {
                get
                {
                    return (SingleSelectList<Int16>)(root.Dictionary.Forms["SC_Security"].Windows["Copy Security"].Fields["(L) User ID DDL"]);
                }
            }
            
            [OriginalNameAttribute("(L) Init Window")]
            public FieldWithEvents<Boolean> LocalInitWindow
            {
                get
                {
                    return (FieldWithEvents<Boolean>)(root.Dictionary.Forms["SC_Security"].Windows["Copy Security"].Fields["(L) Init Window"]);
                }
            }
            
            /// <summary>
            /// The only string-typed field on this window, exposed as
            /// FieldWithEvents&lt;String&gt;.
            /// </summary>
            [OriginalNameAttribute("User ID")]
            public FieldWithEvents<String> UserId
            {
                get
                {
                    return (FieldWithEvents<String>)(root.Dictionary.Forms["SC_Security"].Windows["Copy Security"].Fields["User ID"]);
                }
            }
            
            [OriginalNameAttribute("(L) Copy Maps")]
            public FieldWithEvents<Boolean> LocalCopyMaps
            {
                get
                {
                    return (FieldWithEvents<Boolean>)(root.Dictionary.Forms["SC_Security"].Windows["Copy Security"].Fields["(L) Copy Maps"]);
                }
            }
        }
        
        /// <summary>
        /// Wraps the form procedure "CopyMaps". It holds no fields, and its private constructor is
        /// reached only through Instance.
        /// </summary>
        public class CopyMapsProcedure 
        {
            
            
            private CopyMapsProcedure()
            {
            }
            
            /// <summary>
            /// Looks the script up by name on each access, so each Invoke gets whatever the form's
            /// Procedures collection holds at that moment.
            /// </summary>
            private Script Script
            {
                get
                {
                    return (Script)(root.Dictionary.Forms["SC_Security"].Procedures["CopyMaps"]);
                }
            }

            /// <summary>
            /// Builds a new wrapper on every read instead of caching one. That costs one small
            /// allocation and keeps no state between calls.
            /// </summary>
            internal static CopyMapsProcedure Instance
            {
                get
                {
                    return new CopyMapsProcedure();
                }
            }
            
            /// <summary>
            /// The four inputs go to the script in declared order: a string, an Int16, a string, an
            /// Int16. The return value of Script.Invoke is not read, so nothing comes back to the
            /// caller.
            /// </summary>
            public void Invoke(FieldReadOnly<String> inParam1, FieldReadOnly<Int16> inParam2, FieldReadOnly<String> inParam3, FieldReadOnly<Int16> inParam4)
            {
                // The array length must equal the number of arguments the script takes. Here it is
                // 4, one slot per parameter.
                global::Microsoft.Dexterity.Bridge.Argument[] global_Microsoft_Dexterity_Bridge_Argument_38_1 = new global::Microsoft.Dexterity.Bridge.Argument[4];
                // Each input is converted with root.PrimitiveToArgument. Its index in the array
                // sets the parameter position the script sees.
                global_Microsoft_Dexterity_Bridge_Argument_38_1[0] = root.PrimitiveToArgument<String>(inParam1);
                global_Microsoft_Dexterity_Bridge_Argument_38_1[1] = root.PrimitiveToArgument<Int16>(inParam2);
                global_Microsoft_Dexterity_Bridge_Argument_38_1[2] = root.PrimitiveToArgument<String>(inParam3);
                global_Microsoft_Dexterity_Bridge_Argument_38_1[3] = root.PrimitiveToArgument<Int16>(inParam4);
                // Runs the script synchronously with the packed arguments. Any exception from the
                // call passes straight to the caller.
                this.Script.Invoke(global_Microsoft_Dexterity_Bridge_Argument_38_1);
            }
        }
        
        /// <summary>
        /// Same structure and argument order as CopyMapsProcedure, but bound to the "CopyNodes"
        /// procedure.
        /// </summary>
        public class CopyNodesProcedure 
        {
            
            
            private CopyNodesProcedure()
            {
            }
            
            private Script Script
            {
                get
                {
                    return (Script)(root.Dictionary.Forms["SC_Security"].Procedures["CopyNodes"]);
                }
            }

            internal static CopyNodesProcedure Instance
            {
                get
                {
                    return new CopyNodesProcedure();
                }
            }
            
            /// <summary>
            /// Packs string, Int16, string, Int16 into slots 0 to 3 and discards the script's
            /// returned queue.
            /// </summary>
            public void Invoke(FieldReadOnly<String> inParam1, FieldReadOnly<Int16> inParam2, FieldReadOnly<String> inParam3, FieldReadOnly<Int16> inParam4)
            {
                global::Microsoft.Dexterity.Bridge.Argument[] global_Microsoft_Dexterity_Bridge_Argument_46_1 = new global::Microsoft.Dexterity.Bridge.Argument[4];
                global_Microsoft_Dexterity_Bridge_Argument_46_1[0] = root.PrimitiveToArgument<String>(inParam1);
                global_Microsoft_Dexterity_Bridge_Argument_46_1[1] = root.PrimitiveToArgument<Int16>(inParam2);
                global_Microsoft_Dexterity_Bridge_Argument_46_1[2] = root.PrimitiveToArgument<String>(inParam3);
                global_Microsoft_Dexterity_Bridge_Argument_46_1[3] = root.PrimitiveToArgument<Int16>(inParam4);
                this.Script.Invoke(global_Microsoft_Dexterity_Bridge_Argument_46_1);
            }
        }
        
        /// <summary>
        /// Wrapper for the "CopyPermissions" procedure. Its signature matches CopyMaps and
        /// CopyNodes.
        /// </summary>
        public class CopyPermissionsProcedure 
        {
            
            
            private CopyPermissionsProcedure()
            {
            }
            
            private Script Script
            {
                get
                {
                    return (Script)(root.Dictionary.Forms["SC_Security"].Procedures["CopyPermissions"]);
                }
            }

            internal static CopyPermissionsProcedure Instance
            {
                get
                {
                    return new CopyPermissionsProcedure();
                }
            }
            
            /// <summary>
            /// The four inputs are passed in declared order. As with the other copy wrappers,
            /// nothing is returned.
            /// </summary>
            public void Invoke(FieldReadOnly<String> inParam1, FieldReadOnly<Int16> inParam2, FieldReadOnly<String> inParam3, FieldReadOnly<Int16> inParam4)
            {
                global::Microsoft.Dexterity.Bridge.Argument[] global_Microsoft_Dexterity_Bridge_Argument_54_1 = new global::Microsoft.Dexterity.Bridge.Argument[4];
                global_Microsoft_Dexterity_Bridge_Argument_54_1[0] = root.PrimitiveToArgument<String>(inParam1);
                global_Microsoft_Dexterity_Bridge_Argument_54_1[1] = root.PrimitiveToArgument<Int16>(inParam2);
                global_Microsoft_Dexterity_Bridge_Argument_54_1[2] = root.PrimitiveToArgument<String>(inParam3);
                global_Microsoft_Dexterity_Bridge_Argument_54_1[3] = root.PrimitiveToArgument<Int16>(inParam4);
                this.Script.Invoke(global_Microsoft_Dexterity_Bridge_Argument_54_1);
            }
        }
        
        /// <summary>
        /// Wrapper for "LoadListViewColumns", the one procedure here that takes no inputs.
        /// </summary>
        public class LoadListViewColumnsProcedure 
        {
            
            
            private LoadListViewColumnsProcedure()
            {
            }
            
            private Script Script
            {
                get
                {
                    return (Script)(root.Dictionary.Forms["SC_Security"].Procedures["LoadListViewColumns"]);
                }
            }

            internal static LoadListViewColumnsProcedure Instance
            {
                get
                {
                    return new LoadListViewColumnsProcedure();
                }
            }
            
            public void Invoke()
            {
                // An empty argument array is still built and passed, because Script.Invoke takes
                // the array even when there are no parameters.
                global::Microsoft.Dexterity.Bridge.Argument[] global_Microsoft_Dexterity_Bridge_Argument_62_1 = new global::Microsoft.Dexterity.Bridge.Argument[0];
                this.Script.Invoke(global_Microsoft_Dexterity_Bridge_Argument_62_1);
            }
        }
        
        /// <summary>
        /// Wrapper for the "RemoveMaps" procedure, which takes two inputs.
        /// </summary>
        public class RemoveMapsProcedure 
        {
            
            
            private RemoveMapsProcedure()
            {
            }
            
            private Script Script
            {
                get
                {
                    return (Script)(root.Dictionary.Forms["SC_Security"].Procedures["RemoveMaps"]);
                }
            }

            internal static RemoveMapsProcedure Instance
            {
                get
                {
                    return new RemoveMapsProcedure();
                }
            }
            
            /// <summary>
            /// Two inputs, a string then an Int16, go into slots 0 and 1 of a two-element array.
            /// </summary>
            public void Invoke(FieldReadOnly<String> inParam1, FieldReadOnly<Int16> inParam2)
            {
                global::Microsoft.Dexterity.Bridge.Argument[] global_Microsoft_Dexterity_Bridge_Argument_70_1 = new global::Microsoft.Dexterity.Bridge.Argument[2];
                global_Microsoft_Dexterity_Bridge_Argument_70_1[0] = root.PrimitiveToArgument<String>(inParam1);
                global_Microsoft_Dexterity_Bridge_Argument_70_1[1] = root.PrimitiveToArgument<Int16>(inParam2);
                this.Script.Invoke(global_Microsoft_Dexterity_Bridge_Argument_70_1);
            }
        }
        
        /// <summary>
        /// Wrapper for "RemoveNodes", with the same two-argument shape as RemoveMaps.
        /// </summary>
        public class RemoveNodesProcedure 
        {
            
            
            private RemoveNodesProcedure()
            {
            }
            
            private Script Script
            {
                get
                {
                    return (Script)(root.Dictionary.Forms["SC_Security"].Procedures["RemoveNodes"]);
                }
            }

            internal static RemoveNodesProcedure Instance
            {
                get
                {
                    return new RemoveNodesProcedure();
                }
            }
            
            /// <summary>
            /// Passes the string and the Int16 in that order. The script's result queue is ignored.
            /// </summary>
            public void Invoke(FieldReadOnly<String> inParam1, FieldReadOnly<Int16> inParam2)
            {
                global::Microsoft.Dexterity.Bridge.Argument[] global_Microsoft_Dexterity_Bridge_Argument_78_1 = new global::Microsoft.Dexterity.Bridge.Argument[2];
                global_Microsoft_Dexterity_Bridge_Argument_78_1[0] = root.PrimitiveToArgument<String>(inParam1);
                global_Microsoft_Dexterity_Bridge_Argument_78_1[1] = root.PrimitiveToArgument<Int16>(inParam2);
                this.Script.Invoke(global_Microsoft_Dexterity_Bridge_Argument_78_1);
            }
        }
        
        /// <summary>
        /// Wrapper for "RemovePermissions", the third of the two-argument remove procedures.
        /// </summary>
        public class RemovePermissionsProcedure 
        {
            
            
            private RemovePermissionsProcedure()
            {
            }
            
            private Script Script
            {
                get
                {
                    return (Script)(root.Dictionary.Forms["SC_Security"].Procedures["RemovePermissions"]);
                }
            }

            internal static RemovePermissionsProcedure Instance
            {
                get
                {
                    return new RemovePermissionsProcedure();
                }
            }
            
            /// <summary>
            /// Same packing as RemoveMaps and RemoveNodes: string at index 0, Int16 at index 1.
            /// </summary>
            public void Invoke(FieldReadOnly<String> inParam1, FieldReadOnly<Int16> inParam2)
            {
                global::Microsoft.Dexterity.Bridge.Argument[] global_Microsoft_Dexterity_Bridge_Argument_86_1 = new global::Microsoft.Dexterity.Bridge.Argument[2];
                global_Microsoft_Dexterity_Bridge_Argument_86_1[0] = root.PrimitiveToArgument<String>(inParam1);
                global_Microsoft_Dexterity_Bridge_Argument_86_1[1] = root.PrimitiveToArgument<Int16>(inParam2);
                this.Script.Invoke(global_Microsoft_Dexterity_Bridge_Argument_86_1);
            }
        }
        
        /// <summary>
        /// Gathers the procedure wrappers under ScSecurityForm.Procedures. Every property returns a
        /// new wrapper via that wrapper's Instance.
        /// </summary>
        public class FormProcedures 
        {
            
            protected internal FormProcedures()
            {
            }
            
            /// <summary>
            /// The attribute text equals the procedure name the wrapper's Script property looks up.
            /// </summary>
            [OriginalNameAttribute("CopyMaps")]
            public CopyMapsProcedure CopyMaps
            {
                get
                {
                    return CopyMapsProcedure.Instance;
                }
            }
            
            [OriginalNameAttribute("CopyNodes")]
            public CopyNodesProcedure CopyNodes
            {
                get
                {
                    return CopyNodesProcedure.Instance;
                }
            }
            
            [OriginalNameAttribute("CopyPermissions")]
            public CopyPermissionsProcedure CopyPermissions
            {
                get
                {
                    return CopyPermissionsProcedure.Instance;
                }
            }
            
            [OriginalNameAttribute("LoadListViewColumns")]
            public LoadListViewColumnsProcedure LoadListViewColumns
            {
                get
                {
                    return LoadListViewColumnsProcedure.Instance;
                }
            }
            
            [OriginalNameAttribute("RemoveMaps")]
            public RemoveMapsProcedure RemoveMaps
            {
                get
                {
                    return RemoveMapsProcedure.Instance;
                }
            }
            
            [OriginalNameAttribute("RemoveNodes")]
            public RemoveNodesProcedure RemoveNodes
            {
                get
                {
                    return RemoveNodesProcedure.Instance;
                }
            }
            
            [OriginalNameAttribute("RemovePermissions")]
            public RemovePermissionsProcedure RemovePermissions
            {
                get
                {
                    return RemovePermissionsProcedure.Instance;
                }
            }
        }
        
        /// <summary>
        /// Wraps the form function "CompanyRecordExists". Unlike procedures, functions return a
        /// value that is read back from the script call.
        /// </summary>
        public class CompanyRecordExistsFunction 
        {
            
            
            private CompanyRecordExistsFunction()
            {
            }
            
            private Script Script
            {
                get
                {
                    return (Script)(root.Dictionary.Forms["SC_Security"].Functions["CompanyRecordExists"]);
                }
            }

            internal static CompanyRecordExistsFunction Instance
            {
                get
                {
                    return new CompanyRecordExistsFunction();
                }
            }
            
            /// <summary>
            /// Takes an Int16 and a string and returns the function's Boolean result. For example,
            /// with inputs (inParam1, inParam2) the array is [result, inParam1, inParam2], so
            /// inputs start at index 1, not 0.
            /// </summary>
            public Boolean Invoke(FieldReadOnly<Int16> inParam1, FieldReadOnly<String> inParam2)
            {
                // Length 3, one more than the input count. Slot 0 is kept for the result field.
                global::Microsoft.Dexterity.Bridge.Argument[] global_Microsoft_Dexterity_Bridge_Argument_95_1 = new global::Microsoft.Dexterity.Bridge.Argument[3];
                // The result field starts as false. That is the value returned if it is not
                // overwritten from the queue.
                Field<Boolean> CompanyRecordExists = ((Field<Boolean>)(false));
                // Placing the result field first is required. The inputs follow in declared order
                // from index 1.
                global_Microsoft_Dexterity_Bridge_Argument_95_1[0] = root.PrimitiveToArgument<Boolean>(CompanyRecordExists);
                global_Microsoft_Dexterity_Bridge_Argument_95_1[1] = root.PrimitiveToArgument<Int16>(inParam1);
                global_Microsoft_Dexterity_Bridge_Argument_95_1[2] = root.PrimitiveToArgument<String>(inParam2);
                // Script.Invoke returns a queue of strings. Only its first entry is used below,
                // and only in one case.
                System.Collections.Generic.Queue<String> global_System_Collections_Generic_Queue_String_95_38 = this.Script.Invoke(global_Microsoft_Dexterity_Bridge_Argument_95_1);
                // The queue is read only when the result field reports IsAnchored as false.
                // Otherwise the field is returned without touching the queue.
                if ((CompanyRecordExists.IsAnchored == false))
                {
                    // Dequeues the first string and converts it with FTConverter, using the code
                    // every Boolean function here passes, then casts to Boolean. Dequeue on an
                    // empty queue throws InvalidOperationException.
                    CompanyRecordExists.Value = ((Boolean)(FTConverter.FromString(20, global_System_Collections_Generic_Queue_String_95_38.Dequeue())));
                }
                // The Field<Boolean> is returned where a Boolean is declared, which relies on the
                // field type's conversion to its value.
                return CompanyRecordExists;
            }
        }
        
        /// <summary>
        /// Wraps "GetCompanyName". It has one Int16 input and a string result.
        /// </summary>
        public class GetCompanyNameFunction 
        {
            
            
            private GetCompanyNameFunction()
            {
            }
            
            private Script Script
            {
                get
                {
                    return (Script)(root.Dictionary.Forms["SC_Security"].Functions["GetCompanyName"]);
                }
            }

            internal static GetCompanyNameFunction Instance
            {
                get
                {
                    return new GetCompanyNameFunction();
                }
            }
            
            public String Invoke(FieldReadOnly<Int16> inParam1)
            {
                // Two slots: the result at 0 and the Int16 input at 1.
                global::Microsoft.Dexterity.Bridge.Argument[] global_Microsoft_Dexterity_Bridge_Argument_104_1 = new global::Microsoft.Dexterity.Bridge.Argument[2];
                // Starts the string result as null, so null is returned when the queue is not
                // read.
                Field<String> GetCompanyName = ((Field<String>)((String)(null)));
                global_Microsoft_Dexterity_Bridge_Argument_104_1[0] = root.PrimitiveToArgument<String>(GetCompanyName);
                global_Microsoft_Dexterity_Bridge_Argument_104_1[1] = root.PrimitiveToArgument<Int16>(inParam1);
                System.Collections.Generic.Queue<String> global_System_Collections_Generic_Queue_String_104_35 = this.Script.Invoke(global_Microsoft_Dexterity_Bridge_Argument_104_1);
                if ((GetCompanyName.IsAnchored == false))
                {
                    // String results use a different FTConverter code from the Boolean ones, and
                    // the cast here is to String.
                    GetCompanyName.Value = ((String)(FTConverter.FromString(4, global_System_Collections_Generic_Queue_String_104_35.Dequeue())));
                }
                return GetCompanyName;
            }
        }
        
        /// <summary>
        /// Wraps "GetPermissionDescription". Its shape matches GetCompanyName: one Int16 in, one
        /// string out.
        /// </summary>
        public class GetPermissionDescriptionFunction 
        {
            
            
            private GetPermissionDescriptionFunction()
            {
            }
            
            private Script Script
            {
                get
                {
                    return (Script)(root.Dictionary.Forms["SC_Security"].Functions["GetPermissionDescription"]);
                }
            }

            internal static GetPermissionDescriptionFunction Instance
            {
                get
                {
                    return new GetPermissionDescriptionFunction();
                }
            }
            
            /// <summary>
            /// The result goes in slot 0 and the Int16 in slot 1. The result starts as null and is
            /// read from the queue under the same IsAnchored rule.
            /// </summary>
            public String Invoke(FieldReadOnly<Int16> inParam1)
            {
                global::Microsoft.Dexterity.Bridge.Argument[] global_Microsoft_Dexterity_Bridge_Argument_112_1 = new global::Microsoft.Dexterity.Bridge.Argument[2];
                Field<String> GetPermissionDescription = ((Field<String>)((String)(null)));
                global_Microsoft_Dexterity_Bridge_Argument_112_1[0] = root.PrimitiveToArgument<String>(GetPermissionDescription);
                global_Microsoft_Dexterity_Bridge_Argument_112_1[1] = root.PrimitiveToArgument<Int16>(inParam1);
                System.Collections.Generic.Queue<String> global_System_Collections_Generic_Queue_String_112_43 = this.Script.Invoke(global_Microsoft_Dexterity_Bridge_Argument_112_1);
                if ((GetPermissionDescription.IsAnchored == false))
                {
                    GetPermissionDescription.Value = ((String)(FTConverter.FromString(4, global_System_Collections_Generic_Queue_String_112_43.Dequeue())));
                }
                return GetPermissionDescription;
            }
        }
        
        /// <summary>
        /// Wraps "GrantSAAccessToMap". It takes a string then an Int16 and returns a Boolean.
        /// </summary>
        public class GrantSaAccessToMapFunction 
        {
            
            
            private GrantSaAccessToMapFunction()
            {
            }
            
            private Script Script
            {
                get
                {
                    return (Script)(root.Dictionary.Forms["SC_Security"].Functions["GrantSAAccessToMap"]);
                }
            }

            internal static GrantSaAccessToMapFunction Instance
            {
                get
                {
                    return new GrantSaAccessToMapFunction();
                }
            }
            
            /// <summary>
            /// The input order here is string then Int16, the reverse of CompanyRecordExists, so
            /// array slots 1 and 2 hold the string and the Int16 in that order.
            /// </summary>
            public Boolean Invoke(FieldReadOnly<String> inParam1, FieldReadOnly<Int16> inParam2)
            {
                global::Microsoft.Dexterity.Bridge.Argument[] global_Microsoft_Dexterity_Bridge_Argument_120_1 = new global::Microsoft.Dexterity.Bridge.Argument[3];
                Field<Boolean> GrantSAAccessToMap = ((Field<Boolean>)(false));
                global_Microsoft_Dexterity_Bridge_Argument_120_1[0] = root.PrimitiveToArgument<Boolean>(GrantSAAccessToMap);
                global_Microsoft_Dexterity_Bridge_Argument_120_1[1] = root.PrimitiveToArgument<String>(inParam1);
                global_Microsoft_Dexterity_Bridge_Argument_120_1[2] = root.PrimitiveToArgument<Int16>(inParam2);
                System.Collections.Generic.Queue<String> global_System_Collections_Generic_Queue_String_120_31 = this.Script.Invoke(global_Microsoft_Dexterity_Bridge_Argument_120_1);
                if ((GrantSAAccessToMap.IsAnchored == false))
                {
                    GrantSAAccessToMap.Value = ((Boolean)(FTConverter.FromString(20, global_System_Collections_Generic_Queue_String_120_31.Dequeue())));
                }
                return GrantSAAccessToMap;
            }
        }
        
        /// <summary>
        /// Wraps "MapRecordExists", which takes three inputs and returns a Boolean.
        /// </summary>
        public class MapRecordExistsFunction 
        {
            
            
            private MapRecordExistsFunction()
            {
            }
            
            private Script Script
            {
                get
                {
                    return (Script)(root.Dictionary.Forms["SC_Security"].Functions["MapRecordExists"]);
                }
            }

            internal static MapRecordExistsFunction Instance
            {
                get
                {
                    return new MapRecordExistsFunction();
                }
            }
            
            /// <summary>
            /// For inputs (Int16, string, string) the array has 4 slots: result at 0, then the
            /// Int16, the first string and the second string at 1 to 3.
            /// </summary>
            public Boolean Invoke(FieldReadOnly<Int16> inParam1, FieldReadOnly<String> inParam2, FieldReadOnly<String> inParam3)
            {
                global::Microsoft.Dexterity.Bridge.Argument[] global_Microsoft_Dexterity_Bridge_Argument_129_1 = new global::Microsoft.Dexterity.Bridge.Argument[4];
                Field<Boolean> MapRecordExists = ((Field<Boolean>)(false));
                global_Microsoft_Dexterity_Bridge_Argument_129_1[0] = root.PrimitiveToArgument<Boolean>(MapRecordExists);
                global_Microsoft_Dexterity_Bridge_Argument_129_1[1] = root.PrimitiveToArgument<Int16>(inParam1);
                global_Microsoft_Dexterity_Bridge_Argument_129_1[2] = root.PrimitiveToArgument<String>(inParam2);
                global_Microsoft_Dexterity_Bridge_Argument_129_1[3] = root.PrimitiveToArgument<String>(inParam3);
                System.Collections.Generic.Queue<String> global_System_Collections_Generic_Queue_String_129_28 = this.Script.Invoke(global_Microsoft_Dexterity_Bridge_Argument_129_1);
                if ((MapRecordExists.IsAnchored == false))
                {
                    MapRecordExists.Value = ((Boolean)(FTConverter.FromString(20, global_System_Collections_Generic_Queue_String_129_28.Dequeue())));
                }
                return MapRecordExists;
            }
        }
        
        /// <summary>
        /// Wraps "NodeRecordExists". It differs from the other exists-checks in taking an Int32 as
        /// its third input.
        /// </summary>
        public class NodeRecordExistsFunction 
        {
            
            
            private NodeRecordExistsFunction()
            {
            }
            
            private Script Script
            {
                get
                {
                    return (Script)(root.Dictionary.Forms["SC_Security"].Functions["NodeRecordExists"]);
                }
            }

            internal static NodeRecordExistsFunction Instance
            {
                get
                {
                    return new NodeRecordExistsFunction();
                }
            }
            
            /// <summary>
            /// The third input is converted with PrimitiveToArgument&lt;Int32&gt;, so its slot
            /// carries a 32-bit value, not the Int16 used elsewhere.
            /// </summary>
            public Boolean Invoke(FieldReadOnly<Int16> inParam1, FieldReadOnly<String> inParam2, FieldReadOnly<Int32> inParam3)
            {
                global::Microsoft.Dexterity.Bridge.Argument[] global_Microsoft_Dexterity_Bridge_Argument_137_1 = new global::Microsoft.Dexterity.Bridge.Argument[4];
                Field<Boolean> NodeRecordExists = ((Field<Boolean>)(false));
                global_Microsoft_Dexterity_Bridge_Argument_137_1[0] = root.PrimitiveToArgument<Boolean>(NodeRecordExists);
                global_Microsoft_Dexterity_Bridge_Argument_137_1[1] = root.PrimitiveToArgument<Int16>(inParam1);
                global_Microsoft_Dexterity_Bridge_Argument_137_1[2] = root.PrimitiveToArgument<String>(inParam2);
                global_Microsoft_Dexterity_Bridge_Argument_137_1[3] = root.PrimitiveToArgument<Int32>(inParam3);
                System.Collections.Generic.Queue<String> global_System_Collections_Generic_Queue_String_137_28 = this.Script.Invoke(global_Microsoft_Dexterity_Bridge_Argument_137_1);
                if ((NodeRecordExists.IsAnchored == false))
                {
                    NodeRecordExists.Value = ((Boolean)(FTConverter.FromString(20, global_System_Collections_Generic_Queue_String_137_28.Dequeue())));
                }
                return NodeRecordExists;
            }
        }
        
        /// <summary>
        /// Wraps "PermissionRecordExists". It takes Int16, string, Int16 and returns a Boolean.
        /// </summary>
        public class PermissionRecordExistsFunction 
        {
            
            
            private PermissionRecordExistsFunction()
            {
            }
            
            private Script Script
            {
                get
                {
                    return (Script)(root.Dictionary.Forms["SC_Security"].Functions["PermissionRecordExists"]);
                }
            }

            internal static PermissionRecordExistsFunction Instance
            {
                get
                {
                    return new PermissionRecordExistsFunction();
                }
            }
            
            /// <summary>
            /// Four slots: result first, then the two Int16 inputs around the string, in declared
            /// order.
            /// </summary>
            public Boolean Invoke(FieldReadOnly<Int16> inParam1, FieldReadOnly<String> inParam2, FieldReadOnly<Int16> inParam3)
            {
                global::Microsoft.Dexterity.Bridge.Argument[] global_Microsoft_Dexterity_Bridge_Argument_145_1 = new global::Microsoft.Dexterity.Bridge.Argument[4];
                Field<Boolean> PermissionRecordExists = ((Field<Boolean>)(false));
                global_Microsoft_Dexterity_Bridge_Argument_145_1[0] = root.PrimitiveToArgument<Boolean>(PermissionRecordExists);
                global_Microsoft_Dexterity_Bridge_Argument_145_1[1] = root.PrimitiveToArgument<Int16>(inParam1);
                global_Microsoft_Dexterity_Bridge_Argument_145_1[2] = root.PrimitiveToArgument<String>(inParam2);
                global_Microsoft_Dexterity_Bridge_Argument_145_1[3] = root.PrimitiveToArgument<Int16>(inParam3);
                System.Collections.Generic.Queue<String> global_System_Collections_Generic_Queue_String_145_39 = this.Script.Invoke(global_Microsoft_Dexterity_Bridge_Argument_145_1);
                if ((PermissionRecordExists.IsAnchored == false))
                {
                    PermissionRecordExists.Value = ((Boolean)(FTConverter.FromString(20, global_System_Collections_Generic_Queue_String_145_39.Dequeue())));
                }
                return PermissionRecordExists;
            }
        }
        
        /// <summary>
        /// Wraps "UserHasCompanySelected", which takes a single string input.
        /// </summary>
        public class UserHasCompanySelectedFunction 
        {
            
            
            private UserHasCompanySelectedFunction()
            {
            }
            
            private Script Script
            {
                get
                {
                    return (Script)(root.Dictionary.Forms["SC_Security"].Functions["UserHasCompanySelected"]);
                }
            }

            internal static UserHasCompanySelectedFunction Instance
            {
                get
                {
                    return new UserHasCompanySelectedFunction();
                }
            }
            
            /// <summary>
            /// A two-slot array, with the result at index 0 and the string at 1. The result starts
            /// as false and the first queue entry replaces it only when the field is not anchored.
            /// </summary>
            public Boolean Invoke(FieldReadOnly<String> inParam1)
            {
                global::Microsoft.Dexterity.Bridge.Argument[] global_Microsoft_Dexterity_Bridge_Argument_153_1 = new global::Microsoft.Dexterity.Bridge.Argument[2];
                Field<Boolean> UserHasCompanySelected = ((Field<Boolean>)(false));
                global_Microsoft_Dexterity_Bridge_Argument_153_1[0] = root.PrimitiveToArgument<Boolean>(UserHasCompanySelected);
                global_Microsoft_Dexterity_Bridge_Argument_153_1[1] = root.PrimitiveToArgument<String>(inParam1);
                System.Collections.Generic.Queue<String> global_System_Collections_Generic_Queue_String_153_32 = this.Script.Invoke(global_Microsoft_Dexterity_Bridge_Argument_153_1);
                if ((UserHasCompanySelected.IsAnchored == false))
                {
                    UserHasCompanySelected.Value = ((Boolean)(FTConverter.FromString(20, global_System_Collections_Generic_Queue_String_153_32.Dequeue())));
                }
                return UserHasCompanySelected;
            }
        }
        
        /// <summary>
        /// Gathers the function wrappers under ScSecurityForm.Functions. Each property returns a
        /// new wrapper from that type's Instance.
        /// </summary>
        public class FormFunctions 
        {
            
            protected internal FormFunctions()
            {
            }
            
            [OriginalNameAttribute("CompanyRecordExists")]
            public CompanyRecordExistsFunction CompanyRecordExists
            {
                get
                {
                    return CompanyRecordExistsFunction.Instance;
                }
            }
            
            [OriginalNameAttribute("GetCompanyName")]
            public GetCompanyNameFunction GetCompanyName
            {
                get
                {
                    return GetCompanyNameFunction.Instance;
                }
            }
            
            [OriginalNameAttribute("GetPermissionDescription")]
            public GetPermissionDescriptionFunction GetPermissionDescription
            {
                get
                {
                    return GetPermissionDescriptionFunction.Instance;
                }
            }
            
            /// <summary>
            /// The C# name uses "Sa", but the attribute and the lookup in
            /// GrantSaAccessToMapFunction both use "GrantSAAccessToMap". The lookup string is what
            /// must match the form.
            /// </summary>
            [OriginalNameAttribute("GrantSAAccessToMap")]
            public GrantSaAccessToMapFunction GrantSaAccessToMap
            {
                get
                {
                    return GrantSaAccessToMapFunction.Instance;
                }
            }
            
            [OriginalNameAttribute("MapRecordExists")]
            public MapRecordExistsFunction MapRecordExists
            {
                get
                {
                    return MapRecordExistsFunction.Instance;
                }
            }
            
            [OriginalNameAttribute("NodeRecordExists")]
            public NodeRecordExistsFunction NodeRecordExists
            {
                get
                {
                    return NodeRecordExistsFunction.Instance;
                }
            }
            
            [OriginalNameAttribute("PermissionRecordExists")]
            public PermissionRecordExistsFunction PermissionRecordExists
            {
                get
                {
                    return PermissionRecordExistsFunction.Instance;
                }
            }
            
            [OriginalNameAttribute("UserHasCompanySelected")]
            public UserHasCompanySelectedFunction UserHasCompanySelected
            {
                get
                {
                    return UserHasCompanySelectedFunction.Instance;
                }
            }
        }
        
        /// <summary>
        /// Exposed through ScSecurityForm.Commands, but it declares no command members.
        /// </summary>
        public class FormCommands 
        {
            
            protected internal FormCommands()
            {
            }
        }
    }
}
