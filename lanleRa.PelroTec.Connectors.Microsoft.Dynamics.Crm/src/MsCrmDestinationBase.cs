/*
 * Collects mapped records as CRM messages while a map runs, then sends them one by one, resolving
 * lookup fields that could not be filled at mapping time. HandleMapBegin empties the message
 * queue. For each record, HandleLineParametersBegin creates a fresh entity and message. The column
 * handlers then fill attributes or queue lookups, and HandleLineParametersEnd attaches the key
 * names and enqueues the message. Send later resolves each queued lookup, builds an equality
 * filter from the grouped key columns, and hands the message to the subclass's HandleSend.
 * Connection settings come from the connector unless DefaultOverridden is set, in which case local
 * values build a private CrmHelper.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Forms;
using lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm.CrmSdk;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Encryption;
using lanleRa.PelroTec.Engine.Entities;
using lanleRa.PelroTec.Engine.Import;
using lanleRa.PelroTec.RemoteLoader;
using ConditionExpression = lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm.CrmSdk.ConditionExpression;
using DestinationBase = lanleRa.PelroTec.Engine.DestinationBase;
using FilterExpression = lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm.CrmSdk.FilterExpression;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm
{
    [DataContract(IsReference = true)]
    public abstract class MsCrmDestinationBase : DestinationBase
    {
        #region Attributes

        /// <summary>
        /// Entity under construction for the current record; replaced in HandleLineParametersBegin
        /// and filled by HandleParamterColumnValue.
        /// </summary>
        private DynamicEntity _crmDynamicEntity;
        private string _organisation;
        private string _metaDataUrl;
        private string _serverAndPort;
        private bool _useCredentials;
        private MsCrmConnector.AuthenticationTypes _authenticationType;
        private string _userName;
        private string _domain;
        private string _password;
        /// <summary>
        /// When false, every connection property reads through CrmConnector and the local backing
        /// fields are ignored; when true, the local fields are used and also drive the CrmHelper
        /// built here.
        /// </summary>
        private bool _defaultOverridden;
        /// <summary>
        /// Cached helper, rebuilt lazily by the CrmHelper property; connection setters null it so
        /// the next access picks up the new settings.
        /// </summary>
        private CrmHelper _crmHelper;
        /// <summary>
        /// Messages queued since the last HandleMapBegin; Send walks this list in insertion order
        /// and never clears it.
        /// </summary>
        private List<MsCrmMessage> _crmMessages = new List<MsCrmMessage>();
        private MsCrmConnector _crmConnector;
        /// <summary>
        /// Message for the record currently being mapped; only valid between
        /// HandleLineParametersBegin and HandleLineParametersEnd.
        /// </summary>
        private MsCrmMessage _message;
        private IList<Type> _copyTypes = new List<Type>();
        /// <summary>
        /// Text form of the filter keys for the message being sent, built by
        /// GetConditionsFromKeyNames as "key = value," pairs.
        /// </summary>
        private string _currentUpdateKey = string.Empty;
        private string _lookupKey = string.Empty;
        /// <summary>
        /// Format with {0} as a duplicate count and {1} as an appended suffix, such as one built
        /// from ErrorSuffixTemplate.
        /// </summary>
        internal const string DuplicateErrorTemplate = "{0} duplicate/s found.{1}";
        /// <summary>
        /// Format taking a leading text in {0}, then the entity name, the key condition text and
        /// the organization name.
        /// </summary>
        internal const string ErrorSuffixTemplate = "{0}For entity '{1}' where '{2}' in organization '{3}'";

        #endregion

        #region abstract methods to implement

        /// <summary>
        /// Performs the actual send of one fully prepared message, with late lookups resolved and
        /// Filter and UpdateKey set; returning false marks the whole Send result as failed, and
        /// errors are expected to be appended to args.
        /// </summary>
        public abstract bool HandleSend(MsCrmMessage message, SendEventArgs args, long current, Map map,
            string tenantName);

        #endregion

        #region constructors

        public MsCrmDestinationBase(Map map) : base(map)
        {
        }
        
        public MsCrmDestinationBase()
        {
        }
        #endregion
        
        #region overrides

        /// <summary>
        /// Starts each map run with an empty queue so messages from an earlier run are not sent
        /// again.
        /// </summary>
        public override bool HandleMapBegin()
        {
            var lines = from m in Map.Lines
                orderby m.Sequence
                select m;
            _crmMessages = new List<MsCrmMessage>();
            return true;
        }

        /// <summary>
        /// Clears the key text so a previous line's keys do not leak into the next one.
        /// </summary>
        public override bool HandleGroupedLineBegin(MapLine mapLine)
        { 
            _currentUpdateKey = string.Empty;
            return true;
        }

        public override bool HandleLineBegin(MapLine mapLine, DataRow[] rows)
        { 
            _currentUpdateKey = string.Empty;
            return true;
        }

        /// <summary>
        /// These per-line queries ignore the line and return the destination-wide flags defined
        /// below.
        /// </summary>
        public override bool GetMapLineEnforceGroup(MapLine line)
        {
            return EnforceGroupBy;
        }

        public override bool GetMapLineForDelete(MapLine line)
        {
            return AllowForDelete;
        }

        public override bool AllowLocal
        { 
            get { return true; }
        }

        public override bool GetMapLineUpdateBlankData(MapLine line)
        {
            return AllowUpdateBlanks;
        }

        public override bool GetMapLineUpdateIfExists(MapLine line)
        {
            return AllowUpdateIfExits;
        }

        /// <summary>
        /// Copies only connection settings, and throws InvalidCastException if the source is not an
        /// MsCrmDestinationBase. Values are read through the source's properties, so a source that
        /// is not overridden passes on its connector's settings. They are written to the fields
        /// directly, which leaves any cached helper here in place.
        /// </summary>
        public override void Copy(DestinationBase destination)
        {
            var msCrmDestinationBase = (MsCrmDestinationBase) destination;

            _authenticationType = msCrmDestinationBase.AuthenticationType;
            _defaultOverridden = msCrmDestinationBase.DefaultOverridden;
            _domain = msCrmDestinationBase.Domain;
            _metaDataUrl = msCrmDestinationBase.MetaDataUrl;
            _organisation = msCrmDestinationBase.Orginisation;
            _password = msCrmDestinationBase.Password;
            _serverAndPort = msCrmDestinationBase.ServerAndPort;
            _useCredentials = msCrmDestinationBase.UseCredentials;
            _userName = msCrmDestinationBase.UserName;
        }

        /// <summary>
        /// Processes every queued message in order, numbering them from 1. It first resolves the
        /// late-bound lookups into entity attributes, then builds an AND filter with one Equal
        /// condition per grouped key, then calls HandleSend. ea.Success ends true only if no filter
        /// could fail to build and every HandleSend returned true.
        /// </summary>
        public override SendEventArgs Send(TenantBase tenantBase, long current, Map map)
        {
            var ea = new SendEventArgs(tenantBase);
            var hasErrors = false;
            var messageCounter = 0;

            foreach (var message in _crmMessages)
            {
                messageCounter++;
                if (map.LogDebug) map.Log.AddDocumentDetail(current, "Creating CRM message " + messageCounter, "", true,
                    LogDocumentDetailType.DebugInfo,
                    tenantBase.Name ?? "", "");
                message.Number = messageCounter;
                // A lookup that throws only appends a description to ea.Error; the message still
                // continues to filter building and HandleSend.
                foreach (var latebind in message.LateBoundLookups)
                {
                    if (map.LogDebug) map.Log.AddDocumentDetail(current, string.Format("Performing late binding lookup for {0}", latebind.Name), "", true,
                       LogDocumentDetailType.DebugInfo, tenantBase.Name ?? "", "");
                    try
                    {
                        // Lookups with an empty Attribute are resolved by nothing here and leave
                        // the entity unchanged.
                        if (latebind.Attribute != string.Empty)
                        {
                            message.Entity[latebind.Attribute] = CrmHelper.LookupCrmEntityId(latebind, latebind.AttributeType , latebind.Organisation, message);
                        }
                        if (map.LogDebug) map.Log.AddDocumentDetail(current, string.Format("{0} set to {1} through late binding lookup", latebind.Name,message.Entity[latebind.Attribute]), "", true,
                                           LogDocumentDetailType.DebugInfo, tenantBase.Name ?? "", "");
                    }
                    catch (Exception ex)
                    {
                        // Builds "column = value" lines for the failed lookup's fields so the
                        // error shows what was searched with. Nested lookup columns are themselves
                        // resolved to show their ID, or "null" if that fails. Plain fields show
                        // their captured RowValue, or "null" when it was never set.
                        string extraInformation = string.Empty;
                        foreach (MsCrmEntityLookupField field in latebind.Fields)
                        {
                            if(field.ColumnBase is MsCrmEntityLookupColumn)
                            {
                                try
                                {
                                    var lateboundlookupvalue =  CrmHelper.LookupCrmEntityId( (MsCrmEntityLookupColumn)field.ColumnBase, string.Empty, latebind.Organisation, message).ToString();
                                    extraInformation = extraInformation + Environment.NewLine + field.ColumnName + " = " + lateboundlookupvalue;
                                }
                                catch (Exception)
                                {
                                    extraInformation = extraInformation + Environment.NewLine + field.ColumnName + " = " + "null";
                                }
                            }
                            else
                            {
                                string value = "null";
                                if (field.RowValue != null)
                                {
                                    value = field.RowValue.ToString();
                                }
                                extraInformation = extraInformation + Environment.NewLine + field.ColumnName + " = " + value;
                            }

                            
                        }
                        // Placeholders are reordered so the exception message ({3}) appears on its
                        // own line after the main text, followed by the field detail ({6}).
                        ea.Error = ea.Error + Environment.NewLine +
                                   string.Format("Entity '{0}'. Entity Lookup '{1}' on entity '{2}' could not be performed in organization '{4}'.{5}{3}{6}", message.Entity.Name,
                                       latebind.Name, latebind.Entity, ex.Message, latebind.Organisation,
                                       Environment.NewLine, extraInformation);
                        if (map.LogDebug) map.Log.AddDocumentDetail(current,  string.Format("Entity '{0}'. Entity Lookup '{1}' on entity '{2}' could not be performed in organization '{4}'.{5}{3}{6}", message.Entity.Name,
                                       latebind.Name, latebind.Entity, ex.Message, latebind.Organisation,
                                       Environment.NewLine, extraInformation), "", true,
                                           LogDocumentDetailType.DebugInfo, tenantBase.Name ?? "", "");
                    }
                }

                try
                {
                    // Must be reset before GetConditionsFromKeyNames, which appends to
                    // CurrentUpdateKey rather than replacing it.
                    CurrentUpdateKey = string.Empty;
                    var conditions = GetConditionsFromKeyNames(message.KeyNames, message.Entity);
                    var filterExpression = new FilterExpression
                    {
                        FilterOperator = LogicalOperator.And,
                        Conditions = conditions.ToArray()
                    };

                    if (map.LogDebug) map.Log.AddDocumentDetail(current, string.Format("Added filter expression to message with & operator : {0}", filterExpression.Conditions.ToString()), "", true,
                                          LogDocumentDetailType.DebugInfo, tenantBase.Name ?? "", "");

                    message.Filter = filterExpression;

                    // Copies the key text just built, for example "code = 42,city = Leeds," for
                    // two keys; the trailing comma is kept.
                    message.UpdateKey = CurrentUpdateKey;

                    if (!HandleSend(message, ea, current, map, tenantBase.Name ?? ""))
                    {
                        hasErrors = true;
                    }
                }
                catch (Exception ex)
                {
                    // Any failure while reading or casting key values lands here. The error lists
                    // each key with its entity value, writing "null" when even reading that value
                    // throws, and the message is not passed to HandleSend.
                    string errorMessage = string.Format("{0}Failed to create filter to check for existence.{0}",
                        Environment.NewLine);
                    foreach (MsCrmMessageKeyName keyName in message.KeyNames)
                    {
                        try
                        {
                            errorMessage += string.Format("{0}{1} = {2}", Environment.NewLine, keyName.KeyName,
                                message.Entity[keyName.KeyName]);
                        }
                        catch
                        {
                            errorMessage += string.Format("{0}{1} = null", Environment.NewLine, keyName.KeyName);
                        }
                    }

                    errorMessage += string.Format("{0}Error: {1}", Environment.NewLine, ex.Message);
                    hasErrors = true;
                    ea.Error += errorMessage;
                    if (map.LogDebug) map.Log.AddDocumentDetail(current, "Failed to create update if exists filter.",
                        errorMessage, false,
                        LogDocumentDetailType.DebugInfo, tenantBase.Name ?? "", "");
                }
            }

            ea.Success = !hasErrors;
            return ea;
        }

        /// <summary>
        /// Creates a tenant that carries only the organization technical name.
        /// </summary>
        public override TenantBase CreateDefinedDestinationTenant(string destination)
        {
            return new MsCrmTenant {TechnicalName = destination};
        }

        /// <summary>
        /// Starts a new record: a fresh entity named after the line's technical name, wrapped in a
        /// new message that takes its delete and update-if-exists flags from the map line.
        /// </summary>
        public override bool HandleLineParametersBegin(MapLine mapLine, long lineNo, string tenantName)
        {
            _crmDynamicEntity = null;

            _crmDynamicEntity = new DynamicEntity {Name = mapLine.TechnicalName};

            _message = new MsCrmMessage
            {
                Entity = _crmDynamicEntity,
                ForDelete = mapLine.ForDelete,
                UpdateIfExists = mapLine.UpdateIfExists,
            };

            if (mapLine.Map.LogDebug) mapLine.Map.Log.AddDocumentDetail(lineNo,
                    string.Format("Entity = {0}, ForDelete = {1}, UpdateIfExists = {2}", _crmDynamicEntity.Name,
                        mapLine.ForDelete, mapLine.UpdateIfExists), "", true, LogDocumentDetailType.MappingDebug, tenantName,
                    mapLine.Id.ToString());

            return true;
        }
        
        /// <summary>
        /// Lookup columns are not resolved now; the value returned is kept as an
        /// MsCrmEntityLookupColumn and resolved later in Send. All other values are converted by
        /// CheckCrmColumnType using the parameter's TypeString and stored under its technical name,
        /// so a later parameter with the same name overwrites an earlier one.
        /// </summary>
        public override void HandleParamterColumnValue(MapLineParameter parameter, DataRow parameterRow, long lineNo, string tenantName,
            IRemoteInterface executer, IList<KeyValuePair<string, object>> processingValues)
        {
        
            string error = string.Empty;
            var map = parameter.MapLine.Map;
            var line = parameter.MapLine;

            if(parameter.ColumnSetting.Column is MsCrmEntityLookupColumn)
            {
                var latebind = parameter.ColumnSetting.Column.GetColumnValue(parameter, parameterRow, executer, processingValues,tenantName) as MsCrmEntityLookupColumn;
                // Stamps the lookup with the current tenant so Send resolves it in the same
                // organization the record goes to.
                latebind.Organisation = CurrentTenantBase.TechnicalName;
                _message.LateBoundLookups.Add(latebind);
              
            }
            else
            {
                _crmDynamicEntity[parameter.TechnicalName] = CrmHelper.CheckCrmColumnType(
                    parameter.ColumnSetting.Column.GetColumnValue(parameter, parameterRow, executer, processingValues,tenantName), parameter.TypeString);
            }
        }

        /// <summary>
        /// Handles a lookup column that no parameter maps. A copy is queued only when no queued
        /// lookup has the same name and an earlier queued lookup uses this column as one of its
        /// fields. Any exception during this is caught and rethrown after the check as a new
        /// Exception carrying its message.
        /// </summary>
        public override void HandleUnMappedColumnValue(ColumnBase columnBase, DataRow parameterRow)
        {
            string error = string.Empty;
            bool hasErrors = false;
            if (columnBase is MsCrmEntityLookupColumn)
            {
                MsCrmEntityLookupColumn templatelookup = new MsCrmEntityLookupColumn(columnBase as MsCrmEntityLookupColumn);
        
                try
                {
                    bool alreadyexists = false;
                    bool isfieldvariable = false;
                    // The loop stops at the first name match; only lookups before that match are
                    // searched for a field named after this column.
                    foreach(MsCrmEntityLookupColumn l in _message.LateBoundLookups)
                    {
                        if(templatelookup.Name == l.Name)
                        {
                            alreadyexists = true;
                            break;
                        }
                        else
                        {
                            foreach (MsCrmEntityLookupField field in l.Fields)
                            {
                                if (field.ColumnName == columnBase.Name)
                                {
                                    isfieldvariable = true;
                                }
                            }
                        }
                    }

                    if (!alreadyexists && isfieldvariable)
                    {
                        templatelookup.Organisation = CurrentTenantBase.TechnicalName;
                        // Attribute starts as the entity name but is overwritten by each field's
                        // EntityAttribute, so the last field wins; fields targeting a then b leave
                        // Attribute as b.
                        templatelookup.Attribute = templatelookup.Entity;
                        templatelookup.AttributeType = "lookup";
                        foreach (MsCrmEntityLookupField field in templatelookup.Fields)
                        {
                            templatelookup.Attribute = field.EntityAttribute;
                            field.ColumnBase = Map.FindColumnByName(field.ColumnName);
                            // Only data source columns get a row value captured now; other field
                            // columns keep no RowValue and show as "null" in Send's error detail.
                            if(field.ColumnBase != null && field.ColumnBase is DataSourceColumn)
                            {
                                field.RowValue = parameterRow[field.ColumnName].ToString();
                            }

                        }
                        _message.LateBoundLookups.Add(templatelookup);
                    }
                }
                catch (Exception ex)
                {
                    error = ex.Message;
                    hasErrors = true;
                }

            }

            if(hasErrors)
            {
                throw new Exception(error);
            }
        
        }

        /// <summary>
        /// Completes the record: grouped parameters become the key names Send filters on, and the
        /// message joins the queue.
        /// </summary>
        public override bool HandleLineParametersEnd(MapLine mapLine, long lineNo, string tenantName)
        {
            _message.KeyNames = GetKeyNamesFromMapLine(mapLine);
            _crmMessages.Add(_message);
            return true;
        }

        public override bool HandleParameterEnd(MapLineParameter parameter, long lineNo, string tenantName)
        {
            return true;
        }

        public override bool HandleParameterBegin(MapLineParameter parameter, long lineNo, string tenantName)
        {
            return true;
        }

	    public override void HandleRunEnded()
	    {
	    }

        /// <summary>
        /// Builds one line per CRM entity from the helper's table. Column 0 gives the technical
        /// name, column 1 the description and column 2 the line number. Sequence follows the sort
        /// on column 1, and the result is ordered by description again before returning.
        /// </summary>
        public override IList<MapLine> HandleGetDefaultDestinationLines()
        {
            IList<MapLine> mapLines = new List<MapLine>();

            var dataSet = CrmHelper.GetEntities(Orginisation);
            var iLineCount = 0;
            dataSet.Tables[0].SortDataTable(dataSet.Tables[0].Columns[1].ColumnName);

            foreach (DataRow row in dataSet.Tables[0].Rows)
            {
                MapLine m = new MapLine(Map)
                {
                    Description = row[1].ToString(),
                    Grouped = false,
                    LineNumber = Convert.ToInt32(row[2]),
                    TechnicalName = row[0].ToString(),
                    Allowed = true,
                    Sequence = iLineCount
                };

                mapLines.Add(m);
                iLineCount++;
            }

            return mapLines
                .OrderBy(x => x.Description)
                .ToList();
        }

        /// <summary>
        /// Builds one parameter per entity attribute, numbered from 1 in the order of the sort on
        /// column 1. Required is parsed from its string form with Convert.ToBoolean, so a value
        /// other than a boolean text throws.
        /// </summary>
        public override IList<MapLineParameter> HandleGetDefaultDestinationLineParameters(MapLine line)
        {
            IList<MapLineParameter> lineParameters = new List<MapLineParameter>();

            var dataTable = CrmHelper.GetAttributes(Orginisation, line.TechnicalName).Tables[0];

            dataTable.SortDataTable(dataTable.Columns[1].ColumnName);

            int number = 1;
            foreach (DataRow row in dataTable.Rows)
            {
                MapLineParameter newParameter = new MapLineParameter(line)
                {
                    Number = number,
                    TechnicalName = row["Attribute"].ToString(),
                    Name = row["Name"].ToString(),
                    IsRequired = Convert.ToBoolean(row["Required"].ToString()),
                    TypeString = row["Type"].ToString()
                };

                lineParameters.Add(newParameter);

                number++;
            }

            return lineParameters;
        }

        /// <summary>
        /// Orginisation is empty when there is neither an override nor a connector, so this also
        /// fails for a destination with no connector.
        /// </summary>
        public override bool Validate()
        {
            if (string.IsNullOrEmpty(Orginisation))
            {
                throw new PelroTecException("CRM Setup has not been completed");
            }

            return true;
        }

        public override void HandleSetForDelete(MapLine line)
        {
        }

        /// <summary>
        /// Update-if-exists and delete are exclusive on a line; turning on update clears delete,
        /// and nothing here clears update when delete is set.
        /// </summary>
        public override void HandleSetUpdateIfExits(MapLine line)
        {
            if (line.UpdateIfExists)
            {
                line.ForDelete = false;
            }
        }

        /// <summary>
        /// Asks the user before enabling duplicate detection for the line's entity. A refusal
        /// returns at once, and a failure is written to the event log, prefixed with the map id,
        /// rather than rethrown.
        /// </summary>
        public override void HandleMappingFinalised(MapLine line)
        {
            DialogResult result = MessageHelper.Show(149, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result != DialogResult.Yes)
            {
                return;
            }

            try
            {
                CrmHelper.EnableDuplicateDetection(Orginisation, line);
            }
            catch (Exception ex)
            {
                EventLogHelper.Entry(line.Map.Id + ": " + ex.Message, EventLogEntryType.Error);
            }
        }

        #endregion
        
        #region private methods

        /// <summary>
        /// Returns the technical names of parameters whose column setting is grouped, the same
        /// selection GetKeyNamesFromMapLine makes without the types.
        /// </summary>
        public virtual List<string> GetParametersMappedToKeys(MapLine line)
        {
            var keys = new List<string>();
            
            foreach (MapLineParameter parameter in line.Parameters)
            {
                if (parameter.ColumnSetting != null)
                {
                    if (parameter.ColumnSetting.Grouped)
                    {
                        keys.Add(parameter.TechnicalName);
                    }
                }
            }
            return keys;
        }

        /// <summary>
        /// Turns each key into an Equal condition on the entity's current value. Customer, Lookup,
        /// Owner and UniqueIdentifier keys use the wrapped Value, while other types go through
        /// GetDynamicValue. A value whose runtime type does not match its KeyType throws
        /// InvalidCastException, which Send reports as a filter failure. Each key is also appended
        /// to CurrentUpdateKey.
        /// </summary>
        private List<ConditionExpression> GetConditionsFromKeyNames(IEnumerable<MsCrmMessageKeyName> keyNames,
            DynamicEntity entity)
        {
            var conditions = new List<ConditionExpression>();
            foreach (MsCrmMessageKeyName keyName in keyNames)
            {
                var condition = new ConditionExpression
                {
                    AttributeName = keyName.KeyName,
                    Operator = ConditionOperator.Equal,
                    Values = new object[1]
                };
                if (keyName.KeyType =="Customer")
                {
                    condition.Values[0] = ((Customer)entity[keyName.KeyName]).Value.ToString();
                }
                else if(keyName.KeyType == "Lookup")
                {
                    condition.Values[0] = ((Lookup)entity[keyName.KeyName]).Value.ToString();
                }
                else if(keyName.KeyType == "Owner")
                {
                    condition.Values[0] = ((Owner)entity[keyName.KeyName]).Value.ToString();
                }
                else if (keyName.KeyType == "UniqueIdentifier")
                {
                    condition.Values[0] = ((UniqueIdentifier)entity[keyName.KeyName]).Value.ToString();
                }
                else
                {
                    condition.Values[0] = CrmHelper.GetDynamicValue(entity[keyName.KeyName]).ToString();
                }
                CurrentUpdateKey += keyName.KeyName + " = " + condition.Values[0].ToString() + ",";
                conditions.Add(condition);
            }

            return conditions;
        }

        /// <summary>
        /// Keys are the grouped parameters; KeyType is taken from TypeString and picks the value
        /// extraction branch in GetConditionsFromKeyNames.
        /// </summary>
        private static List<MsCrmMessageKeyName> GetKeyNamesFromMapLine(MapLine mapLine)
        {
            var keyNames = new List<MsCrmMessageKeyName>();
            foreach (MapLineParameter parameter in mapLine.Parameters)
            {
                if (parameter.ColumnSetting != null)
                {
                    if (parameter.ColumnSetting.Grouped)
                    {
                        var keyName = new MsCrmMessageKeyName()
                        {
                            KeyName = parameter.TechnicalName,
                            KeyType = parameter.TypeString
                        };
                        keyNames.Add(keyName);
                    }
                }
            }
            return keyNames;
        }

        #endregion

        #region public methods
        /// <summary>
        /// Called by the connection setters so the next CrmHelper access builds a helper from the
        /// changed settings.
        /// </summary>
        public void ClearCrmHelper()
        {
            _crmHelper = null;
        }

        /// <summary>
        /// Blanks the local connection fields; the authentication type and DefaultOverridden are
        /// left as they were.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _domain = string.Empty;
            _metaDataUrl = string.Empty;
            _organisation = string.Empty;
            _password = string.Empty;
            _serverAndPort = string.Empty;
            _useCredentials = false;
            _userName = string.Empty;

            base.HandleDerivedSetup();
        }

        /// <summary>
        /// Lists the organizations the helper returns as tenants, with trimmed values and the
        /// current ServerAndPort as server. The configured organization is marked selected only
        /// when selectedCount is zero, so an existing selection is not overridden. A null or
        /// tableless result gives an empty list.
        /// </summary>
        public override IList<TenantBase> HandleGetDefaultTenants(int selectedCount)
        {
            IList<TenantBase> tenantBases = new List<TenantBase>();

            var organisations = CrmHelper.GetOrganisations();

            if (organisations != null && organisations.Tables.Count > 0)
            {
                foreach (DataRow organisation in organisations.Tables[0].Rows)
                {
                    var msCrmTenant = new MsCrmTenant
                    {
                        TechnicalName = organisation["Organization"].ToString().Trim(),
                        Name = organisation["Name"].ToString().Trim(),
                        ServiceUrl = organisation["Service Url"].ToString().Trim(),
                        ServerName = ServerAndPort
                    };
                    if (msCrmTenant.TechnicalName == Orginisation && selectedCount == 0)
                    {
                        msCrmTenant.Selected = true;
                    }

                    _crmConnector = CrmConnector;
                    tenantBases.Add(msCrmTenant);
                }
            }

            return tenantBases;
        }

        public override TenantBase GetTenantType()
        {
            return new MsCrmTenant();
        }

        public override IList<MapLineParameterOption> HandleGetParameterOptions(MapLineParameter parameter)
        {
            return new List<MapLineParameterOption>();
        }

        /// <summary>
        /// Send filters on the grouped columns, so a line needs at least one grouped column
        /// setting, and each grouped setting must be mapped to a parameter; otherwise a warning is
        /// shown and false is returned.
        /// </summary>
        public override bool HandleLineCheckRecords(MapLine line)
        {
            var hasKeyGrouping = line.ColumnSettings.Any(lcs => lcs.Grouped);

            if (!hasKeyGrouping)
            {
                MessageHelper.Show(349, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            foreach (ColumnSetting columnSetting in line.ColumnSettings)
            {
                if (columnSetting.Grouped && line.FindParametersColumnSetting(columnSetting).Count == 0)
                {
                    MessageHelper.Show(351, MessageBoxButtons.OK, MessageBoxIcon.Warning, columnSetting.ColumnName.Trim());
                    return false;
                }
            }
            
            return true;
        }

        public override bool AllowTenantModification()
        {
            return true;
        }
        
        /// <summary>
        /// Joins the descriptions of mapped lines in map order, for example "Account, Contact";
        /// returns an empty string when none are mapped.
        /// </summary>
        public override string GetDestinationDetails()
        {
            var sb = new StringBuilder();
            foreach (MapLine line in Map.Lines)
            {
                if (line.Mapped)
                {
                    if (sb.Length == 0)
                    {
                        sb.Append(line.Description);
                    }
                    else
                    {
                        sb.Append(", " + line.Description);
                    }
                }
            }
            return sb.ToString();
        }
        
        /// <summary>
        /// Renames each map tenant whose technical name matches an invalid import entry, then
        /// refreshes its display name from CRM and its server from the connector. Every tenant in
        /// Map.Tenants must be an MsCrmTenant or the loop throws InvalidCastException.
        /// </summary>
        public override void UpdateMapTenants(InvalidImportObject importObject)
        {   
             foreach (MsCrmTenant tenant in Map.Tenants)
             {
                foreach (InvalidTenant invTenant in importObject.InvalidTenants)
                {
					if (tenant.TechnicalName == invTenant.TechnicalName)
					{
						tenant.TechnicalName = invTenant.NewTechnicalName;
						tenant.Name = CrmHelper.GetOrganizationDisplayName(tenant.TechnicalName);
						tenant.ServerName = ((MsCrmConnector) Connector).ServerAndPort;
					}
				}
			} 
        }

        /// <summary>
        /// Only the entity lookup column is offered as an extra column type for this destination.
        /// </summary>
        public override IList<Type> ValidColumnTypes()
        {
            return new List<Type>
            {
                typeof(MsCrmEntityLookupColumn)
            };
        }

        #endregion

        #region properties

        /// <summary>
        /// Like the other connection properties below, the getter returns the connector's value
        /// unless DefaultOverridden is set, and an empty or default value when there is no
        /// connector. The setter always stores the local value, which is used once the default is
        /// overridden.
        /// </summary>
        [DataMember]
        public virtual string Orginisation
        {
            get
            {

                if (_defaultOverridden == false)
                {
                    if (CrmConnector == null)
                    {
                        return string.Empty;
                    }
                    else
                    {
                        return CrmConnector.Orginisation;
                    }
                    
                }
                return _organisation;
            }
            set
            {
                _organisation = value;
                ClearCrmHelper();
            }
        }

        /// <summary>
        /// The setter does not drop the cached helper, since the Config built in CrmHelper does not
        /// use this value.
        /// </summary>
        [DataMember]
        public virtual string MetaDataUrl
        {
            get
            {
                if (_defaultOverridden == false)
                {
                    if (CrmConnector == null)
                    {
                        return string.Empty;
                    }
                    else
                    {
                        return CrmConnector.MetadataUrl;
                    }
                }
                return _metaDataUrl;
            }
            set
            {
                _metaDataUrl = value;
            }
        }

        [DataMember]
        public virtual string ServerAndPort
        {
            get
            {

                if (_defaultOverridden == false)
                {
                    if (CrmConnector == null)
                    {
                        return string.Empty;
                    }
                    else
                    {
                        return CrmConnector.ServerAndPort;
                    } 
                }
                return _serverAndPort;
            }
            set
            {
                _serverAndPort = value;
                ClearCrmHelper();
            }
        }

        [DataMember]
        public virtual bool UseCredentials
        {
            get
            {
                if (_defaultOverridden == false)
                {
                    if (CrmConnector == null)
                    {
                        return false;
                    }
                    else
                    {
                        return CrmConnector.UseCredentials;
                    } 
                }
                return _useCredentials;
            }
            set
            {
                _useCredentials = value;
                ClearCrmHelper();
            }
        }

        /// <summary>
        /// Without a connector this falls back to ActiveDirectory.
        /// </summary>
        [DataMember]
        public virtual MsCrmConnector.AuthenticationTypes AuthenticationType
        {
            get
            {
                if (_defaultOverridden == false)
                {
                    if (CrmConnector == null)
                    {
                        return MsCrmConnector.AuthenticationTypes.ActiveDirectory;
                    }
                    else
                    {
                        return CrmConnector.AuthenticationType;
                    }
                }
                return _authenticationType;
            }
            set
            {
                _authenticationType = value;
                ClearCrmHelper();
            }
        }

        [DataMember]
        [Encryption]
        public virtual string Domain
        {
            get
            {
                if (_defaultOverridden == false)
                {
                    if (CrmConnector == null)
                    {
                        return string.Empty;
                    }
                    else
                    {
                        return CrmConnector.Domain;
                    }
                }
                return _domain;
            }
            set
            {
                _domain = value;
                ClearCrmHelper();
            }
        }

        [DataMember]
        [Encryption]
        public virtual string Password
        {
            get
            {
                if (_defaultOverridden == false)
                {
                    if (CrmConnector == null)
                    {
                        return string.Empty;
                    }
                    else
                    {
                        return CrmConnector.Password;
                    }
                }
                return _password;
            }
            set
            {
                _password = value;
                ClearCrmHelper();
            }
        }

        [DataMember]
        [Encryption]
        public virtual string UserName
        {
            get
            {
                if (_defaultOverridden == false)
                {
                    if (CrmConnector == null)
                    {
                        return string.Empty;
                    }
                    else
                    {
                        return CrmConnector.UserName;
                    }
                }
                return _userName;
            }
            set
            {
                _userName = value;
                ClearCrmHelper();
            }
        }

        [DataMember]
        public virtual bool DefaultOverridden
        {
            get { return _defaultOverridden; }
            set
            {
                _defaultOverridden = value;
                ClearCrmHelper();
            }
        }


        /// <summary>
        /// Null when the base Connector is missing or is not an MsCrmConnector.
        /// </summary>
        public MsCrmConnector CrmConnector
        {
            get
            {
                try
                {
                    return Connector as MsCrmConnector;
                }
                catch (Exception )
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// With DefaultOverridden, builds a helper from the local fields; otherwise it reuses the
        /// connector's helper. The result is cached until a setter or ClearCrmHelper resets it.
        /// </summary>
        public CrmHelper CrmHelper
        {
            get
            {
                if (_crmHelper == null)
                {
                    if (_defaultOverridden)
                    {
                        var config = new Config
                        {
                            OrganizationName = _organisation,
                            ServerName = _serverAndPort,
                            AuthenticationType =
                                (Config.AuthenticationTypes)Convert.ToInt32(_authenticationType - 1)

                        };

                        // Explicit credentials are passed only when UseCredentials is set;
                        // otherwise the helper is switched to default credentials after creation.
                        if (_useCredentials)
                        {
                            config.UserName = _userName;
                            config.UserPasswd = _password;
                            config.Domain = _domain;
                        }

                        _crmHelper = new CrmHelper(config);

                        if (_useCredentials == false)
                        {
                            _crmHelper.SetDefaultCredentials();
                        }
                    }
                    else
                    {
                        _crmHelper = CrmConnector.Helper;
                    }
                }

                return _crmHelper;
            }
            set { _crmHelper = value; }
        }
        /// <summary>
        /// Fills lazily with the two destination types, and refills if the list has been emptied.
        /// </summary>
        public override IList<Type> CopyTypes
        {
            get
            {
                if (_copyTypes == null || _copyTypes.Count == 0)
                {
                    _copyTypes = new List<Type> { typeof(MsCrmDestination), typeof(MsCrmFileDestination) };
                }

                return _copyTypes;
            }
        }
        public override bool ImplementCheckRequired 
        { 
            get
            {
                return false;
            }
        }

        /// <summary>
        /// These flags are destination-wide and are what the per-line Get methods above return;
        /// grouping is always enforced because Send needs keys to build its filter.
        /// </summary>
        public override bool AllowForDelete
        {
            get
            {
                return true;
            }
        }
        
        public override bool AllowUpdateIfExits
        {
            get
            {
                return true;
            }
        }

        public override bool AllowUpdateBlanks
        {
            get
            {
                return false;
            }
        }

        public override bool EnforceGroupBy
        {
            get
            {
                return true;
            }
        }

        public override bool EnforceUpdateIfExisting
        {
            get
            {
                return false;
            }
        }

        public override string TenantDescriptionPlural
        {
            get
            {
                return "Organizations";
            }
        }

        public override string TenantDescriptionSingular
        {
            get
            {
                return "Organization";
            }
        }

        public override string LineDescriptionPlural
        {
            get
            {
                return "Entities";
            }
        }

        public override string LineDescriptionSingular
        {
            get
            {
                return "Entity";
            }
        }

        public override bool AllowTenantAmendmentForValidationTasks
        {
            get 
            {
                return false;
            }
        }
        
        /// <summary>
        /// Written by Send and GetConditionsFromKeyNames while each message is prepared; the
        /// engine's line-begin handlers also reset it.
        /// </summary>
        public virtual string CurrentUpdateKey
        {
            get { return _currentUpdateKey; }
            set
            {
                _currentUpdateKey = value;
            }
        }
        
        #endregion
    }
}
