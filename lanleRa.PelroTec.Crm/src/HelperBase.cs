/*
 * Wraps the CRM 4 web services (the main CrmService, the metadata service and the discovery
 * service) behind lazily created static proxies, and turns metadata and organization lookups into
 * DataSets for display. Every proxy takes its server name, organization, user, password and
 * authentication mode from Config.Instance and builds an authentication token from them; SPLA and
 * Passport modes first fetch a CRM ticket from the discovery service. Metadata calls go through a
 * shared static URL that each public metadata method writes before touching MetaProxy, so that
 * field must be set first. The remaining helpers unwrap CRM property wrappers into plain CLR
 * values and map CRM attribute types to CLR types for building typed DataTables.
 */
namespace lanleRa.PelroTec.Crm
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Net;
    using System.ComponentModel;
    using lanleRa.PelroTec.Crm.CrmMetaDataService;
    using lanleRa.PelroTec.Crm.CrmSdk;
    using lanleRa.PelroTec.Crm.CrmSdk.Discovery;

    /// <summary>
    /// Holds process-wide static state, so every caller and every instance shares one CrmService,
    /// one discovery proxy, one Passport ticket and one credential object until a setter replaces
    /// them.
    /// </summary>
    public class HelperBase
    {
        /// <summary>
        /// Cached main service proxy, created on the first read of Proxy and reused afterwards.
        /// </summary>
        private static CrmService _proxy;

        /// <summary>
        /// Metadata endpoint URL read by MetaProxy; written by each metadata method from its
        /// MetaUrl argument just before the call.
        /// </summary>
        private static string _metaServiceUrl;

        /// <summary>
        /// Cached Passport ticket; null means the next read of PassPort performs a fresh logon.
        /// </summary>
        private static string _passport;

        private static MetadataService metaProxy = null;

        /// <summary>
        /// Cached discovery proxy; its URL and credentials are fixed at creation, so a later change
        /// of the authentication mode in Config has no effect on it.
        /// </summary>
        private static CrmDiscoveryService discoveryADProxy = null;

        private static ICredentials _credentials = null;

        /// <summary>
        /// Returns the shared CrmService, building it on first use. The constructed URL points at
        /// the configured server, but in Passport mode it is replaced by the service URL that
        /// discovery returns for the organization.
        /// </summary>
        public static CrmService Proxy
        {
            get
            {
                if (_proxy == null)
                {
                    CrmService proxy = new CrmService();
                    proxy.Url = "http://" + Config.Instance.ServerName + "/MSCRMServices/2007/CrmService.asmx";
                    // A timeout of -1 lets the underlying web request wait indefinitely, so
                    // long-running CRM operations are not cut off.
                    proxy.Timeout = -1;
                    proxy.Credentials = Credentials;

                    CrmSdk.CrmAuthenticationToken token = new CrmSdk.CrmAuthenticationToken();

                    if (Config.Instance.AuthenticationType == Config.AuthenticationTypes.SPLA)
                    {
                        RetrieveCrmTicketRequest request = new RetrieveCrmTicketRequest();
                        request.OrganizationName = Config.Instance.OrganizationName;
                        request.UserId = Config.Instance.Domain + "\\" + Config.Instance.UserName;
                        request.Password = Config.Instance.UserPasswd;
                        RetrieveCrmTicketResponse response = (RetrieveCrmTicketResponse)DiscoveryADProxy.Execute(request);

                        token.AuthenticationType = 2;
                        token.CrmTicket = response.CrmTicket;
                    }
                    else if (Config.Instance.AuthenticationType == Config.AuthenticationTypes.Passport)
                    {
                        RetrieveCrmTicketRequest request = new RetrieveCrmTicketRequest();
                        request.OrganizationName = Config.Instance.OrganizationName;
                        request.PassportTicket = PassPort;
                        RetrieveCrmTicketResponse response = (RetrieveCrmTicketResponse)DiscoveryADProxy.Execute(request);

                        token.AuthenticationType = 1;
                        token.CrmTicket = response.CrmTicket;
                        token.OrganizationName = response.OrganizationDetail.OrganizationName;
                        // The Passport response carries the real endpoint for the organization,
                        // which replaces the server-name URL set above.
                        proxy.Url = response.OrganizationDetail.CrmServiceUrl;
                    }

                    proxy.CrmAuthenticationTokenValue = token;
                    _proxy = proxy;
                    //This will fix the redirect due to NLB. NLB proably redirects on OrginizationName
                    _proxy.UnsafeAuthenticatedConnectionSharing = true;
                }

                
                // Runs on every read, not only on creation, so a later change to
                // Config.Instance.OrganizationName (as CreateEnableDuplicateDetection makes) is
                // stamped onto the existing token before the next call.
                _proxy.CrmAuthenticationTokenValue.OrganizationName = Config.Instance.OrganizationName;
               

                return _proxy;
            }

            // Assigning null forces the next read to rebuild the proxy and fetch a new ticket.
            set { _proxy = value; }
        }

        /// <summary>
        /// Builds a new MetadataService on every read, so each access in SPLA or Passport mode
        /// makes its own discovery round-trip for a fresh ticket. _metaServiceUrl must already hold
        /// the metadata endpoint; the public metadata methods set it before reading this property.
        /// </summary>
        public static MetadataService MetaProxy
        {
            get
            {
                metaProxy = new MetadataService();
                metaProxy.Credentials = Credentials;
                metaProxy.Url = _metaServiceUrl;
                //Check IF AD or passport
                CrmMetaDataService.CrmAuthenticationToken token = new CrmMetaDataService.CrmAuthenticationToken();
                // Set up front so AD-style tokens also carry the organization; Passport mode
                // overwrites it below with the name discovery returns.
                token.OrganizationName = Config.Instance.OrganizationName;

                if (Config.Instance.AuthenticationType == Config.AuthenticationTypes.SPLA)
                {
                    RetrieveCrmTicketRequest request = new RetrieveCrmTicketRequest();
                    request.OrganizationName = Config.Instance.OrganizationName;
                    request.UserId = Config.Instance.Domain + "\\" + Config.Instance.UserName;
                    request.Password = Config.Instance.UserPasswd;
                    RetrieveCrmTicketResponse response = (RetrieveCrmTicketResponse)DiscoveryADProxy.Execute(request);

                    token.AuthenticationType = 2;
                    token.CrmTicket = response.CrmTicket;
                }
                else if (Config.Instance.AuthenticationType == Config.AuthenticationTypes.Passport)
                {
                    RetrieveCrmTicketRequest request = new RetrieveCrmTicketRequest();
                    request.OrganizationName = Config.Instance.OrganizationName;
                    request.PassportTicket = PassPort;
                    RetrieveCrmTicketResponse response = (RetrieveCrmTicketResponse)DiscoveryADProxy.Execute(request);

                    token.AuthenticationType = 1;
                    token.CrmTicket = response.CrmTicket;
                    token.OrganizationName = response.OrganizationDetail.OrganizationName;
                }
                metaProxy.CrmAuthenticationTokenValue = token;

                return metaProxy;
            }

            set { metaProxy = value; }
        }

        public static CrmDiscoveryService DiscoveryADProxy
        {
            get
            {
                if (discoveryADProxy == null)
                {
                    discoveryADProxy = new CrmDiscoveryService();

                    // Passport mode uses the fixed online discovery endpoint and sets no network
                    // credentials, because authentication there is carried by tickets.
                    if (Config.Instance.AuthenticationType == Config.AuthenticationTypes.Passport)
                        discoveryADProxy.Url = "https://dev.crm.dynamics.com/MSCRMServices/2007/Passport/CrmDiscoveryService.asmx";
                    else
                    {
                        discoveryADProxy.Url = (Config.Instance.AuthenticationType == Config.AuthenticationTypes.SPLA ? "https://" : "http://") + Config.Instance.ServerName + "/MSCRMServices/2007/" + Config.Instance.AuthenticationType.ToString() + "/CrmDiscoveryService.asmx";
                        discoveryADProxy.Credentials = Credentials;
                    }
                }

                return discoveryADProxy;
            }

            set { discoveryADProxy = value; }
        }

        /// <summary>
        /// Logs on once per process, or again after the setter stores null, and caches the
        /// resulting ticket string. It first asks the discovery service for its policy, because
        /// LogonManager.Logon needs that policy together with the configured user name and
        /// password.
        /// </summary>
        public static string PassPort
        {
            get
            {
                if (_passport == null)
                {
                    RetrievePolicyRequest request = new RetrievePolicyRequest();
                    RetrievePolicyResponse response = (RetrievePolicyResponse)DiscoveryADProxy.Execute(request);
                    LogonManager manager = new LogonManager();

                    _passport = manager.Logon(Config.Instance.UserName, Config.Instance.UserPasswd, "crm.dynamics.com", response.Policy, "Production");
                }

                return _passport;
            }

            set { _passport = value; }
        }

        #region DataSchemas
        /// <summary>
        /// Defines the table filled by RetrieveOrganizations; the column names here are the keys
        /// that method writes, so a rename must change both places.
        /// </summary>
        private static System.Data.DataTable GetOrganizationSchema()
        {
            System.Data.DataTable tbl = new System.Data.DataTable("Organizations");

            tbl.Columns.Add("Organization", typeof(string));
            tbl.Columns.Add("Name", typeof(string));
            tbl.Columns.Add("Meta Url", typeof(string));
            tbl.Columns.Add("Serice Url", typeof(string));

            return tbl;
        }

        /// <summary>
        /// Single-column table of names with the same Name column used elsewhere in this class.
        /// </summary>
        private static System.Data.DataTable GetQuerySchema()
        {
            System.Data.DataTable tbl = new System.Data.DataTable("Queries");

            tbl.Columns.Add("Name", typeof(string));


            return tbl;
        }

        /// <summary>
        /// Shared by RetrieveOrganizationEntities and RetrieveOrganizationEntity; Number receives
        /// the entity's ObjectTypeCode.
        /// </summary>
        private static System.Data.DataTable GetOrganizationEntitiesSchema()
        {
            System.Data.DataTable tbl = new System.Data.DataTable("Entities");

            tbl.Columns.Add("Entity Name", typeof(string));
            tbl.Columns.Add("Display Name", typeof(string));
            tbl.Columns.Add("Number", typeof(int));

            return tbl;
        }

        /// <summary>
        /// Filled by RetrieveEntityAttributes; Type holds an AttributeType name, which
        /// GetSytemTypeFromCrmType can later turn into a CLR type.
        /// </summary>
        private static System.Data.DataTable GetEntityAttributesSchema()
        {
            System.Data.DataTable tbl = new System.Data.DataTable("Attributes");

            tbl.Columns.Add("Attribute", typeof(string));
            tbl.Columns.Add("Name", typeof(string));
            tbl.Columns.Add("Type", typeof(string));
            tbl.Columns.Add("EntityName", typeof(string));
            tbl.Columns.Add("Required", typeof(bool));

            return tbl;
        }
        #endregion
        #region RetrieveMetadata
        /// <summary>
        /// Lists every entity of the organization behind MetaUrl as rows of logical name, display
        /// name and type code, wrapped in a DataSet named Result. Only entity-level metadata is
        /// requested, which keeps the response small.
        /// </summary>
        public static System.Data.DataSet RetrieveOrganizationEntities(string MetaUrl)
        {
            System.Data.DataTable tbl = GetOrganizationEntitiesSchema();

            RetrieveAllEntitiesRequest request = new RetrieveAllEntitiesRequest();
            request.MetadataItems = MetadataItems.EntitiesOnly;

            // Stored in shared static state that MetaProxy reads, so this assignment must come
            // before the MetaProxy access below.
            _metaServiceUrl = MetaUrl;

            // On one specific workstation the host name in the URL is replaced with a fixed
            // address; on every other machine the URL is used unchanged.
            if (_metaServiceUrl.Contains("crmhost01.example") && System.Environment.GetEnvironmentVariable("COMPUTERNAME") == "DEVWORKSTATION01")
            {
                _metaServiceUrl = _metaServiceUrl.Replace("crmhost01.example", "192.168.6.8");
            }

            RetrieveAllEntitiesResponse response = (RetrieveAllEntitiesResponse)MetaProxy.Execute(request);

            foreach (CrmMetadata metadata in response.CrmMetadata)
            {
                EntityMetadata ent = (EntityMetadata)metadata;

                try
                {
                    DataRow row = tbl.NewRow();

                    row["Entity Name"] = ent.LogicalName.ToString().Trim();

                    try
                    {
                        // A missing label throws somewhere in this chain, and the logical name is
                        // then used so every row still has a display name.
                        row["Display Name"] = (ent.DisplayName.UserLocLabel.Label);
                    }
                    catch (Exception e)
                    {
                        row["Display Name"] = ent.LogicalName.ToString().Trim();
                    }

                    // If the type code is missing this throws, and the outer catch drops the
                    // entity from the table, so the result can hold fewer rows than the response.
                    row["Number"] = ent.ObjectTypeCode.Value;

                    tbl.Rows.Add(row);

                }
                catch (Exception e)
                {
                    
                }
                
            }

            DataSet ds = new DataSet("Result");

            // Sorting applies to DefaultView only; code reading tbl.Rows directly still sees the
            // order the server returned.
            tbl.DefaultView.Sort = tbl.Columns[0].ColumnName + " asc";

            ds.Tables.Add(tbl);

            return ds;
        }

        /// <summary>
        /// Same shape as RetrieveOrganizationEntities but for one named entity, with all its
        /// metadata items requested. The table has one row, or none if building the row threw.
        /// </summary>
        public static System.Data.DataSet RetrieveOrganizationEntity(string MetaUrl, string EntityName)
        {
            System.Data.DataTable tbl = GetOrganizationEntitiesSchema();

            RetrieveEntityRequest request = new RetrieveEntityRequest();            
            request.LogicalName = EntityName;
            request.EntityItems = EntityItems.All;

            _metaServiceUrl = MetaUrl;

            if (_metaServiceUrl.Contains("crmhost01.example") && System.Environment.GetEnvironmentVariable("COMPUTERNAME") == "DEVWORKSTATION01")
            {
                _metaServiceUrl = _metaServiceUrl.Replace("crmhost01.example", "192.168.6.8");
            }


            RetrieveEntityResponse response = (RetrieveEntityResponse)MetaProxy.Execute(request);
            
            try
            {
                DataRow row = tbl.NewRow();

                row["Entity Name"] = response.EntityMetadata.LogicalName.ToString().Trim();

                try
                {
                    row["Display Name"] = (response.EntityMetadata.DisplayName.UserLocLabel.Label);
                }
                catch (Exception e)
                {
                    row["Display Name"] = response.EntityMetadata.LogicalName.ToString().Trim();
                }

                row["Number"] = response.EntityMetadata.ObjectTypeCode.Value;

                tbl.Rows.Add(row);
            }
            catch (Exception e)
            {

            }            

            DataSet ds = new DataSet("Result");

            tbl.DefaultView.Sort = tbl.Columns[0].ColumnName + " asc";

            ds.Tables.Add(tbl);

            return ds;
        }

        /// <summary>
        /// Returns the readable, top-level attributes of an entity, one row each, with display
        /// name, type name, owning entity and whether the attribute is required.
        /// </summary>
        public static System.Data.DataSet RetrieveEntityAttributes(string MetaUrl, string entityName)
        {
            System.Data.DataTable tbl = GetEntityAttributesSchema();

            RetrieveEntityRequest request = new RetrieveEntityRequest();
            request.EntityItems = EntityItems.IncludeAttributes;
            request.LogicalName = entityName;

            _metaServiceUrl = MetaUrl;

            if (_metaServiceUrl.Contains("crmhost01.example") && System.Environment.GetEnvironmentVariable("COMPUTERNAME") == "DEVWORKSTATION01")
            {
                _metaServiceUrl = _metaServiceUrl.Replace("crmhost01.example", "192.168.6.8");
            }

            RetrieveEntityResponse response = (RetrieveEntityResponse)MetaProxy.Execute(request);

          
            foreach (AttributeMetadata attribute in response.EntityMetadata.Attributes)
            {
                // Skips attributes derived from another attribute (AttributeOf set), attributes
                // that cannot be read, and the Virtual, CalendarRules, State and Status types.
                if(attribute.AttributeOf == null
                    && attribute.ValidForRead.Value
                    && attribute.AttributeType.Value != AttributeType.Virtual
                    && attribute.AttributeType.Value != AttributeType.CalendarRules
                    && attribute.AttributeType.Value != AttributeType.State
                    && attribute.AttributeType.Value != AttributeType.Status)
                {
                    try
                    {
                        DataRow row = tbl.NewRow();

                        row["Attribute"] = attribute.LogicalName;

                        try
                        {
                            row["Name"] = (attribute.DisplayName.UserLocLabel.Label);
                        }
                        catch (Exception e)
                        {
                            row["Name"] = attribute.LogicalName.ToString().Trim();
                        }

                        // objecttypecode gets a descriptive type string instead of its attribute
                        // type; GetSytemTypeFromCrmType does not recognise it, so it later maps to
                        // String.
                        if (attribute.LogicalName.ToString().Trim() == "objecttypecode")
                        {
                            row["Type"] = "Entity Name Reference";
                        }
                        else
                        {
                            row["Type"] = attribute.AttributeType.Value.ToString();
                        }
                        
                        row["EntityName"] = entityName;

                        // Only the Required level counts as required; a null level or any other
                        // level, such as Recommended, stores false.
                        if (attribute.RequiredLevel != null && attribute.RequiredLevel.Value == AttributeRequiredLevel.Required)
                        {
                            row["Required"] = true;
                        }
                        else
                        {
                            row["Required"] = false;
                        }

                        tbl.Rows.Add(row);

                        // For customeraddress, the attribute whose display name is Parent is
                        // followed by two extra rows, account and contact, sharing its type.
                        // RetrieveLookupEntity returns these two names directly, since they are
                        // not real attributes on the server. The match uses the display name,
                        // which is the logical name whenever the label lookup failed.
                        if(entityName.Trim() == "customeraddress" && row["Name"].ToString().Trim() == "Parent")
                        {
                            row = tbl.NewRow();
                            row["Attribute"] = "account";
                            row["Name"] = "Account";
                            row["Type"] = attribute.AttributeType.Value.ToString();
                            row["EntityName"] = entityName;
                            row["Required"] = false;
                            tbl.Rows.Add(row);

                            row = tbl.NewRow();
                            row["Attribute"] = "contact";
                            row["Name"] = "Contact";
                            row["Type"] = attribute.AttributeType.Value.ToString();
                            row["EntityName"] = entityName;
                            row["Required"] = false;
                            tbl.Rows.Add(row);
                        }

                    }
                    catch (Exception e)
                    {

                    }

                    
                }   
            }

            DataSet ds = new DataSet("Result");

            // As above, only the default view is sorted by the Attribute column.
            tbl.DefaultView.Sort = tbl.Columns[0].ColumnName + " asc";

            ds.Tables.Add(tbl);

            return ds;
        }

        /// <summary>
        /// Asks the CRM service to translate a QueryExpression or other QueryBase into its FetchXML
        /// text, returning the XML string unchanged.
        /// </summary>
        public static string RetrieveFetchXml(QueryBase query)
        {
            
            QueryExpressionToFetchXmlRequest request = new QueryExpressionToFetchXmlRequest();

            request.Query = query;

            QueryExpressionToFetchXmlResponse response = (QueryExpressionToFetchXmlResponse)Proxy.Execute(request);

            return response.FetchXml;
        }


        /// <summary>
        /// Runs a FetchXML query through the main service and returns the raw result XML; parsing
        /// it is left to the caller.
        /// </summary>
        public static string RetrieveFetchXmlResults(string fetchXml)
        {
            ExecuteFetchRequest request = new ExecuteFetchRequest();

            request.FetchXml = fetchXml;

            ExecuteFetchResponse response = (ExecuteFetchResponse)Proxy.Execute(request);

            return response.FetchXmlResult;
        }

        

        /// <summary>
        /// Returns the name of the entity a lookup attribute points at, or an empty string when the
        /// attribute is not a Lookup, Customer or Owner attribute.
        /// </summary>
        public static string RetrieveLookupEntity(string MetaUrl, string entityName, string attribute)
        {
            // The synthetic account and contact rows added by RetrieveEntityAttributes have no
            // server metadata, so they resolve to their own names without a service call.
            if (entityName == "customeraddress")
            {
                if (attribute == "account" || attribute == "contact")
                {
                    return attribute;
                }
            }

            RetrieveAttributeRequest request = new RetrieveAttributeRequest();
            request.EntityLogicalName = entityName;
            request.LogicalName = attribute;

            // Written before MetaProxy is read, as in the other metadata methods.
            _metaServiceUrl = MetaUrl;

            if (_metaServiceUrl.Contains("crmhost01.example") && System.Environment.GetEnvironmentVariable("COMPUTERNAME") == "DEVWORKSTATION01")
            {
                _metaServiceUrl = _metaServiceUrl.Replace("crmhost01.example", "192.168.5.127");
            }

            RetrieveAttributeResponse response = (RetrieveAttributeResponse)MetaProxy.Execute(request);

            if (response.AttributeMetadata.AttributeType.Value == AttributeType.Lookup || response.AttributeMetadata.AttributeType.Value == AttributeType.Customer || response.AttributeMetadata.AttributeType.Value == AttributeType.Owner)
            {
                // Only the first target is returned; for an attribute that can point at several
                // entity types, the others are ignored.
                return ((LookupAttributeMetadata)response.AttributeMetadata).Targets[0];
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Lists the organizations the configured user can reach, with friendly name, unique name
        /// and both service URLs, in server order.
        /// </summary>
        public static System.Data.DataSet RetrieveOrganizations()
        {
            System.Data.DataTable tbl = GetOrganizationSchema();

            RetrieveOrganizationsRequest request = new RetrieveOrganizationsRequest();

            // SPLA puts the user and password in the request, Passport puts the Passport ticket;
            // other modes add neither and depend on the discovery proxy's network credentials.
            if (Config.Instance.AuthenticationType == Config.AuthenticationTypes.SPLA)
            {
                request.Password = Config.Instance.UserPasswd;
                request.UserId = Config.Instance.Domain + "\\" + Config.Instance.UserName;
            }
            else if (Config.Instance.AuthenticationType == Config.AuthenticationTypes.Passport)
            {
                request.PassportTicket = PassPort;
            }


            RetrieveOrganizationsResponse response = (RetrieveOrganizationsResponse)DiscoveryADProxy.Execute(request);

            foreach (OrganizationDetail org in response.OrganizationDetails)
            {
                DataRow row = tbl.NewRow();

                row["Name"] = org.FriendlyName.Trim();
                row["Organization"] = org.OrganizationName.Trim();
                row["Meta Url"] = org.CrmMetadataServiceUrl.Trim();
                row["Serice Url"] = org.CrmServiceUrl.Trim();

                tbl.Rows.Add(row);
            }

            DataSet ds = new DataSet("Result");

            ds.Tables.Add(tbl);

            return ds;
        
        }
        #endregion

        /// <summary>
        /// Turns on duplicate detection for an entity and replaces its key rule with one built from
        /// the given attribute names. The rule name joins mapName and entityName, so mapName "7"
        /// and entityName "account" give "Map 7 entity account". It returns true once every call
        /// succeeds; any service failure surfaces as an exception.
        /// </summary>
        public static bool CreateEnableDuplicateDetection(string MetaUrl, string orginization, string entityName, string[] keys, string mapName)
        {
            _metaServiceUrl = MetaUrl;

            if (_metaServiceUrl.Contains("crmhost01.example") && System.Environment.GetEnvironmentVariable("COMPUTERNAME") == "DEVWORKSTATION01")
            {
                _metaServiceUrl = _metaServiceUrl.Replace("crmhost01.example", "192.168.5.127");
            }

            // Changes the organization in the shared Config, so Proxy and MetaProxy stamp it onto
            // their tokens for this call and for every later call in the process.
            Config.Instance.OrganizationName = orginization;

            RetrieveEntityRequest request = new RetrieveEntityRequest();
            // Reading the unpublished form means the update below starts from the latest
            // customizations and does not overwrite pending changes with older published values.
            request.RetrieveAsIfPublished = true;
            request.LogicalName = entityName;
            request.EntityItems = EntityItems.All;
            RetrieveEntityResponse response = (RetrieveEntityResponse)MetaProxy.Execute(request);

            EntityMetadata ent = response.EntityMetadata;

            ent.DuplicateDetection = new CrmMetaDataService.CrmBoolean();
            ent.DuplicateDetection.Value = true;
            UpdateEntityRequest updateReq = new UpdateEntityRequest();
            updateReq.Entity = ent;

            UpdateEntityResponse updateResp = (UpdateEntityResponse)MetaProxy.Execute(updateReq);

            // The name doubles as the lookup key for old rules, so the same map and entity always
            // produce the same name.
            string ruleName = "Map " + mapName + " entity " + entityName;

            // Finds rules matching both the generated name and the base entity, so rules belonging
            // to other maps or entities are left alone.
            QueryByAttribute queryRules = new QueryByAttribute();
            queryRules.Attributes = new string[]{"name","baseentityname"};
            queryRules.EntityName = CrmSdk.EntityName.duplicaterule.ToString();
            queryRules.Values = new string [2]{ruleName, entityName};

            //Get all rules
            BusinessEntityCollection existingRules = Proxy.RetrieveMultiple(queryRules);

            //Delete existing
            foreach (duplicaterule rule in existingRules.BusinessEntities)
            {
                // Each match is deleted before the new rule is created, so running this again
                // replaces the rule instead of adding a second copy.
                TargetDeleteDuplicateRule delRule = new TargetDeleteDuplicateRule();
                delRule.EntityId = rule.duplicateruleid.Value;
                DeleteRequest deleteRequest = new DeleteRequest();
                deleteRequest.Target = delRule;

                Proxy.Execute(deleteRequest);
            }

            duplicaterule duplicaterule = new duplicaterule();
            duplicaterule.baseentityname = entityName;
            duplicaterule.matchingentityname = entityName;
            duplicaterule.name = ruleName;
            duplicaterule.description = "PelroTec Key Rule for map id "+ mapName;
            // One condition per key; all conditions go into the same rule, so duplicates are
            // matched on the combination of all keys.
            List<duplicaterulecondition> ruleConditions = new List<duplicaterulecondition>();

            foreach (string key in keys)
            {
                duplicaterulecondition condition = new duplicaterulecondition();
                // Assigned again below, and that later assignment stores the key, which is what
                // the condition finally carries.
                condition.baseattributename = entityName;
                //comparing for equality
                condition.operatorcode = new Picklist(0);
                //specifying attribute to compare to
                condition.baseattributename = key;
                //specifying the same attribute on matching entity to compare to,
                //same as base entity because we are comparing to rows
                //in same entity as base entity
                condition.matchingattributename = key; 
                ruleConditions.Add(condition);
            }

            {

                // A compound create sends the rule and its conditions in one request, so
                // conditions never exist without their parent rule.
                TargetCompoundDuplicateRule target = new TargetCompoundDuplicateRule();
                target.DuplicateRule = duplicaterule;
                target.DuplicateRuleConditions = ruleConditions.ToArray();

                CompoundCreateRequest req = new CompoundCreateRequest();
                req.Target = target;

                CompoundCreateResponse resp = (CompoundCreateResponse)Proxy.Execute(req);

                return true;

            }

        }

        #region Properties

        // This will cache the credentials and provide subsequent calls using cached creds.
        public static ICredentials Credentials
        {
            get
            {
                if (_credentials == null)
                {
                    // Built once from the configured user, password and domain. Proxy and the
                    // discovery proxy copy this reference when they are created, so replacing it
                    // through the setter reaches them only after they are rebuilt, whereas
                    // MetaProxy reads it on every access.
                    _credentials = new NetworkCredential(Config.Instance.UserName, Config.Instance.UserPasswd, Config.Instance.Domain);
                }
                return _credentials;
            }
            set { _credentials = value; }
        }

        #endregion
        //Methods

        public CrmSdk.Response Execute(CrmSdk.Request req)
        {
           // The instance methods forward to the shared static Proxy, so all instances use the
           // same connection, organization and token.
           return Proxy.Execute(req);
        }

        public Guid Create(lanleRa.PelroTec.Crm.CrmSdk.BusinessEntity entity)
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
        /// Unwraps a web-service DynamicEntity property into a plain value for a DataRow. Matching
        /// uses the exact runtime type, so a subclass of a listed property type falls to the
        /// default. The inner wrapper's Value is returned, for example a CrmMoneyProperty holding
        /// 12.5 yields the decimal 12.5.
        /// </summary>
        public static object GetDynamicPropertyValue(Property prop)
        {
            Type t = prop.GetType();

            object value = null;

            if (t == typeof(StringProperty))
            {
                value = ((StringProperty)prop).Value;
            }
            else if (t == typeof(CrmMoneyProperty))
            {
                value = ((CrmMoneyProperty)prop).Value.Value;
            }
            else if (t == typeof(CrmBooleanProperty))
            {
                value = ((CrmBooleanProperty)prop).Value.Value;
            }
            else if (t == typeof(CrmDateTimeProperty))
            {
                value = ((CrmDateTimeProperty)prop).Value.Value;
            }
            else if (t == typeof(PicklistProperty))
            {
                value = ((PicklistProperty)prop).Value.Value;
            }
            else if (t == typeof(CrmDecimalProperty))
            {
                value = ((CrmDecimalProperty)prop).Value.Value;
            }
            else if (t == typeof(CrmFloatProperty))
            {
                value = ((CrmFloatProperty)prop).Value.Value;
            }
            else if (t == typeof(CrmNumberProperty))
            {
               value = ((CrmNumberProperty)prop).Value.Value;
            }
            else if (t == typeof(KeyProperty))
            {
                value = ((KeyProperty)prop).Value.Value;
            }
            else if (t == typeof(UniqueIdentifierProperty))
            {
               value = ((UniqueIdentifierProperty)prop).Value.Value;
            }

            // An unknown type or a null inner value becomes DBNull.Value, which is what DataTable
            // columns expect for a missing value.
            if (value == null)
            {
                value = DBNull.Value;
            }

            return value;
        }

        /// <summary>
        /// Same unwrapping for the Microsoft.Crm.Sdk property classes, which are separate types
        /// from the web-service proxy classes above even though they share names, with the same
        /// DBNull.Value default.
        /// </summary>
        public static object GetDynamicPropertyValue(Microsoft.Crm.Sdk.Property prop)
        {
            Type t = prop.GetType();

            object value = null;

            if (t == typeof(Microsoft.Crm.Sdk.StringProperty))
            {
                value = ((Microsoft.Crm.Sdk.StringProperty)prop).Value;
            }
            else if (t == typeof(Microsoft.Crm.Sdk.CrmMoneyProperty))
            {
                value = ((Microsoft.Crm.Sdk.CrmMoneyProperty)prop).Value.Value;
            }
            else if (t == typeof(Microsoft.Crm.Sdk.CrmBooleanProperty))
            {
                value = ((Microsoft.Crm.Sdk.CrmBooleanProperty)prop).Value.Value;
            }
            else if (t == typeof(Microsoft.Crm.Sdk.CrmDateTimeProperty))
            {
                value = ((Microsoft.Crm.Sdk.CrmDateTimeProperty)prop).Value.Value;
            }
            else if (t == typeof(Microsoft.Crm.Sdk.PicklistProperty))
            {
                value = ((Microsoft.Crm.Sdk.PicklistProperty)prop).Value.Value;
            }
            else if (t == typeof(Microsoft.Crm.Sdk.CrmDecimalProperty))
            {
                value = ((Microsoft.Crm.Sdk.CrmDecimalProperty)prop).Value.Value;
            }
            else if (t == typeof(Microsoft.Crm.Sdk.CrmFloatProperty))
            {
                value = ((Microsoft.Crm.Sdk.CrmFloatProperty)prop).Value.Value;
            }
            else if (t == typeof(Microsoft.Crm.Sdk.CrmNumberProperty))
            {
                value = ((Microsoft.Crm.Sdk.CrmNumberProperty)prop).Value.Value;
            }
            else if (t == typeof(Microsoft.Crm.Sdk.KeyProperty))
            {
                value = ((Microsoft.Crm.Sdk.KeyProperty)prop).Value.Value;
            }
            else if (t == typeof(Microsoft.Crm.Sdk.UniqueIdentifierProperty))
            {
                value = ((Microsoft.Crm.Sdk.UniqueIdentifierProperty)prop).Value.Value;
            }

            if (value == null)
            {
                value = DBNull.Value;
            }

            return value;
        }
        /// <summary>
        /// Unwraps a bare CRM value type rather than a property. Unlike the methods above it
        /// matches with is, so subclasses are accepted, and an unrecognised or null argument
        /// returns a new plain object instead of null or DBNull.
        /// </summary>
        public static object GetDynamicValue(object prop)
        {
            object value = new object();

            if (prop is string)
            {
               return prop.ToString();
            }
            else if (prop is CrmMoney)
            {
                return ((CrmMoney)prop).Value;
            }
            else if (prop is CrmSdk.CrmBoolean)
            {
                return ((CrmSdk.CrmBoolean)prop).Value;
            }
            else if (prop is CrmDateTime)
            {
                return ((CrmDateTime)prop).Value;
            }
            else if (prop is Picklist)
            {
                return ((Picklist)prop).Value;
            }
            else if (prop is CrmDecimal)
            {
                return ((CrmDecimal)prop).Value;
            }
            else if (prop is CrmFloat)
            {
                return ((CrmFloat)prop).Value;
            }
            else if (prop is CrmSdk.CrmNumber)
            {
                return ((CrmSdk.CrmNumber)prop).Value;
            }
            else if (prop is Key)
            {
                return ((Key)prop).Value;
            }
            else if (prop is UniqueIdentifier)
            {
                return ((UniqueIdentifier)prop).Value;
            }

            return value;
        }

        /// <summary>
        /// Gives the CLR type that GetDynamicPropertyValue produces for each property class, for
        /// creating typed DataTable columns; for example PicklistProperty maps to Int32 and
        /// CrmFloatProperty to Double. Anything unlisted defaults to String.
        /// </summary>
        public static Type GetDynamicPropertyType(Property prop)
        {
            Type t = prop.GetType();

            if (t == typeof(StringProperty))
            {
                return Type.GetType("System.String");
            }
            else if (t == typeof(CrmMoneyProperty))
            {
                return Type.GetType("System.Decimal");
            }
            else if (t == typeof(CrmBooleanProperty))
            {
                return Type.GetType("System.Boolean");
            }
            else if (t == typeof(CrmDateTimeProperty))
            {
                return Type.GetType("System.DateTime");
            }
            else if (t == typeof(PicklistProperty))
            {
                return Type.GetType("System.Int32");
            }
            else if (t == typeof(CrmDecimalProperty))
            {
                return Type.GetType("System.Decimal");
            }
            else if (t == typeof(CrmFloatProperty))
            {
                return Type.GetType("System.Double");
            }
            else if (t == typeof(CrmNumberProperty))
            {
                return Type.GetType("System.Int32");
            }
            else if (t == typeof(KeyProperty))
            {
                return Type.GetType("System.Guid");
            }
            else if (t == typeof(UniqueIdentifierProperty))
            {
                return Type.GetType("System.Guid");
            }

            return Type.GetType("System.String");
        }

        /// <summary>
        /// Maps an AttributeType name, as stored in the Type column by RetrieveEntityAttributes, to
        /// a CLR type. The comparison is exact and case-sensitive against the enum names, so
        /// "Money" gives Decimal while "money", "Lookup" or "Entity Name Reference" fall through to
        /// String.
        /// </summary>
        public static Type GetSytemTypeFromCrmType(string Type)
        {
            if (Type == CrmMetaDataService.AttributeType.String.ToString())
            {
                return System.Type.GetType("System.String");
            }
            else if (Type == CrmMetaDataService.AttributeType.Memo.ToString())
            {
                return System.Type.GetType("System.String");
            }
            else if (Type == CrmMetaDataService.AttributeType.Money.ToString())
            {
                return System.Type.GetType("System.Decimal");
            }
            else if (Type == CrmMetaDataService.AttributeType.Boolean.ToString())
            {
                return System.Type.GetType("System.Boolean");
            }
            else if (Type == CrmMetaDataService.AttributeType.DateTime.ToString())
            {
                return System.Type.GetType("System.DateTime");
            }
            else if (Type == CrmMetaDataService.AttributeType.Picklist.ToString())
            {
                return System.Type.GetType("System.Int32");
            }
            else if (Type == CrmMetaDataService.AttributeType.Decimal.ToString())
            {
                return System.Type.GetType("System.Decimal");
            }            
            else if (Type == CrmMetaDataService.AttributeType.Float.ToString())
            {
                return System.Type.GetType("System.Double");
            }
            else if (Type == CrmMetaDataService.AttributeType.Integer.ToString())
            {
                return System.Type.GetType("System.Int32");
            }
            else if (Type == CrmMetaDataService.AttributeType.PrimaryKey.ToString())
            {
                return System.Type.GetType("System.Guid");
            }
            else if (Type == CrmMetaDataService.AttributeType.UniqueIdentifier.ToString())
            {
                return System.Type.GetType("System.Guid");
            }

            return System.Type.GetType("System.String");
        }
    }
}
