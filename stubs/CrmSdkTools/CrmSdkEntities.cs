/*
 * Stands in for the early-bound CRM entity classes (namespace CrmSdk) that the first commit
 * generated from the CRM metadata and does not hold: only the entities and attributes that Helper
 * and the columns use, each a Microsoft.Xrm.Sdk.Entity whose properties read and write its
 * attributes under the CRM attribute names.
 */
using System;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Client;

namespace CrmSdk
{
    /// <summary>
    /// Unlike the classes CrmSvcUtil generates, these properties carry no AttributeLogicalName
    /// attributes and raise no property-changing or property-changed notifications, and no class
    /// here overrides Id.
    /// </summary>
    [EntityLogicalName("publisher")]
    public class Publisher : Entity
    {
        public const string EntityLogicalName = "publisher";
        public Publisher() : base(EntityLogicalName) { }
        /// <summary>
        /// Setting null leaves Id unchanged, while generated classes reset Id to Guid.Empty; with
        /// no Id override, setting Id does not write publisherid as it does in generated classes.
        /// </summary>
        public Guid? PublisherId { get { return GetAttributeValue<Guid?>("publisherid"); } set { this["publisherid"] = value; if (value.HasValue) Id = value.Value; } }
        public string UniqueName { get { return GetAttributeValue<string>("uniquename"); } set { this["uniquename"] = value; } }
        public string FriendlyName { get { return GetAttributeValue<string>("friendlyname"); } set { this["friendlyname"] = value; } }
        public string SupportingWebsiteUrl { get { return GetAttributeValue<string>("supportingwebsiteurl"); } set { this["supportingwebsiteurl"] = value; } }
        public string CustomizationPrefix { get { return GetAttributeValue<string>("customizationprefix"); } set { this["customizationprefix"] = value; } }
        public string EMailAddress { get { return GetAttributeValue<string>("emailaddress"); } set { this["emailaddress"] = value; } }
        public string Description { get { return GetAttributeValue<string>("description"); } set { this["description"] = value; } }
        public string Address1_Line1 { get { return GetAttributeValue<string>("address1_line1"); } set { this["address1_line1"] = value; } }
        public string Address1_StateOrProvince { get { return GetAttributeValue<string>("address1_stateorprovince"); } set { this["address1_stateorprovince"] = value; } }
        public string Address1_City { get { return GetAttributeValue<string>("address1_city"); } set { this["address1_city"] = value; } }
        public string Address1_PostalCode { get { return GetAttributeValue<string>("address1_postalcode"); } set { this["address1_postalcode"] = value; } }
        public string Address1_Country { get { return GetAttributeValue<string>("address1_country"); } set { this["address1_country"] = value; } }
        public string Address1_Telephone1 { get { return GetAttributeValue<string>("address1_telephone1"); } set { this["address1_telephone1"] = value; } }
        public string Address2_Line1 { get { return GetAttributeValue<string>("address2_line1"); } set { this["address2_line1"] = value; } }
        public string Address2_StateOrProvince { get { return GetAttributeValue<string>("address2_stateorprovince"); } set { this["address2_stateorprovince"] = value; } }
        public string Address2_City { get { return GetAttributeValue<string>("address2_city"); } set { this["address2_city"] = value; } }
        public string Address2_PostalCode { get { return GetAttributeValue<string>("address2_postalcode"); } set { this["address2_postalcode"] = value; } }
        public string Address2_Country { get { return GetAttributeValue<string>("address2_country"); } set { this["address2_country"] = value; } }
        public string Address2_Telephone1 { get { return GetAttributeValue<string>("address2_telephone1"); } set { this["address2_telephone1"] = value; } }
    }

    [EntityLogicalName("solution")]
    public class Solution : Entity
    {
        public const string EntityLogicalName = "solution";
        public Solution() : base(EntityLogicalName) { }
        /// <summary>
        /// Null leaves Id unchanged, unlike generated code, which resets it to Guid.Empty.
        /// </summary>
        public Guid? SolutionId { get { return GetAttributeValue<Guid?>("solutionid"); } set { this["solutionid"] = value; if (value.HasValue) Id = value.Value; } }
        public string UniqueName { get { return GetAttributeValue<string>("uniquename"); } set { this["uniquename"] = value; } }
        public string FriendlyName { get { return GetAttributeValue<string>("friendlyname"); } set { this["friendlyname"] = value; } }
        public string Description { get { return GetAttributeValue<string>("description"); } set { this["description"] = value; } }
        public string Version { get { return GetAttributeValue<string>("version"); } set { this["version"] = value; } }
        public EntityReference PublisherId { get { return GetAttributeValue<EntityReference>("publisherid"); } set { this["publisherid"] = value; } }
    }

    [EntityLogicalName("pluginassembly")]
    public class PluginAssembly : Entity
    {
        public const string EntityLogicalName = "pluginassembly";
        public PluginAssembly() : base(EntityLogicalName) { }
        public Guid? PluginAssemblyId { get { return GetAttributeValue<Guid?>("pluginassemblyid"); } set { this["pluginassemblyid"] = value; if (value.HasValue) Id = value.Value; } }
        public string Name { get { return GetAttributeValue<string>("name"); } set { this["name"] = value; } }
        public string Content { get { return GetAttributeValue<string>("content"); } set { this["content"] = value; } }
        public string Culture { get { return GetAttributeValue<string>("culture"); } set { this["culture"] = value; } }
        public string PublicKeyToken { get { return GetAttributeValue<string>("publickeytoken"); } set { this["publickeytoken"] = value; } }
        public string Version { get { return GetAttributeValue<string>("version"); } set { this["version"] = value; } }
        public OptionSetValue SourceType { get { return GetAttributeValue<OptionSetValue>("sourcetype"); } set { this["sourcetype"] = value; } }
        public OptionSetValue IsolationMode { get { return GetAttributeValue<OptionSetValue>("isolationmode"); } set { this["isolationmode"] = value; } }
    }

    [EntityLogicalName("plugintype")]
    public class PluginType : Entity
    {
        public const string EntityLogicalName = "plugintype";
        public PluginType() : base(EntityLogicalName) { }
        /// <summary>
        /// Null leaves Id unchanged, unlike generated code, which resets it to Guid.Empty.
        /// </summary>
        public Guid? PluginTypeId { get { return GetAttributeValue<Guid?>("plugintypeid"); } set { this["plugintypeid"] = value; if (value.HasValue) Id = value.Value; } }
        public string Name { get { return GetAttributeValue<string>("name"); } set { this["name"] = value; } }
        public string TypeName { get { return GetAttributeValue<string>("typename"); } set { this["typename"] = value; } }
        public string FriendlyName { get { return GetAttributeValue<string>("friendlyname"); } set { this["friendlyname"] = value; } }
        public EntityReference PluginAssemblyId { get { return GetAttributeValue<EntityReference>("pluginassemblyid"); } set { this["pluginassemblyid"] = value; } }
    }

    [EntityLogicalName("sdkmessage")]
    public class SdkMessage : Entity
    {
        public const string EntityLogicalName = "sdkmessage";
        public SdkMessage() : base(EntityLogicalName) { }
        public Guid? SdkMessageId { get { return GetAttributeValue<Guid?>("sdkmessageid"); } set { this["sdkmessageid"] = value; if (value.HasValue) Id = value.Value; } }
        public string Name { get { return GetAttributeValue<string>("name"); } set { this["name"] = value; } }
    }

    [EntityLogicalName("sdkmessagefilter")]
    public class SdkMessageFilter : Entity
    {
        public const string EntityLogicalName = "sdkmessagefilter";
        public SdkMessageFilter() : base(EntityLogicalName) { }
        /// <summary>
        /// Null leaves Id unchanged, unlike generated code, which resets it to Guid.Empty.
        /// </summary>
        public Guid? SdkMessageFilterId { get { return GetAttributeValue<Guid?>("sdkmessagefilterid"); } set { this["sdkmessagefilterid"] = value; if (value.HasValue) Id = value.Value; } }
        public string PrimaryObjectTypeCode { get { return GetAttributeValue<string>("primaryobjecttypecode"); } set { this["primaryobjecttypecode"] = value; } }
        public string SecondaryObjectTypeCode { get { return GetAttributeValue<string>("secondaryobjecttypecode"); } set { this["secondaryobjecttypecode"] = value; } }
        public EntityReference SdkMessageId { get { return GetAttributeValue<EntityReference>("sdkmessageid"); } set { this["sdkmessageid"] = value; } }
    }

    [EntityLogicalName("sdkmessageprocessingstep")]
    public class SdkMessageProcessingStep : Entity
    {
        public const string EntityLogicalName = "sdkmessageprocessingstep";
        public SdkMessageProcessingStep() : base(EntityLogicalName) { }
        public Guid? SdkMessageProcessingStepId { get { return GetAttributeValue<Guid?>("sdkmessageprocessingstepid"); } set { this["sdkmessageprocessingstepid"] = value; if (value.HasValue) Id = value.Value; } }
        public string Name { get { return GetAttributeValue<string>("name"); } set { this["name"] = value; } }
    }

    [EntityLogicalName("sdkmessageprocessingstepimage")]
    public class SdkMessageProcessingStepImage : Entity
    {
        public const string EntityLogicalName = "sdkmessageprocessingstepimage";
        public SdkMessageProcessingStepImage() : base(EntityLogicalName) { }
        /// <summary>
        /// Null leaves Id unchanged, unlike generated code, which resets it to Guid.Empty.
        /// </summary>
        public Guid? SdkMessageProcessingStepImageId { get { return GetAttributeValue<Guid?>("sdkmessageprocessingstepimageid"); } set { this["sdkmessageprocessingstepimageid"] = value; if (value.HasValue) Id = value.Value; } }
        public string Name { get { return GetAttributeValue<string>("name"); } set { this["name"] = value; } }
    }


    [EntityLogicalName("activityparty")]
    public class ActivityParty : Entity
    {
        public const string EntityLogicalName = "activityparty";
        public ActivityParty() : base(EntityLogicalName) { }
        public Guid? ActivityPartyId { get { return GetAttributeValue<Guid?>("activitypartyid"); } set { this["activitypartyid"] = value; if (value.HasValue) Id = value.Value; } }
        public EntityReference PartyId { get { return GetAttributeValue<EntityReference>("partyid"); } set { this["partyid"] = value; } }
    }
}

namespace lanleRa.PelroTec.Connectors.Crm2011
{
    [EntityLogicalName("sdkmessagerequestfield")]
    public class SdkMessageRequestField : Entity
    {
        public const string EntityLogicalName = "sdkmessagerequestfield";
        public SdkMessageRequestField() : base(EntityLogicalName) { }
        /// <summary>
        /// Null leaves Id unchanged, unlike generated code, which resets it to Guid.Empty.
        /// </summary>
        public Guid? SdkMessageRequestFieldId { get { return GetAttributeValue<Guid?>("sdkmessagerequestfieldid"); } set { this["sdkmessagerequestfieldid"] = value; if (value.HasValue) Id = value.Value; } }
        public string Name { get { return GetAttributeValue<string>("name"); } set { this["name"] = value; } }
        public string PublicName { get { return GetAttributeValue<string>("publicname"); } set { this["publicname"] = value; } }
        public string ClrParser { get { return GetAttributeValue<string>("clrparser"); } set { this["clrparser"] = value; } }
        public string Parser { get { return GetAttributeValue<string>("parser"); } set { this["parser"] = value; } }
    }

    [EntityLogicalName("calendarrule")]
    public class CalendarRule : Entity
    {
        public const string EntityLogicalName = "calendarrule";
        public CalendarRule() : base(EntityLogicalName) { }
        /// <summary>
        /// Null leaves Id unchanged, unlike generated code, which resets it to Guid.Empty.
        /// </summary>
        public Guid? CalendarRuleId { get { return GetAttributeValue<Guid?>("calendarruleid"); } set { this["calendarruleid"] = value; if (value.HasValue) Id = value.Value; } }
    }
}
