/*
 * Wraps the Dexterity form "SC_Open_Dummy" for .NET code through the Bridge. A lazily created
 * singleton form proxy hands out a cached window proxy, whose properties look up each window field
 * by name on every read. It also exposes a singleton wrapper for the form's "OpenDotNetForm"
 * procedure, which passes one short argument and lets handlers run before or after the script.
 * Disposing removes the form from the dictionary's form collection and clears the singleton, so
 * the next Instance read builds a new proxy. Every lookup uses string names that must match the
 * dictionary's resource names exactly.
 */
using System;
using System.Collections.Generic;
using Dynamics = Microsoft.Dexterity.Applications.Dynamics;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications {
  namespace PelroTecDictionary {
    
    [OriginalNameAttribute("SC_Open_Dummy")]
    public class ScOpenDummyForm: FormProxy, IDisposable {
      
      /// <summary>
      /// Set on the first read of Instance and reset to null by Dispose, so at most one live proxy
      /// is handed out between disposals.
      /// </summary>
      private static ScOpenDummyForm instance;
      
      /// <summary>
      /// Guards Dispose so the form is removed from the collection only once per proxy object.
      /// </summary>
      private bool disposed = false;
      
      #region Dispose
      /// <summary>
      /// There is no finalizer, so this is the path that passes true and actually runs cleanup.
      /// </summary>
      public void Dispose () {
        Dispose(true);
      }
      
      protected virtual void Dispose (bool managedResources) {
        // A false argument returns at once, so nothing is removed from the collection.
        if( !managedResources ) {
          return;
        }
        // A second call on the same object skips the removal, because the flag is already true.
        if ( !Disposed_ ) {
          // Looks the form up by name again and removes that object from the dictionary's form
          // collection.
          root.Dictionary.Forms.Remove(root.Dictionary.Forms["SC_Open_Dummy"]);
          Disposed_ = true;
          // Clearing the static field lets Instance construct a new proxy later; code still
          // holding this object keeps a disposed proxy.
          ScOpenDummyForm.instance = null;
        }
      }
      #endregion
      
      #region Static procedures
      #endregion
      
      #region Static functions
      #endregion
      
      #region Events
      #endregion
      
      #region Misc
      [OriginalNameAttribute("Dummy Opener")]
      public class DummyOpenerWindow: WindowProxy {
        
        /// <summary>
        /// Binds the proxy to the "Dummy Opener" window of the form. The constructor is protected
        /// internal, and the outer form's DummyOpener property creates and caches the instance.
        /// </summary>
        protected internal DummyOpenerWindow() : 
            base(root.Dictionary.Forms["SC_Open_Dummy"].Windows["Dummy Opener"]) {
        }
        
        #region Fields
        /// <summary>
        /// Like each field property below, this looks the field up again on every read, with no
        /// caching. It then casts the result to FieldWithEvents of the field's value type, and the
        /// cast throws if that type doesn't match.
        /// </summary>
        [OriginalNameAttribute("(L) FormToOpen")]
        public FieldWithEvents<string> LocalFormToOpen {
          get {
            return ((FieldWithEvents<string>)(root.Dictionary.Forms["SC_Open_Dummy"].Windows["Dummy Opener"].Fields["(L) FormToOpen"]));
          }
        }
        
        [OriginalNameAttribute("(L) ColumnToAdd")]
        public FieldWithEvents<string> LocalColumnToAdd {
          get {
            return ((FieldWithEvents<string>)(root.Dictionary.Forms["SC_Open_Dummy"].Windows["Dummy Opener"].Fields["(L) ColumnToAdd"]));
          }
        }
        
        /// <summary>
        /// Exposed as an int field, unlike the short-typed fields further down, so the generic
        /// argument must stay int.
        /// </summary>
        [OriginalNameAttribute("(L) ODBCDataSource")]
        public FieldWithEvents<int> LocalOdbcDataSource {
          get {
            return ((FieldWithEvents<int>)(root.Dictionary.Forms["SC_Open_Dummy"].Windows["Dummy Opener"].Fields["(L) ODBCDataSource"]));
          }
        }
        
        [OriginalNameAttribute("(L) ODBCID")]
        public FieldWithEvents<int> LocalOdbcid {
          get {
            return ((FieldWithEvents<int>)(root.Dictionary.Forms["SC_Open_Dummy"].Windows["Dummy Opener"].Fields["(L) ODBCID"]));
          }
        }
        
        /// <summary>
        /// Typed as short, so values written through it must fit in 16 bits.
        /// </summary>
        [OriginalNameAttribute("(L) SmartListDictID")]
        public FieldWithEvents<short> LocalSmartListDictId {
          get {
            return ((FieldWithEvents<short>)(root.Dictionary.Forms["SC_Open_Dummy"].Windows["Dummy Opener"].Fields["(L) SmartListDictID"]));
          }
        }
        
        [OriginalNameAttribute("(L) SmartListID")]
        public FieldWithEvents<int> LocalSmartListId {
          get {
            return ((FieldWithEvents<int>)(root.Dictionary.Forms["SC_Open_Dummy"].Windows["Dummy Opener"].Fields["(L) SmartListID"]));
          }
        }
        
        [OriginalNameAttribute("(L) SourceDescription")]
        public FieldWithEvents<string> LocalSourceDescription {
          get {
            return ((FieldWithEvents<string>)(root.Dictionary.Forms["SC_Open_Dummy"].Windows["Dummy Opener"].Fields["(L) SourceDescription"]));
          }
        }
        
        [OriginalNameAttribute("(L) SourceType")]
        public FieldWithEvents<short> LocalSourceType {
          get {
            return ((FieldWithEvents<short>)(root.Dictionary.Forms["SC_Open_Dummy"].Windows["Dummy Opener"].Fields["(L) SourceType"]));
          }
        }
        
        [OriginalNameAttribute("(L) SQLScript")]
        public FieldWithEvents<string> LocalSqlScript {
          get {
            return ((FieldWithEvents<string>)(root.Dictionary.Forms["SC_Open_Dummy"].Windows["Dummy Opener"].Fields["(L) SQLScript"]));
          }
        }
        
        /// <summary>
        /// The only bool-typed field on the window.
        /// </summary>
        [OriginalNameAttribute("PelroTec Testing")]
        public FieldWithEvents<bool> PelroTecTesting {
          get {
            return ((FieldWithEvents<bool>)(root.Dictionary.Forms["SC_Open_Dummy"].Windows["Dummy Opener"].Fields["PelroTec Testing"]));
          }
        }
        
        [OriginalNameAttribute("PelroTec Map ID")]
        public FieldWithEvents<string> PelroTecMapId {
          get {
            return ((FieldWithEvents<string>)(root.Dictionary.Forms["SC_Open_Dummy"].Windows["Dummy Opener"].Fields["PelroTec Map ID"]));
          }
        }
        
        [OriginalNameAttribute("(L) SmartListOpenCommand")]
        public FieldWithEvents<short> LocalSmartListOpenCommand {
          get {
            return ((FieldWithEvents<short>)(root.Dictionary.Forms["SC_Open_Dummy"].Windows["Dummy Opener"].Fields["(L) SmartListOpenCommand"]));
          }
        }
        
        [OriginalNameAttribute("(L) Node Name")]
        public FieldWithEvents<string> LocalNodeName {
          get {
            return ((FieldWithEvents<string>)(root.Dictionary.Forms["SC_Open_Dummy"].Windows["Dummy Opener"].Fields["(L) Node Name"]));
          }
        }
        #endregion
        
        #region Records
        #endregion
        
        #region Controls
        #endregion
      }
      
      /// <summary>
      /// Protected, so outside code reaches the form through Instance, which makes one on the first
      /// call.
      /// </summary>
      protected ScOpenDummyForm() : 
          base(root.Dictionary.Forms["SC_Open_Dummy"]) {
      }
      
      /// <summary>
      /// Creates the proxy on first use and returns the same object until Dispose clears the static
      /// field.
      /// </summary>
      internal static ScOpenDummyForm Instance {
        get {
          if ((ScOpenDummyForm.instance == null)) {
            ScOpenDummyForm.instance = new ScOpenDummyForm();
          }
          return ScOpenDummyForm.instance;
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
      
      /// <summary>
      /// These four containers are built with each form proxy and hold no state of their own.
      /// </summary>
      private ScOpenDummyForm.FormProcedures procedures = new ScOpenDummyForm.FormProcedures();
      
      private ScOpenDummyForm.FormFunctions functions = new ScOpenDummyForm.FormFunctions();
      
      private ScOpenDummyForm.FormTables tables = new ScOpenDummyForm.FormTables();
      
      private ScOpenDummyForm.FormCommands commands = new ScOpenDummyForm.FormCommands();
      
      /// <summary>
      /// Filled on the first read of DummyOpener and kept for the life of this form proxy; Dispose
      /// does not reset it.
      /// </summary>
      private ScOpenDummyForm.DummyOpenerWindow _DummyOpener = null;
      
      [OriginalNameAttribute("Dummy Opener")]
      public ScOpenDummyForm.DummyOpenerWindow DummyOpener {
        get {
          if ((_DummyOpener == null)) {
            _DummyOpener = new ScOpenDummyForm.DummyOpenerWindow();
          }
          return _DummyOpener;
        }
      }
      
      public FormProcedures Procedures {
        get {
          return this.procedures;
        }
      }
      
      public FormFunctions Functions {
        get {
          return this.functions;
        }
      }
      
      public FormTables Tables {
        get {
          return this.tables;
        }
      }
      
      public FormCommands Commands {
        get {
          return this.commands;
        }
      }
      
      /// <summary>
      /// Has its own static singleton, separate from the form's, so disposing the form does not
      /// clear it.
      /// </summary>
      public class OpenDotNetFormProcedure: ProcedureBase {
        
        private static OpenDotNetFormProcedure instance;
        
        private OpenDotNetFormProcedure() {
        }
        
        /// <summary>
        /// Resolves the script by name on each access, so it follows whatever form object the
        /// dictionary holds at that moment.
        /// </summary>
        protected override Script WrappedScript {
          get {
            return root.Dictionary.Forms["SC_Open_Dummy"].Procedures["OpenDotNetForm"];
          }
        }
        
        /// <summary>
        /// Builds the single instance on first access; every caller after that gets the same
        /// object.
        /// </summary>
        [CLSCompliant(false)]
        public static OpenDotNetFormProcedure _Instance {
          get {
            if ((OpenDotNetFormProcedure.instance == null)) {
              OpenDotNetFormProcedure.instance = new OpenDotNetFormProcedure();
            }
            return OpenDotNetFormProcedure.instance;
          }
        }
        
        #region Events
        private Dictionary<string, string> userProperties;

        private string documentation;
        
        /// <summary>
        /// Handlers added here are registered to run before the original script; removal goes
        /// through the same RemoveEventHandler whichever way they were attached.
        /// </summary>
        public event InvokeEventHandler InvokeBeforeOriginal {
          add {
            this.AddEventHandler(value, AttachType.Before);
          }
          remove {
            this.RemoveEventHandler(value);
          }
        }
        
        /// <summary>
        /// Registers handlers to run after the original script has executed.
        /// </summary>
        public event InvokeEventHandler InvokeAfterOriginal {
          add {
            this.AddEventHandler(value, AttachType.After);
          }
          remove {
            this.RemoveEventHandler(value);
          }
        }

        /// <summary>
        /// Starts empty on the first read and is kept afterwards, so the same dictionary is always
        /// returned.
        /// </summary>
        public Dictionary<string, string> UserProperties
        {
            get
            {
                if (this.userProperties == null)
                {
                    this.userProperties = new System.Collections.Generic.Dictionary<string, string>();
                }

                return this.userProperties;
            }
        }

        /// <summary>
        /// A null backing field is replaced with an empty string on first read, so callers never
        /// get null.
        /// </summary>
        public string Documentation
        {
            get
            {
                if (this.documentation == null)
                {
                    this.documentation = "";
                }

                return this.documentation;
            }
        }

        /// <summary>
        /// The base class calls this with each registered delegate. The cast assumes only
        /// InvokeEventHandler delegates were attached, which the two events above ensure.
        /// </summary>
        protected override void FireInvokeEvent(Bridge.Argument[] args, Delegate handler) {
          InvokeEventHandler handler_ = ((InvokeEventHandler)(handler));
          handler_(this, new InvokeEventArgs(args));
        }
        
        public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
        #endregion
        
        #region Methods
        /// <summary>
        /// Packs the single short field into a one-element argument array and runs the script with
        /// no special invoke options.
        /// </summary>
        public void Invoke(FieldReadOnly<short> IiFormToOpen) {
          Argument[] args = new Argument[1];
          args[0] = PrimitiveToArgument<short>(IiFormToOpen);
          WrappedScript.Invoke(args, InvokeOptions.None);
        }
        
        #region Event parameters
        public class InvokeEventArgs: ProcedureEventArgs {
          
          private short _IiFormToOpen;
          
          internal InvokeEventArgs(Bridge.Argument[] args) : 
              base(args) {
            // Convert.ChangeType turns the boxed argument into a short. A value outside the short
            // range, for example an Int32 of 40000, throws OverflowException here.
            this._IiFormToOpen = ((short)(Convert.ChangeType(args[0].Value, typeof(short))));
          }
          
          /// <summary>
          /// Returns the converted value cached at construction, not a live read of the argument.
          /// </summary>
          public virtual short inParam1 {
            get {
              return this._IiFormToOpen;
            }
          }
        }
        #endregion
        #endregion
      }
      
      public class FormProcedures {
        
        protected internal FormProcedures() {
        }
        
        /// <summary>
        /// Every FormProcedures object returns the same shared procedure singleton, so handlers
        /// attached through one form proxy stay attached through any later one.
        /// </summary>
        [OriginalNameAttribute("OpenDotNetForm")]
        public OpenDotNetFormProcedure OpenDotNetForm {
          get {
            return OpenDotNetFormProcedure._Instance;
          }
        }
      }
      
      /// <summary>
      /// Contains no members, since the form defines no functions; FormTables and FormCommands
      /// below are just as empty.
      /// </summary>
      public class FormFunctions {
        
        protected internal FormFunctions() {
        }
      }
      
      public class FormTables {
        
        protected internal FormTables() {
        }
      }
      
      public class FormCommands {
        
        protected internal FormCommands() {
        }
      }
      #endregion
    }
  }
}
