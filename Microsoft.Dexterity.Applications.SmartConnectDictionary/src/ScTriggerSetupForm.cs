/*
 * Exposes the SC_Trigger_Setup form of the dictionary to .NET code as one shared proxy with typed
 * access to its six windows, its form-level procedures and functions, and its tables. The window
 * classes look up every field by name through root.Dictionary each time a property is read, so
 * they keep no field state of their own. Procedure and function wrappers are static singletons:
 * each builds a positional Argument array, calls the named script, and the functions then read
 * their return slot back. Handlers added through InvokeBeforeOriginal or InvokeAfterOriginal get
 * typed event args unpacked from the script's arguments. Dispose removes the form from the
 * dictionary's form collection and clears the singleton, so the next Instance read builds a fresh
 * proxy.
 */
using System;
using System.Runtime.InteropServices;

using Microsoft.Win32;
using Microsoft.Dexterity.Bridge;
using Microsoft.Dexterity.Applications;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    /// <summary>
    /// Form proxy reached through Instance, because its constructor is protected. It implements
    /// IDisposable so the SC_Trigger_Setup entry can be taken out of root.Dictionary.Forms, after
    /// which a new proxy can be created. Each proxy owns its own four facade objects and its own
    /// lazily created window wrappers, while the procedure and function wrappers behind the facades
    /// are static and shared by every proxy.
    /// </summary>
    [OriginalName("SC_Trigger_Setup")]
    public class ScTriggerSetupForm : FormProxy, IDisposable
    {
        /// <summary>
        /// Shared proxy that Instance hands out. Dispose(true) sets it back to null so that a later
        /// Instance read constructs a new proxy instead of returning the disposed one.
        /// </summary>
        private static ScTriggerSetupForm instance;

        /// <summary>
        /// Public entry to the dispose pattern. It always passes true, so the managed cleanup
        /// branch is the one that runs; no call in this class passes false.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Does the cleanup only when managedResources is true; with false it returns at once and
        /// changes nothing. The Disposed_ guard makes a second call on the same object a no-op, so
        /// an old, already disposed proxy can neither remove the form again nor clear a singleton
        /// that a newer proxy now occupies.
        /// </summary>
        protected virtual void Dispose(bool managedResources)
        {
            if (!managedResources) { return; }

            // Example: Dispose is called twice on proxy A after Instance has already built proxy
            // B. The first call cleared instance, and the second call finds Disposed_ true and
            // skips the block, so B stays in place as the shared proxy.
            if (!Disposed_)
            {
                // The inner lookup is by name, so it relies on the form still being present in
                // Forms at this point; the removal is what detaches the dictionary's form entry
                // that this proxy was built on.
                root.Dictionary.Forms.Remove(root.Dictionary.Forms["SC_Trigger_Setup"]);
                // Set before instance is cleared, so any repeat call on this object takes the
                // no-op path above.
                Disposed_ = true;
                // After this, the next Instance read runs the constructor again and repeats the
                // by-name form lookup. Window wrappers cached in this old proxy are left as they
                // are and stay reachable only through references already held by callers.
                instance = null;
            }
        }

        /// <summary>
        /// The four facade properties return objects built once per proxy by the field initializers
        /// below. FormProcedures, FormFunctions and FormCommands hold no state, and FormTables
        /// caches its table wrappers per FormTables object.
        /// </summary>
        public FormProcedures Procedures { get { return procedures; } }
        public FormFunctions Functions { get { return functions; }  }
        public FormTables Tables { get { return tables; }  }
        public FormCommands Commands { get { return commands; }  }

        /// <summary>
        /// Created as part of constructing the proxy, so Procedures, Functions, Tables and Commands
        /// never return null on a constructed proxy. A new proxy made after Dispose gets new facade
        /// objects, but the procedure and function singletons they return are static and are the
        /// same as before.
        /// </summary>
        private FormProcedures procedures = new FormProcedures();
        private FormFunctions functions = new FormFunctions();
        private FormTables tables = new FormTables();
        private FormCommands commands = new FormCommands();

        /// <summary>
        /// Hands the dictionary's SC_Trigger_Setup form to the FormProxy base. The lookup is by
        /// name, so that form must be in root.Dictionary.Forms when Instance first builds the
        /// proxy, and again after every Dispose.
        /// </summary>
        protected ScTriggerSetupForm() : 
                base(root.Dictionary.Forms["SC_Trigger_Setup"])
        {
        }

        /// <summary>
        /// Returns the shared proxy, creating it on the first read and on the first read after a
        /// Dispose. Example: read Instance (proxy A is built), call A.Dispose(), read Instance
        /// again; instance is now null, so proxy B is constructed and returned.
        /// </summary>
        internal static ScTriggerSetupForm Instance
        {
            get
            {
                if (instance == null) { instance = new ScTriggerSetupForm(); }
                return instance;
            }
        }

        /// <summary>
        /// Private wrapper over disposed; Dispose is its only user in this class.
        /// </summary>
        private bool Disposed_
        {
            get { return disposed; }
            set { disposed = value; }
        }
        /// <summary>
        /// Starts false and is set to true by the first Dispose(true). Nothing resets it, so a
        /// disposed proxy stays marked disposed even after a new proxy replaces it as Instance.
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// Built on first read and then cached in this proxy, so repeated reads return the same
        /// wrapper. The attribute text matches the window name that the wrapper's constructor uses
        /// for its lookup.
        /// </summary>
        [OriginalName("SmartConnect Trigger Setup")]
        public SmartConnectTriggerSetupWindow SmartConnectTriggerSetup
        {
            get 
            { 
                if (_SmartConnectTriggerSetup == null)
                    _SmartConnectTriggerSetup = new SmartConnectTriggerSetupWindow(); 
                return _SmartConnectTriggerSetup;
            }
        }
        /// <summary>
        /// Null until SmartConnectTriggerSetup is first read; it is never cleared, even by Dispose.
        /// </summary>
        private SmartConnectTriggerSetupWindow _SmartConnectTriggerSetup;
        /// <summary>
        /// Lazily built and cached like the main window; the wrapper exposes the hot key fields of
        /// the Extras Menu Options window.
        /// </summary>
        [OriginalName("Extras Menu Options")]
        public ExtrasMenuOptionsWindow ExtrasMenuOptions
        {
            get 
            { 
                if (_ExtrasMenuOptions == null)
                    _ExtrasMenuOptions = new ExtrasMenuOptionsWindow(); 
                return _ExtrasMenuOptions;
            }
        }
        /// <summary>
        /// Null until ExtrasMenuOptions is first read.
        /// </summary>
        private ExtrasMenuOptionsWindow _ExtrasMenuOptions;
        /// <summary>
        /// Lazily built and cached; the Table Options wrapper has its own Series DDL, Form DDL and
        /// Restrict To Form fields, separate from the fields of the same names on the main window.
        /// </summary>
        [OriginalName("Table Options")]
        public TableOptionsWindow TableOptions
        {
            get 
            { 
                if (_TableOptions == null)
                    _TableOptions = new TableOptionsWindow(); 
                return _TableOptions;
            }
        }
        /// <summary>
        /// Null until TableOptions is first read.
        /// </summary>
        private TableOptionsWindow _TableOptions;
        /// <summary>
        /// Lazily built and cached; the Select Values wrapper exposes no fields, only the window
        /// binding from its base class.
        /// </summary>
        [OriginalName("Select Values")]
        public SelectValuesWindow SelectValues
        {
            get 
            { 
                if (_SelectValues == null)
                    _SelectValues = new SelectValuesWindow(); 
                return _SelectValues;
            }
        }
        /// <summary>
        /// Null until SelectValues is first read.
        /// </summary>
        private SelectValuesWindow _SelectValues;
        /// <summary>
        /// Lazily built and cached; gives access to the search text, match case flag and search
        /// lists of the Find window.
        /// </summary>
        [OriginalName("Find")]
        public FindWindow Find
        {
            get 
            { 
                if (_Find == null)
                    _Find = new FindWindow(); 
                return _Find;
            }
        }
        /// <summary>
        /// Null until Find is first read.
        /// </summary>
        private FindWindow _Find;
        /// <summary>
        /// Lazily built and cached; the Add Parameter wrapper exposes two bool fields.
        /// </summary>
        [OriginalName("Add Parameter")]
        public AddParameterWindow AddParameter
        {
            get 
            { 
                if (_AddParameter == null)
                    _AddParameter = new AddParameterWindow(); 
                return _AddParameter;
            }
        }
        /// <summary>
        /// Null until AddParameter is first read.
        /// </summary>
        private AddParameterWindow _AddParameter;
        /// <summary>
        /// Typed view of the main window. The constructor binds the WindowProxy base to the window
        /// once, but each field property below does a new Forms, Windows and Fields lookup by name
        /// on every read and casts the result, so no field object is cached. The cast type for each
        /// property (PushButton, SingleSelectList&lt;short&gt; or FieldWithEvents&lt;T&gt;) has to
        /// match the type of that field in the dictionary for the cast to succeed.
        /// </summary>
        [OriginalName("SmartConnect Trigger Setup")]
        public class SmartConnectTriggerSetupWindow : WindowProxy
        {
            /// <summary>
            /// Protected internal, so the enclosing form proxy creates it through its lazy
            /// SmartConnectTriggerSetup property. The window name here has to stay in step with the
            /// name used by every field getter in this class.
            /// </summary>
            protected internal SmartConnectTriggerSetupWindow() : 
                    base(root.Dictionary.Forms["SC_Trigger_Setup"].Windows["SmartConnect Trigger Setup"])
            {
            }
            /// <summary>
            /// Drop-down lists on this window are typed as SingleSelectList&lt;short&gt;, so their
            /// values are read and written as short, not as the text the list shows.
            /// </summary>
            [OriginalName("Product DDL")]
            public SingleSelectList<short> ProductDdl
            {
                get { return  (SingleSelectList<short>)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["SmartConnect Trigger Setup"].Fields["Product DDL"]; }
            }
            /// <summary>
            /// Series DDL on this window is a different field from the Series DDL on Table Options,
            /// because each getter goes through its own window's Fields collection.
            /// </summary>
            [OriginalName("Series DDL")]
            public SingleSelectList<short> SeriesDdl
            {
                get { return  (SingleSelectList<short>)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["SmartConnect Trigger Setup"].Fields["Series DDL"]; }
            }
            [OriginalName("Form DDL")]
            public SingleSelectList<short> FormDdl
            {
                get { return  (SingleSelectList<short>)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["SmartConnect Trigger Setup"].Fields["Form DDL"]; }
            }
            /// <summary>
            /// Add, Update and Delete are three separate bool fields, so any combination of them
            /// can be read or set on its own.
            /// </summary>
            [OriginalName("Database Trigger Add")]
            public FieldWithEvents<bool> DatabaseTriggerAdd
            {
                get { return  (FieldWithEvents<bool>)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["SmartConnect Trigger Setup"].Fields["Database Trigger Add"]; }
            }
            [OriginalName("Database Trigger Update")]
            public FieldWithEvents<bool> DatabaseTriggerUpdate
            {
                get { return  (FieldWithEvents<bool>)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["SmartConnect Trigger Setup"].Fields["Database Trigger Update"]; }
            }
            [OriginalName("Database Trigger Delete")]
            public FieldWithEvents<bool> DatabaseTriggerDelete
            {
                get { return  (FieldWithEvents<bool>)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["SmartConnect Trigger Setup"].Fields["Database Trigger Delete"]; }
            }
            /// <summary>
            /// String-typed field reached through the window; its value is handled as a string even
            /// though the name calls it a box.
            /// </summary>
            [OriginalName("(L) Events Header Box")]
            public FieldWithEvents<string> LocalEventsHeaderBox
            {
                get { return  (FieldWithEvents<string>)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["SmartConnect Trigger Setup"].Fields["(L) Events Header Box"]; }
            }
            /// <summary>
            /// The lookup key includes the index [1], so this property reaches only that one
            /// element; other elements would need their own keys.
            /// </summary>
            [OriginalName("Lookup Buttons[1]")]
            public PushButton LookupButtons1
            {
                get { return  (PushButton)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["SmartConnect Trigger Setup"].Fields["Lookup Buttons[1]"]; }
            }
            /// <summary>
            /// Save, Clear and Delete are exposed as PushButton, not as value fields, so they offer
            /// the button's members rather than a Value.
            /// </summary>
            [OriginalName("Save Button")]
            public PushButton SaveButton
            {
                get { return  (PushButton)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["SmartConnect Trigger Setup"].Fields["Save Button"]; }
            }
            [OriginalName("Clear Button")]
            public PushButton ClearButton
            {
                get { return  (PushButton)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["SmartConnect Trigger Setup"].Fields["Clear Button"]; }
            }
            [OriginalName("Delete Button")]
            public PushButton DeleteButton
            {
                get { return  (PushButton)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["SmartConnect Trigger Setup"].Fields["Delete Button"]; }
            }
            /// <summary>
            /// Unlike the Events Header Box beside it, which is a string field, this header is a
            /// single-select list with short values.
            /// </summary>
            [OriginalName("(L) Events Header")]
            public SingleSelectList<short> LocalEventsHeader
            {
                get { return  (SingleSelectList<short>)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["SmartConnect Trigger Setup"].Fields["(L) Events Header"]; }
            }
            [OriginalName("(L) Tasks Header")]
            public FieldWithEvents<string> LocalTasksHeader
            {
                get { return  (FieldWithEvents<string>)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["SmartConnect Trigger Setup"].Fields["(L) Tasks Header"]; }
            }
            /// <summary>
            /// String field whose name appears unchanged as the lookup key, with no spaces.
            /// </summary>
            [OriginalName("BrowseBox")]
            public FieldWithEvents<string> BrowseBox
            {
                get { return  (FieldWithEvents<string>)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["SmartConnect Trigger Setup"].Fields["BrowseBox"]; }
            }
            /// <summary>
            /// The four toolbar browse buttons (top, previous, next, end) are separate PushButton
            /// fields, each looked up by its own full name including the " - Toolbar" suffix.
            /// </summary>
            [OriginalName("Top of File Button - Toolbar")]
            public PushButton TopOfFileButtonToolbar
            {
                get { return  (PushButton)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["SmartConnect Trigger Setup"].Fields["Top of File Button - Toolbar"]; }
            }
            [OriginalName("Previous Button - Toolbar")]
            public PushButton PreviousButtonToolbar
            {
                get { return  (PushButton)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["SmartConnect Trigger Setup"].Fields["Previous Button - Toolbar"]; }
            }
            [OriginalName("Next Button - Toolbar")]
            public PushButton NextButtonToolbar
            {
                get { return  (PushButton)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["SmartConnect Trigger Setup"].Fields["Next Button - Toolbar"]; }
            }
            [OriginalName("End of File Button - Toolbar")]
            public PushButton EndOfFileButtonToolbar
            {
                get { return  (PushButton)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["SmartConnect Trigger Setup"].Fields["End of File Button - Toolbar"]; }
            }
            /// <summary>
            /// Sort By is a single-select list with short values, like the drop-down lists.
            /// </summary>
            [OriginalName("Sort By")]
            public SingleSelectList<short> SortBy
            {
                get { return  (SingleSelectList<short>)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["SmartConnect Trigger Setup"].Fields["Sort By"]; }
            }
            /// <summary>
            /// The Note Absent and Note Present toolbar buttons are distinct from the Window Area
            /// pair further down, and each pair is looked up by its own suffix.
            /// </summary>
            [OriginalName("Note Absent Button - Toolbar")]
            public PushButton NoteAbsentButtonToolbar
            {
                get { return  (PushButton)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["SmartConnect Trigger Setup"].Fields["Note Absent Button - Toolbar"]; }
            }
            [OriginalName("Note Present Button - Toolbar")]
            public PushButton NotePresentButtonToolbar
            {
                get { return  (PushButton)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["SmartConnect Trigger Setup"].Fields["Note Present Button - Toolbar"]; }
            }
            /// <summary>
            /// Exposed as SingleSelectList&lt;short&gt;, not PushButton, so code that handles it as
            /// a button through this property gets a list instead; the cast has to match the
            /// dictionary field.
            /// </summary>
            [OriginalName("(L) Add Task Button")]
            public SingleSelectList<short> LocalAddTaskButton
            {
                get { return  (SingleSelectList<short>)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["SmartConnect Trigger Setup"].Fields["(L) Add Task Button"]; }
            }
            /// <summary>
            /// The Remove Task counterpart is a plain PushButton.
            /// </summary>
            [OriginalName("(L) Remove Task Button")]
            public PushButton LocalRemoveTaskButton
            {
                get { return  (PushButton)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["SmartConnect Trigger Setup"].Fields["(L) Remove Task Button"]; }
            }
            [OriginalName("Edit Symbol Button")]
            public PushButton EditSymbolButton
            {
                get { return  (PushButton)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["SmartConnect Trigger Setup"].Fields["Edit Symbol Button"]; }
            }
            [OriginalName("Print Button")]
            public PushButton PrintButton
            {
                get { return  (PushButton)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["SmartConnect Trigger Setup"].Fields["Print Button"]; }
            }
            [OriginalName("Expansion Button")]
            public PushButton ExpansionButton
            {
                get { return  (PushButton)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["SmartConnect Trigger Setup"].Fields["Expansion Button"]; }
            }
            /// <summary>
            /// Bool field; a field with this name also exists on the Extras Menu Options, Table
            /// Options and Add Parameter windows, and each property reads only its own window's
            /// copy.
            /// </summary>
            [OriginalName("Display Existing Record")]
            public FieldWithEvents<bool> DisplayExistingRecord
            {
                get { return  (FieldWithEvents<bool>)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["SmartConnect Trigger Setup"].Fields["Display Existing Record"]; }
            }
            [OriginalName("Save Record")]
            public FieldWithEvents<bool> SaveRecord
            {
                get { return  (FieldWithEvents<bool>)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["SmartConnect Trigger Setup"].Fields["Save Record"]; }
            }
            /// <summary>
            /// The two Dummy Show Hide fields are typed short, not bool.
            /// </summary>
            [OriginalName("Dummy Note Show Hide")]
            public FieldWithEvents<short> DummyNoteShowHide
            {
                get { return  (FieldWithEvents<short>)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["SmartConnect Trigger Setup"].Fields["Dummy Note Show Hide"]; }
            }
            [OriginalName("Dummy Record Note Show Hide")]
            public FieldWithEvents<short> DummyRecordNoteShowHide
            {
                get { return  (FieldWithEvents<short>)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["SmartConnect Trigger Setup"].Fields["Dummy Record Note Show Hide"]; }
            }
            [OriginalName("Handle Changes")]
            public FieldWithEvents<bool> HandleChanges
            {
                get { return  (FieldWithEvents<bool>)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["SmartConnect Trigger Setup"].Fields["Handle Changes"]; }
            }
            /// <summary>
            /// The temp control number is typed as a string field, not a number.
            /// </summary>
            [OriginalName("(L) Temp Control Number")]
            public FieldWithEvents<string> LocalTempControlNumber
            {
                get { return  (FieldWithEvents<string>)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["SmartConnect Trigger Setup"].Fields["(L) Temp Control Number"]; }
            }
            [OriginalName("Note Absent Button - Window Area")]
            public PushButton NoteAbsentButtonWindowArea
            {
                get { return  (PushButton)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["SmartConnect Trigger Setup"].Fields["Note Absent Button - Window Area"]; }
            }
            [OriginalName("Note Present Button - Window Area")]
            public PushButton NotePresentButtonWindowArea
            {
                get { return  (PushButton)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["SmartConnect Trigger Setup"].Fields["Note Present Button - Window Area"]; }
            }
            /// <summary>
            /// Product ID and Series Number are short fields, matching the short value type of the
            /// product and series drop-down lists.
            /// </summary>
            [OriginalName("Product ID")]
            public FieldWithEvents<short> ProductId
            {
                get { return  (FieldWithEvents<short>)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["SmartConnect Trigger Setup"].Fields["Product ID"]; }
            }
            [OriginalName("Series Number")]
            public FieldWithEvents<short> SeriesNumber
            {
                get { return  (FieldWithEvents<short>)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["SmartConnect Trigger Setup"].Fields["Series Number"]; }
            }
            /// <summary>
            /// Long form and table names are string fields; Table Options also has its own Long
            /// Form Name field.
            /// </summary>
            [OriginalName("Long Form Name")]
            public FieldWithEvents<string> LongFormName
            {
                get { return  (FieldWithEvents<string>)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["SmartConnect Trigger Setup"].Fields["Long Form Name"]; }
            }
            [OriginalName("Long Table Name")]
            public FieldWithEvents<string> LongTableName
            {
                get { return  (FieldWithEvents<string>)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["SmartConnect Trigger Setup"].Fields["Long Table Name"]; }
            }
            [OriginalName("Form Tech DDL")]
            public SingleSelectList<short> FormTechDdl
            {
                get { return  (SingleSelectList<short>)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["SmartConnect Trigger Setup"].Fields["Form Tech DDL"]; }
            }
            [OriginalName("Window DDL")]
            public SingleSelectList<short> WindowDdl
            {
                get { return  (SingleSelectList<short>)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["SmartConnect Trigger Setup"].Fields["Window DDL"]; }
            }
            [OriginalName("Window Tech DDL")]
            public SingleSelectList<short> WindowTechDdl
            {
                get { return  (SingleSelectList<short>)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["SmartConnect Trigger Setup"].Fields["Window Tech DDL"]; }
            }
            [OriginalName("Field DDL")]
            public SingleSelectList<short> FieldDdl
            {
                get { return  (SingleSelectList<short>)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["SmartConnect Trigger Setup"].Fields["Field DDL"]; }
            }
            /// <summary>
            /// Note Index is the only decimal-typed field on this window.
            /// </summary>
            [OriginalName("Note Index")]
            public FieldWithEvents<decimal> NoteIndex
            {
                get { return  (FieldWithEvents<decimal>)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["SmartConnect Trigger Setup"].Fields["Note Index"]; }
            }
            [OriginalName("WindowHelp")]
            public PushButton WindowHelp
            {
                get { return  (PushButton)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["SmartConnect Trigger Setup"].Fields["WindowHelp"]; }
            }
            /// <summary>
            /// String field; the Extras Menu Options window has its own PT HotKey field, and this
            /// getter reads only the one on the main window.
            /// </summary>
            [OriginalName("PT HotKey")]
            public FieldWithEvents<string> PtHotKey
            {
                get { return  (FieldWithEvents<string>)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["SmartConnect Trigger Setup"].Fields["PT HotKey"]; }
            }
            /// <summary>
            /// Event Number is a short, the same type the Get_Event_Number and
            /// Get_Next_Event_Number wrappers return and that the event-related procedures take.
            /// </summary>
            [OriginalName("Event Number")]
            public FieldWithEvents<short> EventNumber
            {
                get { return  (FieldWithEvents<short>)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["SmartConnect Trigger Setup"].Fields["Event Number"]; }
            }
            /// <summary>
            /// A Restrict To Form field exists on both this window and Table Options; the code here
            /// does not link their values.
            /// </summary>
            [OriginalName("Restrict To Form")]
            public FieldWithEvents<bool> RestrictToForm
            {
                get { return  (FieldWithEvents<bool>)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["SmartConnect Trigger Setup"].Fields["Restrict To Form"]; }
            }
            [OriginalName("(L) Refresh Tasks")]
            public FieldWithEvents<bool> LocalRefreshTasks
            {
                get { return  (FieldWithEvents<bool>)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["SmartConnect Trigger Setup"].Fields["(L) Refresh Tasks"]; }
            }
            /// <summary>
            /// Trigger ID is a string field; the routine-id arguments of the procedures and
            /// functions in this form are also strings.
            /// </summary>
            [OriginalName("Trigger ID")]
            public FieldWithEvents<string> TriggerId
            {
                get { return  (FieldWithEvents<string>)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["SmartConnect Trigger Setup"].Fields["Trigger ID"]; }
            }
            [OriginalName("Trigger Description")]
            public FieldWithEvents<string> TriggerDescription
            {
                get { return  (FieldWithEvents<string>)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["SmartConnect Trigger Setup"].Fields["Trigger Description"]; }
            }
            /// <summary>
            /// Trigger Type is a single-select list with short values.
            /// </summary>
            [OriginalName("Trigger Type")]
            public SingleSelectList<short> TriggerType
            {
                get { return  (SingleSelectList<short>)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["SmartConnect Trigger Setup"].Fields["Trigger Type"]; }
            }
        }
        /// <summary>
        /// Typed view of the Extras Menu Options window. Like the main window, it binds its base
        /// once in the constructor and resolves each field by name on every property read.
        /// </summary>
        [OriginalName("Extras Menu Options")]
        public class ExtrasMenuOptionsWindow : WindowProxy
        {
            protected internal ExtrasMenuOptionsWindow() : 
                    base(root.Dictionary.Forms["SC_Trigger_Setup"].Windows["Extras Menu Options"])
            {
            }
            /// <summary>
            /// Bool flag paired with the Hot Key DDL list below; this code does not tie the two
            /// together.
            /// </summary>
            [OriginalName("(L) Use Hot Key")]
            public FieldWithEvents<bool> LocalUseHotKey
            {
                get { return  (FieldWithEvents<bool>)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["Extras Menu Options"].Fields["(L) Use Hot Key"]; }
            }
            [OriginalName("Hot Key DDL")]
            public SingleSelectList<short> HotKeyDdl
            {
                get { return  (SingleSelectList<short>)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["Extras Menu Options"].Fields["Hot Key DDL"]; }
            }
            [OriginalName("Save Button")]
            public PushButton SaveButton
            {
                get { return  (PushButton)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["Extras Menu Options"].Fields["Save Button"]; }
            }
            [OriginalName("Cancel Button")]
            public PushButton CancelButton
            {
                get { return  (PushButton)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["Extras Menu Options"].Fields["Cancel Button"]; }
            }
            [OriginalName("Display Existing Record")]
            public FieldWithEvents<bool> DisplayExistingRecord
            {
                get { return  (FieldWithEvents<bool>)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["Extras Menu Options"].Fields["Display Existing Record"]; }
            }
            [OriginalName("PT HotKey")]
            public FieldWithEvents<string> PtHotKey
            {
                get { return  (FieldWithEvents<string>)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["Extras Menu Options"].Fields["PT HotKey"]; }
            }
            /// <summary>
            /// String field kept separate from PT HotKey; each has its own lookup key.
            /// </summary>
            [OriginalName("(L) Hot Key String")]
            public FieldWithEvents<string> LocalHotKeyString
            {
                get { return  (FieldWithEvents<string>)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["Extras Menu Options"].Fields["(L) Hot Key String"]; }
            }
        }
        /// <summary>
        /// Typed view of the Table Options window. Each getter looks the field up again under the
        /// Table Options window, so writing a value here does not touch the main window's field of
        /// the same name.
        /// </summary>
        [OriginalName("Table Options")]
        public class TableOptionsWindow : WindowProxy
        {
            protected internal TableOptionsWindow() : 
                    base(root.Dictionary.Forms["SC_Trigger_Setup"].Windows["Table Options"])
            {
            }
            [OriginalName("Restrict To Form")]
            public FieldWithEvents<bool> RestrictToForm
            {
                get { return  (FieldWithEvents<bool>)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["Table Options"].Fields["Restrict To Form"]; }
            }
            [OriginalName("Series DDL")]
            public SingleSelectList<short> SeriesDdl
            {
                get { return  (SingleSelectList<short>)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["Table Options"].Fields["Series DDL"]; }
            }
            [OriginalName("Form DDL")]
            public SingleSelectList<short> FormDdl
            {
                get { return  (SingleSelectList<short>)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["Table Options"].Fields["Form DDL"]; }
            }
            [OriginalName("Save Button")]
            public PushButton SaveButton
            {
                get { return  (PushButton)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["Table Options"].Fields["Save Button"]; }
            }
            [OriginalName("Cancel Button")]
            public PushButton CancelButton
            {
                get { return  (PushButton)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["Table Options"].Fields["Cancel Button"]; }
            }
            [OriginalName("Display Existing Record")]
            public FieldWithEvents<bool> DisplayExistingRecord
            {
                get { return  (FieldWithEvents<bool>)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["Table Options"].Fields["Display Existing Record"]; }
            }
            [OriginalName("Product ID")]
            public FieldWithEvents<short> ProductId
            {
                get { return  (FieldWithEvents<short>)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["Table Options"].Fields["Product ID"]; }
            }
            [OriginalName("Long Form Name")]
            public FieldWithEvents<string> LongFormName
            {
                get { return  (FieldWithEvents<string>)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["Table Options"].Fields["Long Form Name"]; }
            }
            /// <summary>
            /// Form Tech DDL here is the Table Options copy, a single-select list with short
            /// values.
            /// </summary>
            [OriginalName("Form Tech DDL")]
            public SingleSelectList<short> FormTechDdl
            {
                get { return  (SingleSelectList<short>)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["Table Options"].Fields["Form Tech DDL"]; }
            }
            /// <summary>
            /// Series and form are also held as strings in these two local fields, besides the
            /// short-valued drop-down lists.
            /// </summary>
            [OriginalName("(L) Series String")]
            public FieldWithEvents<string> LocalSeriesString
            {
                get { return  (FieldWithEvents<string>)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["Table Options"].Fields["(L) Series String"]; }
            }
            [OriginalName("(L) Form String")]
            public FieldWithEvents<string> LocalFormString
            {
                get { return  (FieldWithEvents<string>)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["Table Options"].Fields["(L) Form String"]; }
            }
        }
        /// <summary>
        /// Binds only the Select Values window and declares no field accessors, so any field access
        /// has to go through members inherited from WindowProxy.
        /// </summary>
        [OriginalName("Select Values")]
        public class SelectValuesWindow : WindowProxy
        {
            protected internal SelectValuesWindow() : 
                    base(root.Dictionary.Forms["SC_Trigger_Setup"].Windows["Select Values"])
            {
            }
        }
        /// <summary>
        /// Typed view of the Find window: the search text, a match case flag, two single-select
        /// lists with short values and two buttons, each looked up by name on every read.
        /// </summary>
        [OriginalName("Find")]
        public class FindWindow : WindowProxy
        {
            protected internal FindWindow() : 
                    base(root.Dictionary.Forms["SC_Trigger_Setup"].Windows["Find"])
            {
            }
            [OriginalName("(L) Find String")]
            public FieldWithEvents<string> LocalFindString
            {
                get { return  (FieldWithEvents<string>)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["Find"].Fields["(L) Find String"]; }
            }
            [OriginalName("(L) Match Case")]
            public FieldWithEvents<bool> LocalMatchCase
            {
                get { return  (FieldWithEvents<bool>)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["Find"].Fields["(L) Match Case"]; }
            }
            /// <summary>
            /// Search Method and Search In are both single-select lists with short values.
            /// </summary>
            [OriginalName("(L) Search Method")]
            public SingleSelectList<short> LocalSearchMethod
            {
                get { return  (SingleSelectList<short>)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["Find"].Fields["(L) Search Method"]; }
            }
            [OriginalName("Find Button")]
            public PushButton FindButton
            {
                get { return  (PushButton)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["Find"].Fields["Find Button"]; }
            }
            [OriginalName("Cancel Button")]
            public PushButton CancelButton
            {
                get { return  (PushButton)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["Find"].Fields["Cancel Button"]; }
            }
            [OriginalName("(L) Search In")]
            public SingleSelectList<short> LocalSearchIn
            {
                get { return  (SingleSelectList<short>)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["Find"].Fields["(L) Search In"]; }
            }
        }
        /// <summary>
        /// Typed view of the Add Parameter window with two bool fields, looked up by name on every
        /// read.
        /// </summary>
        [OriginalName("Add Parameter")]
        public class AddParameterWindow : WindowProxy
        {
            protected internal AddParameterWindow() : 
                    base(root.Dictionary.Forms["SC_Trigger_Setup"].Windows["Add Parameter"])
            {
            }
            [OriginalName("Display Existing Record")]
            public FieldWithEvents<bool> DisplayExistingRecord
            {
                get { return  (FieldWithEvents<bool>)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["Add Parameter"].Fields["Display Existing Record"]; }
            }
            [OriginalName("(L) Init Window")]
            public FieldWithEvents<bool> LocalInitWindow
            {
                get { return  (FieldWithEvents<bool>)root.Dictionary.Forms["SC_Trigger_Setup"].Windows["Add Parameter"].Fields["(L) Init Window"]; }
            }
        }
        /// <summary>
        /// Wrapper for the form procedure Add_ListView_Columns, which takes no parameters. The
        /// private constructor and the static _Instance make it one object per process, reached
        /// from FormProcedures. Handlers added through the two events are registered with the base
        /// class together with an attach type; when the script runs, the base class calls
        /// FireInvokeEvent, which hands the handler a typed InvokeEventArgs.
        /// </summary>
        public class AddListViewColumnsProcedure : ProcedureBase
        {
            /// <summary>
            /// Static singleton slot; nothing in this class resets it, so Dispose on the form proxy
            /// leaves it in place.
            /// </summary>
            private static AddListViewColumnsProcedure instance;
            private AddListViewColumnsProcedure()
            {
            }
            /// <summary>
            /// Looked up by name on every read rather than cached, so Invoke always reaches the
            /// script under that name in the dictionary at the time of the call.
            /// </summary>
            protected override Script WrappedScript
            {
                get { return root.Dictionary.Forms["SC_Trigger_Setup"].Procedures["Add_ListView_Columns"]; }
            }
            /// <summary>
            /// Lazily creates the single wrapper on first read and returns the same object
            /// afterwards.
            /// </summary>
            [CLSCompliant(false)]
            public static AddListViewColumnsProcedure _Instance
            {
                get
                {
                    if (instance == null) { instance = new AddListViewColumnsProcedure(); }
                    return instance;
                }
            }
            /// <summary>
            /// Dictionary created on first read and then reused. It is kept per wrapper, and
            /// because the wrapper is a singleton it is in effect shared by every caller.
            /// </summary>
            public System.Collections.Generic.Dictionary<string, string> UserProperties
            {
                get 
                { 
                    if (userProperties == null) 
                    {
                        userProperties = new System.Collections.Generic.Dictionary<string,string>();
                    }
                    return userProperties;
                }
            }
            /// <summary>
            /// Null until UserProperties is first read.
            /// </summary>
            private System.Collections.Generic.Dictionary<string, string> userProperties = null;
            /// <summary>
            /// documentation is private and only ever set to "" here, so this property always
            /// returns an empty string.
            /// </summary>
            public string Documentation
            {
                get { if (documentation == null) documentation = "";  return documentation; }
            }
            private string documentation = null;
            /// <summary>
            /// Adding a handler registers it with AttachType.Before; removing it calls
            /// RemoveEventHandler without an attach type.
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal
            {
                add { AddEventHandler(value, AttachType.Before); }
                remove { RemoveEventHandler(value); }
            }
            /// <summary>
            /// Same as InvokeBeforeOriginal except that the handler is registered with
            /// AttachType.After.
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal
            {
                add { AddEventHandler(value, AttachType.After); }
                remove { RemoveEventHandler(value); }
            }
            /// <summary>
            /// Carries no typed properties because the procedure has no parameters; only what
            /// ProcedureEventArgs keeps from args is available.
            /// </summary>
            public class InvokeEventArgs : ProcedureEventArgs
            {
                internal InvokeEventArgs(Argument[] args) : 
                        base(args)
                {}
            }
            /// <summary>
            /// Called with the stored delegate; the cast assumes that only InvokeEventHandler
            /// delegates were registered through the events above. The sender passed to the handler
            /// is this singleton wrapper.
            /// </summary>
            protected override void FireInvokeEvent(Argument[] args, Delegate handler)
            {
                InvokeEventHandler e = (InvokeEventHandler)handler;
                e(this, new InvokeEventArgs(args));
            }
            public delegate void InvokeEventHandler(object sender, 
                    InvokeEventArgs e);
            /// <summary>
            /// Calls the script with an empty argument array and InvokeOptions.None; no value comes
            /// back.
            /// </summary>
            public void Invoke()
            {
                Argument[] args = new Argument[] { 
                        };

                WrappedScript.Invoke(args, InvokeOptions.None);
            }
        }
        /// <summary>
        /// Wrapper for the form procedure Delete_Routine, which takes one string, the routine id.
        /// It follows the same singleton and event pattern as the other procedure wrappers in this
        /// form.
        /// </summary>
        public class DeleteRoutineProcedure : ProcedureBase
        {
            private static DeleteRoutineProcedure instance;
            private DeleteRoutineProcedure()
            {
            }
            protected override Script WrappedScript
            {
                get { return root.Dictionary.Forms["SC_Trigger_Setup"].Procedures["Delete_Routine"]; }
            }
            [CLSCompliant(false)]
            public static DeleteRoutineProcedure _Instance
            {
                get
                {
                    if (instance == null) { instance = new DeleteRoutineProcedure(); }
                    return instance;
                }
            }
            public System.Collections.Generic.Dictionary<string, string> UserProperties
            {
                get 
                { 
                    if (userProperties == null) 
                    {
                        userProperties = new System.Collections.Generic.Dictionary<string,string>();
                    }
                    return userProperties;
                }
            }
            private System.Collections.Generic.Dictionary<string, string> userProperties = null;
            public string Documentation
            {
                get { if (documentation == null) documentation = "";  return documentation; }
            }
            private string documentation = null;
            public event InvokeEventHandler InvokeBeforeOriginal
            {
                add { AddEventHandler(value, AttachType.Before); }
                remove { RemoveEventHandler(value); }
            }
            public event InvokeEventHandler InvokeAfterOriginal
            {
                add { AddEventHandler(value, AttachType.After); }
                remove { RemoveEventHandler(value); }
            }
            /// <summary>
            /// The argument positions read in this constructor have to match the order in which
            /// Invoke builds its array; here there is only one argument, at index 0.
            /// </summary>
            public class InvokeEventArgs : ProcedureEventArgs
            {
                private string _IsRoutineId;

                internal InvokeEventArgs(Argument[] args) : 
                        base(args)
                {
                    // Convert.ChangeType to string gives null for a null value, so inParam1 can be
                    // null when the argument holds no value.
                    _IsRoutineId = (string)Convert.ChangeType(args[0].Value, typeof(string));
                }
                public virtual string inParam1
                {
                    get { return _IsRoutineId; }
                }
            }
            protected override void FireInvokeEvent(Argument[] args, Delegate handler)
            {
                InvokeEventHandler e = (InvokeEventHandler)handler;
                e(this, new InvokeEventArgs(args));
            }
            public delegate void InvokeEventHandler(object sender, 
                    InvokeEventArgs e);
            /// <summary>
            /// Wraps the routine id into a single-element array and runs the script. Nothing is
            /// read back, so any change the script makes to the argument does not reach the caller
            /// through this method.
            /// </summary>
            public void Invoke(FieldReadOnly<string> IsRoutineId)
            {
                Argument[] args = new Argument[] { 
                        PrimitiveToArgument<string>(IsRoutineId),};

                WrappedScript.Invoke(args, InvokeOptions.None);
            }
        }
        /// <summary>
        /// Wrapper for the form procedure Delete_Task, which takes a string routine id and two
        /// shorts, an event number and a task number, in that order.
        /// </summary>
        public class DeleteTaskProcedure : ProcedureBase
        {
            private static DeleteTaskProcedure instance;
            private DeleteTaskProcedure()
            {
            }
            protected override Script WrappedScript
            {
                get { return root.Dictionary.Forms["SC_Trigger_Setup"].Procedures["Delete_Task"]; }
            }
            [CLSCompliant(false)]
            public static DeleteTaskProcedure _Instance
            {
                get
                {
                    if (instance == null) { instance = new DeleteTaskProcedure(); }
                    return instance;
                }
            }
            public System.Collections.Generic.Dictionary<string, string> UserProperties
            {
                get 
                { 
                    if (userProperties == null) 
                    {
                        userProperties = new System.Collections.Generic.Dictionary<string,string>();
                    }
                    return userProperties;
                }
            }
            private System.Collections.Generic.Dictionary<string, string> userProperties = null;
            public string Documentation
            {
                get { if (documentation == null) documentation = "";  return documentation; }
            }
            private string documentation = null;
            public event InvokeEventHandler InvokeBeforeOriginal
            {
                add { AddEventHandler(value, AttachType.Before); }
                remove { RemoveEventHandler(value); }
            }
            public event InvokeEventHandler InvokeAfterOriginal
            {
                add { AddEventHandler(value, AttachType.After); }
                remove { RemoveEventHandler(value); }
            }
            public class InvokeEventArgs : ProcedureEventArgs
            {
                private string _IsRoutineId;

                private short _IiEventNumber;

                private short _IiTaskNumber;

                /// <summary>
                /// Unpacks the three arguments by position: index 0 as string, 1 and 2 as short.
                /// Convert.ChangeType throws OverflowException for a numeric value outside -32768
                /// to 32767; for example, an int value of 40000 at index 1 would throw here, before
                /// any handler runs.
                /// </summary>
                internal InvokeEventArgs(Argument[] args) : 
                        base(args)
                {
                    _IsRoutineId = (string)Convert.ChangeType(args[0].Value, typeof(string));
                    _IiEventNumber = (short)Convert.ChangeType(args[1].Value, typeof(short));
                    _IiTaskNumber = (short)Convert.ChangeType(args[2].Value, typeof(short));
                }
                public virtual string inParam1
                {
                    get { return _IsRoutineId; }
                }
                public virtual short inParam2
                {
                    get { return _IiEventNumber; }
                }
                public virtual short inParam3
                {
                    get { return _IiTaskNumber; }
                }
            }
            protected override void FireInvokeEvent(Argument[] args, Delegate handler)
            {
                InvokeEventHandler e = (InvokeEventHandler)handler;
                e(this, new InvokeEventArgs(args));
            }
            public delegate void InvokeEventHandler(object sender, 
                    InvokeEventArgs e);
            /// <summary>
            /// Argument order matters: routine id, event number, task number. Swapping the two
            /// shorts still compiles, but the script would receive the numbers in the wrong slots.
            /// </summary>
            public void Invoke(FieldReadOnly<string> IsRoutineId, 
                    FieldReadOnly<short> IiEventNumber, 
                    FieldReadOnly<short> IiTaskNumber)
            {
                Argument[] args = new Argument[] { 
                        PrimitiveToArgument<string>(IsRoutineId),
                        PrimitiveToArgument<short>(IiEventNumber),
                        PrimitiveToArgument<short>(IiTaskNumber),};

                WrappedScript.Invoke(args, InvokeOptions.None);
            }
        }
        /// <summary>
        /// Wrapper for the form procedure Save_Event, which takes a routine id, an event number and
        /// the SC_Trigger_Events_TEMP table. The table is passed by reference, which the event args
        /// mark as in-out.
        /// </summary>
        public class SaveEventProcedure : ProcedureBase
        {
            private static SaveEventProcedure instance;
            private SaveEventProcedure()
            {
            }
            protected override Script WrappedScript
            {
                get { return root.Dictionary.Forms["SC_Trigger_Setup"].Procedures["Save_Event"]; }
            }
            [CLSCompliant(false)]
            public static SaveEventProcedure _Instance
            {
                get
                {
                    if (instance == null) { instance = new SaveEventProcedure(); }
                    return instance;
                }
            }
            public System.Collections.Generic.Dictionary<string, string> UserProperties
            {
                get 
                { 
                    if (userProperties == null) 
                    {
                        userProperties = new System.Collections.Generic.Dictionary<string,string>();
                    }
                    return userProperties;
                }
            }
            private System.Collections.Generic.Dictionary<string, string> userProperties = null;
            public string Documentation
            {
                get { if (documentation == null) documentation = "";  return documentation; }
            }
            private string documentation = null;
            public event InvokeEventHandler InvokeBeforeOriginal
            {
                add { AddEventHandler(value, AttachType.Before); }
                remove { RemoveEventHandler(value); }
            }
            public event InvokeEventHandler InvokeAfterOriginal
            {
                add { AddEventHandler(value, AttachType.After); }
                remove { RemoveEventHandler(value); }
            }
            public class InvokeEventArgs : ProcedureEventArgs
            {
                private string _IsRoutineId;

                private short _IiEventNumber;

                /// <summary>
                /// Table wrapper built from the reference the script received, not the caller's
                /// original table object.
                /// </summary>
                private ScTriggerEventsTempTable _ScTriggerEventsTemp;

                internal InvokeEventArgs(Argument[] args) : 
                        base(args)
                {
                    _IsRoutineId = (string)Convert.ChangeType(args[0].Value, typeof(string));
                    _IiEventNumber = (short)Convert.ChangeType(args[1].Value, typeof(short));
                    // Builds a new table wrapper by cloning from the table reference at index 2,
                    // through the static ScTriggerEventsTempTable._Instance, so the handler works
                    // with a wrapper around the same table reference the script received, not with
                    // the FormTables copy.
                    _ScTriggerEventsTemp = ScTriggerEventsTempTable._Instance.Clone((TableReferenceValue)args[2].Value);
                }
                public virtual string inParam1
                {
                    get { return _IsRoutineId; }
                }
                public virtual short inParam2
                {
                    get { return _IiEventNumber; }
                }
                public virtual ScTriggerEventsTempTable inoutParam3
                {
                    get { return _ScTriggerEventsTemp; }
                }
            }
            protected override void FireInvokeEvent(Argument[] args, Delegate handler)
            {
                InvokeEventHandler e = (InvokeEventHandler)handler;
                e(this, new InvokeEventArgs(args));
            }
            public delegate void InvokeEventHandler(object sender, 
                    InvokeEventArgs e);
            /// <summary>
            /// The first two values go through PrimitiveToArgument and the table through
            /// Table.ToArgument; the three have to stay in this order to line up with the event
            /// args' indexes 0, 1 and 2.
            /// </summary>
            public void Invoke(FieldReadOnly<string> IsRoutineId, 
                    FieldReadOnly<short> IiEventNumber, 
                    ScTriggerEventsTempTable ScTriggerEventsTemp)
            {
                Argument[] args = new Argument[] { 
                        PrimitiveToArgument<string>(IsRoutineId),
                        PrimitiveToArgument<short>(IiEventNumber),
                        Table.ToArgument(ScTriggerEventsTemp),};

                WrappedScript.Invoke(args, InvokeOptions.None);
            }
        }
        /// <summary>
        /// Wrapper for the form procedure Set_Events_Range. The table comes first here, then the
        /// routine id, which is the reverse of Save_Event's order.
        /// </summary>
        public class SetEventsRangeProcedure : ProcedureBase
        {
            private static SetEventsRangeProcedure instance;
            private SetEventsRangeProcedure()
            {
            }
            protected override Script WrappedScript
            {
                get { return root.Dictionary.Forms["SC_Trigger_Setup"].Procedures["Set_Events_Range"]; }
            }
            [CLSCompliant(false)]
            public static SetEventsRangeProcedure _Instance
            {
                get
                {
                    if (instance == null) { instance = new SetEventsRangeProcedure(); }
                    return instance;
                }
            }
            public System.Collections.Generic.Dictionary<string, string> UserProperties
            {
                get 
                { 
                    if (userProperties == null) 
                    {
                        userProperties = new System.Collections.Generic.Dictionary<string,string>();
                    }
                    return userProperties;
                }
            }
            private System.Collections.Generic.Dictionary<string, string> userProperties = null;
            public string Documentation
            {
                get { if (documentation == null) documentation = "";  return documentation; }
            }
            private string documentation = null;
            public event InvokeEventHandler InvokeBeforeOriginal
            {
                add { AddEventHandler(value, AttachType.Before); }
                remove { RemoveEventHandler(value); }
            }
            public event InvokeEventHandler InvokeAfterOriginal
            {
                add { AddEventHandler(value, AttachType.After); }
                remove { RemoveEventHandler(value); }
            }
            public class InvokeEventArgs : ProcedureEventArgs
            {
                private ScTriggerEventsTable _ScTriggerEvents;

                private string _IsRoutineId;

                internal InvokeEventArgs(Argument[] args) : 
                        base(args)
                {
                    // Index 0 is the SC_Trigger_Events table reference, cloned into a new wrapper
                    // through the static ScTriggerEventsTable._Instance; index 1 is the routine
                    // id.
                    _ScTriggerEvents = ScTriggerEventsTable._Instance.Clone((TableReferenceValue)args[0].Value);
                    _IsRoutineId = (string)Convert.ChangeType(args[1].Value, typeof(string));
                }
                public virtual ScTriggerEventsTable inoutParam1
                {
                    get { return _ScTriggerEvents; }
                }
                public virtual string inParam2
                {
                    get { return _IsRoutineId; }
                }
            }
            protected override void FireInvokeEvent(Argument[] args, Delegate handler)
            {
                InvokeEventHandler e = (InvokeEventHandler)handler;
                e(this, new InvokeEventArgs(args));
            }
            public delegate void InvokeEventHandler(object sender, 
                    InvokeEventArgs e);
            /// <summary>
            /// Builds the array with the table at 0 and the routine id at 1, matching the event
            /// args above.
            /// </summary>
            public void Invoke(ScTriggerEventsTable ScTriggerEvents, 
                    FieldReadOnly<string> IsRoutineId)
            {
                Argument[] args = new Argument[] { 
                        Table.ToArgument(ScTriggerEvents),
                        PrimitiveToArgument<string>(IsRoutineId),};

                WrappedScript.Invoke(args, InvokeOptions.None);
            }
        }
        /// <summary>
        /// Wrapper for the form procedure Set_Tasks_Range: a tasks table, a routine id and an event
        /// number that is marked optional.
        /// </summary>
        public class SetTasksRangeProcedure : ProcedureBase
        {
            private static SetTasksRangeProcedure instance;
            private SetTasksRangeProcedure()
            {
            }
            protected override Script WrappedScript
            {
                get { return root.Dictionary.Forms["SC_Trigger_Setup"].Procedures["Set_Tasks_Range"]; }
            }
            [CLSCompliant(false)]
            public static SetTasksRangeProcedure _Instance
            {
                get
                {
                    if (instance == null) { instance = new SetTasksRangeProcedure(); }
                    return instance;
                }
            }
            public System.Collections.Generic.Dictionary<string, string> UserProperties
            {
                get 
                { 
                    if (userProperties == null) 
                    {
                        userProperties = new System.Collections.Generic.Dictionary<string,string>();
                    }
                    return userProperties;
                }
            }
            private System.Collections.Generic.Dictionary<string, string> userProperties = null;
            public string Documentation
            {
                get { if (documentation == null) documentation = "";  return documentation; }
            }
            private string documentation = null;
            public event InvokeEventHandler InvokeBeforeOriginal
            {
                add { AddEventHandler(value, AttachType.Before); }
                remove { RemoveEventHandler(value); }
            }
            public event InvokeEventHandler InvokeAfterOriginal
            {
                add { AddEventHandler(value, AttachType.After); }
                remove { RemoveEventHandler(value); }
            }
            public class InvokeEventArgs : ProcedureEventArgs
            {
                private ScTriggerTasksTable _ScTriggerTasks;

                private string _IsRoutineId;

                private short _IiEventNumber;

                internal InvokeEventArgs(Argument[] args) : 
                        base(args)
                {
                    // The table reference at index 0 is cloned into a new ScTriggerTasksTable
                    // wrapper; the two values after it are converted to string and short.
                    _ScTriggerTasks = ScTriggerTasksTable._Instance.Clone((TableReferenceValue)args[0].Value);
                    _IsRoutineId = (string)Convert.ChangeType(args[1].Value, typeof(string));
                    _IiEventNumber = (short)Convert.ChangeType(args[2].Value, typeof(short));
                }
                public virtual ScTriggerTasksTable inoutParam1
                {
                    get { return _ScTriggerTasks; }
                }
                public virtual string inParam2
                {
                    get { return _IsRoutineId; }
                }
                /// <summary>
                /// Named as optional to match the [Optional] parameter of Invoke; the constructor
                /// still reads index 2 without checking, so the array is expected to have three
                /// entries.
                /// </summary>
                public virtual short inOptionalParam3
                {
                    get { return _IiEventNumber; }
                }
            }
            protected override void FireInvokeEvent(Argument[] args, Delegate handler)
            {
                InvokeEventHandler e = (InvokeEventHandler)handler;
                e(this, new InvokeEventArgs(args));
            }
            public delegate void InvokeEventHandler(object sender, 
                    InvokeEventArgs e);
            /// <summary>
            /// The third parameter carries System.Runtime.InteropServices.OptionalAttribute, so
            /// callers may omit it, but Invoke still passes whatever it receives through
            /// PrimitiveToArgument as the third element of the array.
            /// </summary>
            public void Invoke(ScTriggerTasksTable ScTriggerTasks, 
                    FieldReadOnly<string> IsRoutineId, 
                    [Optional] FieldReadOnly<short> IiEventNumber)
            {
                Argument[] args = new Argument[] { 
                        Table.ToArgument(ScTriggerTasks),
                        PrimitiveToArgument<string>(IsRoutineId),
                        PrimitiveToArgument<short>(IiEventNumber),};

                WrappedScript.Invoke(args, InvokeOptions.None);
            }
        }
        /// <summary>
        /// Facade for the form's procedures. Each property returns the static singleton of its
        /// wrapper, so every FormProcedures object, including those of proxies created after a
        /// Dispose, hands out the same wrapper instances and their registered event handlers.
        /// </summary>
        public class FormProcedures
        {
            protected internal FormProcedures()
            {
            }
            [OriginalName("Add_ListView_Columns")]
            public AddListViewColumnsProcedure AddListViewColumns { get { return AddListViewColumnsProcedure._Instance; } }
            [OriginalName("Delete_Routine")]
            public DeleteRoutineProcedure DeleteRoutine { get { return DeleteRoutineProcedure._Instance; } }
            [OriginalName("Delete_Task")]
            public DeleteTaskProcedure DeleteTask { get { return DeleteTaskProcedure._Instance; } }
            [OriginalName("Save_Event")]
            public SaveEventProcedure SaveEvent { get { return SaveEventProcedure._Instance; } }
            [OriginalName("Set_Events_Range")]
            public SetEventsRangeProcedure SetEventsRange { get { return SetEventsRangeProcedure._Instance; } }
            [OriginalName("Set_Tasks_Range")]
            public SetTasksRangeProcedure SetTasksRange { get { return SetTasksRangeProcedure._Instance; } }
        }
        /// <summary>
        /// Wrapper for the form function Get_Event_Number, which returns a short event number for a
        /// routine id, a resource type, an event type, a window name and a field name. Like every
        /// function wrapper here, Invoke puts the return value in slot 0 of the array ahead of the
        /// five parameters.
        /// </summary>
        public class GetEventNumberFunction : FunctionBase
        {
            private static GetEventNumberFunction instance;
            private GetEventNumberFunction()
            {
            }
            protected override Script WrappedScript
            {
                get { return root.Dictionary.Forms["SC_Trigger_Setup"].Functions["Get_Event_Number"]; }
            }
            [CLSCompliant(false)]
            public static GetEventNumberFunction _Instance
            {
                get
                {
                    if (instance == null) { instance = new GetEventNumberFunction(); }
                    return instance;
                }
            }
            public System.Collections.Generic.Dictionary<string, string> UserProperties
            {
                get 
                { 
                    if (userProperties == null) 
                    {
                        userProperties = new System.Collections.Generic.Dictionary<string,string>();
                    }
                    return userProperties;
                }
            }
            private System.Collections.Generic.Dictionary<string, string> userProperties = null;
            public string Documentation
            {
                get { if (documentation == null) documentation = "";  return documentation; }
            }
            private string documentation = null;
            public event InvokeEventHandler InvokeBeforeOriginal
            {
                add { AddEventHandler(value, AttachType.Before); }
                remove { RemoveEventHandler(value); }
            }
            public event InvokeEventHandler InvokeAfterOriginal
            {
                add { AddEventHandler(value, AttachType.After); }
                remove { RemoveEventHandler(value); }
            }
            /// <summary>
            /// Here the return value arrives as its own Argument and args[0] is the first
            /// parameter, unlike the array built by Invoke, where slot 0 holds the return field.
            /// </summary>
            public class InvokeEventArgs : FunctionEventArgs
            {
                private short _RiEventNumber;

                private string _IsRoutineId;

                private short _IiResourceType;

                private short _IiEventType;

                private string _IsWindowName;

                private string _IsFieldName;

                internal InvokeEventArgs(Argument[] args, Argument returnValue) : 
                        base(args, returnValue)
                {
                    // The return value is read when the args object is built, so a handler
                    // attached with AttachType.Before sees whatever the return slot held at that
                    // moment.
                    _RiEventNumber = (short)Convert.ChangeType(returnValue.Value, typeof(short));
                    // The five parameters are unpacked by position from 0 to 4, in the same order
                    // as Invoke lists them after the return slot.
                    _IsRoutineId = (string)Convert.ChangeType(args[0].Value, typeof(string));
                    _IiResourceType = (short)Convert.ChangeType(args[1].Value, typeof(short));
                    _IiEventType = (short)Convert.ChangeType(args[2].Value, typeof(short));
                    _IsWindowName = (string)Convert.ChangeType(args[3].Value, typeof(string));
                    _IsFieldName = (string)Convert.ChangeType(args[4].Value, typeof(string));
                }
                public virtual short result
                {
                    get { return _RiEventNumber; }
                    // Setting result writes both the local copy and the return Argument kept by
                    // the base class, so a handler's change is not confined to this event args
                    // object.
                    set { _RiEventNumber = value; _returnValue.Value = value; }
                }
                public virtual string inParam1
                {
                    get { return _IsRoutineId; }
                }
                public virtual short inParam2
                {
                    get { return _IiResourceType; }
                }
                public virtual short inParam3
                {
                    get { return _IiEventType; }
                }
                public virtual string inParam4
                {
                    get { return _IsWindowName; }
                }
                public virtual string inParam5
                {
                    get { return _IsFieldName; }
                }
            }
            /// <summary>
            /// Casts the stored delegate and calls it with args and the separate return Argument.
            /// </summary>
            protected override void FireInvokeEvent(Argument[] args, Argument returnValue, Delegate handler)
            {
                InvokeEventHandler e = (InvokeEventHandler)handler;
                e(this, new InvokeEventArgs(args, returnValue));
            }
            public delegate void InvokeEventHandler(object sender, 
                    InvokeEventArgs e);
            /// <summary>
            /// Sends the return slot first and then the five inputs, runs the script, and reads the
            /// event number back out of slot 0.
            /// </summary>
            public short Invoke(FieldReadOnly<string> IsRoutineId, 
                    FieldReadOnly<short> IiResourceType, 
                    FieldReadOnly<short> IiEventType, 
                    FieldReadOnly<string> IsWindowName, 
                    FieldReadOnly<string> IsFieldName)
            {
                // The return field starts at 0 before the call. The assignment goes through the
                // conversion from short to Field<short>.
                Field<short> RiEventNumber = (short)0;
                Argument[] args = new Argument[] { 
                        PrimitiveToArgument<short>(RiEventNumber),
                        PrimitiveToArgument<string>(IsRoutineId),
                        PrimitiveToArgument<short>(IiResourceType),
                        PrimitiveToArgument<short>(IiEventType),
                        PrimitiveToArgument<string>(IsWindowName),
                        PrimitiveToArgument<string>(IsFieldName),};

                // Runs synchronously with InvokeOptions.None; the return slot is read only after
                // this call comes back.
                WrappedScript.Invoke(args, InvokeOptions.None);

                // If the field is not anchored, the value is copied back from the array slot the
                // script wrote to; an anchored field is returned as it is. Example: the script
                // puts 12 in slot 0, the field is unanchored, so RiEventNumber.Value becomes 12.
                if (!RiEventNumber.IsAnchored)
                    RiEventNumber.Value = (short)args[0].Value;

                // Converts the field back to a plain short for the caller.
                return (short)RiEventNumber;
            }
        }
        /// <summary>
        /// Wrapper for the form function Get_Next_Event_Number: one string routine id in, a short
        /// out, with the same return-slot handling as Get_Event_Number.
        /// </summary>
        public class GetNextEventNumberFunction : FunctionBase
        {
            private static GetNextEventNumberFunction instance;
            private GetNextEventNumberFunction()
            {
            }
            protected override Script WrappedScript
            {
                get { return root.Dictionary.Forms["SC_Trigger_Setup"].Functions["Get_Next_Event_Number"]; }
            }
            [CLSCompliant(false)]
            public static GetNextEventNumberFunction _Instance
            {
                get
                {
                    if (instance == null) { instance = new GetNextEventNumberFunction(); }
                    return instance;
                }
            }
            public System.Collections.Generic.Dictionary<string, string> UserProperties
            {
                get 
                { 
                    if (userProperties == null) 
                    {
                        userProperties = new System.Collections.Generic.Dictionary<string,string>();
                    }
                    return userProperties;
                }
            }
            private System.Collections.Generic.Dictionary<string, string> userProperties = null;
            public string Documentation
            {
                get { if (documentation == null) documentation = "";  return documentation; }
            }
            private string documentation = null;
            public event InvokeEventHandler InvokeBeforeOriginal
            {
                add { AddEventHandler(value, AttachType.Before); }
                remove { RemoveEventHandler(value); }
            }
            public event InvokeEventHandler InvokeAfterOriginal
            {
                add { AddEventHandler(value, AttachType.After); }
                remove { RemoveEventHandler(value); }
            }
            public class InvokeEventArgs : FunctionEventArgs
            {
                private short _RiEventNumber;

                private string _IsRoutineId;

                /// <summary>
                /// The return value comes from returnValue and the routine id from args[0], again
                /// without the return slot in args.
                /// </summary>
                internal InvokeEventArgs(Argument[] args, Argument returnValue) : 
                        base(args, returnValue)
                {
                    _RiEventNumber = (short)Convert.ChangeType(returnValue.Value, typeof(short));
                    _IsRoutineId = (string)Convert.ChangeType(args[0].Value, typeof(string));
                }
                public virtual short result
                {
                    get { return _RiEventNumber; }
                    set { _RiEventNumber = value; _returnValue.Value = value; }
                }
                public virtual string inParam1
                {
                    get { return _IsRoutineId; }
                }
            }
            protected override void FireInvokeEvent(Argument[] args, Argument returnValue, Delegate handler)
            {
                InvokeEventHandler e = (InvokeEventHandler)handler;
                e(this, new InvokeEventArgs(args, returnValue));
            }
            public delegate void InvokeEventHandler(object sender, 
                    InvokeEventArgs e);
            /// <summary>
            /// Builds a two-element array with the return slot at 0 and the routine id at 1, then
            /// reads slot 0 back after the call if the field is not anchored.
            /// </summary>
            public short Invoke(FieldReadOnly<string> IsRoutineId)
            {
                Field<short> RiEventNumber = (short)0;
                Argument[] args = new Argument[] { 
                        PrimitiveToArgument<short>(RiEventNumber),
                        PrimitiveToArgument<string>(IsRoutineId),};

                WrappedScript.Invoke(args, InvokeOptions.None);

                if (!RiEventNumber.IsAnchored)
                    RiEventNumber.Value = (short)args[0].Value;

                return (short)RiEventNumber;
            }
        }
        /// <summary>
        /// Wrapper for the form function Get_Next_Task_Number, which takes a routine id and an
        /// event number and returns a short task number.
        /// </summary>
        public class GetNextTaskNumberFunction : FunctionBase
        {
            private static GetNextTaskNumberFunction instance;
            private GetNextTaskNumberFunction()
            {
            }
            protected override Script WrappedScript
            {
                get { return root.Dictionary.Forms["SC_Trigger_Setup"].Functions["Get_Next_Task_Number"]; }
            }
            [CLSCompliant(false)]
            public static GetNextTaskNumberFunction _Instance
            {
                get
                {
                    if (instance == null) { instance = new GetNextTaskNumberFunction(); }
                    return instance;
                }
            }
            public System.Collections.Generic.Dictionary<string, string> UserProperties
            {
                get 
                { 
                    if (userProperties == null) 
                    {
                        userProperties = new System.Collections.Generic.Dictionary<string,string>();
                    }
                    return userProperties;
                }
            }
            private System.Collections.Generic.Dictionary<string, string> userProperties = null;
            public string Documentation
            {
                get { if (documentation == null) documentation = "";  return documentation; }
            }
            private string documentation = null;
            public event InvokeEventHandler InvokeBeforeOriginal
            {
                add { AddEventHandler(value, AttachType.Before); }
                remove { RemoveEventHandler(value); }
            }
            public event InvokeEventHandler InvokeAfterOriginal
            {
                add { AddEventHandler(value, AttachType.After); }
                remove { RemoveEventHandler(value); }
            }
            public class InvokeEventArgs : FunctionEventArgs
            {
                private short _RiTaskNumber;

                private string _IsRoutineId;

                private short _IiEventNumber;

                /// <summary>
                /// Reads the return value from returnValue, then the routine id and event number
                /// from indexes 0 and 1; a numeric value out of short range at index 1 makes
                /// Convert.ChangeType throw.
                /// </summary>
                internal InvokeEventArgs(Argument[] args, Argument returnValue) : 
                        base(args, returnValue)
                {
                    _RiTaskNumber = (short)Convert.ChangeType(returnValue.Value, typeof(short));
                    _IsRoutineId = (string)Convert.ChangeType(args[0].Value, typeof(string));
                    _IiEventNumber = (short)Convert.ChangeType(args[1].Value, typeof(short));
                }
                public virtual short result
                {
                    get { return _RiTaskNumber; }
                    set { _RiTaskNumber = value; _returnValue.Value = value; }
                }
                public virtual string inParam1
                {
                    get { return _IsRoutineId; }
                }
                public virtual short inParam2
                {
                    get { return _IiEventNumber; }
                }
            }
            protected override void FireInvokeEvent(Argument[] args, Argument returnValue, Delegate handler)
            {
                InvokeEventHandler e = (InvokeEventHandler)handler;
                e(this, new InvokeEventArgs(args, returnValue));
            }
            public delegate void InvokeEventHandler(object sender, 
                    InvokeEventArgs e);
            /// <summary>
            /// Return slot first, then the routine id and event number; the task number is read
            /// back from slot 0 after the script runs.
            /// </summary>
            public short Invoke(FieldReadOnly<string> IsRoutineId, 
                    FieldReadOnly<short> IiEventNumber)
            {
                Field<short> RiTaskNumber = (short)0;
                Argument[] args = new Argument[] { 
                        PrimitiveToArgument<short>(RiTaskNumber),
                        PrimitiveToArgument<string>(IsRoutineId),
                        PrimitiveToArgument<short>(IiEventNumber),};

                WrappedScript.Invoke(args, InvokeOptions.None);

                if (!RiTaskNumber.IsAnchored)
                    RiTaskNumber.Value = (short)args[0].Value;

                return (short)RiTaskNumber;
            }
        }
        /// <summary>
        /// Wrapper for the form function Get_Next_Temp_Event_Number. It is the only function here
        /// that takes a table and returns an int rather than a short.
        /// </summary>
        public class GetNextTempEventNumberFunction : FunctionBase
        {
            private static GetNextTempEventNumberFunction instance;
            private GetNextTempEventNumberFunction()
            {
            }
            protected override Script WrappedScript
            {
                get { return root.Dictionary.Forms["SC_Trigger_Setup"].Functions["Get_Next_Temp_Event_Number"]; }
            }
            [CLSCompliant(false)]
            public static GetNextTempEventNumberFunction _Instance
            {
                get
                {
                    if (instance == null) { instance = new GetNextTempEventNumberFunction(); }
                    return instance;
                }
            }
            public System.Collections.Generic.Dictionary<string, string> UserProperties
            {
                get 
                { 
                    if (userProperties == null) 
                    {
                        userProperties = new System.Collections.Generic.Dictionary<string,string>();
                    }
                    return userProperties;
                }
            }
            private System.Collections.Generic.Dictionary<string, string> userProperties = null;
            public string Documentation
            {
                get { if (documentation == null) documentation = "";  return documentation; }
            }
            private string documentation = null;
            public event InvokeEventHandler InvokeBeforeOriginal
            {
                add { AddEventHandler(value, AttachType.Before); }
                remove { RemoveEventHandler(value); }
            }
            public event InvokeEventHandler InvokeAfterOriginal
            {
                add { AddEventHandler(value, AttachType.After); }
                remove { RemoveEventHandler(value); }
            }
            public class InvokeEventArgs : FunctionEventArgs
            {
                /// <summary>
                /// Typed int, not short like the other event and task numbers in this form.
                /// </summary>
                private int _RlLineItem;

                private ScTriggerEventsTempTable _ScTriggerEventsTemp;

                internal InvokeEventArgs(Argument[] args, Argument returnValue) : 
                        base(args, returnValue)
                {
                    _RlLineItem = (int)Convert.ChangeType(returnValue.Value, typeof(int));
                    // The SC_Trigger_Events_TEMP reference at index 0 is cloned into a new wrapper
                    // through the static ScTriggerEventsTempTable._Instance.
                    _ScTriggerEventsTemp = ScTriggerEventsTempTable._Instance.Clone((TableReferenceValue)args[0].Value);
                }
                /// <summary>
                /// Setting this writes both the local int and the base class's return Argument.
                /// </summary>
                public virtual int result
                {
                    get { return _RlLineItem; }
                    set { _RlLineItem = value; _returnValue.Value = value; }
                }
                public virtual ScTriggerEventsTempTable inoutParam1
                {
                    get { return _ScTriggerEventsTemp; }
                }
            }
            protected override void FireInvokeEvent(Argument[] args, Argument returnValue, Delegate handler)
            {
                InvokeEventHandler e = (InvokeEventHandler)handler;
                e(this, new InvokeEventArgs(args, returnValue));
            }
            public delegate void InvokeEventHandler(object sender, 
                    InvokeEventArgs e);
            /// <summary>
            /// Passes the return slot and the table and reads an int back; the result comes from
            /// the script, and nothing in this wrapper counts the table's rows.
            /// </summary>
            public int Invoke(ScTriggerEventsTempTable ScTriggerEventsTemp)
            {
                // The explicit (Field<int>) cast converts 0 into the return field; the slot starts
                // at 0 before the call.
                Field<int> RlLineItem = (Field<int>)0;
                Argument[] args = new Argument[] { 
                        PrimitiveToArgument<int>(RlLineItem),
                        Table.ToArgument(ScTriggerEventsTemp),};

                WrappedScript.Invoke(args, InvokeOptions.None);

                // Same read-back rule as the short-valued functions, but the direct cast from slot
                // 0 expects an int value.
                if (!RlLineItem.IsAnchored)
                    RlLineItem.Value = (int)args[0].Value;

                return (int)RlLineItem;
            }
        }
        /// <summary>
        /// Wrapper for the form function Tasks_Exist_For_Event, which takes a routine id and an
        /// event number and returns a bool.
        /// </summary>
        public class TasksExistForEventFunction : FunctionBase
        {
            private static TasksExistForEventFunction instance;
            private TasksExistForEventFunction()
            {
            }
            protected override Script WrappedScript
            {
                get { return root.Dictionary.Forms["SC_Trigger_Setup"].Functions["Tasks_Exist_For_Event"]; }
            }
            [CLSCompliant(false)]
            public static TasksExistForEventFunction _Instance
            {
                get
                {
                    if (instance == null) { instance = new TasksExistForEventFunction(); }
                    return instance;
                }
            }
            public System.Collections.Generic.Dictionary<string, string> UserProperties
            {
                get 
                { 
                    if (userProperties == null) 
                    {
                        userProperties = new System.Collections.Generic.Dictionary<string,string>();
                    }
                    return userProperties;
                }
            }
            private System.Collections.Generic.Dictionary<string, string> userProperties = null;
            public string Documentation
            {
                get { if (documentation == null) documentation = "";  return documentation; }
            }
            private string documentation = null;
            public event InvokeEventHandler InvokeBeforeOriginal
            {
                add { AddEventHandler(value, AttachType.Before); }
                remove { RemoveEventHandler(value); }
            }
            public event InvokeEventHandler InvokeAfterOriginal
            {
                add { AddEventHandler(value, AttachType.After); }
                remove { RemoveEventHandler(value); }
            }
            public class InvokeEventArgs : FunctionEventArgs
            {
                private bool _RbTasksExist;

                private string _IsRoutineId;

                private short _IiEventNumber;

                internal InvokeEventArgs(Argument[] args, Argument returnValue) : 
                        base(args, returnValue)
                {
                    // The bool return value is converted from returnValue; the two inputs come
                    // from args[0] and args[1].
                    _RbTasksExist = (bool)Convert.ChangeType(returnValue.Value, typeof(bool));
                    _IsRoutineId = (string)Convert.ChangeType(args[0].Value, typeof(string));
                    _IiEventNumber = (short)Convert.ChangeType(args[1].Value, typeof(short));
                }
                public virtual bool result
                {
                    get { return _RbTasksExist; }
                    set { _RbTasksExist = value; _returnValue.Value = value; }
                }
                public virtual string inParam1
                {
                    get { return _IsRoutineId; }
                }
                public virtual short inParam2
                {
                    get { return _IiEventNumber; }
                }
            }
            protected override void FireInvokeEvent(Argument[] args, Argument returnValue, Delegate handler)
            {
                InvokeEventHandler e = (InvokeEventHandler)handler;
                e(this, new InvokeEventArgs(args, returnValue));
            }
            public delegate void InvokeEventHandler(object sender, 
                    InvokeEventArgs e);
            public bool Invoke(FieldReadOnly<string> IsRoutineId, 
                    FieldReadOnly<short> IiEventNumber)
            {
                // The return field starts as false, so false is the starting value of slot 0
                // before the script runs.
                Field<bool> RbTasksExist = (Field<bool>)false;
                Argument[] args = new Argument[] { 
                        PrimitiveToArgument<bool>(RbTasksExist),
                        PrimitiveToArgument<string>(IsRoutineId),
                        PrimitiveToArgument<short>(IiEventNumber),};

                WrappedScript.Invoke(args, InvokeOptions.None);

                // Copies the script's answer back from slot 0 unless the field is anchored; the
                // direct cast expects a bool value there.
                if (!RbTasksExist.IsAnchored)
                    RbTasksExist.Value = (bool)args[0].Value;

                return (bool)RbTasksExist;
            }
        }
        /// <summary>
        /// Facade for the form's functions. Like FormProcedures, every property returns a static
        /// singleton, so all proxies share the same function wrappers and their handlers.
        /// </summary>
        public class FormFunctions
        {
            protected internal FormFunctions()
            {
            }
            [OriginalName("Get_Event_Number")]
            public GetEventNumberFunction GetEventNumber { get { return GetEventNumberFunction._Instance; } }
            [OriginalName("Get_Next_Event_Number")]
            public GetNextEventNumberFunction GetNextEventNumber { get { return GetNextEventNumberFunction._Instance; } }
            [OriginalName("Get_Next_Task_Number")]
            public GetNextTaskNumberFunction GetNextTaskNumber { get { return GetNextTaskNumberFunction._Instance; } }
            [OriginalName("Get_Next_Temp_Event_Number")]
            public GetNextTempEventNumberFunction GetNextTempEventNumber { get { return GetNextTempEventNumberFunction._Instance; } }
            [OriginalName("Tasks_Exist_For_Event")]
            public TasksExistForEventFunction TasksExistForEvent { get { return TasksExistForEventFunction._Instance; } }
        }
        /// <summary>
        /// Lazily creates one wrapper per form table, each built with the form name
        /// SC_Trigger_Setup. Unlike the procedure and function singletons, these wrappers belong to
        /// this FormTables object, so a new proxy made after Dispose starts with new, uncreated
        /// table wrappers.
        /// </summary>
        public class FormTables
        {
            private ScTableListTable _ScTableList;
            private ScTableFieldsListTable _ScTableFieldsList;
            private ScMapHdrTable _ScMapHdr;
            private ScFormListTable _ScFormList;
            private ScProductListTable _ScProductList;
            private ScProductSeriesListTable _ScProductSeriesList;
            private ScScriptHistoryTempTable _ScScriptHistoryTemp;
            private ScTriggerEventsTable _ScTriggerEvents;
            private ScTriggerEventsTempTable _ScTriggerEventsTemp;
            private ScTriggerTasksTable _ScTriggerTasks;
            private ScTriggerTable _ScTrigger;
            protected internal FormTables()
            {
            }
            /// <summary>
            /// Each table property follows the same rule: null-check, construct with the form name,
            /// cache, then return the same object on later reads.
            /// </summary>
            [OriginalName("SC_Table_List")]
            public ScTableListTable ScTableList
            {
                get
                {
                    if (_ScTableList == null)
                        _ScTableList = new ScTableListTable("SC_Trigger_Setup");
                    return _ScTableList;
                }
            }
            [OriginalName("SC_Table_Fields_List")]
            public ScTableFieldsListTable ScTableFieldsList
            {
                get
                {
                    if (_ScTableFieldsList == null)
                        _ScTableFieldsList = new ScTableFieldsListTable("SC_Trigger_Setup");
                    return _ScTableFieldsList;
                }
            }
            [OriginalName("SC_Map_HDR")]
            public ScMapHdrTable ScMapHdr
            {
                get
                {
                    if (_ScMapHdr == null)
                        _ScMapHdr = new ScMapHdrTable("SC_Trigger_Setup");
                    return _ScMapHdr;
                }
            }
            [OriginalName("SC_Form_List")]
            public ScFormListTable ScFormList
            {
                get
                {
                    if (_ScFormList == null)
                        _ScFormList = new ScFormListTable("SC_Trigger_Setup");
                    return _ScFormList;
                }
            }
            [OriginalName("SC_Product_List")]
            public ScProductListTable ScProductList
            {
                get
                {
                    if (_ScProductList == null)
                        _ScProductList = new ScProductListTable("SC_Trigger_Setup");
                    return _ScProductList;
                }
            }
            [OriginalName("SC_Product_Series_List")]
            public ScProductSeriesListTable ScProductSeriesList
            {
                get
                {
                    if (_ScProductSeriesList == null)
                        _ScProductSeriesList = new ScProductSeriesListTable("SC_Trigger_Setup");
                    return _ScProductSeriesList;
                }
            }
            [OriginalName("SC_Script_History_TEMP")]
            public ScScriptHistoryTempTable ScScriptHistoryTemp
            {
                get
                {
                    if (_ScScriptHistoryTemp == null)
                        _ScScriptHistoryTemp = new ScScriptHistoryTempTable("SC_Trigger_Setup");
                    return _ScScriptHistoryTemp;
                }
            }
            /// <summary>
            /// This SC_Trigger_Events wrapper belongs to FormTables and is a separate object from
            /// the wrappers that Set_Events_Range's event args clone from the static _Instance.
            /// </summary>
            [OriginalName("SC_Trigger_Events")]
            public ScTriggerEventsTable ScTriggerEvents
            {
                get
                {
                    if (_ScTriggerEvents == null)
                        _ScTriggerEvents = new ScTriggerEventsTable("SC_Trigger_Setup");
                    return _ScTriggerEvents;
                }
            }
            /// <summary>
            /// Cached per FormTables object; Save_Event and Get_Next_Temp_Event_Number receive this
            /// table through Table.ToArgument when callers pass it to their Invoke methods.
            /// </summary>
            [OriginalName("SC_Trigger_Events_TEMP")]
            public ScTriggerEventsTempTable ScTriggerEventsTemp
            {
                get
                {
                    if (_ScTriggerEventsTemp == null)
                        _ScTriggerEventsTemp = new ScTriggerEventsTempTable("SC_Trigger_Setup");
                    return _ScTriggerEventsTemp;
                }
            }
            /// <summary>
            /// Per-form wrapper of SC_Trigger_Tasks; Set_Tasks_Range takes a table of this type as
            /// its first argument.
            /// </summary>
            [OriginalName("SC_Trigger_Tasks")]
            public ScTriggerTasksTable ScTriggerTasks
            {
                get
                {
                    if (_ScTriggerTasks == null)
                        _ScTriggerTasks = new ScTriggerTasksTable("SC_Trigger_Setup");
                    return _ScTriggerTasks;
                }
            }
            [OriginalName("SC_Trigger")]
            public ScTriggerTable ScTrigger
            {
                get
                {
                    if (_ScTrigger == null)
                        _ScTrigger = new ScTriggerTable("SC_Trigger_Setup");
                    return _ScTrigger;
                }
            }
        }
        /// <summary>
        /// Declares no commands; Commands on the proxy always returns an object of this class with
        /// no members of its own.
        /// </summary>
        public class FormCommands
        {
            protected internal FormCommands()
            {
            }
        }
    }
}
