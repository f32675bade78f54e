/*
 * Lists server organizations, record types, fields, languages and relationships as DataTables or
 * lists for editors, converts incoming column values into the server's typed field values, and
 * writes changes back to matching records. Each metadata method asks a companion method for the
 * server data, copies one row per item into a table built by SchemaHelper, falls back to the
 * logical name when a localized label is missing, and sorts by display name. Methods that talk to
 * the server set OrganizationName before using OrganizationProxy. A typical write path converts
 * values with CheckCrmColumnType, resolves lookups with LookupCrmEntityId, fetches targets with
 * GetCurrentRecords, then calls UpdateEntities or DeleteEntities.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Client;
using Microsoft.Xrm.Sdk.Discovery;
using Microsoft.Xrm.Sdk.Messages;
using Microsoft.Xrm.Sdk.Metadata;
using Microsoft.Xrm.Sdk.Query;
using lanleRa.PelroTec.Engine;
using System.Data;
using System.Web.Services.Protocols;
using System.Globalization;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Controls;
using System.ComponentModel;
using DevExpress.XtraEditors;
using Microsoft.Crm.Sdk.Messages;
using CrmSdk;

namespace lanleRa.PelroTec.Connectors.Crm2011
{
    public partial class Helper : IDisposable
    {
        /// <summary>
        /// Binds the organization table to a lookup editor that stores the unique name and shows
        /// only the friendly name; ServiceUrl is kept as a hidden column so callers can still read
        /// it from the selected row.
        /// </summary>
        public void FillOrganizationDropDown(RepositoryItemLookUpEdit combo)
        {
            DataTable table = this.GetOrganizationsDataTable();
            // The data source is cleared first so the new value and display members are not
            // applied to the previous table.
            combo.DataSource = null;
            combo.ValueMember = "Organization";
            combo.DisplayMember = "DisplayName";
            combo.DataSource = table;
            combo.Columns.Clear();
            combo.Columns.Add(new LookUpColumnInfo("DisplayName") { Caption = "Organization" });
            combo.Columns.Add(new LookUpColumnInfo("Organization") { Visible = false });
            combo.Columns.Add(new LookUpColumnInfo("ServiceUrl") { Visible = false });
        }

        /// <summary>
        /// Builds one row per discovered organization with its unique name, friendly name and the
        /// URLs of its organization and data service endpoints.
        /// </summary>
        public DataTable GetOrganizationsDataTable()
        {
            OrganizationDetailCollection orgs = this.GetOrganizations();
            DataTable tabOrgs = SchemaHelper.GetOrganizationTable();

            foreach (OrganizationDetail detail in orgs)
            {
                DataRow r = tabOrgs.NewRow();
                r["Organization"] = detail.UniqueName;
                r["DisplayName"] = detail.FriendlyName;
                r["ServiceUrl"] = this.GetEndPointUrl(detail, EndpointType.OrganizationService);
                r["MetaUrl"] = this.GetEndPointUrl(detail, EndpointType.OrganizationDataService);
                tabOrgs.Rows.Add(r);
            }

            tabOrgs.SortDataTable("DisplayName");

            return tabOrgs;
        }

        /// <summary>
        /// Builds one row per record type with its logical name, label and object type code.
        /// </summary>
        public DataTable GetEntitiesDataTable(string organization)
        {
            DataTable tabEntities = SchemaHelper.GetEntitiesTable();

            foreach (EntityMetadata item in this.GetEntities(organization).EntityMetadata)
            {
                DataRow r = tabEntities.NewRow();
                r["Entity"] = item.LogicalName;
                // When the record type has no localized label, the label lookup throws and the row
                // shows the logical name instead.
                try
                {
                    r["DisplayName"] = item.DisplayName.UserLocalizedLabel.Label;
                }
                catch
                {
                    r["DisplayName"] = item.LogicalName;
                }
                r["Number"] = item.ObjectTypeCode.Value;
                tabEntities.Rows.Add(r);
            }

            tabEntities.SortDataTable("DisplayName");

            return tabEntities;
        }

        /// <summary>
        /// Builds one row per field of a record type with its name, label, type name and whether it
        /// is application required; a field whose row throws while being filled is left out of the
        /// table.
        /// </summary>
        public DataTable GetAttributesDataTable(string organization, string entity)
        {
            EntityMetadata metaData = this.GetEntity(organization, entity, false).EntityMetadata;

            DataTable tabAttributes = SchemaHelper.GetAttributesTable();

            foreach (AttributeMetadata item in this.GetEntityAttributes(organization, entity))
            {
                try
                {
                    DataRow r = tabAttributes.NewRow();
                    r["Attribute"] = item.LogicalName;
                    try
                    {
                        r["DisplayName"] = item.DisplayName.UserLocalizedLabel.Label;
                    }
                    catch
                    {
                        r["DisplayName"] = item.LogicalName;
                    }
                    r["Type"] = this.GetAttributeTypeString(metaData, item);
                    r["Entity"] = entity;
                    // Only ApplicationRequired counts as required, so system-required or
                    // recommended fields are stored as false.
                    r["Required"] = item.RequiredLevel.Value == AttributeRequiredLevel.ApplicationRequired;

                    tabAttributes.Rows.Add(r);
                }
                catch (Exception)
                {
                }
            }

            tabAttributes.SortDataTable("DisplayName");

            return tabAttributes;
        }


        /// <summary>
        /// Returns the URL stored for the given endpoint type on an organization.
        /// </summary>
        public string GetEndPointUrl(OrganizationDetail detail, EndpointType type)
        {
            string functionalUrl = string.Empty;
            // TryGetValue always assigns its out argument, so the empty-string start value is
            // replaced by whatever the collection yields, including for a missing endpoint type.
            detail.Endpoints.TryGetValue(type, out functionalUrl);
            return functionalUrl;
        }

        /// <summary>
        /// Returns the named field as string metadata, or null when no field has that name (First
        /// throws and is caught) or when the field is not a string field (the as cast fails).
        /// </summary>
        public StringAttributeMetadata GetPrimaryAttribute(EntityMetadata entity, string attributeName)
        {
            try
            {
                return
                            entity.Attributes.Where(x => x.LogicalName == attributeName).First()
                                as StringAttributeMetadata;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Gives the field type as its enum name, for example "Picklist" or "Lookup";
        /// CheckCrmColumnType compares against these same names. The record type argument is not
        /// read.
        /// </summary>
        public string GetAttributeTypeString(EntityMetadata entity, AttributeMetadata attribute)
        {
            return attribute.AttributeType.Value.ToString();
        }

        public void Dispose()
        {
        }

        private static int? OptionValue(OptionSetValue value)
        {
            return value == null ? (int?)null : value.Value;
        }

        /// <summary>
        /// A mapped owner differs when it is set and the existing one is missing or has another Id.
        /// </summary>
        internal static bool OwnerDiffers(EntityReference mapped, EntityReference existing)
        {
            return mapped != null && (existing == null || mapped.Id != existing.Id);
        }

        #region Entities and Columns

        /// <summary>
        /// Returns locale entries such as "(1033) English (United States)" paired with "1033". The
        /// cache key is only "Languages", so the first list built is returned for every
        /// organization afterwards.
        /// </summary>
        public List<KeyValuePair<string, string>> GetAvailableLanguages(string organization)
        {
            List<string> cachePath = new List<string>() { "Languages" };
            if (!this.CachedItemExists(cachePath))
            {
                List<KeyValuePair<string, string>> response = new List<KeyValuePair<string, string>>();
                this.OrganizationName = organization;

                RetrieveAvailableLanguagesRequest request = new RetrieveAvailableLanguagesRequest();
                RetrieveAvailableLanguagesResponse records = null;
                try
                {
                    // A failed request leaves records null; an empty list is then returned without
                    // being cached, so a later call asks the server again.
                    records = (RetrieveAvailableLanguagesResponse)this.OrganizationProxy.Execute(request);
                }
                catch (Exception)
                {
                    return response;
                }
                try
                {
                    CultureInfo[] cultures = CultureInfo.GetCultures(CultureTypes.AllCultures);

                    foreach (int localeId in records.LocaleIds)
                    {
                        // When no .NET culture has the server's locale id, the id itself is shown
                        // as the name.
                        CultureInfo culture = cultures.FirstOrDefault(t => t.LCID == localeId);
                        response.Add(new KeyValuePair<string, string>(string.Format("({0}) {1}", localeId, culture == null ? localeId.ToString() : culture.DisplayName), localeId.ToString()));
                    }
                }
                catch
                {
                }

                this.CacheItem(cachePath, response);
            }
            return (List<KeyValuePair<string, string>>)this.GetCachedItem(cachePath);
        }

        /// <summary>
        /// Collects the schema names of one-to-many, many-to-many and many-to-one relationships, in
        /// that order, from the record type's metadata.
        /// </summary>
        public List<string> GetRelationships(string organization, string entity)
        {
            List<string> returnValue = new List<string>();
            RetrieveEntityResponse entityData = this.GetEntity(organization, entity, false);
            foreach (OneToManyRelationshipMetadata meta in entityData.EntityMetadata.OneToManyRelationships)
            {
                returnValue.Add(meta.SchemaName);
            }
            foreach (ManyToManyRelationshipMetadata meta in entityData.EntityMetadata.ManyToManyRelationships)
            {
                returnValue.Add(meta.SchemaName);
            }
            foreach (OneToManyRelationshipMetadata meta in entityData.EntityMetadata.ManyToOneRelationships)
            {
                returnValue.Add(meta.SchemaName);
            }

            return returnValue;
        }
        #endregion

        #region Orgs

        /// <summary>
        /// Converts a raw column value to the object the server expects for a field type named as
        /// an AttributeTypeCode string, or as an extra name such as "Guid", "GuidArray",
        /// "EntityReferenceCollection", "Relationship" or "int32array". Blank input gives an empty
        /// string whatever the type, and a type with no match returns the value unchanged.
        /// </summary>
        public object CheckCrmColumnType(object rowColumnObj, string type)
        {
            // The check runs before any conversion, so a blank cell never reaches Convert and
            // never throws here; ToString on a null value would throw first.
            if (string.IsNullOrEmpty(rowColumnObj.ToString().Trim()))
                return string.Empty;

            if (type == AttributeTypeCode.BigInt.ToString())
                return Convert.ToInt64(rowColumnObj.ToString());
            if (type == AttributeTypeCode.Boolean.ToString())
                return Convert.ToBoolean(rowColumnObj);
            // Casts only; a value that is neither an EntityCollection nor a CalendarRule array
            // ends in the mapping exception.
            if (type == AttributeTypeCode.CalendarRules.ToString())
                try { return (EntityCollection)rowColumnObj; } catch { try { return (CalendarRule[])rowColumnObj; } catch { throw new Exception("Failed to map AttributeTypeCode.CalendarRules"); } }
            if (type == AttributeTypeCode.Customer.ToString())
                return (EntityReference)rowColumnObj;
            if (type == AttributeTypeCode.DateTime.ToString())
            {
                if (string.IsNullOrEmpty(rowColumnObj.ToString().Trim()))
                    return string.Empty;
                else
                {
                    // Reformats the parsed time with the machine's UTC offset for that moment and
                    // parses it again. For a local time of 14:30:00 with an offset of +02:00 the
                    // text is "…T14:30:00+0200", which parses back to a local DateTime.
                    DateTime d = Convert.ToDateTime(rowColumnObj);
                    TimeSpan o = System.TimeZone.CurrentTimeZone.GetUtcOffset(d);
                    string sHours = string.Empty;
                    if (o.Hours < 0)
                        sHours = "-" + (o.Hours * -1).ToString().PadLeft(2, '0');
                    else
                        sHours = "+" + (o.Hours).ToString().PadLeft(2, '0');

                    sHours += (o.Minutes).ToString().PadLeft(2, '0');
                    return Convert.ToDateTime(d.ToString(string.Format("yyyy-MM-ddTHH:mm:ss{0}", sHours)));
                }
            }
            if (type == AttributeTypeCode.Decimal.ToString())
                return Convert.ToDecimal(rowColumnObj);
            if (type == AttributeTypeCode.Double.ToString())
                return Convert.ToDouble(rowColumnObj);
            if (type == AttributeTypeCode.EntityName.ToString())
                return Convert.ToString(rowColumnObj);
            // Both the enum name "Integer" and the lowercase "int32" map to a plain Int32.
            if (type == AttributeTypeCode.Integer.ToString() || type.ToLower() == "int32")
                return Convert.ToInt32(rowColumnObj);
            if (type.ToLower() == "int32array")
                return new int[] { Convert.ToInt32(rowColumnObj) };
            // A lookup field accepts only an EntityReference, normally one produced by
            // LookupCrmEntityId; any other value throws.
            if (type == AttributeTypeCode.Lookup.ToString())
            {
                if (rowColumnObj is EntityReference)
                    return rowColumnObj;
                throw new Exception("Error, a lookup column should be used to populate a lookup field");
            }
            if (type == AttributeTypeCode.ManagedProperty.ToString())
                return new BooleanManagedProperty(Convert.ToBoolean(rowColumnObj));
            if (type == AttributeTypeCode.Memo.ToString())
                return rowColumnObj.ToString().Trim();
            if (type == AttributeTypeCode.Money.ToString())
                return new Money() { Value = Convert.ToDecimal(rowColumnObj) };
            if (type == AttributeTypeCode.Owner.ToString())
                return (EntityReference)rowColumnObj;
            if (type == AttributeTypeCode.PartyList.ToString())
                try { return (EntityCollection)rowColumnObj; } catch { try { return (ActivityParty[])rowColumnObj; } catch { throw new Exception("Failed to parse AttributeTypeCode.PartyList"); } }
            if (type == AttributeTypeCode.Picklist.ToString())
            {
                if (string.IsNullOrEmpty(rowColumnObj.ToString().Trim()))
                    return null;

                return new OptionSetValue(Convert.ToInt32(rowColumnObj));
            }
            // An EntityReference gives its Id; any other value must be text Guid can parse, or the
            // constructor throws FormatException.
            if (type == AttributeTypeCode.Uniqueidentifier.ToString() || type == "Guid")
            {
                if (rowColumnObj is EntityReference)
                    return ((EntityReference)rowColumnObj).Id;
                return new Guid(rowColumnObj.ToString());
            }
            if (type == "GuidArray")
            {
                if (rowColumnObj is EntityReference)
                    return new Guid[] { ((EntityReference)rowColumnObj).Id };
                return new Guid[] { new Guid(rowColumnObj.ToString()) };
            }
            if (type == "EntityReferenceCollection")
            {
                if (rowColumnObj is EntityReference)
                {
                    EntityReferenceCollection collection = new EntityReferenceCollection();
                    collection.Add(rowColumnObj as EntityReference);
                    return collection;
                }
                else
                    throw new Exception("Error, failed to create an entity reference collection from " + rowColumnObj.ToString());
            }

            if (type == AttributeTypeCode.String.ToString())
                return rowColumnObj.ToString().Trim();
            // State, Status and "optionsetvalue" all become an OptionSetValue holding the integer
            // code.
            if (type == AttributeTypeCode.State.ToString())
                return new OptionSetValue(Convert.ToInt32(rowColumnObj));
            if (type == AttributeTypeCode.Status.ToString() || type.ToLower() == "optionsetvalue")
                return new OptionSetValue(Convert.ToInt32(rowColumnObj));
            if (type == "Relationship")
                return new Relationship(rowColumnObj.ToString());
            // The text "1" maps to Caller, "2" to ListMemberOwner, and any other value to None.
            if (type.ToLower() == "propagationownershipoptions")
            {
                if (rowColumnObj.ToString() == "1")
                    return PropagationOwnershipOptions.Caller;
                else if (rowColumnObj.ToString() == "2")
                    return PropagationOwnershipOptions.ListMemberOwner;
                else
                    return PropagationOwnershipOptions.None;
            }
            return rowColumnObj;
        }

        /// <summary>
        /// Finds the single record a lookup column points at by ANDing one equality condition per
        /// lookup field and returns the first match as an EntityReference; extra matches are
        /// ignored and no match throws an exception that lists the criteria.
        /// </summary>
        public object LookupCrmEntityId(MsCrm2011EntityLookupColumn lookup, string organization, MsCrm2011Message message)
        {
            this.OrganizationName = organization;

            FilterExpression filter = new FilterExpression(LogicalOperator.And);
            foreach (MsCrm2011EntityLookupField field in lookup.Fields)
            {
                ConditionExpression expression;
                // A field fed by another lookup column is resolved first by a recursive call. The
                // column is found by name in the message's LateBoundLookups, and First throws when
                // no column has that name.
                if (field.ColumnBase is MsCrm2011EntityLookupColumn)
                {
                    MsCrm2011EntityLookupColumn s = message.LateBoundLookups.Where(m => m.Name == field.ColumnBase.Name).First();
                    object entityLookup = this.LookupCrmEntityId(s, organization, message);
                    // A resolved lookup compares by its Id, since the condition needs the raw Guid
                    // and not the reference object.
                    if (entityLookup is EntityReference)
                        expression = new ConditionExpression(field.EntityAttribute, ConditionOperator.Equal, ((EntityReference)entityLookup).Id);
                    else
                        expression = new ConditionExpression(field.EntityAttribute, ConditionOperator.Equal, entityLookup);
                }
                else
                    expression = new ConditionExpression(field.EntityAttribute, ConditionOperator.Equal, field.RowValue);

                filter.AddCondition(expression);
            }

            QueryExpression query = new QueryExpression(lookup.Entity)
            {
                Criteria = filter
            };

            RetrieveMultipleRequest request = new RetrieveMultipleRequest
            {
                Query = query
            };

            RetrieveMultipleResponse records = (RetrieveMultipleResponse)this.OrganizationProxy.Execute(request);

            if (records.EntityCollection.Entities.Count == 0)
            {
                StringBuilder requestParams = new StringBuilder();
                foreach (MsCrm2011EntityLookupField field in lookup.Fields)
                {
                    // Joins the criteria as "attribute = value" lines so the error shows exactly
                    // what was searched.
                    requestParams.AppendFormat("{0}{1} = {2}", requestParams.Length == 0 ? "" : Environment.NewLine, field.EntityAttribute, field.RowValue);
                }
                throw new Exception(string.Format("Lookup entity could not be found : Entity Lookup Column '{0}' on Entity '{1}'{2}Criteria : {3}", lookup.Name, lookup.EntityName, Environment.NewLine, requestParams.ToString()));
            }

            return records.EntityCollection.Entities[0].ToEntityReference();
        }

        /// <summary>
        /// Returns the records of one type that match the filter, passing the query to
        /// RetrieveMultipleAllPages on the proxy.
        /// </summary>
        public EntityCollection GetCurrentRecords(string organization, string entity, FilterExpression filter)
        {
            this.OrganizationName = organization;
            QueryExpression query = new QueryExpression(entity)
            {
                Criteria = filter
            };

            return OrganizationProxy.RetrieveMultipleAllPages(query);
        }

        /// <summary>
        /// Applies the incoming record to every record in the collection: it updates fields,
        /// reassigns ownership when an owner field differs, and changes state. Calls run as the
        /// modifiedby user when the message carries one, and the previous CallerId is put back
        /// after the loop.
        /// </summary>
        public void UpdateEntities(string organization, EntityCollection collection, MsCrm2011Message message)
        {
            Guid alternateCallerId = this.OrganizationProxy.CallerId;

            if (message.Entity.Attributes.ContainsKey("modifiedby"))
                this.OrganizationProxy.CallerId = message.Entity.GetAttributeValue<EntityReference>("modifiedby").Id;

            try
            {
            this.OrganizationName = organization;
            // Declared outside the loop, so once a deferred state is captured it is also applied
            // to every later record in the collection.
            OptionSetValue stateCode = null;
            OptionSetValue statusCode = null;
            foreach (Entity entity in collection.Entities)
            {
                bool reAssign = false;
                // Reassignment is considered only when the message carries an owner field, and
                // happens when any mapped one is missing on the current record or has another Id.
                if (message.Entity.Attributes.ContainsKey("owninguser") ||
                    message.Entity.Attributes.ContainsKey("ownerid") ||
                    message.Entity.Attributes.ContainsKey("owningbusinessunit") ||
                    message.Entity.Attributes.ContainsKey("owningteam"))
                {
                    if (OwnerDiffers(message.Entity.GetAttributeValue<EntityReference>("owninguser"), entity.GetAttributeValue<EntityReference>("owninguser")))
                        reAssign = true;
                    else if (OwnerDiffers(message.Entity.GetAttributeValue<EntityReference>("ownerid"), entity.GetAttributeValue<EntityReference>("ownerid")))
                        reAssign = true;
                    else if (OwnerDiffers(message.Entity.GetAttributeValue<EntityReference>("owningbusinessunit"), entity.GetAttributeValue<EntityReference>("owningbusinessunit")))
                        reAssign = true;
                    else if (OwnerDiffers(message.Entity.GetAttributeValue<EntityReference>("owningteam"), entity.GetAttributeValue<EntityReference>("owningteam")))
                        reAssign = true;
                }

                if (message.Entity.Attributes.ContainsKey("statecode") &&
                    OptionValue(message.Entity.GetAttributeValue<OptionSetValue>("statecode")) != OptionValue(entity.GetAttributeValue<OptionSetValue>("statecode")))
                {
                    // Moving to state 0 is sent before the update. Any other state is taken out of
                    // the attribute set and sent only after the update and any reassignment.
                    if (message.Entity.GetAttributeValue<OptionSetValue>("statecode").Value == 0)
                    {
                        SetStateRequest setStateRequest = new SetStateRequest
                        {
                            EntityMoniker = entity.ToEntityReference(),
                            State = message.Entity.GetAttributeValue<OptionSetValue>("statecode"),
                            Status = message.Entity.GetAttributeValue<OptionSetValue>("statuscode") == null ? new OptionSetValue { Value = -1 } : message.Entity.GetAttributeValue<OptionSetValue>("statuscode")
                        };

                        try
                        {
                            this.OrganizationProxy.Execute(setStateRequest);
                        }
                        catch (Exception err)
                        {
                            throw err;
                        }
                    }
                    else
                    {
                        stateCode = message.Entity.GetAttributeValue<OptionSetValue>("statecode");
                        // Removing statecode and statuscode changes message.Entity itself, so
                        // later records in the loop no longer see these fields in the message.
                        message.Entity.Attributes.Remove("statecode");

                        if (message.Entity.Attributes.ContainsKey("statuscode"))
                        {
                            statusCode = message.Entity.GetAttributeValue<OptionSetValue>("statuscode");
                            message.Entity.Attributes.Remove("statuscode");
                        }
                    }
                }

                // The fetched record keeps its Id but takes the message's attribute collection
                // object itself, so every record in the loop shares one collection and the update
                // sends exactly the incoming fields.
                entity.Attributes = message.Entity.Attributes;

                UpdateRequest request = new UpdateRequest();
                request.Target = entity;
                // Passes the helper's SuppressDuplicateDetection setting with every update.
                request["SuppressDuplicateDetection"] = this.SuppressDuplicateDetection;

                UpdateResponse response =
                    (UpdateResponse)this.OrganizationProxy.Execute(request);

                if (reAssign)
                {
                    AssignRequest assignRequest = new AssignRequest();
                    assignRequest.Target = entity.ToEntityReference();

                    // The new owner is picked in order: owninguser, then owningbusinessunit, then
                    // owningteam, and finally ownerid.
                    if (entity.Attributes.ContainsKey("owninguser"))
                        assignRequest.Assignee = entity.GetAttributeValue<EntityReference>("owninguser");
                    else if (entity.Attributes.ContainsKey("owningbusinessunit"))
                        assignRequest.Assignee = entity.GetAttributeValue<EntityReference>("owningbusinessunit");
                    else if (entity.Attributes.ContainsKey("owningteam"))
                        assignRequest.Assignee = entity.GetAttributeValue<EntityReference>("owningteam");
                    else
                        assignRequest.Assignee = entity.GetAttributeValue<EntityReference>("ownerid");

                    this.OrganizationProxy.Execute(assignRequest);
                }

                if (stateCode != null)
                {
                    SetStateRequest setStateRequest = new SetStateRequest
                    {
                        EntityMoniker = entity.ToEntityReference(),
                        State = stateCode,
                        Status = statusCode == null ? new OptionSetValue { Value = -1 } : statusCode
                    };

                    try
                    {
                        this.OrganizationProxy.Execute(setStateRequest);
                    }
                    catch (Exception err)
                    {
                        throw err;
                    }
                }

            }

            }
            finally
            {
                this.OrganizationProxy.CallerId = alternateCallerId;
            }
        }

        /// <summary>
        /// Deletes each record in the collection with its own request. An exception stops the loop,
        /// and records deleted before it stay deleted.
        /// </summary>
        public void DeleteEntities(string organization, EntityCollection collection)
        {
            this.OrganizationName = organization;
            foreach (Entity entity in collection.Entities)
            {
                DeleteRequest request = new DeleteRequest();
                request.Target = entity.ToEntityReference();

                this.OrganizationProxy.Execute(request);
            }
        }
        #endregion
    }
}
