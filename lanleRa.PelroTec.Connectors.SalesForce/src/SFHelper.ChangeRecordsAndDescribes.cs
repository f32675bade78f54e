/*
 * Reads and writes the change rows kept in Salesforce for one entity at a time, in the table named
 * by GetChangeTableName(entity), by SOQL filters on Sequence__c, Map__c, Processed__c and record
 * dates, and writes back through UpdateRecord, UpdateRecords, DeleteRecords or the metadata
 * service. Every service call writes the shared _serviceError field, so each method reads it right
 * after the call and copies it into its own error out parameter before the next call overwrites
 * it. String values compared in WHERE clauses pass through EscapeSoqlLiteral. The lookup helpers
 * read a lowercase-keyed describe cache that holds fields, children and relations tables, which
 * GetTypeOfElement also uses. GetSystemType maps Salesforce field kinds to .NET types, and
 * ConvertXmlToType turns XML text into values of those types.
 */
using System;
using System.Xml;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Connectors.SalesForce.SalesForceMetaDataService;

namespace lanleRa.PelroTec.Connectors.SalesForce
{
    #region DataContracts
    public partial class SFHelper : IDisposable
    {
        #region lanleRa.Methods

        /// <summary>
        /// Sets Processed to true and stamps the processed date on the one change row whose
        /// Sequence__c equals externalId. A failed query and a query with no match both give the
        /// same not-found message, and the service text is not included in it. When the call itself
        /// succeeds but Salesforce rejects the record, every returned message is joined into error
        /// with newlines, so two rejections give the first message, a NewLine, then the second.
        /// </summary>
        public bool UpdateChangeDataSourceProcessedFlag(string externalId, out string error, string entity)
        {
            // get the record

            var query = GetQueryResult(String.Format("select Id from {0} where Sequence__c = '{1}'", GetChangeTableName(entity), EscapeSoqlLiteral(externalId)), out _serviceError);

            if (_serviceError != string.Empty || query.size == 0)
            {
                error = "Could not find change record to update (" + externalId + ")";
                return false;
            }

            // update the foundvalue processed = true

            var sObject = new SalesForceEnterpriseService.sObject();

            // The sObject carries only Id and the two fields being changed; an Enterprise API
            // update leaves every field that is not listed in Any as it was.
            sObject.type = GetChangeTableName(entity);
            sObject.Any = new XmlElement[] {
                GetNewXmlElement("Id", query.records[0].Id),
                GetNewXmlElement(LANLERA_CHANGE_DATASOURCE_PROCESSED,"true"),
                GetNewXmlElement(LANLERA_CHANGE_DATASOURCE_DATE, DateTime.Now.ToString("yyyy-MM-ddTHH:mm:sszzz"))
             };

            // The two failure kinds are checked in turn: _serviceError reports a failed call, and
            // result.success reports a record the server refused.
            var result = UpdateRecord(sObject, out _serviceError);

            if (_serviceError != string.Empty)
            {
                error = _serviceError;
                return false;
            }
            if (!result.success)
            {
                error = string.Empty;
                foreach (var err in result.errors)
                    error += (error.Length > 0 ? Environment.NewLine : "") + err.message;
                return false;
            }
            error = string.Empty;
            return true;
        }

        /// <summary>
        /// Remove all processed change records for a specified period of time
        /// </summary>
        /// <param name="days">number of days before now</param>
        /// <param name="error"></param>
        /// <returns></returns>
        public bool RemoveProcessedChangeRecords(string map, string entity, int days, out string error)
        {
            // Deletes this map's change rows that are marked processed and whose LastModifiedDate
            // is older than the cutoff. Marking a row processed modifies it, so this date ages
            // rows from roughly when they were processed. With days = 30 the cutoff is 30 days
            // before now, and rows processed within the last 30 days are kept. The cutoff is
            // written without quotes because SOQL datetime literals take none.
            SalesForceEnterpriseService.QueryResult queryResult;
            string strQuery = "select Id from {0} where Map__c = '{1}' and Processed__c = true and LastModifiedDate < {2}";

            queryResult = GetQueryResult(String.Format(strQuery, GetChangeTableName(entity), EscapeSoqlLiteral(map), DateTime.UtcNow.AddDays(-days).ToString("yyyy-MM-ddTHH:mm:ssZ")), out _serviceError);

            if (_serviceError != string.Empty)
            {
                error = "Change record deletion query returned an error : " + _serviceError;
                return false;
            }
            if (queryResult.size > 0)
            {
                // Build primary key array
                List<string> primeKeys = new List<string>();
                foreach (SalesForceEnterpriseService.sObject obj in queryResult.records)
                {
                    primeKeys.Add(obj.Id);
                }
                // All matched Ids go to a single DeleteRecords call. The method returns true only
                // if every per-record result reports success, and error is set to empty unless
                // the delete call itself fails. When the query matches nothing, nothing is deleted and the
                // method returns true.
                var result = DeleteRecords(primeKeys.ToArray(), out _serviceError);
                if (_serviceError != string.Empty)
                {
                    error = "Could not delete records : " + _serviceError;
                    return false;
                }
                var success = true;
                foreach (var r in result)
                    if (!r.success)
                        success = false;
                error = "";
                return success;
            }

            error = "";
            return true;

        }

        /// <summary>
        /// Remove all unprocessed change records for a specified period of time
        /// </summary>
        /// <param name="days">number of days before now</param>
        /// <param name="error"></param>
        /// <returns></returns>
        public bool RemoveUnProcessedChangeRecords(string map, string entity, int days, out string error)
        {
            // Follows the same flow as RemoveProcessedChangeRecords, but for rows that are still
            // unprocessed, aged by CreatedDate because such rows have not been modified by
            // processing. For example, days = 7 removes the map's unprocessed rows that were
            // created more than seven days ago.
            SalesForceEnterpriseService.QueryResult queryResult;
            string strQuery = "select Id from {0} where Map__c = '{1}' and Processed__c = false and CreatedDate < {2}";

            queryResult = GetQueryResult(String.Format(strQuery, GetChangeTableName(entity), EscapeSoqlLiteral(map), DateTime.UtcNow.AddDays(-days).ToString("yyyy-MM-ddTHH:mm:ssZ")), out _serviceError);

            if (_serviceError != string.Empty)
            {
                error = "Change record deletion query returned an error : " + _serviceError;
                return false;
            }
            if (queryResult.size > 0)
            {
                // Build primary key array
                List<string> primeKeys = new List<string>();
                foreach (SalesForceEnterpriseService.sObject obj in queryResult.records)
                {
                    primeKeys.Add(obj.Id);
                }
                var result = DeleteRecords(primeKeys.ToArray(), out _serviceError);
                if (_serviceError != string.Empty)
                {
                    error = "Could not delete records : " + _serviceError;
                    return false;
                }
                var success = true;
                foreach (var r in result)
                    if (!r.success)
                        success = false;
                error = "";
                return success;
            }

            error = "";
            return true;

        }

        /// <summary>
        /// Removes old change maps and triggers
        /// </summary>
        /// <param name="error"></param>
        /// <returns></returns>
        public bool RemoveOldChangeTablesAndTriggers(out string error)
        {
            // Works in two passes. The first pass deletes every change trigger whose map name, cut
            // from the trigger name, is not a MapId in the local Map table. The second pass reads
            // the remaining triggers again and drops, through the Metadata API, each change custom
            // object that no remaining trigger is attached to. Reading the trigger list a second
            // time means that tables whose triggers were just deleted count as unused in the same
            // run.
            SalesForceEnterpriseService.QueryResult triggers;

            // Find all change apex triggers
            triggers = GetQueryResult("select Id, Name from ApexTrigger where Name like 'lanleRaCh\\_%\\_tr\\__'", out _serviceError);
            // In the LIKE pattern above, each backslash-escaped underscore matches a literal
            // underscore, % matches any run of characters, and the final bare _ matches exactly
            // one character.
            if (_serviceError != string.Empty)
            {
                error = "Failed to get apex triggers : " + _serviceError;
                return false;
            }
            // find map names which are being used by the lanleRa system
            var maps = EntityBase.ReturnSQLResults("select MapId from Map order by MapId asc").Cast<string>().Select(o => o).ToList();
            // remove any triggers that are not being used
            if (triggers.size > 0)
            {
                // Name is read by its position as the second selected field. Contains is an exact,
                // case-sensitive match against the MapId values returned by
                // EntityBase.ReturnSQLResults.
                foreach (SalesForceEnterpriseService.sObject obj in triggers.records)
                {
                    var mapName = obj.Any[1].InnerText;
                    mapName = mapName.Substring(7, mapName.Length - 12);

                    if (!maps.Contains(mapName))
                    {
                        DeleteAdminRecord(obj.Id, out _serviceError);
                        if (_serviceError != string.Empty)
                        {
                            error = "Failed to remove apex trigger : " + _serviceError;
                            return false;
                        }
                    }
                }
            }
            // get all change triggers
            triggers = GetQueryResult("select Name, TableEnumOrId from ApexTrigger where Name like 'lanleRaCh\\_%\\_tr\\__'", out _serviceError);
            // This second query returns TableEnumOrId, the object each trigger is attached to, as
            // the second field. It is compared below with the entity name cut from each change
            // table's name.
            if (_serviceError != string.Empty)
            {
                error = "Failed to get apex triggers : " + _serviceError;
                return false;
            }

            // get all entitis (tables) in salesforce
            var custObjects = GetLiveDescribeGlobalSObjectResultList(out _serviceError);
            if (_serviceError != string.Empty)
            {
                error = "Failed to get salesforce entities : " + _serviceError;
                return false;
            }
            // find all change tables
            custObjects = custObjects.Where(c => c.name.StartsWith("lanleRaCh_") && c.name.EndsWith("__c")).ToList();
            // Only custom objects whose API name has the change prefix and the __c suffix are
            // candidates, so standard objects and other custom objects are never dropped here.
            StringBuilder strError = new StringBuilder();
            // check each table found
            foreach (var custObject in custObjects)
            {
                // get the name of the entity (table) - strip off the lanleRaCh_ prefix and the __c suffix
                var entity = custObject.name.Substring(7, custObject.name.Length - 10);
                var exists = false;
                if (triggers.size > 0)
                    // check if the table name exists in the trigger list
                    foreach (SalesForceEnterpriseService.sObject obj in triggers.records)
                    {
                        if (obj.Any[1].InnerText == entity)
                        {
                            exists = true;
                            break;
                        }
                    }

                // A table is dropped only when no remaining trigger points at it. The loop does
                // not stop on a reported error; each entry is written as "name : message",
                // separated by commas.
                if (!exists)
                {
                    // remove the table. was no longer being used.
                    _metaService.deleteMetadata("CustomObject", new string[] { custObject.name });
                    if (_serviceError != string.Empty)
                        strError.AppendFormat("{0}{1} : {2}", strError.Length == 0 ? "" : ", ", custObject.name, _serviceError);
                }
            }
            if (strError.Length > 0)
            {
                error = "Failed to remove change tables : " + strError.ToString();
                return false;
            }
            // The cache is cleared only on a run that collected no errors, because the failure
            // path returns before this line.
            ClearCache(true);
            error = string.Empty;
            return true;
        }

        /// <summary>
        /// This returns a datatable of change dable data
        /// </summary>
        /// <param name="type">Inserts, Updates or All</param>
        /// <param name="status">Processed, Unprocessed or All</param>
        /// <param name="map">Required. This is the map name</param>
        /// <param name="entity">Requried. This is the table that we attached to in salesforce</param>
        /// <param name="error"></param>
        /// <returns></returns>
        public DataTable GetChangeTableMaintenanceData(string type, string status, string map, string entity, out string error)
        {
            // Reads the live describe of the base entity to choose the columns. The name field
            // comes first, followed by every non-nillable, non-calculated field except OwnerId and
            // the created, last-modified and SystemModstamp audit fields. If more than one field
            // is flagged nameField, idName keeps the last one.
            var describeObject = GetSFObjectByName(entity, out _serviceError);
            if (_serviceError != string.Empty)
            {
                error = "Failed to get change entity base table : " + _serviceError;
                return null;
            }
            var idName = string.Empty;
            List<string> fieldNames = new List<string>();
            foreach (var f in describeObject.fields)
            {
                if (f.nameField)
                    idName = f.name;

                if (!f.nillable && !f.calculated && f.name != "OwnerId" && f.name != "CreatedDate" && f.name != "CreatedById" && f.name != "SystemModstamp" && f.name != "LastModifiedDate" && f.name != "LastModifiedById")
                    fieldNames.Add(f.name);
            }

            StringBuilder strSELECT = new StringBuilder();
            // The name field opens the SELECT list, and the loop below skips it so it is not
            // selected twice.
            strSELECT.AppendFormat("{0} {1}.{2}", strSELECT.Length == 0 ? "SELECT" : ", ", entity, idName);

            foreach (string fieldName in fieldNames)
            {
                if (fieldName != idName)
                    strSELECT.AppendFormat(", {0}.{1}", entity, fieldName);
            }

            // The child relationship name is the change table's API name with __c replaced by
            // _c__r, and it is used in a parent-to-child subquery. For example, with entity
            // Account, type Creates, status Unprocessed and map M1, the subquery reads FROM that
            // relationship WHERE Action__c = 'insert' AND Processed__c = false AND Map__c = 'M1'.
            strSELECT.AppendFormat(",(SELECT Sequence__c, Processed__c, Action__c FROM {0}", GetChangeTableName(entity).Replace("__c", "_c__r"));

            // The filters are chained so that the first one present opens with WHERE and later
            // ones use AND. A type other than All becomes an Action__c test, where Creates maps to
            // insert and every other value maps to update. A status other than All becomes a
            // Processed__c test, where Processed is true and anything else is false. Map__c is
            // always added last, so with type and status both All it is the only filter.
            if (type != "All")
            {
                strSELECT.AppendFormat(" WHERE Action__c = '{0}'", type == "Creates" ? "insert" : "update");
            }

            if (status != "All")
            {
                if (type != "All")
                    strSELECT.AppendFormat(" AND Processed__c = {0}", status == "Processed" ? "true" : "false");
                else
                    strSELECT.AppendFormat(" WHERE Processed__c = {0}", status == "Processed" ? "true" : "false");
            }
            if (type == "All" && status == "All")
                strSELECT.AppendFormat(" WHERE Map__c = '{0}'", EscapeSoqlLiteral(map));
            else
                strSELECT.AppendFormat(" AND Map__c = '{0}'", EscapeSoqlLiteral(map));

            strSELECT.AppendFormat(") FROM {0}", entity);
            // The same filters are repeated in a semi-join on Link__c, so only parent records with
            // at least one matching change row are returned. The subquery above decides which of
            // those change rows are listed under each parent.
            strSELECT.AppendFormat(" WHERE {0}.Id in (SELECT Link__c from {1}", entity, GetChangeTableName(entity));

            if (type != "All")
            {
                strSELECT.AppendFormat(" WHERE Action__c = '{0}'", type == "Creates" ? "insert" : "update");
            }

            if (status != "All")
            {
                if (type != "All")
                    strSELECT.AppendFormat(" AND Processed__c = {0}", status == "Processed" ? "true" : "false");
                else
                    strSELECT.AppendFormat(" WHERE Processed__c = {0}", status == "Processed" ? "true" : "false");
            }
            if (type == "All" && status == "All")
                strSELECT.AppendFormat(" WHERE Map__c = '{0}'", EscapeSoqlLiteral(map));
            else
                strSELECT.AppendFormat(" AND Map__c = '{0}'", EscapeSoqlLiteral(map));

            strSELECT.AppendFormat(")");

            var queryResult = GetQueryResult(strSELECT.ToString(), out _serviceError);
            if (_serviceError != string.Empty)
            {
                error = "Failed to get the data from SalesForce : " + _serviceError;
                return null;
            }

            // If building the table from the query result reports an error, the fallback parses
            // column names from the SOQL text. The caller then gets a table with those columns but
            // no rows, and an empty error.
            var dt = CreateDataTableFromQueryResult(strSELECT.ToString(), entity, queryResult, out _serviceError);
            if (_serviceError != string.Empty)
                dt = GetDataTableFromQuery(strSELECT.ToString(), entity);

            error = string.Empty;
            return dt;

        }

        /// <summary>
        /// This removes the given line or lines from the change table
        /// </summary>
        /// <param name="sequenceNos"></param>
        /// <param name="entity"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        public bool RemoveSelectedChangeTableLines(List<string> sequenceNos, string entity, out string error)
        {
            // The sequence numbers are escaped, quoted and joined with commas into one IN filter,
            // so 12 and 15 give Sequence__c in ('12','15'). Sequences with no change row are
            // ignored, and when none match, the method returns true without deleting anything.
            StringBuilder strWhere = new StringBuilder();
            foreach (string id in sequenceNos)
            {
                strWhere.AppendFormat("{0}'{1}'", strWhere.Length > 0 ? "," : "", EscapeSoqlLiteral(id));
            }
            var query = GetQueryResult(String.Format("select Id from {0} where Sequence__c in ({1})", GetChangeTableName(entity), strWhere), out _serviceError);
            if (_serviceError != string.Empty)
            {
                error = "Failed to get the list of records to update : " + _serviceError;
                return false;
            }
            if (query.size == 0)
            {
                error = string.Empty;
                return true;
            }

            // Build primary key array
            List<string> primeKeys = new List<string>();
            foreach (SalesForceEnterpriseService.sObject obj in query.records)
            {
                primeKeys.Add(obj.Id);
            }
            DeleteRecords(primeKeys.ToArray(), out _serviceError);
            if (_serviceError != string.Empty)
            {
                error = "Could not delete records : " + _serviceError;
                return false;
            }

            error = string.Empty;
            return true;

        }

        /// <summary>
        /// This updates the change table Processed flag for maintenance operations
        /// </summary>
        /// <param name="externalId"></param>
        /// <param name="status">true or false</param>
        /// <param name="error"></param>
        /// <returns></returns>
        public bool MaintenanceUpdateChangeFlag(string externalId, bool status, string entity, out string error)
        {
            // get the record
            bool boolStatus = true;

            // Writes only when the row's current Processed__c differs from the requested state.
            // Asking for true on an unprocessed row sets the flag and stamps the date, and asking
            // for false on a processed row clears the flag and nulls the date. A row already in
            // the requested state returns true with no update call.
            var query = GetQueryResult(String.Format("select Id, Processed__c from {0} where Sequence__c = '{1}'", GetChangeTableName(entity), EscapeSoqlLiteral(externalId)), out _serviceError);

            if (_serviceError != string.Empty || query.size == 0)
            {
                error = "Could not find change record to update (" + externalId + ")";
                return false;
            }


            // update the foundvalue processed = true
            if (query.size > 0)
            {
                // Processed__c is read by its position as the second selected field and compared
                // as the lowercase text true or false found in the returned XML.
                XmlElement el = query.records[0].Any[1];

                if (status)
                {
                    if (status == boolStatus && el.InnerText == "false")
                    {
                        var sObject = new SalesForceEnterpriseService.sObject();

                        sObject.type = GetChangeTableName(entity);
                        sObject.Any = new XmlElement[] {
                        GetNewXmlElement("Id", query.records[0].Id),
                        GetNewXmlElement(LANLERA_CHANGE_DATASOURCE_PROCESSED,"true"),
                        GetNewXmlElement(LANLERA_CHANGE_DATASOURCE_DATE, DateTime.Now.ToString("yyyy-MM-ddTHH:mm:sszzz"))
                    };
                        UpdateRecord(sObject, out _serviceError);
                        if (_serviceError != string.Empty)
                        {
                            error = _serviceError;
                            return false;
                        }
                    }
                }
                else
                {
                    if (el.InnerText == "true")
                    {
                        var sObject = new SalesForceEnterpriseService.sObject();

                        sObject.type = GetChangeTableName(entity);
                        sObject.Any = new XmlElement[] {
                        GetNewXmlElement("Id", query.records[0].Id),
                        GetNewXmlElement(LANLERA_CHANGE_DATASOURCE_PROCESSED,"false")
                    };
                        // A field left out of Any would keep its old value on update, so the date
                        // is listed in fieldsToNull to blank it.
                        sObject.fieldsToNull = new string[] { LANLERA_CHANGE_DATASOURCE_DATE };
                        UpdateRecord(sObject, out _serviceError);
                        if (_serviceError != string.Empty)
                        {
                            error = _serviceError;
                            return false;
                        }
                    }
                }
            }
            error = string.Empty;
            return true;
        }

        /// <summary>
        /// This updates the change table Processed flag for maintenance operations (Bulk version)
        /// </summary>
        /// <param name="dataRows"></param>
        /// <param name="status">true or false</param>
        /// <param name="error"></param>
        /// <returns></returns>
        public bool MaintenanceUpdateChangeFlagBulk(DataRowCollection dataRows, bool status, string entity, out string error)
        {
            // get the records
            bool boolStatus = true;
            // Builds one OR chain of Sequence__c tests so that all rows are fetched in a single
            // query; rows 7 and 9 give "Sequence__c = '7'  OR Sequence__c = '9' ". The first row
            // is recognised by reference equality with dataRows[0], which is why it gets no
            // leading OR.
            StringBuilder builder = new StringBuilder();

            foreach (DataRow dataRow in dataRows)
            {
                string sequence = EscapeSoqlLiteral(dataRow["Sequence__c"].ToString());
                builder.AppendFormat(dataRow == dataRows[0] ? "Sequence__c = '{0}' " : " OR Sequence__c = '{0}' ", sequence);
            }

            var query = GetQueryResult(String.Format("select Id, Processed__c, Sequence__c from {0} where {1}", GetChangeTableName(entity), builder), out _serviceError);

            if (_serviceError != string.Empty || query.size == 0)
            {
                error = "Could not find change records to update: " + _serviceError ?? "";
                return false;
            }

            // update the found values processed = true

            Dictionary<SalesForceEnterpriseService.sObject, bool> sObjDictionary = new Dictionary<SalesForceEnterpriseService.sObject, bool>();

            // Each returned record is paired with the grid row that has the same Sequence__c, and
            // the state wanted for it comes from that row's Processed__c column. The row value is
            // compared unescaped with the returned text. A sequence that appears in two rows would
            // add the same record key twice, which Dictionary.Add rejects with an
            // ArgumentException.
            foreach (DataRow dataRow in dataRows)
                foreach (SalesForceEnterpriseService.sObject result in query.records)
                    if (dataRow["Sequence__c"].ToString() == result.Any[2].InnerText)
                        sObjDictionary.Add(result, Convert.ToBoolean(dataRow["Processed__c"]));

            var sObjs = new SalesForceEnterpriseService.sObject[sObjDictionary.Count()];

            var i = 0;

            // Each record is decided by the same rules as MaintenanceUpdateChangeFlag. The records
            // that need a change are sent together in one UpdateRecords call instead of one call
            // per row.
            if (sObjs.Any())
            {
                foreach (KeyValuePair<SalesForceEnterpriseService.sObject, bool> kvp in sObjDictionary)
                {
                    XmlElement el = kvp.Key.Any[1];
                    bool flag = kvp.Value;

                    if (flag)
                    {
                        if (flag == boolStatus && el.InnerText == "false")
                        {
                            var sObject = new SalesForceEnterpriseService.sObject();

                            sObject.type = GetChangeTableName(entity);
                            sObject.Any = new XmlElement[] {
                            GetNewXmlElement("Id", kvp.Key.Id),
                            GetNewXmlElement(LANLERA_CHANGE_DATASOURCE_PROCESSED,"true"),
                            GetNewXmlElement(LANLERA_CHANGE_DATASOURCE_DATE, DateTime.Now.ToString("yyyy-MM-ddTHH:mm:sszzz"))
                            };

                            sObjs[i] = sObject;
                            i++;
                        }
                    }
                    else
                    {
                        if (el.InnerText == "true")
                        {
                            var sObject = new SalesForceEnterpriseService.sObject();

                            sObject.type = GetChangeTableName(entity);
                            sObject.Any = new XmlElement[] {
                            GetNewXmlElement("Id", kvp.Key.Id),
                            GetNewXmlElement(LANLERA_CHANGE_DATASOURCE_PROCESSED,"false")
                            };
                            sObject.fieldsToNull = new string[] { LANLERA_CHANGE_DATASOURCE_DATE };

                            sObjs[i] = sObject;
                            i++;
                        }
                    }
                }

                UpdateRecords(sObjs, out _serviceError);

                if (_serviceError != string.Empty)
                {
                    error = _serviceError;
                    return false;
                }
            }

            error = string.Empty;
            return true;
        }

        /// <summary>
        /// Converts a value returned by salesforce xml to the correct data type
        /// </summary>
        /// <param name="val"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public object ConvertXmlToType(string val, Type type, out string error)
        {
            // Picks a conversion by the target type's full name. Blank text becomes DBNull for
            // DateTime and 0 for the numeric types, and any type not listed, String included,
            // returns the text unchanged. XmlConvert parses by XML rules, not the machine culture,
            // so 1.5 reads the same everywhere. A parse failure, such as abc for Int32 or blank
            // text for Boolean, is caught and returns DBNull with the exception message in error.
            try
            {
                object obj = DBNull.Value;

                switch (type.ToString())
                {
                    case "System.DateTime":
                        {
                            if (val.Trim().Equals(string.Empty))
                                obj = DBNull.Value;
                            else
                                obj = XmlConvert.ToDateTime(val, XmlDateTimeSerializationMode.Local);
                            break;
                        }
                    case "System.Int16":
                        {
                            if (val.Trim().Equals(string.Empty))
                                val = "0";

                            obj = XmlConvert.ToInt16(val);
                            break;
                        }
                    case "System.Int32":
                        {
                            if (val.Trim().Equals(string.Empty))
                                val = "0";
                            obj = XmlConvert.ToInt32(val);
                            break;
                        }
                    case "System.Double":
                        {
                            if (val.Trim().Equals(string.Empty))
                                val = "0";
                            obj = XmlConvert.ToDouble(val);
                            break;
                        }
                    case "System.Int64":
                        {
                            if (val.Trim().Equals(string.Empty))
                                val = "0";
                            obj = XmlConvert.ToInt64(val);
                            break;
                        }
                    case "System.Boolean":
                        {
                            obj = XmlConvert.ToBoolean(val);
                            break;
                        }
                    default:
                        {
                            obj = val;
                            break;
                        }
                }



                error = string.Empty;
                return obj;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                return DBNull.Value;
            }
        }

        /// <summary>
        /// A dotted relationship path becomes a name joined by double underscores, so Account.Name
        /// becomes Account__Name. A name that is already taken gets a numeric suffix, because
        /// adding a duplicate name to DataColumnCollection throws DuplicateNameException.
        /// </summary>
        private void CreateDataTableColumn(DataTable dt, string name)
        {
            int i;
            if (!name.Contains("."))
            {
                if (dt.Columns[name] == null)
                    dt.Columns.Add(name);
                else
                {
                    // duplicate column
                    i = 1;
                    while (dt.Columns[name + i.ToString()] != null)
                        i++;
                    dt.Columns.Add(name + i.ToString());
                }
            }
            else
            {
                var localName = name.Replace(".", "__");
                if (dt.Columns[localName] == null)
                    dt.Columns.Add(localName);
                else
                {
                    // duplicate column
                    i = 1;
                    while (dt.Columns[localName + i.ToString()] != null)
                        i++;
                    dt.Columns.Add(localName + i.ToString());
                }
            }
        }

        /// <summary>
        /// The lookup lowercases the name, so entries are found only under lowercase keys. An
        /// unknown relationship gives null, because a Hashtable indexer returns null for a missing
        /// key.
        /// </summary>
        public SalesForceEnterpriseService.ChildRelationship GetChildRelationship(string objectType, string childrelationName)
        {
            return (SalesForceEnterpriseService.ChildRelationship)GetChildRelationships(objectType)[childrelationName.ToLower()];
        }

        public bool FieldIsNullable(string objectName, string fieldName)
        {
            return GetField(objectName, fieldName).nillable;
        }

        /// <summary>
        /// Returns the children sub-table of the cached describe; GetFields and
        /// GetRelationshipFields read the fields and relations tables of the same entry.
        /// </summary>
        public Hashtable GetChildRelationships(string objectType)
        {
            var doc = GetDescribe(objectType);
            return (Hashtable)doc["children"];
        }

        public DataTable GetDataTableFromQuery(string query, string baseObject)
        {
            DataTable dt = new DataTable();

            // Works on the query text alone and adds no rows. The SELECT keywords are stripped,
            // everything from the last " from " on is dropped, and the rest is split on spaces.
            // For SELECT Name, Account.Phone FROM Contact this leaves the tokens Name, and
            // Account.Phone, which become the columns Name and Account__Phone.
            query = query.Replace("SELECT ", " ").Replace("select ", " ").Replace("Select ", "");
            query += " ";
            query = query.Substring(0, query.ToLower().LastIndexOf(" from "));

            String[] Params = query.Split(' ');

            // InQuery turns on at a from token inside the list, so the table name and filters of a
            // subquery do not become columns. It turns off only at a token that is exactly ) or
            // ),.
            bool InQuery = false;

            foreach (String sParam in Params)
            {
                if (sParam.Trim() == "" || sParam.Trim() == "(" || sParam.Trim() == ")" || sParam.ToLower().Trim() == "select" || sParam.ToLower().Trim() == "where" || sParam.Trim() == "," || sParam.Trim() == "),")
                {
                    if (InQuery && (sParam.Trim() == ")" || sParam.Trim() == "),"))
                        InQuery = false;
                }
                else
                {
                    if (!InQuery)
                    {
                        if (sParam.ToLower().Trim() == "from")
                        {
                            InQuery = true;
                        }
                        else
                        {
                            string localName = sParam.Trim().Replace(",", "").Replace("(", "").Replace(")", "");
                            CreateDataTableColumn(dt, localName);
                        }
                    }
                }
            }

            return dt;
        }

        /// <summary>
        /// Calls GetSFObjectByName only when the lowercased type is not already in Cache, then
        /// reads the entry under that lowercased key. Any casing of the type name therefore shares
        /// one entry.
        /// </summary>
        public Hashtable GetDescribe(String sobjectType)
        {
            //Retrieve the various fields, childrelationships, and the relations
            //available for a particular sobject type.
            if (!Cache.ContainsKey(sobjectType.ToLower()))
                GetSFObjectByName(sobjectType, out _serviceError);

            return (Hashtable)Cache[sobjectType.ToLower()];
        }

        /// <summary>
        /// Any exception during the lookup, such as one from a missing describe entry, is turned
        /// into null, and GetTypeOfElement reads null as "not a field".
        /// </summary>
        public SalesForceEnterpriseService.Field GetField(String sobjectType, String fieldName)
        {
            try
            {
                return (SalesForceEnterpriseService.Field)GetFields(sobjectType)[fieldName.ToLower()];
            }
            catch
            {
                return null;
            }
        }

        public Hashtable GetFields(String objectType)
        {
            var doc = GetDescribe(objectType);
            return (Hashtable)doc["fields"];
        }

        public Type GetFieldType(string objectName, string fieldName)
        {
            return GetSystemType(GetField(objectName, fieldName).type);
        }

        /// <summary>
        /// Each element comes from its own new XmlDocument, because an XmlElement needs an owner
        /// document. Setting InnerText stores the value as text, so characters like &lt; and &amp;
        /// are escaped when the element is serialized.
        /// </summary>
        private XmlElement GetNewXmlElement(String Name, String nodeValue)
        {
            //Create a node in the XmlElement passed in 
            XmlDocument doc = new XmlDocument();
            XmlElement newNode = doc.CreateElement(Name);
            newNode.InnerText = nodeValue;
            return (newNode);
        }

        public SalesForceEnterpriseService.Field GetRelationshipField(string objectType, string relationShipName)
        {
            return (SalesForceEnterpriseService.Field)GetRelationshipFields(objectType)[relationShipName.ToLower()];
        }

        public Hashtable GetRelationshipFields(string objectType)
        {
            Hashtable document = this.GetDescribe(objectType);
            return (Hashtable)document["relations"];
        }

        /// <summary>
        /// Text-like kinds, and any kind not listed, map to String. currency, double and percent
        /// map to Double, int to Int32, date and datetime to DateTime, and boolean to Boolean.
        /// These are the types ConvertXmlToType switches on when it parses returned values.
        /// </summary>
        public Type GetSystemType(SalesForceEnterpriseService.fieldType dataType)
        {
            Type type = Type.GetType("System.String");
            switch (dataType)
            {
                case SalesForceEnterpriseService.fieldType.@string:
                    {
                        type = Type.GetType("System.String");
                        break;
                    }
                case SalesForceEnterpriseService.fieldType.picklist:
                    {
                        type = Type.GetType("System.String");
                        break;
                    }
                case SalesForceEnterpriseService.fieldType.combobox:
                    {
                        type = Type.GetType("System.String");
                        break;
                    }
                case SalesForceEnterpriseService.fieldType.reference:
                    {
                        type = Type.GetType("System.String");
                        break;
                    }
                case SalesForceEnterpriseService.fieldType.base64:
                    {
                        type = Type.GetType("System.String");
                        break;
                    }
                case SalesForceEnterpriseService.fieldType.boolean:
                    {
                        type = Type.GetType("System.Boolean");
                        break;
                    }
                case SalesForceEnterpriseService.fieldType.currency:
                    {
                        type = Type.GetType("System.Double");
                        break;
                    }
                case SalesForceEnterpriseService.fieldType.textarea:
                    {
                        type = Type.GetType("System.String");
                        break;
                    }
                case SalesForceEnterpriseService.fieldType.@int:
                    {
                        type = Type.GetType("System.Int32");
                        break;
                    }
                case SalesForceEnterpriseService.fieldType.@double:
                    {
                        type = Type.GetType("System.Double");
                        break;
                    }
                case SalesForceEnterpriseService.fieldType.percent:
                    {
                        type = Type.GetType("System.Double");
                        break;
                    }
                case SalesForceEnterpriseService.fieldType.phone:
                    {
                        type = Type.GetType("System.String");
                        break;
                    }
                case SalesForceEnterpriseService.fieldType.id:
                    {
                        type = Type.GetType("System.String");
                        break;
                    }
                case SalesForceEnterpriseService.fieldType.date:
                    {
                        type = Type.GetType("System.DateTime");
                        break;
                    }
                case SalesForceEnterpriseService.fieldType.datetime:
                    {
                        type = Type.GetType("System.DateTime");
                        break;
                    }
                case SalesForceEnterpriseService.fieldType.url:
                    {
                        type = Type.GetType("System.String");
                        break;
                    }
                case SalesForceEnterpriseService.fieldType.email:
                    {
                        type = Type.GetType("System.String");
                        break;
                    }
                case SalesForceEnterpriseService.fieldType.multipicklist:
                    {
                        type = Type.GetType("System.String");
                        break;
                    }
                default:
                    {
                        type = Type.GetType("System.String");
                        break;
                    }
            }
            return type;
        }

        /// <summary>
        /// Checks in a fixed order: plain field, then relationship, then child relationship. A name
        /// found as a field is therefore reported as fieldValue even if it also matches a
        /// relationship name.
        /// </summary>
        public string GetTypeOfElement(XmlElement element, string type)
        {
            string localName = element.LocalName;

            if (GetField(type, localName) != null)
            {
                return "fieldValue";
            }
            else if (GetRelationshipField(type, localName) != null)
            {
                return "foreignKey";
            }
            else if (GetChildRelationship(type, localName) != null)
            {
                return "queryResult";
            }
            else
            {
                return "unknown";
            }
        }

        private bool IsColumnSystemColumn(DataColumn dc)
        {
            // The name is compared in lowercase, so ID and Id both match. The set is Id plus the
            // created, last-modified and SystemModstamp audit columns.
            string name = dc.ColumnName.ToLower();
            if (name == "id" || name == "createdbyid" || name == "createddate" || name == "lastmodifiedbyid" || name == "lastmodifieddate" || name == "systemmodstamp")
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Service errors that begin with INVALID are treated as "not present" rather than as a
        /// failure, so such a lookup returns false with an empty error. Any other service error
        /// returns false with the message, and a null result without an error also returns false.
        /// </summary>
        public bool TableExists(string table, out string error)
        {
            var result = GetLiveSObjectByName(table, out _serviceError);
            if (_serviceError != string.Empty && !_serviceError.StartsWith("INVALID"))
            {
                error = _serviceError;
                return false;
            }
            if (result == null)
            {
                error = string.Empty;
                return false;
            }
            error = string.Empty;
            return true;
        }

        /// <summary>
        /// Backslashes are doubled before quotes are escaped; in the other order the backslash
        /// added before each quote would be doubled too. So O'Brien becomes O\'Brien, and a\b
        /// becomes a\\b. Null and empty input are returned unchanged.
        /// </summary>
        private static string EscapeSoqlLiteral(string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;
            return value.Replace("\\", "\\\\").Replace("'", "\\'");
        }
        #endregion
    }
    #endregion
}
