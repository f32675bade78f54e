/*
 * Builds a remote service proxy inside a separate application domain and keeps it for reuse. The
 * constructor only stores connection settings. The first read of DynAssembly obtains
 * RemoteFactory, which creates the domain and a RemoteLoaderFactory inside it, and then asks that
 * factory for the proxy. If the domain unloads or the remote factory reports a disconnect, the
 * cached factory and domain are cleared so the next access builds them again. Dispose calls
 * Dispose on the remote proxy before unloading the domain.
 */
using System;
using System.Data.SqlClient;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.RemoteLoader;

namespace lanleRa.PelroTec.Connectors.Nav
{
    [Serializable]
    public class DynamicProxyHelper : IDisposable
    {
        private RemoteLoaderFactory _remoteFactory;
        private AppDomain _scriptDomain;
        private AppDomainSetup _scriptDomainSetup;
        private IRemoteInterface _dynAssembly;
        private bool _refreshed;
        private int _authType;
        private string _serviceName;
        private string _url;
        private bool _useCredentials;
        private string _domain;
        private string _username;
        private string _password;
        private int _proxyType;
        private bool _useNtlm;

        /// <summary>
        // gets the field
        /// </summary>
        private RemoteLoaderFactory RemoteFactory
        {
            get
            {
                // Rebuilt whenever either reference is cleared, by the DomainUnload handler or by
                // a disconnect in DynAssembly; the domain's base directory is the install path,
                // where the loader assembly is resolved by name.
                if (_remoteFactory == null || _scriptDomain == null)
                {
                    _scriptDomainSetup = new AppDomainSetup
                    {
                        //   assign the default
                        ApplicationBase = Setup.SetupInstallPath
                    };

                    //   open a new scriptDomain
                    _scriptDomain = AppDomain.CreateDomain(
                        "PelroTecNavDomain",
                        null,
                        _scriptDomainSetup);
                    
                    _scriptDomain.InitializeLifetimeService();

                    // Lets the helper drop its references whenever the domain is unloaded, so a
                    // dead domain is not reused.
                    _scriptDomain.DomainUnload += _scriptDomain_DomainUnload;

                    //   create an instance of the remote factory
                    _remoteFactory = (RemoteLoaderFactory)_scriptDomain.CreateInstanceAndUnwrap("lanleRa.PelroTec.RemoteLoader", "lanleRa.PelroTec.RemoteLoader.RemoteLoaderFactory");
                    _remoteFactory.InitializeLifetimeService();
                }

                // Touches the remote object; any exception is ignored and the cached factory is
                // returned regardless.
                try
                {
                    _remoteFactory.GetLifetimeService();
                }
                catch 
                {
                	
                }

                return _remoteFactory;
            }
        }

        /// <summary>
        // gets the field
        /// </summary>
        public IRemoteInterface DynAssembly
        {
            get
            {
                // Created once and cached; the settings are only set in the constructor, so other
                // settings need a new helper.
                if (_dynAssembly == null)
                {
                    try
                    {
                        _dynAssembly = RemoteFactory.CreateNavProxy(new object[] {
                            _authType,
                            _serviceName,
                            _url,
                            _useCredentials,
                            _useNtlm,
                            _domain,
                            _username,
                            _password,
                            _proxyType });
                    }
                    catch (Exception ex)
                    {
                        // A wrapped DynamicAssemblyException is flattened into one message: its
                        // own text, then each nested inner message, each separated by a blank
                        // line. For example, inner "A" holding inner "B" gives "A", two line
                        // breaks, then "B".
                        if (ex.InnerException != null && ex.InnerException is DynamicAssemblyException)
                        {
                            var exMsg = ex.InnerException.Message;

                            //   add any more messages
                            var innerException = ex.InnerException.InnerException;
                            while (innerException != null)
                            {
                                exMsg = exMsg + Environment.NewLine + Environment.NewLine + innerException.Message;
                                innerException = innerException.InnerException;
                            }

                            //   throw the new message
                            throw new Exception(exMsg);
                        }
                        else if (ex.Message.Contains("has been disconnected or does not exist at the server."))
                        {
                            //   need to refresh the remote factory instance
                            _remoteFactory = null;

                            //   unload and clear the remote domain
                            try { AppDomain.Unload(_scriptDomain); }
                            catch { }
                            _scriptDomain = null;
                            _refreshed = true;
                        }
                        else
                        {
                            throw;
                        }
                    }
                }

                // After a disconnect both references are null, so this call rebuilds the domain
                // and factory at once, and the proxy is made again in them; any other exception
                // is thrown on to the caller.
                RemoteFactory.GetLifetimeService();

                if (_refreshed)
                {
                    _dynAssembly = RemoteFactory.CreateNavProxy(new object[] { _authType, _serviceName, _url, _useCredentials, _useNtlm, _domain, _username, _password, _proxyType });
                    //     reset the refresh flag
                    _refreshed = false;
                }

                return _dynAssembly;
            }
        }

        #region " Constructors "

        public DynamicProxyHelper(int authType, string serviceName, string url, bool useCredentials, bool useNtlm, string domain, string username, string password, int proxyType)
        {
            _authType = authType;
            _serviceName = serviceName;
            _url = url;
            _useCredentials = useCredentials;
            _useNtlm = useNtlm;
            _domain = domain;
            _username = username;
            _password = password;
            _proxyType = proxyType;
        }

        #endregion

        #region " Event Methods "

        /// <summary>
        /// Unsubscribes and clears both references so that RemoteFactory creates a fresh domain on
        /// next use.
        /// </summary>
        private void _scriptDomain_DomainUnload(object sender, EventArgs e)
        {
            _scriptDomain.DomainUnload -= _scriptDomain_DomainUnload;

            _remoteFactory = null;
            _scriptDomain = null;
        }

        #endregion


        #region " Public Methods "

        /// <summary>
        /// Only a proxy that was built is disposed; none is built here. The remote Dispose has to
        /// run before AppDomain.Unload, which also raises DomainUnload and clears the same fields.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (_dynAssembly != null)
                {
                    _dynAssembly.Invoke("Dispose", null);
                }
            }
            finally
            {
                _scriptDomainSetup = null;
                if (_scriptDomain != null)
                {
                    AppDomain.Unload(_scriptDomain);
                }
                _scriptDomain = null;
                _dynAssembly = null;
                _remoteFactory = null;
            }
        }

        #endregion

    }
}
