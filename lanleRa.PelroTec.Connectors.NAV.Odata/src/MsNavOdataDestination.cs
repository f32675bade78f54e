/*
 * Turns each mapped document into a queue of OData JSON requests and either sends them to one
 * company or writes them into a zip archive. The engine first calls HandleMapBegin to clear the
 * queue. For every map line it then calls HandleLineParametersBegin, then HandleParameterBegin and
 * HandleParamterColumnValue for each parameter, then HandleLineParametersEnd, which serializes the
 * built JObject into the queued request. Send walks the queue in order: header entities are
 * created, updated or deleted directly, and child lines are posted under the header's key URL,
 * whose key values are read from the header's service response. Lookup placeholders are replaced
 * with values queried from the service before a request is sent. Entity, key and field-type
 * metadata comes from the shared connector instance.
 */
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Entities;
using lanleRa.PelroTec.Engine.Import;
using lanleRa.PelroTec.RemoteLoader;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using System.Web;
using System.Windows.Forms;
using System.IO;
using System.IO.Compression;

namespace lanleRa.PelroTec.Connectors.NAV.Odata
{
    /// <summary>
    /// Serialized through data contracts, so only the DataMember properties below are kept with the
    /// map; the request queue and builder fields are rebuilt during each run.
    /// </summary>
    [DataContract]
    [DestinationAttribute("Dynamics NAV/D365 BC Odata", true, true, false, "nav_destination.png")]
    public class MsNavOdataDestination : DestinationBase
    {
        /// <summary>
        /// Services chosen for this destination, matched by Name against the connector's entity
        /// metadata; entries missing from the metadata are dropped when default lines are built.
        /// </summary>
        private IList<MsNavOdataDestinationService> _services;
        private MsNavOdataConnector _connector;

        /// <summary>
        /// Requests for the current document in map-line order; HandleMapBegin clears it and Send
        /// or HandleSendToFile consumes it in order.
        /// </summary>
        private IList<MsNavOdataWebRequest> _requests = new List<MsNavOdataWebRequest>();
        /// <summary>
        /// Request for the map line in progress, created in HandleLineParametersBegin and queued in
        /// HandleLineParametersEnd.
        /// </summary>
        private MsNavOdataWebRequest _currentRequest;
        /// <summary>
        /// Last non-child entity seen; the child lines that follow take its name and key names so
        /// they can be posted beneath that header.
        /// </summary>
        private EdmxEntity _headerEdmxEntity;

        /// <summary>
        /// JSON body under construction for the current line, with one property per parameter,
        /// filled by HandleParamterColumnValue and serialized at line end.
        /// </summary>
        private dynamic _dynamicObject;

        /// <summary>
        /// When set, default lines also include a line for each navigation property of a selected
        /// service.
        /// </summary>
        private bool _includeLinks;
        /// <summary>
        /// Sends Send to HandleSendToFile, which writes the requests into a zip in _filePath and
        /// does not call the service.
        /// </summary>
        private bool _toFile;
        private string _filePath;

        public MsNavOdataDestination(Map map) : base(map) { }
        public MsNavOdataDestination() { }

        [DataMember]
        public bool ToFile
        {
            get { return _toFile; }
            set { _toFile = value; }
        }

        [DataMember]
        public string FilePath
        {
            get { return _filePath; }
            set { _filePath = value; }
        }

        [DataMember]
        public IList<MsNavOdataDestinationService> Services
        {
            get { return _services; }
            set { _services = value; }
        }

        [DataMember]
        public bool IncludeLinks
        {
            get { return _includeLinks; }
            set { _includeLinks = value; }
        }

        /// <summary>
        /// Valid only with at least one service, and with a folder whenever file output is on.
        /// </summary>
        public override bool CheckRequired()
        {
            if (_services.Count == 0)
            {
                return false;
            }

            if (_toFile && string.IsNullOrEmpty(_filePath))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Resets the persisted settings to an empty service list, with file output and links off,
        /// before base setup runs.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _services = new List<MsNavOdataDestinationService>();
            _toFile = false;
            _includeLinks = false;
            _filePath = string.Empty;
            base.HandleDerivedSetup();
        }

        public MsNavOdataConnector MsNavConnector
        {
            // Gets the shared connector on first use and caches it for later calls.
            get { return _connector ?? (_connector = MsNavOdataConnector.Instance); }
        }

        public override bool HandleMapBegin()
        {
            // Starts a fresh queue so requests from the previous document are not sent again.
            _requests = new List<MsNavOdataWebRequest>();
            return true;
        }

        public override bool HandleLineBegin(MapLine mapLine, DataRow[] rows)
        {
            return true;
        }

        public override bool HandleGroupedLineBegin(MapLine mapLine)
        {
            return true;
        }

        public override bool HandleLineParametersBegin(MapLine mapLine, long lineNo, string tenantName)
        {
            // The line's TechnicalValue must match an entity's EntityType in the metadata;
            // otherwise the line cannot be built and the run stops with an exception.
            if (MsNavConnector.Entities.All(x => x.EntityType != mapLine.TechnicalValue))
            {
                throw new Exception(string.Format("The service {0} is missing from the meta data.", mapLine.TechnicalName));
            }

            EdmxEntity edmxEntity = MsNavConnector.Entities.First(x => x.EntityType == mapLine.TechnicalValue);
            // A header entity is remembered here for later child lines; a child line leaves the
            // remembered header unchanged.
            if (!edmxEntity.IsChild)
            {
                _headerEdmxEntity = edmxEntity;
            }

            _dynamicObject = new JObject();
            _currentRequest = new MsNavOdataWebRequest
            {
                TechnicalName = mapLine.TechnicalValue,
                ServiceName = mapLine.TechnicalName,
                Sequence = mapLine.Sequence,
                HeaderKeys = new List<string>(),
                GroupedFields = new List<KeyValuePair<string, object>>(),
                UpdateIfExists = mapLine.UpdateIfExists,
                ForDelete = mapLine.ForDelete
            };

            // Child lines get the header's entity name and key field names, which Send uses to
            // build a URL such as Header(No='1001')/Lines. A child with no earlier header keeps an
            // empty Header and is sent as a top-level record.
            if (edmxEntity.IsChild && _headerEdmxEntity != null)
            {
                _currentRequest.Header = _headerEdmxEntity.Name;

                foreach (string key in _headerEdmxEntity.Keys)
                {
                    _currentRequest.HeaderKeys.Add(key);
                }
            }
            // Example: a TechnicalValue of NAV.Customer gives a body that starts with
            // "@odata.type": "#NAV.Customer".
            _dynamicObject.Add("@odata.type", string.Format("#{0}", mapLine.TechnicalValue));
            return true;
        }

        public override bool HandleLineParametersEnd(MapLine mapLine, long lineNo, string tenantName)
        {
            // The body is kept as text from here on; HandleLookups later parses and rewrites it.
            _currentRequest.JsonValue = _dynamicObject.ToString();
            _requests.Add(_currentRequest);
            return true;
        }

        public override bool HandleParameterBegin(MapLineParameter parameter, long lineNo, string tenantName)
        {
            // Adds the property with a null value so HandleParamterColumnValue can find it with
            // Property and set it; a parameter that gets no value is sent as null.
            _dynamicObject.Add(parameter.TechnicalName, null);
            return true;
        }

        public override bool HandleParameterEnd(MapLineParameter parameter, long lineNo, string tenantName)
        {
            return true;
        }

        public override void HandleParamterColumnValue(MapLineParameter parameter, DataRow parameterRow, long lineNo, string tenantName,
           IRemoteInterface executer, IList<KeyValuePair<string, object>> processingValues)
        {
            // Lookup columns are not resolved here. The lookup definition is stored on the request
            // and resolved against the service in HandleLookups just before the request is sent.
            if (parameter.ColumnSetting.Column is MsNavOdataFieldLookup)
            {
                MsNavOdataFieldLookup themsNavFieldLookup = parameter.ColumnSetting.Column
                    .GetColumnValue(parameter, parameterRow, executer, processingValues, tenantName) as MsNavOdataFieldLookup;

                var lookup = new MsNavOdataLookup
                {
                    Name = themsNavFieldLookup.Name,
                    ServiceName = themsNavFieldLookup.ServiceName,
                    ReturnField = themsNavFieldLookup.ReturnField,
                    LookupFields = new List<MsNavOdataLookupField>()
                };

                // Copies each lookup field name with its row value; together these form the
                // $filter that finds the looked-up record.
                foreach (MsNavOdataFieldLookupField field in themsNavFieldLookup.Fields)
                {
                    lookup.LookupFields.Add(new MsNavOdataLookupField
                    {
                        FieldName = field.Name,
                        RowValue = field.RowValue
                    });
                }
                if (_currentRequest.Lookups == null)
                {
                    _currentRequest.Lookups = new List<MsNavOdataLookup>();
                }
                _currentRequest.Lookups.Add(lookup);

                // The property gets the column name as a placeholder; HandleLookups replaces every
                // property whose text equals the lookup's Name with the returned field value.
                var prop = _dynamicObject.Property(parameter.TechnicalName);
                if (prop != null)
                {
                    prop.Value = parameter.ColumnSetting.ColumnName;
                }
            }
            else
            {
                // For plain columns the value is read, passed through CheckColumnType and written
                // into the body, typed by the parameter's TypeString.
                var retValue = CheckColumnType(parameter.ColumnSetting.Column.GetColumnValue(parameter, parameterRow, executer, processingValues, tenantName));
                // Grouped columns act as record keys: AddFilter turns them into the $filter that
                // finds an existing record for update or delete.
                if (parameter.ColumnSetting.Grouped)
                {
                    _currentRequest.GroupedFields.Add(new KeyValuePair<string, object>(parameter.TechnicalName, retValue));
                }

                dynamic prop = _dynamicObject.Property(parameter.TechnicalName);
                if (prop != null)
                {
                    JsonHelper.SetValueByColumnType(prop, retValue, parameter.TypeString);
                }
            }
        }
        public override void HandleUnMappedColumnValue(ColumnBase columnBase, DataRow parameterRow)
        {
        }

        public override void HandleRunEnded()
        {
        }

        public override IList<MapLine> HandleGetDefaultDestinationLines()
        {
            // No selected services means no default lines.
            if (_services.Count == 0)
            {
                return new List<MapLine>();
            }

            IList<MapLine> lines = new List<MapLine>();
            int sequence = 0;
            IList<MsNavOdataDestinationService> foundMissing = new List<MsNavOdataDestinationService>();

            // Each service gives one line, and with IncludeLinks one more line per navigation
            // property known to the metadata, all numbered by a running sequence. Example: a
            // service with two linked children gets sequences 0, 1 and 2, and the next service
            // starts at 3.
            foreach (MsNavOdataDestinationService service in _services)
            {
                // Services absent from the metadata are collected and skipped, then removed after
                // the loop, because a list cannot be changed while it is being enumerated.
                if (MsNavConnector.Entities.All(x => x.Name != service.Name))
                {
                    foundMissing.Add(service);
                    continue;
                }

                EdmxEntity edmxEntity = MsNavConnector.Entities.First(x => x.Name == service.Name);

                // TechnicalName replaces dots with underscores, so NAV.Customer becomes
                // NAV_Customer. TechnicalValue keeps the EntityType that HandleLineParametersBegin
                // and Send look up.
                MapLine retMapLine = new MapLine
                {
                    Map = Map,
                    Description = service.Name,
                    Grouped = false,
                    TechnicalName = service.EntityType.Replace(".", "_"),
                    TechnicalValue = service.EntityType,
                    Allowed = true,
                    Sequence = sequence
                };
                sequence++;
                lines.Add(retMapLine);

                if (_includeLinks)
                {
                    if (edmxEntity.NavigationProperties.Count == 0)
                    {
                        continue;
                    }
                    foreach (string childName in edmxEntity.NavigationProperties)
                    {
                        // A navigation property with no matching entity gets no line.
                        if (!MsNavConnector.Entities.Any(x => x.Name == childName))
                        {
                            continue;
                        }

                        EdmxEntity childEntity = MsNavConnector.Entities.First(x => x.Name == childName);
                        MapLine childMapLine = new MapLine
                        {
                            Map = Map,
                            Description = childEntity.Name,
                            Grouped = false,
                            TechnicalName = childEntity.EntityType.Replace(".", "_"),
                            TechnicalValue = childEntity.EntityType,
                            Allowed = true,
                            Sequence = sequence
                        };
                        sequence++;
                        lines.Add(childMapLine);
                    }
                }
            }

            foreach (MsNavOdataDestinationService removeService in foundMissing)
            {
                _services.Remove(removeService);
            }

            return lines;
        }

        public override IList<MapLineParameter> HandleGetDefaultDestinationLineParameters(MapLine line)
        {
            IList<MapLineParameter> lineParameters = new List<MapLineParameter>();
            // Finds the entity by the line's Description, which default lines set to the service
            // name. If the entity has no fields yet, they are loaded from the service on first
            // use.
            EdmxEntity edmxEntity = MsNavConnector.Entities.First(x => x.Name == line.Description);
            if (edmxEntity.Fields == null)
            {
                MsNavConnector.EdmxHelper.AddServiceProperties(edmxEntity);
            }

            int number = 0;
            // One optional parameter per field, numbered from 0, carrying the EDM type that is
            // later used to format values and filters.
            foreach (EdmxField field in edmxEntity.Fields)
            {
                var parameter = new MapLineParameter(line)
                {
                    Number = number,
                    TechnicalName = field.Name,
                    Name = field.Name,
                    IsRequired = false,
                    TypeString = field.FieldType
                };

                lineParameters.Add(parameter);
                number++;
            }
            return lineParameters;
        }

        public override IList<ColumnBase> HandleGetDestinationDefinedSourceColumns(MapLine line)
        {
            throw new NotSupportedException();
        }

        public override TenantBase GetTenantType()
        {
            return new MsNavOdataTenant();
        }

        public override bool Validate()
        {
            return Required();
        }

        public override SendEventArgs Send(TenantBase tenantBase, long current, Map map)
        {
            // File mode only writes the queued requests: nothing is sent and lookups are not
            // resolved.
            if (_toFile)
            {
                return HandleSendToFile(tenantBase, current);
            }

            // Both values carry across iterations. existingJson holds the last header response, so
            // child lines can read the header's key values from it. isUpdate records that a header
            // was matched, so child lines may also be matched for update.
            bool isUpdate = false;
            string existingJson = string.Empty;
            try
            {
                foreach (MsNavOdataWebRequest request in _requests)
                {
                    // Metadata for the request's entity supplies its keys and field types; First
                    // throws if no entity matches TechnicalName, which ends the send through the
                    // catch below.
                    EdmxEntity edmxMainEntity = MsNavConnector.Entities.First(x => x.EntityType == request.TechnicalName);

                    // The company name is the tenant name with "Defined - " removed, so "Defined -
                    // Main" gives the base URL Company('Main').
                    var destinationCompany = tenantBase.Name.Replace("Defined - ", string.Empty).Replace("'", "''");

                    request.Url = _currentRequest.Url = string.Format("Company('{0}')", destinationCompany);

                    // The entity set name is the part after the first dot, so NAV.Customer gives
                    // Customer; a name with no dot is used whole, because IndexOf returns -1 and
                    // the substring starts at 0.
                    string destination = request.TechnicalName.Substring(request.TechnicalName.IndexOf(".") + 1);

                    // Lookups are resolved first so the JSON body holds real values before any
                    // existence check or write.
                    if (request.Lookups != null && request.Lookups.Count > 0)
                    {
                        HandleLookups(request, edmxMainEntity, request.Url);
                    }

                    // A request with no header is a top-level record addressed as
                    // Company('...')/EntitySet.
                    if (string.IsNullOrEmpty(request.Header))
                    {
                        var url = string.Format("{0}/{1}", request.Url, destination);
                        // If a record matches the grouped keys, its key values are read from the
                        // found JSON and appended as Entity(Key=value,...), and the body is sent
                        // with mode 3 and the record's @odata.etag. The response becomes
                        // existingJson for the child lines. With no match, the code falls through
                        // to the create call below.
                        if (request.UpdateIfExists)
                        {
                            existingJson = SetUpdateIfExists(request, edmxMainEntity, url);
                            if (!string.IsNullOrEmpty(existingJson))
                            {
                                string keyvalues = string.Empty;
                                // Example: string keys Document_Type and No with values Order and
                                // 1001 build (Document_Type='Order',No='1001').
                                foreach (string requestHeaderKey in edmxMainEntity.Keys)
                                {
                                    if (!string.IsNullOrEmpty(keyvalues))
                                    {
                                        keyvalues += ",";
                                    }
                                    string value = JsonHelper.GetValueFromJson(existingJson, requestHeaderKey);
                                    EdmxField field = edmxMainEntity.Fields.First(x => x.Name == requestHeaderKey);
                                    string searchvalue = SetFilterByColumnType(value, field.FieldType);
                                    keyvalues += requestHeaderKey + string.Format("={0}", searchvalue);
                                }
                                url += string.Format("({0})", keyvalues);

                                var eTag = JsonHelper.GetValueFromJson(existingJson, "['@odata.etag']");
                                existingJson = MsNavConnector.WebHelper.CallService(3, url, request.JsonValue, eTag, false);
                                isUpdate = true;
                                continue;
                            }
                        }
                        else if (request.ForDelete)
                        {
                            existingJson = SetUpdateIfExists(request, edmxMainEntity, url);
                            if (!string.IsNullOrEmpty(existingJson))
                            {
                                string keyvalues = string.Empty;
                                foreach (string requestHeaderKey in edmxMainEntity.Keys)
                                {
                                    if (!string.IsNullOrEmpty(keyvalues))
                                    {
                                        keyvalues += ",";
                                    }
                                    string value = JsonHelper.GetValueFromJson(existingJson, requestHeaderKey);
                                    EdmxField field = edmxMainEntity.Fields.First(x => x.Name == requestHeaderKey);
                                    string searchvalue = SetFilterByColumnType(value, field.FieldType);
                                    keyvalues += requestHeaderKey + string.Format("={0}", searchvalue);
                                }
                                url += string.Format("({0})", keyvalues);

                                var eTag = JsonHelper.GetValueFromJson(existingJson, "['@odata.etag']");
                                existingJson = MsNavConnector.WebHelper.CallService(4, url, request.JsonValue, eTag, false);
                                isUpdate = true;
                                continue;
                            }
                            continue;
                        }

                        // Create call; its response is kept in existingJson so the key values of
                        // the new header are available to the child lines that follow.
                        existingJson = MsNavConnector.WebHelper.CallService(1, url, request.JsonValue, string.Empty, false);
                    }
                    else
                    {
                        // The child URL targets the header instance, for example
                        // Company('Main')/Header(No='1001')/Lines. Each header key value is taken
                        // from existingJson and formatted by its field type in the header metadata.
                        string url = string.Format("{0}/{1}", request.Url, request.Header);

                        string keyvalues = string.Empty;
                        EdmxEntity headerEntity = MsNavConnector.Entities.First(x => x.Name == request.Header);
                        foreach (string requestHeaderKey in request.HeaderKeys)
                        {
                            if (!string.IsNullOrEmpty(keyvalues))
                            {
                                keyvalues += ",";
                            }
                            string value = JsonHelper.GetValueFromJson(existingJson, requestHeaderKey);
                            EdmxField headerField = headerEntity.Fields.First(x => x.Name == requestHeaderKey);
                            keyvalues += requestHeaderKey + string.Format("={0}", SetFilterByColumnType(value, headerField.FieldType).Replace("+", "%20"));
                        }
                        url += string.Format("({0})/{1}", keyvalues, destination);

                        // A child record is matched for update only when its header was updated;
                        // a child marked for delete is removed when found; otherwise the child is
                        // created.
                        if (request.UpdateIfExists && isUpdate)
                        {
                            var existingUpdateIfExistsJson = SetUpdateIfExists(request, edmxMainEntity, url);
                            if (!string.IsNullOrEmpty(existingUpdateIfExistsJson))
                            {
                                keyvalues = string.Empty;
                                foreach (string requestHeaderKey in edmxMainEntity.Keys)
                                {
                                    if (!string.IsNullOrEmpty(keyvalues))
                                    {
                                        keyvalues += ",";
                                    }

                                    string value = JsonHelper.GetValueFromJson(existingUpdateIfExistsJson, requestHeaderKey);
                                    EdmxField field = edmxMainEntity.Fields.First(x => x.Name == requestHeaderKey);
                                    string searchvalue = SetFilterByColumnType(value, field.FieldType);
                                    keyvalues += requestHeaderKey + string.Format("={0}", searchvalue);
                                }
                                url += string.Format("({0})", keyvalues);

                                var eTag = JsonHelper.GetValueFromJson(existingUpdateIfExistsJson, "['@odata.etag']");
                                MsNavConnector.WebHelper.CallService(3, url, request.JsonValue, eTag, false);
                                continue;
                            }
                        }
                        else if (request.ForDelete)
                        {
                            var existingDeleteJson = SetUpdateIfExists(request, edmxMainEntity, url);
                            if (!string.IsNullOrEmpty(existingDeleteJson))
                            {
                                keyvalues = string.Empty;
                                foreach (string requestHeaderKey in edmxMainEntity.Keys)
                                {
                                    if (!string.IsNullOrEmpty(keyvalues))
                                    {
                                        keyvalues += ",";
                                    }

                                    string value = JsonHelper.GetValueFromJson(existingDeleteJson, requestHeaderKey);
                                    EdmxField field = edmxMainEntity.Fields.First(x => x.Name == requestHeaderKey);
                                    string searchvalue = SetFilterByColumnType(value, field.FieldType);
                                    keyvalues += requestHeaderKey + string.Format("={0}", searchvalue);
                                }
                                url += string.Format("({0})", keyvalues);

                                var eTag = JsonHelper.GetValueFromJson(existingDeleteJson, "['@odata.etag']");
                                MsNavConnector.WebHelper.CallService(4, url, request.JsonValue, eTag, false);
                            }
                            continue;
                        }

                        MsNavConnector.WebHelper.CallService(1, url, request.JsonValue, string.Empty, false);
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception ends the document. Requests already sent stay applied, and the
                // message goes back to the engine in the result.
                return new SendEventArgs(tenantBase)
                {
                    Success = false,
                    Error = "Failed to create record." + e.Message,
                    LongError = e.Message
                };
            }

            return new SendEventArgs(tenantBase) { Success = true, Error = "", LongError = "" };
        }

        private SendEventArgs HandleSendToFile(TenantBase tenant, long current)
        {
            // Example: map 7, run 3, tenant Main and document 12 give
            // SC-7-Run3-Tenant(Main)-DocumentNo12.zip in the configured folder.
            string fileName = string.Format("SC-{0}-Run{1}-Tenant({2})-DocumentNo{3}.zip",
                Map.Id, Map.RunNumber, tenant.Name, current);

            try
            {
                // OpenOrCreate with Update mode opens an existing archive and adds to it, so
                // writing the same document again adds entries to the earlier file.
                using (var stream = new FileStream(string.Format("{0}/{1}", _filePath, fileName), FileMode.OpenOrCreate, FileAccess.ReadWrite))
                {
                    using (ZipArchive archive = new ZipArchive(stream, ZipArchiveMode.Update, false))
                    {
                        int count = 1;
                        // Entries are numbered from 1 in queue order, for example "1 -
                        // NAV.Customer.xml", and each holds the request's serialized form.
                        foreach (MsNavOdataWebRequest request in _requests)
                        {
                            var entryName = String.Format("{0} - {1}.xml", count, request.TechnicalName);
                            using (var destination = archive.CreateEntry(entryName).Open())
                            {
                                using (StreamWriter writer = new StreamWriter(destination))
                                {
                                    writer.Write(request.Serialize());
                                }
                            }
                            count++;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // A write error is returned as a failed result, not thrown.
                return new SendEventArgs(tenant)
                {
                    Success = false,
                    Error = "Failed to create file." + e.Message,
                    LongError = e.Message
                };
            }

            return new SendEventArgs(tenant)
            {
                Success = true,
                Error = "",
                LongError = ""
            };
        }

        /// <summary>
        /// Resolves every lookup on the request by querying the lookup's entity set under the
        /// company URL and copying its ReturnField into the body. Example: a string field No with
        /// value C1 builds Company('Main')/Customer?$filter=No eq 'C1'.
        /// </summary>
        private void HandleLookups(MsNavOdataWebRequest request, EdmxEntity edmxMainEntity, string url)
        {
            // Parsed as a dynamic JObject so its properties can be walked and changed in place
            // before the result is written back to JsonValue.
            dynamic dyn = JObject.Parse(request.JsonValue);
            foreach (var lookup in request.Lookups)
            {
                EdmxEntity edmxEntity = MsNavConnector.Entities.First(x => x.Name == lookup.ServiceName);

                string lookupUrl = url + string.Format("/{0}", lookup.ServiceName);
                string filter = string.Empty;

                // Each lookup field is formatted by its EDM type in the lookup entity and joined
                // with " and "; First throws if a field name is not in that entity's metadata.
                foreach (MsNavOdataLookupField field in lookup.LookupFields)
                {
                    if (!string.IsNullOrEmpty(filter))
                    {
                        filter += " and ";
                    }
                    EdmxField meta = edmxEntity.Fields.First(x => x.Name == field.FieldName);
                    filter += string.Format("{0} eq {1}", field.FieldName, SetFilterByColumnType(field.RowValue, meta.FieldType));
                }

                var value = JsonHelper.GetObjectFromJson(MsNavConnector.WebHelper.CallService(0,
                        string.Format("{0}?$filter={1}", lookupUrl, filter), string.Empty, string.Empty, false), "value", edmxEntity);

                // No matching record is an error that ends the send for the document.
                if (value == null)
                {
                    throw new Exception(string.Format("Could not retrieve lookup {0} where fields '{1}'", lookup.Name, filter));
                }
                else
                {
                    var returnField = JsonHelper.GetValueFromJson(value.ToString(), lookup.ReturnField);
                    // Every property whose text still equals the lookup's Name gets the returned
                    // value, typed by the main entity's field of the same name.
                    foreach (var prop in dyn.Properties())
                    {
                        if ((prop.Value.ToString() as string) == lookup.Name)
                        {
                            EdmxField edmxField = edmxMainEntity.Fields.First(x => x.Name == prop.Name);
                            JsonHelper.SetValueByColumnType(prop, returnField, edmxField.FieldType);
                        }
                    }
                }
            }
            request.JsonValue = dyn.ToString();
        }

        private string SetUpdateIfExists(MsNavOdataWebRequest request, EdmxEntity entity, string url)
        {
            var filter = AddFilter(request, entity);
            string existingValue = MsNavConnector.WebHelper.CallService(0,
                    string.Format("{0}?$filter={1}", url, filter), string.Empty, string.Empty, false);
            if (!string.IsNullOrEmpty(existingValue))
            {
                var value = JsonHelper.GetObjectFromJson(existingValue, "value", entity);
                if (value != null)
                {
                    request.Existing = true;
                    return value.ToString();
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Joins each grouped field as "Name eq value" with " and ", formatted by the entity's
        /// field type. Example: No = C1 on a string field and Amount = 5 on a decimal field give No
        /// eq 'C1' and Amount eq 5. With no grouped fields the filter is empty.
        /// </summary>
        private string AddFilter(MsNavOdataWebRequest request, EdmxEntity entity)
        {
            string filter = string.Empty;
            foreach (KeyValuePair<string, object> pair in request.GroupedFields)
            {
                if (!string.IsNullOrEmpty(filter))
                {
                    filter += " and ";
                }

                var field = entity.Fields.First(x => x.Name == pair.Key);
                filter += string.Format("{0} eq {1}", pair.Key, SetFilterByColumnType(pair.Value, field.FieldType));
            }
            return filter;
        }

        public override TenantBase CreateDefinedDestinationTenant(string destination)
        {
            // The given text becomes both the name and the technical name; Send removes "Defined -
            // " from the name when it builds the company URL.
            var retTenant = new MsNavOdataTenant
            {
                Name = destination,
                TechnicalName = destination,
                ServerName = "NAV Odata",
            };
            return retTenant;
        }

        public override void Copy(DestinationBase destination)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Update-if-exists and delete exclude each other: turning one on turns the other off, so
        /// Send only ever sees one of them set on a line.
        /// </summary>
        public override void HandleSetUpdateIfExits(MapLine line)
        {
            if (line.UpdateIfExists)
            {
                line.ForDelete = false;
            }
        }

        public override void HandleSetForDelete(MapLine line)
        {
            if (line.ForDelete)
            {
                line.UpdateIfExists = false;
            }
        }

        public override void HandleMappingFinalised(MapLine line)
        {
        }

        /// <summary>
        /// Builds one tenant per company returned by the service; the connector's default company
        /// is preselected only when nothing is selected yet.
        /// </summary>
        public override IList<TenantBase> HandleGetDefaultTenants(int selectedCount)
        {
            IList<TenantBase> retTenants = new List<TenantBase>();
            foreach (System.Data.DataRow row in MsNavConnector.WebHelper.GetCompanies().Rows)
            {
                var tenant = new MsNavOdataTenant
                {
                    Name = row["Name"].ToString(),
                    TechnicalName = CreateTenantTechnicalName(row["Name"].ToString()),
                    ServerName = "NAV Odata"
                };

                if (tenant.Name == MsNavOdataConnector.Instance.DefaultCompany && selectedCount == 0)
                {
                    tenant.Selected = true;
                }

                retTenants.Add(tenant);
            }

            return retTenants;
        }

        /// <summary>
        /// Replaces spaces, apostrophes, dots and commas with underscores, so "A B's Co., Ltd."
        /// becomes "A_B_s_Co___Ltd_".
        /// </summary>
        private string CreateTenantTechnicalName(string companyName)
        {
            return companyName.Replace(" ", "_").Replace("'","_").Replace(".","_").Replace(",", "_");
        }

        public override IList<MapLineParameterOption> HandleGetParameterOptions(MapLineParameter parameter)
        {
            return new List<MapLineParameterOption>();
        }

        /// <summary>
        /// Lines that update or delete need at least one grouped column, and every grouped column
        /// must be mapped to a parameter, because those columns form the filter that finds the
        /// existing record. Any failure shows a warning and returns false.
        /// </summary>
        public override bool HandleLineCheckRecords(MapLine line)
        {
            if (!line.UpdateIfExists && !line.ForDelete)
            {
                return true;
            }

            bool foundGrouped = false;
            foreach (ColumnSetting setting in line.ColumnSettings)
            {
                if (setting.Grouped)
                {
                    foundGrouped = true;
                    break;
                }
            }

            if (!foundGrouped)
            {
                MessageHelper.Show("You must group and map at least one key field.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            foreach (ColumnSetting setting in line.ColumnSettings)
            {
                if (setting.Grouped)
                {
                    if (line.FindParametersColumnSetting(setting).Count == 0)
                    {
                        MessageHelper.Show("The key " + setting.ColumnName.Trim() + " has not been mapped to a destination column.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }
            }

            return true;
        }

        public override bool AllowTenantModification()
        {
            return true;
        }

        public override string GetDestinationDetails()
        {
            return string.Empty;
        }

        public override string GetDestinationJson()
        {
            return string.Empty;
        }

        public override string GetDestinationDetailUrl()
        {
            return string.Empty;
        }

        public override void UpdateDestinationJson(string json)
        {
        }
        /// <summary>
        /// Each map tenant whose technical name matches an invalid tenant is renamed to the
        /// replacement, and its technical name is rebuilt with the same character rules used for
        /// new tenants.
        /// </summary>
        public override void UpdateMapTenants(InvalidImportObject importObject)
        {
            foreach (TenantBase mapTenant in Map.Tenants)
            {
                foreach (InvalidTenant invalidTenant in importObject.InvalidTenants)
                {
                    if (mapTenant.TechnicalName != invalidTenant.TechnicalName)
                    {
                        continue;
                    }
                    mapTenant.TechnicalName = CreateTenantTechnicalName(invalidTenant.NewTechnicalName);
                    mapTenant.Name = invalidTenant.NewTechnicalName;
                    mapTenant.ServerName = "NAV Odata";
                }
            }
        }
        public override string HandleStartDestinationRun()
        {
            return string.Empty;
        }

        /// <summary>
        /// Capabilities reported to the engine: deletes and update-if-exists are allowed, while
        /// tasks, local runs, blank updates and enforced grouping are not.
        /// </summary>
        public override bool AllowTasks => false;

        public override bool AllowLocal => false;

        public override bool AllowForDelete => true;

        public override bool EnforceGroupBy => false;

        public override bool EnforceUpdateIfExisting => false;

        public override bool AllowUpdateIfExits => true;

        public override bool AllowUpdateBlanks => false;

        public override bool ImplementCheckRequired => true;

        /// <summary>
        /// Tenants are shown to the user as companies.
        /// </summary>
        public override string TenantDescriptionPlural => "Companies";

        public override string TenantDescriptionSingular => "Company";

        public override string LineDescriptionPlural => "Lines";

        public override string LineDescriptionSingular => "Line";

        public override System.Collections.Generic.IList<Type> CopyTypes => new List<Type>();

        public override IList<Type> GetDestinationMappings()
        {
            return new List<Type>();
        }

        /// <summary>
        /// Reloads and saves the connector metadata, then requires every configured service to be
        /// among the top-level entities. An empty Select result makes the index throw, and the
        /// catch rethrows with the service name.
        /// </summary>
        public override void ValidateImportDestination()
        {
            MsNavConnector.SetMetaData();
            MsNavConnector.Save();

            DataTable dt = new DataTable("Services");
            dt.Columns.Add("Name");

            foreach (EdmxEntity service in MsNavConnector.Entities.Where(x => !x.IsChild))
            {
                dt.Rows.Add(service.Name);
            }

            foreach (MsNavOdataDestinationService service in Services)
            {
                try
                {
                    DataRow dr = dt.Select(string.Format("Name = '{0}'", service.Name))[0];
                }
                catch (Exception)
                {
                    throw new Exception(string.Format("The service {0} does not exist in the NAV system.", service.Name));
                }
            }
        }

        /// <summary>
        /// Lookup columns are the only extra column type offered.
        /// </summary>
        public override IList<Type> ValidColumnTypes()
        {
            return new List<Type> { typeof (MsNavOdataFieldLookup)};
        }

        public override IList<string> OutXmlStrings { get; }

        public override bool AllowTenantAmendmentForValidationTasks { get; }

        public override bool AllowExportXml { get; }

        /// <summary>
        /// Formats a value as an OData literal by EDM type. Strings and unknown types get single
        /// quotes doubled, are URL-encoded and wrapped in quotes, so "A B" becomes 'A+B'.
        /// Edm.Int32, Edm.Decimal and Edm.Guid are written bare, so 42 stays 42, and Edm.Date uses
        /// yyyy-MM-dd. A blank or whitespace value gives an empty string.
        /// </summary>
        private string SetFilterByColumnType(object retValue, string type)
        {
            string value = string.Empty;
            if (!string.IsNullOrEmpty(retValue.ToString().Trim()))
            {
                switch (type)
                {
                    case "Edm.String":
                        value += string.Format("'{0}'", HttpUtility.UrlEncode(retValue.ToString().Replace("'", "''")));
                        break;
                    case "Edm.Int32":
                        value += System.Convert.ToInt32(retValue);
                        break;
                    case "Edm.Date":
                        value += System.Convert.ToDateTime(retValue).ToString("yyyy-MM-dd");
                        break;
                    case "Edm.Decimal":
                        value += System.Convert.ToDecimal(retValue).ToString(System.Globalization.CultureInfo.InvariantCulture);
                        break;
                    case "Edm.Guid":
                        value += new Guid(retValue.ToString());
                        break;
                    default:
                        value += string.Format("'{0}'", HttpUtility.UrlEncode(retValue.ToString().Replace("'", "''")));
                        break;
                }
            }
            return value;
        }
    }
}
