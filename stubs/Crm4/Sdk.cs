/*
 * Stands in for the Dynamics CRM 4.0 SDK types that the CRM 4 plug-in (Crm.Plugin GenericPlugin) calls:
 * the plug-in interface and its execution context (message, caller origin, pre/post images,
 * CreateCrmService), the dynamic entity with its property bag, the Key property value, and the
 * CRM 4 service interface with Fetch. Only the members the plug-in calls are here.
 */
using System;
using System.Collections.Generic;

namespace Microsoft.Crm.Sdk
{
    public interface IPlugin
    {
        void Execute(IPluginExecutionContext context);
    }

    public interface IPluginExecutionContext
    {
        string MessageName { get; }
        CallerOrigin CallerOrigin { get; }
        PropertyBag PreEntityImages { get; }
        PropertyBag PostEntityImages { get; }
        ICrmService CreateCrmService(bool asAdminUser);
    }

    public interface ICrmService
    {
        /// <summary>Runs a FetchXml query and returns the resultset document as text.</summary>
        string Fetch(string fetchXml);
    }

    /// <summary>Where the event came from; its type name tells (for example WebServiceApiOrigin).</summary>
    public abstract class CallerOrigin
    {
    }

    public class ApplicationOrigin : CallerOrigin
    {
    }

    public class AsyncServiceOrigin : CallerOrigin
    {
    }

    public class WebServiceApiOrigin : CallerOrigin
    {
    }

    public class PropertyBag
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public object this[string name]
        {
            get
            {
                object value;
                if (!values.TryGetValue(name, out value)) throw new KeyNotFoundException("The property bag has no property " + name);
                return value;
            }
            set { values[name] = value; }
        }

        public bool Contains(string name)
        {
            return values.ContainsKey(name);
        }
    }

    public class DynamicEntity
    {
        public string Name { get; set; }
        public PropertyBag Properties { get; } = new PropertyBag();

        public DynamicEntity(string name)
        {
            Name = name;
        }
    }

    public class Key
    {
        public Guid Value { get; set; }

        public Key(Guid value)
        {
            Value = value;
        }
    }

    /// <summary>The context the CRM 4 host hands to a plug-in step run.</summary>
    public class PluginExecutionContext : IPluginExecutionContext
    {
        public string MessageName { get; set; }
        public CallerOrigin CallerOrigin { get; set; } = new ApplicationOrigin();
        public PropertyBag PreEntityImages { get; } = new PropertyBag();
        public PropertyBag PostEntityImages { get; } = new PropertyBag();
        public ICrmService CrmService { get; set; }

        public ICrmService CreateCrmService(bool asAdminUser)
        {
            return CrmService;
        }
    }
}
