/*
 * Written for the build: the service behavior that IPFilterBehaviorExtension configures. Every
 * request reaching the service is checked against the named filter by its client address, and a
 * denied one is refused with 401 before any operation runs.
 */
using System.Collections.ObjectModel;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using lanleRa.PelroTec.Wcf.Library.Security.IPFilter.Configuration;

namespace lanleRa.PelroTec.Wcf.Library.Security.IPFilter
{
    /// <summary>
    /// One object is both the service behavior and the message inspector it registers, so every
    /// endpoint of the service shares this instance and its one cached filter.
    /// </summary>
    public class IPFilterServiceBehavior : IServiceBehavior, IDispatchMessageInspector
    {
        private readonly string _filterName;
        private IPFilter _filter;

        public IPFilterServiceBehavior(string filterName)
        {
            _filterName = filterName;
        }

        /// <summary>
        /// Builds the filter on first use from the ipFilter section entry named _filterName through
        /// FilterFactory, then returns the cached filter on every later request.
        /// </summary>
        private IPFilter Filter
        {
            get { return _filter ?? (_filter = FilterFactory.Create(IPFilterConfiguration.Default.Filters[_filterName])); }
        }

        public void ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
            // Adds this same instance as inspector on each endpoint of each channel dispatcher, so
            // every request to the service passes AfterReceiveRequest.
            foreach (ChannelDispatcher channelDispatcher in serviceHostBase.ChannelDispatchers)
                foreach (EndpointDispatcher endpointDispatcher in channelDispatcher.Endpoints)
                    endpointDispatcher.DispatchRuntime.MessageInspectors.Add(this);
        }

        public object AfterReceiveRequest(ref Message request, IClientChannel channel, InstanceContext instanceContext)
        {
            // The as-cast gives null when the message carries no remote endpoint property.
            var endpoint = request.Properties[RemoteEndpointMessageProperty.Name] as RemoteEndpointMessageProperty;
            IPAddress address;
            if (endpoint == null || !IPAddress.TryParse(endpoint.Address, out address) || Filter.CheckAddress(address) == IPFilterType.Deny)
                throw new FaultException("Access Denied");
            // No correlation state is needed because BeforeSendReply does nothing.
            return null;
        }

        public void BeforeSendReply(ref Message reply, object correlationState)
        {
        }

        public void AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase,
            Collection<ServiceEndpoint> endpoints, BindingParameterCollection bindingParameters)
        {
        }

        public void Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
        }
    }
}
