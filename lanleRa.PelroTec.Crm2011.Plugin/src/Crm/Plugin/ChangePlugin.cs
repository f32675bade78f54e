/*
 * Runs inside the CRM pipeline on Create and Update of any entity, looks up the
 * eones_change_master rows whose entity field names that entity, and for each enabled row writes
 * one unprocessed row to that entity's own eones_ch_ table naming the row's map. Execute drives
 * it: it reads the "PelroTecImage" pre/post images, asks IsFieldUnchanged and GetCrmValue
 * whether configured fields differ on updates, reads metadata through GetEntity for the record's
 * primary name, and hands everything to CreateTrackingRecord. Any failure is traced and rethrown
 * so the triggering operation fails.
 */
using System;
using System.Linq;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Query;
using Microsoft.Crm.Sdk.Messages;
using System.IO;
using System.Runtime.Serialization;
using Microsoft.Xrm.Sdk.Client;
using Microsoft.Xrm.Sdk.Messages;

using Microsoft.Xrm.Sdk.Metadata;

using System.ServiceModel;
using System.ServiceModel.Description;


namespace lanleRa.PelroTec.Crm.Plugin
{
    public class ChangePlugin : IPlugin
    {
        /// <summary>
        /// Assigned again at the start of every Execute call, before anything else can fail, so the
        /// catch block can always trace.
        /// </summary>
        [ThreadStatic]
        static ITracingService tracingService;

        //Maintance tables
        const string LANLERA_CHANGE_MASTER_TABLE = "eones_change_master";      
        const string LANLERA_CHANGE_MASTER_ENTITY = "eones_entity";
        const string LANLERA_CHANGE_MASTER_MAP = "eones_map";
        const string LANLERA_CHANGE_MASTER_ISCREATE = "eones_iscreate";
        const string LANLERA_CHANGE_MASTER_ISUPDATE = "eones_isupdate";
        const string LANLERA_CHANGE_MASTER_ISDELETE = "eones_isdelete";
        const string LANLERA_CHANGE_MASTER_FIELDS = "eones_fieldfilter";

        //Change Data
        const string LANLERA_CHANGE_DATASOURCE_TABLE = "eones_ch_";
        const string LANLERA_CHANGE_DATASOURCE_PROCESSED = "eones_processed";
        const string LANLERA_CHANGE_DATASOURCE_DATE = "eones_dateprocessed";
        const string LANLERA_CHANGE_DATASOURCE_ACTION = "eones_action";
        const string LANLERA_CHANGE_DATASOURCE_MAP = "eones_map";
        const string LANLERA_CHANGE_DATASOURCE_XML = "eones_xml";

        /// <summary>
        /// Option set values written to eones_action by CreateTrackingRecord: Create maps to the
        /// first, Update to the second, and any other message name to the third.
        /// </summary>
        const int LANLERA_GLOBAL_CHANGE_TYPE_CREATE = 500000000;
        const int LANLERA_GLOBAL_CHANGE_TYPE_UPDATE = 500000001;
        const int LANLERA_GLOBAL_CHANGE_TYPE_DELETE = 500000002;

        public ChangePlugin()
            : base()
        {
     
        }

        public void Execute(IServiceProvider serviceProvider)
        {

            // Obtain the tracing service from the service provider.
            tracingService = (ITracingService)serviceProvider.GetService(typeof(ITracingService)); 

            try
            {
                // Obtain the execution context from the service provider.
                IPluginExecutionContext context = (IPluginExecutionContext)serviceProvider.GetService(typeof(IPluginExecutionContext));

                // Obtain the organization service reference which you will need for web service calls.
                IOrganizationServiceFactory factory = (IOrganizationServiceFactory)serviceProvider.GetService(typeof(IOrganizationServiceFactory));
                // The service runs as the user who triggered the event, so that user needs read
                // access to the master table and create access on the change tables.
                IOrganizationService service = factory.CreateOrganizationService(context.UserId);
                //If exists on the change master
                QueryExpression masterQuery = new QueryExpression(LANLERA_CHANGE_MASTER_TABLE)
                {
                    ColumnSet = new ColumnSet(true),                    
                };
                // Every master row for the entity is returned, and each one is handled on its own,
                // so two enabled rows produce two change records for one event.
                masterQuery.Criteria.AddCondition(new ConditionExpression(LANLERA_CHANGE_MASTER_ENTITY, ConditionOperator.Equal, context.PrimaryEntityName));
                EntityCollection exists = service.RetrieveMultiple(masterQuery);

                if (exists.Entities.Count > 0)
                {
                    //How many matching
                    foreach (Entity e in exists.Entities)
                    {
                        //Create Updated
                        if (e.GetAttributeValue<bool>(LANLERA_CHANGE_MASTER_ISCREATE) && context.MessageName == "Create")
                        {
                            // Metadata is read again for every matching row; only
                            // PrimaryNameAttribute is used, to fetch the record's display name
                            // from the post image.
                            RetrieveEntityResponse metadata = this.GetEntity(service, context.PrimaryEntityName);

                            // The step must be registered with a post image named
                            // "PelroTecImage" that holds the primary name attribute; otherwise
                            // the lookup throws and the create is rolled back through the catch
                            // block.
                            Entity post = (Entity)context.PostEntityImages["PelroTecImage"];

                            this.CreateTrackingRecord(context.PrimaryEntityName, e[LANLERA_CHANGE_MASTER_MAP].ToString(),
                                post[metadata.EntityMetadata.PrimaryNameAttribute].ToString(),
                                context.PrimaryEntityId, context.MessageName, service, string.Empty);
                        }
                        else if (e.GetAttributeValue<bool>(LANLERA_CHANGE_MASTER_ISUPDATE) && context.MessageName == "Update")
                        {
                            //Check for change in field
                            Entity post = (Entity)context.PostEntityImages["PelroTecImage"];
                            // Update steps need both a pre and a post image under this name.
                            Entity pre = (Entity)context.PreEntityImages["PelroTecImage"];
                            
                            //If there are conditional fields then 
                            if (!string.IsNullOrEmpty(e.GetAttributeValue<string>(LANLERA_CHANGE_MASTER_FIELDS)))
                            {
                                // Set once any listed field is found to differ; when it stays
                                // false after the loop, no listed field changed and this master
                                // row is skipped.
                                bool foundChange = false;
                                
                                // Fields are split on commas and trimmed, so "name,
                                // telephone1" looks up "telephone1".
                                foreach(string f in e.GetAttributeValue<string>(LANLERA_CHANGE_MASTER_FIELDS).Split(',').Select(x => x.Trim()).ToList())
                                {
                                    //If field changed
                                    if (!this.IsFieldUnchanged(pre,post,f)) {
                                        foundChange = true;
                                        break;
                                    }
                                }

                                // With an empty or missing field filter this check is never
                                // reached, and every update is recorded.
                                if (!foundChange)
                                    continue;
                            }

                            // A record is written when at least one listed field differs, for
                            // example a name changing from "A" to "B".
                            RetrieveEntityResponse metadata = this.GetEntity(service, context.PrimaryEntityName);
                           

                            this.CreateTrackingRecord(context.PrimaryEntityName, e[LANLERA_CHANGE_MASTER_MAP].ToString(),
                                post[metadata.EntityMetadata.PrimaryNameAttribute].ToString(),
                                context.PrimaryEntityId, context.MessageName, service, string.Empty);
                        }

                    }
                }

                // Reached also when no master row exists, so untracked entities pass through
                // without any write.
                return;
            }
            catch (Exception ex)
            {
                tracingService.Trace("Change plugin service exception : " + ex.Message);
                // Throwing InvalidPluginExecutionException makes CRM roll back the triggering
                // operation and show this message to the user.
                throw new InvalidPluginExecutionException(Microsoft.Xrm.Sdk.OperationStatus.Failed, "Plugin processing failed : " + ex.Message);
            }
        }

        /// <summary>
        /// Returns true when the field is absent from both images, or exists in both and the two
        /// unwrapped values have equal text; a field missing from only one image, or a null value,
        /// throws inside and yields false, which Execute treats as a change.
        /// </summary>
        private bool IsFieldUnchanged(Entity pre, Entity post, string field)
        {
            try
            {
                // Comparison is on text, so an OptionSetValue of 3 and one of 3 compare equal
                // through GetCrmValue even though they are separate objects.
                if (!pre.Contains(field) && !post.Contains(field))
                    return true;
                return GetCrmValue(pre.Attributes[field]).ToString() == GetCrmValue(post.Attributes[field]).ToString();
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// Builds the change table name by prefixing and lower-casing, for example "Account"
        /// becomes "eones_ch_account"; the table must already exist for the create to succeed.
        /// </summary>
        private string ChangeTableName(string entity)
        {
            return string.Format("{0}{1}", LANLERA_CHANGE_DATASOURCE_TABLE, entity).ToLower();
        }

        private void CreateTrackingRecord(string entity, string map, string name, Guid id, string changeType, IOrganizationService service, string xml)
        {
            Entity change = new Entity(ChangeTableName(entity));

            change[LANLERA_CHANGE_DATASOURCE_PROCESSED] = false;
            // Message names are compared case-insensitively: "Create" gives 500000000, "Update"
            // gives 500000001, anything else gives 500000002.
            change[LANLERA_CHANGE_DATASOURCE_ACTION] = new OptionSetValue(changeType.ToLower() == "create" ? LANLERA_GLOBAL_CHANGE_TYPE_CREATE : (changeType.ToLower() == "update" ? LANLERA_GLOBAL_CHANGE_TYPE_UPDATE : LANLERA_GLOBAL_CHANGE_TYPE_DELETE));
            change[LANLERA_CHANGE_DATASOURCE_MAP] = map;
            if (changeType.ToLower() != "delete")
                change[string.Format("eones_{0}_trackingid", entity)] = new EntityReference(entity, id);
            change[string.Format("eones_{0}", entity)] = name;
            // Callers in Execute always pass an empty string, and the value is stored only for
            // delete.
            change[LANLERA_CHANGE_DATASOURCE_XML] = changeType.ToLower() == "delete" ? xml : string.Empty;

            CreateRequest createChange = new CreateRequest
            {
                Target = change
            };

            service.Execute(createChange);
        }


        /// <summary>
        /// Uses RetrieveAsIfPublished so unpublished customisations are included; EntityFilters.All
        /// also loads attributes and relationships, which makes each call heavy.
        /// </summary>
        private RetrieveEntityResponse GetEntity(IOrganizationService service, string entity)
        {
            RetrieveEntityRequest retrieveEntityRequest = new RetrieveEntityRequest
            {
                RetrieveAsIfPublished = true, //Retrieve the non-published entity definition
                LogicalName = entity,
                EntityFilters = Microsoft.Xrm.Sdk.Metadata.EntityFilters.All
            };
            return (RetrieveEntityResponse)service.Execute(retrieveEntityRequest);
        }

        private string SerializeEntity(Entity entity)
        {
            // Writes the entity as DataContract XML into memory, rewinds, and reads it back as one
            // string.
            DataContractSerializer dcs = new DataContractSerializer(typeof(Entity));

            using (MemoryStream ms = new MemoryStream())
            {
                dcs.WriteObject(ms, entity);
                ms.Seek(0, SeekOrigin.Begin);

                using (StreamReader sr = new StreamReader(ms))
                {
                    return sr.ReadToEnd();
                }
            }
        }

        /// <summary>
        /// Unwraps SDK wrapper types to comparable plain values: OptionSetValue to its number,
        /// EntityReference to its Id, Money and BooleanManagedProperty to their Value, and
        /// AliasedValue to its inner value; other values pass through unchanged.
        /// </summary>
        private object GetCrmValue(object value)
        {
            object crmValue = value;

            // Matching is on the text of value.ToString(), so a case applies only when that text
            // is the full type name; a null value throws here.
            switch (value.ToString())
            {               
                case "Microsoft.Xrm.Sdk.AliasedValue":
                    AliasedValue av = value as AliasedValue;
                    if (av != null)
                        crmValue = av.Value;
                    else
                        crmValue = string.Empty;
                    break;
                case "Microsoft.Xrm.Sdk.OptionSetValue":
                    OptionSetValue os = value as OptionSetValue;
                    if (os != null)
                        crmValue = os.Value.ToString();
                    else
                        crmValue = string.Empty;
                    break;
                case "Microsoft.Xrm.Sdk.EntityReference":
                    EntityReference er = value as EntityReference;
                    if (er != null)
                        crmValue = er.Id.ToString();
                    else
                        crmValue = string.Empty;
                    break;
                case "Microsoft.Xrm.Sdk.Money":
                    Money mo = value as Money;
                    if (mo != null)
                        crmValue = mo.Value.ToString();
                    else
                        crmValue = string.Empty;
                    break;
                case "Microsoft.Xrm.Sdk.BooleanManagedProperty":
                    BooleanManagedProperty cm = value as BooleanManagedProperty;
                    if (cm != null)
                        crmValue = cm.Value.ToString();
                    else
                        crmValue = string.Empty;
                    break;              

            }

            // An AliasedValue can hold another wrapper, for example an AliasedValue containing
            // OptionSetValue 3: the first pass yields the OptionSetValue, this check matches, and
            // the recursive call returns "3".
            if (crmValue.ToString() == "Microsoft.Xrm.Sdk.AliasedValue" || 
                crmValue.ToString() == "Microsoft.Xrm.Sdk.OptionSetValue" ||
                crmValue.ToString() == "Microsoft.Xrm.Sdk.EntityReference" ||
                crmValue.ToString() == "Microsoft.Xrm.Sdk.Money" ||
                crmValue.ToString() == "Microsoft.Xrm.Sdk.BooleanManagedProperty")
            {
                crmValue = GetCrmValue(crmValue);
            }
            return crmValue;
        }

    }
}
