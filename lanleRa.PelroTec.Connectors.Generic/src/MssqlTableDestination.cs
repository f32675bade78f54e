/*
 * Writes mapped records into a SQL Server table by generating T-SQL text. For each map line,
 * HandleLineParametersEnd turns the current XmlDoc into one statement through GetSql and appends
 * it to _stringList. GetSql chooses an insert, an update-or-insert or a delete from ROOT/Action.
 * HandleSend then runs the collected statements in order inside one transaction: it commits only
 * if every statement succeeds and rolls back otherwise. Column types from GetDestinationColumnType
 * decide how FormatForSql renders each value. IsIdentity, which reads _destinationTable, keeps
 * identity columns out of SET and INSERT lists.
 */
using lanleRa.PelroTec.Engine;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using System.Web.Script.Serialization;

namespace lanleRa.PelroTec.Connectors.Generic
{
    [DataContract]
    [Destination("Microsoft SQL Table", true, true, false, "mssql_tbl_destination.png")]
    public class MssqlTableDestination : MssqlDestinationBase
    {
        public MssqlTableDestination()
        {
        }
        
        public MssqlTableDestination(Map map) : base(map)
        {
        }
        
        /// <summary>
        /// Tables support delete and update-if-exists but not updating from blank values; the
        /// GetMapLine overrides below return these flags.
        /// </summary>
        public override bool AllowForDelete
        {
            get { return true; }
        }
        
        public override bool AllowUpdateIfExits
        {
            get { return true; }
        }
        
        public override bool AllowUpdateBlanks
        {
            get { return false; }
        }
        
        public override string LineDescriptionPlural
        {
            get { return "Tables"; }
        }
        
        public override string LineDescriptionSingular
        {
            get { return "Table"; }
        }
        
        /// <summary>
        /// Returns true; each line queues its own statement in _stringList.
        /// </summary>
        public override bool AllowMultiLines()
        {
            return true;
        }
        
        /// <summary>
        /// The statement is built from XmlDoc as it stands when this line's parameters end, and it
        /// is queued for HandleSend.
        /// </summary>
        public override bool HandleLineParametersEnd(MapLine mapLine, long lineNo, string tenantName)
        {
            _stringList.Add(GetSql(XmlDoc));
            return true;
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
        
        public override void ValidateImportDestination()
        {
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
        /// Lists every column of the named table with its type, key, nullability, identity and
        /// computed flags; allColumns is not read. A [schema].[name] name is split the same way as
        /// in the stored-procedure query. For "[sales].[Orders]", the schema is "sales" and the
        /// object is "Orders".
        /// </summary>
        public override string GetTableQuery(string objectName, bool allColumns)
        {
            string validObjectName = objectName;
            string schema = string.Empty;
            if (validObjectName.Contains(@"].["))
            {
                schema = objectName.Substring(1, (objectName.IndexOf(@"].[") - 1));
                validObjectName = objectName.Substring(objectName.IndexOf(@"].[") + 3);
                validObjectName = validObjectName.Substring(0, validObjectName.Length - 1);
            }
            var sb = new System.Text.StringBuilder();
            sb.Append(@"select distinct c.column_id as 'ColumnId', c.name as 'ColumnName', ");
            sb.Append(@"c.max_length as 'ColumnLength', t.name as 'ColumnType', ");
            sb.Append(@"c.precision as 'ColumnPrecision', c.scale as 'ColumnScale', ");
            // IsKey holds the column_id of a primary-key or unique-constraint column, or 0 for
            // other columns.
            sb.Append(@"isnull(keys.column_id,0) as 'IsKey', c.is_nullable as 'AllowNulls' , c.is_identity as 'IsIdentity', c.is_computed as 'IsComputed'");
            sb.Append(@"from sys.columns c ");
            sb.Append(@"inner join sys.objects o on o.object_id = c.object_id ");
            sb.Append(@"inner join sys.systypes t on t.xtype = c.system_type_id and t.xusertype = c.user_type_id ");
            if (!string.IsNullOrEmpty(schema))
            {
                sb.AppendFormat(@" inner join sys.schemas s on s.schema_id = o.schema_id and s.name = '{0}' ", schema.Replace("'", "''"));
            }
            sb.Append(@"left join ( ");
            sb.Append(@"select distinct o.column_id, o.name, o.object_id ");
            sb.Append(@"from sys.key_constraints c ");
            sb.Append(@"inner join sys.index_columns i on i.index_id = c.unique_index_id and i.object_id = c.parent_object_id ");
            sb.Append(@"inner join sys.columns o on o.column_id = i.column_id and o.object_id = c.parent_object_id ");
            sb.Append(@") keys on keys.column_id = c.column_id and keys.object_id = o.object_id ");
            sb.AppendFormat(@"where o.name = '{0}' ", validObjectName.Replace("'", "''"));
            return sb.ToString();
        }
        
        public override void AddParameterOutputValues(MapLine line)
        {
        }
        
        /// <summary>
        /// Open and BeginTransaction run before the try block, so a failure in either propagates to
        /// the caller instead of setting args.Error. Every statement shares the one command and
        /// transaction, and success is reported only after Commit.
        /// </summary>
        public override bool HandleSend(string connect, SendEventArgs args, long current, Map map, string tenantName)
        {
            args.RunPostTasks = true;
            using (SqlConnection conn = new SqlConnection(connect))
            {
                conn.Open();
                SqlCommand comm = conn.CreateCommand();
                comm.CommandTimeout = Convert.ToInt32(Setup.SetupCommandTimeout);
                SqlTransaction transaction = conn.BeginTransaction(@"SQLTransaction");
                comm.Connection = conn;
                comm.Transaction = transaction;
                try
                {
                    if (map.LogDebug) map.Log.AddDocumentDetail(current, "Building table statements", "", true, LogDocumentDetailType.send, tenantName, "");
                    foreach (string strComm in _stringList)
                    {
                        comm.CommandText = strComm;
                        // ExecuteNonQuery returns -1 when no statement counted rows. An example is
                        // an INSERT whose IF NOT EXISTS guard found the key already present. That
                        // case aborts the whole batch. A DELETE that matches nothing returns 0 and
                        // passes.
                        if (comm.ExecuteNonQuery() == -1)
                        {
                            throw new Exception("The record already exists and the Update If Exists flag is not set to allow updates.");
                        }
                    }
                    if (map.LogDebug) map.Log.AddDocumentDetail(current, "Executing table transactions", "", true, LogDocumentDetailType.send, tenantName, "");
                    transaction.Commit();
                    if (map.LogDebug) map.Log.AddDocumentDetail(current, "Table send complete", "", true, LogDocumentDetailType.send, tenantName, "");
                    args.Success = true;
                    return true;
                }
                catch (Exception ex)
                {
                    // Rollback runs first so that no statement from the batch stays applied. If
                    // Rollback or reading args.Tenant throws, the inner catch reports that
                    // exception's message instead.
                    try
                    {
                        transaction.Rollback();
                        args.Success = false;
                        args.Error = args.Error = string.Format(@"Error processing Tenant SQL Server: {0} Database : {1} - {2}", args.Tenant.ServerName, args.Tenant.TechnicalName, ex.Message);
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
                    // The transaction is disposed on every path, and the connection closes when
                    // the using block ends.
                    transaction.Dispose();
                }
            }
        }
        
        /// <summary>
        /// Reads Action from the first ROOT element and returns the matching statement. Any other
        /// action returns an empty string. Once queued, that empty string makes ExecuteNonQuery
        /// throw in HandleSend, which rolls back the batch.
        /// </summary>
        private string GetSql(XmlDocument doc)
        {
            string xmlString = string.Empty;
            foreach (XmlElement root in doc.DocumentElement.SelectNodes(@"//ROOT"))
            {
                string action = root["Action"].InnerText;
                switch (action)
                {
                    case @"Insert":
                        return GetInsertSql(doc);

                    case @"Update":
                        return GetUpdateSql(doc);

                    case @"Delete":
                        return GetDeleteSql(doc);
                }
            }
            return xmlString;
        }
        
        private string GetUpdateSql(XmlDocument doc)
        {
            var sb = new StringBuilder();
            StringBuilder sbKey = new StringBuilder();
            sb.AppendFormat(@"UPDATE {0} ", doc.SelectSingleNode(@"//ROOT/TechnicalName").InnerText);
            XmlNodeList parameterNameList = doc.SelectNodes(@"//ROOT/Parameters/Parameter/Name");
            XmlNodeList parameterValueList = doc.SelectNodes(@"//ROOT/Parameters/Parameter/Value");
            XmlNodeList parameterList = doc.SelectNodes(@"//ROOT/Parameters/Parameter");
            var idx = 0;
            var paramCount = 0;
            sb.AppendFormat(@"SET ");
            foreach (XmlNode node in parameterNameList)
            {
                // Identity columns are left out of SET because SQL Server does not allow updating
                // them, but they can still act as keys below.
                if (!(IsIdentity(parameterNameList[idx].InnerText)))
                {
                    // A comma goes before every written column after the first.
                    sb.AppendFormat(@"{0}", (paramCount == 0 || paramCount == parameterNameList.Count ? "" : @","));
                    sb.AppendFormat(@"[{0}] = {1} ", node.InnerText.Replace("]", "]]"), FormatForSql(parameterValueList[idx].InnerText, GetDestinationColumnType(parameterNameList[idx].InnerText)));
                    paramCount++;
                }
                try
                {
                    // A Parameter without an IsKey attribute throws NullReferenceException here.
                    // The empty catch swallows it, so that column is simply not a key.
                    if (parameterList[idx].Attributes[@"IsKey"].InnerText == "true")
                    {
                        if (sbKey.ToString().IndexOf("WHERE") != -1)
                        {
                            // Key values are always compared as quoted text, whatever the column
                            // type.
                            sbKey.AppendFormat(@" AND [{0}] = '{1}' ", node.InnerText.Replace("]", "]]"), parameterValueList[idx].InnerText.Replace("'", "''"));
                        }
                        else
                        {
                            sbKey.AppendFormat(@" WHERE [{0}] = '{1}' ", node.InnerText.Replace("]", "]]"), parameterValueList[idx].InnerText.Replace("'", "''"));
                        }
                    }
                }
                catch{}
                idx++;
            }
            // With no key columns, WHERE 1 = 0 makes the UPDATE match nothing, so @@ROWCOUNT is 0
            // and the INSERT runs.
            sb.Append(sbKey.Length > 0 ? sbKey.ToString() : @" WHERE 1 = 0 ");
            // @@ROWCOUNT reads the number of rows affected by the UPDATE immediately before it.
            sb.AppendFormat(@"IF @@ROWCOUNT=0 INSERT INTO ");
            sb.AppendFormat(@"{0} (", doc.SelectSingleNode(@"//ROOT/TechnicalName").InnerText);
            paramCount = 0;
            foreach (XmlNode node in parameterNameList)
            {
                if (!(IsIdentity(node.InnerText)))
                {
                    sb.AppendFormat(@" {0}[{1}]", (paramCount == 0 || paramCount == parameterNameList.Count ? "" : @","), node.InnerText.Replace("]", "]]"));
                    paramCount++;
                }
            }
            sb.AppendFormat(@") VALUES (");
            paramCount = 0;
            idx = 0;
            // Values are walked in step with names through idx, so the VALUES list lines up with
            // the column list only when every Parameter has both a Name and a Value.
            foreach (XmlNode node in parameterValueList)
            {
                if (!(IsIdentity(parameterNameList[idx].InnerText)))
                {
                    sb.AppendFormat(@"{0} {1}", (paramCount == 0 || paramCount == parameterNameList.Count ? "" : @","), FormatForSql(node.InnerText, GetDestinationColumnType(parameterNameList[idx].InnerText)));
                    paramCount++;
                }
                idx++;
            }
            sb.AppendFormat(@")");
            return sb.ToString();
        }

        public override IList<Type> CopyTypes
        {
            get { return new List<Type>(); }
        }
        
        /// <summary>
        /// Deletes the rows matching every key column. With no key columns it appends WHERE 1 = 0,
        /// so the statement deletes nothing instead of emptying the table.
        /// </summary>
        private string GetDeleteSql(XmlDocument doc)
        {

            XmlNodeList parameterNameList = doc.SelectNodes(@"//ROOT/Parameters/Parameter/Name");
            XmlNodeList parameterValueList = doc.SelectNodes(@"//ROOT/Parameters/Parameter/Value");
            XmlNodeList parameterList = doc.SelectNodes(@"//ROOT/Parameters/Parameter");
            var sb = new StringBuilder();
            sb.AppendFormat(@"DELETE FROM {0} ", doc.SelectSingleNode(@"//ROOT/TechnicalName").InnerText);
            var idx = 0;
            foreach (XmlNode node in parameterNameList)
            {
                try
                {
                    if (parameterList[idx].Attributes[@"IsKey"].InnerText == "true")
                    {
                        // The first key adds WHERE and each later key adds AND, decided by
                        // searching the statement built so far.
                        if (sb.ToString().IndexOf("WHERE") != -1)
                        {
                            sb.AppendFormat(@" AND [{0}] = '{1}' ", node.InnerText.Replace("]", "]]"), parameterValueList[idx].InnerText.Replace("'", "''"));
                        }
                        else
                        {
                            sb.AppendFormat(@" WHERE [{0}] = '{1}' ", node.InnerText.Replace("]", "]]"), parameterValueList[idx].InnerText.Replace("'", "''"));
                        }
                    }
                }
                catch{}
                idx++;
            }
            if (sb.ToString().IndexOf("WHERE") == -1)
            {
                sb.Append(@" WHERE 1 = 0 ");
            }
            return sb.ToString();
        }
        
        /// <summary>
        /// Prefixes the INSERT with BuildInsertCheck's guard, so when there are key columns the
        /// insert runs only if no row already has those key values. When the guard skips it,
        /// HandleSend gets -1 and reports the record as already existing.
        /// </summary>
        private string GetInsertSql(XmlDocument doc)
        {
            var sb = new StringBuilder();
            sb.Append(BuildInsertCheck(doc)); 
            sb.AppendFormat(@"INSERT INTO {0} (", doc.SelectSingleNode(@"//ROOT/TechnicalName").InnerText);
            XmlNodeList parameterNameList = doc.SelectNodes(@"//ROOT/Parameters/Parameter/Name");
            XmlNodeList parameterValueList = doc.SelectNodes(@"//ROOT/Parameters/Parameter/Value");
            var idx = 0;
            var paramCount = 0;
            foreach (XmlNode node in parameterNameList)
            {
                if (!(IsIdentity(node.InnerText)))
                {
                    sb.AppendFormat(@"{0}[{1}]", (paramCount == 0 || paramCount == parameterNameList.Count ? "" : @","), node.InnerText.Replace("]", "]]"));
                    paramCount++;
                }
            }

            sb.AppendFormat(@") VALUES (");
            paramCount = 0;
            idx = 0;
            foreach (XmlNode node in parameterValueList)
            {
                if (!(IsIdentity(parameterNameList[idx].InnerText)))
                {
                    sb.AppendFormat(@"{0} {1}", (paramCount == 0 || paramCount == parameterNameList.Count ? "" : @","), FormatForSql(node.InnerText, GetDestinationColumnType(parameterNameList[idx].InnerText)));
                    paramCount++;
                }
                idx++;
            }
            sb.AppendFormat(@")");
            return sb.ToString();
        }
        
        /// <summary>
        /// Turns a text value into a SQL literal. Types listed below, named either as .NET or as
        /// SQL Server types, are wrapped in CONVERT so that SQL Server parses the text; any other
        /// type becomes a quoted string. Single quotes are doubled in every case. For example, 12.5
        /// as decimal gives " CONVERT(decimal, '12.5') ", and O'Neil as nvarchar gives "'O''Neil'".
        /// A null value throws in Replace, and the catch returns it unchanged.
        /// </summary>
        private string FormatForSql(string value, string type)
        {
            try
            {
                switch (type)
                {
                    case @"System.DateTime":
                    case @"datetime":
                        return " CONVERT(datetime, '" + value.Replace("'", "''") + "') ";
                        
                    case @"System.Decimal":
                    case @"decimal":
                        return " CONVERT(decimal, '" + value.Replace("'", "''") + "') ";
                        
                    case @"System.Int32":
                    case @"int":
                        return " CONVERT(int, '" + value.Replace("'", "''") + "') ";
                        
                    case @"System.Int16":
                    case @"smallint":
                        return " CONVERT(smallint, '" + value.Replace("'", "''") + "') ";
                        
                    case @"System.Int64":
                    case @"bigint":
                        return " CONVERT(bigint, '" + value.Replace("'", "''") + "') ";
                        
                    case @"System.Single":
                    case @"real":
                        return " CONVERT(real, '" + value.Replace("'", "''") + "') ";
                        
                    case @"Timespan":
                    case @"time":
                        return " CONVERT(time, '" + value.Replace("'", "''") + "') ";
                        
                    case @"System.Guid":
                    case @"uniqueidentifier":
                        return " CONVERT(uniqueidentifier, '" + value.Replace("'", "''") + "') ";
                        
                    default:
                        return "'" + value.Replace("'", "''") + "'";
                }
            }
            catch { return value; }
        }
        
        /// <summary>
        /// Scans _destinationTable for a row whose Name exactly matches the column name
        /// (case-sensitive) and returns true if that row's IsIdentity reads true. A column with no
        /// matching row counts as non-identity.
        /// </summary>
        private bool IsIdentity(string columnName)
        {
            foreach (DataRow row in _destinationTable.Rows)
            {
                if (row["Name"].ToString() == columnName)
                {
                    if (row["IsIdentity"].ToString().ToLower() == "true")
                    {
                        return (true);
                    }
                }
            }
            return (false);
        }
        
        /// <summary>
        /// Builds an IF NOT EXISTS guard from the key columns. For example, key Id = 5 gives "IF
        /// NOT EXISTS (Select * from T  WHERE [Id] = '5' ) ". With no key columns it returns an
        /// empty string, so the INSERT is unconditional.
        /// </summary>
        private string BuildInsertCheck(XmlDocument doc)
        {
            var sb = new StringBuilder();
            XmlNodeList parameterNameList = doc.SelectNodes(@"//ROOT/Parameters/Parameter/Name");
            XmlNodeList parameterValueList = doc.SelectNodes(@"//ROOT/Parameters/Parameter/Value");
            XmlNodeList parameterList = doc.SelectNodes(@"//ROOT/Parameters/Parameter");
            var idx = 0;
            foreach (XmlNode node in parameterNameList)
            {
                try
                {
                    if (parameterList[idx].Attributes[@"IsKey"].InnerText == "true")
                    {
                        if (sb.ToString().IndexOf("WHERE") != -1)
                        {
                            sb.AppendFormat(@" AND [{0}] = '{1}' ", node.InnerText.Replace("]", "]]"), parameterValueList[idx].InnerText.Replace("'", "''"));
                        }
                        else
                        {
                            sb.AppendFormat(@" WHERE [{0}] = '{1}' ", node.InnerText.Replace("]", "]]"), parameterValueList[idx].InnerText.Replace("'", "''"));
                        }
                    }
                }
                catch{}
                idx++;
            }
            if (!string.IsNullOrEmpty(sb.ToString()))
            {
                return string.Format(@"IF NOT EXISTS (Select * from {0} {1}) ", doc.SelectSingleNode(@"//ROOT/TechnicalName").InnerText, sb.ToString());
            }
            else
            {
                return string.Empty;
            }
        }
        
        /// <summary>
        /// Serializes a MssqlTableDestinationModel built from this instance.
        /// </summary>
        public override string GetDestinationJson()
        {
            var jsSerializer = new JavaScriptSerializer();
            return jsSerializer.Serialize(new MssqlTableDestinationModel(this));
        }
        
        public override string GetDestinationDetailUrl()
        {
            return "../../Generic/MssqlTableDestination";
        }
        
        /// <summary>
        /// Left empty, so incoming JSON is not applied to this destination.
        /// </summary>
        public override void UpdateDestinationJson(string json)
        {
        }
    }
}
