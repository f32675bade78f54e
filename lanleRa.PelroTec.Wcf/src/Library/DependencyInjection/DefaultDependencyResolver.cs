/*
 * Written for the build: the resolver DependencyResolver starts with. It has no container: every
 * service asked for is a new instance of the requested type.
 */
using System;

namespace lanleRa.PelroTec.Wcf.Library.DependencyInjection
{
    public class DefaultDependencyResolver : IDependencyResolver
    {
        public object GetInfrastructureService(Type serviceType)
        {
            return Activator.CreateInstance(serviceType);
        }

        public object CreateOperationContainer()
        {
            return null;
        }

        public object GetOperationService(object container, Type serviceType)
        {
            return Activator.CreateInstance(serviceType);
        }

        public void OperationError(object container, Exception exception)
        {
        }

        public void ReleaseOperationContainer(object container)
        {
        }
    }
}
