/*
 * Runs as a Dynamics CRM plugin that, on each triggering message, reads its data-source XML
 * settings, fetches the affected record's data with a FetchXML query, and pushes the result as
 * DataSet XML to an external service. For Update messages it first compares the pre and post
 * images named "PelroTecImage" and cancels the operation when no watched field changed. Execute
 * drives the whole flow; Compare and the two GetCrmValue overloads reduce SDK values to plain
 * values, and ConvertEntityCollectionToDataSet builds the rows sent out. Settings and intermediate
 * results are held in instance fields, so Execute runs under a per-instance lock.
 */
namespace lanleRa.PelroTec.Crm.Plugin {
    using System;
    using System.Net;
    using System.Data;
    using System.Text;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using System.IO;
    using System.ServiceModel;

    using Microsoft.Xrm.Sdk;
    using Microsoft.Xrm.Sdk.Query;
    using Microsoft.Crm.Sdk.Messages;
    using Microsoft.Xrm.Sdk.Messages;
    using Microsoft.Xrm.Sdk.Client;

    
    
    /// <summary>
    /// Plugin whose parsed settings, query and image are kept in instance fields and refreshed on
    /// every Execute call before they are used.
    /// </summary>
    public class RealTimePlugin : IPlugin
    {
        #region Constants
        private const string XMLTAG_MAPRUN_STATUS = "<Status>";
        #endregion
        #region Private Members
        /// <summary>
        /// Raw data-source XML given to the constructor; it is parsed again at the start of every
        /// Execute call.
        /// </summary>
        private String _crmDatasource = String.Empty;
        private String _webServiceUrl = String.Empty;

        private String _webServiceUser = String.Empty;

        private String _webServicePass = String.Empty;

        private String _webServiceDomain = String.Empty;

        /// <summary>
        /// Read from the WebConfig element and traced, but neither outgoing call uses it.
        /// </summary>
        private String _webServiceConfig = String.Empty;

        /// <summary>
        /// Serialized DataSet used as the row template; it must deserialize through XmlSerializer
        /// into a DataSet whose first table holds the output columns.
        /// </summary>
        private String _schemaString = String.Empty;

        /// <summary>
        /// QueryExpression produced by the server from the edited FetchXML and run through
        /// RetrieveMultiple.
        /// </summary>
        private QueryExpression _queryExpression;

        /// <summary>
        /// When true, option set columns take their formatted label from the entity instead of the
        /// integer value.
        /// </summary>
        private bool _labelOption = false;

        /// <summary>
        /// FetchXML for the record query; it must contain the placeholder GUID, which Execute swaps
        /// for the triggering record's id.
        /// </summary>
        private String _fetchXml = String.Empty;

        /// <summary>
        /// Real time data source id; it goes into the REST path or as the second argument of the
        /// SOAP call.
        /// </summary>
        private String _id = String.Empty;

        private String _fields = String.Empty;

        /// <summary>
        /// Image whose id restricts the query: the pre image on Delete, the post image otherwise.
        /// </summary>
        private Entity _entity;

        /// <summary>
        /// Set at the start of each Execute and also used by Compare, so Compare must only be
        /// called after Execute has set it.
        /// </summary>
        private ITracingService tracingService;

        /// <summary>
        /// Every "if (debug)" trace below is gated on this flag, which is always true here.
        /// </summary>
        private bool debug = true;

        /// <summary>
        /// Guards the shared instance fields so that two concurrent Execute calls on one plugin
        /// instance can't mix each other's settings or results.
        /// </summary>
        private readonly object _executeLock = new object();
        #endregion


        #region Constructor
        /// <summary>
        /// Only stores the XML; nothing is parsed or checked until Execute runs, so malformed XML
        /// fails the first message rather than registration.
        /// </summary>
        public RealTimePlugin(string keys)
        {
            _crmDatasource = keys;
        }
        #endregion
        #region IPlugin Members

        /// <summary>
        /// Runs the full flow for one message: change check on Update, reading settings, query,
        /// conversion, then the outgoing call. InvalidPluginExecutionException passes through
        /// unchanged, and any other failure is wrapped into one with status Failed.
        /// </summary>
        public void Execute(IServiceProvider serviceProvider)
        {
            // The whole body sits in the lock because every step below reads or writes instance
            // fields.
            lock (_executeLock)
            {
            tracingService = (ITracingService)serviceProvider.GetService(typeof(ITracingService));
            try
            {
                IPluginExecutionContext context = (IPluginExecutionContext)serviceProvider.GetService(typeof(IPluginExecutionContext));

                tracingService.Trace("Plugin processing started");
                tracingService.Trace("Reading data source xml : {0}", _crmDatasource);

                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, external entities or DTDs in the settings XML are not fetched
                // while loading.
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(_crmDatasource);
                XmlElement root = xmlDoc.DocumentElement;

                tracingService.Trace("Read and parsed data source xml");

                // On Update, the step fails with a cancel unless a watched attribute differs
                // between the pre and post images.
                if (context.MessageName == "Update")
                {
                    // Both images must be registered under the name "PelroTecImage"; if either is
                    // missing, the indexer throws and the outer catch reports a Failed error.
                    Entity entityPre = ((EntityImageCollection)context.PreEntityImages)["PelroTecImage"];
                    Entity entityPost = ((EntityImageCollection)context.PostEntityImages)["PelroTecImage"];
                    bool doNothing = true;
                    tracingService.Trace("Reading the field filter string");
                    List<string> filterFields = new List<string>();
                    // Gathers every FieldName child under each RealTimeDataSourceFields element;
                    // an empty list means "watch every attribute except modifiedon".
                    foreach (XmlNode fieldsNode in root.GetElementsByTagName("RealTimeDataSourceFields"))
                    {
                        foreach (XmlNode fieldNode in fieldsNode.ChildNodes)
                        {
                            foreach (XmlNode fieldPart in fieldNode.ChildNodes)
                            {
                                if (fieldPart.Name == "FieldName")
                                {
                                    filterFields.Add(fieldPart.InnerText);
                                }
                            }
                        }
                    }
                    tracingService.Trace("Read the field string");
                    tracingService.Trace("Checking post values");
                    foreach (KeyValuePair<string, object> item in entityPost.Attributes)
                    {
                        // With filter fields present, only listed keys are compared, and
                        // modifiedon counts too if it is listed; with none, every key except
                        // modifiedon is compared.
                        if ((item.Key != "modifiedon" && filterFields.Count == 0) || filterFields.Contains(item.Key))
                        {
                            try
                            {
                                // A key present in the post image but missing from the pre image
                                // makes the indexer throw, and the catch below counts that as a
                                // change.
                                if (!Compare(item.Key, item.Value, entityPre.Attributes[item.Key]))
                                {
                                    tracingService.Trace(string.Format("(try)values for {0} did not match", item.Key));
                                    doNothing = false;
                                    break;
                                }
                            }
                            catch
                            {
                                // Any failure while comparing, such as a missing key or a null
                                // value, is treated as a change, so the update goes ahead rather
                                // than being blocked.
                                tracingService.Trace("(catch) failed to match values for  : {0}", item.Key);
                                doNothing = false;
                                break;
                            }
                        }
                    }
                    if (doNothing)
                    {
                        tracingService.Trace("Checking pre values");
                        // The second pass catches keys that exist only in the pre image, which the
                        // post-image loop never visits.
                        foreach (KeyValuePair<string, object> item in entityPre.Attributes)
                        {
                            if ((item.Key != "modifiedon" && filterFields.Count == 0) || filterFields.Contains(item.Key))
                            {
                                try
                                {
                                    if (!Compare(item.Key, item.Value, entityPost.Attributes[item.Key]))
                                    {
                                        tracingService.Trace(string.Format("(try)values for {0} did not match", item.Key));
                                        doNothing = false;
                                        break;
                                    }
                                }
                                catch
                                {
                                    tracingService.Trace("(catch) failed to match values for  : {0}", item.Key);
                                    doNothing = false;
                                    break;
                                }
                            }
                        }
                    }
                    // Still true means no compared value differed in either direction, so the
                    // update is cancelled.
                    if (doNothing)
                    {
                        StringBuilder sbFilters = new StringBuilder();

                        if (filterFields.Count > 0)
                        {
                            foreach (String s in filterFields)
                            {
                                // Builds a comma list without a leading comma; for filters "name"
                                // and "telephone1" it gives "name,telephone1".
                                sbFilters.AppendFormat("{0}{1}", (sbFilters.Length == 0 ? "" : ","), s);
                            }
                        }
                        StringBuilder message = new StringBuilder("PelroTec could not determine fields that have changed on this record update.  ");
                        if (sbFilters.Length > 0)
                        {
                            message.AppendFormat("One of the following fields must change for this real time data source to trigger : {0}", sbFilters.ToString());
                        }
                        // A Canceled status with this message is thrown out of Execute unchanged,
                        // because the outer catch rethrows InvalidPluginExecutionException as it
                        // is.
                        throw new InvalidPluginExecutionException(OperationStatus.Canceled, message.ToString());
                    }
                }


                tracingService.Trace("Reading the schema string");
                // Each of these setting loops assigns on every match, so the last matching element
                // wins; if an element is absent, the field keeps whatever an earlier run on this
                // instance set.
                foreach (XmlNode xmlNode in root.GetElementsByTagName("SchemaString"))
                {
                    _schemaString = xmlNode.InnerText;
                }
                tracingService.Trace("Read the schema string");

                if (debug)
                {
                    tracingService.Trace("got the schema string : ");
                    tracingService.Trace(_schemaString);
                }

                foreach (XmlNode xmlNode in root.GetElementsByTagName("FetchXml"))
                {
                    _fetchXml = xmlNode.InnerText;
                }

                if (debug)
                {
                    tracingService.Trace("got the query expression : ");
                    tracingService.Trace(_fetchXml);
                }

                foreach (XmlNode xmlNode in root.GetElementsByTagName("ReturnOptionSetsAsStrings"))
                {
                    // Convert.ToBoolean accepts only "true" or "false" text in any case; other
                    // text throws a FormatException, which ends as a Failed plugin error.
                    _labelOption = Convert.ToBoolean(xmlNode.InnerText);
                }

                if (debug)
                {
                    tracingService.Trace("got the label option: ");
                    tracingService.Trace(_labelOption.ToString());
                }

                foreach (XmlNode xmlNode in root.GetElementsByTagName("Id"))
                {
                    // Only an Id directly under MsCrm2011RealTimeDataSource is taken, so Id
                    // elements nested elsewhere in the settings are ignored.
                    if (xmlNode.ParentNode.Name == "MsCrm2011RealTimeDataSource")
                    {
                        _id = xmlNode.InnerText;
                    }
                }

                if (debug)
                {
                    tracingService.Trace(string.Format("got the real time data source id : {0}", _id));
                }

                foreach (XmlNode xmlNode in root.GetElementsByTagName("RealTimeCallBackUrl"))
                {
                    _webServiceUrl = xmlNode.InnerText;
                }

                if (debug)
                {
                    tracingService.Trace(string.Format("got the web service url : {0}", _webServiceUrl));
                }
                foreach (XmlNode xmlNode in root.GetElementsByTagName("WebUser"))
                {
                    _webServiceUser = xmlNode.InnerText;
                }

                if (debug)
                {
                    tracingService.Trace(string.Format("got the web service user : {0}", _webServiceUser));
                }
                foreach (XmlNode xmlNode in root.GetElementsByTagName("WebPass"))
                {
                    _webServicePass = xmlNode.InnerText;
                }

                if (debug)
                {
                    tracingService.Trace(string.Format("got the web service password"));
                }

                foreach (XmlNode xmlNode in root.GetElementsByTagName("WebDomain"))
                {
                    _webServiceDomain = xmlNode.InnerText;
                }

                if (debug)
                {
                    tracingService.Trace(string.Format("got the web service domain : {0}", _webServiceDomain));
                }
                foreach (XmlNode xmlNode in root.GetElementsByTagName("WebConfig"))
                {
                    _webServiceConfig = xmlNode.InnerText;
                }

                if (debug)
                {
                    tracingService.Trace(string.Format("got the web service Config : {0}", _webServiceConfig));
                }

                // Delete uses the pre image because no post image exists after the record is gone;
                // Create and Update use the post image.
                _entity = context.MessageName == "Delete" ? ((EntityImageCollection)context.PreEntityImages)["PelroTecImage"] : ((EntityImageCollection)context.PostEntityImages)["PelroTecImage"];
                if (debug)
                {
                    tracingService.Trace("set the required image");
                }

                Guid id = _entity.Id;

                //replace with record guid and execute ms 2011 rmd
                if (!_fetchXml.Contains("00000000-0000-0000-0000-000000000000"))
                {
                    tracingService.Trace("Error fetchXml does not contain the required restriction parameter.");
                    // Without the placeholder the query can't be narrowed to the triggering
                    // record, so the step is cancelled rather than run unrestricted.
                    throw new InvalidPluginExecutionException(OperationStatus.Canceled, "Could not find the entity id to restrict the query.");
                }

                // Every occurrence of the placeholder is replaced, and the result is stored in the
                // field, so a second run on this instance relies on the element being read again
                // first.
                _fetchXml = _fetchXml.Replace("00000000-0000-0000-0000-000000000000", id.ToString());

                if (debug)
                {
                    tracingService.Trace("updated query expression");
                }

                IOrganizationServiceFactory serviceFactory = (IOrganizationServiceFactory)serviceProvider.GetService(typeof(IOrganizationServiceFactory));
                if (debug)
                {
                    tracingService.Trace("got the IOrganizationServiceFactory");
                }
                // The service acts as the user who started the message, so the query returns only
                // rows that user may read.
                IOrganizationService crmService = serviceFactory.CreateOrganizationService(context.UserId);
                if (debug)
                {
                    tracingService.Trace("created the IOrganization service");
                }

                FetchXmlToQueryExpressionRequest request = new FetchXmlToQueryExpressionRequest();
                request.FetchXml = _fetchXml;

                // The server turns the FetchXML into a QueryExpression, so FetchXML errors surface
                // here as a service fault, which the outer catch wraps as Failed.
                FetchXmlToQueryExpressionResponse response = (FetchXmlToQueryExpressionResponse)crmService.Execute(request);

                _queryExpression = response.Query;

                if (debug)
                {
                    tracingService.Trace("converted fetch xml to query expression");
                }

                RetrieveMultipleRequest retrieve = new RetrieveMultipleRequest
                {
                    Query = _queryExpression
                };

                if (debug)
                {
                    tracingService.Trace("created the query request");
                }


                RetrieveMultipleResponse retrieveResponse;

                try
                {
                    retrieveResponse = (RetrieveMultipleResponse)crmService.Execute(retrieve);
                }
                catch (FaultException<Microsoft.Xrm.Sdk.OrganizationServiceFault>)
                {
                    // Only organization service faults get this fixed message; other exceptions
                    // reach the outer catch with their own text.
                    throw new InvalidPluginExecutionException(OperationStatus.Failed, "Failed to retrieve query data from CRM.");
                }

                if (debug)
                {
                    tracingService.Trace("starting dataset convert");
                }

                // The rows follow the columns of the schema's first table, not the attributes the
                // query returned.
                DataSet ds = ConvertEntityCollectionToDataSet(retrieveResponse.EntityCollection, _schemaString,_labelOption);

                if (debug)
                {
                    tracingService.Trace("completed dataset convert");
                }

                // No table or no rows ends the step quietly: nothing is sent and no error is
                // raised.
                if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
                {
                    if (debug)
                    {
                        tracingService.Trace("no data returned, ending the data source");
                    }
                    return;
                }
                if (debug)
                {
                    tracingService.Trace("writing the dataset to xml");
                }

                StringWriter swr = new StringWriter();
                // WriteSchema puts the inline schema in front of the data, so the receiver can
                // rebuild the DataSet types from the posted XML alone.
                ds.WriteXml(swr, XmlWriteMode.WriteSchema);
                swr.Close();

                String stringData = swr.ToString();
                
                if (debug)
                {
                    tracingService.Trace("completed writing dataset to xml");
                }

                
                if (debug)
                {
                    tracingService.Trace("initiating the pelrotec service");
                }

                // A URL ending in "svc", in any case, selects the plain HTTP POST path; any other
                // URL is called as a SOAP service.
                if (_webServiceUrl.ToLower().EndsWith("svc"))
                {
                    try
                    {
                        // Event codes are 1 for Create and any other message, 2 for Update, and 3
                        // for Delete.
                        int eventType = 1;
                        if (context.MessageName == "Update")
                        {
                            eventType = 2;
                        }
                        if (context.MessageName == "Delete")
                        {
                            eventType = 3;
                        }
                        // For a base URL ending in "X.svc", data source id "7" and an Update, the
                        // request goes to "X.svc/crm/7/2".
                        WebRequest req = WebRequest.Create(
                           string.Format("{0}/crm/{1}/{2}", _webServiceUrl, _id, eventType)
                        );

                        tracingService.Trace("Id: " + _id);
                        tracingService.Trace("eventType: " + eventType);
                        tracingService.Trace("_webServiceUrl: " + _webServiceUrl);
                        tracingService.Trace(string.Format("{0}/crm/{1}/{2}", _webServiceUrl, _id, eventType));
                        // The user, password and domain from the settings form a network
                        // credential that the request offers to the server.
                        req.Credentials = new System.Net.NetworkCredential(_webServiceUser, _webServicePass, _webServiceDomain);
                        
                        tracingService.Trace("set web service credentials");

                        req.Method = "POST";
                        byte[] postData = System.Text.Encoding.UTF8.GetBytes(stringData);
                        // The length counts the UTF-8 bytes rather than characters, so multi-byte
                        // text still matches the body that is written.
                        req.ContentLength = postData.Length;
                        req.ContentType = "text/xml";


                        using (Stream sW = req.GetRequestStream())
                        {
                            sW.Write(postData, 0, postData.Length);
                        }
                        
                        //response from the web service is not parsed because its a "fire and forget" operation
                        try
                        {
                            // Errors while getting the response, including HTTP error statuses,
                            // are swallowed here, so only a failure while sending fails the step.
                            using (var resp = req.GetResponse())
                            {
                                tracingService.Trace("got response from web service");
                                resp.Close();
                            }
                        }
                        catch
                        {
                        }
                    }
                    catch (Exception ex)
                    {
                        // Send failures lose their type here and become a plain Exception, which
                        // the outer catch turns into a Failed plugin error.
                        throw new Exception("Web service call failed : " + ex.Message);
                    }
                }
                else
                {
                    try
                    {
                        tracingService.Trace("set default credentials");

                        // The four timeouts are ten minutes each, covering opening, sending,
                        // receiving and closing the connection.
                        BasicHttpBinding binding = new BasicHttpBinding()
                        {
                            Name = "PelroTecSoap",
                            CloseTimeout = new System.TimeSpan(0, 10, 0),
                            OpenTimeout = new System.TimeSpan(0, 10, 0),
                            ReceiveTimeout = new System.TimeSpan(0, 10, 0),
                            SendTimeout = new System.TimeSpan(0, 10, 0)
                        };

                        binding.AllowCookies = false;
                        binding.BypassProxyOnLocal = false;
                        binding.HostNameComparisonMode = HostNameComparisonMode.StrongWildcard;
                        // A reply larger than 65536 bytes fails, since both the buffer and the
                        // maximum received message size are capped at that value.
                        binding.MaxBufferSize = 65536;
                        binding.MaxBufferPoolSize = 524288;
                        binding.MaxReceivedMessageSize = 65536;
                        binding.MessageEncoding = WSMessageEncoding.Text;
                        binding.TextEncoding = System.Text.Encoding.UTF8;
                        binding.TransferMode = TransferMode.Buffered;
                        binding.UseDefaultWebProxy = true;
                        binding.Security = new BasicHttpSecurity()
                        {
                            // The web user and password below go with each call at the HTTP level, as in the REST call above.
                            Mode = BasicHttpSecurityMode.TransportCredentialOnly,
                            Transport = new HttpTransportSecurity()
                            {
                                ClientCredentialType = HttpClientCredentialType.Basic,
                                ProxyCredentialType = HttpProxyCredentialType.None
                            },
                        };
                        // BasicHttpMessageSecurity has no public constructor under Mono: set the one the security holds.
                        binding.Security.Message.ClientCredentialType = BasicHttpMessageCredentialType.UserName;

                        // These quotas bound how the reply XML is read, for example strings longer
                        // than 8192 characters or nesting deeper than 32 levels.
                        binding.ReaderQuotas = new System.Xml.XmlDictionaryReaderQuotas()
                        {
                            MaxDepth = 32,
                            MaxStringContentLength = 8192,
                            MaxArrayLength = 16384,
                            MaxBytesPerRead = 4096,
                            MaxNameTableCharCount = 16384
                        };

                        if (debug)
                        {
                            tracingService.Trace("calling the pelrotec service");
                        }

                        // The endpoint address comes straight from the settings and isn't checked
                        // beyond the "svc" suffix test above.
                        lanleRa.PelroTec.CrmV9.Plugin.PelroTec.PelroTecSoapClient client = new lanleRa.PelroTec.CrmV9.Plugin.PelroTec.PelroTecSoapClient(binding, new System.ServiceModel.EndpointAddress(_webServiceUrl));


                        tracingService.Trace("create the web service object");

                        try
                        {
                            client.ClientCredentials.UserName.UserName = string.Format("{0}{1}", _webServiceDomain == string.Empty ? "" : _webServiceDomain + "\\", _webServiceUser);
                            client.ClientCredentials.UserName.Password = _webServicePass;
                            client.RunMapCrmEntity(stringData, _id, context.MessageName);
                            client.Close();
                        }
                        catch
                        {
                            // Abort instead of Close after a failure, since closing a faulted
                            // channel would throw again and hide the original exception.
                            client.Abort();
                            throw;
                        }

                        tracingService.Trace("called the web service");



                        tracingService.Trace("cleared variables");
                    }
                    catch (Exception e)
                    {
                        throw new Exception("Web service call failed : " + e.Message);

                    }
                }


            }
            catch (InvalidPluginExecutionException)
            {
                // Rethrown unchanged so Canceled and Failed results built above keep their status
                // and message.
                throw;
            }
            catch (Exception ex)
            {
                if (debug)
                {
                    tracingService.Trace(ex.Message);
                }
                tracingService.Trace("Web service exception : " + ex.Message);
                // Every other failure, including the wrapped web service errors, reaches CRM as
                // Failed with the exception text appended.
                throw new InvalidPluginExecutionException(OperationStatus.Failed, "Plugin processing failed : " + ex.Message);
            }
            }
        }
        #endregion

        /// <summary>
        /// Returns true when both values give the same text after GetCrmValue reduces them; a null
        /// value makes GetCrmValue throw, so callers must catch that, as Execute does.
        /// </summary>
        public bool Compare(string key, object preValue, object postValue)
        {
            tracingService.Trace(string.Format("starting to compare values for {0} : ({1} : {2})", key, GetCrmValue(preValue), GetCrmValue(postValue)));
            // Comparing text means an OptionSetValue of 3 equals the string "3", and two
            // references to the same record id count as equal.
            if (GetCrmValue(preValue).ToString() != GetCrmValue(postValue).ToString())
            {
                tracingService.Trace(string.Format("{0} values are different '{1}' and '{2}'", key, GetCrmValue(preValue), GetCrmValue(postValue)));
                return false;
            }
            return true;
        }
        //this method returns a raw CRM value from CRM classes based upon a string literal of the type
        public object GetCrmValue(object value, Entity entity, string colName, bool optionSetStrings)
        {
            // Picks the case by matching the value's ToString() text to an SDK type name; a value
            // whose text matches none of them is returned unchanged. When optionSetStrings is set,
            // option sets return the entity's formatted label for colName.
            object returnValue = value;
            switch (value.ToString())
            {
                //core datatypes
                case "Microsoft.Xrm.Sdk.AliasedValue":
                    // The type check guards the cast in case another type prints the same text;
                    // such a value becomes an empty string.
                    if (value is AliasedValue)
                    {
                        AliasedValue acrmObject = value as AliasedValue;
                        returnValue = acrmObject.Value;
                    }
                    else
                    {
                        returnValue = string.Empty;
                    }
                    break;
                case "Microsoft.Xrm.Sdk.OptionSetValue":
                    if (!optionSetStrings)
                    {
                        if (value is OptionSetValue)
                        {
                            OptionSetValue acrmObject = value as OptionSetValue;
                            returnValue = acrmObject.Value.ToString();
                        }
                        else
                        {
                            returnValue = string.Empty;
                        }
                    }
                    else
                    {
                        try
                        {
                            string strValue;
                            entity.FormattedValues.TryGetValue(colName, out strValue);
                            // Returns at once, skipping the unwrapping check below; if the entity
                            // has no formatted value for colName, TryGetValue leaves strValue
                            // null, so null is returned rather than the number.
                            return strValue;
                        }
                        catch
                        {
                            // Reached only if reading the formatted values throws; it falls back
                            // to the integer text of the option set.
                            if (value is OptionSetValue)
                            {
                                var val = (OptionSetValue)value;
                                returnValue = val.Value.ToString();
                            }
                            else
                            {
                                returnValue = string.Empty;
                            }
                        }
                    }
                    break;
                case "Microsoft.Xrm.Sdk.EntityReference":
                    if (value is EntityReference)
                    {
                        EntityReference acrmObject = value as EntityReference;
                        // Only the record id is kept, so references to different entity types with
                        // the same id reduce to the same text.
                        returnValue = acrmObject.Id.ToString();
                    }
                    else
                    {
                        returnValue = string.Empty;
                    }
                    break;
                case "Microsoft.Xrm.Sdk.Money":
                    if (value is Money)
                    {
                        Money acrmObject = value as Money;
                        returnValue = acrmObject.Value.ToString();
                    }
                    else
                    {
                        returnValue = string.Empty;
                    }
                    break;
                //managed properties
                case "Microsoft.Xrm.Sdk.BooleanManagedProperty":
                    if (value is BooleanManagedProperty)
                    {
                        BooleanManagedProperty acrmObject = value as BooleanManagedProperty;
                        returnValue = acrmObject.Value.ToString();
                    }
                    else
                    {
                        returnValue = string.Empty;
                    }
                    break;
            }
            if (
                returnValue.ToString() == "Microsoft.Xrm.Sdk.AliasedValue" ||
                returnValue.ToString() == "Microsoft.Xrm.Sdk.OptionSetValue" ||
                returnValue.ToString() == "Microsoft.Xrm.Sdk.EntityReference" ||
                returnValue.ToString() == "Microsoft.Xrm.Sdk.Money" ||
                returnValue.ToString() == "Microsoft.Xrm.Sdk.BooleanManagedProperty"
                )
            {
                // Repeats while the result still prints as one of the wrapped SDK types; for
                // example, an AliasedValue holding an OptionSetValue of 5 gives "5" on the second
                // pass.
                returnValue = GetCrmValue(returnValue, entity, colName, optionSetStrings);
            }
            return returnValue;
        }

        /// <summary>
        /// Builds the output table by deserializing the schema, adding one row per entity with
        /// values matched by column name, and then renaming the columns. A null schema or a DataSet
        /// without tables throws here, before any row is built.
        /// </summary>
        private DataSet ConvertEntityCollectionToDataSet(EntityCollection collection, string schema, bool labelOption)
        {
            DataSet ds = null;
            var serializer = new XmlSerializer(typeof(DataSet));

            using (var reader = new StringReader(schema))
            {
                ds = serializer.Deserialize(reader) as DataSet;
            }


            foreach (Entity e in collection.Entities)
            {
                // Only the first table of the schema DataSet is filled; any other tables stay
                // empty.
                DataRow row = ds.Tables[0].NewRow();

                foreach (DataColumn c in ds.Tables[0].Columns)
                {
                    try
                    {
                        try
                        {
                            object tempObject;
                            // Looks up attributes by the column names as they stand, which must
                            // equal the CRM attribute or alias names; renaming happens only after
                            // every row is filled.
                            e.Attributes.TryGetValue(c.ColumnName, out tempObject);
                            if (tempObject != null)
                            {
                                row[c.ColumnName] = GetCrmValue(tempObject, e, c.ColumnName, labelOption);
                            }
                            else
                            {
                                row[c.ColumnName] = null;
                            }
                        }
                        catch
                        {
                            // The fallback uses the one-argument overload, so option sets give
                            // their integer text here even when labels were requested.
                            row[c.ColumnName] = GetCrmValue(e.Attributes[c.ColumnName]);
                        }
                    }
                    catch
                    {
                        //do nothing
                    }
                }
                // Columns that failed both attempts keep their default in the new row, and the row
                // is still added.
                ds.Tables[0].Rows.Add(row);
            }


            //REPLACE ALL INVALID CHARACTERS TO GENERATE VALID CSHARP
            foreach (DataColumn column in ds.Tables[0].Columns)
            {
                //remove space
                //manage crm field keys in the the runtime services
                column.ColumnName = ReplaceAllInvalidCSharpChars(column.ColumnName.Replace(" ", ""));
            }

            // For example, a column named "account.name" is returned as "account_name", and "a
            // (b)" becomes "a_b_" after the space is removed.
            return ds;
        }

        //this method returns a raw CRM value from CRM classes based upon a string literal of the type
        private object GetCrmValue(object value)
        {
            // Same reduction as the four-argument overload, but without formatted labels: option
            // sets always become their integer text. A null value throws on the ToString() call
            // below.
            object returnValue = value;
            switch (value.ToString())
            {
                //core datatypes
                case "Microsoft.Xrm.Sdk.AliasedValue":
                    if (value is AliasedValue)
                    {
                        AliasedValue acrmObject = value as AliasedValue;
                        returnValue = acrmObject.Value;
                    }
                    else
                    {
                        returnValue = string.Empty;
                    }
                    break;
                case "Microsoft.Xrm.Sdk.OptionSetValue":
                    if (value is OptionSetValue)
                    {
                        OptionSetValue acrmObject = value as OptionSetValue;
                        returnValue = acrmObject.Value.ToString();
                    }
                    else
                    {
                        returnValue = string.Empty;
                    }
                    break;
                case "Microsoft.Xrm.Sdk.EntityReference":
                    if (value is EntityReference)
                    {
                        EntityReference acrmObject = value as EntityReference;
                        returnValue = acrmObject.Id.ToString();
                    }
                    else
                    {
                        returnValue = string.Empty;
                    }
                    break;
                case "Microsoft.Xrm.Sdk.Money":
                    if (value is Money)
                    {
                        Money acrmObject = value as Money;
                        returnValue = acrmObject.Value.ToString();
                    }
                    else
                    {
                        returnValue = string.Empty;
                    }
                    break;
                //managed properties
                case "Microsoft.Xrm.Sdk.BooleanManagedProperty":
                    if (value is BooleanManagedProperty)
                    {
                        BooleanManagedProperty acrmObject = value as BooleanManagedProperty;
                        returnValue = acrmObject.Value.ToString();
                    }
                    else
                    {
                        returnValue = string.Empty;
                    }
                    break;
            }
            if (
                returnValue.ToString() == "Microsoft.Xrm.Sdk.AliasedValue" ||
                returnValue.ToString() == "Microsoft.Xrm.Sdk.OptionSetValue" ||
                returnValue.ToString() == "Microsoft.Xrm.Sdk.EntityReference" ||
                returnValue.ToString() == "Microsoft.Xrm.Sdk.Money" ||
                returnValue.ToString() == "Microsoft.Xrm.Sdk.BooleanManagedProperty"
                )
            {
                // Recursion ends once the result no longer prints as one of these five type names.
                returnValue = GetCrmValue(returnValue);
            }
            return returnValue;
        }

        /// <summary>
        /// Replaces each listed punctuation character with an underscore, one Replace per
        /// character, so runs give runs: "a+-b" becomes "a__b". Characters not in the list, spaces
        /// included, pass through unchanged.
        /// </summary>
        private string ReplaceAllInvalidCSharpChars(string str)
        {
            str = str.Replace("+", "_");
            str = str.Replace("-", "_");
            str = str.Replace("!", "_");
            str = str.Replace("&", "_");
            str = str.Replace("*", "_");
            str = str.Replace(">", "_");
            str = str.Replace("<", "_");
            str = str.Replace("%", "_");
            str = str.Replace("^", "_");
            str = str.Replace("=", "_");
            str = str.Replace("|", "_");
            str = str.Replace("\\", "_");
            str = str.Replace("/", "_");
            str = str.Replace("?", "_");
            str = str.Replace("@", "_");
            str = str.Replace("#", "_");
            str = str.Replace("$", "_");
            str = str.Replace("(", "_");
            str = str.Replace(")", "_");
            str = str.Replace("{", "_");
            str = str.Replace("}", "_");
            str = str.Replace(";", "_");
            str = str.Replace(":", "_");
            str = str.Replace("\"", "_");
            str = str.Replace("'", "_");
            str = str.Replace(".", "_");
            str = str.Replace(",", "_");
            return str;
        }
    }
}
