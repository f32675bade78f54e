/*
 * Loads a proxy assembly from bytes into a separate application domain and invokes its methods by
 * name through a remote interface. RemoteFactory lazily creates the domain and a
 * RemoteLoaderFactory inside it, and rebuilds both when the remote proxy stops answering.
 * DynAssembly asks that factory for an IRemoteInterface over the stored bytes and recreates it
 * after a rebuild, signalled by _refreshed. CallMethod goes through DynAssembly; Dispose disposes
 * a helper already created, then unloads the domain and clears every reference.
 */
using System;
using System.Security.Policy;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.RemoteLoader;
using UiType = lanleRa.PelroTec.Common.CommonUiProperties.UiType;

namespace lanleRa.PelroTec.Connectors.WebService
{
    [Serializable]
    public class RemoteLoaderHelper : IDisposable
    {
        private RemoteLoaderFactory _remoteFactory;
        private RemoteLoaderFactory RemoteFactory
        {
            get
            {
                // A domain is built when none exists yet, or after the unload handler or a
                // disconnected-proxy error cleared the references. Desktop hosts use the current
                // base directory as ApplicationBase, and the web host uses Setup.SetupInstallPath.
                if (_remoteFactory == null || _scriptDomain == null)
                {
                    if (Setup.CommonUi != UiType.Web)
                        _scriptDomainSetup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory };
                    else
                        _scriptDomainSetup = new AppDomainSetup { ApplicationBase = Setup.SetupInstallPath };
                    _scriptDomain = AppDomain.CreateDomain("PelroTecScriptingDomain", null, _scriptDomainSetup);
                    _scriptDomain.InitializeLifetimeService();
                    _scriptDomain.DomainUnload += _scriptDomain_DomainUnload;
                    _remoteFactory = (RemoteLoaderFactory)_scriptDomain.CreateInstanceAndUnwrap(typeof(RemoteLoaderFactory).Assembly.GetName().Name,
                                                typeof(RemoteLoaderFactory).FullName);
                    _remoteFactory.InitializeLifetimeService();
                }
                // GetLifetimeService on a remoting proxy throws once the remote object is
                // disconnected, for example after its lease ends. The catch then unloads the old
                // domain, builds a fresh domain and factory and sets _refreshed, so DynAssembly
                // recreates its helper in the new domain.
                try
                {
                    _remoteFactory.GetLifetimeService();
                }
                catch
                {
                    _refreshed = true;
                    try { AppDomain.Unload(_scriptDomain); }
                    catch { }
                    if (Setup.CommonUi != UiType.Web)
                        _scriptDomainSetup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory };
                    else
                        _scriptDomainSetup = new AppDomainSetup { ApplicationBase = Setup.SetupInstallPath };
                    _scriptDomain = AppDomain.CreateDomain("PelroTecScriptingDomain", null, _scriptDomainSetup);
                    _scriptDomain.DomainUnload += _scriptDomain_DomainUnload;
                    _remoteFactory = (RemoteLoaderFactory)_scriptDomain.CreateInstanceAndUnwrap(typeof(RemoteLoaderFactory).Assembly.GetName().Name,
                                                typeof(RemoteLoaderFactory).FullName);

                }
                return _remoteFactory;
            }
        }

        /// <summary>
        /// Runs when the script domain unloads and drops the references, so the next RemoteFactory
        /// access creates a new domain.
        /// </summary>
        void _scriptDomain_DomainUnload(object sender, EventArgs e)
        {
            _scriptDomain.DomainUnload -= _scriptDomain_DomainUnload;
            _remoteFactory = null;
            _scriptDomain = null;
        }

        private AppDomain _scriptDomain;
        private AppDomainSetup _scriptDomainSetup;

        public object CallMethod(string methodName, params object[] parameters)
        {
            return DynAssembly.Invoke(methodName, parameters);
        }

        /// <summary>
        /// The remote "Dispose" method is invoked before the domain is unloaded, because remote
        /// objects no longer exist after Unload. Only a helper that was created is disposed; the
        /// domain is unloaded even when that call fails.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (_dynAssembly != null)
                    _dynAssembly.Invoke("Dispose", null);
            }
            finally
            {
                _scriptDomainSetup = null;
                if (_scriptDomain != null)
                    AppDomain.Unload(_scriptDomain);
                _scriptDomain = null;
                _dynAssembly = null;
                _remoteFactory = null;
            }
        }

        readonly byte[] _dllFile;

        public RemoteLoaderHelper(byte[] dllFile)
        {
            _dllFile = dllFile;
        }

        private IRemoteInterface _dynAssembly;

        private bool _refreshed;

        private IRemoteInterface DynAssembly
        {
            get
            {
                if (_dynAssembly == null)
                {
                    try
                    {
                        // The bytes are wrapped in an object array that serves as the factory's
                        // argument list.
                        _dynAssembly = RemoteFactory.CreateAssemblyHelper(new object[] { _dllFile });
                    }
                    catch (Exception ex)
                    {
                        if (ex.InnerException != null && ex.InnerException is DynamicAssemblyException)
                        {
                            var retMessage = ex.InnerException.Message;
                            var error = ex.InnerException.InnerException;
                            while (error != null)
                            {
                                retMessage = retMessage + Environment.NewLine + error.Message;
                                error = error.InnerException;
                            }
                            throw new InvalidOperationException(retMessage, ex);
                        }
                        else if (ex.Message.Contains("has been disconnected or does not exist at the server."))
                        {
                            // A disconnected-remote message unloads and clears the factory and
                            // domain, so the RemoteFactory access below builds new ones, and sets
                            // _refreshed so the helper is made again in them.
                            try { AppDomain.Unload(_scriptDomain); }
                            catch { }
                            _remoteFactory = null;
                            _scriptDomain = null;
                            _refreshed = true;
                        }
                        else
                            throw;
                    }
                }
                // Touching RemoteFactory runs its liveness check, which may rebuild the domain and
                // set _refreshed. The helper is then recreated from the same bytes, because the
                // old one belonged to the previous domain.
                RemoteFactory.GetLifetimeService();
                if (_refreshed)
                {
                    _dynAssembly = RemoteFactory.CreateAssemblyHelper(new object[] { _dllFile });
                    _refreshed = false;
                }
                return _dynAssembly;
            }
        }

    }
}
