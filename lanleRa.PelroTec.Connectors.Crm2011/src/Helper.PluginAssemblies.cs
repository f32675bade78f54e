/*
 * Removes and registers the change-tracking and real-time plugin types that the connector places
 * on a Dynamics CRM organization, working through the OrganizationProxy and OrganizationName state
 * shared across the partial Helper class. Dropping a change data source first asks
 * RemoveChangeMasterRecord which of the create, update and delete events other registrations still
 * need, then deletes only the processing steps for events that are free. Full removal walks every
 * organization, gathers every known plugin type, deletes their steps and then the type and
 * assembly records. Step deletion always goes through DeletePluginStepsAndImages, which removes a
 * step's images before the step.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using CrmSdk;
using Microsoft.Crm.Sdk.Messages;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Discovery;
using Microsoft.Xrm.Sdk.Messages;
using Microsoft.Xrm.Sdk.Query;

namespace lanleRa.PelroTec.Connectors.Crm2011
{
	public partial class Helper : IDisposable
    {
        /// <summary>
        /// Deletes a specific data source plugin
        /// </summary>
        /// <param name="dataSource">The data source to deregister</param>
        /// <returns></returns>
        public bool DeRegisterDataSource(Engine.DataSourceBase dataSource)
        {
            // Only change data sources own plugin steps here; any other data source type skips the
            // whole block and the method still returns true.
            if (dataSource is MsCrm2011ChangeDataSource)
            {
                MsCrm2011ChangeDataSource ds = dataSource as MsCrm2011ChangeDataSource;

				// Check the database to see if there are any other registered instances for this organization and this entity
                bool createInUse, updateInUse, deleteInUse;
                // The three out flags come back true when another registration for this
                // organization and entity still needs that event; a true flag keeps that event's
                // steps in place.
                RemoveChangeMasterRecord(ds.OrganizationName, ds.EntityTechnicalName, ds.Map.Id, out createInUse, out updateInUse, out deleteInUse);

                // If instances are still in use, don't delete the plugin steps
                if ((createInUse == false && ds.ForCreate) || (updateInUse == false && ds.ForUpdate) || (deleteInUse == false && ds.ForDelete))
                {
                    // Retrieve the plugin assembly Guid
                    var pluginAssembly = AssemblyExists(ds.OrganizationName, false);
                    if (pluginAssembly == null)
                        return true;


                    // Called once, before any of the three queries below, which read their message
                    // ids from _createMessage, _updateMessage and _deleteMessage.
                    PopulateCrmPluginMessageProperties(ds.OrganizationName);

                    // Deregister the create event
                    if (createInUse == false && ds.ForCreate)
                    {
                        // Obtain the plugin step
                        QueryExpression query = new QueryExpression(Crm2011PluginStep)
                        {
                            ColumnSet = new ColumnSet(
                                "name",
                                "mode",
                                "customizationlevel",
                                "stage",
                                "rank",
                                "sdkmessageid",
                                "sdkmessagefilterid",
                                "plugintypeid",
                                "supporteddeployment",
                                "description",
                                "asyncautodelete",
                                "impersonatinguserid",
                                "configuration",
                                "sdkmessageprocessingstepsecureconfigid",
                                "statecode",
                                "invocationsource",
                                "modifiedon",
                                "createdon",
                                "filteringattributes",
                                "eventhandler"),
                        };
                        // pluginAssembly is the plugin type reference that AssemblyExists returns
                        // for the change plugin, so steps are matched by plugin type, message
                        // and the entity of this data source.
                        query.Criteria.AddCondition("plugintypeid", ConditionOperator.Equal, pluginAssembly.Id);
                        // Example: ForCreate true with createInUse false selects only the Create
                        // message steps of this plugin type; update and delete steps wait on their
                        // own flags.
                        query.Criteria.AddCondition("sdkmessageid", ConditionOperator.Equal, _createMessage.MessageId);
                        query.AddLink("sdkmessagefilter", "sdkmessagefilterid", "sdkmessagefilterid").LinkCriteria.AddCondition("primaryobjecttypecode", ConditionOperator.Equal, ds.EntityTechnicalName);

                        // Remove all plugin steps 
                        var steps = OrganizationProxy.RetrieveMultiple(query).Entities;
                        // Each step goes through DeletePluginStepsAndImages, so its images are
                        // removed before the step itself.
                        foreach (SdkMessageProcessingStep step in steps)
                        {
                            DeletePluginStepsAndImages(step);
                        }
                    }

                    // Deregister the update event
                    if (updateInUse == false && ds.ForUpdate)
                    {
                        // Obtain the plugin step
                        QueryExpression query = new QueryExpression(Crm2011PluginStep)
                        {
                            ColumnSet = new ColumnSet(
                                "name",
                                "mode",
                                "customizationlevel",
                                "stage",
                                "rank",
                                "sdkmessageid",
                                "sdkmessagefilterid",
                                "plugintypeid",
                                "supporteddeployment",
                                "description",
                                "asyncautodelete",
                                "impersonatinguserid",
                                "configuration",
                                "sdkmessageprocessingstepsecureconfigid",
                                "statecode",
                                "invocationsource",
                                "modifiedon",
                                "createdon",
                                "filteringattributes",
                                "eventhandler"),
                        };
                        query.Criteria.AddCondition("plugintypeid", ConditionOperator.Equal, pluginAssembly.Id);
                        // Same query as the create branch, narrowed to the Update message id.
                        query.Criteria.AddCondition("sdkmessageid", ConditionOperator.Equal, _updateMessage.MessageId);
                        query.AddLink("sdkmessagefilter", "sdkmessagefilterid", "sdkmessagefilterid").LinkCriteria.AddCondition("primaryobjecttypecode", ConditionOperator.Equal, ds.EntityTechnicalName);

                        // Remove all plugin steps 
                        var steps = OrganizationProxy.RetrieveMultiple(query).Entities;
                        foreach (SdkMessageProcessingStep step in steps)
                        {
                            DeletePluginStepsAndImages(step);
                        }
                    }

                    // Deregister the delete event
                    if (deleteInUse == false && ds.ForDelete)
                    {
                        // Obtain the plugin step
                        QueryExpression query = new QueryExpression(Crm2011PluginStep)
                        {
                            ColumnSet = new ColumnSet(
                                "name",
                                "mode",
                                "customizationlevel",
                                "stage",
                                "rank",
                                "sdkmessageid",
                                "sdkmessagefilterid",
                                "plugintypeid",
                                "supporteddeployment",
                                "description",
                                "asyncautodelete",
                                "impersonatinguserid",
                                "configuration",
                                "sdkmessageprocessingstepsecureconfigid",
                                "statecode",
                                "invocationsource",
                                "modifiedon",
                                "createdon",
                                "filteringattributes",
                                "eventhandler"),
                        };
                        query.Criteria.AddCondition("plugintypeid", ConditionOperator.Equal, pluginAssembly.Id);
                        // Same query again, narrowed to the Delete message id; each branch runs
                        // independently, so one call can clear all three events.
                        query.Criteria.AddCondition("sdkmessageid", ConditionOperator.Equal, _deleteMessage.MessageId);
                        query.AddLink("sdkmessagefilter", "sdkmessagefilterid", "sdkmessagefilterid").LinkCriteria.AddCondition("primaryobjecttypecode", ConditionOperator.Equal, ds.EntityTechnicalName);

                        // Remove all plugin steps 
                        var steps = OrganizationProxy.RetrieveMultiple(query).Entities;
                        foreach (SdkMessageProcessingStep step in steps)
                        {
                            DeletePluginStepsAndImages(step);
                        }
                    }
                }
            }


            // Any service failure above leaves as an exception, so a completed call always returns
            // true.
            return true;
        }

        /// <summary>
        /// Reads an XML document whose root element holds a QueryExpressionString child, whose text
        /// is itself the XML of a serialized query. Both the outer and the inner XML are encoded
        /// with Encoding.ASCII before loading, so any non-ASCII character becomes a question mark
        /// before parsing.
        /// </summary>
        private QueryExpression DeserialiseExpression(string xml)
        {
            var testString = Encoding.ASCII.GetBytes(xml);

            MemoryStream mem = new MemoryStream(testString);

            var expression = new QueryExpression();

            // GetXmlNode returns an XmlDocument, so ChildNodes[0] is its root element and the loop
            // scans that root's children.
            var element = GetXmlNode(XElement.Load(mem));

            XmlNode queryNode = null;

            // Only the first child named exactly QueryExpressionString is used; when there is
            // none, the whole parsing block below is skipped.
            foreach(XmlNode node in element.ChildNodes[0].ChildNodes)
            {
                if(node.Name == "QueryExpressionString")
                {
                    queryNode = node;
                    break;
                }
            }

            if (queryNode != null)
            {
                // mem is reassigned to a stream over the inner query text, and this is the stream
                // the serializer reads at the end of the method.
                mem = new MemoryStream(Encoding.ASCII.GetBytes(queryNode.InnerText));

                foreach (XmlNode node in GetXmlNode(XElement.Load(mem)).ChildNodes[0].ChildNodes)
                {
                    // Names are lower-cased here so these cases ignore case, while the names
                    // compared inside columnset and criteria stay case-sensitive.
                    switch (node.Name.ToLower())
                    {
                        case "columnset":
                            ColumnSet columnSet = new ColumnSet();
                            foreach (XmlNode columnSetNode in node.ChildNodes)
                            {
                                // Any text other than the exact lower-case false sets AllColumns
                                // to true.
                                if (columnSetNode.Name == "AllColumns")
                                    columnSet.AllColumns = columnSetNode.InnerText != "false";
                                if (columnSetNode.Name == "Columns")
                                {
                                    foreach (XmlNode columnsNode in columnSetNode.ChildNodes)
                                    {
                                        // Each child of Columns adds its text as one column name,
                                        // in document order.
                                        columnSet.AddColumn(columnsNode.InnerText);
                                    }
                                }
                            }
                            expression.ColumnSet = columnSet;
                            break;
                        
                        case "criteria":
                            foreach (XmlNode filterNode in node.ChildNodes)
                            {
                                FilterExpression filter = new FilterExpression();

                                switch (filterNode.Name)
                                {
                                    case "Conditions":
                                        break;

                                    case "FilterOperator":
                                        // Any operator text other than exactly And selects Or.
                                        filter.FilterOperator = filterNode.InnerText == "And"
                                            ? LogicalOperator.And
                                            : LogicalOperator.Or;
                                        break;

                                    case "Filters":
                                        foreach (XmlNode subFilters in filterNode.ChildNodes[0].ChildNodes[0])
                                        {
                                            foreach (XmlNode subFiltersNode in subFilters.ChildNodes)
                                            {
                                                ConditionExpression condition = new ConditionExpression();

                                                switch (subFiltersNode.Name)
                                                {
                                                    case "AttributeName":
                                                        condition.AttributeName = subFiltersNode.InnerText;
                                                        break;

                                                    case "Operator":
                                                        condition.Operator = subFiltersNode.InnerText == "Equal"
                                                            ? ConditionOperator.Equal
                                                            : ConditionOperator.NotEqual;
                                                        break;

                                                    case "Values":
                                                        bool isString = filterNode.ChildNodes[0].Attributes["type"].ToString() == "b:string";
                                                        break;
                                                }
                                                filter.AddCondition(condition);
                                            }
                                        }
                                        break;
                                }
                            }
                            break;

                        case "distinct":
                            // Distinct follows the same rule as AllColumns: only the exact text
                            // false leaves it off.
                            expression.Distinct = node.InnerText != "false";
                            break;

                        case "entityname":
                            // The inner text is taken as the entity logical name without any
                            // check.
                            expression.EntityName = node.InnerText;
                            break;

                        case "linkentities":
                            break;

                        case "nolock":
                            // NoLock uses the same false-only rule as Distinct.
                            expression.NoLock = node.InnerText != "false";
                            break;

                        case "orders":
                            break;

                        case "pageinfo":
                            break;
                    }
                }
            }

			var s = new DataContractSerializer(typeof(QueryExpression));

			mem.Position = 0;
			return (QueryExpression)s.ReadObject(mem);
		}

        /// <summary>
        /// Copies an XElement into a new XmlDocument through the element's reader so callers can
        /// walk it with the XmlNode API. The reader is disposed when loading ends, and the returned
        /// document keeps its own loaded nodes.
        /// </summary>
        private static XmlNode GetXmlNode(XElement element)
        {
            using (var xmlReader = element.CreateReader())
            {
                var xmlDoc = new XmlDocument();
                xmlDoc.Load(xmlReader);
                return xmlDoc;
            }
        }

        /// <summary>
        /// Deletes all registered plugins and plugin assemblies in every organization
        /// </summary>
        /// <returns></returns>
        public bool DeRegisterAllPluginAssemblies()
        {
            // Get a list of organizations
            var list = GetOrganizations();

            // Each organization is handled in turn; an exception outside the inner try stops the
            // loop for the organizations that remain.
            foreach (OrganizationDetail org in list)
            {
                // SetCurrentVersion runs for each organization before its plugin types are looked
                // up.
                this.SetCurrentVersion(org);

                // AssembliesExist assigns OrganizationName to org.UniqueName before its lookups,
                // and the deletes below follow that assignment.
                var assemblies = this.AssembliesExist(org.UniqueName);
                if (assemblies.Count > 0)
                {
                    foreach (var assemblyRef in assemblies)
                    {
                        // Obtain the assembly
                        var type = GetCrmPlugin(assemblyRef.Id);
                        // GetCrmPlugin returns null when no plugin type has this id, for example
                        // when the same record was listed twice and already deleted, and then
                        // nothing in this block runs.
                        if (type != null)
                        {
                            // Delete all plugin steps
                            DeleteAllStepsAndImages(type);

                            // Delete the plugin assembly
                            var deleteReq = new DeleteRequest();
                            // Steps and images are deleted first, then the plugin type record
                            // itself.
                            deleteReq.Target = type.ToEntityReference();
                            DeleteResponse deleteResp = (DeleteResponse)OrganizationProxy.Execute(deleteReq);
                        }

                        // This second delete targets the plugin assembly that owned the type. Any
                        // exception in this block is swallowed, so the loop carries on with the
                        // next type and organization.
                        try
                        {
                            // Delete the plugin assembly
                            var deleteReq = new DeleteRequest();
                            deleteReq.Target = type.PluginAssemblyId;
                            DeleteResponse deleteResp = (DeleteResponse)OrganizationProxy.Execute(deleteReq);
                        }
                        catch
                        {
                        }
                    }
                }
            }

            // Returns true whenever every organization is processed; failures of the assembly
            // delete are not reported.
            return true;
        }

        /// <summary>
        /// Reregisters change plugins
        /// </summary>
        /// <returns></returns>
        public StringBuilder ReRegisterChangePluginAssemblies()
        {
            StringBuilder stringBuilder = new StringBuilder();
            // Selects, through a query string, every map whose data source type is the change data
            // source.
            var maps = Engine.Map.GetByQuery<Engine.Map>("from Map where DataSourceType = 'lanleRa.PelroTec.Connectors.Crm2011.MsCrm2011ChangeDataSource'");

            foreach (Engine.Map map in maps)
            {
                try
                {
                    // Re-registration is done by raising the AfterBatch finalization event on each
                    // map's own data source, one map at a time.
                    map.DataSource.HandleFinalization(Engine.DataSourceBase.FinalizationEvent.AfterBatch);
                }
                catch (Exception)
                {
                    // The exception detail is dropped; only the map id is recorded, and the loop
                    // moves on to the next map.
                    stringBuilder.AppendFormat("Failed to re-register change data source for map : {0}", map.Id);
                }
            }

            // An empty builder means every map finished its finalization without an exception.
            return stringBuilder;
        }

        /// <summary>
        /// Registers a Dynamics plugin assembly
        /// </summary>
        /// <returns></returns>
        private PluginType RegisterAssemblyAndPlugin(string organization, bool isRealtime)
        {
            // Sets the target organization before any service call in this method.
            OrganizationName = organization;
            //Publish the assemblies
            try
            {
                // Obtain a reference to the assembly file
                string file = string.Format("{0}\\{1}", Engine.Setup.SetupInstallPath, CrmPluginName);

                // Populate the plugin properties
                CrmPluginAssembly pluginRef = RegistrationHelper.RetrievePluginsFromAssembly(file);
                // These four settings override what RetrievePluginsFromAssembly read from the
                // file: the assembly is stored in the database, runs in sandbox isolation and has
                // customization level zero.
                pluginRef.SourceType = CrmAssemblySourceType.Database;
                pluginRef.IsolationMode = CrmAssemblyIsolationMode.Sandbox;
                pluginRef.CustomizationLevel = 0;
                pluginRef.ServerFileName = null;

                // Register the plugin assembly
                var assembly = RegistrationHelper.RegisterAssembly(file, pluginRef);

                // Determine whether the plugin assembly already exists
                var query = new QueryByAttribute(PluginAssembly.EntityLogicalName) { ColumnSet = new ColumnSet() };
                // An existing assembly is matched by the file name without .dll; for example, a
                // CrmPluginName of Plugin.dll is looked up as Plugin.
                query.AddAttributeValue("name", CrmPluginName.Replace(".dll", string.Empty));
                EntityCollection col = OrganizationProxy.RetrieveMultipleAllPages(query);
                // A new assembly record is created only when no match exists; otherwise the first
                // match's id is reused, so repeated calls do not add assemblies.
                if (col.Entities.Count == 0)
                {
                    // Create the plugin assembly
                    pluginRef.AssemblyId = OrganizationProxy.Create(assembly);
                }
                else
                {
                    // Obtain the assembly Guid
                    pluginRef.AssemblyId = col.Entities[0].Id;
                }

                // Cycle through the plugin types
                foreach (CrmPlugin type in pluginRef.Plugins.Values)
                {
                    // Set the asembly ID
                    type.AssemblyId = pluginRef.AssemblyId;

                    // Create the plugin type and register it
                    var entities = type.GenerateCrmEntities();

                    // GenerateCrmEntities returns entities keyed by logical name; only the plugin
                    // type entity is created here.
                    var plugin = (PluginType)entities[PluginType.EntityLogicalName];

                    // Real time plugin
                    if (isRealtime)
                    {
                        // In real-time mode the first type whose name differs from CrmChangePlugin
                        // is created and returned, and the change type is skipped.
                        if (type.Name != CrmChangePlugin)
                        {
                            type.PluginId = OrganizationProxy.Create(plugin);
                            return plugin;
                        }
                        continue;
                    }

                    // Change plugin
                    if (type.Name == CrmChangePlugin)
                    {
                        // In change mode only the type named CrmChangePlugin is created; returning
                        // at the first match means at most one plugin type is created per call.
                        type.PluginId = OrganizationProxy.Create(plugin);
                        return plugin;
                    }
                }

                // Reached when no plugin type in the assembly fits the requested mode.
                return null;
            }
            catch (Exception ex)
            {
                // Any failure, including one from the file read or the service, is rethrown as a
                // plain Exception that carries only the original message text.
                throw new Exception("Failed to register plugin assembly : " + ex.Message);
            }
        }

        /// <summary>
        /// Retrieves references to all registered plugin types
        /// </summary>
        /// <param name="organization"></param>
        /// <returns></returns>
        private List<EntityReference> AssembliesExist(string organization)
        {
            // Sets the organization before the seven lookups that follow.
            OrganizationName = organization;


            List<EntityReference> entities = new List<EntityReference>();
            // Determine whether the plugin assembly already exists
            var query = new QueryByAttribute(PluginType.EntityLogicalName) { ColumnSet = new ColumnSet() };
            // Seven typename lookups collect plugin types under the configured real-time, change
            // and Crm4Plugin names and under four fixed names, appending results in that order. If
            // a configured name equals a fixed one, the same record is added twice.
            query.AddAttributeValue("typename", CrmRealTimePlugin);
            var col = OrganizationProxy.RetrieveMultipleAllPages(query);
            if (col.Entities.Count > 0)
            {
                foreach (var entity in col.Entities)
                {
                    entities.Add(entity.ToEntityReference());
                }
            }

            query = new QueryByAttribute(PluginType.EntityLogicalName) { ColumnSet = new ColumnSet() };
            query.AddAttributeValue("typename", "lanleRa.PelroTec.Crm2011.Plugin.RealTimePlugin");
            col = OrganizationProxy.RetrieveMultipleAllPages(query);
            if (col.Entities.Count > 0)
            {
                foreach (var entity in col.Entities)
                {
                    entities.Add(entity.ToEntityReference());
                }

            }

            query = new QueryByAttribute(PluginType.EntityLogicalName) { ColumnSet = new ColumnSet() };
            query.AddAttributeValue("typename", "lanleRa.PelroTec.Crm2013.Plugin.RealTimePlugin");
            col = OrganizationProxy.RetrieveMultipleAllPages(query);
            if (col.Entities.Count > 0)
            {
                foreach (var entity in col.Entities)
                {
                    entities.Add(entity.ToEntityReference());
                }

            }

            query = new QueryByAttribute(PluginType.EntityLogicalName) { ColumnSet = new ColumnSet() };
            query.AddAttributeValue("typename", CrmChangePlugin);
            col = OrganizationProxy.RetrieveMultipleAllPages(query);
            if (col.Entities.Count > 0)
            {
                foreach (var entity in col.Entities)
                {
                    entities.Add(entity.ToEntityReference());
                }

            }

            query = new QueryByAttribute(PluginType.EntityLogicalName) { ColumnSet = new ColumnSet() };
            query.AddAttributeValue("typename", "lanleRa.PelroTec.Crm2011.Plugin.ChangePlugin");
            col = OrganizationProxy.RetrieveMultipleAllPages(query);
            if (col.Entities.Count > 0)
            {
                foreach (var entity in col.Entities)
                {
                    entities.Add(entity.ToEntityReference());
                }

            }

            query = new QueryByAttribute(PluginType.EntityLogicalName) { ColumnSet = new ColumnSet() };
            query.AddAttributeValue("typename", "lanleRa.PelroTec.Crm2013.Plugin.ChangePlugin");
            col = OrganizationProxy.RetrieveMultipleAllPages(query);
            if (col.Entities.Count > 0)
            {
                foreach (var entity in col.Entities)
                {
                    entities.Add(entity.ToEntityReference());
                }

            }

            query = new QueryByAttribute(PluginType.EntityLogicalName) { ColumnSet = new ColumnSet() };
            query.AddAttributeValue("typename", Crm4Plugin);
            col = OrganizationProxy.RetrieveMultipleAllPages(query);
            if (col.Entities.Count > 0)
            {
                foreach (var entity in col.Entities)
                {
                    entities.Add(entity.ToEntityReference());
                }

            }

            // Returns an empty list when none of the names match, and
            // DeRegisterAllPluginAssemblies then skips this organization.
            return entities;
        }

        /// <summary>
        /// Determines whether a given plugin assembly exists
        /// </summary>
        /// <param name="organization"></param>
        /// <param name="isRealTime"></param>
        /// <returns></returns>
        private EntityReference AssemblyExists(string organization, bool isRealTime)
        {
            // Looks up a plugin type record, not an assembly, by typename and returns a reference
            // to the first match, or null when none exists.
            OrganizationName = organization;


            // Determine whether the plugin assembly already exists
            var query = new QueryByAttribute(PluginType.EntityLogicalName) { ColumnSet = new ColumnSet() };
            // isRealTime picks the real-time or the change plugin type name; DeRegisterDataSource
            // passes false to get the change plugin type.
            query.AddAttributeValue("typename", isRealTime ? CrmRealTimePlugin : CrmChangePlugin);
            EntityCollection col = OrganizationProxy.RetrieveMultipleAllPages(query);
			if (col.Entities.Count > 0)
                return col[0].ToEntityReference();
            return null;
        }

		/// <summary>
		/// Get a plugin by ID from the customer instance
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
        private PluginType GetCrmPlugin(Guid id)
		{
            // Reads one plugin type by primary key through an explicit RetrieveMultipleRequest;
            // pluginassemblyid is among the columns because DeRegisterAllPluginAssemblies deletes
            // the owning assembly through it.
            QueryExpression query = new QueryExpression("plugintype");
            query.ColumnSet = new ColumnSet(new string[] { "plugintypeid",
                                                        "friendlyname",
                                                        "createdon",
                                                        "modifiedon",
                                                        "customizationlevel",
                                                        "assemblyname",
                                                        "typename",
                                                        "pluginassemblyid",
                                                        "isworkflowactivity",
                                                        "name",
                                                        "description",
                                                        "workflowactivitygroupname" });
            query.Criteria = new FilterExpression();
            query.Criteria.AddCondition("plugintypeid", ConditionOperator.Equal, id);
            RetrieveMultipleRequest rmRequest = new RetrieveMultipleRequest { Query = query };
            RetrieveMultipleResponse rmResponse = (RetrieveMultipleResponse)this.OrganizationProxy.Execute(rmRequest);
            // Returns null rather than throwing when no record has this id.
            if (rmResponse.EntityCollection.Entities.Count > 0)
                return (PluginType)rmResponse.EntityCollection.Entities[0];
            return null;
        }

		/// <summary>
		/// Deletes all steps and images of a plugin
		/// </summary>
		/// <param name="type"></param>
        private void DeleteAllStepsAndImages(PluginType type)
        {
            // Obtain the plugin step
            QueryExpression query = new QueryExpression(Crm2011PluginStep);
            query.ColumnSet = new ColumnSet(
                "name",
                "mode",
                "customizationlevel",
                "stage",
                "rank",
                "sdkmessageid",
                "sdkmessagefilterid",
                "plugintypeid",
                "supporteddeployment",
                "description",
                "asyncautodelete",
                "impersonatinguserid",
                "configuration",
                "sdkmessageprocessingstepsecureconfigid",
                "statecode",
                "invocationsource",
                "modifiedon",
                "createdon",
                "filteringattributes",
                "eventhandler");
            // Unlike the queries in DeRegisterDataSource, no message filter is set, so steps for
            // every message of this plugin type are removed.
            query.Criteria.AddCondition("plugintypeid", ConditionOperator.Equal, type.PluginTypeId);

            // Remove all plugin steps 
            var steps = OrganizationProxy.RetrieveMultiple(query).Entities;
			foreach (SdkMessageProcessingStep step in steps)
			{
				DeletePluginStepsAndImages(step);
			}
        }

        /// <summary>
        /// Deletes every image attached to the step, one DeleteRequest each, and deletes the step
        /// itself last. Every step deletion in this class goes through here.
        /// </summary>
        private void DeletePluginStepsAndImages(SdkMessageProcessingStep step)
        {
            // Remove all images
            var query = new QueryExpression(Crm2011PluginStepImage);
            query.ColumnSet = new ColumnSet(
                "name",
                "attributes",
                "customizationlevel",
                "entityalias",
                "createdon",
                "modifiedon",
                "imagetype",
                "sdkmessageprocessingstepid",
                "messagepropertyname",
                "relatedattributename" );
            // Images are found by the step's id, so only images of this one step are removed.
            query.Criteria.AddCondition("sdkmessageprocessingstepid", ConditionOperator.Equal, step.SdkMessageProcessingStepId);

            var images = OrganizationProxy.RetrieveMultiple(query).Entities;
            foreach (SdkMessageProcessingStepImage image in images)
            {
                // Delete the step image
                var deleteReq = new DeleteRequest();
                deleteReq.Target = image.ToEntityReference();
                DeleteResponse deleteResp = (DeleteResponse)OrganizationProxy.Execute(deleteReq);
            }

            // Delete the plugin step
            var sDeleteReq = new DeleteRequest();
            sDeleteReq.Target = step.ToEntityReference();
            // The step is deleted only after all of its images are gone; an exception from any
            // image delete leaves the step in place.
            DeleteResponse sDeleteResp = (DeleteResponse)OrganizationProxy.Execute(sDeleteReq);
        }
    }
}
