// Table wrappers that the dictionary's entry points and forms name but the first commit does not
// hold, written in the generated style from those callers.
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    /// <summary>
    /// Typed wrapper over SY_Company_MSTR. Its fields are not listed: nothing in this repository reads them.
    /// </summary>
    public class SyCompanyMstrTable : Microsoft.Dexterity.Bridge.TableProxy
    {
        /// <summary>
        /// This is null for the shared _Instance wrapper and for clones. It is set only by the
        /// internal constructor. It is read only while wrappedTable is still null, so once the
        /// table is resolved, changing which form is meant has no effect.
        /// </summary>
        private string formName;

        /// <summary>
        /// This holds the shared dictionary-level wrapper. It is created on the first read of
        /// _Instance and is separate from any form-bound or cloned wrapper.
        /// </summary>
        private static SyCompanyMstrTable instance;

        /// <summary>
        /// This caches the resolved Table. It is filled either by the first read of WrappedTable or
        /// directly by Clone. Once it is set, formName is never consulted again.
        /// </summary>
        private Microsoft.Dexterity.Bridge.Table wrappedTable;

        /// <summary>
        /// First the source's WrappedTable is read, which may trigger its lookup. Its Clone result
        /// is then stored straight into a new wrapper built by the private constructor. Because
        /// wrappedTable is preset, the new wrapper's null formName is never used for a lookup.
        /// </summary>
        public SyCompanyMstrTable Clone() { SyCompanyMstrTable arg = new SyCompanyMstrTable(); arg.wrappedTable = WrappedTable.Clone(); return arg; }

        /// <summary>
        /// This works the same as Clone(), but passes arg on to Table.Clone. The returned wrapper
        /// is always new and is never the shared _Instance.
        /// </summary>
        public SyCompanyMstrTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg) { SyCompanyMstrTable tableClone = new SyCompanyMstrTable(); tableClone.wrappedTable = WrappedTable.Clone(arg); return tableClone; }

        /// <summary>
        /// This is internal, so only code in this assembly can make a form-bound wrapper. Each call
        /// yields a new object, not the singleton.
        /// </summary>
        internal SyCompanyMstrTable(string formName)
        {
            // The table itself is not looked up here. The lookup waits until WrappedTable is first
            // read.
            this.formName = formName;
        }

        /// <summary>
        /// This leaves formName null, so a wrapper from here resolves against the dictionary-level
        /// Tables, unless Clone sets its table first.
        /// </summary>
        private SyCompanyMstrTable()
        {
        }

        /// <summary>
        /// This resolves the table once and caches it. With a null formName, it reads
        /// root.Dictionary.Tables["SY_Company_MSTR"]. With formName "SC_Logic_Object", it reads
        /// root.Dictionary.Forms["SC_Logic_Object"].Tables["SY_Company_MSTR"]. Every later read
        /// returns the cached object without any lookup.
        /// </summary>
        protected override Microsoft.Dexterity.Bridge.Table WrappedTable { get { if (wrappedTable == null) { if (formName == null) { wrappedTable = root.Dictionary.Tables["SY_Company_MSTR"]; } else { wrappedTable = root.Dictionary.Forms[formName].Tables["SY_Company_MSTR"]; } } return wrappedTable; } }

        [global::System.CLSCompliant(false)]
        public static SyCompanyMstrTable _Instance
        {
            get
            {
                // The first read creates the dictionary-level wrapper and every later read returns
                // that same object.
                if (instance == null)
                {
                    instance = new SyCompanyMstrTable();
                }
                return instance;
            }
        }
    }

    /// <summary>
    /// Typed wrapper over SOP_LINE_HIST. Its fields are not listed: nothing in this repository reads them.
    /// </summary>
    public class SopLineHistTable : Microsoft.Dexterity.Bridge.TableProxy
    {
        /// <summary>
        /// This is null unless the wrapper was built by the internal constructor. It is only used
        /// for the first table lookup.
        /// </summary>
        private string formName;

        /// <summary>
        /// This holds the shared SOP_LINE_HIST wrapper. Its formName is always null.
        /// </summary>
        private static SopLineHistTable instance;

        /// <summary>
        /// This is the resolved Table, cached after the first lookup or set by Clone.
        /// </summary>
        private Microsoft.Dexterity.Bridge.Table wrappedTable;

        /// <summary>
        /// The clone's table comes from this wrapper's WrappedTable.Clone(), so the source table is
        /// resolved first.
        /// </summary>
        public SopLineHistTable Clone() { SopLineHistTable arg = new SopLineHistTable(); arg.wrappedTable = WrappedTable.Clone(); return arg; }

        /// <summary>
        /// This variant forwards arg to Table.Clone and wraps the result in a new proxy.
        /// </summary>
        public SopLineHistTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg) { SopLineHistTable tableClone = new SopLineHistTable(); tableClone.wrappedTable = WrappedTable.Clone(arg); return tableClone; }

        /// <summary>
        /// Each call creates a form-bound wrapper, distinct from _Instance.
        /// </summary>
        internal SopLineHistTable(string formName)
        {
            this.formName = formName;
        }

        private SopLineHistTable()
        {
        }

        /// <summary>
        /// A null formName selects the dictionary's SOP_LINE_HIST. Otherwise the named form's table
        /// of that name is used. The result is cached, so only the first read performs a lookup.
        /// </summary>
        protected override Microsoft.Dexterity.Bridge.Table WrappedTable { get { if (wrappedTable == null) { if (formName == null) { wrappedTable = root.Dictionary.Tables["SOP_LINE_HIST"]; } else { wrappedTable = root.Dictionary.Forms[formName].Tables["SOP_LINE_HIST"]; } } return wrappedTable; } }

        [global::System.CLSCompliant(false)]
        public static SopLineHistTable _Instance
        {
            get
            {
                // The object is created only while instance is null.
                if (instance == null)
                {
                    instance = new SopLineHistTable();
                }
                return instance;
            }
        }
    }

    /// <summary>
    /// Typed wrapper over GL_Account_MSTR. Its fields are not listed: nothing in this repository reads them.
    /// </summary>
    public class GlAccountMstrTable : Microsoft.Dexterity.Bridge.TableProxy
    {
        /// <summary>
        /// This names the form whose GL_Account_MSTR is wanted, or is null for the dictionary-level
        /// table.
        /// </summary>
        private string formName;

        private static GlAccountMstrTable instance;

        /// <summary>
        /// This caches the Table. Once set, WrappedTable returns it without looking at formName.
        /// </summary>
        private Microsoft.Dexterity.Bridge.Table wrappedTable;

        /// <summary>
        /// This builds a new wrapper and presets its table, so the clone skips the name lookup.
        /// </summary>
        public GlAccountMstrTable Clone() { GlAccountMstrTable arg = new GlAccountMstrTable(); arg.wrappedTable = WrappedTable.Clone(); return arg; }

        /// <summary>
        /// This does the same as Clone(), with arg forwarded to Table.Clone.
        /// </summary>
        public GlAccountMstrTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg) { GlAccountMstrTable tableClone = new GlAccountMstrTable(); tableClone.wrappedTable = WrappedTable.Clone(arg); return tableClone; }

        /// <summary>
        /// The form name is kept for the lookup deferred to WrappedTable.
        /// </summary>
        internal GlAccountMstrTable(string formName)
        {
            this.formName = formName;
        }

        private GlAccountMstrTable()
        {
        }

        /// <summary>
        /// The first read chooses between the dictionary table and the form's table by whether
        /// formName is null. The choice is fixed from then on.
        /// </summary>
        protected override Microsoft.Dexterity.Bridge.Table WrappedTable { get { if (wrappedTable == null) { if (formName == null) { wrappedTable = root.Dictionary.Tables["GL_Account_MSTR"]; } else { wrappedTable = root.Dictionary.Forms[formName].Tables["GL_Account_MSTR"]; } } return wrappedTable; } }

        [global::System.CLSCompliant(false)]
        public static GlAccountMstrTable _Instance
        {
            get
            {
                // The dictionary-level wrapper is built on the first read only.
                if (instance == null)
                {
                    instance = new GlAccountMstrTable();
                }
                return instance;
            }
        }
    }

    /// <summary>
    /// Typed wrapper over SC_InfoPathDataSource. Its fields are not listed: nothing in this repository reads them.
    /// </summary>
    public class ScInfoPathDataSourceTable : Microsoft.Dexterity.Bridge.TableProxy
    {
        /// <summary>
        /// This is null for _Instance and clones, and holds the form name for wrappers made by the
        /// internal constructor.
        /// </summary>
        private string formName;

        private static ScInfoPathDataSourceTable instance;

        /// <summary>
        /// This is the cached table, set on the first lookup or by Clone.
        /// </summary>
        private Microsoft.Dexterity.Bridge.Table wrappedTable;

        /// <summary>
        /// The new wrapper holds the result of cloning this wrapper's resolved table.
        /// </summary>
        public ScInfoPathDataSourceTable Clone() { ScInfoPathDataSourceTable arg = new ScInfoPathDataSourceTable(); arg.wrappedTable = WrappedTable.Clone(); return arg; }

        public ScInfoPathDataSourceTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg) { ScInfoPathDataSourceTable tableClone = new ScInfoPathDataSourceTable(); tableClone.wrappedTable = WrappedTable.Clone(arg); return tableClone; }

        /// <summary>
        /// This creates a form-bound wrapper whose lookup waits until WrappedTable is first read.
        /// </summary>
        internal ScInfoPathDataSourceTable(string formName)
        {
            this.formName = formName;
        }

        private ScInfoPathDataSourceTable()
        {
        }

        /// <summary>
        /// The lookup uses the name SC_InfoPathDataSource, either in the dictionary's Tables or in
        /// the named form's Tables, depending on formName.
        /// </summary>
        protected override Microsoft.Dexterity.Bridge.Table WrappedTable { get { if (wrappedTable == null) { if (formName == null) { wrappedTable = root.Dictionary.Tables["SC_InfoPathDataSource"]; } else { wrappedTable = root.Dictionary.Forms[formName].Tables["SC_InfoPathDataSource"]; } } return wrappedTable; } }

        [global::System.CLSCompliant(false)]
        public static ScInfoPathDataSourceTable _Instance
        {
            get
            {
                // The wrapper is created once, and later reads reuse it.
                if (instance == null)
                {
                    instance = new ScInfoPathDataSourceTable();
                }
                return instance;
            }
        }
    }

    /// <summary>
    /// Typed wrapper over SC_Language_Refrence. Its fields are not listed: nothing in this repository reads them.
    /// </summary>
    public class ScLanguageRefrenceTable : Microsoft.Dexterity.Bridge.TableProxy
    {
        /// <summary>
        /// This is the form to search, or null for the dictionary-level table.
        /// </summary>
        private string formName;

        private static ScLanguageRefrenceTable instance;

        /// <summary>
        /// This is the resolved table, cached after the first access.
        /// </summary>
        private Microsoft.Dexterity.Bridge.Table wrappedTable;

        /// <summary>
        /// The clone gets a preset table and so never performs its own lookup.
        /// </summary>
        public ScLanguageRefrenceTable Clone() { ScLanguageRefrenceTable arg = new ScLanguageRefrenceTable(); arg.wrappedTable = WrappedTable.Clone(); return arg; }

        public ScLanguageRefrenceTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg) { ScLanguageRefrenceTable tableClone = new ScLanguageRefrenceTable(); tableClone.wrappedTable = WrappedTable.Clone(arg); return tableClone; }

        /// <summary>
        /// Form-bound wrappers come only from this internal constructor.
        /// </summary>
        internal ScLanguageRefrenceTable(string formName)
        {
            this.formName = formName;
        }

        private ScLanguageRefrenceTable()
        {
        }

        /// <summary>
        /// The key is the exact dictionary name SC_Language_Refrence and is spelled as it stands
        /// there. A null formName selects the dictionary-level table.
        /// </summary>
        protected override Microsoft.Dexterity.Bridge.Table WrappedTable { get { if (wrappedTable == null) { if (formName == null) { wrappedTable = root.Dictionary.Tables["SC_Language_Refrence"]; } else { wrappedTable = root.Dictionary.Forms[formName].Tables["SC_Language_Refrence"]; } } return wrappedTable; } }

        [global::System.CLSCompliant(false)]
        public static ScLanguageRefrenceTable _Instance
        {
            get
            {
                // A new wrapper is made only while none is cached.
                if (instance == null)
                {
                    instance = new ScLanguageRefrenceTable();
                }
                return instance;
            }
        }
    }

    /// <summary>
    /// Typed wrapper over SC_MAP_LIN_Column_Code. Its fields are not listed: nothing in this repository reads them.
    /// </summary>
    public class ScMapLinColumnCodeTable : Microsoft.Dexterity.Bridge.TableProxy
    {
        /// <summary>
        /// This is null for the shared and cloned wrappers, and set for form-bound ones.
        /// </summary>
        private string formName;

        private static ScMapLinColumnCodeTable instance;

        /// <summary>
        /// This caches the resolved SC_MAP_LIN_Column_Code table.
        /// </summary>
        private Microsoft.Dexterity.Bridge.Table wrappedTable;

        public ScMapLinColumnCodeTable Clone() { ScMapLinColumnCodeTable arg = new ScMapLinColumnCodeTable(); arg.wrappedTable = WrappedTable.Clone(); return arg; }

        /// <summary>
        /// This forwards arg to Table.Clone and returns a new wrapper around the result.
        /// </summary>
        public ScMapLinColumnCodeTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg) { ScMapLinColumnCodeTable tableClone = new ScMapLinColumnCodeTable(); tableClone.wrappedTable = WrappedTable.Clone(arg); return tableClone; }

        internal ScMapLinColumnCodeTable(string formName)
        {
            this.formName = formName;
        }

        private ScMapLinColumnCodeTable()
        {
        }

        /// <summary>
        /// The table is resolved from the dictionary or from the named form on the first read, and
        /// cached after that.
        /// </summary>
        protected override Microsoft.Dexterity.Bridge.Table WrappedTable { get { if (wrappedTable == null) { if (formName == null) { wrappedTable = root.Dictionary.Tables["SC_MAP_LIN_Column_Code"]; } else { wrappedTable = root.Dictionary.Forms[formName].Tables["SC_MAP_LIN_Column_Code"]; } } return wrappedTable; } }

        [global::System.CLSCompliant(false)]
        public static ScMapLinColumnCodeTable _Instance
        {
            get
            {
                // The singleton is created on first access.
                if (instance == null)
                {
                    instance = new ScMapLinColumnCodeTable();
                }
                return instance;
            }
        }
    }

    /// <summary>
    /// Typed wrapper over SC_MAP_LIN_Translation. Its fields are not listed: nothing in this repository reads them.
    /// </summary>
    public class ScMapLinTranslationTable : Microsoft.Dexterity.Bridge.TableProxy
    {
        /// <summary>
        /// This is the form name for a form-bound wrapper, or null.
        /// </summary>
        private string formName;

        private static ScMapLinTranslationTable instance;

        /// <summary>
        /// This is the cached table, set by the first lookup or by Clone.
        /// </summary>
        private Microsoft.Dexterity.Bridge.Table wrappedTable;

        /// <summary>
        /// The clone receives this wrapper's resolved table, cloned.
        /// </summary>
        public ScMapLinTranslationTable Clone() { ScMapLinTranslationTable arg = new ScMapLinTranslationTable(); arg.wrappedTable = WrappedTable.Clone(); return arg; }

        public ScMapLinTranslationTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg) { ScMapLinTranslationTable tableClone = new ScMapLinTranslationTable(); tableClone.wrappedTable = WrappedTable.Clone(arg); return tableClone; }

        internal ScMapLinTranslationTable(string formName)
        {
            this.formName = formName;
        }

        private ScMapLinTranslationTable()
        {
        }

        /// <summary>
        /// A null formName selects the dictionary's SC_MAP_LIN_Translation. Otherwise the form's
        /// table is used. The lookup runs once.
        /// </summary>
        protected override Microsoft.Dexterity.Bridge.Table WrappedTable { get { if (wrappedTable == null) { if (formName == null) { wrappedTable = root.Dictionary.Tables["SC_MAP_LIN_Translation"]; } else { wrappedTable = root.Dictionary.Forms[formName].Tables["SC_MAP_LIN_Translation"]; } } return wrappedTable; } }

        [global::System.CLSCompliant(false)]
        public static ScMapLinTranslationTable _Instance
        {
            get
            {
                // This creates the shared wrapper on the first read.
                if (instance == null)
                {
                    instance = new ScMapLinTranslationTable();
                }
                return instance;
            }
        }
    }

    /// <summary>
    /// Typed wrapper over SC_MAP_Tasks_IO. Its fields are not listed: nothing in this repository reads them.
    /// </summary>
    public class ScMapTasksIoTable : Microsoft.Dexterity.Bridge.TableProxy
    {
        /// <summary>
        /// This is the form name used for the deferred lookup, or null.
        /// </summary>
        private string formName;

        private static ScMapTasksIoTable instance;

        /// <summary>
        /// This is the cached SC_MAP_Tasks_IO table.
        /// </summary>
        private Microsoft.Dexterity.Bridge.Table wrappedTable;

        /// <summary>
        /// The new wrapper's table is preset from this wrapper's clone.
        /// </summary>
        public ScMapTasksIoTable Clone() { ScMapTasksIoTable arg = new ScMapTasksIoTable(); arg.wrappedTable = WrappedTable.Clone(); return arg; }

        public ScMapTasksIoTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg) { ScMapTasksIoTable tableClone = new ScMapTasksIoTable(); tableClone.wrappedTable = WrappedTable.Clone(arg); return tableClone; }

        internal ScMapTasksIoTable(string formName)
        {
            this.formName = formName;
        }

        private ScMapTasksIoTable()
        {
        }

        /// <summary>
        /// The lookup is by name, in the dictionary or in the named form's Tables, and happens only
        /// while the cache is empty.
        /// </summary>
        protected override Microsoft.Dexterity.Bridge.Table WrappedTable { get { if (wrappedTable == null) { if (formName == null) { wrappedTable = root.Dictionary.Tables["SC_MAP_Tasks_IO"]; } else { wrappedTable = root.Dictionary.Forms[formName].Tables["SC_MAP_Tasks_IO"]; } } return wrappedTable; } }

        [global::System.CLSCompliant(false)]
        public static ScMapTasksIoTable _Instance
        {
            get
            {
                // The singleton is built once.
                if (instance == null)
                {
                    instance = new ScMapTasksIoTable();
                }
                return instance;
            }
        }
    }

    /// <summary>
    /// Typed wrapper over SC_MAP_Tasks_RunFile. Its fields are not listed: nothing in this repository reads them.
    /// </summary>
    public class ScMapTasksRunFileTable : Microsoft.Dexterity.Bridge.TableProxy
    {
        /// <summary>
        /// This is the form name for the deferred lookup, or null.
        /// </summary>
        private string formName;

        private static ScMapTasksRunFileTable instance;

        /// <summary>
        /// This is the cached SC_MAP_Tasks_RunFile table.
        /// </summary>
        private Microsoft.Dexterity.Bridge.Table wrappedTable;

        public ScMapTasksRunFileTable Clone() { ScMapTasksRunFileTable arg = new ScMapTasksRunFileTable(); arg.wrappedTable = WrappedTable.Clone(); return arg; }

        /// <summary>
        /// This forwards arg to Table.Clone and wraps the result in a new wrapper.
        /// </summary>
        public ScMapTasksRunFileTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg) { ScMapTasksRunFileTable tableClone = new ScMapTasksRunFileTable(); tableClone.wrappedTable = WrappedTable.Clone(arg); return tableClone; }

        internal ScMapTasksRunFileTable(string formName)
        {
            this.formName = formName;
        }

        private ScMapTasksRunFileTable()
        {
        }

        /// <summary>
        /// The first read selects the dictionary or form table by formName, and later reads return
        /// the cache.
        /// </summary>
        protected override Microsoft.Dexterity.Bridge.Table WrappedTable { get { if (wrappedTable == null) { if (formName == null) { wrappedTable = root.Dictionary.Tables["SC_MAP_Tasks_RunFile"]; } else { wrappedTable = root.Dictionary.Forms[formName].Tables["SC_MAP_Tasks_RunFile"]; } } return wrappedTable; } }

        [global::System.CLSCompliant(false)]
        public static ScMapTasksRunFileTable _Instance
        {
            get
            {
                // The shared wrapper is created once.
                if (instance == null)
                {
                    instance = new ScMapTasksRunFileTable();
                }
                return instance;
            }
        }
    }
}

namespace Microsoft.Dexterity.Applications.PelroTecDictionary
{
    /// <summary>
    /// Typed wrapper over IV_Item_MSTR. Its fields are not listed: nothing in this repository reads them.
    /// </summary>
    public class IvItemMstrTable : Microsoft.Dexterity.Bridge.TableProxy
    {
        /// <summary>
        /// This wrapper sits in the PelroTecDictionary namespace but follows the same pattern. This
        /// field is null unless the wrapper was built by the internal constructor.
        /// </summary>
        private string formName;

        private static IvItemMstrTable instance;

        /// <summary>
        /// This caches the resolved IV_Item_MSTR table.
        /// </summary>
        private Microsoft.Dexterity.Bridge.Table wrappedTable;

        /// <summary>
        /// The clone gets a preset table and skips its own lookup.
        /// </summary>
        public IvItemMstrTable Clone() { IvItemMstrTable arg = new IvItemMstrTable(); arg.wrappedTable = WrappedTable.Clone(); return arg; }

        public IvItemMstrTable Clone(Microsoft.Dexterity.Bridge.TableReferenceValue arg) { IvItemMstrTable tableClone = new IvItemMstrTable(); tableClone.wrappedTable = WrappedTable.Clone(arg); return tableClone; }

        /// <summary>
        /// This builds a form-bound wrapper whose lookup is deferred.
        /// </summary>
        internal IvItemMstrTable(string formName)
        {
            this.formName = formName;
        }

        private IvItemMstrTable()
        {
        }

        /// <summary>
        /// A null formName selects the dictionary's IV_Item_MSTR. Otherwise the named form's table
        /// is used. The result is cached after the first read.
        /// </summary>
        protected override Microsoft.Dexterity.Bridge.Table WrappedTable { get { if (wrappedTable == null) { if (formName == null) { wrappedTable = root.Dictionary.Tables["IV_Item_MSTR"]; } else { wrappedTable = root.Dictionary.Forms[formName].Tables["IV_Item_MSTR"]; } } return wrappedTable; } }

        [global::System.CLSCompliant(false)]
        public static IvItemMstrTable _Instance
        {
            get
            {
                // The shared wrapper is created on the first read, and that same object is
                // returned on every later read.
                if (instance == null)
                {
                    instance = new IvItemMstrTable();
                }
                return instance;
            }
        }
    }
}
