/*
 * Written for the build (GetSetupUI opens "Form" + class name, and no version holds these
 * screens): the MSSQL destinations' and data sources' connection and table. The connection is a
 * named default connection (MssqlDefaults, whose values then win) or the server, authentication,
 * login, password and database held by the object itself. The destinations add the named table's
 * line to the map ("[schema].[table]"); the change data source also holds its enabled events. The
 * real-time association picks one of the saved real-time data sources.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Generic
{
    /// <summary>
    /// Builds the MSSQL setup screens by registering labelled fields on FormSetupFields, each with
    /// a getter and a setter lambda that read and write the edited object directly. The base
    /// constructor takes a caption and a delegate that yields the object's map. Derived
    /// constructors add their fields in display order, and the stored-procedure form appends its
    /// two fields after the table form's fields. Each default-connection choice is filled from
    /// DefaultConnections.
    /// </summary>
    public class FormMssqlSetup : FormSetupFields
    {
        protected FormMssqlSetup(string caption, Func<Map> map)
            : base(caption, map)
        {
        }

        /// <summary>The names of the stored default connections, the first entry (none) for the object's own.</summary>
        protected static IEnumerable<string> DefaultConnections()
        {
            // The empty entry comes first, then the saved connection names sorted by name. For
            // example, saved names "Sales" and "Archive" give "", "Archive", "Sales". The empty
            // entry matches the getters below, which turn a null default connection into an empty
            // string.
            return new[] { string.Empty }.Concat(EntityBase.GetList<MssqlDefaults>().Select(d => d.ConnectionName).OrderBy(n => n));
        }
    }

    public class FormMssqlTableDestination : FormMssqlSetup
    {
        /// <summary>
        /// The cast selects the protected overload. Without it, this call would resolve to this
        /// same constructor.
        /// </summary>
        public FormMssqlTableDestination(MssqlTableDestination destination)
            : this((MssqlDestinationBase)destination)
        {
        }

        /// <summary>
        /// Taking the shared base type lets FormMssqlStoredProcDestination reuse every field added
        /// here for its own destination.
        /// </summary>
        protected FormMssqlTableDestination(MssqlDestinationBase destination)
            : base("Microsoft SQL Table", () => destination.Map)
        {
            AddChoice("Default connection", DefaultConnections, () => destination.DefaultMssqlConnection ?? string.Empty, v => destination.DefaultMssqlConnection = v);
            AddText("Server", () => destination.MssqlServer, v => destination.MssqlServer = v);
            AddCheck("Windows authentication", () => destination.UseWindowsAuthentication, v => destination.UseWindowsAuthentication = v);
            AddText("Login", () => destination.Login, v => destination.Login = v);
            AddText("Password", () => destination.Password, v => destination.Password = v, password: true);
            AddText("Database", () => destination.MssqlDatabase, v => destination.MssqlDatabase = v);
            AddText("Table", () => destination.MssqlTable, v => destination.MssqlTable = v);
            // The button acts at once on the destination rather than through a field, so its
            // effect does not wait for any save of the form.
            AddButton("Add table line", () =>
            {
                // AddingNew is true only while GetDefaultDestinationLines runs and is set back to
                // false right after the call.
                destination.AddingNew = true;
                destination.GetDefaultDestinationLines();
                destination.AddingNew = false;
            });
        }
    }

    public class FormMssqlStoredProcDestination : FormMssqlTableDestination
    {
        public FormMssqlStoredProcDestination(MssqlStoredProcDestination destination)
            : base(destination)
        {
            // This replaces the "Microsoft SQL Table" caption that the inherited constructor
            // passed to the base.
            Text = "Microsoft SQL Stored Procedure";
            AddCheck("eConnect procedure", () => destination.IseConnectProcedure, v => destination.IseConnectProcedure = v);
            AddText("Dynamics database", () => destination.DynamicsDB, v => destination.DynamicsDB = v);
        }
    }

    public class FormMssqlChangeDataSource : FormMssqlSetup
    {
        public FormMssqlChangeDataSource(MssqlChangeDataSource dataSource, bool creatingNew)
            : base("Microsoft SQL Change Data Source", () => dataSource.Map)
        {
            // The property here is MssqlDefaultConnection, while the destination form binds
            // DefaultMssqlConnection.
            AddChoice("Default connection", DefaultConnections, () => dataSource.MssqlDefaultConnection ?? string.Empty, v => dataSource.MssqlDefaultConnection = v);
            AddText("Server", () => dataSource.MssqlServer, v => dataSource.MssqlServer = v);
            AddCheck("Windows authentication", () => dataSource.UseWindowsAuthentication, v => dataSource.UseWindowsAuthentication = v);
            AddText("Login", () => dataSource.Login, v => dataSource.Login = v);
            AddText("Password", () => dataSource.Password, v => dataSource.Password = v, password: true);
            AddText("Database", () => dataSource.MssqlDatabase, v => dataSource.MssqlDatabase = v);
            AddText("Table", () => dataSource.MssqlTable, v => dataSource.MssqlTable = v);
            AddCheck("Enabled", () => dataSource.Enabled, v => dataSource.Enabled = v);
            // Inserts, updates and deletes each have their own flag, apart from Enabled.
            AddCheck("Track inserts", () => dataSource.ForCreate, v => dataSource.ForCreate = v);
            AddCheck("Track updates", () => dataSource.ForUpdate, v => dataSource.ForUpdate = v);
            AddCheck("Track deletes", () => dataSource.ForDelete, v => dataSource.ForDelete = v);
        }
    }

    public class FormMssqlRealTimeDataSource : FormMssqlSetup
    {
        /// <summary>
        /// The map delegate returns null, so this screen is given no map.
        /// </summary>
        public FormMssqlRealTimeDataSource(MssqlRealTimeDataSource dataSource, bool creatingNew)
            : base("MSSQL Table Real-Time Data Source", () => null)
        {
            AddChoice("Default connection", DefaultConnections, () => dataSource.MssqlDefaultConnection ?? string.Empty, v => dataSource.MssqlDefaultConnection = v);
            AddText("Server", () => dataSource.MssqlServer, v => dataSource.MssqlServer = v);
            AddCheck("Windows authentication", () => dataSource.UseWindowsAuthentication, v => dataSource.UseWindowsAuthentication = v);
            AddText("Login", () => dataSource.Login, v => dataSource.Login = v);
            AddText("Password", () => dataSource.Password, v => dataSource.Password = v, password: true);
            AddText("Database", () => dataSource.MssqlDatabase, v => dataSource.MssqlDatabase = v);
            AddText("Table", () => dataSource.MssqlTable, v => dataSource.MssqlTable = v);
        }
    }

    public class FormMssqlRealTimeDataSourceAssociation : FormMssqlSetup
    {
        public FormMssqlRealTimeDataSourceAssociation(MssqlRealTimeDataSourceAssociation association, bool creatingNew)
            : base("MSSQL Table Real-Time Data Source", () => association.Map)
        {
            // The list holds every saved MssqlRealTimeDataSource. Because the getter casts with
            // "as", a source of any other type shows as no selection.
            var sources = AddChoice("Real time data source", () => EntityBase.GetList<MssqlRealTimeDataSource>(), () => association.RealTimeDataSource as MssqlRealTimeDataSource, v => association.RealTimeDataSource = v);
            // Entries are shown by their MssqlTable value.
            sources.DisplayMember = "MssqlTable";
            // The enabled state is set on Load. It locks the choice when IsMapLinkedOnEvent
            // reports the association's map as linked at the moment the screen opens.
            Load += (s, e) => sources.Enabled = !RealTimeDataSourceMapLinkBase.IsMapLinkedOnEvent(association.Map);
        }
    }
}
