using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.RemoteLoader;
using lanleRa.PelroTec.Connectors.SalesForce.SalesForceEnterpriseService;
using lanleRa.PelroTec.Connectors.SalesForce.SalesForceMetaDataService;

namespace lanleRa.PelroTec.Connectors.SalesForce
{
    /// <summary>
    /// The class containing the helper functions necessary to meet Salesforce connector specific needs
    /// </summary>
    public partial class SFHelper : IDisposable
    {
        #region Helper Functions 

        /// <summary>
        /// Converts an XML node to a QueryResult (Salesforce object)
        /// </summary>
        /// <param name="element"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        private QueryResult XmlToQueryResult(XmlElement element, out string error)
        {
            // The empty instance assigned here is always replaced: success returns the
            // deserialized object and failure returns null.
            QueryResult result = new QueryResult();
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(QueryResult));
                // The subquery element's inner XML is wrapped in a QueryResult root that declares
                // the sf prefix, so any sf-prefixed children resolve and the serializer can map
                // them onto QueryResult members.
                string xmlString = "<QueryResult xmlns:sf=\"urn:sobject.partner.soap.sforce.com\">"
                    + element.InnerXml + "</QueryResult>";
                MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(xmlString));
                stream = new MemoryStream(Encoding.UTF8.GetBytes(xmlString));
                // Malformed or unexpected XML throws here and is caught below.
                result = (QueryResult)serializer.Deserialize(stream);
                error = string.Empty;
                return result;
            }
            catch (Exception ex)
            {
                // On failure the caller gets null plus the exception message; AddSObjectToTable
                // and AddSubQueryToDataTable check the message before using the result.
                error = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// converts a SF.QueryResult object into an xml doc
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        private string QueryResultToXml(QueryResult result)
        {
            try
            {
                // Reverse of XmlToQueryResult: serialize the object, then strip the wrapper so
                // that only the inner QueryResult content is left as text.
                XmlSerializer serializer = new XmlSerializer(typeof(QueryResult));
                MemoryStream stream = new MemoryStream();
                serializer.Serialize(stream, result);
                // Serializing leaves the position at the end of the stream, so it is rewound
                // before the reader reads the text back.
                stream.Seek(0, SeekOrigin.Begin);
                string xml;
                // Disposing the reader also disposes the underlying memory stream.
                using (StreamReader reader = new StreamReader(stream))
                {
                    // get the xml back
                    xml = reader.ReadToEnd();
                }
                // remove some things
                return xml.Replace("<?xml version=\"1.0\"?>\r\n<QueryResult xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n", "")
                    .Replace("</QueryResult>", "")
                    .Replace("<records xmlns=\"urn:partner.soap.sforce.com\">", "<records xsi:type=\"sf:sObject\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns=\"urn:partner.soap.sforce.com\">")
                    .Replace("<queryLocator xsi:nil=\"true\" ", "<queryLocator ");
            }
            catch
            {
                // Any serialization failure yields an empty string rather than an exception, so an
                // empty string is the only failure signal.
                return "";
            }
        }
        /// <summary>
        /// Clears the cache.
        /// </summary>
        /// <param name="reCreate">if set to <c>true</c> [re create].</param>
        public void ClearCache(bool reCreate)
        {
            // True replaces the cache with an empty Hashtable so later lookups start fresh; false
            // sets it to null, removing the cache entirely.
            if (reCreate)
                Cache = new Hashtable();
            else
                Cache = null;
        }
        /// <summary>
        /// Gets the metadata error messages.
        /// </summary>
        /// <param name="errors">The errors.</param>
        /// <returns></returns>
        public string GetMetadataErrorMessages(lanleRa.PelroTec.Connectors.SalesForce.SalesForceMetaDataService.Error[] errors)
        {
            // Builds one line per Metadata API error, joined by line breaks; an empty array yields
            // an empty string.
            StringBuilder builder = new StringBuilder();
            foreach (lanleRa.PelroTec.Connectors.SalesForce.SalesForceMetaDataService.Error error in errors)
            {
                // A line break goes before every error except the first, so the text never ends
                // with a newline.
                if (builder.Length > 0)
                    builder.AppendLine();
                StringBuilder tempBuilder = new StringBuilder();
                // The status code is written twice, first as its numeric enum value and then as
                // its name, followed by the message, as in "(<number> - <name>) <message>".
                tempBuilder.AppendFormat("({0} - {1}) {2}", (int)error.statusCode, error.statusCode, error.message);
                // Affected field names are comma-separated with no spaces, so fields Name and
                // Email append " : (fields: Name,Email)".
                if (error.fields != null && error.fields.Length > 0)
                {
                    StringBuilder sbFields = new StringBuilder();
                    foreach (string field in error.fields)
                    {
                        if (sbFields.Length > 0)
                            sbFields.Append(",");
                        sbFields.AppendFormat("{0}", field);
                    }
                    tempBuilder.AppendFormat(" : (fields: {0})", sbFields);
                }
                // Each extended detail adds "(code) - " and then one tag per XML element it
                // carries, named after that element; details are joined by commas and appended
                // straight after the fields part with no separator.
                if (error.extendedErrorDetails != null && error.extendedErrorDetails.Length > 0)
                {
                    StringBuilder sbEEd = new StringBuilder();
                    foreach (lanleRa.PelroTec.Connectors.SalesForce.SalesForceMetaDataService.ExtendedErrorDetails ext in error.extendedErrorDetails)
                    {
                        if (sbEEd.Length > 0)
                            sbEEd.Append(",");
                        sbEEd.AppendFormat("({0}) - ", ext.extendedErrorCode);
                        foreach (XmlElement xe in ext.Any)
                        {
                            sbEEd.AppendFormat("<{0}>{1}</{0}>", xe.Name, xe.InnerText);
                        }
                    }
                    tempBuilder.Append(sbEEd);
                }
                // tempBuilder holds one complete error, so the separator check above only has to
                // ask whether an earlier error was written.
                builder.Append(tempBuilder.ToString());
            }
            return builder.ToString();
        }
        /// <summary>
        /// Checks the change table permissions.
        /// </summary>
        /// <param name="profiles">The profiles.</param>
        /// <returns></returns>
        public IList<string> CheckChangeTablePermissions(IList<SalesForceSecurityProfile> profiles)
        {
            // Failures are collected rather than thrown, so one profile that cannot be updated
            // does not stop the rest; an empty list means no update reported a failure.
            List<string> errors = new List<string>();
            // One pass per distinct object recorded as a change-tracking source; the first column
            // of each row is the object name.
            foreach (object[] row in EntityBase.ReturnSQLResults("select distinct SObject from SalesForceChangeDataSource"))
            {
                // Every permission below names its field as "<change table>.<field>", the
                // Object.Field form a profile's field permission uses.
                var changeTableName = GetChangeTableName(row[0].ToString());
                // The six link, processed, date, action, sequence and map fields of this change
                // table are all made readable and editable. readableSpecified must be true, or the
                // XML serializer leaves readable out of the request.
                var changeFieldPermissions = new List<ProfileFieldLevelSecurity>
                {
                    new ProfileFieldLevelSecurity
                    {
                        field = string.Format("{0}.{1}",changeTableName, LANLERA_CHANGE_DATASOURCE_LINK),
                        editable = true,
                        readable = true,
                        readableSpecified = true
                    },
                    new ProfileFieldLevelSecurity
                    {
                        field = string.Format("{0}.{1}",changeTableName, LANLERA_CHANGE_DATASOURCE_PROCESSED),
                        editable = true,
                        readable = true,
                        readableSpecified = true
                    },
                    new ProfileFieldLevelSecurity
                    {
                        field = string.Format("{0}.{1}",changeTableName, LANLERA_CHANGE_DATASOURCE_DATE),
                        editable = true,
                        readable = true,
                        readableSpecified = true
                    },
                    new ProfileFieldLevelSecurity
                    {
                        field = string.Format("{0}.{1}",changeTableName, LANLERA_CHANGE_DATASOURCE_ACTION),
                        editable = true,
                        readable = true,
                        readableSpecified = true
                    },
                    new ProfileFieldLevelSecurity
                    {
                        field = string.Format("{0}.{1}",changeTableName, LANLERA_CHANGE_DATASOURCE_SEQUENCE),
                        editable = true,
                        readable = true,
                        readableSpecified = true
                    },
                    new ProfileFieldLevelSecurity
                    {
                        field = string.Format("{0}.{1}",changeTableName, LANLERA_CHANGE_DATASOURCE_MAP),
                        editable = true,
                        readable = true,
                        readableSpecified = true
                    }
                };
                // Lists every profile in the org so the selected ones can be matched by id; this
                // listing is repeated for each change-tracked object.
                ListMetadataQuery metaDataQuery = new ListMetadataQuery();
                // We will consider any custom profiles that need permissions:
                metaDataQuery.type = "Profile";
                // Set the version that we wish to use to query the Metadata API:
                double apiVersion = 39d;
                // This call sits outside the try, so a failure while listing profiles propagates
                // to the caller instead of being added to errors.
                FileProperties[] profilesResponse = _metaService.listMetadata(new[] { metaDataQuery }, apiVersion);
                for (var i = 0; i < profilesResponse.Length; i++)
                {
                    FileProperties profile = profilesResponse[i];

                    // Only profiles whose id matches a SalesForceSecurityProfile marked Selected
                    // are updated; unmatched or unselected profiles are skipped silently.
                    if (profiles.Any(t => t.IdString == profile.id.ToString() && t.Selected))
                    {
                        try
                        {
                            // The update carries only the profile's full name and the six
                            // permissions for the current change table, so a profile is updated
                            // once per change-tracked object.
                            var updatedProfile = new Profile
                            {
                                fullName = profile.fullName,
                                fieldPermissions = changeFieldPermissions.ToArray()
                            };

                            // Call updateMetadata to update the profile:
                            SalesForceMetaDataService.SaveResult result = _metaService.updateMetadata(new Metadata[] { updatedProfile })[0];
                            // One profile is sent per call, so only the first SaveResult is read;
                            // a rejected save becomes one formatted entry via
                            // GetMetadataErrorMessages.
                            if (!result.success)
                            {
                                errors.Add(GetMetadataErrorMessages(result.errors));
                            }
                        }
                        catch (Exception ex)
                        {
                            // An exception for one profile is recorded, and the loop moves on to
                            // the next profile.
                            errors.Add(ex.Message);
                        }
                    }
                }
            }
            // Holds one entry per failed profile update across all change-tracked objects.
            return errors;
        }
        /// <summary>
        /// Checks the realtime table permissions.
        /// </summary>
        /// <param name="profiles">The profiles.</param>
        /// <returns></returns>
        public IList<string> CheckRealtimeTablePermissions(IList<SalesForceSecurityProfile> profiles)
        {
            // Same flow as CheckChangeTablePermissions, but with one fixed set of real-time
            // fields, so profiles are listed and updated once rather than once per object.
            List<string> errors = new List<string>();
            // Five fields on the real-time table and four on its settings table, each readable and
            // editable, with readableSpecified set so that readable is serialized.
            List<ProfileFieldLevelSecurity> fieldPermissions = new List<ProfileFieldLevelSecurity>();
            fieldPermissions.Add(new ProfileFieldLevelSecurity
            {
                field = string.Format("{0}.{1}", LANLERA_REALTIME_DATASOURCE_TABLE, LANLERA_REALTIME_DATASOURCE_TABLE_SOURCEID),
                editable = true,
                readable = true,
                readableSpecified = true
            });
            fieldPermissions.Add(new ProfileFieldLevelSecurity
            {
                field = string.Format("{0}.{1}", LANLERA_REALTIME_DATASOURCE_TABLE, LANLERA_REALTIME_DATASOURCE_TABLE_ISCREATE),
                editable = true,
                readable = true,
                readableSpecified = true
            });
            fieldPermissions.Add(new ProfileFieldLevelSecurity
            {
                field = string.Format("{0}.{1}", LANLERA_REALTIME_DATASOURCE_TABLE, LANLERA_REALTIME_DATASOURCE_TABLE_ISUPDATE),
                editable = true,
                readable = true,
                readableSpecified = true
            });
            fieldPermissions.Add(new ProfileFieldLevelSecurity
            {
                field = string.Format("{0}.{1}", LANLERA_REALTIME_DATASOURCE_TABLE, LANLERA_REALTIME_DATASOURCE_TABLE_ISDELETE),
                editable = true,
                readable = true,
                readableSpecified = true
            });
            fieldPermissions.Add(new ProfileFieldLevelSecurity
            {
                field = string.Format("{0}.{1}", LANLERA_REALTIME_DATASOURCE_TABLE, LANLERA_REALTIME_DATASOURCE_TABLE_QUERY),
                editable = true,
                readable = true,
                readableSpecified = true
            });
            // From here on the permissions target the settings table rather than the real-time
            // table.
            fieldPermissions.Add(new ProfileFieldLevelSecurity
            {
                field = string.Format("{0}.{1}", LANLERA_REALTIME_DATASOURCE_SETTINGS_TABLE, LANLERA_REALTIME_DATASOURCE_SETTINGS_URL),
                editable = true,
                readable = true,
                readableSpecified = true
            });
            fieldPermissions.Add(new ProfileFieldLevelSecurity
            {
                field = string.Format("{0}.{1}", LANLERA_REALTIME_DATASOURCE_SETTINGS_TABLE, LANLERA_REALTIME_DATASOURCE_SETTINGS_DOMAIN),
                editable = true,
                readable = true,
                readableSpecified = true
            });
            fieldPermissions.Add(new ProfileFieldLevelSecurity
            {
                field = string.Format("{0}.{1}", LANLERA_REALTIME_DATASOURCE_SETTINGS_TABLE, LANLERA_REALTIME_DATASOURCE_SETTINGS_USERNAME),
                editable = true,
                readable = true,
                readableSpecified = true
            });
            fieldPermissions.Add(new ProfileFieldLevelSecurity
            {
                field = string.Format("{0}.{1}", LANLERA_REALTIME_DATASOURCE_SETTINGS_TABLE, LANLERA_REALTIME_DATASOURCE_SETTINGS_PASSWORD),
                editable = true,
                readable = true,
                readableSpecified = true
            });

            // The profile listing sits outside the try, so its failure reaches the caller rather
            // than the error list.
            ListMetadataQuery metaDataQuery = new ListMetadataQuery();
            // We will consider any custom profiles that need permissions:
            metaDataQuery.type = "Profile";
            // Set the version that we wish to use to query the Metadata API:
            double apiVersion = 39d;
            FileProperties[] profilesResponse = _metaService.listMetadata(new[] { metaDataQuery }, apiVersion);
            for (var i = 0; i < profilesResponse.Length; i++)
            {
                FileProperties profile = profilesResponse[i];

                // Same selection rule: the profile id must match a SalesForceSecurityProfile whose
                // Selected flag is set.
                if (profiles.Any(t => t.IdString == profile.id.ToString() && t.Selected))
                {

                    try
                    {
                        // All nine permissions go into one update per selected profile.
                        var updatedProfile = new Profile
                        {
                            fullName = profile.fullName,
                            fieldPermissions = fieldPermissions.ToArray()
                        };

                        // Call updateMetadata to update the profile:
                        SalesForceMetaDataService.SaveResult result = _metaService.updateMetadata(new Metadata[] { updatedProfile })[0];
                        // With one profile per call, the first SaveResult is the only one.
                        if (!result.success)
                        {
                            errors.Add(GetMetadataErrorMessages(result.errors));
                        }
                    }
                    catch (Exception ex)
                    {
                        errors.Add(ex.Message);
                    }
                }

            }
            // Empty when every attempted update succeeded or no profile was selected.
            return errors;
        }
        /// <summary>
        /// Formats Enterprise API errors exactly as GetMetadataErrorMessages formats Metadata API
        /// errors; the code is repeated because each service proxy defines its own Error and
        /// ExtendedErrorDetails types.
        /// </summary>
        public string GetEnterpriseErrorMessages(lanleRa.PelroTec.Connectors.SalesForce.SalesForceEnterpriseService.Error[] errors)
        {
            StringBuilder builder = new StringBuilder();
            foreach (lanleRa.PelroTec.Connectors.SalesForce.SalesForceEnterpriseService.Error error in errors)
            {
                if (builder.Length > 0)
                    builder.AppendLine();
                StringBuilder tempBuilder = new StringBuilder();
                // Same output shape as the metadata version: "(<number> - <name>) <message>", then
                // the fields and the extended details.
                tempBuilder.AppendFormat("({0} - {1}) {2}", (int)error.statusCode, error.statusCode, error.message);
                if (error.fields != null && error.fields.Length > 0)
                {
                    StringBuilder sbFields = new StringBuilder();
                    foreach (string field in error.fields)
                    {
                        if (sbFields.Length > 0)
                            sbFields.Append(",");
                        sbFields.AppendFormat("{0}", field);
                    }
                    tempBuilder.AppendFormat(" : (fields: {0})", sbFields);
                }
                // Extended details are comma-joined and appended without a separator after the
                // fields text.
                if (error.extendedErrorDetails != null && error.extendedErrorDetails.Length > 0)
                {
                    StringBuilder sbEEd = new StringBuilder();
                    foreach (lanleRa.PelroTec.Connectors.SalesForce.SalesForceEnterpriseService.ExtendedErrorDetails ext in error.extendedErrorDetails)
                    {
                        if (sbEEd.Length > 0)
                            sbEEd.Append(",");
                        sbEEd.AppendFormat("({0}) - ", ext.extendedErrorCode);
                        foreach (XmlElement xe in ext.Any)
                        {
                            sbEEd.AppendFormat("<{0}>{1}</{0}>", xe.Name, xe.InnerText);
                        }
                    }
                    tempBuilder.Append(sbEEd);
                }
                builder.Append(tempBuilder.ToString());
            }
            return builder.ToString();
        }
        /// <summary>
        /// Adds the field value.
        /// </summary>
        /// <param name="table">The table.</param>
        /// <param name="objectName">Name of the object.</param>
        /// <param name="element">The element.</param>
        /// <param name="row">The row.</param>
        /// <param name="error">The error.</param>
        private void AddFieldValue(DataTable table, string objectName, XmlElement element, IList<DataRow> rows, out string error, bool isForeign, string foreignObject)
        {
            // Related-record fields are named "<relationship>__<field>", so the Name field under
            // an Owner relationship becomes "Owner__Name"; plain fields keep their own name.
            string columnName = isForeign ? string.Format("{0}__{1}", objectName, element.LocalName) : element.LocalName;

            // First sighting of this name: create the column, then fill it for every row in the
            // set.
            if (!table.Columns.Contains(columnName))
            {
                try
                {
                    // Column type and tags come from the owning object: the related object for
                    // foreign fields, the record's own object otherwise.
                    table.Columns.Add(CreateDataColumn(columnName, element.LocalName, (isForeign ? foreignObject : objectName), out _serviceError));
                    if (_serviceError != string.Empty)
                    {
                        error = _serviceError;
                        return;
                    }
                }
                catch (Exception ex)
                {
                    error = ex.Message;
                    return;
                }

                // The value is written to every row, because a subquery may already have turned
                // the parent into several rows that all need it.
                try
                {
                    foreach (DataRow row in rows)
                    {
                        row[columnName] = ConvertXmlToType(element.InnerText, GetFieldType((isForeign ? foreignObject : objectName), element.LocalName), out _serviceError);
                    }
                    if (_serviceError != string.Empty)
                    {
                        error = _serviceError;
                        return;
                    }
                }
                catch (Exception ex)
                {
                    error = ex.Message;
                    return;
                }
                error = string.Empty;
                return;
            }

            // The name is already taken, so collect the columns owned by this object, stopping
            // early if the name itself is one of them.
            List<DataColumn> columns = new List<DataColumn>();
            bool found = false;
            foreach (DataColumn column in table.Columns)
            {
                // Reads the "parent" tag set by CreateDataColumn to tell which object owns a
                // column.
                if (column.ExtendedProperties["parent"].ToString() == (isForeign ? foreignObject : objectName))
                {
                    columns.Add(column);
                    if (column.ColumnName == columnName)
                    {
                        found = true;
                        break;
                    }
                }
            }
            // The existing column belongs to this object and is reused, which is the normal case
            // when a later record repeats a field.
            if (found)
            {
                foreach (DataRow row in rows)
                {
                    row[columnName] = ConvertXmlToType(element.InnerText, GetFieldType((isForeign ? foreignObject : objectName), element.LocalName), out _serviceError);
                    if (_serviceError != string.Empty)
                    {
                        error = _serviceError;
                        return;
                    }
                }
                error = string.Empty;
                return;
            }


            // The name belongs to another object, for example Name on Account seen again for
            // Contact. Suffixes __1, __2 and so on are tried until one owned by this object or an
            // unused one turns up.
            int i = 1;
            string colNamePlusI = columnName + "__" + i;
            while (table.Columns.Contains(colNamePlusI))
            {
                // A suffixed column already owned by this object is reused, so every later record
                // of the same object lands in the same column.
                if (columns.Where(c => c.ColumnName == colNamePlusI).Count() > 0)
                {
                    foreach (DataRow row in rows)
                    {
                        row[colNamePlusI] = ConvertXmlToType(element.InnerText, GetFieldType((isForeign ? foreignObject : objectName), element.LocalName), out _serviceError);
                        if (_serviceError != string.Empty)
                        {
                            error = _serviceError;
                            return;
                        }
                    }
                    error = string.Empty;
                    return;
                }
                else
                {
                    i++;
                    colNamePlusI = columnName + "__" + i;
                }
            }

            // No suffixed column fits, so a new one is created at the first unused suffix, for
            // example "Name__1" when only "Name" existed.
            table.Columns.Add(CreateDataColumn(columnName + "__" + i, element.LocalName, ((isForeign ? foreignObject : objectName)), out _serviceError));
            if (_serviceError != string.Empty)
            {
                error = _serviceError;
                return;
            }

            foreach (DataRow row in rows)
            {
                row[columnName + "__" + i] = ConvertXmlToType(element.InnerText, GetFieldType((isForeign ? foreignObject : objectName), element.LocalName), out _serviceError);
                if (_serviceError != string.Empty)
                {
                    error = _serviceError;
                    return;
                }
            }
            // Reached only after every row was written without a conversion error.
            error = string.Empty;
        }

        /// <summary>
        /// Adds the s object to table2.
        /// </summary>
        /// <param name="table">The table.</param>
        /// <param name="sObject">The s object.</param>
        /// <param name="error">The error.</param>
        /// <returns></returns>
        private IList<DataRow> AddSObjectToTable2(DataTable table, sObject o, out string error)
        {
            IList<DataRow> rows = new List<DataRow>();
            DataRow baseRow = table.NewRow();
            rows.Add(baseRow);
            if (o.Any == null)
            {
                error = string.Empty;
                return new List<DataRow>();
            }
            foreach (XmlElement element in o.Any)
            {
            }
            error = string.Empty;
            return rows;
        }
        /// <summary>
        /// Adds the s object to table.
        /// </summary>
        /// <param name="table">The table.</param>
        /// <param name="sObject">The s object.</param>
        /// <param name="error">The error.</param>
        /// <returns></returns>
        private IList<DataRow> AddSObjectToTable(DataTable table, sObject o, out string error)
        {
            // The base row is detached; CreateDataTableFromQueryResult adds it to the table only
            // after the whole record, subqueries included, has been processed.
            IList<DataRow> rows = new List<DataRow>();
            DataRow baseRow = table.NewRow();
            rows.Add(baseRow);

            // A record with no elements contributes no rows at all, not even an empty one.
            if (o.Any == null)
            {
                error = string.Empty;
                return new List<DataRow>();
            }

            // Each element is routed by the kind GetTypeOfElement reports; any kind other than the
            // three handled here is ignored.
            foreach (XmlElement element in o.Any)
            {
                string type = GetTypeOfElement(element, o.type);
                switch (type)
                {
                    case "fieldValue":
                        {
                            // continue here advances the foreach to the next element.
                            AddFieldValue(table, o.type, element, rows, out _serviceError, false, "");
                            if (_serviceError == string.Empty)
                                continue;
                            else
                            {
                                error = _serviceError;
                                return null;
                            }
                        }
                    // A related record arrives as one element whose children are its fields plus a
                    // type child that names the related object.
                    case "foreignKey":
                        {
                            XmlDocument xmlDoc = new XmlDocument();
                            // The children are parsed again inside a DOC wrapper so they can be
                            // walked as ordinary XML elements.
                            xmlDoc.LoadXml(string.Format("<DOC>{0}</DOC>", element.InnerXml));
                            string foreignObject = string.Empty;
                            // The first non-empty type child names the related object, whose field
                            // types are then used for conversion.
                            foreach (XmlElement child in xmlDoc.ChildNodes[0].ChildNodes)
                            {
                                if (child.LocalName == "type" && !child.IsEmpty)
                                {
                                    foreignObject = child.InnerText;
                                    break;
                                }
                            }
                            // Without a type child, the related fields are skipped.
                            if (!string.IsNullOrEmpty(foreignObject))
                            {
                                foreach (XmlElement child in xmlDoc.ChildNodes[0].ChildNodes)
                                {
                                    if (!child.IsEmpty && child.LocalName != "type")
                                    {
                                        // Column names use the relationship name while types use
                                        // the related object, so Owner of type User gives
                                        // "Owner__Name", typed by the Name field of User.
                                        AddFieldValue(table, element.LocalName, child, rows, out _serviceError, true, foreignObject);
                                        if (_serviceError != string.Empty)
                                        {
                                            error = _serviceError;
                                            return null;
                                        }
                                    }
                                }
                            }
                            break;
                        }
                    // A nested subquery: its element is turned back into a QueryResult, and each
                    // child record then gets its own copy of the rows built so far.
                    case "queryResult":
                        {
                            QueryResult childQueryResult = XmlToQueryResult(element, out _serviceError);
                            if (_serviceError != string.Empty)
                            {
                                error = _serviceError;
                                return null;
                            }
                            // rows is replaced by the expanded set, so fields after this element
                            // are written onto every child row, while earlier fields were already
                            // copied into them.
                            rows = AddSubQueryToDataTable(childQueryResult, table, rows, out _serviceError);
                            if (_serviceError != string.Empty)
                            {
                                error = _serviceError;
                                return null;
                            }
                            break;
                        }
                }
            }
            // One row per record, or one per child record when a non-empty subquery was present.
            error = string.Empty;
            return rows;
        }
        /// <summary>
        /// Adds the sub query to data table.
        /// </summary>
        /// <param name="queryResult">The query result.</param>
        /// <param name="dataTable">The data table.</param>
        /// <param name="rows">The rows.</param>
        /// <returns></returns>
        private IList<DataRow> AddSubQueryToDataTable(QueryResult queryResult, DataTable table, IList<DataRow> rows, out string error)
        {
            // Each child record receives a copy of every incoming row, so one parent row with
            // three child records yields three rows and two parent rows yield six.
            IList<DataRow> newRows = new List<DataRow>();
            // An empty subquery returns the parent rows as they are, so the parent still appears
            // once, with no child values.
            if (queryResult.size == 0)
            {
                error = string.Empty;
                return rows;
            }
            int counter = 0;
            // Rows built for each child record are kept apart until that record is done, then
            // appended to newRows in record order.
            foreach (sObject o in queryResult.records)
            {
                // The copies are detached rows of the same table, so they share its columns.
                IList<DataRow> copiedRows = new List<DataRow>();
                foreach (DataRow row in rows)
                {
                    DataRow tempRow = table.NewRow();
                    foreach (DataColumn column in row.Table.Columns)
                    {
                        // Values are copied column by column; columns added later while processing
                        // this record start as DBNull in the copies.
                        tempRow[column.ColumnName] = row[column.ColumnName];
                    }
                    copiedRows.Add(tempRow);
                }

                // Same routing as AddSObjectToTable; fields and nested subqueries of the child
                // record write into its copies.
                foreach (XmlElement element in o.Any ?? new XmlElement[0])
                {
                    string type = GetTypeOfElement(element, o.type);
                    switch (type)
                    {
                        case "fieldValue":
                            {
                                // A field of the child record goes onto each copy made for it.
                                AddFieldValue(table, o.type, element, copiedRows, out _serviceError, false, "");
                                if (_serviceError == string.Empty)
                                    continue;
                                else
                                {
                                    error = _serviceError;
                                    return null;
                                }
                            }
                        // A subquery nested inside a child record is handled by this same method.
                        case "queryResult":
                            {
                                QueryResult childQueryResult = XmlToQueryResult(element, out _serviceError);
                                if (_serviceError != string.Empty)
                                {
                                    error = _serviceError;
                                    return null;
                                }
                                copiedRows = AddSubQueryToDataTable(childQueryResult, table, copiedRows, out _serviceError);
                                if (_serviceError == string.Empty)
                                    continue;
                                else
                                {
                                    error = _serviceError;
                                    return null;
                                }
                            }
                        // Related-record fields on a child record are resolved through the type
                        // child, as in AddSObjectToTable.
                        case "foreignKey":
                            {
                                XmlDocument xmlDoc = new XmlDocument();
                                xmlDoc.LoadXml(string.Format("<DOC>{0}</DOC>", element.InnerXml));
                                string foreignObject = string.Empty;
                                foreach (XmlElement child in xmlDoc.ChildNodes[0].ChildNodes)
                                {
                                    if (child.LocalName == "type" && !child.IsEmpty)
                                    {
                                        foreignObject = child.InnerText;
                                        break;
                                    }
                                }
                                if (!string.IsNullOrEmpty(foreignObject))
                                {
                                    foreach (XmlElement child in xmlDoc.ChildNodes[0].ChildNodes)
                                    {
                                        if (!child.IsEmpty && child.LocalName != "type")
                                        {
                                            AddFieldValue(table, element.LocalName, child, copiedRows, out _serviceError, true, foreignObject);
                                            if (_serviceError != string.Empty)
                                            {
                                                error = _serviceError;
                                                return null;
                                            }
                                        }
                                    }
                                }
                                break;
                            }
                    }
                }
                // The copies for this record join the result in order, so rows are grouped by
                // child record.
                foreach (DataRow row in copiedRows)
                {
                    newRows.Add(row);
                }
                counter++;
            }
            error = string.Empty;
            // The caller replaces its row set with this list.
            return newRows;
        }
        /// <summary>
        /// Creates the data column.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="originalName">Name of the original.</param>
        /// <param name="objectName">Name of the object.</param>
        /// <param name="error">The error.</param>
        /// <returns></returns>
        private DataColumn CreateDataColumn(string name, string originalName, string objectName, out string error)
        {
            try
            {
                // name may carry a prefix or suffix, while originalName stays the bare field name
                // used for the type lookups.
                DataColumn column = new DataColumn(name);
                // "parent" records the owning object; AddFieldValue reads it to choose between
                // same-named columns of different objects.
                column.ExtendedProperties.Add("parent", objectName);
                // The .NET type comes from the object's field description, so values converted by
                // ConvertXmlToType fit the column.
                column.DataType = GetFieldType(objectName, originalName);
                column.AllowDBNull = true;
                // refersTo is true only for reference and id fields, and false for every other
                // field type.
                fieldType fType = GetField(objectName, originalName).type;
                if (fType == fieldType.reference || fType == fieldType.id)
                { column.ExtendedProperties.Add("refersTo", true); }
                else
                { column.ExtendedProperties.Add("refersTo", false); }
                // Every column created here gets a systemField tag, true or false according to
                // IsColumnSystemColumn.
                if (IsColumnSystemColumn(column))
                {
                    column.ExtendedProperties.Add("systemField", true);
                }
                else
                {
                    column.ExtendedProperties.Add("systemField", false);
                }
                error = string.Empty;
                return column;
            }
            catch (Exception ex)
            {
                // On any failure the column is null and the message is returned; callers check the
                // message.
                error = ex.Message;
                return null;
            }
        }
        /// <summary>
        /// Creates the data table from query result.
        /// </summary>
        /// <param name="query">The query.</param>
        /// <param name="baseObject">The base object.</param>
        /// <param name="queryResult">The query result.</param>
        /// <param name="error">The error.</param>
        /// <returns></returns>
        public DataTable CreateDataTableFromQueryResult(string query, string baseObject, QueryResult queryResult, out string error)
        {
            // An empty result yields null and a message rather than an empty table.
            if (queryResult.size == 0)
            {
                error = "No data found in Query Result";
                return null;
            }
            sObject first = queryResult.records[0];
            DataTable dt = new DataTable();
            // Records are processed in order and the columns grow as new fields appear, so earlier
            // rows hold DBNull in columns first seen in later records.
            foreach (sObject o in queryResult.records)
            {

                // Each record yields zero, one or several detached rows, depending on its elements
                // and subqueries.
                IList<DataRow> rows = AddSObjectToTable(dt, o, out _serviceError);
                if (_serviceError != string.Empty)
                {
                    error = _serviceError;
                    return null;
                }
                // Rows are attached only here, after their record is fully built.
                foreach (DataRow row in rows)
                {
                    dt.Rows.Add(row);
                }
            }

            // Runs after all rows exist, so any column it adds holds DBNull in every row.
            ValidateDataTableWithQuery(query, baseObject, dt);

            error = string.Empty;
            return dt;
        }

        /// <summary>
        /// Inspect the Table columns against the objects in the query, add any missing columns
        /// </summary>
        /// <param name="query">Query Statement</param>
        /// <param name="baseObject">base Object Name</param>
        /// <param name="table">Table to inspect for Column names</param>
        public void ValidateDataTableWithQuery(string query, string baseObject, DataTable table)
        {
            // Tracks every column already matched to a query field, so a field named twice maps to
            // a second column instead of the same one.
            List<String> checkedColumns = new List<string>();
            // Removes the SELECT keyword in three casings; subquery SELECTs are removed too,
            // leaving their fields in the list.
            query = query.Replace("SELECT ", " ").
                                      Replace("select ", " ")
                                      .Replace("Select ", "");
            query += " "; //add a space at the end of the string to ensure proper separation, 

            // Cuts the text at the last " from " in any casing, so earlier subquery FROM clauses
            // stay and only the outer one is dropped; "SELECT Id, Account.Name FROM Contact"
            // leaves " Id, Account.Name".
            if (query.ToLower().Contains(" from "))
            {
                query = query.Substring(0, query.ToLower().LastIndexOf(" from "));
            }
            else if (query.ToLower().Contains(Environment.NewLine + "from"))
            {
                query = query.Substring(0, query.ToLower().LastIndexOf(Environment.NewLine + "from "));
            }
            // Splitting on single spaces yields tokens such as "Id," and "Account.Name"; doubled
            // spaces produce empty tokens.
            string[] colNames = query.Split(' ');
            // Set while inside a subquery's FROM clause, so the object name there is not taken for
            // a field.
            bool inSubFrom = false;
            foreach (string column in colNames)
            {
                // Punctuation, empty tokens and the SELECT and WHERE keywords are skipped; a ")"
                // or ")," token ends a subquery's FROM clause.
                if (column.Trim() == "" || column.Trim() == "(" || column.Trim() == ")" || column.ToLower().Trim() == "select" || column.ToLower().Trim() == "where" || column.Trim() == "," || column.Trim() == "),")
                {
                    if (inSubFrom && (column.Trim() == ")" || column.Trim() == "),"))
                    {
                        inSubFrom = false;
                    }

                    continue;
                }
                else if (!inSubFrom)
                {
                    // A FROM reaching this point belongs to a subquery, since the outer one was
                    // cut off above.
                    if (column.ToLower().Trim() == "from")
                    {
                        inSubFrom = true;
                        continue;
                    }

                    // Commas and parentheses are stripped, so "Name," becomes Name.
                    string tempCol = column.Trim().Replace(",", "").Replace("(", "").Replace(")", "");
                    // A dotted name refers to another object, so "Account.Name" maps to the
                    // "Account__Name" column built by AddFieldValue.
                    if (tempCol.Contains("."))
                    {
                        string parent = tempCol.Substring(0, tempCol.IndexOf("."));
                        string child = tempCol.Substring(tempCol.IndexOf(".") + 1);

                        // An existing prefixed column that is not yet matched simply counts as
                        // found.
                        if (table.Columns[parent + "__" + child] != null && !checkedColumns.Contains(parent + "__" + child))
                        {
                            checkedColumns.Add(parent + "__" + child);
                        }
                        else if (parent == baseObject)
                        {
                            // A field qualified by the base object itself, such as "Contact.Email"
                            // with base object Contact, belongs in the plain Email column, which
                            // is added if no record returned it.
                            if (table.Columns[child] != null && !checkedColumns.Contains(child))
                            {
                                checkedColumns.Add(child);
                            }
                            else if (table.Columns[child] == null)
                            {
                                table.Columns.Add(new DataColumn(child));
                                checkedColumns.Add(child);
                            }
                        }
                        else
                        {
                            // Otherwise a missing related column is added with the query text as
                            // its caption; an existing column that was already matched is left
                            // alone.
                            if (table.Columns[parent + "__" + child] == null)
                            {
                                DataColumn col = new DataColumn(parent + "__" + child);
                                col.Caption = column;
                                table.Columns.Add(col);
                                checkedColumns.Add(parent + "__" + child);
                            }
                        }
                    }
                    else
                    {
                        // A plain field either matches its own column for the first time or, when
                        // no record returned it, gets a new untyped column.
                        if (!checkedColumns.Contains(tempCol) && table.Columns[tempCol] != null)
                        {
                            checkedColumns.Add(tempCol);
                        }
                        else if (table.Columns[tempCol] == null)
                        {
                            table.Columns.Add(new DataColumn(tempCol));
                            checkedColumns.Add(tempCol);
                        }
                        else
                        {
                            // The name is already matched, so the field is listed again and maps
                            // to the first suffixed column not yet matched; a second Name goes to
                            // Name__1, which is created if needed.
                            int i = 1;
                            while (table.Columns[tempCol + "__" + i] != null && checkedColumns.Contains(tempCol + "__" + i))
                            {
                                i++;
                            }
                            // Only a missing suffixed column is created; an existing unmatched one
                            // is reused.
                            if (table.Columns[tempCol + "__" + i] == null)
                            {
                                table.Columns.Add(new DataColumn(tempCol + "__" + i));
                            }
                            // Marking the suffix as matched makes a third occurrence move on to
                            // Name__2.
                            checkedColumns.Add(tempCol + "__" + i);
                        }
                    }
                }
            }
        }
        #endregion
    }
}
