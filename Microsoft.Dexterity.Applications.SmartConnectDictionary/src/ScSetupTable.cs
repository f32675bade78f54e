using System;
using System.Collections.Generic;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
  /// <summary>
  /// Typed proxy over the SC_Setup dictionary table; with no form name it binds to the global
  /// table, otherwise to the copy owned by the named form.
  /// </summary>
  public class ScSetupTable : TableProxy {
    private string formName;
    private static ScSetupTable instance = null;
    private Table wrappedTable = null;
    /// <summary>
    /// The copy is built with the private constructor, so it has no form name and relies on the
    /// cloned table already being set; its own lazy lookup never runs.
    /// </summary>
    public ScSetupTable Clone() {
      ScSetupTable copy = new ScSetupTable();
      copy.wrappedTable = this.WrappedTable.Clone();
      return copy;
    }
    /// <summary>
    /// Same as Clone(), but the wrapped table is cloned from the given table reference instead of
    /// being a plain copy.
    /// </summary>
    public ScSetupTable Clone(TableReferenceValue arg) {
      ScSetupTable copy = new ScSetupTable();
      copy.wrappedTable = this.WrappedTable.Clone(arg);
      return copy;
    }
    /// <summary>
    /// Binds this proxy to a form-scoped table; the form name is kept and resolved only on first
    /// access, so an unknown form fails then, not here.
    /// </summary>
    internal ScSetupTable(string formName) {
      this.formName = formName;
    }
    ScSetupTable() {}
    protected override Table WrappedTable {
      get {
        // The lookup runs once and is cached; every later field access reuses the same table
        // object and its current record buffer.
        if (this.wrappedTable == null) {
          // A null form name means the global dictionary table, which is how the shared instance
          // and clones resolve.
          if (this.formName == null)
            this.wrappedTable = root.Dictionary.Tables["SC_Setup"];
          else
            this.wrappedTable = root.Dictionary.Forms[this.formName].Tables["SC_Setup"];
        }
        return this.wrappedTable;
      }
    }
    /// <summary>
    /// Gets the shared instance of <see cref="ScSetupTable">ScSetupTable</see>.
    /// </summary>
    [CLSCompliant(false)]
    public static ScSetupTable _Instance {
      get {
        // Lazy creation without locking, so two threads reaching this at once may each build an
        // instance; only one is kept.
        if (instance == null)
          instance = new ScSetupTable();
        return instance;
      }
    }
    /// <summary>
    /// Accesses the Dictionary ID field.
    /// </summary>
    [OriginalName("Dictionary ID")]
    public FieldReadWrite<System.Int16> DictionaryId {
      get {
        // The cast type must match the dictionary field's storage type; a field name or type that
        // differs from the dictionary fails only at run time.
        return (FieldReadWrite<System.Int16>)this.WrappedTable.Fields["Dictionary ID"];
      }
    }
    /// <summary>
    /// Accesses the Default Queue Name field.
    /// </summary>
    [OriginalName("Default Queue Name")]
    public FieldReadWrite<string> DefaultQueueName {
      get {
        return (FieldReadWrite<string>)this.WrappedTable.Fields["Default Queue Name"];
      }
    }
    /// <summary>
    /// Accesses the Default Error Log Server Name field.
    /// </summary>
    [OriginalName("Default Error Log Server Name")]
    public FieldReadWrite<string> DefaultErrorLogServerName {
      get {
        return (FieldReadWrite<string>)this.WrappedTable.Fields["Default Error Log Server Name"];
      }
    }
    /// <summary>
    /// Accesses the SMTP Server field.
    /// </summary>
    [OriginalName("SMTP Server")]
    public FieldReadWrite<string> SmtpServer {
      get {
        return (FieldReadWrite<string>)this.WrappedTable.Fields["SMTP Server"];
      }
    }
    /// <summary>
    /// Accesses the Schedule Server field.
    /// </summary>
    [OriginalName("Schedule Server")]
    public FieldReadWrite<string> ScheduleServer {
      get {
        return (FieldReadWrite<string>)this.WrappedTable.Fields["Schedule Server"];
      }
    }
    /// <summary>
    /// Accesses the Schedule Working Folder field.
    /// </summary>
    [OriginalName("Schedule Working Folder")]
    public FieldReadWrite<string> ScheduleWorkingFolder {
      get {
        return (FieldReadWrite<string>)this.WrappedTable.Fields["Schedule Working Folder"];
      }
    }
    /// <summary>
    /// Accesses the Schedule Executable Path field.
    /// </summary>
    [OriginalName("Schedule Executable Path")]
    public FieldReadWrite<string> ScheduleExecutablePath {
      get {
        return (FieldReadWrite<string>)this.WrappedTable.Fields["Schedule Executable Path"];
      }
    }
    /// <summary>
    /// Accesses the Crm Website URL field.
    /// </summary>
    [OriginalName("Crm Website URL")]
    public FieldReadWrite<string> CrmWebsiteUrl {
      get {
        return (FieldReadWrite<string>)this.WrappedTable.Fields["Crm Website URL"];
      }
    }
    /// <summary>
    /// Accesses the Crm User Name field.
    /// </summary>
    [OriginalName("Crm User Name")]
    public FieldReadWrite<string> CrmUserName {
      get {
        return (FieldReadWrite<string>)this.WrappedTable.Fields["Crm User Name"];
      }
    }
    /// <summary>
    /// Accesses the Crm Password field.
    /// </summary>
    [OriginalName("Crm Password")]
    public FieldReadWrite<string> CrmPassword {
      get {
        return (FieldReadWrite<string>)this.WrappedTable.Fields["Crm Password"];
      }
    }
    /// <summary>
    /// Accesses the Crm Domain field.
    /// </summary>
    [OriginalName("Crm Domain")]
    public FieldReadWrite<string> CrmDomain {
      get {
        return (FieldReadWrite<string>)this.WrappedTable.Fields["Crm Domain"];
      }
    }
    /// <summary>
    /// Accesses the Crm Authentication Type field.
    /// </summary>
    [OriginalName("Crm Authentication Type")]
    public FieldReadWrite<System.Int16> CrmAuthenticationType {
      get {
        // Stored as a 16-bit integer code, not as text.
        return (FieldReadWrite<System.Int16>)this.WrappedTable.Fields["Crm Authentication Type"];
      }
    }
    /// <summary>
    /// Accesses the SmartConnect Webservice URL field.
    /// </summary>
    [OriginalName("SmartConnect Webservice URL")]
    public FieldReadWrite<string> SmartConnectWebserviceUrl {
      get {
        return (FieldReadWrite<string>)this.WrappedTable.Fields["SmartConnect Webservice URL"];
      }
    }
    /// <summary>
    /// Accesses the Error Path field.
    /// </summary>
    [OriginalName("Error Path")]
    public FieldReadWrite<string> ErrorPath {
      get {
        return (FieldReadWrite<string>)this.WrappedTable.Fields["Error Path"];
      }
    }
    /// <summary>
    /// Accesses the SmartConnect Connection String field.
    /// </summary>
    [OriginalName("SmartConnect Connection String")]
    public FieldReadWrite<string> SmartConnectConnectionString {
      get {
        return (FieldReadWrite<string>)this.WrappedTable.Fields["SmartConnect Connection String"];
      }
    }
    /// <summary>
    /// Accesses the Scheduler Crm Domain field.
    /// </summary>
    [OriginalName("Scheduler Crm Domain")]
    public FieldReadWrite<string> SchedulerCrmDomain {
      get {
        return (FieldReadWrite<string>)this.WrappedTable.Fields["Scheduler Crm Domain"];
      }
    }
    /// <summary>
    /// Accesses the Scheduler Crm Password field.
    /// </summary>
    [OriginalName("Scheduler Crm Password")]
    public FieldReadWrite<string> SchedulerCrmPassword {
      get {
        return (FieldReadWrite<string>)this.WrappedTable.Fields["Scheduler Crm Password"];
      }
    }
    /// <summary>
    /// Accesses the Scheduler Crm User Name field.
    /// </summary>
    [OriginalName("Scheduler Crm User Name")]
    public FieldReadWrite<string> SchedulerCrmUserName {
      get {
        return (FieldReadWrite<string>)this.WrappedTable.Fields["Scheduler Crm User Name"];
      }
    }
    /// <summary>
    /// Accesses the CRM Credentials Specified field.
    /// </summary>
    [OriginalName("CRM Credentials Specified")]
    public FieldReadWrite<System.Boolean> CrmCredentialsSpecified {
      get {
        // Boolean flag in the dictionary.
        return (FieldReadWrite<System.Boolean>)this.WrappedTable.Fields["CRM Credentials Specified"];
      }
    }
    /// <summary>
    /// Accesses the Show Progress field.
    /// </summary>
    [OriginalName("Show Progress")]
    public FieldReadWrite<System.Boolean> ShowProgress {
      get {
        return (FieldReadWrite<System.Boolean>)this.WrappedTable.Fields["Show Progress"];
      }
    }
  }
}
