/*
 * Reads option-set choices, query results and change-tracking records from a CRM organization
 * service, and sets up the query designer and organization picker for the connector UI.
 * GetOptionSetValues builds label/value pairs from attribute metadata or from fixed lists, and
 * stores them in a keyed cache so later calls with the same key skip the service.
 * GetResultsFromQueryExpression turns query text into a QueryExpression and an empty schema table
 * through CrmQueryBuilderHelper. It then pulls every page with GetQueryResults and copies each
 * entity into that table, using GetCrmValue to flatten SDK wrapper types into plain values. Each
 * public method first sets the shared OrganizationName, so it stays set to the last organization
 * passed in after the call returns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Principal;

using DevExpress.XtraEditors;
using Microsoft.CSharp.RuntimeBinder;
using Microsoft.Crm.Sdk.Messages;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Discovery;
using Microsoft.Xrm.Sdk.Messages;
using Microsoft.Xrm.Sdk.Metadata;
using Microsoft.Xrm.Sdk.Query;

using lanleRa.PelroTec.Common;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Crm2011
{
    public partial class Helper : IDisposable
    {
        /// <summary>
        /// Retrieve a specified optionset for a entity/attribute
        /// </summary>
        /// <returns>List of Label/Value pairs of the Values from each Optionset</returns>
        public IList<KeyValuePair<String, int?>> GetOptionSetValues(String organization, String entity, String attribute)
        {
            // Set on the shared helper before any service or cache call; every public method here
            // does the same.
            OrganizationName = organization;
            // Cache key path, e.g. ("org1", "Entities", "account", "Options", "statecode"). A
            // later call with the same five parts returns the stored list without calling the
            // service, whichever branch built it.
            var cache = new List<string>
            {
                organization,
                "Entities",
                entity,
                "Options",
                attribute
            };
            // The list is built only when the key is missing, and whatever is built is cached
            // below, even when it is empty.
            if (!CachedItemExists(cache))
            {
                List<KeyValuePair<String, int?>> result = new List<KeyValuePair<String, int?>>();

                // Exact, case-sensitive comparison: only this literal entity name takes the fixed
                // component-type list in the else branch.
                if (entity != "Microsoft__Crm__Sdk__Messages__AddSolutionComponentRequest")
                {
                    // Matched exactly as spelled here; this attribute name takes the three-value
                    // enum list instead of a metadata lookup.
                    if (attribute != "PropogationOwnershipOptions")
                    {
                        // Composite names are split on "___", keeping the entity part before it
                        // and the attribute part after it. For example, an attribute of
                        // "contact___gendercode" is requested as "gendercode".
                        RetrieveAttributeRequest request = new RetrieveAttributeRequest
                        {
                            EntityLogicalName = entity.Contains("___") ? entity.Substring(0, entity.IndexOf("___")) : entity, //This is to fix the servlet when building the interface (Microsoft__Crm__Sdk__Messages__AddSolutionComponentRequest___Entities)
                            LogicalName = attribute.Contains("___") ? attribute.Substring(attribute.IndexOf("___") + 3) : attribute, //Stripping off the entity name and leaving only the attribute
                            RetrieveAsIfPublished = true
                        };

                        // The comparison is made on the lowered name, so "State" and "STATE" match
                        // too. Entities whose lowered name starts with "systemuser" are mapped to
                        // "isdisabled"; all other entities are mapped to "statecode".
                        if (request.LogicalName.ToLower() == "state")
                        {
                            if (entity.ToLower().StartsWith("systemuser"))
                            {
                                request.LogicalName = "isdisabled";
                            }
                            else
                            {
                                request.LogicalName = "statecode";
                            }
                        }

                        // For systemuser entities the status list is a single "Default Status
                        // Reason" entry with value -1. It is cached and returned at once, so no
                        // metadata request is sent.
                        if (request.LogicalName.ToLower() == "status")
                        {
                            if (entity.ToLower().StartsWith("systemuser"))
                            {
                                result.Add(new KeyValuePair<String, int?>("Default Status Reason", (int)-1));
                                CacheItem(cache, result);
                                return (IList<KeyValuePair<String, int?>>)GetCachedItem(cache);
                            }

                            request.LogicalName = "statuscode";
                        }

                        // Any exception from Execute or from reading labels is caught. The list
                        // gathered before the failure is returned without being cached, so a later
                        // call asks the service again.
                        try
                        {
                            // RetrieveAsIfPublished asks for metadata that includes unpublished
                            // customizations.
                            RetrieveAttributeResponse retrieveAttributeResponse = (RetrieveAttributeResponse)OrganizationProxy.Execute(request);

                            if (retrieveAttributeResponse != null)
                            {
                                // Only picklist, state, status and boolean metadata produce
                                // entries. Any other attribute type leaves the list empty.
                                if (retrieveAttributeResponse.AttributeMetadata is PicklistAttributeMetadata)
                                {
                                    PicklistAttributeMetadata picklistAttributeMetadata = (PicklistAttributeMetadata)retrieveAttributeResponse.AttributeMetadata;
                                    // Each pair is the option's user-localized label text and its
                                    // integer value, in the order the server returns the options.
                                    result.AddRange(picklistAttributeMetadata.OptionSet.Options.Select(optionSet => new KeyValuePair<String, int?>(optionSet.Label.UserLocalizedLabel.Label, optionSet.Value)));
                                }
                                else if (retrieveAttributeResponse.AttributeMetadata is StateAttributeMetadata)
                                {
                                    StateAttributeMetadata stateAttributeMetadata = (StateAttributeMetadata)retrieveAttributeResponse.AttributeMetadata;
                                    result.AddRange(stateAttributeMetadata.OptionSet.Options.Select(optionSet => new KeyValuePair<String, int?>(optionSet.Label.UserLocalizedLabel.Label, optionSet.Value)));
                                }
                                else if (retrieveAttributeResponse.AttributeMetadata is StatusAttributeMetadata)
                                {
                                    StatusAttributeMetadata statusAttributeMetadata = (StatusAttributeMetadata)retrieveAttributeResponse.AttributeMetadata;
                                    result.AddRange(statusAttributeMetadata.OptionSet.Options.Select(optionSet => new KeyValuePair<String, int?>(optionSet.Label.UserLocalizedLabel.Label, optionSet.Value)));
                                }
                                else if (retrieveAttributeResponse.AttributeMetadata is BooleanAttributeMetadata)
                                {
                                    BooleanAttributeMetadata booleanAttributeMetadata = (BooleanAttributeMetadata)retrieveAttributeResponse.AttributeMetadata;
                                    // Boolean attributes always give exactly two pairs, the true
                                    // option first and then the false option.
                                    result.Add(new KeyValuePair<String, int?>(booleanAttributeMetadata.OptionSet.TrueOption.Label.UserLocalizedLabel.Label, booleanAttributeMetadata.OptionSet.TrueOption.Value));
                                    result.Add(new KeyValuePair<String, int?>(booleanAttributeMetadata.OptionSet.FalseOption.Label.UserLocalizedLabel.Label, booleanAttributeMetadata.OptionSet.FalseOption.Value));
                                }
                            }
                        }
                        catch
                        {
                            return result;
                        }
                    }
                    else
                    {
                        // Names come from the enum member's ToString and values from its integer
                        // cast, so the pairs follow the enum definition.
                        result.Add(new KeyValuePair<String, int?>(PropagationOwnershipOptions.None.ToString(), (int)PropagationOwnershipOptions.None));
                        result.Add(new KeyValuePair<String, int?>(PropagationOwnershipOptions.Caller.ToString(), (int)PropagationOwnershipOptions.Caller));
                        result.Add(new KeyValuePair<String, int?>(PropagationOwnershipOptions.ListMemberOwner.ToString(), (int)PropagationOwnershipOptions.ListMemberOwner));
                    }
                }
                else
                {
                    //Fixed option set - hard coding
                    //Reference http://msdn.microsoft.com/en-us/library/microsoft.crm.sdk.messages.addsolutioncomponentrequest.addsolutioncomponentrequest.componenttype_properties.aspx
                    result.Add(new KeyValuePair<String, int?>("Entity", 1));
                    result.Add(new KeyValuePair<String, int?>("Attribute", 2));
                    result.Add(new KeyValuePair<String, int?>("Relationship", 3));
                    result.Add(new KeyValuePair<String, int?>("Attribute Picklist Value", 4));
                    result.Add(new KeyValuePair<String, int?>("Attribute Lookup Value", 5));
                    result.Add(new KeyValuePair<String, int?>("View Attribute", 6));
                    result.Add(new KeyValuePair<String, int?>("Localized Label", 7));
                    result.Add(new KeyValuePair<String, int?>("Relationsip Extra Condition", 8));
                    result.Add(new KeyValuePair<String, int?>("Option Set", 9));
                    result.Add(new KeyValuePair<String, int?>("Entity Relationship", 10));
                    result.Add(new KeyValuePair<String, int?>("Entity Relationship Role", 11));
                    result.Add(new KeyValuePair<String, int?>("Entity Relationship Relationships", 12));
                    result.Add(new KeyValuePair<String, int?>("Managed Property", 13));
                    // Values are not consecutive (13 is followed by 20), so consumers must match
                    // on each pair's Value and never on its position in the list.
                    result.Add(new KeyValuePair<String, int?>("Role", 20));
                    result.Add(new KeyValuePair<String, int?>("Role Privilege", 21));
                    result.Add(new KeyValuePair<String, int?>("Display String", 22));
                    result.Add(new KeyValuePair<String, int?>("Display String Map", 23));
                    result.Add(new KeyValuePair<String, int?>("Form", 24));
                    result.Add(new KeyValuePair<String, int?>("Organization", 25));
                    result.Add(new KeyValuePair<String, int?>("Saved Query", 26));
                    result.Add(new KeyValuePair<String, int?>("Workflow", 29));
                    result.Add(new KeyValuePair<String, int?>("Report", 31));
                    result.Add(new KeyValuePair<String, int?>("Report Entity", 32));
                    result.Add(new KeyValuePair<String, int?>("Report Category", 33));
                    result.Add(new KeyValuePair<String, int?>("Report Visibility", 34));
                    result.Add(new KeyValuePair<String, int?>("Attachment", 35));
                    result.Add(new KeyValuePair<String, int?>("Email Template", 36));
                    result.Add(new KeyValuePair<String, int?>("Contract Template", 37));
                    result.Add(new KeyValuePair<String, int?>("KB Article Template", 38));
                    result.Add(new KeyValuePair<String, int?>("Mail Merge Templete", 39));
                    result.Add(new KeyValuePair<String, int?>("Duplicate Rule", 44));
                    result.Add(new KeyValuePair<String, int?>("Duplicate Rule Condition", 45));
                    result.Add(new KeyValuePair<String, int?>("Entity Map", 46));
                    result.Add(new KeyValuePair<String, int?>("Attribute Map", 47));
                    result.Add(new KeyValuePair<String, int?>("Ribbon Command", 48));
                    result.Add(new KeyValuePair<String, int?>("Ribbon Context Group", 49));
                    result.Add(new KeyValuePair<String, int?>("Ribbon Customization", 50));
                    result.Add(new KeyValuePair<String, int?>("Ribbon Rule", 52));
                    result.Add(new KeyValuePair<String, int?>("Ribbon Tab To Command Map", 53));
                    result.Add(new KeyValuePair<String, int?>("Ribbon Diff", 55));
                    result.Add(new KeyValuePair<String, int?>("Saved Query Visualization", 59));
                    result.Add(new KeyValuePair<String, int?>("System Form", 60));
                    result.Add(new KeyValuePair<String, int?>("Web Resource", 61));
                    result.Add(new KeyValuePair<String, int?>("Site Map", 62));
                    result.Add(new KeyValuePair<String, int?>("Connection Role", 63));
                    result.Add(new KeyValuePair<String, int?>("Field Security Profile", 70));
                    result.Add(new KeyValuePair<String, int?>("Field Permission", 71));
                    result.Add(new KeyValuePair<String, int?>("Plugin Type", 90));
                    result.Add(new KeyValuePair<String, int?>("Plugin Assembly", 91));
                    result.Add(new KeyValuePair<String, int?>("SDK Message Processing Step", 92));
                    result.Add(new KeyValuePair<String, int?>("SDK Message Processing Step Image", 93));
                    result.Add(new KeyValuePair<String, int?>("Service Endpoint", 95));
                }

                // Stored under the key built above, so the next call with the same organization,
                // entity and attribute finds it in the cache.
                CacheItem(cache, result);
            }

            // Both the fresh path and the cached path return what GetCachedItem yields, cast to
            // the list type that was stored.
            return (IList<KeyValuePair<String, int?>>)GetCachedItem(cache);
        } //GetOptionSetValues

        /// <summary>
        /// Matches the RemoteCertificateValidationCallback shape. It accepts a server certificate
        /// only when the SSL policy check reported no errors at all.
        /// </summary>
        private bool MyCertificateValidation(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors sslpolicyerrors)
        {
            return sslpolicyerrors == System.Net.Security.SslPolicyErrors.None;
        }

        /// <summary>
        /// Sets up the query designer in a fixed order. Metadata is loaded while the designer is
        /// offline with no provider, so the container is filled only from the organization's entity
        /// table. Only then does the designer switch back online with an event-driven provider.
        /// </summary>
        public void SetQueryBuilder(string organizationName, lanleRa.PelroTec.Engine.QueryBuilder.QueryBuilder queryBuilder)
        {
            this.OrganizationName = organizationName;

            queryBuilder.SyntaxProvider = new lanleRa.PelroTec.Engine.QueryBuilder.MSSQLSyntaxProvider();
            queryBuilder.UseAltNames = true;
            queryBuilder.OfflineMode = true;
            queryBuilder.QuoteAllIdentifiers = false;
            queryBuilder.MetadataProvider = null;

            // BeginUpdate/EndUpdate bracket the bulk fill. The finally block ensures EndUpdate
            // runs even if fetching entities or filling the container throws.
            queryBuilder.MetadataContainer.BeginUpdate(); //Populate Entity\Attribute Metadata offline
            try
            {
                DataTable entities = this.GetEntitiesDataTable(organizationName);
                CrmQueryBuilderHelper.FillMetaDataContainer(queryBuilder.MetadataContainer, entities);
            }
            finally
            {
                queryBuilder.MetadataContainer.EndUpdate();
            }
            // Switched back only after the container is complete. The exception from a failed fill
            // leaves the method before this point, so the designer stays offline with a null
            // provider.
            queryBuilder.OfflineMode = false;
            queryBuilder.MetadataProvider = new lanleRa.PelroTec.Engine.QueryBuilder.EventMetadataProvider();

            queryBuilder.UnionNavBarVisible = false;
            // Zero widths collapse the aggregate, grouping and sort columns of the criteria list.
            // Together with AllowSelectTop = false, this keeps the designer to plain selections
            // and filters.
            queryBuilder.CriteriaListOptions.AggregateColumnWidth = 0;
            queryBuilder.CriteriaListOptions.GroupingColumnWidth = 0;
            queryBuilder.CriteriaListOptions.GroupingTypeColumnWidth = 0;
            queryBuilder.CriteriaListOptions.SortOrderColumnWidth = 0;
            queryBuilder.CriteriaListOptions.SortTypeColumnWidth = 0;
            queryBuilder.AllowSelectTop = false;

            // Each call adds another subscription. Calling SetQueryBuilder twice on the same
            // designer runs the handler twice per menu.
            queryBuilder.ValidateContextMenu += new lanleRa.PelroTec.Engine.QueryBuilder.PopupMenuEventHandler(this.QueryBuilderValidateContextMenu);
        }

        /// <summary>
        /// Hides context-menu entries by fixed position: entry 0 for grid cell editors in a
        /// criteria row, and entries 1 and 2 for the diagram pane of a union subquery. It depends
        /// on the menu keeping that item order, and indexing throws if the menu has fewer entries.
        /// </summary>
        void QueryBuilderValidateContextMenu(System.Windows.Forms.Control control, lanleRa.PelroTec.Engine.QueryBuilder.ControlOwner owner, System.Windows.Forms.ContextMenu menu)
        {
            if ((control is System.Windows.Forms.DataGridViewTextBoxEditingControl || control is System.Windows.Forms.DataGridViewComboBoxEditingControl) && owner is lanleRa.PelroTec.Engine.QueryBuilder.CriteriaItem)
            {
                menu.MenuItems[0].Visible = false;
            }
            else if (control is lanleRa.PelroTec.Engine.QueryBuilder.DiagramPane && owner is lanleRa.PelroTec.Engine.QueryBuilder.UnionSubQuery)
            {
                menu.MenuItems[1].Visible = false;
                menu.MenuItems[2].Visible = false;
            }
        }

        /// <summary>
        /// given a queryexpression, go get the data
        /// </summary>
        public DataTable GetResultsFromQueryExpression(String organization, String query, bool returnOptionStrings)
        {
            OrganizationName = organization;
            // The helper is given the service URL from GetServiceUrl and parses the query text
            // into its QueryExpression.
            var qbh = new CrmQueryBuilderHelper(organization, query, GetServiceUrl(organization), this);
            // The schema table's columns decide which entity attributes are copied. Attributes
            // with no matching column name are ignored when filling.
            DataTable dt = qbh.GetSchema();

            // Fetches every page before any row is written, so the whole result set is held in
            // memory at once.
            EntityCollection response = GetQueryResults(organization, qbh.QueryExpression);

            
            dt = FillDataTableFromRetrieveMultipleResponse(response, dt, returnOptionStrings);

            // Falls back to "CrmData" only when the schema left the table name empty.
            if (String.IsNullOrEmpty(dt.TableName))
                dt.TableName = "CrmData";

            // Reached only when the fetch and fill succeed; an exception earlier leaves the helper
            // uncleared.
            qbh.ClearQueryBuilder();
            return dt;
        } //GetResultsFromQueryExpression

        /// <summary>
        /// Accepts a query expression and will return all possible records (all pages)
        /// </summary>
        /// <param name="organization"></param>
        /// <param name="query"></param>
        /// <returns></returns>
        public EntityCollection GetQueryResults(String organization, QueryExpression query)
        {
            // Accumulates the entities of every page. MoreRecords and the paging cookie on this
            // collection are never set.
            EntityCollection originalEntityCollection = new EntityCollection(); //add everything to this so we have the full list 
            
            OrganizationName = organization;

            // Placeholder only. On the first pass i == 1 short-circuits the cookie lookup, so its
            // empty collection is never read.
            RetrieveMultipleResponse response = new RetrieveMultipleResponse();
            var i = 1;

            // Replaces the PageInfo of the caller's query object, which still carries the last
            // page's settings after return.
            query.PageInfo = new PagingInfo();
            query.PageInfo.ReturnTotalRecordCount = false;

            do
            {
                // Traced: pass 1 sends page 1 with a null cookie and i becomes 2; pass 2 sends
                // page 2 with the cookie from page 1. This repeats until the server reports no
                // more records, 5000 records per page at most.
                query.PageInfo.Count = 5000;
                query.PageInfo.PagingCookie = (i == 1) ? null : response.EntityCollection.PagingCookie;
                query.PageInfo.PageNumber = i++;

                RetrieveMultipleRequest request = new RetrieveMultipleRequest();
                request.Query = query;

                // Any service exception leaves the loop and the method, and the pages gathered so
                // far are discarded.
                response = (RetrieveMultipleResponse)OrganizationProxy.Execute(request);
                originalEntityCollection.Entities.AddRange(response.EntityCollection.Entities);

            } while (response.EntityCollection.MoreRecords);

            return originalEntityCollection;
        }

        private DataTable FillDataTableFromRetrieveMultipleResponse(EntityCollection response, DataTable dt, bool optionSetStrings)
        {

            // One DataRow per entity, with cells looked up by the schema's column names in the
            // entity's attribute collection.
            foreach (Entity row in response.Entities)
            {
                try
                {
                    DataRow dr = dt.NewRow();
                    foreach (DataColumn col in dt.Columns)
                    {
                        try
                        {
                            try
                            {
                                object value;
                                // A missing attribute leaves value null, so the cell is set to
                                // null rather than throwing.
                                row.Attributes.TryGetValue(col.ColumnName, out value);
                                if (value != null)
                                {
                                    // Non-null values are flattened by GetCrmValue, for example an
                                    // OptionSetValue to its number or its label.
                                    dr[col.ColumnName] = GetCrmValue(value, row, col.ColumnName, optionSetStrings);
                                }
                                else
                                {
                                    dr[col.ColumnName] = null;
                                }
                            }
                            catch
                            {
                                // Fallback reached only when the first attempt throws. It reads
                                // through the indexer, and a failure there is caught and ignored
                                // by the outer catch, leaving the cell unset.
                                dr[col.ColumnName] = GetCrmValue(row.Attributes[col.ColumnName], row, col.ColumnName, optionSetStrings);
                            }
                        }
                        catch
                        {
                        }
                    }
                    // If building or adding the row throws, the outer catch drops this entity and
                    // carries on with the next one.
                    dt.Rows.Add(dr);
                }
                catch
                {
                }
            }

            // Runs only after every row is filled, because cell lookup above depends on columns
            // still carrying the CRM attribute names.
            RoutineHelper.ReplaceInvalidColumnName(dt);

            return dt;
        } //FillDataTableFromRetrieveMultipleResponse

        public Object GetCrmValue(Object value, Entity entity, String colName, bool optionSetStrings)
        {
            // Values whose string form matches no case are returned unchanged, e.g. strings,
            // numbers, dates or Guids.
            Object parsedValue = value;

            // Dispatch is on the text of value.ToString(), so a null value throws here.
            // FillDataTableFromRetrieveMultipleResponse only passes nulls in its fallback path.
            switch (value.ToString())
            {
                case ("Microsoft.Xrm.Sdk.AliasedValue"):
                    AliasedValue aliasedValue = value as AliasedValue;
                    if (aliasedValue != null)
                    {
                        parsedValue = aliasedValue.Value;
                    }
                    else
                    {
                        parsedValue = String.Empty;
                    }
                    break;
                
                case ("Microsoft.Xrm.Sdk.OptionSetValue"):
                    // With labels requested, the formatted value the server returned for this
                    // column is used instead of the number.
                    if (optionSetStrings)
                    {
                        String str;
                        try
                        {
                            // Returns straight away, skipping the recursion check below. If the
                            // entity has no formatted value for colName, TryGetValue leaves str
                            // null and null is returned.
                            entity.FormattedValues.TryGetValue(colName, out str);
                            return str;
                        }
                        catch
                        {
                            // Reached only if the lookup throws, and it then falls back to the
                            // numeric string, e.g. option value 3 becomes "3".
                            OptionSetValue option = value as OptionSetValue;
                            int optionValue;
                            if (option != null)
                            {
                                optionValue = option.Value;
                                parsedValue = optionValue.ToString();
                            }
                            else
                            {
                                parsedValue = String.Empty;
                            }
                        }
                    }
                    else
                    {
                        // Without labels the option's integer is returned as a string, e.g.
                        // 100000001 becomes "100000001".
                        OptionSetValue optionSetValue = value as OptionSetValue;
                        if (optionSetValue != null)
                        {
                            parsedValue = optionSetValue.Value.ToString();
                        }
                        else
                        {
                            parsedValue = String.Empty;
                        }
                    }
                    break;
                
                case ("Microsoft.Xrm.Sdk.EntityReference"):
                    EntityReference reference = value as EntityReference;
                    if (reference != null)
                    {
                        // Only the referenced record's Guid is kept, as a string; its logical name
                        // and display name are dropped.
                        parsedValue = reference.Id.ToString();
                    }
                    else
                    {
                        parsedValue = String.Empty;
                    }
                    break;
                
                case ("Microsoft.Xrm.Sdk.Money"):
                    Money money = value as Money;
                    if (money != null)
                    {
                        // decimal.ToString uses the current culture, so the decimal separator
                        // depends on the machine running the connector.
                        parsedValue = money.Value.ToString();
                    }
                    else
                    {
                        parsedValue = String.Empty;
                    }
                    break;

                case("Microsoft.Xrm.Sdk.BooleanManagedProperty"):
                    BooleanManagedProperty property = value as BooleanManagedProperty;
                    if (property != null)
                    {
                        // Yields "True" or "False" from the property's Value.
                        parsedValue = property.Value.ToString();
                    }
                    else
                    {
                        parsedValue = String.Empty;
                    }
                    break;
            }

            // Unwraps nested wrappers. For an AliasedValue holding an EntityReference, the first
            // pass returns the EntityReference and this call turns it into its Guid string.
            if (parsedValue.ToString() == "Microsoft.Xrm.Sdk.AliasedValue" ||
                parsedValue.ToString() == "Microsoft.Xrm.Sdk.OptionSetValue" ||
                parsedValue.ToString() == "Microsoft.Xrm.Sdk.EntityReference" ||
                parsedValue.ToString() == "Microsoft.Xrm.Sdk.Money" ||
                parsedValue.ToString() == "Microsoft.Xrm.Sdk.BooleanManagedProperty")
            {
                parsedValue = GetCrmValue(parsedValue, entity, colName, optionSetStrings);
            }

            return parsedValue;
        }

        /// <summary>
        /// Context-free variant for callers with no entity at hand. Option sets always come back as
        /// numeric strings because formatted labels need the entity's FormattedValues.
        /// </summary>
        public Object GetCrmValue(Object value)
        {
            Object parsedValue = value;

            // Same string-based dispatch as the overload above; a null value throws.
            switch (value.ToString())
            {
                case ("Microsoft.Xrm.Sdk.AliasedValue"):
                    AliasedValue aliasedValue = value as AliasedValue;
                    if (aliasedValue != null)
                    {
                        parsedValue = aliasedValue.Value;
                    }
                    else
                    {
                        parsedValue = String.Empty;
                    }
                    break;

                case ("Microsoft.Xrm.Sdk.OptionSetValue"):
                    OptionSetValue optionSetValue = value as OptionSetValue;
                    if (optionSetValue != null)
                    {
                        // The option's integer, e.g. 2 becomes "2".
                        parsedValue = optionSetValue.Value.ToString();
                    }
                    else
                    {
                        parsedValue = String.Empty;
                    }
                    break;

                case ("Microsoft.Xrm.Sdk.EntityReference"):
                    EntityReference reference = value as EntityReference;
                    if (reference != null)
                    {
                        parsedValue = reference.Id.ToString();
                    }
                    else
                    {
                        parsedValue = String.Empty;
                    }
                    break;

                case ("Microsoft.Xrm.Sdk.Money"):
                    Money money = value as Money;
                    if (money != null)
                    {
                        parsedValue = money.Value.ToString();
                    }
                    else
                    {
                        parsedValue = String.Empty;
                    }
                    break;

                case ("Microsoft.Xrm.Sdk.BooleanManagedProperty"):
                    BooleanManagedProperty property = value as BooleanManagedProperty;
                    if (property != null)
                    {
                        parsedValue = property.Value.ToString();
                    }
                    else
                    {
                        parsedValue = String.Empty;
                    }
                    break;
            }

            if (parsedValue.ToString() == "Microsoft.Xrm.Sdk.AliasedValue" ||
                parsedValue.ToString() == "Microsoft.Xrm.Sdk.OptionSetValue" ||
                parsedValue.ToString() == "Microsoft.Xrm.Sdk.EntityReference" ||
                parsedValue.ToString() == "Microsoft.Xrm.Sdk.Money" ||
                parsedValue.ToString() == "Microsoft.Xrm.Sdk.BooleanManagedProperty")
            {
                // Recurses while the result still prints as one of the five wrapper type names,
                // e.g. an aliased Money value becomes its decimal string.
                parsedValue = GetCrmValue(parsedValue);
            }

            return parsedValue;
        }



        /// <summary>
        /// This is being used only to return a schema for a query expression
        /// </summary>
        /// <param name="organization"></param>
        /// <param name="query"></param>
        /// <returns></returns>
        public DataTable GetSchema(String organization, String query)
        {
            OrganizationName = organization;
            // The service URL comes from CurrentConfig.OrganizationUri here, not from
            // GetServiceUrl. Only the column layout is built and no records are fetched.
            var qbh = new CrmQueryBuilderHelper(organization, query, CurrentConfig.OrganizationUri.ToString(), this);
            return qbh.GetSchema();
        }

        /// <summary>
        /// executes crm process change updates to indicate that a request has processed
        /// </summary>
        /// <param name="trackTable"></param>
        /// <param name="keyField"></param>
        /// <param name="keyValue"></param>
        /// <param name="isSuccessful"></param>
        /// <returns></returns>
        /// <remarks>No error catching here. This will allow the appropriate code to try\catch appropriately</remarks>
        public void ExecuteCrmChangeUpdate(String trackTable, String keyField, String keyValue, bool isSuccessful, string organizationName)
        {
            OrganizationName = organizationName;

            QueryExpression query = new QueryExpression(trackTable);
            // Trackers whose name starts with "eones_" (case-sensitive) use the
            // LANLERA_CHANGE_DATASOURCE_PROCESSED column, and all other trackers use
            // "new_processed".
            query.ColumnSet.AddColumns(keyField, (trackTable.StartsWith("eones_") ? LANLERA_CHANGE_DATASOURCE_PROCESSED : "new_processed"));
            // Zero matches send no update. Several records with the same key value are all
            // updated.
            query.Criteria.AddCondition(new ConditionExpression(keyField, ConditionOperator.Equal, keyValue));

            RetrieveMultipleRequest fetch = new RetrieveMultipleRequest();
            fetch.Query = query;

            // Only the first page of matches is read. Each match is then saved with its own
            // UpdateRequest, one round trip per record.
            foreach (Entity item in ((RetrieveMultipleResponse)this.OrganizationProxy.Execute(fetch)).EntityCollection.Entities)
            {
                // The fetched entity is reused as the update target, so it sends its key column
                // and the processed flag back with the new value.
                item[(trackTable.StartsWith("eones_") ? LANLERA_CHANGE_DATASOURCE_PROCESSED : "new_processed")] = isSuccessful;
                UpdateRequest update = new UpdateRequest();
                update.Target = item;
                this.OrganizationProxy.Execute(update);
            }
        } //ExecuteCrmChangeUpdate       

        /// <summary>
        /// populates organization dropdown rendered to end user, appropriately hits the organization service for the user
        /// that is querying online
        /// </summary>
        /// <param name="combo">the initial combo - output.combo</param>
        public void FillOrganizationDropDown(LookUpEdit combo)
        {
            // The returned table must contain Organization, DisplayName and ServiceUrl columns,
            // because the bindings and columns below refer to them by name.
            DataTable organizations = this.GetOrganizationsDataTable();
            // The data source is cleared before the value and display members change, so the old
            // table is never bound with the new member names.
            combo.Properties.DataSource = null;
            combo.Properties.ValueMember = "Organization";
            combo.Properties.DisplayMember = "DisplayName";
            combo.Properties.DataSource = organizations;
            combo.Properties.Columns.Clear();
            // Only the display name is visible. Organization is the selected value and ServiceUrl
            // stays in the row as a hidden column.
            combo.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("DisplayName") { Caption = "Organization" });
            combo.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Organization") { Visible = false});
            combo.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ServiceUrl") { Visible = false });
        } 
    }
}
