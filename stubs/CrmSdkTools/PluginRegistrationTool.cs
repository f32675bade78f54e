/*
 * Stands in for the plug-in registration classes (the CRM SDK's plug-in registration tool) that
 * Helper uses to register the PelroTec CRM plug-ins with CRM: a plug-in assembly and its plug-in
 * types, the messages and message filters, steps and step images, each turned into the CRM
 * records (pluginassembly, plugintype, sdkmessageprocessingstep, sdkmessageprocessingstepimage)
 * that CRM keeps them in. Only the members Helper calls, written from those callers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using CrmSdk;
using Microsoft.Xrm.Sdk;

namespace lanleRa.PelroTec.Connectors.Crm2011
{
    public enum CrmPluginStepMode { Synchronous = 0, Asynchronous = 1 }
    public enum CrmPluginStepStage { PreValidation = 10, PreOperation = 20, PostOperation = 40 }
    public enum CrmPluginStepDeployment { ServerOnly = 0, OfflineOnly = 1, Both = 2 }
    public enum CrmPluginStepInvocationSource { Parent = 0, Child = 1 }
    public enum CrmPluginImageType { PreImage = 0, PostImage = 1, Both = 2 }
    public enum CrmAssemblySourceType { Database = 0, Disk = 1, GAC = 2 }
    public enum CrmAssemblyIsolationMode { None = 1, Sandbox = 2 }

    public class ImageMessagePropertyName
    {
        public ImageMessagePropertyName(string name, string description) { Name = name; Description = description; }
        public string Name { get; private set; }
        public string Description { get; private set; }
    }

    public class CrmMessage
    {
        public CrmMessage(object organization, SdkMessage message)
        {
            MessageId = message.Id;
            Name = message.GetAttributeValue<string>("name");
        }
        public Guid MessageId { get; set; }
        public string Name { get; set; }
        public bool SupportsFilteredAttributes { get; set; }
        public List<ImageMessagePropertyName> ImageMessagePropertyNames { get; } = new List<ImageMessagePropertyName>();
    }

    public class CrmMessageEntity
    {
        public CrmMessageEntity(object organization, SdkMessageFilter filter)
            : this(organization, filter.GetAttributeValue<EntityReference>("sdkmessageid")?.Id ?? Guid.Empty, filter.Id,
                   filter.GetAttributeValue<string>("primaryobjecttypecode"), filter.GetAttributeValue<string>("secondaryobjecttypecode"),
                   CrmPluginStepDeployment.ServerOnly, filter.GetAttributeValue<DateTime?>("createdon"), filter.GetAttributeValue<DateTime?>("modifiedon"))
        {
        }
        public CrmMessageEntity(object organization, Guid messageId, Guid messageEntityId, string primaryEntity, string secondaryEntity,
            CrmPluginStepDeployment availability, DateTime? createdOn, DateTime? modifiedOn)
        {
            MessageId = messageId; MessageEntityId = messageEntityId; PrimaryEntity = primaryEntity; SecondaryEntity = secondaryEntity;
            Availability = availability; CreatedOn = createdOn; ModifiedOn = modifiedOn;
        }
        public Guid MessageId { get; set; }
        public Guid MessageEntityId { get; set; }
        public string PrimaryEntity { get; set; }
        public string SecondaryEntity { get; set; }
        public CrmPluginStepDeployment Availability { get; set; }
        public DateTime? CreatedOn { get; set; }
        public DateTime? ModifiedOn { get; set; }
    }

    public class CrmPluginAssembly
    {
        public Guid AssemblyId { get; set; }
        public string Name { get; set; }
        public string Version { get; set; }
        public string Culture { get; set; }
        public string PublicKeyToken { get; set; }
        public CrmAssemblySourceType SourceType { get; set; }
        public CrmAssemblyIsolationMode IsolationMode { get; set; }
        public int CustomizationLevel { get; set; }
        public string ServerFileName { get; set; }
        public Dictionary<string, CrmPlugin> Plugins { get; } = new Dictionary<string, CrmPlugin>();
    }

    public class CrmPlugin
    {
        public Guid AssemblyId { get; set; }
        public Guid PluginId { get; set; }
        public string Name { get; set; }
        public string TypeName { get; set; }

        public Dictionary<string, Entity> GenerateCrmEntities()
        {
            var type = new PluginType { Name = Name, TypeName = TypeName, FriendlyName = Name, PluginAssemblyId = new EntityReference(PluginAssembly.EntityLogicalName, AssemblyId) };
            if (PluginId != Guid.Empty) type.PluginTypeId = PluginId;
            return new Dictionary<string, Entity> { { PluginType.EntityLogicalName, type } };
        }
    }

    public class CrmPluginStep
    {
        /// <summary>
        /// Like the other constructors here, this ignores the organization, which the registration
        /// tool's classes keep for their later calls.
        /// </summary>
        public CrmPluginStep(object organization) { }
        public Guid StepId { get; set; }
        public Guid MessageId { get; set; }
        public Guid MessageEntityId { get; set; }
        public Guid AssemblyId { get; set; }
        public Guid PluginId { get; set; }
        public string FilteringAttributes { get; set; }
        public Guid ImpersonatingUserId { get; set; }
        public string Name { get; set; }
        public string UnsecureConfiguration { get; set; }
        public string Description { get; set; }
        public Guid ServiceBusConfigurationId { get; set; }
        public CrmPluginStepMode Mode { get; set; }
        public int Rank { get; set; }
        public CrmPluginStepStage Stage { get; set; }
        public bool Enabled { get; set; }
        public CrmPluginStepDeployment Deployment { get; set; }
        public CrmPluginStepInvocationSource InvocationSource { get; set; }
        public bool DeleteAsyncOperationIfSuccessful { get; set; }

        public Dictionary<string, Entity> GenerateCrmEntities()
        {
            var step = new SdkMessageProcessingStep { Name = Name };
            if (StepId != Guid.Empty) step.SdkMessageProcessingStepId = StepId;
            step["description"] = Description;
            step["mode"] = new OptionSetValue((int)Mode);
            step["stage"] = new OptionSetValue((int)Stage);
            step["rank"] = Rank;
            step["supporteddeployment"] = new OptionSetValue((int)Deployment);
            step["invocationsource"] = new OptionSetValue((int)InvocationSource);
            step["asyncautodelete"] = DeleteAsyncOperationIfSuccessful;
            step["configuration"] = UnsecureConfiguration;
            step["filteringattributes"] = FilteringAttributes;
            step["sdkmessageid"] = new EntityReference(SdkMessage.EntityLogicalName, MessageId);
            step["sdkmessagefilterid"] = MessageEntityId == Guid.Empty ? null : new EntityReference(SdkMessageFilter.EntityLogicalName, MessageEntityId);
            step["plugintypeid"] = new EntityReference(PluginType.EntityLogicalName, PluginId);
            step["eventhandler"] = new EntityReference(PluginType.EntityLogicalName, PluginId);
            step["impersonatinguserid"] = ImpersonatingUserId == Guid.Empty ? null : new EntityReference("systemuser", ImpersonatingUserId);
            step["statecode"] = new OptionSetValue(Enabled ? 0 : 1);
            return new Dictionary<string, Entity> { { SdkMessageProcessingStep.EntityLogicalName, step } };
        }
    }

    public class CrmPluginImage
    {
        public CrmPluginImage(object organization) { }
        public Guid ImageId { get; set; }
        public Guid AssemblyId { get; set; }
        public Guid PluginId { get; set; }
        public Guid StepId { get; set; }
        public string Attributes { get; set; }
        public string EntityAlias { get; set; }
        public string Name { get; set; }
        public CrmPluginImageType ImageType { get; set; }
        public string MessagePropertyName { get; set; }

        public Dictionary<string, Entity> GenerateCrmEntities()
        {
            var image = new SdkMessageProcessingStepImage { Name = Name };
            if (ImageId != Guid.Empty) image.SdkMessageProcessingStepImageId = ImageId;
            image["attributes"] = Attributes;
            image["entityalias"] = EntityAlias;
            image["imagetype"] = new OptionSetValue((int)ImageType);
            image["messagepropertyname"] = MessagePropertyName;
            image["sdkmessageprocessingstepid"] = new EntityReference(SdkMessageProcessingStep.EntityLogicalName, StepId);
            return new Dictionary<string, Entity> { { SdkMessageProcessingStepImage.EntityLogicalName, image } };
        }
    }

    public static class RegistrationHelper
    {
        /// <summary>
        /// Reads the assembly file: its name, version, culture and public key token, and each
        /// public class that implements Microsoft.Xrm.Sdk.IPlugin, keyed by full type name.
        /// </summary>
        public static CrmPluginAssembly RetrievePluginsFromAssembly(string file)
        {
            var assembly = Assembly.LoadFrom(file);
            var name = assembly.GetName();
            var token = name.GetPublicKeyToken();
            var result = new CrmPluginAssembly
            {
                Name = name.Name,
                Version = name.Version.ToString(),
                Culture = string.IsNullOrEmpty(name.CultureName) ? "neutral" : name.CultureName,
                PublicKeyToken = token == null || token.Length == 0 ? null : string.Concat(token.Select(b => b.ToString("x2"))),
                SourceType = CrmAssemblySourceType.Database,
                IsolationMode = CrmAssemblyIsolationMode.None
            };
            foreach (var type in assembly.GetTypes().Where(t => t.IsClass && t.IsPublic && !t.IsAbstract && t.GetInterfaces().Any(i => i.FullName == typeof(IPlugin).FullName)))
                result.Plugins[type.FullName] = new CrmPlugin { Name = type.FullName, TypeName = type.FullName };
            return result;
        }

        /// <summary>
        /// The pluginassembly record of the assembly: its identity, source and isolation mode, and
        /// the file's bytes as base-64 content when it is stored in the database.
        /// </summary>
        public static PluginAssembly RegisterAssembly(string file, CrmPluginAssembly assembly)
        {
            var entity = new PluginAssembly
            {
                Name = assembly.Name,
                Version = assembly.Version,
                Culture = assembly.Culture,
                PublicKeyToken = assembly.PublicKeyToken,
                SourceType = new OptionSetValue((int)assembly.SourceType),
                IsolationMode = new OptionSetValue((int)assembly.IsolationMode)
            };
            if (assembly.SourceType == CrmAssemblySourceType.Database)
                entity.Content = Convert.ToBase64String(File.ReadAllBytes(file));
            if (assembly.AssemblyId != Guid.Empty) entity.PluginAssemblyId = assembly.AssemblyId;
            // The record is only built and returned unsaved; the registration tool's helper
            // instead creates it through the organization service and returns the new id.
            return entity;
        }

        public static Entity RegisterStep(CrmPluginStep step)
        {
            // Also returned unsaved, where the registration tool's helper creates the step record
            // and returns its id.
            return step.GenerateCrmEntities()[SdkMessageProcessingStep.EntityLogicalName];
        }

        public static Entity RegisterImage(CrmPluginImage image, CrmPluginStep step)
        {
            image.StepId = step.StepId;
            return image.GenerateCrmEntities()[SdkMessageProcessingStepImage.EntityLogicalName];
        }
    }
}
