/*
 * Creates script runners and web service and ERP proxy helpers in the current application domain
 * and returns each as an IRemoteInterface, so code in another domain can reach it through
 * remoting. All seven Create methods take the same path. Each builds a path to a plugin assembly
 * in the domain's base directory and instantiates the named type with the caller's constructor
 * arguments. It then records the result under a new Guid and returns it. The factory's own lease
 * is made infinite, so it stays reachable.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace lanleRa.PelroTec.RemoteLoader
{
    public class RemoteLoaderFactory : MarshalByRefObject
    {
        #region Properties

        /// <summary>
        /// Limits construction to public instance constructors. The binder picks the one whose
        /// parameters match the types in constructorObjects, and a null array selects the
        /// parameterless one.
        /// </summary>
        const BindingFlags CreateInstanceFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.CreateInstance;

        /// <summary>
        /// Each object handed out is added here under a fresh Guid, which keeps a reference to it
        /// for as long as the factory lives.
        /// </summary>
        List<KeyValuePair<Guid, IRemoteInterface>> instances = new List<KeyValuePair<Guid, IRemoteInterface>>();

        #endregion
        #region CTOR
        public RemoteLoaderFactory()
        {

        }
        #endregion
        #region Public Methods

        public IRemoteInterface Create(params Object[] constructorObjects)
        {
            // CreateInstanceFrom loads the assembly by file path into this domain and returns an
            // ObjectHandle, and Unwrap yields the object. The cast throws InvalidCastException if
            // the type does not implement IRemoteInterface. A missing file or an unmatched
            // constructor throws before anything is recorded.
            var dynamicAssemblyInstance = (IRemoteInterface)Activator.CreateInstanceFrom(String.Format("{0}\\{1}", AppDomain.CurrentDomain.BaseDirectory, "lanleRa.PelroTec.Scripting.dll"), "lanleRa.PelroTec.Scripting.DynamicAssembly", false, CreateInstanceFlags, null, constructorObjects, null, null).Unwrap();

            instances.Add(new KeyValuePair<Guid, IRemoteInterface>(Guid.NewGuid(), dynamicAssemblyInstance));

            return dynamicAssemblyInstance;
        }

        public IRemoteInterface CreateRest(Object[] constructorObjects)
        {
            var dynamicAssemblyInstance = (IRemoteInterface)Activator.CreateInstanceFrom(String.Format("{0}\\{1}", AppDomain.CurrentDomain.BaseDirectory, "lanleRa.PelroTec.Scripting.dll"), "lanleRa.PelroTec.Scripting.RestScriptingAssembly", false, CreateInstanceFlags, null, constructorObjects, null, null).Unwrap();

            instances.Add(new KeyValuePair<Guid, IRemoteInterface>(Guid.NewGuid(), dynamicAssemblyInstance));

            return dynamicAssemblyInstance;
        }


        public IRemoteInterface CreateNavProxy(Object[] constructorObjects)
        {
            var dynamicAssemblyInstance = (IRemoteInterface)Activator.CreateInstanceFrom(String.Format("{0}\\{1}", AppDomain.CurrentDomain.BaseDirectory, "lanleRa.PelroTec.Scripting.dll"), "lanleRa.PelroTec.Scripting.NavProxyAssembly", false, CreateInstanceFlags, null, constructorObjects, null, null).Unwrap();

            instances.Add(new KeyValuePair<Guid, IRemoteInterface>(Guid.NewGuid(), dynamicAssemblyInstance));

            return dynamicAssemblyInstance;
        }


        public IRemoteInterface CreateWebProxy(Object[] constructorObjects)
        {
            // Same steps as Create, but the type comes from the web service connector assembly.
            var dynamicAssemblyInstance = (IRemoteInterface)Activator.CreateInstanceFrom(String.Format("{0}\\{1}", AppDomain.CurrentDomain.BaseDirectory, "lanleRa.PelroTec.Connectors.WebService.RemoteFactory.dll"), "lanleRa.PelroTec.Connectors.WebService.RemoteFactory.DynamicProxyHelper", false, CreateInstanceFlags, null, constructorObjects, null, null).Unwrap();

            instances.Add(new KeyValuePair<Guid, IRemoteInterface>(Guid.NewGuid(), dynamicAssemblyInstance));

            return dynamicAssemblyInstance;
        }

        public IRemoteInterface CreateAssemblyHelper(Object[] constructorObjects)
        {
            var dynamicAssemblyInstance = (IRemoteInterface)Activator.CreateInstanceFrom(String.Format("{0}\\{1}", AppDomain.CurrentDomain.BaseDirectory, "lanleRa.PelroTec.Connectors.WebService.RemoteFactory.dll"), "lanleRa.PelroTec.Connectors.WebService.RemoteFactory.AssemblyHelper", false, CreateInstanceFlags, null, constructorObjects, null, null).Unwrap();

            instances.Add(new KeyValuePair<Guid, IRemoteInterface>(Guid.NewGuid(), dynamicAssemblyInstance));
            return dynamicAssemblyInstance;
        }

        public IRemoteInterface CreateAxProxy(Object[] constructorObjects)
        {
            // ERP proxy types come from their own connector assembly, and loading and recording
            // follow Create.
            var dynamicAssemblyInstance = (IRemoteInterface)Activator.CreateInstanceFrom(String.Format("{0}\\{1}", AppDomain.CurrentDomain.BaseDirectory, "lanleRa.PelroTec.Connectors.Axapta.Scripting.dll"), "lanleRa.PelroTec.Connectors.Axapta.Scripting.DynamicProxyHelper", false, CreateInstanceFlags, null, constructorObjects, null, null).Unwrap();

            instances.Add(new KeyValuePair<Guid, IRemoteInterface>(Guid.NewGuid(), dynamicAssemblyInstance));

            return dynamicAssemblyInstance;
        }

        public IRemoteInterface CreateAxAssemblyHelper(Object[] constructorObjects)
        {
            var dynamicAssemblyInstance = (IRemoteInterface)Activator.CreateInstanceFrom(String.Format("{0}\\{1}", AppDomain.CurrentDomain.BaseDirectory, "lanleRa.PelroTec.Connectors.Axapta.Scripting.dll"), "lanleRa.PelroTec.Connectors.Axapta.Scripting.AssemblyHelper", false, CreateInstanceFlags, null, constructorObjects, null, null).Unwrap();

            instances.Add(new KeyValuePair<Guid, IRemoteInterface>(Guid.NewGuid(), dynamicAssemblyInstance));

            return dynamicAssemblyInstance;
        }

        public override object InitializeLifetimeService()
        {

            var lease = base.InitializeLifetimeService() as System.Runtime.Remoting.Lifetime.ILease;
            // Lease times can only be changed while the lease is still in its initial state.
            if (lease.CurrentState == System.Runtime.Remoting.Lifetime.LeaseState.Initial)
            {

                // A zero initial lease time means the lease never expires, so the factory is not
                // disconnected while another domain still holds a proxy.
                lease.InitialLeaseTime = System.TimeSpan.Zero;
            }
            return lease;
        }
        #endregion
    }
}
