/*
 * Stands in for what the CRM sandbox hands a plug-in: the IPluginExecutionContext of one step
 * run, and the IServiceProvider that gives it that context, an ITracingService (lines go to the
 * organization's TraceLog) and an IOrganizationServiceFactory whose services work on the same
 * in-memory organization.
 */
using System;
using Microsoft.Xrm.Sdk;

namespace CrmStub
{
    public class PluginExecutionContext : IPluginExecutionContext
    {
        public int Stage { get; set; }
        public IPluginExecutionContext ParentContext { get; set; }
        public int Mode { get; set; }
        public int IsolationMode { get; set; } = 2;
        public int Depth { get; set; }
        public string MessageName { get; set; }
        public string PrimaryEntityName { get; set; }
        public Guid? RequestId { get; set; }
        public string SecondaryEntityName { get; set; } = "none";
        public ParameterCollection InputParameters { get; } = new ParameterCollection();
        public ParameterCollection OutputParameters { get; } = new ParameterCollection();
        public ParameterCollection SharedVariables { get; } = new ParameterCollection();
        public Guid UserId { get; set; }
        public Guid InitiatingUserId { get; set; }
        public Guid BusinessUnitId { get; set; }
        public Guid OrganizationId { get; set; }
        public string OrganizationName { get; set; }
        public Guid PrimaryEntityId { get; set; }
        public EntityImageCollection PreEntityImages { get; } = new EntityImageCollection();
        public EntityImageCollection PostEntityImages { get; } = new EntityImageCollection();
        public EntityReference OwningExtension { get; set; }
        public Guid CorrelationId { get; set; } = Guid.NewGuid();
        public bool IsExecutingOffline { get; set; }
        public bool IsOfflinePlayback { get; set; }
        public bool IsInTransaction { get; set; } = true;
        public Guid OperationId { get; set; }
        public DateTime OperationCreatedOn { get; set; } = DateTime.UtcNow;
    }

    public class ServiceProvider : IServiceProvider, ITracingService, IOrganizationServiceFactory
    {
        readonly OrganizationService organization;
        readonly IPluginExecutionContext context;

        public ServiceProvider(OrganizationService organization, IPluginExecutionContext context)
        {
            this.organization = organization;
            this.context = context;
        }

        public object GetService(Type serviceType)
        {
            if (serviceType == typeof(IPluginExecutionContext) || serviceType == typeof(IExecutionContext)) return context;
            if (serviceType == typeof(ITracingService) || serviceType == typeof(IOrganizationServiceFactory)) return this;
            return null;
        }

        public void Trace(string format, params object[] args)
        {
            organization.Trace(args == null || args.Length == 0 ? format : string.Format(format, args));
        }

        /// <summary>
        /// userId is ignored, and every caller gets this same organization. CRM instead returns a
        /// service that acts as the given user, or as SYSTEM when userId is null.
        /// </summary>
        public IOrganizationService CreateOrganizationService(Guid? userId)
        {
            return organization;
        }
    }
}
