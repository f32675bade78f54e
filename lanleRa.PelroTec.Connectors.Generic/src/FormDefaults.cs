/*
 * Written for the build from their callers (the ribbon and setup buttons of GenericConnector and
 * the connection lookups of the ODBC, OLEDB and MSSQL screens): the maintenance windows of the
 * default connections and of the global variables, constants and rolling columns, each a
 * FormEntityMaintenance over its stored records.
 */
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Generic
{
    public class FormOdbcDefaults : FormEntityMaintenance<OdbcDataSourceDefault>
    {
        public FormOdbcDefaults()
            : base("ODBC Data Source Defaults", d => true, () => new OdbcDataSourceDefault(), null, "Name", "Description", "ConnectionString") { }
    }

    public class FormOdbcDefaultsList : FormEntityMaintenance<OdbcDataSourceDefault>
    {
        /// <summary>
        /// Passes typeof(FormOdbcDefaults) where FormOdbcDefaults passes null, and lists only Name
        /// and Description instead of adding ConnectionString; the OLEDB and MSSQL pairs follow the
        /// same split.
        /// </summary>
        public FormOdbcDefaultsList()
            : base("ODBC Data Source Defaults", d => true, () => new OdbcDataSourceDefault(), typeof(FormOdbcDefaults), "Name", "Description") { }
    }

    public class FormOledbDefaults : FormEntityMaintenance<OledbDataSourceDefault>
    {
        public FormOledbDefaults()
            : base("OLEDB Data Source Defaults", d => true, () => new OledbDataSourceDefault(), null, "Name", "Description", "ConnectionString") { }
    }

    public class FormOledbDefaultsList : FormEntityMaintenance<OledbDataSourceDefault>
    {
        public FormOledbDefaultsList()
            : base("OLEDB Data Source Defaults", d => true, () => new OledbDataSourceDefault(), typeof(FormOledbDefaults), "Name", "Description") { }
    }

    /// <summary>
    /// FormMsSqlTenantUpdate opens this form from its connections button and, once it closes,
    /// reloads the ConnectionName values as its saved connections.
    /// </summary>
    public class FormMssqlDefaults : FormEntityMaintenance<MssqlDefaults>
    {
        /// <summary>
        /// Names all seven fields, including Login and Password, while FormMssqlDefaultsList keeps
        /// only the first four.
        /// </summary>
        public FormMssqlDefaults()
            : base("MSSQL Defaults", d => true, () => new MssqlDefaults(), null, "ConnectionName", "Description", "MssqlServer", "MssqlDatabase", "UseWindowsAuthentication", "Login", "Password") { }
    }

    public class FormMssqlDefaultsList : FormEntityMaintenance<MssqlDefaults>
    {
        public FormMssqlDefaultsList()
            : base("MSSQL Defaults", d => true, () => new MssqlDefaults(), typeof(FormMssqlDefaults), "ConnectionName", "Description", "MssqlServer", "MssqlDatabase") { }
    }

    public class FormGlobalVariables : FormEntityMaintenance<GlobalVariable>
    {
        /// <summary>
        /// The filter keeps only records whose IsSecure is false. Secure ones go to
        /// FormSecureGlobalVariables, so each GlobalVariable matches exactly one of the two
        /// filters.
        /// </summary>
        public FormGlobalVariables()
            : base("Global Variables", v => !v.IsSecure, () => new GlobalVariable(), null, "Name", "Value") { }
    }

    public class FormSecureGlobalVariables : FormEntityMaintenance<GlobalVariable>
    {
        /// <summary>
        /// The factory presets IsSecure to true, so a record it creates passes this form's own
        /// filter, v =&gt; v.IsSecure.
        /// </summary>
        public FormSecureGlobalVariables()
            : base("Secure Global Variables", v => v.IsSecure, () => new GlobalVariable { IsSecure = true }, null, "Name", "Value") { }
    }

    public class FormGlobalConstants : FormEntityMaintenance<GlobalConstantColumn>
    {
        /// <summary>
        /// As in the connection default forms, the filter c =&gt; true admits every stored record.
        /// </summary>
        public FormGlobalConstants()
            : base("Global Constants", c => true, () => new GlobalConstantColumn(), null, "Name", "ReturnValue") { }
    }

    public class FormGlobalRollingColumns : FormEntityMaintenance<GlobalRollingColumn>
    {
        public FormGlobalRollingColumns()
            : base("Global Rolling Columns", c => true, () => new GlobalRollingColumn(), null, "Name", "Description", "NextNumber") { }
    }
}
