/*
 * Written for the build (the part's plug-in registration helper is missing; HelperBase names it):
 * registers the real-time plug-in in a CRM organization through the CRM service it is handed.
 * Records made: pluginassembly (name, content), plugintype (typename, pluginassemblyid),
 * sdkmessageprocessingstep (plugintypeid, message, primaryentity, configuration, mode, rank,
 * stage) and sdkmessageprocessingstepimage (sdkmessageprocessingstepid, imagetype,
 * messagepropertyname, entityalias). UnRegisterCascade removes a record with the records that
 * hang from it.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm.CrmSdk
{
    /// <summary>
    /// Every CRM call goes through Proxy, so it must be assigned before any method runs. Each
    /// existence check and lookup is a fresh query, and results are never cached.
    /// </summary>
    public class RegistrationHelper
    {
        private readonly Config _config;

        public RegistrationHelper(Config config)
        {
            _config = config;
        }

        public CrmService Proxy { get; set; }

        /// <summary>
        /// Takes the first pluginassembly whose name equals the argument exactly. On a miss, false
        /// is returned and assemblyId is left as the caller passed it.
        /// </summary>
        public bool PluginAssemblyExist(string pluginAssemblyName, ref Guid assemblyId)
        {
            DynamicEntity found = Find("pluginassembly", "name", pluginAssemblyName).FirstOrDefault();
            if (found == null)
            {
                return false;
            }
            assemblyId = IdOf(found);
            return true;
        }

        /// <summary>
        /// Registers the assembly file under its file name (without extension) with its content.
        /// </summary>
        public Guid RegisterAssembly(string assemblyPath, string description, bool isolated)
        {
            var entity = new DynamicEntity { Name = "pluginassembly" };
            // Backslashes become forward slashes first, so either separator marks the folder part.
            // For example, C:\bin\Sync.Plugin.dll gives the name Sync.Plugin.
            entity["name"] = Path.GetFileNameWithoutExtension(assemblyPath.Replace('\\', '/'));
            entity["description"] = description;
            // The whole file is read into memory and sent base64-encoded. A missing or unreadable
            // path throws here, before anything is created.
            entity["content"] = Convert.ToBase64String(File.ReadAllBytes(assemblyPath));
            return Proxy.Create(entity);
        }

        public bool PluginTypeExists(string pluginTypeName, Guid assemblyId, ref Guid pluginTypeId)
        {
            // The query matches on type name only. The in-memory filter then keeps a type only if
            // its pluginassemblyid lookup points at assemblyId, so the same type name under
            // another assembly is not reported.
            DynamicEntity found = Find("plugintype", "typename", pluginTypeName).FirstOrDefault(t => ((Lookup)t["pluginassemblyid"]).Value == assemblyId);
            if (found == null)
            {
                return false;
            }
            pluginTypeId = IdOf(found);
            return true;
        }

        public Guid RegisterPluginType(Guid assemblyId, string pluginTypeName, string assemblyPath)
        {
            var entity = new DynamicEntity { Name = "plugintype" };
            entity["typename"] = pluginTypeName;
            // This lookup is the link that PluginTypeExists, GetRegisteredSteps and
            // UnRegisterCascade follow from an assembly to its types.
            entity["pluginassemblyid"] = new Lookup("pluginassembly", assemblyId);
            return Proxy.Create(entity);
        }

        /// <summary>
        /// One row per step of the named assembly's plug-in types: StepId, Message and MessageFilter
        /// (the step's entity). The flag is not used.
        /// </summary>
        public DataSet GetRegisteredSteps(string pluginAssemblyName, bool flag)
        {
            var table = new DataTable();
            table.Columns.Add("StepId");
            table.Columns.Add("Message");
            table.Columns.Add("MessageFilter");
            // Walks assembly, then its types, then their steps, with one query per record at each
            // level. A name with no assembly still returns a set holding one empty table.
            foreach (DynamicEntity assembly in Find("pluginassembly", "name", pluginAssemblyName))
            {
                foreach (DynamicEntity type in Find("plugintype", "pluginassemblyid", IdOf(assembly)))
                {
                    foreach (DynamicEntity step in Find("sdkmessageprocessingstep", "plugintypeid", IdOf(type)))
                    {
                        table.Rows.Add(IdOf(step).ToString(), step["message"], step["primaryentity"]);
                    }
                }
            }
            var set = new DataSet();
            set.Tables.Add(table);
            return set;
        }

        /// <summary>
        /// Works depth-first: each child found through its parent-link attribute is deleted through
        /// this same method before the parent. An assembly therefore takes its types, their steps
        /// and the steps' images with it. An image, or any unlisted entity name, has no child pair
        /// and is deleted alone.
        /// </summary>
        public void UnRegisterCascade(string entityName, string id)
        {
            // Parsed before any service call, so an id that is not a Guid string throws without
            // touching CRM.
            var key = new Guid(id);
            // Each pair is the child entity name and the child attribute that holds the parent's
            // id.
            string[] children = entityName == "pluginassembly" ? new[] { "plugintype", "pluginassemblyid" }
                : entityName == "plugintype" ? new[] { "sdkmessageprocessingstep", "plugintypeid" }
                : entityName == "sdkmessageprocessingstep" ? new[] { "sdkmessageprocessingstepimage", "sdkmessageprocessingstepid" }
                : null;
            if (children != null)
            {
                foreach (DynamicEntity child in Find(children[0], children[1], key))
                {
                    UnRegisterCascade(children[0], IdOf(child).ToString());
                }
            }
            Proxy.Delete(entityName, key);
        }

        /// <summary>
        /// mode, rank and stage are passed through without range checks. mode and stage are wrapped
        /// as picklist values, and rank as a CRM number.
        /// </summary>
        public Guid RegisterSdkMessageProcessingStep(Guid pluginTypeId, string message, string entityName, string configuration, int mode, int rank, int stage)
        {
            var entity = new DynamicEntity { Name = "sdkmessageprocessingstep" };
            entity["plugintypeid"] = new Lookup("plugintype", pluginTypeId);
            entity["message"] = message;
            entity["primaryentity"] = entityName;
            entity["configuration"] = configuration;
            entity["mode"] = new Picklist(mode);
            entity["rank"] = new CrmNumber { Value = rank };
            entity["stage"] = new Picklist(stage);
            return Proxy.Create(entity);
        }

        public Guid RegisterSdkMessageProcessingStepImage(Guid stepId, int imageType, string messagePropertyName, string entityAlias)
        {
            var entity = new DynamicEntity { Name = "sdkmessageprocessingstepimage" };
            entity["sdkmessageprocessingstepid"] = new Lookup("sdkmessageprocessingstep", stepId);
            entity["imagetype"] = new Picklist(imageType);
            entity["messagepropertyname"] = messagePropertyName;
            entity["entityalias"] = entityAlias;
            return Proxy.Create(entity);
        }

        /// <summary>
        /// Builds a single-condition equality query that returns all columns of every match. No
        /// match gives an empty array, which the callers' FirstOrDefault turns into null.
        /// </summary>
        private DynamicEntity[] Find(string entityName, string attribute, object value)
        {
            var query = new QueryExpression
            {
                EntityName = entityName,
                ColumnSet = new AllColumns(),
                Criteria = new FilterExpression { Conditions = new[] { new ConditionExpression { AttributeName = attribute, Operator = ConditionOperator.Equal, Values = new[] { value } } } }
            };
            return Proxy.RetrieveMultiple(query).BusinessEntities.Cast<DynamicEntity>().ToArray();
        }

        private static Guid IdOf(DynamicEntity entity)
        {
            // Reads the primary key by the rule entity name plus id; for example, plugintype gives
            // plugintypeid.
            return ((Key)entity[entity.Name + "id"]).Value;
        }
    }
}
