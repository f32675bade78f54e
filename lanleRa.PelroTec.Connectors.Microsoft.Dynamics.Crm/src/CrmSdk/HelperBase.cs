/*
 * Wraps three SOAP proxies (the CRM service, the metadata service and the discovery service),
 * which share one Config and lazily built network credentials. Each public method first writes its
 * organization name, and for metadata calls its metadata URL, into shared state. Only then does it
 * read a proxy getter, because the getters build URLs and authentication tokens from that state.
 * Discovery supplies SPLA and Passport tickets and the organization list. Metadata results are
 * shaped into DataTables with the fixed column names below. CRM service calls run fetches, change
 * records, rebuild duplicate rules, import customizations and drive plug-in registration through
 * RegistrationHelper.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Net;
using System.Xml;
using lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm.CrmMetaDataService;
using lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm.CrmSdk.Discovery;
using MetadataService = lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm.CrmMetaDataService.MetadataService;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm.CrmSdk
{
    public class HelperBase : IDisposable
    {
        /// <summary>
        /// Built once on first read of Proxy and kept; only its token's organization name is
        /// refreshed on later reads.
        /// </summary>
        private CrmService _proxy;
        /// <summary>
        /// Replaced on every read of MetaProxy, so this only holds the most recently built
        /// instance.
        /// </summary>
        private MetadataService _metaProxy;
        /// <summary>
        /// Built once; its URL is chosen from the authentication type at that moment and is not
        /// recomputed if the config changes later.
        /// </summary>
        private CrmDiscoveryService _discoveryAdProxy;
        private ICredentials _credentials;
        /// <summary>
        /// Set by each metadata method just before it reads MetaProxy; it stays null until one of
        /// them runs.
        /// </summary>
        private string _metaServiceUrl;
        /// <summary>
        /// Holds the Passport ticket after the first logon; later reads reuse it until the setter
        /// replaces it.
        /// </summary>
        private string _passport;
        /// <summary>
        /// The reference is readonly but OrganizationName inside it is overwritten by most methods,
        /// and the same object is handed to RegistrationHelper.
        /// </summary>
        private readonly Config _config;

        /// <summary>
        /// Column names shared by the DataTables returned below; callers index result rows by these
        /// constants.
        /// </summary>
        public const string ColumnOrganization = "Organization";
        public const string ColumnAttribute = "Attribute";
        public const string ColumnRequired = "Required";
        public const string ColumnType = "Type";
        public const string ColumnName = "Name";
        public const string ColumnNumber = "Number";
        public const string ColumnDisplayName = "Display Name";
        public const string ColumnEntityName = "Entity Name";
        public const string ColumnMetaUrl = "Meta Url";
        /// <summary>
        /// Fixed discovery endpoint used only when AuthenticationType is Passport; all other types
        /// build a server-relative URL instead.
        /// </summary>
        public const string PassportDiscoveryProxyUrl = "https://dev.crm.dynamics.com/MSCRMServices/2007/Passport/CrmDiscoveryService.asmx";
        public const string ColumnServiceUrl = "Service Url";

        /// <summary>
        /// Only stores the config; no network call happens until a proxy property is read.
        /// </summary>
        public HelperBase(Config config)
        {
            _config = config;
        }

        public CrmService Proxy
        {
            get
            {
                if (_proxy == null)
                {
                    var service = new CrmService()
                    {
                        Url = "http://" + _config.ServerName + "/MSCRMServices/2007/CrmService.asmx",
                        Timeout = -1,
                        Credentials = Credentials
                    };
                    var token = new CrmAuthenticationToken();

                    if (_config.AuthenticationType == Config.AuthenticationTypes.SPLA)
                    {
                        var ticketRequest = new RetrieveCrmTicketRequest
                        {
                            OrganizationName = _config.OrganizationName,
                            UserId = _config.Domain + "\\" + _config.UserName,
                            Password = _config.UserPasswd
                        };
                        var ticketResponse = (RetrieveCrmTicketResponse)DiscoveryAdProxy.Execute(ticketRequest);
                        token.AuthenticationType = AuthenticationType.Spla;
                        token.CrmTicket = ticketResponse.CrmTicket;
                    }
                    else if (_config.AuthenticationType == Config.AuthenticationTypes.Passport)
                    {
                        var ticketRequest = new RetrieveCrmTicketRequest
                        {
                            OrganizationName = _config.OrganizationName,
                            PassportTicket = PassPort
                        };
                        var ticketResponse = (RetrieveCrmTicketResponse)DiscoveryAdProxy.Execute(ticketRequest);
                        token.AuthenticationType = AuthenticationType.Passport;
                        token.CrmTicket = ticketResponse.CrmTicket;
                        token.OrganizationName = ticketResponse.OrganizationDetail.OrganizationName;
                        service.Url = ticketResponse.OrganizationDetail.CrmServiceUrl;
                    }
                    service.CrmAuthenticationTokenValue = token;
                    _proxy = service;
                    // Lets the authenticated connection be reused across requests made through
                    // this proxy.
                    _proxy.UnsafeAuthenticatedConnectionSharing = true;
                }
                _proxy.CrmAuthenticationTokenValue.OrganizationName = _config.OrganizationName;
                return _proxy;
            }
            set { _proxy = value; }
        }

        /// <summary>
        /// Builds a new metadata service on every read and, for SPLA or Passport, requests a fresh
        /// ticket from discovery each time. Each metadata method therefore reads it once per
        /// request, and _metaServiceUrl must already be set.
        /// </summary>
        public MetadataService MetaProxy
        {
            get
            {

                _metaProxy = new MetadataService
                {
                    Credentials = Credentials,
                    Url = _metaServiceUrl
                };
                var token = new CrmMetaDataService.CrmAuthenticationToken
                {
                    OrganizationName = _config.OrganizationName
                };

                if (_config.AuthenticationType == Config.AuthenticationTypes.SPLA)
                {
                    var ticketRequest = new RetrieveCrmTicketRequest
                    {
                        OrganizationName = _config.OrganizationName,
                        UserId = _config.Domain + "\\" + _config.UserName,
                        Password = _config.UserPasswd
                    };
                    var ticketResponse = (RetrieveCrmTicketResponse)DiscoveryAdProxy.Execute(ticketRequest);
                    token.AuthenticationType = AuthenticationType.Spla;
                    token.CrmTicket = ticketResponse.CrmTicket;
                }
                else if (_config.AuthenticationType == Config.AuthenticationTypes.Passport)
                {
                    var ticketRequest = new RetrieveCrmTicketRequest
                    {
                        OrganizationName = _config.OrganizationName,
                        PassportTicket = PassPort
                    };
                    var ticketResponse = (RetrieveCrmTicketResponse)DiscoveryAdProxy.Execute(ticketRequest);
                    token.AuthenticationType = AuthenticationType.Passport;
                    token.CrmTicket = ticketResponse.CrmTicket;
                    // Passport takes the organization name from discovery, but unlike Proxy the
                    // service URL stays as _metaServiceUrl.
                    token.OrganizationName = ticketResponse.OrganizationDetail.OrganizationName;
                }
                _metaProxy.CrmAuthenticationTokenValue = token;
                return _metaProxy;
            }
            set { _metaProxy = value; }
        }

        /// <summary>
        /// Created on first read only; later reads return the same instance regardless of config
        /// changes.
        /// </summary>
        public CrmDiscoveryService DiscoveryAdProxy
        {
            get
            {
                if (_discoveryAdProxy == null)
                {
                    _discoveryAdProxy = new CrmDiscoveryService();
                    if (_config.AuthenticationType == Config.AuthenticationTypes.Passport)
                    {
                        _discoveryAdProxy.Url = PassportDiscoveryProxyUrl;
                    }
                    else
                    {
                        // The path segment is the enum name of the authentication type; for SPLA
                        // the URL ends in /MSCRMServices/2007/SPLA/CrmDiscoveryService.asmx and is
                        // https, because SPLA requests carry the user's password.
                        _discoveryAdProxy.Url = (_config.AuthenticationType == Config.AuthenticationTypes.SPLA ? "https://" : "http://") + _config.ServerName + "/MSCRMServices/2007/" + _config.AuthenticationType.ToString() + "/CrmDiscoveryService.asmx";
                        // Only the non-Passport branch sets network credentials; Passport requests
                        // carry the ticket in the request itself.
                        _discoveryAdProxy.Credentials = Credentials;
                    }
                }
                return _discoveryAdProxy;
            }
            set { _discoveryAdProxy = value; }
        }

        /// <summary>
        /// First read asks discovery for the logon policy, then logs on through LogonManager with
        /// the configured user name and password. The resulting ticket is cached, so later changes
        /// to the user in the config are not picked up.
        /// </summary>
        public string PassPort
        {
            get
            {
                if (_passport == null)
                {
                    var request = new RetrievePolicyRequest();
                    var response = (RetrievePolicyResponse)DiscoveryAdProxy.Execute(request);

                    var logonManager = new LogonManager();
                    _passport = logonManager.Logon(_config.UserName, _config.UserPasswd, "crm.dynamics.com", response.Policy, "Production");

                }
                return _passport;
            }
            set { _passport = value; }
        }

        /// <summary>
        /// One row per organization, all strings; filled by RetrieveOrganizations.
        /// </summary>
        private static DataTable GetOrganizationSchema()
        {
            var tbl = new DataTable("Organizations")
            {
                Columns =
                {
                    { ColumnOrganization, typeof (string) },
                    {ColumnName, typeof (string)},
                    { ColumnMetaUrl, typeof (string) },
                    {ColumnServiceUrl, typeof (string)}
                }
            };
            return tbl;
        }

        /// <summary>
        /// One row per entity with an integer type code; used by both entity retrieval methods.
        /// </summary>
        private static DataTable GetOrganizationEntitiesSchema()
        {
            var tbl = new DataTable("Entities")
            {
                Columns =
                {
                    {ColumnEntityName, typeof (string)},
                    {ColumnDisplayName, typeof (string)},
                    {ColumnNumber, typeof (int)}
                }
            };
            return tbl;
        }

        /// <summary>
        /// One row per readable attribute, with Required as a bool; filled by
        /// RetrieveEntityAttributes.
        /// </summary>
        private static DataTable GetEntityAttributesSchema()
        {
            var tbl = new DataTable("Attributes")
            {
                Columns =
                {
                    { ColumnAttribute, typeof (string) },
                    { ColumnName, typeof (string) },
                    { ColumnType, typeof (string) },
                    { ColumnEntityName, typeof (string) },
                    { ColumnRequired, typeof (bool) }
                }
            };
            return tbl;
        }

        /// <summary>
        /// Makes one RetrieveAllEntities call limited to entity-level metadata and turns each
        /// entity into a row. A missing display label falls back to the logical name. Any other
        /// failure while building a row, such as a null type code, drops that entity silently,
        /// while errors from Execute itself propagate.
        /// </summary>
        public DataSet RetrieveOrganizationEntities(string organisation, string metaUrl)
        {
            var dtResult = GetOrganizationEntitiesSchema();
            var request = new RetrieveAllEntitiesRequest { MetadataItems = MetadataItems.EntitiesOnly };

            // Both values must be set before MetaProxy is read, since the getter builds its URL
            // and token from them.
            _metaServiceUrl = metaUrl;
            _config.OrganizationName = organisation;

            var response = (RetrieveAllEntitiesResponse)MetaProxy.Execute(request);
            foreach (var item in response.CrmMetadata)
            {
                try
                {
                    var drNew = dtResult.NewRow();
                    drNew[ColumnEntityName] = item.LogicalName.Trim();
                    try
                    {
                        drNew[ColumnDisplayName] = item.DisplayName.UserLocLabel.Label;
                    }
                    catch (Exception)
                    {
                        drNew[ColumnDisplayName] = item.LogicalName.Trim();
                    }
                    drNew[ColumnNumber] = item.ObjectTypeCode.Value;

                    dtResult.Rows.Add(drNew);
                }
                catch (Exception)
                {
                }
            }
            var dsResult = new DataSet("Result");
            // Sorting applies to DefaultView only; the Rows collection keeps the order the server
            // returned.
            dtResult.DefaultView.Sort = dtResult.Columns[0].ColumnName + " asc";
            dsResult.Tables.Add(dtResult);

            return dsResult;

        }

        /// <summary>
        /// Same row shaping as RetrieveOrganizationEntities but for one named entity. If building
        /// the row throws, an empty table is returned instead of an error.
        /// </summary>
        public DataSet RetrieveOrganizationEntity(string organisation, string metaUrl, string entityName)
        {
            var dtResult = GetOrganizationEntitiesSchema();
            var request = new RetrieveEntityRequest { LogicalName = entityName, EntityItems = EntityItems.All };

            _metaServiceUrl = metaUrl;
            _config.OrganizationName = organisation;

            var response = (RetrieveEntityResponse)MetaProxy.Execute(request);
            try
            {
                var drNew = dtResult.NewRow();
                drNew[ColumnEntityName] = response.EntityMetadata.LogicalName.Trim();
                try
                {
                    drNew[ColumnDisplayName] = response.EntityMetadata.DisplayName.UserLocLabel.Label;
                }
                catch (Exception)
                {
                    drNew[ColumnDisplayName] = response.EntityMetadata.LogicalName.Trim();
                }
                drNew[ColumnNumber] = response.EntityMetadata.ObjectTypeCode.Value;

                dtResult.Rows.Add(drNew);
            }
            catch (Exception)
            {
            }

            var dsResult = new DataSet("Result");
            dtResult.DefaultView.Sort = dtResult.Columns[0].ColumnName + " asc";
            dsResult.Tables.Add(dtResult);

            return dsResult;
        }

        /// <summary>
        /// Returns one row per attribute of the entity after filtering. A failure while building a
        /// single row skips only that attribute.
        /// </summary>
        public DataSet RetrieveEntityAttributes(string organisation, string metaDataUrl, string entityName)
        {
            var dtResult = GetEntityAttributesSchema();
            var request = new RetrieveEntityRequest
            {
                EntityItems = EntityItems.IncludeAttributes,
                LogicalName = entityName
            };

            _metaServiceUrl = metaDataUrl;
            _config.OrganizationName = organisation;

            var response = (RetrieveEntityResponse)MetaProxy.Execute(request);
            foreach (var item in response.EntityMetadata.Attributes)
            {
                // Skips attributes whose AttributeOf is set, plus unreadable attributes and the
                // virtual, calendar-rules, state and status types below.
                if (item.AttributeOf != null) continue;
                if (!item.ValidForRead.Value) continue;
                if (item.AttributeType.Value == AttributeType.Virtual) continue;
                if (item.AttributeType.Value == AttributeType.CalendarRules) continue;
                if (item.AttributeType.Value == AttributeType.State) continue;
                if (item.AttributeType.Value == AttributeType.Status) continue;

                try
                {
                    var drNew = dtResult.NewRow();
                    drNew[ColumnAttribute] = item.LogicalName;

                    try
                    {
                        drNew[ColumnName] = item.DisplayName.UserLocLabel.Label;
                    }
                    catch (Exception)
                    {
                        drNew[ColumnName] = item.LogicalName.Trim();
                    }

                    // objecttypecode is labelled with this fixed type string instead of its
                    // metadata attribute type.
                    if (item.LogicalName.Trim() == "objecttypecode")
                    {
                        drNew[ColumnType] = "Entity Name Reference";
                    }
                    else
                    {
                        drNew[ColumnType] = item.AttributeType.Value.ToString();
                    }
                    drNew[ColumnEntityName] = entityName;

                    // Only the Required level counts as required; every other level gives false.
                    if (item.RequiredLevel != null && item.RequiredLevel.Value == AttributeRequiredLevel.Required)
                        drNew[ColumnRequired] = true;
                    else
                        drNew[ColumnRequired] = false;

                    dtResult.Rows.Add(drNew);

                    // Hack the customer address entity
                    // This entity does not work in all lookup scenarios by default
                    // we add the account and contact entity for this entity
                    if (entityName.Trim() == "customeraddress" && drNew[ColumnName].ToString().Trim() == "Parent")
                    {
                        // These two rows copy the Parent attribute's type. RetrieveLookupEntity
                        // recognizes the names account and contact and returns them without a
                        // metadata call.
                        drNew = dtResult.NewRow();
                        drNew[ColumnAttribute] = "account";
                        drNew[ColumnName] = "Account";
                        drNew[ColumnType] = item.AttributeType.Value.ToString();
                        drNew[ColumnEntityName] = entityName;
                        drNew[ColumnRequired] = false;
                        dtResult.Rows.Add(drNew);

                        drNew = dtResult.NewRow();
                        drNew[ColumnAttribute] = "contact";
                        drNew[ColumnName] = "Contact";
                        drNew[ColumnType] = item.AttributeType.Value.ToString();
                        drNew[ColumnEntityName] = entityName;
                        drNew[ColumnRequired] = false;
                        dtResult.Rows.Add(drNew);
                    }
                }
                catch (Exception)
                {
                }
            }
            var dsResult = new DataSet("Result");
            dtResult.DefaultView.Sort = dtResult.Columns[0].ColumnName + " asc";
            dsResult.Tables.Add(dtResult);

            return dsResult;

        }

        /// <summary>
        /// Converts a query expression to FetchXML on the server; the organization is set first
        /// because Proxy reads it on access.
        /// </summary>
        public string RetrieveFetchXml(string organisation, QueryBase query)
        {
            _config.OrganizationName = organisation;

            var request = new QueryExpressionToFetchXmlRequest { Query = query };
            var response = (QueryExpressionToFetchXmlResponse)Proxy.Execute(request);
            return response.FetchXml;
        }

        /// <summary>
        /// Runs the FetchXML and returns the server's result XML as a raw string, with no parsing.
        /// </summary>
        public string RetrieveFetchXmlResults(string organisation, string fetchXml)
        {
            _config.OrganizationName = organisation;

            var request = new ExecuteFetchRequest
            {
                FetchXml = fetchXml
            };
            var response = (ExecuteFetchResponse)Proxy.Execute(request);
            return response.FetchXmlResult;
        }

        /// <summary>
        /// Returns the first target entity of a lookup, customer or owner attribute, and an empty
        /// string for any other type. The two rows added for customeraddress in
        /// RetrieveEntityAttributes short-circuit here, so customeraddress plus account returns
        /// account with no request.
        /// </summary>
        public string RetrieveLookupEntity(string organisation, string metaUrl, string entityName, string attribute)
        {
            if (entityName == "customeraddress")
            {
                if (attribute == "account" || attribute == "contact")
                {
                    return attribute;
                }
            }

            var request = new RetrieveAttributeRequest
            {
                EntityLogicalName = entityName,
                LogicalName = attribute
            };

            _metaServiceUrl = metaUrl;
            _config.OrganizationName = organisation;

            var response = (RetrieveAttributeResponse)MetaProxy.Execute(request);

            if (response.AttributeMetadata.AttributeType.Value == AttributeType.Lookup || response.AttributeMetadata.AttributeType.Value == AttributeType.Customer || response.AttributeMetadata.AttributeType.Value == AttributeType.Owner)
                return ((LookupAttributeMetadata)response.AttributeMetadata).Targets[0];
            else
                return string.Empty;

        }

        public DataSet RetrieveOrganizations()
        {
            var dtDtResult = GetOrganizationSchema();
            var request = new RetrieveOrganizationsRequest();
            if (_config.AuthenticationType == Config.AuthenticationTypes.SPLA)
            {
                request.Password = _config.UserPasswd;
                request.UserId = _config.Domain + "\\" + _config.UserName;
            }
            else if (_config.AuthenticationType == Config.AuthenticationTypes.Passport)
            {
                request.PassportTicket = PassPort;
            }

            var response = (RetrieveOrganizationsResponse)DiscoveryAdProxy.Execute(request);
            foreach (var item in response.OrganizationDetails)
            {
                var dr = dtDtResult.NewRow();
                dr[ColumnName] = item.FriendlyName.Trim();
                dr[ColumnOrganization] = item.OrganizationName.Trim();
                dr[ColumnMetaUrl] = item.CrmMetadataServiceUrl.Trim();
                dr[ColumnServiceUrl] = item.CrmServiceUrl.Trim();

                dtDtResult.Rows.Add(dr);
            }

            var dsDsResult = new DataSet("Result");
            dsDsResult.Tables.Add(dtDtResult);

            return dsDsResult;
        }

        /// <summary>
        /// First turns on the entity's duplicate-detection flag, using metadata retrieved as if
        /// published. It then deletes every existing rule with the same name on the same base
        /// entity and creates the rule anew, with one condition per key. It returns true whenever
        /// it finishes; failures surface as exceptions. An empty keys array creates a rule with no
        /// conditions.
        /// </summary>
        public bool CreateEnableDuplicateDetection(string orginization, string metaUrl, string entityName, string[] keys, string ruleName, string description)
        {
            _metaServiceUrl = metaUrl;
            _config.OrganizationName = orginization;

            var request = new RetrieveEntityRequest
            {
                RetrieveAsIfPublished = true,
                LogicalName = entityName,
                EntityItems = EntityItems.All
            };

            var response = (RetrieveEntityResponse)MetaProxy.Execute(request);

            var moded = response.EntityMetadata;
            // Only this flag is changed; the rest of the retrieved metadata is sent back unchanged
            // in the update.
            moded.DuplicateDetection = new CrmMetaDataService.CrmBoolean { Value = true };

            var updateRequest = new UpdateEntityRequest { Entity = moded };

            var z = (UpdateEntityResponse)MetaProxy.Execute(updateRequest);

            // Matching on both name and base entity keeps rules with the same name on other
            // entities intact.
            var retrieve = new QueryByAttribute
            {
                Attributes = new[]
                {
                    "name", 
                    "baseentityname"
                },
                EntityName = EntityName.duplicaterule.ToString(),
                Values = new[]
                {
                    ruleName, 
                    entityName
                }
            };
            var dupRuleResponse = Proxy.RetrieveMultiple(retrieve);
            // Deleting before creating means repeated calls leave one rule with this name per
            // entity rather than stacking copies.
            foreach (duplicaterule item in dupRuleResponse.BusinessEntities)
            {
                var deleteTarget = new TargetDeleteDuplicateRule
                {
                    EntityId = item.duplicateruleid.Value,
                };
                var deleteRequest = new DeleteRequest
                {
                    Target = deleteTarget
                };
                Proxy.Execute(deleteRequest);
            }

            var duplicateRule = new duplicaterule
            {
                baseentityname = entityName,
                matchingentityname = entityName,
                name = ruleName,
                description = description
            };
            var ruleConditions = new List<duplicaterulecondition>();
            foreach (var key in keys)
            {
                var ruleCondition = new duplicaterulecondition()
                {
                    baseattributename = entityName,
                    operatorcode = new Picklist(0)
                } ;
                // Overwrites the entity name set in the initializer, so each condition compares
                // the same attribute on the base and matching sides.
                ruleCondition.baseattributename = key;
                ruleCondition.matchingattributename = key;

                ruleConditions.Add(ruleCondition);
            }

            // The rule and its conditions are sent together in one compound create.
            var target = new TargetCompoundDuplicateRule
            {
                DuplicateRule = duplicateRule,
                DuplicateRuleConditions = ruleConditions.ToArray()
            };

            var cubpoundRequest = new CompoundCreateRequest
            {
                Target = target
            };
            var compoundResponse = (CompoundCreateResponse)Proxy.Execute(cubpoundRequest);

            return true;
        }

        /// <summary>
        /// Sends a create with CreateDuplicatesOptionalParameter set to false; the new record id in
        /// the response is not returned to the caller.
        /// </summary>
        public void CreateEntity(string organisation, DynamicEntity entity)
        {
            _config.OrganizationName = organisation;

            var target = new TargetCreateDynamic { Entity = entity };

            var request = new CreateRequest { Target = target, OptionalParameters = new OptionalParameter[1] };
            var allowDuplicatesFlag = new CreateDuplicatesOptionalParameter { Value = false };
            request.OptionalParameters[0] = allowDuplicatesFlag;


            var response = (CreateResponse)Proxy.Execute(request);
        }

        /// <summary>
        /// Deletes every record in the retrieved collection. Each record's first property is cast
        /// to KeyProperty for its id, so the query must return the primary key as the first column.
        /// </summary>
        public void DeleteEntities(string organisation, RetrieveMultipleResponse retrieve, DynamicEntity entity)
        {
            _config.OrganizationName = organisation;

            foreach (DynamicEntity item in retrieve.BusinessEntityCollection.BusinessEntities)
            {
                var target = new TargetDeleteDynamic();

                var key = (KeyProperty)item.Properties.GetValue(0);

                target.EntityId = key.Value.Value;
                target.EntityName = item.Name;

                var request = new DeleteRequest
                {
                    Target = target
                };
                var response = (DeleteResponse)Proxy.Execute(request);
            }
        }

        /// <summary>
        /// For each retrieved record, writes that record's key into the same DynamicEntity and
        /// sends it as an update. Every matched record therefore receives the same field values,
        /// and the key must be the first property of each record.
        /// </summary>
        public void UpdateEntities(string organisation, RetrieveMultipleResponse retrieve, DynamicEntity entity)
        {
            _config.OrganizationName = organisation;

            foreach (BusinessEntity item in retrieve.BusinessEntityCollection.BusinessEntities)
            {
                var tmpUpd = (DynamicEntity)item;
                var target = new TargetUpdateDynamic();

                var key = (KeyProperty)tmpUpd.Properties.GetValue(0);
                // The entity's key property is overwritten on each pass, so it ends up holding the
                // last record's id.
                entity[key.Name] = key.Value;

                target.Entity = entity;
                var request = new UpdateRequest();
                request.Target = target;
                var response = (UpdateResponse)Proxy.Execute(request);
            }
        }

        /// <summary>
        /// Built from user name, password and domain on first read; replacing it later does not
        /// affect proxies that were already created.
        /// </summary>
        public ICredentials Credentials
        {
            get
            {
                if (_credentials == null)
                {
                    _credentials = new NetworkCredential(_config.UserName, _config.UserPasswd, _config.Domain);
                }
                return _credentials;
            }
            set { _credentials = value; }
        }

        /// <summary>
        /// The pass-throughs below use whatever organization was set most recently, since none of
        /// them take one.
        /// </summary>
        public Response Execute(Request req)
        {
            return Proxy.Execute(req);
        }

        public Guid Create(BusinessEntity entity)
        {
            return Proxy.Create(entity);
        }

        public void Delete(string entityName, Guid id)
        {
            Proxy.Delete(entityName, id);
        }

        public BusinessEntityCollection RetrieveMultiple(QueryBase query)
        {
            return Proxy.RetrieveMultiple(query);
        }

        /// <summary>
        /// Unwraps a dynamic property to its plain value by exact runtime type, so subclasses do
        /// not match. For example, a CrmNumberProperty whose value is 5 returns the boxed int 5.
        /// </summary>
        public object GetDynamicPropertyValue(Property prop)
        {
            var dataType = prop.GetType();
            // Types not listed below, such as lookups, come back as DBNull.
            object propValue = null;
            if (dataType == typeof(StringProperty))
            {
                propValue = ((StringProperty)prop).Value;
            }
            else if (dataType == typeof(CrmMoneyProperty))
            {
                propValue = ((CrmMoneyProperty)prop).Value.Value;
            }
            else if (dataType == typeof(CrmBooleanProperty))
            {
                propValue = ((CrmBooleanProperty)prop).Value.Value;
            }
            else if (dataType == typeof(CrmDateTimeProperty))
            {
                propValue = ((CrmDateTimeProperty)prop).Value.Value;
            }
            else if (dataType == typeof(PicklistProperty))
            {
                propValue = ((PicklistProperty)prop).Value.Value;
            }
            else if (dataType == typeof(CrmDecimalProperty))
            {
                propValue = ((CrmDecimalProperty)prop).Value.Value;
            }
            else if (dataType == typeof(CrmFloatProperty))
            {
                propValue = ((CrmFloatProperty)prop).Value.Value;
            }
            else if (dataType == typeof(CrmNumberProperty))
            {
                propValue = ((CrmNumberProperty)prop).Value.Value;
            }
            else if (dataType == typeof(KeyProperty))
            {
                propValue = ((KeyProperty)prop).Value.Value;
            }
            else if (dataType == typeof(UniqueIdentifierProperty))
            {
                propValue = ((UniqueIdentifierProperty)prop).Value.Value;
            }

            // A null string value or an unlisted type reaches this branch.
            if (propValue == null)
                propValue = DBNull.Value;

            return propValue;

        }

        /// <summary>
        /// Imports the customization XML and then publishes everything. The import must come first
        /// so the publish includes it. It always returns true; failures throw.
        /// </summary>
        public bool PublishCustomisations(string organisation, XmlDocument xmlDoc)
        {
            _config.OrganizationName = organisation;

            var importAllXmlRequest = new ImportAllXmlRequest
            {
                CustomizationXml = xmlDoc.InnerXml
            };
            Proxy.Execute(importAllXmlRequest);

            var publishAllXmlRequest = new PublishAllXmlRequest();
            Proxy.Execute(publishAllXmlRequest);

            return true;
        }

        /// <summary>
        /// Runs any request against the given organization through the cached proxy.
        /// </summary>
        public Response ExecuteCrmRequest(string organisation, Request request)
        {
            _config.OrganizationName = organisation;
            var response = Proxy.Execute(request);

            return response;
        }

        /// <summary>
        /// Reuses the plug-in assembly and type when they already exist, otherwise registers them.
        /// It then removes every step already registered for this entity and registers fresh
        /// Create, Update and Delete steps as requested, each with a post image. Removing first
        /// means repeated calls do not stack duplicate steps for the entity.
        /// </summary>
        public void RegisterAssembly(string organisation, string entityName, string stepConfigString,string assemblyPath, bool throwError, string pluginAssemblyName, string pluginTypeName, bool registerCreate, bool registerUpdate, bool registerDelete)
        {
            _config.OrganizationName = organisation;

            var pluginTypeId = Guid.Empty;
            var assemblyId = Guid.Empty;

            // Handing over this Proxy makes the helper share the same organization and
            // authentication token.
            var registrationHelper = new RegistrationHelper(_config)
            {
                Proxy = Proxy
            };

            if (!registrationHelper.PluginAssemblyExist(pluginAssemblyName, ref assemblyId))
            {
                assemblyId = registrationHelper.RegisterAssembly(assemblyPath, string.Empty, false);
            }

            if (!registrationHelper.PluginTypeExists(pluginTypeName, assemblyId, ref pluginTypeId))
            {
                pluginTypeId = registrationHelper.RegisterPluginType(assemblyId, pluginTypeName, assemblyPath);
            }

            var registeredSteps = registrationHelper.GetRegisteredSteps(pluginAssemblyName, false);
            if (registeredSteps.Tables.Count > 0 && registeredSteps.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow row in registeredSteps.Tables[0].Rows)
                {
                    // Matches on the trimmed, case-sensitive entity name in the MessageFilter
                    // column.
                    if (row["MessageFilter"].ToString().Trim() == entityName.Trim())
                    {
                        registrationHelper.UnRegisterCascade("sdkmessageprocessingstep", row["StepId"].ToString().Trim());
                    }
                }
            }

            if (registerCreate)
            {
                var stepId = registrationHelper.RegisterSdkMessageProcessingStep(pluginTypeId, "Create", entityName, stepConfigString, 0, 50, 0);
                // Create images use the Id property, while Update and Delete below use Target.
                registrationHelper.RegisterSdkMessageProcessingStepImage(stepId, 1, "Id", "PostImage");
            }

            if (registerUpdate)
            {
                var stepId = registrationHelper.RegisterSdkMessageProcessingStep(pluginTypeId, "Update", entityName, stepConfigString, 0, 50, 0);
                registrationHelper.RegisterSdkMessageProcessingStepImage(stepId, 1, "Target", "PostImage");
            }
            if (registerDelete)
            {
                var stepId = registrationHelper.RegisterSdkMessageProcessingStep(pluginTypeId, "Delete", entityName, stepConfigString, 0, 50, 0);
                registrationHelper.RegisterSdkMessageProcessingStepImage(stepId, 0, "Target", "PostImage");
            }
        }

        /// <summary>
        /// Removes the named assembly with its dependent records when it exists; otherwise nothing
        /// happens.
        /// </summary>
        public void DeRegisterPluginAssembly(string organisation, string assemblyPath, string pluginAssemblyName)
        {
            _config.OrganizationName = organisation;

            var assemblyId = Guid.Empty;

            var registrationHelper = new RegistrationHelper(_config)
            {
                Proxy = Proxy
            };

            if (registrationHelper.PluginAssemblyExist(pluginAssemblyName, ref assemblyId))
            {
                registrationHelper.UnRegisterCascade("pluginassembly", assemblyId.ToString());
            }
        }

        /// <summary>
        /// Only drops references so the next reads rebuild proxies and credentials; the cached
        /// Passport ticket is kept.
        /// </summary>
        public void Dispose()
        {
            _proxy = null;
            _metaProxy = null;
            _discoveryAdProxy = null;
            _credentials = null;
        }
    }
}
