/*
 * Wraps one Dexterity form, keyed "SC_Setup", and its two windows as typed .NET objects. Add-in
 * code can use them to open and close the form or a window, read or set the changed flag,
 * subscribe to open, close, print and activate events, and reach single fields. No member stores a
 * Dexterity object: each call looks the form up by key in root.Dictionary.Forms, then the window
 * and field by their string keys, so every name here must match the dictionary exactly. One lazily
 * created instance is reached through Instance, and the two window wrappers are also created on
 * first use and kept. Dispose removes the form from the collection and clears that instance, so a
 * later Instance call builds a fresh wrapper.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications {
    namespace PelroTecDictionary {
        /// <summary>
        /// The OriginalName value is the same string used as the form key in every lookup in this
        /// class.
        /// </summary>
        [OriginalName("SC_Setup")]
        public class ScSetupForm : IDisposable {
            /// <summary>
            /// Holds the single wrapper that Instance hands out; Dispose sets it back to null so
            /// the next Instance call builds a new one.
            /// </summary>
            private static ScSetupForm instance;
            /// <summary>
            /// Becomes true once Dispose has removed the form, so a second Dispose call skips the
            /// removal; it is read and written only through Disposed_.
            /// </summary>
            private bool disposed;
            /// <summary>
            /// Filled on the first read of ScSetup and reused after that; the wrapper keeps no
            /// window state, since each of its members looks the window up again by key.
            /// </summary>
            private ScSetupWindow _ScSetup;
            /// <summary>
            /// Filled on the first read of DynamicsCrmSetup and reused after that, like _ScSetup.
            /// </summary>
            private DynamicsCrmSetupWindow _DynamicsCrmSetup;
    
            #region Event handling
            // This region contains delegates to handle Dexterity events. 
            public event CancelEventHandler OpenBeforeOriginal {
              add {root.Dictionary.Forms["SC_Setup"].OpenBeforeOriginal += value;}
              remove {root.Dictionary.Forms["SC_Setup"].OpenBeforeOriginal -= value;}
            }
    
            public event EventHandler OpenAfterOriginal {
              add {root.Dictionary.Forms["SC_Setup"].OpenAfterOriginal += value;}
              remove {root.Dictionary.Forms["SC_Setup"].OpenAfterOriginal -= value;}
            }
    
            public event CancelEventHandler CloseBeforeOriginal {
              add {root.Dictionary.Forms["SC_Setup"].CloseBeforeOriginal += value;}
              remove {root.Dictionary.Forms["SC_Setup"].CloseBeforeOriginal -= value;}
            }
    
            public event EventHandler CloseAfterOriginal {
              add {root.Dictionary.Forms["SC_Setup"].CloseAfterOriginal += value;}
              remove {root.Dictionary.Forms["SC_Setup"].CloseAfterOriginal -= value;}
            }
            #endregion
    
            /// <summary>
            /// Only the managed path exists and the class has no finalizer, so the form is removed
            /// from the collection only when a caller calls Dispose.
            /// </summary>
            public void Dispose() {
                Dispose(true);
            }
    
            /// <summary>
            /// When managedResources is false the method returns at once and does nothing.
            /// Otherwise the first call removes the "SC_Setup" form, marks the wrapper disposed and
            /// clears the instance field; later calls find Disposed_ true and skip all three steps.
            /// An override in a derived class has to call this base method to keep that sequence.
            /// </summary>
            protected virtual void Dispose(bool managedResources) {
                if (!managedResources) {
                    return;
                }
                if (!Disposed_) {
                    // The form object is fetched by its key and then handed to Remove, so this
                    // line runs while the form is still in the collection.
                    root.Dictionary.Forms.Remove(root.Dictionary.Forms["SC_Setup"]);
                    Disposed_ = true;
                    // After the static field is cleared, Instance stops returning this disposed
                    // wrapper and creates a new one on its next call.
                    instance = null;
                }
            }
    
            #region Fields
            // This region provides properties to access all the windows on the form.
            [OriginalName("SC_Setup")]
            public ScSetupWindow ScSetup {
                // Created on first access and returned on every later read; the object only
                // carries the key strings that its members look up.
                get {
                    if (_ScSetup == null) {_ScSetup = new ScSetupWindow();}
                    return _ScSetup;
                }
            }
            [OriginalName("Dynamics CRM Setup")]
            public DynamicsCrmSetupWindow DynamicsCrmSetup {
                // Created on first access and reused after that, in the same way as ScSetup.
                get {
                    if (_DynamicsCrmSetup == null) {_DynamicsCrmSetup = new DynamicsCrmSetupWindow();}
                    return _DynamicsCrmSetup;
                }
            }
    
            #region Implementation of the fields
            #region SC_Setup
            [OriginalName("SC_Setup")]
            public class ScSetupWindow {
                protected internal ScSetupWindow() {}
                /// <summary>
                /// Open and Close act on this window only; the form as a whole has its own Open and
                /// Close near the end of the class.
                /// </summary>
                public void Open() {root.Dictionary.Forms["SC_Setup"].Windows["SC_Setup"].Open();}
                public void Close() {root.Dictionary.Forms["SC_Setup"].Windows["SC_Setup"].Close();}
                public bool IsOpen {get {return root.Dictionary.Forms["SC_Setup"].Windows["SC_Setup"].IsOpen;}}
                /// <summary>
                /// Both the getter and the setter pass straight through to the window's IsChanged,
                /// so a value set here changes the flag that the dictionary window itself holds.
                /// </summary>
                public bool IsChanged {
                  get {return root.Dictionary.Forms["SC_Setup"].Windows["SC_Setup"].IsChanged;}
                  set {root.Dictionary.Forms["SC_Setup"].Windows["SC_Setup"].IsChanged = value;}
                }
                public void PullFocus() {root.Dictionary.Forms["SC_Setup"].Windows["SC_Setup"].PullFocus();}
                /// <summary>
                /// The window events use the same forwarding as the form events: each handler is
                /// attached to the window object found under both keys, and the Before variants
                /// take a CancelEventHandler.
                /// </summary>
                public event CancelEventHandler OpenBeforeOriginal {
                  add {root.Dictionary.Forms["SC_Setup"].Windows["SC_Setup"].OpenBeforeOriginal += value;}
                  remove {root.Dictionary.Forms["SC_Setup"].Windows["SC_Setup"].OpenBeforeOriginal -= value;}
                }
                public event EventHandler OpenAfterOriginal {
                  add {root.Dictionary.Forms["SC_Setup"].Windows["SC_Setup"].OpenAfterOriginal += value;}
                  remove {root.Dictionary.Forms["SC_Setup"].Windows["SC_Setup"].OpenAfterOriginal -= value;}
                }
                public event CancelEventHandler CloseBeforeOriginal {
                  add {root.Dictionary.Forms["SC_Setup"].Windows["SC_Setup"].CloseBeforeOriginal += value;}
                  remove {root.Dictionary.Forms["SC_Setup"].Windows["SC_Setup"].CloseBeforeOriginal -= value;}
                }
                public event EventHandler CloseAfterOriginal {
                  add {root.Dictionary.Forms["SC_Setup"].Windows["SC_Setup"].CloseAfterOriginal += value;}
                  remove {root.Dictionary.Forms["SC_Setup"].Windows["SC_Setup"].CloseAfterOriginal -= value;}
                }
                /// <summary>
                /// Print and Activate events exist here at window level; the form wrapper exposes
                /// only open and close events.
                /// </summary>
                public event CancelEventHandler PrintBeforeOriginal {
                  add {root.Dictionary.Forms["SC_Setup"].Windows["SC_Setup"].PrintBeforeOriginal += value;}
                  remove {root.Dictionary.Forms["SC_Setup"].Windows["SC_Setup"].PrintBeforeOriginal -= value;}
                }
                public event EventHandler PrintAfterOriginal {
                  add {root.Dictionary.Forms["SC_Setup"].Windows["SC_Setup"].PrintAfterOriginal += value;}
                  remove {root.Dictionary.Forms["SC_Setup"].Windows["SC_Setup"].PrintAfterOriginal -= value;}
                }
                public event CancelEventHandler ActivateBeforeOriginal {
                  add {root.Dictionary.Forms["SC_Setup"].Windows["SC_Setup"].ActivateBeforeOriginal += value;}
                  remove {root.Dictionary.Forms["SC_Setup"].Windows["SC_Setup"].ActivateBeforeOriginal -= value;}
                }
                public event EventHandler ActivateAfterOriginal {
                  add {root.Dictionary.Forms["SC_Setup"].Windows["SC_Setup"].ActivateAfterOriginal += value;}
                  remove {root.Dictionary.Forms["SC_Setup"].Windows["SC_Setup"].ActivateAfterOriginal -= value;}
                }
                #region DefaultErrorLogServerName
                /// <summary>
                /// Each field property casts the field it looks up to the type declared here, and
                /// if the dictionary field has a different runtime type the cast throws
                /// InvalidCastException. No field object is cached; every read repeats the lookup.
                /// </summary>
                [OriginalName("Default Error Log Server Name")]
                public FieldWithEvents<string> DefaultErrorLogServerName {
                  get {return (FieldWithEvents<string>)root.Dictionary.Forms["SC_Setup"].Windows["SC_Setup"].Fields["Default Error Log Server Name"];}
                }
                #endregion
                #region DefaultQueueName
                [OriginalName("Default Queue Name")]
                public FieldWithEvents<string> DefaultQueueName {
                  get {return (FieldWithEvents<string>)root.Dictionary.Forms["SC_Setup"].Windows["SC_Setup"].Fields["Default Queue Name"];}
                }
                #endregion DefaultQueueName
                #region ScheduleServer
                [OriginalName("Schedule Server")]
                public FieldWithEvents<string> ScheduleServer {
                  get {return (FieldWithEvents<string>)root.Dictionary.Forms["SC_Setup"].Windows["SC_Setup"].Fields["Schedule Server"];}
                }
                #endregion ScheduleServer
                #region ScheduleWorkingFolder
                [OriginalName("Schedule Working Folder")]
                public FieldWithEvents<string> ScheduleWorkingFolder {
                  get {return (FieldWithEvents<string>)root.Dictionary.Forms["SC_Setup"].Windows["SC_Setup"].Fields["Schedule Working Folder"];}
                }
                #endregion ScheduleWorkingFolder
                #region ScheduleExecutablePath
                [OriginalName("Schedule Executable Path")]
                public FieldWithEvents<string> ScheduleExecutablePath {
                  get {return (FieldWithEvents<string>)root.Dictionary.Forms["SC_Setup"].Windows["SC_Setup"].Fields["Schedule Executable Path"];}
                }
                #endregion ScheduleExecutablePath
                #region PelroTecConnectionString
                [OriginalName("PelroTec Connection String")]
                public FieldWithEvents<string> PelroTecConnectionString {
                  get {return (FieldWithEvents<string>)root.Dictionary.Forms["SC_Setup"].Windows["SC_Setup"].Fields["PelroTec Connection String"];}
                }
                #endregion PelroTecConnectionString
                #region PelroTecWebserviceUrl
                [OriginalName("PelroTec Webservice URL")]
                public FieldWithEvents<string> PelroTecWebserviceUrl {
                  get {return (FieldWithEvents<string>)root.Dictionary.Forms["SC_Setup"].Windows["SC_Setup"].Fields["PelroTec Webservice URL"];}
                }
                #endregion PelroTecWebserviceUrl
                #region SmtpServer
                [OriginalName("SMTP Server")]
                public FieldWithEvents<string> SmtpServer {
                  get {return (FieldWithEvents<string>)root.Dictionary.Forms["SC_Setup"].Windows["SC_Setup"].Fields["SMTP Server"];}
                }
                #endregion SmtpServer
                #region ErrorPath
                [OriginalName("Error Path")]
                public FieldWithEvents<string> ErrorPath {
                  get {return (FieldWithEvents<string>)root.Dictionary.Forms["SC_Setup"].Windows["SC_Setup"].Fields["Error Path"];}
                }
                #endregion ErrorPath
                #region PathButton1
                /// <summary>
                /// Button fields are cast to PushButton instead of FieldWithEvents, and the same
                /// rule applies: the looked-up field must be of that type for the cast to succeed.
                /// </summary>
                [OriginalName("Path Button[1]")]
                public PushButton PathButton1 {
                  get {return (PushButton)root.Dictionary.Forms["SC_Setup"].Windows["SC_Setup"].Fields["Path Button[1]"];}
                }
                #endregion PathButton1
                #region LocalCrm
                /// <summary>
                /// The key contains parentheses and spaces, and the lookup uses it exactly as
                /// written.
                /// </summary>
                [OriginalName("(L) CRM")]
                public PushButton LocalCrm {
                  get {return (PushButton)root.Dictionary.Forms["SC_Setup"].Windows["SC_Setup"].Fields["(L) CRM"];}
                }
                #endregion LocalCrm
                #region OkButton
                [OriginalName("OK Button")]
                public PushButton OkButton {
                  get {return (PushButton)root.Dictionary.Forms["SC_Setup"].Windows["SC_Setup"].Fields["OK Button"];}
                }
                #endregion OkButton
                #region CrmWebsiteUrl
                [OriginalName("Crm Website URL")]
                public FieldWithEvents<string> CrmWebsiteUrl {
                  get {return (FieldWithEvents<string>)root.Dictionary.Forms["SC_Setup"].Windows["SC_Setup"].Fields["Crm Website URL"];}
                }
                #endregion CrmWebsiteUrl
                #region CrmUserName
                [OriginalName("Crm User Name")]
                public FieldWithEvents<string> CrmUserName {
                  get {return (FieldWithEvents<string>)root.Dictionary.Forms["SC_Setup"].Windows["SC_Setup"].Fields["Crm User Name"];}
                }
                #endregion CrmUserName
                #region CrmPassword
                [OriginalName("Crm Password")]
                public FieldWithEvents<string> CrmPassword {
                  get {return (FieldWithEvents<string>)root.Dictionary.Forms["SC_Setup"].Windows["SC_Setup"].Fields["Crm Password"];}
                }
                #endregion CrmPassword
                #region CrmDomain
                [OriginalName("Crm Domain")]
                public FieldWithEvents<string> CrmDomain {
                  get {return (FieldWithEvents<string>)root.Dictionary.Forms["SC_Setup"].Windows["SC_Setup"].Fields["Crm Domain"];}
                }
                #endregion CrmDomain
                #region DummyNoteShowHide
                /// <summary>
                /// A short-valued field among string fields; the generic argument has to match the
                /// field's type or the cast fails.
                /// </summary>
                [OriginalName("Dummy Note Show Hide")]
                public FieldWithEvents<short> DummyNoteShowHide {
                  get {return (FieldWithEvents<short>)root.Dictionary.Forms["SC_Setup"].Windows["SC_Setup"].Fields["Dummy Note Show Hide"];}
                }
                #endregion DummyNoteShowHide
                #region NotePresentButtonToolbar
                [OriginalName("Note Present Button - Toolbar")]
                public PushButton NotePresentButtonToolbar {
                  get {return (PushButton)root.Dictionary.Forms["SC_Setup"].Windows["SC_Setup"].Fields["Note Present Button - Toolbar"];}
                }
                #endregion NotePresentButtonToolbar
                #region NoteAbsentButtonToolbar
                /// <summary>
                /// The key ends in a trailing space in both the attribute and the lookup, and the
                /// lookup string has to keep that space to match it exactly.
                /// </summary>
                [OriginalName("Note Absent Button - Toolbar ")]
                public PushButton NoteAbsentButtonToolbar {
                  get {return (PushButton)root.Dictionary.Forms["SC_Setup"].Windows["SC_Setup"].Fields["Note Absent Button - Toolbar "];}
                }
                #endregion NoteAbsentButtonToolbar
                #region LocalExistingRecord
                /// <summary>
                /// A bool-valued field, cast to FieldWithEvents&lt;bool&gt;.
                /// </summary>
                [OriginalName("(L) Existing Record")]
                public FieldWithEvents<bool> LocalExistingRecord {
                  get {return (FieldWithEvents<bool>)root.Dictionary.Forms["SC_Setup"].Windows["SC_Setup"].Fields["(L) Existing Record"];}
                }
                #endregion LocalExistingRecord
                #region DictionaryId
                /// <summary>
                /// A single-select list with short item values; it is cast to
                /// SingleSelectList&lt;short&gt; and not to FieldWithEvents.
                /// </summary>
                [OriginalName("Dictionary ID")]
                public SingleSelectList<short> DictionaryId {
                  get {return (SingleSelectList<short>)root.Dictionary.Forms["SC_Setup"].Windows["SC_Setup"].Fields["Dictionary ID"];}
                }
                #endregion DictionaryId
                #region CrmCredentialsSpecified
                /// <summary>
                /// The same field name also appears on the second window; the two properties look
                /// the field up under different window keys, so code that reads one does not go
                /// through the other.
                /// </summary>
                [OriginalName("CRM Credentials Specified")]
                public FieldWithEvents<bool> CrmCredentialsSpecified {
                  get {return (FieldWithEvents<bool>)root.Dictionary.Forms["SC_Setup"].Windows["SC_Setup"].Fields["CRM Credentials Specified"];}
                }
                #endregion CrmCredentialsSpecified
            };
            #endregion SC_Setup
            #region Dynamics CRM Setup
            [OriginalName("Dynamics CRM Setup")]
            public class DynamicsCrmSetupWindow {
                protected internal DynamicsCrmSetupWindow() {}
                public void Open() {root.Dictionary.Forms["SC_Setup"].Windows["Dynamics CRM Setup"].Open();}
                public void Close() {root.Dictionary.Forms["SC_Setup"].Windows["Dynamics CRM Setup"].Close();}
                public bool IsOpen {get {return root.Dictionary.Forms["SC_Setup"].Windows["Dynamics CRM Setup"].IsOpen;}}
                public bool IsChanged {
                  get {return root.Dictionary.Forms["SC_Setup"].Windows["Dynamics CRM Setup"].IsChanged;}
                  set {root.Dictionary.Forms["SC_Setup"].Windows["Dynamics CRM Setup"].IsChanged = value;}
                }
                public void PullFocus() {root.Dictionary.Forms["SC_Setup"].Windows["Dynamics CRM Setup"].PullFocus();}
                public event CancelEventHandler OpenBeforeOriginal {
                  add {root.Dictionary.Forms["SC_Setup"].Windows["Dynamics CRM Setup"].OpenBeforeOriginal += value;}
                  remove {root.Dictionary.Forms["SC_Setup"].Windows["Dynamics CRM Setup"].OpenBeforeOriginal -= value;}
                }
                public event EventHandler OpenAfterOriginal {
                  add {root.Dictionary.Forms["SC_Setup"].Windows["Dynamics CRM Setup"].OpenAfterOriginal += value;}
                  remove {root.Dictionary.Forms["SC_Setup"].Windows["Dynamics CRM Setup"].OpenAfterOriginal -= value;}
                }
                public event CancelEventHandler CloseBeforeOriginal {
                  add {root.Dictionary.Forms["SC_Setup"].Windows["Dynamics CRM Setup"].CloseBeforeOriginal += value;}
                  remove {root.Dictionary.Forms["SC_Setup"].Windows["Dynamics CRM Setup"].CloseBeforeOriginal -= value;}
                }
                public event EventHandler CloseAfterOriginal {
                  add {root.Dictionary.Forms["SC_Setup"].Windows["Dynamics CRM Setup"].CloseAfterOriginal += value;}
                  remove {root.Dictionary.Forms["SC_Setup"].Windows["Dynamics CRM Setup"].CloseAfterOriginal -= value;}
                }
                public event CancelEventHandler PrintBeforeOriginal {
                  add {root.Dictionary.Forms["SC_Setup"].Windows["Dynamics CRM Setup"].PrintBeforeOriginal += value;}
                  remove {root.Dictionary.Forms["SC_Setup"].Windows["Dynamics CRM Setup"].PrintBeforeOriginal -= value;}
                }
                public event EventHandler PrintAfterOriginal {
                  add {root.Dictionary.Forms["SC_Setup"].Windows["Dynamics CRM Setup"].PrintAfterOriginal += value;}
                  remove {root.Dictionary.Forms["SC_Setup"].Windows["Dynamics CRM Setup"].PrintAfterOriginal -= value;}
                }
                public event CancelEventHandler ActivateBeforeOriginal {
                  add {root.Dictionary.Forms["SC_Setup"].Windows["Dynamics CRM Setup"].ActivateBeforeOriginal += value;}
                  remove {root.Dictionary.Forms["SC_Setup"].Windows["Dynamics CRM Setup"].ActivateBeforeOriginal -= value;}
                }
                public event EventHandler ActivateAfterOriginal {
                  add {root.Dictionary.Forms["SC_Setup"].Windows["Dynamics CRM Setup"].ActivateAfterOriginal += value;}
                  remove {root.Dictionary.Forms["SC_Setup"].Windows["Dynamics CRM Setup"].ActivateAfterOriginal -= value;}
                }
                #region CrmCredentialsSpecified
                [OriginalName("CRM Credentials Specified")]
                public FieldWithEvents<bool> CrmCredentialsSpecified {
                  get {return (FieldWithEvents<bool>)root.Dictionary.Forms["SC_Setup"].Windows["Dynamics CRM Setup"].Fields["CRM Credentials Specified"];}
                }
                #endregion CrmCredentialsSpecified
                #region CrmWebsiteUrl
                [OriginalName("Crm Website URL")]
                public FieldWithEvents<string> CrmWebsiteUrl {
                  get {return (FieldWithEvents<string>)root.Dictionary.Forms["SC_Setup"].Windows["Dynamics CRM Setup"].Fields["Crm Website URL"];}
                }
                #endregion CrmWebsiteUrl
                #region CrmUserName
                [OriginalName("Crm User Name")]
                public FieldWithEvents<string> CrmUserName {
                  get {return (FieldWithEvents<string>)root.Dictionary.Forms["SC_Setup"].Windows["Dynamics CRM Setup"].Fields["Crm User Name"];}
                }
                #endregion CrmUserName
                #region CrmPassword
                [OriginalName("Crm Password")]
                public FieldWithEvents<string> CrmPassword {
                  get {return (FieldWithEvents<string>)root.Dictionary.Forms["SC_Setup"].Windows["Dynamics CRM Setup"].Fields["Crm Password"];}
                }
                #endregion CrmPassword
                #region CrmDomain
                [OriginalName("Crm Domain")]
                public FieldWithEvents<string> CrmDomain {
                  get {return (FieldWithEvents<string>)root.Dictionary.Forms["SC_Setup"].Windows["Dynamics CRM Setup"].Fields["Crm Domain"];}
                }
                #endregion CrmDomain
                #region CrmAuthenticationType
                /// <summary>
                /// A short-valued single-select list, cast the same way as DictionaryId on the
                /// first window.
                /// </summary>
                [OriginalName("Crm Authentication Type")]
                public SingleSelectList<short> CrmAuthenticationType {
                  get {return (SingleSelectList<short>)root.Dictionary.Forms["SC_Setup"].Windows["Dynamics CRM Setup"].Fields["Crm Authentication Type"];}
                }
                #endregion CrmAuthenticationType
                #region OkButton
                /// <summary>
                /// Both windows have a field with this name; each property looks it up under its
                /// own window key.
                /// </summary>
                [OriginalName("OK Button")]
                public PushButton OkButton {
                  get {return (PushButton)root.Dictionary.Forms["SC_Setup"].Windows["Dynamics CRM Setup"].Fields["OK Button"];}
                }
                #endregion OkButton
            };
            #endregion Dynamics CRM Setup
            #endregion Implementation of the fields
    
            #endregion Fields
            /// <summary>
            /// Procedures, Functions and Commands return objects that the field initializers create
            /// when the wrapper is built, so they are never null. Their nested classes declare no
            /// members.
            /// </summary>
            public FormProcedures Procedures {
                get {return procedures;}
            }
            #region Procedures
    
            /// <summary>
            /// Has no members; the protected internal constructor limits creation to this assembly
            /// or derived types, and the form creates one instance in its field initializer.
            /// </summary>
            public class FormProcedures {
                protected internal FormProcedures() {
                }
            }
            #endregion Procedures
            
            public FormFunctions Functions {
                get {return functions;}
            }
            #region Functions
    
            public class FormFunctions {
                protected internal FormFunctions() {
                }
            }
            #endregion Functions
            public FormCommands Commands {
                get {return commands;}
            }
            
            #region Commands
    
            public class FormCommands {
                protected internal FormCommands() {
                }
            }
            #endregion Commands
            /// <summary>
            /// These initializers run once for each ScSetupForm before the constructor body, so a
            /// wrapper created after Dispose gets its own new containers.
            /// </summary>
            private FormProcedures procedures = new FormProcedures();
            private FormFunctions functions = new FormFunctions();
            private FormCommands commands = new FormCommands();

            /// <summary>
            /// Protected, so outside code gets the form through Instance and not with new; the body
            /// is empty because all state comes from field initializers and lazy properties.
            /// </summary>
            protected ScSetupForm() {
            }
    
            // This property is provided so that event handlers for this form and any other form
            // can access this form
            internal static ScSetupForm Instance {
                // Builds the wrapper on the first read and returns that same object until Dispose
                // sets the field back to null.
                get {
                    if (instance == null) {
                        instance = new ScSetupForm();
                    }
                    return instance;
                }
            }
            
            // Form methods and properties
            public bool IsOpen {get {return root.Dictionary.Forms["SC_Setup"].IsOpen;}}
            /// <summary>
            /// Reads and writes the changed flag of the whole form, which is separate from the
            /// IsChanged flag each window wrapper exposes.
            /// </summary>
            public bool IsChanged {
              get {return root.Dictionary.Forms["SC_Setup"].IsChanged;}
              set {root.Dictionary.Forms["SC_Setup"].IsChanged = value;}
            }
            /// <summary>
            /// Open and Close act on the whole form found under "SC_Setup", not on a single window.
            /// </summary>
            public void Open() {root.Dictionary.Forms["SC_Setup"].Open();}
            public void Close() {root.Dictionary.Forms["SC_Setup"].Close();}
            /// <summary>
            /// Passes eventHandler, menuItemName and acceleratorKey unchanged to the form object
            /// for registration.
            /// </summary>
            public void AddMenuHandler(EventHandler eventHandler, string menuItemName, string acceleratorKey) {
                root.Dictionary.Forms["SC_Setup"].AddMenuHandler(eventHandler, menuItemName, acceleratorKey);
            }
            /// <summary>
            /// Overload for a menu item with no shortcut: it forwards an empty string as the
            /// accelerator key.
            /// </summary>
            public void AddMenuHandler(EventHandler eventHandler, string menuItemName) {
                root.Dictionary.Forms["SC_Setup"].AddMenuHandler(eventHandler, menuItemName, "");
            }
            /// <summary>
            /// Private accessor for disposed, used only by Dispose(bool) to check the flag and then
            /// set it.
            /// </summary>
            private bool Disposed_ {
                get {return disposed;}
                set {disposed = value;}
            }
        }
    }
}
