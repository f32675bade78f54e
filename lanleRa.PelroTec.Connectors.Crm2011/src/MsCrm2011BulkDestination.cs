/*
 * Queues one CRM message per mapped document during a run and writes them all to Dynamics CRM when
 * the run ends. Send stores the tenant, document number and map. HandleLineParametersEnd attaches
 * the grouped key columns to the current message and queues it. HandleRunEnded drains the queue
 * through HandleSend, which resolves lookups for each message, builds an AND filter from its key
 * columns and queries for existing records. The result becomes delete, update, assign, set-state
 * or create requests, sent in ExecuteMultipleRequest batches; RunExecuteMultipleRequest turns each
 * faulted response into a run error and raises ErrorCount, which HandleRunEnded subtracts from
 * RecordCount.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Web;
using Microsoft.Crm.Sdk.Messages;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Client;
using Microsoft.Xrm.Sdk.Messages;
using Microsoft.Xrm.Sdk.Query;
using System.Xml;
using System.Data;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Entities;
using System.Web.Script.Serialization;

namespace lanleRa.PelroTec.Connectors.Crm2011
{
    /// <summary>
    /// The data contract lets the destination's settings be serialized with the map; the
    /// Destination attribute registers it under the display name and icon shown.
    /// </summary>
    [DataContract]
    [Destination("Microsoft Dynamics CRM Bulk", true, true, false, "crm_bulk_destination.png")]
    public class MsCrm2011BulkDestination : MsCrm2011DestinationBase
    {
        #region private variables

        private Entity _crmEntity;
        /// <summary>
        /// Every message queued by HandleLineParametersEnd during the run; nothing is sent to CRM
        /// until HandleRunEnded walks this list.
        /// </summary>
        private IList<MsCrm2011Message> _crmMessages = new List<MsCrm2011Message>();
        /// <summary>
        /// The document number passed to Send, used only to attach debug log details to that
        /// document.
        /// </summary>
        private long _current;
        /// <summary>
        /// The map passed to Send; HandleSend reads its LogDebug flag and Log from here, so Send
        /// must run before HandleRunEnded.
        /// </summary>
        private Map _map;
        /// <summary>
        /// The tenant passed to Send; HandleSend takes the target organization from its
        /// TechnicalName and the log tenant name from its Name.
        /// </summary>
        private TenantBase _tenantBase;
        /// <summary>
        /// The message number behind each request of the batch being built, in request order.
        /// </summary>
        private readonly List<int> _requestMessageNumbers = new List<int>();

        #endregion

        #region private properties

        /// <summary>
        /// Throws InvalidCastException if the base ConnectorInstance is not an MsCrm2011Instance;
        /// every CRM call in this class goes through its CrmHelper.
        /// </summary>
        private MsCrm2011Instance Instance
        {
            get { return (MsCrm2011Instance)ConnectorInstance; }
        }

        #endregion

        #region constructor methods

        public MsCrm2011BulkDestination(Map map)
            : base(map)
        {
            _crmMessages = new List<MsCrm2011Message>();
        }

        public MsCrm2011BulkDestination()
        {
            _crmMessages = new List<MsCrm2011Message>();
        }

        #endregion

        #region override methods

        /// <summary>
        /// Sends nothing here; it only points the shared CrmHelper at the tenant's technical name,
        /// and returning true lets the run continue.
        /// </summary>
        public override bool HandleSend(
            MsCrm2011Message message,
            SendEventArgs args,
            long current,
            Map map,
            string tenantName
            )
        {
            Instance.CrmHelper.OrganizationName = args.Tenant.TechnicalName;
            return true;
        }

        public override bool CheckRequired()
        {
            return true;
        }

        public override IList<string> OutXmlStrings => new List<string>();

        /// <summary>
        /// Only captures the run context for the later bulk send; the returned value is null, so no
        /// per-document send result comes from here.
        /// </summary>
        public override SendEventArgs Send(TenantBase tenantBase, long current, Map map)
        {
            var sendEventArgs = new SendEventArgs(tenantBase);
            _tenantBase = tenantBase;
            _current = current;
            _map = map;
            return null;
        }

        /// <summary>
        /// Copies the map line's grouped columns onto the current message as its match keys and
        /// queues it for the bulk send at run end.
        /// </summary>
        public override bool HandleLineParametersEnd(
            MapLine mapLine,
            long lineNo,
            string tenantName)
        {
            _message.KeyNames = GetKeyNamesFromMapLine(mapLine);
            _crmMessages.Add(_message);
            return true;
        }

        /// <summary>
        /// Sends the whole queue, then counts every record that did not raise an error as a
        /// success, e.g. RecordCount 100 with ErrorCount 3 adds 97 to SuccessCount.
        /// </summary>
        public override void HandleRunEnded()
        {
            HandleSend(_crmMessages);
            SuccessCount += Convert.ToInt32(RecordCount) - ErrorCount;
            OnRunProgressed(new RunProgressEventArgs(SuccessCount.ToString()
                , true, LabelOption.Success, Map.Id));
        }

        public override bool AllowTasks => false;

        public override string HandleStartDestinationRun()
        {
            return string.Empty;
        }

        /// <summary>
        /// Fills SelectedEntities with the trimmed technical names of the mapped lines,
        /// comma-separated with no leading comma, so lines "account " and "contact" give
        /// "account,contact".
        /// </summary>
        public override void ValidateImportDestination()
        {
            if (string.IsNullOrEmpty(SelectedEntities))
            {
                SelectedEntities = string.Empty;
                foreach (var entity in Map.Lines)
                {
                    if (entity.Mapped)
                        SelectedEntities += $@"{(SelectedEntities.Length == 0 ? "" : ",")}{
                                entity.TechnicalName.Trim()}";
                }
            }

            if (SelectedMetaData == null) SelectedMetaData = string.Empty;

            // Asking for the organization name doubles as a connection test; any failure is
            // rethrown with a settings-invalid prefix.
            try
            {
                Instance.CrmHelper.GetOrganizationName(Organization);
            }
            catch (Exception e)
            {
                // When an overridden default was in use, the flag is cleared and the call retried
                // once; a successful retry returns with the flag left false.
                if (DefaultOverridden)
                {
                    try
                    {
                        DefaultOverridden = false;
                        Instance.CrmHelper.GetOrganizationName(Organization);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("CRM Connector settings are invalid : " +
                                            ex.Message);
                    }
                    return;
                }
                throw new Exception("CRM Connector settings are invalid : " +
                                    e.Message);
            }
        }

        public override bool HandleMapBegin()
        {
            Map.Lines.OrderBy(m => m.Sequence);
            return true;
        }

        public override bool AllowExportXml => false;

        public override string GetDestinationJson()
        {
            var serializer = new JavaScriptSerializer();
            return serializer.Serialize(new
                Online.MsCrmDestinationModel(this));
        }

        public override string GetDestinationDetailUrl()
        {
            return "../../MsCrm/MsCrmDestination";
        }

        public override void UpdateDestinationJson(string json)
        {
        }

        #endregion

        #region private methods

        /// <summary>
        /// Parses the SOAP fault detail and returns the text of the sibling after the first child
        /// nested two levels below the document's first node, or null if that sibling is absent;
        /// any missing intermediate node throws NullReferenceException.
        /// </summary>
        private string GetCrmErrorString(System.Web.Services.Protocols.SoapException e)
        {
            var crmErrorDocument = new XmlDocument();
            crmErrorDocument.LoadXml(e.Detail.OuterXml);
            var crmErrorNode = crmErrorDocument.FirstChild.FirstChild.FirstChild.NextSibling;
            if (crmErrorNode != null)
                return crmErrorNode.InnerText;
            return null;
        }

        public void ClearCrmHelper()
        {
        }

        /// <summary>
        /// Match keys are the parameters whose column setting is marked Grouped; each keeps its
        /// technical name and type string, in parameter order, and a line with none yields an empty
        /// list.
        /// </summary>
        private static List<MsCrm2011MessageKeyName> GetKeyNamesFromMapLine(MapLine mapLine)
        {
            var keyNames = new List<MsCrm2011MessageKeyName>();
            foreach (var col in mapLine.Parameters)
            {
                if (col.ColumnSetting != null && col.ColumnSetting.Grouped)
                {
                    var keyName = new MsCrm2011MessageKeyName
                    {
                        KeyName = col.TechnicalName,
                        KeyType = col.TypeString
                    };
                    keyNames.Add(keyName);
                }
            }
            return keyNames;
        }

        /// <summary>
        /// Turns each key into an Equal condition on the string form of its value: an
        /// EntityReference gives its Id Guid, Money its decimal, BooleanManagedProperty its bool
        /// and OptionSetValue its integer, while anything else uses ToString.
        /// </summary>
        private List<ConditionExpression> GetConditionsFromKeyNames(IEnumerable<MsCrm2011MessageKeyName> keyNames, Entity entity)
        {
            var conditions = new List<ConditionExpression>();
            foreach (var keyName in keyNames)
            {
                ConditionExpression condition;
                // Reading the entity by key name throws when the mapped record lacks that
                // attribute, and a null value fails on ToString; HandleSend catches both and
                // reports the filter failure.
                if (entity[keyName.KeyName] is EntityReference)
                {
                    condition = new ConditionExpression(keyName.KeyName, ConditionOperator.Equal,
                       ((EntityReference)entity[keyName.KeyName]).Id.ToString());
                }
                else if (entity[keyName.KeyName] is Money)
                {
                    condition = new ConditionExpression(keyName.KeyName, ConditionOperator.Equal,
                       ((Money)entity[keyName.KeyName]).Value.ToString());
                }
                else if(entity[keyName.KeyName] is BooleanManagedProperty)
                {
                    condition = new ConditionExpression(keyName.KeyName, ConditionOperator.Equal,
                       ((BooleanManagedProperty)entity[keyName.KeyName]).Value.ToString());
                }
                else if (entity[keyName.KeyName] is OptionSetValue)
                {
                    condition = new ConditionExpression(keyName.KeyName, ConditionOperator.Equal,
                       ((OptionSetValue)entity[keyName.KeyName]).Value.ToString());
                }
                else
                {
                    condition = new ConditionExpression(keyName.KeyName, ConditionOperator.Equal,
                        entity[keyName.KeyName].ToString());
                }

                // Builds the update key text with no separator between keys, so keys accountnumber
                // = A1 and name = Foo give "accountnumber = A1name = Foo"; HandleSend clears
                // CurrentUpdateKey before each message.
                CurrentUpdateKey += keyName.KeyName + " = " + condition.Values[0];
                conditions.Add(condition);
            }

            return conditions;
        }

        /// <summary>
        /// Walks the _crmMessages field (the list HandleRunEnded passes in) and numbers messages
        /// from 1. Each message is turned into requests and flushed in batches. A batch fault is
        /// raised as PelroTecException, ending the remaining sends.
        /// </summary>
        public void HandleSend(IList<MsCrm2011Message> messages)
        {
            var message = string.Empty;

            var sendEventArgs = new SendEventArgs(_tenantBase);
            var current = 0;
            var organisation = sendEventArgs.Tenant.TechnicalName;

            // ContinueOnError keeps one failing request from stopping the rest of the batch, and
            // ReturnResponses gives one response per request so faults can be matched to requests
            // by index.
            var requestWithResults = new ExecuteMultipleRequest()
            {
                Settings = new ExecuteMultipleSettings()
                {
                    ContinueOnError = true,
                    ReturnResponses = true
                },
                Requests = new OrganizationRequestCollection()
            };

            // Counts messages, not requests, since the current batch was sent; one message can add
            // several requests.
            var bulkCount = 0;
            var errorString = "";
            _requestMessageNumbers.Clear();

            foreach (var msg in _crmMessages)
            {
                var hasError = false;
                bulkCount++;
                current++;
                if (_map.LogDebug)
                {
                    _map.Log.AddDocumentDetail(_current, $"Creating CRM message {current}", "", true,
                        LogDocumentDetailType.Debug, _tenantBase.Name ?? "", "");
                }

                // The 1-based position of the message in this send, restarting at 1 on every call.
                msg.Number = current;

                // Only mapped late-bound lookups run; a failure is appended to sendEventArgs.Error,
                // reported as a run error and logged, and the message is then skipped.
                foreach (var lookupColumn in msg.LateBoundLookups)
                {                    
                    if (lookupColumn.UnMapped == false)
                    {
                        if (_map.LogDebug)
                        {
                            _map.Log.AddDocumentDetail(_current, $"Performing late binding lookup for {lookupColumn.Name}", "", true,
                                LogDocumentDetailType.Debug, _tenantBase.Name ?? "", "");
                        }

                        try
                        {
                            // Check if the CRM column assignment has been assigned
                            if (lookupColumn.Attribute != String.Empty)
                            {
                                // The looked-up id is converted to the attribute's CRM type and
                                // written onto the mapped record; an empty Attribute skips both
                                // the lookup and the reference update.
                                msg.Entity[lookupColumn.Attribute] = Instance.CrmHelper.CheckCrmColumnType(
                                    Instance.CrmHelper.LookupCrmEntityId(lookupColumn, lookupColumn.Organisation, msg),
                                    lookupColumn.AttributeType);

                                // A reference lookup is tied to this lookup when its Reference,
                                // with the first character dropped, equals the lookup's Name; each
                                // tied one gets the resolved value as text for the step below.
                                if (msg.ReferenceLookups.Any(c => c.Reference.Substring(1) == lookupColumn.Name))
                                {
                                    foreach (var column in msg.ReferenceLookups.Where(c => c.Reference.Substring(1) == lookupColumn.Name))
                                    {
                                        column.ReferenceValue = msg.Entity[lookupColumn.Attribute].ToString();
                                    }
                                }
                            }

                            if (_map.LogDebug)
                            {
                                _map.Log.AddDocumentDetail(_current, $"{lookupColumn.Name} set to {msg.Entity[lookupColumn.Attribute]} through late binding lookup", "", true,
                                   LogDocumentDetailType.Debug, _tenantBase.Name ?? "", "");
                            }
                        }
                        catch (Exception ex)
                        {
                            sendEventArgs.Error +=
                                $"{Environment.NewLine}Entity '{msg.Entity.LogicalName}'. Entity Lookup '{lookupColumn.Name}' on entity '{lookupColumn.Entity}' could not be performed in organization '{lookupColumn.Organisation}' : {ex.Message}";
                            OnRunErrored(new RunErrorEventArgs(
                                $"Entity '{msg.Entity.LogicalName}'. Entity Lookup '{lookupColumn.Name}' on entity '{lookupColumn.Entity}' could not be performed in organization '{lookupColumn.Organisation}' : {ex.Message}",
                                Map.Id));


                            if (!hasError)
                            {
                                hasError = true;
                            }
                            if (_map.LogDebug)
                            {
                                _map.Log.AddDocumentDetail(_current,
                                    $"Entity '{msg.Entity.LogicalName}'. Entity Lookup '{lookupColumn.Name}' on entity '{lookupColumn.Entity}' could not be performed in organization '{lookupColumn.Organisation}' : {ex.Message}",
                                    "", true,
                                    LogDocumentDetailType.Debug, _tenantBase.Name ?? "", "");
                            }
                        }
                    }
                }

                // Every reference lookup with a non-empty value becomes an EntityReference to the
                // EntityValue entity; the value must parse as a Guid, because a FormatException
                // here is outside any try and leaves HandleSend.
                foreach (var lookupColumn in msg.ReferenceLookups)
                {
                    if (lookupColumn.ReferenceValue != String.Empty)
                    {
                        msg.Entity[lookupColumn.TechnicalName] = new EntityReference(lookupColumn.EntityValue, new Guid(lookupColumn.ReferenceValue));
                    }
                }

                CurrentUpdateKey = string.Empty;
                try
                {
                    // A filter is built only for messages with no TechnicalName; for the rest,
                    // msg.Filter and msg.UpdateKey keep whatever values the message already holds.
                    if (string.IsNullOrEmpty(msg.TechnicalName))
                    {
                        var conditions = GetConditionsFromKeyNames(msg.KeyNames, msg.Entity);
                        var filter = new FilterExpression
                        {
                            FilterOperator = LogicalOperator.And
                        };
                        foreach (var condition in conditions)
                        {
                            filter.Conditions.Add(condition);
                        }

                        if (_map.LogDebug)
                        {
                            _map.Log.AddDocumentDetail(_current, $"Added filter expression to message with & operator : {filter.Conditions.ToString()}", "", true,
                                LogDocumentDetailType.Debug, _tenantBase.Name ?? "", "");
                        }

                        msg.Filter = filter;
                        msg.UpdateKey = CurrentUpdateKey;
                    }
                }
                catch (Exception ex)
                {
                    // The error lists each key with its value, writing null for keys the record
                    // does not have, followed by the exception message.
                    errorString = $"{Environment.NewLine}Failed to create filter to check for existence.{Environment.NewLine}";

                    foreach (var keyName in msg.KeyNames)
                    {
                        try
                        {
                            errorString +=
                                $"{Environment.NewLine}{keyName.KeyName} = {msg.Entity[keyName.KeyName]}";
                        }
                        catch
                        {
                            errorString +=
                                $"{Environment.NewLine}{keyName.KeyName} = null";
                        }
                    }
                    errorString += $"{Environment.NewLine}Error: {ex.Message}";
                    OnRunErrored(new RunErrorEventArgs(errorString, Map.Id));
                    if (!hasError)
                    {
                        hasError = true;
                    }
                    if (_map.LogDebug)
                    {
                        _map.Log.AddDocumentDetail(_current, "Failed to create update if exists filter.", errorString, false,
                            LogDocumentDetailType.Debug, _tenantBase.Name ?? "", "");
                    }
                }

                // A message with a failed lookup or filter is counted as an error and skipped, so
                // it adds no request and does not count towards the batch.
                if (hasError)
                {
                    OnRunProgressed(new RunProgressEventArgs((++ErrorCount).ToString()
                        , true, LabelOption.Error, Map.Id));
                    bulkCount--;
                    continue;
                }

                // The existence query runs for every other message, and its match count chooses
                // delete, update, create or a duplicate error.
                var crmResult = Instance.CrmHelper.GetCurrentRecords(organisation, msg.Entity.LogicalName,
                    msg.Filter);
                if (crmResult.Entities.Count > 0)
                {
                    message = $"For entity '{msg.Entity.LogicalName}' where '{msg.UpdateKey}' in organization '{organisation}'";
                    try
                    {
                        // Delete mode queues one DeleteRequest for each matching record, so a key
                        // matching three records deletes all three.
                        if (msg.ForDelete)
                        {
                            foreach (var entity in crmResult.Entities)
                            {
                                var update = new DeleteRequest
                                {
                                    Target = entity.ToEntityReference()
                                };

                                requestWithResults.Requests.Add(update);
                            }
                        }
                        else if (msg.UpdateIfExists)
                        {
                            var mappedStateCode = msg.Entity.GetAttributeValue<OptionSetValue>("statecode");
                            var mappedStatusCode = msg.Entity.GetAttributeValue<OptionSetValue>("statuscode");
                            // Each matching record gets its own update, built on the fetched
                            // entity so the request keeps that record's Id.
                            foreach (var entity in crmResult.Entities)
                            {
                                OptionSetValue tempStateCode = null, tempStatusCode = null;
                                var stateChange = false;
                                var update = new UpdateRequest
                                {
                                    Target = entity
                                };
                                // Any mapped ownership field that differs from the fetched record
                                // marks the record for reassignment; the fields are checked in the
                                // order owninguser, ownerid, owningbusinessunit, owningteam and
                                // the first difference decides.
                                if (msg.Entity.Attributes.ContainsKey("owninguser") || msg.Entity.Attributes.ContainsKey("ownerid") || msg.Entity.Attributes.ContainsKey("owningbusinessunit") || msg.Entity.Attributes.ContainsKey("owningteam"))
                                {
                                    if (Helper.OwnerDiffers(msg.Entity.GetAttributeValue<EntityReference>("owninguser"),
                                        entity.GetAttributeValue<EntityReference>("owninguser")))
                                        stateChange = true;
                                    else if (Helper.OwnerDiffers(msg.Entity.GetAttributeValue<EntityReference>("ownerid"),
                                             entity.GetAttributeValue<EntityReference>("ownerid")))
                                        stateChange = true;
                                    else if (Helper.OwnerDiffers(msg.Entity.GetAttributeValue<EntityReference>(
                                                 "owningbusinessunit"),
                                             entity.GetAttributeValue<EntityReference>("owningbusinessunit")))
                                        stateChange = true;
                                    else if (Helper.OwnerDiffers(msg.Entity.GetAttributeValue<EntityReference>(
                                                 "owningteam"),
                                             entity.GetAttributeValue<EntityReference>("owningteam")))
                                        stateChange = true;
                                }
                                // A changed statecode of 0 is applied by a SetStateRequest queued
                                // before the update; any other value is taken out of the record,
                                // together with statuscode, and applied after the update and
                                // assign.
                                if (mappedStateCode != null &&
                                    mappedStateCode.Value !=
                                    entity.GetAttributeValue<OptionSetValue>("statecode")?.Value)
                                {
                                    if (mappedStateCode.Value == 0)
                                    {

                                        var setStateRequest = new SetStateRequest
                                        {
                                            EntityMoniker = entity.ToEntityReference(),
                                            State = msg.Entity.GetAttributeValue<OptionSetValue>("statecode"),
                                            Status = msg.Entity.GetAttributeValue<OptionSetValue>("statuscode") ??
                                                     new OptionSetValue { Value = -1 }
                                        };
                                        requestWithResults.Requests.Add(setStateRequest);
                                    }
                                    else
                                    {
                                        tempStateCode = mappedStateCode;
                                        msg.Entity.Attributes.Remove("statecode");
                                        if (mappedStatusCode != null || msg.Entity.Attributes.ContainsKey("statuscode"))
                                        {
                                            tempStatusCode = mappedStatusCode;
                                            msg.Entity.Attributes.Remove("statuscode");
                                        }
                                    }
                                }

                                // The fetched record's attributes are replaced by the mapped ones,
                                // without statecode or statuscode when they were removed above, so
                                // the update writes only mapped fields.
                                entity.Attributes = msg.Entity.Attributes;
                                // Passes the destination's duplicate-detection setting to CRM as a
                                // request parameter.
                                update["SuppressDuplicateDetection"] = SuppressDuplicateDetection;

                                requestWithResults.Requests.Add(update);
                                // The assign reads the owner from the mapped attributes now on the
                                // entity, choosing owninguser, then owningbusinessunit, then
                                // owningteam, and ownerid last.
                                if (stateChange)
                                {
                                    var assignRequest = new AssignRequest();
                                    assignRequest.Target = entity.ToEntityReference();
                                    if (entity.Attributes.ContainsKey("owninguser"))
                                    {
                                        assignRequest.Assignee = entity.GetAttributeValue<EntityReference>("owninguser");
                                    }
                                    else if (entity.Attributes.ContainsKey("owningbusinessunit"))
                                    {
                                        assignRequest.Assignee =
                                            entity.GetAttributeValue<EntityReference>("owningbusinessunit");
                                    }
                                    else if (entity.Attributes.ContainsKey("owningteam"))
                                    {
                                        assignRequest.Assignee =
                                            entity.GetAttributeValue<EntityReference>("owningteam");
                                    }
                                    else
                                    {
                                        assignRequest.Assignee = entity.GetAttributeValue<EntityReference>("ownerid");
                                    }
                                    requestWithResults.Requests.Add(assignRequest);
                                }

                                // Queued last, so for statecode 1 on a record with a new owner the
                                // batch holds Update, Assign, then SetState for the same record.
                                if (tempStateCode != null)
                                {
                                    var setStateRequest = new SetStateRequest
                                    {
                                        EntityMoniker = entity.ToEntityReference(),
                                        State = tempStateCode,
                                        Status = tempStatusCode ?? new OptionSetValue { Value = -1 }
                                    };
                                    requestWithResults.Requests.Add(setStateRequest);
                                }
                            }
                        }
                        else
                        {
                            // With matches found and neither delete nor update chosen, a duplicate
                            // is created only when duplicate detection is suppressed; otherwise
                            // the thrown exception leads to the duplicates-found error below.
                            if (SuppressDuplicateDetection)
                            {
                                var create = new CreateRequest
                                {
                                    Target = msg.Entity
                                };
                                create["SuppressDuplicateDetection"] = SuppressDuplicateDetection;

                                requestWithResults.Requests.Add(create);
                            }
                            else
                                throw new Exception();
                        }
                    }
                    catch
                    {
                        // Every failure in this block, including the duplicate case, is reported
                        // as "N duplicates found", with N being the number of matches; ErrorCount
                        // is raised and then reported.
                        OnRunErrored(new RunErrorEventArgs($"{crmResult.Entities.Count} duplicates found. {message}", Map.Id));
                        if (!hasError)
                        {
                            hasError = true;
                        }
                        OnRunProgressed(new RunProgressEventArgs((++ErrorCount).ToString()
                             , true, LabelOption.Error, Map.Id));
                        if (_map.LogDebug)
                        {
                            _map.Log.AddDocumentDetail(_current, $"{crmResult.Entities.Count} duplicates found. {message}", "", false,
                                LogDocumentDetailType.Debug, _tenantBase.Name, "");
                        }
                    }
                }
                else
                {
                    // No existing match, so the mapped record is created with the same
                    // duplicate-detection parameter.
                    var create = new CreateRequest
                    {
                        Target = msg.Entity
                    };
                    create["SuppressDuplicateDetection"] = SuppressDuplicateDetection;

                    requestWithResults.Requests.Add(create);
                }

                while (_requestMessageNumbers.Count < requestWithResults.Requests.Count)
                {
                    _requestMessageNumbers.Add(current);
                }

                // The batch is sent after every ninth message, and the request collection is
                // replaced, not cleared, so a new batch starts empty.
                if (bulkCount == 9)
                {
                    try
                    {
                        RunExecuteMultipleRequest(bulkCount, organisation, requestWithResults);
                        bulkCount = 0;
                        //Reset requestWithResults.Requests
                        requestWithResults.Requests = new OrganizationRequestCollection();
                    }
                    catch (Exception ex)
                    {
                        throw new PelroTecException(ex.Message);
                    }
                }
            }

            //Run execute multiple on remainder
            if (requestWithResults.Requests.Count > 0)
            {
                try
                {
                    RunExecuteMultipleRequest(requestWithResults.Requests.Count, organisation, requestWithResults);
                }
                catch (Exception ex)
                {
                    throw new PelroTecException(ex.Message);
                }
            }
        }

        /// <summary>
        /// Sends the batch through the helper and reports every faulted response. The cnt argument
        /// is not read. Any exception while reading the responses is rethrown as
        /// PelroTecException carrying only its message.
        /// </summary>
        public void RunExecuteMultipleRequest(int cnt, string organisation,
            ExecuteMultipleRequest requestWithResults)
        {
            var responseWithResults = (ExecuteMultipleResponse)Instance.CrmHelper.InvokeOrganizationRequest(organisation, requestWithResults);
            var numberOfRequestsWithFaults = 0;
            var faultedMessages = new HashSet<int>();
            try
            { 
                // Interpret the responses
                foreach (var responseItem in responseWithResults.Responses)
                {
                    if (responseItem.Fault != null)
                    {
                        // RequestIndex is zero-based and is shown one-based, so a fault on the
                        // third request in the batch reports index 3 along with the request name.
                        var errorMessage =
                            $"A fault occurred when processing {requestWithResults.Requests[responseItem.RequestIndex].RequestName} request, at index {responseItem.RequestIndex + 1} in the request collection with a fault message: {responseItem.Fault.Message}";
                        OnRunErrored(new RunErrorEventArgs(errorMessage, Map.Id));
                        // ErrorCount is raised once for each message with a faulted request, before
                        // it is reported, so the progress label shows the updated total that
                        // HandleRunEnded later subtracts.
                        var messageNumber = responseItem.RequestIndex < _requestMessageNumbers.Count
                            ? _requestMessageNumbers[responseItem.RequestIndex]
                            : -1 - responseItem.RequestIndex;
                        if (faultedMessages.Add(messageNumber))
                            OnRunProgressed(new RunProgressEventArgs(
                                (++ErrorCount).ToString()
                                , true, LabelOption.Error, Map.Id));
                        numberOfRequestsWithFaults++;
                    }
                }
                _requestMessageNumbers.Clear();
            }
            catch (Exception ex)
            {
                throw new PelroTecException(ex.Message);
            }
        }

        #endregion
    }
}
