/*
 * Runs one SQL Server stored procedure for each send. The procedure name comes from
 * ROOT/TechnicalName in XmlDoc, and input parameters come from the Name/Value pairs under
 * ROOT/Parameters. Output parameters come from the _destinationTable rows flagged IsOutput. After
 * the call, a nonzero int output marks failure and the varchar output carries the message. When
 * IseConnectProcedure is set, that text is treated as error codes and looked up in taErrorCode in
 * DynamicsDB through GetEconnectErrorMessage. IsValidStoredProc checks that a procedure exposes
 * both the int and the varchar output that HandleSend depends on.
 */
using lanleRa.PelroTec.Engine;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml;
using System.Web.Script.Serialization;

namespace lanleRa.PelroTec.Connectors.Generic
{
    [DataContract]
    [Destination("Microsoft SQL Stored Procedure", true, true, false, "mssql_sproc_destination.png")]
    public class MssqlStoredProcDestination : MssqlDestinationBase
    {
        public MssqlStoredProcDestination()
        {
        }
        
        public MssqlStoredProcDestination(Map map) : base(map)
        {
        }
        
        /// <summary>
        /// When true, a failing procedure's varchar output is split into space-separated codes
        /// whose descriptions are looked up, rather than being shown as it is.
        /// </summary>
        private bool _iseConnectProcedure;
        
        [DataMember]
        public bool IseConnectProcedure
        {
            get { return _iseConnectProcedure; }
            set { _iseConnectProcedure = value; }
        }
        
        /// <summary>
        /// Used as the initial catalog for the error-code lookup; it is read only on the failure
        /// path when IseConnectProcedure is true.
        /// </summary>
        private string _dynamicsDB;
        
        [DataMember]
        public string DynamicsDB
        {
            get { return _dynamicsDB; }
            set { _dynamicsDB = value; }
        }
        
        /// <summary>
        /// A procedure call has no delete, update-if-exists or update-blank behaviour, so all three
        /// flags are false, and the GetMapLine overrides below return them.
        /// </summary>
        public override bool AllowForDelete
        {
            get { return false; }
        }
        
        public override bool AllowUpdateIfExits
        {
            get { return false; }
        }
        
        public override bool AllowUpdateBlanks
        {
            get { return false; }
        }
        
        public override string LineDescriptionPlural
        {
            get { return "Stored Procedures"; }
        }
        
        /// <summary>
        /// Returns a new empty list on each call.
        /// </summary>
        public override IList<Type> CopyTypes
        {
            get { return new List<Type>(); }
        }
        
        public override string LineDescriptionSingular
        {
            get { return "Stored Procedure"; }
        }
        
        public override bool AllowMultiLines()
        {
            return false;
        }
        
        /// <summary>
        /// Both connector-specific fields are reset before the base setup runs, so the base setup
        /// sees the cleared values.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _iseConnectProcedure = false;
            _dynamicsDB = string.Empty;
            base.HandleDerivedSetup();
        }
        
        /// <summary>
        /// Delegates to TableQuery, which reads procedure parameters instead of table columns.
        /// </summary>
        public override string GetTableQuery(string objectName, bool allColumns)
        {
            return TableQuery(objectName, allColumns);
        }
        
        /// <summary>
        /// Left empty; output values are read inside HandleSend right after execution.
        /// </summary>
        public override void AddParameterOutputValues(MapLine line)
        {
        }
        
        /// <summary>
        /// Returns true with Success set when the call succeeds or when there is no procedure name.
        /// Returns false with Error set when the int output is nonzero or any exception is thrown.
        /// RunPostTasks is set first so that it holds on every return path. The connect string is
        /// supplied by the caller.
        /// </summary>
        public override bool HandleSend(string connect, SendEventArgs args, long current, Map map, string tenantName)
        {
            args.RunPostTasks = true;
            try
            {
                // A missing TechnicalName node means there is nothing to execute, and this counts
                // as success rather than as an error.
                if (XmlDoc.SelectSingleNode(@"//ROOT/TechnicalName") == null)
                {
                    args.Success = true;
                    return true;
                }

                using (SqlConnection conn = new SqlConnection(connect))
                {
                    conn.Open();
                    SqlCommand comm = new SqlCommand(XmlDoc.SelectSingleNode(@"//ROOT/TechnicalName").InnerText, conn);
                    // A non-numeric timeout setting makes Convert.ToInt32 throw, and the outer
                    // catch reports it.
                    comm.CommandTimeout = Convert.ToInt32(Setup.SetupCommandTimeout);
                    try
                    {
                        if (map.LogDebug) map.Log.AddDocumentDetail(current, "Building stored procedure call", "", true, LogDocumentDetailType.send, tenantName, "");
                        comm.CommandType = CommandType.StoredProcedure;
                        // Names and values are paired by position: the idx-th Name goes with the
                        // idx-th Value. Each Parameter element therefore needs both children, or
                        // the values fall out of step.
                        XmlNodeList parameterNameList = XmlDoc.SelectNodes(@"//ROOT/Parameters/Parameter/Name");
                        XmlNodeList parameterValueList = XmlDoc.SelectNodes(@"//ROOT/Parameters/Parameter/Value");
                        var idx = 0;
                        if ((parameterNameList != null))
                        {
                            foreach (XmlNode node in parameterNameList)
                            {
                                // The SQL type is resolved from the destination column's type name
                                // through GetSqlDbType. An unrecognised name makes Enum.Parse
                                // throw, which the catch below handles. The value is assigned as
                                // its text.
                                SqlParameter param = new SqlParameter("@" + node.InnerText, GetSqlDbType(GetDestinationColumnType(node.InnerText)));
                                param.Value = parameterValueList[idx].InnerText;
                                comm.Parameters.Add(param);
                                idx++;
                            }
                        }
                        // Column 0 of each IsOutput row is taken as the parameter name, with '@'
                        // prepended, and column 1 as its type name. Size 8000 lets variable-length
                        // outputs such as varchar return up to that many bytes.
                        foreach (DataRow row in _destinationTable.Rows)
                        {
                            if (row["IsOutput"].ToString().ToLower() == @"true")
                            {
                                SqlParameter param = new SqlParameter("@" + row[0], GetSqlDbType(row[1].ToString()));
                                param.Direction = ParameterDirection.Output;
                                param.Value = null;
                                param.Size = 8000;
                                comm.Parameters.Add(param);
                            }
                        }
                        if (map.LogDebug) map.Log.AddDocumentDetail(current, "Executing stored procedure", "", true, LogDocumentDetailType.send, tenantName, "");
                        #pragma warning disable
                        // The reader is closed at once because ADO.NET fills output parameter
                        // values only after the reader is closed, so the checks below must come
                        // after Close.
                        SqlDataReader reader = comm.ExecuteReader();
                        reader.Close();
                        #pragma warning restore
                        if (map.LogDebug) map.Log.AddDocumentDetail(current, "Stored procedure run complete", "", true, LogDocumentDetailType.send, tenantName, "");
                        comm.Parameters.Cast<SqlParameter>().Where(x => x.Direction == ParameterDirection.Output).ToList();
                        // First takes the first int output parameter. If there is none, it throws
                        // InvalidOperationException, and a DBNull value makes Convert.ToInt32
                        // throw. Both land in the catch below. A value of 0 means success, and any
                        // other value takes the error path.
                        if (Convert.ToInt32(comm.Parameters.Cast<SqlParameter>().First(x => x.SqlDbType == SqlDbType.Int && x.Direction == ParameterDirection.Output).Value) != 0)
                        {
                            // The first varchar output holds the error text; IsValidStoredProc
                            // checks that such an output exists.
                            SqlParameter stringReturn = comm.Parameters.Cast<SqlParameter>().First(x => x.Direction == ParameterDirection.Output && x.SqlDbType == SqlDbType.VarChar);
                            args.Success = false;
                            if (!(IseConnectProcedure))
                            {
                                args.Error = stringReturn.Value.ToString().Trim();
                            }
                            else
                            {
                                // Each carriage return becomes three spaces. Two matched
                                // descriptions "A" and "B" arrive as "A\r\nB\r\n" with Windows
                                // line endings and become "A   \nB   \n". An empty result means
                                // that no code matched a taErrorCode row.
                                string errorMessage = GetEconnectErrorMessage(args, stringReturn.Value.ToString().Trim()).Replace("\r", "   ");
                                if (string.IsNullOrEmpty(errorMessage))
                                {
                                    args.Error = string.Format("Could not find error code : {0} in the error codes table", stringReturn.Value.ToString().Trim());
                                }
                                else
                                {
                                    args.Error = errorMessage;
                                }
                            }
                            return false;
                        }
                        args.Success = true;
                        return true;
                    }
                    catch (Exception ex)
                    {
                        // Formatting the message reads args.Tenant. If that throws, the inner
                        // catch falls back to the new exception's own message.
                        try
                        {
                            args.Success = false;
                            args.Error = string.Format(@"Error processing Tenant SQL Server: {0} Database : {1} - {2}", args.Tenant.ServerName, args.Tenant.TechnicalName, ex.Message);
                            return false;
                        }
                        catch (Exception exx)
                        {
                            args.Success = false;
                            args.Error = exx.Message;
                            return false;
                        }
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                args.Success = false;
                args.Error = string.Format(@"Error processing Tenant SQL Server: {0} Database : {1} - {2}", args.Tenant.ServerName, args.Tenant.TechnicalName, ex.Message);
                return false;
            }
        }
        
        public override bool HandleMapBegin()
        {
            return base.HandleMapBegin();
        }
        
        public override IList<ColumnBase> HandleGetDestinationDefinedSourceColumns(MapLine line)
        {
            return new List<ColumnBase>();
        }
        
        public override string HandleStartDestinationRun()
        {
            return string.Empty;
        }
        
        public override IList<Type> GetDestinationMappings()
        {
            return new List<Type>();
        }
        
        /// <summary>
        /// A null DynamicsDB is turned into an empty string so that later reads never see null.
        /// </summary>
        public override void ValidateImportDestination()
        {
            if (string.IsNullOrEmpty(DynamicsDB))
            {
                DynamicsDB = string.Empty;
            }
        }
        
        public override IList<Type> ValidColumnTypes()
        {
            return new List<Type>();
        }
        
        public override bool GetMapLineUpdateIfExists(MapLine line)
        {
            return AllowUpdateIfExits;
        }
        
        public override bool GetMapLineUpdateBlankData(MapLine line)
        {
            return AllowUpdateBlanks;
        }
        
        public override bool GetMapLineEnforceGroup(MapLine line)
        {
            return EnforceGroupBy;
        }
        
        public override bool GetMapLineForDelete(MapLine line)
        {
            return AllowForDelete;
        }
        
        /// <summary>
        /// Builds a catalog query that returns one row per parameter of the named procedure, using
        /// the column aliases the schema handling expects. A name written as [schema].[name] is
        /// split. For "[dbo].[MyProc]", IndexOf("].[") is 4, Substring(1, 3) gives "dbo",
        /// Substring(7) gives "MyProc]", and trimming the last character leaves "MyProc". A bare
        /// name matches in any schema.
        /// </summary>
        private string TableQuery(string objectName, bool allColumns)
        {
            var sb = new System.Text.StringBuilder();
            string schema = String.Empty;
            string validObjectName = objectName;
            //Check if object name has schema in it, and if so extract it.
            if (objectName.Contains(@"].["))
            {
                schema = objectName.Substring(1, (objectName.IndexOf(@"].[") - 1));
                validObjectName = objectName.Substring(objectName.IndexOf(@"].[") + 3);
                validObjectName = validObjectName.Substring(0, validObjectName.Length - 1);
            }
            // SUBSTRING from position 2 drops the leading '@' of each parameter name; HandleSend
            // adds it back when it builds parameters.
            sb.Append(@"select distinct c.parameter_id as 'ColumnId', SUBSTRING(c.name, 2, LEN(c.name) - 1) as 'ColumnName', ");
            sb.Append(@"c.max_length as 'ColumnLength', t.name as 'ColumnType', ");
            sb.Append(@"c.precision as 'ColumnPrecision', c.scale as 'ColumnScale', ");
            // sys.all_parameters has no computed flag, so IsComputed is a constant 0 bit. IsOutput
            // is taken from the catalog.
            sb.Append(@"isnull(keys.column_id,0) 'IsKey', t.allownulls as 'AllowNulls', c.is_output as 'IsOutput', convert(bit,0) as 'IsComputed' ");
            sb.Append(@"from sys.all_parameters c ");
            sb.Append(@"inner join sys.objects o on o.object_id = c.object_id ");
            sb.Append(@"inner join sys.systypes t on t.xtype = c.system_type_id and t.xusertype = c.user_type_id ");
            if (!String.IsNullOrEmpty(schema))
            {
                // Single quotes are doubled so that the schema name stays inside its string
                // literal.
                sb.AppendFormat(@"inner join sys.schemas s on s.schema_id = o.schema_id and s.name='{0}'", schema.Replace("'", "''"));
            }
            // The keys subquery lists columns belonging to primary-key or unique constraints. It
            // is matched on parameter_id against column_id, and unmatched rows get IsKey 0 through
            // isnull.
            sb.Append(@"left join ( ");
            sb.Append(@"select distinct o.column_id, o.name, o.object_id ");
            sb.Append(@"from sys.key_constraints c ");
            sb.Append(@"inner join sys.index_columns i on i.index_id = c.unique_index_id and i.object_id = c.parent_object_id ");
            sb.Append(@"inner join sys.columns o on o.column_id = i.column_id and o.object_id = c.parent_object_id and o.is_identity = 0 ");
            sb.Append(@") keys on keys.column_id = c.parameter_id and keys.object_id = o.object_id ");
            // When allColumns is false, output parameters are left out, so only inputs are listed.
            sb.AppendFormat(allColumns ? "where o.name = '{0}' " : "where o.name = '{0}' and c.is_output <> 1 ", validObjectName.Replace("'", "''"));
            return sb.ToString();
        }
        
        /// <summary>
        /// Maps a SQL Server type name to SqlDbType by case-insensitive enum name; for example,
        /// "varchar" becomes VarChar and "int" becomes Int. "numeric" has no SqlDbType member, so
        /// it is renamed to decimal first. Any other name without a member, such as sysname, makes
        /// Enum.Parse throw ArgumentException.
        /// </summary>
        private SqlDbType GetSqlDbType(string type)
        {
            if (type == "numeric")
            {
                type = "decimal";
            }
            return (SqlDbType)Enum.Parse(typeof(SqlDbType), type, true);
        }
        
        /// <summary>
        /// True only when the procedure has at least one int output and at least one varchar
        /// output, the pair that HandleSend reads after each call. Type names are compared exactly,
        /// so nvarchar or bigint outputs do not count.
        /// </summary>
        public bool IsValidStoredProc(string technicalName)
        {
            bool isInt = false;
            bool isString = false;

            var columns = GetDestinationTable(technicalName, true);

            foreach (DataRow row in columns.Rows)
            {
                if (row["IsOutput"].ToString().ToLower() == @"true")
                {
                    if (row["Type"].ToString() == "int")
                    {
                        isInt = true;
                    }

                    if (row["Type"].ToString() == "varchar")
                    {
                        isString = true;
                    }
                }
            }

            return isInt && isString;
        }
        
        /// <summary>
        /// Returns the trimmed ErrorDesc of every taErrorCode row whose ErrorCode matches one of
        /// the codes, each followed by a newline. It returns an empty string when nothing matches.
        /// Any exception thrown here propagates to HandleSend's inner catch.
        /// </summary>
        private string GetEconnectErrorMessage(SendEventArgs args, string errorCode)
        {
            string connect = String.Empty;
            if (!(UseWindowsAuthentication))
            {
                // SQL authentication uses the destination's Login and Password, with null treated
                // as empty, against the tenant's server. Windows authentication connects to
                // MssqlServer instead.
                connect = new SqlConnectionStringBuilder { DataSource = args.Tenant.ServerName, InitialCatalog = DynamicsDB, UserID = Login ?? string.Empty, Password = Password ?? string.Empty, PacketSize = 4096 }.ConnectionString;
            }
            else
            {
                connect = String.Format(@"Server={0};initial catalog={1};Integrated Security=SSPI;packet size=4096", MssqlServer, DynamicsDB);
            }
            // "101 202" splits into {"101", "202"} and produces "@code0,@code1", so the IN list is
            // bound as one parameter per code. An empty code string produces "in ()", which SQL
            // Server rejects.
            string[] codes = errorCode.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            string code = string.Join(",", codes.Select((c, i) => "@code" + i));
            using (SqlConnection conn = new SqlConnection(connect))
            {
                conn.Open();
                string errorString = string.Empty;
                using (SqlCommand comm = new SqlCommand(string.Format(@"Select * from taErrorCode where ErrorCode in ({0})", code), conn))
                {
                    comm.CommandTimeout = Convert.ToInt32(Setup.SetupCommandTimeout);
                    for (int i = 0; i < codes.Length; i++)
                    {
                        comm.Parameters.AddWithValue("@code" + i, codes[i]);
                    }
                    using (SqlDataReader rdr = comm.ExecuteReader())
                    {
                        if (rdr.HasRows)
                        {
                            while (rdr.Read())
                            {
                                // The verbatim @"\r\n" matches a literal backslash-r-backslash-n
                                // sequence in the stored text, not a real line break, and replaces
                                // it with two spaces.
                                errorString = errorString + rdr.GetString(rdr.GetOrdinal("ErrorDesc")).Trim().Replace(@"\r\n", "  ") + Environment.NewLine;
                            }
                        }
                    }
                }
                conn.Close();
                return errorString;
            }
        }
        
        /// <summary>
        /// Serializes a MssqlStoredProcDestinationModel built from this instance, not the
        /// destination itself.
        /// </summary>
        public override string GetDestinationJson()
        {
            var jsSerializer = new JavaScriptSerializer();
            return jsSerializer.Serialize(new MssqlStoredProcDestinationModel(this));
        }
        
        public override string GetDestinationDetailUrl()
        {
            return "../../Generic/MssqlStoredProcDestination";
        }
        
        /// <summary>
        /// Left empty, so incoming JSON is not applied to this destination.
        /// </summary>
        public override void UpdateDestinationJson(string json)
        {
        }
    }
}
