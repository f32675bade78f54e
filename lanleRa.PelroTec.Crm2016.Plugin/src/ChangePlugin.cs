/*
 * Writes a tracking row into a per-entity table for each configured change map when a CRM record
 * of that type is created or updated. Execute reads every change map for the triggering entity's
 * logical name. For each map whose create or update flag matches the message, it calls
 * CreateTrackingRecord. For updates that have a field filter, IsFieldUnchanged compares the pre and
 * post images field by field, and GetCrmValue turns SDK value types into comparable strings; a map
 * is skipped when none of its listed fields changed. GetEntity supplies the primary name
 * attribute, which is read from the post image.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Messages;
using Microsoft.Xrm.Sdk.Query;

namespace lanleRa.PelroTec.Crm2016.Plugin
{
    public class ChangePlugin : IPlugin
    {
        #region Private Properties

        /// <summary>
        /// Set at the start of every Execute call so that IsFieldUnchanged and GetCrmValue's caller
        /// can trace without receiving the service as a parameter.
        /// </summary>
        [ThreadStatic]
        private static ITracingService tracingService;

        #endregion

        #region Global Variables

        /// <summary>
        /// Column names of the change master table; each row there is one map configured for one
        /// entity.
        /// </summary>
        const string LANLERA_CHANGE_MASTER_TABLE = "eones_change_master";
        const string LANLERA_CHANGE_MASTER_ENTITY = "eones_entity";
        const string LANLERA_CHANGE_MASTER_MAP = "eones_map";
        const string LANLERA_CHANGE_MASTER_ISCREATE = "eones_iscreate";
        const string LANLERA_CHANGE_MASTER_ISUPDATE = "eones_isupdate";
        const string LANLERA_CHANGE_MASTER_ISDELETE = "eones_isdelete";
        const string LANLERA_CHANGE_MASTER_FIELDS = "eones_fieldfilter";

        /// <summary>
        /// Prefix of the per-entity tracking tables; ChangeTableName appends the entity's logical
        /// name to it.
        /// </summary>
        const string LANLERA_CHANGE_DATASOURCE_TABLE = "eones_ch_";
        const string LANLERA_CHANGE_DATASOURCE_PROCESSED = "eones_processed";
        const string LANLERA_CHANGE_DATASOURCE_DATE = "eones_dateprocessed";
        const string LANLERA_CHANGE_DATASOURCE_ACTION = "eones_action";
        const string LANLERA_CHANGE_DATASOURCE_MAP = "eones_map";
        const string LANLERA_CHANGE_DATASOURCE_XML = "eones_xml";

        /// <summary>
        /// Option set values written to the action column of a tracking row.
        /// </summary>
        const int LANLERA_GLOBAL_CHANGE_TYPE_CREATE = 500000000;
        const int LANLERA_GLOBAL_CHANGE_TYPE_UPDATE = 500000001;
        const int LANLERA_GLOBAL_CHANGE_TYPE_DELETE = 500000002;

        #endregion

        /// <summary>
        /// Executes the plug-in.
        /// </summary>
        /// <param name="serviceProvider"> The <see cref="IServiceProvider"/> which contains the service instances for this plug-in.</param>
        /// <remarks>
        /// For improved performance, Microsoft Dynamics CRM caches plug-in instances.
        /// The plug-in's Execute method should be written to be stateless as the constructor
        /// is not called for every invocation of the plug-in. Also, multiple system threads
        /// could execute the plug-in at the same time. All per invocation state information
        /// is stored in the context. This means that you should not use global variables in plug-ins.
        /// </remarks>
        public void Execute(IServiceProvider serviceProvider)
        {
            // Obtain the tracing service
            tracingService = (ITracingService)serviceProvider.GetService(typeof(ITracingService));

            // Any failure, such as a missing image or a missing primary name value, is traced and
            // rethrown as InvalidPluginExecutionException carrying the original message.
            try
            {
                tracingService.Trace("Executing the change tracking service");

                // Obtain the execution context service from the service provider.
                var context = (IPluginExecutionContext)serviceProvider.GetService(typeof(IPluginExecutionContext));

                // Obtain the Organization Service factory service from the service provider
                var factory = (IOrganizationServiceFactory)serviceProvider.GetService(typeof(IOrganizationServiceFactory));

                // Use the factory to generate the Organization Service.
                var service = factory.CreateOrganizationService(context.UserId);

                // find the configured change maps
                var changeMaster = new QueryExpression(LANLERA_CHANGE_MASTER_TABLE) { ColumnSet = new ColumnSet(true) };
                // Only maps whose entity column equals the triggering entity's logical name are
                // returned. One entity may have several maps, and each qualifying map gets its own
                // tracking row.
                changeMaster.Criteria.AddCondition(new ConditionExpression(LANLERA_CHANGE_MASTER_ENTITY, ConditionOperator.Equal, context.PrimaryEntityName));
                var changeMasterCollection = service.RetrieveMultiple(changeMaster);

                if (changeMasterCollection.Entities.Count > 0)
                {
                    tracingService.Trace("got " + changeMasterCollection.Entities.Count + " from the change master table");

                    foreach (var cm in changeMasterCollection.Entities)
                    {
                        // new record change tracking
                        if (cm.GetAttributeValue<bool>(LANLERA_CHANGE_MASTER_ISCREATE) && context.MessageName == "Create")
                        {
                            var entity = GetEntity(service, context.PrimaryEntityName);
                            // The step must register a post image named PelroTecImage that
                            // contains the primary name attribute, or the indexer throws and the
                            // whole call fails.
                            var postImage = context.PostEntityImages["PelroTecImage"];
                            CreateTrackingRecord(context.PrimaryEntityName, cm[LANLERA_CHANGE_MASTER_MAP].ToString(), postImage[entity.EntityMetadata.PrimaryNameAttribute].ToString(), context.PrimaryEntityId, context.MessageName, service, string.Empty);
                        }
                        // new update change tracking
                        else if (cm.GetAttributeValue<bool>(LANLERA_CHANGE_MASTER_ISUPDATE) && context.MessageName == "Update")
                        {
                            tracingService.Trace("entity is an update trigger");

                            var postImage = context.PostEntityImages["PelroTecImage"];
                            // Updates need both a pre image and a post image under the same name.
                            var preImage = context.PreEntityImages["PelroTecImage"];
                            
                            tracingService.Trace("Change master fields: " + cm.GetAttributeValue<string>(LANLERA_CHANGE_MASTER_FIELDS));

                            // check for update of the field
                            if (!string.IsNullOrEmpty(cm.GetAttributeValue<string>(LANLERA_CHANGE_MASTER_FIELDS)))
                            {
                                bool foundChange = false;

                                // Names are split on commas and trimmed. For "name, telephone1",
                                // name is checked first, and the first changed field ends the loop.
                                foreach (string field in cm.GetAttributeValue<string>(LANLERA_CHANGE_MASTER_FIELDS).Split(',').Select(x => x.Trim()).ToList())
                                {
                                    tracingService.Trace("Checking for " + field);

                                    // IsFieldUnchanged returns true when the field is unchanged,
                                    // hence the negation.
                                    if (!IsFieldUnchanged(preImage, postImage, field))
                                    {
                                        foundChange = true;
                                        tracingService.Trace("Change found in " + field);

                                        break;
                                    }

                                    tracingService.Trace("No change found in " + field);
                                }

                                if (!foundChange)
                                {
                                    tracingService.Trace("No changes found - not doing anything");
                                    // Skips to the next map; the other maps for the entity are
                                    // still evaluated.
                                    continue;
                                }
                            }

                            tracingService.Trace("Changes found - processing change record");

                            // Metadata is fetched again for each qualifying map, only to learn the
                            // primary name attribute.
                            var entity = GetEntity(service, context.PrimaryEntityName);
                            CreateTrackingRecord(context.PrimaryEntityName, cm[LANLERA_CHANGE_MASTER_MAP].ToString(), postImage[entity.EntityMetadata.PrimaryNameAttribute].ToString(), context.PrimaryEntityId, context.MessageName, service, string.Empty);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                tracingService.Trace("Change plugin service exception : " + e.Message);
                throw new InvalidPluginExecutionException("Plugin processing failed : " + e.Message);
            }
        }

        /// <summary>
        /// Returns true when the field counts as unchanged: either both images hold equal flattened
        /// values or neither image holds the field. Presence in only one image counts as a change.
        /// </summary>
        private bool IsFieldUnchanged(Entity pre, Entity post, string field)
        {
            try
            {
                if (pre.Attributes.Any(t => t.Key == field) && post.Attributes.Any(t => t.Key == field))
                {
                    tracingService.Trace("pre value : " + GetCrmValue(pre.Attributes[field]).ToString());
                    tracingService.Trace("post value : " + GetCrmValue(post.Attributes[field]).ToString());

                    // Values are compared as strings after GetCrmValue. An EntityReference, for
                    // example, compares only by Id, and an OptionSetValue compares only by its
                    // number.
                    return GetCrmValue(pre.Attributes[field]).ToString() == GetCrmValue(post.Attributes[field]).ToString();
                }
                
                if (pre.Attributes.All(t => t.Key != field) && post.Attributes.Any(t => t.Key == field))
                {
                    tracingService.Trace("pre value doesnt exist, but post value does exist");
                    return false;
                }
                
                if (pre.Attributes.Any(t => t.Key == field) && post.Attributes.All(t => t.Key != field))
                {
                    tracingService.Trace("pre value exists, but post value doesnt exist");

                    return false;
                }
                
                // An attribute missing from both images is treated as unchanged, so listing a
                // field that the images never include cannot trigger a row.
                tracingService.Trace("neither the pre or post value exists");

                return true;
            }
            catch (Exception e)
            {
                // A present attribute with a null value makes GetCrmValue throw on ToString. It
                // lands here and is reported as a change.
                tracingService.Trace(e.Message);
                return false;
            }
        }

        private string ChangeTableName(string entity)
        {
            // For example, "account" becomes "eones_ch_account".
            return (LANLERA_CHANGE_DATASOURCE_TABLE + entity).ToLower();
        }

        private void CreateTrackingRecord(string entity, string map, string name, Guid id, string changeType, IOrganizationService service, string xml)
        {
            var changeEntity = new Entity(ChangeTableName(entity));

            changeEntity[LANLERA_CHANGE_DATASOURCE_PROCESSED] = false;
            // "create" maps to 500000000, "update" to 500000001, and any other message to
            // 500000002. The comparison ignores case.
            changeEntity[LANLERA_CHANGE_DATASOURCE_ACTION] = new OptionSetValue(changeType.ToLower() == "create" ? LANLERA_GLOBAL_CHANGE_TYPE_CREATE : changeType.ToLower() == "update" ? LANLERA_GLOBAL_CHANGE_TYPE_UPDATE : LANLERA_GLOBAL_CHANGE_TYPE_DELETE);
            changeEntity[LANLERA_CHANGE_DATASOURCE_MAP] = map;

            // The lookup column is named from the entity, so for "account" it is
            // eones_account_trackingid. The lookup is left unset for deletes.
            if (changeType.ToLower() != "delete")
            {
                changeEntity["eones_" + entity + "_trackingid"] = new EntityReference(entity, id);
            }
            
            changeEntity["eones_" + entity] = name;
            // The xml column keeps the passed text only for deletes; for any other message it is
            // stored empty.
            changeEntity[LANLERA_CHANGE_DATASOURCE_XML] = changeType.ToLower() == "delete" ? xml : string.Empty;

            var request = new CreateRequest
            {
                Target = changeEntity
            };

            // The service was created for context.UserId, so the row is created with the
            // triggering user's permissions.
            service.Execute(request);
        }

        private RetrieveEntityResponse GetEntity(IOrganizationService service, string entity)
        {
            // Asking for unpublished customizations as well means the primary name attribute
            // reflects the latest metadata.
            var request = new RetrieveEntityRequest
            {
                RetrieveAsIfPublished = true,
                LogicalName = entity,
                EntityFilters = Microsoft.Xrm.Sdk.Metadata.EntityFilters.Entity | Microsoft.Xrm.Sdk.Metadata.EntityFilters.Attributes | Microsoft.Xrm.Sdk.Metadata.EntityFilters.Privileges | Microsoft.Xrm.Sdk.Metadata.EntityFilters.Relationships
            };

            return (RetrieveEntityResponse)service.Execute(request);
        }

        private string SerializeEntity(Entity entity)
        {
            var ser = new DataContractSerializer(typeof(Entity));
            using (var memoryStream = new MemoryStream())
            {
                ser.WriteObject(memoryStream, entity);
                // The stream must be rewound after writing, or the reader would start at the end
                // and return an empty string.
                memoryStream.Seek(0, SeekOrigin.Begin);
                using (var streamReader = new StreamReader(memoryStream))
                {
                    return streamReader.ReadToEnd();
                }
            }
        }

        private object GetCrmValue(object value)
        {
            // Get CRM value from CRM attribute
            object valueToReturn = value;

            // Each case matches when ToString yields the type's full name, as Object.ToString does
            // by default. The is test then confirms the type before unwrapping; any other value,
            // such as a string or a number, is returned unchanged.
            switch (value.ToString())
            {
                case "Microsoft.Xrm.Sdk.AliasedValue":
                    if (value is AliasedValue)
                        valueToReturn = ((AliasedValue)(value)).Value;
                    else
                        valueToReturn = string.Empty;
                    break;
                case "Microsoft.Xrm.Sdk.OptionSetValue":
                    if (value is OptionSetValue)
                        valueToReturn = ((OptionSetValue)(value)).Value.ToString();
                    else
                        valueToReturn = string.Empty;
                    break;
                case "Microsoft.Xrm.Sdk.EntityReference":
                    if (value is EntityReference)
                        valueToReturn = ((EntityReference)(value)).Id.ToString();
                    else
                        valueToReturn = string.Empty;
                    break;
                case "Microsoft.Xrm.Sdk.Money":
                    if (value is Money)
                        valueToReturn = ((Money)(value)).Value.ToString();
                    else
                        valueToReturn = string.Empty;
                    break;
                case "Microsoft.Xrm.Sdk.BooleanManagedProperty":
                    if (value is BooleanManagedProperty)
                        valueToReturn = ((BooleanManagedProperty)(value)).Value.ToString();
                    else
                        valueToReturn = string.Empty;
                    break;
            }

            // An unwrapped value may itself be an SDK wrapper. For example, an AliasedValue
            // holding OptionSetValue(3) first yields the OptionSetValue, and the recursive call
            // turns it into "3".
            if (valueToReturn.ToString() == "Microsoft.Xrm.Sdk.AliasedValue"
                || valueToReturn.ToString() == "Microsoft.Xrm.Sdk.OptionSetValue"
                || valueToReturn.ToString() == "Microsoft.Xrm.Sdk.EntityReference"
                || valueToReturn.ToString() == "Microsoft.Xrm.Sdk.Money"
                || valueToReturn.ToString() == "Microsoft.Xrm.Sdk.BooleanManagedProperty")
            {
                valueToReturn = GetCrmValue(valueToReturn);
            }

            return valueToReturn;
        }
    }
}
