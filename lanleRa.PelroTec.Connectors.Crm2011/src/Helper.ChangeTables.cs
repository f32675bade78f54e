/*
 * Builds per-entity change tables in a CRM organization and ties data sources to server-side
 * plugin steps. CreateChangeTable creates the table with a primary text field, then adds fixed
 * processed, date, action, map and XML fields and a lookup back to the tracked entity before
 * publishing; CheckChangeTable re-runs the same field creators only for fields that are missing.
 * Most metadata requests name the solution from GetSolution, which needs the publisher from
 * GetPublisher, so both are looked up and created when absent on each call. RegisterDataSource
 * sets the shared OrganizationName, makes sure the plugin exists, then registers create, update
 * and delete steps with images.
 */
using System;
using System.IO;
using System.Reflection;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using System.Text;
using System.Windows.Forms;

using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Client;
using Microsoft.Xrm.Sdk.Messages;
using Microsoft.Xrm.Sdk.Metadata;
using Microsoft.Xrm.Sdk.Query;

using CrmSdk;
using Label = Microsoft.Xrm.Sdk.Label;
using DateTimeFormat = Microsoft.Xrm.Sdk.Metadata.DateTimeFormat;
using ImeMode = Microsoft.Xrm.Sdk.Metadata.ImeMode;

using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Crm2011
{
    public partial class Helper : IDisposable
    {
        /// <summary>
        /// Creates the change table for the supplied entity.
        /// </summary>
        /// <param name="organization">The CRM organization.</param>
        /// <param name="entity">The entity.</param>
        /// <returns>System.Boolean.</returns>
        public bool CreateChangeTable(string organization, string entity)
        {
            // Any exception from the entity lookup, the entity create or publishing lands in the
            // catch below. The field creators swallow their own failures and return false, and
            // those results are ignored here, so a true result can still leave fields missing for
            // CheckChangeTable to add later.
            try
            {
                // The third argument is passed through to GetEntity unchanged; the tracked
                // entity's metadata is what the new table's primary field and lookup are modelled
                // on.
                var e = GetEntity(organization, entity, true);
                var linkedEntity = e.EntityMetadata;

                // retrieve the main entity primary attribute
                var primaryAttribute = GetPrimaryAttribute(linkedEntity, linkedEntity.PrimaryNameAttribute);

                // create the entity definition
                var newEntity = new EntityMetadata
                {
                    // act as a child as the only way to link entities is through look ups which is not what we are after
                    SchemaName = ChangeTableName(entity),

                    // the records are owned by the organization
                    OwnershipType = OwnershipTypes.OrganizationOwned,

                    // is this sort of like a file such as a docx or a list record?
                    //  we would be a list record in this case
                    //  In the general sense, is there any activity time like an appointment
                    //  or a phone call or. For us, we have none
                    IsActivity = false,

                    // the display name
                    DisplayName = new Label("lanleRa change table for " + entity, 1033),
                    DisplayCollectionName = new Label(entity + " change records", 1033),

                    // the description of the table
                    Description = new Label("An entity to store changes for the " + entity + " entity", 1033)
                };

                #region Primary

                // The primary text field copies MaxLength from the tracked entity's primary field
                // so any name value from the parent fits. Its schema name is the prefix plus the
                // parent's logical name, e.g. a parent with logical name account gives
                // eones_account. When the parent field has no user label, getLabelValue yields an
                // empty string and the logical name is used as the display name or description
                // instead.
                var p = new StringAttributeMetadata
                {
                    SchemaName = "eones_" + linkedEntity.LogicalName,
                    RequiredLevel =
                        new AttributeRequiredLevelManagedProperty(AttributeRequiredLevel.None),
                    MaxLength = primaryAttribute.MaxLength,
                    Format = StringFormat.Text,
                    DisplayName = new Label(getLabelValue(primaryAttribute.DisplayName) == string.Empty ? primaryAttribute.LogicalName : getLabelValue(primaryAttribute.DisplayName), 1033),
                    Description = new Label(getLabelValue(primaryAttribute.Description) == string.Empty ? primaryAttribute.LogicalName : getLabelValue(primaryAttribute.Description), 1033)
                };

                #endregion /Primary

                // the create request
                var createRequest = new CreateEntityRequest
                {
                    Entity = newEntity,
                    PrimaryAttribute = p,
                    SolutionUniqueName = GetSolution(organization, GetPublisher(organization)).UniqueName
                };

                // create the entity now
                OrganizationProxy.Execute(createRequest);

                // fields - fixed for each change table
                CreateChangeProcessedField(organization, entity);
                // The fields are created only after the entity exists, since each request targets
                // the new change table by name. Each creator calls GetSolution and GetPublisher
                // again, so this sequence repeats the publisher lookup and the solution lookup and
                // update once per field.
                CreateChangeDateProcessedField(organization, entity);
                // The action field is the only one created without the organization argument and
                // without a solution name in its request.
                CreateChangeActionField(entity);
                CreateChangeMapField(organization, entity);
                CreateChangeXmlField(organization, entity);

                // link to the entity
                CreateChangeLinkedField(entity, linkedEntity);

                // publish all
                PublishChangeComponents(organization, ChangeTableName(entity), true);

                // Reaching here means the entity create and the publish call did not throw; the
                // individual field results are not checked.
                return true;
            }
            catch
            {
                // The table name is recomputed from entity for the message, so it names the
                // intended table even when the failure happened before anything was created; the
                // caller sees only false and the exception itself is discarded.
                MessageHelper.Show("Failed to create change table - " + ChangeTableName(entity), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return false;
        }

        #region Fields - change table

        /// <summary>
        /// Creates the change linked field.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <param name="linkedEntity">The linked entity.</param>
        /// <returns><c>true</c> if the field was created, <c>false</c> otherwise.</returns>
        private bool CreateChangeLinkedField(string entity, EntityMetadata linkedEntity)
        {
            // Any exception, from the metadata lookup or from the server, is swallowed and
            // reported as false.
            try
            {
                // The relationship's referenced attribute is the tracked entity's primary key
                // field, taken from the same metadata used for the change table's primary field.
                var primaryAttribute = GetPrimaryAttribute(linkedEntity, linkedEntity.PrimaryNameAttribute);

                // The request adds a lookup on the change table that points at the tracked entity,
                // so each change record can reference the record that produced it. For entity
                // account the lookup is eones_account_trackingid and the relationship is
                // eones_account_eones_ followed by the lower-case change table name. With Delete
                // set to RemoveLink, deleting a parent clears the lookup on its change records
                // rather than deleting them.
                var req = new CreateOneToManyRequest
                {
                    // 1 to many (many to one)
                    //  the source entity we are trying to link (the referenced entity)
                    //  the target entity is the one we are trying to create
                    //  the referenced attribute is the referenced primary attribute
                    //  what really is being created is a lookup on the referencing entity, effectively a linked entity
                    //      to which can be published off with the table
                    Lookup = new LookupAttributeMetadata
                    {
                        Description = new Label("The entity giving rise to the change", 1033),
                        DisplayName = new Label("Parent " + entity, 1033),
                        LogicalName = "eones_" + entity + "_trackingid",
                        SchemaName = "eones_" + entity + "_trackingid",
                        RequiredLevel =
                            new AttributeRequiredLevelManagedProperty(AttributeRequiredLevel.
                                                                          None)
                    },

                    // the actual relationship
                    OneToManyRelationship = new OneToManyRelationshipMetadata
                    {
                        // the menu that shows in the parent for linked children
                        AssociatedMenuConfiguration = new AssociatedMenuConfiguration
                        {
                            Behavior = AssociatedMenuBehavior.UseCollectionName,
                            Group = AssociatedMenuGroup.Details,
                            Label = new Label("Change records", 1033),
                            Order = 10000
                        },
                        // the cascade configuration in the event a parent is manipulated how are the child
                        //      children to behave
                        CascadeConfiguration = new CascadeConfiguration
                        {
                            Assign = CascadeType.NoCascade,
                            Delete = CascadeType.RemoveLink,
                            Merge = CascadeType.NoCascade,
                            Reparent = CascadeType.NoCascade,
                            Share = CascadeType.NoCascade,
                            Unshare = CascadeType.NoCascade
                        },

                        // schema name of the relationship - the name we are going to give this new relationship
                        SchemaName = "eones_" + entity + "_eones_" + ChangeTableName(entity).ToLower(),

                        // the schema name of the source entity - in this case it is the parent, the entity we are
                        //  linking to
                        ReferencedEntity = linkedEntity.LogicalName,

                        // the primary a in the source entity
                        ReferencedAttribute = linkedEntity.PrimaryIdAttribute,

                        // the target, our data source
                        ReferencingEntity = ChangeTableName(entity).ToLower()
                    }
                };

                // Unlike the other field creators, this request carries no solution name and the
                // method takes no organization argument.
                OrganizationProxy.Execute(req);

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Creates the change XML field.
        /// </summary>
        /// <param name="organization">The organization.</param>
        /// <param name="entity">The entity.</param>
        /// <returns><c>true</c> if the field was created, <c>false</c> otherwise.</returns>
        private bool CreateChangeXmlField(string organization, string entity)
        {
            // Stores query XML in a multi-line text field of at most 4000 characters; like the
            // other creators it reports any exception as false.
            try
            {
                // Change xml
                var processed = new StringAttributeMetadata
                {
                    SchemaName = LANLERA_CHANGE_DATASOURCE_XML,
                    RequiredLevel = new AttributeRequiredLevelManagedProperty(AttributeRequiredLevel.None),
                    Format = StringFormat.TextArea,
                    MaxLength = 4000,
                    DisplayName = new Label("Change Xml", 1033)
                };

                // The entity name is lowered again even though ChangeTableName already returns
                // lower case, so it matches the name used when the table was created.
                var createProcessedFieldRequest = new CreateAttributeRequest
                {
                    Attribute = processed,
                    EntityName = ChangeTableName(entity).ToLower(),
                    SolutionUniqueName = GetSolution(organization,
                                            GetPublisher(organization)).UniqueName
                };

                OrganizationProxy.Execute(createProcessedFieldRequest);

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Creates the change map field.
        /// </summary>
        /// <param name="organization">The organization.</param>
        /// <param name="entity">The entity.</param>
        /// <returns><c>true</c> if the field was created, <c>false</c> otherwise.</returns>
        private bool CreateChangeMapField(string organization, string entity)
        {
            // The map id field is marked ApplicationRequired, unlike the XML and date fields, and
            // holds up to 255 characters.
            try
            {
                // Map id
                var processed = new StringAttributeMetadata
                {
                    SchemaName = LANLERA_CHANGE_DATASOURCE_MAP,
                    // required
                    RequiredLevel = new AttributeRequiredLevelManagedProperty(AttributeRequiredLevel.ApplicationRequired),
                    MaxLength = 255,
                    Format = StringFormat.Text,
                    DisplayName = new Label("Map Id", 1033)
                };

                var createProcessedFieldRequest = new CreateAttributeRequest
                {
                    Attribute = processed,
                    EntityName = ChangeTableName(entity).ToLower(),
                    SolutionUniqueName = GetSolution(organization,
                                            GetPublisher(organization)).UniqueName
                };

                // A failed create is reported as false, which CheckChangeTable turns into its map
                // message line.
                OrganizationProxy.Execute(createProcessedFieldRequest);

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Creates the change action field.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <returns><c>true</c> if the field was created, <c>false</c> otherwise.</returns>
        private bool CreateChangeActionField(string entity)
        {
            // The action field is a picklist that refers to a global option set by name instead of
            // listing its own options, so that option set is expected to exist in the
            // organization; if the create throws, false is returned.
            try
            {
                // EntityName skips ToLower, which changes nothing because ChangeTableName already
                // lower-cases its result; this request also sets LogicalName and names no
                // solution.
                var createActionFieldRequest = new CreateAttributeRequest
                {
                    EntityName = ChangeTableName(entity),
                    Attribute = new PicklistAttributeMetadata
                    {
                        SchemaName = LANLERA_CHANGE_DATASOURCE_ACTION,
                        LogicalName = LANLERA_CHANGE_DATASOURCE_ACTION,
                        DisplayName = new Label("lanleRa Change Action", 1033),
                        RequiredLevel = new AttributeRequiredLevelManagedProperty(AttributeRequiredLevel.ApplicationRequired),
                        OptionSet = new OptionSetMetadata
                        {
                            IsGlobal = true,
                            Name = LANLERA_GLOBAL_CHANGE_TYPE
                        }
                    }
                };

                OrganizationProxy.Execute(createActionFieldRequest);

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Creates the change date processed field.
        /// </summary>
        /// <param name="organization">The organization.</param>
        /// <param name="entity">The entity.</param>
        private bool CreateChangeDateProcessedField(string organization, string entity)
        {
            // Creates a date-only field with no required level, so change records can be saved
            // without a processed date.
            try
            {
                var processed = new DateTimeAttributeMetadata
                {
                    SchemaName = LANLERA_CHANGE_DATASOURCE_DATE,
                    RequiredLevel = new AttributeRequiredLevelManagedProperty(AttributeRequiredLevel.None),
                    Format = DateTimeFormat.DateOnly,
                    ImeMode = ImeMode.Disabled,
                    DisplayName = new Label("Date Processed", 1033),
                    Description = new Label("Date change record was processed", 1033)
                };

                // As in the other creators, the solution name comes from GetSolution with the
                // publisher from GetPublisher, each of which makes its own server calls.
                var createProcessedFieldRequest = new CreateAttributeRequest
                {
                    EntityName = ChangeTableName(entity).ToLower(),
                    Attribute = processed,
                    SolutionUniqueName =
                        GetSolution(organization,
                                    GetPublisher(organization)).UniqueName
                };

                OrganizationProxy.Execute(createProcessedFieldRequest);

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Creates the change processed field.
        /// </summary>
        /// <param name="organization">The organization.</param>
        /// <param name="entity">The entity.</param>
        private bool CreateChangeProcessedField(string organization, string entity)
        {
            // Creates a required two-option field whose default is false, so new change records
            // start as unprocessed; True maps to 1 and False to 0.
            try
            {
                var processed = new BooleanAttributeMetadata
                {
                    SchemaName = LANLERA_CHANGE_DATASOURCE_PROCESSED,
                    RequiredLevel = new AttributeRequiredLevelManagedProperty(AttributeRequiredLevel.ApplicationRequired),
                    DefaultValue = false,
                    DisplayName = new Label("Processed", 1033),
                    OptionSet = new BooleanOptionSetMetadata(
                        new OptionMetadata(new Label("True", 1033), 1),
                        new OptionMetadata(new Label("False", 1033), 0)
                        )
                };

                var createProcessedFieldRequest = new CreateAttributeRequest
                {
                    Attribute = processed,
                    EntityName = ChangeTableName(entity).ToLower(),
                    SolutionUniqueName = GetSolution(organization, GetPublisher(organization)).UniqueName
                };

                OrganizationProxy.Execute(createProcessedFieldRequest);

                return true;
            }
            catch
            {
                return false;
            }
        }
        
        #endregion /Change table

        #region Functions

        /// <summary>
        /// Checks the change table and creates any missing fields.
        /// </summary>
        /// <param name="organization">The organization.</param>
        /// <param name="entity">The change table entity.</param>
        /// <param name="entityName">The entity name.</param>
        /// <param name="linkedEntity">The linked entity.</param>
        /// <returns>The fields that could not be created.</returns>
        public string CheckChangeTable(string organization, RetrieveEntityResponse entity, string entityName,
                                        EntityMetadata linkedEntity)
        {
            // Collects one line per field that was missing and could not be created; an empty
            // result means every field was already present or was added.
            StringBuilder content = new StringBuilder();

            // processed
            if (!entity.EntityMetadata.Attributes.Any(t => t.LogicalName == LANLERA_CHANGE_DATASOURCE_PROCESSED))
            {
                // The presence checks compare logical names against the metadata passed in, so it
                // must describe the change table itself; only fields absent from it are created,
                // and a create that fails adds a line.
                if (!CreateChangeProcessedField(organization, entityName))
                    content.AppendLine("Processed flag.");
            }

            // get date processed
            if (!entity.EntityMetadata.Attributes.Any(t => t.LogicalName == LANLERA_CHANGE_DATASOURCE_DATE))
            {
                // entityName is the tracked entity name, not the change table name; each creator
                // turns it into the change table name through ChangeTableName.
                if (!CreateChangeDateProcessedField(organization, entityName))
                    content.AppendLine("Processed date.");
            }

             // action
            if (!entity.EntityMetadata.Attributes.Any(t => t.LogicalName == LANLERA_CHANGE_DATASOURCE_ACTION))
            {
                if (!CreateChangeActionField(entityName))
                    content.AppendLine("Change action.");
            }

            // map
            if (!entity.EntityMetadata.Attributes.Any(t => t.LogicalName == LANLERA_CHANGE_DATASOURCE_MAP))
            {
                if (!CreateChangeMapField(organization, entityName))
                    content.AppendLine("PelroTec map");
            }

            // xml
            if (!entity.EntityMetadata.Attributes.Any(t => t.LogicalName == LANLERA_CHANGE_DATASOURCE_XML))
            {
                // For instance, if the action and XML fields are missing and only the XML create
                // fails, the result is the single line Query xml. followed by a line break.
                if (!CreateChangeXmlField(organization, entityName))
                    content.AppendLine("Query xml.");
            }

            // link entity
            var linkEntityField = "eones_" + entityName + "_trackingid";
            // The link field name is rebuilt with the same eones_<entity>_trackingid pattern that
            // CreateChangeLinkedField uses, so the two must stay in step or the check never finds
            // the field and attempts the create on every run.
            if (!entity.EntityMetadata.Attributes.Any(t => t.LogicalName == linkEntityField))
            {
                // linkedEntity is the tracked entity's metadata; its primary key field becomes
                // the relationship's referenced attribute.
                if (!CreateChangeLinkedField(entityName, linkedEntity))
                    content.AppendLine("Change entity link id.");
            }

            // AppendLine ends each message with Environment.NewLine, so a non-empty result always
            // ends with a line break.
            return content.ToString();
        }

        /// <summary>
        /// Gets the publisher, and creates one if not already there.
        /// </summary>
        /// <param name="organization">The organization.</param>
        /// <returns>Publisher.</returns>
        public Publisher GetPublisher(string organization)
        {
            // Stores the organization in the shared OrganizationName property before any proxy
            // call, so calling this switches that shared state as a side effect.
            OrganizationName = organization;

            // The in-memory publisher is only used when the lookup finds nothing; its UniqueName
            // is also the search key, and its customization prefix eones_ matches the schema names
            // built elsewhere in this class.
            var publisher = new Publisher()
            {
                UniqueName = "eonesolutions",
                FriendlyName = "lanleRa Solutions Pty Ltd",
                SupportingWebsiteUrl = "http://eonesolutions.example",
                CustomizationPrefix = "eones_",
                EMailAddress = "support@eonesolutions.example",
                Description = "This publisher is used to manage lanleRa Solutions customizations",
                Address1_Line1 = "100 Example Street",
                Address1_StateOrProvince = "EX",
                Address1_City = "Example City",
                Address1_PostalCode = "00000",
                Address1_Country = "USA",
                Address1_Telephone1 = "+1 555 010 0100",
                Address2_Line1 = "Level 1, 1 Sample Road",
                Address2_StateOrProvince = "EX",
                Address2_City = "Sample Town",
                Address2_PostalCode = "0000",
                Address2_Country = "Australia",
                Address2_Telephone1 = "+61 2 5550 0100"
            };

            // Looks the publisher up by unique name only, asking for three columns.
            var query = new QueryExpression
            {
                EntityName = "publisher",
                ColumnSet = new ColumnSet("publisherid", "customizationprefix", "uniquename"),
                Criteria =
                {
                    Filters =
                        {
                            new FilterExpression
                            {
                               Conditions = {
                                                new ConditionExpression
                                                    {
                                                        AttributeName = "uniquename",
                                                        Operator = ConditionOperator.Equal,
                                                        Values = {publisher.UniqueName}
                                                    }
                                            }
                            }
                        }
                }
            };

            var response = OrganizationProxy.RetrieveMultiple(query);
            // When a publisher with this unique name already exists it is returned as stored,
            // holding just the requested columns, and none of the values set above are written to
            // it.
            if (response.Entities.Count > 0)
                return (Publisher)response.Entities[0];

            // Otherwise the publisher is created and its Id is set from the returned value, so
            // GetSolution can build an entity reference to it.
            var pid = OrganizationProxy.Create(publisher);

            publisher.Id = new Guid(pid.ToString());

            return publisher;
        }

        /// <summary>
        /// Gets the solution.
        /// </summary>
        /// <param name="organization">The organization.</param>
        /// <param name="publisher">The publisher.</param>
        public Solution GetSolution(string organization, Publisher publisher)
        {
            // Like GetPublisher, this overwrites the shared OrganizationName first.
            OrganizationName = organization;

            // create or update the solution
            var solution = new Solution()
            {
                UniqueName = "eonepelrotecchange",
                FriendlyName = "lanleRa PelroTec Change Data Sources",
                PublisherId = publisher.ToEntityReference(),
                Description = "Solution to manage lanleRa PelroTec change data sources.",
                Version = Assembly.GetAssembly(GetType()).GetName().Version.ToString()
            };

            // Searches by unique name only; the publisher is not part of the filter.
            var query = new QueryExpression
            {
                EntityName = "solution",
                ColumnSet = new ColumnSet("solutionid", "uniquename"),
                Criteria =
                {
                    Filters =
                        {
                            new FilterExpression
                            {
                               Conditions = {
                                                new ConditionExpression
                                                    {
                                                        AttributeName = "uniquename",
                                                        Operator = ConditionOperator.Equal,
                                                        Values = {solution.UniqueName}
                                                    }
                                            }
                            }
                        }
                }
            };
            var response = OrganizationProxy.RetrieveMultiple(query);
            // No match: the new solution is created under the given publisher and returned with
            // its assigned Id.
            if (response.Entities.Count <= 0)
            {
                solution.Id = OrganizationProxy.Create(solution);
            }
            else
            {
                // A match is refreshed with the current friendly name, description and version and
                // sent back with Update; its publisher is left as it was. The returned record
                // holds only solutionid, uniquename and the three updated values, and since every
                // field creator calls this, one update is issued per field.
                var cs = (Solution)response.Entities[0];
                cs.FriendlyName = solution.FriendlyName;
                cs.Description = solution.Description;
                // The version is that of the assembly containing this class, so each call brings
                // the stored solution version in line with the running assembly.
                cs.Version = solution.Version;

                OrganizationProxy.Update(cs);

                return cs;
            }

            return solution;
        }

        /// <summary>
        /// Crms the name of the change table.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <returns>System.String.</returns>
        public string ChangeTableName(string entity)
        {
            // Concatenates the change-table prefix constant with the entity name and lower-cases
            // the whole, so entity Account and entity account give the same table name; the result
            // serves as both schema name and entity name in the requests above.
            return (LANLERA_CHANGE_DATASOURCE_TABLE + entity).ToLower();
        }

        /// <summary>
        /// Returns the user-localized text of a label, or an empty string when the label or its
        /// user-localized label is null, because the resulting exception is caught; the caller
        /// treats empty as no label and falls back to the logical name.
        /// </summary>
        private string getLabelValue(Label label)
        {
            try
            {
                return label.UserLocalizedLabel.Label;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Registers the specified data source.
        /// </summary>
        /// <param name="dataSource">The data source.</param>
        /// <returns>System.Boolean.</returns>
        public bool RegisterDataSource(DataSourceBase dataSource)
        {
            // Make sure that the plugin assembly is installed
            var org = (dataSource is MsCrm2011RealTimeDataSource
                           ? ((MsCrm2011RealTimeDataSource)dataSource).Organization
                           : ((MsCrm2011ChangeDataSource)dataSource).OrganizationName);

            // org comes from Organization on real-time sources and from OrganizationName on change
            // sources; any other DataSourceBase makes the cast throw, and a null source throws
            // when the property is read. It is stored in the shared OrganizationName before the
            // version is set and the assembly is looked up.
            OrganizationName = org;

            // set the plugin version first
            SetCurrentVersion(OrganizationName);

            // assembly exists ?
            var assembly = AssemblyExists(org, (dataSource is MsCrm2011RealTimeDataSource));

            // Make sure that the actual plugin exists
            var plugin = (assembly == null
                              ? RegisterAssemblyAndPlugin(org, (dataSource is MsCrm2011RealTimeDataSource))
                              : GetCrmPlugin(assembly.Id));

            // With no plugin nothing is registered, yet the method still returns true; the Boolean
            // passed to AssemblyExists and RegisterAssemblyAndPlugin selects the real-time or the
            // change assembly.
            if (plugin != null)
            {
                // get the properties from the message table
                PopulateCrmPluginMessageProperties(org);

                // Real-time sources have their existing steps cleared first and carry their
                // serialised configuration on each step; change sources skip the clean-up and pass
                // empty configuration and filter strings.
                if (dataSource is MsCrm2011RealTimeDataSource)
                {
                    try
                    {
                        // The clean-up comes before the count check, so a source with no linked
                        // maps ends with no new steps for the entity and is still marked
                        // Registered.
                        var rtds = dataSource as MsCrm2011RealTimeDataSource;

                        // remove existing steps and images
                        DeleteStepsAndImages(org, plugin, rtds.EntityTechnicalName);

                        // only register the plugin if we have child linked maps
                        if ((rtds.LinkedMapsForCreate.Count + rtds.LinkedMapsForUpdate.Count +
                             rtds.LinkedMapsForDelete.Count) > 0)
                        {
                            // Serialise
                            var s = dataSource.Serialise();

                            // The source is serialised once and the same string is attached to
                            // every step, and each step gets an image built from FilterAttributes.
                            // A step is added only for operations that have linked maps, e.g. maps
                            // for create and delete but none for update give two steps.
                            if (rtds.LinkedMapsForCreate.Count > 0)
                            {
                                // Register the post create plugin step
                                var postCreateStep = RegisterPluginStep(plugin,
                                                                        _createMessage,
                                                                        rtds.EntityTechnicalName,
                                                                        s);

                                // Register the image the post create step
                                RegisterImage(postCreateStep, _createMessage, rtds.FilterAttributes);
                            }

                            if (rtds.LinkedMapsForUpdate.Count > 0)
                            {
                                // Register the post update plugin step
                                var postUpdateStep = RegisterPluginStep(plugin,
                                                                        _updateMessage,
                                                                        rtds.EntityTechnicalName,
                                                                        s);

                                // Register the image the post update step
                                RegisterImage(postUpdateStep, _updateMessage, rtds.FilterAttributes);
                            }

                            if (rtds.LinkedMapsForDelete.Count > 0)
                            {
                                // Register the post delete plugin step
                                var postDeleteStep = RegisterPluginStep(plugin,
                                                                        _deleteMessage,
                                                                        rtds.EntityTechnicalName,
                                                                        s);

                                // Register the image the post delete step
                                RegisterImage(postDeleteStep, _deleteMessage, rtds.FilterAttributes);
                            }
                        }

                        // Registered is set only after every step and image call returned without
                        // an exception.
                        rtds.Registered = true;
                    }
                    catch (Exception ex)
                    {
                        // The rethrown Exception carries only the original message text, not the
                        // original exception object.
                        throw new Exception("Failed to register the real time data source : " + ex.Message);
                    }
                }
                else
                {
                    // This branch has no try block, so its errors reach the caller unwrapped, and
                    // it makes no DeleteStepsAndImages call before adding steps.
                    var cds = dataSource as MsCrm2011ChangeDataSource;

                    // Register the post create plugin step if required
                    if (cds.ForCreate)
                    {
                        // Register the post create plugin step
                        var postCreateStep = RegisterPluginStep(plugin,
                                                                _createMessage,
                                                                cds.EntityTechnicalName,
                                                                string.Empty);

                        // Register the image the post create step
                        RegisterImage(postCreateStep, _createMessage, string.Empty);
                    }

                    // Register the post update plugin step if required
                    if (cds.ForUpdate)
                    {
                        // Register the post update plugin step
                        var postUpdateStep = RegisterPluginStep(plugin,
                                                                _updateMessage,
                                                                cds.EntityTechnicalName,
                                                                string.Empty);

                        // Register the image the post update step
                        RegisterImage(postUpdateStep, _updateMessage, string.Empty);
                    }

                    if (cds.ForDelete)
                    {
                        // Register the post delete plugin step
                        var postDeleteStep = RegisterPluginStep(plugin,
                                                                _deleteMessage,
                                                                cds.EntityTechnicalName,
                                                                string.Empty);

                        // Register the image the post delete step
                        RegisterImage(postDeleteStep, _deleteMessage, string.Empty);
                    }

                    // After the steps, the master record for the entity is updated with the map
                    // id, the three operation flags and the filter fields, even when all three
                    // flags are false and no step was added.
                    UpdateChangeMasterRecord(org, cds.EntityTechnicalName, cds.Map.Id,
                                             cds.ForCreate, cds.ForUpdate, cds.ForDelete, cds.FilterFields);
                }
            }

            // true is returned on every path that does not throw, including when no plugin was
            // found or created.
            return true;
        }

        #endregion /Functions
    }
}
