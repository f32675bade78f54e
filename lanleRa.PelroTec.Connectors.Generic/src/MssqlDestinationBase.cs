/*
 * Provides a base for SQL Server destinations: it holds connection settings, lists the server's
 * databases as tenants, and builds default map lines and line parameters from table metadata. Each
 * connection getter prefers the values of a named default connection record and falls back to the
 * fields held here. During a run, HandleLineBegin loads the target table's column metadata.
 * HandleLineParametersBegin then starts a fresh XML payload with TechnicalName, Action and an
 * empty Parameters element, and HandleParamterColumnValue appends one Parameter per mapped value.
 * Send picks a connection string per tenant database and passes it to the subclass's HandleSend.
 * Private helpers build stored procedure text from DestinationFields and create the procedures in
 * one transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.RemoteLoader;
using lanleRa.PelroTec.Engine.Entities;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine.Encryption;

namespace lanleRa.PelroTec.Connectors.Generic
{
    /// <summary>
    /// Serialised as a data contract, so only members marked DataMember (the connection settings,
    /// table, field list and Modified flag) survive a save. The XML payload state and the AddingNew
    /// and NewMapLines flags live only for the lifetime of the instance.
    /// </summary>
    [DataContract]
    public abstract class MssqlDestinationBase : DestinationBase
    {
        #region Private declarations

        /// <summary>
        /// Root of the payload for the current line, which all Handle* methods share. It is
        /// reassigned whenever a line begins, so it always belongs to the latest _xmlDoc.
        /// </summary>
        private XmlElement _root;
        public List<string> _stringList;
        private XmlDocument _xmlDoc;
        /// <summary>
        /// The Parameters element of the current payload. It stays null until
        /// HandleLineParametersBegin runs, and HandleParamterColumnValue appends to it, so that
        /// method must run first for each line.
        /// </summary>
        public XmlElement _parameters;
        /// <summary>
        /// Column metadata (Name, Type, IsKey, IsOutput, IsIdentity) of the current line's table,
        /// filled by HandleLineBegin or HandleGroupedLineBegin and searched by
        /// GetDestinationColumnType.
        /// </summary>
        public DataTable _destinationTable;
        private string _mssqlServer;
        private bool _useWindowsAuthentication;
        private string _login;
        private string _password;
        private string _mssqlDatabase;
        private string _mssqlTable;
        /// <summary>
        /// A persisted flag. While it is true, CheckRequired reports the destination as incomplete
        /// whatever the connection values are.
        /// </summary>
        private bool _modified;
        /// <summary>
        /// Key of a stored MssqlDefaults record. When it is non-empty, the server, authentication,
        /// login, password and database getters read that record instead of the fields below.
        /// </summary>
        private string _defaultConnection;
        private IList<MssqlTableField> _destinationFields;
        /// <summary>
        /// Chooses the branch in HandleGetDefaultDestinationLines: true appends the table to the
        /// map's existing lines, false returns a copy of them.
        /// </summary>
        private bool _addingNew;
        private bool _newMaplines;

        #endregion

        #region Constructor

        public MssqlDestinationBase()
            : base()
        {
        }

        public MssqlDestinationBase(Map map)
            : base(map)
        {
        }

        #endregion

        #region Properties


        /// <summary>
        /// Exposes the payload of the current line. A fresh document replaces it at each line
        /// start, so a reference kept from an earlier line still points at that line's document.
        /// </summary>
        public XmlDocument XmlDoc
        {
            get { return _xmlDoc; }
            set { _xmlDoc = value; }
        }

        /// <summary>
        /// Each read looks up the default connection again through DefaultConnection. The setter
        /// always writes the local field, so while a default connection is named, a value set here
        /// is not what the getter returns.
        /// </summary>
        [DataMember]
        public string MssqlServer
        {
            get
            {
                if (DefaultConnection != null)
                    return DefaultConnection.MssqlServer;
                return _mssqlServer;
            }
            set { _mssqlServer = value; }
        }

        [DataMember]
        public bool UseWindowsAuthentication
        {
            get
            {
                if (DefaultConnection != null)
                    return DefaultConnection.UseWindowsAuthentication;

                return _useWindowsAuthentication;
            }
            set { _useWindowsAuthentication = value; }
        }

        /// <summary>
        /// Login and Password follow the same rule as MssqlServer: the named default connection's
        /// values win over the ones stored here.
        /// </summary>
        [DataMember]
        [Encryption]
        public string Login
        {
            get
            {
                if (DefaultConnection != null)
                    return DefaultConnection.Login;

                return _login;
            }
            set { _login = value; }
        }

        [DataMember]
        [Encryption]
        public string Password
        {
            get
            {
                if (DefaultConnection != null)
                    return DefaultConnection.Password;

                return _password;
            }
            set { _password = value; }
        }

        [DataMember]
        public string MssqlDatabase
        {
            get
            {
                if (DefaultConnection != null)
                    return DefaultConnection.MssqlDatabase;

                return _mssqlDatabase;
            }
            set { _mssqlDatabase = value; }
        }

        /// <summary>
        /// Not routed through the default connection. It may hold a plain name or a bracketed
        /// two-part name such as "[dbo].[Orders]", which HandleGetDefaultDestinationLines splits at
        /// "].[".
        /// </summary>
        [DataMember]
        public string MssqlTable
        {
            get { return _mssqlTable; }
            set { _mssqlTable = value; }
        }

        /// <summary>
        /// Empty or null means no default connection, and DefaultConnection then returns null.
        /// </summary>
        [DataMember]
        public string DefaultMssqlConnection
        {
            get { return _defaultConnection; }
            set { _defaultConnection = value; }
        }

        /// <summary>
        /// Column list that drives the generated procedure text: IsMapped, IsKey and IsRequired
        /// each decide which clauses a column takes part in.
        /// </summary>
        [DataMember]
        public IList<MssqlTableField> DestinationFields
        {
            get { return _destinationFields; }
            set { _destinationFields = value; }
        }

        [DataMember]
        public bool Modified
        {
            get { return _modified; }
            set { _modified = value; }
        }

        /// <summary>
        /// Built from the getters, so it reflects the default connection when one is named. With
        /// Windows authentication on, server "S" and database "D" give "Server=S;initial
        /// catalog=D;Integrated Security=SSPI;packet size=4096". Otherwise the login and password
        /// are written into the string.
        /// </summary>
        public string ConnectionString
        {
            get
            {
                // Run with credentials if window authntication if off.
                if (!UseWindowsAuthentication)
                    return new SqlConnectionStringBuilder { DataSource = MssqlServer, InitialCatalog = MssqlDatabase, UserID = Login ?? string.Empty, Password = Password ?? string.Empty, PacketSize = 4096 }.ConnectionString;
                else
                    return string.Format("Server={0};initial catalog={1};Integrated Security=SSPI;packet size=4096", MssqlServer, MssqlDatabase);
            }
        }

        /// <summary>
        /// Set through AddTable, and read only through the _addingNew field in
        /// HandleGetDefaultDestinationLines.
        /// </summary>
        public bool AddingNew
        {
            get { return _addingNew; }
            set { _addingNew = value; }
        }

        public bool NewMapLines
        {
            get { return _newMaplines; }
            set { _newMaplines = value; }
        }


        /// <summary>
        /// Fetched anew through EntityBase.Get on every access, with no caching, so each connection
        /// getter call does a lookup while a key is set.
        /// </summary>
        public MssqlDefaults DefaultConnection
        {
            get
            {
                if (!string.IsNullOrEmpty(_defaultConnection))
                    return EntityBase.Get<MssqlDefaults>(_defaultConnection);

                return null;
            }
        }

        #endregion

        /// <summary>
        /// The handling columns for the line
        /// </summary>
        public IList<MapLine> _lines = new List<MapLine>();

        #region Abstract Methods

        /// <summary>
        /// The ability for the destination type to have multiple line or have one, multiple lines mean that you can add multiple tables. Single Lines means that it can only have 1 destination table
        /// </summary>
        /// <returns>Returns whether the destinations allow multiple destination tables or only 1 destination table</returns>
        public abstract bool AllowMultiLines();

        /// <summary>
        /// Adding the output value for a certain methods/mappping methods that this destination method uses. Eg in the flat file it is the HeaderChar and DetailChar but in the Mssql it is the TechnicalName.
        /// </summary>
        /// <param name="line"></param>
        public abstract void AddParameterOutputValues(MapLine line);

        /// <summary>
        /// The sending methods for the destination. This method executes all the necessary steps to send the information to the correct source.
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="args"></param>
        /// <param name="current"></param>
        /// <param name="map"></param>
        /// <returns>returns if the implementation has succeded or not</returns>
        public abstract bool HandleSend(string connect, SendEventArgs args, long current, Map map, string tenantName);

        /// <summary>
        /// Getting the correct method depending on whether user has selected columns versus the import method in which case it is * used for all columns. The user cannot see the columns but has
        /// the ability to tell whether the query should be building with limited returning columns or all columns.
        /// </summary>
        /// <param name="objectName"></param>
        /// <param name="allColumns"></param>
        /// <returns></returns>
        public abstract string GetTableQuery(string objectName, bool allColumns);

        #endregion

        #region Implementation

        #region Map Methods

        /// <summary>
        /// Resets the connection settings to a blank state before the base setup runs: Windows
        /// authentication on, all names and credentials empty, an empty field list and no default
        /// connection.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            // Connection Tab
            _mssqlServer = string.Empty;
            _useWindowsAuthentication = true;
            _login = string.Empty;
            _password = string.Empty;
            _mssqlDatabase = string.Empty;
            _mssqlTable = string.Empty;
            _destinationFields = new List<MssqlTableField>();
            _defaultConnection = string.Empty;

            base.HandleDerivedSetup();
        }

        /// <summary>
        /// Returns false when the effective server or database is empty, or when Modified is set.
        /// Because the getters are used, a named default connection can supply the server and
        /// database that make this pass.
        /// </summary>
        public override bool CheckRequired()
        {
            if (MssqlServer == string.Empty || MssqlDatabase == string.Empty || Modified)
                return false;

            return true;
        }

        /// <summary>
        /// If set to true then you will be allowed to amend the tenants at the point where the tenants are chosen for the mapping as well as in the results. These methods will be implemented. <para>If set to false amending this tenant at the point of mapping will not be allowed, correcting this tenant at results will also not be allowed.</para>
        /// </summary>
        public override bool AllowTenantAmendmentForValidationTasks
        {
            // Tenants here are databases, and amending them during validation or in results is
            // turned off.
            get { return false; }
        }

        public override bool AllowTenantModification() { return true; }

        public override bool AllowTasks
        {
            get { return true; }
        }

        /// <summary>
        /// If the user should be forced to select the group by or it should be possible to continue without it. Enforcing will add a required star at the side of the group by.
        /// </summary>
        public override bool EnforceGroupBy
        {
            get { return false; }
        }

        /// <summary>
        /// Set to true for the ability to set destination as local. <para>Set to false for not seeing the destination as local. <para></para> Eg the mssql destination you can see it as local because if <i>true</i> you will save all the data stored in the map itself when leaving the map. Except with the flat file you will not set this as local because having it kept in the local data will not keep one of the major differences of the flat file, getting a tenant from an external location as the file comes in before running the map.
        /// </summary>
        public override bool AllowLocal
        {
            get { return true; }
        }

        /// <summary>
        /// This is a check for whether the user is allowed to skip the results screen and instantly go on the import screen. This check excludes results not full or serious errors.
        /// </summary>
        public override bool EnforceUpdateIfExisting
        {
            get { return false; }
        }

        /// <summary>
        /// Checking Update If Exists parameter field.
        /// </summary>
        public override bool ImplementCheckRequired
        {
            get { return true; }
        }

        /// <summary>
        /// The return is dependent on the value for the Destination Tenant Concept. If <i>pieces</i> is the value you need to return <i>pieces</i> for this value. This is used for wording representation.
        /// </summary>
        public override string TenantDescriptionPlural
        {
            // The tenant wording matches HandleGetDefaultTenants, which returns one tenant per
            // database on the server.
            get { return "Databases"; }
        }

        /// <summary>
        /// The return is dependent on the value for the destination tenant concept. If the concept is pieces and use the singular option for this method then the plural will return <i>piece</i>. This is used for wording representation.
        /// </summary>
        public override string TenantDescriptionSingular
        {
            get { return "Database"; }
        }

        /// <summary>
        /// Starts a new string list for every run, so nothing carries over from an earlier run.
        /// </summary>
        public override bool HandleMapBegin()
        {
            _stringList = new List<string>();
            return true;
        }

        /// <summary>
        /// Targets TechnicalValue when it is set (the full bracketed name from the default lines)
        /// and otherwise TechnicalName. It queries all columns so that _destinationTable is ready
        /// for GetDestinationColumnType.
        /// </summary>
        public override bool HandleLineBegin(MapLine mapLine, DataRow[] rows)
        {
            // Get the destination columns for the current mapping line.
            _destinationTable = GetDestinationTable(string.IsNullOrEmpty(mapLine.TechnicalValue) ? mapLine.TechnicalName : mapLine.TechnicalValue, true);

            // Create new XmlDocument.
            _xmlDoc = new XmlDocument();

            // A new document and ROOT are created before AddParameterOutputValues is called, so
            // the subclass's output values build against this line's document rather than the
            // previous one's.
            _root = _xmlDoc.CreateElement("ROOT");
            _xmlDoc.AppendChild(_root);

            // Add the parameters which have static values. Eg Lookups
            AddParameterOutputValues(mapLine);
            return true;
        }

        /// <summary>
        /// Does the same setup as HandleLineBegin for grouped lines, where no source rows are
        /// passed in.
        /// </summary>
        public override bool HandleGroupedLineBegin(MapLine mapLine)
        {
            _destinationTable = GetDestinationTable(string.IsNullOrEmpty(mapLine.TechnicalValue) ? mapLine.TechnicalName : mapLine.TechnicalValue, true);

            _xmlDoc = new XmlDocument();

            _root = _xmlDoc.CreateElement("ROOT");
            _xmlDoc.AppendChild(_root);

            AddParameterOutputValues(mapLine);
            return true;
        }


        /// <summary>
        /// Creates a new Xml file, gives the Xml file a root node, and adds the line technical name and action.
        /// Adds an Element "Parameters", which is the root node for adding mapping line Parameters.
        /// </summary>
        /// <param name="mapLine"></param>
        /// <returns></returns>
        public override bool HandleLineParametersBegin(MapLine mapLine, long lineNo, string tenantName)
        {
            // Starts yet another document. Elements can only be appended to nodes of the document
            // that created them, so GetNewXmlElement and GetNewXmlAttribute, which use _xmlDoc,
            // must run after this reassignment.
            _xmlDoc = new XmlDocument();

            _root = _xmlDoc.CreateElement("ROOT");
            _xmlDoc.AppendChild(_root);

            if (mapLine.Map.LogDebug)
            {
                mapLine.Map.Log.AddDocumentDetail(lineNo, string.Format("Adding Xml Element {0}", mapLine.TechnicalName)
                    , "", true, LogDocumentDetailType.xmlcreate, tenantName, mapLine.Id.ToString());
            }

            // The table name is chosen the same way as in HandleLineBegin, so the payload names
            // the table whose metadata was loaded.
            _root.AppendChild(GetNewXmlElement("TechnicalName", string.IsNullOrEmpty(mapLine.TechnicalValue) ? mapLine.TechnicalName : mapLine.TechnicalValue));

            // UpdateIfExists is checked before ForDelete. A line with both flags set therefore
            // gets Action "Update", and only a line with neither gets "Insert".
            if (mapLine.UpdateIfExists)
            {
                _root.AppendChild(GetNewXmlElement("Action", "Update"));
                if (mapLine.Map.LogDebug)
                {
                    mapLine.Map.Log.AddDocumentDetail(lineNo, "Adding UpdateExisting element to xml"
                        , "", true, LogDocumentDetailType.xmlcreate, tenantName, mapLine.Id.ToString());
                }
            }
            else if (mapLine.ForDelete)
            {
                _root.AppendChild(GetNewXmlElement("Action", "Delete"));
                if (mapLine.Map.LogDebug)
                {
                    mapLine.Map.Log.AddDocumentDetail(lineNo, "Adding Delete element to xml"
                        , "", true, LogDocumentDetailType.xmlcreate, tenantName, mapLine.Id.ToString());
                }
            }
            else
            {
                _root.AppendChild(GetNewXmlElement("Action", "Insert"));
                if (mapLine.Map.LogDebug)
                {
                    mapLine.Map.Log.AddDocumentDetail(lineNo, "Adding Insert element to xml"
                        , "", true, LogDocumentDetailType.xmlcreate, tenantName, mapLine.Id.ToString());
                }
            }

            // The payload now looks like ROOT with TechnicalName, Action and an empty Parameters
            // child, and each mapped value later becomes a Parameter under it.
            _parameters = _xmlDoc.CreateElement("Parameters");
            _root.AppendChild(_parameters);

            return true;
        }

        public override bool HandleLineParametersEnd(MapLine mapLine, long lineNo, string tenantName)
        {
            return true;
        }

        public override bool HandleParameterBegin(MapLineParameter parameter, long lineNo, string tenantName)
        {
            return true;
        }

        public override bool HandleParameterEnd(MapLineParameter parameter, long lineNo, string tenantName)
        {
            return true;
        }

        /// <summary>
        /// Add the row value into the Xml file.
        /// </summary>
        /// <param name="parameter"></param>
        /// <param name="row"></param>
        /// <param name="lineNo"></param>
        public override void HandleParamterColumnValue(MapLineParameter parameter, DataRow parameterRow, long lineNo, string tenantName, IRemoteInterface executer, IList<KeyValuePair<string, object>> processingValues)
        {
            // The column object works out the value from the source row, the executer and the
            // processing values, and this method only serialises the result.
            Map map = parameter.MapLine.Map;

            MapLine line = parameter.MapLine;
            string columnName = string.Empty;

            // Run the parameter row value .
            object rowObj = parameter.ColumnSetting.Column.GetColumnValue(parameter, parameterRow, executer, processingValues, tenantName);

            // Writes the value's ToString text and its runtime type name. An Int32 of 42 for
            // column "Qty" gives Parameter Type="System.Int32" with Name Qty and Value 42, plus
            // IsKey="true" when the parameter is required.
            _parameters.AppendChild(GetNewXmlAttribute(parameter.Name, rowObj.ToString(), "Type", rowObj.GetType().ToString(), parameter));
        }

        public override void HandleUnMappedColumnValue(lanleRa.PelroTec.Engine.ColumnBase columnBase, DataRow parameterRow)
        {
        }

        public override void HandleRunEnded()
        {
        }

        #endregion

        #region MS SQL Methods

        /// <summary>
        /// Stores the flag in AddingNew. HandleGetDefaultDestinationLines reads it to decide
        /// whether to append the current table to the existing lines.
        /// </summary>
        public void AddTable(bool exists)
        {
            AddingNew = exists;
        }

        public void AddNewLines(bool newLines)
        {
            NewMapLines = newLines;
        }

        /// <summary>
        /// Builds the default map lines from the "MssqlTable" setting.
        /// <para>If "MssqlTable" is empty and no existing record is displayed, no default maplines are provided.</para>
        /// </summary>
        /// <returns>List of maplines</returns>
        public override IList<MapLine> HandleGetDefaultDestinationLines()
        {
            // An empty table name returns no lines unless an existing record is on display, in
            // which case the branches below still run with the empty name.
            if (MssqlTable == string.Empty && !Map.DisplayingExistingRecord)
                return new List<MapLine>(); // Return empty map lines.  

            if (AllowMultiLines())
            {
                IList<MapLine> lines = new List<MapLine>();
                if (_addingNew)
                {
                    // Works on Map.Lines itself rather than a copy, so adding the new line below
                    // also changes the map's own list.
                    lines = Map.Lines;

                    bool found = false;
                    foreach (MapLine line in lines)
                    {
                        // A table already present under either its full bracketed value or its
                        // name is not added a second time.
                        if (line.TechnicalValue == MssqlTable || line.TechnicalName == MssqlTable)
                            found = true;
                    }

                    if (!found && MssqlTable != string.Empty)
                    {
                        // Added this for inline editing
                        string exportName = MssqlTable.Trim();
                        string virtualName = string.Empty;
                        // For "[dbo].[Orders]", IndexOf("].[") is 4. The substring from 7 is
                        // "Orders]", and dropping the last character gives "Orders". Substring(1,
                        // 3) gives the schema "dbo".
                        if (MssqlTable.Contains("].["))
                        {
                            exportName = _mssqlTable.Substring(exportName.IndexOf("].[") + 3);

                            // Get the last string.
                            exportName = exportName.Substring(0, exportName.Length - 1);
                            virtualName = _mssqlTable.Substring(1, MssqlTable.IndexOf("].[") - 1);
                        }
                        // Using the example above, this gives Description "(dbo) Orders",
                        // TechnicalName "dboOrders" and TechnicalValue "[dbo].[Orders]". The line
                        // takes the next number after the existing lines for both LineNumber and
                        // Sequence.
                        MapLine lineFromDB = new MapLine(Map)
                        {
                            Description = string.IsNullOrEmpty(virtualName) ? exportName : string.Format("({0}) {1}", virtualName, exportName),
                            Grouped = false,
                            LineNumber = lines.Count() + 1,
                            TechnicalName = virtualName + exportName,
                            TechnicalValue = MssqlTable,
                            Allowed = true,
                            Sequence = lines.Count() + 1
                        };

                        lines.Add(lineFromDB);
                    }

                    return lines;
                }
                else
                {
                    // Here lines is still the new empty list, so this removal loop finds nothing
                    // to remove.
                    foreach (MapLine mapLine in lines.Select(mapLine => new { mapLine, found = Map.Lines.Any(line => line.TechnicalName == mapLine.TechnicalName) }).Where(c => !c.found).Select(c => c.mapLine).ToList())
                    {
                        lines.Remove(mapLine);
                    }

                    // The query is turned into a list before anything is added, while lines is
                    // still empty, so every entry of Map.Lines is copied in order, duplicates
                    // included. The branch therefore returns a new list with the map's current
                    // lines.
                    foreach (MapLine mapLine in Map.Lines.Select(mapLine => new { mapLine, found = lines.Any(line => mapLine.TechnicalName == line.TechnicalName) }).Where(c => !c.found).Select(c => c.mapLine).ToList())
                    {
                        lines.Add(mapLine);
                    }

                    return lines;
                }
            }
            else
            {
                // A destination that allows a single table always gets at most one line, numbered
                // 1, and the map's existing lines are ignored.
                IList<MapLine> lines = new List<MapLine>();

                if (_mssqlTable != string.Empty)
                {
                    string exportName = MssqlTable.Trim();
                    string virtualName = string.Empty;
                    // Parses the name the same way as the multi-line branch, so "[dbo].[Orders]"
                    // again becomes TechnicalName "dboOrders" and Description "(dbo) Orders".
                    if (MssqlTable.Contains("].["))
                    {
                        exportName = _mssqlTable.Substring(exportName.IndexOf("].[") + 3);

                        // Get the last string.
                        exportName = exportName.Substring(0, exportName.Length - 1);
                        virtualName = _mssqlTable.Substring(1, MssqlTable.IndexOf("].[") - 1);
                    }
                    MapLine lineFromDB = new MapLine(Map)
                    {
                        Description = string.IsNullOrEmpty(virtualName) ? exportName : string.Format("({0}) {1}", virtualName, exportName),
                        Grouped = false,
                        LineNumber = 1,
                        TechnicalName = virtualName + exportName,
                        TechnicalValue = MssqlTable,
                        Allowed = true,
                        Sequence = 1
                    };

                    lines.Add(lineFromDB);
                }

                return lines;
            }
        }

        /// <summary>
        /// Asks the subclass's GetTableQuery for the selected columns only (allColumns false). The
        /// result set must provide ColumnName, ColumnType, IsKey as an int and IsComputed as a bit,
        /// plus ColumnPrecision and ColumnScale for decimals.
        /// </summary>
        public override IList<MapLineParameter> HandleGetDefaultDestinationLineParameters(MapLine line)
        {
            List<MapLineParameter> parameters = new List<MapLineParameter>();
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                // The timeout is set both in the initialiser and again on the next line. Both use
                // Setup.SetupCommandTimeout, which must convert to an Int32.
                using (SqlCommand command = new SqlCommand(GetTableQuery(string.IsNullOrEmpty(line.TechnicalValue) ? line.TechnicalName : line.TechnicalValue, false)
                    , conn) { CommandTimeout = Convert.ToInt32(Setup.SetupCommandTimeout) })
                {
                    command.CommandTimeout = Convert.ToInt32(Setup.SetupCommandTimeout);

                    conn.Open();

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            int count = 1;
                            while (reader.Read())
                            {
                                string typeValue = GetColumnType(reader);

                                MapLineParameter param = new MapLineParameter(line)
                                {
                                    Number = count,
                                    TechnicalName = reader.GetString(reader.GetOrdinal("ColumnName")),
                                    Name = reader.GetString(reader.GetOrdinal("ColumnName")),
                                    IsRequired = reader.GetInt32(reader.GetOrdinal("IsKey")) != 0 && !reader.GetBoolean(reader.GetOrdinal("IsComputed")),
                                    TypeString = typeValue,
                                };

                                // Computed columns are dropped and do not use up a number. Columns
                                // Id, Total (computed) and Name therefore become parameters 1 (Id)
                                // and 2 (Name).
                                if (!reader.GetBoolean(reader.GetOrdinal("IsComputed")))
                                {
                                    ++count;
                                    parameters.Add(param);
                                }
                            }
                        }
                    }

                    conn.Close();
                }
            }

            // The numbers were given in reading order, so the sort keeps the result set's column
            // order.
            return parameters.OrderBy(x => x.Number).ToList();
        }

        #endregion

        /// <summary>
        /// Tenants of this destination are databases, represented by MssqlTableTenant.
        /// </summary>
        public override TenantBase GetTenantType()
        {
            return new MssqlTableTenant();
        }

        /// <summary>
        /// Validate the destination connection settings.
        /// <para></para> It also then will validate the mapping specific to the destination type the user has selected.
        /// </summary>
        /// <returns></returns>
        public override bool Validate()
        {
            // Needs the effective server and database plus a table name. Each mapped line that
            // passes its own CheckRequired must then also pass CheckRecords, or the whole
            // destination fails.
            if (MssqlServer == string.Empty || MssqlDatabase == string.Empty || MssqlTable == string.Empty)
                return false;

            foreach (MapLine line in Map.Lines)
            {
                if (line.Mapped && line.CheckRequired() && !line.CheckRecords())
                    return false;
            }

            return true;
        }

        public override SendEventArgs Send(TenantBase tenantBase, long current, Map map)
        {
            // The tenant must be an MssqlTableTenant. With any other type, singleTenant is null
            // and reading IsUserAdded throws.
            MssqlTableTenant singleTenant = tenantBase as MssqlTableTenant;

            SendEventArgs args = new SendEventArgs(singleTenant);

            // Get the connection String from the datbase we are working on.
            string connectionString = string.Empty;

            // A tenant the user added carries its own credentials, and UseMssqlSecurity picks
            // login and password over SSPI. A listed database reuses the destination's server and
            // authentication, and only the catalog changes to the tenant's TechnicalName.
            if (singleTenant.IsUserAdded)
            {
                if (singleTenant.UseMssqlSecurity)
                    connectionString = new SqlConnectionStringBuilder { DataSource = singleTenant.ServerName, InitialCatalog = singleTenant.TechnicalName, UserID = singleTenant.Username ?? string.Empty, Password = singleTenant.Password ?? string.Empty, PacketSize = 4096 }.ConnectionString;
                else
                    connectionString = string.Format("Server={0};initial catalog={1};Integrated Security=SSPI;packet size=4096", tenantBase.ServerName, tenantBase.TechnicalName);
            }
            else
            {
                if (!UseWindowsAuthentication)
                    connectionString = new SqlConnectionStringBuilder { DataSource = MssqlServer, InitialCatalog = singleTenant.TechnicalName, UserID = Login ?? string.Empty, Password = Password ?? string.Empty, PacketSize = 4096 }.ConnectionString;
                else
                    connectionString = string.Format("Server={0};initial catalog={1};Integrated Security=SSPI;packet size=4096", MssqlServer, singleTenant.TechnicalName);
            }

            if (map.LogDebug)
            {
                map.Log.AddDocumentDetail(current, @"Reading connection details"
                    , "", true, LogDocumentDetailType.send, tenantBase.Name ?? "", string.Empty);
            }

            // The bool that HandleSend returns is not used here. Any outcome reaches the caller
            // only through what the subclass writes into args.
            HandleSend(connectionString, args, current, map, singleTenant.Name);

            return args;
        }

        /// <summary>
        /// UseMssqlSecurity is set to the opposite of UseWindowsAuthentication. In Send, that same
        /// flag later selects login and password rather than SSPI for user-added tenants.
        /// </summary>
        public override TenantBase CreateDefinedDestinationTenant(string destination)
        {
            MssqlTableTenant tenant = new MssqlTableTenant();

            tenant.Username = Login;
            tenant.Password = Password;
            tenant.ServerName = MssqlServer;
            tenant.Selected = true;
            tenant.TechnicalName = destination;

            if (UseWindowsAuthentication)
                tenant.UseMssqlSecurity = false;
            else
                tenant.UseMssqlSecurity = true;

            return tenant;
        }

        public override void Copy(DestinationBase destination)
        {
        }

        /// <summary>
        /// The destinations handling of the update if exists check.
        /// </summary>
        /// <param name="line"></param>
        public override void HandleSetUpdateIfExits(MapLine line)
        {

        }

        /// <summary>
        /// Handling set for delete update
        /// </summary>
        /// <param name="line"></param>
        public override void HandleSetForDelete(MapLine line)
        {

        }

        /// <summary>
        /// Handling map updates for when a finalisation for moving from one to the next step has finished.
        /// </summary>
        /// <param name="line"></param>
        public override void HandleMappingFinalised(MapLine line)
        {

        }

        /// <summary>
        /// Gets the databases on the server as tenants.
        /// </summary>
        /// <param name="selectedCount"></param>
        /// <returns></returns>
        public override IList<TenantBase> HandleGetDefaultTenants(int selectedCount)
        {
            // Connects to the configured database only to read sys.databases, and each database
            // name becomes a tenant on the same server.
            List<TenantBase> tenants = new List<TenantBase>();
            MssqlTableTenant mssqlTableTenant = new MssqlTableTenant();
            string connectionString = ConnectionString;

            try
            {
                using (SqlConnection conn = new SqlConnection(connectionString))
                {
                    using (SqlCommand command = new SqlCommand("select name from sys.databases order by name asc", conn) { CommandTimeout = Convert.ToInt32(Setup.SetupCommandTimeout) })
                    {
                        command.CommandTimeout = Convert.ToInt32(Setup.SetupCommandTimeout);

                        conn.Open();

                        using (SqlDataReader reader = command.ExecuteReader())
                        {
                            if (reader.HasRows)
                            {
                                while (reader.Read())
                                {
                                    MssqlTableTenant tenant = new MssqlTableTenant()
                                    {
                                        TechnicalName = reader.GetString(reader.GetOrdinal("name")),
                                        Name = reader.GetString(reader.GetOrdinal("name")),
                                        ServerName = MssqlServer
                                    };

                                    // Only the database named in the settings starts selected. An
                                    // exact, case-sensitive match is needed.
                                    if (MssqlDatabase == tenant.TechnicalName)
                                        tenant.Selected = true;

                                    tenants.Add(tenant);
                                }
                            }
                        }

                        conn.Close();
                    }
                }

                return tenants;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Generic lookup will get a route to this option if it the MapLine level has a setting.
        /// </summary>
        /// <param name="column"></param>
        /// <returns></returns>
        public override IList<MapLineParameterOption> HandleGetParameterOptions(MapLineParameter parameter)
        {
            return new List<MapLineParameterOption>();
        }


        public override bool HandleLineCheckRecords(MapLine line)
        {
            return true;
        }

        /// <summary>
        /// Compelte the destination to finalise the connecton. Not in use at present for xml destinations as the save
        /// takes place at handeling lineparameter value per value.
        /// </summary>
        /// <param name="finalizationEvent">Gets the value whether finalisation completed or not.</param>
        public override void HandleFinalization(DestinationBase.FinalizationEvent finalizationEvent)
        {
        }

        /// <summary>
        /// Not in use.
        /// </summary>
        public override void UpdateMapTenants(InvalidImportObject importObject)
        {
        }

        #region Sql Metadata Methods

        /// <summary>
        /// The name is quote-escaped inside the sysobjects string literal. The drop statement uses
        /// it as given, and only objects of type 'P' (procedures) are matched.
        /// </summary>
        private string GetDropCommand(string procName)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("if exists(select * from sysobjects where name = '{0}' and xtype = 'P') ", procName.Replace("'", "''"));
            sb.AppendFormat("drop procedure {0} ", procName);

            return sb.ToString();
        }

        private string GetDeleteProcedure(string procName)
        {
            StringBuilder sbParams = new StringBuilder();
            StringBuilder sbConditions = new StringBuilder();
            StringBuilder sb = new StringBuilder();

            foreach (MssqlTableField column in DestinationFields)
            {
                if (!column.IsMapped)
                    continue;

                if (sbParams.Length > 0)
                    sbParams.AppendFormat(", @{0} {1} ", column.FieldName, column.FieldParam);
                else
                    sbParams.AppendFormat("@{0} {1} ", column.FieldName, column.FieldParam);

                if (sbConditions.Length > 0)
                    sbConditions.AppendFormat("and {0} = @{0} ", column.FieldName);
                else
                    sbConditions.AppendFormat("{0} = @{0} ", column.FieldName);
            }

            sb.AppendFormat("create procedure {0} ", procName);

            if (sbParams.Length > 0)
                sb.Append(sbParams.ToString());

            sb.AppendFormat("as delete from {0} ", MssqlTable);

            if (sbConditions.Length > 0)
                sb.AppendFormat("where {0} ", sbConditions.ToString());

            return sb.ToString();
        }

        /// <summary>
        /// Key columns form the existence test and the update's where clause, and mapped columns
        /// form the set list. Required columns become the declared parameters and the arguments
        /// passed on to the insert procedure named insertName. Each flag is tested separately, so
        /// one column can take part in all three.
        /// </summary>
        private string GetUpdateInsertProcedure(string procName, string insertName)
        {
            StringBuilder sbParam = new StringBuilder();
            StringBuilder sbConditions = new StringBuilder();
            StringBuilder sbUpdateFields = new StringBuilder();

            StringBuilder sbPassParams = new StringBuilder();
            StringBuilder sb = new StringBuilder();

            foreach (MssqlTableField column in DestinationFields)
            {
                if (column.IsKey)
                {
                    if (sbConditions.Length > 0)
                        sbConditions.AppendFormat("and {0} = @{0} ", column.FieldName);
                    else
                        sbConditions.AppendFormat("{0} = @{0} ", column.FieldName);
                }

                if (column.IsMapped)
                {
                    if (sbUpdateFields.Length > 0)
                        sbUpdateFields.AppendFormat(", {0} = @{0} ", column.FieldName);
                    else
                        sbUpdateFields.AppendFormat("{0} = @{0} ", column.FieldName);
                }

                if (column.IsRequired)
                {
                    if (sbPassParams.Length > 0)
                        sbPassParams.AppendFormat(", @{0} ", column.FieldName);
                    else
                        sbPassParams.AppendFormat("@{0} ", column.FieldName);

                    if (sbParam.Length > 0)
                        sbParam.AppendFormat(", @{0} {1} ", column.FieldName, column.FieldParam);
                    else
                        sbParam.AppendFormat("@{0} {1} ", column.FieldName, column.FieldParam);
                }
            }

            sb.AppendFormat("create procedure {0} ", procName);

            if (sbParam.Length > 0)
                sb.Append(sbParam.ToString());

            // With no key columns the test becomes "if exists(select * from T )", which is true
            // whenever the table has any row. In that case the update runs with no where clause.
            sb.AppendFormat("as if exists(select * from {0} ", MssqlTable);

            if (sbConditions.Length > 0)
                sb.AppendFormat("where {0}) ", sbConditions.ToString());
            else
                sb.Append(") ");

            sb.Append("begin ");
            sb.AppendFormat("update {0} ", MssqlTable);

            if (sbUpdateFields.Length > 0)
                sb.AppendFormat("set {0} ", sbUpdateFields.ToString());

            if (sbConditions.Length > 0)
                sb.AppendFormat("where {0} ", sbConditions.ToString());

            sb.Append("end else begin ");
            // Falls back to the insert procedure with the same required parameters, so that
            // procedure must exist under insertName by the time this one runs.
            sb.AppendFormat(" exec {0} {1} ", insertName, sbPassParams.ToString());
            sb.Append("end");

            return sb.ToString();
        }

        private string GetInsertProcedure(string procName)
        {
            StringBuilder sbParams = new StringBuilder();
            StringBuilder sbFields = new StringBuilder();
            StringBuilder sbValues = new StringBuilder();
            StringBuilder sb = new StringBuilder();

            foreach (MssqlTableField column in DestinationFields)
            {
                if (!column.IsRequired)
                    continue;

                if (sbFields.Length > 0)
                    sbFields.AppendFormat(", {0} ", column.FieldName);
                else
                    sbFields.AppendFormat("{0} ", column.FieldName);

                if (sbValues.Length > 0)
                    sbValues.AppendFormat(", @{0} ", column.FieldName);
                else
                    sbValues.AppendFormat("@{0} ", column.FieldName);

                if (sbParams.Length > 0)
                    sbParams.AppendFormat(", @{0} {1} ", column.FieldName, column.FieldParam);
                else
                    sbParams.AppendFormat("@{0} {1} ", column.FieldName, column.FieldParam);
            }

            sb.AppendFormat("create procedure {0} ", procName);

            if (sbParams.Length > 0)
                sb.Append(sbParams.ToString());

            sb.AppendFormat("as insert into {0} ({1}) ", MssqlTable, sbFields.ToString());
            sb.AppendFormat("values ( {0} )", sbValues.ToString());

            return sb.ToString();
        }

        /// <summary>
        /// Each procedure is dropped and created as a separate command, because CREATE PROCEDURE
        /// has to be alone in its batch. The insert procedure is created before the update one that
        /// calls it. All six commands share one transaction, so any failure rolls back every drop
        /// and create.
        /// </summary>
        private string CreateProcedures(string connection, bool enabled)
        {
            string error = string.Empty;
            // The names embed MssqlTable as it is, so a table "Orders" gives sc_Orders_forDelete,
            // sc_Orders_forInsert and sc_Orders_updateIfExists.
            string deleteName = "sc_" + MssqlTable + "_forDelete";
            string insertName = "sc_" + MssqlTable + "_forInsert";
            string updateName = "sc_" + MssqlTable + "_updateIfExists";

            using (SqlConnection conn = new SqlConnection(connection))
            {
                conn.Open();

                SqlTransaction transaction = conn.BeginTransaction();

                SqlCommand forDeleteDrop = new SqlCommand(GetDropCommand(deleteName), conn, transaction) { CommandTimeout = Convert.ToInt32(Setup.SetupCommandTimeout) };
                SqlCommand forDelete = new SqlCommand(GetDeleteProcedure(deleteName), conn, transaction) { CommandTimeout = Convert.ToInt32(Setup.SetupCommandTimeout) };
                SqlCommand forInsertDrop = new SqlCommand(GetDropCommand(insertName), conn, transaction) { CommandTimeout = Convert.ToInt32(Setup.SetupCommandTimeout) };
                SqlCommand forInsert = new SqlCommand(GetInsertProcedure(insertName), conn, transaction) { CommandTimeout = Convert.ToInt32(Setup.SetupCommandTimeout) };
                SqlCommand updateIfExistDrop = new SqlCommand(GetDropCommand(updateName), conn, transaction) { CommandTimeout = Convert.ToInt32(Setup.SetupCommandTimeout) };
                SqlCommand updateIfExist = new SqlCommand(GetUpdateInsertProcedure(updateName, insertName), conn, transaction) { CommandTimeout = Convert.ToInt32(Setup.SetupCommandTimeout) };

                try
                {
                    forDeleteDrop.ExecuteNonQuery();
                    forDelete.ExecuteNonQuery();
                    forInsertDrop.ExecuteNonQuery();
                    forInsert.ExecuteNonQuery();
                    updateIfExistDrop.ExecuteNonQuery();
                    updateIfExist.ExecuteNonQuery();
                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    transaction.Rollback();

                    // Returns the message of the first failing command. An empty string means all
                    // three procedures were committed.
                    error = ex.Message;
                }
                finally
                {
                    transaction.Dispose();
                    conn.Close();
                }
            }

            return error;
        }

        /// <summary>
        /// Gets the column type from the destination database metadata row .
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public string GetColumnType(SqlDataReader reader)
        {
            // Only decimal types get precision and scale appended. ColumnType "decimal" with
            // precision 18 and scale 2 gives "decimal(18,2)", and other types such as "nvarchar"
            // come back unchanged. Both values are read as bytes, so the query must return them as
            // tinyint.
            string columnPrecision = string.Empty;
            string columnScale = string.Empty;
            string columnType = reader.GetString(reader.GetOrdinal("ColumnType"));

            if (columnType == "Decimal" || columnType == "decimal")
            {
                columnPrecision = reader.GetByte(reader.GetOrdinal("ColumnPrecision")).ToString();
                columnScale = reader.GetByte(reader.GetOrdinal("ColumnScale")).ToString();

                columnType = string.Format("{0}({1},{2})", columnType, columnPrecision, columnScale);
            }

            return columnType;
        }

        /// <summary>
        /// Converts through Convert.ChangeType, and any conversion error reaches the caller
        /// unchanged.
        /// </summary>
        private object CheckSqlColumnType(object rowObj, Type type)
        {
            try
            {
                return Convert.ChangeType(rowObj, type);
            }
            catch (Exception)
            {
                throw;
            }
        }

        private string GetLookupRowValue(DataColumn column, object value)
        {
            string columnType = column.DataType.ToString();

            switch (columnType)
            {
                case "DateTime":
                    try
                    {
                        DateTime temp = (DateTime)value;
                        columnType = string.Format("CONVERT(datetime,'{0}' ", string.Format("{0:yyyy-MM-dd hh:mm:ss.fff}", temp));
                    }
                    catch
                    {
                        columnType = string.Empty;
                    }
                    break;
                case "Boolean":  //Fall-through
                case "Decimal":  //Fall-through
                case "Double":  //Fall-through
                case "Int16":  //Fall-through
                case "Int32":  //Fall-through
                case "Int64":  //Fall-through
                case "Single":  //Fall-through
                    return (string)value;
                default:
                    return string.Format("'{0}'", value.ToString().Replace("'", "''"));

            }
            return columnType;
        }

        /// <summary>
        /// Runs the query on a separate connection and reads the "Result" column of the first row
        /// as trimmed text. Any failure, including an empty result, returns null.
        /// </summary>
        private object RunLookupQuery(string query, string connection)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(connection))
                {
                    using (SqlCommand command = new SqlCommand(query, conn) { CommandTimeout = Convert.ToInt32(Setup.SetupCommandTimeout) })
                    {
                        conn.Open();

                        using (SqlDataReader reader = command.ExecuteReader())
                        {
                            reader.Read();

                            return reader.GetProviderSpecificValue(reader.GetOrdinal("Result")).ToString().Trim();
                        }
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        #endregion

        #region Xml Methods

        /// <summary>
        /// Creates the element from the current _xmlDoc, so it can only be appended inside the
        /// current line's payload.
        /// </summary>
        private XmlElement GetNewXmlElement(string Name, string nodeValue)
        {
            XmlElement newEle = _xmlDoc.CreateElement(Name);
            newEle.InnerText = nodeValue;

            return newEle;
        }

        /// <summary>
        /// Builds the shape &lt;Parameter Type="..."
        /// IsKey="true"&gt;&lt;Name&gt;..&lt;/Name&gt;&lt;Value&gt;..&lt;/Value&gt;&lt;/Parameter&gt;.
        /// The first attribute takes its name from attName, and IsKey is added only for required
        /// parameters.
        /// </summary>
        public XmlElement GetNewXmlAttribute(string Name, string nodeValue, string attName, string attValue, MapLineParameter param)
        {
            XmlElement name = _xmlDoc.CreateElement("Name");
            name.InnerText = Name;

            XmlElement value = _xmlDoc.CreateElement("Value");
            value.InnerText = nodeValue;

            XmlElement element = _xmlDoc.CreateElement("Parameter");
            element.AppendChild(name);
            element.AppendChild(value);

            XmlAttribute attribute = _xmlDoc.CreateAttribute(attName);
            attribute.InnerText = attValue;
            element.Attributes.Append(attribute);

            XmlAttribute isKeyAtts = _xmlDoc.CreateAttribute("IsKey");
            isKeyAtts.InnerText = "true";
            if (param.IsRequired)
                element.Attributes.Append(isKeyAtts);

            return element;
        }


        #endregion

        /// <summary>
        /// Not in use.
        /// </summary>
        public override IList<string> OutXmlStrings
        {
            // Always returns a new empty list, so callers see no XML strings from this
            // destination.
            get { return new List<string>(); }
        }

        /// <summary>
        /// Not in use.
        /// </summary>
        public override bool AllowExportXml
        {
            get { return false; }
        }

        /// <summary>
        /// Returns destination columns valid for this connector.
        /// </summary>
        /// <returns></returns>
        public override IList<Type> ValidColumnTypes()
        {
            // Returns an empty list, so no column types are declared as valid for this connector.
            return new List<Type>();
        }

        /// <summary>
        /// Gets all the columns from the destination table and saves them to a datatable.
        /// </summary>
        /// <param name="technicalName">Destination table name.</param>
        /// <param name="allcolumns">Method used to build a query, whether all columns should be retrieved or not.</param>
        /// <returns>Returns a datatable of destination columns.</returns>
        public DataTable GetDestinationTable(string technicalName, bool allcolumns)
        {
            // The columns are created without a type, so they default to string. The IsKey int and
            // the bool flags are stored as their text form.
            DataTable destinationTable = new DataTable();

            DataColumn nameColumn = new DataColumn("Name");
            DataColumn typeColumn = new DataColumn("Type");
            DataColumn isKeyColumn = new DataColumn("IsKey");
            DataColumn isOutputColumn = new DataColumn("IsOutput");
            DataColumn isIdentityColumn = new DataColumn("IsIdentity");

            destinationTable.Columns.Add(nameColumn);
            destinationTable.Columns.Add(typeColumn);
            destinationTable.Columns.Add(isKeyColumn);
            destinationTable.Columns.Add(isOutputColumn);
            destinationTable.Columns.Add(isIdentityColumn);

            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                using (SqlCommand command =
                    new SqlCommand(GetTableQuery(technicalName, true), conn) { CommandTimeout = Convert.ToInt32(Setup.SetupCommandTimeout) })
                {
                    conn.Open();

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            while (reader.Read())
                            {
                                string typeValue = GetColumnType(reader);
                                string colName = reader.GetOrdinal("ColumnName").GetType().ToString();

                                // Column names are read from the reader on every row so that
                                // queries without IsOutput or IsIdentity still work. Those two
                                // cells are then stored as DBNull.
                                var columnNames = Enumerable.Range(0, reader.FieldCount)
                                                            .Select(reader.GetName)
                                                            .ToList();

                                object isOutput = columnNames.Contains("IsOutput") ? reader.GetBoolean(reader.GetOrdinal("IsOutput")) : (object)null;

                                object isIdentity = columnNames.Contains("IsIdentity") ? reader.GetBoolean(reader.GetOrdinal("IsIdentity")) : (object)null;

                                // The first cell must be the column name and the second the type
                                // string, because GetDestinationColumnType reads them by position
                                // 0 and 1.
                                destinationTable.Rows.Add(reader.GetString(reader.GetOrdinal("ColumnName")).ToString(), typeValue, reader.GetInt32(reader.GetOrdinal("IsKey")), isOutput, isIdentity);
                            }
                        }
                    }

                    conn.Close();
                }
            }

            return destinationTable;
        }

        /// <summary>
        /// Gets the column type from the specified destination table by using the column name.
        /// </summary>
        /// <param name="columnName"></param>
        /// <returns></returns>
        public string GetDestinationColumnType(string columnName)
        {
            // Searches the table loaded by the last HandleLineBegin or HandleGroupedLineBegin, so
            // it needs one of those to have run. Names match exactly and case-sensitively, and
            // null means no such column.
            foreach (DataRow dr in _destinationTable.Rows)
            {
                if ((string)dr[0] == columnName)
                    return dr[1].ToString();
            }

            return null;
        }

        #endregion

        /// <summary>
        /// The server followed by the descriptions of the mapped lines (one table or procedure each).
        /// </summary>
        public override string GetDestinationDetails()
        {
            var lines = new StringBuilder();
            foreach (var line in Map.Lines)
            {
                if (line.Mapped)
                    lines.Append(lines.Length == 0 ? line.Description : ", " + line.Description);
            }
            return "SQL server: " + MssqlServer + Environment.NewLine + lines;
        }
    }
}
