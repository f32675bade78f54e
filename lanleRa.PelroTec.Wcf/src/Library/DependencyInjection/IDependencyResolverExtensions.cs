/*
 * Adds typed wrappers over the resolver's untyped GetInfrastructureService and GetOperationService
 * calls. Each wrapper casts the returned object to T, and the shorter forms pass typeof(T) as the
 * type to look up.
 */
using System;

namespace lanleRa.PelroTec.Wcf.Library.DependencyInjection
{
    public static class IDependencyResolverExtensions
    {
        public static T GetInfrastructureService<T>(this IDependencyResolver dependencyResolver, Type type)
        {
            // A result of the wrong type throws InvalidCastException, and a null result stays null
            // for reference types.
            return (T)dependencyResolver.GetInfrastructureService(type);
        }

        public static T GetInfrastructureService<T>(this IDependencyResolver dependencyResolver)
        {
            return dependencyResolver.GetInfrastructureService<T>(typeof (T));
        }

        public static T GetOperationService<T>(this IDependencyResolver dependencyResolver, object container, Type type)
        {
            return (T) dependencyResolver.GetOperationService(container, type);
        }

        public static T GetOperationService<T>(this IDependencyResolver dependencyResolver, object container)
        {
            return dependencyResolver.GetOperationService<T>(container, typeof (T));
        }
    }
}
