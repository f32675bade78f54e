/*
 * Abstracts a container for resolving services at two scopes: shared infrastructure services, and
 * per-operation services created from an operation-scoped container.
 */
using System;

namespace lanleRa.PelroTec.Wcf.Library.DependencyInjection
{
    /// <summary>
    /// The container is passed as object, so callers hand back the exact value
    /// CreateOperationContainer returned. That value is used for lookups, for any error notice, and
    /// finally for release.
    /// </summary>
    public interface IDependencyResolver
    {
        /// <summary>
        /// Retrieves the infrastructure service for the specified type.
        /// </summary>
        /// <param name="serviceType">The service type.</param>
        object GetInfrastructureService(Type serviceType);

        /// <summary>
        /// Creates the composition container for the operation.
        /// </summary>
        object CreateOperationContainer();

        /// <summary>
        /// Retrieves the service for the operation.
        /// </summary>
        /// <param name="container">The container.</param>
        /// <param name="serviceType">The service type.</param>
        object GetOperationService(object container, Type serviceType);

        /// <summary>
        /// Notifies the composition container that an exception happened within the operation.
        /// </summary>
        /// <param name="container">The container.</param>
        /// <param name="exception">The exception.</param>
        void OperationError(object container, Exception exception);

        /// <summary>
        /// Releases the composition container for the operation.
        /// </summary>
        /// <param name="container">The container.</param>
        void ReleaseOperationContainer(object container);
    }
}
