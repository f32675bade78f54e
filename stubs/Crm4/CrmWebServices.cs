/*
 * Stands in for Crm's web references to the CRM 4.0 services (lanleRa.PelroTec.Crm.CrmSdk =
 * CrmService.asmx, .CrmSdk.Discovery = CrmDiscoveryService.asmx, .CrmMetaDataService =
 * MetadataService.asmx) and the Passport logon helper, and for the same web references of the CRM 4
 * connector (Connectors.Microsoft.Dynamics.Crm, built with CRM4_CONNECTOR: the same types under
 * lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm.*). Only the members Crm and Connectors.Microsoft.Dynamics.Crm call are here. There
 * is no CRM 4 server, so the proxies work on the organizations of CrmStub.Crm4Server (in-memory
 * organizations of stubs/Crm read from its data file), found by the organization name of the
 * authentication token and opened with the proxy's network credentials: records are created,
 * updated, deleted and queried there, fetch XML runs there, and metadata is read from and updated in
 * that organization's entity definitions; each change is written back to the data file.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Web.Services.Protocols;
using System.Xml;
using CrmStub;
using Xrm = Microsoft.Xrm.Sdk;
using XrmQuery = Microsoft.Xrm.Sdk.Query;
using XrmMessages = Microsoft.Xrm.Sdk.Messages;
using XrmMetadata = Microsoft.Xrm.Sdk.Metadata;

#if CRM4_CONNECTOR
namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm
#else
namespace lanleRa.PelroTec.Crm
#endif
{
    /// <summary>Passport (Windows Live ID) logon: no Passport service can be reached here, so it refuses.</summary>
    public class LogonManager
    {
        public string Logon(string userName, string password, string partner, string policy, string environment)
        {
            throw new InvalidOperationException("Passport logon is not available.");
        }
    }
}

#if CRM4_CONNECTOR
namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm.CrmSdk
#else
namespace lanleRa.PelroTec.Crm.CrmSdk
#endif
{
    public class CrmAuthenticationToken
    {
#if CRM4_CONNECTOR
        public CrmSdk.AuthenticationType AuthenticationType;
#else
        public int AuthenticationType;
#endif
        public string CrmTicket;
        public string OrganizationName;
    }

    public enum AuthenticationType { AD, Passport, Spla }
    public abstract class Request { }
    public abstract class Response { }
    public class QueryExpressionToFetchXmlRequest : Request { public QueryBase Query; }
    public class QueryExpressionToFetchXmlResponse : Response { public string FetchXml; }
    public class ExecuteFetchRequest : Request { public string FetchXml; }
    public class ExecuteFetchResponse : Response { public string FetchXmlResult; }
    public abstract class TargetDelete { }
    public class TargetDeleteDuplicateRule : TargetDelete { public Guid EntityId; }
    public class DeleteRequest : Request { public TargetDelete Target; }
    public class DeleteResponse : Response { }
    public abstract class TargetCompound { }
    public class TargetCompoundDuplicateRule : TargetCompound { public duplicaterule DuplicateRule; public duplicaterulecondition[] DuplicateRuleConditions; }
    public class CompoundCreateRequest : Request { public TargetCompound Target; }
    public class CompoundCreateResponse : Response { public Guid Id; }
    public class RetrieveMultipleRequest : Request { public QueryBase Query; public bool ReturnDynamicEntities; }
    public class RetrieveMultipleResponse : Response { public BusinessEntityCollection BusinessEntityCollection; }
    public class TargetCreateDynamic { public DynamicEntity Entity; }
    public class TargetUpdateDynamic { public DynamicEntity Entity; }
    public class TargetDeleteDynamic : TargetDelete { public string EntityName; public Guid EntityId; }
    public abstract class OptionalParameter { }
    public class CreateDuplicatesOptionalParameter : OptionalParameter { public bool Value; }
    public class CreateRequest : Request { public TargetCreateDynamic Target; public OptionalParameter[] OptionalParameters; }
    public class CreateResponse : Response { public Guid id; }
    public class UpdateRequest : Request { public TargetUpdateDynamic Target; }
    public class UpdateResponse : Response { }
    public class ImportAllXmlRequest : Request { public string CustomizationXml; }
    public class PublishAllXmlRequest : Request { }

    [System.Xml.Serialization.XmlInclude(typeof(DynamicEntity))]
    public abstract class BusinessEntity { }
    public class BusinessEntityCollection { public string EntityName; public BusinessEntity[] BusinessEntities; }
    public class DynamicEntity : BusinessEntity
    {
        public string Name;
        public Property[] Properties = new Property[0];

        /// <summary>The value of the named property (its CRM type, e.g. Lookup or CrmMoney, or a string); setting replaces or adds the property.</summary>
        public object this[string name]
        {
            get
            {
                Property property = Properties.FirstOrDefault(p => p.Name == name);
                if (property == null) throw new KeyNotFoundException("The property " + name + " is not in the entity " + Name + ".");
                return property.GetType().GetField("Value").GetValue(property);
            }
            set
            {
                Type type = value is string ? typeof(StringProperty) : typeof(Property).Assembly.GetType(typeof(Property).Namespace + "." + value.GetType().Name + "Property");
                if (type == null) throw new ArgumentException("A " + value.GetType().Name + " value has no CRM property type.");
                var property = (Property)Activator.CreateInstance(type);
                property.Name = name;
                type.GetField("Value").SetValue(property, value);
                Properties = Properties.Where(p => p.Name != name).Concat(new[] { property }).ToArray();
            }
        }
    }
    public enum EntityName { duplicaterule, duplicaterulecondition }
    public class duplicaterule : BusinessEntity
    {
        public string baseentityname, matchingentityname, name, description;
        public Key duplicateruleid;
    }
    public class duplicaterulecondition : BusinessEntity
    {
        public string baseattributename, matchingattributename;
        public Picklist operatorcode;
        public Key duplicateruleconditionid;
    }

    // the serializer writes a record's properties under their CRM types, as the generated proxies declare them
    [System.Xml.Serialization.XmlInclude(typeof(StringProperty))]
    [System.Xml.Serialization.XmlInclude(typeof(CrmMoneyProperty))]
    [System.Xml.Serialization.XmlInclude(typeof(CrmBooleanProperty))]
    [System.Xml.Serialization.XmlInclude(typeof(CrmDateTimeProperty))]
    [System.Xml.Serialization.XmlInclude(typeof(PicklistProperty))]
    [System.Xml.Serialization.XmlInclude(typeof(CrmDecimalProperty))]
    [System.Xml.Serialization.XmlInclude(typeof(CrmFloatProperty))]
    [System.Xml.Serialization.XmlInclude(typeof(CrmNumberProperty))]
    [System.Xml.Serialization.XmlInclude(typeof(KeyProperty))]
    [System.Xml.Serialization.XmlInclude(typeof(UniqueIdentifierProperty))]
    [System.Xml.Serialization.XmlInclude(typeof(LookupProperty))]
    [System.Xml.Serialization.XmlInclude(typeof(CustomerProperty))]
    [System.Xml.Serialization.XmlInclude(typeof(OwnerProperty))]
    [System.Xml.Serialization.XmlInclude(typeof(StatusProperty))]
    [System.Xml.Serialization.XmlInclude(typeof(EntityNameReferenceProperty))]
    public abstract class Property { public string Name; }
    public class StringProperty : Property { public string Value; }
    public class CrmMoneyProperty : Property { public CrmMoney Value; }
    public class CrmBooleanProperty : Property { public CrmBoolean Value; public CrmBooleanProperty() { } public CrmBooleanProperty(string name, CrmBoolean value) { Name = name; Value = value; } }
    public class CrmDateTimeProperty : Property { public CrmDateTime Value; }
    public class PicklistProperty : Property { public Picklist Value; }
    public class CrmDecimalProperty : Property { public CrmDecimal Value; }
    public class CrmFloatProperty : Property { public CrmFloat Value; }
    public class CrmNumberProperty : Property { public CrmNumber Value; }
    public class KeyProperty : Property { public Key Value; public KeyProperty() { } public KeyProperty(string name, Key value) { Name = name; Value = value; } }
    public class UniqueIdentifierProperty : Property { public UniqueIdentifier Value; }
    public class LookupProperty : Property { public Lookup Value; }
    public class CustomerProperty : Property { public Customer Value; }
    public class OwnerProperty : Property { public Owner Value; }
    public class StatusProperty : Property { public Status Value; }
    public class EntityNameReferenceProperty : Property { public EntityNameReference Value; }
    public class CrmMoney { public decimal Value; }
    public class CrmBoolean { public bool Value; public CrmBoolean() { } public CrmBoolean(bool value) { Value = value; } }
    public class CrmDateTime { public string Value; public string date, time; }
    public class Picklist { public int Value; public Picklist() { } public Picklist(int value) { Value = value; } }
    public class CrmDecimal { public decimal Value; }
    public class CrmFloat { public double Value; }
    public class CrmNumber { public int Value; }
    public class Key { public Guid Value; public Key() { } public Key(Guid value) { Value = value; } }
    public class UniqueIdentifier { public Guid Value; public UniqueIdentifier() { } public UniqueIdentifier(Guid value) { Value = value; } }
    /// <summary>A reference to a record of the entity type named.</summary>
    public class Lookup { public string type; public Guid Value; public Lookup() { } public Lookup(string type, Guid value) { this.type = type; Value = value; } }
    public class Customer : Lookup { public Customer() { } public Customer(string type, Guid value) : base(type, value) { } }
    public class Owner : Lookup { public Owner() { } public Owner(string type, Guid value) : base(type, value) { } }
    public class Status { public int Value; }
    public class EntityNameReference { public string Value; public EntityNameReference() { } public EntityNameReference(string value) { Value = value; } }

    public abstract class ColumnSetBase { }
    public class AllColumns : ColumnSetBase { }
    public class ColumnSet : ColumnSetBase { public string[] Attributes; }
    public abstract class QueryBase { public string EntityName; public ColumnSetBase ColumnSet; }
    public class QueryExpression : QueryBase
    {
        public bool Distinct;
        public FilterExpression Criteria;
        public LinkEntity[] LinkEntities;
        public OrderExpression[] Orders;
        public PagingInfo PageInfo;
    }
    public class QueryByAttribute : QueryBase { public string[] Attributes; public object[] Values; }
    public class PagingInfo { public int Count; public int PageNumber; }
    public class ConditionExpression { public string AttributeName; public ConditionOperator Operator; public object[] Values; }
    public class FilterExpression { public LogicalOperator FilterOperator; public ConditionExpression[] Conditions; public FilterExpression[] Filters; }
    public class LinkEntity
    {
        public string LinkFromEntityName, LinkFromAttributeName, LinkToEntityName, LinkToAttributeName;
        public JoinOperator JoinOperator;
        public FilterExpression LinkCriteria;
        public LinkEntity[] LinkEntities;
    }
    public class OrderExpression { public string AttributeName; public OrderType OrderType; }
    public enum OrderType { Ascending, Descending }
    public enum LogicalOperator { And, Or }
    public enum JoinOperator { Inner, LeftOuter, Natural }
    public enum ConditionOperator
    {
        Equal, NotEqual, GreaterThan, LessThan, GreaterEqual, LessEqual, Like, NotLike, In, NotIn, Between, NotBetween,
        Null, NotNull, Yesterday, Today, Tomorrow, Last7Days, Next7Days, LastWeek, ThisWeek, NextWeek, LastMonth,
        ThisMonth, NextMonth, On, OnOrBefore, OnOrAfter, LastYear, ThisYear, NextYear, LastXHours, NextXHours,
        LastXDays, NextXDays, LastXWeeks, NextXWeeks, LastXMonths, NextXMonths, LastXYears, NextXYears, EqualUserId,
        NotEqualUserId, EqualBusinessId, NotEqualBusinessId, EqualUserLanguage, NotOn, OlderThanXMonths
    }

    [System.Web.Services.WebServiceBinding(Name = "CrmServiceSoap", Namespace = "http://schemas.microsoft.com/crm/2007/WebServices")]
    public class CrmService : SoapHttpClientProtocol
    {
        public CrmAuthenticationToken CrmAuthenticationTokenValue;

        Xrm.IOrganizationService Organization
        {
            get { return Crm4Server.Organization(CrmAuthenticationTokenValue == null ? null : CrmAuthenticationTokenValue.OrganizationName, Credentials); }
        }

        public Response Execute(Request request)
        {
            if (request is ExecuteFetchRequest)
                return new ExecuteFetchResponse { FetchXmlResult = new global::Microsoft.Crm.Sdk.CrmService(Organization).Fetch(((ExecuteFetchRequest)request).FetchXml) };
            if (request is QueryExpressionToFetchXmlRequest)
                return new QueryExpressionToFetchXmlResponse { FetchXml = FetchXml((QueryExpression)((QueryExpressionToFetchXmlRequest)request).Query) };
            if (request is RetrieveMultipleRequest)
                return new RetrieveMultipleResponse { BusinessEntityCollection = RetrieveMultiple(((RetrieveMultipleRequest)request).Query) };
            if (request is CreateRequest)
                return new CreateResponse { id = Create(((CreateRequest)request).Target.Entity) };
            if (request is UpdateRequest)
            {
                Organization.Update(ToEntity(((UpdateRequest)request).Target.Entity));
                Crm4Server.Save();
                return new UpdateResponse();
            }
            if (request is DeleteRequest && ((DeleteRequest)request).Target is TargetDeleteDynamic)
            {
                var target = (TargetDeleteDynamic)((DeleteRequest)request).Target;
                Delete(target.EntityName, target.EntityId);
                return new DeleteResponse();
            }
            if (request is DeleteRequest && ((DeleteRequest)request).Target is TargetDeleteDuplicateRule)
            {
                Delete("duplicaterule", ((TargetDeleteDuplicateRule)((DeleteRequest)request).Target).EntityId);
                return new DeleteResponse();
            }
            if (request is CompoundCreateRequest && ((CompoundCreateRequest)request).Target is TargetCompoundDuplicateRule)
            {
                var target = (TargetCompoundDuplicateRule)((CompoundCreateRequest)request).Target;
                Guid id = Create(target.DuplicateRule);
                foreach (duplicaterulecondition condition in target.DuplicateRuleConditions ?? new duplicaterulecondition[0])
                {
                    Xrm.Entity entity = ToEntity(condition);
                    entity["regardingobjectid"] = new Xrm.EntityReference("duplicaterule", id);
                    Organization.Create(entity);
                }
                Crm4Server.Save();
                return new CompoundCreateResponse { Id = id };
            }
            throw new SoapException("The request " + request.GetType().Name + " is not handled by this server.", SoapException.ServerFaultCode);
        }

        public Guid Create(BusinessEntity entity)
        {
            Guid id = Organization.Create(ToEntity(entity));
            Crm4Server.Save();
            return id;
        }

        public void Delete(string entityName, Guid id)
        {
            Organization.Delete(entityName, id);
            Crm4Server.Save();
        }

        public BusinessEntityCollection RetrieveMultiple(QueryBase query)
        {
            XrmQuery.QueryBase xrmQuery;
            if (query is QueryByAttribute)
            {
                var byAttribute = (QueryByAttribute)query;
                var q = new XrmQuery.QueryByAttribute(byAttribute.EntityName) { ColumnSet = Columns(query.ColumnSet) };
                q.Attributes.AddRange(byAttribute.Attributes);
                q.Values.AddRange(byAttribute.Values);
                xrmQuery = q;
            }
            else
            {
                var expression = (QueryExpression)query;
                var q = new XrmQuery.QueryExpression(expression.EntityName) { ColumnSet = Columns(query.ColumnSet), Distinct = expression.Distinct };
                if (expression.Criteria != null) q.Criteria = Filter(expression.Criteria);
                foreach (LinkEntity link in expression.LinkEntities ?? new LinkEntity[0]) q.LinkEntities.Add(Link(link));
                foreach (OrderExpression order in expression.Orders ?? new OrderExpression[0]) q.AddOrder(order.AttributeName, (XrmQuery.OrderType)(int)order.OrderType);
                if (expression.PageInfo != null && expression.PageInfo.Count > 0) q.PageInfo = new XrmQuery.PagingInfo { Count = expression.PageInfo.Count, PageNumber = Math.Max(1, expression.PageInfo.PageNumber) };
                xrmQuery = q;
            }
            var result = new BusinessEntityCollection { EntityName = query.EntityName };
            result.BusinessEntities = Organization.RetrieveMultiple(xrmQuery).Entities.Select(FromEntity).ToArray();
            return result;
        }

        #region CRM 4 <-> organization

        static XrmQuery.ColumnSet Columns(ColumnSetBase columns)
        {
            var set = columns as ColumnSet;
            return set == null ? new XrmQuery.ColumnSet(true) : new XrmQuery.ColumnSet(set.Attributes);
        }

        static XrmQuery.FilterExpression Filter(FilterExpression filter)
        {
            var result = new XrmQuery.FilterExpression((XrmQuery.LogicalOperator)(int)filter.FilterOperator);
            foreach (ConditionExpression c in filter.Conditions ?? new ConditionExpression[0])
                result.AddCondition(c.AttributeName, (XrmQuery.ConditionOperator)Enum.Parse(typeof(XrmQuery.ConditionOperator), c.Operator.ToString()), c.Values ?? new object[0]);
            foreach (FilterExpression f in filter.Filters ?? new FilterExpression[0]) result.AddFilter(Filter(f));
            return result;
        }

        static XrmQuery.LinkEntity Link(LinkEntity link)
        {
            var result = new XrmQuery.LinkEntity(link.LinkFromEntityName, link.LinkToEntityName, link.LinkFromAttributeName, link.LinkToAttributeName, (XrmQuery.JoinOperator)(int)link.JoinOperator);
            if (link.LinkCriteria != null) result.LinkCriteria = Filter(link.LinkCriteria);
            foreach (LinkEntity child in link.LinkEntities ?? new LinkEntity[0]) result.LinkEntities.Add(Link(child));
            return result;
        }

        static Xrm.Entity ToEntity(BusinessEntity entity)
        {
            var dynamic = entity as DynamicEntity;
            var result = new Xrm.Entity(dynamic != null ? dynamic.Name : entity.GetType().Name);
            if (dynamic != null)
            {
                foreach (Property property in dynamic.Properties ?? new Property[0])
                    Set(result, property.Name, property.GetType().GetField("Value").GetValue(property));
            }
            else
            {
                foreach (FieldInfo field in entity.GetType().GetFields())
                    Set(result, field.Name, field.GetValue(entity));
            }
            return result;
        }

        static void Set(Xrm.Entity entity, string name, object value)
        {
            if (value == null) return;
            if (value is Key) { entity.Id = ((Key)value).Value; value = entity.Id; }
            else if (value is Picklist) value = new Xrm.OptionSetValue(((Picklist)value).Value);
            else if (value is Lookup) value = new Xrm.EntityReference(((Lookup)value).type, ((Lookup)value).Value);
            else if (value is Status) value = new Xrm.OptionSetValue(((Status)value).Value);
            else if (value is CrmMoney) value = new Xrm.Money(((CrmMoney)value).Value);
            else if (value is CrmDateTime) value = DateTime.Parse(((CrmDateTime)value).Value, CultureInfo.InvariantCulture);
            else if (!(value is string)) value = value.GetType().GetField("Value").GetValue(value);
            entity[name] = value;
        }

        static BusinessEntity FromEntity(Xrm.Entity entity)
        {
            Type type = typeof(BusinessEntity).Assembly.GetType(typeof(BusinessEntity).Namespace + "." + entity.LogicalName);
            if (type != null && typeof(BusinessEntity).IsAssignableFrom(type))
            {
                var typed = (BusinessEntity)Activator.CreateInstance(type);
                foreach (FieldInfo field in type.GetFields())
                    if (entity.Contains(field.Name)) field.SetValue(typed, Value(entity[field.Name], field.FieldType));
                return typed;
            }
            var properties = new List<Property>();
            foreach (var attribute in entity.Attributes)
            {
                object v = attribute.Value;
                Property p;
                if (v is Guid) p = new UniqueIdentifierProperty { Value = new UniqueIdentifier { Value = (Guid)v } };
                else if (v is Xrm.OptionSetValue) p = new PicklistProperty { Value = new Picklist(((Xrm.OptionSetValue)v).Value) };
                else if (v is Xrm.Money) p = new CrmMoneyProperty { Value = new CrmMoney { Value = ((Xrm.Money)v).Value } };
                else if (v is bool) p = new CrmBooleanProperty { Value = new CrmBoolean { Value = (bool)v } };
                else if (v is DateTime) p = new CrmDateTimeProperty { Value = new CrmDateTime { Value = ((DateTime)v).ToString("s", CultureInfo.InvariantCulture) } };
                else if (v is int) p = new CrmNumberProperty { Value = new CrmNumber { Value = (int)v } };
                else if (v is decimal) p = new CrmDecimalProperty { Value = new CrmDecimal { Value = (decimal)v } };
                else if (v is double) p = new CrmFloatProperty { Value = new CrmFloat { Value = (double)v } };
                else if (v is Xrm.EntityReference) p = new LookupProperty { Value = new Lookup(((Xrm.EntityReference)v).LogicalName, ((Xrm.EntityReference)v).Id) };
                else p = new StringProperty { Value = Convert.ToString(v, CultureInfo.InvariantCulture) };
                p.Name = attribute.Key;
                properties.Add(p);
            }
            if (entity.Id != Guid.Empty)
            {
                properties.RemoveAll(p => p.Name == entity.LogicalName + "id");
                properties.Insert(0, new KeyProperty { Name = entity.LogicalName + "id", Value = new Key { Value = entity.Id } });
            }
            return new DynamicEntity { Name = entity.LogicalName, Properties = properties.ToArray() };
        }

        static object Value(object value, Type type)
        {
            if (value is Xrm.OptionSetValue) value = ((Xrm.OptionSetValue)value).Value;
            else if (value is Xrm.Money) value = ((Xrm.Money)value).Value;
            else if (value is Xrm.EntityReference) value = ((Xrm.EntityReference)value).Id;
            if (type == typeof(string)) return Convert.ToString(value, CultureInfo.InvariantCulture);
            if (type == typeof(Picklist)) return new Picklist((int)value);
            if (type == typeof(CrmDateTime)) return new CrmDateTime { Value = ((DateTime)value).ToString("s", CultureInfo.InvariantCulture) };
            object wrapper = Activator.CreateInstance(type);
            FieldInfo field = type.GetField("Value");
            field.SetValue(wrapper, value);
            return wrapper;
        }

        #endregion

        #region QueryExpression -> fetch XML

        static readonly Dictionary<ConditionOperator, string> FetchOperators = new Dictionary<ConditionOperator, string>
        {
            { ConditionOperator.Equal, "eq" }, { ConditionOperator.NotEqual, "ne" }, { ConditionOperator.GreaterThan, "gt" },
            { ConditionOperator.GreaterEqual, "ge" }, { ConditionOperator.LessThan, "lt" }, { ConditionOperator.LessEqual, "le" },
            { ConditionOperator.Like, "like" }, { ConditionOperator.NotLike, "not-like" }, { ConditionOperator.In, "in" },
            { ConditionOperator.NotIn, "not-in" }, { ConditionOperator.Between, "between" }, { ConditionOperator.NotBetween, "not-between" },
            { ConditionOperator.Null, "null" }, { ConditionOperator.NotNull, "not-null" }
        };

        static string FetchXml(QueryExpression query)
        {
            var text = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                writer.WriteStartElement("fetch");
                writer.WriteAttributeString("mapping", "logical");
                if (query.Distinct) writer.WriteAttributeString("distinct", "true");
                writer.WriteStartElement("entity");
                writer.WriteAttributeString("name", query.EntityName);
                WriteColumns(writer, query.ColumnSet);
                foreach (OrderExpression order in query.Orders ?? new OrderExpression[0])
                {
                    writer.WriteStartElement("order");
                    writer.WriteAttributeString("attribute", order.AttributeName);
                    writer.WriteAttributeString("descending", order.OrderType == OrderType.Descending ? "true" : "false");
                    writer.WriteEndElement();
                }
                if (query.Criteria != null) WriteFilter(writer, query.Criteria);
                foreach (LinkEntity link in query.LinkEntities ?? new LinkEntity[0]) WriteLink(writer, link);
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            return text.ToString();
        }

        static void WriteColumns(XmlWriter writer, ColumnSetBase columns)
        {
            var set = columns as ColumnSet;
            if (set == null) { writer.WriteElementString("all-attributes", ""); return; }
            foreach (string attribute in set.Attributes ?? new string[0])
            {
                writer.WriteStartElement("attribute");
                writer.WriteAttributeString("name", attribute);
                writer.WriteEndElement();
            }
        }

        static void WriteFilter(XmlWriter writer, FilterExpression filter)
        {
            writer.WriteStartElement("filter");
            writer.WriteAttributeString("type", filter.FilterOperator == LogicalOperator.Or ? "or" : "and");
            foreach (ConditionExpression condition in filter.Conditions ?? new ConditionExpression[0])
            {
                string op;
                if (!FetchOperators.TryGetValue(condition.Operator, out op)) throw new SoapException("The operator " + condition.Operator + " is not handled by this server.", SoapException.ServerFaultCode);
                writer.WriteStartElement("condition");
                writer.WriteAttributeString("attribute", condition.AttributeName);
                writer.WriteAttributeString("operator", op);
                object[] values = condition.Values ?? new object[0];
                if (values.Length == 1 && op != "in" && op != "not-in") writer.WriteAttributeString("value", Convert.ToString(values[0], CultureInfo.InvariantCulture));
                else foreach (object value in values) writer.WriteElementString("value", Convert.ToString(value, CultureInfo.InvariantCulture));
                writer.WriteEndElement();
            }
            foreach (FilterExpression child in filter.Filters ?? new FilterExpression[0]) WriteFilter(writer, child);
            writer.WriteEndElement();
        }

        static void WriteLink(XmlWriter writer, LinkEntity link)
        {
            writer.WriteStartElement("link-entity");
            writer.WriteAttributeString("name", link.LinkToEntityName);
            writer.WriteAttributeString("from", link.LinkToAttributeName);
            writer.WriteAttributeString("to", link.LinkFromAttributeName);
            writer.WriteAttributeString("link-type", link.JoinOperator == JoinOperator.LeftOuter ? "outer" : "inner");
            if (link.LinkCriteria != null) WriteFilter(writer, link.LinkCriteria);
            foreach (LinkEntity child in link.LinkEntities ?? new LinkEntity[0]) WriteLink(writer, child);
            writer.WriteEndElement();
        }

        #endregion
    }
}

#if CRM4_CONNECTOR
namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm.CrmSdk.Discovery
#else
namespace lanleRa.PelroTec.Crm.CrmSdk.Discovery
#endif
{
    public abstract class Request { }
    public abstract class Response { }
    public class RetrieveCrmTicketRequest : Request { public string OrganizationName, UserId, Password, PassportTicket; }
    public class RetrieveCrmTicketResponse : Response { public string CrmTicket; public OrganizationDetail OrganizationDetail; }
    public class RetrievePolicyRequest : Request { }
    public class RetrievePolicyResponse : Response { public string Policy; }
    public class RetrieveOrganizationsRequest : Request { public string UserId, Password, PassportTicket; }
    public class RetrieveOrganizationsResponse : Response { public OrganizationDetail[] OrganizationDetails; }
    public class OrganizationDetail { public string OrganizationName, FriendlyName, CrmServiceUrl, CrmMetadataServiceUrl; }

    [System.Web.Services.WebServiceBinding(Name = "CrmDiscoveryServiceSoap", Namespace = "http://schemas.microsoft.com/crm/2007/CrmDiscoveryService")]
    public class CrmDiscoveryService : SoapHttpClientProtocol
    {
        public Response Execute(Request request)
        {
            if (request is RetrieveOrganizationsRequest)
                return new RetrieveOrganizationsResponse { OrganizationDetails = Crm4Server.Names(Credentials).Select(Detail).ToArray() };
            if (request is RetrieveCrmTicketRequest)
            {
                var ticketRequest = (RetrieveCrmTicketRequest)request;
                Crm4Server.Organization(ticketRequest.OrganizationName, Credentials);
                return new RetrieveCrmTicketResponse { CrmTicket = Guid.NewGuid().ToString(), OrganizationDetail = Detail(ticketRequest.OrganizationName) };
            }
            // RetrievePolicyRequest belongs to Passport logon, which this server does not offer.
            throw new SoapException("The request " + request.GetType().Name + " is not handled by this server.", SoapException.ServerFaultCode);
        }

        OrganizationDetail Detail(string organization)
        {
            // The services sit beside the discovery service: .../MSCRMServices/2007/{CrmService,MetadataService}.asmx
            string root = Url == null ? "" : Url.Substring(0, Url.IndexOf("/MSCRMServices/2007/", StringComparison.OrdinalIgnoreCase) + "/MSCRMServices/2007/".Length);
            return new OrganizationDetail { OrganizationName = organization, FriendlyName = organization, CrmServiceUrl = root + "CrmService.asmx", CrmMetadataServiceUrl = root + "MetadataService.asmx" };
        }
    }
}

#if CRM4_CONNECTOR
namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm.CrmMetaDataService
#else
namespace lanleRa.PelroTec.Crm.CrmMetaDataService
#endif
{
    public class CrmAuthenticationToken
    {
#if CRM4_CONNECTOR
        public CrmSdk.AuthenticationType AuthenticationType;
#else
        public int AuthenticationType;
#endif
        public string CrmTicket;
        public string OrganizationName;
    }

    public abstract class MetadataServiceRequest { }
    public abstract class MetadataServiceResponse { }
    public enum MetadataItems { EntitiesOnly, IncludeAttributes, All }
    public enum EntityItems { EntityOnly, IncludeAttributes, All }
    public class RetrieveAllEntitiesRequest : MetadataServiceRequest { public MetadataItems MetadataItems; public bool RetrieveAsIfPublished; }
    public class RetrieveAllEntitiesResponse : MetadataServiceResponse { public CrmMetadata[] CrmMetadata; }
    public class RetrieveEntityRequest : MetadataServiceRequest { public string LogicalName; public EntityItems EntityItems; public bool RetrieveAsIfPublished; }
    public class RetrieveEntityResponse : MetadataServiceResponse { public EntityMetadata EntityMetadata; }
    public class RetrieveAttributeRequest : MetadataServiceRequest { public string EntityLogicalName, LogicalName; }
    public class RetrieveAttributeResponse : MetadataServiceResponse { public AttributeMetadata AttributeMetadata; }
    public class UpdateEntityRequest : MetadataServiceRequest { public EntityMetadata Entity; }
    public class UpdateEntityResponse : MetadataServiceResponse { }

    public abstract class CrmMetadata { public string LogicalName; public CrmLabel DisplayName; public CrmNumber ObjectTypeCode; }
    public class EntityMetadata : CrmMetadata { public CrmBoolean DuplicateDetection; public AttributeMetadata[] Attributes; }
    public class AttributeMetadata : CrmMetadata { public string AttributeOf; public CrmBoolean ValidForRead; public CrmAttributeType AttributeType; public CrmAttributeRequiredLevel RequiredLevel; }
    public class LookupAttributeMetadata : AttributeMetadata { public string[] Targets; }
    public class CrmLabel { public LocLabel UserLocLabel; }
    public class LocLabel { public string Label; }
    public class CrmNumber { public int Value; }
    public class CrmBoolean { public bool Value; }
    public class CrmAttributeType { public AttributeType Value; }
    public class CrmAttributeRequiredLevel { public AttributeRequiredLevel Value; }
    public enum AttributeType
    {
        Boolean, Customer, DateTime, Decimal, Float, Integer, Lookup, Memo, Money, Owner, PartyList, Picklist,
        PrimaryKey, State, Status, String, UniqueIdentifier, CalendarRules, Virtual
    }
    public enum AttributeRequiredLevel { None, SystemRequired, Required, Recommended }

    [System.Web.Services.WebServiceBinding(Name = "MetadataServiceSoap", Namespace = "http://schemas.microsoft.com/crm/2007/WebServices")]
    public class MetadataService : SoapHttpClientProtocol
    {
        public CrmAuthenticationToken CrmAuthenticationTokenValue;

        public MetadataServiceResponse Execute(MetadataServiceRequest request)
        {
            Xrm.IOrganizationService organization = Crm4Server.Organization(CrmAuthenticationTokenValue == null ? null : CrmAuthenticationTokenValue.OrganizationName, Credentials);
            if (request is RetrieveAllEntitiesRequest)
            {
                var all = (XrmMessages.RetrieveAllEntitiesResponse)organization.Execute(new XrmMessages.RetrieveAllEntitiesRequest());
                bool attributes = ((RetrieveAllEntitiesRequest)request).MetadataItems != MetadataItems.EntitiesOnly;
                return new RetrieveAllEntitiesResponse { CrmMetadata = all.EntityMetadata.Select(e => (CrmMetadata)Entity(e, attributes)).ToArray() };
            }
            if (request is RetrieveEntityRequest)
            {
                var entityRequest = (RetrieveEntityRequest)request;
                return new RetrieveEntityResponse { EntityMetadata = Entity(Stored(organization, entityRequest.LogicalName), entityRequest.EntityItems != EntityItems.EntityOnly) };
            }
            if (request is RetrieveAttributeRequest)
            {
                var attributeRequest = (RetrieveAttributeRequest)request;
                var response = (XrmMessages.RetrieveAttributeResponse)organization.Execute(new XrmMessages.RetrieveAttributeRequest { EntityLogicalName = attributeRequest.EntityLogicalName, LogicalName = attributeRequest.LogicalName });
                return new RetrieveAttributeResponse { AttributeMetadata = Attribute(response.AttributeMetadata) };
            }
            if (request is UpdateEntityRequest)
            {
                EntityMetadata entity = ((UpdateEntityRequest)request).Entity;
                if (entity.DuplicateDetection != null)
                    Stored(organization, entity.LogicalName).IsDuplicateDetectionEnabled = new Xrm.BooleanManagedProperty(entity.DuplicateDetection.Value);
                Crm4Server.Save();
                return new UpdateEntityResponse();
            }
            throw new SoapException("The request " + request.GetType().Name + " is not handled by this server.", SoapException.ServerFaultCode);
        }

        static XrmMetadata.EntityMetadata Stored(Xrm.IOrganizationService organization, string logicalName)
        {
            return ((XrmMessages.RetrieveEntityResponse)organization.Execute(new XrmMessages.RetrieveEntityRequest { LogicalName = logicalName })).EntityMetadata;
        }

        static CrmLabel Label(Xrm.Label label)
        {
            return new CrmLabel { UserLocLabel = label == null || label.UserLocalizedLabel == null ? null : new LocLabel { Label = label.UserLocalizedLabel.Label } };
        }

        static EntityMetadata Entity(XrmMetadata.EntityMetadata entity, bool attributes)
        {
            return new EntityMetadata
            {
                LogicalName = entity.LogicalName,
                DisplayName = Label(entity.DisplayName),
                ObjectTypeCode = new CrmNumber { Value = entity.ObjectTypeCode.GetValueOrDefault() },
                DuplicateDetection = new CrmBoolean { Value = entity.IsDuplicateDetectionEnabled != null && entity.IsDuplicateDetectionEnabled.Value },
                Attributes = attributes ? entity.Attributes.Select(Attribute).ToArray() : null
            };
        }

        static AttributeMetadata Attribute(XrmMetadata.AttributeMetadata attribute)
        {
            var lookup = attribute as XrmMetadata.LookupAttributeMetadata;
            AttributeMetadata result = lookup != null ? new LookupAttributeMetadata { Targets = lookup.Targets } : new AttributeMetadata();
            result.LogicalName = attribute.LogicalName;
            result.DisplayName = Label(attribute.DisplayName);
            result.AttributeOf = attribute.AttributeOf;
            result.ValidForRead = new CrmBoolean { Value = attribute.IsValidForRead != false };
            result.AttributeType = new CrmAttributeType { Value = Type(attribute) };
            var level = attribute.RequiredLevel == null ? XrmMetadata.AttributeRequiredLevel.None : attribute.RequiredLevel.Value;
            result.RequiredLevel = new CrmAttributeRequiredLevel { Value = level == XrmMetadata.AttributeRequiredLevel.ApplicationRequired ? AttributeRequiredLevel.Required : (AttributeRequiredLevel)Enum.Parse(typeof(AttributeRequiredLevel), level.ToString()) };
            return result;
        }

        static AttributeType Type(XrmMetadata.AttributeMetadata attribute)
        {
            XrmMetadata.AttributeTypeCode code = attribute.AttributeType.GetValueOrDefault(XrmMetadata.AttributeTypeCode.Virtual);
            if (code == XrmMetadata.AttributeTypeCode.Uniqueidentifier) return attribute.IsPrimaryId == true ? AttributeType.PrimaryKey : AttributeType.UniqueIdentifier;
            if (code == XrmMetadata.AttributeTypeCode.Double) return AttributeType.Float;
            AttributeType type;
            return Enum.TryParse(code.ToString(), out type) ? type : AttributeType.Virtual;
        }
    }
}
